/*
 * Moves rigole (Bestand) rows of the KosimProcess data set between three forms: CSV input through
 * Read, binary records through ReadBin and WriteBin, and a process list written through a
 * ProcessWriter by Write and WriteHeader. Both readers start from the RowInit defaults, fill the
 * value fields in one fixed order, and pass the row to AddRow, which derives the order and the
 * names from KosimSystem before appending the row to the RigoleBestand table. WriteBin writes the
 * same field order after two leading ints, so any field that is added, removed or retyped must be
 * changed in Read, ReadBin, WriteBin, Write and WriteHeader together. The Get methods filter the
 * table by simulation type and run, and the single-value getters also filter by object ID.
 */
using System.Data;
using System.IO;

using Evdania.IO;

using Evdania.Kosim.Data.Database;

namespace Evdania.Kosim.Data.Process
{
  /// <summary>
  /// Objektklasse einer Rigole (Bestand), wie MuldeBestand: Lesen aus CSV und Binärdatei, Schreiben
  /// in Binärdatei und Prozessliste.
  /// </summary>
  public class RigoleBestand : KosimObjekt
  {
    /// <summary>
    /// Konstruktor der Klasse RigoleBestand.
    /// </summary>
    public RigoleBestand()
    {
    }

    /// <summary>
    /// Defaultzuweisungen
    /// </summary>
    /// <param name="row">RigoleBestandRow</param>
    private static void RowInit(ref KosimProcess.RigoleBestandRow row)
    {
      // Sets every column of the new row so that none stays DBNull: the typed row properties of a
      // generated DataSet throw when read on DBNull, and Write reads every one of them. The
      // readers then overwrite the fields they fill.
      row.Simulationstyp = 0;
      row.IDRechenlauf = 0;
      row.ID = 0;
      // Order, Bezeichnung, Beschreibung, Ziel and Ueberlauf are only placeholders here; AddRow
      // replaces them from KosimSystem before the row is added.
      row.Order = -1;
      row.Bezeichnung = "";
      row.Beschreibung = "";
      row.IDZiel = 0;
      row.Ziel = "";
      row.IDUeberlauf = 0;
      row.Ueberlauf = "";
      row.VolKLBendef = false;
      row.VerKLBendef = false;
      row.UebKLBendef = false;
      row.DroKLBendef = false;
      row.TypMaxUeberlauf = 0;
      row.Abefkum = 0;
      row.Abef = 0;
      row.Ateilbefkum = 0;
      row.Ateilbef = 0;
      row.Aunbefkum = 0;
      row.Aunbef = 0;
      row.Anatkum = 0;
      row.Anat = 0;
      row.Ageskum = 0;
      row.Ages = 0;
      row.Sohllaenge = 0;
      row.Sohlbreite = 0;
      row.Laenge = 0;
      row.Breite = 0;
      row.Hoehe = 0;
      row.Porenanteil = 0;
      row.DurchmesserDraenrohr = 0;
      row.WandstaerkeDraenrohr = 0;
      row.DraenrohrsohleUeberRigolensohle = 0;
      row.V = 0;
      row.Nerf = 0;
      row.Drosselleistung = 0;
      row.TypDrosselabfluss = 0;
      row.Qdr = 0;
      row.Kf = 0;
      row.Qs = 0;
      row.Quemax = 0;
      row.Qrbef = 0;
      row.Qrges = 0;
      row.GKKRechts = 0;
      row.GKKHoch = 0;
      row.mNN = 0;
    }

    /// <summary>
    /// Zeile mit Bezeichnungen aus KosimSystem füllen und anhängen
    /// </summary>
    private static void AddRow(ref KosimProcess dsKosimProcess, KosimProcess.RigoleBestandRow row)
    {
      // Order and names are derived from the IDs rather than read from the input, so ID, IDZiel
      // and IDUeberlauf must be filled before this call.
      row.Order = KosimSystem.GetOrder(row.ID);
      row.Bezeichnung = KosimSystem.GetBezeichnung(ref dsKosimProcess, row.ID);
      row.Beschreibung = KosimSystem.GetBeschreibung(ref dsKosimProcess, row.ID);
      row.Ziel = KosimSystem.GetBezeichnung(ref dsKosimProcess, row.IDZiel);
      row.Ueberlauf = KosimSystem.GetBezeichnung(ref dsKosimProcess, row.IDUeberlauf);
      // The row must come from NewRigoleBestandRow of this same table. Once added, it counts among
      // the CurrentRows that Write, WriteBin and the Get methods select.
      dsKosimProcess.RigoleBestand.AddRigoleBestandRow(row);
    }

