/*
 * Moves yearly outer-area records between KOSIM files and two tables of the KosimProcess dataset.
 * AussengebietProzessJahr gets one row per type, run, ID and year with five VQ values, and
 * AussengebietProzessSGJahr gets one row per substance quantity with ten SF and C values under the
 * same keys. Read and ReadBin build a main row, while ReadSG and ReadBinSG add the substance rows;
 * all of them read by position, so the order of reads must match the file layout exactly. Write
 * and WriteBin select main rows and then append, on the same output line or record, the substance
 * rows found by the same keys.
 */
using System.IO;

namespace Evdania.Kosim.Data.Process
{
    /// <summary>
    /// Jahreswerte von Vorgabefl&auml;chen.
    /// </summary>
    public class AussengebietProzessJahr : KosimObjekt
  {
    /// <summary>
    /// Default-Konstruktor.
    /// </summary>
    public AussengebietProzessJahr()
	  {
	  }

    /// <summary>
    /// Aufr&auml;umen des Datensatzes.
    /// </summary>
    /// <param name="row">Datensatz.</param>
    private static void RowInit(ref KosimProcess.AussengebietProzessJahrRow row)
    {
      // Every column gets a value before any reading. Columns that no reader fills here,
      // Aussengebietstyp and AussengebietstypAsString, therefore end up as 0 and an empty string
      // rather than staying unset when the row is added.
      row.Simulationstyp = 0;
      row.IDRechenlauf = 0;
      row.ID = 0;
      row.Jahr = 0;
      row.Bezeichnung = "";
      row.Aussengebietstyp = 0;
      row.AussengebietstypAsString = "";
      row.VQUrban = 0.0f;
      row.VQDirekt = 0.0f;
      row.VQBasis = 0.0f;
      row.VQInterflow = 0.0f;
      row.VQGesamt = 0.0f;
    }

    /// <summary>
    /// Aufr&auml;umen des Datensatzes.
    /// </summary>
    /// <param name="row">Datensatz.</param>
    private static void RowInitSG(ref KosimProcess.AussengebietProzessSGJahrRow row)
    {
      // Sets all columns, including the keys that ReadSG and ReadBinSG overwrite right afterwards,
      // so an added substance row has no unset column.
      row.Simulationstyp = 0;
      row.IDRechenlauf = 0;
      row.ID = 0;
      row.Jahr = 0;
      row.IDStoffgroesse = 0;
      row.Stoffgroesse = "";
      row.SFUrban = 0.0f;
      row.SFDirekt = 0.0f;
      row.SFBasis = 0.0f;
      row.SFInterflow = 0.0f;
      row.SFGesamt = 0.0f;
      row.CUrban = 0.0f;
      row.CDirekt = 0.0f;
      row.CBasis = 0.0f;
      row.CInterflow = 0.0f;
      row.CGesamt = 0.0f;
    }

    /// <summary>
    /// Kopieren der Datenzeilen von der KOSIM-Ascii-Datei in die Tabelle.
    /// </summary>
    /// <param name="csv">CSVObjekt der KOSIM-Ascii-Datei.</param>
    /// <param name="dsKosimProcess">Datenobjekt.</param>
    /// <param name="manager">ProcessManager</param>
    public static void Read(ref Evdania.IO.CSVReader csv, ref KosimProcess dsKosimProcess, ref ProcessManager manager)
    {
      // Neuen Record einfügen.
      KosimProcess.AussengebietProzessJahrRow row = dsKosimProcess.AussengebietProzessJahr.NewAussengebietProzessJahrRow();

      // Row aufräumen.
      RowInit(ref row);

      // Daten lesen.
      row.Simulationstyp = csv.ReadInt32();
      // Values are consumed in file order: Simulationstyp, run, ID and year as ints, then five
      // floats. Swapping any two of these reads shifts every later field, so Read takes exactly
      // nine values from csv.
      row.IDRechenlauf = csv.ReadInt32();
      row.ID = csv.ReadInt32();
      row.Jahr = csv.ReadInt32();
      // The label is not taken from the file but looked up by ID, so ID must already be assigned
      // when this line runs.
      row.Bezeichnung = KosimSystem.GetBezeichnung(ref dsKosimProcess, row.ID);
      row.VQUrban = csv.ReadSingle();
      row.VQDirekt = csv.ReadSingle();
      row.VQBasis = csv.ReadSingle();
      row.VQInterflow = csv.ReadSingle();
      row.VQGesamt = csv.ReadSingle();

      // Neue Datenzeile in die Tabelle stellen.
      dsKosimProcess.AussengebietProzessJahr.AddAussengebietProzessJahrRow(row);
    }

