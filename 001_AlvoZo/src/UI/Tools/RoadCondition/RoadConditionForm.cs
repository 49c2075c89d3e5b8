/*
 * Runs the road-condition rating tool as a dockable panel with four tabs: login and workspace,
 * then streets, sections and parts, each drilling one level further down. RoadConditionForm owns
 * the shared state: settings, data manager, highlighter, context menus and the designer controls.
 * The nested Tab1 to Tab4 classes wire themselves to those controls. Tab1 handles login on a
 * background thread, SQLite connections, engine feature layers and 2D map layers. Tab2 to Tab4
 * fill their grids from the data manager's street, section and part dictionaries and keep
 * selection and visibility in step. Status changes travel upward from parts to sections to streets
 * and then into the statistics.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using log4net;
using Microsoft.Data.Sqlite;
using AlvoZo.NET;
using AlvoZo.Shared.Classes;
using AlvoZo.UI.Forms;
using AlvoZo.UI.Tools.Map;
using AlvoZo.UI.Tools.VectorData;
using AlvoZo.XML.Tools;
using Shared.UI.Forms;
using SharpMap.Layers;
using SharpMap.Rendering;
using SharpMap.Rendering.Symbolizer;
using SharpMap.Rendering.Thematics;
using Shared.Core;
using Shared.Core.Common;
using Shared.Sqlite.Utils;

namespace AlvoZo.UI.Tools.RoadCondition
{
    /// <summary>
    /// Tool panel that builds its tab helpers in its constructor and hands them to one another
    /// through its internal fields. Login, logout and model load or close are routed here, and from
    /// here to the helpers in a fixed order.
    /// </summary>
    public class RoadConditionForm : TemplateToolControl
    {
        /// <summary>
        /// Contract Tab1 fulfils: it hands out a cached SQLite connection per layer wrapper and
        /// lists a layer's user-visible columns, flagging internal and geometry ones.
        /// </summary>
        public interface IConnectionFactory
        {
            /// <summary>
            /// An optional strSource overrides the path resolved from the wrapper, and only on the
            /// first call for that wrapper; later calls return the cached connection whatever is
            /// passed.
            /// </summary>
            DbConnection GetConnection(RoadConditionSettings.LayerWrapper w, string strSource = null);
            (string, string)[] GetColumnNamesAndTypes(RoadConditionSettings.LayerWrapper w, out bool[] arrColumNamesAndTypesInternals, out bool[] arrColumNamesAndTypesGeom);
        }

        public const int GeometryBufferSize = 1048576;
        public const string CategoryName = "#RoadConditionTool#";
        /// <summary>
        /// Status-bar lock indicator: it starts locked in the constructor, InitializeUi switches it
        /// to unlocked when a model is present, and the finally block of ResetUi always locks it
        /// again.
        /// </summary>
        private readonly BarStaticItem _barItemRoadCondition;

        /// <summary>
        /// Row background colours that SetBackgroundColor picks per working status. Because they
        /// are static and writable, changing them affects every grid row coloured afterwards on all
        /// instances.
        /// </summary>
        public static Color DefaultTodoColor = Color.FromKnownColor(KnownColor.Window);
        public static Color DefaultDoneColor = Color.LightGreen;
        public static Color DefaultMarkedColor_i = Color.LightSkyBlue;
        public static Color DefaultMarkedColor_e = Color.MediumTurquoise;
        public static Color DefaultMissingValueColor = Color.LightCoral;

        /// <summary>
        /// Central store of streets, sections and parts. It is created with Tab1 as its connection
        /// source, so Tab1 must exist before it is constructed.
        /// </summary>
        internal readonly RoadConditionDataManager _dataManager;
        private readonly RoadConditionDataManagerGridViewControl _dataManagerControl;
        /// <summary>
        /// Parts view shared with the context menus, which receive it when they are created at
        /// login. Tab1.RefreshGrids refreshes it and closes its wizard after a schema edit.
        /// </summary>
        public RoadConditionParts _formParts;
        /// <summary>
        /// Draws and clears 3D highlights of part overlays. The tab grids, the key handler and
        /// login/logout all call into it.
        /// </summary>
        internal readonly Highlighter _highlighter;

        /// <summary>
        /// Tab helpers. Each one subscribes to events on the designer controls of its own tab page
        /// and reaches its siblings through these fields.
        /// </summary>
        internal readonly Tab1 _tab1;
        internal readonly Tab2 _tab2;
        internal readonly Tab3 _tab3;
        internal readonly Tab4 _tab4;
        internal ICityViewer _PointcloudService;
        /// <summary>
        /// Context menus that exist only while logged in. OnLoggedIn(true) creates them and
        /// OnLoggedIn(false) disposes them; the grids' right-click handlers show them.
        /// </summary>
        internal RoadConditionMenu _cmConditionMenu;
        internal Tab2Menu _cmTab2Menu;
        internal Tab3Menu _cmTab3Menu;
        internal Tab4Menu _cmTab4Menu;
        /// <summary>
        /// Viewer wrapper built around the 3D form. Its ModelLoaded and ModelClosed events drive
        /// enabling, logout and data-manager rebinding.
        /// </summary>
        internal ICityViewer _iCityViewer;
        /// <summary>
        /// Last street name written by Tab3 or Tab4 when their grid is refreshed. This is separate
        /// from the label text that SetStipStatusString sets.
        /// </summary>
        internal string _stripStatus;

        internal Point? _DataGridEditFormLocation;

        private System.ComponentModel.IContainer components;
        private TabControl _tabControl;
        private TabPage _tabPage1;
        private GroupControl _groupWorkspace;
        private SimpleButton _btnSelectWorkspace;
        private GroupControl _groupCredentials;
        private ProgressBar _progressBar;
        private LabelControl label1;
        private LabelControl label2;
        private SimpleButton _btnLogin;
        private LabelControl _labelDate;
        private TextEdit _textUser;
        private SimpleButton _btnSaveShapeResult;
        private SimpleButton _btnLogout;
        private TabPage _tabPage2;
        private TextEdit _textSearchStreet;
        private LabelControl _lblStatusStreet;
        private DataGridView _gvStreets;
        private TabPage _tabPage3;
        private TextEdit _textSearchStreet1;
        private LabelControl _lblStatusSections;
        private DataGridView _gvSections;
        private TabPage _tabPage4;
        private DataGridView _gvParts;
        private TextEdit _textSearchStreet2;
        private LabelControl _lblStatusParts;
        private CheckButton _btnMoveVectorTool;
        private DataGridViewCheckBoxColumn StreetShow;
        private DataGridViewTextBoxColumn StreetKey;
        private DataGridViewTextBoxColumn StreetStreetName;
        private DataGridViewTextBoxColumn StreetSectionsTotal;
        private DataGridViewTextBoxColumn StreetPartsTotal;
        private DataGridViewTextBoxColumn StreetPartsMarked_e;
        private DataGridViewTextBoxColumn StreetPartsMarked_i;
        private DataGridViewTextBoxColumn StreetPercentageReady;
        private DataGridViewCheckBoxColumn SectionShow;
        private DataGridViewTextBoxColumn SectionName;
        private DataGridViewTextBoxColumn SecPartsTotal;
        private DataGridViewTextBoxColumn SecPartsMarked_i;
        private DataGridViewTextBoxColumn SecPartsMarked_e;
        private DataGridViewTextBoxColumn SecReady;
        private DataGridViewCheckBoxColumn dataGridViewCheckBoxColumn1;
        private DataGridViewTextBoxColumn PartName;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private SimpleButton _btnSchema;
        private SimpleButton _btnProperties;
        private TableLayoutPanel tableLayoutPanel1;
        private TableLayoutPanel tableLayoutPanel2;
        private TableLayoutPanel tableLayoutPanel3;
        private GroupControl _groupStatistics;
        private LabelControl labelControl3;
        private LabelControl labelControl1;
        private LabelControl _lblStreetsCompleted;
        private LabelControl _lblPercent;

        /// <summary>
        /// Builds the panel. InitializeComponent must run first, because the tab helpers subscribe
        /// to control events and would meet null fields otherwise. Settings are created before the
        /// helpers, the data manager after Tab1, and the grid adapter after the data manager.
        /// Viewer events are hooked last, then the panel enables itself according to whether a
        /// model is already loaded.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal RoadConditionForm(MapForm formMap, VectorDataForm controlVector, AlvoZoForm form3d)
        {
            InitializeComponent();
            // The lock item is created in code rather than by the designer and appended to the
            // inherited status bar.
            _barItemRoadCondition = new BarStaticItem();
            _barItemRoadCondition.Glyph = global::AlvoZo.Properties.Resources.imgLock16;
            _barItemRoadCondition.Hint = global::AlvoZo.Properties.Resources.strFeatureLocked;
            _barItemRoadCondition.PaintStyle = BarItemPaintStyle.CaptionGlyph;
            _barItemRoadCondition.Border = BorderStyles.NoBorder;
            _barStatus.ItemLinks.Add(_barItemRoadCondition);

            _iCityViewer = new ICityViewerImpl(form3d);

            // Settings are keyed by the form's full type name, so every instance of this tool
            // shares one settings key.
            this._settings = new RoadConditionSettings(this.GetType().FullName);

            this._tab1 = new Tab1(this, _tabPage1, formMap, controlVector);
            this._tab2 = new Tab2(this, _tabPage2);
            this._tab3 = new Tab3(this, _tabPage3);
            this._tab4 = new Tab4(this, _tabPage4);
            this._highlighter = new Highlighter(this);
            // The data manager receives Tab1 as the object that hands out database connections and
            // column lists.
            this._dataManager = new RoadConditionDataManager(_iCityViewer, _tab1);
            this._dataManagerControl = new RoadConditionDataManagerGridViewControl(_gvStreets, _dataManager);
            this._formParts = new RoadConditionParts(this);

            // These handlers are separate from the OnModelLoaded override: they log out and toggle
            // enabling, while the override wires engine events through Tab1.
            _iCityViewer.ModelLoaded += RuntimeOnModelLoaded;
            _iCityViewer.ModelClosed += RuntimeOnModelClosed;

            // Starts all three status labels blank until a grid selection fills them.
            SetStipStatusString(string.Empty);
            UpdateUI();
        }

        /// <summary>
        /// Called by the base tool control to prepare the panel. It unlocks the content only when
        /// the engine reports a loaded model (value 1), and it always restores the last user name
        /// from settings. Failures are logged and shown, not rethrown.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void InitializeUi()
        {
            try
            {
                if (AlvoZoNET.IsModelLoaded() == 1)
                {
                    _pnlContent.Enabled = Enabled = true;
                    _barItemRoadCondition.Glyph = global::AlvoZo.Properties.Resources.imgLockOpen16;
                    _barItemRoadCondition.Hint = global::AlvoZo.Properties.Resources.strFeatureUnlocked;
                }
                // Pre-fills the user box, so login needs only a click if the name has not changed.
                _textUser.Text = SettingsRoadCondition.User;
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, global::AlvoZo.Properties.Resources.strError, ex);
            }
        }

        /// <summary>
        /// Clears the user name. The finally block guarantees the panel ends locked, disabled and
        /// not dirty even if clearing throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void ResetUi()
        {
            try
            {
                _textUser.Text = null;
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, global::AlvoZo.Properties.Resources.strError, ex);
            }
            finally
            {
                _barItemRoadCondition.Glyph = global::AlvoZo.Properties.Resources.imgLock16;
                _barItemRoadCondition.Hint = global::AlvoZo.Properties.Resources.strFeatureLocked;

                _pnlContent.Enabled = Enabled = false;
                // Resetting marks the tool clean, so the host will not offer to save a panel that
                // has just been emptied.
                Dirty = false;
            }
        }

        /// <summary>
        /// Forwards model load to Tab1, which subscribes to the engine's selection, context-menu
        /// and double-click events. OnModelClosed is its exact counterpart.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnModelLoaded()
        {
            _tab1.OnModelLoaded();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnModelClosed()
        {
            _tab1.OnModelClosed();
        }

        /// <summary>
        /// Saves base context, then tidies the workspace when logged in and this is not a backup.
        /// Any file in the data folder that no layer's source resolves to is deleted. For the
        /// default project the layer list is emptied instead. The finally block clears Dirty for
        /// non-backup saves even on the early not-logged-in return.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void SaveContext(string strDirectory, bool bBackup)
        {
            base.SaveContext(strDirectory, bBackup);
            try
            {
                // Returning here still runs the finally block, so a non-backup save while logged
                // out still clears the dirty flag.
                if (!LoggedIn)
                {
                    return;
                }

                RoadConditionSettings settings = (RoadConditionSettings)_settings;
                if (!bBackup)
                {
                    // An unsaved default project has no folder, so the layers cannot point to a
                    // data path and are dropped instead.
                    if (Project.IsDefault)
                    {
                        settings.Layers.Clear();
                    }
                    else
                    {
                        // The data folder sits beside the project file. Creating it here keeps
                        // Directory.GetFiles from throwing on first save.
                        string strPath = Path.Combine(Path.GetDirectoryName(Project.Filename), settings.DataPath);
                        if (!Directory.Exists(strPath))
                        {
                            Directory.CreateDirectory(strPath);
                        }
                        string[] files = Directory.GetFiles(strPath);
                        foreach (string file in files)
                        {
                            // A file is kept only if some layer's resolved source path matches it.
                            // A file that no layer refers to is removed.
                            bool bDelete = true;
                            foreach (RoadConditionSettings.LayerWrapper w in settings.Layers)
                            {
                                if (!string.IsNullOrEmpty(w.Source))
                                {
                                    string strAbs;
                                    // Resolves and caches the absolute source once: project folder
                                    // plus DataPath plus the source's file name. The comparison
                                    // ignores case, so "Roads.sqlite" matches "roads.sqlite" on
                                    // disk.
                                    if ((strAbs = w.SourceAbs = w.SourceAbs ?? Path.Combine(Path.Combine(Path.GetDirectoryName(Project.Filename), settings.DataPath), Path.GetFileName(w.Source))).ToLower() == file.ToLower())
                                    {
                                        bDelete = false;
                                        break;
                                    }
                                }
                            }
                            if (bDelete)
                            {
                                try
                                {
                                    // A file that cannot be deleted, for example one that is still
                                    // open, is skipped silently so the rest of the save continues.
                                    File.Delete(file);
                                }
                                catch (Exception)
                                {
                                    if (Debugger.IsAttached)
                                    {
                                        Debugger.Break();
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, global::AlvoZo.Properties.Resources.strError, ex);
            }
            finally
            {
                if (!bBackup)
                {
                    Dirty = false;
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void SetDirtyFlag()
        {
            this.Dirty = true;
        }

        /// <summary>
        /// Brings the panel to the front for a feature request. The request is re-queued onto the
        /// UI thread whenever the handle is missing or the caller is on another thread. Errors are
        /// logged and shown.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void FocusFeature(int iId, string strContext, string strDataSource)
        {
            // Without a window handle, BeginInvoke has nowhere to post. The dock panel is shown
            // first, then the same call is queued again.
            if (IsHandleCreated == false)
            {
                DockPanel.Show();
                BeginInvoke(new MethodInvoker(() => FocusFeature(iId, strContext, strDataSource)));
                return;
            }

            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(() => this.FocusFeature(iId, strContext, strDataSource)));
                return;
            }

            try
            {
                // Makes the dock panel visible and active before any layer is looked at, so the
                // user sees the tool respond.
                if (this.DockPanel.Visibility != DockVisibility.Visible)
                {
                    this.DockPanel.Visibility = DockVisibility.Visible;
                }
                this.DockPanel.DockManager.ActivePanel = this.DockPanel;

                RoadConditionSettings settings = (RoadConditionSettings)_settings;
                foreach (RoadConditionSettings.LayerWrapper w in settings.Layers)
                {
                    if (Debugger.IsAttached)
                    {
                        Debugger.Break();
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, global::AlvoZo.Properties.Resources.strError, ex);
            }
        }

        /// <summary>
        /// Typed view of the base _settings. Every access performs the cast, so _settings must
        /// remain a RoadConditionSettings.
        /// </summary>
        internal RoadConditionSettings SettingsRoadCondition
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return (RoadConditionSettings)_settings; }
        }

        /// <summary>
        /// CtrlViewer and Runtime both return the same viewer; Runtime is the name the tab helpers
        /// and UpdateUI use.
        /// </summary>
        internal ICityViewer CtrlViewer
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _iCityViewer;
            }
        }

        internal ICityViewer Runtime
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return CtrlViewer; }
        }

        /// <summary>
        /// Login state lives in Tab1. The form only forwards it, so Tab1 must be constructed before
        /// anything reads this property.
        /// </summary>
        public bool LoggedIn
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _tab1.LoggedIn; }
        }

        /// <summary>
        /// Returns the user name box text whatever the login state; it only breaks into an attached
        /// debugger when read while logged out.
        /// </summary>
        public string User
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (_tab1.LoggedIn == false && Debugger.IsAttached)
                {
                    Debugger.Break();
                }
                return _textUser.Text;
            }
        }

        /// <summary>
        /// On model close, logs out first so connections and map layers are released, then disables
        /// the panel through UpdateUI.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RuntimeOnModelClosed()
        {
            var pcs = (ICityViewerImpl)_iCityViewer;

            LogOut();
            UpdateUI();
        }

        /// <summary>
        /// Rebinds the data manager to the viewer, then re-enables the panel. A
        /// NotSupportedException from rebinding is swallowed, which also skips UpdateUI for that
        /// load.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RuntimeOnModelLoaded()
        {
            try
            {
                var pcs = (ICityViewerImpl)_iCityViewer;

                _dataManager.SetRuntimeAndModel(_iCityViewer);
                UpdateUI();
            }
            catch (NotSupportedException)
            {
            }
        }

        /// <summary>
        /// Tears down a session in dependency order. Tab1 releases map layers and connections, then
        /// the street grid is cleared and highlights are dropped, and only then is the shared data
        /// emptied. Finally the login tab is shown and the scene is re-rendered without highlights.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void LogOut()
        {
            _tab1.OnLoggedOut();
            _tab2.OnLoggedOut();
            _highlighter.OnLoggedOut();

            // Data is cleared only after the grids and highlighter have let go of their rows and
            // overlays.
            _dataManager.ClearAll();

            // Moving to the login tab fires OnTabControlSelectedIndexChanged, which now sees
            // LoggedIn false and disables the street and section tabs.
            _tabControl.SelectedTab = _tabPage1;
            _iCityViewer.Render();
        }

        /// <summary>
        /// Writes the same text to the status labels of the street, section and part tabs, so
        /// switching tabs shows a consistent context.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void SetStipStatusString(string status)
        {
            _lblStatusStreet.Text = _lblStatusSections.Text = _lblStatusParts.Text = status;
        }

        /// <summary>
        /// Ties the panel and its first three tab pages to whether the viewer has a model. With no
        /// model, nothing on the panel accepts input.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateUI()
        {
            bool bLoaded = Runtime.IsModelLoaded;

            Enabled = bLoaded;
            _tabPage1.Enabled = bLoaded;
            _tabPage2.Enabled = bLoaded;
            _tabPage3.Enabled = bLoaded;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Guards the data tabs and keeps child grids in step with the parent selection. A
        /// logged-out user is sent back to the login tab. Index 2 is the sections page and index 3
        /// the parts page, following the order in which the designer added them.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void OnTabControlSelectedIndexChanged(object sender, EventArgs e)
        {
            if (LoggedIn == false && _tabControl.SelectedTab != _tabPage1)
            {
                _tabControl.SelectedTab = _tabPage1;  //Default Tab for login
                // The user tried to access a protected tab page, regain control...
                _tabPage2.Enabled = _tabPage3.Enabled = false;
            }
            else
            {
                // ...and let him pass
                _tabPage2.Enabled = _tabPage3.Enabled = true;
            }
            // Grids are refreshed lazily: a child grid is rebuilt only when its parent's selection
            // has changed since the child was last filled.
            switch (_tabControl.SelectedIndex)
            {
                // Sections tab: rebuild only if Tab2's selected street differs from the one Tab3
                // shows. A null street leaves the old grid in place.
                case 2: if (_tab3.CurrentStreet != _tab2.CurrentStreet && _tab2.CurrentStreet != null) { _tab3.RefreshGridView(_tab2.CurrentStreet); } break;
                // Parts tab: first bring sections up to date, so that Tab3.CurrentSection reflects
                // the current street before it is compared with Tab4's section.
                case 3:
                {
                    if (_tab3.CurrentStreet != _tab2.CurrentStreet && _tab2.CurrentStreet != null)
                    {
                        _tab3.RefreshGridView(_tab2.CurrentStreet);
                    }

                    if (_tab3.CurrentSection != _tab4.CurrentSection)
                    {
                        _tab4.RefreshGridView(_tab3.CurrentSection);
                    }
                }
                    break;
            }
        }

        /// <summary>
        /// Applies the outcome of a login attempt. It is called from the login thread, so it
        /// re-posts itself to the UI thread. Success shows the session tools, jumps to the streets
        /// tab and creates the context menus. Failure re-enables credential entry and disposes the
        /// menus.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnLoggedIn(bool bLoggedIn)
        {
            // The background thread must not touch controls. The call is queued with the same
            // argument and returns; the UI-thread run does the work.
            if (InvokeRequired)
            {
                BeginInvoke(new FuncIn<bool>(OnLoggedIn), bLoggedIn);
                _iCityViewer.Render();
                return;
            }
            // The flag is set before the statistics update, because UpdateStatistics returns early
            // while logged out.
            _tab1.SetLoggedIn(bLoggedIn);
            _tab1.UpdateStatistics();
            _formParts.Enabled = bLoggedIn;
            _tabPage2.Enabled = bLoggedIn;
            _tabPage3.Enabled = bLoggedIn;
            _tabPage4.Enabled = bLoggedIn;

            if (bLoggedIn)
            {
                // Turns the indeterminate login spinner into a full bar to signal completion.
                _progressBar.Value = _progressBar.Maximum;
                _progressBar.Style = ProgressBarStyle.Blocks;
                _groupCredentials.Enabled = _groupWorkspace.Enabled = false;

                _btnLogout.Visible = _btnSaveShapeResult.Visible = _btnMoveVectorTool.Visible = _btnProperties.Visible = _btnSchema.Visible = _groupStatistics.Visible = true;
                // Jumping to the streets tab passes the index-change guard, because LoggedIn is
                // already true at this point.
                _tabControl.SelectedTab = _tabPage2;

                // The menus are built per session, so each one captures the parts view and viewer
                // of the current login.
                _cmConditionMenu = new RoadConditionMenu(_iCityViewer, this, _formParts);
                _cmTab2Menu = new Tab2Menu(_iCityViewer, this, _formParts);
                _cmTab3Menu = new Tab3Menu(_iCityViewer, this, _formParts);
                _cmTab4Menu = new Tab4Menu(_iCityViewer, this, _formParts);
                _highlighter.OnLoggedIn();
            }
            else
            {
                // Failed or ended login: the bar is hidden and credentials can be edited again.
                // Each menu is disposed only if it was created.
                _progressBar.Visible = false;
                _groupCredentials.Enabled = _groupWorkspace.Enabled = true;
                if (_cmConditionMenu != null)
                {
                    _cmConditionMenu.Dispose();
                    _cmConditionMenu = null;
                }
                if (this._cmTab2Menu != null)
                {
                    this._cmTab2Menu.Dispose();
                    this._cmTab2Menu = null;
                }
                if (this._cmTab3Menu != null)
                {
                    this._cmTab3Menu.Dispose();
                    this._cmTab3Menu = null;
                }
            }

            _iCityViewer.Render();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static RoadConditionForm()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static void SetBackgroundColor(DataGridViewRow row, StreetPartWorkingStatus status)
        {
            Color color;
            switch (status)
            {
                case StreetPartWorkingStatus.MARKED_intern:
                    color = DefaultMarkedColor_i;
                    break;
                case StreetPartWorkingStatus.MARKED_extern:
                    color = DefaultMarkedColor_e;
                    break;
                case StreetPartWorkingStatus.DONE:
                    color = DefaultDoneColor;
                    break;
                default:
                case StreetPartWorkingStatus.TODO:
                    color = DefaultTodoColor;
                    break;
            }

            foreach (DataGridViewCell c in row.Cells)
            {
                c.Style.BackColor = color;
            }
        }

        /// <summary>
        /// Selects every row whose Tag equals the given object, makes the first match current, and
        /// scrolls it toward the top. Equality uses the Tag's Equals, so every row must have a
        /// non-null Tag.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static void SelectRow(DataGridView gv, object tag)
        {
            DataGridViewRow rowFirstSelected = null;
            foreach (DataGridViewRow r in gv.Rows)
            {
                object o = r.Tag;
                // Selecting the matching rows does not clear existing selections itself; the grids
                // are single-select, so the grid drops the previous row.
                if (o.Equals(tag))
                {
                    rowFirstSelected = r;
                    r.Selected = true;
                }
            }

            // Setting CurrentCell scrolls the row into view before the top-row scroll below is
            // tried.
            if (rowFirstSelected != null)
            {
                // make sure "Selected" can be scrollable to TOP ONLY.  
                //  consider :  if this is the last index, it's bottom will be the FIRST one too.
                //              in other case, setting the value of FirstDisplayedScrollingRowIndex below will raise an exception
                gv.CurrentCell = rowFirstSelected.Cells[0];
                int i = rowFirstSelected.Index;
                // Steps the requested top index back until the grid accepts it. For example, with
                // 20 rows where only 10 fit and a target at index 18, values are rejected until
                // one leaves the view filled. Index 0 is never tried, because the row is already
                // current and visible.
                while (i > 0)
                {
                    try
                    {
                        gv.FirstDisplayedScrollingRowIndex = i;
                        break;
                    }
                    catch (Exception)
                    {
                        i--;
                    }
                }
            }
        }

        /// <summary>
        /// Cancels switching to a disabled tab page, so enabling the pages is what controls
        /// reachability; the index-change guard covers the rest.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void _tabControl_Selecting(object sender, TabControlCancelEventArgs e)
        {
            TabPage p = e.TabPage;
            if (p.Enabled == false)
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Disposes designer components before the base, which releases the controls themselves.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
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
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(RoadConditionForm));
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle5 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle6 = new DataGridViewCellStyle();
            this._tabControl = new System.Windows.Forms.TabControl();
            this._tabPage1 = new System.Windows.Forms.TabPage();
            this._groupStatistics = new DevExpress.XtraEditors.GroupControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this._lblStreetsCompleted = new DevExpress.XtraEditors.LabelControl();
            this._lblPercent = new DevExpress.XtraEditors.LabelControl();
            this._btnMoveVectorTool = new DevExpress.XtraEditors.CheckButton();
            this._groupWorkspace = new DevExpress.XtraEditors.GroupControl();
            this._btnSelectWorkspace = new DevExpress.XtraEditors.SimpleButton();
            this._groupCredentials = new DevExpress.XtraEditors.GroupControl();
            this._progressBar = new System.Windows.Forms.ProgressBar();
            this.label1 = new DevExpress.XtraEditors.LabelControl();
            this.label2 = new DevExpress.XtraEditors.LabelControl();
            this._btnLogin = new DevExpress.XtraEditors.SimpleButton();
            this._labelDate = new DevExpress.XtraEditors.LabelControl();
            this._textUser = new DevExpress.XtraEditors.TextEdit();
            this._btnSaveShapeResult = new DevExpress.XtraEditors.SimpleButton();
            this._btnSchema = new DevExpress.XtraEditors.SimpleButton();
            this._btnProperties = new DevExpress.XtraEditors.SimpleButton();
            this._btnLogout = new DevExpress.XtraEditors.SimpleButton();
            this._tabPage2 = new System.Windows.Forms.TabPage();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this._lblStatusStreet = new DevExpress.XtraEditors.LabelControl();
            this._gvStreets = new System.Windows.Forms.DataGridView();
            this.StreetShow = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.StreetKey = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.StreetStreetName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.StreetSectionsTotal = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.StreetPartsTotal = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.StreetPartsMarked_e = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.StreetPartsMarked_i = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.StreetPercentageReady = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._textSearchStreet = new DevExpress.XtraEditors.TextEdit();
            this._tabPage3 = new System.Windows.Forms.TabPage();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this._textSearchStreet1 = new DevExpress.XtraEditors.TextEdit();
            this._lblStatusSections = new DevExpress.XtraEditors.LabelControl();
            this._gvSections = new System.Windows.Forms.DataGridView();
            this.SectionShow = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.SectionName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SecPartsTotal = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SecPartsMarked_i = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SecPartsMarked_e = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SecReady = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._tabPage4 = new System.Windows.Forms.TabPage();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this._gvParts = new System.Windows.Forms.DataGridView();
            this.dataGridViewCheckBoxColumn1 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.PartName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._textSearchStreet2 = new DevExpress.XtraEditors.TextEdit();
            this._lblStatusParts = new DevExpress.XtraEditors.LabelControl();
            this._pnlContent.SuspendLayout();
            this._tabControl.SuspendLayout();
            this._tabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._groupStatistics)).BeginInit();
            this._groupStatistics.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._groupWorkspace)).BeginInit();
            this._groupWorkspace.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._groupCredentials)).BeginInit();
            this._groupCredentials.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._textUser.Properties)).BeginInit();
            this._tabPage2.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._gvStreets)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._textSearchStreet.Properties)).BeginInit();
            this._tabPage3.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._textSearchStreet1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._gvSections)).BeginInit();
            this._tabPage4.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._gvParts)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._textSearchStreet2.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // _hlpProvider
            // 
            resources.ApplyResources(this._hlpProvider, "_hlpProvider");
            // 
            // _pnlContent
            // 
            this._pnlContent.Controls.Add(this._tabControl);
            resources.ApplyResources(this._pnlContent, "_pnlContent");
            // 
            // _tabControl
            // 
            resources.ApplyResources(this._tabControl, "_tabControl");
            this._tabControl.Controls.Add(this._tabPage1);
            this._tabControl.Controls.Add(this._tabPage2);
            this._tabControl.Controls.Add(this._tabPage3);
            this._tabControl.Controls.Add(this._tabPage4);
            this._tabControl.Name = "_tabControl";
            this._tabControl.SelectedIndex = 0;
            // 
            // _hlpProvider
            // 
            this._hlpProvider.SetShowHelp(this._tabControl, ((bool)(resources.GetObject("resource.ShowHelp"))));
            this._tabControl.SelectedIndexChanged += new System.EventHandler(this.OnTabControlSelectedIndexChanged);
            this._tabControl.Selecting += new System.Windows.Forms.TabControlCancelEventHandler(this._tabControl_Selecting);
            // 
            // _tabPage1
            // 
            this._tabPage1.Controls.Add(this._groupStatistics);
            this._tabPage1.Controls.Add(this._btnMoveVectorTool);
            this._tabPage1.Controls.Add(this._groupWorkspace);
            this._tabPage1.Controls.Add(this._groupCredentials);
            this._tabPage1.Controls.Add(this._btnSaveShapeResult);
            this._tabPage1.Controls.Add(this._btnSchema);
            this._tabPage1.Controls.Add(this._btnProperties);
            this._tabPage1.Controls.Add(this._btnLogout);
            resources.ApplyResources(this._tabPage1, "_tabPage1");
            this._tabPage1.Name = "_tabPage1";
            // 
            // _hlpProvider
            // 
            this._hlpProvider.SetShowHelp(this._tabPage1, ((bool)(resources.GetObject("resource.ShowHelp1"))));
            // 
            // _groupStatistics
            // 
            resources.ApplyResources(this._groupStatistics, "_groupStatistics");
            this._groupStatistics.Controls.Add(this.labelControl3);
            this._groupStatistics.Controls.Add(this.labelControl1);
            this._groupStatistics.Controls.Add(this._lblStreetsCompleted);
            this._groupStatistics.Controls.Add(this._lblPercent);
            this._groupStatistics.Name = "_groupStatistics";
            // 
            // _hlpProvider
            // 
            this._hlpProvider.SetShowHelp(this._groupStatistics, ((bool)(resources.GetObject("resource.ShowHelp2"))));
            // 
            // labelControl3
            // 
            resources.ApplyResources(this.labelControl3, "labelControl3");
            this.labelControl3.Name = "labelControl3";
            // 
            // _hlpProvider
            // 
            this._hlpProvider.SetShowHelp(this.labelControl3, ((bool)(resources.GetObject("resource.ShowHelp3"))));
            // 
            // labelControl1
            // 
            resources.ApplyResources(this.labelControl1, "labelControl1");
            this.labelControl1.Name = "labelControl1";
            // 
            // _hlpProvider
            // 
            this._hlpProvider.SetShowHelp(this.labelControl1, ((bool)(resources.GetObject("resource.ShowHelp4"))));
            // 
            // _lblStreetsCompleted
            // 
            resources.ApplyResources(this._lblStreetsCompleted, "_lblStreetsCompleted");
            this._lblStreetsCompleted.Name = "_lblStreetsCompleted";
            // 
            // _hlpProvider
            // 
            this._hlpProvider.SetShowHelp(this._lblStreetsCompleted, ((bool)(resources.GetObject("resource.ShowHelp5"))));
            // 
            // _lblPercent
            // 
            resources.ApplyResources(this._lblPercent, "_lblPercent");
            this._lblPercent.Name = "_lblPercent";
            // 
            // _hlpProvider
            // 
            this._hlpProvider.SetShowHelp(this._lblPercent, ((bool)(resources.GetObject("resource.ShowHelp6"))));
            // 
            // _btnMoveVectorTool
            // 
            resources.ApplyResources(this._btnMoveVectorTool, "_btnMoveVectorTool");
            this._btnMoveVectorTool.Name = "_btnMoveVectorTool";
            // 
            // _hlpProvider
            // 
            this._hlpProvider.SetShowHelp(this._btnMoveVectorTool, ((bool)(resources.GetObject("resource.ShowHelp7"))));
            // 
            // _groupWorkspace
            // 
            resources.ApplyResources(this._groupWorkspace, "_groupWorkspace");
            this._groupWorkspace.Controls.Add(this._btnSelectWorkspace);
            this._groupWorkspace.Name = "_groupWorkspace";
            // 
            // _hlpProvider
            // 
            this._hlpProvider.SetShowHelp(this._groupWorkspace, ((bool)(resources.GetObject("resource.ShowHelp8"))));
            // 
            // _btnSelectWorkspace
            // 
            resources.ApplyResources(this._btnSelectWorkspace, "_btnSelectWorkspace");
            this._btnSelectWorkspace.Name = "_btnSelectWorkspace";
            // 
            // _hlpProvider
            // 
            this._hlpProvider.SetShowHelp(this._btnSelectWorkspace, ((bool)(resources.GetObject("resource.ShowHelp9"))));
            // 
            // _groupCredentials
            // 
            resources.ApplyResources(this._groupCredentials, "_groupCredentials");
            this._groupCredentials.Controls.Add(this._progressBar);
            this._groupCredentials.Controls.Add(this.label1);
            this._groupCredentials.Controls.Add(this.label2);
            this._groupCredentials.Controls.Add(this._btnLogin);
            this._groupCredentials.Controls.Add(this._labelDate);
            this._groupCredentials.Controls.Add(this._textUser);
            this._groupCredentials.Name = "_groupCredentials";
            // 
            // _hlpProvider
            // 
            this._hlpProvider.SetShowHelp(this._groupCredentials, ((bool)(resources.GetObject("resource.ShowHelp10"))));
            // 
            // _progressBar
            // 
            resources.ApplyResources(this._progressBar, "_progressBar");
            this._progressBar.Name = "_progressBar";
            // 
            // _hlpProvider
            // 
            this._hlpProvider.SetShowHelp(this._progressBar, ((bool)(resources.GetObject("resource.ShowHelp11"))));
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // _hlpProvider
            // 
            this._hlpProvider.SetShowHelp(this.label1, ((bool)(resources.GetObject("resource.ShowHelp12"))));
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // _hlpProvider
            // 
            this._hlpProvider.SetShowHelp(this.label2, ((bool)(resources.GetObject("resource.ShowHelp13"))));
            // 
            // _btnLogin
            // 
            resources.ApplyResources(this._btnLogin, "_btnLogin");
            this._btnLogin.Name = "_btnLogin";
            // 
            // _hlpProvider
            // 
            this._hlpProvider.SetShowHelp(this._btnLogin, ((bool)(resources.GetObject("resource.ShowHelp14"))));
            // 
            // _labelDate
            // 
            resources.ApplyResources(this._labelDate, "_labelDate");
            this._labelDate.Name = "_labelDate";
            // 
            // _hlpProvider
            // 
            this._hlpProvider.SetShowHelp(this._labelDate, ((bool)(resources.GetObject("resource.ShowHelp15"))));
            // 
            // _textUser
            // 
            resources.ApplyResources(this._textUser, "_textUser");
            this._textUser.Name = "_textUser";
            // 
            // _hlpProvider
            // 
            this._hlpProvider.SetShowHelp(this._textUser, ((bool)(resources.GetObject("resource.ShowHelp16"))));
            // 
            // _btnSaveShapeResult
            // 
            resources.ApplyResources(this._btnSaveShapeResult, "_btnSaveShapeResult");
            this._btnSaveShapeResult.Name = "_btnSaveShapeResult";
            // 
            // _hlpProvider
            // 
            this._hlpProvider.SetShowHelp(this._btnSaveShapeResult, ((bool)(resources.GetObject("resource.ShowHelp17"))));
            // 
            // _btnSchema
            // 
            resources.ApplyResources(this._btnSchema, "_btnSchema");
            this._btnSchema.Name = "_btnSchema";
            // 
            // _hlpProvider
            // 
            this._hlpProvider.SetShowHelp(this._btnSchema, ((bool)(resources.GetObject("resource.ShowHelp18"))));
            // 
            // _btnProperties
            // 
            resources.ApplyResources(this._btnProperties, "_btnProperties");
            this._btnProperties.Name = "_btnProperties";
            // 
            // _hlpProvider
            // 
            this._hlpProvider.SetShowHelp(this._btnProperties, ((bool)(resources.GetObject("resource.ShowHelp19"))));
            // 
            // _btnLogout
            // 
            resources.ApplyResources(this._btnLogout, "_btnLogout");
            this._btnLogout.Name = "_btnLogout";
            // 
            // _hlpProvider
            // 
            this._hlpProvider.SetShowHelp(this._btnLogout, ((bool)(resources.GetObject("resource.ShowHelp20"))));
            // 
            // _tabPage2
            // 
            this._tabPage2.Controls.Add(this.tableLayoutPanel1);
            resources.ApplyResources(this._tabPage2, "_tabPage2");
            this._tabPage2.Name = "_tabPage2";
            // 
            // _hlpProvider
            // 
            this._hlpProvider.SetShowHelp(this._tabPage2, ((bool)(resources.GetObject("resource.ShowHelp21"))));
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this._lblStatusStreet, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this._gvStreets, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this._textSearchStreet, 0, 1);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // _hlpProvider
            // 
            this._hlpProvider.SetShowHelp(this.tableLayoutPanel1, ((bool)(resources.GetObject("resource.ShowHelp22"))));
            // 
            // _lblStatusStreet
            // 
            resources.ApplyResources(this._lblStatusStreet, "_lblStatusStreet");
            this._lblStatusStreet.Name = "_lblStatusStreet";
            // 
            // _hlpProvider
            // 
            this._hlpProvider.SetShowHelp(this._lblStatusStreet, ((bool)(resources.GetObject("resource.ShowHelp23"))));
            // 
            // _gvStreets
            // 
            this._gvStreets.AllowUserToAddRows = false;
            this._gvStreets.AllowUserToDeleteRows = false;
            this._gvStreets.AllowUserToOrderColumns = true;
            this._gvStreets.AllowUserToResizeRows = false;
            this._gvStreets.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this._gvStreets.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this._gvStreets.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this._gvStreets.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.StreetShow,
            this.StreetKey,
            this.StreetStreetName,
            this.StreetSectionsTotal,
            this.StreetPartsTotal,
            this.StreetPartsMarked_e,
            this.StreetPartsMarked_i,
            this.StreetPercentageReady});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(31)))), ((int)(((byte)(53)))));
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this._gvStreets.DefaultCellStyle = dataGridViewCellStyle2;
            resources.ApplyResources(this._gvStreets, "_gvStreets");
            this._gvStreets.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this._gvStreets.MultiSelect = false;
            this._gvStreets.Name = "_gvStreets";
            this._gvStreets.ReadOnly = true;
            this._gvStreets.RowHeadersVisible = false;
            this._gvStreets.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this._gvStreets.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this._gvStreets.ShowCellErrors = false;
            this._gvStreets.ShowEditingIcon = false;
            // 
            // _hlpProvider
            // 
            this._hlpProvider.SetShowHelp(this._gvStreets, ((bool)(resources.GetObject("resource.ShowHelp24"))));
            this._gvStreets.ShowRowErrors = false;
            // 
            // StreetShow
            // 
            resources.ApplyResources(this.StreetShow, "StreetShow");
            this.StreetShow.Name = "StreetShow";
            this.StreetShow.ReadOnly = true;
            this.StreetShow.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // StreetKey
            // 
            resources.ApplyResources(this.StreetKey, "StreetKey");
            this.StreetKey.Name = "StreetKey";
            this.StreetKey.ReadOnly = true;
            // 
            // StreetStreetName
            // 
            resources.ApplyResources(this.StreetStreetName, "StreetStreetName");
            this.StreetStreetName.Name = "StreetStreetName";
            this.StreetStreetName.ReadOnly = true;
            // 
            // StreetSectionsTotal
            // 
            resources.ApplyResources(this.StreetSectionsTotal, "StreetSectionsTotal");
            this.StreetSectionsTotal.Name = "StreetSectionsTotal";
            this.StreetSectionsTotal.ReadOnly = true;
            // 
            // StreetPartsTotal
            // 
            resources.ApplyResources(this.StreetPartsTotal, "StreetPartsTotal");
            this.StreetPartsTotal.Name = "StreetPartsTotal";
            this.StreetPartsTotal.ReadOnly = true;
            // 
            // StreetPartsMarked_e
            // 
            resources.ApplyResources(this.StreetPartsMarked_e, "StreetPartsMarked_e");
            this.StreetPartsMarked_e.Name = "StreetPartsMarked_e";
            this.StreetPartsMarked_e.ReadOnly = true;
            // 
            // StreetPartsMarked_i
            // 
            resources.ApplyResources(this.StreetPartsMarked_i, "StreetPartsMarked_i");
            this.StreetPartsMarked_i.Name = "StreetPartsMarked_i";
            this.StreetPartsMarked_i.ReadOnly = true;
            // 
            // StreetPercentageReady
            // 
            resources.ApplyResources(this.StreetPercentageReady, "StreetPercentageReady");
            this.StreetPercentageReady.Name = "StreetPercentageReady";
            this.StreetPercentageReady.ReadOnly = true;
            // 
            // _textSearchStreet
            // 
            resources.ApplyResources(this._textSearchStreet, "_textSearchStreet");
            this._textSearchStreet.Name = "_textSearchStreet";
            this._textSearchStreet.Properties.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("_textSearchStreet.Properties.Appearance.ForeColor")));
            this._textSearchStreet.Properties.Appearance.Options.UseForeColor = true;
            // 
            // _hlpProvider
            // 
            this._hlpProvider.SetShowHelp(this._textSearchStreet, ((bool)(resources.GetObject("resource.ShowHelp25"))));
            // 
            // _tabPage3
            // 
            this._tabPage3.Controls.Add(this.tableLayoutPanel2);
            resources.ApplyResources(this._tabPage3, "_tabPage3");
            this._tabPage3.Name = "_tabPage3";
            // 
            // _hlpProvider
            // 
            this._hlpProvider.SetShowHelp(this._tabPage3, ((bool)(resources.GetObject("resource.ShowHelp26"))));
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this._textSearchStreet1, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this._lblStatusSections, 0, 2);
            this.tableLayoutPanel2.Controls.Add(this._gvSections, 0, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // _hlpProvider
            // 
            this._hlpProvider.SetShowHelp(this.tableLayoutPanel2, ((bool)(resources.GetObject("resource.ShowHelp27"))));
            // 
            // _textSearchStreet1
            // 
            resources.ApplyResources(this._textSearchStreet1, "_textSearchStreet1");
            this._textSearchStreet1.Name = "_textSearchStreet1";
            this._textSearchStreet1.Properties.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("_textSearchStreet1.Properties.Appearance.ForeColor")));
            this._textSearchStreet1.Properties.Appearance.Options.UseForeColor = true;
            // 
            // _hlpProvider
            // 
            this._hlpProvider.SetShowHelp(this._textSearchStreet1, ((bool)(resources.GetObject("resource.ShowHelp28"))));
            // 
            // _lblStatusSections
            // 
            resources.ApplyResources(this._lblStatusSections, "_lblStatusSections");
            this._lblStatusSections.Name = "_lblStatusSections";
            // 
            // _hlpProvider
            // 
            this._hlpProvider.SetShowHelp(this._lblStatusSections, ((bool)(resources.GetObject("resource.ShowHelp29"))));
            // 
            // _gvSections
            // 
            this._gvSections.AllowUserToAddRows = false;
            this._gvSections.AllowUserToDeleteRows = false;
            this._gvSections.AllowUserToResizeRows = false;
            this._gvSections.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this._gvSections.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this._gvSections.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this._gvSections.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.SectionShow,
            this.SectionName,
            this.SecPartsTotal,
            this.SecPartsMarked_i,
            this.SecPartsMarked_e,
            this.SecReady});
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            dataGridViewCellStyle4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(31)))), ((int)(((byte)(53)))));
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this._gvSections.DefaultCellStyle = dataGridViewCellStyle4;
            resources.ApplyResources(this._gvSections, "_gvSections");
            this._gvSections.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this._gvSections.MultiSelect = false;
            this._gvSections.Name = "_gvSections";
            this._gvSections.ReadOnly = true;
            this._gvSections.RowHeadersVisible = false;
            this._gvSections.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this._gvSections.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this._gvSections.ShowCellErrors = false;
            this._gvSections.ShowEditingIcon = false;
            // 
            // _hlpProvider
            // 
            this._hlpProvider.SetShowHelp(this._gvSections, ((bool)(resources.GetObject("resource.ShowHelp30"))));
            this._gvSections.ShowRowErrors = false;
            // 
            // SectionShow
            // 
            resources.ApplyResources(this.SectionShow, "SectionShow");
            this.SectionShow.Name = "SectionShow";
            this.SectionShow.ReadOnly = true;
            this.SectionShow.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // SectionName
            // 
            resources.ApplyResources(this.SectionName, "SectionName");
            this.SectionName.Name = "SectionName";
            this.SectionName.ReadOnly = true;
            // 
            // SecPartsTotal
            // 
            resources.ApplyResources(this.SecPartsTotal, "SecPartsTotal");
            this.SecPartsTotal.Name = "SecPartsTotal";
            this.SecPartsTotal.ReadOnly = true;
            // 
            // SecPartsMarked_i
            // 
            resources.ApplyResources(this.SecPartsMarked_i, "SecPartsMarked_i");
            this.SecPartsMarked_i.Name = "SecPartsMarked_i";
            this.SecPartsMarked_i.ReadOnly = true;
            // 
            // SecPartsMarked_e
            // 
            resources.ApplyResources(this.SecPartsMarked_e, "SecPartsMarked_e");
            this.SecPartsMarked_e.Name = "SecPartsMarked_e";
            this.SecPartsMarked_e.ReadOnly = true;
            // 
            // SecReady
            // 
            resources.ApplyResources(this.SecReady, "SecReady");
            this.SecReady.Name = "SecReady";
            this.SecReady.ReadOnly = true;
            // 
            // _tabPage4
            // 
            this._tabPage4.Controls.Add(this.tableLayoutPanel3);
            resources.ApplyResources(this._tabPage4, "_tabPage4");
            this._tabPage4.Name = "_tabPage4";
            // 
            // _hlpProvider
            // 
            this._hlpProvider.SetShowHelp(this._tabPage4, ((bool)(resources.GetObject("resource.ShowHelp31"))));
            // 
            // tableLayoutPanel3
            // 
            resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
            this.tableLayoutPanel3.Controls.Add(this._gvParts, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this._textSearchStreet2, 0, 1);
            this.tableLayoutPanel3.Controls.Add(this._lblStatusParts, 0, 2);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            // 
            // _hlpProvider
            // 
            this._hlpProvider.SetShowHelp(this.tableLayoutPanel3, ((bool)(resources.GetObject("resource.ShowHelp32"))));
            // 
            // _gvParts
            // 
            this._gvParts.AllowUserToAddRows = false;
            this._gvParts.AllowUserToDeleteRows = false;
            this._gvParts.AllowUserToResizeRows = false;
            this._gvParts.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this._gvParts.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle5;
            this._gvParts.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this._gvParts.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewCheckBoxColumn1,
            this.PartName,
            this.dataGridViewTextBoxColumn4});
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle6.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            dataGridViewCellStyle6.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(31)))), ((int)(((byte)(53)))));
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this._gvParts.DefaultCellStyle = dataGridViewCellStyle6;
            resources.ApplyResources(this._gvParts, "_gvParts");
            this._gvParts.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this._gvParts.MultiSelect = false;
            this._gvParts.Name = "_gvParts";
            this._gvParts.ReadOnly = true;
            this._gvParts.RowHeadersVisible = false;
            this._gvParts.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this._gvParts.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this._gvParts.ShowCellErrors = false;
            this._gvParts.ShowEditingIcon = false;
            // 
            // _hlpProvider
            // 
            this._hlpProvider.SetShowHelp(this._gvParts, ((bool)(resources.GetObject("resource.ShowHelp33"))));
            this._gvParts.ShowRowErrors = false;
            // 
            // dataGridViewCheckBoxColumn1
            // 
            resources.ApplyResources(this.dataGridViewCheckBoxColumn1, "dataGridViewCheckBoxColumn1");
            this.dataGridViewCheckBoxColumn1.Name = "dataGridViewCheckBoxColumn1";
            this.dataGridViewCheckBoxColumn1.ReadOnly = true;
            this.dataGridViewCheckBoxColumn1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // PartName
            // 
            resources.ApplyResources(this.PartName, "PartName");
            this.PartName.Name = "PartName";
            this.PartName.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn4
            // 
            resources.ApplyResources(this.dataGridViewTextBoxColumn4, "dataGridViewTextBoxColumn4");
            this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
            this.dataGridViewTextBoxColumn4.ReadOnly = true;
            // 
            // _textSearchStreet2
            // 
            resources.ApplyResources(this._textSearchStreet2, "_textSearchStreet2");
            this._textSearchStreet2.Name = "_textSearchStreet2";
            this._textSearchStreet2.Properties.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("_textSearchStreet2.Properties.Appearance.ForeColor")));
            this._textSearchStreet2.Properties.Appearance.Options.UseForeColor = true;
            // 
            // _hlpProvider
            // 
            this._hlpProvider.SetShowHelp(this._textSearchStreet2, ((bool)(resources.GetObject("resource.ShowHelp34"))));
            // 
            // _lblStatusParts
            // 
            resources.ApplyResources(this._lblStatusParts, "_lblStatusParts");
            this._lblStatusParts.Name = "_lblStatusParts";
            // 
            // _hlpProvider
            // 
            this._hlpProvider.SetShowHelp(this._lblStatusParts, ((bool)(resources.GetObject("resource.ShowHelp35"))));
            // 
            // RoadConditionForm
            // 
            this.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("$this.Appearance.Font")));
            this.Appearance.Options.UseFont = true;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            // 
            // _hlpProvider
            // 
            this._hlpProvider.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("resource.HelpNavigator"))));
            this.LargeIcon = global::AlvoZo.Properties.Resources.imgRoadworks32;
            this.Name = "RoadConditionsToolUcStreets";
            this._hlpProvider.SetShowHelp(this, ((bool)(resources.GetObject("resource.ShowHelp"))));
            this.SmallIcon = global::AlvoZo.Properties.Resources.imgRoadworks16;
            this._pnlContent.ResumeLayout(false);
            this._tabControl.ResumeLayout(false);
            this._tabPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._groupStatistics)).EndInit();
            this._groupStatistics.ResumeLayout(false);
            this._groupStatistics.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._groupWorkspace)).EndInit();
            this._groupWorkspace.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._groupCredentials)).EndInit();
            this._groupCredentials.ResumeLayout(false);
            this._groupCredentials.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._textUser.Properties)).EndInit();
            this._tabPage2.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._gvStreets)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._textSearchStreet.Properties)).EndInit();
            this._tabPage3.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._textSearchStreet1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._gvSections)).EndInit();
            this._tabPage4.ResumeLayout(false);
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._gvParts)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._textSearchStreet2.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Login tab logic and the data-access side of the tool. It owns one SQLite connection per
        /// layer wrapper, the pair of 2D map layers per wrapper, the search boxes shared by all
        /// tabs, and the engine feature-layer lifecycle. It also handles engine events such as the
        /// 3D context menu and the keyboard height offset while logged in.
        /// </summary>
        internal class Tab1 : IConnectionFactory
        {
            /// <summary>
            /// The engine category of the road layers.
            /// </summary>
            private const string Category = RoadConditionLayerTools.FeatureLayerCategory;
            /// <summary>
            /// Connection cache keyed by wrapper. Entries are removed by OnConnectionDisposed
            /// whenever a connection is disposed, from wherever it is disposed.
            /// </summary>
            private readonly IDictionary<RoadConditionSettings.LayerWrapper, DbConnection> _dicDbConnections;
            /// <summary>
            /// Label layer (V1) and vector layer (V2) registered on the 2D map for each wrapper;
            /// entries exist only while the map was ready at registration.
            /// </summary>
            private readonly IDictionary<RoadConditionSettings.LayerWrapper, global::Shared.Core.Common.Pair<LabelLayer, VectorLayer>> _dicMapLayers;
            private readonly MapForm _formMap;
            private readonly VectorDataForm _formVector;
            internal readonly RoadConditionForm _form;
            private readonly TabPage _tab;
            /// <summary>
            /// Set while the Leave handler copies text into all three search boxes, so the
            /// TextChanged they raise does not start another search.
            /// </summary>
            private bool _bChangingTextBox;
            /// <summary>
            /// Backing flag for LoggedIn. SetLoggedIn and OnLoggedOut are the writers.
            /// </summary>
            private bool _bLoggedIn;
            /// <summary>
            /// Time the login button was pressed, shown in the date label and exposed through
            /// SesseionStart.
            /// </summary>
            private DateTime _dateSessionStart;
            /// <summary>
            /// Natural-order comparer used for the percentage column, so that "9" sorts before
            /// "10".
            /// </summary>
            private readonly IComparer _comparer;
            /// <summary>
            /// Progress sink bound to the form's progress bar and handed to LoadWorkspace on the
            /// login thread.
            /// </summary>
            private readonly IProgressImpl _ProgressImpl;

            /// <summary>
            /// Wires every login-tab button, all three search boxes and the street sort to this
            /// helper. The form's InitializeComponent must already have run. It also subscribes to
            /// MapReady so layers can be registered if the map becomes ready after login.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public Tab1(RoadConditionForm form, TabPage tab, MapForm formMap, VectorDataForm formVector)
            {
                _dicDbConnections = new Dictionary<RoadConditionSettings.LayerWrapper, DbConnection>();
                _dicMapLayers = new Dictionary<RoadConditionSettings.LayerWrapper, global::Shared.Core.Common.Pair<LabelLayer, VectorLayer>>();
                _comparer = new NaturalComparer();

                _form = form;
                _tab = tab;
                _formMap = formMap;
                // The map may become ready after login has finished; OnMapReady then registers the
                // layers that LogIn_async skipped.
                _formMap.MapReady += OnMapReady;
                _formVector = formVector;

                // The search handlers are shared by all three search boxes, which is why they act
                // on the sender rather than on a fixed control.
                _form._btnLogin.Click += OnBtnLoginClick;
                _form._btnLogout.Click += OnBtnLogoutClick;
                _form._btnSaveShapeResult.Click += OnBtnSaveClickFinalClick;
                _form._btnMoveVectorTool.Click += OnBtnMoveVectorToolClick;
                _form._btnSelectWorkspace.Click += OnBtnNewRatingClick;
                _form._btnProperties.Click += BtnPropertiesClick;
                _form._btnSchema.Click += BtnSchemaClick;
                _form._textSearchStreet.TextChanged += OnTextSearchStreetOnTextChanged;
                _form._textSearchStreet.Enter += TextSearchStreetOnEnter;
                _form._textSearchStreet.Leave += TextSearchStreetOnLeave;
                _form._textSearchStreet1.TextChanged += OnTextSearchStreetOnTextChanged;
                _form._textSearchStreet1.Enter += TextSearchStreetOnEnter;
                _form._textSearchStreet1.Leave += TextSearchStreetOnLeave;
                _form._textSearchStreet2.TextChanged += OnTextSearchStreetOnTextChanged;
                _form._textSearchStreet2.Enter += TextSearchStreetOnEnter;
                _form._textSearchStreet2.Leave += TextSearchStreetOnLeave;

                // Only the street grid gets a custom sort; the other grids use the default
                // comparison.
                _form._gvStreets.SortCompare += GvStreetsOnSortCompare;

                _ProgressImpl = new IProgressImpl(form, form._progressBar);
            }

            /// <summary>
            /// Toggles handing the rating layer to the vector data tool for moving. Releasing tears
            /// down highlights, the connection, the map layer and the engine layer, then locks
            /// every session tool. Taking it back recreates the engine layer, stores its new id,
            /// reapplies properties, re-registers map layers and unlocks the tools.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            private void OnBtnMoveVectorToolClick(object sender, EventArgs eventArgs)
            {
                bool bChecked = _form._btnMoveVectorTool.Checked;
                RoadConditionSettings.LayerWrapper w = _form._dataManager.TheLayer;
                // The button's Checked state is read after the click, so unchecked means the layer
                // is being handed over.
                if (bChecked == false)
                {
                    _form._highlighter.ClearHighlights();

                    DbConnection con;
                    // Disposing raises Disposed, and OnConnectionDisposed removes the entry, so no
                    // explicit removal is needed here.
                    if (this._dicDbConnections.TryGetValue(w, out con))
                    {
                        con.Dispose();
                    }

                    if (_formMap.IsMapReady)
                    {
                        _formMap.UnregisterVectorLayer(_dicMapLayers[w]);
                    }
                    
                    // The vector tool receives a wrapper around the same LayerWrapper, so edits
                    // made there show up on this layer's settings.
                    RoadConditionSettings.VectorLayerWrapper wv = new RoadConditionSettings.VectorLayerWrapper(w);

                    // Removes the engine layer under the road category before the vector tool
                    // takes the layer over.
                    AlvoZoNET.RemoveFeatureLayer(wv.Parent.LayerId, Category);

                    _formVector.MoveLayer(wv);

                    // While the layer is away, every tab and button that would read it is
                    // disabled; logout is locked too, and OnBtnLogoutClick returns the layer
                    // before logging out.
                    _form._tab2._tab.Enabled = false;
                    _form._tab3._tab.Enabled = false;
                    _form._tab4._tab.Enabled = false;

                    _form._btnLogout.Enabled = false;
                    _form._btnSaveShapeResult.Enabled = false;
                    _form._btnSchema.Enabled = false;
                    _form._groupStatistics.Enabled = false;
                    _form._btnProperties.Enabled = false;

                    return;
                }
                else
                {
                    // The layer is returned first, then recreated in the engine from its absolute
                    // source with the internal status columns.
                    _formVector.MovebackLayer(w);

                    RoadConditionSettings.LayerWrapper wr = w;
                    // The four StreetPart column constants are passed in a fixed order, and the
                    // same order is used in BtnSchemaClick.
                    int iLayerId = AlvoZoNET.CreateFeatureLayer(wr.Name, Category, wr.SourceAbs, null, wr.IdAttribute, null,
                                                                      null, wr.ColorAttribute, null, null, RoadConditionLayerTools.StreetPartColumnCreate, 
                                                                      RoadConditionLayerTools.StreetPartColumnFromC, RoadConditionLayerTools.StreetPartColumnFargeQC, RoadConditionLayerTools.StreetPartColumnPctReady, 
                                                                      wr.Type, "", 0);
                    // The engine issues a new id on each creation. Later property, colour and
                    // height calls use w.LayerId, so it must be updated here.
                    w.LayerId = iLayerId;
                    RoadConditionLayerTools.UpdateLayerProperties(iLayerId, Category, w);
          
                    // Re-registers map layers for all database layers, replacing the pairs removed
                    // during the handover.
                    RegisterMapLayers();

                    _form._tab2._tab.Enabled = true;
                    _form._tab3._tab.Enabled = true;
                    _form._tab4._tab.Enabled = true;

                    _form._btnLogout.Enabled = true;
                    _form._btnSaveShapeResult.Enabled = true;
                    _form._btnSchema.Enabled = true;
                    _form._groupStatistics.Enabled = true;
                    _form._btnProperties.Enabled = true;
                }
            }

            /// <summary>
            /// True once the data manager holds a configuration; login loads it only the first
            /// time.
            /// </summary>
            public bool ConfigurationLoaded
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get { return _form._dataManager.ConfigurationLoaded; }
            }

            public bool LoggedIn
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get { return _bLoggedIn; }
            }

            public DateTime SesseionStart
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get { return _dateSessionStart; }
            }

            /// <summary>
            /// Sorts column 7, the percentage-ready column in the designer's column order, with the
            /// natural comparer. Other columns fall back to the grid's default comparison.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            private void GvStreetsOnSortCompare(object sender, DataGridViewSortCompareEventArgs e)
            {
                if (e.Column.HeaderCell.ColumnIndex == 7)
                {
                    e.Handled = true;
                    e.SortResult = _comparer.Compare(e.CellValue1, e.CellValue2);
                }
            }

            /// <summary>
            /// When a search box loses focus, an empty box gets the placeholder back. The box's
            /// text and colour are then copied to the other two boxes, so all tabs show the same
            /// search.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            private void TextSearchStreetOnLeave(object sender, EventArgs eventArgs)
            {
                TextEdit ctrl = (TextEdit) sender;
                if (string.IsNullOrEmpty(ctrl.Text) == true)
                {
                    ctrl.Text = Properties.Resources.strStartTyping;
                }
                
                // The flag is raised around the copy. The copies raise TextChanged, and the flag
                // makes those handlers return before searching.
                _bChangingTextBox = true;
                _form._textSearchStreet.Text = _form._textSearchStreet1.Text = _form._textSearchStreet2.Text = ctrl.Text;
                _form._textSearchStreet.ForeColor = _form._textSearchStreet1.ForeColor = _form._textSearchStreet2.ForeColor = ctrl.ForeColor;
                _bChangingTextBox = false;
            }

            /// <summary>
            /// Clears the placeholder on focus so typing starts from an empty box; real search text
            /// is left alone.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            private void TextSearchStreetOnEnter(object sender, EventArgs eventArgs)
            {
                TextEdit ctrl = (TextEdit) sender;
                if (ctrl.Text == Properties.Resources.strStartTyping)
                {
                    ctrl.Text = "";
                }
            }

            /// <summary>
            /// Searches as the user types. A number searches the street key column and anything
            /// else the street name column, first by prefix and then by substring. A street hit is
            /// selected and the streets tab shown. With no street hit, an exact section name and
            /// then an exact part name are tried, and those select their own tab.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            private void OnTextSearchStreetOnTextChanged(object sender, EventArgs eventArgs)
            {
                TextEdit ctrl = (TextEdit) sender;
                string strSearch = ctrl.Text.ToLower();

                // An empty box or the placeholder does no search. The placeholder is greyed so it
                // reads as a hint.
                if (string.IsNullOrEmpty(strSearch) || strSearch == Properties.Resources.strStartTyping)
                {
                    if (strSearch == Properties.Resources.strStartTyping)
                    {
                        ctrl.ForeColor = Color.FromKnownColor(KnownColor.ControlDark);
                    }

                    return;
                }

                // Checked after the placeholder test, so a copied placeholder is still greyed but
                // copied real text does not search again.
                if (_bChangingTextBox == true)
                {
                    return;
                }

                ctrl.ForeColor = Color.FromKnownColor(KnownColor.WindowText);

                DataGridView gvControl = _form._gvStreets;
                int foo;
                // For example, "12" parses, so column 1 (key) is searched; "main" does not parse,
                // so column 2 (name) is searched.
                bool isNumerical = Int32.TryParse(strSearch, out foo);
                int colIndex = isNumerical ? 1 : 2;
                object objPreselect = null;
                // A prefix match wins over an earlier substring match. With rows "Oak" and
                // "Broadway", typing "oa" selects Oak even if Broadway comes first.
                foreach (DataGridViewRow r in gvControl.Rows)
                {
                    String strValue = r.Cells[colIndex].Value.ToString().ToLower();
                    if (strValue.StartsWith(strSearch))
                    {
                        objPreselect = r.Tag;
                        break;
                    }
                }

                // The substring pass runs only when no prefix matched.
                if (objPreselect == null)
                {
                    foreach (DataGridViewRow r in gvControl.Rows)
                    {
                        String strValue = r.Cells[colIndex].Value.ToString().ToLower();
                        if (strValue.Contains(strSearch))
                        {
                            objPreselect = r.Tag;
                            break;
                        }
                    }
                }

                // If the match is already selected, reselecting is skipped, but the streets tab is
                // still brought forward.
                if (objPreselect != null)
                {
                    foreach (DataGridViewRow row in gvControl.SelectedRows)
                    {
                        if (row.Tag == objPreselect)
                        {
                            objPreselect = null;
                        }
                    }

                    if (objPreselect != null)
                    {
                        SelectRow(gvControl, objPreselect);
                    }

                    // Index 1 is the streets tab page.
                    _form._tabControl.SelectedIndex = 1;
                }
                else
                {
                    // Section and part names must match exactly after lower-casing, unlike the
                    // street search, which accepts prefixes and substrings.
                    foreach (StreetSection section in _form._dataManager.Config._dicStreetSections.Values)
                    {
                        if (section.Section.ToLower() == strSearch)
                        {
                            _form._tab3.SelectSection(section, true);
                            objPreselect = section;
                            break;
                        }
                    }

                    if (objPreselect == null)
                    {
                        // Parts are searched only when no section matched.
                        foreach (StreetPart part in _form._dataManager.Config._dicStreetParts.Values)
                        {
                            if (part.Name.ToLower() == strSearch)
                            {
                                _form._tab4.SelectPart(part, true);
                                break;
                            }
                        }
                    }
                }
            }

            /// <summary>
            /// Records the login state. Logging in pushes the layer's properties to the engine,
            /// subscribes the shared key hook and marks the tool dirty. Logging out unsubscribes
            /// the hook. Calls must alternate, or the static event would hold two subscriptions or
            /// none.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public void SetLoggedIn(bool bLoggedIn)
            {
                _bLoggedIn = bLoggedIn;
                if (bLoggedIn)
                {
                    // Either the data manager or its layer can be missing, for example on an empty
                    // workspace, so both are checked before the engine call.
                    if (_form._dataManager != null && _form._dataManager.TheLayer != null)
                    {
                        RoadConditionLayerTools.UpdateLayerProperties(_form._dataManager.TheLayer.LayerId, Category, _form._dataManager.TheLayer);
                    }

                    // The hook is a static event on the base class, so this subscription sees keys
                    // for every tool until it is removed.
                    TemplateToolControl.CalleToControl.ProcessCmdKeyEvent += CalleToControlOnProcessCmdKeyEvent;
                    _form.Dirty = true;
                }
                else
                {
                    TemplateToolControl.CalleToControl.ProcessCmdKeyEvent -= CalleToControlOnProcessCmdKeyEvent;
                }
            }

            /// <summary>
            /// Adjusts the rating layer's height while logged in: plus raises it 0.1 and minus
            /// lowers it 0.1. For example, an offset of 2.0 becomes 2.1, and both the engine and
            /// the wrapper get the new value. The highlight overlay moves by the same delta. Escape
            /// clears colour highlights but does not consume the key.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            private bool CalleToControlOnProcessCmdKeyEvent(object objMsg, Keys keyData)
            {
                Message msg = (Message)objMsg;

                // The raw key code is compared, so plus and minus match only without modifier
                // keys, which would add flag bits to the value.
                int iForKeyCode = Convert.ToInt32(keyData);
                float fDelta = 0;

                switch (iForKeyCode)
                {
                    case 107: // numpad plus
                    case 187: // plus key
                        fDelta = 0.1f;
                        break;
                    case 109: // numpad minus
                    case 189: // minus key
                        fDelta = -0.1f;
                        break;
                    case 27: // ESC
                        _form._highlighter.RemoveAllColorHighlights();
                        break;
                }

                // Height keys take effect only with a logged-in session and a layer. Otherwise
                // false is returned, so the key passes on to other handlers.
                if (fDelta != 0)
                {
                    if (LoggedIn == true)
                    {
                        if (_form._dataManager != null)
                        {
                            if (_form._dataManager.TheLayer != null)
                            {
                                RoadConditionSettings.LayerWrapper w = _form._dataManager.TheLayer;
                                // The current offset is read back from the engine rather than from
                                // the wrapper, so each step builds on what the engine actually
                                // holds.
                                double fHeight = AlvoZoNET.GetFeatureLayerHeightOffset(w.LayerId, Category);
                                AlvoZoNET.SetFeatureLayerHeightOffset(w.LayerId, Category, fHeight + fDelta);
                                w.HeightOffset = fHeight + fDelta;
                                if (_form._highlighter.SuperHightlight != null)
                                {
                                    _form._highlighter.SuperHightlight.Offset += fDelta;
                                }
                                AlvoZoNET.RequestRender();
                                // Returning true marks the key as handled, so the plus or minus
                                // does not reach other controls.
                                return true;
                            }
                        }
                    }
                }
                return false;
            }

            /// <summary>
            /// Resets Tab1 for a logout: map layers are unregistered and the map redrawn, every
            /// connection is disposed, the progress bar is hidden, the credentials are unlocked and
            /// the session buttons are hidden.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public void OnLoggedOut()
            {
                _bLoggedIn = false;

                // The keys are copied first because UnregisterSpatialLayer removes entries from
                // the dictionary being iterated.
                foreach (RoadConditionSettings.LayerWrapper w in new List<RoadConditionSettings.LayerWrapper>(_dicMapLayers.Keys))
                {
                    UnregisterSpatialLayer(w);
                }
                _dicMapLayers.Clear();

                _formMap.UpdateMap();
                // The connections are copied first because each Dispose raises
                // OnConnectionDisposed, which removes that entry during the loop.
                List<DbConnection> l = _dicDbConnections.Values.ToList();
                foreach (DbConnection con in l)
                {
                    con.Dispose();
                }
                _dicDbConnections.Clear();

                _form._progressBar.Value = 0;
                _form._progressBar.Visible = false;

                _form._groupCredentials.Enabled = _form._groupWorkspace.Enabled = true;
                _form._btnLogout.Visible = _form._btnSaveShapeResult.Visible = _form._btnMoveVectorTool.Visible = _form._btnProperties.Visible = _form._btnSchema.Visible = _form._groupStatistics.Visible = false;

                // Unchecks move mode so the next session starts with the layer owned by this tool.
                _form._btnMoveVectorTool.Checked = false;
                _form._labelDate.Text = "";

            }

            /// <summary>
            /// If the layer is currently with the vector tool, the toggle handler is replayed; with
            /// Checked still true it takes the else branch and moves the layer back before the
            /// session ends.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            private void OnBtnLogoutClick(object sender, EventArgs e)
            {
                bool bChecked = _form._btnMoveVectorTool.Checked;
                if (bChecked == true)
                {
                    OnBtnMoveVectorToolClick(this, EventArgs.Empty);
                }

                _form.LogOut();
            }

            /// <summary>
            /// Exports the rating to a shapefile chosen by the user. The export runs on a worker
            /// thread while a modal progress form blocks the UI. The worker sets the dialog result
            /// and closes the form, and success is reported only when the result is OK.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            private void OnBtnSaveClickFinalClick(object sender, EventArgs e)
            {
                SaveFileDialog dlg = new SaveFileDialog();
                
                dlg.Filter = "ESRI shape file|*.shp";
                
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    ProgressForm form = null;
                    try
                    {
                        // The progress dialog's title is taken from the clicked button's text.
                        form = new ProgressForm(((Control)sender).Text, ProgressBarStyle.Marquee, false);
                        // The worker thread does the writing. Every outcome ends in Close, so
                        // ShowDialog below always returns.
                        form.ClosingThread = new Thread(delegate()
                        {
                            try
                            {
                                _form._dataManager.SaveConditionShape(dlg.FileName, form);
                                form.DialogResult = DialogResult.OK;
                            }
                            catch (Exception ex)
                            {
                                // Abort makes the OK check below fail, so no success message
                                // follows the error dialog.
                                form.DialogResult = DialogResult.Abort;
                                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                                TemplateMessageBox.ShowDialog(_form, Properties.Resources.strError, ex);
                            }
                            finally
                            {
                                try
                                {
                                    form.Close();
                                }
                                catch (Exception ex)
                                {
                                    LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                                }
                            }
                        });
                        form.ClosingThread.Start();
                        // Blocks the UI, without freezing it, until the worker closes the form.
                        form.ShowDialog(_form);

                        if (form.DialogResult == DialogResult.OK)
                        {
                            TemplateMessageBox.ShowDialog(_form, "ESRI shape file", $"Successfully written to:{Environment.NewLine}{Environment.NewLine}{dlg.FileName}", SystemIcons.Information);
                        }
                    }
                    catch (Exception ex)
                    {
                        LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                        TemplateMessageBox.ShowDialog(_form, Properties.Resources.strError, ex);
                    }
                }
            }

            /// <summary>
            /// Starts a session. The license must allow the feature and the user name must be set.
            /// The name is stored, the session time stamped and the credential controls locked. The
            /// workspace path is set from the project folder, the configuration is loaded once, and
            /// then a background thread loads the workspace.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            private void OnBtnLoginClick(object sender, EventArgs e)
            {
                // The license check runs before any state changes, so a refused license leaves the
                // panel untouched.
                if (Program.LicenseClient.CheckFeature(AppFeatures.Roadworks, true) == false)
                {
                    return;
                }

                if (string.IsNullOrEmpty(_form._textUser.Text) == false)
                {
                    var settings = _form.SettingsRoadCondition;

                    // The tool becomes dirty only if the stored user name actually changes.
                    _form.Dirty |= (settings.User != _form._textUser.Text);
                    settings.User = _form._textUser.Text;

                    _dateSessionStart = DateTime.Now;
                    _form._labelDate.Text = _dateSessionStart.ToShortDateString() + " " + _dateSessionStart.ToShortTimeString();

                    _form._groupCredentials.Enabled = _form._groupWorkspace.Enabled = false;

                    // The workspace is always beside the project file, in DataPath.
                    _form.SettingsRoadCondition.PathWorkspace = Path.Combine(Path.GetDirectoryName(Project.Filename), _form._settings.DataPath);
                    if (ConfigurationLoaded == false)
                    {
                        _form._dataManager.SetConfig(_form.SettingsRoadCondition);
                    }

                    _form._progressBar.Style = ProgressBarStyle.Marquee;
                    _form._progressBar.Visible = true;
                    // A background thread keeps the UI responsive during loading. It is a
                    // background thread so an application exit does not wait for it.
                    Thread t = new Thread(LogIn_async);
                    t.Name = "LogInThread";
                    t.IsBackground = true;
                    t.Start();
                }
                else
                {
                    TemplateMessageBox.ShowDialog(null, Properties.Resources.strEmptyLoginFields, Properties.Resources.strPleaseEnterLogin, SystemIcons.Error);
                }
            }

            /// <summary>
            /// Replaces the project's rating layers with those imported by the new-layer dialog.
            /// The project must be saved first, so the data folder exists, and the user must be
            /// logged out. The workspace path is set before the dialog and restored if the dialog
            /// is cancelled.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            private void OnBtnNewRatingClick(object sender, EventArgs e)
            {
                if (Program.LicenseClient.CheckFeature(AppFeatures.Roadworks, true) == false)
                {
                    return;
                }

                // The default project has no file path, so Path.GetDirectoryName below would have
                // nothing to combine.
                if (Project.IsDefault)
                {
                    TemplateMessageBox.ShowDialog(_form, Properties.Resources.strWarning, Properties.Resources.strProjectSaveRequired, SystemIcons.Warning);
                    return;
                }
                if (_form.LoggedIn == true)
                {
                    TemplateMessageBox.ShowDialog(_form, Properties.Resources.strWarning, Properties.Resources.strLogOutBefore, SystemIcons.Warning);
                    return;
                }

                NewConditionDbLayerForm form = new NewConditionDbLayerForm(Path.Combine(Path.GetDirectoryName(Project.Filename), _form._settings.DataPath), _form);
                form.SelectedDBLayerFormatIdx = _form.SettingsRoadCondition.SelectedDBLayerFormatIdx;
                // The old path is kept so a cancelled dialog leaves the settings exactly as they
                // were.
                string oldpath = _form.SettingsRoadCondition.PathWorkspace;
                _form.SettingsRoadCondition.PathWorkspace = Path.Combine(Path.GetDirectoryName(Project.Filename), _form._settings.DataPath);
                if (form.ShowDialog(_form) == DialogResult.OK)
                {
                    RoadConditionSettings settings = _form.SettingsRoadCondition;
                    _form.SettingsRoadCondition.PathWorkspace = Path.Combine(Path.GetDirectoryName(Project.Filename), _form._settings.DataPath);
                    // The old layer list is discarded completely; only the imported layers remain.
                    settings.Layers.Clear();
                    
                    foreach (RoadConditionSettings.LayerWrapper w in form.ImportedLayers)
                    {
                        settings.Layers.Add(w);
                    }

                    _form.Dirty = true;
                    _form.Runtime.Render();
                }
                else
                {
                    _form.SettingsRoadCondition.PathWorkspace = oldpath;
                }
            }

            /// <summary>
            /// Login worker running off the UI thread. It loads the workspace, fills the streets
            /// grid and registers map layers on the UI thread, then reports success. Any exception
            /// shows the error, reports failure and empties the loaded data and the street grid.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            private void LogIn_async()
            {
                try
                {
                    _form._dataManager.LoadWorkspace(_form.SettingsRoadCondition.PathWorkspace, _ProgressImpl);
                    // Invoke waits for completion, so the grid is filled before the map layers and
                    // the login state are applied.
                    _form.Invoke(new MethodInvoker(_form._tab2.FillGridView));
                    if (_formMap.IsMapReady)
                    {
                        // Skipped when the map is not ready; OnMapReady registers the layers
                        // later.
                        _form.Invoke(new MethodInvoker(RegisterMapLayers));
                    }
                    // Called directly from the worker; OnLoggedIn re-posts itself to the UI
                    // thread.
                    _form.OnLoggedIn(true);
                }
                catch (Exception ex)
                {
                    LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                    _form.Invoke(new MethodInvoker(delegate()
                    {
                        TemplateMessageBox.ShowDialog(_form, ex.GetType().ToString(), ex.Message, SystemIcons.Error);
                    }));
                    _form.OnLoggedIn(false);
                    _form._dataManager.ClearAll();
                    _form._gvStreets.Rows.Clear();
                }
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal void Update2DMap()
            {
                _formMap.UpdateMap();
            }

            /// <summary>
            /// Recomputes the overall percentage and the count of finished streets from each
            /// street's part count and readiness. Each street adds round(parts × ready / 100)
            /// completed parts. For example, 12 parts at 50 % add 6, and 7 parts at 100 % add 7 and
            /// also count that street as complete.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal void UpdateStatistics()
            {
                if (_form._dataManager == null || _form.LoggedIn == false)
                {
                    return;
                }

                int totalParts = 0;
                int completedParts = 0;
                int completedStreets = 0;
                foreach (Street street in _form._dataManager.Config._dicStreets.Values)
                {
                    StreetPartWorkingStatus status;
                    float ready;
                    object[] p = street.GetRowValues(out status, out ready);
                    int numString = (int)p[4]; // "numParts"
                    totalParts += numString;
                    // Rounding per street means the sum can differ slightly from the exact total
                    // of completed parts.
                    int cmp = (int)Math.Round(numString * ready / 100f);
                    completedParts += cmp;
                    if (ready >= 100)
                    {
                        completedStreets++;
                    }
                }
                float overallpercentunsafe = 100.0f * completedParts / totalParts;

                _form._lblPercent.Text = overallpercentunsafe.ToString("0.00", CultureInfo.InvariantCulture) + " %";
                _form._lblStreetsCompleted.Text = completedStreets.ToString() + " / " + _form._dataManager.Config._dicStreets.Count.ToString();
            }

            /// <summary>
            /// Opens the layer properties dialog with the layer's user columns. Type 0 layers list
            /// their SQLite table columns and type 1 layers list the engine's attribute names, used
            /// as both name and type. The internal status columns are removed first. When
            /// confirmed, the new style is applied to the 2D map layer if one is registered.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            private void BtnPropertiesClick(object sender, EventArgs e)
            {
                RoadConditionSettings.LayerWrapper w = _form._dataManager.TheLayer;
                int iLayerId = w.LayerId;
                List<(string, string)> l = new List<(string, string)>();
                switch (w.Type)
                {
                    // Type 0 is a SQLite layer; the cached connection for the wrapper is used.
                    case 0: 
                        l = SqliteHelper.GetTableColumns(GetConnection(w), w.Name, true, true);
                        break;

                    // Type 1 reads attribute names from the engine. A name the engine returns as
                    // empty (length 0) is skipped.
                    case 1: 
                        {
                            int iNum = AlvoZoNET.GetFeatureLayerAttributeCount(iLayerId, Category);
                            for (int i = 0; i < iNum; i++)
                            {
                                StringBuilder sb = new StringBuilder(512);
                                if (AlvoZoNET.GetFeatureLayerAttributeName(iLayerId, Category, i, sb) > 0)
                                {
                                    l.Add((sb.ToString(), sb.ToString()));
                                }
                            }
                        }
                        break;
                }
                
                // Remove non-filterable columns
                for (int i = 0; i < l.Count;)
                {
                    if (l[i].Item1.Equals(RoadConditionLayerTools.StreetPartColumnCreate)
                        || l[i].Item1.Equals(RoadConditionLayerTools.StreetPartColumnPctReady)
                        || l[i].Item1.Equals(RoadConditionLayerTools.StreetPartColumnFargeQC)
                        || l[i].Item1.Equals(RoadConditionLayerTools.StreetPartColumnFromC)
                        || l[i].Item1.Equals(RoadConditionLayerTools.StreetPartColumnFromCUser)
                    )
                    {
                        l.RemoveAt(i);
                    }
                    else
                    {
                        ++i;
                    }
                }

                // The dialog receives the layer id, so its changes go straight to the engine
                // layer.
                LayerPropertiesForm formProps = new RoadLayerPropertiesForm(iLayerId, w, l, Category);
                if (formProps.ShowDialog(_form) == DialogResult.OK)
                {
                    UpdateLayerGrid();
                    if (_dicMapLayers.ContainsKey(w))
                    {
                        ApplyLayerStyleToMap(w, _dicMapLayers[w]);
                    }
                }
            }

            /// <summary>
            /// Lets the user edit the table schema of a SQLite layer. The engine layer, the
            /// settings entry, the connection and the map layer are torn down before the dialog and
            /// all rebuilt afterwards, whatever the dialog result. The rebuild restores colour
            /// mappings and properties. OK also refreshes the parts grid, and a dirty dialog offers
            /// to save the project.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            private void BtnSchemaClick(object sender, EventArgs e)
            {
                RoadConditionSettings settings = (RoadConditionSettings)_form._settings;
                RoadConditionSettings.LayerWrapper w = _form._dataManager.TheLayer;

                // Only SQLite layers (type 0) have an editable schema.
                if (w.Type != 0)
                {
                    return;
                }

                int iLayerId = w.LayerId;
                // A negative id means no engine layer exists, so there is nothing to remove.
                if (iLayerId >= 0)
                {
                    AlvoZoNET.RemoveFeatureLayer(iLayerId, Category);
                }

                // Removing the wrapper and re-adding it below moves it to the end of
                // settings.Layers. Callers that look layers up by index see the new position.
                settings.Layers.Remove(w);

                // Disposing removes the entry through OnConnectionDisposed. The next GetConnection
                // opens a fresh connection and re-reads the id column type.
                if (_dicDbConnections.ContainsKey(w))
                {
                    _dicDbConnections[w].Dispose();
                }
                if (_dicMapLayers.ContainsKey(w))
                {
                    if (_formMap.IsMapReady)
                    {
                        _formMap.UnregisterVectorLayer(_dicMapLayers[w]);
                    }
                    _dicMapLayers.Remove(w);
                }

                // The dialog works on the same wrapper object, so schema changes land in it
                // directly.
                LayerSchemaForm form = new RoadLayerSchemaForm(w, true);
                DialogResult dr = form.ShowDialog(_form);
                // Re-added on every dialog result, so cancelling still restores the layer.
                settings.Layers.Add(w);
                
                // The returned id is written to the wrapper; the steps below use w.LayerId.
                int newlayerid = AlvoZoNET.CreateFeatureLayer(w.Name, Category, w.SourceAbs, null, w.IdAttribute, null, null, w.ColorAttribute, null, null,
                    RoadConditionLayerTools.StreetPartColumnCreate, RoadConditionLayerTools.StreetPartColumnFromC, RoadConditionLayerTools.StreetPartColumnFargeQC, RoadConditionLayerTools.StreetPartColumnPctReady, 
                    w.Type, "", 0
                    );

                // The data manager reloads its column information before the new layer id is
                // stored.
                _form._dataManager.UpdateColumns();

                w.LayerId = newlayerid;
                iLayerId = w.LayerId;
                // A new engine layer starts without per-value colours, so each attribute-to-colour
                // mapping is applied again.
                foreach (KeyValuePair<string, Color> kvMap in w.AttributeColorMappings)
                {
                    VectorLayerTools.SetManualFeatureColor(w, iLayerId, Category, kvMap.Key, kvMap.Value);
                }
                RoadConditionLayerTools.UpdateLayerProperties(iLayerId, Category, w);
                RegisterSpatialLayer(w, true);
                UpdateLayerGrid();

                // Only an accepted schema change rebuilds the parts grid and closes any open
                // wizard that might hold old columns.
                if (dr == DialogResult.OK)
                {
                    RefreshGrids();
                }

                // The dialog's own changes need a project save. The message names this tool, the
                // dialog and the layer.
                if (form.Dirty == true)
                {
                    DialogResult? dropIt = TemplateMessageBox.ShowDialog(_form, Properties.Resources.strUnsavedChanges, Properties.Resources.strProjectSaveRequiredSaveNow + Environment.NewLine + Environment.NewLine + _form.Caption + " " + form.Text + " \u2192 " + w.Name, SystemIcons.Question, MessageBoxButtons.YesNo);
                    if (dropIt.HasValue && dropIt.Value == DialogResult.Yes)
                    {
                        Program.appForm.OnSaveProjectBtnClick(this, null);
                    }
                }

                AlvoZoNET.RequestRender();
            }

            /// <summary>
            /// Refreshes the parts view and closes its wizard if it is open.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            private void RefreshGrids()
            {
                if (_form._formParts != null) 
                {
                    _form._formParts.RefreshGrid();
                    if (_form._formParts.FormWizard != null) 
                    {
                        _form._formParts.FormWizard.Close();
                    }
                }
            }

            /// <summary>
            /// Applies a wrapper's style to its 2D layer pair. The same ARGB colour goes to line,
            /// point and fill. Points use the symbol image when the point style is 2, a symbol is
            /// named and the file exists; otherwise a black-outlined circle of size 10 is used. It
            /// also sets visibility ranges, scale hint and layer names, then redraws the map.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            private void ApplyLayerStyleToMap(RoadConditionSettings.LayerWrapper wrapper, global::Shared.Core.Common.Pair<LabelLayer, VectorLayer> p)
            {
                var labelLayer = p.V1;
                var layer = p.V2;

                // For example, alpha 255, red 0, green 128 and blue 0 give an opaque mid green,
                // used for all shapes of the layer.
                Color color = Color.FromArgb(wrapper.ColorAlpha, wrapper.ColorRed, wrapper.ColorGreen, wrapper.ColorBlue);
                var ls = (BasicLineSymbolizer)layer.Style.LineSymbolizer;
                ls.Line.Color = color;
                bool circlePoint = true;
                // Any failure loading the symbol leaves circlePoint true, so the circle fallback
                // below still runs.
                if (!string.IsNullOrEmpty(wrapper.Symbol) && wrapper.PointStyle == 2)
                {
                    string strLayerSymbol = Path.Combine(VectorLayerTools.GetSymbolPath(), wrapper.Symbol);
                    if (File.Exists(strLayerSymbol))
                    {
                        try
                        {
                            RasterPointSymbolizer rps;
                            // A circle symbolizer is disposed before being replaced, so its pen
                            // and brush are released.
                            if (layer.Style.PointSymbolizer != null)
                            {
                                if (layer.Style.PointSymbolizer is RasterPointSymbolizer)
                                {
                                    rps = (RasterPointSymbolizer) layer.Style.PointSymbolizer;
                                }
                                else
                                {
                                    ((PathPointSymbolizer) layer.Style.PointSymbolizer).Dispose();
                                    layer.Style.PointSymbolizer = null;
                                    rps = new RasterPointSymbolizer();
                                }
                            }
                            else
                            {
                                rps = new RasterPointSymbolizer();
                            }
                            // The previous symbol image is disposed before a new one is loaded.
                            if (rps.Symbol != null)
                            {
                                rps.Symbol.Dispose();
                                rps.Symbol = null;
                            }
                            // The file image is copied into a new Bitmap.
                            Image imgCeil = Image.FromFile(strLayerSymbol);
                            Bitmap bmImage = new Bitmap(imgCeil);
                            rps.Symbol = bmImage;
                            layer.Style.PointSymbolizer = rps;
                            circlePoint = false;
                        }
                        catch (Exception)
                        {
                            if (Debugger.IsAttached)
                            {
                                Debugger.Break();
                            }
                        }
                    }
                }

                // Circle path: a raster symbolizer is swapped out for a new circle, while an
                // existing circle only has its fill colour recoloured.
                if (circlePoint)
                {
                    PathPointSymbolizer pps = null;
                    if (layer.Style.PointSymbolizer != null)
                    {
                        if (layer.Style.PointSymbolizer is RasterPointSymbolizer)
                        {
                            ((RasterPointSymbolizer) layer.Style.PointSymbolizer).Dispose();
                            layer.Style.PointSymbolizer = null;
                            pps = PathPointSymbolizer.CreateCircle(new Pen(Color.Black), new SolidBrush(color), 10f);
                        }
                        else
                        {
                            pps = (PathPointSymbolizer) layer.Style.PointSymbolizer;
                            ((SolidBrush) pps.Fill).Color = color;
                        }
                    }
                    else
                    {
                        pps = PathPointSymbolizer.CreateCircle(new Pen(Color.Black), new SolidBrush(color), 10f);
                    }
                    layer.Style.PointSymbolizer = pps;
                }
                // These casts assume the style's point colour and fill are solid brushes.
                layer.Style.Line.Color = color;
                ((SolidBrush)layer.Style.PointColor).Color = color;
                ((SolidBrush)layer.Style.Fill).Color = color;
                layer.MeterScaleHint = wrapper.MapScale;
                layer.Enabled = wrapper.Visible2D;
                layer.MinVisible = wrapper.MinVisible;
                layer.MaxVisible = wrapper.MaxVisible;
                // Labels need the layer visible in 2D, labels switched on and a label attribute.
                // RegisterSpatialLayer later recomputes this for the layers it creates.
                labelLayer.Enabled = wrapper.Visible2D && wrapper.LabelsVisible && !string.IsNullOrEmpty(wrapper.LabelAttribute);
                labelLayer.LabelFilter = LabelCollisionDetection.SimpleCollisionDetection;
                labelLayer.MinVisible = wrapper.MinVisible;
                labelLayer.MaxVisible = wrapper.MaxVisible;
                // Title, dock panel caption and a labels or shapes suffix keep this tool's layers
                // apart from others in the map's layer list.
                labelLayer.LayerName = wrapper.Title + "[" + _form.DockPanel.Text + "]" + Properties.Resources.strLabels;
                layer.LayerName = wrapper.Title + "[" + _form.DockPanel.Text + "]" + Properties.Resources.strShapes;

                if (_formMap != null)
                {
                    _formMap.UpdateMap();
                }
            }

            /// <summary>
            /// Looks up a feature's attributes by numeric id and a connection string. The matching
            /// cached connection identifies the layer, whose settings index selects the row query.
            /// The layer title is prepended as the first entry. Errors show a dialog and return
            /// what was collected.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public IList<global::Shared.Core.Common.Pair<string, object>> GetFeatureAttributes(int iId, string strConnectionId)
            {
                IList<global::Shared.Core.Common.Pair<string, object>> l = new List<global::Shared.Core.Common.Pair<string, object>>();

                try
                {
                    foreach (var kvp in _dicDbConnections)
                    {
                        // Connection strings are built by GetConnection from the data source
                        // alone, so the caller must pass the same string.
                        if (kvp.Value.ConnectionString == strConnectionId)
                        {
                            RoadConditionSettings settings = _form.SettingsRoadCondition;
                            string strId = iId.ToString();
                            // The layer is found by position, so its index in settings.Layers must
                            // match the connection's wrapper.
                            int iLayerIndex = settings.Layers.IndexOf(kvp.Key);
                            l = GetFeatureAttributes(strId, iLayerIndex);
                            
                            // The overload returns an empty list rather than null on failure, so
                            // the title is inserted even when no attributes were found.
                            if (l != null)
                            {
                                l.Insert(0, new global::Shared.Core.Common.Pair<string, object>(Properties.Resources.strLayer,kvp.Key.Title));
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    TemplateMessageBox.ShowDialog(_form, Properties.Resources.strError, ex);
                }
                return l;
            }

            /// <summary>
            /// Reads every non-geometry column of the feature row from a SQLite layer; other layer
            /// types return an empty list. The id column, and whether the id is quoted, depend on
            /// the wrapper. Exceptions, including a non-numeric id where a number is expected, show
            /// an error and return what was collected.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public IList<global::Shared.Core.Common.Pair<string, object>> GetFeatureAttributes(string strId, int iLayerIndex)
            {
                List<global::Shared.Core.Common.Pair<string, object>> l = new List<global::Shared.Core.Common.Pair<string, object>>();

                try
                {
                    RoadConditionSettings settings = _form.SettingsRoadCondition;
                    RoadConditionSettings.LayerWrapper w = settings.Layers[iLayerIndex];
                    if (w.Type == 0)
                    {
                        using (DbCommand cmd = GetConnection(w).CreateCommand())
                        {
                            // No id attribute: the table's origid column is matched against the id
                            // converted to int.
                            if (string.IsNullOrEmpty(w.IdAttribute))
                            {
                                int iStrId = Convert.ToInt32(strId);
                                cmd.CommandText = "SELECT * FROM \"" + w.Name + "\" WHERE " + "origid = " + iStrId.ToString() + ";";
                            }
                            else if (w.UseStringQuery)
                            {
                                // A text-typed id column, as detected by GetConnection, is matched
                                // through a parameter so the id is not inserted into the SQL text.
                                cmd.CommandText = "SELECT * FROM \"" + w.Name + "\" WHERE " + "[" + w.IdAttribute + "] = @id;";
                                DbParameter paramId = cmd.CreateParameter();
                                paramId.ParameterName = "@id";
                                paramId.Value = strId;
                                cmd.Parameters.Add(paramId);
                            }
                            else
                            {
                                // A numeric id column: the id goes through Convert.ToInt32, so
                                // only digits reach the SQL text.
                                int iLayerId = Convert.ToInt32(strId);
                                cmd.CommandText = "SELECT * FROM \"" + w.Name + "\" WHERE " + "[" + w.IdAttribute + "] = " + iLayerId.ToString() + ";";
                            }
                            using (DbDataReader r = cmd.ExecuteReader())
                            {
                                while (r.Read())
                                {
                                    for (int i = 0; i < r.FieldCount; i++)
                                    {
                                        // Columns whose declared type is geometry, in any letter
                                        // case, are skipped.
                                        string strType = r.GetDataTypeName(i).ToLower();
                                        if (strType != "geometry")
                                        {
                                            l.Add(new global::Shared.Core.Common.Pair<string, object>(r.GetName(i), r.GetValue(i)));
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    TemplateMessageBox.ShowDialog(_form, Properties.Resources.strError, ex);
                }
                return l;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            private void UpdateLayerGrid()
            {
            }

            /// <summary>
            /// Creates and styles the 2D layer pair for one wrapper when the map is ready, and
            /// records it. With bReaddMap, any existing record is replaced by a new pair; without
            /// it, an existing record is kept. The label layer is then tied to the street key
            /// attribute. Errors only break into an attached debugger.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            private void RegisterSpatialLayer(RoadConditionSettings.LayerWrapper w, bool bReaddMap)
            {
                try
                {
                    string strSource;
                    // The absolute source is resolved once and cached on the wrapper, in the same
                    // way as in SaveContext and GetConnection.
                    w.SourceAbs = strSource = w.SourceAbs ?? Path.Combine(Path.Combine(Path.GetDirectoryName(Project.Filename), _form._settings.DataPath), Path.GetFileName(w.Source));

                    if (_formMap.IsMapReady)
                    {
                        global::Shared.Core.Common.Pair<LabelLayer, VectorLayer> p = null;
                        if (bReaddMap == true)
                        {
                            // Only the dictionary entry is dropped here. Callers that re-add must
                            // already have unregistered the old pair from the map.
                            if (_dicMapLayers.ContainsKey(w))
                            {
                                _dicMapLayers.Remove(w);
                            }
                            p = _formMap.CreateDatabaseLayer(strSource, w.Name, _form.DockPanel.Text);
                            if (p != null)
                            {
                                p.V2.Tag = _form;
                                ApplyLayerStyleToMap(w, p);
                                if (!_dicMapLayers.ContainsKey(w))
                                {
                                    p.V2.Theme = new RoadConditionLayerTheme(p.V2, w);
                                    _dicMapLayers.Add(w, p);
                                }
                            }
                        }
                        else
                        {
                            if (!_dicMapLayers.ContainsKey(w))
                            {
                                p = _formMap.CreateDatabaseLayer(strSource, w.Name, _form.DockPanel.Text);
                                if (p != null)
                                {
                                    p.V2.Tag = _form;
                                    ApplyLayerStyleToMap(w, p);
                                    if (!_dicMapLayers.ContainsKey(w))
                                    {
                                        p.V2.Theme = new RoadConditionLayerTheme(p.V2, w);
                                        _dicMapLayers.Add(w, p);
                                    }
                                }
                            }
                        }

                        if (p != null)
                        {
                            // This overrides the label state set by ApplyLayerStyleToMap. Labels
                            // here need 3D visibility and a street key attribute, and show that
                            // key.
                            p.V1.Enabled = w.LabelsVisible && w.Visible3D && !string.IsNullOrEmpty(w.StreetKeyAttribute);
                            if (!string.IsNullOrEmpty(w.StreetKeyAttribute))
                            {
                                p.V1.LabelColumn = w.StreetKeyAttribute;
                            }
                        }
                    }
                }
                catch (Exception)
                {
                    if (Debugger.IsAttached)
                    {
                        Debugger.Break();
                    }
                }
            }

            /// <summary>
            /// Removes a wrapper's layer pair from the map when the map is ready, and always drops
            /// the record, so a later registration starts clean.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            private void UnregisterSpatialLayer(RoadConditionSettings.LayerWrapper w)
            {
                if (_dicMapLayers.ContainsKey(w))
                {
                    if (_formMap.IsMapReady)
                    {
                        _formMap.UnregisterVectorLayer(_dicMapLayers[w]);
                    }
                    _dicMapLayers.Remove(w);
                }
            }

            /// <summary>
            /// Returns the cached SQLite connection for a wrapper, opening it on first use. On
            /// first open it subscribes to disposal so the cache stays accurate, and reads the
            /// table's column info. From that it decides whether the id column is text, which
            /// controls the query form used in GetFeatureAttributes.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public DbConnection GetConnection(RoadConditionSettings.LayerWrapper w, string strSource = null)
            {
                DbConnection con;
                if (_dicDbConnections.TryGetValue(w, out con) == false)
                {
                    // Without an explicit source, the path is resolved from the project folder,
                    // DataPath and the source's file name, and cached on the wrapper.
                    if (strSource == null)
                    {
                        w.SourceAbs = strSource = w.SourceAbs ?? Path.Combine(Path.Combine(Path.GetDirectoryName(Project.Filename), _form._settings.DataPath), Path.GetFileName(w.Source));
                    }
                    SqliteConnectionStringBuilder b = new SqliteConnectionStringBuilder();
                    b.DataSource = strSource;
                    string strConnection = b.ConnectionString;
                    con = SqliteHelper.GetSqliteConnection(strConnection, true);
                    // Disposal anywhere removes the entry from the cache, so a disposed connection
                    // is never handed out.
                    con.Disposed += OnConnectionDisposed;
                    this._dicDbConnections.Add(w, con);

                    using (DbCommand cmd = con.CreateCommand())
                    {
                        cmd.CommandText = "SELECT cid, name, type FROM pragma_table_info(\"" + w.Name + "\")";
                        using (DbDataReader r = cmd.ExecuteReader())
                        {
                            while (r.Read())
                            {
                                if (r.GetString(1).Equals(w.IdAttribute,StringComparison.InvariantCultureIgnoreCase))
                                {
                                    // For example, an id column declared TEXT sets UseStringQuery
                                    // to true. An INTEGER id sets it to false. A null IdAttribute
                                    // never matches, so the flag keeps its previous value.
                                    w.UseStringQuery = r.GetString(2).ToLower() == "text";
                                }
                            }
                        }
                    }
                }
                return con;
            }

            /// <summary>
            /// Removes the disposed connection's entry by searching the values, because the sender
            /// is the connection, not the wrapper.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            private void OnConnectionDisposed(object sender, EventArgs eventArgs)
            {
                DbConnection con = sender as DbConnection;
                if (con != null)
                {
                    RoadConditionSettings.LayerWrapper w = null;
                    foreach (KeyValuePair<RoadConditionSettings.LayerWrapper, DbConnection> kvp in _dicDbConnections)
                    {
                        if (kvp.Value == con)
                        {
                            w = kvp.Key;
                            break;
                        }
                    }
                    if (w != null)
                    {
                        _dicDbConnections.Remove(w);
                    }
                }
            }

            /// <summary>
            /// Lists a table's columns minus internal status columns and binary or geometry
            /// columns. The two flag arrays use the original column positions. For columns [name,
            /// farbe_qc, geom, width], name and width are returned, internals[1] is true and
            /// geom[2] is true.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public (string, string)[] GetColumnNamesAndTypes(RoadConditionSettings.LayerWrapper w, out bool[] arrTypesInternals, out bool[] arrTypesGeom)
            {
                DbConnection connection = GetConnection(w);
                List<(string, string)> l = SqliteHelper.GetTableColumns(connection, w.Name);
                arrTypesInternals = new bool[l.Count];
                arrTypesGeom = new bool[l.Count];
                int iOffset = 0;
                
                // Internal names: the three status columns plus the shared part column names.
                List<string> lv = new List<string>();
                lv.Add(RoadConditionLayerTools.StreetPartColumnFromC);
                lv.Add(RoadConditionLayerTools.StreetPartColumnCreate);
                lv.Add(RoadConditionLayerTools.StreetPartColumnFargeQC);
                lv.AddRange(RoadConditionLayerTools.StreetPartColumnNames);
                
                for (int i = 0; i < l.Count; ++i)
                {
                    (string _name, string _type) = l[i];
                    bool bRemove = false;
                    foreach (string strInternal in lv)
                    {
                        // Only the first 10 characters are compared, so any column whose first 10
                        // characters match an internal name counts as internal.
                        if (string.Compare(_name, 0, strInternal,0,10) == 0)
                        {
                            bRemove = true;
                            break;
                        }
                        
                    }

                    // After RemoveAt(i--), i plus the removed count gives the original index. For
                    // example, removing at i = 1 leaves i = 0 and offset 1, so flag index 1 is
                    // set.
                    if (bRemove == true)
                    {
                        l.RemoveAt(i--);
                        iOffset++;
                        arrTypesInternals[i + iOffset] = true;
                    }
                    else if (SqliteHelper.IsBinaryType(_type)
                             || SqliteHelper.IsGeomType(connection, w.Name, _name, _type) == true)
                    {
                        l.RemoveAt(i--);
                        iOffset++;
                        // A binary type, or a column the helper recognises as geometry, is removed
                        // and flagged in the geometry array.
                        arrTypesGeom[i + iOffset] = true;
                    }
                }

                return l.ToArray();
            }

            /// <summary>
            /// Finds a wrapper by table name and source file name, ignoring the folder the source
            /// is stored under.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            private RoadConditionSettings.LayerWrapper GetFeatureLayerWrapper(string strName, string strSource)
            {
                RoadConditionSettings setting = _form.SettingsRoadCondition;
                foreach (RoadConditionSettings.LayerWrapper w in setting.Layers)
                {
                    // We cannot use the full absolute path because
                    // when the layer is constructed, we don't know yet where the project will be saved, don't we?
                    string strSourceCheck = Path.GetFileName(w.Source);
                    if (strSourceCheck == strSource && w.Name == strName)
                    {
                        return w;
                    }
                }
                return null;
            }

            /// <summary>
            /// Registers map layers for every SQLite layer under a lock, because it is reached both
            /// from the login path and from OnMapReady. It does nothing if the map is not ready. A
            /// failing layer does not stop the others.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            private void RegisterMapLayers()
            {
                lock (this)
                {
                    if (_formMap.IsMapReady == false)
                    {
                        return;
                    }

                    RoadConditionSettings settings = _form.SettingsRoadCondition;
                    foreach (RoadConditionSettings.LayerWrapper w in settings.Layers)
                    {
                        try
                        {
                            // Only type 0 layers have a database-backed 2D map layer.
                            if (w.Type == 0)
                            {
                                RegisterSpatialLayer(w, true);
                            }
                        }
                        catch (Exception)
                        {
                            if (Debugger.IsAttached == true)
                            {
                                Debugger.Break();
                            }
                        }
                    }
                }
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            private void NavigateToFeature(DataRowView view, bool bFindPanorama)
            {
                Debugger.Break();
            }

            /// <summary>
            /// Registers layers that were skipped because the map was not ready when login
            /// finished. Before login there is nothing to register.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            private void OnMapReady(object sender, EventArgs e)
            {
                if (_form.LoggedIn == true)
                {
                    RegisterMapLayers();
                }
            }

            /// <summary>
            /// Subscribes to the engine's context-menu, selection and double-click events for the
            /// loaded model. OnModelClosed removes the same three handlers, and the two must stay
            /// paired.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public void OnModelLoaded()
            {
                try
                {
                    AlvoZoNET.ObjectContextMenuRequested += OnObjectContextMenuRequested;
                    AlvoZoNET.FeatureSelected += OnFeatureSelected;
                    AlvoZoNET.FeatureDoubleClick += _form._highlighter.OnRenderControlMouseDoubleClick;
                }
                catch (Exception ex)
                {
                    LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                    if (Debugger.IsAttached == true)
                    {
                        Debugger.Break();
                    }
                }
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public void OnModelClosed()
            {
                try
                {
                    AlvoZoNET.ObjectContextMenuRequested -= OnObjectContextMenuRequested;
                    AlvoZoNET.FeatureSelected -= OnFeatureSelected;
                    AlvoZoNET.FeatureDoubleClick -= _form._highlighter.OnRenderControlMouseDoubleClick;
                }
                catch (Exception ex)
                {
                    LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                    if (Debugger.IsAttached == true)
                    {
                        Debugger.Break();
                    }
                }
            }

            /// <summary>
            /// Maps an engine layer index to its wrapper by reading the engine's name and source,
            /// then matching the name and the source's file name. Returns null when no wrapper
            /// matches.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal RoadConditionSettings.LayerWrapper GetFeatureLayerByIndex(int iIndex)
            {
                StringBuilder sbName = new StringBuilder(512);
                AlvoZoNET.GetFeatureLayerName(iIndex, Category, sbName);
                string strName = sbName.ToString();

                StringBuilder sbSource = new StringBuilder(512);
                AlvoZoNET.GetFeatureLayerSource(iIndex, Category, sbSource);
                string strSource = sbSource.ToString();

                RoadConditionSettings s = _form.SettingsRoadCondition;
                foreach (RoadConditionSettings.LayerWrapper w in s.Layers)
                {
                    // We cannot use the full absolute path because
                    // when the layer is constructed, we don't know yet where the project will be saved, don't we?
                    string strShortSource = Path.GetFileName(strSource);
                    // w.Source is compared unchanged with the bare file name, so it matches only
                    // when the wrapper stores just a file name.
                    if (strName == w.Name && w.Source == strShortSource)
                    {
                        return w;
                    }
                }
                return null;
            }

            /// <summary>
            /// Shows the rating context menu for a clicked road feature. It acts only on type 1
            /// requests whose category starts with the road category, and only while logged in. The
            /// call is moved to the UI thread when needed. The part is looked up by id, or created
            /// on demand, and its overlay is attached to the menu.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            private void OnObjectContextMenuRequested(int iType, string strId, int iLayer, string strCategory)
            {
                try
                {
                    // A type other than 1, or a foreign category, is ignored so other tools can
                    // handle it.
                    if (iType == 1)
                    {
                        if (strCategory.StartsWith(Category))
                        {
                            if (LoggedIn == true)
                            {
                                // Engine events may arrive off the UI thread. The same arguments
                                // are re-posted and this call returns.
                                if (_form.InvokeRequired == true)
                                {
                                    _form.BeginInvoke(new ObjectContextMenuRequestedCallback(OnObjectContextMenuRequested), new object[] { iType, strId, iLayer, strCategory });
                                    return;
                                }

                                RoadConditionSettings.LayerWrapper w = GetFeatureLayerByIndex(iLayer);
                                if (w != null)
                                {
                                    StreetPart part;
                                    // The id must parse as an integer; otherwise int.Parse throws
                                    // and the catch below logs it.
                                    if (!_form.SettingsRoadCondition._dicStreetParts.TryGetValue(int.Parse(strId), out part))
                                    { // create it on demand
                                        part = _form._dataManager.InsertNewPart(w, int.Parse(strId));
                                    }
                                        
                                    if (part != null)
                                    {
                                        // The menu learns which overlay it acts on through its
                                        // Tag.
                                        _form._cmConditionMenu.Tag = part.Overlay;
                                        Point p = Cursor.Position;
                                        _form._cmConditionMenu.Show(p);
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                    if (Debugger.IsAttached == true)
                    {
                        Debugger.Break();
                    }
                }
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            private void OnFeatureSelected(string strId, int iLayerIndex, string strCategory, int bSelected, string strAction)
            {
                try
                {
                }
                catch (Exception ex)
                {
                    LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                    if (Debugger.IsAttached == true)
                    {
                        Debugger.Break();
                    }
                }
            }
        }

        /// <summary>
        /// Streets tab. It fills the street grid from the data manager and toggles visibility for a
        /// whole street. Double-click opens the street's sections, and right-click shows the street
        /// menu. Status changes from below reach it through UpdateStreetStatus, which also
        /// refreshes the statistics.
        /// </summary>
        internal class Tab2
        {
            public readonly RoadConditionForm _control;
            public readonly TabPage _tab;

            [MethodImpl(MethodImplOptions.NoInlining)]
            public Tab2(RoadConditionForm control, TabPage tab)
            {
                _control = control;
                _tab = tab;

                // The grid is read-only with full-row selection; clicks are handled here, not
                // through cell editing.
                _gvStreets.CellDoubleClick += GvShapesOnCellContentDoubleClick;
                _gvStreets.CellClick += GvStreetsOnCellClick;
                _gvStreets.MouseUp += GvStreetsOnMouseUp;
            }

            public DataGridView _gvStreets
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get { return _control._gvStreets; }
            }

            public RoadConditionDataManager _dataManager
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get { return _control._dataManager; }
            }

            /// <summary>
            /// Derived from the grid selection, so it is null when no row is selected and changes
            /// whenever the selection does.
            /// </summary>
            public Street CurrentStreet
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get { return _gvStreets.SelectedRows.Count > 0 ? (Street)_gvStreets.SelectedRows[0].Tag : null; }
            }

            /// <summary>
            /// Right-click first selects the row under the pointer, so the menu acts on that
            /// street; clicks outside rows show nothing.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            private void GvStreetsOnMouseUp(object sender, MouseEventArgs args)
            {
                if (args.Button == MouseButtons.Right)
                {
                    var hit = _gvStreets.HitTest(args.X, args.Y);
                    if (hit.RowIndex >= 0)
                    {
                        _gvStreets.Rows[hit.RowIndex].Selected = true;
                        _control._cmTab2Menu.Show((Control)sender, args.X, args.Y);
                    }
                }
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public void OnLoggedOut()
            {
                _gvStreets.Rows.Clear();
            }

            /// <summary>
            /// A click in the check column toggles the street together with all its sections and
            /// parts. Overlay changes are collected and flushed in one call. Then the section and
            /// part grids are refreshed and the scene re-rendered. Clicks elsewhere only update the
            /// status text.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            private void GvStreetsOnCellClick(object sender, DataGridViewCellEventArgs args)
            {
                if (args.ColumnIndex == 0 && args.RowIndex != -1)
                {
                    // Collects stacking information from each part update, so
                    // FinishUpdateOverlayVisible can apply it once for the whole street.
                    Dictionary<int, string> dicStacking = new Dictionary<int, string>();
                    DataGridViewCheckBoxCell c = (DataGridViewCheckBoxCell)_gvStreets.Rows[args.RowIndex].Cells[0];
                    // The cell is toggled in code because the column is read-only; it holds a bool
                    // set by FillGridView.
                    bool bShow = !(bool)c.Value;
                    c.Value = bShow;

                    Street street = (Street)_gvStreets.Rows[args.RowIndex].Tag;
                    street.Show = bShow;

                    foreach (StreetSection section in street)
                    {
                        section.Show = bShow;
                        foreach (StreetPart part in section.StreetParts)
                        {
                            part.Show = bShow;
                            _control._highlighter.SetPartOverlayVisibility(part, dicStacking);
                        }
                    }

                    RoadConditionLayerTools.FinishUpdateOverlayVisible(dicStacking, _control._dataManager._factory, _control._dataManager.TheLayer);

                    // The section grid is rebuilt from the selected street, and the part grid from
                    // the section it already shows.
                    _control._tab3.RefreshGridView(CurrentStreet);
                    _control._tab4.RefreshGridView(_control._tab4.CurrentSection);
                    _control.Runtime.Render();
                }
                else
                {
                    UpdateStrip();
                }
            }

            /// <summary>
            /// Double-click opens the sections tab for that street; header double-clicks (row -1)
            /// are ignored.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            private void GvShapesOnCellContentDoubleClick(object sender, DataGridViewCellEventArgs args)
            {
                if (args.RowIndex < 0)
                {
                    return;
                }

                Street street = (Street)_gvStreets.Rows[args.RowIndex].Tag;
                _control._tab3.RefreshGridView(street);
                _control._tabControl.SelectedTab = _control._tab3._tab;
            }

            /// <summary>
            /// Rebuilds the street grid from the data manager while keeping the selected street.
            /// All rows are added in one call and filled in dictionary order. Each row carries its
            /// Street in Tag and is coloured by status. If nothing was selected before, the first
            /// row is selected.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public void FillGridView()
            {
                try
                {
                    _gvStreets.AutoSize = true;
                    Street selStreet = null;
                    // The selection is remembered by object, not by index, so it survives a change
                    // in row order.
                    if (_gvStreets.SelectedRows.Count > 0)
                    {
                        selStreet = (Street)_gvStreets.SelectedRows[0].Tag;
                    }
                    _gvStreets.Rows.Clear();

                    int i = 0;
                    // Rows.Add(count) rejects a count of 0, so an empty configuration adds no
                    // rows.
                    if (_dataManager.Config._dicStreets.Count > 0)
                    {
                        _gvStreets.Rows.Add(_dataManager.Config._dicStreets.Count);
                    }

                    StreetPartWorkingStatus status;
                    float fReady;
                    foreach (Street street in _dataManager.Config._dicStreets.Values)
                    {
                        _gvStreets.Rows[i].SetValues(street.GetRowValues(out status, out fReady));
                        SetBackgroundColor(_gvStreets.Rows[i], status);

                        if (street == selStreet)
                        {
                            _gvStreets.Rows[i].Selected = true;
                        }

                        _gvStreets.Rows[i++].Tag = street;
                    }

                    // With no previous selection, the first street becomes current, so the other
                    // tabs have a street to show.
                    if (_gvStreets.Rows.Count > 0 && selStreet == null)
                    {
                        _gvStreets.Rows[0].Selected = true;
                    }

                    UpdateStrip();
                }
                catch (Exception ex)
                {
                    LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                    TemplateMessageBox.ShowDialog(_control, Properties.Resources.strError, ex);
                }
            }

            /// <summary>
            /// Entry point for Tab3: a section's status change refreshes its parent street's row.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public void UpdateStreetStatus(StreetSection sectionWithNewStatus)
            {
                UpdateStreetStatus(sectionWithNewStatus.Parent);
            }

            /// <summary>
            /// Recomputes the row values and colour of the matching street, then the overall
            /// statistics on the login tab.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            private void UpdateStreetStatus(Street street)
            {
                foreach (DataGridViewRow r in _gvStreets.Rows)
                {
                    Street streetCheck = (Street)r.Tag;
                    if (streetCheck == street)
                    {
                        StreetPartWorkingStatus status;
                        float fReady;
                        r.SetValues(streetCheck.GetRowValues(out status, out fReady));
                        SetBackgroundColor(r, status);
                    }
                }

                _control._tab1.UpdateStatistics();
            }

            /// <summary>
            /// Shows the selected street's name on all status labels, or clears them.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            private void UpdateStrip()
            {
                if (_gvStreets.SelectedRows.Count > 0)
                {
                    Street street = (Street)_gvStreets.SelectedRows[0].Tag;
                    _control.SetStipStatusString(street.StreetName);
                }
                else
                {
                    _control.SetStipStatusString("");
                }
            }

            /// <summary>
            /// Selects a street's row and optionally brings the streets tab forward. Used when a
            /// search or a child tab needs the parent selected.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public void SelectStreet(Street street, bool bSelectTab)
            {
                SelectRow(_gvStreets, street);
                if (bSelectTab)
                {
                    _control._tabControl.SelectedTab = _tab;
                }

                UpdateStrip();
            }
        }

        /// <summary>
        /// Sections tab for one street. Unlike Tab2, it stores the street it shows, so the form can
        /// tell when its grid is out of date. It toggles section visibility, opens the parts of a
        /// section and passes status changes up to Tab2.
        /// </summary>
        internal class Tab3
        {
            public readonly RoadConditionForm _control;
            public readonly TabPage _tab;
            /// <summary>
            /// Street whose sections are in the grid. Set only by RefreshGridView and compared with
            /// Tab2.CurrentStreet by the form.
            /// </summary>
            private Street _currentStreet;

            [MethodImpl(MethodImplOptions.NoInlining)]
            public Tab3(RoadConditionForm control, TabPage tab)
            {
                _control = control;
                _tab = tab;

                _gvSections.CellDoubleClick += GvShapesOnCellContentDoubleClick;
                _gvSections.CellClick += GvSectionsOnCellClick;
                _gvSections.MouseUp += GvSectionsOnMouseUp;
            }

            public DataGridView _gvSections
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get { return _control._gvSections; }
            }

            public RoadConditionDataManager _dataManager
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get { return _control._dataManager; }
            }

            public ICityViewer _flightService
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get { return _control._iCityViewer; }
            }

            public ICityViewer _runtime
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get { return _control._iCityViewer; }
            }

            public ICityViewer _highlightingService
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get { return _control._iCityViewer; }
            }

            public RoadConditionParts _formParts
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get { return _control._formParts; }
            }

            /// <summary>
            /// Differs from Tab2.CurrentStreet until a refresh runs, which is how the form detects
            /// that the grid is stale.
            /// </summary>
            public Street CurrentStreet
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get { return _currentStreet; }

                [MethodImpl(MethodImplOptions.NoInlining)]
                private set { _currentStreet = value; }
            }

            /// <summary>
            /// Derived from the section grid's selection, so it is null when no row is selected.
            /// </summary>
            public StreetSection CurrentSection
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get { return _gvSections.SelectedRows.Count > 0 ? (StreetSection)_gvSections.SelectedRows[0].Tag : null; }
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            private void GvSectionsOnMouseUp(object sender, MouseEventArgs args)
            {
                if (args.Button == MouseButtons.Right)
                {
                    var hit = _gvSections.HitTest(args.X, args.Y);
                    if (hit.RowIndex >= 0)
                    {
                        _gvSections.Rows[hit.RowIndex].Selected = true;
                        _control._cmTab3Menu.Show((Control)sender, args.X, args.Y);
                    }
                }
            }

            /// <summary>
            /// A check-column click toggles a section and all its parts, flushes the overlay
            /// updates once, rebuilds the part grid for that section and re-renders. Other clicks
            /// update the status text.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            private void GvSectionsOnCellClick(object sender, DataGridViewCellEventArgs args)
            {
                if (args.ColumnIndex == 0 && args.RowIndex != -1)
                {
                    Dictionary<int, string> dicStacking = new Dictionary<int, string>();
                    DataGridViewCheckBoxCell c = (DataGridViewCheckBoxCell)_gvSections.Rows[args.RowIndex].Cells[0];
                    bool bShow = !(bool)c.Value;
                    c.Value = bShow;

                    StreetSection section = (StreetSection)_gvSections.Rows[args.RowIndex].Tag;
                    section.Show = bShow;
                    foreach (StreetPart part in section.StreetParts)
                    {
                        part.Show = bShow;
                        _control._highlighter.SetPartOverlayVisibility(part, dicStacking);
                    }

                    RoadConditionLayerTools.FinishUpdateOverlayVisible(dicStacking, _control._dataManager._factory, _control._dataManager.TheLayer);

                    _control._tab4.RefreshGridView(section);
                    _runtime.Render();
                }
                else
                {
                    UpdateStrip();
                }
            }

            /// <summary>
            /// Double-click opens the parts tab for that section.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            private void GvShapesOnCellContentDoubleClick(object sender, DataGridViewCellEventArgs args)
            {
                if (args.RowIndex < 0)
                {
                    return;
                }

                StreetSection section = _gvSections.Rows[args.RowIndex].Tag as StreetSection;
                _control._tab4.RefreshGridView(section);
                _control._tabControl.SelectedTab = _control._tab4._tab;
            }

            /// <summary>
            /// Rebuilds the section grid for a street. The selected section is kept only if the
            /// same street is shown again; otherwise the first row is selected. The street's name
            /// is recorded in _stripStatus.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public void RefreshGridView(Street street)
            {
                StreetSection selSection = null;
                // The old selection is read before CurrentStreet changes, and only when the street
                // stays the same.
                if (street == CurrentStreet && _gvSections.SelectedRows != null && _gvSections.SelectedRows.Count > 0)
                {
                    selSection = (StreetSection)_gvSections.SelectedRows[0].Tag;
                }
                CurrentStreet = street;
                _control._stripStatus = street.StreetName;

                _gvSections.Rows.Clear();

                int i = 0;
                // All section rows are added in one call, then filled in the street's enumeration
                // order.
                _gvSections.Rows.Add(street.Count);

                StreetPartWorkingStatus status;
                foreach (StreetSection section in street)
                {
                    _gvSections.Rows[i].SetValues(section.GetRowValues(out status));
                    SetBackgroundColor(_gvSections.Rows[i], status);

                    if (section == selSection)
                    {
                        _gvSections.Rows[i].Selected = true;
                    }

                    _gvSections.Rows[i++].Tag = section;
                }

                // With no kept selection, the first section becomes current, so the parts tab has
                // something to show.
                if (_gvSections.Rows.Count > 0 && selSection == null)
                {
                    _gvSections.Rows[0].Selected = true;
                }

                UpdateStrip();
            }

            /// <summary>
            /// Entry point for status changes on a part: the part's parent section row is
            /// refreshed.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public void UpdateSectionStatus(StreetPart partWithNewStatus)
            {
                UpdateSectionStatus(partWithNewStatus.Parent);
            }

            /// <summary>
            /// Updates the matching section row, then passes the change up so the street row and
            /// statistics follow.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            private void UpdateSectionStatus(StreetSection section)
            {
                foreach (DataGridViewRow r in _gvSections.Rows)
                {
                    StreetSection sectionCheck = (StreetSection)r.Tag;
                    if (sectionCheck == section)
                    {
                        StreetPartWorkingStatus status;
                        r.SetValues(section.GetRowValues(out status));
                        SetBackgroundColor(r, status);
                        break;
                    }
                }

                // Runs even if the section is not in this grid, so the street row and the
                // statistics stay current.
                _control._tab2.UpdateStreetStatus(section);
            }

            /// <summary>
            /// Status text is the street name and section, separated by a slash.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            private void UpdateStrip()
            {
                if (_gvSections.SelectedRows.Count > 0)
                {
                    StreetSection section = (StreetSection)_gvSections.SelectedRows[0].Tag;
                    _control.SetStipStatusString(section.Parent.StreetName + "/" + section.Section);
                }
                else
                {
                    _control.SetStipStatusString("");
                }
            }

            /// <summary>
            /// Selects a section so that all three levels agree. The street grid is aligned first,
            /// then this grid is rebuilt if it shows another street, and then the row is selected.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public void SelectSection(StreetSection section, bool bSelectTab)
            {
                // Selects the street in Tab2 without switching tabs, so Tab2's current street
                // matches the section.
                if (_control._tab2.CurrentStreet != section.Parent)
                {
                    _control._tab2.SelectStreet(section.Parent, false);
                }
                if (CurrentStreet != section.Parent)
                {
                    RefreshGridView(section.Parent);
                }

                SelectRow(_gvSections, section);
                if (bSelectTab)
                {
                    _control._tabControl.SelectedTab = _tab;
                }

                UpdateStrip();
            }
        }

        /// <summary>
        /// Parts tab for one section. It toggles each part's overlay, highlights a part on
        /// double-click and colours the name cell with the overlay's colour. The section it shows
        /// is stored, so the form can detect when the grid is stale.
        /// </summary>
        internal class Tab4
        {
            public readonly RoadConditionForm _control;
            public readonly TabPage _tab;
            /// <summary>
            /// Section whose parts are in the grid. Set by RefreshGridView; it can be null, which
            /// leaves the grid empty.
            /// </summary>
            private StreetSection _currentSection;

            [MethodImpl(MethodImplOptions.NoInlining)]
            public Tab4(RoadConditionForm control, TabPage tab)
            {
                _control = control;
                _tab = tab;

                _gvParts.CellDoubleClick += GvShapesOnCellContentDoubleClick;
                _gvParts.CellClick += GvPartsOnCellClick;
                _gvParts.MouseUp += GvPartsOnMouseUp;
            }

            public DataGridView _gvParts
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get { return _control._gvParts; }
            }

            public ICityViewer _runtime
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get { return _control.Runtime; }
            }

            public Highlighter _Highlighter
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get { return _control._highlighter; }
            }

            public StreetSection CurrentSection
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get { return _currentSection; }

                [MethodImpl(MethodImplOptions.NoInlining)]
                protected set { _currentSection = value; }
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            private void GvPartsOnMouseUp(object sender, MouseEventArgs args)
            {
                if (args.Button == MouseButtons.Right)
                {
                    var hit = _gvParts.HitTest(args.X, args.Y);
                    if (hit.RowIndex >= 0)
                    {
                        _gvParts.Rows[hit.RowIndex].Selected = true;
                        _control._cmTab4Menu.Show((Control)sender, args.X, args.Y);
                    }
                }
            }

            /// <summary>
            /// A check-column click toggles one part. Showing it adds a highlight first, then
            /// visibility is applied and flushed. The checkbox is set from the overlay's resulting
            /// visibility, not from the requested value.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            private void GvPartsOnCellClick(object sender, DataGridViewCellEventArgs args)
            {
                if (args.ColumnIndex == 0 && args.RowIndex != -1)
                {
                    DataGridViewCheckBoxCell c = (DataGridViewCheckBoxCell)_gvParts.Rows[args.RowIndex].Cells[0];
                    bool bShow = !(bool)c.Value;

                    StreetPart part = (StreetPart)_gvParts.Rows[args.RowIndex].Tag;
                    part.Show = bShow;
                    {
                        Dictionary<int, string> dicStacking = new Dictionary<int, string>();
                        // Only showing adds a highlight; hiding relies on SetPartOverlayVisibility
                        // alone.
                        if (bShow == true)
                        {
                            _Highlighter.AddHighLight((Overlay)part.Overlay, false, dicStacking);
                        }

                        _control._highlighter.SetPartOverlayVisibility(part, dicStacking);
                        // Reading back from the overlay keeps the checkbox correct if the overlay
                        // did not follow the request.
                        c.Value = ((Overlay)part.Overlay).Visible;

                        // Flushes the stacking data collected above for the rating layer.
                        RoadConditionLayerTools.FinishUpdateOverlayVisible(dicStacking, _control._dataManager._factory, _control._dataManager.TheLayer);
                    }
                    
                    _runtime.Render();
                }
                else
                {
                    UpdateStrip();
                }
            }

            /// <summary>
            /// Double-click highlights the part's overlay without changing its show flag.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            private void GvShapesOnCellContentDoubleClick(object sender, DataGridViewCellEventArgs args)
            {
                if (args.RowIndex < 0)
                {
                    return;
                }

                StreetPart part = (StreetPart)_gvParts.Rows[args.RowIndex].Tag;
                _Highlighter.AddHighLight((Overlay)part.Overlay, false, null);
            }

            /// <summary>
            /// Rebuilds the part grid for a section, keeping the selected part when the same
            /// section is shown again. A null section, or one with no parts, leaves the grid empty.
            /// Each row is coloured by status, and the name cell uses the overlay's colour with
            /// readable text.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public void RefreshGridView(StreetSection section)
            {
                StreetPart selPart = null;
                // The old selection is read before CurrentSection changes.
                if (section == CurrentSection && _gvParts.SelectedRows != null && _gvParts.SelectedRows.Count > 0)
                {
                    selPart = (StreetPart)_gvParts.SelectedRows[0].Tag;
                }
                CurrentSection = section;

                _gvParts.Rows.Clear();

                // CurrentSection is already null, so the form will not compare against a stale
                // section.
                if (section == null)
                {
                    return;
                }

                _control._stripStatus = section.StreetName;
                int i = 0;

                // Rows.Add rejects zero, so a section with no parts stops here with an empty grid.
                if (section.StreetParts.Count == 0)
                {
                    return;
                }

                _gvParts.Rows.Add(section.StreetParts.Count);
                foreach (StreetPart part in section.StreetParts)
                {
                    _gvParts.Rows[i].SetValues(part.GetRowValues());
                    SetBackgroundColor(_gvParts.Rows[i], part.Status);

                    OverlayTag tag = ((Overlay)part.Overlay).Tag;
                    // The name cell shows the overlay's colour. The text colour is picked for
                    // contrast, so the name stays readable on dark colours.
                    _gvParts.Rows[i].Cells[1].Style.BackColor = tag.Color;
                    _gvParts.Rows[i].Cells[1].Style.ForeColor = CoreTools.GetContrastTextColorFromBackColor(tag.Color);

                    if (part == selPart)
                    {
                        _gvParts.Rows[i].Selected = true;
                    }

                    _gvParts.Rows[i++].Tag = part;
                }

                if (_gvParts.Rows.Count > 0 && selPart == null)
                {
                    _gvParts.Rows[0].Selected = true;
                }

                UpdateStrip();
            }

            /// <summary>
            /// Refreshes one part's row after a status change, but only when its section is the one
            /// shown; otherwise the grid is left as it is.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public void UpdatePartStatus(StreetPart part)
            {
                if (part.Parent != CurrentSection)
                {
                    return;
                }

                foreach (DataGridViewRow r in _gvParts.Rows)
                {
                    StreetPart partCheck = (StreetPart)r.Tag;
                    if (partCheck == part)
                    {
                        r.SetValues(partCheck.GetRowValues());
                        SetBackgroundColor(r, partCheck.Status);

                        OverlayTag tag = ((Overlay)part.Overlay).Tag;
                        r.Cells[1].Style.BackColor = tag.Color;
                        r.Cells[1].Style.ForeColor = CoreTools.GetContrastTextColorFromBackColor(tag.Color);
                        
                        break;
                    }
                }
            }

            /// <summary>
            /// Status text gives the full path: street, section and part.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            private void UpdateStrip()
            {
                if (_gvParts.SelectedRows.Count > 0)
                {
                    StreetPart part = (StreetPart)_gvParts.SelectedRows[0].Tag;
                    _control.SetStipStatusString(part.Parent.StreetName + "/" + part.Parent.Section + "/" + part.Name);
                }
                else
                {
                    _control.SetStipStatusString("");
                }
            }

            /// <summary>
            /// Selects a part with every level aligned. The section is selected in Tab3 and the
            /// street in Tab2, then this grid is rebuilt for the part's section if needed, and the
            /// row is selected.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public void SelectPart(StreetPart part, bool bSelectTab)
            {
                // Tab3.SelectSection also aligns the street, so the Tab2 check below usually finds
                // nothing left to do.
                if (_control._tab3.CurrentSection != part.Parent)
                {
                    _control._tab3.SelectSection(part.Parent, false);
                }
                if (_control._tab2.CurrentStreet != part.Parent.Parent)
                {
                    _control._tab2.SelectStreet(part.Parent.Parent, false);
                }
                // Rebuilt only when needed, so an unchanged grid keeps its scroll position.
                if (CurrentSection != part.Parent)
                {
                    RefreshGridView(part.Parent);
                }

                SelectRow(_gvParts, part);
                if (bSelectTab)
                {
                    _control._tabControl.SelectedTab = _tab;
                }

                UpdateStrip();
            }
        }
    }
}
