/*
 * Extension methods for exporting an XtraReport to a file, filling its parameters from a rollout,
 * and reading rows and counts from a GridView over a DataView. SaveReport picks the export method
 * from the file extension through GetReportFormat. SetSheetName stores a name in one static field
 * that every later XLS or XLSX export on any report uses until it is set again.
 * SetRolloutDataSource binds the rollout data first and then writes the fixed-name parameters,
 * followed by the project-property parameters.
 */
using System;
using System.Data;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraReports.UI;
using LANROTROBlackpointGeneral;
using CynoVia.Tools.UIExtensions;
using SyneTo.BOM;
using VelnoVex.BOM;

namespace CynoVia.Tools.UIExtensions
{
	public static class DevExpressReportExtensions
	{
		private static string _sheetName;

		public static void SetSheetName(this XtraReport report, string sheetName)
		{
			_sheetName = sheetName;
		}

		public static bool SaveReport(this XtraReport report, string fullFilePath)
		{
			var format = GetReportFormat(fullFilePath);

			// Returns false without writing anything when the extension is not recognized.
			return SaveReport(report, fullFilePath, format);
		}

		private static bool SaveReport(XtraReport report, string fullPath, ReportFormat format)
		{
			var returnResult = true;

			try
			{
				switch (format)
				{
					case ReportFormat.CSV:
						report.ExportToCsv(fullPath);
						break;
					case ReportFormat.DOCX:
						report.ExportToDocx(fullPath);
						break;
					case ReportFormat.HTML:
						report.ExportToHtml(fullPath);
						break;
					case ReportFormat.MHT:
						report.ExportToMht(fullPath);
						break;
					case ReportFormat.PDF:
						report.ExportToPdf(fullPath);
						break;
					case ReportFormat.TXT:
						report.ExportToText(fullPath);
						break;
					case ReportFormat.XLS:
						// An empty or null stored name leaves the report's own sheet name
						// unchanged.
						if (!string.IsNullOrEmpty(_sheetName))
						{
							report.ExportOptions.Xls.SheetName = _sheetName;
						}
						report.ExportToXls(fullPath);
						break;
					case ReportFormat.XLSX:
						if (!string.IsNullOrEmpty(_sheetName))
						{
							report.ExportOptions.Xlsx.SheetName = _sheetName;
						}
						report.ExportToXlsx(fullPath);
						break;
					case ReportFormat.UNKNOWN:
						returnResult = false;
						break;
				}
			}
			catch (Exception)
			{
				returnResult = false;
				// The export exception is rethrown, so callers see the failure rather than a false
				// result.
				throw;
			}

			return returnResult;
		}

		private static ReportFormat GetReportFormat(string fullFilePath)
		{
			var format = ReportFormat.UNKNOWN;

			// Lower-casing makes ".PDF" and ".pdf" match alike. A path with no extension gives "",
			// which stays UNKNOWN.
			var ext = System.IO.Path.GetExtension(fullFilePath).ToLower();

			switch (ext)
			{
				case ".csv":
					format = ReportFormat.CSV;
					break;
				case ".docx":
					format = ReportFormat.DOCX;
					break;
				case ".htm":
				case ".html":
					format = ReportFormat.HTML;
					break;
				case ".mht":
					format = ReportFormat.MHT;
					break;
				case ".pdf":
					format = ReportFormat.PDF;
					break;
				case ".txt":
					format = ReportFormat.TXT;
					break;
				case ".xls":
					format = ReportFormat.XLS;
					break;
				case ".xlsx":
					format = ReportFormat.XLSX;
					break;
			}

			return format;
		}

		public static void SetRolloutDataSource(this XtraReport report, RolloutBOM rollout)
		{
			report.DataSource = rollout.GenerateDataForReport();
			// The data source is set before the parameters are filled.
			report.DataMember = "DataMember";

			AddReportParameters(ref report, rollout);
		}

		private static void AddReportParameters(ref XtraReport report, RolloutBOM rollout)
		{
			// Project properties are applied second, so one whose key matches a fixed parameter
			// name overwrites that value.
			AddDirectParameters(ref report, rollout);
			AddProjectParameters(ref report, rollout);
		}