    /// <summary>
    /// Stoffdaten einlesen ASCII.
    /// </summary>
    /// <param name="csv">CSVObjekt der KOSIM-Ascii-Datei.</param>
    /// <param name="dsKosimProcess">Datenobjekt.</param>
    /// <param name="manager">ProcessManager</param>
    public static void ReadSG(ref Evdania.IO.CSVReader csv, ref KosimProcess dsKosimProcess, ref ProcessManager manager)
    {
      // Read common data
      int iSimtyp = csv.ReadInt32();
      int idRechenlauf = csv.ReadInt32();
      int id = csv.ReadInt32();
      int jahr = csv.ReadInt32();
      // Unlike Read, this record carries a count after its four keys, and that count decides how
      // many groups of ten floats follow.
      int anzahlSG = csv.ReadInt32();
      // Positions run from 1 to anzahlSG. A count of 0 or less adds no rows but still leaves the
      // five leading ints consumed. For anzahlSG = 3 the record holds 5 ints and 30 floats.
      for (int i = 1; i <= anzahlSG; i++)
      {
        // Neuen Record einfügen.
        KosimProcess.AussengebietProzessSGJahrRow row = dsKosimProcess.AussengebietProzessSGJahr.NewAussengebietProzessSGJahrRow();

        // Row aufraeumen.
        RowInitSG(ref row);

        row.Simulationstyp = iSimtyp;
        row.IDRechenlauf = idRechenlauf;
        row.ID = id;
        row.Jahr = jahr;
        // The loop position i, not a value from the file, selects the substance quantity. The
        // groups in the file must therefore come in the order that Stoffgroessen.GetID gives to
        // positions 1, 2, 3 and so on.
        row.IDStoffgroesse = Stoffgroessen.GetID(ref dsKosimProcess, i, (Simulationstyp)iSimtyp);
        // The label is resolved from the ID set just above, so this line must stay after that one.
        row.Stoffgroesse = Stoffgroessen.GetBezeichnung(ref dsKosimProcess, row.IDStoffgroesse, (Simulationstyp)row.Simulationstyp);
        // Each group holds ten floats: the five SF values first, then the five C values.
        row.SFUrban = csv.ReadSingle();
        row.SFDirekt = csv.ReadSingle();
        row.SFBasis = csv.ReadSingle();
        row.SFInterflow = csv.ReadSingle();
        row.SFGesamt = csv.ReadSingle();
        row.CUrban = csv.ReadSingle();
        row.CDirekt = csv.ReadSingle();
        row.CBasis = csv.ReadSingle();
        row.CInterflow = csv.ReadSingle();
        row.CGesamt = csv.ReadSingle();

        // Neue Datenzeile in die Tabelle stellen.
        dsKosimProcess.AussengebietProzessSGJahr.AddAussengebietProzessSGJahrRow(row);
      }
    }

    /// <summary>
    /// Write Out data to *.ASCII-File.
    /// </summary>
    /// <param name="dsKosimProcess">Process data.</param>
    /// <param name="simtype">Simtype.</param>
    /// <param name="pw">Output file.</param>
    public static void Write(ref KosimProcess dsKosimProcess, Simulationstyp simtype, ref ProcessWriter pw)
    {
      // Filter und Sortierkriterien definieren.
      string filter = "(Simulationstyp = '" + ((int)simtype).ToString() + "')";
      // Rows come out ordered by run only; this sort sets no order among rows that share a run.
      string sort = "IDRechenlauf";

      // Zeilen selektieren.
      System.Data.DataRow[] rows = dsKosimProcess.AussengebietProzessJahr.Select(filter, sort, System.Data.DataViewRowState.CurrentRows);
      bool first = true;
      foreach (KosimProcess.AussengebietProzessJahrRow row in rows)
      {
        // The header goes out once, just before the first selected row. An empty selection
        // therefore writes nothing at all, not even a header.
        if (first)
        {
          // The header repeats the substance titles once for each quantity defined for this
          // simulation type. It lines up with the data only when each main row has exactly that
          // many matching rows in AussengebietProzessSGJahr.
          int anzahlSG = Stoffgroessen.GetAnzahl(ref dsKosimProcess, simtype);
          WriteHeader(ref pw, anzahlSG);
          first = false;
        }

        // Write common part
        pw.Write(ProcessManager.rmStr.GetString("Aussengebiet_Jahr"));
        // The resource label is followed by the keys and the looked-up Bezeichnung, then the five
        // VQ values, which makes 11 values. With two substance quantities a line holds 11 + 2 × 14
        // = 39 values.
        pw.Write(row.Simulationstyp);
        pw.Write(row.IDRechenlauf);
        pw.Write(row.ID);
        pw.Write(row.Jahr);
        pw.Write(row.Bezeichnung);

        pw.Write(row.VQUrban);
        pw.Write(row.VQDirekt);
        pw.Write(row.VQBasis);
        pw.Write(row.VQInterflow);
        pw.Write(row.VQGesamt);

        // The substance values continue the same line; NextLine is called only after them.
        WriteSG(ref dsKosimProcess, simtype, ref pw, row.ID, row.IDRechenlauf, row.Jahr);

        pw.NextLine();
      }
    }

