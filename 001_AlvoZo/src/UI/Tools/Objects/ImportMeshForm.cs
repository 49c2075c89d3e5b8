/*
 * Lets the user pick a mesh file and a placement, then converts the file on a background thread
 * and exposes the resulting mesh path, placement mode and offset to the caller. Clicking Import
 * shows a wait form and starts ImportingMethod with the path read from the text box.
 * ImportingMethod runs ConsoleWrapper.exe to produce a converted file in a temporary folder, reads
 * it with SketchUpReader, and writes a binary mesh beside the project file. Its finally block
 * clears _threadImport and calls OnImportFinished, which moves back to the UI thread and either
 * shows the error or closes the dialog with OK. While _threadImport is non-null, further imports
 * and closing the form are both refused.
 */
using log4net;
using AlvoZo.UI.Forms;
using AlvoZo.Utils;
using AlvoZo.XML.Projects;
using AlvoZo.XML.Tools;
using Shared.Core;
using Shared.Core.Common;
using Shared.UI.Forms;
using SlimMath;
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using NetTopologySuite.Geometries;
using AlvoZo.Importer.Skp;
using AlvoZo.Properties;
using Shared.Geo;
using ThreeDeePdfWriter.Tmp3D;
using ThreeDeePdfWriter.Tmp3D.Data;

namespace AlvoZo.UI.Tools.Objects
{
    [System.Runtime.InteropServices.ComVisible(false)]
    public partial class ImportMeshForm : TemplateDialogForm
    {
        /// <summary>
        /// Only assigned in the constructor in this code.
        /// </summary>
        private Vector3d _vecInsertPosition;
        private string _strSource;
        private readonly ObjectSettings _settings;
        /// <summary>
        /// Non-null exactly while an import runs; ImportingMethod clears it in its finally block.
        /// </summary>
        private Thread _threadImport;

        /// <summary>
        /// Any state other than the front-camera radio being checked, including neither radio
        /// checked, yields GeoCoordinate.
        /// </summary>
        public AlvoZoProject.ObjectInsertMode InsertMode => _radioPlacementFrontCamera.Checked ? AlvoZoProject.ObjectInsertMode.FrontCamera : AlvoZoProject.ObjectInsertMode.GeoCoordinate;
        public Vector3d InsertPosition { get { return _vecInsertPosition; } private set { _vecInsertPosition = value; } }
        /// <summary>
        /// Reads the three spin editors on every access; the designer steps each one by 0.1.
        /// </summary>
        public Vector3d InsertOffset => new Vector3d(Convert.ToDouble(_spinOffsetX.Value), Convert.ToDouble(_spinOffsetY.Value), Convert.ToDouble(_spinOffsetZ.Value));
        /// <summary>
        /// Written by the worker thread, so it holds the new mesh path only after the dialog has
        /// closed with OK.
        /// </summary>
        public string Source { get { return _strSource; } private set { _strSource = value; } }

        public ImportMeshForm(ObjectSettings settings)
        {
            InitializeComponent();
            _settings = settings;
            this.InsertPosition = new Vector3d();
        }

        private void UpdateUi()
        {
            try
            {
                // The offsets are editable only for geo-location placement.
                _spinOffsetX.Enabled = _spinOffsetY.Enabled = _spinOffsetZ.Enabled = _radioPlacementAtGeoLocation.Checked;
            }
            catch (Exception e)
            {
                LogManager.GetLogger(GetType()).Error(e.Message, e);
                TemplateMessageBox.ShowDialog(this, Resources.strError, e, true);
            }
        }

        private void OnImportFinished(Exception ex)
        {

            // The worker thread calls this method, so it re-queues itself onto the UI thread
            // before touching any controls.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(() => OnImportFinished(ex)));
            }
            else
            {

                // Re-enabled so the user can retry after an error.
                _btnImport.Enabled = true;

                _mgrSplash.CloseWaitForm();

                //show error here
                if (ex != null)
                {
                    TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
                }
                else
                {
                    // Reached only on success, so Source already points to the written mesh.
                    DialogResult = DialogResult.OK;
                    Close();
                }
            }
        }

        #region Event Handers
        private void OnFormLoad(object sender, EventArgs e)
        {
            UpdateUi();
        }

        /// <summary>
        /// Cancels every close attempt, including the OK close, while an import is still running.
        /// </summary>
        private void OnFormClosing(object sender, FormClosingEventArgs e)
        {
            //kindly disallow cancellation here
            e.Cancel = (_threadImport != null);
        }

        private void OnBrowseBtnClick(object sender, EventArgs e)
        {
            var openDialogBox = new OpenFileDialog();
            openDialogBox.Filter = Resources.strMeshFileFilter;
            // Only fills the text box; nothing is imported until Import is clicked.
            if (openDialogBox.ShowDialog(this) == DialogResult.OK) _textSource.Text = openDialogBox.FileName;
        }

