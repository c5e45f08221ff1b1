// Stands in for DevExpress (DevExpress.XtraBars.Docking): dock panels as WinForms panels docked on
// the form, each with a caption bar; an auto-hidden panel shows only its caption bar and a click
// on it shows the panel again. The panel layout is saved to and restored from XML. Only the
// members the Material Manager calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using System.Xml;

namespace DevExpress.XtraBars.Docking
{
    /// <summary>Where a panel is docked.</summary>
    public enum DockingStyle { Top, Left }

    /// <summary>Whether a panel is shown, hidden, or collapsed to its caption.</summary>
    public enum DockVisibility { Visible, AutoHide }

    public class ActivePanelChangedEventArgs : EventArgs
    {
        internal ActivePanelChangedEventArgs(DockPanel panel)
        {
            Panel = panel;
        }

        public DockPanel Panel { get; }
    }

    public delegate void ActivePanelChangedEventHandler(object sender, ActivePanelChangedEventArgs e);

    /// <summary>The area of a panel that holds its controls.</summary>
    public class ControlContainer : Panel { }

    /// <summary>A floating panel's window.</summary>
    public class FloatForm : Form
    {
        public DockManager DockManager { get; internal set; }
    }

    /// <summary>
    /// A dock panel: a caption bar over a container for its controls, docked on the manager's
    /// form.
    /// </summary>
    public class DockPanel : Panel
    {
        private const int CaptionHeight = 20;
        private readonly Label _caption = new Label { Dock = System.Windows.Forms.DockStyle.Top, Height = CaptionHeight, TextAlign = ContentAlignment.MiddleLeft, BackColor = SystemColors.ActiveCaption, ForeColor = SystemColors.ActiveCaptionText };
        private DockVisibility _visibility = DockVisibility.Visible;
        private DockingStyle? _dock;
        private Size _originalSize;
        private bool _adding;

        public DockPanel()
        {
            _adding = true;
            Controls.Add(_caption);
            _adding = false;
            _caption.Click += (s, e) =>
            {
                if (_visibility == DockVisibility.AutoHide) Visibility = DockVisibility.Visible;
                Manager?.Activate(this);
            };
            ID = Guid.NewGuid();
        }

        internal DockManager Manager { get; set; }

        public Guid ID { get; set; }
        public bool FloatVertical { get; set; }
        public bool Tabbed { get; set; }
        public DockingStyle SavedDock { get; set; }
        public int SavedIndex { get; set; }
        public string TabText { get; set; }

        /// <summary>The size the panel takes when shown.</summary>
        public Size OriginalSize
        {
            get { return _originalSize; }
            set { _originalSize = value; }
        }

        /// <summary>The caption.</summary>
        public override string Text
        {
            get { return base.Text; }
            set { base.Text = value; _caption.Text = value; }
        }

        /// <summary>The side of the form the panel is docked on.</summary>
        public new DockingStyle Dock
        {
            get { return _dock ?? DockingStyle.Top; }
            set
            {
                _dock = value;
                ApplyLayout();
            }
        }

        /// <summary>Visible shows the panel, AutoHide leaves only its caption bar, Hidden hides it.</summary>
        public DockVisibility Visibility
        {
            get { return _visibility; }
            set
            {
                _visibility = value;
                ApplyLayout();
            }
        }

        internal void ApplyLayout()
        {
            base.Dock = _dock == DockingStyle.Left ? System.Windows.Forms.DockStyle.Left
                : _dock == DockingStyle.Top ? System.Windows.Forms.DockStyle.Top : System.Windows.Forms.DockStyle.None;
            var shown = _visibility == DockVisibility.Visible;
            foreach (Control control in Controls)
            {
                if (control != _caption) control.Visible = shown;
            }
            var full = _originalSize.IsEmpty ? new Size(300, 200) : _originalSize;
            if (_dock == DockingStyle.Top) Height = shown ? full.Height : CaptionHeight;
            else if (_dock == DockingStyle.Left) Width = shown ? full.Width : CaptionHeight * 4;
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            if (_adding || e.Control == _caption) return;
            // The content fills what the caption bar leaves.
            e.Control.BringToFront();
            e.Control.Visible = _visibility == DockVisibility.Visible;
        }

        protected override void OnEnter(EventArgs e)
        {
            base.OnEnter(e);
            Manager?.Activate(this);
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            if (_visibility != DockVisibility.Visible) return;
            if (_dock != null) _originalSize = new Size(Width, Height);
        }
    }

    /// <summary>The panels of a manager, found by name.</summary>
    public class DockPanelCollection : IEnumerable<DockPanel>
    {
        internal readonly List<DockPanel> Panels = new List<DockPanel>();

        public int Count => Panels.Count;

        /// <summary>The panel with the name, or null.</summary>
        public DockPanel this[string name] => Panels.FirstOrDefault(p => p.Name == name);

        public DockPanel this[int index] => Panels[index];

