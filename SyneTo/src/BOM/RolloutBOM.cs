/*
 * Expands collected object rows into a merged bill of materials and a lumber cut list. RunRollout
 * stores the caller's DataSet. ProcessObjects then sends each object table through RolloutClass,
 * which matches rows to packages and recursively expands sub-packages and sub-components. Their
 * quantities are multiplied by formulas once field, anchor and project-parameter names have been
 * replaced with values. Stock-length lumber is placed on boards first, and each kept component
 * becomes a rollout row, which is then merged per component, stripped of zero quantities, rounded
 * to packaging and unit decimals, and costed. The output tables, the sorted field list and
 * ApplySolve are instance state shared by these steps.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using RALRAREX.Interfaces;
using LANROTROBlackpointGeneral;
using LANROTROBlackpointGeneral.ErrorControls;
using LANROTROBlackpointGeneral.Tools;
using LANROTROBlackpointGeneral.Tools.Extensions;
using SyneTo.Tools;
using SelraLin.EntityFramework;
using VelnoVex;
using VelnoVex.Events;
using VelnoVex.EntityFramework;
using VelnoVex.Tools;
using Evaluator = LANROTROBlackpointGeneral.Tools.Evaluator;

namespace SyneTo.BOM
{
    /// <summary>
    /// Holds the state of one rollout. The constructor builds empty rollout, board and board-part
    /// tables, and each ProcessObjects run clears and refills them in place. The merge step is the
    /// exception: it swaps in a new rollout table instance.
    /// </summary>
    public class RolloutBOM
    {
        /// <summary>
        /// Static and created once, so every RolloutBOM instance in the process shares the same
        /// tree object.
        /// </summary>
        internal static MaterialTree CompanyMaterialTree = new MaterialTree();

        /// <summary>
        /// Only read by CanSolveOptionString, and only when ApplySolve is true; with ApplySolve
        /// false it can stay null.
        /// </summary>
        public DataTable SelectedOptionsTable { get; set; } //this propery MUST be populated when calling ProcessObjects

        /// <summary>
        /// After a run this holds a copy of the rollout rows as they were before
        /// MergeRollOutMaterial summed them. ProcessObjects first points it at the live table, and
        /// the merge then replaces it with a Copy taken before any row is combined.
        /// </summary>
        private DataTable _rolloutDataTableUnmergedBackup;
        public DataTable dtCollectedUnmergedBackup
        {
            get
            {
                return _rolloutDataTableUnmergedBackup;
            }
            set
            {
                _rolloutDataTableUnmergedBackup = value;
            }
        }
        private DataTable _rollOutDataTable;
        /// <summary>
        /// Exposes the current rollout table. MergeRollOutMaterial replaces the underlying instance
        /// with a sorted copy, so a reference taken before a run keeps pointing at the old,
        /// unmerged table rather than the final one.
        /// </summary>
        public DataTable RolloutDataTable
        {
            get
            {
                return _rollOutDataTable;
            }
            set
            {
                _rollOutDataTable = value;
            }
        }

        /// <summary>
        /// Set by ProcessObjects from its argument. When true, option conditions are solved against
        /// SelectedOptionsTable and rows get an empty OptionString. When false, every condition
        /// passes and each row keeps its combined option string, so all branches are rolled out and
        /// can be filtered later.
        /// </summary>
        public bool ApplySolve;
        /// <summary>
        /// One row per stock board opened by the lumber planner. RemainingLength drops by each
        /// piece placed on it plus the saw kerf, and the planner reuses boards that still have
        /// enough length left.
        /// </summary>
        private DataTable _boardsDataTable;
        public DataTable BoardsDataTable
        {
            get { return _boardsDataTable; }
            set { _boardsDataTable = value; }
        }
        /// <summary>
        /// One row per piece cut from a board, linked to its board through BoardID; new IDs are the
        /// current row count plus one.
        /// </summary>
        private DataTable _boardPartsDataTable;
        public DataTable BoardPartsDataTable
        {
            get { return _boardPartsDataTable; }
            set { _boardPartsDataTable = value; }
        }
        private List<string> _objectTypesToRollout = new List<string>();
        /// <summary>
        /// Column names of the collected table being rolled out, longest first. RolloutClass
        /// rebuilds it for every table and the replacement helpers read it, so formulas are filled
        /// correctly only while their own table is the current one.
        /// </summary>
        private List<string> _sortedFieldList = new List<string>();
        private BusinessUnits _rootBusinessUnit;
        /// <summary>
        /// Fetched on first use and cached for the life of the instance. When the business-unit
        /// lookup returns null, an empty BusinessUnits is used instead, so callers never get null
        /// but may get an unnamed unit.
        /// </summary>
        public BusinessUnits RootBusinessUnit
        {
            get
            {
                if (_rootBusinessUnit == null)
                {
                    _rootBusinessUnit = MaterialTree.BusinessUnits_BC.GetRootUnit() ??
                                        new BusinessUnits();
                }
                return _rootBusinessUnit;
            }
        }

        /// <summary>
        /// Set to true by ProcessObjectsForCalcs and never reset in this class.
        /// </summary>
        public bool IsCalcs;

        private bool _isKeepZeroQuantities;
        public bool IsKeepZeroQuantities
        {
            get
            {
                return _isKeepZeroQuantities;
            }
            set
            {
                _isKeepZeroQuantities = value;
            }
        }

        /// <summary>
        /// Holds the collected input. The constructor gives it an empty DataSet named Collected,
        /// and RunRollout replaces that with the caller's DataSet before any table is read.
        /// </summary>
        public CollectedMaterials CollectedObjects = new CollectedMaterials();

        /// <summary>
        /// Builds the rollout, board and board-part schemas. ProcessObjects only clears rows, so it
        /// depends on these tables already existing.
        /// </summary>
        public RolloutBOM(bool isReloadData)
        {
            CollectedObjects.CollectedDataSet = new DataSet("Collected");
            CreateCollectedDataTable();
        }

        /// <summary>
        /// Runs one full rollout and reports every problem as an ErrorItem. Success ends up true
        /// only when no item at all was collected, so even a warning from merging, packaging or
        /// costing marks the run as failed. An exception anywhere is caught and added as one error,
        /// and in that case the post-rollout event is not raised.
        /// </summary>
        public Result<List<ErrorItem>> RunRollout(DataSet dsRawCollectedObjects, bool applySolve)
        {
            Result<List<ErrorItem>> returnErrors = new Result<List<ErrorItem>>();
            try
            {
                // Handlers run before ProcessObjects clears anything, so they still see the tables
                // from this instance's previous run.
                BlackpointCustomEvents.RaisePreRolloutEventHandler(this);

                returnErrors.Data = new List<ErrorItem>();
                returnErrors.Success = true;

                // The company tree is built from the distinct Code and class-id pairs of the raw
                // tables. A failed build only adds its error; the rollout continues with whatever
                // tree resulted.
                var buildCompanyTreeResult = MaterialTree.BuildFilteredCompanyTree(TranslateFilteredCollectionTable(dsRawCollectedObjects));
                if (!buildCompanyTreeResult)
                {
                    returnErrors.Data.Add(buildCompanyTreeResult.Data);
                }

                // Must be set before ProcessObjects, because RollOutMaterial iterates these tables
                // and formula evaluation reads the ProjectParameters table from here.
                CollectedObjects.CollectedDataSet = dsRawCollectedObjects;

                bool defaultSort = false;
                bool isSelective = false;
                // The flag named defaultSort is passed as ProcessObjects' reloadMaterialData
                // parameter. The empty type string and false selectivity pick no subset of object
                // types.
                returnErrors.Data.AddRange(ProcessObjects(applySolve, defaultSort, isSelective, ""));
                returnErrors.Success = returnErrors.Data.Count == 0;
                
                BlackpointCustomEvents.RaisePostRolloutEventHandler(this);
            }
            catch (Exception exp)
            {
                returnErrors.Success = false;
                returnErrors.Data.Add(new ErrorItem(eErrorType.Error, "ROLLOUTBOM", "RunRollout","Failed to complete rollout: ", exp));
            }

            return returnErrors;
        }

        /// <summary>
        /// Builds a Code/type table from CollectedObjects.CollectedItems instead of from a DataSet.
        /// It first reorders that list in place by item-definition id and then by Code, and emits a
        /// row each time the Code changes. Example: sorted items with codes A, A, B under
        /// definition 3 yield rows (A, 3) and (B, 3).
        /// </summary>
        private DataTable TranslateByObjectFilteredCollectionTable()
        {
            DataTable dtFilteredCollected = new DataTable("FilteredCollected");
            dtFilteredCollected.Columns.Add("AutodeskCode");
            dtFilteredCollected.Columns.Add("objectTypeId", typeof(Int32));
            CollectedObjects.CollectedItems = CollectedObjects.CollectedItems.OrderBy(o => o.ItemDefinition.ItemDefinitionId)
                .ThenBy(o => o.GetPropertyValueFromDisplayName("Code")).ToList();

            string lastOt = "";
            string lastCode = "";
            foreach (CollectedItem item in CollectedObjects.CollectedItems)
            {
                string curCode = item.GetPropertyValueFromDisplayName("Code");
                if (curCode != lastCode)
                {
                    lastCode = curCode;
                    string curOt = item.ItemDefinition.ItemDefinitionId.ToString();
                    if (!String.IsNullOrEmpty(curOt) && (curOt != lastOt))
                    {
                        DataRow dr = dtFilteredCollected.NewRow();
                        dr["AutodeskCode"] = curCode;
                        dr["objectTypeId"] = Convert.ToInt32(curOt);
                        dtFilteredCollected.Rows.Add(dr);
                    }
                }
            }
            dtFilteredCollected.AcceptChanges();
            return dtFilteredCollected;
        }

        /// <summary>
        /// Produces the distinct Code and ParentObjectClassId pairs from every raw table that has
        /// both columns. Tables lacking either column are skipped, and pairs with a class id of
        /// zero or less are dropped. A DBNull class id makes Convert.ToInt32 throw, which
        /// RunRollout catches and reports. Example: rows (A, 5), (A, 5), (B, 0) give the single row
        /// (A, 5).
        /// </summary>
        private DataTable TranslateFilteredCollectionTable(DataSet dsRawCollectedObjects)
        {
            DataTable dtFilteredCollected = new DataTable("FilteredCollected");
            dtFilteredCollected.Columns.Add("AutodeskCode");
            dtFilteredCollected.Columns.Add("objectTypeId", typeof(Int32));
            foreach (DataTable dt in dsRawCollectedObjects.Tables)
            {
                if (dt.Columns.Contains("Code") && dt.Columns.Contains("ParentObjectClassId"))
                {
                    string[] fieldList = { "Code", "ParentObjectClassId" };
                    DataTable uniqueItemTypes = GeneralDatabaseTools.GetDistinctRecords(dt, fieldList);

                    foreach (DataRow rw in uniqueItemTypes.Rows)
                    {
                        if (Convert.ToInt32(rw["ParentObjectClassId"]) > 0)
                        {
                            DataRow dr = dtFilteredCollected.NewRow();
                            dr["AutodeskCode"] = rw["Code"];
                            dr["objectTypeId"] = rw["ParentObjectClassId"];
                            dtFilteredCollected.Rows.Add(dr);
                        }                       
                    }
                }
            }
            dtFilteredCollected.AcceptChanges();
            return dtFilteredCollected;
        }

        /// <summary>
        /// Runs the rollout pipeline in a fixed order, collecting each stage's errors. Merging must
        /// come before zero removal and packaging so that rounding applies to summed totals. For
        /// example, three rows of 0.3 with packaging 1 merge to 0.9 and round to 1, whereas
        /// rounding each row first would give 3. Decimal rounding follows packaging, and cost is
        /// computed last from the final quantity.
        /// </summary>
        private List<ErrorItem> ProcessObjects(bool applySolve, bool reloadMaterialData, bool isSelective, string type)
        {
            List<ErrorItem> returnErrors = new List<ErrorItem>();
            ApplySolve = applySolve;

            // Clear removes rows but keeps the schemas. Board and part IDs are derived from row
            // counts, so they restart at 1 on each run.
            _rollOutDataTable.Clear();
            _boardsDataTable.Clear();
            _boardPartsDataTable.Clear();
            
            #region Unmerged Backup

            // For now this shares the live table instance; MergeRollOutMaterial later replaces it
            // with a real copy.
            _rolloutDataTableUnmergedBackup = _rollOutDataTable;

            #endregion

            returnErrors.AddRange(RollOutMaterial(isSelective, _objectTypesToRollout));

            // Required before merging. The merge builds its sorted view over Unchanged rows only,
            // so rows still in the Added state would be missing from the result.
            _rollOutDataTable.AcceptChanges();

            // The merge swaps _rollOutDataTable for a new sorted instance, so the later stages and
            // InitalizeBusinessUnits all work on that new table.
            returnErrors.AddRange(MergeRollOutMaterial().Data);

            DeleteZeroQuantities();

            returnErrors.AddRange(ApplyPackaging());

            AdjustQuantityForDecimalPlaces();
            returnErrors.AddRange(SetCost());
            // Passed by ref, so the helper may replace the table instance that RolloutDataTable
            // returns.
            MaterialTools.InitalizeBusinessUnits(ref _rollOutDataTable);
            return returnErrors;
            }

        /// <summary>
        /// Deletes rows whose Quantity is zero or does not parse, and leaves DBNull quantities
        /// alone. Deleted rows stay in the collection, marked Deleted, until AcceptChanges, so
        /// indexing by position stays stable while the loop runs. Example: quantities 0, abc and 2
        /// leave only the row with 2.
        /// </summary>
        private void DeleteZeroQuantities()
        {
            for (int i = 0; i < RolloutDataTable.Rows.Count; i++)
            {
                DataRow dr = RolloutDataTable.Rows[i];
                if (dr["Quantity"] != DBNull.Value)
                {
                    double dQty = 0;
                    Double.TryParse(dr["Quantity"].ToString(), out dQty);

                    if (dQty == 0)
                    {
                        dr.Delete();
                    }
                }
            }
            RolloutDataTable.AcceptChanges();
        }
        
        /// <summary>
        /// Rolls out every table in the collected DataSet except ProjectParameters and
        /// SolveOptions, which hold settings rather than objects. ProjectParameters is instead read
        /// during formula evaluation.
        /// </summary>
        private List<ErrorItem> RollOutMaterial(bool isSelective, List<string> objectTypes)
        {
            List<ErrorItem> returnErrors = new List<ErrorItem>();
            Stopwatch timmer = new Stopwatch();
            timmer.Start();

            // Reads all item definitions into this local instance only when its dictionary has not
            // been loaded yet.
            CollectedItemDefinitionsBC collectedItemDefinitionsBC = new CollectedItemDefinitionsBC();
            if(collectedItemDefinitionsBC.CollectedItemDefinitionDictionary == null)
                collectedItemDefinitionsBC.ReadAll(false);
            foreach (DataTable dtCollectedClass in CollectedObjects.CollectedDataSet.Tables)
            {
                if (!dtCollectedClass.TableName.Equals("ProjectParameters") && !dtCollectedClass.TableName.Equals("SolveOptions"))
                {
                    returnErrors.AddRange(RolloutClass(dtCollectedClass));
                }
            }
            timmer.Stop();
            timmer.Elapsed.ToString();
            return returnErrors;
        }

        /// <summary>
        /// Rolls out one collected table. Each row's Code is matched case-insensitively to a
        /// package of the table's item definition. The package quantity is seeded from
        /// CollectedQuantity and its option string from the row, and the package is then expanded
        /// recursively. Rows whose Code has no package are skipped without an error, and a null or
        /// empty table returns no errors.
        /// </summary>
        private List<ErrorItem> RolloutClass(DataTable dtCollectedClass)
        {
            List<ErrorItem> returnErrors = new List<ErrorItem>();

            if (dtCollectedClass == null || dtCollectedClass.Rows.Count < 1)
            {
                return returnErrors;
            }
            // Sorting longest first means the lumber planner places the longest pieces first, so
            // shorter pieces later in the table can fit into the remaining length of boards
            // already opened. ToTable makes a sorted copy and leaves the caller's table unchanged.
            if (dtCollectedClass.Columns.Contains("Length"))
            {
                dtCollectedClass = new DataView(dtCollectedClass, null, "Length DESC", DataViewRowState.CurrentRows).ToTable();
            }
            // Taken from the sorted copy, which has the same columns, and kept in the field so the
            // replacement helpers use this table's names while its rows are expanded.
            _sortedFieldList = CreateSortedColumnList(dtCollectedClass);

            MaterialTree.CollectedItemDefinitions_BC.ReadAll(false);
            // The definition is matched by table name. When no definition has that name,
            // FirstOrDefault yields a default pair whose Value is null; reading ItemDefinitionId
            // then throws, which ends the rollout through RunRollout's catch.
            int objectID = MaterialTree.CollectedItemDefinitions_BC.CollectedItemDefinitionDictionary.FirstOrDefault(def => def.Value.Name == dtCollectedClass.TableName).Value.ItemDefinitionId;
            

            for (int i = 0; i < dtCollectedClass.Rows.Count; i++)
            {
                string autodeskCode = dtCollectedClass.Rows[i]["Code"].ToString();
                PackageInfo basePackageInfo = null;
                // Only the first matching package is used, and codes are compared with
                // OrdinalIgnoreCase, so a Code of abc matches ABC.
                basePackageInfo = MaterialTree.collectedItemDefinitionPackages[objectID].Where(package => package.ParentObjectClassID == objectID &&
                    string.Equals(package.AutodeskCode, autodeskCode, StringComparison.OrdinalIgnoreCase)).FirstOrDefault();
                if (basePackageInfo != null)
                {
                    double collectedQuantity = 1;

                    // The package object belongs to the shared material tree and is written to
                    // directly, so its Quantity, EvaluatedQuantity and option string are
                    // overwritten for every row. Each row must therefore be fully expanded before
                    // the next one starts. 1 is passed as the fallback when CollectedQuantity
                    // yields no value.
                    basePackageInfo.Quantity = dtCollectedClass.Rows[i].GetFieldAsDouble("CollectedQuantity", collectedQuantity);
                    basePackageInfo.EvaluatedQuantity = basePackageInfo.Quantity;
                    basePackageInfo.CombinedOptionString = CombineOptionString("", dtCollectedClass.Rows[i]);

                    returnErrors.AddRange(RolloutSubPackageAndSubComponents(basePackageInfo, dtCollectedClass.Rows[i]));
                }
            }
            return returnErrors;
        }

        /// <summary>
        /// Same recursion as the DataRow overload below, except that values come from a
        /// CollectedItem, errors are not gathered, and components are added through the
        /// CollectedItem overloads.
        /// </summary>
        private void RolloutSubPackageAndSubComponents(PackageInfo pack, CollectedItem item)
        {
            if (pack.EvaluatedQuantity == 0) { return; }
            RolloutComponents(pack, item);

            foreach (SubPackages subPack in pack.SubPackagesList)
            {
                var evaluatedQty = EvaluateCalcRuleFormula(subPack.Quantity, item);
                subPack.EvaluatedQuantity = pack.EvaluatedQuantity * evaluatedQty;
                EvaluateCalcRule(subPack, item);

                if (IsValidSubPackage(subPack))
                {
                    subPack.ChildPackage.EvaluatedQuantity = subPack.EvaluatedQuantity;
                    subPack.ChildPackage.CombinedOptionString = CombineOptionString(pack.CombinedOptionString, subPack.OptionString_Condition);
                    RolloutSubPackageAndSubComponents(subPack.ChildPackage, item);
                }
            }
        }

        /// <summary>
        /// Walks a package tree depth first. Each sub-package's quantity is the parent's evaluated
        /// quantity times its Quantity formula, then times its calculation rule when one exists.
        /// Example: parent 2, Quantity 3 and rule 0.5 give 2 × 3 = 6, then 6 × 0.5 = 3 for the
        /// child package. A quantity of zero or a failed option condition stops that branch and all
        /// its descendants, and option strings accumulate from parent to child.
        /// </summary>
        private List<ErrorItem> RolloutSubPackageAndSubComponents(PackageInfo pack, DataRow drCollectedRow)
        {
            List<ErrorItem> returnErrors = new List<ErrorItem>();
            // A zero quantity means nothing below this package can contribute, so neither its
            // components nor its sub-packages are visited.
            if (pack.EvaluatedQuantity == 0) { return returnErrors; }
            returnErrors.AddRange(RolloutComponents(pack, drCollectedRow));

            foreach (SubPackages subPack in pack.SubPackagesList)
            {
                var evaluatedQty = EvaluateCalcRuleFormula(subPack.Quantity, drCollectedRow);
                subPack.EvaluatedQuantity = pack.EvaluatedQuantity * evaluatedQty;
                EvaluateCalcRule(subPack, drCollectedRow);

                if (IsValidSubPackage(subPack))
                {
                    // The child package is also a shared tree object, so its quantity and option
                    // string are overwritten just before recursing into it.
                    subPack.ChildPackage.EvaluatedQuantity = subPack.EvaluatedQuantity;
                    subPack.ChildPackage.CombinedOptionString = CombineOptionString(pack.CombinedOptionString, subPack.OptionString_Condition);
                    returnErrors.AddRange(RolloutSubPackageAndSubComponents(subPack.ChildPackage, drCollectedRow));
                }
            }
            return returnErrors;
        }

        /// <summary>
        /// CollectedItem counterpart of the DataRow overload. Every sub-component that has a child
        /// component and passes its option condition is added, with no stock-length selection.
        /// </summary>
        private void RolloutComponents(PackageInfo pack, CollectedItem item)
        {
            if (pack.EvaluatedQuantity == 0) { return; }
            LumberStockLengthRollout(pack, item);
            #region Roll Out Single Components
            foreach (SubComponents subComp in pack.SubComponentList)
            {
                if (subComp.ChildComponent != null &&
                    CanSolveOptionString(subComp.OptionString_Condition))
                {
                    subComp.EvaluatedQuantity = pack.EvaluatedQuantity;
                    EvaluateCalcRuleAndSpecialFields(subComp, item);
                    AssignSpecialActivityUse(subComp, item);

                    double wasteFactor = subComp.ChildComponent.WasteFactor ?? 0;
                    double wasteValue = 1;
                    wasteValue = 1 + (wasteFactor / 100);

                    subComp.ChildComponent.CombinedOptionString = CombineOptionString(pack.CombinedOptionString, subComp.OptionString_Condition);
                    subComp.ChildComponent.EvaluatedRawQuantity = subComp.EvaluatedQuantity;
                    subComp.ChildComponent.EvaluatedQuantity = subComp.EvaluatedQuantity * wasteValue;

                    AddComponentToRollout(subComp, subComp.ChildComponent, item);
                }
            }
            #endregion
        }

        /// <summary>
        /// Stock-length subcomponents are rolled out only when their SubComponentID equals the one
        /// the lumber planner chose. When the piece went onto an existing board, the planner
        /// returns 0, so no new stock board is added to the BOM. A plan that fails for a package
        /// with stock-length lumber is reported as an error.
        /// </summary>
        private List<ErrorItem> RolloutComponents(PackageInfo pack, DataRow drCollectedRow)
        {
            List<ErrorItem> returnErrors = new List<ErrorItem>();
            if (pack.EvaluatedQuantity == 0)
            {
                return returnErrors;
            }
            // lengthIndex is -1 when no planning applied. It is 0 when the piece went onto an
            // existing board, no stock length fitted, or the planner failed. Otherwise it is the
            // chosen stock sub-component's id.
            Result<int> stockResult = LumberStockLengthRollout(pack, drCollectedRow);
            int lengthIndex = stockResult.Data;
            if (!stockResult.Success && pack.SubComponentList.Any(subComp => subComp.IsStockLength))
            {
                returnErrors.Add(new ErrorItem(eErrorType.Error, "ROLLOUTBOM", "LumberStockLengthRollout", "Stock-length lumber left out: " + stockResult.Message));
            }

            #region Roll Out Single Components
            foreach (SubComponents subComp in pack.SubComponentList)
            {
                // With lengthIndex -1, from a row where no planning applied, no stock-length
                // sub-component is added, while every non-stock one still is once its option
                // condition passes.
                if (subComp.ChildComponent != null &&
                    CanSolveOptionString(subComp.OptionString_Condition) && (!subComp.IsStockLength || subComp.SubComponentID == lengthIndex))
                {
                    // Seeded with the package quantity before evaluation, because
                    // EvaluateCalcRuleAndSpecialFields takes the current value as its base and
                    // multiplies the Quantity formula and calculation rule onto it.
                    subComp.EvaluatedQuantity = pack.EvaluatedQuantity;
                    EvaluateCalcRuleAndSpecialFields(subComp, drCollectedRow);
                    AssignSpecialActivityUse(subComp, drCollectedRow);

                    // WasteFactor is a percentage, and a null factor counts as 0. Example: factor
                    // 10 gives 1 + 10/100 = 1.1, so an evaluated 20 becomes Quantity 22 while
                    // RawQuantity keeps 20.
                    double wasteFactor = subComp.ChildComponent.WasteFactor ?? 0;
                    double wasteValue = 1;
                    wasteValue = 1 + (wasteFactor / 100);

                    // Values are stored on the shared child component so AddComponentToRollout can
                    // read them from the component it is passed.
                    subComp.ChildComponent.CombinedOptionString = CombineOptionString(pack.CombinedOptionString, subComp.OptionString_Condition);
                    subComp.ChildComponent.EvaluatedRawQuantity = subComp.EvaluatedQuantity;
                    subComp.ChildComponent.EvaluatedQuantity = subComp.EvaluatedQuantity * wasteValue;

                    AddComponentToRollout(subComp, subComp.ChildComponent, drCollectedRow);
                }
            }
            #endregion
            return returnErrors;
        }

        /// <summary>
        /// CollectedItem overload of the row builder. A zero quantity adds nothing. Any exception
        /// while filling fields is swallowed, and the row is still added with the fields set so
        /// far; ObjectDataTable and Location come from the item's display-name properties.
        /// </summary>
        private void AddComponentToRollout(SubComponents subComp, Components comp, CollectedItem item)
        {
            if (comp.EvaluatedQuantity == 0)
            {
                return;
            }

            DataRow drRO = _rollOutDataTable.NewRow();
            #region Add to Table
            try
            {
                drRO["BOMUse"] = "";
                drRO["BOMPhase"] = "";
                drRO["QuantityString"] = comp.EvaluatedQuantity.ToString();
                drRO["ComponentId"] = comp.ComponentID;
                drRO["UPMCode"] = comp.UPMCode;
                drRO["Description"] = comp.Description;
                drRO["Packaging"] = comp.Packaging;
                drRO["UnitCost"] = comp.UnitCost;
                drRO["Notes"] = comp.Notes;
                drRO["WasteFactor"] = comp.WasteFactor;
                drRO["StockLength"] = comp.StockLength;
                drRO["PreCut"] = comp.Precut;
                drRO["RolloutLocation"] = comp.RolloutLocation;
                drRO["RolloutUse"] = comp.RolloutUse;
                drRO["ObjectDataTable"] = item.GetPropertyValueFromDisplayName("ObjectDataTable");
                drRO["SubComponentID"] = subComp.SubComponentID;
                drRO["Line_Number"] = subComp.Evaluated_Line_Number;
                drRO["Drawing_ID"] = subComp.Evaluated_Drawing_ID ?? "";
                drRO["Instruction"] = subComp.Evaluated_Instruction ?? "";

                //used for combining optionstring after processing
                if (!ApplySolve)
                {
                    drRO["OptionString"] = comp.CombinedOptionString;
                }
                else
                {
                    drRO["OptionString"] = "";
                }

                // A double NaN cannot be converted to decimal for the Quantity column, so it is
                // stored as decimal.MaxValue; the row is still added instead of the assignment
                // throwing.
                if (Double.IsNaN(comp.EvaluatedQuantity))
                {
                    drRO["Quantity"] = decimal.MaxValue;
                }
                else
                {
                    drRO["Quantity"] = comp.EvaluatedQuantity;
                }

                if (Double.IsNaN(comp.EvaluatedRawQuantity))
                {
                    drRO["RawQuantity"] = decimal.MaxValue;
                }
                else
                {
                    drRO["RawQuantity"] = comp.EvaluatedRawQuantity;
                }

                drRO["Location"] = item.GetPropertyValueFromDisplayName("Location");

                if (comp.UnitClass != null)
                {
                    drRO["Unit"] = comp.UnitClass.DisplayUnit;
                }

                if (comp.Category != null)
                {
                    drRO["Category"] = comp.Category.Category1;

                    if (comp.Category.DefaultActivity != null)
                    {
                        drRO["Activity"] = comp.Category.DefaultActivity.Activity1;
                    }
                }

                // An activity set by AssignSpecialActivityUse overrides the category's default
                // activity written just above.
                if (comp.EvaluatedActivity != null)
                {
                    drRO["Activity"] = comp.EvaluatedActivity.Activity1;
                }
                else if (comp.Category != null && comp.Category.DefaultActivity != null)
                {
                    drRO["Activity"] = comp.Category.DefaultActivity.Activity1;
                }

                if (comp.EvaluatedActivityUse != null)
                {
                    drRO["ActivityUseID"] = comp.EvaluatedActivityUse.ActivityUseID;
                }
                else
                {
                    drRO["ActivityUseID"] = "0";
                }

                //default since we're not planning to do anything with business units - should always be first one - change back if required
                int businessUnitID = 1;
                drRO["BusinessUnitID"] = businessUnitID;
                var buRecord = MaterialTree.BusinessUnits_BC.GetBusinessUnit(businessUnitID);
                if (buRecord != null)
                {
                    drRO["BusinessUnit"] = buRecord.Name;
                }
            }
            catch (Exception )
            {
            }
            #endregion //Add to Table
            _rollOutDataTable.Rows.Add(drRO);

        }

        /// <summary>
        /// Builds one rollout row from an evaluated component and the collected row it came from. A
        /// zero quantity returns success with no row. If filling a field throws, the returned
        /// result carries the error, but the row is still added with the fields assigned before the
        /// failure.
        /// </summary>
        private Result<ErrorItem> AddComponentToRollout(SubComponents subComp, Components comp, DataRow drCollectedRow)
        {
            Result<ErrorItem> returnError = new Result<ErrorItem>();
            returnError.Success = true;
            if (comp.EvaluatedQuantity == 0)
            {
                return returnError;
            }

            DataRow drRO = _rollOutDataTable.NewRow();
            #region Add to Table
            try
            {
                // BOMUse columns are filled only when the sub-component names a BOMUseID found in
                // the BOMUse dictionary; otherwise they are left unset.
                if (subComp.BOMUseID != null)
                {
                    BOMUse bomUse;
                    if (MaterialTree.BOMUse_BC.BOMUseDictionary.TryGetValue((int)subComp.BOMUseID, out bomUse))
                    {
                        drRO["BOMUse"] = bomUse.BOMUse1;
                        drRO["BOMUseDescription"] = bomUse.Description;
                    }
                }
                drRO["QuantityString"] = comp.EvaluatedQuantity.ToString();
                drRO["ComponentId"] = comp.ComponentID;
                drRO["UPMCode"] = comp.UPMCode;
                drRO["Description"] = comp.Description;
                drRO["Packaging"] = comp.Packaging;
                // The cast to object lets a null cost become DBNull.Value, which the DataRow field
                // accepts.
                drRO["UnitCost"] = (object)comp.UnitCost ?? DBNull.Value;
                drRO["Notes"] = comp.Notes;
                drRO["WasteFactor"] = (object)comp.WasteFactor ?? DBNull.Value;
                drRO["StockLength"] = comp.StockLength;
                drRO["PreCut"] = comp.Precut;
                drRO["RolloutLocation"] = comp.RolloutLocation;
                drRO["RolloutUse"] = comp.RolloutUse;
                // These two fields link the rollout row back to its source table and row. A source
                // table without an ID column makes the indexer throw, and that failure ends up in
                // the returned error.
                drRO["ObjectDataTable"] = drCollectedRow.Table.TableName ?? "";
                drRO["ObjectDataTableRowID"] = drCollectedRow["ID"] ?? "";
                drRO["SubComponentID"] = subComp.SubComponentID;
                drRO["Line_Number"] = subComp.Evaluated_Line_Number;
                drRO["Drawing_ID"] = subComp.Evaluated_Drawing_ID ?? "";
                drRO["Instruction"] = subComp.Evaluated_Instruction ?? "";

                //used for combining optionstring after processing
                if (!ApplySolve)
                {
                    drRO["OptionString"] = comp.CombinedOptionString;
                }
                else
                {
                    drRO["OptionString"] = "";
                }

                if (Double.IsNaN(comp.EvaluatedQuantity))
                {
                    drRO["Quantity"] = decimal.MaxValue;
                }
                else
                {
                    drRO["Quantity"] = comp.EvaluatedQuantity;
                }

                if (Double.IsNaN(comp.EvaluatedRawQuantity))
                {
                    drRO["RawQuantity"] = decimal.MaxValue;
                }
                else
                {
                    drRO["RawQuantity"] = comp.EvaluatedRawQuantity;
                }

                // BOMPhase and Location are copied only when the collected table has those
                // columns, so object tables without them leave the fields unset.
                if (drCollectedRow.Table.Columns.Contains("BOMPhase"))
                {
                    drRO["BOMPhase"] = drCollectedRow["BOMPhase"] ?? "";
                }

                if (drCollectedRow.Table.Columns.Contains("Location"))
                {
                    drRO["Location"] = drCollectedRow["Location"] ?? "";
                }

                if (comp.UnitClass != null)
                {
                    drRO["Unit"] = comp.UnitClass.DisplayUnit;
                }

                if (comp.Category != null)
                {
                    drRO["Category"] = comp.Category.Category1;

                    if (comp.Category.DefaultActivity != null)
                    {
                        drRO["Activity"] = comp.Category.DefaultActivity.Activity1;
                    }
                }

                if (comp.EvaluatedActivity != null)
                {
                    drRO["Activity"] = comp.EvaluatedActivity.Activity1;
                }
                else if (comp.Category != null && comp.Category.DefaultActivity != null)
                {
                    drRO["Activity"] = comp.Category.DefaultActivity.Activity1;
                }

                if (comp.EvaluatedActivityUse != null)
                {
                    drRO["ActivityUseID"] = comp.EvaluatedActivityUse.ActivityUseID;
                }
                else
                {
                    drRO["ActivityUseID"] = "0";
                }

                // Only the root unit's name is written; BusinessUnitID stays unset here, so
                // CreateMergeFieldList leaves it out of the merge criteria for these rows.
                drRO["BusinessUnit"] = RootBusinessUnit.Name;
            }
            catch (Exception exp)
            {
                returnError.Success = false;
                returnError.Data = new ErrorItem(eErrorType.Error, "ROLLOUTBOM", "AddComponentToRollout", "Problem adding component to rollout: ", exp);
            }
            #endregion //Add to Table
            _rollOutDataTable.Rows.Add(drRO);
            return returnError;
        }

        #region CalcRule & Option Helpers

        /// <summary>
        /// combines optionstring with optionstring from datarow
        /// </summary>
        /// <param name="optString1"></param>
        /// <param name="drCollected"></param>
        /// <returns></returns>
        private string CombineOptionString(string optString1, DataRow drCollected)
        {
            // A DBNull OptionString leaves the inherited string unchanged, and a table without an
            // OptionString column makes the indexer throw.
            if (drCollected["OptionString"] == DBNull.Value)
            {
                return optString1;
            }
            return CombineOptionString(optString1, drCollected["OptionString"].ToString());
        }

        /// <summary>
        /// combines optionstring with new condition
        /// </summary>
        /// <param name="optString1"></param>
        /// <param name="optCond"></param>
        /// <returns></returns>
        private string CombineOptionString(string optString1, OptionStringConditions optCond)
        {
            if (optCond == null){
                return optString1;
            }
            return CombineOptionString(optString1, optCond.OptionString);
        }
        /// <summary>
        /// combines two optionstrings
        /// </summary>
        /// <param name="optString1"></param>
        /// <param name="optString2"></param>
        /// <returns></returns>
        private string CombineOptionString(string optString1, string optString2)
        {
            // Either side being empty returns the other unchanged, so ("", "A") gives "A" and
            // ("A", null) gives "A". Only when both are present does JoinOptionStrings run,
            // receiving the new condition first and the inherited string second.
            if (string.IsNullOrEmpty(optString2)) {
                return optString1;
            }
            if (string.IsNullOrEmpty(optString1)) {
                return optString2;
            }
            return OptionStringTools.JoinOptionStrings(optString2, optString1);
        }
        /// <summary>
        /// Decides whether a condition lets its branch roll out. Without ApplySolve every branch
        /// passes, and conditions survive in OptionString for later filtering. With ApplySolve, a
        /// missing condition passes, and any other is solved against SelectedOptionsTable, whose
        /// result is unboxed to bool.
        /// </summary>
        private bool CanSolveOptionString(OptionStringConditions condition)
        {
            if (!ApplySolve) {
                return true;
            }
            if (condition == null) {
                return true;
            }
            return (bool)OptionStringTools.SolveOptionString(condition.OptionString, SelectedOptionsTable, false);
        }
        /// <summary>
        /// A sub-package is expanded only when its evaluated quantity, after the calculation rule,
        /// is non-zero and its option condition passes.
        /// </summary>
        private bool IsValidSubPackage(SubPackages subPack)
        {
            bool returnValue = true;
            if (subPack.EvaluatedQuantity == 0)
            {
                return false;
            }
            
            if(!CanSolveOptionString(subPack.OptionString_Condition))
            {
                return false;
            }
            return returnValue;
        }
        private bool IsValidCalcRule(SubPackages subPack)
        {
            bool returnValue = true;
            if (subPack.CalculationRule == null)
            {
                return true;
            }
            string formula = subPack.CalculationRule.Formula;
            return returnValue;
        }
        /// <summary>
        /// Multiplies the sub-package's current evaluated quantity by its calculation rule formula,
        /// leaving it unchanged when there is no rule. Example: 6 with a rule evaluating to 0.5
        /// becomes 3. Returns true in every case.
        /// </summary>
        private bool EvaluateCalcRule(SubPackages subPack, CollectedItem item)
        {
            bool returnValue = true;
            double cachedEvaluatedQuantity = subPack.EvaluatedQuantity;

            if (subPack.CalculationRule == null)
            {
                return returnValue;
            }                        
            var evaluatedQty = EvaluateCalcRuleFormula(subPack.CalculationRule.Formula, item);
            subPack.EvaluatedQuantity = subPack.EvaluatedQuantity * evaluatedQty;

            return returnValue;
        }

        /// <summary>
        /// DataRow counterpart of the overload above. The rule formula is filled from the collected
        /// row before being evaluated, and the result is multiplied onto the quantity already
        /// stored on the sub-package.
        /// </summary>
        private bool EvaluateCalcRule(SubPackages subPack, DataRow drCollectedRow)
        {
            bool returnValue = true;
            double cachedEvaluatedQuantity = subPack.EvaluatedQuantity;

            if (subPack.CalculationRule == null)
            {
                return returnValue;
            }
            var evaluatedQty = EvaluateCalcRuleFormula(subPack.CalculationRule.Formula, drCollectedRow);
            subPack.EvaluatedQuantity = subPack.EvaluatedQuantity * evaluatedQty;

            return returnValue;
        }

        /// <summary>
        /// Resolves the line number, drawing id and instruction as text. It then multiplies the
        /// seeded quantity by the Quantity formula and, if present, the calculation rule. Example:
        /// seed 4, Quantity 2 and rule Length/12 with Length 96 give 4 × 2 × 8 = 64.
        /// </summary>
        private bool EvaluateCalcRuleAndSpecialFields(SubComponents subComp, CollectedItem item)
        {
            bool returnValue = true;
            double cachedEvaluatedQuantity = subComp.EvaluatedQuantity;

            //special fields do not have quantity
            subComp.Evaluated_Line_Number = ReplaceCustomParameters(subComp.Line_Number, item);
            subComp.Evaluated_Drawing_ID = ReplaceCustomParameters(subComp.Drawing_ID, item);
            subComp.Evaluated_Instruction = ReplaceCustomParameters(subComp.Instruction, item);

            //sub comp  has quantity
            var subCompQuantity = EvaluateCalcRuleFormula(subComp.Quantity, item);
            subComp.EvaluatedQuantity = cachedEvaluatedQuantity * subCompQuantity;

            if (subComp.CalculationRule != null)
            {
                var evaluatedQty = EvaluateCalcRuleFormula(subComp.CalculationRule.Formula, item);
                subComp.EvaluatedQuantity = subComp.EvaluatedQuantity * evaluatedQty;
            }

            return returnValue;
        }

        /// <summary>
        /// Same evaluation as the CollectedItem overload, but every formula is filled from the
        /// collected row. The special fields do not depend on the quantity, while the quantity
        /// steps rely on the caller having seeded EvaluatedQuantity first.
        /// </summary>
        private bool EvaluateCalcRuleAndSpecialFields(SubComponents subComp, DataRow drCollectedRow)
        {
            bool returnValue = true;
            double cachedEvaluatedQuantity = subComp.EvaluatedQuantity;

            //special fields do not have quantity
            subComp.Evaluated_Line_Number = ReplaceCustomParameters(subComp.Line_Number, drCollectedRow);
            subComp.Evaluated_Drawing_ID = ReplaceCustomParameters(subComp.Drawing_ID, drCollectedRow);
            subComp.Evaluated_Instruction = ReplaceCustomParameters(subComp.Instruction, drCollectedRow);

            //sub comp  has quantity
            var subCompQuantity = EvaluateCalcRuleFormula(subComp.Quantity, drCollectedRow);
            subComp.EvaluatedQuantity = cachedEvaluatedQuantity * subCompQuantity;

            if (subComp.CalculationRule != null)
            {
                var evaluatedQty = EvaluateCalcRuleFormula(subComp.CalculationRule.Formula, drCollectedRow);
                subComp.EvaluatedQuantity = subComp.EvaluatedQuantity * evaluatedQty;
            }

            return returnValue;
        }


        /// <summary>
        /// evaluates the calc rule from string/ handles common replacements
        /// </summary>
        /// <param name="calcRule"></param>
        /// <param name="item"></param>
        /// <returns></returns>
        private double EvaluateCalcRuleFormula(string calcRule, CollectedItem item)
        {
            string tmpRule = calcRule;

            ReplaceAnchorParameters(ref tmpRule, item);
            ReplaceCollectedValues(ref tmpRule, item);

            ReplaceProjectParameter(ref tmpRule);

            bool result;
            return Evaluator.EvalToDouble(tmpRule, out result);
        }

        /// <summary>
        /// evaluates the calc rule from string
        /// </summary>
        /// <param name="calcRule"></param>
        /// <param name="drCollectedRow"></param>
        /// <returns></returns>
        private double EvaluateCalcRuleFormula(string calcRule, DataRow drCollectedRow)
        {
            string tmpRule = calcRule;

            ReplaceAnchorParameters(ref tmpRule, drCollectedRow);
            ReplaceCollectedValues(ref tmpRule, drCollectedRow);

            if (CollectedObjects.CollectedDataSet.Tables.Contains("ProjectParameters"))
            {
                ReplaceProjectParameter(ref tmpRule);
            }

            bool result;
            return Evaluator.EvalToDouble(tmpRule, out result);
        }

        /// <summary>
        /// creates a replacement string from collected item
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        private List<DictionaryEntry> CreateReplacementList(CollectedItem item)
        {
            List<DictionaryEntry> replacementTable = new List<DictionaryEntry>();

            //need to use a sorted list (_sortedFieldList) here to avoid one field name being replaced with another field that contains the same first few characters (OptionString vs OptionStringItem)
            foreach (string CollectedFieldName in _sortedFieldList)
            {
                replacementTable.Add(new DictionaryEntry(CollectedFieldName, item.GetPropertyValueFromDisplayName(CollectedFieldName)));
            }
            return replacementTable;
        }

        /// <summary>
        /// creates a replacement string from datarow
        /// </summary>
        /// <param name="drCollectedRow"></param>
        /// <returns></returns>
        private List<DictionaryEntry> CreateReplacementList(DataRow drCollectedRow)
        {
            List<DictionaryEntry> replacementTable = new List<DictionaryEntry>();

            //need to use a sorted list (_sortedFieldList) here to avoid one field name being replaced with another field that contains the same first few characters (OptionString vs OptionStringItem)
            foreach (string CollectedFieldName in _sortedFieldList)
                {
                    string field = "";
                    if (drCollectedRow[CollectedFieldName] != DBNull.Value)
                    {
                        field = drCollectedRow[CollectedFieldName].ToString();
                    }

                    replacementTable.Add(new DictionaryEntry(CollectedFieldName, field));
                }
            return replacementTable;
        }

        /// <summary>
        /// create a string list of collected item fields sorted descending
        /// </summary>
        /// <param name="collectedItems"></param>
        /// <returns></returns>
        private List<string> CreateSortedColumnList(List<CollectedItem> collectedItems)
        {
            List<string> sorted = new List<string>();
            List<string> unsorted = new List<string>();

            if (collectedItems.Count == 0) { return sorted; }

            foreach (KeyValuePair<string, CollectedPropertyDefinitions> items in collectedItems[0].ItemDefinition.PropertyDictionary)
            {
                unsorted.Add(items.Value.DisplayProperty);
            }

            sorted = unsorted.OrderByDescending(s => s.Length).ToList();
            
            return sorted;
        }

        /// <summary>
        /// create a string list of datatable fields sorted descending
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        private List<string> CreateSortedColumnList(DataTable dt)
        {
            List<string> sorted = new List<string>();
            List<string> unsorted = new List<string>();
            foreach (DataColumn column in dt.Columns)
            {
                unsorted.Add(column.ColumnName);
            }
            sorted = unsorted.OrderByDescending(s => s.Length).ToList();
            return sorted;
        }

        /// <summary>
        /// replace project paramaters in formula with values in the ProjectParameters table
        /// </summary>
        /// <param name="formula"></param>
        private void ReplaceProjectParameter(ref string formula)
        {
            foreach (DataRow dr in CollectedObjects.CollectedDataSet.Tables["ProjectParameters"].Rows)
            {
                string parameter = dr["Key"].ToString();
                formula = formula.Replace(parameter, dr["Value"].ToString());
            }
        }

        /// <summary>
        /// replaces fields used in calc rule with datarows value
        /// </summary>
        /// <param name="formula"></param>
        /// <param name="item"></param>
        /// <returns></returns>
        private bool ReplaceCollectedValues(ref string formula, CollectedItem item)
        {
            //the field list will match the datarow
            foreach (DictionaryEntry row in CreateReplacementList(item))
            {
                string field = row.Key.ToString();
                string value = row.Value.ToString();
                formula = formula.Replace(field, item.GetPropertyValueFromDisplayName(field));
            }
            return true;
        }

        /// <summary>
        /// replaces fields used in calc rule with datarows value
        /// </summary>
        /// <param name="formula"></param>
        /// <param name="drCollectedRow"></param>
        /// <returns></returns>
        private bool ReplaceCollectedValues(ref string formula, DataRow drCollectedRow)
        {
            //the field list will match the datarow
            foreach (DictionaryEntry row in CreateReplacementList(drCollectedRow))
            {
                string field = row.Key.ToString();
                string value = row.Value.ToString();

                if (drCollectedRow.Table.Columns.Contains(field))
                {                    
                    formula = formula.Replace(field, value);
                }
                else
                {
                    formula = string.Empty;
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Fills a {…} placeholder with item property values. If the whole text then evaluates as a
        /// number, that number is returned as text; otherwise the filled text is returned. Null or
        /// empty input is returned as is.
        /// </summary>
        private string ReplaceCustomParameters(string formula, CollectedItem item)
        {
            if (string.IsNullOrEmpty(formula))
            {
                return formula;
            }
            //the field list will match the datarow
            foreach (DictionaryEntry row in CreateReplacementList(item))
            {
                string field = row.Key.ToString();
                string value = row.Value.ToString();

                Regex rgx = new Regex(@"[{](.*?)[}]");
                Match match = rgx.Match(formula);
                if (match.Success)
                {
                    CollectedProperty tempProperty;

                    if (item.Properties.TryGetValue(field, out tempProperty))
                    {
                        formula = formula.Replace(match.Value, value);
                    }
                }
            }
            bool result;
            double evaluatedFormula = Evaluator.EvalToDouble(formula, out result);
            if (result)
            {
                formula = evaluatedFormula.ToString();
            }
            
            return formula;
        }

        /// <summary>
        /// Fills {Field} placeholders in a special field from the collected row, then turns the
        /// text into a number string when it evaluates. Fields are tried in longest-first order,
        /// and for each one only the first remaining {…} token is checked. Its name is trimmed of
        /// braces and spaces and compared case-insensitively, and every occurrence of that exact
        /// token text is replaced. Example: {Length}/12 with Length 96 becomes 96/12 and then 8.
        /// </summary>
        private string ReplaceCustomParameters(string formula, DataRow drCollectedRow)
        {
            if (string.IsNullOrEmpty(formula))
            {
                return formula;
            }

            //the field list will match the datarow
            foreach (DictionaryEntry row in CreateReplacementList(drCollectedRow))
            {
                string field = row.Key.ToString();
                string value = row.Value.ToString();

                //calculation evaluation
                Regex rgx = new Regex(@"[{](.*?)[}]");
                Match match = rgx.Match(formula);
                if (match.Success)
                {
                    string foundstring = match.Value.Trim(new char[] { '{', '}', ' ' });

                    if (drCollectedRow.Table.Columns.Contains(field))
                    {
                        if (String.Compare(field, foundstring, true) == 0)
                        {
                            formula = formula.Replace(match.Value, value);
                        }
                    }
                    else
                    {
                        return string.Empty;
                    }
                }
            }

            // Evaluation is skipped for empty text, so an empty placeholder result stays empty
            // instead of being passed to the evaluator.
            if (formula != string.Empty)
            {
                bool result;
                var evaluatedFormula = Evaluator.EvalToDouble(formula, out result);
                if (result)
                {
                    formula = evaluatedFormula.ToString();
                }
            }
            return formula;
        }

        private void ReplaceAnchorParameters(ref string strCalcRule, CollectedItem item)
        {
        }

        /// <summary>
        /// Resolves anchor tokens written as Field@Name, where both words start with a capital
        /// letter, using the object this row is anchored to. With no AnchorHandle or an empty
        /// ParentUID, every such token becomes 0, so Height@Wall*2 becomes 0*2. Otherwise the
        /// parent row supplies the field value, and for some classes a grandparent row does too.
        /// Problems are returned as ErrorItems with Success false rather than thrown.
        /// </summary>
        private Result<List<ErrorItem>> ReplaceAnchorParameters(ref string strCalcRule, DataRow drow)
        {

            Result<List<ErrorItem>> replacementSuccess = new Result<List<ErrorItem>>();
            replacementSuccess.Success = true;
            replacementSuccess.Data = new List<ErrorItem>();
            try
            {
                bool containsAnchorParameters = strCalcRule.Contains("@");
                // Remembers the rule before this pass so the end of the method can tell whether
                // anything was replaced.
                string cachedCalcRule = strCalcRule;
                //if you have an anchor parameter
                if (containsAnchorParameters) //many rules have @ as part of instruction rule - need to check if it's a valid anchor parameter
                {
                    //need to check each Capital Word@Capital Word combination
                    if (drow["AnchorHandle"].Equals(DBNull.Value) || drow["AnchorHandle"].ToString() == String.Empty || drow["ParentUID"] == DBNull.Value || drow["ParentUID"].ToString() == Guid.Empty.ToString())
                    {
                        var matchSingleLabel = Regex.Match(strCalcRule, @"(([A-Z])\w+)[@](([A-Z])\w+)");
                        if (matchSingleLabel.Success)
                        {
                            strCalcRule = Regex.Replace(strCalcRule, @"(([A-Z])\w+)[@](([A-Z])\w+)", "0");
                        }
                    }
                    else
                    {
                        string drowAnchor = drow["AnchorHandle"].ToString();
                        string parentGuidID = drow["ParentUID"].ToString();
                        // Covers types with single outputs ie Wall@Width
                        //remove the label@field from the calc rule

                        Regex parent = new Regex(@"(([A-Z])\w+)[@]");
                        Regex gparent = new Regex(@"[@]([A-Z])\w+");

                        Match parentMatch = parent.Match(strCalcRule);
                        Match gparentMatch = gparent.Match(strCalcRule);

                        //get the class name
                        string parentCollDef = parentMatch.Value.TrimEnd(new char[] { '@' });
                        string grandParentCollDef = gparentMatch.Value.TrimStart(new char[] { '@' });

                        string parentObjectType, grandParenttObjectType;

                        DataTable anchorReplacementTable = new DataTable();
                        DataTable grandParentTable = new DataTable();

                        // parentObjectType and grandParenttObjectType receive collected table
                        // names, not program names. A token is therefore only replaced when it is
                        // written as Field@TableName for the table that actually holds the anchor
                        // row. Example: Height@Wall with a parent row in table Wall whose Height
                        // is 96 becomes 96.
                        if (GetAnchorCollectedTable(parentGuidID, drow, out anchorReplacementTable, out grandParentTable, out parentObjectType, out grandParenttObjectType))
                        {
                            DataView dvAnchorReplacementTable = new DataView(anchorReplacementTable);

                            // More than one row with the same UID is reported as an error, yet the
                            // replacement below still uses the first row in the view.
                            if (anchorReplacementTable.Rows.Count > 1)
                            {
                                replacementSuccess.Success = false;
                                replacementSuccess.Data.Add(new ErrorItem(eErrorType.Error, "RolloutBOM", "ReplaceAnchorParameters",string.Format(
                                       @"Found multiple possible parents of different object types. Anchor Parameter evaluation may be inaccurate. {0}", strCalcRule))); 
                            }
                            if (grandParentTable != null)
                                if (grandParentTable.Rows.Count > 1)
                                {
                                    replacementSuccess.Success = false;
                                    replacementSuccess.Data.Add(new ErrorItem(eErrorType.Error, "RolloutBOM", "ReplaceAnchorParameters", string.Format(
                                           @"Found multiple possible grandparents of different object types. Anchor Parameter evaluation may be inaccurate. {0}", strCalcRule)));
                                }

                            for (int h = 0; h < dvAnchorReplacementTable.Count; h++)
                            {
                                if (anchorReplacementTable.Columns.Contains(parentCollDef))
                                {
                                    strCalcRule = strCalcRule.Replace(string.Format("{0}@{1}",parentCollDef, parentObjectType),
                                        dvAnchorReplacementTable[h].Row[parentCollDef].ToString());

                                    break; //leave the loop once we found a field
                                }
                            }
                            // The grandparent is used only when exactly one row matched, and it
                            // looks up the same field name as the parent step.
                            if(grandParentTable != null)
                                if(grandParentTable.Rows.Count == 1)
                                {
                                    DataView dvGrandParentTable = new DataView(grandParentTable);

                                    for (int h = 0; h < dvGrandParentTable.Count; h++)
                                    {
                                        if (grandParentTable.Columns.Contains(parentCollDef))
                                        {
                                            strCalcRule = strCalcRule.Replace(string.Format("{0}@{1}",parentCollDef, grandParenttObjectType),
                                                dvGrandParentTable[h].Row[parentCollDef].ToString());

                                            break; //leave the loop once we found a field
                                        }
                                    }
                                }
                               

                        }
                        // A rule that changed and still contains @ gets another pass, which
                        // handles the next anchor token.
                        if (!strCalcRule.Equals(cachedCalcRule) && strCalcRule.Contains("@")) //need to have another pass
                        {
                            ReplaceAnchorParameters(ref strCalcRule, drow);

                        }

                        // When this pass replaced nothing, the first remaining Field@Name token is
                        // reported as a warning and every occurrence of it is replaced by 0, so
                        // evaluation can still proceed.
                        if (strCalcRule.Equals(cachedCalcRule) && strCalcRule.Contains("@")) 
                        {
                            var matchSingleLabel = Regex.Match(strCalcRule, @"(([A-Z])\w+)[@](([A-Z])\w+)");                                                        
                             string matchstring = matchSingleLabel.Value;

                            replacementSuccess.Success = false;
                            replacementSuccess.Data.Add(new ErrorItem(eErrorType.Warning, "RolloutBOM", "ReplaceAnchorParameters", string.Format(@"({0} Failure to associate anchor parameter in calc rule: {1}",drow["Handle"], strCalcRule))); 

                            strCalcRule = strCalcRule.Replace(matchstring, "0");
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                replacementSuccess.Success = false;
                replacementSuccess.Data.Add(new ErrorItem(eErrorType.Error, "Collect", "Anchor Parameter",
                    "crash trying to resolve: " + strCalcRule, exp));
            }

            return replacementSuccess;
        }

        /// <summary>
        /// Maps the row's class id to a program name and looks up parent rows by UID in the
        /// matching collected table. ACA_DOOR and ACA_WINDOW rows with InAssembly equal to 1 use
        /// ACA_ASSEMBLY as parent, then follow that row's ParentUID to an ACA_WALL grandparent.
        /// Other ACA_DOOR and ACA_WINDOW rows, plus ACA_ASSEMBLY and ACA_WALLCOMPONENT, use
        /// ACA_WALL. ACA_ROOFEDGE uses ACA_ROOFSLAB and ACA_SLABEDGE uses ACA_SLAB. Returns true
        /// only when a parent row matched.
        /// </summary>
        private bool GetAnchorCollectedTable(string parentGuidId, DataRow drow, out DataTable anchorReplacementTable, out DataTable grandParentTable, out string parentName, out string grandParentObjectType)
        {
            anchorReplacementTable = new DataTable();
            grandParentTable = new DataTable();
            DataView dv = null;
            grandParentObjectType = "";
            string parentObjectType = "";
            parentName = "";

            switch (MasterData.GetObjectClassMappedProgramNameFromId(Convert.ToInt32(drow["ParentObjectClassId"])))
            {
                case ("ACA_DOOR"):
                case ("ACA_WINDOW"):
                    if (drow["InAssembly"].ToString() == "1")
                    {
                        parentObjectType = "ACA_ASSEMBLY";
                        parentName = MasterData.GetObjectNameFroMappedProgramName(parentObjectType);
                        if (!string.IsNullOrEmpty(parentName))
                        {
                            dv = new DataView(this.CollectedObjects.CollectedDataSet.Tables[parentName], string.Format("UID = '{0}'", parentGuidId),
                                null, DataViewRowState.CurrentRows);
                            anchorReplacementTable = dv.ToTable();
                        }
                        // Without an assembly row there is no ParentUID to follow, so the
                        // grandparent search is skipped and the method returns false.
                        if (anchorReplacementTable.Rows.Count <= 0)
                            break;

                        var grandParentType = MasterData.GetObjectNameFroMappedProgramName("ACA_WALL");
                        grandParentObjectType = grandParentType;
                        if (string.IsNullOrEmpty(grandParentType))
                            break;
                        dv = new DataView(this.CollectedObjects.CollectedDataSet.Tables[grandParentType],
                            string.Format("UID = '{0}'", anchorReplacementTable.Rows[0]["ParentUID"]), null, DataViewRowState.CurrentRows);
                        grandParentTable = dv.ToTable();
                    }
                    else
                    {
                        parentObjectType = "ACA_WALL";
                        parentName = MasterData.GetObjectNameFroMappedProgramName(parentObjectType);
                        if (string.IsNullOrEmpty(parentName))
                            break;
                        dv = new DataView(this.CollectedObjects.CollectedDataSet.Tables[parentName], string.Format("UID = '{0}'", parentGuidId),
                            null, DataViewRowState.CurrentRows);
                        anchorReplacementTable = dv.ToTable();
                    }
                    break;
                case ("ACA_ASSEMBLY"):
                case ("ACA_WALLCOMPONENT"):
                    parentObjectType = "ACA_WALL";
                    parentName = MasterData.GetObjectNameFroMappedProgramName(parentObjectType);
                    if (string.IsNullOrEmpty(parentName))
                        break;
                    dv = new DataView(this.CollectedObjects.CollectedDataSet.Tables[parentName], string.Format("UID = '{0}'", parentGuidId),
                            null, DataViewRowState.CurrentRows);
                    anchorReplacementTable = dv.ToTable();
                    break;
                case ("ACA_ROOFEDGE"):
                    parentObjectType = "ACA_ROOFSLAB";
                    parentName = MasterData.GetObjectNameFroMappedProgramName(parentObjectType);
                    if (string.IsNullOrEmpty(parentName))
                        break;
                    dv = new DataView(this.CollectedObjects.CollectedDataSet.Tables[parentName], string.Format("UID = '{0}'", parentGuidId),
                            null, DataViewRowState.CurrentRows);
                    anchorReplacementTable = dv.ToTable();
                    break;
                case ("ACA_SLABEDGE"):
                    parentObjectType = "ACA_SLAB";
                    parentName = MasterData.GetObjectNameFroMappedProgramName(parentObjectType);
                    if (!string.IsNullOrEmpty(parentName))
                    {
                        dv = new DataView(this.CollectedObjects.CollectedDataSet.Tables[parentName], string.Format("UID = '{0}'", parentGuidId),
                            null, DataViewRowState.CurrentRows);
                        anchorReplacementTable = dv.ToTable();
                    }
                    break;
                default:
                    break;
            }
            return anchorReplacementTable.Rows.Count > 0;
        }
        #endregion

        /// <summary>
        /// Combines rollout rows for the same component when their merge fields agree, summing
        /// Quantity and RawQuantity into the first row and deleting the others. Example: two rows
        /// for component 7 with quantities 2 and 3 and equal merge fields become one row of 5.
        /// Warnings are returned instead of thrown.
        /// </summary>
        private Result<List<ErrorItem>> MergeRollOutMaterial()
        {
            Result<List<ErrorItem>> returnErrors = new Result<List<ErrorItem>>();
            returnErrors.Data = new List<ErrorItem>();
            returnErrors.Success = true;
            // Snapshot of the unmerged rows, taken before any quantity is summed.
            dtCollectedUnmergedBackup = _rollOutDataTable.Copy();
            try
            {
                // Sorting by ComponentID makes the rows of one component contiguous, which lets
                // the inner loop stop at the first different id. The view includes Unchanged rows
                // only, which is why ProcessObjects accepts changes first.
                DataView sortedView = new DataView(_rollOutDataTable, null, "ComponentID", DataViewRowState.Unchanged);
                _rollOutDataTable = sortedView.ToTable();
                // Keying on CollectedID lets Rows.Find locate each row to delete by its id.
                _rollOutDataTable.PrimaryKey = new DataColumn[] { _rollOutDataTable.Columns["CollectedID"] };
                _rollOutDataTable.AcceptChanges();

                for (int i = 0; i < _rollOutDataTable.Rows.Count; i++)
                {
                    DataRow drCurrent = _rollOutDataTable.Rows[i];
                    // Rows already merged into an earlier row are marked Deleted but keep their
                    // index until AcceptChanges, so the state test skips them without shifting
                    // positions.
                    if (drCurrent.RowState.Equals(DataRowState.Unchanged))
                    {
                        int componentID = Convert.ToInt32(drCurrent["ComponentID"]);
                        double totalQuantity = Convert.ToDouble(drCurrent["Quantity"].ToString());
                        double totalRawQuantity = Convert.ToDouble(drCurrent["RawQuantity"].ToString());
                        // Built from this row's values; it may also clear BOMPhase, Location or
                        // BOMUse on this row when the component does not roll those out.
                        SortedList mergeFields = CreateMergeFieldList(new DataTable(), ref drCurrent, componentID);

                        for (int j = i + 1; j < _rollOutDataTable.Rows.Count; j++)
                        {
                            DataRow drCompare = _rollOutDataTable.Rows[j];
                            if (drCompare.RowState.Equals(DataRowState.Deleted))
                            {
                                continue;
                            }
                            if (Convert.ToInt32(drCompare["ComponentID"]) != componentID)
                            {
                                break;
                            }
                            if (GeneralMaterialTools.CheckIfTwoRowsShouldMerge(drCurrent, drCompare, mergeFields))
                            {
                                double compareQuantity = Convert.ToDouble(drCompare["Quantity"]);
                                double compareRawQuantity = Convert.ToDouble(drCompare["RawQuantity"]);
                                int compareCollectedID = Convert.ToInt32(drCompare["CollectedID"]);
                                totalQuantity += compareQuantity;
                                totalRawQuantity += compareRawQuantity;
                                _rollOutDataTable.Rows.Find(compareCollectedID).Delete();
                            }
                        }

                        try
                        {
                            // Totals are written as text with ten decimal places into the decimal
                            // column. If that assignment throws, Quantity is set to 0 and a
                            // warning is recorded, and zero removal later drops the row.
                            drCurrent["Quantity"] = totalQuantity.ToString("N10");
                            drCurrent["RawQuantity"] = totalRawQuantity.ToString("N10");
                        }
                        catch (Exception exp)
                        {
                            drCurrent["Quantity"] = "0";
                            returnErrors.Success = false;
                            returnErrors.Data.Add(new ErrorItem(eErrorType.Warning, "COLLECT", "ROLLOUT", "problem with merging material", exp));
                        }
                    }
                }
                _rollOutDataTable.AcceptChanges();
            }
            catch (Exception exp)
            {
                returnErrors.Success = false;
                returnErrors.Data.Add(new ErrorItem(eErrorType.Warning, "COLLECT", "ROLLOUT", "problem with merging material", exp));
                _rollOutDataTable.AcceptChanges();
            }
            return returnErrors;
        }

        /// <summary>
        /// Lists the columns two rows of one component must agree on to merge. OptionString,
        /// Activity, Line_Number, Drawing_ID and Instruction always count, and BusinessUnitID
        /// counts when set. BOMPhase, Location and BOMUse count only when the component's matching
        /// flag is true; otherwise that value is cleared on this row. Each customFields row names a
        /// further column in its Value field, and SortedList.Add throws on a duplicate name.
        /// </summary>
        private SortedList CreateMergeFieldList(DataTable customFields, ref DataRow drBOM, int compID)
        {
            SortedList mergeFields = new SortedList();
            mergeFields.Add("OptionString", drBOM["OptionString"].ToString());
            mergeFields.Add("Activity", drBOM["Activity"].ToString());
            if (drBOM["BusinessUnitID"] != DBNull.Value)
            {
                mergeFields.Add("BusinessUnitID", Convert.ToInt32(drBOM["BusinessUnitID"]));
            }
            mergeFields.Add("Line_Number", drBOM["Line_Number"].ToString());
            mergeFields.Add("Drawing_ID", drBOM["Drawing_ID"].ToString());
            mergeFields.Add("Instruction", drBOM["Instruction"].ToString());

            Components component = null;
            // A component missing from the dictionary leaves only the always-used fields in the
            // list, and nothing is cleared.
            MaterialTree.ComponentDictionary.TryGetValue(compID, out component);
            if (component != null)
            {
                if (component.BOMPhase)
                {
                    mergeFields.Add("BOMPhase", drBOM["BOMPhase"].ToString());
                }
                else
                {
                    drBOM["BOMPhase"] = "";
                }

                if (component.RolloutLocation)
                {
                    mergeFields.Add("Location", drBOM["Location"].ToString());
                }
                else
                {
                    drBOM["Location"] = "";
                }

                if (component.RolloutUse)
                {
                    mergeFields.Add("BOMUse", drBOM["BOMUse"].ToString());
                }
                else
                {
                    drBOM["BOMUse"] = "";
                }
            }

            for (int i = 0; i < customFields.Rows.Count; i++)
            {
                string fieldName = customFields.Rows[i]["Value"].ToString();
                mergeFields.Add(fieldName, drBOM[fieldName].ToString());
            }
            return mergeFields;
        }

        /// <summary>
        /// Rounds each row's Quantity to its packaging unit. The Packaging text is evaluated to a
        /// number, starting from 1. If evaluation fails, a warning names the row's UPMCode and the
        /// quantity stays as it is. Any exception affects only its own row.
        /// </summary>
        private List<ErrorItem> ApplyPackaging()
        {
            List<ErrorItem> returnErrors = new List<ErrorItem>();
            for (int i = 0; i < RolloutDataTable.Rows.Count; i++)
            {
                DataRow dr = RolloutDataTable.Rows[i];
                try
                {
                    double quantity = Convert.ToDouble(dr["Quantity"].ToString());
                    string packaging = dr["Packaging"].ToString();
                    double packagingValue = 1;
                    if (Evaluator.EvalToDouble(ref packagingValue, packaging, false, false, true))
                    {
                        dr["Quantity"] = CalcuatingPackagingQuantity(quantity, packagingValue);
                    }
                    else
                    {
                        returnErrors.Add(new ErrorItem(eErrorType.Warning, "COLLECT", "ROLLOUT", string.Format("Problem with packaging: {0}", dr["UPMCode"].ToString())));
                    }
                }
                catch (Exception exp)
                {
                    returnErrors.Add(new ErrorItem(eErrorType.Warning, "COLLECT", "ROLLOUT", "problem with packaging", exp));
                }
            }
            RolloutDataTable.AcceptChanges();
            return returnErrors;
        }

        /// <summary>
        /// Rounds away from zero to a multiple of the packaging. For packaging of 1 or less only
        /// the fractional part is rounded up: 2.3 with 0.25 gives 2 + 0.5 = 2.5, and with 1 gives
        /// 3. For larger packaging whole packages are counted: 25 with 12 gives 24 + 12 = 36, while
        /// 24 stays 24. Negative values mirror this, so -25 gives -36. Packaging 0 yields NaN.
        /// </summary>
        private double CalcuatingPackagingQuantity(double quantity, double packaging)
        {
            double packagedQuantity;
            bool isNegative = false;
            bool isFractionalPackaging = true;
            if (quantity < 0)
            {
                isNegative = true;
            }
            if (packaging > 1)
            {
                isFractionalPackaging = false;
            }

            if (isFractionalPackaging)
            {
                if (isNegative)
                {
                    double wholePart = Math.Ceiling(quantity);
                    double fractionPart = Math.Floor((quantity - wholePart) / packaging) * packaging;
                    packagedQuantity = wholePart + fractionPart;
                }
                else
                {
                    double wholePart = Math.Floor(quantity);
                    double fractionPart = Math.Ceiling((quantity - wholePart) / packaging) * packaging;
                    packagedQuantity = wholePart + fractionPart;
                }
            }
            else if (isNegative)
            {
                double packageCount = Math.Ceiling(quantity / packaging);
                double remainder = Math.Floor((quantity - packageCount * packaging) / packaging) * packaging;
                packagedQuantity = packageCount * packaging + remainder;
            }
            else
            {
                double packageCount = Math.Floor(quantity / packaging);
                double remainder = Math.Ceiling((quantity - packageCount * packaging) / packaging) * packaging;
                packagedQuantity = packageCount * packaging + remainder;
            }
            return packagedQuantity;
        }

        /// <summary>
        /// Returns -1, the value meaning no planning applied, and places no boards for
        /// CollectedItems.
        /// </summary>
        private int LumberStockLengthRollout(PackageInfo pack, CollectedItem item)
        {
            return -1;
        }

        /// <summary>
        /// Replaces each column name found in the expression with that column's value, scanning
        /// columns from last to first, and returns the evaluated number. The names found are
        /// returned so the caller can copy their values. Example: Length+2 with Length 96 becomes
        /// 96+2 and returns 98.
        /// </summary>
        private double EvaluateValue(DataRow row, string expression, out List<string> properties)
        {
            properties = new List<string>();
            for (int i = row.Table.Columns.Count - 1; i >= 0; i--)
            {
                DataColumn column = row.Table.Columns[i];
                if (expression.Contains(column.ColumnName))
                {
                    properties.Add(column.ColumnName);
                    expression = expression.Replace(column.ColumnName, row[column.ColumnName].ToString());
                }
            }
            return Evaluator.EvalToDouble(expression);
        }

        /// <summary>
        /// Plans where one collected piece is cut from stock lumber and returns which stock
        /// sub-component, if any, becomes a new BOM row. It tries an exact-length precut board
        /// first. Next comes the existing board of a candidate component that has the least
        /// remaining length and still fits. Last is the shortest non-precut stock length that fits.
        /// An exception returns 0 with Success false and the exception's message.
        /// </summary>
        private Result<int> LumberStockLengthRollout(PackageInfo pack, DataRow drCollectedRow)
        {
            Result<int> returnResult = new Result<int>();
            try
            {
                returnResult.Success = true;
                returnResult.Data = -1;
                double length = 0;
                // Returns -1 only when there is at least one sub-component, the first has no
                // StockProperty, and the row lacks a parseable Length. With no sub-components the
                // method goes on and returns 0 without placing anything.
                if (pack.SubComponentList.Count == 0 || !drCollectedRow.Table.Columns.Contains("Length") || !double.TryParse(drCollectedRow["Length"].ToString(), out length))
                {
                    if (pack.SubComponentList.Count > 0 && string.IsNullOrEmpty(pack.SubComponentList[0].StockProperty))
                    {
                        return returnResult;
                    }
                }

                // The stock table copies the collected row's columns and adds the candidate
                // details, one row per sub-component, so DataView filters can compare StockLength
                // with the piece's Length or stock expression. The collected table must have Code,
                // Style, Construct and OptionString columns; otherwise an assignment below throws
                // and the catch returns 0.
                DataTable stockTable = drCollectedRow.Table.Clone();
                stockTable.Columns.Add("StockLength", typeof(double));
                stockTable.Columns.Add("IsStockLength");
                stockTable.Columns.Add("PreCut");
                stockTable.Columns.Add("ComponentID", typeof(int));
                stockTable.Columns.Add("SubComponentID", typeof(int));
                stockTable.Columns.Add("UPMCode");
                stockTable.Columns.Add("Description");
                stockTable.Columns.Add("Activity");
                stockTable.Columns.Add("StockHolder");
                stockTable.Columns.Add("StockProperty");

                bool hasStockProperty = false;
                string stockProperty = string.Empty;
                foreach (SubComponents subComp in pack.SubComponentList)
                {
                    // Both values are overwritten per sub-component, so after the loop they hold
                    // the last sub-component's settings, and those decide the filters used below.
                    hasStockProperty = !string.IsNullOrEmpty(subComp.StockProperty);
                    stockProperty = subComp.StockProperty;
                    DataRow drStock = stockTable.NewRow();
                    drStock["StockProperty"] = stockProperty;
                    if (hasStockProperty)
                    {
                        List<string> usedProperties;
                        // StockHolder stores the evaluated piece length. The columns the
                        // expression used are copied so the same expression can be evaluated again
                        // inside the DataView filter.
                        double stockHolder = EvaluateValue(drCollectedRow, stockProperty, out usedProperties);
                        drStock["StockHolder"] = stockHolder;
                        foreach (string property in usedProperties)
                        {
                            if (drStock.Table.Columns.Contains(property))
                            {
                                drStock[property] = drCollectedRow[property];
                            }
                        }
                    }
                    else
                    {
                        drStock["Length"] = drCollectedRow["Length"];
                    }
                    drStock["StockLength"] = subComp.ChildComponent.StockLength;
                    drStock["IsStockLength"] = subComp.IsStockLength;
                    drStock["PreCut"] = subComp.ChildComponent.Precut;
                    drStock["ComponentID"] = subComp.ChildComponent.ComponentID;
                    drStock["SubComponentID"] = subComp.SubComponentID;
                    drStock["UPMCode"] = subComp.ChildComponent.UPMCode;
                    drStock["Description"] = subComp.ChildComponent.Description;
                    drStock["Code"] = drCollectedRow["Code"];
                    drStock["Style"] = drCollectedRow["Style"];
                    drStock["Construct"] = drCollectedRow["Construct"];
                    drStock["OptionString"] = drCollectedRow["OptionString"];
                    stockTable.Rows.Add(drStock);
                }
                stockTable.AcceptChanges();
                // From here on 0 is the default result, meaning no new stock board is added to the
                // BOM.
                returnResult.Data = 0;

                if (!stockTable.Columns.Contains("Length") && !hasStockProperty)
                {
                    return returnResult;
                }

                // Keeps stock-length candidates at least as long as the piece, shortest first.
                // IsStockLength is an untyped string column, so the boolean was stored as the text
                // True. Example: a 90 piece with stock of 96 and 120 keeps both, with 96 first.
                string stockFilter = "IsStockLength = 'True' AND StockLength >= Length";
                if (hasStockProperty)
                {
                    stockFilter = string.Format("IsStockLength = 'True' AND StockLength >= ({0})", stockProperty);
                }
                DataTable stockLengths = new DataView(stockTable) { RowFilter = stockFilter, Sort = "StockLength" }.ToTable();

                if (stockLengths.Rows.Count > 0)
                {
                    bool isPlaced = false;
                    // Saw kerf deducted from a board's remaining length for each piece cut from
                    // it; precut boards get no deduction.
                    double sawKerf = 0.375;

                    #region Precut board
                    string precutFilter = "Precut = 'True' AND StockLength = Length";
                    if (hasStockProperty)
                    {
                        precutFilter = string.Format("Precut = 'True' AND StockLength = ({0})", stockProperty);
                    }
                    DataView precutView = new DataView(stockLengths);
                    precutView.RowFilter = precutFilter;
                    // An exact precut match wins. It opens a board with nothing left over, returns
                    // that sub-component's id, and stops further placement.
                    if (precutView.Count > 0)
                    {
                        isPlaced = true;
                        int boardID = _boardsDataTable.Rows.Count + 1;
                        int boardPartID = _boardPartsDataTable.Rows.Count + 1;

                        DataRow drBoard = _boardsDataTable.NewRow();
                        drBoard["BoardID"] = boardID;
                        drBoard["ComponentID"] = precutView[0]["ComponentID"];
                        drBoard["UPMCode"] = precutView[0]["UPMCode"];
                        drBoard["Description"] = precutView[0]["Description"];
                        drBoard["RemainingLength"] = 0;
                        drBoard["Activity"] = precutView[0]["Activity"];
                        drBoard["Location"] = precutView[0]["Location"];
                        drBoard["BOMUse"] = "";
                        drBoard["Construct"] = precutView[0]["Construct"];
                        drBoard["OptionString"] = precutView[0]["OptionString"];

                        DataRow drBoardPart = _boardPartsDataTable.NewRow();
                        drBoardPart["BoardPartID"] = boardPartID;
                        drBoardPart["BoardID"] = boardID;
                        drBoardPart["Code"] = precutView[0]["Code"];
                        drBoardPart["Style"] = precutView[0]["Style"];
                        // The part length is the evaluated StockHolder when a stock expression
                        // applies, and the row's Length otherwise.
                        drBoardPart["Length"] = hasStockProperty ? precutView[0]["StockHolder"] : precutView[0]["Length"];
                        drBoardPart["Construct"] = precutView[0]["Construct"];
                        drBoardPart["Location"] = precutView[0]["Location"];
                        drBoardPart["OptionString"] = precutView[0]["OptionString"];

                        returnResult.Data = Convert.ToInt32(precutView[0]["SubComponentID"]);
                        _boardsDataTable.Rows.Add(drBoard);
                        _boardPartsDataTable.Rows.Add(drBoardPart);
                    }
                    #endregion

                    #region Existing board with enough remaining length
                    if (!isPlaced)
                    {
                        // Builds a filter for open boards of any candidate component that have
                        // enough length left and the same Construct and OptionString. Single
                        // quotes are doubled so those values stay valid filter literals. Example:
                        // components 4 and 9 and a 30 piece give ComponentID in (4, 9) AND
                        // RemainingLength >= 30, plus the two text tests.
                        string boardFilter = "ComponentID in (";
                        for (int i = 0; i < stockLengths.Rows.Count; i++)
                        {
                            boardFilter += stockLengths.Rows[i]["ComponentID"].ToString();
                            if (i < stockLengths.Rows.Count - 1)
                            {
                                boardFilter += ", ";
                            }
                        }
                        if (hasStockProperty)
                        {
                            boardFilter = string.Format("{0}) AND RemainingLength >= {1}", boardFilter, stockLengths.Rows[0]["StockHolder"]);
                        }
                        else
                        {
                            boardFilter = string.Format("{0}) AND RemainingLength >= {1}", boardFilter, stockLengths.Rows[0]["Length"]);
                        }
                        boardFilter = string.Format("{0} and Construct = '{1}'", boardFilter, stockLengths.Rows[0]["Construct"].ToString().Replace("'", "''"));
                        boardFilter = string.Format("{0} and OptionString = '{1}'", boardFilter, stockLengths.Rows[0]["OptionString"].ToString().Replace("'", "''"));

                        DataView boardsView = new DataView(BoardsDataTable);
                        boardsView.RowFilter = boardFilter;
                        // Sorting by RemainingLength picks the board that fits most tightly.
                        // Example: with 50 and 80 left, a 30 piece goes on the 50 board, leaving
                        // 50 - 30 - 0.375 = 19.625. The result stays 0, so this piece adds no
                        // stock row to the BOM.
                        boardsView.Sort = "RemainingLength";
                        if (boardsView.Count > 0)
                        {
                            isPlaced = true;
                            double remainingLength = 0;
                            if (hasStockProperty)
                            {
                                remainingLength = Convert.ToDouble(boardsView[0]["RemainingLength"]) - Convert.ToDouble(stockLengths.Rows[0]["StockHolder"]) - sawKerf;
                            }
                            else
                            {
                                remainingLength = Convert.ToDouble(boardsView[0]["RemainingLength"]) - Convert.ToDouble(stockLengths.Rows[0]["Length"]) - sawKerf;
                            }

                            int boardPartID = _boardPartsDataTable.Rows.Count + 1;
                            DataRow drBoardPart = _boardPartsDataTable.NewRow();
                            drBoardPart["BoardPartID"] = boardPartID;
                            drBoardPart["BoardID"] = boardsView[0]["BoardID"];
                            drBoardPart["Code"] = stockLengths.Rows[0]["Code"];
                            drBoardPart["Style"] = stockLengths.Rows[0]["Style"];
                            if (hasStockProperty)
                            {
                                drBoardPart["Length"] = stockLengths.Rows[0]["StockHolder"];
                            }
                            else
                            {
                                drBoardPart["Length"] = stockLengths.Rows[0]["Length"];
                            }
                            drBoardPart["Construct"] = stockLengths.Rows[0]["Construct"];
                            drBoardPart["Location"] = stockLengths.Rows[0]["Location"];
                            drBoardPart["OptionString"] = stockLengths.Rows[0]["OptionString"];
                            drBoardPart["BOMUse"] = "";

                            // Writing through the view updates the board row itself, and
                            // AcceptChanges then commits the new remaining length.
                            boardsView[0]["RemainingLength"] = remainingLength;
                            _boardsDataTable.AcceptChanges();
                            _boardPartsDataTable.Rows.Add(drBoardPart);
                        }
                    }
                    #endregion

                    #region New stock board
                    if (!isPlaced)
                    {
                        // Falls back to the shortest non-precut stock length that fits and opens a
                        // new board on it. Example: a 90 piece on 96 stock leaves 96 - 90 - 0.375
                        // = 5.625 for later pieces. The chosen sub-component's id is returned, so
                        // that stock board is added to the BOM.
                        string newBoardFilter = "Precut <> TRUE";
                        DataView newBoardView = new DataView(stockLengths);
                        newBoardView.RowFilter = newBoardFilter;
                        newBoardView.Sort = "StockLength";
                        if (newBoardView.Count > 0)
                        {
                            isPlaced = true;
                            double remainingLength = 0;
                            if (hasStockProperty)
                            {
                                remainingLength = Convert.ToDouble(newBoardView[0]["StockLength"]) - Convert.ToDouble(newBoardView[0]["StockHolder"]) - sawKerf;
                            }
                            else
                            {
                                remainingLength = Convert.ToDouble(newBoardView[0]["StockLength"]) - Convert.ToDouble(newBoardView[0]["Length"]) - sawKerf;
                            }

                            // IDs are row counts plus one, which stays unique because rows are not
                            // deleted from these tables during a run.
                            int boardID = _boardsDataTable.Rows.Count + 1;
                            int boardPartID = _boardPartsDataTable.Rows.Count + 1;

                            DataRow drBoard = _boardsDataTable.NewRow();
                            drBoard["BoardID"] = boardID;
                            drBoard["ComponentID"] = newBoardView[0]["ComponentID"];
                            drBoard["UPMCode"] = newBoardView[0]["UPMCode"];
                            drBoard["Description"] = newBoardView[0]["Description"];
                            drBoard["RemainingLength"] = remainingLength;
                            drBoard["Activity"] = newBoardView[0]["Activity"];
                            drBoard["Location"] = newBoardView[0]["Location"];
                            drBoard["BOMUse"] = "";
                            drBoard["Construct"] = newBoardView[0]["Construct"];
                            drBoard["OptionString"] = newBoardView[0]["OptionString"];

                            DataRow drBoardPart = _boardPartsDataTable.NewRow();
                            drBoardPart["BoardPartID"] = boardPartID;
                            drBoardPart["BoardID"] = boardID;
                            drBoardPart["Code"] = newBoardView[0]["Code"];
                            drBoardPart["Style"] = newBoardView[0]["Style"];
                            if (hasStockProperty)
                            {
                                drBoardPart["Length"] = newBoardView[0]["StockHolder"];
                            }
                            else
                            {
                                drBoardPart["Length"] = newBoardView[0]["Length"];
                            }
                            drBoardPart["Construct"] = newBoardView[0]["Construct"];
                            drBoardPart["Location"] = newBoardView[0]["Location"];
                            drBoardPart["OptionString"] = newBoardView[0]["OptionString"];
                            drBoardPart["BOMUse"] = "";

                            returnResult.Data = Convert.ToInt32(newBoardView[0]["SubComponentID"]);
                            _boardsDataTable.Rows.Add(drBoard);
                            _boardPartsDataTable.Rows.Add(drBoardPart);
                        }
                    }
                    #endregion
                }
                _boardsDataTable.AcceptChanges();
                _boardPartsDataTable.AcceptChanges();
            }
            catch (Exception exp)
            {
                returnResult.Success = false;
                returnResult.Message = exp.Message;
                returnResult.Data = 0;
            }
            return returnResult;
        }

        private void AssignSpecialActivityUse(SubComponents subComp, CollectedItem item)
        {
        }

        /// <summary>
        /// Picks the first ActivityUse in list order whose filters all fit this component and row,
        /// and stores its activity on the child component. A CategoryID, ComponentID, ObjectClassID
        /// or BOMUseID of 0 or less acts as a wildcard. Location matches when the rule or the row
        /// has none, or when they are equal under a case-sensitive comparison. A rule whose
        /// activity is missing or unnamed is passed over.
        /// </summary>
        private Result<ErrorItem> AssignSpecialActivityUse(SubComponents subComp, DataRow drCollectedRow)
        {
            Result<ErrorItem> returnError = new Result<ErrorItem>();
            returnError.Success = true;
            try
            {
                foreach (ActivityUse activityUse in MaterialTree.ActivityUse_BC.ActivityUseList)
                {
                    if (activityUse.CategoryID > 0 && activityUse.CategoryID != subComp.ChildComponent.CategoryID)
                    {
                        continue;
                    }
                    if (activityUse.ComponentID > 0 && activityUse.ComponentID != subComp.ChildComponent.ComponentID)
                    {
                        continue;
                    }
                    if (activityUse.ObjectClassID > 0 && activityUse.ObjectClassID != Convert.ToInt32(drCollectedRow["ParentObjectClassID"]))
                    {
                        continue;
                    }
                    // BOMUseID is read from the row only when the rule sets one; a missing column
                    // or a DBNull value then throws, and the catch returns the error.
                    if (activityUse.BOMUseID > 0 && activityUse.BOMUseID != Convert.ToInt32(drCollectedRow["BOMUseID"]))
                    {
                        continue;
                    }

                    if (string.IsNullOrEmpty(activityUse.Location) || drCollectedRow["Location"] == DBNull.Value ||
                        string.Compare(activityUse.Location, drCollectedRow["Location"].ToString()) == 0)
                    {
                        // A phase rule is skipped only when its phase name and the row's BOMPhase
                        // both exist and differ. An unknown phase id or a DBNull row phase still
                        // lets the rule apply.
                        if (activityUse.BOMPhaseID > 0)
                        {
                            BOMPhase bomPhase;
                            if (MaterialTree.BOMPhase_BC.BOMPhaseDictionary.TryGetValue(activityUse.BOMPhaseID.Value, out bomPhase) &&
                                !string.IsNullOrEmpty(bomPhase.BOMPhase1) && drCollectedRow["BOMPhase"] != DBNull.Value &&
                                string.Compare(bomPhase.BOMPhase1, drCollectedRow["BOMPhase"].ToString()) != 0)
                            {
                                continue;
                            }
                        }

                        Activity activity;
                        if (MaterialTree.Activity_BC.ActivityDictionary.TryGetValue(activityUse.ActivityID, out activity) && !string.IsNullOrEmpty(activity.Activity1))
                        {
                            subComp.ChildComponent.EvaluatedActivity = activity;
                            subComp.ChildComponent.EvaluatedActivityUse = activityUse;
                            break;
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                returnError.Success = false;
                returnError.Data = new ErrorItem(eErrorType.Error, "RolloutBOM", "AssignSpecialActivityUse", exp.Message);
            }
            return returnError;
        }

        /// <summary>
        /// Assembles the report DataSet. Rollout rows are joined with the master Category and
        /// Activity tables. Boards are joined with their parts and then with Activity and
        /// Components to form the cut list. Copies of the board tables are added under new names,
        /// along with an empty DataMember table.
        /// </summary>
        public DataSet GenerateDataForReport()
        {
            DataTable rolloutTable = RolloutDataTable;
            DataTable boardsTable = BoardsDataTable;
            DataTable boardPartsTable = BoardPartsDataTable;

            DataTable collectedTable = DatabaseTools.DataTableJoin(
                DatabaseTools.DataTableJoin(rolloutTable, MasterData.MasterBOMDataSet.Tables["Category"], "Category", "Category"),
                MasterData.MasterBOMDataSet.Tables["Activity"], "Activity", "Activity");
            DataTable lumberCutList = DatabaseTools.DataTableJoin(
                DatabaseTools.DataTableJoin(
                    DatabaseTools.DataTableJoin(boardsTable, boardPartsTable, "BoardID", "BoardID"),
                    MasterData.MasterBOMDataSet.Tables["Activity"], "Activity", "Activity"),
                MasterData.MasterBOMDataSet.Tables["Components"], "ComponentID", "ComponentID");

            DataSet dsReport = new DataSet("dsCollected");
            DataTable dtCollected = collectedTable.Copy();
            dtCollected.TableName = "dtCollected";
            dsReport.Tables.Add(dtCollected);

            // Takes the SolveOptions schema and imports the MasterOptions rows whose name is found
            // in SolveOptions, apart from the four reserved option names; ImportRow copies values
            // only for columns the schemas share. Rows.Find needs a primary key on SolveOptions.
            // Without SolveOptions, the table has no columns and stays empty.
            DataTable dtSolvedOptions = new DataTable("dtSolvedOptions");
            DataTable solveOptions = MasterData.MasterOptionsDataSet.Tables["SolveOptions"];
            if (solveOptions != null)
            {
                dtSolvedOptions = MasterData.MasterOptionsDataSet.Tables["SolveOptions"].Clone();
                dtSolvedOptions.TableName = "dtSolvedOptions";
            }

            DataTable masterOptions = MasterData.GetDataTable("MasterOptions");
            for (int i = 0; i < masterOptions.Rows.Count; i++)
            {
                string optionName = masterOptions.Rows[i]["OptionName"].ToString();
                if (!optionName.Equals(Definitions.OPTNAME_ALWAYS) && !optionName.Equals(Definitions.OPTNAME_SOLVE_ELEV) &&
                    !optionName.Equals(Definitions.OPTNAME_MASTERSET) && !optionName.Equals(Definitions.OPTNAME_NEVER))
                {
                    if (solveOptions != null && solveOptions.Rows.Find(optionName) != null)
                    {
                        dtSolvedOptions.ImportRow(masterOptions.Rows[i]);
                    }
                }
            }
            dsReport.Tables.Add(dtSolvedOptions);

            lumberCutList.TableName = "dtLumberCutList";
            dsReport.Tables.Add(lumberCutList);

            DataTable dtBoards = boardsTable.Copy();
            DataTable dtBoardParts = boardPartsTable.Copy();
            dtBoards.TableName = "dtBoards";
            dtBoardParts.TableName = "dtBoardParts";
            dsReport.Tables.Add(dtBoards);
            dsReport.Tables.Add(dtBoardParts);

            DataTable dataMember = new DataTable("DataMember");
            dataMember.Columns.Add("Empty");
            dsReport.Tables.Add(dataMember);
            return dsReport;
        }

        /// <summary>
        /// Sets Cost to Quantity times UnitCost for each row, for example 12 × 3.5 = 42. A DBNull
        /// UnitCost gives empty text that fails to parse, so a warning is added and that row's Cost
        /// stays unset.
        /// </summary>
        private List<ErrorItem> SetCost()
        {
            List<ErrorItem> returnErrors = new List<ErrorItem>();
            for (int i = 0; i < RolloutDataTable.Rows.Count; i++)
            {
                DataRow dr = RolloutDataTable.Rows[i];
                double quantity, unitCost;
                if (double.TryParse(dr["Quantity"].ToString(), out quantity) && double.TryParse(dr["UnitCost"].ToString(), out unitCost))
                {
                    dr["Cost"] = quantity * unitCost;
                }
                else
                {
                    returnErrors.Add(new ErrorItem(eErrorType.Warning, "COLLECT", "ROLLOUT", "Problem with Cost"));
                }
            }
            return returnErrors;
        }

        /// <summary>
        /// Rounds each quantity to its unit's DecimalPlaces and writes a QuantityString padded to
        /// that many places. The unit is found by DisplayUnit, and rows without a matching unit are
        /// left unchanged. Math.Round rounds midpoints to even, so 2.5 with 0 places becomes 2.
        /// Example: 2.5 with 2 places gives text 2.5 with scale 1, so one zero is appended to make
        /// 2.50; 3 gets a point and two zeros, making 3.00.
        /// </summary>
        private void AdjustQuantityForDecimalPlaces()
        {
            foreach (DataRow row in RolloutDataTable.Rows)
            {
                Units unit = MaterialTree.Units_BC.ReadAll(false).FirstOrDefault(entry => entry.Value.DisplayUnit == row["Unit"].ToString()).Value;
                int decimalPlaces;
                double quantity;
                if (unit != null && int.TryParse(unit.DecimalPlaces.ToString(), out decimalPlaces) && double.TryParse(row["Quantity"].ToString(), out quantity))
                {
                    quantity = Math.Round(quantity, decimalPlaces);
                    row["Quantity"] = quantity;
                    string quantityText = quantity.ToString();
                    if (decimalPlaces <= 0)
                    {
                        row["QuantityString"] = quantityText;
                    }
                    else
                    {
                        decimal quantityDecimal;
                        if (decimal.TryParse(row["Quantity"].ToString(), out quantityDecimal))
                        {
                            // The fourth int of decimal.GetBits holds the scale in its third byte,
                            // so this reads how many decimal digits the parsed value already has;
                            // the loop then appends zeros up to the unit's places.
                            byte scale = BitConverter.GetBytes(decimal.GetBits(quantityDecimal)[3])[2];
                            StringBuilder quantityBuilder = new StringBuilder();
                            quantityBuilder.Append(quantityText);
                            if (!quantityText.Contains("."))
                            {
                                quantityBuilder.Append(".");
                            }
                            for (int i = scale; i < unit.DecimalPlaces; i++)
                            {
                                quantityBuilder.Append("0");
                            }
                            row["QuantityString"] = quantityBuilder.ToString();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Defines the rollout table. CollectedID is an auto-increment key that
        /// MergeRollOutMaterial uses with Rows.Find. Quantity and RawQuantity are decimal, which is
        /// why the add-row methods replace NaN before storing. It also builds the lumber tables, so
        /// all three exist after construction.
        /// </summary>
        private void CreateCollectedDataTable()
        {
            _rollOutDataTable = new DataTable("Collected");
            GeneralDatabaseTools.AddDataColumn(ref _rollOutDataTable, "CollectedID", "System.Int32", true, true, true);
            _rollOutDataTable.Columns[0].AutoIncrement = true;
            GeneralDatabaseTools.AddDataColumn(ref _rollOutDataTable, "ComponentID", "System.Int32", false, false, false);
            GeneralDatabaseTools.AddDataColumn(ref _rollOutDataTable, "UPMCode", "System.String", false, false, false);
            GeneralDatabaseTools.AddDataColumn(ref _rollOutDataTable, "Description", "System.String", false, false, false);
            GeneralDatabaseTools.AddDataColumn(ref _rollOutDataTable, "Quantity", "System.Decimal", false, false, false);
            GeneralDatabaseTools.AddDataColumn(ref _rollOutDataTable, "Unit", "System.String", false, false, false);
            GeneralDatabaseTools.AddDataColumn(ref _rollOutDataTable, "Category", "System.String", false, false, false);
            GeneralDatabaseTools.AddDataColumn(ref _rollOutDataTable, "Activity", "System.String", false, false, false);
            GeneralDatabaseTools.AddDataColumn(ref _rollOutDataTable, "Packaging", "System.String", false, false, false);
            GeneralDatabaseTools.AddDataColumn(ref _rollOutDataTable, "Location", "System.String", false, false, false);
            GeneralDatabaseTools.AddDataColumn(ref _rollOutDataTable, "OptionString", "System.String", false, false, false);
            GeneralDatabaseTools.AddDataColumn(ref _rollOutDataTable, "CollectedQuantity", "System.Decimal", false, false, false);
            GeneralDatabaseTools.AddDataColumn(ref _rollOutDataTable, "Cost", "System.Decimal", false, false, false);
            GeneralDatabaseTools.AddDataColumn(ref _rollOutDataTable, "UnitCost", "System.Decimal", false, false, false);
            GeneralDatabaseTools.AddDataColumn(ref _rollOutDataTable, "BOMUse", "System.String", false, false, false);
            GeneralDatabaseTools.AddDataColumn(ref _rollOutDataTable, "ActivityUseID", "System.Int32", false, false, false);
            GeneralDatabaseTools.AddDataColumn(ref _rollOutDataTable, "Notes", "System.String", false, false, false);
            GeneralDatabaseTools.AddDataColumn(ref _rollOutDataTable, "WasteFactor", "System.Decimal", false, false, false);
            GeneralDatabaseTools.AddDataColumn(ref _rollOutDataTable, "StockLength", "System.String", false, false, false);
            GeneralDatabaseTools.AddDataColumn(ref _rollOutDataTable, "PreCut", "System.String", false, false, false);
            GeneralDatabaseTools.AddDataColumn(ref _rollOutDataTable, "RolloutLocation", "System.String", false, false, false);
            GeneralDatabaseTools.AddDataColumn(ref _rollOutDataTable, "RolloutUse", "System.String", false, false, false);
            GeneralDatabaseTools.AddDataColumn(ref _rollOutDataTable, "BOMPhase", "System.String", false, false, false);
            GeneralDatabaseTools.AddDataColumn(ref _rollOutDataTable, "BOMUseDescription", "System.String", false, false, false);
            GeneralDatabaseTools.AddDataColumn(ref _rollOutDataTable, "RawQuantity", "System.Decimal", false, false, false);
            GeneralDatabaseTools.AddDataColumn(ref _rollOutDataTable, "QuantityString", "System.String", false, false, false);
            GeneralDatabaseTools.AddDataColumn(ref _rollOutDataTable, "ObjectDataTable", "System.String", false, false, false);
            GeneralDatabaseTools.AddDataColumn(ref _rollOutDataTable, "ObjectDataTableRowID", "System.Int32", false, false, false);
            GeneralDatabaseTools.AddDataColumn(ref _rollOutDataTable, "SubComponentID", "System.Int32", false, false, false);
            GeneralDatabaseTools.AddDataColumn(ref _rollOutDataTable, "Line_Number", "System.String", false, false, false);
            GeneralDatabaseTools.AddDataColumn(ref _rollOutDataTable, "Drawing_ID", "System.String", false, false, false);
            GeneralDatabaseTools.AddDataColumn(ref _rollOutDataTable, "Instruction", "System.String", false, false, false);
            GeneralDatabaseTools.AddDataColumn(ref _rollOutDataTable, "BusinessUnitID", "System.Int32", false, false, false);
            GeneralDatabaseTools.AddDataColumn(ref _rollOutDataTable, "BusinessUnit", "System.String", false, false, false);
            CreateLumberDataTables();
        }

        /// <summary>
        /// Defines the board and board-part tables used by the lumber planner. BoardID and
        /// BoardPartID are auto-increment, though the planner writes explicit count-plus-one
        /// values, and BoardParts links to Boards through BoardID.
        /// </summary>
        private void CreateLumberDataTables()
        {
            _boardsDataTable = new DataTable("Boards");
            GeneralDatabaseTools.AddDataColumn(ref _boardsDataTable, "BoardID", "System.Int32", true, true, true);
            _boardsDataTable.Columns[0].AutoIncrement = true;
            GeneralDatabaseTools.AddDataColumn(ref _boardsDataTable, "ComponentID", "System.Int32", false, false, false);
            GeneralDatabaseTools.AddDataColumn(ref _boardsDataTable, "UPMCode", "System.String", false, false, false);
            GeneralDatabaseTools.AddDataColumn(ref _boardsDataTable, "Description", "System.String", false, false, false);
            GeneralDatabaseTools.AddDataColumn(ref _boardsDataTable, "RemainingLength", "System.Decimal", false, false, false);
            GeneralDatabaseTools.AddDataColumn(ref _boardsDataTable, "Activity", "System.String", false, false, false);
            GeneralDatabaseTools.AddDataColumn(ref _boardsDataTable, "Location", "System.String", false, false, false);
            GeneralDatabaseTools.AddDataColumn(ref _boardsDataTable, "BOMUse", "System.String", false, false, false);
            GeneralDatabaseTools.AddDataColumn(ref _boardsDataTable, "Construct", "System.String", false, false, false);
            GeneralDatabaseTools.AddDataColumn(ref _boardsDataTable, "OptionString", "System.String", false, false, false);

            _boardPartsDataTable = new DataTable("BoardParts");
            GeneralDatabaseTools.AddDataColumn(ref _boardPartsDataTable, "BoardPartID", "System.Int32", true, true, true);
            _boardPartsDataTable.Columns[0].AutoIncrement = true;
            GeneralDatabaseTools.AddDataColumn(ref _boardPartsDataTable, "BoardID", "System.Int32", false, false, false);
            GeneralDatabaseTools.AddDataColumn(ref _boardPartsDataTable, "Code", "System.String", false, false, false);
            GeneralDatabaseTools.AddDataColumn(ref _boardPartsDataTable, "Style", "System.String", false, false, false);
            GeneralDatabaseTools.AddDataColumn(ref _boardPartsDataTable, "Length", "System.Decimal", false, false, false);
            GeneralDatabaseTools.AddDataColumn(ref _boardPartsDataTable, "Construct", "System.String", false, false, false);
            GeneralDatabaseTools.AddDataColumn(ref _boardPartsDataTable, "Location", "System.String", false, false, false);
            GeneralDatabaseTools.AddDataColumn(ref _boardPartsDataTable, "BOMUse", "System.String", false, false, false);
            GeneralDatabaseTools.AddDataColumn(ref _boardPartsDataTable, "OptionString", "System.String", false, false, false);
        }

        /// <summary>
        /// Rolls out every object type with no selection.
        /// </summary>
        public void ProcessObjectsForCalcs()
        {
            ProcessObjectsForCalcs(false, new List<string>());
        }

        /// <summary>
        /// Runs only the expansion stage for calculations: it sets IsCalcs, shows a wait cursor,
        /// rebuilds the combo package table and calls RollOutMaterial. Tables are not cleared
        /// first, and nothing is merged, packaged or costed, so new rows are added to whatever the
        /// rollout table already holds. The returned errors are discarded.
        /// </summary>
        public void ProcessObjectsForCalcs(bool isSelective, List<string> objectTypes)
        {
            IsCalcs = true;
            GeneralFormTools.SetWaitCursor();
            BOMDataTools.MakeComboPackageTable();
            RollOutMaterial(isSelective, objectTypes);
            GeneralFormTools.ResetCursor();
        }

        /// <summary>
        /// Returns an empty string for every row.
        /// </summary>
        public string GetCalcRuleErrorInfo(DataRow dataRow)
        {
            return "";
        }
    }
}
