/*
 * Moves stored results for single dischargers (Einzeleinleiter) between KosimProcess tables and
 * external formats: one main row per discharger and run, plus one row per substance parameter
 * (Stoffgroesse) in the SG table. Rows come in from CSV through Read and ReadSG, and from binary
 * through ReadBin, which calls ReadBinSG right after adding the main row. They go out as a text
 * table through Write, with WriteSG appended on the same line, and as binary records through
 * WriteBin and WriteBinSG. Names and descriptions are never read from input; they are looked up
 * from the system tables by ID.
 */
using System;
using System.Data;
using System.IO;

namespace Evdania.Kosim.Data.Process
{
/// <summary>
/// All reading and writing is static and works on the KosimProcess passed by reference.
/// </summary>
public class EinzeleinleiterBestand : KosimObjekt
{
    public EinzeleinleiterBestand()
    {

    }

    /// <summary>
    /// Gives every column of a new main row a value before a reader fills it, so no column is left
    /// unset when the row is added; Order holds -1 until the reader derives it from the ID.
    /// </summary>
    private static void RowInit(
        ref KosimProcess.EinzeleinleiterBestandRow row)
    {
        row.Simulationstyp = 0;
        row.IDRechenlauf = 0;
        row.ID = 0;
        row.Order = -1;
        row.Bezeichnung = "";
        row.Beschreibung = "";
        row.IDRegenschreiber = 0;
        row.Regenschreiber = "";
        row.IDParametersatzAbfluss = 0;
        row.ParametersatzAbfluss = "";
        row.IDPeriodeFremdwasseranfall = 0;
        row.PeriodeFremdwasseranfall = "";
        row.IDPeriodeWasserverbrauch = 0;
        row.PeriodeWasserverbrauch = "";
        row.Einwohnerwerte = 0;
        row.Wasserverbrauch = 0;
        row.MaxNiederschlagsbedingtesFW = 0;
        row.FiktiveFlaeche = 0;
        row.Qs24 = 0;
        row.Qsx = 0;
        row.Qf24 = 0;
        row.Qf24spezifisch = 0;
        row.Qt24 = 0;
        row.Qtx = 0;
        row.X = 0;
    }

    /// <summary>
    /// Same for a substance row: every column gets a value before the reader overwrites it.
    /// </summary>
    private static void RowInitSG(
        ref KosimProcess.EinzeleinleiterBestandSGRow row)
    {
        row.Simulationstyp = 0;
        row.IDRechenlauf = 0;
        row.ID = 0;
        row.IDStoffgroesse = 0;
        row.Stoffgroesse = "";
        row.Fs24 = 0;
        row.Fs24spezifisch = 0;
        row.Fsx = 0;
        row.Fsxspezifisch = 0;
        row.Ft24 = 0;
        row.Ft24spezifisch = 0;
        row.Ct = 0;
    }

    /// <summary>
    /// Reads one main row from the current CSV record. Field order is fixed: simulation type, run,
    /// ID, rain gauge ID, discharge parameter set ID, infiltration period ID, water use period ID,
    /// then eleven floats from population equivalents to X.
    /// </summary>
    public static void Read(
        ref Evdania.IO.CSVReader csv, 
        ref KosimProcess dsKosimProcess, 
        ref ProcessManager manager)
    {
        KosimProcess.EinzeleinleiterBestandRow row =
            dsKosimProcess.EinzeleinleiterBestand.NewEinzeleinleiterBestandRow();
        RowInit(ref row);

        row.Simulationstyp = csv.ReadInt32();
        row.IDRechenlauf = csv.ReadInt32();
        row.ID = csv.ReadInt32();
        // Order and the three names come from the system tables, not from the CSV, so the IDs must
        // already be known there.
        row.Order = KosimSystem.GetOrder(row.ID);
        row.Bezeichnung = KosimSystem.GetBezeichnung(ref dsKosimProcess, row.ID);
        row.Beschreibung = KosimSystem.GetBeschreibung(ref dsKosimProcess, row.ID);
        row.IDRegenschreiber = csv.ReadInt32();
        row.Regenschreiber = KosimSystem.GetBezeichnung(ref dsKosimProcess, row.IDRegenschreiber);
        row.IDParametersatzAbfluss = csv.ReadInt32();
        row.ParametersatzAbfluss = KosimSystem.GetBezeichnung(ref dsKosimProcess, row.IDParametersatzAbfluss);
        row.IDPeriodeFremdwasseranfall = csv.ReadInt32();
        row.PeriodeFremdwasseranfall = KosimSystem.GetBezeichnung(ref dsKosimProcess, row.IDPeriodeFremdwasseranfall);
        row.IDPeriodeWasserverbrauch = csv.ReadInt32();
        row.PeriodeWasserverbrauch = KosimSystem.GetBezeichnung(ref dsKosimProcess, row.IDPeriodeWasserverbrauch);
        row.Einwohnerwerte = csv.ReadSingle();
        row.Wasserverbrauch = csv.ReadSingle();
        row.MaxNiederschlagsbedingtesFW = csv.ReadSingle();
        row.FiktiveFlaeche = csv.ReadSingle();
        row.Qs24 = csv.ReadSingle();
        row.Qsx = csv.ReadSingle();
        row.Qf24 = csv.ReadSingle();
        row.Qf24spezifisch = csv.ReadSingle();
        row.Qt24 = csv.ReadSingle();
        row.Qtx = csv.ReadSingle();
        row.X = csv.ReadSingle();

        // The row is added only after every field is set.
        dsKosimProcess.EinzeleinleiterBestand.AddEinzeleinleiterBestandRow(row);
    }

