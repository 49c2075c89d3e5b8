// Stands in for DevExpress.XtraBars (bars, links, dock controls): a plain stand-in over WinForms.
// A bar becomes a ToolStrip (the main menu a MenuStrip, the status bar a StatusStrip) docked in
// the bar dock control of its side, or in its standalone dock control.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraBars
{
    #region Enums and options

    public enum BarDockStyle { None, Left, Top, Right, Bottom, Standalone }

    [Flags]
    public enum BarCanDockStyle { Floating = 1, Left = 2, Top = 4, Right = 8, Bottom = 16, Standalone = 32, All = 63 }

    /// <summary>Options of a bar (looks and customization only).</summary>
    public class BarOptions
    {
        public bool AllowCollapse { get; set; }
        public bool AllowDelete { get; set; }
        public bool AllowQuickCustomization { get; set; } = true;
        public bool AllowRename { get; set; }
        public bool DisableClose { get; set; }
        public bool DisableCustomization { get; set; }
        public bool DrawBorder { get; set; } = true;
        public bool DrawDragBorder { get; set; } = true;
        public bool DrawSizeGrip { get; set; }
        public bool UseWholeRow { get; set; }
    }

    #endregion

    #region Links

    internal interface ILinksOwner
    {
        void LinksChanged();
    }

    /// <summary>One appearance of an item in a bar, menu or popup.</summary>
    public class BarItemLink
    {
        private bool _bVisible = true;
        private bool _bBeginGroup;

        internal BarItemLink(BarItem item)
        {
            Item = item;
        }

        public BarItem Item { get; private set; }
        public object Data { get; set; }
        public string Caption => UserCaption ?? Item.Caption;
        internal string UserCaption { get; set; }
        internal BarItemLinkCollection Owner { get; set; }
        internal ToolStripItem ToolItem { get; set; }

        public bool BeginGroup
        {
            get { return _bBeginGroup; }
            set { _bBeginGroup = value; Owner?.Changed(); }
        }

        public bool Visible
        {
            get { return _bVisible; }
            set
            {
                _bVisible = value;
                if (ToolItem != null) Item.UpdateToolItem(this, ToolItem);
            }
        }
    }

    public class BarButtonItemLink : BarItemLink
    {
        internal BarButtonItemLink(BarItem item) : base(item) { }

        public new BarItem Item => base.Item;
    }

    /// <summary>The links of a bar, sub-menu or popup menu.</summary>
    public class BarItemLinkCollection : IEnumerable<BarItemLink>
    {
        private readonly List<BarItemLink> _list = new List<BarItemLink>();
        private readonly ILinksOwner _owner;

        internal BarItemLinkCollection(ILinksOwner owner)
        {
            _owner = owner;
        }

        public int Count => _list.Count;
        public BarItemLink this[int index] => _list[index];

        public BarItemLink Add(BarItem item) => Add(item, false);

        public BarItemLink Add(BarItem item, bool bBeginGroup)
        {
            BarItemLink link = item.CreateLink();
            link.BeginGroup = bBeginGroup;
            AddLink(link);
            return link;
        }

        internal void AddLink(BarItemLink link)
        {
            link.Owner = this;
            link.Item._listLinks.Add(link);
            _list.Add(link);
            Changed();
        }

        public void Remove(BarItemLink link)
        {
            if (!_list.Remove(link)) return;
            link.Item._listLinks.Remove(link);
            link.Owner = null;
            Changed();
        }

        public void Clear()
        {
            foreach (BarItemLink link in _list) { link.Item._listLinks.Remove(link); link.Owner = null; }
            _list.Clear();
            Changed();
        }

        internal void Changed() => _owner?.LinksChanged();

        public IEnumerator<BarItemLink> GetEnumerator() => _list.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        /// <summary>Fills a ToolStrip item collection with the items of the links, separators before groups.</summary>
        internal static void Fill(ToolStripItemCollection items, BarItemLinkCollection links, bool bInMenu)
        {
            items.Clear();
            foreach (BarItemLink link in links)
            {
                if (link.BeginGroup && items.Count > 0) items.Add(new ToolStripSeparator());
                ToolStripItem ti = link.Item.CreateToolItem(link, bInMenu);
                link.ToolItem = ti;
                items.Add(ti);
                link.Item.UpdateToolItem(link, ti);
            }
        }
    }

    /// <summary>A link as the designer describes it.</summary>
    public class LinkPersistInfo
    {
        private bool _bVisible = true;

        public LinkPersistInfo(BarItem item) : this(item, false) { }

        public LinkPersistInfo(BarItem item, bool beginGroup)
        {
            Item = item;
            BeginGroup = beginGroup;
        }

        public LinkPersistInfo(BarLinkUserDefines userDefine, BarItem item, string caption, bool beginGroup, bool visible, bool visibleMenu, int width, Image glyph, BarItemPaintStyle paintStyle)
            : this(item, beginGroup)
        {
            if ((userDefine & BarLinkUserDefines.Caption) != 0) Caption = caption;
            _bVisible = visible;
        }

        public BarItem Item { get; private set; }
        public bool BeginGroup { get; set; }
        internal string Caption { get; set; }
        internal BarItemLink Link { get; set; }

        public bool Visible
        {
            get { return _bVisible; }
            set { _bVisible = value; if (Link != null) Link.Visible = value; }
        }
    }

    /// <summary>The designer's links of a bar or menu; adding them adds the links.</summary>
    public class LinksInfo : IEnumerable<LinkPersistInfo>
    {
        private readonly List<LinkPersistInfo> _list = new List<LinkPersistInfo>();
        private readonly BarItemLinkCollection _links;

        internal LinksInfo(BarItemLinkCollection links)
        {
            _links = links;
        }

        public void AddRange(LinkPersistInfo[] infos)
        {
            foreach (LinkPersistInfo info in infos)
            {
                _list.Add(info);
                BarItemLink link = info.Item.CreateLink();
                link.BeginGroup = info.BeginGroup;
                link.UserCaption = info.Caption;
                link.Visible = info.Visible;
                info.Link = link;
                _links.AddLink(link);
            }
        }

        public IEnumerator<LinkPersistInfo> GetEnumerator() => _list.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    #endregion

    #region Bar

    /// <summary>A toolbar, main menu or status bar of a BarManager, shown as a ToolStrip.</summary>
    public class Bar : ILinksOwner
    {
        private ToolStrip _strip;
        private bool _bVisible = true;
        private int _iUpdate;

        public Bar()
        {
            ItemLinks = new BarItemLinkCollection(this);
            LinksPersistInfo = new LinksInfo(ItemLinks);
        }

        public string BarName { get; set; }
        public string Text { get { return BarName; } set { BarName = value; } }
        public BarCanDockStyle CanDockStyle { get; set; } = BarCanDockStyle.All;
        public int DockCol { get; set; }
        public int DockRow { get; set; }
        public int Offset { get; set; }
        public Point FloatLocation { get; set; }
        public BarDockStyle DockStyle { get; set; } = BarDockStyle.Top;
        public StandaloneBarDockControl StandaloneBarDockControl { get; set; }
        public BarItemLinkCollection ItemLinks { get; private set; }
        public LinksInfo LinksPersistInfo { get; private set; }
        public BarOptions OptionsBar { get; } = new BarOptions();
        public BarManager Manager { get; internal set; }

        /// <summary>Whether the bar is shown.</summary>
        public bool Visible
        {
            get { return _bVisible; }
            set { _bVisible = value; if (_strip != null) _strip.Visible = value; }
        }

        /// <summary>The ToolStrip that shows the bar, once the bar is placed.</summary>
        internal ToolStrip Strip => _strip;

        public void BeginUpdate() { _iUpdate++; }

        public void EndUpdate()
        {
            if (--_iUpdate <= 0) { _iUpdate = 0; LinksChanged(); }
        }

        void ILinksOwner.LinksChanged() => LinksChanged();

        internal void LinksChanged()
        {
            if (_strip == null || _iUpdate > 0) return;
            // An open overflow menu would stay on the screen without the items it showed.
            _strip.OverflowButton.HideDropDown();
            _strip.SuspendLayout();
            BarItemLinkCollection.Fill(_strip.Items, ItemLinks, _strip is MenuStrip);
            _strip.ResumeLayout();
        }

        /// <summary>Makes the bar's ToolStrip (kind by the bar's role) and fills it.</summary>
        internal ToolStrip EnsureStrip()
        {
            if (_strip != null) return _strip;
            if (Manager != null && Manager.MainMenu == this) _strip = new MenuStrip();
            else if (Manager != null && Manager.StatusBar == this) _strip = new StatusStrip { SizingGrip = false };
            else _strip = new ToolStrip { GripStyle = ToolStripGripStyle.Hidden };
            _strip.Text = BarName;
            _strip.Visible = _bVisible;
            _strip.Dock = DockStyle == BarDockStyle.Left || DockStyle == BarDockStyle.Right ? System.Windows.Forms.DockStyle.Fill : System.Windows.Forms.DockStyle.Top;
            if (DockStyle == BarDockStyle.Left || DockStyle == BarDockStyle.Right) _strip.LayoutStyle = ToolStripLayoutStyle.VerticalStackWithOverflow;
            // What doesn't fit drops down from the overflow button as in a menu: caption and glyph.
            _strip.OverflowButton.DropDownOpening += (s, e) =>
            {
                foreach (BarItemLink link in ItemLinks)
                    if (link.ToolItem != null && link.ToolItem.Placement == ToolStripItemPlacement.Overflow) link.Item.UpdateToolItem(link, link.ToolItem);
            };
            // Mono misses the arrow of a split button below the drop-down's first row: a press there drops its menu down.
            _strip.OverflowButton.DropDown.MouseDown += (s, e) =>
            {
                var split = _strip.OverflowButton.DropDown.GetItemAt(e.Location) as ToolStripSplitButton;
                if (split != null && !split.DropDown.Visible && e.X >= split.Bounds.Right - split.DropDownButtonWidth) split.ShowDropDown();
            };
            // Mono draws the items a strip laid out while hidden (on a tab page not shown) on top of each other: filled again once shown.
            _strip.VisibleChanged += (s, e) => { if (_strip.Visible) LinksChanged(); };
            LinksChanged();
            return _strip;
        }
    }

    #endregion

    #region Dock controls

    /// <summary>The strip of the form where the bars of one side sit; it sizes itself to them.</summary>
    [ToolboxItem(false)]
    public class BarDockControl : Control
    {
        public BarDockControl()
        {
            TabStop = false;
            Size = new Size(0, 0);
        }

        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public BarManager Manager { get; set; }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            e.Control.SizeChanged += (s, a) => FitToBars();
            e.Control.VisibleChanged += (s, a) => FitToBars();
            FitToBars();
        }

        protected override void OnControlRemoved(ControlEventArgs e)
        {
            base.OnControlRemoved(e);
            FitToBars();
        }

        /// <summary>Height (or width at the sides) becomes the sum of the visible bars (a row of bars at its wrapped height).</summary>
        internal virtual void FitToBars()
        {
            // Not shown (on a tab page not chosen), its bars read as hidden too: it keeps its size (Mono drew a bar
            // whose dock control had been sized to nothing blank for good, e.g. after its dock panel was resized).
            if (IsHandleCreated && !Visible) return;
            bool bVertical = Dock == DockStyle.Left || Dock == DockStyle.Right;
            int iSize = 0;
            foreach (Control c in Controls)
                if (c.Visible || !IsHandleCreated) iSize += bVertical ? c.PreferredSize.Width : c is FlowLayoutPanel ? c.GetPreferredSize(new Size(Width, 0)).Height : c.PreferredSize.Height;
            if (bVertical) Width = iSize; else Height = iSize;
        }
    }

    /// <summary>A dock control placed freely on a form; bars with DockStyle Standalone sit in it.</summary>
    [ToolboxItem(false)]
    public class StandaloneBarDockControl : BarDockControl
    {
        internal override void FitToBars()
        {
            if (Dock == DockStyle.Fill || Anchor == (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right)) return;
            base.FitToBars();
        }
    }

    public class BarDockControls : IEnumerable<BarDockControl>
    {
        private readonly List<BarDockControl> _list = new List<BarDockControl>();
        private readonly BarManager _manager;

        internal BarDockControls(BarManager manager)
        {
            _manager = manager;
        }

        public int Count => _list.Count;
        public BarDockControl this[int index] => _list[index];

        public void Add(BarDockControl control)
        {
            control.Manager = _manager;
            _list.Add(control);
        }

        public IEnumerator<BarDockControl> GetEnumerator() => _list.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    #endregion
}
