/*
 * Stores and exchanges data about soil storages belonging to a Mulde, one row per object in the
 * MuldeBestand table of the KosimProcess DataSet. Read (CSV) and ReadBin (binary) each build a
 * detached row, fill it with defaults through RowInit, read the values in a fixed order, look up
 * Order and the display names through KosimSystem by ID, and only then add the row to the table.
 * The ProcessWriter Write emits a text table for one simulation type with a header from
 * WriteHeader, and WriteBin emits binary records for one type and one run. GetDSCount, GetVvorh
 * and GetNerf answer queries against the same table, filtered the same way.
 */
using System.Data;
using System.IO;

using Evdania.IO;

using Evdania.Kosim.Data.Database;

namespace Evdania.Kosim.Data.Process
{
  /// <summary>
  /// Objektklasse eines Bodenspeichers als Bestandteil einer Mulde
  /// </summary>
  public class MuldeBestand : KosimObjekt
  {    
    /// <summary>
    /// Konstruktor der Klasse MuldeBestand.
    /// </summary>
    public MuldeBestand()
    {
    }

    /// <summary>
    /// Defaultzuweisungen
    /// </summary>
    /// <param name="row">MuldeBestandRow</param>
    private static void RowInit(ref KosimProcess.MuldeBestandRow row)
    {
      // Gives every column a defined value before any read, so no column is left DBNull; the
      // unboxing casts in WriteBin would throw on DBNull. Order starts at -1 and strings start
      // empty, and each read method then overwrites these fields.
      row.Simulationstyp = 0;
      row.IDRechenlauf = 0;
      row.ID = 0;
      row.Order = -1;
      row.Bezeichnung = "";
      row.Beschreibung = "";
      row.IDUeberlauf = 0;
      row.Ueberlauf = "";
      row.IDVersickerung = 0;
      row.Versickerung = "";
      row.Bodenspeicher = 0;
      row.VolKLBendef = false;
      row.VerKLBendef = false;
      row.UebKLBendef = false;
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
      row.MaxEinstautiefe = 0;
      row.Neigung = 0;
      row.Sohlflaeche = 0;
      row.Oberflaeche = 0;
      row.Maechtigkeit = 0;
      row.NFK = 0;
      row.V = 0;
      row.Nerf = 0;
      row.Kf = 0;
      row.Qs = 0;
      row.Quemax = 0;
      row.Qrbef = 0;
      row.Qrges = 0;
      row.GKKRechts = 0;
      row.GKKHoch = 0;
      row.mNN = 0;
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
      // The new row has the table schema but stays detached until AddMuldeBestandRow at the end,
      // so if any csv.Read call throws midway, nothing is added to the table.
      KosimProcess.MuldeBestandRow rowMuldeBestand = dsKosimProcess.MuldeBestand.NewMuldeBestandRow();
      // Must run before the reads; RowInit resets every column, so calling it afterwards would
      // wipe the values just read.
      RowInit(ref rowMuldeBestand);
      
      //Simulationstyp  
      rowMuldeBestand.Simulationstyp = csv.ReadInt32();
      //IDRechenlauf  
      rowMuldeBestand.IDRechenlauf = csv.ReadInt32();

      //ID
      rowMuldeBestand.ID = csv.ReadInt32();
      //Order
      rowMuldeBestand.Order = KosimSystem.GetOrder(rowMuldeBestand.ID);
      //Bezeichnung
      rowMuldeBestand.Bezeichnung = KosimSystem.GetBezeichnung(ref dsKosimProcess, rowMuldeBestand.ID);
      //Beschreibung
      rowMuldeBestand.Beschreibung = KosimSystem.GetBeschreibung(ref dsKosimProcess, rowMuldeBestand.ID);

      //IDVersickerung
      rowMuldeBestand.IDVersickerung = csv.ReadInt32();
      //Versickerung
      rowMuldeBestand.Versickerung = KosimSystem.GetBezeichnung(ref dsKosimProcess, rowMuldeBestand.IDVersickerung);

      //IDUeberlauf
      rowMuldeBestand.IDUeberlauf = csv.ReadInt32();
      //Ueberlauf
      rowMuldeBestand.Ueberlauf = KosimSystem.GetBezeichnung(ref dsKosimProcess, rowMuldeBestand.IDUeberlauf);

      //Bodenspeicher, stammt in der InputDB vom Versickerungsknoten
      rowMuldeBestand.Bodenspeicher = csv.ReadInt32();

      //VolKLBendef
      rowMuldeBestand.VolKLBendef = csv.ReadBoolean();
      //VerKLBendef
      rowMuldeBestand.VerKLBendef = csv.ReadBoolean();
      //UebKLBendef
      rowMuldeBestand.UebKLBendef = csv.ReadBoolean();

      //MaxUeberlaufTyp
      rowMuldeBestand.TypMaxUeberlauf = csv.ReadInt32();

      // Ten area values follow as pairs, each cumulative value first and the plain value second;
      // their order must match the order in which the CSV was written.
      rowMuldeBestand.Abefkum = csv.ReadSingle();
      rowMuldeBestand.Abef = csv.ReadSingle();
      rowMuldeBestand.Ateilbefkum = csv.ReadSingle();
      rowMuldeBestand.Ateilbef = csv.ReadSingle();
      rowMuldeBestand.Aunbefkum = csv.ReadSingle();
      rowMuldeBestand.Aunbef = csv.ReadSingle();
      rowMuldeBestand.Anatkum = csv.ReadSingle();
      rowMuldeBestand.Anat = csv.ReadSingle();
      rowMuldeBestand.Ageskum = csv.ReadSingle();
      rowMuldeBestand.Ages = csv.ReadSingle();

      // Geometry, soil and flow values, read as singles in the same order that Write and WriteBin
      // use from Sohllaenge to Qrges.
      rowMuldeBestand.Sohllaenge = csv.ReadSingle();
      rowMuldeBestand.Sohlbreite = csv.ReadSingle();
      rowMuldeBestand.Laenge = csv.ReadSingle();
      rowMuldeBestand.Breite = csv.ReadSingle();
      rowMuldeBestand.MaxEinstautiefe = csv.ReadSingle();
      rowMuldeBestand.Neigung = csv.ReadSingle();
      rowMuldeBestand.Sohlflaeche = csv.ReadSingle();
      rowMuldeBestand.Oberflaeche = csv.ReadSingle();
      rowMuldeBestand.Maechtigkeit = csv.ReadSingle();
      rowMuldeBestand.NFK = csv.ReadSingle();
      rowMuldeBestand.V = csv.ReadSingle();
      rowMuldeBestand.Nerf = csv.ReadSingle();
      rowMuldeBestand.Kf = csv.ReadSingle();
      rowMuldeBestand.Qs = csv.ReadSingle();
      rowMuldeBestand.Quemax = csv.ReadSingle();
      rowMuldeBestand.Qrbef = csv.ReadSingle();
      rowMuldeBestand.Qrges = csv.ReadSingle();
      
      // Two coordinate values, GKKRechts first, then GKKHoch.
      rowMuldeBestand.GKKRechts = csv.ReadSingle();
      rowMuldeBestand.GKKHoch = csv.ReadSingle();

      // Last field of the record; afterwards the reader is expected to stand at the start of the
      // next record's fields.
      rowMuldeBestand.mNN = csv.ReadSingle();

      //DatenZeile in DataSet schreiben
      dsKosimProcess.MuldeBestand.AddMuldeBestandRow(rowMuldeBestand);
    }

