/*
 * Links the vector-data form to the native engine (AlvoZoNET) and reacts to its editing events. It
 * finds engine feature layers by source, registers spatial layers, and navigates to a feature
 * through the layer's database connection. It moves road-condition layers into and out of the
 * form's settings, fits a cylinder around a picked point, and focuses newly created grid rows.
 * Most methods cast the shared _settings to VectorDataSettings. The engine event handlers first
 * filter by category, then run their UI changes on the control's thread, using BeginInvoke when
 * called from elsewhere.
 */
using Shared.Geo;
using System;
using System.Data.Common;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows.Forms;
using NetTopologySuite.IO;
using AlvoZo.NET;
using AlvoZo.Properties;
using AlvoZo.Utils;
using AlvoZo.XML.Tools;
using Shared.UI;
using Shared.UI.Controls.Grid;
using Shared.UI.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using NetTopologySuite.Features;
using NetTopologySuite.Geometries;
using Shared;
using Shared.Core;
using Shared.Formats;
using log4net;

namespace AlvoZo.UI.Tools.VectorData
{
	public partial class VectorDataForm : TemplateToolControl
	{
		/// <summary>
		/// Walks the engine's feature layers in CategoryName and returns the index of the first
		/// whose source matches l.Source, or -1 when none matches or an exception is logged and
		/// shown. Type 0 layers are compared by file name only: a source path ending in roads.shp
		/// yields "roads.shp". Type 1 layers compare the full source string.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public int GetFeatureLayerIndex(VectorDataSettings.LayerWrapper l)
		{
			int iLayerIndex = -1;
			try
			{
				int featureLayerCount = AlvoZoNET.GetFeatureLayerCount(CategoryName);
				// One builder with a capacity of 1024 characters is passed to the engine on every
				// iteration to receive the layer source.
				StringBuilder sbSource = new StringBuilder(1024);
				for (int i = 0; i < featureLayerCount; i++)
				{
					AlvoZoNET.GetFeatureLayerSource(i, CategoryName, sbSource);
					string strSource = string.Empty;
					switch (l.Type)
					{
					case 0:
						strSource = Path.GetFileName(sbSource.ToString());
						break;
					case 1:
						strSource = sbSource.ToString();
						break;
					}
					if (strSource.Equals(l.Source))
					{
						iLayerIndex = i;
						break;
					}
				}
			}
			catch (Exception ex)
			{
				LogManager.GetLogger(GetType()).Error(ex.Message, ex);
				TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
			}
			return iLayerIndex;
		}

