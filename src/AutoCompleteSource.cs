/*
 * Builds WinForms AutoCompleteStringCollection suggestion lists from in-memory lists or from one
 * column of a DataTable. Each list overload rejects a null or empty list, then adds each item's
 * ToString text, except the reflection overload, which reads a named property of each item
 * instead. The DataSet overload picks a table by index and hands off to the DataTable overload.
 * The methods share no state, and each call returns a new collection.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace daldaNo.Helpers
{
    public static class AutoCompleteSource
    {
        /// <summary>
        /// Each item goes through Convert.ChangeType to type t, so an item that is neither already
        /// of type t nor IConvertible makes the call throw InvalidCastException.
        /// </summary>
        public static AutoCompleteStringCollection FromList(IList<object> list, Type t, string propertyName)
        {
            if (list == null)
                throw new ArgumentNullException("list", "List cannot be null.");
            if (list.Count < 1)
                throw new ArgumentException("List must contain at least one value.");
            if (string.IsNullOrEmpty(propertyName))
                throw new ArgumentNullException("propertyName", "Property name cannot be null or empty.");
            if (t == null)
                throw new ArgumentNullException("t", "Type cannot be null or empty.");

            AutoCompleteStringCollection suggestions = new AutoCompleteStringCollection();
            object converted;
            System.Reflection.PropertyInfo pi;

            foreach (object item in list)
            {
                converted = Convert.ChangeType(item, t);
                // The lookup uses only t and propertyName, so every pass gets the same
                // PropertyInfo; GetProperty returns null when t has no public property of that
                // name, and the next line then throws.
                pi = t.GetProperty(propertyName);
                // A null property value makes ToString throw, so every item must have the property
                // set.
                suggestions.Add(pi.GetValue(converted, null).ToString());
            }

            return suggestions;
        }

        /// <summary>
        /// Adds each element's ToString text in list order; a null element throws
        /// NullReferenceException.
        /// </summary>
        public static AutoCompleteStringCollection FromList(IList<object> list)
        {
            if (list == null)
                throw new ArgumentNullException("list", "List cannot be null.");
            if (list.Count < 1)
                throw new ArgumentException("List must contain at least one value.");

            AutoCompleteStringCollection coll = new AutoCompleteStringCollection();

            foreach (object obj in list)
                coll.Add(obj.ToString());

            return coll;
        }

        public static AutoCompleteStringCollection FromList(ArrayList list)
        {
            if (list == null)
                throw new ArgumentNullException("list", "List cannot be null.");
            if (list.Count < 1)
                throw new ArgumentException("List must contain at least one value.");

            AutoCompleteStringCollection coll = new AutoCompleteStringCollection();

            foreach (object obj in list)
                coll.Add(obj.ToString());

            return coll;
        }

        public static AutoCompleteStringCollection FromList(IList list)
        {
            if (list == null)
                throw new ArgumentNullException("list", "List cannot be null.");
            if (list.Count < 1)
                throw new ArgumentException("List must contain at least one value.");

            AutoCompleteStringCollection coll = new AutoCompleteStringCollection();

            foreach (object obj in list)
                coll.Add(obj.ToString());

            return coll;
        }

        /// <summary>
        /// The strings are added as they are, with no conversion.
        /// </summary>
        public static AutoCompleteStringCollection FromList(IList<string> list)
        {
            if (list == null)
                throw new ArgumentNullException("list", "List cannot be null.");
            if (list.Count < 1)
                throw new ArgumentException("List must contain at least one value.");

            AutoCompleteStringCollection coll = new AutoCompleteStringCollection();

            foreach (string obj in list)
                coll.Add(obj);

            return coll;
        }

        public static AutoCompleteStringCollection FromDataTable(DataSet ds, int tableIndex, string columnName)
        {
            if (ds == null)
                throw new ArgumentNullException("ds", "Dataset cannot be null.");
            // Example: with 2 tables, Count-1 is 1, so tableIndex 2 throws here; a negative index
            // passes this check and is left to the Tables indexer.
            if(ds.Tables.Count-1 < tableIndex)
                throw new IndexOutOfRangeException("Dataset does not contain a table at specified index.");
 
            DataTable dt = ds.Tables[tableIndex];
            return FromDataTable(dt, columnName);
        }

        /// <summary>
        /// Unlike the list overloads, a table with no rows passes validation and yields an empty
        /// collection.
        /// </summary>
        public static AutoCompleteStringCollection FromDataTable(DataTable dt, string columnName)
        {
            if (dt == null)
                throw new ArgumentNullException("dt", "Data table cannot be null.");
            if (!dt.Columns.Contains(columnName))
                throw new ArgumentException("Source column name not found.");

            AutoCompleteStringCollection coll = new AutoCompleteStringCollection();

            foreach (DataRow dr in dt.Rows)
            {
                // DBNull cells are skipped rather than added as empty text, so a column of only
                // nulls also gives an empty collection.
                if (dr[columnName] != DBNull.Value)
                    coll.Add(dr[columnName].ToString());
            }

            return coll;
        }
    }
}
