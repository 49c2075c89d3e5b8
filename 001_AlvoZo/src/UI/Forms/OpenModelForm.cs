/*
 * Lets the user pick a model by typing a URL or choosing a local file, and returns that text as
 * Model. Each load button passes non-empty text to LoadModel, which stores it, sets the dialog
 * result to OK and closes the form. Browse only fills the local text box. Callers should read
 * Model once the dialog returns OK.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors;
using AlvoZo.Properties;
using Shared.UI.Forms;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace AlvoZo.UI.Forms
{
	internal class OpenModelForm : TemplateDialogForm
	{
		private string model;

		private IContainer components;

		private GroupControl _grpUrl;

		private LabelControl label2;

		private GroupControl _grpLocalModel;

		private SimpleButton _btnLoadUrlModel;

		private TextEdit _textUrl;

		private SimpleButton _btnBrowse;

		private TextEdit _textLocal;

		private SimpleButton _btnLoadLocalModel;

		private LabelControl label3;

		private TableLayoutPanel tableLayoutPanel2;

		private TableLayoutPanel tableLayoutPanel3;

		internal string Model
		{
			get
			{
				return this.model;
			}
			private set
			{
				this.model = value;
			}
		}

		public OpenModelForm()
		{
			this.InitializeComponent();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void LoadModel(string strUrl)
		{
			// Model is set before the OK result and Close, so a caller that gets OK finds the
			// chosen text already stored.
			this.Model = strUrl;
			base.DialogResult = DialogResult.OK;
			base.Close();
		}

		private void OnLoadFromUrlBtnClick(object sender, EventArgs e)
		{
			// Empty text is ignored and the dialog stays open, but text that is only whitespace
			// still passes.
			if (!string.IsNullOrEmpty(this._textUrl.Text))
			{
				this.LoadModel(this._textUrl.Text);
			}
		}

		private void OnLoadLocalModelBtnClick(object sender, EventArgs e)
		{
			if (!string.IsNullOrEmpty(this._textLocal.Text))
			{
				this.LoadModel(this._textLocal.Text);
			}
		}

		private void OnBrowseBtnClick(object sender, EventArgs e)
		{
			FileDialog fileDialog = new OpenFileDialog();
			fileDialog.CheckFileExists = true;
			fileDialog.CheckPathExists = true;
			fileDialog.Filter = Resources.strModelFileFilter;
			// Cancelling leaves the local path unchanged. The local box is read-only, so Browse is
			// how the user fills it.
			if (fileDialog.ShowDialog(this) == DialogResult.OK)
			{
				this._textLocal.Text = fileDialog.FileName;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(OpenModelForm));
			this._grpUrl = new GroupControl();
			this.tableLayoutPanel2 = new TableLayoutPanel();
			this.label2 = new LabelControl();
			this._btnLoadUrlModel = new SimpleButton();
			this._textUrl = new TextEdit();
			this._grpLocalModel = new GroupControl();
			this.tableLayoutPanel3 = new TableLayoutPanel();
			this.label3 = new LabelControl();
			this._btnLoadLocalModel = new SimpleButton();
			this._btnBrowse = new SimpleButton();
			this._textLocal = new TextEdit();
			((ISupportInitialize)this._grpUrl).BeginInit();
			this._grpUrl.SuspendLayout();
			this.tableLayoutPanel2.SuspendLayout();
			((ISupportInitialize)this._textUrl.Properties).BeginInit();
			((ISupportInitialize)this._grpLocalModel).BeginInit();
			this._grpLocalModel.SuspendLayout();
			this.tableLayoutPanel3.SuspendLayout();
			((ISupportInitialize)this._textLocal.Properties).BeginInit();
			base.SuspendLayout();
			componentResourceManager.ApplyResources(this._lblDescription, "_lblDescription.Caption");
			this._lblDescription.Appearance.DisabledImage = (Image)componentResourceManager.GetObject("_lblDescription.Appearance.DisabledImage");
			this._lblDescription.Appearance.Font = (Font)componentResourceManager.GetObject("_lblDescription.Appearance.Font");
			this._lblDescription.Appearance.FontSizeDelta = (int)componentResourceManager.GetObject("_lblDescription.Appearance.FontSizeDelta");
			this._lblDescription.Appearance.FontStyleDelta = (FontStyle)componentResourceManager.GetObject("_lblDescription.Appearance.FontStyleDelta");
			this._lblDescription.Appearance.GradientMode = (System.Drawing.Drawing2D.LinearGradientMode)componentResourceManager.GetObject("_lblDescription.Appearance.GradientMode");
			this._lblDescription.Appearance.HoverImage = (Image)componentResourceManager.GetObject("_lblDescription.Appearance.HoverImage");
			this._lblDescription.Appearance.Image = (Image)componentResourceManager.GetObject("_lblDescription.Appearance.Image");
			this._lblDescription.Appearance.PressedImage = (Image)componentResourceManager.GetObject("_lblDescription.Appearance.PressedImage");
			this._hlpProvider.SetHelpKeyword(this._lblDescription, componentResourceManager.GetString("_lblDescription.HelpKeyword"));
			this._hlpProvider.SetHelpNavigator(this._lblDescription, (HelpNavigator)componentResourceManager.GetObject("_lblDescription.HelpNavigator"));
			this._hlpProvider.SetHelpString(this._lblDescription, componentResourceManager.GetString("_lblDescription.HelpString"));
			this._hlpProvider.SetShowHelp(this._lblDescription, (bool)componentResourceManager.GetObject("_lblDescription.ShowHelp"));
			componentResourceManager.ApplyResources(this._lblTitle, "_lblTitle.Caption");
			this._lblTitle.Appearance.DisabledImage = (Image)componentResourceManager.GetObject("_lblTitle.Appearance.DisabledImage");
			this._lblTitle.Appearance.Font = (Font)componentResourceManager.GetObject("_lblTitle.Appearance.Font");
			this._lblTitle.Appearance.FontSizeDelta = (int)componentResourceManager.GetObject("_lblTitle.Appearance.FontSizeDelta");
			this._lblTitle.Appearance.FontStyleDelta = (FontStyle)componentResourceManager.GetObject("_lblTitle.Appearance.FontStyleDelta");
			this._lblTitle.Appearance.GradientMode = (System.Drawing.Drawing2D.LinearGradientMode)componentResourceManager.GetObject("_lblTitle.Appearance.GradientMode");
			this._lblTitle.Appearance.HoverImage = (Image)componentResourceManager.GetObject("_lblTitle.Appearance.HoverImage");
			this._lblTitle.Appearance.Image = (Image)componentResourceManager.GetObject("_lblTitle.Appearance.Image");
			this._lblTitle.Appearance.PressedImage = (Image)componentResourceManager.GetObject("_lblTitle.Appearance.PressedImage");
			this._hlpProvider.SetHelpKeyword(this._lblTitle, componentResourceManager.GetString("_lblTitle.HelpKeyword"));
			this._hlpProvider.SetHelpNavigator(this._lblTitle, (HelpNavigator)componentResourceManager.GetObject("_lblTitle.HelpNavigator"));
			this._hlpProvider.SetHelpString(this._lblTitle, componentResourceManager.GetString("_lblTitle.HelpString"));
			this._hlpProvider.SetShowHelp(this._lblTitle, (bool)componentResourceManager.GetObject("_lblTitle.ShowHelp"));
			componentResourceManager.ApplyResources(this._hlpProvider, "_hlpProvider");
			componentResourceManager.ApplyResources(this._grpUrl, "_grpUrl");
			this._grpUrl.Controls.Add(this.tableLayoutPanel2);
			this._hlpProvider.SetHelpKeyword(this._grpUrl, componentResourceManager.GetString("_grpUrl.HelpKeyword"));
			this._hlpProvider.SetHelpNavigator(this._grpUrl, (HelpNavigator)componentResourceManager.GetObject("_grpUrl.HelpNavigator"));
			this._hlpProvider.SetHelpString(this._grpUrl, componentResourceManager.GetString("_grpUrl.HelpString"));
			this._grpUrl.Name = "_grpUrl";
			this._hlpProvider.SetShowHelp(this._grpUrl, (bool)componentResourceManager.GetObject("_grpUrl.ShowHelp"));
			componentResourceManager.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
			this.tableLayoutPanel2.Controls.Add(this.label2, 0, 0);
			this.tableLayoutPanel2.Controls.Add(this._btnLoadUrlModel, 1, 1);
			this.tableLayoutPanel2.Controls.Add(this._textUrl, 0, 1);
			this._hlpProvider.SetHelpKeyword(this.tableLayoutPanel2, componentResourceManager.GetString("tableLayoutPanel2.HelpKeyword"));
			this._hlpProvider.SetHelpNavigator(this.tableLayoutPanel2, (HelpNavigator)componentResourceManager.GetObject("tableLayoutPanel2.HelpNavigator"));
			this._hlpProvider.SetHelpString(this.tableLayoutPanel2, componentResourceManager.GetString("tableLayoutPanel2.HelpString"));
			this.tableLayoutPanel2.Name = "tableLayoutPanel2";
			this._hlpProvider.SetShowHelp(this.tableLayoutPanel2, (bool)componentResourceManager.GetObject("tableLayoutPanel2.ShowHelp"));
			componentResourceManager.ApplyResources(this.label2, "label2");
			this.label2.Appearance.DisabledImage = (Image)componentResourceManager.GetObject("label2.Appearance.DisabledImage");
			this.label2.Appearance.Font = (Font)componentResourceManager.GetObject("label2.Appearance.Font");
			this.label2.Appearance.FontSizeDelta = (int)componentResourceManager.GetObject("label2.Appearance.FontSizeDelta");
			this.label2.Appearance.FontStyleDelta = (FontStyle)componentResourceManager.GetObject("label2.Appearance.FontStyleDelta");
			this.label2.Appearance.GradientMode = (System.Drawing.Drawing2D.LinearGradientMode)componentResourceManager.GetObject("label2.Appearance.GradientMode");
			this.label2.Appearance.HoverImage = (Image)componentResourceManager.GetObject("label2.Appearance.HoverImage");
			this.label2.Appearance.Image = (Image)componentResourceManager.GetObject("label2.Appearance.Image");
			this.label2.Appearance.PressedImage = (Image)componentResourceManager.GetObject("label2.Appearance.PressedImage");
			this.label2.Appearance.TextOptions.WordWrap = WordWrap.Wrap;
			this.tableLayoutPanel2.SetColumnSpan(this.label2, 2);
			this._hlpProvider.SetHelpKeyword(this.label2, componentResourceManager.GetString("label2.HelpKeyword"));
			this._hlpProvider.SetHelpNavigator(this.label2, (HelpNavigator)componentResourceManager.GetObject("label2.HelpNavigator"));
			this._hlpProvider.SetHelpString(this.label2, componentResourceManager.GetString("label2.HelpString"));
			this.label2.Name = "label2";
			this._hlpProvider.SetShowHelp(this.label2, (bool)componentResourceManager.GetObject("label2.ShowHelp"));
			componentResourceManager.ApplyResources(this._btnLoadUrlModel, "_btnLoadUrlModel");
			this._hlpProvider.SetHelpKeyword(this._btnLoadUrlModel, componentResourceManager.GetString("_btnLoadUrlModel.HelpKeyword"));
			this._hlpProvider.SetHelpNavigator(this._btnLoadUrlModel, (HelpNavigator)componentResourceManager.GetObject("_btnLoadUrlModel.HelpNavigator"));
			this._hlpProvider.SetHelpString(this._btnLoadUrlModel, componentResourceManager.GetString("_btnLoadUrlModel.HelpString"));
			this._btnLoadUrlModel.Name = "_btnLoadUrlModel";
			this._hlpProvider.SetShowHelp(this._btnLoadUrlModel, (bool)componentResourceManager.GetObject("_btnLoadUrlModel.ShowHelp"));
			this._btnLoadUrlModel.Click += new EventHandler(this.OnLoadFromUrlBtnClick);
			componentResourceManager.ApplyResources(this._textUrl, "_textUrl");
			this._hlpProvider.SetHelpKeyword(this._textUrl, componentResourceManager.GetString("_textUrl.HelpKeyword"));
			this._hlpProvider.SetHelpNavigator(this._textUrl, (HelpNavigator)componentResourceManager.GetObject("_textUrl.HelpNavigator"));
			this._hlpProvider.SetHelpString(this._textUrl, componentResourceManager.GetString("_textUrl.HelpString"));
			this._textUrl.Name = "_textUrl";
			this._textUrl.Properties.AccessibleDescription = componentResourceManager.GetString("_textUrl.Properties.AccessibleDescription");
			this._textUrl.Properties.AccessibleName = componentResourceManager.GetString("_textUrl.Properties.AccessibleName");
			this._textUrl.Properties.AutoHeight = (bool)componentResourceManager.GetObject("_textUrl.Properties.AutoHeight");
			this._textUrl.Properties.Mask.AutoComplete = (DevExpress.XtraEditors.Mask.AutoCompleteType)componentResourceManager.GetObject("_textUrl.Properties.Mask.AutoComplete");
			this._textUrl.Properties.Mask.BeepOnError = (bool)componentResourceManager.GetObject("_textUrl.Properties.Mask.BeepOnError");
			this._textUrl.Properties.Mask.EditMask = componentResourceManager.GetString("_textUrl.Properties.Mask.EditMask");
			this._textUrl.Properties.Mask.IgnoreMaskBlank = (bool)componentResourceManager.GetObject("_textUrl.Properties.Mask.IgnoreMaskBlank");
			this._textUrl.Properties.Mask.MaskType = (DevExpress.XtraEditors.Mask.MaskType)componentResourceManager.GetObject("_textUrl.Properties.Mask.MaskType");
			this._textUrl.Properties.Mask.PlaceHolder = (char)componentResourceManager.GetObject("_textUrl.Properties.Mask.PlaceHolder");
			this._textUrl.Properties.Mask.SaveLiteral = (bool)componentResourceManager.GetObject("_textUrl.Properties.Mask.SaveLiteral");
			this._textUrl.Properties.Mask.ShowPlaceHolders = (bool)componentResourceManager.GetObject("_textUrl.Properties.Mask.ShowPlaceHolders");
			this._textUrl.Properties.Mask.UseMaskAsDisplayFormat = (bool)componentResourceManager.GetObject("_textUrl.Properties.Mask.UseMaskAsDisplayFormat");
			this._textUrl.Properties.NullValuePrompt = componentResourceManager.GetString("_textUrl.Properties.NullValuePrompt");
			this._textUrl.Properties.NullValuePromptShowForEmptyValue = (bool)componentResourceManager.GetObject("_textUrl.Properties.NullValuePromptShowForEmptyValue");
			this._hlpProvider.SetShowHelp(this._textUrl, (bool)componentResourceManager.GetObject("_textUrl.ShowHelp"));
			componentResourceManager.ApplyResources(this._grpLocalModel, "_grpLocalModel");
			this._grpLocalModel.Controls.Add(this.tableLayoutPanel3);
			this._hlpProvider.SetHelpKeyword(this._grpLocalModel, componentResourceManager.GetString("_grpLocalModel.HelpKeyword"));
			this._hlpProvider.SetHelpNavigator(this._grpLocalModel, (HelpNavigator)componentResourceManager.GetObject("_grpLocalModel.HelpNavigator"));
			this._hlpProvider.SetHelpString(this._grpLocalModel, componentResourceManager.GetString("_grpLocalModel.HelpString"));
			this._grpLocalModel.Name = "_grpLocalModel";
			this._hlpProvider.SetShowHelp(this._grpLocalModel, (bool)componentResourceManager.GetObject("_grpLocalModel.ShowHelp"));
			componentResourceManager.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
			this.tableLayoutPanel3.Controls.Add(this.label3, 0, 0);
			this.tableLayoutPanel3.Controls.Add(this._btnLoadLocalModel, 2, 1);
			this.tableLayoutPanel3.Controls.Add(this._btnBrowse, 1, 1);
			this.tableLayoutPanel3.Controls.Add(this._textLocal, 0, 1);
			this._hlpProvider.SetHelpKeyword(this.tableLayoutPanel3, componentResourceManager.GetString("tableLayoutPanel3.HelpKeyword"));
			this._hlpProvider.SetHelpNavigator(this.tableLayoutPanel3, (HelpNavigator)componentResourceManager.GetObject("tableLayoutPanel3.HelpNavigator"));
			this._hlpProvider.SetHelpString(this.tableLayoutPanel3, componentResourceManager.GetString("tableLayoutPanel3.HelpString"));
			this.tableLayoutPanel3.Name = "tableLayoutPanel3";
			this._hlpProvider.SetShowHelp(this.tableLayoutPanel3, (bool)componentResourceManager.GetObject("tableLayoutPanel3.ShowHelp"));
			componentResourceManager.ApplyResources(this.label3, "label3");
			this.label3.Appearance.DisabledImage = (Image)componentResourceManager.GetObject("label3.Appearance.DisabledImage");
			this.label3.Appearance.Font = (Font)componentResourceManager.GetObject("label3.Appearance.Font");
			this.label3.Appearance.FontSizeDelta = (int)componentResourceManager.GetObject("label3.Appearance.FontSizeDelta");
			this.label3.Appearance.FontStyleDelta = (FontStyle)componentResourceManager.GetObject("label3.Appearance.FontStyleDelta");
			this.label3.Appearance.GradientMode = (System.Drawing.Drawing2D.LinearGradientMode)componentResourceManager.GetObject("label3.Appearance.GradientMode");
			this.label3.Appearance.HoverImage = (Image)componentResourceManager.GetObject("label3.Appearance.HoverImage");
			this.label3.Appearance.Image = (Image)componentResourceManager.GetObject("label3.Appearance.Image");
			this.label3.Appearance.PressedImage = (Image)componentResourceManager.GetObject("label3.Appearance.PressedImage");
			this.tableLayoutPanel3.SetColumnSpan(this.label3, 3);
			this._hlpProvider.SetHelpKeyword(this.label3, componentResourceManager.GetString("label3.HelpKeyword"));
			this._hlpProvider.SetHelpNavigator(this.label3, (HelpNavigator)componentResourceManager.GetObject("label3.HelpNavigator"));
			this._hlpProvider.SetHelpString(this.label3, componentResourceManager.GetString("label3.HelpString"));
			this.label3.Name = "label3";
			this._hlpProvider.SetShowHelp(this.label3, (bool)componentResourceManager.GetObject("label3.ShowHelp"));
			componentResourceManager.ApplyResources(this._btnLoadLocalModel, "_btnLoadLocalModel");
			this._hlpProvider.SetHelpKeyword(this._btnLoadLocalModel, componentResourceManager.GetString("_btnLoadLocalModel.HelpKeyword"));
			this._hlpProvider.SetHelpNavigator(this._btnLoadLocalModel, (HelpNavigator)componentResourceManager.GetObject("_btnLoadLocalModel.HelpNavigator"));
			this._hlpProvider.SetHelpString(this._btnLoadLocalModel, componentResourceManager.GetString("_btnLoadLocalModel.HelpString"));
			this._btnLoadLocalModel.Name = "_btnLoadLocalModel";
			this._hlpProvider.SetShowHelp(this._btnLoadLocalModel, (bool)componentResourceManager.GetObject("_btnLoadLocalModel.ShowHelp"));
			this._btnLoadLocalModel.Click += new EventHandler(this.OnLoadLocalModelBtnClick);
			componentResourceManager.ApplyResources(this._btnBrowse, "_btnBrowse");
			this._hlpProvider.SetHelpKeyword(this._btnBrowse, componentResourceManager.GetString("_btnBrowse.HelpKeyword"));
			this._hlpProvider.SetHelpNavigator(this._btnBrowse, (HelpNavigator)componentResourceManager.GetObject("_btnBrowse.HelpNavigator"));
			this._hlpProvider.SetHelpString(this._btnBrowse, componentResourceManager.GetString("_btnBrowse.HelpString"));
			this._btnBrowse.Name = "_btnBrowse";
			this._hlpProvider.SetShowHelp(this._btnBrowse, (bool)componentResourceManager.GetObject("_btnBrowse.ShowHelp"));
			this._btnBrowse.Click += new EventHandler(this.OnBrowseBtnClick);
			componentResourceManager.ApplyResources(this._textLocal, "_textLocal");
			this._hlpProvider.SetHelpKeyword(this._textLocal, componentResourceManager.GetString("_textLocal.HelpKeyword"));
			this._hlpProvider.SetHelpNavigator(this._textLocal, (HelpNavigator)componentResourceManager.GetObject("_textLocal.HelpNavigator"));
			this._hlpProvider.SetHelpString(this._textLocal, componentResourceManager.GetString("_textLocal.HelpString"));
			this._textLocal.Name = "_textLocal";
			this._textLocal.Properties.AccessibleDescription = componentResourceManager.GetString("_textLocal.Properties.AccessibleDescription");
			this._textLocal.Properties.AccessibleName = componentResourceManager.GetString("_textLocal.Properties.AccessibleName");
			this._textLocal.Properties.AutoHeight = (bool)componentResourceManager.GetObject("_textLocal.Properties.AutoHeight");
			this._textLocal.Properties.Mask.AutoComplete = (DevExpress.XtraEditors.Mask.AutoCompleteType)componentResourceManager.GetObject("_textLocal.Properties.Mask.AutoComplete");
			this._textLocal.Properties.Mask.BeepOnError = (bool)componentResourceManager.GetObject("_textLocal.Properties.Mask.BeepOnError");
			this._textLocal.Properties.Mask.EditMask = componentResourceManager.GetString("_textLocal.Properties.Mask.EditMask");
			this._textLocal.Properties.Mask.IgnoreMaskBlank = (bool)componentResourceManager.GetObject("_textLocal.Properties.Mask.IgnoreMaskBlank");
			this._textLocal.Properties.Mask.MaskType = (DevExpress.XtraEditors.Mask.MaskType)componentResourceManager.GetObject("_textLocal.Properties.Mask.MaskType");
			this._textLocal.Properties.Mask.PlaceHolder = (char)componentResourceManager.GetObject("_textLocal.Properties.Mask.PlaceHolder");
			this._textLocal.Properties.Mask.SaveLiteral = (bool)componentResourceManager.GetObject("_textLocal.Properties.Mask.SaveLiteral");
			this._textLocal.Properties.Mask.ShowPlaceHolders = (bool)componentResourceManager.GetObject("_textLocal.Properties.Mask.ShowPlaceHolders");
			this._textLocal.Properties.Mask.UseMaskAsDisplayFormat = (bool)componentResourceManager.GetObject("_textLocal.Properties.Mask.UseMaskAsDisplayFormat");
			this._textLocal.Properties.NullValuePrompt = componentResourceManager.GetString("_textLocal.Properties.NullValuePrompt");
			this._textLocal.Properties.NullValuePromptShowForEmptyValue = (bool)componentResourceManager.GetObject("_textLocal.Properties.NullValuePromptShowForEmptyValue");
			this._textLocal.Properties.ReadOnly = true;
			this._hlpProvider.SetShowHelp(this._textLocal, (bool)componentResourceManager.GetObject("_textLocal.ShowHelp"));
			componentResourceManager.ApplyResources(this, "$this");
			base.AutoScaleMode = AutoScaleMode.Inherit;
			base.Controls.Add(this._grpLocalModel);
			base.Controls.Add(this._grpUrl);
			this._hlpProvider.SetHelpKeyword(this, componentResourceManager.GetString("$this.HelpKeyword"));
			this._hlpProvider.SetHelpNavigator(this, (HelpNavigator)componentResourceManager.GetObject("$this.HelpNavigator"));
			this._hlpProvider.SetHelpString(this, componentResourceManager.GetString("$this.HelpString"));
			base.Name = "OpenModelForm";
			this._hlpProvider.SetShowHelp(this, (bool)componentResourceManager.GetObject("$this.ShowHelp"));
			base.Controls.SetChildIndex(this._grpUrl, 0);
			base.Controls.SetChildIndex(this._grpLocalModel, 0);
			((ISupportInitialize)this._grpUrl).EndInit();
			this._grpUrl.ResumeLayout(false);
			this.tableLayoutPanel2.ResumeLayout(false);
			this.tableLayoutPanel2.PerformLayout();
			((ISupportInitialize)this._textUrl.Properties).EndInit();
			((ISupportInitialize)this._grpLocalModel).EndInit();
			this._grpLocalModel.ResumeLayout(false);
			this.tableLayoutPanel3.ResumeLayout(false);
			this.tableLayoutPanel3.PerformLayout();
			((ISupportInitialize)this._textLocal.Properties).EndInit();
			base.ResumeLayout(false);
		}
	}
}
