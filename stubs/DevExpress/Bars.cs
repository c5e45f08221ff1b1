// Stands in for DevExpress (DevExpress.XtraBars): bars shown as WinForms tool strips whose items
// raise ItemClick (a click on the tool strip item, or its PerformClick, raises it). Only the
// members the Material Manager calls.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraBars
{
    /// <summary>Whether a bar item is shown.</summary>
    public enum BarItemVisibility { Always, Never }

    /// <summary>Where a bar is docked.</summary>
    public enum BarDockStyle { Top, Bottom }

    /// <summary>Where a bar may be docked.</summary>
    public enum BarCanDockStyle { Bottom }

    public class ItemClickEventArgs : EventArgs
    {
        internal ItemClickEventArgs(BarItem item, BarItemLink link)
        {
            Item = item;
            Link = link;
        }

        public BarItem Item { get; }
        internal BarItemLink Link { get; }
    }

    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    public class ListItemClickEventArgs : EventArgs
    {
        internal ListItemClickEventArgs(int index)
        {
            Index = index;
        }

        public int Index { get; }
    }

    public delegate void ListItemClickEventHandler(object sender, ListItemClickEventArgs e);

    /// <summary>A command of a bar manager; each link to it is a tool strip item.</summary>
    public abstract class BarItem : Component
    {
        private string _caption;
        private BarItemVisibility _visibility;
        internal readonly List<ToolStripItem> Shown = new List<ToolStripItem>();

        public string Name { get; set; }
        public int Id { get; set; }

        /// <summary>The text of the item.</summary>
        public string Caption
        {
            get { return _caption; }
            set
            {
                _caption = value;
                foreach (var item in Shown) item.Text = value;
            }
        }

        /// <summary>Never hides the item.</summary>
        public BarItemVisibility Visibility
        {
            get { return _visibility; }
            set
            {
                _visibility = value;
                foreach (var item in Shown) item.Available = value != BarItemVisibility.Never;
            }
        }

        /// <summary>A tooltip made of several lines.</summary>
        public SuperToolTip SuperTip
        {
            get { return _superTip; }
            set
            {
                _superTip = value;
                foreach (var item in Shown) item.ToolTipText = value?.ToText();
            }
        }

        private SuperToolTip _superTip;

        public event ItemClickEventHandler ItemClick;

        /// <summary>Redraws the item.</summary>
        public void Refresh()
        {
            foreach (var item in Shown) item.Invalidate();
        }

        /// <summary>Raises ItemClick as a click on a link does.</summary>
        internal virtual void OnClick(BarItemLink link)
        {
            ItemClick?.Invoke(this, new ItemClickEventArgs(this, link));
        }

        /// <summary>Creates the tool strip item that shows a link to this item.</summary>
        internal ToolStripItem CreateToolStripItem(BarItemLink link)
        {
            var item = CreateStripItem(link);
            item.Text = Caption;
            item.Available = Visibility != BarItemVisibility.Never;
            item.ToolTipText = _superTip?.ToText();
            Shown.Add(item);
            return item;
        }

        internal virtual ToolStripItem CreateStripItem(BarItemLink link)
        {
            var button = new ToolStripButton();
            button.Click += (s, e) => OnClick(link);
            return button;
        }

        /// <summary>The item as a drop-down menu entry (inside a sub-item).</summary>
        internal virtual ToolStripItem CreateMenuItem(BarItemLink link)
        {
            var item = new ToolStripMenuItem(Caption) { Available = Visibility != BarItemVisibility.Never };
            item.Click += (s, e) => OnClick(link);
            Shown.Add(item);
            return item;
        }
    }

    /// <summary>A button.</summary>
    public class BarButtonItem : BarItem
    {
        public bool ActAsDropDown { get; set; }
        public BorderStyles Border { get; set; }
    }

    /// <summary>A text label.</summary>
    public class BarStaticItem : BarItem
    {
        internal override ToolStripItem CreateStripItem(BarItemLink link)
        {
            return new ToolStripLabel();
        }
    }

    /// <summary>A switch: a click toggles Checked, then raises ItemClick.</summary>
    public class BarToggleSwitchItem : BarItem
    {
        private bool _checked;

        public bool Checked
        {
            get { return _checked; }
            set
            {
                _checked = value;
                foreach (var item in Shown.OfType<ToolStripButton>()) item.Checked = value;
            }
        }

        public bool BindableChecked
        {
            get { return Checked; }
            set { Checked = value; }
        }

        internal override void OnClick(BarItemLink link)
        {
            Checked = !Checked;
            base.OnClick(link);
        }

        internal override ToolStripItem CreateStripItem(BarItemLink link)
        {
            var button = (ToolStripButton)base.CreateStripItem(link);
            button.Checked = _checked;
            return button;
        }
    }

    /// <summary>A drop-down menu of other items.</summary>
    public class BarSubItem : BarItem
    {
        public BarSubItem()
        {
            LinksPersistInfo = new LinksInfo(this);
        }

        public LinksInfo LinksPersistInfo { get; }

        internal readonly List<BarItemLink> Links = new List<BarItemLink>();

        internal override ToolStripItem CreateStripItem(BarItemLink link)
        {
            var dropDown = new ToolStripDropDownButton();
            FillDropDown(dropDown.DropDownItems);
            return dropDown;
        }

        internal override ToolStripItem CreateMenuItem(BarItemLink link)
        {
            var item = (ToolStripMenuItem)base.CreateMenuItem(link);
            FillDropDown(item.DropDownItems);
            return item;
        }

        private void FillDropDown(ToolStripItemCollection items)
        {
            foreach (var child in Links)
            {
                if (child.BeginGroup && items.Count > 0) items.Add(new ToolStripSeparator());
                items.Add(child.Item.CreateMenuItem(child));
            }
        }
    }

    /// <summary>A drop-down list of strings; choosing one raises ListItemClick with its index.</summary>
    public class BarListItem : BarItem
    {
        public List<string> Strings { get; } = new List<string>();

        public event ListItemClickEventHandler ListItemClick;

        internal override ToolStripItem CreateStripItem(BarItemLink link)
        {
            var dropDown = new ToolStripDropDownButton();
            dropDown.DropDownOpening += (s, e) => Fill(dropDown.DropDownItems);
            Fill(dropDown.DropDownItems);
            return dropDown;
        }

        private void Fill(ToolStripItemCollection items)
        {
            items.Clear();
            for (var i = 0; i < Strings.Count; i++)
            {
                var index = i;
                var item = new ToolStripMenuItem(Strings[i]);
                item.Click += (s, e) => ListItemClick?.Invoke(this, new ListItemClickEventArgs(index));
                items.Add(item);
            }
        }
    }

    /// <summary>A menu that lists the manager's bars.</summary>
    public class BarToolbarsListItem : BarItem
    {
        internal override ToolStripItem CreateStripItem(BarItemLink link)
        {
            return new ToolStripDropDownButton();
        }
    }

    /// <summary>An editor in a bar: its repository item decides the control (check box, list or text box).</summary>
    public class BarEditItem : BarItem
    {
        private object _editValue;
        private int _width = 100;

        public RepositoryItem Edit { get; set; }

        public int Width
        {
            get { return _width; }
            set { _width = value; foreach (var item in Shown) item.Width = value; }
        }

        /// <summary>The edited value; setting another value raises EditValueChanged.</summary>
        public object EditValue
        {
            get { return _editValue; }
            set
            {
                if (Equals(value, _editValue)) return;
                _editValue = value;
                foreach (var item in Shown) ShowValue(item);
                EditValueChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public event EventHandler EditValueChanged;

        internal override ToolStripItem CreateStripItem(BarItemLink link)
        {
            ToolStripItem strip;
            var lookUp = Edit as RepositoryItemLookUpEditBase;
            if (Edit is RepositoryItemCheckEdit)
            {
                var button = new ToolStripButton { CheckOnClick = true };
                button.CheckedChanged += (s, e) => EditValue = button.Checked;
                strip = button;
            }
            else if (lookUp != null)
            {
                var combo = new ToolStripComboBox { DropDownStyle = ComboBoxStyle.DropDownList, AutoSize = false };
                var items = new List<object>();
                var filling = false;
                combo.DropDown += (s, e) =>
                {
                    filling = true;
                    items = lookUp.GetSourceItems().ToList();
                    combo.Items.Clear();
                    foreach (var i in items) combo.Items.Add(lookUp.GetItemText(i));
                    var current = lookUp.FindItem(_editValue);
                    combo.SelectedIndex = current == null ? -1 : items.IndexOf(current);
                    filling = false;
                };
                combo.SelectedIndexChanged += (s, e) =>
                {
                    if (!filling && combo.SelectedIndex >= 0 && combo.SelectedIndex < items.Count) EditValue = lookUp.GetItemValue(items[combo.SelectedIndex]);
                };
                strip = combo;
            }
            else
            {
                var text = new ToolStripTextBox { AutoSize = false };
                text.TextChanged += (s, e) => EditValue = text.Text;
                strip = text;
            }
            strip.Width = _width;
            ShowValue(strip);
            return strip;
        }

        private void ShowValue(ToolStripItem item)
        {
            var button = item as ToolStripButton;
            if (button != null)
            {
                button.Checked = _editValue is bool && (bool)_editValue;
                return;
            }
            var lookUp = Edit as RepositoryItemLookUpEditBase;
            var text = lookUp != null ? lookUp.GetDisplayText(_editValue) : Convert.ToString(_editValue);
            if (item is ToolStripComboBox)
            {
                var combo = (ToolStripComboBox)item;
                if (!combo.Items.Contains(text)) combo.Items.Add(text);
                combo.SelectedItem = text;
            }
            else if (item.Text != text)
            {
                item.Text = text;
            }
        }
    }

    /// <summary>A link to an item placed on a bar or in a sub-menu.</summary>
    public class BarItemLink
    {
        private bool _beginGroup;

        internal BarItemLink(BarItem item, bool beginGroup, Bar bar)
        {
            Item = item;
            _beginGroup = beginGroup;
            Bar = bar;
        }

        public BarItem Item { get; }
        internal Bar Bar { get; }

        /// <summary>Whether a separator comes before the link.</summary>
        public bool BeginGroup
        {
            get { return _beginGroup; }
            set
            {
                _beginGroup = value;
                Bar?.BuildStrip();
            }
        }
    }

    /// <summary>The links of a bar.</summary>
    public class BarItemLinkCollection : List<BarItemLink> { }

    /// <summary>How a link was laid out: the item and whether a group starts at it.</summary>
    public class LinkPersistInfo
    {
        public LinkPersistInfo(BarItem item) : this(item, false) { }

        public LinkPersistInfo(BarItem item, bool beginGroup)
        {
            Item = item;
            BeginGroup = beginGroup;
        }

        internal BarItem Item { get; }
        internal bool BeginGroup { get; }
    }

    /// <summary>The link layout of a bar or sub-item; adding infos adds links.</summary>
    public class LinksInfo
    {
        private readonly Bar _bar;
        private readonly BarSubItem _subItem;

        internal LinksInfo(Bar bar)
        {
            _bar = bar;
        }

        internal LinksInfo(BarSubItem subItem)
        {
            _subItem = subItem;
        }

        public void AddRange(LinkPersistInfo[] infos)
        {
            foreach (var info in infos)
            {
                if (_bar != null) _bar.ItemLinks.Add(new BarItemLink(info.Item, info.BeginGroup, _bar));
                else _subItem.Links.Add(new BarItemLink(info.Item, info.BeginGroup, null));
            }
            _bar?.BuildStrip();
        }
    }

    public class BarOptions
    {
        public bool AllowQuickCustomization { get; set; } = true;
        public bool DrawDragBorder { get; set; } = true;
        public bool MultiLine { get; set; }
        public bool UseWholeRow { get; set; }
    }

    /// <summary>A bar: a tool strip of its item links.</summary>
    public class Bar
    {
        internal readonly ToolStrip Strip = new ToolStrip { GripStyle = ToolStripGripStyle.Hidden, Dock = System.Windows.Forms.DockStyle.Top };

        public Bar()
        {
            LinksPersistInfo = new LinksInfo(this);
        }

        public string BarName { get; set; }
        public string Text { get { return Strip.Text; } set { Strip.Text = value; } }
        public int DockCol { get; set; }
        public int DockRow { get; set; }
        public BarDockStyle DockStyle { get; set; } = BarDockStyle.Top;
        public BarCanDockStyle CanDockStyle { get; set; }
        public Point FloatLocation { get; set; }
        public BarOptions OptionsBar { get; } = new BarOptions();
        public LinksInfo LinksPersistInfo { get; }
        public BarItemLinkCollection ItemLinks { get; } = new BarItemLinkCollection();

        /// <summary>Puts a tool strip item for each link on the strip.</summary>
        internal void BuildStrip()
        {
            // A bar of a window that has closed is not built again.
            if (Strip.IsDisposed) return;
            Strip.SuspendLayout();
            foreach (ToolStripItem old in Strip.Items)
            {
                foreach (var link in ItemLinks) link.Item.Shown.Remove(old);
            }
            Strip.Items.Clear();
            foreach (var link in ItemLinks)
            {
                if (link.BeginGroup && Strip.Items.Count > 0) Strip.Items.Add(new ToolStripSeparator());
                Strip.Items.Add(link.Item.CreateToolStripItem(link));
            }
            Strip.ResumeLayout();
        }
    }

    /// <summary>The bars of a manager.</summary>
    public class Bars : List<Bar> { }

    /// <summary>The items of a manager.</summary>
    public class BarItems : List<BarItem> { }

    /// <summary>The dock controls of a manager.</summary>
    public class BarDockControls : List<BarDockControl> { }

    /// <summary>An edge of a form or control that holds docked bars.</summary>
    public class BarDockControl : Panel
    {
        public BarManager Manager { get; set; }
    }

    /// <summary>Holds bars and their items; once initialized it puts each bar on its dock control.</summary>
    public class BarManager : Component, ISupportInitialize
    {
        public BarManager() { }

        public BarManager(IContainer container)
        {
            container?.Add(this);
        }

        public Bars Bars { get; } = new Bars();
        public BarItems Items { get; } = new BarItems();
        public BarDockControls DockControls { get; } = new BarDockControls();
        public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();
        public Control Form { get; set; }
        public Bar MainMenu { get; set; }
        public int MaxItemId { get; set; }

        void ISupportInitialize.BeginInit() { }

        /// <summary>Places each bar's tool strip on the dock control of its side, or on the form.</summary>
        void ISupportInitialize.EndInit()
        {
            foreach (var bar in Bars)
            {
                bar.BuildStrip();
                var side = bar.DockStyle == BarDockStyle.Bottom ? DockStyle.Bottom : DockStyle.Top;
                var dockControl = DockControls.FirstOrDefault(d => d.Dock == side);
                bar.Strip.Dock = side;
                if (dockControl != null)
                {
                    dockControl.Controls.Add(bar.Strip);
                    dockControl.Height = dockControl.Controls.Cast<Control>().Sum(c => c.PreferredSize.Height);
                }
                else
                {
                    Form?.Controls.Add(bar.Strip);
                }
            }
        }
    }

    /// <summary>A panel that pops up from a bar item; shown and hidden through Visible.</summary>
    public class PopupControlContainer : Panel, ISupportInitialize
    {
        public PopupControlContainer() { }

        public PopupControlContainer(IContainer container)
        {
            container?.Add(this);
        }

        public BarManager Manager { get; set; }

        public new BorderStyles BorderStyle
        {
            get { return base.BorderStyle == System.Windows.Forms.BorderStyle.None ? BorderStyles.NoBorder : BorderStyles.Default; }
            set { base.BorderStyle = value == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle; }
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            if (Visible) BringToFront();
        }

        void ISupportInitialize.BeginInit() { }

        void ISupportInitialize.EndInit() { }
    }
}
