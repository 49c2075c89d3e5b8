/*
 * Shows the routes of one project directory, built from its panorama and point-cloud metadata
 * files, checks them for problems, and lets the user rename, move, delete and compact routes.
 * RefreshUi queues work on the Worker. There, Reload rebuilds the shared route and diagnostic
 * lists and can probe every expected file on disk, and then the UI thread refreshes the grids and
 * labels. Editing actions go through ProcessAsync, which locks the control, runs the action on the
 * worker, reports failures and ends with RefreshUi. Each edit loads the metadata afresh, checks it
 * against the RouteWrapper the user picked, backs up the file, saves it and rebuilds the project
 * CCF. The abort button and the worker share _bScanRun.
 */
namespace AlvoZo.PANOProcess.UI.BackOffice;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraLayout.Utils;
using global::Shared.Core;
using global::Shared.Core.Common;
using global::Shared.Core.Exceptions;
using global::Shared.Core.Interfaces;
using global::Shared.Formats.Panorama;
using global::Shared.Formats.Pointcloud;
using global::Shared.Formats.Utils;
using global::Shared.Sqlite.Database.FileDatabase;
using global::Shared.Sqlite.EntityFramework;
using global::Shared.UI;
using global::Shared.UI.Forms;
using AlvoZo.PANOProcess.Pointcloud.Reduction;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SQLite;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

public partial class RouteEditorModelControl : UserControl
{
    #region Private Vars

    /// <summary>
    /// Root directory of the project; every metadata path and route directory is combined under it.
    /// Only the string constructor sets it, so the parameterless constructor leaves it null.
    /// </summary>
    private readonly string _strProjectDir;
    /// <summary>
    /// Background queue that RefreshUi and ProcessAsync both hand their work to, so the slow file
    /// and metadata work runs off the UI thread.
    /// </summary>
    private readonly Worker _worker;
    /// <summary>
    /// Bound once as the routes grid data source. Reload clears and refills this same instance, so
    /// the binding never needs replacing; the grid shows new contents only after RefreshDataSource.
    /// Entries are sorted by RouteNr ascending.
    /// </summary>
    private readonly List<RouteWrapper> _lstRoutes;
    /// <summary>
    /// Bound once as the diagnostic grid data source. Reload replaces its contents in place, and
    /// RefreshUi uses its emptiness to show or hide the diagnostic group.
    /// </summary>
    private readonly List<DiagnosticWrapper> _lstDiagnostic;
    /// <summary>
    /// Phase name ("Panorama" or "Pointcloud") that Reload sets through BeginInvoke and clears
    /// afterwards; _pgReload_CustomDisplayText puts it in front of the progress text.
    /// </summary>
    private string _strPgText;
    /// <summary>
    /// Scan-run flag. Reload sets it true when a scan starts and the abort button sets it false.
    /// Reload reads it before each deep file check, so an abort skips the remaining deep checks
    /// while the route loop and progress bar still run to the end.
    /// </summary>
    private bool _bScanRun;

    #endregion
    
    #region Properties

    public string ProjectDir => _strProjectDir;

    /// <summary>
    /// Path of the panorama metadata file; whether this file exists decides if the project counts
    /// as having panoramas at all.
    /// </summary>
    private string PanoramaMeta => Path.Combine(ProjectDir, CoreConstants.nm_filePanorama, CoreConstants.nm_filePanoramaMeta);

    /// <summary>
    /// Path of the point-cloud metadata file, with the same existence rule as PanoramaMeta.
    /// </summary>
    private string PointcloudMeta => Path.Combine(ProjectDir, CoreConstants.nm_filePointcloud, CoreConstants.nm_filePointcloudMeta);

    #endregion
    
    #region Constructor

    /// <summary>
    /// Creates the controls, the worker that reloads the project and the lists the grids show.
    /// </summary>
    public RouteEditorModelControl()
    {
        InitializeComponent();
        _worker = new Worker();
        _lstRoutes = new List<RouteWrapper>();
        _lstDiagnostic = new List<DiagnosticWrapper>();
        // Both grids bind to the lists before any data exists; later refreshes only mutate these
        // lists and never reassign DataSource.
        _gridRoutes.DataSource = _lstRoutes;
        _gridDiagnostic.DataSource = _lstDiagnostic;
    }

    public RouteEditorModelControl(string strProjectDir) : this()
    {
        _strProjectDir = strProjectDir;
        // The root layout group caption shows which project this control is editing.
        _layGrp0.Text = _strProjectDir;
    }

    #endregion

    #region Event Handler

    private void RouteEditorModelControl_Load(object sender, EventArgs e)
    {
        // Both metadata groups start collapsed; RefreshUi decides later whether they are visible
        // at all.
        _layGrpPanorama.Expanded = false;
        _layGrpPoint.Expanded = false;
        RefreshUi();
    }

    #endregion
    
    /// <summary>
    /// Returns null when the panorama metadata file is absent, and callers treat null as "project
    /// has no panoramas". Errors while loading propagate to the caller.
    /// </summary>
    private PanoramaMetaData? LoadPanoramaMetadata()
    {
        var strPanoramaMeta = PanoramaMeta;
        if(CoreTools.IsFile(strPanoramaMeta))
        {
            var panoMeta = new PanoramaMetaData();
            panoMeta.Load(strPanoramaMeta);
            return panoMeta;
        }

        return null;
    }

    /// <summary>
    /// Returns null when the point-cloud metadata file is absent; otherwise loads it, letting any
    /// load error propagate.
    /// </summary>
    private PointCloudMetaData? LoadPointcloudMetadata()
    {
        var strPointcloudMeta = PointcloudMeta;
        if(CoreTools.IsFile(strPointcloudMeta))
        {
            var pointMeta = new PointCloudMetaData();
            pointMeta.Load(strPointcloudMeta);
            return pointMeta;
        }

        return null;
    }

