/*
 * Stores values in a two-level map, row key to column key to value, guarded by one
 * ReaderWriterLockSlim: reads take the read lock and changes take the write lock, each released in
 * a finally block. Most lookups turn a missing row or column into a default result, such as
 * default(TValue), null, false or -1, rather than an exception, and most writers swallow
 * exceptions. Searches walk all rows under the read lock and match values by their ToString text
 * ignoring case. Dispose clears the rows and then disposes the lock, so no member can be used
 * afterwards.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;

namespace App {
    public class Table<TRow,TColumn,TValue> : ITable, ICollection, IDisposable {
        #region field
        /// <summary>
        /// The row indexer and TryGetValue hand out copies of the inner dictionaries, taken under
        /// the lock.
        /// </summary>
        internal readonly Dictionary<TRow,Dictionary<TColumn,TValue>> table = new Dictionary<TRow, Dictionary<TColumn, TValue>>();
        /// <summary>
        /// Every member shares this lock. It lets many readers in at once but admits a writer only
        /// alone.
        /// </summary>
        protected ReaderWriterLockSlim _lock = new ReaderWriterLockSlim();
        #endregion

        #region Implements ITable 

        public TValue this[TRow row, TColumn column] { 
            get {
                try {
                    this._lock.EnterReadLock();
                    // A missing row or column throws KeyNotFoundException, which the catch turns
                    // into default(TValue). A stored default and an absent cell therefore look the
                    // same.
                    return this.table[row][column];
                } catch {
                    return default(TValue);
                } finally {
                    this._lock.ExitReadLock();
                }
            } 
            set {
                try {
                    this._lock.EnterWriteLock();
                    // The setter creates the row on first use and overwrites an existing cell,
                    // unlike add(row, column, value).
                    if( !this.table.ContainsKey (row))
                        this.table[row] = new Dictionary<TColumn, TValue>();
                    this.table[row][column] = value;
                } finally {
                    this._lock.ExitWriteLock();
                }
            }
        }

        /// <summary>
        /// Returns a copy of the row taken under the lock, or null when the row is absent.
        /// </summary>
        public Dictionary<TColumn,TValue> this[TRow row] {
            get {
                try {
                    this._lock.EnterReadLock();
                    return new Dictionary<TColumn, TValue>(this.table[row]);
                } catch {
                    return null;
                } finally {
                    this._lock.ExitReadLock();
                }
            } set {
                try {
                    this._lock.EnterWriteLock();
                    // The caller's dictionary itself is stored, not a copy, and an existing row is
                    // replaced as a whole.
                    this.table[row] = value;
                } finally {
                    this._lock.ExitWriteLock();
                }
            }
        }

        public bool TryGetValue(TRow row, TColumn column, out TValue value) {
            value = default(TValue);
            this._lock.EnterReadLock();
            try {
                if( !this.table.TryGetValue(row, out var value1))
                    return false;

                // A found row with a missing column returns false, with value left at
                // default(TValue) by TryGetValue.
                return value1.TryGetValue(column, out value);
            } catch {
                return false;
            } finally {
                this._lock.ExitReadLock();
            }
        }

        public bool TryGetValue(TRow row, out Dictionary<TColumn, TValue> value) {
            this._lock.EnterReadLock();
            try {
                if (this.table.TryGetValue(row, out value) == false)
                    return false;
                // The copy keeps callers from changing the stored row. A stored null row comes
                // back as null with true.
                if (value != null) value = new Dictionary<TColumn, TValue>(value);
                return true;
            } catch {
                value = null;
                return false;
            } finally {
                this._lock.ExitReadLock();
            }
        }

        public bool containsKey(TRow row,TColumn column){ 
            this._lock.EnterReadLock();
            try {
                if (this.table.ContainsKey(row) == false)
                    return false;

                return this.table[row].ContainsKey(column);
            }finally {
                this._lock.ExitReadLock();
            }
        }
        public bool containsKey( TRow row){
            this._lock.EnterReadLock();
            try {
                return this.table.ContainsKey (row);

            }finally {
                this._lock.ExitReadLock();
            }
        }
        public void remove(TRow row,TColumn column){
            this._lock.EnterWriteLock();

            try {
                // A missing row throws KeyNotFoundException, which is ignored, so the call does
                // nothing. A missing column just makes Remove return false.
                this.table[row].Remove(column);
            }catch {

            } finally {
                this._lock.ExitWriteLock();
            }
        }
        public void remove(TRow row){
            this._lock.EnterWriteLock();

            try {
                // Removing an absent row makes Dictionary.Remove return false and changes nothing.
                this.table.Remove(row);
            }catch {

            } finally {
                this._lock.ExitWriteLock();
            }
        }
        
        public void add(TRow row, TColumn        column, TValue value) {
            this._lock.EnterWriteLock();

            try {
                if (table.ContainsKey(row) == false)
                    this.table[row] = new Dictionary<TColumn, TValue>();
                // Dictionary.Add throws on an existing column and the catch drops it, so add never
                // overwrites a cell. The row is still created if it was new.
                this.table[row].Add(column, value);
            } catch {

            } finally {
                this._lock.ExitWriteLock();
            }
        }

        public void add( TRow row, Dictionary<TColumn, TValue> value ) {
            this._lock.EnterWriteLock();

            try {
                // A duplicate row key throws and is swallowed, leaving the existing row in place.
                // The given dictionary is stored by reference.
                this.table.Add( row, value );
            } catch {

            } finally {
                this._lock.ExitWriteLock();
            }
        }
        
        public void clear(){
            this._lock.EnterWriteLock();
            try {
                this.table.Clear();
            }catch {

            } finally {
                this._lock.ExitWriteLock();
            }
        }
        public void clear(TRow row){
            this._lock.EnterWriteLock();
            try {
                // Only the row's cells are emptied. The row key stays, so Count and
                // containsKey(row) are unchanged.
                this.table[row].Clear();
            }catch {

            } finally {
                this._lock.ExitWriteLock();
            }
        }
        public int Count { 
            get {
                this._lock.EnterReadLock();
                try {
                    // This counts rows, not cells.
                    return this.table.Count;
                }finally {
                    this._lock.ExitReadLock();
                }
            }
        }
        public int getColumnCount(TRow row){
            this._lock.EnterReadLock();

            try {
                // -1 marks a missing row, which keeps it apart from a row that exists but has no
                // columns and returns 0.
                return this.table[row].Count;
            }catch {
                return -1;
            } finally {
                this._lock.ExitReadLock();
            }
        }

        // public interface implements
        IEnumerator IEnumerable.GetEnumerator() { return this.getDictionaryEnumerator(); }
        
        /// <summary>
        /// The enumerators walk a copy of the rows taken under the lock, so rows added or removed
        /// while iterating do not disturb them.
        /// </summary>
        public IDictionaryEnumerator getDictionaryEnumerator() { 
            this._lock.EnterReadLock();
            try {
                // The copy is shallow: the row dictionaries it yields are the table's own objects,
                // not copies.
                return new Dictionary<TRow, Dictionary<TColumn, TValue>>(this.table).GetEnumerator();
            } finally {
                this._lock.ExitReadLock();
            }
        }
        public IEnumerator<KeyValuePair<TRow,Dictionary<TColumn,TValue>>> getEnumerator() { 
            this._lock.EnterReadLock();

            try {
                return new Dictionary<TRow, Dictionary<TColumn, TValue>>(this.table).GetEnumerator();
            } finally {
                this._lock.ExitReadLock();
            }
        }
        
        /// <summary>
        /// Returns null for a missing row; like the other enumerators it walks a copy.
        /// </summary>
        public IEnumerator<KeyValuePair<TColumn,TValue>> getRowEnumerator(TRow row){ 
            this._lock.EnterReadLock();

            try {
                return new Dictionary<TColumn, TValue>(this.table[row]).GetEnumerator();
            } catch {
                return null;
            } finally {
                this._lock.ExitReadLock();
            }
        }
        
        public TRow getKey(TColumn columnName, TValue columnValue, TRow defaultValue){
            this._lock.EnterReadLock();

            try {
                foreach (var row in this.table) {
                    foreach (var column in row.Value) {
                        // Column keys are matched by their ToString text ignoring case under the
                        // current culture, not by dictionary equality, so the scan visits every
                        // cell of every row. The first match in Dictionary enumeration order wins,
                        // and that order is unspecified.
                        if (columnName.ToString().Equals(column.Key.ToString(), StringComparison.CurrentCultureIgnoreCase) == false)
                            continue;

                        // A null cell value compares as not equal. A null columnName or
                        // columnValue throws NullReferenceException, which the empty catch turns
                        // into defaultValue.
                        if (columnValue.ToString().Equals(column.Value?.ToString(), StringComparison.CurrentCultureIgnoreCase) == false)
                            continue;

                        return row.Key;
                    }
                }
            }catch {
                  
            } finally {
                this._lock.ExitReadLock();
            }
            return defaultValue;
        }

        public TRow getKey(TColumn[] columnNames, TValue[] columnValues, TRow defaultValue){
            this._lock.EnterReadLock();

            try {
                foreach (var row in this.table) {
                    var cond = true;
                    for( var i = 0; i < columnNames.Length; i++) {
                        // Here column keys are looked up exactly with the dictionary's comparer,
                        // and only values are compared as text. A row matches only when every pair
                        // does, so with empty arrays the first row enumerated is returned.
                        if( row.Value.TryGetValue(columnNames[i], out var value) == false) {
                            cond = false;
                            break;
                        }

                        // columnValues is read at the names' positions, so a shorter values array
                        // throws, and the catch returns defaultValue.
                        if( columnValues[i].ToString().Equals(value?.ToString(), StringComparison.CurrentCultureIgnoreCase) == false) {
                            cond = false;
                            break;
                        }
                    }

                    if( cond == false)
                        continue;

                    return row.Key;
                }
            }catch {
                  
            } finally {
                this._lock.ExitReadLock();
            }
            return defaultValue;
        }
        
        public List<TRow> getKeys(TColumn[] columnNames, TValue[] columnValues) {
            var rows = new List<TRow>();
            this._lock.EnterReadLock();

            try {
                foreach( var row in this.table) {
                    var cond = true;
                    for( var i = 0; i < columnNames.Length; i++) {
                        if( row.Value.TryGetValue(columnNames[i], out var value) == false) {
                            cond = false;
                            break;
                        }

                        // An exception in the middle of the scan ends the loop through the empty
                        // catch, and the rows collected so far are still returned.
                        if( columnValues[i].ToString().Equals(value?.ToString(), StringComparison.CurrentCultureIgnoreCase) == false) {
                            cond = false;
                            break;
                        }
                    }

                    if( cond == false)
                        continue;

                    rows.Add(row.Key);
                }
            } catch {

            } finally {
                this._lock.ExitReadLock();
            }

            return rows;
        }

        public List<TRow> getKeys(TColumn columnName, TValue columnValue) {
            var rows = new List<TRow>();
            this._lock.EnterReadLock();

            try {
                foreach( var row in this.table) {
                    foreach( var column in row.Value) {
                        // This uses the same text matching as getKey(TColumn, TValue, TRow), but
                        // collects the key of every matching row instead of returning the first.
                        if( columnName.ToString().Equals(column.Key.ToString(), StringComparison.CurrentCultureIgnoreCase) == false)
                            continue;

                        if( columnValue.ToString().Equals(column.Value?.ToString(), StringComparison.CurrentCultureIgnoreCase) == false)
                            continue;

                        rows.Add(row.Key);
                    }
                }
            } catch {

            } finally {
                this._lock.ExitReadLock();
            }

            return rows;
        }
        #endregion Implements ITable

        #region ICollection 
        /// <summary>
        /// These ICollection members always throw NotSupportedException, and [Obsolete] makes the
        /// compiler warn at each use.
        /// </summary>
        [Obsolete]
        public void CopyTo(Array array, Int32 index){
            throw new NotSupportedException("Table.CopyTo()은 사용 금지됨");
        }

        [Obsolete]
        public Boolean IsSynchronized { get { throw new NotSupportedException("Table.IsSynchronized은 사용 금지됨");}}
        
        [Obsolete]
        public Object SyncRoot { get { throw new NotSupportedException("Table.SyncRoot은 사용 금지됨");}}
        #endregion ICollection


        #region IDispoable
        public void Dispose() {
            // clear runs first because it needs the lock. After _lock.Dispose, any further call
            // throws ObjectDisposedException.
            clear();
            _lock.Dispose();
        }
        #endregion
    }
}