    /// <summary>
    /// Reads one discharger's substance block: four integers (simulation type, run, ID, count),
    /// then count groups of seven floats. A count of 3 consumes 21 floats and adds 3 rows; a count
    /// of 0 adds none.
    /// </summary>
    public static void ReadSG(
        ref Evdania.IO.CSVReader csv, 
        ref KosimProcess dsKosimProcess, 
        ref ProcessManager manager)
    {
        int iSimtyp = csv.ReadInt32();
        int iRL = csv.ReadInt32();
        int id = csv.ReadInt32();
        int anzahlSG = csv.ReadInt32();

        // i starts at 1 and is the position passed to Stoffgroessen.GetID, so the n-th group of
        // floats belongs to the n-th substance of that simulation type.
        for (int i = 1; i <= anzahlSG; i++)
        {
            KosimProcess.EinzeleinleiterBestandSGRow row =
                dsKosimProcess.EinzeleinleiterBestandSG.NewEinzeleinleiterBestandSGRow();
            RowInitSG(ref row);

            row.Simulationstyp = iSimtyp;
            row.IDRechenlauf = iRL;
            row.ID = id;
            row.IDStoffgroesse = Stoffgroessen.GetID(ref dsKosimProcess, i, (Simulationstyp) iSimtyp);
            row.Stoffgroesse = Stoffgroessen.GetBezeichnung(ref dsKosimProcess, row.IDStoffgroesse, (Simulationstyp)row.Simulationstyp);
            row.Fs24 = csv.ReadSingle();
            row.Fs24spezifisch = csv.ReadSingle();
            row.Fsx = csv.ReadSingle();
            row.Fsxspezifisch = csv.ReadSingle();
            row.Ft24 = csv.ReadSingle();
            row.Ft24spezifisch = csv.ReadSingle();
            row.Ct = csv.ReadSingle();

            dsKosimProcess.EinzeleinleiterBestandSG.AddEinzeleinleiterBestandSGRow(row);
        }
    }

