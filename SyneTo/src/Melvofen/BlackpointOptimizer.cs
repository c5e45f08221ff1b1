/*
 * Adapts takeoff items to the table-based rollout routine in MaterialTools and turns its output
 * back into takeoff results. Optimize copies the items and options into two DataTables and passes
 * both to MagicHappens. It then reads the rolled-out table back, mapping each row to its source
 * item through the OriginalItemId column. The column names written by the table builders must
 * match the ones GetResultFromDataTable reads. The work runs synchronously, and the result is
 * returned as an already completed task.
 */
using RALRAREX.Interfaces.Takeoffs.Optimizer;
using SyneTo.Tools;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace SyneTo.Melvofen
{
    public class BlackpointOptimizer<TTakeoffItemType> : ITakeoffOptimizer<TTakeoffItemType> 
        where TTakeoffItemType : ITakeoffItem
    {
        private class OptimizerResults : ITakeoffOptimizationResults<TTakeoffItemType>
        {
            public IEnumerable<ITakeoffResultComponent<TTakeoffItemType>> Results { get; set; }
            public IEnumerable<ITakeoffResultMessage> Messages { get; set; }
            public bool DidSucceed { get; set; }
        }

        private class ResultComponent : ITakeoffResultComponent<TTakeoffItemType>
        {
            public IEnumerable<string> CausedByItems { get; set; }
            public TTakeoffItemType Component { get; set; }
            public string OptionString { get; set; }
            public double Quantity { get; set; }
        }

        public Task<ITakeoffOptimizationResults<TTakeoffItemType>> Optimize(
            ITakeoffData<TTakeoffItemType> data,
            CancellationToken cancellationToken = default(CancellationToken),
            IProgress<TakeoffOptimizerProgress> progressReporter = null)
        {
            // Materializes the inputs once so they are not enumerated again; ToDictionary throws
            // if two items share an ItemID, so IDs must be unique.
            var takeoffItems = data.Items.ToList();
            var takeoffOptions = data.PossibleOptions.ToList();
            var itemLookup = takeoffItems.ToDictionary(x => x.ItemID);

            var inputAsRolloutDataTable = GetRolloutDataTable(takeoffItems);
            var inputAsOptionListDataTable = GetModelOptionsDataTable(takeoffOptions);

            // MagicHappens receives this table reference by value, so results below come from
            // whatever rows this same table object holds after the call.
            MagicHappens(inputAsRolloutDataTable, inputAsOptionListDataTable);

            var serializedResult = GetResultFromDataTable(inputAsRolloutDataTable, itemLookup);
            return Task.FromResult((ITakeoffOptimizationResults<TTakeoffItemType>)serializedResult);
        }

        /// <summary>
        /// Builds one ResultComponent per row. Each row's OriginalItemId must be a key in the
        /// lookup, or the indexer throws, and Quantity must hold a double because it is cast
        /// directly. DidSucceed is set true and the message list is left empty.
        /// </summary>
        private OptimizerResults GetResultFromDataTable(DataTable fakeRolloutTable, IDictionary<string, TTakeoffItemType> originalItemLookup)
        {
            var results = new OptimizerResults();
            var resultComponentList = new List<ResultComponent>();
            
            foreach (DataRow row in fakeRolloutTable.Rows)
            {
                var originalItemID = row["OriginalItemId"] as string;
                var quantity = (double)row["Quantity"];
                var optionString = row["OptionString"] as string;

                var origItem = originalItemLookup[originalItemID];
                
                // CausedByItems is left null, and the original item object itself is returned as
                // the component.
                var newResultItem = new ResultComponent
                {
                    CausedByItems = null,
                    Component = origItem,
                    OptionString = optionString,
                    Quantity = quantity,
                };

                resultComponentList.Add(newResultItem);
            }

            results.DidSucceed = true;
            results.Messages = new List<ITakeoffResultMessage>();
            results.Results = resultComponentList;

            return results;
        }

        /// <summary>
        /// The only call into the shared rollout routine; the trailing true is passed through
        /// unchanged.
        /// </summary>
        private void MagicHappens(
            DataTable fakeRolloutTable,
            DataTable fakModelOptionsTable)
        {
            MaterialTools.RolloutOptimization(ref fakeRolloutTable, fakModelOptionsTable, true);
        }

        /// <summary>
        /// Only OptionName is filled, with each option's ID; the category, description and group
        /// columns stay null on every row.
        /// </summary>
        private DataTable GetModelOptionsDataTable(List<ITakeoffOption> originalOptions)
        {
            DataTable dataTable = new DataTable("ModelOptions");

            dataTable.Columns.Add("OptionName");
            dataTable.Columns.Add("OptionCategoryName");
            dataTable.Columns.Add("Description");
            dataTable.Columns.Add("OptionGroupID", typeof(System.Int32));

            foreach (var option in originalOptions)
            {
                var newRow = dataTable.NewRow();

                newRow["OptionName"] = option.ID;

                dataTable.Rows.Add(newRow);
            }

            // accept changes to remove 'newly created rows' flag
            dataTable.AcceptChanges();

            return dataTable;
        }

        /// <summary>
        /// Builds the rollout input table with one row per item. Items are sorted and grouped by
        /// UniqueCode, and every item in a group shares one ComponentId, counting up from 100 per
        /// group, while CollectedId counts up from 1 per row. Items with codes A, A, B get
        /// (CollectedId, ComponentId) pairs of (1, 100), (2, 100) and (3, 101).
        /// </summary>
        private DataTable GetRolloutDataTable(IEnumerable<TTakeoffItemType> originalItems)
        {
            DataTable dataTable = new DataTable();

            // Create DataTable (Need to Create Table in addition to View Columns to allow for .NEWROW() method)
            dataTable.Columns.Add("CollectedId", typeof(System.Int32));
            dataTable.Columns.Add("OriginalItemId");
            dataTable.Columns.Add("ComponentId", typeof(System.Int32));
            dataTable.Columns.Add("Quantity", typeof(double));
            dataTable.Columns.Add("BusinessUnitId", typeof(System.Int32));
            dataTable.Columns.Add("UPMCode");
            dataTable.Columns.Add("OptionString");

            // Must have a primary key to allow for the AutoIncrement column option to be set
            dataTable.PrimaryKey = new DataColumn[] { dataTable.Columns["CollectedId"] };
            dataTable.Columns["CollectedId"].AutoIncrement = true;     // Note... rows need to be committed for this to start working.. AcceptChanges, or Table.Rows.Add, etc

            // Ordering before grouping makes the ComponentId numbering follow UniqueCode order
            // rather than input order.
            var orderedByUPM = originalItems.OrderBy(x => x.UniqueCode);
            var groupedByItem = orderedByUPM.GroupBy(x => x.UniqueCode);

            int bomCompID = 100;
            int collectedID = 1;

            foreach (var group in groupedByItem)
            {
                foreach (var item in group)
                {
                    var newRow = dataTable.NewRow();

                    // CollectedId is written explicitly, so the AutoIncrement setting does not
                    // choose these values.
                    this.SetRolloutDataRow(newRow, item, collectedID, bomCompID);

                    dataTable.Rows.Add(newRow);
                    collectedID++;
                }

                bomCompID++;
            }

            // accept changes to remove 'newly created rows' flag
            dataTable.AcceptChanges();

            return dataTable;
        }

        /// <summary>
        /// Copies one item into a row; BusinessUnitId is fixed at 1 for every row.
        /// </summary>
        private void SetRolloutDataRow(DataRow newRow, TTakeoffItemType c, int collectedID, int compID)
        {
            newRow["CollectedId"] = collectedID;
            newRow["OriginalItemId"] = c.ItemID;
            newRow["ComponentId"] = compID;
            newRow["UPMCode"] = c.UniqueCode;
            newRow["Quantity"] = c.Quantity;
            newRow["BusinessUnitId"] = 1;
            newRow["OptionString"] = c.OptionString;
        }
    }
}
