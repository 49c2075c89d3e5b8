// Stands in for DevExpress (DevExpress.XtraEditors): the plain stand-in over WinForms (see shared/DESIGN.md).
// A tile control draws its groups of tiles side by side, each tile with its image and two texts; a left click
// on a tile raises ItemClick, a right click RightItemClick, and CalcHitInfo tells which tile is under a point.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.ViewInfo;

namespace DevExpress.XtraEditors
{
	public enum TileItemSize { Default, Small, Medium, Wide, Large }
	public enum TileItemContentAlignment { Default, TopLeft, TopCenter, TopRight, MiddleLeft, MiddleCenter, MiddleRight, BottomLeft, BottomCenter, BottomRight, Manual }
	public enum TileItemContentAnimationType { Default, Fade, SegmentedFade, RandomSegmentedFade, ScrollTop, ScrollLeft, ScrollDown, ScrollRight, ScrollTopFade, ScrollLeftFade, ScrollDownFade, ScrollRightFade }

	/// <summary>Groups of tiles.</summary>
	public class TileControl : Control
	{
		private const int Gap = 8;
		private const int GroupTextHeight = 24;

		private readonly TileGroupCollection _groups;
		private readonly TileItemAppearances _appearanceItem = new TileItemAppearances();
		private readonly Dictionary<TileItem, Rectangle> _bounds = new Dictionary<TileItem, Rectangle>();
		private TileItem _hovered;
		private int _iLockUpdate;

		public TileControl()
		{
			_groups = new TileGroupCollection(this);
			SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
		}

		public event TileItemClickEventHandler ItemClick;
		public event TileItemClickEventHandler RightItemClick;

		public TileGroupCollection Groups { get { return _groups; } }
		public TileItemAppearances AppearanceItem { get { return _appearanceItem; } }
		/// <summary>
		/// AllowDrag and AllowDragTilesBetweenGroups are only stored, so tiles cannot be dragged
		/// here, though DevExpress lets the user move them when these are on.
		/// </summary>
		public bool AllowDrag { get; set; }
		public bool AllowDragTilesBetweenGroups { get; set; }
		public bool AllowItemHover { get; set; }
		public Size DragSize { get; set; }
		public TileItemContentAnimationType ItemContentAnimation { get; set; }
		public int ItemSize { get; set; } = 120;
		public int MaxId { get; set; }
		public int RowCount { get; set; } = 3;
		public bool ShowGroupText { get; set; }

		public void BeginUpdate() { _iLockUpdate++; }
		public void EndUpdate() { if (_iLockUpdate > 0) _iLockUpdate--; OnContentChanged(); }

		/// <summary>Which tile, if any, stands under a point of the control.</summary>
		public TileControlHitInfo CalcHitInfo(Point pt)
		{
			foreach (KeyValuePair<TileItem, Rectangle> p in _bounds)
				if (p.Value.Contains(pt)) return new TileControlHitInfo(pt, new TileItemViewInfo(p.Key, p.Value));
			return new TileControlHitInfo(pt, null);
		}

		/// <summary>Lays the tiles out again and redraws them.</summary>
		internal void OnContentChanged()
		{
			if (_iLockUpdate > 0) return;
			LayoutTiles();
			Invalidate();
		}

