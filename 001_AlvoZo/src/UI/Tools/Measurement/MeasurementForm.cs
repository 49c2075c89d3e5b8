/*
 * Shows the measurements held by the native AlvoZoNET engine in a grid, grouped by category, and
 * adds new ones to both the engine and the grid. A new measurement goes through AddMeasurement,
 * which creates the window handle if needed and moves to the UI thread. It then runs
 * AddMeasurementSync, which restores the measurement in the engine and reads the caption,
 * visibility, colour, orientation and points back into a wrapper. That wrapper is appended to the
 * MeasurementList of the shared MeasurementSettings. The category combo, the grid, the map
 * geometry provider and the map are then refreshed in that order. The other tool forms are only
 * stored through the Register methods for later use.
 */
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using log4net;
using Microsoft.VisualBasic;
using AlvoZo.NET;
using AlvoZo.Properties;
using AlvoZo.UI.Forms;
using AlvoZo.UI.Tools.Map;
using AlvoZo.UI.Tools.Profiles;
using AlvoZo.UI.Tools.Regions;
using AlvoZo.UI.Tools.SurfaceProfiler;
using AlvoZo.UI.Tools.VectorData;
using AlvoZo.Utils;
using AlvoZo.XML.Tools;
using Shared.Geo;
using Shared.UI.Forms;
using SharpMap.CoordinateSystems;
using SharpMap.Data;
using SharpMap.Geometries;
using SharpMap.Layers;
using SharpMap.MbTilesUI;
using SharpMap.Rendering.Thematics;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using Label = SharpMap.Rendering.Thematics.Label;

namespace AlvoZo.UI.Tools.Measurement
{
    using Constants = Microsoft.VisualBasic.Constants;