    #endregion

    #region Write-Methoden

    /// <summary>
    /// Methode Write, schreibt die Objektklasse in eine TXT-Datei Datei mit HTML Formatierung.
    /// </summary>
    /// <param name="dsKosimProcess">Referenz auf KosimProcess-DataSet (Objekttabelle)</param>
    /// <param name="simtype">Simulationstyp (Langzeit- oder Kontinuum)</param>
    /// <param name="pw">PWProcessWriter</param>
    public static void Write(ref KosimProcess dsKosimProcess, Simulationstyp simtype, ref ProcessWriter pw)
    {
      // Builds a DataTable filter that compares against the enum's integer value as a quoted
      // literal; for a type whose value is 1 the filter is "(Simulationstyp = '1')". The run is
      // not filtered, so all runs of that type are written.
      string sFilter = "(Simulationstyp = '" + (int)simtype + "')";
      // Sorting by IDRechenlauf groups rows of one run together in the output; rows within one run
      // have no defined order.
      string sSort1 = "IDRechenlauf";
      // CurrentRows leaves out deleted rows and uses the current, not the original, values of
      // modified rows.
      DataRow[] foundRows = dsKosimProcess.MuldeBestand.Select(sFilter, sSort1, DataViewRowState.CurrentRows);
      // The header is written lazily, so an empty selection produces no output at all, not even a
      // header line.
      bool firstRow = true;
      foreach (KosimProcess.MuldeBestandRow row in foundRows)
      {
        if (firstRow)
        {
          WriteHeader(ref pw);
          firstRow = false;
        }
        // The first cell of every line is a localized type label, matching the Mulde_Typ column of
        // the header; from here on the cell order must stay in step with WriteHeader.
        pw.Write(ProcessManager.rmStr.GetString("Mulde_Bestand"));
        pw.Write(row.Simulationstyp);
        pw.Write(row.IDRechenlauf);
        pw.Write(row.ID);
        pw.Write(row.Bezeichnung);
        pw.Write(row.Beschreibung);

        // The text table puts Ueberlauf before Versickerung, while the CSV and binary layouts read
        // IDVersickerung first.
        pw.Write(row.IDUeberlauf);
        pw.Write(row.Ueberlauf);
        pw.Write(row.IDVersickerung);
        pw.Write(row.Versickerung);
        pw.Write(row.Bodenspeicher);

        // The three flags are passed to pw.Write as bool values; their text form depends on
        // ProcessWriter.
        pw.Write(row.VolKLBendef);
        pw.Write(row.VerKLBendef);
        pw.Write(row.UebKLBendef);
        //MaxUeberlaufTyp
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
        pw.Write(row.MaxEinstautiefe);
        pw.Write(row.Neigung);
        pw.Write(row.Sohlflaeche);
        pw.Write(row.Oberflaeche);
        pw.Write(row.Maechtigkeit);
        pw.Write(row.NFK);
        pw.Write(row.V);
        pw.Write(row.Nerf);
        pw.Write(row.Kf);
        pw.Write(row.Qs);
        pw.Write(row.Quemax);
        pw.Write(row.Qrbef);
        pw.Write(row.Qrges);
        pw.Write(row.GKKRechts);
        pw.Write(row.GKKHoch);
        pw.Write(row.mNN);
        // Ends the record; without it, consecutive rows would run together on one line.
        pw.NextLine();
      }
    }

