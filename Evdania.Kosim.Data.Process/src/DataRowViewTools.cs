/*
 * Extension methods that read and test typed column values directly on a DataRowView. Most forward
 * the view's underlying Row to Database.DataRowTools. The two-parameter enum overloads first read
 * a raw T1 value, convert it with Convert.ToInt32 and pass that integer to Tools.EnumTools. The
 * string reader works on the view itself.
 */
using System;
using System.Data;

namespace Evdania.Kosim.Data.Process
{

    public static class DataRowViewTools
    {
        #region public static bool IsValue(this DataRowView rowView, string name, string compareValue)

        public static bool IsValue(this DataRowView rowView, string name, string compareValue)
        {
            return Database.DataRowTools.IsValue(rowView.Row, name, compareValue);
        }

        #endregion

        #region public static bool CheckValue<T>(this DataRowView rowView, string name, Func<T, bool> praed) where T : struct

        public static bool CheckValue<T>(this DataRowView rowView, string name, Func<T, bool> praed)
            where T : struct
        {
            return Database.DataRowTools.CheckValue(rowView.Row, name, praed);
        }
        
        #endregion

        #region public static bool CheckEnumValue<T1, T2>(this DataRowView rowView, string name, T2 enumvalue) where T1 : struct where T2 : struct

        public static bool CheckEnumValue<T1, T2>(this DataRowView rowView, string name, T2 enumvalue)
            where T1 : struct
            where T2 : struct
        {
            T1 value = new T1();
            // Short-circuits, so a failed read returns false without comparing. Convert.ToInt32
            // boxes the value, so a short 3 becomes 3, while an out-of-range long throws
            // OverflowException.
            return ReadValue(rowView, name, ref value)
                && Tools.EnumTools.IsValue(Convert.ToInt32(value), enumvalue);
        }

        #endregion

        #region public static bool ReadEnumValue<T1, T2>(this DataRowView rowView, string name, out T2 enumvalue) where T1 : struct where T2 : struct

        public static bool ReadEnumValue<T1, T2>(this DataRowView rowView, string name, out T2 enumvalue)
            where T1 : struct
            where T2 : struct
        {
            T1 value = new T1();
            if (ReadValue(rowView, name, ref value))
            {
                // The return value and enumvalue both come from EnumTools.ConvertTo.
                return Tools.EnumTools.ConvertTo<T2>(Convert.ToInt32(value), out enumvalue);
            }
            // A failed read leaves enumvalue as default(T2), which the out parameter requires
            // before returning.
            enumvalue = new T2();
            return false;
        }

        #endregion

        #region public static bool ReadEnumValue<T>(this DataRowView rowView, string name, out T enumvalue) where T : struct

        public static bool ReadEnumValue<T>(this DataRowView rowView, string name, out T enumvalue)
            where T : struct
        {
            return Database.DataRowTools.ReadEnumValue<T>(rowView.Row, name, out enumvalue);
        }

        #endregion

        #region public static bool ReadValue<T>(this DataRowView rowView, string name, ref T value) where T : struct

        public static bool ReadValue<T>(this DataRowView rowView, string name, ref T value)
            where T : struct
        {
            return Database.DataRowTools.ReadValue(rowView.Row, name, ref value);
        }

        #endregion

        #region public static bool ReadValue(this DataRowView rowView, string name, ref string value)

        public static bool ReadValue(this DataRowView rowView, string name, ref string value)
        {
            bool result = false;
            try
            {
                // An unknown column name makes the indexer throw. The exception is swallowed,
                // value stays unchanged and the result is false. A DBNull cell converts to an
                // empty string and counts as success.
                value = Convert.ToString(rowView[name]);
                result = true;
            }
            catch (Exception)
            {
            }
            return result;
        }

        #endregion
    }
}