    /// <summary>
    /// Writes one text line per main row of the simulation type, sorted by run, each followed on
    /// the same line by its substance cells.
    /// </summary>
    public static void Write(
        ref KosimProcess dsKosimProcess, 
        Simulationstyp simtype, 
        ref ProcessWriter pw)
    {
        String Filter = "(Simulationstyp = '" + ((int) simtype).ToString() + "')";
        String sort = "IDRechenlauf";
        DataRow[] drv = dsKosimProcess.EinzeleinleiterBestand.Select(Filter, sort, DataViewRowState.CurrentRows);
        bool blHeader = true;
        foreach (KosimProcess.EinzeleinleiterBestandRow row in drv)
        {
            // The header is written once and only when at least one row exists, so an empty
            // selection produces no output at all.
            if (blHeader)
            {
                // The header repeats the substance block once per substance defined for the
                // simulation type, so columns line up only when each discharger has exactly that
                // many substance rows.
                int IDSg = Stoffgroessen.GetAnzahl(ref dsKosimProcess, simtype);
                WriteHeader(ref pw, IDSg);
                blHeader = false;
            }
            // The first cell is a type label from the string resources; the 24 fields that follow
            // match WriteHeader's columns after EEL_Typ, one for one.
            pw.Write(ProcessManager.rmStr.GetString("EEL_Bestand"));
            pw.Write(row.Simulationstyp);
            pw.Write(row.IDRechenlauf);
            pw.Write(row.ID);
            pw.Write(row.Bezeichnung);
            pw.Write(row.Beschreibung);
            pw.Write(row.IDRegenschreiber);
            pw.Write(row.Regenschreiber);
            pw.Write(row.IDParametersatzAbfluss);
            pw.Write(row.ParametersatzAbfluss);
            pw.Write(row.IDPeriodeFremdwasseranfall);
            pw.Write(row.PeriodeFremdwasseranfall);
            pw.Write(row.IDPeriodeWasserverbrauch);
            pw.Write(row.PeriodeWasserverbrauch);
            pw.Write(row.Einwohnerwerte);
            pw.Write(row.Wasserverbrauch);
            pw.Write(row.MaxNiederschlagsbedingtesFW);
            pw.Write(row.FiktiveFlaeche);
            pw.Write(row.Qs24);
            pw.Write(row.Qsx);
            pw.Write(row.Qf24);
            pw.Write(row.Qf24spezifisch);
            pw.Write(row.Qt24);
            pw.Write(row.Qtx);
            pw.Write(row.X);
            // Substance cells are written before NextLine so they extend the same line.
            WriteSG(ref dsKosimProcess, simtype, ref pw, row.ID, row.IDRechenlauf);

            pw.NextLine();
        }
    }

    /// <summary>
    /// Column labels come from ProcessManager.rmStr; their order must match Write and WriteSG cell
    /// for cell, or values land under the wrong heading.
    /// </summary>
    private static void WriteHeader(
        ref ProcessWriter pw, int sgAnzahl)
    {
        pw.Write(ProcessManager.rmStr.GetString("EEL_Typ"));
        pw.Write(ProcessManager.rmStr.GetString("EEL_Simulationstyp"));
        pw.Write(ProcessManager.rmStr.GetString("EEL_IDRechenlauf"));
        pw.Write(ProcessManager.rmStr.GetString("EEL_ID"));
        pw.Write(ProcessManager.rmStr.GetString("EEL_Bezeichnung"));
        pw.Write(ProcessManager.rmStr.GetString("EEL_Beschreibung"));
        pw.Write(ProcessManager.rmStr.GetString("EEL_IDRegenschreiber"));
        pw.Write(ProcessManager.rmStr.GetString("EEL_Regenschreiber"));
        pw.Write(ProcessManager.rmStr.GetString("EEL_IDParametersatzAbfluss"));
        pw.Write(ProcessManager.rmStr.GetString("EEL_ParametersatzAbfluss"));
        pw.Write(ProcessManager.rmStr.GetString("EEL_IDPeriodeFremdwasseranfall"));
        pw.Write(ProcessManager.rmStr.GetString("EEL_PeriodeFremdwasseranfall"));
        pw.Write(ProcessManager.rmStr.GetString("EEL_IDPeriodeWasserverbrauch"));
        pw.Write(ProcessManager.rmStr.GetString("EEL_PeriodeWasserverbrauch"));
        pw.Write(ProcessManager.rmStr.GetString("EEL_Einwohnerwerte"));
        pw.Write(ProcessManager.rmStr.GetString("EEL_Wasserverbrauch"));
        pw.Write(ProcessManager.rmStr.GetString("EEL_MaxNiederschlagsbedingtesFremdwasser"));
        pw.Write(ProcessManager.rmStr.GetString("EEL_FiktiveFlaeche"));
        pw.Write(ProcessManager.rmStr.GetString("EEL_Qs24"));
        pw.Write(ProcessManager.rmStr.GetString("EEL_Qsx"));
        pw.Write(ProcessManager.rmStr.GetString("EEL_Qf24"));
        pw.Write(ProcessManager.rmStr.GetString("EEL_Qf24spezifisch"));
        pw.Write(ProcessManager.rmStr.GetString("EEL_Qt24"));
        pw.Write(ProcessManager.rmStr.GetString("EEL_Qtx"));
        pw.Write(ProcessManager.rmStr.GetString("EEL_X"));
        // One block of ten substance labels per substance.
        for (int i = 0; i < sgAnzahl; i++)
        {
            WriteHeaderSG(ref pw);
        }
        pw.NextLine();
    }

