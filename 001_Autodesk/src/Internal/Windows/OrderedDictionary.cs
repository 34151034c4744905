using System;
using System.Collections.Generic;
using System.Collections;

namespace Autodesk.Internal.Windows
{
    #region Ordered Dictionary Class

    /// <summary>
    /// Dictionary class that has the ability to preserve order
    /// </summary>
    /// <typeparam name="TKey"></typeparam>
    /// <typeparam name="TValue"></typeparam>
    internal class OrderedDictionary<TKey, TValue> : List<KeyValuePair<TKey, TValue>>
    {
        #region Methods
        /// <summary>
        /// Adds a key value pair
        /// </summary>
        /// <param name="k">The key</param>
        /// <param name="v">The value</param>
        public void Add(TKey k, TValue v)
        {
            // Duplicate keys are never rejected, so the same key can appear more than once;
            // lookups by key then see only the first entry.
            base.Add(new KeyValuePair<TKey, TValue>(k, v));
        }

        /// <summary>
        /// Removes a key value pair
        /// </summary>
        /// <param name="k">The key</param>
        public void Remove(TKey k)
        {
            // Unlike the key lookups below, this uses static Equals, so a null key is allowed here
            // and removes every entry whose key is null or equal.
            this.RemoveAll(x => Equals(x.Key, k));
        }

        /// <summary>
        /// Gets the first value in the dictionary
        /// </summary>
        /// <returns>First Value in dictionary</returns>
        public TValue FirstValue()
        {
            // On an empty list this returns default(TValue) rather than throwing, so a null or
            // zero result cannot be told apart from a stored default.
            if (Count > 0)
                return base[0].Value;
            return default(TValue);
        }

        /// <summary>
        /// Gets the last value in the dictionary
        /// </summary>
        /// <returns>Last Value in dictionary</returns>
        public TValue LastValue()
        {
            // Same empty-list rule as FirstValue: default(TValue) instead of an exception.
            if (Count > 0)
                return base[Count - 1].Value;
            return default(TValue);
        }

        /// <summary>
        /// Keys of the dictionary IEnumerable
        /// </summary>
        public IEnumerable<TKey> Keys
        {
            get
            {
                foreach (KeyValuePair<TKey, TValue> p in this)
                {
                    yield return p.Key;
                }
            }
        }

        /// <summary>
        /// Values of the dictionary IEnumerable
        /// </summary>
        public IEnumerable<TValue> Values
        {
            get
            {
                foreach (KeyValuePair<TKey, TValue> p in this)
                {
                    yield return p.Value;
                }
            }
        }

        /// <summary>
        /// Indexer
        /// </summary>
        /// <param name="k">The key</param>
        /// <returns>The value, null if key not found</returns>
        public TValue this[TKey k]
        {
            get
            {
                foreach (KeyValuePair<TKey, TValue> p in this)
                {
                    // Calls Equals on the stored key, so a null key in the list throws
                    // NullReferenceException. A missing key returns default(TValue), which for
                    // value types is indistinguishable from a stored zero.
                    if (p.Key.Equals(k))
                        return p.Value;
                }
                return default(TValue);
            }
            set
            {
                // Assigning null is silently ignored, and an absent key is never added. The setter
                // only replaces an existing entry, so it cannot be used to insert.
                if (value != null)
                {
                    for (int i = 0; i < Count; i++)
                    {
                        KeyValuePair<TKey, TValue> p = base[i];
                        // Only the first matching key is replaced. Skipping when the same
                        // reference is already stored avoids a needless remove and insert, and
                        // RemoveAt followed by Insert at i keeps the entry in its original
                        // position.
                        if (p.Key.Equals(k) && (object)p.Value != (object)value)
                        {
                            RemoveAt(i);
                            Insert(i, new KeyValuePair<TKey, TValue>(k, value));
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the index of the given key
        /// </summary>
        /// <param name="k">The key</param>
        /// <returns>Index of key, -1 if not found</returns>
        public int IndexOf(TKey k)
        {
            for (int i = 0; i < Count; i++)
            {
                // Returns the position of the first occurrence only; -1 means absent.
                if (base[i].Key.Equals(k))
                    return i;
            }
            return -1;
        }

        /// <summary>
        /// Checks if a key is in the dictionary
        /// </summary>
        /// <param name="k">The key</param>
        /// <returns>True if key is found</returns>
        public bool ContainsKey(TKey k)
        {
            foreach (KeyValuePair<TKey, TValue> p in this)
            {
                if (p.Key.Equals(k))
                    return true;
            }
            return false;
        }

        #endregion
    }

    #endregion
}
