/*
 * Records snapshots of the rollout table as optimization proceeds and marks which rows changed
 * between them. Each entry copies the table when it is created. Adding it to the log appends two
 * flag columns to that copy, compares it with earlier snapshots and stores it. Comparison runs
 * against the newest entry whose table changed, and flags are written both into the new snapshot
 * and into that earlier one.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using LANROTROBlackpointGeneral.Tools.Extensions;

namespace SyneTo.Tools
{
    #region Optimization Logging nested class

    public class RolloutOptimizationLog
    {
        public List<RolloutOptimizationLogEntry> LogEntries { get; set; }

        public RolloutOptimizationLog()
        {
            LogEntries = new List<RolloutOptimizationLogEntry>();
        }

        /// <summary>
        /// Adds a new entry to the end of the log list, after determining if anything changed in the rollout table
        /// </summary>
        /// <param name="logEntry"></param>
        /// <returns>True if anything changed in the Rollout Lines table, false otherwise</returns>
        public bool AddOptimizationLog(RolloutOptimizationLogEntry logEntry)
        {
            // whether this is the first log or not, we need to know what changed by adding the
            // optimization result to individual dataRows

            if (!logEntry.LogTableState.Columns.Contains("SourceChange"))
                logEntry.LogTableState.Columns.Add("SourceChange", typeof(bool));

            // The flag columns are added only when absent, since adding a column name that already
            // exists throws.
            if (!logEntry.LogTableState.Columns.Contains("ResultChanged"))
                logEntry.LogTableState.Columns.Add("ResultChanged", typeof(bool));

            // This must run before the entry is appended, because CheckForChanges treats the last
            // stored entry as the previous state.
            CheckForChanges(ref logEntry);

            LogEntries.Add(logEntry);

            return logEntry.TableChanged;
        }

        /// <summary>
        /// The first entry always counts as changed. A later entry counts as unchanged only when
        /// IsSame matches the previous snapshot. Because the first entry is always changed, the
        /// backward search below always finds a snapshot to compare rows against.
        /// </summary>
        private void CheckForChanges(ref RolloutOptimizationLogEntry logEntry)
        {
            logEntry.TableChanged = true;

            if (LogEntries.Count < 1)
                return;

            DataTable prevState = LogEntries[LogEntries.Count - 1].LogTableState;

            if (logEntry.LogTableState.IsSame(prevState))
            {
                logEntry.TableChanged = false;
            }

            DataTable lastChangedTableState = new DataTable();

            for (int i = LogEntries.Count - 1; i >= 0; i--)
            {
                var e = LogEntries[i];

                if (e.TableChanged)
                {
                    lastChangedTableState = LogEntries[i].LogTableState;
                    break;
                }
            }

            // Rows of the earlier snapshot with no match on ComponentId, Quantity, OptionString
            // and BusinessUnit in the new one get SourceChange set, which edits that stored
            // earlier entry.
            foreach (DataRow prevRow in lastChangedTableState.Rows)
            {
                bool foundInCurrentLog = false;

                foreach (DataRow r in logEntry.LogTableState.Rows)
                {
                    if (object.Equals(prevRow["ComponentId"], r["ComponentId"])
                        && object.Equals(prevRow["Quantity"], r["Quantity"])
                        && object.Equals(prevRow["OptionString"], r["OptionString"])
                        && object.Equals(prevRow["BusinessUnit"], r["BusinessUnit"]))
                    {
                        foundInCurrentLog = true;
                        break;
                    }
                }

                if (!foundInCurrentLog)
                {
                    prevRow["SourceChange"] = true;
                }
            }

            // AcceptChanges commits the flag edits so the rows no longer read as modified.
            lastChangedTableState.AcceptChanges();

            // New rows are matched without ComponentId, so a row whose quantity, option string and
            // business unit reappear under another component is not flagged ResultChanged.
            foreach (DataRow currRow in logEntry.LogTableState.Rows)
            {
                bool foundInPreViousLog = false;

                foreach (DataRow r in lastChangedTableState.Rows)
                {
                    if (object.Equals(r["Quantity"], currRow["Quantity"])
                        && object.Equals(r["OptionString"], currRow["OptionString"])
                        && object.Equals(r["BusinessUnit"], currRow["BusinessUnit"]))
                    {
                        foundInPreViousLog = true;
                        break;
                    }
                }

                if (!foundInPreViousLog)
                {
                    currRow["ResultChanged"] = true;
                }
            }

            logEntry.LogTableState.AcceptChanges();
        }
    }

    public class RolloutOptimizationLogEntry
    {
        public string LogKey { get; set; }

        public string LogDescription { get; set; }

        public bool TableChanged { get; set; }

        public DataTable LogTableState { get; set; }

        public RolloutOptimizationLogEntry(string logKey, string logDescription, DataTable logTableState)
        {
            LogKey = logKey;
            LogDescription = logDescription;
            // Copy takes both schema and data, so later edits to the working table do not alter
            // this snapshot.
            LogTableState = logTableState.Copy();
        }
    }
    #endregion
}
