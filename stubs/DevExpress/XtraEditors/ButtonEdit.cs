// Stands in for DevExpress (DevExpress.XtraEditors): the plain stand-in over WinForms (see shared/DESIGN.md).
// ButtonEdit is a TextEdit showing the buttons of Properties.Buttons as small buttons inside it;
// pressing one raises ButtonPressed, clicking it raises ButtonClick (events of Properties).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
	/// <summary>A text editor with buttons.</summary>
	public class ButtonEdit : TextEdit
	{
		private readonly List<Button> _buttonControls = new List<Button>();

		public ButtonEdit()
		{
			Properties.Buttons.CollectionChanged += delegate { ShowButtons(); };
			ShowButtons();
		}

		public new RepositoryItemButtonEdit Properties { get { return (RepositoryItemButtonEdit)base.Properties; } }

		public event ButtonPressedEventHandler ButtonClick { add { Properties.ButtonClick += value; } remove { Properties.ButtonClick -= value; } }
		public event ButtonPressedEventHandler ButtonPressed { add { Properties.ButtonPressed += value; } remove { Properties.ButtonPressed -= value; } }

		protected override RepositoryItemTextEdit CreateRepositoryItem() { return new RepositoryItemButtonEdit(); }

		/// <summary>Clicks a button as the user would.</summary>
		public void PerformClick(EditorButton button)
		{
			if (button == null) return;
			Properties.RaiseEvent(RepositoryItemButtonEdit.EventButtonPressed, this, new ButtonPressedEventArgs(button));
			OnEditorButtonClick(button);
		}

		/// <summary>Called when a button is clicked: raises ButtonClick.</summary>
		protected virtual void OnEditorButtonClick(EditorButton button)
		{
			Properties.RaiseEvent(RepositoryItemButtonEdit.EventButtonClick, this, new ButtonPressedEventArgs(button));
		}

		protected override void ApplyProperties()
		{
			base.ApplyProperties();
			if (Properties.TextEditStyle != TextEditStyles.Standard) ReadOnly = true;
		}

		/// <summary>Puts a button control inside the editor for each visible editor button.</summary>
		private void ShowButtons()
		{
			foreach (Button b in _buttonControls) { Controls.Remove(b); b.Dispose(); }
			_buttonControls.Clear();
			foreach (EditorButton eb in Properties.Buttons)
			{
				if (!eb.Visible || eb.Kind == ButtonPredefines.Separator) continue;
				Button b = new Button();
				b.Text = eb.Image == null ? eb.DisplayText : "";
				b.Image = eb.Image;
				b.Enabled = eb.Enabled;
				b.Dock = eb.IsLeft ? DockStyle.Left : DockStyle.Right;
				// A width of zero or less gives a fixed 20 pixels here. In DevExpress the default
				// width of -1 sizes the button to its content.
				b.Width = eb.Width > 0 ? eb.Width : 20;
				b.TabStop = false;
				b.Cursor = Cursors.Default;
				b.Tag = eb;
				b.MouseDown += delegate (object s, MouseEventArgs e) { if (e.Button == MouseButtons.Left) Properties.RaiseEvent(RepositoryItemButtonEdit.EventButtonPressed, this, new ButtonPressedEventArgs((EditorButton)((Button)s).Tag)); };
				b.Click += delegate (object s, EventArgs e) { OnEditorButtonClick((EditorButton)((Button)s).Tag); };
				_buttonControls.Add(b);
				Controls.Add(b);
			}
		}
	}

	/// <summary>A colour editor: shows its colour and picks another with a colour dialog.</summary>
	public class ColorPickEdit : ButtonEdit
	{
		public ColorPickEdit()
		{
			EditValue = Color.Black;
		}

		public new RepositoryItemColorPickEdit Properties { get { return (RepositoryItemColorPickEdit)base.Properties; } }

		/// <summary>Raised when the colour changes.</summary>
		public event EventHandler ColorChanged;

		/// <summary>The colour being edited.</summary>
		public Color Color
		{
			get { return EditValue is Color ? (Color)EditValue : (EditValue is int ? Color.FromArgb((int)EditValue) : Color.Empty); }
			set { EditValue = value; }
		}

		public override object EditValue
		{
			get { return base.EditValue; }
			set { base.EditValue = value is int && !Properties.StoreColorAsInteger ? Color.FromArgb((int)value) : value; }
		}

		protected override RepositoryItemTextEdit CreateRepositoryItem() { return new RepositoryItemColorPickEdit(); }

		protected override string FormatEditValue(object value)
		{
			Color c = value is Color ? (Color)value : (value is int ? Color.FromArgb((int)value) : Color.Empty);
			if (c.IsEmpty) return "";
			if (c.IsNamedColor) return c.Name;
			return c.A == 255 ? string.Format("{0}, {1}, {2}", c.R, c.G, c.B) : string.Format("{0}, {1}, {2}, {3}", c.A, c.R, c.G, c.B);
		}

		protected override object ParseEditText(string text)
		{
			string[] parts = text.Split(',');
			int[] v = new int[parts.Length];
			bool bNumbers = true;
			for (int i = 0; i < parts.Length; i++)
				bNumbers &= int.TryParse(parts[i].Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out v[i]) && v[i] >= 0 && v[i] <= 255;
			if (bNumbers && v.Length == 3) return Color.FromArgb(v[0], v[1], v[2]);
			if (bNumbers && v.Length == 4) return Color.FromArgb(v[0], v[1], v[2], v[3]);
			Color named = Color.FromName(text.Trim());
			return named.IsKnownColor ? named : base.EditValue;
		}

		protected override void OnEditValueCommitted()
		{
			Color c = Color;
			if (!c.IsEmpty)
			{
				BackColor = Color.FromArgb(255, c);
				ForeColor = c.GetBrightness() < 0.5f ? Color.White : Color.Black;
			}
			ColorChanged?.Invoke(this, EventArgs.Empty);
		}

		protected override void OnEditorButtonClick(EditorButton button)
		{
			base.OnEditorButtonClick(button);
			if (button.Kind != ButtonPredefines.Combo && button.Kind != ButtonPredefines.DropDown && button.Kind != ButtonPredefines.Ellipsis) return;
			// A standard WinForms colour dialog opens here. DevExpress's ColorPickEdit drops down
			// its own colour palette under the editor.
			using (ColorDialog dlg = new ColorDialog())
			{
				dlg.Color = Color;
				dlg.FullOpen = true;
				if (dlg.ShowDialog(FindForm()) == DialogResult.OK) Color = dlg.Color;
			}
		}
	}
}
