using DevExpress.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.Utils;
using DevExpress.XtraGrid.Views.Grid;
using System;
using System.Collections.Generic;
using System.Text;
using DevExpress.XtraEditors.Repository;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraBars;
using System.ComponentModel;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using Shared.UI;
using netDxf.Header;
using DevExpress.XtraNavBar;
using AlvoZo.NET;
using AlvoZo.Shared;
using DevExpress.XtraGrid.Selection;

namespace AlvoZo.UI.Tools.Panorama
{
	partial class PanoramaForm : TemplateToolControl
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PanoramaForm));
            this._gridImages = new DevExpress.XtraGrid.GridControl();
            this._gvImages = new DevExpress.XtraGrid.Views.Grid.GridView();
            this._colPanoramaId = new DevExpress.XtraGrid.Columns.GridColumn();
            this._colTimestamp = new DevExpress.XtraGrid.Columns.GridColumn();
            this._colRoute = new DevExpress.XtraGrid.Columns.GridColumn();
            this._colFilename = new DevExpress.XtraGrid.Columns.GridColumn();
            this._grpCurrent = new DevExpress.XtraEditors.GroupControl();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.label9 = new DevExpress.XtraEditors.LabelControl();
            this.label6 = new DevExpress.XtraEditors.LabelControl();
            this._textFilename = new DevExpress.XtraEditors.TextEdit();
            this._textTimestamp = new DevExpress.XtraEditors.TextEdit();
            this.label8 = new DevExpress.XtraEditors.LabelControl();
            this._textIndex = new DevExpress.XtraEditors.TextEdit();
            this._grpMarkers = new DevExpress.XtraEditors.GroupControl();
            this._tloMarkers = new System.Windows.Forms.TableLayoutPanel();
            this._checkShowTooltip = new DevExpress.XtraEditors.ToggleSwitch();
            this.label1 = new DevExpress.XtraEditors.LabelControl();
            this._udMarkerRadius = new DevExpress.XtraEditors.SpinEdit();
            this.label3 = new DevExpress.XtraEditors.LabelControl();
            this._udMarkerOffset = new DevExpress.XtraEditors.SpinEdit();
            this.label5 = new DevExpress.XtraEditors.LabelControl();
            this.label26 = new DevExpress.XtraEditors.LabelControl();
            this.label4 = new DevExpress.XtraEditors.LabelControl();
            this.label2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
            this._radioCircleMarker = new DevExpress.XtraEditors.CheckEdit();
            this._radioSphereMarker = new DevExpress.XtraEditors.CheckEdit();
            this.tableLayoutPanel6 = new System.Windows.Forms.TableLayoutPanel();
            this._ceMarkerColor = new DevExpress.XtraEditors.ColorPickEdit();
            this._ceInactiveMarkerColor = new DevExpress.XtraEditors.ColorPickEdit();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this._checkMarkersVisible = new DevExpress.XtraEditors.ToggleSwitch();
            this._grpDisplay = new DevExpress.XtraEditors.GroupControl();
            this._ctrlDisplayTabs = new DevExpress.XtraTab.XtraTabControl();
            this._tabImage = new DevExpress.XtraTab.XtraTabPage();
            this.pictureEdit1 = new DevExpress.XtraEditors.PictureEdit();
            this._trackContrast = new DevExpress.XtraEditors.TrackBarControl();
            this.pictureEdit3 = new DevExpress.XtraEditors.PictureEdit();
            this._trackBrightness = new DevExpress.XtraEditors.TrackBarControl();
            this.pictureEdit2 = new DevExpress.XtraEditors.PictureEdit();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this._btnApply = new DevExpress.XtraEditors.SimpleButton();
            this._btnReset = new DevExpress.XtraEditors.SimpleButton();
            this._trackSharpness = new DevExpress.XtraEditors.TrackBarControl();
            this._tabOrientation = new DevExpress.XtraTab.XtraTabPage();
            this._pbYawPitchRoll = new System.Windows.Forms.PictureBox();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.label7 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this._udYaw = new DevExpress.XtraEditors.SpinEdit();
            this._udPitch = new DevExpress.XtraEditors.SpinEdit();
            this._udRoll = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this._tabObfuscate = new DevExpress.XtraTab.XtraTabPage();
            this._btnObfuscate = new DevExpress.XtraEditors.SimpleButton();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this._radioForegroundPoints = new DevExpress.XtraEditors.CheckEdit();
            this._radioForegroundImage = new DevExpress.XtraEditors.CheckEdit();
            this.label10 = new DevExpress.XtraEditors.LabelControl();
            this._ctrlTabs = new DevExpress.XtraTab.XtraTabControl();
            this._tabDisplay = new DevExpress.XtraTab.XtraTabPage();
            this._tabImages = new DevExpress.XtraTab.XtraTabPage();
            this.standaloneBarDockControl1 = new DevExpress.XtraBars.StandaloneBarDockControl();
            this._tabExtraImages = new DevExpress.XtraTab.XtraTabPage();
            this._gridExtraImages = new DevExpress.XtraGrid.GridControl();
            this._gvExtraImages = new DevExpress.XtraGrid.Views.Grid.GridView();
            this._colId = new DevExpress.XtraGrid.Columns.GridColumn();
            this._colCaption = new DevExpress.XtraGrid.Columns.GridColumn();
            this.standaloneBarDockControl2 = new DevExpress.XtraBars.StandaloneBarDockControl();
            this._barPanorama = new DevExpress.XtraBars.Bar();
            this._barBtnFind = new DevExpress.XtraBars.BarButtonItem();
            this._barBtnGroup = new DevExpress.XtraBars.BarButtonItem();
            this._pmPanorama = new DevExpress.XtraBars.PopupMenu(this.components);
            this._barLblPanorama = new DevExpress.XtraBars.BarStaticItem();
            this._barBtnNavigate = new DevExpress.XtraBars.BarButtonItem();
            this._barBtnExport = new DevExpress.XtraBars.BarButtonItem();
            this._barExtra = new DevExpress.XtraBars.Bar();
            this._barBtnExtraImport = new DevExpress.XtraBars.BarButtonItem();
            this._barBtnExtraRemove = new DevExpress.XtraBars.BarButtonItem();
            this._barBtnExtraFind = new DevExpress.XtraBars.BarButtonItem();
            this._pmExtra = new DevExpress.XtraBars.PopupMenu(this.components);
            this._barBtnEdit = new DevExpress.XtraBars.BarButtonItem();
            this._pnlContent.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._mgrBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._gridImages)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._gvImages)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._grpCurrent)).BeginInit();
            this._grpCurrent.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._textFilename.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._textTimestamp.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._textIndex.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._grpMarkers)).BeginInit();
            this._grpMarkers.SuspendLayout();
            this._tloMarkers.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._checkShowTooltip.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._udMarkerRadius.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._udMarkerOffset.Properties)).BeginInit();
            this.tableLayoutPanel5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._radioCircleMarker.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._radioSphereMarker.Properties)).BeginInit();
            this.tableLayoutPanel6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._ceMarkerColor.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._ceInactiveMarkerColor.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._checkMarkersVisible.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._grpDisplay)).BeginInit();
            this._grpDisplay.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._ctrlDisplayTabs)).BeginInit();
            this._ctrlDisplayTabs.SuspendLayout();
            this._tabImage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._trackContrast)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._trackContrast.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._trackBrightness)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._trackBrightness.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit2.Properties)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._trackSharpness)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._trackSharpness.Properties)).BeginInit();
            this._tabOrientation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._pbYawPitchRoll)).BeginInit();
            this.tableLayoutPanel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._udYaw.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._udPitch.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._udRoll.Properties)).BeginInit();
            this._tabObfuscate.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._radioForegroundPoints.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._radioForegroundImage.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._ctrlTabs)).BeginInit();
            this._ctrlTabs.SuspendLayout();
            this._tabDisplay.SuspendLayout();
            this._tabImages.SuspendLayout();
            this._tabExtraImages.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._gridExtraImages)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._gvExtraImages)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._pmPanorama)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._pmExtra)).BeginInit();
            this.SuspendLayout();
            // 
            // _hlpProvider
            // 
            resources.ApplyResources(this._hlpProvider, "_hlpProvider");
            // 
            // _pnlContent
            // 
            resources.ApplyResources(this._pnlContent, "_pnlContent");
            this._pnlContent.Controls.Add(this._ctrlTabs);
            this._hlpProvider.SetHelpKeyword(this._pnlContent, resources.GetString("_pnlContent.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._pnlContent, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_pnlContent.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._pnlContent, resources.GetString("_pnlContent.HelpString"));
            this._hlpProvider.SetShowHelp(this._pnlContent, ((bool)(resources.GetObject("_pnlContent.ShowHelp"))));
            // 
            // _barStatus
            // 
            this._barStatus.OptionsBar.AllowQuickCustomization = false;
            this._barStatus.OptionsBar.DisableClose = true;
            this._barStatus.OptionsBar.DisableCustomization = true;
            this._barStatus.OptionsBar.DrawDragBorder = false;
            this._barStatus.OptionsBar.UseWholeRow = true;
            resources.ApplyResources(this._barStatus, "_barStatus");
            // 
            // _barBtnPreferences
            // 
            resources.ApplyResources(this._barBtnPreferences, "_barBtnPreferences");
            this._barBtnPreferences.CategoryGuid = new System.Guid("56e13fe7-7ac6-4074-aef1-b837e5dc2ede");
            this._barBtnPreferences.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
            // 
            // _mgrBar
            // 
            this._mgrBar.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this._barPanorama,
            this._barExtra});
            this._mgrBar.Categories.AddRange(new DevExpress.XtraBars.BarManagerCategory[] {
            ((DevExpress.XtraBars.BarManagerCategory)(resources.GetObject("_mgrBar.Categories"))),
            ((DevExpress.XtraBars.BarManagerCategory)(resources.GetObject("_mgrBar.Categories1"))),
            ((DevExpress.XtraBars.BarManagerCategory)(resources.GetObject("_mgrBar.Categories2"))),
            ((DevExpress.XtraBars.BarManagerCategory)(resources.GetObject("_mgrBar.Categories3")))});
            this._mgrBar.DockControls.Add(this.standaloneBarDockControl1);
            this._mgrBar.DockControls.Add(this.standaloneBarDockControl2);
            this._mgrBar.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this._barBtnFind,
            this._barLblPanorama,
            this._barBtnNavigate,
            this._barBtnExport,
            this._barBtnExtraImport,
            this._barBtnExtraRemove,
            this._barBtnExtraFind,
            this._barBtnEdit,
            this._barBtnGroup});
            this._mgrBar.MaxItemId = 10;
            // 
            // _gridImages
            // 
            resources.ApplyResources(this._gridImages, "_gridImages");
            this._gridImages.Cursor = System.Windows.Forms.Cursors.Default;
            this._gridImages.EmbeddedNavigator.AccessibleDescription = resources.GetString("_gridImages.EmbeddedNavigator.AccessibleDescription");
            this._gridImages.EmbeddedNavigator.AccessibleName = resources.GetString("_gridImages.EmbeddedNavigator.AccessibleName");
            this._gridImages.EmbeddedNavigator.AllowHtmlTextInToolTip = ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("_gridImages.EmbeddedNavigator.AllowHtmlTextInToolTip")));
            this._gridImages.EmbeddedNavigator.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("_gridImages.EmbeddedNavigator.Anchor")));
            this._gridImages.EmbeddedNavigator.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("_gridImages.EmbeddedNavigator.BackgroundImage")));
            this._gridImages.EmbeddedNavigator.BackgroundImageLayout = ((System.Windows.Forms.ImageLayout)(resources.GetObject("_gridImages.EmbeddedNavigator.BackgroundImageLayout")));
            this._gridImages.EmbeddedNavigator.Buttons.Append.Hint = resources.GetString("_gridImages.EmbeddedNavigator.Buttons.Append.Hint");
            this._gridImages.EmbeddedNavigator.Buttons.Append.Visible = false;
            this._gridImages.EmbeddedNavigator.Buttons.CancelEdit.Hint = resources.GetString("_gridImages.EmbeddedNavigator.Buttons.CancelEdit.Hint");
            this._gridImages.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this._gridImages.EmbeddedNavigator.Buttons.Edit.Hint = resources.GetString("_gridImages.EmbeddedNavigator.Buttons.Edit.Hint");
            this._gridImages.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this._gridImages.EmbeddedNavigator.Buttons.EndEdit.Hint = resources.GetString("_gridImages.EmbeddedNavigator.Buttons.EndEdit.Hint");
            this._gridImages.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this._gridImages.EmbeddedNavigator.Buttons.Remove.Hint = resources.GetString("_gridImages.EmbeddedNavigator.Buttons.Remove.Hint");
            this._gridImages.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this._gridImages.EmbeddedNavigator.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("_gridImages.EmbeddedNavigator.ImeMode")));
            this._gridImages.EmbeddedNavigator.MaximumSize = ((System.Drawing.Size)(resources.GetObject("_gridImages.EmbeddedNavigator.MaximumSize")));
            this._gridImages.EmbeddedNavigator.TextLocation = ((DevExpress.XtraEditors.NavigatorButtonsTextLocation)(resources.GetObject("_gridImages.EmbeddedNavigator.TextLocation")));
            this._gridImages.EmbeddedNavigator.ToolTip = resources.GetString("_gridImages.EmbeddedNavigator.ToolTip");
            this._gridImages.EmbeddedNavigator.ToolTipIconType = ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("_gridImages.EmbeddedNavigator.ToolTipIconType")));
            this._gridImages.EmbeddedNavigator.ToolTipTitle = resources.GetString("_gridImages.EmbeddedNavigator.ToolTipTitle");
            this._hlpProvider.SetHelpKeyword(this._gridImages, resources.GetString("_gridImages.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._gridImages, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_gridImages.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._gridImages, resources.GetString("_gridImages.HelpString"));
            this._gridImages.MainView = this._gvImages;
            this._gridImages.Name = "_gridImages";
            this._hlpProvider.SetShowHelp(this._gridImages, ((bool)(resources.GetObject("_gridImages.ShowHelp"))));
            this._gridImages.UseEmbeddedNavigator = true;
            this._gridImages.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this._gvImages});
            // 
            // _gvImages
            // 
            resources.ApplyResources(this._gvImages, "_gvImages");
            this._gvImages.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this._colPanoramaId,
            this._colTimestamp,
            this._colRoute,
            this._colFilename});
            this._gvImages.GridControl = this._gridImages;
            this._gvImages.Name = "_gvImages";
            this._gvImages.OptionsBehavior.Editable = false;
            this._gvImages.OptionsBehavior.ReadOnly = true;
            this._gvImages.OptionsCustomization.AllowColumnMoving = false;
            this._gvImages.OptionsCustomization.AllowFilter = false;
            this._gvImages.OptionsCustomization.AllowGroup = false;
            this._gvImages.OptionsCustomization.AllowQuickHideColumns = false;
            this._gvImages.OptionsMenu.EnableColumnMenu = false;
            this._gvImages.OptionsMenu.EnableFooterMenu = false;
            this._gvImages.OptionsMenu.EnableGroupPanelMenu = false;
            this._gvImages.OptionsSelection.EnableAppearanceFocusedCell = false;
            this._gvImages.OptionsView.ShowGroupPanel = false;
            this._gvImages.RowCellClick += new DevExpress.XtraGrid.Views.Grid.RowCellClickEventHandler(this.OnDataGridRowCellClick);
            this._gvImages.DoubleClick += new System.EventHandler(this.OnDataGridDoubleClick);
            this._gvImages.CustomUnboundColumnData += new DevExpress.XtraGrid.Views.Base.CustomColumnDataEventHandler(this.OnDataGridCustomUnboundColumnData);
            this._gvImages.Layout += new System.EventHandler(this.OnDataGridLayout);
            // 
            // _colPanoramaId
            // 
            resources.ApplyResources(this._colPanoramaId, "_colPanoramaId");
            this._colPanoramaId.FieldName = "Original.Id";
            this._colPanoramaId.UnboundType = DevExpress.Data.UnboundColumnType.String;
            this._colPanoramaId.Name = "_colPanoramaId";
            this._colPanoramaId.OptionsColumn.AllowEdit = false;
            this._colPanoramaId.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this._colPanoramaId.OptionsColumn.AllowMove = false;
            this._colPanoramaId.OptionsColumn.AllowShowHide = false;
            this._colPanoramaId.OptionsColumn.ReadOnly = true;
            this._colPanoramaId.OptionsFilter.AllowAutoFilter = false;
            this._colPanoramaId.OptionsFilter.AllowFilter = false;
            // 
            // _colTimestamp
            // 
            resources.ApplyResources(this._colTimestamp, "_colTimestamp");
            this._colTimestamp.FieldName = "TimestampUtc";
            this._colTimestamp.UnboundType = DevExpress.Data.UnboundColumnType.String;
            this._colTimestamp.Name = "_colTimestamp";
            this._colTimestamp.OptionsColumn.AllowEdit = false;
            this._colTimestamp.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this._colTimestamp.OptionsColumn.AllowMove = false;
            this._colTimestamp.OptionsColumn.AllowShowHide = false;
            this._colTimestamp.OptionsColumn.ReadOnly = true;
            this._colTimestamp.OptionsFilter.AllowAutoFilter = false;
            this._colTimestamp.OptionsFilter.AllowFilter = false;
            // 
            // _colRoute
            // 
            resources.ApplyResources(this._colRoute, "_colRoute");
            this._colRoute.FieldName = "Original.Route.Name";
            this._colRoute.UnboundType = DevExpress.Data.UnboundColumnType.String;
            this._colRoute.Name = "_colRoute";
            this._colRoute.OptionsColumn.AllowEdit = false;
            this._colRoute.OptionsColumn.AllowMove = false;
            this._colRoute.OptionsColumn.AllowShowHide = false;
            this._colRoute.OptionsColumn.ReadOnly = true;
            this._colRoute.OptionsFilter.AllowAutoFilter = false;
            this._colRoute.OptionsFilter.AllowFilter = false;
            // 
            // _colFilename
            // 
            resources.ApplyResources(this._colFilename, "_colFilename");
            this._colFilename.FieldName = "Original.Filename";
            this._colFilename.UnboundType = DevExpress.Data.UnboundColumnType.String;
            this._colFilename.Name = "_colFilename";
            this._colFilename.OptionsColumn.AllowEdit = false;
            this._colFilename.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this._colFilename.OptionsColumn.AllowMove = false;
            this._colFilename.OptionsColumn.AllowShowHide = false;
            this._colFilename.OptionsColumn.ReadOnly = true;
            this._colFilename.OptionsFilter.AllowAutoFilter = false;
            this._colFilename.OptionsFilter.AllowFilter = false;
            // 
            // _grpCurrent
            // 
            resources.ApplyResources(this._grpCurrent, "_grpCurrent");
            this._grpCurrent.Controls.Add(this.tableLayoutPanel3);
            this._hlpProvider.SetHelpKeyword(this._grpCurrent, resources.GetString("_grpCurrent.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._grpCurrent, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_grpCurrent.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._grpCurrent, resources.GetString("_grpCurrent.HelpString"));
            this._grpCurrent.Name = "_grpCurrent";
            this._hlpProvider.SetShowHelp(this._grpCurrent, ((bool)(resources.GetObject("_grpCurrent.ShowHelp"))));
            // 
            // tableLayoutPanel3
            // 
            resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
            this.tableLayoutPanel3.Controls.Add(this.label9, 0, 2);
            this.tableLayoutPanel3.Controls.Add(this.label6, 0, 1);
            this.tableLayoutPanel3.Controls.Add(this._textFilename, 1, 1);
            this.tableLayoutPanel3.Controls.Add(this._textTimestamp, 1, 2);
            this.tableLayoutPanel3.Controls.Add(this.label8, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this._textIndex, 1, 0);
            this._hlpProvider.SetHelpKeyword(this.tableLayoutPanel3, resources.GetString("tableLayoutPanel3.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this.tableLayoutPanel3, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("tableLayoutPanel3.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this.tableLayoutPanel3, resources.GetString("tableLayoutPanel3.HelpString"));
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this._hlpProvider.SetShowHelp(this.tableLayoutPanel3, ((bool)(resources.GetObject("tableLayoutPanel3.ShowHelp"))));
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Appearance.DisabledImage = ((System.Drawing.Image)(resources.GetObject("label9.Appearance.DisabledImage")));
            this.label9.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("label9.Appearance.Font")));
            this.label9.Appearance.FontSizeDelta = ((int)(resources.GetObject("label9.Appearance.FontSizeDelta")));
            this.label9.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("label9.Appearance.FontStyleDelta")));
            this.label9.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("label9.Appearance.GradientMode")));
            this.label9.Appearance.HoverImage = ((System.Drawing.Image)(resources.GetObject("label9.Appearance.HoverImage")));
            this.label9.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("label9.Appearance.Image")));
            this.label9.Appearance.PressedImage = ((System.Drawing.Image)(resources.GetObject("label9.Appearance.PressedImage")));
            this._hlpProvider.SetHelpKeyword(this.label9, resources.GetString("label9.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this.label9, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label9.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this.label9, resources.GetString("label9.HelpString"));
            this.label9.Name = "label9";
            this._hlpProvider.SetShowHelp(this.label9, ((bool)(resources.GetObject("label9.ShowHelp"))));
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Appearance.DisabledImage = ((System.Drawing.Image)(resources.GetObject("label6.Appearance.DisabledImage")));
            this.label6.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("label6.Appearance.Font")));
            this.label6.Appearance.FontSizeDelta = ((int)(resources.GetObject("label6.Appearance.FontSizeDelta")));
            this.label6.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("label6.Appearance.FontStyleDelta")));
            this.label6.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("label6.Appearance.GradientMode")));
            this.label6.Appearance.HoverImage = ((System.Drawing.Image)(resources.GetObject("label6.Appearance.HoverImage")));
            this.label6.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("label6.Appearance.Image")));
            this.label6.Appearance.PressedImage = ((System.Drawing.Image)(resources.GetObject("label6.Appearance.PressedImage")));
            this._hlpProvider.SetHelpKeyword(this.label6, resources.GetString("label6.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this.label6, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label6.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this.label6, resources.GetString("label6.HelpString"));
            this.label6.Name = "label6";
            this._hlpProvider.SetShowHelp(this.label6, ((bool)(resources.GetObject("label6.ShowHelp"))));
            // 
            // _textFilename
            // 
            resources.ApplyResources(this._textFilename, "_textFilename");
            this._hlpProvider.SetHelpKeyword(this._textFilename, resources.GetString("_textFilename.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._textFilename, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_textFilename.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._textFilename, resources.GetString("_textFilename.HelpString"));
            this._textFilename.Name = "_textFilename";
            this._textFilename.Properties.AccessibleDescription = resources.GetString("_textFilename.Properties.AccessibleDescription");
            this._textFilename.Properties.AccessibleName = resources.GetString("_textFilename.Properties.AccessibleName");
            this._textFilename.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("_textFilename.Properties.Appearance.Font")));
            this._textFilename.Properties.Appearance.FontSizeDelta = ((int)(resources.GetObject("_textFilename.Properties.Appearance.FontSizeDelta")));
            this._textFilename.Properties.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("_textFilename.Properties.Appearance.FontStyleDelta")));
            this._textFilename.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("_textFilename.Properties.Appearance.GradientMode")));
            this._textFilename.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("_textFilename.Properties.Appearance.Image")));
            this._textFilename.Properties.Appearance.Options.UseFont = true;
            this._textFilename.Properties.AutoHeight = ((bool)(resources.GetObject("_textFilename.Properties.AutoHeight")));
            this._textFilename.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this._textFilename.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("_textFilename.Properties.Mask.AutoComplete")));
            this._textFilename.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("_textFilename.Properties.Mask.BeepOnError")));
            this._textFilename.Properties.Mask.EditMask = resources.GetString("_textFilename.Properties.Mask.EditMask");
            this._textFilename.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("_textFilename.Properties.Mask.IgnoreMaskBlank")));
            this._textFilename.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("_textFilename.Properties.Mask.MaskType")));
            this._textFilename.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("_textFilename.Properties.Mask.PlaceHolder")));
            this._textFilename.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("_textFilename.Properties.Mask.SaveLiteral")));
            this._textFilename.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("_textFilename.Properties.Mask.ShowPlaceHolders")));
            this._textFilename.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("_textFilename.Properties.Mask.UseMaskAsDisplayFormat")));
            this._textFilename.Properties.NullValuePrompt = resources.GetString("_textFilename.Properties.NullValuePrompt");
            this._textFilename.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("_textFilename.Properties.NullValuePromptShowForEmptyValue")));
            this._textFilename.Properties.ReadOnly = true;
            this._hlpProvider.SetShowHelp(this._textFilename, ((bool)(resources.GetObject("_textFilename.ShowHelp"))));
            // 
            // _textTimestamp
            // 
            resources.ApplyResources(this._textTimestamp, "_textTimestamp");
            this._hlpProvider.SetHelpKeyword(this._textTimestamp, resources.GetString("_textTimestamp.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._textTimestamp, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_textTimestamp.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._textTimestamp, resources.GetString("_textTimestamp.HelpString"));
            this._textTimestamp.Name = "_textTimestamp";
            this._textTimestamp.Properties.AccessibleDescription = resources.GetString("_textTimestamp.Properties.AccessibleDescription");
            this._textTimestamp.Properties.AccessibleName = resources.GetString("_textTimestamp.Properties.AccessibleName");
            this._textTimestamp.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("_textTimestamp.Properties.Appearance.Font")));
            this._textTimestamp.Properties.Appearance.FontSizeDelta = ((int)(resources.GetObject("_textTimestamp.Properties.Appearance.FontSizeDelta")));
            this._textTimestamp.Properties.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("_textTimestamp.Properties.Appearance.FontStyleDelta")));
            this._textTimestamp.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("_textTimestamp.Properties.Appearance.GradientMode")));
            this._textTimestamp.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("_textTimestamp.Properties.Appearance.Image")));
            this._textTimestamp.Properties.Appearance.Options.UseFont = true;
            this._textTimestamp.Properties.AutoHeight = ((bool)(resources.GetObject("_textTimestamp.Properties.AutoHeight")));
            this._textTimestamp.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this._textTimestamp.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("_textTimestamp.Properties.Mask.AutoComplete")));
            this._textTimestamp.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("_textTimestamp.Properties.Mask.BeepOnError")));
            this._textTimestamp.Properties.Mask.EditMask = resources.GetString("_textTimestamp.Properties.Mask.EditMask");
            this._textTimestamp.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("_textTimestamp.Properties.Mask.IgnoreMaskBlank")));
            this._textTimestamp.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("_textTimestamp.Properties.Mask.MaskType")));
            this._textTimestamp.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("_textTimestamp.Properties.Mask.PlaceHolder")));
            this._textTimestamp.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("_textTimestamp.Properties.Mask.SaveLiteral")));
            this._textTimestamp.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("_textTimestamp.Properties.Mask.ShowPlaceHolders")));
            this._textTimestamp.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("_textTimestamp.Properties.Mask.UseMaskAsDisplayFormat")));
            this._textTimestamp.Properties.NullValuePrompt = resources.GetString("_textTimestamp.Properties.NullValuePrompt");
            this._textTimestamp.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("_textTimestamp.Properties.NullValuePromptShowForEmptyValue")));
            this._textTimestamp.Properties.ReadOnly = true;
            this._hlpProvider.SetShowHelp(this._textTimestamp, ((bool)(resources.GetObject("_textTimestamp.ShowHelp"))));
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Appearance.DisabledImage = ((System.Drawing.Image)(resources.GetObject("label8.Appearance.DisabledImage")));
            this.label8.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("label8.Appearance.Font")));
            this.label8.Appearance.FontSizeDelta = ((int)(resources.GetObject("label8.Appearance.FontSizeDelta")));
            this.label8.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("label8.Appearance.FontStyleDelta")));
            this.label8.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("label8.Appearance.GradientMode")));
            this.label8.Appearance.HoverImage = ((System.Drawing.Image)(resources.GetObject("label8.Appearance.HoverImage")));
            this.label8.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("label8.Appearance.Image")));
            this.label8.Appearance.PressedImage = ((System.Drawing.Image)(resources.GetObject("label8.Appearance.PressedImage")));
            this._hlpProvider.SetHelpKeyword(this.label8, resources.GetString("label8.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this.label8, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label8.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this.label8, resources.GetString("label8.HelpString"));
            this.label8.Name = "label8";
            this._hlpProvider.SetShowHelp(this.label8, ((bool)(resources.GetObject("label8.ShowHelp"))));
            // 
            // _textIndex
            // 
            resources.ApplyResources(this._textIndex, "_textIndex");
            this._hlpProvider.SetHelpKeyword(this._textIndex, resources.GetString("_textIndex.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._textIndex, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_textIndex.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._textIndex, resources.GetString("_textIndex.HelpString"));
            this._textIndex.Name = "_textIndex";
            this._textIndex.Properties.AccessibleDescription = resources.GetString("_textIndex.Properties.AccessibleDescription");
            this._textIndex.Properties.AccessibleName = resources.GetString("_textIndex.Properties.AccessibleName");
            this._textIndex.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("_textIndex.Properties.Appearance.Font")));
            this._textIndex.Properties.Appearance.FontSizeDelta = ((int)(resources.GetObject("_textIndex.Properties.Appearance.FontSizeDelta")));
            this._textIndex.Properties.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("_textIndex.Properties.Appearance.FontStyleDelta")));
            this._textIndex.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("_textIndex.Properties.Appearance.GradientMode")));
            this._textIndex.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("_textIndex.Properties.Appearance.Image")));
            this._textIndex.Properties.Appearance.Options.UseFont = true;
            this._textIndex.Properties.AutoHeight = ((bool)(resources.GetObject("_textIndex.Properties.AutoHeight")));
            this._textIndex.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this._textIndex.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("_textIndex.Properties.Mask.AutoComplete")));
            this._textIndex.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("_textIndex.Properties.Mask.BeepOnError")));
            this._textIndex.Properties.Mask.EditMask = resources.GetString("_textIndex.Properties.Mask.EditMask");
            this._textIndex.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("_textIndex.Properties.Mask.IgnoreMaskBlank")));
            this._textIndex.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("_textIndex.Properties.Mask.MaskType")));
            this._textIndex.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("_textIndex.Properties.Mask.PlaceHolder")));
            this._textIndex.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("_textIndex.Properties.Mask.SaveLiteral")));
            this._textIndex.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("_textIndex.Properties.Mask.ShowPlaceHolders")));
            this._textIndex.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("_textIndex.Properties.Mask.UseMaskAsDisplayFormat")));
            this._textIndex.Properties.NullValuePrompt = resources.GetString("_textIndex.Properties.NullValuePrompt");
            this._textIndex.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("_textIndex.Properties.NullValuePromptShowForEmptyValue")));
            this._textIndex.Properties.ReadOnly = true;
            this._hlpProvider.SetShowHelp(this._textIndex, ((bool)(resources.GetObject("_textIndex.ShowHelp"))));
            // 
            // _grpMarkers
            // 
            resources.ApplyResources(this._grpMarkers, "_grpMarkers");
            this._grpMarkers.Controls.Add(this._tloMarkers);
            this._grpMarkers.Controls.Add(this._checkMarkersVisible);
            this._hlpProvider.SetHelpKeyword(this._grpMarkers, resources.GetString("_grpMarkers.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._grpMarkers, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_grpMarkers.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._grpMarkers, resources.GetString("_grpMarkers.HelpString"));
            this._grpMarkers.Name = "_grpMarkers";
            this._hlpProvider.SetShowHelp(this._grpMarkers, ((bool)(resources.GetObject("_grpMarkers.ShowHelp"))));
            // 
            // _tloMarkers
            // 
            resources.ApplyResources(this._tloMarkers, "_tloMarkers");
            this._tloMarkers.Controls.Add(this._checkShowTooltip, 1, 3);
            this._tloMarkers.Controls.Add(this.label1, 0, 0);
            this._tloMarkers.Controls.Add(this._udMarkerRadius, 1, 1);
            this._tloMarkers.Controls.Add(this.label3, 0, 1);
            this._tloMarkers.Controls.Add(this._udMarkerOffset, 1, 0);
            this._tloMarkers.Controls.Add(this.label5, 0, 2);
            this._tloMarkers.Controls.Add(this.label26, 0, 3);
            this._tloMarkers.Controls.Add(this.label4, 2, 1);
            this._tloMarkers.Controls.Add(this.label2, 2, 0);
            this._tloMarkers.Controls.Add(this.labelControl4, 0, 4);
            this._tloMarkers.Controls.Add(this.tableLayoutPanel5, 1, 4);
            this.InitializeComponentPart2();
            this.InitializeComponentPart3();
            this.InitializeComponentPart4();
		}
	}
}
