/*
 * Stores values in a two-level map from a row key to a column dictionary. Every read runs under
 * the read lock and every change under the write lock of one ReaderWriterLockSlim. Most members
 * catch their own exceptions and return a default, false, -1 or an empty result instead of
 * throwing, so a missing row or column usually shows up as a quiet no-op. Lookups by value scan
 * every row and compare ToString forms case-insensitively. Dispose clears the rows and then
 * disposes the lock, after which every member that takes the lock fails.
 */
using System.Collections;
using System.Collections.Generic;
using System.Threading;

namespace App {

    public class Table<TRow, TColumn, TValue> : ITable, ICollection, IEnumerable, System.IDisposable {

        /// <summary>
        /// The row indexer and TryGetValue hand out copies of the inner dictionaries, taken under
        /// the lock.
        /// </summary>
        internal readonly Dictionary<TRow, Dictionary<TColumn, TValue>> table = new Dictionary<TRow, Dictionary<TColumn, TValue>>();

        /// <summary>
        /// The lock allows no recursion by default, so a member called while the same thread
        /// already holds it throws.
        /// </summary>
        protected ReaderWriterLockSlim _lock = new ReaderWriterLockSlim();

        /// <summary>
        /// These ICollection members throw NotSupportedException whenever they are used.
        /// </summary>
        [System.Obsolete]
        public bool IsSynchronized => throw new System.NotSupportedException("Table.IsSynchronized은 사용 금지됨");

        [System.Obsolete]
        public object SyncRoot => throw new System.NotSupportedException("Table.SyncRoot은 사용 금지됨");

        [System.Obsolete]
        public void CopyTo(System.Array array, int index) => throw new System.NotSupportedException("Table.CopyTo()은 사용 금지됨");

        /// <summary>
        /// Non-generic enumeration walks the same row copy that getDictionaryEnumerator makes.
        /// </summary>
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator () {
            return getDictionaryEnumerator();
        }

        public TValue this[TRow row, TColumn column] {
            // A missing row or column raises KeyNotFoundException, which the catch turns into
            // default(TValue).
            get {
                try {
                    _lock.EnterReadLock();
                    return table[row][column];
                }
                catch { return default; }
                finally {
                    _lock.ExitReadLock();
                }
            }
            set {
                try {
                    _lock.EnterWriteLock();
                    // Creates the row on its first write, then adds or overwrites the column.
                    if (!table.ContainsKey(row))
                        table[row] = new Dictionary<TColumn, TValue>();
                    table[row][column] = value;
                }
                finally {
                    _lock.ExitWriteLock();
                }
            }
        }

        /// <summary>
        /// Getter returns default, which is null, for an unknown row; a copy of the inner
        /// dictionary is returned, not the live one.
        /// </summary>
        public Dictionary<TColumn, TValue> this[TRow row] {
            get {
                try {
                    _lock.EnterReadLock();
                    // A row stored as null makes the copy throw, and the catch turns that into
                    // null.
                    return new Dictionary<TColumn, TValue>(table[row]);
                }
                catch { return default; }
                finally {
                    _lock.ExitReadLock();
                }
            }
            // Stores the given dictionary itself, not a copy, so the caller and the table share
            // it; null is stored as well.
            set {
                try {
                    _lock.EnterWriteLock();
                    table[row] = value;
                }
                finally {
                    _lock.ExitWriteLock();
                }
            }
        }

        /// <summary>
        /// Returns false for a missing row or column; a row stored as null throws on the inner
        /// lookup, and the catch also yields false.
        /// </summary>
        public bool TryGetValue (TRow row, TColumn column, out TValue value) {
            value = default;
            _lock.EnterReadLock();
            try {
                if (!table.TryGetValue(row, out Dictionary<TColumn, TValue> subdic))
                    return false;
                return subdic.TryGetValue(column, out value);
            }
            catch { return false; }
            finally {
                _lock.ExitReadLock();
            }
        }

        public bool TryGetValue (TRow row, out Dictionary<TColumn, TValue> value) {
            _lock.EnterReadLock();
            try {
                if (!table.TryGetValue(row, out value))
                    return false;
                // A row stored as null reports true with a null value.
                if (value != null) value = new Dictionary<TColumn, TValue>(value);
                return true;
            }
            catch {
                value = default;
                return false;
            }
            finally {
                _lock.ExitReadLock();
            }
        }