	public partial class MeasurementForm : TemplateToolControl
	{
		/// <summary>
		/// Backing delegate for the MeasurementCreated event, updated without locks by the
		/// accessors below.
		/// </summary>
		private Action<MeasurementSettings.MeasurementWrapper, int, string> measurementCreatedHandler;
		/// <summary>
		/// Set to true while UpdateMeasurementsGrid rebinds and refreshes the grid, and cleared
		/// before the focused row is restored.
		/// </summary>
		private bool _bUpdating;
		private bool _bActive;
		private bool _bEditing;
		private int _iEditingMode;
		private MeasurementSettings.MeasurementWrapper _wrapperEditing;
		private int _iLastType;
		private bool _bFlash;
		private RegionsForm _formRegions;
		private SurfaceProfilerForm _formSurfaceProfiler;
		private ProfilesForm _formProfiles;
		/// <summary>
		/// Assigned once in the constructor; its MapReady event is subscribed there, and UpdateMap
		/// is called after each added measurement.
		/// </summary>
		private readonly MapForm _formMap;
		private VectorDataForm _formVector;
		private VectorLayer _layerMeasurements;
		private LabelLayer _layerLabels;
		/// <summary>
		/// Geometry provider for the measurements on the map; it may still be null when a
		/// measurement is added, so it is only marked dirty when present.
		/// </summary>
		private OptimizedGeometryProvider<MeasurementSettings.MeasurementWrapper> _prvMeasurements;
		/// <summary>
		/// Status-bar item built in the constructor with the lock image and the locked-feature
		/// hint.
		/// </summary>
		private readonly BarStaticItem _barItemMeasuring;
		private readonly MeasurementNotificationBar _notificationBar;
		private IContainer components;
		private GroupControl _grpSelection;
		private TextEdit _textSlope;
		private LabelControl label4;
		private TextEdit _textArea3d;
		private TextEdit _textHeightDifference;
		private TextEdit _textLength3d;
		private LabelControl label3;
		private LabelControl label2;
		private LabelControl label1;
		private LabelControl label7;
		private LabelControl label8;
		private TextEdit _textLength2d;
		private TextEdit _textArea2d;
		private LabelControl label10;
		private LabelControl label9;
		private TableLayoutPanel tableLayoutPanel1;
		private GridControl _gridMeasurements;
		private GridView _gvMeasurements;
		private GridColumn _colVisible;
		private GridColumn _colCaption;
		private GridColumn _colCategory;
		private RepositoryItemCheckEdit repositoryItemCheckEdit1;
		private GridColumn _colType;
		private GridColumn _colColor;
		private RepositoryItemColorPickEdit repositoryItemColorPickEdit1;
		private StandaloneBarDockControl standaloneBarDockControl1;
		private Bar _barCategories;
		private BarStaticItem _barLblCategories;
		private BarEditItem _barComboCategories;
		private RepositoryItemComboBox repositoryItemComboBox1;
		private BarButtonItem _barBtnAddCategories;
		private BarButtonItem _barBtnRemoveCategories;
		private Bar _barMeasurements;
		private BarButtonItem _barBtnAdd;
		private BarButtonItem _barBtnFlash;
		private BarButtonItem _barBtnRemove;
		private BarButtonItem _barBtnShowAll;
		private BarButtonItem _barBtnHideAll;
		private BarButtonItem _barBtnExport;
		private BarButtonItem _barBtnFind;
		private BarStaticItem _barLblMeasurement;
		private BarButtonItem _barBtnVisible;
		private PopupMenu _pmMeasurement;
		private BarButtonItem _barBtnContinue;
		private BarButtonItem _barBtnEditPoints;
		private BarButtonItem _barBtnEditOrientation;
		private BarButtonItem _barBtnEditSegments;
		private BarButtonItem _barBtnSplit;
		private PopupMenu _pmNew;
		private PopupMenu _pmFlash;
		private BarButtonItem _barBtnRemoveMeasurement;
		private BarButtonItem _barBtnNavigate;
		private BarButtonItem _barBtnWkt;
		private BarSubItem _barMenuMove;
		private BarButtonItem _barBtnTransferRegion;
		private BarButtonItem _barBtnTransferSurfaceProfiler;
		private BarButtonItem _barBtnNewSinglePoint;
		private BarButtonItem _barBtnNewPlumbedSinglePoint;
		private BarButtonItem _barBtnNewPoints;
		private BarButtonItem _barBtnNewDistance;
		private BarButtonItem _barBtnNewPlumbedDistance;
		private BarButtonItem _barBtnNewHeight;
		private BarButtonItem _barBtnNewPath;
		private BarButtonItem _barBtnNewArea;
		private BarButtonItem _barBtnNewOrthogonalDistance;
		private BarButtonItem _barBtnFlashDistance;
		private BarButtonItem _barBtnFlashPlumbedDistance;
		private BarButtonItem _barBtnFlashHeight;
		private BarButtonItem _barBtnFlashPath;
		private BarButtonItem _barBtnFlashOrthogonalDistance;
		private BarButtonItem _barBtnRenameCategories;
		private BarButtonItem _barBtnCategoryShowAll;
		private BarButtonItem _barBtnCategoryHideAll;
		private PopupMenu _pmCategory;
		private ButtonEdit _btnGroup;
		private BarStaticItem _barLblCategory;
		private RepositoryItemColorPickEdit repositoryItemColorPickEdit2;
		private RepositoryItemColorEdit repositoryItemColorEdit1;
		private BarEditItem _barColorCategory;
		private RepositoryItemColorPickEdit repositoryItemColorPickEdit3;
		private BarButtonItem _barBtnNewMinMax;
		private LabelControl labelControl1;
		private MemoEdit _memoCoordinates;
		private BarButtonItem _barBtnTransferProfileView;
		private BarButtonItem _barBtnNewCircle;
		private BarButtonItem _barBtnCategoryRemoveAll;
		private BarButtonItem _barBtnConnectToNearestVectorFeature;

