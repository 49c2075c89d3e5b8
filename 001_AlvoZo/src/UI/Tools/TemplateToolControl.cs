/*
 * Serves as a base WinForms control for tools. It lays out a header with a title, a description
 * and a large icon, a scrollable content panel, and a bottom status bar that holds a preferences
 * button. Each instance subscribes to static AlvoZoNET events and turns them into the virtual
 * hooks InitializeUi and ResetUi, running them on the UI thread once a handle exists.
 * OnHandleCreated fills the header from the designer properties and runs InitializeUi, logging and
 * showing any error. The static Project, CalleToControl, InternetAvailable and CategoryNames are
 * shared by every tool.
 */
namespace AlvoZo.UI.Tools
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    using DevExpress.XtraBars;
    using DevExpress.XtraBars.Docking;
    using DevExpress.XtraEditors;

    using log4net;

    using global::Shared.UI;
    using global::Shared.UI.Forms;

    using AlvoZo.NET;
    using AlvoZo.Properties;
    using AlvoZo.UI.Controls;
    using AlvoZo.XML.Projects;
    using AlvoZo.XML.Tools;

    /// <summary>
    /// This control could be used as a template for any AlvoZo tool.
    /// </summary>
    public class TemplateToolControl : XtraUserControl
    {
        /// <summary>
        /// Static, so every tool instance reads and writes the same project through Project.
        /// </summary>
        private static AlvoZoProject _project;

        /// <summary>
        /// Static like _project, so it is shared by all tool instances.
        /// </summary>
        private static CalleToControl _calleToControl;

        internal static bool InternetAvailable;

        public static List<string> CategoryNames = new List<string>();

        private Image _largeIcon;

        private Image _smallIcon;

        private string _description;

        private string _caption;

        /// <summary>
        /// Backs Dirty; the constructor clears it at run time.
        /// </summary>
        private bool _dirty;

        private DockPanel _dockPanel;

        #region Fields

        private IContainer components;

        protected global::AlvoZo.XML.Tools.ToolSettings _settings;

        /// <summary>
        /// Backs HasProperties; it starts false, so the preferences button is hidden until the
        /// property is set to true.
        /// </summary>
        private bool _bPreferencesVisible;

        #endregion

        #region Controls

        protected PictureEdit _pbImage;

        protected PanelControl _pnlText;

        protected DevExpress.XtraEditors.LabelControl _lblDescription;

        protected DevExpress.XtraEditors.LabelControl _lblTitle;

        protected HelpProvider _hlpProvider;

        protected internal XtraScrollableControl _pnlContent;

        protected Bar _barStatus;

        protected BarButtonItem _barBtnPreferences;

        private BarDockControl barDockControlTop;

        private BarDockControl barDockControlBottom;

        private BarDockControl barDockControlLeft;

        private BarDockControl barDockControlRight;

        protected PanelControl _pnlTop;

        protected BarManager _mgrBar;

        #endregion

        /// <summary>
        /// Enables or disables all items of the given bar.
        /// </summary>
        /// <param name="bar"></param>
        /// <param name="bEnable"></param>
        internal static void EnableBar(Bar bar, bool bEnable)
        {
            // BeginUpdate and EndUpdate batch the changes into one refresh; the finally block
            // makes sure EndUpdate runs even if setting an item throws.
            bar.BeginUpdate();

            try
            {
                // Enabled is set on the item behind each link, so the change shows wherever that
                // item is linked.
                foreach (BarItemLink link in bar.ItemLinks)
                {
                    // Items already in the wanted state are left alone, which avoids needless
                    // property changes.
                    if (link.Item.Enabled != bEnable)
                    {
                        link.Item.Enabled = bEnable;
                    }
                }
            }
            finally
            {
                bar.EndUpdate();
            }
        }

        #region Properties

        internal static AlvoZoProject Project
        {
            get
            {
                return _project;
            }

            set
            {
                _project = value;
            }
        }

        internal static CalleToControl CalleToControl
        {
            get
            {
                return _calleToControl;
            }

            set
            {
                _calleToControl = value;
            }
        }

        #region Component 'Designer+' Properties

        [Browsable(true)]
        [Category("Custom")]
        [DefaultValue(null)]
        public Image LargeIcon
        {
            get
            {
                return _largeIcon;
            }

            set
            {
                _largeIcon = value;
            }
        }

        [DefaultValue(null)]
        [Category("Custom")]
        [Browsable(true)]
        public Image SmallIcon
        {
            get
            {
                return _smallIcon;
            }

            set
            {
                _smallIcon = value;
            }
        }

        [Browsable(true)]
        [Localizable(true)]
        [Category("Custom")]
        [DefaultValue(null)]
        public string Description
        {
            get
            {
                return _description;
            }

            set
            {
                _description = value;
            }
        }

        [Browsable(true)]
        [Category("Custom")]
        [DefaultValue(false)]
        public bool HasProperties
        {
            get
            {
                return _bPreferencesVisible;
            }

            set
            {
                _bPreferencesVisible = value;

                // The null check lets the value be stored before the button exists; the
                // constructor applies the stored value right after InitializeComponent.
                if (_barBtnPreferences != null)
                {
                    _barBtnPreferences.Visibility = value ? BarItemVisibility.Always : BarItemVisibility.Never;
                }
            }
        }

        [Browsable(true)]
        [Localizable(true)]
        [Category("Custom")]
        [DefaultValue("")]
        public string Caption
        {
            get
            {
                return _caption;
            }

            set
            {
                _caption = value;
            }
        }

        #endregion

        [Browsable(false)]
        protected internal virtual ToolSettings Settings
        {
            get
            {
                return _settings;
            }

            set
            {
                _settings = value;
            }
        }

        [Browsable(false)]
        protected internal bool Dirty
        {
            get
            {
                return _dirty;
            }

            set
            {
                _dirty = value;
            }
        }

        [Browsable(false)]
        protected internal virtual DockPanel DockPanel
        {
            get
            {
                return _dockPanel;
            }

            set
            {
                _dockPanel = value;
            }
        }

        #endregion

        public TemplateToolControl()
        {
            InitializeComponent();

            // The field is still false at this point, so the button starts hidden until
            // HasProperties is set to true.
            _barBtnPreferences.Visibility = _bPreferencesVisible ? BarItemVisibility.Always : BarItemVisibility.Never;

            // In the designer the control subscribes to nothing and keeps its default enabled
            // state.
            if (!this.IsDesignMode())
            {
                Dirty = false;

                // These handlers attach to static events and are detached in Dispose, so the
                // static events do not hold the instance after it is disposed.
                AlvoZoNET.InitializationComplete += OnInitializationComplete;
                AlvoZoNET.ModelLoaded += OnModelLoaded;
                AlvoZoNET.ModelClosed += OnModelClosed;
                // The control starts disabled at run time; nothing in this class enables it again.
                Enabled = false;
                // Files dropped on a tool go to the main form (FilesDropped).
                AllowDrop = true;
            }
                
        }

        #region Events

        /// <summary>
        /// Raised when files are dropped on the tool; the main form opens them as if dropped on itself.
        /// </summary>
        public event DragEventHandler FilesDropped;

        #endregion

        /// <summary>
        /// Loads the tool before it is first shown: creates its handle, so that InitializeUi runs,
        /// then lets it finish its initialization.
        /// </summary>
        public new void Load()
        {
            // If the handle already exists, OnHandleCreated has run before; FinalizeInitialization
            // still runs on every call to Load.
            if (!IsHandleCreated)
            {
                CreateHandle();
            }
            FinalizeInitialization();
        }

        protected override void OnDragEnter(DragEventArgs drgevent)
        {
            base.OnDragEnter(drgevent);
            // Only file-drop data gets the Link effect; for any other data, Effect stays as the
            // DragEnter handlers left it.
            if (drgevent.Data.GetDataPresent(DataFormats.FileDrop))
            {
                drgevent.Effect = DragDropEffects.Link;
            }
        }

        protected override void OnDragDrop(DragEventArgs drgevent)
        {
            base.OnDragDrop(drgevent);
            // The drag arguments are passed on unchanged, so handlers read the dropped paths from
            // Data in FileDrop format.
            FilesDropped?.Invoke(this, drgevent);
        }

        /// <summary>
        /// Modules initialization
        /// </summary>
        protected virtual void OnInitializationComplete()
        {
            // Only this handler checks design mode; the model handlers rely on IsHandleCreated
            // alone.
            if (this.IsDesignMode())
            {
                return;
            }

            // Events that arrive before the handle exists are dropped; OnHandleCreated runs
            // InitializeUi when the handle is created anyway.
            if (IsHandleCreated)
            {
                if (InvokeRequired)
                {
                    // Invoke runs InitializeUi synchronously on the UI thread, so the raising
                    // thread waits for it, and exceptions are not caught here, unlike in
                    // OnHandleCreated.
                    Invoke(new MethodInvoker(InitializeUi));
                }
                else
                {
                    InitializeUi();
                }
            }
        }

        /// <summary>
        /// Called when a project gets loaded
        /// </summary>
        protected virtual void OnModelLoaded()
        {
            if (IsHandleCreated)
            {
                if (InvokeRequired)
                {
                    Invoke(new MethodInvoker(InitializeUi));
                }
                else
                {
                    InitializeUi();
                }
            }
        }

        /// <summary>
        /// Called when a project gets closed
        /// </summary>
        protected virtual void OnModelClosed()
        {
            if (IsHandleCreated)
            {
                if (InvokeRequired)
                {
                    // Project closing takes the same path as loading, but resets the UI instead of
                    // initializing it.
                    Invoke(new MethodInvoker(ResetUi));
                }
                else
                {
                    ResetUi();
                }
            }
        }

        /// <summary>
        /// This is an empty hook; overrides receive a target directory and whether the save is
        /// automatic.
        /// </summary>
        public virtual void SaveContext(string strDirectory, bool bAutoSave)
        {
        }

        /// <summary>
        /// Initializes this control
        /// </summary>
        protected virtual void InitializeUi()
        {
        }

        /// <summary>
        /// This hook is called only from Load, after the handle exists.
        /// </summary>
        protected virtual void FinalizeInitialization()
        {
        }

        /// <summary>
        /// This hook is called from OnModelClosed on the UI thread.
        /// </summary>
        protected virtual void ResetUi()
        {
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);

            if (this.IsDesignMode())
            {
                return;
            }

            // The header text is copied once, when the handle is created, so later changes to
            // Caption or Description do not show.
            _lblTitle.Text = Caption;
            _lblDescription.Text = Description;

            // Without a LargeIcon, the picture keeps whatever image the resources gave it.
            if (LargeIcon != null)
            {
                _pbImage.Image = LargeIcon;
            }

            try
            {
                // InitializeUi can run several times: here, on InitializationComplete and on
                // ModelLoaded, so overrides must tolerate being called again.
                InitializeUi();
            }
            catch (Exception ex)
            {
                // The logger comes from the runtime type, so the entry names the derived tool, not
                // this base class.
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
            }
        }

        /// <summary>
        /// This handler is wired to the preferences button's ItemClick in InitializeComponent; the
        /// base version does nothing.
        /// </summary>
        protected virtual void OnPreferencesBtnClick(object sender, ItemClickEventArgs e)
        {
        }

        /// <summary>
        /// This is an empty hook that overrides use to bring a feature, identified by id, context
        /// and data source, into focus.
        /// </summary>
        public virtual void FocusFeature(int iId, string strContext, string strDataSource)
        {
        }

        public virtual void RequestFeatureContextMenu(int iId,
                                                      string strContext,
                                                      string strDataSource)
        {
        }

        /// <summary>
        /// The handlers are removed only when disposing is true, matching the subscriptions made in
        /// the constructor.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                AlvoZoNET.InitializationComplete -= OnInitializationComplete;
                AlvoZoNET.ModelLoaded -= OnModelLoaded;
                AlvoZoNET.ModelClosed -= OnModelClosed;
            }

            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: _pnlTop holds the picture and the text panel with both labels,
        /// _pnlContent fills the rest, and the bar manager docks _barStatus at the bottom with the
        /// preferences button on the right, while sizes, text and help settings come from the
        /// resource file.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TemplateToolControl));
            this._pbImage = new DevExpress.XtraEditors.PictureEdit();
            this._pnlText = new DevExpress.XtraEditors.PanelControl();
            this._lblDescription = new DevExpress.XtraEditors.LabelControl();
            this._lblTitle = new DevExpress.XtraEditors.LabelControl();
            this._hlpProvider = new System.Windows.Forms.HelpProvider();
            this._pnlContent = new DevExpress.XtraEditors.XtraScrollableControl();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this._pnlTop = new DevExpress.XtraEditors.PanelControl();
            this._mgrBar = new DevExpress.XtraBars.BarManager(this.components);
            this._barStatus = new DevExpress.XtraBars.Bar();
            this._barBtnPreferences = new DevExpress.XtraBars.BarButtonItem();
            ((System.ComponentModel.ISupportInitialize)(this._pbImage.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._pnlText)).BeginInit();
            this._pnlText.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._pnlTop)).BeginInit();
            this._pnlTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._mgrBar)).BeginInit();
            this.SuspendLayout();
            // 
            // _pbImage
            // 
            resources.ApplyResources(this._pbImage, "_pbImage");
            this._hlpProvider.SetHelpKeyword(this._pbImage, resources.GetString("_pbImage.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._pbImage, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_pbImage.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._pbImage, resources.GetString("_pbImage.HelpString"));
            this._pbImage.Name = "_pbImage";
            this._pbImage.Properties.AccessibleDescription = resources.GetString("_pbImage.Properties.AccessibleDescription");
            this._pbImage.Properties.AccessibleName = resources.GetString("_pbImage.Properties.AccessibleName");
            this._pbImage.Properties.AllowFocused = false;
            this._pbImage.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("_pbImage.Properties.Appearance.BackColor")));
            this._pbImage.Properties.Appearance.FontSizeDelta = ((int)(resources.GetObject("_pbImage.Properties.Appearance.FontSizeDelta")));
            this._pbImage.Properties.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("_pbImage.Properties.Appearance.FontStyleDelta")));
            this._pbImage.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("_pbImage.Properties.Appearance.GradientMode")));
            this._pbImage.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("_pbImage.Properties.Appearance.Image")));
            this._pbImage.Properties.Appearance.Options.UseBackColor = true;
            this._pbImage.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this._pbImage.Properties.ReadOnly = true;
            this._pbImage.Properties.ShowMenu = false;
            this._hlpProvider.SetShowHelp(this._pbImage, ((bool)(resources.GetObject("_pbImage.ShowHelp"))));
            // 
            // _pnlText
            // 
            resources.ApplyResources(this._pnlText, "_pnlText");
            this._pnlText.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this._pnlText.Controls.Add(this._lblDescription);
            this._pnlText.Controls.Add(this._lblTitle);
            this._hlpProvider.SetHelpKeyword(this._pnlText, resources.GetString("_pnlText.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._pnlText, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_pnlText.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._pnlText, resources.GetString("_pnlText.HelpString"));
            this._pnlText.Name = "_pnlText";
            this._hlpProvider.SetShowHelp(this._pnlText, ((bool)(resources.GetObject("_pnlText.ShowHelp"))));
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
            this._lblDescription.Name = "_lblDescription";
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
            this._lblTitle.Name = "_lblTitle";
            this._hlpProvider.SetShowHelp(this._lblTitle, ((bool)(resources.GetObject("_lblTitle.ShowHelp"))));
            // 
            // _hlpProvider
            // 
            resources.ApplyResources(this._hlpProvider, "_hlpProvider");
            // 
            // _pnlContent
            // 
            resources.ApplyResources(this._pnlContent, "_pnlContent");
            this._pnlContent.AllowTouchScroll = true;
            this._hlpProvider.SetHelpKeyword(this._pnlContent, resources.GetString("_pnlContent.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._pnlContent, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_pnlContent.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._pnlContent, resources.GetString("_pnlContent.HelpString"));
            this._pnlContent.Name = "_pnlContent";
            this._hlpProvider.SetShowHelp(this._pnlContent, ((bool)(resources.GetObject("_pnlContent.ShowHelp"))));
            // 
            // barDockControlTop
            // 
            resources.ApplyResources(this.barDockControlTop, "barDockControlTop");
            this.barDockControlTop.Appearance.FontSizeDelta = ((int)(resources.GetObject("barDockControlTop.Appearance.FontSizeDelta")));
            this.barDockControlTop.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("barDockControlTop.Appearance.FontStyleDelta")));
            this.barDockControlTop.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("barDockControlTop.Appearance.GradientMode")));
            this.barDockControlTop.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("barDockControlTop.Appearance.Image")));
            this.barDockControlTop.CausesValidation = false;
            this._hlpProvider.SetHelpKeyword(this.barDockControlTop, resources.GetString("barDockControlTop.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this.barDockControlTop, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("barDockControlTop.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this.barDockControlTop, resources.GetString("barDockControlTop.HelpString"));
            this._hlpProvider.SetShowHelp(this.barDockControlTop, ((bool)(resources.GetObject("barDockControlTop.ShowHelp"))));
            // 
            // barDockControlBottom
            // 
            resources.ApplyResources(this.barDockControlBottom, "barDockControlBottom");
            this.barDockControlBottom.Appearance.FontSizeDelta = ((int)(resources.GetObject("barDockControlBottom.Appearance.FontSizeDelta")));
            this.barDockControlBottom.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("barDockControlBottom.Appearance.FontStyleDelta")));
            this.barDockControlBottom.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("barDockControlBottom.Appearance.GradientMode")));
            this.barDockControlBottom.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("barDockControlBottom.Appearance.Image")));
            this.barDockControlBottom.CausesValidation = false;
            this._hlpProvider.SetHelpKeyword(this.barDockControlBottom, resources.GetString("barDockControlBottom.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this.barDockControlBottom, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("barDockControlBottom.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this.barDockControlBottom, resources.GetString("barDockControlBottom.HelpString"));
            this._hlpProvider.SetShowHelp(this.barDockControlBottom, ((bool)(resources.GetObject("barDockControlBottom.ShowHelp"))));
            // 
            // barDockControlLeft
            // 
            resources.ApplyResources(this.barDockControlLeft, "barDockControlLeft");
            this.barDockControlLeft.Appearance.FontSizeDelta = ((int)(resources.GetObject("barDockControlLeft.Appearance.FontSizeDelta")));
            this.barDockControlLeft.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("barDockControlLeft.Appearance.FontStyleDelta")));
            this.barDockControlLeft.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("barDockControlLeft.Appearance.GradientMode")));
            this.barDockControlLeft.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("barDockControlLeft.Appearance.Image")));
            this.barDockControlLeft.CausesValidation = false;
            this._hlpProvider.SetHelpKeyword(this.barDockControlLeft, resources.GetString("barDockControlLeft.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this.barDockControlLeft, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("barDockControlLeft.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this.barDockControlLeft, resources.GetString("barDockControlLeft.HelpString"));
            this._hlpProvider.SetShowHelp(this.barDockControlLeft, ((bool)(resources.GetObject("barDockControlLeft.ShowHelp"))));
            // 
            // barDockControlRight
            // 
            resources.ApplyResources(this.barDockControlRight, "barDockControlRight");
            this.barDockControlRight.Appearance.FontSizeDelta = ((int)(resources.GetObject("barDockControlRight.Appearance.FontSizeDelta")));
            this.barDockControlRight.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("barDockControlRight.Appearance.FontStyleDelta")));
            this.barDockControlRight.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("barDockControlRight.Appearance.GradientMode")));
            this.barDockControlRight.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("barDockControlRight.Appearance.Image")));
            this.barDockControlRight.CausesValidation = false;
            this._hlpProvider.SetHelpKeyword(this.barDockControlRight, resources.GetString("barDockControlRight.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this.barDockControlRight, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("barDockControlRight.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this.barDockControlRight, resources.GetString("barDockControlRight.HelpString"));
            this._hlpProvider.SetShowHelp(this.barDockControlRight, ((bool)(resources.GetObject("barDockControlRight.ShowHelp"))));
            // 
            // _pnlTop
            // 
            resources.ApplyResources(this._pnlTop, "_pnlTop");
            this._pnlTop.Controls.Add(this._pnlText);
            this._pnlTop.Controls.Add(this._pbImage);
            this._hlpProvider.SetHelpKeyword(this._pnlTop, resources.GetString("_pnlTop.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._pnlTop, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_pnlTop.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._pnlTop, resources.GetString("_pnlTop.HelpString"));
            this._pnlTop.Name = "_pnlTop";
            this._hlpProvider.SetShowHelp(this._pnlTop, ((bool)(resources.GetObject("_pnlTop.ShowHelp"))));
            // 
            // _mgrBar
            // 
            this._mgrBar.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this._barStatus});
            this._mgrBar.DockControls.Add(this.barDockControlTop);
            this._mgrBar.DockControls.Add(this.barDockControlBottom);
            this._mgrBar.DockControls.Add(this.barDockControlLeft);
            this._mgrBar.DockControls.Add(this.barDockControlRight);
            this._mgrBar.Form = this;
            this._mgrBar.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this._barBtnPreferences});
            this._mgrBar.MaxItemId = 1;
            this._mgrBar.StatusBar = this._barStatus;
            // 
            // _barStatus
            // 
            this._barStatus.BarName = "_barStatus";
            this._barStatus.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Bottom;
            this._barStatus.DockCol = 0;
            this._barStatus.DockRow = 0;
            this._barStatus.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
            this._barStatus.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnPreferences)});
            this._barStatus.OptionsBar.AllowQuickCustomization = false;
            this._barStatus.OptionsBar.DisableClose = true;
            this._barStatus.OptionsBar.DisableCustomization = true;
            this._barStatus.OptionsBar.DrawDragBorder = false;
            this._barStatus.OptionsBar.UseWholeRow = true;
            resources.ApplyResources(this._barStatus, "_barStatus");
            // 
            // _barBtnPreferences
            // 
            resources.ApplyResources(this._barBtnPreferences, "_barBtnPreferences");
            this._barBtnPreferences.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this._barBtnPreferences.Glyph = ((System.Drawing.Image)(resources.GetObject("_barBtnPreferences.Glyph")));
            this._barBtnPreferences.Id = 1;
            this._barBtnPreferences.Name = "_barBtnPreferences";
            this._barBtnPreferences.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnPreferencesBtnClick);
            // 
            // TemplateToolControl
            // 
            resources.ApplyResources(this, "$this");
            this.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("TemplateToolControl.Appearance.Font")));
            this.Appearance.FontSizeDelta = ((int)(resources.GetObject("TemplateToolControl.Appearance.FontSizeDelta")));
            this.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("TemplateToolControl.Appearance.FontStyleDelta")));
            this.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("TemplateToolControl.Appearance.GradientMode")));
            this.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("TemplateToolControl.Appearance.Image")));
            this.Appearance.Options.UseFont = true;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._pnlContent);
            this.Controls.Add(this._pnlTop);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this._hlpProvider.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this, resources.GetString("$this.HelpString"));
            this.Name = "TemplateToolControl";
            this._hlpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            ((System.ComponentModel.ISupportInitialize)(this._pbImage.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._pnlText)).EndInit();
            this._pnlText.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._pnlTop)).EndInit();
            this._pnlTop.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._mgrBar)).EndInit();
            this.ResumeLayout(false);

        }
        /// <summary>
        /// The signature takes the same parameters as RequestFeatureContextMenu and returns a
        /// PopupMenu.
        /// </summary>
        protected delegate PopupMenu FeatureContextMenuDelegate(int iId, string strContext, string strDataSource);

    }
}
