/*
 * Turns collected items and project properties into one DataTable per item definition inside a
 * DataSet, and imports more data into such a DataSet from Excel or XML files.
 * ConvertCollectedItemsToTables fills CollectedDataSet in a set order. First comes a SolveOptions
 * table handed in, then a ProjectParameters key/value table, then one table per distinct item
 * definition whose columns are the properties' display names, typed Decimal, Int32 or String. It
 * ends by rounding decimals through ModifyCollectionForDecimalPercision. ImportExcelFileToDataSet
 * builds tables from the Excel source program's definitions, renames them to the same definition
 * and display names, and merges them into a caller's DataSet; ImportFileToDataSet merges an XML
 * file and syncs SolveOptions with the master options table.
 */
using System.Data;

namespace SyneTo.BOM
{
    using static LANROTROBlackpointGeneral.Definitions;
    using LANROTROBlackpointGeneral.ErrorControls;
    using SelraLin.EntityFramework;
    using VelnoVex.EntityFramework;
    using VelnoVex.ErrorControls;
    using VelnoVex.Settings;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.IO;
    using System.Linq;
    using System.Xml;
    using VelnoVex.Tools;
    using LANROTROBlackpointGeneral.Tools;
    using LANROTROBlackpointGeneral.Tools.Extensions;

    /// <summary>
    /// Holds one collection run: the items, levels and project-wide properties gathered, plus the
    /// DataSet they are converted into. Only the first four fields are serialized; the
    /// [NonSerialized] fields, including the business-component helpers, are left out.
    /// </summary>
    [Serializable]
    public class CollectedMaterials
    {
        /// <summary>
        /// Rebuilt by ConvertCollectedItemsToTables; its tables are SolveOptions, ProjectParameters
        /// and one named after each item definition's Name.
        /// </summary>
        public DataSet CollectedDataSet = new DataSet("dsRawCollectedObjects");
        public List<CollectedItem> CollectedItems = new List<CollectedItem>();
        public List<CollectedLevel> CollectectLevels = new List<CollectedLevel>();
        /// <summary>
        /// Only the values are used here: each is written into ProjectParameters and into any item
        /// table that has a column with the same display name.
        /// </summary>
        public Dictionary<string, CollectedProperty> ProjectProperties = new Dictionary<string, CollectedProperty>();

        [NonSerialized]
        public CollectedLevel ActiveLevel = new CollectedLevel();
        [NonSerialized]
        public List<CollectedItemDefinitions> ItemDefinitions;
        [NonSerialized]
        public string ProjectName;
        [NonSerialized]
        public string ProjectRootDirectory;



        [NonSerialized]
        public bool CollectOptions;
        [NonSerialized]
        public CollectedItemDefinitionsBC ItemDefinitionsBC = new CollectedItemDefinitionsBC();
        [NonSerialized]
        public CollectedPropertyDefinitionClassificationBC PropertyDefinitionClassificationBC = new CollectedPropertyDefinitionClassificationBC();
        [NonSerialized]
        public CollectedPropertyTypeDefinitionsBC PropertyTypeDefinitionsBC = new CollectedPropertyTypeDefinitionsBC();
        [NonSerialized]
        public CollectedSourceProgramsBC SourceProgramsBC = new CollectedSourceProgramsBC();
        [NonSerialized]
        public CollectedPropertyDefinitionsBC PropertyDefinitionsBC = new CollectedPropertyDefinitionsBC();
        [NonSerialized]
        public CustomCollectCodesBC CustomCollectCodesBC = new CustomCollectCodesBC();

        /// <summary>
        /// Returns the items whose definition's MappedProgramName equals itemKey, compared
        /// ordinally and case-sensitively, in CollectedItems order, or an empty list when nothing
        /// matches. Items of different definitions that share a MappedProgramName come back
        /// together.
        /// </summary>
        public List<CollectedItem> GetByObjectType(string itemKey)
        {
            List<CollectedItem> list = new List<CollectedItem>();
            foreach (CollectedItem item in this.CollectedItems)
            {
                if (item.ItemDefinition.MappedProgramName.Equals(itemKey))
                {
                    list.Add(item);
                }
            }
            return list;
        }