    /// <summary>
    /// Can be called from the UI thread (buttons, Load) or from the worker (ProcessAsync's
    /// finally). Invoke marshals the button disabling to the UI thread in both cases before the
    /// reload is queued.
    /// </summary>
    public void RefreshUi(bool bDeepScan = false)
    {
        // Busy dialog.
        this.Invoke(() =>
        {
            _btnRefresh.Enabled = false;
            _btnDeepScan.Enabled = false;
        });

        // Load data.
        _worker.Enqueue(() =>
        {
            try
            {
                this.Invoke(() =>
                {
                    // The whole main group stays disabled while Reload mutates the shared lists,
                    // so no route action can run against a half-built list.
                    _layGrpMain.Enabled = false;
                });

                // Fills _lstRoutes and _lstDiagnostic on the worker thread; the grids learn about
                // the change only through the RefreshDataSource calls below.
                Reload(bDeepScan);

                // The metadata is loaded a second time here, separately from Reload's copy, just
                // to fill the labels.
                var panoMeta = LoadPanoramaMetadata();
                var pointMeta = LoadPointcloudMetadata();
                var bHasPanorama = panoMeta != null;
                var bHasPointcloud = pointMeta != null;

                this.Invoke(() =>
                {
                    if(panoMeta != null)
                    {
                        // Invariant culture keeps a dot as the decimal separator, so version 1.5
                        // shows as "1.5" on any system locale.
                        _lblPanoVersion.Text = panoMeta.LoadedMagicNumberDouble.ToString(CultureInfo.InvariantCulture);
                        _lblPanoSrid.Text = panoMeta.SRID.ToString();
                        _lblPanoUseRoutes.Text = panoMeta.UseRoutes.ToString();
                        _lblPanoTileSize.Text = panoMeta.TileSize.ToString();
                        _lblPanoOrigWidth.Text = panoMeta.OriginalWidth.ToString();
                    }

                    if(pointMeta != null)
                    {
                        _lblPointVersion.Text = pointMeta.LoadedMagicNumberDouble.ToString(CultureInfo.InvariantCulture);
                        _lblPointSrid.Text = pointMeta.SRID.ToString();
                        _lblPointUseRoutes.Text = pointMeta.UseRoutes.ToString();
                    }

                    // BeginUpdate/EndUpdate wrap the refresh so each grid repaints once after
                    // picking up the refilled list.
                    _gridRoutes.BeginUpdate();
                    _gridRoutes.RefreshDataSource();
                    _gridRoutes.EndUpdate();
                    _gridDiagnostic.BeginUpdate();
                    _gridDiagnostic.RefreshDataSource();
                    _gridDiagnostic.EndUpdate();

                    // A metadata group stays visible only when its file was found, so labels from
                    // a missing format are never shown.
                    _layGrpPanorama.Visibility = bHasPanorama ? LayoutVisibility.Always : LayoutVisibility.Never;
                    _layGrpPoint.Visibility = bHasPointcloud ? LayoutVisibility.Always : LayoutVisibility.Never;

                    // The diagnostic group appears and is expanded when there is at least one
                    // finding, and is hidden otherwise.
                    if(!_lstDiagnostic.IsEmpty())
                    {
                        _layGrpDiagnostic.Visibility = LayoutVisibility.Always;
                        _layGrpDiagnostic.Expanded = true;
                    }
                    else
                        _layGrpDiagnostic.Visibility = LayoutVisibility.Never;

                    // The cleanup button appears only when at least one route reports IsEmpty.
                    _layBtnRemoveEmptyRoutes.Visibility = _lstRoutes.Any(r => r.IsEmpty) ? LayoutVisibility.Always : LayoutVisibility.Never;
                });
            }
            catch(Exception ex)
            {
                // Any failure is reported through Handle; the finally block re-enables the buttons
                // and the main group in every case.
                ex.Handle(this);
            }
            finally
            {
                this.Invoke(() =>
                {
                    _btnRefresh.Enabled = true;
                    _btnDeepScan.Enabled = true;
                    _layGrpMain.Enabled = true;
                });
            }
        });
    }

