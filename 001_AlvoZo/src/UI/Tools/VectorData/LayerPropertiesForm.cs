/*
 * Edits the display settings of one feature layer category, named by a layer index and a category
 * name, in a dialog. Most handlers push the new control value to the native layer through
 * AlvoZoNET setters and copy it into the shared settings wrapper. The 2D tooltip, 2D label and map
 * scale handlers only write to the wrapper. Every handler shown returns early while _bUpdating is
 * set, marks the form dirty once the change is taken, and logs and shows any exception.
 * UpdateLayerAttributes sets _bUpdating while it fills the seven attribute combo boxes from names
 * the native side writes into a StringBuilder, so those programmatic changes don't reach the
 * handlers.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using log4net;
using AlvoZo.NET;
using AlvoZo.Properties;
using AlvoZo.Shared;
using AlvoZo.XML.Tools;
using Shared.Core;
using Shared.Core.Common;
using Shared.ProxyClient.XML;
using Shared.UI.Forms;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Common;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraLayout;
using DevExpress.XtraGrid.Columns;
using AlvoZo.UI.Controls;

namespace AlvoZo.UI.Tools.VectorData
{
    /// <summary>
    /// Feature styling dialog form.
    /// </summary>
    public partial class LayerPropertiesForm : TemplateDialogForm
    {
    #region Private

        /// <summary>
        /// Paired with _strCategoryName, this selects the target in every AlvoZoNET call the form
        /// makes, so both must name the same layer category.
        /// </summary>
        private readonly int _iLayerIndex;
        /// <summary>
        /// Settings object that mirrors each accepted change. It is also the source for the color
        /// values passed to the native setter and for the color mapping grid.
        /// </summary>
        private readonly IDataSettingsShared _wrapper;
        /// <summary>
        /// Candidate attribute names for the combo boxes; only Item1 of each tuple is used here. A
        /// null list switches each combo to a disabled box that shows only the current value.
        /// </summary>
        private readonly List<(string, string)> _listAttributes;
        /// <summary>
        /// Category name passed with the layer index to every native get and set call.
        /// </summary>
        private readonly string _strCategoryName;

        private System.Data.Common.DbConnection _connDb;
        private System.Threading.Thread _threadProcessing;

        /// <summary>
        /// True while the form fills controls itself. Every change handler returns at once when it
        /// is set, so filling a combo or editor doesn't echo back to the native layer or the
        /// wrapper.
        /// </summary>
        private bool _bUpdating;
        /// <summary>
        /// Set by every handler after a change has been applied. A handler that throws before this
        /// line leaves the flag unchanged.
        /// </summary>
        private bool _bDirty;
        private System.ComponentModel.IContainer components;
        private TextEdit _textCaption;
        private CheckEdit _checkLabelsVisible;
        private System.Windows.Forms.TableLayoutPanel _tloStyle;
        private PanelControl panel1;
        private CheckEdit _radioPointSphere;
        private CheckEdit _radioPointCircle;
        private LabelControl label6;
        private PanelControl panel2;
        private CheckEdit _radioLineSegmentedQuad;
        private CheckEdit _radioLineSimpleQuad;
        private LabelControl label7;
        private PanelControl panel3;
        private CheckEdit _radioPolygonBordered;
        private CheckEdit _radioPolygonSimple;
        private LabelControl label8;
        private CheckEdit _radioLineSegmentedWall;
        private CheckEdit _radioLineSimpleWall;
        private CheckEdit _radioLineSegmentedPlane;
        private CheckEdit _radioLineSimplePlane;
        private LabelControl label10;
        private CheckEdit _checkMeasureVisible;
        private CheckEdit _checkOffsetRelativeToTerrain;
        private CheckEdit _checkGeometryVisible;
        private CheckEdit _checkTooltipVisible;
        private TableLayoutPanel tableLayoutPanel1;
        private LabelControl _lblLabel;
        private LabelControl _lblColor;
        private LabelControl _lblHeight;
        private LabelControl _lblAction;
        private LabelControl _lblScale;
        private LabelControl _lblId;
        private TextEdit _textUri;
        private TextEdit _textType;
        private LabelControl _lblType;
        private LabelControl _lblUri;
        private ToolTip _ttControls;
        private CheckEdit _checkSelectable;
        private LabelControl label1;
        private PictureBox _pbSymbol;
        private CheckEdit _radioPointSymbol;
        private LabelControl label3;
        private CheckEdit _radioPolygonFrame;
        private ComboBoxEdit _comboIdAttribute;
        protected ComboBoxEdit _comboLabelAttribute;
        private ComboBoxEdit _comboHeightAttribute;
        private ComboBoxEdit _comboScaleAttribute;
        private ComboBoxEdit _comboColorAttribute;
        private ComboBoxEdit _comboActionAttribute;
        private ComboBoxEdit _comboSymbolAttribute;
        private SpinEdit _udOffset;
        protected DevExpress.XtraTab.XtraTabControl _ctrlTabs;
        private DevExpress.XtraTab.XtraTabPage _tabOptions;
        private DevExpress.XtraTab.XtraTabPage _tabDatasource;
        protected DevExpress.XtraTab.XtraTabPage _tabExport;
        private ColorPickEdit _ceColor;
        private SimpleButton _btnBrowsePolygons;
        private TextEdit _textPolygonExportPath;
        private SimpleButton _btnBrowseLines;
        private TextEdit _textLineExportPath;
        private SimpleButton _btnBrowsePoints;
        private TextEdit _textPointExportPath;
        private SimpleButton _btnExportShape;
        private CheckEdit _checkExportPolygons;
        private CheckEdit _checkExportLines;
        private CheckEdit _checkExportPoints;
        private CheckEdit _radioExportShape2d;
        private CheckEdit _radioExportShape3d;
        private CheckEdit _checkExportMeta;
        protected DevExpress.XtraTab.XtraTabPage _tabColorMappings;
        private DevExpress.XtraGrid.GridControl _gridMappings;
        private DevExpress.XtraGrid.Views.Grid.GridView _gvMappings;
        private DevExpress.XtraGrid.Columns.GridColumn _colValue;
        private DevExpress.XtraGrid.Columns.GridColumn _colColor;
        private DevExpress.XtraBars.StandaloneBarDockControl standaloneBarDockControl1;
        private DevExpress.XtraBars.BarManager _mgrBar;
        private DevExpress.XtraBars.Bar _barMappings;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarButtonItem _barBtnAddMapping;
        private DevExpress.XtraBars.BarButtonItem _barBtnRemoveMapping;
        private DevExpress.XtraEditors.Repository.RepositoryItemColorPickEdit _rpeMappedColor;
        private DevExpress.XtraBars.BarButtonItem _barBtnImportMappings;
        private DevExpress.XtraBars.BarButtonItem _barBtnExportMappings;
        private CheckEdit _checkMapVisible;
        private LabelControl _lblMinScale;
        private LabelControl _lblMaxScale;
        private SpinEdit _udMinScale;
        private SpinEdit _udMaxScale;
        private TableLayoutPanel tableLayoutPanel8;
        private TableLayoutPanel tableLayoutPanel6;
        private TableLayoutPanel tableLayoutPanel5;
        private TableLayoutPanel tableLayoutPanel3;
        private TableLayoutPanel tableLayoutPanel7;
        private LabelControl labelControl1;
        private CheckEdit _checkPanoramaHeightOnly;
        private TableLayoutPanel tableLayoutPanel9;
        private LabelControl labelControl4;
        private LabelControl labelControl5;
        private CheckEdit _checkMapTooltip;
        private LabelControl labelControl6;
        private LabelControl labelControl7;
        private LabelControl labelControl8;
        private LabelControl labelControl2;
        private SimpleButton _btnExportExcel;
        private SimpleButton _btnBrowseExcel;
        private LabelControl labelControl3;
        private TextEdit _textExcelFilename;
        private CheckEdit _radioExportExcel2d;
        private CheckEdit _radioExportExcel3d;
        private DevExpress.XtraTab.XtraTabPage _tabMapping;
        private TableLayoutPanel tableLayoutPanel13;
        private LabelControl labelControl9;
        private DevExpress.XtraEditors.ToggleSwitch _checkInputRequest;
        private LabelControl labelControl11;
        private LabelControl labelControl12;
        private SpinEdit _spinOffsetPointOffset;
        private LabelControl labelControl13;
        private LabelControl labelControl14;
        private LabelControl labelControl15;
        private SpinEdit _spinMinimumObjectRadius;
        private SpinEdit _spinMaximumObjectRadius;
        private LabelControl labelControl16;
        private LabelControl labelControl17;
        private MeasurementCategoryCustomizer _ctrlCustomizer;
        private DevExpress.XtraBars.BarButtonItem _barBtnAutomaticMappings;
        private LabelControl labelControl10;
        private DevExpress.XtraEditors.ToggleSwitch _checkSnapToLineCenter;
        private LabelControl labelControl18;
        private DevExpress.XtraEditors.ToggleSwitch _checkShowPlaneMarker;
        private LabelControl labelControl19;
        private SpinEdit _udPlaneMarkerRadius;
        private LabelControl labelControl20;
        private LabelControl labelControl22;
        private LabelControl labelControl23;
        private LabelControl labelControl21;
        private LabelControl labelControl24;
        private LabelControl labelControl25;
        private LabelControl labelControl26;
        private LabelControl labelControl27;
        private LabelControl labelControl28;
        private LabelControl labelControl29;
        private LabelControl labelControl30;
        private LabelControl labelControl31;
        private LabelControl labelControl32;
        private LabelControl labelControl33;
        private LabelControl labelControl34;
        private DevExpress.XtraEditors.CheckedListBoxControl _clbFeatureTypes;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private DevExpress.XtraEditors.LabelControl labelControl35;
        private DevExpress.XtraEditors.LabelControl labelControl36;
        private DevExpress.XtraEditors.LabelControl labelControl37;
        private SimpleButton _btnCleanup;
        private CheckEdit _checkLabelsVisible2D;
        private CheckEdit _checkCreatePlanarFeatures;
        private DevExpress.XtraSplashScreen.SplashScreenManager _mgrSplash;
        private SpinEdit _spinScale;
        private SpinEdit _spinMapScale;
        private LabelControl labelControl38;
        private LabelControl labelControl39;

    #endregion

    #region Instance Constructors

        /// <summary>
        /// Only stores the arguments. No control is filled and no native call is made here, so the
        /// lists and images are loaded later by the update methods.
        /// </summary>
        public LayerPropertiesForm(int iLayerIndex, IDataSettingsShared wrapper, List<(string, string)> listAttributes, string strCategoryName)
        {
            // Runs first so that all designer-created controls exist before the fields that the
            // handlers read are assigned.
            InitializeComponent();
            _iLayerIndex = iLayerIndex;
            _wrapper = wrapper;
            _listAttributes = listAttributes;
            _strCategoryName = strCategoryName;
        }

    #endregion

    #region Instance Methods

        /// <summary>
        /// Loads a symbol preview from a local file path or, for any other absolute URI, through a
        /// proxied web request, and shows a copy of it in _pbSymbol. A null or empty path leaves
        /// the current image as it is, while any failure clears it.
        /// </summary>
        private void SetSymbolImage(string strPath)
        {
            Stream stream = null;
            try
            {
                if (!String.IsNullOrEmpty(strPath))
                {
                    // A relative or malformed path makes the Uri constructor throw. The catch
                    // below then clears the preview instead of keeping a stale symbol.
                    Uri uri = new Uri(strPath);
                    if (uri.IsFile)
                    {
                        // When the file is missing, stream stays null and Image.FromStream throws.
                        // That exception lands in the catch, so a missing file ends with an empty
                        // preview.
                        if (File.Exists(strPath))
                            stream = new FileStream(strPath, FileMode.Open, FileAccess.Read, FileShare.Read);
                    }
                    else
                    {
                        // Non-file URIs such as http are fetched with the proxy settings held by
                        // the shared ProxySettings instance. The response stream is decoded the
                        // same way as a file stream.
                        HttpWebRequest httpRequest = ProxySettings.GetInstance().GetWebRequest(strPath);
                        WebResponse webResponse = httpRequest.GetResponse();
                        stream = webResponse.GetResponseStream();
                    }
                    // The stream is closed in the finally block right after this call, so the
                    // decoded image is copied into a bitmap that no longer needs the stream.
                    using (Image imgDecoded = Image.FromStream(stream))
                        _pbSymbol.Image = new Bitmap(imgDecoded);
                }
            }
            catch (System.Exception)
            {
                // The debugger break happens only when a debugger is attached. In normal runs the
                // failure is silent apart from the cleared picture.
                if (System.Diagnostics.Debugger.IsAttached)
                    System.Diagnostics.Debugger.Break();
                _pbSymbol.Image = null;
            }
            finally
            {
                // Nested try, so that an error while closing the stream can't escape the finally
                // block and hide the result of the load.
                try
                {
                    if (stream != null)
                    {
                        stream.Close();
                        stream.Dispose();
                    }
                }
                catch (System.Exception)
                {
                    if (System.Diagnostics.Debugger.IsAttached)
                        System.Diagnostics.Debugger.Break();
                }
            }
        }

        /// <summary>
        /// Binds the mapping grid to a new list holding one Pair per entry of
        /// AttributeColorMappings, in the wrapper's enumeration order. The grid edits these Pair
        /// items rather than the wrapper's mapping collection. Calling it again replaces the data
        /// source with a fresh snapshot.
        /// </summary>
        private void UpdateColorMappings()
        {
            var listMappings = new List<Pair<string, Color>>();
            foreach (var pair in _wrapper.AttributeColorMappings)
                listMappings.Add(new Pair<string, Color>(pair.Key, pair.Value));
            _gridMappings.DataSource = listMappings;
        }

        /// <summary>
        /// Refills the id, label, height, scale, color, symbol and action attribute combos. For
        /// each one it clears the items, reads the attribute name that the native layer uses for
        /// that role, and either lists an empty entry plus every name from _listAttributes or shows
        /// the current name alone in a disabled box. Example: list names "height" and "name" with
        /// current "name" gives items "", "height", "name" with "name" selected.
        /// </summary>
        private void UpdateLayerAttributes()
        {
            // Set before any combo is touched, so that SelectedItem changes made below aren't
            // handled as user edits.
            _bUpdating = true;
            try
            {
                _comboIdAttribute.Properties.Items.Clear();
                _comboLabelAttribute.Properties.Items.Clear();
                _comboHeightAttribute.Properties.Items.Clear();
                _comboScaleAttribute.Properties.Items.Clear();
                _comboColorAttribute.Properties.Items.Clear();
                _comboActionAttribute.Properties.Items.Clear();
                _comboSymbolAttribute.Properties.Items.Clear();

                // One builder is reused for all seven native queries and is emptied before each of
                // them.
                StringBuilder strBuilder = new StringBuilder(512);
                strBuilder.Remove(0, strBuilder.Length);
                AlvoZoNET.GetFeatureLayerIdAttributeName(_iLayerIndex, _strCategoryName, strBuilder);
                var strValue = strBuilder.ToString();
                if (_listAttributes != null)
                {
                    // The leading empty entry lets the user pick no attribute for this role.
                    _comboIdAttribute.Properties.Items.Add(String.Empty);
                    foreach (var pair in _listAttributes)
                        _comboIdAttribute.Properties.Items.Add(pair.Item1);
                    // The current name is selected only if it is one of the listed names.
                    // Otherwise, for example a current name "elev" that isn't in the list, the
                    // combo is left without the stored value selected.
                    if (_comboIdAttribute.Properties.Items.Contains(strValue))
                        _comboIdAttribute.SelectedItem = strValue;
                }
                else
                {
                    // Without an attribute list there is nothing to choose from. The combo shows
                    // the stored name, which may be empty, and is disabled so it can't be changed.
                    _comboIdAttribute.Properties.Items.Add(strValue);
                    _comboIdAttribute.SelectedIndex = 0;
                    _comboIdAttribute.Enabled = false;
                }

                // Reset so the label attribute query starts from an empty buffer rather than the
                // id name.
                strBuilder.Remove(0, strBuilder.Length);
                AlvoZoNET.GetFeatureLayerLabelAttributeName(_iLayerIndex, _strCategoryName, strBuilder);
                strValue = strBuilder.ToString();
                if (_listAttributes != null)
                {
                    _comboLabelAttribute.Properties.Items.Add(String.Empty);
                    foreach (var pair in _listAttributes)
                        _comboLabelAttribute.Properties.Items.Add(pair.Item1);
                    if (_comboLabelAttribute.Properties.Items.Contains(strValue))
                        _comboLabelAttribute.SelectedItem = strValue;
                }
                else
                {
                    _comboLabelAttribute.Properties.Items.Add(strValue);
                    _comboLabelAttribute.SelectedIndex = 0;
                    _comboLabelAttribute.Enabled = false;
                }

                // Same pattern for the height attribute.
                strBuilder.Remove(0, strBuilder.Length);
                AlvoZoNET.GetFeatureLayerHeightAttributeName(_iLayerIndex, _strCategoryName, strBuilder);
                strValue = strBuilder.ToString();
                if (_listAttributes != null)
                {
                    _comboHeightAttribute.Properties.Items.Add(String.Empty);
                    foreach (var pair in _listAttributes)
                        _comboHeightAttribute.Properties.Items.Add(pair.Item1);
                    if (_comboHeightAttribute.Properties.Items.Contains(strValue))
                        _comboHeightAttribute.SelectedItem = strValue;
                }
                else
                {
                    _comboHeightAttribute.Properties.Items.Add(strValue);
                    _comboHeightAttribute.SelectedIndex = 0;
                    _comboHeightAttribute.Enabled = false;
                }

                // Same pattern for the scale attribute.
                strBuilder.Remove(0, strBuilder.Length);
                AlvoZoNET.GetFeatureLayerScaleAttributeName(_iLayerIndex, _strCategoryName, strBuilder);
                strValue = strBuilder.ToString();
                if (_listAttributes != null)
                {
                    _comboScaleAttribute.Properties.Items.Add(String.Empty);
                    foreach (var pair in _listAttributes)
                        _comboScaleAttribute.Properties.Items.Add(pair.Item1);
                    if (_comboScaleAttribute.Properties.Items.Contains(strValue))
                        _comboScaleAttribute.SelectedItem = strValue;
                }
                else
                {
                    _comboScaleAttribute.Properties.Items.Add(strValue);
                    _comboScaleAttribute.SelectedIndex = 0;
                    _comboScaleAttribute.Enabled = false;
                }

                // Same pattern for the color attribute.
                strBuilder.Remove(0, strBuilder.Length);
                AlvoZoNET.GetFeatureLayerColorAttributeName(_iLayerIndex, _strCategoryName, strBuilder);
                strValue = strBuilder.ToString();
                if (_listAttributes != null)
                {
                    _comboColorAttribute.Properties.Items.Add(String.Empty);
                    foreach (var pair in _listAttributes)
                        _comboColorAttribute.Properties.Items.Add(pair.Item1);
                    if (_comboColorAttribute.Properties.Items.Contains(strValue))
                        _comboColorAttribute.SelectedItem = strValue;
                }
                else
                {
                    _comboColorAttribute.Properties.Items.Add(strValue);
                    _comboColorAttribute.SelectedIndex = 0;
                    _comboColorAttribute.Enabled = false;
                }

                // Same pattern for the symbol attribute. It is filled before the action combo,
                // although the action combo was cleared first.
                strBuilder.Remove(0, strBuilder.Length);
                AlvoZoNET.GetFeatureLayerSymbolAttributeName(_iLayerIndex, _strCategoryName, strBuilder);
                strValue = strBuilder.ToString();
                if (_listAttributes != null)
                {
                    _comboSymbolAttribute.Properties.Items.Add(String.Empty);
                    foreach (var pair in _listAttributes)
                        _comboSymbolAttribute.Properties.Items.Add(pair.Item1);
                    if (_comboSymbolAttribute.Properties.Items.Contains(strValue))
                        _comboSymbolAttribute.SelectedItem = strValue;
                }
                else
                {
                    _comboSymbolAttribute.Properties.Items.Add(strValue);
                    _comboSymbolAttribute.SelectedIndex = 0;
                    _comboSymbolAttribute.Enabled = false;
                }

                // Same pattern for the action attribute.
                strBuilder.Remove(0, strBuilder.Length);
                AlvoZoNET.GetFeatureLayerActionAttributeName(_iLayerIndex, _strCategoryName, strBuilder);
                strValue = strBuilder.ToString();
                if (_listAttributes != null)
                {
                    _comboActionAttribute.Properties.Items.Add(String.Empty);
                    foreach (var pair in _listAttributes)
                        _comboActionAttribute.Properties.Items.Add(pair.Item1);
                    if (_comboActionAttribute.Properties.Items.Contains(strValue))
                        _comboActionAttribute.SelectedItem = strValue;
                }
                else
                {
                    _comboActionAttribute.Properties.Items.Add(strValue);
                    _comboActionAttribute.SelectedIndex = 0;
                    _comboActionAttribute.Enabled = false;
                }
            }
            catch (System.Exception)
            {
                // An exception stops the fill at the current role. The remaining combos stay
                // cleared, and earlier ones keep what they received.
                if (System.Diagnostics.Debugger.IsAttached)
                    System.Diagnostics.Debugger.Break();
            }
            finally
            {
                // Cleared in finally so that the handlers work again even after a failed fill.
                _bUpdating = false;
            }
        }

        /// <summary>
        /// Splits the picked color into its alpha, red, green and blue bytes and stores each in the
        /// wrapper. It then passes them to the native layer in red, green, blue, alpha order and
        /// requests a redraw. Example: a pick of ARGB (128, 255, 0, 0) sends 255, 0, 0, 128.
        /// </summary>
        private void OnColorEditChanged(object sender, System.EventArgs e)
        {
            if (_bUpdating)
                return;
            try
            {
                // The wrapper is written before the native call. If SetFeatureLayerColor throws,
                // the wrapper and _bDirty already hold the new color.
                _wrapper.ColorAlpha = _ceColor.Color.A;
                _wrapper.ColorRed = _ceColor.Color.R;
                _wrapper.ColorGreen = _ceColor.Color.G;
                _wrapper.ColorBlue = _ceColor.Color.B;
                _bDirty = true;
                // The native call reads its arguments back from the wrapper, not from the editor,
                // so both sides receive the same four bytes.
                AlvoZoNET.SetFeatureLayerColor(_iLayerIndex, _strCategoryName, _wrapper.ColorRed, _wrapper.ColorGreen, _wrapper.ColorBlue, _wrapper.ColorAlpha);
                AlvoZoNET.RequestRender();
            }
            catch (Exception exc)
            {
                // The logger is keyed by the runtime type, so a derived form logs under its own
                // name.
                ILog log = LogManager.GetLogger(GetType());
                log.Error(exc.Message, exc);
                // The error is shown with this form as owner, and the handler returns without
                // rethrowing, so the dialog stays open.
                TemplateMessageBox.ShowDialog(this, Resources.strError, exc, true);
            }
        }

        /// <summary>
        /// Stores the 2D tooltip flag only in the wrapper. There is no native call and no redraw
        /// request, unlike the 3D tooltip handler.
        /// </summary>
        private void OnTooltip2DVisibleCheckedChanged(object sender, EventArgs e)
        {
            if (_bUpdating)
                return;
            try
            {
                _wrapper.TooltipVisible2D = _checkMapTooltip.Checked;
                _bDirty = true;
            }
            catch (Exception exc)
            {
                ILog log = LogManager.GetLogger(GetType());
                log.Error(exc.Message, exc);
                TemplateMessageBox.ShowDialog(this, Resources.strError, exc, true);
            }
        }

        /// <summary>
        /// Unlike the other native handlers, this one requests no redraw after the change.
        /// </summary>
        private void OnSelectableCheckedChanged(object sender, EventArgs e)
        {
            if (_bUpdating)
                return;
            try
            {
                // The native setter takes an int, so the check state is passed as 1 or 0. Because
                // the native call comes first, an exception here leaves both the wrapper and
                // _bDirty unchanged.
                AlvoZoNET.SetFeatureLayerSelectable(_iLayerIndex, _strCategoryName, _checkSelectable.Checked ? 1 : 0);
                _wrapper.Selectable = _checkSelectable.Checked;
                _bDirty = true;
            }
            catch (Exception exc)
            {
                ILog log = LogManager.GetLogger(GetType());
                log.Error(exc.Message, exc);
                TemplateMessageBox.ShowDialog(this, Resources.strError, exc, true);
            }
        }

        /// <summary>
        /// Shows or hides tooltips on the native layer, mirrors the flag into the wrapper, and
        /// requests a redraw so the change appears at once.
        /// </summary>
        private void OnTooltipVisibleCheckeckChanged(object sender, System.EventArgs e)
        {
            if (_bUpdating)
                return;
            try
            {
                // The native call comes first here too, so a failure leaves the wrapper as it was.
                AlvoZoNET.SetFeatureLayerToolTipVisible(_iLayerIndex, _strCategoryName, _checkTooltipVisible.Checked ? 1 : 0);
                _wrapper.TooltipVisible = _checkTooltipVisible.Checked;
                _bDirty = true;
                AlvoZoNET.RequestRender();
            }
            catch (Exception exc)
            {
                ILog log = LogManager.GetLogger(GetType());
                log.Error(exc.Message, exc);
                TemplateMessageBox.ShowDialog(this, Resources.strError, exc, true);
            }
        }

        /// <summary>
        /// Applies the spin editor's decimal value as the layer scale on the native side and in the
        /// wrapper, then redraws.
        /// </summary>
        private void OnScaleTrackScroll(object sender, System.EventArgs e)
        {
            if (_bUpdating)
                return;
            try
            {
                // The invariant culture keeps the decimal point fixed whatever the user's locale,
                // so 1.5 shows as "1.5x".
                _ttControls.ToolTipTitle = _spinScale.Value.ToString(CultureInfo.InvariantCulture) + "x";
                // The decimal spin value is narrowed to float for both the native call and the
                // wrapper. Both receive the same converted value.
                AlvoZoNET.SetFeatureLayerScale(_iLayerIndex, _strCategoryName, (float)_spinScale.Value);
                _wrapper.Scale = (float)_spinScale.Value;
                _bDirty = true;
                AlvoZoNET.RequestRender();
            }
            catch (Exception exc)
            {
                ILog log = LogManager.GetLogger(GetType());
                log.Error(exc.Message, exc);
                TemplateMessageBox.ShowDialog(this, Resources.strError, exc, true);
            }
        }

        /// <summary>
        /// Stores the map scale only in the wrapper. There is no native call and no redraw request.
        /// </summary>
        private void OnMapScaleTrackScroll(object sender, System.EventArgs e)
        {
            if (_bUpdating)
                return;
            try
            {
                // Converted once so that the tooltip text and the stored value match exactly.
                float fScale = (float)_spinMapScale.Value;
                _ttControls.ToolTipTitle = fScale.ToString(CultureInfo.InvariantCulture) + "x";
                _wrapper.MapScale = fScale;
                _bDirty = true;
            }
            catch (Exception exc)
            {
                ILog log = LogManager.GetLogger(GetType());
                log.Error(exc.Message, exc);
                TemplateMessageBox.ShowDialog(this, Resources.strError, exc, true);
            }
        }

        /// <summary>
        /// Toggles label display on the native layer, mirrors the flag into the wrapper and
        /// requests a redraw.
        /// </summary>
        private void OnLabelsVisibleCheckedChanged(object sender, EventArgs e)
        {
            if (_bUpdating)
                return;
            try
            {
                // Native first: if this call throws, the wrapper flag and _bDirty stay as they
                // were.
                AlvoZoNET.SetFeatureLayerLabelsVisible(_iLayerIndex, _strCategoryName, _checkLabelsVisible.Checked ? 1 : 0);
                _wrapper.LabelsVisible = _checkLabelsVisible.Checked;
                _bDirty = true;
                AlvoZoNET.RequestRender();
            }
            catch (Exception exc)
            {
                ILog log = LogManager.GetLogger(GetType());
                log.Error(exc.Message, exc);
                TemplateMessageBox.ShowDialog(this, Resources.strError, exc, true);
            }
        }

        /// <summary>
        /// Stores the 2D label flag only in the wrapper. Like the other 2D settings it doesn't
        /// touch the native layer or redraw.
        /// </summary>
        private void OnLabels2DVisibleCheckedChanged(object sender, EventArgs e)
        {
            if (_bUpdating)
                return;
            try
            {
                _wrapper.LabelsVisible2D = _checkLabelsVisible2D.Checked;
                _bDirty = true;
            }
            catch (Exception exc)
            {
                ILog log = LogManager.GetLogger(GetType());
                log.Error(exc.Message, exc);
                TemplateMessageBox.ShowDialog(this, Resources.strError, exc, true);
            }
        }

        /// <summary>
        /// Shows or hides the layer geometry on the native side, mirrors the flag into the wrapper
        /// and requests a redraw.
        /// </summary>
        private void OnGeometryVisibleCheckedChanged(object sender, EventArgs e)
        {
            if (_bUpdating)
                return;
            try
            {
                // Native first, so a failure leaves the wrapper flag unchanged and skips the
                // redraw.
                AlvoZoNET.SetFeatureLayerGeometryVisible(_iLayerIndex, _strCategoryName, _checkGeometryVisible.Checked ? 1 : 0);
                _wrapper.GeometryVisible = _checkGeometryVisible.Checked;
                _bDirty = true;
                AlvoZoNET.RequestRender();
            }
            catch (Exception exc)
            {
                ILog log = LogManager.GetLogger(GetType());
                log.Error(exc.Message, exc);
                TemplateMessageBox.ShowDialog(this, Resources.strError, exc, true);
            }
        }
    #endregion
    }
}
