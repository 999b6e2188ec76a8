/*
 * Reads one link record from a data reader into typed properties through the Get helpers of
 * KosimValuesHelper. Each value starts from a local default that is kept when the column is null,
 * DBNull or of another type. The first two columns are read by position and the rest by name. Any
 * exception is logged and swallowed. Properties read before the failure keep their values, and
 * later ones keep their type defaults (Id stays 0, not -1).
 */
using System.Data.Common;
using Evdania.IO.Logger;

namespace Evdania.Viewer.Core
{
    /// <summary>
    /// Summary description for KosimLinkValues.
    /// </summary>
    public class KosimLinkValues: KosimValuesHelper
    {
        public KosimViewerLink_ElementtypNummer ElementtypNummer { get; set; }

        public string Art { get; set; }
        public int Id { get; set; }

        public string Bezeichnung { get; set; }

        public int IdZiel { get; set; }

        public bool Rueckstaugefaehrdet { get; set; }

        public TransportmodusKind Transportmodus { get; set; }


        public KosimLinkValues(DbDataReader reader)
        {
            try
            {
                KosimViewerLink_ElementtypNummer elementTypNummer = KosimViewerLink_ElementtypNummer.Haltung;
                // Only 0 to 2 are accepted; any other value leaves Haltung.
                ElementtypNummer = Get(ref elementTypNummer, reader[0]);

                string art = "";
                Art = Get(ref art, reader[1]);

                // -1 remains when ID is missing or not an int.
                int id = -1;
                Id = Get(ref id, reader["ID"]);

                string bezeichnung = "";
                Bezeichnung = Get(ref bezeichnung, reader["BEZEICHNUNG"]);

                int idZiel = -1;
                IdZiel = Get(ref idZiel, reader["IDZIEL"]);

                bool isRueckstaugefaehrdet = false; 
                // An int, short or bool is accepted; any non-zero integer reads as true.
                Rueckstaugefaehrdet = Get(ref isRueckstaugefaehrdet, reader["RUECKSTAUGEFAEHRDET"]);

                var transportModusKind = TransportmodusKind.Retention; 
                Transportmodus = Get(ref transportModusKind, reader["TRANSPORTMODUS"]);
            }
            catch (System.Exception e)
            {
                Log.Message(e);
            }
        }

    }
}