        /// <summary>
        /// Has no catch, so a null row key or a row stored as null throws to the caller.
        /// </summary>
        public bool containsKey (TRow row, TColumn column) {
            _lock.EnterReadLock();
            try {
                if (!table.ContainsKey(row))
                    return false;
                return table[row].ContainsKey(column);
            }
            finally {
                _lock.ExitReadLock();
            }
        }

        public bool containsKey (TRow row) {
            _lock.EnterReadLock();
            try {
                return table.ContainsKey(row);
            }
            finally {
                _lock.ExitReadLock();
            }
        }

        /// <summary>
        /// A missing row is ignored by the catch.
        /// </summary>
        public void remove (TRow row, TColumn column) {
            _lock.EnterWriteLock();
            try {
                table[row].Remove(column);
            }
            catch { }
            finally {
                _lock.ExitWriteLock();
            }
        }

        public void remove (TRow row) {
            _lock.EnterWriteLock();
            try {
                table.Remove(row);
            }
            catch { }
            finally {
                _lock.ExitWriteLock();
            }
        }

        /// <summary>
        /// Unlike the indexer, Add keeps the existing value: a duplicate column throws inside and
        /// the new value is dropped.
        /// </summary>
        public void add (TRow row, TColumn column, TValue value) {
            _lock.EnterWriteLock();
            try {
                if (!table.ContainsKey(row))
                    table[row] = new Dictionary<TColumn, TValue>();
                table[row].Add(column, value);
            }
            catch { }
            finally {
                _lock.ExitWriteLock();
            }
        }

        /// <summary>
        /// A row that already exists keeps its old dictionary, and the given one is dropped.
        /// </summary>
        public void add (TRow row, Dictionary<TColumn, TValue> value) {
            _lock.EnterWriteLock();
            try {
                table.Add(row, value);
            }
            catch { }
            finally {
                _lock.ExitWriteLock();
            }
        }

        public void clear () {
            _lock.EnterWriteLock();
            try {
                table.Clear();
            }
            catch { }
            finally {
                _lock.ExitWriteLock();
            }
        }

        /// <summary>
        /// Empties the row but keeps its key, so containsKey(row) stays true; a missing row is
        /// ignored.
        /// </summary>
        public void clear (TRow row) {
            _lock.EnterWriteLock();
            try {
                table[row].Clear();
            }
            catch { }
            finally {
                _lock.ExitWriteLock();
            }
        }

        /// <summary>
        /// Counts rows, not cells.
        /// </summary>
        public int Count {
            get {
                _lock.EnterReadLock();
                try {
                    return table.Count;
                }
                finally {
                    _lock.ExitReadLock();
                }
            }
        }

        /// <summary>
        /// Returns -1 when the row is missing or stored as null.
        /// </summary>
        public int getColumnCount (TRow row) {
            _lock.EnterReadLock();
            try {
                return table[row].Count;
            }
            catch { return -1; }
            finally {
                _lock.ExitReadLock();
            }
        }

        /// <summary>
        /// The enumerators walk a copy of the rows taken under the lock, so rows added or removed
        /// while iterating do not disturb them.
        /// </summary>
        public IDictionaryEnumerator getDictionaryEnumerator () {
            _lock.EnterReadLock();
            try {
                // Only the outer map is copied; each pair still holds the live column dictionary.
                return new Dictionary<TRow, Dictionary<TColumn, TValue>>(table).GetEnumerator();
            }
            finally {
                _lock.ExitReadLock();
            }
        }

        public IEnumerator<KeyValuePair<TRow, Dictionary<TColumn, TValue>>> getEnumerator () {
            _lock.EnterReadLock();
            try {
                return new Dictionary<TRow, Dictionary<TColumn, TValue>>(table).GetEnumerator();
            }
            finally {
                _lock.ExitReadLock();
            }
        }

        /// <summary>
        /// A missing row gives null rather than an empty enumerator.
        /// </summary>
        public IEnumerator<KeyValuePair<TColumn, TValue>> getRowEnumerator (TRow row) {
            _lock.EnterReadLock();
            try {
                return new Dictionary<TColumn, TValue>(table[row]).GetEnumerator();
            }
            catch { return default; }
            finally {
                _lock.ExitReadLock();
            }
        }

