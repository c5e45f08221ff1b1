/*
 * Builds an HTML material-calculation report for a bill of materials rollout and shows it in an
 * embedded browser. Construction asks for an output file, writes the page through one StreamWriter
 * passed down the chain CreateHTMLDoc, CreateHeader, CreateCategories, CreateComponents and
 * CreateSingleComponents, then points the browser at the file. For each component row it builds a
 * chain of calc items, from the subcomponent up through its enclosing packages. It fills collected
 * object values into each item's formula, evaluates it and carries the result forward as a running
 * quantity. CreateHeader must run before the component sections because it sets
 * activeBusinessUnit, which the business-unit check reads. CreateImages relies on the image paths
 * that CreateForm has already moved into the report folder.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using System.IO;
using System.Text.RegularExpressions;
using System.Reflection;
using System.Drawing;

using LANROTROBlackpointGeneral;
using VelnoVex;
using VelnoVex.ErrorControls;
using SyneTo;

using CynoVia.Toolbox.Forms;
using CynoVia.Tools;
using LANROTROBlackpointGeneral.Tools;
using LANROTROBlackpointGeneral.Tools.Extensions;

namespace CynoVia.BOM.Forms
{
    /// <summary>
    /// Form whose only control is a docked WebBrowser; all the work happens in the constructor, so
    /// once construction returns the report exists or IsCancel is true.
    /// </summary>
    public class frmBOMCalcs : System.Windows.Forms.Form
    {
        /// <summary>
        /// Collected model data: its CollectedDataSet supplies parent values for Column@Table
        /// tokens, CollectOptions decides whether option conditions enter the formulas, and
        /// ProjectName appears in the header.
        /// </summary>
        public SyneTo.BOM.CollectedMaterials CollectedMats;
        /// <summary>
        /// Rollout whose RolloutDataTable drives the categories, activities and component rows; its
        /// CollectedObjects data set holds the rows each component was collected from.
        /// </summary>
        public SyneTo.BOM.RolloutBOM Rollout;
        /// <summary>
        /// Set by CreateHeader from the active business unit ID and read in CreateSingleComponents,
        /// so it stays null until the header has been written.
        /// </summary>
        public VelnoVex.BOM.BusinessUnit activeBusinessUnit;
        /// <summary>
        /// Default location only; CreateForm replaces it with the user's choice before anything is
        /// written.
        /// </summary>
        public string ReportFile = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles) + @"\Dallenor\Reports\BOMcalcs.htm";
        /// <summary>
        /// Bare file names until CreateForm combines them with the report's folder; the HTML then
        /// uses these full paths as image sources, and CreateImages writes the files there.
        /// </summary>
        public string BlackpointImage = "BlackpointLogo.png";
        public string PackageImage = "Package.bmp";
        public string ComponentImage = "Component.bmp";

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.WebBrowser webBrowser1;

        /// <summary>
        /// Set true when the user cancels the file dialog or report creation throws; nothing in
        /// this class sets it back to false.
        /// </summary>
        private bool _isCancel = false;
        public bool IsCancel
        {
          get
          {
            return _isCancel;
          }
          set
          {
            _isCancel = value;
          }
        }

        /// <summary>
        /// Progress window shown while the report is generated and disposed at the end of
        /// CreateHTMLDoc.
        /// </summary>
        private CynoVia.Toolbox.Forms.frmProgress progressBar = new CynoVia.Toolbox.Forms.frmProgress();

        /// <summary>
        /// Stores the data before calling CreateForm, because report generation reads Rollout and
        /// CollectedMats straight away.
        /// </summary>
        public frmBOMCalcs(SyneTo.BOM.RolloutBOM rollout, SyneTo.BOM.CollectedMaterials collectedMats)
        {
            this.Rollout = rollout;
            this.CollectedMats = collectedMats;
            this.CreateForm();
        }//frmBOMCalcs(constructor)

        /// <summary>
        /// Initializes the controls, asks for the output path, writes the whole report, then loads
        /// it into the browser. An empty path or any exception ends the method with IsCancel true;
        /// exceptions go to the error log with a notification rather than being rethrown.
        /// </summary>
        public void CreateForm()
        {
            InitializeComponent();

            try
            {
                // Default suggestion for the save dialog, placed in the user's application-data
                // folder.
                string initFileName = System.IO.Path.Combine(Definitions.DIR_PATH_BLACKPOINT_APPDATA_USER, "CalcReportOutput.htm");
                this.ReportFile = UITools.GetFileName(false, "Calc Report Files (*.htm)|*.htm", "help", "Calc Report File", initFileName);
                // An empty result is treated as a cancelled dialog, so no file is created and no
                // images are written.
                if (string.IsNullOrEmpty(this.ReportFile))
                {
                    this._isCancel = true;
                    return;
                }

                // Get the path of the .htm file so that images can be placed there.
                string dir1 = System.IO.Path.GetDirectoryName(this.ReportFile);
                this.BlackpointImage = System.IO.Path.Combine(dir1, this.BlackpointImage);
                this.PackageImage = System.IO.Path.Combine(dir1, this.PackageImage);
                this.ComponentImage = System.IO.Path.Combine(dir1, this.ComponentImage);

                string dir2 = System.IO.Directory.GetDirectoryRoot(this.ReportFile);
                if (!System.IO.Directory.Exists(dir2)) System.IO.Directory.CreateDirectory(dir2);

                // Create the stream for the .htm file.
                StreamWriter sw = new StreamWriter(this.ReportFile);
                sw.Flush();
                // The writer is passed by ref to every section writer, and all HTML goes into this
                // one stream in call order.
                this.CreateHTMLDoc(ref sw);

                sw.Close();
                // The browser is pointed at the file only after Close, so it reads the finished,
                // flushed file.
                this.webBrowser1.Navigate(this.ReportFile);
            }
            catch (Exception ex)
            {
                SBErrorLog.CreateEntryAndNotify(LANROTROBlackpointGeneral.ErrorControls.eErrorType.Unknown_Error, "Report", "BOM Calcs", "problem with creating report.", ex);
                this._isCancel = true;
            }
        }//CreateForm

        /// <summary>
        /// Always returns false, so CreateComponents never skips a UPM code through this check.
        /// </summary>
        public bool isSelective()
        {
            bool returnValue = false;
            return returnValue;
        } //isSelective()

        /// <summary>
        /// Sizes and shows the progress window, then writes images, header, category sections and
        /// footer in that order; the header must come before the categories because it sets
        /// activeBusinessUnit. An exception from these steps is logged by message only and not
        /// rethrown, which leaves a partial file. The progress window is disposed in either case.
        /// </summary>
        public void CreateHTMLDoc(ref StreamWriter sw)
        {
            // Initialize some things in the interface...
            if (this.Rollout.dtCollectedUnmergedBackup != null)
            {
              // When backup unmerged rows exist, the maximum is four times their count; otherwise
              // it is one step per rollout row.
              this.progressBar.SetMaximum(this.Rollout.dtCollectedUnmergedBackup.Rows.Count * 4);
            }
            else
            {
              this.progressBar.SetMaximum(this.Rollout.RolloutDataTable.Rows.Count);
            }
            this.progressBar.Focus();
            this.progressBar.Visible = true;

            try
            {
              // Images are extracted first so their files exist by the time the browser loads the
              // page.
              this.CreateImages();
              this.CreateHeader(ref sw);
              this.CreateCategories(ref sw);
              this.CreateFooter(ref sw);
            }
            catch (Exception ex)
            {
              SBErrorLog.CreateEntryAndNotify(LANROTROBlackpointGeneral.ErrorControls.eErrorType.Unknown_Error, "Form BOM Calcs", "Creation", "Failure in creation of material calc report: ", ex.Message);
            }
            this.progressBar.Dispose();
        }//CreateHTMLDoc

        private void CreateCategories(ref StreamWriter sw)
        {
            DataTable masterCategory = MasterData.MasterBOMDataSet.Tables["Category"];
            DataTable masterActivities = MasterData.MasterBOMDataSet.Tables["Activity"];
            DataView rolloutView = new DataView(Rollout.RolloutDataTable);
            rolloutView.Sort = "Category";
            // Gets the sorted distinct Category values from the rollout, then joins them with the
            // master Category table to pick up each category's Description.
            DataTable dtCategories = rolloutView.ToTable("DistinctCategories", true, new string[] { "Category" });
            DataTable dtCategoryInfo = LANROTROBlackpointGeneral.DatabaseTools.DataTableJoin(dtCategories, masterCategory, "Category", "Category");
            for (int i = 0; i < dtCategoryInfo.Rows.Count; i++)
            {
                string category = dtCategoryInfo.Rows[i]["Category"].ToString();
                string category_description = dtCategoryInfo.Rows[i]["Description"].ToString();
                // A description that only repeats the name is blanked, so the heading doesn't
                // print it twice.
                if (category.Equals(category_description))
                {
                    category_description = "";
                }
                // Each heading is an underlined bold span with the name and then the description,
                // followed by a blank line.
                sw.WriteLine(@"<span style=""font-size: 12pt; text-decoration: underline""><strong>Category:");
                sw.WriteLine(string.Format("  {0}  {1}", category, category_description));
                sw.WriteLine(@"</strong></span><br />
                     <br />");

                DataView rolloutActivityView = new DataView(Rollout.RolloutDataTable);
                // Single quotes are doubled for the RowFilter expression, so a category O'Neil
                // becomes Category='O''Neil'.
                rolloutActivityView.RowFilter = string.Format("Category='{0}'", category.Replace("'", "''"));
                rolloutActivityView.Sort = "Activity";
                // Distinct activities within this category, joined with the master Activity table
                // for their descriptions.
                DataTable dtActivities = rolloutActivityView.ToTable("DistinctActivities", true, new string[] { "Activity" });
                DataTable dtActivityInfo = LANROTROBlackpointGeneral.DatabaseTools.DataTableJoin(dtActivities, masterActivities, "Activity", "Activity");
                for (int j = 0; j < dtActivityInfo.Rows.Count; j++)
                {
                    string activity = "";
                    string activity_description = "";

                    // A null activity stays an empty string, which CreateComponents turns into a
                    // filter for empty or null Activity values.
                    if (!dtActivityInfo.Rows[j]["Activity"].Equals(DBNull.Value))
                    {
                        activity = dtActivityInfo.Rows[j]["Activity"].ToString();
                        activity_description = dtActivityInfo.Rows[j]["Description"].ToString();
                        if (activity.Equals(activity_description))
                        {
                            activity_description = "";
                        }
                    }

                    sw.WriteLine(@"<span style=""font-size: 12pt; text-decoration: underline""><strong>Activity:");
                    sw.WriteLine(string.Format("  {0}  {1}", activity, activity_description));
                    sw.WriteLine(@"</strong></span><br />
                         <br />");
                    CreateComponents(ref sw, category, activity);
                }
            }

        }//CreateCategories

        /// <summary>
        /// Writes one component section for each distinct UPM code among this category's rows with
        /// the given activity, in UPM code order.
        /// </summary>
        private void CreateComponents(ref StreamWriter sw, string category, string activity)
        {
            DataView rolloutView = new DataView(Rollout.RolloutDataTable);
            rolloutView.RowFilter = string.Format("Category='{0}'", category.Replace("'", "''"));
            // An empty activity matches rows whose Activity is empty or null, so rows without an
            // activity still get reported.
            if (activity.Length > 0)
            {
              rolloutView.RowFilter = rolloutView.RowFilter + " AND Activity='" + activity.Replace("'", "''") + "'";
            }
            else
            {
              rolloutView.RowFilter = rolloutView.RowFilter + " AND (Activity='' or Activity is null)";
            }
            rolloutView.Sort = "UPMCode";
            
            ArrayList distinctUPM = new ArrayList();
            
            // Go through filtered list of rows
            // and create material calculation texts for each.
            foreach (DataRowView drv in rolloutView) {
              string tmpUPM = drv["UPMCode"].ToString();
              if (!this.isSelective()) {
                // Rows for a UPM code already written are skipped; CreateSingleComponents already
                // covers every row for that code and activity, so each code appears once per
                // activity.
                if (!distinctUPM.Contains(tmpUPM)) {
                  this.CreateSingleComponents(ref sw, tmpUPM, activity);
                }
                distinctUPM.Add(tmpUPM);
              }
            } // foreach
        }//CreateComponents

        /// <summary>
        /// Writes every rollout row for one UPM code and activity, then a boxed total. Each row
        /// gets a table with a heading, a "Collected" line, one line per calc item showing its
        /// formula and result, the subtotal and the activity use. The subtotals are summed and
        /// rounded to whole packages. masterPkgQty and packaging carry over from the last row
        /// processed, so the total uses the last row's packaging.
        /// </summary>
        private void CreateSingleComponents(ref StreamWriter sw, string upmCode, string activity)
        {
            string reportLine = "";
            string upmDesc = "";
            string upmQtyStr;
            int tmpSubComponentID;
            int tmpObjectDataTableRowID;
            string tmpObjectDataTable;
            string unit = "";
            ArrayList subTotals = new ArrayList();

            DataTable subComponents = MasterData.MasterBOMDataSet.Tables["Components"];
            // Before any row is read these mean no waste, a package size of 1 and packaging "1";
            // each row then recomputes them.
            double wasteFactor = 0;
            double masterPkgQty = 1;
            string packaging = "1";

            DataView rolloutView = new DataView(Rollout.RolloutDataTable);
            try
            {
                string tmpUPM = upmCode.Replace("'", "''");
                // Rows are selected by UPM code and activity, with quotes doubled as in the
                // category filter.
                rolloutView.RowFilter = "UPMCode='" + tmpUPM + "'";
                if (activity.Length > 0)
                {
                    rolloutView.RowFilter = rolloutView.RowFilter + " AND Activity='" + activity.Replace("'", "''") + "'";
                }
                else
                {
                    rolloutView.RowFilter = rolloutView.RowFilter + " AND (Activity='' or Activity is null)";
                }
            }
            catch (Exception ex)
            {
                SBErrorLog.CreateEntryAndNotify(LANROTROBlackpointGeneral.ErrorControls.eErrorType.Unknown_Error, "Report", "BOM Calcs", "problem with report filter.", ex);
            }
            foreach (DataRowView drv in rolloutView) {
                // The row's ComponentID keys the master Components table, which supplies the waste
                // factor and packaging.
                int subComponentID = Convert.ToInt32(drv["ComponentID"]);
                DataRow subComponent = subComponents.Rows.Find(subComponentID);

                wasteFactor = 0;
                // A null WasteFactor counts as 0, which means no waste multiplier is added.
                if (!subComponent["WasteFactor"].Equals(DBNull.Value)) {
                    wasteFactor = Convert.ToDouble(subComponent["WasteFactor"]);
                }

                packaging = subComponent["Packaging"].ToString();
                // The packaging text is evaluated into masterPkgQty, the package size later used
                // to round the total.
                Evaluator.EvalToDouble(ref masterPkgQty, packaging, false, false, true);

                packaging = subComponent["Packaging"].ToString();
                upmDesc = drv["Description"].ToString();
                double upmQty = Convert.ToDouble(drv["Quantity"]);
                // "#0.00#" shows two to three decimals: 2 prints as 2.00 and 2.125 as 2.125.
                upmQtyStr = upmQty.ToString("#0.00#");
                tmpSubComponentID = Convert.ToInt32(drv["SubComponentID"]);
                tmpObjectDataTableRowID = Convert.ToInt32(drv["ObjectDataTableRowID"]);
                tmpObjectDataTable = drv["ObjectDataTable"].ToString();
                unit = drv["Unit"].ToString();

                // Traces the row back to the collected object it came from. Without that object no
                // calculation lines are written, only the subtotal from the row's own Quantity.
                DataRow objectRow = FindOriginalObjectRow(tmpObjectDataTable, tmpObjectDataTableRowID);
                string quote = "\"";
                string imageFile = this.PackageImage;
                string imageSize = "20";

                if (objectRow != null)
                {
                    string objectName = FindOriginalObjectName(tmpObjectDataTable);
                    string collectedFrom = ReturnsCollectedFromHtmlLine(objectRow);
                    reportLine = string.Format("<strong>Component: {0} - {1}</strong><br />", upmCode, upmDesc);
                    sw.WriteLine(reportLine);
                    sw.WriteLine(@"<table style=""font-size: 10pt""> ");

                    // BuildCalcTable lists the subcomponent first and its enclosing packages after
                    // it. Reversing puts the outermost package first, so the running quantity
                    // flows from package down to subcomponent.
                    ArrayList CalcArray = BuildCalcTable(tmpSubComponentID, tmpObjectDataTable, tmpObjectDataTableRowID);
                    CalcArray.Reverse();
                    // Running quantity: each calc item multiplies it by the item's quantity, its
                    // filled-in formula and any waste, option and business-unit factors. Example:
                    // an outer package with quantity 2 and formula 3 gives 1*2*3 = 6; a
                    // subcomponent below it with quantity 4, formula 1 and 10% waste gives
                    // 6*4*1*1.1 = 26.4.
                    double qty = 1;
                    int calcArrayCount = 0;
                    CalcItem PItem;

                    for (int i = 0; i < CalcArray.Count; i++)
                    {
                      PItem = CalcArray[i] as CalcItem;

                      // One progress step per calc item, labelled with the row's category, the UPM
                      // code and the item's package.
                      this.progressBar.PerformStep(string.Format("{0}\n{1} - {2}", drv.Row["Category"], upmCode, PItem.ParentDescription), false);

                      // Only SubComponent and SubPackage items are written; items of any other
                      // type are passed over.
                      if (PItem.TypeCalc.Equals("SubComponent") || PItem.TypeCalc.Equals("SubPackage"))
                      {
                        int tableID = 0;
                        if (PItem.TypeCalc.Equals("SubComponent"))
                        {
                          tableID = VelnoVex.Tools.BusinessUnitTools.GetTableID("SubComponents");
                          VelnoVex.Tools.BusinessUnitTools.IsSelectedFromLinkTable(VelnoVex.Tools.BusinessUnitTools.GetActiveBusinessUnit(), tmpSubComponentID, tableID);
                        }
                        else if (PItem.TypeCalc.Equals("SubPackage"))
                        {
                          tableID = VelnoVex.Tools.BusinessUnitTools.GetTableID("SubPackages");
                          VelnoVex.Tools.BusinessUnitTools.IsSelectedFromLinkTable(VelnoVex.Tools.BusinessUnitTools.GetActiveBusinessUnit(), PItem.ParentRowId, tableID);
                        }

                        string reportPackageQtyLevelDescription = "Package Quantity";
                        string nextName = upmCode;
                        string wasteFactorStr = "";
                        double wasteFactorMult = 1;
                        string strCalcRule;
                        string optionString;
                        string conditionID;
                        int businessUnitID;
                        bool isBusinessUnitValid;
                        string bu;

                        // Before the first written item, a "Collected" line shows the object type,
                        // the first item's package, any handle of the root subcomponent and where
                        // the object was collected. The first item's formula text then starts from
                        // "Collected Quantity" instead of "Package Quantity".
                        if (calcArrayCount == 0)
                        {
                          string strHandles = string.Empty;
                          // After the reverse, the last entry is the root subcomponent, the only
                          // item to which BuildCalcTable assigns handles.
                          if ((CalcArray[CalcArray.Count - 1] as CalcItem).Handle != null && (CalcArray[CalcArray.Count - 1] as CalcItem).Handle != string.Empty)
                          {
                            strHandles = string.Format(" ({0}) ", (CalcArray[CalcArray.Count - 1] as CalcItem).Handle.ToString());
                          }
                          else if ((CalcArray[CalcArray.Count - 1] as CalcItem).Handle != null && (CalcArray[CalcArray.Count - 1] as CalcItem).AnchorHandle != string.Empty)
                          {
                            strHandles = string.Format(" (anchor = {0}) ", (CalcArray[CalcArray.Count - 1] as CalcItem).AnchorHandle.ToString());
                          }
                          else
                          {
                            strHandles = string.Empty;
                          }
                          sw.WriteLine("<tr valign=top><td valign=top><img border=0 width=20 height=20 src=" + quote + this.PackageImage + quote +
                            ">&nbsp;</td><td valign=top><strong>Collected " + objectName + ":</strong></td><td valign=top>" + PItem.ParentDescription + strHandles +
                            "</td><td>Collected Quantity = " + qty.ToString("#0.00#") + "<br />" + collectedFrom + "<br /></td></tr>");
                          reportPackageQtyLevelDescription = "Collected Quantity";
                        } //if (calcArrayCount == 0)

                        // The right-hand column names what this item feeds: the next item's
                        // package, or the UPM code for the last item.
                        if (i < CalcArray.Count - 1)
                        {
                          CalcItem NPItem;
                          NPItem = CalcArray[i + 1] as CalcItem;
                          nextName = NPItem.ParentDescription;
                        }

                        // Only subcomponents get the component icon and the waste factor; a
                        // WasteFactor of 10 becomes a multiplier of 1.1.
                        if (PItem.TypeCalc.Equals("SubComponent"))
                        {
                          imageFile = this.ComponentImage;
                          imageSize = "16";
                          if (wasteFactor != 0)
                          {
                            wasteFactorStr = wasteFactorStr + " * </I>Waste Factor<I> (" + wasteFactor.ToString("#0.00#") + "%</I>)";
                            wasteFactorMult = 1.0 + (wasteFactor / 100.0);
                          }
                        }

                        // The rule text starts from the running quantity and the item's quantity,
                        // e.g. ( 6.00 ) * (4) * (...). The last group holds the formula after
                        // FillValues has replaced names with the object's values.
                        strCalcRule = "( " + qty.ToString("#0.00#") + " ) * (" + PItem.Quantity + ") * ";
                        strCalcRule = strCalcRule + "(" + FillValues(PItem.CalcRule, tmpObjectDataTable, tmpObjectDataTableRowID) + ")";
                        // The multiplier is appended only when waste applies, so items without
                        // waste keep shorter text.
                        if (wasteFactorMult != 1.0)
                        {
                          strCalcRule = strCalcRule + " * (" + wasteFactorMult + ")";
                        }

                        optionString = string.Empty;
                        conditionID = string.Empty;
                        // The condition ID comes from the SubPackages row for a package item or
                        // from the SubComponents row for the subcomponent; an empty ID adds no
                        // option factor.
                        if (PItem.TypeCalc == "SubPackage")
                        {
                          DataRow subPackageRow = MasterData.MasterBOMDataSet.Tables["SubPackages"].Rows.Find(PItem.ParentRowId);
                          if (subPackageRow != null)
                          {
                            conditionID = subPackageRow["ConditionID"].ToString();
                          }
                        }
                        else if (PItem.TypeCalc == "SubComponent")
                        {
                          DataRow subComponentRow = MasterData.MasterBOMDataSet.Tables["SubComponents"].Rows.Find(tmpSubComponentID);
                          if (subComponentRow != null)
                          {
                            conditionID = subComponentRow["ConditionID"].ToString();
                          }
                        }

                        if (!string.IsNullOrEmpty(conditionID))
                        {
                          DataRow conditionRow = MasterData.MasterBOMDataSet.Tables["OptionStringConditions"].Rows.Find(conditionID);
                          if (conditionRow != null)
                          {
                            optionString = conditionRow["OptionString"].ToString();
                            // When CollectOptions is false, the option string is solved here and
                            // becomes a factor of 1 or 0. An unmet condition therefore zeroes this
                            // item's quantity and, through the running quantity, every item after
                            // it.
                            if (!CollectedMats.CollectOptions)
                            {
                              if (VelnoVex.Tools.OptionStringTools.SolveOptionString(optionString, false))
                                strCalcRule = strCalcRule + string.Format(" * ({0})", 1);
                              else
                                strCalcRule = strCalcRule + string.Format(" * ({0})", 0);
                            }
                          }
                        }

                        businessUnitID = 1;
                        // A BusinessUnitID that doesn't parse falls back to the root business
                        // unit's ID, or to 1 when there is no root unit.
                        if (!int.TryParse(drv.Row["BusinessUnitID"].ToString(), out businessUnitID))
                        {
                          VelnoVex.BOM.BusinessUnit tmpRootBU = VelnoVex.Tools.BusinessUnitTools.GetRootBusinessUnit();
                          if (tmpRootBU == null)
                          {
                            businessUnitID = 1;
                          }
                          else
                          {
                            businessUnitID = tmpRootBU.BusinessUnitID;
                          }
                        }

                        // Tests the row's business unit against the active one loaded by
                        // CreateHeader; a unit outside it adds a factor of 0, so its quantity
                        // drops out of the subtotal.
                        isBusinessUnitValid = VelnoVex.Tools.BusinessUnitTools.IsBusinessUnitUnderParent(this.activeBusinessUnit.BusinessUnitID, businessUnitID);
                        
                        strCalcRule = strCalcRule + string.Format("* ({0})", isBusinessUnitValid ? 1 : 0);

                        // Evaluates the full text and makes the result both the new running
                        // quantity and the row's subtotal. " = result" is appended so the report
                        // shows each formula with its value.
                        qty = EvaluateRule(strCalcRule);
                        strCalcRule = strCalcRule + " = " + qty.ToString("#0.00#");
                        upmQtyStr = qty.ToString("#0.00#");
                        upmQty = qty;

                        sw.WriteLine(@"<tr valign=top>");
                        sw.WriteLine("<td valign=top><img border=0 width=" + imageSize + " height=" + imageSize + " src=" + quote + imageFile + quote + ">&nbsp;</td>");
                        sw.WriteLine("<td><strong>" + PItem.TypeCalc + ":<br /></strong>");
                        // The "Rule Description" label and text appear only when the item's calc
                        // rule has a description.
                        if (PItem.Description != null && PItem.Description != string.Empty)
                        {
                          sw.WriteLine("Rule Description:<br /><br /></td>");
                          sw.WriteLine("<td>" + nextName + "<br />" + PItem.Description + "</td><td>");
                        }
                        else
                        {
                          sw.WriteLine("<br /></td>");
                          sw.WriteLine("<td>" + nextName + "</td><td>");
                        }

                        bu = string.Empty;
                        // A business unit name is shown only when the row's BusinessUnitID isn't
                        // "1"; otherwise, and for package items, the check reads "(all)".
                        if (drv.Row["BusinessUnitID"].ToString() != "1")
                        {
                          bu = drv.Row["BusinessUnit"].ToString();
                        }
                        // Readable form of the formula: the quantity source, the item's quantity
                        // and its raw formula, then the waste, option and business-unit terms,
                        // matching the factors in strCalcRule. The italic tags switch between
                        // labels and values.
                        sw.WriteLine(reportPackageQtyLevelDescription +
                          " * " + PItem.TypeCalc + " Quantity" +
                          " * " + PItem.TypeCalc + " Calc.<I>( " + PItem.CalcRule + " )" + wasteFactorStr +
                          (!CollectedMats.CollectOptions && !string.IsNullOrEmpty(optionString) ? "</I> * Option Condition <I>(" + optionString + ")</I>" : string.Empty) +
                          (PItem.TypeCalc == "SubComponent" && !string.IsNullOrEmpty(bu) ? string.Format("</I> * B/U Check ({0})", bu) : string.Format("</I> * B/U Check (all)"))
                          );
                        sw.WriteLine();
                        sw.WriteLine("<br /><I>" + strCalcRule + "</I><br /></td>");
                        sw.WriteLine("</tr>");
                        calcArrayCount++;
                      } //if (PItem.TypeCalc.Equals("SubComponent") || PItem.TypeCalc.Equals("SubPackage"))
                    } // for (int i =

                    // One more progress step for each component row that had a collected object.
                    this.progressBar.PerformStep();
                } //if (objectRow != null)

                // The subtotal shows the last calc result with the row's unit, or the row's
                // Quantity when no object was found.
                sw.WriteLine(@"<tr><td></td><td width=14%><strong>&nbsp;</strong></td><td width=21%>&nbsp;</td><td width=65%><strong><I> SubTotal= " + upmQtyStr + " " + unit + @"</I></strong></td></tr>");

                int activityUseID = Convert.ToInt32(drv["ActivityUseID"]);
                string tmpActivityUseStr = "";
                // A positive ActivityUseID is looked up in the ActivityUse table and shown by its
                // Sort value, flagged when that value is selected for the active business unit.
                // Zero or less is reported as the category default.
                if (activityUseID > 0)
                {
                  DataRow activityUseRow = MasterData.MasterBOMDataSet.Tables["ActivityUse"].Rows.Find(activityUseID);
                  tmpActivityUseStr = "Sort = " + activityUseRow["Sort"];
                  int activityUseTableID = VelnoVex.Tools.BusinessUnitTools.GetTableID("ActivityUse");
                  if (VelnoVex.Tools.BusinessUnitTools.IsSelectedFromLinkTable(VelnoVex.Tools.BusinessUnitTools.GetActiveBusinessUnit(), Convert.ToInt32(activityUseRow["Sort"]), activityUseTableID))
                  {
                    tmpActivityUseStr = tmpActivityUseStr + "<b><u>  ACTIVE BUSINESS UNIT</u></b>";
                  }
                }
                else
                {
                  tmpActivityUseStr = "Default Activity for Category";
                }
                sw.WriteLine(@"<tr><td></td><td width=14%><strong>&nbsp;</strong></td><td width=21%>&nbsp;</td><td width=65%>&nbsp;</td></tr>");
                sw.WriteLine(@"<tr><td></td><td width=14%><strong>Activity Use:</strong></td><td width=21%>&nbsp;</td><td width=65%>" + tmpActivityUseStr + @"</td></tr>");
                subTotals.Add(upmQty);
                sw.WriteLine("</table><br />");
            } //foreach

            //Final Tabulation
            string totalStr = "";
            double total = 0;
            // Builds the sum text: subtotals 3.5 and 2 give "(3.50) + (2.00)". With no rows the
            // text stays empty and the total is 0.
            for (int k = 0; k < subTotals.Count; k++)
            {
                double subTotal = Convert.ToDouble(subTotals[k]);
                string subTotalStr = subTotal.ToString("#0.00#");
                total = total + subTotal;
                if (k == 0)
                {
                    totalStr = totalStr + "(" + subTotalStr + ")";
                }
                else
                {
                    totalStr = totalStr + " + (" + subTotalStr + ")";
                }
            }
            // Rounds the total to whole packages of masterPkgQty. For 5.5 with a package size of
            // 5: 5.5/5 = 1.1, plus 0.499999999 is about 1.6, which converts to 2, and 2 * 5 = 10.
            // An exact multiple such as 10 stays 10, because 2.499999999 converts to 2.
            double roundedTotal = Convert.ToInt32(total * (1.0 / masterPkgQty) + 0.499999999) * masterPkgQty;
            totalStr = totalStr + " = " + roundedTotal.ToString("#0.00#");

            // Boxed summary with the last row's UPM code and description, the total with its unit,
            // and the packaging text.
            reportLine = @"
                     <table border=" + '"' + "2" + '"' + @" style=" + '"' + "font-size: 10pt" + '"' + @" width=100%>
                        <tr>
                     <td style=" + '"' + "height: 23px" + '"' + @">
                     <strong style=" + '"' + "vertical-align: middle; text-align: left" + '"' + @">" + upmCode + " - " + upmDesc + "<br />Total = " + totalStr + " " + unit +
                     "</strong>  <I>(Packaging: " + packaging + @")</I></td>
                     </tr>
                     </table><br /><br />
                     ";

            sw.WriteLine(reportLine);
        }//CreateSingleComponents


        /// <summary>
        /// Builds the italic "Collected from" note from the object's Location and Construct. Both
        /// give "(Collected from Level 2 in Core)", one alone gives only that one, and neither
        /// gives an empty string. Missing fields count as empty through the "" default of
        /// GetFieldAsString.
        /// </summary>
        private static string ReturnsCollectedFromHtmlLine(DataRow objectRow)
        {
            string collectedFromStr = "";
            string tempConstruct = objectRow.GetFieldAsString("Construct", "");
            string tempLocation = objectRow.GetFieldAsString("Location", "");

            if (tempConstruct.Length > 0 || tempLocation.Length > 0)
            {
                collectedFromStr = "<I>(Collected from ";
                if (tempLocation.Length > 0)
                {
                    collectedFromStr = collectedFromStr + tempLocation;
                }
                if (tempConstruct.Length > 0 && tempLocation.Length > 0)
                {
                    collectedFromStr = collectedFromStr + " in ";
                }
                if (tempConstruct.Length > 0)
                {
                    collectedFromStr = collectedFromStr + tempConstruct;
                }
                collectedFromStr = collectedFromStr + ")</I>";
            }
            return collectedFromStr;
        }//ReturnsCollectedFromHtmlLine

        /// <summary>
        /// Turns a formula into plain arithmetic for the collected object. First each Column@Table
        /// token is replaced by that column's value in the collected table Table, on the row whose
        /// UID equals the object's ParentUID. It becomes 0 when there is no parent or no such row,
        /// and a missing table appends a note and returns at once. Then every column name of the
        /// object row is replaced by its value.
        /// </summary>
        private string FillValues(string strCalcRule, string strObjectDataTable, int objectDataTableRowID)
        {
            DataRow objectRow = FindOriginalObjectRow(strObjectDataTable, objectDataTableRowID);

            // Ends when no @ remains, or when a remaining @ isn't part of a Word@Word token; each
            // pass replaces one token everywhere it occurs.
            while (strCalcRule.Contains("@"))
            {
                string parentUID = objectRow["ParentUID"].ToString();
                // Both sides must start with a letter and have at least two word characters, e.g.
                // Height@CollectedWalls; the part before @ names the column, the part after names
                // the table.
                Regex regularExpressionParentProperty = new Regex(@"(([A-Za-z])\w+)[@](([A-Za-z])\w+)");
                Match matchParentProperty = regularExpressionParentProperty.Match(strCalcRule);
                if (!matchParentProperty.Success)
                {
                    break; //No matching parent property
                }
                string fullMatch = matchParentProperty.Value;
                string COLUMN = fullMatch.Split('@')[0];
                string propertyTag = fullMatch.Split('@')[1];

                if (string.IsNullOrEmpty(parentUID))
                {
                    // With no parent object, parent values count as 0.
                    strCalcRule = strCalcRule.Replace(fullMatch, "0");
                }
                else
                {
                    DataTable dtCollectedData = null;
                    if (CollectedMats.CollectedDataSet.Tables.Contains(propertyTag))
                    {
                        dtCollectedData = CollectedMats.CollectedDataSet.Tables[propertyTag];
                    }
                    else
                    {
                        // The note stays in the returned formula text, so it shows up in the
                        // report line for this item.
                        strCalcRule = strCalcRule + "  ----> BAD PARENT PROPERTY.  CANNOT FIND PARENT TABLE IN: " + fullMatch + "   ";
                        return strCalcRule;
                    }
                    bool found = false;
                    foreach (DataRow DCRow in dtCollectedData.Rows)
                    {
                      if (DCRow["UID"].ToString() == parentUID)
                        {
                            strCalcRule = strCalcRule.Replace(fullMatch, DCRow[COLUMN].ToString());
                            found = true;
                            break;
                        }
                    }
                    if (!found)
                    {
                        strCalcRule = strCalcRule.Replace(fullMatch, "0");
                    }
                } //if (string.IsNullOrEmpty(parentUID))

            } //while (strCalcRule.Contains("@"))

            // Collects the object's columns with their name lengths so that longer names are
            // replaced first. With columns Width and WidthOffset, WidthOffset is substituted
            // before Width could split it.
            DataTable props = new DataTable();
            props.Columns.Add("Name");
            int col = 0;
            props.Columns.Add("NameLength", col.GetType());
            props.Columns.Add("Value");
            for (int i = 0; i < objectRow.Table.Columns.Count; i++)
            {
                DataRow dr1 = props.NewRow();
                string dr1Name = objectRow.Table.Columns[i].ToString();
                dr1["Name"] = dr1Name;
                dr1["NameLength"] = dr1Name.Length;
                dr1["Value"] = objectRow[i].ToString();
                props.Rows.Add(dr1);
            }//for (int i

            DataView propsView = new DataView(props);
            propsView.Sort = "NameLength DESC";
            for (int i = 0; i < propsView.Count; i++)
            {
                string str2Replace;
                str2Replace = propsView[i]["Name"].ToString();
                string replaceStr;
                replaceStr = propsView[i]["Value"].ToString();
                // Plain substring replacement across the whole formula, so a column name appearing
                // inside other text is replaced as well.
                strCalcRule = strCalcRule.Replace(str2Replace, replaceStr);
            } //for
            return strCalcRule;
        } //FillValues

        /// <summary>
        /// Evaluates an arithmetic formula to a number, stripping commas first so a value like
        /// 1,200 reads as 1200. An empty formula or any evaluation error yields 1, and errors are
        /// also logged. Since the formula includes the running quantity, a failed rule resets that
        /// quantity to 1.
        /// </summary>
        private double EvaluateRule(string strCalcRule)
        {
            strCalcRule = strCalcRule.Replace(",", "");

            if (strCalcRule.Length > 0) {
              try {
                return Evaluator.EvalToDouble(strCalcRule);
              }
              catch (Exception Ex) {
                SBErrorLog.CreateEntryAndNotify(LANROTROBlackpointGeneral.ErrorControls.eErrorType.Unknown_Error, "OPTIONS", "CALC RULE", "problem with evaluating calc rule", Ex);
                return 1;
              }
            }
            else {
              return 1;
            }

        } //EvaluateRule

        /// <summary>
        /// True when the array already holds a SubPackage item for this SubPackageID, which keeps
        /// the same link from being added twice.
        /// </summary>
        private bool IsAlreadyInCalcArray(int subPackageID, ArrayList calcArray)
        {
            bool isFound = false;
            foreach (CalcItem calcItem in calcArray)
            {
                if (calcItem.TypeCalc == "SubPackage" && calcItem.ParentRowId == subPackageID)
                {
                    isFound = true;
                    return isFound;
                }
            } //foreach
            return isFound;
        }//IsAlreadyInCalcArray

        /// <summary>
        /// Finds the packages that contain packageID, i.e. SubPackages rows whose MiniPackageID is
        /// packageID. A container is added as a SubPackage item when it matches the object's code,
        /// directly or through its own containers, and isn't listed yet; the search then recurses
        /// into it. Each item takes its formula and description from CalcRules, or "( 1 )" without
        /// a rule, and a quantity of 1 when the stored one is empty or "0".
        /// </summary>
        private bool CheckToAddPackageToCalcTable(ref ArrayList calcArray, 
            int packageID, string autodeskCode)
        {
            bool isCalcAdded = false;
            
            DataTable mstPackageInfo = MasterData.MasterBOMDataSet.Tables["PackageInfo"];
            DataTable mstSubPackages = MasterData.MasterBOMDataSet.Tables["SubPackages"];
            DataView dvSubPackage = new DataView(mstSubPackages);
            dvSubPackage.RowFilter = "MiniPackageID = " + packageID.ToString();

            bool isValid = false;
            for (int k = 0; k < dvSubPackage.Count; k++)
            {
                int masterPkgID = Convert.ToInt32(dvSubPackage[k]["PackageID"]);
                int subPackageID = Convert.ToInt32(dvSubPackage[k]["SubPackageID"]);
                // A container qualifies if it, or any package above it, carries the object's code.
                isValid = IsAncestorObject(masterPkgID, autodeskCode);
                if (!isValid)
                {
                    isValid = IsParentObject(masterPkgID, autodeskCode);
                }
                if (isValid)
                {
                    isValid = !IsAlreadyInCalcArray(subPackageID, calcArray);
                }
                if (isValid)
                {
                    CalcItem calcItem;
                    calcItem = new CalcItem();
                    calcItem.TypeCalc = "SubPackage";
                    calcItem.CalcRule = "( 1 )";
                    int calcRuleID = Convert.ToInt32(dvSubPackage[k]["CalcRuleID"]);
                    if (calcRuleID > 0)
                    {
                        DataRow dataTableCalcRule = MasterData.MasterBOMDataSet.Tables["CalcRules"].Rows.Find(calcRuleID.ToString());
                        if (dataTableCalcRule != null)
                        {
                            calcItem.CalcRule = dataTableCalcRule["Formula"].ToString();
                            calcItem.Description = dataTableCalcRule["RuleDescription"].ToString();
                        }
                    }
                    calcItem.Quantity = dvSubPackage[k]["Quantity"].ToString();

                    if (calcItem.Quantity.Length < 1 || calcItem.Quantity.Equals("0"))
                    {
                        calcItem.Quantity = "1";
                    }
                    // ParentRowId holds the SubPackageID here; CreateSingleComponents uses it to
                    // find the condition, and IsAlreadyInCalcArray uses it to spot duplicates.
                    calcItem.ParentRowId = Convert.ToInt32(dvSubPackage[k]["SubPackageID"]);
                    DataRow dataTablePackageInfo = mstPackageInfo.Rows.Find(masterPkgID);
                    calcItem.ParentDescription = dataTablePackageInfo["PackageDescription"].ToString();
                    calcArray.Add(calcItem);

                    DataView dvParentSubPackage = new DataView(mstSubPackages);
                    dvParentSubPackage.RowFilter = "MiniPackageID = " + masterPkgID.ToString();

                    // Recursion goes upward only while the container is itself nested in another
                    // package.
                    if (dvParentSubPackage.Count > 0)
                    {
                        isCalcAdded = CheckToAddPackageToCalcTable(
                            ref calcArray, 
                            masterPkgID, autodeskCode);
                    }
                    else
                    {
                        isCalcAdded = false;
                    }
                }
                else
                {
                    isCalcAdded = false;
                }
            } //for (int k=0;k < dvSubPackage.Count;k++)
            // Returns the value set for the last container examined, or false when there were
            // none.
            return isCalcAdded;
        } //CheckToAddPackageToCalcTable

        /// <summary>
        /// Builds the calc chain for one collected object. It starts with a root SubComponent item
        /// from the SubComponents row, carrying its formula, quantity, package and the object's
        /// handles. SubPackage items follow, leading up through enclosing packages whose code
        /// matches the object's Code. Any failure is logged and whatever was built so far is
        /// returned, which may be empty.
        /// </summary>
        private ArrayList BuildCalcTable(int subComponentID, string strObjectDataTable, int objectDataTableRowID)
        {
            ArrayList calcArray = new ArrayList();

            try
            {
                DataRow objectRow = FindOriginalObjectRow(strObjectDataTable, objectDataTableRowID);
                string mainIdentifier = objectRow["Code"].ToString();

                CalcItem rootCalcItem;
                rootCalcItem = new CalcItem();
                rootCalcItem.TypeCalc = "SubComponent";
                
                DataTable mstSubComponents = MasterData.MasterBOMDataSet.Tables["SubComponents"];
                DataTable mstPackageInfo = MasterData.MasterBOMDataSet.Tables["PackageInfo"];
                
                DataRow dataTableSubComponent = mstSubComponents.Rows.Find(subComponentID);
                rootCalcItem.CalcRule = "( 1 )";
                
                int calcRuleID = Convert.ToInt32(dataTableSubComponent["CalcRuleID"]);
                if (calcRuleID > 0)
                {
                  DataRow dataTableCalcRule = MasterData.MasterBOMDataSet.Tables["CalcRules"].Rows.Find(calcRuleID.ToString());
                  if (dataTableCalcRule != null)
                  {
                    rootCalcItem.CalcRule = dataTableCalcRule["Formula"].ToString();
                    rootCalcItem.Description = dataTableCalcRule["RuleDescription"].ToString();
                  }
                }

                // Handle and AnchorHandle are taken only when the object table has those columns;
                // otherwise they are empty strings.
                if (objectRow.Table.Columns.Contains("Handle") && objectRow["Handle"] != null)
                {
                  rootCalcItem.Handle = objectRow["Handle"].ToString();
                }
                else
                {
                  rootCalcItem.Handle = string.Empty;
                }

                if (objectRow.Table.Columns.Contains("AnchorHandle") && objectRow["AnchorHandle"] != null)
                {
                  rootCalcItem.AnchorHandle = objectRow["AnchorHandle"].ToString();
                }
                else
                {
                  rootCalcItem.AnchorHandle = string.Empty;
                }

                // Unlike package items, a root quantity of "0" is kept; only an empty value
                // becomes 1.
                rootCalcItem.Quantity = dataTableSubComponent["Quantity"].ToString();
                if (rootCalcItem.Quantity.Length < 1)
                {
                    rootCalcItem.Quantity = "1";
                }
                int packageID = Convert.ToInt32(dataTableSubComponent["PackageID"]);
                rootCalcItem.ParentRowId = packageID;
                DataRow dataTablePackageInfo = mstPackageInfo.Rows.Find(packageID);
                rootCalcItem.ParentDescription = dataTablePackageInfo["PackageDescription"].ToString();

                calcArray.Add(rootCalcItem);

                bool isCalcAdded = true;
                // Repeats while the search reports an addition, starting each time from the
                // subcomponent's own package.
                while (isCalcAdded)
                {
                  isCalcAdded = CheckToAddPackageToCalcTable(ref calcArray, packageID, mainIdentifier);
                }
            }
            catch (Exception Exc)
            {
                SBErrorLog.CreateEntryAndNotify(LANROTROBlackpointGeneral.ErrorControls.eErrorType.Unknown_Error, "Report", "BOM Calcs", "problem with creating item on report.", Exc);
            }
            return calcArray;
        } //BuildCalcTable

        /// <summary>
        /// True when the package with this ID has a code field equal to the object's code, ignoring
        /// case; an unknown package ID gives false.
        /// </summary>
        private bool IsParentObject(int parentPackageID, string autodeskCode)
        {
            bool isParent = false;

            DataView dataViewPackageInfo = new DataView(MasterData.MasterBOMDataSet.Tables["PackageInfo"]);
            dataViewPackageInfo.RowFilter = "PackageID = " + parentPackageID.ToString();
            if (dataViewPackageInfo.Count == 0)
            {
                return isParent;
            }
            return string.Equals(dataViewPackageInfo[0].Row["AutodeskCode"].ToString(), autodeskCode, StringComparison.OrdinalIgnoreCase);
        }//IsParentObject

        /// <summary>
        /// Walks up the containment: for each package holding packageID, returns true if that
        /// container matches the code, or recursively any package above it does. A package held by
        /// nothing gives false.
        /// </summary>
        private bool IsAncestorObject(int packageID, string autodeskCode)
        {
            bool isAncestor = false;
            DataView dataViewSubPackage = new DataView(MasterData.MasterBOMDataSet.Tables["SubPackages"]);
            dataViewSubPackage.RowFilter = "MiniPackageID = " + packageID.ToString();
            if (dataViewSubPackage.Count == 0)
            {
                return isAncestor;
            }
            for (int i = 0; i < dataViewSubPackage.Count; i++)
            {
                int parentPackageID = Convert.ToInt32(dataViewSubPackage[i]["PackageID"]);
                int subPackageID = Convert.ToInt32(dataViewSubPackage[i]["SubPackageID"]);

                isAncestor = IsParentObject(parentPackageID, autodeskCode);
                if (isAncestor)
                {
                    return true;
                }
                isAncestor = IsAncestorObject(parentPackageID, autodeskCode);
                if (isAncestor)
                {
                    return true;
                }
            } //for (int i = 0;
            return isAncestor;
        } //IsAncestorObject

        /// <summary>
        /// Returns the row in the rollout's collected table with this ID, or null when the table
        /// has no ID column or no such row.
        /// </summary>
        private DataRow FindOriginalObjectRow(string strObjectDataTable, int objectDataTableRowID)
        {
            DataTable dtCollected = new DataTable();
            dtCollected = Rollout.CollectedObjects.CollectedDataSet.Tables[strObjectDataTable];
            if (dtCollected.Columns.Contains("ID"))
            {
                DataRow[] objRows = dtCollected.Select(string.Format("ID = {0}", objectDataTableRowID));
                if (objRows.Length > 0)
                {
                    return objRows[0];
                }
                return null;
            }
            return null;
        }//FindOriginalObjectRow

        /// <summary>
        /// Maps a collected table name to the label in the "Collected ..." line, so
        /// CollectedRoofSlabs gives "Roof Slab"; unknown names give "Object".
        /// </summary>
        private string FindOriginalObjectName(string strConstruct)
        {
            string oName = "Object";
            if (strConstruct.Equals("CollectedWalls"))
            {
                oName = "Wall";
            }
            if (strConstruct.Equals("CollectedWindows"))
            {
                oName = "Window";
            }
            if (strConstruct.Equals("CollectedDoors"))
            {
                oName = "Door";
            }
            if (strConstruct.Equals("CollectedSlabs"))
            {
                oName = "Slab";
            }
            if (strConstruct.Equals("CollectedBlocks"))
            {
                oName = "Block";
            }
            if (strConstruct.Equals("CollectedRoofSlabs"))
            {
                oName = "Roof Slab";
            }
            if (strConstruct.Equals("CollectedAssemblies"))
            {
                oName = "Assembly";
            }
            if (strConstruct.Equals("CollectedMembers"))
            {
                oName = "Member";
            }
            if (strConstruct.Equals("CollectedSpaces"))
            {
                oName = "Space";
            }
            if (strConstruct.Equals("CollectedSlabEdges"))
            {
              oName = "Slab Edge";
            }
            if (strConstruct.Equals("CollectedRoofEdges"))
            {
              oName = "Roof Edge";
            }
            if (strConstruct.Equals("CollectedAreas"))
            {
              oName = "Area";
            }
            if (strConstruct.Equals("CollectedStairs"))
            {
              oName = "Stair";
            }
            if (strConstruct.Equals("CollectedRailings"))
            {
              oName = "Railing";
            }
            if (strConstruct.Equals("CollectedMassElements"))
            {
              oName = "Mass Element";
            }
            if (strConstruct.Equals("CollectedCurtainWalls"))
            {
              oName = "Curtain Wall";
            }
            if (strConstruct.Equals("CollectedCurtainWallUnits"))
            {
              oName = "Curtain Wall Unit";
            }
            if (strConstruct.Equals("CollectedStairWinders"))
            {
              oName = "Stair Winder";
            }
            if (strConstruct.Equals("CollectedWallEndCaps"))
            {
              oName = "Wall End Cap";
            }
            if (strConstruct.Equals("CollectedWallModifiers"))
            {
              oName = "Wall Modifier";
            }
            if (strConstruct.Equals("CollectedWallOpeningEndCaps"))
            {
              oName = "Wall Opening End Cap";
            }
            if (strConstruct.Equals("CollectedWallComponents"))
            {
              oName = "Wall Components";
            }
            return oName;
        } //FindOriginalObjectName

        /// <summary>
        /// Writes the document start, the logo, a title row with today's short date, the project
        /// name and the active business unit. It also loads activeBusinessUnit from the active unit
        /// ID, which the component sections need later.
        /// </summary>
        private void CreateHeader(ref StreamWriter sw)
        {
            string quote = "\"";
            sw.WriteLine(@"
               <!DOCTYPE HTML PUBLIC " + '"' + "-//W3C//DTD HTML 4.0 Transitional//EN" + '"' + @">
               <html>
                  <head>
                     <title>Blackpoint Calculation Report</title>
                  </head>
                  <body>");

            sw.WriteLine("<img border=0 width=318 height=49 src=" + quote + this.BlackpointImage + quote + ">");

            sw.WriteLine("<table border=0 cellpadding=0 cellspacing=0 width=100%><tr><td><strong>Material Calculation Report</strong></td><td align=right>" + DateTime.Now.ToShortDateString() + "</td></tr>");
            string projectPath = this.CollectedMats.ProjectName;
            sw.WriteLine(@"<tr><td colspan=2>Project:&nbsp;&nbsp;&nbsp;" + projectPath + "&nbsp;<td></tr></table>");
            int activeBusinessUnitID = VelnoVex.Tools.BusinessUnitTools.GetActiveBusinessUnit();

            this.activeBusinessUnit = new VelnoVex.BOM.BusinessUnit(activeBusinessUnitID);
            
            if (this.activeBusinessUnit != null)
            {
                sw.WriteLine(@"<tr><td colspan=2>Active Business Unit:&nbsp;&nbsp;&nbsp;" + this.activeBusinessUnit.Name + "&nbsp;</td></tr></table>");
            }
            sw.WriteLine("<br /><br />");
        }//CreateHeader


        /// <summary>
        /// Closes body and html, so it has to be the last write before the stream is closed.
        /// </summary>
        private void CreateFooter(ref StreamWriter sw)
        {
            sw.WriteLine("\t" + @"
                  </body>
                  </html>
                  ");
        } //CreateFooter

        /// <summary>
        /// Saves the embedded package and component bitmaps beside the report on every run,
        /// overwriting existing files. The logo is saved as PNG only when no logo file exists yet,
        /// and a missing logo resource simply skips it.
        /// </summary>
        private void CreateImages()
        {
            Assembly thisExe = this.GetType().Assembly;

            string name = string.Format("{0}.images.PACKAGE.bmp", thisExe.GetName().Name);
            System.IO.Stream package = thisExe.GetManifestResourceStream(name);
            Bitmap tempBitmap = new Bitmap(package);
            tempBitmap.Save(this.PackageImage);

            name = string.Format("{0}.images.Component.bmp", thisExe.GetName().Name);
            System.IO.Stream component = thisExe.GetManifestResourceStream(name);
            tempBitmap = new Bitmap(component);
            tempBitmap.Save(this.ComponentImage);

            // Save the logo.
            if (!System.IO.File.Exists(this.BlackpointImage))
            {
                // Logo is saved as a .png file rather than .jpg because the latter had problems
                // displaying in Firefox.
                name = string.Format("{0}.images.blackpoint logo.jpg", thisExe.GetName().Name);
                System.IO.Stream manifestStream = thisExe.GetManifestResourceStream(name);

                if (manifestStream != null)
                {
                    Bitmap image2 = new Bitmap(manifestStream);
                    image2.Save(this.BlackpointImage, System.Drawing.Imaging.ImageFormat.Png);
                    image2.Dispose();
                    manifestStream.Dispose();
                }
            }
        } //CreateImages

        #region Windows Form Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Releases designer components only on an explicit Dispose, not when called with
            // disposing false.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer setup: a single WebBrowser filling the form, plus the form's icon loaded from
        /// its resources.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmBOMCalcs));
            this.webBrowser1 = new System.Windows.Forms.WebBrowser();
            this.SuspendLayout();
            // 
            // webBrowser1
            // 
            this.webBrowser1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webBrowser1.Location = new System.Drawing.Point(0, 0);
            this.webBrowser1.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowser1.Name = "webBrowser1";
            this.webBrowser1.Size = new System.Drawing.Size(635, 439);
            this.webBrowser1.TabIndex = 0;
            // 
            // frmBOMCalcs
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(635, 439);
            this.Controls.Add(this.webBrowser1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmBOMCalcs";
            this.Text = "Material Calc Report";
            this.ResumeLayout(false);

    }
        #endregion
    } //End of Class
} //End of namespace
