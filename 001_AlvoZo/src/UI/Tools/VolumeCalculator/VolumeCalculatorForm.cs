/*
 * Lists volume hulls in a grid and keeps three views of each hull in step: the grid row, an object
 * in the AlvoZoNET engine, and a point on the map. All three read one shared list, the
 * Calculations collection of the settings object. The grid binds to it, the map layer's provider
 * wraps it, and the code uses a hull's position in it as that hull's engine object index. Engine
 * callbacks arrive with an index or string id that is turned back into a list entry. Work that
 * needs the form's window is re-posted to the UI thread with BeginInvoke. Hull files sit in a data
 * folder beside the project file: OnModelLoaded rebuilds engine objects from them, adding a hull
 * copies a file in, and a manual save deletes files that no entry names.
 */
#region Using Directives

using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using GeoAPI.Geometries;
using NetTopologySuite.Geometries;
using AlvoZo.NET;
using AlvoZo.UI.Tools.Regions;
using AlvoZo.Utils;
using AlvoZo.XML.Tools;
using Shared.Core;
using Shared.Core.Common;
using Shared.License;
using Shared.UI;
using Shared.UI.Forms;
using SharpMap.Data.Providers;
using SharpMap.Layers;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Collections.Generic;
using System.Windows.Forms;
using AlvoZo.UI.Tools.Map;
using SharpMap.Rendering.Symbolizer;
using log4net;
using Settings = AlvoZo.XML.Tools.VolumeCalculatorSettings;
using Point = NetTopologySuite.Geometries.Point;

#endregion

namespace AlvoZo.UI.Tools.VolumeCalculator
{
    /// <summary>
    /// Tool panel for volume hulls, built with the map form and the regions form it depends on. It
    /// registers its map layer when the map reports ready, and it enables its grid only once a
    /// model is loaded and the engine reports the required features. _bUpdating is a reentrancy
    /// guard. It is set while the grid is rebound or while row focus pushes a selection to the
    /// engine. FocusFeature and the tail of OnObjectSelected return early while it is set.
    /// </summary>
    internal class VolumeCalculatorForm : TemplateToolControl
	{
		#region Embedded Types

		// -------------------------------------------------------------------
		#endregion

		#region Class Data

		/// <summary>
		/// Label indicating volume access restriction
		/// </summary>
		private readonly BarStaticItem _barItemVolume;
		/// <summary>
		/// Flag indicating the form's update state
		/// </summary>
		private bool _bUpdating;

		/// <summary>
		/// Hulls map layer
		/// </summary>
		private VectorLayer _layerHulls;
		/// <summary>
		/// Map Label Layer
		/// </summary>
		private LabelLayer _layerLabels;

		/// <summary>
		/// Hulls layer provider
		/// </summary>
		private OptimizedGeometryProvider<Settings.CalculationWrapper> _prvHulls;
		/// <summary>
		/// Map provider
		/// </summary>
		private readonly MapForm _formMap;
		/// <summary>
		/// Region provider
		/// </summary>
		private readonly RegionsForm _formRegions;
        #endregion

		#region Construction and Destruction

		// -------------------------------------------------------------------
		/// <summary>
		/// Constructor.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public VolumeCalculatorForm(MapForm formMap, RegionsForm formRegions)
		{
			// The designer controls, including the status bar used at the end of this constructor,
			// must exist before anything below touches them.
			InitializeComponent();
			_formMap = formMap;
			// Every MapReady signal rebuilds the hulls layer through OnMapReady, which forces
			// re-registration.
			_formMap.MapReady += OnMapReady;
			_formRegions = formRegions;
			_formRegions.RegionsChanged += OnRegionsChanged;
			// Settings are keyed by this type's full name. Every method below casts _settings back
			// to the volume calculator settings type to reach Calculations, DataPath and the
			// category properties.
			_settings = new Settings(GetType().FullName);
			// The status item starts with the locked glyph and hint. InitializeUi swaps in the
			// unlocked pair when the features are present, and ResetUi restores the locked pair.
			_barItemVolume = new BarStaticItem
			{
				Glyph = Properties.Resources.imgLock16,
				Hint = Properties.Resources.strFeatureLocked,
				PaintStyle = BarItemPaintStyle.CaptionGlyph,
				Border = BorderStyles.Default
			};
			_barStatus.ItemLinks.Add(_barItemVolume);
		}

        #endregion

		#region Public Methods

		// ------------------------------------------------------------------
		/// <summary>
		/// Return flag if category effects volumes.
		/// </summary>
		/// <param name="strCategory">Category name.</param>
		/// <returns>Category flag.</returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public bool IsVolumesCategory(string strCategory)
		{
			Settings settings = (Settings)_settings;
			// This is a prefix match, not equality. With a category name of "A", both "A" and "A2"
			// count as volume categories. A null argument throws from StartsWith.
			return strCategory.StartsWith(settings.ObjectCategoryProperties.Name);
		}

		// -------------------------------------------------------------------
		/// <summary>
		/// Get volume wrapper
		/// </summary>
		/// <param name="iIndex">Index</param>
		/// <returns></returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
private Settings.CalculationWrapper GetVolumeWrapper(int iIndex)
		{
			Settings.CalculationWrapper result = null;
			Settings settings = (Settings) _settings;
			// Returns null rather than throwing for any index outside 0..Count-1, so stale or
			// negative engine indexes fall through the callers' null checks. With three
			// calculations, indexes 0, 1 and 2 yield entries, while 3 and -1 yield null.
			if ((iIndex >= 0) && (iIndex < settings.Calculations.Count))
			{
				result = settings.Calculations[iIndex];
			}
			return result;
		}

		// -------------------------------------------------------------------
		/// <summary>
		/// Get volume properties
		/// </summary>
		/// <param name="iId">Nb</param>
		/// <param name="listData">Data List</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public void GetVolumeProperties(int iId, List<Pair<string>> listData)
		{
			try
			{
				//	get volume calculator section
				Settings settings = (Settings) _settings;
				// An out-of-range id adds nothing. A valid id appends exactly one label/value pair
				// to the caller's list.
				if ((iId >= 0) && (settings.Calculations.Count > iId))
				{
					// The volume text uses the invariant culture, so it does not depend on the
					// user's locale, unlike the grid column, which uses the "n0" display format.
					listData.Add(new Pair<string>(Properties.Resources.strVolume,
						settings.Calculations[iId].Volume.ToString((IFormatProvider)CultureInfo.InvariantCulture)));
				}
			}
			catch (Exception exception)
			{
				// The failure is logged and also shown in a dialog. The caller's list keeps
				// whatever was added before the exception.
				LogManager.GetLogger(GetType()).Error(exception.Message, exception);
				TemplateMessageBox.ShowDialog(this, Properties.Resources.strError, exception);
			}
		}

		#endregion

		#region Private Methods

		// -------------------------------------------------------------------
		/// <summary>
		/// Update hulls grid
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
private void UpdateHullsGrid()
		{
			//	still handle?
			if (!IsHandleCreated)
			{
				// Without a window handle the grid is left as it is. Callers such as InitializeUi
				// refresh it later, once the form is live.
				return;
			}

			//	delayed updates
			_bUpdating = true;
			// _bUpdating, set just above, stays true until the finally block. FocusFeature and
			// selection handlers fired by the rebind therefore return early instead of reacting to
			// transient focus changes.
			Settings settings = (Settings) _settings;

			//	remember focused row
			int iFocusedRowIndex = _gvHulls.FocusedRowHandle;
			// Row handles follow the grid's current sort and filter, so the focused row is
			// remembered by its data source index instead. For example, handle 2 may map to list
			// index 5; after the refresh, GetRowHandle(5) finds whichever handle that entry now
			// has.
			if (iFocusedRowIndex >= 0)
			{
				iFocusedRowIndex = _gvHulls.GetDataSourceRowIndex(iFocusedRowIndex);
			}
			// BeginUpdate in the try is always matched by EndUpdate in the finally, so grid
			// painting is never left suspended.
			try
			{
				//	update grid
				_gridHulls.BeginUpdate();

				//	check if wrappers have chanced
				if (!ReferenceEquals(_gridHulls.DataSource, settings.Calculations))
				{
					// The grid is rebound only when a different list instance is present. An
					// unchanged list keeps its binding and relies on RefreshDataSource below to
					// show added, removed or edited entries.
					_gridHulls.DataSource = settings.Calculations;
				}
			}
			catch (Exception exception)
			{
				LogManager.GetLogger(GetType()).Error(exception.Message, exception);
				TemplateMessageBox.ShowDialog(this, Properties.Resources.strError, exception);
			}
			finally
			{
				//	refresh display
				_gridHulls.RefreshDataSource();
				// The refresh and the flag reset sit in finally, so the grid is redrawn and the
				// guard cleared even when the rebind throws. Otherwise _bUpdating would stay set
				// and FocusFeature would keep returning early.
				_bUpdating = false;

				//	focus row
				if (iFocusedRowIndex >= 0)
				{
					iFocusedRowIndex = _gvHulls.GetRowHandle(iFocusedRowIndex);
					// If the remembered entry was removed, GetRowHandle yields a negative handle
					// and the focus stays wherever the grid put it.
					if (iFocusedRowIndex >= 0)
					{
						_gvHulls.FocusedRowHandle = iFocusedRowIndex;
						_gvHulls.MakeRowVisible(iFocusedRowIndex);
					}
				}
				_gridHulls.EndUpdate();
			}
		}

