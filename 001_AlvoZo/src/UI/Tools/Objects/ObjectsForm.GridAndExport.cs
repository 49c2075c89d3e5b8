/*
 * Keeps the objects grid and the category combo box in step with the shared settings object,
 * creates new objects from project defaults, puts the objects on a map layer and exports them to
 * DXF and Excel. settings.ObjectList is the one list all of these read: the grid binds to it, the
 * map provider wraps it, and both exports walk it, writing only entries marked visible.
 * RegisterMapLayer must run before the layer is styled; until then ApplyLayerStyleToMap skips the
 * layer parts and GetMapStyle returns null. Most methods log any exception and show it in a dialog
 * instead of passing it on.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using System.Resources;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraGrid.Columns;
using log4net;
using AlvoZo.NET;
using AlvoZo.Properties;
using AlvoZo.UI.Tools.Map;
using AlvoZo.Utils;
using AlvoZo.XML;
using AlvoZo.XML.Projects;
using AlvoZo.XML.Tools;
using Shared.Core;
using Shared.Core.Common;
using Shared.Core.Exceptions;
using Shared.UI.Forms;
using SharpMap.Data;
using SharpMap.Layers;
using SharpMap.Rendering.Symbolizer;
using SharpMap.Rendering.Thematics;
using SharpMap.Styles;
using SlimMath;
using Convert = System.Convert;
using DashStyle = SharpMap.Rendering.DashStyle;
using Layer = netDxf.Tables.Layer;
using netDxf;
using netDxf.Entities;
using netDxf.Header;
using netDxf.Tables;
using OfficeOpenXml;




namespace AlvoZo.UI.Tools.Objects
{
    public partial class ObjectsForm : TemplateToolControl
    {
        #region Members

        /// <summary>
        /// Updates the objects grid
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void UpdateObjectsGrid()
        {
            // No valid handle?
            if (!IsHandleCreated)
                return;

            // The flag is set before anything else and cleared in the finally block, so it is
            // reset even when rebinding throws. Note that it is cleared before focus is restored,
            // so the focus change below runs with the flag already false.
            _bUpdating = true;

            // Get settings instance
            ObjectSettings settings = (ObjectSettings)_settings;

            // A view row handle can change when the grid re-sorts or rebinds, but the position in
            // the list does not. The focus is therefore saved as a data-source index and mapped
            // back to a handle afterwards. For example, handle 3 showing list entry 7 is saved as
            // 7 and later refocused on whatever handle entry 7 then has. A negative handle means
            // no data row is focused, so nothing is restored.
            int iObjectDataIndex = _gvObjects.FocusedRowHandle;
            if (iObjectDataIndex >= 0)
            {
                iObjectDataIndex = _gvObjects.GetDataSourceRowIndex(iObjectDataIndex);
            }


            // Block for minimize update time
            try
            {
                // BeginUpdate stops repainting until the EndUpdate at the end of the finally
                // block, which runs on every path, so the grid cannot be left locked.
                _gridObjects.BeginUpdate();

                // Update datasource of grid
                if (_gridObjects.DataSource != settings.ObjectList)
                    _gridObjects.DataSource = settings.ObjectList;
            }
            // Catch all (!) exceptions and print as message box
            catch (Exception ex)
            {
                // The error is shown and not rethrown, so the finally block still refreshes the
                // grid and restores the focus.
                log4net.LogManager.GetLogger(this.GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex);
            }
            finally
            {
                // The DataSource is only reassigned when the list reference changes. This refresh
                // is what picks up added, removed or edited entries in the same list.
                _gridObjects.RefreshDataSource();

                // Cleared here, before the focus is set, so handlers fired by the focus change see
                // the update as finished.
                _bUpdating = false;

                if (iObjectDataIndex >= 0)
                {
                    // Select row
                    iObjectDataIndex = _gvObjects.GetRowHandle(iObjectDataIndex);
                    // GetRowHandle gives a negative value when the saved index no longer maps to a
                    // row, for example after the list shrank. In that case the grid keeps its own
                    // focus.
                    if (iObjectDataIndex >= 0)
                    {
                        _gvObjects.FocusedRowHandle = iObjectDataIndex;
                        // Scrolls so the restored row is on screen, not only focused.
                        _gvObjects.MakeRowVisible(iObjectDataIndex);
                    }
                }

                // Ending the update last means the refresh and the focus change end in a single
                // repaint.
                _gridObjects.EndUpdate();
            }
        }

        /// <summary>
        /// Updates the categories
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void UpdateCategories()
        {
            // The outer try catches an exception thrown by EndUpdate in the inner finally block.
            // The inner catch handles everything before that.
            try
            {
                try
                {
                    // Paired with the EndUpdate in the inner finally block, so the combo is
                    // unlocked even if filling the list fails.
                    _barComboCategories.BeginUpdate();

                    // The selection is read before Items.Clear so it can be put back once the list
                    // has been rebuilt.
                    object oldValue = _barComboCategories.EditValue;

                    // Update categories from settings
                    repositoryItemComboBox1.Items.Clear();
                    // The default entry always goes in first. This keeps Items[0] valid for the
                    // fallback below, even when settings.Categories is empty.
                    repositoryItemComboBox1.Items.Add(Resources.strCategoryDefault);

                    // Get settings instance
                    ObjectSettings settings = (ObjectSettings)_settings;

                    foreach (string strCategory in settings.Categories)
                    {
                        // The Contains check drops repeated categories and any category equal to
                        // the default text. For example, categories {"A", "A"} give the items
                        // {default, "A"}.
                        if (!repositoryItemComboBox1.Items.Contains(strCategory))
                        {
                            repositoryItemComboBox1.Items.Add(strCategory);
                        }
                    }

                    // Restore the previously selected value or use the first item if none. The restoration is necessary due to the recreation of the items vs. the calls of PopulateColumns!

                    if (oldValue != null && repositoryItemComboBox1.Items.Contains(oldValue))
                    {
                        // The old value is kept only if it still exists after the rebuild. A
                        // category removed from the settings falls back to the default entry.
                        _barComboCategories.EditValue = oldValue;
                    }
                    else
                    {
                        // Index 0 is always the default entry added above.
                        _barComboCategories.EditValue = repositoryItemComboBox1.Items[0];
                    }
                }
                // Catch all (!) exceptions and print as message box
                catch (Exception ex)
                {
                    log4net.LogManager.GetLogger(this.GetType()).Error(ex.Message, ex);
                    TemplateMessageBox.ShowDialog(this, Resources.strError, ex);
                }
                finally
                {
                    _barComboCategories.EndUpdate();
                }
            }
            // Catch all (!) exceptions and print as message box
            catch (Exception ex)
            {
                log4net.LogManager.GetLogger(this.GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex);
            }
        }

        /// <summary>
        /// Gets the objects'index
        /// </summary>
        /// <param name="wrapper">The wrapper.</param>
        /// <param name="iIndex">Index of the i.</param>
        /// <returns/>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool GetObjectIndex(ObjectSettings.ObjectWrapper wrapper, out int iIndex)
        {
            // Preset to -1 so the caller gets -1 and false both when the wrapper is not in the
            // list and when an exception is caught.
            iIndex = -1;
            try
            {
                ObjectSettings settings = (ObjectSettings)_settings;

                // IndexOf returns -1 when the wrapper is not in ObjectList, which makes the method
                // return false.
                iIndex = settings.ObjectList.IndexOf(wrapper);
            }
            // Catch all (!) exceptions and print as message box
            catch (Exception ex)
            {
                log4net.LogManager.GetLogger(this.GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex);
            }

            // Success is judged only by the index. When it returns false, iIndex is -1.
            return (iIndex >= 0);
        }

        /// <summary>
        /// Gets the objects'wrapper
        /// </summary>
        /// <param name="iIndex">Index of the i.</param>
        /// <returns/>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private ObjectSettings.ObjectWrapper GetObjectWrapper(int iIndex)
        {
            // Stays null for any index outside the list.
            ObjectSettings.ObjectWrapper retVal = null;

            ObjectSettings settings = (ObjectSettings)_settings;

            // Both bounds are checked, so -1 (what GetObjectIndex gives on failure) or an index
            // past the end returns null instead of throwing.
            if (iIndex >= 0 && iIndex < settings.ObjectList.Count)
            {
                retVal = settings.ObjectList[iIndex];
            }

            return retVal;
        }

        #endregion

        #region Methods
        /// <summary>
        /// Repeats an object
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public void RepeatObject()
        {
            // Uses the _iLastType and _lastMode values as they are now. Every guard in
            // CreateObject still applies.
            CreateObject(_iLastType, _lastMode);
        }

        /// <summary>
        /// Creates an object
        /// </summary>
        /// <param name="iType">Index of the object type</param>
        /// <param name="mode">The mode to use</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public void CreateObject(int iType, AlvoZoProject.ObjectInsertMode mode)
        {
            // No valid handle?
            if (!IsHandleCreated || AlvoZoNET.IsModelLoaded() == 0)
                return;

            // No objects?
            if (AlvoZoNET.HasFeature((int)AlvoZoNET.EFeature.Objects) == 0)
            {
                // Without the objects feature the request is dropped without any message.
                return;
            }

            // Ignore misc. marker
            if (iType == (int)AlvoZoNET.EObjectType.Misc)
                return;

            // Execute in GUI thread?
            if (InvokeRequired)
            {
                // The call is queued on the UI thread and this call returns at once. The queued
                // call runs every guard again before creating anything.
                BeginInvoke(new MethodInvoker(() => CreateObject(iType, mode)));
                return;
            }

            // Errors from building the defaults or from the overload are logged and shown in a
            // dialog here, not passed to the caller.
            try
            {
                // Query settings instance
                ObjectSettings settings = (ObjectSettings)_settings;

                // Create new wrapper
                ObjectSettings.ObjectWrapper wrapper = new ObjectSettings.ObjectWrapper
                                                       {
                                                          Type = iType,
                                                          DimensionX = Project.DimensionX,
                                                          DimensionY = Project.DimensionY,
                                                          DimensionZ = Project.DimensionZ
                                                       };

                // Any custom object definition provided?
                SetObjectDimensions(wrapper);

                // The ARGB colour is built from the four project colour components. The temporary
                // wrapper exists only to hold dimensions: it starts with the project values,
                // SetObjectDimensions may replace them by type, and only those dimensions go to
                // the overload. The overload also gets the current category name, a null argument
                // and the project insert offset.
                Color color = Color.FromArgb(Project.ColorAlpha, Project.ColorRed, Project.ColorGreen,
                                             Project.ColorBlue);

                // Create new object wrapper, using standard values from ProjectSettings
                CreateObject(iType, mode, settings.ObjectCategoryProperties.Name, color, wrapper.DimensionX, wrapper.DimensionY, wrapper.DimensionZ, null, Project.InsertOffset);
            }
            // Catch all (!) exceptions and print as message box
            catch (Exception ex)
            {
                log4net.LogManager.GetLogger(this.GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex);
            }
        }

        /// <summary>
        /// Registers the object map layer
        /// </summary>
        /// <param name="bForce">if set to <c>true</c> [b force].</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]private void RegisterMapLayer(bool bForce)
        {
            // The lock makes the check and the creation one step, so two concurrent callers cannot
            // both create layers. Without bForce, the method returns when the map is not ready or
            // a layer already exists. With bForce it always builds a new provider and new layers.
            lock (this)
            {
                // Map not ready or already registered?
                if ((!_formMap.IsMapReady || _layerObjects != null) && !bForce)
                    return;

                // Update settings object
                ObjectSettings settings = (ObjectSettings)_settings;

                // Create a provider
                _prvObjects = new OptimizedGeometryProvider<ObjectSettings.ObjectWrapper>(settings.ObjectList, Caption);

                // The provider wraps the live ObjectList, so the map reads the same entries as the
                // grid. CreateVectorLayer returns a label layer as V1 and the vector layer as V2.
                Pair<LabelLayer, VectorLayer> layer = _formMap.CreateVectorLayer(Caption, _prvObjects);

                // The label layer shows the column named by Resources.strCaption, which is set
                // below.
                _layerLabels = layer.V1;
                // Setting this field also stops later non-forced calls from registering again.
                _layerObjects = layer.V2;

                // Mark layer for proper clean-up
                _layerObjects.Tag = this;

                // Update labels
                _layerLabels.LabelColumn = Resources.strCaption;

                // Update layer styles
                _layerObjects.Theme = new CustomTheme(GetMapStyle);
                // The theme is set first so the redraw in ApplyLayerStyleToMap already uses
                // per-row styles from GetMapStyle.
                ApplyLayerStyleToMap();
            }
        }

        /// <summary>
        /// Gets the map style to draw.
        /// </summary>
        /// <param name="dr">FeatureDataRow dataset row</param>
        /// <returns>IStyle style object for drawing</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]private IStyle GetMapStyle(FeatureDataRow dr)
        {
            // Returns null when the layer or its style is missing, or when an exception is caught.
            IStyle retVal = null;
            try
            {
                // Invalid layer object
                if (_layerObjects == null)
                    return null;
                // Every branch below changes and returns _layerObjects.Style, so a missing style
                // has to stop the method here.
                if (_layerObjects.Style == null)
                    return null;

                // Query settings object
                ObjectSettings settings = (ObjectSettings)_settings;
                
                // Using fixed custom color?
                if (settings.UseFixedMapColor)
                {
                    // A fixed colour overrides the per-row colour for every feature.
                    Color color = settings.FixedMapColor;

                    // The casts expect these exact symbolizer and brush types. Any other type
                    // throws InvalidCastException, which is caught below, and the method returns
                    // null.
                    PathPointSymbolizer psym = (PathPointSymbolizer)_layerObjects.Style.PointSymbolizer;

                    SolidBrush solidBrush = (SolidBrush)psym.Fill;
                    solidBrush.Color = color;

                    BasicLineSymbolizer bsym = (BasicLineSymbolizer)_layerObjects.Style.LineSymbolizer;
                    bsym.Line.Color = color;

                    _layerObjects.Style.Line.Color = color;
                    ((SolidBrush)_layerObjects.Style.PointColor).Color = color;
                    ((SolidBrush)_layerObjects.Style.Fill).Color = color;
                }
                else
                {
                    // Using known color?
                    if (dr[Resources.strColor] != null)
                    {
                        // One style object is shared by every row. It is recoloured for this row
                        // and then returned, so a row without a colour value is drawn in whatever
                        // colour the previous row left on it.
                        Color color = (Color)dr[Resources.strColor];

                        PathPointSymbolizer psym = (PathPointSymbolizer) _layerObjects.Style.PointSymbolizer;

                        SolidBrush solidBrush = (SolidBrush) psym.Fill;
                        solidBrush.Color = color;

                        BasicLineSymbolizer bsym = (BasicLineSymbolizer) _layerObjects.Style.LineSymbolizer;
                        bsym.Line.Color = color;

                        _layerObjects.Style.Line.Color = color;
                        ((SolidBrush) _layerObjects.Style.PointColor).Color = color;
                        ((SolidBrush) _layerObjects.Style.Fill).Color = color;
                    }
                }

                // The same shared style instance is returned for every row, recoloured as above.
                retVal = _layerObjects.Style;
            }
            // Catch all (!) exceptions and print as message box
            catch (Exception ex)
            {
                // No dialog is shown here, unlike the other handlers. The debugger stops only when
                // one is attached.
                log4net.LogManager.GetLogger(this.GetType()).Error(ex.Message, ex);
                if (Debugger.IsAttached)
                    Debugger.Break();
            }
            return retVal;
        }

        /// <summary>
        /// Applies the layer style to the map
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]private void ApplyLayerStyleToMap()
        {
            // Query settings object
            ObjectSettings settings = (ObjectSettings)_settings;

            // Considered available?
            if (_layerObjects != null)
            {
                // Each step checks its own object, so this can be called before RegisterMapLayer
                // has created the layers.
                _layerObjects.MeterScaleHint = settings.MapMarkerSize;
            }
            if (_layerLabels != null)
            {
                // Labels follow the LabelsVisible setting of the current category.
                _layerLabels.Enabled = settings.ObjectCategoryProperties.LabelsVisible;
            }

            if (_formMap != null && _formMap.IsMapReady)
            {
                // The redraw is skipped while the map is missing or not ready.
                _formMap.UpdateMap();
            }
        }

        /// <summary>
        /// Do the DXF export
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void DoDxfExport()
        {
            try
            {
                // Query filename
                SaveFileDialog dlg = new SaveFileDialog
                                         {
                                            Filter = Resources.strDxfFileFilter,
                                            DefaultExt = ".dxf"
                    };
                // A cancelled dialog exports nothing and shows no message.
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    DxfDocument doc = new DxfDocument();
                    // The drawing is written in the AutoCAD 2010 DXF format.
                    doc.DrawingVariables.AcadVer = DxfVersion.AutoCad2010;

                    // Prepare color
                    AciColor color = new AciColor(Color.Black);
                    
                    // Query settings object
                    ObjectSettings settings = (ObjectSettings)_settings;

                    foreach (ObjectSettings.ObjectWrapper obj in settings.ObjectList)
                    {
                        if (obj.Visible)
                        {
                            // Define a layer
                            Layer layer;

                            // The cleaned category text is used as the layer name. Categories that
                            // clean to the same text share one layer.
                            string strCategory = CoreTools.MakeValidFilenameWithoutUmlauts(obj.Category);
                            // Each layer is created once and then looked up, so all visible
                            // objects of a category end up on the same layer.
                            if (!doc.Layers.Contains(strCategory))
                            {
                                doc.Layers.Add(new Layer(strCategory));
                            }
                            layer = doc.Layers[strCategory];

                            // Evaluate bounding box of object (adopted from PrimitiveObject)
                            const float fDefaultDimension = 0.5f;

                            // The four corners form a unit square centred at the origin in the
                            // local X/Z plane. Scaling then gives the object's full footprint.
                            Vector3 v1 = new Vector3(-fDefaultDimension, 0f, -fDefaultDimension);
                            Vector3 v2 = new Vector3(fDefaultDimension, 0f, -fDefaultDimension);
                            Vector3 v3 = new Vector3(fDefaultDimension, 0f, fDefaultDimension);
                            Vector3 v4 = new Vector3(-fDefaultDimension, 0f, fDefaultDimension);

                            // X is scaled by DimensionX and the local Z by DimensionY. DimensionZ
                            // goes on the local Y axis, which is later written as the DXF Z value.
                            Matrix matrix = Matrix.Scaling(obj.DimensionX, obj.DimensionZ, obj.DimensionY);
                            // Degrees are turned into radians, and 90° is taken off the yaw.
                            // Example: yaw 90°, pitch 0, roll 0, DimensionX 4, DimensionY 2 and
                            // position (10, 20, 0) give no rotation. v1 scales to (-2, 0, -1), so
                            // the DXF point is (8, 19, 0); v3 gives (12, 21, 0).
                            float fYaw = Convert.ToSingle(obj.OrientationYaw * 0.01745329251994329576923690768489);
                            fYaw = Convert.ToSingle((fYaw - (Math.PI / 2.0)) * 1.0);
                            Matrix      matObject = matrix *
                                      Matrix.RotationYawPitchRoll(fYaw,
                                            Convert.ToSingle(obj.OrientationPitch * 0.01745329251994329576923690768489),
                                            Convert.ToSingle(obj.OrientationRoll * 0.01745329251994329576923690768489));
                            // With scaling applied before rotation in the product, each corner is
                            // first sized and then turned.
                            v1 = Vector3.TransformCoordinate(v1, matObject);
                            v2 = Vector3.TransformCoordinate(v2, matObject);
                            v3 = Vector3.TransformCoordinate(v3, matObject);
                            v4 = Vector3.TransformCoordinate(v4, matObject);

                            // Restore floatingpoint context, since PMVO changes this to single precision...
                            Native._fpreset();

                            // Finally create polyline entity (BBox)
                            List<PolylineVertex> vertices = new List<PolylineVertex>
                                                            {
                                                                new PolylineVertex(Convert.ToDouble(v1.X) + obj.PositionX, Convert.ToDouble(v1.Z) + obj.PositionY, v1.Y + obj.PositionZ),
                                                                new PolylineVertex(Convert.ToDouble(v2.X) + obj.PositionX, Convert.ToDouble(v2.Z) + obj.PositionY, v2.Y + obj.PositionZ),
                                                                new PolylineVertex(Convert.ToDouble(v3.X) + obj.PositionX, Convert.ToDouble(v3.Z) + obj.PositionY, v3.Y + obj.PositionZ),
                                                                new PolylineVertex(Convert.ToDouble(v4.X) + obj.PositionX, Convert.ToDouble(v4.Z) + obj.PositionY, v4.Y + obj.PositionZ),
                                                                new PolylineVertex(Convert.ToDouble(v1.X) + obj.PositionX, Convert.ToDouble(v1.Z) + obj.PositionY, v1.Y + obj.PositionZ)
                                                            };

                            // The fifth vertex repeats the first corner, and the true flag marks
                            // the polyline as closed.
                            Polyline polyline = new Polyline(vertices, true);
                            // Every entity is drawn in black, whatever the object's own colour.
                            polyline.Color = color;
                            polyline.Layer = layer;
                            // Add to document
                            doc.AddEntity(polyline);
                        }
                    }

                    // Save to file
                    doc.Save(dlg.FileName, false);

                    // Inform user
                    TemplateMessageBox.ShowDialog(this, Resources.strSuccess, Resources.strObjectsSaved,
                                                  SystemIcons.Information,
                                                  MessageBoxButtons.OK);
                }
            }
                // Catch all (!) exceptions and print as message box
            catch (Exception ex)
            {
                // A failure while writing is logged and shown, and the success message is skipped.
                log4net.LogManager.GetLogger(this.GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex);
            }
        }

        /// <summary>
        /// Do the Excel export
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void DoExcelExport()
        {
            try
            {
                // Query filename
                SaveFileDialog dlg = new SaveFileDialog
                                     {
                                        Filter = Resources.strXlsFileFilter,
                                        DefaultExt = ".xlsx"
                    };
                // A cancelled dialog exports nothing and shows no message.
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    // The native call fills this buffer with the model description. If that is
                    // empty, the current date and time become the worksheet name.
                    StringBuilder sbName = new StringBuilder(512);
                    // Retrieve project name
                    AlvoZoNET.GetModelDescription(sbName);
                    string strName = sbName.ToString();

                    if (string.IsNullOrEmpty(strName))
                    {
                        strName = DateTime.Now.ToString();
                    }

                    // Query settings object
                    ObjectSettings settings = (ObjectSettings)_settings;

                    // FileMode.Create overwrites an existing file. The stream is closed when the
                    // using block ends.
                    using (FileStream fs = new FileStream(dlg.FileName, FileMode.Create))
                    {
                        ExcelPackage pck = new ExcelPackage(fs);

                        ExcelWorksheet sheet = pck.Workbook.Worksheets.Add(strName);

                        // Row 1 holds the headers. Their column order must match the cell indexes
                        // used for the data rows below.
                        sheet.Cells[1, 1].Value = "No.";
                        sheet.Cells[1, 1].Style.Font.Bold = true;

                        sheet.Cells[1, 2].Value = "Label";
                        sheet.Cells[1, 2].Style.Font.Bold = true;

                        sheet.Cells[1, 3].Value = "Type";
                        sheet.Cells[1, 3].Style.Font.Bold = true;

                        sheet.Cells[1, 4].Value = "Category";
                        sheet.Cells[1, 4].Style.Font.Bold = true;

                        sheet.Cells[1, 5].Value = "DimX";
                        sheet.Cells[1, 5].Style.Font.Bold = true;

                        sheet.Cells[1, 6].Value = "DimY";
                        sheet.Cells[1, 6].Style.Font.Bold = true;

                        sheet.Cells[1, 7].Value = "DimZ";
                        sheet.Cells[1, 7].Style.Font.Bold = true;

                        sheet.Cells[1, 8].Value = "Yaw";
                        sheet.Cells[1, 8].Style.Font.Bold = true;

                        sheet.Cells[1, 9].Value = "Pitch";
                        sheet.Cells[1, 9].Style.Font.Bold = true;

                        sheet.Cells[1, 10].Value = "Roll";
                        sheet.Cells[1, 10].Style.Font.Bold = true;

                        sheet.Cells[1, 11].Value = "R";
                        sheet.Cells[1, 11].Style.Font.Bold = true;

                        sheet.Cells[1, 12].Value = "G";
                        sheet.Cells[1, 12].Style.Font.Bold = true;

                        sheet.Cells[1, 13].Value = "B";
                        sheet.Cells[1, 13].Style.Font.Bold = true;

                        sheet.Cells[1, 14].Value = "Alpha";
                        sheet.Cells[1, 14].Style.Font.Bold = true;

                        sheet.Cells[1, 15].Value = "Px";
                        sheet.Cells[1, 15].Style.Font.Bold = true;

                        sheet.Cells[1, 16].Value = "Py";
                        sheet.Cells[1, 16].Style.Font.Bold = true;

                        sheet.Cells[1, 17].Value = "Pz";
                        sheet.Cells[1, 17].Style.Font.Bold = true;

                        // Write out lines
                        int iRow = 2;
                        // Hidden objects are skipped and take up no row.
                        foreach (ObjectSettings.ObjectWrapper wrapper in settings.ObjectList)
                        {
                            if (wrapper.Visible)
                            {
                                // The number comes from the sheet row, not the list position, and
                                // is written as text. For example, if the second of five objects
                                // is hidden, the four visible ones are numbered 1 to 4.
                                sheet.Cells[iRow, 1].Value = (iRow - 1).ToString();

                                sheet.Cells[iRow, 2].Value = wrapper.Caption;

                                sheet.Cells[iRow, 3].Value = GetObjectTypeString(wrapper.Type);

                                sheet.Cells[iRow, 4].Value = wrapper.Category;

                                sheet.Cells[iRow, 5].Value = wrapper.DimensionX;

                                sheet.Cells[iRow, 6].Value = wrapper.DimensionY;

                                sheet.Cells[iRow, 7].Value = wrapper.DimensionZ;

                                sheet.Cells[iRow, 8].Value = wrapper.OrientationYaw;

                                sheet.Cells[iRow, 9].Value = wrapper.OrientationPitch;

                                sheet.Cells[iRow, 10].Value = wrapper.OrientationRoll;

                                sheet.Cells[iRow, 11].Value = wrapper.ColorRed;

                                sheet.Cells[iRow, 12].Value = wrapper.ColorGreen;

                                sheet.Cells[iRow, 13].Value = wrapper.ColorBlue;

                                sheet.Cells[iRow, 14].Value = wrapper.ColorAlpha;

                                sheet.Cells[iRow, 15].Value = wrapper.PositionX;

                                sheet.Cells[iRow, 16].Value = wrapper.PositionY;

                                sheet.Cells[iRow, 17].Value = wrapper.PositionZ;
                                // The row counter moves on only after an object was written, which
                                // keeps both the rows and the numbers without gaps.
                                iRow++;
                            }
                        }

                        // The package must be saved here, inside the using block, while the stream
                        // is still open.
                        pck.Save();
                    }

                    // Inform user
                    TemplateMessageBox.ShowDialog(this, Resources.strSuccess, Resources.strObjectsSaved,
                                                  SystemIcons.Information,
                                                  MessageBoxButtons.OK);
                }
            }
                // Catch all (!) exceptions and print as message box
            catch (Exception ex)
            {
                // Any failure is logged and shown, and the success message is not shown.
                log4net.LogManager.GetLogger(this.GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex);
            }
        }
        #endregion
    }
}
