// Stands in for DevExpress.XtraBars.BarManager and its collections: a plain stand-in over
// WinForms. The manager places its bars' ToolStrips in the form's bar dock controls and saves and
// restores which bars are shown, where, in a small XML layout, with its DockManager's panels.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using DevExpress.Utils;
using DevExpress.XtraEditors.Container;

namespace DevExpress.XtraBars
{
    #region BarManager

    public class BarManager : ComponentEditorContainer, ISupportInitialize
    {
        private Control _form;
        private bool _bInit;
        private int _iUpdate;

        public BarManager()
        {
            Bars = new Bars(this);
            Items = new BarItems(this);
            DockControls = new BarDockControls(this);
        }

        public BarManager(IContainer container) : this()
        {
            container?.Add(this);
        }

        public event LayoutUpgradeEventHandler LayoutUpgrade;

        public Bars Bars { get; private set; }
        public BarItems Items { get; private set; }
        public BarDockControls DockControls { get; private set; }
        public BarManagerCategoryCollection Categories { get; } = new BarManagerCategoryCollection();
        public BarAndDockingController Controller { get; set; }
        public Docking.DockManager DockManager { get; set; }
        public Bar MainMenu { get; set; }
        public Bar StatusBar { get; set; }
        public int MaxItemId { get; set; }
        public string LayoutVersion { get; set; }
        public bool ShowFullMenus { get; set; }
        public bool AllowCustomization { get; set; }
        public bool AllowQuickCustomization { get; set; }

        /// <summary>The form (or user control) whose dock controls hold the bars.</summary>
        public Control Form
        {
            get { return _form; }
            set { _form = value; PlaceBars(); }
        }

        public void BeginInit() { _bInit = true; }

        public void EndInit()
        {
            _bInit = false;
            PlaceBars();
        }

        public void BeginUpdate() { _iUpdate++; }

        public void EndUpdate()
        {
            if (--_iUpdate <= 0) { _iUpdate = 0; PlaceBars(); }
        }

        /// <summary>Puts every bar's ToolStrip into the dock control of its side.</summary>
        internal void PlaceBars()
        {
            if (_bInit || _iUpdate > 0 || _form == null) return;

            // Dock controls left without a side (their resources not there) take the designer's
            // order: top, bottom, left, right.
            DockStyle[] sides = { DockStyle.Top, DockStyle.Bottom, DockStyle.Left, DockStyle.Right };
            int iSide = 0;
            foreach (BarDockControl dc in DockControls)
            {
                if (dc is StandaloneBarDockControl) continue;
                if (dc.Dock == DockStyle.None && iSide < sides.Length) dc.Dock = sides[iSide];
                iSide++;
            }
            foreach (BarDockControl dc in DockControls.Where(d => !(d is StandaloneBarDockControl)).Reverse())
                if (dc.Parent != null) dc.SendToBack();

            // The control added last docks outermost, so the rows go in from the innermost one.
            // Bars sharing a row of a top or bottom dock control sit side by side in a row panel,
            // wrapping onto a further line where the form is too narrow for them.
            var rows = Bars.GroupBy(b => Tuple.Create(FindDockTarget(b), b.DockRow)).OrderByDescending(g => g.Key.Item2);
            foreach (var row in rows)
            {
                Control target = row.Key.Item1;
                Bar[] bars = row.OrderBy(b => b.DockCol).ToArray();
                bool bShared = target is BarDockControl && !(target is StandaloneBarDockControl) && (target.Dock == DockStyle.Top || target.Dock == DockStyle.Bottom)
                               && bars.Length > 1 && bars.All(b => b != MainMenu && b != StatusBar && !b.OptionsBar.UseWholeRow);
                if (bShared)
                {
                    FlowLayoutPanel pnlRow = GetRowPanel(target, row.Key.Item2);
                    for (int i = 0; i < bars.Length; i++)
                    {
                        ToolStrip strip = bars[i].EnsureStrip();
                        MoveTo(strip, pnlRow);
                        strip.Dock = DockStyle.None;
                        strip.AutoSize = true;
                        strip.MaximumSize = new Size(target.Width, 0);
                        pnlRow.Controls.SetChildIndex(strip, i);
                    }
                    MoveTo(pnlRow, target);
                    pnlRow.SendToBack();
                    continue;
                }
                foreach (Bar bar in bars.Reverse())
                {
                    ToolStrip strip = bar.EnsureStrip();
                    MoveTo(strip, target);
                    strip.Dock = target == _form ? ToDockStyle(bar.DockStyle)
                        : target.Dock == DockStyle.Left || target.Dock == DockStyle.Right ? target.Dock : DockStyle.Top;
                    strip.SendToBack();
                }
            }
            if (MainMenu != null && _form is Form f && MainMenu.Strip is MenuStrip ms && f.MainMenuStrip == null) f.MainMenuStrip = ms;
        }

