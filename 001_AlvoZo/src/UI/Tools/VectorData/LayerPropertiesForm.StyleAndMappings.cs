/*
 * These event handlers belong to the layer properties dialog. Most of them pass each edit straight
 * to the native viewer through AlvoZoNET, copy the same value into the _wrapper settings object,
 * set _bDirty and usually ask for a render, so the view updates while the dialog is still open.
 * The value-change handlers return early while _bUpdating is set, so controls filled while that
 * flag is on do not write anything back. Attribute color mappings are kept as a string-to-Color
 * dictionary on the wrapper and shown as Pair<string, Color> grid rows. Adding, removing,
 * importing, generating or editing a mapping changes that data and then rebuilds the grid with
 * UpdateColorMappings. On close, the dialog saves the editing options that belong only to vector
 * layers, releases the database connection and sets DialogResult from _bDirty.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Columns.Serializer;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using log4net;
using Shared.Core.Common;
using Shared.Sqlite;
using Shared.UI;
using Shared.UI.Forms;
using AlvoZo.NET;
using AlvoZo.Properties;
using AlvoZo.XML.Tools;
using static AlvoZo.XML.Tools.VectorDataSettings;

namespace AlvoZo.UI.Tools.VectorData
{
    public partial class LayerPropertiesForm : TemplateDialogForm
    {
        #region Events

        /// <summary>
        /// Unlike the other toggles, 2D visibility is only stored in the wrapper: this handler
        /// makes no viewer call and no render request. The min and max scale controls and their
        /// labels are enabled only while the layer is visible in 2D.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnMapVisibleCheckedChanged(object sender, EventArgs e)
        {
            if (_bUpdating)
                return;

            try
            {
                _wrapper.Visible2D = _checkMapVisible.Checked;
                _udMinScale.Enabled = _udMaxScale.Enabled = _lblMinScale.Enabled = _lblMaxScale.Enabled = _wrapper.Visible2D;
                _bDirty = true;
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnMeasureVisibleCheckedChanged(object sender, EventArgs e)
        {
            if (_bUpdating)
                return;

            try
            {
                // The viewer takes the flag as an int, so the check state is sent as 1 or 0 before
                // the wrapper is updated and a render is requested.
                AlvoZoNET.SetFeatureLayerMeasureVisible(_iLayerIndex, _strCategoryName, _checkMeasureVisible.Checked ? 1 : 0);
                _wrapper.MeasureVisible = _checkMeasureVisible.Checked;
                _bDirty = true;
                AlvoZoNET.RequestRender();
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex);
            }
        }

        /// <summary>
        /// All style radio buttons share this handler, and the sender identifies the button. For
        /// example, clicking _radioLineSegmentedPlane sends (-1, 3, -1) to the viewer, so only
        /// LineStyle becomes 3.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnStyleRadioCheckedChanged(object sender, EventArgs e)
        {
            if (_bUpdating)
                return;

            try
            {
                // -1 marks the two geometry kinds that this click does not change. These values
                // are passed to the viewer below; only the changed kind is copied into the wrapper.
                int iPointStyle = -1, iLineStyle = -1, iPolygonStyle = -1;

                // CheckedChanged is also raised for the button being cleared in a radio group.
                // Only the newly checked button is handled, so each click applies its style once.
                // A sender that is not a CheckEdit passes this check.
                var checkEdit = sender as CheckEdit;
                if ((checkEdit != null) && !(checkEdit.Checked))
                    return;

                // The codes do not follow the button order: the circle is 1 and the sphere is 0.
                if      (sender == _radioPointCircle)          iPointStyle = 1;
                else if (sender == _radioPointSphere)          { iPointStyle = 0; }
                else if (sender == _radioPointSymbol)          iPointStyle = 2;
                else if (sender == _radioLineSimpleQuad)       iLineStyle = 0;
                else if (sender == _radioLineSegmentedQuad)    iLineStyle = 1;
                else if (sender == _radioLineSimplePlane)      iLineStyle = 2;
                else if (sender == _radioLineSegmentedPlane)   iLineStyle = 3;
                else if (sender == _radioLineSimpleWall)       iLineStyle = 4;
                else if (sender == _radioLineSegmentedWall)    iLineStyle = 5;
                else if (sender == _radioPolygonSimple)        iPolygonStyle = 0;
                else if (sender == _radioPolygonBordered)      iPolygonStyle = 1;
                else if (sender == _radioPolygonFrame)         iPolygonStyle = 2;

                // The viewer is called first, so if it throws, the wrapper keeps its old styles
                // and the dialog is not marked dirty.
                AlvoZoNET.SetFeatureLayerStyle(_iLayerIndex, _strCategoryName, iPointStyle, iLineStyle, iPolygonStyle);
                if (iPointStyle >= 0) _wrapper.PointStyle = iPointStyle;
                if (iLineStyle >= 0) _wrapper.LineStyle = iLineStyle;
                if (iPolygonStyle >= 0) _wrapper.PolygonStyle = iPolygonStyle;

                _bDirty = true;
                AlvoZoNET.RequestRender();
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex);
            }
        }

        /// <summary>
        /// Three checkboxes share this handler. It sends all three current states to the viewer
        /// each time, whichever box changed, so the viewer and the wrapper always hold the full
        /// set.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnHeightOffsetRelativeCheckedChanged(object sender, EventArgs e)
        {
            if (_bUpdating)
                return;

            try
            {
                 AlvoZoNET.SetFeatureLayerOffsetRelativeToTerrain(_iLayerIndex, _strCategoryName, _checkOffsetRelativeToTerrain.Checked ? 1 : 0);
                AlvoZoNET.SetFeatureLayerOffsetRelativeToPanoramaOnly(_iLayerIndex, _strCategoryName, _checkPanoramaHeightOnly.Checked ? 1 : 0);
                AlvoZoNET.SetFeatureLayerCreatePlanarFeatures(_iLayerIndex, _strCategoryName, _checkCreatePlanarFeatures.Checked ? 1 : 0);
                
                _wrapper.HeightOffsetRelativeToTerrain = _checkOffsetRelativeToTerrain.Checked;
                _wrapper.HeightOffsetRelativeToPanoramaOnly = _checkPanoramaHeightOnly.Checked;
                _wrapper.CreatePlanarFeatures = _checkCreatePlanarFeatures.Checked;

                _bDirty = true;

                // Panorama-only height and planar features are enabled only while the offset is
                // relative to the terrain. Their checked values are still sent above when they are
                // disabled.
                _checkPanoramaHeightOnly.Enabled = _checkCreatePlanarFeatures.Enabled = _checkOffsetRelativeToTerrain.Checked;
                AlvoZoNET.RequestRender();
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnOffsetValueChanged(object sender, EventArgs e)
        {
            if (_bUpdating)
                return;

            try
            {
                // The value is converted once, and the same double goes to both the viewer and the
                // wrapper, so the two never differ.
                var dbValue = Convert.ToDouble(_udOffset.Value);
                AlvoZoNET.SetFeatureLayerHeightOffset(_iLayerIndex, _strCategoryName, dbValue);
                _wrapper.HeightOffset = dbValue;
                _bDirty = true;
                AlvoZoNET.RequestRender();
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex);
            }
        }

        /// <summary>
        /// Seven attribute combo boxes share this handler. The wrapper takes the new attribute name
        /// only when the viewer's setter returns a positive value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnSelectedAttributeIndexChanged(object sender, EventArgs e)
        {
            if (_bUpdating)
                return;

            try
            {
                if (sender == _comboIdAttribute)
                {
                    if (AlvoZoNET.SetFeatureLayerIdAttributeName(_iLayerIndex, _strCategoryName, _comboIdAttribute.SelectedItem.ToString()) > 0)
                        _wrapper.IdAttribute = _comboIdAttribute.SelectedItem.ToString();
                }
                else if (sender == _comboLabelAttribute)
                {
                    if (AlvoZoNET.SetFeatureLayerLabelAttributeName(_iLayerIndex, _strCategoryName, _comboLabelAttribute.SelectedItem.ToString()) > 0)
                        _wrapper.LabelAttribute = _comboLabelAttribute.SelectedItem.ToString();
                }
                else if (sender == _comboHeightAttribute)
                {
                    if (AlvoZoNET.SetFeatureLayerHeightAttributeName(_iLayerIndex, _strCategoryName, _comboHeightAttribute.SelectedItem.ToString()) > 0)
                        _wrapper.HeightAttribute = _comboHeightAttribute.SelectedItem.ToString();
                }
                else if (sender == _comboScaleAttribute)
                {
                    if (AlvoZoNET.SetFeatureLayerScaleAttributeName(_iLayerIndex, _strCategoryName, _comboScaleAttribute.SelectedItem.ToString()) > 0)
                        _wrapper.ScaleAttribute = _comboScaleAttribute.SelectedItem.ToString();
                }
                else if (sender == _comboColorAttribute)
                {
                    if (AlvoZoNET.SetFeatureLayerColorAttributeName(_iLayerIndex, _strCategoryName, _comboColorAttribute.SelectedItem.ToString()) > 0)
                        _wrapper.ColorAttribute = _comboColorAttribute.SelectedItem.ToString();
                }
                else if (sender == _comboActionAttribute)
                {
                    if (AlvoZoNET.SetFeatureLayerActionAttributeName(_iLayerIndex, _strCategoryName, _comboActionAttribute.SelectedItem.ToString()) > 0)
                        _wrapper.ActionAttribute = _comboActionAttribute.SelectedItem.ToString();
                }
                else if (sender == _comboSymbolAttribute)
                {
                    if (AlvoZoNET.SetFeatureLayerSymbolAttributeName(_iLayerIndex, _strCategoryName, _comboSymbolAttribute.SelectedItem.ToString()) > 0)
                        _wrapper.SymbolAttribute = _comboSymbolAttribute.SelectedItem.ToString();
                }
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex);
            }

            // These steps sit outside the try, so they run even when the viewer rejected the name
            // or an error was shown. Every selection therefore marks the dialog dirty and
            // refreshes the attribute controls.
            _bDirty = true;
            UpdateLayerAttributes();
            AlvoZoNET.RequestRender();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnAddMappingBtnClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                // The dialog receives the current mappings dictionary. Only its Value and
                // MappedColor are read back here, and only after OK.
                var newColorMapping = new NewColorMappingForm(_wrapper.AttributeColorMappings);
                if (newColorMapping.ShowDialog(this) == DialogResult.OK)
                {
                    // The viewer takes the color as four separate channels in R, G, B, A order.
                    AlvoZoNET.SetFeatureLayerManualAttributeColor(_iLayerIndex, _strCategoryName, newColorMapping.Value, newColorMapping.MappedColor.R, newColorMapping.MappedColor.G, newColorMapping.MappedColor.B, newColorMapping.MappedColor.A);
                    UpdateColorMappings();
                    AlvoZoNET.UpdateFeatureLayer(_iLayerIndex, _strCategoryName, 0);
                    _bDirty = true;
                }
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnRemoveMappingBtnClick(object sender, ItemClickEventArgs e)
        {
            // A negative row handle is not a data row, so nothing is removed. The remove button is
            // disabled in the same case by OnMappingsGridFocusedRowChanged.
            if (_gvMappings.FocusedRowHandle < 0)
                return;

            try
            {
                var dlgRes = TemplateMessageBox.ShowDialog(this, Resources.strDeleteObjectTitle, Resources.strDeleteObjectQuestion, SystemIcons.Question, MessageBoxButtons.YesNo);
                // The result is checked for null first, and only an explicit Yes goes on to
                // delete.
                if ((dlgRes != null) && (dlgRes == DialogResult.Yes))
                {
                    // Grid rows are Pair<string, Color>, where V1 is the attribute value used as
                    // the dictionary key. The mapping is removed from the viewer first, then from
                    // the wrapper, and only then is the grid rebuilt from the wrapper.
                    var mapping = (Pair<string, Color>)_gvMappings.GetRow(_gvMappings.FocusedRowHandle);
                    AlvoZoNET.RemoveFeatureLayerManualAttributeColor(_iLayerIndex, _strCategoryName, mapping.V1);
                    _wrapper.AttributeColorMappings.Remove(mapping.V1);
                    UpdateColorMappings();
                    AlvoZoNET.UpdateFeatureLayer(_iLayerIndex, _strCategoryName, 0);
                    _bDirty = true;
                }
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex);
            }
        }

        /// <summary>
        /// Imports key;A;R;G;B lines, the same layout OnExportMappingsBtnClick writes. Each mapping
        /// goes to the viewer and into the wrapper, and the layer is updated once after the whole
        /// file is read.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnImportMappingsBtnClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                var importDlg = new OpenFileDialog {Filter = Resources.strCsvFileFilter};
                if (importDlg.ShowDialog(this) == DialogResult.OK)
                {
                    using (var reader = new StreamReader(importDlg.FileName))
                    {
                        string strLine;
                        while ((strLine = reader.ReadLine()) != null)
                        {
                            // An empty line ends the import, and any lines after it are not read.
                            if (String.IsNullOrEmpty(strLine))
                                break;

                            try
                            {
                                var strTokens = strLine.Split(';');
                                // Lines that do not split into exactly five tokens are skipped
                                // without notice.
                                if (strTokens.Length == 5)
                                {
                                    var strKey = strTokens[0];
                                    // Color.FromArgb takes alpha first, so the line
                                    // "forest;255;34;139;34" gives A=255, R=34, G=139, B=34. A
                                    // non-numeric token, or a number outside 0 to 255, throws, and
                                    // the inner catch skips that line.
                                    var value  = Color.FromArgb(Convert.ToInt32(strTokens[1]), Convert.ToInt32(strTokens[2]), Convert.ToInt32(strTokens[3]), Convert.ToInt32(strTokens[4]));
                                    AlvoZoNET.SetFeatureLayerManualAttributeColor(_iLayerIndex, _strCategoryName, strKey, value.R, value.G, value.B, value.A);
                                    // If a key appears more than once, the last line wins in the
                                    // wrapper.
                                    if (!_wrapper.AttributeColorMappings.ContainsKey(strKey))
                                        _wrapper.AttributeColorMappings.Add(strKey, value);
                                    else
                                        _wrapper.AttributeColorMappings[strKey] = value;
                                }
                            }
                            catch (Exception)
                            {
                                // A bad line only breaks into an attached debugger. Otherwise it
                                // is skipped, and the import goes on with the next line.
                                if (System.Diagnostics.Debugger.IsAttached)
                                    System.Diagnostics.Debugger.Break();
                            }
                        }
                    }

                    AlvoZoNET.UpdateFeatureLayer(_iLayerIndex, _strCategoryName, 0);
                    UpdateColorMappings();
                    _bDirty = true;
                }
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex);
            }
        }

        /// <summary>
        /// Builds one mapping for each distinct non-blank value of the color attribute read from
        /// the layer's table, with colors from VectorLayerTools.GetFeatureColorByAttribute. It does
        /// nothing when no color attribute is set.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnAutomaticColorMappingBtnClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                if (String.IsNullOrEmpty(_wrapper.ColorAttribute))
                    return;

                if (_wrapper.AttributeColorMappings.Count > 0)
                {
                    var dlgRes = TemplateMessageBox.ShowDialog(this, Resources.strAutomaticColorMappingTitle, Resources.strAutomaticColorMappingQuestion, SystemIcons.Question, MessageBoxButtons.YesNo);
                    // Existing mappings are kept only on an explicit No. Any other result,
                    // including null, clears them before new ones are generated.
                    if ((dlgRes != null) && (dlgRes == DialogResult.No))
                        return;

                    _wrapper.AttributeColorMappings.Clear();
                }

                // The dictionary acts as a set of the string forms of the values. DISTINCT alone
                // is not enough, because SQLite keeps the integer 1 and the text '1' as two rows,
                // yet both become the key "1".
                var dicAttributes = new Dictionary<string, string>();
                using (var cmdQuery = _connDb.CreateCommand())
                {
                    // Both the column and the table name (the wrapper's Name) go through
                    // QuoteIdentifier, since they are pasted into the SQL text.
                    cmdQuery.CommandText = "SELECT DISTINCT(" + QuoteIdentifier(_wrapper.ColorAttribute) + ") FROM " + QuoteIdentifier(_wrapper.Name) + " ORDER BY " + QuoteIdentifier(_wrapper.ColorAttribute);
                    using (var attributeReader = cmdQuery.ExecuteReader())
                    {
                        while (attributeReader.Read())
                        {
                            // A SQL NULL comes back as DBNull rather than null. Its string form is
                            // empty, so the blank check below drops it.
                            var obAttributeValue = attributeReader.GetValue(0);

                            if (obAttributeValue == null)
                                continue;

                            // The invariant culture keeps keys stable across locales: 1.5 becomes
                            // "1.5", not "1,5".
                            if (obAttributeValue is IConvertible)
                                obAttributeValue = ((IConvertible)obAttributeValue).ToString(CultureInfo.InvariantCulture);

                            var strAttributeValue = obAttributeValue.ToString();
                            // Values that are empty or only whitespace are skipped. Other values
                            // keep any surrounding spaces in their key.
                            if (String.IsNullOrEmpty(strAttributeValue.Trim()))
                                continue;
                            
                            if (!dicAttributes.ContainsKey(strAttributeValue))
                                dicAttributes.Add(strAttributeValue, strAttributeValue);
                        }
                    }
                }

                foreach (var kvp in dicAttributes)
                {
                    // Convert.ToByte throws OverflowException if ColorAlpha is outside 0 to 255,
                    // and the outer catch reports it. By then the old mappings have already been
                    // cleared.
                    var color = VectorLayerTools.GetFeatureColorByAttribute(kvp.Value, _wrapper, Convert.ToByte(_wrapper.ColorAlpha));
                    _wrapper.AttributeColorMappings.Add(kvp.Value, color);
                }

                UpdateColorMappings();
                AlvoZoNET.UpdateFeatureLayer(_iLayerIndex, _strCategoryName, 0);
                _bDirty = true;
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex);
            }
        }

        /// <summary>
        /// Wraps a name in double quotes and doubles any quote inside it, as standard SQL expects:
        /// my"col becomes "my""col". A null name becomes an empty quoted name.
        /// </summary>
        private static string QuoteIdentifier(string strName)
        {
            return "\"" + (strName ?? String.Empty).Replace("\"", "\"\"") + "\"";
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnExportMappingsBtnClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                var saveDlg = new SaveFileDialog {Filter = Resources.strCsvFileFilter, DefaultExt = ".csv"};
                if (saveDlg.ShowDialog(this) == DialogResult.OK)
                {
                    // FileMode.Create overwrites an existing file, so the export replaces its
                    // whole contents.
                    using (var writer = new StreamWriter(new FileStream(saveDlg.FileName, FileMode.Create, FileAccess.Write)))
                    {
                        // Writes key;A;R;G;B with alpha first, matching the order the import
                        // passes to Color.FromArgb, so an exported file can be read back
                        // unchanged.
                        foreach (var kvp in _wrapper.AttributeColorMappings)
                            writer.WriteLine(kvp.Key + ";" + kvp.Value.A + ";" + kvp.Value.R + ";" + kvp.Value.G + ";" + kvp.Value.B);
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex);
            }
        }

        /// <summary>
        /// Each edited row is sent through VectorLayerTools.SetManualFeatureColor. The finally
        /// block always accepts the row and marks the dialog dirty, even when that call failed, so
        /// the grid never holds the user on an invalid row.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnMappingsGridValidateRow(object sender, ValidateRowEventArgs e)
        {
            try
            {
                var mapping = (Pair<string, Color>)e.Row;
                VectorLayerTools.SetManualFeatureColor(_wrapper, _iLayerIndex, _strCategoryName, mapping.V1, mapping.V2);
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex);
            }
            finally
            {
                e.Valid = true;
                _bDirty = true;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnMappingsGridFocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            try
            {
                // The remove button is enabled only while a data row (handle 0 or higher) has
                // focus.
                _barBtnRemoveMapping.Enabled = e.FocusedRowHandle >= 0;
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnMappedColorEditValueChanged(object sender, EventArgs e)
        {
            // Closing the editor and posting the row at once raises ValidateRow. A picked color
            // then takes effect immediately instead of when focus leaves the row.
            _gvMappings.CloseEditor();
            _gvMappings.UpdateCurrentRow();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnFormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // While a background thread runs, the close is refused. The connection stays open,
                // and the return skips setting DialogResult.
                if (_threadProcessing != null)
                {
                    e.Cancel = true;
                    return;
                }

                // The connection is disposed before the options are saved. The finally block below
                // then drops the reference.
                if (_connDb != null)
                    _connDb.Dispose();

                if (_wrapper is LayerWrapper) //save only if its a vector layer (not a feature layer)
                {
                    var vectorWrapper = (LayerWrapper)_wrapper;

                    vectorWrapper.NewObjectCaptionInputRequest = _checkInputRequest.IsOn;
                    vectorWrapper.OffsetPointOffset = Convert.ToSingle(_spinOffsetPointOffset.Value);
                    vectorWrapper.MinObjectRadius = Convert.ToSingle(_spinMinimumObjectRadius.Value);
                    vectorWrapper.MaxObjectRadius = Convert.ToSingle(_spinMaximumObjectRadius.Value);
                    vectorWrapper.ShowPlaneMarker = _checkShowPlaneMarker.IsOn;
                    vectorWrapper.PlaneMarkerRadius = Convert.ToSingle(_udPlaneMarkerRadius.Value);
                    vectorWrapper.SnapToLineCenter = _checkSnapToLineCenter.IsOn;

                    // The allowed types are rebuilt from the checked items only, so unchecking
                    // every item leaves the list empty.
                    vectorWrapper.AllowedFeatureTypes.Clear();
                    foreach (var item in _clbFeatureTypes.CheckedItems)
                    {
                        var typeWrapper = (FeatureTypeWrapper)((CheckedListBoxItem) item).Value;
                       vectorWrapper.AllowedFeatureTypes.Add(typeWrapper.Type);
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex);
            }
            finally
            {
                // The connection is cleared even if saving the options threw, so it is never
                // disposed twice. It is kept while a background thread still runs.
                if (_threadProcessing == null)
                    _connDb = null;
            }

            // Reached only when the close goes ahead. OK reports that some setting changed while
            // the dialog was open, and Cancel reports that nothing did.
            DialogResult = _bDirty ? DialogResult.OK : DialogResult.Cancel;
        }

        #endregion
    }
}
