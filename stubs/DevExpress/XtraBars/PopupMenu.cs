// Stands in for DevExpress.XtraBars.PopupMenu: a plain stand-in over a WinForms ContextMenuStrip
// that shows the menu's links.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraBars
{
    /// <summary>
    /// A context menu of bar items. Before it opens, BeforePopup may cancel it; Popup follows.
    /// Activator is the link that dropped it down, or null when shown with ShowPopup.
    /// </summary>
    public class PopupMenu : Component, ILinksOwner, ISupportInitialize
    {
        private ContextMenuStrip _menu;

        public PopupMenu()
        {
            ItemLinks = new BarItemLinkCollection(this);
            LinksPersistInfo = new LinksInfo(ItemLinks);
        }

        public PopupMenu(IContainer container) : this()
        {
            container?.Add(this);
        }

        public event CancelEventHandler BeforePopup;
        public event EventHandler Popup;
        public event EventHandler CloseUp;

        public BarItemLinkCollection ItemLinks { get; private set; }
        public LinksInfo LinksPersistInfo { get; private set; }
        public BarManager Manager { get; set; }
        public MenuAppearance MenuAppearance { get; } = new MenuAppearance();
        public string MenuCaption { get; set; }
        public bool ShowCaption { get; set; }
        public string Name { get; set; }
        public object Activator { get; private set; }
        public bool Visible => _menu != null && _menu.Visible;

        public BarItemLink AddItem(BarItem item) => ItemLinks.Add(item);

        void ILinksOwner.LinksChanged() { }

        public void ShowPopup(Point screenPoint) => ShowPopup(Manager, screenPoint);

        public void ShowPopup(BarManager manager, Point screenPoint)
        {
            if (manager != null) Manager = manager;
            if (_menu == null) _menu = CreateDropDown(null);
            _menu.Show(screenPoint);
        }

        public void HidePopup() => _menu?.Close();

        /// <summary>A drop-down of this menu's links, opened from the given link (or by ShowPopup).</summary>
        internal ContextMenuStrip CreateDropDown(BarItemLink activator)
        {
            var menu = new ContextMenuStrip();
            menu.Items.Add(new ToolStripMenuItem("..."));
            menu.Opening += (s, e) =>
            {
                Activator = activator;
                var args = new CancelEventArgs();
                BeforePopup?.Invoke(this, args);
                if (args.Cancel) { e.Cancel = true; return; }
                BarItemLinkCollection.Fill(menu.Items, ItemLinks, true);
                if (ShowCaption && !string.IsNullOrEmpty(MenuCaption))
                    menu.Items.Insert(0, new ToolStripLabel(MenuCaption) { Font = new Font(menu.Font, FontStyle.Bold) });
                e.Cancel = false;
                Popup?.Invoke(this, EventArgs.Empty);
            };
            menu.Closed += (s, e) => CloseUp?.Invoke(this, EventArgs.Empty);
            return menu;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) _menu?.Dispose();
            base.Dispose(disposing);
        }
    
        /// <summary>Designer bracket around the menu's setup; nothing to defer.</summary>
        public void BeginInit() { }

        public void EndInit() { }
    }
}
