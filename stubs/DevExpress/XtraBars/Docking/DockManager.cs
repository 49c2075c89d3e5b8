// Stands in for DevExpress.XtraBars.Docking: a plain stand-in over WinForms. A dock panel is a
// Panel docked at a side of the manager's form, with a caption strip and a close button; it
// raises its visibility events when shown, hidden or closed.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using DevExpress.Utils;

namespace DevExpress.XtraBars.Docking
{
    #region Enums and event args

    public enum DockingStyle { Float, Top, Bottom, Left, Right, Fill }
    public enum DockVisibility { Visible, Hidden, AutoHide }

    public class DockPanelEventArgs : EventArgs
    {
        public DockPanelEventArgs(DockPanel panel)
        {
            Panel = panel;
        }

        public DockPanel Panel { get; private set; }
    }

    public delegate void DockPanelEventHandler(object sender, DockPanelEventArgs e);

    public class VisibilityChangedEventArgs : DockPanelEventArgs
    {
        public VisibilityChangedEventArgs(DockPanel panel, DockVisibility visibility, DockVisibility oldVisibility) : base(panel)
        {
            Visibility = visibility;
            OldVisibility = oldVisibility;
        }

        public DockVisibility Visibility { get; private set; }
        public DockVisibility OldVisibility { get; private set; }
    }

    public delegate void VisibilityChangedEventHandler(object sender, VisibilityChangedEventArgs e);

    #endregion

    #region DockManager

    /// <summary>Keeps the dock panels of a form (or user control) and their saved layout.</summary>
    public class DockManager : Component, ISupportInitialize
    {
        private readonly DockPanelCollection _panels = new DockPanelCollection();
        private Control _form;

        public DockManager() { }

        public DockManager(IContainer container) : this()
        {
            container?.Add(this);
        }

        public event DockPanelEventHandler RegisterDockPanel;
        public event VisibilityChangedEventHandler VisibilityChanged;
        public event DockPanelEventHandler ClosedPanel;
        public event LayoutUpgradeEventHandler LayoutUpgrade;

        public DockPanelCollection Panels => _panels;
        public BarAndDockingController Controller { get; set; }
        public BarManager MenuManager { get; set; }
        public object ToolTipController { get; set; }
        public string LayoutVersion { get; set; }
        public StringCollection TopZIndexControls { get; } = new StringCollection();
        public DockPanel ActivePanel
        {
            get { return _panels.FirstOrDefault(p => p.ContainsFocus); }
            set { if (value != null) { value.Visibility = DockVisibility.Visible; value.BringToFront(); value.Focus(); } }
        }

        /// <summary>The container the panels dock in.</summary>
        public Control Form
        {
            get { return _form; }
            set
            {
                _form = value;
                foreach (DockPanel p in _panels) PlacePanel(p);
            }
        }

        public void BeginInit() { }
        public void EndInit() { }
        public void BeginUpdate() { }
        public void EndUpdate() { }

        /// <summary>Makes a new panel docked at the given side.</summary>
        public DockPanel AddPanel(DockingStyle dock) => AddPanel(dock, new DockPanel());

        /// <summary>Docks the given panel at the side and registers it.</summary>
        public DockPanel AddPanel(DockingStyle dock, DockPanel panel)
        {
            panel.DockManager = this;
            panel.Dock = dock;
            if (string.IsNullOrEmpty(panel.Text)) panel.Text = "dockPanel" + (_panels.Count + 1);
            _panels.Add(panel);
            PlacePanel(panel);
            RegisterDockPanel?.Invoke(this, new DockPanelEventArgs(panel));
            return panel;
        }

        public void RemovePanel(DockPanel panel)
        {
            if (panel == null || !_panels.Remove(panel)) return;
            (Docking2010.DocumentManager.FromContainer(_form)?.View as Docking2010.Views.Tabbed.TabbedView)?.RemovePanel(panel);
            panel.ReleaseFloating();
            panel.Splitter?.Parent?.Controls.Remove(panel.Splitter);
            panel.Parent?.Controls.Remove(panel);
            panel.DockManager = null;
        }

