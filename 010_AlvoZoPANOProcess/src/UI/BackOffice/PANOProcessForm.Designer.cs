namespace AlvoZo.PANOProcess.UI.BackOffice
{
	using System;
	using System.Diagnostics;
	using System.Drawing;
	using System.IO;
	using System.Linq;
	using System.Windows.Forms;
	using DevExpress.XtraLayout;
	using log4net;
	using AlvoZo.PANOProcess.Utils;
	using global::Shared.Core.Common;
	using global::Shared.UI;
	using global::Shared.UI.Forms;

	partial class PANOProcessForm
	{
		private void OnBrowseMetadata3Click(object sender, EventArgs e)
		{
			var dlg = new OpenFileDialog();
			dlg.Filter = @"Pointcloud compact (*.cpc)|*.cpc";
			if (dlg.ShowDialog(this) == DialogResult.OK)
				_textXYZPointcloud.Text = dlg.FileName;
		}

		private void OnBrowseXYZOutput2Click(object sender, EventArgs e)
		{
			var dlg = new SaveFileDialog();
			dlg.Filter = @"XYZ-File (*.xyz)|*.xyz";
			if (dlg.ShowDialog(this) == DialogResult.OK)
				_textXYZOut.Text = dlg.FileName;
		}

		private void OnConvertToXYZClick(object sender, EventArgs e)
		{
			var conv = new Cpc2XyzConverter(_textXYZPointcloud.Text, _textXYZOut.Text) { WithMetaData = true };
			conv.Finished += ConverterOnFinished;
			var thread = new System.Threading.Thread(conv.Convert) { Name = "CPC2XYZConverter" };
			_btnConvertToXYZ.Enabled = false;
			thread.Start();
		}

		private void ConverterOnFinished(object sender, EventArgs<bool> args)
		{
			this.BeginInvoke(() =>
			{
				_btnConvertToXYZ.Enabled = true;
				if (args.Value)
					TemplateMessageBox.ShowDialog(this, Properties.Resources.strInformationSucceeded, Properties.Resources.strInformation, SystemIcons.Information);
				else
					TemplateMessageBox.ShowDialog(this, ((Cpc2XyzConverter)sender).Error?.PrintMessages() ?? "Error", Properties.Resources.strError, ((Cpc2XyzConverter)sender).Error, true);
			});
		}

		private void OnBrowseTilerInputBtnClick(object sender, EventArgs e)
		{
			var dlg = new OpenFileDialog();
			dlg.Filter = @"Pointcloud compact (*.cpc)|*.cpc";
			if (dlg.ShowDialog(this) == DialogResult.OK)
				_textCubeTilerInput.Text = dlg.FileName;
		}

		private void OnGenerateCubeTilesBtnClick(object sender, EventArgs e)
		{
			if (string.IsNullOrEmpty(_textCubeTilerInput.Text))
				return;
			try
			{
				var source = _textCubeTilerInput.Text;
				var target = Path.Combine(Path.GetDirectoryName(_textCubeTilerInput.Text), "camera");
				var maxMemUsageMb = 0;
				var bulkInserts = 0;
				var mode = 1;
				var flags = 0;
				var tilerHelper = Path.Combine(Path.GetDirectoryName(System.Reflection.Assembly.GetEntryAssembly().Location), "CCF3ToWebGLConverter.exe");
				var arguments = $"\"{source}\" \"{target}\" {maxMemUsageMb} {bulkInserts} {mode} {flags}";
				using (var p = new Process())
				{
					p.StartInfo.FileName = tilerHelper;
					p.StartInfo.Arguments = arguments;

					p.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
					p.StartInfo.CreateNoWindow = true;

					p.StartInfo.UseShellExecute = false;
					p.Start();
					p.WaitForExit();
					if (p.ExitCode == 0)
						TemplateMessageBox.ShowDialog(this, Properties.Resources.strInformationSucceeded, Properties.Resources.strInformation, SystemIcons.Information);
					else
						throw new Exception(Properties.Resources.strCubeTilerError);
				}
			}
			catch (Exception ex)
			{
				LogManager.GetLogger(GetType()).Error(ex.Message, ex);
				TemplateMessageBox.ShowDialog(this, Properties.Resources.strError, ex, true);
			}
		}

		private void _checkPointVersion1_6_CheckedChanged(object sender, EventArgs e)
		{
			_checkPointSetDate.Enabled = _checkPointVersion1_6.Checked;
			_checkPointNoTimestamp.Enabled = _checkPointVersion1_6.Checked;
		}

		private void OnTimestampCheckedChanged(object sender, EventArgs e)
		{
			if (sender == _checkPointNoTimestamp)
			{
				if (_checkPointNoTimestamp.Checked)
					_checkPointSetDate.Checked = false;
			}
			if (sender == _checkPointSetDate)
			{
				if (_checkPointSetDate.Checked)
					_checkPointNoTimestamp.Checked = false;
			}
		}

		private void _btnApplySettings_Click(object sender, EventArgs e)
		{
			var strInputFile = _textInputFilePano.Text;
			var strOutputPath = _textOutputpathPano.Text;
			var strSridInput = _textSRIDInputPano.Text;
			var strSridOutput = _textSRIDOutputPano.Text;
			_textInputFilePoint.Text = strInputFile;
			_textOutputpathPoint.Text = strOutputPath;
			_textSRIDInputPoint.Text = strSridInput;
			_textSRIDOutputPoint.Text = strSridOutput;
			_checkPointcloudUndulation.Checked = _checkPanoramaUndulation.Checked;
			var strTextureDir = Path.Combine(strOutputPath, "Texture");
			_textPanoramaMetadata2.Text = System.IO.Path.Combine(strTextureDir, @"panorama.3");
			_textPictureTilesInput.Text = strInputFile;
			_textPictureTilesOutput.Text = strTextureDir;
		}

		private void _checkQuickHack_CheckedChanged(object sender, EventArgs e)
		{
			_checkIPS2.Enabled = _checkIPS3.Enabled = _spinCloudMaxIntensity.Enabled =
			_spinCloudMinIntensity.Enabled = _spinCloudSquareMeterFactor.Enabled = labelControl3.Enabled =
			labelControl2.Enabled = labelControl1.Enabled = _checkQuickHack.Checked;
		}

		private void _checkIPS2_CheckedChanged(object sender, EventArgs e)
		{
			if (_checkIPS2.Checked)
			{
				_spinCloudSquareMeterFactor.Value = 7 * 0.001m;
				_spinCloudMinIntensity.Value = 25;
				_spinCloudMaxIntensity.Value = 223;
			}
			else if (_checkIPS3.Checked)
			{
				_spinCloudSquareMeterFactor.Value = 25 * 0.0001m;
				_spinCloudMinIntensity.Value = 7680m;
				_spinCloudMaxIntensity.Value = 58624m;
			}
		}

		private void OnFormClosing(object sender, FormClosingEventArgs e)
		{
			bool anyRunning;
			lock (_Tasks)
			{
				anyRunning = _Tasks.Any(x => x.IsRunning);
			}
			if (anyRunning)
			{
				var result = TemplateMessageBox.ShowDialog(this, Properties.Resources.strTaskRunningQuestion, Properties.Resources.strClose, SystemIcons.Question, MessageBoxButtons.YesNo, null, new string[] { Properties.Resources.strButtonYes, Properties.Resources.strButtonNo });
				if (result != DialogResult.Yes)
					e.Cancel = true;
			}
		}

		private void _menuRouteEditor_Click(object sender, EventArgs e)
		{
			var f = new RouteEditorForm();
			f.Show(this);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
