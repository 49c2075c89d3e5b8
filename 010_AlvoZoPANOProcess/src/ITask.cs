/*
 * Base for conversion tasks that run on a background thread and move through Pending,
 * Initializing, Waiting, Processing and then Completed, Failed or Aborted. Work first runs
 * Initialize, which calls the DoInitialize hook, and then starts one thread that runs DoWork. When
 * that thread ends, in every case, it sets IsReady, fixes the final status, fires TaskReady and
 * disposes the task. A lock guards the status changes between callers and the thread. The volatile
 * _bRun flag is the stop signal shared with derived code.
 */
using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using log4net;
using AlvoZo.Shared;
using Shared.Core;
using Shared.Core.Common;
using Shared.FeedbackClient;
using Shared.LicenseClient;
using Shared.UI.Forms;

namespace AlvoZo.PANOProcess
{
    /// <summary>
    /// Thrown from task code to end initialization or work as an abort rather than a failure: it is
    /// not logged, and the task ends Aborted instead of Failed.
    /// </summary>
    public class TaskAbortException : Exception
    {

    }



    public abstract class ITask : IDisposable
    {
        public event Action<ITask> TaskReady;

        protected volatile Thread _Thread;
        protected readonly IWin32Window _parent;

        /// <summary>
        /// Stop flag the worker checks; nothing sets it back to true, so a stopped task cannot run
        /// again.
        /// </summary>
        protected volatile bool _bRun = true;

        private EStatus _status = EStatus.Pending;
        private string _strStatusMessage;
        private readonly object _lckAccess = new object();

        private readonly int _iId;
        public bool IsReady { get; private set; }

        private static int _iTasksStarted = 0;

        public int Id { get { return _iId; } }
        /// <summary>
        /// Stays true after completion because IsReady is set before the thread field is cleared,
        /// so a finished task is never started again.
        /// </summary>
        public bool HasStarted { get { return IsReady || _Thread != null; }}

        /// <summary>Started and not yet ready.</summary>
        public bool IsRunning { get { return HasStarted && !IsReady; } }

        /// <summary>The task's kind, naming its mutex.</summary>
        public string Name { get { return GetType().Name; } }

        public abstract string InputSource { get; }
        public abstract string Output { get; }

        protected ITask(IWin32Window parent)
        {
            _parent = parent;
            // Ids come from a shared counter, so the first task created gets 1 and each later one
            // gets the next number, even when tasks are created on different threads.
            _iId = Interlocked.Increment(ref _iTasksStarted);
        }

        /// <summary>
        /// Clearing _bRun before calling Work makes Initialize do nothing. If no thread exists yet,
        /// one is started only to run the finishing steps: report Aborted, fire TaskReady and
        /// dispose. If the thread is already running, the cleared flag is the only signal it gets.
        /// </summary>
        public void Abort()
        {
            _bRun = false;
            _status = EStatus.Aborting;
            Work();
        }


        public enum EStatus { Pending, Initializing, Waiting, Processing, Completed, Failed, Aborted , Aborting}

        /// <summary>
        /// Runs DoInitialize once, and only from Pending while the task is still running, moving it
        /// to Waiting; later calls do nothing.
        /// </summary>
        public void Initialize()
        {
            if (!Program.LicenseClient.CheckFeature("PointCloudConversion")) return;

            var bAbort = false;
            lock (_lckAccess)
            {
                try
                {
                    if (!_bRun) return;
                    if (_status != EStatus.Pending) return;
                    UpdateStatus(EStatus.Initializing, "");

                    DoInitialize();
                    UpdateStatus(EStatus.Waiting, Localization.Literals.PANOProcess.ITask_EStatus_Waiting);
                }
                catch (TaskAbortException)
                {
                    _bRun = false;
                    bAbort = true;
                }
                catch (Exception e)
                {
                    _bRun = false;
                    LogManager.GetLogger(GetType()).Error(e.Message, e);
                    LastChanceExceptionHandler.ProcessException(e);
                    UpdateStatus(EStatus.Failed, e.Message);
                    bAbort = true;
                }
            }
            // On abort or failure, Work is called outside the lock so a worker thread runs the
            // finishing steps, and TaskReady still fires although no work is done.
            if(bAbort) Work();
        }

