// Stands in for DevExpress.XtraLayout: a plain stand-in over a WinForms panel. The layout control
// places each item's control (and its caption label) where the designer put the item, stretches
// the layout to the control's width, and closes the gaps of hidden items and collapsed groups.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraLayout.Utils;

namespace DevExpress.XtraLayout.Utils
{
    public enum LayoutVisibility { Always, Never, OnlyInCustomization, OnlyInRuntime }
}

namespace DevExpress.XtraLayout
{
    public enum SizeConstraintsType { Default, SupportHorzAlignment, Custom }

    public class OptionsCustomizationForm
    {
        public Rectangle DesignTimeCustomizationFormPositionAndSize { get; set; }
    }

    /// <summary>A control that lays out the controls of its items.</summary>
    public class LayoutControl : ContainerControl, ISupportInitialize
    {
        private LayoutControlGroup _root;
        private bool _bInit;

        public OptionsCustomizationForm OptionsCustomizationForm { get; } = new OptionsCustomizationForm();

        public LayoutControlGroup Root
        {
            get { return _root; }
            set
            {
                _root = value;
                if (value != null) value.Owner = this;
                PerformLayout();
            }
        }

        public void BeginInit() { _bInit = true; }

        public void EndInit()
        {
            _bInit = false;
            PerformLayout();
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            if (_bInit || _root == null || _root.Size.Width <= 0) return;
            double dScale = ClientSize.Width > 0 ? (double)ClientSize.Width / _root.Size.Width : 1;
            _root.Arrange(Point.Empty, dScale, true);
        }

        /// <summary>The caption label of an item, made on first use.</summary>
        internal Label GetLabel(LayoutControlItem item)
        {
            if (item.Label == null)
            {
                item.Label = new Label { AutoSize = false, TextAlign = ContentAlignment.MiddleLeft, AutoEllipsis = true };
                Controls.Add(item.Label);
            }
            return item.Label;
        }
    }

    /// <summary>An item of a layout: a control item, an empty space or a group.</summary>
    public abstract class BaseLayoutItem : Component, ISupportInitialize
    {
        private LayoutVisibility _visibility = LayoutVisibility.Always;
        private string _strText;

        public string Name { get; set; }
        public string CustomizationFormText { get; set; }
        public Point Location { get; set; }
        public Size Size { get; set; }
        public Size TextSize { get; set; }
        public bool TextVisible { get; set; } = true;
        public bool AllowHotTrack { get; set; }
        public LayoutControlGroup Parent { get; internal set; }

        public string Text
        {
            get { return _strText; }
            set { _strText = value; Relayout(); }
        }

        public LayoutVisibility Visibility
        {
            get { return _visibility; }
            set { _visibility = value; Relayout(); }
        }

        internal bool IsVisible => _visibility != LayoutVisibility.Never && _visibility != LayoutVisibility.OnlyInCustomization;

        internal virtual LayoutControl Owner
        {
            get { return Parent?.Owner; }
            set { }
        }

        public void BeginInit() { }
        public void EndInit() { }

        internal void Relayout() => Owner?.PerformLayout();

        /// <summary>The height the item takes now (0 when hidden).</summary>
        internal virtual int CurrentHeight => IsVisible ? Size.Height : 0;

        /// <summary>Places the item at the given origin; bShow false hides its controls.</summary>
        internal abstract void Arrange(Point origin, double dScale, bool bShow);
    }

    public class EmptySpaceItem : BaseLayoutItem
    {
        internal override void Arrange(Point origin, double dScale, bool bShow) { }
    }

    /// <summary>An item holding one control, with an optional caption to its left.</summary>
    public class LayoutControlItem : BaseLayoutItem
    {
        private Control _control;

        public Control Control
        {
            get { return _control; }
            set { _control = value; Relayout(); }
        }

        public Size MaxSize { get; set; }
        public Size MinSize { get; set; }
        public SizeConstraintsType SizeConstraintsType { get; set; }
        public int TextToControlDistance { get; set; } = 5;
        internal Label Label { get; set; }

        internal override void Arrange(Point origin, double dScale, bool bShow)
        {
            LayoutControl owner = Owner;
            bool bVisible = bShow && IsVisible;
            int x = origin.X + (int)(Location.X * dScale);
            int w = Math.Max(0, (int)((Location.X + Size.Width) * dScale) - (int)(Location.X * dScale));
            // For Custom constraints only the width limit of MaxSize is applied; MinSize and both
            // height limits are ignored here, unlike DevExpress, where Custom keeps the item
            // within both MinSize and MaxSize.
            if (SizeConstraintsType == SizeConstraintsType.Custom && MaxSize.Width > 0 && w > MaxSize.Width) w = MaxSize.Width;
            var rc = new Rectangle(x, origin.Y, w, Size.Height);
            rc.Inflate(-2, -2);

            bool bText = TextVisible && !string.IsNullOrEmpty(Text);
            if (bText && owner != null)
            {
                Label lbl = owner.GetLabel(this);
                int iText = TextSize.Width > 0 ? TextSize.Width : TextRenderer.MeasureText(Text, lbl.Font).Width;
                lbl.Text = Text;
                lbl.Bounds = new Rectangle(rc.X, rc.Y, Math.Min(iText, rc.Width), rc.Height);
                lbl.Visible = bVisible;
                rc = new Rectangle(rc.X + iText + TextToControlDistance, rc.Y, Math.Max(0, rc.Width - iText - TextToControlDistance), rc.Height);
            }
            else if (Label != null) Label.Visible = false;

            if (_control == null) return;
            if (owner != null && _control.Parent != owner) owner.Controls.Add(_control);
            _control.Bounds = rc;
            _control.Visible = bVisible;
        }
    }

