using System;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using AlvoZo.NET;
using AlvoZo.UI.Tools;
using AlvoZo.Utils;
using AlvoZo.XML.Applications;
using AlvoZo.XML.Projects;
using Shared.UI.Forms;
using log4net;

namespace AlvoZo.UI.Forms {
	/// <summary>
	/// Project properties dialog form.
	/// </summary>
	internal partial class ProjectPropertiesForm : TemplateDialogForm {
		public string ProjectName => _textName.Text;
		public string ModelPath => _textPath.Text;
		public bool ModelPathModified { get; private set; }

		/// <summary>
		/// Constructor.
		/// </summary>
		public ProjectPropertiesForm() {
			InitializeComponent();
		}

		/// <summary>
		/// Updates the none static UI controls.
		/// </summary>
		private void UpdateUi() {
			_textName.Text = TemplateToolControl.Project.Name;
			_textPath.Text = TemplateToolControl.Project.ModelPath;
            _checkAutoSave.Checked = AlvoZoSettings.GetInstance().AutoSaveProject;
            _lblRegion.Text = !string.IsNullOrEmpty(TemplateToolControl.Project.Region) ? Properties.Resources.strSet : Properties.Resources.strNotSet;
            _lblLicense.Text = !string.IsNullOrEmpty(TemplateToolControl.Project.License) ? Properties.Resources.strSet : Properties.Resources.strNotSet;
            // Only super users may import a license; others see the license state but cannot
            // change it.
            _btnBrowseLicense.Enabled = Program.LicenseClient.IsSuperUser();
            _comboRevisions.Properties.Items.Clear();
            _comboRevisions.Properties.Items.AddRange(TemplateToolControl.Project.Revisions);
			// Selecting the first revision raises SelectedIndexChanged, which fills the comment
			// box. With no revisions the comment box is left as it was.
			if (TemplateToolControl.Project.Revisions.Count > 0)
				_comboRevisions.SelectedIndex = 0;
		}

		#region Events

		/// <summary>
		/// Occurs when the apply button is clicked.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
		private void OnApplyBtnClick(object sender, EventArgs e) {
			// Only the name is checked here. An empty model path is still accepted.
			if (String.IsNullOrEmpty(_textName.Text)) {
				TemplateMessageBox.ShowDialog(this, Properties.Resources.strMissingInput, Properties.Resources.strNamePathMissing,
					SystemIcons.Warning);
				return;
			}

		    // Auto-save is a global setting, not a project one. It is written only when Apply
		    // passes validation; cancelling leaves it unchanged.
		    AlvoZoSettings.GetInstance().AutoSaveProject = _checkAutoSave.Checked;
			DialogResult = DialogResult.OK;
			Close();
		}

		/// <summary>
		/// Occurs when the browse button is clicked.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
		private void OnBrowseBtnClick(object sender, EventArgs e) {
			OpenFileDialog saveFileDialog = new OpenFileDialog { Filter = Properties.Resources.strModelFileFilter };
			if (saveFileDialog.ShowDialog(this) == DialogResult.OK) {
				try {
					string projectDirectory = Path.GetDirectoryName(TemplateToolControl.Project.Filename);
					// A model inside the project folder is stored relative to it so the project
					// can move with its model. Any other location keeps the absolute path.
					if (PathHelper.IsSubPathOf(saveFileDialog.FileName, projectDirectory))
						_textPath.Text = PathHelper.GetRelativePath(saveFileDialog.FileName, projectDirectory);
					else
						_textPath.Text = saveFileDialog.FileName;
				}
				catch (Exception ex) {
					ILog logger = LogManager.GetLogger(GetType());
					logger.Error(ex.Message, ex);

					// If relative-path resolution throws, for example on a project with no file
					// name yet, the absolute path is still accepted rather than losing the user's
					// choice.
					_textPath.Text = saveFileDialog.FileName;
				}
				// Set whichever path branch ran, including the fallback. Setting _textPath.Text
				// has already raised OnPathTextChanged, so this only matters if the chosen text
				// equals the current text and no change event fires.
				ModelPathModified = true;
			}
		}

