/*
 * Gives each engine inventory row its starting values before a writer fills it. One shared routine
 * walks the columns of the row's table and sets texts to empty, flags to false and every other
 * non-date column to zero. One small static class per MofaInventory table wraps that routine for
 * the typed row of its table. A caller creates the typed row, passes it to the wrapper named like
 * its table and then sets the columns it knows; any column it leaves alone keeps the default.
 */
using System;
using System.Data;

namespace Evdania.Mofa.Data.Simulation
{
    /// <summary>
    /// Row defaults of the engine inventory: every column that a writer leaves unset goes to the engine as 0, an
    /// empty text or false (date columns stay empty). One class per MofaInventory table, named after it.
    /// </summary>
    internal static class RowDefaults
    {
        /// <summary>
        /// Works on whatever columns the row's table has, so a column added to a table gets its
        /// default with no change here; the row must belong to a table. Because every non-date
        /// column is overwritten, call this before setting values, or it erases them.
        /// </summary>
        internal static void Init(DataRow row)
        {
            // Each column is decided by its DataType alone; the column name plays no part.
            foreach (DataColumn column in row.Table.Columns)
            {
                // Strings and bools are handled first because Convert.ChangeType(0,
                // typeof(string)) would give "0" rather than an empty text. DateTime columns are
                // skipped and keep what the row already holds. Every other type gets the integer 0
                // converted to it, for example 0.0 for a double column or 0 for an int column; a
                // type that 0 cannot be converted to makes Convert.ChangeType throw.
                if (column.DataType == typeof(string))
                    row[column] = string.Empty;
                else if (column.DataType == typeof(bool))
                    row[column] = false;
                else if (column.DataType != typeof(DateTime))
                    row[column] = Convert.ChangeType(0, column.DataType);
            }
        }
    }

    /// <summary>
    /// The wrappers from here to the end of the file are all the same: each takes the typed row of
    /// the table it is named after and hands it to RowDefaults.Init, which is internal and so not
    /// reachable outside this assembly.
    /// </summary>
    public static class Abflusstransport
    {
        /// <summary>
        /// The row is passed by ref but never reassigned, so the caller's variable still refers to
        /// the same row, now with its defaults set.
        /// </summary>
        public static void Init(ref MofaInventory.AbflusstransportRow row) { RowDefaults.Init(row); }
    }

    public static class Aussengebiet
    {
        public static void Init(ref MofaInventory.AussengebietRow row) { RowDefaults.Init(row); }
    }

    public static class BauwerkSteuerung
    {
        public static void Init(ref MofaInventory.BauwerkSteuerungRow row) { RowDefaults.Init(row); }
    }

    public static class Einzeleinleiter
    {
        public static void Init(ref MofaInventory.EinzeleinleiterRow row) { RowDefaults.Init(row); }
    }

    public static class Firmendaten
    {
        public static void Init(ref MofaInventory.FirmendatenRow row) { RowDefaults.Init(row); }
    }

    public static class Flaeche
    {
        public static void Init(ref MofaInventory.FlaecheRow row) { RowDefaults.Init(row); }
    }

    public static class Gebiet
    {
        public static void Init(ref MofaInventory.GebietRow row) { RowDefaults.Init(row); }
    }

    /// <summary>
    /// Kennlinie and KennlinieElement are separate tables, so each row of either one needs its own
    /// Init call.
    /// </summary>
    public static class Kennlinie
    {
        public static void Init(ref MofaInventory.KennlinieRow row) { RowDefaults.Init(row); }
    }

    public static class KennlinieElement
    {
        public static void Init(ref MofaInventory.KennlinieElementRow row) { RowDefaults.Init(row); }
    }

    public static class Klaeranlage
    {
        public static void Init(ref MofaInventory.KlaeranlageRow row) { RowDefaults.Init(row); }
    }

    public static class Leistungsstufe
    {
        public static void Init(ref MofaInventory.LeistungsstufeRow row) { RowDefaults.Init(row); }
    }

    public static class LeistungsstufeElement
    {
        public static void Init(ref MofaInventory.LeistungsstufeElementRow row) { RowDefaults.Init(row); }
    }

    public static class Mischwasserbauwerk
    {
        public static void Init(ref MofaInventory.MischwasserbauwerkRow row) { RowDefaults.Init(row); }
    }

    public static class Mulde
    {
        public static void Init(ref MofaInventory.MuldeRow row) { RowDefaults.Init(row); }
    }

    public static class OptimierungParameter
    {
        public static void Init(ref MofaInventory.OptimierungParameterRow row) { RowDefaults.Init(row); }
    }

    public static class OptimierungRestriktion
    {
        public static void Init(ref MofaInventory.OptimierungRestriktionRow row) { RowDefaults.Init(row); }
    }

    public static class OptimierungSet
    {
        public static void Init(ref MofaInventory.OptimierungSetRow row) { RowDefaults.Init(row); }
    }

