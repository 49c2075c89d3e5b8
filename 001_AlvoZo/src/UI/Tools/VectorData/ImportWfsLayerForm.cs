/*
 * Lets the user load the layer list of a WFS service, map one layer's attributes to display roles,
 * and create a feature layer from it through AlvoZoNET. A query click validates the URL, clears
 * every list, disables the query button and starts RetrieveWfsLayers. Results come back through
 * the FeatureLayerRetrievalDone event, which is subscribed on load and unsubscribed on close. That
 * handler fills the layer list, and choosing a layer refills the attribute lists. OK builds the
 * layer and exposes it through ImportedLayer. The _bUpdating flag and the query button's enabled
 * state are the shared state that coordinates these handlers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using DevExpress.XtraEditors;

using log4net;

using Shared.Core;
using Shared.UI.Forms;

using AlvoZo.NET;
using AlvoZo.Properties;
using static AlvoZo.XML.Tools.VectorDataSettings;

namespace AlvoZo.UI.Tools.VectorData
{
    public class ImportWfsLayerForm : TemplateDialogForm
    {
        /// <summary>
        /// Set while lists are being cleared or refilled, so that SelectedIndexChanged raised by
        /// those changes does not rebuild the attribute lists partway through.
        /// </summary>
        private bool _bUpdating;
        /// <summary>
        /// Stays null unless OnOkBtnClick gets a non-negative layer handle, so callers should read
        /// it only after a DialogResult of OK.
        /// </summary>
        private LayerWrapper _importedLayer;
        private IContainer components;
        private GroupControl _grpAttributes;
        private ComboBoxEdit _comboAction;
        private ComboBoxEdit _comboColor;
        private ComboBoxEdit _comboScale;
        private ComboBoxEdit _comboHeight;
        private ComboBoxEdit _comboLabel;
        private ComboBoxEdit _comboId;
        private LabelControl _lblLabel;
        private LabelControl _lblColor;
        private LabelControl _lblHeight;
        private LabelControl _lblAction;
        private LabelControl _lblScale;
        private LabelControl _lblId;
        private GroupControl _grpSource;
        private TextEdit _textUrl;
        private SimpleButton _btnQuery;
        private LabelControl _lblUrl;
        private SimpleButton _btnOk;
        private GroupControl _grpLayer;
        private ComboBoxEdit _comboLayers;
        private ComboBoxEdit _comboSymbol;
        private LabelControl label1;
        private ComboBoxEdit _comboVersion;
        private LabelControl label2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private LabelControl labelControl1;
        private LabelControl labelControl2;
        private TextEdit _textUsername;
        private TextEdit _textPassword;

        public LayerWrapper ImportedLayer
        {
            get { return _importedLayer; }
        }

        public ImportWfsLayerForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Rebuilds the seven attribute lists from the layer now selected, asking AlvoZoNET for
        /// attribute names by layer index and attribute index.
        /// </summary>
        private void OnSelectedLayerIndexChanged(object sender, EventArgs e)
        {
            if (_bUpdating)
                return;

            _bUpdating = true;

            try
            {
                _comboAction.Properties.Items.Clear();
                _comboColor.Properties.Items.Clear();
                _comboHeight.Properties.Items.Clear();
                _comboId.Properties.Items.Clear();
                _comboLabel.Properties.Items.Clear();
                _comboScale.Properties.Items.Clear();
                _comboSymbol.Properties.Items.Clear();

                // Only the action, color, height, scale and symbol lists get a leading
                // no-selection entry; id and label start directly with attributes. With 3
                // attributes, _comboAction holds 4 items and _comboId holds 3. OnOkBtnClick
                // depends on this split.
                _comboAction.Properties.Items.Add(Resources.strNoSelection);
                _comboColor.Properties.Items.Add(Resources.strNoSelection);
                _comboHeight.Properties.Items.Add(Resources.strNoSelection);
                _comboScale.Properties.Items.Add(Resources.strNoSelection);
                _comboSymbol.Properties.Items.Add(Resources.strNoSelection);

                int seli = _comboLayers.SelectedIndex;

                int n = AlvoZoNET.GetWfsLayerAttributeCount(seli);
                for (int i = 0; i < n; i++)
                {
                    // The native call writes the name into this buffer of capacity 512; a
                    // non-positive return skips that attribute in every list.
                    StringBuilder sb = new StringBuilder(512);

                    if (AlvoZoNET.GetWfsLayerAttributeName(seli, i, sb) > 0)
                    {
                        string sv = sb.ToString();

                        _comboAction.Properties.Items.Add(sv);
                        _comboColor.Properties.Items.Add(sv);
                        _comboHeight.Properties.Items.Add(sv);
                        _comboId.Properties.Items.Add(sv);
                        _comboLabel.Properties.Items.Add(sv);
                        _comboScale.Properties.Items.Add(sv);
                        _comboSymbol.Properties.Items.Add(sv);
                    }
                }

                // Index 0 picks the no-selection entry for the five optional roles and the first
                // attribute for id and label.
                _comboAction.SelectedIndex = 0;
                _comboColor.SelectedIndex = 0;
                _comboHeight.SelectedIndex = 0;
                _comboId.SelectedIndex = 0;
                _comboLabel.SelectedIndex = 0;
                _comboScale.SelectedIndex = 0;
                _comboSymbol.SelectedIndex = 0;
            }
            catch (Exception ex)
            {
                // Failures are logged and shown; the finally block still clears the guard so later
                // layer selections keep working.
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);

                TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
            }
            finally
            {
                _bUpdating = false;
            }
        }

        private void OnQueryBtnClick(object sender, EventArgs e)
        {
            // An empty URL is ignored without any message.
            if (string.IsNullOrEmpty(_textUrl.Text))
                return;

            try
            {
                // The Uri constructor is used only as a check: it throws on a malformed or
                // relative address, and the result is discarded.
                string unused = new Uri(_textUrl.Text).ToString();
            }
            catch (Exception)
            {
                // An invalid URL also returns silently; it only breaks into an attached debugger.
                if (Debugger.IsAttached)
                    Debugger.Break();

                return;
            }

            // Raised before clearing _comboLayers so the selection change caused by Clear does not
            // refill the attribute lists.
            _bUpdating = true;

            try
            {
                _comboLayers.Properties.Items.Clear();
                _comboAction.Properties.Items.Clear();
                _comboColor.Properties.Items.Clear();
                _comboHeight.Properties.Items.Clear();
                _comboId.Properties.Items.Clear();
                _comboLabel.Properties.Items.Clear();
                _comboScale.Properties.Items.Clear();
                _comboSymbol.Properties.Items.Clear();

                // A disabled query button marks a retrieval as pending; OnOkBtnClick and
                // OnFormClosing both check it.
                _btnQuery.Enabled = false;

                string username = _textUsername.Text;
                string password = _textPassword.Text;

                // Credentials are sent only when both fields are filled, joined as "user:pass"; if
                // either is empty, null is passed.
                string creds = null;
                if (!string.IsNullOrEmpty(username) && !string.IsNullOrEmpty(password))
                    creds = username + ":" + password;

                AlvoZoNET.RetrieveWfsLayers(_textUrl.Text, creds);
            }
            catch (Exception ex)
            {
                // Re-enabled on failure so the dialog can be closed and the query retried.
                _btnQuery.Enabled = true;

                LogManager.GetLogger(GetType()).Error(ex.Message, ex);

                TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
            }
            finally
            {
                _bUpdating = false;
            }

            // Runs only if the list was already refilled by the time control returns here.
            if (_comboLayers.Properties.Items.Count > 0)
                _comboLayers.SelectedIndex = 0;
        }

        private void OnOkBtnClick(object sender, EventArgs e)
        {
            try
            {
                // OK does nothing until a layer is selected and no retrieval is pending.
                if (_comboLayers.SelectedIndex < 0 || !_btnQuery.Enabled)
                    return;

                string name = _comboLayers.Text;
                string url = _textUrl.Text;
                // Id and label accept index 0 as a real attribute, while the other five treat
                // index 0 as the no-selection entry and pass an empty string.
                string id = _comboId.SelectedIndex >= 0 ? _comboId.Text : string.Empty;
                string label = _comboLabel.SelectedIndex >= 0 ? _comboLabel.Text : string.Empty;
                string height = _comboHeight.SelectedIndex > 0 ? _comboHeight.Text : string.Empty;
                string scale = _comboScale.SelectedIndex > 0 ? _comboScale.Text : string.Empty;
                string color = _comboColor.SelectedIndex > 0 ? _comboColor.Text : string.Empty;
                string action = _comboAction.SelectedIndex > 0 ? _comboAction.Text : string.Empty;
                string symbol = _comboSymbol.SelectedIndex > 0 ? _comboSymbol.Text : string.Empty;
                string username = _textUsername.Text;
                string password = _textPassword.Text;

                string creds = null;
                if (!string.IsNullOrEmpty(username) && !string.IsNullOrEmpty(password))
                    creds = username + ":" + password;

                // A negative handle means creation failed and an error message is shown; the
                // dialog stays open.
                int handle = AlvoZoNET.CreateFeatureLayer(name, "wfs", url, id, label, height, scale, color, action, symbol, null, null, null, null, 1, creds, 0);
                if (handle >= 0)
                {
                    _importedLayer = new LayerWrapper(name);
                    _importedLayer.Source = url;
                    // The version is stored as the raw list index, 0 or 1 for the two items loaded
                    // from resources.
                    _importedLayer.Version = _comboVersion.SelectedIndex;

                    // Copies the created layer's properties, looked up by handle, into the
                    // wrapper.
                    VectorLayerTools.GetLayerProperties(handle, "wfs", _importedLayer);

                    // Setting DialogResult closes the modal dialog, and OnFormClosing allows it
                    // because the query button is enabled.
                    DialogResult = DialogResult.OK;
                }
                else
                    TemplateMessageBox.ShowDialog(this, Resources.strError, Resources.strFeatureLayerCreationFailed, SystemIcons.Error, MessageBoxButtons.OK);
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);

                TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
            }
        }

        /// <summary>
        /// Selects the first version and subscribes to the completion event; OnFormClosing removes
        /// the subscription.
        /// </summary>
        private void OnFormLoad(object sender, EventArgs e)
        {
            if (_comboVersion.Properties.Items.Count > 0)
                _comboVersion.SelectedIndex = 0;

            try
            {
                AlvoZoNET.FeatureLayerRetrievalDone += OnFeatureLayerRetrievalDone;
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);

                TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
            }
        }

        private void OnFormClosing(object sender, FormClosingEventArgs e)
        {
            // The query button doubles as the "retrieval pending" flag: it is disabled when a
            // query starts and re-enabled in OnFeatureLayerRetrievalDone, or when starting it fails. Closing is refused
            // while a retrieval is running, so the completion handler never fires on a closed form
            // and the event is unsubscribed only once nothing is pending.
            e.Cancel = !_btnQuery.Enabled;

            try
            {
                if (!e.Cancel)
                    AlvoZoNET.FeatureLayerRetrievalDone -= OnFeatureLayerRetrievalDone;
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);

                TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
            }
        }

        /// <summary>
        /// Handles the end of a retrieval: it re-enables querying, then either reports the
        /// retrieval error or fills the layer list.
        /// </summary>
        private void OnFeatureLayerRetrievalDone()
        {
            // The event may arrive off the UI thread, so the call is re-posted with BeginInvoke
            // and the posted call does the work.
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(OnFeatureLayerRetrievalDone));
                return;
            }

            try
            {
                _btnQuery.Enabled = true;

                int cnt = AlvoZoNET.GetWfsLayerCount();
                if (cnt == 0)
                {
                    // When no layers are returned, the error text is read into a 4096-character
                    // buffer and shown only if it is not empty.
                    StringBuilder sb = new StringBuilder(4096);

                    AlvoZoNET.GetWfsLayerRetrievalError(sb);

                    string s = sb.ToString();
                    if (!string.IsNullOrEmpty(s))
                        TemplateMessageBox.ShowDialog(this, Resources.strError, s, SystemIcons.Error, MessageBoxButtons.OK);
                }
                else
                {
                    for (int i = 0; i < cnt; i++)
                    {
                        StringBuilder sbName = new StringBuilder(512);
                        // The second output buffer is filled by the call but not read.
                        StringBuilder sbUnused = new StringBuilder(2048);

                        if (AlvoZoNET.GetWfsLayerName(i, sbName, sbUnused) > 0)
                        {
                            string name = sbName.ToString();

                            _comboLayers.Properties.Items.Add(name);
                        }
                    }

                    // Selecting the first layer raises SelectedIndexChanged, which fills the
                    // attribute lists unless _bUpdating is set.
                    if (_comboLayers.Properties.Items.Count > 0)
                        _comboLayers.SelectedIndex = 0;
                }
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);

                TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
            }
        }

        /// <summary>
        /// Disposes the designer component container before the base form's own cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();

            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout from localized resources and connects the handlers for the query
        /// button, the OK button, layer selection, Load and FormClosing.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(AlvoZo.UI.Tools.VectorData.ImportWfsLayerForm));
            _grpAttributes = new GroupControl();
            tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            _comboSymbol = new ComboBoxEdit();
            _lblId = new LabelControl();
            _comboAction = new ComboBoxEdit();
            label1 = new LabelControl();
            _comboColor = new ComboBoxEdit();
            _lblLabel = new LabelControl();
            _comboScale = new ComboBoxEdit();
            _lblHeight = new LabelControl();
            _comboHeight = new ComboBoxEdit();
            _lblScale = new LabelControl();
            _comboLabel = new ComboBoxEdit();
            _lblColor = new LabelControl();
            _comboId = new ComboBoxEdit();
            _lblAction = new LabelControl();
            _grpSource = new GroupControl();
            tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            _lblUrl = new LabelControl();
            _comboVersion = new ComboBoxEdit();
            _textUrl = new TextEdit();
            label2 = new LabelControl();
            labelControl1 = new LabelControl();
            labelControl2 = new LabelControl();
            _textUsername = new TextEdit();
            _textPassword = new TextEdit();
            _btnQuery = new SimpleButton();
            _btnOk = new SimpleButton();
            _grpLayer = new GroupControl();
            _comboLayers = new ComboBoxEdit();
            _grpAttributes.BeginInit();
            _grpAttributes.SuspendLayout();
            tableLayoutPanel2.SuspendLayout();
            _comboSymbol.Properties.BeginInit();
            _comboAction.Properties.BeginInit();
            _comboColor.Properties.BeginInit();
            _comboScale.Properties.BeginInit();
            _comboHeight.Properties.BeginInit();
            _comboLabel.Properties.BeginInit();
            _comboId.Properties.BeginInit();
            _grpSource.BeginInit();
            _grpSource.SuspendLayout();
            tableLayoutPanel1.SuspendLayout();
            _comboVersion.Properties.BeginInit();
            _textUrl.Properties.BeginInit();
            _textUsername.Properties.BeginInit();
            _textPassword.Properties.BeginInit();
            _grpLayer.BeginInit();
            _grpLayer.SuspendLayout();
            _comboLayers.Properties.BeginInit();
            SuspendLayout();
            resources.ApplyResources(_lblDescription, "_lblDescription");
            _lblDescription.Appearance.DisabledImage = (Image)resources.GetObject("_lblDescription.Appearance.DisabledImage");
            _lblDescription.Appearance.Font = (Font)resources.GetObject("_lblDescription.Appearance.Font");
            _lblDescription.Appearance.FontSizeDelta = (int)resources.GetObject("_lblDescription.Appearance.FontSizeDelta");
            _lblDescription.Appearance.FontStyleDelta = (FontStyle)resources.GetObject("_lblDescription.Appearance.FontStyleDelta");
            _lblDescription.Appearance.GradientMode = (System.Drawing.Drawing2D.LinearGradientMode)resources.GetObject("_lblDescription.Appearance.GradientMode");
            _lblDescription.Appearance.HoverImage = (Image)resources.GetObject("_lblDescription.Appearance.HoverImage");
            _lblDescription.Appearance.Image = (Image)resources.GetObject("_lblDescription.Appearance.Image");
            _lblDescription.Appearance.PressedImage = (Image)resources.GetObject("_lblDescription.Appearance.PressedImage");
            _hlpProvider.SetHelpKeyword(_lblDescription, resources.GetString("_lblDescription.HelpKeyword"));
            _hlpProvider.SetHelpNavigator(_lblDescription, (HelpNavigator)resources.GetObject("_lblDescription.HelpNavigator"));
            _hlpProvider.SetHelpString(_lblDescription, resources.GetString("_lblDescription.HelpString"));
            _hlpProvider.SetShowHelp(_lblDescription, (bool)resources.GetObject("_lblDescription.ShowHelp"));
            resources.ApplyResources(_lblTitle, "_lblTitle");
            _lblTitle.Appearance.DisabledImage = (Image)resources.GetObject("_lblTitle.Appearance.DisabledImage");
            _lblTitle.Appearance.Font = (Font)resources.GetObject("_lblTitle.Appearance.Font");
            _lblTitle.Appearance.FontSizeDelta = (int)resources.GetObject("_lblTitle.Appearance.FontSizeDelta");
            _lblTitle.Appearance.FontStyleDelta = (FontStyle)resources.GetObject("_lblTitle.Appearance.FontStyleDelta");
            _lblTitle.Appearance.GradientMode = (System.Drawing.Drawing2D.LinearGradientMode)resources.GetObject("_lblTitle.Appearance.GradientMode");
            _lblTitle.Appearance.HoverImage = (Image)resources.GetObject("_lblTitle.Appearance.HoverImage");
            _lblTitle.Appearance.Image = (Image)resources.GetObject("_lblTitle.Appearance.Image");
            _lblTitle.Appearance.PressedImage = (Image)resources.GetObject("_lblTitle.Appearance.PressedImage");
            _hlpProvider.SetHelpKeyword(_lblTitle, resources.GetString("_lblTitle.HelpKeyword"));
            _hlpProvider.SetHelpNavigator(_lblTitle, (HelpNavigator)resources.GetObject("_lblTitle.HelpNavigator"));
            _hlpProvider.SetHelpString(_lblTitle, resources.GetString("_lblTitle.HelpString"));
            _hlpProvider.SetShowHelp(_lblTitle, (bool)resources.GetObject("_lblTitle.ShowHelp"));
            resources.ApplyResources(_hlpProvider, "_hlpProvider");
            resources.ApplyResources(_grpAttributes, "_grpAttributes");
            _grpAttributes.Controls.Add(tableLayoutPanel2);
            _hlpProvider.SetHelpKeyword(_grpAttributes, resources.GetString("_grpAttributes.HelpKeyword"));
            _hlpProvider.SetHelpNavigator(_grpAttributes, (HelpNavigator)resources.GetObject("_grpAttributes.HelpNavigator"));
            _hlpProvider.SetHelpString(_grpAttributes, resources.GetString("_grpAttributes.HelpString"));
            _grpAttributes.Name = "_grpAttributes";
            _hlpProvider.SetShowHelp(_grpAttributes, (bool)resources.GetObject("_grpAttributes.ShowHelp"));
            resources.ApplyResources(tableLayoutPanel2, "tableLayoutPanel2");
            tableLayoutPanel2.Controls.Add(_comboSymbol, 1, 6);
            tableLayoutPanel2.Controls.Add(_lblId, 0, 0);
            tableLayoutPanel2.Controls.Add(_comboAction, 1, 5);
            tableLayoutPanel2.Controls.Add(label1, 0, 6);
            tableLayoutPanel2.Controls.Add(_comboColor, 1, 4);
            tableLayoutPanel2.Controls.Add(_lblLabel, 0, 1);
            tableLayoutPanel2.Controls.Add(_comboScale, 1, 3);
            tableLayoutPanel2.Controls.Add(_lblHeight, 0, 2);
            tableLayoutPanel2.Controls.Add(_comboHeight, 1, 2);
            tableLayoutPanel2.Controls.Add(_lblScale, 0, 3);
            tableLayoutPanel2.Controls.Add(_comboLabel, 1, 1);
            tableLayoutPanel2.Controls.Add(_lblColor, 0, 4);
            tableLayoutPanel2.Controls.Add(_comboId, 1, 0);
            tableLayoutPanel2.Controls.Add(_lblAction, 0, 5);
            _hlpProvider.SetHelpKeyword(tableLayoutPanel2, resources.GetString("tableLayoutPanel2.HelpKeyword"));
            _hlpProvider.SetHelpNavigator(tableLayoutPanel2, (HelpNavigator)resources.GetObject("tableLayoutPanel2.HelpNavigator"));
            _hlpProvider.SetHelpString(tableLayoutPanel2, resources.GetString("tableLayoutPanel2.HelpString"));
            tableLayoutPanel2.Name = "tableLayoutPanel2";
            _hlpProvider.SetShowHelp(tableLayoutPanel2, (bool)resources.GetObject("tableLayoutPanel2.ShowHelp"));
            resources.ApplyResources(_comboSymbol, "_comboSymbol");
            _hlpProvider.SetHelpKeyword(_comboSymbol, resources.GetString("_comboSymbol.HelpKeyword"));
            _hlpProvider.SetHelpNavigator(_comboSymbol, (HelpNavigator)resources.GetObject("_comboSymbol.HelpNavigator"));
            _hlpProvider.SetHelpString(_comboSymbol, resources.GetString("_comboSymbol.HelpString"));
            _comboSymbol.Name = "_comboSymbol";
            _comboSymbol.Properties.AccessibleDescription = resources.GetString("_comboSymbol.Properties.AccessibleDescription");
            _comboSymbol.Properties.AccessibleName = resources.GetString("_comboSymbol.Properties.AccessibleName");
            _comboSymbol.Properties.AutoHeight = (bool)resources.GetObject("_comboSymbol.Properties.AutoHeight");
            _comboSymbol.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[1] { new DevExpress.XtraEditors.Controls.EditorButton((DevExpress.XtraEditors.Controls.ButtonPredefines)resources.GetObject("_comboSymbol.Properties.Buttons")) });
            _comboSymbol.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.True;
            _comboSymbol.Properties.NullValuePrompt = resources.GetString("_comboSymbol.Properties.NullValuePrompt");
            _comboSymbol.Properties.NullValuePromptShowForEmptyValue = (bool)resources.GetObject("_comboSymbol.Properties.NullValuePromptShowForEmptyValue");
            _comboSymbol.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            _hlpProvider.SetShowHelp(_comboSymbol, (bool)resources.GetObject("_comboSymbol.ShowHelp"));
            resources.ApplyResources(_lblId, "_lblId");
            _lblId.Appearance.DisabledImage = (Image)resources.GetObject("_lblId.Appearance.DisabledImage");
            _lblId.Appearance.Font = (Font)resources.GetObject("_lblId.Appearance.Font");
            _lblId.Appearance.FontSizeDelta = (int)resources.GetObject("_lblId.Appearance.FontSizeDelta");
            _lblId.Appearance.FontStyleDelta = (FontStyle)resources.GetObject("_lblId.Appearance.FontStyleDelta");
            _lblId.Appearance.GradientMode = (System.Drawing.Drawing2D.LinearGradientMode)resources.GetObject("_lblId.Appearance.GradientMode");
            _lblId.Appearance.HoverImage = (Image)resources.GetObject("_lblId.Appearance.HoverImage");
            _lblId.Appearance.Image = (Image)resources.GetObject("_lblId.Appearance.Image");
            _lblId.Appearance.PressedImage = (Image)resources.GetObject("_lblId.Appearance.PressedImage");
            _hlpProvider.SetHelpKeyword(_lblId, resources.GetString("_lblId.HelpKeyword"));
            _hlpProvider.SetHelpNavigator(_lblId, (HelpNavigator)resources.GetObject("_lblId.HelpNavigator"));
            _hlpProvider.SetHelpString(_lblId, resources.GetString("_lblId.HelpString"));
            _lblId.Name = "_lblId";
            _hlpProvider.SetShowHelp(_lblId, (bool)resources.GetObject("_lblId.ShowHelp"));
            resources.ApplyResources(_comboAction, "_comboAction");
            _hlpProvider.SetHelpKeyword(_comboAction, resources.GetString("_comboAction.HelpKeyword"));
            _hlpProvider.SetHelpNavigator(_comboAction, (HelpNavigator)resources.GetObject("_comboAction.HelpNavigator"));
            _hlpProvider.SetHelpString(_comboAction, resources.GetString("_comboAction.HelpString"));
            _comboAction.Name = "_comboAction";
            _comboAction.Properties.AccessibleDescription = resources.GetString("_comboAction.Properties.AccessibleDescription");
            _comboAction.Properties.AccessibleName = resources.GetString("_comboAction.Properties.AccessibleName");
            _comboAction.Properties.AutoHeight = (bool)resources.GetObject("_comboAction.Properties.AutoHeight");
            _comboAction.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[1] { new DevExpress.XtraEditors.Controls.EditorButton((DevExpress.XtraEditors.Controls.ButtonPredefines)resources.GetObject("_comboAction.Properties.Buttons")) });
            _comboAction.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.True;
            _comboAction.Properties.NullValuePrompt = resources.GetString("_comboAction.Properties.NullValuePrompt");
            _comboAction.Properties.NullValuePromptShowForEmptyValue = (bool)resources.GetObject("_comboAction.Properties.NullValuePromptShowForEmptyValue");
            _comboAction.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            _hlpProvider.SetShowHelp(_comboAction, (bool)resources.GetObject("_comboAction.ShowHelp"));
            resources.ApplyResources(label1, "label1");
            label1.Appearance.DisabledImage = (Image)resources.GetObject("label1.Appearance.DisabledImage");
            label1.Appearance.Font = (Font)resources.GetObject("label1.Appearance.Font");
            label1.Appearance.FontSizeDelta = (int)resources.GetObject("label1.Appearance.FontSizeDelta");
            label1.Appearance.FontStyleDelta = (FontStyle)resources.GetObject("label1.Appearance.FontStyleDelta");
            label1.Appearance.GradientMode = (System.Drawing.Drawing2D.LinearGradientMode)resources.GetObject("label1.Appearance.GradientMode");
            label1.Appearance.HoverImage = (Image)resources.GetObject("label1.Appearance.HoverImage");
            label1.Appearance.Image = (Image)resources.GetObject("label1.Appearance.Image");
            label1.Appearance.PressedImage = (Image)resources.GetObject("label1.Appearance.PressedImage");
            _hlpProvider.SetHelpKeyword(label1, resources.GetString("label1.HelpKeyword"));
            _hlpProvider.SetHelpNavigator(label1, (HelpNavigator)resources.GetObject("label1.HelpNavigator"));
            _hlpProvider.SetHelpString(label1, resources.GetString("label1.HelpString"));
            label1.Name = "label1";
            _hlpProvider.SetShowHelp(label1, (bool)resources.GetObject("label1.ShowHelp"));
            resources.ApplyResources(_comboColor, "_comboColor");
            _hlpProvider.SetHelpKeyword(_comboColor, resources.GetString("_comboColor.HelpKeyword"));
            _hlpProvider.SetHelpNavigator(_comboColor, (HelpNavigator)resources.GetObject("_comboColor.HelpNavigator"));
            _hlpProvider.SetHelpString(_comboColor, resources.GetString("_comboColor.HelpString"));
            _comboColor.Name = "_comboColor";
            _comboColor.Properties.AccessibleDescription = resources.GetString("_comboColor.Properties.AccessibleDescription");
            _comboColor.Properties.AccessibleName = resources.GetString("_comboColor.Properties.AccessibleName");
            _comboColor.Properties.AutoHeight = (bool)resources.GetObject("_comboColor.Properties.AutoHeight");
            _comboColor.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[1] { new DevExpress.XtraEditors.Controls.EditorButton((DevExpress.XtraEditors.Controls.ButtonPredefines)resources.GetObject("_comboColor.Properties.Buttons")) });
            _comboColor.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.True;
            _comboColor.Properties.NullValuePrompt = resources.GetString("_comboColor.Properties.NullValuePrompt");
            _comboColor.Properties.NullValuePromptShowForEmptyValue = (bool)resources.GetObject("_comboColor.Properties.NullValuePromptShowForEmptyValue");
            _comboColor.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            _hlpProvider.SetShowHelp(_comboColor, (bool)resources.GetObject("_comboColor.ShowHelp"));
            resources.ApplyResources(_lblLabel, "_lblLabel");
            _lblLabel.Appearance.DisabledImage = (Image)resources.GetObject("_lblLabel.Appearance.DisabledImage");
            _lblLabel.Appearance.Font = (Font)resources.GetObject("_lblLabel.Appearance.Font");
            _lblLabel.Appearance.FontSizeDelta = (int)resources.GetObject("_lblLabel.Appearance.FontSizeDelta");
            _lblLabel.Appearance.FontStyleDelta = (FontStyle)resources.GetObject("_lblLabel.Appearance.FontStyleDelta");
            _lblLabel.Appearance.GradientMode = (System.Drawing.Drawing2D.LinearGradientMode)resources.GetObject("_lblLabel.Appearance.GradientMode");
            _lblLabel.Appearance.HoverImage = (Image)resources.GetObject("_lblLabel.Appearance.HoverImage");
            _lblLabel.Appearance.Image = (Image)resources.GetObject("_lblLabel.Appearance.Image");
            _lblLabel.Appearance.PressedImage = (Image)resources.GetObject("_lblLabel.Appearance.PressedImage");
            _hlpProvider.SetHelpKeyword(_lblLabel, resources.GetString("_lblLabel.HelpKeyword"));
            _hlpProvider.SetHelpNavigator(_lblLabel, (HelpNavigator)resources.GetObject("_lblLabel.HelpNavigator"));
            _hlpProvider.SetHelpString(_lblLabel, resources.GetString("_lblLabel.HelpString"));
            _lblLabel.Name = "_lblLabel";
            _hlpProvider.SetShowHelp(_lblLabel, (bool)resources.GetObject("_lblLabel.ShowHelp"));
            resources.ApplyResources(_comboScale, "_comboScale");
            _hlpProvider.SetHelpKeyword(_comboScale, resources.GetString("_comboScale.HelpKeyword"));
            _hlpProvider.SetHelpNavigator(_comboScale, (HelpNavigator)resources.GetObject("_comboScale.HelpNavigator"));
            _hlpProvider.SetHelpString(_comboScale, resources.GetString("_comboScale.HelpString"));
            _comboScale.Name = "_comboScale";
            _comboScale.Properties.AccessibleDescription = resources.GetString("_comboScale.Properties.AccessibleDescription");
            _comboScale.Properties.AccessibleName = resources.GetString("_comboScale.Properties.AccessibleName");
            _comboScale.Properties.AutoHeight = (bool)resources.GetObject("_comboScale.Properties.AutoHeight");
            _comboScale.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[1] { new DevExpress.XtraEditors.Controls.EditorButton((DevExpress.XtraEditors.Controls.ButtonPredefines)resources.GetObject("_comboScale.Properties.Buttons")) });
            _comboScale.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.True;
            _comboScale.Properties.NullValuePrompt = resources.GetString("_comboScale.Properties.NullValuePrompt");
            _comboScale.Properties.NullValuePromptShowForEmptyValue = (bool)resources.GetObject("_comboScale.Properties.NullValuePromptShowForEmptyValue");
            _comboScale.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            _hlpProvider.SetShowHelp(_comboScale, (bool)resources.GetObject("_comboScale.ShowHelp"));
            resources.ApplyResources(_lblHeight, "_lblHeight");
            _lblHeight.Appearance.DisabledImage = (Image)resources.GetObject("_lblHeight.Appearance.DisabledImage");
            _lblHeight.Appearance.Font = (Font)resources.GetObject("_lblHeight.Appearance.Font");
            _lblHeight.Appearance.FontSizeDelta = (int)resources.GetObject("_lblHeight.Appearance.FontSizeDelta");
            _lblHeight.Appearance.FontStyleDelta = (FontStyle)resources.GetObject("_lblHeight.Appearance.FontStyleDelta");
            _lblHeight.Appearance.GradientMode = (System.Drawing.Drawing2D.LinearGradientMode)resources.GetObject("_lblHeight.Appearance.GradientMode");
            _lblHeight.Appearance.HoverImage = (Image)resources.GetObject("_lblHeight.Appearance.HoverImage");
            _lblHeight.Appearance.Image = (Image)resources.GetObject("_lblHeight.Appearance.Image");
            _lblHeight.Appearance.PressedImage = (Image)resources.GetObject("_lblHeight.Appearance.PressedImage");
            _hlpProvider.SetHelpKeyword(_lblHeight, resources.GetString("_lblHeight.HelpKeyword"));
            _hlpProvider.SetHelpNavigator(_lblHeight, (HelpNavigator)resources.GetObject("_lblHeight.HelpNavigator"));
            _hlpProvider.SetHelpString(_lblHeight, resources.GetString("_lblHeight.HelpString"));
            _lblHeight.Name = "_lblHeight";
            _hlpProvider.SetShowHelp(_lblHeight, (bool)resources.GetObject("_lblHeight.ShowHelp"));
            resources.ApplyResources(_comboHeight, "_comboHeight");
            _hlpProvider.SetHelpKeyword(_comboHeight, resources.GetString("_comboHeight.HelpKeyword"));
            _hlpProvider.SetHelpNavigator(_comboHeight, (HelpNavigator)resources.GetObject("_comboHeight.HelpNavigator"));
            _hlpProvider.SetHelpString(_comboHeight, resources.GetString("_comboHeight.HelpString"));
            _comboHeight.Name = "_comboHeight";
            _comboHeight.Properties.AccessibleDescription = resources.GetString("_comboHeight.Properties.AccessibleDescription");
            _comboHeight.Properties.AccessibleName = resources.GetString("_comboHeight.Properties.AccessibleName");
            _comboHeight.Properties.AutoHeight = (bool)resources.GetObject("_comboHeight.Properties.AutoHeight");
            _comboHeight.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[1] { new DevExpress.XtraEditors.Controls.EditorButton((DevExpress.XtraEditors.Controls.ButtonPredefines)resources.GetObject("_comboHeight.Properties.Buttons")) });
            _comboHeight.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.True;
            _comboHeight.Properties.NullValuePrompt = resources.GetString("_comboHeight.Properties.NullValuePrompt");
            _comboHeight.Properties.NullValuePromptShowForEmptyValue = (bool)resources.GetObject("_comboHeight.Properties.NullValuePromptShowForEmptyValue");
            _comboHeight.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            _hlpProvider.SetShowHelp(_comboHeight, (bool)resources.GetObject("_comboHeight.ShowHelp"));
            resources.ApplyResources(_lblScale, "_lblScale");
            _lblScale.Appearance.DisabledImage = (Image)resources.GetObject("_lblScale.Appearance.DisabledImage");
            _lblScale.Appearance.Font = (Font)resources.GetObject("_lblScale.Appearance.Font");
            _lblScale.Appearance.FontSizeDelta = (int)resources.GetObject("_lblScale.Appearance.FontSizeDelta");
            _lblScale.Appearance.FontStyleDelta = (FontStyle)resources.GetObject("_lblScale.Appearance.FontStyleDelta");
            _lblScale.Appearance.GradientMode = (System.Drawing.Drawing2D.LinearGradientMode)resources.GetObject("_lblScale.Appearance.GradientMode");
            _lblScale.Appearance.HoverImage = (Image)resources.GetObject("_lblScale.Appearance.HoverImage");
            _lblScale.Appearance.Image = (Image)resources.GetObject("_lblScale.Appearance.Image");
            _lblScale.Appearance.PressedImage = (Image)resources.GetObject("_lblScale.Appearance.PressedImage");
            _hlpProvider.SetHelpKeyword(_lblScale, resources.GetString("_lblScale.HelpKeyword"));
            _hlpProvider.SetHelpNavigator(_lblScale, (HelpNavigator)resources.GetObject("_lblScale.HelpNavigator"));
            _hlpProvider.SetHelpString(_lblScale, resources.GetString("_lblScale.HelpString"));
            _lblScale.Name = "_lblScale";
            _hlpProvider.SetShowHelp(_lblScale, (bool)resources.GetObject("_lblScale.ShowHelp"));
            resources.ApplyResources(_comboLabel, "_comboLabel");
            _hlpProvider.SetHelpKeyword(_comboLabel, resources.GetString("_comboLabel.HelpKeyword"));
            _hlpProvider.SetHelpNavigator(_comboLabel, (HelpNavigator)resources.GetObject("_comboLabel.HelpNavigator"));
            _hlpProvider.SetHelpString(_comboLabel, resources.GetString("_comboLabel.HelpString"));
            _comboLabel.Name = "_comboLabel";
            _comboLabel.Properties.AccessibleDescription = resources.GetString("_comboLabel.Properties.AccessibleDescription");
            _comboLabel.Properties.AccessibleName = resources.GetString("_comboLabel.Properties.AccessibleName");
            _comboLabel.Properties.AutoHeight = (bool)resources.GetObject("_comboLabel.Properties.AutoHeight");
            _comboLabel.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[1] { new DevExpress.XtraEditors.Controls.EditorButton((DevExpress.XtraEditors.Controls.ButtonPredefines)resources.GetObject("_comboLabel.Properties.Buttons")) });
            _comboLabel.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.True;
            _comboLabel.Properties.NullValuePrompt = resources.GetString("_comboLabel.Properties.NullValuePrompt");
            _comboLabel.Properties.NullValuePromptShowForEmptyValue = (bool)resources.GetObject("_comboLabel.Properties.NullValuePromptShowForEmptyValue");
            _comboLabel.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            _hlpProvider.SetShowHelp(_comboLabel, (bool)resources.GetObject("_comboLabel.ShowHelp"));
            resources.ApplyResources(_lblColor, "_lblColor");
            _lblColor.Appearance.DisabledImage = (Image)resources.GetObject("_lblColor.Appearance.DisabledImage");
            _lblColor.Appearance.Font = (Font)resources.GetObject("_lblColor.Appearance.Font");
            _lblColor.Appearance.FontSizeDelta = (int)resources.GetObject("_lblColor.Appearance.FontSizeDelta");
            _lblColor.Appearance.FontStyleDelta = (FontStyle)resources.GetObject("_lblColor.Appearance.FontStyleDelta");
            _lblColor.Appearance.GradientMode = (System.Drawing.Drawing2D.LinearGradientMode)resources.GetObject("_lblColor.Appearance.GradientMode");
            _lblColor.Appearance.HoverImage = (Image)resources.GetObject("_lblColor.Appearance.HoverImage");
            _lblColor.Appearance.Image = (Image)resources.GetObject("_lblColor.Appearance.Image");
            _lblColor.Appearance.PressedImage = (Image)resources.GetObject("_lblColor.Appearance.PressedImage");
            _hlpProvider.SetHelpKeyword(_lblColor, resources.GetString("_lblColor.HelpKeyword"));
            _hlpProvider.SetHelpNavigator(_lblColor, (HelpNavigator)resources.GetObject("_lblColor.HelpNavigator"));
            _hlpProvider.SetHelpString(_lblColor, resources.GetString("_lblColor.HelpString"));
            _lblColor.Name = "_lblColor";
            _hlpProvider.SetShowHelp(_lblColor, (bool)resources.GetObject("_lblColor.ShowHelp"));
            resources.ApplyResources(_comboId, "_comboId");
            _hlpProvider.SetHelpKeyword(_comboId, resources.GetString("_comboId.HelpKeyword"));
            _hlpProvider.SetHelpNavigator(_comboId, (HelpNavigator)resources.GetObject("_comboId.HelpNavigator"));
            _hlpProvider.SetHelpString(_comboId, resources.GetString("_comboId.HelpString"));
            _comboId.Name = "_comboId";
            _comboId.Properties.AccessibleDescription = resources.GetString("_comboId.Properties.AccessibleDescription");
            _comboId.Properties.AccessibleName = resources.GetString("_comboId.Properties.AccessibleName");
            _comboId.Properties.AutoHeight = (bool)resources.GetObject("_comboId.Properties.AutoHeight");
            _comboId.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[1] { new DevExpress.XtraEditors.Controls.EditorButton((DevExpress.XtraEditors.Controls.ButtonPredefines)resources.GetObject("_comboId.Properties.Buttons")) });
            _comboId.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.True;
            _comboId.Properties.NullValuePrompt = resources.GetString("_comboId.Properties.NullValuePrompt");
            _comboId.Properties.NullValuePromptShowForEmptyValue = (bool)resources.GetObject("_comboId.Properties.NullValuePromptShowForEmptyValue");
            _comboId.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            _hlpProvider.SetShowHelp(_comboId, (bool)resources.GetObject("_comboId.ShowHelp"));
            resources.ApplyResources(_lblAction, "_lblAction");
            _lblAction.Appearance.DisabledImage = (Image)resources.GetObject("_lblAction.Appearance.DisabledImage");
            _lblAction.Appearance.Font = (Font)resources.GetObject("_lblAction.Appearance.Font");
            _lblAction.Appearance.FontSizeDelta = (int)resources.GetObject("_lblAction.Appearance.FontSizeDelta");
            _lblAction.Appearance.FontStyleDelta = (FontStyle)resources.GetObject("_lblAction.Appearance.FontStyleDelta");
            _lblAction.Appearance.GradientMode = (System.Drawing.Drawing2D.LinearGradientMode)resources.GetObject("_lblAction.Appearance.GradientMode");
            _lblAction.Appearance.HoverImage = (Image)resources.GetObject("_lblAction.Appearance.HoverImage");
            _lblAction.Appearance.Image = (Image)resources.GetObject("_lblAction.Appearance.Image");
            _lblAction.Appearance.PressedImage = (Image)resources.GetObject("_lblAction.Appearance.PressedImage");
            _hlpProvider.SetHelpKeyword(_lblAction, resources.GetString("_lblAction.HelpKeyword"));
            _hlpProvider.SetHelpNavigator(_lblAction, (HelpNavigator)resources.GetObject("_lblAction.HelpNavigator"));
            _hlpProvider.SetHelpString(_lblAction, resources.GetString("_lblAction.HelpString"));
            _lblAction.Name = "_lblAction";
            _hlpProvider.SetShowHelp(_lblAction, (bool)resources.GetObject("_lblAction.ShowHelp"));
            resources.ApplyResources(_grpSource, "_grpSource");
            _grpSource.Controls.Add(tableLayoutPanel1);
            _hlpProvider.SetHelpKeyword(_grpSource, resources.GetString("_grpSource.HelpKeyword"));
            _hlpProvider.SetHelpNavigator(_grpSource, (HelpNavigator)resources.GetObject("_grpSource.HelpNavigator"));
            _hlpProvider.SetHelpString(_grpSource, resources.GetString("_grpSource.HelpString"));
            _grpSource.Name = "_grpSource";
            _hlpProvider.SetShowHelp(_grpSource, (bool)resources.GetObject("_grpSource.ShowHelp"));
            resources.ApplyResources(tableLayoutPanel1, "tableLayoutPanel1");
            tableLayoutPanel1.Controls.Add(_lblUrl, 0, 0);
            tableLayoutPanel1.Controls.Add(_comboVersion, 1, 1);
            tableLayoutPanel1.Controls.Add(_textUrl, 1, 0);
            tableLayoutPanel1.Controls.Add(label2, 0, 1);
            tableLayoutPanel1.Controls.Add(labelControl1, 0, 2);
            tableLayoutPanel1.Controls.Add(labelControl2, 2, 2);
            tableLayoutPanel1.Controls.Add(_textUsername, 1, 2);
            tableLayoutPanel1.Controls.Add(_textPassword, 3, 2);
            tableLayoutPanel1.Controls.Add(_btnQuery, 3, 0);
            _hlpProvider.SetHelpKeyword(tableLayoutPanel1, resources.GetString("tableLayoutPanel1.HelpKeyword"));
            _hlpProvider.SetHelpNavigator(tableLayoutPanel1, (HelpNavigator)resources.GetObject("tableLayoutPanel1.HelpNavigator"));
            _hlpProvider.SetHelpString(tableLayoutPanel1, resources.GetString("tableLayoutPanel1.HelpString"));
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            _hlpProvider.SetShowHelp(tableLayoutPanel1, (bool)resources.GetObject("tableLayoutPanel1.ShowHelp"));
            resources.ApplyResources(_lblUrl, "_lblUrl");
            _lblUrl.Appearance.DisabledImage = (Image)resources.GetObject("_lblUrl.Appearance.DisabledImage");
            _lblUrl.Appearance.Font = (Font)resources.GetObject("_lblUrl.Appearance.Font");
            _lblUrl.Appearance.FontSizeDelta = (int)resources.GetObject("_lblUrl.Appearance.FontSizeDelta");
            _lblUrl.Appearance.FontStyleDelta = (FontStyle)resources.GetObject("_lblUrl.Appearance.FontStyleDelta");
            _lblUrl.Appearance.GradientMode = (System.Drawing.Drawing2D.LinearGradientMode)resources.GetObject("_lblUrl.Appearance.GradientMode");
            _lblUrl.Appearance.HoverImage = (Image)resources.GetObject("_lblUrl.Appearance.HoverImage");
            _lblUrl.Appearance.Image = (Image)resources.GetObject("_lblUrl.Appearance.Image");
            _lblUrl.Appearance.PressedImage = (Image)resources.GetObject("_lblUrl.Appearance.PressedImage");
            _hlpProvider.SetHelpKeyword(_lblUrl, resources.GetString("_lblUrl.HelpKeyword"));
            _hlpProvider.SetHelpNavigator(_lblUrl, (HelpNavigator)resources.GetObject("_lblUrl.HelpNavigator"));
            _hlpProvider.SetHelpString(_lblUrl, resources.GetString("_lblUrl.HelpString"));
            _lblUrl.Name = "_lblUrl";
            _hlpProvider.SetShowHelp(_lblUrl, (bool)resources.GetObject("_lblUrl.ShowHelp"));
            resources.ApplyResources(_comboVersion, "_comboVersion");
            _hlpProvider.SetHelpKeyword(_comboVersion, resources.GetString("_comboVersion.HelpKeyword"));
            _hlpProvider.SetHelpNavigator(_comboVersion, (HelpNavigator)resources.GetObject("_comboVersion.HelpNavigator"));
            _hlpProvider.SetHelpString(_comboVersion, resources.GetString("_comboVersion.HelpString"));
            _comboVersion.Name = "_comboVersion";
            _comboVersion.Properties.AccessibleDescription = resources.GetString("_comboVersion.Properties.AccessibleDescription");
            _comboVersion.Properties.AccessibleName = resources.GetString("_comboVersion.Properties.AccessibleName");
            _comboVersion.Properties.AutoHeight = (bool)resources.GetObject("_comboVersion.Properties.AutoHeight");
            _comboVersion.Properties.Items.AddRange(new object[2]
            {
        resources.GetString("_comboVersion.Properties.Items"),
        resources.GetString("_comboVersion.Properties.Items1")
            });
            _comboVersion.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.True;
            _comboVersion.Properties.NullValuePrompt = resources.GetString("_comboVersion.Properties.NullValuePrompt");
            _comboVersion.Properties.NullValuePromptShowForEmptyValue = (bool)resources.GetObject("_comboVersion.Properties.NullValuePromptShowForEmptyValue");
            _comboVersion.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            _hlpProvider.SetShowHelp(_comboVersion, (bool)resources.GetObject("_comboVersion.ShowHelp"));
            resources.ApplyResources(_textUrl, "_textUrl");
            tableLayoutPanel1.SetColumnSpan(_textUrl, 2);
            _hlpProvider.SetHelpKeyword(_textUrl, resources.GetString("_textUrl.HelpKeyword"));
            _hlpProvider.SetHelpNavigator(_textUrl, (HelpNavigator)resources.GetObject("_textUrl.HelpNavigator"));
            _hlpProvider.SetHelpString(_textUrl, resources.GetString("_textUrl.HelpString"));
            _textUrl.Name = "_textUrl";
            _textUrl.Properties.AccessibleDescription = resources.GetString("_textUrl.Properties.AccessibleDescription");
            _textUrl.Properties.AccessibleName = resources.GetString("_textUrl.Properties.AccessibleName");
            _textUrl.Properties.AutoHeight = (bool)resources.GetObject("_textUrl.Properties.AutoHeight");
            _textUrl.Properties.Mask.AutoComplete = (DevExpress.XtraEditors.Mask.AutoCompleteType)resources.GetObject("_textUrl.Properties.Mask.AutoComplete");
            _textUrl.Properties.Mask.BeepOnError = (bool)resources.GetObject("_textUrl.Properties.Mask.BeepOnError");
            _textUrl.Properties.Mask.EditMask = resources.GetString("_textUrl.Properties.Mask.EditMask");
            _textUrl.Properties.Mask.IgnoreMaskBlank = (bool)resources.GetObject("_textUrl.Properties.Mask.IgnoreMaskBlank");
            _textUrl.Properties.Mask.MaskType = (DevExpress.XtraEditors.Mask.MaskType)resources.GetObject("_textUrl.Properties.Mask.MaskType");
            _textUrl.Properties.Mask.PlaceHolder = (char)resources.GetObject("_textUrl.Properties.Mask.PlaceHolder");
            _textUrl.Properties.Mask.SaveLiteral = (bool)resources.GetObject("_textUrl.Properties.Mask.SaveLiteral");
            _textUrl.Properties.Mask.ShowPlaceHolders = (bool)resources.GetObject("_textUrl.Properties.Mask.ShowPlaceHolders");
            _textUrl.Properties.Mask.UseMaskAsDisplayFormat = (bool)resources.GetObject("_textUrl.Properties.Mask.UseMaskAsDisplayFormat");
            _textUrl.Properties.NullValuePrompt = resources.GetString("_textUrl.Properties.NullValuePrompt");
            _textUrl.Properties.NullValuePromptShowForEmptyValue = (bool)resources.GetObject("_textUrl.Properties.NullValuePromptShowForEmptyValue");
            _hlpProvider.SetShowHelp(_textUrl, (bool)resources.GetObject("_textUrl.ShowHelp"));
            resources.ApplyResources(label2, "label2");
            label2.Appearance.DisabledImage = (Image)resources.GetObject("label2.Appearance.DisabledImage");
            label2.Appearance.Font = (Font)resources.GetObject("label2.Appearance.Font");
            label2.Appearance.FontSizeDelta = (int)resources.GetObject("label2.Appearance.FontSizeDelta");
            label2.Appearance.FontStyleDelta = (FontStyle)resources.GetObject("label2.Appearance.FontStyleDelta");
            label2.Appearance.GradientMode = (System.Drawing.Drawing2D.LinearGradientMode)resources.GetObject("label2.Appearance.GradientMode");
            label2.Appearance.HoverImage = (Image)resources.GetObject("label2.Appearance.HoverImage");
            label2.Appearance.Image = (Image)resources.GetObject("label2.Appearance.Image");
            label2.Appearance.PressedImage = (Image)resources.GetObject("label2.Appearance.PressedImage");
            _hlpProvider.SetHelpKeyword(label2, resources.GetString("label2.HelpKeyword"));
            _hlpProvider.SetHelpNavigator(label2, (HelpNavigator)resources.GetObject("label2.HelpNavigator"));
            _hlpProvider.SetHelpString(label2, resources.GetString("label2.HelpString"));
            label2.Name = "label2";
            _hlpProvider.SetShowHelp(label2, (bool)resources.GetObject("label2.ShowHelp"));
            resources.ApplyResources(labelControl1, "labelControl1");
            labelControl1.Appearance.DisabledImage = (Image)resources.GetObject("labelControl1.Appearance.DisabledImage");
            labelControl1.Appearance.Font = (Font)resources.GetObject("labelControl1.Appearance.Font");
            labelControl1.Appearance.FontSizeDelta = (int)resources.GetObject("labelControl1.Appearance.FontSizeDelta");
            labelControl1.Appearance.FontStyleDelta = (FontStyle)resources.GetObject("labelControl1.Appearance.FontStyleDelta");
            labelControl1.Appearance.GradientMode = (System.Drawing.Drawing2D.LinearGradientMode)resources.GetObject("labelControl1.Appearance.GradientMode");
            labelControl1.Appearance.HoverImage = (Image)resources.GetObject("labelControl1.Appearance.HoverImage");
            labelControl1.Appearance.Image = (Image)resources.GetObject("labelControl1.Appearance.Image");
            labelControl1.Appearance.PressedImage = (Image)resources.GetObject("labelControl1.Appearance.PressedImage");
            _hlpProvider.SetHelpKeyword(labelControl1, resources.GetString("labelControl1.HelpKeyword"));
            _hlpProvider.SetHelpNavigator(labelControl1, (HelpNavigator)resources.GetObject("labelControl1.HelpNavigator"));
            _hlpProvider.SetHelpString(labelControl1, resources.GetString("labelControl1.HelpString"));
            labelControl1.Name = "labelControl1";
            resources.ApplyResources(labelControl2, "labelControl2");
            labelControl2.Appearance.DisabledImage = (Image)resources.GetObject("labelControl2.Appearance.DisabledImage");
            labelControl2.Appearance.Font = (Font)resources.GetObject("labelControl2.Appearance.Font");
            labelControl2.Appearance.FontSizeDelta = (int)resources.GetObject("labelControl2.Appearance.FontSizeDelta");
            labelControl2.Appearance.FontStyleDelta = (FontStyle)resources.GetObject("labelControl2.Appearance.FontStyleDelta");
            labelControl2.Appearance.GradientMode = (System.Drawing.Drawing2D.LinearGradientMode)resources.GetObject("labelControl2.Appearance.GradientMode");
            labelControl2.Appearance.HoverImage = (Image)resources.GetObject("labelControl2.Appearance.HoverImage");
            labelControl2.Appearance.Image = (Image)resources.GetObject("labelControl2.Appearance.Image");
            labelControl2.Appearance.PressedImage = (Image)resources.GetObject("labelControl2.Appearance.PressedImage");
            _hlpProvider.SetHelpKeyword(labelControl2, resources.GetString("labelControl2.HelpKeyword"));
            _hlpProvider.SetHelpNavigator(labelControl2, (HelpNavigator)resources.GetObject("labelControl2.HelpNavigator"));
            _hlpProvider.SetHelpString(labelControl2, resources.GetString("labelControl2.HelpString"));
            labelControl2.Name = "labelControl2";
            resources.ApplyResources(_textUsername, "_textUsername");
            _hlpProvider.SetHelpKeyword(_textUsername, resources.GetString("_textUsername.HelpKeyword"));
            _hlpProvider.SetHelpNavigator(_textUsername, (HelpNavigator)resources.GetObject("_textUsername.HelpNavigator"));
            _hlpProvider.SetHelpString(_textUsername, resources.GetString("_textUsername.HelpString"));
            _textUsername.Name = "_textUsername";
            _textUsername.Properties.AccessibleDescription = resources.GetString("_textUsername.Properties.AccessibleDescription");
            _textUsername.Properties.AccessibleName = resources.GetString("_textUsername.Properties.AccessibleName");
            _textUsername.Properties.AutoHeight = (bool)resources.GetObject("_textUsername.Properties.AutoHeight");
            _textUsername.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.True;
            _textUsername.Properties.Mask.AutoComplete = (DevExpress.XtraEditors.Mask.AutoCompleteType)resources.GetObject("_textUsername.Properties.Mask.AutoComplete");
            _textUsername.Properties.Mask.BeepOnError = (bool)resources.GetObject("_textUsername.Properties.Mask.BeepOnError");
            _textUsername.Properties.Mask.EditMask = resources.GetString("_textUsername.Properties.Mask.EditMask");
            _textUsername.Properties.Mask.IgnoreMaskBlank = (bool)resources.GetObject("_textUsername.Properties.Mask.IgnoreMaskBlank");
            _textUsername.Properties.Mask.MaskType = (DevExpress.XtraEditors.Mask.MaskType)resources.GetObject("_textUsername.Properties.Mask.MaskType");
            _textUsername.Properties.Mask.PlaceHolder = (char)resources.GetObject("_textUsername.Properties.Mask.PlaceHolder");
            _textUsername.Properties.Mask.SaveLiteral = (bool)resources.GetObject("_textUsername.Properties.Mask.SaveLiteral");
            _textUsername.Properties.Mask.ShowPlaceHolders = (bool)resources.GetObject("_textUsername.Properties.Mask.ShowPlaceHolders");
            _textUsername.Properties.Mask.UseMaskAsDisplayFormat = (bool)resources.GetObject("_textUsername.Properties.Mask.UseMaskAsDisplayFormat");
            _textUsername.Properties.NullValuePrompt = resources.GetString("_textUsername.Properties.NullValuePrompt");
            _textUsername.Properties.NullValuePromptShowForEmptyValue = (bool)resources.GetObject("_textUsername.Properties.NullValuePromptShowForEmptyValue");
            resources.ApplyResources(_textPassword, "_textPassword");
            _hlpProvider.SetHelpKeyword(_textPassword, resources.GetString("_textPassword.HelpKeyword"));
            _hlpProvider.SetHelpNavigator(_textPassword, (HelpNavigator)resources.GetObject("_textPassword.HelpNavigator"));
            _hlpProvider.SetHelpString(_textPassword, resources.GetString("_textPassword.HelpString"));
            _textPassword.Name = "_textPassword";
            _textPassword.Properties.AccessibleDescription = resources.GetString("_textPassword.Properties.AccessibleDescription");
            _textPassword.Properties.AccessibleName = resources.GetString("_textPassword.Properties.AccessibleName");
            _textPassword.Properties.AutoHeight = (bool)resources.GetObject("_textPassword.Properties.AutoHeight");
            _textPassword.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.True;
            _textPassword.Properties.Mask.AutoComplete = (DevExpress.XtraEditors.Mask.AutoCompleteType)resources.GetObject("_textPassword.Properties.Mask.AutoComplete");
            _textPassword.Properties.Mask.BeepOnError = (bool)resources.GetObject("_textPassword.Properties.Mask.BeepOnError");
            _textPassword.Properties.Mask.EditMask = resources.GetString("_textPassword.Properties.Mask.EditMask");
            _textPassword.Properties.Mask.IgnoreMaskBlank = (bool)resources.GetObject("_textPassword.Properties.Mask.IgnoreMaskBlank");
            _textPassword.Properties.Mask.MaskType = (DevExpress.XtraEditors.Mask.MaskType)resources.GetObject("_textPassword.Properties.Mask.MaskType");
            _textPassword.Properties.Mask.PlaceHolder = (char)resources.GetObject("_textPassword.Properties.Mask.PlaceHolder");
            _textPassword.Properties.Mask.SaveLiteral = (bool)resources.GetObject("_textPassword.Properties.Mask.SaveLiteral");
            _textPassword.Properties.Mask.ShowPlaceHolders = (bool)resources.GetObject("_textPassword.Properties.Mask.ShowPlaceHolders");
            _textPassword.Properties.Mask.UseMaskAsDisplayFormat = (bool)resources.GetObject("_textPassword.Properties.Mask.UseMaskAsDisplayFormat");
            _textPassword.Properties.NullValuePrompt = resources.GetString("_textPassword.Properties.NullValuePrompt");
            _textPassword.Properties.NullValuePromptShowForEmptyValue = (bool)resources.GetObject("_textPassword.Properties.NullValuePromptShowForEmptyValue");
            _textPassword.Properties.UseSystemPasswordChar = true;
            resources.ApplyResources(_btnQuery, "_btnQuery");
            _hlpProvider.SetHelpKeyword(_btnQuery, resources.GetString("_btnQuery.HelpKeyword"));
            _hlpProvider.SetHelpNavigator(_btnQuery, (HelpNavigator)resources.GetObject("_btnQuery.HelpNavigator"));
            _hlpProvider.SetHelpString(_btnQuery, resources.GetString("_btnQuery.HelpString"));
            _btnQuery.Name = "_btnQuery";
            _hlpProvider.SetShowHelp(_btnQuery, (bool)resources.GetObject("_btnQuery.ShowHelp"));
            _btnQuery.Click += new System.EventHandler(OnQueryBtnClick);
            resources.ApplyResources(_btnOk, "_btnOk");
            _hlpProvider.SetHelpKeyword(_btnOk, resources.GetString("_btnOk.HelpKeyword"));
            _hlpProvider.SetHelpNavigator(_btnOk, (HelpNavigator)resources.GetObject("_btnOk.HelpNavigator"));
            _hlpProvider.SetHelpString(_btnOk, resources.GetString("_btnOk.HelpString"));
            _btnOk.Name = "_btnOk";
            _hlpProvider.SetShowHelp(_btnOk, (bool)resources.GetObject("_btnOk.ShowHelp"));
            _btnOk.Click += new System.EventHandler(OnOkBtnClick);
            resources.ApplyResources(_grpLayer, "_grpLayer");
            _grpLayer.Controls.Add(_comboLayers);
            _hlpProvider.SetHelpKeyword(_grpLayer, resources.GetString("_grpLayer.HelpKeyword"));
            _hlpProvider.SetHelpNavigator(_grpLayer, (HelpNavigator)resources.GetObject("_grpLayer.HelpNavigator"));
            _hlpProvider.SetHelpString(_grpLayer, resources.GetString("_grpLayer.HelpString"));
            _grpLayer.Name = "_grpLayer";
            _hlpProvider.SetShowHelp(_grpLayer, (bool)resources.GetObject("_grpLayer.ShowHelp"));
            resources.ApplyResources(_comboLayers, "_comboLayers");
            _hlpProvider.SetHelpKeyword(_comboLayers, resources.GetString("_comboLayers.HelpKeyword"));
            _hlpProvider.SetHelpNavigator(_comboLayers, (HelpNavigator)resources.GetObject("_comboLayers.HelpNavigator"));
            _hlpProvider.SetHelpString(_comboLayers, resources.GetString("_comboLayers.HelpString"));
            _comboLayers.Name = "_comboLayers";
            _comboLayers.Properties.AccessibleDescription = resources.GetString("_comboLayers.Properties.AccessibleDescription");
            _comboLayers.Properties.AccessibleName = resources.GetString("_comboLayers.Properties.AccessibleName");
            _comboLayers.Properties.AutoHeight = (bool)resources.GetObject("_comboLayers.Properties.AutoHeight");
            _comboLayers.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[1] { new DevExpress.XtraEditors.Controls.EditorButton((DevExpress.XtraEditors.Controls.ButtonPredefines)resources.GetObject("_comboLayers.Properties.Buttons")) });
            _comboLayers.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.True;
            _comboLayers.Properties.NullValuePrompt = resources.GetString("_comboLayers.Properties.NullValuePrompt");
            _comboLayers.Properties.NullValuePromptShowForEmptyValue = (bool)resources.GetObject("_comboLayers.Properties.NullValuePromptShowForEmptyValue");
            _comboLayers.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            _hlpProvider.SetShowHelp(_comboLayers, (bool)resources.GetObject("_comboLayers.ShowHelp"));
            _comboLayers.SelectedIndexChanged += new System.EventHandler(OnSelectedLayerIndexChanged);
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Inherit;
            base.Controls.Add(_grpLayer);
            base.Controls.Add(_btnOk);
            base.Controls.Add(_grpAttributes);
            base.Controls.Add(_grpSource);
            _hlpProvider.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
            _hlpProvider.SetHelpNavigator(this, (HelpNavigator)resources.GetObject("$this.HelpNavigator"));
            _hlpProvider.SetHelpString(this, resources.GetString("$this.HelpString"));
            Name = "ImportWfsLayerForm";
            _hlpProvider.SetShowHelp(this, (bool)resources.GetObject("$this.ShowHelp"));
            base.FormClosing += new System.Windows.Forms.FormClosingEventHandler(OnFormClosing);
            base.Load += new System.EventHandler(OnFormLoad);
            base.Controls.SetChildIndex(_grpSource, 0);
            base.Controls.SetChildIndex(_grpAttributes, 0);
            base.Controls.SetChildIndex(_btnOk, 0);
            base.Controls.SetChildIndex(_grpLayer, 0);
            _grpAttributes.EndInit();
            _grpAttributes.ResumeLayout(false);
            tableLayoutPanel2.ResumeLayout(false);
            tableLayoutPanel2.PerformLayout();
            _comboSymbol.Properties.EndInit();
            _comboAction.Properties.EndInit();
            _comboColor.Properties.EndInit();
            _comboScale.Properties.EndInit();
            _comboHeight.Properties.EndInit();
            _comboLabel.Properties.EndInit();
            _comboId.Properties.EndInit();
            _grpSource.EndInit();
            _grpSource.ResumeLayout(false);
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            _comboVersion.Properties.EndInit();
            _textUrl.Properties.EndInit();
            _textUsername.Properties.EndInit();
            _textPassword.Properties.EndInit();
            _grpLayer.EndInit();
            _grpLayer.ResumeLayout(false);
            _comboLayers.Properties.EndInit();
            ResumeLayout(false);
        }
    }
}