        private readonly Dictionary<Tuple<Control, int>, FlowLayoutPanel> _rowPanels = new Dictionary<Tuple<Control, int>, FlowLayoutPanel>();

        /// <summary>The panel of a row of bars in a dock control.</summary>
        private FlowLayoutPanel GetRowPanel(Control target, int iRow)
        {
            FlowLayoutPanel pnl;
            var key = Tuple.Create(target, iRow);
            if (!_rowPanels.TryGetValue(key, out pnl))
            {
                pnl = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink, WrapContents = true, Margin = Padding.Empty, Padding = Padding.Empty };
                // A bar no wider than its dock control puts what doesn't fit behind its overflow button.
                target.SizeChanged += (s, e) => { foreach (Control c in pnl.Controls) c.MaximumSize = new Size(target.Width, 0); };
                _rowPanels[key] = pnl;
            }
            return pnl;
        }

        private static void MoveTo(Control c, Control parent)
        {
            if (c.Parent == parent) return;
            c.Parent?.Controls.Remove(c);
            parent.Controls.Add(c);
        }

        private Control FindDockTarget(Bar bar)
        {
            if (bar.DockStyle == BarDockStyle.Standalone && bar.StandaloneBarDockControl != null) return bar.StandaloneBarDockControl;
            DockStyle side = ToDockStyle(bar.DockStyle);
            BarDockControl dc = DockControls.FirstOrDefault(d => !(d is StandaloneBarDockControl) && d.Dock == side && d.Parent != null);
            return (Control)dc ?? _form;
        }

        private static DockStyle ToDockStyle(BarDockStyle style)
        {
            switch (style)
            {
                case BarDockStyle.Bottom: return DockStyle.Bottom;
                case BarDockStyle.Left: return DockStyle.Left;
                case BarDockStyle.Right: return DockStyle.Right;
                default: return DockStyle.Top;
            }
        }

        #region Layout

        /// <summary>Writes the bars' names, sides, rows and visibility with the layout version, and the DockManager's panels.</summary>
        public void SaveLayoutToStream(Stream stream)
        {
            // Only the layout version, the bars' sides, rows, columns and visibility, and the
            // DockManager's panels are written. DevExpress's bar layout also stores the item links
            // each bar holds; this stub writes no items or links.
            var settings = new XmlWriterSettings { Indent = true, CloseOutput = false };
            using (XmlWriter w = XmlWriter.Create(stream, settings))
            {
                w.WriteStartElement("XtraSerializer");
                w.WriteAttributeString("version", "1.0");
                w.WriteStartElement("indexes");
                w.WriteStartElement("Property");
                w.WriteAttributeString("Name", "LayoutVersion");
                w.WriteElementString("Value", LayoutVersion ?? "");
                w.WriteEndElement();
                w.WriteEndElement();
                w.WriteStartElement("Bars");
                int i = 0;
                foreach (Bar bar in Bars)
                {
                    w.WriteStartElement("Bar");
                    w.WriteAttributeString("Index", (i++).ToString());
                    w.WriteAttributeString("Name", bar.BarName ?? "");
                    w.WriteAttributeString("DockStyle", bar.DockStyle.ToString());
                    w.WriteAttributeString("DockRow", bar.DockRow.ToString());
                    w.WriteAttributeString("DockCol", bar.DockCol.ToString());
                    w.WriteAttributeString("Visible", bar.Visible.ToString());
                    w.WriteEndElement();
                }
                w.WriteEndElement();
                DockManager?.WritePanels(w);
                w.WriteEndElement();
            }
        }

        public void SaveLayoutToXml(string xmlFile)
        {
            using (var fs = new FileStream(xmlFile, FileMode.Create, FileAccess.Write))
                SaveLayoutToStream(fs);
        }

