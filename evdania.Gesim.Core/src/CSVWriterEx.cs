/*
 * Adds to CSVWriter a Write that rounds a double to the given number of decimal places before
 * passing it on as a nullable double.
 */
using System;
using System.Text;
using Evdania.IO;

namespace evdania.Gesim.Core
{
    /// <summary>
    /// Summary description for CSVWriterEx.
    /// </summary>
    public class CSVWriterEx : CSVWriter
    {
        public CSVWriterEx(string dateiname) : base(dateiname) { }
        public CSVWriterEx(string dateiname, bool bAppend, Encoding enc) : base(dateiname, bAppend, enc) { }

        public void Write(double dVal, int decimalPlaces)
        {

            base.Write((double?)Math.Round(dVal, decimalPlaces));
        }
    }
}
