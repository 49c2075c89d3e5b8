/*
 * Shows a second camera view (view 1) of the loaded model inside a panel. The user can switch it
 * on, keep it aligned to north, synchronize it with the primary view, move its height with a
 * slider, toggle the display flag that the cloud button tracks, and step the point size. Button
 * handlers write each choice into the shared MultiScreenSettings object, set Dirty and call
 * UpdateScreenState, which queues UpdateScreenStateAsync on the UI thread to push the settings to
 * the native AlvoZoNET calls. OnModelLoaded checks the license and rescales the slider to the
 * model's height range. InitializeUi wires CameraModified and unlocks the feature, while ResetUi
 * turns the camera off and locks it again.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;
using log4net;
using AlvoZo.NET;
using AlvoZo.Properties;
using AlvoZo.XML.Tools;
using Shared.UI.Forms;

namespace AlvoZo.UI.Tools.MultiScreen
{
    internal class MultiScreenForm : TemplateToolControl
    {
        /// <summary>
        /// Status-bar item showing whether the feature is locked; ResetUi and the constructor set
        /// the lock glyph, InitializeUi sets the open one.
        /// </summary>
        private readonly DevExpress.XtraBars.BarStaticItem _barItemMultiScreen;
        private IContainer components = null;
        /// <summary>
        /// Slider value is the view-1 camera height times 100, so 235 means a height of 2.35.
        /// </summary>
        private DevExpress.XtraEditors.TrackBarControl _trackHeight;
        private Panel _pnlRender;
        private DevExpress.XtraEditors.PanelControl panel2;
        private DevExpress.XtraBars.StandaloneBarDockControl standaloneBarDockControl1;
        private DevExpress.XtraBars.Bar _barMultiscreen;
        private DevExpress.XtraBars.BarButtonItem _barBtnEnable;
        private DevExpress.XtraBars.BarButtonItem _barBtnMaintainNorth;
        private DevExpress.XtraBars.BarButtonItem _barBtnSynchronize;
        private DevExpress.XtraBars.BarStaticItem barStaticItem1;
        private DevExpress.XtraBars.BarEditItem _barTextHeight;
        private RepositoryItemTextEdit repositoryItemTextEdit2;
        private DevExpress.XtraBars.BarEditItem barEditItem1;
        private RepositoryItemTextEdit repositoryItemTextEdit1;
        private DevExpress.XtraBars.Bar _barDisplay;
        private DevExpress.XtraBars.BarButtonItem _barBtnIncreasePointSize;
        private DevExpress.XtraBars.BarButtonItem _barBtnDecreasePointSize;
        private DevExpress.XtraBars.BarButtonItem _barBtnCloudVisible;

        /// <summary>
        /// Settings are keyed by this type's full name, and the status item starts in the locked
        /// state until InitializeUi finds a loaded model.
        /// </summary>
        public MultiScreenForm()
        {
            InitializeComponent();
            NET.AlvoZoNET.SettingsChanged += OnSettingsChanged;
            _settings = new MultiScreenSettings(GetType().FullName);
            _barItemMultiScreen = new DevExpress.XtraBars.BarStaticItem();
            _barItemMultiScreen.Glyph = Resources.imgLock16;
            _barItemMultiScreen.Hint = Resources.strFeatureLocked;
            _barItemMultiScreen.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            _barItemMultiScreen.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this._barStatus.ItemLinks.Add(this._barItemMultiScreen);
        }

        /// <summary>
        /// Runs on the UI thread through UpdateScreenState, so control properties and
        /// _pnlRender.Handle can be read directly.
        /// </summary>
        private void UpdateScreenStateAsync()
        {
            if (Disposing)
            {
                return;
            }
            try
            {
                MultiScreenSettings settings = (MultiScreenSettings) _settings;
                // The view counts as enabled only when the setting is on and the dock panel
                // hosting this tool is visible.
                bool enableView = settings.Activated && DockPanel.Visibility == DevExpress.XtraBars.Docking.DockVisibility.Visible;
                // With no model, a request to enable the view does nothing, but a request to
                // disable still proceeds to switch the camera off.
                if (NET.AlvoZoNET.IsModelLoaded() == 0 && enableView)
                {
                    return;
                }
                if (enableView)
                {
                    _pnlRender.BackgroundImage = null;
                }
                else
                {
                    _pnlRender.BackgroundImage = Resources.imgForbidden48;
                }
                // A return above zero is treated as success; only then are north alignment, sync
                // and height applied, and flag 42 is set again to its current value.
                if (NET.AlvoZoNET.SetCameraEnabled(1, _pnlRender.Handle, enableView ? 1 : 0) > 0)
                {
                    NET.AlvoZoNET.SetCameraMaintainNorthAlignment(1, settings.MaintainNorthAlignment ? 1 : 0);
                    NET.AlvoZoNET.SetCameraSynchronized(1, settings.SyncToPrimaryView ? 1 : 0);
                    NET.AlvoZoNET.SetVisible(42, NET.AlvoZoNET.IsVisible(42));
                    // Scales height to slider units, e.g. Z 2.35 gives 235; values outside the
                    // slider range are skipped so Value is never set out of bounds.
                    float height = Convert.ToSingle(NET.AlvoZoNET.GetCameraPositionZ(1)) * 100;
                    if (height >= _trackHeight.Properties.Minimum && height <= _trackHeight.Properties.Maximum)
                    {
                        _trackHeight.Value = Convert.ToInt32(height);
                    }
                    _trackHeight.Enabled = enableView;
                }
            }
            catch (Exception)
            {
                if (Debugger.IsAttached)
                {
                    Debugger.Break();
                }
            }
        }

        /// <summary>
        /// BeginInvoke posts the update to the message loop, so it runs after the current click
        /// handler returns.
        /// </summary>
        private void UpdateScreenState()
        {
            BeginInvoke((MethodInvoker)UpdateScreenStateAsync);
        }

        /// <summary>
        /// Called by the native layer for every view; only view 1 matters here.
        /// </summary>
        private void OnCameraModified(int iView, double dX, double dY, double dZ, float fAngle)
        {
            if (iView != 1)
            {
                return;
            }
            if (InvokeRequired)
            {
                // Re-posts the same arguments onto the UI thread, then the posted call passes the
                // InvokeRequired check.
                BeginInvoke((MethodInvoker)delegate { OnCameraModified(iView, dX, dY, dZ, fAngle); });
                return;
            }
            if (!((MultiScreenSettings) _settings).Activated)
            {
                return;
            }
            // Setting _trackHeight.Value raises ValueChanged, so OnHeightTrackScroll writes the
            // height back, e.g. Z 1.234 becomes 123 and is sent back as 1.23 with X and Y
            // unchanged.
            float height = Convert.ToSingle(dZ);
            _barTextHeight.EditValue = height;
            _trackHeight.Value = Convert.ToInt32(height * 100);
        }

        private void OnSettingsChanged()
        {
            // BeginInvoke needs a window handle, so notifications before the handle exists are
            // dropped.
            if (!IsHandleCreated)
            {
                return;
            }
            if (InvokeRequired)
            {
                BeginInvoke((MethodInvoker)OnSettingsChanged);
                return;
            }
            try
            {
                // Keeps the cloud button in step with flag 29, which other code can change.
                _barBtnCloudVisible.Down
                    = NET.AlvoZoNET.IsVisible(29) > 0;
            }
            catch (Exception exception)
            {
                ILog log = LogManager.GetLogger(GetType());
                log.Error(exception.Message, exception);
                TemplateMessageBox.ShowDialog(this, Resources.strError, exception, true);
            }
        }

        protected override void InitializeUi()
        {
            try
            {
                // Acts only when a model is loaded; otherwise the controls keep whatever state
                // ResetUi left.
                if (NET.AlvoZoNET.IsModelLoaded() == 1)
                {
                    _pnlContent.Enabled = Enabled = true;
                    NET.AlvoZoNET.SetFactor(47, 4);
                    // Removing before adding keeps one subscription even if InitializeUi runs
                    // several times.
                    NET.AlvoZoNET.CameraModified -= OnCameraModified;
                    NET.AlvoZoNET.CameraModified += OnCameraModified;
                    UpdateScreenState();
                    MultiScreenSettings settings = (MultiScreenSettings) _settings;
                    _barBtnEnable.Down = settings.Activated;
                    _barBtnMaintainNorth.Down = settings.MaintainNorthAlignment;
                    _barBtnSynchronize.Down = settings.SyncToPrimaryView;
                    _barBtnCloudVisible.Down
                        = NET.AlvoZoNET.IsVisible(29) > 0;
                    _barItemMultiScreen.Glyph = Resources.imgLockOpen16;
                    _barItemMultiScreen.Hint = Resources.strFeatureUnlocked;
                }
            }
            catch (Exception exception)
            {
                ILog log = LogManager.GetLogger(GetType());
                log.Error(exception.Message, exception);
                TemplateMessageBox.ShowDialog(this, Resources.strError, exception, true);
            }
        }

        /// <summary>
        /// If the license check fails, camera 1 is turned off and Activated cleared, so
        /// UpdateScreenStateAsync keeps the view disabled.
        /// </summary>
        protected override void OnModelLoaded()
        {
            try
            {
                // check if model can be activated (for free version)
                if (!Program.LicenseClient.CheckLicenseStatus(false))
                {
                    if (NET.AlvoZoNET.IsCameraEnabled(1) > 0)
                    {
                        NET.AlvoZoNET.SetCameraEnabled(1, _pnlRender.Handle, 0);
                    }
                    ((MultiScreenSettings) _settings).Activated = false;
                }
                // set new height of slider
                int minHeight = Convert.ToInt32(NET.AlvoZoNET.GetModelMinHeight() * 100);
                // Slider range follows the model's height range times 100, e.g. heights 0.5 to
                // 12.0 give 50 to 1200.
                int maxHeight = Convert.ToInt32(NET.AlvoZoNET.GetModelMaxHeight() * 100);
                _trackHeight.Properties.Minimum = minHeight;
                _trackHeight.Properties.Maximum = maxHeight;
            }
            catch (Exception)
            {
                if (Debugger.IsAttached)
                {
                    Debugger.Break();
                }
            }
            finally
            {
                // Runs the base handler even when the license or height calls throw.
                base.OnModelLoaded();
            }
        }

        /// <summary>
        /// Turns camera 1 off and repaints the panel; any error is logged and shown.
        /// </summary>
        protected override void ResetUi()
        {
            try
            {
                NET.AlvoZoNET.SetCameraEnabled(1, _pnlRender.Handle, 0);
                _pnlRender.Invalidate();
            }
            catch (Exception exception)
            {
                ILog log = LogManager.GetLogger(GetType());
                log.Error(exception.Message, exception);
                TemplateMessageBox.ShowDialog(this, Resources.strError, exception, true);
            }
            finally
            {
                // Always relocks the status item and disables the content whether or not the
                // camera call failed.
                _barItemMultiScreen.Glyph = Resources.imgLock16;
                _barItemMultiScreen.Hint = Resources.strFeatureLocked;
                _pnlContent.Enabled = Enabled = false;
            }
        }

        public override void SaveContext(string strDirectory, bool bAutoSave)
        {
            base.SaveContext(strDirectory, bAutoSave);
            try
            {
            }
            finally
            {
                // Only a manual save clears Dirty; an autosave leaves unsaved changes flagged.
                if (!bAutoSave)
                {
                    Dirty = false;
                }
            }
        }

        /// <summary>
        /// If camera 1 is off, the check button's toggle is undone and the setting stays as it was.
        /// </summary>
        private void OnMaintainNorthAlignmentBtnClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (NET.AlvoZoNET.IsCameraEnabled(1) == 0)
            {
                _barBtnMaintainNorth.Down = !_barBtnMaintainNorth.Down;
                return;
            }
            ((MultiScreenSettings) _settings).MaintainNorthAlignment = _barBtnMaintainNorth.Down;
            Dirty = true;
            UpdateScreenState();
        }

        private void OnSyncBtnClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (NET.AlvoZoNET.IsCameraEnabled(1) == 0)
            {
                _barBtnSynchronize.Down = !_barBtnSynchronize.Down;
                return;
            }
            ((MultiScreenSettings) _settings).SyncToPrimaryView = _barBtnSynchronize.Down;
            Dirty = true;
            UpdateScreenState();
        }

        private void OnActivateBtnClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // check if model can be activated (for free version)
            if (!Program.LicenseClient.CheckLicenseStatus(true))
            {
                // A failed license check forces the button up and leaves Activated unchanged.
                _barBtnEnable.Down = false;
                return;
            }
            ((MultiScreenSettings) _settings).Activated = _barBtnEnable.Down;
            Dirty = true;
            UpdateScreenState();
            // Repaints so the forbidden background image appears or disappears at once.
            _pnlRender.Invalidate();
        }

        private void OnHeightTrackScroll(object sender, EventArgs e)
        {
            try
            {
                // Turns slider units back into a height, e.g. 150 gives 1.5, and moves camera 1
                // vertically only.
                float height = _trackHeight.Value/100.0f;
                NET.AlvoZoNET.SetCameraPosition(1, NET.AlvoZoNET.GetCameraPositionX(1),
                    NET.AlvoZoNET.GetCameraPositionY(1), height);
            }
            catch (Exception)
            {
                if (Debugger.IsAttached)
                {
                    Debugger.Break();
                }
            }
        }

        private void OnIncreasePointSizeBtnClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                int size = Convert.ToInt32(NET.AlvoZoNET.GetFactor(28));
                // Steps up by 1 while the new size stays below the maximum, e.g. with maximum 10,
                // size 8 goes to 9 but 9 stays 9.
                if (size + 1 < NET.AlvoZoNET.GetMaxPointSize())
                {
                    NET.AlvoZoNET.SetFactor(28, size + 1);
                }
            }
            catch (Exception exception)
            {
                ILog log = LogManager.GetLogger(GetType());
                log.Error(exception.Message, exception);
                TemplateMessageBox.ShowDialog(this, Resources.strError, exception, true);
            }
        }

        private void OnDecreasePointSizeBtnClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                int size = Convert.ToInt32(NET.AlvoZoNET.GetFactor(28));
                // Never goes below 1: size 2 goes to 1, size 1 stays 1.
                if (size - 1 > 0)
                {
                    NET.AlvoZoNET.SetFactor(28, size - 1);
                }
            }
            catch (Exception exception)
            {
                ILog log = LogManager.GetLogger(GetType());
                log.Error(exception.Message, exception);
                TemplateMessageBox.ShowDialog(this, Resources.strError, exception, true);
            }
        }

        private void OnShowCloudBtnClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                // Flips flag 29 between 0 and 1, then refreshes the button through
                // OnSettingsChanged.
                NET.AlvoZoNET.SetVisible(29,
                    NET.AlvoZoNET.IsVisible(29) != 0 ? 0 : 1);
                OnSettingsChanged();
            }
            catch (Exception exception)
            {
                ILog log = LogManager.GetLogger(GetType());
                log.Error(exception.Message, exception);
                TemplateMessageBox.ShowDialog(this, Resources.strError, exception, true);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Detaches from CameraModified so the native layer stops calling into this
                // disposed control.
                NET.AlvoZoNET.CameraModified -= OnCameraModified;
            }
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds two standalone bars in one dock control: the multi-screen bar with enable, north,
        /// sync and height text, and the display bar with cloud and point-size buttons. The slider
        /// maximum of 100 holds until OnModelLoaded replaces the range.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof (MultiScreenForm));
            this.panel2 = new DevExpress.XtraEditors.PanelControl();
            this._pnlRender = new System.Windows.Forms.Panel();
            this._trackHeight = new DevExpress.XtraEditors.TrackBarControl();
            this.standaloneBarDockControl1 = new DevExpress.XtraBars.StandaloneBarDockControl();
            this._barMultiscreen = new DevExpress.XtraBars.Bar();
            this._barBtnEnable = new DevExpress.XtraBars.BarButtonItem();
            this._barBtnMaintainNorth = new DevExpress.XtraBars.BarButtonItem();
            this._barBtnSynchronize = new DevExpress.XtraBars.BarButtonItem();
            this.barStaticItem1 = new DevExpress.XtraBars.BarStaticItem();
            this._barTextHeight = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemTextEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.barEditItem1 = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this._barBtnIncreasePointSize = new DevExpress.XtraBars.BarButtonItem();
            this._barBtnDecreasePointSize = new DevExpress.XtraBars.BarButtonItem();
            this._barDisplay = new DevExpress.XtraBars.Bar();
            this._barBtnCloudVisible = new DevExpress.XtraBars.BarButtonItem();
            this._pnlContent.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize) (this._mgrBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize) (this.panel2)).BeginInit();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize) (this._trackHeight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize) (this._trackHeight.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize) (this.repositoryItemTextEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize) (this.repositoryItemTextEdit1)).BeginInit();
            this.SuspendLayout();
            // 
            // _pnlContent
            // 
            resources.ApplyResources(this._hlpProvider, "_hlpProvider");
            this._pnlContent.Controls.Add(this.panel2);
            this._pnlContent.Controls.Add(this.standaloneBarDockControl1);
            resources.ApplyResources(this._pnlContent, "_pnlContent");
            // 
            // _barStatus
            // 
            this._barStatus.OptionsBar.AllowQuickCustomization = false;
            this._barStatus.OptionsBar.DisableClose = true;
            this._barStatus.OptionsBar.DisableCustomization = true;
            this._barStatus.OptionsBar.DrawDragBorder = false;
            this._barStatus.OptionsBar.UseWholeRow = true;
            // 
            // _mgrBar
            // 
            this._mgrBar.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this._barMultiscreen,
            this._barDisplay});
            this._mgrBar.Categories.AddRange(new DevExpress.XtraBars.BarManagerCategory[] {
            ((DevExpress.XtraBars.BarManagerCategory)(resources.GetObject("_mgrBar.Categories")))});
            this._mgrBar.DockControls.Add(this.standaloneBarDockControl1);
            this._mgrBar.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this._barBtnEnable,
            this._barBtnMaintainNorth,
            this._barBtnSynchronize,
            this.barStaticItem1,
            this.barEditItem1,
            this._barTextHeight,
            this._barBtnIncreasePointSize,
            this._barBtnDecreasePointSize,
            this._barBtnCloudVisible});
            this._mgrBar.MaxItemId = 12;
            this._mgrBar.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemTextEdit1,
            this.repositoryItemTextEdit2});
            // 
            // panel2
            // 
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panel2.Controls.Add(this._pnlRender);
            this.panel2.Controls.Add(this._trackHeight);
            this.panel2.Name = "panel2";
            this._hlpProvider.SetShowHelp(this.panel2, ((bool)(resources.GetObject("panel2.ShowHelp"))));
            // 
            // _pnlRender
            // 
            resources.ApplyResources(this._pnlRender, "_pnlRender");
            this._pnlRender.BackColor = System.Drawing.Color.White;
            this._pnlRender.Name = "_pnlRender";
            this._hlpProvider.SetShowHelp(this._pnlRender, ((bool)(resources.GetObject("_pnlRender.ShowHelp"))));
            // 
            // _trackHeight
            // 
            resources.ApplyResources(this._trackHeight, "_trackHeight");
            this._trackHeight.Name = "_trackHeight";
            this._trackHeight.Properties.Maximum = 100;
            this._trackHeight.Properties.Orientation = ((System.Windows.Forms.Orientation)(resources.GetObject("_trackHeight.Properties.Orientation")));
            this._trackHeight.Properties.TickFrequency = 20;
            this._trackHeight.Properties.TickStyle = System.Windows.Forms.TickStyle.Both;
            this._trackHeight.Properties.ValueChanged += new System.EventHandler(this.OnHeightTrackScroll);
            this._hlpProvider.SetShowHelp(this._trackHeight, ((bool)(resources.GetObject("_trackHeight.ShowHelp"))));
            // 
            // standaloneBarDockControl1
            // 
            resources.ApplyResources(this.standaloneBarDockControl1, "standaloneBarDockControl1");
            this.standaloneBarDockControl1.CausesValidation = false;
            this.standaloneBarDockControl1.Name = "standaloneBarDockControl1";
            this._hlpProvider.SetShowHelp(this.standaloneBarDockControl1, ((bool)(resources.GetObject("standaloneBarDockControl1.ShowHelp"))));
            // 
            // _barMultiscreen
            // 
            this._barMultiscreen.BarName = "Multi-Screen Bar";
            this._barMultiscreen.DockCol = 0;
            this._barMultiscreen.DockRow = 0;
            this._barMultiscreen.DockStyle = DevExpress.XtraBars.BarDockStyle.Standalone;
            this._barMultiscreen.FloatLocation = new System.Drawing.Point(321, 194);
            this._barMultiscreen.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnEnable, true),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnMaintainNorth, true),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnSynchronize),
            new DevExpress.XtraBars.LinkPersistInfo(this.barStaticItem1, true),
            new DevExpress.XtraBars.LinkPersistInfo(this._barTextHeight)});
            this._barMultiscreen.OptionsBar.AllowQuickCustomization = false;
            this._barMultiscreen.OptionsBar.DisableClose = true;
            this._barMultiscreen.OptionsBar.DisableCustomization = true;
            this._barMultiscreen.OptionsBar.DrawBorder = false;
            this._barMultiscreen.OptionsBar.DrawDragBorder = false;
            this._barMultiscreen.OptionsBar.UseWholeRow = true;
            this._barMultiscreen.StandaloneBarDockControl = this.standaloneBarDockControl1;
            resources.ApplyResources(this._barMultiscreen, "_barMultiscreen");
            // 
            // _barBtnEnable
            // 
            this._barBtnEnable.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            resources.ApplyResources(this._barBtnEnable, "_barBtnEnable");
            this._barBtnEnable.Glyph = ((System.Drawing.Image)(resources.GetObject("_barBtnEnable.Glyph")));
            this._barBtnEnable.Id = 1;
            this._barBtnEnable.Name = "_barBtnEnable";
            this._barBtnEnable.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnActivateBtnClick);
            // 
            // _barBtnMaintainNorth
            // 
            this._barBtnMaintainNorth.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            resources.ApplyResources(this._barBtnMaintainNorth, "_barBtnMaintainNorth");
            this._barBtnMaintainNorth.Glyph = ((System.Drawing.Image)(resources.GetObject("_barBtnMaintainNorth.Glyph")));
            this._barBtnMaintainNorth.Id = 2;
            this._barBtnMaintainNorth.Name = "_barBtnMaintainNorth";
            this._barBtnMaintainNorth.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnMaintainNorthAlignmentBtnClick);
            // 
            // _barBtnSynchronize
            // 
            this._barBtnSynchronize.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            resources.ApplyResources(this._barBtnSynchronize, "_barBtnSynchronize");
            this._barBtnSynchronize.Glyph = ((System.Drawing.Image)(resources.GetObject("_barBtnSynchronize.Glyph")));
            this._barBtnSynchronize.Id = 3;
            this._barBtnSynchronize.Name = "_barBtnSynchronize";
            this._barBtnSynchronize.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnSyncBtnClick);
            // 
            // barStaticItem1
            // 
            this.barStaticItem1.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            resources.ApplyResources(this.barStaticItem1, "barStaticItem1");
            this.barStaticItem1.Id = 4;
            this.barStaticItem1.ItemAppearance.Disabled.Font = ((System.Drawing.Font)(resources.GetObject("barStaticItem1.ItemAppearance.Disabled.Font")));
            this.barStaticItem1.ItemAppearance.Disabled.Options.UseFont = true;
            this.barStaticItem1.ItemAppearance.Hovered.Font = ((System.Drawing.Font)(resources.GetObject("barStaticItem1.ItemAppearance.Hovered.Font")));
            this.barStaticItem1.ItemAppearance.Hovered.Options.UseFont = true;
            this.barStaticItem1.ItemAppearance.Normal.Font = ((System.Drawing.Font)(resources.GetObject("barStaticItem1.ItemAppearance.Normal.Font")));
            this.barStaticItem1.ItemAppearance.Normal.Options.UseFont = true;
            this.barStaticItem1.ItemAppearance.Pressed.Font = ((System.Drawing.Font)(resources.GetObject("barStaticItem1.ItemAppearance.Pressed.Font")));
            this.barStaticItem1.ItemAppearance.Pressed.Options.UseFont = true;
            this.barStaticItem1.Name = "barStaticItem1";
            this.barStaticItem1.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // _barTextHeight
            // 
            this._barTextHeight.Edit = this.repositoryItemTextEdit2;
            this._barTextHeight.Id = 6;
            this._barTextHeight.Name = "_barTextHeight";
            resources.ApplyResources(this._barTextHeight, "_barTextHeight");
            // 
            // repositoryItemTextEdit2
            // 
            resources.ApplyResources(this.repositoryItemTextEdit2, "repositoryItemTextEdit2");
            this.repositoryItemTextEdit2.Mask.EditMask = resources.GetString("repositoryItemTextEdit2.Mask.EditMask");
            this.repositoryItemTextEdit2.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("repositoryItemTextEdit2.Mask.MaskType")));
            this.repositoryItemTextEdit2.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("repositoryItemTextEdit2.Mask.UseMaskAsDisplayFormat")));
            this.repositoryItemTextEdit2.Name = "repositoryItemTextEdit2";
            this.repositoryItemTextEdit2.ReadOnly = true;
            // 
            // barEditItem1
            // 
            resources.ApplyResources(this.barEditItem1, "barEditItem1");
            this.barEditItem1.Edit = this.repositoryItemTextEdit1;
            this.barEditItem1.Id = 5;
            this.barEditItem1.Name = "barEditItem1";
            // 
            // repositoryItemTextEdit1
            // 
            resources.ApplyResources(this.repositoryItemTextEdit1, "repositoryItemTextEdit1");
            this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
            // 
            // _barBtnIncreasePointSize
            // 
            resources.ApplyResources(this._barBtnIncreasePointSize, "_barBtnIncreasePointSize");
            this._barBtnIncreasePointSize.CategoryGuid = new System.Guid("52e4af1b-d140-4440-95fc-9994c7670973");
            this._barBtnIncreasePointSize.Glyph = global::AlvoZo.Properties.Resources.imgNavigatePlus16;
            this._barBtnIncreasePointSize.Id = 7;
            this._barBtnIncreasePointSize.Name = "_barBtnIncreasePointSize";
            this._barBtnIncreasePointSize.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnIncreasePointSizeBtnClick);
            // 
            // _barBtnDecreasePointSize
            // 
            resources.ApplyResources(this._barBtnDecreasePointSize, "_barBtnDecreasePointSize");
            this._barBtnDecreasePointSize.CategoryGuid = new System.Guid("52e4af1b-d140-4440-95fc-9994c7670973");
            this._barBtnDecreasePointSize.Glyph = global::AlvoZo.Properties.Resources.imgNavigateMinus16;
            this._barBtnDecreasePointSize.Id = 8;
            this._barBtnDecreasePointSize.Name = "_barBtnDecreasePointSize";
            this._barBtnDecreasePointSize.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnDecreasePointSizeBtnClick);
            // 
            // _barDisplay
            // 
            this._barDisplay.BarName = "Display";
            this._barDisplay.DockCol = 0;
            this._barDisplay.DockRow = 1;
            this._barDisplay.DockStyle = DevExpress.XtraBars.BarDockStyle.Standalone;
            this._barDisplay.FloatLocation = new System.Drawing.Point(353, 240);
            this._barDisplay.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnCloudVisible),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnIncreasePointSize, true),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnDecreasePointSize)});
            this._barDisplay.OptionsBar.AllowQuickCustomization = false;
            this._barDisplay.OptionsBar.DisableClose = true;
            this._barDisplay.OptionsBar.DisableCustomization = true;
            this._barDisplay.OptionsBar.DrawBorder = false;
            this._barDisplay.OptionsBar.DrawDragBorder = false;
            this._barDisplay.OptionsBar.UseWholeRow = true;
            this._barDisplay.StandaloneBarDockControl = this.standaloneBarDockControl1;
            resources.ApplyResources(this._barDisplay, "_barDisplay");
            // 
            // _barBtnCloudVisible
            // 
            this._barBtnCloudVisible.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            resources.ApplyResources(this._barBtnCloudVisible, "_barBtnCloudVisible");
            this._barBtnCloudVisible.CategoryGuid = new System.Guid("52e4af1b-d140-4440-95fc-9994c7670973");
            this._barBtnCloudVisible.Glyph = global::AlvoZo.Properties.Resources.imgPoints16;
            this._barBtnCloudVisible.Id = 11;
            this._barBtnCloudVisible.Name = "_barBtnCloudVisible";
            this._barBtnCloudVisible.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnShowCloudBtnClick);
            // 
            // MultiScreenForm
            // 
            this.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("MultiScreenForm.Appearance.Font")));
            this.Appearance.Options.UseFont = true;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this._hlpProvider.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("MultiScreenForm.HelpNavigator"))));
            this.LargeIcon = ((System.Drawing.Image)(resources.GetObject("MultiScreenForm.LargeIcon")));
            this.Name = "MultiScreenForm";
            this._hlpProvider.SetShowHelp(this, ((bool)(resources.GetObject("MultiScreenForm.ShowHelp"))));
            this.SmallIcon = ((System.Drawing.Image)(resources.GetObject("MultiScreenForm.SmallIcon")));
            this._pnlContent.ResumeLayout(false);
            this._pnlContent.PerformLayout();
            ((System.ComponentModel.ISupportInitialize) (this._mgrBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize) (this.panel2)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize) (this._trackHeight.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize) (this._trackHeight)).EndInit();
            ((System.ComponentModel.ISupportInitialize) (this.repositoryItemTextEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize) (this.repositoryItemTextEdit1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
