using System;
using System.Collections.Concurrent;

namespace Shared.Core.Helper
{
    /// <summary>
    /// One shared instance per service type, created on first request.
    /// </summary>
    public static class FServices
    {
        private static readonly ConcurrentDictionary<Type, object> s_dictServices = new ConcurrentDictionary<Type, object>();

        public static T GetService<T>() where T : class, new()
        {
            return (T)s_dictServices.GetOrAdd(typeof(T), t => new T());
        }
    }
}