    /// <summary>
    /// Writes the cells of every substance row of one discharger and run without ending the line;
    /// the caller Write does that.
    /// </summary>
    public static void WriteSG(
        ref KosimProcess dsKosimProcess, 
        Simulationstyp simtype, 
        ref ProcessWriter pw, 
        int id, 
        int rl)
    {
        String Filter = "(IDRechenlauf = '" + rl.ToString() + "')";
        Filter += " AND (ID = '" + id.ToString() + "')";
        Filter += " AND (Simulationstyp = '" + ((int) simtype).ToString() + "')";
        String sort = "ID";

        // Each selected row contributes ten cells in WriteHeaderSG's order.
        DataRow[] drv = dsKosimProcess.EinzeleinleiterBestandSG.Select(Filter, sort, DataViewRowState.CurrentRows);
        foreach (KosimProcess.EinzeleinleiterBestandSGRow row in drv)
        {
            pw.Write(row.ID);
            pw.Write(row.IDStoffgroesse);
            pw.Write(row.Stoffgroesse);
            pw.Write(row.Fs24);
            pw.Write(row.Fs24spezifisch);
            pw.Write(row.Fsx);
            pw.Write(row.Fsxspezifisch);
            pw.Write(row.Ft24);
            pw.Write(row.Ft24spezifisch);
            pw.Write(row.Ct);
        }
    }

    /// <summary>
    /// Ten labels, one for each cell WriteSG writes per substance row.
    /// </summary>
    private static void WriteHeaderSG(
        ref ProcessWriter pw)
    {
        pw.Write(ProcessManager.rmStr.GetString("EEL_ID"));
        pw.Write(ProcessManager.rmStr.GetString("EEL_IDStoffgroesse"));
        pw.Write(ProcessManager.rmStr.GetString("EEL_Stoffgroesse"));
        pw.Write(ProcessManager.rmStr.GetString("EEL_Fs24"));
        pw.Write(ProcessManager.rmStr.GetString("EEL_Fs24spezifisch"));
        pw.Write(ProcessManager.rmStr.GetString("EEL_Fsx"));
        pw.Write(ProcessManager.rmStr.GetString("EEL_Fsxspezifisch"));
        pw.Write(ProcessManager.rmStr.GetString("EEL_Ft24"));
        pw.Write(ProcessManager.rmStr.GetString("EEL_Ft24spezifisch"));
        pw.Write(ProcessManager.rmStr.GetString("EEL_Ct"));
    }

    public static void Write(
        ref Evdania.IO.CSVWriter csv, 
        ref KosimProcess dsKosimProcess, 
        ref ProcessManager manager, 
        bool withHeader)
    {

    }

    private static void WriteHeader(
        ref Evdania.IO.CSVWriter csv)
    {

    }

    public static void WriteSG(
        ref Evdania.IO.CSVWriter csv, 
        ref KosimProcess dsKosimProcess, 
        ref ProcessManager manager, 
        bool withHeader)
    {

    }

    private static void WriteHeaderSG(
        ref Evdania.IO.CSVWriter csv)
    {

    }

    /// <summary>
    /// Builds one main row from a binary record. Simulation type and run come from the parameters,
    /// and the stream must stand at the discharger ID. That ID is followed by four integer IDs and
    /// eleven floats, in the order WriteBin writes them after its marker and object ID.
    /// </summary>
    public static void ReadBin(
        ref BinaryReader bin,
        ref KosimProcess dsKosimProcess,
        int anzahlSG,
        int rechenlaufnr,
        Simulationstyp simtype)
    {
        KosimProcess.EinzeleinleiterBestandRow row =
            dsKosimProcess.EinzeleinleiterBestand.NewEinzeleinleiterBestandRow();
        RowInit(ref row);

        row.Simulationstyp = (int) simtype;
        row.IDRechenlauf = rechenlaufnr;
        row.ID = bin.ReadInt32();
        row.Order = KosimSystem.GetOrder(row.ID);
        row.Bezeichnung = KosimSystem.GetBezeichnung(ref dsKosimProcess, row.ID);
        row.Beschreibung = KosimSystem.GetBeschreibung(ref dsKosimProcess, row.ID);
        row.IDRegenschreiber = bin.ReadInt32();
        row.Regenschreiber = KosimSystem.GetBezeichnung(ref dsKosimProcess, row.IDRegenschreiber);
        row.IDParametersatzAbfluss = bin.ReadInt32();
        row.ParametersatzAbfluss = KosimSystem.GetBezeichnung(ref dsKosimProcess, row.IDParametersatzAbfluss);
        row.IDPeriodeFremdwasseranfall = bin.ReadInt32();
        row.PeriodeFremdwasseranfall = KosimSystem.GetBezeichnung(ref dsKosimProcess, row.IDPeriodeFremdwasseranfall);
        row.IDPeriodeWasserverbrauch = bin.ReadInt32();
        row.PeriodeWasserverbrauch = KosimSystem.GetBezeichnung(ref dsKosimProcess, row.IDPeriodeWasserverbrauch);
        row.Einwohnerwerte = bin.ReadSingle();
        row.Wasserverbrauch = bin.ReadSingle();
        row.MaxNiederschlagsbedingtesFW = bin.ReadSingle();
        row.FiktiveFlaeche = bin.ReadSingle();
        row.Qs24 = bin.ReadSingle();
        row.Qsx = bin.ReadSingle();
        row.Qf24 = bin.ReadSingle();
        row.Qf24spezifisch = bin.ReadSingle();
        row.Qt24 = bin.ReadSingle();
        row.Qtx = bin.ReadSingle();
        row.X = bin.ReadSingle();

        // The main row is added before its substance rows are read, because ReadBinSG continues in
        // the same stream right after the eleven floats.
        dsKosimProcess.EinzeleinleiterBestand.AddEinzeleinleiterBestandRow(row);
        ReadBinSG(ref bin, ref dsKosimProcess, anzahlSG, rechenlaufnr, row.ID, row.Simulationstyp);
    }