		/// <summary>
		/// Custom accessors make subscribing and unsubscribing atomic even when several threads
		/// change the handler list at once.
		/// </summary>
		public event Action<MeasurementSettings.MeasurementWrapper, int, string> MeasurementCreated
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			add
			{
				// Retry loop: the new combined delegate is stored only if the field still holds
				// the value read; if another thread changed it in between, CompareExchange returns
				// that newer value and the combine is redone from it.
				Action<MeasurementSettings.MeasurementWrapper, int, string> current = this.measurementCreatedHandler;
				Action<MeasurementSettings.MeasurementWrapper, int, string> expected;
				do
				{
					expected = current;
					Action<MeasurementSettings.MeasurementWrapper, int, string> combined = (Action<MeasurementSettings.MeasurementWrapper, int, string>)Delegate.Combine(expected, value);
					current = Interlocked.CompareExchange<Action<MeasurementSettings.MeasurementWrapper, int, string>>(ref this.measurementCreatedHandler, combined, expected);
				}
				while (current != expected);
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{
				Action<MeasurementSettings.MeasurementWrapper, int, string> current = this.measurementCreatedHandler;
				Action<MeasurementSettings.MeasurementWrapper, int, string> expected;
				do
				{
					expected = current;
					// Delegate.Remove returns null when the last handler is removed, so the field
					// can become null again; the same compare-and-retry loop as in add keeps
					// concurrent removals from being lost.
					Action<MeasurementSettings.MeasurementWrapper, int, string> remaining = (Action<MeasurementSettings.MeasurementWrapper, int, string>)Delegate.Remove(expected, value);
					current = Interlocked.CompareExchange<Action<MeasurementSettings.MeasurementWrapper, int, string>>(ref this.measurementCreatedHandler, remaining, expected);
				}
				while (current != expected);
			}
		}

		/// <summary>
		/// Maps a measurement type code to its display name from the resources, for example
		/// measDistance gives strMeasurementDistance. Any code not listed falls to the default
		/// branch and yields an empty string rather than throwing.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string GetMeasurementTypeString(int iType)
		{
			switch (iType)
			{
				case (int)AlvoZoNET.MeasurementType.measPoint:
					return Resources.strMeasurementPoint;
				case (int)AlvoZoNET.MeasurementType.measPlumbedPoint:
					return Resources.strMeasurementPlumbedPoint;
				case (int)AlvoZoNET.MeasurementType.measPoints:
					return Resources.strMeasurementPoints;
				case (int)AlvoZoNET.MeasurementType.measOrientedPoint:
					return Resources.strMeasurementOrientedPoint;
				case (int)AlvoZoNET.MeasurementType.measOffsetPoint:
					return Resources.strMeasurementOffsetPoint;
				case (int)AlvoZoNET.MeasurementType.measRadialPoint:
					return Resources.strMeasurementRadialPoint;
				case (int)AlvoZoNET.MeasurementType.measDistance:
					return Resources.strMeasurementDistance;
				case (int)AlvoZoNET.MeasurementType.measPlumbedDistance:
					return Resources.strMeasurementPlumbedDistance;
				case (int)AlvoZoNET.MeasurementType.measHeight:
					return Resources.strMeasurementHeight;
				case (int)AlvoZoNET.MeasurementType.measArea:
					return Resources.strMeasurementArea;
				case (int)AlvoZoNET.MeasurementType.measPath:
					return Resources.strMeasurementPath;
				case (int)AlvoZoNET.MeasurementType.measOrthogonalDistance:
					return Resources.strMeasurementOrthogonalDistance;
				case (int)AlvoZoNET.MeasurementType.measClosedLine:
					return Resources.strMeasurementClosedLine;
				case (int)AlvoZoNET.MeasurementType.measOrthogonalMinMax:
					return Resources.strMeasurementOrthogonalMinMax;
				case (int)AlvoZoNET.MeasurementType.measRectangle:
					return Resources.strMeasurementRectangle;
				case (int)AlvoZoNET.MeasurementType.measCircle:
					return Resources.strMeasurementCircle;
				default:
					return string.Empty;
			}
		}

		/// <summary>
		/// The settings are keyed by the full type name of this form. The last-used type starts as
		/// measDistance, and the lock indicator is appended to the inherited status bar.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public MeasurementForm(MapForm formMap)
		{
			// This call is required by the designer.
			InitializeComponent();

			// Add any initialization after the InitializeComponent() call.
			_formMap = formMap;
			_formMap.MapReady += this.OnMapReady;
			_settings = new MeasurementSettings(GetType().FullName);
			_notificationBar = new MeasurementNotificationBar();
			_iLastType = (int)AlvoZoNET.MeasurementType.measDistance;

			_barItemMeasuring = new BarStaticItem();
			_barItemMeasuring.Glyph = Resources.imgLock16;
			_barItemMeasuring.Hint = Resources.strFeatureLocked;
			_barItemMeasuring.PaintStyle = BarItemPaintStyle.CaptionGlyph;
			_barItemMeasuring.Border = BorderStyles.NoBorder;
			_barStatus.ItemLinks.Add(_barItemMeasuring);
		}

