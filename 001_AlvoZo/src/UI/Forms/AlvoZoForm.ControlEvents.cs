/*
 * Event handlers for the main form's toolbar buttons, menus, text fields and trackbars: project
 * import and properties, license, export and external processing, panorama stepping, dock panels,
 * coordinate jump and copy, and camera settings. Most handlers read or change the shared
 * TemplateToolControl.Project, call the static AlvoZoNET engine interface, and finish by setting
 * the project dirty or refreshing the UI with UpdateUi. Handlers wrapped in try/catch log the
 * exception through log4net and show it in an error dialog, so failures stay inside the handler.
 * Two flags keep handlers from running again while they change controls themselves: _bUpdating for
 * the camera trackbars and _bUserLocationTextInput for the location fields.
 */
using System;
using System.ComponentModel;
using System.Threading;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using DevExpress.XtraBars.Docking;
using log4net;
using Shared.Core;
using Shared.UI.Forms;
using Shared.Geo.Common;
using AlvoZo.Properties;
using AlvoZo.UI.Tools;
using AlvoZo.NET;
using AlvoZo.XML.Applications;
using AlvoZo.Exporter.LittlePlanet;
using StringTools = Shared.Core.StringTools;

namespace AlvoZo.UI.Forms
{
    public partial class AlvoZoForm : DevExpress.XtraEditors.XtraForm, global::Shared.UpdateClient.IUpdateListener
    {
        #region Control events

        #region Project import

        /// <summary>
        /// Replaces the open project with one picked in ProjectImportForm while keeping the old
        /// project's file path, so the project is reloaded from the same location. It runs only
        /// when the panorama feature is licensed, the project is not the default one, and neither
        /// the project nor any tool has unsaved changes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]

        private void OnImportProjectBtnClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)

        {
            try
            {
                if (!Program.LicenseClient.CheckFeature(Constants.FEATURE_PANO, true))
                {
                    return;
                }

                if (TemplateToolControl.Project.IsDefault)
                {
                    return;
                }

                // check if project and all tools are saved
                bool bDirty = TemplateToolControl.Project.IsDirty;
                // Uses the non-short-circuit OR so every tool's Dirty flag is read; one dirty item
                // is enough to block the import.
                foreach (TemplateToolControl tool in _listTools)
                {
                    bDirty = bDirty | tool.Dirty;
                }

                if (bDirty)
                {
                    TemplateMessageBox.ShowDialog(this, Resources.strWarning, Resources.strProjectSaveRequired, SystemIcons.Warning, MessageBoxButtons.OK);
                    return;
                }

                ProjectImportForm frmProjects = new ProjectImportForm(TemplateToolControl.Project, _listTools);
                if (frmProjects.ShowDialog(this) == DialogResult.OK)
                {
                    string strOldProjectFilename = TemplateToolControl.Project.Filename; // store for later delete

                    // The file work runs only if CloseProject reports success; if closing is
                    // cancelled or fails, the old project and its files are left as they are.
                    if (CloseProject())
                    {
                        // Both model folders sit next to their project files; the imported model's
                        // content is copied over the old one rather than moving the project to the
                        // new folder.
                        String strNewModelPath = Path.Combine(Path.GetDirectoryName(frmProjects.NewProjectFilename), Resources.strFolderNameModel); 
                        String strOldModelPath = Path.Combine(Path.GetDirectoryName(strOldProjectFilename), Resources.strFolderNameModel);

                        // replace the old model folder 
                        CoreTools.CopyDirectory(strNewModelPath, strOldModelPath, null, true);

                        // delete old project file
                        File.Delete(strOldProjectFilename);

                        // copy the new project file to new location
                        File.Copy(frmProjects.NewProjectFilename, strOldProjectFilename);

                        TemplateMessageBox.ShowDialog(this, Resources.strSuccess, Resources.strProjectImportComplete);

                        // The new project's content now lives at the old file path, so reopening
                        // that path loads the imported project under its old name and place.
                        LoadProject(strOldProjectFilename); // reload project with old path and filename
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex);
            }
        }

        #endregion

        #region Project properties

        /// <summary>
        /// Applies the name and model path from ProjectPropertiesForm to the open project, marking
        /// it dirty only for values that changed, and then starts or stops the auto-save timer to
        /// match the current setting.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]

        private void OnProjectPropertiesBtnClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)

