using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Shared.UI.Forms;

namespace AlvoZo.UI.Tools.SurfaceProfiler
{
	public class AxisLabelsForm : TemplateDialogForm
	{
		/// <summary>
		///     Gets the text of the x label.
		/// </summary>
		/// <value>
		///     The text of the x label.
		/// </value>
		public string LabelX => _textX.Text;

		/// <summary>
		///     Gets the text of the y label.
		/// </summary>
		/// <value>
		///     The text of the y label.
		/// </value>
		public string LabelY => _textY.Text;

		/// <summary>
		///     Confirm button pressed.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">
		///     The <see cref="System.EventArgs" /> instance containing the event
		///     data.
		/// </param>
		private void OnOkBtnClick(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.OK;
		}

		/// <summary>
		///     Constructor.
		/// </summary>
		/// <param name="strX">The label of the x-axis.</param>
		/// <param name="strY">The label of the y-axis.</param>
		public AxisLabelsForm(string strX, string strY)
		{
			InitializeComponent();
			_textX.Text = strX;
			_textY.Text = strY;
		}

		#region Windows Form Designer generated code

		/// <summary>
		///     Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">
		///     true if managed resources should be disposed;
		///     otherwise, false.
		/// </param>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}

			base.Dispose(disposing);
		}

		private IContainer components;
		private DevExpress.XtraEditors.LabelControl label1;
		private DevExpress.XtraEditors.SimpleButton _btnOk;
		private TableLayoutPanel tableLayoutPanel1;
		private DevExpress.XtraEditors.LabelControl labelControl1;
		private DevExpress.XtraEditors.TextEdit _textX;
		private DevExpress.XtraEditors.TextEdit _textY;