        /// <summary>
        /// Lists each distinct ItemDefinition in order of first appearance. List.Contains uses the
        /// definitions' Equals, so two separate definition objects with equal data count as one
        /// only if that type overrides Equals.
        /// </summary>
        private List<CollectedItemDefinitions> GetAllItemTypesCollected()
        {
            List<CollectedItemDefinitions> list = new List<CollectedItemDefinitions>();
            foreach (CollectedItem item in this.CollectedItems)
            {
                if (!(list.Contains(item.ItemDefinition)))
                {
                    list.Add(item.ItemDefinition);
                }
            }
            return list;
        }

        /// <summary>
        /// Rebuilds CollectedDataSet from CollectedItems and ProjectProperties. Clear removes rows
        /// but keeps tables and columns, so an item table from an earlier call is reused with its
        /// schema. solvedOptionsTable must not already belong to another DataSet, since
        /// DataTableCollection.Add throws then. itemDefinitions is used only to pick the lowest
        /// definition id per name.
        /// </summary>
        public void ConvertCollectedItemsToTables(List<CollectedItemDefinitions> itemDefinitions, DataTable solvedOptionsTable)
        {
            this.CollectedDataSet.Clear();
            if (this.CollectedDataSet.Tables.Contains("SolveOptions"))
            {
                this.CollectedDataSet.Tables.Remove("SolveOptions");
            }
            this.CollectedDataSet.Tables.Add(solvedOptionsTable);
            // ProjectParameters is built from scratch on each call and replaces any earlier table,
            // so its keys follow the current display names.
            DataTable table = new DataTable("ProjectParameters");
            table.Columns.Add("Key");
            table.Columns.Add("Value");
            foreach (CollectedProperty property in this.ProjectProperties.Values)
            {
                DataRow row = table.NewRow();
                row["Key"] = property.PropertyDefinition.DisplayProperty;
                row["Value"] = property.Value;
                table.Rows.Add(row);
            }
            table.AcceptChanges();
            if (this.CollectedDataSet.Tables.Contains("ProjectParameters"))
            {
                this.CollectedDataSet.Tables.Remove("ProjectParameters");
            }
            this.CollectedDataSet.Tables.Add(table);
            // Items are fetched by MappedProgramName but the table is named by the definition's
            // Name.
            foreach (CollectedItemDefinitions definitions in this.GetAllItemTypesCollected())
            {
                List<CollectedItem> byObjectType = this.GetByObjectType(definitions.MappedProgramName);
                int itemDefinitionId = definitions.ItemDefinitionId;
                // flag records that the table already sits in the DataSet, so it is filled in
                // place and not added a second time at the end.
                bool flag = false;
                DataTable table2 = new DataTable(definitions.Name);
                if (this.CollectedDataSet.Tables.Contains(definitions.Name))
                {
                    flag = true;
                    table2 = this.CollectedDataSet.Tables[definitions.Name];
                }
                if (byObjectType.Count > 0)
                {
                    // ID is added only when the table lacks it; when created here it is column 0
                    // of a new table, which the duplicate check below relies on.
                    if (!table2.Columns.Contains("ID"))
                    {
                        GeneralDatabaseTools.AddDataColumn(ref table2, "ID", "System.Int32", false, false, false);
                        table2.Columns["ID"].AutoIncrement = true;
                    }
                    if (!table2.Columns.Contains("OptionString"))
                    {
                        table2.Columns.Add("OptionString");
                    }
                    // itemDefinitionId ends as the lowest id among definitions with the same Name.
                    // For example, this definition with id 12 and list entries of that name with
                    // ids 7 and 12 give 7, which is stored as ParentObjectClassId.
                    foreach (CollectedItemDefinitions definitions2 in itemDefinitions)
                    {
                        if (definitions.Name.Equals(definitions2.Name) && (definitions2.ItemDefinitionId < itemDefinitionId))
                        {
                            itemDefinitionId = definitions2.ItemDefinitionId;
                        }
                    }
                }
                foreach (CollectedItem item2 in byObjectType)
                {
                    DataRow row2 = table2.NewRow();
                    foreach (CollectedProperty property2 in item2.Properties.Values)
                    {
                        string columnName = property2.PropertyDefinition.DisplayProperty;
                        string itemVal = item2.GetPropertyValueFromDisplayName(columnName);
                        string typeKey = property2.PropertyDefinition.CollectedPropertyTypeDefinitions.PropertyTypeKey;
                        // Double properties go into Decimal columns. TryParse uses the current
                        // culture and leaves 0 on failure, so an empty or non-numeric value
                        // becomes 0, not DBNull.
                        if (typeKey.Equals("System.Double"))
                        {
                            if (!table2.Columns.Contains(columnName))
                            {
                                table2.Columns.Add(columnName, Type.GetType("System.Decimal"));
                            }
                            decimal decimalVal = default(decimal);
                            decimal.TryParse(itemVal, out decimalVal);
                            row2[columnName] = decimalVal;
                        }
                        else if (typeKey.Equals("System.Int32"))
                        {
                            if (!table2.Columns.Contains(columnName))
                            {
                                table2.Columns.Add(columnName, Type.GetType("System.Int32"));
                            }
                            // Same rule for Int32: unparsable text becomes 0.
                            int intVal = 0;
                            int.TryParse(itemVal, out intVal);
                            row2[columnName] = intVal;
                        }
                        else
                        {
                            // Any other type key is stored as text unchanged. A column keeps the
                            // type of whichever property created it first, and later values with
                            // that display name are put into it as is.
                            if (!table2.Columns.Contains(columnName))
                            {
                                table2.Columns.Add(columnName, Type.GetType("System.String"));
                            }
                            row2[columnName] = itemVal;
                        }
                    }
                    // The assignment throws when the table has no ParentObjectClassId column; the
                    // empty catch makes that column optional.
                    try
                    {
                        row2["ParentObjectClassId"] = itemDefinitionId;
                    }
                    catch
                    {
                    }
                    // Level columns are never created here. They are only filled when the table
                    // already has them, e.g. from a property with that display name or from an
                    // earlier schema.
                    if (item2.Level != null)
                    {
                        if (table2.Columns.Contains("LevelID"))
                        {
                            row2["LevelID"] = item2.Level.LevelId;
                        }
                        if (table2.Columns.Contains("LevelName"))
                        {
                            row2["LevelName"] = item2.Level.LevelName;
                        }
                        if (table2.Columns.Contains("LevelElevation"))
                        {
                            row2["LevelElevation"] = item2.Level.Elevation;
                        }
                        if (table2.Columns.Contains("LevelHeight"))
                        {
                            row2["LevelHeight"] = item2.Level.LevelHeight;
                        }
                        if (table2.Columns.Contains("LevelDescription"))
                        {
                            row2["LevelDescription"] = item2.Level.LevelDescription;
                        }
                    }
                    // Project-wide values overwrite item values of the same display name and are
                    // converted to the column's existing type, with unparsable numbers becoming 0.
                    // Project properties never add columns.
                    foreach (CollectedProperty property3 in this.ProjectProperties.Values)
                    {
                        string displayProperty = property3.PropertyDefinition.DisplayProperty;
                        string rawVal = property3.Value;
                        if (table2.Columns.Contains(displayProperty))
                        {
                            if (table2.Columns[displayProperty].DataType.ToString().Equals("System.Decimal"))
                            {
                                decimal result = default(decimal);
                                decimal.TryParse(rawVal, out result);
                                row2[displayProperty] = result;
                            }
                            else
                            {
                                if (table2.Columns[displayProperty].DataType.ToString().Equals("System.Int32"))
                                {
                                    int num3 = 0;
                                    int.TryParse(rawVal, out num3);
                                    row2[displayProperty] = num3;
                                    continue;
                                }
                                row2[displayProperty] = rawVal;
                            }
                        }
                    }
                    // The scan runs from the newest row back and stops at the first match, so each
                    // new row costs up to rows × columns comparisons. Boxed Equals is used, so
                    // DBNull matches DBNull and decimals compare by value (1.0 equals 1.00).
                    bool hasMatch = false;
                    for (int i = table2.Rows.Count - 1; (i >= 0) && !hasMatch; i--)
                    {
                        bool flag3 = true;
                        DataRow row3 = table2.Rows[i];
                        // Column 0 is skipped when comparing rows. When ID is created
                        // here, it is column 0 and auto-increments, so it always differs and must
                        // not count. A new row that equals an existing row in every other column
                        // is dropped as a duplicate.
                        for (int j = 1; (j < table2.Columns.Count) && flag3; j++)
                        {
                            if (!row2[j].Equals(row3[j]))
                            {
                                flag3 = false;
                            }
                        }
                        hasMatch = flag3;
                    }
                    if (!hasMatch)
                    {
                        table2.Rows.Add(row2);
                    }
                }
                // AcceptChanges marks the new rows Unchanged. The rounding step afterwards edits
                // cells again, so rows with rounded values end in the Modified state.
                table2.AcceptChanges();
                if (!flag)
                {
                    this.CollectedDataSet.Tables.Add(table2);
                }
            }
            this.ModifyCollectionForDecimalPercision();
        }


