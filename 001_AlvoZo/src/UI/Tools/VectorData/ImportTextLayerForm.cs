/*
 * Lets the user pick a delimited text file, choose its encoding, separator and decimal style, and
 * preview it before import. Browse stores the path and enables Load. Load parses the file with
 * CsvParser and treats the first record as the header, which becomes the grid columns and the
 * items of every attribute and coordinate mapping combo. The first data row decides the value type
 * of each column, and each record is added to a DataTable bound to the schema grid. OK is enabled
 * only when every record has as many fields as the header, and messages go to the log box through
 * AppendToLog.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using log4net;
using AlvoZo.NET;
using AlvoZo.Properties;
using Shared.Classes;
using Shared.Core.Common;
using Shared.UI.Forms;
using DialogResult = System.Windows.Forms.DialogResult;
using EventArgs = System.EventArgs;

namespace AlvoZo.UI.Tools.VectorData
{
    public partial class ImportTextLayerForm : TemplateDialogForm
    {
        /// <summary>
        /// Folder passed in by the caller at construction; it is assigned once and read-only
        /// afterwards.
        /// </summary>
        private readonly string _strDataDirectory;
        private XML.Tools.VectorDataSettings.LayerWrapper _layerImported;

        /// <summary>
        /// One type per column, inferred from the first data row; reset to null at the start of
        /// every load and stays null when the file has only a header.
        /// </summary>
        private Type[] _arrAttributeTypes;

        private IContainer components;
        private GroupControl _grpAttributes;
        private ComboBoxEdit _comboAction;
        private ComboBoxEdit _comboColor;
        private ComboBoxEdit _comboScale;
        private ComboBoxEdit _comboHeight;
        private ComboBoxEdit _comboLabel;
        private LabelControl _lblLabel;
        private LabelControl _lblColor;
        private LabelControl _lblHeight;
        private LabelControl _lblAction;
        private LabelControl _lblScale;
        private GroupControl _grpSource;
        private TextEdit _textPath;
        private SimpleButton _btnBrowse;
        private LabelControl _lblUrl;
        private SimpleButton _btnOk;
        private GroupControl _grpSchema;
        private ComboBoxEdit _comboSymbol;
        private LabelControl label3;
        private LabelControl label4;
        private ComboBoxEdit _comboEncoding;
        private LabelControl label5;
        private SpinEdit _udSrid;
        private TableLayoutPanel tableLayoutPanel2;
        private TableLayoutPanel tableLayoutPanel3;
        private SimpleButton _btnLoad;
        private LabelControl labelControl1;
        private TableLayoutPanel tableLayoutPanel4;
        private LabelControl labelControl2;
        private SpinEdit _spinEasting;
        private LabelControl labelControl4;
        private SpinEdit _spinNorthing;
        private LabelControl labelControl3;
        private SpinEdit _spinHeight;
        private MemoEdit _textLog;
        private GroupControl _groupCoordinates;
        private TableLayoutPanel tableLayoutPanel1;
        private LabelControl labelControl5;
        private GridControl _gridSchema;
        private GridView _gvSchema;
        private TableLayoutPanel tableLayoutPanel5;
        private ComboBoxEdit _comboEastingMapping;
        private LabelControl labelControl7;
        private LabelControl labelControl8;
        private LabelControl labelControl9;
        private ComboBoxEdit _comboNorthingMapping;
        private ComboBoxEdit _comboHeightMapping;
        private LabelControl labelControl6;
        private TableLayoutPanel tableLayoutPanel6;
        private CheckEdit _radioSeparatorSemicolon;
        private CheckEdit _radioSeparatorComma;
        private CheckEdit _radioSeparatorSpace;
        private CheckEdit _radioSeparatorCustom;
        private TextEdit _textSeparator;
        private CheckEdit _radioSeparatorAuto;
        private CheckEdit _radioSeparatorTab;
        private TableLayoutPanel tableLayoutPanel7;
        private CheckEdit _radioDecimalPoint;
        private CheckEdit _radioDecimalComma;
        private LabelControl labelControl10;

        public XML.Tools.VectorDataSettings.LayerWrapper ImportedLayer
        {
            get { return _layerImported; }
        }

        /// <summary>
        /// InitializeComponent must run first so the designer-created controls exist before any
        /// handler touches them.
        /// </summary>
        public ImportTextLayerForm(string strDataDirectory)
        {
            InitializeComponent();
            _strDataDirectory = strDataDirectory;
        }

        /// <summary>
        /// Appends a timestamped line to the log box from any thread: calls off the UI thread
        /// re-enter through Invoke and return, so the box is only ever touched on the UI thread.
        /// </summary>
        private void AppendToLog(string strText)
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(() => AppendToLog(strText)));
                return;
            }

            // Empty or null text is dropped, so no bare timestamp lines appear.
            if (string.IsNullOrEmpty(strText))
            {
                return;
            }

            // Once the log passes 30000 characters it is wiped before appending, which keeps the
            // box from growing without bound.
            if (_textLog.Text.Length > 30000)
            {
                _textLog.Text = "";
            }

            strText = "[" + DateTime.Now.ToString(CultureInfo.InvariantCulture) + "]: " + strText;

            _textLog.Text += strText + Environment.NewLine;

            // Selecting the last character and scrolling to the caret keeps the newest entry in
            // view.
            _textLog.Select(_textLog.Text.Length - 1, 1);
            _textLog.ScrollToCaret();
        }

        /// <summary>
        /// Empties all nine mapping combos and disables the attribute group until a header is
        /// loaded again.
        /// </summary>
        private void ClearAttributes()
        {
            _comboAction.Properties.Items.Clear();
            _comboColor.Properties.Items.Clear();
            _comboHeight.Properties.Items.Clear();
            _comboLabel.Properties.Items.Clear();
            _comboScale.Properties.Items.Clear();
            _comboSymbol.Properties.Items.Clear();
            _comboEastingMapping.Properties.Items.Clear();
            _comboNorthingMapping.Properties.Items.Clear();
            _comboHeightMapping.Properties.Items.Clear();

            _grpAttributes.Enabled = false;
        }

        /// <summary>
        /// Each combo gets the no-selection entry at index 0 and then the header fields in order,
        /// so item i+1 is column i; a header "E;N;Name" yields [no selection, E, N, Name], and
        /// index 0 is selected so nothing is mapped by default.
        /// </summary>
        private void PopulateAttributes(IList<string> listLine)
        {
            try
            {
                ClearAttributes();

                _grpAttributes.Enabled = true;

                _comboLabel.Properties.Items.Add(Resources.strNoSelection);
                _comboAction.Properties.Items.Add(Resources.strNoSelection);
                _comboColor.Properties.Items.Add(Resources.strNoSelection);
                _comboHeight.Properties.Items.Add(Resources.strNoSelection);
                _comboScale.Properties.Items.Add(Resources.strNoSelection);
                _comboSymbol.Properties.Items.Add(Resources.strNoSelection);

                _comboEastingMapping.Properties.Items.Add(Resources.strNoSelection);
                _comboNorthingMapping.Properties.Items.Add(Resources.strNoSelection);
                _comboHeightMapping.Properties.Items.Add(Resources.strNoSelection);

                foreach (string strListItem in listLine)
                {
                    _comboAction.Properties.Items.Add(strListItem);
                    _comboColor.Properties.Items.Add(strListItem);
                    _comboHeight.Properties.Items.Add(strListItem);
                    _comboLabel.Properties.Items.Add(strListItem);
                    _comboScale.Properties.Items.Add(strListItem);
                    _comboSymbol.Properties.Items.Add(strListItem);

                    _comboEastingMapping.Properties.Items.Add(strListItem);
                    _comboNorthingMapping.Properties.Items.Add(strListItem);
                    _comboHeightMapping.Properties.Items.Add(strListItem);
                }

                _comboLabel.SelectedIndex = 0;
                _comboAction.SelectedIndex = 0;
                _comboColor.SelectedIndex = 0;
                _comboHeight.SelectedIndex = 0;
                _comboScale.SelectedIndex = 0;
                _comboSymbol.SelectedIndex = 0;

                _comboEastingMapping.SelectedIndex = 0;
                _comboNorthingMapping.SelectedIndex = 0;
                _comboHeightMapping.SelectedIndex = 0;
            }

            catch (Exception ex)
            {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
            }
        }

        /// <summary>
        /// Expects an object array holding the source SRID at index 0 and the destination SRID at
        /// index 1 as boxed ints; a wrong shape throws and is reported through the conversion-error
        /// event with its message.
        /// </summary>
        private void LayerImportingMethod(object objParam)
        {
            bool bResult = false;

            try
            {
                var listParams = (object[]) objParam;

                var nSourceSrid = (int) listParams[0];
                var nDestinationSrid = (int) listParams[1];
            }

            catch (Exception ex)
            {
                OnConversionError(this, new global::Shared.Core.Common.EventArgs<string>(ex.Message));
            }

            // Reached on both the success and the error path, so the done notification is always
            // raised.
            OnImportDone(bResult);
        }

        /// <summary>
        /// Fills the encoding choices and the SRID default. The "unicode" name resolves to UTF-16
        /// little-endian and is selected first; all steps share one try block, so a failure in any
        /// GetEncoding call skips the later items and the SRID default.
        /// </summary>
        private void OnFormLoad(object sender, EventArgs e)
        {
            try
            {
                _comboEncoding.Properties.Items.Add(new EncodingWrapper(Encoding.GetEncoding("unicode")));
                _comboEncoding.Properties.Items.Add(new EncodingWrapper(Encoding.GetEncoding("windows-1250")));
                _comboEncoding.Properties.Items.Add(new EncodingWrapper(Encoding.GetEncoding("windows-1251")));
                _comboEncoding.Properties.Items.Add(new EncodingWrapper(Encoding.GetEncoding("windows-1252")));
                _comboEncoding.Properties.Items.Add(new EncodingWrapper(Encoding.GetEncoding("windows-1253")));
                _comboEncoding.Properties.Items.Add(new EncodingWrapper(Encoding.GetEncoding("windows-1254")));

                _comboEncoding.SelectedIndex = 0;

                // The SRID spinner starts at the model's SRID.
                _udSrid.Value = AlvoZoNET.GetModelSrid();
            }

            catch (Exception ex)
            {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
            }
        }

        private void OnFormClosing(object sender, FormClosingEventArgs e)
        {
            e.Cancel = false;
        }

        /// <summary>
        /// The custom separator box is editable only while its radio button is checked.
        /// </summary>
        private void OnCustomSeparatorRadioCheckedChanged(object sender, EventArgs e)
        {
            _textSeparator.Enabled = _radioSeparatorCustom.Checked;
        }

        /// <summary>
        /// Parses the chosen file into a preview table and fills the mapping combos from its
        /// header, enabling OK only if all records agree in field count.
        /// </summary>
        private void OnLoadBtnClick(object sender, EventArgs e)
        {
            try
            {
                // Does nothing without a path, or when the custom separator is chosen but empty;
                // this also guarantees that a character exists for the custom branch below.
                if (string.IsNullOrEmpty(_textPath.Text) || (_radioSeparatorCustom.Checked && string.IsNullOrEmpty(_textSeparator.Text)))
                {
                    return;
                }

                // Old log text and mappings are cleared first, so a failed load leaves nothing
                // stale behind.
                _textLog.Text = null;
                ClearAttributes();

                char chSeparator;

                if (_radioSeparatorAuto.Checked)
                {
                    // Auto passes the null character instead of a real separator, leaving the
                    // choice to CsvParser.
                    chSeparator = '\0';
                }

                else
                {
                    if (_radioSeparatorTab.Checked)
                    {
                        chSeparator = '\t';
                    }

                    else if (_radioSeparatorComma.Checked)
                    {
                        chSeparator = ',';
                    }

                    else if (_radioSeparatorSemicolon.Checked)
                    {
                        chSeparator = ';';
                    }

                    else if (_radioSeparatorSpace.Checked)
                    {
                        chSeparator = ' ';
                    }

                    else
                    {
                        // Only the first character of the custom text is used; "||" gives '|'.
                        chSeparator = _textSeparator.Text.ToCharArray()[0];
                    }
                }

                // The double quote is passed as the quote character, with the encoding taken from
                // the selected wrapper.
                IEnumerable<IList<string>> enumParsedFile = CsvParser.Parse(_textPath.Text, ((EncodingWrapper)_comboEncoding.SelectedItem).Encoding, chSeparator, '"');

                _arrAttributeTypes = null;

                var csc = StringConverter.Default;
                // The decimal-point radio selects invariant culture, otherwise the user's current
                // culture; this decides whether "1.5" or "1,5" converts to a number when column
                // types are inferred.
                csc.Culture = _radioDecimalPoint.Checked ? CultureInfo.InvariantCulture : CultureInfo.CurrentCulture;

                bool bValidInput = true;
                var dTable = new DataTable();

                foreach (IList<string> listLine in enumParsedFile)
                {
                    object oValue = null;

                    // A table without columns means this is the first record, which is taken as
                    // the header. DataTable rejects duplicate column names by throwing, and that
                    // lands in the outer catch.
                    if (dTable.Columns.Count == 0)
                    {
                        PopulateAttributes(listLine);

                        foreach (string strField in listLine)
                        {
                            dTable.Columns.Add(strField);
                        }

                        continue;
                    }

                    // A record whose field count differs from the header stops the load. The
                    // reported row is the number of data rows already accepted, so the third data
                    // row after two good ones is logged as 2.
                    if (listLine.Count != dTable.Columns.Count)
                    {
                        bValidInput = false;
                        AppendToLog(Resources.strRow + dTable.Rows.Count + @": " + Resources.strWrongRecordsCount);
                        break;
                    }

                    // Types are inferred from the first data row only: a field that converts takes
                    // the runtime type of the converted value, anything else becomes string. Later
                    // rows are not checked against these types.
                    if (dTable.Rows.Count == 0)
                    {
                        _arrAttributeTypes = new Type[dTable.Columns.Count];

                        int nColumnIndex = 0;

                        foreach (string strField in listLine)
                        {
                            if (csc.TryConvert(strField, ref oValue))
                            {
                                _arrAttributeTypes[nColumnIndex] = oValue.GetType();
                            }

                            else
                            {
                                _arrAttributeTypes[nColumnIndex] = typeof(string);
                            }

                            nColumnIndex += 1;
                        }
                    }

                    // Columns were added by name only, so they are string columns and the cells
                    // keep the raw text.
                    dTable.Rows.Add(listLine.ToArray());
                }

                // On a field-count mismatch the grid is not rebound and OK is disabled, so the bad
                // file cannot be confirmed.
                if (!bValidInput)
                {
                    TemplateMessageBox.ShowDialog(this, Resources.strError, Resources.strInputError, SystemIcons.Error);

                    _btnOk.Enabled = false;
                }

                else
                {
                    // BeginUpdate and EndUpdate bracket the rebinding so the grid redraws once for
                    // the new table.
                    _gridSchema.BeginUpdate();
                    _gridSchema.DataSource = dTable;
                    _gridSchema.EndUpdate();

                    _btnOk.Enabled = true;
                }
            }

            catch (Exception ex)
            {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
            }
        }

        /// <summary>
        /// Choosing a file invalidates any earlier parse: the log and mappings are cleared, and
        /// Load becomes available for the new path.
        /// </summary>
        private void OnBrowseBtnClick(object sender, EventArgs e)
        {
            var ofdOpenFile = new OpenFileDialog();
            // The filter string comes from the resources, so the allowed file types are set there.
            ofdOpenFile.Filter = Resources.strTextVectorImportFileFilter;

            try
            {
                if (ofdOpenFile.ShowDialog(this) == DialogResult.OK)
                {
                    _textPath.Text = ofdOpenFile.FileName;
                    _grpAttributes.Enabled = false;

                    _textLog.Text = null;
                    ClearAttributes();

                    _btnLoad.Enabled = true;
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
