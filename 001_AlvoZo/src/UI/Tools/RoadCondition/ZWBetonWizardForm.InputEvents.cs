/*
 * Handles input for the concrete condition wizard form: switching the current street part, editing
 * its condition values, taking screenshots and managing saved condition patterns. SetPart replaces
 * the shared _part and _partbinding, points the grid's server data source at the new part's key
 * and restores an open edit form. Each text-changed handler turns its box's text into a number,
 * stores it on _part.Condition, recomputes the matching display value on the binding through
 * AP9Parameter, writes the part to the database and reloads the focused grid row. The handlers
 * return early while _bChanging is true, so code that fills the boxes must set that flag to keep
 * those writes from firing.
 */
namespace AlvoZo.UI.Tools.RoadCondition
{
	using System;
	using System.Collections.Generic;
	using System.Drawing;
	using System.Linq;
	using System.Globalization;
	using System.Runtime.CompilerServices;
	using System.ComponentModel;
	using System.Windows.Forms;

	using DevExpress.Utils;
	using DevExpress.XtraEditors;
	using DevExpress.XtraGrid.Columns;
	using DevExpress.XtraGrid.Views.Base;
	using DevExpress.XtraGrid.Views.Base.ViewInfo;

	using AlvoZo.XML.Tools;

	using global::Shared.UI.Forms;

	using Logger = log4net.LogManager;

	internal partial class ZWBetonWizardForm : DevExpress.XtraEditors.XtraForm, IWizardForm, IPartIsDone
	{

		/// <summary>
		/// Switches the form to another part; a null part leaves the form showing an empty
		/// placeholder and an empty grid.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetPart(StreetPartBinding part)
		{
			// Do nothing if part does not change
			if (object.Equals(part, _partbinding) == true)
			{
				// object.Equals is true for the same reference, for both null, or for an Equals
				// override, so reselecting the current part reloads nothing.
				return;
			}

			// The open state and position of the edit form are captured first so that the form can
			// be reopened at the same place for the new part.
			bool isEditFormOpen = _gvData.IsEditFormOpen;
			Point editLocation = Point.Empty;
			if (isEditFormOpen == true)
			{
				editLocation = this._gvData.EditForm.Location;

				// If the edit form refuses to close, the method stops before anything is cleared,
				// and the old part stays selected.
				bool canCleanup = _gvData.CloseEditFormEx();
				if (canCleanup == false)
				{
					return;
				}
			}

			// Blanking the boxes would otherwise run the text-changed handlers, which treat empty
			// text as -1 and would save that into the old part.
			_bChanging = true;
			foreach (Control c in _listFocusOrder)
			{
				if (c is TextEdit == true) c.Text = "";
			}
			_bChanging = false;

			_partbinding = part;

			// A null part is replaced by a placeholder with an empty section, street and layer, so
			// that the name, key and layer column count below can be read without null checks;
			// partWasNull is set false to mark it.
			bool partWasNull = true;

			if (part == null)
			{
				part = new StreetPartBinding(0, new StreetPart(-1));
				part.GetPart().Parent = new StreetSection();
				part.GetPart().Parent.Parent = new Street("", 0);
				part.GetPart().Parent.Parent.Layer = new RoadConditionSettings.LayerWrapper("");
				partWasNull = false;
			}
			this.Text = part.PartName;

			_part = part.GetPart();
			// The new part's attribute dictionary is emptied each time the part is selected.
			_part._dicAttributes.Clear();

			ClearFields(false);

			int keyId = part.GetPart().PK_UID;

			((DevExpress.Xpo.XPServerCollectionSource)_gridData.DataSource).FixedFilterString = "OGC_FID=" + keyId;
			_gvData.OptionsEditForm.EditFormColumnCount = _part.Parent.Parent.Layer.EditFormColumnCount;

			// The placeholder is dropped again, so RefreshGrid gets null and shows an empty list.
			if (partWasNull == false) part = null;

			if (isEditFormOpen == true)
			{
				// The edit form is reopened for the new row, and its old location is applied only
				// if it actually opened.
				_gvData.ShowEditForm();
				if (_gvData.IsEditFormOpen == true)
				{
					this._gvData.EditForm.Location = editLocation;
				}
			}

			RefreshGrid(part);

			// Reset input focus
			SetInput(0);
		}

