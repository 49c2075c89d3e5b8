/*
 * Wraps any IDictionary and runs each member under a lock on the wrapped dictionary object, so
 * callers on different threads take turns on the one instance. Enumeration hands out a copy of the
 * entries taken under the lock, not a live view. Keys and Values return whatever the inner
 * dictionary returns, and the lock is released as soon as the property returns, so later reads of
 * those collections are not covered by it. Any other code that locks on the same inner dictionary
 * shares this lock.
 */
using System;
using System.Collections.Generic;

namespace AlvoZo.Shared.Classes
{
    public class ConcurrentDictionaryWrapper<K, V> : IDictionary<K, V>
    {
        /// <summary>
        /// Serves as both the store and the lock object; a null argument only surfaces on the first
        /// member call, where locking on null throws ArgumentNullException.
        /// </summary>
        private readonly IDictionary<K, V> _dictionary;

        public ConcurrentDictionaryWrapper(IDictionary<K,V> wrapper)
        {
            _dictionary = wrapper;
        }
        public IEnumerator<KeyValuePair<K, V>> GetEnumerator()
        {
            lock (_dictionary)
            {
                // The entries are copied while the lock is held; moving through the copy runs
                // outside the lock.
                return new List<KeyValuePair<K, V>>(_dictionary).GetEnumerator();
            }
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            lock (_dictionary)
            {
                // The generic overload locks the same object again; Monitor locks are re-entrant
                // on one thread, so this nested lock does not block.
                return GetEnumerator();
            }
        }

        public void Add(KeyValuePair<K, V> item)
        {
            lock (_dictionary)
            {
                _dictionary.Add(item);
            }
        }

        public void Clear()
        {
            lock (_dictionary)
            {
                _dictionary.Clear();
            }
        }

        public bool Contains(KeyValuePair<K, V> item)
        {
            lock (_dictionary)
            {
                return _dictionary.Contains(item);
            }
        }

        public void CopyTo(KeyValuePair<K, V>[] array, int arrayIndex)
        {
            lock (_dictionary)
            {
                _dictionary.CopyTo(array, arrayIndex);
            }
        }

        public bool Remove(KeyValuePair<K, V> item)
        {
            lock (_dictionary)
            {
                return _dictionary.Remove(item);
            }
        }

        /// <summary>
        /// Each call takes the lock separately, so a Count or ContainsKey result may be stale by
        /// the time the caller follows it with another call.
        /// </summary>
        public int Count { get { lock (_dictionary) { return _dictionary.Count; } } }
        public bool IsReadOnly { get { lock (_dictionary) { return _dictionary.IsReadOnly; } } }

        public bool ContainsKey(K key)
        {
            lock (_dictionary)
            {
                return _dictionary.ContainsKey(key);
            }
        }

        public void Add(K key, V value)
        {
            lock (_dictionary)
            {
                _dictionary.Add(key, value);
            }
        }

        public bool Remove(K key)
        {
            lock (_dictionary)
            {
                return _dictionary.Remove(key);
            }
        }

        public bool TryGetValue(K key, out V value)
        {
            lock (_dictionary)
            {
                return _dictionary.TryGetValue(key, out value);
            }
        }

        public V this[K key]
        {
            get { lock (_dictionary) { return _dictionary[key]; } }
            set { lock (_dictionary) { _dictionary[key] = value; } }
        }

        public ICollection<K> Keys { get { lock (_dictionary) { return _dictionary.Keys; } } }
        public ICollection<V> Values { get { lock (_dictionary) { return _dictionary.Values; } } }
    }
}
