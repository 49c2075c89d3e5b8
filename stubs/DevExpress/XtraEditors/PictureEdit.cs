// Stands in for DevExpress (DevExpress.XtraEditors): the plain stand-in over WinForms (see shared/DESIGN.md).
// PictureEdit is a PictureBox whose EditValue is its image (an Image, or the bytes of one).
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
	/// <summary>An image editor.</summary>
	public class PictureEdit : PictureBox, BaseEdit, IPropertiesOwner
	{
		private readonly RepositoryItemPictureEdit _properties;
		private object _editValue;
		private string _strToolTip;

		public PictureEdit()
		{
			_properties = new RepositoryItemPictureEdit();
			_properties.SetOwner(this);
			ApplyProperties();
		}

		#region Properties and events

		public RepositoryItemPictureEdit Properties { get { return _properties; } }
		RepositoryItem BaseEdit.Properties { get { return _properties; } }

		public event EventHandler EditValueChanged { add { _properties.EditValueChanged += value; } remove { _properties.EditValueChanged -= value; } }
		public event ChangingEventHandler EditValueChanging { add { _properties.EditValueChanging += value; } remove { _properties.EditValueChanging -= value; } }

		/// <summary>The image shown (the EditValue as an image).</summary>
		public new Image Image { get { return base.Image; } set { EditValue = value; } }

		/// <summary>The image, as an Image or as the bytes of one.</summary>
		public object EditValue
		{
			get { return _editValue; }
			set
			{
				if (Equals(value, _editValue)) return;
				if (!_properties.RaiseEditValueChanging(this, _editValue, value)) return;
				_editValue = value;
				base.Image = ToImage(value);
				_properties.RaiseEditValueChanged(this);
			}
		}

		public object MenuManager { get; set; }
		public object StyleController { get; set; }
		public string ToolTip { get { return _strToolTip; } set { _strToolTip = value; ToolTipHelper.Set(this, value); } }
		public string ToolTipTitle { get; set; }
		public ToolTipIconType ToolTipIconType { get; set; }
		public SuperToolTip SuperTip { get; set; }

		#endregion

		private static Image ToImage(object value)
		{
			Image image = value as Image;
			if (image != null) return image;
			byte[] bytes = value as byte[];
			if (bytes != null && bytes.Length > 0)
				return Image.FromStream(new MemoryStream(bytes));
			return null;
		}

		/// <summary>Paints the picture and over it its Text, given by its resources, as its caption (Properties.Caption) where it has one.</summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			if (!string.IsNullOrEmpty(Text))
				TextRenderer.DrawText(e.Graphics, Text, Font, ClientRectangle, Enabled ? ForeColor : SystemColors.GrayText, TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak);
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			_properties.RaiseMouseDown(this, e);
		}

		protected override void OnClick(EventArgs e)
		{
			base.OnClick(e);
			_properties.RaiseClick(this, e);
		}

		void IPropertiesOwner.ApplyProperties() { ApplyProperties(); }

		private void ApplyProperties()
		{
			switch (_properties.SizeMode)
			{
				case PictureSizeMode.Stretch:
				case PictureSizeMode.StretchHorizontal:
				case PictureSizeMode.StretchVertical: SizeMode = PictureBoxSizeMode.StretchImage; break;
				case PictureSizeMode.Zoom:
				case PictureSizeMode.Squeeze: SizeMode = PictureBoxSizeMode.Zoom; break;
				default: SizeMode = PictureBoxSizeMode.CenterImage; break;
			}
			if (!_properties.Enabled) Enabled = false;
		}
	}
}
