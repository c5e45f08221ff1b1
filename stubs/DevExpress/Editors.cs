// Stands in for DevExpress (DevExpress.XtraEditors controls, DevExpress.XtraWaitForm,
// DevExpress.XtraNavBar): the matching WinForms controls, only the members the Material Manager
// calls.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    /// <summary>A user control.</summary>
    public class XtraUserControl : UserControl { }

    /// <summary>A panel with a border.</summary>
    public class PanelControl : Panel, ISupportInitialize
    {
        public PanelControl()
        {
            BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        }

        void ISupportInitialize.BeginInit() { }

        void ISupportInitialize.EndInit() { }
    }

    /// <summary>A push button.</summary>
    public class SimpleButton : Button { }

    /// <summary>The kinds of navigator buttons.</summary>
    public enum NavigatorButtonType { Append, Remove, Edit, EndEdit, CancelEdit }

    public class NavigatorButtonClickEventArgs : EventArgs
    {
        internal NavigatorButtonClickEventArgs(XtraGrid.NavigatorButton button)
        {
            Button = button;
        }

        public XtraGrid.NavigatorButton Button { get; }
        public bool Handled { get; set; }
    }

    public delegate void NavigatorButtonClickEventHandler(object sender, NavigatorButtonClickEventArgs e);

    /// <summary>An editor control with an edit value.</summary>
    public abstract class BaseEdit : UserControl
    {
        private object _editValue;

        protected BaseEdit()
        {
            Height = 20;
        }

        /// <summary>The edited value; setting another value raises EditValueChanged.</summary>
        public object EditValue
        {
            get { return _editValue; }
            set
            {
                if (Equals(value, _editValue)) return;
                _editValue = value;
                OnEditValueSet();
                EditValueChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public event EventHandler EditValueChanged;

        internal virtual void OnEditValueSet() { }

        internal virtual RepositoryItem Item => null;
    }

    /// <summary>A text box whose text is the edit value.</summary>
    public class ButtonEdit : BaseEdit
    {
        private readonly TextBox _text = new TextBox { Dock = DockStyle.Fill };

        public ButtonEdit()
        {
            Controls.Add(_text);
            _text.TextChanged += (s, e) => EditValue = _text.Text;
        }

        internal override void OnEditValueSet()
        {
            var text = Convert.ToString(EditValue);
            if (_text.Text != text) _text.Text = text;
        }
    }

    /// <summary>A drop-down editor over a lookup's items; the list shows DisplayMember texts.</summary>
    public abstract class LookUpEditBase : BaseEdit
    {
        internal readonly ComboBox Combo = new ComboBox { Dock = DockStyle.Fill };
        private List<object> _items = new List<object>();
        private bool _filling;

        protected LookUpEditBase()
        {
            Controls.Add(Combo);
            Combo.DropDown += (s, e) => FillItems();
            Combo.SelectedIndexChanged += (s, e) =>
            {
                if (_filling || Combo.SelectedIndex < 0 || Combo.SelectedIndex >= _items.Count) return;
                EditValue = LookUp.GetItemValue(_items[Combo.SelectedIndex]);
            };
            Combo.KeyPress += (s, e) => OnKeyPress(e);
            Combo.Validating += (s, e) => OnTextEntered();
        }

        internal abstract RepositoryItemLookUpEditBase LookUp { get; }

        internal override RepositoryItem Item => LookUp;

        internal void OnPropertiesChanged()
        {
            Combo.DropDownStyle = LookUp.TextEditStyle == TextEditStyles.Standard ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList;
            FillItems();
        }

        /// <summary>Reads the lookup's items again and shows the edit value's text.</summary>
        internal void FillItems()
        {
            _filling = true;
            try
            {
                _items = LookUp.GetSourceItems().ToList();
                Combo.BeginUpdate();
                Combo.Items.Clear();
                foreach (var item in _items) Combo.Items.Add(LookUp.GetItemText(item));
                Combo.EndUpdate();
                ShowValue();
            }
            finally
            {
                _filling = false;
            }
        }

        private void ShowValue()
        {
            var was = _filling;
            _filling = true;
            try
            {
                var value = EditValue;
                var item = LookUp.FindItem(value);
                var index = item == null ? -1 : _items.IndexOf(item);
                if (Combo.DropDownStyle == ComboBoxStyle.DropDownList || index >= 0) Combo.SelectedIndex = index;
                var text = value == null || value == DBNull.Value ? LookUp.NullText ?? string.Empty : item != null ? LookUp.GetItemText(item) : string.Empty;
                text = GetDisplayText(value, text);
                if (Combo.DropDownStyle == ComboBoxStyle.DropDown || index < 0) Combo.Text = text;
            }
            finally
            {
                _filling = was;
            }
        }

        internal virtual string GetDisplayText(object value, string text)
        {
            return text;
        }

        internal override void OnEditValueSet()
        {
            if (!_filling) FillItems();
        }

        /// <summary>The text shown in the editor.</summary>
        public override string Text
        {
            get { return Combo.Text; }
            set { Combo.Text = value; }
        }

        /// <summary>Typed text that matches no item.</summary>
        internal virtual void OnTextEntered() { }

        /// <summary>Opens the drop-down list.</summary>
        public void ShowPopup()
        {
            FillItems();
            if (Combo.IsHandleCreated && Combo.Visible) Combo.DroppedDown = true;
        }
    }

    /// <summary>A drop-down lookup.</summary>
    public class LookUpEdit : LookUpEditBase, ISupportInitialize
    {
        public LookUpEdit()
        {
            Properties.Changed += (s, e) => OnPropertiesChanged();
            Combo.MouseDown += (s, e) => ButtonPressed?.Invoke(this, new ButtonPressedEventArgs(Properties.Buttons.FirstOrDefault() ?? new EditorButton(ButtonPredefines.Combo)));
        }

        public RepositoryItemLookUpEdit Properties { get; } = new RepositoryItemLookUpEdit();

        internal override RepositoryItemLookUpEditBase LookUp => Properties;

        public event CustomDisplayTextEventHandler CustomDisplayText;

        /// <summary>Raised when the user presses the editor's drop-down button.</summary>
        public event ButtonPressedEventHandler ButtonPressed;

        internal override string GetDisplayText(object value, string text)
        {
            if (CustomDisplayText == null) return text;
            var args = new CustomDisplayTextEventArgs(value, text);
            CustomDisplayText(this, args);
            return args.DisplayText;
        }

        void ISupportInitialize.BeginInit() { }

        void ISupportInitialize.EndInit() { }
    }

    /// <summary>A drop-down lookup whose list is a grid view; typed text can become a new value.</summary>
    public class GridLookUpEdit : LookUpEditBase
    {
        public GridLookUpEdit()
        {
            Properties.Changed += (s, e) => OnPropertiesChanged();
        }

        public RepositoryItemGridLookUpEdit Properties { get; } = new RepositoryItemGridLookUpEdit();

        internal override RepositoryItemLookUpEditBase LookUp => Properties;

        /// <summary>Raised when typed text matches no item; when handled, the text becomes the value.</summary>
        public event ProcessNewValueEventHandler ProcessNewValue;

        internal override void OnTextEntered()
        {
            var text = Combo.Text;
            if (Properties.TextEditStyle != TextEditStyles.Standard || string.IsNullOrEmpty(text)) return;
            if (Properties.GetSourceItems().Any(i => Properties.GetItemText(i) == text)) return;
            var args = new ProcessNewValueEventArgs(text);
            ProcessNewValue?.Invoke(this, args);
            if (!args.Handled) return;
            EditValue = args.DisplayValue;
            FillItems();
        }
    }

    /// <summary>A lookup whose drop-down is a tree.</summary>
    public class TreeListLookUpEdit : BaseEdit
    {
        public TreeListLookUpEdit() : this(new RepositoryItemTreeListLookUpEdit()) { }

        internal TreeListLookUpEdit(RepositoryItemTreeListLookUpEdit properties)
        {
            Properties = properties;
        }

        public RepositoryItemTreeListLookUpEdit Properties { get; }

        internal override RepositoryItem Item => Properties;

        /// <summary>Shows a tree in a window until the user closes it.</summary>
        internal static void ShowDropDown(IWin32Window owner, string title, XtraTreeList.TreeList tree)
        {
            var oldParent = tree.Parent;
            var oldDock = tree.Dock;
            using (var form = new Form { Text = title, Width = 360, Height = 420, StartPosition = FormStartPosition.CenterParent, ShowInTaskbar = false })
            {
                var ok = new Button { Text = "OK", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
                tree.Dock = DockStyle.Fill;
                form.Controls.Add(tree);
                form.Controls.Add(ok);
                form.AcceptButton = ok;
                form.ShowDialog(owner);
                form.Controls.Remove(tree);
            }
            tree.Dock = oldDock;
            oldParent?.Controls.Add(tree);
        }
    }

    /// <summary>A progress bar that runs without a value.</summary>
    public class MarqueeProgressBarControl : BaseEdit
    {
        public MarqueeProgressBarControl()
        {
            Controls.Add(new ProgressBar { Dock = DockStyle.Fill, Style = ProgressBarStyle.Marquee });
        }

        public RepositoryItemMarqueeProgressBar Properties { get; } = new RepositoryItemMarqueeProgressBar();
    }
}

namespace DevExpress.XtraWaitForm
{
    /// <summary>A panel that shows a caption and a description while work runs.</summary>
    public class ProgressPanel : Panel
    {
        private readonly Label _caption = new Label { Dock = DockStyle.Top, AutoSize = false, Height = 22 };
        private readonly Label _description = new Label { Dock = DockStyle.Top, AutoSize = false, Height = 18 };

        public ProgressPanel()
        {
            Controls.Add(_description);
            Controls.Add(_caption);
        }

        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public AppearanceObject AppearanceCaption { get; } = new AppearanceObject();
        public AppearanceObject AppearanceDescription { get; } = new AppearanceObject();

        public string Caption
        {
            get { return _caption.Text; }
            set { _caption.Text = value; }
        }

        public string Description
        {
            get { return _description.Text; }
            set { _description.Text = value; }
        }
    }
}

namespace DevExpress.XtraNavBar
{
    /// <summary>A group of a navigation bar.</summary>
    public class NavBarGroup : Component
    {
        public string Name { get; set; }
    }
}
