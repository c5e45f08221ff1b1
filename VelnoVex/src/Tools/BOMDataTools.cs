/*
 * Loads bill-of-materials records (packages, components, sub-components, sub-packages and package
 * combos) through their BC readers, turns each list into a DataTable and stores it in the shared
 * MasterData.MasterBOMDataSet under a fixed table name. Most loaders hand the new table to
 * MasterData.ReplaceBomTable and then return whatever the set holds under that name, so later
 * callers read the same table from the set. The row builders take their column layout from those
 * stored tables, so the matching load has to run before them. IsMaterialLoaded reports on the
 * Components table that LoadComponent fills.
 */
using System.Data;
using System.Linq;
using LANROTROBlackpointGeneral.Tools;
using SelraLin.EntityFramework;
using VelnoVex.EntityFramework;
using System.Collections.Generic;


namespace VelnoVex.Tools
{
    public static class BOMDataTools
    {
        #region Database Related

        /// <summary>
        /// Check to see if material data exists.
        /// </summary>
        public static bool IsMaterialLoaded()
        {
            bool isLoaded = false;

            if (MasterData.MasterBOMDataSet.Tables["Components"].Equals(System.DBNull.Value))
            {
                return isLoaded;
            }

            // Returns true only when the shared Components table holds at least one row, so a load
            // that found nothing still counts as not loaded.
            if (MasterData.MasterBOMDataSet.Tables["Components"].Rows.Count > 0)
            {
                isLoaded = true;
                return isLoaded;
            }

            return isLoaded;
        }

        /// <summary>
        /// Loads the root package info.
        /// </summary>
        public static DataTable LoadRootPackages()
        {
            PackageInfoBC ufpBc = new PackageInfoBC();
            // Keeps only packages whose ParentObjectClassID is above zero; a value of 0 or below
            // leaves the package out.
            var rootPackages = ufpBc.ReadAll(pi => pi.ParentObjectClassID > 0).ToList();
            DataTable packageDataTable = rootPackages.CopyToDataTable();
            MasterData.ReplaceBomTable("PackageInfo", packageDataTable);
            // The table is read back by name from the shared set rather than returning
            // packageDataTable, so the caller gets what the set holds after ReplaceBomTable.
            return MasterData.MasterBOMDataSet.Tables["PackageInfo"];
        }

        /// <summary>
        /// Loads the package info.
        /// </summary>
        public static DataTable LoadPackageInfo(string strPackID)
        {
            PackageInfoBC ufpBc = new PackageInfoBC();
            List<PackageInfo> packages;

            // The "ALL" test is case-sensitive, so "all" is not matched and is handed to int.Parse
            // inside the filter, which throws FormatException when it runs on text that is not an
            // integer.
            if (strPackID.Equals("ALL"))
            {
                packages = ufpBc.ReadAll().ToList();
            }
            else
            {
                packages = ufpBc.ReadAll(pi => pi.PackageID == int.Parse(strPackID)).ToList();
            }

            DataTable packageDataTable = packages.CopyToDataTable();
            MasterData.ReplaceBomTable("PackageInfo", packageDataTable);
            return MasterData.MasterBOMDataSet.Tables["PackageInfo"];
        }

        /// <summary>
        /// Loads component info.
        /// </summary>
        public static DataTable LoadComponent(string strCompID)
        {
            ComponentsBC bcBc = new ComponentsBC();
            List<Components> components;

            // Same rule as LoadPackageInfo: exactly "ALL" loads every component, and any other
            // value must be an integer ComponentID.
            if (strCompID.Equals("ALL"))
            {
                components = bcBc.ReadAll().ToList();
            }
            else
            {
                components = bcBc.ReadAll(comp => comp.ComponentID == int.Parse(strCompID)).ToList();
            }

            DataTable componentDataTable = components.CopyToDataTable();
            MasterData.ReplaceBomTable("Components", componentDataTable);
            return MasterData.MasterBOMDataSet.Tables["Components"];
        }

        /// <summary>
        /// Loads sub components by sub component ID.
        /// </summary>
        public static DataTable LoadSubComponentFromSubComponentID(string strSubCompID)
        {
            SubComponentsBC subBc = new SubComponentsBC();
            List<SubComponents> subComponents;

            // Exactly "ALL" loads every sub-component; any other value must be an integer
            // SubComponentID.
            if (strSubCompID.Equals("ALL"))
            {
                subComponents = subBc.ReadAll().ToList();
            }
            else
            {
                subComponents = subBc.ReadAll(sc => sc.SubComponentID == int.Parse(strSubCompID)).ToList();
            }

            DataTable subCompDataTable = subComponents.CopyToDataTable();
            MasterData.ReplaceBomTable("SubComponents", subCompDataTable);
            return MasterData.MasterBOMDataSet.Tables["SubComponents"];
        }

