/*
 * Shows the projects of a solution in a grid next to a tile map and saves the solution when the
 * dialog closes. Each grid row's Tag holds the same ProjectWrapper object that sits in
 * _solution.Projects, so renames, adds and removes reach the solution directly. The map combo
 * picks the tiles: index 0 loads OpenStreetMap tiles through the proxy and a disk cache, and index
 * 1 loads a local MBTiles file. Load builds the map, fills the grid and then restores the saved
 * map source. Selecting a row outlines that project's region on the map. Double-clicking a row
 * returns its path and closes the dialog with OK.
 */
using DevExpress.XtraEditors;
using log4net;
using Shared.ProxyClient.XML;
using Shared.UI.Forms;
using SharpMap.Layers;
using System;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Net;
using System.Windows.Forms;
using AlvoZo.Utils;
using AlvoZo.XML.Projects;
using System.IO;
using BruTile;
using BruTile.Cache;
using BruTile.Predefined;
using BruTile.Web;
using System.Runtime.InteropServices;
using Yaowi.Common.Serialization;
using System.Xml.Serialization;
using NetTopologySuite.IO;
using NetTopologySuite.Geometries;
using SharpMap.Data.Providers;
using SharpMap;
using GeoAPI.Geometries;
using SharpMap.Rendering.Decoration.ScaleBar;

namespace AlvoZo.UI.Forms
{
    [ComVisible(false)]
    internal class SolutionForm : TemplateDialogForm
    {
        #region Private Fields

        /// <summary>
        /// Backing field for SelectedProject; it stays null until a row is double-clicked.
        /// </summary>
        private string _selectedProject;

        /// <summary>
        /// The solution being edited. Projects, LocalMapFile and SelectedService are changed in
        /// place and written back to its Filename on close.
        /// </summary>
        private readonly AlvoZoSolution _solution;


        #endregion


        #region Public Properties

        /// <summary>
        /// The caller reads this after the dialog returns OK; only the double-click handler sets
        /// it.
        /// </summary>
        public string SelectedProject
        {
            get
            {
                return _selectedProject;
            }
            private set
            {
                _selectedProject = value;
            }
        }

        #endregion

        #region Initialisation

        /// <summary>
        /// No map is built here; the map is set up in OnFormLoad, once the controls exist.
        /// </summary>
        public SolutionForm(AlvoZoSolution solution)
        {
            InitializeComponent();
            _solution = solution;
        }

