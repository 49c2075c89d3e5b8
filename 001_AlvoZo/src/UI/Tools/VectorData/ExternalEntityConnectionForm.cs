/*
 * Shows a single tool window that displays an object id and its layer. While the window is open,
 * it listens for native feature selections and fills in the matching vector row id. GetInstance
 * creates the form and Show displays it. OnFormLoad subscribes to AlvoZoNET.FeatureSelected, and
 * OnFeatureSelected moves each event onto the UI thread. That handler resolves the event's layer
 * index with GetFeatureLayerByIndex and queries the SQLite table named after the form's layer.
 * OnFormClosed unsubscribes and clears the static instance, which allows a new form to be created.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using AlvoZo.NET;
using AlvoZo.XML.Tools;
using Shared.UI.Forms;

namespace AlvoZo.UI.Tools.VectorData
{
    /// <summary>
    /// Connect Feature with another Object
    /// </summary>
    public class ExternalEntityConnectionForm : TemplateDialogForm
    {
        /// <summary>
        /// Holds the currently open form. GetInstance sets it and OnFormClosed clears it, which
        /// limits the application to one dialog at a time.
        /// </summary>
        private static ExternalEntityConnectionForm _instance;
        private readonly VectorDataSettings _settings;
        private readonly VectorDataSettings.LayerWrapper _layer;
        private readonly System.Data.SQLite.SQLiteConnection _conn;
        private readonly string _strObjectId;

        #region Constructor

        /// <summary>
        /// Returns a new form only when none is open. While one exists it returns null, so callers
        /// must check for null, and the arguments of that call are ignored.
        /// </summary>
        public static ExternalEntityConnectionForm GetInstance(VectorDataSettings settings, VectorDataSettings.LayerWrapper layer, System.Data.SQLite.SQLiteConnection conn, string strObjectId)
        {
            if (_instance == null)
            {
                _instance = new ExternalEntityConnectionForm(settings, layer, conn, strObjectId);
                return _instance;
            }
            return null;
        }

        private ExternalEntityConnectionForm(VectorDataSettings settings, VectorDataSettings.LayerWrapper layer,
            System.Data.SQLite.SQLiteConnection conn, string strObjectId)
        {
            InitializeComponent();

            _settings = settings;
            _layer = layer;
            _conn = conn;
            _strObjectId = strObjectId;

            // The layer field starts with the title passed in. OnFeatureSelected later overwrites
            // it with the matched layer's title.
            _textObjectId.Text = _strObjectId;
            _textObjectLayer.Text = layer.Title;
        }

        /// <summary>
        /// Reads the native layer name and source path into 512-character buffers. It then returns
        /// the first configured layer whose Name equals the name exactly and whose Source equals
        /// only the file-name part of the path. For example, a source of "C:\data\roads.shp" is
        /// compared as "roads.shp". Returns null when no layer matches.
        /// </summary>
        private VectorDataSettings.LayerWrapper GetFeatureLayerByIndex(int iIndex)
        {
            var bOutName = new StringBuilder(512);
            var bFileName = new StringBuilder(512);

            AlvoZoNET.GetFeatureLayerName(iIndex, VectorDataForm.CategoryName, bOutName);
            AlvoZoNET.GetFeatureLayerSource(iIndex, VectorDataForm.CategoryName, bFileName);

            var strName = bOutName.ToString();
            var strFile = bFileName.ToString();

            foreach (var layer in _settings.Layers)
            {
                var strExtFile = System.IO.Path.GetFileName(strFile);
                if (strName == layer.Name && layer.Source == strExtFile)
                {
                    return layer;
                }
            }

            return null;
        }

        /// <summary>
        /// Hides the base Show. The first call shows the form. Once the window handle exists, later
        /// calls bring the form to the front and focus it instead.
        /// </summary>
        public new void Show(IWin32Window parent)
        {
            if (!IsHandleCreated)
            {
                base.Show(parent);
            }
            else
            {
                BringToFront();
                Focus();
            }
        }
        #endregion

        #region Events
        private void OnConnectBtnClick(object sender, EventArgs e)
        {
            // Closes the form only when both the object id and layer fields contain text.
            // Otherwise the click does nothing.
            if (string.IsNullOrEmpty(_textObjectId.Text) || string.IsNullOrEmpty(_textObjectLayer.Text))
                return;

            try
            {
                Close();
            }
            catch (Exception ex)
            {
                log4net.LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Properties.Resources.strError, ex, true);
            }
        }

        private void OnFeatureSelected(string strFeature, int iLayerIndex, string strCategory, int bSelected, string strAction)
        {
            // Events that arrive while no window handle exists are dropped, because BeginInvoke
            // needs a handle.
            if (!IsHandleCreated)
                return;

            if (InvokeRequired)
            {
                // The event can be raised on another thread. BeginInvoke queues a call to this
                // same method with the same arguments on the UI thread and returns without
                // waiting.
                BeginInvoke(new MethodInvoker(() => OnFeatureSelected(strFeature, iLayerIndex, strCategory, bSelected, strAction)));
            }
            else
            {
                // Only selections in the VectorDataForm.CategoryName category are handled. A zero value means a
                // deselection, which is ignored.
                if (strCategory != VectorDataForm.CategoryName || bSelected == 0)
                    return;

                try
                {
                    var selectedLayer = GetFeatureLayerByIndex(iLayerIndex);
                    // Ignores selections that resolve to no configured layer or to a layer other
                    // than the one this form was opened for.
                    if (selectedLayer == null || !selectedLayer.Equals(_layer))
                        return;

                    using (var command = _conn.CreateCommand())
                    {
                        // The table name comes from the layer's Name, and the selected feature id
                        // is bound as the ExtId parameter.
                        command.CommandText = "SELECT Id from " + _layer.Name + " where ExtId=@extId" + ";";
                        command.Parameters.AddWithValue("@extId", strFeature);

                        using (var result = command.ExecuteReader())
                        {
                            // If several rows match, the last value read ends up in the field. If
                            // no row matches, _textVectorId keeps whatever it showed before.
                            while (result.Read())
                            {
                                var val = result.GetValue(0);
                                if (val != null)
                                {
                                    _textVectorId.Text = val.ToString();
                                }
                            }
                        }
                    }

                    _textObjectLayer.Text = selectedLayer.Title;

                }
                catch (Exception ex)
                {
                    log4net.LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                    TemplateMessageBox.ShowDialog(this, Properties.Resources.strError, ex, true);
                }
            }
        }

        private void OnFormLoad(object sender, EventArgs e)
        {
            try
            {
                // Subscribes when the form loads. OnFormClosed removes the same handler, so each
                // opened form subscribes once and unsubscribes once.
                AlvoZoNET.FeatureSelected += OnFeatureSelected;
            }
            catch (Exception ex)
            {
                log4net.LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Properties.Resources.strError, ex, true);
            }
        }

        private void OnFormClosed(object sender, FormClosedEventArgs e)
        {
            // Removing the handler stops the static event from calling into the closed form.
            // Clearing _instance lets the next GetInstance call create a new form.
            AlvoZoNET.FeatureSelected -= OnFeatureSelected;
            _instance = null;
        }
        #endregion

        #region Dispose, InitializeComponent
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExternalEntityConnectionForm));
            this._btnConnect = new DevExpress.XtraEditors.SimpleButton();
            this._grpSelection = new DevExpress.XtraEditors.GroupControl();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this._textVectorId = new DevExpress.XtraEditors.TextEdit();
            this.label1 = new DevExpress.XtraEditors.LabelControl();
            this._textObjectId = new DevExpress.XtraEditors.TextEdit();
            this.label2 = new DevExpress.XtraEditors.LabelControl();
            this._textObjectLayer = new DevExpress.XtraEditors.TextEdit();
            this.label3 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this._grpSelection)).BeginInit();
            this._grpSelection.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._textVectorId.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._textObjectId.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._textObjectLayer.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // _lblDescription
            // 
            this._lblDescription.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("_lblDescription.Appearance.Font")));
            resources.ApplyResources(this._lblDescription, "_lblDescription");
            this._hlpProvider.SetShowHelp(this._lblDescription, ((bool)(resources.GetObject("_lblDescription.ShowHelp"))));
            // 
            // _lblTitle
            // 
            this._lblTitle.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("_lblTitle.Appearance.Font")));
            this._hlpProvider.SetShowHelp(this._lblTitle, ((bool)(resources.GetObject("_lblTitle.ShowHelp"))));
            resources.ApplyResources(this._lblTitle, "_lblTitle");
            // 
            // _btnConnect
            // 
            resources.ApplyResources(this._btnConnect, "_btnConnect");
            this._btnConnect.Name = "_btnConnect";
            this._hlpProvider.SetShowHelp(this._btnConnect, ((bool)(resources.GetObject("_btnConnect.ShowHelp"))));
            this._btnConnect.Click += new System.EventHandler(this.OnConnectBtnClick);
            // 
            // _grpSelection
            // 
            resources.ApplyResources(this._grpSelection, "_grpSelection");
            this._grpSelection.Controls.Add(this.tableLayoutPanel1);
            this._grpSelection.Name = "_grpSelection";
            this._hlpProvider.SetShowHelp(this._grpSelection, ((bool)(resources.GetObject("_grpSelection.ShowHelp"))));
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this._textVectorId, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this._textObjectId, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.label2, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this._textObjectLayer, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.label3, 0, 1);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this._hlpProvider.SetShowHelp(this.tableLayoutPanel1, ((bool)(resources.GetObject("tableLayoutPanel1.ShowHelp"))));
            // 
            // _textVectorId
            // 
            resources.ApplyResources(this._textVectorId, "_textVectorId");
            this._textVectorId.Name = "_textVectorId";
            this._textVectorId.Properties.ReadOnly = true;
            this._hlpProvider.SetShowHelp(this._textVectorId, ((bool)(resources.GetObject("_textVectorId.ShowHelp"))));
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("label1.Appearance.Font")));
            this.label1.Name = "label1";
            this._hlpProvider.SetShowHelp(this.label1, ((bool)(resources.GetObject("label1.ShowHelp"))));
            // 
            // _textObjectId
            // 
            resources.ApplyResources(this._textObjectId, "_textObjectId");
            this._textObjectId.Name = "_textObjectId";
            this._textObjectId.Properties.ReadOnly = true;
            this._hlpProvider.SetShowHelp(this._textObjectId, ((bool)(resources.GetObject("_textObjectId.ShowHelp"))));
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("label2.Appearance.Font")));
            this.label2.Name = "label2";
            this._hlpProvider.SetShowHelp(this.label2, ((bool)(resources.GetObject("label2.ShowHelp"))));
            // 
            // _textObjectLayer
            // 
            resources.ApplyResources(this._textObjectLayer, "_textObjectLayer");
            this._textObjectLayer.Name = "_textObjectLayer";
            this._textObjectLayer.Properties.ReadOnly = true;
            this._hlpProvider.SetShowHelp(this._textObjectLayer, ((bool)(resources.GetObject("_textObjectLayer.ShowHelp"))));
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("label3.Appearance.Font")));
            this.label3.Name = "label3";
            this._hlpProvider.SetShowHelp(this.label3, ((bool)(resources.GetObject("label3.ShowHelp"))));
            // 
            // ExternalEntityConnectionForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this._grpSelection);
            this.Controls.Add(this._btnConnect);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Name = "ExternalEntityConnectionForm";
            this._hlpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.OnFormClosed);
            this.Load += new System.EventHandler(this.OnFormLoad);
            this.Controls.SetChildIndex(this._btnConnect, 0);
            this.Controls.SetChildIndex(this._grpSelection, 0);
            ((System.ComponentModel.ISupportInitialize)(this._grpSelection)).EndInit();
            this._grpSelection.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._textVectorId.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._textObjectId.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._textObjectLayer.Properties)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.SimpleButton _btnConnect;
        private DevExpress.XtraEditors.GroupControl _grpSelection;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private DevExpress.XtraEditors.LabelControl label1;
        private DevExpress.XtraEditors.LabelControl label2;
        private DevExpress.XtraEditors.TextEdit _textObjectId;
        private DevExpress.XtraEditors.TextEdit _textObjectLayer;
        private DevExpress.XtraEditors.TextEdit _textVectorId;
        private DevExpress.XtraEditors.LabelControl label3;

        /// <summary>
        /// Wraps a FeatureWrapper. Id, Layer and LayerName are read through Feature on every
        /// access. Equality and the hash code both depend only on Feature.
        /// </summary>
        public class SelectionWrapper
        {
            public string Id { get { return Feature.Id; } }
            public FeatureWrapper Feature { get; private set; }
            public string LayerName { get { return Layer.Name; } }
            public VectorDataSettings.LayerWrapper Layer { get { return Feature.Layer; } }

            public SelectionWrapper(FeatureWrapper w)
            {
                Feature = w;
            }

            protected bool Equals(SelectionWrapper other)
            {
                // Uses the static object.Equals, so two wrappers whose features are both null
                // compare equal.
                return Equals(Feature, other.Feature);
            }

            public override int GetHashCode()
            {
                // Returns 0 for a null feature, consistent with Equals treating null features as
                // equal.
                return Feature != null ? Feature.GetHashCode() : 0;
            }
        }
    }
}
