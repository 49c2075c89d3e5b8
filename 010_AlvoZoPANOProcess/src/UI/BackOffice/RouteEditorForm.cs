using System;
using System.Windows.Forms;

namespace AlvoZo.PANOProcess.UI.BackOffice
{
    /// <summary>
    /// Hosts a <see cref="RouteEditorModelControl"/> for a project folder that the user picks when
    /// the form opens; the control's Close button takes it out of the panel again.
    /// </summary>
    public class RouteEditorForm : Form
    {
        #region Private Vars

        private readonly Panel _pnlModel;

        #endregion

        #region Constructor

        public RouteEditorForm()
        {
            _pnlModel = new Panel { Dock = DockStyle.Fill };
            Controls.Add(_pnlModel);
            Width = 1000;
            Height = 700;
            Load += OnRouteEditorFormLoad;
        }

        #endregion

        #region Event Handler

        private void OnRouteEditorFormLoad(object sender, EventArgs e)
        {
            using (var dlg = new FolderBrowserDialog())
            {
                if (dlg.ShowDialog(this) != DialogResult.OK)
                {
                    Close();
                    return;
                }
                OpenProject(dlg.SelectedPath);
            }
        }

        #endregion

        /// <summary>
        /// Shows the project in a new route editor control.
        /// </summary>
        public void OpenProject(string strProjectDir)
        {
            _pnlModel.Controls.Clear();
            _pnlModel.Controls.Add(new RouteEditorModelControl(strProjectDir) { Dock = DockStyle.Fill });
        }
    }
}