		/// <summary>
		/// Reloads the persistent object behind the focused row from its store, then redraws that
		/// row; any exception is logged and swallowed, so the handlers that call this after a
		/// database write do not fail here.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void RefreshRow()
		{
			try
			{
				AlvoZo.Utils.SqliteDataBindingHelper.BasePersistentClass dataObject = (AlvoZo.Utils.SqliteDataBindingHelper.BasePersistentClass)this._gvData.GetRow(this._gvData.FocusedRowHandle);
				dataObject.Reload();
				this._gvData.RefreshRow(this._gvData.FocusedRowHandle);
			}
			catch (Exception ex)
			{
				Logger.GetLogger(this.GetType()).Error(ex.Message, ex);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void RefreshGrid()
		{
			RefreshGrid(_partbinding);
		}

		/// <summary>
		/// Hands the grid a one-item list, or an empty list for null, with this form as the
		/// IPartIsDone callback.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void RefreshGrid(StreetPartBinding part)
		{
			IPartIsDone partIsDone = this;

			if (part != null)
			{
				_grid.Set(new List<StreetPartBinding>() { part }, partIsDone);
			}
			else
			{
				_grid.Set(new List<StreetPartBinding>(), partIsDone);
			}
		}

		/// <summary>
		/// With no part, all boxes are blanked and the hidden radio marks ZWAUN as unrated; with a
		/// part, the boxes are filled from its Condition, and a value of -1 is shown as empty text.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ClearFields(bool bClearStatus)
		{
			// Reset input conditions
			if (_part == null)
			{
				_radioInvisibla.Checked = true;
				_textAUN.Text = "";
				_textBTEF.Text = "";
				_textBTEP.Text = "";
				_textLQRL.Text = "";
				_textLQRP.Text = "";
				_textEKSL.Text = "";
				_textEKSP.Text = "";
				_textSPT.Text = "";
			}
			else
			{
				CultureInfo ci = CultureInfo.InvariantCulture;

				// ZWAUN
				string sZWAUN = _part.Condition.ZWAUN_text;
				double ZWAUN = _part.Condition.ZWAUN;
				_radioInvisibla.Checked = true;
				if (string.IsNullOrEmpty(sZWAUN) == false)
				{
					// ZWAUN_text holds an enum member name, parsed here to its integer value to
					// pick the radio button; Enum.Parse throws if the text is not a member name.
					int zwaunND = Convert.ToInt32(Enum.Parse(typeof(ZWAUNEnum), _part.Condition.ZWAUN_text));
					this.SetZWAUNRadioBoxes(zwaunND);
					_textAUN.Text = ZWAUN.ToString(ci);
				}
				else if (ZWAUN != -1)
				{
					double zaun = _part.Condition.ZWAUN;
					this.SetZWAUNRadioBoxes((int)Math.Round(_part.Condition.ZWAUN));
					_textAUN.Text = zaun.ToString(ci);
				}
				else _textAUN.Text = "";
				// ZWAUN

				// ZWBTE
				_textBTEF.Text = _part.Condition.ZWBTE_qmeter == -1 ? "" : _part.Condition.ZWBTE_qmeter.ToString();
				_textBTEP.Text = _part.Condition.ZWBTE_percent == -1 ? "" : _part.Condition.ZWBTE_percent.ToString();
				// ZWBTE

				// ZWLQR
				_textLQRL.Text = _part.Condition.ZWLQR_meter == -1 ? "" : _part.Condition.ZWLQR_meter.ToString();
				_textLQRP.Text = _part.Condition.ZWLQR_percent == -1 ? "" : _part.Condition.ZWLQR_percent.ToString();
				// ZWLQR

				// ZWEKS
				_textEKSL.Text = _part.Condition.ZWEKS_meter == -1 ? "" : _part.Condition.ZWEKS_meter.ToString();
				_textEKSP.Text = _part.Condition.ZWEKS_percent == -1 ? "" : _part.Condition.ZWEKS_percent.ToString();
				// ZWEKS

				// ZWSPT
				_textSPT.Text = _part.Condition.ZWSPT_percent == -1 ? "" : _part.Condition.ZWSPT_percent.ToString();
				// ZWSPT
			}

			// Only a MARKED_intern status is changed, and only when the caller asks for it.
			if (bClearStatus == true)
			{
				// A MARKED_intern status is reset to TODO only when the caller asks for it; Done
				// and other statuses stay.
				if ((_partbinding != null) && (_partbinding.Status == StreetPartWorkingStatus.MARKED_intern))
				{
					_partbinding.Status = StreetPartWorkingStatus.TODO;
				}
			}

			// The pattern list selection is cleared on every call.
			if (this._listBoxPattern.SelectedIndex != -1) this._listBoxPattern.SelectedIndex = -1;
		}

		/// <summary>
		/// The first checked button from 1 to 5 decides the rating, and no checked button leaves
		/// nicht_bewerted; the enum name goes to the condition and its integer into the text box,
		/// which raises OnZWAUNTextChanged because _bChanging is false here.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnRadioAUNCheckedChanged(object sender, EventArgs e)
		{
			if (_bChanging == true)
			{
				return;
			}

			ZWAUNEnum zw = ZWAUNEnum.nicht_bewerted;

			if (this._radioAUN1.Checked) zw = ZWAUNEnum.sehr_schwach;
			else if (this._radioAUN2.Checked) zw = ZWAUNEnum.schwach;
			else if (this._radioAUN3.Checked) zw = ZWAUNEnum.deutlich;
			else if (this._radioAUN4.Checked) zw = ZWAUNEnum.stark;
			else if (this._radioAUN5.Checked) zw = ZWAUNEnum.sehr_stark;

			if (_radioInvisibla.Checked == false)
			{
				_part.Condition.ZWAUN_text = zw.ToString();
				_textAUN.Text = ((int)zw).ToString();

				if (_partbinding != null) _partbinding.ZWAUN = _textAUN.Text;
			}
			else
			{
				_textAUN.Text = "";
				if (_partbinding != null) _partbinding.ZWAUN = BAB3DStrings.NOT_SET;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnZWAUNTextChanged(object sender, EventArgs e)
		{
			if (_bChanging == true)
			{
				return;
			}

			// Empty text checks the hidden radio, which marks the rating as unset.
			if (string.IsNullOrEmpty(_textAUN.Text) == true) _radioInvisibla.Checked = true;

			double d;
			if (double.TryParse(_textAUN.Text.Replace(',', '.'), NumberStyles.Any, CultureInfo.InvariantCulture, out d) == true)
			{
				// Values between 5 and 100 are read as tenths: 37 becomes 3.7, while 5.5 to 9.99
				// become 5; writing the text raises this handler again, and that second pass then
				// falls into the 0–5 branch.
				if (d > 5 && d < 100)
				{
					if (d < 10) d = 5;
					else d = d / 10;

					_textAUN.Text = d.ToString("#." + new string('#', AP9Parameter.Digits), CultureInfo.InvariantCulture);
				}

				// A value from 0 to 5 sets the radio and goes to the binding, formatted with
				// AP9Parameter.Digits optional decimals; other values leave the binding unchanged,
				// but the part is still saved and the row reloaded.
				if (d >= 0 && d <= 5)
				{
					SetZWAUNRadioBoxes(d);

					_textAUN.Text = d.ToString("#." + new string('#', AP9Parameter.Digits), CultureInfo.InvariantCulture);
					if (_partbinding != null)
					{
						_partbinding.ZWAUN = d.ToString("#." + new string('#', AP9Parameter.Digits), CultureInfo.InvariantCulture);
					}
				}
			}
			_control._dataManager.UpdatePartInDB(_part);
			RefreshRow();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnZWLQRLTextChanged(object sender, EventArgs e)
		{
			if (_bChanging == true)
			{
				return;
			}

			// Empty, unparsable or negative text becomes the -1 "not set" marker; a comma is
			// turned into a dot first, so "1,5" parses as 1.5.
			double d;
			if (string.IsNullOrEmpty(_textLQRL.Text) == true
				|| double.TryParse(_textLQRL.Text.Replace(',', '.'), NumberStyles.Any, CultureInfo.InvariantCulture, out d) == false
				|| d < 0)
			{
				d = -1;
			}
			_part.Condition.ZWLQR_meter = d;

			if (_partbinding != null)
			{
				// Update LQR in List
				if (_part.Condition.ZWLQR_meter != -1 && _part.Condition.ZWLQR_percent != -1)
				{
					if (_part.Condition.ZWLQR_meter == 0 || _part.Condition.ZWLQR_percent == 0)
					{
						if (_part.Condition.ZWLQR_meter != _part.Condition.ZWLQR_percent)
						{
							_part.Condition.ZWLQR_percent = _part.Condition.ZWLQR_meter = 0;
						}
					}
					_partbinding.ZWLQR = AP9Parameter.calculateZWLQR(_part.Condition.ZWLQR_meter, _part.Condition.ZWLQR_percent, true).ToString("#." + new string('#', AP9Parameter.Digits), CultureInfo.InvariantCulture);
				}
				else _partbinding.ZWLQR = "-";
			}
			// The part is written and the row reloaded on every text change, so every keystroke
			// causes a database write.
			_control._dataManager.UpdatePartInDB(_part);
			RefreshRow();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnZWLQRPTextChanged(object sender, EventArgs e)
		{
			if (_bChanging == true)
			{
				return;
			}

			double d;
			if (string.IsNullOrEmpty(_textLQRP.Text) == true
				|| double.TryParse(_textLQRP.Text.Replace(',', '.'), NumberStyles.Any, CultureInfo.InvariantCulture, out d) == false
				|| d < 0)
			{
				d = -1;
			}
			// Same parse rule as the meter box; this handler has no zero coupling and only
			// recomputes the displayed LQR when both values are set.
			_part.Condition.ZWLQR_percent = d;

			if (_partbinding != null)
			{
				// Update LQR in List
				if (_part.Condition.ZWLQR_meter != -1 && _part.Condition.ZWLQR_percent != -1)
				{
					_partbinding.ZWLQR = AP9Parameter.calculateZWLQR(_part.Condition.ZWLQR_meter, _part.Condition.ZWLQR_percent, true).ToString("#." + new string('#', AP9Parameter.Digits), CultureInfo.InvariantCulture);
				}
				else _partbinding.ZWLQR = "-";
			}
			_control._dataManager.UpdatePartInDB(_part);
			RefreshRow();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnZWBTEFTextChanged(object sender, EventArgs e)
		{
			if (_bChanging == true)
			{
				return;
			}

			double d;
			if (string.IsNullOrEmpty(_textBTEF.Text) == true
				|| double.TryParse(_textBTEF.Text.Replace(',', '.'), NumberStyles.Any, CultureInfo.InvariantCulture, out d) == false
				|| d < 0)
			{
				d = -1;
			}
			// Area and percent together give the BTE display value; if either is -1, the binding
			// shows "-".
			_part.Condition.ZWBTE_qmeter = d;

			if (_partbinding != null)
			{
				// Update BTE in List
				if (_part.Condition.ZWBTE_qmeter != -1 && _part.Condition.ZWBTE_percent != -1)
				{
					_partbinding.ZWBTE = AP9Parameter.calculateZWBTE(_part.Condition.ZWBTE_qmeter, _part.Condition.ZWBTE_percent, true).ToString("#." + new string('#', AP9Parameter.Digits), CultureInfo.InvariantCulture);
				}
				else _partbinding.ZWBTE = "-";
			}
			_control._dataManager.UpdatePartInDB(_part);
			RefreshRow();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnZWBTEPTextChanged(object sender, EventArgs e)
		{
			if (_bChanging == true)
			{
				return;
			}

			double d;
			if (string.IsNullOrEmpty(_textBTEP.Text) == true
				|| double.TryParse(_textBTEP.Text.Replace(',', '.'), NumberStyles.Any, CultureInfo.InvariantCulture, out d) == false
				|| d < 0)
			{
				d = -1;
			}
			_part.Condition.ZWBTE_percent = d;

			if (_partbinding != null)
			{
				// Update BTE in List
				if (_part.Condition.ZWBTE_qmeter != -1 && _part.Condition.ZWBTE_percent != -1)
				{
					_partbinding.ZWBTE = AP9Parameter.calculateZWBTE(_part.Condition.ZWBTE_qmeter, _part.Condition.ZWBTE_percent, true).ToString("#." + new string('#', AP9Parameter.Digits), CultureInfo.InvariantCulture);
				}
				else _partbinding.ZWBTE = "-";
			}
			_control._dataManager.UpdatePartInDB(_part);
			RefreshRow();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnZWEKSLTextChanged(object sender, EventArgs e)
		{
			if (_bChanging == true)
			{
				return;
			}

			double d;
			if (string.IsNullOrEmpty(_textEKSL.Text) == true
				|| double.TryParse(_textEKSL.Text.Replace(',', '.'), NumberStyles.Any, CultureInfo.InvariantCulture, out d) == false
				|| d < 0)
			{
				d = -1;
			}
			// Length and percent form the EKS pair, handled the same way as BTE.
			_part.Condition.ZWEKS_meter = d;

			if (_partbinding != null)
			{
				// Update EKS in List
				if (_part.Condition.ZWEKS_meter != -1 && _part.Condition.ZWEKS_percent != -1)
				{
					_partbinding.ZWEKS = AP9Parameter.calculateZWEKS(_part.Condition.ZWEKS_meter, _part.Condition.ZWEKS_percent, true).ToString("#." + new string('#', AP9Parameter.Digits), CultureInfo.InvariantCulture);
				}
				else _partbinding.ZWEKS = "-";
			}
			_control._dataManager.UpdatePartInDB(_part);
			RefreshRow();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnZWEKSPTextChanged(object sender, EventArgs e)
		{
			if (_bChanging == true)
			{
				return;
			}

			double d;
			if (string.IsNullOrEmpty(_textEKSP.Text) == true || double.TryParse(_textEKSP.Text.Replace(',', '.'), NumberStyles.Any, CultureInfo.InvariantCulture, out d) == false || d < 0)
			{
				d = -1;
			}
			_part.Condition.ZWEKS_percent = d;

			if (_partbinding != null)
			{
				// Update EKS in List
				if (_part.Condition.ZWEKS_meter != -1 && _part.Condition.ZWEKS_percent != -1)
				{
					_partbinding.ZWEKS = AP9Parameter.calculateZWEKS(_part.Condition.ZWEKS_meter, _part.Condition.ZWEKS_percent, true).ToString("#." + new string('#', AP9Parameter.Digits), CultureInfo.InvariantCulture);
				}
				else _partbinding.ZWEKS = "-";
			}
			_control._dataManager.UpdatePartInDB(_part);
			RefreshRow();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnZWSPTTextChanged(object sender, EventArgs e)
		{
			if (_bChanging == true)
			{
				return;
			}

			double d;
			if (string.IsNullOrEmpty(_textSPT.Text) == true
				|| double.TryParse(_textSPT.Text.Replace(',', '.'), NumberStyles.Any, CultureInfo.InvariantCulture, out d) == false
				|| d < 0)
			{
				d = -1;
			}
			// SPT depends on the single percent value, so any value of zero or more updates the
			// binding directly.
			_part.Condition.ZWSPT_percent = d;

			if (_partbinding != null)
			{
				// Update SPT in List
				if (d >= 0)
				{
					_partbinding.ZWSPT = AP9Parameter.calculateZWSPT(d, true).ToString("#." + new string('#', AP9Parameter.Digits), CultureInfo.InvariantCulture);
				}
				else _partbinding.ZWSPT = "-";
			}
			_control._dataManager.UpdatePartInDB(_part);
			RefreshRow();
		}

		/// <summary>
		/// Non-empty text must parse after comma-to-dot conversion; otherwise Cancel keeps the
		/// focus in the box, selects its text and shows the parser's message beside it.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnTextBoxValidating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			TextEdit te = (TextEdit)sender;

			if (string.IsNullOrEmpty(te.Text) == true) return;

			try
			{
				double res = double.Parse(te.Text.Replace(',', '.'), NumberStyles.Any, CultureInfo.InvariantCulture);
			}
			catch (Exception ex)
			{
				e.Cancel = true;
				te.Select(0, te.Text.Length);
				errorProvider1.SetError(te, ex.Message);
			}
		}

		/// <summary>
		/// Clears the error icon once a box passes validation.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnTextBoxValidated(object sender, System.EventArgs e)
		{
			TextEdit te = (TextEdit)sender;
			errorProvider1.SetError(te, "");
		}

		/// <summary>
		/// Values between 5 and 100 are divided by 10, and the result must lie between 1 and 5: 45
		/// becomes 4.5 and is accepted, 7 becomes 0.7 and is rejected with the message.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnZWAUNBoxValidating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			TextEdit te = (TextEdit)sender;

			if (string.IsNullOrEmpty(te.Text) == true) return;

			try
			{
				double res = double.Parse(te.Text.Replace(',', '.'), NumberStyles.Any, CultureInfo.InvariantCulture);
				if (res > 5 && res < 100)
				{
					res /= 10;
				}
				if (res < 1 || res > 5) throw new Exception("ZW-Wert muss im Bereich 1-5 liegen");

				SetZWAUNRadioBoxes(res);
			}
			catch (Exception ex)
			{
				e.Cancel = true;
				te.Select(0, te.Text.Length);
				errorProvider1.SetError(te, ex.Message);
			}
		}

		/// <summary>
		/// Keeps the form above other windows while the box is checked.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnAlwaysOnTopCheckedChanged(object sender, EventArgs e)
		{
			this.TopMost = _checkAlwaysOnTop.Checked;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnBtnExitClick(object sender, System.EventArgs e)
		{
			// Close form silently
			this.SetDone();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnBtnClearClick(object sender, System.EventArgs e)
		{
			// Clear all attributes
			if (_partbinding != null) _partbinding.ClearValues();

			// Clear all controls
			ClearFields(true);
		}

		/// <summary>
		/// The screenshot goes into the workspace "ss" folder, which is created if missing; on
		/// failure a dialog names the file and nothing is recorded, and on success the name is
		/// added to the part, the binding, the database and the grid.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnBtnScreenshotClick(object sender, System.EventArgs e)
		{
			// Screenshot
			string strFilename = StreetPartBinding.GetNextScreenShotName(_part);
			string strSsPath = System.IO.Path.Combine(_control._dataManager.Config.PathWorkspace, "ss");
			if (System.IO.Directory.Exists(strSsPath) == false) System.IO.Directory.CreateDirectory(strSsPath);
			string strFullSsPath = System.IO.Path.Combine(strSsPath, strFilename);

			if (_control.Runtime.SaveScreenshot(strFullSsPath, "Screenshot") == false)
			{
				TemplateMessageBox.ShowDialog(
					this,
					"Screenshot",
					strFilename,
					SystemIcons.Error,
					MessageBoxButtons.OK);
				return;
			}

			// Add to list to delegate to serialization
			if (_part.ScreenShots == null) _part.ScreenShots = new List<string>();
			_part.ScreenShots.Add(strFilename);

			// Update binding info
			if (_partbinding != null) _partbinding.SetScreenShots(_part.ScreenShots);

			// Store the part
			_dataManager.UpdatePartInDB(_part);

			_grid.RefreshGridValues(null);
			RefreshRow();
		}

		/// <summary>
		/// An empty name does nothing; a pattern with the same name, compared case-sensitively, is
		/// removed and replaced, its attributes copied into a new dictionary, saved under the
		/// workspace "p3d" folder, and the list sorted with the new pattern as comparer before the
		/// list box is rebuilt.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnBtnNewPatternClick(object sender, System.EventArgs e)
		{
			// Store new Attribute as Pattern
			if (string.IsNullOrEmpty(this._textPatternName.Text) == false)
			{
				// first check if pattern name was alredy given, so override existing pattern
				ConditionPattern formerPattern = null;
				formerPattern = this._listPattern.Find(delegate (ConditionPattern cp)
				{
					return (cp.Name == _textPatternName.Text);
				});
				string status;
				if (formerPattern != null)
				{
					this._listPattern.Remove(formerPattern);
					status = "Pattern \"" + _textPatternName.Text + "\" wurde ersetzt!";
				}
				else
				{
					status = "Pattern \"" + _textPatternName.Text + "\" wurde erstellt!";
				}

				// Add new Pattern
				ConditionPattern cpNew = new ConditionPattern(this._textPatternName.Text, this._part.Status, new Dictionary<string, string>(this._part._dicAttributes), this._part.Condition);
				this._listPattern.Add(cpNew);

				// Save it to disk
				cpNew.Save(System.IO.Path.Combine(_dataManager.Config.PathWorkspace, "p3d"));

				// Update display
				this._listPattern.Sort(cpNew);
				this._listBoxPattern.Items.Clear();
				this._listBoxPattern.Items.AddRange(this._listPattern.ToArray());
				TemplateMessageBox.ShowDialog(_control, "Pattern", status, SystemIcons.Information, MessageBoxButtons.OK);
			}
		}

		/// <summary>
		/// The break ends the loop after the first item, so only one selected pattern is removed
		/// from the list, the list box and its "&lt;name&gt;.pattern" file in "p3d".
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnBtnDeleteClick(object sender, System.EventArgs e)
		{
			foreach (ConditionPattern cp in _listBoxPattern.SelectedItems)
			{
				// delete it from the list
				this._listPattern.Remove(cp);

				// delete it from disk
				string data = System.IO.Path.Combine(_dataManager.Config.PathWorkspace, "p3d") + "\\" + cp.Name + ".pattern";
				if (System.IO.File.Exists(data)) System.IO.File.Delete(data);

				this._listBoxPattern.Items.Remove(cp);
				break;
			}
		}
	}
}