    /// <summary>
    /// Builds a dictionary keyed by route number from panorama variant names, pictures, point-cloud
    /// variant names and squares, counting data per route and collecting diagnostics. With
    /// bDeepScan it also compares expected files against each route's stored files. It runs on the
    /// worker and touches controls only through BeginInvoke, which queues without waiting. The
    /// shared lists are replaced only at the very end.
    /// </summary>
    void Reload(bool bDeepScan = false)
    {
        try
        {
            // Busy dialog.
            this.BeginInvoke(() =>
            {
                _layGrpScan.Visibility = LayoutVisibility.Always;
                _bScanRun = true;
            });
            
            // Key is the route number; each wrapper collects panorama and point-cloud counts and
            // variant names for that number.
            var dictRoutes = new Dictionary<int, RouteWrapper>();
            var lstDiagnostic = new List<DiagnosticWrapper>();

            var panoMeta = LoadPanoramaMetadata();
            if(panoMeta != null)
            {
                // Any version other than 1.5 (tolerance float.Epsilon) adds an Info entry; for
                // example a loaded 1.4 gives a difference of 0.1 and is reported.
                if(Math.Abs(1.5 - panoMeta.LoadedMagicNumberDouble) > float.Epsilon)
                    lstDiagnostic.Add(new DiagnosticWrapper("Non-current panorama format", $"Panoramas are expected in version {1.5f.ToString(CultureInfo.InvariantCulture)}.", ELevel.Info, null));

                // dictRoutes is still empty here, so dictRoutes.Count equals the position in
                // VariantNames: names ["A","B"] become routes 0 and 1 with those panorama
                // variants.
                if(panoMeta.UseRoutes)
                {
                    if(panoMeta.VariantNames != null)
                        foreach(var strVariantName in panoMeta.VariantNames)
                            dictRoutes[dictRoutes.Count] = new RouteWrapper(dictRoutes.Count) { PanoVariant = strVariantName };
                }

                var tilesX = panoMeta.TilesX;
                var tilesY = panoMeta.TilesY;
                // Pictures also create wrappers for route numbers that have no variant name. A
                // negative count is lifted to zero before the first increment, so a route with
                // three pictures ends at 3.
                foreach(var picture in panoMeta._Pictures)
                {
                    var route = picture.RouteNr;

                    if(!dictRoutes.TryGetValue(route, out var wrapper))
                    {
                        wrapper = new RouteWrapper(route);
                        dictRoutes[route] = wrapper;
                    }

                    if(wrapper.PanoramaCount < 0)
                        wrapper.PanoramaCount = 0;
                    wrapper.PanoramaCount++;
                }

                // The progress range covers every route known after the panorama pass, and each
                // route in the loop below takes one step.
                this.BeginInvoke(() =>
                {
                    _pgReload.Properties.Step = 1;
                    _pgReload.Properties.Minimum = 0;
                    _pgReload.Properties.Maximum = dictRoutes.Count;
                    _pgReload.EditValue = 0;
                    _strPgText = "Panorama";
                });

                // The storage is opened per project, and each route's data is requested as a
                // segment named by its route number.
                using(var storage = FormatDataProvider.GetPanoramaFileStorage(Path.Combine(ProjectDir, CoreConstants.nm_filePanorama), true, panoMeta.UseRoutes))
                {
                    foreach(var wrapper in dictRoutes.Values)
                    {
                        this.BeginInvoke(() =>
                        {
                            _pgReload.PerformStep();
                            _pgReload.Update();
                        });
                        // Routes without panorama data still take a progress step but are not
                        // checked.
                        if(!wrapper.HasPanorama) continue;

                        // A route that has pictures but no segment is reported as an error. This
                        // existence check runs even without a deep scan.
                        using var segmentStorage = storage.GetSegment(wrapper.RouteNr.ToString(), false);
                        if(segmentStorage == null)
                        {
                            lstDiagnostic.Add(new DiagnosticWrapper("Missing panorama route", $"Expected panorama data of route {wrapper.RouteNr} which is in use.", ELevel.Error, null));
                            continue;
                        }

                        // Without a deep scan, or after the abort flag was cleared, the per-file
                        // comparison below is skipped for this route.
                        if(!bDeepScan || !_bScanRun) // Abort logic.
                            continue;

                        // File names actually stored in this route's segment, used for membership
                        // tests against the expected names.
                        var set = new HashSet<string>(segmentStorage.GetFiles());
                        if(set.IsEmpty())
                        {
                            lstDiagnostic.Add(new DiagnosticWrapper("Panorama route empty", $"Expected panorama data of route {wrapper.RouteNr} which is in use.", ELevel.Error, null));
                            continue;
                        }
                        
                        var lstMissing = new List<string>();

                        void CheckFile(string strFilename)
                        {
                            if(!set.Contains(strFilename))
                                lstMissing.Add(strFilename);
                        }

                        // For each picture with FileName dir/name.ext, the expected files are
                        // name.ext and one tile name per column x and row y, all inside dir/name.
                        // With TilesX=2 and TilesY=1 these are name.ext, 0_0.ext and 0_1.ext;
                        // paths use the platform separator.
                        foreach(var p in panoMeta._Pictures.Where(p => p.RouteNr == wrapper.RouteNr))
                        {
                            var strName = Path.GetFileNameWithoutExtension(p.FileName)!;
                            var strDirectory = Path.GetDirectoryName(p.FileName)!;
                            var strExtension = Path.GetExtension(p.FileName);

                            var bareDir = Path.Combine(strDirectory, strName);
                            CheckFile(Path.Combine(bareDir, strName + strExtension));

                            for(var x = 0; x < tilesX; x++)
                            for(var y = 0; y < tilesY; y++)
                                CheckFile(Path.Combine(bareDir, $"{y}_{x}{strExtension}"));
                        }

                        // Every missing name of the route is joined with "<br>" into a single
                        // error entry.
                        if(!lstMissing.IsEmpty())
                            lstDiagnostic.Add(new DiagnosticWrapper("Panorama route empty", $"Expected more files in route {wrapper.RouteNr}, found missing files: {string.Join("<br>", lstMissing)}.", ELevel.Error, null));
                    }
                }
                
                // Clearing the phase text resets the progress caption between the two passes.
                this.BeginInvoke(() =>
                {
                    _strPgText = null;
                    _pgReload.Update();
                });
            }

            // The point-cloud pass adds to the same dictionary, so a route number can carry both
            // panorama and point-cloud data.
            var pointMeta = LoadPointcloudMetadata();
            if(pointMeta != null)
            {
                // Point clouds are expected at version 1.6, with the same tolerance test as
                // panoramas.
                if(Math.Abs(1.6 - pointMeta.LoadedMagicNumberDouble) > float.Epsilon)
                    lstDiagnostic.Add(new DiagnosticWrapper("Non-current pointcloud format", $"Pointclouds are expected in version {1.6.ToString(CultureInfo.InvariantCulture)}.", ELevel.Info, null));

                // Flagged only when both formats exist and disagree on whether they use routes.
                if(panoMeta != null && panoMeta.UseRoutes != pointMeta.UseRoutes)
                {
                    lstDiagnostic.Add(new DiagnosticWrapper("Different variant concept", $"Panorama uses {nameof(PanoramaMetaData.UseRoutes)}={panoMeta.UseRoutes}, while pointcloud uses {pointMeta.UseRoutes} ({nameof(PointCloudMetaData.UseRoutes)}).", ELevel.Warning, null));
                }

                // Variant name i belongs to route i. If the panorama pass already created route i,
                // the names are compared, but only when both sides actually hold data for it.
                // Otherwise a fresh wrapper is stored for i, replacing any earlier one. Either way
                // the point-cloud variant is then set.
                if(pointMeta.UseRoutes)
                {
                    // Match variant names between panorama and pointcloud.
                    for(var i = 0; pointMeta.VariantNames != null && i < pointMeta.VariantNames.Length; i++)
                    {
                        var strVariant = pointMeta.VariantNames[i];

                        if(panoMeta != null && dictRoutes.TryGetValue(i, out var route))
                        {
                            if(route.HasPanorama && pointMeta.Squares.Any(s => s.RouteNr == i))
                            {
                                if(!string.Equals(route.PanoVariant, strVariant, StringComparison.InvariantCulture))
                                {
                                    lstDiagnostic.Add(new DiagnosticWrapper("Different variant names", $"Panorama route uses {route.PanoVariant} and pointcloud route uses {strVariant}.", ELevel.Error, null));
                                }
                            }
                        }
                        else
                            dictRoutes[i] = new RouteWrapper(i);
                        
                        dictRoutes[i].PointVariant = strVariant;
                    }
                }

                // Spatial index of squares: each square's centre is buffered by half the square
                // length, and its bounding box is indexed. A centre at (100, 200) with
                // SquareLength 50 covers x 75..125 and y 175..225.
                var squareLookup = new NetTopologySuite.Index.Strtree.STRtree<Square>();
                foreach(var square in pointMeta.Squares)
                {
                    var route = square.RouteNr;

                    if(!dictRoutes.TryGetValue(route, out var wrapper))
                    {
                        wrapper = new RouteWrapper(route);
                        dictRoutes[route] = wrapper;
                    }

                    // Point counts add each square's PointCount after the same negative-to-zero
                    // adjustment used for panoramas.
                    if(wrapper.PointCount < 0)
                        wrapper.PointCount = 0;
                    wrapper.PointCount += square.PointCount;

                    var point = new NetTopologySuite.Geometries.Point(square.PositionCenterX, square.PositionCenterY);
                    var envelope = point.Buffer(pointMeta.SquareLength / 2d).EnvelopeInternal;
                    squareLookup.Insert(envelope, square);
                }

                // Build finishes the tree before any Query runs below; no squares are inserted
                // after this point.
                squareLookup.Build();

                // Panorama pictures WITHOUT a point cloud.
                if(panoMeta != null)
                {
                    // Collects, per route, the picture files whose position lies inside no
                    // square's box, so each route gets one warning listing all its uncovered
                    // pictures.
                    var routes = new Dictionary<int, IList<string>>();

                    foreach(var p in panoMeta._Pictures)
                    {
                        var point = new NetTopologySuite.Geometries.Point(p.PositionX, p.PositionY);
                        var envelope = point.EnvelopeInternal;
                        // The query envelope of a single point has zero size, so matches are
                        // squares whose box contains that position.
                        var ptmatches = squareLookup.Query(envelope);
                        if(ptmatches.IsEmpty())
                        {
                            if(!routes.TryGetValue(p.RouteNr, out var list))
                            {
                                list = new List<string>();
                                routes[p.RouteNr] = list;
                            }

                            list.Add(p.FileName);
                        }
                    }

                    // Warnings are emitted in ascending route order.
                    foreach(var kvp in routes.OrderBy(e => e.Key))
                        lstDiagnostic.Add(new DiagnosticWrapper("Panorama pictures WITHOUT a point cloud", $"Found panorama pictures in route {kvp.Key} that were not covered in the point cloud: {string.Join("<br>", kvp.Value)}.", ELevel.Warning, null));
                }

                // The bar restarts for the point-cloud pass over the full route count, which now
                // includes routes added by point-cloud data.
                this.BeginInvoke(() =>
                {
                    _pgReload.Properties.Step = 1;
                    _pgReload.Properties.Minimum = 0;
                    _pgReload.Properties.Maximum = dictRoutes.Count;
                    _pgReload.EditValue = 0;
                    _strPgText = "Pointcloud";
                });

                using(var storage = FormatDataProvider.GetPointcloudFileStorage(Path.Combine(ProjectDir, CoreConstants.nm_filePointcloud), true, pointMeta.UseRoutes))
                {
                    foreach(var wrapper in dictRoutes.Values)
                    {
                        this.BeginInvoke(() =>
                        {
                            _pgReload.PerformStep();
                            _pgReload.Update();
                        });
                        // Routes without point-cloud data only advance the progress bar.
                        if(!wrapper.HasPointcloud) continue;

                        // A route that has squares but no segment named by its number is reported,
                        // even without a deep scan.
                        using var segmentStorage = storage.GetSegment(wrapper.RouteNr.ToString(), false);
                        if(segmentStorage == null)
                        {
                            lstDiagnostic.Add(new DiagnosticWrapper("Missing pointcloud route", $"Expected pointcloud data of route {wrapper.RouteNr} which is in use.", ELevel.Error, null));
                            continue;
                        }

                        // Same abort and deep-scan gate as in the panorama pass.
                        if(!bDeepScan || !_bScanRun) // Abort logic.
                            continue;

                        var set = new HashSet<string>(segmentStorage.GetFiles());
                        if(set.IsEmpty())
                        {
                            lstDiagnostic.Add(new DiagnosticWrapper("Pointcloud route empty", $"Expected pointcloud data of route {wrapper.RouteNr} which is in use.", ELevel.Error, null));
                            continue;
                        }

                        var lstMissing = new List<string>();
                        // For point clouds each square's Filename is the single file expected in
                        // the route's segment.
                        foreach(var p in pointMeta.Squares.Where(s => s.RouteNr == wrapper.RouteNr))
                        {
                            var strFilename = p.Filename;
                            if(!set.Contains(strFilename)) lstMissing.Add(strFilename);
                        }

                        if(!lstMissing.IsEmpty())
                            lstDiagnostic.Add(new DiagnosticWrapper("Pointcloud route empty", $"Expected more files in route {wrapper.RouteNr}, found missing files: {string.Join("<br>", lstMissing)}.", ELevel.Error, null));
                    }
                }
                
                this.BeginInvoke(() =>
                {
                    _strPgText = null;
                    _pgReload.Update();
                });
            }

            // The shared list is replaced only after both passes succeed, so a failing reload
            // keeps the previous list contents.
            _lstRoutes.Clear();
            _lstRoutes.AddRange(dictRoutes.Values.OrderBy(w => w.RouteNr));

            // Checked only when panoramas use routes and some route has panorama data but no
            // variant name. The fix action reloads the panorama metadata and writes it back
            // through SavePanorama, which also backs up the file and rebuilds the CCF.
            if(panoMeta != null && panoMeta.UseRoutes && _lstRoutes.Any(r => r.HasPanorama && r.PanoVariant == null))
                lstDiagnostic.Add(new DiagnosticWrapper("Missing panorama variant name", "One or more panorama route is missing the variant name. Click here to fill in generic names.", ELevel.Error, () => ProcessAsync(() => SavePanorama(LoadPanoramaMetadata()))));

            // Same check for point clouds; its fix reloads and re-saves the point-cloud metadata
            // through SavePointcloud.
            if(pointMeta != null && pointMeta.UseRoutes && _lstRoutes.Any(r => r.HasPointcloud && r.PointVariant == null))
                lstDiagnostic.Add(new DiagnosticWrapper("Missing pointcloud variant name", "One or more panorama route is missing the variant name. Click here to fill in generic names.", ELevel.Error, () => ProcessAsync(() => SavePointcloud(LoadPointcloudMetadata()))));

            // Diagnostics are swapped in last, after the route list, from the locally built list.
            _lstDiagnostic.Clear();
            _lstDiagnostic.AddRange(lstDiagnostic);
        }
        catch(Exception e)
        {
            // Breaks into an attached debugger, then rethrows so RefreshUi's handler reports the
            // error; the finally block hides the scan group either way.
            CoreTools.DebuggerBreak(e);
            throw;
        }
        finally
        {
            // Busy dialog.
            this.BeginInvoke(() =>
            {
                _layGrpScan.Visibility = LayoutVisibility.Never;
            });
        }
    }

