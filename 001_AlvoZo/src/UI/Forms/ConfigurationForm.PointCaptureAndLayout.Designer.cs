using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;

namespace AlvoZo.UI.Forms
{
    public partial class ConfigurationForm
    {
        /// <summary>
        /// Ends initialization and resumes layout, so these calls must follow all control setup.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void InitializeComponentPart7()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConfigurationForm));
            this.labelControl17.Appearance.FontSizeDelta = (int)(resources.GetObject(e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(134406)));
            this.labelControl17.Appearance.FontStyleDelta = (System.Drawing.FontStyle)(resources.GetObject(e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(134488)));
            this.labelControl17.Appearance.GradientMode = (System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject(e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(134572)));
            this.labelControl17.Appearance.HoverImage = (System.Drawing.Image)(resources.GetObject(e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(134652)));
            this.labelControl17.Appearance.Image = (System.Drawing.Image)(resources.GetObject(e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(134728)));
            this.labelControl17.Appearance.PressedImage = (System.Drawing.Image)(resources.GetObject(e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(134794)));
            this._hlpProvider.SetHelpKeyword(this.labelControl17, resources.GetString(e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(134874)));
            this._hlpProvider.SetHelpNavigator(this.labelControl17, ((System.Windows.Forms.HelpNavigator)(resources.GetObject(e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(134930)))));
            this._hlpProvider.SetHelpString(this.labelControl17, resources.GetString(e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(134990)));
            this.labelControl17.Name = e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(134228);
            this._hlpProvider.SetShowHelp(this.labelControl17, ((bool)(resources.GetObject(e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(135044)))));
            //
            // labelControl18
            //
            resources.ApplyResources(this.labelControl18, e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(136192));
            this.labelControl18.Appearance.DisabledImage = (System.Drawing.Image)(resources.GetObject(e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(136224)));
            this.labelControl18.Appearance.Font = (System.Drawing.Font)(resources.GetObject(e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(136306)));
            this.labelControl18.Appearance.FontSizeDelta = (int)(resources.GetObject(e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(136370)));
            this.labelControl18.Appearance.FontStyleDelta = (System.Drawing.FontStyle)(resources.GetObject(e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(136452)));
            this.labelControl18.Appearance.GradientMode = (System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject(e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(136536)));
            this.labelControl18.Appearance.HoverImage = (System.Drawing.Image)(resources.GetObject(e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(136616)));
            this.labelControl18.Appearance.Image = (System.Drawing.Image)(resources.GetObject(e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(136692)));
            this.labelControl18.Appearance.PressedImage = (System.Drawing.Image)(resources.GetObject(e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(136758)));
            this._hlpProvider.SetHelpKeyword(this.labelControl18, resources.GetString(e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(136838)));
            this._hlpProvider.SetHelpNavigator(this.labelControl18, ((System.Windows.Forms.HelpNavigator)(resources.GetObject(e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(136894)))));
            this._hlpProvider.SetHelpString(this.labelControl18, resources.GetString(e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(136954)));
            this.labelControl18.Name = e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(136192);
            this._hlpProvider.SetShowHelp(this.labelControl18, ((bool)(resources.GetObject(e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(137008)))));
            //
            // labelControl19
            //
            resources.ApplyResources(this.labelControl19, e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(114298));
            this.labelControl19.Appearance.DisabledImage = (System.Drawing.Image)(resources.GetObject(e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(114330)));
            this.labelControl19.Appearance.Font = (System.Drawing.Font)(resources.GetObject(e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(114412)));
            this.labelControl19.Appearance.FontSizeDelta = (int)(resources.GetObject(e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(114476)));
            this.labelControl19.Appearance.FontStyleDelta = (System.Drawing.FontStyle)(resources.GetObject(e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(114558)));
            this.labelControl19.Appearance.GradientMode = (System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject(e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(114642)));
            this.labelControl19.Appearance.HoverImage = (System.Drawing.Image)(resources.GetObject(e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(114722)));
            this.labelControl19.Appearance.Image = (System.Drawing.Image)(resources.GetObject(e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(114798)));
            this.labelControl19.Appearance.PressedImage = (System.Drawing.Image)(resources.GetObject(e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(114864)));
            this._hlpProvider.SetHelpKeyword(this.labelControl19, resources.GetString(e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(114944)));
            this._hlpProvider.SetHelpNavigator(this.labelControl19, ((System.Windows.Forms.HelpNavigator)(resources.GetObject(e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(115000)))));
            this._hlpProvider.SetHelpString(this.labelControl19, resources.GetString(e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(115060)));
            this.labelControl19.Name = e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(114298);
            this._hlpProvider.SetShowHelp(this.labelControl19, ((bool)(resources.GetObject(e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(115114)))));
            // 
            // labelControl20
            // 
            resources.ApplyResources(this.labelControl20, e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(120696));
            this.labelControl20.Appearance.DisabledImage = (System.Drawing.Image)(resources.GetObject(e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(120728)));
            this.labelControl20.Appearance.Font = (System.Drawing.Font)(resources.GetObject(e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(120810)));
            this.labelControl20.Appearance.FontSizeDelta = (int)(resources.GetObject(e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(120874)));
            this.labelControl20.Appearance.FontStyleDelta = (System.Drawing.FontStyle)(resources.GetObject(e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(120956)));
            this.labelControl20.Appearance.GradientMode = (System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject(e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(121040)));
            this.labelControl20.Appearance.HoverImage = (System.Drawing.Image)(resources.GetObject(e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(121120)));
            this.labelControl20.Appearance.Image = (System.Drawing.Image)(resources.GetObject(e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(121196)));
            this.labelControl20.Appearance.PressedImage = (System.Drawing.Image)(resources.GetObject(e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(121262)));
            this._hlpProvider.SetHelpKeyword(this.labelControl20, resources.GetString(e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(121342)));
            this._hlpProvider.SetHelpNavigator(this.labelControl20, ((System.Windows.Forms.HelpNavigator)(resources.GetObject(e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(121398)))));
            this._hlpProvider.SetHelpString(this.labelControl20, resources.GetString(e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(121458)));
            this.labelControl20.Name = e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(120696);
            this._hlpProvider.SetShowHelp(this.labelControl20, ((bool)(resources.GetObject(e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(121512)))));
            // 
            // labelControl21
            // 
            resources.ApplyResources(this.labelControl21, e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(126840));
            this.labelControl21.Appearance.DisabledImage = (System.Drawing.Image)(resources.GetObject(e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(126872)));
            this.labelControl21.Appearance.Font = (System.Drawing.Font)(resources.GetObject(e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(126954)));
            this.labelControl21.Appearance.FontSizeDelta = (int)(resources.GetObject(e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(127018)));
            this.labelControl21.Appearance.FontStyleDelta = (System.Drawing.FontStyle)(resources.GetObject(e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(127100)));
            this.labelControl21.Appearance.GradientMode = (System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject(e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(127184)));
            this.labelControl21.Appearance.HoverImage = (System.Drawing.Image)(resources.GetObject(e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(127264)));
            this.labelControl21.Appearance.Image = (System.Drawing.Image)(resources.GetObject(e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(127340)));
            this.labelControl21.Appearance.PressedImage = (System.Drawing.Image)(resources.GetObject(e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(127406)));
            this._hlpProvider.SetHelpKeyword(this.labelControl21, resources.GetString(e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(127486)));
            this._hlpProvider.SetHelpNavigator(this.labelControl21, ((System.Windows.Forms.HelpNavigator)(resources.GetObject(e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(127542)))));
            this._hlpProvider.SetHelpString(this.labelControl21, resources.GetString(e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(127602)));
            this.labelControl21.Name = e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(126840);
            this._hlpProvider.SetShowHelp(this.labelControl21, ((bool)(resources.GetObject(e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(127656)))));
            // 
            // labelControl22
            // 
            resources.ApplyResources(this.labelControl22, e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(166242));
            this.labelControl22.Appearance.DisabledImage = (System.Drawing.Image)(resources.GetObject(e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(600474)));
            this.labelControl22.Appearance.Font = (System.Drawing.Font)(resources.GetObject(e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(166178)));
            this.labelControl22.Appearance.FontSizeDelta = (int)(resources.GetObject(e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(600556)));
            this.labelControl22.Appearance.FontStyleDelta = (System.Drawing.FontStyle)(resources.GetObject(e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(600638)));
            this.labelControl22.Appearance.GradientMode = (System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject(e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(600722)));
            this.labelControl22.Appearance.HoverImage = (System.Drawing.Image)(resources.GetObject(e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(600802)));
            this.labelControl22.Appearance.Image = (System.Drawing.Image)(resources.GetObject(e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(600878)));
            this.labelControl22.Appearance.PressedImage = (System.Drawing.Image)(resources.GetObject(e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(600944)));
            this._hlpProvider.SetHelpKeyword(this.labelControl22, resources.GetString(e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(601024)));
            this._hlpProvider.SetHelpNavigator(this.labelControl22, ((System.Windows.Forms.HelpNavigator)(resources.GetObject(e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(601080)))));
            this._hlpProvider.SetHelpString(this.labelControl22, resources.GetString(e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(601140)));
            this.labelControl22.Name = e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(166242);
            this._hlpProvider.SetShowHelp(this.labelControl22, ((bool)(resources.GetObject(e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(166274)))));
            //
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(35800));
            this.tableLayoutPanel2.Controls.Add(this._checkPointCaptureNearCursor, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this._checkPointCaptureNearCamera, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this._checkPointCaptureInterpolated, 2, 0);
            this._hlpProvider.SetHelpKeyword(this.tableLayoutPanel2, resources.GetString(e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(40724)));
            this._hlpProvider.SetHelpNavigator(this.tableLayoutPanel2, ((System.Windows.Forms.HelpNavigator)(resources.GetObject(e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(40786)))));
            this._hlpProvider.SetHelpString(this.tableLayoutPanel2, resources.GetString(e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(40852)));
            this.tableLayoutPanel2.Name = e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(35800);
            this._hlpProvider.SetShowHelp(this.tableLayoutPanel2, ((bool)(resources.GetObject(e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(35838)))));
            // 
            // _checkPointCaptureNearCursor
            // 
            resources.ApplyResources(this._checkPointCaptureNearCursor, e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(601194));
            this._hlpProvider.SetHelpKeyword(this._checkPointCaptureNearCursor, resources.GetString(e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(601254)));
            this._hlpProvider.SetHelpNavigator(this._checkPointCaptureNearCursor, ((System.Windows.Forms.HelpNavigator)(resources.GetObject(e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(601338)))));
            this._hlpProvider.SetHelpString(this._checkPointCaptureNearCursor, resources.GetString(e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(601426)));
            this._checkPointCaptureNearCursor.Name = e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(601194);
            this._checkPointCaptureNearCursor.Properties.AccessibleDescription = resources.GetString(e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(601508));
            this._checkPointCaptureNearCursor.Properties.AccessibleName = resources.GetString(e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(601634));
            this._checkPointCaptureNearCursor.Properties.AutoHeight = ((bool)(resources.GetObject(e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(601746))));
            this._checkPointCaptureNearCursor.Properties.AutoWidth = true;
            this._checkPointCaptureNearCursor.Properties.Caption = resources.GetString(e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(601850));
            this._checkPointCaptureNearCursor.Properties.CheckStyle = ((DevExpress.XtraEditors.Controls.CheckStyles)(-1));
            this._checkPointCaptureNearCursor.Properties.DisplayValueChecked = resources.GetString(e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(601948));
            this._checkPointCaptureNearCursor.Properties.DisplayValueGrayed = resources.GetString(e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(602070));
            this._checkPointCaptureNearCursor.Properties.DisplayValueUnchecked = resources.GetString(e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(602190));
            this._checkPointCaptureNearCursor.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
            this._checkPointCaptureNearCursor.Properties.RadioGroupIndex = 0;
            this._hlpProvider.SetShowHelp(this._checkPointCaptureNearCursor, ((bool)(resources.GetObject(e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(602316)))));
            this._checkPointCaptureNearCursor.TabStop = false;
            this._checkPointCaptureNearCursor.CheckedChanged += new System.EventHandler(this.OnPointCaptureModeCheckedChanged);
            // 
            // _checkPointCaptureNearCamera
            // 
            resources.ApplyResources(this._checkPointCaptureNearCamera, e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(602394));
            this._hlpProvider.SetHelpKeyword(this._checkPointCaptureNearCamera, resources.GetString(e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(602454)));
            this._hlpProvider.SetHelpNavigator(this._checkPointCaptureNearCamera, ((System.Windows.Forms.HelpNavigator)(resources.GetObject(e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(602538)))));
            this._hlpProvider.SetHelpString(this._checkPointCaptureNearCamera, resources.GetString(e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(602626)));
            this._checkPointCaptureNearCamera.Name = e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(602394);
            this._checkPointCaptureNearCamera.Properties.AccessibleDescription = resources.GetString(e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(602708));
            this._checkPointCaptureNearCamera.Properties.AccessibleName = resources.GetString(e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(602834));
            this._checkPointCaptureNearCamera.Properties.AutoHeight = ((bool)(resources.GetObject(e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(602946))));
            this._checkPointCaptureNearCamera.Properties.AutoWidth = true;
            this._checkPointCaptureNearCamera.Properties.Caption = resources.GetString(e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(603050));
            this._checkPointCaptureNearCamera.Properties.CheckStyle = ((DevExpress.XtraEditors.Controls.CheckStyles)(-1));
            this._checkPointCaptureNearCamera.Properties.DisplayValueChecked = resources.GetString(e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(603148));
            this._checkPointCaptureNearCamera.Properties.DisplayValueGrayed = resources.GetString(e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(603270));
            this._checkPointCaptureNearCamera.Properties.DisplayValueUnchecked = resources.GetString(e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(603390));
            this._checkPointCaptureNearCamera.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
            this._checkPointCaptureNearCamera.Properties.RadioGroupIndex = 0;
            this._hlpProvider.SetShowHelp(this._checkPointCaptureNearCamera, ((bool)(resources.GetObject(e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(603516)))));
            this._checkPointCaptureNearCamera.TabStop = false;
            this._checkPointCaptureNearCamera.CheckedChanged += new System.EventHandler(this.OnPointCaptureModeCheckedChanged);
            // 
            // _checkPointCaptureInterpolated
            // 
            resources.ApplyResources(this._checkPointCaptureInterpolated, e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(603594));
            this._hlpProvider.SetHelpKeyword(this._checkPointCaptureInterpolated, resources.GetString(e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(603658)));
            this._hlpProvider.SetHelpNavigator(this._checkPointCaptureInterpolated, ((System.Windows.Forms.HelpNavigator)(resources.GetObject(e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(603746)))));
            this._hlpProvider.SetHelpString(this._checkPointCaptureInterpolated, resources.GetString(e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(603838)));
            this._checkPointCaptureInterpolated.Name = e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(603594);
            this._checkPointCaptureInterpolated.Properties.AccessibleDescription = resources.GetString(e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(603924));
            this._checkPointCaptureInterpolated.Properties.AccessibleName = resources.GetString(e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(604054));
            this._checkPointCaptureInterpolated.Properties.AutoHeight = ((bool)(resources.GetObject(e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(604170))));
            this._checkPointCaptureInterpolated.Properties.AutoWidth = true;
            this._checkPointCaptureInterpolated.Properties.Caption = resources.GetString(e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(604278));
            this._checkPointCaptureInterpolated.Properties.CheckStyle = ((DevExpress.XtraEditors.Controls.CheckStyles)(-1));
            this._checkPointCaptureInterpolated.Properties.DisplayValueChecked = resources.GetString(e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(604380));
            this._checkPointCaptureInterpolated.Properties.DisplayValueGrayed = resources.GetString(e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(604506));
            this._checkPointCaptureInterpolated.Properties.DisplayValueUnchecked = resources.GetString(e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(604630));
            this._checkPointCaptureInterpolated.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
            this._checkPointCaptureInterpolated.Properties.RadioGroupIndex = 0;
            this._hlpProvider.SetShowHelp(this._checkPointCaptureInterpolated, ((bool)(resources.GetObject(e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(604760)))));
            this._checkPointCaptureInterpolated.TabStop = false;
            this._checkPointCaptureInterpolated.CheckedChanged += new System.EventHandler(this.OnPointCaptureModeCheckedChanged);
            // 
            // galleryControlGallery1
            // 
            this.galleryControlGallery1.ColumnCount = 4;
            this.galleryControlGallery1.ShowItemText = true;
            this.galleryControlGallery1.UseMaxImageSize = true;
            this.galleryControlGallery1.ItemCheckedChanged += new DevExpress.XtraBars.Ribbon.GalleryItemEventHandler(this.OnThemeGalleryItemCheckedChanged);
            //
            // _grpToolbars
            //
            resources.ApplyResources(this._grpToolbars, e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(604842));
            this._hlpProvider.SetHelpKeyword(this._grpToolbars, resources.GetString(e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(604870)));
            this._hlpProvider.SetHelpNavigator(this._grpToolbars, ((System.Windows.Forms.HelpNavigator)(resources.GetObject(e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(604922)))));
            this._hlpProvider.SetHelpString(this._grpToolbars, resources.GetString(e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(604978)));
            this._grpToolbars.Name = e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(604842);
            this._hlpProvider.SetShowHelp(this._grpToolbars, ((bool)(resources.GetObject(e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(605028)))));
            //
            // ConfigurationForm
            //
            resources.ApplyResources(this, e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(31038));
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this._ctrlTabs);
            this._hlpProvider.SetHelpKeyword(this, resources.GetString(e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(46630)));
            this._hlpProvider.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject(e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(46668)))));
            this._hlpProvider.SetHelpString(this, resources.GetString(e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(46710)));
            this.Name = e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(605074);
            this._hlpProvider.SetShowHelp(this, ((bool)(resources.GetObject(e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(36774)))));
            this.FormClosing += new FormClosingEventHandler(this.OnFormClosing);
            this.Load += new EventHandler(this.OnFormLoad);
            this.Controls.SetChildIndex(this._ctrlTabs, 0);
            this._textNextPanoramaShortcut.Properties.EndInit();
            this._textPreviousPanoramaShortcut.Properties.EndInit();
            this._textExitPanoramaShortcut.Properties.EndInit();
            this._textStartFlashMeasurementShortcut.Properties.EndInit();
            this._comboFlashMeasurementType.Properties.EndInit();
            this._textRepeatMeasurementShortcut.Properties.EndInit();
            this._textStartMeasurementShortcut.Properties.EndInit();
            this._comboMeasurementType.Properties.EndInit();
            this._textRepeatObjectShortcut.Properties.EndInit();
            this._textCreateObjectShortcut.Properties.EndInit();
            this._comboObjectType.Properties.EndInit();
            this._comboObjectPosition.Properties.EndInit();
            this._textScreenshotShortcut.Properties.EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._ctrlTabs)).EndInit();
            this._ctrlTabs.ResumeLayout(false);
            this._tabShortcuts.ResumeLayout(false);
            this.tableLayoutPanel5.ResumeLayout(false);
            this.tableLayoutPanel5.PerformLayout();
            this._textRepeatFeatureShortcut.Properties.EndInit();
            this._comboFeatureType.Properties.EndInit();
            this._textCreateFeatureShortcut.Properties.EndInit();
            this._textRefreshVectorDataShortcut.Properties.EndInit();
            this._tabAssociations.ResumeLayout(false);
            this._tabAssociations.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._pbWarning)).EndInit();
            this._tabConfirmations.ResumeLayout(false);
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this._checkShowVersionHintsOnStartup.Properties.EndInit();
            this._checkShowProjectHints.Properties.EndInit();
            this._checkShowTipsOnStartup.Properties.EndInit();
            this._checkShowScreenshotConfirmation.Properties.EndInit();
            this._checkShowMapExportConfirmation.Properties.EndInit();
            this._tabDisplay.ResumeLayout(false);
            this.tableLayoutPanel4.ResumeLayout(false);
            this.tableLayoutPanel4.PerformLayout();
            this.tableLayoutPanel6.ResumeLayout(false);
            this.tableLayoutPanel6.PerformLayout();
            this._trackAntialiasing.Properties.EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._trackAntialiasing)).EndInit();
            this._cpeBackground.Properties.EndInit();
            this._checkShowSky.Properties.EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._gallerySkins)).EndInit();
            this._gallerySkins.ResumeLayout(false);
            this._checkLargeMenuesAndToolbars.Properties.EndInit();
            this._checkAllowToolbarCustomization.Properties.EndInit();
            this._comboSky.Properties.EndInit();
            this._tabMisc.ResumeLayout(false);
            this.tableLayoutPanel10.ResumeLayout(false);
            this.tableLayoutPanel10.PerformLayout();
            this._checkExclusiveDatabaseAccess.Properties.EndInit();
            this._checkDisableOnlineTest.Properties.EndInit();
            this._checkFocus3dOnMouseOver.Properties.EndInit();
            this._checkInternetAccess.Properties.EndInit();
            this._checkBackupProjects.Properties.EndInit();
            this._checkMultipleInstances.Properties.EndInit();
            this.tableLayoutPanel2.ResumeLayout(false);
            this._checkPointCaptureNearCursor.Properties.EndInit();
            this._checkPointCaptureNearCamera.Properties.EndInit();
            this._checkPointCaptureInterpolated.Properties.EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._grpToolbars)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
