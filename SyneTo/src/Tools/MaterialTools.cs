using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using LANROTROBlackpointGeneral;
using VelnoVex;
using VelnoVex.BOM;
using VelnoVex.Tools;
using LANROTRODatabaseWrapper;

namespace SyneTo.Tools
{
	public static class MaterialTools
	{
		/// <summary>
		/// The marker that stands for "NOT " from the REPLACE_NOT step until RESTORE_NOTS turns it
		/// back. SortOptionStringAlphabetically and IsInValidOptionString use a literal "~" rather
		/// than this constant, so the two must stay equal.
		/// </summary>
		private const string _notReplacer = "~";

		/// <summary>
		/// Set to true by ReplaceNOTInOptionStringInRolloutTable whenever it replaces a NOT, and
		/// read by EvaluateSingleComponentRow to decide whether to look for a code paired with its
		/// negation. The field is private and only ever assigned true, so once set on a thread it
		/// stays true for later runs on that thread.
		/// </summary>
		[ThreadStatic] private static bool _foundNOT;

		/// <summary>
		/// Runs the full pipeline against whatever MasterData.MasterOptionsDataSet already holds,
		/// with isForMelvofenExcel false and without logging or progress callbacks; the returned
		/// log is discarded.
		/// </summary>
		public static void RolloutOptimization(ref DataTable rolloutTable)
		{
			var progressSetValues = (ProgressSetValues)null;
			var progressSetLabel = (StepProgressWithLabel)null;
			var stepProgress = (StepProgress)null;
			var setLabel = (SetLabel)null;
			var isLogging = false;
			RolloutOptimization(ref rolloutTable, false, isLogging, progressSetValues, progressSetLabel, stepProgress,
				setLabel);
		}

		/// <summary>
		/// Puts modelOptionTable itself, not a copy, into the shared MasterOptionsDataSet, adds a
		/// copy named "MasterOptions", then runs the pipeline without logging. The table is added
		/// under its own TableName, so the selection-value and system-option steps, which look up
		/// "ModelOptions", only see it if it carries that name. Adding a table that already belongs
		/// to another DataSet throws.
		/// </summary>
		public static void RolloutOptimization(ref DataTable rolloutTable, DataTable modelOptionTable, bool isForMelvofenExcel,
			ProgressSetValues progressSetValues = null, StepProgressWithLabel progressSetLabel = null,
			StepProgress stepProgress = null, SetLabel setLabel = null)
		{
			if (MasterData.MasterOptionsDataSet == null) MasterData.InitializeDataSet();

			// Old tables are removed first because DataTableCollection.Add throws on a name
			// already present in the set.
			if (MasterData.MasterOptionsDataSet.Tables.Contains("ModelOptions"))
				MasterData.MasterOptionsDataSet.Tables.Remove("ModelOptions");
			MasterData.MasterOptionsDataSet.Tables.Add(modelOptionTable);

			if (MasterData.MasterOptionsDataSet.Tables.Contains("MasterOptions"))
				MasterData.MasterOptionsDataSet.Tables.Remove("MasterOptions");
			// The copy is detached and renamed, and AcceptChanges leaves its rows Unchanged so it
			// starts with no pending edits.
			DataTable newTable = modelOptionTable.Copy();
			newTable.TableName = "MasterOptions";
			newTable.AcceptChanges();

			MasterData.MasterOptionsDataSet.Tables.Add(newTable);

			bool isLogging = false;
			RolloutOptimization(ref rolloutTable, isForMelvofenExcel, isLogging, progressSetValues, progressSetLabel, stepProgress,
				setLabel);
		}

		/// <summary>
		/// Returns a log with one entry per stage, each built from rolloutTable as it stands right
		/// after that stage, plus entries per reduced row and per component row when isLogging is
		/// set. Later stages rely on the fixed order: OR splitting before invalid-row checks, NOTs
		/// turned to "~" before parentheses are dropped, and sorting before rows are compared
		/// during component reduction and combining.
		/// </summary>
		public static RolloutOptimizationLog RolloutOptimization(ref DataTable rolloutTable, bool isForMelvofenExcel,
			bool isLogging, ProgressSetValues progressSetValues = null, StepProgressWithLabel progressSetLabel = null,
			StepProgress stepProgress = null, SetLabel setLabel = null)
		{
			var log = new RolloutOptimizationLog();
			// Progress is reported only when all four delegates are supplied; one null disables
			// every callback.
			var isProgressBarUsed = progressSetValues != null && progressSetLabel != null && stepProgress != null &&
									setLabel != null;

			var sw = new Stopwatch();
			sw.Start();

			if (isLogging)
			{
				var optimizationLog =
					new RolloutOptimizationLogEntry("INITIAL", "Initial State", rolloutTable);
				log.AddOptimizationLog(optimizationLog);
			}

			if (isProgressBarUsed)
			{
				progressSetValues(0, rolloutTable.Rows.Count);
				progressSetLabel("Reducing Option Strings...");
			}

			// Rows.Count is read on every pass, so any rows added to the table while ORs are split
			// are also reached and reduced by this loop.
			for (var i = 0; i < rolloutTable.Rows.Count; i++)
			{
				var row = rolloutTable.Rows[i];

				var outgoingOptionString = row["OptionString"].ToString();
				var reducedOptionString = ReduceOptionString(outgoingOptionString, ref rolloutTable, i, isForMelvofenExcel,
					isLogging, ref log);
				// ReduceOptionString may already have rewritten this row's OptionString and
				// Quantity while splitting ORs; the returned, normalized string then overwrites
				// the OptionString.
				row["OptionString"] = reducedOptionString;

				if (isProgressBarUsed)
				{
					stepProgress();
				}

				if (isLogging)
				{
					var comments = string.Format("Reducing OptionString: '{0}'", outgoingOptionString);
					var optimizationLog = new RolloutOptimizationLogEntry("REDUCE_OPTIONSTRING", comments,
						rolloutTable);
					log.AddOptimizationLog(optimizationLog);
				}
			}

			// Commits the rewritten and added rows, so later Delete calls only mark them and
			// forward loops keep valid indexes until the next commit.
			rolloutTable.AcceptChanges();

			if (isProgressBarUsed)
			{
				progressSetValues(0, 9);
			}

			if (isProgressBarUsed)
			{
				progressSetLabel("Deleting Invalid Records...");
			}

			// This first pass sees strings still written with "NOT "; IsInValidOptionString
			// converts them to "~" itself before comparing codes.
			DeleteInvalidRecords(ref rolloutTable);
			if (isLogging)
			{
				var optimizationLog = new RolloutOptimizationLogEntry("DELETE_INVALID_RECORDS",
					"Deleted Invalid Records", rolloutTable);
				log.AddOptimizationLog(optimizationLog);
			}

			if (isProgressBarUsed)
			{
				progressSetLabel("Adjust Rows For System Options...");
			}

			AdjustRowsForSystemOptions(ref rolloutTable);
			if (isLogging)
			{
				var optimizationLog = new RolloutOptimizationLogEntry("ADJUST_SYSTEM_OPTS",
					"Adjusted for System Options", rolloutTable);
				log.AddOptimizationLog(optimizationLog);
			}

			if (isProgressBarUsed)
			{
				progressSetLabel("Replace NOTs...");
			}

			// Must run before the parentheses are stripped, because DoesOptionStringHaveNOT finds
			// a NOT after "(" only by looking for "(NOT ".
			ReplaceNOTInOptionStringInRolloutTable(_notReplacer, ref rolloutTable);
			if (isLogging)
			{
				var optimizationLog = new RolloutOptimizationLogEntry("REPLACE_NOT",
					"Replaced NOT option code", rolloutTable);
				log.AddOptimizationLog(optimizationLog);
			}

			if (isProgressBarUsed)
			{
				progressSetLabel("Adjusting left-hand parenthesis...");
			}

			// Stripping every parenthesis leaves plain codes joined by AND, the form that the
			// sort, the LIKE filters and the before/after substring matches below work on.
			ReplaceInOptionStringInRolloutTable("(", "", ref rolloutTable);
			if (isLogging)
			{
				var optimizationLog = new RolloutOptimizationLogEntry("ADJUST_LEFT_PARENTHESIS",
					"Adjusted left-hand parenthesis", rolloutTable);
				log.AddOptimizationLog(optimizationLog);
			}

			if (isProgressBarUsed)
			{
				progressSetLabel("Adjusting right-hand parenthesis...");
			}

			ReplaceInOptionStringInRolloutTable(")", "", ref rolloutTable);
			if (isLogging)
			{
				var optimizationLog = new RolloutOptimizationLogEntry("ADJUST_RIGHT_PARENTHESIS",
					"Adjusted right-hand parenthesis", rolloutTable);
				log.AddOptimizationLog(optimizationLog);
			}

			if (isProgressBarUsed)
			{
				progressSetLabel("Sorting...");
			}

			// Sorting gives each string a fixed code order, so rows holding the same codes in a
			// different order compare equal in CombineSimilarRecords and line up in the
			// before/after matching of the component reduction.
			SortOptionsinOptionStringAlphabeticallyInRolloutTable(ref rolloutTable);
			if (isLogging)
			{
				var optimizationLog = new RolloutOptimizationLogEntry("SORT_ALPHA",
					"Sorted option string alphebetically", rolloutTable);
				log.AddOptimizationLog(optimizationLog);
			}

			if (isProgressBarUsed)
			{
				progressSetLabel("Reducing Components...");
			}

			// For each component, merges rows whose strings differ only in one selection value, or
			// in one code versus its negation, shortening the conditions.
			EvaluateTableToReduceComponents(ref rolloutTable, isLogging, isProgressBarUsed, setLabel, ref log);

			if (isProgressBarUsed)
			{
				progressSetLabel("Deleting Invalid Records...");
			}

			// Runs again over the strings as changed by component reduction; these now use "~"
			// rather than "NOT ", which IsInValidOptionString handles as written.
			DeleteInvalidRecords(ref rolloutTable);
			if (isLogging)
			{
				var optimizationLog = new RolloutOptimizationLogEntry("DELETE_INVALID",
					"Deleted Invalid Records", rolloutTable);
				log.AddOptimizationLog(optimizationLog);
			}

			if (isProgressBarUsed)
			{
				progressSetLabel("Combined Similar Records...");
			}

			// Sums rows left with identical strings, business unit and component.
			CombineSimilarRecords(ref rolloutTable);
			if (isLogging)
			{
				var optimizationLog = new RolloutOptimizationLogEntry("COMBINE_RECORDS",
					"Combine Similar Records", rolloutTable);
				log.AddOptimizationLog(optimizationLog);
			}

			if (isProgressBarUsed)
			{
				progressSetLabel("Removing Zero Quantity Records...");
			}

			// OR splitting multiplies quantities by negative factors, selection merging subtracts
			// them and combining adds them, so a row can end at 0; such rows are dropped here.
			RemoveZeroQuantityRecords(ref rolloutTable);

			if (isProgressBarUsed)
			{
				progressSetLabel("Clean up...");
			}

			// This is a plain text replacement, so any "~" left in a string, not only the markers,
			// becomes "NOT ".
			ReplaceInOptionStringInRolloutTable(_notReplacer, "NOT ", ref rolloutTable);
			if (isLogging)
			{
				var optimizationLog = new RolloutOptimizationLogEntry("RESTORE_NOTS",
					"Restore the NOT Option Code - Final Results", rolloutTable);
				log.AddOptimizationLog(optimizationLog);
			}

			if (isProgressBarUsed)
			{
				progressSetLabel("Done.");
			}

			var sss = sw.Elapsed.ToString();

			return log;
		}