    /// <summary>
    /// Write Out data header to *.ASCII-File.
    /// </summary>
    /// <param name="sgAnzahl">Number of stoffgroesse.</param>
    /// <param name="pw">Output file.</param>
    private static void WriteHeader(ref ProcessWriter pw, int sgAnzahl)
    {
      // The eleven titles here match the eleven values that Write puts before the substance part.
      pw.Write(ProcessManager.rmStr.GetString("AussengebietJahr_Typ"));
      pw.Write(ProcessManager.rmStr.GetString("AussengebietJahr_Simulationstyp"));
      pw.Write(ProcessManager.rmStr.GetString("AussengebietJahr_IDRechenlauf"));
      pw.Write(ProcessManager.rmStr.GetString("AussengebietJahr_ID"));
      pw.Write(ProcessManager.rmStr.GetString("AussengebietJahr_Jahr"));
      pw.Write(ProcessManager.rmStr.GetString("AussengebietJahr_Bezeichnung"));
      pw.Write(ProcessManager.rmStr.GetString("AussengebietJahr_VQUrban"));
      pw.Write(ProcessManager.rmStr.GetString("AussengebietJahr_VQDirekt"));
      pw.Write(ProcessManager.rmStr.GetString("AussengebietJahr_VQBasis"));
      pw.Write(ProcessManager.rmStr.GetString("AussengebietJahr_VQInterflow"));
      pw.Write(ProcessManager.rmStr.GetString("AussengebietJahr_VQGesamt"));
      for (int i = 0; i < sgAnzahl; i++)
      {
        WriteHeaderSG(ref pw);
      }

      pw.NextLine();
    }

    /// <summary>
    /// Writes a block of fourteen values for each substance row that matches all four keys and adds
    /// no line break, so the caller ends the line. If no row matches, nothing is written and that
    /// line is shorter than the header.
    /// </summary>
    public static void WriteSG(ref KosimProcess dsKosimProcess, Simulationstyp simtype, ref ProcessWriter pw, 
      int id, int rl, int jahr)
    {
      // Filter und Sortierkriterien definieren.
      string filter = "(IDRechenlauf = '" + rl.ToString() + "')";
      filter += " AND (ID = '" + id.ToString() + "')";
      filter += " AND (Jahr = '" + jahr.ToString() + "')";
      filter += " AND (Simulationstyp = '" + ((int)simtype).ToString() + "')";
      string sort = "ID";

      // Zeilen selektieren.
      System.Data.DataRow[] rows = dsKosimProcess.AussengebietProzessSGJahr.Select(filter, sort, System.Data.DataViewRowState.CurrentRows);
      foreach (KosimProcess.AussengebietProzessSGJahrRow row in rows)
      {
        // Write data
        pw.Write(row.ID);
        pw.Write(row.Jahr);
        pw.Write(row.IDStoffgroesse);
        pw.Write(row.Stoffgroesse);
        pw.Write(row.SFUrban);
        pw.Write(row.SFDirekt);
        pw.Write(row.SFBasis);
        pw.Write(row.SFInterflow);
        pw.Write(row.SFGesamt);
        pw.Write(row.CUrban);
        pw.Write(row.CDirekt);
        pw.Write(row.CBasis);
        pw.Write(row.CInterflow);
        pw.Write(row.CGesamt);
      }
    }