    /// <summary>
    /// Methode WriteHeader, schreibt den Tabellenkopf der TXT-Datei.
    /// </summary>
    /// <param name="pw">PWProcessWriter</param>
    private static void WriteHeader(ref ProcessWriter pw)
    {
      // Writes 45 localized column titles, one for each cell that Write emits per row; adding or
      // moving a column requires the same change in both methods.
      pw.Write(ProcessManager.rmStr.GetString("Mulde_Typ"));
      pw.Write(ProcessManager.rmStr.GetString("Mulde_Simulationstyp"));
      pw.Write(ProcessManager.rmStr.GetString("Mulde_IDRechenlauf"));
      pw.Write(ProcessManager.rmStr.GetString("Mulde_ID"));
      pw.Write(ProcessManager.rmStr.GetString("Mulde_Bezeichnung"));
      pw.Write(ProcessManager.rmStr.GetString("Mulde_Beschreibung"));

      pw.Write(ProcessManager.rmStr.GetString("Mulde_IDUeberlauf"));
      pw.Write(ProcessManager.rmStr.GetString("Mulde_Ueberlauf"));
      pw.Write(ProcessManager.rmStr.GetString("Mulde_IDVersickerung"));
      pw.Write(ProcessManager.rmStr.GetString("Mulde_Versickerung"));
      pw.Write(ProcessManager.rmStr.GetString("Mulde_Bodenspeicher"));

      pw.Write(ProcessManager.rmStr.GetString("Mulde_VolKLBendef"));
      pw.Write(ProcessManager.rmStr.GetString("Mulde_VerKLBendef"));
      pw.Write(ProcessManager.rmStr.GetString("Mulde_UebKLBendef"));
      // The title for the overflow type ends the block of flags, just as TypMaxUeberlauf follows
      // the three booleans in Write.
      pw.Write(ProcessManager.rmStr.GetString("Mulde_TypMaxUeberlauf"));

      pw.Write(ProcessManager.rmStr.GetString("Mulde_Abefkum"));
      pw.Write(ProcessManager.rmStr.GetString("Mulde_Abef"));
      pw.Write(ProcessManager.rmStr.GetString("Mulde_Ateilbefkum"));
      pw.Write(ProcessManager.rmStr.GetString("Mulde_Ateilbef"));
      pw.Write(ProcessManager.rmStr.GetString("Mulde_Aunbefkum"));
      pw.Write(ProcessManager.rmStr.GetString("Mulde_Aunbef"));
      pw.Write(ProcessManager.rmStr.GetString("Mulde_Anatkum"));
      pw.Write(ProcessManager.rmStr.GetString("Mulde_Anat"));
      pw.Write(ProcessManager.rmStr.GetString("Mulde_Ageskum"));
      pw.Write(ProcessManager.rmStr.GetString("Mulde_Ages"));

      // Seventeen titles from Sohllaenge to Qrges follow; together with the ten area titles above
      // they mirror the value order in Write.
      pw.Write(ProcessManager.rmStr.GetString("Mulde_Sohllaenge"));
      pw.Write(ProcessManager.rmStr.GetString("Mulde_Sohlbreite"));
      pw.Write(ProcessManager.rmStr.GetString("Mulde_Laenge"));
      pw.Write(ProcessManager.rmStr.GetString("Mulde_Breite"));
      pw.Write(ProcessManager.rmStr.GetString("Mulde_MaxEinstautiefe"));
      pw.Write(ProcessManager.rmStr.GetString("Mulde_Neigung"));
      pw.Write(ProcessManager.rmStr.GetString("Mulde_Sohlflaeche"));
      pw.Write(ProcessManager.rmStr.GetString("Mulde_Oberflaeche"));
      pw.Write(ProcessManager.rmStr.GetString("Mulde_Maechtigkeit"));
      pw.Write(ProcessManager.rmStr.GetString("Mulde_NFK"));
      pw.Write(ProcessManager.rmStr.GetString("Mulde_V"));
      pw.Write(ProcessManager.rmStr.GetString("Mulde_Nerf"));
      pw.Write(ProcessManager.rmStr.GetString("Mulde_Kf"));
      pw.Write(ProcessManager.rmStr.GetString("Mulde_Qs"));
      pw.Write(ProcessManager.rmStr.GetString("Mulde_Quemax"));
      pw.Write(ProcessManager.rmStr.GetString("Mulde_Qrbef"));
      pw.Write(ProcessManager.rmStr.GetString("Mulde_Qrges"));
      pw.Write(ProcessManager.rmStr.GetString("Mulde_GKKRechts"));
      pw.Write(ProcessManager.rmStr.GetString("Mulde_GKKHoch")); 
      pw.Write(ProcessManager.rmStr.GetString("Mulde_mNN"));

      // Closes the header line so that the first data row starts on its own line.
      pw.NextLine();
    }

