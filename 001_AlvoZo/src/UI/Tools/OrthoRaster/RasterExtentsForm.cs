/*
 * Reads the bounding extent of the raster table in the SQLite file named by the caller and offers
 * to move the camera to its centre. When the form is shown, the button is disabled and a worker
 * thread runs one aggregate query. The worker writes the four bounds to a read-only memo through
 * AppendToLog, which moves the work onto the UI thread, and stores the centre in _ptCenter. The
 * worker then clears _threadProcessing, which OnFormClosing checks to refuse closing, and calls
 * OnProcessingFinished. That method enables the navigate button only if a centre was found.
 */
using Microsoft.Data.Sqlite;
using NetTopologySuite.Geometries;
using AlvoZo.NET;
using Shared.UI.Forms;
using System;
using System.ComponentModel;
using System.Data.Common;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using Shared.Sqlite.Utils;

namespace AlvoZo.UI.Tools.OrthoRaster
{
    public class RasterExtentsForm : TemplateDialogForm
    {
        private IContainer components = null;
        private SimpleButton _btnNavigate;
        private MemoEdit _memoExtends;

        /// <summary>
        /// Non-null from OnFormShown until the worker's finally block, and closing is refused for
        /// that whole time.
        /// </summary>
        private Thread _threadProcessing;
        /// <summary>
        /// Written by the worker thread and read on the UI thread; it stays null if the query
        /// throws before the assignment.
        /// </summary>
        private NetTopologySuite.Geometries.Point _ptCenter;

        private string _strDbFilename;

        public RasterExtentsForm(string strDbFilename)
        {
            _strDbFilename = strDbFilename;
            _threadProcessing = null;

            InitializeComponent();
        }

        private void AppendToLog(string strText)
        {
            if (InvokeRequired)
            {
                // Uses synchronous Invoke, so the worker waits until each line has been appended.
                Invoke(new MethodInvoker(delegate { AppendToLog(strText); }));
                return;
            }

            // Once the memo holds more than 30000 characters it is wiped before the next line is
            // added, so only recent output is kept.
            if (_memoExtends.Text.Length > 30000)
                _memoExtends.Text = "";
            _memoExtends.Text += strText + Environment.NewLine;

            // Selecting the last character and scrolling keeps the newest line in view.
            _memoExtends.Select(_memoExtends.Text.Length - 1, 1);
            _memoExtends.ScrollToCaret();
        }

        private void OnProcessingFinished()
        {
            if (InvokeRequired)
            {
                // BeginInvoke posts the call to the UI thread without making the worker wait for
                // it.
                BeginInvoke(new MethodInvoker(delegate { OnProcessingFinished(); }));
                return;
            }

            try
            {
                _btnNavigate.Enabled = _ptCenter != null;
            }
            catch (Exception ex)
            {
                log4net.LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, AlvoZo.Properties.Resources.strError, ex, true);
            }
        }