		/// <summary>
		///     Required method for Designer support - do not modify
		///     the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(AxisLabelsForm));
			this.label1 = new DevExpress.XtraEditors.LabelControl();
			this._btnOk = new DevExpress.XtraEditors.SimpleButton();
			this.tableLayoutPanel1 = new TableLayoutPanel();
			this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
			this._textX = new DevExpress.XtraEditors.TextEdit();
			this._textY = new DevExpress.XtraEditors.TextEdit();
			this.tableLayoutPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this._textX.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._textY.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// _lblDescription
			// 
			resources.ApplyResources(this._lblDescription, "_lblDescription");
			this._lblDescription.Appearance.DisabledImage = ((System.Drawing.Image)(resources.GetObject("_lblDescription.Appearance.DisabledImage")));
			this._lblDescription.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("_lblDescription.Appearance.Font")));
			this._lblDescription.Appearance.FontSizeDelta = ((int)(resources.GetObject("_lblDescription.Appearance.FontSizeDelta")));
			this._lblDescription.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("_lblDescription.Appearance.FontStyleDelta")));
			this._lblDescription.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("_lblDescription.Appearance.GradientMode")));
			this._lblDescription.Appearance.HoverImage = ((System.Drawing.Image)(resources.GetObject("_lblDescription.Appearance.HoverImage")));
			this._lblDescription.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("_lblDescription.Appearance.Image")));
			this._lblDescription.Appearance.PressedImage = ((System.Drawing.Image)(resources.GetObject("_lblDescription.Appearance.PressedImage")));
			this._hlpProvider.SetHelpKeyword(this._lblDescription, resources.GetString("_lblDescription.HelpKeyword"));
			this._hlpProvider.SetHelpNavigator(this._lblDescription, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_lblDescription.HelpNavigator"))));
			this._hlpProvider.SetHelpString(this._lblDescription, resources.GetString("_lblDescription.HelpString"));
			this._hlpProvider.SetShowHelp(this._lblDescription, ((bool)(resources.GetObject("_lblDescription.ShowHelp"))));
			// 
			// _lblTitle
			// 
			resources.ApplyResources(this._lblTitle, "_lblTitle");
			this._lblTitle.Appearance.DisabledImage = ((System.Drawing.Image)(resources.GetObject("_lblTitle.Appearance.DisabledImage")));
			this._lblTitle.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("_lblTitle.Appearance.Font")));
			this._lblTitle.Appearance.FontSizeDelta = ((int)(resources.GetObject("_lblTitle.Appearance.FontSizeDelta")));
			this._lblTitle.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("_lblTitle.Appearance.FontStyleDelta")));
			this._lblTitle.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("_lblTitle.Appearance.GradientMode")));
			this._lblTitle.Appearance.HoverImage = ((System.Drawing.Image)(resources.GetObject("_lblTitle.Appearance.HoverImage")));
			this._lblTitle.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("_lblTitle.Appearance.Image")));
			this._lblTitle.Appearance.PressedImage = ((System.Drawing.Image)(resources.GetObject("_lblTitle.Appearance.PressedImage")));
			this._hlpProvider.SetHelpKeyword(this._lblTitle, resources.GetString("_lblTitle.HelpKeyword"));
			this._hlpProvider.SetHelpNavigator(this._lblTitle, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_lblTitle.HelpNavigator"))));
			this._hlpProvider.SetHelpString(this._lblTitle, resources.GetString("_lblTitle.HelpString"));
			this._hlpProvider.SetShowHelp(this._lblTitle, ((bool)(resources.GetObject("_lblTitle.ShowHelp"))));
			// 
			// _hlpProvider
			// 
			resources.ApplyResources(this._hlpProvider, "_hlpProvider");
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Appearance.DisabledImage = ((System.Drawing.Image)(resources.GetObject("label1.Appearance.DisabledImage")));
			this.label1.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("label1.Appearance.Font")));
			this.label1.Appearance.FontSizeDelta = ((int)(resources.GetObject("label1.Appearance.FontSizeDelta")));
			this.label1.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("label1.Appearance.FontStyleDelta")));
			this.label1.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("label1.Appearance.GradientMode")));
			this.label1.Appearance.HoverImage = ((System.Drawing.Image)(resources.GetObject("label1.Appearance.HoverImage")));
			this.label1.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("label1.Appearance.Image")));
			this.label1.Appearance.PressedImage = ((System.Drawing.Image)(resources.GetObject("label1.Appearance.PressedImage")));
			this._hlpProvider.SetHelpKeyword(this.label1, resources.GetString("label1.HelpKeyword"));
			this._hlpProvider.SetHelpNavigator(this.label1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label1.HelpNavigator"))));
			this._hlpProvider.SetHelpString(this.label1, resources.GetString("label1.HelpString"));
			this.label1.Name = "label1";
			this._hlpProvider.SetShowHelp(this.label1, ((bool)(resources.GetObject("label1.ShowHelp"))));
			// 
			// _btnOk
			// 
			resources.ApplyResources(this._btnOk, "_btnOk");
			this._hlpProvider.SetHelpKeyword(this._btnOk, resources.GetString("_btnOk.HelpKeyword"));
			this._hlpProvider.SetHelpNavigator(this._btnOk, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_btnOk.HelpNavigator"))));
			this._hlpProvider.SetHelpString(this._btnOk, resources.GetString("_btnOk.HelpString"));
			this._btnOk.Name = "_btnOk";
			this._hlpProvider.SetShowHelp(this._btnOk, ((bool)(resources.GetObject("_btnOk.ShowHelp"))));
			this._btnOk.Click += new System.EventHandler(this.OnOkBtnClick);
			// 
			// tableLayoutPanel1
			// 
			resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
			this.tableLayoutPanel1.Controls.Add(this.labelControl1, 0, 1);
			this.tableLayoutPanel1.Controls.Add(this.label1, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this._textX, 1, 0);
			this.tableLayoutPanel1.Controls.Add(this._textY, 1, 1);
			this._hlpProvider.SetHelpKeyword(this.tableLayoutPanel1, resources.GetString("tableLayoutPanel1.HelpKeyword"));
			this._hlpProvider.SetHelpNavigator(this.tableLayoutPanel1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("tableLayoutPanel1.HelpNavigator"))));
			this._hlpProvider.SetHelpString(this.tableLayoutPanel1, resources.GetString("tableLayoutPanel1.HelpString"));
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this._hlpProvider.SetShowHelp(this.tableLayoutPanel1, ((bool)(resources.GetObject("tableLayoutPanel1.ShowHelp"))));
			// 
			// labelControl1
			// 
			resources.ApplyResources(this.labelControl1, "labelControl1");
			this.labelControl1.Appearance.DisabledImage = ((System.Drawing.Image)(resources.GetObject("labelControl1.Appearance.DisabledImage")));
			this.labelControl1.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl1.Appearance.Font")));
			this.labelControl1.Appearance.FontSizeDelta = ((int)(resources.GetObject("labelControl1.Appearance.FontSizeDelta")));
			this.labelControl1.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("labelControl1.Appearance.FontStyleDelta")));
			this.labelControl1.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("labelControl1.Appearance.GradientMode")));
			this.labelControl1.Appearance.HoverImage = ((System.Drawing.Image)(resources.GetObject("labelControl1.Appearance.HoverImage")));
			this.labelControl1.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("labelControl1.Appearance.Image")));
			this.labelControl1.Appearance.PressedImage = ((System.Drawing.Image)(resources.GetObject("labelControl1.Appearance.PressedImage")));
			this._hlpProvider.SetHelpKeyword(this.labelControl1, resources.GetString("labelControl1.HelpKeyword"));
			this._hlpProvider.SetHelpNavigator(this.labelControl1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("labelControl1.HelpNavigator"))));
			this._hlpProvider.SetHelpString(this.labelControl1, resources.GetString("labelControl1.HelpString"));
			this.labelControl1.Name = "labelControl1";
			this._hlpProvider.SetShowHelp(this.labelControl1, ((bool)(resources.GetObject("labelControl1.ShowHelp"))));
			// 
			// _textX
			// 
			resources.ApplyResources(this._textX, "_textX");
			this._hlpProvider.SetHelpKeyword(this._textX, resources.GetString("_textX.HelpKeyword"));
			this._hlpProvider.SetHelpNavigator(this._textX, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_textX.HelpNavigator"))));
			this._hlpProvider.SetHelpString(this._textX, resources.GetString("_textX.HelpString"));
			this._textX.Name = "_textX";
			this._textX.Properties.AccessibleDescription = resources.GetString("_textX.Properties.AccessibleDescription");
			this._textX.Properties.AccessibleName = resources.GetString("_textX.Properties.AccessibleName");
			this._textX.Properties.AutoHeight = ((bool)(resources.GetObject("_textX.Properties.AutoHeight")));
			this._textX.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
			this._textX.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("resource.AutoComplete")));
			this._textX.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("resource.BeepOnError")));
			this._textX.Properties.Mask.EditMask = resources.GetString("resource.EditMask");
			this._textX.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("resource.IgnoreMaskBlank")));
			this._textX.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("resource.MaskType")));
			this._textX.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("resource.PlaceHolder")));
			this._textX.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("resource.SaveLiteral")));
			this._textX.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("resource.ShowPlaceHolders")));
			this._textX.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("resource.UseMaskAsDisplayFormat")));
			this._textX.Properties.NullValuePrompt = resources.GetString("_textX.Properties.NullValuePrompt");
			this._textX.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("_textX.Properties.NullValuePromptShowForEmptyValue")));
			// 
			// _textY
			// 
			resources.ApplyResources(this._textY, "_textY");
			this._hlpProvider.SetHelpKeyword(this._textY, resources.GetString("_textY.HelpKeyword"));
			this._hlpProvider.SetHelpNavigator(this._textY, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_textY.HelpNavigator"))));
			this._hlpProvider.SetHelpString(this._textY, resources.GetString("_textY.HelpString"));
			this._textY.Name = "_textY";
			this._textY.Properties.AccessibleDescription = resources.GetString("_textY.Properties.AccessibleDescription");
			this._textY.Properties.AccessibleName = resources.GetString("_textY.Properties.AccessibleName");
			this._textY.Properties.AutoHeight = ((bool)(resources.GetObject("_textY.Properties.AutoHeight")));
			this._textY.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
			this._textY.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("resource.AutoComplete1")));
			this._textY.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("resource.BeepOnError1")));
			this._textY.Properties.Mask.EditMask = resources.GetString("resource.EditMask1");
			this._textY.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("resource.IgnoreMaskBlank1")));
			this._textY.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("resource.MaskType1")));
			this._textY.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("resource.PlaceHolder1")));
			this._textY.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("resource.SaveLiteral1")));
			this._textY.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("resource.ShowPlaceHolders1")));
			this._textY.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("resource.UseMaskAsDisplayFormat1")));
			this._textY.Properties.NullValuePrompt = resources.GetString("_textY.Properties.NullValuePrompt");
			this._textY.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("_textY.Properties.NullValuePromptShowForEmptyValue")));
			// 
			// AxisLabelsForm
			// 
			this.AcceptButton = this._btnOk;
			resources.ApplyResources(this, "$this");
			this.ControlBox = false;
			this.Controls.Add(this.tableLayoutPanel1);
			this.Controls.Add(this._btnOk);
			this._hlpProvider.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
			this._hlpProvider.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
			this._hlpProvider.SetHelpString(this, resources.GetString("$this.HelpString"));
			this.Name = "AxisLabelsForm";
			this._hlpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
			this.Controls.SetChildIndex(this._btnOk, 0);
			this.Controls.SetChildIndex(this.tableLayoutPanel1, 0);
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this._textX.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._textY.Properties)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion
	}
}
