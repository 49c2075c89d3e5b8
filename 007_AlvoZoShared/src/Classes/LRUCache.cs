/*
 * Keeps at most a set number of key/value pairs and evicts the least recently used one when a new
 * key arrives at capacity. A Dictionary maps each key to its node in a LinkedList ordered from
 * least to most recently used. Reads through the indexer or TryGetValue, and every add or
 * overwrite, put the node at the end, and eviction takes the first node. An optional callback
 * receives each value as it leaves through eviction, Remove or Clear, and LRUCacheDisposable also
 * disposes values on those paths. Enumeration, Keys, Values and CopyTo return snapshots in
 * oldest-first order and do not refresh entries.
 */
using System;
using System.Collections.Generic;

namespace AlvoZo.Shared.Classes
{
    /// <summary>
    /// Least recently used cache implementation. You can say, this is an ordered dictionary, which can only up to the capacity.
    /// If the capacity is reached, when adding an object, the least recently used item gets removed.
    /// Acceses are this[key], TryGetValue(key) and Add(key,value). Overwriting an existing key 'refreshes' it, that is, it is moved to the end of the
    /// list.
    /// Implements IDictionary so you can iterate it and get stuff.
    /// 
    /// opposed to other versions of the lru cache, this version does not need to be disposed after use.
    /// 
    /// </summary>
    public class LRUCache<K, V> : IDictionary<K, V>
    {
        int _MaxLRUcapacity;

        public int MaxLRUCapacity { get { return _MaxLRUcapacity; } protected set { _MaxLRUcapacity = value; } }
        public delegate void OnRemoved(V obj);
        protected readonly OnRemoved _delOnRemoved;

        /// <summary>
        /// The key is stored beside the value so that evicting the list's first node can also
        /// remove its entry from _cacheMap.
        /// </summary>
        protected class LRUCacheItem<T2, T3>
        {
            public LRUCacheItem(T2 k, T3 v) { Key = k; value = v; }
            public T2 Key;
            public T3 value;
        }

        /// <summary>
        /// _cacheMap and _lruList hold the same entries; each add and remove path updates both, so
        /// Count, read from the list, matches the map.
        /// </summary>
        protected readonly Dictionary<K, LinkedListNode<LRUCacheItem<K, V>>> _cacheMap;
        protected readonly LinkedList<LRUCacheItem<K, V>> _lruList;

        public LRUCache(int maxLRUCapacity) : this(maxLRUCapacity, null) { }
        public LRUCache(int maxLRUCapacity, OnRemoved delOnRemoved)
        {
            MaxLRUCapacity = maxLRUCapacity;
            _delOnRemoved = delOnRemoved;
            // Dictionary throws ArgumentOutOfRangeException for a negative capacity; otherwise the
            // initial size is only a hint and does not limit growth.
            _cacheMap = new Dictionary<K, LinkedListNode<LRUCacheItem<K, V>>>(maxLRUCapacity);
            _lruList = new LinkedList<LRUCacheItem<K, V>>();
        }

        #region IDictionary<K,V> Members

        public bool Remove(KeyValuePair<K, V> item)
        {
            return this.Remove(item.Key);
        }

        public int Count { get { return _lruList.Count; } }

        public bool IsReadOnly { get { return false; } }

        public ICollection<K> Keys
        {
            get
            {
                List<K> l = new List<K>(_lruList.Count);
                foreach (LRUCacheItem<K, V> i in _lruList)
                {
                    l.Add(i.Key);
                }
                return l;
            }
        }

        public ICollection<V> Values
        {
            get
            {
                List<V> l = new List<V>(_lruList.Count);
                foreach (LRUCacheItem<K, V> i in _lruList)
                {
                    l.Add(i.value);
                }
                return l;
            }
        }


        public void Add(KeyValuePair<K, V> item)
        {
            this.Add(item.Key, item.Value);
        }

        public virtual void Clear()
        {
            if (_delOnRemoved != null)
            {
                // Iterating a copy keeps a callback that changes the cache from invalidating the
                // loop; callback exceptions are swallowed so every value is still reported and
                // both collections are still emptied.
                List<LRUCacheItem<K, V>> l = new List<LRUCacheItem<K, V>>(_lruList);
                foreach (LRUCacheItem<K, V> kv in l)
                    try { _delOnRemoved(kv.value); }
                    catch { }
            }
            _cacheMap.Clear();
            _lruList.Clear();
        }

        /// <summary>
        /// Matches by key only; the value in item is not compared.
        /// </summary>
        public bool Contains(KeyValuePair<K, V> item)
        {
            return _cacheMap.ContainsKey(item.Key);
        }

        public void CopyTo(KeyValuePair<K, V>[] array, int arrayIndex)
        {
            int x = 0;
            foreach (LRUCacheItem<K, V> kvp in _lruList)
                array[x++ + arrayIndex] = new KeyValuePair<K, V>(kvp.Key, kvp.value);
        }


        public bool ContainsKey(K key)
        {
            return _cacheMap.ContainsKey(key);
        }

        public void Add(K key, V val)
        {
            this.Add(key, val, false);
        }

        public V this[K key]
        {
            get
            {
                LinkedListNode<LRUCacheItem<K, V>> n;
                if (_cacheMap.TryGetValue(key, out n))
                {
                    V val = n.Value.value;
                    // Unlinking and re-appending the same node makes this key the most recently
                    // used without touching _cacheMap.
                    _lruList.Remove(n);
                    _lruList.AddLast(n);
                    return val;
                }

                throw new KeyNotFoundException(key.ToString());
            }
            set
            {
                this.Add(key, value, true);
            }
        }