    /// <summary>
    /// Methode Write, schreibt eine Objektklasse in eine CSV-Datei.
    /// </summary>
    /// <param name="csv">Referenz auf CSV-Verwaltungsobjekt (Write-Modus)</param>
    /// <param name="dsKosimProcess">Referenz auf KosimProcess-DataSet (Objekttabelle)</param>
    /// <param name="manager">Referenz auf Manager-Verwaltungsobjekt</param>
    /// <param name="withHeader">Kopfzeile in die Datei schreiben</param>
    public static void Write(ref CSVWriter csv, ref KosimProcess dsKosimProcess, ref ProcessManager manager, bool withHeader)
    {
    }

    /// <summary>
    /// Methode WriteHeader, schreibt den Tabellenkopf der CSV-Datei.
    /// </summary>
    /// <param name="csv">Referenz auf CSV-Verwaltungsobjekt (Write-Modus)</param>
    private static void WriteHeader(ref CSVWriter csv)
    {
    }


    #endregion

    #region Read-Methoden Binary
    /// <summary>
    /// Reads one binary record that starts at the ID field; Simulationstyp and IDRechenlauf are not
    /// in the stream but come from the parameters. With BinaryReader, the fields from ID to mNN
    /// take 143 bytes: five Int32 values (20 bytes), three one-byte booleans (3 bytes) and thirty
    /// singles (120 bytes). The field order matches the part of a WriteBin record that follows the
    /// running number.
    /// </summary>
    public static void ReadBin(ref BinaryReader bin, ref KosimProcess dsKosimProcess, int rechenlaufnr, Simulationstyp simtype)
    {
      // The row stays detached until the final AddMuldeBestandRow, so a read that fails at the end
      // of the stream adds nothing.
      KosimProcess.MuldeBestandRow rowMuldeBestand = dsKosimProcess.MuldeBestand.NewMuldeBestandRow();

      // Same defaults as for CSV; the names are then resolved by ID, because the binary record
      // carries only IDs.
      RowInit(ref rowMuldeBestand);

      //Simulationstyp
      rowMuldeBestand.Simulationstyp = (int)simtype;
      //IDRechenlauf
      rowMuldeBestand.IDRechenlauf = rechenlaufnr;

      //ID
      rowMuldeBestand.ID = bin.ReadInt32();
      //Order
      rowMuldeBestand.Order = KosimSystem.GetOrder(rowMuldeBestand.ID);
      //Bezeichnung
      rowMuldeBestand.Bezeichnung = KosimSystem.GetBezeichnung(ref dsKosimProcess, rowMuldeBestand.ID);
      //Beschreibung
      rowMuldeBestand.Beschreibung = KosimSystem.GetBeschreibung(ref dsKosimProcess, rowMuldeBestand.ID);
      
      //IDVersickerung
      rowMuldeBestand.IDVersickerung = bin.ReadInt32();
      //Versickerung
      rowMuldeBestand.Versickerung = KosimSystem.GetBezeichnung(ref dsKosimProcess, rowMuldeBestand.IDVersickerung);

      //IDUeberlauf
      rowMuldeBestand.IDUeberlauf = bin.ReadInt32();
      //Ueberlauf
      rowMuldeBestand.Ueberlauf = KosimSystem.GetBezeichnung(ref dsKosimProcess, rowMuldeBestand.IDUeberlauf);

      // Bodenspeicher is stored as a plain Int32 between IDUeberlauf and the three flags.
      rowMuldeBestand.Bodenspeicher = bin.ReadInt32();

      //VolKLBendef
      rowMuldeBestand.VolKLBendef = bin.ReadBoolean();
      //VerKLBendef
      rowMuldeBestand.VerKLBendef = bin.ReadBoolean();
      //UebKLBendef
      rowMuldeBestand.UebKLBendef = bin.ReadBoolean();

      //MaxUeberlaufTyp
      rowMuldeBestand.TypMaxUeberlauf = bin.ReadInt32();

      //Abefkum, accumulated effected imperious area
      rowMuldeBestand.Abefkum = bin.ReadSingle();
      //Abef effected imperious area at flooding
      rowMuldeBestand.Abef = bin.ReadSingle();
      //Ateilbefkum accumulated effected partially imperious area
      rowMuldeBestand.Ateilbefkum = bin.ReadSingle();
      //Ateilbef effected partially imperious area at flooding
      rowMuldeBestand.Ateilbef = bin.ReadSingle();
      //Aunbefkum accumulated uneffected imperious area
      rowMuldeBestand.Aunbefkum = bin.ReadSingle();
      //Aunbef uneffected imperious area at flooding
      rowMuldeBestand.Aunbef = bin.ReadSingle();
      //Anatkum accumulated natural area
      rowMuldeBestand.Anatkum = bin.ReadSingle();
      //Anat natural area at flooding
      rowMuldeBestand.Anat = bin.ReadSingle();
      //Ageskum accumulated total area
      rowMuldeBestand.Ageskum = bin.ReadSingle();
      //Ages total area
      rowMuldeBestand.Ages = bin.ReadSingle();

      //Sohllaenge length of bottom
      rowMuldeBestand.Sohllaenge = bin.ReadSingle();
      //Sohlbreite breadth of bottom
      rowMuldeBestand.Sohlbreite = bin.ReadSingle();
      //Laenge length of surface (at start elevation)
      rowMuldeBestand.Laenge = bin.ReadSingle();
      //Breite breadth of surface (at start elevation)
      rowMuldeBestand.Breite = bin.ReadSingle();
      //MaxEinstautiefe maximal flooding level of reservoir
      rowMuldeBestand.MaxEinstautiefe = bin.ReadSingle();
      //Neigung inclination
      rowMuldeBestand.Neigung = bin.ReadSingle();
      //Sohlflaeche area of bottom
      rowMuldeBestand.Sohlflaeche = bin.ReadSingle();
      //Oberflaeche surface area (at start elevation)
      rowMuldeBestand.Oberflaeche = bin.ReadSingle();
      //Maechtigkeit thickness of reservoir
      rowMuldeBestand.Maechtigkeit = bin.ReadSingle();
      //NFK usable field capacity
      rowMuldeBestand.NFK = bin.ReadSingle();

      //V twin volume at flooding
      rowMuldeBestand.V = bin.ReadSingle();
      //Nerf accumulated precipitation at flooding
      rowMuldeBestand.Nerf = bin.ReadSingle();
      //Kf infiltration rate of soil
      rowMuldeBestand.Kf = bin.ReadSingle();
      //Qs overflow rate per second
      rowMuldeBestand.Qs = bin.ReadSingle();
      //Quemax maximal inflow per time step 
      rowMuldeBestand.Quemax = bin.ReadSingle();
      //Qrbef effected runoff per second at flooding
      rowMuldeBestand.Qrbef = bin.ReadSingle();
      //Qrges total runoff per second at flooding
      rowMuldeBestand.Qrges = bin.ReadSingle();

      //GKKRechts right value at Gauss-Krueger-Coordianates (height value)
      rowMuldeBestand.GKKRechts = bin.ReadSingle();
      //GKKHoch upper value at Gauss-Krueger-Coordianates (height value)
      rowMuldeBestand.GKKHoch = bin.ReadSingle();

      //mNN altitude above sea level
      rowMuldeBestand.mNN = bin.ReadSingle(); 

      //DatenZeile in DataSet schreiben
      dsKosimProcess.MuldeBestand.AddMuldeBestandRow(rowMuldeBestand);
    }

