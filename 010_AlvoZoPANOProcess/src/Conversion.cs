/*
 * Runs a list of conversion tasks one at a time and mirrors the current task's status,
 * description, input and output. A caller polls Work: if no task is current, or the current one is
 * ready, Work picks the first Pending task, then calls that task's Work. Calling it again leaves a
 * task that has already started running and does not start it twice. DoInitialize, Abort and
 * Dispose each pass the call to every task, log any exception and go on to the next one. Dispose
 * leaves an empty task list behind.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using log4net;
using AlvoZo.PANOProcess.Pointcloud;
using AlvoZo.PANOProcess.Utils;
using Shared.Core.Common;
using System.Windows.Forms;
using AlvoZo.Shared;
using Shared.Geo;
using Shared.Geo.Interfaces;
using Shared.LicenseClient;
using Shared.UI.Forms;

namespace AlvoZo.PANOProcess
{
    public class Conversion : IDisposable
    {
        public List<ITask> Tasks { get; private set; }
        public ITask CurrentTask { get; private set; }
        /// <summary>
        /// With no current task this reports Waiting and the three text properties below report
        /// empty strings; otherwise all four read the current task's status pair, input and output.
        /// </summary>
        public ITask.EStatus Status { get { return CurrentTask != null ? CurrentTask.GetStatus().V1 : ITask.EStatus.Waiting; } }
        public string Description { get { return CurrentTask != null ? CurrentTask.GetStatus().V2 : string.Empty; } }
        public string Input { get { return CurrentTask != null ? CurrentTask.InputSource : string.Empty; } }
        public string Output { get { return CurrentTask != null ? CurrentTask.Output : string.Empty; } }

        /// <summary>
        /// One started task marks the whole conversion as started, while readiness needs every task
        /// ready, so an empty list counts as not started but ready.
        /// </summary>
        public bool HasStarted { get { var bResult = false; foreach (var t in Tasks) bResult = bResult || t.HasStarted; return bResult; } }
        public bool IsReady { get { var bResult = true; foreach (var t in Tasks) bResult = bResult && t.IsReady; return bResult; } }

        public Conversion()
        {

            Tasks = new List<ITask>();
        }

        /// <summary>
        /// Calls each task's DoInitialize hook directly rather than ITask.Initialize, so no task
        /// status leaves Pending; a throwing task is logged and the remaining ones still run.
        /// </summary>
        public void DoInitialize()
        {
            foreach (var task in Tasks)
            {
                try
                {
                    task.DoInitialize();
                }
                catch (Exception e)
                {
                    LogManager.GetLogger(GetType()).Error(e.Message, e);
                    if (Debugger.IsAttached) Debugger.Break();
                }
            }
        }

        public void Work()
        {
            // Without the licensed feature no task is picked or advanced on this call.
            if (!Program.LicenseClient.CheckFeature("PointCloudConversion")) return;

            // A current task that is ready is replaced by the next pending one, if any, so the
            // next pending task is picked after it finishes; the last one stays current.
            if (CurrentTask == null || CurrentTask.IsReady) // if no task is running then get the next pending one
            {
                foreach (var task in Tasks)
                {
                    var taskStatus = task.GetStatus();
                    switch (taskStatus.V1)
                    {
                        case ITask.EStatus.Pending:
                            CurrentTask = task;
                            break;
                        default:
                            if (Debugger.IsAttached) Debugger.Break();
                            continue;
                    }
                    if (CurrentTask != null) break;
                }
            }

            // ITask.Work returns early for a task that has already started, so polling this
            // repeatedly never starts a second thread for the same task.
            if (CurrentTask != null) CurrentTask.Work();
        }

        /// <summary>
        /// Every task is aborted, including finished ones; any that throw are logged and skipped.
        /// </summary>
        public void Abort()
        {
            foreach (var task in Tasks)
            {
                try
                {
                    task.Abort();
                }
                catch (Exception e)
                {
                    LogManager.GetLogger(GetType()).Error(e.Message, e);
                    if (Debugger.IsAttached) Debugger.Break();
                }
            }
        }

        public void Dispose()
        {
            foreach (var task in Tasks)
            {
                try
                {
                    task.Dispose();
                }
                catch (Exception e)
                {
                    LogManager.GetLogger(GetType()).Error(e.Message, e);
                    if (Debugger.IsAttached) Debugger.Break();
                }
            }

            // CurrentTask is not cleared here, so the status properties still read the last task
            // after disposal.
            Tasks = new List<ITask>();
        }
    }
}
