/*
 * Hooks the panorama tool into the 3D engine's lifecycle and events and keeps its UI, settings and
 * spatial database in step with them. Model loading and panorama metadata loading each set a flag,
 * and whichever finishes second starts PrepareLoadPanoramaPositions. That method runs once per
 * model: it reuses a cached non-empty database or starts a generator thread, and OnModelClosed
 * clears the flags again. Engine callbacks can arrive on other threads, so most handlers re-post
 * themselves to the UI thread with BeginInvoke before touching controls. OnCameraModified2
 * switches between the front and rear images of a duorama as the camera turns.
 */
using System;
using log4net;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraGrid.Views.Grid;
using SharpMap.Extensions;
using static AlvoZo.XML.Tools.PanoramaSettings;
using AlvoZo.XML.Tools;
using AlvoZo.NET;
using AlvoZo.UI;
using Microsoft.Data.Sqlite;
using System.Globalization;
using System.Data.Common;
using Shared.Core;
using Shared.Core.Common;
using System.Threading;
using SharpMap.Layers;
using SharpMap.Extensions.Layers;
using System.Diagnostics;
using System.Text;
using DevExpress.XtraSplashScreen;
using DevExpress.Data;
using AlvoZo.UI.Tools.VectorData;
using SharpMap;
using Shared.Formats.Panorama;
using System.Drawing;
using SharpMap.Rendering;
using System.Xml.Serialization;

using AlvoZo.Properties;
using AlvoZo.Utils;
using DevExpress.XtraGrid.Columns;
using NetTopologySuite.Features;
using Shared.Core.Extensions;
using Shared.UI.Forms;
using TemplateToolControl = AlvoZo.UI.Tools.TemplateToolControl;
using PanoramaWrapper = AlvoZo.XML.Tools.PanoramaSettings.PanoramaWrapper;

namespace AlvoZo.UI.Tools.Panorama
{
    partial class PanoramaForm : TemplateToolControl
    {
        #region Protected methods

        /// <summary>
        /// Runs on model load. It registers engine handlers, syncs the sharpen mode and builds the
        /// extra database, and base.OnModelLoaded runs in the finally block even if any of these
        /// steps throws.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void OnModelLoaded()
        {
            try
            {
                // Half of a handshake with OnPanoramaMetadataLoaded: whichever of the two runs
                // second starts loading positions, so the order in which they arrive does not
                // matter.
                _bOnModelLoadedCalled = true;

                if (_bOnPanoramaMetadataLoadedCalled)
                    PrepareLoadPanoramaPositions();

                AlvoZoNET.ObjectContextMenuRequested += OnObjectContextMenuRequested;
                AlvoZoNET.FeatureDoubleClick += OnFeatureDoubleClick;

                // The sharpen mode follows the current sharpness factor: any value above 0 turns
                // it on (1) and 0 or below turns it off.
                float fSharpness = AlvoZoNET.GetFactor((int)AlvoZo.NET.Settings.Factors.IMAGE_SHARPNESS);
                AlvoZoNET.SetMode((int)AlvoZo.NET.Settings.Modes.PANORAMA_SHARPEN, fSharpness > 0 ? 1 : 0);
                // Re-applies the current marker radio selection to the freshly loaded model.
                OnMarkerTypeRadioCheckedChanged(this, EventArgs.Empty);
                // Takes the same lock on this as OnFeatureLayerCreated, so building the extra
                // database cannot overlap with styling a layer from an engine callback.
                lock (this)
                {
                    InitializeExtraDatabase(true);
                }
            }
            catch (Exception ex)
            {
                if (System.Diagnostics.Debugger.IsAttached)
                {
                    System.Diagnostics.Debugger.Break();
                }
            }

            finally
            {
                base.OnModelLoaded();
            }
        }