        public IEnumerator<DockPanel> GetEnumerator()
        {
            return Panels.ToList().GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    /// <summary>Creates dock panels on its form, tracks the active one, and saves their layout.</summary>
    public class DockManager : Component, ISupportInitialize
    {
        private DockPanel _activePanel;
        private int _updateCount;

        public DockManager() { }

        public DockManager(IContainer container)
        {
            container?.Add(this);
        }

        /// <summary>The form (or control) the panels are docked on.</summary>
        public ContainerControl Form { get; set; }

        public object MenuManager { get; set; }
        public List<string> TopZIndexControls { get; } = new List<string>();
        public DockPanelCollection Panels { get; } = new DockPanelCollection();

        public event ActivePanelChangedEventHandler ActivePanelChanged;

        /// <summary>Creates a panel docked on the given side of the form.</summary>
        public DockPanel AddPanel(DockingStyle dock)
        {
            var panel = new DockPanel { Name = "dockPanel" + (Panels.Count + 1), Text = "Panel" + (Panels.Count + 1) };
            AddPanel(dock, panel);
            return panel;
        }

        /// <summary>Docks a panel (new or existing) on the given side of the form.</summary>
        public DockPanel AddPanel(DockingStyle dock, DockPanel panel)
        {
            panel.Manager = this;
            if (!Panels.Panels.Contains(panel)) Panels.Panels.Add(panel);
            if (Form != null && panel.Parent != Form)
            {
                Form.Controls.Add(panel);
                // Panels stay inside the bars and the controls listed as on top.
                panel.SendToBack();
                foreach (Control control in Form.Controls.Cast<Control>().Where(IsTopControl).ToList()) control.SendToBack();
            }
            panel.Dock = dock;
            return panel;
        }

        private bool IsTopControl(Control control)
        {
            return TopZIndexControls.Contains(control.GetType().FullName) || control is BarDockControl || control is MenuStrip || control is StatusStrip;
        }

        internal void Activate(DockPanel panel)
        {
            if (panel == _activePanel) return;
            _activePanel = panel;
            ActivePanelChanged?.Invoke(this, new ActivePanelChangedEventArgs(panel));
        }

        /// <summary>Removes every panel.</summary>
        public void Clear()
        {
            foreach (var panel in Panels.Panels.ToList())
            {
                panel.Parent?.Controls.Remove(panel);
                panel.Dispose();
            }
            Panels.Panels.Clear();
            _activePanel = null;
        }

        public void BeginUpdate()
        {
            if (_updateCount++ == 0) Form?.SuspendLayout();
        }

        public void EndUpdate()
        {
            if (_updateCount > 0 && --_updateCount == 0) Form?.ResumeLayout(true);
        }

        /// <summary>Writes each panel's id, name, caption, side, visibility and size.</summary>
        public void SaveLayoutToXml(string xmlFile)
        {
            var doc = new XmlDocument();
            var root = doc.AppendChild(doc.CreateElement("DockLayout"));
            var version = (XmlElement)root.AppendChild(doc.CreateElement("Property"));
            version.SetAttribute("name", "#LayoutVersion");
            var index = 0;
            foreach (var panel in Panels)
            {
                var element = (XmlElement)root.AppendChild(doc.CreateElement("Panel"));
                element.SetAttribute("id", panel.ID.ToString());
                element.SetAttribute("name", panel.Name ?? string.Empty);
                element.SetAttribute("text", panel.Text ?? string.Empty);
                element.SetAttribute("tabText", panel.TabText ?? string.Empty);
                element.SetAttribute("dock", panel.Dock.ToString());
                element.SetAttribute("visibility", panel.Visibility.ToString());
                element.SetAttribute("width", panel.OriginalSize.Width.ToString(CultureInfo.InvariantCulture));
                element.SetAttribute("height", panel.OriginalSize.Height.ToString(CultureInfo.InvariantCulture));
                element.SetAttribute("index", (index++).ToString(CultureInfo.InvariantCulture));
            }
            doc.Save(xmlFile);
        }

        /// <summary>Replaces the panels with empty panels as the layout describes them.</summary>
        public void RestoreLayoutFromXml(string xmlFile)
        {
            var doc = new XmlDocument();
            doc.Load(xmlFile);
            Clear();
            if (doc.DocumentElement == null) return;
            foreach (XmlElement element in doc.DocumentElement.GetElementsByTagName("Panel"))
            {
                DockingStyle dock;
                DockVisibility visibility;
                Guid id;
                int width, height;
                var panel = new DockPanel { Name = element.GetAttribute("name"), Text = element.GetAttribute("text") };
                var tabText = element.GetAttribute("tabText");
                if (tabText.Length > 0) panel.TabText = tabText;
                if (Guid.TryParse(element.GetAttribute("id"), out id)) panel.ID = id;
                if (int.TryParse(element.GetAttribute("width"), NumberStyles.Integer, CultureInfo.InvariantCulture, out width)
                    && int.TryParse(element.GetAttribute("height"), NumberStyles.Integer, CultureInfo.InvariantCulture, out height))
                {
                    panel.OriginalSize = new Size(width, height);
                }
                if (!Enum.TryParse(element.GetAttribute("dock"), out dock)) dock = DockingStyle.Top;
                if (Enum.TryParse(element.GetAttribute("visibility"), out visibility)) panel.Visibility = visibility;
                AddPanel(dock, panel);
            }
        }

        void ISupportInitialize.BeginInit() { }

        void ISupportInitialize.EndInit() { }
    }
}
