/*
 * Keeps a list of profile polylines in the tool's ProfileSettings and mirrors each one as a
 * measurement in the AlvoZoNET engine and as a feature on the map form's vector layers. Profiles
 * are addressed by their position in settings.Profiles, and that position is what most engine
 * measurement calls receive, so adding, restoring and removing keep the list and the engine in
 * step. Entering or leaving profile mode goes through the engine, whose ProfileParametersChanged
 * callback then fills the active-profile panel and the bounds polygon shown on the map. The
 * _bUpdating flag marks code that writes to the grid or editors, so value-changed handlers don't
 * push those writes back to the engine. Several entry points create the control's handle by
 * briefly showing the dock panel, then re-post themselves with BeginInvoke.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using log4net;
using Microsoft.VisualBasic;
using AlvoZo.NET;
using AlvoZo.Properties;
using AlvoZo.UI.Forms;
using AlvoZo.UI.Tools.Map;
using AlvoZo.Utils;
using AlvoZo.XML.Tools;
using AlvoZo.XML.Interfaces;
using Shared.Core.Common;
using Shared.Geo.Common;
using Shared.UI.Forms;
using DevExpress.LookAndFeel;
using DevExpress.XtraBars;
using SharpMap.Base;
using NetTopologySuite.Geometries;
using GeoAPI.Geometries;
using SharpMap;
using SharpMap.Layers;
using SharpMap.Rendering.Thematics;
using SharpMap.Styles;
using SharpMap.Rendering.Symbolizer;
using SharpMap.Data;

namespace AlvoZo.UI.Tools.Profiles
{
    /// <summary>
    /// Engine event handlers are attached in InitializeUi and OnModelLoaded and detached together
    /// in OnModelClosed; ResetUi tears down the map layers and locks the panel again.
    /// </summary>
    public class ProfilesForm : TemplateToolControl
    {
        /// <summary>
        /// Map feature for the one polygon that outlines the engine's current profile region. It
        /// starts visible with an empty polygon, so the bounds layer draws nothing until
        /// OnProfileParametersChanged sets real corners.
        /// </summary>
        public class ProfileBounds : IMapFeature
        {
            public string Caption { get; set; }
            public bool Visible { get; set; }
            public int ColorRed { get; set; }
            public int ColorGreen { get; set; }
            public int ColorBlue { get; set; }
            public int ColorAlpha { get; set; }
            public IGeometry Geometry { get; set; }

            public ProfileBounds()
            {
                Visible = true;
                Geometry = Polygon.Empty;
            }
        }

        /// <summary>
        /// Status-bar item whose glyph and hint show whether the feature is usable. InitializeUi
        /// switches it to the unlocked glyph once a model is loaded, and ResetUi switches it back.
        /// </summary>
        private readonly BarStaticItem _barItemProfiles;

        /// <summary>
        /// The four layers are created in label/vector pairs by RegisterMapLayer, then disposed and
        /// set to null in ResetUi, so a null here means the layers still have to be built.
        /// </summary>
        private VectorLayer _layerProfiles;
        private LabelLayer _layerProfileLabels;
        private VectorLayer _layerBounds;
        private LabelLayer _layerBoundsLabels;
        /// <summary>
        /// Wraps the live settings.Profiles list. Every change to that list or to a profile's drawn
        /// properties is followed by MarkDirty so the map reads the features again.
        /// </summary>
        private OptimizedGeometryProvider<ProfileSettings.ProfileWrapper> _prvProfiles;
        /// <summary>
        /// Wraps a one-element list that holds _bounds, so the bounds layer always has exactly that
        /// single feature.
        /// </summary>
        private OptimizedGeometryProvider<ProfileBounds> _prvBounds;
        /// <summary>
        /// One shared instance. OnProfileParametersChanged replaces its Geometry, and
        /// OnPreferencesBtnClick copies the tool colours into it.
        /// </summary>
        private ProfileBounds _bounds;
        private readonly MapForm _formMap;
        /// <summary>
        /// Set while the code itself writes to the grid or to the position, depth, height and
        /// orientation editors. Their value-changed handlers return at once while it is set, so a
        /// programmatic write never becomes a second engine call.
        /// </summary>
        private bool _bUpdating;

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.GroupControl _grpActiveProfile;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private DevExpress.XtraBars.StandaloneBarDockControl standaloneBarDockControl1;
        private DevExpress.XtraBars.Bar _barProfiles;
        private DevExpress.XtraGrid.GridControl _gridProfiles;
        private DevExpress.XtraGrid.Views.Grid.GridView _gvProfiles;
        private DevExpress.XtraBars.BarButtonItem _barBtnProfilesRemove;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        /// <summary>
        /// Range 0..1000 (set in InitializeComponent). Its value divided by 1000 is the profile
        /// position as a fraction, the same quantity _spinPosition shows as a percentage.
        /// </summary>
        private DevExpress.XtraEditors.TrackBarControl _trackPosition;
        private DevExpress.XtraEditors.SpinEdit _spinDepth;
        private DevExpress.XtraEditors.SpinEdit _spinHeight;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private DevExpress.XtraEditors.CheckButton _checkBtnBackward;
        private DevExpress.XtraEditors.CheckButton _checkBtnLeft;
        private DevExpress.XtraEditors.CheckButton _checkBtnForward;
        private DevExpress.XtraEditors.CheckButton _checkBtnRight;
        private DevExpress.XtraEditors.TextEdit _textName;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.SpinEdit _spinPosition;
        /// <summary>
        /// One popup menu serves every profile. Its target is whatever wrapper was last stored in
        /// _barLblProfile.Tag.
        /// </summary>
        private DevExpress.XtraBars.PopupMenu _pmProfile;
        /// <summary>
        /// Besides showing the caption, this item's Tag carries the wrapper the popup acts on. It
        /// is set before each ShowPopup and read by the popup's handlers.
        /// </summary>
        private DevExpress.XtraBars.BarStaticItem _barLblProfile;
        /// <summary>
        /// Bound to the wrapper's Active field. Clicks on it are handled in
        /// OnProfilesGridRowCellClick, and edits through its check editor in
        /// OnActivityEditValueChanging.
        /// </summary>
        private DevExpress.XtraGrid.Columns.GridColumn _colActive;
        private DevExpress.XtraGrid.Columns.GridColumn _colVisible;
        private DevExpress.XtraGrid.Columns.GridColumn _colName;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit2;
        private DevExpress.XtraEditors.SimpleButton _btnExit;
        private DevExpress.XtraBars.BarButtonItem _barBtnVisible;
        private DevExpress.XtraBars.BarButtonItem _barBtnRemove;

        /// <summary>
        /// The map form must outlive this control: the constructor subscribes to its MapReady event
        /// so the layers are rebuilt whenever the map becomes ready.
        /// </summary>
        public ProfilesForm(MapForm formMap)
        {
            InitializeComponent();

            // The settings are keyed by this type's full name. Every other member casts _settings
            // back to ProfileSettings.
            _settings = new ProfileSettings(GetType().FullName);
            _formMap = formMap;
            _formMap.MapReady += OnMapReady;
            _barItemProfiles = new BarStaticItem
            {
                Glyph = Resources.imgLock16,
                Hint = Resources.strFeatureLocked,
                PaintStyle = BarItemPaintStyle.CaptionGlyph,
                Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder
            };

            // Starts with the locked glyph and hint until InitializeUi finds a loaded model.
            _barStatus.ItemLinks.Add(_barItemProfiles);
        }

        /// <summary>
        /// Appends a profile built from a 3D point list and creates its engine measurement. Without
        /// a window handle it first forces one by showing and immediately hiding the dock panel
        /// inside a DockManager update, then re-posts the same call. Errors on that path are only
        /// logged; errors while adding are also shown in a dialog.
        /// </summary>
        public void AddProfile(string strCaption, IList<GeoVector3> listPoints)
        {
            if (!IsHandleCreated)
            {
                try
                {
                    DockPanel.DockManager.BeginUpdate();
                    DockPanel.Show();
                    DockPanel.HideImmediately();
                    DockPanel.DockManager.EndUpdate();
                    BeginInvoke(new MethodInvoker(() => AddProfile(strCaption, listPoints)));
                }
                catch (Exception exc)
                {
                    LogManager.GetLogger(GetType()).Error(exc.Message, exc);
                }
            }
            else
            {
                try
                {
                    // The new profile is visible and inactive, and takes the tool-wide default
                    // colours from the settings.
                    var settings = (ProfileSettings)_settings;

                    var profileSettings = new ProfileSettings.ProfileWrapper
                    {
                        Caption = strCaption,
                        Visible = true,
                        Active = false,
                        ColorRed = settings.ColorRed,
                        ColorGreen = settings.ColorGreen,
                        ColorBlue = settings.ColorBlue,
                        ColorAlpha = settings.ColorAlpha
                    };
                    // Points are stored as one flat, semicolon-separated list of X;Y;Z values in
                    // invariant culture, with a separator only between points. For example,
                    // (1,2,3) and (4.5,6,7) give "1;2;3;4.5;6;7". An empty list adds no text at
                    // all.
                    foreach (var p in listPoints)
                    {
                        if (!string.IsNullOrEmpty(profileSettings.Points))
                        {
                            profileSettings.Points += ";";
                        }
                        profileSettings.Points += p.X.ToString(System.Globalization.CultureInfo.InvariantCulture) + ";" 
                                                     + p.Y.ToString(System.Globalization.CultureInfo.InvariantCulture) + ";" 
                                                     + p.Z.ToString(System.Globalization.CultureInfo.InvariantCulture);
                    }
                    // The wrapper is added to the list before the engine measurement exists. The
                    // colour and caption calls then use the index returned by RestoreMeasurement,
                    // while the other methods address the engine by list position.
                    settings.Profiles.Add(profileSettings);

                    var iIndex = AlvoZoNET.RestoreMeasurement(5, settings.MeasurementCategoryProperties.Name,
                        profileSettings.Points, 0, 0, 0);
                    AlvoZoNET.SetMeasurementColor(iIndex, settings.MeasurementCategoryProperties.Name,
                        profileSettings.ColorRed, profileSettings.ColorGreen, profileSettings.ColorBlue,
                        profileSettings.ColorAlpha);
                    AlvoZoNET.SetMeasurementCaption(iIndex, settings.MeasurementCategoryProperties.Name,
                        strCaption);
                    // The grid, the map provider and the map are refreshed in that order, so the
                    // new row and the new map feature both appear.
                    UpdateProfilesGrid();
                    _prvProfiles?.MarkDirty();
                    _formMap?.UpdateMap();
                }
                catch (Exception exc)
                {
                    LogManager.GetLogger(GetType()).Error(exc.Message, exc);
                    TemplateMessageBox.ShowDialog(this, Resources.strError, exc);
                }
            }
        }

        /// <summary>
        /// Removes a profile after a Yes/No confirmation. It deletes the list entry and the engine
        /// measurement at the same index, then marks the context dirty and redraws the engine view
        /// and the map. If the wrapper is no longer in the list, nothing happens.
        /// </summary>
        private void RemoveProfile(ProfileSettings.ProfileWrapper wrapper)
        {
            try
            {
                if (TemplateMessageBox.ShowDialog(this, Resources.strDeleteObjectTitle, Resources.strDeleteObjectQuestion, SystemIcons.Question, MessageBoxButtons.YesNo)
                    == DialogResult.Yes)
                {
                    var settings = (ProfileSettings)_settings;
                    int iIndex;
                    if (GetProfileIndex(wrapper, out iIndex))
                    {
                        // The list entry goes first, then the engine measurement at the same
                        // position. Every later profile moves down one place in the list.
                        settings.Profiles.RemoveAt(iIndex);
                        AlvoZoNET.RemoveMeasurement(iIndex, settings.MeasurementCategoryProperties.Name);
                        UpdateProfilesGrid();
                        Dirty = true;
                        AlvoZoNET.RequestRender();
                        _prvProfiles?.MarkDirty();
                        _formMap?.UpdateMap();
                    }
                }
            }
            catch (Exception exc)
            {
                LogManager.GetLogger(GetType()).Error(exc.Message, exc);
                TemplateMessageBox.ShowDialog(this, Resources.strError, exc);
            }
        }

        /// <summary>
        /// Binds the grid to settings.Profiles, refreshes it and keeps focus on the same list
        /// position. The focused row handle is turned into a data-source index before the refresh
        /// and back into a handle afterwards. For example, handle 2 becomes index 2, then
        /// GetRowHandle(2) after the refresh. If that position no longer exists, focus is left as
        /// the grid sets it. Nothing happens until the handle exists.
        /// </summary>
        private void UpdateProfilesGrid()
        {
            if (!IsHandleCreated)
                return;

            _bUpdating = true;

            var settings = (ProfileSettings)_settings;

            var focusedRowHandle = _gvProfiles.FocusedRowHandle;
            // Negative handles, meaning no focus or a group row, are kept as they are and skip the
            // restore below.
            if (focusedRowHandle >= 0)
            {
                focusedRowHandle = _gvProfiles.GetDataSourceRowIndex(focusedRowHandle);
            }

            try
            {
                _gridProfiles.BeginUpdate();

                // The grid is rebound only when its data source is a different list object;
                // otherwise the refresh below is enough.
                if (!ReferenceEquals(_gridProfiles.DataSource, settings.Profiles))
                {
                    _gridProfiles.DataSource = settings.Profiles;
                }
            }
            catch (Exception exc)
            {
                LogManager.GetLogger(GetType()).Error(exc.Message, exc);
                TemplateMessageBox.ShowDialog(this, Resources.strError, exc);
            }
            finally
            {
                // _bUpdating covers only the rebind and refresh. It is cleared before focus is
                // restored, so the focus change below reaches the focused-row handler as usual.
                _gridProfiles.RefreshDataSource();
                _bUpdating = false;

                if (focusedRowHandle >= 0)
                {
                    focusedRowHandle = _gvProfiles.GetRowHandle(focusedRowHandle);
                    if (focusedRowHandle >= 0)
                    {
                        _gvProfiles.FocusedRowHandle = focusedRowHandle;
                        _gvProfiles.MakeRowVisible(focusedRowHandle);
                    }
                }
                // EndUpdate comes last, after the refresh and the focus restore. BeginUpdate is
                // inside the try, and this finally always runs.
                _gridProfiles.EndUpdate();
            }
        }

        /// <summary>
        /// Applies the measurement category's scale to both vector layers' MeterScaleHint and its
        /// label visibility to the profile label layer. Each layer is null-checked because this can
        /// run before RegisterMapLayer has built them. The map is redrawn only when it reports
        /// ready.
        /// </summary>
        private void ApplyLayerStyleToMap()
        {
            var settings = (ProfileSettings)_settings;
            if (_layerProfiles != null)
            {
                _layerProfiles.MeterScaleHint = settings.MeasurementCategoryProperties.Scale;
            }
            if (_layerBounds != null)
            {
                _layerBounds.MeterScaleHint = settings.MeasurementCategoryProperties.Scale;
            }
            if (_layerProfileLabels != null)
            {
                _layerProfileLabels.Enabled = settings.MeasurementCategoryProperties.LabelsVisible;
            }
            if (_formMap != null && _formMap.IsMapReady)
            {
                _formMap.UpdateMap();
            }
        }

        /// <summary>
        /// Builds the profile and bounds layer pairs. By C# precedence the condition reads (map
        /// ready AND no profile layer yet) OR bForce. So OnMapReady (forced) always rebuilds them,
        /// while InitializeUi (not forced) builds them only once per reset and only on a ready map.
        /// The lock on this serialises the two callers.
        /// </summary>
        private void RegisterMapLayer(bool bForce)
        {
            lock (this)
            {
                if (_formMap.IsMapReady && _layerProfiles == null || bForce)
                {
                    var settings = (ProfileSettings)_settings;

                    // The provider wraps the live list, not a copy, so list changes show on the
                    // map after MarkDirty without rebuilding the layer.
                    _prvProfiles = new OptimizedGeometryProvider<ProfileSettings.ProfileWrapper>(
                        settings.Profiles, Caption);
                    var pair = _formMap.CreateVectorLayer(Caption, _prvProfiles);
                    _layerProfileLabels = pair.V1;
                    _layerProfiles = pair.V2;
                    _layerProfiles.Tag = this;
                    // Labels come from the caption column, and features are coloured one by one
                    // through GetMapStyle.
                    _layerProfileLabels.LabelColumn = Resources.strCaption;
                    _layerProfiles.Theme = new CustomTheme(GetMapStyle);

                    // The bounds feature starts with an empty caption, the tool default colours
                    // and the empty polygon from its constructor.
                    _bounds = new ProfileBounds
                    {
                        Caption = string.Empty,
                        ColorAlpha = settings.ColorAlpha,
                        ColorRed = settings.ColorRed,
                        ColorGreen = settings.ColorGreen,
                        ColorBlue = settings.ColorBlue
                    };
                    _prvBounds = new OptimizedGeometryProvider<ProfileBounds>(
                        new List<ProfileBounds> { _bounds }, Caption);
                    // The second pair is named with a "_bounds" suffix. Its label layer is turned
                    // off at once because the bounds feature has no caption to show.
                    pair = _formMap.CreateVectorLayer(Caption + "_bounds", _prvBounds);
                    _layerBoundsLabels = pair.V1;
                    _layerBoundsLabels.Enabled = false;
                    _layerBounds = pair.V2;
                    _layerBounds.Tag = this;
                    _layerBounds.Theme = new CustomTheme(GetBoundsMapStyle);

                    // Applies the current scale and label settings to the layers just created.
                    ApplyLayerStyleToMap();
                }
            }
        }

        /// <summary>
        /// Per-feature style callback for the profile layer. It recolours the layer's one shared
        /// Style in place to the row's colour and returns that same object for every feature. It
        /// returns null when the layer or its style is missing, and also when recolouring throws;
        /// in that case the error is logged and, with a debugger attached, execution breaks.
        /// </summary>
        private IStyle GetMapStyle(FeatureDataRow dr)
        {
            IStyle ret = null;
            try
            {
                if (_layerProfiles == null)
                    return null;

                if (_layerProfiles.Style == null)
                    return null;

                // The casts below expect the path-point and basic-line symbolizers and solid
                // brushes. Any other type throws and ends up in the catch, which returns null.
                if (dr[Resources.strColor] != null)
                {
                    var color = (Color)dr[Resources.strColor];

                    var ps = (PathPointSymbolizer)_layerProfiles.Style.PointSymbolizer;
                    var pssb = (SolidBrush)ps.Fill;
                    pssb.Color = color;
                    var pass = (SharpMap.Rendering.Symbolizer.BasicLineSymbolizer)_layerProfiles.Style.LineSymbolizer;
                    pass.Line.Color = color;
                    _layerProfiles.Style.Line.Color = color;
                    ((SolidBrush)_layerProfiles.Style.PointColor).Color = color;
                    ((SolidBrush)_layerProfiles.Style.Fill).Color = color;
                }
                ret = _layerProfiles.Style;
            }
            catch (Exception exc)
            {
                LogManager.GetLogger(GetType()).Error(exc.Message, exc);
                if (System.Diagnostics.Debugger.IsAttached)
                    System.Diagnostics.Debugger.Break();
            }
            return ret;
        }

        /// <summary>
        /// Same in-place recolouring as GetMapStyle, but for the bounds layer. It has no null
        /// checks or try/catch, so any failure goes to the caller.
        /// </summary>
        private IStyle GetBoundsMapStyle(FeatureDataRow dr)
        {
            if (dr[Resources.strColor] != null)
            {
                var color = (Color)dr[Resources.strColor];

                var ps = (PathPointSymbolizer)_layerBounds.Style.PointSymbolizer;
                var pssb = (SolidBrush)ps.Fill;
                pssb.Color = color;
                var pass = (SharpMap.Rendering.Symbolizer.BasicLineSymbolizer)_layerBounds.Style.LineSymbolizer;
                pass.Line.Color = color;
                _layerBounds.Style.Line.Color = color;
                ((SolidBrush)_layerBounds.Style.PointColor).Color = color;
                ((SolidBrush)_layerBounds.Style.Fill).Color = color;
            }
            return _layerBounds.Style;
        }

        /// <summary>
        /// Returns the profile at a list position, or null when the index is at or beyond Count.
        /// Only the upper bound is checked.
        /// </summary>
        private ProfileSettings.ProfileWrapper GetProfileWrapper(int iIndex)
        {
            ProfileSettings.ProfileWrapper ret = null;
            var settings = (ProfileSettings)_settings;
            if (settings.Profiles.Count > iIndex)
            {
                ret = settings.Profiles[iIndex];
            }
            return ret;
        }

        /// <summary>
        /// Finds a wrapper's list position with IndexOf and reports whether it was found. The out
        /// value is -1 when the wrapper is absent, and also when the lookup throws, after an error
        /// dialog.
        /// </summary>
        private bool GetProfileIndex(ProfileSettings.ProfileWrapper wrapper, out int iIndex)
        {
            iIndex = -1;

            try
            {
                var settings = (ProfileSettings)_settings;
                iIndex = settings.Profiles.IndexOf(wrapper);
            }
            catch (Exception exc)
            {
                LogManager.GetLogger(GetType()).Error(exc.Message, exc);
                TemplateMessageBox.ShowDialog(this, Resources.strError, exc);
            }
            return iIndex >= 0;
        }

        /// <summary>
        /// Returns the first profile flagged Active in list order, or null if none is.
        /// </summary>
        private ProfileSettings.ProfileWrapper GetActiveProfileWrapper()
        {
            var settings = (ProfileSettings)_settings;
            foreach (var wrapper in settings.Profiles)
            {
                if (wrapper.Active)
                    return wrapper;
            }
            return null;
        }

        /// <summary>
        /// Engine callback for a right-click on a measurement. It acts only for object type 0 and
        /// categories that start with the profile category name. It uses the same handle-forcing
        /// re-post as AddProfile, then hops to the UI thread if needed. Finally it reads strId as a
        /// list index and opens the profile popup at the cursor.
        /// </summary>
        private void OnObjectContextMenuRequested(int iType, string strId, int iLayer, string strCategory)
        {
            if (iType == 0 && strCategory.StartsWith(((ProfileSettings)_settings).MeasurementCategoryProperties.Name))
            {
                if (!IsHandleCreated)
                {
                    try
                    {
                        DockPanel.DockManager.BeginUpdate();
                        DockPanel.Show();
                        DockPanel.HideImmediately();
                        DockPanel.DockManager.EndUpdate();
                        BeginInvoke(new MethodInvoker(() => OnObjectContextMenuRequested(iType, strId, iLayer, strCategory)));
                    }
                    catch (Exception exc)
                    {
                        LogManager.GetLogger(GetType()).Error(exc.Message, exc);
                    }
                }
                else
                {
                    if (InvokeRequired)
                    {
                        BeginInvoke(new MethodInvoker(() => OnObjectContextMenuRequested(iType, strId, iLayer, strCategory)));
                        return;
                    }
                    try
                    {
                        // A strId that is not a number makes Convert.ToInt32 throw. The catch then
                        // logs the error and shows it.
                        int iIndex = Convert.ToInt32(strId);
                        var wrapper = GetProfileWrapper(iIndex);
                        if (wrapper != null)
                        {
                            // The popup's Visible and Remove handlers read their target from this
                            // Tag, so it must be set before ShowPopup.
                            _barLblProfile.Tag = wrapper;
                            var p = Cursor.Position;
                            _pmProfile.ShowPopup(p);
                        }
                    }
                    catch (Exception exc)
                    {
                        LogManager.GetLogger(GetType()).Error(exc.Message, exc);
                        TemplateMessageBox.ShowDialog(this, Resources.strError, exc);
                    }
                }
            }
        }

        /// <summary>
        /// A prefix test: any category whose name begins with the configured category name counts,
        /// including longer names that share that prefix.
        /// </summary>
        public bool IsProfilesCategory(string strCategory)
        {
            var settings = (ProfileSettings)_settings;
            return strCategory.StartsWith(settings.MeasurementCategoryProperties.Name);
        }

        /// <summary>
        /// A forced registration, so layers built for an earlier map state are replaced.
        /// </summary>
        private void OnMapReady(object sender, EventArgs e)
        {
            RegisterMapLayer(true);
        }

        #region Overrides from TemplateToolControl

        /// <summary>
        /// For the default project, an explicit save empties the profile list after the base save
        /// has run; autosaves keep it. The dirty flag is cleared only on explicit saves. Exceptions
        /// are swallowed, with a debugger break when one is attached.
        /// </summary>
        public override void SaveContext(string strDirectory, bool bAutoSave)
        {
            base.SaveContext(strDirectory, bAutoSave);

            try
            {
                var settings = (ProfileSettings)_settings;
                if (Project.IsDefault && !bAutoSave)
                    settings.Profiles.Clear();

            }
            catch (Exception)
            {
                if (System.Diagnostics.Debugger.IsAttached)
                    System.Diagnostics.Debugger.Break();
            }
            finally
            {
                if (!bAutoSave)
                    Dirty = false;
            }
        }

        /// <summary>
        /// Runs its setup only when IsModelLoaded returns 1. It enables the panel, builds the
        /// layers if needed, binds the grid and starts listening for profile-mode reports. The
        /// remove button and the active-profile group stay disabled until a row is focused or the
        /// engine reports an active profile. Errors are logged and shown.
        /// </summary>
        protected override void InitializeUi()
        {
            base.InitializeUi();

            try
            {
                if (AlvoZoNET.IsModelLoaded() == 1)
                {
                    Enabled = _pnlContent.Enabled = true;

                    RegisterMapLayer(false);
                    UpdateProfilesGrid();

                    AlvoZoNET.ProfileParametersChanged += OnProfileParametersChanged;

                    _barBtnProfilesRemove.Enabled =
                        _grpActiveProfile.Enabled = false;

                    _barItemProfiles.Glyph = Resources.imgLockOpen16;
                    _barItemProfiles.Hint = Resources.strFeatureUnlocked;
                }
            }
            catch (Exception exc)
            {
                LogManager.GetLogger(GetType()).Error(exc.Message, exc);
                TemplateMessageBox.ShowDialog(this, Resources.strError, exc);
            }
        }

        /// <summary>
        /// Clears the grid binding, then disposes each layer and provider and sets it to null, so
        /// the next RegisterMapLayer(false) builds new ones. The finally block locks the panel
        /// whatever happens. It also disables the remove button again, after the try set it
        /// enabled.
        /// </summary>
        protected override void ResetUi()
        {
            base.ResetUi();

            try
            {
                _textName.Text = string.Empty;
                _gridProfiles.Enabled =
                    _barBtnProfilesRemove.Enabled = true;

                _gridProfiles.DataSource = null;
                _gridProfiles.RefreshDataSource();

                if (_layerProfiles != null)
                {
                    _layerProfiles.Dispose();
                    _layerProfiles = null;
                }
                if (_layerProfileLabels != null)
                {
                    _layerProfileLabels.Dispose();
                    _layerProfileLabels = null;
                }
                if (_layerBounds != null)
                {
                    _layerBounds.Dispose();
                    _layerBounds = null;
                }
                if (_layerBoundsLabels != null)
                {
                    _layerBoundsLabels.Dispose();
                    _layerBoundsLabels = null;
                }
                if (_prvProfiles != null)
                {
                    _prvProfiles.Dispose();
                    _prvProfiles = null;
                }
                if (_prvBounds != null)
                {
                    _prvBounds.Dispose();
                    _prvBounds = null;
                }
            }
            catch (Exception exc)
            {
                LogManager.GetLogger(GetType()).Error(exc.Message, exc);
                TemplateMessageBox.ShowDialog(this, Resources.strError, exc);
            }
            finally
            {
                _barItemProfiles.Glyph = Resources.imgLock16;
                _barItemProfiles.Hint = Resources.strFeatureLocked;

                _barBtnProfilesRemove.Enabled =
                    _grpActiveProfile.Enabled = false;
                _pnlContent.Enabled =
                    Enabled = false;
                Dirty = false;
            }
        }

        /// <summary>
        /// Sends the category display settings to the engine. When the engine reports the feature
        /// checked below, it attaches the context-menu and selection handlers and, for a
        /// non-default project, recreates each stored profile as an engine measurement. After
        /// restoring, profile mode is re-entered for the profile saved as active.
        /// base.OnModelLoaded runs in the finally, so it runs even if the restore fails.
        /// </summary>
        protected override void OnModelLoaded()
        {
            try
            {
                var settings = (ProfileSettings)_settings;
                AlvoZoNET.SetMeasurementCategoryProperties(settings.MeasurementCategoryProperties.Name,
                    settings.MeasurementCategoryProperties.LabelsVisible ? 1 : 0,
                    settings.MeasurementCategoryProperties.Measures2dVisible ? 1 : 0,
                    settings.MeasurementCategoryProperties.Measures3dVisible ? 1 : 0,
                    settings.MeasurementCategoryProperties.Scale
                    );
                var hasProfileFeature = AlvoZoNET.HasFeature(2) > 0;
                if (hasProfileFeature)
                {
                    AlvoZoNET.ObjectContextMenuRequested += OnObjectContextMenuRequested;
                    AlvoZoNET.MeasurementSelected += OnMeasurementSelected;
                    if (!Project.IsDefault)
                    {

                        // Profiles the engine rejects (negative index) are collected here and
                        // removed after the loop. Removing them inside the foreach would break the
                        // enumeration of settings.Profiles.
                        IList<ProfileSettings.ProfileWrapper> delete = new List<ProfileSettings.ProfileWrapper>();
                        foreach (var wrapper in settings.Profiles)
                        {
                            var iIndex = AlvoZoNET.RestoreMeasurement(5, settings.MeasurementCategoryProperties.Name,
                                wrapper.Points, 0, 0, 0);
                            if (iIndex >= 0)
                            {
                                // Visibility, caption and colour are applied with the index the
                                // engine returned for this restore.
                                AlvoZoNET.SetMeasurementVisible(iIndex, settings.MeasurementCategoryProperties.Name, wrapper.Visible ? 1 : 0);
                                AlvoZoNET.SetMeasurementCaption(iIndex, settings.MeasurementCategoryProperties.Name, wrapper.Caption);
                                AlvoZoNET.SetMeasurementColor(iIndex, settings.MeasurementCategoryProperties.Name, wrapper.ColorRed, wrapper.ColorGreen, wrapper.ColorBlue, wrapper.ColorAlpha);

                            }
                            else
                            {
                                if (System.Diagnostics.Debugger.IsAttached)
                                    System.Diagnostics.Debugger.Break();
                                delete.Add(wrapper);
                            }
                        }

                        // The same category properties are sent again, now that the restored
                        // measurements exist.
                        AlvoZoNET.SetMeasurementCategoryProperties(settings.MeasurementCategoryProperties.Name,
                            settings.MeasurementCategoryProperties.LabelsVisible ? 1 : 0,
                            settings.MeasurementCategoryProperties.Measures2dVisible ? 1 : 0,
                            settings.MeasurementCategoryProperties.Measures3dVisible ? 1 : 0,
                            settings.MeasurementCategoryProperties.Scale
                            );

                        // Dropping rejected profiles changes the stored data, so the context is
                        // marked dirty so that it gets saved.
                        if (delete.Count > 0)
                        {
                            foreach (var wrapper in delete)
                            {
                                settings.Profiles.Remove(wrapper);
                            }
                            Dirty = true;
                        }

                        var activeWrapper = GetActiveProfileWrapper();
                        if (activeWrapper != null)
                        {
                            AlvoZoNET.EnterProfileMode(activeWrapper.Points);
                        }
                    }
                }
            }
            catch (Exception)
            {
                if (System.Diagnostics.Debugger.IsAttached)
                    System.Diagnostics.Debugger.Break();
            }
            finally
            {
                base.OnModelLoaded();
            }
        }

        /// <summary>
        /// Detaches all three engine handlers. Removing a handler that was never attached has no
        /// effect in C#, so this also works when the feature check had failed. The base class is
        /// always called.
        /// </summary>
        protected override void OnModelClosed()
        {
            try
            {
                AlvoZoNET.ObjectContextMenuRequested -= OnObjectContextMenuRequested;
                AlvoZoNET.ProfileParametersChanged -= OnProfileParametersChanged;
                AlvoZoNET.MeasurementSelected -= OnMeasurementSelected;
            }
            catch (Exception)
            {
                if (System.Diagnostics.Debugger.IsAttached)
                    System.Diagnostics.Debugger.Break();
            }
            finally
            {
                base.OnModelClosed();
            }
        }

        /// <summary>
        /// Opens the properties dialog on the live settings object. The OR-assignment sets Dirty on
        /// OK and never clears it on Cancel. The bounds colours and the region toggle are copied
        /// whatever the dialog returned. Then the layer styles, the engine view and the map are all
        /// refreshed.
        /// </summary>
        protected override void OnPreferencesBtnClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            var settings = (ProfileSettings)_settings;
            var form = new ProfilesToolPropertiesForm(settings);
            Dirty |= (form.ShowDialog(this) == DialogResult.OK);

            if (_bounds != null)
            {
                _bounds.ColorRed = settings.ColorRed;
                _bounds.ColorGreen = settings.ColorGreen;
                _bounds.ColorBlue = settings.ColorBlue;
                _bounds.ColorAlpha = settings.ColorAlpha;
                if (_layerBounds != null)
                {
                    _layerBounds.Enabled = settings.ShowProfileRegion;
                }
            }
            ApplyLayerStyleToMap();
            AlvoZoNET.RequestRender();
            _prvBounds?.MarkDirty();
            _prvProfiles?.MarkDirty();
            _formMap?.UpdateMap();
        }

        /// <summary>
        /// Map-side counterpart of OnObjectContextMenuRequested. It uses the same handle forcing
        /// and UI-thread re-post, but receives the profile's list index directly as an integer.
        /// </summary>
        public override void RequestFeatureContextMenu(int iId, string strContext, string strDataSource)
        {
            if (!IsHandleCreated)
            {
                try
                {
                    DockPanel.DockManager.BeginUpdate();
                    DockPanel.Show();
                    DockPanel.HideImmediately();
                    DockPanel.DockManager.EndUpdate();
                    BeginInvoke(new MethodInvoker(() => RequestFeatureContextMenu(iId, strContext, strDataSource)));
                }
                catch (Exception exc)
                {
                    LogManager.GetLogger(GetType()).Error(exc.Message, exc);
                }
            }
            else
            {
                if (InvokeRequired)
                {
                    BeginInvoke(new MethodInvoker(() => RequestFeatureContextMenu(iId, strContext, strDataSource)));
                    return;
                }
                try
                {
                    var wrapper = GetProfileWrapper(iId);
                    if (wrapper != null)
                    {
                        _barLblProfile.Tag = wrapper;
                        var p = Cursor.Position;
                        _pmProfile.ShowPopup(p);
                    }
                }
                catch (Exception exc)
                {
                    LogManager.GetLogger(GetType()).Error(exc.Message, exc);
                    TemplateMessageBox.ShowDialog(this, Resources.strError, exc);
                }
            }
        }

        #endregion

        #region Events of _pnlActiveProfile

        #region Events of PrNET

        /// <summary>
        /// Engine report of the profile-mode state. A positive bActive copies position, depth,
        /// height offset and orientation into the active wrapper and the panel's editors; otherwise
        /// the panel is cleared. Calls that arrive before the handle exists are dropped, not
        /// re-posted. Other threads are marshalled onto the UI thread.
        /// </summary>
        private void OnProfileParametersChanged(int bActive, float fPosition, float fHeightOffset, float fMinHeight, float fMaxHeight, int iOrientation, float fDepth)
        {
            if (!IsHandleCreated)
                return;
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(() => OnProfileParametersChanged(bActive, fPosition, fHeightOffset, fMinHeight, fMaxHeight, iOrientation, fDepth)));
                return;
            }

            // Set for the whole update, so the editor writes below don't trigger the value-changed
            // handlers that call back into the engine.
            _bUpdating = true;
            try
            {
                var wrapper = GetActiveProfileWrapper();
                if (bActive > 0)
                {
                    _grpActiveProfile.Enabled = true;

                    var settings = (ProfileSettings)_settings;

                    wrapper.Position = fPosition;
                    wrapper.Depth = fDepth;
                    wrapper.HeightOffset = fHeightOffset;
                    wrapper.Orientation = iOrientation;

                    _textName.Text = wrapper.Caption;

                    // The same fraction drives two scales: 0.25 becomes 250 on the 0..1000
                    // trackbar and 25 in the percentage spin edit.
                    _trackPosition.Value = Convert.ToInt32(fPosition * 1000);
                    _spinPosition.Value = Convert.ToDecimal(fPosition * 100);

                    _spinDepth.Value = Convert.ToDecimal(fDepth);
                    _spinHeight.Value = Convert.ToDecimal(fHeightOffset);

                    // Orientation codes 0, 1, 2 and 3 select the forward, backward, left and right
                    // buttons, so exactly one button shows as checked for a code in that range.
                    _checkBtnForward.Checked = wrapper.Orientation == 0;
                    _checkBtnBackward.Checked = wrapper.Orientation == 1;
                    _checkBtnLeft.Checked = wrapper.Orientation == 2;
                    _checkBtnRight.Checked = wrapper.Orientation == 3;

                    // The bounds array is read as four x,y corners in order, from index 0 to 7.
                    // The first corner is appended again to close the ring, which a LinearRing
                    // needs. For example, values a0..a7 give
                    // (a0,a1),(a2,a3),(a4,a5),(a6,a7),(a0,a1).
                    var arrfValues = AlvoZoNET.GetProfileBounds();
                    if (arrfValues != null && _bounds != null)
                    {
                        // The layer's Enabled flag is written only when it differs from the
                        // ShowProfileRegion preference.
                        if (_layerBounds != null && _layerBounds.Enabled != settings.ShowProfileRegion)
                        {
                            _layerBounds.Enabled = settings.ShowProfileRegion;
                        }
                        if (settings.ShowProfileRegion)
                        {
                            var coordinates = new List<Coordinate>();
                            for (int i = 0; i < 4; i++)
                            {
                                coordinates.Add(new Coordinate(arrfValues[i * 2], arrfValues[i * 2 + 1]));
                            }
                            coordinates.Add(coordinates[0]);

                            _bounds.Geometry = new Polygon(new LinearRing(coordinates.ToArray()));
                            _prvBounds?.MarkDirty();
                            _formMap?.UpdateMap();
                        }
                    }
                }
                else
                {
                    // When profile mode ends, the panel is emptied and the bounds layer hidden.
                    // The wrapper that was active loses its Active flag, and the grid is refreshed
                    // so its checkbox clears.
                    _grpActiveProfile.Enabled = false;
                    _textName.Text = string.Empty;
                    if (_layerBounds != null)
                    {
                        _layerBounds.Enabled = false;
                    }
                    _formMap?.UpdateMap();

                    if (wrapper != null)
                    {
                        wrapper.Active = false;
                        UpdateProfilesGrid();
                    }

                    _trackPosition.Value = 0;

                    _spinPosition.Value = 0;
                    _spinDepth.Value = 0;
                    _spinHeight.Value = 0;
                    _checkBtnForward.Checked =
                        _checkBtnBackward.Checked =
                            _checkBtnLeft.Checked =
                                _checkBtnRight.Checked = false;
                }

                // Both branches mark the context dirty, since the stored wrapper values or flags
                // may have changed.
                Dirty = true;
            }
            catch (Exception exc)
            {
                LogManager.GetLogger(GetType()).Error(exc.Message, exc);
                TemplateMessageBox.ShowDialog(this, Resources.strError, exc);
            }
            finally
            {
                _bUpdating = false;
            }
        }

        #endregion

        /// <summary>
        /// Engine selection callback; it always starts with bReentrant false.
        /// </summary>
        private void OnMeasurementSelected(int iIndex, string strCategory, int bSelected)
        {
            OnMeasurementSelected(iIndex, strCategory, bSelected, false);
        }

        /// <summary>
        /// Works in two stages. First the map selection is added or removed under the key
        /// index:category (index 3 gives "3:" plus the category), on whatever thread the call
        /// arrives. Then the grid focus is synced on the UI thread, through a re-post with
        /// bReentrant true so the map step is not repeated. Selections in other categories, and
        /// indexes outside the list, are ignored.
        /// </summary>
        private void OnMeasurementSelected(int iIndex, string strCategory, int bSelected, bool bReentrant)
        {
            var settings = (ProfileSettings)_settings;
            if (!strCategory.StartsWith(settings.MeasurementCategoryProperties.Name))
                return;

            if (_formMap != null && iIndex >= 0 && iIndex < settings.Profiles.Count && !bReentrant)
            {
                if (bSelected > 0)
                {
                    _formMap.AddSelection(iIndex + ":" + strCategory, settings.Profiles[iIndex].Geometry);
                }
                else
                {
                    _formMap.RemoveSelection(iIndex + ":" + strCategory);
                }
            }

            // Grid syncing is skipped while this form is updating the grid itself, and before the
            // handle exists.
            if (_bUpdating || !IsHandleCreated)
                return;
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(() => OnMeasurementSelected(iIndex, strCategory, bSelected, true)));
                return;
            }

            try
            {
                if (iIndex < 0 || iIndex >= settings.Profiles.Count)
                    return;

                var selected = bSelected > 0;

                // Maps the list position to a grid row handle; a negative handle means the row is
                // not shown, and then focus is left alone.
                var rowHandle = _gvProfiles.GetRowHandle(iIndex);
                if (rowHandle >= 0)
                {
                    _bUpdating = true;
                    try
                    {
                        if (selected)
                        {
                            {
                                // int.MinValue is the grid's invalid row handle, so a group is
                                // expanded only when the row really has a parent group.
                                var parentHandle = _gvProfiles.GetParentRowHandle(rowHandle);
                                if (parentHandle != int.MinValue)
                                {
                                    _gvProfiles.ExpandGroupRow(parentHandle);
                                }
                            }
                            _gvProfiles.FocusedRowHandle = rowHandle;
                        }
                        else
                        {
                            // Setting focus to the invalid handle clears the grid focus when the
                            // measurement is deselected.
                            _gvProfiles.FocusedRowHandle = int.MinValue;
                        }
                    }
                    finally
                    {
                        _bUpdating = false;
                    }
                }
            }
            catch (Exception exc)
            {
                LogManager.GetLogger(GetType()).Error(exc.Message, exc);
                TemplateMessageBox.ShowDialog(this, Resources.strError, exc);
            }
        }

        #endregion

        /// <summary>
        /// Fills the popup for the wrapper in _barLblProfile.Tag: its caption, its visibility as
        /// the check state, and Remove disabled while it is the active profile. If the wrapper is
        /// no longer in the list, the items keep their previous state.
        /// </summary>
        private void OnProfileMenuBeforePopup(object sender, CancelEventArgs e)
        {
            try
            {
                var settings = (ProfileSettings)_settings;
                var wrapper = (ProfileSettings.ProfileWrapper)_barLblProfile.Tag;
                int iIndex;
                if (GetProfileIndex(wrapper, out iIndex))
                {
                    _barLblProfile.Caption = wrapper.Caption;
                    _barBtnVisible.Down = wrapper.Visible;
                    _barBtnRemove.Enabled = !ReferenceEquals(wrapper, GetActiveProfileWrapper());
                }
            }
            catch (Exception exc)
            {
                LogManager.GetLogger(GetType()).Error(exc.Message, exc);
                TemplateMessageBox.ShowDialog(this, Resources.strError, exc);
            }
        }

        /// <summary>
        /// The toolbar's remove button acts on the focused grid row and goes through the
        /// confirmation in RemoveProfile.
        /// </summary>
        private void OnProfileRemoveBtnClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                var focusedRowHandle = _gvProfiles.FocusedRowHandle;
                if (focusedRowHandle >= 0)
                {
                    var wrapper = (ProfileSettings.ProfileWrapper)_gvProfiles.GetRow(focusedRowHandle);
                    RemoveProfile(wrapper);
                }
            }
            catch (Exception exc)
            {
                LogManager.GetLogger(GetType()).Error(exc.Message, exc);
                TemplateMessageBox.ShowDialog(this, Resources.strError, exc);
            }
        }

        /// <summary>
        /// The remove button is enabled only when a data row (a handle of 0 or more) has focus.
        /// </summary>
        private void OnProfilesGridFocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            _barBtnProfilesRemove.Enabled = e.FocusedRowHandle >= 0;
        }

        /// <summary>
        /// A change in row count, for example after a removal, can leave no focused row, so the
        /// button state is checked again here.
        /// </summary>
        private void OnProfilesGridRowCountChanged(object sender, EventArgs e)
        {
            _barBtnProfilesRemove.Enabled =
                _gvProfiles.FocusedRowHandle >= 0;
        }

        /// <summary>
        /// Left clicks on the Active and Visible cells are handled here directly, and e.Handled is
        /// set so the cell editor doesn't also toggle the value. A right click opens the profile
        /// popup at the click point.
        /// </summary>
        private void OnProfilesGridRowCellClick(object sender, DevExpress.XtraGrid.Views.Grid.RowCellClickEventArgs e)
        {
            try
            {
                if (e.RowHandle >= 0)
                {
                    if (e.Button == MouseButtons.Left)
                    {
                        var settings = (ProfileSettings)_settings;
                        var wrapper = (ProfileSettings.ProfileWrapper)_gvProfiles.GetRow(e.RowHandle);

                        if (ReferenceEquals(e.Column, _colActive))
                        {
                            // Any profile already in profile mode is exited before the clicked one
                            // is ticked and entered with its points, so the inactive report clears
                            // the old one.
                            if (!wrapper.Active)
                            {
                                var activeWrapper = GetActiveProfileWrapper();
                                if (activeWrapper != null)
                                {
                                    AlvoZoNET.ExitProfileMode();
                                }

                                wrapper.Active = true;
                                AlvoZoNET.EnterProfileMode(wrapper.Points);
                            }
                            else
                            {
                                wrapper.Active = false;
                                AlvoZoNET.ExitProfileMode();
                            }
                            _gvProfiles.RefreshRow(e.RowHandle);
                            // Toggled here, so the cell's check editor doesn't toggle it back.
                            e.Handled = true;
                        }
                        else if (ReferenceEquals(e.Column, _colVisible))
                        {
                            // The list flag is toggled first, then the engine measurement at the
                            // same list position. Dirty is set and the map updated even when the
                            // lookup fails.
                            wrapper.Visible = !wrapper.Visible;
                            _gvProfiles.RefreshRow(e.RowHandle);
                            int iIndex;
                            if (GetProfileIndex(wrapper, out iIndex))
                            {
                                AlvoZoNET.SetMeasurementVisible(iIndex, settings.MeasurementCategoryProperties.Name, wrapper.Visible ? 1 : 0);
                                AlvoZoNET.RequestRender();
                            }
                            Dirty = true;
                            _formMap?.UpdateMap();
                            e.Handled = true;
                        }
                    }
                    else if (e.Button == MouseButtons.Right)
                    {
                        // e.Location is relative to the grid, so it is converted to screen
                        // coordinates for the popup.
                        var wrapper = (ProfileSettings.ProfileWrapper)_gvProfiles.GetRow(e.RowHandle);
                        _barLblProfile.Tag = wrapper;
                        _pmProfile.ShowPopup(_gridProfiles.PointToScreen(e.Location));
                    }
                }
            }
            catch (Exception exc)
            {
                LogManager.GetLogger(GetType()).Error(exc.Message, exc);
                TemplateMessageBox.ShowDialog(this, Resources.strError, exc);
            }
        }

        /// <summary>
        /// After the grid commits a row edit, the row's visibility, caption and colour are sent to
        /// the engine. The row's data-source index is used as the measurement index, matching the
        /// list-position convention.
        /// </summary>
        private void OnProfilesGridRowUpdated(object sender, DevExpress.XtraGrid.Views.Base.RowObjectEventArgs e)
        {
            try
            {
                var iIndex = _gvProfiles.GetDataSourceRowIndex(e.RowHandle);
                var p = ((ProfileSettings)_settings).MeasurementCategoryProperties.Name;
                var wrapper = (ProfileSettings.ProfileWrapper) e.Row;

                AlvoZoNET.SetMeasurementVisible(iIndex, p, wrapper.Visible ? 1 : 0);
                AlvoZoNET.SetMeasurementCaption(iIndex, p, wrapper.Caption);
                AlvoZoNET.SetMeasurementColor(iIndex, p, wrapper.ColorRed, wrapper.ColorGreen,
                    wrapper.ColorBlue, wrapper.ColorAlpha);
                AlvoZoNET.RequestRender();

                Dirty = true;
                _prvProfiles?.MarkDirty();
                _formMap?.UpdateMap();
            }
            catch (Exception exc)
            {
                LogManager.GetLogger(GetType()).Error(exc.Message, exc);
                TemplateMessageBox.ShowDialog(this, Resources.strError, exc);
            }
        }

        /// <summary>
        /// Check-editor guard for the Active column. A value equal to the current flag does
        /// nothing. While another profile is active, the change is cancelled, so activating a
        /// second one this way is refused. Unticking the active profile exits profile mode. Ticking
        /// with none active leaves panorama mode first and then enters profile mode with this
        /// profile's points.
        /// </summary>
        private void OnActivityEditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
        {
            try
            {
                var activated = (bool) e.NewValue;

                // The edited row is taken to be the focused row, which is the row an in-place
                // editor works on.
                var wrapper = (ProfileSettings.ProfileWrapper) _gvProfiles.GetRow(_gvProfiles.FocusedRowHandle);
                if (wrapper.Active == activated)
                    return;
                
                var activeWrapper = GetActiveProfileWrapper();

                if (activeWrapper != null)
                {
                    if (ReferenceEquals(wrapper, activeWrapper))
                    {
                        if (!activated)
                        {
                            AlvoZoNET.ExitProfileMode();
                        }
                    }
                    else
                    {
                        e.Cancel = true;
                    }
                }
                else if (activated)
                {
                    AlvoZoNET.ExitPanoramaMode();
                    AlvoZoNET.EnterProfileMode(wrapper.Points);
                }
            }
            catch (Exception exc)
            {
                LogManager.GetLogger(GetType()).Error(exc.Message, exc);
                TemplateMessageBox.ShowDialog(this, Resources.strError, exc);
            }
        }

        /// <summary>
        /// Closes the editor and posts the row at once, so the new Active value reaches the bound
        /// wrapper without waiting for focus to leave the row.
        /// </summary>
        private void OnActivityEditValueChanged(object sender, EventArgs e)
        {
            _gvProfiles.CloseEditor();
            _gvProfiles.UpdateCurrentRow();
        }

        private void OnVisibilityEditValueChanged(object sender, EventArgs e)
        {
            _gvProfiles.CloseEditor();
            _gvProfiles.UpdateCurrentRow();
        }

        /// <summary>
        /// Only asks the engine to leave profile mode. The panel and the Active flag are cleared
        /// when the engine's inactive report reaches OnProfileParametersChanged.
        /// </summary>
        private void OnExitBtnClick(object sender, EventArgs e)
        {
            AlvoZoNET.ExitProfileMode();
        }

        /// <summary>
        /// Toggles visibility for the popup's target, both in the list and in the engine at the
        /// same index. The grid is refreshed last so its checkbox matches.
        /// </summary>
        private void OnVisibleItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                var settings = (ProfileSettings) _settings;
                var wrapper = (ProfileSettings.ProfileWrapper) _barLblProfile.Tag;
                int iIndex;
                if (GetProfileIndex(wrapper, out iIndex))
                {
                    wrapper.Visible = !wrapper.Visible;
                    AlvoZoNET.SetMeasurementVisible(iIndex, settings.MeasurementCategoryProperties.Name, wrapper.Visible ? 1 : 0);
                    AlvoZoNET.RequestRender();
                    Dirty = true;
                    _formMap?.UpdateMap();
                    UpdateProfilesGrid();
                }
            }
            catch (Exception exc)
            {
                LogManager.GetLogger(GetType()).Error(exc.Message, exc);
                TemplateMessageBox.ShowDialog(this, Resources.strError, exc);
            }
        }

        /// <summary>
        /// Removes the popup's target through RemoveProfile, which still asks for confirmation.
        /// </summary>
        private void OnRemoveItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                var wrapper = (ProfileSettings.ProfileWrapper)_barLblProfile.Tag;
                RemoveProfile(wrapper);
            }
            catch (Exception exc)
            {
                LogManager.GetLogger(GetType()).Error(exc.Message, exc);
                TemplateMessageBox.ShowDialog(this, Resources.strError, exc);
            }
        }

        /// <summary>
        /// Trackbar value / 1000 gives the position fraction, which is sent to the engine and
        /// mirrored as a percentage; for example, 375 gives 0.375 and a spin value of 37.5. The
        /// guard stops the spin handler from echoing that write. The flag is cleared after the
        /// try/catch, and the catch swallows errors, so it is always reset. Dirty is set even with
        /// no active profile.
        /// </summary>
        private void OnPositionTrackEditValueChanged(object sender, EventArgs e)
        {
            if (_bUpdating)
                return;

            _bUpdating = true;
            try
            {
                var activeWrapper = GetActiveProfileWrapper();
                if (activeWrapper != null)
                {
                    var fPos = _trackPosition.Value / 1000.0f;
                    AlvoZoNET.SetProfilePosition(fPos);
                    _spinPosition.Value = Convert.ToDecimal(fPos * 100);
                    activeWrapper.Position = fPos;
                }
                Dirty = true;
            }
            catch (Exception exc)
            {
                LogManager.GetLogger(GetType()).Error(exc.Message, exc);
                TemplateMessageBox.ShowDialog(this, Resources.strError, exc);
            }
            _bUpdating = false;
        }

        /// <summary>
        /// Percentage / 100 gives the fraction; for example, 37.5 gives 0.375 and a trackbar value
        /// of 375. Convert.ToInt32 rounds the trackbar value, so precision finer than 0.1 percent
        /// is kept only in the spin edit and the engine.
        /// </summary>
        private void OnPositionSpinEditValueChanged(object sender, EventArgs e)
        {
            if (_bUpdating)
                return;

            _bUpdating = true;
            try
            {
                var activeWrapper = GetActiveProfileWrapper();
                if (activeWrapper != null)
                {
                    var fPos = Convert.ToSingle(_spinPosition.Value) / 100.0f;
                    AlvoZoNET.SetProfilePosition(fPos);
                    _trackPosition.Value = Convert.ToInt32(fPos * 1000);
                    activeWrapper.Position = fPos;
                }
                Dirty = true;
            }
            catch (Exception exc)
            {
                LogManager.GetLogger(GetType()).Error(exc.Message, exc);
                TemplateMessageBox.ShowDialog(this, Resources.strError, exc);
            }
            _bUpdating = false;
        }

        /// <summary>
        /// The depth passes through unchanged to the engine and the active wrapper.
        /// InitializeComponent limits the editor to 0.1..200 in steps of 0.02.
        /// </summary>
        private void OnDepthSpinEditValueChanged(object sender, EventArgs e)
        {
            if (_bUpdating)
                return;

            _bUpdating = true;
            try
            {
                var activeWrapper = GetActiveProfileWrapper();
                if (activeWrapper != null)
                {
                    var fDepth = Convert.ToSingle(_spinDepth.Value);
                    AlvoZoNET.SetProfileDepth(fDepth);
                    activeWrapper.Depth = fDepth;
                }
                Dirty = true;
            }
            catch (Exception exc)
            {
                LogManager.GetLogger(GetType()).Error(exc.Message, exc);
                TemplateMessageBox.ShowDialog(this, Resources.strError, exc);
            }
            _bUpdating = false;
        }

        /// <summary>
        /// The height offset passes through unchanged to the engine and the active wrapper; the
        /// editor steps by 0.02.
        /// </summary>
        private void OnHeightSpinEditValueChanged(object sender, EventArgs e)
        {
            if (_bUpdating)
                return;

            _bUpdating = true;
            try
            {
                var activeWrapper = GetActiveProfileWrapper();
                if (activeWrapper != null)
                {
                    var fOffset = Convert.ToSingle(_spinHeight.Value);
                    AlvoZoNET.SetProfileHeightOffset(fOffset);
                    activeWrapper.HeightOffset = fOffset;
                }
                Dirty = true;
            }
            catch (Exception exc)
            {
                LogManager.GetLogger(GetType()).Error(exc.Message, exc);
                TemplateMessageBox.ShowDialog(this, Resources.strError, exc);
            }
            _bUpdating = false;
        }

        /// <summary>
        /// The four check buttons are independent controls, so this handler makes them act as one
        /// choice. A newly checked button sets the wrapper's orientation code and sends it to the
        /// engine. All four are then re-synced to that code. For example, clicking Left while
        /// Forward is checked stores 2 and unchecks Forward. Unchecking the current button sends
        /// nothing, and the re-sync checks it again. _bUpdating stops the re-sync writes from
        /// re-entering here.
        /// </summary>
        private void OnOrientationBtnCheckedChanged(object sender, EventArgs e)
        {
            if (_bUpdating)
                return;

            _bUpdating = true;
            try
            {
                var wrapper = GetActiveProfileWrapper();
                if (wrapper != null)
                {
                    var checkBtn = (DevExpress.XtraEditors.CheckButton)sender;
                    if (checkBtn.Checked)
                    {
                        if (ReferenceEquals(checkBtn, _checkBtnForward))
                        {
                            wrapper.Orientation = 0;
                        }
                        else if (ReferenceEquals(checkBtn, _checkBtnBackward))
                        {
                            wrapper.Orientation = 1;
                        }
                        else if (ReferenceEquals(checkBtn, _checkBtnLeft))
                        {
                            wrapper.Orientation = 2;
                        }
                        else if (ReferenceEquals(checkBtn, _checkBtnRight))
                        {
                            wrapper.Orientation = 3;
                        }
                        AlvoZoNET.SetProfileOrientation(wrapper.Orientation);
                    }
                    _checkBtnForward.Checked = wrapper.Orientation == 0;
                    _checkBtnBackward.Checked = wrapper.Orientation == 1;
                    _checkBtnLeft.Checked = wrapper.Orientation == 2;
                    _checkBtnRight.Checked = wrapper.Orientation == 3;
                }
                Dirty = true;
            }
            catch (Exception exc)
            {
                LogManager.GetLogger(GetType()).Error(exc.Message, exc);
                TemplateMessageBox.ShowDialog(this, Resources.strError, exc);
            }
            _bUpdating = false;
        }

        /// <summary>
        /// Disposes the designer's component container and then the base control. The map layers
        /// and providers are released in ResetUi.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Designer layout and event wiring. The value ranges set here are the ones the handlers
        /// rely on: trackbar 0..1000 for the /1000 scaling, position spin up to 100 percent, and
        /// depth 0.1..200. The three grid columns bind to the wrapper fields Active, Visible and
        /// Caption. The popup holds the caption label, the Visible check item and the Remove item.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(ProfilesForm));
            _grpActiveProfile = new DevExpress.XtraEditors.GroupControl();
            tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            label1 = new System.Windows.Forms.Label();
            label2 = new System.Windows.Forms.Label();
            label3 = new System.Windows.Forms.Label();
            label4 = new System.Windows.Forms.Label();
            label5 = new System.Windows.Forms.Label();
            _trackPosition = new DevExpress.XtraEditors.TrackBarControl();
            _spinDepth = new DevExpress.XtraEditors.SpinEdit();
            _spinHeight = new DevExpress.XtraEditors.SpinEdit();
            tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            _checkBtnBackward = new DevExpress.XtraEditors.CheckButton();
            _checkBtnLeft = new DevExpress.XtraEditors.CheckButton();
            _checkBtnForward = new DevExpress.XtraEditors.CheckButton();
            _checkBtnRight = new DevExpress.XtraEditors.CheckButton();
            _textName = new DevExpress.XtraEditors.TextEdit();
            labelControl1 = new DevExpress.XtraEditors.LabelControl();
            labelControl2 = new DevExpress.XtraEditors.LabelControl();
            labelControl3 = new DevExpress.XtraEditors.LabelControl();
            _spinPosition = new DevExpress.XtraEditors.SpinEdit();
            _btnExit = new DevExpress.XtraEditors.SimpleButton();
            standaloneBarDockControl1 = new DevExpress.XtraBars.StandaloneBarDockControl();
            _barProfiles = new DevExpress.XtraBars.Bar();
            _barBtnProfilesRemove = new DevExpress.XtraBars.BarButtonItem();
            _gridProfiles = new DevExpress.XtraGrid.GridControl();
            _gvProfiles = new DevExpress.XtraGrid.Views.Grid.GridView();
            _colActive = new DevExpress.XtraGrid.Columns.GridColumn();
            repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            _colVisible = new DevExpress.XtraGrid.Columns.GridColumn();
            repositoryItemCheckEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            _colName = new DevExpress.XtraGrid.Columns.GridColumn();
            _pmProfile = new DevExpress.XtraBars.PopupMenu();
            _barLblProfile = new DevExpress.XtraBars.BarStaticItem();
            _barBtnVisible = new DevExpress.XtraBars.BarButtonItem();
            _barBtnRemove = new DevExpress.XtraBars.BarButtonItem();
            _pnlContent.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)_mgrBar).BeginInit();
            ((System.ComponentModel.ISupportInitialize)_grpActiveProfile).BeginInit();
            _grpActiveProfile.SuspendLayout();
            tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)_trackPosition).BeginInit();
            ((System.ComponentModel.ISupportInitialize)_trackPosition.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)_spinDepth.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)_spinHeight.Properties).BeginInit();
            tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)_textName.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)_spinPosition.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)_gridProfiles).BeginInit();
            ((System.ComponentModel.ISupportInitialize)_gvProfiles).BeginInit();
            ((System.ComponentModel.ISupportInitialize)repositoryItemCheckEdit1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)repositoryItemCheckEdit2).BeginInit();
            ((System.ComponentModel.ISupportInitialize)_pmProfile).BeginInit();
            SuspendLayout();
            // 
            // _hlpProvider
            // 
            resources.ApplyResources(_hlpProvider, "_hlpProvider");
            // 
            // _pnlContent
            // 
            _pnlContent.Controls.Add(_gridProfiles);
            _pnlContent.Controls.Add(standaloneBarDockControl1);
            _pnlContent.Controls.Add(_grpActiveProfile);
            resources.ApplyResources(_pnlContent, "_pnlContent");
            // 
            // _barStatus
            // 
            _barStatus.OptionsBar.AllowQuickCustomization = false;
            _barStatus.OptionsBar.DisableClose = true;
            _barStatus.OptionsBar.DisableCustomization = true;
            _barStatus.OptionsBar.DrawDragBorder = false;
            _barStatus.OptionsBar.UseWholeRow = true;
            // 
            // _barBtnPreferences
            // 
            _barBtnPreferences.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
            // 
            // _mgrBar
            // 
            _mgrBar.Bars.AddRange(new DevExpress.XtraBars.Bar[] { _barProfiles });
            _mgrBar.Categories.AddRange(new DevExpress.XtraBars.BarManagerCategory[]
            {
                (DevExpress.XtraBars.BarManagerCategory)resources.GetObject("_mgrBar.Categories"),
                (DevExpress.XtraBars.BarManagerCategory)resources.GetObject("_mgrBar.Categories1"),
                (DevExpress.XtraBars.BarManagerCategory)resources.GetObject("_mgrBar.Categories2")
            });
            _mgrBar.DockControls.Add(standaloneBarDockControl1);
            _mgrBar.Items.AddRange(new DevExpress.XtraBars.BarItem[] { _barBtnProfilesRemove, _barLblProfile, _barBtnVisible, _barBtnRemove });
            _mgrBar.MaxItemId = 6;
            // 
            // _grpActiveProfile
            // 
            resources.ApplyResources(_grpActiveProfile, "_grpActiveProfile");
            _grpActiveProfile.Controls.Add(tableLayoutPanel1);
            _grpActiveProfile.Name = "_grpActiveProfile";
            _hlpProvider.SetShowHelp(_grpActiveProfile, (bool)resources.GetObject("_grpActiveProfile.ShowHelp"));
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(tableLayoutPanel1, "tableLayoutPanel1");
            tableLayoutPanel1.Controls.Add(label1, 0, 0);
            tableLayoutPanel1.Controls.Add(label2, 0, 1);
            tableLayoutPanel1.Controls.Add(label3, 0, 2);
            tableLayoutPanel1.Controls.Add(label4, 0, 3);
            tableLayoutPanel1.Controls.Add(label5, 0, 4);
            tableLayoutPanel1.Controls.Add(_trackPosition, 1, 1);
            tableLayoutPanel1.Controls.Add(_spinDepth, 1, 2);
            tableLayoutPanel1.Controls.Add(_spinHeight, 1, 3);
            tableLayoutPanel1.Controls.Add(tableLayoutPanel2, 1, 4);
            tableLayoutPanel1.Controls.Add(_textName, 1, 0);
            tableLayoutPanel1.Controls.Add(labelControl1, 3, 2);
            tableLayoutPanel1.Controls.Add(labelControl2, 3, 3);
            tableLayoutPanel1.Controls.Add(labelControl3, 3, 1);
            tableLayoutPanel1.Controls.Add(_spinPosition, 2, 1);
            tableLayoutPanel1.Controls.Add(_btnExit, 0, 5);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            _hlpProvider.SetShowHelp(tableLayoutPanel1, (bool)resources.GetObject("tableLayoutPanel1.ShowHelp"));
            // 
            // label1
            // 
            resources.ApplyResources(label1, "label1");
            label1.Name = "label1";
            _hlpProvider.SetShowHelp(label1, (bool)resources.GetObject("label1.ShowHelp"));
            // 
            // label2
            // 
            resources.ApplyResources(label2, "label2");
            label2.Name = "label2";
            _hlpProvider.SetShowHelp(label2, (bool)resources.GetObject("label2.ShowHelp"));
            // 
            // label3
            // 
            resources.ApplyResources(label3, "label3");
            label3.Name = "label3";
            _hlpProvider.SetShowHelp(label3, (bool)resources.GetObject("label3.ShowHelp"));
            // 
            // label4
            // 
            resources.ApplyResources(label4, "label4");
            label4.Name = "label4";
            _hlpProvider.SetShowHelp(label4, (bool)resources.GetObject("label4.ShowHelp"));
            // 
            // label5
            // 
            resources.ApplyResources(label5, "label5");
            label5.Name = "label5";
            _hlpProvider.SetShowHelp(label5, (bool)resources.GetObject("label5.ShowHelp"));
            // 
            // _trackPosition
            // 
            resources.ApplyResources(_trackPosition, "_trackPosition");
            _trackPosition.MenuManager = _mgrBar;
            _trackPosition.Name = "_trackPosition";
            _trackPosition.Properties.LabelAppearance.Options.UseTextOptions = true;
            _trackPosition.Properties.LabelAppearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            _trackPosition.Properties.LargeChange = 2;
            _trackPosition.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
            _trackPosition.Properties.Maximum = 1000;
            _trackPosition.Properties.TickFrequency = 50;
            _trackPosition.Properties.TickStyle = System.Windows.Forms.TickStyle.Both;
            _hlpProvider.SetShowHelp(_trackPosition, (bool)resources.GetObject("_trackPosition.ShowHelp"));
            _trackPosition.EditValueChanged += OnPositionTrackEditValueChanged;
            // 
            // _spinDepth
            // 
            resources.ApplyResources(_spinDepth, "_spinDepth");
            tableLayoutPanel1.SetColumnSpan(_spinDepth, 2);
            _spinDepth.MenuManager = _mgrBar;
            _spinDepth.Name = "_spinDepth";
            _spinDepth.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[]
            {
                new DevExpress.XtraEditors.Controls.EditorButton((DevExpress.XtraEditors.Controls.ButtonPredefines)resources.GetObject("_spinDepth.Properties.Buttons"))
            });
            _spinDepth.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Default;
            _spinDepth.Properties.Increment = 0.02m;
            _spinDepth.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
            _spinDepth.Properties.Mask.EditMask = resources.GetString("_spinDepth.Properties.Mask.EditMask");
            _spinDepth.Properties.Mask.UseMaskAsDisplayFormat = (bool)resources.GetObject("_spinDepth.Properties.Mask.UseMaskAsDisplayFormat");
            _spinDepth.Properties.MaxValue = 200m;
            _spinDepth.Properties.MinValue = 0.1m;
            _hlpProvider.SetShowHelp(_spinDepth, (bool)resources.GetObject("_spinDepth.ShowHelp"));
            _spinDepth.EditValueChanged += OnDepthSpinEditValueChanged;
            // 
            // _spinHeight
            // 
            resources.ApplyResources(_spinHeight, "_spinHeight");
            tableLayoutPanel1.SetColumnSpan(_spinHeight, 2);
            _spinHeight.MenuManager = _mgrBar;
            _spinHeight.Name = "_spinHeight";
            _spinHeight.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[]
            {
                new DevExpress.XtraEditors.Controls.EditorButton((DevExpress.XtraEditors.Controls.ButtonPredefines)resources.GetObject("_spinHeight.Properties.Buttons"))
            });
            _spinHeight.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Default;
            _spinHeight.Properties.Increment = 0.02m;
            _spinHeight.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
            _spinHeight.Properties.Mask.EditMask = resources.GetString("_spinHeight.Properties.Mask.EditMask");
            _spinHeight.Properties.Mask.UseMaskAsDisplayFormat = (bool)resources.GetObject("_spinHeight.Properties.Mask.UseMaskAsDisplayFormat");
            _hlpProvider.SetShowHelp(_spinHeight, (bool)resources.GetObject("_spinHeight.ShowHelp"));
            _spinHeight.EditValueChanged += OnHeightSpinEditValueChanged;
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(tableLayoutPanel2, "tableLayoutPanel2");
            tableLayoutPanel1.SetColumnSpan(tableLayoutPanel2, 3);
            tableLayoutPanel2.Controls.Add(_checkBtnBackward, 1, 2);
            tableLayoutPanel2.Controls.Add(_checkBtnLeft, 0, 1);
            tableLayoutPanel2.Controls.Add(_checkBtnForward, 1, 0);
            tableLayoutPanel2.Controls.Add(_checkBtnRight, 2, 1);
            tableLayoutPanel2.Name = "tableLayoutPanel2";
            _hlpProvider.SetShowHelp(tableLayoutPanel2, (bool)resources.GetObject("tableLayoutPanel2.ShowHelp"));
            // 
            // _checkBtnBackward
            // 
            resources.ApplyResources(_checkBtnBackward, "_checkBtnBackward");
            _checkBtnBackward.Image = Resources.imgNavigateDown24;
            _checkBtnBackward.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            _checkBtnBackward.Name = "_checkBtnBackward";
            _hlpProvider.SetShowHelp(_checkBtnBackward, (bool)resources.GetObject("_checkBtnBackward.ShowHelp"));
            _checkBtnBackward.CheckedChanged += OnOrientationBtnCheckedChanged;
            // 
            // _checkBtnLeft
            // 
            resources.ApplyResources(_checkBtnLeft, "_checkBtnLeft");
            _checkBtnLeft.Image = Resources.imgNavigateLeft24;
            _checkBtnLeft.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            _checkBtnLeft.Name = "_checkBtnLeft";
            _hlpProvider.SetShowHelp(_checkBtnLeft, (bool)resources.GetObject("_checkBtnLeft.ShowHelp"));
            _checkBtnLeft.CheckedChanged += OnOrientationBtnCheckedChanged;
            // 
            // _checkBtnForward
            // 
            resources.ApplyResources(_checkBtnForward, "_checkBtnForward");
            _checkBtnForward.Image = Resources.imgNavigateUp24;
            _checkBtnForward.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            _checkBtnForward.Name = "_checkBtnForward";
            _hlpProvider.SetShowHelp(_checkBtnForward, (bool)resources.GetObject("_checkBtnForward.ShowHelp"));
            _checkBtnForward.CheckedChanged += OnOrientationBtnCheckedChanged;
            // 
            // _checkBtnRight
            // 
            resources.ApplyResources(_checkBtnRight, "_checkBtnRight");
            _checkBtnRight.Image = Resources.imgNavigateRight24;
            _checkBtnRight.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            _checkBtnRight.Name = "_checkBtnRight";
            _hlpProvider.SetShowHelp(_checkBtnRight, (bool)resources.GetObject("_checkBtnRight.ShowHelp"));
            _checkBtnRight.CheckedChanged += OnOrientationBtnCheckedChanged;
            // 
            // _textName
            // 
            resources.ApplyResources(_textName, "_textName");
            tableLayoutPanel1.SetColumnSpan(_textName, 3);
            _textName.MenuManager = _mgrBar;
            _textName.Name = "_textName";
            _textName.Properties.Appearance.Font = (System.Drawing.Font)resources.GetObject("_textName.Properties.Appearance.Font");
            _textName.Properties.Appearance.Options.UseFont = true;
            _textName.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            _textName.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
            _textName.Properties.ReadOnly = true;
            _hlpProvider.SetShowHelp(_textName, (bool)resources.GetObject("_textName.ShowHelp"));
            // 
            // labelControl1
            // 
            resources.ApplyResources(labelControl1, "labelControl1");
            labelControl1.Name = "labelControl1";
            _hlpProvider.SetShowHelp(labelControl1, (bool)resources.GetObject("labelControl1.ShowHelp"));
            // 
            // labelControl2
            // 
            resources.ApplyResources(labelControl2, "labelControl2");
            labelControl2.Name = "labelControl2";
            _hlpProvider.SetShowHelp(labelControl2, (bool)resources.GetObject("labelControl2.ShowHelp"));
            // 
            // labelControl3
            // 
            resources.ApplyResources(labelControl3, "labelControl3");
            labelControl3.Name = "labelControl3";
            _hlpProvider.SetShowHelp(labelControl3, (bool)resources.GetObject("labelControl3.ShowHelp"));
            // 
            // _spinPosition
            // 
            resources.ApplyResources(_spinPosition, "_spinPosition");
            _spinPosition.MenuManager = _mgrBar;
            _spinPosition.Name = "_spinPosition";
            _spinPosition.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[]
            {
                new DevExpress.XtraEditors.Controls.EditorButton((DevExpress.XtraEditors.Controls.ButtonPredefines)resources.GetObject("_spinPosition.Properties.Buttons"))
            });
            _spinPosition.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Default;
            _spinPosition.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
            _spinPosition.Properties.Mask.EditMask = resources.GetString("_spinPosition.Properties.Mask.EditMask");
            _spinPosition.Properties.Mask.UseMaskAsDisplayFormat = (bool)resources.GetObject("_spinPosition.Properties.Mask.UseMaskAsDisplayFormat");
            _spinPosition.Properties.MaxValue = 100m;
            _hlpProvider.SetShowHelp(_spinPosition, (bool)resources.GetObject("_spinPosition.ShowHelp"));
            _spinPosition.EditValueChanged += OnPositionSpinEditValueChanged;
            // 
            // _btnExit
            // 
            resources.ApplyResources(_btnExit, "_btnExit");
            tableLayoutPanel1.SetColumnSpan(_btnExit, 4);
            _btnExit.Image = Resources.imgExit16;
            _btnExit.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            _btnExit.Name = "_btnExit";
            _hlpProvider.SetShowHelp(_btnExit, (bool)resources.GetObject("_btnExit.ShowHelp"));
            _btnExit.Click += OnExitBtnClick;
            // 
            // standaloneBarDockControl1
            // 
            resources.ApplyResources(standaloneBarDockControl1, "standaloneBarDockControl1");
            standaloneBarDockControl1.CausesValidation = false;
            standaloneBarDockControl1.Name = "standaloneBarDockControl1";
            _hlpProvider.SetShowHelp(standaloneBarDockControl1, (bool)resources.GetObject("standaloneBarDockControl1.ShowHelp"));
            // 
            // _barProfiles
            // 
            _barProfiles.BarName = "Profiles";
            _barProfiles.DockCol = 0;
            _barProfiles.DockRow = 0;
            _barProfiles.DockStyle = DevExpress.XtraBars.BarDockStyle.Standalone;
            _barProfiles.FloatLocation = new System.Drawing.Point(381, 205);
            _barProfiles.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[]
            {
                new DevExpress.XtraBars.LinkPersistInfo(_barBtnProfilesRemove)
            });
            _barProfiles.OptionsBar.AllowQuickCustomization = false;
            _barProfiles.OptionsBar.DisableClose = true;
            _barProfiles.OptionsBar.DisableCustomization = true;
            _barProfiles.OptionsBar.DrawBorder = false;
            _barProfiles.OptionsBar.DrawDragBorder = false;
            _barProfiles.OptionsBar.UseWholeRow = true;
            _barProfiles.StandaloneBarDockControl = standaloneBarDockControl1;
            resources.ApplyResources(_barProfiles, "_barProfiles");
            // 
            // _barBtnProfilesRemove
            // 
            resources.ApplyResources(_barBtnProfilesRemove, "_barBtnProfilesRemove");
            _barBtnProfilesRemove.Glyph = Resources.imgNavigateMinus16;
            _barBtnProfilesRemove.Id = 2;
            _barBtnProfilesRemove.Name = "_barBtnProfilesRemove";
            _barBtnProfilesRemove.ItemClick += OnProfileRemoveBtnClick;
            // 
            // _gridProfiles
            // 
            resources.ApplyResources(_gridProfiles, "_gridProfiles");
            _gridProfiles.EmbeddedNavigator.Buttons.Append.Enabled = false;
            _gridProfiles.EmbeddedNavigator.Buttons.Append.Visible = false;
            _gridProfiles.EmbeddedNavigator.Buttons.CancelEdit.Enabled = false;
            _gridProfiles.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            _gridProfiles.EmbeddedNavigator.Buttons.Edit.Enabled = false;
            _gridProfiles.EmbeddedNavigator.Buttons.Edit.Visible = false;
            _gridProfiles.EmbeddedNavigator.Buttons.EndEdit.Enabled = false;
            _gridProfiles.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            _gridProfiles.EmbeddedNavigator.Buttons.NextPage.Enabled = false;
            _gridProfiles.EmbeddedNavigator.Buttons.NextPage.Visible = false;
            _gridProfiles.EmbeddedNavigator.Buttons.PrevPage.Enabled = false;
            _gridProfiles.EmbeddedNavigator.Buttons.PrevPage.Visible = false;
            _gridProfiles.EmbeddedNavigator.Buttons.Remove.Enabled = false;
            _gridProfiles.EmbeddedNavigator.Buttons.Remove.Visible = false;
            _gridProfiles.MainView = _gvProfiles;
            _gridProfiles.MenuManager = _mgrBar;
            _gridProfiles.Name = "_gridProfiles";
            _gridProfiles.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] { repositoryItemCheckEdit1, repositoryItemCheckEdit2 });
            _hlpProvider.SetShowHelp(_gridProfiles, (bool)resources.GetObject("_gridProfiles.ShowHelp"));
            _gridProfiles.UseEmbeddedNavigator = true;
            _gridProfiles.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { _gvProfiles });
            // 
            // _gvProfiles
            // 
            _gvProfiles.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] { _colActive, _colVisible, _colName });
            _gvProfiles.GridControl = _gridProfiles;
            _gvProfiles.Name = "_gvProfiles";
            _gvProfiles.OptionsCustomization.AllowColumnMoving = false;
            _gvProfiles.OptionsCustomization.AllowGroup = false;
            _gvProfiles.OptionsCustomization.AllowQuickHideColumns = false;
            _gvProfiles.OptionsMenu.EnableColumnMenu = false;
            _gvProfiles.OptionsMenu.EnableFooterMenu = false;
            _gvProfiles.OptionsMenu.EnableGroupPanelMenu = false;
            _gvProfiles.OptionsSelection.EnableAppearanceFocusedCell = false;
            _gvProfiles.OptionsView.ShowGroupPanel = false;
            _gvProfiles.RowCellClick += OnProfilesGridRowCellClick;
            _gvProfiles.FocusedRowChanged += OnProfilesGridFocusedRowChanged;
            _gvProfiles.RowUpdated += OnProfilesGridRowUpdated;
            _gvProfiles.RowCountChanged += OnProfilesGridRowCountChanged;
            // 
            // _colActive
            // 
            resources.ApplyResources(_colActive, "_colActive");
            _colActive.ColumnEdit = repositoryItemCheckEdit1;
            _colActive.FieldName = "Active";
            _colActive.Name = "_colActive";
            _colActive.OptionsColumn.AllowMove = false;
            _colActive.OptionsColumn.AllowShowHide = false;
            _colActive.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            _colActive.OptionsColumn.FixedWidth = true;
            _colActive.OptionsFilter.AllowAutoFilter = false;
            _colActive.OptionsFilter.AllowFilter = false;
            // 
            // repositoryItemCheckEdit1
            // 
            resources.ApplyResources(repositoryItemCheckEdit1, "repositoryItemCheckEdit1");
            repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            repositoryItemCheckEdit1.EditValueChanged += OnActivityEditValueChanged;
            repositoryItemCheckEdit1.EditValueChanging += OnActivityEditValueChanging;
            // 
            // _colVisible
            // 
            resources.ApplyResources(_colVisible, "_colVisible");
            _colVisible.ColumnEdit = repositoryItemCheckEdit2;
            _colVisible.FieldName = "Visible";
            _colVisible.Name = "_colVisible";
            _colVisible.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            _colVisible.OptionsColumn.AllowMove = false;
            _colVisible.OptionsColumn.AllowShowHide = false;
            _colVisible.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            _colVisible.OptionsColumn.FixedWidth = true;
            _colVisible.OptionsFilter.AllowAutoFilter = false;
            _colVisible.OptionsFilter.AllowFilter = false;
            // 
            // repositoryItemCheckEdit2
            // 
            resources.ApplyResources(repositoryItemCheckEdit2, "repositoryItemCheckEdit2");
            repositoryItemCheckEdit2.Name = "repositoryItemCheckEdit2";
            repositoryItemCheckEdit2.EditValueChanged += OnVisibilityEditValueChanged;
            // 
            // _colName
            // 
            resources.ApplyResources(_colName, "_colName");
            _colName.FieldName = "Caption";
            _colName.Name = "_colName";
            _colName.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            _colName.OptionsColumn.AllowMove = false;
            _colName.OptionsColumn.AllowShowHide = false;
            _colName.OptionsFilter.AllowAutoFilter = false;
            _colName.OptionsFilter.AllowFilter = false;
            // 
            // _pmProfile
            // 
            _pmProfile.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[]
            {
                new DevExpress.XtraBars.LinkPersistInfo(_barLblProfile),
                new DevExpress.XtraBars.LinkPersistInfo(_barBtnVisible, true),
                new DevExpress.XtraBars.LinkPersistInfo(_barBtnRemove, true)
            });
            _pmProfile.Manager = _mgrBar;
            _pmProfile.Name = "_pmProfile";
            _pmProfile.BeforePopup += OnProfileMenuBeforePopup;
            // 
            // _barLblProfile
            // 
            resources.ApplyResources(_barLblProfile, "_barLblProfile");
            _barLblProfile.Glyph = Resources.imgFitToSize16;
            _barLblProfile.Id = 3;
            _barLblProfile.ItemAppearance.Disabled.Font = (System.Drawing.Font)resources.GetObject("_barLblProfile.ItemAppearance.Disabled.Font");
            _barLblProfile.ItemAppearance.Disabled.Options.UseFont = true;
            _barLblProfile.ItemAppearance.Hovered.Font = (System.Drawing.Font)resources.GetObject("_barLblProfile.ItemAppearance.Hovered.Font");
            _barLblProfile.ItemAppearance.Hovered.Options.UseFont = true;
            _barLblProfile.ItemAppearance.Normal.Font = (System.Drawing.Font)resources.GetObject("_barLblProfile.ItemAppearance.Normal.Font");
            _barLblProfile.ItemAppearance.Normal.Options.UseFont = true;
            _barLblProfile.ItemAppearance.Pressed.Font = (System.Drawing.Font)resources.GetObject("_barLblProfile.ItemAppearance.Pressed.Font");
            _barLblProfile.ItemAppearance.Pressed.Options.UseFont = true;
            _barLblProfile.ItemInMenuAppearance.Disabled.Font = (System.Drawing.Font)resources.GetObject("_barLblProfile.ItemInMenuAppearance.Disabled.Font");
            _barLblProfile.ItemInMenuAppearance.Disabled.Options.UseFont = true;
            _barLblProfile.ItemInMenuAppearance.Hovered.Font = (System.Drawing.Font)resources.GetObject("_barLblProfile.ItemInMenuAppearance.Hovered.Font");
            _barLblProfile.ItemInMenuAppearance.Hovered.Options.UseFont = true;
            _barLblProfile.ItemInMenuAppearance.Normal.Font = (System.Drawing.Font)resources.GetObject("_barLblProfile.ItemInMenuAppearance.Normal.Font");
            _barLblProfile.ItemInMenuAppearance.Normal.Options.UseFont = true;
            _barLblProfile.ItemInMenuAppearance.Pressed.Font = (System.Drawing.Font)resources.GetObject("_barLblProfile.ItemInMenuAppearance.Pressed.Font");
            _barLblProfile.ItemInMenuAppearance.Pressed.Options.UseFont = true;
            _barLblProfile.Name = "_barLblProfile";
            _barLblProfile.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // _barBtnVisible
            // 
            _barBtnVisible.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            resources.ApplyResources(_barBtnVisible, "_barBtnVisible");
            _barBtnVisible.Id = 4;
            _barBtnVisible.Name = "_barBtnVisible";
            _barBtnVisible.ItemClick += OnVisibleItemClick;
            // 
            // _barBtnRemove
            // 
            resources.ApplyResources(_barBtnRemove, "_barBtnRemove");
            _barBtnRemove.Id = 5;
            _barBtnRemove.Name = "_barBtnRemove";
            _barBtnRemove.ItemClick += OnRemoveItemClick;
            // 
            // ProfilesForm
            // 
            Appearance.Font = (System.Drawing.Font)resources.GetObject("$this.Appearance.Font");
            Appearance.Options.UseFont = true;
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            HasProperties = true;
            _hlpProvider.SetHelpNavigator(this, (System.Windows.Forms.HelpNavigator)resources.GetObject("$this.HelpNavigator"));
            LargeIcon = Resources.imgFitToSize32;
            Name = "ProfilesForm";
            _hlpProvider.SetShowHelp(this, (bool)resources.GetObject("$this.ShowHelp"));
            SmallIcon = Resources.imgFitToSize16;
            _pnlContent.ResumeLayout(false);
            _pnlContent.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)_mgrBar).EndInit();
            ((System.ComponentModel.ISupportInitialize)_grpActiveProfile).EndInit();
            _grpActiveProfile.ResumeLayout(false);
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)_trackPosition.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)_trackPosition).EndInit();
            ((System.ComponentModel.ISupportInitialize)_spinDepth.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)_spinHeight.Properties).EndInit();
            tableLayoutPanel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)_textName.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)_spinPosition.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)_gridProfiles).EndInit();
            ((System.ComponentModel.ISupportInitialize)_gvProfiles).EndInit();
            ((System.ComponentModel.ISupportInitialize)repositoryItemCheckEdit1).EndInit();
            ((System.ComponentModel.ISupportInitialize)repositoryItemCheckEdit2).EndInit();
            ((System.ComponentModel.ISupportInitialize)_pmProfile).EndInit();
            ResumeLayout(false);
        }

        #endregion
    }
}
