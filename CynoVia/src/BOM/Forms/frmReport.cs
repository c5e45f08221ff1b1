/*
 * Builds a material report for a rollout by joining the rollout's tables with master data and
 * binding them as five named data sources to a local RDLC report in a ReportViewer. All setup
 * happens during construction: BuildReport creates the controls, fills a DataSet, and, when the
 * report format file exists, loads the report, sets its parameters, refreshes it and writes a PDF
 * copy to an Output folder. The Load handler refreshes the viewer again. SaveReport renders the
 * loaded report in a format the caller chooses to a given file. Failures in parameter setting, PDF
 * saving and SaveReport are logged through SBErrorLog and not rethrown.
 */
namespace CynoVia.BOM.Forms
{
    #region Using Directives
    using System;
    using System.IO;
    using System.Data;
    using System.ComponentModel;
    using System.Windows.Forms;
    using LANROTROBlackpointGeneral;
    using LANROTROBlackpointGeneral.ErrorControls;
    using VelnoVex;
    using VelnoVex.BOM;
    using VelnoVex.Tools;
    using DevExpress.XtraEditors;
    using VelnoVex.ErrorControls;
    using System.Diagnostics;
    using Microsoft.Reporting.WinForms;
    using SyneTo.BOM;
    #endregion        
    public partial class frmReport: Form
    {
        #region Local Variables

        private RolloutBOM _rollout;
        /// <summary>
        /// Supplies ProjectName for the report parameter and the PDF file name, and
        /// ProjectRootDirectory for the output folder; BuildReport sets it from
        /// rollout.CollectedObjects.
        /// </summary>
        private CollectedMaterials _collectedMats;
        #endregion

        #region Constructor and Events

        /// <summary>
        /// Takes the report definition path from the MAIN_REPORT_FORMAT general setting.
        /// </summary>
        public frmReport(
            RolloutBOM rollout,
            CollectedMaterials collectedMats)
        {
            string reportFormatFile = VelnoVex.Settings.GeneralSettings.GetValue("MAIN_REPORT_FORMAT");
            _collectedMats = collectedMats;
            BuildReport(rollout, reportFormatFile);
        }

        /// <summary>
        /// Uses the report definition path given by the caller.
        /// </summary>
        public frmReport(RolloutBOM rollout, CollectedMaterials collectedMats, string reportFormatFile)
        {
            BuildReport(rollout, reportFormatFile);
        }