        /// <summary>
        /// Rebuilds the map from the current combo index, starting from the cleared state left by
        /// ResetMap. Indexes 0 and 1 count as ready even when their inner try fails or the local
        /// file is missing, so the scale bar and selection redraw still run on an empty background.
        /// Any other index, for example -1 when nothing is selected, leaves the forbidden image set
        /// by ResetMap. Errors from the outer try disable the map box and are logged and shown.
        /// </summary>
        private void InitializeMap()
        {
            ResetMap();

            bool mapReady = false;
            bool mapNeedsZoomToRegion = false;
            try
            {
                if (_comboMapSource.SelectedIndex == 0) // OpenStreetMap
                {
                    try
                    {
                        // The request is built only to get the configured proxy, whose credentials
                        // are passed on to the tile source.
                        HttpWebRequest webRequest = ProxySettings.GetInstance().GetWebRequest("http://tile.openstreetmap.org/");

                        KnownTileSource osmTileSource = KnownTileSource.OpenStreetMap;
                        string userAgent = "AlvoZo";
                        // The cache folder is MapCachePath with the tile source name appended, so
                        // each known source keeps its tiles apart.
                        FileCache fileCache = new FileCache(PathHelper.MapCachePath + osmTileSource.ToString(), userAgent);
                        OsmRequest osmRequest = new OsmRequest(osmTileSource);
                        OsmTileSource osmTileSource2 = new OsmTileSource(osmRequest, fileCache, null, webRequest.Proxy, webRequest.Proxy != null ? webRequest.Proxy.Credentials : null);
                        TileLayer tileLayer = new TileLayer(osmTileSource2, "Open Street Map");
                        _mapBox.Map.BackgroundLayer.Add(tileLayer);

                        // A zoom under 500 is raised to 500 further down, e.g. 120 becomes 500
                        // while 800 is kept; the actual assignment waits until the map is marked
                        // ready.
                        if (_mapBox.Map.Zoom < 500)
                        {
                            mapNeedsZoomToRegion = true;
                        }
                    }
                    catch (Exception)
                    {
                        // Tile setup errors are swallowed here; the map is still marked ready
                        // below, just without a background layer.
                        if (Debugger.IsAttached)
                        {
                            Debugger.Break();
                        }
                    }

                    mapReady = true;
                }
                else if (_comboMapSource.SelectedIndex == 1) // Local
                {
                    try
                    {
                        string localMapFile = _solution.LocalMapFile;
                        // If no local file is set or the file is gone, no tile layer is added, but
                        // the zoom check and ready flag still apply.
                        if (!string.IsNullOrEmpty(localMapFile) && System.IO.File.Exists(localMapFile))
                        {
                            MbTilesTileSource mbTilesTileSource = new MbTilesTileSource(localMapFile, null, MbTilesType.None);
                            TileLayer tileLayer = new TileLayer(mbTilesTileSource, "Local Map");
                            _mapBox.Map.BackgroundLayer.Add(tileLayer);
                        }

                        if (_mapBox.Map.Zoom < 500)
                        {
                            mapNeedsZoomToRegion = true;
                        }
                    }
                    catch (Exception)
                    {
                        if (Debugger.IsAttached)
                        {
                            Debugger.Break();
                        }
                    }

                    mapReady = true;
                }

                // Removes the forbidden image only when a known source was chosen.
                _mapBox.BackgroundImage = (mapReady ? null : Properties.Resources.imgForbidden48);
                if (mapReady)
                {
                    _mapBox.Map.Decorations.Add(new ScaleBar());
                    _mapBox.MapQueryMode = SharpMap.Forms.MapBox.MapQueryType.VisibleLayers;
                    _mapBox.ShowProgressUpdate = true;

                    if (mapNeedsZoomToRegion)
                    {
                        _mapBox.Map.Zoom = 500;
                    }
                    // ResetMap cleared VariableLayers, so the region of the selected project is
                    // drawn again on the new map.
                    OnProjectGridSelectionChanged(this, EventArgs.Empty);
                    _mapBox.Refresh();
                }
            }
            catch (Exception ex)
            {
                _mapBox.Enabled = false;
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Properties.Resources.strError, ex, true);
                return;
            }
        }

        /// <summary>
        /// Clears every layer collection and decoration so that repeated InitializeMap calls do not
        /// stack tile layers or scale bars, then shows the forbidden image until a source is
        /// loaded.
        /// </summary>
        private void ResetMap()
        {
            _mapBox.Map.Decorations.Clear();
            _mapBox.Map.BackgroundLayer.Clear();
            _mapBox.Map.Layers.Clear();
            _mapBox.Map.VariableLayers.Clear();
            _mapBox.BackgroundImage = Properties.Resources.imgForbidden48;
            _mapBox.ShowProgressUpdate = false;
            _mapBox.Refresh();
            _mapBox.Invalidate();
        }

        #endregion

        #region Form

        /// <summary>
        /// Saves on every close, whatever the DialogResult. Members marked XmlIgnore are skipped. A
        /// save error is shown, but e.Cancel is not set, so the form still closes.
        /// </summary>
        private void OnFormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                string filename = _solution.Filename;
                _solution.SelectedService = _comboMapSource.SelectedIndex;

