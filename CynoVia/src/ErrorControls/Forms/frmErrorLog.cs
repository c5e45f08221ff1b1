/*
 * Lists the entries of SBErrorLog.Model in a read-only DevExpress grid. The constructor starts
 * bgworkerDataLoader, which reads the rows as ErrorLogViewModel items off the UI thread. The
 * completion handler then binds them, configures the columns through InitializeGrid and hides the
 * loading panel. Clear empties the log and starts another load, Print opens a landscape preview,
 * and the column header menu can reset the saved layout. The layout is restored after each
 * successful load and saved on closing when no load is in progress.
 */
using DevExpress.XtraGrid.Views.Grid;
using CynoVia.Tools;
using VelnoVex.EntityFramework;
using VelnoVex.EntityFramework.ViewModels;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using VelnoVex.ErrorControls;

namespace CynoVia.ErrorControls.Forms
{
  public class frmErrorLog : Form
  {
    #region Constants
    /// <summary>
    /// Cap in pixels for the height computed in gvErrorLog_CalcRowHeight.
    /// </summary>
    private const int MAXROWHEIGHT = 100;
    /// <summary>
    /// Step that measured text heights are rounded up to.
    /// </summary>
    private const int SINGLEROWHEIGHT = 10;
    /// <summary>
    /// Key under which GridTools loads, saves and resets the grid layout.
    /// </summary>
    private const string LAYOUTFILE = "Layout_ErrorLog";
    #endregion

    #region Variables
    /// <summary>
    /// True only during the ShowPrintPreview call, so that custom row heights are skipped for the
    /// printout.
    /// </summary>
    bool _isPrinting;
    /// <summary>
    /// False while a load runs, and true once it has completed, failed or been cancelled; this
    /// gates saving the layout on close.
    /// </summary>
    bool _loadComplete;
    #endregion

    /// <summary>
    /// Initializes a new instance of frmErrorLog
    /// </summary>
    public frmErrorLog()
    {
      InitializeComponent();
      UpdateDataSource();
    }