    /// <summary>
    /// Reads anzahlSG groups of seven floats; the count is not in the stream, so it has to equal
    /// the number of groups written, or every later read is shifted.
    /// </summary>
    public static void ReadBinSG(
        ref BinaryReader bin,
        ref KosimProcess dsKosimProcess,
        int anzahlSG,
        int rechenlaufnr,
        int id,
        int iSimtyp)
    {
        // As in ReadSG, position i selects the substance through Stoffgroessen.GetID.
        for (int i = 1; i <= anzahlSG; i++)
        {
            KosimProcess.EinzeleinleiterBestandSGRow row =
                dsKosimProcess.EinzeleinleiterBestandSG.NewEinzeleinleiterBestandSGRow();
            RowInitSG(ref row);

            row.Simulationstyp = iSimtyp;
            row.IDRechenlauf = rechenlaufnr;
            row.ID = id;
            row.IDStoffgroesse = Stoffgroessen.GetID(ref dsKosimProcess, i, (Simulationstyp)iSimtyp);
            row.Stoffgroesse = Stoffgroessen.GetBezeichnung(ref dsKosimProcess, row.IDStoffgroesse, (Simulationstyp)row.Simulationstyp);
            row.Fs24 = bin.ReadSingle();
            row.Fs24spezifisch = bin.ReadSingle();
            row.Fsx = bin.ReadSingle();
            row.Fsxspezifisch = bin.ReadSingle();
            row.Ft24 = bin.ReadSingle();
            row.Ft24spezifisch = bin.ReadSingle();
            row.Ct = bin.ReadSingle();

            dsKosimProcess.EinzeleinleiterBestandSG.AddEinzeleinleiterBestandSGRow(row);
        }
    }

