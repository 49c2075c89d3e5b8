/*
 * Keeps three engine settings in sync with three toggle switches. OnLoad reads them from AlvoZoNET
 * while _bUpdating blocks the Toggled handlers. After that, each handler writes its switch state
 * back at once and sets _bDirty. OnClosing then returns OK if any write succeeded and Cancel
 * otherwise. Failures are logged and shown in a message box, not rethrown.
 */
using System;
using System.Windows.Forms;
using log4net;
using AlvoZo.NET;
using AlvoZo.Properties;
using Shared.UI.Forms;

namespace AlvoZo.UI.Tools.Panorama
{
	/// <summary>
	/// Dialog to change the properties of the panorama tool.
	/// </summary>
	public partial class PanoramaToolPropertiesForm : TemplateDialogForm
	{
		private bool _bDirty;
		/// <summary>
		/// True only while OnLoad fills the switches, so the Toggled events that load raises are
		/// not written back.
		/// </summary>
		private bool _bUpdating;

		public PanoramaToolPropertiesForm()
		{
			InitializeComponent();
			_bDirty = false;
			_bUpdating = false;
		}

		void OnTooltipSwitchToggled(object sender, EventArgs e)
		{
			if (_bUpdating)
			{
				return;
			}

			try
			{
				AlvoZoNET.SetVisible(76, _checkShowTooltips.IsOn ? 1 : 0);
				_bDirty = true;
			}
			catch (Exception exc)
			{
				LogManager.GetLogger(GetType()).Error(exc.Message, exc);
				TemplateMessageBox.ShowDialog(this, Resources.strError, exc, true);
			}
		}

		void OnOcclusionSwitchToggled(object sender, EventArgs e)
		{
			if (_bUpdating)
			{
				return;
			}

			try
			{
				AlvoZoNET.SetMode(78, _checkUseOcclusion.IsOn ? 1 : 0);
				_bDirty = true;
			}
			catch (Exception exc)
			{
				LogManager.GetLogger(GetType()).Error(exc.Message, exc);
				TemplateMessageBox.ShowDialog(this, Resources.strError, exc, true);
			}
		}

		private void OnProgressiveSwitchToggled(object sender, EventArgs e)
		{
			if (_bUpdating)
			{
				return;
			}

			try
			{
				AlvoZoNET.SetVisible(104, _checkProgressiveLoading.IsOn ? 1 : 0);
				_bDirty = true;
			}
			catch (Exception exc)
			{
				LogManager.GetLogger(GetType()).Error(exc.Message, exc);
				TemplateMessageBox.ShowDialog(this, Resources.strError, exc, true);
			}
		}

		private void OnLoad(object sender, EventArgs e)
		{
			_bUpdating = true;
			try
			{
				_checkShowTooltips.IsOn 		= AlvoZoNET.IsVisible(76) > 0;
				// The mode must equal exactly 1 to show as on, while the other two switches accept
				// any positive value; a mode of 2 shows as off.
				_checkUseOcclusion.IsOn 		= AlvoZoNET.GetMode(78) == 1;
				_checkProgressiveLoading.IsOn 	= AlvoZoNET.IsVisible(104) > 0;
			}
			catch (Exception exc)
			{
				LogManager.GetLogger(GetType()).Error(exc.Message, exc);
				TemplateMessageBox.ShowDialog(this, Resources.strError, exc, true);
			}
			finally
			{
				// Cleared even when a read throws, so later user toggles still reach the engine.
				_bUpdating = false;
			}
		}

		private void OnClosing(object sender, FormClosingEventArgs e)
		{
			// The result depends only on whether a write happened, so closing after a change still
			// yields OK.
			DialogResult = _bDirty ? DialogResult.OK : DialogResult.Cancel;
		}
	}
}
