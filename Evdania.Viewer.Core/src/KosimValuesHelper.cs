/*
 * Serves as a base for record value classes and offers Get overloads that turn raw reader values
 * into typed values. Each overload takes the current value by reference as the default. It
 * overwrites that value only when the input is non-null, not DBNull, of the exact boxed type
 * expected and within range, and then returns it. Callers can therefore both update the local and
 * assign the property in one expression. No numeric conversion takes place, so a long or decimal
 * leaves the default unchanged.
 */
using System.Data.Common;
using Evdania.IO;

namespace Evdania.Viewer.Core
{
    public class KosimValuesHelper
    {
        #region Helpers

        /// <summary>
        /// Accepts an int, short or bool; a short of 2 gives true and 0 gives false.
        /// </summary>
        protected bool Get(ref bool val, object obj)
        {
            if (obj != System.DBNull.Value && obj != null)
            {
                if (obj is int integer)
                {
                    val = integer != 0;
                }
                else if (obj is short shorty)
                {
                    val = shorty != 0;
                }
                else if (obj is bool b)
                {
                    val = b;
                }
            }
            return val;
        }

        /// <summary>
        /// Only an actual string is taken; values of other types are not converted to text.
        /// </summary>
        protected string Get(ref string val, object obj)
        {
            if (obj != System.DBNull.Value && obj != null && obj is string)
                val = (string)obj;
            return val;
        }

        /// <summary>
        /// Only a boxed double is taken; a float or decimal leaves the default.
        /// </summary>
        protected double Get(ref double val, object obj)
        {
            if (obj != System.DBNull.Value && obj != null && obj is double)
            {
                val = (double)obj;
            }
            return val;
        }
        
        /// <summary>
        /// Only a boxed int is taken; a long or short leaves the default.
        /// </summary>
        protected int Get(ref int val, object obj)
        {
            if (obj != System.DBNull.Value && obj != null  && obj is int integer)
            {
                val = integer;
            }
            return val;
        }

        /// <summary>
        /// Accepts 0 to 3; for example 4 or -1 leaves the default.
        /// </summary>
        protected PositionKind Get(ref PositionKind val, object obj)
        {
            if (obj != System.DBNull.Value && obj != null && obj is int integer)
            {
                if (integer >= 0 && integer <= 3)
                    val = (PositionKind)integer;
            }
            return val;
        }

        /// <summary>
        /// Accepts 0 to 2 only.
        /// </summary>
        protected LabelKind Get(ref LabelKind val, object obj)
        {
            if (obj != System.DBNull.Value && obj != null && obj is int integer)
            {
                if (integer >= 0 && integer <= 2)
                    val = (LabelKind)integer;
            }

            return val;
        }

        /// <summary>
        /// Only negative numbers are rejected, so any non-negative int is cast, even one that
        /// matches no named member.
        /// </summary>
        protected KosimViewerNode_ElementtypNummer Get(ref KosimViewerNode_ElementtypNummer val, object obj)
        {
            if (obj != System.DBNull.Value && obj != null && obj is int integer)
            {
                if (integer >= 0)
                    val = (KosimViewerNode_ElementtypNummer)integer;
            }
            return val;
        }

        /// <summary>
        /// Accepts 0 to 2 only.
        /// </summary>
        protected KosimViewerLink_ElementtypNummer Get(ref KosimViewerLink_ElementtypNummer val, object obj)
        {
            if (obj != System.DBNull.Value && obj != null && obj is int integer)
            {
                if (integer >= 0 && integer <= 2)
                    val = (KosimViewerLink_ElementtypNummer)integer;
            }
            return val;
        }

        /// <summary>
        /// Accepts 0 to 2 only; any other value keeps the caller's default.
        /// </summary>
        protected TransportmodusKind Get(ref TransportmodusKind val, object obj)
        {
            if (obj != System.DBNull.Value && obj != null && obj is int integer)
            {
                if (integer >= 0 && integer <= 2)
                    val = (TransportmodusKind)integer;
            }
            return val;
        }

        #endregion
    }
}