		/// <summary>
		/// Walks backwards and marks rows whose Quantity converts to exactly 0, then AcceptChanges
		/// removes them; a value that cannot convert to double throws.
		/// </summary>
		private static void RemoveZeroQuantityRecords(ref DataTable rolloutTable)
		{
			for (var i = rolloutTable.Rows.Count - 1; i >= 0; i--)
				if (Convert.ToDouble(rolloutTable.Rows[i]["Quantity"]) == 0) rolloutTable.Rows[i].Delete();
			rolloutTable.AcceptChanges();
		}

		public static void CombineSimilarRecords(ref DataTable rolloutTable)
		{
			// Rows with the same OptionString, BusinessUnitId and ComponentId are summed into the
			// first one and the later rows are marked deleted. The deleted rows stay in Rows until
			// AcceptChanges, which is why the RowState checks are needed.
			for (var i = 0; i < rolloutTable.Rows.Count; i++)
				if (rolloutTable.Rows[i].RowState != DataRowState.Deleted)
				{
					// Example: three matching rows with quantities 2, 3 and -1 leave the first row
					// with 4 and mark the other two deleted. DBNull.Value equals itself, so rows
					// that are null in the same key column still match.
					var thisQuantity = Convert.ToDouble(rolloutTable.Rows[i]["Quantity"]);
					for (var j = i + 1; j < rolloutTable.Rows.Count; j++)
						if (rolloutTable.Rows[j].RowState != DataRowState.Deleted && (rolloutTable.Rows[i]["OptionString"].Equals(rolloutTable.Rows[j]["OptionString"]) &&
																					rolloutTable.Rows[i]["BusinessUnitId"].Equals(rolloutTable.Rows[j]["BusinessUnitId"]) &&
																					rolloutTable.Rows[i]["ComponentId"].Equals(rolloutTable.Rows[j]["ComponentId"])))
						{
							var nextQuantity = Convert.ToDouble(rolloutTable.Rows[j]["Quantity"]);
							thisQuantity = thisQuantity + nextQuantity;
							rolloutTable.Rows[j].Delete();
						}

					rolloutTable.Rows[i]["Quantity"] = thisQuantity;
				}

			rolloutTable.AcceptChanges();
		}

		/// <summary>
		/// Gives every row with a null BusinessUnitId the root business unit's id and name; if
		/// there is no root business unit the table is left untouched.
		/// </summary>
		public static void InitalizeBusinessUnits(ref DataTable rolloutTable)
		{
			var rootBU = BusinessUnitTools.GetRootBusinessUnit();
			if (rootBU == null)
				return;


			var results = rolloutTable.Select("[BusinessUnitId] is null");
			for (int i = 0; i < results.Length; i++)
			{
				results[i]["BusinessUnitId"] = rootBU.BusinessUnitID;
				results[i]["BusinessUnit"] = rootBU.Name;
			}
			rolloutTable.AcceptChanges();
		}

		private static void EvaluateTableToReduceComponents(ref DataTable rolloutTable, bool isDebugLog,
			bool isProgressBarUsed, SetLabel setLabel, ref RolloutOptimizationLog log)
		{
			// ToTable(true, ...) on a default view yields each distinct ComponentId once, so each
			// component is reduced in one call however many rows it has.
			var componentIds = GetUniqueComponentIds(rolloutTable);

			var index = 0;
			foreach (var componentId in componentIds)
			{
				index++;

				if (isProgressBarUsed)
				{
					setLabel(string.Format("Reducing Component Id {0}...", componentId));
				}

				EvaluateComponentToReduce(componentId, ref rolloutTable, isDebugLog, ref log);
			}
		}

