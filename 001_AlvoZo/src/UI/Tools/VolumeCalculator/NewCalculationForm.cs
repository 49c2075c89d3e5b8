/*
 * Dialog that computes a hull volume from the point cloud inside a region the user picks. The
 * Start click exports the cloud inside the selected region through AlvoZoNET into a temp file and
 * subscribes to ExportDone. That callback runs ComputeHull, reads the volume from the hull buffer
 * file, and reports the outcome through OnProcessFinished to OnProcessingFinished, which closes
 * the dialog with OK or shows an error. While an export runs, _bProcessing stops the form from
 * closing. Handlers check InvokeRequired and re-run themselves on the UI thread.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Globalization;
using AlvoZo.Properties;

using log4net;
using DevExpress.XtraEditors;

using Shared.Geo.Common;
using Shared.Core;
using Shared.Core.Common;
using static AlvoZo.XML.Tools.RegionsSettings;
using Shared.UI.Forms;
using AlvoZo.NET;
using AlvoZo.Utils;

namespace AlvoZo.
	UI.Tools.
		VolumeCalculator
{
	public class NewCalculationForm : TemplateDialogForm
	{
		#region Private Fields

		/// <summary>
		/// Regions supplied by the caller, copied into the combo box on load; a null list throws
		/// there and is caught and shown as an error.
		/// </summary>
		private readonly List<RegionWrapper> _listRegions = null;

		/// <summary>
		/// Set only after an export has started and cleared in OnProcessingFinished; OnFormClosing
		/// cancels closing while it is true.
		/// </summary>
		private bool _bProcessing = false;

		/// <summary>
		/// Directory of the cloud file, deleted and recreated on every start so earlier output is
		/// gone.
		/// </summary>
		private string _strTempDirectory = null;
		private string _strCloudFilename = null;

		#endregion

		#region Public Properties

		/// <summary>
		/// Set on each start and empty before the first; callers read it after the dialog returns
		/// OK.
		/// </summary>
		public string HullBufferFilename { get; private set; }
		/// <summary>
		/// Reset to 0 on each start and set only when the hull file can be read.
		/// </summary>
		public double HullVolume { get; private set; }

		#endregion

		#region Constructor

		public NewCalculationForm(List<RegionWrapper> listRegions)
		{
			_listRegions = listRegions;

			InitializeComponent();

			HullVolume = 0.0;
			HullBufferFilename = string.Empty;
		}
		#endregion

		#region Event Handlers

		/// <summary>
		/// Uses the blocking Invoke, so a worker thread waits until the line is shown.
		/// </summary>
		private void AppendToLog(string strText)
		{
			if (InvokeRequired)
			{
				Invoke(new MethodInvoker(() => AppendToLog(strText)));
				return;
			}

			if (string.IsNullOrEmpty(strText)) return;

			// Once the log passes 30000 characters it is wiped before the new line is added, so
			// the memo never grows without limit.
			if (_memoLog.Text.Length > 30000)
			{
				_memoLog.Text = string.Empty;
			}

			strText = "[" + DateTime.Now.ToString(CultureInfo.InvariantCulture) + "] " + strText;

			_memoLog.Text += strText + Environment.NewLine;
			// Moving the caret to the last character lets ScrollToCaret keep the newest line
			// visible.
			_memoLog.Select(_memoLog.Text.Length - 1, 1);
			_memoLog.ScrollToCaret();
		}

		private void OnProcessingFinished(Exception ex)
		{
			if (InvokeRequired)
			{
				BeginInvoke(new MethodInvoker(() => OnProcessingFinished(ex)));
				return;
			}

			// Cleared before DialogResult is set, otherwise OnFormClosing would cancel the close
			// that OK triggers.
			_bProcessing = false;

			try
			{
				if (ex != null)
				{
					var log = LogManager.GetLogger(GetType());
					log.Error(ex.Message, ex);
					TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
				}
				else
					DialogResult = DialogResult.OK;
			}
			catch (Exception exception)
			{
				var log = LogManager.GetLogger(GetType());
				log.Error(exception.Message, exception);
				TemplateMessageBox.ShowDialog(this, Resources.strError, exception, true);
			}
		}

		private void OnFormClosing(object sender, FormClosingEventArgs e)
		{
			e.Cancel = _bProcessing;
		}

		private void OnFormLoad(object sender, EventArgs e)
		{
			try
			{
				foreach(var region in _listRegions)
				{
					_comboRegion.Properties.Items.Add(region);
				}

				if (_comboRegion.Properties.Items.Count > 0)
					_comboRegion.SelectedIndex = 0;
			}
			catch (Exception exception)
			{
				var log = LogManager.GetLogger(GetType());
				log.Error(exception.Message, exception);
				TemplateMessageBox.ShowDialog(this, Resources.strError, exception, true);
			}
		}

		private void OnStartBtnClick(object sender, EventArgs e)
		{
			try
			{
				HullVolume = 0.0;
				// With no selection nothing is created or subscribed.
				if (_comboRegion.SelectedItem == null) return;

				_strCloudFilename = PathHelper.GetTempFilename("volume", "points.bin");
				HullBufferFilename = PathHelper.GetTempFilename("volume", "buffer.bin");

				_strTempDirectory = Path.GetDirectoryName(_strCloudFilename);
				if (Directory.Exists(_strTempDirectory))
				{ Directory.Delete(_strTempDirectory, true); }
				Directory.CreateDirectory(_strTempDirectory);

				AppendToLog("Volume calculation started.");

				// Subscribed before the export is started, so a completion raised right after the
				// start call is not missed.
				AlvoZoNET.ExportDone += OnCalleToExportDone;

				// Stays 0 for any region type not handled below, which leads to the failure
				// branch.
				int iMode = 0;
				var regionEntry = (RegionWrapper)_comboRegion.SelectedItem;

				switch (regionEntry.Type)
				{
					case RegionWrapper.RegionType.Polygon:
						IList<GeoVector3> vertices = new List<GeoVector3>();

						var arrPoints = regionEntry.Points.Split(new[] { ' ', ';' }, StringSplitOptions.RemoveEmptyEntries);
						// Points must be a flat list of X Y Z triples, "x;y;z;" as the regions tool
						// stores them (or space-separated). Any other
						// count returns quietly, after the temp directory has been recreated and
						// ExportDone subscribed.
						if ((arrPoints.Length % 3) > 0) return;

						// Example: "1;2;3;4;5;6;7;8;9;" gives 9 tokens and so 3 vertices.
						var iLength = arrPoints.Length/3;
						for (var iP = 0; iP < iLength; iP++)
						{
							var geoVector = new GeoVector3(
								Convert.ToDouble(arrPoints[iP * 3], CultureInfo.InvariantCulture),
								Convert.ToDouble(arrPoints[iP * 3 + 1], CultureInfo.InvariantCulture),
								Convert.ToDouble(arrPoints[iP * 3 + 2], CultureInfo.InvariantCulture));
							vertices.Add(geoVector);
						}

						// Closes the ring by repeating the first vertex; an empty point list
						// throws here and the outer catch unsubscribes.
						vertices.Add(new GeoVector3(vertices[0]));

						// Only X and Y are sent, rounded to 2 decimals, with a trailing ", ":
						// vertex (1.234, 5.678, 9) becomes "1.23, 5.68, ".
						var strCoordString = "";
						foreach (var vertex in vertices)
						{
							strCoordString += Math.Round(vertex.X, 2).ToString(CultureInfo.InvariantCulture) + ", " +
												Math.Round(vertex.Y, 2).ToString(CultureInfo.InvariantCulture) + ", ";
						}

						iMode = AlvoZoNET.StartCloudExport(_strCloudFilename, 0, strCoordString, 0.00f, 0);
						break;

					case RegionWrapper.RegionType.Rectangle:
						// Box position, size and yaw/pitch/roll go to the export unchanged.
						iMode = AlvoZoNET.StartCloudExportBox(_strCloudFilename, 0, regionEntry.PositionX, regionEntry.PositionY, regionEntry.PositionZ, regionEntry.DimensionX, regionEntry.DimensionY, regionEntry.DimensionZ, regionEntry.OrientationYaw, regionEntry.OrientationPitch, regionEntry.OrientationRoll, 0.00f, 0);
						break;
				}

				// A positive return means the export began; otherwise the handler is removed and
				// the failure is shown through OnProcessingFinished.
				if (iMode > 0)
				{
					_bProcessing = true;
					_btnStart.Enabled = false;
				}
				else
				{
					AppendToLog(Resources.strExportInitializationFailed);
					AlvoZoNET.ExportDone -= OnCalleToExportDone;
					OnProcessingFinished(new Exception("Export initialization failed."));
				}
			}
			catch (Exception exception)
			{
				// Unsubscribing here keeps a later export from calling back into this form.
				AlvoZoNET.ExportDone -= OnCalleToExportDone;
				var log = LogManager.GetLogger(GetType());
				log.Error(exception.Message, exception);
				TemplateMessageBox.ShowDialog(this, Resources.strError, exception, true);
			}
		}
		/// <summary>
		/// Handles a single export: it unsubscribes itself, then computes the hull if any nodes
		/// were converted.
		/// </summary>
		private void OnCalleToExportDone(int iDone, int iFailed, int iTotal, double dOffsetX, double dOffsetY, double dOffsetZ)
		{
			if(InvokeRequired)
			{
				BeginInvoke(new MethodInvoker(() => OnCalleToExportDone(iDone, iFailed, iTotal, dOffsetX, dOffsetY, dOffsetZ)));
				return;
			}
			try
			{
				AppendToLog("Export done: " + iDone.ToString() + "/" + iTotal.ToString() + " cloud nodes successfully converted.");
				AppendToLog("Cloud offset = X: " + Math.Round(dOffsetX, 3).ToString(CultureInfo.InvariantCulture) + ", " + Math.Round(dOffsetY, 3).ToString(CultureInfo.InvariantCulture) + ", " + Math.Round(dOffsetZ, 3).ToString(CultureInfo.InvariantCulture));

				AlvoZoNET.ExportDone -= OnCalleToExportDone;

				// Zero converted nodes is treated as a failed calculation.
				if (iDone > 0)
				{
					// The result is ignored; the call is only made before ComputeHull reads the
					// cloud file.
					CoreTools.TestFileAccess(_strCloudFilename, false);

					AppendToLog("Computing Volume...");
					var iRet = AlvoZoNET.ComputeHull(_strCloudFilename, HullBufferFilename, 0);

					if (iRet > 0)
					{
						// If the hull file cannot be accessed, the calculation is reported as failed.
						var bAccess = CoreTools.TestFileAccess(HullBufferFilename, false);
						if (bAccess)
						{
							using (var reader = new BinaryReader(new FileStream(HullBufferFilename, FileMode.Open, FileAccess.Read, FileShare.Read)))
							{
								// The volume is the first 8 bytes of the hull buffer, read as a
								// double.
								HullVolume = reader.ReadDouble();
							}
							// Value 1 means success and -1 failure; OnProcessFinished treats any
							// value above 0 as success.
							OnProcessFinished(this, new EventArgs<int>(1));
						}
						else
						OnProcessFinished(this, new EventArgs<int>(-1));
					}
					else
					OnProcessFinished(this, new EventArgs<int>(-1));
				}
				else
				OnProcessFinished(this, new EventArgs<int>(-1));
			}
			catch (Exception ex)
			{
				// Message and stack trace go to the log memo; the error box later shows only a
				// generic failure.
				AppendToLog(ex.Message + Environment.NewLine + ex.StackTrace + Environment.NewLine + Environment.NewLine);
				OnProcessFinished(this, new EventArgs<int>(-1));
			}
		}
		private void OnProcessFinished(object sender, EventArgs<int> args)
		{
			if (InvokeRequired)
			{
				BeginInvoke(new MethodInvoker(() => OnProcessFinished(sender, args)));
				return;
			}

			// Failure is turned into an exception so OnProcessingFinished logs it and shows the
			// error box.
			bool bSuccess = args.Value > 0;

			OnProcessingFinished(bSuccess? null : new Exception("Volume calculation failed."));
		}
		#endregion

		#region Dispose

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing
					&& components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion

		#region Wystem generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "InitializeComponent method")]
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NewCalculationForm));
			this._memoLog = new DevExpress.XtraEditors.MemoEdit();
			this._grpOptions = new DevExpress.XtraEditors.GroupControl();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
			this._btnStart = new DevExpress.XtraEditors.SimpleButton();
			this._comboRegion = new DevExpress.XtraEditors.ComboBoxEdit();
			((System.ComponentModel.ISupportInitialize)(this._memoLog.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._grpOptions)).BeginInit();
			this._grpOptions.SuspendLayout();
			this.tableLayoutPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this._comboRegion.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// _lblDescription
			// 
			this._lblDescription.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("_lblDescription.Appearance.Font")));
			resources.ApplyResources(this._lblDescription, "_lblDescription");
			this._hlpProvider.SetShowHelp(this._lblDescription, ((bool)(resources.GetObject("_lblDescription.ShowHelp"))));
			// 
			// _lblTitle
			// 
			this._lblTitle.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("_lblTitle.Appearance.Font")));
			this._hlpProvider.SetShowHelp(this._lblTitle, ((bool)(resources.GetObject("_lblTitle.ShowHelp"))));
			resources.ApplyResources(this._lblTitle, "_lblTitle");
			// 
			// _hlpProvider
			// 
			resources.ApplyResources(this._hlpProvider, "_hlpProvider");
			// 
			// _memoLog
			// 
			resources.ApplyResources(this._memoLog, "_memoLog");
			this._memoLog.Name = "_memoLog";
			this._memoLog.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
			this._memoLog.Properties.ReadOnly = true;
			this._hlpProvider.SetShowHelp(this._memoLog, ((bool)(resources.GetObject("_memoLog.ShowHelp"))));
			// 
			// _grpOptions
			// 
			resources.ApplyResources(this._grpOptions, "_grpOptions");
			this._grpOptions.Controls.Add(this.tableLayoutPanel1);
			this._grpOptions.Name = "_grpOptions";
			this._hlpProvider.SetShowHelp(this._grpOptions, ((bool)(resources.GetObject("_grpOptions.ShowHelp"))));
			// 
			// tableLayoutPanel1
			// 
			resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
			this.tableLayoutPanel1.Controls.Add(this.labelControl1, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this._btnStart, 0, 1);
			this.tableLayoutPanel1.Controls.Add(this._comboRegion, 1, 0);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this._hlpProvider.SetShowHelp(this.tableLayoutPanel1, ((bool)(resources.GetObject("tableLayoutPanel1.ShowHelp"))));
			// 
			// labelControl1
			// 
			resources.ApplyResources(this.labelControl1, "labelControl1");
			this.labelControl1.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl1.Appearance.Font")));
			this.labelControl1.Name = "labelControl1";
			this._hlpProvider.SetShowHelp(this.labelControl1, ((bool)(resources.GetObject("labelControl1.ShowHelp"))));
			// 
			// _btnStart
			// 
			resources.ApplyResources(this._btnStart, "_btnStart");
			this.tableLayoutPanel1.SetColumnSpan(this._btnStart, 2);
			this._btnStart.Name = "_btnStart";
			this._hlpProvider.SetShowHelp(this._btnStart, ((bool)(resources.GetObject("_btnStart.ShowHelp"))));
			this._btnStart.Click += new System.EventHandler(this.OnStartBtnClick);
			// 
			// _comboRegion
			// 
			resources.ApplyResources(this._comboRegion, "_comboRegion");
			this._comboRegion.Name = "_comboRegion";
			this._comboRegion.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("_comboRegion.Properties.Buttons"))))});
			this._comboRegion.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
			this._comboRegion.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
			this._hlpProvider.SetShowHelp(this._comboRegion, ((bool)(resources.GetObject("_comboRegion.ShowHelp"))));
			// 
			// NewCalculationForm
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this._grpOptions);
			this.Controls.Add(this._memoLog);
			this._hlpProvider.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
			this._hlpProvider.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
			this.Name = "NewCalculationForm";
			this._hlpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnFormClosing);
			this.Load += new System.EventHandler(this.OnFormLoad);
			this.Controls.SetChildIndex(this._memoLog, 0);
			this.Controls.SetChildIndex(this._grpOptions, 0);
			((System.ComponentModel.ISupportInitialize)(this._memoLog.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._grpOptions)).EndInit();
			this._grpOptions.ResumeLayout(false);
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this._comboRegion.Properties)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Disposed in Dispose when it is not null.
		/// </summary>
		private System.ComponentModel.IContainer components;

		private MemoEdit _memoLog;
		private GroupControl _grpOptions;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private DevExpress.XtraEditors.LabelControl labelControl1;
		private SimpleButton _btnStart;
		private ComboBoxEdit _comboRegion;
	}
}
