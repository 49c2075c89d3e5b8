#pragma warning disable IDE0060 // Remove unused parameter
#pragma warning disable IDE0068 // Use recommended dispose pattern
#pragma warning disable IDE0069 // Disposable fields should be disposed
#pragma warning disable IDE0067 // Dispose objects before losing scope
#pragma warning disable IDE0051 // Remove unused private member
#pragma warning disable IDE1006 // Naming style
#pragma warning disable IDE0090 // Use 'new(...)'
#pragma warning disable IDE1006 // Naming style
#pragma warning disable CA1031 // Do not catch general exception types

#pragma warning disable CA1307 // string comparisons
#pragma warning disable CA2241 // string formatters
#pragma warning disable CA2100 // Review SQL queries for security vulnerabilities
#pragma warning disable CA1303 // Do not pass literals as localized parameters
#pragma warning disable CS1591 // Elements must be documented
#pragma warning disable S1186 // Methods should not be empty
#pragma warning disable S1066 // Mergeable if statements should be combined

using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Repository;

using AlvoZo.Shared;
using AlvoZo.Shared.Interfaces;
using AlvoZo.Shared.Properties;

using Shared.Assembly;
using Shared.Core;
using Shared.UI.Controls;
using Shared.UI.Forms;

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace AlvoZo.UI.Forms
{
    using StringTable = StringProtection.StringTable;

    public partial class ConfigurationForm : TemplateDialogForm
    {
        #region private methods

        /// <summary>
        /// Every value here is read from the form's resource file under keys from StringTable, so
        /// layout and text change there, not in this code. All four shortcut fields share
        /// OnShortcutKeyDown. The shortcuts tab is selected before the page list is added, and the
        /// order of pages in AddRange is the order the tabs are shown.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void InitializeComponentPart2()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ConfigurationForm));
            this.label20.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject(StringTable.Get(533962))));
            this.label20.Appearance.HoverImage = ((System.Drawing.Image)(resources.GetObject(StringTable.Get(534028))));
            this.label20.Appearance.Image = ((System.Drawing.Image)(resources.GetObject(StringTable.Get(534090))));
            this.label20.Appearance.PressedImage = ((System.Drawing.Image)(resources.GetObject(StringTable.Get(534142))));
            this._hlpProvider.SetHelpKeyword(this.label20, resources.GetString(StringTable.Get(534208)));
            this._hlpProvider.SetHelpNavigator(this.label20, ((System.Windows.Forms.HelpNavigator)(resources.GetObject(StringTable.Get(534250)))));
            this._hlpProvider.SetHelpString(this.label20, resources.GetString(StringTable.Get(534296)));
            this.label20.Name = StringTable.Get(533688);
            this._hlpProvider.SetShowHelp(this.label20, ((System.Boolean)(resources.GetObject(StringTable.Get(534336)))));

            resources.ApplyResources(this.label8, StringTable.Get(159882));
            this._hlpProvider.SetHelpKeyword(this.label8, resources.GetString(StringTable.Get(300176)));
            this._hlpProvider.SetHelpNavigator(this.label8, ((System.Windows.Forms.HelpNavigator)(resources.GetObject(StringTable.Get(300216)))));
            this._hlpProvider.SetHelpString(this.label8, resources.GetString(StringTable.Get(300260)));
            this.label8.Name = StringTable.Get(159882);
            this._hlpProvider.SetShowHelp(this.label8, ((System.Boolean)(resources.GetObject(StringTable.Get(159898)))));
            // 
            // _textRepeatMeasurementShortcut
            // 
            resources.ApplyResources(this._textRepeatMeasurementShortcut, StringTable.Get(534372));
            this._hlpProvider.SetHelpKeyword(this._textRepeatMeasurementShortcut, resources.GetString(StringTable.Get(534436)));
            this._hlpProvider.SetHelpNavigator(this._textRepeatMeasurementShortcut, ((System.Windows.Forms.HelpNavigator)(resources.GetObject(StringTable.Get(534524)))));
            this._hlpProvider.SetHelpString(this._textRepeatMeasurementShortcut, resources.GetString(StringTable.Get(534616)));
            this._textRepeatMeasurementShortcut.Name = StringTable.Get(534372);
            this._textRepeatMeasurementShortcut.Properties.AccessibleDescription = resources.GetString(StringTable.Get(534702));
            this._textRepeatMeasurementShortcut.Properties.AccessibleName = resources.GetString(StringTable.Get(534832));
            this._textRepeatMeasurementShortcut.Properties.AutoHeight = ((System.Boolean)(resources.GetObject(StringTable.Get(534948))));
            this._textRepeatMeasurementShortcut.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject(StringTable.Get(535056))));
            this._textRepeatMeasurementShortcut.Properties.Mask.BeepOnError = ((System.Boolean)(resources.GetObject(StringTable.Get(535178))));
            this._textRepeatMeasurementShortcut.Properties.Mask.EditMask = resources.GetString(StringTable.Get(535298));
            this._textRepeatMeasurementShortcut.Properties.Mask.IgnoreMaskBlank = ((System.Boolean)(resources.GetObject(StringTable.Get(535412))));
            this._textRepeatMeasurementShortcut.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject(StringTable.Get(535540))));
            this._textRepeatMeasurementShortcut.Properties.Mask.PlaceHolder = ((System.Char)(resources.GetObject(StringTable.Get(535654))));
            this._textRepeatMeasurementShortcut.Properties.Mask.SaveLiteral = ((System.Boolean)(resources.GetObject(StringTable.Get(535774))));
            this._textRepeatMeasurementShortcut.Properties.Mask.ShowPlaceHolders = ((System.Boolean)(resources.GetObject(StringTable.Get(535894))));
            this._textRepeatMeasurementShortcut.Properties.Mask.UseMaskAsDisplayFormat = ((System.Boolean)(resources.GetObject(StringTable.Get(536024))));
            this._textRepeatMeasurementShortcut.Properties.NullValuePrompt = resources.GetString(StringTable.Get(536166));
            this._textRepeatMeasurementShortcut.Properties.NullValuePromptShowForEmptyValue = ((System.Boolean)(resources.GetObject(StringTable.Get(536284))));
            this._hlpProvider.SetShowHelp(this._textRepeatMeasurementShortcut, ((System.Boolean)(resources.GetObject(StringTable.Get(536436)))));
            this._textRepeatMeasurementShortcut.KeyDown += this.OnShortcutKeyDown;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, StringTable.Get(31100));
            this._hlpProvider.SetHelpKeyword(this.label1, resources.GetString(StringTable.Get(147302)));
            this._hlpProvider.SetHelpNavigator(this.label1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject(StringTable.Get(147342)))));
            this._hlpProvider.SetHelpString(this.label1, resources.GetString(StringTable.Get(147386)));
            this.label1.Name = StringTable.Get(31100);
            this._hlpProvider.SetShowHelp(this.label1, ((System.Boolean)(resources.GetObject(StringTable.Get(48050)))));
            // 
            // _textStartMeasurementShortcut
            // 
            resources.ApplyResources(this._textStartMeasurementShortcut, StringTable.Get(536518));
            this._hlpProvider.SetHelpKeyword(this._textStartMeasurementShortcut, resources.GetString(StringTable.Get(536580)));
            this._hlpProvider.SetHelpNavigator(this._textStartMeasurementShortcut, ((System.Windows.Forms.HelpNavigator)(resources.GetObject(StringTable.Get(536666)))));
            this._hlpProvider.SetHelpString(this._textStartMeasurementShortcut, resources.GetString(StringTable.Get(536756)));
            this._textStartMeasurementShortcut.Name = StringTable.Get(536518);
            this._textStartMeasurementShortcut.Properties.AccessibleDescription = resources.GetString(StringTable.Get(536840));
            this._textStartMeasurementShortcut.Properties.AccessibleName = resources.GetString(StringTable.Get(536968));
            this._textStartMeasurementShortcut.Properties.AutoHeight = ((System.Boolean)(resources.GetObject(StringTable.Get(537082))));
            this._textStartMeasurementShortcut.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject(StringTable.Get(537188))));
            this._textStartMeasurementShortcut.Properties.Mask.BeepOnError = ((System.Boolean)(resources.GetObject(StringTable.Get(537308))));
            this._textStartMeasurementShortcut.Properties.Mask.EditMask = resources.GetString(StringTable.Get(537426));
            this._textStartMeasurementShortcut.Properties.Mask.IgnoreMaskBlank = ((System.Boolean)(resources.GetObject(StringTable.Get(537538))));
            this._textStartMeasurementShortcut.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject(StringTable.Get(537664))));
            this._textStartMeasurementShortcut.Properties.Mask.PlaceHolder = ((System.Char)(resources.GetObject(StringTable.Get(537776))));
            this._textStartMeasurementShortcut.Properties.Mask.SaveLiteral = ((System.Boolean)(resources.GetObject(StringTable.Get(537894))));
            this._textStartMeasurementShortcut.Properties.Mask.ShowPlaceHolders = ((System.Boolean)(resources.GetObject(StringTable.Get(538012))));
            this._textStartMeasurementShortcut.Properties.Mask.UseMaskAsDisplayFormat = ((System.Boolean)(resources.GetObject(StringTable.Get(538140))));
            this._textStartMeasurementShortcut.Properties.NullValuePrompt = resources.GetString(StringTable.Get(538280));
            this._textStartMeasurementShortcut.Properties.NullValuePromptShowForEmptyValue = ((System.Boolean)(resources.GetObject(StringTable.Get(538396))));
            this._hlpProvider.SetShowHelp(this._textStartMeasurementShortcut, ((System.Boolean)(resources.GetObject(StringTable.Get(538546)))));
            this._textStartMeasurementShortcut.KeyDown += this.OnShortcutKeyDown;
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, StringTable.Get(32266));
            this.label4.Appearance.DisabledImage = ((System.Drawing.Image)(resources.GetObject(StringTable.Get(78778))));
            this.label4.Appearance.Font = ((System.Drawing.Font)(resources.GetObject(StringTable.Get(78844))));
            this.label4.Appearance.FontSizeDelta = ((System.Int32)(resources.GetObject(StringTable.Get(78892))));
            this.label4.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject(StringTable.Get(78958))));
            this.label4.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject(StringTable.Get(79026))));
            this.label4.Appearance.HoverImage = ((System.Drawing.Image)(resources.GetObject(StringTable.Get(79090))));
            this.label4.Appearance.Image = ((System.Drawing.Image)(resources.GetObject(StringTable.Get(79150))));
            this.label4.Appearance.PressedImage = ((System.Drawing.Image)(resources.GetObject(StringTable.Get(79200))));
            this._hlpProvider.SetHelpKeyword(this.label4, resources.GetString(StringTable.Get(79264)));
            this._hlpProvider.SetHelpNavigator(this.label4, ((System.Windows.Forms.HelpNavigator)(resources.GetObject(StringTable.Get(79304)))));
            this._hlpProvider.SetHelpString(this.label4, resources.GetString(StringTable.Get(79348)));
            this.label4.Name = StringTable.Get(32266);
            this._hlpProvider.SetShowHelp(this.label4, ((System.Boolean)(resources.GetObject(StringTable.Get(79386)))));
            // 
            // _comboMeasurementType
            // 
            resources.ApplyResources(this._comboMeasurementType, StringTable.Get(127706));
            this._hlpProvider.SetHelpKeyword(this._comboMeasurementType, resources.GetString(StringTable.Get(127752)));
            this._hlpProvider.SetHelpNavigator(this._comboMeasurementType, ((System.Windows.Forms.HelpNavigator)(resources.GetObject(StringTable.Get(127822)))));
            this._hlpProvider.SetHelpString(this._comboMeasurementType, resources.GetString(StringTable.Get(127896)));
            this._comboMeasurementType.Name = StringTable.Get(127706);
            this._comboMeasurementType.Properties.AccessibleDescription = resources.GetString(StringTable.Get(127964));
            this._comboMeasurementType.Properties.AccessibleName = resources.GetString(StringTable.Get(128076));
            this._comboMeasurementType.Properties.AutoHeight = ((System.Boolean)(resources.GetObject(StringTable.Get(128174))));
            this._comboMeasurementType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject(StringTable.Get(128264)))))});
            this._comboMeasurementType.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.True;
            this._comboMeasurementType.Properties.NullValuePrompt = resources.GetString(StringTable.Get(128348));
            this._comboMeasurementType.Properties.NullValuePromptShowForEmptyValue = ((System.Boolean)(resources.GetObject(StringTable.Get(128448))));
            this._comboMeasurementType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this._hlpProvider.SetShowHelp(this._comboMeasurementType, ((System.Boolean)(resources.GetObject(StringTable.Get(128582)))));
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, StringTable.Get(157978));
            this.label6.Appearance.DisabledImage = ((System.Drawing.Image)(resources.GetObject(StringTable.Get(252642))));
            this.label6.Appearance.Font = ((System.Drawing.Font)(resources.GetObject(StringTable.Get(157930))));
            this.label6.Appearance.FontSizeDelta = ((System.Int32)(resources.GetObject(StringTable.Get(252708))));
            this.label6.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject(StringTable.Get(252774))));
            this.label6.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject(StringTable.Get(252842))));
            this.label6.Appearance.HoverImage = ((System.Drawing.Image)(resources.GetObject(StringTable.Get(252906))));
            this.label6.Appearance.Image = ((System.Drawing.Image)(resources.GetObject(StringTable.Get(252966))));
            this.label6.Appearance.PressedImage = ((System.Drawing.Image)(resources.GetObject(StringTable.Get(253016))));
            this._hlpProvider.SetHelpKeyword(this.label6, resources.GetString(StringTable.Get(253080)));
            this._hlpProvider.SetHelpNavigator(this.label6, ((System.Windows.Forms.HelpNavigator)(resources.GetObject(StringTable.Get(253120)))));
            this._hlpProvider.SetHelpString(this.label6, resources.GetString(StringTable.Get(253164)));
            this.label6.Name = StringTable.Get(157978);
            this._hlpProvider.SetShowHelp(this.label6, ((System.Boolean)(resources.GetObject(StringTable.Get(157994)))));
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, StringTable.Get(158546));
            this._hlpProvider.SetHelpKeyword(this.label7, resources.GetString(StringTable.Get(319278)));
            this._hlpProvider.SetHelpNavigator(this.label7, ((System.Windows.Forms.HelpNavigator)(resources.GetObject(StringTable.Get(319318)))));
            this._hlpProvider.SetHelpString(this.label7, resources.GetString(StringTable.Get(319362)));
            this.label7.Name = StringTable.Get(158546);
            this._hlpProvider.SetShowHelp(this.label7, ((System.Boolean)(resources.GetObject(StringTable.Get(158562)))));
            // 
            // _textRepeatObjectShortcut
            // 
            resources.ApplyResources(this._textRepeatObjectShortcut, StringTable.Get(538626));
            this._hlpProvider.SetHelpKeyword(this._textRepeatObjectShortcut, resources.GetString(StringTable.Get(538680)));
            this._hlpProvider.SetHelpNavigator(this._textRepeatObjectShortcut, ((System.Windows.Forms.HelpNavigator)(resources.GetObject(StringTable.Get(538758)))));
            this._hlpProvider.SetHelpString(this._textRepeatObjectShortcut, resources.GetString(StringTable.Get(538840)));
            this._textRepeatObjectShortcut.Name = StringTable.Get(538626);
            this._textRepeatObjectShortcut.Properties.AccessibleDescription = resources.GetString(StringTable.Get(538916));
            this._textRepeatObjectShortcut.Properties.AccessibleName = resources.GetString(StringTable.Get(539036));
            this._textRepeatObjectShortcut.Properties.AutoHeight = ((System.Boolean)(resources.GetObject(StringTable.Get(539142))));
            this._textRepeatObjectShortcut.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject(StringTable.Get(539240))));
            this._textRepeatObjectShortcut.Properties.Mask.BeepOnError = ((System.Boolean)(resources.GetObject(StringTable.Get(539352))));
            this._textRepeatObjectShortcut.Properties.Mask.EditMask = resources.GetString(StringTable.Get(539462));
            this._textRepeatObjectShortcut.Properties.Mask.IgnoreMaskBlank = ((System.Boolean)(resources.GetObject(StringTable.Get(539566))));
            this._textRepeatObjectShortcut.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject(StringTable.Get(539684))));
            this._textRepeatObjectShortcut.Properties.Mask.PlaceHolder = ((System.Char)(resources.GetObject(StringTable.Get(539788))));
            this._textRepeatObjectShortcut.Properties.Mask.SaveLiteral = ((System.Boolean)(resources.GetObject(StringTable.Get(539898))));
            this._textRepeatObjectShortcut.Properties.Mask.ShowPlaceHolders = ((System.Boolean)(resources.GetObject(StringTable.Get(540008))));
            this._textRepeatObjectShortcut.Properties.Mask.UseMaskAsDisplayFormat = ((System.Boolean)(resources.GetObject(StringTable.Get(540128))));
            this._textRepeatObjectShortcut.Properties.NullValuePrompt = resources.GetString(StringTable.Get(540260));
            this._textRepeatObjectShortcut.Properties.NullValuePromptShowForEmptyValue = ((System.Boolean)(resources.GetObject(StringTable.Get(540368))));
            this._hlpProvider.SetShowHelp(this._textRepeatObjectShortcut, ((System.Boolean)(resources.GetObject(StringTable.Get(540510)))));
            this._textRepeatObjectShortcut.KeyDown += this.OnShortcutKeyDown;
            // 
            // label19
            // 
            resources.ApplyResources(this.label19, StringTable.Get(540582));
            this._hlpProvider.SetHelpKeyword(this.label19, resources.GetString(StringTable.Get(540600)));
            this._hlpProvider.SetHelpNavigator(this.label19, ((System.Windows.Forms.HelpNavigator)(resources.GetObject(StringTable.Get(540642)))));
            this._hlpProvider.SetHelpString(this.label19, resources.GetString(StringTable.Get(540688)));
            this.label19.Name = StringTable.Get(540582);
            this._hlpProvider.SetShowHelp(this.label19, ((System.Boolean)(resources.GetObject(StringTable.Get(540728)))));
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, StringTable.Get(31574));
            this._hlpProvider.SetHelpKeyword(this.label2, resources.GetString(StringTable.Get(153214)));
            this._hlpProvider.SetHelpNavigator(this.label2, ((System.Windows.Forms.HelpNavigator)(resources.GetObject(StringTable.Get(153254)))));
            this._hlpProvider.SetHelpString(this.label2, resources.GetString(StringTable.Get(153298)));
            this.label2.Name = StringTable.Get(31574);
            this._hlpProvider.SetShowHelp(this.label2, ((System.Boolean)(resources.GetObject(StringTable.Get(48084)))));
            // 
            // _textCreateObjectShortcut
            // 
            resources.ApplyResources(this._textCreateObjectShortcut, StringTable.Get(540764));
            this._hlpProvider.SetHelpKeyword(this._textCreateObjectShortcut, resources.GetString(StringTable.Get(540818)));
            this._hlpProvider.SetHelpNavigator(this._textCreateObjectShortcut, ((System.Windows.Forms.HelpNavigator)(resources.GetObject(StringTable.Get(540896)))));
            this._hlpProvider.SetHelpString(this._textCreateObjectShortcut, resources.GetString(StringTable.Get(540978)));
            this._textCreateObjectShortcut.Name = StringTable.Get(540764);
            this._textCreateObjectShortcut.Properties.AccessibleDescription = resources.GetString(StringTable.Get(541054));
            this._textCreateObjectShortcut.Properties.AccessibleName = resources.GetString(StringTable.Get(541174));
            this._textCreateObjectShortcut.Properties.AutoHeight = ((System.Boolean)(resources.GetObject(StringTable.Get(541280))));
            this._textCreateObjectShortcut.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject(StringTable.Get(541378))));
            this._textCreateObjectShortcut.Properties.Mask.BeepOnError = ((System.Boolean)(resources.GetObject(StringTable.Get(541490))));
            this._textCreateObjectShortcut.Properties.Mask.EditMask = resources.GetString(StringTable.Get(541600));
            this._textCreateObjectShortcut.Properties.Mask.IgnoreMaskBlank = ((System.Boolean)(resources.GetObject(StringTable.Get(541704))));
            this._textCreateObjectShortcut.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject(StringTable.Get(541822))));
            this._textCreateObjectShortcut.Properties.Mask.PlaceHolder = ((System.Char)(resources.GetObject(StringTable.Get(541926))));
            this._textCreateObjectShortcut.Properties.Mask.SaveLiteral = ((System.Boolean)(resources.GetObject(StringTable.Get(542036))));
            this._textCreateObjectShortcut.Properties.Mask.ShowPlaceHolders = ((System.Boolean)(resources.GetObject(StringTable.Get(542146))));
            this._textCreateObjectShortcut.Properties.Mask.UseMaskAsDisplayFormat = ((System.Boolean)(resources.GetObject(StringTable.Get(542266))));
            this._textCreateObjectShortcut.Properties.NullValuePrompt = resources.GetString(StringTable.Get(542398));
            this._textCreateObjectShortcut.Properties.NullValuePromptShowForEmptyValue = ((System.Boolean)(resources.GetObject(StringTable.Get(542506))));
            this._hlpProvider.SetShowHelp(this._textCreateObjectShortcut, ((System.Boolean)(resources.GetObject(StringTable.Get(542648)))));
            this._textCreateObjectShortcut.KeyDown += this.OnShortcutKeyDown;
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, StringTable.Get(48118));
            this.label3.Appearance.DisabledImage = ((System.Drawing.Image)(resources.GetObject(StringTable.Get(69168))));
            this.label3.Appearance.Font = ((System.Drawing.Font)(resources.GetObject(StringTable.Get(48134))));
            this.label3.Appearance.FontSizeDelta = ((System.Int32)(resources.GetObject(StringTable.Get(69234))));
            this.label3.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject(StringTable.Get(69300))));
            this.label3.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject(StringTable.Get(69368))));
            this.label3.Appearance.HoverImage = ((System.Drawing.Image)(resources.GetObject(StringTable.Get(69432))));
            this.label3.Appearance.Image = ((System.Drawing.Image)(resources.GetObject(StringTable.Get(69492))));
            this.label3.Appearance.PressedImage = ((System.Drawing.Image)(resources.GetObject(StringTable.Get(69542))));
            this._hlpProvider.SetHelpKeyword(this.label3, resources.GetString(StringTable.Get(69606)));
            this._hlpProvider.SetHelpNavigator(this.label3, ((System.Windows.Forms.HelpNavigator)(resources.GetObject(StringTable.Get(69646)))));
            this._hlpProvider.SetHelpString(this.label3, resources.GetString(StringTable.Get(69690)));
            this.label3.Name = StringTable.Get(48118);
            this._hlpProvider.SetShowHelp(this.label3, ((System.Boolean)(resources.GetObject(StringTable.Get(48182)))));
            // 
            // _comboObjectType
            // 
            resources.ApplyResources(this._comboObjectType, StringTable.Get(542720));
            this._hlpProvider.SetHelpKeyword(this._comboObjectType, resources.GetString(StringTable.Get(542756)));
            this._hlpProvider.SetHelpNavigator(this._comboObjectType, ((System.Windows.Forms.HelpNavigator)(resources.GetObject(StringTable.Get(542816)))));
            this._hlpProvider.SetHelpString(this._comboObjectType, resources.GetString(StringTable.Get(542880)));
            this._comboObjectType.Name = StringTable.Get(542720);
            this._comboObjectType.Properties.AccessibleDescription = resources.GetString(StringTable.Get(542938));
            this._comboObjectType.Properties.AccessibleName = resources.GetString(StringTable.Get(543040));
            this._comboObjectType.Properties.AutoHeight = ((System.Boolean)(resources.GetObject(StringTable.Get(543128))));
            this._comboObjectType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject(StringTable.Get(543208)))))});
            this._comboObjectType.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.True;
            this._comboObjectType.Properties.NullValuePrompt = resources.GetString(StringTable.Get(543282));
            this._comboObjectType.Properties.NullValuePromptShowForEmptyValue = ((System.Boolean)(resources.GetObject(StringTable.Get(543372))));
            this._comboObjectType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this._hlpProvider.SetShowHelp(this._comboObjectType, ((System.Boolean)(resources.GetObject(StringTable.Get(543496)))));
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, StringTable.Get(92910));
            this._hlpProvider.SetHelpKeyword(this.label5, resources.GetString(StringTable.Get(93412)));
            this._hlpProvider.SetHelpNavigator(this.label5, ((System.Windows.Forms.HelpNavigator)(resources.GetObject(StringTable.Get(93452)))));
            this._hlpProvider.SetHelpString(this.label5, resources.GetString(StringTable.Get(93496)));
            this.label5.Name = StringTable.Get(92910);
            this._hlpProvider.SetShowHelp(this.label5, ((System.Boolean)(resources.GetObject(StringTable.Get(93534)))));
            // 
            // _comboObjectPosition
            // 
            resources.ApplyResources(this._comboObjectPosition, StringTable.Get(543550));
            this._hlpProvider.SetHelpKeyword(this._comboObjectPosition, resources.GetString(StringTable.Get(543594)));
            this._hlpProvider.SetHelpNavigator(this._comboObjectPosition, ((System.Windows.Forms.HelpNavigator)(resources.GetObject(StringTable.Get(543662)))));
            this._hlpProvider.SetHelpString(this._comboObjectPosition, resources.GetString(StringTable.Get(543734)));
            this._comboObjectPosition.Name = StringTable.Get(543550);
            this._comboObjectPosition.Properties.AccessibleDescription = resources.GetString(StringTable.Get(543800));
            this._comboObjectPosition.Properties.AccessibleName = resources.GetString(StringTable.Get(543910));
            this._comboObjectPosition.Properties.AutoHeight = ((System.Boolean)(resources.GetObject(StringTable.Get(544006))));
            this._comboObjectPosition.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject(StringTable.Get(544094)))))});
            this._comboObjectPosition.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.True;
            this._comboObjectPosition.Properties.NullValuePrompt = resources.GetString(StringTable.Get(544176));
            this._comboObjectPosition.Properties.NullValuePromptShowForEmptyValue = ((System.Boolean)(resources.GetObject(StringTable.Get(544274))));
            this._comboObjectPosition.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this._hlpProvider.SetShowHelp(this._comboObjectPosition, ((System.Boolean)(resources.GetObject(StringTable.Get(544406)))));
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, StringTable.Get(295080));
            this.label9.Appearance.DisabledImage = ((System.Drawing.Image)(resources.GetObject(StringTable.Get(295096))));
            this.label9.Appearance.Font = ((System.Drawing.Font)(resources.GetObject(StringTable.Get(295162))));
            this.label9.Appearance.FontSizeDelta = ((System.Int32)(resources.GetObject(StringTable.Get(295210))));
            this.label9.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject(StringTable.Get(295276))));
            this.label9.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject(StringTable.Get(295344))));
            this.label9.Appearance.HoverImage = ((System.Drawing.Image)(resources.GetObject(StringTable.Get(295408))));
            this.label9.Appearance.Image = ((System.Drawing.Image)(resources.GetObject(StringTable.Get(295468))));
            this.label9.Appearance.PressedImage = ((System.Drawing.Image)(resources.GetObject(StringTable.Get(295518))));
            this._hlpProvider.SetHelpKeyword(this.label9, resources.GetString(StringTable.Get(295582)));
            this._hlpProvider.SetHelpNavigator(this.label9, ((System.Windows.Forms.HelpNavigator)(resources.GetObject(StringTable.Get(295622)))));
            this._hlpProvider.SetHelpString(this.label9, resources.GetString(StringTable.Get(295666)));
            this.label9.Name = StringTable.Get(295080);
            this._hlpProvider.SetShowHelp(this.label9, ((System.Boolean)(resources.GetObject(StringTable.Get(295704)))));
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, StringTable.Get(160302));
            this._hlpProvider.SetHelpKeyword(this.label10, resources.GetString(StringTable.Get(326786)));
            this._hlpProvider.SetHelpNavigator(this.label10, ((System.Windows.Forms.HelpNavigator)(resources.GetObject(StringTable.Get(326828)))));
            this._hlpProvider.SetHelpString(this.label10, resources.GetString(StringTable.Get(326874)));
            this.label10.Name = StringTable.Get(160302);
            this._hlpProvider.SetShowHelp(this.label10, ((System.Boolean)(resources.GetObject(StringTable.Get(160320)))));
            // 
            // at
            // 
            resources.ApplyResources(this.at, StringTable.Get(544468));
            this._hlpProvider.SetHelpKeyword(this.at, resources.GetString(StringTable.Get(544476)));
            this._hlpProvider.SetHelpNavigator(this.at, ((System.Windows.Forms.HelpNavigator)(resources.GetObject(StringTable.Get(544508)))));
            this._hlpProvider.SetHelpString(this.at, resources.GetString(StringTable.Get(544544)));
            this.at.Name = StringTable.Get(544468);
            this._hlpProvider.SetShowHelp(this.at, ((System.Boolean)(resources.GetObject(StringTable.Get(544574)))));
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, StringTable.Get(230156));
            this._hlpProvider.SetHelpKeyword(this.label12, resources.GetString(StringTable.Get(319564)));
            this._hlpProvider.SetHelpNavigator(this.label12, ((System.Windows.Forms.HelpNavigator)(resources.GetObject(StringTable.Get(319606)))));
            this._hlpProvider.SetHelpString(this.label12, resources.GetString(StringTable.Get(319652)));
            this.label12.Name = StringTable.Get(230156);
            this._hlpProvider.SetShowHelp(this.label12, ((System.Boolean)(resources.GetObject(StringTable.Get(319692)))));
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, StringTable.Get(228272));
            this._hlpProvider.SetHelpKeyword(this.label11, resources.GetString(StringTable.Get(319400)));
            this._hlpProvider.SetHelpNavigator(this.label11, ((System.Windows.Forms.HelpNavigator)(resources.GetObject(StringTable.Get(319442)))));
            this._hlpProvider.SetHelpString(this.label11, resources.GetString(StringTable.Get(319488)));
            this.label11.Name = StringTable.Get(228272);
            this._hlpProvider.SetShowHelp(this.label11, ((System.Boolean)(resources.GetObject(StringTable.Get(319528)))));
            // 
            // _textScreenshotShortcut
            // 
            resources.ApplyResources(this._textScreenshotShortcut, StringTable.Get(544600));
            this._hlpProvider.SetHelpKeyword(this._textScreenshotShortcut, resources.GetString(StringTable.Get(544650)));
            this._hlpProvider.SetHelpNavigator(this._textScreenshotShortcut, ((System.Windows.Forms.HelpNavigator)(resources.GetObject(StringTable.Get(544724)))));
            this._hlpProvider.SetHelpString(this._textScreenshotShortcut, resources.GetString(StringTable.Get(544802)));
            this._textScreenshotShortcut.Name = StringTable.Get(544600);
            this._textScreenshotShortcut.Properties.AccessibleDescription = resources.GetString(StringTable.Get(544874));
            this._textScreenshotShortcut.Properties.AccessibleName = resources.GetString(StringTable.Get(544990));
            this._textScreenshotShortcut.Properties.AutoHeight = ((System.Boolean)(resources.GetObject(StringTable.Get(545092))));
            this._textScreenshotShortcut.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject(StringTable.Get(545186))));
            this._textScreenshotShortcut.Properties.Mask.BeepOnError = ((System.Boolean)(resources.GetObject(StringTable.Get(545294))));
            this._textScreenshotShortcut.Properties.Mask.EditMask = resources.GetString(StringTable.Get(545400));
            this._textScreenshotShortcut.Properties.Mask.IgnoreMaskBlank = ((System.Boolean)(resources.GetObject(StringTable.Get(545500))));
            this._textScreenshotShortcut.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject(StringTable.Get(545614))));
            this._textScreenshotShortcut.Properties.Mask.PlaceHolder = ((System.Char)(resources.GetObject(StringTable.Get(545714))));
            this._textScreenshotShortcut.Properties.Mask.SaveLiteral = ((System.Boolean)(resources.GetObject(StringTable.Get(545820))));
            this._textScreenshotShortcut.Properties.Mask.ShowPlaceHolders = ((System.Boolean)(resources.GetObject(StringTable.Get(545926))));
            this._textScreenshotShortcut.Properties.Mask.UseMaskAsDisplayFormat = ((System.Boolean)(resources.GetObject(StringTable.Get(546042))));
            this._textScreenshotShortcut.Properties.NullValuePrompt = resources.GetString(StringTable.Get(546170));
            this._textScreenshotShortcut.Properties.NullValuePromptShowForEmptyValue = ((System.Boolean)(resources.GetObject(StringTable.Get(546274))));
            this._hlpProvider.SetShowHelp(this._textScreenshotShortcut, ((System.Boolean)(resources.GetObject(StringTable.Get(546412)))));
            this._textScreenshotShortcut.KeyDown += this.OnShortcutKeyDown;
            // 
            // label22
            // 
            resources.ApplyResources(this.label22, StringTable.Get(546480));
            this.label22.Appearance.DisabledImage = ((System.Drawing.Image)(resources.GetObject(StringTable.Get(546498))));
            this.label22.Appearance.Font = ((System.Drawing.Font)(resources.GetObject(StringTable.Get(546566))));
            this.label22.Appearance.FontSizeDelta = ((System.Int32)(resources.GetObject(StringTable.Get(546616))));
            this.label22.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject(StringTable.Get(546684))));
            this.label22.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject(StringTable.Get(546754))));
            this.label22.Appearance.HoverImage = ((System.Drawing.Image)(resources.GetObject(StringTable.Get(546820))));
            this.label22.Appearance.Image = ((System.Drawing.Image)(resources.GetObject(StringTable.Get(546882))));
            this.label22.Appearance.PressedImage = ((System.Drawing.Image)(resources.GetObject(StringTable.Get(546934))));
            this._hlpProvider.SetHelpKeyword(this.label22, resources.GetString(StringTable.Get(547000)));
            this._hlpProvider.SetHelpNavigator(this.label22, ((System.Windows.Forms.HelpNavigator)(resources.GetObject(StringTable.Get(547042)))));
            this._hlpProvider.SetHelpString(this.label22, resources.GetString(StringTable.Get(547088)));
            this.label22.Name = StringTable.Get(546480);
            this._hlpProvider.SetShowHelp(this.label22, ((System.Boolean)(resources.GetObject(StringTable.Get(547128)))));
            // 
            // _ctrlTabs
            // 
            resources.ApplyResources(this._ctrlTabs, StringTable.Get(124010));
            this._hlpProvider.SetHelpKeyword(this._ctrlTabs, resources.GetString(StringTable.Get(124032)));
            this._hlpProvider.SetHelpNavigator(this._ctrlTabs, ((System.Windows.Forms.HelpNavigator)(resources.GetObject(StringTable.Get(124078)))));
            this._hlpProvider.SetHelpString(this._ctrlTabs, resources.GetString(StringTable.Get(124128)));
            this._ctrlTabs.Name = StringTable.Get(124010);
            this._ctrlTabs.SelectedTabPage = this._tabShortcuts;
            this._hlpProvider.SetShowHelp(this._ctrlTabs, ((System.Boolean)(resources.GetObject(StringTable.Get(166622)))));
            this._ctrlTabs.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this._tabShortcuts,
            this._tabAssociations,
            this._tabConfirmations,
            this._tabDisplay,
            this._tabMisc});
            // 
            // _tabShortcuts
            // 
            resources.ApplyResources(this._tabShortcuts, StringTable.Get(547164));
            this._tabShortcuts.Controls.Add(this.tableLayoutPanel5);
            this._hlpProvider.SetHelpKeyword(this._tabShortcuts, resources.GetString(StringTable.Get(547194)));
        }
        #endregion
    }
}
