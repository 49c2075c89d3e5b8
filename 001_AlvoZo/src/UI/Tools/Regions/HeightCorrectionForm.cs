/*
 * Corrects the heights of the measurements picked by an index and a category. Each button passes a
 * mode number and a spin-edit value to AlvoZoNET.CorrectMeasurementHeight, then asks for a new
 * render; any exception is logged and shown in an error dialog.
 */
using System;

using AlvoZo.NET;
using AlvoZo.Properties;

using log4net;


using Shared.UI.Forms;

namespace AlvoZo.UI.Tools.Regions {
	public partial class HeightCorrectionForm : TemplateDialogForm {
		/// <summary>
		/// Fixed at construction and passed unchanged to every correction call.
		/// </summary>
		private readonly int _iIndex;
		private readonly string _strCategory;

		public HeightCorrectionForm(int iIndex, string strCategory) {
			InitializeComponent();

			_iIndex = iIndex;
			_strCategory = strCategory;
		}

		private void OnApplyIndividualBtnClick(object sender, EventArgs e) {
			try {
				// Mode 2 with the individual offset; the decimal spin value is narrowed to float.
				AlvoZoNET.CorrectMeasurementHeight(_iIndex, _strCategory, 2, Convert.ToSingle(_udIndividualOffset.Value));

				// Reached only if the correction did not throw, so a failed correction never
				// triggers a render.
				AlvoZoNET.RequestRender();
			}
			catch (Exception ex) {
				LogManager.GetLogger(GetType()).Error(ex.Message, ex);

				TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
			}
		}

		private void OnApplyGlobalBtnClick(object sender, EventArgs e) {
			try {
				// Mode 0 when the absolute radio is checked; otherwise mode 1, including when
				// neither radio is checked.
				AlvoZoNET.CorrectMeasurementHeight(_iIndex, _strCategory, _radioAbsoluteHeight.Checked ? 0 : 1, Convert.ToSingle(_udAverageHeight.Value));

				AlvoZoNET.RequestRender();
			}
			catch (Exception ex) {
				LogManager.GetLogger(GetType()).Error(ex.Message, ex);

				TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
			}
		}
	}
}
