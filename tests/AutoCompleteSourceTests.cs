/*
 * Tests for AutoCompleteSource across its list overloads (generic, object, ArrayList and plain
 * IList), its property-reading overload and its DataTable and DataSet overloads. They fix the
 * order of the output, that duplicates are kept, which exception type and ParamName each missing
 * or empty argument raises, and that DBNull cells are skipped.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Xunit;

namespace daldaNo.Helpers.Tests
{
    public class AutoCompleteSourceTests
    {
        /// <summary>
        /// Its Name property is the one the property overload reads by name, given as the string
        /// "Name".
        /// </summary>
        private class Person
        {
            public string Name { get; set; }
        }

        [Fact]
        public void FromList_AddsEachItemTextInOrderKeepingDuplicates()
        {
            // The repeated "b" checks that input order is kept and duplicates are not removed.
            string[] expected = { "b", "a", "b" };
            IList<string> strings = new List<string>(expected);
            IList<object> objects = new List<object>(expected);
            // ToList gives a List<string>, but the IList variable type makes the call bind to the
            // non-generic IList overload.
            IList list = expected.ToList();

            Assert.Equal(expected, AutoCompleteSource.FromList(strings).Cast<string>());
            Assert.Equal(expected, AutoCompleteSource.FromList(objects).Cast<string>());
            Assert.Equal(expected, AutoCompleteSource.FromList(new ArrayList(expected)).Cast<string>());
            Assert.Equal(expected, AutoCompleteSource.FromList(list).Cast<string>());
        }

        [Fact]
        public void FromList_RejectsNullAndEmptyLists()
        {
            // Each cast sends the null to a different FromList overload, so every overload's null
            // check is covered.
            Assert.Throws<ArgumentNullException>(() => AutoCompleteSource.FromList((IList<string>)null));
            Assert.Throws<ArgumentNullException>(() => AutoCompleteSource.FromList((IList<object>)null));
            Assert.Throws<ArgumentNullException>(() => AutoCompleteSource.FromList((ArrayList)null));
            Assert.Throws<ArgumentNullException>(() => AutoCompleteSource.FromList((IList)null));
            Assert.Throws<ArgumentException>(() => AutoCompleteSource.FromList(new List<string>() as IList<string>));
            Assert.Throws<ArgumentException>(() => AutoCompleteSource.FromList(new List<object>() as IList<object>));
            Assert.Throws<ArgumentException>(() => AutoCompleteSource.FromList(new ArrayList()));
            // A zero-length int array cast to IList covers the empty case for the non-generic
            // overload.
            Assert.Throws<ArgumentException>(() => AutoCompleteSource.FromList((IList)new int[0]));
        }

        [Fact]
        public void FromList_WithProperty_AddsThatPropertyOfEachItem()
        {
            IList<object> people = new List<object> { new Person { Name = "Ann" }, new Person { Name = "Bob" } };

            Assert.Equal(new[] { "Ann", "Bob" }, AutoCompleteSource.FromList(people, typeof(Person), "Name").Cast<string>());
        }

        [Fact]
        public void FromList_WithProperty_RejectsMissingArguments()
        {
            IList<object> people = new List<object> { new Person { Name = "Ann" } };

            Assert.Equal("list", Assert.Throws<ArgumentNullException>(() => AutoCompleteSource.FromList(null, typeof(Person), "Name")).ParamName);
            Assert.Throws<ArgumentException>(() => AutoCompleteSource.FromList(new List<object>(), typeof(Person), "Name"));
            // An empty property name is expected to give ArgumentNullException with ParamName
            // "propertyName", not a plain ArgumentException.
            Assert.Equal("propertyName", Assert.Throws<ArgumentNullException>(() => AutoCompleteSource.FromList(people, typeof(Person), "")).ParamName);
            Assert.Equal("t", Assert.Throws<ArgumentNullException>(() => AutoCompleteSource.FromList(people, null, "Name")).ParamName);
            // "name" differs from the real property only in case; the test expects the lookup not
            // to match and a NullReferenceException to result.
            Assert.Throws<NullReferenceException>(() => AutoCompleteSource.FromList(people, typeof(Person), "name"));
        }

        [Fact]
        public void FromDataTable_AddsColumnValuesSkippingDBNull()
        {
            DataSet ds = new DataSet();
            // The extra table at index 0 puts "Cities" at index 1, so the test shows the index
            // argument chooses the table.
            ds.Tables.Add("Other");
            DataTable dt = ds.Tables.Add("Cities");
            dt.Columns.Add("City");
            dt.Rows.Add("Oslo");
            dt.Rows.Add(DBNull.Value);
            dt.Rows.Add("Rome");

            // "city" is looked up against the column "City", so this relies on the column name
            // matching without regard to case.
            Assert.Equal(new[] { "Oslo", "Rome" }, AutoCompleteSource.FromDataTable(ds, 1, "city").Cast<string>());
        }

        [Fact]
        public void FromDataTable_RejectsMissingTableOrColumn()
        {
            DataSet ds = new DataSet();
            ds.Tables.Add("Cities").Columns.Add("City");

            Assert.Throws<ArgumentNullException>(() => AutoCompleteSource.FromDataTable((DataSet)null, 0, "City"));
            Assert.Throws<ArgumentNullException>(() => AutoCompleteSource.FromDataTable((DataTable)null, "City"));
            // The message is compared exactly, so any change to its wording breaks this assertion.
            Assert.Equal("Dataset does not contain a table at specified index.",
                Assert.Throws<IndexOutOfRangeException>(() => AutoCompleteSource.FromDataTable(ds, 1, "City")).Message);
            Assert.Throws<ArgumentException>(() => AutoCompleteSource.FromDataTable(ds.Tables[0], "Country"));
            // A table that has the column but no rows gives an empty result, not an exception,
            // unlike the empty-list cases above.
            Assert.Empty(AutoCompleteSource.FromDataTable(ds, 0, "City"));
        }
    }
}
