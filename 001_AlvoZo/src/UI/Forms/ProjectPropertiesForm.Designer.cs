using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;

namespace AlvoZo.UI.Forms {
	internal partial class ProjectPropertiesForm {
		private IContainer components;
		private TextEdit _textName;
		private LabelControl label1;
		private LabelControl label3;
		private SimpleButton _btnBrowse;
		private TextEdit _textPath;
		private LabelControl label2;
		private SimpleButton _btnApply;
		private CheckEdit _checkAutoSave;
		private LabelControl label4;
		private LabelControl _lblRegion;
		private SimpleButton _btnCalcRegion;
		private TableLayoutPanel tableLayoutPanel1;
		private LabelControl labelControl1;
		private LabelControl labelControl2;
		private ComboBoxEdit _comboRevisions;
		private MemoEdit _memoComment;
		private LabelControl labelControl3;
		private SimpleButton _btnBrowseLicense;
		private LabelControl _lblLicense;

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support.
		/// </summary>
		private void InitializeComponent() {
			ComponentResourceManager resources = new ComponentResourceManager(typeof(ProjectPropertiesForm));
			_textName = new TextEdit();
			label1 = new LabelControl();
			label3 = new LabelControl();
			_btnBrowse = new SimpleButton();
			_textPath = new TextEdit();
			label2 = new LabelControl();
			_btnApply = new SimpleButton();
			_checkAutoSave = new CheckEdit();
			label4 = new LabelControl();
			_lblRegion = new LabelControl();
			_btnCalcRegion = new SimpleButton();
			tableLayoutPanel1 = new TableLayoutPanel();
			labelControl1 = new LabelControl();
			labelControl2 = new LabelControl();
			_comboRevisions = new ComboBoxEdit();
			_memoComment = new MemoEdit();
			labelControl3 = new LabelControl();
			_btnBrowseLicense = new SimpleButton();
			_lblLicense = new LabelControl();
			((ISupportInitialize)_textName.Properties).BeginInit();
			((ISupportInitialize)_textPath.Properties).BeginInit();
			((ISupportInitialize)_checkAutoSave.Properties).BeginInit();
			tableLayoutPanel1.SuspendLayout();
			((ISupportInitialize)_comboRevisions.Properties).BeginInit();
			((ISupportInitialize)_memoComment.Properties).BeginInit();
			SuspendLayout();
			//
			// _lblDescription
			//
			resources.ApplyResources(_lblDescription, "_lblDescription");
			ApplyLabelAppearance(resources, _lblDescription, "_lblDescription", true);
			ApplyHelp(resources, _lblDescription, "_lblDescription", true);
			//
			// _lblTitle
			//
			resources.ApplyResources(_lblTitle, "_lblTitle");
			ApplyLabelAppearance(resources, _lblTitle, "_lblTitle", true);
			ApplyHelp(resources, _lblTitle, "_lblTitle", true);
			//
			// _hlpProvider
			//
			resources.ApplyResources(_hlpProvider, "_hlpProvider");
			//
			// _textName
			//
			resources.ApplyResources(_textName, "_textName");
			tableLayoutPanel1.SetColumnSpan(_textName, 2);
			ApplyHelp(resources, _textName, "_textName", true);
			_textName.Name = "_textName";
			ApplyTextEditProperties(resources, _textName, "_textName");
			//
			// label1
			//
			resources.ApplyResources(label1, "label1");
			ApplyLabelAppearance(resources, label1, "label1", true);
			ApplyHelp(resources, label1, "label1", true);
			label1.Name = "label1";
			//
			// label3
			//
			resources.ApplyResources(label3, "label3");
			ApplyLabelAppearance(resources, label3, "label3", false);
			label3.Appearance.TextOptions.WordWrap = WordWrap.NoWrap;
			tableLayoutPanel1.SetColumnSpan(label3, 2);
			ApplyHelp(resources, label3, "label3", true);
			label3.Name = "label3";
			//
			// _btnBrowse
			//
			resources.ApplyResources(_btnBrowse, "_btnBrowse");
			ApplyHelp(resources, _btnBrowse, "_btnBrowse", true);
			_btnBrowse.Name = "_btnBrowse";
			_btnBrowse.Click += OnBrowseBtnClick;
			//
			// _textPath
			//
			resources.ApplyResources(_textPath, "_textPath");
			ApplyHelp(resources, _textPath, "_textPath", true);
			_textPath.Name = "_textPath";
			ApplyTextEditProperties(resources, _textPath, "_textPath");
			_textPath.TextChanged += OnPathTextChanged;
			//
			// label2
			//
			resources.ApplyResources(label2, "label2");
			ApplyLabelAppearance(resources, label2, "label2", true);
			ApplyHelp(resources, label2, "label2", true);
			label2.Name = "label2";
			//
			// _btnApply
			//
			resources.ApplyResources(_btnApply, "_btnApply");
			ApplyHelp(resources, _btnApply, "_btnApply", true);
			_btnApply.Name = "_btnApply";
			_btnApply.Click += OnApplyBtnClick;
			//
			// _checkAutoSave
			//
			resources.ApplyResources(_checkAutoSave, "_checkAutoSave");
			ApplyHelp(resources, _checkAutoSave, "_checkAutoSave", true);
			_checkAutoSave.Name = "_checkAutoSave";
			_checkAutoSave.Properties.AccessibleDescription = resources.GetString("_checkAutoSave.Properties.AccessibleDescription");
			_checkAutoSave.Properties.AccessibleName = resources.GetString("_checkAutoSave.Properties.AccessibleName");
			_checkAutoSave.Properties.AutoHeight = (bool)resources.GetObject("_checkAutoSave.Properties.AutoHeight");
			_checkAutoSave.Properties.AutoWidth = true;
			_checkAutoSave.Properties.Caption = resources.GetString("_checkAutoSave.Properties.Caption");
			_checkAutoSave.Properties.DisplayValueChecked = resources.GetString("_checkAutoSave.Properties.DisplayValueChecked");
			_checkAutoSave.Properties.DisplayValueGrayed = resources.GetString("_checkAutoSave.Properties.DisplayValueGrayed");
			_checkAutoSave.Properties.DisplayValueUnchecked = resources.GetString("_checkAutoSave.Properties.DisplayValueUnchecked");
			//
			// label4
			//
			resources.ApplyResources(label4, "label4");
			ApplyLabelAppearance(resources, label4, "label4", true);
			ApplyHelp(resources, label4, "label4", true);
			label4.Name = "label4";
			//
			// _lblRegion
			//
			resources.ApplyResources(_lblRegion, "_lblRegion");
			ApplyLabelAppearance(resources, _lblRegion, "_lblRegion", true);
			ApplyHelp(resources, _lblRegion, "_lblRegion", true);
			_lblRegion.Name = "_lblRegion";
			//
			// _btnCalcRegion
			//
			resources.ApplyResources(_btnCalcRegion, "_btnCalcRegion");
			ApplyHelp(resources, _btnCalcRegion, "_btnCalcRegion", true);
			_btnCalcRegion.Name = "_btnCalcRegion";
			_btnCalcRegion.Click += OnCalcRegionBtnClick;
			//
			// tableLayoutPanel1
			//
			resources.ApplyResources(tableLayoutPanel1, "tableLayoutPanel1");
			tableLayoutPanel1.Controls.Add(label1, 0, 0);
			tableLayoutPanel1.Controls.Add(_checkAutoSave, 1, 4);
			tableLayoutPanel1.Controls.Add(_btnCalcRegion, 2, 3);
			tableLayoutPanel1.Controls.Add(_textName, 1, 0);
			tableLayoutPanel1.Controls.Add(_lblRegion, 1, 3);
			tableLayoutPanel1.Controls.Add(label3, 1, 1);
			tableLayoutPanel1.Controls.Add(label4, 0, 3);
			tableLayoutPanel1.Controls.Add(label2, 0, 2);
			tableLayoutPanel1.Controls.Add(_textPath, 1, 2);
			tableLayoutPanel1.Controls.Add(_btnBrowse, 2, 2);
			tableLayoutPanel1.Controls.Add(labelControl1, 0, 4);
			tableLayoutPanel1.Controls.Add(labelControl2, 0, 5);
			tableLayoutPanel1.Controls.Add(_comboRevisions, 1, 5);
			tableLayoutPanel1.Controls.Add(_memoComment, 1, 6);
			tableLayoutPanel1.Controls.Add(labelControl3, 0, 7);
			tableLayoutPanel1.Controls.Add(_btnBrowseLicense, 2, 7);
			tableLayoutPanel1.Controls.Add(_lblLicense, 1, 7);
			ApplyHelp(resources, tableLayoutPanel1, "tableLayoutPanel1", true);
			tableLayoutPanel1.Name = "tableLayoutPanel1";
			//
			// labelControl1
			//
			resources.ApplyResources(labelControl1, "labelControl1");
			ApplyLabelAppearance(resources, labelControl1, "labelControl1", true);
			ApplyHelp(resources, labelControl1, "labelControl1", true);
			labelControl1.Name = "labelControl1";
			//
			// labelControl2
			//
			resources.ApplyResources(labelControl2, "labelControl2");
			ApplyLabelAppearance(resources, labelControl2, "labelControl2", true);
			ApplyHelp(resources, labelControl2, "labelControl2", true);
			labelControl2.Name = "labelControl2";
			tableLayoutPanel1.SetRowSpan(labelControl2, 2);
			//
			// _comboRevisions
			//
			resources.ApplyResources(_comboRevisions, "_comboRevisions");
			tableLayoutPanel1.SetColumnSpan(_comboRevisions, 2);
			ApplyHelp(resources, _comboRevisions, "_comboRevisions", true);
			_comboRevisions.Name = "_comboRevisions";
			_comboRevisions.Properties.AccessibleDescription = resources.GetString("_comboRevisions.Properties.AccessibleDescription");
			_comboRevisions.Properties.AccessibleName = resources.GetString("_comboRevisions.Properties.AccessibleName");
			_comboRevisions.Properties.AutoHeight = (bool)resources.GetObject("_comboRevisions.Properties.AutoHeight");
			_comboRevisions.Properties.Buttons.AddRange(new EditorButton[] {
				new EditorButton((ButtonPredefines)resources.GetObject("_comboRevisions.Properties.Buttons"))
			});
			_comboRevisions.Properties.LookAndFeel.TouchUIMode = TouchUIMode.False;
			_comboRevisions.Properties.NullValuePrompt = resources.GetString("_comboRevisions.Properties.NullValuePrompt");
			_comboRevisions.Properties.NullValuePromptShowForEmptyValue = (bool)resources.GetObject("_comboRevisions.Properties.NullValuePromptShowForEmptyValue");
			_comboRevisions.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
			_comboRevisions.SelectedIndexChanged += OnSelectedRevisionIndexChanged;
			//
			// _memoComment
			//
			resources.ApplyResources(_memoComment, "_memoComment");
			tableLayoutPanel1.SetColumnSpan(_memoComment, 2);
			ApplyHelp(resources, _memoComment, "_memoComment", true);
			_memoComment.Name = "_memoComment";
			_memoComment.Properties.AccessibleDescription = resources.GetString("_memoComment.Properties.AccessibleDescription");
			_memoComment.Properties.AccessibleName = resources.GetString("_memoComment.Properties.AccessibleName");
			_memoComment.Properties.LookAndFeel.TouchUIMode = TouchUIMode.False;
			_memoComment.Properties.NullText = resources.GetString("_memoComment.Properties.NullText");
			_memoComment.Properties.NullValuePrompt = resources.GetString("_memoComment.Properties.NullValuePrompt");
			_memoComment.Properties.NullValuePromptShowForEmptyValue = (bool)resources.GetObject("_memoComment.Properties.NullValuePromptShowForEmptyValue");
			_memoComment.Properties.ReadOnly = true;
			//
			// labelControl3
			//
			resources.ApplyResources(labelControl3, "labelControl3");
			ApplyLabelAppearance(resources, labelControl3, "labelControl3", true);
			ApplyHelp(resources, labelControl3, "labelControl3", false);
			labelControl3.Name = "labelControl3";
			//
			// _btnBrowseLicense
			//
			resources.ApplyResources(_btnBrowseLicense, "_btnBrowseLicense");
			ApplyHelp(resources, _btnBrowseLicense, "_btnBrowseLicense", true);
			_btnBrowseLicense.Name = "_btnBrowseLicense";
			_btnBrowseLicense.Click += OnBrowseLicenseBtnClick;
			//
			// _lblLicense
			//
			resources.ApplyResources(_lblLicense, "_lblLicense");
			ApplyHelp(resources, _lblLicense, "_lblLicense", false);
			_lblLicense.Name = "_lblLicense";
			//
			// ProjectPropertiesForm
			//
			resources.ApplyResources(this, "$this");
			AutoScaleMode = AutoScaleMode.Inherit;
			Controls.Add(tableLayoutPanel1);
			Controls.Add(_btnApply);
			ApplyHelp(resources, this, "$this", true);
			Name = "ProjectPropertiesForm";
			Load += OnFormLoad;
			Controls.SetChildIndex(_btnApply, 0);
			Controls.SetChildIndex(tableLayoutPanel1, 0);
			((ISupportInitialize)_textName.Properties).EndInit();
			((ISupportInitialize)_textPath.Properties).EndInit();
			((ISupportInitialize)_checkAutoSave.Properties).EndInit();
			tableLayoutPanel1.ResumeLayout(false);
			tableLayoutPanel1.PerformLayout();
			((ISupportInitialize)_comboRevisions.Properties).EndInit();
			((ISupportInitialize)_memoComment.Properties).EndInit();
			ResumeLayout(false);
		}