    public static class OptimierungZielgroesse
    {
        public static void Init(ref MofaInventory.OptimierungZielgroesseRow row) { RowDefaults.Init(row); }
    }

    /// <summary>
    /// PGanglinie and PGanglinieElement work the same way: the wrapper for each table initialises
    /// only rows of that table.
    /// </summary>
    public static class PGanglinie
    {
        public static void Init(ref MofaInventory.PGanglinieRow row) { RowDefaults.Init(row); }
    }

    public static class PGanglinieElement
    {
        public static void Init(ref MofaInventory.PGanglinieElementRow row) { RowDefaults.Init(row); }
    }

    public static class ParametersatzAbfluss
    {
        public static void Init(ref MofaInventory.ParametersatzAbflussRow row) { RowDefaults.Init(row); }
    }

    public static class ParametersatzTWAbflussspende
    {
        public static void Init(ref MofaInventory.ParametersatzTWAbflussspendeRow row) { RowDefaults.Init(row); }
    }

    public static class Periode
    {
        public static void Init(ref MofaInventory.PeriodeRow row) { RowDefaults.Init(row); }
    }

    public static class Projektdaten
    {
        public static void Init(ref MofaInventory.ProjektdatenRow row) { RowDefaults.Init(row); }
    }

    public static class Pumpe
    {
        public static void Init(ref MofaInventory.PumpeRow row) { RowDefaults.Init(row); }
    }

    public static class Rechenlaufdaten
    {
        public static void Init(ref MofaInventory.RechenlaufdatenRow row) { RowDefaults.Init(row); }
    }

    public static class Regenrueckhaltebecken
    {
        public static void Init(ref MofaInventory.RegenrueckhaltebeckenRow row) { RowDefaults.Init(row); }
    }

    public static class Regenschreiber
    {
        public static void Init(ref MofaInventory.RegenschreiberRow row) { RowDefaults.Init(row); }
    }

    public static class Regenwasserbehandlung
    {
        public static void Init(ref MofaInventory.RegenwasserbehandlungRow row) { RowDefaults.Init(row); }
    }

    public static class Regenwassernutzung
    {
        public static void Init(ref MofaInventory.RegenwassernutzungRow row) { RowDefaults.Init(row); }
    }

    public static class Rigole
    {
        public static void Init(ref MofaInventory.RigoleRow row) { RowDefaults.Init(row); }
    }

    public static class Schacht
    {
        public static void Init(ref MofaInventory.SchachtRow row) { RowDefaults.Init(row); }
    }

    public static class Schaltstufe
    {
        public static void Init(ref MofaInventory.SchaltstufeRow row) { RowDefaults.Init(row); }
    }

    /// <summary>
    /// Simulationsgrunddaten rows get the same defaults as all the others; nothing here treats any
    /// table differently.
    /// </summary>
    public static class Simulationsgrunddaten
    {
        public static void Init(ref MofaInventory.SimulationsgrunddatenRow row) { RowDefaults.Init(row); }
    }

    public static class StoffRW
    {
        public static void Init(ref MofaInventory.StoffRWRow row) { RowDefaults.Init(row); }
    }

    public static class StoffRWElement
    {
        public static void Init(ref MofaInventory.StoffRWElementRow row) { RowDefaults.Init(row); }
    }

    public static class StoffTW
    {
        public static void Init(ref MofaInventory.StoffTWRow row) { RowDefaults.Init(row); }
    }

    public static class StoffTWElement
    {
        public static void Init(ref MofaInventory.StoffTWElementRow row) { RowDefaults.Init(row); }
    }

    public static class Stoffgroessen
    {
        public static void Init(ref MofaInventory.StoffgroessenRow row) { RowDefaults.Init(row); }
    }

    public static class StoffparameterSonderbauwerk
    {
        public static void Init(ref MofaInventory.StoffparameterSonderbauwerkRow row) { RowDefaults.Init(row); }
    }

    public static class StoffparameterSonderbauwerkElement
    {
        public static void Init(ref MofaInventory.StoffparameterSonderbauwerkElementRow row) { RowDefaults.Init(row); }
    }

    public static class Verdunstung
    {
        public static void Init(ref MofaInventory.VerdunstungRow row) { RowDefaults.Init(row); }
    }

    public static class Verzweigung
    {
        public static void Init(ref MofaInventory.VerzweigungRow row) { RowDefaults.Init(row); }
    }

    public static class Zeitreihe
    {
        public static void Init(ref MofaInventory.ZeitreiheRow row) { RowDefaults.Init(row); }
    }

    public static class ZeitreiheElement
    {
        public static void Init(ref MofaInventory.ZeitreiheElementRow row) { RowDefaults.Init(row); }
    }

    /// <summary>
    /// ZeitreiheElementStream is a table of its own beside ZeitreiheElement, with its own typed row
    /// and its own wrapper.
    /// </summary>
    public static class ZeitreiheElementStream
    {
        public static void Init(ref MofaInventory.ZeitreiheElementStreamRow row) { RowDefaults.Init(row); }
    }
}