		private static void AddDirectParameters(ref XtraReport report, RolloutBOM rollout)
		{
			var collectedObjs = rollout.CollectedObjects;
			var businessUnit = new BusinessUnit(
				VelnoVex.Tools.BusinessUnitTools.GetActiveBusinessUnit());

			// Each parameter is filled only if the report defines it under this exact name.
			var projectNameParm = report.Parameters["ProjectName"];
			if (projectNameParm != null)
			{
				projectNameParm.Value = collectedObjs.ProjectName;
			}

			var buNameParm = report.Parameters["BusinessUnitName"];
			if (buNameParm != null)
			{
				buNameParm.Value = businessUnit.Name;
			}

			var buIDParm = report.Parameters["BusinessUnitId"];
			if (buIDParm != null)
			{
				// The ID is passed as a string.
				buIDParm.Value = Convert.ToString(businessUnit.BusinessUnitID);
			}

			var associatedModelParameter = report.Parameters["MELVOFEN_ASSOCIATED_MODEL_ID"];
			if (associatedModelParameter != null)
			{
				associatedModelParameter.Value = VelnoVex.Settings.GeneralSettings.GetProjectSettingValue( Definitions.ProjectSettingsKey.MELVOFEN_ASSOCIATED_MODEL_ID );
			}
		}

		private static void AddProjectParameters(ref XtraReport report, RolloutBOM rollout)
		{
			foreach (var kvp in rollout.CollectedObjects.ProjectProperties)
			{
				// If no parameter has the key as its name, the first parameter whose Description
				// equals the key, case-sensitively, gets the value. Otherwise the key is skipped.
				var parameter = report.Parameters[kvp.Key];
				if (parameter != null)
				{
					parameter.Value = kvp.Value.Value;
				}
				else
				{
					foreach (var parm in report.Parameters)
					{
						if (parm.Description.Equals(kvp.Key))
						{
							parm.Value = kvp.Value.Value;
							break;
						}
					}
				}
			}
		}

		public enum ReportFormat
		{
			CSV,
			DOCX,
			HTML,
			MHT,
			PDF,
			TXT,
			XLS,
			XLSX,
			UNKNOWN
		}
	}

	public static class DevExpressGridViewExtensions
	{
		public static DataTable GetFilteredTable(this GridView gv)
		{
			// If the source is not a DataView with a table, an empty table with no columns is
			// returned.
			var dt = new DataTable();

			if (!(gv.DataSource is DataView))
			{
				return dt;
			}

			var dataSourceView = (DataView)gv.DataSource;
			if (dataSourceView.Table == null)
			{
				return dt;
			}

			// Clone copies only the schema. The loop then imports the rows the view currently
			// reports as data rows.
			dt = dataSourceView.Table.Clone();

			for (var i = 0; i < gv.DataRowCount; i++)
			{
				dt.ImportRow(gv.GetDataRow(i));
			}

			return dt;
		}

		/// <summary>
		/// Returns the number of rows in the dataview and the number of rows in the table object
		/// </summary>
		/// <param name="gridView"></param>
		/// <param name="filteredRowCount">Returns the number of rows in the dataview</param>
		/// <param name="totalRows">Returns the number of rows in the table object</param>
		public static void CountRowFromDataSource(this GridView gridView, out int filteredRowCount, out int totalRows)
		{

			// Make sure the dataSource can be converted to a datatable
			if (!(gridView.DataSource is DataView) || !(((DataView)gridView.DataSource).Table != null))
			{
				filteredRowCount = totalRows = 0;
				return;
			}

			var dataTable = ((DataView)gridView.DataSource).Table;

			// These values are the results when no filter is active.
			filteredRowCount = gridView.DataRowCount;
			totalRows = dataTable.Rows.Count;

			// Recounting happens only when a filter exists, is enabled and has a non-empty
			// expression.
			if (!(gridView.ActiveFilter != null) || !gridView.ActiveFilterEnabled
			    || !(gridView.ActiveFilter.Expression != ""))
			{
				return;
			}

			var dv = new DataView(dataTable);

			try
			{
				// If the criteria cannot be converted, RowFilter stays unset, so dv.Count counts
				// all current rows of the table.
				dv.RowFilter = DevExpress.Data.Filtering.CriteriaToWhereClauseHelper
					.GetDataSetWhere(gridView.ActiveFilterCriteria);
			}
			catch
			{
				// ignored
			}

			filteredRowCount = dv.Count;
		}
	}
}
