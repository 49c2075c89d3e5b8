/*
 * Handles the vector data tool's toolbar buttons: adding, removing and reordering layers, and bulk
 * actions on the features of the layer picked in the features combo. Feature actions look up the
 * picked layer's DbConnection in _dicDbConnections, change the data through VectorLayerTools, then
 * refresh the data grid, the map form if one is open, and the native feature layer through
 * AlvoZoNET. Layer actions edit the Layers list in the shared VectorDataSettings, register new
 * layers, rebuild the layer grid, set Dirty and ask for a render. Most handlers log and show any
 * exception in a message box instead of letting it reach the toolbar.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Drawing;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using GeoAPI.Geometries;
using AlvoZo.NET;
using AlvoZo.Properties;
using AlvoZo.UI.Tools.Address;
using AlvoZo.UI.Tools.Map;
using AlvoZo.XML;
using AlvoZo.XML.Tools;
using Shared.Core;
using Shared.UI;
using Shared.UI.Controls.Grid;
using Shared.UI.Forms;
using log4net;


namespace AlvoZo.UI.Tools.VectorData
{
	public partial class VectorDataForm : TemplateToolControl
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnFeaturesRemoveAllBtnClick(object sender, ItemClickEventArgs e)
		{
			if (!Program.LicenseClient.CheckFeature("", true))
			{
				return;
			}
			try
			{
				if (TemplateMessageBox.ShowDialog(this, Resources.strDeleteAllObjects, Resources.strDeleteAllObjectsQuestion, SystemIcons.Question, MessageBoxButtons.YesNo, null, null, true, null) == DialogResult.Yes)
				{
					VectorDataSettings.LayerWrapper layerWrapper = (VectorDataSettings.LayerWrapper)this._barComboFeaturesLayer.EditValue;
					VectorLayerTools.DeleteAllFeatures(this._dicDbConnections[layerWrapper], layerWrapper);
					this.UpdateDataGrid();
					if (this._formMap != null)
					{
						this._formMap.UpdateMap();
					}
					// The native layer is addressed by its index, which GetFeatureLayerIndex
					// derives from the wrapper.
					int featureLayerIndex = this.GetFeatureLayerIndex(layerWrapper);
					AlvoZoNET.UpdateFeatureLayer(featureLayerIndex, "", 0);
					AlvoZoNET.RequestRender();
				}
			}
			catch (Exception exception)
			{
				LogManager.GetLogger(base.GetType()).Error(exception.Message, exception);
				TemplateMessageBox.ShowDialog(this, Resources.strError, exception, true);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnFeaturesMergeLinesBtnClick(object sender, ItemClickEventArgs e)
		{
			MergeGeometryForm instance = MergeGeometryForm.GetInstance(this._dicDbConnections, (VectorDataSettings)this._settings, OgcGeometryType.LineString);
			if (instance != null)
			{
				instance.FormClosed += this.OnMergeDialogClosed;
				this._gridData.Enabled = false;
				TemplateToolControl.EnableBar(this._barLayers, false);
				TemplateToolControl.EnableBar(this._barFeatures, false);
				this._notificationBar.Text = Resources.strNotificationVectorLineMergeStarted;
				// Hands this control's notification bar to the shared CalleToControl so the merge
				// progress is shown here.
				TemplateToolControl.CalleToControl.NotificationBar = this._notificationBar;
				instance.Show(this);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnFeaturesMergePolygonsBtnClick(object sender, ItemClickEventArgs e)
		{
			MergeGeometryForm instance = MergeGeometryForm.GetInstance(this._dicDbConnections, (VectorDataSettings)this._settings, OgcGeometryType.Polygon);
			if (instance != null)
			{
				instance.FormClosed += this.OnMergeDialogClosed;
				this._gridData.Enabled = false;
				TemplateToolControl.EnableBar(this._barLayers, false);
				TemplateToolControl.EnableBar(this._barFeatures, false);
				this._notificationBar.Text = Resources.strNotificationVectorPolygonMergeStarted;
				TemplateToolControl.CalleToControl.NotificationBar = this._notificationBar;
				instance.Show(this);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnFeaturesShowAllBtnClick(object sender, ItemClickEventArgs e)
		{
			try
			{
				VectorDataSettings.LayerWrapper layerWrapper = (VectorDataSettings.LayerWrapper)this._barComboFeaturesLayer.EditValue;
				if (this._dicDbConnections.ContainsKey(layerWrapper))
				{
					DbConnection dbConnection = this._dicDbConnections[layerWrapper];
					VectorLayerTools.SetAllFeaturesVisible(dbConnection, layerWrapper, true);
					this.UpdateDataGrid();
					int featureLayerIndex = this.GetFeatureLayerIndex(layerWrapper);
					AlvoZoNET.UpdateFeatureLayer(featureLayerIndex, "", 0);
					if (this._formMap != null)
					{
						this._formMap.UpdateMap();
					}
				}
			}
			catch (Exception exception)
			{
				LogManager.GetLogger(base.GetType()).Error(exception.Message, exception);
				TemplateMessageBox.ShowDialog(this, Resources.strError, exception, true);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnFeaturesHideAllBtnClick(object sender, ItemClickEventArgs e)
		{
			try
			{
				VectorDataSettings.LayerWrapper layerWrapper = (VectorDataSettings.LayerWrapper)this._barComboFeaturesLayer.EditValue;
				if (this._dicDbConnections.ContainsKey(layerWrapper))
				{
					DbConnection dbConnection = this._dicDbConnections[layerWrapper];
					VectorLayerTools.SetAllFeaturesVisible(dbConnection, layerWrapper, false);
					this.UpdateDataGrid();
					int featureLayerIndex = this.GetFeatureLayerIndex(layerWrapper);
					AlvoZoNET.UpdateFeatureLayer(featureLayerIndex, "", 0);
					if (this._formMap != null)
					{
						this._formMap.UpdateMap();
					}
				}
			}
			catch (Exception exception)
			{
				LogManager.GetLogger(base.GetType()).Error(exception.Message, exception);
				TemplateMessageBox.ShowDialog(this, Resources.strError, exception, true);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnFeaturesAddressLookupBtnClick(object sender, ItemClickEventArgs e)
		{
			if (!Program.LicenseClient.CheckFeature("", true))
			{
				return;
			}
			try
			{
				VectorDataSettings.LayerWrapper layerWrapper = (VectorDataSettings.LayerWrapper)this._barComboFeaturesLayer.EditValue;
				bool bHasAddressField = false;
				foreach (VectorDataSettings.FieldWrapper fieldWrapper in layerWrapper.FieldList)
				{
					if (fieldWrapper.Type == VectorDataSettings.FieldWrapper.FieldType.Address)
					{
						bHasAddressField = true;
						break;
					}
				}
				if (!bHasAddressField)
				{
					TemplateMessageBox.ShowDialog(this, Resources.strWarning, Resources.strVectorLayerNoAddressField, SystemIcons.Warning, MessageBoxButtons.OK, null, null, true, null);
				}
				else
				{
					// The usage hints are shown on every run, before the lookup dialog opens.
					TemplateMessageBox.ShowDialog(this, Resources.strUsageHints, Resources.strOnlineServiceUsageHints, SystemIcons.Information, MessageBoxButtons.OK, null, null, true, null);
					if (this._dicDbConnections.ContainsKey(layerWrapper))
					{
						DbConnection connection = this._dicDbConnections[layerWrapper];
						BatchAddressLookupForm batchAddressLookupForm = new BatchAddressLookupForm(this._formAddress, layerWrapper, connection);
						// The lookup dialog is modal, so the grid is reloaded only after it
						// closes, to show the addresses it wrote.
						batchAddressLookupForm.ShowDialog(this);
						this.UpdateDataGrid();
					}
				}
			}
			catch (Exception exception)
			{
				LogManager.GetLogger(base.GetType()).Error(exception.Message, exception);
				TemplateMessageBox.ShowDialog(this, Resources.strError, exception, true);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnAddWfsLayerBtnClick(object sender, ItemClickEventArgs e)
		{
			if (!Program.LicenseClient.CheckLicenseStatus(true))
			{
				return;
			}
			if (TemplateToolControl.Project.IsDefault)
			{
				TemplateMessageBox.ShowDialog(this, Resources.strWarning, Resources.strProjectSaveRequired, SystemIcons.Warning, MessageBoxButtons.OK, null, null, true, null);
				return;
			}
			ImportWfsLayerForm importWfsLayerForm = new ImportWfsLayerForm();
			if (importWfsLayerForm.ShowDialog(this) == DialogResult.OK)
			{
				VectorDataSettings vectorDataSettings = (VectorDataSettings)this._settings;
				// The imported layer is appended to the settings and the layer grid rebuilt;
				// RegisterSpatialLayer is not called here.
				vectorDataSettings.Layers.Add(importWfsLayerForm.ImportedLayer);
				this.Dirty = true;
				AlvoZoNET.RequestRender();
				this.UpdateLayerGrid();
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnAddNewLayerBtnClick(object sender, ItemClickEventArgs e)
		{
			if (!Program.LicenseClient.CheckFeature("", true))
			{
				return;
			}
			if (TemplateToolControl.Project.IsDefault)
			{
				TemplateMessageBox.ShowDialog(this, Resources.strWarning, Resources.strProjectSaveRequired, SystemIcons.Warning, MessageBoxButtons.OK, null, null, true, null);
				return;
			}
			try
			{
				// Data folder is the project file's directory joined with DataPath; for a project
				// in C:\Proj\a.prj and a DataPath of Data this gives C:\Proj\Data, and an absolute
				// DataPath replaces the directory entirely, as Path.Combine does.
				NewDbLayerForm newDbLayerForm = new NewDbLayerForm(Path.Combine(Path.GetDirectoryName(TemplateToolControl.Project.Filename), this._settings.DataPath));
				if (newDbLayerForm.ShowDialog(this) == DialogResult.OK)
				{
					VectorDataSettings vectorDataSettings = (VectorDataSettings)this._settings;
					// The layer is added to the settings before it is registered, so both the
					// settings and the registration refer to the same wrapper when the grid is
					// rebuilt.
					vectorDataSettings.Layers.Add(newDbLayerForm.NewLayer);
					this.RegisterSpatialLayer(newDbLayerForm.NewLayer, false);
					this.UpdateLayerGrid();
					this.Dirty = true;
					AlvoZoNET.RequestRender();
				}
			}
			catch (Exception exception)
			{
				LogManager.GetLogger(base.GetType()).Error(exception.Message, exception);
				TemplateMessageBox.ShowDialog(this, Resources.strError, exception, true);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnAddTextBtnClick(object sender, ItemClickEventArgs e)
		{
			if (!Program.LicenseClient.CheckFeature("", true))
			{
				return;
			}
			if (TemplateToolControl.Project.IsDefault)
			{
				TemplateMessageBox.ShowDialog(this, Resources.strWarning, Resources.strProjectSaveRequired, SystemIcons.Warning, MessageBoxButtons.OK, null, null, true, null);
				return;
			}
			try
			{
				ImportTextLayerForm importTextLayerForm = new ImportTextLayerForm(Path.Combine(Path.GetDirectoryName(TemplateToolControl.Project.Filename), this._settings.DataPath));
				if (importTextLayerForm.ShowDialog(this) == DialogResult.OK)
				{
					VectorDataSettings vectorDataSettings = (VectorDataSettings)this._settings;
					vectorDataSettings.Layers.Add(importTextLayerForm.ImportedLayer);
					this.RegisterSpatialLayer(importTextLayerForm.ImportedLayer, false);
					this.UpdateLayerGrid();
					this.Dirty = true;
					AlvoZoNET.RequestRender();
				}
			}
			catch (Exception exception)
			{
				LogManager.GetLogger(base.GetType()).Error(exception.Message, exception);
				TemplateMessageBox.ShowDialog(this, Resources.strError, exception, true);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnAddDbLayerBtnClick(object sender, ItemClickEventArgs e)
		{
			if (!Program.LicenseClient.CheckLicenseStatus(true))
			{
				return;
			}
			if (TemplateToolControl.Project.IsDefault)
			{
				TemplateMessageBox.ShowDialog(this, Resources.strWarning, Resources.strProjectSaveRequired, SystemIcons.Warning, MessageBoxButtons.OK, null, null, true, null);
				return;
			}
			VectorDataSettings vectorDataSettings = (VectorDataSettings)this._settings;
			ImportVectorLayerForm importVectorLayerForm = new ImportVectorLayerForm(Path.Combine(Path.GetDirectoryName(TemplateToolControl.Project.Filename), this._settings.DataPath));
			importVectorLayerForm.SelectedDBLayerFormatIdx = vectorDataSettings.SelectedDBLayerFormatIdx;
			if (importVectorLayerForm.ShowDialog(this) == DialogResult.OK)
			{
				// Each imported layer is added and registered in turn, keeping the order the
				// dialog returned them in.
				foreach (VectorDataSettings.LayerWrapper layerWrapper in importVectorLayerForm.ImportedLayers)
				{
					vectorDataSettings.Layers.Add(layerWrapper);
					this.RegisterSpatialLayer(layerWrapper, false);
				}
				vectorDataSettings.SelectedDBLayerFormatIdx = importVectorLayerForm.SelectedDBLayerFormatIdx;
				this.UpdateLayerGrid();
				this.Dirty = true;
				AlvoZoNET.RequestRender();
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnAddDatenartLayerBtnClick(object sender, ItemClickEventArgs e)
		{
			if (!Program.LicenseClient.CheckFeature("", true))
			{
				return;
			}
			if (TemplateToolControl.Project.IsDefault)
			{
				TemplateMessageBox.ShowDialog(this, Resources.strWarning, Resources.strProjectSaveRequired, SystemIcons.Warning, MessageBoxButtons.OK, null, null, true, null);
				return;
			}
			try
			{
				ImportDatenartForm importDatenartForm = new ImportDatenartForm(Path.Combine(Path.GetDirectoryName(TemplateToolControl.Project.Filename), this._settings.DataPath));
				if (importDatenartForm.ShowDialog(this) == DialogResult.OK && !CoreTools.IsEmpty<VectorDataSettings.LayerWrapper>(importDatenartForm.NewLayers))
				{
					VectorDataSettings vectorDataSettings = (VectorDataSettings)this._settings;
					foreach (VectorDataSettings.LayerWrapper layerWrapper in importDatenartForm.NewLayers)
					{
						vectorDataSettings.Layers.Add(layerWrapper);
						this.RegisterSpatialLayer(layerWrapper, false);
					}
					this.UpdateLayerGrid();
					this.Dirty = true;
					AlvoZoNET.RequestRender();
				}
			}
			catch (Exception exception)
			{
				LogManager.GetLogger(base.GetType()).Error(exception.Message, exception);
				TemplateMessageBox.ShowDialog(this, Resources.strError, exception, true);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnRemoveLayerBtnClick(object sender, ItemClickEventArgs e)
		{
			try
			{
				if (this._gvLayers.FocusedRowHandle >= 0 && !this._gvLayers.IsGroupRow(this._gvLayers.FocusedRowHandle))
				{
					if (TemplateMessageBox.ShowDialog(this, Resources.strDeleteLayerTitle, Resources.strDeleteLayerQuestion, SystemIcons.Question, MessageBoxButtons.YesNo, null, null, true, null) == DialogResult.Yes)
					{
						// The row object is the LayerWrapper itself, since the grid is bound to
						// the settings' layers.
						VectorDataSettings.LayerWrapper layer = (VectorDataSettings.LayerWrapper)this._gvLayers.GetRow(this._gvLayers.FocusedRowHandle);
						this.RemoveLayer(layer);
						this.UpdateLayerGrid();
						this.Dirty = true;
						AlvoZoNET.RequestRender();
					}
				}
			}
			catch (Exception exception)
			{
				LogManager.GetLogger(base.GetType()).Error(exception.Message, exception);
				TemplateMessageBox.ShowDialog(this, Resources.strError, exception, true);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnMoveLayerUpBtnClick(object sender, ItemClickEventArgs e)
		{
			try
			{
				if (this._gvLayers.FocusedRowHandle >= 0 && !this._gvLayers.IsGroupRow(this._gvLayers.FocusedRowHandle))
				{
					VectorDataSettings vectorDataSettings = (VectorDataSettings)this._settings;
					VectorDataSettings.LayerWrapper layerWrapper = (VectorDataSettings.LayerWrapper)this._gvLayers.GetRow(this._gvLayers.FocusedRowHandle);
					int iLayerIndex = vectorDataSettings.Layers.IndexOf(layerWrapper);
					if (iLayerIndex != 0)
					{
						vectorDataSettings.Layers.Remove(layerWrapper);
						vectorDataSettings.Layers.Insert(iLayerIndex - 1, layerWrapper);
						this.UpdateLayerGrid();
						// The combo is rebuilt too, because it lists the same layers in the same
						// order.
						this.UpdateLayerCombo();
					}
				}
			}
			catch (Exception exception)
			{
				LogManager.GetLogger(base.GetType()).Error(exception.Message, exception);
				TemplateMessageBox.ShowDialog(this, Resources.strError, exception, true);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnMoveLayerDownBtnClick(object sender, ItemClickEventArgs e)
		{
			try
			{
				if (this._gvLayers.FocusedRowHandle >= 0 && !this._gvLayers.IsGroupRow(this._gvLayers.FocusedRowHandle))
				{
					VectorDataSettings vectorDataSettings = (VectorDataSettings)this._settings;
					VectorDataSettings.LayerWrapper layerWrapper = (VectorDataSettings.LayerWrapper)this._gvLayers.GetRow(this._gvLayers.FocusedRowHandle);
					int iLayerIndex = vectorDataSettings.Layers.IndexOf(layerWrapper);
					if (iLayerIndex != vectorDataSettings.Layers.Count - 1)
					{
						vectorDataSettings.Layers.Remove(layerWrapper);
						vectorDataSettings.Layers.Insert(iLayerIndex + 1, layerWrapper);
						this.UpdateLayerGrid();
						this.UpdateLayerCombo();
					}
				}
			}
			catch (Exception exception)
			{
				LogManager.GetLogger(base.GetType()).Error(exception.Message, exception);
				TemplateMessageBox.ShowDialog(this, Resources.strError, exception, true);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void RefreshFeatures()
		{
			try
			{
				this.OnFeaturesSelectedLayerIndexChanged(this, EventArgs.Empty);
				foreach (VectorDataSettings.LayerWrapper layer in this._rpiComboLayers.Items)
				{
					VectorLayerTools.UpdateLayerProperties(this.GetFeatureLayerIndex(layer), "", layer);
				}
			}
			catch (Exception exception)
			{
				LogManager.GetLogger(base.GetType()).Error(exception.Message, exception);
				TemplateMessageBox.ShowDialog(this, Resources.strError, exception, true);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnFeaturesRefreshBtnClick(object sender, ItemClickEventArgs e)
		{
			try
			{
				this.RefreshFeatures();
			}
			catch (Exception exception)
			{
				LogManager.GetLogger(base.GetType()).Error(exception.Message, exception);
				TemplateMessageBox.ShowDialog(this, Resources.strError, exception, true);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnFeaturesFindBtnClick(object sender, ItemClickEventArgs e)
		{
			if (!this._gvData.IsFindPanelVisible)
			{
				this._gvData.ShowFindPanel();
				return;
			}
			this._gvData.HideFindPanel();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnFeaturesFilterBtnClick(object sender, ItemClickEventArgs e)
		{
			this._gvData.ShowFilterEditor(null);
		}
	}
}