		#endregion

		/// <summary>
		/// Applies the localized appearance of a label.
		/// </summary>
		/// <param name="resources">The resource manager.</param>
		/// <param name="label">The label.</param>
		/// <param name="name">The resource name of the label.</param>
		/// <param name="applyFont">Whether the font is read from the resources.</param>
		private static void ApplyLabelAppearance(ComponentResourceManager resources, LabelControl label, string name, bool applyFont) {
			label.Appearance.DisabledImage = (Image)resources.GetObject(name + ".Appearance.DisabledImage");
			if (applyFont)
				label.Appearance.Font = (Font)resources.GetObject(name + ".Appearance.Font");
			label.Appearance.FontSizeDelta = (int)resources.GetObject(name + ".Appearance.FontSizeDelta");
			label.Appearance.FontStyleDelta = (FontStyle)resources.GetObject(name + ".Appearance.FontStyleDelta");
			label.Appearance.GradientMode = (LinearGradientMode)resources.GetObject(name + ".Appearance.GradientMode");
			label.Appearance.HoverImage = (Image)resources.GetObject(name + ".Appearance.HoverImage");
			label.Appearance.Image = (Image)resources.GetObject(name + ".Appearance.Image");
			label.Appearance.PressedImage = (Image)resources.GetObject(name + ".Appearance.PressedImage");
		}