    private void InitializeGrid()
    {
      gcErrorLog.BeginUpdate();
      // With no data the configuration is skipped, because the lookups of columns by name rely on
      // columns created from the bound rows.
      if (gvErrorLog.DataSource != null)
      {
        // Best-fit widths are measured from at most 20 rows.
        gvErrorLog.BestFitMaxRowCount = 20;
        gvErrorLog.BestFitColumns();

        foreach (DevExpress.XtraGrid.Columns.GridColumn gc in gvErrorLog.Columns)
        {
          gc.OptionsColumn.ReadOnly = true;
        }

        gvErrorLog.OptionsView.RowAutoHeight = true;

        DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit ri = new DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit();
        gcErrorLog.RepositoryItems.Add(ri);
        // The memo editor wraps long descriptions over several lines, and gvErrorLog_CalcRowHeight
        // sizes the rows for them.
        gvErrorLog.Columns["Description"].ColumnEdit = ri;
        ri.AutoHeight = true;
        ri.WordWrap = true;
        ri.ScrollBars = ScrollBars.Both;
        
        this.Text = String.Format("Error Log: {0}", SBErrorLog.Model.Name);
        // Custom sort mode sends comparisons to gvErrorLog_CustomColumnSort; rows show newest
        // first, in the general date/time pattern.
        gvErrorLog.Columns["ErrorTime"].SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
        gvErrorLog.Columns["ErrorTime"].SortOrder = DevExpress.Data.ColumnSortOrder.Descending;
        gvErrorLog.Columns["ErrorTime"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
        gvErrorLog.Columns["ErrorTime"].DisplayFormat.FormatString = "G";
        
        // Loaded after the defaults above, so a saved layout overrides them.
        GridTools.LoadLayout(LAYOUTFILE, gcErrorLog);

        gvErrorLog.ExpandAllGroups();
      }
      gcErrorLog.EndUpdate();
    }
    
    private void UpdateDataSource()
    {
      // A request made while a load is running is dropped, not queued.
      if (!bgworkerDataLoader.IsBusy)
      {
        ppnlLoadPanel.Show();
        bgworkerDataLoader.RunWorkerAsync();
      }
    }  
        
    #region Events
    private void clearToolStripMenuItem_Click(object sender, EventArgs e)
    {
      SBErrorLog.Clear();
      UpdateDataSource();
    }

    private void printToolStripMenuItem_Click(object sender, EventArgs e)
    {
      _isPrinting = true;
      gcErrorLog.ShowPrintPreview();
      _isPrinting = false;
    }

    private void gvErrorLog_PopupMenuShowing(object sender, DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventArgs e)
    {
      // The item is added only for right-clicks on the column header or group panel, and it starts
      // its own menu group.
      if (e.HitInfo.InColumnPanel || e.HitInfo.InGroupPanel)
      {
        DevExpress.Utils.Menu.DXMenuItem mRestoreLayout = new DevExpress.Utils.Menu.DXMenuItem("Reset Layout", new EventHandler(ResetLayout));
        mRestoreLayout.BeginGroup = true;
        e.Menu.Items.Add(mRestoreLayout);
      }
    }

    private void ResetLayout(object sender, EventArgs e)
    {
      GridTools.ResetLayout(LAYOUTFILE, gvErrorLog);
    }

    //Method to reduce row heights.
    private void gvErrorLog_CalcRowHeight(object sender, RowHeightEventArgs e)
    {
      // Printing keeps the default heights, and negative handles are left alone.
      if (_isPrinting || e.RowHandle < 0)
        return;

      // The Description text is measured as a single line in the focused-cell font.
      string value = ((sender as GridView).GetRow(e.RowHandle) as ErrorLogViewModel).Description;
      double columnWidth = (sender as GridView).Columns["Description"].Width;
      double textWidth = System.Windows.Forms.TextRenderer.MeasureText(value, (sender as GridView).Appearance.FocusedCell.Font).Width;
      double textHeight = System.Windows.Forms.TextRenderer.MeasureText(value, (sender as GridView).Appearance.FocusedCell.Font).Height;
      // Example: text 15 high and 450 wide in a 200-wide column with a 12-high row gives ceil(1.5)
      // * 10 = 20, then 20 * ceil(2.25) = 60. Text 1100 wide would give 120, which is capped at
      // 100.
      if (textHeight > e.RowHeight)
      {
        e.RowHeight = (int)Math.Ceiling(textHeight / 10.0) * SINGLEROWHEIGHT;
      }
      if (textWidth > columnWidth)
      {
        e.RowHeight = e.RowHeight * (int)Math.Ceiling(textWidth / columnWidth);
      }
      if (e.RowHeight > MAXROWHEIGHT)
        e.RowHeight = MAXROWHEIGHT;
    }

    private void gvErrorLog_CustomColumnSort(object sender, DevExpress.XtraGrid.Views.Base.CustomColumnSortEventArgs e)
    {
      if (e.Column.FieldName == "ErrorTime")
      {
        // Both values are converted to text and parsed back with DateTime.Parse in the current
        // culture; other columns keep the default comparison.
        DateTime date = DateTime.Parse(e.Value1.ToString());
        DateTime date2 = DateTime.Parse(e.Value2.ToString());
        e.Result = DateTime.Compare(date, date2);
        e.Handled = true;
      }
        
    }

    /// <summary>
    /// Every print or preview of the grid uses landscape pages.
    /// </summary>
    private void gvErrorLog_PrintInitialize(object sender, DevExpress.XtraGrid.Views.Base.PrintInitializeEventArgs e)
    {
      (e.PrintingSystem as DevExpress.XtraPrinting.PrintingSystemBase).PageSettings.Landscape = true;
    }

    #endregion

    #region Form Events

    private void frmErrorLog_FormClosing(object sender, FormClosingEventArgs e)
    {
      // The worker notices cancellation only after its read finishes.
      if (bgworkerDataLoader.IsBusy)
        bgworkerDataLoader.CancelAsync();
      if (_loadComplete)
      {
        GridTools.SaveLayout(LAYOUTFILE, gcErrorLog);
      }
        
    }

    #endregion

    #region Button Events

    private void btnOk_Click(object sender, EventArgs e)
    {
      this.Close();
    }

    #endregion

    #region Background Worker Events

    private void bgworkerDataLoader_DoWork(object sender, DoWorkEventArgs e)
    {
      // Runs on the worker thread, where ToList reads every row so the UI thread receives a
      // finished list. With no model, Result stays null and InitializeGrid skips configuration.
      _loadComplete = false;
      if (SBErrorLog.Model != null)
        e.Result = new ErrorLogBC().ReadErrorLogViewModel(SBErrorLog.Model).ToList();
      if (bgworkerDataLoader.CancellationPending)
        e.Cancel = true;
    }

    private void bgworkerDataLoader_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
    {
      // Runs on the UI thread. A successful load binds and configures the grid, and a failed load
      // only hides the panel. A cancelled load leaves both untouched.
      if (!this.IsDisposed && !e.Cancelled && e.Error == null)
      {
        gcErrorLog.DataSource = e.Result;
        this.InitializeGrid();
        ppnlLoadPanel.Hide();
      }
      else if (!this.IsDisposed && e.Error != null)
      {
        ppnlLoadPanel.Hide();
      }
      // Set whatever the outcome, so closing the form after any load saves the layout.
      _loadComplete = true;
    }



    #endregion

    #region Designer Code
    /// <summary>
    /// Cleans up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.btnOk = new System.Windows.Forms.Button();
      this.menuStrip1 = new System.Windows.Forms.MenuStrip();
      this.printToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.clearToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.gcErrorLog = new DevExpress.XtraGrid.GridControl();
      this.gvErrorLog = new DevExpress.XtraGrid.Views.Grid.GridView();
      this.ppnlLoadPanel = new DevExpress.XtraWaitForm.ProgressPanel();
      this.bgworkerDataLoader = new System.ComponentModel.BackgroundWorker();
      this.menuStrip1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.gcErrorLog)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gvErrorLog)).BeginInit();
      this.SuspendLayout();
      // 
      // btnOk
      // 
      this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.btnOk.Location = new System.Drawing.Point(1264, 554);
      this.btnOk.Name = "btnOk";
      this.btnOk.Size = new System.Drawing.Size(75, 23);
      this.btnOk.TabIndex = 1;
      this.btnOk.Text = "OK";
      this.btnOk.UseVisualStyleBackColor = true;
      this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
      // 
      // menuStrip1
      // 
      this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.printToolStripMenuItem,
            this.clearToolStripMenuItem});
      this.menuStrip1.Location = new System.Drawing.Point(0, 0);
      this.menuStrip1.Name = "menuStrip1";
      this.menuStrip1.Size = new System.Drawing.Size(1351, 24);
      this.menuStrip1.TabIndex = 4;
      this.menuStrip1.Text = "menuStrip1";
      // 
      // printToolStripMenuItem
      // 
      this.printToolStripMenuItem.Name = "printToolStripMenuItem";
      this.printToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
      this.printToolStripMenuItem.Text = "Print";
      this.printToolStripMenuItem.Click += new System.EventHandler(this.printToolStripMenuItem_Click);
      // 
      // clearToolStripMenuItem
      // 
      this.clearToolStripMenuItem.Name = "clearToolStripMenuItem";
      this.clearToolStripMenuItem.Size = new System.Drawing.Size(46, 20);
      this.clearToolStripMenuItem.Text = "Clear";
      this.clearToolStripMenuItem.Click += new System.EventHandler(this.clearToolStripMenuItem_Click);
      // 
      // gcErrorLog
      // 
      this.gcErrorLog.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                  | System.Windows.Forms.AnchorStyles.Left)
                  | System.Windows.Forms.AnchorStyles.Right)));
      this.gcErrorLog.Cursor = System.Windows.Forms.Cursors.Default;
      this.gcErrorLog.Location = new System.Drawing.Point(0, 27);
      this.gcErrorLog.MainView = this.gvErrorLog;
      this.gcErrorLog.Name = "gcErrorLog";
      this.gcErrorLog.Size = new System.Drawing.Size(1351, 521);
      this.gcErrorLog.TabIndex = 5;
      this.gcErrorLog.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvErrorLog});
      // 
      // gvErrorLog
      // 
      this.gvErrorLog.GridControl = this.gcErrorLog;
      this.gvErrorLog.Name = "gvErrorLog";
      this.gvErrorLog.PopupMenuShowing += new DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventHandler(this.gvErrorLog_PopupMenuShowing);
      this.gvErrorLog.CalcRowHeight += new DevExpress.XtraGrid.Views.Grid.RowHeightEventHandler(this.gvErrorLog_CalcRowHeight);
      this.gvErrorLog.CustomColumnSort += new DevExpress.XtraGrid.Views.Base.CustomColumnSortEventHandler(this.gvErrorLog_CustomColumnSort);
      this.gvErrorLog.PrintInitialize += new DevExpress.XtraGrid.Views.Base.PrintInitializeEventHandler(this.gvErrorLog_PrintInitialize);
      // 
      // ppnlLoadPanel
      // 
      this.ppnlLoadPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.ppnlLoadPanel.Appearance.BackColor = System.Drawing.Color.Transparent;
      this.ppnlLoadPanel.Appearance.Options.UseBackColor = true;
      this.ppnlLoadPanel.AppearanceCaption.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
      this.ppnlLoadPanel.AppearanceCaption.Options.UseFont = true;
      this.ppnlLoadPanel.AppearanceDescription.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
      this.ppnlLoadPanel.AppearanceDescription.Options.UseFont = true;
      this.ppnlLoadPanel.Caption = "Loading...";
      this.ppnlLoadPanel.Description = "";
      this.ppnlLoadPanel.Location = new System.Drawing.Point(12, 554);
      this.ppnlLoadPanel.Name = "ppnlLoadPanel";
      this.ppnlLoadPanel.Size = new System.Drawing.Size(149, 21);
      this.ppnlLoadPanel.TabIndex = 6;
      this.ppnlLoadPanel.Text = "ppnlLoadPanel";
      // 
      // bgworkerDataLoader
      // 
      this.bgworkerDataLoader.WorkerSupportsCancellation = true;
      this.bgworkerDataLoader.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgworkerDataLoader_DoWork);
      this.bgworkerDataLoader.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgworkerDataLoader_RunWorkerCompleted);
      // 
      // frmErrorLog
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(1351, 578);
      this.Controls.Add(this.ppnlLoadPanel);
      this.Controls.Add(this.gcErrorLog);
      this.Controls.Add(this.menuStrip1);
      this.Controls.Add(this.btnOk);
      this.MainMenuStrip = this.menuStrip1;
      this.Name = "frmErrorLog";
      this.Text = "Error Log";
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmErrorLog_FormClosing);
      this.menuStrip1.ResumeLayout(false);
      this.menuStrip1.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.gcErrorLog)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gvErrorLog)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();

        }


        #endregion
        private System.ComponentModel.IContainer components;
    private System.Windows.Forms.Button btnOk;
    private System.Windows.Forms.MenuStrip menuStrip1;
    private System.Windows.Forms.ToolStripMenuItem printToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem clearToolStripMenuItem;
    private DevExpress.XtraGrid.GridControl gcErrorLog;
    private DevExpress.XtraGrid.Views.Grid.GridView gvErrorLog;
    private DevExpress.XtraWaitForm.ProgressPanel ppnlLoadPanel;
    /// <summary>
    /// InitializeComponent sets WorkerSupportsCancellation on this worker, which the CancelAsync
    /// call in frmErrorLog_FormClosing requires.
    /// </summary>
    private System.ComponentModel.BackgroundWorker bgworkerDataLoader;
    #endregion Designer Code
  }
}
