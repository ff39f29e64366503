/*
 * Builds autocomplete suggestions with AutoCompleteSource in three ways and prints each set under
 * a title: from a list of strings, from the Name property of objects in a list, and from one
 * column of a DataTable.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using daldaNo.Helpers;

namespace daldaNo.Example
{
    public class City
    {
        public string Name { get; set; }
    }

    public static class Program
    {
        public static void Main()
        {
            IList<string> names = new List<string> { "Oslo", "Rome", "Oslo" };
            Print("From a list", AutoCompleteSource.FromList(names));

            IList<object> cities = new List<object> { new City { Name = "Paris" }, new City { Name = "Lima" } };
            Print("From a property", AutoCompleteSource.FromList(cities, typeof(City), "Name"));

            DataTable table = new DataTable();
            table.Columns.Add("City");
            table.Rows.Add("Cairo");
            table.Rows.Add(DBNull.Value);
            table.Rows.Add("Quito");
            // The column is named "City" but looked up as "city"; the tests expect this case-only
            // difference to match and the DBNull row to be left out.
            Print("From a data table", AutoCompleteSource.FromDataTable(table, "city"));
        }

        private static void Print(string title, IEnumerable suggestions)
        {
            Console.WriteLine(title + ":");
            // The foreach casts each element to string, so a non-string suggestion would throw
            // InvalidCastException here.
            foreach (string suggestion in suggestions)
                Console.WriteLine("  " + suggestion);
        }
    }
}
