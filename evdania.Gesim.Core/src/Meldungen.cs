/*
 * Collects messages in one static list shared by every caller. Add maps the type label to a code,
 * stores the message and echoes it to the console. Write saves the list twice into the given
 * directory: as 'type : text' lines under the name vars.OUTGLS, and as code, type and text fields
 * under the same name with the extension changed to csv. GetAllAsString returns the same lines as
 * one string. Only Clear removes entries.
 */
using System;
using SIO = System.IO;
using System.Collections.Generic;
using System.Text;
using Evdania.IO;

namespace evdania.Gesim.Core
{
    public class Meldungen
    {
        #region static members

        public static void Add(string strTyp, string strMedlung)
        {
            int id = 0;
            // Any label that matches neither the info nor the warning resource gets code 2, so an
            // unknown label is counted as an error.
            if(strTyp == Properties.Resources.MsgTypInfo)
                id = 0;
            else if(strTyp == Properties.Resources.MsgTypWarnung)
                id = 1;
            else
                id = 2; //MsgTypFehler

            ListMeldungen.Add(new Meldung() { TypId = id, Typ = strTyp, Text = strMedlung });
            Console.WriteLine(strTyp + " : " + strMedlung);
        }

        public static void Clear()
        {
            ListMeldungen.Clear();
        }

        public static void Write(Vars vars, string directory)
        {
            string path = SIO.Path.Combine(directory, vars.OUTGLS);

            using(CSVWriter writer = new CSVWriter(path, true, Encoding.UTF8))
            {
                writer.WriteLine("FEHLERMELDUNGEN UND WARNUNGEN");
                foreach(Meldung msg in ListMeldungen)
                    writer.WriteLine(msg.Typ + " : " + msg.Text);
            }

            // Both files start with the same heading line, so the csv variant differs only in its
            // field layout.
            path = SIO.Path.Combine(directory, SIO.Path.ChangeExtension(vars.OUTGLS, "csv"));
            using(CSVWriter writer = new CSVWriter(path, true, Encoding.UTF8))
            {
                writer.WriteLine("FEHLERMELDUNGEN UND WARNUNGEN");
                foreach(Meldung msg in ListMeldungen)
                {
                    writer.Write(msg.TypId);
                    writer.Write(msg.Typ);
                    writer.Write(msg.Text);
                    writer.NextLine();
                }
            }
        }

        public static string GetAllAsString()
        {
            StringBuilder sb = new StringBuilder();
            foreach(Meldung msg in ListMeldungen)
                sb.AppendLine(msg.Typ + " : " + msg.Text);
            return sb.ToString();
        }

        #endregion static members

        #region member variables

        /// <summary>
        /// Static, so every caller adds to and reads from this one list, which grows until Clear is
        /// called.
        /// </summary>
        protected static List<Meldung> ListMeldungen = new List<Meldung>();

        #endregion

    }
}