                using (Yaowi.Common.Serialization.XmlSerializer serializer = new Yaowi.Common.Serialization.XmlSerializer())
                {
                    serializer.SerializationIgnoredAttributeType = typeof (XmlIgnoreAttribute);
                    serializer.Serialize(_solution, filename);
                }
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Properties.Resources.strError, ex, true);
            }
        }

        /// <summary>
        /// InitializeMap runs before any rows exist, so its selection redraw finds nothing. Setting
        /// SelectedIndex at the end fires OnSelectedMapSourceIndexChanged when the index changes,
        /// which builds the map a second time.
        /// </summary>
        private void OnFormLoad(object sender, EventArgs e)
        {
            try
            {
                InitializeMap();

                _gvProjects.Rows.Clear();
                foreach (AlvoZoSolution.ProjectWrapper project in _solution.Projects)
                {
                    int row = _gvProjects.Rows.Add(project.Name, project.Path);
                    _gvProjects.Rows[row].Tag = project;

                    // Red rows mark wrappers whose ProjectReady is false; they stay listed and can
                    // still be chosen.
                    if (!project.ProjectReady)
                    {
                        _gvProjects.Rows[row].DefaultCellStyle.BackColor = Color.Red;
                    }
                }

                // A negative saved index leaves the combo as the designer set it up.
                if (_solution.SelectedService >= 0)
                {
                    _comboMapSource.SelectedIndex = _solution.SelectedService;
                }
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Properties.Resources.strError, ex, true);
            }
        }

        #endregion


        #region Grid

        private void OnProjectGridCellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Only the name column is editable; _colPath is read-only, so edits to column 0
                // are the only ones copied into the wrapper.
                if (e.ColumnIndex == 0)
                {            
                    DataGridViewRow row = _gvProjects.Rows[e.RowIndex];
                    AlvoZoSolution.ProjectWrapper project = (AlvoZoSolution.ProjectWrapper) row.Tag;

                    string name = row.Cells[0].Value.ToString();
                    project.Name = name;
                }
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Properties.Resources.strError, ex, true);
            }
        }

        private void OnProjectGridMouseDoubleClick(object sender, MouseEventArgs e)
        {
            // HitTest gives RowIndex -1 for the header or empty space, so those double-clicks are
            // ignored.
            int index = _gvProjects.HitTest(e.X, e.Y).RowIndex;
            if (index >= 0)
            {
                SelectedProject = ((AlvoZoSolution.ProjectWrapper)_gvProjects.Rows[index].Tag).Path;
                // Setting DialogResult on a form shown modally closes it, which then runs
                // OnFormClosing and saves.
                DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// Draws the selected project's region, read as WKT, as a blue 2-pixel outline and zooms to
        /// its envelope. A project needs a non-empty Region and a RegionSrid above 0 to be drawn.
        /// Other code calls this handler directly to refresh the map after a rebuild or an add.
        /// </summary>
        private void OnProjectGridSelectionChanged(object sender, EventArgs e)
        {
            try
            {
                _btnRemove.Enabled = _gvProjects.SelectedRows.Count > 0;

                // Cleared first so that only one region layer is shown at a time, and none when
                // nothing qualifies.
                _mapBox.Map.VariableLayers.Clear();
                if (_gvProjects.SelectedRows.Count > 0)
                {
                    AlvoZoSolution.ProjectWrapper projectWrapper = (AlvoZoSolution.ProjectWrapper)_gvProjects.SelectedRows[0].Tag;
                    if (projectWrapper == null)
                    {
                        // Returning here still runs the finally block, so the timer is touched on
                        // every path.
                        return;
                    }

                    AlvoZoProject project = projectWrapper.Project;
                    if (project != null && !string.IsNullOrEmpty(project.Region) &&
                        project.RegionSrid > 0)
                    {
                        WKTReader wktReader = new WKTReader();

                        IGeometry region = wktReader.Read(project.Region);

                        VectorLayer vectorLayer = new VectorLayer("RegionLayer")
                        {
                            DataSource = new GeometryProvider(region)
                        };
                        vectorLayer.Style.Line.Color = Color.Blue;
                        vectorLayer.Style.Line.Width = 2f;
                        _mapBox.Map.VariableLayers.Add(vectorLayer);

                        // Interval is static, so this setting applies to every
                        // VariableLayerCollection, not just this map.
                        VariableLayerCollection.Interval = 1000;

                        _mapBox.Map.ZoomToBox(region.EnvelopeInternal);
                        _mapBox.Refresh();
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Properties.Resources.strError, ex, true);
            }
            finally
            {
                VariableLayerCollection.TouchTimer();
            }
        }

        #endregion

        #region Top-Bar

        private void OnAddBtnClick(object sender, EventArgs e)
        {
            // The dialog is not disposed after use.
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = Properties.Resources.strProjectFileFilter;
            if (openFileDialog.ShowDialog(this) == DialogResult.OK)
            {
                // The new wrapper goes into both the solution list and the grid, keeping the Tag
                // pairing used by remove and selection.
                AlvoZoSolution.ProjectWrapper project = new AlvoZoSolution.ProjectWrapper(openFileDialog.FileName);
                _solution.Projects.Add(project);
                int row = _gvProjects.Rows.Add(project.Name, project.Path);
                _gvProjects.Rows[row].Tag = project;

                if (!project.ProjectReady)
                {
                    _gvProjects.Rows[row].DefaultCellStyle.BackColor = Color.Red;
                }

                // Refreshes the Remove button and the region layer for whatever row is now
                // selected.
                OnProjectGridSelectionChanged(sender, e);
            }
        }

        private void OnRemoveBtnClick(object sender, EventArgs e)
        {
            if (_gvProjects.SelectedRows.Count == 0)
            {
                return;
            }

            try
            {
                // Sorting the grid can change its row order relative to _solution.Projects, so
                // the project is found through the row's Tag and removed by reference. The grid
                // row is removed by its own index.
                _solution.Projects.Remove((AlvoZoSolution.ProjectWrapper)_gvProjects.SelectedRows[0].Tag);
                _gvProjects.Rows.RemoveAt(_gvProjects.SelectedRows[0].Index);
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Properties.Resources.strError, ex, true);
            }
        }

        #endregion

        #region Region-Part

        private void OnConfigureBtnClick(object sender, EventArgs e)
        {
            // The chosen file is stored in the solution and saved with it on close.
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = Properties.Resources.strTileDatabaseFilter;
            if (openFileDialog.ShowDialog(this) == DialogResult.OK)
            {
                _solution.LocalMapFile = openFileDialog.FileName;
            }
            // Runs even if the file dialog was cancelled, rebuilding the map from the current
            // source.
            InitializeMap();
        }

        private void OnSelectedMapSourceIndexChanged(object sender, EventArgs e)
        {
            // Only the local source (index 1) has a file to configure.
            _btnConfigure.Enabled = _comboMapSource.SelectedIndex == 1;
            InitializeMap();
        }

        #endregion

        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Grid settings matter to the handlers: MultiSelect is off and FullRowSelect is on, so
        /// SelectedRows[0] is the only selection. The combo's two items, added in order, fix the
        /// meaning of indexes 0 and 1 used in InitializeMap.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SolutionForm));
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this._gvProjects = new System.Windows.Forms.DataGridView();
            this._colName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._colPath = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this._btnAdd = new DevExpress.XtraEditors.SimpleButton();
            this._btnRemove = new DevExpress.XtraEditors.SimpleButton();
            this._grpRegion = new DevExpress.XtraEditors.GroupControl();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this._comboMapSource = new DevExpress.XtraEditors.ComboBoxEdit();
            this._mapBox = new SharpMap.Forms.MapBox();
            this._btnConfigure = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._gvProjects)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._grpRegion)).BeginInit();
            this._grpRegion.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._comboMapSource.Properties)).BeginInit();
            this.SuspendLayout();

            // 
            // _lblDescription
            // 
            this._lblDescription.Appearance.Font = (System.Drawing.Font)resources.GetObject("_lblDescription.Appearance.Font");
            resources.ApplyResources(this._lblDescription, "_lblDescription");
            this._hlpProvider.SetShowHelp(this._lblDescription, (bool)resources.GetObject("_lblDescription.ShowHelp"));
            // 
            // _lblTitle
            // 
            this._lblTitle.Appearance.Font = (System.Drawing.Font)resources.GetObject("_lblTitle.Appearance.Font");
            this._hlpProvider.SetShowHelp(this._lblTitle, (bool)resources.GetObject("_lblTitle.ShowHelp"));
            resources.ApplyResources(this._lblTitle, "_lblTitle");
            // 
            // _hlpProvider
            // 
            resources.ApplyResources(this._hlpProvider, "_hlpProvider");
            // 
            // splitContainer1
            // 
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this._gvProjects);
            this.splitContainer1.Panel1.Controls.Add(this.tableLayoutPanel1);
            this._hlpProvider.SetShowHelp(this.splitContainer1.Panel1, (bool)resources.GetObject("splitContainer1.Panel1.ShowHelp"));
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this._grpRegion);
            this._hlpProvider.SetShowHelp(this.splitContainer1.Panel2, (bool)resources.GetObject("splitContainer1.Panel2.ShowHelp"));
            this._hlpProvider.SetShowHelp(this.splitContainer1, (bool)resources.GetObject("splitContainer1.ShowHelp"));
            // 
            // _gvProjects
            // 
            this._gvProjects.AllowUserToAddRows = false;
            this._gvProjects.AllowUserToDeleteRows = false;
            this._gvProjects.AllowUserToResizeRows = false;
            resources.ApplyResources(this._gvProjects, "_gvProjects");
            this._gvProjects.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this._gvProjects.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this._colName,
            this._colPath});
            this._gvProjects.MultiSelect = false;
            this._gvProjects.Name = "_gvProjects";
            this._gvProjects.RowHeadersVisible = false;
            this._gvProjects.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this._hlpProvider.SetShowHelp(this._gvProjects, (bool)resources.GetObject("_gvProjects.ShowHelp"));
            this._gvProjects.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.OnProjectGridCellEndEdit);
            this._gvProjects.SelectionChanged += new System.EventHandler(this.OnProjectGridSelectionChanged);
            this._gvProjects.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.OnProjectGridMouseDoubleClick);
            // 
            // _colName
            // 
            this._colName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this._colName, "_colName");
            this._colName.Name = "_colName";
            // 
            // _colPath
            // 
            this._colPath.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this._colPath, "_colPath");
            this._colPath.Name = "_colPath";
            this._colPath.ReadOnly = true;
            this._colPath.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this._btnAdd, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this._btnRemove, 1, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this._hlpProvider.SetShowHelp(this.tableLayoutPanel1, (bool)resources.GetObject("tableLayoutPanel1.ShowHelp"));
            // 
            // _btnAdd
            // 
            resources.ApplyResources(this._btnAdd, "_btnAdd");
            this._btnAdd.Image = (System.Drawing.Image)resources.GetObject("_btnAdd.Image");
            this._btnAdd.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
            this._btnAdd.Name = "_btnAdd";
            this._hlpProvider.SetShowHelp(this._btnAdd, (bool)resources.GetObject("_btnAdd.ShowHelp"));
            this._btnAdd.Click += new System.EventHandler(this.OnAddBtnClick);
            // 
            // _btnRemove
            // 
            resources.ApplyResources(this._btnRemove, "_btnRemove");
            this._btnRemove.Image = (System.Drawing.Image)resources.GetObject("_btnRemove.Image");
            this._btnRemove.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
            this._btnRemove.Name = "_btnRemove";
            this._hlpProvider.SetShowHelp(this._btnRemove, (bool)resources.GetObject("_btnRemove.ShowHelp"));
            this._btnRemove.Click += new System.EventHandler(this.OnRemoveBtnClick);
            // 
            // _grpRegion
            // 
            resources.ApplyResources(this._grpRegion, "_grpRegion");
            this._grpRegion.Controls.Add(this.tableLayoutPanel2);
            this._grpRegion.Name = "_grpRegion";
            this._hlpProvider.SetShowHelp(this._grpRegion, (bool)resources.GetObject("_grpRegion.ShowHelp"));
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this._comboMapSource, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this._mapBox, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this._btnConfigure, 1, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this._hlpProvider.SetShowHelp(this.tableLayoutPanel2, (bool)resources.GetObject("tableLayoutPanel2.ShowHelp"));
            // 
            // _comboMapSource
            // 
            resources.ApplyResources(this._comboMapSource, "_comboMapSource");
            this._comboMapSource.Name = "_comboMapSource";
            this._comboMapSource.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("_comboMapSource.Properties.Buttons"))))});
            this._comboMapSource.Properties.Items.AddRange(new object[] {
            resources.GetString("_comboMapSource.Properties.Items"),
            resources.GetString("_comboMapSource.Properties.Items1")});
            this._comboMapSource.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
            this._comboMapSource.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this._hlpProvider.SetShowHelp(this._comboMapSource, (bool)resources.GetObject("_comboMapSource.ShowHelp"));
            this._comboMapSource.SelectedIndexChanged += new System.EventHandler(this.OnSelectedMapSourceIndexChanged);
            // 
            // _mapBox
            // 
            this._mapBox.ActiveTool = SharpMap.Forms.MapBox.Tools.Pan;
            resources.ApplyResources(this._mapBox, "_mapBox");
            this._mapBox.BackColor = System.Drawing.Color.White;
            this.tableLayoutPanel2.SetColumnSpan(this._mapBox, 2);
            this._mapBox.Cursor = System.Windows.Forms.Cursors.Hand;
            this._mapBox.CustomTool = null;
            this._mapBox.FineZoomFactor = 10;
            this._mapBox.MapQueryMode = SharpMap.Forms.MapBox.MapQueryType.VisibleLayers;
            this._mapBox.Name = "_mapBox";
            this._mapBox.PreviewMode = SharpMap.Forms.MapBox.PreviewModes.Fast;
            this._mapBox.QueryGrowFactor = 5F;
            this._mapBox.QueryLayerIndex = 0;
            this._mapBox.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(244)))), ((int)(((byte)(244)))), ((int)(((byte)(244)))));
            this._mapBox.SelectionForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(244)))), ((int)(((byte)(244)))));
            this._hlpProvider.SetShowHelp(this._mapBox, (bool)resources.GetObject("_mapBox.ShowHelp"));
            this._mapBox.ShowProgressUpdate = false;
            this._mapBox.WheelZoomMagnitude = 2D;
            // 
            // _btnConfigure
            // 
            resources.ApplyResources(this._btnConfigure, "_btnConfigure");
            this._btnConfigure.Name = "_btnConfigure";
            this._hlpProvider.SetShowHelp(this._btnConfigure, (bool)resources.GetObject("_btnConfigure.ShowHelp"));
            this._btnConfigure.Click += new System.EventHandler(this.OnConfigureBtnClick);
            // 
            // SolutionForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.splitContainer1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
            this.Name = "SolutionForm";
            this._hlpProvider.SetShowHelp(this, (bool)resources.GetObject("$this.ShowHelp"));
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnFormClosing);
            this.Load += new System.EventHandler(this.OnFormLoad);
            this.Controls.SetChildIndex(this.splitContainer1, 0);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._gvProjects)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._grpRegion)).EndInit();
            this._grpRegion.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._comboMapSource.Properties)).EndInit();
            this.ResumeLayout(false);

                }

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Tiles go in Map.BackgroundLayer and the region outline goes in Map.VariableLayers, so
        /// each can be cleared separately.
        /// </summary>
        private SharpMap.Forms.MapBox _mapBox;
        private DevExpress.XtraEditors.GroupControl _grpRegion;
        private DevExpress.XtraEditors.SimpleButton _btnConfigure;
        private DevExpress.XtraEditors.ComboBoxEdit _comboMapSource;
        private System.Windows.Forms.DataGridView _gvProjects;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private DevExpress.XtraEditors.SimpleButton _btnAdd;
        private DevExpress.XtraEditors.SimpleButton _btnRemove;
        private System.Windows.Forms.DataGridViewTextBoxColumn _colName;
        private System.Windows.Forms.DataGridViewTextBoxColumn _colPath;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        #endregion
    }
}