        {
            try
            {
                ProjectPropertiesForm frmProject = new ProjectPropertiesForm();
                if (frmProject.ShowDialog(this) == DialogResult.OK)
                {
                    if (TemplateToolControl.Project.Name != frmProject.ProjectName)
                    {
                        TemplateToolControl.Project.Name = frmProject.ProjectName;
                        TemplateToolControl.Project.IsDirty = true;
                        // The title bar shows the base title, the project name and the file path
                        // joined by " - ", so it must be rebuilt whenever the name changes.
                        this.Text = _strTitle + " - " + TemplateToolControl.Project.Name + " - " + TemplateToolControl.Project.Filename;
                        _barLblProjectName.Caption = TemplateToolControl.Project.Name;
                    }

                    // A reload also happens when the form reports the path as modified, even if
                    // the text equals the stored ModelPath.
                    if (TemplateToolControl.Project.ModelPath != frmProject.ModelPath || frmProject.ModelPathModified)
                    {
                        // An empty path falls back to a "Model" folder beside the project file.
                        if (string.IsNullOrEmpty(frmProject.ModelPath))
                        {
                            TemplateToolControl.Project.ModelPath = Path.Combine(Path.GetDirectoryName(TemplateToolControl.Project.Filename), "Model");
                        }
                        else
                        {
                            TemplateToolControl.Project.ModelPath = frmProject.ModelPath;
                        }
                        TemplateToolControl.Project.IsDirty = true;

                        String strModelPath = TemplateToolControl.Project.ModelPath; 

                        // A relative model path is resolved against the project file's folder only
                        // for loading; the stored ModelPath keeps the text as entered.
                        if (!Path.IsPathRooted(strModelPath))
                        {
                            strModelPath = Path.Combine(Path.GetDirectoryName(TemplateToolControl.Project.Filename), strModelPath);
                        }

                        LoadModelAsync(strModelPath, GeoVector3.Empty, GeoVector3.Empty, -1, bDeletePanoramaMetadataAfterClose: true);
                    }

                    // This runs after every confirmed dialog, even when nothing changed, so a
                    // changed auto-save setting takes effect right away.
                    if (AlvoZoSettings.GetInstance().AutoSaveProject)
                    {
                        StartAutoSaveTimer();
                    }
                    else
                    {
                        StopAutoSaveTimer();
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex);
            }
        }

        #endregion

        #region Close project

        [MethodImpl(MethodImplOptions.NoInlining)]

        private void OnCloseProjectBtnClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)

        {
            CloseProject();
        }

        #endregion

        #region License

        /// <summary>
        /// async void is needed because the license dialog is awaited inside an event handler. A
        /// true result sets the restart flag and closes the main form.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]