        public IEnumerator<KeyValuePair<K, V>> GetEnumerator()
        {
            List<KeyValuePair<K, V>> l = new List<KeyValuePair<K, V>>(_lruList.Count);
            foreach (LRUCacheItem<K, V> kvp in _lruList)
            {
                l.Add(new KeyValuePair<K, V>(kvp.Key, kvp.value));
            }

            return l.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        public bool TryGetValue(K key, out V v)
        {
            LinkedListNode<LRUCacheItem<K, V>> n;
            if (_cacheMap.TryGetValue(key, out n))
            {
                V val = n.Value.value;
                _lruList.Remove(n);
                _lruList.AddLast(n);
                v = val;
                return true;
            }
            v = default(V);
            return false;
        }
        #endregion

        /// <summary>
        /// Example with capacity 2: Add(A), Add(B), then this[A] reorders the list to B, A; Add(C)
        /// finds Count 2 &gt;= 2, RemoveFirst evicts B, and the list becomes A, C. With a capacity
        /// of 0 or less the check always passes, so each new key evicts the previous one and one
        /// entry remains.
        /// </summary>
        protected void Add(K key, V val, bool bOverride)
        {
            {
                LinkedListNode<LRUCacheItem<K, V>> node = new LinkedListNode<LRUCacheItem<K, V>>(new LRUCacheItem<K, V>(key, val));
                if (bOverride)
                {
                    //iss a hash map:
                    LinkedListNode<LRUCacheItem<K, V>> old;
                    // Overwriting an existing key does not evict, since the count stays the same,
                    // and the old value is dropped without passing through _delOnRemoved or
                    // disposal.
                    if (_cacheMap.TryGetValue(key, out old))
                    {
                        //item with the key already exists. remove it from the linked list so we can append it
                        _lruList.Remove(old);
                    }
                    else
                        //it doesn't. just the usual checks:
                        if (_cacheMap.Count >= MaxLRUCapacity)
                        {
                            RemoveFirst();
                        }
                    //now update the hash.
                    _cacheMap[key] = node;
                    _lruList.AddLast(node);
                }
                else
                {
                    if (_cacheMap.Count >= MaxLRUCapacity)
                    {
                        RemoveFirst();
                    }
                    // Dictionary.Add throws ArgumentException when the key is already present;
                    // only the indexer setter takes the overwrite path.
                    _cacheMap.Add(key, node);
                    _lruList.AddLast(node);
                }
            }
        }

        public virtual void RemoveFirst()
        {
            // Remove from LRUPriority
            if (_lruList.Count == 0)
                return;
            LinkedListNode<LRUCacheItem<K, V>> node = _lruList.First;
            // The callback runs before the node is unlinked; if it throws, the entry stays in both
            // collections.
            if (_delOnRemoved != null)
                _delOnRemoved(node.Value.value);
            _lruList.RemoveFirst();

            // Remove from cache
            _cacheMap.Remove(node.Value.Key);
        }

        /// <summary>
        /// Same order as RemoveFirst: callback first, then both structures are updated; a key that
        /// is not present returns false with no callback.
        /// </summary>
        public virtual bool Remove(K key)
        {
            if (_cacheMap.ContainsKey(key))
            {
                LinkedListNode<LRUCacheItem<K, V>> lrun = this._cacheMap[key];
                if (_delOnRemoved != null)
                    _delOnRemoved(lrun.Value.value);
                _cacheMap.Remove(key);
                _lruList.Remove(lrun);
                return true;
            }

            return false;
        }
    }


    /// <summary>
    /// cache cleaning up after itself.
    /// The only difference here is that items in the cache get disposed automatically.After you clear(), the cache
    /// is principally dead.
    /// </summary>
    public class LRUCacheDisposable<K, V> : LRUCache<K, V> where V : IDisposable
    {
        public LRUCacheDisposable(int maxLRUCapacity, OnRemoved onRemoved) : base(maxLRUCapacity, onRemoved) { }
        public LRUCacheDisposable(int maxLRUCapacity) : base(maxLRUCapacity) { }

        /// <summary>
        /// Works from a Values snapshot, oldest first, calling the callback and then Dispose on
        /// each value and swallowing exceptions from both so every value is attempted.
        /// </summary>
        public override void Clear()
        {
            List<V> removed = new List<V>(Values);
            foreach (V item in removed)
            {
                if (_delOnRemoved != null)
                    try { _delOnRemoved(item); }
                    catch { }

                try { item.Dispose(); }
                catch { }
            }
            _cacheMap.Clear();
            _lruList.Clear();
        }

        public override void RemoveFirst()
        {
            if (_lruList.Count == 0)
                return;
            V node = _lruList.First.Value.value;
            // A null value skips both the callback and Dispose, but its entry is still removed
            // from both collections.
            if (node != null)
            {
                if (_delOnRemoved != null)
                    _delOnRemoved(node);
                // Dispose runs after the callback, so the callback still receives an undisposed
                // object.
                node.Dispose();
            }

            LinkedListNode<LRUCacheItem<K, V>> n = _lruList.First;
            _lruList.RemoveFirst();
            _cacheMap.Remove(n.Value.Key);
        }

        public override bool Remove(K key)
        {
            if (_cacheMap.ContainsKey(key))
            {
                LinkedListNode<LRUCacheItem<K, V>> lrun = this._cacheMap[key];
                V value = lrun.Value.value;
                if (value != null)
                {
                    if (_delOnRemoved != null)
                        _delOnRemoved(value);
                    value.Dispose();
                }

                _cacheMap.Remove(key);
                _lruList.Remove(lrun);
                return true;
            }
            else return false;
        }

    }
}
