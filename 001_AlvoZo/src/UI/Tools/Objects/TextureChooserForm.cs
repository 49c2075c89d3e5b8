/*
 * Lets the user pick a texture either from tiles built out of a cache folder or from an external
 * image file. The constructor stores the folder path. On load, every readable file in that folder
 * becomes an image in the image list and one tile in the list view. The radio pair switches which
 * group panel is enabled, and OK closes the dialog only when the active source has a value. After
 * the dialog returns OK, callers read IsNewTexture, TexturePath and Symbol. The two getters list
 * the cache folder again to turn the selected tile back into a file.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using Shared.UI.Forms;
using DevExpress.XtraEditors;
using System.Drawing;
using System.Windows.Forms;
using AlvoZo.Properties;

namespace AlvoZo.UI.Tools.Objects
{
	public class TextureChooserForm : TemplateDialogForm
	{
		/// <summary>
		/// Read once at load and listed again on every TexturePath or Symbol read, so the folder
		/// contents must stay the same between those reads.
		/// </summary>
		private string _strTextureCachePath;

		private IContainer components;

		private System.Windows.Forms.ToolTip _ttControls;

		private SimpleButton _btnOk;

		private GroupControl _grpExternal;

		private SimpleButton _btnBrowse;

		private TextEdit _textExternalSymbol;

		private GroupControl _grpIntegrated;

		private ListView _lvSymbol;

		private CheckEdit _radioIntegrated;

		private CheckEdit _radioExternal;

		private ImageList _ilSymbols;

		/// <summary>
		/// True when the external source is chosen; TexturePath ignores this and reflects only the
		/// tile selection.
		/// </summary>
		public bool IsNewTexture
		{
			get
			{
				return this._radioExternal.Checked;
			}
		}

		public string TexturePath
		{
			get
			{
				string texturePath;
				if (this._lvSymbol.SelectedItems.Count > 0)
				{
					// The item index is used as an index into the current directory listing, so it
					// matches only if every cached file loaded as an image and the folder is
					// unchanged since the form loaded.
					int iIndex = this._lvSymbol.SelectedItems[0].Index;
					string[] files = Directory.GetFiles(this._strTextureCachePath);
					texturePath = files[iIndex];
				}
				else
				{
					// An empty string, not null, signals that no tile is selected.
					texturePath = string.Empty;
				}
				return texturePath;
			}
		}

		public Stream Symbol
		{
			get
			{
				Stream symbolStream = null;
				// External mode opens the typed path, integrated mode opens the selected cached
				// file, and with no selection or empty path this returns null; the caller owns and
				// must dispose the returned stream.
				if (!this._radioIntegrated.Checked)
				{
					if (!string.IsNullOrEmpty(this._textExternalSymbol.Text))
					{
						// FileMode.Open throws if the typed path does not exist, because OK only
						// checks that the text is non-empty.
						symbolStream = new FileStream(this._textExternalSymbol.Text, FileMode.Open, FileAccess.Read, FileShare.Read);
					}
				}
				else if (this._lvSymbol.SelectedItems.Count > 0)
				{
					int iIndex = this._lvSymbol.SelectedItems[0].Index;
					string[] files = Directory.GetFiles(this._strTextureCachePath);
					symbolStream = new FileStream(files[iIndex], FileMode.Open, FileAccess.Read, FileShare.Read);
				}
				return symbolStream;
			}
		}

		public TextureChooserForm(string strTextureCachePath)
		{
			this.InitializeComponent();
			// Load fires only when the form is shown, so the path is always set before OnFormLoad
			// reads it.
			this._strTextureCachePath = strTextureCachePath;
		}

		/// <summary>
		/// Closes with OK only when the active source has a choice; an external path is checked for
		/// non-empty text, not for existence.
		/// </summary>
		private void OnOkBtnClick(object sender, EventArgs e)
		{
			if (!this._radioIntegrated.Checked)
			{
				if (!string.IsNullOrEmpty(this._textExternalSymbol.Text))
				{
					base.DialogResult = System.Windows.Forms.DialogResult.OK;
					return;
				}
				else
				{
					TemplateMessageBox.ShowDialog(this, Resources.strWarning, Resources.strNoSymbolSelected, SystemIcons.Warning, MessageBoxButtons.OK, null, null, true, null);
					return;
				}
			}
			else if (this._lvSymbol.SelectedItems.Count <= 0)
			{
				TemplateMessageBox.ShowDialog(this, Resources.strWarning, Resources.strNoSymbolSelected, SystemIcons.Warning, MessageBoxButtons.OK, null, null, true, null);
				return;
			}
			else
			{
				base.DialogResult = System.Windows.Forms.DialogResult.OK;
				return;
			}
		}

		private void OnSymbolSourceRadioCheckedChanged(object sender, EventArgs e)
		{
			// Both radios share radio group 0 and both call this handler, so each panel takes its
			// enabled state straight from its own radio.
			this._grpIntegrated.Enabled = this._radioIntegrated.Checked;
			this._grpExternal.Enabled = this._radioExternal.Checked;
		}

		private void OnBrowseBtnClick(object sender, EventArgs e)
		{
			OpenFileDialog openFileDialog = new OpenFileDialog()
			{
				Filter = Resources.strImageFilefilter
			};
			if (openFileDialog.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
			{
				// The text box changes only on OK; cancelling keeps the previously typed path.
				this._textExternalSymbol.Text = openFileDialog.FileName;
			}
		}

		/// <summary>
		/// Fills the tile list from the cache folder; a missing folder leaves it empty, and files
		/// that fail to load are skipped, which then shifts later indexes against the folder
		/// listing.
		/// </summary>
		private void OnFormLoad(object sender, EventArgs e)
		{
			IList<Image> images = new System.Collections.Generic.List<Image>();
			if (Directory.Exists(this._strTextureCachePath))
			{
				string[] files = Directory.GetFiles(this._strTextureCachePath);
				for (int i = 0; i < files.Length; i++)
				{
					try
					{
						using (FileStream fileStream = new FileStream(files[i], FileMode.Open, FileAccess.Read, FileShare.Read))
						{
							using (Image image = Image.FromStream(fileStream))
								images.Add(new Bitmap(image));
						}
					}
					catch (Exception)
					{
						// A file that cannot be decoded is skipped; with a debugger attached the
						// program breaks here, otherwise the error is ignored.
						if (Debugger.IsAttached)
						{
							Debugger.Break();
						}
					}
				}
			}
			foreach (Image image in images)
			{
				this._ilSymbols.Images.Add(image);
			}
			int iImageIndex = 0;
			foreach (Image image1 in images)
			{
				// Item key and image index are both the running position, so item n shows image n.
				this._lvSymbol.Items.Add(iImageIndex.ToString(), string.Empty, iImageIndex);
				iImageIndex++;
			}
			// Integrated is selected first and the handler is called directly so the group panels
			// are enabled to match even if the check state did not change.
			this._radioIntegrated.Checked = true;
			this.OnSymbolSourceRadioCheckedChanged(this, EventArgs.Empty);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				// components owns the tooltip and the image list, so the tile images are released
				// here.
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new Container();

			ComponentResourceManager resources = new ComponentResourceManager(typeof(TextureChooserForm));
			this._ttControls = new System.Windows.Forms.ToolTip(this.components);
			this._btnOk = new SimpleButton();
			this._grpExternal = new GroupControl();
			this._btnBrowse = new SimpleButton();
			this._textExternalSymbol = new TextEdit();
			this._grpIntegrated = new GroupControl();
			this._lvSymbol = new ListView();
			this._ilSymbols = new ImageList(this.components);
			this._radioIntegrated = new CheckEdit();
			this._radioExternal = new CheckEdit();
			((ISupportInitialize)this._grpExternal).BeginInit();
			this._grpExternal.SuspendLayout();
			((ISupportInitialize)this._textExternalSymbol.Properties).BeginInit();
			((ISupportInitialize)this._grpIntegrated).BeginInit();
			this._grpIntegrated.SuspendLayout();
			((ISupportInitialize)this._radioIntegrated.Properties).BeginInit();
			((ISupportInitialize)this._radioExternal.Properties).BeginInit();
			this.SuspendLayout();
			this._lblDescription.Appearance.Font = (System.Drawing.Font)resources.GetObject("_lblDescription.Appearance.Font");
			resources.ApplyResources(this._lblDescription, "_lblDescription");
			this._hlpProvider.SetShowHelp(this._lblDescription, (bool)resources.GetObject("_lblDescription.ShowHelp"));
			this._lblTitle.Appearance.Font = (System.Drawing.Font)resources.GetObject("_lblTitle.Appearance.Font");
			this._hlpProvider.SetShowHelp(this._lblTitle, (bool)resources.GetObject("_lblTitle.ShowHelp"));
			resources.ApplyResources(this._lblTitle, "_lblTitle");
			resources.ApplyResources(this._btnOk, "_btnOk");
			this._btnOk.Name = "_btnOk";
			this._hlpProvider.SetShowHelp(this._btnOk, (bool)resources.GetObject("_btnOk.ShowHelp"));
			this._btnOk.Click += new EventHandler(this.OnOkBtnClick);
			this._grpExternal.Controls.Add(this._btnBrowse);
			this._grpExternal.Controls.Add(this._textExternalSymbol);
			resources.ApplyResources(this._grpExternal, "_grpExternal");
			this._grpExternal.Name = "_grpExternal";
			this._hlpProvider.SetShowHelp(this._grpExternal, (bool)resources.GetObject("_grpExternal.ShowHelp"));
			resources.ApplyResources(this._btnBrowse, "_btnBrowse");
			this._btnBrowse.Name = "_btnBrowse";
			this._hlpProvider.SetShowHelp(this._btnBrowse, (bool)resources.GetObject("_btnBrowse.ShowHelp"));
			this._btnBrowse.Click += new EventHandler(this.OnBrowseBtnClick);
			resources.ApplyResources(this._textExternalSymbol, "_textExternalSymbol");
			this._textExternalSymbol.Name = "_textExternalSymbol";
			this._hlpProvider.SetShowHelp(this._textExternalSymbol, (bool)resources.GetObject("_textExternalSymbol.ShowHelp"));
			resources.ApplyResources(this._grpIntegrated, "_grpIntegrated");
			this._grpIntegrated.Controls.Add(this._lvSymbol);
			this._grpIntegrated.Name = "_grpIntegrated";
			this._hlpProvider.SetShowHelp(this._grpIntegrated, (bool)resources.GetObject("_grpIntegrated.ShowHelp"));
			resources.ApplyResources(this._lvSymbol, "_lvSymbol");
			this._lvSymbol.LargeImageList = this._ilSymbols;
			this._lvSymbol.MultiSelect = false;
			this._lvSymbol.Name = "_lvSymbol";
			this._hlpProvider.SetShowHelp(this._lvSymbol, (bool)resources.GetObject("_lvSymbol.ShowHelp"));
			this._lvSymbol.TileSize = new System.Drawing.Size(64, 64);
			this._lvSymbol.UseCompatibleStateImageBehavior = false;
			this._lvSymbol.View = System.Windows.Forms.View.Tile;
			this._ilSymbols.ColorDepth = ColorDepth.Depth32Bit;
			resources.ApplyResources(this._ilSymbols, "_ilSymbols");
			this._ilSymbols.TransparentColor = Color.Transparent;
			resources.ApplyResources(this._radioIntegrated, "_radioIntegrated");
			this._radioIntegrated.Name = "_radioIntegrated";
			this._radioIntegrated.Properties.AutoWidth = true;
			this._radioIntegrated.Properties.Caption = resources.GetString("_radioIntegrated.Properties.Caption");
			this._radioIntegrated.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
			this._radioIntegrated.Properties.RadioGroupIndex = 0;
			this._hlpProvider.SetShowHelp(this._radioIntegrated, (bool)resources.GetObject("_radioIntegrated.ShowHelp"));
			this._radioIntegrated.TabStop = false;
			this._radioIntegrated.CheckedChanged += new EventHandler(this.OnSymbolSourceRadioCheckedChanged);
			resources.ApplyResources(this._radioExternal, "_radioExternal");
			this._radioExternal.Name = "_radioExternal";
			this._radioExternal.Properties.AutoWidth = true;
			this._radioExternal.Properties.Caption = resources.GetString("_radioExternal.Properties.Caption");
			this._radioExternal.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
			this._radioExternal.Properties.RadioGroupIndex = 0;
			this._hlpProvider.SetShowHelp(this._radioExternal, (bool)resources.GetObject("_radioExternal.ShowHelp"));
			this._radioExternal.TabStop = false;
			this._radioExternal.CheckedChanged += new EventHandler(this.OnSymbolSourceRadioCheckedChanged);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this._radioExternal);
			this.Controls.Add(this._radioIntegrated);
			this.Controls.Add(this._grpIntegrated);
			this.Controls.Add(this._grpExternal);
			this.Controls.Add(this._btnOk);
			this.Name = "TextureChooserForm";
			this._hlpProvider.SetShowHelp(this, (bool)resources.GetObject("$this.ShowHelp"));
			this.Load += new EventHandler(this.OnFormLoad);
			this.Controls.SetChildIndex(this._btnOk, 0);
			this.Controls.SetChildIndex(this._grpExternal, 0);
			this.Controls.SetChildIndex(this._grpIntegrated, 0);
			this.Controls.SetChildIndex(this._radioIntegrated, 0);
			this.Controls.SetChildIndex(this._radioExternal, 0);
			((ISupportInitialize)this._grpExternal).EndInit();
			this._grpExternal.ResumeLayout(false);
			((ISupportInitialize)this._textExternalSymbol.Properties).EndInit();
			((ISupportInitialize)this._grpIntegrated).EndInit();
			this._grpIntegrated.ResumeLayout(false);
			((ISupportInitialize)this._radioIntegrated.Properties).EndInit();
			((ISupportInitialize)this._radioExternal.Properties).EndInit();
			this.ResumeLayout(false);
		}
	}
}