        private void PlacePanel(DockPanel panel)
        {
            if (_form == null) return;
            if (panel.DockedAsTabbedDocument && Docking2010.DocumentManager.FromContainer(_form)?.View is Docking2010.Views.Tabbed.TabbedView)
            {
                DockAsTabbed(panel);
                return;
            }
            if (panel.Dock == DockingStyle.Float && !panel.DockedAsTabbedDocument)
            {
                panel.ShowFloating(_form);
                return;
            }
            if (panel.Parent != _form) _form.Controls.Add(panel);
            // A splitter on the inner side of a side panel resizes it.
            if (panel.Dock != DockingStyle.Fill)
            {
                if (panel.Splitter == null)
                {
                    // Mono's splitter counts hidden panels as taking room, so its own limits left no room to drag:
                    // it is left unlimited and KeepInReach sets the limits.
                    panel.Splitter = new Splitter { MinSize = -10000, MinExtra = -10000 };
                    panel.Splitter.SplitterMoved += (s, e) => KeepInReach(panel);
                }
                panel.Splitter.Dock = ((Control)panel).Dock;
                panel.Splitter.Visible = panel.Visible;
                if (panel.Splitter.Parent != _form) _form.Controls.Add(panel.Splitter);
                _form.Controls.SetChildIndex(panel.Splitter, _form.Controls.GetChildIndex(panel));
            }
            // Bars, menus and status strips dock outside the panels (TopZIndexControls).
            foreach (Control c in _form.Controls.Cast<Control>().ToArray())
                if (c is BarDockControl && !(c is StandaloneBarDockControl) || c is MenuStrip || c is StatusStrip) c.SendToBack();
        }

        /// <summary>
        /// A splitter dragged far past a side (Mono's splitter then gives the panel no width at all, or more than the
        /// form has) would take the panel, its close mark or the splitter itself out of reach for good: the panel keeps
        /// at least 50 px and ends 50 px short of the form's far edge.
        /// </summary>
        private void KeepInReach(DockPanel panel)
        {
            Rectangle r = panel.Splitter.Bounds;
            Size c = _form.ClientSize;
            const int iMin = 50;
            switch (panel.Dock)
            {
                case DockingStyle.Left: panel.Width = Math.Max(iMin, panel.Width - Math.Max(0, r.Right - (c.Width - 50))); break;
                case DockingStyle.Right: panel.Width = Math.Max(iMin, panel.Width - Math.Max(0, 50 - r.Left)); break;
                case DockingStyle.Top: panel.Height = Math.Max(iMin, panel.Height - Math.Max(0, r.Bottom - (c.Height - 50))); break;
                case DockingStyle.Bottom: panel.Height = Math.Max(iMin, panel.Height - Math.Max(0, 50 - r.Top)); break;
            }
        }

        /// <summary>Moves a panel onto a page of the form's tabbed view (or fills the form without one).</summary>
        internal void DockAsTabbed(DockPanel panel)
        {
            panel.ReleaseFloating();
            panel.Splitter?.Parent?.Controls.Remove(panel.Splitter);
            panel.Dock = DockingStyle.Fill;
            var tv = Docking2010.DocumentManager.FromContainer(_form)?.View as Docking2010.Views.Tabbed.TabbedView;
            if (tv != null) tv.AddPanel(panel);
            else PlacePanel(panel);
        }

        internal void OnPanelVisibilityChanged(DockPanel panel, DockVisibility vis, DockVisibility old)
        {
            VisibilityChanged?.Invoke(this, new VisibilityChangedEventArgs(panel, vis, old));
        }

        internal void OnPanelClosed(DockPanel panel)
        {
            ClosedPanel?.Invoke(this, new DockPanelEventArgs(panel));
        }

        #region Layout

