/*
 * Shows the properties of whatever the engine reports as selected, whether an object, a
 * measurement or a vector, imager or level feature, as name/value rows in a read-only two-column
 * grid. InitializeUi subscribes the three selection handlers only when a model is loaded, and
 * ResetUi removes them, clears the grid and relocks the control. Each handler moves itself onto
 * the UI thread and skips the event while `_bUpdating` is set. It rebuilds a fresh list of pairs
 * and sets a logo whose Tag is the tool form that owns the category. Clicking that logo brings the
 * owning tool's dock panel forward.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraBars;
using log4net;
using AlvoZo.NET;
using AlvoZo.UI.Tools.Favorites;
using AlvoZo.UI.Tools.GeoImager;
using AlvoZo.UI.Tools.Measurement;
using AlvoZo.UI.Tools.Objects;
using AlvoZo.UI.Tools.Profiles;
using AlvoZo.UI.Tools.Regions;
using AlvoZo.UI.Tools.SurfaceProfiler;
using AlvoZo.UI.Tools.TerrainLevel;
using AlvoZo.UI.Tools.VectorData;
using AlvoZo.UI.Tools.VolumeCalculator;
using AlvoZo.Properties;
using Pair = Shared.Core.Common.Pair<string>;
using Shared.UI.Forms;


namespace AlvoZo.UI.Tools.ObjectProperties
{
    /// <summary>
    /// Tool control whose content stays disabled, with a locked status glyph, until InitializeUi
    /// finds a loaded model.
    /// </summary>
    internal class ObjectPropertiesForm : TemplateToolControl
    {
        #region Private Members

        /// <summary>
        /// Status-bar item that shows the lock state. It starts locked here and in ResetUi, and
        /// InitializeUi unlocks it only after subscribing to the selection events.
        /// </summary>
        private readonly BarStaticItem _barItemProperties;
        /// <summary>
        /// Re-entry flag shared by all three selection handlers, read and written only on the UI
        /// thread. A selection event that arrives while a list is being built is dropped rather
        /// than queued, and each handler clears the flag in its finally block.
        /// </summary>
        private bool _bUpdating;

        /// <summary>
        /// The tool forms are not shown from here. They only classify categories, supply attribute
        /// rows and serve as targets for the logo click.
        /// </summary>
        private readonly MeasurementForm _formMeasurement;
        private readonly ObjectsForm _formObjects;
        private readonly VectorDataForm _formVector;
        private readonly RegionsForm _formRegions;
        private readonly FavoritesForm _formFavorites;
        private readonly SurfaceProfilerForm _formSurfaceProfiler;
        private readonly GeoImagerForm _formGeoImager;
        private readonly VolumeCalculatorForm _formVolume;
        private readonly ProfilesForm _formProfiles;
        private readonly TerrainLevelForm _formTerrainLevels;

        #endregion


        #region Constructors and Dispose

        public ObjectPropertiesForm(MeasurementForm formMeasurement,
            ObjectsForm formObjects,
            VectorDataForm formVector,
            RegionsForm formRegions,
            FavoritesForm formFavorites,
            SurfaceProfilerForm formSurfaceProfiler,
            GeoImagerForm formGeoImager,
            VolumeCalculatorForm formVolume,
            ProfilesForm formProfiles,
            TerrainLevelForm formTerrainLevels)
        {
            InitializeComponent();
            // Making the logo a child of the grid places it relative to the grid and paints it
            // over the grid's rows.
            _pbLogo.Parent = _gridProperties;

            _formMeasurement = formMeasurement;
            _formObjects = formObjects;
            _formVector = formVector;
            _formRegions = formRegions;
            _formFavorites = formFavorites;
            _formSurfaceProfiler = formSurfaceProfiler;
            _formGeoImager = formGeoImager;
            _formVolume = formVolume;
            _formProfiles = formProfiles;
            _formTerrainLevels = formTerrainLevels;

            // The item is built in the locked state and appended to the inherited status bar, so
            // the bar shows "locked" until InitializeUi succeeds.
            _barItemProperties = new BarStaticItem();
            _barItemProperties.Glyph = Resources.imgLock16;
            _barItemProperties.Hint = Resources.strFeatureLocked;
            _barItemProperties.PaintStyle = BarItemPaintStyle.CaptionGlyph;
            _barItemProperties.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            _barStatus.ItemLinks.Add(_barItemProperties);
        }

        /// <summary>
        /// Keeps the image, the click target and visibility in step. Passing null hides the logo,
        /// so OnLogoClick is reached only while Tag holds the form passed alongside a non-null
        /// image.
        /// </summary>
        private void SetLogo(Image img, TemplateToolControl formTool)
        {
            _pbLogo.Image = img;
            _pbLogo.Tag = formTool;
            _pbLogo.Visible = (img != null);
        }

        #endregion


        #region Protected Methods

        /// <summary>
        /// Enables the content and subscribes only when IsModelLoaded returns 1. Any other result
        /// leaves the control as it was. Each call that subscribes should be matched by a ResetUi
        /// before the next one, or every event would run its handler twice.
        /// </summary>
        protected override void InitializeUi()
        {
            try
            {
                if (AlvoZoNET.IsModelLoaded() == 1)
                {
                    _pnlContent.Enabled = Enabled = true;

                    // These three subscriptions are the ones ResetUi removes. The glyph is
                    // switched to unlocked only after all three succeed.
                    AlvoZoNET.ObjectSelected += OnObjectSelected;
                    AlvoZoNET.MeasurementSelected += OnMeasurementSelected;
                    AlvoZoNET.FeatureSelected += OnFeatureSelected;
                    _barItemProperties.Glyph = Resources.imgLockOpen16;
                    _barItemProperties.Hint = Resources.strFeatureUnlocked;
                }
            }
            catch (Exception ex)
            {
                ILog log = LogManager.GetLogger(GetType());
                log.Error(ex.Message, ex);
                global::Shared.UI.Forms.TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
            }
        }

        /// <summary>
        /// Tears down in the reverse order of InitializeUi. The finally block relocks and disables
        /// the control even if clearing the grid or unsubscribing throws.
        /// </summary>
        protected override void ResetUi()
        {
            try
            {
                // Clearing the data source and refreshing together makes the grid drop the
                // previous selection's rows at once.
                _gridProperties.DataSource = null;
                _gridProperties.RefreshDataSource();
                
                SetLogo(null, null);

                AlvoZoNET.ObjectSelected -= OnObjectSelected;
                AlvoZoNET.MeasurementSelected -= OnMeasurementSelected;
                AlvoZoNET.FeatureSelected -= OnFeatureSelected;
            }
            catch (Exception ex)
            {
                ILog log = LogManager.GetLogger(GetType());
                log.Error(ex.Message, ex);
                global::Shared.UI.Forms.TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
            }
            finally
            {
                _barItemProperties.Glyph = Resources.imgLock16;
                _barItemProperties.Hint = Resources.strFeatureLocked;
                _pnlContent.Enabled = Enabled = false;
            }
        }

        #endregion


        #region Event Handlers

        /// <summary>
        /// Handles feature selections from the engine. The handle and category checks run before
        /// marshaling, so events that will be ignored never queue work on the UI thread.
        /// </summary>
        private void OnFeatureSelected(string strFeature, int iLayerIndex, string strCategory, int bSelected, string strAction)
        {
            // BeginInvoke needs a window handle, so events raised before the handle exists are
            // discarded instead of throwing.
            if (!IsHandleCreated)
                return;

            // Only these three categories are handled. Any other category returns here and leaves
            // the grid and logo untouched.
            if (strCategory != "Vectors" && strCategory != "Imager" && strCategory != "Levels")
                return;

            if (InvokeRequired)
            {
                // BeginInvoke queues the same call on the UI thread and returns at once, so the
                // engine's callback does not wait for the grid. The queued call then passes the
                // InvokeRequired check.
                BeginInvoke((MethodInvoker)delegate { OnFeatureSelected(strFeature, iLayerIndex, strCategory, bSelected, strAction); });
                return;
            }

            // The flag is tested only after marshaling, so it is never read from the engine's
            // thread.
            if (_bUpdating)
                return;

            _bUpdating = true;

            try
            {
                // Cleared first, so a deselection (bSelected other than 1) or a failure part way
                // through leaves the grid empty.
                _gridProperties.DataSource = null;
                if (bSelected == 1)
                {
                    var lstItems = new List<Pair>();

                    // Before the feature rows are listed, the object, measurement and box
                    // selections are cleared.
                    AlvoZoNET.ClearObjectSelection(1);
                    AlvoZoNET.ClearMeasurementSelection(1);
                    AlvoZoNET.ClearBoxSelection(1);

                    lstItems.Add(new Pair(Resources.strId, strFeature));
                    // The layer title is written into this builder by the engine call, and the 512
                    // capacity is the room it is given.
                    StringBuilder layerTitle = new StringBuilder(512);
                    AlvoZoNET.GetFeatureLayerTitle(iLayerIndex, strCategory, layerTitle);
                    lstItems.Add(new Pair(Resources.strLayer, layerTitle.ToString()));

                    // The Action row appears only when the event carries a non-empty action.
                    if (!string.IsNullOrEmpty(strAction))
                        lstItems.Add(new Pair(Resources.strAction, strAction));

                    // Categories are tested in the order vector, imager, level. A category none of
                    // them claims gets only the Id, Layer and Action rows and keeps whatever logo
                    // was shown before.
                    if (_formVector.IsVectorCategory(strCategory) == true)
                    {
                        SetLogo(Resources.imgFeature32, _formVector);
                        IList<global::Shared.Core.Common.Pair<string, object>> lstAttributes = _formVector.GetFeatureAttributes(strFeature, iLayerIndex);
                        // Values are formatted with the invariant culture, so decimals always use
                        // '.' whatever the user's locale, and a null value becomes an empty
                        // string.
                        foreach (global::Shared.Core.Common.Pair<string, object> att in lstAttributes)
                            lstItems.Add(new Pair(att.V1, Convert.ToString(att.V2, CultureInfo.InvariantCulture)));
                    }
                    else if (_formGeoImager.IsImagerCategory(strCategory) == true)
                    {
                        SetLogo(Resources.imgImageLocation32, _formGeoImager);
                        // Imager and level features use the feature string as an integer id. A
                        // non-numeric string throws FormatException, which the catch below logs
                        // and shows while the grid stays empty.
                        IList<global::Shared.Core.Common.Pair<string, object>> lstAttributes = _formGeoImager.GetPhotoAttributes(Convert.ToInt32(strFeature));
                        foreach (global::Shared.Core.Common.Pair<string, object> att in lstAttributes)
                            lstItems.Add(new Pair(att.V1, Convert.ToString(att.V2, CultureInfo.InvariantCulture)));
                    }
                    else if (_formTerrainLevels.IsLevelCategory(strCategory) == true)
                    {
                        SetLogo(Resources.imgTerrainLevel32, _formTerrainLevels);
                        IList<global::Shared.Core.Common.Pair<string, object>> lstAttributes = _formTerrainLevels.GetLevelAttributes(Convert.ToInt32(strFeature));
                        foreach (global::Shared.Core.Common.Pair<string, object> att in lstAttributes)
                            lstItems.Add(new Pair(att.V1, Convert.ToString(att.V2, CultureInfo.InvariantCulture)));
                    }

                    // The list is bound only once it is complete, so a partial list is never
                    // displayed.
                    _gridProperties.DataSource = lstItems;
                }
                else
                    SetLogo(null, null);
            }
            catch (Exception ex)
            {
                ILog log = LogManager.GetLogger(GetType());
                log.Error(ex.Message, ex);
                global::Shared.UI.Forms.TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
            }
            finally
            {
                // The flag is reset and the grid refreshed whether the rows were built, the item
                // was deselected or an exception was shown.
                _bUpdating = false;
                _gridProperties.RefreshDataSource();
            }
        }

        /// <summary>
        /// Handles measurement selections. Unlike the feature handler it has no category filter, so
        /// every category reaches the UI thread.
        /// </summary>
        private void OnMeasurementSelected(int iIndex, string strCategory, int bSelected)
        {
            if (!IsHandleCreated)
                return;

            if (InvokeRequired)
            {
                BeginInvoke((MethodInvoker)delegate { OnMeasurementSelected(iIndex, strCategory, bSelected); });
                return;
            }

            // A negative index is ignored and leaves the grid showing its previous rows.
            if (_bUpdating || iIndex < 0)
                return;

            _bUpdating = true;

            try
            {
                _gridProperties.DataSource = null;
                if (bSelected == 1)
                {
                    var lstItems = new List<Pair>();

                    // The logo is chosen in the order regions, measurement, surface profiler,
                    // profiles. When no form claims the category, the previous logo stays.
                    if (_formRegions.IsRegionCategory(strCategory) == true)
                        SetLogo(Resources.imgRegions32, _formRegions);
                    else if (_formMeasurement.IsMeasurementCategory(strCategory) == true)
                        SetLogo(Resources.imgTapeMeasure32, _formMeasurement);
                    else if (_formSurfaceProfiler.IsProfilerCategory(strCategory) == true)
                        SetLogo(Resources.imgLineChart32, _formSurfaceProfiler);
                    else if (_formProfiles.IsProfilesCategory(strCategory) == true)
                        SetLogo(Resources.imgFitToSize32, _formProfiles);

                    StringBuilder sCaption = new StringBuilder(512);
                    AlvoZoNET.GetMeasurementCaption(iIndex, strCategory, sCaption);
                    lstItems.Add(new Pair(Resources.strCaption, sCaption.ToString()));

                    lstItems.Add(new Pair(Resources.strCategory, strCategory));
                    // The engine's numeric measurement type is mapped to display text by
                    // MeasurementForm.
                    lstItems.Add(new Pair(Resources.strType, MeasurementForm.GetMeasurementTypeString(AlvoZoNET.GetMeasurementType(iIndex, strCategory))));

                    // All eight values are read for every measurement, whatever its type, and each
                    // one becomes its own row below.
                    float fDist3d = AlvoZoNET.GetMeasurementDistance3d(iIndex, strCategory);
                    float fDist2d = AlvoZoNET.GetMeasurementDistance2d(iIndex, strCategory);
                    float fHeightDif = AlvoZoNET.GetMeasurementHeightDifference(iIndex, strCategory);

                    float fArea3d = AlvoZoNET.GetMeasurementArea3d(iIndex, strCategory);
                    float fArea2d = AlvoZoNET.GetMeasurementArea2d(iIndex, strCategory);

                    float fSlope = AlvoZoNET.GetMeasurementSlope(iIndex, strCategory);
                    float fYaw = AlvoZoNET.GetMeasurementYaw(iIndex, strCategory);
                    float fPitch = AlvoZoNET.GetMeasurementPitch(iIndex, strCategory);

                    // Each value is widened to double, rounded to two places and printed with the
                    // invariant culture, so 12.3456f becomes "12.35 m". Math.Round rounds a
                    // midpoint to even by default, so 2.125 becomes 2.12.
                    lstItems.Add(new Pair(Resources.strLength + " 3D:", Math.Round((double)fDist3d, 2).ToString(CultureInfo.InvariantCulture) + " m"));
                    lstItems.Add(new Pair(Resources.strLength + " 2D:", Math.Round((double)fDist2d, 2).ToString(CultureInfo.InvariantCulture) + " m"));
                    lstItems.Add(new Pair(Resources.strHeightDifference, Math.Round((double)fHeightDif, 2).ToString(CultureInfo.InvariantCulture) + " m"));
                    lstItems.Add(new Pair(Resources.strArea + " 3D:", Math.Round((double)fArea3d, 2).ToString(CultureInfo.InvariantCulture) + " m²"));
                    lstItems.Add(new Pair(Resources.strArea + " 2D:", Math.Round((double)fArea2d, 2).ToString(CultureInfo.InvariantCulture) + " m²"));
                    lstItems.Add(new Pair(Resources.strSlope, Math.Round((double)fSlope, 2).ToString(CultureInfo.InvariantCulture) + " deg"));
                    lstItems.Add(new Pair(Resources.strYaw, Math.Round((double)fYaw, 2).ToString(CultureInfo.InvariantCulture) + " deg"));
                    lstItems.Add(new Pair(Resources.strPitch, Math.Round((double)fPitch, 2).ToString(CultureInfo.InvariantCulture) + " deg"));

                    _gridProperties.DataSource = lstItems;
                }
                else
                    SetLogo(null, null);
            }
            catch (Exception ex)
            {
                ILog log = LogManager.GetLogger(GetType());
                log.Error(ex.Message, ex);
                global::Shared.UI.Forms.TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
            }
            finally
            {
                _bUpdating = false;
                _gridProperties.RefreshDataSource();
            }
        }

        /// <summary>
        /// Handles object selections and follows the same marshal, guard and rebuild steps as the
        /// measurement handler.
        /// </summary>
        private void OnObjectSelected(int iIndex, string strCategory, int bSelected)
        {
            if (!IsHandleCreated)
                return;

            if (InvokeRequired)
            {
                BeginInvoke((MethodInvoker)delegate { OnObjectSelected(iIndex, strCategory, bSelected); });
                return;
            }

            if (_bUpdating || iIndex < 0)
                return;

            _bUpdating = true;

            try
            {
                _gridProperties.DataSource = null;
                if (bSelected == 1)
                {
                    var lstItems = new List<Pair>();

                    // The logo is chosen in the order objects, favorites, surface profiler,
                    // volumes, regions. When no form claims the category, the previous logo stays.
                    if (_formObjects.IsObjectsCategory(strCategory) == true)
                        SetLogo(Resources.imgObjects32, _formObjects);
                    else if (_formFavorites.IsFavoritesCategory(strCategory) == true)
                        SetLogo(Resources.imgStar32, _formFavorites);
                    else if (_formSurfaceProfiler.IsProfilerCategory(strCategory) == true)
                        SetLogo(Resources.imgLineChart32, _formSurfaceProfiler);
                    else if (_formVolume.IsVolumesCategory(strCategory) == true)
                        SetLogo(Resources.imgVolume32, _formVolume);
                    else if (_formRegions.IsRegionCategory(strCategory) == true)
                        SetLogo(Resources.imgRegions32, _formRegions);

                    StringBuilder sCaption = new StringBuilder(512);
                    AlvoZoNET.GetObjectCaption(iIndex, strCategory, sCaption);
                    lstItems.Add(new Pair(Resources.strCaption, sCaption.ToString()));

                    lstItems.Add(new Pair(Resources.strCategory, strCategory));
                    // The Type row and any extra rows depend on the category. Volumes, regions and
                    // surface profiles are checked before the generic object geometry in the final
                    // branch.
                    if (_formVolume.IsVolumesCategory(strCategory) == true)
                    {
                        lstItems.Add(new Pair(Resources.strType, Resources.strVolume));
                        // GetVolumeProperties appends its own rows directly into this list after
                        // the Type row.
                        _formVolume.GetVolumeProperties(iIndex, lstItems);
                    }
                    else if (_formRegions.IsRegionCategory(strCategory) == true)
                    {
                        lstItems.Add(new Pair(Resources.strType, Resources.strRegion));
                    }
                    else if (_formSurfaceProfiler.IsProfilerCategory(strCategory) == true)
                        lstItems.Add(new Pair(Resources.strType, Resources.strSurfaceProfile));
                    else if (_formRegions.IsRegionCategory(strCategory) == true)
                        lstItems.Add(new Pair(Resources.strType, Resources.strRegionBox));
                    else
                    {
                        // Only the generic branch asks the engine for the geometry type and adds
                        // position, dimensions and orientation.
                        lstItems.Add(new Pair(Resources.strType, ObjectsForm.GetObjectTypeString(AlvoZoNET.GetObjectGeometryType(iIndex, strCategory))));
                        
                        // X, Y and Z are each rounded to two places and joined with ", ", with no
                        // unit. For example 10.456, -3.2 and 0 give "10.46, -3.2, 0".
                        String strPosition = Math.Round(AlvoZoNET.GetObjectPositionX(iIndex, strCategory), 2).ToString(CultureInfo.InvariantCulture) + ", " +
                                           Math.Round(AlvoZoNET.GetObjectPositionY(iIndex, strCategory), 2).ToString(CultureInfo.InvariantCulture) + ", " +
                                           Math.Round(AlvoZoNET.GetObjectPositionZ(iIndex, strCategory), 2).ToString(CultureInfo.InvariantCulture);
                        lstItems.Add(new Pair(Resources.strPosition, strPosition));
                        
                        // Joined with " x " and suffixed once with " m", so 2, 1.5 and 3.004 give
                        // "2 x 1.5 x 3 m".
                        String strDimensions = Math.Round(AlvoZoNET.GetObjectDimensionX(iIndex, strCategory), 2).ToString(CultureInfo.InvariantCulture) + " x " +
                                           Math.Round(AlvoZoNET.GetObjectDimensionY(iIndex, strCategory), 2).ToString(CultureInfo.InvariantCulture) + " x " +
                                           Math.Round(AlvoZoNET.GetObjectDimensionZ(iIndex, strCategory), 2).ToString(CultureInfo.InvariantCulture) + " m";
                        lstItems.Add(new Pair(Resources.strDimensions, strDimensions));
                        
                        // Yaw, pitch and roll each carry their own degree sign, for example "90°,
                        // 0°, -12.5°".
                        String strOrientation = Math.Round(AlvoZoNET.GetObjectOrientationYaw(iIndex, strCategory), 2).ToString(CultureInfo.InvariantCulture) + "°, " +
                                            Math.Round(AlvoZoNET.GetObjectOrientationPitch(iIndex, strCategory), 2).ToString(CultureInfo.InvariantCulture) + "°, " +
                                            Math.Round(AlvoZoNET.GetObjectOrientationRoll(iIndex, strCategory), 2).ToString(CultureInfo.InvariantCulture) + "°";
                        lstItems.Add(new Pair(Resources.strOrientation, strOrientation));
                    }

                    _gridProperties.DataSource = lstItems;
                }
                else
                    SetLogo(null, null);
            }
            catch (Exception ex)
            {
                ILog log = LogManager.GetLogger(GetType());
                log.Error(ex.Message, ex);
                global::Shared.UI.Forms.TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
            }
            finally
            {
                _bUpdating = false;
                _gridProperties.RefreshDataSource();
            }
        }

        /// <summary>
        /// Opens the tool form stored in the logo's Tag by SetLogo. A hidden dock panel is made
        /// visible before it is activated, since activating alone would not show it.
        /// </summary>
        private void OnLogoClick(object sender, EventArgs e)
        {
            try
            {
                TemplateToolControl form = (TemplateToolControl)_pbLogo.Tag;
                if (form.DockPanel.Visibility != DevExpress.XtraBars.Docking.DockVisibility.Visible)
                    form.DockPanel.Visibility = DevExpress.XtraBars.Docking.DockVisibility.Visible;
                form.DockPanel.DockManager.ActivePanel = form.DockPanel;
            }
            catch (Exception ex)
            {
                ILog log = LogManager.GetLogger(GetType());
                log.Error(ex.Message, ex);
                global::Shared.UI.Forms.TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
            }
        }

        #endregion

        #region Component Designer generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;



        private DevExpress.XtraEditors.PictureEdit _pbLogo;
        private DevExpress.XtraGrid.GridControl _gridProperties;
        private DevExpress.XtraGrid.Views.Grid.GridView _gvProperties;
        /// <summary>
        /// The columns bind to the fields "V1" and "V2", so the pairs in the data source must keep
        /// those member names, with the name in V1 and the value in V2.
        /// </summary>
        private DevExpress.XtraGrid.Columns.GridColumn _colName;
        private DevExpress.XtraGrid.Columns.GridColumn _colValue;

        /// <summary>
        /// Designer setup. Layout and text come from the resource file, the grid and both columns
        /// are made read-only with the navigator's edit buttons hidden, and the logo's Click is
        /// wired to OnLogoClick.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ObjectPropertiesForm));
            this._pbLogo = new DevExpress.XtraEditors.PictureEdit();
            this._gridProperties = new DevExpress.XtraGrid.GridControl();
            this._gvProperties = new DevExpress.XtraGrid.Views.Grid.GridView();
            this._colName = new DevExpress.XtraGrid.Columns.GridColumn();
            this._colValue = new DevExpress.XtraGrid.Columns.GridColumn();
            this._pnlContent.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._mgrBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._pbLogo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._gridProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._gvProperties)).BeginInit();
            this.SuspendLayout();
            // 
            // _hlpProvider
            // 
            resources.ApplyResources(this._hlpProvider, "_hlpProvider");
            // 
            // _pnlContent
            // 
            this._pnlContent.Controls.Add(this._pbLogo);
            this._pnlContent.Controls.Add(this._gridProperties);
            resources.ApplyResources(this._pnlContent, "_pnlContent");
            // 
            // _barStatus
            // 
            this._barStatus.OptionsBar.AllowQuickCustomization = false;
            this._barStatus.OptionsBar.DisableClose = true;
            this._barStatus.OptionsBar.DisableCustomization = true;
            this._barStatus.OptionsBar.DrawDragBorder = false;
            this._barStatus.OptionsBar.UseWholeRow = true;
            // 
            // _pbLogo
            // 
            resources.ApplyResources(this._pbLogo, "_pbLogo");
            this._pbLogo.Cursor = System.Windows.Forms.Cursors.Hand;
            this._pbLogo.Name = "_pbLogo";
            this._pbLogo.Properties.AllowFocused = false;
            this._pbLogo.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("_pbLogo.Properties.Appearance.BackColor")));
            this._pbLogo.Properties.Appearance.Options.UseBackColor = true;
            this._pbLogo.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this._pbLogo.Properties.PictureAlignment = System.Drawing.ContentAlignment.TopLeft;
            this._hlpProvider.SetShowHelp(this._pbLogo, ((bool)(resources.GetObject("_pbLogo.ShowHelp"))));
            this._pbLogo.Click += new System.EventHandler(OnLogoClick);
            // 
            // _gridProperties
            // 
            resources.ApplyResources(this._gridProperties, "_gridProperties");
            this._gridProperties.Cursor = System.Windows.Forms.Cursors.Default;
            this._gridProperties.EmbeddedNavigator.Buttons.Append.Enabled = false;
            this._gridProperties.EmbeddedNavigator.Buttons.Append.Visible = false;
            this._gridProperties.EmbeddedNavigator.Buttons.CancelEdit.Enabled = false;
            this._gridProperties.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this._gridProperties.EmbeddedNavigator.Buttons.Edit.Enabled = false;
            this._gridProperties.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this._gridProperties.EmbeddedNavigator.Buttons.EndEdit.Enabled = false;
            this._gridProperties.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this._gridProperties.EmbeddedNavigator.Buttons.Remove.Enabled = false;
            this._gridProperties.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this._gridProperties.MainView = this._gvProperties;
            this._gridProperties.Name = "_gridProperties";
            this._hlpProvider.SetShowHelp(this._gridProperties, ((bool)(resources.GetObject("_gridProperties.ShowHelp"))));
            this._gridProperties.UseEmbeddedNavigator = true;
            this._gridProperties.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this._gvProperties});
            // 
            // _gvProperties
            // 
            this._gvProperties.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this._colName,
            this._colValue});
            this._gvProperties.GridControl = this._gridProperties;
            this._gvProperties.Name = "_gvProperties";
            this._gvProperties.OptionsBehavior.Editable = false;
            this._gvProperties.OptionsBehavior.ReadOnly = true;
            this._gvProperties.OptionsCustomization.AllowColumnMoving = false;
            this._gvProperties.OptionsCustomization.AllowFilter = false;
            this._gvProperties.OptionsCustomization.AllowGroup = false;
            this._gvProperties.OptionsCustomization.AllowQuickHideColumns = false;
            this._gvProperties.OptionsFind.AllowFindPanel = false;
            this._gvProperties.OptionsMenu.EnableColumnMenu = false;
            this._gvProperties.OptionsMenu.EnableFooterMenu = false;
            this._gvProperties.OptionsMenu.EnableGroupPanelMenu = false;
            this._gvProperties.OptionsSelection.EnableAppearanceFocusedCell = false;
            this._gvProperties.OptionsView.ShowGroupPanel = false;
            this._gvProperties.OptionsView.ShowIndicator = false;
            // 
            // _colName
            // 
            resources.ApplyResources(this._colName, "_colName");
            this._colName.FieldName = "V1";
            this._colName.Name = "_colName";
            this._colName.OptionsColumn.AllowEdit = false;
            this._colName.OptionsColumn.AllowMove = false;
            this._colName.OptionsColumn.AllowShowHide = false;
            this._colName.OptionsColumn.ReadOnly = true;
            this._colName.OptionsFilter.AllowFilter = false;
            // 
            // _colValue
            // 
            resources.ApplyResources(this._colValue, "_colValue");
            this._colValue.FieldName = "V2";
            this._colValue.Name = "_colValue";
            this._colValue.OptionsColumn.AllowEdit = false;
            this._colValue.OptionsColumn.AllowMove = false;
            this._colValue.OptionsColumn.AllowShowHide = false;
            this._colValue.OptionsColumn.ReadOnly = true;
            this._colValue.OptionsFilter.AllowFilter = false;
            this.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("ObjectPropertiesForm.Appearance.Font")));
            this.Appearance.Options.UseFont = true;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this._hlpProvider.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
            this.LargeIcon = ((System.Drawing.Image)(resources.GetObject("ObjectPropertiesForm.LargeIcon")));
            this.Name = "ObjectPropertiesForm";
            this._hlpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.SmallIcon = ((System.Drawing.Image)(resources.GetObject("ObjectPropertiesForm.SmallIcon")));
            this._pnlContent.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._mgrBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._pbLogo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._gridProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._gvProperties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
