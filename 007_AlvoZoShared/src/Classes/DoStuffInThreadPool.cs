/*
 * Runs caller-supplied callbacks either on the thread pool or inline. When a loop count is given,
 * it also lets the caller block until that many callbacks have finished. Each Do call checks the
 * started count against the limit, then hands the callback and its state to ThreadMethod or
 * ThreadMethod_noparam, either directly or through ThreadPool.QueueUserWorkItem. Those workers run
 * the callback and, in a finally block, release the shared semaphore; the release that reaches the
 * limit sets the ready event that Wait blocks on. Wait only succeeds after exactly total_loops Do
 * calls, so all work must be started before waiting.
 */
using System;
using System.Threading;
using System.Runtime.CompilerServices;

namespace AlvoZo.Shared.Classes
{
    public class DoStuffInThreadPool
    {
        /// <summary>
        /// Work runs inline on the calling thread when _total_loops is below this value; with the
        /// default 0 and a non-negative loop count, work is always queued.
        /// </summary>
        private readonly int _asyncThreashhold;
        private readonly ManualResetEvent _rdy;
        /// <summary>
        /// Counts finished callbacks from 0 up to _total_loops; like _rdy, it is null when no loop
        /// count was given, so every use is guarded by _total_loops &gt; 0.
        /// </summary>
        private readonly Semaphore _sem;
        private readonly int _total_loops;
        private readonly WaitCallback _user_function;
        /// <summary>
        /// Number of Do calls made so far, used both to reject extra work and to check in Wait that
        /// all work was started.
        /// </summary>
        private int _cur_iLoop;

        /// <summary>
        /// Fire-and-forget helper: the parameterless constructor sets no loop count and threshold
        /// 0, so the callback is queued to the thread pool and nothing tracks its completion.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Work(Func user_voidfunction)
        {
            new DoStuffInThreadPool().Do(user_voidfunction);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Work(WaitCallback user_function)
        {
            new DoStuffInThreadPool().Do(user_function);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Work(WaitCallback user_function, object state)
        {
            new DoStuffInThreadPool().Do(user_function, state);
        }

        /// <summary>
        /// Starts the callback as soon as the object is built, with the same untracked queuing as
        /// the static Work methods.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected DoStuffInThreadPool(WaitCallback user_function)
            : this(0, 0)
        {
            Do(user_function);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected DoStuffInThreadPool(Func user_voidfunction)
            : this(0, 0)
        {
            Do(user_voidfunction);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected DoStuffInThreadPool()
            : this(0, 0)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DoStuffInThreadPool(int total_loops)
            : this(total_loops, 0)
        {
        }

        /// <summary>
        /// A positive total_loops enables completion tracking; zero or negative leaves the
        /// semaphore and event null, and Wait returns at once. Example: (4, 10) runs all four
        /// callbacks inline because 4 &lt; 10, while (4, 0) queues them.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DoStuffInThreadPool(int total_loops, int asyncThreashhold)
        {
            _total_loops = total_loops;
            _asyncThreashhold = asyncThreashhold;

            if (_total_loops > 0)
            {
                _sem = new Semaphore(0, total_loops);
                _rdy = new ManualResetEvent(false);
            }
            else
            {
                _sem = null;
                _rdy = null;
            }

            _user_function = null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DoStuffInThreadPool(int total_loops, WaitCallback user_function)
            : this(total_loops, user_function, 0)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DoStuffInThreadPool(int total_loops, WaitCallback user_function, int asyncThreashhold)
        {
            _total_loops = total_loops;
            _asyncThreashhold = asyncThreashhold;
            // Stored so that Do(object state) can run the same callback with different state
            // values.
            _user_function = user_function;

            if (_total_loops > 0)
            {
                _sem = new Semaphore(0, total_loops);
                _rdy = new ManualResetEvent(false);
            }
            else
            {
                _sem = null;
                _rdy = null;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Do(object state)
        {
            Do(_user_function, state);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Do(WaitCallback user_function, object state)
        {
            // Counts this call before running it; with total_loops 3, the fourth call throws here
            // and nothing is run.
            if (_total_loops > 0)
                if (++_cur_iLoop > _total_loops)
                    throw new Exception("You cannot add that many loops. Wait for the first ones first.");

            var objParams = new[] { user_function, state };

            // The choice depends only on the configured counts, not on the call, so one instance
            // runs either all work inline or all work pooled.
            if (_total_loops < _asyncThreashhold)
            {
                ThreadMethod(objParams);
            }
            else
            {
                // If queuing reports failure, the work runs on the calling thread, so it still
                // runs and still counts toward completion.
                if (!ThreadPool.QueueUserWorkItem(
                    ThreadMethod,
                    objParams))
                {
                    //sometimes, a thread method fails to start (but why?) so we just call the method inline:
                    ThreadMethod(objParams);
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Do(WaitCallback user_function)
        {
            if (_total_loops > 0)
                if (++_cur_iLoop > _total_loops)
                    throw new Exception("You cannot add that many loops. Wait for the first ones first.");

            // The state slot is null, so the callback receives null.
            var objParams = new object[2] { user_function, null };

            if (_total_loops < _asyncThreashhold)
            {
                ThreadMethod(objParams);
            }
            else
            {
                if (!ThreadPool.QueueUserWorkItem(
                    ThreadMethod,
                    objParams))
                {
                    //sometimes, a thread method fails to start (but why?) so we just call the method inline:
                    ThreadMethod(objParams);
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Do(Func user_voidfunction)
        {
            if(_total_loops > 0)
                if (++_cur_iLoop > _total_loops)
                    throw new Exception("You cannot add that many loops. Wait for the first ones first.");

            if (_total_loops < _asyncThreashhold)
            {
                ThreadMethod_noparam(user_voidfunction);
            }
            else
            {
                if (!ThreadPool.QueueUserWorkItem(
                    ThreadMethod_noparam,
                    user_voidfunction))
                {
                    //sometimes, a thread method fails to start (but why?) so we just call the method inline:
                    ThreadMethod_noparam(user_voidfunction);
                }
            }
        }

        /// <summary>
        /// Blocks until every counted callback has finished; an instance without a loop count
        /// returns at once. The event stays set, so later calls also return immediately.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Wait()
        {
            if (_total_loops > 0)
            {
                // Waiting after fewer than total_loops Do calls throws, because the ready event is
                // set only by the last of exactly that many completions.
                if (_cur_iLoop != _total_loops)
                    throw new Exception("You cannot wait for more loops than you started! Wait after all threads have been started!");

                if (_total_loops > 0)
                    _rdy.WaitOne();
            }
        }

        /// <summary>
        /// Unpacks the { callback, state } array built by Do; the slot order must match.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ThreadMethod(object obj)
        {
            var thread_params = (object[])obj;
            var user_function = (WaitCallback)thread_params[0];
            var user_state = thread_params[1];

            try
            {
                user_function(user_state);
            }
            finally
            {
                if (_total_loops > 0)
                {
                    // Release returns the count before this release, so the completion that sees
                    // total_loops - 1 is the last one. With total_loops 3 the returns are 0, 1 and
                    // 2, and the third sets the event. Being in finally, the release happens even
                    // if the callback throws.
                    if (_sem.Release() == (_total_loops - 1))
                    {
                        _rdy.Set();
                    }
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ThreadMethod_noparam(object o)
        {
            var a = (Func)o;

            try
            {
                a();
            }
            finally
            {
                if (_total_loops > 0)
                {
                    if (_sem.Release() == (_total_loops - 1))
                    {
                        _rdy.Set();
                    }
                }
            }
        }
    }
}
