/*
 * Fills one chosen text attribute of every feature in a vector layer with an address looked up at
 * the feature's centroid. The Start button launches ProcessingMethod on a background thread,
 * passing it the selected field and the overwrite flag. The worker reports back through
 * OnReportProgress and OnImportFinished, which re-post themselves to the UI thread with
 * BeginInvoke. _threadProcessing doubles as the running flag: null means idle, and the worker sets
 * it back to null in its finally block.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Diagnostics;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using log4net;
using Shared.Core;
using Shared.Core.Common;
using Shared.Geo;
using Shared.Geo.Common;
using Shared.UI.Forms;

using AlvoZo.NET;
using AlvoZo.UI.Tools.Address;
using AlvoZo.XML;
using AlvoZo.XML.Tools;
using static AlvoZo.XML.Tools.VectorDataSettings;

using SharpMap.Data.Providers;

namespace AlvoZo.UI.Tools.VectorData
{
	public class BatchAddressLookupForm : TemplateDialogForm
	{
		#region Member variables

		private readonly AddressForm _formAddress;
		private readonly LayerWrapper _layer;
		private readonly DbConnection _conn;
		private Thread _threadProcessing;
		/// <summary>
		/// Polled once per feature, so a stop request takes effect only between features, after any
		/// running lookup or sleep.
		/// </summary>
		private bool _bTerminateProcessing;

		#endregion

		#region Constructors

		public BatchAddressLookupForm(AddressForm formAddress, LayerWrapper layer, DbConnection conn)
		{
			InitializeComponent();

			_formAddress = formAddress;
			_layer = layer;
			_conn = conn;
		}

		#endregion

		#region Private methods

		/// <summary>
		/// On error the dialog stays open with the options re-enabled. On success it returns OK and
		/// closes.
		/// </summary>
		private void OnImportFinished(Exception ex)
		{
			if (InvokeRequired)
			{
				BeginInvoke(new MethodInvoker(delegate { OnImportFinished(ex); } ));
				return;
			}

			_grpOptions.Enabled = true;
			_btnStart.Text = Properties.Resources.strStart;

			_pbProgress.Position = _pbProgress.Properties.Maximum;

			if (ex != null)
			{
				TemplateMessageBox.ShowDialog(this, Properties.Resources.strError, ex, true);
				return;
			}

			TemplateMessageBox.ShowDialog(this, Properties.Resources.strFinished, Properties.Resources.strFinished, SystemIcons.Information);
			DialogResult = DialogResult.OK;
			
			Close();
		}

		private void OnReportProgress(int iCurrent, int iOverall)
		{
			if (InvokeRequired)
			{
				BeginInvoke(new MethodInvoker(delegate { OnReportProgress(iCurrent, iOverall); } ));
				return;
			}

			try
			{
				// A call with iCurrent 0 resets the range. For example, 40 features set Maximum to
				// 40, and each finished feature then moves the bar by one.
				if (iCurrent == 0)
				{
					_pbProgress.Properties.Minimum = 0;
					_pbProgress.Properties.Maximum = iOverall;
				}

				_pbProgress.Position = iCurrent;
			}
			catch (Exception)
			{
				if (Debugger.IsAttached)
				{
					Debugger.Break();
				}
			}
		}

		private void OnStartBtnClick(object sender, EventArgs e)
		{
			try
			{
				// A null thread means idle, so the click starts a run; otherwise the same button
				// acts as Stop.
				if (_threadProcessing == null)
				{
					FieldWrapper wrapper = (FieldWrapper)_comboFields.SelectedItem;

					_grpOptions.Enabled = false;
					_btnStart.Text = Properties.Resources.strStop;
					_pbProgress.Position = 0;

					_bTerminateProcessing = false;
					_threadProcessing = new Thread(ProcessingMethod);
					// The array order, field first and flag second, must match the unpacking in
					// ProcessingMethod.
					_threadProcessing.Start(new object[] { wrapper, _checkOverwriteExisting.Checked });
				}
				else
				{
					_bTerminateProcessing = true;
					// Waits up to 5000 ms. If the worker finishes in time, its finally block has
					// already nulled _threadProcessing and the Abort below is skipped.
					_threadProcessing.Join(5000);

					if (_threadProcessing != null)
					{
						_threadProcessing.Abort();
					}
				}
			}
			catch (Exception ex)
			{
				_grpOptions.Enabled = true;
				_btnStart.Text = Properties.Resources.strStart;

				LogManager.GetLogger(GetType()).Error(ex.Message, ex);
				TemplateMessageBox.ShowDialog(this, Properties.Resources.strError, ex, true);
			}
		}

		private void OnFormLoad(object sender, EventArgs e)
		{
			try
			{
				// Only string fields are offered as targets, and the first one is preselected.
				foreach (FieldWrapper wrapper in _layer.FieldList)
				{
					if (wrapper.Type == FieldWrapper.FieldType.String)
					{
						_comboFields.Properties.Items.Add(wrapper);
					}
				}

				if (_comboFields.Properties.Items.Count > 0)
				{
					_comboFields.SelectedIndex = 0;
				}
			}
			catch (Exception ex)
			{
				LogManager.GetLogger(GetType()).Error(ex.Message, ex);
				TemplateMessageBox.ShowDialog(this, Properties.Resources.strError, ex, true);
			}
		}

		private void ProcessingMethod(object objParam)
		{
			Exception exception = null;

			try
			{
				object[] arg = (object[])objParam;

				FieldWrapper fieldWrapper = (FieldWrapper)arg[0];
				bool bOverwriteExisting = (bool)arg[1];

				AddressInfoService service = null;

				// Converts from the model's SRID to 4326, so the point's Y and X below are
				// latitude and longitude in that order.
				CoordinateTransformation transform = CoordinateTransformationService.GetTransformation(
					AlvoZoNET.GetModelSrid(), 4326);

				List<FeatureWrapper> listFeatures = VectorLayerTools.GetFeatureList(_layer, _conn);
				OnReportProgress(0, listFeatures.Count);

				// The fixed seed makes the delay sequence the same on every run.
				Random random = new Random(4711);
				int iCounter = 0;

				foreach (FeatureWrapper wrapper in listFeatures)
				{
					if (_bTerminateProcessing)
					{
						break;
					}

					bool bProceed = true;
					// Without overwrite, features whose field already holds non-empty text are
					// skipped.
					if (!bOverwriteExisting)
					{
						object objContent = VectorLayerTools.FetchAttribute(_conn, wrapper, fieldWrapper);
						if (objContent != null && !String.IsNullOrEmpty(objContent.ToString()))
						{
							bProceed = false;
						}
					}

					if (bProceed)
					{
						int iSrid;
						IGeometry geometry = VectorLayerTools.FetchGeometry(_conn, wrapper, out iSrid);
						if (geometry != null)
						{
							IPoint point = transform.Transform(geometry.Centroid.Coordinate);
							GeoVector3 vecLocation = new GeoVector3(point.Y, point.X, 0);

							AddressSettings settings = (AddressSettings)_formAddress.Settings;

							// The service is created from the first processed location and reused
							// for all later features.
							if (service == null)
							{
								service = new AddressInfoService(vecLocation);
							}

							// sleep randomly
							Thread.Sleep(random.Next(1000, 4000));

							List<Pair<string>> listAddressInfo = service.GetAddressInfoSync(
								vecLocation, settings.Provider, settings.GoogleAPIKey);

							if (listAddressInfo != null && listAddressInfo.Count > 0)
							{
								// Only the V2 value of the last entry in the returned list is
								// stored.
								string sTopValue = listAddressInfo[listAddressInfo.Count - 1].V2;
								VectorLayerTools.UpdateAttribute(_conn, wrapper, fieldWrapper.Name, sTopValue);
							}
						}
					}

					// Skipped and geometry-less features are counted too, so the bar still reaches
					// the total.
					iCounter++;
					OnReportProgress(iCounter, listFeatures.Count);
				}
			}
			catch (Exception ex)
			{
				exception = ex;

				if (Debugger.IsAttached)
				{
					Debugger.Break();
				}
			}
			finally
			{
		        // Cleared before OnImportFinished runs, so a later Start click sees the form as
		        // idle.
		        _threadProcessing = null;
				OnImportFinished(exception);
			}
		}

		#endregion

		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Builds the controls and applies their text, layout and help settings from the form's
		/// resources. The Start button's click and the form's Load event are wired here.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BatchAddressLookupForm));
			this._btnStart = new DevExpress.XtraEditors.SimpleButton();
			this._comboFields = new DevExpress.XtraEditors.ComboBoxEdit();
			this._pbProgress = new DevExpress.XtraEditors.ProgressBarControl();
			this._grpOptions = new DevExpress.XtraEditors.GroupControl();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
			this._checkOverwriteExisting = new DevExpress.XtraEditors.CheckEdit();
			((System.ComponentModel.ISupportInitialize)(this._comboFields.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._pbProgress.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._grpOptions)).BeginInit();
			this._grpOptions.SuspendLayout();
			this.tableLayoutPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this._checkOverwriteExisting.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// _lblDescription
			// 
			resources.ApplyResources(this._lblDescription, "_lblDescription");
			this._lblDescription.Appearance.DisabledImage = ((System.Drawing.Image)(resources.GetObject("_lblDescription.Appearance.DisabledImage")));
			this._lblDescription.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("_lblDescription.Appearance.Font")));
			this._lblDescription.Appearance.FontSizeDelta = ((int)(resources.GetObject("_lblDescription.Appearance.FontSizeDelta")));
			this._lblDescription.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("_lblDescription.Appearance.FontStyleDelta")));
			this._lblDescription.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("_lblDescription.Appearance.GradientMode")));
			this._lblDescription.Appearance.HoverImage = ((System.Drawing.Image)(resources.GetObject("_lblDescription.Appearance.HoverImage")));
			this._lblDescription.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("_lblDescription.Appearance.Image")));
			this._lblDescription.Appearance.PressedImage = ((System.Drawing.Image)(resources.GetObject("_lblDescription.Appearance.PressedImage")));
			this._hlpProvider.SetHelpKeyword(this._lblDescription, resources.GetString("_lblDescription.HelpKeyword"));
			this._hlpProvider.SetHelpNavigator(this._lblDescription, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_lblDescription.HelpNavigator"))));
			this._hlpProvider.SetHelpString(this._lblDescription, resources.GetString("_lblDescription.HelpString"));
			this._hlpProvider.SetShowHelp(this._lblDescription, ((bool)(resources.GetObject("_lblDescription.ShowHelp"))));
			// 
			// _lblTitle
			// 
			resources.ApplyResources(this._lblTitle, "_lblTitle");
			this._lblTitle.Appearance.DisabledImage = ((System.Drawing.Image)(resources.GetObject("_lblTitle.Appearance.DisabledImage")));
			this._lblTitle.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("_lblTitle.Appearance.Font")));
			this._lblTitle.Appearance.FontSizeDelta = ((int)(resources.GetObject("_lblTitle.Appearance.FontSizeDelta")));
			this._lblTitle.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("_lblTitle.Appearance.FontStyleDelta")));
			this._lblTitle.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("_lblTitle.Appearance.GradientMode")));
			this._lblTitle.Appearance.HoverImage = ((System.Drawing.Image)(resources.GetObject("_lblTitle.Appearance.HoverImage")));
			this._lblTitle.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("_lblTitle.Appearance.Image")));
			this._lblTitle.Appearance.PressedImage = ((System.Drawing.Image)(resources.GetObject("_lblTitle.Appearance.PressedImage")));
			this._hlpProvider.SetHelpKeyword(this._lblTitle, resources.GetString("_lblTitle.HelpKeyword"));
			this._hlpProvider.SetHelpNavigator(this._lblTitle, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_lblTitle.HelpNavigator"))));
			this._hlpProvider.SetHelpString(this._lblTitle, resources.GetString("_lblTitle.HelpString"));
			this._hlpProvider.SetShowHelp(this._lblTitle, ((bool)(resources.GetObject("_lblTitle.ShowHelp"))));
			// 
			// _hlpProvider
			// 
			resources.ApplyResources(this._hlpProvider, "_hlpProvider");
			// 
			// _btnStart
			// 
			resources.ApplyResources(this._btnStart, "_btnStart");
			this._hlpProvider.SetHelpKeyword(this._btnStart, resources.GetString("_btnStart.HelpKeyword"));
			this._hlpProvider.SetHelpNavigator(this._btnStart, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_btnStart.HelpNavigator"))));
			this._hlpProvider.SetHelpString(this._btnStart, resources.GetString("_btnStart.HelpString"));
			this._btnStart.Name = "_btnStart";
			this._hlpProvider.SetShowHelp(this._btnStart, ((bool)(resources.GetObject("_btnStart.ShowHelp"))));
			this._btnStart.Click += new System.EventHandler(this.OnStartBtnClick);
			// 
			// _comboFields
			// 
			resources.ApplyResources(this._comboFields, "_comboFields");
			this._hlpProvider.SetHelpKeyword(this._comboFields, resources.GetString("_comboFields.HelpKeyword"));
			this._hlpProvider.SetHelpNavigator(this._comboFields, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_comboFields.HelpNavigator"))));
			this._hlpProvider.SetHelpString(this._comboFields, resources.GetString("_comboFields.HelpString"));
			this._comboFields.Name = "_comboFields";
			this._comboFields.Properties.AccessibleDescription = resources.GetString("_comboFields.Properties.AccessibleDescription");
			this._comboFields.Properties.AccessibleName = resources.GetString("_comboFields.Properties.AccessibleName");
			this._comboFields.Properties.AutoHeight = ((bool)(resources.GetObject("_comboFields.Properties.AutoHeight")));
			this._comboFields.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("_comboFields.Properties.Buttons"))))});
			this._comboFields.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.True;
			this._comboFields.Properties.NullValuePrompt = resources.GetString("_comboFields.Properties.NullValuePrompt");
			this._comboFields.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("_comboFields.Properties.NullValuePromptShowForEmptyValue")));
			this._comboFields.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this._hlpProvider.SetShowHelp(this._comboFields, ((bool)(resources.GetObject("_comboFields.ShowHelp"))));
			// 
			// _pbProgress
			// 
			resources.ApplyResources(this._pbProgress, "_pbProgress");
			this._hlpProvider.SetHelpKeyword(this._pbProgress, resources.GetString("_pbProgress.HelpKeyword"));
			this._hlpProvider.SetHelpNavigator(this._pbProgress, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_pbProgress.HelpNavigator"))));
			this._hlpProvider.SetHelpString(this._pbProgress, resources.GetString("_pbProgress.HelpString"));
			this._pbProgress.Name = "_pbProgress";
			this._pbProgress.Properties.AccessibleDescription = resources.GetString("_pbProgress.Properties.AccessibleDescription");
			this._pbProgress.Properties.AccessibleName = resources.GetString("_pbProgress.Properties.AccessibleName");
			this._pbProgress.Properties.Appearance.FontSizeDelta = ((int)(resources.GetObject("_pbProgress.Properties.Appearance.FontSizeDelta")));
			this._pbProgress.Properties.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("_pbProgress.Properties.Appearance.FontStyleDelta")));
			this._pbProgress.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("_pbProgress.Properties.Appearance.GradientMode")));
			this._pbProgress.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("_pbProgress.Properties.Appearance.Image")));
			this._pbProgress.Properties.AppearanceDisabled.FontSizeDelta = ((int)(resources.GetObject("_pbProgress.Properties.AppearanceDisabled.FontSizeDelta")));
			this._pbProgress.Properties.AppearanceDisabled.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("_pbProgress.Properties.AppearanceDisabled.FontStyleDelta")));
			this._pbProgress.Properties.AppearanceDisabled.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("_pbProgress.Properties.AppearanceDisabled.GradientMode")));
			this._pbProgress.Properties.AppearanceDisabled.Image = ((System.Drawing.Image)(resources.GetObject("_pbProgress.Properties.AppearanceDisabled.Image")));
			this._pbProgress.Properties.AppearanceFocused.FontSizeDelta = ((int)(resources.GetObject("_pbProgress.Properties.AppearanceFocused.FontSizeDelta")));
			this._pbProgress.Properties.AppearanceFocused.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("_pbProgress.Properties.AppearanceFocused.FontStyleDelta")));
			this._pbProgress.Properties.AppearanceFocused.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("_pbProgress.Properties.AppearanceFocused.GradientMode")));
			this._pbProgress.Properties.AppearanceFocused.Image = ((System.Drawing.Image)(resources.GetObject("_pbProgress.Properties.AppearanceFocused.Image")));
			this._pbProgress.Properties.AppearanceReadOnly.FontSizeDelta = ((int)(resources.GetObject("_pbProgress.Properties.AppearanceReadOnly.FontSizeDelta")));
			this._pbProgress.Properties.AppearanceReadOnly.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("_pbProgress.Properties.AppearanceReadOnly.FontStyleDelta")));
			this._pbProgress.Properties.AppearanceReadOnly.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("_pbProgress.Properties.AppearanceReadOnly.GradientMode")));
			this._pbProgress.Properties.AppearanceReadOnly.Image = ((System.Drawing.Image)(resources.GetObject("_pbProgress.Properties.AppearanceReadOnly.Image")));
			this._pbProgress.Properties.AutoHeight = ((bool)(resources.GetObject("_pbProgress.Properties.AutoHeight")));
			this._pbProgress.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.True;
			this._pbProgress.Properties.ShowTitle = true;
			this._hlpProvider.SetShowHelp(this._pbProgress, ((bool)(resources.GetObject("_pbProgress.ShowHelp"))));
			// 
			// _grpOptions
			// 
			resources.ApplyResources(this._grpOptions, "_grpOptions");
			this._grpOptions.Controls.Add(this.tableLayoutPanel1);
			this._hlpProvider.SetHelpKeyword(this._grpOptions, resources.GetString("_grpOptions.HelpKeyword"));
			this._hlpProvider.SetHelpNavigator(this._grpOptions, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_grpOptions.HelpNavigator"))));
			this._hlpProvider.SetHelpString(this._grpOptions, resources.GetString("_grpOptions.HelpString"));
			this._grpOptions.Name = "_grpOptions";
			this._hlpProvider.SetShowHelp(this._grpOptions, ((bool)(resources.GetObject("_grpOptions.ShowHelp"))));
			// 
			// tableLayoutPanel1
			// 
			resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
			this.tableLayoutPanel1.Controls.Add(this._comboFields, 1, 0);
			this.tableLayoutPanel1.Controls.Add(this.labelControl1, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.labelControl2, 0, 1);
			this.tableLayoutPanel1.Controls.Add(this._checkOverwriteExisting, 1, 1);
			this._hlpProvider.SetHelpKeyword(this.tableLayoutPanel1, resources.GetString("tableLayoutPanel1.HelpKeyword"));
			this._hlpProvider.SetHelpNavigator(this.tableLayoutPanel1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("tableLayoutPanel1.HelpNavigator"))));
			this._hlpProvider.SetHelpString(this.tableLayoutPanel1, resources.GetString("tableLayoutPanel1.HelpString"));
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this._hlpProvider.SetShowHelp(this.tableLayoutPanel1, ((bool)(resources.GetObject("tableLayoutPanel1.ShowHelp"))));
			// 
			// labelControl1
			// 
			resources.ApplyResources(this.labelControl1, "labelControl1");
			this.labelControl1.Appearance.DisabledImage = ((System.Drawing.Image)(resources.GetObject("labelControl1.Appearance.DisabledImage")));
			this.labelControl1.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl1.Appearance.Font")));
			this.labelControl1.Appearance.FontSizeDelta = ((int)(resources.GetObject("labelControl1.Appearance.FontSizeDelta")));
			this.labelControl1.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("labelControl1.Appearance.FontStyleDelta")));
			this.labelControl1.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("labelControl1.Appearance.GradientMode")));
			this.labelControl1.Appearance.HoverImage = ((System.Drawing.Image)(resources.GetObject("labelControl1.Appearance.HoverImage")));
			this.labelControl1.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("labelControl1.Appearance.Image")));
			this.labelControl1.Appearance.PressedImage = ((System.Drawing.Image)(resources.GetObject("labelControl1.Appearance.PressedImage")));
			this._hlpProvider.SetHelpKeyword(this.labelControl1, resources.GetString("labelControl1.HelpKeyword"));
			this._hlpProvider.SetHelpNavigator(this.labelControl1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("labelControl1.HelpNavigator"))));
			this._hlpProvider.SetHelpString(this.labelControl1, resources.GetString("labelControl1.HelpString"));
			this.labelControl1.Name = "labelControl1";
			this._hlpProvider.SetShowHelp(this.labelControl1, ((bool)(resources.GetObject("labelControl1.ShowHelp"))));
			// 
			// labelControl2
			// 
			resources.ApplyResources(this.labelControl2, "labelControl2");
			this.labelControl2.Appearance.DisabledImage = ((System.Drawing.Image)(resources.GetObject("labelControl2.Appearance.DisabledImage")));
			this.labelControl2.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl2.Appearance.Font")));
			this.labelControl2.Appearance.FontSizeDelta = ((int)(resources.GetObject("labelControl2.Appearance.FontSizeDelta")));
			this.labelControl2.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("labelControl2.Appearance.FontStyleDelta")));
			this.labelControl2.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("labelControl2.Appearance.GradientMode")));
			this.labelControl2.Appearance.HoverImage = ((System.Drawing.Image)(resources.GetObject("labelControl2.Appearance.HoverImage")));
			this.labelControl2.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("labelControl2.Appearance.Image")));
			this.labelControl2.Appearance.PressedImage = ((System.Drawing.Image)(resources.GetObject("labelControl2.Appearance.PressedImage")));
			this._hlpProvider.SetHelpKeyword(this.labelControl2, resources.GetString("labelControl2.HelpKeyword"));
			this._hlpProvider.SetHelpNavigator(this.labelControl2, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("labelControl2.HelpNavigator"))));
			this._hlpProvider.SetHelpString(this.labelControl2, resources.GetString("labelControl2.HelpString"));
			this.labelControl2.Name = "labelControl2";
			this._hlpProvider.SetShowHelp(this.labelControl2, ((bool)(resources.GetObject("labelControl2.ShowHelp"))));
			// 
			// _checkOverwriteExisting
			// 
			resources.ApplyResources(this._checkOverwriteExisting, "_checkOverwriteExisting");
			this._hlpProvider.SetHelpKeyword(this._checkOverwriteExisting, resources.GetString("_checkOverwriteExisting.HelpKeyword"));
			this._hlpProvider.SetHelpNavigator(this._checkOverwriteExisting, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_checkOverwriteExisting.HelpNavigator"))));
			this._hlpProvider.SetHelpString(this._checkOverwriteExisting, resources.GetString("_checkOverwriteExisting.HelpString"));
			this._checkOverwriteExisting.Name = "_checkOverwriteExisting";
			this._checkOverwriteExisting.Properties.AccessibleDescription = resources.GetString("_checkOverwriteExisting.Properties.AccessibleDescription");
			this._checkOverwriteExisting.Properties.AccessibleName = resources.GetString("_checkOverwriteExisting.Properties.AccessibleName");
			this._checkOverwriteExisting.Properties.AutoHeight = ((bool)(resources.GetObject("_checkOverwriteExisting.Properties.AutoHeight")));
			this._checkOverwriteExisting.Properties.Caption = resources.GetString("_checkOverwriteExisting.Properties.Caption");
			this._checkOverwriteExisting.Properties.DisplayValueChecked = resources.GetString("_checkOverwriteExisting.Properties.DisplayValueChecked");
			this._checkOverwriteExisting.Properties.DisplayValueGrayed = resources.GetString("_checkOverwriteExisting.Properties.DisplayValueGrayed");
			this._checkOverwriteExisting.Properties.DisplayValueUnchecked = resources.GetString("_checkOverwriteExisting.Properties.DisplayValueUnchecked");
			this._checkOverwriteExisting.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.True;
			this._hlpProvider.SetShowHelp(this._checkOverwriteExisting, ((bool)(resources.GetObject("_checkOverwriteExisting.ShowHelp"))));
			// 
			// BatchAddressLookupForm
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.Controls.Add(this._grpOptions);
			this.Controls.Add(this._pbProgress);
			this.Controls.Add(this._btnStart);
			this._hlpProvider.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
			this._hlpProvider.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
			this._hlpProvider.SetHelpString(this, resources.GetString("$this.HelpString"));
			this.Name = "BatchAddressLookupForm";
			this._hlpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
			this.Load += new System.EventHandler(this.OnFormLoad);
			this.Controls.SetChildIndex(this._btnStart, 0);
			this.Controls.SetChildIndex(this._pbProgress, 0);
			this.Controls.SetChildIndex(this._grpOptions, 0);
			((System.ComponentModel.ISupportInitialize)(this._comboFields.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._pbProgress.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._grpOptions)).EndInit();
			this._grpOptions.ResumeLayout(false);
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this._checkOverwriteExisting.Properties)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		private DevExpress.XtraEditors.SimpleButton _btnStart;
		private DevExpress.XtraEditors.ComboBoxEdit _comboFields;
		private DevExpress.XtraEditors.ProgressBarControl _pbProgress;
		private DevExpress.XtraEditors.GroupControl _grpOptions;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private DevExpress.XtraEditors.LabelControl labelControl1;
		private DevExpress.XtraEditors.LabelControl labelControl2;
		private DevExpress.XtraEditors.CheckEdit _checkOverwriteExisting;
	}
}