    /// <summary>
    /// Writes one binary record per main row of the simulation type and run, in ascending ID order,
    /// and registers each record's start and end position with BINManager.
    /// </summary>
    public static void WriteBin(
        ref Evdania.IO.BINWriter bin, 
        ref KosimProcess dsKosimProcess, 
        Simulationstyp simtype, 
        int rl)
    {
        // objID is never changed, so every record carries 0 in this field.
        int objID = 0;
        String Filter = "(Simulationstyp = '" + ((int) simtype).ToString() + "')";
        Filter += " AND (IDRechenlauf = '" + rl.ToString() + "')";
        String sort = "ID";
        // Only current rows of the given simulation type and run are written; sorting by ID fixes
        // the record order in the file.
        DataView dv = new DataView(dsKosimProcess.EinzeleinleiterBestand, Filter, sort, DataViewRowState.CurrentRows);
        foreach (DataRowView row in dv)
        {
            #region Binärdatensatz erzeugen

            // Satzanfang registrieren
            BINManager.StartDatensatz=(int) bin.BaseStream.Position;

            bin.Write(3020);								// Kennung EW-Bestand
            bin.Write(objID);								// ID
            bin.Write((int) row["ID"]);									// IDEinzeleinleiter

            // Regenschreiber betrachten
            bin.Write((int) row["IDRegenschreiber"]);
            // ParametersatzAbfluss betrachten
            bin.Write((int) row["IDParametersatzAbfluss"]);
            // Periode Fremdwasseranfall
            bin.Write((int) row["IDPeriodeFremdwasseranfall"]);
            // Wasserverbrauchsperiode
            bin.Write((int) row["IDPeriodeWasserverbrauch"]);

            bin.Write((float) row["Einwohnerwerte"]);								// Einwohnerwerte
            bin.Write((float) row["Wasserverbrauch"]);							// Wasserverbrauch
            bin.Write((float) row["MaxNiederschlagsbedingtesFW"]);
            bin.Write((float) row["FiktiveFlaeche"]); // Fiktive Flaeche

            // spezifische Ergebnisvariablen (SPAX_Ergebnisraum_QT)
            bin.Write((float) row["Qs24"]);		// maximaler Schmutzwasserabfluss innerhalb 24 Std.
            bin.Write((float) row["Qsx"]);		// absolut maximaler Schmutzwasserabfluss
            bin.Write((float) row["Qf24"]);		// maximaler Fremdwasserabfluss innerhalb 24 Std.
            bin.Write((float) row["Qf24spezifisch"]);		// spezifischer maxFW innerhalb 24 Std.
            bin.Write((float) row["Qt24"]);		// maximaler Trockenwetterabfluss innerhalb 24 Std.
            bin.Write((float) row["Qtx"]);		// absolut maximaler Trockenwetterabfluss

            // X is the last main field; the substance floats follow directly, with no count in
            // between.
            bin.Write((float) row["X"]);		// X-Koordinate

            // weitere BGATP-spezifische Variable schreiben
            WriteBinSG(ref bin, ref dsKosimProcess, (int) row["IDRechenlauf"], (int) row["ID"], simtype);

            // Satzende registrieren
            BINManager.EndeDatensatz=(int) bin.BaseStream.Position;
            #endregion
        }
    }

    /// <summary>
    /// Writes the seven floats of each substance row of one discharger and run, with no count or
    /// separator, in the order ReadBinSG reads them.
    /// </summary>
    public static void WriteBinSG(
        ref Evdania.IO.BINWriter bin, 
        ref KosimProcess dsKosimProcess, 
        int idRechenlauf,
        int id, 
        Simulationstyp simtype)
    {
        String Filter = "(IDRechenlauf = '" + idRechenlauf.ToString() + "')";
        Filter += " AND (ID = '" + id.ToString() + "')";
        Filter += " AND (Simulationstyp = '" + ((int) simtype).ToString() + "')";
        String sort = "ID";
        DataView dv = new DataView(dsKosimProcess.EinzeleinleiterBestandSG, Filter, sort, DataViewRowState.CurrentRows);

        foreach (DataRowView row in dv)
        {
            // mittlerer Schmutzwasserabfluss innerhalb 24 Std.
            bin.Write((float) row["Fs24"]);
            // spezifischer mittlerer Schmutzwasserabfluss innerhalb 24 Std.
            bin.Write((float) row["Fs24spezifisch"]);
            // maximaler Schmutzwasserabfluss
            bin.Write((float) row["Fsx"]);
            // spezifischer maximaler Schmutzwasserabfluss innerhalb 24 Std.
            bin.Write((float) row["Fsxspezifisch"]);
            // mittlerer Trockenwetterabfluss innerhalb 24 Std.
            bin.Write((float) row["Ft24"]);
            // spezifischer mittlerer Trockenwetterabfluss innerhalb 24 Std.
            bin.Write((float) row["Ft24spezifisch"]);
            // Stoffkonzentration im Trockenwetterabfluss innerhalb 24 Std.
            bin.Write((float) row["Ct"]);
        }
    }

    /// <summary>
    /// Counts the main rows of one simulation type and run; no sort order is needed for a count.
    /// </summary>
    public static int GetDSCount(
        ref KosimProcess dsKosimProcess, Simulationstyp sSimtype, int iRL)
    {
        String Filter="(Simulationstyp = '" + ((int) sSimtype).ToString() + "')";
        Filter += " AND (IDRechenlauf = '" + iRL.ToString() + "')";
        DataView dv = new DataView(dsKosimProcess.EinzeleinleiterBestand, Filter, null, DataViewRowState.CurrentRows);
        return dv.Count;
    }
} // class 
} // namespace
