using System;
using System.Collections.Generic;

namespace AlvoZo.Shared.Classes
{
    /// <summary>
    /// Every member locks on the wrapped dictionary instance itself, so code that also locks on
    /// that instance shares the same lock.
    /// </summary>
    public class ConcurrentDictionaryWrapper<K, V> : IDictionary<K, V>
    {
        private readonly IDictionary<K, V> w;

        /// <summary>
        /// The given dictionary is used as is, not copied; code that keeps its own reference and
        /// uses it directly bypasses the locking.
        /// </summary>
        public ConcurrentDictionaryWrapper(IDictionary<K,V> wrapper)
        {
            w = wrapper;
        }
        public IEnumerator<KeyValuePair<K, V>> GetEnumerator()
        {
            lock (w)
            {
                // The entries are copied while the lock is held; moving through the copy runs
                // outside the lock.
                return new List<KeyValuePair<K, V>>(w).GetEnumerator();
            }
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            lock (w)
            {
                return GetEnumerator();
            }
        }

        public void Add(KeyValuePair<K, V> item)
        {
            lock (w)
            {
                w.Add(item);
            }
        }

        public void Clear()
        {
            lock (w)
            {
                w.Clear();
            }
        }

        public bool Contains(KeyValuePair<K, V> item)
        {
            lock (w)
            {
                return w.Contains(item);
            }
        }

        public void CopyTo(KeyValuePair<K, V>[] array, int arrayIndex)
        {
            lock (w)
            {
                w.CopyTo(array, arrayIndex);
            }
        }

        public bool Remove(KeyValuePair<K, V> item)
        {
            lock (w)
            {
                return w.Remove(item);
            }
        }

        public int Count { get { lock (w) { return w.Count; } } }
        public bool IsReadOnly { get { lock (w) { return w.IsReadOnly; } } }

        public bool ContainsKey(K key)
        {
            lock (w)
            {
                return w.ContainsKey(key);
            }
        }

        public void Add(K key, V value)
        {
            lock (w)
            {
                w.Add(key, value);
            }
        }

        public bool Remove(K key)
        {
            lock (w)
            {
                return w.Remove(key);
            }
        }

        public bool TryGetValue(K key, out V value)
        {
            lock (w)
            {
                return w.TryGetValue(key, out value);
            }
        }

        public V this[K key]
        {
            get { lock (w) { return w[key]; } }
            set { lock (w) { w[key] = value; } }
        }

        public ICollection<K> Keys { get { lock (w) { return w.Keys; } } }
        public ICollection<V> Values { get { lock (w) { return w.Values; } } }
    }
}