        private void OnNavigateBtnClick(object sender, EventArgs e)
        {
            try
            {
                if (_ptCenter != null)
                {
                    // Keeps the height returned by GetCameraPositionZ(0), and closes with OK only
                    // when a centre exists.
                    AlvoZoNET.NavigateToPosition(_ptCenter.X, _ptCenter.Y, AlvoZoNET.GetCameraPositionZ(0), 3000);
                    DialogResult = DialogResult.OK;
                }
            }
            catch (Exception ex)
            {
                log4net.LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, AlvoZo.Properties.Resources.strError, ex, true);
            }
        }

        private void OnFormShown(object sender, EventArgs e)
        {
            try
            {
                _btnNavigate.Enabled = false;

                _threadProcessing = new Thread(new ThreadStart(ProcessingMethod));
                _threadProcessing.Start();
            }
            catch (Exception ex)
            {
                log4net.LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, AlvoZo.Properties.Resources.strError, ex, true);
            }
        }

        private void OnFormClosing(object sender, FormClosingEventArgs e)
        {
            // While the worker reference is set, every close request is cancelled, including one
            // from the title bar.
            e.Cancel = _threadProcessing != null;
        }

        private void ProcessingMethod()
        {
            try
            {
                var builder = new SqliteConnectionStringBuilder();
                builder.DataSource = _strDbFilename;
                var connectionString = builder.ConnectionString;

                using (var conn = SqliteHelper.GetSqliteConnection(connectionString, true))
                {
                    using (var cmd = conn.CreateCommand())
                    {
                        // An aggregate query without GROUP BY returns a single row, so the loop
                        // body runs once.
                        cmd.CommandText = "SELECT MIN(minx), MIN(miny), MAX(maxx), MAX(maxy) FROM raster";

                        using (var reader = cmd.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                var dMinX = reader.GetDouble(0);
                                var dMinY = reader.GetDouble(1);
                                var dMaxX = reader.GetDouble(2);
                                var dMaxY = reader.GetDouble(3);

                                AppendToLog("minx: " + dMinX.ToString("F2"));
                                AppendToLog("miny: " + dMinY.ToString("F2"));
                                AppendToLog("maxx: " + dMaxX.ToString("F2"));
                                AppendToLog("maxy: " + dMaxY.ToString("F2"));

                                // Example: minx 100, maxx 300, miny 50, maxy 150 gives the centre
                                // (200, 100).
                                _ptCenter = new NetTopologySuite.Geometries.Point((dMinX + dMaxX) / 2, (dMinY + dMaxY) / 2);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are reported in the memo rather than a message box, because this code
                // runs off the UI thread.
                AppendToLog(ex.Message + Environment.NewLine + ex.StackTrace);
            }
            finally
            {
                // Cleared in every case so that the form can be closed once the work ends.
                _threadProcessing = null;
            }

            // Runs after the finally block, so closing is already allowed by the time the button
            // state is updated.
            OnProcessingFinished();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(RasterExtentsForm));
            _btnNavigate = new SimpleButton();
            _memoExtends = new MemoEdit();
            ((ISupportInitialize)(_memoExtends.Properties)).BeginInit();
            SuspendLayout();
            // 
            // _lblDescription
            // 
            _lblDescription.Appearance.Font = (Font)resources.GetObject("_lblDescription.Appearance.Font");
            resources.ApplyResources(_lblDescription, "_lblDescription");
            _hlpProvider.SetShowHelp(_lblDescription, ((bool)(resources.GetObject("_lblDescription.ShowHelp"))));
            // 
            // _lblTitle
            // 
            _lblTitle.Appearance.Font = (Font)resources.GetObject("_lblTitle.Appearance.Font");
            _hlpProvider.SetShowHelp(_lblTitle, ((bool)(resources.GetObject("_lblTitle.ShowHelp"))));
            resources.ApplyResources(_lblTitle, "_lblTitle");
            // 
            // _hlpProvider
            // 
            resources.ApplyResources(_hlpProvider, "_hlpProvider");
            // 
            // _btnNavigate
            // 
            resources.ApplyResources(_btnNavigate, "_btnNavigate");
            _btnNavigate.Name = "_btnNavigate";
            _hlpProvider.SetShowHelp(_btnNavigate, ((bool)(resources.GetObject("_btnNavigate.ShowHelp"))));
            _btnNavigate.Click += OnNavigateBtnClick;
            // 
            // _memoExtends
            // 
            resources.ApplyResources(_memoExtends, "_memoExtends");
            _memoExtends.Name = "_memoExtends";
            _memoExtends.Properties.LookAndFeel.TouchUIMode = TouchUIMode.False;
            _memoExtends.Properties.ReadOnly = true;
            _hlpProvider.SetShowHelp(_memoExtends, ((bool)(resources.GetObject("_memoExtends.ShowHelp"))));
            // 
            // RasterExtentsForm
            // 
            AutoScaleMode = AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            Controls.Add(_memoExtends);
            Controls.Add(_btnNavigate);
            _hlpProvider.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
            _hlpProvider.SetHelpNavigator(this, ((HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
            Name = "RasterExtentsForm";
            _hlpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            FormClosing += OnFormClosing;
            Shown += OnFormShown;
            Controls.SetChildIndex(_btnNavigate, 0);
            Controls.SetChildIndex(_memoExtends, 0);
            ((ISupportInitialize)(_memoExtends.Properties)).EndInit();
            ResumeLayout(false);
        }
    }
}