		/// <summary>
		/// Stores the profiles tool reference without a null check; a later call replaces the
		/// earlier one. The three Register methods below behave the same way.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void RegisterProfilesTool(ProfilesForm formProfiles)
		{
			_formProfiles = formProfiles;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void RegisterTool(VectorDataForm formVector)
		{
			_formVector = formVector;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void RegisterRegionTool(RegionsForm formRegions)
		{
			_formRegions = formRegions;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void RegisterSurfaceProfilerTool(SurfaceProfilerForm formProfiler)
		{
			_formSurfaceProfiler = formProfiler;
		}

		/// <summary>
		/// Fire-and-forget entry point that can be called from any thread and before the control
		/// has a handle. Because the work is posted with BeginInvoke, the engine index from
		/// AddMeasurementSync is not returned to the caller.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void AddMeasurement(string strCaption, int iNumPoint, string strPoints, int iType, bool bCorrectHeight = false)
		{
			if (!IsHandleCreated)
			{
				// If the handle is not yet created, and any Begin/End is called in order to defer
				// visual updates, the control will be forcedly created incorrectly, and therefore
				// will have a total size of 0, 0, despite the fact that Width & Height are correct.
				DockPanel.DockManager.BeginUpdate();
				// Showing and immediately hiding the dock panel inside one Begin/End update pair
				// forces handle creation without a visible flash. The call is then re-posted so it
				// re-enters with IsHandleCreated true.
				DockPanel.Show();
				DockPanel.HideImmediately();
				DockPanel.DockManager.EndUpdate();
				BeginInvoke((MethodInvoker)delegate
				{
					AddMeasurement(strCaption, iNumPoint, strPoints, iType, bCorrectHeight);
				});
				return;
			}
			// From a worker thread the same arguments are captured and the call is replayed on the
			// UI thread, which then reaches AddMeasurementSync.
			if (InvokeRequired)
			{
				BeginInvoke((MethodInvoker)delegate
				{
					AddMeasurement(strCaption, iNumPoint, strPoints, iType, bCorrectHeight);
				});
				return;
			}
			AddMeasurementSync(strCaption, iNumPoint, strPoints, iType, bCorrectHeight);
		}

		/// <summary>
		/// Must run on the UI thread. It returns the engine index of the new measurement, the
		/// engine's own negative value if the restore is rejected, or -1 if any step throws.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public int AddMeasurementSync(string strCaption, int iNumPoint, string strPoints, int iType, bool bCorrectHeight = false)
		{
			try
			{
				MeasurementSettings set = (MeasurementSettings)_settings;
				// The engine parses strPoints under the name of the current category; on a
				// negative result no wrapper is created and nothing in the UI changes.
				int iIndex = AlvoZoNET.RestoreMeasurement(iType, set.MeasurementCategoryProperties.Name, strPoints, 0.0f, 0.0f, 0.0f);
				if (iIndex < 0)
				{
					return iIndex;
				}
				AlvoZoNET.SetMeasurementCaption(iIndex, set.MeasurementCategoryProperties.Name, strCaption);
				// The height correction is done in the engine before the points are read back, so
				// the wrapper stores the corrected coordinates.
				if (bCorrectHeight)
				{
					AlvoZoNET.CorrectMeasurementHeight(iIndex, set.MeasurementCategoryProperties.Name, 1, 0.0f);
				}

				MeasurementSettings.MeasurementWrapper wrapper = new MeasurementSettings.MeasurementWrapper();
				// When a caption prompt is configured, the dialog's caption replaces strCaption in
				// both the wrapper and the engine.
				if (set.NewObjectCaptionInputRequest)
				{
					NewObjectForm form = new NewObjectForm(Resources.icoTapeMeasure, set.Captions);
					form.ShowDialog(this);
					wrapper.Caption = form.Caption;
					AlvoZoNET.SetMeasurementCaption(iIndex, set.MeasurementCategoryProperties.Name, form.Caption);
				}
				else
				{
					wrapper.Caption = strCaption;
				}
				// The wrapper's category comes from the combo's current selection; a null
				// EditValue throws here and ends in the catch block with -1.
				wrapper.Category = _barComboCategories.EditValue.ToString();
				wrapper.Visible = AlvoZoNET.IsMeasurementVisible(iIndex, set.MeasurementCategoryProperties.Name) > 0;
				wrapper.ColorAlpha = AlvoZoNET.GetMeasurementColorAlpha(iIndex, set.MeasurementCategoryProperties.Name);
				wrapper.ColorRed = AlvoZoNET.GetMeasurementColorRed(iIndex, set.MeasurementCategoryProperties.Name);
				wrapper.ColorGreen = AlvoZoNET.GetMeasurementColorGreen(iIndex, set.MeasurementCategoryProperties.Name);
				wrapper.ColorBlue = AlvoZoNET.GetMeasurementColorBlue(iIndex, set.MeasurementCategoryProperties.Name);
				wrapper.Pitch = AlvoZoNET.GetMeasurementPitch(iIndex, set.MeasurementCategoryProperties.Name);
				wrapper.Yaw = AlvoZoNET.GetMeasurementYaw(iIndex, set.MeasurementCategoryProperties.Name);
				wrapper.Type = iType;
				wrapper.Points = string.Empty;

				// Serialises every point as X, Y and Z in invariant culture, joined by tabs. For
				// example, points (1.5,2,3) and (4,5,6) become "1.5\t2\t3\t4\t5\t6", with a tab
				// between points only from the second point on.
				int iCount = AlvoZoNET.GetMeasurementPointCount(iIndex, set.MeasurementCategoryProperties.Name);
				for (int i = 0; i < iCount; i++)
				{
					if (!string.IsNullOrEmpty(wrapper.Points))
					{
						wrapper.Points += Constants.vbTab;
					}
					wrapper.Points +=
						AlvoZoNET.GetMeasurementPointX(iIndex, set.MeasurementCategoryProperties.Name, i).ToString(CultureInfo.InvariantCulture) +
						Constants.vbTab +
						AlvoZoNET.GetMeasurementPointY(iIndex, set.MeasurementCategoryProperties.Name, i).ToString(CultureInfo.InvariantCulture) +
						Constants.vbTab +
						AlvoZoNET.GetMeasurementPointZ(iIndex, set.MeasurementCategoryProperties.Name, i).ToString(CultureInfo.InvariantCulture);
				}

				// After the wrapper is appended, the category list is rebuilt before the grid
				// refresh. The provider is then marked dirty so that UpdateMap redraws it with the
				// new geometry, and Dirty marks the settings as changed.
				set.MeasurementList.Add(wrapper);

				AlvoZoNET.RequestRender();

				UpdateCategories();
				UpdateMeasurementsGrid();
				if (_prvMeasurements != null)
				{
					_prvMeasurements.MarkDirty();
				}
				if (_formMap != null)
				{
					_formMap.UpdateMap();
				}
				Dirty = true;
				return iIndex;
			}
			catch (Exception ex)
			{
				// Any failure is logged, shown in an error dialog and reported as -1.
				LogManager.GetLogger(GetType()).Error(ex.Message, ex);
				TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
				return -1;
			}
		}

		/// <summary>
		/// Does nothing until the handle exists. Otherwise it rebinds the grid to MeasurementList
		/// only when the list instance has changed, refreshes it, and restores the focus that
		/// existed before the refresh.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void UpdateMeasurementsGrid()
		{
			if (!IsHandleCreated)
			{
				return;
			}
			_bUpdating = true;
			MeasurementSettings set = (MeasurementSettings)_settings;

			// The focused row is remembered as a data-source index rather than a row handle,
			// because row handles can change after the refresh when the view is sorted or
			// filtered.
			int iRowHandle = _gvMeasurements.FocusedRowHandle;
			if (iRowHandle >= 0)
			{
				iRowHandle = _gvMeasurements.GetDataSourceRowIndex(iRowHandle);
			}

			try
			{
				_gridMeasurements.BeginUpdate();
				if (!ReferenceEquals(_gridMeasurements.DataSource, set.MeasurementList))
				{
					_gridMeasurements.DataSource = set.MeasurementList;
				}
			}
			catch (Exception ex)
			{
				LogManager.GetLogger(GetType()).Error(ex.Message, ex);
				TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
			}
			finally
			{
				_gridMeasurements.RefreshDataSource();
				_bUpdating = false;
				if (iRowHandle >= 0)
				{
					// Converts the saved list index back to a row handle. For example, with list
					// item 3 focused before, focus returns to wherever item 3 now appears; if it
					// is filtered out, the handle is negative and focus is left as is.
					iRowHandle = _gvMeasurements.GetRowHandle(iRowHandle);
					if (iRowHandle >= 0)
					{
						_gvMeasurements.FocusedRowHandle = iRowHandle;
						_gvMeasurements.MakeRowVisible(iRowHandle);
					}
				}
				// EndUpdate sits in finally so the grid is always unlocked, even when binding
				// failed and the error was reported.
				_gridMeasurements.EndUpdate();
			}
		}

		/// <summary>
		/// Rebuilds the category combo with the default category first, then each settings category
		/// once. The previous selection is kept only if it is still present. For example,
		/// categories A, A, B with B selected give Default, A, B and B stays selected; if B were
		/// gone, the selection would fall back to Default.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void UpdateCategories()
		{
			try
			{
				try
				{
					_barComboCategories.BeginUpdate();
					object value = _barComboCategories.EditValue;
					repositoryItemComboBox1.Items.Clear();
					repositoryItemComboBox1.Items.Add(Resources.strCategoryDefault);
					MeasurementSettings settings = (MeasurementSettings)_settings;
					foreach (string item in settings.Categories)
					{
						if (!repositoryItemComboBox1.Items.Contains(item))
						{
							repositoryItemComboBox1.Items.Add(item);
						}
					}
					// Falls back to item 0, which always exists because the default category was
					// added first.
					if (value != null && repositoryItemComboBox1.Items.Contains(value))
					{
						_barComboCategories.EditValue = value;
					}
					else
					{
						_barComboCategories.EditValue = repositoryItemComboBox1.Items[0];
					}
				}
				catch (Exception ex)
				{
					LogManager.GetLogger(GetType()).Error(ex.Message, ex);
					TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
				}
				finally
				{
					// The inner finally always ends the combo update; the outer handler also
					// reports errors thrown by EndUpdate itself.
					_barComboCategories.EndUpdate();
				}
			}
			catch (Exception ex)
			{
				LogManager.GetLogger(GetType()).Error(ex.Message, ex);
				TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
			}
		}

		/// <summary>
		/// Looks up the wrapper's position in MeasurementList with IndexOf. It returns false with
		/// iIndex -1 when the wrapper is not in the list or the lookup throws.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool GetMeasurementIndex(MeasurementSettings.MeasurementWrapper wrapper, out int iIndex)
		{
			iIndex = -1;
			try
			{
				MeasurementSettings set = (MeasurementSettings)_settings;
				iIndex = set.MeasurementList.IndexOf(wrapper);
				return iIndex >= 0;
			}
			catch (Exception ex)
			{
				LogManager.GetLogger(GetType()).Error(ex.Message, ex);
				TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
			}
			return false;
		}

		/// <summary>
		/// Returns null when iIndex is at or past the end of the list. Only the upper bound is
		/// tested here, so callers must pass a non-negative index.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private MeasurementSettings.MeasurementWrapper GetMeasurementWrapper(int iIndex)
		{
			MeasurementSettings.MeasurementWrapper wrapper = null;
			MeasurementSettings settings = (MeasurementSettings)_settings;
			if (settings.MeasurementList.Count > iIndex)
			{
				wrapper = settings.MeasurementList[iIndex];
			}
			return wrapper;
		}
	}
}
