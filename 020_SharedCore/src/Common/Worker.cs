using System;
using System.Collections.Generic;
using System.Threading;

namespace Shared.Core.Common
{
    /// <summary>
    /// Kind of a worker thread: permanent threads fill the minimum count (the first ones started),
    /// temporary ones are added while work waits, up to the maximum count. Every thread ends when it is idle.
    /// </summary>
    public enum WorkerType
    {
        Permanent,
        Temporary
    }

    /// <summary>
    /// A small thread pool with a bounded queue: actions are queued with Enqueue and run by up to maxThreads threads.
    /// </summary>
    public class Worker : IDisposable
    {
        #region Fields

        /// <summary>Set once for every queued action (and by anyone who wants to wake a waiting thread).</summary>
        protected AutoResetEvent _enqueueEvent;

        private readonly Queue<Action> _queue;
        private readonly object _lck;
        private readonly List<Thread> _lstThreads;
        private readonly uint _iMaxThreads;
        private readonly uint _iMinThreads;
        private readonly uint _iMaxQueueLength;
        private readonly int _iTimeOutMs;
        private readonly bool _bBackground;
        private int _iThreads;
        private int _iIdleThreads;
        private int _iPending;
        private int _iFinishing;
        private bool _bDisposed;

        #endregion

        #region Events

        /// <summary>Raised each time the last queued action has been run and the queue is empty.</summary>
        public event Action AllThreadsFinished;

        #endregion

        #region Constructors

        /// <param name="maxThreads">Most threads that run at once.</param>
        /// <param name="bBackground">Threads are background threads.</param>
        /// <param name="minThreads">Threads that are started for the first queued actions, even when idle threads could take them.</param>
        /// <param name="maxQueueLength">Most actions waiting in the queue (0: no limit); Enqueue blocks while it is full.</param>
        /// <param name="timeOutMs">How long a thread waits for new work before it returns from ProcessAsync.</param>
        public Worker(uint maxThreads = 1, bool bBackground = true, uint minThreads = 0, uint maxQueueLength = 0, int timeOutMs = 1000)
        {
            _iMaxThreads = Math.Max(1, Math.Max(maxThreads, minThreads));
            _iMinThreads = minThreads;
            _iMaxQueueLength = maxQueueLength;
            _iTimeOutMs = timeOutMs;
            _bBackground = bBackground;
            _enqueueEvent = new AutoResetEvent(false);
            _queue = new Queue<Action>();
            _lck = new object();
            _lstThreads = new List<Thread>();
        }

        #endregion

        #region Public

        /// <summary>
        /// Queues an action; blocks while the queue is full.
        /// </summary>
        public void Enqueue(Action action)
        {
            lock (_lck)
            {
                if (_bDisposed)
                    throw new ObjectDisposedException(GetType().Name);
                while (_iMaxQueueLength > 0 && _queue.Count >= _iMaxQueueLength)
                    Monitor.Wait(_lck);
                _queue.Enqueue(action);
                _iPending++;
                if (_iThreads < _iMinThreads)
                    StartThread(WorkerType.Permanent);
                else if (_iThreads < _iMaxThreads && _queue.Count > _iIdleThreads)
                    StartThread(WorkerType.Temporary);
            }
            _enqueueEvent.Set();
        }

        /// <summary>
        /// Blocks until every queued action has been run.
        /// </summary>
        public void WaitForAllWorkersFinished()
        {
            lock (_lck)
            {
                while (_iPending > 0 || _iFinishing > 0)
                    Monitor.Wait(_lck);
            }
        }

        /// <summary>
        /// Runs what is queued, ends the threads and waits for them; errors are treated as errorHandling says.
        /// </summary>
        public virtual void Dispose(ErrorHandling errorHandling = ErrorHandling.LogError)
        {
            List<Thread> lstThreads;
            lock (_lck)
            {
                if (_bDisposed)
                    return;
                _bDisposed = true;
                lstThreads = new List<Thread>(_lstThreads);
                Monitor.PulseAll(_lck);
            }
            try
            {
                foreach (Thread thread in lstThreads)
                {
                    while (thread != Thread.CurrentThread && thread.IsAlive)
                    {
                        _enqueueEvent.Set();
                        thread.Join(50);
                    }
                }
            }
            catch (Exception ex)
            {
                ex.Handle(this, errorHandling);
            }
        }

        void IDisposable.Dispose()
        {
            Dispose();
        }

        #endregion

        #region Protected

        /// <summary>
        /// The thread's work loop: runs queued actions until none came for the time-out (or the thread was woken with
        /// an empty queue), then returns; the thread then ends unless work came in meanwhile.
        /// </summary>
        protected virtual void ProcessAsync(WorkerType workerType)
        {
            while (true)
            {
                Action action;
                while ((action = Dequeue()) != null)
                    Run(action);

                lock (_lck)
                {
                    if (_bDisposed)
                        return;
                    _iIdleThreads++;
                }
                bool bSignaled = _enqueueEvent.WaitOne(_iTimeOutMs);
                lock (_lck)
                {
                    _iIdleThreads--;
                    if (!bSignaled || _queue.Count == 0)
                        return;
                }
            }
        }

        #endregion

        #region Private

        private void StartThread(WorkerType workerType)
        {
            var thread = new Thread(() => ThreadMain(workerType)) { IsBackground = _bBackground, Name = GetType().Name };
            _iThreads++;
            _lstThreads.Add(thread);
            thread.Start();
        }

        private void ThreadMain(WorkerType workerType)
        {
            try
            {
                while (true)
                {
                    ProcessAsync(workerType);
                    lock (_lck)
                    {
                        // the thread ends when it is idle; the next Enqueue starts a new one
                        if (_queue.Count == 0)
                        {
                            _iThreads--;
                            _lstThreads.Remove(Thread.CurrentThread);
                            return;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                lock (_lck)
                {
                    _iThreads--;
                    _lstThreads.Remove(Thread.CurrentThread);
                }
                ex.Handle(this, ErrorHandling.LogError);
            }
        }

        private Action Dequeue()
        {
            lock (_lck)
            {
                if (_queue.Count == 0)
                    return null;
                Action action = _queue.Dequeue();
                Monitor.PulseAll(_lck);
                return action;
            }
        }

        private void Run(Action action)
        {
            try
            {
                action();
            }
            catch (Exception ex)
            {
                ex.Handle(this, ErrorHandling.LogError);
            }
            bool bAllDone;
            lock (_lck)
            {
                _iPending--;
                bAllDone = _iPending == 0;
                if (bAllDone)
                    _iFinishing++;
                Monitor.PulseAll(_lck);
            }
            if (!bAllDone)
                return;
            // the event runs before the waiters are let go, so they see what it did
            try
            {
                AllThreadsFinished.Fire();
            }
            catch (Exception ex)
            {
                ex.Handle(this, ErrorHandling.LogError);
            }
            lock (_lck)
            {
                _iFinishing--;
                Monitor.PulseAll(_lck);
            }
        }

        #endregion
    }
}