        private void OnImportBtnClick(object sender, EventArgs e)
        {
            try
            {
                // Clicks that arrive while an import is running are ignored.
                if (_threadImport == null)
                {
                    _btnImport.Enabled = false;

                    _mgrSplash.ShowWaitForm();
                    _mgrSplash.SetWaitFormCaption(Resources.strPleaseWait);
                    _mgrSplash.SetWaitFormDescription(Resources.strLoading);

                    // The text is read here on the UI thread and captured by the lambda, so the
                    // worker never touches the control.
                    var strSource = _textSource.Text;

                    _threadImport = new Thread(() => ImportingMethod(new object[] { strSource }));
                    _threadImport.Start();
                }
            }
            catch (Exception ex)
            {
                //show error message here
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
            }
        }
        #endregion

        /// <summary>
        /// Wraps the value in double quotes using Windows command-line escaping, and a null value
        /// gives "". Backslashes are doubled only before a quote or the closing quote. For example,
        /// C:\a\ becomes "C:\a\\" and a"b becomes "a\"b".
        /// </summary>
        private static string QuoteArgument(string value)
        {
            var builder = new StringBuilder("\"");
            var backslashes = 0;
            foreach (var ch in value ?? string.Empty)
            {
                // Backslashes are only counted until the next character shows whether they need
                // doubling.
                if (ch == '\\') { backslashes++; continue; }
                builder.Append('\\', ch == '"' ? backslashes * 2 + 1 : backslashes);
                builder.Append(ch);
                backslashes = 0;
            }
            // Trailing backslashes are doubled so the closing quote is not escaped.
            builder.Append('\\', backslashes * 2).Append('"');
            return builder.ToString();
        }

        private void ImportingMethod(object objParam)
        {
            // Stays null on success, which OnImportFinished treats as the OK case.
            Exception exFinal = null;

            //create folder to hold temporary files if it does not exist
            var strWorkingFolder = PathHelper.GetTempFolder(@"final");

            try
            {
                var tmpParams = (object[])objParam;

                var srcPath = (string)tmpParams[0];

                //prepare staging folder
                if (Directory.Exists(strWorkingFolder))
                    Directory.Delete(strWorkingFolder, true);

                // Any leftover folder is deleted first, so the converter always starts with an
                // empty folder.
                Directory.CreateDirectory(strWorkingFolder);


                //the other working directories
                var exeFolder = Path.Combine(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location), @"AlvoZo.SketchUp");
                var tmpSkpConvert3DOut = Path.Combine(strWorkingFolder, "converted.3d");
                var strConsoleWrapperPath = Path.Combine(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location), @"ConsoleWrapper.exe");
                // Passes four quoted arguments in this order: source file, working folder,
                // converter folder, output file.
                string tmpPntLine = QuoteArgument(srcPath) + " " + QuoteArgument(strWorkingFolder) + " " + QuoteArgument(exeFolder) + " " + QuoteArgument(tmpSkpConvert3DOut);

                using (var clk = new ProcessLauncher(null))
                {
                    clk.LaunchSync(strConsoleWrapperPath, tmpPntLine, null, null, 100);
                }
                // Success is judged by whether the converted file can be accessed, not by any
                // result of the launched process.
                if (CoreTools.TestFileAccess(tmpSkpConvert3DOut, false))
                {
                    var skpLoader = new SketchUpReader(strWorkingFolder);
                    var nModel = skpLoader.Read(tmpSkpConvert3DOut, srcPath);

                    if (nModel != null)
                    {
                        // A hash of the current time serves as the file name, and it is appended
                        // to DataPath with no separator.
                        var strRandom = CoreTools.GetMD5HashAsString(DateTime.Now.ToString(System.Globalization.CultureInfo.InvariantCulture));
                        // The output is placed relative to the folder of the current project file.
                        var strOutputMesh = Path.Combine(Path.GetDirectoryName(TemplateToolControl.Project.Filename), (_settings.DataPath + strRandom));

                        var strOutputFolder = Path.GetDirectoryName(strOutputMesh);
                        if (Directory.Exists(strOutputFolder) == false) Directory.CreateDirectory(strOutputFolder);

                        var o3dParser = new Tmp3DWriter();
                        o3dParser.WriteUntexturedBinaryMesh(nModel, strOutputMesh);
                        Source = strOutputMesh;

                    }
                    else
                    {
                        throw new Exception(Resources.strUnsupportedOrCorruptedFile);
                    }
                }
                else
                {
                    throw new Exception(Resources.strUnsupportedOrCorruptedFile);

                }
                // The finally block still runs on this return, so cleanup and the success callback
                // happen.
                return;
            }
            catch (Exception ex)
            {
                exFinal = ex;

                // The debugger breaks only when one is attached, and the exception is otherwise
                // just kept for reporting.
                if (Debugger.IsAttached) Debugger.Break();
            }
            finally
            {
                //clean temporary stuff
                try
                {
                    // Deletion errors are swallowed so the completion callback below always runs.
                    if (Directory.Exists(strWorkingFolder)) Directory.Delete(strWorkingFolder, true);
                }
                catch (Exception)
                {
                    if (Debugger.IsAttached) Debugger.Break();

                }


                //NO MORE INVINSIBLE THREADS!
                _threadImport = null;

                // _threadImport is cleared before this call, so the OK close inside
                // OnImportFinished is not cancelled by OnFormClosing.
                OnImportFinished(exFinal);
            }
        }
    }
}
