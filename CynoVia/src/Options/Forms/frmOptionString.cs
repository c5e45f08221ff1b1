/*
 * Provides a dialog where a boolean option expression is built by dragging token arrows or by
 * typing text, and keeps the two views in step. On load it hides itself, picks an option table on
 * a background worker, then builds arrows from OriginalOptionString, binds the grid and shows
 * itself. Arrows sit in pnlOptionString between two disabled edge arrows, and their child order is
 * the expression order: RebuildOptionString reads them left to right into OptionString and
 * validates the result. Typed text goes the other way through tbxOptString_TextChanged. The
 * _activeChangeFrom and _bypassTextChangeEvent flags decide which side may rewrite the other.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using DevExpress.Utils;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using LANROTROBlackpointGeneral;
using LANROTROBlackpointGeneral.Tools.Extensions;
using CynoVia.Toolbox.Forms;
using CynoVia.Tools;
using VelnoVex;
using VelnoVex.Options;
using VelnoVex.Settings;
using LANROTROBlackpointGeneral.Tools;
using VelnoVex.Tools;

namespace CynoVia.Options.Forms {

    public class frmOptionString : Form {

        #region Fields

        private const int _systemArrowPanelMinHeight = 60;
        private const int _systemArrowPanelMinWidth = 100;

        private const int _arrowPanelMinHeight = 60;
        private const int _arrowPanelMinWidth = 100;

        private bool _resizeTriggerOn = true;
        private Point _lastPoint = Point.Empty;
        /// <summary>
        /// Counter prefixed to every created arrow's Name. It only grows, so names stay distinct
        /// within one form and ControlIsInPanel can find an arrow by name.
        /// </summary>
        private int _arrowid = 1;
        private string _optionString = string.Empty;
        /// <summary>
        /// Row hit captured on a left press in the grid. gvModelOptions_MouseMove starts the drag
        /// from it once the pointer has moved far enough, then clears it.
        /// </summary>
        private GridHitInfo _downHitInfo;
        private string _calledFromID;
        private frmCheckOptionString _checkOptionStringForm;
        /// <summary>
        /// The arrow being dragged: either a panel arrow being moved or a fresh copy of a palette
        /// button or grid row. It is null when no drag is in progress.
        /// </summary>
        private ArrowButton _draggingArrow;

        /// <summary>
        /// Disabled bookend arrows, kept at child index 0 and at the last index of pnlOptionString.
        /// The index arithmetic in ClearArrows, AppendArrow and CalculateIndexBasedOnPoint assumes
        /// this layout.
        /// </summary>
        private ArrowButton _edgeStart;
        private ArrowButton _edgeEnd;
        private int _panelBlockStartLocation = 20;
        /// <summary>
        /// When true, option names come from the MasterOptions table and chunk validation is told
        /// so; otherwise they come from ExtendedModelOptions.
        /// </summary>
        private bool _isCompanyOptionList;
        /// <summary>
        /// Last DragOver coordinates, so an arrow is repositioned only when the pointer has
        /// actually moved.
        /// </summary>
        private double _lastX;
        private double _lastY;
        /// <summary>
        /// Seed expression, read once when the data load completes, so it must be set through
        /// OriginalOptionString before the form loads.
        /// </summary>
        private string _oldOptionString;
        private object _refControl;
        private frmProgress _loadingProgress;
        /// <summary>
        /// Table bound to the grid. It is chosen on the worker thread and bound on the UI thread in
        /// DataLoadWorker_RunWorkerCompleted.
        /// </summary>
        private DataTable _dtTempModelOptions;
        /// <summary>
        /// Keeps OK and Check enabled whatever the validation result; see AdjustFormFormValidation.
        /// </summary>
        private bool _bypassValidation;

        #endregion

        #region Properties

        public string OriginalOptionString {
            get { return _oldOptionString; }
            set { _oldOptionString = value; }
        }

        /// <summary>
        /// Last expression built from the arrows, or the reformatted textbox value; callers read it
        /// after the form closes.
        /// </summary>
        public string OptionString {
            get { return _optionString; }
        }

        public object RefControl {
            get { return _refControl; }
            set { _refControl = value; }
        }

        public string CalledFromID {
            get { return _calledFromID; }
            set { _calledFromID = value; }
        }

        public List<string> ObjectCollection { get; set; }

        public GridView ParentView { get; set; }

        /// <summary>
        /// ARROWS lets RebuildOptionString write the built string back to the textbox; NONE leaves
        /// the textbox as the user typed it.
        /// </summary>
        enum ChangeFromType { TEXTBOX, ARROWS, NONE };
        ChangeFromType _activeChangeFrom = ChangeFromType.NONE;
        /// <summary>
        /// While true, tbxOptString_TextChanged returns at once, so writing the textbox from the
        /// arrows does not re-parse it into arrows.
        /// </summary>
        private bool _bypassTextChangeEvent;

        #endregion

        #region Constructors

        /// <summary>
        /// Leaves validation on and uses the model option table.
        /// </summary>
        public frmOptionString() {
            Initialize();
        }

        public frmOptionString(bool bypassValidation, bool isCompanyWideOptionList) {
            _bypassValidation = bypassValidation;
            _isCompanyOptionList = isCompanyWideOptionList;
            Initialize();
        }

        #endregion

        #region Methods

        #region Base Form Events

        /// <summary>
        /// Initialize
        /// </summary>
        public void Initialize() {
            // Controls are created first; the tables are loaded after, so the later background
            // step finds them in the data set.
            InitializeComponent();
            LoadMissingTables();
        }

        /// <summary>
        /// Load the option tables that are not yet present in the master data
        /// </summary>
        private void LoadMissingTables() {
            // Each of the four tables is loaded only when the data set lacks it, so reopening the
            // dialog reuses what is already loaded.
            if (!MasterData.MasterOptionsDataSet.Tables.Contains("MasterOptions")) {
                MasterData.LoadTable("MasterOptions");
            }
            if (!MasterData.MasterOptionsDataSet.Tables.Contains("ModelOptions")) {
                MasterData.LoadTable("ModelOptions");
            }
            if (!MasterData.MasterOptionsDataSet.Tables.Contains("OptionCategory")) {
                MasterData.LoadTable("OptionCategory");
            }
            if (!MasterData.MasterOptionsDataSet.Tables.Contains("OptionLocation")) {
                MasterData.LoadTable("OptionLocation");
            }
        }

        /// <summary>
        /// frmOptionString Load Event
        /// </summary>
        private void frmOptionString_Load(object sender, EventArgs e) {
            BuildDefault();
        }

        /// <summary>
        /// The edge arrows are created before the worker starts because the completion handler
        /// moves _edgeEnd to the end of the panel. Layout stays suspended and the form stays hidden
        /// until that handler resumes layout and shows the form.
        /// </summary>
        public void BuildDefault() {
            GeneralFormTools.SetWaitCursor();
            pnlOptionString.SuspendLayout();
            Cursor = Cursors.WaitCursor;
            Visible = false;
            CreateBaseArrows();

            // The worker only chooses which table to show. Because it is created on the UI thread,
            // RunWorkerCompleted runs there too, and that handler is where every control is
            // touched.
            var worker = new BackgroundWorker();
            worker.DoWork += new DoWorkEventHandler(DataLoadWorker_DoWork);
            worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(DataLoadWorker_RunWorkerCompleted);

            // The progress window stays open until the completion handler closes it.
            _loadingProgress = new frmProgress(0, 0, "Loading...");
            _loadingProgress.Show();

            worker.RunWorkerAsync();
        }

        private void DataLoadWorker_DoWork(object sender, DoWorkEventArgs e) {
            DataTable dtModelOptions = MasterData.MasterOptionsDataSet.Tables["ModelOptions"];
            DataTable dtMasterOptions = MasterData.MasterOptionsDataSet.Tables["MasterOptions"];

            // Company lists use the master table itself; other lists use ExtendedModelOptions.
            if (_isCompanyOptionList) {
                _dtTempModelOptions = dtMasterOptions;
            }
            else {
                _dtTempModelOptions = MasterData.MasterOptionsDataSet.Tables["ExtendedModelOptions"];
            }
        }

        private void DataLoadWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e) {
            // Paired with EndUpdate at the end of this handler, so the grid repaints once after
            // binding, layout and grouping.
            gvModelOptions.BeginUpdate();

            // On a normal load only the edges are present, so no clear is needed. Setting the
            // textbox next fires tbxOptString_TextChanged when the text changes, which clears and
            // rebuilds the arrows from the reformatted value.
            BuildComponentsFromString(_oldOptionString, false);
            tbxOptString.Text = _oldOptionString;
            pnlOptionString.ResumeLayout();

            GeneralFormTools.ResetCursor();

            // Restores the auto-expand preference that frmOptionString_FormClosing saves.
            var autoExpand = GeneralSettings.GetUserSettingValue<bool>(Definitions.UserSettingsKey.OptionStringAutoExpandOn);
            cbxAutoExpandGroups.Checked = autoExpand;
            gcModelOptions.DataSource = _dtTempModelOptions;
            gvModelOptions.PopulateColumns();

            // With no saved layout, only the nine listed fields stay visible; a saved layout takes
            // precedence over this default.
            if (!FormTools.LoadLayout(Definitions.OPTION_STRING_LAYOUT_FILENAME, gcModelOptions)) {
                // Hide columns generally not needed:
                for (var i = gvModelOptions.Columns.Count - 1; i >= 0; i--) {
                    string column = gvModelOptions.Columns[i].FieldName;
                    if (!column.Equals("OptionName") &&
                        !column.Equals("Description") &&
                        !column.Equals("OptionSelection") &&
                        !column.Equals("OptionValue") &&
                        !column.Equals("SelectionDescription") &&
                        !column.Equals("ValueDescription") &&
                        !column.Equals("OptionCategoryName") &&
                        !column.Equals("OptionLocationName") &&
                        !column.Equals("IsCadOption")) {
                        gvModelOptions.Columns[i].Visible = false;
                    }
                }
            }

            if (cbxAutoExpandGroups.Checked) {
                gvModelOptions.ExpandAllGroups();
            }

            gvModelOptions.Focus();

            // The form is shown only now, once the arrows, text and grid are ready.
            Visible = true;
            Cursor = Cursors.Default;
            _loadingProgress.Close();
            gvModelOptions.EndUpdate();
        }

        #endregion

        #region Build String Methods

        /// <summary>
        /// Build Option String
        /// </summary>
        public bool RebuildOptionString( bool isDragging ) {

            // Walks the panel's controls in child order, which is display order, including both
            // edge arrows; non-arrow controls are skipped.
            List<OptionChunk> optionchunks = new List<OptionChunk>();

            for (int x = 0; x < pnlOptionString.Controls.Count; x++) {
                ArrowButton optionArrowButton = pnlOptionString.Controls[x] as ArrowButton;
                if (optionArrowButton != null) {
                    OptionChunk optionChunk = new OptionChunk( optionArrowButton );
                    optionchunks.Add(optionChunk);
                }
            }

            string resultString = "";
            // Each token gets a trailing space, and AND or OR also get a leading one. The edge
            // arrows have empty text and so add only spaces, which Trim removes.
            for (int i = 0; i < optionchunks.Count; i++) {
                OptionChunk controlToProcess = optionchunks[i];
                if (controlToProcess != null) {
                    string textToAdd = controlToProcess.ArrowButton.Text;
                    if (textToAdd.Equals("AND") || textToAdd.Equals("OR")) {
                        textToAdd = " " + textToAdd;
                    }
                    textToAdd = textToAdd + " ";
                    resultString += textToAdd;
                }
            }

            resultString = resultString.Trim();
            resultString = resultString.ReplaceWhitespace(" ");
            // Drops spaces just inside brackets, e.g. "( A AND B )" becomes "(A AND B)".
            resultString = resultString.Replace("( ", "(");
            resultString = resultString.Replace(" )", ")");
            _optionString = resultString;

            // To epxedite debugging; set the textbox
            if ( _activeChangeFrom == ChangeFromType.ARROWS ) {
                // Workaround to handle user typing and giving a trailing space:
                if (tbxOptString.Text.EndsWith(" ")) {
                    // A trailing space already in the textbox is kept, so the text written back
                    // still ends with it.
                    tbxOptString.Text = _optionString + " ";
                }
                else {
                    tbxOptString.Text = _optionString;
                }
            }

            // The string counts as valid only if both the whole-expression check and every
            // per-chunk check pass; the result also drives the OK and Check buttons.
            bool booleanReturnValue = OptionStringTools.IsValidOptionString(_optionString);
            bool componentValidation = ValidateOptionStringChunks(optionchunks);
            bool isValid = booleanReturnValue && componentValidation;

            AdjustFormFormValidation(isValid);

            return isValid;
        }

        private void AdjustFormFormValidation(bool isValid) {
            // With bypass on, the buttons stay enabled and the box stays white even for an invalid
            // string, though RebuildOptionString still returns the real result.
            if ( _bypassValidation ) {
                isValid = true;
            }

            btnOK.Enabled = isValid;
            btnCheck.Enabled = isValid;

            // White is set first so a string that becomes valid again loses the salmon highlight.
            tbxOptString.BackColor = Color.White;

            if (!isValid) {
                tbxOptString.BackColor = Color.LightSalmon;
            }
        }

        /// <summary>
        /// Create base arrows
        /// </summary>
        private void CreateBaseArrows() {
            // Create start bracket
            _edgeStart = CreateOptionArrowControl("");
            // Flat outer side and pointed inner side. Both edges have empty text, so they add
            // nothing to the built string.
            _edgeStart.LeftStyle = ArrowStyle.Flat;
            _edgeStart.RightStyle = ArrowStyle.Point;
            _edgeStart.Name = "startedge";
            // Add Control to panel, Add Control To Panel/Control Collection
            pnlOptionString.Controls.Add(_edgeStart);
            // Disabled controls receive no mouse events, so the edges cannot be dragged and serve
            // only as index anchors.
            _edgeStart.Enabled = false;
            // Create end bracket
            _edgeEnd = CreateOptionArrowControl("");
            _edgeEnd.LeftStyle = ArrowStyle.Point;
            _edgeEnd.RightStyle = ArrowStyle.Flat;
            _edgeEnd.Name = "endedge";
            pnlOptionString.Controls.Add(_edgeEnd);
            // Set control to always disabled
            _edgeEnd.Enabled = false;
        }

        /// <summary>
        /// Build components from string
        /// </summary>
        private void BuildComponentsFromString(string inputOptionString, bool isFromTextBox) {
            // Clear the arrows
            if (isFromTextBox)
                ClearArrows();

            // if there is no string, or nothing in the editcombo then return
            if (inputOptionString == null || inputOptionString.Length < 1 || inputOptionString.ToLower().Equals("option string")) // "Option String" is default helper Text
                return;

            // turn string into array list
            ArrayList snips = OptionStringTools.BreakStringToArray(inputOptionString); ;

            // For each item in the array, create a new button
            for (int i = 0; i < snips.Count; i++) {
                // Each element becomes one arrow, appended after the end edge until that edge is
                // moved back to the last index below.
                string workingOptionCode = snips[i] as string;
                ArrowButton optionArrowButton = CreateOptionArrowControl(workingOptionCode);
                pnlOptionString.Controls.Add(optionArrowButton);
            }

            // Reset the end bracket to the last column in the list
            pnlOptionString.Controls.SetChildIndex(_edgeEnd, (pnlOptionString.Controls.Count - 1));

            // Validates the result and updates the buttons; the textbox is written only if a
            // caller has set ARROWS mode.
            RebuildOptionString(false);
        }

        /// <summary>
        /// Checks each chunk in panel order. The loop stops before the last chunk, which under the
        /// panel layout is the end edge.
        /// </summary>
        private bool ValidateOptionStringChunks(List<OptionChunk> optionchunks) {
            bool result = true;

            for (int i = 0; i < optionchunks.Count - 1; i++) {
                if (!optionchunks[i].ValidateOptionCode(this._isCompanyOptionList)) {
                    result = false;
                }
            }

            return result;
        }

        #endregion

        #region Create Controls

        /// <summary>
        /// Used where position does not matter, since the panel's flow layout places arrows by
        /// child index.
        /// </summary>
        private ArrowButton CreateOptionArrowControl(string optionCode) {
            return CreateOptionArrowControl(optionCode, new Point(0, 0));
        }

        /// <summary>
        /// Create Arrow Button Controls to aid in building option string
        /// </summary>
        private ArrowButton CreateOptionArrowControl(string optionCode, Point startPoint) {

            // Bracket arrows copy colors, size and font from the palette bracket buttons; other
            // tokens keep the ArrowButton defaults.
            ArrowButton result = new ArrowButton();
            if (optionCode == "(") {
                result.HoverEndColor = btnLeftGroup.HoverEndColor;
                result.HoverStartColor = btnLeftGroup.HoverStartColor;
                result.NormalEndColor = btnLeftGroup.NormalEndColor;
                result.NormalStartColor = btnLeftGroup.NormalStartColor;
                result.Size = btnLeftGroup.Size;
                result.Font = btnLeftGroup.Font;

            }
            else if (optionCode == ")") {
                result.HoverEndColor = btnRightGroup.HoverEndColor;
                result.HoverStartColor = btnRightGroup.HoverStartColor;
                result.NormalEndColor = btnRightGroup.NormalEndColor;
                result.NormalStartColor = btnRightGroup.NormalStartColor;
                result.Size = btnRightGroup.Size;
                result.Font = btnRightGroup.Font;
            }

            // Created arrows get the drag handlers but not DoubleClick, which only the palette
            // buttons have.
            result.MouseDown += ArrowButton_MouseDown;
            result.MouseMove += ArrowButton_MouseMove;
            result.MouseUp += ArrowButton_MouseUp;
            // E.g. with _arrowid at 1, an "AND" arrow gets the name "2AND".
            _arrowid++;
            result.Name = _arrowid + optionCode;
            result.Text = optionCode;

            // Check to see if the arrow that we're dragging havent gone past edges
            if (_edgeStart != null && _edgeEnd != null) {
                foreach (object item in pnlOptionString.Controls) {
                    ArrowButton buttonInControl = (ArrowButton)item;
                    if (result.Location.X > buttonInControl.Location.X) {
                        if (result.Location.X < (buttonInControl.Location.X + buttonInControl.Width)) {
                            pnlOptionString.Controls.GetChildIndex(buttonInControl);
                        }
                    }
                }
            }

            SetEndStyles(result);

            return result;
        }

        #endregion

        #region Button Styles

        [Obsolete]
        private void SetEndStyles(ArrowButton workingArrow) {
            #region Set end styles

            // Each shape matches the one InitializeComponent gives the palette button with the
            // same text; option codes get a notch on both sides.
            switch (workingArrow.Text) {
                case "AND":
                    workingArrow.LeftStyle = ArrowStyle.Point;
                    workingArrow.RightStyle = ArrowStyle.Point;
                    break;
                case "OR":
                    workingArrow.LeftStyle = ArrowStyle.Point;
                    workingArrow.RightStyle = ArrowStyle.Point;
                    break;
                case "NOT":
                    workingArrow.LeftStyle = ArrowStyle.Notch;
                    workingArrow.RightStyle = ArrowStyle.Point;
                    break;
                case "(":
                    workingArrow.LeftStyle = ArrowStyle.Notch;
                    workingArrow.RightStyle = ArrowStyle.Point;
                    break;
                case ")":
                    workingArrow.LeftStyle = ArrowStyle.Point;
                    workingArrow.RightStyle = ArrowStyle.Notch;
                    break;
                default:
                    workingArrow.LeftStyle = ArrowStyle.Notch;
                    workingArrow.RightStyle = ArrowStyle.Notch;
                    break;
            }

            #endregion
        }

        #endregion

        #region Common Button Events

        /// <summary>
        /// When closing a form, also close the check form - if it has been opened
        /// </summary>
        public void frmOptionString_FormClosed(object sender, FormClosedEventArgs e) {
            // Closes the check window too, so it does not outlive this form.
            if (_checkOptionStringForm != null)
                _checkOptionStringForm.Close();
        }

        /// <summary>
        /// Clear Button Click Event
        /// </summary>
        private void btnClear_Click(object sender, EventArgs e) {
            // Clearing the text fires tbxOptString_TextChanged, which removes the token arrows
            // before its empty-string early return.
            tbxOptString.Text = "";
        }

        /// <summary>
        /// Clear the option arrow button controls
        /// </summary>
        private void ClearArrows() {
            // E.g. with start, A, AND, B, end (Count 5) it removes indices 3, 2 and 1. Going
            // downward keeps the remaining lower indices valid while removing.
            for (int i = (pnlOptionString.Controls.Count - 2); i > 0; i--) { // -1 spares the field and -1 spares the end
                pnlOptionString.Controls.Remove(pnlOptionString.Controls[i]);
            }
        }

        /// <summary>
        /// Handles when a user clicks the Check Option String button
        /// </summary>
        private void btnCheck_Click(object sender, EventArgs e) {

            // At most one check window exists at a time; a second click only brings the open one
            // forward.
            if (_checkOptionStringForm == null) {
                _checkOptionStringForm = new frmCheckOptionString();
                // The window receives the string as it stands when opened; later edits are not
                // passed to it.
                _checkOptionStringForm.OptionString = _optionString;
                _checkOptionStringForm.Show();
                _checkOptionStringForm.FormClosed += new FormClosedEventHandler(frmCheckOptionString_FormClosed);
            }
            else {
                _checkOptionStringForm.BringToFront();
            }
        }

        /// <summary>
        /// Clearing the field lets the next Check click open a fresh window.
        /// </summary>
        public void frmCheckOptionString_FormClosed(object sender, FormClosedEventArgs e) {
            _checkOptionStringForm = null;
            Cursor.Current = Cursors.Default;
        }

        #endregion

        #region Arrow Button Events

        /// <summary>
        /// MouseDown on an arrow button to begin dragging and dropping
        /// </summary>
        private void ArrowButton_MouseDown(object sender, MouseEventArgs e) {
            if (e.Button == MouseButtons.Left) {
                ArrowButton workingArrow = (ArrowButton)sender;
                // A name found in the panel means an existing arrow is being moved. Otherwise the
                // sender is a palette button, and a new arrow with its text is made; the first
                // DragOver adds it to the panel.
                _draggingArrow = (ControlIsInPanel(workingArrow.Name, pnlOptionString) ? workingArrow : CreateOptionArrowControl(((ArrowButton)sender).Text, new Point(e.X, e.Y)));

                // Light blue marks the arrow while it is dragged; ResetDraggingArrow restores the
                // normal colors.
                _draggingArrow.NormalStartColor = Color.LightBlue;
                _draggingArrow.NormalEndColor = Color.LightBlue;
            }
        }

        private bool ControlIsInPanel(string controlName, Panel checkPanel) {
            // Searches child controls recursively by Name, relying on the distinct names given in
            // CreateOptionArrowControl.
            Control[] z = checkPanel.Controls.Find(controlName, true);
            return z.Length > 0;
        }

        /// <summary>
        /// ArrowButton_MouseMove
        /// </summary>
        private void ArrowButton_MouseMove(object sender, MouseEventArgs e) {
            // Starts a drag only when the pointer has moved since the last call. DoDragDrop blocks
            // until the drag ends and carries the arrow's name as data, while the panel handlers
            // work on _draggingArrow directly.
            if ((e.Button == MouseButtons.Left) && _draggingArrow != null && _lastPoint != e.Location) {
                _lastPoint = e.Location;
                _draggingArrow.DoDragDrop(_draggingArrow.Name, DragDropEffects.Move | DragDropEffects.Copy);
                Point cp = PointToClient(new Point(e.X, e.Y));
            }
        }

        void ArrowButton_MouseUp(object sender, MouseEventArgs e) {
            if (e.Button == MouseButtons.Left) {
                ResetDraggingArrow();
            }
        }

        /// <summary>
        /// Does nothing when no drag is active, so both MouseUp and DragDrop may call it.
        /// </summary>
        private void ResetDraggingArrow() {
            if (_draggingArrow == null)
                return;

            _draggingArrow.NormalStartColor = Color.WhiteSmoke;
            _draggingArrow.NormalEndColor = Color.DarkGray;
            _draggingArrow = null;
        }

        #endregion

        #region Option Panel Events

        private void pnlOptionString_DragEnter(object sender, DragEventArgs e) {
            // Move is always allowed, whatever the data, since the drop uses _draggingArrow rather
            // than e.Data.
            e.Effect = DragDropEffects.Move;

            // A new arrow that is not yet in the panel is highlighted when the pointer enters.
            if (_draggingArrow != null && !ControlIsInPanel(_draggingArrow.Name, pnlOptionString)) {
                _draggingArrow.NormalStartColor = Color.LightBlue;
                _draggingArrow.NormalEndColor = Color.LightBlue;
            }
        }

        private void pnlOptionString_DragOver(object sender, DragEventArgs e) {

            e.Effect = DragDropEffects.Move;
            if (e.X != _lastX || e.Y != _lastY) {
                // Make sure there is something to drag
                if (_draggingArrow == null) { return; }

                // Calculate Drag point
                Point ptInPnl = pnlOptionString.PointToClient(new Point(e.X, e.Y));
                // Index of the token under the pointer, computed before any add.
                int newIndex = CalculateIndexBasedOnPoint(ptInPnl);

                // First time in panel, must add the control first
                if (!pnlOptionString.Controls.Contains(_draggingArrow)) {
                    pnlOptionString.Controls.Add(_draggingArrow);
                    // An arrow added here sits one slot after the hovered token, while an arrow
                    // already in the panel takes the hovered token's slot. E.g. with only the
                    // edges present, the index comes back as 0 and becomes 1 here, between the
                    // edges.
                    newIndex++;
                }

                pnlOptionString.Controls.SetChildIndex(_draggingArrow, newIndex);
                pnlOptionString.Refresh();
            }
            _lastX = e.X;
            _lastY = e.Y;

            // Runs on every DragOver. ARROWS mode makes the textbox mirror the new order, and the
            // bypass flag stops that write from being parsed back into arrows.
            _activeChangeFrom = ChangeFromType.ARROWS;
            _bypassTextChangeEvent = true;
            RebuildOptionString(true);
            _bypassTextChangeEvent = false;
            _activeChangeFrom = ChangeFromType.NONE;
        }

        /// <summary>
        /// Maps a panel point to the child index of the token under it, scanning only the tokens
        /// between the edges; with no hit the result stays 1, just after the start edge.
        /// </summary>
        private int CalculateIndexBasedOnPoint(Point ptInPanel) {
            int result = 1;

            // Why 3? Changing this number will impact how large - or liberal the calcs are when dropping an arrow anywhere
            int offset = 3; // A number to give a little offset before a new index position is activated, though set no larger without extensive testing
            // Subtract 2, to remove start and end bracket constants
            int bracketCount = 2;

            for (int i = (1); i < pnlOptionString.Controls.Count - 1; i++) { // index starts at 1 to avoid the start bracket item, and -1 to avoid the end bracket item
                int minX = pnlOptionString.Controls[i].Location.X - offset;
                // Each hit box is widened by offset on every side, e.g. a token at X=50 and 40
                // wide covers X from 47 to 93.
                int maxX = pnlOptionString.Controls[i].Location.X + (pnlOptionString.Controls[i].Width) + offset;

                // If the forward arrow (If it exists) is on a new row, then override the maxX property and make the control extend all the way across.
                if (pnlOptionString.Controls[i + 1].Location.Y > pnlOptionString.Controls[i].Location.Y || i >= pnlOptionString.Controls.Count - bracketCount) {
                    // When the next control wraps to a lower row, or this is the last token, the
                    // box reaches the panel's right side, so pointing past the end of a row
                    // selects that row's last token.
                    maxX = pnlOptionString.Width;
                }

                bool inXBounds = (ptInPanel.X >= minX && ptInPanel.X <= maxX);

                int minY = pnlOptionString.Controls[i].Location.Y - offset;
                int maxY = pnlOptionString.Controls[i].Location.Y + (pnlOptionString.Controls[i].Height) + offset;

                // Tokens on the same row as the end edge extend down to the panel bottom, so
                // points below the last row map to them.
                var isEndBracket = pnlOptionString.Controls[i].Location.Y == _edgeEnd.Location.Y;
                if ( isEndBracket ) {
                    maxY = pnlOptionString.Height;
                }

                bool inYBounds = (ptInPanel.Y >= minY && ptInPanel.Y <= maxY);

                // We're within the bounds of the passed control
                if (inXBounds && inYBounds) {
                    result = i;
                    break;
                }
            }

            // Check to ensure my index doens't go past the last bracket.
            if (result > (pnlOptionString.Controls.Count - 2))
                result = (pnlOptionString.Controls.Count - 2);

            // The clamp keeps the index at most Count-2. With only the two edges that is 0: the
            // loop never runs and the default 1 is cut to 0.
            return result;
        }

        private void pnlOptionString_DragDrop(object sender, DragEventArgs e) {

            Cursor.Current = Cursors.Default;
            if (_draggingArrow == null) { return; }

            // The final rebuild leaves _activeChangeFrom at NONE, so the textbox keeps what
            // DragOver last wrote.
            _bypassTextChangeEvent = true;
            RebuildOptionString(false);
            _bypassTextChangeEvent = false;

            ResetDraggingArrow();
        }

        private void pnlOptionString_DragLeave(object sender, EventArgs e) {

            // ARROWS mode lets the rebuild show the removal in the textbox; _bypassTextChangeEvent
            // is not set here, so that write also runs tbxOptString_TextChanged.
            _activeChangeFrom = ChangeFromType.ARROWS;
            if (_draggingArrow != null) {
                if (ControlIsInPanel(_draggingArrow.Name, pnlOptionString)) {
                    // Dragging an arrow out of the panel deletes it, whether it was moved from the
                    // panel or added on an earlier DragOver.
                    pnlOptionString.Controls.Remove(_draggingArrow);
                }
            }
            RebuildOptionString(false);
            _activeChangeFrom = ChangeFromType.NONE;
        }

        #endregion

        #region GridView Events

        private void gvModelOptions_MouseDown(object sender, MouseEventArgs e) {
            GridView view = sender as GridView;
            if (view == null) return;
            // Cleared on each press, so a press outside a data row cannot start a drag.
            _downHitInfo = null;

            GridHitInfo hitInfo = view.CalcHitInfo(new Point(e.X, e.Y));

            // Limits the drag to data rows, since group rows in the grid have negative handles.
            if (e.Button == MouseButtons.Left && hitInfo.RowHandle >= 0) {
                _downHitInfo = hitInfo;

                DataRowView workingRow = view.GetRow(_downHitInfo.RowHandle) as DataRowView;
                if (workingRow != null) {
                    // The arrow is prepared on press, so the panel's DragOver has something to
                    // insert when the row is dragged in.
                    _draggingArrow = CreateOptionArrowControl(workingRow["OptionName"].ToString(), new Point());
                }
            }
        }

        private void gvModelOptions_MouseMove(object sender, MouseEventArgs e) {
            GridView view = sender as GridView;
            if (view != null && e.Button == MouseButtons.Left && _downHitInfo != null) {
                Size dragSize = SystemInformation.DragSize;
                // The drag starts only once the pointer leaves a DragSize rectangle centered on
                // the press point. E.g. with a 4×4 size and a press at (100,50), the box spans X
                // 98 to 101, so moving to X=103 starts the drag.
                Rectangle dragRect = new Rectangle(new Point(_downHitInfo.HitPoint.X - (dragSize.Width / 2),
                    _downHitInfo.HitPoint.Y - (dragSize.Height / 2)), dragSize);
                if (!dragRect.Contains(new Point(e.X, e.Y))) {
                    DataRow workingRow = view.GetDataRow(_downHitInfo.RowHandle);
                    view.GridControl.DoDragDrop(workingRow, DragDropEffects.Move);
                    _downHitInfo = null;
                    // Marks the move as handled so the grid does not process it further.
                    DXMouseEventArgs.GetMouseArgs(e).Handled = true;
                }
            }
        }

        private void gcModelOptions_DragOver(object sender, DragEventArgs e) {
            if (e.Data != null) {
                // Shows a Move cursor while dragged data is over the grid.
                e.Effect = DragDropEffects.Move;
            }
        }

        private void gvModelOptions_DoubleClick(object sender, EventArgs e) {
            var grid = (GridView)sender;
            // MousePosition is in screen coordinates and is converted to grid coordinates for the
            // hit test.
            Point pt = grid.GridControl.PointToClient(Control.MousePosition);
            DoRowDoubleClick(grid, pt);
        }

        private void gvModelOptions_MouseWheel(object sender, MouseEventArgs e) {
            // One wheel notch is a Delta of 120, so with 3 scroll lines the top row moves by 3;
            // Handled stops the grid's own scrolling.
            gvModelOptions.TopRowIndex -= e.Delta * System.Windows.Forms.SystemInformation.MouseWheelScrollLines / 120;
            ((DXMouseEventArgs)e).Handled = true;
        }

        private void DoRowDoubleClick(GridView view, Point pt) {
            GridHitInfo hit = view.CalcHitInfo(pt);
            // Only a double-click on a cell appends a token; headers and group rows are ignored.
            if (hit.InRowCell) {
                DataRowView workingRow = view.GetRow(hit.RowHandle) as DataRowView;
                if (workingRow != null) {
                    _activeChangeFrom = ChangeFromType.ARROWS;
                    AppendArrow(workingRow["OptionName"].ToString());
                    _activeChangeFrom = ChangeFromType.NONE;
                }
            }
        }

        #endregion

        #region Common Arrow Events

        /// <summary>
        /// Double click to add the text of an item to the end of the option string
        /// </summary>
        private void ArrowButton_DoubleClick(object sender, EventArgs e) {
            var arrowButton = sender as ArrowButton;
            if (arrowButton == null) return;

            // ARROWS mode makes the appended token appear in the textbox.
            _activeChangeFrom = ChangeFromType.ARROWS;
            AppendArrow(arrowButton.Text);
            _activeChangeFrom = ChangeFromType.NONE;
        }

        private void AppendArrow(string newControltext) {

            // Create a new button with correct context
            ArrowButton newButton = CreateOptionArrowControl(newControltext);
            // The new arrow lands after the end edge first, then moves to Count-2, just before
            // that edge. E.g. start, A, end plus the new arrow gives Count 4, and index 2 yields
            // start, A, new, end.
            pnlOptionString.Controls.Add(newButton);
            pnlOptionString.Controls.GetChildIndex(newButton);
            pnlOptionString.Controls.SetChildIndex(newButton, pnlOptionString.Controls.Count - 2);
            pnlOptionString.Refresh();
            RebuildOptionString(false);
        }

        #endregion

        #region Form Closing Events

        private void btnCancel_Click(object sender, EventArgs e) {
            this.Close();
        }

        /// <summary>
        /// OK and Cancel only close the form. Their DialogResult values from InitializeComponent
        /// tell the caller which was used, and OptionString holds the last built string.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e) {
            this.Close();
        }

        private void frmOptionString_FormClosing(object sender, FormClosingEventArgs e) {
            // Saves the grid layout that FormTools.LoadLayout reads on the next load, and the
            // auto-expand choice restored at the same point.
            FormTools.SaveLayout(Definitions.OPTION_STRING_LAYOUT_FILENAME, gcModelOptions);
            // Save user preference
            GeneralSettings.UpdateUserSettingValue(Definitions.UserSettingsKey.OptionStringAutoExpandOn, cbxAutoExpandGroups.Checked.ToString(), true);
        }

        #endregion

        private void tbxOptString_TextChanged(object sender, EventArgs e) {
            if (_bypassTextChangeEvent) {
                return;
            }

            var cursorPosition = tbxOptString.SelectionStart;

            // The text is reformatted first, then the arrows are cleared and rebuilt from it.
            // _optionString is then set to the reformatted value, replacing what
            // RebuildOptionString stored. The textbox is rewritten only if an arrow action has set
            // ARROWS mode, so typing is not disturbed.
            var optionString = new BlackpointOptionString(new BlackpointOptionString(tbxOptString.Text).ReformatValue());
            BuildComponentsFromString(optionString.Value, true);
            this._optionString = optionString.Value;

            // The tooltip shows the reformatted string.
            toolTip1.SetToolTip(tbxOptString, optionString.Value);
        }

        #region Windows Form Designer generated code

        private IContainer components;
        private Button btnOK;
        private Button btnCancel;
        /// <summary>
        /// Flow layout places children in child-index order and wraps them into rows, so reordering
        /// children moves arrows on screen and also changes the built string.
        /// </summary>
        private FlowLayoutPanel pnlOptionString;
        private ArrowButton arrowOrButton;
        private ArrowButton arrowAndButton;
        private ArrowButton arrowNotButton;
        private Panel pnlBottom;
        private Button btnCheck;
        private ArrowButton btnRightGroup;
        private ArrowButton btnLeftGroup;
        private Button btnClear;
        private GridControl gcModelOptions;
        private GridView gvModelOptions;
        private CheckBox cbxAutoExpandGroups;
        private RichTextBox tbxOptString;
        private ToolTip toolTip1;
        private ControlContainer controlContainer1;
        private SplitContainer splitOuter;
        private SplitContainer splitUpper;
        private SplitContainer splitLower;
        private Panel pnlSystemArrows;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The top split holds the options grid above the palette arrows; the lower split holds the
        /// arrow panel above the textbox. Only the palette buttons get DoubleClick here, and
        /// pnlOptionString gets AllowDrop and all four drag events.
        /// </summary>
        private void InitializeComponent() {
            this.components = new Container();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.pnlOptionString = new FlowLayoutPanel();
            this.tbxOptString = new RichTextBox();
            this.cbxAutoExpandGroups = new CheckBox();
            this.gcModelOptions = new GridControl();
            this.gvModelOptions = new GridView();
            this.btnRightGroup = new ArrowButton();
            this.btnLeftGroup = new ArrowButton();
            this.arrowNotButton = new ArrowButton();
            this.arrowAndButton = new ArrowButton();
            this.arrowOrButton = new ArrowButton();
            this.pnlBottom = new Panel();
            this.btnClear = new Button();
            this.btnCheck = new Button();
            this.toolTip1 = new ToolTip(this.components);
            this.controlContainer1 = new ControlContainer();
            this.splitOuter = new SplitContainer();
            this.splitUpper = new SplitContainer();
            this.pnlSystemArrows = new Panel();
            this.splitLower = new SplitContainer();
            ((ISupportInitialize)(this.gcModelOptions)).BeginInit();
            ((ISupportInitialize)(this.gvModelOptions)).BeginInit();
            this.pnlBottom.SuspendLayout();
            ((ISupportInitialize)(this.splitOuter)).BeginInit();
            this.splitOuter.Panel1.SuspendLayout();
            this.splitOuter.Panel2.SuspendLayout();
            this.splitOuter.SuspendLayout();
            ((ISupportInitialize)(this.splitUpper)).BeginInit();
            this.splitUpper.Panel1.SuspendLayout();
            this.splitUpper.Panel2.SuspendLayout();
            this.splitUpper.SuspendLayout();
            this.pnlSystemArrows.SuspendLayout();
            ((ISupportInitialize)(this.splitLower)).BeginInit();
            this.splitLower.Panel1.SuspendLayout();
            this.splitLower.Panel2.SuspendLayout();
            this.splitLower.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.Location = new Point(651, 12);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 23);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(732, 12);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // pnlOptionString
            // 
            this.pnlOptionString.AllowDrop = true;
            this.pnlOptionString.AutoScroll = true;
            this.pnlOptionString.BackColor = SystemColors.AppWorkspace;
            this.pnlOptionString.Dock = DockStyle.Fill;
            this.pnlOptionString.Location = new Point(0, 0);
            this.pnlOptionString.MinimumSize = new Size(100, 70);
            this.pnlOptionString.Name = "pnlOptionString";
            this.pnlOptionString.Size = new Size(817, 125);
            this.pnlOptionString.TabIndex = 4;
            this.pnlOptionString.DragDrop += new DragEventHandler(this.pnlOptionString_DragDrop);
            this.pnlOptionString.DragEnter += new DragEventHandler(this.pnlOptionString_DragEnter);
            this.pnlOptionString.DragOver += new DragEventHandler(this.pnlOptionString_DragOver);
            this.pnlOptionString.DragLeave += new EventHandler(this.pnlOptionString_DragLeave);
            // 
            // tbxOptString
            // 
            this.tbxOptString.Dock = DockStyle.Fill;
            this.tbxOptString.Location = new Point(0, 0);
            this.tbxOptString.MinimumSize = new Size(100, 50);
            this.tbxOptString.Name = "tbxOptString";
            this.tbxOptString.Size = new Size(817, 56);
            this.tbxOptString.TabIndex = 19;
            this.tbxOptString.Text = "";
            this.tbxOptString.TextChanged += new EventHandler(this.tbxOptString_TextChanged);
            // 
            // cbxAutoExpandGroups
            // 
            this.cbxAutoExpandGroups.AutoSize = true;
            this.cbxAutoExpandGroups.Location = new Point(12, 6);
            this.cbxAutoExpandGroups.Name = "cbxAutoExpandGroups";
            this.cbxAutoExpandGroups.Size = new Size(124, 17);
            this.cbxAutoExpandGroups.TabIndex = 26;
            this.cbxAutoExpandGroups.Text = "Auto Expand Groups";
            this.cbxAutoExpandGroups.UseVisualStyleBackColor = true;
            // 
            // gcModelOptions
            // 
            this.gcModelOptions.AllowDrop = true;
            this.gcModelOptions.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.gcModelOptions.Cursor = Cursors.Default;
            this.gcModelOptions.Location = new Point(0, 29);
            this.gcModelOptions.MainView = this.gvModelOptions;
            this.gcModelOptions.MinimumSize = new Size(100, 50);
            this.gcModelOptions.Name = "gcModelOptions";
            this.gcModelOptions.Size = new Size(817, 402);
            this.gcModelOptions.TabIndex = 25;
            this.gcModelOptions.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvModelOptions});
            this.gcModelOptions.DragOver += new DragEventHandler(this.gcModelOptions_DragOver);
            // 
            // gvModelOptions
            // 
            this.gvModelOptions.GridControl = this.gcModelOptions;
            this.gvModelOptions.Name = "gvModelOptions";
            this.gvModelOptions.OptionsBehavior.Editable = false;
            this.gvModelOptions.MouseDown += new MouseEventHandler(this.gvModelOptions_MouseDown);
            this.gvModelOptions.MouseWheel += new MouseEventHandler(this.gvModelOptions_MouseWheel);
            this.gvModelOptions.MouseMove += new MouseEventHandler(this.gvModelOptions_MouseMove);
            this.gvModelOptions.DoubleClick += new EventHandler(this.gvModelOptions_DoubleClick);
            // 
            // btnRightGroup
            // 
            this.btnRightGroup.ArrowEnabled = true;
            this.btnRightGroup.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.btnRightGroup.HoverEndColor = Color.DarkRed;
            this.btnRightGroup.HoverStartColor = Color.WhiteSmoke;
            this.btnRightGroup.LeftStyle = ArrowStyle.Point;
            this.btnRightGroup.Location = new Point(214, 3);
            this.btnRightGroup.Name = "btnRightGroup";
            this.btnRightGroup.NormalEndColor = Color.NavajoWhite;
            this.btnRightGroup.NormalStartColor = Color.AntiqueWhite;
            this.btnRightGroup.RightStyle = ArrowStyle.Notch;
            this.btnRightGroup.Rotation = 0;
            this.btnRightGroup.Size = new Size(40, 20);
            this.btnRightGroup.TabIndex = 19;
            this.btnRightGroup.Text = ")";
            this.btnRightGroup.DoubleClick += new EventHandler(this.ArrowButton_DoubleClick);
            this.btnRightGroup.MouseDown += new MouseEventHandler(this.ArrowButton_MouseDown);
            this.btnRightGroup.MouseMove += new MouseEventHandler(this.ArrowButton_MouseMove);
            this.btnRightGroup.MouseUp += new MouseEventHandler(this.ArrowButton_MouseUp);
            // 
            // btnLeftGroup
            // 
            this.btnLeftGroup.ArrowEnabled = true;
            this.btnLeftGroup.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.btnLeftGroup.HoverEndColor = Color.DarkRed;
            this.btnLeftGroup.HoverStartColor = Color.WhiteSmoke;
            this.btnLeftGroup.LeftStyle = ArrowStyle.Notch;
            this.btnLeftGroup.Location = new Point(168, 3);
            this.btnLeftGroup.Name = "btnLeftGroup";
            this.btnLeftGroup.NormalEndColor = Color.NavajoWhite;
            this.btnLeftGroup.NormalStartColor = Color.AntiqueWhite;
            this.btnLeftGroup.RightStyle = ArrowStyle.Point;
            this.btnLeftGroup.Rotation = 0;
            this.btnLeftGroup.Size = new Size(40, 20);
            this.btnLeftGroup.TabIndex = 19;
            this.btnLeftGroup.Text = "(";
            this.btnLeftGroup.DoubleClick += new EventHandler(this.ArrowButton_DoubleClick);
            this.btnLeftGroup.MouseDown += new MouseEventHandler(this.ArrowButton_MouseDown);
            this.btnLeftGroup.MouseMove += new MouseEventHandler(this.ArrowButton_MouseMove);
            this.btnLeftGroup.MouseUp += new MouseEventHandler(this.ArrowButton_MouseUp);
            // 
            // arrowNotButton
            // 
            this.arrowNotButton.ArrowEnabled = true;
            this.arrowNotButton.HoverEndColor = Color.DarkRed;
            this.arrowNotButton.HoverStartColor = Color.WhiteSmoke;
            this.arrowNotButton.LeftStyle = ArrowStyle.Notch;
            this.arrowNotButton.Location = new Point(101, 3);
            this.arrowNotButton.Name = "arrowNotButton";
            this.arrowNotButton.NormalEndColor = Color.DarkGray;
            this.arrowNotButton.NormalStartColor = Color.WhiteSmoke;
            this.arrowNotButton.RightStyle = ArrowStyle.Point;
            this.arrowNotButton.Rotation = 0;
            this.arrowNotButton.Size = new Size(40, 20);
            this.arrowNotButton.TabIndex = 10;
            this.arrowNotButton.Text = "NOT";
            this.arrowNotButton.DoubleClick += new EventHandler(this.ArrowButton_DoubleClick);
            this.arrowNotButton.MouseDown += new MouseEventHandler(this.ArrowButton_MouseDown);
            this.arrowNotButton.MouseMove += new MouseEventHandler(this.ArrowButton_MouseMove);
            this.arrowNotButton.MouseUp += new MouseEventHandler(this.ArrowButton_MouseUp);
            // 
            // arrowAndButton
            // 
            this.arrowAndButton.ArrowEnabled = true;
            this.arrowAndButton.HoverEndColor = Color.DarkRed;
            this.arrowAndButton.HoverStartColor = Color.WhiteSmoke;
            this.arrowAndButton.LeftStyle = ArrowStyle.Point;
            this.arrowAndButton.Location = new Point(9, 3);
            this.arrowAndButton.Name = "arrowAndButton";
            this.arrowAndButton.NormalEndColor = Color.DarkGray;
            this.arrowAndButton.NormalStartColor = Color.WhiteSmoke;
            this.arrowAndButton.RightStyle = ArrowStyle.Point;
            this.arrowAndButton.Rotation = 0;
            this.arrowAndButton.Size = new Size(40, 20);
            this.arrowAndButton.TabIndex = 5;
            this.arrowAndButton.Text = "AND";
            this.arrowAndButton.DoubleClick += new EventHandler(this.ArrowButton_DoubleClick);
            this.arrowAndButton.MouseDown += new MouseEventHandler(this.ArrowButton_MouseDown);
            this.arrowAndButton.MouseMove += new MouseEventHandler(this.ArrowButton_MouseMove);
            this.arrowAndButton.MouseUp += new MouseEventHandler(this.ArrowButton_MouseUp);
            // 
            // arrowOrButton
            // 
            this.arrowOrButton.ArrowEnabled = true;
            this.arrowOrButton.HoverEndColor = Color.DarkRed;
            this.arrowOrButton.HoverStartColor = Color.WhiteSmoke;
            this.arrowOrButton.LeftStyle = ArrowStyle.Point;
            this.arrowOrButton.Location = new Point(55, 3);
            this.arrowOrButton.Name = "arrowOrButton";
            this.arrowOrButton.NormalEndColor = Color.DarkGray;
            this.arrowOrButton.NormalStartColor = Color.WhiteSmoke;
            this.arrowOrButton.RightStyle = ArrowStyle.Point;
            this.arrowOrButton.Rotation = 0;
            this.arrowOrButton.Size = new Size(40, 20);
            this.arrowOrButton.TabIndex = 12;
            this.arrowOrButton.Text = "OR";
            this.arrowOrButton.DoubleClick += new EventHandler(this.ArrowButton_DoubleClick);
            this.arrowOrButton.MouseDown += new MouseEventHandler(this.ArrowButton_MouseDown);
            this.arrowOrButton.MouseMove += new MouseEventHandler(this.ArrowButton_MouseMove);
            this.arrowOrButton.MouseUp += new MouseEventHandler(this.ArrowButton_MouseUp);
            // 
            // pnlBottom
            // 
            this.pnlBottom.BackColor = SystemColors.ControlLight;
            this.pnlBottom.Controls.Add(this.btnClear);
            this.pnlBottom.Controls.Add(this.btnCheck);
            this.pnlBottom.Controls.Add(this.btnCancel);
            this.pnlBottom.Controls.Add(this.btnOK);
            this.pnlBottom.Dock = DockStyle.Bottom;
            this.pnlBottom.Location = new Point(0, 678);
            this.pnlBottom.MaximumSize = new Size(0, 40);
            this.pnlBottom.MinimumSize = new Size(0, 40);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new Size(817, 40);
            this.pnlBottom.TabIndex = 19;
            // 
            // btnClear
            // 
            this.btnClear.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.btnClear.Location = new Point(136, 12);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new Size(114, 23);
            this.btnClear.TabIndex = 18;
            this.btnClear.Text = "Clear Option String";
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Click += new EventHandler(this.btnClear_Click);
            // 
            // btnCheck
            // 
            this.btnCheck.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.btnCheck.Location = new Point(16, 11);
            this.btnCheck.Name = "btnCheck";
            this.btnCheck.Size = new Size(114, 23);
            this.btnCheck.TabIndex = 17;
            this.btnCheck.Text = "Check Option String";
            this.btnCheck.UseVisualStyleBackColor = true;
            this.btnCheck.Click += new EventHandler(this.btnCheck_Click);
            // 
            // controlContainer1
            // 
            this.controlContainer1.Location = new Point(0, 0);
            this.controlContainer1.Name = "controlContainer1";
            this.controlContainer1.Size = new Size(200, 100);
            this.controlContainer1.TabIndex = 0;
            // 
            // splitOuter
            // 
            this.splitOuter.Dock = DockStyle.Fill;
            this.splitOuter.Location = new Point(0, 0);
            this.splitOuter.Name = "splitOuter";
            this.splitOuter.Orientation = Orientation.Horizontal;
            this.splitOuter.Panel1.Controls.Add(this.splitUpper);
            this.splitOuter.Panel2.Controls.Add(this.splitLower);
            this.splitOuter.Size = new Size(817, 678);
            this.splitOuter.SplitterDistance = 489;
            this.splitOuter.TabIndex = 24;
            // 
            // splitUpper
            // 
            this.splitUpper.Dock = DockStyle.Fill;
            this.splitUpper.Location = new Point(0, 0);
            this.splitUpper.Name = "splitUpper";
            this.splitUpper.Orientation = Orientation.Horizontal;
            this.splitUpper.Panel1.Controls.Add(this.cbxAutoExpandGroups);
            this.splitUpper.Panel1.Controls.Add(this.gcModelOptions);
            this.splitUpper.Panel2.Controls.Add(this.pnlSystemArrows);
            this.splitUpper.Size = new Size(817, 489);
            this.splitUpper.SplitterDistance = 434;
            this.splitUpper.TabIndex = 0;
            // 
            // pnlSystemArrows
            // 
            this.pnlSystemArrows.Controls.Add(this.arrowAndButton);
            this.pnlSystemArrows.Controls.Add(this.arrowOrButton);
            this.pnlSystemArrows.Controls.Add(this.arrowNotButton);
            this.pnlSystemArrows.Controls.Add(this.btnLeftGroup);
            this.pnlSystemArrows.Controls.Add(this.btnRightGroup);
            this.pnlSystemArrows.Dock = DockStyle.Fill;
            this.pnlSystemArrows.Location = new Point(0, 0);
            this.pnlSystemArrows.MaximumSize = new Size(0, 50);
            this.pnlSystemArrows.MinimumSize = new Size(100, 50);
            this.pnlSystemArrows.Name = "pnlSystemArrows";
            this.pnlSystemArrows.Size = new Size(817, 50);
            this.pnlSystemArrows.TabIndex = 20;
            // 
            // splitLower
            // 
            this.splitLower.Dock = DockStyle.Fill;
            this.splitLower.Location = new Point(0, 0);
            this.splitLower.Name = "splitLower";
            this.splitLower.Orientation = Orientation.Horizontal;
            this.splitLower.Panel1.Controls.Add(this.pnlOptionString);
            this.splitLower.Panel2.Controls.Add(this.tbxOptString);
            this.splitLower.Size = new Size(817, 185);
            this.splitLower.SplitterDistance = 125;
            this.splitLower.TabIndex = 0;
            // 
            // frmOptionString
            // 
            this.AcceptButton = this.btnOK;
            this.AllowDrop = true;
            this.AutoScaleMode = AutoScaleMode.None;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(817, 718);
            this.Controls.Add(this.splitOuter);
            this.Controls.Add(this.pnlBottom);
            this.MinimumSize = new Size(600, 480);
            this.Name = "frmOptionString";
            this.Text = "Option String Builder";
            this.FormClosing += new FormClosingEventHandler(this.frmOptionString_FormClosing);
            this.FormClosed += new FormClosedEventHandler(this.frmOptionString_FormClosed);
            this.Load += new EventHandler(this.frmOptionString_Load);
            ((ISupportInitialize)(this.gcModelOptions)).EndInit();
            ((ISupportInitialize)(this.gvModelOptions)).EndInit();
            this.pnlBottom.ResumeLayout(false);
            this.splitOuter.Panel1.ResumeLayout(false);
            this.splitOuter.Panel2.ResumeLayout(false);
            ((ISupportInitialize)(this.splitOuter)).EndInit();
            this.splitOuter.ResumeLayout(false);
            this.splitUpper.Panel1.ResumeLayout(false);
            this.splitUpper.Panel1.PerformLayout();
            this.splitUpper.Panel2.ResumeLayout(false);
            ((ISupportInitialize)(this.splitUpper)).EndInit();
            this.splitUpper.ResumeLayout(false);
            this.pnlSystemArrows.ResumeLayout(false);
            this.splitLower.Panel1.ResumeLayout(false);
            this.splitLower.Panel2.ResumeLayout(false);
            ((ISupportInitialize)(this.splitLower)).EndInit();
            this.splitLower.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }

    #endregion

}
