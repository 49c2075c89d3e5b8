using AlvoZo.UI.Controls;
namespace AlvoZo.UI.Tools.TerrainLevel;

using AppResx = AlvoZo.Properties.Resources;

partial class TerrainLevelToolPropertiesForm
{
    private System.ComponentModel.IContainer? components = null;

    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TerrainLevelToolPropertiesForm));
        label1 = new DevExpress.XtraEditors.LabelControl();
        label2 = new DevExpress.XtraEditors.LabelControl();
        label3 = new DevExpress.XtraEditors.LabelControl();
        _ceColor = new DevExpress.XtraEditors.ColorPickEdit();
        _udMarkerSize = new DevExpress.XtraEditors.SpinEdit();
        tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
        _ctrlCustomizer = new AlvoZo.UI.Controls.MeasurementCategoryCustomizer();
        ((System.ComponentModel.ISupportInitialize)(_ceColor.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(_udMarkerSize.Properties)).BeginInit();
        tableLayoutPanel1.SuspendLayout();
        SuspendLayout();
        // 
        // _lblDescription
        // 
        resources.ApplyResources(_lblDescription, "_lblDescription");
        _lblDescription.Appearance.DisabledImage = (System.Drawing.Image)resources.GetObject("_lblDescription.Appearance.DisabledImage");
        _lblDescription.Appearance.Font = (System.Drawing.Font)resources.GetObject("_lblDescription.Appearance.Font");
        _lblDescription.Appearance.FontSizeDelta = (int)resources.GetObject("_lblDescription.Appearance.FontSizeDelta");
        _lblDescription.Appearance.FontStyleDelta = (System.Drawing.FontStyle)resources.GetObject("_lblDescription.Appearance.FontStyleDelta");
        _lblDescription.Appearance.GradientMode = (System.Drawing.Drawing2D.LinearGradientMode)resources.GetObject("_lblDescription.Appearance.GradientMode");
        _lblDescription.Appearance.HoverImage = (System.Drawing.Image)resources.GetObject("_lblDescription.Appearance.HoverImage");
        _lblDescription.Appearance.Image = (System.Drawing.Image)resources.GetObject("_lblDescription.Appearance.Image");
        _lblDescription.Appearance.PressedImage = (System.Drawing.Image)resources.GetObject("_lblDescription.Appearance.PressedImage");
        _hlpProvider.SetHelpKeyword(_lblDescription, resources.GetString("_lblDescription.HelpKeyword"));
        _hlpProvider.SetHelpNavigator(_lblDescription, (System.Windows.Forms.HelpNavigator)resources.GetObject("_lblDescription.HelpNavigator"));
        _hlpProvider.SetHelpString(_lblDescription, resources.GetString("_lblDescription.HelpString"));
        _hlpProvider.SetShowHelp(_lblDescription, (bool)resources.GetObject("_lblDescription.ShowHelp"));
        // 
        // _lblTitle
        // 
        resources.ApplyResources(_lblTitle, "_lblTitle");
        _lblTitle.Appearance.DisabledImage = (System.Drawing.Image)resources.GetObject("_lblTitle.Appearance.DisabledImage");
        _lblTitle.Appearance.Font = (System.Drawing.Font)resources.GetObject("_lblTitle.Appearance.Font");
        _lblTitle.Appearance.FontSizeDelta = (int)resources.GetObject("_lblTitle.Appearance.FontSizeDelta");
        _lblTitle.Appearance.FontStyleDelta = (System.Drawing.FontStyle)resources.GetObject("_lblTitle.Appearance.FontStyleDelta");
        _lblTitle.Appearance.GradientMode = (System.Drawing.Drawing2D.LinearGradientMode)resources.GetObject("_lblTitle.Appearance.GradientMode");
        _lblTitle.Appearance.HoverImage = (System.Drawing.Image)resources.GetObject("_lblTitle.Appearance.HoverImage");
        _lblTitle.Appearance.Image = (System.Drawing.Image)resources.GetObject("_lblTitle.Appearance.Image");
        _lblTitle.Appearance.PressedImage = (System.Drawing.Image)resources.GetObject("_lblTitle.Appearance.PressedImage");
        _hlpProvider.SetHelpKeyword(_lblTitle, resources.GetString("_lblTitle.HelpKeyword"));
        _hlpProvider.SetHelpNavigator(_lblTitle, (System.Windows.Forms.HelpNavigator)resources.GetObject("_lblTitle.HelpNavigator"));
        _hlpProvider.SetHelpString(_lblTitle, resources.GetString("_lblTitle.HelpString"));
        _hlpProvider.SetShowHelp(_lblTitle, (bool)resources.GetObject("_lblTitle.ShowHelp"));
        // 
        // _hlpProvider
        // 
        resources.ApplyResources(_hlpProvider, "_hlpProvider");
        // 
        // label1
        // 
        resources.ApplyResources(label1, "label1");
        label1.Appearance.DisabledImage = (System.Drawing.Image)resources.GetObject("label1.Appearance.DisabledImage");
        label1.Appearance.Font = (System.Drawing.Font)resources.GetObject("label1.Appearance.Font");
        label1.Appearance.FontSizeDelta = (int)resources.GetObject("label1.Appearance.FontSizeDelta");
        label1.Appearance.FontStyleDelta = (System.Drawing.FontStyle)resources.GetObject("label1.Appearance.FontStyleDelta");
        label1.Appearance.GradientMode = (System.Drawing.Drawing2D.LinearGradientMode)resources.GetObject("label1.Appearance.GradientMode");
        label1.Appearance.HoverImage = (System.Drawing.Image)resources.GetObject("label1.Appearance.HoverImage");
        label1.Appearance.Image = (System.Drawing.Image)resources.GetObject("label1.Appearance.Image");
        label1.Appearance.PressedImage = (System.Drawing.Image)resources.GetObject("label1.Appearance.PressedImage");
        _hlpProvider.SetHelpKeyword(label1, resources.GetString("label1.HelpKeyword"));
        _hlpProvider.SetHelpNavigator(label1, (System.Windows.Forms.HelpNavigator)resources.GetObject("label1.HelpNavigator"));
        _hlpProvider.SetHelpString(label1, resources.GetString("label1.HelpString"));
        label1.Name = "label1";
        _hlpProvider.SetShowHelp(label1, (bool)resources.GetObject("label1.ShowHelp"));
        // 
        // label2
        // 
        resources.ApplyResources(label2, "label2");
        label2.Appearance.DisabledImage = (System.Drawing.Image)resources.GetObject("label2.Appearance.DisabledImage");
        label2.Appearance.Font = (System.Drawing.Font)resources.GetObject("label2.Appearance.Font");
        label2.Appearance.FontSizeDelta = (int)resources.GetObject("label2.Appearance.FontSizeDelta");
        label2.Appearance.FontStyleDelta = (System.Drawing.FontStyle)resources.GetObject("label2.Appearance.FontStyleDelta");
        label2.Appearance.GradientMode = (System.Drawing.Drawing2D.LinearGradientMode)resources.GetObject("label2.Appearance.GradientMode");
        label2.Appearance.HoverImage = (System.Drawing.Image)resources.GetObject("label2.Appearance.HoverImage");
        label2.Appearance.Image = (System.Drawing.Image)resources.GetObject("label2.Appearance.Image");
        label2.Appearance.PressedImage = (System.Drawing.Image)resources.GetObject("label2.Appearance.PressedImage");
        _hlpProvider.SetHelpKeyword(label2, resources.GetString("label2.HelpKeyword"));
        _hlpProvider.SetHelpNavigator(label2, (System.Windows.Forms.HelpNavigator)resources.GetObject("label2.HelpNavigator"));
        _hlpProvider.SetHelpString(label2, resources.GetString("label2.HelpString"));
        label2.Name = "label2";
        _hlpProvider.SetShowHelp(label2, (bool)resources.GetObject("label2.ShowHelp"));
        // 
        // label3
        // 
        resources.ApplyResources(label3, "label3");
        _hlpProvider.SetHelpKeyword(label3, resources.GetString("label3.HelpKeyword"));
        _hlpProvider.SetHelpNavigator(label3, (System.Windows.Forms.HelpNavigator)resources.GetObject("label3.HelpNavigator"));
        _hlpProvider.SetHelpString(label3, resources.GetString("label3.HelpString"));
        label3.Name = "label3";
        _hlpProvider.SetShowHelp(label3, (bool)resources.GetObject("label3.ShowHelp"));
        // 
        // _ceColor
        // 
        resources.ApplyResources(_ceColor, "_ceColor");
        tableLayoutPanel1.SetColumnSpan(_ceColor, 2);
        _hlpProvider.SetHelpKeyword(_ceColor, resources.GetString("_ceColor.HelpKeyword"));
        _hlpProvider.SetHelpNavigator(_ceColor, (System.Windows.Forms.HelpNavigator)resources.GetObject("_ceColor.HelpNavigator"));
        _hlpProvider.SetHelpString(_ceColor, resources.GetString("_ceColor.HelpString"));
        _ceColor.Name = "_ceColor";
        _ceColor.Properties.AccessibleDescription = resources.GetString("_ceColor.Properties.AccessibleDescription");
        _ceColor.Properties.AccessibleName = resources.GetString("_ceColor.Properties.AccessibleName");
        _ceColor.Properties.AutoHeight = (bool)resources.GetObject("_ceColor.Properties.AutoHeight");
        _ceColor.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton((DevExpress.XtraEditors.Controls.ButtonPredefines)resources.GetObject("_ceColor.Properties.Buttons")) });
        _ceColor.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
        _ceColor.Properties.Mask.AutoComplete = (DevExpress.XtraEditors.Mask.AutoCompleteType)resources.GetObject("_ceColor.Properties.Mask.AutoComplete");
        _ceColor.Properties.Mask.BeepOnError = (bool)resources.GetObject("_ceColor.Properties.Mask.BeepOnError");
        _ceColor.Properties.Mask.EditMask = resources.GetString("_ceColor.Properties.Mask.EditMask");
        _ceColor.Properties.Mask.IgnoreMaskBlank = (bool)resources.GetObject("_ceColor.Properties.Mask.IgnoreMaskBlank");
        _ceColor.Properties.Mask.MaskType = (DevExpress.XtraEditors.Mask.MaskType)resources.GetObject("_ceColor.Properties.Mask.MaskType");
        _ceColor.Properties.Mask.PlaceHolder = (char)resources.GetObject("_ceColor.Properties.Mask.PlaceHolder");
        _ceColor.Properties.Mask.SaveLiteral = (bool)resources.GetObject("_ceColor.Properties.Mask.SaveLiteral");
        _ceColor.Properties.Mask.ShowPlaceHolders = (bool)resources.GetObject("_ceColor.Properties.Mask.ShowPlaceHolders");
        _ceColor.Properties.Mask.UseMaskAsDisplayFormat = (bool)resources.GetObject("_ceColor.Properties.Mask.UseMaskAsDisplayFormat");
        _ceColor.Properties.NullValuePrompt = resources.GetString("_ceColor.Properties.NullValuePrompt");
        _ceColor.Properties.NullValuePromptShowForEmptyValue = (bool)resources.GetObject("_ceColor.Properties.NullValuePromptShowForEmptyValue");
        _hlpProvider.SetShowHelp(_ceColor, (bool)resources.GetObject("_ceColor.ShowHelp"));
        _ceColor.EditValueChanged += OnColorChanged;
        // 
        // _udMarkerSize
        // 
        resources.ApplyResources(_udMarkerSize, "_udMarkerSize");
        _hlpProvider.SetHelpKeyword(_udMarkerSize, resources.GetString("_udMarkerSize.HelpKeyword"));
        _hlpProvider.SetHelpNavigator(_udMarkerSize, (System.Windows.Forms.HelpNavigator)resources.GetObject("_udMarkerSize.HelpNavigator"));
        _hlpProvider.SetHelpString(_udMarkerSize, resources.GetString("_udMarkerSize.HelpString"));
        _udMarkerSize.Name = "_udMarkerSize";
        _udMarkerSize.Properties.AccessibleDescription = resources.GetString("_udMarkerSize.Properties.AccessibleDescription");
        _udMarkerSize.Properties.AccessibleName = resources.GetString("_udMarkerSize.Properties.AccessibleName");
        _udMarkerSize.Properties.AutoHeight = (bool)resources.GetObject("_udMarkerSize.Properties.AutoHeight");
        _udMarkerSize.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton((DevExpress.XtraEditors.Controls.ButtonPredefines)resources.GetObject("_udMarkerSize.Properties.Buttons")) });
        _udMarkerSize.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Default;
        _udMarkerSize.Properties.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
        _udMarkerSize.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
        _udMarkerSize.Properties.Mask.AutoComplete = (DevExpress.XtraEditors.Mask.AutoCompleteType)resources.GetObject("_udMarkerSize.Properties.Mask.AutoComplete");
        _udMarkerSize.Properties.Mask.BeepOnError = (bool)resources.GetObject("_udMarkerSize.Properties.Mask.BeepOnError");
        _udMarkerSize.Properties.Mask.EditMask = resources.GetString("_udMarkerSize.Properties.Mask.EditMask");
        _udMarkerSize.Properties.Mask.IgnoreMaskBlank = (bool)resources.GetObject("_udMarkerSize.Properties.Mask.IgnoreMaskBlank");
        _udMarkerSize.Properties.Mask.MaskType = (DevExpress.XtraEditors.Mask.MaskType)resources.GetObject("_udMarkerSize.Properties.Mask.MaskType");
        _udMarkerSize.Properties.Mask.PlaceHolder = (char)resources.GetObject("_udMarkerSize.Properties.Mask.PlaceHolder");
        _udMarkerSize.Properties.Mask.SaveLiteral = (bool)resources.GetObject("_udMarkerSize.Properties.Mask.SaveLiteral");
        _udMarkerSize.Properties.Mask.ShowPlaceHolders = (bool)resources.GetObject("_udMarkerSize.Properties.Mask.ShowPlaceHolders");
        _udMarkerSize.Properties.Mask.UseMaskAsDisplayFormat = (bool)resources.GetObject("_udMarkerSize.Properties.Mask.UseMaskAsDisplayFormat");
        _udMarkerSize.Properties.MaxValue = new decimal(new int[] { 1, 0, 0, 65536 });
        _udMarkerSize.Properties.MinValue = new decimal(new int[] { 1, 0, 0, 65536 });
        _udMarkerSize.Properties.NullValuePrompt = resources.GetString("_udMarkerSize.Properties.NullValuePrompt");
        _udMarkerSize.Properties.NullValuePromptShowForEmptyValue = (bool)resources.GetObject("_udMarkerSize.Properties.NullValuePromptShowForEmptyValue");
        _hlpProvider.SetShowHelp(_udMarkerSize, (bool)resources.GetObject("_udMarkerSize.ShowHelp"));
        _udMarkerSize.ValueChanged += OnMarkerSizeValueChanged;
        // 
        // tableLayoutPanel1
        // 
        resources.ApplyResources(tableLayoutPanel1, "tableLayoutPanel1");
        tableLayoutPanel1.Controls.Add(_ceColor, 1, 1);
        tableLayoutPanel1.Controls.Add(_udMarkerSize, 1, 0);
        tableLayoutPanel1.Controls.Add(label1, 0, 1);
        tableLayoutPanel1.Controls.Add(label3, 2, 0);
        tableLayoutPanel1.Controls.Add(label2, 0, 0);
        _hlpProvider.SetHelpKeyword(tableLayoutPanel1, resources.GetString("tableLayoutPanel1.HelpKeyword"));
        _hlpProvider.SetHelpNavigator(tableLayoutPanel1, (System.Windows.Forms.HelpNavigator)resources.GetObject("tableLayoutPanel1.HelpNavigator"));
        _hlpProvider.SetHelpString(tableLayoutPanel1, resources.GetString("tableLayoutPanel1.HelpString"));
        tableLayoutPanel1.Name = "tableLayoutPanel1";
        _hlpProvider.SetShowHelp(tableLayoutPanel1, (bool)resources.GetObject("tableLayoutPanel1.ShowHelp"));
        // 
        // _ctrlCustomizer
        // 
        resources.ApplyResources(_ctrlCustomizer, "_ctrlCustomizer");
        _hlpProvider.SetHelpKeyword(_ctrlCustomizer, resources.GetString("_ctrlCustomizer.HelpKeyword"));
        _hlpProvider.SetHelpNavigator(_ctrlCustomizer, (System.Windows.Forms.HelpNavigator)resources.GetObject("_ctrlCustomizer.HelpNavigator"));
        _hlpProvider.SetHelpString(_ctrlCustomizer, resources.GetString("_ctrlCustomizer.HelpString"));
        _ctrlCustomizer.MeasurementCategory = null;
        _ctrlCustomizer.Name = "_ctrlCustomizer";
        _hlpProvider.SetShowHelp(_ctrlCustomizer, (bool)resources.GetObject("_ctrlCustomizer.ShowHelp"));
        _ctrlCustomizer.SettingsChanged += OnMeasurementSettingsChanged;
        // 
        // TerrainLevelToolPropertiesForm
        // 
        resources.ApplyResources(this, "$this");
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
        Controls.Add(_ctrlCustomizer);
        Controls.Add(tableLayoutPanel1);
        _hlpProvider.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
        _hlpProvider.SetHelpNavigator(this, (System.Windows.Forms.HelpNavigator)resources.GetObject("$this.HelpNavigator"));
        _hlpProvider.SetHelpString(this, resources.GetString("$this.HelpString"));
        Name = "TerrainLevelToolPropertiesForm";
        _hlpProvider.SetShowHelp(this, (bool)resources.GetObject("$this.ShowHelp"));
        FormClosing += OnClosing;
        Load += OnLoad;
        Controls.SetChildIndex(tableLayoutPanel1, 0);
        Controls.SetChildIndex(_ctrlCustomizer, 0);
        ((System.ComponentModel.ISupportInitialize)(_ceColor.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(_udMarkerSize.Properties)).EndInit();
        tableLayoutPanel1.ResumeLayout(false);
        tableLayoutPanel1.PerformLayout();
        ResumeLayout(false);
    }

    private DevExpress.XtraEditors.LabelControl label1;
    private DevExpress.XtraEditors.LabelControl label2;
    private DevExpress.XtraEditors.LabelControl label3;
    private DevExpress.XtraEditors.ColorPickEdit _ceColor;
    private DevExpress.XtraEditors.SpinEdit _udMarkerSize;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
    private MeasurementCategoryCustomizer _ctrlCustomizer;
}