    #region Read-Methoden
    /// <summary>
    /// Methode Read, liest eine Objektklasse aus einer CSV-Datei ein.
    /// </summary>
    /// <param name="csv">Referenz auf CSV-Verwaltungsobjekt (Read-Modus)</param>
    /// <param name="dsKosimProcess">Referenz auf KosimProcess-DataSet (Objekttabelle Wird erweitert)</param>
    /// <param name="manager">Referenz auf Manager-Klasse</param>
    public static void Read(ref CSVReader csv, ref KosimProcess dsKosimProcess, ref ProcessManager manager)
    {
      // Creates a detached row that joins the table only in AddRow at the end, so an exception
      // from any read in between leaves the table unchanged.
      KosimProcess.RigoleBestandRow row = dsKosimProcess.RigoleBestand.NewRigoleBestandRow();
      RowInit(ref row);
      // CSV field order: Simulationstyp, IDRechenlauf, then the same sequence that ReadBin reads
      // from ID onward. The text columns are not part of the CSV record.
      row.Simulationstyp = csv.ReadInt32();
      row.IDRechenlauf = csv.ReadInt32();
      row.ID = csv.ReadInt32();
      row.IDZiel = csv.ReadInt32();
      row.IDUeberlauf = csv.ReadInt32();
      row.VolKLBendef = csv.ReadBoolean();
      row.VerKLBendef = csv.ReadBoolean();
      row.UebKLBendef = csv.ReadBoolean();
      row.DroKLBendef = csv.ReadBoolean();
      row.TypMaxUeberlauf = csv.ReadInt32();
      row.Abefkum = csv.ReadSingle();
      row.Abef = csv.ReadSingle();
      row.Ateilbefkum = csv.ReadSingle();
      row.Ateilbef = csv.ReadSingle();
      row.Aunbefkum = csv.ReadSingle();
      row.Aunbef = csv.ReadSingle();
      row.Anatkum = csv.ReadSingle();
      row.Anat = csv.ReadSingle();
      row.Ageskum = csv.ReadSingle();
      row.Ages = csv.ReadSingle();
      row.Sohllaenge = csv.ReadSingle();
      row.Sohlbreite = csv.ReadSingle();
      row.Laenge = csv.ReadSingle();
      row.Breite = csv.ReadSingle();
      row.Hoehe = csv.ReadSingle();
      row.Porenanteil = csv.ReadSingle();
      row.DurchmesserDraenrohr = csv.ReadSingle();
      row.WandstaerkeDraenrohr = csv.ReadSingle();
      row.DraenrohrsohleUeberRigolensohle = csv.ReadSingle();
      row.V = csv.ReadSingle();
      row.Nerf = csv.ReadSingle();
      row.Drosselleistung = csv.ReadSingle();
      row.TypDrosselabfluss = csv.ReadInt32();
      row.Qdr = csv.ReadSingle();
      row.Kf = csv.ReadSingle();
      row.Qs = csv.ReadSingle();
      row.Quemax = csv.ReadSingle();
      row.Qrbef = csv.ReadSingle();
      row.Qrges = csv.ReadSingle();
      row.GKKRechts = csv.ReadSingle();
      row.GKKHoch = csv.ReadSingle();
      row.mNN = csv.ReadSingle();
      AddRow(ref dsKosimProcess, row);
    }

    #endregion

    #region Write-Methoden

