/*
 * Lets a fixed number of worker threads each report completion and lets one caller block until all
 * have reported. ThreadReady releases a semaphore, and the call that brings its count to the limit
 * sets the ready event that Wait blocks on.
 */
using System.Threading;
using System.Runtime.CompilerServices;

namespace AlvoZo.Shared.Classes
{
    public class WaitForThreads
    {
        private readonly int _iThreads;
        private readonly Semaphore _semaphore;
        private readonly ManualResetEvent _rdy;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public WaitForThreads(int iThreads)
        {
            _iThreads = iThreads;
            RemainingThreads = _iThreads;
            _semaphore = new Semaphore(0, iThreads);
            _rdy = new ManualResetEvent(false);
        }

        public int RemainingThreads
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            private set;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool ThreadReady()
        {
            lock (_semaphore)
            {
                RemainingThreads--;
            }

            // Release returns the previous count, so with iThreads 3 the third call sees 2, sets
            // the event and closes the semaphore.
            if (_semaphore.Release() == (_iThreads - 1))
            {
                _rdy.Set();
                _semaphore.Close();
                return true;
            }
            else
            {
                return false;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Wait()
        {
            _rdy.WaitOne();
            // The event is closed after the wait, so Wait is meant to be called once.
            _rdy.Close();
        }
    }
}
