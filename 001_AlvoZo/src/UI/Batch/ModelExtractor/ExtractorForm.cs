/*
 * Runs a model extraction from a frame archive into an output folder on a background thread, and
 * reflects its progress in this dialog. The Start/Stop button reads the paths and check boxes,
 * packs them into an object array, starts the worker and locks the input and output groups. The
 * worker calls FileDatabase.ExtractModel with a progress callback. The progress and finish
 * handlers are marshalled back to the UI thread, and the finish handler restores the controls.
 * _threadExtraction is the shared running flag: the button handler and form closing read it, and
 * the worker clears it.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

using AlvoZo.NET;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

using AlvoZo.Properties;
using AlvoZo.Utils;
using Shared.UI;
using Shared.UI.Forms;

namespace AlvoZo.UI.Batch.ModelExtractor
{
	public class ExtractorForm : TemplateDialogForm
	{
		/// <summary>
		/// Non-null only while an extraction runs. It is set on the UI thread and cleared on the
		/// worker thread.
		/// </summary>
		private Thread _threadExtraction;

		public ExtractorForm()
		{
			InitializeComponent();
		}

		private void OnExtractionFinished(Exception ex = null)
		{
			if (InvokeRequired)
			{
				// BeginInvoke queues the call without blocking, so the worker thread goes on to
				// its finally block while the dialog is still showing.
				BeginInvoke(new MethodInvoker(() => OnExtractionFinished(ex)));
				return;
			}

			try
			{
				if (ex != null)
					TemplateMessageBox.ShowDialog(this, Resources.strError, ex);
				else
					TemplateMessageBox.ShowDialog(this, Resources.strExtractionFinished, Resources.strExtractionFinished, SystemIcons.Information, MessageBoxButtons.OK);

				_pbExtraction.Position = 0;
				_grpInput.Enabled = true;
				_grpOutput.Enabled = true;
				_btnStartStop.Text = Resources.strStart;
			}
			catch (Exception ex2)
			{
				TemplateMessageBox.ShowDialog(this, Resources.strError, ex2);
			}
		}

		private void OnExtractionProgress(int iStage, int iDone, int iTotal)
		{
			if (InvokeRequired)
			{
				BeginInvoke(new MethodInvoker(() => OnExtractionProgress(iStage, iDone, iTotal)));
				return;
			}
			try
			{
				// The bar is split into two halves, one per stage. For stage 1 with 25 of 100
				// done: 0.25 × 0.5 + 0.5 = 0.625, which gives position 62. If iTotal is zero, the
				// division yields NaN or infinity, Convert.ToInt32 throws, and the catch below
				// swallows it.
				var fPos = Convert.ToSingle(iDone) / Convert.ToSingle(iTotal);
				fPos *= 0.5f;
				fPos += iStage * 0.5f;

				_pbExtraction.Position = Convert.ToInt32(fPos * 100);
			}
			catch (Exception)
			{
				if (Debugger.IsAttached)
					Debugger.Break();
			}
		}
		
		private void ExtractionMethod(object objParam)
		{
			try
			{
				// Element order must match the array built in OnStartStopBtnClick.
				var arrParams = (object[]) objParam;
				var strInputFile = (string) arrParams[0];
				var strOutputDir = (string) arrParams[1];
				var bPointcloud = (bool)arrParams[2];
				var bPanorama = (bool) arrParams[3];

				AlvoZo.NET.FileDatabase.ExtractModel(strInputFile, strOutputDir, bPointcloud ? 1 : 0, bPanorama ? 1 : 0, OnExtractionProgress);

				OnExtractionFinished();
			}
			catch (Exception exc)
			{
				OnExtractionFinished(exc);
			}
			finally
			{
				// Clearing the field lets Start run again and lets the form close.
				_threadExtraction = null;
			}
		}

		private void OnBrowseInputBtnClick(object sender, EventArgs e)
		{
			var dlg = new OpenFileDialog();
			dlg.Filter = "*." + Program.FrameArchiveExt + "|*." + Program.FrameArchiveExt;
			if (dlg.ShowDialog(this) == DialogResult.OK)
			{
				// A problematic path only triggers a warning; it is still accepted.
				if (PathHelper.CheckPathForCompatibilityIssues(dlg.FileName))
				{
					TemplateMessageBox.ShowDialog(this, Resources.strWarning, Resources.strIncompatiblePathWarning, SystemIcons.Warning, MessageBoxButtons.OK);
				}

				_textInput.Text = dlg.FileName;
			}
		}

		private void OnStartStopBtnClick(object sender, EventArgs e)
		{
			if (_threadExtraction == null)
			{
				// Returns silently when either path is missing or no output kind is checked.
				if (string.IsNullOrEmpty(_textInput.Text) || string.IsNullOrEmpty(_textOutput.Text))
					return;

				if (!_checkPointcloud.Checked && !_checkPanorama.Checked)
					return;

				_pbExtraction.Position = 0;
				_pbExtraction.Properties.Minimum = 0;
				_pbExtraction.Properties.Maximum = 100;

				_threadExtraction = new Thread(ExtractionMethod);
				_threadExtraction.Start(new object[]{_textInput.Text, _textOutput.Text, _checkPointcloud.Checked, _checkPanorama.Checked});

				_grpInput.Enabled = false;
				_grpOutput.Enabled = false;
				_btnStartStop.Text = Resources.strStop;
			}
			else
			{
				// Abort raises ThreadAbortException in the worker. That exception lands in
				// ExtractionMethod's catch, which reports it and resets the UI, and its finally
				// clears the field.
				try	{ _threadExtraction.Abort(); }
				catch (Exception)
				{
					if (Debugger.IsAttached)
						Debugger.Break();
				}
			}
		}

		private void OnBrowseOutputBtnClick(object sender, EventArgs e)
		{
			var dlg = new global::Shared.UI.Forms.FolderSelectDialog();
			dlg.ShowNewFolderButton = true;
			if (dlg.ShowDialog() == DialogResult.OK)
			{
				_textOutput.Text = dlg.SelectedPath;
			}
		}

		private void OnFormClosing(object sender, FormClosingEventArgs e)
		{
			// Closing is refused while the worker is still running.
			e.Cancel = _threadExtraction != null;
		}

		#region Windows Form Designer

		private System.ComponentModel.IContainer components;
		private SimpleButton _btnStartStop;
		private GroupControl _grpInput;
		private TextEdit _textInput;
		private SimpleButton _btnBrowseInput;
		private GroupControl _grpOutput;
		private CheckEdit _checkPanorama;
		private CheckEdit _checkPointcloud;
		private TextEdit _textOutput;
		private SimpleButton _btnBrowseOutput;
		private ProgressBarControl _pbExtraction;
		private TableLayoutPanel tableLayoutPanel1;
		private TableLayoutPanel tableLayoutPanel2;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExtractorForm));
			this._btnStartStop = new SimpleButton();
			this._grpInput = new GroupControl();
			this.tableLayoutPanel1 = new TableLayoutPanel();
			this._btnBrowseInput = new SimpleButton();
			this._textInput = new TextEdit();
			this._grpOutput = new GroupControl();
			this.tableLayoutPanel2 = new TableLayoutPanel();
			this._checkPanorama = new CheckEdit();
			this._textOutput = new TextEdit();
			this._btnBrowseOutput = new SimpleButton();
			this._checkPointcloud = new CheckEdit();
			this._pbExtraction = new ProgressBarControl();
			((System.ComponentModel.ISupportInitialize)(this._grpInput)).BeginInit();
			this._grpInput.SuspendLayout();
			this.tableLayoutPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this._textInput.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._grpOutput)).BeginInit();
			this._grpOutput.SuspendLayout();
			this.tableLayoutPanel2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this._checkPanorama.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._textOutput.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._checkPointcloud.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._pbExtraction.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// _lblDescription
			// 
			resources.ApplyResources(this._lblDescription, "_lblDescription");
			this._lblDescription.Appearance.DisabledImage = ((Image)(resources.GetObject("_lblDescription.Appearance.DisabledImage")));
			this._lblDescription.Appearance.Font = ((Font)(resources.GetObject("_lblDescription.Appearance.Font")));
			this._lblDescription.Appearance.FontSizeDelta = ((int)(resources.GetObject("_lblDescription.Appearance.FontSizeDelta")));
			this._lblDescription.Appearance.FontStyleDelta = ((FontStyle)(resources.GetObject("_lblDescription.Appearance.FontStyleDelta")));
			this._lblDescription.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("_lblDescription.Appearance.GradientMode")));
			this._lblDescription.Appearance.HoverImage = ((Image)(resources.GetObject("_lblDescription.Appearance.HoverImage")));
			this._lblDescription.Appearance.Image = ((Image)(resources.GetObject("_lblDescription.Appearance.Image")));
			this._lblDescription.Appearance.PressedImage = ((Image)(resources.GetObject("_lblDescription.Appearance.PressedImage")));
			this._hlpProvider.SetHelpKeyword(this._lblDescription, resources.GetString("_lblDescription.HelpKeyword"));
			this._hlpProvider.SetHelpNavigator(this._lblDescription, ((HelpNavigator)(resources.GetObject("_lblDescription.HelpNavigator"))));
			this._hlpProvider.SetHelpString(this._lblDescription, resources.GetString("_lblDescription.HelpString"));
			this._hlpProvider.SetShowHelp(this._lblDescription, ((bool)(resources.GetObject("_lblDescription.ShowHelp"))));
			// 
			// _lblTitle
			// 
			resources.ApplyResources(this._lblTitle, "_lblTitle");
			this._lblTitle.Appearance.DisabledImage = ((Image)(resources.GetObject("_lblTitle.Appearance.DisabledImage")));
			this._lblTitle.Appearance.Font = ((Font)(resources.GetObject("_lblTitle.Appearance.Font")));
			this._lblTitle.Appearance.FontSizeDelta = ((int)(resources.GetObject("_lblTitle.Appearance.FontSizeDelta")));
			this._lblTitle.Appearance.FontStyleDelta = ((FontStyle)(resources.GetObject("_lblTitle.Appearance.FontStyleDelta")));
			this._lblTitle.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("_lblTitle.Appearance.GradientMode")));
			this._lblTitle.Appearance.HoverImage = ((Image)(resources.GetObject("_lblTitle.Appearance.HoverImage")));
			this._lblTitle.Appearance.Image = ((Image)(resources.GetObject("_lblTitle.Appearance.Image")));
			this._lblTitle.Appearance.PressedImage = ((Image)(resources.GetObject("_lblTitle.Appearance.PressedImage")));
			this._hlpProvider.SetHelpKeyword(this._lblTitle, resources.GetString("_lblTitle.HelpKeyword"));
			this._hlpProvider.SetHelpNavigator(this._lblTitle, ((HelpNavigator)(resources.GetObject("_lblTitle.HelpNavigator"))));
			this._hlpProvider.SetHelpString(this._lblTitle, resources.GetString("_lblTitle.HelpString"));
			this._hlpProvider.SetShowHelp(this._lblTitle, ((bool)(resources.GetObject("_lblTitle.ShowHelp"))));
			// 
			// _hlpProvider
			// 
			resources.ApplyResources(this._hlpProvider, "_hlpProvider");
			// 
			// _btnStartStop
			// 
			resources.ApplyResources(this._btnStartStop, "_btnStartStop");
			this._hlpProvider.SetHelpKeyword(this._btnStartStop, resources.GetString("_btnStartStop.HelpKeyword"));
			this._hlpProvider.SetHelpNavigator(this._btnStartStop, ((HelpNavigator)(resources.GetObject("_btnStartStop.HelpNavigator"))));
			this._hlpProvider.SetHelpString(this._btnStartStop, resources.GetString("_btnStartStop.HelpString"));
			this._btnStartStop.Name = "_btnStartStop";
			this._hlpProvider.SetShowHelp(this._btnStartStop, ((bool)(resources.GetObject("_btnStartStop.ShowHelp"))));
			this._btnStartStop.Click += new EventHandler(this.OnStartStopBtnClick);
			// 
			// _grpInput
			// 
			resources.ApplyResources(this._grpInput, "_grpInput");
			this._grpInput.Controls.Add(this.tableLayoutPanel1);
			this._hlpProvider.SetHelpKeyword(this._grpInput, resources.GetString("_grpInput.HelpKeyword"));
			this._hlpProvider.SetHelpNavigator(this._grpInput, ((HelpNavigator)(resources.GetObject("_grpInput.HelpNavigator"))));
			this._hlpProvider.SetHelpString(this._grpInput, resources.GetString("_grpInput.HelpString"));
			this._grpInput.Name = "_grpInput";
			this._hlpProvider.SetShowHelp(this._grpInput, ((bool)(resources.GetObject("_grpInput.ShowHelp"))));
			// 
			// tableLayoutPanel1
			// 
			resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
			this.tableLayoutPanel1.Controls.Add(this._btnBrowseInput, 1, 0);
			this.tableLayoutPanel1.Controls.Add(this._textInput, 0, 0);
			this._hlpProvider.SetHelpKeyword(this.tableLayoutPanel1, resources.GetString("tableLayoutPanel1.HelpKeyword"));
			this._hlpProvider.SetHelpNavigator(this.tableLayoutPanel1, ((HelpNavigator)(resources.GetObject("tableLayoutPanel1.HelpNavigator"))));
			this._hlpProvider.SetHelpString(this.tableLayoutPanel1, resources.GetString("tableLayoutPanel1.HelpString"));
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this._hlpProvider.SetShowHelp(this.tableLayoutPanel1, ((bool)(resources.GetObject("tableLayoutPanel1.ShowHelp"))));
			// 
			// _btnBrowseInput
			// 
			resources.ApplyResources(this._btnBrowseInput, "_btnBrowseInput");
			this._hlpProvider.SetHelpKeyword(this._btnBrowseInput, resources.GetString("_btnBrowseInput.HelpKeyword"));
			this._hlpProvider.SetHelpNavigator(this._btnBrowseInput, ((HelpNavigator)(resources.GetObject("_btnBrowseInput.HelpNavigator"))));
			this._hlpProvider.SetHelpString(this._btnBrowseInput, resources.GetString("_btnBrowseInput.HelpString"));
			this._btnBrowseInput.Name = "_btnBrowseInput";
			this._hlpProvider.SetShowHelp(this._btnBrowseInput, ((bool)(resources.GetObject("_btnBrowseInput.ShowHelp"))));
			this._btnBrowseInput.Click += new EventHandler(this.OnBrowseInputBtnClick);
			// 
			// _textInput
			// 
			resources.ApplyResources(this._textInput, "_textInput");
			this._hlpProvider.SetHelpKeyword(this._textInput, resources.GetString("_textInput.HelpKeyword"));
			this._hlpProvider.SetHelpNavigator(this._textInput, ((HelpNavigator)(resources.GetObject("_textInput.HelpNavigator"))));
			this._hlpProvider.SetHelpString(this._textInput, resources.GetString("_textInput.HelpString"));
			this._textInput.Name = "_textInput";
			this._textInput.Properties.AccessibleDescription = resources.GetString("_textInput.Properties.AccessibleDescription");
			this._textInput.Properties.AccessibleName = resources.GetString("_textInput.Properties.AccessibleName");
			this._textInput.Properties.AutoHeight = ((bool)(resources.GetObject("_textInput.Properties.AutoHeight")));
			this._textInput.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("_textInput.Properties.Mask.AutoComplete")));
			this._textInput.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("_textInput.Properties.Mask.BeepOnError")));
			this._textInput.Properties.Mask.EditMask = resources.GetString("_textInput.Properties.Mask.EditMask");
			this._textInput.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("_textInput.Properties.Mask.IgnoreMaskBlank")));
			this._textInput.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("_textInput.Properties.Mask.MaskType")));
			this._textInput.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("_textInput.Properties.Mask.PlaceHolder")));
			this._textInput.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("_textInput.Properties.Mask.SaveLiteral")));
			this._textInput.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("_textInput.Properties.Mask.ShowPlaceHolders")));
			this._textInput.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("_textInput.Properties.Mask.UseMaskAsDisplayFormat")));
			this._textInput.Properties.NullValuePrompt = resources.GetString("_textInput.Properties.NullValuePrompt");
			this._textInput.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("_textInput.Properties.NullValuePromptShowForEmptyValue")));
			this._hlpProvider.SetShowHelp(this._textInput, ((bool)(resources.GetObject("_textInput.ShowHelp"))));
			// 
			// _grpOutput
			// 
			resources.ApplyResources(this._grpOutput, "_grpOutput");
			this._grpOutput.Controls.Add(this.tableLayoutPanel2);
			this._hlpProvider.SetHelpKeyword(this._grpOutput, resources.GetString("_grpOutput.HelpKeyword"));
			this._hlpProvider.SetHelpNavigator(this._grpOutput, ((HelpNavigator)(resources.GetObject("_grpOutput.HelpNavigator"))));
			this._hlpProvider.SetHelpString(this._grpOutput, resources.GetString("_grpOutput.HelpString"));
			this._grpOutput.Name = "_grpOutput";
			this._hlpProvider.SetShowHelp(this._grpOutput, ((bool)(resources.GetObject("_grpOutput.ShowHelp"))));
			// 
			// tableLayoutPanel2
			// 
			resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
			this.tableLayoutPanel2.Controls.Add(this._checkPanorama, 0, 2);
			this.tableLayoutPanel2.Controls.Add(this._textOutput, 0, 0);
			this.tableLayoutPanel2.Controls.Add(this._btnBrowseOutput, 1, 0);
			this.tableLayoutPanel2.Controls.Add(this._checkPointcloud, 0, 1);
			this._hlpProvider.SetHelpKeyword(this.tableLayoutPanel2, resources.GetString("tableLayoutPanel2.HelpKeyword"));
			this._hlpProvider.SetHelpNavigator(this.tableLayoutPanel2, ((HelpNavigator)(resources.GetObject("tableLayoutPanel2.HelpNavigator"))));
			this._hlpProvider.SetHelpString(this.tableLayoutPanel2, resources.GetString("tableLayoutPanel2.HelpString"));
			this.tableLayoutPanel2.Name = "tableLayoutPanel2";
			this._hlpProvider.SetShowHelp(this.tableLayoutPanel2, ((bool)(resources.GetObject("tableLayoutPanel2.ShowHelp"))));
			// 
			// _checkPanorama
			// 
			resources.ApplyResources(this._checkPanorama, "_checkPanorama");
			this._hlpProvider.SetHelpKeyword(this._checkPanorama, resources.GetString("_checkPanorama.HelpKeyword"));
			this._hlpProvider.SetHelpNavigator(this._checkPanorama, ((HelpNavigator)(resources.GetObject("_checkPanorama.HelpNavigator"))));
			this._hlpProvider.SetHelpString(this._checkPanorama, resources.GetString("_checkPanorama.HelpString"));
			this._checkPanorama.Name = "_checkPanorama";
			this._checkPanorama.Properties.AccessibleDescription = resources.GetString("_checkPanorama.Properties.AccessibleDescription");
			this._checkPanorama.Properties.AccessibleName = resources.GetString("_checkPanorama.Properties.AccessibleName");
			this._checkPanorama.Properties.AutoHeight = ((bool)(resources.GetObject("_checkPanorama.Properties.AutoHeight")));
			this._checkPanorama.Properties.AutoWidth = true;
			this._checkPanorama.Properties.Caption = resources.GetString("_checkPanorama.Properties.Caption");
			this._checkPanorama.Properties.DisplayValueChecked = resources.GetString("_checkPanorama.Properties.DisplayValueChecked");
			this._checkPanorama.Properties.DisplayValueGrayed = resources.GetString("_checkPanorama.Properties.DisplayValueGrayed");
			this._checkPanorama.Properties.DisplayValueUnchecked = resources.GetString("_checkPanorama.Properties.DisplayValueUnchecked");
			this._hlpProvider.SetShowHelp(this._checkPanorama, ((bool)(resources.GetObject("_checkPanorama.ShowHelp"))));
			// 
			// _textOutput
			// 
			resources.ApplyResources(this._textOutput, "_textOutput");
			this._hlpProvider.SetHelpKeyword(this._textOutput, resources.GetString("_textOutput.HelpKeyword"));
			this._hlpProvider.SetHelpNavigator(this._textOutput, ((HelpNavigator)(resources.GetObject("_textOutput.HelpNavigator"))));
			this._hlpProvider.SetHelpString(this._textOutput, resources.GetString("_textOutput.HelpString"));
			this._textOutput.Name = "_textOutput";
			this._textOutput.Properties.AccessibleDescription = resources.GetString("_textOutput.Properties.AccessibleDescription");
			this._textOutput.Properties.AccessibleName = resources.GetString("_textOutput.Properties.AccessibleName");
			this._textOutput.Properties.AutoHeight = ((bool)(resources.GetObject("_textOutput.Properties.AutoHeight")));
			this._textOutput.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("_textOutput.Properties.Mask.AutoComplete")));
			this._textOutput.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("_textOutput.Properties.Mask.BeepOnError")));
			this._textOutput.Properties.Mask.EditMask = resources.GetString("_textOutput.Properties.Mask.EditMask");
			this._textOutput.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("_textOutput.Properties.Mask.IgnoreMaskBlank")));
			this._textOutput.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("_textOutput.Properties.Mask.MaskType")));
			this._textOutput.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("_textOutput.Properties.Mask.PlaceHolder")));
			this._textOutput.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("_textOutput.Properties.Mask.SaveLiteral")));
			this._textOutput.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("_textOutput.Properties.Mask.ShowPlaceHolders")));
			this._textOutput.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("_textOutput.Properties.Mask.UseMaskAsDisplayFormat")));
			this._textOutput.Properties.NullValuePrompt = resources.GetString("_textOutput.Properties.NullValuePrompt");
			this._textOutput.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("_textOutput.Properties.NullValuePromptShowForEmptyValue")));
			this._hlpProvider.SetShowHelp(this._textOutput, ((bool)(resources.GetObject("_textOutput.ShowHelp"))));
			// 
			// _btnBrowseOutput
			// 
			resources.ApplyResources(this._btnBrowseOutput, "_btnBrowseOutput");
			this._hlpProvider.SetHelpKeyword(this._btnBrowseOutput, resources.GetString("_btnBrowseOutput.HelpKeyword"));
			this._hlpProvider.SetHelpNavigator(this._btnBrowseOutput, ((HelpNavigator)(resources.GetObject("_btnBrowseOutput.HelpNavigator"))));
			this._hlpProvider.SetHelpString(this._btnBrowseOutput, resources.GetString("_btnBrowseOutput.HelpString"));
			this._btnBrowseOutput.Name = "_btnBrowseOutput";
			this._hlpProvider.SetShowHelp(this._btnBrowseOutput, ((bool)(resources.GetObject("_btnBrowseOutput.ShowHelp"))));
			this._btnBrowseOutput.Click += new EventHandler(this.OnBrowseOutputBtnClick);
			// 
			// _checkPointcloud
			// 
			resources.ApplyResources(this._checkPointcloud, "_checkPointcloud");
			this._hlpProvider.SetHelpKeyword(this._checkPointcloud, resources.GetString("_checkPointcloud.HelpKeyword"));
			this._hlpProvider.SetHelpNavigator(this._checkPointcloud, ((HelpNavigator)(resources.GetObject("_checkPointcloud.HelpNavigator"))));
			this._hlpProvider.SetHelpString(this._checkPointcloud, resources.GetString("_checkPointcloud.HelpString"));
			this._checkPointcloud.Name = "_checkPointcloud";
			this._checkPointcloud.Properties.AccessibleDescription = resources.GetString("_checkPointcloud.Properties.AccessibleDescription");
			this._checkPointcloud.Properties.AccessibleName = resources.GetString("_checkPointcloud.Properties.AccessibleName");
			this._checkPointcloud.Properties.AutoHeight = ((bool)(resources.GetObject("_checkPointcloud.Properties.AutoHeight")));
			this._checkPointcloud.Properties.AutoWidth = true;
			this._checkPointcloud.Properties.Caption = resources.GetString("_checkPointcloud.Properties.Caption");
			this._checkPointcloud.Properties.DisplayValueChecked = resources.GetString("_checkPointcloud.Properties.DisplayValueChecked");
			this._checkPointcloud.Properties.DisplayValueGrayed = resources.GetString("_checkPointcloud.Properties.DisplayValueGrayed");
			this._checkPointcloud.Properties.DisplayValueUnchecked = resources.GetString("_checkPointcloud.Properties.DisplayValueUnchecked");
			this._hlpProvider.SetShowHelp(this._checkPointcloud, ((bool)(resources.GetObject("_checkPointcloud.ShowHelp"))));
			// 
			// _pbExtraction
			// 
			resources.ApplyResources(this._pbExtraction, "_pbExtraction");
			this._hlpProvider.SetHelpKeyword(this._pbExtraction, resources.GetString("_pbExtraction.HelpKeyword"));
			this._hlpProvider.SetHelpNavigator(this._pbExtraction, ((HelpNavigator)(resources.GetObject("_pbExtraction.HelpNavigator"))));
			this._hlpProvider.SetHelpString(this._pbExtraction, resources.GetString("_pbExtraction.HelpString"));
			this._pbExtraction.Name = "_pbExtraction";
			this._pbExtraction.Properties.AccessibleDescription = resources.GetString("_pbExtraction.Properties.AccessibleDescription");
			this._pbExtraction.Properties.AccessibleName = resources.GetString("_pbExtraction.Properties.AccessibleName");
			this._pbExtraction.Properties.Appearance.FontSizeDelta = ((int)(resources.GetObject("_pbExtraction.Properties.Appearance.FontSizeDelta")));
			this._pbExtraction.Properties.Appearance.FontStyleDelta = ((FontStyle)(resources.GetObject("_pbExtraction.Properties.Appearance.FontStyleDelta")));
			this._pbExtraction.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("_pbExtraction.Properties.Appearance.GradientMode")));
			this._pbExtraction.Properties.Appearance.Image = ((Image)(resources.GetObject("_pbExtraction.Properties.Appearance.Image")));
			this._pbExtraction.Properties.AppearanceDisabled.FontSizeDelta = ((int)(resources.GetObject("_pbExtraction.Properties.AppearanceDisabled.FontSizeDelta")));
			this._pbExtraction.Properties.AppearanceDisabled.FontStyleDelta = ((FontStyle)(resources.GetObject("_pbExtraction.Properties.AppearanceDisabled.FontStyleDelta")));
			this._pbExtraction.Properties.AppearanceDisabled.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("_pbExtraction.Properties.AppearanceDisabled.GradientMode")));
			this._pbExtraction.Properties.AppearanceDisabled.Image = ((Image)(resources.GetObject("_pbExtraction.Properties.AppearanceDisabled.Image")));
			this._pbExtraction.Properties.AppearanceFocused.FontSizeDelta = ((int)(resources.GetObject("_pbExtraction.Properties.AppearanceFocused.FontSizeDelta")));
			this._pbExtraction.Properties.AppearanceFocused.FontStyleDelta = ((FontStyle)(resources.GetObject("_pbExtraction.Properties.AppearanceFocused.FontStyleDelta")));
			this._pbExtraction.Properties.AppearanceFocused.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("_pbExtraction.Properties.AppearanceFocused.GradientMode")));
			this._pbExtraction.Properties.AppearanceFocused.Image = ((Image)(resources.GetObject("_pbExtraction.Properties.AppearanceFocused.Image")));
			this._pbExtraction.Properties.AppearanceReadOnly.FontSizeDelta = ((int)(resources.GetObject("_pbExtraction.Properties.AppearanceReadOnly.FontSizeDelta")));
			this._pbExtraction.Properties.AppearanceReadOnly.FontStyleDelta = ((FontStyle)(resources.GetObject("_pbExtraction.Properties.AppearanceReadOnly.FontStyleDelta")));
			this._pbExtraction.Properties.AppearanceReadOnly.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("_pbExtraction.Properties.AppearanceReadOnly.GradientMode")));
			this._pbExtraction.Properties.AppearanceReadOnly.Image = ((Image)(resources.GetObject("_pbExtraction.Properties.AppearanceReadOnly.Image")));
			this._pbExtraction.Properties.AutoHeight = ((bool)(resources.GetObject("_pbExtraction.Properties.AutoHeight")));
			this._pbExtraction.Properties.ProgressViewStyle = ProgressViewStyle.Broken;
			this._hlpProvider.SetShowHelp(this._pbExtraction, ((bool)(resources.GetObject("_pbExtraction.ShowHelp"))));
			// 
			// ExtractorForm
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = AutoScaleMode.Inherit;
			this.Controls.Add(this._pbExtraction);
			this.Controls.Add(this._grpOutput);
			this.Controls.Add(this._grpInput);
			this.Controls.Add(this._btnStartStop);
			this._hlpProvider.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
			this._hlpProvider.SetHelpNavigator(this, ((HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
			this._hlpProvider.SetHelpString(this, resources.GetString("$this.HelpString"));
			this.Name = "ExtractorForm";
			this._hlpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
			this.FormClosing += new FormClosingEventHandler(this.OnFormClosing);
			this.Controls.SetChildIndex(this._btnStartStop, 0);
			this.Controls.SetChildIndex(this._grpInput, 0);
			this.Controls.SetChildIndex(this._grpOutput, 0);
			this.Controls.SetChildIndex(this._pbExtraction, 0);
			((System.ComponentModel.ISupportInitialize)(this._grpInput)).EndInit();
			this._grpInput.ResumeLayout(false);
			this.tableLayoutPanel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this._textInput.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._grpOutput)).EndInit();
			this._grpOutput.ResumeLayout(false);
			this.tableLayoutPanel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this._checkPanorama.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._textOutput.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._checkPointcloud.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._pbExtraction.Properties)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion
	}
}