		/// <summary>
		/// The view is live over rolloutTable, sorted by Quantity and filtered to one component, so
		/// rows rewritten or removed during a pass change its order and count at once. The first
		/// pass always runs. Another follows only when the last row evaluated in the previous pass
		/// reported a merge, and at most 10 passes run in total.
		/// </summary>
		private static void EvaluateComponentToReduce(int componentId, ref DataTable rolloutTable, bool isDebugLog,
			ref RolloutOptimizationLog log)
		{
			var dvCollectedComponent = new DataView(rolloutTable);
			dvCollectedComponent.Sort = "Quantity";
			dvCollectedComponent.RowFilter = string.Format("ComponentID={0}", componentId);

			var stopProcess = false;
			var count = 0;
			while ((stopProcess || count == 0) && count < 10)
			{
				count++;

				for (var i = 0; i < dvCollectedComponent.Count; i++)
				{
					var adjustQuantityForBaseEntry = false;
					var baseCollectedId = Convert.ToInt32(dvCollectedComponent[i]["CollectedId"]);

					// adjustQuantityForBaseEntry is false here, so a selection merge requires
					// every partner row to carry the base row's quantity.
					stopProcess = EvaluateSingleComponentRow(baseCollectedId,
						dvCollectedComponent, ref rolloutTable, adjustQuantityForBaseEntry);
					if (isDebugLog)
					{
						var comments = string.Format("Reduced Component Id ({0}), Row Number = ({1}), Run Count = ({2})",
							componentId, i + 1, count);
						var optimizationLog = new RolloutOptimizationLogEntry("REDUCE_COMP", comments,
							rolloutTable);
						log.AddOptimizationLog(optimizationLog);
					}
				}
			}

			rolloutTable.AcceptChanges();
		}

		/// <summary>
		/// Tries to shorten one row's condition. For each code it attempts a selection-value merge
		/// and, when a NOT was seen, a merge with the row holding the negated code. Returns true if
		/// at least one merge changed the table during this call.
		/// </summary>
		private static bool EvaluateSingleComponentRow(int baseCollectedId, DataView dvCollectedComponent,
			ref DataTable rolloutTable, bool adjustQuantityForBaseEntry)
		{
			var returnValue = false;

			var stopProcess = false;
			// CollectedId must be the table's primary key for Rows.Find; an id not present gives
			// null, and the next line throws.
			var row = rolloutTable.Rows.Find(baseCollectedId);
			var baseQuantity = Convert.ToDouble(row["Quantity"]);

			var baseOptionString = row["OptionString"].ToString();
			if (string.IsNullOrEmpty(baseOptionString))
				return stopProcess;

			var currentOption = 0;
			var strings = OptionStringTools.BreakStringToStringArray(baseOptionString);
			var baseOptionCode = strings[currentOption];

			var continueProcessing = true;

			while (continueProcessing)
			{
				if (strings.Length == 0)
					break;

				// A string beginning with " AND " ends the walk for this row.
				if (baseOptionString.StartsWith(" AND "))
				{
					continueProcessing = false;
					break;
				}

				// An AND token is skipped by moving to the next token, which assumes AND never
				// comes last.
				if (baseOptionCode.Equals("AND"))
				{
					currentOption++;
					baseOptionCode = strings[currentOption];
				}
				else
				{
					string selection;
					string value;
					var rowIdsToModify = new List<int>();
					var foundReducedRow = 0;
					//check to see if this is a selection value
					if (IsSelectionValueOptionCode(baseOptionCode, out selection, out value))
					{
						foundReducedRow = CheckToSeeIfHaveAllSelectionValues(ref rolloutTable, dvCollectedComponent,
							baseOptionCode, ref baseOptionString, selection, baseCollectedId, rowIdsToModify, adjustQuantityForBaseEntry);
						if (foundReducedRow > 0)
						{
							stopProcess = true;
							returnValue = true;
						}
					}

					//check to see if the opposite doesn't exist
					foundReducedRow = 0;
					// The NOT-pair check runs on the same code right after the selection check,
					// using baseOptionString, which that check may already have shortened.
					if (_foundNOT)
					{
						foundReducedRow = CheckForReverseComponentRecord(ref rolloutTable, dvCollectedComponent,
							baseOptionCode, ref baseOptionString, baseCollectedId);
					}

					if (foundReducedRow > 0)
					{
						stopProcess = true;
						returnValue = true;
					}

					// After a merge the token list is rebuilt from the shortened string and the
					// index is left where it is. The same code is therefore tried again against
					// the new string before the index moves on, and an empty list ends the walk.
					if (stopProcess)
					{
						strings = OptionStringTools.BreakStringToStringArray(baseOptionString);
						if (strings.Length == 0)
						{
							baseOptionCode = "";
							continueProcessing = false;
						}
					}

					if (stopProcess == false)
					{
						currentOption++;
						if (currentOption >= strings.Length)
							continueProcessing = false;
						else
							baseOptionCode = strings[currentOption];
					}

					if (stopProcess)
					{
						stopProcess = false;
						// Committing here keeps rolloutTable and the live view consistent before
						// the next code is checked.
						rolloutTable.AcceptChanges();
					}

					if (baseOptionString.StartsWith(" AND "))
					{
						continueProcessing = false;
					}
				}
			}

			rolloutTable.AcceptChanges();
			return returnValue;
		}

		/// <summary>
		/// Looks in the component view for a row of equal quantity whose string is the base string
		/// with this code swapped for its negation (X for ~X, or ~X for X) at the same place. If
		/// found, it drops the code from the base row, removes the partner and returns 1; otherwise
		/// it returns 0. Example: base "B AND ~A" and partner "B AND A", both with quantity 2, code
		/// "~A": before "B AND " and after "" match, both reduce to "B", so the base becomes "B"
		/// and the partner row goes.
		/// </summary>
		private static int CheckForReverseComponentRecord(ref DataTable rolloutTable, DataView dvCollectedComponent,
			string baseOptionCode, ref string optionString, int baseCollectedId)
		{
			var returnValue = 0;
			if (!optionString.Contains(baseOptionCode))
				return returnValue;

			var baseRow = rolloutTable.Rows.Find(baseCollectedId);

			var optionPosition = optionString.IndexOf(baseOptionCode);
			var optionStringBefore = optionString.Substring(0, optionPosition);
			var optionStringAfter = optionString.Substring(optionPosition + baseOptionCode.Length);

			string reversedOptionCode;
			if (baseOptionCode.StartsWith(_notReplacer))
				reversedOptionCode = baseOptionCode.Replace(_notReplacer, "");
			else
				reversedOptionCode = _notReplacer + baseOptionCode;
			var optionFilter = string.Format("OptionString Like '%{0}%'", reversedOptionCode);
			// ToTable gives detached copies, so a match is used only to read its CollectedId and
			// the real row is fetched again from rolloutTable.
			var resultRecords = dvCollectedComponent.ToTable().Select(optionFilter);
			DataRow foundRecord = null;

			if (resultRecords.Length > 0)
			{
				// When several rows match, the last one found is used.
				foreach (var row in resultRecords)
				{
					var tempOptionString = row["OptionString"].ToString();
					var position = tempOptionString.IndexOf(reversedOptionCode);
					var tempBefore = tempOptionString.Substring(0, position);
					var tempAfter = tempOptionString.Substring(position + reversedOptionCode.Length);

					if (tempBefore.Equals(optionStringBefore) && tempAfter.Equals(optionStringAfter))
						foundRecord = rolloutTable.Rows.Find(row["CollectedId"]);
				}
			}

			if (foundRecord == null)
				return 0;

			var baseQuantity = Convert.ToDouble(baseRow["Quantity"]);
			var quantity = Convert.ToDouble(foundRecord["Quantity"]);
			if (baseQuantity == quantity)
			{
				var reducedOptionString = RemovingOptionCodeFromOptionString(foundRecord["OptionString"].ToString(),
					reversedOptionCode);
				var originalOptionString = RemovingOptionCodeFromOptionString(baseRow["OptionString"].ToString(),
					baseOptionCode);
				// Both strings must reduce to the same text once their own codes are removed;
				// otherwise nothing changes.
				if (reducedOptionString.Equals(originalOptionString))
				{
					baseRow["OptionString"] = originalOptionString;
					optionString = originalOptionString;
					// Rows.Remove takes the row out at once rather than marking it deleted, so it
					// also drops out of the live view immediately.
					rolloutTable.Rows.Remove(foundRecord);
					returnValue++;
				}
			}

			rolloutTable.AcceptChanges();

			return returnValue;
		}

