/*
 * Edits a TerrainLevelSettings object in place. OnLoad copies its marker size, color and
 * measurement category into the editors. Each change handler then writes the new value back and
 * marks the dialog dirty. The color and measurement handlers also reapply the layer style and
 * request a render. On closing, the dirty flag decides the dialog result.
 */
using System;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Skins;
using log4net;
using AlvoZo.NET;
using AlvoZo.XML.Tools;
using Shared.UI.Forms;

namespace AlvoZo.UI.Tools.TerrainLevel;

using AppResx = Properties.Resources;
using AppSettings = Properties.Settings;

public partial class TerrainLevelToolPropertiesForm : TemplateDialogForm
{
    #region Fields

    private readonly TerrainLevelSettings _settings;
    /// <summary>
    /// Set only after a handler's update succeeds; OnClosing reads it to choose OK or Cancel.
    /// </summary>
    private bool _bDirty;
    /// <summary>
    /// True only while OnLoad fills the editors, so the marker size and color handlers skip the
    /// change events that filling raises.
    /// </summary>
    private bool _bUpdating;

    #endregion

    #region Constructors

    public TerrainLevelToolPropertiesForm(TerrainLevelSettings settings)
    {
        InitializeComponent();
        _settings = settings;
        _bDirty = false;
    }

    #endregion
    #region Event handlers

    private void OnMarkerSizeValueChanged(object sender, EventArgs e)
    {
        if (_bUpdating)
        {
            return;
        }
        try
        {
            // SpinEdit holds a decimal, while the setting is a float.
            _settings.MapMarkerSize = Convert.ToSingle(_udMarkerSize.Value);
            _bDirty = true;
        }
        catch (Exception ex)
        {
            LogManager.GetLogger(GetType()).Error(ex.Message, ex);
            TemplateMessageBox.ShowDialog(this, AppResx.strError, ex, true);
        }
    }

    private void OnColorChanged(object sender, EventArgs e)
    {
        if (_bUpdating)
        {
            return;
        }
        try
        {
            _settings.Color = _ceColor.Color;
            TerrainLevelForm.UpdateLayerStyle(_settings);
            AlvoZoNET.RequestRender();
            _bDirty = true;
        }
        catch (Exception ex)
        {
            LogManager.GetLogger(GetType()).Error(ex.Message, ex);
            TemplateMessageBox.ShowDialog(this, AppResx.strError, ex, true);
        }
    }

    private void OnLoad(object sender, EventArgs e)
    {
        // Reset in finally, so a failed load does not leave the handlers ignoring later edits.
        _bUpdating = true;
        try
        {
            _udMarkerSize.Value = Convert.ToDecimal(_settings.MapMarkerSize);
            _ceColor.Color = _settings.Color;
            _ctrlCustomizer.MeasurementCategory = _settings.MeasurementCategoryProperties;
        }
        catch (Exception ex)
        {
            LogManager.GetLogger(GetType()).Error(ex.Message, ex);
            TemplateMessageBox.ShowDialog(this, AppResx.strError, ex, true);
        }
        finally
        {
            _bUpdating = false;
        }
    }

    private void OnClosing(object sender, FormClosingEventArgs e)
    {
        // Settings are changed in place as the user edits, so Cancel here does not undo them; it
        // only signals that nothing was changed.
        DialogResult = _bDirty ? DialogResult.OK : DialogResult.Cancel;
    }

    private void OnMeasurementSettingsChanged(object sender, EventArgs e)
    {
        try
        {
            AlvoZoNET.RequestRender();
            TerrainLevelForm.UpdateLayerStyle(_settings);
            _bDirty = true;
        }
        catch (Exception ex)
        {
            LogManager.GetLogger(GetType()).Error(ex.Message, ex);
            TemplateMessageBox.ShowDialog(this, AppResx.strError, ex, true);
        }
    }
    #endregion
}
