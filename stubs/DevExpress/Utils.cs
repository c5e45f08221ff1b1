// Stands in for DevExpress (DevExpress.Utils, .Utils.Menu, .Utils.Drawing, .Data, .Data.Filtering):
// plain helpers over WinForms, only the members the Material Manager calls.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    /// <summary>A three-state flag: true, false or the control's default.</summary>
    public enum DefaultBoolean { True, False, Default }

    /// <summary>Horizontal text alignment.</summary>
    public enum HorzAlignment { Default, Near }

    /// <summary>How a display format applies its format string.</summary>
    public enum FormatType { None, Numeric, DateTime }

    /// <summary>Formats values for display with a .NET format string.</summary>
    public class FormatInfo
    {
        /// <summary>When true, editors format with the thread's current culture.</summary>
        public static bool AlwaysUseThreadFormat { get; set; }

        public FormatType FormatType { get; set; }
        public string FormatString { get; set; } = string.Empty;

        /// <summary>Formats the value with FormatString when a format type is set.</summary>
        public string GetDisplayText(object value)
        {
            if (value == null || value == DBNull.Value) return string.Empty;
            if (FormatType != FormatType.None && !string.IsNullOrEmpty(FormatString) && value is IFormattable)
            {
                try { return ((IFormattable)value).ToString(FormatString, null); }
                catch (FormatException) { }
            }
            return Convert.ToString(value);
        }
    }

    /// <summary>Which parts of a control a layout file holds.</summary>
    public class OptionsLayoutBase
    {
        /// <summary>Every part of the layout.</summary>
        public static OptionsLayoutBase FullLayout { get; } = new OptionsLayoutBase();
    }

    /// <summary>Text options of an appearance.</summary>
    public class TextOptions
    {
        public HorzAlignment HAlignment { get; set; }
    }

    /// <summary>Which appearance values are used.</summary>
    public class AppearanceOptions
    {
        public bool UseBackColor { get; set; }
        public bool UseFont { get; set; }
    }

    /// <summary>Colours and font of a visual element.</summary>
    public class AppearanceObject
    {
        private Font _font;
        public Color BackColor { get; set; }
        public Font Font { get { return _font ?? Control.DefaultFont; } set { _font = value; } }
        public FontStyle FontStyleDelta { get; set; }
        public TextOptions TextOptions { get; } = new TextOptions();
        public AppearanceOptions Options { get; } = new AppearanceOptions();
    }

    /// <summary>Mouse arguments whose Handled flag stops the control's own handling.</summary>
    public class DXMouseEventArgs : MouseEventArgs
    {
        internal DXMouseEventArgs(MouseButtons button, int clicks, int x, int y, int delta)
            : base(button, clicks, x, y, delta) { }

        public bool Handled { get; set; }

        /// <summary>Returns the arguments as DXMouseEventArgs, wrapping plain mouse arguments.</summary>
        public static DXMouseEventArgs GetMouseArgs(MouseEventArgs e)
        {
            return e as DXMouseEventArgs ?? new DXMouseEventArgs(e.Button, e.Clicks, e.X, e.Y, e.Delta);
        }
    }

    /// <summary>One line of a super tooltip.</summary>
    public class ToolTipItem
    {
        public string Text { get; set; }
        public int LeftIndent { get; set; }
    }

    /// <summary>The title line of a super tooltip.</summary>
    public class ToolTipTitleItem : ToolTipItem { }

    /// <summary>A tooltip made of several lines.</summary>
    public class SuperToolTip
    {
        public List<ToolTipItem> Items { get; } = new List<ToolTipItem>();

        internal string ToText()
        {
            var lines = new List<string>();
            foreach (var item in Items) lines.Add(item.Text);
            return string.Join(Environment.NewLine, lines);
        }
    }

    /// <summary>What a tooltip shows for an object under the mouse.</summary>
    public class ToolTipControlInfo
    {
        public ToolTipControlInfo(object obj, string text)
        {
            Object = obj;
            Text = text;
        }

        internal object Object { get; }
        internal string Text { get; }
    }

    public class ToolTipControllerGetActiveObjectInfoEventArgs : EventArgs
    {
        internal ToolTipControllerGetActiveObjectInfoEventArgs(Control control, Point position)
        {
            SelectedControl = control;
            ControlMousePosition = position;
        }

        public Control SelectedControl { get; }
        public Point ControlMousePosition { get; }
        public ToolTipControlInfo Info { get; set; }
    }

    public delegate void ToolTipControllerGetActiveObjectInfoEventHandler(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e);

    /// <summary>
    /// Shows tooltips for the controls it is attached to: it asks GetActiveObjectInfo what to
    /// show at the mouse position and shows that text in a WinForms tooltip.
    /// </summary>
    public class ToolTipController : IDisposable
    {
        private readonly ToolTip _toolTip = new ToolTip();
        private object _shown;

        public int InitialDelay { get { return _toolTip.InitialDelay; } set { _toolTip.InitialDelay = value; } }
        public int AutoPopDelay { get { return _toolTip.AutoPopDelay; } set { _toolTip.AutoPopDelay = value; } }

        public event ToolTipControllerGetActiveObjectInfoEventHandler GetActiveObjectInfo;

        internal void Attach(Control owner, Control mouseSource)
        {
            mouseSource.MouseMove += (s, e) =>
            {
                var args = new ToolTipControllerGetActiveObjectInfoEventArgs(owner, owner.PointToClient(mouseSource.PointToScreen(e.Location)));
                GetActiveObjectInfo?.Invoke(this, args);
                var key = args.Info == null ? null : args.Info.Object;
                if (args.Info == null)
                {
                    _toolTip.SetToolTip(mouseSource, null);
                }
                else if (!Equals(key, _shown))
                {
                    _toolTip.SetToolTip(mouseSource, args.Info.Text);
                }
                _shown = key;
            };
        }

        public void Dispose()
        {
            _toolTip.Dispose();
        }
    }
}