		/// <summary>
		/// Treats baseOptionCode as one value of a selection. For every value of that selection in
		/// ModelOptions, it checks that the component holds a row with the same text around the
		/// code and the same quantity. If so, the code is removed from the base row, partners are
		/// reduced or removed, and the number of partner rows touched is returned; otherwise it
		/// returns 0. A selection with no ModelOptions rows leaves foundAll false and returns 0.
		/// </summary>
		private static int CheckToSeeIfHaveAllSelectionValues(ref DataTable rolloutTable,
			DataView dvCollectedComponent, string baseOptionCode, ref string optionString, string selection,
			int baseCollectedId, List<int> rowIdsToModify, bool adjustQuantityForBaseEntry)
		{
			var returnValue = 0;
			if (!optionString.Contains(baseOptionCode))
				return returnValue;

			if (MasterData.MasterOptionsDataSet == null || !MasterData.MasterOptionsDataSet.Tables.Contains("ModelOptions"))
				return returnValue;

			var foundAll = false;

			var updatedOptionString = "";
			var valuesUsed = new List<string>();
			var baseRow = rolloutTable.Rows.Find(baseCollectedId);
			var baseQuantity = Convert.ToDouble(baseRow["Quantity"]);

			var position = optionString.IndexOf(baseOptionCode);

			var optionBefore = optionString.Substring(0, position);
			var optionAfter = optionString.Substring(position + baseOptionCode.Length);

			// OptionName values have the form "selection:value", so this prefix match yields one
			// entry per value of the selection.
			var modelOptions = new DataView(
					MasterData.MasterOptionsDataSet.Tables["ModelOptions"])
			{ RowFilter = string.Format("OptionName LIKE '{0}:%'", selection) };

			for (var i = 0; i < modelOptions.Count; i++)
			{
				var tempOptionCode = modelOptions[i]["OptionName"].ToString();

				//check to see if opposite value exists
				var oppositeOptionCode = string.Format("OptionString Like '{0}{1}{2}'",
					optionBefore, tempOptionCode, optionAfter);
				// With no % in the pattern, only a whole string matches, so the candidate must be
				// the base string with just this value swapped in. The base row itself matches for
				// its own value and is collected too.
				var results = dvCollectedComponent.ToTable().Select(oppositeOptionCode);

				if (results.Length > 0)
				{
					// Only the first matching row per value is considered. A differing quantity
					// ends the search with no change unless adjustQuantityForBaseEntry is set.
					if (!adjustQuantityForBaseEntry && Convert.ToDouble(results[0]["Quantity"]) != baseQuantity)
					{
						foundAll = false;
						break;
					}

					rowIdsToModify.Add(Convert.ToInt32(results[0]["CollectedId"]));
					valuesUsed.Add(tempOptionCode);
					foundAll = true;
				}
				else
				{
					foundAll = false;
					break;
				}
			}

			if (!foundAll)
				return 0;

			// Example with S:1 and S:2 in ModelOptions: base "X AND S:1" and partner "X AND S:2",
			// both quantity 1, code "S:1". Both values are found, the base becomes "X", the
			// partner also reduces to "X" and is removed, and 1 is returned.
			updatedOptionString = RemovingOptionCodeFromOptionString(baseRow["OptionString"].ToString(), baseOptionCode);
			baseRow["OptionString"] = updatedOptionString;
			optionString = updatedOptionString;

			for (var i = rowIdsToModify.Count - 1; i >= 0; i--)
			{
				var currentId = rowIdsToModify[i];
				var currentOptionCode = valuesUsed[i];
				// The base row's own id is in the list from its own value and is skipped here.
				if (currentId != baseCollectedId)
				{
					var currentRow = rolloutTable.Rows.Find(currentId);
					var currentQuantity = Convert.ToDouble(currentRow["Quantity"]);
					if (baseQuantity == currentQuantity)
					{
						var thisoptionString =
							RemovingOptionCodeFromOptionString(currentRow["OptionString"].ToString(), currentOptionCode);
						currentRow["OptionString"] = thisoptionString;
						if (thisoptionString.Equals(updatedOptionString))
							rolloutTable.Rows.Remove(currentRow);
					}
					else
					{
						// Reached only when quantities differ, which the check above allows just
						// with adjustQuantityForBaseEntry. The partner keeps its code and loses
						// the base quantity, so 5 minus 2 leaves 3.
						currentRow["Quantity"] = currentQuantity - baseQuantity;
					}

					returnValue++;
				}
			}

			return returnValue;
		}

		private static List<int> GetUniqueComponentIds(DataTable rolloutTable)
		{
			var returnValue = new List<int>();

			var dv = new DataView(rolloutTable);
			var results = dv.ToTable(true, "ComponentId");

			foreach (DataRow row in results.Rows)
			{
				returnValue.Add(Convert.ToInt32(row["ComponentId"]));
			}

			return returnValue;
		}

		/// <summary>
		/// Returns the index of the "N" of a NOT, checking first for a leading "NOT ", then " NOT
		/// ", then "(NOT ", or -1 if none. Example: "A AND NOT B" gives 6 and "(NOT A)" gives 1.
		/// Since " NOT " is checked first, a later " NOT " wins over an earlier "(NOT ".
		/// </summary>
		private static int DoesOptionStringHaveNOT(string optionString)
		{
			var optionStringIndex = -1;

			if (optionString.StartsWith("NOT "))
				optionStringIndex = 0;
			else if (optionString.Contains(" NOT "))
				optionStringIndex = optionString.IndexOf(" NOT ") + 1;
			else if (optionString.Contains("(NOT "))
				optionStringIndex = optionString.IndexOf("(NOT ") + 1;

			return optionStringIndex;
		}

		/// <summary>
		/// The parameter shadows the field of the same name. Each pass replaces the first NOT
		/// found, the four characters "NOT ", with the marker until none remain, so "NOT A AND NOT
		/// B" becomes "~A AND ~B".
		/// </summary>
		private static void ReplaceNOTInOptionStringInRolloutTable(string _notReplacer, ref DataTable rolloutTable)
		{
			for (var i = rolloutTable.Rows.Count - 1; i >= 0; i--)
			{
				var optionString = rolloutTable.Rows[i]["OptionString"].ToString();
				var continueProcess = true;
				while (continueProcess)
				{
					var index = DoesOptionStringHaveNOT(optionString);
					if (index > -1)
					{
						optionString = optionString.Remove(index, 4).Insert(index, _notReplacer);
						_foundNOT = true;
					}
					else
					{
						continueProcess = false;
					}
				}

				rolloutTable.Rows[i]["OptionString"] = optionString;
			}

			rolloutTable.AcceptChanges();
		}

		private static void ReplaceInOptionStringInRolloutTable(string source, string replacer, ref DataTable rolloutTable)
		{
			for (var i = rolloutTable.Rows.Count - 1; i >= 0; i--)
			{
				var optionString = rolloutTable.Rows[i]["OptionString"].ToString().Replace(source, replacer);
				rolloutTable.Rows[i]["OptionString"] = optionString;
			}

			rolloutTable.AcceptChanges();
		}