    /// <summary>A group of items, with a caption and border unless GroupBordersVisible is off; it can collapse.</summary>
    public class LayoutControlGroup : BaseLayoutItem
    {
        private const int CaptionHeight = 22;
        private const int Border = 5;
        private const int CollapsedHeight = 28;
        private LayoutControl _owner;
        private bool _bExpanded = true;
        private bool _bEnabled = true;
        private GroupBox _box;

        public LayoutControlGroup()
        {
            Items = new LayoutGroupItemCollection(this);
        }

        public LayoutGroupItemCollection Items { get; private set; }
        /// <summary>
        /// These settings are only stored and never reach the caption labels, which keep the
        /// default font and colour, unlike DevExpress, where they style the captions of the group's
        /// items.
        /// </summary>
        public AppearanceObject AppearanceItemCaption { get; } = new AppearanceObject();
        public DefaultBoolean EnableIndentsWithoutBorders { get; set; }
        public bool ExpandButtonVisible { get; set; }
        public bool ExpandOnDoubleClick { get; set; }
        public bool GroupBordersVisible { get; set; } = true;

        public bool Expanded
        {
            get { return _bExpanded; }
            set { _bExpanded = value; Relayout(); }
        }

        public bool Enabled
        {
            get { return _bEnabled; }
            set
            {
                _bEnabled = value;
                foreach (Control c in Controls()) c.Enabled = value;
            }
        }

        internal override LayoutControl Owner
        {
            get { return _owner ?? Parent?.Owner; }
            set { _owner = value; }
        }

        private bool HasFrame => GroupBordersVisible && Parent != null;
        private int Top => HasFrame ? CaptionHeight : 0;

        /// <summary>The controls of the group's items, nested groups included.</summary>
        private IEnumerable<Control> Controls()
        {
            foreach (BaseLayoutItem item in Items)
            {
                if (item is LayoutControlItem lci && lci.Control != null) yield return lci.Control;
                if (item is LayoutControlGroup g) foreach (Control c in g.Controls()) yield return c;
            }
        }

        /// <summary>The height the items take now, after closing the gaps of hidden and grown items.</summary>
        private int ContentHeight()
        {
            int iBottom = 0;
            foreach (BaseLayoutItem item in Items)
                if (item.IsVisible) iBottom = Math.Max(iBottom, item.Location.Y + Shift(item) + item.CurrentHeight);
            return iBottom;
        }

        internal override int CurrentHeight
        {
            get
            {
                if (!IsVisible) return 0;
                if (!_bExpanded) return Math.Min(Size.Height, CollapsedHeight);
                // A group laid out expanded keeps its size, changed by what its items gained or
                // lost; one laid out collapsed takes its items' height.
                int iDesign = Items.Select(o => o.Location.Y + o.Size.Height).DefaultIfEmpty(0).Max();
                if (Size.Height > CollapsedHeight) return Size.Height + ContentHeight() - iDesign;
                return Top + ContentHeight() + (HasFrame ? Border : 0);
            }
        }

        /// <summary>How far an item moves down (or up) for the items above it that changed height.</summary>
        private int Shift(BaseLayoutItem item)
        {
            int iShift = 0;
            var rows = Items.Where(o => o != item && o.Location.Y + o.Size.Height <= item.Location.Y
                                        && o.Location.X < item.Location.X + item.Size.Width && item.Location.X < o.Location.X + o.Size.Width)
                            .GroupBy(o => o.Location.Y);
            foreach (var row in rows)
                iShift += row.Max(o => o.CurrentHeight) - row.Max(o => o.Size.Height);
            return iShift;
        }

        internal override void Arrange(Point origin, double dScale, bool bShow)
        {
            bool bVisible = bShow && IsVisible;
            LayoutControl owner = Owner;
            int x = Parent == null ? 0 : origin.X + (int)(Location.X * dScale);
            int w = Parent == null ? (int)(Size.Width * dScale) : (int)((Location.X + Size.Width) * dScale) - (int)(Location.X * dScale);
            int y = Parent == null ? 0 : origin.Y;

            if (HasFrame && owner != null)
            {
                if (_box == null)
                {
                    _box = new GroupBox { Text = Text };
                    _box.DoubleClick += (s, e) => { if (ExpandOnDoubleClick || ExpandButtonVisible) Expanded = !Expanded; };
                    _box.Click += (s, e) => { if (ExpandButtonVisible) Expanded = !Expanded; };
                    owner.Controls.Add(_box);
                    _box.SendToBack();
                }
                _box.Text = (ExpandButtonVisible ? (_bExpanded ? "▾ " : "▸ ") : "") + Text;
                _box.Bounds = new Rectangle(x, y, w, CurrentHeight);
                _box.Visible = bVisible;
            }

            var inner = new Point(x + (HasFrame ? Border : 0), y + Top);
            foreach (BaseLayoutItem item in Items)
                item.Arrange(new Point(inner.X, inner.Y + Shift(item) + item.Location.Y), dScale, bVisible && _bExpanded);
        }
    }

    public class LayoutGroupItemCollection : IEnumerable<BaseLayoutItem>
    {
        private readonly List<BaseLayoutItem> _list = new List<BaseLayoutItem>();
        private readonly LayoutControlGroup _group;

        internal LayoutGroupItemCollection(LayoutControlGroup group)
        {
            _group = group;
        }

        public int Count => _list.Count;
        public BaseLayoutItem this[int index] => _list[index];

        public void Add(BaseLayoutItem item)
        {
            item.Parent = _group;
            _list.Add(item);
            _group.Relayout();
        }

        public void AddRange(BaseLayoutItem[] items)
        {
            foreach (BaseLayoutItem item in items) { item.Parent = _group; _list.Add(item); }
            _group.Relayout();
        }

        public IEnumerator<BaseLayoutItem> GetEnumerator() => _list.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