		/// <summary>
		/// Applies the localized properties of a text editor.
		/// </summary>
		/// <param name="resources">The resource manager.</param>
		/// <param name="edit">The text editor.</param>
		/// <param name="name">The resource name of the editor.</param>
		private static void ApplyTextEditProperties(ComponentResourceManager resources, TextEdit edit, string name) {
			edit.Properties.AccessibleDescription = resources.GetString(name + ".Properties.AccessibleDescription");
			edit.Properties.AccessibleName = resources.GetString(name + ".Properties.AccessibleName");
			edit.Properties.AutoHeight = (bool)resources.GetObject(name + ".Properties.AutoHeight");
			edit.Properties.Mask.AutoComplete = (AutoCompleteType)resources.GetObject(name + ".Properties.Mask.AutoComplete");
			edit.Properties.Mask.BeepOnError = (bool)resources.GetObject(name + ".Properties.Mask.BeepOnError");
			edit.Properties.Mask.EditMask = resources.GetString(name + ".Properties.Mask.EditMask");
			edit.Properties.Mask.IgnoreMaskBlank = (bool)resources.GetObject(name + ".Properties.Mask.IgnoreMaskBlank");
			edit.Properties.Mask.MaskType = (MaskType)resources.GetObject(name + ".Properties.Mask.MaskType");
			edit.Properties.Mask.PlaceHolder = (char)resources.GetObject(name + ".Properties.Mask.PlaceHolder");
			edit.Properties.Mask.SaveLiteral = (bool)resources.GetObject(name + ".Properties.Mask.SaveLiteral");
			edit.Properties.Mask.ShowPlaceHolders = (bool)resources.GetObject(name + ".Properties.Mask.ShowPlaceHolders");
			edit.Properties.Mask.UseMaskAsDisplayFormat = (bool)resources.GetObject(name + ".Properties.Mask.UseMaskAsDisplayFormat");
			edit.Properties.NullValuePrompt = resources.GetString(name + ".Properties.NullValuePrompt");
			edit.Properties.NullValuePromptShowForEmptyValue = (bool)resources.GetObject(name + ".Properties.NullValuePromptShowForEmptyValue");
		}

		/// <summary>
		/// Applies the localized help settings of a control.
		/// </summary>
		/// <param name="resources">The resource manager.</param>
		/// <param name="control">The control.</param>
		/// <param name="name">The resource name of the control.</param>
		/// <param name="applyShowHelp">Whether the show help flag is read from the resources.</param>
		private void ApplyHelp(ComponentResourceManager resources, Control control, string name, bool applyShowHelp) {
			_hlpProvider.SetHelpKeyword(control, resources.GetString(name + ".HelpKeyword"));
			_hlpProvider.SetHelpNavigator(control, (HelpNavigator)resources.GetObject(name + ".HelpNavigator"));
			_hlpProvider.SetHelpString(control, resources.GetString(name + ".HelpString"));
			if (applyShowHelp)
				_hlpProvider.SetShowHelp(control, (bool)resources.GetObject(name + ".ShowHelp"));
		}
	}
}