		// -------------------------------------------------------------------
		/// <summary>
		/// Register map layer
		/// </summary>
		/// <param name="bForce">Flag indicating reconstruct</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
private void RegisterMapLayer(bool bForce)
		{
			// Locking on the form serialises layer creation, so two registrations cannot
			// interleave their writes to _prvHulls and the two layer fields.
			lock (this)
			{
				//	still exists?
				if (!_formMap.IsMapReady || (_layerHulls != null))
				{
					// Without bForce, a layer is built only when the map is ready and no hulls
					// layer exists yet. With bForce, as called from OnMapReady, the provider and
					// both layers are always replaced.
					if (!bForce)
					{
						return;
					}
				}

				//	create hulls layer and its provider
				Settings settings = (Settings) _settings;
				// The provider wraps the same Calculations list the grid shows. List edits reach
				// the map after MarkDirty and UpdateMap, which the add, remove, show-all,
				// hide-all, load and validate paths call.
				_prvHulls = new OptimizedGeometryProvider<Settings.CalculationWrapper>(
					settings.Calculations, Caption);
				// The map form returns the label layer as V1 and the vector layer as V2.
				Pair<LabelLayer, VectorLayer> pair = _formMap.CreateVectorLayer(Caption, _prvHulls);
				_layerLabels = pair.V1;
				_layerHulls = pair.V2;
				// Tagging the vector layer with this form lets code that holds the layer reach the
				// owning tool.
				_layerHulls.Tag = this;
				// Labels are taken from the provider column whose name is the caption resource
				// string.
				_layerLabels.LabelColumn = Properties.Resources.strCaption;

				// Hull points are drawn with the tool's large icon as a raster symbol.
				var rasterPointSymbolizer = new RasterPointSymbolizer();
                rasterPointSymbolizer.Symbol = LargeIcon;
                _layerHulls.Style.PointSymbolizer = rasterPointSymbolizer;

                //	update layer
                ApplyLayerStyleToMap();
			}
		}
		
		// -------------------------------------------------------------------
		/// <summary>
		/// Update hulls layer style
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
private void ApplyLayerStyleToMap()
		{
			//	get hulls section
			Settings settings = (Settings)_settings;
			// Each target is null-checked, so this can run before the layer exists, for example
			// after a preferences change. RegisterMapLayer calls it again once the layers are
			// created.
			if (_layerHulls != null)
			{
				// The configured marker size is passed as the layer's meter scale hint.
				_layerHulls.MeterScaleHint = settings.MapMarkerSize;
			}
			if (_layerLabels != null)
			{
				// Label visibility follows the category's LabelsVisible flag, the same flag handed
				// to the engine in OnModelLoaded.
				_layerLabels.Enabled = settings.ObjectCategoryProperties.LabelsVisible;
			}
			if (_formMap != null)
			{
				_formMap.UpdateMap();
			}
		}

		#endregion

		#region Event Handling

		// -------------------------------------------------------------------
		/// <summary>
		/// Called when map is ready
		/// </summary>
		/// <param name="sender">Sender</param>
		/// <param name="e">Event arguments</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
private void OnMapReady(object sender, EventArgs e)
		{
			// Forcing the rebuild gives a map that signals readiness again a fresh layer, even if
			// one was registered before.
			RegisterMapLayer(true);
		}

		// ---------------------------------------------------------------------
		/// <summary>
		/// Regions have changed/ been moved
		/// </summary>
		/// <param name="sender">Sender</param>
		/// <param name="e">Event arguments</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
private void OnRegionsChanged(object sender, EventArgs e)
		{
		}

		// -------------------------------------------------------------------
		/// <summary>
		/// Focus volume feature
		/// </summary>
		/// <param name="iId">Index of hulls</param>
		/// <param name="strContext">A context</param>
		/// <param name="strDataSource">Data source id</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public override void FocusFeature(int iId, string strContext, string strDataSource)
		{
			//	still handle?
			if (!IsHandleCreated)
			{
				// Showing the dock panel creates the handle. The request is then retried through
				// BeginInvoke so it runs after the panel has appeared.
				DockPanel.Show();
				BeginInvoke(new MethodInvoker(delegate { FocusFeature(iId, strContext, strDataSource); }));
				return;
			}
			// The outer catch covers the BeginInvoke path. The inner one covers the work done on
			// the UI thread.
			try
			{
				// Engine callbacks may arrive off the UI thread. Grid and dock access is
				// marshalled there by re-posting this same call.
				if (InvokeRequired)
				{
					BeginInvoke(new MethodInvoker(delegate { FocusFeature(iId, strContext, strDataSource); }));
				}
				else
				{
					try
					{
						//	check updating
						if (_bUpdating)
						{
							// While the grid is being rebound, a focus request would compete with
							// the row restore in UpdateHullsGrid, so the request is dropped rather
							// than queued.
							return;
						}

						//	show window
						if (DockPanel.Visibility != DockVisibility.Visible)
						{
							// An auto-hidden or hidden panel is made visible before activation.
							DockPanel.Visibility = DockVisibility.Visible;
						}
						// Activating the panel brings the tool to the front even when it was
						// already visible behind another tab.
						DockPanel.DockManager.ActivePanel = DockPanel;
						Settings settings = (Settings) _settings;
						// iId is a position in Calculations and is mapped to the grid's row
						// handle, so sorting does not change which hull gets focus. An entry
						// hidden by the find filter gives a negative handle, and nothing is
						// focused.
						if (settings.Calculations.Count > iId)
						{
							int iFocusedRowIndex = _gvHulls.GetRowHandle(iId);
							if (iFocusedRowIndex >= 0)
							{
								// Setting the focused row fires OnHullsGridFocusedRowChanged,
								// which then selects the hull in the engine.
								_gvHulls.FocusedRowHandle = iFocusedRowIndex;
								_gvHulls.MakeRowVisible(iFocusedRowIndex);
							}
						}
					}
					catch (Exception exception)
					{
						LogManager.GetLogger(GetType()).Error(exception.Message, exception);
						TemplateMessageBox.ShowDialog(this, Properties.Resources.strError, exception);
					}
				}
			}
			catch (Exception exception)
			{
				LogManager.GetLogger(GetType()).Error(exception.Message, exception);
				TemplateMessageBox.ShowDialog(this, Properties.Resources.strError, exception);
			}
		}

		// -------------------------------------------------------------------
		/// <summary>
		/// Request feature-specific context menu for a hull
		/// </summary>
		/// <param name="iId">Id</param>
		/// <param name="strContext">A context</param>
		/// <param name="strDataSource">Data source id</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public override void RequestFeatureContextMenu(int iId, string strContext, string strDataSource)
		{
			//	still handle?
			if (!IsHandleCreated)
			{
				// The panel is shown and immediately hidden inside a DockManager update. This
				// creates the handle without leaving the panel on screen, and only then can
				// BeginInvoke post the retry.
				try
				{
					DockPanel.DockManager.BeginUpdate();
					DockPanel.Show();
					DockPanel.HideImmediately();
					DockPanel.DockManager.EndUpdate();
					BeginInvoke(new MethodInvoker(delegate
						{ RequestFeatureContextMenu(iId, strContext, strDataSource); }));
				}
				catch (Exception exception)
				{
					// This path only logs failures and shows no dialog.
					LogManager.GetLogger(GetType()).Error(exception.Message, exception);
				}
			}
			else
			{
				if (InvokeRequired)
				{
					// The popup must be shown from the UI thread, so the call is re-posted there
					// and this invocation returns.
					BeginInvoke(new MethodInvoker(delegate
						{ RequestFeatureContextMenu(iId, strContext, strDataSource); }));
					return;
				}
				try
				{
					// An unknown index yields null, and no menu appears.
					Settings.CalculationWrapper calculation = GetVolumeWrapper(iId);
					if (calculation != null)
					{
						//	show popuop menu
						_barLblMenuName.Tag = calculation;
						// The chosen entry reaches the menu handlers through the label's Tag.
						// OnHullMenuBeforePopup and the visible, remove and navigate handlers all
						// read it from there.
						_pmHull.ShowPopup(Cursor.Position);
					}
				}
				catch (Exception exception)
				{
					LogManager.GetLogger(GetType()).Error(exception.Message, exception);
					TemplateMessageBox.ShowDialog(this, Properties.Resources.strError, exception);
				}
			}
		}

