using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

using Shared.UI;
using Shared.LicenseClient;
using Shared.UpdateClient;

namespace AlvoZo.UI.Forms
{
    public partial class AlvoZoForm : XtraForm, IUpdateListener
    {
        #region Designer

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void InitializeComponentPart4()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AlvoZoForm));
            // 
            // _barMenuHelp
            // 
            this._barMenuHelp.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnHelp),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnUpdates, true),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnFeedback),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnDebugMode, true),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnDebugInfo),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnChangelog, true),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnLicense),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnInfo, true)});
            this._barMenuHelp.MenuAppearance.HeaderItemAppearance.FontSizeDelta = ((int)(resources.GetObject("_barMenuHelp.MenuAppearance.HeaderItemAppearance.FontSizeDelta")));
            this._barMenuHelp.MenuAppearance.HeaderItemAppearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("_barMenuHelp.MenuAppearance.HeaderItemAppearance.FontStyleDelta")));
            this._barMenuHelp.MenuAppearance.HeaderItemAppearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("_barMenuHelp.MenuAppearance.HeaderItemAppearance.GradientMode")));
            this._barMenuHelp.MenuAppearance.HeaderItemAppearance.Image = ((System.Drawing.Image)(resources.GetObject("_barMenuHelp.MenuAppearance.HeaderItemAppearance.Image")));
            this._barMenuHelp.Name = "_barMenuHelp";
            this._barMenuHelp.Popup += new EventHandler(OnHelpMenuPopup);
            // 
            // _barBtnHelp
            // 
            resources.ApplyResources(this._barBtnHelp, "_barBtnHelp");
            this._barBtnHelp.CategoryGuid = new System.Guid("417821cc-8691-437e-81b2-bd66470a5ddd");
            this._barBtnHelp.Glyph = ((System.Drawing.Image)(resources.GetObject("_barBtnHelp.Glyph")));
            this._barBtnHelp.Id = 58;
            this._barBtnHelp.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("_barBtnHelp.LargeGlyph")));
            this._barBtnHelp.Name = "_barBtnHelp";
            this._barBtnHelp.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(OnHelpBtnClick);
            // 
            // _barBtnUpdates
            // 
            resources.ApplyResources(this._barBtnUpdates, "_barBtnUpdates");
            this._barBtnUpdates.CategoryGuid = new System.Guid("417821cc-8691-437e-81b2-bd66470a5ddd");
            this._barBtnUpdates.Glyph = ((System.Drawing.Image)(resources.GetObject("_barBtnUpdates.Glyph")));
            this._barBtnUpdates.Id = 60;
            this._barBtnUpdates.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("_barBtnUpdates.LargeGlyph")));
            this._barBtnUpdates.Name = "_barBtnUpdates";
            this._barBtnUpdates.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(OnUpdateBtnClick);
            // 
            // _barBtnFeedback
            // 
            resources.ApplyResources(this._barBtnFeedback, "_barBtnFeedback");
            this._barBtnFeedback.CategoryGuid = new System.Guid("417821cc-8691-437e-81b2-bd66470a5ddd");
            this._barBtnFeedback.Glyph = ((System.Drawing.Image)(resources.GetObject("_barBtnFeedback.Glyph")));
            this._barBtnFeedback.Id = 61;
            this._barBtnFeedback.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("_barBtnFeedback.LargeGlyph")));
            this._barBtnFeedback.Name = "_barBtnFeedback";
            this._barBtnFeedback.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(OnFeedbackBtnClick);
            // 
            // _barBtnDebugMode
            // 
            resources.ApplyResources(this._barBtnDebugMode, "_barBtnDebugMode");
            this._barBtnDebugMode.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this._barBtnDebugMode.CategoryGuid = new System.Guid("417821cc-8691-437e-81b2-bd66470a5ddd");
            this._barBtnDebugMode.Glyph = global::AlvoZo.Properties.Resources.imgDebug16;
            this._barBtnDebugMode.Id = 162;
            this._barBtnDebugMode.LargeGlyph = global::AlvoZo.Properties.Resources.imgDebug32;
            this._barBtnDebugMode.Name = "_barBtnDebugMode";
            this._barBtnDebugMode.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(OnDebugModeBtnClick);
            // 
            // _barBtnDebugInfo
            // 
            resources.ApplyResources(this._barBtnDebugInfo, "_barBtnDebugInfo");
            this._barBtnDebugInfo.CategoryGuid = new System.Guid("417821cc-8691-437e-81b2-bd66470a5ddd");
            this._barBtnDebugInfo.Glyph = global::AlvoZo.Properties.Resources.imgDebugView16;
            this._barBtnDebugInfo.Id = 155;
            this._barBtnDebugInfo.LargeGlyph = global::AlvoZo.Properties.Resources.imgDebugView32;
            this._barBtnDebugInfo.Name = "_barBtnDebugInfo";
            this._barBtnDebugInfo.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(OnDebugInfoBtnClick);
            // 
            // _barBtnChangelog
            // 
            resources.ApplyResources(this._barBtnChangelog, "_barBtnChangelog");
            this._barBtnChangelog.CategoryGuid = new System.Guid("417821cc-8691-437e-81b2-bd66470a5ddd");
            this._barBtnChangelog.Glyph = ((System.Drawing.Image)(resources.GetObject("_barBtnChangelog.Glyph")));
            this._barBtnChangelog.Id = 62;
            this._barBtnChangelog.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("_barBtnChangelog.LargeGlyph")));
            this._barBtnChangelog.Name = "_barBtnChangelog";
            this._barBtnChangelog.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(OnChangelogBtnClick);
            // 
            // _barBtnLicense
            // 
            resources.ApplyResources(this._barBtnLicense, "_barBtnLicense");
            this._barBtnLicense.CategoryGuid = new System.Guid("417821cc-8691-437e-81b2-bd66470a5ddd");
            this._barBtnLicense.Glyph = ((System.Drawing.Image)(resources.GetObject("_barBtnLicense.Glyph")));
            this._barBtnLicense.Id = 63;
            this._barBtnLicense.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("_barBtnLicense.LargeGlyph")));
            this._barBtnLicense.Name = "_barBtnLicense";
            this._barBtnLicense.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(OnLicenseBtnClick);
            // 
            // _barBtnInfo
            // 
            resources.ApplyResources(this._barBtnInfo, "_barBtnInfo");
            this._barBtnInfo.CategoryGuid = new System.Guid("417821cc-8691-437e-81b2-bd66470a5ddd");
            this._barBtnInfo.Glyph = ((System.Drawing.Image)(resources.GetObject("_barBtnInfo.Glyph")));
            this._barBtnInfo.Id = 64;
            this._barBtnInfo.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("_barBtnInfo.LargeGlyph")));
            this._barBtnInfo.Name = "_barBtnInfo";
            this._barBtnInfo.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(OnInfoBtnClick);
            // 
            // _barStatus
            // 
            this._barStatus.BarName = "Main menu";
            this._barStatus.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Bottom;
            this._barStatus.DockCol = 0;
            this._barStatus.DockRow = 0;
            this._barStatus.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
            this._barStatus.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this._barLblProjectName),
            new DevExpress.XtraBars.LinkPersistInfo(this._barLblModelName),
            new DevExpress.XtraBars.LinkPersistInfo(this._barLblProjectPath),
            new DevExpress.XtraBars.LinkPersistInfo(this._barLblStreaming),
            new DevExpress.XtraBars.LinkPersistInfo(this._barLblOnline)});
            this._barStatus.OptionsBar.AllowQuickCustomization = false;
            this._barStatus.OptionsBar.DisableCustomization = true;
            this._barStatus.OptionsBar.DrawDragBorder = false;
            this._barStatus.OptionsBar.UseWholeRow = true;
            resources.ApplyResources(this._barStatus, "_barStatus");
            // 
            // _barLblProjectName
            // 
            resources.ApplyResources(this._barLblProjectName, "_barLblProjectName");
            this._barLblProjectName.CategoryGuid = new System.Guid("7ad6ee58-0c38-486a-89ac-e19d08cb56a8");
            this._barLblProjectName.Id = 6;
            this._barLblProjectName.Name = "_barLblProjectName";
            this._barLblProjectName.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // _barLblModelName
            // 
            resources.ApplyResources(this._barLblModelName, "_barLblModelName");
            this._barLblModelName.CategoryGuid = new System.Guid("7ad6ee58-0c38-486a-89ac-e19d08cb56a8");
            this._barLblModelName.Id = 7;
            this._barLblModelName.Name = "_barLblModelName";
            this._barLblModelName.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // _barLblProjectPath
            // 
            resources.ApplyResources(this._barLblProjectPath, "_barLblProjectPath");
            this._barLblProjectPath.AutoSize = DevExpress.XtraBars.BarStaticItemSize.Spring;
            this._barLblProjectPath.CategoryGuid = new System.Guid("7ad6ee58-0c38-486a-89ac-e19d08cb56a8");
            this._barLblProjectPath.Id = 8;
            this._barLblProjectPath.Name = "_barLblProjectPath";
            this._barLblProjectPath.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // _barLblStreaming
            // 
            resources.ApplyResources(this._barLblStreaming, "_barLblStreaming");
            this._barLblStreaming.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this._barLblStreaming.CategoryGuid = new System.Guid("7ad6ee58-0c38-486a-89ac-e19d08cb56a8");
            this._barLblStreaming.Glyph = ((System.Drawing.Image)(resources.GetObject("_barLblStreaming.Glyph")));
            this._barLblStreaming.Id = 9;
            this._barLblStreaming.Name = "_barLblStreaming";
            this._barLblStreaming.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this._barLblStreaming.TextAlignment = System.Drawing.StringAlignment.Near;
            this._barLblStreaming.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // _barLblOnline
            // 
            resources.ApplyResources(this._barLblOnline, "_barLblOnline");
            this._barLblOnline.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this._barLblOnline.CategoryGuid = new System.Guid("7ad6ee58-0c38-486a-89ac-e19d08cb56a8");
            this._barLblOnline.Glyph = ((System.Drawing.Image)(resources.GetObject("_barLblOnline.Glyph")));
            this._barLblOnline.Id = 10;
            this._barLblOnline.Name = "_barLblOnline";
            this._barLblOnline.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this._barLblOnline.TextAlignment = System.Drawing.StringAlignment.Near;
            this._barLblOnline.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // _barLocation
            // 
            this._barLocation.BarName = "Locationbar";
            this._barLocation.DockCol = 2;
            this._barLocation.DockRow = 1;
            this._barLocation.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this._barLocation.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this._barLblEasting),
            new DevExpress.XtraBars.LinkPersistInfo(this._barTextEasting),
            new DevExpress.XtraBars.LinkPersistInfo(this._barLblNorthing),
            new DevExpress.XtraBars.LinkPersistInfo(this._barTextNorthing),
            new DevExpress.XtraBars.LinkPersistInfo(this._barLblHeight),
            new DevExpress.XtraBars.LinkPersistInfo(this._barTextHeight),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnJump, true),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnCopyLocation)});
            this._barLocation.Offset = 1;
            this._barLocation.OptionsBar.AllowDelete = true;
            resources.ApplyResources(this._barLocation, "_barLocation");
            // 
            // _barLblEasting
            // 
            resources.ApplyResources(this._barLblEasting, "_barLblEasting");
            this._barLblEasting.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this._barLblEasting.CategoryGuid = new System.Guid("360179a6-b747-4a5d-8b79-d6910ebb2c81");
            this._barLblEasting.Id = 11;
            this._barLblEasting.ItemAppearance.Disabled.Font = ((System.Drawing.Font)(resources.GetObject("_barLblEasting.ItemAppearance.Disabled.Font")));
            this._barLblEasting.ItemAppearance.Disabled.FontSizeDelta = ((int)(resources.GetObject("_barLblEasting.ItemAppearance.Disabled.FontSizeDelta")));
            this._barLblEasting.ItemAppearance.Disabled.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("_barLblEasting.ItemAppearance.Disabled.FontStyleDelta")));
            this._barLblEasting.ItemAppearance.Disabled.Options.UseFont = true;
            this._barLblEasting.ItemAppearance.Hovered.Font = ((System.Drawing.Font)(resources.GetObject("_barLblEasting.ItemAppearance.Hovered.Font")));
            this._barLblEasting.ItemAppearance.Hovered.FontSizeDelta = ((int)(resources.GetObject("_barLblEasting.ItemAppearance.Hovered.FontSizeDelta")));
            this._barLblEasting.ItemAppearance.Hovered.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("_barLblEasting.ItemAppearance.Hovered.FontStyleDelta")));
            this._barLblEasting.ItemAppearance.Hovered.Options.UseFont = true;
            this._barLblEasting.ItemAppearance.Normal.Font = ((System.Drawing.Font)(resources.GetObject("_barLblEasting.ItemAppearance.Normal.Font")));
            this._barLblEasting.ItemAppearance.Normal.FontSizeDelta = ((int)(resources.GetObject("_barLblEasting.ItemAppearance.Normal.FontSizeDelta")));
            this._barLblEasting.ItemAppearance.Normal.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("_barLblEasting.ItemAppearance.Normal.FontStyleDelta")));
            this._barLblEasting.ItemAppearance.Normal.Options.UseFont = true;
            this._barLblEasting.ItemAppearance.Pressed.Font = ((System.Drawing.Font)(resources.GetObject("_barLblEasting.ItemAppearance.Pressed.Font")));
            this._barLblEasting.ItemAppearance.Pressed.FontSizeDelta = ((int)(resources.GetObject("_barLblEasting.ItemAppearance.Pressed.FontSizeDelta")));
            this._barLblEasting.ItemAppearance.Pressed.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("_barLblEasting.ItemAppearance.Pressed.FontStyleDelta")));
            this._barLblEasting.ItemAppearance.Pressed.Options.UseFont = true;
            this._barLblEasting.Name = "_barLblEasting";
            this._barLblEasting.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // _barTextEasting
            // 
            resources.ApplyResources(this._barTextEasting, "_barTextEasting");
            this._barTextEasting.CategoryGuid = new System.Guid("360179a6-b747-4a5d-8b79-d6910ebb2c81");
            this._barTextEasting.Edit = this.repositoryItemTextEdit1;
            this._barTextEasting.Id = 12;
            this._barTextEasting.Name = "_barTextEasting";
            this._barTextEasting.EditValueChanged += new EventHandler(OnStripLocationTextChanged);
            // 
            // repositoryItemTextEdit1
            // 
            resources.ApplyResources(this.repositoryItemTextEdit1, "repositoryItemTextEdit1");
            this.repositoryItemTextEdit1.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("repositoryItemTextEdit1.Mask.AutoComplete")));
            this.repositoryItemTextEdit1.Mask.BeepOnError = ((bool)(resources.GetObject("repositoryItemTextEdit1.Mask.BeepOnError")));
            this.repositoryItemTextEdit1.Mask.EditMask = resources.GetString("repositoryItemTextEdit1.Mask.EditMask");
            this.repositoryItemTextEdit1.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("repositoryItemTextEdit1.Mask.IgnoreMaskBlank")));
            this.repositoryItemTextEdit1.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("repositoryItemTextEdit1.Mask.MaskType")));
            this.repositoryItemTextEdit1.Mask.PlaceHolder = ((char)(resources.GetObject("repositoryItemTextEdit1.Mask.PlaceHolder")));
            this.repositoryItemTextEdit1.Mask.SaveLiteral = ((bool)(resources.GetObject("repositoryItemTextEdit1.Mask.SaveLiteral")));
            this.repositoryItemTextEdit1.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("repositoryItemTextEdit1.Mask.ShowPlaceHolders")));
            this.repositoryItemTextEdit1.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("repositoryItemTextEdit1.Mask.UseMaskAsDisplayFormat")));
            this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
            // 
            // _barLblNorthing
            // 
            resources.ApplyResources(this._barLblNorthing, "_barLblNorthing");
            this._barLblNorthing.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this._barLblNorthing.CategoryGuid = new System.Guid("360179a6-b747-4a5d-8b79-d6910ebb2c81");
            this._barLblNorthing.Id = 13;
            this._barLblNorthing.ItemAppearance.Disabled.Font = ((System.Drawing.Font)(resources.GetObject("_barLblNorthing.ItemAppearance.Disabled.Font")));
            this._barLblNorthing.ItemAppearance.Disabled.FontSizeDelta = ((int)(resources.GetObject("_barLblNorthing.ItemAppearance.Disabled.FontSizeDelta")));
            this._barLblNorthing.ItemAppearance.Disabled.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("_barLblNorthing.ItemAppearance.Disabled.FontStyleDelta")));
            this._barLblNorthing.ItemAppearance.Disabled.Options.UseFont = true;
            this._barLblNorthing.ItemAppearance.Hovered.Font = ((System.Drawing.Font)(resources.GetObject("_barLblNorthing.ItemAppearance.Hovered.Font")));
            this._barLblNorthing.ItemAppearance.Hovered.FontSizeDelta = ((int)(resources.GetObject("_barLblNorthing.ItemAppearance.Hovered.FontSizeDelta")));
            this._barLblNorthing.ItemAppearance.Hovered.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("_barLblNorthing.ItemAppearance.Hovered.FontStyleDelta")));
            this._barLblNorthing.ItemAppearance.Hovered.Options.UseFont = true;
            this._barLblNorthing.ItemAppearance.Normal.Font = ((System.Drawing.Font)(resources.GetObject("_barLblNorthing.ItemAppearance.Normal.Font")));
            this._barLblNorthing.ItemAppearance.Normal.FontSizeDelta = ((int)(resources.GetObject("_barLblNorthing.ItemAppearance.Normal.FontSizeDelta")));
            this._barLblNorthing.ItemAppearance.Normal.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("_barLblNorthing.ItemAppearance.Normal.FontStyleDelta")));
            this._barLblNorthing.ItemAppearance.Normal.Options.UseFont = true;
            this._barLblNorthing.ItemAppearance.Pressed.Font = ((System.Drawing.Font)(resources.GetObject("_barLblNorthing.ItemAppearance.Pressed.Font")));
            this._barLblNorthing.ItemAppearance.Pressed.FontSizeDelta = ((int)(resources.GetObject("_barLblNorthing.ItemAppearance.Pressed.FontSizeDelta")));
            this._barLblNorthing.ItemAppearance.Pressed.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("_barLblNorthing.ItemAppearance.Pressed.FontStyleDelta")));
            this._barLblNorthing.ItemAppearance.Pressed.Options.UseFont = true;
            this._barLblNorthing.Name = "_barLblNorthing";
            this._barLblNorthing.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // _barTextNorthing
            // 
            resources.ApplyResources(this._barTextNorthing, "_barTextNorthing");
            this._barTextNorthing.CategoryGuid = new System.Guid("360179a6-b747-4a5d-8b79-d6910ebb2c81");
            this._barTextNorthing.Edit = this.repositoryItemTextEdit2;
            this._barTextNorthing.Id = 14;
            this._barTextNorthing.Name = "_barTextNorthing";
            this._barTextNorthing.EditValueChanged += new EventHandler(OnStripLocationTextChanged);
            // 
            // repositoryItemTextEdit2
            // 
            resources.ApplyResources(this.repositoryItemTextEdit2, "repositoryItemTextEdit2");
            this.repositoryItemTextEdit2.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("repositoryItemTextEdit2.Mask.AutoComplete")));
            this.repositoryItemTextEdit2.Mask.BeepOnError = ((bool)(resources.GetObject("repositoryItemTextEdit2.Mask.BeepOnError")));
            this.repositoryItemTextEdit2.Mask.EditMask = resources.GetString("repositoryItemTextEdit2.Mask.EditMask");
            this.repositoryItemTextEdit2.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("repositoryItemTextEdit2.Mask.IgnoreMaskBlank")));
            this.repositoryItemTextEdit2.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("repositoryItemTextEdit2.Mask.MaskType")));
            this.repositoryItemTextEdit2.Mask.PlaceHolder = ((char)(resources.GetObject("repositoryItemTextEdit2.Mask.PlaceHolder")));
            this.repositoryItemTextEdit2.Mask.SaveLiteral = ((bool)(resources.GetObject("repositoryItemTextEdit2.Mask.SaveLiteral")));
            this.repositoryItemTextEdit2.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("repositoryItemTextEdit2.Mask.ShowPlaceHolders")));
            this.repositoryItemTextEdit2.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("repositoryItemTextEdit2.Mask.UseMaskAsDisplayFormat")));
            this.repositoryItemTextEdit2.Name = "repositoryItemTextEdit2";
            // 
            // _barLblHeight
            // 
            resources.ApplyResources(this._barLblHeight, "_barLblHeight");
            this._barLblHeight.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this._barLblHeight.CategoryGuid = new System.Guid("360179a6-b747-4a5d-8b79-d6910ebb2c81");
            this._barLblHeight.Id = 15;
            this._barLblHeight.ItemAppearance.Disabled.Font = ((System.Drawing.Font)(resources.GetObject("_barLblHeight.ItemAppearance.Disabled.Font")));
            this._barLblHeight.ItemAppearance.Disabled.FontSizeDelta = ((int)(resources.GetObject("_barLblHeight.ItemAppearance.Disabled.FontSizeDelta")));
            this._barLblHeight.ItemAppearance.Disabled.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("_barLblHeight.ItemAppearance.Disabled.FontStyleDelta")));
            this._barLblHeight.ItemAppearance.Disabled.Options.UseFont = true;
            this._barLblHeight.ItemAppearance.Hovered.Font = ((System.Drawing.Font)(resources.GetObject("_barLblHeight.ItemAppearance.Hovered.Font")));
            this._barLblHeight.ItemAppearance.Hovered.FontSizeDelta = ((int)(resources.GetObject("_barLblHeight.ItemAppearance.Hovered.FontSizeDelta")));
            this._barLblHeight.ItemAppearance.Hovered.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("_barLblHeight.ItemAppearance.Hovered.FontStyleDelta")));
            this._barLblHeight.ItemAppearance.Hovered.Options.UseFont = true;
            this._barLblHeight.ItemAppearance.Normal.Font = ((System.Drawing.Font)(resources.GetObject("_barLblHeight.ItemAppearance.Normal.Font")));
            this._barLblHeight.ItemAppearance.Normal.FontSizeDelta = ((int)(resources.GetObject("_barLblHeight.ItemAppearance.Normal.FontSizeDelta")));
            this._barLblHeight.ItemAppearance.Normal.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("_barLblHeight.ItemAppearance.Normal.FontStyleDelta")));
            this._barLblHeight.ItemAppearance.Normal.Options.UseFont = true;
            this._barLblHeight.ItemAppearance.Pressed.Font = ((System.Drawing.Font)(resources.GetObject("_barLblHeight.ItemAppearance.Pressed.Font")));
            this._barLblHeight.ItemAppearance.Pressed.FontSizeDelta = ((int)(resources.GetObject("_barLblHeight.ItemAppearance.Pressed.FontSizeDelta")));
            this._barLblHeight.ItemAppearance.Pressed.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("_barLblHeight.ItemAppearance.Pressed.FontStyleDelta")));
            this._barLblHeight.ItemAppearance.Pressed.Options.UseFont = true;
            this._barLblHeight.Name = "_barLblHeight";
            this._barLblHeight.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // _barTextHeight
            // 
            resources.ApplyResources(this._barTextHeight, "_barTextHeight");
            this._barTextHeight.CategoryGuid = new System.Guid("360179a6-b747-4a5d-8b79-d6910ebb2c81");
            this._barTextHeight.Edit = this.repositoryItemTextEdit3;
            this._barTextHeight.Id = 16;
            this._barTextHeight.Name = "_barTextHeight";
            this._barTextHeight.EditValueChanged += new EventHandler(OnStripLocationTextChanged);
            // 
            // repositoryItemTextEdit3
            // 
            resources.ApplyResources(this.repositoryItemTextEdit3, "repositoryItemTextEdit3");
            this.repositoryItemTextEdit3.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("repositoryItemTextEdit3.Mask.AutoComplete")));
            this.repositoryItemTextEdit3.Mask.BeepOnError = ((bool)(resources.GetObject("repositoryItemTextEdit3.Mask.BeepOnError")));
            this.repositoryItemTextEdit3.Mask.EditMask = resources.GetString("repositoryItemTextEdit3.Mask.EditMask");
            this.repositoryItemTextEdit3.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("repositoryItemTextEdit3.Mask.IgnoreMaskBlank")));
            this.repositoryItemTextEdit3.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("repositoryItemTextEdit3.Mask.MaskType")));
            this.repositoryItemTextEdit3.Mask.PlaceHolder = ((char)(resources.GetObject("repositoryItemTextEdit3.Mask.PlaceHolder")));
            this.repositoryItemTextEdit3.Mask.SaveLiteral = ((bool)(resources.GetObject("repositoryItemTextEdit3.Mask.SaveLiteral")));
            this.repositoryItemTextEdit3.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("repositoryItemTextEdit3.Mask.ShowPlaceHolders")));
            this.repositoryItemTextEdit3.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("repositoryItemTextEdit3.Mask.UseMaskAsDisplayFormat")));
            this.repositoryItemTextEdit3.Name = "repositoryItemTextEdit3";
            // 
            // _barBtnJump
            // 
            resources.ApplyResources(this._barBtnJump, "_barBtnJump");
            this._barBtnJump.CategoryGuid = new System.Guid("360179a6-b747-4a5d-8b79-d6910ebb2c81");
            this._barBtnJump.Glyph = ((System.Drawing.Image)(resources.GetObject("_barBtnJump.Glyph")));
            this._barBtnJump.Id = 19;
            this._barBtnJump.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("_barBtnJump.LargeGlyph")));
            this._barBtnJump.Name = "_barBtnJump";
            this._barBtnJump.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(OnJumpBtnClick);
            // 
            // _barBtnCopyLocation
            // 
            resources.ApplyResources(this._barBtnCopyLocation, "_barBtnCopyLocation");
            this._barBtnCopyLocation.CategoryGuid = new System.Guid("360179a6-b747-4a5d-8b79-d6910ebb2c81");
            this._barBtnCopyLocation.Glyph = ((System.Drawing.Image)(resources.GetObject("_barBtnCopyLocation.Glyph")));
            this._barBtnCopyLocation.Id = 20;
            this._barBtnCopyLocation.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("_barBtnCopyLocation.LargeGlyph")));
            this._barBtnCopyLocation.Name = "_barBtnCopyLocation";
            this._barBtnCopyLocation.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(OnCopyLocationBtnClick);
            // 
            // _barDisplay
            // 
            this._barDisplay.BarName = "Displaybar";
            this._barDisplay.DockCol = 0;
            this._barDisplay.DockRow = 1;
            this._barDisplay.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this._barDisplay.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnIncreasePointSize),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnDecreasePointSize),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnPanoramaOcclusion, true),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnCloud, true),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnPanorama),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnMesh),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnTimestamp, true),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnCompass),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnAddress),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnTopmost, true),
            new DevExpress.XtraBars.LinkPersistInfo(this._barLblTextSize, true),
            new DevExpress.XtraBars.LinkPersistInfo(this._barTrackTextSize)});
            this._barDisplay.OptionsBar.AllowDelete = true;
            resources.ApplyResources(this._barDisplay, "_barDisplay");
            // 
            // _barLblTextSize
            // 
            resources.ApplyResources(this._barLblTextSize, "_barLblTextSize");
            this._barLblTextSize.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this._barLblTextSize.CategoryGuid = new System.Guid("1b3132a0-a0f7-4843-8986-c6eb039f10bc");
            this._barLblTextSize.Id = 30;
            this._barLblTextSize.ItemAppearance.Disabled.Font = ((System.Drawing.Font)(resources.GetObject("_barLblTextSize.ItemAppearance.Disabled.Font")));
            this._barLblTextSize.ItemAppearance.Disabled.FontSizeDelta = ((int)(resources.GetObject("_barLblTextSize.ItemAppearance.Disabled.FontSizeDelta")));
            this._barLblTextSize.ItemAppearance.Disabled.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("_barLblTextSize.ItemAppearance.Disabled.FontStyleDelta")));
            this._barLblTextSize.ItemAppearance.Disabled.Options.UseFont = true;
            this._barLblTextSize.ItemAppearance.Hovered.Font = ((System.Drawing.Font)(resources.GetObject("_barLblTextSize.ItemAppearance.Hovered.Font")));
            this._barLblTextSize.ItemAppearance.Hovered.FontSizeDelta = ((int)(resources.GetObject("_barLblTextSize.ItemAppearance.Hovered.FontSizeDelta")));
            this._barLblTextSize.ItemAppearance.Hovered.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("_barLblTextSize.ItemAppearance.Hovered.FontStyleDelta")));
            this._barLblTextSize.ItemAppearance.Hovered.Options.UseFont = true;
            this._barLblTextSize.ItemAppearance.Normal.Font = ((System.Drawing.Font)(resources.GetObject("_barLblTextSize.ItemAppearance.Normal.Font")));
            this._barLblTextSize.ItemAppearance.Normal.FontSizeDelta = ((int)(resources.GetObject("_barLblTextSize.ItemAppearance.Normal.FontSizeDelta")));
            this._barLblTextSize.ItemAppearance.Normal.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("_barLblTextSize.ItemAppearance.Normal.FontStyleDelta")));
            this._barLblTextSize.ItemAppearance.Normal.Options.UseFont = true;
            this._barLblTextSize.ItemAppearance.Pressed.Font = ((System.Drawing.Font)(resources.GetObject("_barLblTextSize.ItemAppearance.Pressed.Font")));
            this._barLblTextSize.ItemAppearance.Pressed.FontSizeDelta = ((int)(resources.GetObject("_barLblTextSize.ItemAppearance.Pressed.FontSizeDelta")));
            this._barLblTextSize.ItemAppearance.Pressed.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("_barLblTextSize.ItemAppearance.Pressed.FontStyleDelta")));
            this._barLblTextSize.ItemAppearance.Pressed.Options.UseFont = true;
            this._barLblTextSize.Name = "_barLblTextSize";
            this._barLblTextSize.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // _barTrackTextSize
            // 
            resources.ApplyResources(this._barTrackTextSize, "_barTrackTextSize");
            this._barTrackTextSize.CategoryGuid = new System.Guid("1b3132a0-a0f7-4843-8986-c6eb039f10bc");
            this._barTrackTextSize.Edit = this._trackTextSize;
            this._barTrackTextSize.Id = 29;
            this._barTrackTextSize.Name = "_barTrackTextSize";
            // 
            // _trackTextSize
            // 
            resources.ApplyResources(this._trackTextSize, "_trackTextSize");
            this._trackTextSize.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this._trackTextSize.LabelAppearance.FontSizeDelta = ((int)(resources.GetObject("_trackTextSize.LabelAppearance.FontSizeDelta")));
            this._trackTextSize.LabelAppearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("_trackTextSize.LabelAppearance.FontStyleDelta")));
            this._trackTextSize.LabelAppearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("_trackTextSize.LabelAppearance.GradientMode")));
            this._trackTextSize.LabelAppearance.Image = ((System.Drawing.Image)(resources.GetObject("_trackTextSize.LabelAppearance.Image")));
            this._trackTextSize.LabelAppearance.Options.UseTextOptions = true;
            this._trackTextSize.LabelAppearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this._trackTextSize.LargeChange = 10;
            this._trackTextSize.Maximum = 400;
            this._trackTextSize.Minimum = 10;
            this._trackTextSize.Name = "_trackTextSize";
            this._trackTextSize.SmallChange = 5;
            this._trackTextSize.TickFrequency = 40;
            this._trackTextSize.TickStyle = System.Windows.Forms.TickStyle.Both;
            this._trackTextSize.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(OnTextSizeTrackBarChanging);
            // 
            // _barCamera
            // 
            this._barCamera.BarName = "Camerabar";
            this._barCamera.DockCol = 1;
            this._barCamera.DockRow = 1;
            this._barCamera.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this._barCamera.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnCameraPerspective),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnCameraBird),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnCameraOrtho),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnControls, true),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnFrustum),
            new DevExpress.XtraBars.LinkPersistInfo(this._barLblCameraRange, true),
            new DevExpress.XtraBars.LinkPersistInfo(this._barTrackCameraRange),
            new DevExpress.XtraBars.LinkPersistInfo(this._barLblCameraZoom),
            new DevExpress.XtraBars.LinkPersistInfo(this._barTrackCameraZoom),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnResetCamera)});
            this._barCamera.Offset = 389;
            this._barCamera.OptionsBar.AllowDelete = true;
            resources.ApplyResources(this._barCamera, "_barCamera");
            // 
            // _barLblCameraRange
            // 
            resources.ApplyResources(this._barLblCameraRange, "_barLblCameraRange");
            this._barLblCameraRange.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this._barLblCameraRange.CategoryGuid = new System.Guid("787b6bce-b2bb-4c65-a245-27bf12948b93");
            this._barLblCameraRange.Glyph = global::AlvoZo.Properties.Resources.imgRange16;
            this._barLblCameraRange.Id = 163;
            this._barLblCameraRange.LargeGlyph = global::AlvoZo.Properties.Resources.imgRange32;
            this._barLblCameraRange.Name = "_barLblCameraRange";
            this._barLblCameraRange.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionInMenu;
            this._barLblCameraRange.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // _barTrackCameraRange
            // 
            resources.ApplyResources(this._barTrackCameraRange, "_barTrackCameraRange");
            this._barTrackCameraRange.CategoryGuid = new System.Guid("787b6bce-b2bb-4c65-a245-27bf12948b93");
            this._barTrackCameraRange.Edit = this._trackCameraRange;
            this._barTrackCameraRange.Id = 165;
            this._barTrackCameraRange.Name = "_barTrackCameraRange";
            // 
            // _trackCameraRange
            // 
            resources.ApplyResources(this._trackCameraRange, "_trackCameraRange");
            this._trackCameraRange.AllowFocused = false;
            this._trackCameraRange.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this._trackCameraRange.LabelAppearance.FontSizeDelta = ((int)(resources.GetObject("_trackCameraRange.LabelAppearance.FontSizeDelta")));
            this._trackCameraRange.LabelAppearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("_trackCameraRange.LabelAppearance.FontStyleDelta")));
            this._trackCameraRange.LabelAppearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("_trackCameraRange.LabelAppearance.GradientMode")));
        }

        #endregion
    }
}
