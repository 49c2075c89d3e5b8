/*
 * Runs surface profile generation as a modal progress dialog. On first show it asks for profiling
 * parameters, recreates the temp directory and asks AlvoZoNET to precache cloud data along the
 * given path. When ExportDone arrives with at least one exported item, a collision pass runs on
 * the same path with the chosen step size and writes a temporary .las file; CollisionDone ends the
 * run and, on success, exposes that file through ProfileFilename. The flags _bExporting and
 * _bColliding record which stage is running, block closing, and tell Cancel what to stop.
 * OnProcessFinished unsubscribes both events and switches the buttons back.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using log4net;
using AlvoZo.NET;
using AlvoZo.Properties;
using AlvoZo.Utils;
using Shared.Geo.Common;
using Shared.UI.Forms;

#endregion

namespace AlvoZo.UI.Tools.SurfaceProfiler
{
	public class SurfaceProfilerProgressForm : TemplateDialogForm
	{
		#region Variables

		private string _strProfileFilename;
		private readonly string _strCollisionPath;
		private readonly string _strTempFile;
		/// <summary>
		/// True between a successful StartCloudPrecaching and ExportDone; _bColliding is true
		/// between a successful StartCollision and CollisionDone. While either is set, the form
		/// refuses to close.
		/// </summary>
		private bool _bExporting;
		private bool _bColliding;
		private float _fStepSize;

		private IContainer components;
		private SimpleButton _btnClose;
		private MarqueeProgressBarControl _pbExport;
		private SimpleButton _btnCancel;
		private MemoEdit _memoLog;

		#endregion

		#region Constructors & destructor

		/// <summary>
		/// Class constructor
		/// </summary>
		/// <param name="listPath">The collision path</param>
		public SurfaceProfilerProgressForm(IList<GeoVector3> listPath)
		{
			InitializeComponent();

			_bExporting = _bColliding = false;

			// Builds a space-separated "X Y " list, rounded to two decimals with invariant
			// culture, and keeps a trailing space; points (1.234, 5.678) and (2, 3) give "1.23
			// 5.68 2 3 ".
			_strCollisionPath = "";
			foreach (var vLoop in listPath)
				_strCollisionPath += Math.Round(vLoop.X, 2).ToString(System.Globalization.CultureInfo.InvariantCulture) + " " +
									Math.Round(vLoop.Y, 2).ToString(System.Globalization.CultureInfo.InvariantCulture) + " ";

			// The same file name is passed to StartCollision and, on success, returned as the
			// profile.
			_strTempFile = PathHelper.GetTempFilename("Profile.", ".las");
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		#endregion

		#region Dialog events

		/// <summary>
		/// Null or empty unless collision reported success, which also decides the Close button's
		/// DialogResult.
		/// </summary>
		public string ProfileFilename
		{
			get => _strProfileFilename;
			private set => _strProfileFilename = value;
		}

		/// <summary>
		/// On form shown
		/// </summary>
		void OnFormShown(object sender, EventArgs e)
		{
			try
			{
				ProfilingParametersForm form = new ProfilingParametersForm();
				// Declining the parameters dialog closes this form as cancelled before any
				// directory or event is touched.
				if (form.ShowDialog(this) != DialogResult.OK)
				{
					DialogResult = DialogResult.Cancel;
					return;
				}
				// The step size is read once the parameters dialog was confirmed.
				_fStepSize = form.StepSize;

				_strProfileFilename = null;

				var strTempPath = Path.GetDirectoryName(_strTempFile);

				// The whole directory holding the temp file is deleted recursively and recreated,
				// so earlier output there is discarded.
				if (Directory.Exists(strTempPath))
					Directory.Delete(strTempPath, true);
				Directory.CreateDirectory(strTempPath);

				AppendToLog(Resources.strExportStarting);

				//start the export process
				AlvoZoNET.ExportDone += OnCalleToExportDone;
				AlvoZoNET.CollisionDone += OnCalleToCollisionDone;

				// Only a positive result counts as started; zero or negative goes straight to the
				// finished state.
				var bRes = AlvoZoNET.StartCloudPrecaching(_strCollisionPath);
				if (bRes > 0)
				{
					_bExporting = true;
					_btnClose.Enabled = false;
					_btnCancel.Enabled = true;
					_pbExport.Enabled = true;
				}
				else
				{
					AppendToLog(Resources.strExportInitializationFailed);
					OnProcessFinished();
				}
			}
			catch (Exception ex)
			{
				// Undoes the subscriptions if anything above threw, so later events do not reach
				// this form.
				AlvoZoNET.ExportDone -= OnCalleToExportDone;
				AlvoZoNET.CollisionDone -= OnCalleToCollisionDone;
				LogManager.GetLogger(GetType()).Error(ex.Message, ex);
				TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
			}
		}

		/// <summary>
		/// On form closing
		/// </summary>
		void OnFormClosing(object sender, FormClosingEventArgs e)
		{
			// With no control box, this flag check is what holds the dialog open mid-run.
			e.Cancel = (_bColliding || _bExporting);
		}

		/// <summary>
		/// On cancel button click
		/// </summary>
		void OnCancelBtnClick(object sender, EventArgs e)
		{
			try
			{
				if (_bExporting || _bColliding)
				{
					AppendToLog(Resources.strExportStopping);

					if (_bExporting)
					{
						// A failing cancel call is swallowed so the flag is still cleared and the
						// finish step still runs.
						try { AlvoZoNET.CancelExport(); }
						catch (Exception) { if (Debugger.IsAttached) Debugger.Break(); }
						_bExporting = false;
					}
					if (_bColliding)
					{
						try { AlvoZoNET.CancelCollision(); }
						catch (Exception) { if (Debugger.IsAttached) Debugger.Break(); }
						_bColliding = false;
					}
				}

				// Runs even when nothing was active, restoring the idle button state.
				OnProcessFinished();
			}
			catch (Exception ex)
			{
				LogManager.GetLogger(GetType()).Error(ex.Message, ex);
				TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
			}
		}

		/// <summary>
		/// On close button click
		/// </summary>
		void OnCloseBtnClick(object sender, EventArgs e)
		{
			DialogResult = string.IsNullOrEmpty(_strProfileFilename) ? DialogResult.Cancel : DialogResult.OK;
		}

		#endregion

		#region CalleTo events

		/// <summary>
		/// On export done
		/// </summary>
		void OnCalleToExportDone(int iDone, int iFailed, int iTotal, double dOffsetX, double dOffsetY, double dOffsetZ)
		{
			// The event can be raised on another thread, so the call is re-posted to the UI thread
			// with the same arguments.
			if (InvokeRequired)
			{
				BeginInvoke(new MethodInvoker(() => { OnCalleToExportDone(iDone, iFailed, iTotal, dOffsetX, dOffsetY, dOffsetZ); }));
				return;
			}
			try
			{
				_bExporting = false;
				AppendToLog(Resources.strExportSummary + iDone.ToString() + " / " + iTotal.ToString() + Resources.strExportExported);
				// With zero exported items no collision is attempted and the run just ends.
				if (iDone > 0)
				{
					AppendToLog(Resources.strCollisionStart);
					var iRes = AlvoZoNET.StartCollision(_strCollisionPath, _fStepSize, _strTempFile);
					if (iRes > 0)
						_bColliding = true;
					else
					{
						AppendToLog(Resources.strCollisionInitializationFailed);
						OnProcessFinished();
					}
				}
				else
					OnProcessFinished();
			}
			catch (Exception ex)
			{
				OnProcessFinished();
				LogManager.GetLogger(GetType()).Error(ex.Message, ex);
				TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
			}
		}

		/// <summary>
		/// On collision done
		/// </summary>
		void OnCalleToCollisionDone(int bRes)
		{
			if (InvokeRequired)
			{
				BeginInvoke(new MethodInvoker(() => { OnCalleToCollisionDone(bRes); }));
				return;
			}
			try
			{
				//we are done
				_bColliding = false;
				AppendToLog(Resources.strCollisionDone + (bRes > 0 ? Resources.strCollisionSuccess : Resources.strCollisionFailed));

				// A failed collision leaves ProfileFilename null, so Close then reports Cancel.
				if (bRes > 0) _strProfileFilename = _strTempFile;

				OnProcessFinished();
			}
			catch (Exception ex)
			{
				OnProcessFinished();
				LogManager.GetLogger(GetType()).Error(ex.Message, ex);
				TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
			}
		}

		#endregion

		#region Helper functions

		/// <summary>
		/// Appends text the export log
		/// </summary>
		void AppendToLog(string strText)
		{
			if (InvokeRequired)
			{
				// Uses the blocking Invoke, unlike the event handlers, so log lines keep their
				// order relative to the caller.
				Invoke(new MethodInvoker(() => { AppendToLog(strText); }));
				return;
			}
			// Clears the memo once it exceeds 30000 characters instead of trimming old lines.
			if (_memoLog.Text.Length > 30000)
				_memoLog.Text = "";

			strText = "(" + DateTime.Now.ToString(System.Globalization.CultureInfo.InvariantCulture) + ") " + strText;
			_memoLog.Text += strText + Environment.NewLine;
			// Selecting the last character moves the caret to the end so ScrollToCaret shows the
			// newest line.
			_memoLog.Select(_memoLog.Text.Length - 1, 1);
			_memoLog.ScrollToCaret();
		}

		/// <summary>
		/// Called when the export process is finished
		/// </summary>
		void OnProcessFinished()
		{
			if (InvokeRequired)
			{
				BeginInvoke(new MethodInvoker(OnProcessFinished));
				return;
			}
			AppendToLog(Resources.strExportProcessFinished);

			//remove callback handler
			AlvoZoNET.ExportDone -= OnCalleToExportDone;
			AlvoZoNET.CollisionDone -= OnCalleToCollisionDone;

			// Clears both flags here so FormClosing no longer blocks and Cancel becomes a no-op.
			_bExporting = _bColliding = false;

			//update Buttons
			_btnClose.Enabled = true;
			_btnCancel.Enabled = false;

			_pbExport.Enabled = false;
		}

		#endregion
		/// <summary>
		/// Wires Shown to start the run, FormClosing to the flag check, and both buttons to their
		/// handlers.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SurfaceProfilerProgressForm));
			this._memoLog = new DevExpress.XtraEditors.MemoEdit();
			this._btnClose = new DevExpress.XtraEditors.SimpleButton();
			this._pbExport = new DevExpress.XtraEditors.MarqueeProgressBarControl();
			this._btnCancel = new DevExpress.XtraEditors.SimpleButton();
			((ISupportInitialize)(this._memoLog.Properties)).BeginInit();
			((ISupportInitialize)(this._pbExport.Properties)).BeginInit();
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
			this._memoLog.Properties.ReadOnly = true;
			this._hlpProvider.SetShowHelp(this._memoLog, ((bool)(resources.GetObject("_memoLog.ShowHelp"))));
			// 
			// _btnClose
			// 
			resources.ApplyResources(this._btnClose, "_btnClose");
			this._btnClose.Name = "_btnClose";
			this._hlpProvider.SetShowHelp(this._btnClose, ((bool)(resources.GetObject("_btnClose.ShowHelp"))));
			this._btnClose.Click += new System.EventHandler(this.OnCloseBtnClick);
			// 
			// _pbExport
			// 
			resources.ApplyResources(this._pbExport, "_pbExport");
			this._pbExport.Name = "_pbExport";
			this._hlpProvider.SetShowHelp(this._pbExport, ((bool)(resources.GetObject("_pbExport.ShowHelp"))));
			// 
			// _btnCancel
			// 
			resources.ApplyResources(this._btnCancel, "_btnCancel");
			this._btnCancel.Name = "_btnCancel";
			this._hlpProvider.SetShowHelp(this._btnCancel, ((bool)(resources.GetObject("_btnCancel.ShowHelp"))));
			this._btnCancel.Click += new System.EventHandler(this.OnCancelBtnClick);
			// 
			// SurfaceProfilerProgressForm
			// 
			resources.ApplyResources(this, "$this");
			this.ControlBox = false;
			this.Controls.Add(this._btnCancel);
			this.Controls.Add(this._pbExport);
			this.Controls.Add(this._btnClose);
			this.Controls.Add(this._memoLog);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
			this._hlpProvider.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
			this._hlpProvider.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
			this.Name = "SurfaceProfilerProgressForm";
			this._hlpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnFormClosing);
			this.Shown += new System.EventHandler(this.OnFormShown);
			this.Controls.SetChildIndex(this._memoLog, 0);
			this.Controls.SetChildIndex(this._btnClose, 0);
			this.Controls.SetChildIndex(this._pbExport, 0);
			this.Controls.SetChildIndex(this._btnCancel, 0);
			((ISupportInitialize)(this._memoLog.Properties)).EndInit();
			((ISupportInitialize)(this._pbExport.Properties)).EndInit();
			this.ResumeLayout(false);

		}
	}
}
