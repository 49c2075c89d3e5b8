/*
 * A back-office Windows Forms dialog with two jobs. Its menu handlers open help, the manual,
 * feedback, the changelog, about and update dialogs. Its panorama tab turns the user's entries
 * into a configured PanoramaConverter and queues a conversion task for it. The convert handler
 * reads every setting from the controls, picks the input file type from the extension, then the
 * file name, then the file content, and can clear an existing Tiles output folder first. It then
 * wraps the converter in a PanoramaConversionTask and passes it to EnqueTask. The task list and
 * the one-shot overview timer are created in the constructor and shared with the other members of
 * this partial class.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

using log4net;

using Shared.Core;
using Shared.Core.IO;
using Shared.FeedbackClient;
using Shared.FeedbackClient.Forms;
using Shared.Geo;
using Shared.UI.Forms;
using Shared.UpdateClient.Forms;

using NetTopologySuite.IO;

using DevExpress.LookAndFeel;

using AlvoZo.PANOProcess.Panorama;

namespace AlvoZo.PANOProcess.UI.BackOffice
{
    public partial class PANOProcessForm : TemplateDialogForm
    {
        /// <summary>
        /// Task list for this form. It is created empty in the constructor and, being readonly, the
        /// list object itself is never replaced, only its contents.
        /// </summary>
        readonly List<ITask> _Tasks;
        /// <summary>
        /// Volatile, so a write on one thread is seen by reads on any other thread instead of a
        /// cached value.
        /// </summary>
        volatile TaskOverviewForm _taskOverviewForm;
        /// <summary>
        /// Timer whose single Elapsed event is handled by Timer_Elapsed. It is configured in the
        /// constructor.
        /// </summary>
        readonly System.Timers.Timer _OverviewTimer;

        /// <summary>The help file, beside the program.</summary>
        internal const string PANOPROCESS_CHM_FILENAME = "PANOProcess.chm";

        /// <summary>
        /// Creates the form with an empty task queue and the timer that opens the task overview.
        /// </summary>
        public PANOProcessForm()
        {
            // Must run first so that the designer controls exist before any handler or timer can
            // touch them.
            InitializeComponent();
            _Tasks = new List<ITask>();
            // AutoReset = false makes Elapsed fire once per Start, not repeatedly.
            // SynchronizingObject = this marshals the event onto the form's UI thread, so
            // Timer_Elapsed may use controls directly.
            _OverviewTimer = new System.Timers.Timer { AutoReset = false, SynchronizingObject = this };
            _OverviewTimer.Elapsed += Timer_Elapsed;
        }

        /// <summary>
        /// Designer-created controls. The panorama handler below reads its settings from the text
        /// boxes, check boxes and up-down fields declared here.
        /// </summary>
        private IContainer components;
        private MenuStrip _stripMainMenu;
        private ToolStripMenuItem _menuFile;
        private ToolStripMenuItem _itemExit;
        private ToolStripMenuItem _menuHelp;
        private ToolStripMenuItem _itemHelp;
        private ToolStripMenuItem _itemManual;
        private ToolStripSeparator toolStripMenuItem3;
        private ToolStripMenuItem _itemUpdates;
        private ToolStripSeparator toolStripMenuItem2;
        private ToolStripMenuItem _itemFeedback;
        private ToolStripSeparator toolStripMenuItem1;
        private ToolStripMenuItem _itemChangelog;
        private ToolStripMenuItem _itemInfo;
        private Label label21;
        private CheckBox _checkOptimize;
        private Label label13;
        private TextBox _textHeightOffsetPoint;
        private Label label16;
        private Button _btnChoosePointOutput;
        private TextBox _textNorthOffsetPoint;
        private Label _labelProgress;
        private Label label18;
        private Button _btnChoosePointInput;
        private Label label15;
        private Label label17;
        private Label label14;
        private TextBox _textOutputpathPoint;
        private TextBox _textEastOffsetPoint;
        private Label label12;
        private Button _btnConvertPoint;
        private TextBox _textSRIDOutputPoint;
        private TextBox _textSRIDInputPoint;
        private Label label1;
        private Button _btnOpenOutput;
        private TextBox _textInputFilePano;
        private Button _btnOpenInput;
        private Label label2;
        private Label label20;
        private Label label19;
        private TextBox _textSRIDOutputPano;
        private Button _btnConvertPano;
        private TextBox _textOutputpathPano;
        private TextBox _textSRIDInputPano;
        private TextBox _textHeightOffsetPano;
        private Label label6;
        private TextBox _textNorthOffsetPano;
        private Label label7;
        private Label label8;
        private TextBox _textEastOffsetPano;
        private CheckBox _checkSkipNotExist;
        private Label label22;
        private CheckBox _checkReTile;
        private CheckBox _checkRemoveDoubles;
        private TabControl _tabControl;
        private TabPage _tabPointcloud;
        private TabPage _tabPanorama;
        private ErrorProvider _errorProvider;
        private GroupBox _grpInputPointcloud;
        private GroupBox _grpOptions;
        private GroupBox _grpOptimization;
        private GroupBox _grpTransformationPointcloud;
        private GroupBox _grpInputPanorama;
        private GroupBox _grp;
        private GroupBox _grpTransformationPanorama;
        private TextBox _textInputFilePoint;
        private CheckBox _checkSkipImages;
        private TabPage _tabMisc;
        private GroupBox _grpGenerateMeta;
        private Button _btnGenerateImageMeta;
        private Button _btnBrowseMetaOutput;
        private TextBox _textPictureMetaOutput;
        private Label label4;
        private Label label3;
        private TextBox _textPanoramaMetadata;
        private Button _btnBrowseMetadata;
        private Label label9;
        private Label label5;
        private NumericUpDown _udCameraHeight;
        private GroupBox groupBox1;
        private TextBox _textInputRegion;
        private GroupBox groupBox2;
        private Button _btnWriteXYZ;
        private Button _btnBrowseXYZOutput;
        private TextBox _textXYZ;
        private Label label25;
        private Label label26;
        private TextBox _textPanoramaMetadataXYZ;
        private Button _btnBrowseMetadata2;
        private Button _btnReadXYZ;
        private TextBox _textSRID;
        private Label label10;
        private Label label11;
        private GroupBox groupBox4;
        private Button button1;
        private Button button2;
        private TextBox _textPictureTilesOutput;
        private Label label31;
        private Label label32;
        private TextBox _textPanoramaMetadata2;
        private Button button3;
        private Button button4;
        private TextBox _textPictureTilesInput;
        private Label label27;
        private TabPage _tabMisc2;
        private GroupBox groupBox3;
        private Button _btnConvertToXYZ;
        private Button _btnBrowseXYZOutput2;
        private TextBox _textXYZOut;
        private Label label28;
        private Label label29;
        private TextBox _textXYZPointcloud;
        private Button _btnBrowseMetadata3;
        private CheckBox _checkImageCorrection;
        private Label label35;
        private Label label34;
        private Label label33;
        private Label label30;
        private Label label39;
        private Label label38;
        private Label label37;
        private Label label36;
        private GroupBox _grpFormat;
        private Label label42;
        private Label label41;
        private Label label40;
        private NumericUpDown _udOptimizeBoxSize;
        private Label label44;
        private NumericUpDown _udSkipImageCount;
        private NumericUpDown _udOverlapThreshold;
        private Label label43;
        private NumericUpDown _udPanoramaTileSize;
        private NumericUpDown _udPanoramaWidth;
        private GroupBox _grpCubeTiler;
        private Label label45;
        private TextBox _textCubeTilerInput;
        private Button button5;
        private Button _btnBrowseTilerInput;
        private GroupBox _grpCPCFormat;
        private CheckBox _checkPointVersion1_6;
        private GroupBox groupBox5;
        private CheckBox _checkPanoVersion1_5;
        private CheckBox _checkPointSetDate;
        private TableLayoutPanel tableLayoutPanel1;
        private GroupBox _grpCorrection;
        private CheckBox _checkHeightCorrection;
        private CheckBox _checkFilesDatabasePointcloud;
        private CheckBox _checkFilesDatabasePanorama;
        private CheckBox _checkQuickHack;
        private CheckBox _checkIntensity2RGB;
        private CheckBox _checkPointNoTimestamp;
        private TableLayoutPanel tableLayoutPanel2;
        /// <summary>
        /// DevExpress editors mixed in with the standard WinForms controls on the same form.
        /// </summary>
        private DevExpress.XtraEditors.SpinEdit _spinCloudSquareMeterFactor;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.SpinEdit _spinCloudMinIntensity;
        private DevExpress.XtraEditors.SpinEdit _spinCloudMaxIntensity;
        private ComboBox _comboThreads;
        private Label label46;
        private DevExpress.XtraEditors.SimpleButton _btnApplySettings;
        private CheckBox _checkPanoramaUndulation;
        private CheckBox _checkPointcloudUndulation;
        private TableLayoutPanel tableLayoutPanel3;
        private CheckBox _checkWriteCPC;
        private CheckBox _checkWritePotree;
        private DevExpress.XtraEditors.CheckEdit _checkIPS2;
        private DevExpress.XtraEditors.CheckEdit _checkIPS3;
        private ToolStripMenuItem _menuRouteEditor;
        private CheckBox _checkSwapHack;

        #region Local menu event handlers

        private void OnExitItemClick(object sender, EventArgs e)
        {
            // Application.Exit ends the whole application's message loops, not only this form.
            Application.Exit();
        }

        private void OnHelpItemClick(object sender, EventArgs e)
        {
            // If opening the help file fails, the error is logged and shown in a message box
            // instead of escaping the click handler.
            try
            {
                Help.ShowHelp(this, PANOPROCESS_CHM_FILENAME);
            }
            catch (Exception ex)
            {
                // The full exception goes to the log; the user sees only its message.
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Properties.Resources.strError, ex.Message, SystemIcons.Error, MessageBoxButtons.OK, null, null, true);
            }
        }

        private void OnFeedbackItemClick(object sender, EventArgs e)
        {
            // Product and version come from the running assembly's attributes. The revision is
            // read from the same assembly in a separate call.
            var assembly = Assembly.GetExecutingAssembly();
            var productName = CoreTools.GetAssemblyProduct(assembly);
            var version = CoreTools.GetAssemblyVersion(assembly);
            var feedbackForm = new FeedbackForm(productName, version, CoreTools.GetAssemblyRevision(Assembly.GetExecutingAssembly()), false, null);
            // Modal and owned by this form, so the main window stays blocked until feedback is
            // closed.
            feedbackForm.ShowDialog(this);
        }

        private void OnManualItemClick(object sender, EventArgs e)
        {
            // The manual is expected in the program's own directory. The path is built with a
            // Windows backslash.
            var manualPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\Manual.pdf";
            // A missing manual is ignored without any message. Otherwise Process.Start opens the
            // PDF with its associated program.
            if (File.Exists(manualPath))
                Process.Start(manualPath);
        }

        private void OnChangelogItemClick(object sender, EventArgs e)
        {
            var changelogForm = new ChangelogForm();
            changelogForm.ShowDialog(this);
        }

        /// <summary>
        /// Toont het info-venster
        /// </summary>
        private void OnInfoItemClick(object sender, EventArgs e)
        {
            var assembly = Assembly.GetExecutingAssembly();
            var productName = CoreTools.GetAssemblyProduct(assembly);
            var version = CoreTools.GetAssemblyVersion(assembly);
            var copyright = CoreTools.GetAssemblyCopyright(assembly);
            var company = CoreTools.GetAssemblyCompany(assembly);
            var description = CoreTools.GetAssemblyDescription(assembly);
            var aboutForm = new AboutForm(productName, version, copyright, company, description, CoreTools.GetAssemblyRevision(Assembly.GetExecutingAssembly()));
            aboutForm.ShowDialog(this);
        }

        private void OnUpdatesItemClick(object sender, EventArgs e)
        {
            // The update dialog is given only the product name plus fixed flag values and is shown
            // modally.
            UpdateForm updateForm = new UpdateForm(false, CoreTools.GetAssemblyProduct(Assembly.GetExecutingAssembly()), false, false, false);
            updateForm.ShowDialog(this);
        }
        #endregion

        #region Handle Panoramas
        /// <summary>
        /// Finds the input type by scanning non-empty lines from the top; the first line carrying a
        /// marker decides. Within one line "iQsceneModelExtract" is tested before a tab followed by
        /// "Bearing". So a line holding both yields iQsceneModelExtract, and a marker-free file
        /// ends in the exception below.
        /// </summary>
        private Panorama.PanoramaConverter.InputFileTypeEnum GetPanoramaInputTypeFromFile(string strFilename)
        {
            // Opened read-only with FileShare.Read, so other programs may still read the file
            // while it is scanned.
            using (var fs = new FileStream(strFilename, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                var sr = new StreamReader(fs);
                while (!sr.EndOfStream)
                {
                    var line = sr.ReadLine();
                    if (string.IsNullOrEmpty(line))
                        continue;
                    if (line.Contains("iQsceneModelExtract"))
                        return PanoramaConverter.InputFileTypeEnum.iQsceneModelExtract;
                    if (line.Contains("\tBearing"))
                        return PanoramaConverter.InputFileTypeEnum.TxtFromTrimble;
                }
            }
            // Pauses in the debugger only when one is attached; the exception is thrown either
            // way.
            if (Debugger.IsAttached) Debugger.Break();
            throw new Exception("Unknown input file: " + strFilename);
        }

        /// <summary>
        /// Ignores any argument path and always tests _textInputFilePano.Text. With an extension,
        /// the lowercased extension must equal an entry exactly, so entries need a leading dot and
        /// lower case. For example "Run.CSV" gives ".csv" and matches { ".csv" }. Without an
        /// extension, the path is searched as a directory for files ending in each entry, in array
        /// order.
        /// </summary>
        private bool IsType(string[] exts, ref string[] extout)
        {
            if (CoreTools.IsFile(_textInputFilePano.Text))
            {
                string strExtension = Path.GetExtension(_textInputFilePano.Text).ToLower();
                string name = Path.GetFileName(_textInputFilePano.Text).ToLower();
                if (!string.IsNullOrEmpty(strExtension))
                {
                    foreach (string item in exts)
                        if (item == strExtension)
                        {
                            // Only the first matching entry is reported back, as a one-element
                            // array.
                            extout = new string[] { item };
                            return true;
                        }
                }
                else
                {
                    foreach (string item in exts)
                    {
                        string[] files = Directory.GetFiles(_textInputFilePano.Text, "*" + item);
                        if (files.Length > 0)
                        {
                            extout = new string[] { item };
                            return true;
                        }
                    }
                }
            }
            // On no match, extout keeps whatever the caller passed in.
            return false;
        }

        /// <summary>
        /// Starts a task for the panorama conversion
        /// </summary>
        private void _btnConvertPano_Click(object sender, EventArgs e)
        {
            // When the input path is not a file, the click does nothing and gives no message.
            if (CoreTools.IsFile(_textInputFilePano.Text))
            {
                try
                {
                    
                    // Setup the converter with all settings from the user and inputfile extension                   
                    PanoramaConverter TBConvertClass = new PanoramaConverter();
                    TBConvertClass.UseUndulation = _checkPanoramaUndulation.Checked;
                    TBConvertClass.SkipNonExistingFiles = _checkSkipNotExist.Checked;
                    // Offsets are parsed with the invariant culture, so "12.5" works in any locale
                    // and "12,5" does not. A bad value throws FormatException, which the catch
                    // below handles.
                    TBConvertClass.EastOffset = double.Parse(_textEastOffsetPano.Text, CultureInfo.InvariantCulture);
                    TBConvertClass.NorthOffset = double.Parse(_textNorthOffsetPano.Text, CultureInfo.InvariantCulture);
                    TBConvertClass.HeightOffset = double.Parse(_textHeightOffsetPano.Text, CultureInfo.InvariantCulture);
                    // SRIDs are parsed with the current culture, unlike the offsets. An empty box
                    // throws into the catch.
                    TBConvertClass.SRIDInput = int.Parse(_textSRIDInputPano.Text);
                    TBConvertClass.SRIDOutput = int.Parse(_textSRIDOutputPano.Text);
                    // When the check box is off, SkipFirst is 0 whatever the up-down shows.
                    TBConvertClass.SkipFirst = _checkSkipImages.Checked ? Convert.ToInt32(_udSkipImageCount.Value) : 0;
                    TBConvertClass.RemoveDoubles = _checkRemoveDoubles.Checked;
                    // The up-down's decimal value is narrowed to float for the converter.
                    TBConvertClass.OverlapThreshold = Convert.ToSingle(_udOverlapThreshold.Value);
                    TBConvertClass.PanoramaImageWidth = Convert.ToInt32(_udPanoramaWidth.Value);
                    TBConvertClass.PerformHeightCorrection = _checkHeightCorrection.Checked;
                    TBConvertClass.PanoramaTileSize = Convert.ToInt32(_udPanoramaTileSize.Value);                    
                    TBConvertClass.UseFilesDB = _checkFilesDatabasePanorama.Checked;

                    //reading region from multipolygon WKT
                    if (!string.IsNullOrEmpty(_textInputRegion.Text))
                        TBConvertClass.InputRegion = new WKTReader().Read(_textInputRegion.Text);

                    // Default search extensions. They stay in effect only if none of the IsType
                    // tests below succeeds, and are handed to the converter as SearchFilesArray.
                    string[] extout = new string[] { ".txt", ".csv" };
                    // Already lowercased, so the later ToLower calls change nothing and "_LOG.txt"
                    // is matched case-insensitively anyway.
                    string name = Path.GetFileName(_textInputFilePano.Text).ToLower();

                    // The chain is ordered and the first hit wins. Extension tests (.csv, .qs,
                    // .pos, .pkt) come first, then file name tests, then content, then the
                    // remaining name tests. For "trueview_run.txt" no extension matches and
                    // "panolife" is absent, so it becomes TrueView. "run_LOG.txt" becomes
                    // AppliedStreetview. Any other .txt becomes TrueView, AppliedStreetview, a
                    // content-detected type, or Cyclomedia. The later ".txt"/".imagelist" test
                    // therefore only catches what those earlier tests let through. The content
                    // test reads the whole file into memory.
                    if (IsType(new string[] { ".csv" }, ref extout))
                        TBConvertClass.InputFileType = PanoramaConverter.InputFileTypeEnum.CSV_from_Gentium;
                    else
                        if (IsType(new string[] { ".qs" }, ref extout))
                            TBConvertClass.InputFileType = PanoramaConverter.InputFileTypeEnum.CSV3DIS;
                    else
                        if (IsType(new string[] { ".pos" }, ref extout))
                            TBConvertClass.InputFileType = PanoramaConverter.InputFileTypeEnum.POS;
                    else
                        if(IsType(new string[] {".pkt"}, ref extout))
                             TBConvertClass.InputFileType = PanoramaConverter.InputFileTypeEnum.PKT;
                    else
                        if(name.Contains("panolife"))
                            TBConvertClass.InputFileType = PanoramaConverter.InputFileTypeEnum.Panolife;
                    else
                        if (name.ToLower().EndsWith(".txt") && name.ToLower().Contains("trueview"))
                            TBConvertClass.InputFileType = PanoramaConverter.InputFileTypeEnum.TrueView;
                    else
                        if (name.EndsWith("_LOG.txt", StringComparison.InvariantCultureIgnoreCase))
                            TBConvertClass.InputFileType = PanoramaConverter.InputFileTypeEnum.AppliedStreetview;
                    else
                        if (System.Text.RegularExpressions.Regex.IsMatch(File.ReadAllText(_textInputFilePano.Text), "iQsceneModelExtract|\tBearing"))
                            TBConvertClass.InputFileType = GetPanoramaInputTypeFromFile(_textInputFilePano.Text);
                    else
                        if (name.ToLower().EndsWith(".txt"))
                            TBConvertClass.InputFileType = PanoramaConverter.InputFileTypeEnum.Cyclomedia;
                    else
                        if (IsType(new string[] { ".txt", ".imagelist" }, ref extout))
                            TBConvertClass.InputFileType = PanoramaConverter.InputFileTypeEnum.CSV_from_TopScan;
                    else
                        if (name.Contains("imageposition_data"))
                            TBConvertClass.InputFileType = PanoramaConverter.InputFileTypeEnum.Imageposition_from_Mmo;
                    else
                        if (name.Contains("imageposition") || name.Contains("imagepositions"))
                            TBConvertClass.InputFileType = PanoramaConverter.InputFileTypeEnum.Imageposition_from_GeoClean;
                    else
                        if (name.StartsWith("ts_"))
                            TBConvertClass.InputFileType = PanoramaConverter.InputFileTypeEnum.Index_from_TopScan;
                    else
                        // import based on content
                        if (CoreTools.IsFile(_textInputFilePano.Text))
                        {
                            // The content test above looks for the same two markers this scan
                            // uses. So arriving here ends in the "Unknown input file" exception,
                            // which the catch below logs and reports.
                            TBConvertClass.InputFileType = GetPanoramaInputTypeFromFile(_textInputFilePano.Text);
                        }

                    // Holds the extension found by the last IsType call that succeeded, or the
                    // default pair.
                    TBConvertClass.SearchFilesArray = extout;

                    // The save version is fixed at 1.5 for every panorama conversion started here.
                    TBConvertClass.SetSaveVersion(1.5f);

                    // An existing Tiles folder under the output path makes the user choose before
                    // anything is queued.
                    if (Directory.Exists(Path.Combine(_textOutputpathPano.Text, "Tiles")))
                    {
                        var doDelete=TemplateMessageBox.ShowDialog(
                            this,
                            Properties.Resources.strDeleteDirHeading,
                            Properties.Resources.strDeleteDirContent + Path.Combine(_textOutputpathPano.Text,"Tiles")+"?",
                            SystemIcons.Question,
                            MessageBoxButtons.AbortRetryIgnore,
                            null,
                            new[] { Properties.Resources.strButtonDiscard, Properties.Resources.strButtonDelete, Properties.Resources.strButtonRetry });
                        // Abort cancels the whole conversion and no task is queued.
                        if (doDelete == DialogResult.Abort) return;
                        // Retry leads to a second Yes/No question showing the folder path; only
                        // Yes deletes. Any other answer keeps the old files and still queues the
                        // task.
                        if (doDelete == DialogResult.Retry &&
                            TemplateMessageBox.ShowDialog(
                            this,
                            Properties.Resources.strDeleteDirHeading,
                            Path.Combine(_textOutputpathPano.Text, "Tiles"),
                             SystemIcons.Question, MessageBoxButtons.YesNo, null, null, true) == DialogResult.Yes)
                        {
                            // Deletes only the files directly inside Tiles; subfolders are kept. A
                            // locked file throws into the catch, and then no task is queued.
                            var files = Directory.GetFiles(Path.Combine(_textOutputpathPano.Text, "Tiles"));
                            foreach (var fn in files)
                                File.Delete(fn);
                        }
                    }

                    // start prepared task
                    PanoramaConversionTask task = new PanoramaConversionTask(this, TBConvertClass, _textInputFilePano.Text, _textOutputpathPano.Text);
                    // The task receives the fully configured converter and both paths as they are
                    // at this moment; later edits to the form do not affect it.
                    EnqueTask(task);                    
                }
                catch (Exception ex)
                {
                    // Any failure in setup, parsing, type detection or deletion lands here. It is
                    // logged and then handed to the application's last-chance handler.
                    LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                    LastChanceExceptionHandler.ProcessException(ex);
                    // Calls EnableButton on _btnConvertPoint after the failure.
                    EnableButton(_btnConvertPoint);
                }
            }
        }        
        #endregion
    }
}
