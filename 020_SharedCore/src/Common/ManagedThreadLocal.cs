using System;
using System.Threading;

namespace Shared.Core.Common
{
    /// <summary>
    /// A value per thread, created on first use by the factory.
    /// </summary>
    public sealed class ManagedThreadLocal<T> : IDisposable
    {
        private readonly ThreadLocal<T> _local;

        public ManagedThreadLocal(Func<T> factory)
        {
            _local = new ThreadLocal<T>(factory);
        }

        /// <summary>The calling thread's instance.</summary>
        public T Val
        {
            get { return _local.Value; }
        }

        public void Dispose()
        {
            _local.Dispose();
        }
    }
}