        /// <summary>Writes the panels (ID, caption, side, size, visibility) with the layout version.</summary>
        public void SaveLayoutToStream(Stream stream)
        {
            using (XmlWriter w = XmlWriter.Create(stream, new XmlWriterSettings { Indent = true, CloseOutput = false }))
            {
                w.WriteStartElement("XtraSerializer");
                w.WriteStartElement("indexes");
                w.WriteStartElement("Property");
                w.WriteAttributeString("Name", "LayoutVersion");
                w.WriteElementString("Value", LayoutVersion ?? "");
                w.WriteEndElement();
                w.WriteEndElement();
                WritePanels(w);
                w.WriteEndElement();
            }
        }

        /// <summary>Writes the panels; a bar manager whose DockManager this is writes them into its layout too.</summary>
        internal void WritePanels(XmlWriter w)
        {
            w.WriteStartElement("Panels");
            foreach (DockPanel p in _panels)
            {
                w.WriteStartElement("Panel");
                w.WriteAttributeString("ID", p.ID.ToString());
                w.WriteAttributeString("Text", p.Text ?? "");
                w.WriteAttributeString("TabText", p.TabText ?? "");
                w.WriteAttributeString("Dock", p.Dock.ToString());
                w.WriteAttributeString("Tabbed", p.DockedAsTabbedDocument.ToString());
                w.WriteAttributeString("Width", p.Width.ToString());
                w.WriteAttributeString("Height", p.Height.ToString());
                w.WriteAttributeString("Visibility", p.Visibility.ToString());
                w.WriteEndElement();
            }
            w.WriteEndElement();
        }

        /// <summary>
        /// Reads a layout written by SaveLayoutToStream: known panels (by ID) take their side, size
        /// and visibility; panels the manager lacks are made and registered.
        /// </summary>
        public void RestoreLayoutFromStream(Stream stream)
        {
            var doc = new XmlDocument { XmlResolver = null };
            doc.Load(stream);
            string strVersion = doc.SelectSingleNode("//indexes/Property[@Name='LayoutVersion']/Value")?.InnerText ?? "";
            ReadPanels(doc);
            if (strVersion != (LayoutVersion ?? "")) LayoutUpgrade?.Invoke(this, new LayoutUpgradeEventArgs(strVersion));
        }

        /// <summary>Applies the panels of a layout; a bar manager whose DockManager this is hands on its layout.</summary>
        internal void ReadPanels(XmlDocument doc)
        {
            foreach (XmlElement e in doc.SelectNodes("//Panels/Panel"))
            {
                Guid id;
                Guid.TryParse(e.GetAttribute("ID"), out id);
                DockingStyle dock;
                Enum.TryParse(e.GetAttribute("Dock"), out dock);
                DockPanel p = id == Guid.Empty ? null : _panels.FirstOrDefault(x => x.ID == id);
                if (p == null)
                {
                    p = new DockPanel { ID = id, Text = e.GetAttribute("Text"), TabText = e.GetAttribute("TabText") };
                    bool bTabbed;
                    if (bool.TryParse(e.GetAttribute("Tabbed"), out bTabbed)) p.DockedAsTabbedDocument = bTabbed;
                    AddPanel(dock, p);
                }
                else if (p.Dock != dock)
                {
                    p.Dock = dock;
                    PlacePanel(p);
                }
                int n;
                if (int.TryParse(e.GetAttribute("Width"), out n) && n > 0) p.Width = n;
                if (int.TryParse(e.GetAttribute("Height"), out n) && n > 0) p.Height = n;
                DockVisibility vis;
                if (Enum.TryParse(e.GetAttribute("Visibility"), out vis)) p.Visibility = vis;
            }
        }

        #endregion
    }

    public class DockPanelCollection : IEnumerable<DockPanel>
    {
        private readonly List<DockPanel> _list = new List<DockPanel>();

        public int Count => _list.Count;
        public DockPanel this[int index] => _list[index];

        internal void Add(DockPanel panel) { if (!_list.Contains(panel)) _list.Add(panel); }
        internal bool Remove(DockPanel panel) => _list.Remove(panel);

        public IEnumerator<DockPanel> GetEnumerator() => _list.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    #endregion
}