		/// <summary>
		/// Holds the lock on this form for the whole loop, so it never overlaps with other code
		/// locking the same instance. Only Type 0 layers are registered. Each layer has its own try
		/// block, so one layer's exception does not stop the rest; the debugger breaks only when
		/// one is attached.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void RegisterMapLayers(bool bForce)
		{
			lock (this)
			{
				foreach (VectorDataSettings.LayerWrapper item in ((VectorDataSettings)_settings).Layers)
				{
					try
					{
						if (item.Type == 0)
						{
							RegisterSpatialLayer(item, bForce);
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
			}
		}

		/// <summary>
		/// Handles only Type 0 layers; other types return silently. Navigation needs the database
		/// connection stored for this wrapper in _dicDbConnections. A missing connection and a
		/// feature that is not found both show the same not-found message.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void NavigateToFeature(VectorDataSettings.LayerWrapper wrapper, string strId, bool bFindPanorama)
		{
			try
			{
				if (wrapper.Type == 0)
				{
					if (_dicDbConnections.ContainsKey(wrapper))
					{
						DbConnection dbConnection = _dicDbConnections[wrapper];
						bool bFound = VectorLayerTools.NavigateToFeature(new FeatureWrapper(wrapper, strId), dbConnection, bFindPanorama, wrapper.HeightOffset, wrapper.HeightOffsetRelativeToTerrain);
						if (!bFound)
						{
							TemplateMessageBox.ShowDialog(this, Resources.strError, Resources.strNavigationTargetNotFound, SystemIcons.Error, MessageBoxButtons.OK, null, null, true, null);
						}
					}
					else
					{
						TemplateMessageBox.ShowDialog(this, Resources.strError, Resources.strNavigationTargetNotFound, SystemIcons.Error, MessageBoxButtons.OK, null, null, true, null);
					}
				}
			}
			catch (Exception ex)
			{
				LogManager.GetLogger(GetType()).Error(ex.Message, ex);
				TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
			}
		}

		/// <summary>
		/// Adds the wrapper to the settings and creates the engine layer from its attribute names
		/// plus the fixed geodatabase column names. The returned id is written to
		/// wrapper.Parent.LayerId and used for UpdateLayerProperties. The id must exist before the
		/// properties are pushed, and the grid is refreshed last so it shows the new layer.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void MoveLayer(RoadConditionSettings.VectorLayerWrapper wrapper)
		{
			VectorDataSettings vectorDataSettings = (VectorDataSettings)_settings;
			vectorDataSettings.Layers.Add(wrapper);
			RoadConditionSettings.VectorLayerWrapper vectorLayerWrapper = wrapper;
			int iLayerId = AlvoZoNET.CreateFeatureLayer(vectorLayerWrapper.Name, CategoryName, vectorLayerWrapper.SourceAbs, vectorLayerWrapper.IdAttribute, vectorLayerWrapper.LabelAttribute, vectorLayerWrapper.HeightAttribute, vectorLayerWrapper.ScaleAttribute, vectorLayerWrapper.ColorAttribute, vectorLayerWrapper.ActionAttribute, vectorLayerWrapper.SymbolAttribute, Constants.sGEODATABASE_VISIBLE_COLUMN, Constants.sGEODATABASE_COLOR_COLUMN, Constants.sGEODATABASE_TIMESTAMP_COLUMN, Constants.sGEODATABASE_TYPE_COLUMN, vectorLayerWrapper.Type, string.Empty, 0);
			wrapper.Parent.LayerId = iLayerId;
			VectorLayerTools.UpdateLayerProperties(iLayerId, CategoryName, vectorLayerWrapper);
			UpdateLayerGrid();
		}

		/// <summary>
		/// Finds the settings layer whose Parent is w. It writes that layer's properties back to
		/// the parent before RemoveLayer drops it, then refreshes the grid. The loop breaks after
		/// the first match, so only that match is handled.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void MovebackLayer(RoadConditionSettings.LayerWrapper w)
		{
			VectorDataSettings vectorDataSettings = (VectorDataSettings)_settings;
			foreach (VectorDataSettings.LayerWrapper layer in vectorDataSettings.Layers)
			{
				if (layer is RoadConditionSettings.VectorLayerWrapper)
				{
					RoadConditionSettings.VectorLayerWrapper vectorLayerWrapper = (RoadConditionSettings.VectorLayerWrapper)layer;
					// Casting both sides to object forces a reference comparison that ignores any
					// overloaded equality operator.
					if ((object)vectorLayerWrapper.Parent == (object)w)
					{
						vectorLayerWrapper.WritePropertiesBackToParent();
						RemoveLayer(vectorLayerWrapper);
						UpdateLayerGrid();
						break;
					}
				}
			}
		}

		/// <summary>
		/// Asks the engine to fit a cylinder at the point and, when that succeeds, creates an
		/// object shaped and placed to match. The user then gets a NewCylinderForm for it. bFailed
		/// stays true unless both the fit (result &gt; 0) and the object creation (index &gt;= 0)
		/// succeed, and in that case a failure message is shown.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ComputeCylinderRadiusDeferred(NetTopologySuite.Geometries.Point point, VectorDataSettings.LayerWrapper l)
		{
			try
			{
				bool bFailed = true;
				VectorDataSettings vectorDataSettings = (VectorDataSettings)_settings;
				double[] adCylinder = new double[10];
				// The search step is 5% of the radius range: with radii 0.1 and 0.5 the step is
				// 0.02.
				int iObject = AlvoZoNET.FindCylinder(point.X, point.Y, point.Z, l.MinObjectRadius, l.MaxObjectRadius, (l.MaxObjectRadius - l.MinObjectRadius) * 0.05f, adCylinder);
				if (iObject > 0)
				{
					iObject = AlvoZoNET.CreateObject(1, CategoryName);
					if (iObject >= 0)
					{
						AlvoZoNET.SetObjectCategoryProperties(CategoryName, l.MeasurementCategoryProperties.LabelsVisible ? 1 : 0);
						AlvoZoNET.SetObjectColor(iObject, CategoryName, l.ColorRed, l.ColorGreen, l.ColorBlue, l.ColorAlpha);
						float fRadius = Convert.ToSingle(adCylinder[6]);
						// The object's X and Z scale are the diameter and its Y scale is three
						// diameters: a radius of 0.1 gives 0.2, 0.6 and 0.2.
						AlvoZoNET.SetObjectScale(iObject, CategoryName, fRadius * 2f, fRadius * 6f, fRadius * 2f);
						// Yaw comes from entries 3 and 4 and is turned by -90 degrees; multiplying
						// by 1.0 leaves it unchanged. For entries 3 = 0 and 4 = -1, Atan2(0, 1) is
						// 0, so dYaw is -π/2, which is -90 degrees.
						double dYaw = -Math.Atan2(adCylinder[3], -adCylinder[4]);
						dYaw = (dYaw - 1.5707963267948966) * 1.0;
						// Pitch is the negated angle of entry 5 against the horizontal length of
						// entries 3 and 4. For (1, 0, 1), Atan2(1, 1) is π/4, which gives -45
						// degrees.
						double dPitch = -Math.Atan2(adCylinder[5], Math.Sqrt(adCylinder[3] * adCylinder[3] + adCylinder[4] * adCylinder[4]));
						// 57.2957… is 180/π and converts radians to degrees for the engine call.
						float fYaw = Convert.ToSingle(dYaw * 57.29577951308232);
						float fPitch = Convert.ToSingle(dPitch * 57.29577951308232);
						AlvoZoNET.SetObjectOrientationYawPitchRoll(iObject, CategoryName, fYaw, fPitch, 0f);
						// Entries 7 to 9 supply the object position.
						AlvoZoNET.SetObjectPosition(iObject, CategoryName, adCylinder[7], adCylinder[8], adCylinder[9]);
						// The form is shown modelessly and owned by this control.
						// OnNewCylinderFormClosed runs when it closes.
						NewCylinderForm newCylinderForm = new NewCylinderForm(iObject);
						newCylinderForm.Closed += OnNewCylinderFormClosed;
						newCylinderForm.Show(this);
						bFailed = false;
					}
				}
				if (bFailed)
				{
					TemplateMessageBox.ShowDialog(this, Resources.strFailed, Resources.strRadiusComputationFailed, SystemIcons.Error, MessageBoxButtons.OK, null, null, true, null);
				}
			}
			catch (Exception ex)
			{
				LogManager.GetLogger(GetType()).Error(ex.Message, ex);
				TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
			}
		}

		/// <summary>
		/// Finds the grid row whose Id column displays lRes, searching from row 0, then focuses it
		/// and scrolls it into view. If there is no Id column or no matching row, nothing happens.
		/// If the selected layer asks for a caption on new objects, the edit form opens. A null
		/// layer in the combo throws, and that exception is caught and shown.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SelectNewRowDeferred(long lRes)
		{
			try
			{
				VectorDataSettings vectorDataSettings = (VectorDataSettings)_settings;
				VectorDataSettings.LayerWrapper layerWrapper = (VectorDataSettings.LayerWrapper)_barComboFeaturesLayer.EditValue;
				GridColumn colId = _gvData.Columns.ColumnByFieldName("Id");
				if (colId != null)
				{
					int iRowHandle = _gvData.LocateByDisplayText(0, colId, Convert.ToString(lRes));
					if (iRowHandle >= 0)
					{
						// _bUpdating is true only for the focus and scroll calls and is cleared
						// right after them.
						_bUpdating = true;
						_gvData.FocusedRowHandle = iRowHandle;
						_gvData.MakeRowVisible(iRowHandle);
						_bUpdating = false;
						if (layerWrapper.NewObjectCaptionInputRequest)
						{
							_gvData.ShowEditForm();
						}
					}
				}
			}
			catch (Exception ex)
			{
				LogManager.GetLogger(GetType()).Error(ex.Message, ex);
				TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
			}
		}

		/// <summary>
		/// Undoes OnObjectEditStarted for this category. It re-enables the grid and both bars,
		/// returns the notification bar to non-immediate mode and detaches it from CalleToControl.
		/// Off the UI thread the work is queued with BeginInvoke and the method returns without
		/// waiting for it.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnObjectEditStopped(int iIndex, string strCategory)
		{
			if (strCategory != CategoryName)
			{
				return;
			}
			if (base.InvokeRequired)
			{
				BeginInvoke((MethodInvoker)delegate
				{
					try
					{
						_gridData.Enabled = true;
						TemplateToolControl.EnableBar(_barLayers, true);
						TemplateToolControl.EnableBar(_barFeatures, true);
						_notificationBar.IsImmediate = false;
						CalleToControl.NotificationBar = null;
					}
					catch (Exception ex)
					{
						LogManager.GetLogger(GetType()).Error(ex.Message, ex);
						TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
					}
				});
				return;
			}
			try
			{
				_gridData.Enabled = true;
				TemplateToolControl.EnableBar(_barLayers, true);
				TemplateToolControl.EnableBar(_barFeatures, true);
				_notificationBar.IsImmediate = false;
				CalleToControl.NotificationBar = null;
			}
			catch (Exception ex)
			{
				LogManager.GetLogger(GetType()).Error(ex.Message, ex);
				TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
			}
		}

		/// <summary>
		/// Runs when manual object placement starts in this category. It disables the grid and both
		/// bars so the layer set cannot change mid-edit, and shows the placement notification at
		/// once through CalleToControl. Off the UI thread the same steps are queued with
		/// BeginInvoke.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnObjectEditStarted(int iIndex, string strCategory)
		{
			if (strCategory != CategoryName)
			{
				return;
			}
			if (base.InvokeRequired)
			{
				BeginInvoke((MethodInvoker)delegate
				{
					try
					{
						_gridData.Enabled = false;
						TemplateToolControl.EnableBar(_barLayers, false);
						TemplateToolControl.EnableBar(_barFeatures, false);
						_notificationBar.IsImmediate = true;
						_notificationBar.Text = Resources.strNotificationObjectManualPlacement;
						CalleToControl.NotificationBar = _notificationBar;
					}
					catch (Exception ex)
					{
						LogManager.GetLogger(GetType()).Error(ex.Message, ex);
						TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
					}
				});
				return;
			}
			try
			{
				_gridData.Enabled = false;
				TemplateToolControl.EnableBar(_barLayers, false);
				TemplateToolControl.EnableBar(_barFeatures, false);
				_notificationBar.IsImmediate = true;
				_notificationBar.Text = Resources.strNotificationObjectManualPlacement;
				CalleToControl.NotificationBar = _notificationBar;
			}
			catch (Exception ex)
			{
				LogManager.GetLogger(GetType()).Error(ex.Message, ex);
				TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
			}
		}

		/// <summary>
		/// Reacts only while _bActive is set and the category is the measurement category. It shows
		/// the edit hint for the current _iEditingMode: 0 for position, 1 for orientation. Any
		/// other mode leaves the text as it was.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnMeasurementDraggingStopped(int iIndex, string strCategory)
		{
			if (!_bActive || strCategory != ((VectorDataSettings)_settings).MeasurementCategoryProperties.Name)
			{
				return;
			}
			if (base.InvokeRequired)
			{
				BeginInvoke((MethodInvoker)delegate
				{
					try
					{
						switch (_iEditingMode)
						{
						case 0:
							_notificationBar.Text = Resources.strNotificationMeasurementPositionEditStarted;
							break;
						case 1:
							_notificationBar.Text = Resources.strNotificationMeasurementOrientationEditStarted;
							break;
						}
					}
					catch (Exception ex)
					{
						LogManager.GetLogger(GetType()).Error(ex.Message, ex);
						TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
					}
				});
				return;
			}
			try
			{
				switch (_iEditingMode)
				{
				case 0:
					_notificationBar.Text = Resources.strNotificationMeasurementPositionEditStarted;
					break;
				case 1:
					_notificationBar.Text = Resources.strNotificationMeasurementOrientationEditStarted;
					break;
				}
			}
			catch (Exception ex)
			{
				LogManager.GetLogger(GetType()).Error(ex.Message, ex);
				TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
			}
		}

		/// <summary>
		/// Uses the same filter as the stop handler, but picks the drag hint from the iMode
		/// argument instead of _iEditingMode. Modes other than 0 and 1 leave the notification text
		/// unchanged.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnMeasurementDraggingStarted(int iIndex, string strCategory, int iMode, int iOrientationMode)
		{
			if (!_bActive || strCategory != ((VectorDataSettings)_settings).MeasurementCategoryProperties.Name)
			{
				return;
			}
			if (base.InvokeRequired)
			{
				BeginInvoke((MethodInvoker)delegate
				{
					try
					{
						switch (iMode)
						{
						case 0:
							_notificationBar.Text = Resources.strNotificationMeasurementPositionDragStarted;
							break;
						case 1:
							_notificationBar.Text = Resources.strNotificationMeasurementOrientationDragStarted;
							break;
						}
					}
					catch (Exception ex)
					{
						LogManager.GetLogger(GetType()).Error(ex.Message, ex);
						TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
					}
				});
				return;
			}
			try
			{
				switch (iMode)
				{
				case 0:
					_notificationBar.Text = Resources.strNotificationMeasurementPositionDragStarted;
					break;
				case 1:
					_notificationBar.Text = Resources.strNotificationMeasurementOrientationDragStarted;
					break;
				}
			}
			catch (Exception ex)
			{
				LogManager.GetLogger(GetType()).Error(ex.Message, ex);
				TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
			}
		}
	}
}
