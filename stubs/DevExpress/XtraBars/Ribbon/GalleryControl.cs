// Stands in for DevExpress.XtraBars.Ribbon's gallery control and DevExpress.XtraBars.Helpers:
// a plain stand-in over WinForms. The gallery shows its items as check buttons, one checked at a
// time, and raises ItemCheckedChanged.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraBars.Ribbon.Gallery;

namespace DevExpress.XtraBars.Ribbon
{
    public class GalleryItem
    {
        public GalleryItem() { }

        public GalleryItem(Image image, string caption, string description)
        {
            Image = image;
            Caption = caption;
            Description = description;
        }

        public string Caption { get; set; }
        public string Description { get; set; }
        public Image Image { get; set; }
        public bool Checked { get; set; }
        public object Tag { get; set; }
    }

    public class GalleryItemEventArgs : EventArgs
    {
        public GalleryItemEventArgs(GalleryItem item)
        {
            Item = item;
        }

        public GalleryItem Item { get; private set; }
    }

    public delegate void GalleryItemEventHandler(object sender, GalleryItemEventArgs e);

    /// <summary>A control showing a gallery of checkable items in columns.</summary>
    public class GalleryControl : Control, ISupportInitialize
    {
        private readonly FlowLayoutPanel _pnlItems = new FlowLayoutPanel { Dock = DockStyle.Fill, AutoScroll = true };

        public GalleryControl()
        {
            Gallery = new GalleryControlGallery(this);
            Controls.Add(_pnlItems);
        }

        public GalleryControlGallery Gallery { get; private set; }
        public int DesignGalleryGroupIndex { get; set; }
        public int DesignGalleryItemIndex { get; set; }

        public void BeginInit() { }
        public void EndInit() { }

        /// <summary>Shows the gallery's items again.</summary>
        internal void RefreshItems()
        {
            _pnlItems.Controls.Clear();
            foreach (GalleryItem item in Gallery.Items)
            {
                GalleryItem it = item;
                var chk = new CheckBox
                {
                    Appearance = Appearance.Button,
                    Text = Gallery.ShowItemText ? it.Caption : "",
                    Image = it.Image,
                    TextImageRelation = TextImageRelation.ImageAboveText,
                    Checked = it.Checked,
                    AutoSize = true
                };
                chk.CheckedChanged += (s, e) =>
                {
                    if (!chk.Checked || it.Checked) return;
                    foreach (GalleryItem other in Gallery.Items) other.Checked = other == it;
                    foreach (CheckBox c in _pnlItems.Controls) if (c != chk) c.Checked = false;
                    Gallery.OnItemCheckedChanged(it);
                };
                _pnlItems.Controls.Add(chk);
            }
        }
    }

    /// <summary>The client area of a gallery control (kept for the designer).</summary>
    public class GalleryControlClient : Control
    {
        public GalleryControl GalleryControl { get; set; }
    }
}

namespace DevExpress.XtraBars.Ribbon.Gallery
{
    public class GalleryControlGallery
    {
        private readonly GalleryControl _owner;

        public GalleryControlGallery() { }

        internal GalleryControlGallery(GalleryControl owner)
        {
            _owner = owner;
        }

        public event GalleryItemEventHandler ItemCheckedChanged;

        /// <summary>
        /// RefreshItems never reads ColumnCount: its flow panel wraps the items to the control's
        /// width. In DevExpress, ColumnCount sets how many columns of items the gallery shows.
        /// </summary>
        public int ColumnCount { get; set; }
        public bool ShowItemText { get; set; }
        public bool UseMaxImageSize { get; set; }
        internal List<GalleryItem> Items { get; } = new List<GalleryItem>();

        internal void SetItems(IEnumerable<GalleryItem> items)
        {
            Items.Clear();
            Items.AddRange(items);
            _owner?.RefreshItems();
        }

        internal void OnItemCheckedChanged(GalleryItem item) => ItemCheckedChanged?.Invoke(_owner ?? (object)this, new GalleryItemEventArgs(item));
    }
}

namespace DevExpress.XtraBars.Helpers
{
    using DevExpress.XtraBars.Ribbon;

    public static class SkinHelper
    {
        /// <summary>The skins the stand-in has: its one look, under the default skin's name.</summary>
        internal static readonly string[] SkinNames = { "DevExpress Style" };

        /// <summary>Fills a gallery with one item a skin.</summary>
        public static void InitSkinGallery(GalleryControl gallery)
        {
            var items = new List<GalleryItem>();
            // This gives one item with no image, and InitSkinGallery wires nothing to apply a
            // skin. DevExpress lists every registered skin here and switches the application's
            // skin when one is clicked.
            foreach (string strName in SkinNames) items.Add(new GalleryItem(null, strName, strName));
            gallery.Gallery.SetItems(items);
        }
    }
}
