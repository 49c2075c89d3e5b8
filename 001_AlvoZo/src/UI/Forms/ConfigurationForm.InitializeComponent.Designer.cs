using DotSpatial.Projections;
using Shared.Assembly;
using Shared.LicenseClient;
using Shared.ProxyClient;
using Shared.UI.Forms;
using SharpMap;
using SharpMap.Renderer.Tiles;
using SharpMap.Styles;
using SharpMap.Tiles;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;
using SharpMap.Data;
using SharpMap.Data.Providers;
using SharpMap.Layers;

namespace AlvoZo.UI.Forms
	{
	public partial class ConfigurationForm : TemplateDialogForm
		{
		#region Windows Forms Designer generated code


		/// <summary>
		/// Creates the dialog's controls and applies their text, masks and help settings from the
		/// form's resources. Setup continues in InitializeComponentPart2 to Part7, which run last
		/// and in that order. DebuggerStepThrough makes the debugger step over this method.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough()]
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConfigurationForm));
			this.label13 = new DevExpress.XtraEditors.LabelControl();
			this.label14 = new DevExpress.XtraEditors.LabelControl();
			this.label15 = new DevExpress.XtraEditors.LabelControl();
			this._textNextPanoramaShortcut = new DevExpress.XtraEditors.TextEdit();
			this._textPreviousPanoramaShortcut = new DevExpress.XtraEditors.TextEdit();
			this._textExitPanoramaShortcut = new DevExpress.XtraEditors.TextEdit();
			this.label16 = new DevExpress.XtraEditors.LabelControl();
			this.label17 = new DevExpress.XtraEditors.LabelControl();
			this.label18 = new DevExpress.XtraEditors.LabelControl();
			this._textStartFlashMeasurementShortcut = new DevExpress.XtraEditors.TextEdit();
			this.label21 = new DevExpress.XtraEditors.LabelControl();
			this._comboFlashMeasurementType = new DevExpress.XtraEditors.ComboBoxEdit();
			this.label20 = new DevExpress.XtraEditors.LabelControl();
			this.label8 = new DevExpress.XtraEditors.LabelControl();
			this._textRepeatMeasurementShortcut = new DevExpress.XtraEditors.TextEdit();
			this.label1 = new DevExpress.XtraEditors.LabelControl();
			this._textStartMeasurementShortcut = new DevExpress.XtraEditors.TextEdit();
			this.label4 = new DevExpress.XtraEditors.LabelControl();
			this._comboMeasurementType = new DevExpress.XtraEditors.ComboBoxEdit();
			this.label6 = new DevExpress.XtraEditors.LabelControl();
			this.label7 = new DevExpress.XtraEditors.LabelControl();
			this._textRepeatObjectShortcut = new DevExpress.XtraEditors.TextEdit();
			this.label19 = new DevExpress.XtraEditors.LabelControl();
			this.label2 = new DevExpress.XtraEditors.LabelControl();
			this._textCreateObjectShortcut = new DevExpress.XtraEditors.TextEdit();
			this.label3 = new DevExpress.XtraEditors.LabelControl();
			this._comboObjectType = new DevExpress.XtraEditors.ComboBoxEdit();
			this.label5 = new DevExpress.XtraEditors.LabelControl();
			this._comboObjectPosition = new DevExpress.XtraEditors.ComboBoxEdit();
			this.label9 = new DevExpress.XtraEditors.LabelControl();
			this.label10 = new DevExpress.XtraEditors.LabelControl();
			this.at = new DevExpress.XtraEditors.LabelControl();
			this.label12 = new DevExpress.XtraEditors.LabelControl();
			this.label11 = new DevExpress.XtraEditors.LabelControl();
			this._textScreenshotShortcut = new DevExpress.XtraEditors.TextEdit();
			this.label22 = new DevExpress.XtraEditors.LabelControl();
			this._ctrlTabs = new DevExpress.XtraTab.XtraTabControl();
			this._tabShortcuts = new DevExpress.XtraTab.XtraTabPage();
			this.tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
			this._textRepeatFeatureShortcut = new DevExpress.XtraEditors.TextEdit();
			this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
			this._comboFeatureType = new DevExpress.XtraEditors.ComboBoxEdit();
			this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl25 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl26 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl27 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl28 = new DevExpress.XtraEditors.LabelControl();
			this._textCreateFeatureShortcut = new DevExpress.XtraEditors.TextEdit();
			this.labelControl29 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl45 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl46 = new DevExpress.XtraEditors.LabelControl();
			this._textRefreshVectorDataShortcut = new DevExpress.XtraEditors.TextEdit();
			this._tabAssociations = new DevExpress.XtraTab.XtraTabPage();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this._btnAssociateProjects = new DevExpress.XtraEditors.SimpleButton();
			this._lblProjectsStatus = new DevExpress.XtraEditors.LabelControl();
			this.label27 = new DevExpress.XtraEditors.LabelControl();
			this.label23 = new DevExpress.XtraEditors.LabelControl();
			this._btnAssociationUrl = new DevExpress.XtraEditors.SimpleButton();
			this._lblUrlStatus = new DevExpress.XtraEditors.LabelControl();
			this.label24 = new DevExpress.XtraEditors.LabelControl();
			this.label25 = new DevExpress.XtraEditors.LabelControl();
			this._lblProject = new DevExpress.XtraEditors.LabelControl();
			this._lblProjectFiletypeInfo = new DevExpress.XtraEditors.LabelControl();
			this._lblProjectFiletypesStatusInfo = new DevExpress.XtraEditors.LabelControl();
			this._lblModelsStatus = new DevExpress.XtraEditors.LabelControl();
			this._btnAssociateModels = new DevExpress.XtraEditors.SimpleButton();
			this.labelControl30 = new DevExpress.XtraEditors.LabelControl();
			this.label26 = new DevExpress.XtraEditors.LabelControl();
			this._lblAdminWarning = new DevExpress.XtraEditors.LabelControl();
			this._pbWarning = new System.Windows.Forms.PictureBox();
			this._tabConfirmations = new DevExpress.XtraTab.XtraTabPage();
			this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
			this._checkShowVersionHintsOnStartup = new DevExpress.XtraEditors.CheckEdit();
			this.labelControl44 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl42 = new DevExpress.XtraEditors.LabelControl();
			this._checkShowProjectHints = new DevExpress.XtraEditors.CheckEdit();
			this.labelControl41 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl40 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl39 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl38 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
			this._checkShowTipsOnStartup = new DevExpress.XtraEditors.CheckEdit();
			this.labelControl14 = new DevExpress.XtraEditors.LabelControl();
			this._checkShowScreenshotConfirmation = new DevExpress.XtraEditors.CheckEdit();
			this.labelControl37 = new DevExpress.XtraEditors.LabelControl();
			this._checkShowMapExportConfirmation = new DevExpress.XtraEditors.CheckEdit();
			this._tabDisplay = new DevExpress.XtraTab.XtraTabPage();
			this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
			this.tableLayoutPanel6 = new System.Windows.Forms.TableLayoutPanel();
			this.labelControl11 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl13 = new DevExpress.XtraEditors.LabelControl();
			this._trackAntialiasing = new DevExpress.XtraEditors.TrackBarControl();
			this.labelControl12 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl10 = new DevExpress.XtraEditors.LabelControl();
			this._cpeBackground = new DevExpress.XtraEditors.ColorPickEdit();
			this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
			this._checkShowSky = new DevExpress.XtraEditors.CheckEdit();
			this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
			this._gallerySkins = new DevExpress.XtraBars.Ribbon.GalleryControl();
			this.galleryControlClient1 = new DevExpress.XtraBars.Ribbon.GalleryControlClient();
			this.labelControl23 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl24 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl31 = new DevExpress.XtraEditors.LabelControl();
			this._checkLargeMenuesAndToolbars = new DevExpress.XtraEditors.CheckEdit();
			this._checkAllowToolbarCustomization = new DevExpress.XtraEditors.CheckEdit();
			this.labelControl43 = new DevExpress.XtraEditors.LabelControl();
			this._comboSky = new DevExpress.XtraEditors.ComboBoxEdit();
			this._tabMisc = new DevExpress.XtraTab.XtraTabPage();
			this.tableLayoutPanel10 = new System.Windows.Forms.TableLayoutPanel();
			this._checkExclusiveDatabaseAccess = new DevExpress.XtraEditors.CheckEdit();
			this.labelControl36 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl35 = new DevExpress.XtraEditors.LabelControl();
			this._checkDisableOnlineTest = new DevExpress.XtraEditors.CheckEdit();
			this.labelControl34 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl33 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl32 = new DevExpress.XtraEditors.LabelControl();
			this._checkFocus3dOnMouseOver = new DevExpress.XtraEditors.CheckEdit();
			this._checkInternetAccess = new DevExpress.XtraEditors.CheckEdit();
			this.labelControl15 = new DevExpress.XtraEditors.LabelControl();
			this._checkBackupProjects = new DevExpress.XtraEditors.CheckEdit();
			this.labelControl16 = new DevExpress.XtraEditors.LabelControl();
			this._checkMultipleInstances = new DevExpress.XtraEditors.CheckEdit();
			this.labelControl17 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl18 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl19 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl20 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl21 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl22 = new DevExpress.XtraEditors.LabelControl();
			this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
			this._checkPointCaptureNearCursor = new DevExpress.XtraEditors.CheckEdit();
			this._checkPointCaptureNearCamera = new DevExpress.XtraEditors.CheckEdit();
			this._checkPointCaptureInterpolated = new DevExpress.XtraEditors.CheckEdit();
			this.galleryControlGallery1 = new DevExpress.XtraBars.Ribbon.Gallery.GalleryControlGallery();
			this._grpToolbars = new DevExpress.XtraEditors.GroupControl();
			((System.ComponentModel.ISupportInitialize)(this._textNextPanoramaShortcut.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._textPreviousPanoramaShortcut.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._textExitPanoramaShortcut.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._textStartFlashMeasurementShortcut.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._comboFlashMeasurementType.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._textRepeatMeasurementShortcut.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._textStartMeasurementShortcut.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._comboMeasurementType.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._textRepeatObjectShortcut.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._textCreateObjectShortcut.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._comboObjectType.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._comboObjectPosition.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._textScreenshotShortcut.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._ctrlTabs)).BeginInit();
			this._ctrlTabs.SuspendLayout();
			this._tabShortcuts.SuspendLayout();
			this.tableLayoutPanel5.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this._textRepeatFeatureShortcut.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._comboFeatureType.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._textCreateFeatureShortcut.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._textRefreshVectorDataShortcut.Properties)).BeginInit();
			this._tabAssociations.SuspendLayout();
			this.tableLayoutPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this._pbWarning)).BeginInit();
			this._tabConfirmations.SuspendLayout();
			this.tableLayoutPanel3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this._checkShowVersionHintsOnStartup.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._checkShowProjectHints.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._checkShowTipsOnStartup.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._checkShowScreenshotConfirmation.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._checkShowMapExportConfirmation.Properties)).BeginInit();
			this._tabDisplay.SuspendLayout();
			this.tableLayoutPanel4.SuspendLayout();
			this.tableLayoutPanel6.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this._trackAntialiasing)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._trackAntialiasing.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._cpeBackground.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._checkShowSky.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._gallerySkins)).BeginInit();
			this._gallerySkins.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this._checkLargeMenuesAndToolbars.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._checkAllowToolbarCustomization.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._comboSky.Properties)).BeginInit();
			this._tabMisc.SuspendLayout();
			this.tableLayoutPanel10.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this._checkExclusiveDatabaseAccess.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._checkDisableOnlineTest.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._checkFocus3dOnMouseOver.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._checkInternetAccess.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._checkBackupProjects.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._checkMultipleInstances.Properties)).BeginInit();
			this.tableLayoutPanel2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this._checkPointCaptureNearCursor.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._checkPointCaptureNearCamera.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._checkPointCaptureInterpolated.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._grpToolbars)).BeginInit();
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
			// label13
			//
			resources.ApplyResources(this.label13, "label13");
			this._hlpProvider.SetHelpKeyword(this.label13, resources.GetString("label13.HelpKeyword"));
			this._hlpProvider.SetHelpNavigator(this.label13, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label13.HelpNavigator"))));
			this._hlpProvider.SetHelpString(this.label13, resources.GetString("label13.HelpString"));
			this.label13.Name = "label13";
			this._hlpProvider.SetShowHelp(this.label13, ((bool)(resources.GetObject("label13.ShowHelp"))));
			//
			// label14
			//
			resources.ApplyResources(this.label14, "label14");
			this._hlpProvider.SetHelpKeyword(this.label14, resources.GetString("label14.HelpKeyword"));
			this._hlpProvider.SetHelpNavigator(this.label14, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label14.HelpNavigator"))));
			this._hlpProvider.SetHelpString(this.label14, resources.GetString("label14.HelpString"));
			this.label14.Name = "label14";
			this._hlpProvider.SetShowHelp(this.label14, ((bool)(resources.GetObject("label14.ShowHelp"))));
			//
			// label15
			//
			resources.ApplyResources(this.label15, "label15");
			this._hlpProvider.SetHelpKeyword(this.label15, resources.GetString("label15.HelpKeyword"));
			this._hlpProvider.SetHelpNavigator(this.label15, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label15.HelpNavigator"))));
			this._hlpProvider.SetHelpString(this.label15, resources.GetString("label15.HelpString"));
			this.label15.Name = "label15";
			this._hlpProvider.SetShowHelp(this.label15, ((bool)(resources.GetObject("label15.ShowHelp"))));
			//
			// _textNextPanoramaShortcut
			//
			resources.ApplyResources(this._textNextPanoramaShortcut, "_textNextPanoramaShortcut");
			this._hlpProvider.SetHelpKeyword(this._textNextPanoramaShortcut, resources.GetString("_textNextPanoramaShortcut.HelpKeyword"));
			this._hlpProvider.SetHelpNavigator(this._textNextPanoramaShortcut, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_textNextPanoramaShortcut.HelpNavigator"))));
			this._hlpProvider.SetHelpString(this._textNextPanoramaShortcut, resources.GetString("_textNextPanoramaShortcut.HelpString"));
			this._textNextPanoramaShortcut.Name = "_textNextPanoramaShortcut";
			this._textNextPanoramaShortcut.Properties.AccessibleDescription = resources.GetString("_textNextPanoramaShortcut.Properties.AccessibleDescription");
			this._textNextPanoramaShortcut.Properties.AccessibleName = resources.GetString("_textNextPanoramaShortcut.Properties.AccessibleName");
			this._textNextPanoramaShortcut.Properties.AutoHeight = ((bool)(resources.GetObject("_textNextPanoramaShortcut.Properties.AutoHeight")));
			this._textNextPanoramaShortcut.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("_textNextPanoramaShortcut.Properties.Mask.AutoComplete")));
			this._textNextPanoramaShortcut.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("_textNextPanoramaShortcut.Properties.Mask.BeepOnError")));
			this._textNextPanoramaShortcut.Properties.Mask.EditMask = resources.GetString("_textNextPanoramaShortcut.Properties.Mask.EditMask");
			this._textNextPanoramaShortcut.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("_textNextPanoramaShortcut.Properties.Mask.IgnoreMaskBlank")));
			this._textNextPanoramaShortcut.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("_textNextPanoramaShortcut.Properties.Mask.MaskType")));
			this._textNextPanoramaShortcut.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("_textNextPanoramaShortcut.Properties.Mask.PlaceHolder")));
			this._textNextPanoramaShortcut.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("_textNextPanoramaShortcut.Properties.Mask.SaveLiteral")));
			this._textNextPanoramaShortcut.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("_textNextPanoramaShortcut.Properties.Mask.ShowPlaceHolders")));
			this._textNextPanoramaShortcut.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("_textNextPanoramaShortcut.Properties.Mask.UseMaskAsDisplayFormat")));
			this._textNextPanoramaShortcut.Properties.NullValuePrompt = resources.GetString("_textNextPanoramaShortcut.Properties.NullValuePrompt");
			this._textNextPanoramaShortcut.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("_textNextPanoramaShortcut.Properties.NullValuePromptShowForEmptyValue")));
			this._hlpProvider.SetShowHelp(this._textNextPanoramaShortcut, ((bool)(resources.GetObject("_textNextPanoramaShortcut.ShowHelp"))));
			this._textNextPanoramaShortcut.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnShortcutKeyDown);
			//
			// _textPreviousPanoramaShortcut
			//
			resources.ApplyResources(this._textPreviousPanoramaShortcut, "_textPreviousPanoramaShortcut");
			this._hlpProvider.SetHelpKeyword(this._textPreviousPanoramaShortcut, resources.GetString("_textPreviousPanoramaShortcut.HelpKeyword"));
			this._hlpProvider.SetHelpNavigator(this._textPreviousPanoramaShortcut, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_textPreviousPanoramaShortcut.HelpNavigator"))));
			this._hlpProvider.SetHelpString(this._textPreviousPanoramaShortcut, resources.GetString("_textPreviousPanoramaShortcut.HelpString"));
			this._textPreviousPanoramaShortcut.Name = "_textPreviousPanoramaShortcut";
			this._textPreviousPanoramaShortcut.Properties.AccessibleDescription = resources.GetString("_textPreviousPanoramaShortcut.Properties.AccessibleDescription");
			this._textPreviousPanoramaShortcut.Properties.AccessibleName = resources.GetString("_textPreviousPanoramaShortcut.Properties.AccessibleName");
			this._textPreviousPanoramaShortcut.Properties.AutoHeight = ((bool)(resources.GetObject("_textPreviousPanoramaShortcut.Properties.AutoHeight")));
			this._textPreviousPanoramaShortcut.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("_textPreviousPanoramaShortcut.Properties.Mask.AutoComplete")));
			this._textPreviousPanoramaShortcut.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("_textPreviousPanoramaShortcut.Properties.Mask.BeepOnError")));
			this._textPreviousPanoramaShortcut.Properties.Mask.EditMask = resources.GetString("_textPreviousPanoramaShortcut.Properties.Mask.EditMask");
			this._textPreviousPanoramaShortcut.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("_textPreviousPanoramaShortcut.Properties.Mask.IgnoreMaskBlank")));
			this._textPreviousPanoramaShortcut.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("_textPreviousPanoramaShortcut.Properties.Mask.MaskType")));
			this._textPreviousPanoramaShortcut.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("_textPreviousPanoramaShortcut.Properties.Mask.PlaceHolder")));
			this._textPreviousPanoramaShortcut.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("_textPreviousPanoramaShortcut.Properties.Mask.SaveLiteral")));
			this._textPreviousPanoramaShortcut.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("_textPreviousPanoramaShortcut.Properties.Mask.ShowPlaceHolders")));
			this._textPreviousPanoramaShortcut.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("_textPreviousPanoramaShortcut.Properties.Mask.UseMaskAsDisplayFormat")));
			this._textPreviousPanoramaShortcut.Properties.NullValuePrompt = resources.GetString("_textPreviousPanoramaShortcut.Properties.NullValuePrompt");
			this._textPreviousPanoramaShortcut.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("_textPreviousPanoramaShortcut.Properties.NullValuePromptShowForEmptyValue")));
			this._hlpProvider.SetShowHelp(this._textPreviousPanoramaShortcut, ((bool)(resources.GetObject("_textPreviousPanoramaShortcut.ShowHelp"))));
			this._textPreviousPanoramaShortcut.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnShortcutKeyDown);
			//
			// _textExitPanoramaShortcut
			//
			resources.ApplyResources(this._textExitPanoramaShortcut, "_textExitPanoramaShortcut");
			this._hlpProvider.SetHelpKeyword(this._textExitPanoramaShortcut, resources.GetString("_textExitPanoramaShortcut.HelpKeyword"));
			this._hlpProvider.SetHelpNavigator(this._textExitPanoramaShortcut, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_textExitPanoramaShortcut.HelpNavigator"))));
			this._hlpProvider.SetHelpString(this._textExitPanoramaShortcut, resources.GetString("_textExitPanoramaShortcut.HelpString"));
			this._textExitPanoramaShortcut.Name = "_textExitPanoramaShortcut";
			this._textExitPanoramaShortcut.Properties.AccessibleDescription = resources.GetString("_textExitPanoramaShortcut.Properties.AccessibleDescription");
			this._textExitPanoramaShortcut.Properties.AccessibleName = resources.GetString("_textExitPanoramaShortcut.Properties.AccessibleName");
			this._textExitPanoramaShortcut.Properties.AutoHeight = ((bool)(resources.GetObject("_textExitPanoramaShortcut.Properties.AutoHeight")));
			this._textExitPanoramaShortcut.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("_textExitPanoramaShortcut.Properties.Mask.AutoComplete")));
			this._textExitPanoramaShortcut.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("_textExitPanoramaShortcut.Properties.Mask.BeepOnError")));
			this._textExitPanoramaShortcut.Properties.Mask.EditMask = resources.GetString("_textExitPanoramaShortcut.Properties.Mask.EditMask");
			this._textExitPanoramaShortcut.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("_textExitPanoramaShortcut.Properties.Mask.IgnoreMaskBlank")));
			this._textExitPanoramaShortcut.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("_textExitPanoramaShortcut.Properties.Mask.MaskType")));
			this._textExitPanoramaShortcut.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("_textExitPanoramaShortcut.Properties.Mask.PlaceHolder")));
			this._textExitPanoramaShortcut.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("_textExitPanoramaShortcut.Properties.Mask.SaveLiteral")));
			this._textExitPanoramaShortcut.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("_textExitPanoramaShortcut.Properties.Mask.ShowPlaceHolders")));
			this._textExitPanoramaShortcut.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("_textExitPanoramaShortcut.Properties.Mask.UseMaskAsDisplayFormat")));
			this._textExitPanoramaShortcut.Properties.NullValuePrompt = resources.GetString("_textExitPanoramaShortcut.Properties.NullValuePrompt");
			this._textExitPanoramaShortcut.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("_textExitPanoramaShortcut.Properties.NullValuePromptShowForEmptyValue")));
			this._hlpProvider.SetShowHelp(this._textExitPanoramaShortcut, ((bool)(resources.GetObject("_textExitPanoramaShortcut.ShowHelp"))));
			this._textExitPanoramaShortcut.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnShortcutKeyDown);
			//
			// label16
			//
			resources.ApplyResources(this.label16, "label16");
			this.label16.Appearance.DisabledImage = ((System.Drawing.Image)(resources.GetObject("label16.Appearance.DisabledImage")));
			this.label16.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("label16.Appearance.Font")));
			this.label16.Appearance.FontSizeDelta = ((int)(resources.GetObject("label16.Appearance.FontSizeDelta")));
			this.label16.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("label16.Appearance.FontStyleDelta")));
			this.label16.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("label16.Appearance.GradientMode")));
			this.label16.Appearance.HoverImage = ((System.Drawing.Image)(resources.GetObject("label16.Appearance.HoverImage")));
			this.label16.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("label16.Appearance.Image")));
			this.label16.Appearance.PressedImage = ((System.Drawing.Image)(resources.GetObject("label16.Appearance.PressedImage")));
			this._hlpProvider.SetHelpKeyword(this.label16, resources.GetString("label16.HelpKeyword"));
			this._hlpProvider.SetHelpNavigator(this.label16, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label16.HelpNavigator"))));
			this._hlpProvider.SetHelpString(this.label16, resources.GetString("label16.HelpString"));
			this.label16.Name = "label16";
			this._hlpProvider.SetShowHelp(this.label16, ((bool)(resources.GetObject("label16.ShowHelp"))));
			//
			// label17
			//
			resources.ApplyResources(this.label17, "label17");
			this.label17.Appearance.DisabledImage = ((System.Drawing.Image)(resources.GetObject("label17.Appearance.DisabledImage")));
			this.label17.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("label17.Appearance.Font")));
			this.label17.Appearance.FontSizeDelta = ((int)(resources.GetObject("label17.Appearance.FontSizeDelta")));
			this.label17.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("label17.Appearance.FontStyleDelta")));
			this.label17.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("label17.Appearance.GradientMode")));
			this.label17.Appearance.HoverImage = ((System.Drawing.Image)(resources.GetObject("label17.Appearance.HoverImage")));
			this.label17.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("label17.Appearance.Image")));
			this.label17.Appearance.PressedImage = ((System.Drawing.Image)(resources.GetObject("label17.Appearance.PressedImage")));
			this._hlpProvider.SetHelpKeyword(this.label17, resources.GetString("label17.HelpKeyword"));
			this._hlpProvider.SetHelpNavigator(this.label17, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label17.HelpNavigator"))));
			this._hlpProvider.SetHelpString(this.label17, resources.GetString("label17.HelpString"));
			this.label17.Name = "label17";
			this._hlpProvider.SetShowHelp(this.label17, ((bool)(resources.GetObject("label17.ShowHelp"))));
			//
			// label18
			//
			resources.ApplyResources(this.label18, "label18");
			this.label18.Appearance.DisabledImage = ((System.Drawing.Image)(resources.GetObject("label18.Appearance.DisabledImage")));
			this.label18.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("label18.Appearance.Font")));
			this.label18.Appearance.FontSizeDelta = ((int)(resources.GetObject("label18.Appearance.FontSizeDelta")));
			this.label18.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("label18.Appearance.FontStyleDelta")));
			this.label18.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("label18.Appearance.GradientMode")));
			this.label18.Appearance.HoverImage = ((System.Drawing.Image)(resources.GetObject("label18.Appearance.HoverImage")));
			this.label18.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("label18.Appearance.Image")));
			this.label18.Appearance.PressedImage = ((System.Drawing.Image)(resources.GetObject("label18.Appearance.PressedImage")));
			this._hlpProvider.SetHelpKeyword(this.label18, resources.GetString("label18.HelpKeyword"));
			this._hlpProvider.SetHelpNavigator(this.label18, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label18.HelpNavigator"))));
			this._hlpProvider.SetHelpString(this.label18, resources.GetString("label18.HelpString"));
			this.label18.Name = "label18";
			this._hlpProvider.SetShowHelp(this.label18, ((bool)(resources.GetObject("label18.ShowHelp"))));
			//
			// _textStartFlashMeasurementShortcut
			//
			resources.ApplyResources(this._textStartFlashMeasurementShortcut, "_textStartFlashMeasurementShortcut");
			this._hlpProvider.SetHelpKeyword(this._textStartFlashMeasurementShortcut, resources.GetString("_textStartFlashMeasurementShortcut.HelpKeyword"));
			this._hlpProvider.SetHelpNavigator(this._textStartFlashMeasurementShortcut, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_textStartFlashMeasurementShortcut.HelpNavigator"))));
			this._hlpProvider.SetHelpString(this._textStartFlashMeasurementShortcut, resources.GetString("_textStartFlashMeasurementShortcut.HelpString"));
			this._textStartFlashMeasurementShortcut.Name = "_textStartFlashMeasurementShortcut";
			this._textStartFlashMeasurementShortcut.Properties.AccessibleDescription = resources.GetString("_textStartFlashMeasurementShortcut.Properties.AccessibleDescription");
			this._textStartFlashMeasurementShortcut.Properties.AccessibleName = resources.GetString("_textStartFlashMeasurementShortcut.Properties.AccessibleName");
			this._textStartFlashMeasurementShortcut.Properties.AutoHeight = ((bool)(resources.GetObject("_textStartFlashMeasurementShortcut.Properties.AutoHeight")));
			this._textStartFlashMeasurementShortcut.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("_textStartFlashMeasurementShortcut.Properties.Mask.AutoComplete")));
			this._textStartFlashMeasurementShortcut.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("_textStartFlashMeasurementShortcut.Properties.Mask.BeepOnError")));
			this._textStartFlashMeasurementShortcut.Properties.Mask.EditMask = resources.GetString("_textStartFlashMeasurementShortcut.Properties.Mask.EditMask");
			this._textStartFlashMeasurementShortcut.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("_textStartFlashMeasurementShortcut.Properties.Mask.IgnoreMaskBlank")));
			this._textStartFlashMeasurementShortcut.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("_textStartFlashMeasurementShortcut.Properties.Mask.MaskType")));
			this._textStartFlashMeasurementShortcut.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("_textStartFlashMeasurementShortcut.Properties.Mask.PlaceHolder")));
			this._textStartFlashMeasurementShortcut.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("_textStartFlashMeasurementShortcut.Properties.Mask.SaveLiteral")));
			this._textStartFlashMeasurementShortcut.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("_textStartFlashMeasurementShortcut.Properties.Mask.ShowPlaceHolders")));
			this._textStartFlashMeasurementShortcut.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("_textStartFlashMeasurementShortcut.Properties.Mask.UseMaskAsDisplayFormat")));
			this._textStartFlashMeasurementShortcut.Properties.NullValuePrompt = resources.GetString("_textStartFlashMeasurementShortcut.Properties.NullValuePrompt");
			this._textStartFlashMeasurementShortcut.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("_textStartFlashMeasurementShortcut.Properties.NullValuePromptShowForEmptyValue")));
			this._hlpProvider.SetShowHelp(this._textStartFlashMeasurementShortcut, ((bool)(resources.GetObject("_textStartFlashMeasurementShortcut.ShowHelp"))));
			this._textStartFlashMeasurementShortcut.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnShortcutKeyDown);
			//
			// label21
			//
			resources.ApplyResources(this.label21, "label21");
			this._hlpProvider.SetHelpKeyword(this.label21, resources.GetString("label21.HelpKeyword"));
			this._hlpProvider.SetHelpNavigator(this.label21, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label21.HelpNavigator"))));
			this._hlpProvider.SetHelpString(this.label21, resources.GetString("label21.HelpString"));
			this.label21.Name = "label21";
			this._hlpProvider.SetShowHelp(this.label21, ((bool)(resources.GetObject("label21.ShowHelp"))));
			//
			// _comboFlashMeasurementType
			//
			resources.ApplyResources(this._comboFlashMeasurementType, "_comboFlashMeasurementType");
			this._hlpProvider.SetHelpKeyword(this._comboFlashMeasurementType, resources.GetString("_comboFlashMeasurementType.HelpKeyword"));
			this._hlpProvider.SetHelpNavigator(this._comboFlashMeasurementType, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_comboFlashMeasurementType.HelpNavigator"))));
			this._hlpProvider.SetHelpString(this._comboFlashMeasurementType, resources.GetString("_comboFlashMeasurementType.HelpString"));
			this._comboFlashMeasurementType.Name = "_comboFlashMeasurementType";
			this._comboFlashMeasurementType.Properties.AccessibleDescription = resources.GetString("_comboFlashMeasurementType.Properties.AccessibleDescription");
			this._comboFlashMeasurementType.Properties.AccessibleName = resources.GetString("_comboFlashMeasurementType.Properties.AccessibleName");
			this._comboFlashMeasurementType.Properties.AutoHeight = ((bool)(resources.GetObject("_comboFlashMeasurementType.Properties.AutoHeight")));
			this._comboFlashMeasurementType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
					new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("_comboFlashMeasurementType.Properties.Buttons")))) });
			this._comboFlashMeasurementType.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.True;
			this._comboFlashMeasurementType.Properties.NullValuePrompt = resources.GetString("_comboFlashMeasurementType.Properties.NullValuePrompt");
			this._comboFlashMeasurementType.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("_comboFlashMeasurementType.Properties.NullValuePromptShowForEmptyValue")));
			this._comboFlashMeasurementType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this._hlpProvider.SetShowHelp(this._comboFlashMeasurementType, ((bool)(resources.GetObject("_comboFlashMeasurementType.ShowHelp"))));
			//
			// label20
			//
			resources.ApplyResources(this.label20, "label20");
			this.label20.Appearance.DisabledImage = ((System.Drawing.Image)(resources.GetObject("label20.Appearance.DisabledImage")));
			this.label20.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("label20.Appearance.Font")));
			this.label20.Appearance.FontSizeDelta = ((int)(resources.GetObject("label20.Appearance.FontSizeDelta")));
			this.label20.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("label20.Appearance.FontStyleDelta")));
			this.InitializeComponentPart2();
			this.InitializeComponentPart3();
			this.InitializeComponentPart4();
			this.InitializeComponentPart5();
			this.InitializeComponentPart6();
			this.InitializeComponentPart7();
		}

		#endregion
	}
}
