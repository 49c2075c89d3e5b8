/*
 * Provides a bounded stack that raises Modified after every Push, Pop and Clear, so listeners can
 * refresh without polling. Items sit in a linked list with the top at the front, which lets Push
 * drop the oldest item from the back in constant time. Dispose clears the stack and then detaches
 * all event handlers.
 */
using Shared.Core.Helper;
using System;
using System.Collections.Generic;
using System.Linq;

namespace AlvoZo.Utils {
    /// <summary>
    /// Implementiert einen stack, der sich nur die letzten 40 elemente merkt.
    /// zusätzlich wird ein event geworfen, wenn der Stack geändert wurde.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    [Serializable]
    public class LimitedStack<T> : IDisposable {
        private readonly LinkedList<T> _list;
        public event EventHandler Modified;

        public int Count
        {
            get { return _list.Count; }
        }

        public LimitedStack()
        {
            _list = new LinkedList<T>();
        }

        public void Push(T value)
        {
            // At the limit the oldest item is dropped before the new one goes on top: after
            // pushing 1 to 41, the stack holds 41 down to 2 and Count stays 40.
            if (_list.Count == 40)
                _list.RemoveLast();
            _list.AddFirst(value);

            if (Modified != null) Modified(this, EventArgs.Empty);
        }

        public T Pop()
        {
            if (_list.Count > 0)
            {
                T value = _list.First.Value;
                _list.RemoveFirst();

                if (Modified != null) Modified(this, EventArgs.Empty);
                return value;
            }
            throw new InvalidOperationException("Stack is empty.");
        }

        public T Peek()
        {
            if (_list.Count > 0)
            {
                T value = _list.First.Value;
                return value;
            }
            throw new InvalidOperationException("Stack is empty.");
        }

        public void Clear()
        {

            _list.Clear();
            // Raised even when the stack was already empty.
            if (Modified != null) Modified(this, EventArgs.Empty);
        }

        public bool IsTop(T value)
        {
            bool bIsTop = false;
            if (Count > 0)
            {
                // Compares using the top item's Equals, so the top item must not be null when the
                // stack is not empty.
                bIsTop = Peek().Equals(value);
            }
            return bIsTop;
        }
        public bool Contains(T value)
        {
            bool bContains = false;
            if (Count > 0)
            {
                bContains =  _list.Contains(value);
            }
            return bContains;
        }

        public System.Collections.IEnumerator GetEnumerator()
        {
            // Enumerates from top to bottom, newest item first.
            return _list.GetEnumerator();
        }

        public void Dispose() {
            // Clearing first lets listeners see one last Modified before their handlers are
            // removed.
            Clear();
            EventHelper.RemoveAllEventHandlers(this);
        }

    }
}
