/*
 * Keeps a list of named regions, each either a polygon measurement or an oriented box held by the
 * AlvoZoNET engine, and mirrors that list in a grid, in a 2D map layer and in the saved settings.
 * The RegionWrapper objects in RegionsSettings.RegionList are the shared state. Add, import, edit,
 * visibility and removal actions change the engine object and the wrapper, then refresh the grid,
 * mark the map provider dirty, redraw the map and set Dirty. A wrapper's engine index is its
 * position in PolygonRegionList or BoxRegionList, so the order of those lists has to match the
 * order of the engine objects. Engine callbacks can arrive off the UI thread and are re-posted
 * with BeginInvoke, while the _bUpdating flag keeps grid focus changes and engine selection
 * callbacks from echoing each other. InitializeUi and ResetUi subscribe and unsubscribe the edit
 * callbacks, and OnModelLoaded and OnModelClosed do the same for the selection and context-menu
 * callbacks.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using log4net;
using NetTopologySuite.Features;
using NetTopologySuite.IO;
using SharpMap.Layers;
using SharpMap.Styles;
using SharpMap.UI;
using SlimMath;
using AlvoZo.NET;
using AlvoZo.UI.Tools.Map;
using AlvoZo.UI.Tools.Measurement;
using AlvoZo.Utils;
using AlvoZo.XML.Tools;
using Shared.Core.Common;
using Shared.UI.Forms;
using SharpMap.Rendering.Symbolizer;
using SharpMap.Data.Providers;
using SharpMap.Rendering.Thematics;
using SharpMap.Data;
using RegionWrapper = AlvoZo.XML.Tools.RegionsSettings.RegionWrapper;

namespace AlvoZo.UI.Tools.Regions {
	/// <summary>
	/// Dockable tool panel built on TemplateToolControl. Its _settings field is always a
	/// RegionsSettings, created in the constructor and cast back wherever the region lists are
	/// needed.
	/// </summary>
	public class RegionsForm : TemplateToolControl {
		/// <summary>
		/// Raised after regions are added, imported or removed. Changes to visibility, colour or
		/// caption, and the end of a box edit, do not raise it.
		/// </summary>
		public event EventHandler
			RegionsChanged;
		/// <summary>
		/// Status bar item showing a lock glyph and hint. It shows the locked state from
		/// construction and after ResetUi, and the unlocked state once InitializeUi finds both
		/// engine features present.
		/// </summary>
		private readonly BarStaticItem
			_barItemRegions;
		/// <summary>
		/// Measurement tool that receives polygons through the Transfer menu item. It is set only
		/// by RegisterMeasurementTool, and while it is null that menu item does nothing.
		/// </summary>
		private MeasurementForm
			_formMeasurement       = null;
		/// <summary>
		/// Map window that hosts the regions layer. The constructor dereferences it, so it must not
		/// be null when the form is created, although later code still checks it.
		/// </summary>
		private readonly MapForm
			_formMap               = null;
		/// <summary>
		/// Vector layer created by RegisterMapLayer. While it is null, GetMapStyle returns no style
		/// and RegisterMapLayer(false) will still create the layer.
		/// </summary>
		private VectorLayer
			_layerRegions          = null;
		/// <summary>
		/// Label layer paired with _layerRegions. Its Enabled flag follows the LabelsVisible
		/// category setting through ApplyLayerStyleToMap.
		/// </summary>
		private LabelLayer
			_layerLabels           = null;
		/// <summary>
		/// Feature provider over RegionList. MarkDirty is called after regions are added, removed,
		/// edited or shown or hidden in bulk, so the map reloads the features on its next update.
		/// </summary>
		private OptimizedGeometryProvider<RegionWrapper>
			_prvRegions            = null;
		/// <summary>
		/// Bar shown while a box is being edited. It carries the clipping-mode toggle, whose
		/// changes arrive in OnBoxClippingModeChanged.
		/// </summary>
		private readonly RegionsNotificationBar
			_notificationBar       = null;
		/// <summary>
		/// Re-entrancy guard that is true while this form itself changes grid focus or engine
		/// selection. The handlers that would answer those changes return early instead of sending
		/// them back.
		/// </summary>
		private bool
			_bUpdating;
		/// <summary>
		/// Box wrapper whose edit was last started. Clipping-mode changes are applied to its engine
		/// box, and it is not cleared when editing stops.
		/// </summary>
		private RegionWrapper				
			_wrapperEditing        = null;
		/// <summary>
		/// Container for components such as the popup menus; Dispose releases it.
		/// </summary>
		private System.ComponentModel.IContainer
			components;

		/// <summary>
		/// Returns the live list of all region wrappers from the settings, not a copy. Changing it
		/// does not touch the engine objects or refresh the grid.
		/// </summary>
		public List<RegionWrapper>
			Regions {
			get {
				RegionsSettings settings = ( RegionsSettings )_settings;
				return settings.RegionList;
			}
		}

		#region constructor/destructor
		/// <summary>
		/// Subscribes to MapReady so the layer can be created as soon as the map exists. It then
		/// creates the settings keyed by the type's full name and adds the locked-state status item
		/// to the status bar.
		/// </summary>
		public RegionsForm( MapForm formMap ) {
			InitializeComponent();
			_bUpdating          = false;
			_formMap            = formMap;
			_formMap.MapReady  += new EventHandler( OnMapReady );
			// The settings must exist before anything casts _settings to RegionsSettings, and
			// every region method here relies on that cast.
			_settings           = new RegionsSettings( GetType().FullName );
			_notificationBar    = new RegionsNotificationBar();
			_barItemRegions     = new BarStaticItem();
			_barItemRegions.Glyph = global::AlvoZo.Properties.Resources.imgLock16;
			_barItemRegions.Hint  = global::AlvoZo.Properties.Resources.strFeatureLocked;
			_barItemRegions.PaintStyle = BarItemPaintStyle.CaptionGlyph;
			_barItemRegions.Border     = DevExpress.XtraEditors.Controls.BorderStyles.Default;
			_barStatus.ItemLinks.Add( _barItemRegions );
		}

		/// <summary>
		/// Must be called before the Transfer menu item can act, since OnTransferItemClick returns
		/// while no measurement tool is registered.
		/// </summary>
		public void RegisterMeasurementTool( MeasurementForm formMeasurement ) {
			_formMeasurement = formMeasurement;
		}
		#endregion constructor/destructor

		#region internal/private methods
		/// <summary>
		/// Notifies subscribers with empty arguments, so they have to read Regions to learn what
		/// changed.
		/// </summary>
		private void FireRegionsChanged() {
			if ( RegionsChanged != null ) {
				RegionsChanged( this, EventArgs.Empty );
			}
		}

		/// <summary>
		/// Creates a polygon region from a semicolon-separated point string. The engine restores it
		/// as a measurement in the region category and gives it the caption. The wrapper is then
		/// built from the points and colour the engine reports rather than from strPoints. The
		/// render, grid, map provider, map and Dirty flag are refreshed afterwards.
		/// </summary>
		public void AddRegion( string strCaption, int iNumPoints, string strPoints, bool bCorrectHeight = false ) {
			try {			
				RegionsSettings settings = ( RegionsSettings )_settings;
				// A negative return means the engine did not create the measurement. The wrapper
				// is then skipped, but the refresh below still runs and RegionsChanged is still
				// raised.
				int iIndex               = AlvoZoNET.RestoreMeasurement( 7, settings.MeasurementCategoryProperties.Name, strPoints, 0.0f, 0.0f, 0.0f );						
				if ( iIndex >= 0 ) {
					AlvoZoNET.SetMeasurementCaption( iIndex, settings.MeasurementCategoryProperties.Name, strCaption );
					if ( bCorrectHeight ) {
						// Runs before the points are read back below, so whatever the correction
						// changes in the engine's points is captured in the wrapper.
						AlvoZoNET.CorrectMeasurementHeight( iIndex, settings.MeasurementCategoryProperties.Name, 1, 0.0f );
					}
					RegionWrapper wrapper  = new RegionWrapper();					
					wrapper.Visible        = true;
					wrapper.Caption        = strCaption;
					wrapper.ColorRed       = AlvoZoNET.GetMeasurementColorRed( iIndex, settings.MeasurementCategoryProperties.Name );
					wrapper.ColorGreen     = AlvoZoNET.GetMeasurementColorGreen( iIndex, settings.MeasurementCategoryProperties.Name );
					wrapper.ColorBlue      = AlvoZoNET.GetMeasurementColorBlue( iIndex, settings.MeasurementCategoryProperties.Name );
					wrapper.ColorAlpha     = AlvoZoNET.GetMeasurementColorAlpha( iIndex, settings.MeasurementCategoryProperties.Name );
					wrapper.Type           = RegionWrapper.RegionType.Polygon;					
					// Points is rebuilt as x;y;z triples joined by ';' using the invariant
					// culture, so the decimal separator is always '.'. Example: engine points
					// (1.5,2,3) and (4,5,6) give "1.5;2;3;4;5;6", with no trailing separator.
					wrapper.Points         = string.Empty;					
					int iNumberOfPoints    = AlvoZoNET.GetMeasurementPointCount( iIndex, settings.MeasurementCategoryProperties.Name );
					for ( int i = 0; i < iNumberOfPoints; i++ ) {
						// Puts the separator only between triples, never before the first one.
						if ( !string.IsNullOrEmpty( wrapper.Points ) ) {
							wrapper.Points     += ";";
						}
						wrapper.Points         += AlvoZoNET.GetMeasurementPointX( iIndex, settings.MeasurementCategoryProperties.Name, i ).ToString( CultureInfo.InvariantCulture );
						wrapper.Points         += ";";
						wrapper.Points         += AlvoZoNET.GetMeasurementPointY( iIndex, settings.MeasurementCategoryProperties.Name, i ).ToString( CultureInfo.InvariantCulture );
						wrapper.Points         += ";";
						wrapper.Points         += AlvoZoNET.GetMeasurementPointZ( iIndex, settings.MeasurementCategoryProperties.Name, i ).ToString( CultureInfo.InvariantCulture );
					}
					// The new wrapper's position among the polygon wrappers has to match the
					// engine index just returned, because GetRegionIndex later finds the engine
					// index that way.
					settings.RegionList.Add( wrapper );
				}
				AlvoZoNET.RequestRender();
				UpdateRegionsGrid();
				Dirty   = true;
				if ( _prvRegions != null ) {
					_prvRegions.MarkDirty();
				}
				if ( _formMap != null ) {
					_formMap.UpdateMap();
				}
				FireRegionsChanged();
			}
			catch ( Exception ex ) {
				ILog logger     = LogManager.GetLogger( GetType() );
				logger.Error( ex.Message, ex );
				TemplateMessageBox.ShowDialog( this, Properties.Resources.strError, ex );
			}
		}

		/// <summary>
		/// Rebinds the grid to RegionList and refreshes it while keeping the focused region. The
		/// focused row is remembered as a data-source index before the refresh and turned back into
		/// a row handle after it, because handles change when grouping and sorting are redone. Does
		/// nothing before the control handle exists.
		/// </summary>
		private void UpdateRegionsGrid() {						
			if ( !IsHandleCreated ) {
				return;
			}
			RegionsSettings settings    = ( RegionsSettings )_settings;						

			int iIndex                  = _gvRegions.FocusedRowHandle;
			if ( iIndex >= 0 ) {
				iIndex                   = _gvRegions.GetDataSourceRowIndex( iIndex );
			}

			// Set before the refresh so that FocusedRowChanged and the selection callbacks ignore
			// the focus changes the refresh causes.
			_bUpdating                  = true;
			try {				
				_gridRegions.BeginUpdate();				
				// Reassigns the data source only when it is a different object. RefreshDataSource
				// in finally then picks up wrappers that were added or removed.
				if ( _gridRegions.DataSource != settings.RegionList ) {
					_gridRegions.DataSource = settings.RegionList;
				}
			}
			catch ( Exception ex ) {
				ILog logger     = LogManager.GetLogger( GetType() );
				logger.Error( ex.Message, ex );
				TemplateMessageBox.ShowDialog( this, Properties.Resources.strError, ex );
			}
			finally {
				// Runs even when binding failed, so _bUpdating is always reset and EndUpdate
				// always pairs with BeginUpdate.
				_gridRegions.RefreshDataSource();
				_bUpdating      = false;
				if ( iIndex >= 0 ) {
					// The same data-source index is focused again. After a removal earlier in the
					// list, focus therefore lands on the wrapper that moved into that position. A
					// negative handle means that index no longer exists, and nothing is refocused.
					iIndex      = _gvRegions.GetRowHandle( iIndex );
					if ( iIndex >= 0 ) {
						_gvRegions.FocusedRowHandle = iIndex;
						_gvRegions.MakeRowVisible( iIndex );
					}
				}
				_gridRegions.EndUpdate();
			}
		}

		/// <summary>
		/// Uses a prefix match, so any category string that starts with the configured category
		/// name counts, including names built by appending text to it. strCategory must not be
		/// null.
		/// </summary>
		public bool IsRegionCategory( string strCategory ) {
			RegionsSettings settings = ( RegionsSettings )_settings;
			return strCategory.StartsWith( settings.MeasurementCategoryProperties.Name );
		}

		/// <summary>
		/// Creates the map feature provider and the vector and label layers for the regions.
		/// Without bForce it returns when the map is not ready or the layer already exists.
		/// OnMapReady passes true and so rebuilds the provider and layers even when they already
		/// exist. The lock keeps two callers from building layers at the same time.
		/// </summary>
		private void RegisterMapLayer( bool bForce ) {
			lock ( this ) {
				if ( !_formMap.IsMapReady || _layerRegions != null) {
					if ( !bForce )
						return;					
				}			
				RegionsSettings settings  = ( RegionsSettings )_settings;			
				_prvRegions               = new OptimizedGeometryProvider<RegionsSettings.RegionWrapper>( settings.RegionList, Caption );					
				// CreateVectorLayer returns a pair: V1 becomes the label layer and V2 the vector
				// layer.
				var layers                = _formMap.CreateVectorLayer( Caption, _prvRegions );				
				_layerLabels              = layers.V1;
				_layerRegions             = layers.V2;
				_layerRegions.Tag         = this;
				// Labels are read from the column named by the strCaption resource, and
				// GetMapStyle reads the colour from the strColor column. These resource strings
				// therefore have to match the columns the provider exposes.
				_layerLabels.LabelColumn  = Properties.Resources.strCaption;
				// The custom theme calls GetMapStyle once for each feature row it draws.
				_layerRegions.Theme       = new CustomTheme( GetMapStyle );
				ApplyLayerStyleToMap();
			}	
		}

		/// <summary>
		/// Recolours the layer's single shared style with the row's colour and returns that same
		/// object. Each call therefore overwrites the colours set for the previous row, and the
		/// result has to be used before the next row is styled. Returns null when the layer or its
		/// style is missing, or when a cast fails, because exceptions are logged and swallowed.
		/// </summary>
		private IStyle GetMapStyle(FeatureDataRow dr) {
			IStyle style = null;            
            try {
            	if ( _layerRegions == null ) return null;
            	if ( _layerRegions.Style == null ) return null;
                if ( dr [Properties.Resources.strColor] != null ) {
                    Color color                                    = ( Color )dr [Properties.Resources.strColor];						
                    // Sets the point symbolizer, the line symbolizer, the line pen, the point
                    // brush and the fill brush, so points, outlines and areas draw in one colour.
                    // Each cast throws if the style was built with other types, and the catch then
                    // returns null.
                    var pointsymbolizerTemp                        = ( PathPointSymbolizer )_layerRegions.Style.PointSymbolizer;
                    SolidBrush usedSolidBrushColor                 = ( SolidBrush )pointsymbolizerTemp.Fill;							
                    usedSolidBrushColor.Color                      = color;
                    var _symbolizerLineTemp                        = ( BasicLineSymbolizer )_layerRegions.Style.LineSymbolizer;
                    ( _symbolizerLineTemp as LineSymbolizer ).Line.Color = color;
                    _layerRegions.Style.Line.Color                 = color;		                    
                    ( ( SolidBrush )_layerRegions.Style.PointColor ).Color = color;
                    ( ( SolidBrush )_layerRegions.Style.Fill ).Color       = color;                       
                }            	
            	style = _layerRegions.Style;
            }
            catch ( Exception ex ) {
            	ILog logger = LogManager.GetLogger( GetType() );
                logger.Error( ex.Message, ex );
                if ( System.Diagnostics.Debugger.IsAttached ) {
                    System.Diagnostics.Debugger.Break();
                }
            }
            return style;
		}

		/// <summary>
		/// Applies the LabelsVisible setting to the label layer, and redraws the map only once the
		/// map is ready. Called after layer creation and after the preferences dialog returns OK.
		/// </summary>
		private void ApplyLayerStyleToMap() {
			RegionsSettings settings             = ( RegionsSettings )_settings;
			if ( _layerLabels != null ) {
				_layerLabels.Enabled             = settings.MeasurementCategoryProperties.LabelsVisible;
			}
			if ( _formMap != null && _formMap.IsMapReady ) {
				_formMap.UpdateMap();
			}
		}

		/// <summary>
		/// Returns the wrapper at a position in RegionList, which is the order of the grid's data
		/// source. Returns null when the index is past the end.
		/// </summary>
		private RegionWrapper GetRegionWrapper( int iIndex ) {
			RegionWrapper wrapper          = null;
			RegionsSettings settings       = ( RegionsSettings )_settings;
			try {
				if ( settings.RegionList.Count > iIndex ) {
					wrapper                = settings.RegionList[ iIndex ];
				}
			}
			catch ( Exception ex ) {
				ILog logger                = LogManager.GetLogger( GetType() );
				logger.Error( ex.Message, ex );
				TemplateMessageBox.ShowDialog( this, Properties.Resources.strError, ex );
			}
			return wrapper;
		}

		/// <summary>
		/// Looks up a wrapper by engine index within the list for one type, because the engine
		/// numbers polygons and boxes separately. Returns null for an index past the end or for a
		/// type other than Polygon or Box.
		/// </summary>
		private RegionWrapper GetRegionWrapper( int iIndex, RegionWrapper.RegionType type ) {
			RegionWrapper wrapper     = null;
			RegionsSettings settings  = ( RegionsSettings )_settings;
			try {
				switch ( type ) {
				case RegionWrapper.RegionType.Polygon:
					if ( settings.PolygonRegionList.Count > iIndex ) {
						wrapper       = settings.PolygonRegionList[ iIndex ];
					}
					break;
				case RegionWrapper.RegionType.Box:
					if ( settings.BoxRegionList.Count > iIndex ) {
						wrapper       = settings.BoxRegionList[ iIndex ];
					}
					break;
				}
			}
			catch ( Exception ex ) {
				ILog logger           = LogManager.GetLogger( GetType() );
				logger.Error( ex.Message, ex );
				TemplateMessageBox.ShowDialog( this, Properties.Resources.strError, ex );
			}
			return wrapper;
		}

		/// <summary>
		/// Does the reverse of the typed GetRegionWrapper: the engine index is the wrapper's
		/// position in PolygonRegionList or BoxRegionList. Returns -1 when the wrapper is not in
		/// that list or its type is neither Polygon nor Box. Most engine calls for an existing
		/// region use this mapping or the same IndexOf.
		/// </summary>
		private int GetRegionIndex( RegionWrapper wrapper ) {
			int iIndex               = -1;
			try {
				RegionsSettings settings = ( RegionsSettings )_settings;
				switch ( wrapper.Type ) {
				case RegionWrapper.RegionType.Polygon:
					iIndex           = settings.PolygonRegionList.IndexOf( wrapper );
					break;
				case RegionWrapper.RegionType.Box:
					iIndex           = settings.BoxRegionList.IndexOf( wrapper );
					break;
				}
			}
			catch( Exception ex ) {
				ILog logger          = LogManager.GetLogger( GetType() );
				logger.Error( ex.Message, ex );
				TemplateMessageBox.ShowDialog( this, Properties.Resources.strError, ex );
			}
			return iIndex;
		}
		
		/// <summary>
		/// Refreshes a box wrapper from the engine: visibility, position, colour, yaw, pitch, roll,
		/// dimensions and caption. It then recomputes Points as the four corners of the box's base
		/// rectangle. Does nothing if the wrapper is not in BoxRegionList.
		/// </summary>
		private void UpdateBoxRegionWrapper( RegionWrapper wrapper ) {
			try {
				RegionsSettings settings = ( RegionsSettings )_settings;
				int iIndex               = settings.BoxRegionList.IndexOf( wrapper );
				if ( iIndex >= 0 ) {
					wrapper.Visible       = AlvoZoNET.IsBoxVisible( iIndex, settings.MeasurementCategoryProperties.Name ) == 1;
					wrapper.PositionX     = AlvoZoNET.GetBoxPositionX( iIndex, settings.MeasurementCategoryProperties.Name );
					wrapper.PositionY     = AlvoZoNET.GetBoxPositionY( iIndex, settings.MeasurementCategoryProperties.Name );
					wrapper.PositionZ     = AlvoZoNET.GetBoxPositionZ( iIndex, settings.MeasurementCategoryProperties.Name );
					wrapper.ColorRed      = AlvoZoNET.GetBoxColorRed( iIndex, settings.MeasurementCategoryProperties.Name );
					wrapper.ColorGreen    = AlvoZoNET.GetBoxColorGreen( iIndex, settings.MeasurementCategoryProperties.Name );
					wrapper.ColorBlue     = AlvoZoNET.GetBoxColorBlue( iIndex, settings.MeasurementCategoryProperties.Name );
					wrapper.ColorAlpha    = AlvoZoNET.GetBoxColorAlpha( iIndex, settings.MeasurementCategoryProperties.Name );
					wrapper.OrientationYaw   = AlvoZoNET.GetBoxOrientationYaw( iIndex, settings.MeasurementCategoryProperties.Name );
					wrapper.OrientationPitch = AlvoZoNET.GetBoxOrientationPitch( iIndex, settings.MeasurementCategoryProperties.Name );
					wrapper.OrientationRoll  = AlvoZoNET.GetBoxOrientationRoll( iIndex, settings.MeasurementCategoryProperties.Name );
					wrapper.DimensionX    = AlvoZoNET.GetBoxDimensionX( iIndex, settings.MeasurementCategoryProperties.Name );
					wrapper.DimensionY    = AlvoZoNET.GetBoxDimensionY( iIndex, settings.MeasurementCategoryProperties.Name );
					wrapper.DimensionZ    = AlvoZoNET.GetBoxDimensionZ( iIndex, settings.MeasurementCategoryProperties.Name );
					// The engine writes the caption into this buffer, which is created with a
					// capacity of 256 characters.
					var sbName            = new StringBuilder( 256 );
					AlvoZoNET.GetBoxCaption( iIndex, settings.MeasurementCategoryProperties.Name, sbName );
					wrapper.Caption       = sbName.ToString();
					// Calls _fpreset, which in the C runtime reinitialises the floating-point
					// package, before the matrix maths below.
					Native._fpreset();
					// Corners of a unit square centred on the origin in the z=0 plane. Scaling by
					// the box dimensions turns them into the base rectangle.
					Vector3d vector0      = new Vector3d( -0.5, -0.5, 0.0 );
					Vector3d vector1      = new Vector3d( 0.5, -0.5, 0.0 );
					Vector3d vector2      = new Vector3d( 0.5, 0.5, 0.0 );
					Vector3d vector3      = new Vector3d( -0.5, 0.5, 0.0 );
					// The dimensions are narrowed to float for the matrix, so the corner
					// coordinates have single precision until the position is added in double.
					Matrix m              = Matrix.Scaling( ( float )wrapper.DimensionX, ( float )wrapper.DimensionY, ( float )wrapper.DimensionZ );
				    // Converts degrees to radians (0.0174533 is about π/180) and then maps the
				    // angle to π/2 − yaw. Example: yaw 90° gives about 1.5708 − 1.5708 ≈ 0, and
				    // yaw 0° gives π/2.
				    float fYaw            = Convert.ToSingle( wrapper.OrientationYaw * 0.0174533 );
				    fYaw                  = Convert.ToSingle( ( ( fYaw - Math.PI / 2.0 ) ) * -1.0 );
					// Pitch, roll and the adjusted yaw are passed as the three angle arguments, in
					// that order.
					Matrix r              = Matrix.RotationYawPitchRoll(
				                              Convert.ToSingle( wrapper.OrientationPitch * 0.0174533 ),
				                              Convert.ToSingle( wrapper.OrientationRoll * 0.0174533 ),
				                              fYaw
				    );
				    // Combines the scale with the rotation into one matrix, so the corners are
				    // scaled by the dimensions and then rotated. Example: dimensions 4×2×1 with
				    // zero pitch and roll and yaw 90° leave r close to identity, giving corners
				    // (−2,−1,0), (2,−1,0), (2,1,0) and (−2,1,0).
				    m                     *= r;
					vector0               = Vector3d.TransformCoordinate( vector0, m );
					vector1               = Vector3d.TransformCoordinate( vector1, m );
					vector2               = Vector3d.TransformCoordinate( vector2, m );
					vector3               = Vector3d.TransformCoordinate( vector3, m );
					// Moves the rotated corners to the box position. With position (10,20,5), the
					// first corner of the example above becomes (8,19,5).
					vector0.X            += wrapper.PositionX;
					vector0.Y            += wrapper.PositionY;
					vector0.Z            += wrapper.PositionZ;
					vector1.X            += wrapper.PositionX;
					vector1.Y            += wrapper.PositionY;
					vector1.Z            += wrapper.PositionZ;
					vector2.X            += wrapper.PositionX;
					vector2.Y            += wrapper.PositionY;
					vector2.Z            += wrapper.PositionZ;
					vector3.X            += wrapper.PositionX;
					vector3.Y            += wrapper.PositionY;
					vector3.Z            += wrapper.PositionZ;
					// Writes each corner as x;y;z followed by ';', so the box string, unlike the
					// polygon strings built elsewhere, ends with a separator.
					string strPoints     = string.Empty;
					strPoints            += vector0.X.ToString( CultureInfo.InvariantCulture ) + ";" + vector0.Y.ToString( CultureInfo.InvariantCulture ) + ";" + vector0.Z.ToString( CultureInfo.InvariantCulture ) + ";";
					strPoints            += vector1.X.ToString( CultureInfo.InvariantCulture ) + ";" + vector1.Y.ToString( CultureInfo.InvariantCulture ) + ";" + vector1.Z.ToString( CultureInfo.InvariantCulture ) + ";";
					strPoints            += vector2.X.ToString( CultureInfo.InvariantCulture ) + ";" + vector2.Y.ToString( CultureInfo.InvariantCulture ) + ";" + vector2.Z.ToString( CultureInfo.InvariantCulture ) + ";";
					strPoints            += vector3.X.ToString( CultureInfo.InvariantCulture ) + ";" + vector3.Y.ToString( CultureInfo.InvariantCulture ) + ";" + vector3.Z.ToString( CultureInfo.InvariantCulture ) + ";";
					wrapper.Points        = strPoints;
				}
			}
			catch( Exception ex ) {
				ILog logger          = LogManager.GetLogger( GetType() );
				logger.Error( ex.Message, ex );
				TemplateMessageBox.ShowDialog( this, Properties.Resources.strError, ex );
			}
		}

		/// <summary>
		/// Flies the camera towards a box. It takes the direction from the current camera position
		/// to the box centre and stops 1.2 times the largest box dimension short of the centre,
		/// looking along that direction. Example: camera at (0,0,0) and a box at (10,0,0) with
		/// dimensions 2, 4 and 1 give direction (1,0,0) and target (5.2,0,0).
		/// </summary>
		private void NavigateToBox( RegionWrapper wrapper ) {
			try {
				Vector3d position = new Vector3d( wrapper.PositionX, wrapper.PositionY, wrapper.PositionZ );
				double x          = AlvoZoNET.GetCameraPositionX( 0 );
				double y          = AlvoZoNET.GetCameraPositionY( 0 );
				double z          = AlvoZoNET.GetCameraPositionZ( 0 );
				Vector3d center   = new Vector3d( x, y, z );
				double maxSize    = Math.Max( Math.Max( wrapper.DimensionX, wrapper.DimensionY ), wrapper.DimensionZ );
				Vector3d vDirection = position - center;
				vDirection.Normalize();
				position          -= ( maxSize * 1.2 * vDirection );				
				// Panorama mode is left first when the engine reports a current panorama image, as
				// in the other navigation actions.
				if ( AlvoZoNET.GetCurrentPanoramaImageIndex() >= 0 ) {
					AlvoZoNET.ExitPanoramaMode();
				}
				AlvoZoNET.NavigateToPositionDirection( position.X, position.Y, position.Z, vDirection.X, vDirection.Y, vDirection.Z, 3000 );
			}
			catch( Exception ex ) {
				ILog logger = LogManager.GetLogger( GetType() );
				logger.Error( ex.Message, ex );
				TemplateMessageBox.ShowDialog( this, Properties.Resources.strError, ex );
			}
		}

		/// <summary>
		/// Imports regions from a shapefile chosen by the user, after a license check. Closed line
		/// strings and the exterior rings of polygons become polygon regions, while open lines and
		/// all other geometry types count as failures. Each part of a multi-part geometry is
		/// handled on its own. At the end the grid, render and map are refreshed once, and a
		/// summary with the success and failure counts is shown.
		/// </summary>
		private void DoShapeImport() {
			if ( !Program.LicenseClient.CheckLicenseStatus( true ) ) {
				return;
			}
			try {
				OpenFileDialog dlgOpen   = new OpenFileDialog();
				dlgOpen.Filter           = Properties.Resources.strShapeFileFilter;
				dlgOpen.DefaultExt       = "shp";
				int iSuccess             = 0;
				int iFailures            = 0;
				if ( dlgOpen.ShowDialog( this ) == DialogResult.OK ) {					
					RegionsSettings settings = ( RegionsSettings )_settings;
					string strCategory       = settings.MeasurementCategoryProperties.Name;
					bool bArea               = false;
					var reader               = new ShapefileReader( dlgOpen.FileName );
					int iIndex               = 0;
					var g                    = reader.ReadAll();
					// iIndex counts every part, including the failed ones, so the numbers in the
					// captions can have gaps.
					foreach ( var geom in g.Geometries ) {
						for( int j = 0; j < geom.NumGeometries; j++ ) {
							var geometry      = geom.GetGeometryN( j );
							string strType    = string.Empty;
							// Reset for each part, so an earlier area part does not carry over to
							// the next one.
							bArea             = false;
							switch( geometry.OgcGeometryType ) {
							case OgcGeometryType.LineString:
								strType       = " Line";
								ILineString line = ( ILineString )geometry;
								if ( line.IsClosed ) {
									bArea     = true;
								}
								break;
							case OgcGeometryType.Polygon:
								strType       = " Area";
								bArea         = true;
								// Only the exterior ring is kept, so holes are dropped.
								geometry      = ( ( IPolygon )geometry ).ExteriorRing;
								break;
							}
							// Self-intersecting geometry is replaced by its convex hull before its
							// coordinates are taken.
							if ( !geometry.IsSimple ) {
								geometry      = geometry.ConvexHull();
							}
							if ( bArea ) {
								string strPoints                                    = string.Empty;
								var points                                          = new List<Coordinate>();
								points.AddRange( geometry.Coordinates );
								// Drops a closing point that repeats the first point within 0.005
								// in x and y, so each vertex is sent once. Example: the ring
								// (0,0),(1,0),(1,1),(0,0) becomes three points.
								if ( points[ 0 ].Equals2D( points[ points.Count - 1 ], 0.005 ) ) {
									points.RemoveAt( points.Count - 1 );								
								}
								foreach( var point in points ) {
									if ( !string.IsNullOrEmpty( strPoints ) ) {
										strPoints                                  += ";";
									}
									// Points without Z get a height of 0.0, so every entry is
									// still an x;y;z triple.
									if ( !double.IsNaN( point.Z ) ) {
										strPoints                                  += point.X.ToString( CultureInfo.InvariantCulture );
										strPoints                                  += ";";
										strPoints                                  += point.Y.ToString( CultureInfo.InvariantCulture );
										strPoints                                  += ";";
										strPoints                                  += point.Z.ToString( CultureInfo.InvariantCulture );											
									}
									else {
										strPoints                                  += point.X.ToString( CultureInfo.InvariantCulture );
										strPoints                                  += ";";
										strPoints                                  += point.Y.ToString( CultureInfo.InvariantCulture );
										strPoints                                  += ";0.0";
									}
								}																
								int iPolygon                                        = AlvoZoNET.RestoreMeasurement( 7, strCategory, strPoints, 0.0f, 0.0f, 0.0f );
								if ( iPolygon >= 0 ) {									
									iSuccess                                       += 1;
									// Height correction is always applied to imported polygons,
									// whereas AddRegion applies it only when asked.
									AlvoZoNET.CorrectMeasurementHeight( iPolygon, strCategory, 1, 0.0f );
									// The caption is the file name, the type and the part index.
									// Example: for a file roads.shp, an area at part index 3 gives
									// "roads - Area- 3".
									string strPolygonCaption                        = Path.GetFileNameWithoutExtension( dlgOpen.FileName ) + " -" + strType + "- " + iIndex.ToString();
									AlvoZoNET.SetMeasurementCaption( iPolygon, strCategory, strPolygonCaption );
									RegionWrapper rw                                = new RegionWrapper();
									rw.Visible                                      = true;
									rw.Caption                                      = strPolygonCaption;
									rw.ColorRed                                     = AlvoZoNET.GetMeasurementColorRed( iPolygon, strCategory );
									rw.ColorGreen                                   = AlvoZoNET.GetMeasurementColorGreen( iPolygon, strCategory );
									rw.ColorBlue                                    = AlvoZoNET.GetMeasurementColorBlue( iPolygon, strCategory );
									rw.ColorAlpha                                   = AlvoZoNET.GetMeasurementColorAlpha( iPolygon, strCategory );
									rw.Type                                         = RegionWrapper.RegionType.Polygon;					
									rw.Points                                       = string.Empty;					
									int iNumberOfPoints                             = AlvoZoNET.GetMeasurementPointCount( iPolygon, strCategory );
									for ( int i = 0; i < iNumberOfPoints; i++ ) {
										if ( !string.IsNullOrEmpty( rw.Points ) ) {
											rw.Points                              += ";";
										}
										rw.Points                                  += AlvoZoNET.GetMeasurementPointX( iPolygon, strCategory, i ).ToString( CultureInfo.InvariantCulture );
										rw.Points                                  += ";";
										rw.Points                                  += AlvoZoNET.GetMeasurementPointY( iPolygon, strCategory, i ).ToString( CultureInfo.InvariantCulture );
										rw.Points                                  += ";";
										rw.Points                                  += AlvoZoNET.GetMeasurementPointZ( iPolygon, strCategory, i ).ToString( CultureInfo.InvariantCulture );
									}
									// Appended in engine order, so the wrapper's polygon position
									// matches the index the engine just returned.
									settings.RegionList.Add( rw );
								}
								else {
									iFailures++;
								}
							}
							else {
								// Open lines, points and other geometry types are not imported;
								// they are only counted.
								iFailures                                          += 1;
							}
							iIndex                                                 += 1;
						}
					}					
					UpdateRegionsGrid();
					AlvoZoNET.RequestRender();
					FireRegionsChanged();
					if ( _prvRegions != null ) {
						_prvRegions.MarkDirty();
					}
					if ( _formMap != null ) {
						_formMap.UpdateMap();
					}
					// The success dialog appears when at least one polygon was created, and the
					// failure message otherwise. The grid and map have been refreshed in either
					// case.
					if ( iSuccess > 0 ) {
						TemplateMessageBox.ShowDialog(
							this,
							Properties.Resources.strSuccess,
							string.Format( Properties.Resources.strRegionImportDone, iSuccess, iFailures ),
							SystemIcons.Information,
							MessageBoxButtons.OK
						);
					}
					else {
						TemplateMessageBox.ShowDialog(
							this,
							Properties.Resources.strError,
							Properties.Resources.strRegionImportFailed,
							SystemIcons.Information,
							MessageBoxButtons.OK
						);						
					}
				}
			}
			catch ( Exception ex ) {
				ILog logger               = LogManager.GetLogger( GetType() );
				logger.Error( ex.Message, ex );
				TemplateMessageBox.ShowDialog( this, Properties.Resources.strError, ex );
			}
		}

		/// <summary>
		/// Stores the new clipping choice in the settings for later edits. It also applies the
		/// choice at once to the box tracked as being edited, then requests a render and sets
		/// Dirty.
		/// </summary>
		private void OnBoxClippingModeChanged( object sender, global::Shared.Core.Common.EventArgs<bool> e ) {
			try {
				RegionsSettings settings      = ( RegionsSettings )_settings;
				settings.ActivateClippingInBoxEditMode = e.Value;
				if ( _wrapperEditing != null ) {
					int iIndex                = GetRegionIndex( _wrapperEditing );
					AlvoZoNET.SetBoxActive( iIndex, settings.MeasurementCategoryProperties.Name, e.Value ? 1 : 0 );
				}
				AlvoZoNET.RequestRender();
				Dirty = true;
			}
			catch ( Exception ex ) {
				ILog logger = LogManager.GetLogger( GetType() );
				logger.Error( ex.Message, ex );
				TemplateMessageBox.ShowDialog( this, Properties.Resources.strError, ex );
			}
		}
		/// <summary>
		/// Forces layer creation whenever the map reports it is ready, even if a layer already
		/// exists.
		/// </summary>
		private void OnMapReady( object sender, EventArgs e ) {
			RegisterMapLayer( true );
		}
		#endregion internal/private methods

		#region overrides
		/// <summary>
		/// After the base save, a default project drops its regions on a manual save, while an
		/// autosave keeps them. Only a manual save clears Dirty, and the finally block clears it
		/// even if clearing the list fails.
		/// </summary>
		public override void SaveContext( string strDirectory, bool bAutoSave ) {
			base.SaveContext( strDirectory, bAutoSave );
			try {
				RegionsSettings settings  = ( RegionsSettings )_settings;			
				if ( Project.IsDefault && !bAutoSave ) {
					settings.RegionList.Clear();
				}
			}
			catch ( Exception ) {
				if ( Debugger.IsAttached ) {
					Debugger.Break();
				}
			}
			finally {
				if ( !bAutoSave ) {
					Dirty = false;
				}
			}
		}

		/// <summary>
		/// Pushes the category display settings to the engine. If the engine reports the feature,
		/// it subscribes to the selection and context-menu callbacks and, for a non-default
		/// project, recreates every saved region in list order. Polygons are restored from their
		/// point strings, and boxes are created and set from the stored caption, colour,
		/// dimensions, orientation and position. Regions the engine refuses are removed afterwards
		/// and the form is marked dirty. base.OnModelLoaded runs in all cases.
		/// </summary>
		protected override void OnModelLoaded() {
			try {
				RegionsSettings settings = ( RegionsSettings )_settings;
				AlvoZoNET.SetMeasurementCategoryProperties( 
					settings.MeasurementCategoryProperties.Name,
					settings.MeasurementCategoryProperties.LabelsVisible ? 1 : 0,
					settings.MeasurementCategoryProperties.Measures2dVisible ? 1 : 0,
					settings.MeasurementCategoryProperties.Measures3dVisible ? 1 : 0,
					settings.MeasurementCategoryProperties.Scale
				);
				AlvoZoNET.SetBoxCategoryProperties( 
					settings.MeasurementCategoryProperties.Name,
					settings.MeasurementCategoryProperties.LabelsVisible ? 1 : 0
				);
				// When the engine lacks this feature, no callbacks are subscribed and the saved
				// regions stay in the settings without engine objects.
				bool bSuccess            = AlvoZoNET.HasFeature( 2 ) > 0;
				if ( bSuccess ) {
					AlvoZoNET.ObjectContextMenuRequested += new ObjectContextMenuRequestedCallback( OnObjectContextMenuRequested );			
					AlvoZoNET.ObjectSelected             += new EntititySelectedCallback( OnObjectSelected );
					AlvoZoNET.MeasurementSelected        += new EntititySelectedCallback( OnMeasurementSelected );
					if ( !Project.IsDefault ) {						
						// Failures are collected and removed after the loop, because removing from
						// RegionList while enumerating it would throw.
						IList<RegionWrapper> removalList = new List<RegionWrapper>();
						foreach ( var region in settings.RegionList ) {
							switch( region.Type ) {
							case RegionWrapper.RegionType.Polygon:
								int iIndex = AlvoZoNET.RestoreMeasurement( 7, settings.MeasurementCategoryProperties.Name, region.Points, 0.0f, 0.0f, 0.0f );
								if ( iIndex >= 0 ) {
									AlvoZoNET.SetMeasurementVisible( iIndex, settings.MeasurementCategoryProperties.Name, region.Visible ? 1 : 0 );
									AlvoZoNET.SetMeasurementCaption( iIndex, settings.MeasurementCategoryProperties.Name, region.Caption );
									AlvoZoNET.SetMeasurementColor( iIndex, settings.MeasurementCategoryProperties.Name, region.ColorRed, region.ColorGreen, region.ColorBlue, region.ColorAlpha );
								}
								else {
									if ( Debugger.IsAttached ) {
										Debugger.Break();
									}
									removalList.Add( region );
								}
								break;
							case RegionWrapper.RegionType.Box:
								int iBoxIndex   = AlvoZoNET.CreateBox( settings.MeasurementCategoryProperties.Name );								
								if ( iBoxIndex >= 0 ) {
									AlvoZoNET.SetBoxVisible( iBoxIndex, settings.MeasurementCategoryProperties.Name, region.Visible ? 1 : 0 );
									AlvoZoNET.SetBoxCaption( iBoxIndex, settings.MeasurementCategoryProperties.Name, region.Caption );
									AlvoZoNET.SetBoxColor( iBoxIndex, settings.MeasurementCategoryProperties.Name, region.ColorRed, region.ColorGreen, region.ColorBlue, region.ColorAlpha );
									AlvoZoNET.SetBoxDimensions( iBoxIndex, settings.MeasurementCategoryProperties.Name, region.DimensionX, region.DimensionY, region.DimensionZ );
									AlvoZoNET.SetBoxOrientationYawPitchRoll( iBoxIndex, settings.MeasurementCategoryProperties.Name, region.OrientationYaw, region.OrientationPitch, region.OrientationRoll );
									AlvoZoNET.SetBoxPosition( iBoxIndex, settings.MeasurementCategoryProperties.Name, region.PositionX, region.PositionY, region.PositionZ );
								}
								else {
									if ( Debugger.IsAttached ) {
										Debugger.Break();
									}
									removalList.Add( region );
								}
								break;
							}							
						}	
						// Removing the refused wrappers keeps the list positions in step with the
						// engine, which never created objects for them.
						if ( removalList.Count > 0 ) {
							foreach ( var region in removalList ) {
								settings.RegionList.Remove( region );
							}
							Dirty = true;
						}
					}
				}
			}
			catch ( Exception) {
				if ( Debugger.IsAttached ) {
					Debugger.Break();
				}				
			}
			finally {
				base.OnModelLoaded();
			}
		}
		
		/// <summary>
		/// Unsubscribes the callbacks added in OnModelLoaded. New delegate instances still remove
		/// the earlier ones, because delegates compare by target and method.
		/// </summary>
		protected override void OnModelClosed() {
			try {
				AlvoZoNET.ObjectContextMenuRequested -= new ObjectContextMenuRequestedCallback( OnObjectContextMenuRequested );			
				AlvoZoNET.ObjectSelected             -= new EntititySelectedCallback( OnObjectSelected );
				AlvoZoNET.MeasurementSelected        -= new EntititySelectedCallback( OnMeasurementSelected );
			}
			catch ( Exception ) {
				if ( Debugger.IsAttached ) {
					Debugger.Break();
				}				
			}
			finally {
				base.OnModelClosed();
			}
		}

		/// <summary>
		/// Passes the category properties to the preferences dialog. Dirty is only raised here,
		/// never cleared, and the layer style is reapplied only when the dialog returns OK.
		/// </summary>
		protected override void OnPreferencesBtnClick( object sender, ItemClickEventArgs e ) {			
			RegionsSettings settings       = ( RegionsSettings )_settings;
			RegionToolPropertiesForm frm   = new RegionToolPropertiesForm( settings.MeasurementCategoryProperties );
			bool bChanged                  = frm.ShowDialog( this ) == DialogResult.OK;
			Dirty                         |= bChanged;
			if ( bChanged ) {
				ApplyLayerStyleToMap();
			}
		}

		/// <summary>
		/// Enables the form once a model is loaded, and enables the content panel only when the
		/// engine reports both required features. In that case it makes sure the map layer exists,
		/// subscribes to the edit callbacks and the clipping toggle, fills the grid and shows the
		/// unlocked status. Remove stays disabled until a row is focused.
		/// </summary>
		protected override void InitializeUi() {
			try {
				if ( AlvoZoNET.IsModelLoaded() == 1 ) {
					Enabled                             = true;
					bool bEnable                        = AlvoZoNET.HasFeature( 2 ) > 0 && AlvoZoNET.HasFeature( 6 ) > 0;
					_pnlContent.Enabled                 = bEnable;
					if ( bEnable ) {
						RegisterMapLayer( false );
						AlvoZoNET.ObjectEditStarted  += new IntStringCallback( OnObjectEditStarted );						
						AlvoZoNET.ObjectEditStopped  += new IntStringCallback( OnObjectEditStopped );
						AlvoZoNET.ObjectUpdated      += new IntStringCallback( OnObjectUpdated );
						_notificationBar.ClippingModeChanged += new EventHandler<global::Shared.Core.Common.EventArgs<bool>>( OnBoxClippingModeChanged );
						_barBtnRemove.Enabled               = false;
						UpdateRegionsGrid();
						_barItemRegions.Glyph = global::AlvoZo.Properties.Resources.imgLockOpen16;
						_barItemRegions.Hint  = global::AlvoZo.Properties.Resources.strFeatureUnlocked;
					}					
				}
			}
			catch ( Exception ex ) {
				ILog logger = LogManager.GetLogger( GetType() );
				logger.Error( ex.Message, ex );
				TemplateMessageBox.ShowDialog( this, Properties.Resources.strError, ex );
			}
		}

		/// <summary>
		/// Undoes InitializeUi by unsubscribing the callbacks and unbinding the grid. The finally
		/// block always relocks the status item, disables the panel and the form, and clears Dirty.
		/// </summary>
		protected override void ResetUi() {
			try {
				AlvoZoNET.ObjectEditStarted -= new IntStringCallback( OnObjectEditStarted );						
				AlvoZoNET.ObjectEditStopped -= new IntStringCallback( OnObjectEditStopped );
				AlvoZoNET.ObjectUpdated     -= new IntStringCallback( OnObjectUpdated );
				_notificationBar.ClippingModeChanged -= new EventHandler<global::Shared.Core.Common.EventArgs<bool>>( OnBoxClippingModeChanged );
				_gridRegions.DataSource        = null;
				_gridRegions.RefreshDataSource();
				_bUpdating                     = false;				
			}
			catch ( Exception ex ) {
				ILog logger = LogManager.GetLogger( GetType() );
				logger.Error( ex.Message, ex );
				TemplateMessageBox.ShowDialog( this, Properties.Resources.strError, ex );
			}
			finally {
				_barItemRegions.Glyph = global::AlvoZo.Properties.Resources.imgLock16;
				_barItemRegions.Hint  = global::AlvoZo.Properties.Resources.strFeatureLocked;
				_pnlContent.Enabled = Enabled             = false;				
				Dirty                                  = false;
			}
		}

		/// <summary>
		/// Shows and focuses the region at a RegionList index. Before the handle exists, the dock
		/// panel is shown and the call is posted again, and calls from other threads are moved to
		/// the UI thread. Returns while an update is in progress.
		/// </summary>
		public override void FocusFeature( int iId, string strContext, string strDataSource ) {
			if ( !IsHandleCreated ) {
				DockPanel.Show();
				// Posting the call again defers it until the handle created by Show exists.
				BeginInvoke( ( MethodInvoker )delegate{ FocusFeature( iId, strContext, strDataSource ); } );
				return;
			}
			if ( InvokeRequired ) {
				BeginInvoke( ( MethodInvoker )delegate{ FocusFeature( iId, strContext, strDataSource ); } );
				return;
			}
			try {
				if ( _bUpdating ) {
					return;
				}
				if ( DockPanel.Visibility != DockVisibility.Visible ) {
					DockPanel.Visibility       = DockVisibility.Visible;
				}
				DockPanel.DockManager.ActivePanel = DockPanel;				
				RegionsSettings settings       = ( RegionsSettings )_settings;
				if ( settings.RegionList.Count > iId ) {
					RegionWrapper wrapper      = settings.RegionList[ iId ];					
					// Converts the RegionList index to a grid row handle. Negative handles and
					// handles past the data rows are ignored.
					int iRow                   = _gvRegions.GetRowHandle( iId );
					if ( iRow >= 0 && iRow < _gvRegions.DataRowCount ) {
						_gvRegions.FocusedRowHandle = iRow;
					}
				}
			}
			catch ( Exception ex ) {
				ILog logger = LogManager.GetLogger( GetType() );
				logger.Error( ex.Message, ex );
				TemplateMessageBox.ShowDialog( this, Properties.Resources.strError, ex );
			}
		}

		/// <summary>
		/// Opens the region popup at the cursor for the region at a RegionList index. When the
		/// control has no handle yet, the dock panel is shown and hidden at once inside a dock
		/// manager update so the handle gets created, and the request is then posted again.
		/// </summary>
		public override void RequestFeatureContextMenu( int iId, string strContext, string strDataSource ) {
			if ( !IsHandleCreated ) {
				try {
					DockPanel.DockManager.BeginUpdate();
					DockPanel.Show();
					DockPanel.HideImmediately();
					DockPanel.DockManager.EndUpdate();
					BeginInvoke( ( MethodInvoker )delegate{ RequestFeatureContextMenu( iId, strContext, strDataSource ); } );
				}
				catch( Exception ex ) {
					ILog logger = LogManager.GetLogger( GetType() );
					logger.Error( ex.Message, ex );
				}
				return;
			}
			if ( InvokeRequired ) {
				BeginInvoke( ( MethodInvoker )delegate{ RequestFeatureContextMenu( iId, strContext, strDataSource ); } );
				return;
			}
			try {
				RegionWrapper wrapper      = GetRegionWrapper( iId );
				if ( wrapper != null ) {
					_barLblRegion.Tag      = wrapper;
					Point location         = Cursor.Position;
					_pmRegion.ShowPopup( location );
				}
			}
			catch ( Exception ex ) {
				ILog logger = LogManager.GetLogger( GetType() );
				logger.Error( ex.Message, ex );
				TemplateMessageBox.ShowDialog( this, Properties.Resources.strError, ex );
			}
		}

		/// <summary>
		/// Entry point for the engine's object-selected callback; it forwards the call with
		/// bReentrant set to false.
		/// </summary>
		private void OnObjectSelected( int iIndex, string strCategory, int bSelected ) {			
			OnObjectSelected( iIndex, strCategory, bSelected, false );
		}

		/// <summary>
		/// Mirrors engine box selection into the map and the grid. The map selection is keyed
		/// "index-category" (index 3 in category C gives "3-C") and is updated only on the first,
		/// non-reentrant call, so the posted repeat does not change it again. On the UI thread,
		/// selecting focuses the box's row after expanding its group, and deselecting clears the
		/// focus. _bUpdating is held meanwhile so FocusedRowChanged does not send the selection
		/// back to the engine.
		/// </summary>
		private void OnObjectSelected( int iIndex, string strCategory, int bSelected, bool bReentrant ) {			
			if ( !strCategory.StartsWith( ( ( RegionsSettings )_settings ).MeasurementCategoryProperties.Name ) ) {
				return;
			}
			if ( _formMap != null && !bReentrant ) {
				RegionWrapper wrapperBox    = GetRegionWrapper( iIndex, RegionWrapper.RegionType.Box );
				if ( wrapperBox != null ) {
					if ( bSelected > 0 ) {
						_formMap.AddSelection( iIndex + "-" + strCategory, wrapperBox.Geometry );
					}
					else {
						_formMap.RemoveSelection( iIndex + "-" + strCategory );
					}
				}
			}
			if ( !IsHandleCreated || _bUpdating ) {
				return;
			}
			if ( InvokeRequired ) {
				BeginInvoke( ( MethodInvoker )delegate{ OnObjectSelected( iIndex, strCategory, bSelected, true ); } );
				return;
			}
			try {
				if ( iIndex < 0 ) {
					return;
				}
				bool bVisible           = bSelected > 0;
				RegionsSettings settings = ( RegionsSettings )_settings;
				RegionWrapper wrapper   = GetRegionWrapper( iIndex, RegionWrapper.RegionType.Box );
				if ( wrapper != null ) {
					int iIndexOf        = settings.RegionList.IndexOf( wrapper );
					int iRow            = _gvRegions.GetRowHandle( iIndexOf );
					if ( iRow >= 0 ) {
						_bUpdating      = true;
						try {
							if ( bVisible ) {
								// Rows are grouped by category, so a collapsed group would hide
								// the row. int.MinValue is the grid's invalid handle, meaning the
								// row has no parent group.
								int iParentRow  = _gvRegions.GetParentRowHandle( iRow );
								if ( iParentRow != int.MinValue ) {
									_gvRegions.ExpandGroupRow( iParentRow );
								}
								_gvRegions.FocusedRowHandle = iRow;
							}
							else {
								_gvRegions.FocusedRowHandle = int.MinValue;
							}							
						}
						finally {
							_bUpdating  = false;
						}
					}
				}
			}
			catch ( Exception ex ) {
				ILog logger = LogManager.GetLogger( GetType() );
				logger.Error( ex.Message, ex );
				TemplateMessageBox.ShowDialog( this, Properties.Resources.strError, ex );
			}
		}

		/// <summary>
		/// Only moves itself to the UI thread when called from another thread; on the UI thread it
		/// does nothing further.
		/// </summary>
		private void OnObjectUpdated( int iIndex, string strCategory ) {
			if ( !strCategory.StartsWith( ( ( RegionsSettings )_settings ).MeasurementCategoryProperties.Name ) ) {
				return;
			}
			if ( InvokeRequired ) {
				BeginInvoke( ( MethodInvoker )delegate{ OnObjectUpdated( iIndex, strCategory ); } );
			}
		}

		/// <summary>
		/// Ends box editing. It re-enables the grid and toolbar whatever the category. For a region
		/// box it also clears the notification bar, turns off clipping on the box, reloads the
		/// wrapper from the engine and refreshes the map. _bUpdating is reset in finally, including
		/// on the early return.
		/// </summary>
		private void OnObjectEditStopped( int iIndex, string strCategory ) {
			if ( InvokeRequired ) {
				BeginInvoke( ( MethodInvoker )delegate
						{ 
							OnObjectEditStopped( iIndex, strCategory ); 
						} 
				);
				return;
			}
			_bUpdating = true;
			try {
				_gridRegions.Enabled                            = true;
				EnableBar( _barRegions, true );
				if ( !strCategory.StartsWith( ( ( RegionsSettings )_settings ).MeasurementCategoryProperties.Name ) ) {
					return;
				}
				CalleToControl.NotificationBar               = null;
				AlvoZoNET.SetBoxActive( iIndex, strCategory, 0 );
				RegionsSettings settings                        = ( RegionsSettings )_settings;
				if ( settings.BoxRegionList.Count > iIndex ) {
					RegionWrapper wrapper                       = settings.BoxRegionList[ iIndex ];
					UpdateBoxRegionWrapper( wrapper );
					Dirty                                       = true;
					if ( _prvRegions != null ) {
						_prvRegions.MarkDirty();
					}
					if ( _formMap != null ) {
						_formMap.UpdateMap();
					}
				}
			}
			catch ( Exception ex ) {
				ILog logger = LogManager.GetLogger( GetType() );
				logger.Error( ex.Message, ex );
				TemplateMessageBox.ShowDialog( this, Properties.Resources.strError, ex );
			}
			finally {
				_bUpdating = false;
			}
		}

		/// <summary>
		/// Begins box editing for a region box. It shows the notification bar with the current
		/// clipping choice and locks the grid and toolbar until OnObjectEditStopped. It activates
		/// clipping on the box as the setting says and remembers the edited wrapper for
		/// OnBoxClippingModeChanged.
		/// </summary>
		private void OnObjectEditStarted( int iIndex, string strCategory ) {
			if ( !strCategory.StartsWith( ( ( RegionsSettings )_settings ).MeasurementCategoryProperties.Name ) ) {
				return;
			}
			if ( InvokeRequired ) {				
				BeginInvoke( ( MethodInvoker )delegate{ OnObjectEditStarted( iIndex, strCategory ); } );
				return;
			}
			try {
				_bUpdating = true;
				try {
					RegionsSettings settings                        = ( RegionsSettings )_settings;
					_notificationBar.ClippingMode                   = settings.ActivateClippingInBoxEditMode;
					_notificationBar.Text                           = Properties.Resources.strNotificationRegionBoxEditingStarted;
					CalleToControl.NotificationBar               = _notificationBar;					
					_gridRegions.Enabled                            = false;
					EnableBar( _barRegions, false );
					AlvoZoNET.SetBoxActive( iIndex, strCategory, settings.ActivateClippingInBoxEditMode ? 1 : 0 );
					if ( settings.BoxRegionList.Count > iIndex ) {
						_wrapperEditing                             = settings.BoxRegionList[ iIndex ];
					}
					AlvoZoNET.RequestRender();
				}
				finally {
					_bUpdating = false;
				}
			}
			catch ( Exception ex ) {
				ILog logger = LogManager.GetLogger( GetType() );
				logger.Error( ex.Message, ex );
				TemplateMessageBox.ShowDialog( this, Properties.Resources.strError, ex );
			}
		}

		/// <summary>
		/// Shows the region popup for an engine object. An iType of 2 selects the box list, and any
		/// other value the polygon list. strId is the engine index as text, so a non-numeric value
		/// throws into the catch.
		/// </summary>
		private void OnObjectContextMenuRequested( int iType, string strId, int iLayer, string strCategory ) {
			if ( !strCategory.StartsWith( ( ( RegionsSettings )_settings ).MeasurementCategoryProperties.Name ) ) {
				return;
			}
			if ( !IsHandleCreated ) {
				try {
					DockPanel.DockManager.BeginUpdate();
					DockPanel.Show();
					DockPanel.HideImmediately();
					DockPanel.DockManager.EndUpdate();
					BeginInvoke( ( MethodInvoker )delegate{ OnObjectContextMenuRequested( iType, strId, iLayer, strCategory ); } );
				}
				catch( Exception ex ) {
					ILog logger = LogManager.GetLogger( GetType() );
					logger.Error( ex.Message, ex );
				}
				return;
			}
			if ( InvokeRequired ) {
				BeginInvoke( ( MethodInvoker )delegate{ OnObjectContextMenuRequested( iType, strId, iLayer, strCategory ); } );
				return;
			}
			try {
				RegionWrapper.RegionType regionType = RegionWrapper.RegionType.Polygon;
				switch( iType ) {
				case 0:
					regionType                      = RegionWrapper.RegionType.Polygon;
					break;
				case 2:
					regionType                      = RegionWrapper.RegionType.Box;
					break;
				}
				RegionWrapper wrapper               = GetRegionWrapper( Convert.ToInt32( strId ), regionType );
				if ( wrapper != null ) {
					_barLblRegion.Tag               = wrapper;
					Point location                  = Cursor.Position;
					_pmRegion.ShowPopup( location );
				}
			}
			catch ( Exception ex ) {
				ILog logger = LogManager.GetLogger( GetType() );
				logger.Error( ex.Message, ex );
				TemplateMessageBox.ShowDialog( this, Properties.Resources.strError, ex );
			}
		}

		/// <summary>
		/// Entry point for the engine's measurement-selected callback; it forwards the call with
		/// bReentrant set to false.
		/// </summary>
		private void OnMeasurementSelected( int iIndex, string strCategory, int bSelected ) {
			OnMeasurementSelected( iIndex, strCategory, bSelected, false );
		}

		/// <summary>
		/// Mirrors engine measurement selection: the map selection as in OnObjectSelected, then, on
		/// the UI thread, selecting and focusing the polygon's grid row. The category must equal
		/// the region category exactly, unlike the prefix test used elsewhere. Deselection only
		/// clears the map selection, and the grid row stays selected.
		/// </summary>
		private void OnMeasurementSelected( int iIndex, string strCategory, int bSelected, bool bReentrant ) {
			if ( strCategory != ( ( RegionsSettings )_settings ).MeasurementCategoryProperties.Name ) {
				return;
			}
			if ( _formMap != null && !bReentrant ) {
				RegionWrapper wrapperPolygon    = GetRegionWrapper( iIndex, RegionWrapper.RegionType.Polygon );
				if ( wrapperPolygon != null ) {
					if ( bSelected > 0 ) {
						_formMap.AddSelection( iIndex + "-" + strCategory, wrapperPolygon.Geometry );
					}
					else {
						_formMap.RemoveSelection( iIndex + "-" + strCategory );
					}
				}
			}
			if ( _bUpdating || !IsHandleCreated ) {
				return;
			}
			if ( InvokeRequired ) {
				BeginInvoke( ( MethodInvoker )delegate{ OnMeasurementSelected( iIndex, strCategory, bSelected, true ); } );
				return;
			}
			try {
				RegionWrapper wrapper   = GetRegionWrapper( iIndex, RegionWrapper.RegionType.Polygon );
				if ( wrapper != null ) {
					RegionsSettings settings = ( RegionsSettings )_settings;
					int iRow            = _gvRegions.GetRowHandle( settings.RegionList.IndexOf( wrapper ) );
					// Group rows and handles past the data rows are ignored.
					if ( iRow < 0 || iRow >= _gvRegions.DataRowCount ) {
						return;
					}
					bool bVisible       = bSelected > 0;
					if ( _gvRegions.IsRowSelected( iRow ) != bVisible ) {
						if ( bVisible ) {
							_gvRegions.SelectRow( iRow );
						}
					}					
					if ( bVisible && _gvRegions.FocusedRowHandle != iRow ) {
						_gvRegions.FocusedRowHandle = iRow;
					}
				}
			}
			catch ( Exception ex ) {
				ILog logger = LogManager.GetLogger( GetType() );
				logger.Error( ex.Message, ex );
				TemplateMessageBox.ShowDialog( this, Properties.Resources.strError, ex );
			}
		}

		/// <summary>
		/// Commits the check editor as soon as its value changes, so ValidateRow runs and sends the
		/// new visibility to the engine without the user leaving the row.
		/// </summary>
		private void OnVisibilityEditValueChanged( object sender, EventArgs e ) {
			_gvRegions.CloseEditor();
			_gvRegions.UpdateCurrentRow();
		}

		/// <summary>
		/// Pushes the edited row's visibility, caption and colour to its engine object, found
		/// through GetRegionIndex, then refreshes the render and the map. e.Valid is set in
		/// finally, so the grid always accepts the row, even when the engine calls fail.
		/// </summary>
		private void OnRegionsGridValidateRow( object sender, ValidateRowEventArgs e ) {
			try {
				int iIndex                  = _gvRegions.GetDataSourceRowIndex( e.RowHandle );
				string strCategory          = ( ( RegionsSettings )_settings ).MeasurementCategoryProperties.Name;
				RegionWrapper wrapper       = ( RegionWrapper )e.Row;
				iIndex                      = GetRegionIndex( wrapper );
				switch ( wrapper.Type ) {
				case RegionWrapper.RegionType.Polygon:
					AlvoZoNET.SetMeasurementVisible( iIndex, strCategory, wrapper.Visible ? 1 : 0 );
					AlvoZoNET.SetMeasurementCaption( iIndex, strCategory, wrapper.Caption );
					AlvoZoNET.SetMeasurementColor( iIndex, strCategory, wrapper.ColorRed, wrapper.ColorGreen, wrapper.ColorBlue, wrapper.ColorAlpha );
					break;
				case RegionWrapper.RegionType.Box:
					AlvoZoNET.SetBoxVisible( iIndex, strCategory, wrapper.Visible ? 1 : 0 );
					AlvoZoNET.SetBoxCaption( iIndex, strCategory, wrapper.Caption );
					AlvoZoNET.SetBoxColor( iIndex, strCategory, wrapper.ColorRed, wrapper.ColorGreen, wrapper.ColorBlue, wrapper.ColorAlpha );
					break;
				}
				AlvoZoNET.RequestRender();
				Dirty                       = true;
				if ( _prvRegions != null ) {
					_prvRegions.MarkDirty();
				}
				if ( _formMap != null ) {
					_formMap.UpdateMap();
				}
			}
			catch( Exception ex ) {
				ILog logger                 = LogManager.GetLogger( GetType() );
				logger.Error( ex.Message, ex );
				TemplateMessageBox.ShowDialog( this, Properties.Resources.strError, ex );
			}
			finally {
				e.Valid                     = true;
			}
		}

		/// <summary>
		/// Supplies the two unbound columns. The colour column converts between the wrapper's four
		/// byte channels and a Color in both directions, and the category column shows a type name
		/// for display only. Example: alpha 128, red 200, green 200 and blue 0 read as
		/// Color.FromArgb(128,200,200,0).
		/// </summary>
		private void OnRegionsGridCustomUnboundColumnData( object sender, CustomColumnDataEventArgs e ) {
			try {
				RegionWrapper o                       = ( RegionWrapper )e.Row;				
				if ( e.Column == _colColor ) {
					if ( e.IsGetData ) {
						e.Value             = Color.FromArgb(
							o.ColorAlpha,
							o.ColorRed,
							o.ColorGreen,
							o.ColorBlue
						);
					}
					else {
						// Writing a colour only updates the wrapper; ValidateRow then sends it to
						// the engine.
						Color color         = ( Color )e.Value;
						o.ColorAlpha        = color.A;
						o.ColorRed          = color.R;
						o.ColorGreen        = color.G;
						o.ColorBlue         = color.B;						
					}
				}
				else if ( e.Column == _colCategory && e.IsGetData ) {					
					switch( o.Type ) {
					case RegionWrapper.RegionType.Box:
						e.Value             = Properties.Resources.strBox;
						break;
					case RegionWrapper.RegionType.Freehand:
						e.Value             = Properties.Resources.strFreehand;
						break;
					case RegionWrapper.RegionType.Polygon:
						e.Value             = Properties.Resources.strPolygon;
						break;
					}
				}
			}
			catch( Exception ex ) {
				ILog logger = LogManager.GetLogger( GetType() );
				logger.Error( ex.Message, ex );
				TemplateMessageBox.ShowDialog( this, Properties.Resources.strError, ex );
			}
		}

		/// <summary>
		/// A double-click on a row navigates to its region: polygons through the engine's
		/// measurement navigation, boxes through NavigateToBox. Clicks outside a row or cell fail
		/// the hit test and do nothing.
		/// </summary>
		private void OnRegionsGridDoubleClick( object sender, EventArgs e ) {
			try {
				Point p                          = _gridRegions.PointToClient( Control.MousePosition );
				GridHitInfo info                 = _gvRegions.CalcHitInfo( p );
				if ( info.InRow || info.InRowCell ) {
					RegionsSettings settings     = ( RegionsSettings )_settings;
					int iIndex                   = _gvRegions.GetDataSourceRowIndex( info.RowHandle );
					if ( settings.RegionList.Count > iIndex ) {
						if ( AlvoZoNET.GetCurrentPanoramaImageIndex() >= 0 ) {
							AlvoZoNET.ExitPanoramaMode();
						}
						RegionWrapper wrapper    = settings.RegionList[ iIndex ];
						switch( wrapper.Type ) {
						case RegionWrapper.RegionType.Polygon:							
							AlvoZoNET.NavigateToMeasurement( GetRegionIndex( wrapper ), ( ( RegionsSettings )_settings ).MeasurementCategoryProperties.Name );
							break;
						case RegionWrapper.RegionType.Box:
							NavigateToBox( wrapper );
							break;
						}
					}
				}
			}
			catch( Exception ex ) {
				ILog logger = LogManager.GetLogger( GetType() );
				logger.Error( ex.Message, ex );
				TemplateMessageBox.ShowDialog( this, Properties.Resources.strError, ex );
			}
		}

		/// <summary>
		/// Keeps the Find toggle in step with the find panel, whatever opened or closed the panel.
		/// </summary>
		private void OnRegionsGridLayout( object sender, EventArgs e ) {		
			_barBtnFind.Down                    = _gvRegions.IsFindPanelVisible;
		}

		/// <summary>
		/// A left click on the Visible column toggles the wrapper directly and marks the event
		/// handled, so the check editor does not toggle it a second time. A right click on a data
		/// row opens the region popup at the click position.
		/// </summary>
		private void OnRegionsGridRowCellClick( object sender, RowCellClickEventArgs e ) {
			if ( e.RowHandle >= 0 ) {
				if ( e.Button == MouseButtons.Left ) {						
					if ( e.Column == _colVisible ) {
						RegionWrapper wrapper                  = ( RegionWrapper )_gvRegions.GetRow( e.RowHandle );
						if ( wrapper != null ) {
							wrapper.Visible                    = !wrapper.Visible;
							_gvRegions.RefreshRow( e.RowHandle );
							SetRegionVisible( wrapper );
							AlvoZoNET.RequestRender();
							Dirty = true;
							if ( _formMap != null ) {
								_formMap.UpdateMap();
							}
							e.Handled                          = true;							
						}
					}
				}
				else if ( e.Button == MouseButtons.Right ) {
					RegionWrapper wrapper                = ( RegionWrapper )_gvRegions.GetRow( e.RowHandle );
					_barLblRegion.Tag                    = wrapper;
					_pmRegion.ShowPopup( _gridRegions.PointToScreen( e.Location ) );
					e.Handled                            = true;
				}
			}
		}

		private void OnFindBtnClick( object sender, ItemClickEventArgs e ) {
			if ( !_gvRegions.IsFindPanelVisible ) {
				_gvRegions.ShowFindPanel();
			}
			else {
				_gvRegions.HideFindPanel();
			}						
		}

		/// <summary>
		/// Enables Remove only while a data row is focused. When the user moves the focus, the
		/// matching engine object is selected unless the engine already reports it as selected. The
		/// _bUpdating guard skips this when the focus change came from this form.
		/// </summary>
		private void OnRegionsGridFocusedRowChanged( object sender, FocusedRowChangedEventArgs e ) {
			_barBtnRemove.Enabled   = _gvRegions.FocusedRowHandle >= 0;			
			try {
				if ( _gvRegions.FocusedRowHandle >= 0 ) {
					string strCategory  = ( ( RegionsSettings )_settings ).MeasurementCategoryProperties.Name;
					if ( !_bUpdating ) {
						_bUpdating      = true;
						try {
							RegionsSettings settings  = ( RegionsSettings )_settings;
							// The focused row's data-source index is its position in RegionList.
							int iIndex                = _gvRegions.GetDataSourceRowIndex( _gvRegions.FocusedRowHandle );
							RegionWrapper wrapper     = settings.RegionList[ iIndex ];
							int iIsSelected           = AlvoZoNET.IsMeasurementSelected( iIndex, strCategory );
							if ( iIsSelected != 1 ) {
								switch( wrapper.Type ) {
								case RegionWrapper.RegionType.Polygon:
									AlvoZoNET.SetMeasurementSelected( settings.PolygonRegionList.IndexOf( wrapper ), strCategory, 1 );
									break;
								case RegionWrapper.RegionType.Box:
									AlvoZoNET.SetBoxSelected( settings.BoxRegionList.IndexOf( wrapper ), strCategory, 1 );
									break;
								}				
								AlvoZoNET.RequestRender();
							}												
						}
						finally {
							_bUpdating = false;
						}
					}
				}
			}
			catch ( Exception ex ) {
				ILog logger = LogManager.GetLogger( GetType() );
				logger.Error( ex.Message, ex );
				TemplateMessageBox.ShowDialog( this, Properties.Resources.strError, ex );
			}
		}

		/// <summary>
		/// Makes every region visible in the wrappers and in the engine. The inner catch logs the
		/// error and breaks into an attached debugger, then lets the refresh below run, so the grid
		/// and map show what was applied before the failure.
		/// </summary>
		private void OnShowAllBtnClick( object sender, ItemClickEventArgs e ) {
			try {
				RegionsSettings settings       = ( RegionsSettings )_settings;
				try {					
					foreach ( RegionWrapper wrapper in settings.RegionList ) {
						wrapper.Visible        = true;
						switch( wrapper.Type ) {
						case RegionWrapper.RegionType.Polygon:
							AlvoZoNET.SetMeasurementVisible( settings.PolygonRegionList.IndexOf( wrapper ), settings.MeasurementCategoryProperties.Name, 1 );
							break;
						case RegionWrapper.RegionType.Box:
							AlvoZoNET.SetBoxVisible( settings.BoxRegionList.IndexOf( wrapper ), settings.MeasurementCategoryProperties.Name, 1 );
							break;
						}						
					}
				}
				catch( Exception ex ) {
					ILog logger = LogManager.GetLogger( GetType() );
					logger.Error( ex.Message, ex );
					if ( Debugger.IsAttached ) {
						Debugger.Break();
					}
				}
				AlvoZoNET.RequestRender();
				UpdateRegionsGrid();
				if ( _prvRegions != null ) {
					_prvRegions.MarkDirty();
				}
				if ( _formMap != null ) {
					_formMap.UpdateMap();
				}
				Dirty = true;
			}
			catch ( Exception ex ) {
				ILog logger = LogManager.GetLogger( GetType() );
				logger.Error( ex.Message, ex );
				TemplateMessageBox.ShowDialog( this, Properties.Resources.strError, ex );
			}
		}

		/// <summary>
		/// Works like OnShowAllBtnClick, but hides every region instead.
		/// </summary>
		private void OnHideAllBtnClick( object sender, ItemClickEventArgs e ) {
			try {
				RegionsSettings settings       = ( RegionsSettings )_settings;
				try {					
					foreach ( RegionWrapper wrapper in settings.RegionList ) {
						wrapper.Visible        = false;
						switch( wrapper.Type ) {
						case RegionWrapper.RegionType.Polygon:
							AlvoZoNET.SetMeasurementVisible( settings.PolygonRegionList.IndexOf( wrapper ), settings.MeasurementCategoryProperties.Name, 0 );
							break;
						case RegionWrapper.RegionType.Box:
							AlvoZoNET.SetBoxVisible( settings.BoxRegionList.IndexOf( wrapper ), settings.MeasurementCategoryProperties.Name, 0 );
							break;
						}						
					}
				}
				catch( Exception ex ) {
					ILog logger = LogManager.GetLogger( GetType() );
					logger.Error( ex.Message, ex );
					if ( Debugger.IsAttached ) {
						Debugger.Break();
					}
				}
				AlvoZoNET.RequestRender();
				UpdateRegionsGrid();
				if ( _prvRegions != null ) {
					_prvRegions.MarkDirty();
				}
				if ( _formMap != null ) {
					_formMap.UpdateMap();
				}
				Dirty = true;
			}
			catch ( Exception ex ) {
				ILog logger = LogManager.GetLogger( GetType() );
				logger.Error( ex.Message, ex );
				TemplateMessageBox.ShowDialog( this, Properties.Resources.strError, ex );
			}
		}

		/// <summary>
		/// Copies the popup's polygon into the measurement tool with its stored points, then hides
		/// the polygon in the engine. Boxes are ignored.
		/// </summary>
		private void OnTransferItemClick( object sender, ItemClickEventArgs e ) {
			if ( _formMeasurement == null ) {
				return;
			}
			try {
				string strCategory                = ( ( RegionsSettings )_settings ).MeasurementCategoryProperties.Name;
				// Tag is set by whichever path opened the region popup.
				RegionWrapper wrapper             = ( RegionWrapper )_barLblRegion.Tag;
				if ( wrapper.Type == RegionWrapper.RegionType.Polygon ) {
					int iIndex                    = GetRegionIndex( wrapper );
					int iNumberOfPoints           = AlvoZoNET.GetMeasurementPointCount( iIndex, strCategory );
					_formMeasurement.AddMeasurement( wrapper.Caption, iNumberOfPoints, wrapper.Points, 2, false );		
					AlvoZoNET.SetMeasurementVisible( iIndex, strCategory, 0 );
					AlvoZoNET.RequestRender();
					UpdateRegionsGrid();
					if ( _formMap != null ) {
						_formMap.UpdateMap();
					}
					Dirty = true;
				}
			}
			catch( Exception ex ) {
				ILog logger = LogManager.GetLogger( GetType() );
				logger.Error( ex.Message, ex );
				TemplateMessageBox.ShowDialog( this, Properties.Resources.strError, ex );
			}
		}

		/// <summary>
		/// Opens the height-correction dialog for the popup's polygon, using its engine index. When
		/// the dialog returns OK, the form is marked dirty.
		/// </summary>
		private void OnHeightCorrectionItemClick( object sender, ItemClickEventArgs e ) {
			try {
				RegionWrapper wrapper         = ( RegionWrapper )_barLblRegion.Tag;
				string strCategory            = ( ( RegionsSettings )_settings ).MeasurementCategoryProperties.Name;
				if ( wrapper.Type == RegionWrapper.RegionType.Polygon ) {
					int iIndex                = GetRegionIndex( wrapper );
					HeightCorrectionForm frm  = new HeightCorrectionForm( iIndex, strCategory );
					if ( frm.ShowDialog( this ) == DialogResult.OK ) {
						Dirty                 = true;
					}
				}
			}
			catch( Exception ex ) {
				ILog logger = LogManager.GetLogger( GetType() );
				logger.Error( ex.Message, ex );
				TemplateMessageBox.ShowDialog( this, Properties.Resources.strError, ex );
			}
		}

		/// <summary>
		/// Starts engine box editing for the popup's region. The engine answers through
		/// ObjectEditStarted and ObjectEditStopped, which are handled above. The menu item is
		/// enabled only for boxes.
		/// </summary>
		private void OnEditItemClick( object sender, ItemClickEventArgs e ) {
			try {
				RegionWrapper wrapper             = ( RegionWrapper )_barLblRegion.Tag;
				string strCategory                = ( ( RegionsSettings )_settings ).MeasurementCategoryProperties.Name;
				int iIndex                        = GetRegionIndex( wrapper );
				AlvoZoNET.StartBoxEdit( iIndex, strCategory );				
			}
			catch ( Exception ex ) {
				ILog logger = LogManager.GetLogger( GetType() );
				logger.Error( ex.Message, ex );
				TemplateMessageBox.ShowDialog( this, Properties.Resources.strError, ex );
			}
		}

		/// <summary>
		/// Deletes the popup's region after confirmation. The engine index is computed before
		/// anything is removed. The wrapper leaves RegionList only if the engine reports a removal,
		/// which keeps list positions and engine indexes aligned.
		/// </summary>
		private void OnRemoveItemClick( object sender, ItemClickEventArgs e ) {
			try {
				RegionWrapper wrapper             = ( RegionWrapper )_barLblRegion.Tag;
				int iIndex                        = GetRegionIndex( wrapper );
				DialogResult? dr                  = TemplateMessageBox.ShowDialog( this, Properties.Resources.strDeleteObjectTitle, Properties.Resources.strDeleteObjectQuestion, SystemIcons.Question, MessageBoxButtons.YesNo );
				if ( dr == DialogResult.Yes ) {
					RegionsSettings settings      = ( RegionsSettings )_settings;
					string strCategory            = settings.MeasurementCategoryProperties.Name;
					int iRemoved                  = 0;
					switch( wrapper.Type ) {
					case RegionWrapper.RegionType.Polygon:
						iRemoved                  = AlvoZoNET.RemoveMeasurement( iIndex, strCategory );
						break;
					case RegionWrapper.RegionType.Box:
						iRemoved                  = AlvoZoNET.RemoveBox( iIndex, strCategory );
						break;
					}
					if ( iRemoved > 0 ) {
						settings.RegionList.Remove( wrapper );						
						AlvoZoNET.RequestRender();
						UpdateRegionsGrid();
						FireRegionsChanged();
						if ( _prvRegions != null ) {
							_prvRegions.MarkDirty();
						}
						if ( _formMap != null ) {
							_formMap.UpdateMap();
						}
						Dirty = true;
					}	
				}
			}
			catch( Exception ex ) {
				ILog logger = LogManager.GetLogger( GetType() );
				logger.Error( ex.Message, ex );
				TemplateMessageBox.ShowDialog( this, Properties.Resources.strError, ex );
			}
		}

		/// <summary>
		/// Creates a box 10 units ahead of camera 0, along its direction, with a preset colour. It
		/// then appends a wrapper and fills it from the engine. Example: a camera at (1,2,3)
		/// looking along (0,1,0) places the box at (1,12,3).
		/// </summary>
		private void OnAddBtnClick( object sender, ItemClickEventArgs e ) {
			try {
				RegionsSettings settings               = ( RegionsSettings )_settings;
				// The category properties are sent before CreateBox, as in OnModelLoaded.
				AlvoZoNET.SetBoxCategoryProperties( 
					settings.MeasurementCategoryProperties.Name,
					settings.MeasurementCategoryProperties.LabelsVisible ? 1 : 0
				);
				int iBox                          = AlvoZoNET.CreateBox( settings.MeasurementCategoryProperties.Name );
				if ( iBox >= 0 ) {
					double x                      = AlvoZoNET.GetCameraPositionX( 0 );
					double y                      = AlvoZoNET.GetCameraPositionY( 0 );
					double z                      = AlvoZoNET.GetCameraPositionZ( 0 );
					Vector3d boxPosition          = new Vector3d( x, y, z );
					double lookVectorX            = AlvoZoNET.GetCameraDirectionX( 0 );
					double lookVectorY            = AlvoZoNET.GetCameraDirectionY( 0 );
					double lookVectorZ            = AlvoZoNET.GetCameraDirectionZ( 0 );
					Vector3d lookVector           = new Vector3d( lookVectorX, lookVectorY, lookVectorZ );
					boxPosition                  += lookVector * 10;
					AlvoZoNET.SetBoxColor( iBox, settings.MeasurementCategoryProperties.Name, 200, 200, 0, 128 );
					AlvoZoNET.SetBoxPosition( iBox, settings.MeasurementCategoryProperties.Name, boxPosition.X, boxPosition.Y, boxPosition.Z );					
					AlvoZoNET.SetBoxVisible( iBox, settings.MeasurementCategoryProperties.Name, 1 );
					RegionWrapper wrapper         = new RegionWrapper();
					wrapper.Type                  = RegionWrapper.RegionType.Box;
					// UpdateBoxRegionWrapper fills a wrapper only when it finds it in
					// BoxRegionList, so the wrapper is added to the settings before that call.
					settings.RegionList.Add( wrapper );
					UpdateBoxRegionWrapper( wrapper );
					AlvoZoNET.RequestRender();
					UpdateRegionsGrid();
					FireRegionsChanged();
					if ( _prvRegions != null ) {
						_prvRegions.MarkDirty();
					}
					if ( _formMap != null ) {
						_formMap.UpdateMap();
					}
					Dirty = true;
				}
			}
			catch( Exception ex ) {
				ILog logger = LogManager.GetLogger( GetType() );
				logger.Error( ex.Message, ex );
				TemplateMessageBox.ShowDialog( this, Properties.Resources.strError, ex );
			}
		}

		/// <summary>
		/// Toolbar removal for the focused row, in the same order as OnRemoveItemClick: the engine
		/// removal comes first, and the list removal happens only if it succeeds.
		/// </summary>
		private void OnRemoveBtnClick( object sender, ItemClickEventArgs e ) {
			try {
				if ( _gvRegions.FocusedRowHandle >= 0 ) {
					DialogResult? dr                  = TemplateMessageBox.ShowDialog( this, Properties.Resources.strDeleteObjectTitle, Properties.Resources.strDeleteObjectQuestion, SystemIcons.Question, MessageBoxButtons.YesNo );
					if ( dr == DialogResult.Yes ) {
						RegionsSettings settings      = ( RegionsSettings )_settings;
						string strCategory            = settings.MeasurementCategoryProperties.Name;
						RegionWrapper wrapper         = ( RegionWrapper )_gvRegions.GetFocusedRow();
						int iIndex                    = GetRegionIndex( wrapper );
						int iRemoved                  = 0;
						switch( wrapper.Type ) {
						case RegionWrapper.RegionType.Polygon:
							iRemoved                  = AlvoZoNET.RemoveMeasurement( iIndex, strCategory );
							break;			
						case RegionWrapper.RegionType.Box:
							iRemoved                  = AlvoZoNET.RemoveBox( iIndex, strCategory );
							break;
						}
						if ( iRemoved > 0 ) {
							settings.RegionList.Remove( wrapper );						
							AlvoZoNET.RequestRender();
							UpdateRegionsGrid();
							FireRegionsChanged();
							if ( _prvRegions != null ) {
								_prvRegions.MarkDirty();
							}
							if ( _formMap != null ) {
								_formMap.UpdateMap();
							}
							Dirty = true;
						}	
					}
				}
			}
			catch ( Exception ex ) {
				ILog logger = LogManager.GetLogger( GetType() );
				logger.Error( ex.Message, ex );
				TemplateMessageBox.ShowDialog( this, Properties.Resources.strError, ex );
			}
		}

		private void OnImportShapefileItemClick( object sender, ItemClickEventArgs e ) {
			DoShapeImport();
		}

		/// <summary>
		/// Before the region popup opens, enables the items that apply to the tagged wrapper's type
		/// and shows its caption and visibility. _barLblRegion.Tag must hold a wrapper, and each
		/// path that opens the popup sets it first.
		/// </summary>
		private void OnRegionMenuBeforePopup( object sender, CancelEventArgs e ) {
			try {
				RegionWrapper wrapper                 = ( RegionWrapper )_barLblRegion.Tag;
				switch( wrapper.Type ) {
				case RegionWrapper.RegionType.Polygon:
					_barBtnEdit.Enabled               = false;
					_barBtnHeightCorrection.Enabled   = true;
					_barBtnTransfer.Enabled           = true;
					break;
				case RegionWrapper.RegionType.Box:
					_barBtnEdit.Enabled               = true;
					_barBtnHeightCorrection.Enabled   = false;
					_barBtnTransfer.Enabled           = false;
					break;
				}
				_barLblRegion.Caption                 = wrapper.Caption;
				_barBtnVisible.Down                   = wrapper.Visible;
			}
			catch ( Exception ex ) {
				ILog logger = LogManager.GetLogger( GetType() );
				logger.Error( ex.Message, ex );
				TemplateMessageBox.ShowDialog( this, Properties.Resources.strError, ex );
			}
		}

		/// <summary>
		/// Shows or hides the region's measurement or box in the engine as its Visible flag says.
		/// </summary>
		private void SetRegionVisible( RegionWrapper wrapper ) {
			// A type other than Polygon or Box matches neither case, so for it only the wrapper's
			// flag has changed.
			RegionsSettings settings              = ( RegionsSettings )_settings;
			int iIndex                            = GetRegionIndex( wrapper );
			switch( wrapper.Type ) {
			case RegionWrapper.RegionType.Polygon:
				AlvoZoNET.SetMeasurementVisible( iIndex, settings.MeasurementCategoryProperties.Name, wrapper.Visible ? 1 : 0 );
				break;
			case RegionWrapper.RegionType.Box:
				AlvoZoNET.SetBoxVisible( iIndex, settings.MeasurementCategoryProperties.Name, wrapper.Visible ? 1 : 0 );
				break;
			}
		}

		/// <summary>
		/// Toggles the visibility of the popup's region in the wrapper and in the engine, then
		/// refreshes the grid and map. The menu's check state is set from the wrapper again the
		/// next time the popup opens.
		/// </summary>
		private void OnVisibleItemClick( object sender, ItemClickEventArgs e ) {
			try {
				RegionWrapper wrapper                 = ( RegionWrapper )_barLblRegion.Tag;
				wrapper.Visible                       = !wrapper.Visible;
				SetRegionVisible( wrapper );
				AlvoZoNET.RequestRender();
				UpdateRegionsGrid();
				Dirty = true;
				if ( _formMap != null ) {
					_formMap.UpdateMap();
				}
				AlvoZoNET.RequestRender();
			}
			catch ( Exception ex ) {
				ILog logger = LogManager.GetLogger( GetType() );
				logger.Error( ex.Message, ex );
				TemplateMessageBox.ShowDialog( this, Properties.Resources.strError, ex );
			}
		}
		/// <summary>
		/// Navigates to the popup's region in the same way as a grid double-click.
		/// </summary>
		private void OnNavigateItemClick( object sender, ItemClickEventArgs e ) {
			try {
				RegionWrapper wrapper                 = ( RegionWrapper )_barLblRegion.Tag;
				int iIndex                            = GetRegionIndex( wrapper );
				if ( AlvoZoNET.GetCurrentPanoramaImageIndex() >= 0 ) {
					AlvoZoNET.ExitPanoramaMode();
				}
				switch( wrapper.Type ) {
				case RegionWrapper.RegionType.Polygon:
					AlvoZoNET.NavigateToMeasurement( iIndex, ( ( RegionsSettings )_settings ).MeasurementCategoryProperties.Name );
					break;
				case RegionWrapper.RegionType.Box:
					NavigateToBox( wrapper );
					break;
				}
			}
			catch ( Exception ex ) {
				ILog logger = LogManager.GetLogger( GetType() );
				logger.Error( ex.Message, ex );
				TemplateMessageBox.ShowDialog( this, Properties.Resources.strError, ex );
			}
		}
		#endregion overrides

		#region dispose
		/// <summary>
		/// Releases the component container, which owns the popup menus, before the base control is
		/// disposed.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if ( disposing && ( components != null ) ) {
				components.Dispose();
			}
			base.Dispose( disposing );
		}
		#endregion dispose

		#region controlls
		/// <summary>
		/// Grid that shows RegionList; its view groups and sorts the rows by the unbound category
		/// column.
		/// </summary>
		private DevExpress.XtraGrid.GridControl _gridRegions;
		private DevExpress.XtraGrid.Views.Grid.GridView _gvRegions;
		private DevExpress.XtraGrid.Columns.GridColumn _colVisible;
		private DevExpress.XtraGrid.Columns.GridColumn _colCaption;
		private DevExpress.XtraGrid.Columns.GridColumn _colColor;
		private RepositoryItemColorPickEdit repositoryItemColorPickEdit1;
		private DevExpress.XtraBars.StandaloneBarDockControl standaloneBarDockControl1;
		/// <summary>
		/// Toolbar holding add, remove, import, show all, hide all and find. It is disabled
		/// together with the grid while a box is edited.
		/// </summary>
		private DevExpress.XtraBars.Bar _barRegions;
		private DevExpress.XtraBars.BarButtonItem _barBtnRemove;
		private DevExpress.XtraBars.BarButtonItem _barBtnCheckAll;
		private DevExpress.XtraBars.BarButtonItem _barBtnUncheckAll;
		private DevExpress.XtraBars.BarButtonItem _barBtnFind;
		private DevExpress.XtraBars.BarButtonItem _barBtnImport;
		private DevExpress.XtraBars.PopupMenu _pmImport;
		private DevExpress.XtraBars.BarButtonItem _barBtnImportShapefile;
		/// <summary>
		/// Popup for a single region; _barLblRegion.Tag carries the wrapper it acts on.
		/// </summary>
		private DevExpress.XtraBars.PopupMenu _pmRegion;
		private DevExpress.XtraBars.BarStaticItem _barLblRegion;
		private DevExpress.XtraBars.BarButtonItem _barBtnVisible;
		private DevExpress.XtraBars.BarButtonItem _barBtnRemoveRegion;
		private DevExpress.XtraBars.BarButtonItem _barBtnNavigate;
		private DevExpress.XtraBars.BarButtonItem _barBtnHeightCorrection;
		private DevExpress.XtraBars.BarButtonItem _barBtnTransfer;
		private RepositoryItemCheckEdit repositoryItemCheckEdit1;
		private GridColumn _colCategory;
		private BarButtonItem _barBtnAdd;
		private BarButtonItem _barBtnEdit;
		#endregion controlls

		#region initialization
		/// <summary>
		/// Builds the grid with its Visible, Caption, Category and Color columns, the standalone
		/// toolbar, and the import and region popup menus, and wires their events to the handlers
		/// in this class. The view is grouped by one column and sorted by category in ascending
		/// order. Row handles and data-source indexes therefore differ, which is why they are
		/// converted throughout.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RegionsForm));
			this._gridRegions = new DevExpress.XtraGrid.GridControl();
			this._gvRegions = new DevExpress.XtraGrid.Views.Grid.GridView();
			this._colVisible = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
			this._colCaption = new DevExpress.XtraGrid.Columns.GridColumn();
			this._colCategory = new DevExpress.XtraGrid.Columns.GridColumn();
			this._colColor = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemColorPickEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemColorPickEdit();
			this.standaloneBarDockControl1 = new DevExpress.XtraBars.StandaloneBarDockControl();
			this._barRegions = new DevExpress.XtraBars.Bar();
			this._barBtnAdd = new DevExpress.XtraBars.BarButtonItem();
			this._barBtnRemove = new DevExpress.XtraBars.BarButtonItem();
			this._barBtnImport = new DevExpress.XtraBars.BarButtonItem();
			this._pmImport = new DevExpress.XtraBars.PopupMenu(this.components);
			this._barBtnImportShapefile = new DevExpress.XtraBars.BarButtonItem();
			this._barBtnCheckAll = new DevExpress.XtraBars.BarButtonItem();
			this._barBtnUncheckAll = new DevExpress.XtraBars.BarButtonItem();
			this._barBtnFind = new DevExpress.XtraBars.BarButtonItem();
			this._pmRegion = new DevExpress.XtraBars.PopupMenu(this.components);
			this._barLblRegion = new DevExpress.XtraBars.BarStaticItem();
			this._barBtnVisible = new DevExpress.XtraBars.BarButtonItem();
			this._barBtnNavigate = new DevExpress.XtraBars.BarButtonItem();
			this._barBtnEdit = new DevExpress.XtraBars.BarButtonItem();
			this._barBtnHeightCorrection = new DevExpress.XtraBars.BarButtonItem();
			this._barBtnTransfer = new DevExpress.XtraBars.BarButtonItem();
			this._barBtnRemoveRegion = new DevExpress.XtraBars.BarButtonItem();
			this._pnlContent.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this._mgrBar)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._gridRegions)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._gvRegions)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemColorPickEdit1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._pmImport)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._pmRegion)).BeginInit();
			this.SuspendLayout();
			// 
			// _pnlContent
			// 
			this._pnlContent.Controls.Add(this._gridRegions);
			this._pnlContent.Controls.Add(this.standaloneBarDockControl1);
			this._hlpProvider.SetShowHelp(this._pnlContent, ((bool)(resources.GetObject("_pnlContent.ShowHelp"))));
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
			// _barBtnPreferences
			// 
			this._barBtnPreferences.CategoryGuid = new Guid( "e5bf746f-7142-461e-8344-e4218eede6f2" );			
			this._barBtnPreferences.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
			// 
			// _mgrBar
			// 
			this._mgrBar.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this._barRegions});
			this._mgrBar.Categories.AddRange(new DevExpress.XtraBars.BarManagerCategory[] {
            ( DevExpress.XtraBars.BarManagerCategory )resources.GetObject( "_mgrBar.Categories" ),
            ( DevExpress.XtraBars.BarManagerCategory )resources.GetObject( "_mgrBar.Categories1" ),
            ( DevExpress.XtraBars.BarManagerCategory )resources.GetObject( "_mgrBar.Categories2" ),
            ( DevExpress.XtraBars.BarManagerCategory )resources.GetObject( "_mgrBar.Categories3" )});
			this._mgrBar.DockControls.Add(this.standaloneBarDockControl1);
			this._mgrBar.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            		this._barBtnAdd,
            		this._barBtnRemove,
            		this._barBtnCheckAll,
            		this._barBtnUncheckAll,
            		this._barBtnFind,
            		this._barBtnImport,
            		this._barBtnImportShapefile,
            		this._barLblRegion,
            		this._barBtnVisible,
            		this._barBtnRemoveRegion,
            		this._barBtnNavigate,
            		this._barBtnEdit,
            		this._barBtnHeightCorrection,
            		this._barBtnTransfer
            	}
			);
			this._mgrBar.MaxItemId = 20;
			// 
			// _gridRegions
			// 
			resources.ApplyResources(this._gridRegions, "_gridRegions");
			this._gridRegions.Cursor = Cursors.Default;
			this._gridRegions.EmbeddedNavigator.Buttons.Append.Visible = false;
			this._gridRegions.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
			this._gridRegions.EmbeddedNavigator.Buttons.Edit.Visible = false;
			this._gridRegions.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
			this._gridRegions.EmbeddedNavigator.Buttons.Remove.Visible = false;
			this._gridRegions.MainView = this._gvRegions;
			this._gridRegions.Name = "_gridRegions";
			this._gridRegions.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemColorPickEdit1,
            this.repositoryItemCheckEdit1});
			this._hlpProvider.SetShowHelp(this._gridRegions, true);
			this._gridRegions.UseEmbeddedNavigator = true;
			this._gridRegions.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this._gvRegions});
			// 
			// _gvRegions
			// 
			this._gvRegions.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this._colVisible,
            this._colCaption,
            this._colCategory,
            this._colColor});
			this._gvRegions.GridControl = this._gridRegions;
			this._gvRegions.GroupCount = 1;
			resources.ApplyResources(this._gvRegions, "_gvRegions");
			this._gvRegions.Name = "_gvRegions";
			this._gvRegions.OptionsCustomization.AllowColumnMoving = false;
			this._gvRegions.OptionsCustomization.AllowFilter = false;
			this._gvRegions.OptionsCustomization.AllowGroup = false;
			this._gvRegions.OptionsCustomization.AllowQuickHideColumns = false;
			this._gvRegions.OptionsMenu.EnableColumnMenu = false;
			this._gvRegions.OptionsMenu.EnableFooterMenu = false;
			this._gvRegions.OptionsMenu.EnableGroupPanelMenu = false;
			this._gvRegions.OptionsSelection.EnableAppearanceFocusedCell = false;
			this._gvRegions.OptionsView.ShowGroupPanel = false;
			this._gvRegions.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this._colCategory, DevExpress.Data.ColumnSortOrder.Ascending)});
			this._gvRegions.RowCellClick += new DevExpress.XtraGrid.Views.Grid.RowCellClickEventHandler(this.OnRegionsGridRowCellClick);
			this._gvRegions.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.OnRegionsGridFocusedRowChanged);
			this._gvRegions.ValidateRow += new DevExpress.XtraGrid.Views.Base.ValidateRowEventHandler(this.OnRegionsGridValidateRow);
			this._gvRegions.CustomUnboundColumnData += new DevExpress.XtraGrid.Views.Base.CustomColumnDataEventHandler(this.OnRegionsGridCustomUnboundColumnData);
			this._gvRegions.DoubleClick += new EventHandler(this.OnRegionsGridDoubleClick);
			this._gvRegions.Layout += new EventHandler(this.OnRegionsGridLayout);
			// 
			// _colVisible
			// 
			resources.ApplyResources(this._colVisible, "_colVisible");
			this._colVisible.ColumnEdit = this.repositoryItemCheckEdit1;
			this._colVisible.FieldName = "Visible";
			this._colVisible.Name = "_colVisible";
			this._colVisible.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
			this._colVisible.OptionsColumn.AllowMove = false;
			this._colVisible.OptionsColumn.AllowShowHide = false;
			this._colVisible.OptionsColumn.AllowSize = false;
			this._colVisible.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
			this._colVisible.OptionsColumn.FixedWidth = true;
			this._colVisible.OptionsFilter.AllowFilter = false;
			// 
			// repositoryItemCheckEdit1
			// 
			resources.ApplyResources(this.repositoryItemCheckEdit1, "repositoryItemCheckEdit1");
			this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
			this.repositoryItemCheckEdit1.EditValueChanged += new EventHandler( this.OnVisibilityEditValueChanged );
			// 
			// _colCaption
			// 
			resources.ApplyResources(this._colCaption, "_colCaption");
			this._colCaption.FieldName = "Caption";
			this._colCaption.Name = "_colCaption";
			this._colCaption.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
			this._colCaption.OptionsColumn.AllowMove = false;
			this._colCaption.OptionsColumn.AllowShowHide = false;
			this._colCaption.OptionsFilter.AllowFilter = false;
			// 
			// _colCategory
			// 
			resources.ApplyResources(this._colCategory, "_colCategory");
			this._colCategory.FieldName = "_colCategory";
			this._colCategory.Name = "_colCategory";
			this._colCategory.UnboundType = DevExpress.Data.UnboundColumnType.String;
			// 
			// _colColor
			// 
			resources.ApplyResources(this._colColor, "_colColor");
			this._colColor.ColumnEdit = this.repositoryItemColorPickEdit1;
			this._colColor.FieldName = "c.alpha";
			this._colColor.Name = "_colColor";
			this._colColor.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
			this._colColor.OptionsColumn.AllowMove = false;
			this._colColor.OptionsColumn.AllowShowHide = false;
			this._colColor.OptionsColumn.AllowSize = false;
			this._colColor.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
			this._colColor.OptionsColumn.FixedWidth = true;
			this._colColor.OptionsFilter.AllowFilter = false;
			this._colColor.UnboundType = DevExpress.Data.UnboundColumnType.Object;
			// 
			// repositoryItemColorPickEdit1
			// 
			resources.ApplyResources(this.repositoryItemColorPickEdit1, "repositoryItemColorPickEdit1");
			this.repositoryItemColorPickEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemColorPickEdit1.Buttons"))))});
			this.repositoryItemColorPickEdit1.Name = "repositoryItemColorPickEdit1";
			// 
			// standaloneBarDockControl1
			// 
			resources.ApplyResources(this.standaloneBarDockControl1, "standaloneBarDockControl1");
			this.standaloneBarDockControl1.CausesValidation = false;
			this.standaloneBarDockControl1.Name = "standaloneBarDockControl1";
			this._hlpProvider.SetShowHelp(this.standaloneBarDockControl1, false );
			// 
			// _barRegions
			// 
			this._barRegions.BarName = "Tools";
			this._barRegions.DockCol = 0;
			this._barRegions.DockRow = 0;
			this._barRegions.DockStyle = DevExpress.XtraBars.BarDockStyle.Standalone;
			this._barRegions.FloatLocation = new System.Drawing.Point(316, 208);
			this._barRegions.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnAdd),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnRemove),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnImport, true),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnCheckAll, true),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnUncheckAll),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnFind, true)});
			this._barRegions.OptionsBar.AllowQuickCustomization = false;
			this._barRegions.OptionsBar.DisableClose = true;
			this._barRegions.OptionsBar.DisableCustomization = true;
			this._barRegions.OptionsBar.DrawBorder = false;
			this._barRegions.OptionsBar.DrawDragBorder = false;
			this._barRegions.OptionsBar.UseWholeRow = true;
			this._barRegions.StandaloneBarDockControl = this.standaloneBarDockControl1;
			resources.ApplyResources(this._barRegions, "_barRegions");
			// 
			// _barBtnAdd
			// 
			resources.ApplyResources(this._barBtnAdd, "_barBtnAdd");
			this._barBtnAdd.CategoryGuid = new Guid( "e5bf746f-7142-461e-8344-e4218eede6f2" );			
			this._barBtnAdd.Glyph = global::AlvoZo.Properties.Resources.imgNavigatePlus16;
			this._barBtnAdd.Id = 18;
			this._barBtnAdd.Name = "_barBtnAdd";
			this._barBtnAdd.ItemClick += new ItemClickEventHandler( this.OnAddBtnClick );
			// 
			// _barBtnRemove
			// 
			resources.ApplyResources(this._barBtnRemove, "_barBtnRemove");
			this._barBtnRemove.CategoryGuid = new Guid( "e5bf746f-7142-461e-8344-e4218eede6f2" );			
			this._barBtnRemove.Glyph = ( System.Drawing.Image )resources.GetObject("_barBtnRemove.Glyph");
			this._barBtnRemove.Id = 1;
			this._barBtnRemove.Name = "_barBtnRemove";
			this._barBtnRemove.ItemClick += new ItemClickEventHandler( this.OnRemoveBtnClick );
			// 
			// _barBtnImport
			// 
			this._barBtnImport.ActAsDropDown = true;
			this._barBtnImport.AllowDrawArrow = true;
			this._barBtnImport.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
			resources.ApplyResources(this._barBtnImport, "_barBtnImport");
			this._barBtnImport.CategoryGuid = new Guid( "e5bf746f-7142-461e-8344-e4218eede6f2" );			
			this._barBtnImport.DropDownControl = this._pmImport;
			this._barBtnImport.Glyph = ( System.Drawing.Image )resources.GetObject("_barBtnImport.Glyph");
			this._barBtnImport.Id = 5;
			this._barBtnImport.Name = "_barBtnImport";
			// 
			// _pmImport
			// 
			this._pmImport.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnImportShapefile)});
			this._pmImport.Manager = this._mgrBar;
			this._pmImport.Name = "_pmImport";
			// 
			// _barBtnImportShapefile
			// 
			resources.ApplyResources(this._barBtnImportShapefile, "_barBtnImportShapefile");
			this._barBtnImportShapefile.CategoryGuid = new Guid( "f864ed5a-294a-4317-8a27-32b25f9b6070" );			
			this._barBtnImportShapefile.Id = 11;
			this._barBtnImportShapefile.Name = "_barBtnImportShapefile";
			this._barBtnImportShapefile.ItemClick += new ItemClickEventHandler( this.OnImportShapefileItemClick );
			// 
			// _barBtnCheckAll
			// 
			resources.ApplyResources(this._barBtnCheckAll, "_barBtnCheckAll");
			this._barBtnCheckAll.CategoryGuid = new Guid( "e5bf746f-7142-461e-8344-e4218eede6f2" );			
			this._barBtnCheckAll.Glyph = ( System.Drawing.Image )resources.GetObject( "_barBtnCheckAll.Glyph" );
			this._barBtnCheckAll.Id = 2;
			this._barBtnCheckAll.Name = "_barBtnCheckAll";
			this._barBtnCheckAll.ItemClick += new ItemClickEventHandler( this.OnShowAllBtnClick );
			// 
			// _barBtnUncheckAll
			// 
			resources.ApplyResources(this._barBtnUncheckAll, "_barBtnUncheckAll");
			this._barBtnUncheckAll.CategoryGuid = new Guid( "e5bf746f-7142-461e-8344-e4218eede6f2" );			
			this._barBtnUncheckAll.Glyph = ( System.Drawing.Image )resources.GetObject( "_barBtnUncheckAll.Glyph" );
			this._barBtnUncheckAll.Id = 3;
			this._barBtnUncheckAll.Name = "_barBtnUncheckAll";
			this._barBtnUncheckAll.ItemClick += new ItemClickEventHandler( this.OnHideAllBtnClick );
			// 
			// _barBtnFind
			// 
			this._barBtnFind.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
			resources.ApplyResources(this._barBtnFind, "_barBtnFind");
			this._barBtnFind.CategoryGuid = new Guid( "e5bf746f-7142-461e-8344-e4218eede6f2" );			
			this._barBtnFind.Glyph = ( System.Drawing.Image )resources.GetObject("_barBtnFind.Glyph");
			this._barBtnFind.Id = 4;
			this._barBtnFind.Name = "_barBtnFind";
			this._barBtnFind.ItemClick += new ItemClickEventHandler( this.OnFindBtnClick );
			// 
			// _pmRegion
			// 
			this._pmRegion.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this._barLblRegion),
			new DevExpress.XtraBars.LinkPersistInfo(this._barBtnVisible, true),
            new DevExpress.XtraBars.LinkPersistInfo( this._barBtnNavigate, true ),
            new DevExpress.XtraBars.LinkPersistInfo( this._barBtnEdit, true ),
			new DevExpress.XtraBars.LinkPersistInfo( this._barBtnHeightCorrection ),
			new DevExpress.XtraBars.LinkPersistInfo( this._barBtnTransfer, true ),
			new DevExpress.XtraBars.LinkPersistInfo( this._barBtnRemoveRegion, true )});
			this._pmRegion.Manager = this._mgrBar;
			this._pmRegion.Name = "_pmRegion";
			this._pmRegion.BeforePopup += new CancelEventHandler( this.OnRegionMenuBeforePopup );
			// 
			// _barLblRegion
			// 
			resources.ApplyResources(this._barLblRegion, "_barLblRegion");
			this._barLblRegion.CategoryGuid = new Guid( "f864ed5a-294a-4317-8a27-32b25f9b6070" );			
			this._barLblRegion.Glyph = ( System.Drawing.Image )resources.GetObject("_barLblRegion.Glyph");
			this._barLblRegion.Id = 12;
			this._barLblRegion.ItemAppearance.Disabled.Font = ( System.Drawing.Font )resources.GetObject("_barLblRegion.ItemAppearance.Disabled.Font");
			this._barLblRegion.ItemAppearance.Disabled.Options.UseFont = true;
			this._barLblRegion.ItemAppearance.Hovered.Font = ( System.Drawing.Font )resources.GetObject("_barLblRegion.ItemAppearance.Hovered.Font");
			this._barLblRegion.ItemAppearance.Hovered.Options.UseFont = true;
			this._barLblRegion.ItemAppearance.Normal.Font = ( System.Drawing.Font )resources.GetObject("_barLblRegion.ItemAppearance.Normal.Font");
			this._barLblRegion.ItemAppearance.Normal.Options.UseFont = true;
			this._barLblRegion.ItemAppearance.Pressed.Font = ( System.Drawing.Font )resources.GetObject("_barLblRegion.ItemAppearance.Pressed.Font");
			this._barLblRegion.ItemAppearance.Pressed.Options.UseFont = true;
			this._barLblRegion.ItemInMenuAppearance.Disabled.Font = ( System.Drawing.Font )resources.GetObject("_barLblRegion.ItemInMenuAppearance.Disabled.Font");
			this._barLblRegion.ItemInMenuAppearance.Disabled.Options.UseFont = true;
			this._barLblRegion.ItemInMenuAppearance.Hovered.Font = ( System.Drawing.Font )resources.GetObject("_barLblRegion.ItemInMenuAppearance.Hovered.Font");
			this._barLblRegion.ItemInMenuAppearance.Hovered.Options.UseFont = true;
			this._barLblRegion.ItemInMenuAppearance.Normal.Font = ( System.Drawing.Font )resources.GetObject("_barLblRegion.ItemInMenuAppearance.Normal.Font");
			this._barLblRegion.ItemInMenuAppearance.Normal.Options.UseFont = true;
			this._barLblRegion.ItemInMenuAppearance.Pressed.Font = ( System.Drawing.Font )resources.GetObject("_barLblRegion.ItemInMenuAppearance.Pressed.Font");
			this._barLblRegion.ItemInMenuAppearance.Pressed.Options.UseFont = true;
			this._barLblRegion.Name = "_barLblRegion";
			this._barLblRegion.TextAlignment = StringAlignment.Near;
			// 
			// _barBtnVisible
			// 
			this._barBtnVisible.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
			resources.ApplyResources(this._barBtnVisible, "_barBtnVisible");
			this._barBtnVisible.CategoryGuid = new Guid( "f864ed5a-294a-4317-8a27-32b25f9b6070" );			
			this._barBtnVisible.Id = 13;
			this._barBtnVisible.Name = "_barBtnVisible";
			this._barBtnVisible.ItemClick += new ItemClickEventHandler( this.OnVisibleItemClick );
			// 
			// _barBtnNavigate
			// 
			resources.ApplyResources(this._barBtnNavigate, "_barBtnNavigate");
			this._barBtnNavigate.CategoryGuid = new Guid( "f864ed5a-294a-4317-8a27-32b25f9b6070" );			
			this._barBtnNavigate.Id = 15;
			this._barBtnNavigate.Name = "_barBtnNavigate";
			this._barBtnNavigate.ItemClick += new ItemClickEventHandler( this.OnNavigateItemClick );
			// 
			// _barBtnEdit
			// 
			resources.ApplyResources(this._barBtnEdit, "_barBtnEdit");
			this._barBtnEdit.CategoryGuid = new Guid( "f864ed5a-294a-4317-8a27-32b25f9b6070" );			
			this._barBtnEdit.Id = 19;
			this._barBtnEdit.Name = "_barBtnEdit";
			this._barBtnEdit.ItemClick += new ItemClickEventHandler( this.OnEditItemClick );
			// 
			// _barBtnHeightCorrection
			// 
			resources.ApplyResources(this._barBtnHeightCorrection, "_barBtnHeightCorrection");
			this._barBtnHeightCorrection.CategoryGuid = new Guid( "f864ed5a-294a-4317-8a27-32b25f9b6070" );			
			this._barBtnHeightCorrection.Id = 16;
			this._barBtnHeightCorrection.Name = "_barBtnHeightCorrection";
			this._barBtnHeightCorrection.ItemClick += new ItemClickEventHandler( this.OnHeightCorrectionItemClick );
			// 
			// _barBtnTransfer
			// 
			resources.ApplyResources(this._barBtnTransfer, "_barBtnTransfer");
			this._barBtnTransfer.CategoryGuid = new Guid( "f864ed5a-294a-4317-8a27-32b25f9b6070" );			
			this._barBtnTransfer.Id = 17;
			this._barBtnTransfer.Name = "_barBtnTransfer";
			this._barBtnTransfer.ItemClick += new ItemClickEventHandler(this.OnTransferItemClick);
			// 
			// _barBtnRemoveRegion
			// 
			resources.ApplyResources(this._barBtnRemoveRegion, "_barBtnRemoveRegion");
			this._barBtnRemoveRegion.CategoryGuid = new Guid( "f864ed5a-294a-4317-8a27-32b25f9b6070" );			
			this._barBtnRemoveRegion.Id = 14;
			this._barBtnRemoveRegion.Name = "_barBtnRemoveRegion";
			this._barBtnRemoveRegion.ItemClick += new ItemClickEventHandler( this.OnRemoveItemClick );
			// 
			// RegionsForm
			// 
			this.Appearance.Font = ( System.Drawing.Font )resources.GetObject("RegionsForm.Appearance.Font");
			this.Appearance.Options.UseFont = true;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			resources.ApplyResources(this, "$this");
			this.HasProperties = true;
			this._hlpProvider.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.Topic);
			this.LargeIcon = ( System.Drawing.Image )resources.GetObject("$this.LargeIcon");
			this.Name = "RegionsForm";
			this._hlpProvider.SetShowHelp( this, true );
			this.SmallIcon = ( System.Drawing.Image )resources.GetObject("$this.SmallIcon");
			this._pnlContent.ResumeLayout(false);
			this._pnlContent.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this._mgrBar)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._gridRegions)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._gvRegions)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemColorPickEdit1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._pmImport)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._pmRegion)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion initialization
	}
}