		// -------------------------------------------------------------------
		/// <summary>
		/// Called when model has been loaded
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
protected override void OnModelLoaded()
		{
			//	update all settings
			try
			{
				//	get section
				Settings settings = (Settings) _settings;

				//	get/ update section
				AlvoZoNET.ObjectContextMenuRequested += OnObjectContextMenuRequested;
				// The engine receives the category name and 1 or 0 for label visibility, in the
				// same integer-flag style as its other setters.
				AlvoZoNET.SetObjectCategoryProperties(settings.ObjectCategoryProperties.Name,
					settings.ObjectCategoryProperties.LabelsVisible ? 1 : 0);

				//	load hulls
				if (!TemplateToolControl.Project.IsDefault)
				{
					// Wrappers whose hulls cannot be recreated are collected here and removed
					// after the loop, because the loop is enumerating the same Calculations list.
					IList<Settings.CalculationWrapper> listDiscard = new List<Settings.CalculationWrapper>();
					// Hull files are resolved from the project file's folder plus the configured
					// DataPath. SaveContext cleans this same folder and OnHullsAddBtnClick writes
					// to it.
					string strPath = Path.Combine(Path.GetDirectoryName(TemplateToolControl.Project.Filename),
						settings.DataPath);
					foreach (Settings.CalculationWrapper calc in ((Settings) _settings).Calculations)
					{
						//	hull file exists?
						string strFilename = Path.Combine(strPath, calc.HullFilename);
						// A missing file or a negative index from CreateHullObject both drop the
						// wrapper from the project. The file-cleanup pass in SaveContext then
						// treats any leftover file as unregistered.
						if (File.Exists(strFilename))
						{
							int iIndex = AlvoZoNET.CreateHullObject(settings.ObjectCategoryProperties.Name, strFilename);
							if (iIndex >= 0)
							{
								//	apply settings
								AlvoZoNET.SetObjectVisible(iIndex, 
									settings.ObjectCategoryProperties.Name, calc.Visible ? 1 : 0);
								// The visibility, caption and colour stored in the wrapper are
								// reapplied to the newly created engine object.
								AlvoZoNET.SetObjectCaption(iIndex, 
									settings.ObjectCategoryProperties.Name, calc.Caption);
								AlvoZoNET.SetObjectColor(iIndex, 
									settings.ObjectCategoryProperties.Name,
                                    calc.ColorRed, calc.ColorGreen, calc.ColorBlue, calc.ColorAlpha);
                                
								//	get hull position
								double dX = AlvoZoNET.GetObjectPositionX(iIndex, 
									settings.ObjectCategoryProperties.Name);
								double dY = AlvoZoNET.GetObjectPositionY(iIndex, 
									settings.ObjectCategoryProperties.Name);
								double dZ = AlvoZoNET.GetObjectPositionZ(iIndex, 
									settings.ObjectCategoryProperties.Name);
								// The position the engine reports for the object becomes the
								// wrapper's map geometry. It is used for map drawing, for the
								// selection highlight and for navigation.
								calc.Geometry = new Point(dX, dY, dZ);
							}
							else
							{
								listDiscard.Add(calc);
							}
						}
						else
						{
							listDiscard.Add(calc);
						}
					}
					// Removal happens only after the loop, so every wrapper was visited once
					// before the list shrinks.
					if (listDiscard.Count > 0)
					{
						foreach (Settings.CalculationWrapper wrapper in listDiscard)
						{
							((Settings) _settings).Calculations.Remove(wrapper);
						}
					}

					//	mark map dirty & update it
					if (_prvHulls != null)
					{
						// MarkDirty tells the provider the list has changed before the map
						// redraws. The provider is still null if the layer has not been
						// registered, and RegisterMapLayer then builds it from the current list.
						_prvHulls.MarkDirty();
					}
					if (_formMap != null)
					{
						_formMap.UpdateMap();
					}
				}
			}
			catch (Exception exception)
			{
				// Load errors are only logged, and execution breaks when a debugger is attached,
				// so a failed hull restore never shows a dialog here.
				LogManager.GetLogger(GetType()).Error(exception.Message, exception);
				// ReSharper disable once LocalizableElement
				if (Debugger.IsAttached)
				{
					Debugger.Break();
				}
			}
			finally
			{
				// The base handler runs in finally, so the base class always sees the load even
				// when hull restoration fails.
				base.OnModelLoaded();
			}
		}

		// -------------------------------------------------------------------
		/// <summary>
		/// Called when model is closed
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
protected override void OnModelClosed()
		{
			//	update all settings
			try
			{
				// Removes the handler added in OnModelLoaded, so loading another model does not
				// attach it twice.
				AlvoZoNET.ObjectContextMenuRequested -= OnObjectContextMenuRequested;
			}
			catch (Exception exception)
			{
				LogManager.GetLogger(GetType()).Error(exception.Message, exception);
				// ReSharper disable once LocalizableElement
				if (Debugger.IsAttached)
				{
					Debugger.Break();
				}
			}
		}

		// -------------------------------------------------------------------
		/// <summary>
		/// Initialize UI content
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
protected override void InitializeUi()
		{
			try
			{
				// The engine reports a loaded model as 1. With any other value nothing here is
				// enabled.
				if (AlvoZoNET.IsModelLoaded() == 1)
				{
					//	enable forms & controls
					Enabled = true;
					// The content panel is enabled only when the engine reports both feature 5 and
					// feature 6. Otherwise the form is enabled but its grid and toolbar stay
					// disabled and the status item keeps the locked glyph.
					bool bEnabled = (AlvoZoNET.HasFeature(5) > 0) && (AlvoZoNET.HasFeature(6) > 0);
					_pnlContent.Enabled = bEnabled;
					// Remove starts disabled. OnHullsGridFocusedRowChanged enables it once a data
					// row has focus.
					_barBtnHullsRemove.Enabled = false;
					// ObjectSelected is subscribed only on this path and unsubscribed in ResetUi.
					// The two calls must stay paired, or the handler would run more than once per
					// event.
					if (bEnabled)
					{
						//	register events
						AlvoZoNET.ObjectSelected += OnObjectSelected;

						//	update grid
						UpdateHullsGrid();
						_barItemVolume.Glyph = Properties.Resources.imgLockOpen16;
						_barItemVolume.Hint = Properties.Resources.strFeatureUnlocked;
					}
				}
			}
			catch (Exception exception)
			{
				LogManager.GetLogger(GetType()).Error(exception.Message, exception);
				TemplateMessageBox.ShowDialog(this, Properties.Resources.strError, exception);
			}
		}

		// -------------------------------------------------------------------
		/// <summary>
		/// Reset UI content
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
protected override void ResetUi()
		{
			// Unsubscribing a handler that was never added is allowed for events, so ResetUi can
			// run even when InitializeUi took the disabled path.
			try
			{
				//	unregister events
				AlvoZoNET.ObjectSelected -= OnObjectSelected;

				//	and disable forms & controls
				_barBtnHullsRemove.Enabled = false;
			}
			catch (Exception exception)
			{
				LogManager.GetLogger(GetType()).Error(exception.Message, exception);
				TemplateMessageBox.ShowDialog(this, Properties.Resources.strError, exception);
			}
			finally
			{
				// The locked glyph and hint are restored in finally, whether or not unsubscribing
				// succeeded.
				_barItemVolume.Glyph = Properties.Resources.imgLock16;
				_barItemVolume.Hint = Properties.Resources.strFeatureLocked;
			}
		}

		// -------------------------------------------------------------------
		/// <summary>
		/// Called when user clicks on the preferences barbutton
		/// </summary>
		/// <param name="sender">Sender</param>
		/// <param name="e">Event parameters</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
protected override void OnPreferencesBtnClick(object sender, ItemClickEventArgs e)
		{
			VolumeCalculatorToolPropertiesForm form = new VolumeCalculatorToolPropertiesForm((Settings)_settings);
			// Dirty can only be raised here, never cleared, so cancelling the dialog keeps any
			// earlier unsaved state.
			Dirty |= (form.ShowDialog(this) == DialogResult.OK);
			// The layer style is reapplied from the settings whatever the dialog result.
			ApplyLayerStyleToMap();
		}