        /// <summary>
        /// Undoes OnModelLoaded. Handlers are detached and all three handshake flags are cleared,
        /// so the next model load repeats the whole sequence, including the database preparation.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void OnModelClosed()
        {
            try
            {
                AlvoZoNET.ObjectContextMenuRequested -= OnObjectContextMenuRequested;
                AlvoZoNET.FeatureDoubleClick -= OnFeatureDoubleClick;

                _bOnPanoramaMetadataLoadedCalled = false;
                _bPrepareLoadPanoramaPositions = false;
                _bOnModelLoadedCalled = false;

                // Drops the cached layer pairs so nothing from the closed model is reused.
                _pairLayers = null;
                _pairExtraLayers = null;
            }
            catch (Exception ex)
            {
                if (System.Diagnostics.Debugger.IsAttached)
                {
                    System.Diagnostics.Debugger.Break();
                }
            }

            finally
            {
                base.OnModelClosed();
            }
        }

        /// <summary>
        /// The base context is saved first. On a manual save of a non-default project, the
        /// generated panorama database is then copied into the project's data folder.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void SaveContext(string strDirectory, bool bAutoSave)
        {
            base.SaveContext(strDirectory, bAutoSave);

            try
            {
                // Autosaves and default projects skip the copy. An empty path means no database
                // was generated or found yet.
                if (!bAutoSave && !string.IsNullOrEmpty(_strGeneratedPanoramaDbPath) && !Project.IsDefault)
                {
                    string strDataDirectory = Path.Combine(strDirectory, _settings.DataPath);
                    if (!Directory.Exists(Path.GetDirectoryName(strDataDirectory)))
                    {
                        Directory.CreateDirectory(Path.GetDirectoryName(strDataDirectory));
                    }

                    string strDatabasePath = Path.Combine(strDataDirectory, ProjectSpatialDatabase.PANORAMAS);
                    // The paths are compared case-insensitively. When the database already lives
                    // at the target, copying it onto itself is skipped; otherwise the old target
                    // file is deleted first because File.Copy does not overwrite.
                    if (strDatabasePath.ToLower() != _strGeneratedPanoramaDbPath.ToLower())
                    {
                        if (File.Exists(strDatabasePath))
                        {
                            File.Delete(strDatabasePath);
                        }

                        File.Copy(_strGeneratedPanoramaDbPath, strDatabasePath);
                    }
                }
            }
            catch (Exception ex)
            {
                if (System.Diagnostics.Debugger.IsAttached)
                {
                    System.Diagnostics.Debugger.Break();
                }
            }

            finally
            {
                // Runs even when the copy threw, so a manual save always clears Dirty; autosaves
                // leave it unchanged.
                if (!bAutoSave)
                {
                    this.Dirty = false;
                }
            }
        }

