/*
 * Reads environment variables as on/off switches; each check returns true only when its variable
 * is set and equals "1" after trimming whitespace.
 */
using System;

namespace Evdania.Kosim.Data.Process
{
	public class HelperClass
	{
		/// <summary>
		/// Examples: " 1 " gives true; "true" or "01" gives false; an unset variable returns null
		/// and gives false.
		/// </summary>
		public static bool KOSIM7Intern()
		{
            string mode = Environment.GetEnvironmentVariable("KOSIM7intern");
            if (!(string.IsNullOrEmpty(mode)) && mode.Trim() == "1")
            {
                return true;
            }
            else
            {
                return false;
            }
		}

		/// <summary>
		/// True only when Dorrinex is set to "1" after trimming; otherwise false.
		/// </summary>
		public static bool KOSIM7Dorrinex()
		{
            string mode = Environment.GetEnvironmentVariable("Dorrinex");
            if (!(string.IsNullOrEmpty(mode)) && mode.Trim() == "1")
            {
                return true;
            }
            else
            {
                return false;
            }
		}
	}
}