    /// <summary>
    /// Write Out data header to *.ASCII-File.
    /// </summary>
    /// <param name="pw">Output file.</param>
    private static void WriteHeaderSG(ref ProcessWriter pw)
    {
      // These are fourteen titles, in the same order as the fourteen values that WriteSG writes
      // per substance row.
      pw.Write(ProcessManager.rmStr.GetString("AussengebietJahr_ID"));
      pw.Write(ProcessManager.rmStr.GetString("AussengebietJahr_Jahr"));
      pw.Write(ProcessManager.rmStr.GetString("AussengebietJahr_IDStoffgroesse"));
      pw.Write(ProcessManager.rmStr.GetString("AussengebietJahr_Stoffgroesse"));
      pw.Write(ProcessManager.rmStr.GetString("AussengebietJahr_SFUrban"));
      pw.Write(ProcessManager.rmStr.GetString("AussengebietJahr_SFDirekt"));
      pw.Write(ProcessManager.rmStr.GetString("AussengebietJahr_SFBasis"));
      pw.Write(ProcessManager.rmStr.GetString("AussengebietJahr_SFInterflow"));
      pw.Write(ProcessManager.rmStr.GetString("AussengebietJahr_SFGesamt"));
      pw.Write(ProcessManager.rmStr.GetString("AussengebietJahr_CUrban"));
      pw.Write(ProcessManager.rmStr.GetString("AussengebietJahr_CDirekt"));
      pw.Write(ProcessManager.rmStr.GetString("AussengebietJahr_CBasis"));
      pw.Write(ProcessManager.rmStr.GetString("AussengebietJahr_CInterflow"));
      pw.Write(ProcessManager.rmStr.GetString("AussengebietJahr_CGesamt"));
    }

    public static void Write(ref Evdania.IO.CSVWriter csv, ref KosimProcess dsKosimProcess, ref ProcessManager manager, bool withHeader)
    {
    }

    private static void WriteHeader(ref Evdania.IO.CSVWriter csv)
    {
    }

    public static void WriteSG(ref Evdania.IO.CSVWriter csv, ref KosimProcess dsKosimProcess, ref ProcessManager manager, bool withHeader)
    {
    }

    private static void WriteHeaderSG(ref Evdania.IO.CSVWriter csv)
    {
    }

    /// <summary>
    /// Reads one binary record starting at its ID; the run number and simulation type come from the
    /// caller, not from the stream. BinaryReader takes four bytes per int and float, so ID, year
    /// and five floats use 28 bytes. With anzahlSG = 3 the substance part adds 3 × 40 = 120 bytes,
    /// for 148 in all.
    /// </summary>
    public static void ReadBin(ref System.IO.BinaryReader bin,
      ref KosimProcess dsKosimProcess, int anzahlSG, int rechenlaufnr, Simulationstyp simtype)
    {
      // Neuen Record einfügen.
      KosimProcess.AussengebietProzessJahrRow row =
        dsKosimProcess.AussengebietProzessJahr.NewAussengebietProzessJahrRow();

      // Row aufräumen.
      RowInit(ref row);

      // Daten lesen.
      row.Simulationstyp = (int)simtype;
      row.IDRechenlauf = rechenlaufnr;
      row.ID = bin.ReadInt32();
      row.Jahr = bin.ReadInt32();
      row.Bezeichnung = KosimSystem.GetBezeichnung(ref dsKosimProcess, row.ID);
      row.VQUrban = bin.ReadSingle();
      row.VQDirekt = bin.ReadSingle();
      row.VQBasis = bin.ReadSingle();
      row.VQInterflow = bin.ReadSingle();
      row.VQGesamt = bin.ReadSingle();

      // Neue Datenzeile in die Tabelle stellen.
      dsKosimProcess.AussengebietProzessJahr.AddAussengebietProzessJahrRow(row);

      // The substance groups follow directly after VQGesamt in the stream, so this call must come
      // after the five float reads.
      ReadBinSG(ref bin, ref dsKosimProcess,
        anzahlSG, rechenlaufnr, row.ID, row.Jahr, row.Simulationstyp);
    }

    /// <summary>
    /// anzahlSG comes from the caller because the stream holds no count before the groups. A count
    /// that differs from the written one misaligns every later read.
    /// </summary>
    public static void ReadBinSG(ref System.IO.BinaryReader bin, 
      ref KosimProcess dsKosimProcess, int anzahlSG, int rechenlaufnr, int id,
      int jahr, int iSimtyp)
    {
      for (int i = 1; i <= anzahlSG; i++)
      {
        // Neuen Record einfügen.
        KosimProcess.AussengebietProzessSGJahrRow row =
          dsKosimProcess.AussengebietProzessSGJahr.NewAussengebietProzessSGJahrRow();

        // Row aufraeumen.
        RowInitSG(ref row);

        row.Simulationstyp = iSimtyp;
        row.IDRechenlauf = rechenlaufnr;
        row.ID = id;
        row.Jahr = jahr;
        // As in ReadSG, the position i, not stream data, selects the substance quantity.
        row.IDStoffgroesse = Stoffgroessen.GetID(ref dsKosimProcess, i, (Simulationstyp)iSimtyp);
        row.Stoffgroesse = Stoffgroessen.GetBezeichnung(ref dsKosimProcess, row.IDStoffgroesse, (Simulationstyp)row.Simulationstyp);
        row.SFUrban = bin.ReadSingle();
        row.SFDirekt = bin.ReadSingle();
        row.SFBasis = bin.ReadSingle();
        row.SFInterflow = bin.ReadSingle();
        row.SFGesamt = bin.ReadSingle();
        row.CUrban = bin.ReadSingle();
        row.CDirekt = bin.ReadSingle();
        row.CBasis = bin.ReadSingle();
        row.CInterflow = bin.ReadSingle();
        row.CGesamt = bin.ReadSingle();

        // Neue Datenzeile in die Tabelle stellen.
        dsKosimProcess.AussengebietProzessSGJahr.AddAussengebietProzessSGJahrRow(row);
      }
    }

