using System;
using System.Threading;

namespace Shared.Core.Common
{
    /// <summary>
    /// Runs an action once, a delay after it was triggered.
    /// </summary>
    public sealed class ExecuteDelayedOnce : IDisposable
    {
        private readonly Action _action;
        private readonly TimeSpan _delay;
        private readonly object _lck;
        private Timer _timer;
        private bool _bRunning;

        public ExecuteDelayedOnce(Action action, TimeSpan delay)
        {
            _action = action;
            _delay = delay;
            _lck = new object();
            _timer = new Timer(OnTimer, null, Timeout.Infinite, Timeout.Infinite);
        }

        /// <summary>
        /// Starts the countdown unless it already runs.
        /// </summary>
        public void Trigger()
        {
            lock (_lck)
            {
                if (_bRunning || _timer == null)
                    return;
                _bRunning = true;
                _timer.Change(_delay, Timeout.InfiniteTimeSpan);
            }
        }

        /// <summary>
        /// Starts the countdown anew, whether it runs or not.
        /// </summary>
        public void Retrigger()
        {
            lock (_lck)
            {
                if (_timer == null)
                    return;
                _bRunning = true;
                _timer.Change(_delay, Timeout.InfiniteTimeSpan);
            }
        }

        public void Dispose()
        {
            lock (_lck)
            {
                _timer?.Dispose();
                _timer = null;
                _bRunning = false;
            }
        }

        private void OnTimer(object state)
        {
            lock (_lck)
            {
                if (!_bRunning)
                    return;
                _bRunning = false;
            }
            try
            {
                _action();
            }
            catch (Exception ex)
            {
                ex.Handle(this);
            }
        }
    }
}
