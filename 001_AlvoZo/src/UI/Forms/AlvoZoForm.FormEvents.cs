/*
 * Runs the main form's shutdown, startup, drag-and-drop and update-notification handlers. On
 * closing, the current project is closed (a refusal cancels the close) and the native application
 * state is copied into the project. The model is then closed and the project saved. Window
 * geometry, viewer settings and bar layout are persisted last, after the recent-file menus are
 * stripped back to their placeholder labels. Dropped files are opened by extension, and each open
 * first closes the current project. Update responses are moved onto the UI thread and can end in
 * the form closing itself.
 */
#region using

using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Customization;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraBars.Docking2010.Views;
using DevExpress.XtraBars.Docking2010.Views.Tabbed;
using DevExpress.XtraBars.ViewInfo;
using DevExpress.XtraEditors;
using log4net;
using AlvoZo.NET;
using AlvoZo.UI.Controls;
using AlvoZo.UI.Tools;
using AlvoZo.Utils;
using AlvoZo.XML;
using AlvoZo.XML.Applications;
using Shared.Assembly;
using Shared.Core;
using Shared.Geo.Common;
using Shared.UI;
using Shared.UI.Forms;
using Shared.UpdateClient;
using Shared.UpdateClient.Forms;
using Shared.UpdateClient.XML;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows.Forms;

using IO = global::Shared.Formats.Files;
using Res = AlvoZo.Properties.Resources;
using Set = AlvoZo.Properties.Settings;

#endregion

namespace AlvoZo.UI.Forms
{
    #region Classes

    public partial class AlvoZoForm : XtraForm, IUpdateListener
    {
        #region Methods

        #region Event handling

        /// <summary>
        /// Each shutdown stage has its own try block, so a failure only breaks into an attached
        /// debugger and the later stages still run. Only a false return from CloseProject cancels
        /// the close.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnFormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.IsDesignMode()) return;

            try
            {
                // A default project skips both CloseProject and the license shutdown. For any
                // other project, a refused close sets e.Cancel and returns before anything is
                // saved.
                if (!TemplateToolControl.Project.IsDefault)
                {
                    if (!CloseProject())
                    {
                        e.Cancel = true;
                        return;
                    }

                    Program.LicenseClient.ShutDown();
                    Application.DoEvents();
                }
            }
            catch (Exception)
            {
                if (Debugger.IsAttached) Debugger.Break();
            }

            try
            {
                // The native call is given the builder's capacity of 16384 as its limit. The
                // resulting string is put on the project here, ahead of the ProjectHelper.Save
                // step further down.
                StringBuilder sb = new StringBuilder(16384);
                AlvoZoNET.GetApplicationState(sb, sb.Capacity);
                TemplateToolControl.Project.CalleToContext = sb.ToString();
            }
            catch (Exception)
            {
                if (Debugger.IsAttached) Debugger.Break();
            }

            try
            {
                // The application state above is read before the model is closed here.
                AlvoZoNET.CloseModel();
                Application.DoEvents();
            }
            catch (Exception)
            {
                if (Debugger.IsAttached) Debugger.Break();
            }

            try
            {
                ProjectHelper.Save(TemplateToolControl.Project, _listTools, false);
                Application.DoEvents();
            }
            catch (Exception)
            {
                if (Debugger.IsAttached) Debugger.Break();
            }

