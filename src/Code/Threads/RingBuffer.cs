/*
 * Keeps the most recent items up to a fixed capacity in a circular array, with one lock so a
 * worker thread can add while the UI reads. _start marks the slot of the oldest item and _count
 * the used slots. Every read maps logical index i to slot (_start + i) % capacity.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace DorlaDex.Code.Threads
{
    /// <summary>
    /// A buffer of fixed capacity; once full, each Add overwrites the oldest entry. Index 0 is the
    /// oldest entry still held.
    /// </summary>
    public class RingBuffer<T> : IEnumerable<T>
    {
        private readonly T[] _items;
        private int _start;
        private int _count;
        private readonly object _lock = new object();

        public RingBuffer(int capacity)
        {
            _items = new T[capacity];
        }

        public int Count
        {
            get { lock (_lock) return _count; }
        }

        public T this[int index]
        {
            get
            {
                lock (_lock)
                {
                    // The index counts from the oldest item held, valid from 0 to Count - 1.
                    if (index < 0 || index >= _count) throw new ArgumentOutOfRangeException("index");
                    return _items[(_start + index) % _items.Length];
                }
            }
        }

        public void Add(T item)
        {
            lock (_lock)
            {
                // While not full, the item goes after the last used slot. Once full, the oldest
                // slot is overwritten and _start moves on. For example, capacity 3 holding a,b,c:
                // adding d writes slot 0 and sets _start to 1, so this[0] is b.
                if (_count < _items.Length)
                {
                    _items[(_start + _count) % _items.Length] = item;
                    _count++;
                }
                else
                {
                    _items[_start] = item;
                    _start = (_start + 1) % _items.Length;
                }
            }
        }

        public int IndexOf(T item)
        {
            lock (_lock)
            {
                for (int i = 0; i < _count; i++)
                    if (EqualityComparer<T>.Default.Equals(_items[(_start + i) % _items.Length], item)) return i;
                return -1;
            }
        }

        /// <summary>
        /// The target array needs room for Count items starting at arrayIndex.
        /// </summary>
        public void CopyTo(T[] array, int arrayIndex)
        {
            lock (_lock)
            {
                for (int i = 0; i < _count; i++)
                    array[arrayIndex + i] = _items[(_start + i) % _items.Length];
            }
        }

        /// <summary>
        /// Enumerates a snapshot, so the worker thread may Add while the UI reads.
        /// </summary>
        public IEnumerator<T> GetEnumerator()
        {
            T[] copy;
            // CopyTo takes the same lock again, which works because Monitor locks are re-entrant
            // for the thread that holds them.
            lock (_lock)
            {
                copy = new T[_count];
                CopyTo(copy, 0);
            }
            return ((IEnumerable<T>)copy).GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