        private void BuildReport(RolloutBOM rollout, string reportFormatFile)
        {
            _collectedMats = rollout.CollectedObjects;

            DataTable dt = rollout.RolloutDataTable;
            DataTable dtb = rollout.BoardsDataTable;
            DataTable dtbp = rollout.BoardPartsDataTable;

            // Neither constructor calls InitializeComponent itself, so this call creates
            // reportViewer1; it has to come before any use of the viewer below.
            InitializeComponent();
            
            // do report formating here.
            DataTable htmlDT = LANROTROBlackpointGeneral.DatabaseTools.DataTableJoin(LANROTROBlackpointGeneral.DatabaseTools.DataTableJoin(dt, MasterData.MasterBOMDataSet.Tables["Category"], "Category", "Category"), MasterData.MasterBOMDataSet.Tables["Activity"], "Activity", "Activity");
            // Boards are joined to board parts on BoardID, then to the Activity master table, then
            // to Components on ComponentID, giving one table for the cut list.
            DataTable dtLumberCutList = LANROTROBlackpointGeneral.DatabaseTools.DataTableJoin(
                LANROTROBlackpointGeneral.DatabaseTools.DataTableJoin(
                    LANROTROBlackpointGeneral.DatabaseTools.DataTableJoin(dtb, dtbp, "BoardID", "BoardID"),
                    MasterData.MasterBOMDataSet.Tables["Activity"], "Activity", "Activity"),
                MasterData.MasterBOMDataSet.Tables["Components"], "ComponentID", "ComponentID");

            #region Testing the report spec

            DataSet ds = new DataSet("dsCollected");
            // Copy gives a table that belongs to no DataSet, so it can be added to ds and renamed
            // without touching htmlDT.
            DataTable dt1 = htmlDT.Copy();
            dt1.TableName = "dtCollected";
            ds.Tables.Add(dt1);

            // Making a table for the user defined option groups (not always, never, solve/elev)
            DataTable dtOpts = new DataTable("dtSolvedOptions");
            // When SolveOptions is absent, dtOpts stays an empty table with no columns, so the
            // SolvedOptions source has no rows.
            DataTable dtOptsSolveResults = MasterData.MasterOptionsDataSet.Tables["SolveOptions"];
            if (dtOptsSolveResults != null)
            {
                // Clone copies the schema, including any primary key, with no rows; imported rows
                // then take this SolveOptions schema.
                dtOpts = MasterData.MasterOptionsDataSet.Tables["SolveOptions"].Clone();
                dtOpts.TableName = "dtSolvedOptions";
            }

            DataTable dtMOOrig = MasterData.GetDataTable("MasterOptions");
            for (int i = 0; i < dtMOOrig.Rows.Count; i++)
            {
                // Skips the fixed groups always, never, solve/elev and master set, so only
                // user-defined groups are listed even when they were solved.
                if (!dtMOOrig.Rows[i]["OptionName"].ToString().Equals(Definitions.OPTNAME_ALWAYS) &&
                    !dtMOOrig.Rows[i]["OptionName"].ToString().Equals(Definitions.OPTNAME_SOLVE_ELEV) &&
                    !dtMOOrig.Rows[i]["OptionName"].ToString().Equals(Definitions.OPTNAME_MASTERSET) &&
                    !dtMOOrig.Rows[i]["OptionName"].ToString().Equals(Definitions.OPTNAME_NEVER))
                {
                    string no = dtMOOrig.Rows[i]["OptionName"].ToString();
                    // Rows.Find looks the name up by primary key, so SolveOptions needs a key on
                    // the option name; for example, a user option named in both tables is
                    // imported, while one missing from SolveOptions is left out.
                    if (dtOptsSolveResults != null && dtOptsSolveResults.Rows.Find(no) != null)
                    {
                        DataRow dr = dtMOOrig.Rows[i];
                        // row is found in the solve options. 
                        // import into the new table.
                        dtOpts.ImportRow(dr);
                    }
                }
            }

            ds.Tables.Add(dtOpts);

            // test for lumber cut list
            dtLumberCutList.TableName = "dtLumberCutList";
            ds.Tables.Add(dtLumberCutList);

            // test for boards and board parts
            DataTable dtBoards;
            DataTable dtBoardParts;

            // A table can belong to only one DataSet, so the rollout's tables are copied before
            // they are renamed and added.
            dtBoards = dtb.Copy();
            dtBoardParts = dtbp.Copy();
            dtBoards.TableName = "dtBoards";
            dtBoardParts.TableName = "dtBoardParts";
            ds.Tables.Add(dtBoards);
            ds.Tables.Add(dtBoardParts);
            
            #endregion

            // These names must match the dataset names declared in the RDLC file, or the report
            // cannot find its data.
            ReportDataSource rds = new ReportDataSource("BOMCollected", ds.Tables["dtCollected"]);
            ReportDataSource rds2 = new ReportDataSource("SolvedOptions", ds.Tables["dtSolvedOptions"]);
            ReportDataSource rds3 = new ReportDataSource("LumberCutList", ds.Tables["dtLumberCutList"]);
            ReportDataSource rds4 = new ReportDataSource("Boards", ds.Tables["dtBoards"]);
            ReportDataSource rds5 = new ReportDataSource("BoardParts", ds.Tables["dtBoardParts"]);

            // When the file does not exist, the viewer is left empty, no PDF is written and no
            // error is logged.
            if (File.Exists(reportFormatFile))
            {
                // Reset clears any earlier report state before the path and sources are set.
                reportViewer1.Reset();
                reportViewer1.ProcessingMode = ProcessingMode.Local;
                reportViewer1.LocalReport.ReportPath = reportFormatFile;
                reportViewer1.LocalReport.DataSources.Add(rds);
                reportViewer1.LocalReport.DataSources.Add(rds2);
                reportViewer1.LocalReport.DataSources.Add(rds3);
                reportViewer1.LocalReport.DataSources.Add(rds4);
                reportViewer1.LocalReport.DataSources.Add(rds5);

                string prname = _collectedMats.ProjectName;
                // SetParameters throws if the report does not declare all three of these
                // parameters; the error is logged and the report is still refreshed and saved.
                ReportParameter[] @params = new ReportParameter[3];
                @params[0] = new ReportParameter("ProjectName", Convert.ToString(prname));


                BusinessUnit bu = new BusinessUnit(BusinessUnitTools.GetActiveBusinessUnit());
                @params[1] = new ReportParameter("BusinessUnitName", bu.Name);
                @params[2] = new ReportParameter("BusinessUnitId", Convert.ToString(bu.BusinessUnitID));

                try
                {
                    reportViewer1.LocalReport.SetParameters(@params);
                }
                catch (Exception ex)
                {
                    SBErrorLog.CreateEntryAndNotify(eErrorType.Error, "MATERIAL REPORT", "PARAMETERS"
                                , "Problem with parameters in material report, most likely some are missing in the report.",
                                    ex.ToString());
                }

                reportViewer1.RefreshReport();
                reportViewer1.Dock = DockStyle.Fill;

                #region saving the pdf file.

                try
                {
                    // Output folder is ProjectRootDirectory\Output, or SAPPHIREBuild\Output under
                    // the user's Documents folder when the project has no root directory.
                    string fullFilePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "SAPPHIREBuild");
                    if (!String.IsNullOrEmpty(_collectedMats.ProjectRootDirectory))
                    {
                        fullFilePath = _collectedMats.ProjectRootDirectory;
                    }
                    fullFilePath = Path.Combine(fullFilePath, "Output");

                    // CreateDirectory does nothing when the folder already exists.
                    Directory.CreateDirectory(fullFilePath);

                    Warning[] warnings;
                    string[] streamids;
                    string mimeType;
                    string encoding;
                    string extension;

                    byte[] bytes = reportViewer1.LocalReport.Render("PDF", null, out mimeType, out encoding, out extension, out streamids, out warnings);

                    // For a format file named Main.rdlc and a project named Proj, this gives Main
                    // and then the file Proj-Main-BOM.pdf.
                    string rptFormat = new FileInfo(reportFormatFile).Name.Replace(".rdlc", "");

                    fullFilePath = Path.Combine(fullFilePath, string.Format("{0}-{1}-BOM.pdf", prname, rptFormat));

                    // FileMode.Create overwrites an earlier PDF of the same name.
                    FileStream fs = new FileStream(fullFilePath, FileMode.Create);
                    fs.Write(bytes, 0, bytes.Length);
                    fs.Close();
                }
                catch (Exception ex)
                {
                    SBErrorLog.CreateEntryAndNotify(eErrorType.Error, "FORM REPORT", "MATERIAL REPORT", ex.Message);
                }

                #endregion
            }
        }

