// Stands in for DevExpress (DevExpress.XtraEditors.Controls): the plain stand-in over WinForms (see shared/DESIGN.md).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using DevExpress.Utils;

namespace DevExpress.XtraEditors.Controls
{
	/// <summary>A button of a button edit.</summary>
	public class EditorButton
	{
		private bool _enabled = true;
		private bool _visible = true;
		private string _caption = "";
		private ButtonPredefines _kind;
		private Image _image;

		public EditorButton() : this(ButtonPredefines.Ellipsis) { }
		public EditorButton(ButtonPredefines kind) { Kind = kind; }
		public EditorButton(ButtonPredefines kind, string caption, int width, bool enabled, bool visible, bool isLeft,
			ImageLocation imageLocation, Image image, KeyShortcut shortcut, AppearanceObject appearance, string toolTip,
			object tag, SuperToolTip superTip, bool enableImageTransparency)
			: this(kind)
		{
			_caption = caption ?? ""; Width = width; _enabled = enabled; _visible = visible; IsLeft = isLeft;
			ImageLocation = imageLocation; Image = image; Shortcut = shortcut; ToolTip = toolTip; Tag = tag; SuperTip = superTip;
			if (appearance != null) Appearance.Assign(appearance);
		}

		/// <summary>Raised when a setting that the owner shows changes.</summary>
		internal event EventHandler Changed;

		public ButtonPredefines Kind { get { return _kind; } set { _kind = value; OnChanged(); } }
		public string Caption { get { return _caption; } set { _caption = value ?? ""; OnChanged(); } }
		public int Width { get; set; } = -1;
		public bool Enabled { get { return _enabled; } set { _enabled = value; OnChanged(); } }
		public bool Visible { get { return _visible; } set { _visible = value; OnChanged(); } }
		public bool IsLeft { get; set; }
		public bool IsDefaultButton { get; set; }
		public ImageLocation ImageLocation { get; set; }
		public Image Image { get { return _image; } set { _image = value; OnChanged(); } }
		public KeyShortcut Shortcut { get; set; }
		public AppearanceObject Appearance { get; } = new AppearanceObject();
		public string ToolTip { get; set; }
		public SuperToolTip SuperTip { get; set; }
		public object Tag { get; set; }
		public int Index { get { return Collection == null ? -1 : Collection.IndexOf(this); } }

		internal EditorButtonCollection Collection { get; set; }

		/// <summary>The text the button shows: its caption, or a sign for its kind.</summary>
		internal string DisplayText
		{
			get
			{
				// A button with no caption shows a text sign for its kind in this stub, where
				// DevExpress paints a glyph image for the kind.
				if (_caption.Length > 0) return _caption;
				switch (Kind)
				{
					case ButtonPredefines.Close: case ButtonPredefines.Delete: case ButtonPredefines.Clear: return "x";
					case ButtonPredefines.Plus: case ButtonPredefines.SpinUp: return "+";
					case ButtonPredefines.Minus: case ButtonPredefines.SpinDown: return "-";
					case ButtonPredefines.OK: return "OK";
					case ButtonPredefines.Right: case ButtonPredefines.SpinRight: return ">";
					case ButtonPredefines.Left: case ButtonPredefines.SpinLeft: return "<";
					case ButtonPredefines.Up: return "^";
					case ButtonPredefines.Down: case ButtonPredefines.Combo: case ButtonPredefines.DropDown: return "v";
					case ButtonPredefines.Glyph: case ButtonPredefines.Separator: return "";
					default: return "...";
				}
			}
		}

		private void OnChanged() { Changed?.Invoke(this, EventArgs.Empty); }
	}

	/// <summary>The buttons of a button edit.</summary>
	public class EditorButtonCollection : CollectionBase
	{
		/// <summary>Raised when buttons are added, removed or changed.</summary>
		internal event EventHandler CollectionChanged;

		public EditorButton this[int index] { get { return (EditorButton)List[index]; } }

		public int Add(EditorButton button) { return List.Add(button); }
		public void AddRange(EditorButton[] buttons) { foreach (EditorButton b in buttons) Add(b); }
		public void Insert(int index, EditorButton button) { List.Insert(index, button); }
		public void Remove(EditorButton button) { List.Remove(button); }
		public int IndexOf(EditorButton button) { return List.IndexOf(button); }
		public bool Contains(EditorButton button) { return List.Contains(button); }

		/// <summary>Takes over copies of another collection's buttons.</summary>
		public void Assign(EditorButtonCollection source)
		{
			Clear();
			foreach (EditorButton b in source)
				Add(new EditorButton(b.Kind, b.Caption, b.Width, b.Enabled, b.Visible, b.IsLeft, b.ImageLocation, b.Image, b.Shortcut, b.Appearance, b.ToolTip, b.Tag, b.SuperTip, false) { IsDefaultButton = b.IsDefaultButton });
		}

		protected override void OnInsertComplete(int index, object value)
		{
			EditorButton b = (EditorButton)value;
			b.Collection = this;
			b.Changed += OnButtonChanged;
			OnCollectionChanged();
		}

		protected override void OnRemoveComplete(int index, object value)
		{
			EditorButton b = (EditorButton)value;
			b.Collection = null;
			b.Changed -= OnButtonChanged;
			OnCollectionChanged();
		}

		protected override void OnClearComplete() { OnCollectionChanged(); }

		private void OnButtonChanged(object sender, EventArgs e) { OnCollectionChanged(); }
		private void OnCollectionChanged() { CollectionChanged?.Invoke(this, EventArgs.Empty); }
	}
}