        private async void OnLicenseBtnClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)

        {
            if (await Program.LicenseClient.ShowLicenseControl(this))
            {
                // restart
                Program.RestartApplication = true;
                this.Close();
            }
        }

        #endregion

        #region Export

        #region Little Planet export

        [MethodImpl(MethodImplOptions.NoInlining)]

        private void OnExportLittlePlanetBtnClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)

        {
            LittlePlanetForm frmExport = new LittlePlanetForm();
            frmExport.ShowDialog(this);
        }
        #endregion

        #endregion

        #region Process cloud

        /// <summary>
        /// Starts AlvoZo.exe from the entry assembly's folder and blocks until that process exits,
        /// so the form does not respond during that time.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]

        private void OnProcessCloudBtnClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {

                Assembly oAssemblyEntry = Assembly.GetEntryAssembly();

                AssemblyName oAssemblyName = AssemblyName.GetAssemblyName(oAssemblyEntry.Location);
                // ProcessorArchitecture converts to names such as "amd64", "x86" or "msil" here;
                // any value that contains neither "amd64" nor "x64" shows the warning and starts
                // no process.
                String strArchitecture = oAssemblyName.ProcessorArchitecture.ToString().ToLower();

                if (!strArchitecture.Contains("amd64") && !strArchitecture.Contains("x64"))
                {
                    TemplateMessageBox.ShowDialog(this, Resources.strWarning, Resources.strOnlyAvailableIn64Bit, SystemIcons.Warning, MessageBoxButtons.OK);
                    return;
                }

                String strProcessCloudPath = Path.Combine(Path.GetDirectoryName(oAssemblyEntry.Location), "AlvoZo.exe");
                System.Diagnostics.Process oProcessCloud = System.Diagnostics.Process.Start(strProcessCloudPath);
                oProcessCloud.WaitForExit();


            }
            catch (Exception ex)
            {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex);
            }
        }

        #endregion

        #region Navigation toolbar

        /// <summary>
        /// Stores the step size chosen from the step popup menu. The item's Tag is set to the
        /// activating button by OnBeforePanoramaStepMenuPopup, so that popup must run before a
        /// click for the step to reach the right setting.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]

        private void OnPanoramaStepItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)

        {
            // The caption is the step number itself, for example "2"; a caption that is not an
            // integer throws, and no handler here catches it.
            int iStep = Convert.ToInt32(e.Item.Caption);
            if (e.Item.Tag == _barBtnPanoramaNext)
            {
                TemplateToolControl.Project.NextPanoramaStep = iStep;
            }
            else
            {
                TemplateToolControl.Project.PreviousPanoramaStep = iStep;
            }

            TemplateToolControl.Project.IsDirty = true;
        }

        /// <summary>
        /// Before the step menu opens, this checks the item whose number matches the stored step of
        /// the button that opened the menu. It also tags each item with that button so the click
        /// handler knows which step to set.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]

        private void OnBeforePanoramaStepMenuPopup(object sender, CancelEventArgs e)

        {
            foreach (DevExpress.XtraBars.BarItemLink link in _pmImageStep.ItemLinks)
            {
                // Every item in _pmImageStep must be a BarCheckItem with a numeric caption, and
                // the menu must be opened by a button link; otherwise the casts or Convert.ToInt32
                // throw.
                DevExpress.XtraBars.BarCheckItem stepItem = (DevExpress.XtraBars.BarCheckItem)(link.Item);
                int iStep = Convert.ToInt32(stepItem.Caption);

                DevExpress.XtraBars.PopupMenu menu = (DevExpress.XtraBars.PopupMenu)(sender);
                DevExpress.XtraBars.BarButtonItemLink activatorLink = (DevExpress.XtraBars.BarButtonItemLink)(menu.Activator);
                if (activatorLink.Item == _barBtnPanoramaNext)
                {
                    stepItem.Checked = iStep == TemplateToolControl.Project.NextPanoramaStep;
                }
                else
                {
                    stepItem.Checked = iStep == TemplateToolControl.Project.PreviousPanoramaStep;
                }
                stepItem.Tag = activatorLink.Item;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]

        private void OnBarManagerLayoutUpgrade(object sender, DevExpress.Utils.LayoutUpgradeEventArgs e)

        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]

        private void OnDockManagerLayoutUpgrade(object sender, DevExpress.Utils.LayoutUpgradeEventArgs e)

        {
        }

        /// <summary>
        /// Moves forward through the model's panoramas by the project's NextPanoramaStep and clamps
        /// the result to the last panorama index.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]

        private void OnNextPanoramaBtnClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)

        {
            try
            {
                int nNewStep;
                int nCurrentImageIndex = AlvoZoNET.GetCurrentPanoramaImageIndex();

                // The duorama branch runs only when the app was not started with the view or merge
                // argument, duorama positions are merged in the project, and the current sphere
                // type is DualPlane; in that case each pair of images counts as one step.
                if (!_dicArgs.ContainsKey(global::Shared.Core.Constants.strArgView) && !_dicArgs.ContainsKey(global::Shared.Core.Constants.strArgMerge) && TemplateToolControl.Project.DuoramaEnabled && TemplateToolControl.Project.DuoramaPositionAsMerged && AlvoZoNET.GetPanoramaSphereType() == Convert.ToInt32(global::Shared.Formats.Panorama.PanoramaMetaData.SphereType.DualPlane as object))
                {
                    int nUserStep = TemplateToolControl.Project.NextPanoramaStep; // for example 2
                    nNewStep = nCurrentImageIndex;

                    List<int> listDuoramaPositions = new List<int>();

                    // Each pass moves one image forward and skips one more if that image is a
                    // counterpart already seen. Example: current 10, pairs 10/11 and 12/13, step
                    // 2: neighbour of 10 is 11, 11 is listed so go to 12; neighbour of 12 is 13,
                    // 13 is listed so go to 14.
                    for (int n = 0; n < nUserStep; n++)
                    {
                        // the first neighbour is the duorama counterpart
                        int nDuoramaIndex = AlvoZoNET.GetPanoramaImageNeighbour1Index(nNewStep);

                        nNewStep = nNewStep + 1; // we must step forward to get the next duorama counterpart index

                        listDuoramaPositions.Add(nDuoramaIndex);
                        if (listDuoramaPositions.Contains(nNewStep)) // still duorama position 
                        {
                            nNewStep = nNewStep + 1;
                        }
                    }
                }
                else
                {
                    nNewStep = nCurrentImageIndex + TemplateToolControl.Project.NextPanoramaStep;
                }

                // A step past the end stops on the last panorama instead of wrapping around or
                // leaving the range.
                if (nNewStep > (AlvoZoNET.GetModelPanoramaCount() - 1))
                {
                    nNewStep = (AlvoZoNET.GetModelPanoramaCount() - 1);
                }

                AlvoZoNET.SetCurrentPanoramaImageIndex(nNewStep, 0);
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex);
            }
        }

        /// <summary>
        /// Mirror of OnNextPanoramaBtnClick: steps backward by PreviousPanoramaStep, skips duorama
        /// counterparts the same way, and clamps to index 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]

        private void OnPreviousPanoramaBtnClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)

        {
            try
            {
                int nNewStep;
                int nCurrentImageIndex = AlvoZoNET.GetCurrentPanoramaImageIndex();

                if (!_dicArgs.ContainsKey(global::Shared.Core.Constants.strArgView) && !_dicArgs.ContainsKey(global::Shared.Core.Constants.strArgMerge) && TemplateToolControl.Project.DuoramaEnabled && TemplateToolControl.Project.DuoramaPositionAsMerged && AlvoZoNET.GetPanoramaSphereType() == Convert.ToInt32(global::Shared.Formats.Panorama.PanoramaMetaData.SphereType.DualPlane as object))
                {
                    int nUserStep = TemplateToolControl.Project.PreviousPanoramaStep; // for example 2
                    nNewStep = nCurrentImageIndex;

                    List<int> listDuoramaPositions = new List<int>();

                    // Example: current 10, pairs 9/10 and 7/8, step 2: neighbour of 10 is 9, 9 is
                    // listed so go to 8; neighbour of 8 is 7, 7 is listed so go to 6.
                    for (int n = 0; n < nUserStep; n++)
                    {
                        // the first neighbour is the duorama counterpart
                        int nDuoramaIndex = AlvoZoNET.GetPanoramaImageNeighbour1Index(nNewStep);

                        nNewStep = nNewStep - 1; // we must step backward to get the previous duorama counterpart index

                        listDuoramaPositions.Add(nDuoramaIndex);
                        if (listDuoramaPositions.Contains(nNewStep)) // still duorama position 
                        {
                            nNewStep = nNewStep - 1;
                        }
                    }
                }
                else
                {
                    nNewStep = nCurrentImageIndex - TemplateToolControl.Project.PreviousPanoramaStep;
                }

                // A step before the first panorama stops on index 0.
                if (nNewStep < 0)
                {
                    nNewStep = 0;
                }

                AlvoZoNET.SetCurrentPanoramaImageIndex(nNewStep, 0);
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]

        private void OnExitPanoramaBtnClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)

        {
            try
            {
                AlvoZoNET.ExitPanoramaMode();
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex);
            }
        }

        #endregion

        #region Tools toolbar

        /// <summary>
        /// Toggles the dock panel stored in the button's Tag. A panel without a DockManager is
        /// first added to _mgrDock at its own Dock position and is always shown on that click.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]

        private void OnDockToolBtnClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)

        {
            try
            {
                if (e.Item.Tag != null)
                {
                    bool bCreated = false;
                    DockPanel pnlDock = (DockPanel)e.Item.Tag;
                    if (pnlDock.DockManager == null)
                    {
                        _mgrDock.AddPanel(pnlDock.Dock, pnlDock);
                        bCreated = true;
                    }
                    // The non-short-circuit OR shows a hidden panel or one just added; any other
                    // state hides it, so repeated clicks switch it on and off.
                    if (pnlDock.Visibility == DockVisibility.Hidden | bCreated)
                    {
                        pnlDock.Visible = true;
                        pnlDock.Show();
                    }
                    else
                    {
                        pnlDock.Hide();
                    }
                    // Only the tool state is refreshed, so the buttons match the new panel
                    // visibility.
                    UpdateUi(bUpdateSettingsState: false, bUpdateToolState: true);
                }
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex);
            }
        }

        #endregion

        #region Navigation toolbar

        /// <summary>
        /// Flies the camera to the easting, northing and height typed in the toolbar fields. These
        /// are parsed with the invariant culture, so "1234.5" works but "1234,5" does not.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]

        private void OnJumpBtnClick(object sender, EventArgs e)

        {
            try
            {
                double snappedX = Convert.ToDouble(_barTextEasting.EditValue, CultureInfo.InvariantCulture);
                double snappedY = Convert.ToDouble(_barTextNorthing.EditValue, CultureInfo.InvariantCulture);
                double snappedZ = Convert.ToDouble(_barTextHeight.EditValue, CultureInfo.InvariantCulture);

                // Exit panoramas if neccesary
                
                if (AlvoZoNET.GetCurrentPanoramaImageIndex() >= 0)
                {
                    AlvoZoNET.ExitPanoramaMode();
                }

                AlvoZoNET.NavigateToPosition(snappedX, snappedY, snappedZ, 3000);
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex, false);
            }
        }

        /// <summary>
        /// Lets the user paste a full coordinate into one location field. If the text gives three
        /// values (position) or six (position plus rotation), the first three are shown in a
        /// confirm dialog and, on Yes, written to the three fields and jumped to.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]

        private void OnStripLocationTextChanged(object sender, EventArgs e)

        {
            // Set to false while this handler writes the fields itself, so those writes do not run
            // the handler again.
            if (_bUserLocationTextInput == false)
            {
                return;
            }

            decimal[] xyz = null;
            DevExpress.XtraBars.BarEditItem editItem = (DevExpress.XtraBars.BarEditItem)sender;

            if (editItem.EditValue != null)
            {
                StringTools.GetDecimals(Convert.ToString(editItem.EditValue).Replace(Resources.strBlank, ""), out xyz); // remove spaces for grouped tags
            }

            if (xyz != null)
            {
                if (xyz.Length == 3 || xyz.Length == 6)
                {
                    // Values are shown with two decimals, for example 1000.5 becomes "1000.50"; a
                    // zero height is shown as "0" instead.
                    string strX = xyz[0].ToString("F2", CultureInfo.InvariantCulture);
                    string strY = xyz[1].ToString("F2", CultureInfo.InvariantCulture);
                    string strZ = xyz[2].ToString("F2", CultureInfo.InvariantCulture);
                    if (xyz[2] == 0)
                    {
                        strZ = "0"; // eliminate new line 0
                    }

                    // rotation: xyz[3] xyz[4] xyz[5]

                    string strText = _barLblEasting.Caption + "        " + strX + Environment.NewLine
                                   + _barLblNorthing.Caption + "  " + strY + Environment.NewLine
                                   + _barLblHeight.Caption + "           " + strZ;

                    // Cleared before the dialog and the field writes and set again at the end; an
                    // exception in between would leave the flag false.
                    _bUserLocationTextInput = false;

                    if (TemplateMessageBox.ShowDialog(this, _barBtnJump.Caption, strText, SystemIcons.Question, MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        _barTextEasting.EditValue = strX;
                        _barTextNorthing.EditValue = strY;
                        _barTextHeight.EditValue = strZ;
                        OnJumpBtnClick(_barBtnJump, e);
                    }
                    else
                    {
                        // On No, the edited field keeps only the X value, so the pasted text does
                        // not stay in a single field.
                        editItem.EditValue = strX;
                    }

                    _bUserLocationTextInput = true;
                }
            }
        }

        /// <summary>
        /// Copies the three location fields to the clipboard as "x; y; z" in invariant format, for
        /// example "1000.5; 2000; 12.25".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]

        private void OnCopyLocationBtnClick(object sender, EventArgs e)

        {
            try
            {
                int nRetry = 3;
                double snappedX = Convert.ToDouble(_barTextEasting.EditValue, CultureInfo.InvariantCulture);
                double snappedY = Convert.ToDouble(_barTextNorthing.EditValue, CultureInfo.InvariantCulture);
                double snappedZ = Convert.ToDouble(_barTextHeight.EditValue, CultureInfo.InvariantCulture);
                string strText = snappedX.ToString(CultureInfo.InvariantCulture) + "; " + snappedY.ToString(CultureInfo.InvariantCulture) + "; " + snappedZ.ToString(CultureInfo.InvariantCulture);

                // The clipboard is tried up to three times; after the third failure the exception
                // is rethrown to the outer handler, which logs it and shows it.
                while (true)
                {
                    try
                    {
                        Clipboard.SetText(strText);
                        TemplateMessageBox.ShowDialog(this, Resources.strSuccess, Resources.strLocationCopied);
                        break;
                    }
                    catch (Exception)
                    {
                        if (nRetry == 1)
                        {
                            Thread.Sleep(50);
                        }
                        nRetry -= 1;
                        if (nRetry == 0)
                        {
                            throw;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex);
            }
        }

        #endregion

        #region Camera Control Bar

        /// <summary>
        /// Applies the clicked camera toolbar button: projection mode, the camera-controls overlay,
        /// or the frustum HUD. Afterwards the settings state of the UI is refreshed, even for an
        /// item that matches none of the branches.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]

        private void OnCameraToolbarBtnClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)

        {
            try
            {
                // Camera mode

                if (e.Item == _barBtnCameraPerspective)
                {
                    // Perspective is the only projection set without first leaving panorama mode.
                    AlvoZoNET.SetMode(AlvoZoNET.CS_CAMERA_PROJECTION_MODE, AlvoZoNET.PM_PERSPECTIVE);
                }
                else if (e.Item == _barBtnCameraBird)
                {
                    // Exit panoramas if neccesary

                    if (AlvoZoNET.GetCurrentPanoramaImageIndex() >= 0)
                    {
                        AlvoZoNET.ExitPanoramaMode();
                    }

                    AlvoZoNET.SetMode(AlvoZoNET.CS_CAMERA_PROJECTION_MODE, AlvoZoNET.PM_ORTHO_BIRD);
                }
                else if (e.Item == _barBtnCameraOrtho)
                {
                    // Exit panoramas if neccesary

                    if (AlvoZoNET.GetCurrentPanoramaImageIndex() >= 0)
                    {
                        AlvoZoNET.ExitPanoramaMode();
                    }

                    AlvoZoNET.SetMode(AlvoZoNET.CS_CAMERA_PROJECTION_MODE, AlvoZoNET.PM_ORTHO_CAD);
                }

                // Camera controls

                else if (e.Item == _barBtnControls)
                {
                    // Flips the overlay on the embedded _ctrlCalleTo control; the engine is not
                    // called for this.
                    _ctrlCalleTo.CameraControlsVisible = !_ctrlCalleTo.CameraControlsVisible;
                }

                // Camera frustum

                else if (e.Item == _barBtnFrustum)
                {
                    // IsVisible returns 1 when shown; any other value counts as hidden, so the
                    // flag is set to 1.
                    AlvoZoNET.SetVisible(AlvoZoNET.CS_HUD_FRUSTUM_VISIBLE, (AlvoZoNET.IsVisible(AlvoZoNET.CS_HUD_FRUSTUM_VISIBLE) == 1) ? 0 : 1);
                }

                UpdateUi(bUpdateSettingsState: true, bUpdateToolState: false);
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex);
            }
        }

        #endregion

        #region Camera Range Trackbar

        /// <summary>
        /// Sends the trackbar's new value to the engine as the camera's range of sight,
        /// unconverted, and raises the settings-changed event. _bUpdating is shared with the zoom
        /// trackbar; while it is set, changes are ignored, and finally always clears it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]

        private void OnCameraRangeTrackbarChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)

        {
            if (_bUpdating)
            {
                return;
            }

            _bUpdating = true;
            try
            {
                AlvoZoNET.SetFactor(AlvoZoNET.CS_CAMERA_RANGE_OF_SIGHT, Convert.ToSingle(e.NewValue));
                AlvoZoNET.FireSettingsChangedEvent();

                return;
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex);

                return;
            }
            finally
            {
                _bUpdating = false;
            }
        }

        #endregion

        #region Camera Zoom Trackbar

        /// <summary>
        /// Sets the zoom back to π/4 (about 0.785) and moves the zoom trackbar to match. The
        /// trackbar works in hundredths, so it shows Convert.ToInt32(78.54) = 79.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]

        private void OnResetCameraBtnClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)

        {
            try
            {
                AlvoZoNET.SetFactor(AlvoZoNET.CS_CAMERA_ZOOM, Convert.ToSingle(Math.PI / 4));

                _barTrackCameraZoom.EditValue = Convert.ToInt32((AlvoZoNET.GetFactor(AlvoZoNET.CS_CAMERA_ZOOM) * 100.0f));

                AlvoZoNET.FireSettingsChangedEvent();
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex);
            }
        }

        /// <summary>
        /// The trackbar position is divided by 100 to get the zoom factor, so position 79 gives
        /// 0.79. Under the shared _bUpdating guard, a change is ignored while another trackbar
        /// update is still running.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]

        private void OnCameraZoomTrackbarChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)

        {
            if (_bUpdating)
            {
                return;
            }

            _bUpdating = true;
            try
            {
                float fZoom = Convert.ToSingle(e.NewValue) / 100.0f;
                AlvoZoNET.SetFactor(AlvoZoNET.CS_CAMERA_ZOOM, fZoom);
                AlvoZoNET.FireSettingsChangedEvent();
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex);
            }
            finally
            {
                _bUpdating = false;
            }
        }

        #endregion

        #endregion
    }
}