		private static void SortOptionsinOptionStringAlphabeticallyInRolloutTable(ref DataTable rolloutTable)
		{
			for (var i = rolloutTable.Rows.Count - 1; i >= 0; i--)
			{
				var optionString = SortOptionStringAlphabetically(rolloutTable.Rows[i]["OptionString"].ToString());

				rolloutTable.Rows[i]["OptionString"] = optionString;
			}

			rolloutTable.AcceptChanges();
		}

		/// <summary>
		/// Returns the codes in descending order joined by " AND ", with AND tokens dropped. The
		/// "~" is moved to the end before sorting and back afterwards, so a negated code sorts into
		/// the same place as its plain form, which the before/after match in
		/// CheckForReverseComponentRecord needs. Example: if the string breaks into B, AND, ~A,
		/// AND, C, then B, A~, C sort to A~, B, C, reverse to C, B, A~ and come out as "C AND B AND
		/// ~A", matching "C AND B AND A" code for code.
		/// </summary>
		private static string SortOptionStringAlphabetically(string sourceOptString)
		{
			var returnValue = "";
			var optParts = OptionStringTools.BreakStringToStringArray(sourceOptString).ToList();
			optParts.RemoveAll(a => a.Equals("AND"));

			for (var i = 0; i < optParts.Count; i++)
			{
				if (optParts[i].StartsWith("~"))
				{
					optParts[i] = optParts[i].Replace("~", "");
					optParts[i] = optParts[i] + "~";
				}
			}

			optParts.Sort();
			optParts.Reverse();

			for (var j = 0; j < optParts.Count; j++)
			{
				if (optParts[j].EndsWith("~"))
				{
					optParts[j] = optParts[j].Replace("~", "");
					optParts[j] = "~" + optParts[j];
				}
			}

			for (var j = 0; j < optParts.Count; j++)
			{
				returnValue = returnValue + optParts[j];

				if (j < optParts.Count - 1)
					returnValue = returnValue + " AND ";
			}

			return returnValue;
		}

		/// <summary>
		/// Checks only rows with at least two codes joined by " AND ", removing each whose string
		/// IsInValidOptionString rejects. The view is walked from the end, so removals, which leave
		/// the live view at once, do not shift positions still to be visited.
		/// </summary>
		private static void DeleteInvalidRecords(ref DataTable rolloutTable)
		{
			var optionFilter = "OptionString LIKE '% AND %' ";
			var dv = new DataView(rolloutTable);
			dv.Sort = "ComponentID, BusinessUnitId, OptionString";
			dv.RowFilter = optionFilter;

			for (var i = dv.Count - 1; i >= 0; i--)
			{
				var collectId = Convert.ToInt32(dv[i]["ComponentId"]);
				var collectRowId = Convert.ToInt32(dv[i]["CollectedId"]);
				var row = rolloutTable.Rows.Find(collectRowId);

				var isInvalidOptString = IsInValidOptionString(dv[i]["OptionString"].ToString());
				if (isInvalidOptString)
				{
					rolloutTable.Rows.Remove(row);
				}
			}

			rolloutTable.AcceptChanges();
		}

		/// <summary>
		/// Returns true when two codes cannot hold together: the same code plain and negated, or
		/// two codes of one selection where the first is not negated. Strings with parentheses or "
		/// OR " are not checked and count as valid. Example: "A AND NOT A" and "S:1 AND S:2" are
		/// invalid, "S:1 AND T:2" is not.
		/// </summary>
		public static bool IsInValidOptionString(string sourceOptString)
		{
			var returnValue = false;
			if (sourceOptString.Contains("(") || sourceOptString.Contains(" OR "))
			{
				return returnValue;
			}

			// "NOT " is turned into the marker first, so the plain/negated comparisons below also
			// work on strings still written with NOT.
			var optionParts = OptionStringTools.BreakStringToStringArray(sourceOptString.Replace("NOT ", _notReplacer));
			for (var i = 0; i < optionParts.Length; i++)
				if (!optionParts[i].Equals("AND"))
				{
					var optPart1 = optionParts[i];
					string selection1;
					string selectionValue1;
					var isSelection = IsSelectionValueOptionCode(optPart1, out selection1, out selectionValue1);

					for (var j = i + 1; j < optionParts.Length; j++)
						if (!optionParts[j].Equals("AND"))
						{
							var optionParts2 = optionParts[j];
							if (isSelection)
							{
								string selection2;
								string selectionValue2;
								var isSelection2 = IsSelectionValueOptionCode(optionParts2, out selection2,
									out selectionValue2);
								if (!isSelection2)
									continue;
								// A negated first code splits into a selection starting with "~",
								// so "~S:1 AND S:2" is not flagged here.
								if (selection1 == selection2 && !optPart1.StartsWith("~"))
								{
									returnValue = true;
									break;
								}
							}

							if (optionParts2.Equals("~" + optPart1))
							{
								returnValue = true;
								break;
							}

							if (optPart1.StartsWith("~"))
								if (optionParts2.Equals(optPart1.Replace("~", "")))
								{
									returnValue = true;
									break;
								}
						}

					if (returnValue)
						break;
				}

			return returnValue;
		}

		/// <summary>
		/// Rebuilds the string from its tokens, leaving out every token equal to optCode ignoring
		/// case and rejoining the rest with " AND "; "B AND ~A" without "~A" gives "B". The early
		/// check is case-sensitive, so a code present only in another case is not removed.
		/// </summary>
		private static string RemovingOptionCodeFromOptionString(string optionString, string optCode)
		{
			var returnValue = optionString;

			if (!optionString.Contains(optCode))
				return returnValue;

			var optParts = OptionStringTools.BreakStringToStringArray(optionString);
			returnValue = "";
			var found = 0;
			for (var i = 0; i < optParts.Length; i++)
			{
				if (!optParts[i].Equals("AND"))
				{
					if (String.Compare(optParts[i], optCode, true) != 0)
					{
						if (found > 0)
							returnValue = returnValue + " AND ";
						returnValue = returnValue + optParts[i];
						found++;
					}
				}
			}

			return returnValue;
		}

		/// <summary>
		/// A code is a selection value when it splits on ':' into exactly two parts: "S:1" gives
		/// "S" and "1", while "A" or "A:B:C" return false with both outputs empty.
		/// </summary>
		public static bool IsSelectionValueOptionCode(string optionCode, out string selection, out string value)
		{
			selection = "";
			value = "";
			var parts = optionCode.Split(':');
			if (parts.Length != 2)
				return false;

			selection = parts[0];
			value = parts[1];
			return true;
		}

		/// <summary>
		/// Deletes each row whose string contains, as a substring, any model system option name
		/// other than OPTNAME_ALWAYS; nothing changes when no ModelOptions table is loaded. The
		/// rows are Unchanged after the earlier commits, so Delete only marks them and the forward
		/// loop's indexes stay valid until AcceptChanges.
		/// </summary>
		private static void AdjustRowsForSystemOptions(ref DataTable rolloutTable)
		{
			if (MasterData.MasterOptionsDataSet == null || !MasterData.MasterOptionsDataSet.Tables.Contains("ModelOptions"))
				return;
			var systemOptions = OptionTools.GetModelSystemOptionList();

			for (var i = 0; i < rolloutTable.Rows.Count; i++)
			{
				var row = rolloutTable.Rows[i];
				var optionString = row["OptionString"].ToString();

				foreach (var option in systemOptions)
				{
					if (option.Equals(Definitions.OPTNAME_ALWAYS))
						continue;

					var position = optionString.IndexOf(option);
					if (position > -1)
					{
						row.Delete();
						break;
					}
				}
			}

			rolloutTable.AcceptChanges();
		}

