using System;
using System.CodeDom.Compiler;
using System.Runtime.CompilerServices;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Resources;
using System.Text;
using DevExpress.Data.Utils;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.Utils.Taskbar.Core;
using DevExpress.Utils.Taskbar;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraEditors;
using DevExpress.Xpo;
using AlvoZo.UI;
using Shared.LicenseClient;
using Shared.UpdateClient;
using AlvoZo.NET;
using AlvoZo.UI.Forms;
using Shared.UI.Controls;
using Shared.Core;
using SharpMap.Forms;
using DevExpress.XtraEditors.Controls;
using SharpMap.Forms.Controls;
using SharpMap.Rendering;
using AlvoZo.Shared;
using Shared.Assembly;
using Shared.Core.IO;
using Shared.Sqlite;

namespace AlvoZo.UI.Forms {
    partial class AlvoZoForm {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponentPart6() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AlvoZoForm));
            this._barLblApplication.ItemAppearance.Hovered.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("_barLblApplication.ItemAppearance.Hovered.FontStyleDelta")));
            this._barLblApplication.ItemAppearance.Hovered.Options.UseFont = true;
            this._barLblApplication.ItemAppearance.Normal.Font = ((System.Drawing.Font)(resources.GetObject("_barLblApplication.ItemAppearance.Normal.Font")));
            this._barLblApplication.ItemAppearance.Normal.FontSizeDelta = ((int)(resources.GetObject("_barLblApplication.ItemAppearance.Normal.FontSizeDelta")));
            this._barLblApplication.ItemAppearance.Normal.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("_barLblApplication.ItemAppearance.Normal.FontStyleDelta")));
            this._barLblApplication.ItemAppearance.Normal.Options.UseFont = true;
            this._barLblApplication.ItemAppearance.Pressed.Font = ((System.Drawing.Font)(resources.GetObject("_barLblApplication.ItemAppearance.Pressed.Font")));
            this._barLblApplication.ItemAppearance.Pressed.FontSizeDelta = ((int)(resources.GetObject("_barLblApplication.ItemAppearance.Pressed.FontSizeDelta")));
            this._barLblApplication.ItemAppearance.Pressed.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("_barLblApplication.ItemAppearance.Pressed.FontStyleDelta")));
            this._barLblApplication.ItemAppearance.Pressed.Options.UseFont = true;
            this._barLblApplication.ItemInMenuAppearance.Disabled.Font = ((System.Drawing.Font)(resources.GetObject("_barLblApplication.ItemInMenuAppearance.Disabled.Font")));
            this._barLblApplication.ItemInMenuAppearance.Disabled.FontSizeDelta = ((int)(resources.GetObject("_barLblApplication.ItemInMenuAppearance.Disabled.FontSizeDelta")));
            this._barLblApplication.ItemInMenuAppearance.Disabled.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("_barLblApplication.ItemInMenuAppearance.Disabled.FontStyleDelta")));
            this._barLblApplication.ItemInMenuAppearance.Disabled.Options.UseFont = true;
            this._barLblApplication.ItemInMenuAppearance.Hovered.Font = ((System.Drawing.Font)(resources.GetObject("_barLblApplication.ItemInMenuAppearance.Hovered.Font")));
            this._barLblApplication.ItemInMenuAppearance.Hovered.FontSizeDelta = ((int)(resources.GetObject("_barLblApplication.ItemInMenuAppearance.Hovered.FontSizeDelta")));
            this._barLblApplication.ItemInMenuAppearance.Hovered.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("_barLblApplication.ItemInMenuAppearance.Hovered.FontStyleDelta")));
            this._barLblApplication.ItemInMenuAppearance.Hovered.Options.UseFont = true;
            this._barLblApplication.ItemInMenuAppearance.Normal.Font = ((System.Drawing.Font)(resources.GetObject("_barLblApplication.ItemInMenuAppearance.Normal.Font")));
            this._barLblApplication.ItemInMenuAppearance.Normal.FontSizeDelta = ((int)(resources.GetObject("_barLblApplication.ItemInMenuAppearance.Normal.FontSizeDelta")));
            this._barLblApplication.ItemInMenuAppearance.Normal.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("_barLblApplication.ItemInMenuAppearance.Normal.FontStyleDelta")));
            this._barLblApplication.ItemInMenuAppearance.Normal.Options.UseFont = true;
            this._barLblApplication.ItemInMenuAppearance.Pressed.Font = ((System.Drawing.Font)(resources.GetObject("_barLblApplication.ItemInMenuAppearance.Pressed.Font")));
            this._barLblApplication.ItemInMenuAppearance.Pressed.FontSizeDelta = ((int)(resources.GetObject("_barLblApplication.ItemInMenuAppearance.Pressed.FontSizeDelta")));
            this._barLblApplication.ItemInMenuAppearance.Pressed.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("_barLblApplication.ItemInMenuAppearance.Pressed.FontStyleDelta")));
            this._barLblApplication.ItemInMenuAppearance.Pressed.Options.UseFont = true;
            this._barLblApplication.LargeGlyph = global::AlvoZo.Properties.Resources.imgApp32;
            this._barLblApplication.Name = "_barLblApplication";
            this._barLblApplication.TextAlignment = StringAlignment.Near;
            this._mgrTaskbar.JumpListKnownCategoryVisibility = JumpListKnownCategoryVisibility.Hide;
            this._mgrTaskbar.ParentControl = this;
            this._mgrTaskbar.ProgressCurrentValue = 50;
            this._pmApplication.LinksPersistInfo.AddRange(new LinkPersistInfo[] {
            new LinkPersistInfo(this._barLblApplication),
            new LinkPersistInfo(this._barBtnModelProperties, true),
            new LinkPersistInfo(this._barBtnCloseModel),
            new LinkPersistInfo(this._barBtnProjectProperties, true),
            new LinkPersistInfo(this._barBtnSaveProject),
            new LinkPersistInfo(this._barBtnCloseProject),
            new LinkPersistInfo(this._barBtnExit, true)});
            this._pmApplication.Manager = this._mgrBar;
            this._pmApplication.MenuAppearance.HeaderItemAppearance.FontSizeDelta = ((int)(resources.GetObject("_pmApplication.MenuAppearance.HeaderItemAppearance.FontSizeDelta")));
            this._pmApplication.MenuAppearance.HeaderItemAppearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("_pmApplication.MenuAppearance.HeaderItemAppearance.FontStyleDelta")));
            this._pmApplication.MenuAppearance.HeaderItemAppearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("_pmApplication.MenuAppearance.HeaderItemAppearance.GradientMode")));
            this._pmApplication.MenuAppearance.HeaderItemAppearance.Image = ((System.Drawing.Image)(resources.GetObject("_pmApplication.MenuAppearance.HeaderItemAppearance.Image")));
            this._pmApplication.Name = "_pmApplication";
            this._pmApplication.BeforePopup += this.OnApplicationMenuBeforePopup;
            resources.ApplyResources(this, "$this");
            this.AllowDrop = true;
            _mgrTooltip.SetAllowHtmlText(this, ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("$this.ToolTipController.AllowHtmlText"))));
            this.Controls.Add(this._ctrlStart);
            this.Controls.Add(this._ctrlMain);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            _hlpProvider.SetHelpKeyword(this, resources.GetString("$this.HelpButtonImageOptions.Image"));
            _hlpProvider.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpButtonImageOptions.ImageUri.Uri"))));
            _hlpProvider.SetHelpString(this, resources.GetString("$this.HelpButtonImageOptions.ImageUri.ExternalUri"));
            this.Name = "AlvoZoForm";
            _hlpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.HelpButtonImageOptions.Alignment"))));
            _mgrTooltip.SetSuperTip(this, ((DevExpress.Utils.SuperToolTip)(resources.GetObject("$this.ToolTipControllerShowTitleOptions.SuperTip"))));
            this._mgrTooltip.SetTitle(this, resources.GetString("$this.ToolTipControllerShowTitleOptions.ToolTipTitle"));
            this._mgrTooltip.SetToolTip(this, resources.GetString("$this.ToolTipController.ToolTip"));
            this._mgrTooltip.SetToolTipIconType(this, ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("$this.ToolTipController.ToolTipIconType"))));
            this.FormClosing += this.OnFormClosing;
            this.Load += this.OnFormLoad;
            this.Shown += this.OnFormShown;
            this.DragDrop += this.OnDragDrop;
            this.DragEnter += this.OnDragEnter;
            this._ctrlMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._mgrBarAndDock)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._mgrBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._trackTextSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._trackCameraRange)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._trackCameraZoom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._trackContrast)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._trackBrightness)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._trackSharpness)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._pmImageStep)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._trackCloudTransparency)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._trackPanoramaTransparency)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._trackRasterTransparency)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._mgrDock)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._pmApplication)).EndInit();
            this.ResumeLayout(false);


        }
    }
}