        private void frmReport_Load(object sender, EventArgs e)
        {
            // Refreshes again once the form is shown, since the refresh in BuildReport runs before
            // the form is loaded.
            reportViewer1.RefreshReport();
        }

        #endregion

        #region Public Methods and Properties

        /// <summary>
        /// reportType is a LocalReport render format name such as PDF; returns true once the file
        /// is written and false after logging any failure in rendering or writing.
        /// </summary>
        public Boolean SaveReport(string reportType, string fullFileName)
        {
            Boolean retValue = true;

            try
            {
                reportViewer1.RefreshReport();

                Warning[] warnings;
                string[] streamids;
                string mimeType;
                string encoding;
                string extension;

                byte[] bytes = reportViewer1.LocalReport.Render(reportType, null, out mimeType, out encoding, out extension, out streamids, out warnings);

                // FileMode.Create replaces an existing file at fullFileName.
                using (System.IO.FileStream fs = new System.IO.FileStream(fullFileName, System.IO.FileMode.Create))
                {
                    fs.Write(bytes, 0, bytes.Length);
                    fs.Close(); 
                }

            }
            catch (Exception ex)
            {
                retValue = false;
                SBErrorLog.CreateEntryAndNotify(eErrorType.unhandledException, "COLLECT", "EXPORT BOM REPORT", "creating and writting file to disk", ex.ToString());
            }

            return retValue;
        }

        #endregion
    }
}
