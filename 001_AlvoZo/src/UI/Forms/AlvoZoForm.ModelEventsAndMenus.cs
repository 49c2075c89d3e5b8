/*
 * Reacts to model and engine events on the main form and handles the menu and toolbar items that
 * open its dialogs. The event handlers may be called off the UI thread, so each one posts itself
 * to the UI thread with BeginInvoke before it touches controls. Model load, close and load-failure
 * handlers share the start control, splash manager, taskbar progress and the `_strLoadingModel`
 * path; the load-failure handler can retry a load once with a project-relative path before it
 * tells the user. Menu handlers mostly check license and model state, fetch a tool control such as
 * Regions, Map or Vector, and pass its data to a modal dialog, logging and showing any exception.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using DevExpress.Utils.Taskbar.Core;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking2010.Views.Tabbed;
using DevExpress.XtraEditors;
using DevExpress.XtraSplashScreen;
using GeoAPI.Geometries;
using log4net;
using AlvoZo.Exporter.Cloud;
using AlvoZo.Exporter.CloudMap;
using AlvoZo.Exporter.Pdf;
using AlvoZo.Exporter.Screenshot;
using AlvoZo.NET;
using AlvoZo.Properties;
using AlvoZo.UI.Batch.MbTiler;
using AlvoZo.UI.Batch.ModelExtractor;
using AlvoZo.UI.Batch.Wfs2Db;
using AlvoZo.UI.Controls;
using AlvoZo.UI.Tools;
using AlvoZo.UI.Tools.Map;
using AlvoZo.UI.Tools.Regions;
using AlvoZo.UI.Tools.VectorData;
using AlvoZo.Utils;
using AlvoZo.XML.Applications;
using AlvoZo.XML.Projects;
using AlvoZo.XML.Tools;
using Shared.Core;
using Shared.Formats.Panorama;
using Shared.Geo.Common;
using Shared.UI.Forms;
using Shared.UpdateClient;
using Yaowi.Common.Serialization;
using MethodInvoker = System.Windows.Forms.MethodInvoker;

#endregion

namespace AlvoZo.UI.Forms
{
    public partial class AlvoZoForm : XtraForm, IUpdateListener
    {
        #region Private Methods

        /// <summary>
        /// Runs on the UI thread once a model is loaded: it closes the splash, clears taskbar
        /// progress, hides the start control, then sets the status-bar captions and adds a
        /// recent-models entry. Any exception in these steps closes the whole project, is logged
        /// through this form's type logger and is shown in an error box.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnModelLoaded()
        {
            // BeginInvoke queues the same method on the UI thread and returns at once, so the
            // calling thread is not blocked and the body below only runs on the UI thread.
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(OnModelLoaded));
                return;
            }

            try
            {
                if (_mgrSplash.IsSplashFormVisible)
                    _mgrSplash.CloseWaitForm();

                _mgrTaskbar.ProgressMode = TaskbarButtonProgressMode.NoProgress;
                _ctrlStart.Visible = false;
                _ctrlStart.SendToBack();

                // Each test lowercases the path and searches for the term anywhere in it. For
                // example, "C:\Program Files\Data\city.mdl" contains "program files", and
                // "D:\Windows_Data\x.mdl" contains "windows". A match only leads to the warning
                // when the Security feature check returns more than zero.
                if (TemplateToolControl.Project.ModelPath.ToLower().Contains("windows") ||
                    TemplateToolControl.Project.ModelPath.ToLower().Contains("program files") ||
                    TemplateToolControl.Project.ModelPath.ToLower().Contains("system32") ||
                    TemplateToolControl.Project.ModelPath.ToLower().Contains("system64"))
                    if (AlvoZoNET.HasFeature((int)EFeature.Security) > 0)
                    {
                        // The detail text is the message, two line breaks, then only the directory
                        // part of the model path.
                        TemplateMessageBox.ShowDialog(this, Resources.strInvalidModelPath, Resources.strInvalidModelPathEx + Environment.NewLine + Environment.NewLine + Path.GetDirectoryName(TemplateToolControl.Project.ModelPath), SystemIcons.Warning, MessageBoxButtons.OK);
                        CloseModel();
                    }

                // The 512-character buffer is filled by GetModelDescription. Its text is used both
                // as the model-name caption and as the title of the recent-models entry.
                StringBuilder strTitle = new StringBuilder(512);
                AlvoZoNET.GetModelDescription(strTitle);

                _barLblModelName.Caption = strTitle.ToString();
                _barLblProjectPath.Caption = TemplateToolControl.Project.ModelPath;

                AlvoZoSettings.GetInstance().AddModelMruEntry(strTitle.ToString(),
                        TemplateToolControl.Project.ModelPath);

                UpdateUi(true, false);
            }
            catch (Exception exc)
            {
                CloseProject();

                ILog log = LogManager.GetLogger(GetType());
                log.Error(exc.Message, exc);

                TemplateMessageBox.ShowDialog(this, Resources.strError, exc.Message,
                    SystemIcons.Error, MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Returning when no window handle exists matters because Control.BeginInvoke throws if the
        /// handle has not been created.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnModelClosed()
        {
            if (!IsHandleCreated)
                return;

            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(OnModelClosed));
                return;
            }

            // This reverses OnModelLoaded: the start control is shown again and brought in front
            // of the view.
            UpdateUi(true, false);
            _ctrlStart.Visible = true;
            _ctrlStart.BringToFront();
            
            // This forces a full collection and blocks until pending finalizers have run, so
            // memory held by objects of the closed model is reclaimed now rather than at a later
            // collection.
            GC.Collect();
            GC.WaitForPendingFinalizers();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnStreamingStarted()
        {
            if (!IsHandleCreated)
                return;

            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(OnStreamingStarted));
                return;
            }

            // The label is made visible on the first start only. OnStreamingStopped only disables
            // it, so after the first stream it stays visible but greyed out.
            if (_barLblStreaming.Visibility != BarItemVisibility.Always)
                _barLblStreaming.Visibility = BarItemVisibility.Always;
            _barLblStreaming.Enabled = true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnStreamingStopped()
        {
            if (!IsHandleCreated)
                return;

            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(OnStreamingStopped));
                return;
            }

            _barLblStreaming.Enabled = false;
        }

        /// <summary>
        /// When a load fails for a non-default project, this can retry once with the model path
        /// resolved against the project file. Otherwise it clears the splash and progress and tells
        /// the user. Example: project "D:\Proj\a.proj", stored ModelPath "model\city.mdl", last try
        /// "C:\old\city.mdl". Both the stored and resolved paths differ from the last try, so
        /// "D:\Proj\model\city.mdl" is tried. On the next failure `_strLoadingModel` either equals
        /// that path or is null, and both lead to the else branch.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnModelLoadingFailed()
        {
            if (!IsHandleCreated)
                return;

            if (InvokeRequired)
            {
                BeginInvoke((MethodInvoker)OnModelLoadingFailed);
                return;
            }

            try
            {
                // Only for a non-default project whose model path, stored and resolved, differs
                // from the path just tried; this makes the retry happen at most once, because the
                // next failure compares the same path and falls to the else branch.
                if (!TemplateToolControl.Project.IsDefault && !String.IsNullOrEmpty(_strLoadingModel) &&
                        !String.Equals(TemplateToolControl.Project.ModelPath, _strLoadingModel, StringComparison.InvariantCultureIgnoreCase) &&
                        !String.Equals(Path.IsPathRooted(TemplateToolControl.Project.ModelPath) ? TemplateToolControl.Project.ModelPath :
                            Path.Combine(Path.GetDirectoryName(TemplateToolControl.Project.Filename), TemplateToolControl.Project.ModelPath),
                            _strLoadingModel, StringComparison.InvariantCultureIgnoreCase))
                {
                    // try to load model relative to the project file
                    _strLoadingModel = Path.IsPathRooted(TemplateToolControl.Project.ModelPath) ? TemplateToolControl.Project.ModelPath :
                        Path.Combine(Path.GetDirectoryName(TemplateToolControl.Project.Filename), TemplateToolControl.Project.ModelPath);

                    // If no file exists at the resolved path, the restore call gets null rather
                    // than a path that is known to be missing. A null `_strLoadingModel` also
                    // sends the next failure straight to the else branch.
                    if (!CoreTools.IsFile(_strLoadingModel))
                        _strLoadingModel = null;

                    // Starts the restore again with the project's context and the Restore
                    // operation type. Its outcome is reported later through the same load events.
                    int result = AlvoZoNET.RestoreApplicationState(
                        TemplateToolControl.Project.CalleToContext, (int)EOperationType.Restore, _strLoadingModel);
                }
                else
                {
                    if (_mgrSplash.IsSplashFormVisible)
                        _mgrSplash.CloseWaitForm();

                    _mgrTaskbar.ProgressMode = TaskbarButtonProgressMode.NoProgress;

                    // A default project only gets an error box. Otherwise the user is asked
                    // Yes/No, and Yes opens the project properties by calling that button's click
                    // handler with event args built for `_barBtnProjectProperties`.
                    if (TemplateToolControl.Project.IsDefault)
                        TemplateMessageBox.ShowDialog(this, Resources.strError,
                            Resources.strModelLoadingFailed, SystemIcons.Error, MessageBoxButtons.OK);
                    else
                    {
                        // The message box returns a nullable result here; null becomes
                        // DialogResult.None, which is handled like No.
                        DialogResult result = TemplateMessageBox.ShowDialog(this, Resources.strWarning, Resources.strProjectModelLoadingFailed, SystemIcons.Warning, MessageBoxButtons.YesNo) ?? DialogResult.None;

                        if (result == DialogResult.Yes)
                            OnProjectPropertiesBtnClick(this, new ItemClickEventArgs(_barBtnProjectProperties, null));
                    }
                }
            }
            catch (Exception exc)
            {
                ILog log = LogManager.GetLogger(GetType());
                log.Error(exc.Message, exc);

                TemplateMessageBox.ShowDialog(this, Resources.strError, exc);
            }
        }

        /// <summary>
        /// Mirrors the camera position of view 0 into the easting, northing and height fields. Each
        /// value is formatted with three decimals in invariant culture, for example 512345.67891
        /// becomes "512345.679". `_bUserLocationTextInput` is false while the fields are written
        /// and true again afterwards, on both the posted path and the direct path.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnCameraModified(int iView, double dX, double dY, double dZ, float fAngle)
        {
            if (!IsHandleCreated)
                return;

            // This check runs before marshalling, so updates for any other view index are dropped
            // without posting work to the UI thread.
            if (iView != 0)
                return;

            if (InvokeRequired)
            {
                // The posted delegate captures the five arguments, so the values written are the
                // ones from this call even if the camera moves before the delegate runs.
                BeginInvoke((MethodInvoker)delegate
                {
                    _bUserLocationTextInput = false;

                    _barTextEasting.EditValue = dX.ToString("F3", CultureInfo.InvariantCulture);
                    _barTextNorthing.EditValue = dY.ToString("F3", CultureInfo.InvariantCulture);
                    _barTextHeight.EditValue = dZ.ToString("F3", CultureInfo.InvariantCulture);

                    _bUserLocationTextInput = true;
                });

                return;
            }

            _bUserLocationTextInput = false;

            _barTextEasting.EditValue = dX.ToString("F3", CultureInfo.InvariantCulture);
            _barTextNorthing.EditValue = dY.ToString("F3", CultureInfo.InvariantCulture);
            _barTextHeight.EditValue = dZ.ToString("F3", CultureInfo.InvariantCulture);

            _bUserLocationTextInput = true;
        }

        /// <summary>
        /// When called off the UI thread, the error box is posted and this method returns before
        /// the user has seen or closed it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnError(string strError)
        {
            if (!IsHandleCreated)
                return;

            if (InvokeRequired)
            {
                BeginInvoke((MethodInvoker)delegate
                {
                    TemplateMessageBox.ShowDialog(this, Resources.strError, strError,
                        SystemIcons.Error, MessageBoxButtons.OK);
                });
                return;
            }

            TemplateMessageBox.ShowDialog(this, Resources.strError, strError,
                SystemIcons.Error, MessageBoxButtons.OK);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnExportCloudMapBtnClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                // The Regions tool control is fetched so that its region list can seed the wizard.
                RegionsForm ctrl = GetToolControl<RegionsForm>(ETool.Regions, true, true);

                CloudMapExportWizardForm dlg = new CloudMapExportWizardForm(ctrl.Regions);
                dlg.ShowDialog(this);
            }
            catch (Exception exc)
            {
                ILog log = LogManager.GetLogger(GetType());
                log.Error(exc.Message, exc);

                TemplateMessageBox.ShowDialog(this, Resources.strError, exc);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnExportPointcloudBtnClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                RegionsForm ctrl = GetToolControl<RegionsForm>(ETool.Regions, true, true);
                CloudExportWizardForm dlg = new CloudExportWizardForm(ctrl.Regions);
                // The export only runs after the wizard returns OK. The progress form gets the
                // chosen region, output files, formats, voxel and buffer sizes, the
                // local-coordinates flag and the SRID read from the loaded model.
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    IList<GeoVector3> pointCloud = new List<GeoVector3>();
                    RegionsSettings.RegionWrapper rt = dlg.ExportRegion;
                    CloudExportProgressForm progressForm = new CloudExportProgressForm(rt, dlg.DestinationFile, dlg.ShapeFilename, dlg.ExportFileFormat, dlg.ExportPointFormat, AlvoZoNET.GetModelSrid(), dlg.VoxelSize, dlg.ExportLocalCoordinates, dlg.BufferSize);
                    progressForm.ShowDialog(this);
                }
            }
            catch (Exception exc)
            {
                ILog log = LogManager.GetLogger(GetType());
                log.Error(exc.Message, exc);

                TemplateMessageBox.ShowDialog(this, Resources.strError, exc);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnExportPdfBtnClick(object sender, ItemClickEventArgs e)
        {
            // is 64bit process?
            Assembly asm = Assembly.GetEntryAssembly();
            AssemblyName asmName = AssemblyName.GetAssemblyName(asm.Location);
            string strArch = asmName.ProcessorArchitecture.ToString().ToLower();
            if (!strArch.Contains("amd64") && !strArch.Contains("x86_64"))
            {
                TemplateMessageBox.ShowDialog(this, Resources.strWarning,
                    Resources.strOnlyAvailableIn64Bit, SystemIcons.Warning, MessageBoxButtons.OK);
                return;
            }

            bool bObfuscate = false;
            // check super user, enable obfuscation
            if (Program.LicenseClient.IsSuperUser())
            {
                if (TemplateMessageBox.ShowDialog(null, "Apply obfuscation to wall image?",
                    "Question", SystemIcons.Question, MessageBoxButtons.YesNo) == DialogResult.Yes)
                    bObfuscate = true;
            }

            PdfExportWizardForm dlg = new PdfExportWizardForm();
            if (dlg.ShowDialog(this) == DialogResult.OK)
            {
                // The Vector tool control is fetched only after the wizard returns OK, and is
                // handed to every progress form created below.
                VectorDataForm vForm = GetToolControl<VectorDataForm>(ETool.Vector, true, true);
                if (!bObfuscate)
                {
                    PdfExportProgressForm progress = new PdfExportProgressForm(dlg.Settings, TemplateToolControl.Project, vForm);
                    progress.ShowDialog(this);
                }
                else
                {
                    // Panorama metadata is loaded from the model's directory, and one PDF is
                    // produced per picture. Example: destination "E:\out\report.pdf" and picture
                    // "pano/0001.jpg" give "E:\out\pano\0001.pdf". An exception ends the loop for
                    // the remaining pictures; with a debugger attached, execution breaks here.
                    PanoramaMetaData meta = new PanoramaMetaData();
                    try
                    {
                        meta.Load(Path.GetDirectoryName(TemplateToolControl.Project.ModelPath));
                        // A single log.txt in the destination directory is shared by all pictures.
                        // Any old copy is deleted first, so the log only covers this run.
                        string strLogPath = Path.Combine(Path.GetDirectoryName(dlg.Settings.DestinationFile), "log.txt");
                        if (File.Exists(strLogPath))
                            File.Delete(strLogPath);
                        foreach (PictureMeta pm in meta._Pictures)
                        {
                            // Each picture gets its own clone, so setting its destination and
                            // panorama id changes neither dlg.Settings nor the next picture's
                            // settings.
                            PdfExportSettings pes = dlg.Settings.Clone();
                            pes.ObfuscateImage = false;     // must be
                            string strDestFilename = Path.Combine(Path.GetDirectoryName(pes.DestinationFile), pm.FileName).Replace('/', '\\');
                            strDestFilename = Path.ChangeExtension(strDestFilename, ".pdf");
                            pes.DestinationFile = strDestFilename;
                            pes.PanoramaId = pm.Index;

                            if (pes.Title.StartsWith("<"))
                                pes.Title = pes.Title;
                            if (pes.Subtitle.StartsWith("<"))
                                pes.Subtitle = pes.Subtitle;
                            if (pes.Subtext.StartsWith("<"))
                                pes.Subtext = pes.Subtext;

                            // The picture's file name may contain subfolders, so the target
                            // directory is created when it is missing.
                            if (!Directory.Exists(Path.GetDirectoryName(strDestFilename)))
                                Directory.CreateDirectory(Path.GetDirectoryName(strDestFilename));

                            PdfExportProgressForm progress = new PdfExportProgressForm(pes, TemplateToolControl.Project, vForm);
                            // AutomaticMode and the shared log path are set on every progress
                            // form, so the pictures are processed one modal form after another.
                            progress.AutomaticMode = true;
                            progress.LogPath = strLogPath;
                            progress.ShowDialog(this);
                        }
                    }
                    catch (Exception)
                    {
                        if (Debugger.IsAttached)
                            Debugger.Break();
                    }
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnSolutionPropertiesBtnClick(object sender, ItemClickEventArgs e)
        {
            if (_solution == null)
                return;

            ShowSolutionForm();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnNewSolutionBtnClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                SaveFileDialog saveDlg = new SaveFileDialog();
                saveDlg.Filter = Resources.strSolutionFileFilter;

                if (saveDlg.ShowDialog(this) == DialogResult.OK)
                {
                    // A new empty solution is written to the chosen file. XmlIgnoreAttribute is
                    // set as the ignored attribute type before serialising, so members marked with
                    // it are skipped. After the serializer is disposed, LoadSolution reads the
                    // same file back.
                    using (XmlSerializer xmlSerializer = new XmlSerializer())
                    {
                        AlvoZoSolution solution = new AlvoZoSolution();
                        solution.Filename = saveDlg.FileName;

                        xmlSerializer.SerializationIgnoredAttributeType = typeof(System.Xml.Serialization.XmlIgnoreAttribute);
                        xmlSerializer.Serialize(solution, solution.Filename);

                        _solution = solution;
                    }

                    LoadSolution(saveDlg.FileName);
                }
            }
            catch (Exception exc)
            {
                ILog log = LogManager.GetLogger(GetType());
                log.Error(exc.Message, exc);

                TemplateMessageBox.ShowDialog(this, Resources.strError, exc);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnLoadSolutionBtnClick(object sender, ItemClickEventArgs e)
        {
            // Cancelling the dialog leaves the current solution untouched.
            OpenFileDialog loadDlg = new OpenFileDialog();
            loadDlg.Filter = Resources.strSolutionFileFilter;

            if (loadDlg.ShowDialog(this) == DialogResult.OK)
                LoadSolution(loadDlg.FileName);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnCloseSolutionBtnClick(object sender, ItemClickEventArgs e)
        {
            CloseSolution();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnHelpMenuPopup(object sender, EventArgs e)
        {
            try
            {
                // Both buttons are refreshed each time the menu opens. Debug mode counts as on
                // when the engine returns more than zero, and updates stay enabled unless the
                // registry marks them as disabled.
                _barBtnDebugMode.Down = (AlvoZoNET.IsInDebugMode() > 0);
                _barBtnUpdates.Enabled = !RegistryHelper.IsUpdateDisabled(null);
            }
            catch (Exception exc)
            {
                ILog log = LogManager.GetLogger(GetType());
                log.Error(exc.Message, exc);

                TemplateMessageBox.ShowDialog(this, Resources.strError, exc);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnBatchMenuPopup(object sender, EventArgs e)
        {
            // The two batch entries are only enabled while a model is loaded. Their click handlers
            // check this again before they do anything.
            _barBtnLocalMapDatabase.Enabled = AlvoZoNET.IsModelLoaded() > 0;
            _barBtnLocalVectorDatabase.Enabled = AlvoZoNET.IsModelLoaded() > 0;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnLocalMapDatabaseBtnClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                // The license check comes first and may show its own UI, since it is called with
                // true. After that, nothing happens unless a model is loaded.
                if (!Program.LicenseClient.CheckLicenseStatus(true))
                    return;

                if (AlvoZoNET.IsModelLoaded() <= 0)
                    return;

                // The dialog is seeded with view 0's camera position, the model region, the Map
                // tool's settings and whether internet access is available.
                GeoVector3 camPos = new GeoVector3(AlvoZoNET.GetCameraPositionX(0),
                    AlvoZoNET.GetCameraPositionY(0),
                    AlvoZoNET.GetCameraPositionZ(0));
                IGeometry modelArea = ProjectHelper.GetModelRegion();

                MapForm map = GetToolControl<MapForm>(ETool.Map, true, true);

                MbTilerForm dlg = new MbTilerForm((MapSettings)map.Settings, TemplateToolControl.InternetAvailable, camPos, modelArea);
                dlg.ShowDialog(this);
            }
            catch (Exception exc)
            {
                ILog log = LogManager.GetLogger(GetType());
                log.Error(exc.Message, exc);

                TemplateMessageBox.ShowDialog(this, Resources.strError, exc);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnLocalVectorDatabaseBtnClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                if (!Program.LicenseClient.CheckLicenseStatus(true))
                    return;

                if (AlvoZoNET.IsModelLoaded() <= 0)
                    return;

                // The Regions tool control supplies the region list for the WFS import dialog.
                RegionsForm ctrl = GetToolControl<RegionsForm>(ETool.Regions, true, true);

                Wfs2DbForm dlg = new Wfs2DbForm(ctrl.Regions);
                dlg.ShowDialog(this);
            }
            catch (Exception exc)
            {
                ILog log = LogManager.GetLogger(GetType());
                log.Error(exc.Message, exc);

                TemplateMessageBox.ShowDialog(this, Resources.strError, exc);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnModelExtractorBtnClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                // Unlike the database tools, the extractor only needs a valid license and no
                // loaded model.
                if (!Program.LicenseClient.CheckLicenseStatus(true))
                    return;

                ExtractorForm dlg = new ExtractorForm();
                dlg.ShowDialog(this);
            }
            catch (Exception exc)
            {
                ILog log = LogManager.GetLogger(GetType());
                log.Error(exc.Message, exc);

                TemplateMessageBox.ShowDialog(this, Resources.strError, exc);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnTipsBtnClick(object sender, ItemClickEventArgs e)
        {
            TipsForm dlg = new TipsForm();
            dlg.ShowDialog(this);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnModelPropertiesBtnClick(object sender, ItemClickEventArgs e)
        {
            ModelPropertiesForm dlg = new ModelPropertiesForm();
            dlg.ShowDialog(this);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnExportScreenshotBtnClick(object sender, ItemClickEventArgs e)
        {
            // The screenshot dialog starts from the current rendering size of the 3D control.
            ScreenshotForm dlg = new ScreenshotForm(_ctrlCalleTo.RenderingSize);
            dlg.ShowDialog(this);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnPrintBtnClick(object sender, ItemClickEventArgs e)
        {
            MapForm map = GetToolControl<MapForm>(ETool.Map, true, true);
            // ForceInitialize runs on the Map tool before its Map is handed to the print dialog.
            map.ForceInitialize();

            PrintForm dlg = new PrintForm(map.Map);
            dlg.ShowDialog(this);
        }

        #endregion
    }
}
