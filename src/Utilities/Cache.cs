/*
 * Stores key/value pairs up to a fixed count under one lock, evicting in insertion order. Add
 * enqueues only keys not yet present, so overwriting a key changes its value but not its age, and
 * Get never changes the order. With capacity 2, adding a, b and then c removes a, so Get(a) then
 * returns null.
 */
using System.Collections.Generic;

namespace Mobster.Utilities
{
    /// <summary>
    /// Keeps at most capacity entries; adding past that drops the oldest entry.
    /// </summary>
    public class Cache
    {
        readonly int capacity;
        readonly Dictionary<object, object> entries = new Dictionary<object, object>();
        readonly Queue<object> order = new Queue<object>();

        public Cache(int capacity)
        {
            this.capacity = capacity;
        }

        public object Get(object key)
        {
            lock (entries)
            {
                object value;
                return entries.TryGetValue(key, out value) ? value : null;
            }
        }

        public void Add(object key, object value)
        {
            lock (entries)
            {
                if (!entries.ContainsKey(key))
                {
                    order.Enqueue(key);
                    // Eviction runs before the store below, so the dictionary returns to capacity
                    // entries once the new key is written.
                    if (order.Count > capacity)
                        entries.Remove(order.Dequeue());
                }
                entries[key] = value;
            }
        }
    }
}