		/// <summary>
		/// Splices the converted group in place of "NOT " plus the original group; pos - 4 removes
		/// the "NOT " that CheckIfNotInFront found. Example: "A AND NOT (B OR C)" with converted
		/// group "(NOT B AND NOT C)" becomes "A AND (NOT B AND NOT C)".
		/// </summary>
		private static void RemoveNOTfromSourceOptString(ref string sourceOptString, string originalRootNest,
			string convertedRootNest)
		{
			var pos = sourceOptString.IndexOf(originalRootNest);
			var updatedOptString = sourceOptString.Substring(0, pos - 4);
			updatedOptString += convertedRootNest;
			updatedOptString += sourceOptString.Substring(pos + originalRootNest.Length,
				sourceOptString.Length - (pos + originalRootNest.Length));

			sourceOptString = updatedOptString;
		}

		/// <summary>
		/// Flattens one row's condition, handling the innermost first parenthesised group on each
		/// pass, for at most 100 passes. A group preceded by NOT is rewritten with AND and OR
		/// swapped and each code negated, a group with OR is split into extra rows, and any other
		/// group loses its parentheses. Once no group remains, any leftover ORs are split too. The
		/// result is sorted, with duplicates and the ALWAYS option removed.
		/// </summary>
		private static string ReduceOptionString(string sourceOptString, ref DataTable rolloutTable, int sourceIndex,
			bool isForMelvofenExcel, bool isDebugLog, ref RolloutOptimizationLog log)
		{
			var attempt = 0;
			var updateNest = sourceOptString;

			var newOptString = true;
			while (newOptString)
			{
				attempt++;
				if (attempt > 100)
					break;

				var isNested = sourceOptString.Contains("(");
				var originalRootNest = FindRootNest(updateNest);
				var convertedRootNest = originalRootNest;

				var isNOTinFront = false;
				if (isNested)
				{
					isNOTinFront = CheckIfNotInFront(sourceOptString, originalRootNest);
				}
				else
				{
					var notIndex = DoesOptionStringHaveNOT(sourceOptString);
					if (notIndex > -1 && attempt == 1)
					{
						var nottest = sourceOptString.Substring(notIndex);
						var spaceafternot = nottest.Substring(4).IndexOf(" ");
						var notOptionCode = nottest;
						if (spaceafternot > 0)
						{
							notOptionCode = nottest.Substring(0, spaceafternot);
						}

						var notOptionCodeConverted = notOptionCode;

						sourceOptString = sourceOptString.Replace(notOptionCode, notOptionCodeConverted);
						updateNest = sourceOptString;
						convertedRootNest = sourceOptString;
					}
				}

				if (isNOTinFront)
				{
					ReplaceAndOr(ref convertedRootNest);
					TransposeNOT(ref convertedRootNest);
					RemoveNOTfromSourceOptString(ref sourceOptString, originalRootNest, convertedRootNest);
					updateNest = sourceOptString;
					continue;
				}

				// Found again after the NOT branch, so the comparison and replacement below use
				// the group from the current string.
				originalRootNest = FindRootNest(updateNest);
				// FindRootNest returns the whole string when it finds no group, so equality here
				// means no parentheses are left.
				var noNestsRemaining = convertedRootNest.Equals(updateNest);

				if (noNestsRemaining)
				{
					newOptString = false;
					// Each split keeps the first alternative in updateNest and sends the others to
					// new rows, so the loop ends once no " OR " remains after position 0.
					while (updateNest.IndexOf(" OR ") > 0)
					{
						newOptString = true;
						updateNest = SplitORstring(updateNest, ref rolloutTable, sourceIndex, updateNest);
						if (isDebugLog)
						{
							var comments = string.Format("Split 'OR's: '{0}'", updateNest);
							var optimizationLog = new RolloutOptimizationLogEntry("REDUCE_OPTIONSTRING",
								comments, rolloutTable);
							log.AddOptimizationLog(optimizationLog);
						}
					}
				}
				else if (convertedRootNest.IndexOf(" OR ") > 0)
				{
					updateNest = SplitORstring(convertedRootNest, ref rolloutTable, sourceIndex, updateNest);
					if (isDebugLog)
					{
						var comments = string.Format("Split (converted) 'OR's: '{0}]'", convertedRootNest);
						var optimizationLog = new RolloutOptimizationLogEntry("REDUCE_OPTIONSTRING",
							comments, rolloutTable);
						log.AddOptimizationLog(optimizationLog);
					}
				}
				else
				{
					// Example: "X AND (A AND B)" has the group "(A AND B)", which becomes "A AND
					// B" and gives "X AND A AND B" for the next pass.
					var reducedNestString = ReduceRootNest(convertedRootNest);
					updateNest = updateNest.Replace(originalRootNest, reducedNestString);
				}
			}

			// Joining with "/" lets the next steps split on one character. Unless
			// isForMelvofenExcel is set, the result keeps "/", and the " AND " LIKE filter in
			// DeleteInvalidRecords does not match such strings.
			ReplaceANDJoiners(ref updateNest, "/");
			ReOrderNest(ref updateNest, "/");
			// Example: "B AND A AND B" becomes "B/A/B", sorts to "A/B/B" and loses the duplicate
			// to give "A/B".
			RemoveDuplicates(ref updateNest);
			RemoveALWAYS(ref updateNest);

			if (isForMelvofenExcel)
			{
				// Only when isForMelvofenExcel is set are the "/" joiners turned back into " AND
				// ".
				updateNest = updateNest.Replace("/", " AND ");
			}

			return updateNest;
		}

		private static void RemoveDuplicates(ref string updateNest)
		{
			var strings = updateNest.Split('/');

			strings = strings.Distinct().ToArray();
			updateNest = string.Join("/", strings);
		}

		private static void RemoveALWAYS(ref string updateNest)
		{
			// Removes the ALWAYS option with its joiner on either side, then any bare occurrence.
			// As plain replacements these also remove that text from inside longer codes, and a
			// string holding only that option becomes empty.
			updateNest = updateNest.Replace(string.Format("{0}/", Definitions.OPTNAME_ALWAYS), "");
			updateNest = updateNest.Replace(string.Format("/{0}", Definitions.OPTNAME_ALWAYS), "");
			updateNest = updateNest.Replace(Definitions.OPTNAME_ALWAYS, "");
		}

		/// <summary>
		/// True when the four characters just before the first occurrence of rootNest are "NOT "; a
		/// group that is not found or starts before index 4 gives false.
		/// </summary>
		private static bool CheckIfNotInFront(string sourceOptString, string rootNest)
		{
			var returnValue = false;
			var position = sourceOptString.IndexOf(rootNest);
			if (position < "NOT ".Length)
				return returnValue;

			if (sourceOptString.Substring(position - "NOT ".Length, "NOT ".Length).Equals("NOT "))
				returnValue = true;

			return returnValue;
		}

		/// <summary>
		/// Swaps AND and OR through a placeholder; without it the second replacement could not tell
		/// new ANDs from old ones. "(A OR B AND C)" becomes "(A AND B OR C)".
		/// </summary>
		private static void ReplaceAndOr(ref string rootNest)
		{
			var updatedNest = rootNest.Replace(" AND ", " xANDx ");
			updatedNest = updatedNest.Replace(" OR ", " AND ");
			updatedNest = updatedNest.Replace(" xANDx ", " OR ");
			rootNest = updatedNest;
		}

