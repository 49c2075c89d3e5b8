#region

using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraLayout.Utils;
using log4net;
using AlvoZo.Shared;
using Shared.UI;
using Shared.UI.Controls;
using Shared.UI.Forms;

#endregion

namespace AlvoZo.UI.Forms
{
    /// <summary>
    /// Das Konfigurations-Dialog Panel
    /// </summary>
    public partial class ConfigurationForm
    {
        /// <summary>
        /// Every resource key cast to bool, int, FontStyle, LinearGradientMode or HelpNavigator
        /// must exist, since unboxing a missing entry throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponentPart6()
        {
            var componentResourceManager = new ComponentResourceManager(typeof (ConfigurationForm));
            componentResourceManager.ApplyResources(labelControl31, "labelControl31");
            labelControl31.Appearance.DisabledImage =
                (Image) componentResourceManager.GetObject("labelControl31.Appearance.DisabledImage");
            labelControl31.Appearance.Font = (Font) componentResourceManager.GetObject("labelControl31.Appearance.Font");
            labelControl31.Appearance.FontSizeDelta =
                (int) componentResourceManager.GetObject("labelControl31.Appearance.FontSizeDelta");
            labelControl31.Appearance.FontStyleDelta =
                (FontStyle) componentResourceManager.GetObject("labelControl31.Appearance.FontStyleDelta");
            labelControl31.Appearance.GradientMode =
                (LinearGradientMode) componentResourceManager.GetObject(
                                                   "labelControl31.Appearance.GradientMode");
            labelControl31.Appearance.HoverImage =
                (Image) componentResourceManager.GetObject("labelControl31.Appearance.HoverImage");
            labelControl31.Appearance.Image = (Image) componentResourceManager.GetObject("labelControl31.Appearance.Image");
            labelControl31.Appearance.PressedImage =
                (Image) componentResourceManager.GetObject("labelControl31.Appearance.PressedImage");
            _hlpProvider.SetHelpKeyword(labelControl31, componentResourceManager.GetString("labelControl31.HelpKeyword"));
            _hlpProvider.SetHelpNavigator(
                labelControl31, (HelpNavigator) componentResourceManager.GetObject("labelControl31.HelpNavigator"));
            _hlpProvider.SetHelpString(labelControl31, componentResourceManager.GetString("labelControl31.HelpString"));
            labelControl31.Name = "labelControl31";
            _hlpProvider.SetShowHelp(labelControl31, (bool) componentResourceManager.GetObject("labelControl31.ShowHelp"));
            componentResourceManager.ApplyResources(_checkLargeMenuesAndToolbars, "_checkLargeMenuesAndToolbars");
            _hlpProvider.SetHelpKeyword(_checkLargeMenuesAndToolbars,
                                        componentResourceManager.GetString("_checkLargeMenuesAndToolbars.HelpKeyword"));
            _hlpProvider.SetHelpNavigator(_checkLargeMenuesAndToolbars, (HelpNavigator)
                                                                        componentResourceManager.GetObject(
                                                                            "_checkLargeMenuesAndToolbars.HelpNavigator"));
            _hlpProvider.SetHelpString(_checkLargeMenuesAndToolbars,
                                       componentResourceManager.GetString("_checkLargeMenuesAndToolbars.HelpString"));
            _checkLargeMenuesAndToolbars.Name = "_checkLargeMenuesAndToolbars";
            _checkLargeMenuesAndToolbars.Properties.AccessibleDescription =
                componentResourceManager.GetString("_checkLargeMenuesAndToolbars.Properties.AccessibleDescription");
            _checkLargeMenuesAndToolbars.Properties.AccessibleName =
                componentResourceManager.GetString("_checkLargeMenuesAndToolbars.Properties.AccessibleName");
            _checkLargeMenuesAndToolbars.Properties.AutoHeight =
                (bool)
                componentResourceManager.GetObject(
                    "_checkLargeMenuesAndToolbars.Properties.AutoHeight");
            _checkLargeMenuesAndToolbars.Properties.Caption =
                componentResourceManager.GetString(
                    "_checkLargeMenuesAndToolbars.Properties.Caption");
            _checkLargeMenuesAndToolbars.Properties.DisplayValueChecked =
                componentResourceManager.GetString(
                    "_checkLargeMenuesAndToolbars.Properties.DisplayValueChecked");
            _checkLargeMenuesAndToolbars.Properties.DisplayValueGrayed =
                componentResourceManager.GetString(
                    "_checkLargeMenuesAndToolbars.Properties.DisplayValueGrayed");
            _checkLargeMenuesAndToolbars.Properties.DisplayValueUnchecked =
                componentResourceManager.GetString(
                    "_checkLargeMenuesAndToolbars.Properties.DisplayValueUnchecked");
            _checkLargeMenuesAndToolbars.Properties.LookAndFeel.TouchUIMode =
                DevExpress.LookAndFeel.TouchUIMode.
                    True;
            _hlpProvider.SetShowHelp(_checkLargeMenuesAndToolbars,
                                     (bool)
                                     componentResourceManager.GetObject
                                         ("_checkLargeMenuesAndToolbars.ShowHelp"));
            _checkLargeMenuesAndToolbars.CheckedChanged += OnLargeMenusAndToolbarsCheckedChanged;
            componentResourceManager.ApplyResources(_checkAllowToolbarCustomization,
                                                    "_checkAllowToolbarCustomization");
            _hlpProvider.SetHelpKeyword(_checkAllowToolbarCustomization,
                                        componentResourceManager.GetString("_checkAllowToolbarCustomization.HelpKeyword"));
            _hlpProvider.SetHelpNavigator(_checkAllowToolbarCustomization, (HelpNavigator)
                                                                           componentResourceManager.GetObject(
                                                                               "_checkAllowToolbarCustomization.HelpNavigator"));
            _hlpProvider.SetHelpString(_checkAllowToolbarCustomization,
                                       componentResourceManager.GetString("_checkAllowToolbarCustomization.HelpString"));
            _checkAllowToolbarCustomization.Name = "_checkAllowToolbarCustomization";
            _checkAllowToolbarCustomization.Properties.AccessibleDescription =
                componentResourceManager.GetString("_checkAllowToolbarCustomization.Properties.AccessibleDescription");
            _checkAllowToolbarCustomization.Properties.AccessibleName =
                componentResourceManager.GetString("_checkAllowToolbarCustomization.Properties.AccessibleName");
            _checkAllowToolbarCustomization.Properties.AutoHeight =
                (bool)
                componentResourceManager.GetObject(
                    "_checkAllowToolbarCustomization.Properties.AutoHeight");
            _checkAllowToolbarCustomization.Properties.Caption =
                componentResourceManager.GetString(
                    "_checkAllowToolbarCustomization.Properties.Caption");
            _checkAllowToolbarCustomization.Properties.DisplayValueChecked =
                componentResourceManager.GetString(
                    "_checkAllowToolbarCustomization.Properties.DisplayValueChecked");
            _checkAllowToolbarCustomization.Properties.DisplayValueGrayed =
                componentResourceManager.GetString(
                    "_checkAllowToolbarCustomization.Properties.DisplayValueGrayed");
            _checkAllowToolbarCustomization.Properties.DisplayValueUnchecked =
                componentResourceManager.GetString(
                    "_checkAllowToolbarCustomization.Properties.DisplayValueUnchecked");
            _checkAllowToolbarCustomization.Properties.LookAndFeel.TouchUIMode =
                DevExpress.LookAndFeel.TouchUIMode.
                    True;
            _hlpProvider.SetShowHelp(_checkAllowToolbarCustomization,
                                     (bool)
                                     componentResourceManager.GetObject
                                         ("_checkAllowToolbarCustomization.ShowHelp"));
            _checkAllowToolbarCustomization.CheckedChanged += OnAllowToolbarCustomizationCheckedChanged;
            componentResourceManager.ApplyResources(labelControl43, "labelControl43");
            labelControl43.Appearance.DisabledImage =
                (Image) componentResourceManager.GetObject("labelControl43.Appearance.DisabledImage");
            labelControl43.Appearance.Font = (Font) componentResourceManager.GetObject("labelControl43.Appearance.Font");
            labelControl43.Appearance.FontSizeDelta =
                (int) componentResourceManager.GetObject("labelControl43.Appearance.FontSizeDelta");
            labelControl43.Appearance.FontStyleDelta =
                (FontStyle) componentResourceManager.GetObject("labelControl43.Appearance.FontStyleDelta");
            labelControl43.Appearance.GradientMode =
                (LinearGradientMode) componentResourceManager.GetObject(
                                                   "labelControl43.Appearance.GradientMode");
            labelControl43.Appearance.HoverImage =
                (Image) componentResourceManager.GetObject("labelControl43.Appearance.HoverImage");
            labelControl43.Appearance.Image = (Image) componentResourceManager.GetObject("labelControl43.Appearance.Image");
            labelControl43.Appearance.PressedImage =
                (Image) componentResourceManager.GetObject("labelControl43.Appearance.PressedImage");
            _hlpProvider.SetHelpKeyword(labelControl43, componentResourceManager.GetString("labelControl43.HelpKeyword"));
            _hlpProvider.SetHelpNavigator(
                labelControl43, (HelpNavigator) componentResourceManager.GetObject("labelControl43.HelpNavigator"));
            _hlpProvider.SetHelpString(labelControl43, componentResourceManager.GetString("labelControl43.HelpString"));
            labelControl43.Name = "labelControl43";
            _hlpProvider.SetShowHelp(labelControl43, (bool) componentResourceManager.GetObject("labelControl43.ShowHelp"));
            componentResourceManager.ApplyResources(_comboSky, "_comboSky");
            _hlpProvider.SetHelpKeyword(_comboSky, componentResourceManager.GetString("_comboSky.HelpKeyword"));
            _hlpProvider.SetHelpNavigator(_comboSky,
                                          (HelpNavigator) componentResourceManager.GetObject("_comboSky.HelpNavigator"));
            _hlpProvider.SetHelpString(_comboSky, componentResourceManager.GetString("_comboSky.HelpString"));
            _comboSky.Name = "_comboSky";
            _comboSky.Properties.AccessibleDescription =
                componentResourceManager.GetString("_comboSky.Properties.AccessibleDescription");
            _comboSky.Properties.AccessibleName = componentResourceManager.GetString("_comboSky.Properties.AccessibleName");
            _comboSky.Properties.AutoHeight =
                (bool) componentResourceManager.GetObject("_comboSky.Properties.AutoHeight");
            _comboSky.Properties.Buttons.AddRange(new[]
                                                  {
                                                      new EditorButton(
                                                          (ButtonPredefines)
                                                          componentResourceManager.GetObject(
                                                              "_comboSky.Properties.Buttons"))
                                                  });
            _comboSky.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.True;
            _comboSky.Properties.NullValuePrompt = componentResourceManager.GetString("_comboSky.Properties.NullValuePrompt");
            _comboSky.Properties.NullValuePromptShowForEmptyValue =
                (bool)
                componentResourceManager.GetObject(
                    "_comboSky.Properties.NullValuePromptShowForEmptyValue");
            _comboSky.Properties.TextEditStyle = TextEditStyles.HideTextEditor;
            _hlpProvider.SetShowHelp(_comboSky, (bool) componentResourceManager.GetObject("_comboSky.ShowHelp"));
            _comboSky.SelectedIndexChanged += OnSelectedSkyIndexChanged;
            componentResourceManager.ApplyResources(_tabMisc, "_tabMisc");
            _tabMisc.Controls.Add(tableLayoutPanel10);
            _hlpProvider.SetHelpKeyword(_tabMisc, componentResourceManager.GetString("_tabMisc.HelpKeyword"));
            _hlpProvider.SetHelpNavigator(_tabMisc,
                                          (HelpNavigator) componentResourceManager.GetObject("_tabMisc.HelpNavigator"));
            _hlpProvider.SetHelpString(_tabMisc, componentResourceManager.GetString("_tabMisc.HelpString"));
            _tabMisc.Name = "_tabMisc";
            _hlpProvider.SetShowHelp(_tabMisc, (bool) componentResourceManager.GetObject("_tabMisc.ShowHelp"));
            componentResourceManager.ApplyResources(tableLayoutPanel10, "tableLayoutPanel10");
            tableLayoutPanel10.Controls.Add(_checkExclusiveDatabaseAccess, 1, 12);
            tableLayoutPanel10.Controls.Add(labelControl36, 0, 12);
            tableLayoutPanel10.Controls.Add(labelControl35, 0, 11);
            tableLayoutPanel10.Controls.Add(_checkDisableOnlineTest, 1, 5);
            tableLayoutPanel10.Controls.Add(labelControl34, 0, 5);
            tableLayoutPanel10.Controls.Add(labelControl33, 0, 10);
            tableLayoutPanel10.Controls.Add(labelControl32, 0, 9);
            tableLayoutPanel10.Controls.Add(_checkFocus3dOnMouseOver, 1, 8);
            tableLayoutPanel10.Controls.Add(_checkInternetAccess, 1, 6);
            tableLayoutPanel10.Controls.Add(labelControl15, 0, 8);
            tableLayoutPanel10.Controls.Add(_checkBackupProjects, 1, 3);
            tableLayoutPanel10.Controls.Add(labelControl16, 0, 6);
            tableLayoutPanel10.Controls.Add(_checkMultipleInstances, 1, 1);
            tableLayoutPanel10.Controls.Add(labelControl17, 0, 3);
            tableLayoutPanel10.Controls.Add(labelControl18, 0, 1);
            tableLayoutPanel10.Controls.Add(labelControl19, 0, 7);
            tableLayoutPanel10.Controls.Add(labelControl20, 0, 4);
            tableLayoutPanel10.Controls.Add(labelControl21, 0, 2);
            tableLayoutPanel10.Controls.Add(labelControl22, 0, 0);
            tableLayoutPanel10.Controls.Add(tableLayoutPanel2, 1, 10);
            _hlpProvider.SetHelpKeyword(tableLayoutPanel10,
                                        componentResourceManager.GetString("tableLayoutPanel10.HelpKeyword"));
            _hlpProvider.SetHelpNavigator(
                tableLayoutPanel10, (HelpNavigator) componentResourceManager.GetObject("tableLayoutPanel10.HelpNavigator"));
            _hlpProvider.SetHelpString(tableLayoutPanel10, componentResourceManager.GetString("tableLayoutPanel10.HelpString"));
            tableLayoutPanel10.Name = "tableLayoutPanel10";
            _hlpProvider.SetShowHelp(tableLayoutPanel10, (bool) componentResourceManager.GetObject("tableLayoutPanel10.ShowHelp"));
            componentResourceManager.ApplyResources(_checkExclusiveDatabaseAccess, "_checkExclusiveDatabaseAccess");
            _hlpProvider.SetHelpKeyword(_checkExclusiveDatabaseAccess,
                                        componentResourceManager.GetString("_checkExclusiveDatabaseAccess.HelpKeyword"));
            _hlpProvider.SetHelpNavigator(_checkExclusiveDatabaseAccess, (HelpNavigator)
                                                                         componentResourceManager.GetObject(
                                                                             "_checkExclusiveDatabaseAccess.HelpNavigator"));
            _hlpProvider.SetHelpString(_checkExclusiveDatabaseAccess,
                                       componentResourceManager.GetString("_checkExclusiveDatabaseAccess.HelpString"));
            _checkExclusiveDatabaseAccess.Name = "_checkExclusiveDatabaseAccess";
            _checkExclusiveDatabaseAccess.Properties.AccessibleDescription =
                componentResourceManager.GetString("_checkExclusiveDatabaseAccess.Properties.AccessibleDescription");
            _checkExclusiveDatabaseAccess.Properties.AccessibleName =
                componentResourceManager.GetString("_checkExclusiveDatabaseAccess.Properties.AccessibleName");
            _checkExclusiveDatabaseAccess.Properties.AutoHeight =
                (bool)
                componentResourceManager.GetObject(
                    "_checkExclusiveDatabaseAccess.Properties.AutoHeight");
            _checkExclusiveDatabaseAccess.Properties.AutoWidth = true;
            _checkExclusiveDatabaseAccess.Properties.Caption =
                componentResourceManager.GetString(
                    "_checkExclusiveDatabaseAccess.Properties.Caption");
            _checkExclusiveDatabaseAccess.Properties.DisplayValueChecked =
                componentResourceManager.GetString(
                    "_checkExclusiveDatabaseAccess.Properties.DisplayValueChecked");
            _checkExclusiveDatabaseAccess.Properties.DisplayValueGrayed =
                componentResourceManager.GetString(
                    "_checkExclusiveDatabaseAccess.Properties.DisplayValueGrayed");
            _checkExclusiveDatabaseAccess.Properties.DisplayValueUnchecked =
                componentResourceManager.GetString(
                    "_checkExclusiveDatabaseAccess.Properties.DisplayValueUnchecked");
            _checkExclusiveDatabaseAccess.Properties.LookAndFeel.TouchUIMode =
                DevExpress.LookAndFeel.TouchUIMode.
                    True;
            _hlpProvider.SetShowHelp(_checkExclusiveDatabaseAccess,
                                     (bool)
                                     componentResourceManager.GetObject
                                         ("_checkExclusiveDatabaseAccess.ShowHelp"));
            _checkExclusiveDatabaseAccess.CheckedChanged += OnExclusiveDatabaseAccessCheckedChanged;
            componentResourceManager.ApplyResources(labelControl36, "labelControl36");
            labelControl36.Appearance.DisabledImage =
                (Image) componentResourceManager.GetObject("labelControl36.Appearance.DisabledImage");
            labelControl36.Appearance.Font = (Font) componentResourceManager.GetObject("labelControl36.Appearance.Font");
            labelControl36.Appearance.FontSizeDelta =
                (int) componentResourceManager.GetObject("labelControl36.Appearance.FontSizeDelta");
            labelControl36.Appearance.FontStyleDelta =
                (FontStyle) componentResourceManager.GetObject("labelControl36.Appearance.FontStyleDelta");
            labelControl36.Appearance.GradientMode =
                (LinearGradientMode) componentResourceManager.GetObject(
                                                   "labelControl36.Appearance.GradientMode");
            labelControl36.Appearance.HoverImage =
                (Image) componentResourceManager.GetObject("labelControl36.Appearance.HoverImage");
            labelControl36.Appearance.Image = (Image) componentResourceManager.GetObject("labelControl36.Appearance.Image");
            labelControl36.Appearance.PressedImage =
                (Image) componentResourceManager.GetObject("labelControl36.Appearance.PressedImage");
            _hlpProvider.SetHelpKeyword(labelControl36, componentResourceManager.GetString("labelControl36.HelpKeyword"));
            _hlpProvider.SetHelpNavigator(
                labelControl36, (HelpNavigator) componentResourceManager.GetObject("labelControl36.HelpNavigator"));
            _hlpProvider.SetHelpString(labelControl36, componentResourceManager.GetString("labelControl36.HelpString"));
            labelControl36.Name = "labelControl36";
            _hlpProvider.SetShowHelp(labelControl36, (bool) componentResourceManager.GetObject("labelControl36.ShowHelp"));
            componentResourceManager.ApplyResources(labelControl35, "labelControl35");
            labelControl35.Appearance.DisabledImage =
                (Image) componentResourceManager.GetObject("labelControl35.Appearance.DisabledImage");
            labelControl35.Appearance.Font = (Font) componentResourceManager.GetObject("labelControl35.Appearance.Font");
            labelControl35.Appearance.FontSizeDelta =
                (int) componentResourceManager.GetObject("labelControl35.Appearance.FontSizeDelta");
            labelControl35.Appearance.FontStyleDelta =
                (FontStyle) componentResourceManager.GetObject("labelControl35.Appearance.FontStyleDelta");
            labelControl35.Appearance.GradientMode =
                (LinearGradientMode) componentResourceManager.GetObject(
                                                   "labelControl35.Appearance.GradientMode");
            labelControl35.Appearance.HoverImage =
                (Image) componentResourceManager.GetObject("labelControl35.Appearance.HoverImage");
            labelControl35.Appearance.Image = (Image) componentResourceManager.GetObject("labelControl35.Appearance.Image");
            labelControl35.Appearance.PressedImage =
                (Image) componentResourceManager.GetObject("labelControl35.Appearance.PressedImage");
            _hlpProvider.SetHelpKeyword(labelControl35, componentResourceManager.GetString("labelControl35.HelpKeyword"));
            _hlpProvider.SetHelpNavigator(
                labelControl35, (HelpNavigator) componentResourceManager.GetObject("labelControl35.HelpNavigator"));
            _hlpProvider.SetHelpString(labelControl35, componentResourceManager.GetString("labelControl35.HelpString"));
            labelControl35.Name = "labelControl35";
            _hlpProvider.SetShowHelp(labelControl35, (bool) componentResourceManager.GetObject("labelControl35.ShowHelp"));
            componentResourceManager.ApplyResources(_checkDisableOnlineTest, "_checkDisableOnlineTest");
            _hlpProvider.SetHelpKeyword(_checkDisableOnlineTest,
                                        componentResourceManager.GetString("_checkDisableOnlineTest.HelpKeyword"));
            _hlpProvider.SetHelpNavigator(_checkDisableOnlineTest, (HelpNavigator)
                                                                   componentResourceManager.GetObject(
                                                                       "_checkDisableOnlineTest.HelpNavigator"));
            _hlpProvider.SetHelpString(_checkDisableOnlineTest,
                                       componentResourceManager.GetString("_checkDisableOnlineTest.HelpString"));
            _checkDisableOnlineTest.Name = "_checkDisableOnlineTest";
            _checkDisableOnlineTest.Properties.AccessibleDescription =
                componentResourceManager.GetString("_checkDisableOnlineTest.Properties.AccessibleDescription");
            _checkDisableOnlineTest.Properties.AccessibleName =
                componentResourceManager.GetString("_checkDisableOnlineTest.Properties.AccessibleName");
            _checkDisableOnlineTest.Properties.AutoHeight =
                (bool)
                componentResourceManager.GetObject(
                    "_checkDisableOnlineTest.Properties.AutoHeight");
            _checkDisableOnlineTest.Properties.AutoWidth = true;
            _checkDisableOnlineTest.Properties.Caption =
                componentResourceManager.GetString(
                    "_checkDisableOnlineTest.Properties.Caption");
            _checkDisableOnlineTest.Properties.DisplayValueChecked =
                componentResourceManager.GetString(
                    "_checkDisableOnlineTest.Properties.DisplayValueChecked");
            _checkDisableOnlineTest.Properties.DisplayValueGrayed =
                componentResourceManager.GetString(
                    "_checkDisableOnlineTest.Properties.DisplayValueGrayed");
            _checkDisableOnlineTest.Properties.DisplayValueUnchecked =
                componentResourceManager.GetString(
                    "_checkDisableOnlineTest.Properties.DisplayValueUnchecked");
            _checkDisableOnlineTest.Properties.LookAndFeel.TouchUIMode =
                DevExpress.LookAndFeel.TouchUIMode.
                    True;
            _hlpProvider.SetShowHelp(_checkDisableOnlineTest,
                                     (bool)
                                     componentResourceManager.GetObject
                                         ("_checkDisableOnlineTest.ShowHelp"));
            componentResourceManager.ApplyResources(labelControl34, "labelControl34");
            labelControl34.Appearance.DisabledImage =
                (Image) componentResourceManager.GetObject("labelControl34.Appearance.DisabledImage");
            labelControl34.Appearance.Font = (Font) componentResourceManager.GetObject("labelControl34.Appearance.Font");
            labelControl34.Appearance.FontSizeDelta =
                (int) componentResourceManager.GetObject("labelControl34.Appearance.FontSizeDelta");
            labelControl34.Appearance.FontStyleDelta =
                (FontStyle) componentResourceManager.GetObject("labelControl34.Appearance.FontStyleDelta");
            labelControl34.Appearance.GradientMode =
                (LinearGradientMode) componentResourceManager.GetObject(
                                                   "labelControl34.Appearance.GradientMode");
            labelControl34.Appearance.HoverImage =
                (Image) componentResourceManager.GetObject("labelControl34.Appearance.HoverImage");
            labelControl34.Appearance.Image = (Image) componentResourceManager.GetObject("labelControl34.Appearance.Image");
            labelControl34.Appearance.PressedImage =
                (Image) componentResourceManager.GetObject("labelControl34.Appearance.PressedImage");
            _hlpProvider.SetHelpKeyword(labelControl34, componentResourceManager.GetString("labelControl34.HelpKeyword"));
            _hlpProvider.SetHelpNavigator(
                labelControl34, (HelpNavigator) componentResourceManager.GetObject("labelControl34.HelpNavigator"));
            _hlpProvider.SetHelpString(labelControl34, componentResourceManager.GetString("labelControl34.HelpString"));
            labelControl34.Name = "labelControl34";
            _hlpProvider.SetShowHelp(labelControl34, (bool) componentResourceManager.GetObject("labelControl34.ShowHelp"));
            componentResourceManager.ApplyResources(labelControl33, "labelControl33");
            labelControl33.Appearance.DisabledImage =
                (Image) componentResourceManager.GetObject("labelControl33.Appearance.DisabledImage");
            labelControl33.Appearance.Font = (Font) componentResourceManager.GetObject("labelControl33.Appearance.Font");
            labelControl33.Appearance.FontSizeDelta =
                (int) componentResourceManager.GetObject("labelControl33.Appearance.FontSizeDelta");
            labelControl33.Appearance.FontStyleDelta =
                (FontStyle) componentResourceManager.GetObject("labelControl33.Appearance.FontStyleDelta");
            labelControl33.Appearance.GradientMode =
                (LinearGradientMode) componentResourceManager.GetObject(
                                                   "labelControl33.Appearance.GradientMode");
            labelControl33.Appearance.HoverImage =
                (Image) componentResourceManager.GetObject("labelControl33.Appearance.HoverImage");
            labelControl33.Appearance.Image = (Image) componentResourceManager.GetObject("labelControl33.Appearance.Image");
            labelControl33.Appearance.PressedImage =
                (Image) componentResourceManager.GetObject("labelControl33.Appearance.PressedImage");
            _hlpProvider.SetHelpKeyword(labelControl33, componentResourceManager.GetString("labelControl33.HelpKeyword"));
            _hlpProvider.SetHelpNavigator(
                labelControl33, (HelpNavigator) componentResourceManager.GetObject("labelControl33.HelpNavigator"));
            _hlpProvider.SetHelpString(labelControl33, componentResourceManager.GetString("labelControl33.HelpString"));
            labelControl33.Name = "labelControl33";
            _hlpProvider.SetShowHelp(labelControl33, (bool) componentResourceManager.GetObject("labelControl33.ShowHelp"));
            componentResourceManager.ApplyResources(labelControl32, "labelControl32");
            labelControl32.Appearance.DisabledImage =
                (Image) componentResourceManager.GetObject("labelControl32.Appearance.DisabledImage");
            labelControl32.Appearance.Font = (Font) componentResourceManager.GetObject("labelControl32.Appearance.Font");
            labelControl32.Appearance.FontSizeDelta =
                (int) componentResourceManager.GetObject("labelControl32.Appearance.FontSizeDelta");
            labelControl32.Appearance.FontStyleDelta =
                (FontStyle) componentResourceManager.GetObject("labelControl32.Appearance.FontStyleDelta");
            labelControl32.Appearance.GradientMode =
                (LinearGradientMode) componentResourceManager.GetObject(
                                                   "labelControl32.Appearance.GradientMode");
            labelControl32.Appearance.HoverImage =
                (Image) componentResourceManager.GetObject("labelControl32.Appearance.HoverImage");
            labelControl32.Appearance.Image = (Image) componentResourceManager.GetObject("labelControl32.Appearance.Image");
            labelControl32.Appearance.PressedImage =
                (Image) componentResourceManager.GetObject("labelControl32.Appearance.PressedImage");
            _hlpProvider.SetHelpKeyword(labelControl32, componentResourceManager.GetString("labelControl32.HelpKeyword"));
            _hlpProvider.SetHelpNavigator(
                labelControl32, (HelpNavigator) componentResourceManager.GetObject("labelControl32.HelpNavigator"));
            _hlpProvider.SetHelpString(labelControl32, componentResourceManager.GetString("labelControl32.HelpString"));
            labelControl32.Name = "labelControl32";
            _hlpProvider.SetShowHelp(labelControl32, (bool) componentResourceManager.GetObject("labelControl32.ShowHelp"));
            componentResourceManager.ApplyResources(_checkFocus3dOnMouseOver, "_checkFocus3dOnMouseOver");
            _hlpProvider.SetHelpKeyword(_checkFocus3dOnMouseOver,
                                        componentResourceManager.GetString("_checkFocus3dOnMouseOver.HelpKeyword"));
            _hlpProvider.SetHelpNavigator(_checkFocus3dOnMouseOver, (HelpNavigator)
                                                                    componentResourceManager.GetObject(
                                                                        "_checkFocus3dOnMouseOver.HelpNavigator"));
            _hlpProvider.SetHelpString(_checkFocus3dOnMouseOver,
                                       componentResourceManager.GetString("_checkFocus3dOnMouseOver.HelpString"));
            _checkFocus3dOnMouseOver.Name = "_checkFocus3dOnMouseOver";
            _checkFocus3dOnMouseOver.Properties.AccessibleDescription =
                componentResourceManager.GetString("_checkFocus3dOnMouseOver.Properties.AccessibleDescription");
            _checkFocus3dOnMouseOver.Properties.AccessibleName =
                componentResourceManager.GetString("_checkFocus3dOnMouseOver.Properties.AccessibleName");
            _checkFocus3dOnMouseOver.Properties.AutoHeight =
                (bool)
                componentResourceManager.GetObject(
                    "_checkFocus3dOnMouseOver.Properties.AutoHeight");
            _checkFocus3dOnMouseOver.Properties.AutoWidth = true;
            _checkFocus3dOnMouseOver.Properties.Caption =
                componentResourceManager.GetString(
                    "_checkFocus3dOnMouseOver.Properties.Caption");
            _checkFocus3dOnMouseOver.Properties.DisplayValueChecked =
                componentResourceManager.GetString(
                    "_checkFocus3dOnMouseOver.Properties.DisplayValueChecked");
            _checkFocus3dOnMouseOver.Properties.DisplayValueGrayed =
                componentResourceManager.GetString(
                    "_checkFocus3dOnMouseOver.Properties.DisplayValueGrayed");
            _checkFocus3dOnMouseOver.Properties.DisplayValueUnchecked =
                componentResourceManager.GetString(
                    "_checkFocus3dOnMouseOver.Properties.DisplayValueUnchecked");
            _checkFocus3dOnMouseOver.Properties.LookAndFeel.TouchUIMode =
                DevExpress.LookAndFeel.TouchUIMode.
                    True;
            _hlpProvider.SetShowHelp(_checkFocus3dOnMouseOver,
                                     (bool)
                                     componentResourceManager.GetObject
                                         ("_checkFocus3dOnMouseOver.ShowHelp"));
            _checkFocus3dOnMouseOver.CheckedChanged += OnFocus3dViewOnMouseOverCheckedChanged;
            componentResourceManager.ApplyResources(_checkInternetAccess, "_checkInternetAccess");
            _hlpProvider.SetHelpKeyword(_checkInternetAccess,
                                        componentResourceManager.GetString("_checkInternetAccess.HelpKeyword"));
            _hlpProvider.SetHelpNavigator(_checkInternetAccess, (HelpNavigator)
                                                                componentResourceManager.GetObject(
                                                                    "_checkInternetAccess.HelpNavigator"));
            _hlpProvider.SetHelpString(_checkInternetAccess,
                                       componentResourceManager.GetString("_checkInternetAccess.HelpString"));
            _checkInternetAccess.Name = "_checkInternetAccess";
            _checkInternetAccess.Properties.AccessibleDescription =
                componentResourceManager.GetString("_checkInternetAccess.Properties.AccessibleDescription");
            _checkInternetAccess.Properties.AccessibleName =
                componentResourceManager.GetString("_checkInternetAccess.Properties.AccessibleName");
            _checkInternetAccess.Properties.AutoHeight =
                (bool)
                componentResourceManager.GetObject("_checkInternetAccess.Properties.AutoHeight");
            _checkInternetAccess.Properties.AutoWidth = true;
            _checkInternetAccess.Properties.Caption =
                componentResourceManager.GetString(
                    "_checkInternetAccess.Properties.Caption");
            _checkInternetAccess.Properties.DisplayValueChecked =
                componentResourceManager.GetString(
                    "_checkInternetAccess.Properties.DisplayValueChecked");
            _checkInternetAccess.Properties.DisplayValueGrayed =
                componentResourceManager.GetString(
                    "_checkInternetAccess.Properties.DisplayValueGrayed");
            _checkInternetAccess.Properties.DisplayValueUnchecked =
                componentResourceManager.GetString(
                    "_checkInternetAccess.Properties.DisplayValueUnchecked");
            _checkInternetAccess.Properties.LookAndFeel.TouchUIMode =
                DevExpress.LookAndFeel.TouchUIMode.
                    True;
            _hlpProvider.SetShowHelp(_checkInternetAccess,
                                     (bool)
                                     componentResourceManager.GetObject("_checkInternetAccess.ShowHelp"));
            componentResourceManager.ApplyResources(labelControl15, "labelControl15");
            labelControl15.Appearance.DisabledImage =
                (Image) componentResourceManager.GetObject("labelControl15.Appearance.DisabledImage");
            labelControl15.Appearance.Font = (Font) componentResourceManager.GetObject("labelControl15.Appearance.Font");
            labelControl15.Appearance.FontSizeDelta =
                (int) componentResourceManager.GetObject("labelControl15.Appearance.FontSizeDelta");
            labelControl15.Appearance.FontStyleDelta =
                (FontStyle) componentResourceManager.GetObject("labelControl15.Appearance.FontStyleDelta");
            labelControl15.Appearance.GradientMode =
                (LinearGradientMode) componentResourceManager.GetObject(
                                                   "labelControl15.Appearance.GradientMode");
            labelControl15.Appearance.HoverImage =
                (Image) componentResourceManager.GetObject("labelControl15.Appearance.HoverImage");
            labelControl15.Appearance.Image = (Image) componentResourceManager.GetObject("labelControl15.Appearance.Image");
            labelControl15.Appearance.PressedImage =
                (Image) componentResourceManager.GetObject("labelControl15.Appearance.PressedImage");
            _hlpProvider.SetHelpKeyword(labelControl15, componentResourceManager.GetString("labelControl15.HelpKeyword"));
            _hlpProvider.SetHelpNavigator(
                labelControl15, (HelpNavigator) componentResourceManager.GetObject("labelControl15.HelpNavigator"));
            _hlpProvider.SetHelpString(labelControl15, componentResourceManager.GetString("labelControl15.HelpString"));
            labelControl15.Name = "labelControl15";
            _hlpProvider.SetShowHelp(labelControl15, (bool) componentResourceManager.GetObject("labelControl15.ShowHelp"));
            componentResourceManager.ApplyResources(_checkBackupProjects, "_checkBackupProjects");
            _hlpProvider.SetHelpKeyword(_checkBackupProjects,
                                        componentResourceManager.GetString("_checkBackupProjects.HelpKeyword"));
            _hlpProvider.SetHelpNavigator(_checkBackupProjects, (HelpNavigator)
                                                                componentResourceManager.GetObject(
                                                                    "_checkBackupProjects.HelpNavigator"));
            _hlpProvider.SetHelpString(_checkBackupProjects,
                                       componentResourceManager.GetString("_checkBackupProjects.HelpString"));
            _checkBackupProjects.Name = "_checkBackupProjects";
            _checkBackupProjects.Properties.AccessibleDescription =
                componentResourceManager.GetString("_checkBackupProjects.Properties.AccessibleDescription");
            _checkBackupProjects.Properties.AccessibleName =
                componentResourceManager.GetString("_checkBackupProjects.Properties.AccessibleName");
            _checkBackupProjects.Properties.AutoHeight =
                (bool)
                componentResourceManager.GetObject("_checkBackupProjects.Properties.AutoHeight");
            _checkBackupProjects.Properties.AutoWidth = true;
            _checkBackupProjects.Properties.Caption =
                componentResourceManager.GetString(
                    "_checkBackupProjects.Properties.Caption");
            _checkBackupProjects.Properties.DisplayValueChecked =
                componentResourceManager.GetString(
                    "_checkBackupProjects.Properties.DisplayValueChecked");
            _checkBackupProjects.Properties.DisplayValueGrayed =
                componentResourceManager.GetString(
                    "_checkBackupProjects.Properties.DisplayValueGrayed");
            _checkBackupProjects.Properties.DisplayValueUnchecked =
                componentResourceManager.GetString(
                    "_checkBackupProjects.Properties.DisplayValueUnchecked");
            _hlpProvider.SetShowHelp(_checkBackupProjects,
                                     (bool)
                                     componentResourceManager.GetObject("_checkBackupProjects.ShowHelp"));
            componentResourceManager.ApplyResources(labelControl16, "labelControl16");
            labelControl16.Appearance.DisabledImage =
                (Image) componentResourceManager.GetObject("labelControl16.Appearance.DisabledImage");
            labelControl16.Appearance.Font = (Font) componentResourceManager.GetObject("labelControl16.Appearance.Font");
            labelControl16.Appearance.FontSizeDelta =
                (int) componentResourceManager.GetObject("labelControl16.Appearance.FontSizeDelta");
            labelControl16.Appearance.FontStyleDelta =
                (FontStyle) componentResourceManager.GetObject("labelControl16.Appearance.FontStyleDelta");
            labelControl16.Appearance.GradientMode =
                (LinearGradientMode) componentResourceManager.GetObject(
                                                   "labelControl16.Appearance.GradientMode");
            labelControl16.Appearance.HoverImage =
                (Image) componentResourceManager.GetObject("labelControl16.Appearance.HoverImage");
            labelControl16.Appearance.Image = (Image) componentResourceManager.GetObject("labelControl16.Appearance.Image");
            labelControl16.Appearance.PressedImage =
                (Image) componentResourceManager.GetObject("labelControl16.Appearance.PressedImage");
            _hlpProvider.SetHelpKeyword(labelControl16, componentResourceManager.GetString("labelControl16.HelpKeyword"));
            _hlpProvider.SetHelpNavigator(
                labelControl16, (HelpNavigator) componentResourceManager.GetObject("labelControl16.HelpNavigator"));
            _hlpProvider.SetHelpString(labelControl16, componentResourceManager.GetString("labelControl16.HelpString"));
            labelControl16.Name = "labelControl16";
            _hlpProvider.SetShowHelp(labelControl16, (bool) componentResourceManager.GetObject("labelControl16.ShowHelp"));
            componentResourceManager.ApplyResources(_checkMultipleInstances, "_checkMultipleInstances");
            _hlpProvider.SetHelpKeyword(_checkMultipleInstances,
                                        componentResourceManager.GetString("_checkMultipleInstances.HelpKeyword"));
            _hlpProvider.SetHelpNavigator(_checkMultipleInstances, (HelpNavigator)
                                                                   componentResourceManager.GetObject(
                                                                       "_checkMultipleInstances.HelpNavigator"));
            _hlpProvider.SetHelpString(_checkMultipleInstances,
                                       componentResourceManager.GetString("_checkMultipleInstances.HelpString"));
            _checkMultipleInstances.Name = "_checkMultipleInstances";
            _checkMultipleInstances.Properties.AccessibleDescription =
                componentResourceManager.GetString("_checkMultipleInstances.Properties.AccessibleDescription");
            _checkMultipleInstances.Properties.AccessibleName =
                componentResourceManager.GetString("_checkMultipleInstances.Properties.AccessibleName");
            _checkMultipleInstances.Properties.AutoHeight =
                (bool)
                componentResourceManager.GetObject(
                    "_checkMultipleInstances.Properties.AutoHeight");
            _checkMultipleInstances.Properties.AutoWidth = true;
            _checkMultipleInstances.Properties.Caption =
                componentResourceManager.GetString(
                    "_checkMultipleInstances.Properties.Caption");
            _checkMultipleInstances.Properties.DisplayValueChecked =
                componentResourceManager.GetString(
                    "_checkMultipleInstances.Properties.DisplayValueChecked");
            _checkMultipleInstances.Properties.DisplayValueGrayed =
                componentResourceManager.GetString(
                    "_checkMultipleInstances.Properties.DisplayValueGrayed");
            _checkMultipleInstances.Properties.DisplayValueUnchecked =
                componentResourceManager.GetString(
                    "_checkMultipleInstances.Properties.DisplayValueUnchecked");
            _checkMultipleInstances.Properties.LookAndFeel.TouchUIMode =
                DevExpress.LookAndFeel.TouchUIMode.
                    True;
            _hlpProvider.SetShowHelp(_checkMultipleInstances,
                                     (bool)
                                     componentResourceManager.GetObject("_checkMultipleInstances.ShowHelp"));
            componentResourceManager.ApplyResources(labelControl17, "labelControl17");
            labelControl17.Appearance.DisabledImage =
                (Image) componentResourceManager.GetObject("labelControl17.Appearance.DisabledImage");
            labelControl17.Appearance.Font = (Font) componentResourceManager.GetObject("labelControl17.Appearance.Font");
        }
    }
}