    /// <summary>
    /// Methode Write, schreibt die Objektklasse in eine TXT-Datei Datei mit HTML Formatierung.
    /// </summary>
    /// <param name="dsKosimProcess">Referenz auf KosimProcess-DataSet (Objekttabelle)</param>
    /// <param name="simtype">Simulationstyp</param>
    /// <param name="pw">PWProcessWriter</param>
    public static void Write(ref KosimProcess dsKosimProcess, Simulationstyp simtype, ref ProcessWriter pw)
    {
      // Selects by simulation type only, sorted by IDRechenlauf, so the rows of every run of that
      // type go into one list with the lower run numbers first; for example, rows of runs 2 and 1
      // come out as run 1, then run 2. CurrentRows leaves deleted rows out.
      string sFilter = "(Simulationstyp = '" + (int)simtype + "')";
      DataRow[] foundRows = dsKosimProcess.RigoleBestand.Select(sFilter, "IDRechenlauf", DataViewRowState.CurrentRows);
      bool firstRow = true;
      foreach (KosimProcess.RigoleBestandRow row in foundRows)
      {
        // The header is written just before the first matching row, so a type with no rows writes
        // nothing at all, not even the header.
        if (firstRow)
        {
          WriteHeader(ref pw);
          firstRow = false;
        }
        // Each line starts with the localized label of this object type, which fills the
        // Rigole_Typ column of the header. The values that follow must stay in the same order as
        // the captions in WriteHeader.
        pw.Write(ProcessManager.rmStr.GetString("Rigole_Bestand"));
        pw.Write(row.Simulationstyp);
        pw.Write(row.IDRechenlauf);
        pw.Write(row.ID);
        pw.Write(row.Bezeichnung);
        pw.Write(row.Beschreibung);
        pw.Write(row.IDZiel);
        pw.Write(row.Ziel);
        pw.Write(row.IDUeberlauf);
        pw.Write(row.Ueberlauf);
        pw.Write(row.VolKLBendef);
        pw.Write(row.VerKLBendef);
        pw.Write(row.UebKLBendef);
        pw.Write(row.DroKLBendef);
        pw.Write(row.TypMaxUeberlauf);
        pw.Write(row.Abefkum);
        pw.Write(row.Abef);
        pw.Write(row.Ateilbefkum);
        pw.Write(row.Ateilbef);
        pw.Write(row.Aunbefkum);
        pw.Write(row.Aunbef);
        pw.Write(row.Anatkum);
        pw.Write(row.Anat);
        pw.Write(row.Ageskum);
        pw.Write(row.Ages);
        pw.Write(row.Sohllaenge);
        pw.Write(row.Sohlbreite);
        pw.Write(row.Laenge);
        pw.Write(row.Breite);
        pw.Write(row.Hoehe);
        pw.Write(row.Porenanteil);
        pw.Write(row.DurchmesserDraenrohr);
        pw.Write(row.WandstaerkeDraenrohr);
        pw.Write(row.DraenrohrsohleUeberRigolensohle);
        pw.Write(row.V);
        pw.Write(row.Nerf);
        pw.Write(row.Drosselleistung);
        pw.Write(row.TypDrosselabfluss);
        pw.Write(row.Qdr);
        pw.Write(row.Kf);
        pw.Write(row.Qs);
        pw.Write(row.Quemax);
        pw.Write(row.Qrbef);
        pw.Write(row.Qrges);
        pw.Write(row.GKKRechts);
        pw.Write(row.GKKHoch);
        pw.Write(row.mNN);
        // Ends the line of this row, so each row produces exactly one record line.
        pw.NextLine();
      }
    }