    /// <summary>
    /// Runs an editing action on the worker while the whole control (_layGrp0) is disabled.
    /// ShowErrorInDialogException becomes a message box, with the inner exception when there is
    /// one, and any other exception goes to Handle. The finally block re-enables the control and
    /// queues a RefreshUi, so the grids show the result even after a failure.
    /// </summary>
    void ProcessAsync(Action action)
    {
        _worker.Enqueue(() =>
        {
            try
            {
                this.Invoke(() =>
                {
                    _layGrp0.Enabled = false;
                });
                
                action();
            }
            catch(ShowErrorInDialogException ex)
            {
                if(ex.InnerException != null)
                    TemplateMessageBox.ShowDialog(this, ex.Title, ex.Description, ex.InnerException);
                else
                    TemplateMessageBox.ShowDialog(this, ex.Title, ex.Description, SystemIcons.Error, MessageBoxButtons.OK, null);
            }
            catch(Exception ex)
            {
                ex.Handle(this);
            }
            finally
            {
                this.Invoke(() =>
                {
                    _layGrp0.Enabled = true;
                });

                RefreshUi();
            }
        });
    }

    #region Private UI Event Handler

    private void _btnRefresh_Click(object sender, EventArgs e)
    {
        RefreshUi();
    }

    private void _btnClose_Click(object sender, EventArgs e)
    {
        // Closing only works when the control sits directly in a Panel; with any other parent the
        // click does nothing.
        if(!(Parent is Panel panel)) return;
        panel.Controls.Remove(this);
    }

