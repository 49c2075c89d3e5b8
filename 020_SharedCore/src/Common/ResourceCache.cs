using System;
using System.Collections.Generic;

namespace Shared.Core.Common
{
    /// <summary>
    /// Keeps at most a given number of open resources by key; the one used longest ago is released when room is needed.
    /// </summary>
    public class ResourceCache<T> : IDisposable
    {
        private readonly int _iMaxCount;
        private readonly Action<T> _release;
        private readonly Dictionary<string, LinkedListNode<KeyValuePair<string, T>>> _dict;
        private readonly LinkedList<KeyValuePair<string, T>> _lstUsage;
        private readonly object _lck;

        public ResourceCache(int iMaxCount, Action<T> release)
        {
            _iMaxCount = Math.Max(1, iMaxCount);
            _release = release;
            _dict = new Dictionary<string, LinkedListNode<KeyValuePair<string, T>>>();
            _lstUsage = new LinkedList<KeyValuePair<string, T>>();
            _lck = new object();
        }

        /// <summary>
        /// Runs use on the resource of the key, creating it first if it is not open.
        /// </summary>
        public void UseResource(string strKey, Func<T> create, Action<T> use)
        {
            lock (_lck)
            {
                LinkedListNode<KeyValuePair<string, T>> node;
                if (_dict.TryGetValue(strKey, out node))
                {
                    _lstUsage.Remove(node);
                    _lstUsage.AddFirst(node);
                }
                else
                {
                    while (_dict.Count >= _iMaxCount)
                    {
                        LinkedListNode<KeyValuePair<string, T>> last = _lstUsage.Last;
                        _lstUsage.RemoveLast();
                        _dict.Remove(last.Value.Key);
                        _release.Fire(last.Value.Value);
                    }
                    node = _lstUsage.AddFirst(new KeyValuePair<string, T>(strKey, create()));
                    _dict.Add(strKey, node);
                }
                use(node.Value.Value);
            }
        }

        /// <summary>
        /// Releases every open resource.
        /// </summary>
        public void Dispose()
        {
            lock (_lck)
            {
                foreach (KeyValuePair<string, T> kv in _lstUsage)
                    _release.Fire(kv.Value);
                _lstUsage.Clear();
                _dict.Clear();
            }
        }
    }
}
