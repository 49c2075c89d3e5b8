namespace AlvoZo.UI.Tools.SurfaceProfiler
{
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    public partial class SurfaceProfileDiagramForm
    {
        private IContainer components;
        private ZedGraph.ZedGraphControl _graphProfile;
        private ToolStripContainer _tscGraph;
        private ToolStrip _stripGraph;
        private ToolStripButton _tsbtnPrint;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripDropDownButton _tsbtnLineStyle;
        private ToolStripMenuItem _itemLine;
        private ToolStripMenuItem _itemDottedLine;
        private ToolStripDropDownButton _tsbtnSave;
        private ToolStripMenuItem _itemImage;
        private ToolStripMenuItem _itemVector;
        private ToolStripButton _tsbtnLabels;
        private ToolStripButton _tsbtnAxis;

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose (bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SurfaceProfileDiagramForm));
            this._tscGraph = new System.Windows.Forms.ToolStripContainer();
            this._graphProfile = new ZedGraph.ZedGraphControl();
            this._stripGraph = new System.Windows.Forms.ToolStrip();
            this._tsbtnPrint = new System.Windows.Forms.ToolStripButton();
            this._tsbtnSave = new System.Windows.Forms.ToolStripDropDownButton();
            this._itemImage = new System.Windows.Forms.ToolStripMenuItem();
            this._itemVector = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this._tsbtnLineStyle = new System.Windows.Forms.ToolStripDropDownButton();
            this._itemLine = new System.Windows.Forms.ToolStripMenuItem();
            this._itemDottedLine = new System.Windows.Forms.ToolStripMenuItem();
            this._tsbtnLabels = new System.Windows.Forms.ToolStripButton();
            this._tsbtnAxis = new System.Windows.Forms.ToolStripButton();
            this._tscGraph.ContentPanel.SuspendLayout();
            this._tscGraph.TopToolStripPanel.SuspendLayout();
            this._tscGraph.SuspendLayout();
            this._stripGraph.SuspendLayout();
            this.SuspendLayout();
            // 
            // _lblDescription
            // 
            resources.ApplyResources(this._lblDescription, "_lblDescription");
            this._lblDescription.Appearance.DisabledImage = ((System.Drawing.Image)(resources.GetObject("_lblDescription.Appearance.DisabledImage")));
            this._lblDescription.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("_lblDescription.Appearance.Font")));
            this._lblDescription.Appearance.FontSizeDelta = ((int)(resources.GetObject("_lblDescription.Appearance.FontSizeDelta")));
            this._lblDescription.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("_lblDescription.Appearance.FontStyleDelta")));
            this._lblDescription.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("_lblDescription.Appearance.GradientMode")));
            this._lblDescription.Appearance.HoverImage = ((System.Drawing.Image)(resources.GetObject("_lblDescription.Appearance.HoverImage")));
            this._lblDescription.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("_lblDescription.Appearance.Image")));
            this._lblDescription.Appearance.PressedImage = ((System.Drawing.Image)(resources.GetObject("_lblDescription.Appearance.PressedImage")));
            this._hlpProvider.SetHelpKeyword(this._lblDescription, resources.GetString("_lblDescription.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._lblDescription, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_lblDescription.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._lblDescription, resources.GetString("_lblDescription.HelpString"));
            this._hlpProvider.SetShowHelp(this._lblDescription, ((bool)(resources.GetObject("_lblDescription.ShowHelp"))));
            // 
            // _lblTitle
            // 
            resources.ApplyResources(this._lblTitle, "_lblTitle");
            this._lblTitle.Appearance.DisabledImage = ((System.Drawing.Image)(resources.GetObject("_lblTitle.Appearance.DisabledImage")));
            this._lblTitle.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("_lblTitle.Appearance.Font")));
            this._lblTitle.Appearance.FontSizeDelta = ((int)(resources.GetObject("_lblTitle.Appearance.FontSizeDelta")));
            this._lblTitle.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("_lblTitle.Appearance.FontStyleDelta")));
            this._lblTitle.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("_lblTitle.Appearance.GradientMode")));
            this._lblTitle.Appearance.HoverImage = ((System.Drawing.Image)(resources.GetObject("_lblTitle.Appearance.HoverImage")));
            this._lblTitle.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("_lblTitle.Appearance.Image")));
            this._lblTitle.Appearance.PressedImage = ((System.Drawing.Image)(resources.GetObject("_lblTitle.Appearance.PressedImage")));
            this._hlpProvider.SetHelpKeyword(this._lblTitle, resources.GetString("_lblTitle.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._lblTitle, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_lblTitle.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._lblTitle, resources.GetString("_lblTitle.HelpString"));
            this._hlpProvider.SetShowHelp(this._lblTitle, ((bool)(resources.GetObject("_lblTitle.ShowHelp"))));
            // 
            // _hlpProvider
            // 
            resources.ApplyResources(this._hlpProvider, "_hlpProvider");
            // 
            // _tscGraph
            // 
            resources.ApplyResources(this._tscGraph, "_tscGraph");
            // 
            // _tscGraph.BottomToolStripPanel
            // 
            resources.ApplyResources(this._tscGraph.BottomToolStripPanel, "_tscGraph.BottomToolStripPanel");
            this._hlpProvider.SetHelpKeyword(this._tscGraph.BottomToolStripPanel, resources.GetString("_tscGraph.BottomToolStripPanel.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._tscGraph.BottomToolStripPanel, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_tscGraph.BottomToolStripPanel.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._tscGraph.BottomToolStripPanel, resources.GetString("_tscGraph.BottomToolStripPanel.HelpString"));
            this._hlpProvider.SetShowHelp(this._tscGraph.BottomToolStripPanel, ((bool)(resources.GetObject("_tscGraph.BottomToolStripPanel.ShowHelp"))));
            // 
            // _tscGraph.ContentPanel
            // 
            resources.ApplyResources(this._tscGraph.ContentPanel, "_tscGraph.ContentPanel");
            this._tscGraph.ContentPanel.Controls.Add(this._graphProfile);
            this._hlpProvider.SetHelpKeyword(this._tscGraph.ContentPanel, resources.GetString("_tscGraph.ContentPanel.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._tscGraph.ContentPanel, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_tscGraph.ContentPanel.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._tscGraph.ContentPanel, resources.GetString("_tscGraph.ContentPanel.HelpString"));
            this._hlpProvider.SetShowHelp(this._tscGraph.ContentPanel, ((bool)(resources.GetObject("_tscGraph.ContentPanel.ShowHelp"))));
            this._hlpProvider.SetHelpKeyword(this._tscGraph, resources.GetString("_tscGraph.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._tscGraph, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_tscGraph.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._tscGraph, resources.GetString("_tscGraph.HelpString"));
            // 
            // _tscGraph.LeftToolStripPanel
            // 
            resources.ApplyResources(this._tscGraph.LeftToolStripPanel, "_tscGraph.LeftToolStripPanel");
            this._hlpProvider.SetHelpKeyword(this._tscGraph.LeftToolStripPanel, resources.GetString("_tscGraph.LeftToolStripPanel.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._tscGraph.LeftToolStripPanel, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_tscGraph.LeftToolStripPanel.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._tscGraph.LeftToolStripPanel, resources.GetString("_tscGraph.LeftToolStripPanel.HelpString"));
            this._hlpProvider.SetShowHelp(this._tscGraph.LeftToolStripPanel, ((bool)(resources.GetObject("_tscGraph.LeftToolStripPanel.ShowHelp"))));
            this._tscGraph.Name = "_tscGraph";
            // 
            // _tscGraph.RightToolStripPanel
            // 
            resources.ApplyResources(this._tscGraph.RightToolStripPanel, "_tscGraph.RightToolStripPanel");
            this._hlpProvider.SetHelpKeyword(this._tscGraph.RightToolStripPanel, resources.GetString("_tscGraph.RightToolStripPanel.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._tscGraph.RightToolStripPanel, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_tscGraph.RightToolStripPanel.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._tscGraph.RightToolStripPanel, resources.GetString("_tscGraph.RightToolStripPanel.HelpString"));
            this._hlpProvider.SetShowHelp(this._tscGraph.RightToolStripPanel, ((bool)(resources.GetObject("_tscGraph.RightToolStripPanel.ShowHelp"))));
            this._hlpProvider.SetShowHelp(this._tscGraph, ((bool)(resources.GetObject("_tscGraph.ShowHelp"))));
            // 
            // _tscGraph.TopToolStripPanel
            // 
            resources.ApplyResources(this._tscGraph.TopToolStripPanel, "_tscGraph.TopToolStripPanel");
            this._tscGraph.TopToolStripPanel.Controls.Add(this._stripGraph);
            this._hlpProvider.SetHelpKeyword(this._tscGraph.TopToolStripPanel, resources.GetString("_tscGraph.TopToolStripPanel.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._tscGraph.TopToolStripPanel, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_tscGraph.TopToolStripPanel.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._tscGraph.TopToolStripPanel, resources.GetString("_tscGraph.TopToolStripPanel.HelpString"));
            this._hlpProvider.SetShowHelp(this._tscGraph.TopToolStripPanel, ((bool)(resources.GetObject("_tscGraph.TopToolStripPanel.ShowHelp"))));
            // 
            // _graphProfile
            // 
            resources.ApplyResources(this._graphProfile, "_graphProfile");
            this._graphProfile.Cursor = System.Windows.Forms.Cursors.Cross;
            this._hlpProvider.SetHelpKeyword(this._graphProfile, resources.GetString("_graphProfile.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._graphProfile, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_graphProfile.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._graphProfile, resources.GetString("_graphProfile.HelpString"));
            this._graphProfile.IsEnableHPan = false;
            this._graphProfile.IsEnableHZoom = false;
            this._graphProfile.IsEnableVPan = false;
            this._graphProfile.IsEnableVZoom = false;
            this._graphProfile.IsEnableWheelZoom = false;
            this._graphProfile.IsShowContextMenu = false;
            this._graphProfile.IsShowCopyMessage = false;
            this._graphProfile.Name = "_graphProfile";
            this._graphProfile.ScrollGrace = 0D;
            this._graphProfile.ScrollMaxX = 0D;
            this._graphProfile.ScrollMaxY = 0D;
            this._graphProfile.ScrollMaxY2 = 0D;
            this._graphProfile.ScrollMinX = 0D;
            this._graphProfile.ScrollMinY = 0D;
            this._graphProfile.ScrollMinY2 = 0D;
            this._hlpProvider.SetShowHelp(this._graphProfile, ((bool)(resources.GetObject("_graphProfile.ShowHelp"))));
            this._graphProfile.MouseDownEvent += new ZedGraph.ZedGraphControl.ZedMouseEventHandler(this.OnGraphMouseDown);
            // 
            // _stripGraph
            // 
            resources.ApplyResources(this._stripGraph, "_stripGraph");
            this._stripGraph.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this._hlpProvider.SetHelpKeyword(this._stripGraph, resources.GetString("_stripGraph.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._stripGraph, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_stripGraph.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._stripGraph, resources.GetString("_stripGraph.HelpString"));
            this._stripGraph.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._tsbtnPrint,
            this._tsbtnSave,
            this.toolStripSeparator1,
            this._tsbtnLineStyle,
            this._tsbtnLabels,
            this._tsbtnAxis});
            this._stripGraph.Name = "_stripGraph";
            this._hlpProvider.SetShowHelp(this._stripGraph, ((bool)(resources.GetObject("_stripGraph.ShowHelp"))));
            this._stripGraph.Stretch = true;
            // 
            // _tsbtnPrint
            // 
            resources.ApplyResources(this._tsbtnPrint, "_tsbtnPrint");
            this._tsbtnPrint.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this._tsbtnPrint.Image = global::AlvoZo.Properties.Resources.imgPrinter16;
            this._tsbtnPrint.Name = "_tsbtnPrint";
            this._tsbtnPrint.Click += new System.EventHandler(this.OnPrintBtnClick);
            // 
            // _tsbtnSave
            // 
            resources.ApplyResources(this._tsbtnSave, "_tsbtnSave");
            this._tsbtnSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this._tsbtnSave.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._itemImage,
            this._itemVector});
            this._tsbtnSave.Image = global::AlvoZo.Properties.Resources.imgDiskBlue16;
            this._tsbtnSave.Name = "_tsbtnSave";
            // 
            // _itemImage
            // 
            resources.ApplyResources(this._itemImage, "_itemImage");
            this._itemImage.Name = "_itemImage";
            this._itemImage.Click += new System.EventHandler(this.OnSaveImageItemClick);
            // 
            // _itemVector
            // 
            resources.ApplyResources(this._itemVector, "_itemVector");
            this._itemVector.Name = "_itemVector";
            this._itemVector.Click += new System.EventHandler(this.OnSaveVectorGraphicsItemClick);
            // 
            // toolStripSeparator1
            // 
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            // 
            // _tsbtnLineStyle
            // 
            resources.ApplyResources(this._tsbtnLineStyle, "_tsbtnLineStyle");
            this._tsbtnLineStyle.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this._tsbtnLineStyle.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._itemLine,
            this._itemDottedLine});
            this._tsbtnLineStyle.Image = global::AlvoZo.Properties.Resources.imgLine16;
            this._tsbtnLineStyle.Name = "_tsbtnLineStyle";
            this._tsbtnLineStyle.DropDownOpening += new System.EventHandler(this.OnLineStyleDropDownOpening);
            // 
            // _itemLine
            // 
            resources.ApplyResources(this._itemLine, "_itemLine");
            this._itemLine.Image = global::AlvoZo.Properties.Resources.imgLine16;
            this._itemLine.Name = "_itemLine";
            this._itemLine.Click += new System.EventHandler(this.OnLineItemClick);
            // 
            // _itemDottedLine
            // 
            resources.ApplyResources(this._itemDottedLine, "_itemDottedLine");
            this._itemDottedLine.Image = global::AlvoZo.Properties.Resources.imgDottedLine16;
            this._itemDottedLine.Name = "_itemDottedLine";
            this._itemDottedLine.Click += new System.EventHandler(this.OnDottedLineItemClick);
            // 
            // _tsbtnLabels
            // 
            resources.ApplyResources(this._tsbtnLabels, "_tsbtnLabels");
            this._tsbtnLabels.Checked = true;
            this._tsbtnLabels.CheckOnClick = true;
            this._tsbtnLabels.CheckState = System.Windows.Forms.CheckState.Checked;
            this._tsbtnLabels.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this._tsbtnLabels.Image = global::AlvoZo.Properties.Resources.imgFont16;
            this._tsbtnLabels.Name = "_tsbtnLabels";
            this._tsbtnLabels.Click += new System.EventHandler(this.OnLabelBtnClick);
            // 
            // _tsbtnAxis
            // 
            resources.ApplyResources(this._tsbtnAxis, "_tsbtnAxis");
            this._tsbtnAxis.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this._tsbtnAxis.Image = global::AlvoZo.Properties.Resources.imgAxis16;
            this._tsbtnAxis.Name = "_tsbtnAxis";
            this._tsbtnAxis.Click += new System.EventHandler(this.OnAxisLabelsBtnClick);
            // 
            // SurfaceProfileDiagramForm
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this._tscGraph);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
            this._hlpProvider.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this, resources.GetString("$this.HelpString"));
            this.Name = "SurfaceProfileDiagramForm";
            this._hlpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.Load += new System.EventHandler(this.OnFormLoad);
            this.Controls.SetChildIndex(this._tscGraph, 0);
            this._tscGraph.ContentPanel.ResumeLayout(false);
            this._tscGraph.TopToolStripPanel.ResumeLayout(false);
            this._tscGraph.TopToolStripPanel.PerformLayout();
            this._tscGraph.ResumeLayout(false);
            this._tscGraph.PerformLayout();
            this._stripGraph.ResumeLayout(false);
            this._stripGraph.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
