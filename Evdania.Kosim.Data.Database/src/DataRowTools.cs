/*
 * Helpers that find rows in a DataTable and read or set column values without throwing. Each one
 * catches exceptions and reports failure through a false, null or default result. The typed
 * readers test the stored object's runtime type, so DBNull or a value of another type counts as
 * not read. Enum helpers read the column as int and pass it to EnumTools.
 */
using System;
using System.Linq;
using System.Data;
using Evdania.Kosim.Data.Tools;

namespace Evdania.Kosim.Data.Database
{
    public static class DataRowTools
    {
		/// <summary>
		/// Returns null when no row matches, when the filter expression fails, or when the found
		/// row is not a T.
		/// </summary>
		public static T FindTypedFirstRow<T>(DataTable dataTable, string query, string sortBy) where T : DataRow
		{
			T typedRow = null;
			DataRow row = FindFirstRow(dataTable, query, sortBy);
			if (row != null)
			{
				try
				{
					typedRow = (T)row;
				}
				catch (Exception)
				{
				}
			}
			return typedRow;
		}

        public static DataRow FindFirstRow(DataTable dataTable, string condition, string sortBy)
        {
            DataRow row = null;

            try
            {
                // An invalid filter expression throws here and is caught, so the method returns
                // null.
                DataRow[] rows = dataTable.Select(condition);
                int iCount = rows.Count();
                if (iCount >= 1)
                {
                    row = rows[0];
                }
            }
            catch (Exception)
            {
            }

            return row;
        }

        /// <summary>
        /// Returns false when the column does not exist or the value cannot be stored in it.
        /// </summary>
        public static bool UpdateValue(DataRow row, string name, object value)
        {
            bool bRet = false;
            try
            {
                row[name] = value;
                bRet = true;
            }
            catch (Exception)
            {
            }
            return bRet;
        }

        /// <summary>
        /// The is-check needs the exact boxed type. ReadValue&lt;int&gt; on a long column holding 5
        /// returns false with value 0. DBNull also gives false and default(T).
        /// </summary>
        public static bool ReadValue<T>(this DataRow row, string name, ref T value) where T : struct
        {
            bool bRet = false;
            value = default(T);
            try
            {
                object oVal = row[name];
                if (oVal is T)
                {
                    value = (T)oVal;
                    bRet = true;
                }
            }
            catch (Exception)
            {
            }
            return bRet;
        }

        /// <summary>
        /// A failed read returns default(T), which cannot be told apart from a stored default
        /// value.
        /// </summary>
        public static T GetValue<T>(this DataRow row, string name) where T : struct
        {
            T value = default(T);
            ReadValue<T>(row, name, ref value);
            return value;
        }

        /// <summary>
        /// The predicate runs only after a successful read, so a missing or DBNull column yields
        /// false.
        /// </summary>
        public static bool CheckValue<T>(this DataRow row, string name, Func<T, bool> praed) where T : struct
        {
            T value = default(T);
            return ReadValue<T>(row, name, ref value) && praed(value);
        }

        /// <summary>
        /// The column must hold an int exactly. Enum values stored as another integer type read as
        /// false.
        /// </summary>
        public static bool CheckEnumValue<T>(this DataRow row, string name, T enumvalue) where T : struct
        {
            int value = 0;
            return ReadValue<int>(row, name, ref value) && EnumTools.IsValue<T>(value, enumvalue);
        }

        public static bool ReadEnumValue<T>(this DataRow row, string name, out T enumvalue) where T : struct
        {
            int value = 0;
            if (ReadValue<int>(row, name, ref value))
            {
                return EnumTools.ConvertTo(Convert.ToInt32(value), out enumvalue);
            }
            else
                enumvalue = default(T);
            return false;
        }

        public static bool IsValue(this DataRow row, string name, string compareValue)
        {
            string strValue = string.Empty;
            return ReadValue(row, name, ref strValue) && strValue == compareValue;
        }

        /// <summary>
        /// Unlike the generic overload, this leaves value untouched on failure. GetValue relies on
        /// that to return string.Empty.
        /// </summary>
        public static bool ReadValue(this DataRow row, string name, ref string value)
        {
            bool bRet = false;
            try
            {
                object oVal = row[name];
                if (oVal is string)
                {
                    value = oVal as string;
                    bRet = true;
                }
            }
            catch (Exception)
            {
            }
            return bRet;
        }

        public static string GetValue(this DataRow row, string name)
        {
            string value = string.Empty;
            ReadValue(row, name, ref value);
            return value;
        }

        /// <summary>
        /// True only when the column holds a bool that is true. DBNull, other types or a missing
        /// column give false.
        /// </summary>
        public static bool IsTrue(this DataRow row, string name)
        {
            return CheckValue<bool>(row, name, val => { return val; });
        }
    }
}