        /// <summary>
        /// Opens the tool properties dialog. OK marks the tool dirty; with |=, Cancel never clears
        /// a dirty state that already exists.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void OnPreferencesBtnClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                PanoramaToolPropertiesForm _form = new PanoramaToolPropertiesForm();
                bool bSettingsChanged = _form.ShowDialog(this) == DialogResult.OK;
                this.Dirty |= bSettingsChanged;
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, AlvoZo.Properties.Resources.strError, ex, true);
            }
        }

        /// <summary>
        /// Shows the panorama context menu for a feature requested from outside the engine event
        /// path.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void RequestFeatureContextMenu(int iId, string strContext, string strDataSource)
        {
            // BeginInvoke throws without a window handle. The dock panel is briefly shown and
            // hidden inside a DockManager update so the control gets one, and then the call is
            // re-posted to itself.
            if (!this.IsHandleCreated)
            {
                try
                {
                    this.DockPanel.DockManager.BeginUpdate();
                    this.DockPanel.Show();
                    this.DockPanel.HideImmediately();
                    this.DockPanel.DockManager.EndUpdate();
                    this.BeginInvoke(new MethodInvoker(() => RequestFeatureContextMenu(iId, strContext, strDataSource)));
                }
                catch (Exception ex)
                {
                    LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                }
                return;
            }

            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(() => RequestFeatureContextMenu(iId, strContext, strDataSource)));
                return;
            }

            // The wrapper is stored on the label's Tag before the popup opens, where the menu's
            // commands can read the selected panorama; false marks it as an ordinary panorama
            // rather than an extra feature.
            try
            {
                PanoramaWrapper pw = new PanoramaWrapper(iId, strContext, false);
                this._barLblPanorama.Tag = pw;

                _pmPanorama.ShowPopup(Cursor.Position);
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, AlvoZo.Properties.Resources.strError, ex, true);
                return;
            }
        }

        /// <summary>
        /// The metadata half of the handshake with OnModelLoaded; positions are prepared only once
        /// both have happened.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnPanoramaMetadataLoaded()
        {
            _bOnPanoramaMetadataLoadedCalled = true;

            if (_bOnModelLoadedCalled)
                PrepareLoadPanoramaPositions();
        }

        /// <summary>
        /// Chooses where the panorama position database lives and whether it must be built. A
        /// usable file is loaded directly; otherwise a background thread generates it at the chosen
        /// path.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void PrepareLoadPanoramaPositions()
        {
            try
            {
                // Guard that makes the method run once per model even though both handshake paths
                // can reach it; OnModelClosed resets it.
                if (_bPrepareLoadPanoramaPositions)
                    return;

                _bPrepareLoadPanoramaPositions = true;

                // Cleared so SaveContext sees no database until one is found or generated for this
                // model.
                _strGeneratedPanoramaDbPath = "";

                string strDatabasePath;
                bool bDatabaseNeedsToBeGenerated = false;
                string strSpatialDatabaseFilename = ProjectSpatialDatabase.PANORAMAS;

                int iType = AlvoZoNET.GetPanoramaSphereType();
                // A negative sphere type is only reported to an attached debugger; the code
                // continues with it.
                if (Debugger.IsAttached && iType < 0)
                {
                    Debugger.Break();
                }

                // The merged database file is used only when no tape-type argument was given, the
                // project shows duorama positions merged with duorama enabled, and the sphere is a
                // full panorama. In every other case the plain panoramas file name is used.
                if (!Program.appForm._dicArgs.ContainsKey(ApplicationArguments.TAPE_TYPE) &&
                    !Program.appForm._dicArgs.ContainsKey(ApplicationArguments.TAPE_TYPE_PREFIX) && //DOCU: Don't load skyview twice
                    Project.DuoramaPositionAsMerged
                    && Project.DuoramaEnabled && iType == (int)PanoramaMetaData.SphereType.Full4PiSteradians) //DOCU: It's a panorama
                {
                    strSpatialDatabaseFilename = ProjectSpatialDatabase.PANORAMAS_MERGED;
                }

                if (!Project.IsDefault)
                {
                    // Project databases go under the project's data folder. When the model file
                    // exists, a subfolder named after its MD5 hash is inserted, so different
                    // models never share a database.
                    strDatabasePath = Path.Combine(Path.GetDirectoryName(Project.Filename), this._settings.DataPath, strSpatialDatabaseFilename);
                    if (File.Exists(Project.ModelPath))
                    {
                        //Use MD5 hash of model to distinguish databases
                        using (FileStream streamModel = new FileStream(Project.ModelPath, FileMode.Open, FileAccess.Read, FileShare.Read))
                        {
                            string strMd5 = CoreTools.GetMD5HashAsString(streamModel);
                            string strMd5Path = Path.Combine(Path.GetDirectoryName(Project.Filename), this._settings.DataPath, strMd5, strSpatialDatabaseFilename);
                            strDatabasePath = strMd5Path;
                        }
                    }

                    if (File.Exists(strDatabasePath))
                    {
                        FileInfo fi = new FileInfo(strDatabasePath);
                        // A zero-length file counts as missing: it is deleted and regenerated. If
                        // the delete fails, the error is shown but generation still goes ahead.
                        if (fi.Length != 0)
                        {
                            this._strGeneratedPanoramaDbPath = strDatabasePath;
                            bDatabaseNeedsToBeGenerated = false;
                        }
                        else
                        {
                            bDatabaseNeedsToBeGenerated = true;
                            try
                            {
                                File.Delete(strDatabasePath);
                            }
                            catch (Exception ex)
                            {
                                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                                TemplateMessageBox.ShowDialog(this, AlvoZo.Properties.Resources.strError, ex, true);
                            }
                        }
                    }
                    else
                    {
                        bDatabaseNeedsToBeGenerated = true;
                    }
                }
                else
                {
                    try
                    {
                        // Default projects keep the database in the temp folder. The model's MD5
                        // hash is prefixed to the file name, e.g. "<md5>_" followed by the
                        // database name, so different models get separate files.
                        strDatabasePath = PathHelper.GetTempFilename(PathHelper.DEFAULT_TEMP_DIR_NAME, strSpatialDatabaseFilename);
                        //Use MD5 hash of model to distinguish databases
                        if (File.Exists(Project.ModelPath))
                        {
                            using (FileStream streamModel = new FileStream(Project.ModelPath, FileMode.Open, FileAccess.Read, FileShare.Read))
                            {
                                string strMd5 = CoreTools.GetMD5HashAsString(streamModel);
                                strDatabasePath = PathHelper.GetTempFilename(PathHelper.DEFAULT_TEMP_DIR_NAME, strMd5 + "_" + strSpatialDatabaseFilename);
                                if (File.Exists(strDatabasePath))
                                {
                                    FileInfo fi = new FileInfo(strDatabasePath);
                                    if (fi.Length != 0)
                                    {
                                        this._strGeneratedPanoramaDbPath = strDatabasePath;
                                        bDatabaseNeedsToBeGenerated = false;
                                    }
                                    else
                                    {
                                        bDatabaseNeedsToBeGenerated = true;
                                        File.Delete(strDatabasePath);
                                    }
                                }
                                else
                                {
                                    bDatabaseNeedsToBeGenerated = true;
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        if (System.Diagnostics.Debugger.IsAttached)
                        {
                            System.Diagnostics.Debugger.Break();
                        }
                        // If hashing or probing the temp file fails, the fallback is the unhashed
                        // temp name with forced regeneration.
                        strDatabasePath = PathHelper.GetTempFilename(PathHelper.DEFAULT_TEMP_DIR_NAME, strSpatialDatabaseFilename);
                        bDatabaseNeedsToBeGenerated = true;
                    }
                }

                if (bDatabaseNeedsToBeGenerated)
                {
                    // Generation runs on its own thread and receives the target path as its start
                    // argument; the UI thread returns immediately.
                    _threadDbGenerator = new Thread(PanoramaMetadataProcessingMethod);
                    _threadDbGenerator.Start(strDatabasePath);
                }
                else
                {
                    // A cached database was found, so positions are loaded straight away.
                    LoadPanoramaPositions(false);
                }
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, AlvoZo.Properties.Resources.strError, ex, true);
            }
        }

        /// <summary>
        /// Engine callback for right-clicks on objects. Only panorama objects, or objects whose
        /// category starts with the panorama prefix, are handled.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnObjectContextMenuRequested(int iType, string strId, int iLayer, string strCategory)
        {
            if (iType != (int)AlvoZo.NET.Settings.ObjectTypes.OBJECT_TYPE_PANORAMA && !strCategory.StartsWith(AlvoZo.NET.Common.CATEGORY_PANORAMA))
                return;

            // Same handle bootstrap as in RequestFeatureContextMenu: the dock panel is forced to
            // create its handle and the call is re-posted.
            if (!this.IsHandleCreated)
            {
                try
                {
                    this.DockPanel.DockManager.BeginUpdate();
                    this.DockPanel.Show();
                    this.DockPanel.HideImmediately();
                    this.DockPanel.DockManager.EndUpdate();
                    this.BeginInvoke(new MethodInvoker(() => OnObjectContextMenuRequested(iType, strId, iLayer, strCategory)));
                }
                catch (Exception ex)
                {
                    LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                }
                return;
            }

            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(() => OnObjectContextMenuRequested(iType, strId, iLayer, strCategory)));
                return;
            }

            try
            {
                switch (iType)
                {
                    case (int)AlvoZo.NET.Settings.ObjectTypes.OBJECT_TYPE_VECTORDATA_FEATURE:
                        {
                            //We are using the Panoramas layer and the OnObjectContextMenuRequested is a custom implementation in the panoramas dll, therefore the layer number can differ from the panorama layer id number
                            string strNote = string.Empty;
                            // The note is read from the extra panoramas database under the
                            // panorama layer id, not under iLayer. If the attribute is absent or
                            // the table is null, the note stays empty.
                            IAttributesTable attributesTable = VectorLayerTools.FetchAttributes(this._connExtraPanoramas, NET.Layers.PANORAMAS_LAYER_ID.ToString(), strId);
                            if (attributesTable != null && attributesTable.Exists(AttributeFields.NNOTES))
                            {
                                strNote = attributesTable[AttributeFields.NNOTES].ToString();
                            }

                            // True marks the wrapper as an extra feature. For these features, the
                            // id string must parse as an integer, or Convert throws and the error
                            // dialog is shown.
                            PanoramaWrapper pw = new PanoramaWrapper(Convert.ToInt32(strId), strNote, true);
                            this._barLblPanorama.Tag = pw;

                            _pmExtra.ShowPopup(Cursor.Position);
                            break;
                        }
                    // Real panoramas carry their category in the wrapper and open the panorama
                    // menu instead of the extras menu.
                    case (int)AlvoZo.NET.Settings.ObjectTypes.OBJECT_TYPE_PANORAMA:
                        {
                            PanoramaWrapper pw = new PanoramaWrapper(Convert.ToInt32(strId), strCategory, false);
                            this._barLblPanorama.Tag = pw;

                            _pmPanorama.ShowPopup(Cursor.Position);
                            break;
                        }
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, AlvoZo.Properties.Resources.strError, ex, true);
                return;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnFeatureDoubleClick(string strFeature, int iLayerIndex, string strCategory, string strAction)
        {
            if (strCategory.StartsWith(AlvoZo.NET.Common.CATEGORY_PANORAMA))
            {

            }
        }

        /// <summary>
        /// Re-applies settings to the UI on the UI thread. Unlike the context menu handlers, it
        /// does nothing when the handle does not exist yet.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnSettingsChanged()
        {
            if (!this.IsHandleCreated)
                return;

            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(() => OnSettingsChanged()));
                return;
            }

            UpdateSettings();
        }

        /// <summary>
        /// Runs before a panorama is shown. It pushes that panorama's stored gamma, brightness,
        /// contrast and sharpness into the engine. It also applies its yaw, pitch and roll as route
        /// offsets.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnPanoramaModePreparing(int iId, int bExternal)
        {
            try
            {
                PanoramaSettings pano = (PanoramaSettings)_settings;
                // Panoramas without a stored entry keep whatever engine values are already set.
                if (pano.Panoramas.ContainsKey(iId))
                {
                    AlvoZoNET.SetFactor((int)AlvoZo.NET.Settings.Factors.IMAGE_GAMMA, pano.Panoramas[iId].Gamma);
                    AlvoZoNET.SetFactor((int)AlvoZo.NET.Settings.Factors.IMAGE_BRIGHTNESS, pano.Panoramas[iId].Brightness);
                    AlvoZoNET.SetFactor((int)AlvoZo.NET.Settings.Factors.IMAGE_CONTRAST, pano.Panoramas[iId].Contrast);

                    bool bSharpness = pano.Panoramas[iId].Sharpness > 0;
                    // As in OnModelLoaded, a sharpness above 0 turns the sharpen mode on before
                    // the factor itself is set.
                    AlvoZoNET.SetMode((int)AlvoZo.NET.Settings.Modes.PANORAMA_SHARPEN, bSharpness ? 1 : 0);
                    AlvoZoNET.SetFactor((int)AlvoZo.NET.Settings.Factors.IMAGE_SHARPNESS, pano.Panoramas[iId].Sharpness);

                    // The offsets apply to the whole route that the image belongs to; the
                    // translation offsets are passed as zero.
                    int iRouteId = AlvoZoNET.GetPanoramaImageRoute(iId);
                    AlvoZoNET.SetPanoramaRouteOffsets(iRouteId, pano.Panoramas[iId].Yaw, pano.Panoramas[iId].Pitch, pano.Panoramas[iId].Roll, 0f, 0f, 0f);


                    if (this.InvokeRequired)
                    {
                        this.BeginInvoke(new MethodInvoker(() => OnSettingsChanged()));
                    }
                    else
                    {
                        OnSettingsChanged();
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures here are swallowed so they cannot block entering panorama mode; only an
                // attached debugger stops.
                if (Debugger.IsAttached)
                {
                    Debugger.Break();
                }
            }
        }

        /// <summary>
        /// Clears the image details, resets the angles to 0 and disables the display group while no
        /// panorama is active.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnPanoramaModeLeft()
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(() => OnPanoramaModeLeft()));
                return;
            }

            _textFilename.Text = _textTimestamp.Text = _textIndex.Text = string.Empty;
            _udYaw.Value = _udPitch.Value = _udRoll.Value = 0;

            _grpDisplay.Enabled = false;
        }

        /// <summary>
        /// Fills the display group for the panorama now shown and focuses its row in the image
        /// grid.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnPanoramaModeEntered(int iId, int bExternal)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(() => OnPanoramaModeEntered(iId, bExternal)));
                return;
            }

            try
            {
                int iIndex = AlvoZoNET.GetCurrentPanoramaImageIndex();
                _textIndex.Text = iIndex.ToString(CultureInfo.InvariantCulture);

                // The buffer holds up to 1024 characters; a negative return leaves the previous
                // filename text in place.
                StringBuilder sbFilename = new StringBuilder(1024);
                if (AlvoZoNET.GetCurrentPanoramaImageFilename(sbFilename) >= 0)
                {
                    this._textFilename.Text = sbFilename.ToString();
                }

                int iTimestamp = AlvoZoNET.GetCurrentPanoramaImageTimestamp();
                // The timestamp is read as seconds since 1970-01-01, e.g. 86400 becomes 1970-01-02
                // 00:00:00, formatted with the invariant culture.
                DateTime dt = new DateTime(1970, 1, 1) + new System.TimeSpan(0, 0, 0, iTimestamp);
                this._textTimestamp.Text = dt.ToString(CultureInfo.InvariantCulture);

                // Apply starts disabled on each newly entered panorama.
                this._btnApply.Enabled = false;

                // Sharpness can be adjusted only when the engine renders with shaders.
                this._trackSharpness.Enabled = AlvoZoNET.IsUsingShaders() > 0;

                this._grpDisplay.Enabled = true;

                // Focus corresponding row
                if (_connPanoramas != null)
                {
                    int iRow = _gvImages.LocateByValue(PanoramaSettingsBuilder.SETTING_ID, iIndex);
                    // If the current index has no grid row, the row of its first neighbour image
                    // is tried, provided the neighbour index is not negative.
                    if (iRow == int.MinValue || iRow < 0) //Try overlap image instead
                    {
                        int iOverlap = AlvoZoNET.GetPanoramaImageNeighbour1Index(iIndex);

                        if (iOverlap >= 0)
                        {
                            iRow = _gvImages.LocateByValue(PanoramaSettingsBuilder.SETTING_ID, iOverlap);
                        }
                    }

                    if (iRow != int.MinValue)
                    {
                        // The row's group is expanded first, because a row inside a collapsed
                        // group cannot be made visible or focused.
                        int iParent = _gvImages.GetParentRowHandle(iRow);
                        if (iParent != int.MinValue)
                        {
                            _gvImages.ExpandGroupRow(iParent);
                        }
                        _gvImages.MakeRowVisible(iRow);
                        _gvImages.FocusedRowHandle = iRow;
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, AlvoZo.Properties.Resources.strError, ex, true);
            }
        }

        /// <summary>
        /// Runs when an export finishes. It closes the wait form and detaches itself, so every
        /// export must subscribe to ExportDone again.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnPanoramaExportDone(int iDone, int iFailed, int iTotal, double dOffsetX, double dOffsetY, double dOffsetZ)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(() => OnPanoramaExportDone(iDone, iFailed, iTotal, dOffsetX, dOffsetY, dOffsetZ)));
                return;
            }

            try
            {
                _mgrSplash.CloseWaitForm();

                AlvoZoNET.ExportDone -= OnPanoramaExportDone;

                // Success is reported only when no image failed; even a single failure shows the
                // error message.
                if (iFailed == 0)
                {
                    TemplateMessageBox.ShowDialog(this, AlvoZo.Properties.Resources.strSuccess, AlvoZo.Properties.Resources.strExportProcessFinished, SystemIcons.Information);
                }
                else
                {
                    TemplateMessageBox.ShowDialog(this, AlvoZo.Properties.Resources.strError, AlvoZo.Properties.Resources.strExportInitializationFailed, SystemIcons.Error);
                }
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, AlvoZo.Properties.Resources.strError, ex, true);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnFeatureLayerCreationFailed(string strLayer, string strCategory, string strSource)
        {
            if (strCategory != AlvoZo.NET.Common.CATEGORY_PANORAMA)
                return;

            lock (this)
            {
            }
        }

        /// <summary>
        /// Handles layer creation for the panorama category only. The new layer is styled and
        /// registered under the same lock used while the extra database is initialised.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnFeatureLayerCreated(string strLayer, string strCategory, string strSource, int iId)
        {
            if (strCategory != AlvoZo.NET.Common.CATEGORY_PANORAMA)
                return;

            lock (this)
            {
                UpdateExtraVectorLayerStyle(strLayer, iId);
                RegisterMapLayer(false);
            }
        }

        /// <summary>
        /// Duorama switching: while in a full panorama, the view flips between the front and rear
        /// images as the camera angle crosses the configured front range. Runs are skipped when a
        /// tape-type argument was given.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnCameraModified2(int iview, double dx, double dy, double dz, float fCameraAngle)
        {
            if (Program.appForm._dicArgs.ContainsKey(ApplicationArguments.TAPE_TYPE))
                return;

            int iCurImageIndex = AlvoZoNET.GetCurrentPanoramaImageIndex();
            if(iCurImageIndex >= 0 && Project.DuoramaEnabled && AlvoZoNET.GetPanoramaSphereType() == Convert.ToInt32(PanoramaMetaData.SphereType.Full4PiSteradians)) //DOCU: It's a panorama
            {
                StringBuilder sb = new StringBuilder(256);
                AlvoZoNET.GetPanoramaCameraName(iCurImageIndex, sb);

                // Front and rear are recognised by substrings of the lower-cased camera name.
                // Other cameras never switch, and neither does an image without a neighbour.
                string strCurCameraName = sb.ToString().ToLower();
                bool bFrontImage = false;
                bool bRearImage = false;
                if(strCurCameraName.Contains(TemplateProject.PANORAMA_FRONT_IMAGE_CONTAINS))
                {
                    bFrontImage = true;
                }
                else if (strCurCameraName.Contains(TemplateProject.PANORAMA_REAR_IMAGE_CONTAINS))
                {
                    bRearImage = true;
                }

                int iOverlapImageIndex = AlvoZoNET.GetPanoramaImageNeighbour1Index(iCurImageIndex);

                if(iOverlapImageIndex >= 0 && (bFrontImage || bRearImage))
                {//DOCU: Has overlap image, is a front or rear image
                    double dCameraAngleRelativeToPanoramaAngle;
                    double dPanoramaFrontMin = Project.DuoramaFrontMin;
                    double dPanoramaFrontMax = Project.DuoramaFrontMax;
                    double dPanoramaHysteresis = Project.DuoramaHysteresis;
                    int iSwitchToImageIndex = -1;

                    if (bFrontImage)
                    {
                        dCameraAngleRelativeToPanoramaAngle = PanoramaHelper.GetCameraAngleRelativeToPanoramaAngle(iCurImageIndex, fCameraAngle); //iCurImageIndex = Front image

                        // The front image stays while the angle is inside the front range widened
                        // by the hysteresis. For example, with min 300, max 60 and hysteresis 10,
                        // it stays for angles above 290 or below 70.
                        if (dCameraAngleRelativeToPanoramaAngle > dPanoramaFrontMin - dPanoramaHysteresis ||
                            dCameraAngleRelativeToPanoramaAngle < dPanoramaFrontMax + dPanoramaHysteresis)
                        {
                            //Do nothing
                        }
                        else
                        {//DOCU: Switch to overlap image for rear
                            iSwitchToImageIndex = iOverlapImageIndex;
                        }
                    }
                    else if(bRearImage)
                    {//DOCU: Switch to overlap image for front, needs to be calculated relative to front image
                        int iSwitchToImageIndexRelRear = iOverlapImageIndex; //iOverlapImageIndex = Front image, meaning, if not switching from front image, stay at rear image
                        double dCameraAngleRelativeToPanoramaAngleRear = PanoramaHelper.GetCameraAngleRelativeToPanoramaAngle(iCurImageIndex, fCameraAngle);
                        double dCameraAngleRelativeToPanoramaAngleFront = PanoramaHelper.GetCameraAngleRelativeToPanoramaAngle(iSwitchToImageIndexRelRear, fCameraAngle);
                        // The rear angle is re-expressed in the front image's frame: the offset
                        // between the two frames is wrapped into 0..360 and added. For example,
                        // rear 10 and front 190 give an offset of 180 and an angle of 190.
                        double dCameraAngleRelativeToRearImageRotation = dCameraAngleRelativeToPanoramaAngleFront - dCameraAngleRelativeToPanoramaAngleRear;
                        while (dCameraAngleRelativeToRearImageRotation < 0.0) { dCameraAngleRelativeToRearImageRotation += 360.0; }
                        while (dCameraAngleRelativeToRearImageRotation > 360.0) { dCameraAngleRelativeToRearImageRotation -= 360.0; }
                        dCameraAngleRelativeToPanoramaAngle = dCameraAngleRelativeToPanoramaAngleRear + dCameraAngleRelativeToRearImageRotation;
                        while (dCameraAngleRelativeToPanoramaAngle < 0.0) { dCameraAngleRelativeToPanoramaAngle += 360.0; }
                        while (dCameraAngleRelativeToPanoramaAngle > 360.0) { dCameraAngleRelativeToPanoramaAngle -= 360.0; }

                        // The rear image stays while the angle lies between max minus hysteresis
                        // and min plus hysteresis. With the numbers above, that is 50 to 310,
                        // which overlaps the front's window so the image does not flicker at the
                        // boundary.
                        if (!(dCameraAngleRelativeToPanoramaAngle < dPanoramaFrontMax - dPanoramaHysteresis) &&
                            !(dCameraAngleRelativeToPanoramaAngle > dPanoramaFrontMin + dPanoramaHysteresis))
                        {
                            //Do nothing
                        }
                        else
                        {//DOCU: Switch to front image for rear
                            iSwitchToImageIndex = iSwitchToImageIndexRelRear; //iOverlapImageIndex = The front image
                        }
                    }

                    if(iSwitchToImageIndex >= 0)
                    {
                        // A visible reference frame is hidden before the switch.
                        bool bSemiTransparency = AlvoZoNET.IsVisible((int)AlvoZo.NET.Settings.ObjectTypes.OBJECT_TYPE_REFERENCE_FRAME) > 0;
                        if(bSemiTransparency)
                        {
                            AlvoZoNET.SetVisible((int)AlvoZo.NET.Settings.ObjectTypes.OBJECT_TYPE_REFERENCE_FRAME, 0);
                        }
                        AlvoZoNET.SetCurrentPanoramaImageIndex(iSwitchToImageIndex, 0);
                    }
                }
            }
        }

        /// <summary>
        /// Once the map is ready, the panorama positions are loaded and the map layer is
        /// registered, in that order.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnMapReady(object sender, EventArgs e)
        {
            LoadPanoramaPositions(true);
            RegisterMapLayer(true);
        }

        #endregion
    }
}
