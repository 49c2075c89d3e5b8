namespace Shared.FeedbackClient.Forms
{
    partial class FeedbackForm
    {
        #region Members

        private System.ComponentModel.IContainer components = null;

        private DevExpress.XtraEditors.GroupControl m_boxDetails;
        private DevExpress.XtraEditors.GroupControl m_boxInformation;
        private DevExpress.XtraEditors.SimpleButton m_btnSend;
        private DevExpress.XtraEditors.LabelControl m_lblProduct;
        private DevExpress.XtraEditors.TextEdit m_txtOS;
        private DevExpress.XtraEditors.TextEdit m_txtProcessor;
        private DevExpress.XtraEditors.TextEdit m_txtMemory;
        private DevExpress.XtraEditors.TextEdit m_txtDisplay;
        private DevExpress.XtraEditors.LabelControl m_lblOS;
        private DevExpress.XtraEditors.LabelControl m_lblProcessor;
        private DevExpress.XtraEditors.LabelControl m_lblMemory;
        private DevExpress.XtraEditors.TextEdit m_txtProduct;
        private DevExpress.XtraEditors.TextEdit m_txtBuild;
        private DevExpress.XtraEditors.LabelControl m_lblBuild;
        private DevExpress.XtraEditors.TextEdit m_txtVersion;
        private DevExpress.XtraEditors.LabelControl m_lblVersion;
        private DevExpress.XtraEditors.LabelControl m_lblRuntime;
        private DevExpress.XtraEditors.LabelControl m_lblDisplay;
        private DevExpress.XtraEditors.TextEdit m_txtRuntime;
        private DevExpress.XtraEditors.MemoEdit m_txtDescription;
        private DevExpress.XtraEditors.LabelControl m_lblDescription;
        private DevExpress.XtraEditors.PanelControl panel1;
        private DevExpress.XtraEditors.LabelControl m_lblName;
        private DevExpress.XtraEditors.LabelControl m_lblTagline;
        private DevExpress.XtraEditors.LabelControl m_lblHint;
        private DevExpress.XtraEditors.TextEdit m_txtName;
        private DevExpress.XtraEditors.LabelControl m_lblType;
        private DevExpress.XtraEditors.TextEdit m_txtMail;
        private DevExpress.XtraEditors.LabelControl m_lblMail;
        private DevExpress.XtraEditors.TextEdit m_txtTagline;
        private DevExpress.XtraEditors.SimpleButton m_btnProxy;
        private DevExpress.XtraEditors.LabelControl _lblServer;
        private DevExpress.XtraEditors.TextEdit _textServer;
        private DevExpress.XtraEditors.LabelControl _lblLogfile;
        private DevExpress.XtraEditors.LabelControl _lblLogfilePath;
        private DevExpress.XtraEditors.ComboBoxEdit m_cmbType;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel5;
        #endregion

        #region Protected Methods

        /// <summary> 
        /// Bereinigung aller verwendeten Ressourcen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose( bool disposing )
        {
            if( disposing && ( components != null ) )
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion

        #region Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FeedbackForm));
            this.m_boxDetails = new DevExpress.XtraEditors.GroupControl();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.m_txtBuild = new DevExpress.XtraEditors.TextEdit();
            this.m_lblProduct = new DevExpress.XtraEditors.LabelControl();
            this.m_lblBuild = new DevExpress.XtraEditors.LabelControl();
            this.m_lblVersion = new DevExpress.XtraEditors.LabelControl();
            this.m_txtVersion = new DevExpress.XtraEditors.TextEdit();
            this.m_txtProduct = new DevExpress.XtraEditors.TextEdit();
            this.m_boxInformation = new DevExpress.XtraEditors.GroupControl();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.m_txtRuntime = new DevExpress.XtraEditors.TextEdit();
            this.m_lblHint = new DevExpress.XtraEditors.LabelControl();
            this.m_txtDisplay = new DevExpress.XtraEditors.TextEdit();
            this.m_lblOS = new DevExpress.XtraEditors.LabelControl();
            this.m_txtMemory = new DevExpress.XtraEditors.TextEdit();
            this.m_lblRuntime = new DevExpress.XtraEditors.LabelControl();
            this.m_txtProcessor = new DevExpress.XtraEditors.TextEdit();
            this.m_txtOS = new DevExpress.XtraEditors.TextEdit();
            this.m_lblProcessor = new DevExpress.XtraEditors.LabelControl();
            this.m_lblDisplay = new DevExpress.XtraEditors.LabelControl();
            this.m_lblMemory = new DevExpress.XtraEditors.LabelControl();
            this.panel1 = new DevExpress.XtraEditors.PanelControl();
            this.m_btnSend = new DevExpress.XtraEditors.SimpleButton();
            this.m_txtDescription = new DevExpress.XtraEditors.MemoEdit();
            this.m_lblDescription = new DevExpress.XtraEditors.LabelControl();
            this.m_lblName = new DevExpress.XtraEditors.LabelControl();
            this.m_lblTagline = new DevExpress.XtraEditors.LabelControl();
            this.m_txtName = new DevExpress.XtraEditors.TextEdit();
            this.m_lblType = new DevExpress.XtraEditors.LabelControl();
            this.m_txtMail = new DevExpress.XtraEditors.TextEdit();
            this.m_lblMail = new DevExpress.XtraEditors.LabelControl();
            this.m_txtTagline = new DevExpress.XtraEditors.TextEdit();
            this.m_btnProxy = new DevExpress.XtraEditors.SimpleButton();
            this._lblServer = new DevExpress.XtraEditors.LabelControl();
            this._textServer = new DevExpress.XtraEditors.TextEdit();
            this._lblLogfile = new DevExpress.XtraEditors.LabelControl();
            this._lblLogfilePath = new DevExpress.XtraEditors.LabelControl();
            this.m_cmbType = new DevExpress.XtraEditors.ComboBoxEdit();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.m_boxDetails)).BeginInit();
            this.m_boxDetails.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_txtBuild.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_txtVersion.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_txtProduct.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_boxInformation)).BeginInit();
            this.m_boxInformation.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_txtRuntime.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_txtDisplay.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_txtMemory.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_txtProcessor.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_txtOS.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_txtDescription.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_txtName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_txtMail.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_txtTagline.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._textServer.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_cmbType.Properties)).BeginInit();
            this.tableLayoutPanel2.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            this.tableLayoutPanel5.SuspendLayout();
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
            // m_boxDetails
            // 
            this.m_boxDetails.Controls.Add(this.tableLayoutPanel3);
            resources.ApplyResources(this.m_boxDetails, "m_boxDetails");
            this.m_boxDetails.Name = "m_boxDetails";
            this._hlpProvider.SetShowHelp(this.m_boxDetails, ((bool)(resources.GetObject("m_boxDetails.ShowHelp"))));
            // 
            // tableLayoutPanel3
            // 
            resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
            this.tableLayoutPanel3.Controls.Add(this.m_txtBuild, 3, 1);
            this.tableLayoutPanel3.Controls.Add(this.m_lblProduct, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.m_lblBuild, 2, 1);
            this.tableLayoutPanel3.Controls.Add(this.m_lblVersion, 0, 1);
            this.tableLayoutPanel3.Controls.Add(this.m_txtVersion, 1, 1);
            this.tableLayoutPanel3.Controls.Add(this.m_txtProduct, 1, 0);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this._hlpProvider.SetShowHelp(this.tableLayoutPanel3, ((bool)(resources.GetObject("tableLayoutPanel3.ShowHelp"))));
            // 
            // m_txtBuild
            // 
            resources.ApplyResources(this.m_txtBuild, "m_txtBuild");
            this.m_txtBuild.Name = "m_txtBuild";
            this.m_txtBuild.Properties.ReadOnly = true;
            this._hlpProvider.SetShowHelp(this.m_txtBuild, ((bool)(resources.GetObject("m_txtBuild.ShowHelp"))));
            this.m_txtBuild.TabStop = false;
            // 
            // m_lblProduct
            // 
            resources.ApplyResources(this.m_lblProduct, "m_lblProduct");
            this.m_lblProduct.Name = "m_lblProduct";
            this._hlpProvider.SetShowHelp(this.m_lblProduct, ((bool)(resources.GetObject("m_lblProduct.ShowHelp"))));
            // 
            // m_lblBuild
            // 
            resources.ApplyResources(this.m_lblBuild, "m_lblBuild");
            this.m_lblBuild.Name = "m_lblBuild";
            this._hlpProvider.SetShowHelp(this.m_lblBuild, ((bool)(resources.GetObject("m_lblBuild.ShowHelp"))));
            // 
            // m_lblVersion
            // 
            resources.ApplyResources(this.m_lblVersion, "m_lblVersion");
            this.m_lblVersion.Name = "m_lblVersion";
            this._hlpProvider.SetShowHelp(this.m_lblVersion, ((bool)(resources.GetObject("m_lblVersion.ShowHelp"))));
            // 
            // m_txtVersion
            // 
            resources.ApplyResources(this.m_txtVersion, "m_txtVersion");
            this.m_txtVersion.Name = "m_txtVersion";
            this.m_txtVersion.Properties.ReadOnly = true;
            this._hlpProvider.SetShowHelp(this.m_txtVersion, ((bool)(resources.GetObject("m_txtVersion.ShowHelp"))));
            this.m_txtVersion.TabStop = false;
            // 
            // m_txtProduct
            // 
            resources.ApplyResources(this.m_txtProduct, "m_txtProduct");
            this.tableLayoutPanel3.SetColumnSpan(this.m_txtProduct, 3);
            this.m_txtProduct.Name = "m_txtProduct";
            this.m_txtProduct.Properties.ReadOnly = true;
            this._hlpProvider.SetShowHelp(this.m_txtProduct, ((bool)(resources.GetObject("m_txtProduct.ShowHelp"))));
            this.m_txtProduct.TabStop = false;
            // 
            // m_boxInformation
            // 
            this.m_boxInformation.Controls.Add(this.tableLayoutPanel1);
            resources.ApplyResources(this.m_boxInformation, "m_boxInformation");
            this.m_boxInformation.Name = "m_boxInformation";
            this._hlpProvider.SetShowHelp(this.m_boxInformation, ((bool)(resources.GetObject("m_boxInformation.ShowHelp"))));
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.m_txtRuntime, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this.m_lblHint, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this.m_txtDisplay, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.m_lblOS, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.m_txtMemory, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.m_lblRuntime, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.m_txtProcessor, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.m_txtOS, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.m_lblProcessor, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.m_lblDisplay, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.m_lblMemory, 0, 2);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this._hlpProvider.SetShowHelp(this.tableLayoutPanel1, ((bool)(resources.GetObject("tableLayoutPanel1.ShowHelp"))));
            // 
            // m_txtRuntime
            // 
            resources.ApplyResources(this.m_txtRuntime, "m_txtRuntime");
            this.m_txtRuntime.Name = "m_txtRuntime";
            this.m_txtRuntime.Properties.ReadOnly = true;
            this._hlpProvider.SetShowHelp(this.m_txtRuntime, ((bool)(resources.GetObject("m_txtRuntime.ShowHelp"))));
            this.m_txtRuntime.TabStop = false;
            // 
            // m_lblHint
            // 
            resources.ApplyResources(this.m_lblHint, "m_lblHint");
            this.m_lblHint.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.m_lblHint.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.tableLayoutPanel1.SetColumnSpan(this.m_lblHint, 2);
            this.m_lblHint.Name = "m_lblHint";
            this._hlpProvider.SetShowHelp(this.m_lblHint, ((bool)(resources.GetObject("m_lblHint.ShowHelp"))));
            // 
            // m_txtDisplay
            // 
            resources.ApplyResources(this.m_txtDisplay, "m_txtDisplay");
            this.m_txtDisplay.Name = "m_txtDisplay";
            this.m_txtDisplay.Properties.ReadOnly = true;
            this._hlpProvider.SetShowHelp(this.m_txtDisplay, ((bool)(resources.GetObject("m_txtDisplay.ShowHelp"))));
            this.m_txtDisplay.TabStop = false;
            // 
            // m_lblOS
            // 
            resources.ApplyResources(this.m_lblOS, "m_lblOS");
            this.m_lblOS.Name = "m_lblOS";
            this._hlpProvider.SetShowHelp(this.m_lblOS, ((bool)(resources.GetObject("m_lblOS.ShowHelp"))));
            // 
            // m_txtMemory
            // 
            resources.ApplyResources(this.m_txtMemory, "m_txtMemory");
            this.m_txtMemory.Name = "m_txtMemory";
            this.m_txtMemory.Properties.ReadOnly = true;
            this._hlpProvider.SetShowHelp(this.m_txtMemory, ((bool)(resources.GetObject("m_txtMemory.ShowHelp"))));
            this.m_txtMemory.TabStop = false;
            // 
            // m_lblRuntime
            // 
            resources.ApplyResources(this.m_lblRuntime, "m_lblRuntime");
            this.m_lblRuntime.Name = "m_lblRuntime";
            this._hlpProvider.SetShowHelp(this.m_lblRuntime, ((bool)(resources.GetObject("m_lblRuntime.ShowHelp"))));
            // 
            // m_txtProcessor
            // 
            resources.ApplyResources(this.m_txtProcessor, "m_txtProcessor");
            this.m_txtProcessor.Name = "m_txtProcessor";
            this.m_txtProcessor.Properties.ReadOnly = true;
            this._hlpProvider.SetShowHelp(this.m_txtProcessor, ((bool)(resources.GetObject("m_txtProcessor.ShowHelp"))));
            this.m_txtProcessor.TabStop = false;
            // 
            // m_txtOS
            // 
            resources.ApplyResources(this.m_txtOS, "m_txtOS");
            this.m_txtOS.Name = "m_txtOS";
            this.m_txtOS.Properties.ReadOnly = true;
            this._hlpProvider.SetShowHelp(this.m_txtOS, ((bool)(resources.GetObject("m_txtOS.ShowHelp"))));
            this.m_txtOS.TabStop = false;
            // 
            // m_lblProcessor
            // 
            resources.ApplyResources(this.m_lblProcessor, "m_lblProcessor");
            this.m_lblProcessor.Name = "m_lblProcessor";
            this._hlpProvider.SetShowHelp(this.m_lblProcessor, ((bool)(resources.GetObject("m_lblProcessor.ShowHelp"))));
            // 
            // m_lblDisplay
            // 
            resources.ApplyResources(this.m_lblDisplay, "m_lblDisplay");
            this.m_lblDisplay.Name = "m_lblDisplay";
            this._hlpProvider.SetShowHelp(this.m_lblDisplay, ((bool)(resources.GetObject("m_lblDisplay.ShowHelp"))));
            // 
            // m_lblMemory
            // 
            resources.ApplyResources(this.m_lblMemory, "m_lblMemory");
            this.m_lblMemory.Name = "m_lblMemory";
            this._hlpProvider.SetShowHelp(this.m_lblMemory, ((bool)(resources.GetObject("m_lblMemory.ShowHelp"))));
            // 
            // panel1
            // 
            this.panel1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            this._hlpProvider.SetShowHelp(this.panel1, ((bool)(resources.GetObject("panel1.ShowHelp"))));
            // 
            // m_btnSend
            // 
            resources.ApplyResources(this.m_btnSend, "m_btnSend");
            this.m_btnSend.Name = "m_btnSend";
            this._hlpProvider.SetShowHelp(this.m_btnSend, ((bool)(resources.GetObject("m_btnSend.ShowHelp"))));
            this.m_btnSend.Click += new System.EventHandler(this.OnSendBtnClick);
            // 
            // m_txtDescription
            // 
            resources.ApplyResources(this.m_txtDescription, "m_txtDescription");
            this.tableLayoutPanel5.SetColumnSpan(this.m_txtDescription, 2);
            this.m_txtDescription.Name = "m_txtDescription";
            this._hlpProvider.SetShowHelp(this.m_txtDescription, ((bool)(resources.GetObject("m_txtDescription.ShowHelp"))));
            // 
            // m_lblDescription
            // 
            resources.ApplyResources(this.m_lblDescription, "m_lblDescription");
            this.m_lblDescription.Name = "m_lblDescription";
            this._hlpProvider.SetShowHelp(this.m_lblDescription, ((bool)(resources.GetObject("m_lblDescription.ShowHelp"))));
            // 
            // m_lblName
            // 
            resources.ApplyResources(this.m_lblName, "m_lblName");
            this.m_lblName.Name = "m_lblName";
            this._hlpProvider.SetShowHelp(this.m_lblName, ((bool)(resources.GetObject("m_lblName.ShowHelp"))));
            // 
            // m_lblTagline
            // 
            resources.ApplyResources(this.m_lblTagline, "m_lblTagline");
            this.m_lblTagline.Name = "m_lblTagline";
            this._hlpProvider.SetShowHelp(this.m_lblTagline, ((bool)(resources.GetObject("m_lblTagline.ShowHelp"))));
            // 
            // m_txtName
            // 
            resources.ApplyResources(this.m_txtName, "m_txtName");
            this.m_txtName.Name = "m_txtName";
            this._hlpProvider.SetShowHelp(this.m_txtName, ((bool)(resources.GetObject("m_txtName.ShowHelp"))));
            // 
            // m_lblType
            // 
            resources.ApplyResources(this.m_lblType, "m_lblType");
            this.m_lblType.Name = "m_lblType";
            this._hlpProvider.SetShowHelp(this.m_lblType, ((bool)(resources.GetObject("m_lblType.ShowHelp"))));
            // 
            // m_txtMail
            // 
            resources.ApplyResources(this.m_txtMail, "m_txtMail");
            this.m_txtMail.Name = "m_txtMail";
            this._hlpProvider.SetShowHelp(this.m_txtMail, ((bool)(resources.GetObject("m_txtMail.ShowHelp"))));
            // 
            // m_lblMail
            // 
            resources.ApplyResources(this.m_lblMail, "m_lblMail");
            this.m_lblMail.Name = "m_lblMail";
            this._hlpProvider.SetShowHelp(this.m_lblMail, ((bool)(resources.GetObject("m_lblMail.ShowHelp"))));
            // 
            // m_txtTagline
            // 
            resources.ApplyResources(this.m_txtTagline, "m_txtTagline");
            this.m_txtTagline.Name = "m_txtTagline";
            this._hlpProvider.SetShowHelp(this.m_txtTagline, ((bool)(resources.GetObject("m_txtTagline.ShowHelp"))));
            // 
            // m_btnProxy
            // 
            resources.ApplyResources(this.m_btnProxy, "m_btnProxy");
            this.m_btnProxy.Name = "m_btnProxy";
            this._hlpProvider.SetShowHelp(this.m_btnProxy, ((bool)(resources.GetObject("m_btnProxy.ShowHelp"))));
            this.m_btnProxy.Click += new System.EventHandler(this.OnProxyBtnClick);
            // 
            // _lblServer
            // 
            resources.ApplyResources(this._lblServer, "_lblServer");
            this._lblServer.Name = "_lblServer";
            this._hlpProvider.SetShowHelp(this._lblServer, ((bool)(resources.GetObject("_lblServer.ShowHelp"))));
            // 
            // _textServer
            // 
            resources.ApplyResources(this._textServer, "_textServer");
            this._textServer.Name = "_textServer";
            this._hlpProvider.SetShowHelp(this._textServer, ((bool)(resources.GetObject("_textServer.ShowHelp"))));
            // 
            // _lblLogfile
            // 
            resources.ApplyResources(this._lblLogfile, "_lblLogfile");
            this._lblLogfile.Cursor = System.Windows.Forms.Cursors.Hand;
            this._lblLogfile.Name = "_lblLogfile";
            this._hlpProvider.SetShowHelp(this._lblLogfile, ((bool)(resources.GetObject("_lblLogfile.ShowHelp"))));
            this._lblLogfile.Click += new System.EventHandler(this.OnLabelLogfilePathClick);
            // 
            // _lblLogfilePath
            // 
            resources.ApplyResources(this._lblLogfilePath, "_lblLogfilePath");
            this._lblLogfilePath.Cursor = System.Windows.Forms.Cursors.Hand;
            this._lblLogfilePath.Name = "_lblLogfilePath";
            this._hlpProvider.SetShowHelp(this._lblLogfilePath, ((bool)(resources.GetObject("_lblLogfilePath.ShowHelp"))));
            this._lblLogfilePath.Click += new System.EventHandler(this.OnLabelLogfilePathClick);
            // 
            // m_cmbType
            // 
            resources.ApplyResources(this.m_cmbType, "m_cmbType");
            this.m_cmbType.Name = "m_cmbType";
            this.m_cmbType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("m_cmbType.Properties.Buttons"))))});
            this.m_cmbType.Properties.Items.AddRange(new object[] {
            resources.GetString("m_cmbType.Properties.Items"),
            resources.GetString("m_cmbType.Properties.Items1"),
            resources.GetString("m_cmbType.Properties.Items2")});
            this.m_cmbType.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
            this.m_cmbType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this._hlpProvider.SetShowHelp(this.m_cmbType, ((bool)(resources.GetObject("m_cmbType.ShowHelp"))));
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.m_btnProxy, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this._lblLogfile, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this._lblLogfilePath, 2, 0);
            this.tableLayoutPanel2.Controls.Add(this.m_btnSend, 3, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this._hlpProvider.SetShowHelp(this.tableLayoutPanel2, ((bool)(resources.GetObject("tableLayoutPanel2.ShowHelp"))));
            // 
            // tableLayoutPanel4
            // 
            resources.ApplyResources(this.tableLayoutPanel4, "tableLayoutPanel4");
            this.tableLayoutPanel4.Controls.Add(this.m_lblType, 0, 2);
            this.tableLayoutPanel4.Controls.Add(this.m_cmbType, 1, 2);
            this.tableLayoutPanel4.Controls.Add(this._textServer, 1, 0);
            this.tableLayoutPanel4.Controls.Add(this.m_lblName, 0, 3);
            this.tableLayoutPanel4.Controls.Add(this.m_lblMail, 0, 4);
            this.tableLayoutPanel4.Controls.Add(this.m_txtName, 1, 3);
            this.tableLayoutPanel4.Controls.Add(this.m_txtMail, 1, 4);
            this.tableLayoutPanel4.Controls.Add(this._lblServer, 0, 0);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            this._hlpProvider.SetShowHelp(this.tableLayoutPanel4, ((bool)(resources.GetObject("tableLayoutPanel4.ShowHelp"))));
            // 
            // tableLayoutPanel5
            // 
            resources.ApplyResources(this.tableLayoutPanel5, "tableLayoutPanel5");
            this.tableLayoutPanel5.Controls.Add(this.m_lblTagline, 0, 0);
            this.tableLayoutPanel5.Controls.Add(this.m_lblDescription, 0, 1);
            this.tableLayoutPanel5.Controls.Add(this.m_txtDescription, 0, 2);
            this.tableLayoutPanel5.Controls.Add(this.m_txtTagline, 1, 0);
            this.tableLayoutPanel5.Name = "tableLayoutPanel5";
            this._hlpProvider.SetShowHelp(this.tableLayoutPanel5, ((bool)(resources.GetObject("tableLayoutPanel5.ShowHelp"))));
            // 
            // FeedbackForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.tableLayoutPanel5);
            this.Controls.Add(this.m_boxInformation);
            this.Controls.Add(this.tableLayoutPanel4);
            this.Controls.Add(this.tableLayoutPanel2);
            this.Controls.Add(this.m_boxDetails);
            this._hlpProvider.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
            this.Name = "FeedbackForm";
            this._hlpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnFormClosing);
            this.Load += new System.EventHandler(this.OnFormLoad);
            this.Controls.SetChildIndex(this.m_boxDetails, 0);
            this.Controls.SetChildIndex(this.tableLayoutPanel2, 0);
            this.Controls.SetChildIndex(this.tableLayoutPanel4, 0);
            this.Controls.SetChildIndex(this.m_boxInformation, 0);
            this.Controls.SetChildIndex(this.tableLayoutPanel5, 0);
            ((System.ComponentModel.ISupportInitialize)(this.m_boxDetails)).EndInit();
            this.m_boxDetails.ResumeLayout(false);
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_txtBuild.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_txtVersion.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_txtProduct.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_boxInformation)).EndInit();
            this.m_boxInformation.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_txtRuntime.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_txtDisplay.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_txtMemory.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_txtProcessor.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_txtOS.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_txtDescription.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_txtName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_txtMail.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_txtTagline.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._textServer.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_cmbType.Properties)).EndInit();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.tableLayoutPanel4.ResumeLayout(false);
            this.tableLayoutPanel4.PerformLayout();
            this.tableLayoutPanel5.ResumeLayout(false);
            this.tableLayoutPanel5.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

    }
}