		/// <summary>
		/// Prefixes each code that ReturnOptionsUsedInString reports with "NOT ", skipping
		/// parenthesis tokens. Together with ReplaceAndOr this applies De Morgan's law, turning NOT
		/// (A OR B) into (NOT A AND NOT B).
		/// </summary>
		private static void TransposeNOT(ref string rootNest)
		{
			var optionCodesUsed = OptionStringTools.ReturnOptionsUsedInString(rootNest);

			for (var i = 0; i < optionCodesUsed.Count; i++)
			{
				var optCode = optionCodesUsed[i].ToString();
				if (optCode.Equals("(") || optCode.Equals(")"))
					continue;

				rootNest = rootNest.Replace(optCode, string.Format("NOT {0}", optCode));
			}
		}

		/// <summary>
		/// Splits rootNest on " OR " and turns it into one row per non-empty combination of the
		/// alternatives, sizes 1 up to n. The quantity factors set in RegisterRecord let the rows
		/// together count each overlap once. The returned text is sourceOptString with rootNest
		/// replaced by the first combination, which is the first alternative alone.
		/// </summary>
		private static string SplitORstring(string rootNest, ref DataTable rolloutTable, int sourceIndex,
			string sourceOptString)
		{
			var returnValue = rootNest;
			var subparts = new ArrayList();
			ArrayList arrayOfCombination = null;

			var orSplitter = new[] { " OR " };
			foreach (var value in rootNest.Split(orSplitter, StringSplitOptions.RemoveEmptyEntries))
			{
				var subpart = value;
				// Splitting "(A OR B)" yields "(A" and "B)"; a part with more "(" than ")" gets
				// ")" appended and the reverse gets "(" prepended, giving "(A)" and "(B)".
				var leftCount = subpart.Count(f => f == '(');
				var rightCount = subpart.Count(f => f == ')');

				if (leftCount > rightCount)
				{
					subpart = subpart + ")";
				}
				else if (leftCount < rightCount)
				{
					subpart = "(" + value;
				}

				subparts.Add(subpart);
			}

			arrayOfCombination = new ArrayList();
			// Generates the combinations size by size, so arrayOfCombination holds singles first,
			// then pairs and so on; three alternatives give 3 + 3 + 1 = 7 entries.
			for (var i = 1; i < subparts.Count + 1; i++)
			{
				subparts.Clone();
				AddNumberOfParts(ref arrayOfCombination, 0, i, i, subparts, null);
			}

			ConvertOrArrayIntoRecords(ref arrayOfCombination, ref rolloutTable, sourceIndex, rootNest, sourceOptString);
			if (arrayOfCombination.Count > 0)
			{
				var updatedOptionString = ((OptionStringOrParser)arrayOfCombination[0]).CreateOptionStringWithAnds();
				returnValue = sourceOptString.Replace(rootNest, updatedOptionString);
			}

			return returnValue;
		}

		/// <summary>
		/// Builds every combination of originalNumberOfParts parts in index order, using
		/// myEntry.OptionPartArray as a shared stack: a part is pushed, a clone is registered when
		/// the stack is full, and the last part is popped before the next is tried. It recurses
		/// only while enough parts remain to fill the stack. Example: parts p0, p1, p2 with size 2
		/// register {p0,p1}, {p0,p2}, {p1,p2}. A true result tells the caller to pop its own part
		/// before pushing the next one.
		/// </summary>
		private static bool AddNumberOfParts(ref ArrayList arrayOfCombination, int index, int originalNumberOfParts,
			int numberOfParts, ArrayList fullOptionParts, OptionStringOrParser myEntry)
		{
			var returnValue = false;
			var doingAdjustment = false;
			if (myEntry == null)
				myEntry = new OptionStringOrParser();

			for (var i = index; i < fullOptionParts.Count; i++)
			{
				if (doingAdjustment)
					myEntry.OptionPartArray.RemoveAt(myEntry.OptionPartArray.Count - 1);

				var optionPart = fullOptionParts[i].ToString();

				if (myEntry.OptionPartArray.Count < originalNumberOfParts)
					myEntry.OptionPartArray.Add(optionPart);

				if (i == fullOptionParts.Count - 1)
					returnValue = true;

				if (myEntry.OptionPartArray.Count == originalNumberOfParts)
				{
					RegisterRecord(ref arrayOfCombination, myEntry);
					if (i < fullOptionParts.Count - 1)
						myEntry.OptionPartArray.RemoveAt(myEntry.OptionPartArray.Count - 1);
				}

				var orFound = originalNumberOfParts - myEntry.OptionPartArray.Count;
				var orsRemainingToAdd = fullOptionParts.Count - (i + 1);
				if (numberOfParts > 1 && orFound <= orsRemainingToAdd)
				{
					doingAdjustment = AddNumberOfParts(ref arrayOfCombination, i + 1, originalNumberOfParts,
						numberOfParts - 1, fullOptionParts, myEntry);
				}
			}

			// Pops the last part this call pushed, leaving the stack as deep as the caller had it.
			myEntry.OptionPartArray.RemoveAt(myEntry.OptionPartArray.Count - 1);

			return returnValue;
		}

		private static void RegisterRecord(ref ArrayList arrayOfCombination, OptionStringOrParser myEntry)
		{
			// Combinations with an even number of parts get factor -1; odd-sized ones keep the
			// OptionStringOrParser default. If that default is 1, "(A OR B)" on a row of quantity
			// 2 yields rows for A and for B at 2 and for both at -2, so the overlap is not counted
			// twice. Each size starts from a new entry, so this factor does not carry into another
			// size, and the clone keeps later stack changes out of the registered entry.
			if (myEntry.OptionPartArray.Count % 2 == 0)
				myEntry.ConversionFactor = -1;

			arrayOfCombination.Add(myEntry.Clone());
		}

		private static void ConvertOrArrayIntoRecords(ref ArrayList arrayOfCombination,
			ref DataTable collectedTable, int sourceIndex, string rootNest, string sourceOptString)
		{
			for (var j = 0; j < arrayOfCombination.Count; j++)
			{
				// Copies are taken from row sourceIndex after the first combination has rewritten
				// it, so they inherit its updated quantity before their own factor is applied.
				var row = collectedTable.Rows[sourceIndex];
				var thisCombination = arrayOfCombination[j] as OptionStringOrParser;
				if (thisCombination.CheckOptionStringForDuplicates())
				{
					var updatedOptionString = sourceOptString.Replace(rootNest, thisCombination.CreateOptionStringWithAnds());

					if (j == 0)
					{
						row["OptionString"] = updatedOptionString;
						row["Quantity"] = Convert.ToDouble(row["Quantity"]) * thisCombination.ConversionFactor;
					}
					else
					{
						var newRow = DataSetTools.CopyDataRow(ref collectedTable, row);
						newRow["OptionString"] = updatedOptionString;
						newRow["Quantity"] = Convert.ToDouble(newRow["Quantity"]) * thisCombination.ConversionFactor;
					}
				}
			}
		}

		/// <summary>
		/// Drops the parentheses of a group with no " OR "; a group with OR is returned unchanged.
		/// </summary>
		private static string ReduceRootNest(string rootNest)
		{
			var returnValue = rootNest;
			if (rootNest.IndexOf(" OR ") == -1)
			{
				returnValue = returnValue.Replace("(", "");
				returnValue = returnValue.Replace(")", "");
			}

			return returnValue;
		}