namespace DevExpress.Utils.Menu
{
    /// <summary>Where a menu item is placed among the others.</summary>
    public enum DXMenuItemPriority { Normal, High }

    /// <summary>A context-menu item: a caption and a click handler.</summary>
    public class DXMenuItem
    {
        public DXMenuItem(string caption, EventHandler click)
        {
            Caption = caption;
            if (click != null) Click += click;
        }

        public DXMenuItem(string caption, EventHandler click, DXMenuItemPriority priority) : this(caption, click)
        {
            Priority = priority;
        }

        internal string Caption { get; }
        internal DXMenuItemPriority Priority { get; } = DXMenuItemPriority.Normal;
        public bool BeginGroup { get; set; }
        public bool Enabled { get; set; } = true;

        public event EventHandler Click;

        /// <summary>Raises Click as a click on the item does.</summary>
        internal void OnClick()
        {
            Click?.Invoke(this, EventArgs.Empty);
        }
    }

    /// <summary>The items of a context menu.</summary>
    public class DXMenuItemCollection : List<DXMenuItem> { }

    /// <summary>A context menu shown with a WinForms ContextMenuStrip.</summary>
    public class DXPopupMenu
    {
        public DXMenuItemCollection Items { get; } = new DXMenuItemCollection();

        /// <summary>Shows the items at the given point of the control; a click raises the item's Click.</summary>
        internal void Show(Control control, Point point)
        {
            if (Items.Count == 0) return;
            var strip = new ContextMenuStrip();
            var items = new List<DXMenuItem>(Items);
            // Higher-priority items come first; equal priorities keep their order.
            var ordered = new List<DXMenuItem>();
            foreach (var priority in new[] { DXMenuItemPriority.High, DXMenuItemPriority.Normal })
                ordered.AddRange(items.FindAll(i => i.Priority == priority));
            foreach (var item in ordered)
            {
                if (item.BeginGroup && strip.Items.Count > 0) strip.Items.Add(new ToolStripSeparator());
                var menuItem = item;
                var stripItem = new ToolStripMenuItem(item.Caption) { Enabled = item.Enabled };
                stripItem.Click += (s, e) => menuItem.OnClick();
                strip.Items.Add(stripItem);
            }
            strip.Closed += (s, e) => control.BeginInvoke((Action)strip.Dispose);
            strip.Show(control, point);
        }
    }
}

namespace DevExpress.Data
{
    /// <summary>Value type of an unbound column.</summary>
    public enum UnboundColumnType { Bound, Decimal, String }

    /// <summary>Sort direction of a column.</summary>
    public enum ColumnSortOrder { None, Ascending, Descending }

    /// <summary>What a summary item computes.</summary>
    public enum SummaryItemType { Count }

    /// <summary>
    /// A data source that relays changes of an inner list; the Material Manager only sets its
    /// properties.
    /// </summary>
    public class RealTimeSource : System.ComponentModel.Component
    {
        public object DataSource { get; set; }
        public string DisplayableProperties { get; set; }
        public bool UseWeakEventHandler { get; set; }
    }
}

namespace DevExpress.Data.Filtering
{
    /// <summary>A filter criteria: the filter text in data-set (DataView row filter) syntax.</summary>
    public class CriteriaOperator
    {
        internal CriteriaOperator(string expression)
        {
            Expression = expression ?? string.Empty;
        }

        /// <summary>The filter text.</summary>
        public string Expression { get; }

        public override string ToString()
        {
            return Expression;
        }
    }

    /// <summary>Turns a criteria into a DataView row filter.</summary>
    public static class CriteriaToWhereClauseHelper
    {
        public static string GetDataSetWhere(CriteriaOperator criteria)
        {
            return criteria == null ? string.Empty : criteria.Expression;
        }
    }
}

namespace DevExpress.Utils.Drawing
{
    /// <summary>What an element is drawn from: its bounds.</summary>
    public class ObjectInfoArgs
    {
        public Rectangle Bounds { get; set; }
    }

    /// <summary>Draws an element: a header background with its caption, when it has one.</summary>
    public class ObjectPainter
    {
        private readonly Graphics _graphics;

        internal ObjectPainter(Graphics graphics)
        {
            _graphics = graphics;
        }

        public void DrawObject(ObjectInfoArgs info)
        {
            var bounds = info.Bounds;
            _graphics.FillRectangle(SystemBrushes.Control, bounds);
            _graphics.DrawRectangle(SystemPens.ControlDark, bounds.X, bounds.Y, bounds.Width - 1, bounds.Height - 1);
            var caption = (info as XtraGrid.Views.Grid.GridColumnInfoArgs)?.Caption;
            if (!string.IsNullOrEmpty(caption))
                TextRenderer.DrawText(_graphics, caption, Control.DefaultFont, bounds, SystemColors.ControlText, TextFormatFlags.VerticalCenter | TextFormatFlags.Left);
        }
    }
}
