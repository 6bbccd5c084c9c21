/*
 * A List subclass whose Find, FindAll and Sort choose a property by name at run time, taken from
 * an enum member's name or from the first word of an order string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace PoultryFarmManager.Entities
{
    // A list of entities that finds and sorts them by a column's name.
    public class TList<T> : List<T>
    {
        public TList()
        {
        }

        public TList(IEnumerable<T> items) : base(items)
        {
        }

        public T Find(Enum column, object value)
        {
            // Returns the first item whose property equals the value, or default when none does.
            return Find(item => Matches(item, column, value));
        }

        public TList<T> FindAll(Enum column, object value)
        {
            return new TList<T>(FindAll(item => Matches(item, column, value)));
        }

        // Sorts by "Column" or "Column desc"; equal items keep their order.
        public void Sort(string orderBy)
        {
            string[] words = orderBy.Trim().Split(' ');
            PropertyInfo property = typeof(T).GetProperty(words[0]);
            // OrderBy and OrderByDescending are stable, so equal keys keep their order; any second
            // word other than "desc" sorts ascending.
            List<T> sorted = words.Length > 1 && words[1].Equals("desc", StringComparison.OrdinalIgnoreCase)
                ? this.OrderByDescending(item => property.GetValue(item)).ToList()
                : this.OrderBy(item => property.GetValue(item)).ToList();
            // The list is refilled in place, so existing references to it see the new order.
            Clear();
            AddRange(sorted);
        }

        private static bool Matches(T item, Enum column, object value)
        {
            PropertyInfo property = typeof(T).GetProperty(column.ToString());
            // The value is converted to the property's type first, so an int 5 matches a long
            // property holding 5.
            return Equals(property.GetValue(item), Convert.ChangeType(value, property.PropertyType));
        }
    }
}
