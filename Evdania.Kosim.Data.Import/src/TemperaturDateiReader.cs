/*
 * Opens the given file with a CSVReader in the system default encoding and disposes of it right
 * away.
 */
using System;
using System.Text;
using Evdania.IO;

namespace Evdania.Kosim.Data.Import
{
    public class TemperaturDateiReader
    {
        public TemperaturDateiReader(String datei)
        {
            using (CSVReader reader = new CSVReader(datei, Encoding.Default))
            {

            }
        }
    }
}
