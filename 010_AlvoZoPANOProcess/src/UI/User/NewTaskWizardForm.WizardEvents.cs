/*
 * Event handlers for the new-task wizard: they add input sources from files or folders, hold back
 * page changes while a background preparsing thread runs, validate the SRID, input and output
 * pages, and build the conversion when Finish is clicked. Arriving on the preparsing page builds a
 * Conversion in a temp directory and starts a worker thread that initializes it. The
 * _threadPreparsing field is the state these handlers share: it is non-null while that thread
 * runs, and PreparsingMethod clears it before reporting through OnPreparsingFinished. Cancel
 * aborts the thread and drops the conversion; Finish rebuilds the conversion to write into the
 * chosen output directory.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Card;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraWizard;
using DotSpatial.Projections;
using GeoAPI.Geometries;
using log4net;
using NetTopologySuite.Geometries;
using NetTopologySuite.IO;
using AlvoZo.PANOProcess.Pointcloud;
using AlvoZo.PANOProcess.Mesh;
using AlvoZo.PANOProcess.Properties;
using AlvoZo.PANOProcess.Utils;
using Shared.Classes;
using Shared.Formats.Pointcloud;
using Shared.Geo.Common;
using Shared.LicenseClient.Client;
using Shared.Core;
using Shared.UI.Forms;

namespace AlvoZo.PANOProcess.UI.User
{
  /// <summary>
  /// Defines and creates a new conversion task.
  /// </summary>
  public partial class NewTaskWizardForm : TemplateDialogForm
  {
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnAddFileBtnClick(object sender, ItemClickEventArgs e)
    {
        OpenFileDialog dlg = new OpenFileDialog();
        // The link's Data string (the source kind that the add button set) picks the file filter
        // and the kind of source added; any other value leaves the dialog without a filter.
        String strFilterType=e.Link.Data.ToString();
        // Point cloud is the default: the "Pointcloud" case only sets a filter, and an unmatched
        // value still adds a point source.
        Action<string> addSource = AddPointInputSource;
        switch(strFilterType)
        {
          case "Object Mesh":
            dlg.Filter = Resources.strMeshInputFileFilter;
            addSource = AddMeshInputSource;
            break;
          case "Pointcloud":
            dlg.Filter = Resources.strCloudInputFileFilter;
            break;
          case "Terrain Surface Mesh":
            dlg.Filter = Resources.strTerrainInputFileFilter;
            addSource = AddTerrainInputSource;
            break;
        }
        // A source is added only when the dialog is confirmed with OK, and only the single
        // FileName is passed on.
        if (dlg.ShowDialog(this) == DialogResult.OK)
            addSource(dlg.FileName);
    }/* OnAddFileBtnClick */

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnAddDirectoryBtnClick(object sender, ItemClickEventArgs e)
    {
        // The link's Data string (the source kind that the add button set) picks the kind of source added.
        FolderSelectDialog dlg = new FolderSelectDialog();
        // With no filter step, "Pointcloud" and any unmatched value both fall through to the point
        // source default.
        Action<string> addSource = AddPointInputSource;
        switch(e.Link.Data.ToString())
        {
          case "Object Mesh":
            addSource = AddMeshInputSource;
            break;
          case "Terrain Surface Mesh":
            addSource = AddTerrainInputSource;
            break;
        }
        // The selected folder path is handed to the chosen add method only when the dialog returns
        // OK.
        if (dlg.ShowDialog(this) == DialogResult.OK)
            addSource(dlg.SelectedPath);
    }/* OnAddDirectoryBtnClick */

    /// <summary>
    /// Occurs when a wizard page is changing but not yet changed.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnWizardSelectedPageChanging(Object sender, WizardPageChangingEventArgs e)
    {
        try
        {
            // While the preparsing thread is running the field is non-null, so every page change
            // is refused until PreparsingMethod clears it.
            e.Cancel = (_threadPreparsing != null);

            if (!e.Cancel)
            {
                // Here e.Page is the page about to be shown. Stepping back onto the preparsing
                // page is redirected to the SRID page, so moving backward never re-enters the page
                // whose arrival starts a new preparsing run.
                if (e.Page == this._pagePreparsing && e.Direction == Direction.Backward)
                    e.Page = this._pageSrid;
            }
        }
        catch (Exception ex)
        {
            // Errors are logged and shown in a message box instead of propagating into the wizard
            // control.
            LogManager.GetLogger(GetType()).Error(ex.Message, ex);
            TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
        }
    }/* OnWizardSelectedPageChanging */

    /// <summary>
    /// Occurs when a new wizard page appears.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnWizardSelectedPageChanged(Object sender, WizardPageChangedEventArgs e)
    {
        try
        {
            // All preparsing setup happens only when the preparsing page becomes the selected
            // page.
            if (e.Page==_pagePreparsing)
            {
                // Clears the result
                _cvPreparsingResults.BeginUpdate();
                // The data source is cleared between BeginUpdate and EndUpdate, so results from an
                // earlier run are not shown and the card view redraws once.
                _gridPreparsingResults.DataSource = null;
                _cvPreparsingResults.EndUpdate();

                // Builds the temp directory
                String strTempDirectory = Path.Combine(_strTempDirectory, "Conversion");
                // Any Conversion folder left by an earlier preparsing run is deleted first, so old
                // output does not mix with the new run.
                if (Directory.Exists(strTempDirectory))
                    CoreTools.SaveDeleteDirectory(strTempDirectory, true, false, false);

                _conversion = new Conversion();
                var listPointInputSources = CollectPointInputSources();
                // point cloud converter
                if ((listPointInputSources.Count) > 0)
                {
                    // The preparsing converter writes into the temp directory and has no region
                    // filter. MaxBoxSize is the spinner value divided by 100 (for example 250
                    // gives 2.5f), or 0 when optimization is off.
                    var converterCloud =
                           new PointcloudConverter(this, listPointInputSources, strTempDirectory)
                               {
                                   InputSrid =
                                       Convert.ToInt32(_comboInputSrid.EditValue),
                                   OutputSrid =
                                       Convert.ToInt32(_comboOutputSrid.EditValue),
                                   InputRegion = null,
                                   MaxBoxSize = _checkOptimize.Checked
                                                    ? Convert.ToSingle(_udOptimizeBoxSize.Value)
                                                                       / 100f
                                                    : 0f,
                                   ReTileAfterOptimize = _checkOptimize.Checked,
                                   UseFilesDb = _radioLocal.Checked
                               };
                    // Only the point cloud task goes into the conversion that the worker thread
                    // initializes.
                    _conversion.Tasks.Add(new PointcloudConversionTask(this, converterCloud));
                }

                // mesh converter
                var listMeshInputSources = CollectMeshInputSources();
                if ((listMeshInputSources.Count) > 0)
                {
                    var converterMesh =
                           new MeshConverter(this, listMeshInputSources, strTempDirectory);
                }

                // The field is assigned before Start, so the thread's finally block always clears
                // a field that is already set.
                _pbPreparsing.Enabled = true;
                _threadPreparsing = new Thread(this.PreparsingMethod);
                _threadPreparsing.Start();
            }
        }
        catch (Exception ex)
        {
            LogManager.GetLogger(GetType()).Error(ex.Message, ex);
            TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
        }
    }/* OnWizardSelectedPageChanged */

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnWizardPageValidating(Object sender, WizardPageValidatingEventArgs e)
    {
        try
        {
            // Validity starts false while preparsing runs. The SRID, input and output checks below
            // assign e.Valid again for their own pages.
            e.Valid = (_threadPreparsing == null);

            // Page checks apply only when moving forward. Moving backward keeps the thread-based
            // result above.
            if (e.Direction == Direction.Forward)
            {
                if (sender == this._pageSrid)
                {
                    try
                    {
                        // Both SRID combos must hold text before their values are parsed.
                        e.Valid = !String.IsNullOrEmpty(_comboInputSrid.Text)
                                  && !String.IsNullOrEmpty(_comboOutputSrid.Text);
                        if (e.Valid)
                        {
                            Int32 nInputSRID = Convert.ToInt32(_comboInputSrid.EditValue);
                            Int32 nOutputSRID = Convert.ToInt32(_comboOutputSrid.EditValue);

                            // Each SRID must resolve to a projection. A null result throws, and so
                            // does a failed Convert.ToInt32; both end in the catch below, which
                            // reports an invalid coordinate system.
                            ProjectionInfo projectionInfo =
                                CoordinateConverter.ResolveProjectionInfo(nInputSRID);
                            if (projectionInfo == null)
                                throw new Exception();

                            projectionInfo =
                                CoordinateConverter.ResolveProjectionInfo(nOutputSRID);
                            if (projectionInfo == null)
                                throw new Exception();
                        }
                        else
                            e.ErrorText = Resources.strSridMissing;
                    }
                    catch (Exception)
                    {
                      // Breaks into the debugger only when one is attached; the user then sees the
                      // validation error text.
                      if (Debugger.IsAttached) Debugger.Break();
                        e.Valid = false;
                        e.ErrorText = Resources.strInvalidCoordinateSystem;
                    }
                }

                if (sender == this._pageInput)
                {
                    // The input page passes only when the sources grid has at least one row.
                    e.Valid = _gvSources.RowCount > 0;
                    if (!e.Valid)
                        e.ErrorText = Resources.strInputPathMissing;
                }

                if (sender == this._pageOutput)
                {
                    e.Valid = !String.IsNullOrEmpty(_textOutput.Text);
                    if (!e.Valid)
                        e.ErrorText = Resources.strOutputPathMissing;
                    else
                    {
                        // The SRID combo and storage radios are unlocked first, so a lock set for
                        // an earlier output path is undone when the path changes.
                        _comboOutputSrid.Enabled = true;
                        _radioLocal.Enabled = _radioStreaming.Enabled = true;
                        // A Conversion folder already in the output path means earlier output
                        // exists; its metadata then decides the output SRID and the storage mode.
                        String strCheckPath = Path.Combine(_textOutput.Text, "Conversion");
                        if (Directory.Exists(strCheckPath))
                        {
                            String strOutputPath = Path.Combine(strCheckPath, "Surface1.ccf3");
                            String strTempPath = Path.Combine(strCheckPath, "Data.zip");
                            // A Data.zip means streaming output. It is extracted to the temp
                            // directory and Surface1.ccf3 is read from there. If the extracted
                            // file is missing, the path stays under Conversion and neither radio
                            // changes. Without the zip, local storage is selected.
                            if (File.Exists(strTempPath))
                            {
                                CompressionHelper.Extract(strTempPath, _strTempDirectory, "none");
                                String strTmp = Path.Combine(_strTempDirectory, "Surface1.ccf3");
                                if (File.Exists(strTmp))
                                {
                                    strOutputPath = strTmp;
                                    _radioStreaming.Checked = true;
                                }
                            }
                            else
                                _radioLocal.Checked = true;

                            // When the existing metadata file can be read, the output SRID is set
                            // to the one stored in it and locked, and the storage radios are
                            // disabled, so the new task matches the existing output.
                            if (CoreTools.TestFileAccess(strOutputPath, false))
                            {
                                PointCloudMetaData oPoints = new PointCloudMetaData();
                                oPoints.Load(strOutputPath);
                                _comboOutputSrid.SelectedItem = oPoints.SRID.ToString();
                                _comboOutputSrid.Enabled = false;
                                _radioLocal.Enabled = _radioStreaming.Enabled = false;
                            }
                        }
                    }
                }
            }
        }
        catch (Exception ex)
        {
            LogManager.GetLogger(GetType()).Error(ex.Message, ex);
            TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
        }
    }/* OnWizardPageValidating */

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnWizardCancelBtnClick(object sender, CancelEventArgs e)
    {
        try
        {
            if (_threadPreparsing != null)
            {
                try
                {
                    // Any exception from aborting the thread is swallowed, apart from a debugger
                    // break, so cancelling always goes on.
                    _threadPreparsing.Abort();
                }
                catch (Exception)
                {
                  if (Debugger.IsAttached) Debugger.Break();
                }
            }
        }
        catch (Exception ex)
        {
            LogManager.GetLogger(GetType()).Error(ex.Message, ex);
            TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
        }
        finally
        {
            // The conversion is dropped whether or not an error occurred, and the form closes even
            // after an error dialog.
            _conversion = null;
        }

        Close();
    }/* OnWizardCancelBtnClick */

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnWizardFinishBtnClick(object sender, CancelEventArgs e)
    {
        try
        {
            // The path compatibility check applies only to local storage. A failing path cancels
            // Finish and keeps the wizard open.
            if (_radioLocal.Checked)
            {
                if (PathHelper.CheckPathForCompatibilityIssues(_textOutput.Text))
                {
                    TemplateMessageBox.ShowDialog(this, Resources.strWarning, Resources
                                                                                  .strIncompatiblePathWarning,
                                                  SystemIcons.Warning, MessageBoxButtons.OK);
                    e.Cancel = true;
                    return;
                }
            }

            // Builds the conversion
            String strOutputDirectory = _textOutput.Text;
            // A new Conversion is built for the real run. Unlike preparsing, it writes into the
            // output directory, is owned by ParentForm and uses the region filter bounds.
            _conversion = new Conversion();
            var listPointInputSources = CollectPointInputSources();
            // point cloud converter
            if ((listPointInputSources.Count) > 0)
            {
                _converterCloud =
                    new PointcloudConverter(this.ParentForm,
                                            listPointInputSources,
                                            strOutputDirectory)
                        {
                            InputSrid =
                                Convert.ToInt32(_comboInputSrid.EditValue),
                            OutputSrid =
                                Convert.ToInt32(_comboOutputSrid.EditValue),
                            InputRegion = this._geomFilterBounds,
                            MaxBoxSize = _checkOptimize.Checked
                                             ? Convert.ToSingle(_udOptimizeBoxSize.Value)
                                                                / 100f
                                             : 0f,
                            ReTileAfterOptimize = _checkOptimize.Checked,
                            UseFilesDb = _radioLocal.Checked
                        };
                // With no valid license the output expires seven days from now, and during
                // evaluation it expires at the end of the evaluation period. A full license leaves
                // ExpirationDate unset.
                if(!Program.LicenseClient.CheckLicenseStatus(false))
                  _converterCloud.ExpirationDate = DateTime.Now + new TimeSpan(7, 0, 0, 0);
                else if(Program.LicenseClient.IsEvaluating())
                  _converterCloud.ExpirationDate = Program.LicenseClient.GetEvaluationPeriodEnd();
                _conversion.Tasks.Add(
                    new PointcloudConversionTask(this.ParentForm, _converterCloud));
            }

            // mesh converter
            var listMeshInputSources = CollectMeshInputSources();
            if ((listMeshInputSources.Count) > 0)
            {
                // The mesh converter is kept in a field; it is not added to the conversion's task
                // list.
                _converterMesh =
                    new MeshConverter(this.ParentForm, listMeshInputSources,
                                      strOutputDirectory);
            }
        }
        catch (Exception ex)
        {
            // After an error e.Cancel is left unchanged, so the wizard's Finish goes ahead once
            // the message box closes.
            LogManager.GetLogger(GetType()).Error(ex.Message, ex);
            TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
        }
    }/* OnWizardFinishBtnClick */

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void PreparsingMethod()
    {
        // Stays null on success; otherwise it carries the initialization error to
        // OnPreparsingFinished.
        Exception err = null;
        try
        {
            _conversion.DoInitialize();
            // There is a fixed four-second pause after initialization before the result is
            // reported.
            Thread.Sleep(4000);
        }
        catch (Exception ex)
        {
          if (Debugger.IsAttached) Debugger.Break();
            err = ex;
        }
        finally
        {
            // The field is cleared in finally, so page changes are unblocked even when
            // initialization throws, and this happens before the callback runs.
            _threadPreparsing = null;
        }

        // Called on the worker thread, not on the UI thread, with the error or null.
        OnPreparsingFinished(err);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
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
