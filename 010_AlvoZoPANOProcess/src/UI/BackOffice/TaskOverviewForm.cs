/*
 * Shows the shared task list in a grid that refreshes itself. A one-shot timer fires, and the
 * refresh copies each task's id, type name, status, description, input and output while holding a
 * lock on the list. It then moves to the UI thread to create or update one row per task, keyed by
 * the task object. Kill aborts the tasks in the selected rows after the user confirms. Cleanup
 * removes ready tasks in the background, then clears the grid and the row map so the next refresh
 * rebuilds them. The timer is disposed when the form closes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Shared.UI.Forms;

using Shared.Core;
using Shared.Core.Common;
using Shared.UI;

namespace AlvoZo.PANOProcess.UI.BackOffice
{
    public class TaskOverviewForm : TemplateDialogForm
    {
        #region Private data members

        /// <summary>
        /// The caller's list object itself, used as the lock for both refresh reads and cleanup
        /// removals.
        /// </summary>
        private readonly System.Collections.Generic.List<ITask> _tasks;
        /// <summary>
        /// Read and written only inside Invoke or BeginInvoke, so always on the UI thread.
        /// </summary>
        private readonly System.Collections.Generic.IDictionary<ITask, DataGridViewRow> _dictTaskRows;

        private readonly System.Timers.Timer _refreshTimer;

        #endregion

        #region Designer data members

        private System.ComponentModel.IContainer components = null;
        private DataGridView _gvTasks;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private DevExpress.XtraEditors.SimpleButton _btnKill;
        private DevExpress.XtraEditors.SimpleButton _btnCleanupTasks;
        private DataGridViewTextBoxColumn ID;
        private DataGridViewTextBoxColumn Type;
        private DataGridViewTextBoxColumn Status;
        private DataGridViewTextBoxColumn Description;
        private DataGridViewTextBoxColumn Input;
        private DataGridViewTextBoxColumn Output;
        private TableLayoutPanel tableLayoutPanel1;

        #endregion

        #region Public methods

        public TaskOverviewForm(System.Collections.Generic.List<ITask> tasks)
        {
            _tasks = tasks;
            _dictTaskRows = new System.Collections.Generic.Dictionary<ITask, DataGridViewRow>();

            InitializeComponent();
            // With AutoReset false, refreshes never overlap: the next 850 ms interval starts only
            // in OnRefreshTimer's finally, so passes are spaced 850 ms plus the refresh time.
            _refreshTimer = new System.Timers.Timer(850.0) {AutoReset = false};
            _refreshTimer.Elapsed += ( s, e ) => OnRefreshTimer();
            _refreshTimer.Start();

            FormClosed += OnFormClosed;
        }

        #endregion

        #region Event Handling

        /// <summary>
        /// A copy of one task's display values, taken under the list lock so the UI thread never
        /// calls into tasks.
        /// </summary>
        private class TaskInfo
        {
            public ITask Task { get; set; }
            public int Id { get; set; }
            public string Type { get; set; }
            public ITask.EStatus Status { get; set; }
            public string Description { get; set; }
            public string Input { get; set; }
            public string Output { get; set; }
        }

        /// <summary>
        /// Refreshes the list of tasks
        /// </summary>
        private void OnRefreshTimer()
        {
            // Lock in case the BGWorker tries to remove tasks in the mean time
            try
            {
                var rTaskInfos = new System.Collections.Generic.List<TaskInfo>();
                lock ( _tasks )
                {
                    foreach ( var task in _tasks )
                    {
                        var type = task.GetType().Name;
                        var input = task.InputSource;
                        var output = task.Output;
                        var status = task.GetStatus();

                        // The status pair holds the status value in V1 and its description text in
                        // V2.
                        rTaskInfos.Add( new TaskInfo {Task = task, Id = task.Id, Type = type, Status = status.V1, Description = status.V2, Input = input, Output = output} );
                    }
                }
                // Called after the lock is released, so the list is not locked while waiting on
                // the blocking Invoke.
                UpdateTasks( rTaskInfos );
            }
            finally
            {
                // The finally keeps the refresh cycle going even when a pass throws.
                _refreshTimer.Start();
            }
        }

        private void UpdateTasks( System.Collections.Generic.IEnumerable<TaskInfo> taskInfos )
        {
            this.Invoke( () =>
            {
                // The form may have been disposed between the timer firing and this delegate
                // running on the UI thread.
                if ( IsDisposed )
                    return;

                _gvTasks.SuspendLayout();
                try
                {
                    var i = 0;
                    foreach ( var taskInfo in taskInfos )
                    {
                        var values = new object[] {taskInfo.Id, taskInfo.Type, taskInfo.Status, taskInfo.Description, taskInfo.Input, taskInfo.Output};

                        DataGridViewRow row;
                        if ( !_dictTaskRows.TryGetValue( taskInfo.Task, out row ) )
                        {
                            // The Tag links the row back to its task so the kill handler can abort
                            // it.
                            row = new DataGridViewRow {Tag = taskInfo.Task};
                            row.CreateCells( _gvTasks, values );
                            // i is the task's position in this snapshot, so a new row for the
                            // third task goes at index 2.
                            if ( i != -1 )
                                _gvTasks.Rows.Insert( i, row );
                            else
                                _gvTasks.Rows.Add( row );
                            // Remembering the row makes later refreshes update its cells in place
                            // instead of adding duplicates; rows are only removed by the cleanup's
                            // full clear.
                            _dictTaskRows[taskInfo.Task] = row;
                        }
                        else
                        {
                            // Cell indices must follow the column order set in
                            // InitializeComponent: ID, Type, Status, Description, Input, Output.
                            var k = 0;
                            row.Cells[ k++ ].Value = taskInfo.Id;
                            row.Cells[ k++ ].Value = taskInfo.Type;
                            row.Cells[ k++ ].Value = taskInfo.Status;
                            row.Cells[ k++ ].Value = taskInfo.Description;
                            row.Cells[ k++ ].Value = taskInfo.Input;
                            row.Cells[ k++ ].Value = taskInfo.Output;
                        }

                        ++i;
                    }
                }
                finally
                {
                    _gvTasks.ResumeLayout();
                }
            } );
        }

        private void OnKillBtnClick( object sender, EventArgs e )
        {
            var result = TemplateMessageBox.ShowDialog( null, "TaskQueueForm_ConfirmKillTaskCaption",
                                                        "TaskQueueForm_ConfirmKillTaskText",
                                                        System.Drawing.SystemIcons.Question, MessageBoxButtons.YesNo,
                                                        null, new[] {"20_IconYes_32x32.png", "20_IconNo_32x32.png"}, true );
            // Any answer other than an explicit Yes leaves all tasks running.
            if ( result != DialogResult.Yes )
                return;

            foreach ( var items in _gvTasks.SelectedRows )
            {
                var row = items as DataGridViewRow;
                // Rows whose Tag is not an ITask are skipped rather than cast.
                if ( row != null && row.Tag is ITask )
                {
                    var task = (ITask) row.Tag;
                    task.Abort();
                }
            }
        }

        private void OnCleanupTasksBtnClick( object sender, EventArgs e )
        {
            // Note: Do NOT lock the queue here, because this might block
            this.RunAsync( () =>
            {
                lock ( _tasks )
                {
                    var i = 0;
                    // i advances only when a task is kept, because RemoveAt shifts later items
                    // down; for [ready, ready, busy] it removes at index 0 twice, then keeps the
                    // busy task.
                    while ( i < _tasks.Count )
                    {
                        var task = _tasks[i];
                        if ( task.IsReady )
                            _tasks.RemoveAt( i );
                        else
                            ++i;
                    }
                }
                this.BeginInvoke( () =>
                {
                    // Grid and row map are cleared together, so the next refresh rebuilds rows for
                    // the remaining tasks and no map entry points at a removed row.
                    _gvTasks.Rows.Clear();
                    _dictTaskRows.Clear();
                } );
            }, null );
        }

        private void OnFormClosed( object sender, FormClosedEventArgs e )
        {
            // Stops the refresh cycle that OnRefreshTimer would otherwise keep restarting.
            _refreshTimer.Dispose();
        }

        #endregion

        #region Designer

        protected override void Dispose( bool disposing )
        {
            if ( disposing && components != null )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// The grid is read-only, with single, full-row selection, and spans both table columns;
        /// the kill and cleanup buttons sit beneath it.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager( typeof( TaskOverviewForm ) );
            _gvTasks = new DataGridView();
            ID = new DataGridViewTextBoxColumn();
            Type = new DataGridViewTextBoxColumn();
            Status = new DataGridViewTextBoxColumn();
            Description = new DataGridViewTextBoxColumn();
            Input = new DataGridViewTextBoxColumn();
            Output = new DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn1 = new DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn2 = new DataGridViewTextBoxColumn();
            _btnKill = new DevExpress.XtraEditors.SimpleButton();
            _btnCleanupTasks = new DevExpress.XtraEditors.SimpleButton();
            tableLayoutPanel1 = new TableLayoutPanel();
            ( (System.ComponentModel.ISupportInitialize) _gvTasks ).BeginInit();
            tableLayoutPanel1.SuspendLayout();
            SuspendLayout();
            // 
            // _lblDescription
            // 
            _lblDescription.Appearance.Font = (System.Drawing.Font) resources.GetObject( "_lblDescription.Appearance.Font" );
            _hlpProvider.SetShowHelp( _lblDescription, (bool) resources.GetObject( "_lblDescription.ShowHelp" ) );
            resources.ApplyResources( _lblDescription, "_lblDescription" );
            // 
            // _lblTitle
            // 
            _lblTitle.Appearance.Font = (System.Drawing.Font) resources.GetObject( "_lblTitle.Appearance.Font" );
            _hlpProvider.SetShowHelp( _lblTitle, (bool) resources.GetObject( "_lblTitle.ShowHelp" ) );
            resources.ApplyResources( _lblTitle, "_lblTitle" );
            // 
            // _gvTasks
            // 
            _gvTasks.AllowUserToAddRows = false;
            _gvTasks.AllowUserToDeleteRows = false;
            _gvTasks.AllowUserToResizeRows = false;
            resources.ApplyResources( _gvTasks, "_gvTasks" );
            _gvTasks.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            _gvTasks.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            _gvTasks.Columns.AddRange( new DataGridViewColumn[] {ID, Type, Status, Description, Input, Output} );
            tableLayoutPanel1.SetColumnSpan( _gvTasks, 2 );
            _gvTasks.EditMode = DataGridViewEditMode.EditProgrammatically;
            _gvTasks.MultiSelect = false;
            _gvTasks.Name = "_gvTasks";
            _gvTasks.ReadOnly = true;
            _gvTasks.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            _hlpProvider.SetShowHelp( _gvTasks, (bool) resources.GetObject( "_gvTasks.ShowHelp" ) );
            // 
            // ID
            // 
            resources.ApplyResources( ID, "ID" );
            ID.Name = "ID";
            ID.ReadOnly = true;
            // 
            // Type
            // 
            resources.ApplyResources( Type, "Type" );
            Type.Name = "Type";
            Type.ReadOnly = true;
            // 
            // Status
            // 
            resources.ApplyResources( Status, "Status" );
            Status.Name = "Status";
            Status.ReadOnly = true;
            // 
            // Description
            // 
            resources.ApplyResources( Description, "Description" );
            Description.Name = "Description";
            Description.ReadOnly = true;
            // 
            // Input
            // 
            resources.ApplyResources( Input, "Input" );
            Input.Name = "Input";
            Input.ReadOnly = true;
            // 
            // Output
            // 
            resources.ApplyResources( Output, "Output" );
            Output.Name = "Output";
            Output.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn1
            // 
            resources.ApplyResources( dataGridViewTextBoxColumn1, "dataGridViewTextBoxColumn1" );
            dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            // 
            // dataGridViewTextBoxColumn2
            // 
            resources.ApplyResources( dataGridViewTextBoxColumn2, "dataGridViewTextBoxColumn2" );
            dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            // 
            // _btnKill
            // 
            resources.ApplyResources( _btnKill, "_btnKill" );
            _btnKill.Name = "_btnKill";
            _hlpProvider.SetShowHelp( _btnKill, (bool) resources.GetObject( "_btnKill.ShowHelp" ) );
            _btnKill.Click += OnKillBtnClick;
            // 
            // _btnCleanupTasks
            // 
            resources.ApplyResources( _btnCleanupTasks, "_btnCleanupTasks" );
            _btnCleanupTasks.Name = "_btnCleanupTasks";
            _btnCleanupTasks.Click += OnCleanupTasksBtnClick;
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources( tableLayoutPanel1, "tableLayoutPanel1" );
            tableLayoutPanel1.Controls.Add( _btnKill, 0, 1 );
            tableLayoutPanel1.Controls.Add( _gvTasks, 0, 0 );
            tableLayoutPanel1.Controls.Add( _btnCleanupTasks, 1, 1 );
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // TaskOverviewForm
            // 
            AutoScaleMode = AutoScaleMode.Inherit;
            resources.ApplyResources( this, "$this" );
            Controls.Add( tableLayoutPanel1 );
            FormBorderStyle = FormBorderStyle.Sizable;
            MinimizeBox = true;
            Name = "TaskOverviewForm";
            _hlpProvider.SetShowHelp( this, (bool) resources.GetObject( "$this.ShowHelp" ) );
            ShowInTaskbar = true;
            Controls.SetChildIndex( tableLayoutPanel1, 0 );
            ( (System.ComponentModel.ISupportInitialize) _gvTasks ).EndInit();
            tableLayoutPanel1.ResumeLayout( false );
            ResumeLayout( false );
        }

        #endregion
    }
}