        /// <summary>
        /// Loads sub components by package ID.
        /// </summary>
        public static DataTable LoadSubComponentFromPackageID(string strPackID)
        {
            SubComponentsBC subBc = new SubComponentsBC();
            // There is no "ALL" option here, so the argument must be an integer PackageID. The
            // result fills the same SubComponents table as LoadSubComponentFromSubComponentID, and
            // the later of the two loads is what the set holds.
            List<SubComponents> subComponents = subBc.ReadAll(sc => sc.PackageID == int.Parse(strPackID)).ToList();

            DataTable subCompDataTable = subComponents.CopyToDataTable();
            MasterData.ReplaceBomTable("SubComponents", subCompDataTable);
            return MasterData.MasterBOMDataSet.Tables["SubComponents"];
        }

        /// <summary>
        /// Loads sub packages from top package id.
        /// </summary>
        public static DataTable LoadSubPackagesFromPackageID(string strPackID)
        {
            SubPackagesBC subBc = new SubPackagesBC();
            // Fills the same SubPackages table as LoadSubPackagesFromSubPackageID, and the
            // argument must be an integer PackageID.
            List<SubPackages> subPackages = subBc.ReadAll(sp => sp.PackageID == int.Parse(strPackID)).ToList();

            DataTable subPackDataTable = subPackages.CopyToDataTable();

            MasterData.ReplaceBomTable("SubPackages", subPackDataTable);
            return MasterData.MasterBOMDataSet.Tables["SubPackages"];
        }

        /// <summary>
        /// Loads sub packages.
        /// </summary>
        public static DataTable LoadSubPackagesFromSubPackageID(string strSubPackID)
        {
            SubPackagesBC subBc = new SubPackagesBC();
            List<SubPackages> subPackages;

            if (strSubPackID.Equals("ALL"))
            {
                subPackages = subBc.ReadAll().ToList();
            }
            else
            {
                subPackages = subBc.ReadAll(sp => sp.SubPackageID == int.Parse(strSubPackID)).ToList();
            }

            DataTable subPackDataTable = subPackages.CopyToDataTable();

            MasterData.ReplaceBomTable("SubPackages", subPackDataTable);
            return MasterData.MasterBOMDataSet.Tables["SubPackages"];
        }

        /// <summary>
        /// Create a new Component data row in the required format.
        /// </summary>
        public static DataRow GetComponentDataRow(int ComponentID)
        {
            var bc = new ComponentsBC();
            var comp = bc.Read(ComponentID);
            if (comp != null)
            {
                // NewRow gives a row with the Components table's columns but does not add it to
                // the table; the caller must add it. The Components table must already be in the
                // set, for example from LoadComponent.
                var dr = MasterData.MasterBOMDataSet.Tables["Components"].NewRow();
                GeneralDatabaseTools.CopyObjectToDataRow(comp, ref dr);
                return dr;
            }
            // Null when the reader finds no component with this ID.
            return null;
        }

        /// <summary>
        /// Create a new Sub Component data row in the required format.
        /// </summary>
        public static DataRow GetSubComponentDataRow(int SubCompID)
        {
            var bc = new SubComponentsBC();
            var scomp = bc.Read(SubCompID);
            if (scomp != null)
            {
                // Needs the SubComponents table to be loaded first; the row is detached until the
                // caller adds it.
                var dr = MasterData.MasterBOMDataSet.Tables["SubComponents"].NewRow();
                GeneralDatabaseTools.CopyObjectToDataRow(scomp, ref dr);
                return dr;
            }
            return null;
        }

        /// <summary>
        /// Create a new Package data row in the required format.
        /// </summary>
        public static DataRow GetPackageDataRow(int PackageID)
        {
            var bc = new PackageInfoBC();
            var pack = bc.Read(PackageID);
            if (pack != null)
            {
                // Needs the PackageInfo table to be loaded first; the row is detached until the
                // caller adds it.
                var dr = MasterData.MasterBOMDataSet.Tables["PackageInfo"].NewRow();
                GeneralDatabaseTools.CopyObjectToDataRow(pack, ref dr);
                return dr;
            }
            return null;
        }

        /// <summary>
        /// Makes the combo package table.
        /// </summary>
        public static DataTable MakeComboPackageTable()
        {
            PackageComboBC comboBc = new PackageComboBC();
            List<PackageCombo> comboPackages = comboBc.ReadAll().ToList();
            DataTable comboPackTable = comboPackages.CopyToDataTable();

            // DataTableCollection.Remove(string) throws when no table has that name, hence the
            // Contains check first.
            if (MasterData.MasterBOMDataSet.Tables.Contains("PackageCombo"))
                MasterData.MasterBOMDataSet.Tables.Remove("PackageCombo");
            MasterData.MasterBOMDataSet.Tables.Add(comboPackTable);
            // Unlike the other loaders, this returns the local table instead of reading it back
            // from the set.
            return comboPackTable;
        }
        #endregion
    }
}
