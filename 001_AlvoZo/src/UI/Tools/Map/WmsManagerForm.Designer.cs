namespace AlvoZo.UI.Tools.Map
{
    partial class WmsManagerForm
    {
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.GroupControl _grpNew;
        private DevExpress.XtraEditors.SimpleButton _btnAdd;
        private DevExpress.XtraEditors.TextEdit _textNewUrl;
        private DevExpress.XtraEditors.LabelControl _lblNewUrl;
        private DevExpress.XtraEditors.ListBoxControl _lbServices;
        private DevExpress.XtraEditors.LabelControl _lblServices;
        private DevExpress.XtraEditors.GroupControl _grpDetails;
        private DevExpress.XtraEditors.SimpleButton _btnRemove;
        private DevExpress.XtraEditors.LabelControl _lblUrl;
        private DevExpress.XtraEditors.LabelControl _lblAbstract;
        private DevExpress.XtraEditors.LabelControl _lblCaption;
        private DevExpress.XtraEditors.TextEdit _textCaption;
        private DevExpress.XtraEditors.MemoEdit _textUrl;
        private DevExpress.XtraEditors.MemoEdit _textDescription;
        private DevExpress.XtraEditors.LabelControl _lblTerms;
        private DevExpress.XtraEditors.MemoEdit _textTerms;
        private DevExpress.XtraEditors.SimpleButton _btnCapabilities;
        private System.Windows.Forms.TableLayoutPanel _tloLayers;
        private System.Windows.Forms.IntelligentTreeView _tvLayers;
        private DevExpress.XtraEditors.ListBoxControl _lbLayers;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private DevExpress.XtraEditors.SimpleButton _btnAddLayer;
        private DevExpress.XtraEditors.SimpleButton _btnRemoveLayer;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel2;
        private DevExpress.XtraEditors.SimpleButton _btnUp;
        private DevExpress.XtraEditors.SimpleButton _btnDown;
        private DevExpress.XtraEditors.PanelControl panel1;
        private DevExpress.XtraEditors.LabelControl label1;
        private DevExpress.XtraEditors.PanelControl panel2;
        private DevExpress.XtraEditors.LabelControl label2;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.TextEdit _textUser;
        private DevExpress.XtraEditors.TextEdit _textPassword;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.TrackBarControl _sliderOpacity;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.TextEdit _textSRID;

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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WmsManagerForm));
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this._lblServices = new DevExpress.XtraEditors.LabelControl();
            this._lbServices = new DevExpress.XtraEditors.ListBoxControl();
            this._btnRemove = new DevExpress.XtraEditors.SimpleButton();
            this._grpDetails = new DevExpress.XtraEditors.GroupControl();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this._lblCaption = new DevExpress.XtraEditors.LabelControl();
            this._textCaption = new DevExpress.XtraEditors.TextEdit();
            this._textUrl = new DevExpress.XtraEditors.MemoEdit();
            this._textTerms = new DevExpress.XtraEditors.MemoEdit();
            this._textSRID = new DevExpress.XtraEditors.TextEdit();
            this._lblUrl = new DevExpress.XtraEditors.LabelControl();
            this._lblTerms = new DevExpress.XtraEditors.LabelControl();
            this._btnCapabilities = new DevExpress.XtraEditors.SimpleButton();
            this._lblAbstract = new DevExpress.XtraEditors.LabelControl();
            this._textDescription = new DevExpress.XtraEditors.MemoEdit();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this._sliderOpacity = new DevExpress.XtraEditors.TrackBarControl();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this._tloLayers = new System.Windows.Forms.TableLayoutPanel();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this._btnRemoveLayer = new DevExpress.XtraEditors.SimpleButton();
            this._btnAddLayer = new DevExpress.XtraEditors.SimpleButton();
            this.flowLayoutPanel2 = new System.Windows.Forms.FlowLayoutPanel();
            this._btnDown = new DevExpress.XtraEditors.SimpleButton();
            this._btnUp = new DevExpress.XtraEditors.SimpleButton();
            this.panel1 = new DevExpress.XtraEditors.PanelControl();
            this.label1 = new DevExpress.XtraEditors.LabelControl();
            this._tvLayers = new System.Windows.Forms.IntelligentTreeView();
            this.panel2 = new DevExpress.XtraEditors.PanelControl();
            this.label2 = new DevExpress.XtraEditors.LabelControl();
            this._lbLayers = new DevExpress.XtraEditors.ListBoxControl();
            this._grpNew = new DevExpress.XtraEditors.GroupControl();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this._textNewUrl = new DevExpress.XtraEditors.TextEdit();
            this._lblNewUrl = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this._textUser = new DevExpress.XtraEditors.TextEdit();
            this._textPassword = new DevExpress.XtraEditors.TextEdit();
            this._btnAdd = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._lbServices)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._grpDetails)).BeginInit();
            this._grpDetails.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._textCaption.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._textUrl.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._textTerms.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._textSRID.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._textDescription.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._sliderOpacity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._sliderOpacity.Properties)).BeginInit();
            this._tloLayers.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.flowLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panel2)).BeginInit();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._lbLayers)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._grpNew)).BeginInit();
            this._grpNew.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._textNewUrl.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._textUser.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._textPassword.Properties)).BeginInit();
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
            // _hlpProvider
            // 
            resources.ApplyResources(this._hlpProvider, "_hlpProvider");
            // 
            // splitContainer1
            // 
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.tableLayoutPanel3);
            this._hlpProvider.SetShowHelp(this.splitContainer1.Panel1, ((bool)(resources.GetObject("splitContainer1.Panel1.ShowHelp"))));
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this._grpDetails);
            this._hlpProvider.SetShowHelp(this.splitContainer1.Panel2, ((bool)(resources.GetObject("splitContainer1.Panel2.ShowHelp"))));
            this._hlpProvider.SetShowHelp(this.splitContainer1, ((bool)(resources.GetObject("splitContainer1.ShowHelp"))));
            // 
            // tableLayoutPanel3
            // 
            resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
            this.tableLayoutPanel3.Controls.Add(this._lblServices, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this._lbServices, 0, 1);
            this.tableLayoutPanel3.Controls.Add(this._btnRemove, 0, 2);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this._hlpProvider.SetShowHelp(this.tableLayoutPanel3, ((bool)(resources.GetObject("tableLayoutPanel3.ShowHelp"))));
            // 
            // _lblServices
            // 
            this._lblServices.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("_lblServices.Appearance.Font")));
            resources.ApplyResources(this._lblServices, "_lblServices");
            this._lblServices.Name = "_lblServices";
            this._hlpProvider.SetShowHelp(this._lblServices, ((bool)(resources.GetObject("_lblServices.ShowHelp"))));
            // 
            // _lbServices
            // 
            resources.ApplyResources(this._lbServices, "_lbServices");
            this._lbServices.Name = "_lbServices";
            this._hlpProvider.SetShowHelp(this._lbServices, ((bool)(resources.GetObject("_lbServices.ShowHelp"))));
            this._lbServices.SelectedIndexChanged += new System.EventHandler(this.OnSelectedServiceIndexChanged);
            // 
            // _btnRemove
            // 
            resources.ApplyResources(this._btnRemove, "_btnRemove");
            this._btnRemove.Name = "_btnRemove";
            this._hlpProvider.SetShowHelp(this._btnRemove, ((bool)(resources.GetObject("_btnRemove.ShowHelp"))));
            this._btnRemove.Click += new System.EventHandler(this.OnRemoveBtnClick);
            // 
            // _grpDetails
            // 
            this._grpDetails.Controls.Add(this.tableLayoutPanel2);
            this._grpDetails.Controls.Add(this._tloLayers);
            resources.ApplyResources(this._grpDetails, "_grpDetails");
            this._grpDetails.Name = "_grpDetails";
            this._hlpProvider.SetShowHelp(this._grpDetails, ((bool)(resources.GetObject("_grpDetails.ShowHelp"))));
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this._lblCaption, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this._textCaption, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this._textUrl, 1, 3);
            this.tableLayoutPanel2.Controls.Add(this._textTerms, 1, 2);
            this.tableLayoutPanel2.Controls.Add(this._textSRID, 1, 5);
            this.tableLayoutPanel2.Controls.Add(this._lblUrl, 0, 3);
            this.tableLayoutPanel2.Controls.Add(this._lblTerms, 0, 2);
            this.tableLayoutPanel2.Controls.Add(this._btnCapabilities, 2, 0);
            this.tableLayoutPanel2.Controls.Add(this._lblAbstract, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this._textDescription, 1, 1);
            this.tableLayoutPanel2.Controls.Add(this.labelControl3, 0, 4);
            this.tableLayoutPanel2.Controls.Add(this._sliderOpacity, 1, 4);
            this.tableLayoutPanel2.Controls.Add(this.labelControl4, 0, 5);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this._hlpProvider.SetShowHelp(this.tableLayoutPanel2, ((bool)(resources.GetObject("tableLayoutPanel2.ShowHelp"))));
            // 
            // _lblCaption
            // 
            resources.ApplyResources(this._lblCaption, "_lblCaption");
            this._lblCaption.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("_lblCaption.Appearance.Font")));
            this._lblCaption.Name = "_lblCaption";
            this._hlpProvider.SetShowHelp(this._lblCaption, ((bool)(resources.GetObject("_lblCaption.ShowHelp"))));
            // 
            // _textCaption
            // 
            resources.ApplyResources(this._textCaption, "_textCaption");
            this._textCaption.Name = "_textCaption";
            this._textCaption.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("_textCaption.Properties.Appearance.Font")));
            this._textCaption.Properties.Appearance.Options.UseFont = true;
            this._textCaption.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this._textCaption.Properties.ReadOnly = true;
            this._hlpProvider.SetShowHelp(this._textCaption, ((bool)(resources.GetObject("_textCaption.ShowHelp"))));
            // 
            // _textUrl
            // 
            resources.ApplyResources(this._textUrl, "_textUrl");
            this.tableLayoutPanel2.SetColumnSpan(this._textUrl, 2);
            this._textUrl.Name = "_textUrl";
            this._textUrl.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("_textUrl.Properties.Appearance.Font")));
            this._textUrl.Properties.Appearance.Options.UseFont = true;
            this._textUrl.Properties.Appearance.Options.UseTextOptions = true;
            this._textUrl.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this._textUrl.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this._textUrl.Properties.ReadOnly = true;
            this._hlpProvider.SetShowHelp(this._textUrl, ((bool)(resources.GetObject("_textUrl.ShowHelp"))));
            // 
            // _textTerms
            // 
            resources.ApplyResources(this._textTerms, "_textTerms");
            this.tableLayoutPanel2.SetColumnSpan(this._textTerms, 2);
            this._textTerms.Name = "_textTerms";
            this._textTerms.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("_textTerms.Properties.Appearance.Font")));
            this._textTerms.Properties.Appearance.Options.UseFont = true;
            this._textTerms.Properties.Appearance.Options.UseTextOptions = true;
            this._textTerms.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this._textTerms.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this._textTerms.Properties.ReadOnly = true;
            this._hlpProvider.SetShowHelp(this._textTerms, ((bool)(resources.GetObject("_textTerms.ShowHelp"))));
            // 
            // _textSRID
            // 
            resources.ApplyResources(this._textSRID, "_textSRID");
            this._textSRID.Name = "_textSRID";
            this._textSRID.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
            this._hlpProvider.SetShowHelp(this._textSRID, ((bool)(resources.GetObject("_textSRID.ShowHelp"))));
            this._textSRID.EditValueChanged += new System.EventHandler(this.OnTextSRIDEditValueChanged);
            // 
            // _lblUrl
            // 
            resources.ApplyResources(this._lblUrl, "_lblUrl");
            this._lblUrl.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("_lblUrl.Appearance.Font")));
            this._lblUrl.Name = "_lblUrl";
            this._hlpProvider.SetShowHelp(this._lblUrl, ((bool)(resources.GetObject("_lblUrl.ShowHelp"))));
            // 
            // _lblTerms
            // 
            resources.ApplyResources(this._lblTerms, "_lblTerms");
            this._lblTerms.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("_lblTerms.Appearance.Font")));
            this._lblTerms.Name = "_lblTerms";
            this._hlpProvider.SetShowHelp(this._lblTerms, ((bool)(resources.GetObject("_lblTerms.ShowHelp"))));
            // 
            // _btnCapabilities
            // 
            resources.ApplyResources(this._btnCapabilities, "_btnCapabilities");
            this._btnCapabilities.Image = global::AlvoZo.Properties.Resources.imgTextTree16;
            this._btnCapabilities.Name = "_btnCapabilities";
            this._hlpProvider.SetShowHelp(this._btnCapabilities, ((bool)(resources.GetObject("_btnCapabilities.ShowHelp"))));
            this._btnCapabilities.Click += new System.EventHandler(this.OnCapabilitiesBtnClick);
            // 
            // _lblAbstract
            // 
            resources.ApplyResources(this._lblAbstract, "_lblAbstract");
            this._lblAbstract.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("_lblAbstract.Appearance.Font")));
            this._lblAbstract.Name = "_lblAbstract";
            this._hlpProvider.SetShowHelp(this._lblAbstract, ((bool)(resources.GetObject("_lblAbstract.ShowHelp"))));
            // 
            // _textDescription
            // 
            resources.ApplyResources(this._textDescription, "_textDescription");
            this.tableLayoutPanel2.SetColumnSpan(this._textDescription, 2);
            this._textDescription.Name = "_textDescription";
            this._textDescription.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("_textDescription.Properties.Appearance.Font")));
            this._textDescription.Properties.Appearance.Options.UseFont = true;
            this._textDescription.Properties.Appearance.Options.UseTextOptions = true;
            this._textDescription.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this._textDescription.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this._textDescription.Properties.ReadOnly = true;
            this._hlpProvider.SetShowHelp(this._textDescription, ((bool)(resources.GetObject("_textDescription.ShowHelp"))));
            // 
            // labelControl3
            // 
            resources.ApplyResources(this.labelControl3, "labelControl3");
            this.labelControl3.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl3.Appearance.Font")));
            this.labelControl3.Name = "labelControl3";
            this._hlpProvider.SetShowHelp(this.labelControl3, ((bool)(resources.GetObject("labelControl3.ShowHelp"))));
            // 
            // _sliderOpacity
            // 
            resources.ApplyResources(this._sliderOpacity, "_sliderOpacity");
            this._sliderOpacity.Name = "_sliderOpacity";
            this._sliderOpacity.Properties.LabelAppearance.Options.UseTextOptions = true;
            this._sliderOpacity.Properties.LabelAppearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this._sliderOpacity.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
            this._sliderOpacity.Properties.Maximum = 100;
            this._sliderOpacity.Properties.ShowValueToolTip = true;
            this._sliderOpacity.Properties.TickFrequency = 5;
            this._sliderOpacity.Properties.TickStyle = System.Windows.Forms.TickStyle.Both;
            this._sliderOpacity.Value = 100;
            this._sliderOpacity.EditValueChanged += new System.EventHandler(this.OnOpacityValueChanged);
            // 
            // labelControl4
            // 
            resources.ApplyResources(this.labelControl4, "labelControl4");
            this.labelControl4.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl4.Appearance.Font")));
            this.labelControl4.Name = "labelControl4";
            this._hlpProvider.SetShowHelp(this.labelControl4, ((bool)(resources.GetObject("labelControl4.ShowHelp"))));
            // 
            // _tloLayers
            // 
            resources.ApplyResources(this._tloLayers, "_tloLayers");
            this._tloLayers.Controls.Add(this.flowLayoutPanel1, 1, 0);
            this._tloLayers.Controls.Add(this.flowLayoutPanel2, 3, 0);
            this._tloLayers.Controls.Add(this.panel1, 0, 0);
            this._tloLayers.Controls.Add(this.panel2, 2, 0);
            this._tloLayers.Name = "_tloLayers";
            this._hlpProvider.SetShowHelp(this._tloLayers, ((bool)(resources.GetObject("_tloLayers.ShowHelp"))));
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this._btnRemoveLayer);
            this.flowLayoutPanel1.Controls.Add(this._btnAddLayer);
            resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this._hlpProvider.SetShowHelp(this.flowLayoutPanel1, ((bool)(resources.GetObject("flowLayoutPanel1.ShowHelp"))));
            // 
            // _btnRemoveLayer
            // 
            resources.ApplyResources(this._btnRemoveLayer, "_btnRemoveLayer");
            this._btnRemoveLayer.Image = global::AlvoZo.Properties.Resources.imgNavigateLeft16;
            this._btnRemoveLayer.Name = "_btnRemoveLayer";
            this._hlpProvider.SetShowHelp(this._btnRemoveLayer, ((bool)(resources.GetObject("_btnRemoveLayer.ShowHelp"))));
            this._btnRemoveLayer.Click += new System.EventHandler(this.OnRemoveLayerBtnClick);
            // 
            // _btnAddLayer
            // 
            resources.ApplyResources(this._btnAddLayer, "_btnAddLayer");
            this._btnAddLayer.Image = global::AlvoZo.Properties.Resources.imgNavigateRight16;
            this._btnAddLayer.Name = "_btnAddLayer";
            this._hlpProvider.SetShowHelp(this._btnAddLayer, ((bool)(resources.GetObject("_btnAddLayer.ShowHelp"))));
            this._btnAddLayer.Click += new System.EventHandler(this.OnAddLayerBtnClick);
            // 
            // flowLayoutPanel2
            // 
            this.flowLayoutPanel2.Controls.Add(this._btnDown);
            this.flowLayoutPanel2.Controls.Add(this._btnUp);
            resources.ApplyResources(this.flowLayoutPanel2, "flowLayoutPanel2");
            this.flowLayoutPanel2.Name = "flowLayoutPanel2";
            this._hlpProvider.SetShowHelp(this.flowLayoutPanel2, ((bool)(resources.GetObject("flowLayoutPanel2.ShowHelp"))));
            // 
            // _btnDown
            // 
            resources.ApplyResources(this._btnDown, "_btnDown");
            this._btnDown.Image = global::AlvoZo.Properties.Resources.imgNavigateDown16;
            this._btnDown.Name = "_btnDown";
            this._hlpProvider.SetShowHelp(this._btnDown, ((bool)(resources.GetObject("_btnDown.ShowHelp"))));
            this._btnDown.Click += new System.EventHandler(this.OnDownBtnClick);
            // 
            // _btnUp
            // 
            resources.ApplyResources(this._btnUp, "_btnUp");
            this._btnUp.Image = global::AlvoZo.Properties.Resources.imgNavigateUp16;
            this._btnUp.Name = "_btnUp";
            this._hlpProvider.SetShowHelp(this._btnUp, ((bool)(resources.GetObject("_btnUp.ShowHelp"))));
            this._btnUp.Click += new System.EventHandler(this.OnUpBtnClick);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this._tvLayers);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            this._hlpProvider.SetShowHelp(this.panel1, ((bool)(resources.GetObject("panel1.ShowHelp"))));
            // 
            // label1
            // 
            this.label1.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("label1.Appearance.Font")));
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            this._hlpProvider.SetShowHelp(this.label1, ((bool)(resources.GetObject("label1.ShowHelp"))));
            // 
            // _tvLayers
            // 
            resources.ApplyResources(this._tvLayers, "_tvLayers");
            this._tvLayers.FullRowSelect = true;
            this._tvLayers.Name = "_tvLayers";
            this._hlpProvider.SetShowHelp(this._tvLayers, ((bool)(resources.GetObject("_tvLayers.ShowHelp"))));
            this._tvLayers.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.OnAfterLayerNodeSelect);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.label2);
            this.panel2.Controls.Add(this._lbLayers);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            this._hlpProvider.SetShowHelp(this.panel2, ((bool)(resources.GetObject("panel2.ShowHelp"))));
            // 
            // label2
            // 
            this.label2.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("label2.Appearance.Font")));
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            this._hlpProvider.SetShowHelp(this.label2, ((bool)(resources.GetObject("label2.ShowHelp"))));
            // 
            // _lbLayers
            // 
            resources.ApplyResources(this._lbLayers, "_lbLayers");
            this._lbLayers.Name = "_lbLayers";
            this._hlpProvider.SetShowHelp(this._lbLayers, ((bool)(resources.GetObject("_lbLayers.ShowHelp"))));
            this._lbLayers.SelectedIndexChanged += new System.EventHandler(this.OnSelectedActiveLayerIndexChanged);
            // 
            // _grpNew
            // 
            resources.ApplyResources(this._grpNew, "_grpNew");
            this._grpNew.Controls.Add(this.tableLayoutPanel1);
            this._grpNew.Name = "_grpNew";
            this._hlpProvider.SetShowHelp(this._grpNew, ((bool)(resources.GetObject("_grpNew.ShowHelp"))));
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this._textNewUrl, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this._lblNewUrl, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.labelControl1, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.labelControl2, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this._textUser, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this._textPassword, 3, 1);
            this.tableLayoutPanel1.Controls.Add(this._btnAdd, 3, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this._hlpProvider.SetShowHelp(this.tableLayoutPanel1, ((bool)(resources.GetObject("tableLayoutPanel1.ShowHelp"))));
            // 
            // _textNewUrl
            // 
            resources.ApplyResources(this._textNewUrl, "_textNewUrl");
            this.tableLayoutPanel1.SetColumnSpan(this._textNewUrl, 2);
            this._textNewUrl.Name = "_textNewUrl";
            this._hlpProvider.SetShowHelp(this._textNewUrl, ((bool)(resources.GetObject("_textNewUrl.ShowHelp"))));
            // 
            // _lblNewUrl
            // 
            resources.ApplyResources(this._lblNewUrl, "_lblNewUrl");
            this._lblNewUrl.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("_lblNewUrl.Appearance.Font")));
            this._lblNewUrl.Name = "_lblNewUrl";
            this._hlpProvider.SetShowHelp(this._lblNewUrl, ((bool)(resources.GetObject("_lblNewUrl.ShowHelp"))));
            // 
            // labelControl1
            // 
            resources.ApplyResources(this.labelControl1, "labelControl1");
            this.labelControl1.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl1.Appearance.Font")));
            this.labelControl1.Name = "labelControl1";
            this._hlpProvider.SetShowHelp(this.labelControl1, ((bool)(resources.GetObject("labelControl1.ShowHelp"))));
            // 
            // labelControl2
            // 
            resources.ApplyResources(this.labelControl2, "labelControl2");
            this.labelControl2.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl2.Appearance.Font")));
            this.labelControl2.Name = "labelControl2";
            this._hlpProvider.SetShowHelp(this.labelControl2, ((bool)(resources.GetObject("labelControl2.ShowHelp"))));
            // 
            // _textUser
            // 
            resources.ApplyResources(this._textUser, "_textUser");
            this._textUser.Name = "_textUser";
            this._textUser.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
            this._hlpProvider.SetShowHelp(this._textUser, ((bool)(resources.GetObject("_textUser.ShowHelp"))));
            // 
            // _textPassword
            // 
            resources.ApplyResources(this._textPassword, "_textPassword");
            this._textPassword.Name = "_textPassword";
            this._textPassword.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
            this._textPassword.Properties.UseSystemPasswordChar = true;
            this._hlpProvider.SetShowHelp(this._textPassword, ((bool)(resources.GetObject("_textPassword.ShowHelp"))));
            // 
            // _btnAdd
            // 
            resources.ApplyResources(this._btnAdd, "_btnAdd");
            this._btnAdd.Name = "_btnAdd";
            this._hlpProvider.SetShowHelp(this._btnAdd, ((bool)(resources.GetObject("_btnAdd.ShowHelp"))));
            this._btnAdd.Click += new System.EventHandler(this.OnAddBtnClick);
            // 
            // WmsManagerForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this._grpNew);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
            this._hlpProvider.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
            this.Name = "WmsManagerForm";
            this._hlpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnFormClosing);
            this.Load += new System.EventHandler(this.OnFormLoad);
            this.Controls.SetChildIndex(this._grpNew, 0);
            this.Controls.SetChildIndex(this.splitContainer1, 0);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._lbServices)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._grpDetails)).EndInit();
            this._grpDetails.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._textCaption.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._textUrl.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._textTerms.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._textSRID.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._textDescription.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._sliderOpacity.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._sliderOpacity)).EndInit();
            this._tloLayers.ResumeLayout(false);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panel2)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._lbLayers)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._grpNew)).EndInit();
            this._grpNew.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._textNewUrl.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._textUser.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._textPassword.Properties)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
