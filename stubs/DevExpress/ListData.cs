// Part of the stand-in for the vendor's grid and editors: reads and writes the fields of a data source
// (a DataTable, a DataView or any list), as both the vertical grid and the look-up editor bind to one.
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    internal static class ListData
    {
        /// <summary>The list of records behind a data source (a DataTable gives its default view), or null.</summary>
        public static IList GetList(object dataSource)
        {
            if (dataSource == null)
            {
                return null;
            }
            return ListBindingHelper.GetList(dataSource) as IList;
        }

        public static PropertyDescriptor GetField(IList list, string fieldName)
        {
            if (list == null || string.IsNullOrEmpty(fieldName))
            {
                return null;
            }
            return ListBindingHelper.GetListItemProperties(list).Find(fieldName, true);
        }

        /// <summary>The value of a field of one record; null where the record or the field is missing.</summary>
        public static object GetValue(IList list, int record, string fieldName)
        {
            PropertyDescriptor field = GetField(list, fieldName);
            if (field == null || record < 0 || record >= list.Count)
            {
                return null;
            }
            return field.GetValue(list[record]);
        }

        /// <summary>
        /// Stores a value in a field of one record, converted to the field's type (an empty text is a null
        /// value); returns false where it can't be stored.
        /// </summary>
        public static bool SetValue(IList list, int record, string fieldName, object value)
        {
            PropertyDescriptor field = GetField(list, fieldName);
            if (field == null || field.IsReadOnly || record < 0 || record >= list.Count)
            {
                return false;
            }
            object stored;
            try
            {
                stored = Convert(value, field);
            }
            catch (Exception ex) when (ex is FormatException || ex is InvalidCastException || ex is OverflowException)
            {
                return false;
            }
            object item = list[record];
            IEditableObject editable = item as IEditableObject;
            if (editable != null)
            {
                editable.BeginEdit();
            }
            field.SetValue(item, stored);
            if (editable != null)
            {
                editable.EndEdit();
            }
            return true;
        }

        private static object Convert(object value, PropertyDescriptor field)
        {
            Type target = Nullable.GetUnderlyingType(field.PropertyType) ?? field.PropertyType;
            if (value == null || value is DBNull || (value is string && (string)value == "" && target != typeof(string)))
            {
                // A data row keeps a missing value as DBNull, other records as null.
                return field.ComponentType == typeof(System.Data.DataRowView) ? (object)DBNull.Value : null;
            }
            if (target == typeof(object) || target.IsInstanceOfType(value))
            {
                return value;
            }
            return System.Convert.ChangeType(value, target, System.Globalization.CultureInfo.CurrentCulture);
        }

        /// <summary>Whether two field values are the same (by text where their types differ).</summary>
        public static bool SameValue(object a, object b)
        {
            bool aNull = a == null || a is DBNull;
            bool bNull = b == null || b is DBNull;
            if (aNull || bNull)
            {
                return aNull && bNull;
            }
            return a.Equals(b) || a.ToString() == b.ToString();
        }
    }
}