    /// <summary>
    /// Writes one binary record per row of the given type and run, in ascending ID order. Only IDs
    /// and values are written; names, Order, Simulationstyp and IDRechenlauf are left out, because
    /// ReadBin rebuilds them from its parameters and KosimSystem.
    /// </summary>
    public static void WriteBin(ref BINWriter bin, ref KosimProcess dsKosimProcess, Simulationstyp simtype, int rl)
    {
      int l = 0; 
      //Filter (RL und Simtype)
      string sFilter = "(Simulationstyp = '" + (int)simtype + "')";
      // Adds the run as a second condition, e.g. type 1 and run 3 give "(Simulationstyp = '1') AND
      // (IDRechenlauf = '3')".
      sFilter += " AND (IDRechenlauf = '" + rl + "')";
      string sSort = "ID";
      // The DataView applies the filter and the ID sort, so the records leave in ascending ID
      // order regardless of their order in the table.
      DataView OgMulde = new DataView(dsKosimProcess.MuldeBestand, sFilter, sSort, DataViewRowState.CurrentRows);

      //Alle gefundenen Items in Datei schreiben 
      foreach (DataRowView row in OgMulde)
      {
        // The start offset of each record goes into a static BINManager field and is overwritten
        // by the next record, so after the loop it holds only the last record's start; with no
        // matching rows, the field is left unchanged.
        BINManager.StartDatensatz = (int)bin.BaseStream.Position;
        // A constant Int32 is written ahead of each record, before the running number and the ID.
        bin.Write(3065); 

        bin.Write(l); //lfd. Nr.

        // Each cast unboxes the column value, so it works only if the column holds exactly that
        // type (int, bool or float); a DBNull or a differently typed value throws
        // InvalidCastException.
        bin.Write((int)row["ID"]);
        bin.Write((int)row["IDVersickerung"]);
        bin.Write((int)row["IDUeberlauf"]);

        bin.Write((int)row["Bodenspeicher"]);

        // Three boolean flags follow the four integers, in the order VolKLBendef, VerKLBendef,
        // UebKLBendef, which ReadBin also expects.
        bin.Write((bool)row["VolKLBendef"]);
        bin.Write((bool)row["VerKLBendef"]);
        bin.Write((bool)row["UebKLBendef"]);

        //MaxUeberlaufTyp
        bin.Write((int)row["TypMaxUeberlauf"]);

        // Thirty float values follow, from Abefkum to mNN, in the same order ReadBin reads them
        // back; any change here has to be made there as well.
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
        bin.Write((float)row["MaxEinstautiefe"]);
        bin.Write((float)row["Neigung"]);
        bin.Write((float)row["Sohlflaeche"]);
        bin.Write((float)row["Oberflaeche"]);
        bin.Write((float)row["Maechtigkeit"]);
        bin.Write((float)row["NFK"]);
        bin.Write((float)row["V"]);
        bin.Write((float)row["Nerf"]);
        bin.Write((float)row["Kf"]);
        bin.Write((float)row["Qs"]);
        bin.Write((float)row["Quemax"]);
        bin.Write((float)row["Qrbef"]);
        bin.Write((float)row["Qrges"]);
        bin.Write((float)row["GKKRechts"]);
        bin.Write((float)row["GKKHoch"]);
        bin.Write((float)row["mNN"]);

        // Like the start offset, the end offset is overwritten per record, so after the loop both
        // fields together mark the bounds of the last record written.
        BINManager.EndeDatensatz = (int)bin.BaseStream.Position;
      }
    }
    #endregion