    /// <summary>
    /// Methode WriteHeader, schreibt den Tabellenkopf der TXT-Datei (in der Reihenfolge von Write).
    /// </summary>
    /// <param name="pw">PWProcessWriter</param>
    private static void WriteHeader(ref ProcessWriter pw)
    {
      // Captions come from the resource manager in the same order as the values in Write; the
      // first caption heads the column that holds the type label.
      pw.Write(ProcessManager.rmStr.GetString("Rigole_Typ"));
      pw.Write(ProcessManager.rmStr.GetString("Rigole_Simulationstyp"));
      pw.Write(ProcessManager.rmStr.GetString("Rigole_IDRechenlauf"));
      pw.Write(ProcessManager.rmStr.GetString("Rigole_ID"));
      pw.Write(ProcessManager.rmStr.GetString("Rigole_Bezeichnung"));
      pw.Write(ProcessManager.rmStr.GetString("Rigole_Beschreibung"));
      pw.Write(ProcessManager.rmStr.GetString("Rigole_IDZiel"));
      pw.Write(ProcessManager.rmStr.GetString("Rigole_Ziel"));
      pw.Write(ProcessManager.rmStr.GetString("Rigole_IDUeberlauf"));
      pw.Write(ProcessManager.rmStr.GetString("Rigole_Ueberlauf"));
      pw.Write(ProcessManager.rmStr.GetString("Rigole_VolKLBendef"));
      pw.Write(ProcessManager.rmStr.GetString("Rigole_VerKLBendef"));
      pw.Write(ProcessManager.rmStr.GetString("Rigole_UebKLBendef"));
      pw.Write(ProcessManager.rmStr.GetString("Rigole_DroKLBendef"));
      pw.Write(ProcessManager.rmStr.GetString("Rigole_TypMaxUeberlauf"));
      pw.Write(ProcessManager.rmStr.GetString("Rigole_Abefkum"));
      pw.Write(ProcessManager.rmStr.GetString("Rigole_Abef"));
      pw.Write(ProcessManager.rmStr.GetString("Rigole_Ateilbefkum"));
      pw.Write(ProcessManager.rmStr.GetString("Rigole_Ateilbef"));
      pw.Write(ProcessManager.rmStr.GetString("Rigole_Aunbefkum"));
      pw.Write(ProcessManager.rmStr.GetString("Rigole_Aunbef"));
      pw.Write(ProcessManager.rmStr.GetString("Rigole_Anatkum"));
      pw.Write(ProcessManager.rmStr.GetString("Rigole_Anat"));
      pw.Write(ProcessManager.rmStr.GetString("Rigole_Ageskum"));
      pw.Write(ProcessManager.rmStr.GetString("Rigole_Ages"));
      pw.Write(ProcessManager.rmStr.GetString("Rigole_Sohllaenge"));
      pw.Write(ProcessManager.rmStr.GetString("Rigole_Sohlbreite"));
      pw.Write(ProcessManager.rmStr.GetString("Rigole_Laenge"));
      pw.Write(ProcessManager.rmStr.GetString("Rigole_Breite"));
      pw.Write(ProcessManager.rmStr.GetString("Rigole_Hoehe"));
      pw.Write(ProcessManager.rmStr.GetString("Rigole_Porenanteil"));
      pw.Write(ProcessManager.rmStr.GetString("Rigole_DurchmesserDraenrohr"));
      pw.Write(ProcessManager.rmStr.GetString("Rigole_WandstaerkeDraenrohr"));
      pw.Write(ProcessManager.rmStr.GetString("Rigole_DraenrohrsohleUeberRigolensohle"));
      pw.Write(ProcessManager.rmStr.GetString("Rigole_V"));
      pw.Write(ProcessManager.rmStr.GetString("Rigole_Nerf"));
      pw.Write(ProcessManager.rmStr.GetString("Rigole_Drosselleistung"));
      pw.Write(ProcessManager.rmStr.GetString("Rigole_TypDrosselabfluss"));
      pw.Write(ProcessManager.rmStr.GetString("Rigole_Qdr"));
      pw.Write(ProcessManager.rmStr.GetString("Rigole_Kf"));
      pw.Write(ProcessManager.rmStr.GetString("Rigole_Qs"));
      pw.Write(ProcessManager.rmStr.GetString("Rigole_Quemax"));
      pw.Write(ProcessManager.rmStr.GetString("Rigole_Qrbef"));
      pw.Write(ProcessManager.rmStr.GetString("Rigole_Qrges"));
      pw.Write(ProcessManager.rmStr.GetString("Rigole_GKKRechts"));
      pw.Write(ProcessManager.rmStr.GetString("Rigole_GKKHoch"));
      pw.Write(ProcessManager.rmStr.GetString("Rigole_mNN"));
      pw.NextLine();
    }

    #endregion

