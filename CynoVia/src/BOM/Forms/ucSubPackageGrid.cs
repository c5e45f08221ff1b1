/*
 * Shows sub-package rows, which link a parent package to a child (mini) package, in an editable
 * grid built on BaseMaterialGrid. The constructor creates the controls and then configures the
 * grid in one pass: data table, read-only keys, parent and child package dropdowns whose extra
 * columns get "Parent" and "Child" captions, calc rule, BOM use and condition lookups, and the
 * unbound-data handler. The saved layout is applied from the Load event. The context menu and edit
 * handling are shared with the base class; this grid adds a row delete and, on a row, a
 * tree-filter request to the observer.
 */
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using SyneTo.BOM;
using SelraLin.EntityFramework;
using VelnoVex.EntityFramework;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace CynoVia.BOM.Forms
{
    public partial class ucSubPackageGrid : BaseMaterialGrid, IObjectClassColumn
    {
        public ucSubPackageGrid(IMaterialManagerObserver observer) : base(observer)
        {
            // The designer controls must exist before InitialFormSettings touches
            // gvSubPackageGrid.
            InitializeComponent();
            InitialFormSettings();
        }

        protected override void InitialFormSettings()
        {
            // Only the layout name is stored here; ucSubPackageGrid_Load applies it after setup.
            SetLayoutFile("Layout_MaterialManager_SubPackage");
            InitialSetup(gvSubPackageGrid);
            
            // Every column change up to the matching EndUpdate is applied as one repaint; keep the
            // two calls paired.
            gvSubPackageGrid.BeginUpdate();
            SetDataTable("SubPackages");
            // The key columns must exist in the SubPackages table set just before, or these
            // lookups by name fail.
            gvSubPackageGrid.Columns["SubPackageID"].OptionsColumn.ReadOnly = true;
            gvSubPackageGrid.Columns["MiniPackageID"].OptionsColumn.ReadOnly = true;

            // The raw MiniPackageID column is captured now and hidden further down, after the
            // child dropdown has added its own "Child Package ID" view column.
            GridColumn pkgIDColumn = gvSubPackageGrid.Columns["MiniPackageID"];
            // set dropdown.
            gvSubPackageGrid.Columns["PackageID"].Caption = "Parent Package ID";
            // The parent dropdown adds one view column per listed field. Each key below is
            // "Package - " plus one of those fields, for example "Package - AutodeskCode" becomes
            // "Parent Code".
            SetColumnDropdownWithViewColumns( "PackageID", "PackageInfo", "PackageID", new string[] { "PackageDescription", "ParentObjectClassID", "AutodeskCode", "Notes", "ModifyTimeStamp" }, true);
            Dictionary<string, string> newNames = new Dictionary<string, string>();
            newNames.Add("Package - PackageDescription", "Parent Description");
            newNames.Add("Package - ParentObjectClassID", "Parent Object Class");
            newNames.Add("Package - AutodeskCode", "Parent Code");
            newNames.Add("Package - Notes", "Parent Notes");
            newNames.Add("Package - ModifyTimeStamp", "Parent Modified");
            ChangeColumnNames(newNames);

            // This is the same PackageInfo lookup used for the child side. Its generated captions
            // start with "MiniPackage - ", which is the prefix the next dictionary renames to
            // "Child ...".
            SetColumnDropdownWithViewColumns( "MiniPackageID", "PackageInfo", "PackageID", new string[] { "PackageID", "PackageDescription", "AutodeskCode", "Notes", "ModifyTimeStamp" }, true);

            newNames = new Dictionary<string, string>();
            newNames.Add("MiniPackage - PackageID", "Child Package ID");
            newNames.Add("MiniPackage - PackageDescription", "Child Description");
            newNames.Add("MiniPackage - AutodeskCode", "Child Code");
            newNames.Add("MiniPackage - Notes", "Child Notes");
            newNames.Add("MiniPackage - ModifyTimeStamp", "Child Modified");
            ChangeColumnNames(newNames);

            // A VisibleIndex of -1 hides the raw child ID column. The child ID is still shown
            // through the "Child Package ID" view column.
            pkgIDColumn.VisibleIndex = -1;

            GridColumn calcRuleColumn = gvSubPackageGrid.Columns["CalcRuleID"];
            SetColumnDropdownWithViewColumns("CalcRuleID", "CalcRules", "RuleId", new string[] { "Formula", "RuleDescription" }, true);
            SetColumnDropdownWithViewColumns("BOMUseID", "BOMUse", "BOMUseID", new string[] { "BOMUseID", "BOMUse", "Description" }, true);

            // Here ConditionID gets a plain dropdown keyed and displayed by ConditionID, with no
            // extra view columns, and its caption is then changed to "Condition".
            SetColumnDropdown("ConditionID", "OptionStringConditions", "ConditionID", new string[0], "ConditionID");
            ChangeColumnName("ConditionID", "Condition");
            // The handler is removed before it is added, so it stays attached once even if setup
            // runs again.
            gvSubPackageGrid.CustomUnboundColumnData -= _gridView_CustomObjectClassNameUnbountData;
            gvSubPackageGrid.CustomUnboundColumnData += _gridView_CustomObjectClassNameUnbountData;
            gvSubPackageGrid.EndUpdate();
        }

        private void ucSubPackageGrid_Load(object sender, EventArgs e)
        {
            // The layout is restored once the column configuration is complete.
            LoadLayout();
        }

        public void _gridView_CustomObjectClassNameUnbountData(Object sender, CustomColumnDataEventArgs e)
        {
            // The base handler fills e.Value first. Only the synced parent object-class column is
            // then rewritten, for example an ID of 7 becomes GetObjectClassName("7"). A null value
            // is left untouched.
            _gridView_CustomUnboundColumnData(sender, e);
            // get object class name
            if (e.Column.FieldName == "Synced_ParentObjectClassID_PackageID")
            {
                if (e.Value != null)
                {
                    e.Value = ObjectClassColumn.GetObjectClassName(e.Value.ToString());
                }
            }
        }

        /// <summary>
        /// Show popup menu
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void gvSubPackageGrid_PopupMenuShowing(object sender, DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventArgs e)
        {
            // The shared items come first; the delete entry opens its own group.
            _gv_PopupMenuShowing(sender, e);

            // delete component option
            DevExpress.Utils.Menu.DXMenuItem deleteRows = new DevExpress.Utils.Menu.DXMenuItem("Delete Selected Rows", DeleteSelectedRows);
            deleteRows.BeginGroup = true;
            e.Menu.Items.Add(deleteRows);

            // is row, show expand in tree.
            if (e.HitInfo.InRow)
            {
                // This entry is offered only when the click lands on a row.
                DevExpress.Utils.Menu.DXMenuItem expandTree = new DevExpress.Utils.Menu.DXMenuItem("Apply Filter to Material Tree", ExpandInTree);
                expandTree.BeginGroup = true;
                e.Menu.Items.Add(expandTree);
            }
        }

        private void ExpandInTree(object sender, EventArgs e)
        {
            // Only the event type is sent, with null arguments; the observer handles
            // ApplyFilterByID.
            ObserverEventArgs eventArgs = new ObserverEventArgs(RelayEventType.ApplyFilterByID);
            Observer.RelayEvent(this, eventArgs, null, null);
        }

        private void gvSubPackageGrid_RowUpdated(object sender, RowObjectEventArgs e)
        {
            // Row saves go through the shared base handler.
            _gv_RowUpdated(sender, e);
        }
    }
}
