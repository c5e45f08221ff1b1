/*
 * Loads material data into static caches and links it into a package tree grouped by collected
 * item definition. BuildCompanyTree reads every core table through the BC classes, while
 * BuildFilteredCompanyTree builds the same caches from the rows of a filtered DataSet. Both load
 * the lookup tables and then call BuildTree. BuildTree walks each non-zero item definition and
 * recursively attaches subpackages, subcomponents, calc rules, conditions, categories, activities
 * and units. All state is static and shared, so every build replaces the previous caches, and the
 * read methods must run before BuildTree. Two generic helpers write objects to a file and read
 * them back with DataContractSerializer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;
using System.Data;
using System.Runtime.Serialization;
using System.IO;

using LANROTROBlackpointGeneral;
using LANROTROBlackpointGeneral.Tools;
using ErrorControls = LANROTROBlackpointGeneral.ErrorControls;

using SelraLin.EntityFramework;
using VelnoVex.EntityFramework;

using LANROTRODatabaseWrapper;

namespace SyneTo.BOM
{
    class MaterialTree
    {
        public static BOMUseBC                       BOMUse_BC                    = new BOMUseBC();
        public static BOMPhaseBC                     BOMPhase_BC                  = new BOMPhaseBC();
        public static ActivityUseBC                  ActivityUse_BC               = new ActivityUseBC();
        public static UnitsBC                        Units_BC                     = new UnitsBC();
        public static ComponentsBC                   Component_BC                 = new ComponentsBC();
        public static CategoryBC                     Category_BC                  = new CategoryBC();
        public static ActivityBC                     Activity_BC                  = new ActivityBC();
        public static BusinessUnitsBC                BusinessUnits_BC             = new BusinessUnitsBC();
        public static OptionStringConditionsBC       OptionStringConditions_BC    = new OptionStringConditionsBC();
        public static CollectedItemDefinitionsBC     CollectedItemDefinitions_BC  = new CollectedItemDefinitionsBC();

        /// <summary>
        /// Flat row caches that the tree is built from. They are replaced wholesale on every read,
        /// so objects from an earlier build are not reused.
        /// </summary>
        static List<PackageInfo>                                    _allPackageInfos = new List<PackageInfo>();
        static List<SubPackages>                                    _allSubPackages  = new List<SubPackages>();
        static List<SubComponents>                                  _allSubComponents  = new List<SubComponents>();
        /// <summary>
        /// Components keyed by ComponentID, used by AddSubComponents to find the component for each
        /// subcomponent.
        /// </summary>
        public static Dictionary<int, Components>                   ComponentDictionary = new Dictionary<int, Components>();
        /// <summary>
        /// Calc rules keyed by their ID, looked up by AddSubPackages and AddSubComponents.
        /// </summary>
        static Dictionary<int, CalcRules>                           _calcRulesDictionary = new Dictionary<int, CalcRules>();
        /// <summary>
        /// Output of BuildTree: each item definition ID maps to its top-level packages. It is
        /// cleared at the start of every build.
        /// </summary>
        public static Dictionary<int, List<PackageInfo>>            collectedItemDefinitionPackages = new Dictionary<int, List<PackageInfo>>();

        public static Result<ErrorControls.ErrorItem> BuildCompanyTree()
        {
            ReadCoreMaterialDataObjects_All();
            ReadOtherMaterialTables_All();
            return BuildTree();
        }

        /// <summary>
        /// Lookup tables are read first because AddSubComponents and AddSubPackages query
        /// Category_BC, Activity_BC, Units_BC and OptionStringConditions_BC while the tree is
        /// built.
        /// </summary>
        public static Result<ErrorControls.ErrorItem> BuildFilteredCompanyTree(DataTable dtFilteredData)
        {
            ReadOtherMaterialTables_All();
            ReadLimitedCoreMaterialTables(dtFilteredData);
            return BuildTree();
        }

        static void ReadLimitedCoreMaterialTables(DataTable dtFilteredData)
        {
            // The tables are read by position: 0 is subpackages, 1 is package infos, 2 is
            // subcomponents and 3 is components. A different table order from the query would map
            // rows to the wrong types.
            var ds = DatabaseServiceWrapper.GetFilteredMaterialData(dtFilteredData);

            // doing explicit conversion from datarow to an Entity Item because linq-to-entities automapping doesnt work well after direct SqlCommand db pull

            DataTable dtSubPackages = ds.Tables[0];
            DataTable dtPackageInfos = ds.Tables[1];
            DataTable dtSubComponents = ds.Tables[2];
            DataTable dtComponents = ds.Tables[3];

            _allPackageInfos = new List<PackageInfo>();
            foreach (DataRow r in dtPackageInfos.Rows)
            {
                PackageInfo p = new PackageInfo();
                p.SetItemFromRow(r);
                _allPackageInfos.Add(p);
            }

            _allSubPackages = new List<SubPackages>();
            foreach (DataRow r in dtSubPackages.Rows)
            {
                SubPackages p = new SubPackages();
                p.SetItemFromRow(r);
                _allSubPackages.Add(p);
            }

            _allSubComponents = new List<SubComponents>();
            foreach (DataRow r in dtSubComponents.Rows)
            {
                SubComponents p = new SubComponents();
                p.SetItemFromRow(r);
                _allSubComponents.Add(p);
            }
            if (ComponentDictionary == null)
                ComponentDictionary = new Dictionary<int, Components>();
            // Emptied rather than replaced, so any code holding this dictionary instance sees the
            // new contents.
            ComponentDictionary.Clear();
            foreach (DataRow r in dtComponents.Rows)
            {
                Components p = new Components();
                p.SetItemFromRow(r);
                // Dictionary.Add throws if the filtered data holds two rows with the same
                // ComponentID.
                ComponentDictionary.Add(p.ComponentID, p);
            }

            // A fresh instance is read here, whereas the full path reuses the existing one.
            // BuildTree iterates whichever instance this field holds.
            CollectedItemDefinitions_BC = new CollectedItemDefinitionsBC();
            CollectedItemDefinitions_BC.ReadAll(true);
        }

        static void ReadCoreMaterialDataObjects_All()
        {
            // Unfiltered path: every package, subpackage and subcomponent row is loaded.
            _allPackageInfos = new PackageInfoBC().ReadAll().ToList();
            _allSubPackages = new SubPackagesBC().ReadAll().ToList();
            _allSubComponents = new SubComponentsBC().ReadAll().ToList();
            var cbc = new ComponentsBC();
            cbc.ReadAll();
            ComponentDictionary = Component_BC.ComponentDictionary;
            Component_BC.ReadAll();
            // After these steps ComponentDictionary refers to the dictionary filled by
            // cbc.ReadAll, while Component_BC is also loaded.
            ComponentDictionary = cbc.ComponentDictionary;

            CollectedItemDefinitions_BC.ReadAll(true);
        }

        /// <summary>
        /// Each BC is recreated before reading, so no entries from a previous load remain in the
        /// lookup caches.
        /// </summary>
        static void ReadOtherMaterialTables_All()
        {
            Activity_BC = new ActivityBC();
            Activity_BC.ReadAll();
            Category_BC = new CategoryBC();
            Category_BC.ReadAll();
            OptionStringConditions_BC = new OptionStringConditionsBC();
            OptionStringConditions_BC.ReadAll();
            Units_BC = new UnitsBC();
            Units_BC.ReadAll(false);
            BusinessUnits_BC = new BusinessUnitsBC();
            BusinessUnits_BC.ReadAll();
            ActivityUse_BC = new ActivityUseBC();
            ActivityUse_BC.ReadAll();
            BOMPhase_BC = new BOMPhaseBC();
            BOMPhase_BC.ReadAll();
            BOMUse_BC = new BOMUseBC();
            BOMUse_BC.ReadAll();
            _calcRulesDictionary = new CalcRulesBC().ReadAllIntoDictionary();
        }

        /// <summary>
        /// Returns Success true unless an exception escapes the loop. The PackageInfo objects are
        /// the shared instances from _allPackageInfos, so a package reached from several parents
        /// has its child lists rebuilt on each visit.
        /// </summary>
        private static Result<ErrorControls.ErrorItem> BuildTree()
        {
            Result<ErrorControls.ErrorItem> r = new Result<ErrorControls.ErrorItem>();
            r.Success = true;
            Stopwatch stopWatch = new Stopwatch();
            stopWatch.Start();

            collectedItemDefinitionPackages.Clear();

            try
            {
                foreach (var v in CollectedItemDefinitions_BC.CollectedItemDefinitionDictionary)
                {
                    // Definitions with ID 0 get no entry in collectedItemDefinitionPackages.
                    if (v.Value.ItemDefinitionId == 0) continue; // skip over system values

                    // For example, a definition with ItemDefinitionId 7 collects every package
                    // whose ParentObjectClassID is 7 as its top-level packages.
                    List<PackageInfo> definitionPackages = _allPackageInfos.Where(p => p.ParentObjectClassID == v.Value.ItemDefinitionId).ToList();

                    foreach (PackageInfo p in definitionPackages)
                    {
                        AddSubPackages(p);
                        AddSubComponents(p);
                    }

                    collectedItemDefinitionPackages.Add(v.Value.ItemDefinitionId, definitionPackages);
                }
            }
            catch (Exception ex)
            {
                // The loop stops at the failing definition, so entries added before the error stay
                // in collectedItemDefinitionPackages.
                r.Success = false;
                r.Data = new ErrorControls.ErrorItem(ErrorControls.eErrorType.Error, "MATERIALTREE", "BuildTree", "Error Building Tree: ", ex);

            }
            finally
            {
                stopWatch.Stop();
                stopWatch.Elapsed.ToString(); // this will get wiped out, as there's no option to write to Event Log here.
            }

            return r;
        }

        /// <summary>
        /// FileMode.Create truncates an existing file, while append adds a second serialized object
        /// after the first. The constructor arguments set the largest object count to int.MaxValue
        /// and preserveObjectReferences to true, so shared references in the tree are written once
        /// and restored as shared.
        /// </summary>
        public static void WriteToBinaryFile<T>(string filePath, T objectToWrite, bool append = false)
        {
            using (Stream stream = File.Open(filePath, append ? FileMode.Append : FileMode.Create))
            {
                var serializer = new DataContractSerializer(typeof(T), null, int.MaxValue, false, true, null);
                serializer.WriteObject(stream, objectToWrite);
            }
        }

        /// <summary>
        /// The file must have been written with the same T and serializer settings. FileMode.Open
        /// throws if the file does not exist.
        /// </summary>
        public static T ReadFromBinaryFile<T>(string filePath)
        {
            using (Stream stream = File.Open(filePath, FileMode.Open))
            {
                var serializer = new DataContractSerializer(typeof(T), null, int.MaxValue, false, true, null);
                return (T)serializer.ReadObject(stream);
            }
        }

        /// <summary>
        /// Replaces the package's subpackage list with every subpackage whose PackageID matches,
        /// then descends depth-first through MiniPackageID into child packages.
        /// </summary>
        static void AddSubPackages(PackageInfo package)
        {

            package.SubPackagesList = new List<SubPackages>();
            int findPackageId = package.PackageID;
            foreach (SubPackages activeSubPackage in _allSubPackages.Where(z => z.PackageID == findPackageId).ToList())
            {

                // get the reference pointer to the calcrule
                CalcRules cr = null;
                if (activeSubPackage.CalcRuleID.HasValue)
                    _calcRulesDictionary.TryGetValue(activeSubPackage.CalcRuleID.Value, out cr);
                // This is assigned even when no rule is found, so a missing or unknown CalcRuleID
                // leaves the link null.
                activeSubPackage.CalculationRule = cr;

                // get the reference pointer to the brs condition, if it exists
                OptionStringConditions tt = OptionStringConditions_BC.GetOptionStringCondition(activeSubPackage.ConditionID);
                // When no condition is found, any condition already set on the subpackage is kept.
                if (tt != null)
                {
                    activeSubPackage.OptionString_Condition = tt;
                }

                // add the subpackage to the packageinfo
                package.SubPackagesList.Add(activeSubPackage);

                // search for child packages
                PackageInfo childPackage = _allPackageInfos.Where(z => z.PackageID == activeSubPackage.MiniPackageID).FirstOrDefault();
                if (childPackage != null)
                {
                    activeSubPackage.ChildPackage = childPackage;  // send a reference pointer to this.
                    AddSubPackages(childPackage);
                    AddSubComponents(childPackage);
                }
            }
        }

        /// <summary>
        /// Replaces the package's subcomponent list with every subcomponent whose PackageID
        /// matches. Each one gets its calc rule, its condition and its component, and the component
        /// is enriched with its category, the category's default activity and its unit.
        /// </summary>
        static void AddSubComponents(PackageInfo package)
        {
            package.SubComponentList = new List<SubComponents>();

            int findPackageId = package.PackageID;
            foreach (SubComponents activeSubComponent in _allSubComponents.Where(z => z.PackageID == findPackageId).ToList())
            {

                // get the reference pointer to the calcrule
                CalcRules cr = null;
                if (activeSubComponent.CalcRuleID.HasValue)
                    _calcRulesDictionary.TryGetValue(activeSubComponent.CalcRuleID.Value, out cr);
                // This is assigned even when no rule is found, so a missing or unknown CalcRuleID
                // leaves the link null.
                activeSubComponent.CalculationRule = cr;

                // get the reference pointer to the brs condition, if it exists
                OptionStringConditions tt = OptionStringConditions_BC.GetOptionStringCondition(activeSubComponent.ConditionID);
                // When no condition is found, any condition already set on the subcomponent is
                // kept.
                if (tt != null)
                {
                    activeSubComponent.OptionString_Condition = tt;
                }

                // add the subcomponent to the packageinfo
                package.SubComponentList.Add(activeSubComponent);

                // grab the component object and send it to the subpackage without running a new BOMused record.
                Components childComponent = null;
                // A subcomponent with no ComponentID, or with an ID that is not in
                // ComponentDictionary, is still listed but gets no ChildComponent.
                if (activeSubComponent.ComponentID.HasValue)
                {
                    ComponentDictionary.TryGetValue(activeSubComponent.ComponentID.Value, out childComponent);
                    if (childComponent != null)
                    {
                        // The category is attached only when found, and its DefaultActivity is set
                        // only when that activity exists.
                        Category category = Category_BC.GetCategory(childComponent.CategoryID);
                        if (category != null)
                        {
                            Activity activity = Activity_BC.GetActivity(category.DefaultActivityID);
                            if (activity != null)
                            {
                                category.DefaultActivity = activity;
                            }
                            childComponent.Category = category;
                        }
                        // Unit is nullable. UnitClass is set only when the unit ID resolves
                        // through Units_BC.
                        if (childComponent.Unit != null)
                        {
                            Units u = Units_BC.Read(childComponent.Unit.Value);
                            if (u != null)
                            {
                                childComponent.UnitClass = u;
                            }
                        }
                        // Components are shared dictionary entries, so every subcomponent with the
                        // same ComponentID points to the same enriched object.
                        activeSubComponent.ChildComponent = childComponent;  // send a reference pointer to this.
                    }
                }
            }
        }
    }
}