    #region Read-Methoden Binary
    /// <summary>
    /// Simulationstyp and IDRechenlauf are not in the binary record; they come from the caller. The
    /// stream stands on the ID field (record type and running number are read by the caller).
    /// </summary>
    public static void ReadBin(ref BinaryReader bin, ref KosimProcess dsKosimProcess, int rechenlaufnr, Simulationstyp simtype)
    {
      KosimProcess.RigoleBestandRow row = dsKosimProcess.RigoleBestand.NewRigoleBestandRow();
      RowInit(ref row);
      row.Simulationstyp = (int)simtype;
      row.IDRechenlauf = rechenlaufnr;
      // The fields must be read in exactly the order and types that WriteBin writes them: ints,
      // booleans and floats. A single mismatch shifts every field that follows and leaves the
      // stream out of step for the next record.
      row.ID = bin.ReadInt32();
      row.IDZiel = bin.ReadInt32();
      row.IDUeberlauf = bin.ReadInt32();
      row.VolKLBendef = bin.ReadBoolean();
      row.VerKLBendef = bin.ReadBoolean();
      row.UebKLBendef = bin.ReadBoolean();
      row.DroKLBendef = bin.ReadBoolean();
      row.TypMaxUeberlauf = bin.ReadInt32();
      row.Abefkum = bin.ReadSingle();
      row.Abef = bin.ReadSingle();
      row.Ateilbefkum = bin.ReadSingle();
      row.Ateilbef = bin.ReadSingle();
      row.Aunbefkum = bin.ReadSingle();
      row.Aunbef = bin.ReadSingle();
      row.Anatkum = bin.ReadSingle();
      row.Anat = bin.ReadSingle();
      row.Ageskum = bin.ReadSingle();
      row.Ages = bin.ReadSingle();
      row.Sohllaenge = bin.ReadSingle();
      row.Sohlbreite = bin.ReadSingle();
      row.Laenge = bin.ReadSingle();
      row.Breite = bin.ReadSingle();
      row.Hoehe = bin.ReadSingle();
      row.Porenanteil = bin.ReadSingle();
      row.DurchmesserDraenrohr = bin.ReadSingle();
      row.WandstaerkeDraenrohr = bin.ReadSingle();
      row.DraenrohrsohleUeberRigolensohle = bin.ReadSingle();
      row.V = bin.ReadSingle();
      row.Nerf = bin.ReadSingle();
      row.Drosselleistung = bin.ReadSingle();
      row.TypDrosselabfluss = bin.ReadInt32();
      row.Qdr = bin.ReadSingle();
      row.Kf = bin.ReadSingle();
      row.Qs = bin.ReadSingle();
      row.Quemax = bin.ReadSingle();
      row.Qrbef = bin.ReadSingle();
      row.Qrges = bin.ReadSingle();
      row.GKKRechts = bin.ReadSingle();
      row.GKKHoch = bin.ReadSingle();
      row.mNN = bin.ReadSingle();
      AddRow(ref dsKosimProcess, row);
    }
    #endregion

