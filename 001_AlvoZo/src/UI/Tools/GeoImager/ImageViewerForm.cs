/*
 * Shows one photo stored in a database. On load, it reads the image bytes for the given id,
 * decodes them into a bitmap, fills a read-only grid with the image's EXIF tags and zooms the
 * picture to fit. The save button writes that same bitmap to a file the user picks, and closing
 * the form detaches and disposes it. The constructor only stores the connection, id and caption,
 * so all database work waits for the Load event. Every handler logs its exceptions and shows them
 * in a message box instead of letting them propagate.
 */
using System;
using System.ComponentModel;
using System.Data.Common;
using System.IO;
using System.Windows.Forms;
using ExifUtils.Exif;
using log4net;
using AlvoZo.Properties;
using Shared.UI.Forms;

namespace AlvoZo.UI.Tools.GeoImager
{
	public class ImageViewerForm : TemplateDialogForm
	{
		private readonly DbConnection _connPhotoDb;

		private readonly int _iId;

		private readonly string _strCaption;

		/// <summary>
		/// Set only in OnLoad, and only when a row is found; it stays null otherwise, which makes
		/// the save button do nothing.
		/// </summary>
		private System.Drawing.Image _img;

		private IContainer components;

		private DevExpress.XtraEditors.SplitContainerControl splitContainerControl1;

		private TableLayoutPanel tableLayoutPanel1;

		private DevExpress.XtraEditors.SimpleButton _btnSave;

		private DevExpress.XtraGrid.GridControl _gridData;

		private DevExpress.XtraGrid.Views.Grid.GridView _gvData;

		private DevExpress.XtraEditors.PictureEdit _pePhoto;

		private DevExpress.XtraGrid.Columns.GridColumn _colName;

		private DevExpress.XtraGrid.Columns.GridColumn _gridValue;

		public ImageViewerForm(DbConnection connPhotoDb, int iId, string strCaption)
		{
			InitializeComponent();
			_connPhotoDb = connPhotoDb;
			_iId = iId;
			_strCaption = strCaption;
		}

		private void OnPhotoEditMouseWheel(object sender, MouseEventArgs e)
		{
			// Each wheel notch changes the zoom by a small step: a Delta of 120 gives 1.8, which
			// Convert.ToInt32 rounds to 2 percent, and -120 gives -2. Marking the event handled
			// keeps the editor's own wheel handling from also acting on it.
			_pePhoto.Properties.ZoomPercent += Convert.ToInt32(e.Delta * 0.015f);
			DevExpress.Utils.DXMouseEventArgs.GetMouseArgs(e).Handled = true;
		}

		private void OnSaveBtnClick(object sender, EventArgs e)
		{
			try
			{
				if (_img == null)
				{
					return;
				}

				SaveFileDialog saveFileDialog = new SaveFileDialog();
				saveFileDialog.Filter = Resources.strJpegFileFilter;
				if (saveFileDialog.ShowDialog(this) == DialogResult.OK)
				{
					_img.Save(saveFileDialog.FileName);
				}
			}
			catch (Exception exception)
			{
				LogManager.GetLogger(GetType()).Error(exception.Message, exception);
				TemplateMessageBox.ShowDialog(this, Resources.strError, exception, true);
			}
		}

