/*
 * Edits a measurement category and a tooltip switch, sending each change to AlvoZoNET as it
 * happens. OnLoad reads the switch state back, and closing reports whether anything changed.
 */
using System;
using System.Windows.Forms;
using log4net;
using AlvoZo.NET;
using AlvoZo.XML.Projects;
using Shared.UI.Forms;

namespace AlvoZo.UI.Tools.Regions
{
	public partial class RegionToolPropertiesForm : TemplateDialogForm
	{
		private bool _bDirty;
		private readonly MeasurementCategoryProperties _properties;
		/// <summary>
		/// True while OnLoad sets the switch, so OnTooltipSwitchToggled ignores the Toggled event
		/// this raises instead of writing the value back.
		/// </summary>
		private bool _bUpdating;

		public RegionToolPropertiesForm(MeasurementCategoryProperties properties)
		{
			InitializeComponent();
			_properties = properties;
			_bDirty = false;
			_bUpdating = false;

			_ctrlCustomizer.MeasurementCategory = properties;
		}

		#region Event Handling

		private void OnTooltipSwitchToggled(object sender, EventArgs e)
		{
			if(_bUpdating)
				return;

			try
			{
				// Both ids get the same 1 or 0, but OnLoad reads back only 59.
				AlvoZoNET.SetVisible(59, _checkShowTooltips.IsOn ? 1 : 0);
				AlvoZoNET.SetVisible(102, _checkShowTooltips.IsOn ? 1 : 0);
				_bDirty = true;
			}
			catch(Exception exc)
			{
				LogManager.GetLogger(GetType()).Error(exc.Message, exc);
				TemplateMessageBox.ShowDialog(this, AlvoZo.Properties.Resources.strError, exc, true);
			}
		}

		private void OnLoad(object sender, EventArgs e)
		{
			_bUpdating = true;

			try
			{
				_ctrlCustomizer.MeasurementCategory = _properties;
				_checkShowTooltips.IsOn = AlvoZoNET.IsVisible(59) > 0;
			}
			catch(Exception exc)
			{
				LogManager.GetLogger(GetType()).Error(exc.Message, exc);
				TemplateMessageBox.ShowDialog(this, AlvoZo.Properties.Resources.strError, exc, true);
			}
			finally
			{
				_bUpdating = false;
			}
		}

		private void OnClosing(object sender, FormClosingEventArgs e)
		{
			// Changes were already sent as they happened, so the result only tells the caller
			// whether any were made.
			DialogResult = _bDirty || _ctrlCustomizer.Modified ? DialogResult.OK : DialogResult.Cancel;
		}

		private void OnMeasurementCategorySettingsChanged(object sender, EventArgs e)
		{
			try
			{
				// Only the category name and its label visibility are passed on.
				AlvoZoNET.SetBoxCategoryProperties(_properties.Name, _properties.LabelsVisible ? 1 : 0);
			}
			catch(Exception exc)
			{
				LogManager.GetLogger(GetType()).Error(exc.Message, exc);
				TemplateMessageBox.ShowDialog(this, AlvoZo.Properties.Resources.strError, exc, true);
			}
		}

		#endregion
	}
}
