/*
 * A dialog for choosing a map symbol, either from images bundled in the application resources or
 * from an image file on disk. On load it fills the image list and tile view from
 * ResourceManager.GetSymbols, checks the integrated source and syncs which group is enabled. The
 * OK button closes the dialog with DialogResult.OK only when the active source has something
 * selected. After that, callers read Symbol to get a stream for the chosen symbol.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Shared.UI.Forms;

namespace AlvoZo.UI.Tools.VectorData
{
	public class SymbolChooserForm : TemplateDialogForm
	{
		private System.ComponentModel.IContainer components;
		private DevExpress.XtraEditors.SimpleButton _btnOk;
		private DevExpress.XtraEditors.GroupControl _grpExternal;
		private DevExpress.XtraEditors.SimpleButton _btnBrowse;
		private DevExpress.XtraEditors.TextEdit _textExternalSymbol;
		private DevExpress.XtraEditors.GroupControl _grpIntegrated;
		private ListView _lvSymbol;
		private DevExpress.XtraEditors.CheckEdit _radioIntegrated;
		private DevExpress.XtraEditors.CheckEdit _radioExternal;
		private ImageList _ilSymbols;

		/// <summary>
		/// Returns null when the active source has nothing selected. The external branch opens a
		/// new read-only FileStream on every get.
		/// </summary>
		public Stream Symbol
		{
			get
			{
				Stream stream = (Stream)null;
				if (this._radioIntegrated.Checked)
				{
					// The selected item's Index matches its position in GetSymbols, because
					// OnFormLoad adds items in that same order.
					if (this._lvSymbol.SelectedItems.Count > 0)
						stream = global::AlvoZo.Resources.ResourceManager.GetSymbolStream(this._lvSymbol.SelectedItems[0].Index);
				}
				else if (!string.IsNullOrEmpty(this._textExternalSymbol.Text))
					stream = (Stream)new FileStream(this._textExternalSymbol.Text, FileMode.Open, FileAccess.Read, FileShare.Read);
				return stream;
			}
		}

		public SymbolChooserForm()
		{
			this.InitializeComponent();
		}

		private void OnOkBtnClick(object sender, EventArgs e)
		{
			if (this._radioIntegrated.Checked)
			{
				// With no tile selected, the dialog warns and stays open instead of returning a
				// null Symbol.
				if (this._lvSymbol.SelectedItems.Count == 0)
				{
					TemplateMessageBox.ShowDialog((IWin32Window)this, global::AlvoZo.Properties.Resources.strWarning, global::AlvoZo.Properties.Resources.strNoSymbolSelected, SystemIcons.Warning, MessageBoxButtons.OK, (TemplateMessageBox.OnMessageBoxClosed)null, (string[])null, true);
					return;
				}
			}
			else if (string.IsNullOrEmpty(this._textExternalSymbol.Text))
			{
				TemplateMessageBox.ShowDialog((IWin32Window)this, global::AlvoZo.Properties.Resources.strWarning, global::AlvoZo.Properties.Resources.strNoSymbolSelected, SystemIcons.Warning, MessageBoxButtons.OK, (TemplateMessageBox.OnMessageBoxClosed)null, (string[])null, true);
				return;
			}
			this.DialogResult = DialogResult.OK;
		}

		private void OnSymbolSourceRadioCheckedChanged(object sender, EventArgs e)
		{
			if (this._radioIntegrated.Checked)
				((Control)this._grpIntegrated).Enabled = true;
			else
				((Control)this._grpIntegrated).Enabled = false;
			// Both radios share RadioGroupIndex 0 and this handler, so only the checked source's
			// group is enabled.
			if (this._radioExternal.Checked)
				((Control)this._grpExternal).Enabled = true;
			else
				((Control)this._grpExternal).Enabled = false;
		}

		private void OnBrowseBtnClick(object sender, EventArgs e)
		{
			OpenFileDialog openFileDialog = new OpenFileDialog();
			((FileDialog)openFileDialog).Filter = global::AlvoZo.Properties.Resources.strImageFilefilter;
			// Cancelling the file dialog leaves the existing path unchanged.
			if (openFileDialog.ShowDialog((IWin32Window)this) != DialogResult.OK)
				return;
			((Control)this._textExternalSymbol).Text = ((FileDialog)openFileDialog).FileName;
		}

		private void OnFormLoad(object sender, EventArgs e)
		{
			global::System.Collections.Generic.IList<global::System.Drawing.Image> symbols = global::AlvoZo.Resources.ResourceManager.GetSymbols();
			foreach (System.Drawing.Image image in symbols)
				this._ilSymbols.Images.Add(image);
			// Each item's key and image index equal its position, so the third symbol gets key "2"
			// and image 2.
			int iSymbolIndex = 0;
			foreach (System.Drawing.Image image in symbols)
			{
				this._lvSymbol.Items.Add(iSymbolIndex.ToString(), string.Empty, iSymbolIndex);
				++iSymbolIndex;
			}
			this._radioIntegrated.Checked = true;
			// Called directly so the groups' enabled state is set on load, whether or not setting
			// Checked raised CheckedChanged.
			this.OnSymbolSourceRadioCheckedChanged(this, EventArgs.Empty);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(SymbolChooserForm));
			this._btnOk = new DevExpress.XtraEditors.SimpleButton();
			this._grpExternal = new DevExpress.XtraEditors.GroupControl();
			this._btnBrowse = new DevExpress.XtraEditors.SimpleButton();
			this._textExternalSymbol = new DevExpress.XtraEditors.TextEdit();
			this._grpIntegrated = new DevExpress.XtraEditors.GroupControl();
			this._lvSymbol = new ListView();
			this._ilSymbols = new System.Windows.Forms.ImageList(this.components);
			this._radioIntegrated = new DevExpress.XtraEditors.CheckEdit();
			this._radioExternal = new DevExpress.XtraEditors.CheckEdit();
			((System.ComponentModel.ISupportInitialize)this._grpExternal).BeginInit();
			((Control)this._grpExternal).SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this._textExternalSymbol.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)this._grpIntegrated).BeginInit();
			((Control)this._grpIntegrated).SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this._radioIntegrated.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)this._radioExternal.Properties).BeginInit();
			((Control)this).SuspendLayout();
			this._lblDescription.Appearance.Font = (Font)componentResourceManager.GetObject("_lblDescription.Appearance.Font");
			componentResourceManager.ApplyResources((object)this._lblDescription, "_lblDescription");
			this._hlpProvider.SetShowHelp((Control)this._lblDescription, (bool)componentResourceManager.GetObject("_lblDescription.ShowHelp"));
			this._lblTitle.Appearance.Font = (Font)componentResourceManager.GetObject("_lblTitle.Appearance.Font");
			this._hlpProvider.SetShowHelp((Control)this._lblTitle, (bool)componentResourceManager.GetObject("_lblTitle.ShowHelp"));
			componentResourceManager.ApplyResources((object)this._lblTitle, "_lblTitle");
			componentResourceManager.ApplyResources((object)this._btnOk, "_btnOk");
			((Control)this._btnOk).Name = "_btnOk";
			this._hlpProvider.SetShowHelp((Control)this._btnOk, (bool)componentResourceManager.GetObject("_btnOk.ShowHelp"));
			((Control)this._btnOk).Click += new EventHandler(this.OnOkBtnClick);
			((Control)this._grpExternal).Controls.Add((Control)this._btnBrowse);
			((Control)this._grpExternal).Controls.Add((Control)this._textExternalSymbol);
			componentResourceManager.ApplyResources((object)this._grpExternal, "_grpExternal");
			((Control)this._grpExternal).Name = "_grpExternal";
			this._hlpProvider.SetShowHelp((Control)this._grpExternal, (bool)componentResourceManager.GetObject("_grpExternal.ShowHelp"));
			componentResourceManager.ApplyResources((object)this._btnBrowse, "_btnBrowse");
			((Control)this._btnBrowse).Name = "_btnBrowse";
			this._hlpProvider.SetShowHelp((Control)this._btnBrowse, (bool)componentResourceManager.GetObject("_btnBrowse.ShowHelp"));
			((Control)this._btnBrowse).Click += new EventHandler(this.OnBrowseBtnClick);
			componentResourceManager.ApplyResources((object)this._textExternalSymbol, "_textExternalSymbol");
			((Control)this._textExternalSymbol).Name = "_textExternalSymbol";
			this._hlpProvider.SetShowHelp((Control)this._textExternalSymbol, (bool)componentResourceManager.GetObject("_textExternalSymbol.ShowHelp"));
			componentResourceManager.ApplyResources((object)this._grpIntegrated, "_grpIntegrated");
			((Control)this._grpIntegrated).Controls.Add((Control)this._lvSymbol);
			((Control)this._grpIntegrated).Name = "_grpIntegrated";
			this._hlpProvider.SetShowHelp((Control)this._grpIntegrated, (bool)componentResourceManager.GetObject("_grpIntegrated.ShowHelp"));
			componentResourceManager.ApplyResources((object)this._lvSymbol, "_lvSymbol");
			this._lvSymbol.LargeImageList = this._ilSymbols;
			this._lvSymbol.MultiSelect = false;
			this._lvSymbol.Name = "_lvSymbol";
			this._hlpProvider.SetShowHelp((Control)this._lvSymbol, (bool)componentResourceManager.GetObject("_lvSymbol.ShowHelp"));
			this._lvSymbol.TileSize = new Size(64, 64);
			this._lvSymbol.UseCompatibleStateImageBehavior = false;
			this._lvSymbol.View = View.Tile;
			this._ilSymbols.ColorDepth = ColorDepth.Depth32Bit;
			componentResourceManager.ApplyResources((object)this._ilSymbols, "_ilSymbols");
			this._ilSymbols.TransparentColor = Color.Transparent;
			componentResourceManager.ApplyResources((object)this._radioIntegrated, "_radioIntegrated");
			((Control)this._radioIntegrated).Name = "_radioIntegrated";
			this._radioIntegrated.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
			this._radioIntegrated.Properties.RadioGroupIndex = 0;
			this._hlpProvider.SetShowHelp((Control)this._radioIntegrated, (bool)componentResourceManager.GetObject("_radioIntegrated.ShowHelp"));
			((DevExpress.XtraEditors.BaseEdit)this._radioIntegrated).TabStop = false;
			this._radioIntegrated.CheckedChanged += new EventHandler(this.OnSymbolSourceRadioCheckedChanged);
			componentResourceManager.ApplyResources((object)this._radioExternal, "_radioExternal");
			((Control)this._radioExternal).Name = "_radioExternal";
			this._radioExternal.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
			this._radioExternal.Properties.RadioGroupIndex = 0;
			this._hlpProvider.SetShowHelp((Control)this._radioExternal, (bool)componentResourceManager.GetObject("_radioExternal.ShowHelp"));
			((DevExpress.XtraEditors.BaseEdit)this._radioExternal).TabStop = false;
			this._radioExternal.CheckedChanged += new EventHandler(this.OnSymbolSourceRadioCheckedChanged);
			this.AutoScaleMode = AutoScaleMode.Inherit;
			componentResourceManager.ApplyResources((object)this, "$this");
			((Control)this).Controls.Add((Control)this._radioExternal);
			((Control)this).Controls.Add((Control)this._radioIntegrated);
			((Control)this).Controls.Add((Control)this._grpIntegrated);
			((Control)this).Controls.Add((Control)this._grpExternal);
			((Control)this).Controls.Add((Control)this._btnOk);
			((Control)this).Name = "SymbolChooserForm";
			this._hlpProvider.SetShowHelp((Control)this, (bool)componentResourceManager.GetObject("$this.ShowHelp"));
			this.Load += new EventHandler(this.OnFormLoad);
			((Control)this).Controls.SetChildIndex((Control)this._btnOk, 0);
			((Control)this).Controls.SetChildIndex((Control)this._grpExternal, 0);
			((Control)this).Controls.SetChildIndex((Control)this._grpIntegrated, 0);
			((Control)this).Controls.SetChildIndex((Control)this._radioIntegrated, 0);
			((Control)this).Controls.SetChildIndex((Control)this._radioExternal, 0);
			((System.ComponentModel.ISupportInitialize)this._grpExternal).EndInit();
			((Control)this._grpExternal).ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)this._textExternalSymbol.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)this._grpIntegrated).EndInit();
			((Control)this._grpIntegrated).ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)this._radioIntegrated.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)this._radioExternal.Properties).EndInit();
			((Control)this).ResumeLayout(false);
		}
	}
}
