/*
 * Base class for the Access reader, writer and creator. It keeps one OLE DB connection and a log,
 * and it reports open and close failures to that log instead of throwing. Derived classes call
 * Open, work through DataConnection, and then call Close.
 */
using System;
using System.Data.OleDb;
using Evdania.Kosim.Data.Tools;
using System.Data;

namespace Evdania.Kosim.Data.Database
{
	public class AccessDatabaseAccessor
	{
		protected AccessDatabaseAccessor()
		{
			// Parameterless derived constructors still get a log, so the log calls in Open and
			// Close always have a target.
			log = new ImportExportLogfile(Output.Off);
		}

		protected AccessDatabaseAccessor(ImportExportLogfile log)
		{
			this.log = log;
		}

		/// <summary>
		/// Picks the provider from the file extension, compared after upper-casing: "a.mdb" gets
		/// Jet 4.0 and "a.accdb" gets ACE 12.0. Any other extension returns null, and it is logged
		/// only when a log is given.
		/// </summary>
		public static string CreateConnectionString(string fullName, ImportExportLogfile log)
		{
			string strFullName = fullName.ToUpper();
			string strConn = null;
			if (strFullName.EndsWith("MDB"))
			{
				strConn = string.Format("Provider=Microsoft.Jet.OLEDB.4.0; Data Source={0}", fullName);
			}
			else if (strFullName.EndsWith("ACCDB"))
			{
				strConn = string.Format("Provider=Microsoft.ACE.OLEDB.12.0; Data Source={0}", fullName);
			}
			else if (log != null)
			{
				log.WriteError("CreateConnectionString", string.Format(
					Properties.Resources.DateiXhatUnbekanteExt, fullName));
			}
			return strConn;
		}

		protected ImportExportLogfile log;
		private OleDbConnection dataconnection;
		private DumpOutput output;

		protected OleDbConnection DataConnection
		{
			get
			{
				return dataconnection;
			}
		}
		protected bool IsOpen()
		{
			return dataconnection != null && dataconnection.State == ConnectionState.Open;
		}

		/// <summary>
		/// Replaces the connection field on each call. Returns false and logs the exception message
		/// when opening fails.
		/// </summary>
		protected bool Open(string connection)
		{
			bool bRet = false;
			try
			{
				dataconnection = new OleDbConnection(connection);
				dataconnection.Open();
				bRet = true;
			}
			catch (Exception exc)
			{
				log.WriteError("Open", exc.Message);
			}
			return bRet;
		}

		protected bool Close()
		{
			bool bRet = false;
			try
			{
				dataconnection.Close();
				bRet = true;
			}
			catch (Exception exc)
			{
				log.WriteError("Close", exc.Message);
			}
			finally
			{
				// Disposal runs even when Close throws, so a new Open is needed before
				// DataConnection is used again.
				dataconnection.Dispose();
			}
			return bRet;
		}
	}
}