		private void OnLoad(object sender, EventArgs e)
		{
			try
			{
				Text = Text + ": " + _strCaption;
				_pePhoto.Properties.AllowMouseWheel = true;
				_pePhoto.MouseWheel += OnPhotoEditMouseWheel;
				using (DbCommand dbCommand = _connPhotoDb.CreateCommand())
				{
					dbCommand.CommandText = "SELECT Filedata FROM Files WHERE Id=@id" + " LIMIT 100";
					DbParameter idParameter = dbCommand.CreateParameter();
					idParameter.ParameterName = "@id";
					idParameter.Value = _iId;
					dbCommand.Parameters.Add(idParameter);

					using (DbDataReader dbDataReader = dbCommand.ExecuteReader())
					{
						if (dbDataReader.Read())
						{
							// A null buffer makes GetBytes return the field's total length, which
							// sizes the array before the second call copies the bytes.
							long length = dbDataReader.GetBytes(0, 0L, null, 0, 0);
							byte[] data = new byte[length];
							dbDataReader.GetBytes(0, 0L, data, 0, Convert.ToInt32(length));
							// The stream is not disposed here: the bitmap reads from it for as
							// long as the bitmap lives.
							MemoryStream stream = new MemoryStream(data);
							{
								_img = new System.Drawing.Bitmap(stream);
								stream.Position = 0L;
								ExifPropertyCollection exifData = ExifUtils.Exif.IO.ExifReader.GetExifData(_img, ImageMetaData.StandardTags);
								_gridData.DataSource = exifData;
							}

							_pePhoto.Image = _img;
							// The larger ratio decides the zoom so the whole image fits. For
							// example, a 2000x1000 image in a 500x400 editor gives ratios 4 and
							// 2.5, so the zoom is 1/4 * 100 = 25 percent.
							float widthRatio = (float)_img.Width / _pePhoto.Width;
							float heightRatio = (float)_img.Height / _pePhoto.Height;
							if (widthRatio > heightRatio)
							{
								_pePhoto.Properties.ZoomPercent = Convert.ToInt32(1f / widthRatio * 100f);
							}
							else
							{
								_pePhoto.Properties.ZoomPercent = Convert.ToInt32(1f / heightRatio * 100f);
							}

							_pePhoto.Focus();
						}
					}
				}
			}
			catch (Exception exception)
			{
				LogManager.GetLogger(GetType()).Error(exception.Message, exception);
				TemplateMessageBox.ShowDialog(this, Resources.strError, exception, true);
			}
		}