            try
            {
                // In the normal state, Location and Size are the live bounds. When the window is
                // maximized or minimized, RestoreBounds holds its normal-state rectangle, so a
                // maximized window saves its pre-maximize position and size rather than the
                // full-screen one.
                if (WindowState == FormWindowState.Normal)
                {
                    Set.Default.WindowLocation = Location;
                    Set.Default.WindowSize = Size;
                }
                else
                {
                    Set.Default.WindowLocation = new Point(RestoreBounds.Left, RestoreBounds.Top);
                    Set.Default.WindowSize = RestoreBounds.Size;
                }

                Set.Default.DockLayoutVersion = _mgrDock.LayoutVersion;
                Set.Default.WindowState = this.WindowState;
                Set.Default.Save();

                var settings = AlvoZoSettings.GetInstance();
                settings.ShowAddressInformation = _ctrlCalleTo.AddressInfo.Visible;
                settings.ShowCameraControls = _ctrlCalleTo.CameraControlsVisible;
                settings.Save();

                try
                {
                    // Both managers stay in update mode while items are removed. The finally block
                    // ends the updates in reverse order even if a removal throws.
                    _mgrBar.BeginUpdate(); _mgrDock.BeginUpdate();

                    // The links are copied into a list first, so removing items from the manager
                    // does not change the collection being enumerated.
                    var links = new List<BarItemLink>();
                    foreach (BarItemLink link in _barMenuRecentModels.ItemLinks) links.Add(link);
                    foreach (var link in links)
                    {
                        // The "no model" label link is kept and made visible. Every other
                        // recent-model item is removed from the bar manager before the layout is
                        // saved below.
                        if (link.Item == _barLblNoModel) link.Visible = true;
                        else _mgrBar.Items.Remove(link.Item);
                    }

                    links = new List<BarItemLink>();
                    foreach (BarItemLink link in _barMenuRecentProjects.ItemLinks) links.Add(link);
                    foreach (var link in links)
                    {
                        // Unlike the models loop, this one skips null links and links without an
                        // item.
                        if (link?.Item != null)
                        {
                            if (link.Item == _barLblNoProject) link.Visible = true;
                            else _mgrBar.Items.Remove(link.Item);
                        }
                    }
                }
                finally
                {
                    _mgrDock.EndUpdate(); _mgrBar.EndUpdate();
                }

                // When _bDockStatesReset is set, the bar layout file is not written, so the file
                // on disk is left as it was.
                if (!_bDockStatesReset)
                {
                    _mgrBar.SaveLayoutToXml(PathHelper.BarLayoutFilename);
                    try
                    {
                        // Access and permission failures only break into the debugger, because the
                        // layout has already been written by this point.
                        CoreTools.TestFileAccess(PathHelper.BarLayoutFilename, false);
                        CoreTools.SetFullFilePermissions(PathHelper.BarLayoutFilename);
                    }
                    catch (Exception)
                    {
                        if (Debugger.IsAttached) Debugger.Break();
                    }
                }
            }
            catch (Exception exc)
            {
                // An exception anywhere in this settings-and-layout stage is logged, and the rest
                // of the stage is skipped.
                LogManager.GetLogger(GetType()).Error(exc.Message, exc);
                if (Debugger.IsAttached) Debugger.Break();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnFormShown(object sender, EventArgs e)
        {
            if (this.IsDesignMode()) return;

            try
            {
                // Initialization of the viewer control waits until the form is shown. A failure is
                // logged and shown in an error dialog instead of propagating.
                _ctrlCalleTo.Initialize();
            }
            catch (Exception exc)
            {
                LogManager.GetLogger(GetType()).Error(exc.Message, exc);
                TemplateMessageBox.ShowDialog(this, Res.strError, exc, true);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnDragEnter(object sender, DragEventArgs e)
        {
            try
            {
                // Only the first dropped path is examined. The effect is Link only when the native
                // layer is initialized, the start control is not updating, and the extension
                // matches. Every other path, including a caught exception, ends at None below.
                if (AlvoZoNET.IsInitialized && !_ctrlStart.IsUpdating)
                {
                    if (e.Data.GetDataPresent(DataFormats.FileDrop))
                    {
                        var droppedFiles = (Array)e.Data.GetData(DataFormats.FileDrop);
                        if (droppedFiles != null && droppedFiles.Length > 0)
                        {
                            string path = droppedFiles.GetValue(0).ToString();
                            // The match ignores case, so an upper-case extension is accepted as
                            // well.
                            if (path.EndsWith(IO::Path.FileExtensionTextures, StringComparison.InvariantCultureIgnoreCase) ||
                                path.EndsWith(IO::Path.FileExtensionModelsDae, StringComparison.InvariantCultureIgnoreCase) ||
                                path.EndsWith(IO::Path.FileExtensionProjects, StringComparison.InvariantCultureIgnoreCase))
                            {
                                e.Effect = DragDropEffects.Link;
                                return;
                            }
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                LogManager.GetLogger(GetType()).Error(exc.Message, exc);
                TemplateMessageBox.ShowDialog(this, Res.strError, exc, true);
            }

            e.Effect = DragDropEffects.None;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnDragDrop(object sender, DragEventArgs e)
        {
            try
            {
                // These are the same gating conditions as OnDragEnter.
                if (AlvoZoNET.IsInitialized && !_ctrlStart.IsUpdating)
                {
                    if (e.Data.GetDataPresent(DataFormats.FileDrop))
                    {
                        var droppedFiles = (Array)e.Data.GetData(DataFormats.FileDrop);
                        string path = droppedFiles.GetValue(0).ToString();
                        if (path.ToLower().EndsWith(IO::Path.FileExtensionTextures, StringComparison.InvariantCultureIgnoreCase) ||
                            path.ToLower().EndsWith(IO::Path.FileExtensionModelsDae, StringComparison.InvariantCultureIgnoreCase))
                        {
                            // Texture and DAE files go to LoadModelAsync with empty vectors and
                            // -1, and project files go to LoadProject. Either load happens only if
                            // CloseProject returns true.
                            if (CloseProject()) LoadModelAsync(path, GeoVector3.Empty, GeoVector3.Empty, -1, false);
                        }
                        else if (path.ToLower().EndsWith(IO::Path.FileExtensionProjects, StringComparison.InvariantCultureIgnoreCase))
                        {
                            if (CloseProject()) LoadProject(path);
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                LogManager.GetLogger(GetType()).Error(exc.Message, exc);
                TemplateMessageBox.ShowDialog(this, Res.strError, exc, true);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnDockToolVisibilityChanged(object sender, VisibilityChangedEventArgs e)
        {
            // Any change in a docked tool panel's visibility refreshes the UI through
            // UpdateUi(false, true).
            UpdateUi(false, true);
        }

        #endregion

        #region UpdateClient

        /// <summary>
        /// Failed update requests are silently ignored.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void OnUpdateRequestFailed(Exception e)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void OnUpdateRequestSucceeded(CompactUpdateResponse response)
        {
            // A null response is dropped without showing anything.
            if (response == null) return;

            if (InvokeRequired)
            {
                // The callback can arrive on a worker thread. BeginInvoke queues this same method
                // on the UI thread, where InvokeRequired is false and the dialog can be shown.
                BeginInvoke(new MethodInvoker(() => OnUpdateRequestSucceeded(response)));
                return;
            }

            try
            {
                var asm = System.Reflection.Assembly.GetEntryAssembly();
                // The dialog title is the product name read from the entry assembly.
                string title = Paths.GetAssemblyProduct(asm);

                var dlg = new UpdateForm(false, response, title, false, true, false);
                dlg.ShowDialog(this);
                // A non-empty TerminationRequester means the dialog wants the application to exit.
                // The requester is handed to Program only after the project closes, and Close then
                // runs OnFormClosing.
                if (!string.IsNullOrEmpty(dlg.TerminationRequester))
                {
                    if (CloseProject())
                    {
                        Program.TerminationRequester = dlg.TerminationRequester;
                        Close();
                    }
                }
            }
            catch (Exception exc)
            {
                LogManager.GetLogger(GetType()).Error(exc.Message, exc);
                TemplateMessageBox.ShowDialog(this, Res.strError, exc, true);
            }
        }

        #endregion

        #region Disposing

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            // The designer container is disposed only on an explicit dispose, not during
            // finalization, and only when it was created.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #endregion
    }

    #endregion
}