    private void _gvDiagnostic_RowStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowStyleEventArgs e)
    {
        if(!(sender is DevExpress.XtraGrid.Views.Grid.GridView view)) return;
        // Negative row handles are not data rows, so they keep the default style.
        if(e.RowHandle < 0) return;
        if(!(view.GetRow(e.RowHandle) is DiagnosticWrapper wrapper)) return;

        // Info rows keep the default look, warnings are yellow, errors are salmon; any other level
        // throws.
        switch(wrapper.Level)
        {
            case ELevel.Info:
                break;
            case ELevel.Warning:
                e.Appearance.BackColor = Color.Yellow;
                e.Appearance.BackColor2 = Color.LightYellow;
                break;
            case ELevel.Error:
                e.Appearance.BackColor = Color.Salmon;
                e.Appearance.BackColor2 = Color.SeaShell;
                break;
            default:
                throw new ArgumentOutOfRangeException();
        }
    }

    private void _gvDiagnostic_DataSourceChanged(object sender, EventArgs e)
    {
        // The Level column is hidden whenever the data source changes, since the row colour
        // already shows the level. The field name comes from the property expression, so renaming
        // the property keeps this working.
        var level = _gvDiagnostic.Columns.ColumnByFieldName(CoreTools.GetProperty<DiagnosticWrapper, ELevel>(w => w.Level).PropertyName);
        if(level != null)
            level.Visible = false;
    }

    private void _gvRoutes_RowStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowStyleEventArgs e)
    {
        if(!(sender is DevExpress.XtraGrid.Views.Grid.GridView view)) return;
        if(e.RowHandle < 0) return;
        if(!(view.GetRow(e.RowHandle) is RouteWrapper wrapper)) return;

        // A route with both data kinds is coloured red when the variant names differ by exact
        // comparison; two null names count as equal.
        if(wrapper.HasPanorama && wrapper.HasPointcloud && !string.Equals(wrapper.PanoVariant, wrapper.PointVariant, StringComparison.InvariantCulture))
        {
            e.Appearance.BackColor = Color.Salmon;
            e.Appearance.BackColor2 = Color.SeaShell;
        }

        // Empty routes are italic, and this can combine with the red background.
        if(wrapper.IsEmpty)
        {
            e.Appearance.FontStyleDelta = FontStyle.Italic;
        }
    }

    private void _gvRoutes_RowClick(object sender, DevExpress.XtraGrid.Views.Grid.RowClickEventArgs e)
    {
        if(!(sender is DevExpress.XtraGrid.Views.Grid.GridView view)) return;
        if(!(view.GetRow(e.RowHandle) is RouteWrapper wrapper)) return;
        // Right-click stores the row in _lblPmRoute.Tag. Every menu handler reads the route from
        // there, so the menu never relies on the grid's focus.
        if(e.Button.HasFlag(MouseButtons.Right))
        {
            _lblPmRoute.Tag = wrapper;
            _pmRoute.ShowPopup(Cursor.Position);
            e.Handled = true;
        }
    }

    private void _pmRoute_BeforePopup(object sender, CancelEventArgs e)
    {
        // Without a stored route the popup is cancelled.
        if(!(_lblPmRoute.Tag is RouteWrapper selRoute))
        {
            e.Cancel = true;
            return;
        }

        _lblPmRoute.Caption = string.Format("Route {0}", selRoute.RouteNr);

        // The move submenus are rebuilt on every popup from the current route list, so old targets
        // never linger.
        _menuPmMovePanorama.ClearLinks();
        // This assignment both enables the panorama submenu and decides whether targets are built:
        // a route without panorama data gets a disabled submenu.
        if(_pmMenuPanorama.Enabled = selRoute.HasPanorama)
        {
            // Valid targets are every other route that has no panorama data yet; the caption shows
            // the target's point-cloud variant as the thing the panorama would join.
            foreach(var route in _lstRoutes)
            {
                if(route.RouteNr == selRoute.RouteNr || route.HasPanorama)
                    continue;

                var btn = new BarButtonItem
                {
                    Caption = string.Format("{0} ({1})", route.RouteNr, route.PointVariant),
                };
                // The foreach variable is fresh per iteration, so each button's lambda moves to
                // its own target route.
                btn.ItemClick += (ss, se) => MovePanorama(selRoute, route);

                _menuPmMovePanorama.AddItem(btn);
            }

            // New route.
            var newRoute = new RouteWrapper(_lstRoutes.Max(r => r.RouteNr) + 1);
            {
                var btn = new BarButtonItem
                {
                    Caption = string.Format("New route {0}", newRoute.RouteNr),
                };
                btn.ItemClick += (ss, se) => MovePanorama(selRoute, newRoute);

                var itemLink = _menuPmMovePanorama.AddItem(btn);
                itemLink.BeginGroup = true;
            }
        }

        _menuPmMovePointcloud.ClearLinks();
        // The point-cloud submenu follows the same rules, with panorama and point cloud swapped.
        if(_pmMenuPointcloud.Enabled = selRoute.HasPointcloud)
        {
            foreach(var route in _lstRoutes)
            {
                if(route.RouteNr == selRoute.RouteNr || route.HasPointcloud)
                    continue;

                var btn = new BarButtonItem
                {
                    Caption = string.Format("{0} ({1})", route.RouteNr, route.PanoVariant),
                };
                btn.ItemClick += (ss, se) => MovePointcloud(selRoute, route);

                _menuPmMovePointcloud.AddItem(btn);
            }

            // New route.
            var newRoute = new RouteWrapper(_lstRoutes.Max(r => r.RouteNr) + 1);
            {
                var btn = new BarButtonItem
                {
                    Caption = string.Format("New route {0}", newRoute.RouteNr),
                };
                btn.ItemClick += (ss, se) => MovePointcloud(selRoute, newRoute);

                var itemLink = _menuPmMovePointcloud.AddItem(btn);
                itemLink.BeginGroup = true;
            }
        }
    }

    private void MovePointcloud(RouteWrapper fromRoute, RouteWrapper toRoute)
    {
        var fromIdx = fromRoute.RouteNr;
        var toIdx = toRoute.RouteNr;
        // Nothing changes unless the user confirms; the move itself runs on the worker through
        // ProcessAsync.
        var res = TemplateMessageBox.ShowDialog(this, "Confirm CCF changes", $"Move the point cloud route {fromIdx} ({fromRoute.PointVariant}) to become route {toIdx} ({toRoute.PanoVariant})? This will move the corresponding directory on the disk, and might conflict with distributed files or existing directories.", SystemIcons.Question, MessageBoxButtons.YesNo);
        if(res == DialogResult.Yes)
        {
            ProcessAsync(() => MovePointcloudInternal(fromRoute, toRoute));
        }
    }

    /// <summary>
    /// Moves a point-cloud route to another number in this order: check the picked name against
    /// fresh metadata, extend the names array, require a blank target name, move the name, renumber
    /// the squares, check both directories, move the directory, and save. Reload runs in the
    /// finally block, so _lstRoutes reflects disk state afterwards, which the cleanup loop depends
    /// on.
    /// </summary>
    private void MovePointcloudInternal(RouteWrapper fromRoute, RouteWrapper toRoute)
    {
        var fromIdx = fromRoute.RouteNr;
        var toIdx = toRoute.RouteNr;
        try
        {
            var pointMeta = LoadPointcloudMetadata();

            // Fix variant names.
            var strVariant = pointMeta.VariantNames[fromIdx];
            // A different name at fromIdx means the list the user clicked is older than the file
            // on disk, so the move stops before anything changes.
            if(!string.Equals(strVariant, fromRoute.PointVariant, StringComparison.InvariantCulture))
                throw new ShowErrorInDialogException("Mismatch, that should not happen. Data is outdated.");
            // The array must reach toIdx before indexing; with three names and toIdx 5 it grows to
            // six, with blank entries at 3 to 5.
            pointMeta.VariantNames = ExtendVariantNames(pointMeta.VariantNames, toIdx);
            if(!string.IsNullOrWhiteSpace(pointMeta.VariantNames[toIdx]))
                throw new ShowErrorInDialogException($"Not sure how to treat variant {toIdx}, it already has a name.");
            pointMeta.VariantNames[toIdx] = strVariant;
            // The source slot is blanked, not removed, so every other route keeps its index.
            pointMeta.VariantNames[fromIdx] = "";

            // Fix actual data.
            foreach(var square in pointMeta.Squares)
            {
                if(square.RouteNr == fromIdx)
                    square.RouteNr = toIdx;
            }

            // Route directories are named by plain route number under the point-cloud folder.
            var fromDir = Path.Combine(ProjectDir, CoreConstants.nm_filePointcloud, fromIdx.ToString());
            var toDir = Path.Combine(ProjectDir, CoreConstants.nm_filePointcloud, toIdx.ToString());

            // Sanity checks first.
            if(!CoreTools.IsDirectory(fromDir))
                throw new ShowErrorInDialogException("No folder", $"Expected a directory but found none at {fromDir}.");
            // The destination must not exist as either a file or a directory, so nothing already
            // on disk gets overwritten.
            if(CoreTools.IsFile(toDir) || CoreTools.IsDirectory(toDir))
                throw new ShowErrorInDialogException("Folder already exists", $"Expected nothing at {toDir} but found something.");

            // Move the directory.
            Directory.Move(fromDir, toDir);
            // The move is confirmed by checking the destination; the metadata, changed only in
            // memory so far, is saved after this check passes.
            if(!CoreTools.IsDirectory(toDir))
                throw new ShowErrorInDialogException("Move incomplete", $"Prompted to change {fromDir} to {toDir} but apparently destination directory is not there anymore.");

            // Store new metadata.
            SavePointcloud(pointMeta);
        }
        finally
        {
            // Reload runs even on failure, so the shared lists match the disk before ProcessAsync
            // refreshes the UI.
            Reload();
        }
    }

    private void MovePanorama(RouteWrapper fromRoute, RouteWrapper toRoute)
    {
        var fromIdx = fromRoute.RouteNr;
        var toIdx = toRoute.RouteNr;
        var res = TemplateMessageBox.ShowDialog(this, "Confirm CCF changes", $"Move the panorama route {fromIdx} ({fromRoute.PanoVariant}) to become route {toIdx} ({toRoute.PointVariant})? This will move the corresponding directory on the disk, and might conflict with distributed files or existing directories.", SystemIcons.Question, MessageBoxButtons.YesNo);
        if(res == DialogResult.Yes)
        {
            ProcessAsync(() => MovePanoramaInternal(fromRoute, toRoute));
        }
    }

    /// <summary>
    /// Same flow as MovePointcloudInternal, plus rewriting picture file names and updating the
    /// route table of a database file stored in the source directory when that file exists.
    /// </summary>
    private void MovePanoramaInternal(RouteWrapper fromRoute, RouteWrapper toRoute)
    {
        var fromIdx = fromRoute.RouteNr;
        var toIdx = toRoute.RouteNr;
        try
        {
            var panoMeta = LoadPanoramaMetadata();

            // Fix variant names.
            var strVariant = panoMeta.VariantNames[fromIdx];
            // Aborts before any change when the picked route's name no longer matches the file.
            if(!string.Equals(strVariant, fromRoute.PanoVariant, StringComparison.InvariantCulture))
                throw new ShowErrorInDialogException("Mismatch, that should not happen. Data is outdated.");
            panoMeta.VariantNames = ExtendVariantNames(panoMeta.VariantNames, toIdx);
            if(!string.IsNullOrWhiteSpace(panoMeta.VariantNames[toIdx]))
                throw new ShowErrorInDialogException($"Not sure how to treat variant {toIdx}, it already has a name.");
            panoMeta.VariantNames[toIdx] = strVariant;
            panoMeta.VariantNames[fromIdx] = "";

            // Fix actual data.
            var fromPrefix = $"{fromIdx}/";
            // Picture names must begin with the route folder. StartsWith guards this, and the
            // prefix is swapped so that moving route 2 to 7 turns 2/a.jpg into 7/a.jpg.
            var toPrefix = $"{toIdx}/";
            foreach(var picture in panoMeta._Pictures)
            {
                if(picture.RouteNr == fromIdx)
                {
                    picture.RouteNr = toIdx;
                    if(!picture.FileName.StartsWith(fromPrefix, StringComparison.InvariantCulture))
                        throw new ShowErrorInDialogException("Oops", $"Broken filename {picture.FileName}  the folder id can not be replaced.");
                    picture.FileName = picture.FileName.ReplaceFirstInstance(fromPrefix, toPrefix);
                }
            }

            var fromDir = Path.Combine(ProjectDir, CoreConstants.nm_filePanorama, fromIdx.ToString());
            var toDir = Path.Combine(ProjectDir, CoreConstants.nm_filePanorama, toIdx.ToString());
            // The database path is built inside the source directory from nm_fileRouteBase with
            // its {0} placeholder set to Y; the file moves along with the directory.
            var toDirFile = Path.Combine(fromDir, CoreConstants.nm_fileRouteBase.Replace("{0}", "Y"));

            // Sanity checks first, before the database is changed, so a failed check leaves the
            // database untouched.
            if(!CoreTools.IsDirectory(fromDir))
                throw new ShowErrorInDialogException("No folder", $"Expected a directory but found none at {fromDir}.");
            if(CoreTools.IsFile(toDir) || CoreTools.IsDirectory(toDir))
                throw new ShowErrorInDialogException("Folder already exists", $"Expected nothing at {toDir} but found something.");

            // The database is updated only when this file exists; without it, only the directory
            // and the metadata change.
            if(CoreTools.IsFile(toDirFile))
            {
                // Update base route.
                var settings = SqliteContext.CreateConnectionStringBuilder(toDirFile, false, null, false);
                using var db = new FileDatabase(settings.ConnectionString);
                try
                {
                    using var dbConnection = db.GetConnection();
                    // The update runs in a serializable transaction that is committed explicitly;
                    // if an exception escapes first, disposing the transaction leaves it
                    // uncommitted.
                    using var tran = dbConnection.BeginTransaction(IsolationLevel.Serializable);

                    using var cmd = dbConnection.CreateCommand();
                    // Rewrites only rows whose route value is the old number plus one suffix
                    // character; the number is replaced by toIdx and the suffix is kept.
                    cmd.CommandText = "UPDATE route SET route = @toIdx || SUBSTR(route, @length) WHERE LENGTH(route) = @length AND SUBSTR(route, 1, @length - 1) = @fromIdx";
                    var paramTo = cmd.CreateParameter();
                    paramTo.ParameterName = "@toIdx";
                    paramTo.Value = toIdx.ToString();
                    cmd.Parameters.Add(paramTo);
                    var paramLength = cmd.CreateParameter();
                    paramLength.ParameterName = "@length";
                    // Length is the old number's digit count plus one. For fromIdx 12 that is 3,
                    // so "12B" matches and "1B" or "123B" do not; with toIdx 3, "12B" becomes
                    // "3B".
                    paramLength.Value = fromIdx.ToString().Length + 1;
                    cmd.Parameters.Add(paramLength);
                    var paramFrom = cmd.CreateParameter();
                    paramFrom.ParameterName = "@fromIdx";
                    paramFrom.Value = fromIdx.ToString();
                    cmd.Parameters.Add(paramFrom);
                    var iRows = cmd.ExecuteNonQuery();

                    tran.Commit();
                }
                catch(Exception)
                {
                    throw;
                }
            }

            // Move the directory.
            Directory.Move(fromDir, toDir);
            // As with point clouds, the destination is checked before the metadata is saved.
            if(!CoreTools.IsDirectory(toDir))
                throw new ShowErrorInDialogException("Move incomplete", $"Prompted to change {fromDir} to {toDir} but apparently destination directory is not there anymore.");

            // Store new metadata.
            SavePanorama(panoMeta);
        }
        finally
        {
            // Reload runs whether or not the move succeeded.
            Reload();
        }
    }

    /// <summary>
    /// Appends blank names until the array has an index iRoutes, returning a new array; an array
    /// that is already long enough is returned as is. Callers must use the returned array.
    /// </summary>
    string[] ExtendVariantNames(string[] arrVariantNames, int iRoutes)
    {
        // Variant names are a sequential list.
        while(iRoutes >= arrVariantNames.Length)
        {
            arrVariantNames = arrVariantNames.Concat(new[] { "" }).ToArray();
        }

        return arrVariantNames;
    }

    private void RemovePointcloud(RouteWrapper route)
    {
        // Confirmation.
        var res = TemplateMessageBox.ShowDialog(this, "Confirm delete", $"Are you sure you want to delete the point cloud route {route.RouteNr} ({route.PointVariant}) and all associated files? This can not be undone.", SystemIcons.Question, MessageBoxButtons.YesNo);
        if(res == DialogResult.Yes)
        {
            ProcessAsync(() =>
            {
                try
                {
                    // A fresh copy is loaded on the worker; every change below stays in memory
                    // until SavePointcloud.
                    var pointMeta = LoadPointcloudMetadata();

                    // Fix actual data.
                    pointMeta.Squares = pointMeta.Squares.Where(s => s.RouteNr != route.RouteNr).ToArray();
                    
                    // Fix variant names.
                    var strVariant = pointMeta.VariantNames[route.RouteNr];
                    // The name check runs against the fresh file, so a stale selection aborts with
                    // nothing saved or moved.
                    if(!string.Equals(strVariant, route.PointVariant, StringComparison.InvariantCulture))
                        throw new ShowErrorInDialogException("Mismatch, that should not happen. Data is outdated.");
                    // The name slot is blanked rather than removed, keeping the later route
                    // numbers unchanged.
                    pointMeta.VariantNames[route.RouteNr] = "";

                    var thisDir = Path.Combine(ProjectDir, CoreConstants.nm_filePointcloud, route.RouteNr.ToString());
                    // The directory is renamed with a time-based ".deleted" suffix instead of
                    // being deleted, so its files remain on disk.
                    var nuDir = thisDir + $".deleted.{GetTimebasedFilename()}";

                    // Sanity checks first.
                    if(!CoreTools.IsDirectory(thisDir))
                    {
                        res = TemplateMessageBox.ShowDialog(this, "Unclean", $"Metadata can be changed, but expected a directory to rename artifact was not found  {thisDir}. Move operation will be skipped. Proceed?", SystemIcons.Error, MessageBoxButtons.YesNo);
                        // Returning here skips the save, but the finally block still reloads.
                        if(res != DialogResult.Yes)
                            return;
                    }

                    // Move the directory.
                    if(CoreTools.IsDirectory(thisDir))
                    {
                        Directory.Move(thisDir, nuDir);
                        if(!CoreTools.IsDirectory(nuDir))
                            throw new ShowErrorInDialogException("Move incomplete", $"Prompted to change {thisDir} to {nuDir} but apparently destination directory is not there anymore.");
                    }

                    // Store new metadata.
                    SavePointcloud(pointMeta);
                }
                finally
                {
                    Reload();
                }
            });
        }
    }

    private void RemovePanorama(RouteWrapper route)
    {
        // Confirmation.
        var res = TemplateMessageBox.ShowDialog(this, "Confirm delete", $"Are you sure you want to delete the panorama route {route.RouteNr} ({route.PanoVariant}) and all associated files? This can not be undone.", SystemIcons.Question, MessageBoxButtons.YesNo);
        if(res == DialogResult.Yes)
        {
            ProcessAsync(() =>
            {
                try
                {
                    // Panorama deletion mirrors the point-cloud one: check the name, blank it,
                    // drop the route's pictures, rename the directory, then save.
                    var panoMeta = LoadPanoramaMetadata();

                    // Fix variant names.
                    var strVariant = panoMeta.VariantNames[route.RouteNr];
                    if(!string.Equals(strVariant, route.PanoVariant, StringComparison.InvariantCulture))
                        throw new ShowErrorInDialogException("Mismatch, that should not happen. Data is outdated.");
                    panoMeta.VariantNames[route.RouteNr] = "";

                    // Fix actual data.
                    panoMeta._Pictures = panoMeta._Pictures.Where(p => p.RouteNr != route.RouteNr).ToArray();

                    var thisDir = Path.Combine(ProjectDir, CoreConstants.nm_filePanorama, route.RouteNr.ToString());
                    var nuDir = thisDir + $".deleted.{GetTimebasedFilename()}";

                    // Sanity checks first.
                    if(!CoreTools.IsDirectory(thisDir))
                    {
                        res = TemplateMessageBox.ShowDialog(this, "Unclean", $"Metadata can be changed, but expected a directory to rename artifact was not found  {thisDir}. Move operation will be skipped. Proceed?", SystemIcons.Error, MessageBoxButtons.YesNo);
                        // Declining leaves the metadata file untouched.
                        if(res != DialogResult.Yes)
                            return;
                    }

                    // Move the directory.
                    if(CoreTools.IsDirectory(thisDir))
                    {
                        Directory.Move(thisDir, nuDir);
                        if(!CoreTools.IsDirectory(nuDir))
                            throw new ShowErrorInDialogException("Move incomplete", $"Prompted to change {thisDir} to {nuDir} but apparently destination directory is not there anymore.");
                    }

                    // Store new metadata.
                    SavePanorama(panoMeta);
                }
                finally
                {
                    Reload();
                }
            });
        }
    }

    /// <summary>
    /// Trims trailing variant names from the end for as long as the route has no panorama data and
    /// a blank name, stopping at the first route that has either. It reads _lstRoutes[i] as route
    /// i, which holds when route numbers run 0, 1, 2 and so on without gaps. Names ["A","B","",""],
    /// with routes 2 and 3 holding no pictures, shrink to ["A","B"].
    /// </summary>
    private void RemoveEmptyPanoramaRoutes()
    {
        try
        {
            var panoMeta = LoadPanoramaMetadata();
            var bChanged = false;

            // The first route is never empty in the panorama, so skip it already now.
            for(var i = panoMeta.VariantNames.Length - 1; i > 0; i--)
            {
                var route = _lstRoutes[i];
                var strVariant = panoMeta.VariantNames[i];
                if(!string.Equals(strVariant, route.PanoVariant, StringComparison.InvariantCulture))
                    throw new ShowErrorInDialogException("Mismatch, that should not happen. Data is outdated.");

                if(route.HasPanorama || !string.IsNullOrWhiteSpace(route.PanoVariant))
                    break;

                // Remove route.
                panoMeta.VariantNames = panoMeta.VariantNames.SubArray(0, i);
                bChanged = true;
            }

            // The file is saved, backed up and the CCF rebuilt only when something was trimmed;
            // the reload runs regardless.
            if(bChanged)
                SavePanorama(panoMeta);
        }
        finally
        {
            Reload();
        }
    }
    
    /// <summary>
    /// Point-cloud counterpart of RemoveEmptyPanoramaRoutes, with the same gap-free route numbering
    /// precondition and stop rule.
    /// </summary>
    private void RemoveEmptyPointcloudRoutes()
    {
        try
        {
            var pointMeta = LoadPointcloudMetadata();
            var bChanged = false;

            // The first route is never empty in the panorama, so skip it already now.
            for(var i = pointMeta.VariantNames.Length - 1; i > 0; i--)
            {
                var route = _lstRoutes[i];
                var strVariant = pointMeta.VariantNames[i];
                if(!string.Equals(strVariant, route.PointVariant, StringComparison.InvariantCulture))
                    throw new ShowErrorInDialogException("Mismatch, that should not happen. Data is outdated.");

                if(route.HasPointcloud || !string.IsNullOrWhiteSpace(route.PointVariant))
                    break;

                // Remove route.
                pointMeta.VariantNames = pointMeta.VariantNames.SubArray(0, i);
                bChanged = true;
            }

            if(bChanged)
                SavePointcloud(pointMeta);
        }
        finally
        {
            Reload();
        }
    }
    
    /// <summary>
    /// Builds a local-clock timestamp with seven fractional-second digits, used as the suffix for
    /// backups and renamed directories so that repeated operations get distinct names.
    /// </summary>
    private string GetTimebasedFilename()
    {
        return DateTime.Now.ToString("yyyy-MM-dd_hhmmss.fffffff", CultureInfo.InvariantCulture).Replace(":", ".");
    }
    
    /// <summary>
    /// The current file is copied to a time-stamped backup before being overwritten, so each save
    /// keeps the previous content. The CCF is rebuilt after every metadata change.
    /// </summary>
    private void SavePanorama(PanoramaMetaData meta)
    {
        var strPanoramaMeta = PanoramaMeta;
        var strPanoramaMetaBackup = strPanoramaMeta + $".{GetTimebasedFilename()}.backup";
        CoreTools.SaveCopyFile(strPanoramaMeta, strPanoramaMetaBackup, true, false);
        meta.Save(strPanoramaMeta, null);
        UpdateCcf();
    }

    /// <summary>
    /// Point-cloud save: back up the file, write it, then rebuild the CCF, in the same order as
    /// SavePanorama.
    /// </summary>
    private void SavePointcloud(PointCloudMetaData meta)
    {
        var strPointcloudMeta = PointcloudMeta;
        var strPointcloudMetaBackup = strPointcloudMeta + $".{GetTimebasedFilename()}.backup";
        CoreTools.SaveCopyFile(strPointcloudMeta, strPointcloudMetaBackup, true, false);
        meta.Save(strPointcloudMeta, null);
        UpdateCcf();
    }

    /// <summary>
    /// Deletes and recreates project.ccf, then fills it through Misc.SaveCcf. The flags passed come
    /// from whether each metadata file exists and whether a matching route file exists anywhere
    /// under the project. A non-zero result becomes an exception carrying Misc's last error
    /// message.
    /// </summary>
    private void UpdateCcf()
    {
        var strCcfName = Path.Combine(ProjectDir, "project.ccf");
        CoreTools.DeleteFileQuietly(strCcfName);

        string strInfo = null;
        var timestamp = new DateTime();
        int timestampNr = 0;
        var routeDirs = Directory.EnumerateFiles(ProjectDir, "route.*", SearchOption.AllDirectories);
        // This flag comes from files on disk, namely any route.* file ending in INDEX.cus or in
        // the route base name with Y; hasPointcloud below comes from the metadata file.
        bool bHasPointcloud = routeDirs.Any(file => file.EndsWith("INDEX.cus", StringComparison.InvariantCulture) || file.EndsWith(CoreConstants.nm_fileRouteBase.Replace("{0}", "Y"), StringComparison.InvariantCulture));

        // An empty CCF file exists before SaveCcf runs, and the StringBuilder handed to SaveCcf
        // starts with its path.
        System.IO.File.Create(strCcfName).Dispose();

        var strErrMsg = new StringBuilder(strCcfName);
        var hasPointcloud = CoreTools.IsFile(PointcloudMeta);
        var hasPanorama = CoreTools.IsFile(PanoramaMeta);
        var hasKeepAll = true;
        var creationLog = new StringBuilder();
        var contactXmlBuf = new StringBuilder();
        var infoXmlBuf = new StringBuilder(strInfo);
        double boundingMaxX = 0.0, boundingMaxY = 0.0, boundingMinX = 0.0, boundingMinY = 0.0;
        double offsetX = 0.0, offsetY = 0.0;
        int nRes = Misc.SaveCcf(
            strErrMsg,
            hasPointcloud ? 1 : 0,
            hasPanorama ? 1 : 0,
            0,
            hasKeepAll ? 1 : 0,
            bHasPointcloud ? 1 : 0,
            1,
            1,
            1,
            creationLog,
            contactXmlBuf,
            CoreTools.UnixTime32FromDateTime(timestamp),
            timestampNr,
            infoXmlBuf,
            boundingMinX,
            boundingMinY,
            boundingMaxX,
            boundingMaxY,
            offsetX,
            offsetY);
        
        if(nRes != 0)
        {
            var errMsg = Misc.GetLastErrorMessage();
            throw new Exception(errMsg);
        }
    }

    private void _btnGenerateCcf_Click(object sender, EventArgs e)
    {
        // Running through ProcessAsync keeps the file work off the UI thread and reports failures
        // in a dialog.
        ProcessAsync(UpdateCcf);
    }

    private void _pmBtnDeletePanorama_ItemClick(object sender, ItemClickEventArgs e)
    {
        // The route comes from the tag set on right-click, not from the grid selection.
        if(!(_lblPmRoute.Tag is RouteWrapper route))
            return;

        RemovePanorama(route);
    }

    private void _pmBtnDeletePointcloud_ItemClick(object sender, ItemClickEventArgs e)
    {
        if(!(_lblPmRoute.Tag is RouteWrapper route))
            return;

        RemovePointcloud(route);
    }

    /// <summary>
    /// Compacts route numbers. For each empty route i it finds the next non-empty route j and moves
    /// j's panorama and point-cloud data into i; when only empty routes remain, it trims the tail
    /// and stops. i is not advanced after a move because each move's Reload rebuilds _lstRoutes.
    /// With [0 full, 1 empty, 2 full, 3 empty], route 2 moves to 1, then 2 and 3 are empty and get
    /// trimmed.
    /// </summary>
    private void _btnRemoveEmptyRoutes_Click(object sender, EventArgs e)
    {
        // Confirmation.
        var res = TemplateMessageBox.ShowDialog(this, "Confirm cleanup", $"Are you sure you want to delete empty routes? This can not be undone.", SystemIcons.Question, MessageBoxButtons.YesNo);
        if(res != DialogResult.Yes)
            return;

        // Go.
        ProcessAsync(() =>
        {
            // Check empty suffixes.
            var bHasPano = LoadPanoramaMetadata() != null;
            // Trimming and moving are limited to the formats that actually have metadata files.
            var bHasPoint = LoadPointcloudMetadata() != null;
            var i = 0;
            while (i < _lstRoutes.Count)
            {
                var route = _lstRoutes[i];
                if(!route.IsEmpty)
                {
                    i++;
                    continue;
                }

                // Find next route that is non-empty.
                var j = i + 1;
                while (j < _lstRoutes.Count && _lstRoutes[j].IsEmpty)
                {
                    j++;
                }

                if(j == _lstRoutes.Count)
                {
                    // Trim the empty tail.
                    if(bHasPano)
                        RemoveEmptyPanoramaRoutes();
                    if(bHasPoint)
                        RemoveEmptyPointcloudRoutes();
                    break;
                }
                else
                {
                    // Inner moves skip the per-move confirmation; the one dialog above covers the
                    // whole cleanup.
                    if(bHasPano && _lstRoutes[j].HasPanorama)
                        MovePanoramaInternal(_lstRoutes[j], _lstRoutes[i]);
                    if(bHasPoint && _lstRoutes[j].HasPointcloud)
                        MovePointcloudInternal(_lstRoutes[j], _lstRoutes[i]);
                }
            }
        });
    }

    private void _pmBtnRenamePanorama_ItemClick(object sender, ItemClickEventArgs e)
    {
        if(!(_lblPmRoute.Tag is RouteWrapper route))
            return;

        var inputForm = new TextboxInputForm(route.PanoVariant, "Variant name for panorama.");
        var res = inputForm.ShowDialog(this);
        if(res == DialogResult.OK)
        {
            var strNew = inputForm.InputText;
            // A blank or whitespace input is stored as an empty name.
            if(string.IsNullOrWhiteSpace(strNew))
                strNew = "";

            ProcessAsync(() =>
            {
                var panoMeta = LoadPanoramaMetadata();
                // The route must still be inside the names array and carry the name the user saw;
                // otherwise nothing is written.
                if(route.RouteNr >= panoMeta.VariantNames.Length || !string.Equals(route.PanoVariant, panoMeta.VariantNames[route.RouteNr], StringComparison.InvariantCulture))
                    throw new ShowErrorInDialogException("Mismatch, that should not happen. Data is outdated.");
        
                panoMeta.VariantNames[route.RouteNr] = strNew;
                
                // Saving backs up the old file and rebuilds the CCF; ProcessAsync then refreshes
                // the grid.
                SavePanorama(panoMeta);
            });
        }
    }

    private void _pmBtnRenamePointcloud_ItemClick(object sender, ItemClickEventArgs e)
    {
        if(!(_lblPmRoute.Tag is RouteWrapper route))
            return;

        var inputForm = new TextboxInputForm(route.PointVariant, "Variant name for pointcloud.");
        var res = inputForm.ShowDialog(this);
        if(res == DialogResult.OK)
        {
            var strNew = inputForm.InputText;
            if(string.IsNullOrWhiteSpace(strNew))
                strNew = "";

            ProcessAsync(() => 
            {
                var pointMeta = LoadPointcloudMetadata();
                // Same bounds and staleness check as for panoramas, against the point-cloud names.
                if(route.RouteNr >= pointMeta.VariantNames.Length || !string.Equals(route.PointVariant, pointMeta.VariantNames[route.RouteNr], StringComparison.InvariantCulture))
                    throw new ShowErrorInDialogException("Mismatch, that should not happen. Data is outdated.");
        
                pointMeta.VariantNames[route.RouteNr] = strNew;
                
                SavePointcloud(pointMeta);
            });
        }
    }

    private void _btnDiagnosticFix_ButtonClick(object sender, ButtonPressedEventArgs e)
    {
        // The button sits in the focused row, so that row's entry supplies the fix action; entries
        // without one do nothing.
        var rowHandle = _gvDiagnostic.FocusedRowHandle;
        var wrapper = _gvDiagnostic.GetRow(rowHandle) as DiagnosticWrapper;
        if(wrapper == null) return;
        wrapper.Fix?.Fire();
    }

    private void _gvDiagnostic_CustomRowCellEdit(object sender, DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventArgs e)
    {
        var view = sender as DevExpress.XtraGrid.Views.Grid.GridView;
        var wrapper = view?.GetRow(e.RowHandle) as DiagnosticWrapper;
        // Rows without a fix action get a disabled read-only text editor instead of the button, so
        // no clickable button appears.
        if(e.Column == _colDiagnosticFix && wrapper?.Fix == null)
        {
            // No fix available, hide the button.
            e.RepositoryItem = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit
            {
                Enabled = false,
                ReadOnly = true
            };
        }
    }

    private void _btnDeepScan_Click(object sender, EventArgs e)
    {
        // Same refresh, with per-file checks enabled.
        RefreshUi(true);
    }

    private void _pgReload_CustomDisplayText(object sender, CustomDisplayTextEventArgs e)
    {
        // With phase text "Panorama", a display text T becomes "Panorama: T"; after an abort the
        // result is prefixed again as "ABORT IN PROGRESS: Panorama: T".
        if(!string.IsNullOrWhiteSpace(_strPgText))
            e.DisplayText = $"{_strPgText}: {e.DisplayText}";
        if(!_bScanRun)
            e.DisplayText = $"ABORT IN PROGRESS: {e.DisplayText}";
    }

    private void _btnAbortScan_Click(object sender, EventArgs e)
    {
        // Only clears the flag; Reload keeps looping over routes but skips deep checks from now
        // on. Refresh repaints the bar so the abort prefix shows at once.
        _bScanRun = false;
        _pgReload.Refresh();
    }

    #endregion
}