        private void doWork()
        {

            if (!Program.LicenseClient.CheckFeature("PointCloudConversion")) return;
            try
            {
                try
                {
                    if (!_bRun) return;

                    lock (_lckAccess)
                    {
                        // A task that skipped or failed Initialize is not Waiting, so this throws
                        // and the task ends Failed, with its status named in the message.
                        if (_status != EStatus.Waiting)
                            throw new InvalidDataException(Localization.Literals.PANOProcess.ITask_doWork_BeforeWork + _status);
                        _status = EStatus.Processing;
                    }

                    DoWork();

                    // Reached only when DoWork returns normally.
                    _status = EStatus.Completed;
                }
                catch (TaskAbortException)
                {
                    _bRun = false;
                }
                catch (Exception e)
                {
                    _bRun = false;
                    LogManager.GetLogger(GetType()).Error(e.Message, e);
                    LastChanceExceptionHandler.ProcessException(e);
                    UpdateStatus(EStatus.Failed, e.Message);
                }
            }
            finally
            {
                try
                {
                    // Ready and the final status are set and the thread cleared before TaskReady
                    // fires, so handlers see the task as finished.
                    IsReady = true;
                    _Thread = null;

                    // A stopped task that did not fail is reported Aborted; this also replaces
                    // Completed when Abort came while DoWork was finishing.
                    if (!_bRun && _status != EStatus.Failed)
                        UpdateStatus(EStatus.Aborted, Localization.Literals.PANOProcess.ITask_EStatus_Aborted);
                    TaskReady.Fire(this);

                    _bRun = false;
                }
                finally
                {
                    // Dispose still runs if a TaskReady handler throws.
                    Dispose();
                }
            }
        }

        /// <summary>
        /// Initialize comes first so a Pending task is already Waiting when its thread checks the
        /// status; the lock and the HasStarted check keep a second call from starting another
        /// thread.
        /// </summary>
        public void Work()
        {
            // worst case background thread should be terminated on application exit
            Initialize();

            lock (_lckAccess)
            {
                if (HasStarted) return;

                _Thread = new Thread(doWork);
                _Thread.IsBackground = true;
                _Thread.Start();
            }
        }

        protected abstract void DoWork();

        private void UpdateStatus(EStatus status, string strStatusMessage)
        {
            _status = status;
            _strStatusMessage = strStatusMessage;
        }

        public Pair<EStatus, string> GetStatus()
        {
            // While initializing, processing, completed or aborting, the text comes live from the
            // derived GetStatusString; in every other state it is the message stored by the last
            // UpdateStatus, such as the exception text after a failure.
            var strStatus = (_status == EStatus.Initializing ||
                            _status == EStatus.Processing ||
                            _status == EStatus.Completed ||
                            _status == EStatus.Aborting) ? GetStatusString() :
                            _strStatusMessage;

            return new Pair<EStatus, string>(_status, strStatus);
        }

        protected abstract string GetStatusString();

        /// <summary>
        /// Example: msg "Reading" with a tracker gives "Reading, " followed by the tracker's
        /// progress text, with the Ready literal and ": " in front once the task is ready; with
        /// both null the result is only the Ready or Processing literal.
        /// </summary>
        protected virtual string GetStatusString(ITimeRemainingInfo tre, string msg)
        {
            string strTimeRemaining = tre != null ? tre.GetProgressString() : null;
            var strLastPart = (msg != null ? (msg + ", ") : "") + strTimeRemaining;
            return string.IsNullOrWhiteSpace(strLastPart) ? (IsReady ? Localization.Literals.PANOProcess.ITask_GetStatusString_Ready: Localization.Literals.PANOProcess.ITask_GetStatusString_Processing):
                                      ((IsReady ? Localization.Literals.PANOProcess.ITask_GetStatusString_Ready + ": " : "") + strLastPart);
        }

        public virtual void Dispose()
        {
        }

        public virtual void DoInitialize()
        {
        }
    }
}