        /// <summary>
        /// ReadAll is called before the static master dictionary is read. ToList copies its values
        /// into a new list, so later additions to or removals from the dictionary do not reach
        /// ItemDefinitions.
        /// </summary>
        public void LoadMaterialDefinitions()
        {
            this.ItemDefinitionsBC.ReadAll();
            this.ItemDefinitions = VelnoVex.MasterData.ItemDefinitionsBC.CollectedItemDefinitionDictionary.Values.ToList();
        }

        /// <summary>
        /// Reads the company's general decimal precision setting and falls back to 4 places when
        /// its text is not an integer. Math.Round accepts only 0 to 28 places, so a stored value
        /// outside that range makes rounding throw.
        /// </summary>
        private int SetDecimalPlacePercision()
        {
            int result;
            if (!int.TryParse(GeneralSettings.GetCompanySettingValue(LANROTROBlackpointGeneral.Definitions.CompanySettingsKey.General_Decimal_Precision).ToString(), out result))
            {
                result = 4;
            }
            return result;
        }
        /// <summary>
        /// Rounds every Decimal column in every non-empty table of CollectedDataSet to the
        /// configured places, with midpoints away from zero: at 4 places, 2.34565 becomes 2.3457
        /// and -2.34565 becomes -2.3457. Whole numbers are skipped by the % 1 test, so 5.00 keeps
        /// its scale. DBNull turns into an empty string that fails to parse and is left alone.
        /// </summary>
        public void ModifyCollectionForDecimalPercision()
        {
            int decimalPercision = SetDecimalPlacePercision();
            foreach (DataTable table in this.CollectedDataSet.Tables)
            {
                if (table.Rows.Count > 0)
                {
                    List<DataColumn> cols = new List<DataColumn>();
                    foreach (DataColumn col in table.Columns)
                    {
                        if (col.DataType.Name == "Decimal")
                        {
                            cols.Add(col);
                        }
                    }
                    foreach (DataRow row in table.Rows)
                    {
                        foreach (DataColumn col in cols)
                        {
                            decimal theVal;
                            if (decimal.TryParse(row[col].ToString(), out theVal))
                            {
                                if (theVal % 1 != 0)
                                {
                                    row[col] = Math.Round(theVal, decimalPercision, MidpointRounding.AwayFromZero);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Imports an Excel file as tables built from the Excel source program's item definitions
        /// and merges them into dsRawCollectedObjects. Returns false only when the file is missing
        /// or no user-defined source program name contains "excel" in any case; the first such
        /// program is used. totalImportedRows counts rows before unsolved options are dropped, so
        /// it can exceed what is merged.
        /// </summary>
        public bool ImportExcelFileToDataSet(ref DataSet dsRawCollectedObjects, string importFileName, bool isOverwrite, bool collectOptions, out int totalImportedRows)
        {
            bool isSucceed = false;
            totalImportedRows = 0;
            if (!File.Exists(importFileName))
            {
                return isSucceed;
            }
            // Tables are enumerated on a schema-only clone because removing from the collection
            // being enumerated would throw. Every table except SolveOptions and ProjectParameters
            // is removed with its rows and schema.
            if (isOverwrite)
            {
                DataSet tempDs = dsRawCollectedObjects.Clone();
                foreach (DataTable table in tempDs.Tables)
                {
                    if (table.TableName != "SolveOptions" && table.TableName != "ProjectParameters")
                    {
                        dsRawCollectedObjects.Tables.Remove(table.TableName);
                    }
                }
                tempDs.Dispose();
                dsRawCollectedObjects.AcceptChanges();
            }
            List<CollectedSourcePrograms> srcPrograms = new CollectedSourceProgramsBC().ReadAll().ToList();
            CollectedSourcePrograms excelSrcProg = null;
            foreach (CollectedSourcePrograms pro in srcPrograms)
            {
                if (pro.UserDefined && pro.ProgramName.Contains("excel", StringComparison.OrdinalIgnoreCase))
                {
                    excelSrcProg = pro; break;
                }
            }
            if (excelSrcProg == null)
            {
                return isSucceed;
            }
            var ds2 = new DataSet();
            ItemDefinitionsBC.ReadAll();
            List<CollectedItemDefinitions> defs = VelnoVex.MasterData.ItemDefinitionsBC.CollectedItemDefinitionDictionary.Values.ToList();
            // Tables are first named by MappedProgramName with ProgramProperty columns, so
            // ReadExcelImport receives the program-side names. Double becomes Decimal to match
            // ConvertCollectedItemsToTables.
            foreach (var def in defs)
            {
                if (def.SourceProgramId == excelSrcProg.SourceProgramId)
                {
                    var tempTable = new DataTable(def.MappedProgramName);
                    var defProperties = def.PropertyDictionary.Values.ToList();
                    foreach (var prop in defProperties)
                    {
                        var type = Type.GetType(prop.CollectedPropertyTypeDefinitions.PropertyTypeKey);
                        if (prop.CollectedPropertyTypeDefinitions.PropertyTypeKey.Equals("System.Double"))
                        {
                            type = Type.GetType("System.Decimal");
                        }
                        tempTable.Columns.Add(prop.ProgramProperty, type);
                    }
                    ds2.Tables.Add(tempTable);
                }
            }
            ExcelTools.ReadExcelImport(ref ds2, importFileName);
            // Renaming to the definition's Name and DisplayProperty gives the same table and
            // column names as ConvertCollectedItemsToTables, which Merge uses to line tables and
            // columns up. Tables[name] returns null for a missing name, so every table built above
            // must still exist after ReadExcelImport.
            foreach (var def in defs)
            {
                if (def.SourceProgramId == excelSrcProg.SourceProgramId)
                {
                    ds2.Tables[def.MappedProgramName].TableName = def.Name;
                    var defProperties = def.PropertyDictionary.Values.ToList();
                    foreach (var prop in defProperties)
                    {
                        ds2.Tables[def.Name].Columns[prop.ProgramProperty].ColumnName = prop.DisplayProperty;
                    }
                }
            }
            // Empty tables are removed from the end backwards so that removal does not shift
            // indices still to be visited.
            for (int i = ds2.Tables.Count - 1; i >= 0; i--)
            {
                if (ds2.Tables[i].Rows.Count == 0)
                {
                    ds2.Tables.Remove(ds2.Tables[i].TableName);
                }
            }
            ds2.AcceptChanges();
            foreach (DataTable table in ds2.Tables)
            {
                totalImportedRows += table.Rows.Count;
            }
            // Without collectOptions, a row stays only when its OptionString solves true under
            // SolveOptionString(false), and kept rows get an empty OptionString. After the
            // AcceptChanges above the rows are Unchanged, so Delete marks them and
            // table.AcceptChanges removes them.
            if (!collectOptions)
            {
                foreach (DataTable table in ds2.Tables)
                {
                    if (table.Columns.Contains("OptionString"))
                    {
                        for (int i = table.Rows.Count - 1; i >= 0; i--)
                        {
                            if ((bool)table.Rows[i]["OptionString"].ToString().Trim().SolveOptionString(false))
                            {
                                table.Rows[i]["OptionString"] = "";
                            }
                            else
                            {
                                table.Rows[i].Delete();
                            }
                        }
                        table.AcceptChanges();
                    }
                }
            }
            // A failing merge is logged and the method still returns true.
            try
            {
                dsRawCollectedObjects.Merge(ds2);
            }
            catch (Exception ex)
            {
                SBErrorLog.CreateEntryAndNotify(eErrorType.Error, "ImportExcelMaterial", "Merge Excel Data", ex.Message);
            }
            isSucceed = true;

            return isSucceed;
        }

        /// <summary>
        /// Merges an XML data file into dsRawCollectedObjects and returns the rows read, less one
        /// per SolveOptions row. With isOverwrite, existing rows are cleared but tables and columns
        /// stay. Names ending in .csv or .mxf, checked case-insensitively, are not read, so nothing
        /// is merged and the count starts at 0.
        /// </summary>
        public int ImportFileToDataSet(string importFileName, ref DataSet dsRawCollectedObjects, bool isOverwrite)
        {
            DataSet rawObjects = new DataSet();
            int totalRows = 0;
            if (isOverwrite)
            {
                dsRawCollectedObjects.Clear();
            }
            if (!importFileName.ToLower().EndsWith(".csv") && !importFileName.ToLower().EndsWith(".mxf"))
            {
                // DTDs are ignored and no XmlResolver is set, so external references in the file
                // are not fetched. ReadXml takes its tables and columns from the file's schema or
                // infers them from the data.
                XmlReaderSettings readerSettings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore, XmlResolver = null };
                using (XmlReader reader = XmlReader.Create(importFileName, readerSettings))
                {
                    rawObjects.ReadXml(reader);
                }
            }

            dsRawCollectedObjects.Merge(rawObjects);
            for (int i = 0; i < rawObjects.Tables.Count; i++)
            {
                totalRows += rawObjects.Tables[i].Rows.Count;
            }

            #region Copy Solved Options
            // When the target has no SolveOptions, the master table is copied in and the count is
            // left as is. Otherwise the master table is refilled from the target's OptionName
            // values and one is subtracted per row. For example, 10 item rows plus 3 option rows
            // read into an empty target give 13, then 10. Errors are logged and the count so far
            // is returned.
            try
            {
                if (dsRawCollectedObjects.Tables["SolveOptions"] == null)
                {
                    dsRawCollectedObjects.Tables.Add(VelnoVex.MasterData.MasterOptionsDataSet.Tables["SolveOptions"].Copy());
                }
                else
                {
                    VelnoVex.MasterData.MasterOptionsDataSet.Tables["SolveOptions"].Rows.Clear();
                    for (int index = 0; index < dsRawCollectedObjects.Tables["SolveOptions"].Rows.Count; index++)
                    {
                        DataRow row = VelnoVex.MasterData.MasterOptionsDataSet.Tables["SolveOptions"].NewRow();
                        row["OptionName"] = dsRawCollectedObjects.Tables["SolveOptions"].Rows[index]["OptionName"];
                        VelnoVex.MasterData.MasterOptionsDataSet.Tables["SolveOptions"].Rows.Add(row);
                        totalRows--;
                    }
                }
            }
            catch (Exception ex)
            {
                SBErrorLog.CreateEntryAndNotify(eErrorType.Error, "RolloutBOM", "Read Data File", ex.Message);
            }
            #endregion
            return totalRows;
        }
    }

    /// <summary>
    /// Pairs a property definition with its value as raw text; ConvertCollectedItemsToTables parses
    /// that text by the definition's type key.
    /// </summary>
    [Serializable]
    public class CollectedProperty
    {
        public CollectedProperty(CollectedPropertyDefinitions propDefinition, string value)
        {
            this.PropertyDefinition = propDefinition;
            this.Value = value;
        }

        public CollectedPropertyDefinitions PropertyDefinition { get; set; }
        public string Value { get; set; }
    }

    /// <summary>
    /// Serializable record of a source program's name, version, last modifier and last modification
    /// time; the constants hold two program names.
    /// </summary>
    [Serializable]
    public class CollectedSourceProgram
    {
        public const string ACA_PROGRAM_NAME = "ACA";
        public const string EXCEL_PROGRAM_NAME = "EXCEL";

        public string ProgramName { get; set; }
        public string ProgramVersion { get; set; }
        public string LastModifedBy { get; set; }
        public DateTime LastModifiedTime { get; set; }
    }
}