    #region Sonstige Methoden
    /// <summary>
    /// Counts the current rows for one simulation type and one run; the result is 0 if none match.
    /// No sort is needed because only the count is used.
    /// </summary>
    public static int GetDSCount(ref KosimProcess dsKosimProcess, Simulationstyp sSimtype, int iRL)
    {
      //Filter (RL und Simtype)
      string sFilter = "(Simulationstyp = '" + (int)sSimtype + "')";
      // The run condition narrows the type filter, so rows of other runs with the same type are
      // not counted.
      sFilter += " AND (IDRechenlauf = '" + iRL + "')";
      DataView dvMuldeBestand = new DataView(dsKosimProcess.MuldeBestand, sFilter, null, DataViewRowState.CurrentRows);
      return dvMuldeBestand.Count;
    }

    /// <summary>
    /// Returns V of the first row matching type, run and ID, or 0 if none matches, so a missing row
    /// cannot be told apart from a stored V of 0.
    /// </summary>
    public static float GetVvorh(ref KosimProcess dsKosimProcess, Simulationstyp sSimtype, int iRL, int idBW)
    {
      //Filter (RL und Simtype)
      string sFilter = "(Simulationstyp = '" + (int)sSimtype + "')";
      sFilter += " AND (IDRechenlauf = '" + iRL + "')";
      // The ID condition should leave at most one row for a unique ID; if there are duplicates,
      // only the first row in the view's order is used.
      sFilter += " AND (ID = '" + idBW + "')";
      DataView dvMuldeBestand = new DataView(dsKosimProcess.MuldeBestand, sFilter, null, DataViewRowState.CurrentRows);
      foreach (DataRowView row in dvMuldeBestand)
      {
        // Returning from inside the loop ends the search at the first match; the cast requires V
        // to be stored as a float.
        return (float)row["V"];
      }
      return 0;
    }

    /// <summary>
    /// Works like GetVvorh but returns Nerf: the first matching row wins, and 0 comes back when
    /// type, run and ID match no row.
    /// </summary>
    public static float GetNerf(ref KosimProcess dsKosimProcess, Simulationstyp sSimtype, int iRL, int idBW)
    {
      //Filter (RL und Simtype)
      string sFilter = "(Simulationstyp = '" + (int)sSimtype + "')";
      sFilter += " AND (IDRechenlauf = '" + iRL + "')";
      sFilter += " AND (ID = '" + idBW + "')";
      DataView dvMuldeBestand = new DataView(dsKosimProcess.MuldeBestand, sFilter, null, DataViewRowState.CurrentRows);
      foreach (DataRowView row in dvMuldeBestand)
      {
        // Unboxes Nerf as a float, so a DBNull in this column would throw instead of returning 0.
        return (float)row["Nerf"];
      }
      return 0;
    }

    #endregion
  }
}
