/*
 * Writes an import or export log through a DumpOutput built from the given Output. Open must be
 * called before any write: it derives the log name with the extension 'klog', clears that file and
 * opens the output under it. The write methods then add message lines: titles framed by blank
 * lines, start and result blocks framed by star rules, table actions and errors. Close closes the
 * output.
 */
using Evdania.Kosim.Data.Database.Properties;
using Evdania.Kosim.Data.Tools;

namespace Evdania.Kosim.Data.Database
{
	public class ImportExportLogfile
	{
		private string filename;
		private DumpOutput dumpOutput;

		public ImportExportLogfile(Output output)
		{
			this.dumpOutput = DumpOutput.CreateDumpOutput(output);
		}

		public string Filename { get { return filename; } }

		public bool Open(string filename)
		{
			// The name is kept so that Filename reports the log actually written.
			this.filename = FileTools.ReplaceExtension(filename, "klog");
			FileTools.ClearFile(Filename, null, null);
			return dumpOutput.Open(Filename);
		}

		public void Close()
		{
			dumpOutput.Close();
		}

		public void WriteTitle(string title)
		{
			dumpOutput.WriteMessage(true, "");
			dumpOutput.WriteMessage(true, title);
			dumpOutput.WriteMessage(true, "");
		}

		/// <summary>
		/// A negative empties count, the default -1, leaves out the empty-table line; any nonzero
		/// failure count switches the headline to the error text.
		/// </summary>
		public void WriteResult(string action, int successes, int failures, int empties = -1)
		{
			dumpOutput.WriteMessage(true, "****************************************************");
			if (failures == 0)
				dumpOutput.WriteMessage(true, string.Format(Resources.Xerfolgreich, action));
			else
				dumpOutput.WriteMessage(true, string.Format(Resources.FehlerBeimX, action));
			dumpOutput.WriteMessage(true, string.Format(Resources.TabellenErfolgreichBearbeitetX, successes));
			dumpOutput.WriteMessage(true, string.Format(Resources.TabellenMitFehlernX, failures));
			if (empties >= 0)
				dumpOutput.WriteMessage(true, string.Format(Resources.LeereTabellenX, empties));
			dumpOutput.WriteMessage(true, "****************************************************");
			dumpOutput.WriteMessage(true, "");
		}

		public void WriteStart(string action)
		{
			dumpOutput.WriteMessage(true, string.Format(Resources.StarteX, action));
			dumpOutput.WriteMessage(true, "****************************************************");
		}

		public void WriteAction(string table, int records, bool read)
		{
			WriteAction(table, string.Format(Resources.SaetzeErfolgreichX,
				read ? Resources.gelesen : Resources.geschrieben));
		}

		public void WriteAction(string table, string message)
		{
			dumpOutput.WriteMessage(true, table + ": " + message);
		}

		public void WriteError(string table, string method, string message)
		{
			// Table errors start with '!' and general errors with '!!!', which keeps them apart
			// from action lines.
			dumpOutput.WriteMessage(true, "!" + table + ": " + message + "(" + method + ")");
		}

		public void Write(string message)
		{
			dumpOutput.WriteMessage(true, message);
		}

		public void WriteError(string method, string message)
		{
			dumpOutput.WriteMessage(true, "!!!" + message + "(" + method + ")");
		}
	}
}