		private void LayoutTiles()
		{
			_bounds.Clear();
			int x = Gap;
			int top = Gap + (ShowGroupText ? GroupTextHeight : 0);
			int rows = Math.Max(1, Math.Min(RowCount, (ClientSize.Height - top) / (ItemSize + Gap)));
			// Groups whose Visible is false are laid out and drawn here as well, while DevExpress
			// hides them.
			foreach (TileGroup g in _groups)
			{
				int row = 0, colWidth = 0, groupX = x;
				foreach (TileItem item in g.Items)
				{
					if (!item.Visible) continue;
					// Large and Wide tiles get the same double width and only one row's height
					// here, and a Small tile a narrower width at full height, whereas DevExpress
					// makes a Large tile two rows tall and fits Small tiles two by two into one
					// medium cell.
					int w = item.ItemSize == TileItemSize.Large || item.ItemSize == TileItemSize.Wide ? 2 * ItemSize + Gap : item.ItemSize == TileItemSize.Small ? (ItemSize - Gap) / 2 : ItemSize;
					if (row >= rows) { x += colWidth + Gap; row = 0; colWidth = 0; }
					_bounds[item] = new Rectangle(x, top + row * (ItemSize + Gap), w, ItemSize);
					colWidth = Math.Max(colWidth, w);
					row++;
				}
				g.TextBounds = new Rectangle(groupX, Gap, Math.Max(colWidth, 100), GroupTextHeight);
				// The next group starts after this one's tiles or its caption, whichever is wider.
				x += Math.Max(colWidth, 100) + 3 * Gap;
			}
		}

		protected override void OnSizeChanged(EventArgs e)
		{
			base.OnSizeChanged(e);
			OnContentChanged();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			Graphics g = e.Graphics;
			if (ShowGroupText)
				foreach (TileGroup grp in _groups)
					TextRenderer.DrawText(g, grp.Text ?? "", Font, grp.TextBounds, ForeColor, TextFormatFlags.Left | TextFormatFlags.VerticalCenter);
			foreach (KeyValuePair<TileItem, Rectangle> p in _bounds)
			{
				Rectangle r = p.Value;
				TileItem item = p.Key;
				// Tiles always get these fixed colors, and AppearanceItem is never read, unlike
				// DevExpress, which paints tiles with those appearances.
				using (Brush b = new SolidBrush(item == _hovered && AllowItemHover ? Color.SteelBlue : Color.CornflowerBlue))
					g.FillRectangle(b, r);
				if (item.Image != null)
				{
					Size s = item.Image.Size;
					// The image is always centered, and the texts always sit top-left and
					// bottom-left. This stub ignores ImageAlignment, TextAlignment and
					// Text2Alignment, which DevExpress obeys.
					g.DrawImage(item.Image, r.X + (r.Width - s.Width) / 2, r.Y + (r.Height - s.Height) / 2, s.Width, s.Height);
				}
				Rectangle rt = Rectangle.Inflate(r, -6, -6);
				TextRenderer.DrawText(g, item.Text ?? "", Font, rt, Color.White, TextFormatFlags.Left | TextFormatFlags.Top | TextFormatFlags.EndEllipsis);
				TextRenderer.DrawText(g, item.Text2 ?? "", Font, rt, Color.White, TextFormatFlags.Left | TextFormatFlags.Bottom | TextFormatFlags.PathEllipsis);
			}
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			// Mono hands the control the mouse move that follows a click even when the click hid it (the start
			// screen's tiles showed their hint again over the opened model); a hidden window gets none.
			if (!Visible) return;
			TileItem hovered = CalcHitInfo(e.Location).ItemInfo?.Item;
			if (hovered != _hovered) { _hovered = hovered; Invalidate(); }
			base.OnMouseMove(e);
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			if (_hovered != null) { _hovered = null; Invalidate(); }
			base.OnMouseLeave(e);
		}

		protected override void OnMouseClick(MouseEventArgs e)
		{
			base.OnMouseClick(e);
			TileItem item = CalcHitInfo(e.Location).ItemInfo?.Item;
			if (item == null || !item.Enabled) return;
			TileItemEventArgs args = new TileItemEventArgs(item);
			if (e.Button == MouseButtons.Left) { item.RaiseItemClick(args); ItemClick?.Invoke(this, args); }
			else if (e.Button == MouseButtons.Right) RightItemClick?.Invoke(this, args);
		}
	}

	/// <summary>A group of tiles.</summary>
	public class TileGroup : Component
	{
		private readonly TileItemCollection _items;

		public TileGroup() { _items = new TileItemCollection(this); }

