/*
 * Shows conversion tasks in a DevExpress grid that is bound to a shared list of wrappers, one per
 * conversion. A new task comes from a wizard dialog, is added to the list and started at once. A
 * three-second timer then refreshes the grid so that status changes made by running conversions
 * show up. The list also serves as the lock object, so adding, aborting and refreshing do not
 * overlap. The abort button in each row is drawn enabled only for active tasks, and closing the
 * form is refused while any started task is not yet ready.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.Utils.Drawing;
using DevExpress.XtraBars;
using log4net;
using Shared.LicenseClient.Client;
using Shared.UI.Forms;
using AlvoZo.PANOProcess.Properties;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraEditors.Controls;
using Shared.Core;
using System.Threading;

namespace AlvoZo.PANOProcess.UI.User
{
    /// <summary>
    /// Main form listing the conversion tasks.
    /// </summary>
    public class PANOProcessUserForm : TemplateDialogForm
    {
        #region Class ConversionWrapper

        /// <summary>
        /// Turns a Conversion into the read-only properties the grid columns bind to by FieldName
        /// ("Status", "Description", "Input", "Output"). Each getter reads the live Conversion, so
        /// a grid refresh always shows its current values. The parameterless constructor leaves
        /// Conversion null, and then every getter would throw NullReferenceException.
        /// </summary>
        public class ConversionWrapper
        {
            /// <summary>
            /// Property Conversion
            /// </summary>
            public Conversion Conversion { get; private set; }

            /// <summary>
            /// Property Status.
            /// </summary>
            public ITask.EStatus Status
            {
                get { return Conversion.Status; }
            }

            /// <summary>
            /// Property Description.
            /// </summary>
            public String Description
            {
                get { return Conversion.Description; }
            }

            /// <summary>
            /// Property Input.
            /// </summary>
            public String Input
            {
                get { return Conversion.Input; }
            }

            /// <summary>
            /// Property Output.
            /// </summary>
            public String Output
            {
                get { return Conversion.Output; }
            }

            /// <summary>
            /// Constructor.
            /// </summary>
            public ConversionWrapper() {}

            /// <summary>
            /// Constructor.
            /// </summary>
            public ConversionWrapper(Conversion task)
            {
                Conversion = task;
            }
        }

        #endregion

        #region Class Methods

        public PANOProcessUserForm()
        {
            // The list is created before InitializeComponent and is readonly, because it is both
            // the grid data source and the monitor that every list access locks on.
            _listTasks = new List<ConversionWrapper>();
            InitializeComponent();
        }

        #endregion

        #region Class Support Methods

        private void UpdateTasksGrid()
        {
            // Waits at most 2500 ms for the lock. If an abort or new-task handler holds it longer,
            // this refresh is skipped and the next timer tick tries again.
            if(Monitor.TryEnter(_listTasks, 2500))
            {
                try
                {
                    // Wrapping the refresh in BeginUpdate/EndUpdate lets the grid repaint once for
                    // the whole reload instead of once per change.
                    _gridTasks.BeginUpdate();
                 
                    _gridTasks.RefreshDataSource();

                    _gridTasks.EndUpdate();
                }
                finally
                {
                    // Releasing in finally keeps the list from staying locked if the refresh
                    // throws.
                    Monitor.Exit(_listTasks);
                }
            }
        }

        #endregion

        #region Private Event Handlers

        private void OnFormLoad(object sender, EventArgs e)
        {
            try
            {
                // A List<T> raises no change notifications, so the grid only sees added tasks and
                // new status values through RefreshDataSource calls.
                _gridTasks.DataSource = _listTasks;

                _timerUpdate = new System.Windows.Forms.Timer();
                // A Windows Forms timer raises Tick on the UI thread, every 3000 ms here, so the
                // refresh never runs at the same time as the event handlers.
                _timerUpdate.Interval = 3000;
                _timerUpdate.Tick += OnUpdateTimerTick;
                _timerUpdate.Start();

                // The evaluation check comes first. CheckLicenseStatus(false) is asked only when
                // not evaluating. Either case only shows a warning; the form still loads.
                if(Program.LicenseClient.IsEvaluating())
                    TemplateMessageBox.ShowDialog(this, Resources.strWarning, Resources.strEvaluationRestrictionInfo, SystemIcons.Warning, MessageBoxButtons.OK);
                else if(!Program.LicenseClient.CheckLicenseStatus(false))
                    TemplateMessageBox.ShowDialog(this, Resources.strWarning, Resources.strUnlicensedRestrictionInfo, SystemIcons.Warning, MessageBoxButtons.OK);
            }
            catch(Exception ex)
            {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex);
            }
        }

        private void OnFormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                bool bCancel = false;
                
                // A task blocks closing when it has started but is not yet ready. The warning sits
                // inside the loop, so two such tasks produce two message boxes.
                foreach(ConversionWrapper wrapper in _listTasks)
                {
                    if(wrapper.Conversion.HasStarted && !wrapper.Conversion.IsReady)
                    {
                        bCancel = true;
                        
                        TemplateMessageBox.ShowDialog(this, Resources.strWarning, Resources.strNoExitProcessStillActive, SystemIcons.Warning, MessageBoxButtons.OK);
                    }
                }

                e.Cancel = bCancel;

                // The timer is stopped and detached only when the close goes ahead; a refused
                // close keeps the grid refreshing.
                if(!e.Cancel && _timerUpdate != null)
                {
                    _timerUpdate.Stop();
                    _timerUpdate.Tick -= OnUpdateTimerTick;
                    _timerUpdate = null;
                }
            }
            catch(Exception ex)
            {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex);
            }
        }

        private void OnHelpAboutBtnClick(object sender, ItemClickEventArgs e)
        {
            Assembly currentAssembly = Assembly.GetExecutingAssembly();

            string product = CoreTools.GetAssemblyProduct(currentAssembly);
            string version = CoreTools.GetAssemblyVersion(currentAssembly);
            string copyright = CoreTools.GetAssemblyCopyright(currentAssembly);
            string company = CoreTools.GetAssemblyCompany(currentAssembly);
            string description = CoreTools.GetAssemblyDescription(currentAssembly);
            // GetExecutingAssembly is called again here, but it returns the same assembly as
            // currentAssembly.
            short revision = CoreTools.GetAssemblyRevision(Assembly.GetExecutingAssembly());

            new AboutForm(product, version, copyright, company, description, revision).ShowDialog(this);
        }

        private void OnFileExitBtnClick(object sender, ItemClickEventArgs e)
        {
            bool bCancel = false;

            // The same running-task test as OnFormClosing, but it shows at most one warning. When
            // it passes, Close() raises FormClosing, which runs the test again.
            foreach(ConversionWrapper wrapper in _listTasks)
            {
                if(wrapper.Conversion.HasStarted && !wrapper.Conversion.IsReady)
                    bCancel = true;
            }

            if(bCancel)
                TemplateMessageBox.ShowDialog(this, Resources.strWarning, Resources.strNoExitProcessStillActive, SystemIcons.Warning, MessageBoxButtons.OK);
            else
                Close();
        }

        private void OnTasksGridCustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            try
            {
                // Only the abort column is custom drawn. Its cells use repositoryItemButtonEdit1,
                // so the cell view info can be cast to ButtonEditViewInfo.
                if(e.Column == _colAbort)
                {
                    ButtonEditViewInfo info = (ButtonEditViewInfo)((GridCellInfo)e.Cell).ViewInfo;

                    ConversionWrapper wrapper = (ConversionWrapper)_gvTasks.GetRow(e.RowHandle);

                    // This only changes how the button is drawn on each paint. Pending,
                    // Processing, Initializing and Waiting draw it enabled; Completed, Aborted,
                    // Failed and any other value draw it disabled.
                    switch(wrapper.Status)
                    {
                        case ITask.EStatus.Pending:
                        case ITask.EStatus.Processing:
                        case ITask.EStatus.Initializing:
                        case ITask.EStatus.Waiting:
                            info.RightButtons[0].State = ObjectState.Normal;
                            break;

                        case ITask.EStatus.Completed:
                        case ITask.EStatus.Aborted:
                        case ITask.EStatus.Failed:
                        default:
                            info.RightButtons[0].State = ObjectState.Disabled;
                            break;
                    }
                }
            }
            catch(Exception ex)
            {
                // Paint errors are only logged, because a dialog here could come up again on every
                // repaint.
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
            }
        }

        private void OnUpdateTimerTick(object sender, EventArgs e)
        {
            try
            {
                UpdateTasksGrid();
            }
            catch(Exception ex)
            {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
 
                // After logging, the exception is rethrown, so it leaves the Tick handler.
                throw;
            }
        }

        private void OnAbortItemClick(object sender, EventArgs e)
        {
            try
            {
                // A negative handle means no data row is focused, so there is nothing to abort.
                if(_gvTasks.FocusedRowHandle < 0)
                    return;

                if(TemplateMessageBox.ShowDialog(
                    this,
                    Resources.strAbortTitle,
                    Resources.strAbortQuestion,
                    SystemIcons.Question,
                    MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    // Holding the lock while the row is read and aborted makes the timer refresh
                    // wait or skip instead of reloading the grid in between.
                    lock(_listTasks)
                    {
                        ConversionWrapper wrapper = (ConversionWrapper)_gvTasks.GetRow(_gvTasks.FocusedRowHandle);

                        // Abort errors get their own log entry and dialog inside the lock. The
                        // outer catch covers the confirmation dialog and row lookup.
                        try
                        {
                            wrapper.Conversion.Abort();
                        }
                        catch(Exception ex)
                        {
                            LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                            TemplateMessageBox.ShowDialog(this, Resources.strError, ex);
                        }
                    }
                }
            }
            catch(Exception ex)
            {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex);
            }
        }

        private void OnNewTaskBarBtnClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                NewTaskWizardForm frmWizard = new NewTaskWizardForm();

                // Only an OK result from the wizard adds a task. Its Conversion is then both
                // listed and started.
                if(frmWizard.ShowDialog(this) == DialogResult.OK)
                {
                    lock(_listTasks)
                    {
                        // The wrapper is added and Work() is called under one lock, so a refresh
                        // cannot see the list half updated.
                        _listTasks.Add(new ConversionWrapper(frmWizard.Conversion));

                        frmWizard.Conversion.Work();
                    }

                    // This refresh runs after the lock is released and shows the new row at once,
                    // without waiting up to three seconds for the timer.
                    UpdateTasksGrid();
                }
            }
            catch(Exception exception)
            {
                LogManager.GetLogger(GetType()).Error(exception.Message, exception);
                TemplateMessageBox.ShowDialog(this, Resources.strError, exception);
            }
        }

        #endregion

        #region Designer Methods

        protected override void Dispose(bool disposing)
        {
            if(disposing && (components != null))
            {
                // The components container owns the bar manager, so disposing it also disposes the
                // bars and their items.
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a menu bar (row 0) and a tasks bar (row 1), both standalone, and a read-only grid
        /// with five columns. It wires the bar item clicks, CustomDrawCell, the abort button's
        /// Click, FormClosing and Load to the handlers above. _lblTitle, _lblDescription and
        /// _hlpProvider are not declared in this class, so they come from TemplateDialogForm.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PANOProcessUserForm));
            this.standaloneBarDockControl1 = new DevExpress.XtraBars.StandaloneBarDockControl();
            this._mgrBar = new DevExpress.XtraBars.BarManager(this.components);
            this._barTasks = new DevExpress.XtraBars.Bar();
            this._barBtnNewTask = new DevExpress.XtraBars.BarButtonItem();
            this._barMenu = new DevExpress.XtraBars.Bar();
            this._menuFile = new DevExpress.XtraBars.BarSubItem();
            this._barBtnFileExit = new DevExpress.XtraBars.BarButtonItem();
            this._menuHelp = new DevExpress.XtraBars.BarSubItem();
            this._barBtnHelpAbout = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this._gridTasks = new DevExpress.XtraGrid.GridControl();
            this._gvTasks = new DevExpress.XtraGrid.Views.Grid.GridView();
            this._colStatus = new DevExpress.XtraGrid.Columns.GridColumn();
            this._colDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this._colInput = new DevExpress.XtraGrid.Columns.GridColumn();
            this._colOutput = new DevExpress.XtraGrid.Columns.GridColumn();
            this._colAbort = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemButtonEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            ((System.ComponentModel.ISupportInitialize)(this._mgrBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._gridTasks)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._gvTasks)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit1)).BeginInit();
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
            // standaloneBarDockControl1
            // 
            resources.ApplyResources(this.standaloneBarDockControl1, "standaloneBarDockControl1");
            this.standaloneBarDockControl1.CausesValidation = false;
            this.standaloneBarDockControl1.Name = "standaloneBarDockControl1";
            this._hlpProvider.SetShowHelp(this.standaloneBarDockControl1, ((bool)(resources.GetObject("standaloneBarDockControl1.ShowHelp"))));
            // 
            // _mgrBar
            // 
            this._mgrBar.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this._barTasks,
            this._barMenu});
            this._mgrBar.Categories.AddRange(new DevExpress.XtraBars.BarManagerCategory[] {
            ((DevExpress.XtraBars.BarManagerCategory)(resources.GetObject("_mgrBar.Categories"))),
            ((DevExpress.XtraBars.BarManagerCategory)(resources.GetObject("_mgrBar.Categories1"))),
            ((DevExpress.XtraBars.BarManagerCategory)(resources.GetObject("_mgrBar.Categories2"))),
            ((DevExpress.XtraBars.BarManagerCategory)(resources.GetObject("_mgrBar.Categories3")))});
            this._mgrBar.DockControls.Add(this.barDockControlTop);
            this._mgrBar.DockControls.Add(this.barDockControlBottom);
            this._mgrBar.DockControls.Add(this.barDockControlLeft);
            this._mgrBar.DockControls.Add(this.barDockControlRight);
            this._mgrBar.DockControls.Add(this.standaloneBarDockControl1);
            this._mgrBar.Form = this;
            this._mgrBar.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this._barBtnNewTask,
            this._menuFile,
            this._menuHelp,
            this._barBtnFileExit,
            this._barBtnHelpAbout});
            this._mgrBar.MaxItemId = 5;
            // 
            // _barTasks
            // 
            this._barTasks.BarName = "Tasks";
            this._barTasks.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Standalone;
            this._barTasks.DockCol = 0;
            this._barTasks.DockRow = 1;
            this._barTasks.DockStyle = DevExpress.XtraBars.BarDockStyle.Standalone;
            this._barTasks.FloatLocation = new System.Drawing.Point(399, 351);
            this._barTasks.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnNewTask)});
            this._barTasks.OptionsBar.AllowDelete = true;
            this._barTasks.OptionsBar.AllowQuickCustomization = false;
            this._barTasks.OptionsBar.DisableClose = true;
            this._barTasks.OptionsBar.DisableCustomization = true;
            this._barTasks.OptionsBar.DrawBorder = false;
            this._barTasks.OptionsBar.DrawDragBorder = false;
            this._barTasks.OptionsBar.UseWholeRow = true;
            this._barTasks.StandaloneBarDockControl = this.standaloneBarDockControl1;
            resources.ApplyResources(this._barTasks, "_barTasks");
            // 
            // _barBtnNewTask
            // 
            resources.ApplyResources(this._barBtnNewTask, "_barBtnNewTask");
            this._barBtnNewTask.CategoryGuid = new System.Guid("e723de2b-e211-4e5b-8f49-c71690857e69");
            this._barBtnNewTask.Glyph = global::AlvoZo.PANOProcess.Properties.Resources.imgGearNew16;
            this._barBtnNewTask.Id = 0;
            this._barBtnNewTask.Name = "_barBtnNewTask";
            this._barBtnNewTask.ItemClick += OnNewTaskBarBtnClick;
            // 
            // _barMenu
            // 
            this._barMenu.BarName = "Menu";
            this._barMenu.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Standalone;
            this._barMenu.DockCol = 0;
            this._barMenu.DockRow = 0;
            this._barMenu.DockStyle = DevExpress.XtraBars.BarDockStyle.Standalone;
            this._barMenu.FloatLocation = new System.Drawing.Point(66, 207);
            this._barMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this._menuFile),
            new DevExpress.XtraBars.LinkPersistInfo(this._menuHelp)});
            this._barMenu.OptionsBar.AllowDelete = true;
            this._barMenu.OptionsBar.AllowQuickCustomization = false;
            this._barMenu.OptionsBar.DisableClose = true;
            this._barMenu.OptionsBar.DisableCustomization = true;
            this._barMenu.OptionsBar.DrawBorder = false;
            this._barMenu.OptionsBar.DrawDragBorder = false;
            this._barMenu.OptionsBar.UseWholeRow = true;
            this._barMenu.StandaloneBarDockControl = this.standaloneBarDockControl1;
            resources.ApplyResources(this._barMenu, "_barMenu");
            // 
            // _menuFile
            // 
            this._menuFile.AllowDrawArrow = DevExpress.Utils.DefaultBoolean.False;
            resources.ApplyResources(this._menuFile, "_menuFile");
            this._menuFile.CategoryGuid = new System.Guid("d19aa210-d8b8-4534-89f9-46cf26fa7c30");
            this._menuFile.Id = 1;
            this._menuFile.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnFileExit)});
            this._menuFile.Name = "_menuFile";
            // 
            // _barBtnFileExit
            // 
            resources.ApplyResources(this._barBtnFileExit, "_barBtnFileExit");
            this._barBtnFileExit.CategoryGuid = new System.Guid("cbdf4f6b-9b5b-4c57-a85c-b1983e0ef143");
            this._barBtnFileExit.Glyph = global::AlvoZo.PANOProcess.Properties.Resources.imgExit16;
            this._barBtnFileExit.Id = 3;
            this._barBtnFileExit.Name = "_barBtnFileExit";
            this._barBtnFileExit.ItemClick += OnFileExitBtnClick;
            // 
            // _menuHelp
            // 
            this._menuHelp.AllowDrawArrow = DevExpress.Utils.DefaultBoolean.False;
            resources.ApplyResources(this._menuHelp, "_menuHelp");
            this._menuHelp.CategoryGuid = new System.Guid("d19aa210-d8b8-4534-89f9-46cf26fa7c30");
            this._menuHelp.Id = 2;
            this._menuHelp.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnHelpAbout)});
            this._menuHelp.Name = "_menuHelp";
            // 
            // _barBtnHelpAbout
            // 
            resources.ApplyResources(this._barBtnHelpAbout, "_barBtnHelpAbout");
            this._barBtnHelpAbout.CategoryGuid = new System.Guid("bd59ab20-e0a1-4f43-8e97-c99202910c46");
            this._barBtnHelpAbout.Glyph = global::AlvoZo.PANOProcess.Properties.Resources.imgAbout16;
            this._barBtnHelpAbout.Id = 4;
            this._barBtnHelpAbout.Name = "_barBtnHelpAbout";
            this._barBtnHelpAbout.ItemClick += OnHelpAboutBtnClick;
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            resources.ApplyResources(this.barDockControlTop, "barDockControlTop");
            this._hlpProvider.SetShowHelp(this.barDockControlTop, ((bool)(resources.GetObject("barDockControlTop.ShowHelp"))));
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            resources.ApplyResources(this.barDockControlBottom, "barDockControlBottom");
            this._hlpProvider.SetShowHelp(this.barDockControlBottom, ((bool)(resources.GetObject("barDockControlBottom.ShowHelp"))));
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            resources.ApplyResources(this.barDockControlLeft, "barDockControlLeft");
            this._hlpProvider.SetShowHelp(this.barDockControlLeft, ((bool)(resources.GetObject("barDockControlLeft.ShowHelp"))));
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            resources.ApplyResources(this.barDockControlRight, "barDockControlRight");
            this._hlpProvider.SetShowHelp(this.barDockControlRight, ((bool)(resources.GetObject("barDockControlRight.ShowHelp"))));
            // 
            // _gridTasks
            // 
            resources.ApplyResources(this._gridTasks, "_gridTasks");
            this._gridTasks.Cursor = System.Windows.Forms.Cursors.Default;
            this._gridTasks.MainView = this._gvTasks;
            this._gridTasks.MenuManager = this._mgrBar;
            this._gridTasks.Name = "_gridTasks";
            this._gridTasks.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemButtonEdit1});
            this._hlpProvider.SetShowHelp(this._gridTasks, ((bool)(resources.GetObject("_gridTasks.ShowHelp"))));
            this._gridTasks.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this._gvTasks});
            // 
            // _gvTasks
            // 
            this._gvTasks.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this._colStatus,
            this._colDescription,
            this._colInput,
            this._colOutput,
            this._colAbort});
            this._gvTasks.GridControl = this._gridTasks;
            this._gvTasks.Name = "_gvTasks";
            this._gvTasks.OptionsBehavior.ReadOnly = true;
            this._gvTasks.OptionsCustomization.AllowColumnMoving = false;
            this._gvTasks.OptionsCustomization.AllowFilter = false;
            this._gvTasks.OptionsCustomization.AllowQuickHideColumns = false;
            this._gvTasks.OptionsFilter.AllowFilterEditor = false;
            this._gvTasks.OptionsFilter.AllowFilterIncrementalSearch = false;
            this._gvTasks.OptionsMenu.EnableColumnMenu = false;
            this._gvTasks.OptionsMenu.EnableFooterMenu = false;
            this._gvTasks.OptionsSelection.EnableAppearanceFocusedCell = false;
            this._gvTasks.OptionsView.ShowGroupPanel = false;
            this._gvTasks.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.OnTasksGridCustomDrawCell);
            // 
            // _colStatus
            // 
            resources.ApplyResources(this._colStatus, "_colStatus");
            this._colStatus.FieldName = "Status";
            this._colStatus.Name = "_colStatus";
            this._colStatus.OptionsColumn.AllowEdit = false;
            this._colStatus.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this._colStatus.OptionsColumn.AllowMove = false;
            this._colStatus.OptionsColumn.AllowShowHide = false;
            this._colStatus.OptionsColumn.ReadOnly = true;
            // 
            // _colDescription
            // 
            resources.ApplyResources(this._colDescription, "_colDescription");
            this._colDescription.FieldName = "Description";
            this._colDescription.Name = "_colDescription";
            this._colDescription.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this._colDescription.OptionsColumn.AllowMove = false;
            this._colDescription.OptionsColumn.AllowShowHide = false;
            this._colDescription.OptionsColumn.ReadOnly = true;
            this._colDescription.OptionsFilter.AllowFilter = false;
            // 
            // _colInput
            // 
            resources.ApplyResources(this._colInput, "_colInput");
            this._colInput.FieldName = "Input";
            this._colInput.Name = "_colInput";
            // 
            // _colOutput
            // 
            resources.ApplyResources(this._colOutput, "_colOutput");
            this._colOutput.FieldName = "Output";
            this._colOutput.Name = "_colOutput";
            // 
            // _colAbort
            // 
            this._colAbort.ColumnEdit = this.repositoryItemButtonEdit1;
            this._colAbort.Name = "_colAbort";
            this._colAbort.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this._colAbort.OptionsColumn.AllowMove = false;
            this._colAbort.OptionsColumn.AllowShowHide = false;
            this._colAbort.OptionsColumn.AllowSize = false;
            this._colAbort.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this._colAbort.OptionsColumn.FixedWidth = true;
            this._colAbort.OptionsColumn.ShowCaption = false;
            this._colAbort.OptionsFilter.AllowFilter = false;
            resources.ApplyResources(this._colAbort, "_colAbort");
            // 
            // repositoryItemButtonEdit1
            // 
            this.repositoryItemButtonEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemButtonEdit1.Buttons"))))});
            this.repositoryItemButtonEdit1.Name = "repositoryItemButtonEdit1";
            this.repositoryItemButtonEdit1.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.repositoryItemButtonEdit1.Click += new System.EventHandler(this.OnAbortItemClick);
            // 
            // PANOProcessUserForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this._gridTasks);
            this.Controls.Add(this.standaloneBarDockControl1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
            this.Name = "PANOProcessUserForm";
            this._hlpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.ShowIcon = true;
            this.ShowInTaskbar = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnFormClosing);
            this.Load += new System.EventHandler(this.OnFormLoad);
            this.Controls.SetChildIndex(this.barDockControlTop, 0);
            this.Controls.SetChildIndex(this.barDockControlBottom, 0);
            this.Controls.SetChildIndex(this.barDockControlRight, 0);
            this.Controls.SetChildIndex(this.barDockControlLeft, 0);
            this.Controls.SetChildIndex(this.standaloneBarDockControl1, 0);
            this.Controls.SetChildIndex(this._gridTasks, 0);
            ((System.ComponentModel.ISupportInitialize)(this._mgrBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._gridTasks)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._gvTasks)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        #region Class Data

        // Grid tasks.
        private readonly List<ConversionWrapper> _listTasks;

        // Timer for events.
        private System.Windows.Forms.Timer _timerUpdate;

        /// <summary>
        /// Container passed to the BarManager constructor, so Dispose can release the bar manager
        /// with it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraBars.StandaloneBarDockControl standaloneBarDockControl1;
        private BarManager _mgrBar;
        private DevExpress.XtraBars.Bar _barTasks;
        private DevExpress.XtraBars.BarButtonItem _barBtnNewTask;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        /// <summary>
        /// Grid whose DataSource is set to _listTasks in OnFormLoad, not here.
        /// </summary>
        private DevExpress.XtraGrid.GridControl _gridTasks;
        private DevExpress.XtraGrid.Views.Grid.GridView _gvTasks;
        private DevExpress.XtraGrid.Columns.GridColumn _colDescription;
        private DevExpress.XtraGrid.Columns.GridColumn _colInput;
        private DevExpress.XtraGrid.Columns.GridColumn _colOutput;
        private DevExpress.XtraGrid.Columns.GridColumn _colStatus;
        /// <summary>
        /// Caption-less, fixed-width column that holds only the abort button.
        /// OnTasksGridCustomDrawCell finds it by reference.
        /// </summary>
        private DevExpress.XtraGrid.Columns.GridColumn _colAbort;
        /// <summary>
        /// Button editor whose Click event goes to OnAbortItemClick. The clicked row is taken from
        /// the focused row handle, not from the click position.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemButtonEdit1;
        private DevExpress.XtraBars.Bar _barMenu;
        private DevExpress.XtraBars.BarSubItem _menuFile;
        private DevExpress.XtraBars.BarSubItem _menuHelp;
        private DevExpress.XtraBars.BarButtonItem _barBtnFileExit;
        private DevExpress.XtraBars.BarButtonItem _barBtnHelpAbout;

        #endregion
    }
}