    #region Write-Methoden Binary
    /// <summary>
    /// Writes the rows of one run and type, ordered by ID, in the layout ReadBin reads.
    /// </summary>
    public static void WriteBin(ref BINWriter bin, ref KosimProcess dsKosimProcess, Simulationstyp simtype, int rl)
    {
      int l = 0;
      string sFilter = "(Simulationstyp = '" + (int)simtype + "')";
      sFilter += " AND (IDRechenlauf = '" + rl + "')";
      // Filters on both type and run and sorts by ID, so the records of one run are written in
      // ascending object ID; for example, IDs 12, 5 and 9 are written as 5, 9, 12.
      DataView dv = new DataView(dsKosimProcess.RigoleBestand, sFilter, "ID", DataViewRowState.CurrentRows);
      foreach (DataRowView row in dv)
      {
        // StartDatensatz and EndeDatensatz are static positions on BINManager and are overwritten
        // for each record. After the loop they mark the start and end of the last record written;
        // when no rows match, they keep their earlier values.
        BINManager.StartDatensatz = (int)bin.BaseStream.Position;
        // This int and the one written next are the two values that ReadBin's caller consumes
        // before ReadBin starts reading at ID.
        bin.Write(3066);
        bin.Write(l); //lfd. Nr.
        // Values are taken by column name and unboxed with explicit casts, which must match the
        // stored column types (int, bool, float); unboxing to any other type throws
        // InvalidCastException.
        bin.Write((int)row["ID"]);
        bin.Write((int)row["IDZiel"]);
        bin.Write((int)row["IDUeberlauf"]);
        bin.Write((bool)row["VolKLBendef"]);
        bin.Write((bool)row["VerKLBendef"]);
        bin.Write((bool)row["UebKLBendef"]);
        bin.Write((bool)row["DroKLBendef"]);
        bin.Write((int)row["TypMaxUeberlauf"]);
        bin.Write((float)row["Abefkum"]);
        bin.Write((float)row["Abef"]);
        bin.Write((float)row["Ateilbefkum"]);
        bin.Write((float)row["Ateilbef"]);
        bin.Write((float)row["Aunbefkum"]);
        bin.Write((float)row["Aunbef"]);
        bin.Write((float)row["Anatkum"]);
        bin.Write((float)row["Anat"]);
        bin.Write((float)row["Ageskum"]);
        bin.Write((float)row["Ages"]);
        bin.Write((float)row["Sohllaenge"]);
        bin.Write((float)row["Sohlbreite"]);
        bin.Write((float)row["Laenge"]);
        bin.Write((float)row["Breite"]);
        bin.Write((float)row["Hoehe"]);
        bin.Write((float)row["Porenanteil"]);
        bin.Write((float)row["DurchmesserDraenrohr"]);
        bin.Write((float)row["WandstaerkeDraenrohr"]);
        bin.Write((float)row["DraenrohrsohleUeberRigolensohle"]);
        bin.Write((float)row["V"]);
        bin.Write((float)row["Nerf"]);
        bin.Write((float)row["Drosselleistung"]);
        bin.Write((int)row["TypDrosselabfluss"]);
        bin.Write((float)row["Qdr"]);
        bin.Write((float)row["Kf"]);
        bin.Write((float)row["Qs"]);
        bin.Write((float)row["Quemax"]);
        bin.Write((float)row["Qrbef"]);
        bin.Write((float)row["Qrges"]);
        bin.Write((float)row["GKKRechts"]);
        bin.Write((float)row["GKKHoch"]);
        bin.Write((float)row["mNN"]);
        BINManager.EndeDatensatz = (int)bin.BaseStream.Position;
      }
    }
    #endregion

    #region Sonstige Methoden
    /// <summary>
    /// Counts the rows of one run and type.
    /// </summary>
    public static int GetDSCount(ref KosimProcess dsKosimProcess, Simulationstyp sSimtype, int iRL)
    {
      // Uses the same type-and-run filter as WriteBin, so the count equals the number of records
      // that WriteBin writes for the same arguments.
      string sFilter = "(Simulationstyp = '" + (int)sSimtype + "')";
      sFilter += " AND (IDRechenlauf = '" + iRL + "')";
      DataView dv = new DataView(dsKosimProcess.RigoleBestand, sFilter, null, DataViewRowState.CurrentRows);
      return dv.Count;
    }

    /// <summary>
    /// Returns V of the first row matching type, run and object ID, 0 without one.
    /// </summary>
    public static float GetVvorh(ref KosimProcess dsKosimProcess, Simulationstyp sSimtype, int iRL, int idBW)
    {
      return GetValue(ref dsKosimProcess, sSimtype, iRL, idBW, "V");
    }

    /// <summary>
    /// Returns Nerf of the first row matching type, run and object ID, 0 without one.
    /// </summary>
    public static float GetNerf(ref KosimProcess dsKosimProcess, Simulationstyp sSimtype, int iRL, int idBW)
    {
      return GetValue(ref dsKosimProcess, sSimtype, iRL, idBW, "Nerf");
    }

    /// <summary>
    /// Shared lookup behind GetVvorh and GetNerf. The column must hold float values, because the
    /// unboxing cast throws for any other stored type.
    /// </summary>
    private static float GetValue(ref KosimProcess dsKosimProcess, Simulationstyp sSimtype, int iRL, int idBW, string column)
    {
      string sFilter = "(Simulationstyp = '" + (int)sSimtype + "')";
      sFilter += " AND (IDRechenlauf = '" + iRL + "')";
      sFilter += " AND (ID = '" + idBW + "')";
      // No sort is given, so when several rows share type, run and ID, the view's default order
      // decides which one is returned.
      DataView dv = new DataView(dsKosimProcess.RigoleBestand, sFilter, null, DataViewRowState.CurrentRows);
      foreach (DataRowView row in dv)
        return (float)row[column];
      // Reached only when the view is empty, for example for ID 17 when run 2 holds no such
      // object. Callers cannot tell this 0 apart from a stored 0.
      return 0;
    }

    #endregion
  }
}