		/// <summary>
		/// Returns the first group whose "(" is followed by a ")" before any other "(", which is an
		/// innermost group, or the whole string when there is none. Example: in "X AND ((A OR B)
		/// AND C)" the "(" at index 6 is passed over because another "(" comes first, and "(A OR
		/// B)" is returned. A last "(" with no ")" after it makes the Substring length negative,
		/// which throws.
		/// </summary>
		private static string FindRootNest(string rootOptString)
		{
			var returnValue = rootOptString;

			for (var i = 0; i < rootOptString.Length; i++)
			{
				var parenLeftPos = rootOptString.IndexOf("(", i);
				if (parenLeftPos == -1)
					break;

				var nextLeftPos = rootOptString.IndexOf("(", parenLeftPos + 1);
				if (nextLeftPos < 0)
					nextLeftPos = 99999;

				var parenRightPos = rootOptString.IndexOf(")", parenLeftPos + 1);

				if (parenRightPos < nextLeftPos)
				{
					returnValue = rootOptString.Substring(parenLeftPos, parenRightPos + 1 - parenLeftPos);
					break;
				}
			}

			return returnValue;
		}

		private static void ReplaceANDJoiners(ref string updateNest, string replacer)
		{
			updateNest = updateNest.Replace(" AND ", replacer);
		}

		/// <summary>
		/// Splits on the separator, sorts the parts with the default string comparer and rejoins
		/// them with the same separator.
		/// </summary>
		private static void ReOrderNest(ref string updateNest, string replacer)
		{
			var splitter = replacer.ToCharArray();
			var nestarray = updateNest.Split(splitter);

			var nestlist = new ArrayList();
			for (var i = 0; i < nestarray.Length; i++)
			{
				nestlist.Add(nestarray[i]);
			}

			nestlist.Sort();

			var returnValue = "";
			for (var i = 0; i < nestlist.Count; i++)
			{
				returnValue = returnValue + nestlist[i];
				if (i < nestlist.Count - 1)
					returnValue = returnValue + replacer;
			}

			updateNest = returnValue;
		}

		/// <summary>
		/// Returns true as soon as an ObjectClass, SubPackages or SubComponents row refers to
		/// ruleID, checked in that order.
		/// </summary>
		public static bool IsCalcRuleBeingUsed(int ruleID)
		{
			var dv = new DataView(MasterData.MasterBOMDataSet.Tables["ObjectClass"])
			{
				RowFilter = string.Format("CalcRuleID = {0}", ruleID)
			};

			if (dv.Count > 0)
			{
				return true;
			}

			dv = new DataView(MasterData.MasterBOMDataSet.Tables["SubPackages"])
			{
				RowFilter = string.Format("CalcRuleID = {0}", ruleID)
			};

			if (dv.Count > 0)
			{
				return true;
			}

			dv = new DataView(MasterData.MasterBOMDataSet.Tables["SubComponents"])
			{
				RowFilter = string.Format("CalcRuleID = {0}", ruleID)
			};

			if (dv.Count > 0)
			{
				return true;
			}

			return false;
		}

		public static bool IsComponentBeingUsed(int componentId)
		{
			var dv = new DataView(MasterData.MasterBOMDataSet.Tables["SubComponents"])
			{
				RowFilter = "ComponentID = " + componentId
			};

			return dv.Count > 0;
		}

		/// <summary>
		/// A package counts as used when it appears in either column.
		/// </summary>
		public static bool IsPackageBeingUsed(int packageId)
		{
			var dv = new DataView(MasterData.MasterBOMDataSet.Tables["SubPackages"])
			{
				RowFilter = string.Format("PackageID = {0} OR MiniPackageID = {0}", packageId)
			};

			return dv.Count > 0;
		}

		public static bool IsOptionStringConditionUsed(int conditionId)
		{
			var dv = new DataView(MasterData.MasterBOMDataSet.Tables["SubPackages"])
			{
				RowFilter = string.Format("ConditionID = {0}", conditionId)
			};

			if (dv.Count > 0)
			{
				return true;
			}

			dv = new DataView(MasterData.MasterBOMDataSet.Tables["SubComponents"])
			{
				RowFilter = string.Format("ConditionID = {0}", conditionId)
			};

			if (dv.Count > 0)
			{
				return true;
			}

			return false;
		}

		/// <summary>
		/// Checks ActivityUse, then SubPackages, then SubComponents; the first hit returns true.
		/// </summary>
		public static bool IsBOMUseUsed(int bomUseId)
		{
			var dv = new DataView(MasterData.MasterBOMDataSet.Tables["ActivityUse"])
			{
				RowFilter = string.Format("BOMUseID = {0}", bomUseId)
			};

			if (dv.Count > 0)
			{
				return true;
			}

			dv = new DataView(MasterData.MasterBOMDataSet.Tables["SubPackages"])
			{
				RowFilter = string.Format("BOMUseID = {0}", bomUseId)
			};

			if (dv.Count > 0)
			{
				return true;
			}

			dv = new DataView(MasterData.MasterBOMDataSet.Tables["SubComponents"])
			{
				RowFilter = string.Format("BOMUseID = {0}", bomUseId)
			};

			if (dv.Count > 0)
			{
				return true;
			}

			return false;
		}

		/// <summary>
		/// Writes dsCollected as XML with its schema to a file of the same name in the user
		/// app-data folder, then moves that file onto the target path, so an existing target is
		/// deleted only after the write has succeeded. A relative name is placed under
		/// defaultFolder, missing folders are created, and failures return false with the message
		/// in errorMessage.
		/// </summary>
		public static bool ExportCollectedToXML(DataSet dsCollected, bool applySolve,
			string fullRawOutputXml, string defaultFolder, ref string errorMessage)
		{
			var returnValue = true;
			errorMessage = "";
			FileTools.RemoveInvalidFilePathCharacters(ref fullRawOutputXml);
			if (fullRawOutputXml.Length == 0)
			{
				errorMessage = "xml file name has (0) length.";
			}

			if (!Path.IsPathRooted(fullRawOutputXml))
			{
				fullRawOutputXml = Path.Combine(defaultFolder, fullRawOutputXml);
			}

			if (!FileTools.IsValidDirectoryPath(fullRawOutputXml))
			{
				returnValue = false;
				errorMessage = string.Format("Output folder '{0}' is not a valid format", fullRawOutputXml);
				return returnValue;
			}

			if (!Directory.Exists(Path.GetDirectoryName(fullRawOutputXml)))
			{
				Directory.CreateDirectory(Path.GetDirectoryName(fullRawOutputXml));
			}
			var internalDir = Definitions.DIR_PATH_BLACKPOINT_APPDATA_USER;
			var fullOutputFilePath = Path.Combine(internalDir, Path.GetFileName(fullRawOutputXml));
			try
			{
				if (File.Exists(fullOutputFilePath))
					File.Delete(fullOutputFilePath);


				// Working on a copy keeps the caller's data set intact when SolveOptions is left
				// out.
				var dsCollectForOutput = dsCollected.Copy();
				if (!applySolve && dsCollectForOutput.Tables.Contains("SolveOptions"))
				{
					dsCollectForOutput.Tables.Remove("SolveOptions");
				}
				dsCollectForOutput.WriteXml(fullOutputFilePath, XmlWriteMode.WriteSchema);

				if (File.Exists(fullRawOutputXml))
					File.Delete(fullRawOutputXml);
				File.Move(fullOutputFilePath, fullRawOutputXml);
			}
			catch (Exception ex)
			{
				// ex.ToString includes the exception type, message and stack trace.
				errorMessage = ex.ToString();
				returnValue = false;
			}

			return returnValue;
		}

		#region "Nested Classes"

		/// <summary>
		/// RolloutOptimization calls ProgressSetValues to set a range, StepProgressWithLabel for
		/// stage names, StepProgress once per reduced row and SetLabel once per component.
		/// </summary>
		public delegate void ProgressSetValues(int value, int max);

		public delegate void SetLabel(string label);

		public delegate void StepProgress();

		public delegate void StepProgressWithLabel(string label);

		#endregion
	}
}
