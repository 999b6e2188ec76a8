/*
 * Shared base for the format readers, which hold the manager and map its file name to their own
 * extension.
 */
using System;
using System.IO;
using System.Text;

namespace Evdania.Kosim.Data.TimeSeries
{
	/// <summary>
	/// Baseclass for FormatManager
	/// </summary>
	public abstract class FormatManager
	{
		protected TimeSeriesManager manager;
		protected FileInfo fiFile;
		protected string extension = "";

		protected void Extension ()
		{
			// For example, "run.txt" with extension "csv" becomes "run.csv", and a name with no
			// extension just gets ".csv" appended.
			fiFile = new FileInfo (manager.Filename);
			string extention = fiFile.Extension;
			int start = fiFile.FullName.IndexOf (extention, 0);
			StringBuilder file = new StringBuilder (fiFile.FullName.Remove (start, extention.Length));
			file.Append ('.');
			file.Append (extension);
			fiFile = new FileInfo (file.ToString());
		}
	}
}