		// -------------------------------------------------------------------
		/// <summary>
		/// Save content
		/// </summary>
		/// <param name="strDirectory">Directory</param>
		/// <param name="bAutoSave">Flag indicating auto-save</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public override void SaveContext(string strDirectory, bool bAutoSave)
		{
			// The base save runs first and outside the try, so its exceptions propagate to the
			// caller instead of being shown here.
			base.SaveContext(strDirectory, bAutoSave);
			try
			{
				//	remove additional hull files
				Settings settings = (Settings) _settings;
				// Auto-save runs only the base save. File cleanup and clearing Dirty happen only
				// on a manual save.
				if (!bAutoSave)
				{
					if (TemplateToolControl.Project.IsDefault)
					{
						// A default project has no folder to hold hull files, so its calculations
						// are dropped on save.
						settings.Calculations.Clear();
					}
					else
					{
						//	ensure hulls path
						string strPath = Path.Combine(Path.GetDirectoryName(TemplateToolControl.Project.Filename), 
							settings.DataPath);
						// The folder is created if needed so the GetFiles call below has a
						// directory to list on a newly saved project.
						if (!Directory.Exists(strPath))
						{
							Directory.CreateDirectory(strPath);
						}

						//	get all files
						string[] files = Directory.GetFiles(strPath);
						foreach (string strFilename in files)
						{
							//	check whether the file is registered
							bool bDelete = true;
							// A file is kept only if some calculation's HullFilename, reduced to
							// its file name and joined to the data folder, matches it. For
							// example, with files a and b in the folder and one calculation naming
							// a, b is deleted. Files left behind by a failed add are removed the
							// same way.
							foreach (Settings.CalculationWrapper calculation in settings.Calculations)
							{
								if (!string.IsNullOrEmpty(calculation.HullFilename))
								{
									string strHullFilename = Path.Combine(Path.Combine(
										Path.GetDirectoryName(TemplateToolControl.Project.Filename), 
											settings.DataPath), 
										Path.GetFileName(calculation.HullFilename));
									// Both full paths are lower-cased, so a name that differs only
									// in letter case still counts as registered.
									if (strFilename.ToLower() == strHullFilename.ToLower())
									{
										bDelete = false;
										break;
									}
								}
							}
							if (bDelete)
							{
								//	remove additional/ unused file
								try
								{
									// A file that cannot be deleted is skipped, and the remaining
									// files are still checked.
									File.Delete(strFilename);
								}
								catch (Exception)
								{
									//	ignored
									// ReSharper disable once LocalizableElement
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
			catch (Exception e)
			{
				// An error here stops the cleanup for the remaining files, but the base save has
				// already completed.
				LogManager.GetLogger(GetType()).Error(e.Message, e);
				TemplateMessageBox.ShowDialog(this, Properties.Resources.strError, e);
			}
			finally
			{
				if (!bAutoSave)
				{
					// Dirty is cleared in finally, so a manual save clears it even when the
					// cleanup above failed. Auto-save leaves it as it was.
					Dirty = false;
				}
			}
		}
		
		// -------------------------------------------------------------------
		/// <summary>
		/// Called when object context menu is requested
		/// </summary>
		/// <param name="iType">Type of context menu</param>
		/// <param name="strId">Id</param>
		/// <param name="iLayer">Layer</param>
		/// <param name="strCategory">Category name</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
private void OnObjectContextMenuRequested(int iType, string strId, int iLayer, string strCategory)
		{
			//	still handle?
			if ((iType != 2) || (strCategory != ((Settings) _settings).ObjectCategoryProperties.Name))
			{
				// Only requests of type 2 for this tool's category are handled. Every other
				// request returns immediately.
				return;
			}
			if (!IsHandleCreated)
			{
				// This uses the same handle bootstrap as RequestFeatureContextMenu: show and hide
				// the panel inside a DockManager update so that BeginInvoke can post the retry.
				try
				{
					DockPanel.DockManager.BeginUpdate();
					DockPanel.Show();
					DockPanel.HideImmediately();
					DockPanel.DockManager.EndUpdate();
					BeginInvoke(new MethodInvoker(delegate
						{ OnObjectContextMenuRequested(iType, strId, iLayer, strCategory); }));
				}
				catch (Exception exception)
				{
					LogManager.GetLogger(GetType()).Error(exception.Message, exception);
				}
			}
			else
			{
				if (InvokeRequired)
				{
					BeginInvoke(new MethodInvoker(delegate
						{ OnObjectContextMenuRequested(iType, strId, iLayer, strCategory); }));
					return;
				}
				try
				{
					// The engine's string id is parsed with the invariant culture. A non-numeric
					// id throws, which the catch logs and reports, while an out-of-range number
					// just yields no menu.
					Settings.CalculationWrapper calculation = GetVolumeWrapper(Convert.ToInt32(strId, CultureInfo.InvariantCulture));
					if (calculation != null)
					{
						//	show popup menu
						_barLblMenuName.Tag = calculation;
						_pmHull.ShowPopup(Cursor.Position);
					}
				}
				catch (Exception exception)
				{
					LogManager.GetLogger(GetType()).Error(exception.Message, exception);
					TemplateMessageBox.ShowDialog(this, Properties.Resources.strError, exception);
				}
			}
		}

		// -------------------------------------------------------------------
		/// <summary>
		/// Called when an object has been selected or deselected
		/// </summary>
		/// <param name="iIndex">Object nb</param>
		/// <param name="strCategory">Category</param>
		/// <param name="bSelected">Selected flag</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
private void OnObjectSelected(int iIndex, string strCategory, int bSelected)
		{
			//	proceed in main thread
			OnObjectSelected(iIndex, strCategory, bSelected, false);
		}

		// -------------------------------------------------------------------
		/// <summary>
		/// Called when an object has been selected or deselected
		/// </summary>
		/// <param name="iIndex">Object nb</param>
		/// <param name="strCategory">Category</param>
		/// <param name="bSelected">Selected flag</param>
		/// <param name="bReentrant">Reentrancy flag</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
private void OnObjectSelected(int iIndex, string strCategory, int bSelected, bool bReentrant)
		{
			//	still handle?
			Settings settings = (Settings) _settings;
			// Selection events for other categories return before the map is touched.
			if (strCategory != settings.ObjectCategoryProperties.Name)
			{
				return;
			}
			
			//	update map
			if ((_formMap != null) && (!bReentrant))
			{
				// The map selection key joins the index and the category with a fixed separator.
				// The deselect branch builds the same key, so it removes exactly the entry the
				// select branch added; for example, index 3 in category A gives "3§§§A" both
				// times.
				Settings.CalculationWrapper calculation = GetVolumeWrapper(iIndex);
				if (calculation != null)
				{
					// Any positive bSelected counts as selected. Zero or a negative value removes
					// the highlight.
					if (bSelected > 0)
					{
						_formMap.AddSelection(iIndex + "§§§" + strCategory, calculation.Geometry);
					}
					else
					{
						_formMap.RemoveSelection(iIndex + "§§§" + strCategory);
					}
				}
			}

			//	still handle?
			if (!IsHandleCreated || _bUpdating)
			{
				return;
			}
			// Off the UI thread, the event is re-posted with bReentrant set, so the map selection
			// above is not applied a second time when it runs on the UI thread.
			if (InvokeRequired)
			{
				BeginInvoke(new MethodInvoker(delegate { OnObjectSelected(iIndex, strCategory, bSelected, true); }));
			}
		}

		// -------------------------------------------------------------------
		/// <summary>
		/// Called before hull menu popup is shown
		/// </summary>
		/// <param name="sender">Sender</param>
		/// <param name="e">Event arguments</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
private void OnHullMenuBeforePopup(object sender, CancelEventArgs e)
		{
			try
			{
				//	get info
				Settings.CalculationWrapper calculation = (Settings.CalculationWrapper) _barLblMenuName.Tag;
				// The Tag must have been set by whichever path opened the menu. If it is null or
				// not a wrapper, the exception is logged and shown, and the label keeps its
				// previous caption.
				_barLblMenuName.Caption = calculation.Caption;

				//	set forms/ controls
				_barBtnMenuVisible.Down = calculation.Visible;
			}
			catch (Exception exception)
			{
				LogManager.GetLogger(GetType()).Error(exception.Message, exception);
				TemplateMessageBox.ShowDialog(this, Properties.Resources.strError, exception);
			}
		}

		// -------------------------------------------------------------------
		/// <summary>
		/// Called when user clicks on hull navigate context menu button
		/// </summary>
		/// <param name="sender">Sender</param>
		/// <param name="e">Event arguments</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
private void OnHullNavigateBtnClick(object sender, ItemClickEventArgs e)
		{
			try
			{
				//	get info
				Settings.CalculationWrapper calculation = 
					(Settings.CalculationWrapper)_barLblMenuName.Tag;
				// A wrapper whose geometry was never set from the engine has no point to read, and
				// it ends in the catch below.
				IPoint point = (IPoint)calculation.Geometry;

                //	navigate
                if ((object)point == Point.Empty)
                {
                    return;
                }
                // Navigation uses the position captured from the engine when the hull object was
                // created or reloaded.
                AlvoZoNET.NavigateToPosition(
					point.X, point.Y, point.Z, 3000);

			}
			catch (Exception exception)
			{
				LogManager.GetLogger(GetType()).Error(exception.Message, exception);
				TemplateMessageBox.ShowDialog(this, Properties.Resources.strError, exception);
			}
		}
        
		// -------------------------------------------------------------------
		/// <summary>
		/// Called when user clicks on hull remove context menu button
		/// </summary>
		/// <param name="sender">Sender</param>
		/// <param name="e">Event arguments</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
private void OnHullRemoveBtnClick(object sender, ItemClickEventArgs e)
		{
			//	check licence
			if (!Program.LicenseClient.CheckLicenseStatus(true))
			{
				return;
			}

			//	check data
			if (_gvHulls.FocusedRowHandle == int.MinValue)
			{
				return;
			}
			try
			{
				//	ask for confirmation
				Settings settings = (Settings) _settings;
				// This removes the entry the context menu was opened for, taken from the label's
				// Tag, not the grid's focused row. The focused-row check above only requires the
				// grid to have a valid focus.
				Settings.CalculationWrapper calculation = (Settings.CalculationWrapper)_barLblMenuName.Tag;
				DialogResult? result = TemplateMessageBox.ShowDialog(this, Properties.Resources.strDeleteObjectTitle,
					Properties.Resources.strDeleteObjectQuestion, SystemIcons.Question, MessageBoxButtons.YesNo);
				if (result == DialogResult.Yes)
				{
					//	delete hull for visualization
					int iIndex = settings.Calculations.IndexOf(calculation);
					// The engine object is removed by the entry's list position before the entry
					// leaves the list, so IndexOf still finds it. Removing the second of three
					// entries passes index 1, and the former third entry then sits at list
					// position 1.
					AlvoZoNET.RemoveObject(iIndex, settings.ObjectCategoryProperties.Name);
					settings.Calculations.Remove(calculation);
					AlvoZoNET.RequestRender();

					//	update
					UpdateHullsGrid();

					//	mark map dirty & update it
					if (_prvHulls != null)
					{
						_prvHulls.MarkDirty();
					}
					if (_formMap != null)
					{
						_formMap.UpdateMap();
					}
					// Dirty is set only after a confirmed removal. Answering No leaves the project
					// unchanged.
					Dirty = true;
				}
			}
			catch (Exception exception)
			{
				LogManager.GetLogger(GetType()).Error(exception.Message, exception);
				TemplateMessageBox.ShowDialog(this, Properties.Resources.strError, exception);
			}
		}

		// -------------------------------------------------------------------
		/// <summary>
		/// Called when user clicks on hull visible context menu button
		/// </summary>
		/// <param name="sender">Sender</param>
		/// <param name="e">Event arguments</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
private void OnHullVisibleBtnClick(object sender, ItemClickEventArgs e)
		{
			try
			{
				//	find hull
				Settings settings = (Settings) _settings;
				Settings.CalculationWrapper calculation = (Settings.CalculationWrapper)_barLblMenuName.Tag;
				// IndexOf supplies the engine index for the Tag's entry. The wrapper's flag is
				// flipped first, and the new state is then sent as 1 or 0.
				int iIndex = settings.Calculations.IndexOf(calculation);

				//	update visual
				calculation.Visible = !calculation.Visible;
				AlvoZoNET.SetObjectVisible(iIndex,
					settings.ObjectCategoryProperties.Name, calculation.Visible ? 1 : 0);
				AlvoZoNET.RequestRender();

				//	update hull
				UpdateHullsGrid();

				//	mark map dirty & update it
				if (_formMap != null)
				{
					// Unlike add and remove, a visibility change redraws the map without marking
					// the provider dirty.
					_formMap.UpdateMap();
				}
				Dirty = true;
			}
			catch (Exception exception)
			{
				LogManager.GetLogger(GetType()).Error(exception.Message, exception);
				TemplateMessageBox.ShowDialog(this, Properties.Resources.strError, exception);
			}
		}

		// -------------------------------------------------------------------
		/// <summary>
		/// Called when user clicks on visibility check edit
		/// </summary>
		/// <param name="sender">Sender</param>
		/// <param name="e">Event arguments</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
private void OnVisibilityEditValueChanged(object sender, EventArgs e)
		{
			//	update grid to persist changes
			_gvHulls.CloseEditor();
			// Committing the editor and the current row at once pushes the check-box change into
			// the wrapper immediately, so the ValidateRow handler forwards it to the engine.
			_gvHulls.UpdateCurrentRow();
		}

		// -------------------------------------------------------------------
		/// <summary>
		/// Called when user toggles the find panel
		/// </summary>
		/// <param name="sender">Sender</param>
		/// <param name="e">Event arguments</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
private void OnHullsFindBtnClick(object sender, ItemClickEventArgs e)
		{
			// The button toggles the grid's find panel. OnHullsGridLayout keeps the button's
			// pressed state in step when the panel opens or closes another way.
			if (!_gvHulls.IsFindPanelVisible)
			{
				_gvHulls.ShowFindPanel();
			}
			else
			{
				_gvHulls.HideFindPanel();
			}
		}

		// -------------------------------------------------------------------
		/// <summary>
		/// Called when user clicks on model hulls add button
		/// </summary>
		/// <param name="sender">Sender</param>
		/// <param name="e">Event parameters</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
private void OnHullsAddBtnClick(object sender, ItemClickEventArgs e)
		{
			//	check licence
			if (!Program.LicenseClient.CheckLicenseStatus(true))
			{
				// The license check gates every change to the hull list. A failed check returns
				// with nothing changed.
				return;
			}

			//	need a project file to hold hulls
			if (TemplateToolControl.Project.IsDefault)
			{
				// Adding requires a saved project, because hull files are stored in a folder
				// beside the project file.
				TemplateMessageBox.ShowDialog(this,
					Properties.Resources.strWarning, Properties.Resources.strProjectSaveRequired,
					SystemIcons.Warning, MessageBoxButtons.OK);
				return;
			}
			try
			{
				//	show volume calculator dialog
				Settings settings = (Settings) _settings;
				// The dialog works from the regions held by the regions form. On OK it supplies
				// the hull volume and a temporary hull file.
				NewCalculationForm form = new NewCalculationForm(_formRegions.Regions);
				if (form.ShowDialog(this) == DialogResult.OK)
				{
					//	add calculation
					Settings.CalculationWrapper calculation = new Settings.CalculationWrapper();
					calculation.Visible = true;
					calculation.Volume = form.HullVolume;
					// The stored name is the MD5 hash text of the current date-and-time string, so
					// hulls added at different times get different file names.
					calculation.HullFilename = 
						CoreTools.GetMD5HashAsString(DateTime.Now.ToString());

					//	copy file to path (as it will be later deleted by group calculation dialog)
					string strPath = Path.Combine(Path.GetDirectoryName(TemplateToolControl.Project.Filename), 
						settings.DataPath);
					if (!Directory.Exists(strPath))
					{
						Directory.CreateDirectory(strPath);
					}
					string strFilename = Path.Combine(strPath, calculation.HullFilename);
					// File.Copy without overwrite throws if the target already exists, and the
					// catch then reports it before any entry is added to the list.
					File.Copy(form.HullBufferFilename, strFilename);
					// The wrapper is appended before the engine object is created, so its list
					// position matches the index used for it from then on. If creation fails, the
					// wrapper is removed again, and the copied file stays until the next manual
					// save deletes it as unregistered.
					settings.Calculations.Add(calculation);
					int iIndex = AlvoZoNET.CreateHullObject(settings.ObjectCategoryProperties.Name, strFilename);
					if (iIndex < 0)
					{
						settings.Calculations.Remove(calculation);
						return;
					}
					AlvoZoNET.SetObjectCaption(iIndex, 
						settings.ObjectCategoryProperties.Name, calculation.Caption);
					AlvoZoNET.SetObjectColor(iIndex, 
						settings.ObjectCategoryProperties.Name,
                        calculation.ColorRed, calculation.ColorGreen, calculation.ColorBlue, calculation.ColorAlpha);

					//	get orientation
					double dX = AlvoZoNET.GetObjectPositionX(iIndex, 
						settings.ObjectCategoryProperties.Name);
					double dY = AlvoZoNET.GetObjectPositionY(iIndex, 
						settings.ObjectCategoryProperties.Name);
					double dZ = AlvoZoNET.GetObjectPositionZ(iIndex, 
						settings.ObjectCategoryProperties.Name);
					// The position the engine reports becomes the wrapper's map point, as on model
					// load.
					calculation.Geometry = new Point(dX, dY, dZ);

					//	update
					UpdateHullsGrid();

					//	mark map dirty & update it
					if (_prvHulls != null)
					{
						_prvHulls.MarkDirty();
					}
					if (_formMap != null)
					{
						_formMap.UpdateMap();
					}
					AlvoZoNET.RequestRender();
					// The new file survives the next manual save because this wrapper now names
					// it.
					Dirty = true;
				}
			}
			catch (Exception exception)
			{
				LogManager.GetLogger(GetType()).Error(exception.Message, exception);
				TemplateMessageBox.ShowDialog(this, Properties.Resources.strError, exception);
			}
		}

		// -------------------------------------------------------------------
		/// <summary>
		/// Called when user clicks on the model hull remove button
		/// </summary>
		/// <param name="sender">Sender</param>
		/// <param name="e">Event arguments</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
private void OnHullsRemoveBtnClick(object sender, ItemClickEventArgs e)
		{
			//	check licence
			if (!Program.LicenseClient.CheckLicenseStatus(true))
			{
				return;
			}

			//	check data
			if (_gvHulls.FocusedRowHandle == int.MinValue)
			{
				return;
			}
			try
			{
				//	ask for confirmation
				Settings settings = (Settings)_settings;
				DialogResult? result = TemplateMessageBox.ShowDialog(this, 
					Properties.Resources.strDeleteObjectTitle, 
					Properties.Resources.strDeleteObjectQuestion, SystemIcons.Question, MessageBoxButtons.YesNo);
				if (result == DialogResult.Yes)
				{
					//	delete volume calculator for visualization
					Settings.CalculationWrapper calculation =
						(Settings.CalculationWrapper)_gvHulls.GetRow(_gvHulls.FocusedRowHandle);
					// Unlike the context-menu remove, this takes the entry from the focused grid
					// row and finds its list position with IndexOf.
					int iIndex = settings.Calculations.IndexOf(calculation);
					AlvoZoNET.RemoveObject(iIndex, settings.ObjectCategoryProperties.Name);
					settings.Calculations.Remove(calculation);
					AlvoZoNET.RequestRender();

					//	update
					UpdateHullsGrid();

					//	mark map dirty & update it
					if (_prvHulls != null)
					{
						_prvHulls.MarkDirty();
					}
					if (_formMap != null)
					{
						_formMap.UpdateMap();
					}
					Dirty = true;
				}
			}
			catch (Exception exception)
			{
				LogManager.GetLogger(GetType()).Error(exception.Message, exception);
				TemplateMessageBox.ShowDialog(this, Properties.Resources.strError, exception);
			}
		}

		// -------------------------------------------------------------------
		/// <summary>
		/// Called when user clicks on the model hulls show all button
		/// </summary>
		/// <param name="sender">Sender</param>
		/// <param name="e">Event parameters</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
private void OnHullsShowAllBtnClick(object sender, ItemClickEventArgs e)
		{
			try
			{
				//	iterate visualizations
				Settings settings = (Settings)_settings;
				try
				{
					// The engine index is counted alongside the enumeration, so list entry n
					// drives engine object n.
					int iIndex = 0;
					foreach (Settings.CalculationWrapper calculation in settings.Calculations)
					{
						calculation.Visible = true;
						AlvoZoNET.SetObjectVisible(iIndex,
							settings.ObjectCategoryProperties.Name, 1);
						iIndex++;
					}
				}
				catch (Exception)
				{
					//	ignored
					// ReSharper disable once LocalizableElement
					if (Debugger.IsAttached)
					{
						Debugger.Break();
					}
				}
				// An engine failure partway through is swallowed by the inner catch. Entries
				// already changed keep their new state, and the render, grid and map updates below
				// still run.
				AlvoZoNET.RequestRender();

				//	update
				UpdateHullsGrid();

				//	mark map dirty & update it
				if (_prvHulls != null)
				{
					_prvHulls.MarkDirty();
				}
				if (_formMap != null)
				{
					_formMap.UpdateMap();
				}
				Dirty = true;
			}
			catch (Exception exception)
			{
				LogManager.GetLogger(GetType()).Error(exception.Message, exception);
				TemplateMessageBox.ShowDialog(this, Properties.Resources.strError, exception);
			}
		}

		// -------------------------------------------------------------------
		/// <summary>
		/// Called when user clicks on the model hulls hide all button
		/// </summary>
		/// <param name="sender">Sender</param>
		/// <param name="e">Event parameters</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
private void OnHullsHideAllBtnClick(object sender, ItemClickEventArgs e)
		{
			try
			{
				//	iterate visualizations
				Settings settings = (Settings)_settings;
				try
				{
					// This pairs the counter with the enumeration in the same way as show-all,
					// sending 0 for every entry.
					int iIndex = 0;
					foreach (Settings.CalculationWrapper calculation in settings.Calculations)
					{
						calculation.Visible = false;
						AlvoZoNET.SetObjectVisible(iIndex, 
							settings.ObjectCategoryProperties.Name, 0);
						iIndex++;
					}
				}
				catch (Exception)
				{
					//	ignored
					// ReSharper disable once LocalizableElement
					if (Debugger.IsAttached)
					{
						Debugger.Break();
					}
				}
				AlvoZoNET.RequestRender();

				//	update
				UpdateHullsGrid();

				//	mark map dirty & update it
				if (_prvHulls != null)
				{
					_prvHulls.MarkDirty();
				}
				if (_formMap != null)
				{
					_formMap.UpdateMap();
				}
				Dirty = true;
			}
			catch (Exception exception)
			{
				LogManager.GetLogger(GetType()).Error(exception.Message, exception);
				TemplateMessageBox.ShowDialog(this, Properties.Resources.strError, exception);
			}
		}

		// -------------------------------------------------------------------
		/// <summary>
		/// Called when grid row is clicked
		/// </summary>
		/// <param name="sender">Sender</param>
		/// <param name="e">Event arguments</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
private void OnHullsGridRowCellClick(object sender, RowCellClickEventArgs e)
		{
			try
			{
				//	still handle?
				if (e.RowHandle < 0)
				{
					// Negative row handles are not data rows, so clicks on them are ignored.
					return;
				}
				if (e.Button == MouseButtons.Left)
				{
					//	check for column
					if (e.Column == _colVisible)
					{
						//	get data
						Settings.CalculationWrapper calculation = 
							(Settings.CalculationWrapper)_gvHulls.GetRow(e.RowHandle);
						// A left click on the visible column toggles the flag directly, and
						// e.Handled marks the click as consumed by this handler. Any other column
						// falls through to the grid's normal editing.
						calculation.Visible = !calculation.Visible;
						_gvHulls.RefreshRow(e.RowHandle);

						//	update data & visualization
						Settings settings = (Settings)_settings;
						int iIndex = settings.Calculations.IndexOf(calculation);
						// If the row is not found in Calculations, only the wrapper changes and
						// the engine is not told. Dirty is set either way.
						if (iIndex >= 0)
						{
							AlvoZoNET.SetObjectVisible(iIndex,
								settings.ObjectCategoryProperties.Name, calculation.Visible ? 1 : 0);
							AlvoZoNET.RequestRender();
						}
						Dirty = true;

						//	mark map dirty & update it
						if (_formMap != null)
						{
							_formMap.UpdateMap();
						}
						e.Handled = true;
					}
				}
				else if (e.Button == MouseButtons.Right)
				{
					//	show popup menu
					Settings.CalculationWrapper calculation =
						(Settings.CalculationWrapper)_gvHulls.GetRow(e.RowHandle);
					// A right click on a row opens the same hull menu as an engine context-menu
					// request, passing the entry through the label's Tag.
					_barLblMenuName.Tag = calculation;
					_pmHull.ShowPopup(Cursor.Position);
					e.Handled = true;
				}
			}
			catch (Exception exception)
			{
				LogManager.GetLogger(GetType()).Error(exception.Message, exception);
				TemplateMessageBox.ShowDialog(this, Properties.Resources.strError, exception);
			}
		}

		// -------------------------------------------------------------------
		/// <summary>
		/// Called when focused row has changed
		/// </summary>
		/// <param name="sender">Sender</param>
		/// <param name="e">Event arguments</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
private void OnHullsGridFocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
		{
			//	enable forms and controls
			_barBtnHullsRemove.Enabled = (_gvHulls.FocusedRowHandle >= 0);

			//	update selection
			try
			{
				int iFocusedRowIndex = _gvHulls.FocusedRowHandle;
				if (iFocusedRowIndex >= 0)
				{
					Settings.CalculationWrapper calculation =
						(Settings.CalculationWrapper)_gvHulls.GetRow(iFocusedRowIndex);
					if (calculation != null)
					{
						string strCategory = ((Settings) _settings).ObjectCategoryProperties.Name;
						// The guard is raised around the engine call, so selection feedback
						// arriving during it is not treated as new input. If the engine already
						// reports the object as selected (1), no call or render is made.
						if (!_bUpdating)
						{
							//	update volume calculator selection
							_bUpdating = true;
							// The engine index is the data source index of the newly focused row,
							// not its row handle, so grid sorting does not change which object is
							// selected.
							int iIndex = _gvHulls.GetDataSourceRowIndex(e.FocusedRowHandle);
							int nSelected = AlvoZoNET.IsObjectSelected(iIndex, strCategory);
							if (nSelected != 1)
							{
								AlvoZoNET.SetObjectSelected(iIndex, strCategory, 1);
								AlvoZoNET.RequestRender();
							}
							_bUpdating = false;
						}
					}
				}
			}
			catch (Exception exception)
			{
				LogManager.GetLogger(GetType()).Error(exception.Message, exception);
				TemplateMessageBox.ShowDialog(this, Properties.Resources.strError, exception);
			}
		}

		// -------------------------------------------------------------------
		/// <summary>
		/// Called when calculation wrapper needs saving and loading
		/// </summary>
		/// <param name="sender">unused</param>
		/// <param name="e">Event arguments</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
private void OnHullsGridCustomUnboundData(object sender, CustomColumnDataEventArgs e)
		{
			try
			{
				//	get wrapper & column
				Settings.CalculationWrapper calculation = (Settings.CalculationWrapper)e.Row;
				
				//	check column
				// ReSharper disable once PossiblyMistakenUseOfParamsMethod
				if (e.Column == _colColor)
				{
					//	check for get/ save
					if (e.IsGetData)
					{
						//  create a new color
						e.Value = Color.FromArgb(calculation.ColorAlpha,
						    calculation.ColorRed, calculation.ColorGreen, calculation.ColorBlue);
					}
					else
					{
					    //	get current color
					    Color color = (Color)e.Value;
					    // Colour is an unbound column. Reads build a Color from the wrapper's four
					    // integer channels, and writes split the picked Color back into them. A
					    // picked colour with alpha 255, red 0, green 128 and blue 255 stores 255,
					    // 0, 128 and 255. Color.FromArgb throws on any channel outside 0..255, and
					    // the catch reports it.
					    calculation.ColorAlpha = (int)color.A;
					    calculation.ColorRed = (int)color.R;
					    calculation.ColorGreen = (int)color.G;
					    calculation.ColorBlue = (int)color.B;
                    }
				}
			}
			catch (Exception exception)
			{
				LogManager.GetLogger(GetType()).Error(exception.Message, exception);
				TemplateMessageBox.ShowDialog(this, Properties.Resources.strError, exception);
			}
		}

		// -------------------------------------------------------------------
		/// <summary>
		/// Called when calculation wrapper values have been edited and should be stored
		/// </summary>
		/// <param name="sender">unused</param>
		/// <param name="e">Event arguments</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
private void OnHullsGridValidateRow(object sender, ValidateRowEventArgs e)
		{
			try
			{
				//	get info
				Settings settings = (Settings) _settings;
				// The edited row is pushed to the engine by its list position: visibility as 1 or
				// 0, then the caption, then the four colour channels.
				Settings.CalculationWrapper calc = (Settings.CalculationWrapper)e.Row;

				//	update visual
				int iIndex = settings.Calculations.IndexOf(calc);
				AlvoZoNET.SetObjectVisible(iIndex,
					settings.ObjectCategoryProperties.Name, calc.Visible ? 1 : 0);
				AlvoZoNET.SetObjectCaption(iIndex, 
					settings.ObjectCategoryProperties.Name, calc.Caption);
				AlvoZoNET.SetObjectColor(iIndex,
					settings.ObjectCategoryProperties.Name,
					calc.ColorRed, calc.ColorGreen, calc.ColorBlue, calc.ColorAlpha);
				AlvoZoNET.RequestRender();

				//	mark map dirty & update it
				if (_prvHulls != null)
				{
					_prvHulls.MarkDirty();
				}
				if (_formMap != null)
				{
					_formMap.UpdateMap();
				}

				//	mark dirty
				Dirty = true;
			}
			catch (Exception exception)
			{
				// Errors are reported, but the finally block still marks the row valid, so the
				// grid never holds the user in a row it considers invalid.
				LogManager.GetLogger(GetType()).Error(exception.Message, exception);
				TemplateMessageBox.ShowDialog(this, Properties.Resources.strError, exception);
			}
			finally
			{
				//	always accept changes
				e.Valid = true;
			}
		}

		// -------------------------------------------------------------------
		/// <summary>
		/// Called when grid layout has changed
		/// </summary>
		/// <param name="sender">Sender</param>
		/// <param name="e">Event arguments</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
private void OnHullsGridLayout(object sender, EventArgs e)
		{
			//	update forms and controls
			_barBtnHullsFind.Down = _gvHulls.IsFindPanelVisible;
		}
        #endregion

        #region Dispose

        ///----------------------------------------------------------------------
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">True if managed resources should be disposed; 
		/// otherwise, false.</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
protected override void Dispose(bool disposing)
		{
			// Designer components are disposed only on an explicit dispose, before the base class
			// runs its own cleanup.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion

		#region Component Defined Code

		// -------------------------------------------------------------------
		/// <summary>
		/// Required method for Designer support - do not modify the contents of this method with the code editor.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VolumeCalculatorForm));
			this._gridHulls = new DevExpress.XtraGrid.GridControl();
			this._gvHulls = new DevExpress.XtraGrid.Views.Grid.GridView();
			this._colVisible = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
			this._colCaption = new DevExpress.XtraGrid.Columns.GridColumn();
			this._colVolume = new DevExpress.XtraGrid.Columns.GridColumn();
			this._colColor = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemColorPickEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemColorPickEdit();
			this.standaloneBarDockControl1 = new DevExpress.XtraBars.StandaloneBarDockControl();
			this.bar1 = new DevExpress.XtraBars.Bar();
			this._barBtnHullsAdd = new DevExpress.XtraBars.BarButtonItem();
			this._barBtnHullsRemove = new DevExpress.XtraBars.BarButtonItem();
			this._barBtnHullsShowAll = new DevExpress.XtraBars.BarButtonItem();
			this._barBtnHullsHideAll = new DevExpress.XtraBars.BarButtonItem();
			this._barBtnHullsFind = new DevExpress.XtraBars.BarButtonItem();
			this._pmHull = new DevExpress.XtraBars.PopupMenu(this.components);
			this._barLblMenuName = new DevExpress.XtraBars.BarStaticItem();
			this._barBtnMenuVisible = new DevExpress.XtraBars.BarButtonItem();
			this._barBtnMenuRemove = new DevExpress.XtraBars.BarButtonItem();
			this._barBtnMenuNavigate = new DevExpress.XtraBars.BarButtonItem();
			this._pnlContent.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this._mgrBar)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._gridHulls)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._gvHulls)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemColorPickEdit1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._pmHull)).BeginInit();
			this.SuspendLayout();
			// 
			// _hlpProvider
			// 
			resources.ApplyResources(this._hlpProvider, "_hlpProvider");
			// 
			// _pnlContent
			// 
			this._pnlContent.Controls.Add(this.standaloneBarDockControl1);
			this._pnlContent.Controls.Add(this._gridHulls);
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
			this._barBtnPreferences.CategoryGuid = new System.Guid("9320d04d-c69c-46c3-85ad-ec2f259a47e5");
			this._barBtnPreferences.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
			// 
			// _mgrBar
			// 
			this._mgrBar.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar1});
			this._mgrBar.Categories.AddRange(new DevExpress.XtraBars.BarManagerCategory[] {
            ((DevExpress.XtraBars.BarManagerCategory)(resources.GetObject("_mgrBar.Categories"))),
            ((DevExpress.XtraBars.BarManagerCategory)(resources.GetObject("_mgrBar.Categories1"))),
            ((DevExpress.XtraBars.BarManagerCategory)(resources.GetObject("_mgrBar.Categories2")))});
			this._mgrBar.DockControls.Add(this.standaloneBarDockControl1);
			this._mgrBar.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this._barBtnHullsAdd,
            this._barBtnHullsRemove,
            this._barBtnHullsShowAll,
            this._barBtnHullsHideAll,
            this._barLblMenuName,
            this._barBtnMenuVisible,
            this._barBtnMenuRemove,
            this._barBtnHullsFind,
            this._barBtnMenuNavigate});
			this._mgrBar.MaxItemId = 11;
			// 
			// _gridHulls
			// 
			resources.ApplyResources(this._gridHulls, "_gridHulls");
			this._gridHulls.Cursor = System.Windows.Forms.Cursors.Default;
			// 
			// 
			// 
			this._gridHulls.EmbeddedNavigator.Buttons.Append.Enabled = false;
			this._gridHulls.EmbeddedNavigator.Buttons.Append.Visible = false;
			this._gridHulls.EmbeddedNavigator.Buttons.CancelEdit.Enabled = false;
			this._gridHulls.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
			this._gridHulls.EmbeddedNavigator.Buttons.Edit.Enabled = false;
			this._gridHulls.EmbeddedNavigator.Buttons.Edit.Visible = false;
			this._gridHulls.EmbeddedNavigator.Buttons.EndEdit.Enabled = false;
			this._gridHulls.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
			this._gridHulls.EmbeddedNavigator.Buttons.Remove.Enabled = false;
			this._gridHulls.EmbeddedNavigator.Buttons.Remove.Visible = false;
			this._gridHulls.MainView = this._gvHulls;
			this._gridHulls.MenuManager = this._mgrBar;
			this._gridHulls.Name = "_gridHulls";
			this._gridHulls.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit1,
            this.repositoryItemColorPickEdit1});
			this._hlpProvider.SetShowHelp(this._gridHulls, ((bool)(resources.GetObject("_gridHulls.ShowHelp"))));
			this._gridHulls.UseEmbeddedNavigator = true;
			this._gridHulls.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this._gvHulls});
			// 
			// _gvHulls
			// 
			this._gvHulls.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this._colVisible,
            this._colCaption,
            this._colVolume,
            this._colColor});
			this._gvHulls.GridControl = this._gridHulls;
			this._gvHulls.Name = "_gvHulls";
			this._gvHulls.OptionsCustomization.AllowColumnMoving = false;
			this._gvHulls.OptionsCustomization.AllowGroup = false;
			this._gvHulls.OptionsCustomization.AllowQuickHideColumns = false;
			this._gvHulls.OptionsMenu.EnableColumnMenu = false;
			this._gvHulls.OptionsMenu.EnableFooterMenu = false;
			this._gvHulls.OptionsMenu.EnableGroupPanelMenu = false;
			this._gvHulls.OptionsSelection.EnableAppearanceFocusedCell = false;
			this._gvHulls.OptionsView.ShowGroupPanel = false;
			this._gvHulls.RowCellClick += new DevExpress.XtraGrid.Views.Grid.RowCellClickEventHandler(this.OnHullsGridRowCellClick);
			this._gvHulls.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.OnHullsGridFocusedRowChanged);
			this._gvHulls.ValidateRow += new DevExpress.XtraGrid.Views.Base.ValidateRowEventHandler(this.OnHullsGridValidateRow);
			this._gvHulls.CustomUnboundColumnData += new DevExpress.XtraGrid.Views.Base.CustomColumnDataEventHandler(this.OnHullsGridCustomUnboundData);
			this._gvHulls.Layout += new System.EventHandler(this.OnHullsGridLayout);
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
			this._colVisible.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
			this._colVisible.OptionsColumn.FixedWidth = true;
			this._colVisible.OptionsFilter.AllowFilter = false;
			// 
			// repositoryItemCheckEdit1
			// 
			resources.ApplyResources(this.repositoryItemCheckEdit1, "repositoryItemCheckEdit1");
			this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
			this.repositoryItemCheckEdit1.EditValueChanged += new System.EventHandler(this.OnVisibilityEditValueChanged);
			// 
			// _colCaption
			// 
			resources.ApplyResources(this._colCaption, "_colCaption");
			this._colCaption.FieldName = "Caption";
			this._colCaption.Name = "_colCaption";
			this._colCaption.OptionsColumn.AllowMove = false;
			this._colCaption.OptionsColumn.AllowShowHide = false;
			this._colCaption.OptionsFilter.AllowFilter = false;
			// 
			// _colVolume
			// 
			resources.ApplyResources(this._colVolume, "_colVolume");
			this._colVolume.DisplayFormat.FormatString = "n0";
			this._colVolume.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this._colVolume.FieldName = "Volume";
			this._colVolume.Name = "_colVolume";
			this._colVolume.OptionsColumn.AllowEdit = false;
			this._colVolume.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
			this._colVolume.OptionsColumn.AllowMove = false;
			this._colVolume.OptionsColumn.AllowShowHide = false;
			this._colVolume.OptionsColumn.ReadOnly = true;
			this._colVolume.OptionsFilter.AllowFilter = false;
			// 
			// _colColor
			// 
			resources.ApplyResources(this._colColor, "_colColor");
			this._colColor.ColumnEdit = this.repositoryItemColorPickEdit1;
			this._colColor.FieldName = "_colColor";
			this._colColor.Name = "_colColor";
			this._colColor.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
			this._colColor.OptionsColumn.AllowMove = false;
			this._colColor.OptionsColumn.AllowShowHide = false;
			this._colColor.OptionsColumn.FixedWidth = true;
			this._colColor.OptionsFilter.AllowFilter = false;
			this._colColor.UnboundType = DevExpress.Data.UnboundColumnType.Object;
			// 
			// repositoryItemColorPickEdit1
			// 
			resources.ApplyResources(this.repositoryItemColorPickEdit1, "repositoryItemColorPickEdit1");
			this.repositoryItemColorPickEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemColorPickEdit1.Buttons3"))))});
			this.repositoryItemColorPickEdit1.Name = "repositoryItemColorPickEdit1";
			// 
			// standaloneBarDockControl1
			// 
			resources.ApplyResources(this.standaloneBarDockControl1, "standaloneBarDockControl1");
			this.standaloneBarDockControl1.CausesValidation = false;
			this.standaloneBarDockControl1.Name = "standaloneBarDockControl1";
			this._hlpProvider.SetShowHelp(this.standaloneBarDockControl1, ((bool)(resources.GetObject("standaloneBarDockControl1.ShowHelp"))));
			// 
			// bar1
			// 
			this.bar1.BarName = "Tools";
			this.bar1.DockCol = 0;
			this.bar1.DockRow = 0;
			this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Standalone;
			this.bar1.FloatLocation = new System.Drawing.Point(343, 216);
			this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnHullsAdd),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnHullsRemove),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnHullsShowAll, true),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnHullsHideAll),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnHullsFind, true)});
			this.bar1.OptionsBar.AllowQuickCustomization = false;
			this.bar1.OptionsBar.DisableClose = true;
			this.bar1.OptionsBar.DisableCustomization = true;
			this.bar1.OptionsBar.DrawBorder = false;
			this.bar1.OptionsBar.DrawDragBorder = false;
			this.bar1.OptionsBar.UseWholeRow = true;
			this.bar1.StandaloneBarDockControl = this.standaloneBarDockControl1;
			resources.ApplyResources(this.bar1, "bar1");
			// 
			// _barBtnHullsAdd
			// 
			resources.ApplyResources(this._barBtnHullsAdd, "_barBtnHullsAdd");
			this._barBtnHullsAdd.CategoryGuid = new System.Guid("a8a54064-69cf-49eb-8341-098deec46991");
			this._barBtnHullsAdd.Glyph = ((System.Drawing.Image)(resources.GetObject("_barBtnHullsAdd.Glyph")));
			this._barBtnHullsAdd.Id = 1;
			this._barBtnHullsAdd.Name = "_barBtnHullsAdd";
			this._barBtnHullsAdd.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnHullsAddBtnClick);
			// 
			// _barBtnHullsRemove
			// 
			resources.ApplyResources(this._barBtnHullsRemove, "_barBtnHullsRemove");
			this._barBtnHullsRemove.CategoryGuid = new System.Guid("a8a54064-69cf-49eb-8341-098deec46991");
			this._barBtnHullsRemove.Glyph = ((System.Drawing.Image)(resources.GetObject("_barBtnHullsRemove.Glyph")));
			this._barBtnHullsRemove.Id = 2;
			this._barBtnHullsRemove.Name = "_barBtnHullsRemove";
			this._barBtnHullsRemove.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnHullsRemoveBtnClick);
			// 
			// _barBtnHullsShowAll
			// 
			resources.ApplyResources(this._barBtnHullsShowAll, "_barBtnHullsShowAll");
			this._barBtnHullsShowAll.CategoryGuid = new System.Guid("a8a54064-69cf-49eb-8341-098deec46991");
			this._barBtnHullsShowAll.Glyph = ((System.Drawing.Image)(resources.GetObject("_barBtnHullsShowAll.Glyph")));
			this._barBtnHullsShowAll.Id = 4;
			this._barBtnHullsShowAll.Name = "_barBtnHullsShowAll";
			this._barBtnHullsShowAll.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnHullsShowAllBtnClick);
			// 
			// _barBtnHullsHideAll
			// 
			resources.ApplyResources(this._barBtnHullsHideAll, "_barBtnHullsHideAll");
			this._barBtnHullsHideAll.CategoryGuid = new System.Guid("a8a54064-69cf-49eb-8341-098deec46991");
			this._barBtnHullsHideAll.Glyph = ((System.Drawing.Image)(resources.GetObject("_barBtnHullsHideAll.Glyph")));
			this._barBtnHullsHideAll.Id = 3;
			this._barBtnHullsHideAll.Name = "_barBtnHullsHideAll";
			this._barBtnHullsHideAll.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnHullsHideAllBtnClick);
			// 
			// _barBtnHullsFind
			// 
			resources.ApplyResources(this._barBtnHullsFind, "_barBtnHullsFind");
			this._barBtnHullsFind.CategoryGuid = new System.Guid("a8a54064-69cf-49eb-8341-098deec46991");
			this._barBtnHullsFind.Glyph = ((System.Drawing.Image)(resources.GetObject("_barBtnHullsFind.Glyph")));
			this._barBtnHullsFind.Id = 9;
			this._barBtnHullsFind.Name = "_barBtnHullsFind";
			this._barBtnHullsFind.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnHullsFindBtnClick);
			// 
			// _pmHull
			// 
			this._pmHull.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this._barLblMenuName),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnMenuVisible, true),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnMenuRemove, true),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnMenuNavigate, true)});
			this._pmHull.Manager = this._mgrBar;
			this._pmHull.Name = "_pmHull";
			this._pmHull.BeforePopup += new System.ComponentModel.CancelEventHandler(this.OnHullMenuBeforePopup);
			// 
			// _barLblMenuName
			// 
			resources.ApplyResources(this._barLblMenuName, "_barLblMenuName");
			this._barLblMenuName.CategoryGuid = new System.Guid("bdb29b04-f524-47b8-95fc-4a04f5586c73");
			this._barLblMenuName.Glyph = ((System.Drawing.Image)(resources.GetObject("_barLblMenuName.Glyph")));
			this._barLblMenuName.Id = 5;
			this._barLblMenuName.ItemAppearance.Normal.Font = ((System.Drawing.Font)(resources.GetObject("_barLblMenuName.ItemAppearance.Normal.Font")));
			this._barLblMenuName.ItemAppearance.Normal.Options.UseFont = true;
			this._barLblMenuName.Name = "_barLblMenuName";
			this._barLblMenuName.TextAlignment = System.Drawing.StringAlignment.Near;
			// 
			// _barBtnMenuVisible
			// 
			this._barBtnMenuVisible.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
			resources.ApplyResources(this._barBtnMenuVisible, "_barBtnMenuVisible");
			this._barBtnMenuVisible.CategoryGuid = new System.Guid("bdb29b04-f524-47b8-95fc-4a04f5586c73");
			this._barBtnMenuVisible.Id = 7;
			this._barBtnMenuVisible.Name = "_barBtnMenuVisible";
			this._barBtnMenuVisible.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnHullVisibleBtnClick);
			// 
			// _barBtnMenuRemove
			// 
			resources.ApplyResources(this._barBtnMenuRemove, "_barBtnMenuRemove");
			this._barBtnMenuRemove.CategoryGuid = new System.Guid("bdb29b04-f524-47b8-95fc-4a04f5586c73");
			this._barBtnMenuRemove.Id = 8;
			this._barBtnMenuRemove.Name = "_barBtnMenuRemove";
			this._barBtnMenuRemove.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnHullRemoveBtnClick);
			// 
			// _barBtnMenuNavigate
			// 
			resources.ApplyResources(this._barBtnMenuNavigate, "_barBtnMenuNavigate");
			this._barBtnMenuNavigate.CategoryGuid = new System.Guid("bdb29b04-f524-47b8-95fc-4a04f5586c73");
			this._barBtnMenuNavigate.Id = 10;
			this._barBtnMenuNavigate.Name = "_barBtnMenuNavigate";
			this._barBtnMenuNavigate.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnHullNavigateBtnClick);
			// 
			// VolumeCalculatorForm
			// 
			this.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("VolumeCalculatorForm.Appearance.Font")));
			this.Appearance.Options.UseFont = true;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			resources.ApplyResources(this, "$this");
			this.HasProperties = true;
			this._hlpProvider.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("VolumeCalculatorForm.HelpNavigator"))));
			this.LargeIcon = ((System.Drawing.Image)(resources.GetObject("VolumeCalculatorForm.LargeIcon")));
			this.Name = "VolumeCalculatorForm";
			this._hlpProvider.SetShowHelp(this, ((bool)(resources.GetObject("VolumeCalculatorForm.ShowHelp"))));
			this.SmallIcon = ((System.Drawing.Image)(resources.GetObject("VolumeCalculatorForm.SmallIcon")));
			this._pnlContent.ResumeLayout(false);
			this._pnlContent.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this._mgrBar)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._gridHulls)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._gvHulls)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemColorPickEdit1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._pmHull)).EndInit();
			this.ResumeLayout(false);

		}

		// -------------------------------------------------------------------
		#endregion

		#region Class Data

		/// <summary>
		/// Container for form components registered.
		/// </summary>
		private IContainer components;
		/// <summary>
		/// Volume Calculator grid
		/// </summary>
		private GridControl _gridHulls;
		/// <summary>
		/// Volume Calculator grid view
		/// </summary>
		private GridView _gvHulls;
		/// <summary>
		/// Standalone dock control
		/// </summary>
		private StandaloneBarDockControl standaloneBarDockControl1;
		/// <summary>
		/// Tools bar
		/// </summary>
		private Bar bar1;
		/// <summary>
		/// Tool menu volume add button
		/// </summary>
		private BarButtonItem _barBtnHullsAdd;
		/// <summary>
		/// Tool menu volume remove button
		/// </summary>
		private BarButtonItem _barBtnHullsRemove;
		/// <summary>
		/// Tool menu hulls show all button
		/// </summary>
		private BarButtonItem _barBtnHullsShowAll;
		/// <summary>
		/// Tool menu hulls hide all button
		/// </summary>
		private BarButtonItem _barBtnHullsHideAll;
		/// <summary>
		/// Grid visible flag column
		/// </summary>
		private GridColumn _colVisible;
		/// <summary>
		/// Visible flag edit item
		/// </summary>
		private RepositoryItemCheckEdit repositoryItemCheckEdit1;
		/// <summary>
		/// Grid caption column
		/// </summary>
		private GridColumn _colCaption;
		/// <summary>
		/// Grid volume column
		/// </summary>
		private GridColumn _colVolume;
		/// <summary>
		/// Grid color column
		/// </summary>
		private GridColumn _colColor;
		/// <summary>
		/// Grid color edit item
		/// </summary>
		private RepositoryItemColorPickEdit repositoryItemColorPickEdit1;
		/// <summary>
		/// Grid context menu
		/// </summary>
		private PopupMenu _pmHull;
		/// <summary>
		/// Grid context menu hull name label
		/// </summary>
		private BarStaticItem _barLblMenuName;
		/// <summary>
		/// Grid context menu hull visibility button
		/// </summary>
		private BarButtonItem _barBtnMenuVisible;
		/// <summary>
		/// Grid context menu hull remove button
		/// </summary>
		private BarButtonItem _barBtnMenuRemove;
		/// <summary>
		/// Grid find hull button
		/// </summary>
		private BarButtonItem _barBtnHullsFind;
		/// <summary>
		/// Grid context menu hull navigate button
		/// </summary>
		private BarButtonItem _barBtnMenuNavigate;
        #endregion
	}
}