		private void OnClosing(object sender, FormClosingEventArgs e)
		{
			try
			{
				// The editor is cleared before the bitmap is disposed, so it never holds a
				// disposed image; this is the same object as _img.
				System.Drawing.Image image = _pePhoto.Image;
				_pePhoto.Image = null;
				if (image != null)
				{
					image.Dispose();
				}
				GC.Collect();
				GC.WaitForPendingFinalizers();
			}
			catch (Exception exception)
			{
				LogManager.GetLogger(GetType()).Error(exception.Message, exception);
				TemplateMessageBox.ShowDialog(this, Resources.strError, exception, true);
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}

			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImageViewerForm));
			this.splitContainerControl1 = new DevExpress.XtraEditors.SplitContainerControl();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this._btnSave = new DevExpress.XtraEditors.SimpleButton();
			this._gridData = new DevExpress.XtraGrid.GridControl();
			this._gvData = new DevExpress.XtraGrid.Views.Grid.GridView();
			this._colName = new DevExpress.XtraGrid.Columns.GridColumn();
			this._gridValue = new DevExpress.XtraGrid.Columns.GridColumn();
			this._pePhoto = new DevExpress.XtraEditors.PictureEdit();
			((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).BeginInit();
			this.splitContainerControl1.SuspendLayout();
			this.tableLayoutPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this._gridData)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._gvData)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._pePhoto.Properties)).BeginInit();
			this.SuspendLayout();
			this._lblDescription.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("_lblDescription.Appearance.Font")));
			resources.ApplyResources(this._lblDescription, "_lblDescription");
			this._hlpProvider.SetShowHelp(this._lblDescription, ((bool)(resources.GetObject("_lblDescription.ShowHelp"))));
			this._lblTitle.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("_lblTitle.Appearance.Font")));
			this._hlpProvider.SetShowHelp(this._lblTitle, ((bool)(resources.GetObject("_lblTitle.ShowHelp"))));
			resources.ApplyResources(this._lblTitle, "_lblTitle");
			resources.ApplyResources(this.splitContainerControl1, "splitContainerControl1");
			this.splitContainerControl1.Name = "splitContainerControl1";
			this.splitContainerControl1.Panel1.Controls.Add(this.tableLayoutPanel1);
			resources.ApplyResources(this.splitContainerControl1.Panel1, "splitContainerControl1.Panel1");
			this.splitContainerControl1.Panel2.Controls.Add(this._pePhoto);
			resources.ApplyResources(this.splitContainerControl1.Panel2, "splitContainerControl1.Panel2");
			this._hlpProvider.SetShowHelp(this.splitContainerControl1, ((bool)(resources.GetObject("splitContainerControl1.ShowHelp"))));
			this.splitContainerControl1.SplitterPosition = 166;
			resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
			this.tableLayoutPanel1.Controls.Add(this._btnSave, 0, 1);
			this.tableLayoutPanel1.Controls.Add(this._gridData, 0, 0);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this._hlpProvider.SetShowHelp(this.tableLayoutPanel1, ((bool)(resources.GetObject("tableLayoutPanel1.ShowHelp"))));
			resources.ApplyResources(this._btnSave, "_btnSave");
			this._btnSave.Image = AlvoZo.Properties.Resources.imgDiskBlue16;
			this._btnSave.Name = "_btnSave";
			this._hlpProvider.SetShowHelp(this._btnSave, ((bool)(resources.GetObject("_btnSave.ShowHelp"))));
			this._btnSave.Click += new System.EventHandler(this.OnSaveBtnClick);
			resources.ApplyResources(this._gridData, "_gridData");
			this._gridData.MainView = this._gvData;
			this._gridData.Name = "_gridData";
			this._hlpProvider.SetShowHelp(this._gridData, ((bool)(resources.GetObject("_gridData.ShowHelp"))));
			this._gridData.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this._gvData});
			this._gvData.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this._colName,
            this._gridValue});
			this._gvData.GridControl = this._gridData;
			this._gvData.Name = "_gvData";
			this._gvData.OptionsBehavior.ReadOnly = true;
			this._gvData.OptionsCustomization.AllowColumnMoving = false;
			this._gvData.OptionsCustomization.AllowFilter = false;
			this._gvData.OptionsCustomization.AllowGroup = false;
			this._gvData.OptionsCustomization.AllowQuickHideColumns = false;
			this._gvData.OptionsSelection.EnableAppearanceFocusedCell = false;
			this._gvData.OptionsView.ShowGroupPanel = false;
			resources.ApplyResources(this._colName, "_colName");
			this._colName.FieldName = "Name";
			this._colName.Name = "_colName";
			this._colName.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
			this._colName.OptionsColumn.AllowMove = false;
			this._colName.OptionsColumn.AllowShowHide = false;
			this._colName.OptionsColumn.ReadOnly = true;
			this._colName.OptionsFilter.AllowFilter = false;
			resources.ApplyResources(this._gridValue, "_gridValue");
			this._gridValue.FieldName = "Value";
			this._gridValue.Name = "_gridValue";
			this._gridValue.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
			this._gridValue.OptionsColumn.AllowMove = false;
			this._gridValue.OptionsColumn.AllowShowHide = false;
			this._gridValue.OptionsColumn.ReadOnly = true;
			this._gridValue.OptionsFilter.AllowFilter = false;
			resources.ApplyResources(this._pePhoto, "_pePhoto");
			this._pePhoto.Name = "_pePhoto";
			this._pePhoto.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
			this._pePhoto.Properties.ShowMenu = false;
			this._pePhoto.Properties.ShowScrollBars = true;
			this._pePhoto.Properties.ShowZoomSubMenu = DevExpress.Utils.DefaultBoolean.False;
			this._hlpProvider.SetShowHelp(this._pePhoto, ((bool)(resources.GetObject("_pePhoto.ShowHelp"))));
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.splitContainerControl1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
			this.MaximizeBox = true;
			this.MinimizeBox = true;
			this.Name = "ImageViewerForm";
			this._hlpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnClosing);
			this.Load += new System.EventHandler(this.OnLoad);
			this.Controls.SetChildIndex(this.splitContainerControl1, 0);
			((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).EndInit();
			this.splitContainerControl1.ResumeLayout(false);
			this.tableLayoutPanel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this._gridData)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._gvData)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._pePhoto.Properties)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