		public TileItemCollection Items { get { return _items; } }
		public string Name { get; set; }
		public string Text { get; set; }
		public bool Visible { get; set; } = true;
		public TileControl Control { get; internal set; }
		internal Rectangle TextBounds { get; set; }
	}

	/// <summary>A tile: an image and two texts.</summary>
	public class TileItem : Component
	{
		public event TileItemClickEventHandler ItemClick;

		public TileGroup Group { get; internal set; }
		public string Name { get; set; }
		public int Id { get; set; }
		public string Text { get; set; }
		public string Text2 { get; set; }
		public Image Image { get; set; }
		public TileItemContentAlignment ImageAlignment { get; set; }
		public TileItemContentAlignment TextAlignment { get; set; }
		public TileItemContentAlignment Text2Alignment { get; set; }
		public TileItemSize ItemSize { get; set; }
		public bool Visible { get; set; } = true;
		public bool Enabled { get; set; } = true;
		public object Tag { get; set; }

		internal void RaiseItemClick(TileItemEventArgs e) { ItemClick?.Invoke(this, e); }
	}

	/// <summary>The groups of a tile control.</summary>
	public class TileGroupCollection : CollectionBase
	{
		private readonly TileControl _owner;

		internal TileGroupCollection(TileControl owner) { _owner = owner; }

		public TileGroup this[int index] { get { return (TileGroup)List[index]; } }
		public int Add(TileGroup group) { return List.Add(group); }
		public void Remove(TileGroup group) { List.Remove(group); }

		protected override void OnInsertComplete(int index, object value) { ((TileGroup)value).Control = _owner; _owner.OnContentChanged(); }
		protected override void OnRemoveComplete(int index, object value) { ((TileGroup)value).Control = null; _owner.OnContentChanged(); }
		protected override void OnClearComplete() { _owner.OnContentChanged(); }
	}

	/// <summary>The tiles of a group.</summary>
	public class TileItemCollection : CollectionBase
	{
		private readonly TileGroup _owner;

		internal TileItemCollection(TileGroup owner) { _owner = owner; }

		public TileItem this[int index] { get { return (TileItem)List[index]; } }
		public int Add(TileItem item) { return List.Add(item); }
		public void Remove(TileItem item) { List.Remove(item); }

		protected override void OnInsertComplete(int index, object value) { ((TileItem)value).Group = _owner; _owner.Control?.OnContentChanged(); }
		protected override void OnRemoveComplete(int index, object value) { ((TileItem)value).Group = null; _owner.Control?.OnContentChanged(); }
		protected override void OnClearComplete() { _owner.Control?.OnContentChanged(); }
	}

	/// <summary>The looks of tiles in their states.</summary>
	public class TileItemAppearances
	{
		public AppearanceObject Normal { get; } = new AppearanceObject();
		public AppearanceObject Hovered { get; } = new AppearanceObject();
		public AppearanceObject Pressed { get; } = new AppearanceObject();
		public AppearanceObject Selected { get; } = new AppearanceObject();
	}

	/// <summary>What stands under a point of a tile control.</summary>
	public class TileControlHitInfo
	{
		public TileControlHitInfo(Point hitPoint, TileItemViewInfo itemInfo) { HitPoint = hitPoint; ItemInfo = itemInfo; }

		public Point HitPoint { get; private set; }
		public TileItemViewInfo ItemInfo { get; private set; }
		public bool InItem { get { return ItemInfo != null; } }
	}

	public class TileItemEventArgs : EventArgs
	{
		public TileItemEventArgs(TileItem item) { Item = item; }

		public TileItem Item { get; private set; }
	}

	public delegate void TileItemClickEventHandler(object sender, TileItemEventArgs e);
}

namespace DevExpress.XtraEditors.ViewInfo
{
	/// <summary>A tile and where it is drawn.</summary>
	public class TileItemViewInfo
	{
		public TileItemViewInfo(TileItem item, Rectangle bounds) { Item = item; Bounds = bounds; }

		public TileItem Item { get; private set; }
		public Rectangle Bounds { get; private set; }
	}
}
