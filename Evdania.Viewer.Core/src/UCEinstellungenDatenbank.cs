/*
 * Base for database-backed settings pages: it holds the DatenbankManager of the current database
 * and gives subclasses helpers to read values from it. ReadVariables fetches a set of named values
 * from EVDANIA$VARIABLEN in one query, and GetVariable wraps it for a single name. GetInformation
 * reads a named column from an open reader and logs any error. Save and Check always succeed, and
 * GetProgName reports the Description that a subclass overrides.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data.Common;
using System.Text;
using Evdania.Gui.Controls;
using Evdania.IO.Logger;

namespace Evdania.Viewer.Core
{
    public class UCEinstellungenDatenbank : UserControl, ISettingsUserControl
    {
        private DatenbankManager aktuelleDatenbank;

		protected DatenbankManager AktuelleDatenbank
		{
			get { return aktuelleDatenbank; }
		}

		/// <summary>
		/// The stored manager is the database every query helper of this class reads from.
		/// </summary>
		protected UCEinstellungenDatenbank( DatenbankManager aktuelleDatenbank )
		{
			this.aktuelleDatenbank = aktuelleDatenbank;
		}

		protected DbDataReader CreateTableReader( string query )
		{
			// Passes the query unchanged to the database of the current manager; closing the
			// returned reader is left to the caller.
			return aktuelleDatenbank.DB.ReadTable( query );
		}

		protected UCEinstellungenDatenbank()
        {
        }

        protected virtual string Description
        {
            get { return string.Empty; }
        }

        /// <summary>
        /// Returns an empty string when the read fails or no row has that name, since the entry
        /// starts as string.Empty and only a returned row overwrites it.
        /// </summary>
        protected string GetVariable(string name)
        {
            Dictionary<string, string> variable = new Dictionary<string, string>();
            variable.Add(name, string.Empty);
            if (ReadVariables(variable))
                return variable[name];
            return string.Empty;
        }

        /// <summary>
        /// Fills the given values in place from EVDANIA$VARIABLEN; names with no row keep their
        /// prior values. Returns false for an empty dictionary or a read error, which is logged.
        /// </summary>
        protected bool ReadVariables(Dictionary<string, string> dictVariables)
        {
            bool result = false;
            if (dictVariables.Count > 0)
            {
                bool first = true;
                StringBuilder variableNamen = new StringBuilder();

                foreach (KeyValuePair<string, string> VarOrCon in dictVariables)
                {
                    if (first)
                        first = false;
                    else
                        variableNamen.Append(", ");

                    // Each name is wrapped in single quotes with embedded quotes doubled, so the
                    // names A and O'B produce the list 'A', 'O''B'.
                    variableNamen.Append(String.Format("'{0}'", VarOrCon.Key.Replace("'", "''")));
                }

                string query = "SELECT INHALT, NAME FROM EVDANIA$VARIABLEN WHERE NAME IN (";
                query += variableNamen;
                query += ")";
                try
                {
                    DbDataReader reader = aktuelleDatenbank.DB.ReadSelect(query);
                    while (reader.Read())
                    {
                        // Column 1 is NAME and column 0 is INHALT, matching the SELECT order. A
                        // NULL INHALT throws into the catch, so the call returns false, and values
                        // written before the failure stay in the dictionary.
                        string key = reader.GetString(1);
                        string inhalt = reader.GetString(0);
                        dictVariables[key] = inhalt;
                    }
                    reader.Close();
                    result = true;
                }
                catch (Exception ex)
                {
                    Log.Message(ex);
                }
            }
            return result;
        }

        /// <summary>
        /// Looks up the column by name on the current row; a missing column or a non-string or NULL
        /// value is logged and yields an empty string.
        /// </summary>
        protected string GetInformation(DbDataReader reader, string name)
        {
            string information;
            try
            {
                int index = reader.GetOrdinal(name);
                information = reader.GetString(index);
            }
            catch (Exception ex)
            {
                Log.Message(ex);
                information = string.Empty;
            }
            return information;
        }

        public string GetProgName()
        {
            return Description;
        }

        /// <summary>
        /// This page has nothing to persist, so saving and validation always report success.
        /// </summary>
        public bool Save()
        {
            return true;
        }

        public bool Check()
        {
            return true;
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // UCEinstellungenDatenbank
            // 
            this.Name = "UCEinstellungenDatenbank";
            this.ResumeLayout(false);
        }
    }
}
