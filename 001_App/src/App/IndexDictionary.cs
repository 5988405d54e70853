/*
 * Extends a key-sorted dictionary with position-based access and with queries that match values by
 * the contents of their named members. Positions follow the sorted key order, so adding or
 * removing a key shifts the position of every later key. Both find overloads call the array form
 * of finds and return its first match, or a default when nothing matches.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace App
{
    public class IndexDictionary<TKey, TValue> : SortedDictionary<TKey, TValue>
    {
        /// <summary>
        /// Copies the keys into a new list on each call and returns -1 when the key is absent.
        /// </summary>
        public int getIndex(TKey key) { return Keys.ToList().FindIndex(delegate (TKey k) { return k.Equals(key); }); }
        /// <summary>
        /// An out-of-range position yields the default key instead of throwing; getValueByIndex
        /// applies the same check, and setValueByIndex does nothing in that case.
        /// </summary>
        public TKey getKey(int index) { if (index < 0 || Keys.Count <= index) return default; return Keys.ToList()[index]; }
        public TValue getValueByIndex(int index) { if (index < 0 || Keys.Count <= index) return default; return this[Keys.ToList()[index]]; }
        public void setValueByIndex(int index, TValue value) { if (index < 0 || Keys.Count <= index) return; this[Keys.ToList()[index]] = value; }

        public TValue find(string fieldName, object fieldValue)
        {
            var list = finds(fieldName, fieldValue);
            if (list.Count > 0) return list[0];
            return default(TValue);
        }

        public TValue find(string[] fieldNames, object[] fieldValues)
        {
            var list = finds(fieldNames, fieldValues);
            if (list.Count > 0) return list[0];
            return default(TValue);
        }

        public List<TValue> finds(string fieldName, object fieldValue)
        {
            return finds(new string[] { fieldName }, new object[] { fieldValue });
        }

        public List<TValue> finds(string[] fieldNames, object[] fieldValues)
        {
            List<TValue> list = new List<TValue>();
            try
            {
                if (fieldNames == null) return list;
                if (fieldValues == null) return list;
                if (fieldNames.Length != fieldValues.Length) return list;

                foreach (var pair in this)
                {
                    var value = pair.Value;
                    int j = 0;
                    for (int i = 0; i < fieldNames.Length; i++)
                    {
                        var cur = value.getValue(fieldNames[i]);
                        if (!fieldValues[i].equalValue(cur)) break;
                        j++;
                    }

                    // A value matches only when every name passed: with names {A,B} where only A
                    // is equal, j stops at 1 and the value is left out.
                    if (fieldNames.Length == j)
                        list.Add(value);
                }
            }
            catch { }
            return list;
        }
    }
}
