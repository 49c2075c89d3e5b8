// Stands in for DevExpress.XtraBars (bar items): a plain stand-in over WinForms ToolStrip items.
// Each link of an item becomes a ToolStrip item of the bar, menu or popup that holds it; a click
// raises ItemClick with the item and its link.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraBars
{
    #region Enums and event args

    public enum BarButtonStyle { Default, Check, DropDown, CheckDropDown }
    public enum BarItemPaintStyle { Standard, Caption, CaptionInMenu, CaptionGlyph }
    public enum BarItemVisibility { Always, Never, OnlyInCustomizing, OnlyInRuntime }
    public enum BarItemLinkAlignment { Default, Left, Right }
    public enum BarStaticItemSize { None, Content, Spring }
    public enum BarLinkUserDefines { None = 0, Caption = 1, Glyph = 2, PaintStyle = 4, Width = 8 }

    public class ItemClickEventArgs : EventArgs
    {
        public ItemClickEventArgs(BarItem item, BarItemLink link)
        {
            Item = item;
            Link = link;
        }

        public BarItem Item { get; private set; }
        public BarItemLink Link { get; private set; }
    }

    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    /// <summary>Normal/hovered/pressed/disabled looks of an item (looks only).</summary>
    public class StateAppearances
    {
        public AppearanceObject Normal { get; } = new AppearanceObject();
        public AppearanceObject Hovered { get; } = new AppearanceObject();
        public AppearanceObject Pressed { get; } = new AppearanceObject();
        public AppearanceObject Disabled { get; } = new AppearanceObject();
    }

    /// <summary>Looks of a drop-down menu (looks only).</summary>
    public class MenuAppearance
    {
        public AppearanceObject HeaderItemAppearance { get; } = new AppearanceObject();
    }

    #endregion

    #region BarItem

    /// <summary>
    /// An item shown through its links. Changes of caption, glyph, state or visibility are handed
    /// on to the ToolStrip item of every link.
    /// </summary>
    public abstract class BarItem : Component
    {
        private string _strCaption = "";
        private bool _bEnabled = true;
        private BarItemVisibility _visibility = BarItemVisibility.Always;
        private Image _glyph;
        private string _strHint;
        private BarManager _manager;
        internal readonly List<BarItemLink> _listLinks = new List<BarItemLink>();

        public event ItemClickEventHandler ItemClick;

        public virtual string Caption { get { return _strCaption; } set { _strCaption = value ?? ""; UpdateLinks(); } }
        public virtual bool Enabled { get { return _bEnabled; } set { _bEnabled = value; UpdateLinks(); } }
        public BarItemVisibility Visibility { get { return _visibility; } set { _visibility = value; UpdateLinks(); } }
        public Image Glyph { get { return _glyph; } set { _glyph = value; UpdateLinks(); } }
        public Image LargeGlyph { get; set; }
        public string Hint { get { return _strHint; } set { _strHint = value; UpdateLinks(); } }
        public int Id { get; set; }
        public string Name { get; set; }
        public Guid CategoryGuid { get; set; }
        public BarItemPaintStyle PaintStyle { get; set; }
        public BarItemLinkAlignment Alignment { get; set; }
        public object Tag { get; set; }
        public StateAppearances ItemAppearance { get; } = new StateAppearances();
        public StateAppearances ItemInMenuAppearance { get; } = new StateAppearances();

        /// <summary>The links that show this item in bars, menus and popups.</summary>
        public IEnumerable<BarItemLink> Links { get { return _listLinks.ToArray(); } }

        public BarManager Manager
        {
            get { return _manager; }
            set
            {
                if (_manager == value) return;
                _manager?.Items.RemoveCore(this);
                _manager = value;
                _manager?.Items.AddCore(this);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) Manager = null;
            base.Dispose(disposing);
        }

        /// <summary>Raises ItemClick for the given link.</summary>
        public virtual void PerformClick(BarItemLink link)
        {
            // The menu or overflow drop-down that shows the link, itself or in a sub-menu, closes first and
            // is gone from the screen, as in DevExpress (Mono's stays open, holding the pointer, where the
            // click disables the bar, opens a dialog or waits for another program).
            ToolStripDropDown menu = null;
            for (ToolStripItem ti = link?.ToolItem; ti != null; ti = ti.OwnerItem ?? (ti.GetCurrentParent() as ToolStripDropDown)?.OwnerItem)
                if (ti.GetCurrentParent() is ToolStripDropDown dd) menu = dd;
            if (menu != null) { menu.Close(ToolStripDropDownCloseReason.ItemClicked); Application.DoEvents(); }
            OnClick(link);
        }

        protected virtual void OnClick(BarItemLink link)
        {
            ItemClick?.Invoke(this, new ItemClickEventArgs(this, link));
        }

        internal virtual BarItemLink CreateLink() => new BarItemLink(this);

        /// <summary>Makes the ToolStrip item that shows a link, in a bar or in a menu.</summary>
        internal virtual ToolStripItem CreateToolItem(BarItemLink link, bool bInMenu)
        {
            ToolStripItem ti = bInMenu ? (ToolStripItem)new ToolStripMenuItem() : new ToolStripButton();
            ti.Click += (s, e) => PerformClick(link);
            return ti;
        }

        /// <summary>Copies the item's state onto a link's ToolStrip item.</summary>
        internal virtual void UpdateToolItem(BarItemLink link, ToolStripItem ti)
        {
            ti.Text = link.UserCaption ?? Caption;
            ti.Image = Glyph;
            ti.ToolTipText = Hint;
            ti.Enabled = Enabled;
            ti.Visible = link.Visible && Visibility != BarItemVisibility.Never && Visibility != BarItemVisibility.OnlyInCustomizing;
            bool bInMenu = ti.Owner is ToolStripDropDown || ti.Owner is MenuStrip || ti.OwnerItem != null || ti.Placement == ToolStripItemPlacement.Overflow;
            // On a bar, a glyph stands alone unless the paint style asks for the caption too;
            // menus, labels and sub-menus show both.
            ti.DisplayStyle = Glyph == null || (!bInMenu && PaintStyle == BarItemPaintStyle.Caption) ? ToolStripItemDisplayStyle.Text
                : bInMenu || PaintStyle == BarItemPaintStyle.CaptionGlyph || this is BarStaticItem || this is BarCustomContainerItem ? ToolStripItemDisplayStyle.ImageAndText
                : ToolStripItemDisplayStyle.Image;
            if (Alignment == BarItemLinkAlignment.Right) ti.Alignment = ToolStripItemAlignment.Right;
        }

        internal void UpdateLinks()
        {
            foreach (BarItemLink link in _listLinks.ToArray())
                if (link.ToolItem != null) UpdateToolItem(link, link.ToolItem);
        }
    }

    #endregion

    #region Buttons

    public class BarButtonItem : BarItem
    {
        private bool _bDown;
        private PopupMenu _dropDown;

        public BarButtonItem() { }

        public BarButtonItem(BarManager manager, string caption)
        {
            Caption = caption;
            Manager = manager;
        }

        public BarButtonStyle ButtonStyle { get; set; }
        public bool ActAsDropDown { get; set; }
        public bool AllowDrawArrow { get; set; } = true;

        /// <summary>Pressed state of a check-style button.</summary>
        public bool Down { get { return _bDown; } set { _bDown = value; UpdateLinks(); } }

        /// <summary>The popup menu that drops down from the button.</summary>
        public PopupMenu DropDownControl { get { return _dropDown; } set { _dropDown = value; } }

        internal override BarItemLink CreateLink() => new BarButtonItemLink(this);

        protected override void OnClick(BarItemLink link)
        {
            if (ButtonStyle == BarButtonStyle.Check || ButtonStyle == BarButtonStyle.CheckDropDown) Down = !Down;
            base.OnClick(link);
        }

        internal override ToolStripItem CreateToolItem(BarItemLink link, bool bInMenu)
        {
            PopupMenu pm = _dropDown;
            if (pm != null && (ButtonStyle == BarButtonStyle.DropDown || ActAsDropDown))
            {
                ToolStripDropDownItem ti = bInMenu ? (ToolStripDropDownItem)new ToolStripMenuItem()
                    : ActAsDropDown ? (ToolStripDropDownItem)new ToolStripDropDownButton() : new ToolStripSplitButton();
                ti.DropDown = pm.CreateDropDown(link);
                if (ti is ToolStripSplitButton split) split.ButtonClick += (s, e) => PerformClick(link);
                else if (!ActAsDropDown) ti.Click += (s, e) => PerformClick(link);
                return ti;
            }
            return base.CreateToolItem(link, bInMenu);
        }

        internal override void UpdateToolItem(BarItemLink link, ToolStripItem ti)
        {
            base.UpdateToolItem(link, ti);
            if (ti is ToolStripButton btn) btn.Checked = Down;
            else if (ti is ToolStripMenuItem mi) mi.Checked = Down;
        }
    }

    /// <summary>A button that keeps a checked state, toggled by each click.</summary>
    public class BarCheckItem : BarButtonItem
    {
        private bool _bChecked;

        public event ItemClickEventHandler CheckedChanged;

        public bool Checked
        {
            get { return _bChecked; }
            set
            {
                if (_bChecked == value) return;
                _bChecked = value;
                UpdateLinks();
                CheckedChanged?.Invoke(this, new ItemClickEventArgs(this, null));
            }
        }

        protected override void OnClick(BarItemLink link)
        {
            Checked = !Checked;
            base.OnClick(link);
        }

        internal override void UpdateToolItem(BarItemLink link, ToolStripItem ti)
        {
            base.UpdateToolItem(link, ti);
            if (ti is ToolStripButton btn) btn.Checked = Checked;
            else if (ti is ToolStripMenuItem mi) mi.Checked = Checked;
        }
    }

    /// <summary>A caption or glyph shown as a label.</summary>
    public class BarStaticItem : BarItem
    {
        public BarStaticItemSize AutoSize { get; set; }
        public BorderStyles Border { get; set; }
        public StringAlignment TextAlignment { get; set; }

        internal override ToolStripItem CreateToolItem(BarItemLink link, bool bInMenu)
        {
            ToolStripItem ti = bInMenu ? (ToolStripItem)new ToolStripMenuItem() : new ToolStripStatusLabel { Spring = AutoSize == BarStaticItemSize.Spring };
            ti.Click += (s, e) => PerformClick(link);
            return ti;
        }

        internal override void UpdateToolItem(BarItemLink link, ToolStripItem ti)
        {
            base.UpdateToolItem(link, ti);
            ti.TextAlign = TextAlignment == StringAlignment.Far ? ContentAlignment.MiddleRight
                : TextAlignment == StringAlignment.Center ? ContentAlignment.MiddleCenter : ContentAlignment.MiddleLeft;
        }
    }

    #endregion

    #region Containers

    /// <summary>An item that holds links of its own and drops them down.</summary>
    public abstract class BarCustomContainerItem : BarItem, ILinksOwner
    {
        protected BarCustomContainerItem()
        {
            ItemLinks = new BarItemLinkCollection(this);
            LinksPersistInfo = new LinksInfo(ItemLinks);
        }

        public event EventHandler Popup;

        public BarItemLinkCollection ItemLinks { get; private set; }
        public LinksInfo LinksPersistInfo { get; private set; }
        public MenuAppearance MenuAppearance { get; } = new MenuAppearance();

        public BarItemLink AddItem(BarItem item) => ItemLinks.Add(item);

        public void ClearLinks() => ItemLinks.Clear();

        void ILinksOwner.LinksChanged() { }

        internal override ToolStripItem CreateToolItem(BarItemLink link, bool bInMenu)
        {
            ToolStripDropDownItem ti = bInMenu ? (ToolStripDropDownItem)new ToolStripMenuItem() : new ToolStripDropDownButton();
            ti.DropDownItems.Add(new ToolStripMenuItem("..."));
            ti.DropDownOpening += (s, e) =>
            {
                Popup?.Invoke(this, EventArgs.Empty);
                FillDropDown(ti);
            };
            return ti;
        }

        /// <summary>Builds the drop-down from the current links.</summary>
        internal virtual void FillDropDown(ToolStripDropDownItem ti)
        {
            BarItemLinkCollection.Fill(ti.DropDownItems, ItemLinks, true);
        }

        internal override void UpdateToolItem(BarItemLink link, ToolStripItem ti)
        {
            base.UpdateToolItem(link, ti);
            if (ti is ToolStripDropDownButton btn) btn.ShowDropDownArrow = true;
        }
    }

    /// <summary>A sub-menu: its links drop down when it is opened; Popup is raised first.</summary>
    public class BarSubItem : BarCustomContainerItem
    {
        public new DefaultBoolean AllowDrawArrow { get; set; }
    }

    /// <summary>A sub-menu that lists the manager's bars and shows or hides them.</summary>
    public class BarToolbarsListItem : BarCustomContainerItem
    {
        public bool ShowCustomizationItem { get; set; }

        internal override void FillDropDown(ToolStripDropDownItem ti)
        {
            ti.DropDownItems.Clear();
            if (Manager == null) return;
            foreach (Bar bar in Manager.Bars)
            {
                if (bar == Manager.MainMenu) continue;
                Bar b = bar;
                var mi = new ToolStripMenuItem(b.BarName ?? b.Text) { Checked = b.Visible };
                mi.Click += (s, e) => b.Visible = !b.Visible;
                ti.DropDownItems.Add(mi);
            }
        }
    }

    #endregion

    #region BarEditItem

    /// <summary>An item hosting the editor of its repository item; EditValue is the editor's value.</summary>
    public class BarEditItem : BarItem
    {
        private object _editValue;
        private RepositoryItem _edit;
        private int _iUpdate;

        public event EventHandler EditValueChanged;

        /// <summary>The repository item whose editor the links host; a new one is shown at once.</summary>
        public RepositoryItem Edit
        {
            get { return _edit; }
            set
            {
                _edit = value;
                foreach (BarItemLink link in _listLinks.ToArray()) link.Owner?.Changed();
            }
        }
        public bool AutoFillWidth { get; set; }
        public int Width { get; set; } = 100;
        public int EditWidth { get { return Width; } set { Width = value; } }

        public object EditValue
        {
            get { return _editValue; }
            set
            {
                if (Equals(_editValue, value)) return;
                _editValue = value;
                foreach (BarItemLink link in _listLinks.ToArray())
                {
                    BaseEdit editor = (link.ToolItem as ToolStripControlHost)?.Control as BaseEdit;
                    if (editor != null && !Equals(editor.EditValue, value))
                    {
                        _iUpdate++;
                        try { editor.EditValue = value; } finally { _iUpdate--; }
                    }
                }
                EditValueChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public void BeginUpdate() { }
        public void EndUpdate() { }

        internal override ToolStripItem CreateToolItem(BarItemLink link, bool bInMenu)
        {
            Control editor = EditorFactory.CreateEditor(_edit);
            if (editor == null) return base.CreateToolItem(link, bInMenu);

            editor.Width = Width;
            // Mono's tool strip lays a host out at its control's preferred size (a text box's is a few pixels).
            editor.MinimumSize = new Size(Width, 0);
            BaseEdit be = editor as BaseEdit;
            if (be != null)
            {
                be.EditValue = _editValue;
                be.EditValueChanged += (s, e) => { if (_iUpdate == 0) EditValue = be.EditValue; };
            }
            // Disposed with its tool strip: Mono's finalizer would dispose the editor on its own thread.
            var host = new ToolStripControlHost(editor) { AutoSize = false, Width = Width };
            GC.SuppressFinalize(host);
            return host;
        }

        internal override void UpdateToolItem(BarItemLink link, ToolStripItem ti)
        {
            if (ti is ToolStripControlHost)
            {
                ti.Enabled = Enabled;
                ti.ToolTipText = Hint;
                ti.Visible = link.Visible && Visibility != BarItemVisibility.Never;
            }
            else base.UpdateToolItem(link, ti);
        }
    }

    /// <summary>Makes the editor control that a repository item describes.</summary>
    internal static class EditorFactory
    {
        public static Control CreateEditor(RepositoryItem item) => item?.CreateEditor() as Control;
    }

    #endregion
}
