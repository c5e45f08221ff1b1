/*
 * Runs a rollout optimization on a copy of the rollout table and then writes the 411 and 231 Excel
 * workbooks from the result. WriteMelvofenOutputFiles drives the flow: it copies the table,
 * optimizes the copy behind a progress dialog, builds the option-string data, and hands that data
 * to both workbook generators. GenerateBomUseDataFromRollout finds each distinct OptionString /
 * business-unit pair, sends the pairs to the database service in batches to get their ids, and
 * attaches business-unit names. The two static fields are set inside WriteMelvofenOutputFiles and
 * read by UpdateStatus and GenerateBomUseDataFromRollout, so those two methods only work during
 * that call.
 */
using LANROTROBlackpointGeneral.Melvofen;
using CynoVia.Melvofen.MelvofenExcel;
using CynoVia.Toolbox.Forms;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace CynoVia.Melvofen
{
    using LANROTROBlackpointGeneral.ErrorControls;
    using LANROTROBlackpointGeneral.Tools;
    using SyneTo.Tools;
    using VelnoVex.ErrorControls;
    using VelnoVex.Tools;
    using LANROTRODatabaseWrapper;
    using LANROTRODatabaseWrapper.BlackpointWebService;

    public static class MelvofenExcelTools
    {
        /// <summary>
        /// Progress dialog shared by UpdateStatus and GenerateBomUseDataFromRollout; it exists only
        /// between its creation and disposal inside WriteMelvofenOutputFiles.
        /// </summary>
        private static frmProgress _progressForm;
        /// <summary>
        /// Working copy of the rollout; it is set at the start of WriteMelvofenOutputFiles and set
        /// back to null once the 231 workbook is written.
        /// </summary>
        private static DataTable _adjustedRolloutTable;

        /// <summary>
        /// Writes out the melvofen 411 and 231 sheets to file.
        /// </summary>
        public static bool WriteMelvofenOutputFiles(string outputFolder, DataTable orignalRolloutTable, string projectName)
        {
            bool genDebug = false;
            RolloutOptimizationLog optLog = new RolloutOptimizationLog();
            // The debug prompt is offered only when every rollout row shares one ComponentId.
            if (CheckIfDebugIsAllowed(orignalRolloutTable))
            {
                if (MessageBox.Show("Create Debug Report?", "Debug Report", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                {
                    genDebug = true;
                }
            }

            // Excel is checked before any optimization work; without it the error is logged and
            // the method returns false.
            if (!ExcelTools.IsExcelInstalled)
            {
                SBErrorLog.CreateEntryAndNotify(eErrorType.Error, "MelvofenExcel", "WriteMelvofenOutputFiles", "Excel is not installed on this machine. Failed to Generate 231/411 Excel File.");
                return false;
            }

            // Only the copy is optimized, so the caller's table is left unchanged; columns are
            // made writable so the optimization can write into columns that were read-only in the
            // source.
            _adjustedRolloutTable = orignalRolloutTable.Copy();
            foreach (DataColumn col in _adjustedRolloutTable.Columns)
            {
                col.ReadOnly = false;
            }            

            using (frmProgress opProgress = new frmProgress(1, 1000, "Optimizing..."))
            {
                opProgress.Show();
                // The table goes by ref, so the optimization may swap in another table; the four
                // delegates route its progress and label updates to opProgress, and the returned
                // log feeds the debug report.
                optLog = MaterialTools.RolloutOptimization(ref _adjustedRolloutTable, true, genDebug, new MaterialTools.ProgressSetValues(opProgress.SetValues), new MaterialTools.StepProgressWithLabel(opProgress.PerformStep), new MaterialTools.StepProgress(opProgress.PerformStep), new MaterialTools.SetLabel(opProgress.SetLabel));
                opProgress.Close();
            }

            _progressForm = new frmProgress(1, _adjustedRolloutTable.Rows.Count, "Compiling Material Data for 411 Excel files...");
            _progressForm.Show();

            // Both generators take this list, so it must be built before either of them runs.
            List<BomUseOptionStringData> bomData = GenerateBomUseDataFromRollout();

            MelvofenExcel411 excel411 = new MelvofenExcel411(outputFolder, bomData, projectName);
            // Generator progress events are forwarded through UpdateStatus to _progressForm.
            excel411.OnUpdateStatus += UpdateStatus;
            excel411.Generate411ExcelFile();

            MelvofenExcel231 excel231 = new MelvofenExcel231(outputFolder, _adjustedRolloutTable, bomData, projectName);
            excel231.OnUpdateStatus += UpdateStatus;
            // The method's result comes only from the 231 generation; the 411 call's outcome is
            // not checked.
            bool genSuccess = excel231.Generate231ExcelFile();
            _adjustedRolloutTable = null;

            _progressForm.Close();
            _progressForm.Dispose();

            // In debug mode the report preview opens modally, and only after it closes are both
            // workbooks opened with their associated application.
            if (genDebug)
            {
                CreateOptimizationReport(optLog);
                System.Diagnostics.Process.Start(excel411.FullFileName);
                System.Diagnostics.Process.Start(excel231.FullFileName);
            }

            return genSuccess;
        }

        private static void CreateOptimizationReport(RolloutOptimizationLog optLog)
        {
           CynoVia.BOM.Forms.OptimizationReport optReport = new CynoVia.BOM.Forms.OptimizationReport(optLog);
            DevExpress.XtraPrinting.PrintTool tool = new DevExpress.XtraReports.UI.ReportPrintTool(optReport);            
            tool.ShowPreviewDialog();            
        }

        //only Generate the debug report when one program has been rolled out
        private static bool CheckIfDebugIsAllowed(DataTable orignalRolloutTable)
        {
            // ComponentId must hold non-null ints, since Field<int> throws otherwise; e.g. values
            // 7,7,7 give one distinct id and true, 7,8 give false, and an empty table gives 0 and
            // false.
            return orignalRolloutTable.AsEnumerable().Select(r => r.Field<int>("ComponentId")).Distinct().Count() == 1;

        }

        private static void UpdateStatus(object sender, CynoVia.Events.ProgressEventArgs e)
        {
            _progressForm.SetValues(e.Value, e.MaxNumber, e.Status);
        }

        private static List<BomUseOptionStringData> GenerateBomUseDataFromRollout()
        {
            List<BomUseOptionStringDataComposite> distinctOptionStringBusineUnitIds = new List<BomUseOptionStringDataComposite>();
            List<BomUseOptionStringData> bomUseOptionStringData = new List<BomUseOptionStringData>();
            _progressForm.SetValues(0, _adjustedRolloutTable.Rows.Count, "evaluating optionstrings and business units....");
            // The root id is fetched once and stands in for null and zero business units.
            int rootBusinessUnitId = VelnoVex.Tools.BusinessUnitTools.GetRootBusinessUnit().BusinessUnitID;

            //build a list of distinct OptionString / Business Unit combinations; null business units come in as 0
           
            foreach (DataRow dr in _adjustedRolloutTable.Rows)
            {
                try
                {
                    _progressForm.PerformStep();
                }
                catch { }

                BomUseOptionStringDataComposite cmp = new BomUseOptionStringDataComposite();
                cmp.OptionString = dr["OptionString"].ToString();
                // E.g. DBNull becomes the root id, 0 becomes the root id, and 5 stays 5.
                if (!dr["BusinessUnitId"].Equals(DBNull.Value))
                {
                    cmp.BusinessUnitId = Convert.ToInt32(dr["BusinessUnitId"]);
                    if (cmp.BusinessUnitId == 0)
                    {
                        cmp.BusinessUnitId = rootBusinessUnitId;
                    }
                }
                else
                {
                    cmp.BusinessUnitId = rootBusinessUnitId;
                }

                //add any unique options to the list
                if (!distinctOptionStringBusineUnitIds.Any(n => n.OptionString == cmp.OptionString && n.BusinessUnitId == cmp.BusinessUnitId))
                {
                    distinctOptionStringBusineUnitIds.Add(cmp);
                }
            }

            //update the list with the entityframework id's
            VelnoVex.EntityFramework.BusinessUnitsBC businessUnitsBC = new VelnoVex.EntityFramework.BusinessUnitsBC();

            _progressForm.SetValues(0, distinctOptionStringBusineUnitIds.Count, "setting the correct Id for the optionstring - business unit combination.. ");
            try { _progressForm.PerformStep(); } catch { }
            List<BomUseOptionStringDataComposite> processedOptionString = new List<BomUseOptionStringDataComposite>();

            var stepSize = 500;
            var start = 0;
            var end = start;
            // Batches of 500; e.g. 1200 pairs send ranges of 500, 500 and 200; with no pairs the
            // loop is skipped and an empty list is returned.
            while (start < distinctOptionStringBusineUnitIds.Count)
            {
                end += stepSize;
                if (end > distinctOptionStringBusineUnitIds.Count)
                {
                    end = distinctOptionStringBusineUnitIds.Count;
                }
                // The service returns composites with Id filled in; they are added in the order it
                // returns them, so the output holds whatever the service sends back.
                var updated = DatabaseServiceWrapper.UpdateBOMUseOptionStringsData(distinctOptionStringBusineUnitIds.GetRange(start, end - start));

                foreach (var update in updated)
                {
                    processedOptionString.Add(update);
                }

                start = end;
                // The bar is set one short of the processed count and then stepped.
                _progressForm.SetValues(end - 1, distinctOptionStringBusineUnitIds.Count);

                try
                {
                    _progressForm.PerformStep();
                }
                catch
                {
                }
            }

            //convert the data to the format that is used by the MelvofenExcel
            _progressForm.SetValues(0, processedOptionString.Count, string.Format("formating the data...", processedOptionString.Count));
            businessUnitsBC.ReadAll();
            // The unit list is fetched once and searched per row by comparing BL with the id
            // written as a decimal string.
            List<VelnoVex.Melvofen.MelvofenObjects.BusinessUnit> busUnitList = VelnoVex.Melvofen.MelvofenAPI.GetBusinessUnitList();
            foreach (BomUseOptionStringDataComposite rd in processedOptionString)
            {

                try
                {
                    _progressForm.PerformStep();
                }
                catch
                {
                }

                BomUseOptionStringData newRD = new BomUseOptionStringData()
                {
                    Id = rd.Id,
                    OptionString = rd.OptionString,
                    BusinessUnitId = rd.BusinessUnitId,
                    BusinessUnit = ""
                };

                // Ids below 1 fall back to the root business unit id.
                if (newRD.BusinessUnitId < 1)
                {
                    newRD.BusinessUnitId = VelnoVex.Tools.BusinessUnitTools.GetRootBusinessUnit().BusinessUnitID;
                }

                // E.g. id 12 matches an entry whose BL is "12" and takes its BUnitID; with no
                // match the name comes from GetBusinessUnitName; if even the root id is below 1,
                // BusinessUnit stays "".
                if (newRD.BusinessUnitId > 0)
                {
                    var businessUnit = busUnitList.Find(x => x.BL == newRD.BusinessUnitId.ToString());
                    if (businessUnit != null)
                    {
                        newRD.BusinessUnit = businessUnit.BUnitID;
                    }
                    else
                    {
                        newRD.BusinessUnit = VelnoVex.Tools.BusinessUnitTools.GetBusinessUnitName(newRD.BusinessUnitId);
                    }
                }
                bomUseOptionStringData.Add(newRD);
            }
            return bomUseOptionStringData;
        }
    }
}