        /// <summary>
        /// Returns the first match in Dictionary enumeration order, which is unspecified, so with
        /// several matching rows any of them may come back. Column names are compared by ToString
        /// as well, so "Name" matches a column "NAME".
        /// </summary>
        public TRow getKey (TColumn columnName, TValue columnValue, TRow defaultValue) {
            _lock.EnterReadLock();
            try {
                foreach (KeyValuePair<TRow, Dictionary<TColumn, TValue>> entry in table) {
                    foreach (KeyValuePair<TColumn, TValue> entrySub in entry.Value) {
                        // A null columnName or column value makes ToString throw; the catch ends
                        // the search and defaultValue is returned. A null stored value matches none.
                        if (columnName.ToString().Equals(
                            entrySub.Key.ToString(), System.StringComparison.CurrentCultureIgnoreCase)
                                 &&
                                columnValue.ToString().Equals(
                                  entrySub.Value?.ToString(), System.StringComparison.CurrentCultureIgnoreCase)) {
                            return entry.Key;
                        }
                    }
                }
            }
            catch { }
            finally {
                _lock.ExitReadLock();
            }
            return defaultValue;
        }

        /// <summary>
        /// A row matches only if it has every listed column and each value matches. Columns are
        /// looked up by exact key here, not by ToString. With an empty list the first row matches;
        /// with fewer values than names the index error ends the scan and defaultValue is returned.
        /// </summary>
        public TRow getKey (TColumn[] columnNames, TValue[] columnValues, TRow defaultValue) {
            _lock.EnterReadLock();
            try {
                foreach (KeyValuePair<TRow, Dictionary<TColumn, TValue>> entry in table) {
                    bool found = true;
                    for (int i = 0; i < columnNames.Length; i++) {
                        if (!entry.Value.TryGetValue(columnNames[i], out TValue subvalue)) {
                            found = false;
                            break;
                        }
                        if (!columnValues[i].ToString().Equals(
                             subvalue?.ToString(), System.StringComparison.CurrentCultureIgnoreCase)) {
                            found = false;
                            break;
                        }
                    }
                    if (found) return entry.Key;
                }
            }
            catch { }
            finally {
                _lock.ExitReadLock();
            }
            return defaultValue;
        }

        /// <summary>
        /// An error part way through returns the rows collected so far.
        /// </summary>
        public List<TRow> getKeys (TColumn[] columnNames, TValue[] columnValues) {
            List<TRow> result = new List<TRow>();
            _lock.EnterReadLock();
            try {
                foreach (KeyValuePair<TRow, Dictionary<TColumn, TValue>> entry in table) {
                    bool found = true;
                    for (int i = 0; i < columnNames.Length; i++) {
                        if (!entry.Value.TryGetValue(columnNames[i], out TValue subvalue)) {
                            found = false;
                            break;
                        }
                        if (!columnValues[i].ToString().Equals(
                             subvalue?.ToString(), System.StringComparison.CurrentCultureIgnoreCase)) {
                            found = false;
                            break;
                        }
                    }
                    if (found) result.Add(entry.Key);
                }
            }
            catch { }
            finally {
                _lock.ExitReadLock();
            }
            return result;
        }

        /// <summary>
        /// A row with two columns whose names differ only by case, both holding the value, is added
        /// twice.
        /// </summary>
        public List<TRow> getKeys (TColumn columnName, TValue columnValue) {
            List<TRow> result = new List<TRow>();
            _lock.EnterReadLock();
            try {
                foreach (KeyValuePair<TRow, Dictionary<TColumn, TValue>> entry in table) {
                    foreach (KeyValuePair<TColumn, TValue> entrySub in entry.Value) {
                        if (columnName.ToString().Equals(
                            entrySub.Key.ToString(), System.StringComparison.CurrentCultureIgnoreCase)
                                 &&
                                columnValue.ToString().Equals(
                                  entrySub.Value?.ToString(), System.StringComparison.CurrentCultureIgnoreCase)) {
                            result.Add(entry.Key);
                        }
                    }
                }
            }
            catch { }
            finally {
                _lock.ExitReadLock();
            }
            return result;
        }

        /// <summary>
        /// After this, members that take the lock throw ObjectDisposedException.
        /// </summary>
        public void Dispose () {
            clear();
            _lock.Dispose();
        }
    }
}