    /// <summary>
    /// Writes one binary record for each main row that matches the given type, run and year, in
    /// order of ID.
    /// </summary>
    public static void WriteBin(ref Evdania.IO.BINWriter bin, ref KosimProcess dsKosimProcess,
      Simulationstyp simtype, int rl, int jahr)
    {
      // Zähler
      int az = 0;

      string filter = "(Simulationstyp = '" + ((int)simtype).ToString() + "')";
      filter += " AND (IDRechenlauf = '" + rl.ToString() + "')";
      filter += " AND (Jahr = '" + jahr.ToString() + "')";
      string sort = "ID";

      System.Data.DataView dv = new System.Data.DataView(dsKosimProcess.AussengebietProzessJahr, 
        filter, sort, System.Data.DataViewRowState.CurrentRows);
      foreach (System.Data.DataRowView drv in dv)
      {
        // Kombinierter Datenteil
        BINManager.StartDatensatz = (int)bin.BaseStream.Position;
        // Each record opens with two ints, the constant 3101 and az (which is 0 here), ahead of
        // the ID. ReadBin starts at the ID, so it does not read these two ints.
        bin.Write(3101);
        bin.Write(az);
        // These unboxing casts need the columns to hold exactly int and float values; a DBNull
        // would throw InvalidCastException.
        bin.Write((int)drv["ID"]);
        bin.Write((int)drv["Jahr"]);
        bin.Write((float)drv["VQUrban"]);
        bin.Write((float)drv["VQDirekt"]);
        bin.Write((float)drv["VQBasis"]);
        bin.Write((float)drv["VQInterflow"]);
        bin.Write((float)drv["VQGesamt"]);

        // Erster Stoffdatenteil
        WriteBinSG(ref bin, ref dsKosimProcess, (int)drv["IDRechenlauf"], (int)drv["ID"], jahr,
          simtype);

        // StartDatensatz and EndeDatensatz are shared static fields that each record overwrites.
        // After the loop they bound only the last record written, and with no matching row they
        // keep their earlier values.
        BINManager.EndeDatensatz = (int)bin.BaseStream.Position;
      }
    }

    /// <summary>
    /// Appends ten floats for each substance row with the same run, ID, year and type. No count or
    /// marker is written in front, so a reader must get the number of groups from elsewhere, as
    /// ReadBinSG does through anzahlSG.
    /// </summary>
    public static void WriteBinSG(ref Evdania.IO.BINWriter bin, ref KosimProcess dsKosimProcess,
      int idRechenlauf, int id, int jahr, Simulationstyp simtype)
    {
      string filter = "(IDRechenlauf = '" + idRechenlauf.ToString() + "')";
      filter += " AND (ID = '" + id.ToString() + "')";
      filter += " AND (Jahr = '" + jahr.ToString() + "')";
      filter += " AND (Simulationstyp = '" + ((int)simtype).ToString() + "')";
      string sort = "ID";

      System.Data.DataView dv = new System.Data.DataView(dsKosimProcess.AussengebietProzessSGJahr,
        filter, sort, System.Data.DataViewRowState.CurrentRows);
      foreach (System.Data.DataRowView drv in dv)
      {
        // Kombinierter Datenteil
        bin.Write((float)drv["SFUrban"]);
        bin.Write((float)drv["SFDirekt"]);
        bin.Write((float)drv["SFBasis"]);
        bin.Write((float)drv["SFInterflow"]);
        bin.Write((float)drv["SFGesamt"]);
        bin.Write((float)drv["CUrban"]);
        bin.Write((float)drv["CDirekt"]);
        bin.Write((float)drv["CBasis"]);
        bin.Write((float)drv["CInterflow"]);
        bin.Write((float)drv["CGesamt"]);
      }
  }
  }
}