		/// <summary>
		/// Model path text changed event.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
		private void OnPathTextChanged(object sender, EventArgs e)
		{
			// Any edit counts as a modification, including the assignment from UpdateUi on load.
			// Callers cannot tell a user edit from initial population by this flag alone.
			ModelPathModified = true;
		}

		/// <summary>
		/// Handles the Click event of the _btnCalcRegion control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
		private void OnCalcRegionBtnClick(object sender, EventArgs e) {
		    // A default project gets no region calculation.
		    if (TemplateToolControl.Project.IsDefault)
		        return;

			try {
				// Only a positive result counts as a loaded model; zero or negative leaves the
				// region untouched.
				if (AlvoZoNET.IsModelLoaded() <= 0)
					return;

				TemplateToolControl.Project.Region = ProjectHelper.GetModelRegionWkt();
			    // The stored region is tagged with SRID 3857. It must stay in step with the
			    // coordinates GetModelRegionWkt returns.
			    TemplateToolControl.Project.RegionSrid = 3857;
			    TemplateToolControl.Project.IsDirty = true;
			}
			catch (Exception ex) {
				ILog logger = LogManager.GetLogger(GetType());
				logger.Error(ex.Message, ex);

				TemplateMessageBox.ShowDialog(this, Properties.Resources.strError, ex, true);
			}
			finally {
                // Runs on every exit path, including the early returns, so the label always
                // reflects the current region state.
                _lblRegion.Text = !string.IsNullOrEmpty(TemplateToolControl.Project.Region) ? Properties.Resources.strSet : Properties.Resources.strNotSet;
            }
		}

		/// <summary>
		/// Handles the SelectedIndexChanged event of the _comboRevisions control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
		private void OnSelectedRevisionIndexChanged(object sender, EventArgs e) {
			try {
				// The cast relies on the combo holding only Revision items, as filled by UpdateUi.
				// A null or foreign item ends in the catch and is reported.
				AlvoZoProject.Revision selectedRevision = (AlvoZoProject.Revision)_comboRevisions.SelectedItem;
				_memoComment.Text = selectedRevision.Comment;
			}
			catch (Exception ex) {
				ILog logger = LogManager.GetLogger(GetType());
				logger.Error(ex.Message, ex);

				TemplateMessageBox.ShowDialog(this, Properties.Resources.strError, ex, true);
			}
		}

		/// <summary>
		/// Handles the Click event of the _btnBrowseLicense control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
		private void OnBrowseLicenseBtnClick(object sender, EventArgs e) {
			try {
				OpenFileDialog saveFileDialog = new OpenFileDialog { Filter = Properties.Resources.strLicenseFileFilter };
				if (saveFileDialog.ShowDialog(this) == DialogResult.OK) {
					string licenseContent = File.ReadAllText(saveFileDialog.FileName);
					TemplateToolControl.Project.License = licenseContent;
					TemplateToolControl.Project.IsDirty = true;

					// Refreshes every control from the project, so name or path edits not yet
					// applied are replaced by the project's stored values.
					UpdateUi();
				}
			}
			catch (Exception ex) {
				ILog logger = LogManager.GetLogger(GetType());
				logger.Error(ex.Message, ex);

				TemplateMessageBox.ShowDialog(this, Properties.Resources.strError, ex, true);
			}
		}
		#endregion

		#region Form Events

		/// <summary>
		/// Occurs when the form is loaded.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The event args.</param>
		private void OnFormLoad(object sender, EventArgs e) {
			try {
				UpdateUi();
			}
			catch (Exception ex) {
				ILog logger = LogManager.GetLogger(GetType());
				logger.Error(ex.Message, ex);

				TemplateMessageBox.ShowDialog(this, Properties.Resources.strError, ex, true);
			}
		}

		#endregion

		#region Overridden Methods

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null))
				components.Dispose();

			base.Dispose(disposing);
		}

		#endregion

	}
}