        /// <summary>Reads a layout written by SaveLayoutToStream (bars, and panels for the DockManager); raises LayoutUpgrade when its version differs.</summary>
        public void RestoreLayoutFromStream(Stream stream)
        {
            var doc = new XmlDocument { XmlResolver = null };
            doc.Load(stream);
            List<Bar> listBars = Bars.ToList();
            foreach (XmlElement e in doc.SelectNodes("//Bars/Bar"))
            {
                Bar bar = listBars.FirstOrDefault(b => (b.BarName ?? "") == e.GetAttribute("Name"));
                int iIndex;
                if (bar == null && int.TryParse(e.GetAttribute("Index"), out iIndex) && iIndex < listBars.Count) bar = listBars[iIndex];
                if (bar == null) continue;
                BarDockStyle ds;
                int n;
                bool b;
                if (Enum.TryParse(e.GetAttribute("DockStyle"), out ds)) bar.DockStyle = ds;
                if (int.TryParse(e.GetAttribute("DockRow"), out n)) bar.DockRow = n;
                if (int.TryParse(e.GetAttribute("DockCol"), out n)) bar.DockCol = n;
                if (bool.TryParse(e.GetAttribute("Visible"), out b)) bar.Visible = b;
            }
            string strVersion = doc.SelectSingleNode("//indexes/Property[@Name='LayoutVersion']/Value")?.InnerText ?? "";
            DockManager?.ReadPanels(doc);
            if (strVersion != (LayoutVersion ?? "")) LayoutUpgrade?.Invoke(this, new LayoutUpgradeEventArgs(strVersion));
            PlaceBars();
        }

        #endregion
    }

    #endregion

    #region Collections

    public class Bars : IEnumerable<Bar>
    {
        private readonly List<Bar> _list = new List<Bar>();
        private readonly BarManager _manager;

        internal Bars(BarManager manager)
        {
            _manager = manager;
        }

        public int Count => _list.Count;
        public Bar this[int index] => _list[index];
        public Bar this[string name] => _list.FirstOrDefault(b => b.BarName == name);

        public void Add(Bar bar)
        {
            bar.Manager = _manager;
            _list.Add(bar);
            _manager.PlaceBars();
        }

        public void AddRange(Bar[] bars)
        {
            foreach (Bar bar in bars) { bar.Manager = _manager; _list.Add(bar); }
            _manager.PlaceBars();
        }

        public IEnumerator<Bar> GetEnumerator() => _list.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>The items of a manager; removing an item drops all its links.</summary>
    public class BarItems : IEnumerable<BarItem>
    {
        private readonly List<BarItem> _list = new List<BarItem>();
        private readonly BarManager _manager;

        internal BarItems(BarManager manager)
        {
            _manager = manager;
        }

        public int Count => _list.Count;
        public BarItem this[int index] => _list[index];

        public void Add(BarItem item) => item.Manager = _manager;

        public void AddRange(BarItem[] items)
        {
            foreach (BarItem item in items) item.Manager = _manager;
        }

        public void Remove(BarItem item)
        {
            if (item == null || !_list.Contains(item)) return;
            foreach (BarItemLink link in item.Links) link.Owner?.Remove(link);
            item.Manager = null;
        }

        internal void AddCore(BarItem item) { if (!_list.Contains(item)) _list.Add(item); }
        internal void RemoveCore(BarItem item) => _list.Remove(item);

        public IEnumerator<BarItem> GetEnumerator() => _list.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>A named group of items (kept, not shown).</summary>
    [Serializable]
    public class BarManagerCategory
    {
        public BarManagerCategory() : this("", Guid.NewGuid()) { }

        public BarManagerCategory(string name, Guid guid)
        {
            Name = name;
            Guid = guid;
        }

        public string Name { get; set; }
        public Guid Guid { get; set; }
    }

    public class BarManagerCategoryCollection : IEnumerable<BarManagerCategory>
    {
        private readonly List<BarManagerCategory> _list = new List<BarManagerCategory>();

        public int Count => _list.Count;
        public BarManagerCategory this[int index] => _list[index];

        public void AddRange(BarManagerCategory[] categories)
        {
            // A category read from resources that aren't there comes as null; it stands as an
            // unnamed category of its own, so the items can still take its Guid.
            _list.AddRange(categories.Select(c => c ?? new BarManagerCategory()));
        }

        public IEnumerator<BarManagerCategory> GetEnumerator() => _list.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    #endregion

    #region Controller

    /// <summary>Looks shared by bar and dock managers (looks only).</summary>
    public class BarAndDockingController : Component, ISupportInitialize
    {
        public BarAndDockingController() { }

        public void BeginInit() { }

        public void EndInit() { }

        public BarAndDockingController(IContainer container) : this()
        {
            container?.Add(this);
        }

        public BarManagerProperties PropertiesBar { get; } = new BarManagerProperties();
    }

    public class BarManagerProperties
    {
        public bool AllowLinkLighting { get; set; }
        public Size DefaultGlyphSize { get; set; }
        public Size DefaultLargeGlyphSize { get; set; }
        public bool LargeIcons { get; set; }
        public bool ScaleEditors { get; set; }
    }

    /// <summary>Lends a form the manager's looks (looks only).</summary>
    public class FormAssistant : Component
    {
        public Form Form { get; set; }
    }

    #endregion
}
