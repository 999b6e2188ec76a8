/*
 * Moves lifetime outer-area records between KOSIM files and two tables of the KosimProcess
 * dataset. AussengebietProzessLFZ gets one row per type, run and ID with five VQ values, and
 * AussengebietProzessSGLFZ gets one row per substance quantity with ten SF and C values; unlike
 * the yearly tables there is no year key. Read and ReadBin create the main row, while ReadSG and
 * ReadBinSG add substance rows by position, so the order of reads must follow the file layout.
 * Write and WriteBin select main rows and append the matching substance rows on the same line or
 * record.
 */
using System.IO;

namespace Evdania.Kosim.Data.Process
{
    /// <summary>
    /// Datenobjekt für Aussengebietverfahren LFZ.
    /// </summary>
    public class AussengebietProzessLFZ : KosimObjekt
  {
    /// <summary>
    /// Default-Konstruktor.
    /// </summary>
    public AussengebietProzessLFZ()
	  {
	  }

    /// <summary>
    /// Aufr&auml;umen des Datensatzes.
    /// </summary>
    /// <param name="row">Datensatz.</param>
    private static void RowInit(ref KosimProcess.AussengebietProzessLFZRow row)
    {
      // Every column is set before reading, so the row has no unset column when it is added; the
      // values from the file then replace these zeros.
      row.Simulationstyp = 0;
      row.IDRechenlauf = 0;
      row.ID = 0;
      row.Bezeichnung = "";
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
    private static void RowInitSG(ref KosimProcess.AussengebietProzessSGLFZRow row)
    {
      // Sets all columns, including keys that ReadSG and ReadBinSG overwrite right afterwards, so
      // no substance row is added with an unset column.
      row.Simulationstyp = 0;
      row.IDRechenlauf = 0;
      row.ID = 0;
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
      KosimProcess.AussengebietProzessLFZRow row = dsKosimProcess.AussengebietProzessLFZ.NewAussengebietProzessLFZRow();

      // Row aufraeumen.
      RowInit(ref row);

      // Daten lesen.
      row.Simulationstyp = csv.ReadInt32();
      // Values are consumed in file order: Simulationstyp, run and ID as ints, then five floats.
      // There is no year in this record, so Read takes eight values from csv, and swapping any two
      // reads shifts every later field.
      row.IDRechenlauf = csv.ReadInt32();
      row.ID = csv.ReadInt32();
      // The label is looked up by the ID just read, not taken from the file, so ID must be set
      // first.
      row.Bezeichnung = KosimSystem.GetBezeichnung(ref dsKosimProcess, row.ID);
      row.VQUrban = csv.ReadSingle();
      row.VQDirekt = csv.ReadSingle();
      row.VQBasis = csv.ReadSingle();
      row.VQInterflow = csv.ReadSingle();
      row.VQGesamt = csv.ReadSingle();

      // Neue Datenzeile in die Tabelle stellen.
      dsKosimProcess.AussengebietProzessLFZ.AddAussengebietProzessLFZRow(row);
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
      // The count follows the three keys and decides how many groups of ten floats come next.
      int anzahlSG = csv.ReadInt32();
      // Positions run from 1 to anzahlSG; a count of 0 or less adds no rows after the four ints
      // are consumed. For anzahlSG = 2 the record holds 4 ints and 20 floats.
      for (int i = 1; i <= anzahlSG; i++)
      {
        // Neuen Record einfügen.
        KosimProcess.AussengebietProzessSGLFZRow row = dsKosimProcess.AussengebietProzessSGLFZ.NewAussengebietProzessSGLFZRow();

        // Row aufraeumen.
        RowInitSG(ref row);

        row.Simulationstyp = iSimtyp;
        row.IDRechenlauf = idRechenlauf;
        row.ID = id;
        // The loop position i, not file data, selects the substance quantity, so the groups must
        // come in the order that Stoffgroessen.GetID gives to positions 1, 2 and so on.
        row.IDStoffgroesse = Stoffgroessen.GetID(ref dsKosimProcess, i, (Simulationstyp)iSimtyp);
        // The label depends on the ID set just above, so this line must stay after that one.
        row.Stoffgroesse = Stoffgroessen.GetBezeichnung(ref dsKosimProcess, row.IDStoffgroesse, (Simulationstyp)row.Simulationstyp);
        // Each group holds the five SF values first, then the five C values.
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
        dsKosimProcess.AussengebietProzessSGLFZ.AddAussengebietProzessSGLFZRow(row);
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
      // The sort orders by run only and sets no order among rows of the same run.
      string sort = "IDRechenlauf";

      // Zeilen selektieren.
      System.Data.DataRow[] rows = dsKosimProcess.AussengebietProzessLFZ.Select(filter, sort, System.Data.DataViewRowState.CurrentRows);
      bool first = true;
      foreach (KosimProcess.AussengebietProzessLFZRow row in rows)
      {
        // The header is written once, just before the first selected row. If no row matches the
        // type, the output gets neither header nor data.
        if (first)
        {
          // The substance titles repeat once per quantity defined for this type. They line up with
          // the data only when each main row has that many matching rows in
          // AussengebietProzessSGLFZ.
          int anzahlSG = Stoffgroessen.GetAnzahl(ref dsKosimProcess, simtype);
          WriteHeader(ref pw, anzahlSG);
          first = false;
        }

        // Write common part
        pw.Write(ProcessManager.rmStr.GetString("Aussengebiet_LFZ"));
        // The resource label is followed by type, run, ID and the looked-up Bezeichnung, then the
        // five VQ values, which makes 10 values. With two substance quantities a line holds 10 + 2
        // × 13 = 36 values.
        pw.Write(row.Simulationstyp);
        pw.Write(row.IDRechenlauf);
        pw.Write(row.ID);
        pw.Write(row.Bezeichnung);

        pw.Write(row.VQUrban);
        pw.Write(row.VQDirekt);
        pw.Write(row.VQBasis);
        pw.Write(row.VQInterflow);
        pw.Write(row.VQGesamt);

        // The substance values continue the current line; NextLine is called only after them.
        WriteSG(ref dsKosimProcess, simtype, ref pw, row.ID, row.IDRechenlauf);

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
      // The ten titles here match the ten values that Write puts before the substance part.
      pw.Write(ProcessManager.rmStr.GetString("AussengebietLFZ_Typ"));
      pw.Write(ProcessManager.rmStr.GetString("AussengebietLFZ_Simulationstyp"));
      pw.Write(ProcessManager.rmStr.GetString("AussengebietLFZ_IDRechenlauf"));
      pw.Write(ProcessManager.rmStr.GetString("AussengebietLFZ_ID"));
      pw.Write(ProcessManager.rmStr.GetString("AussengebietLFZ_Bezeichnung"));
      pw.Write(ProcessManager.rmStr.GetString("AussengebietLFZ_VQUrban"));
      pw.Write(ProcessManager.rmStr.GetString("AussengebietLFZ_VQDirekt"));
      pw.Write(ProcessManager.rmStr.GetString("AussengebietLFZ_VQBasis"));
      pw.Write(ProcessManager.rmStr.GetString("AussengebietLFZ_VQInterflow"));
      pw.Write(ProcessManager.rmStr.GetString("AussengebietLFZ_VQGesamt"));
      for (int i = 0; i < sgAnzahl; i++)
      {
        WriteHeaderSG(ref pw);
      }

      pw.NextLine();
    }

    /// <summary>
    /// Writes thirteen values for each substance row that matches run, ID and type, with no line
    /// break, so the caller ends the line. If no row matches, nothing is added and that line is
    /// shorter than the header.
    /// </summary>
    public static void WriteSG(ref KosimProcess dsKosimProcess, Simulationstyp simtype, ref ProcessWriter pw,
      int id, int rl)
    {
      // Filter und Sortierkriterien definieren.
      string filter = "(IDRechenlauf = '" + rl.ToString() + "')";
      filter += " AND (ID = '" + id.ToString() + "')";
      filter += " AND (Simulationstyp = '" + ((int)simtype).ToString() + "')";
      string sort = "ID";

      // Zeilen selektieren.
      System.Data.DataRow[] rows = dsKosimProcess.AussengebietProzessSGLFZ.Select(filter, sort, System.Data.DataViewRowState.CurrentRows);
      foreach (KosimProcess.AussengebietProzessSGLFZRow row in rows)
      {
        // Write data
        pw.Write(row.ID);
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
      // These are thirteen titles, in the same order as the values that WriteSG writes per
      // substance row.
      pw.Write(ProcessManager.rmStr.GetString("AussengebietLFZ_ID"));
      pw.Write(ProcessManager.rmStr.GetString("AussengebietLFZ_IDStoffgroesse"));
      pw.Write(ProcessManager.rmStr.GetString("AussengebietLFZ_Stoffgroesse"));
      pw.Write(ProcessManager.rmStr.GetString("AussengebietLFZ_SFUrban"));
      pw.Write(ProcessManager.rmStr.GetString("AussengebietLFZ_SFDirekt"));
      pw.Write(ProcessManager.rmStr.GetString("AussengebietLFZ_SFBasis"));
      pw.Write(ProcessManager.rmStr.GetString("AussengebietLFZ_SFInterflow"));
      pw.Write(ProcessManager.rmStr.GetString("AussengebietLFZ_SFGesamt"));
      pw.Write(ProcessManager.rmStr.GetString("AussengebietLFZ_CUrban"));
      pw.Write(ProcessManager.rmStr.GetString("AussengebietLFZ_CDirekt"));
      pw.Write(ProcessManager.rmStr.GetString("AussengebietLFZ_CBasis"));
      pw.Write(ProcessManager.rmStr.GetString("AussengebietLFZ_CInterflow"));
      pw.Write(ProcessManager.rmStr.GetString("AussengebietLFZ_CGesamt"));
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
    /// Reads one binary record starting at its ID; the run number and type come from the caller.
    /// With BinaryReader's four bytes per value, ID and five floats use 24 bytes. With anzahlSG = 2
    /// the substance part adds 2 × 40 = 80 bytes, for 104 in all.
    /// </summary>
    public static void ReadBin(ref System.IO.BinaryReader bin,
    ref KosimProcess dsKosimProcess, int anzahlSG, int rechenlaufnr, Simulationstyp simtype)
    {
      // Neuen Record einfügen.
      KosimProcess.AussengebietProzessLFZRow row =
        dsKosimProcess.AussengebietProzessLFZ.NewAussengebietProzessLFZRow();

      // Row aufräumen.
      RowInit(ref row);

      // Daten lesen.
      row.Simulationstyp = (int)simtype;
      row.IDRechenlauf = rechenlaufnr;
      row.ID = bin.ReadInt32();
      row.Bezeichnung = KosimSystem.GetBezeichnung(ref dsKosimProcess, row.ID);
      row.VQUrban = bin.ReadSingle();
      row.VQDirekt = bin.ReadSingle();
      row.VQBasis = bin.ReadSingle();
      row.VQInterflow = bin.ReadSingle();
      row.VQGesamt = bin.ReadSingle();

      // Neue Datenzeile in die Tabelle stellen.
      dsKosimProcess.AussengebietProzessLFZ.AddAussengebietProzessLFZRow(row);

      // The substance groups follow VQGesamt directly in the stream, so this call must come after
      // the five float reads.
      ReadBinSG(ref bin, ref dsKosimProcess,
        anzahlSG, rechenlaufnr, row.ID, row.Simulationstyp);
    }

    /// <summary>
    /// The stream holds no count before the groups, so anzahlSG must equal the number written. Any
    /// other value misaligns every later read.
    /// </summary>
    public static void ReadBinSG(ref System.IO.BinaryReader bin,
      ref KosimProcess dsKosimProcess, int anzahlSG, int rechenlaufnr, int id, int iSimtyp)
    {
      for (int i = 1; i <= anzahlSG; i++)
      {
        // Neuen Record einfügen.
        KosimProcess.AussengebietProzessSGLFZRow row =
          dsKosimProcess.AussengebietProzessSGLFZ.NewAussengebietProzessSGLFZRow();

        // Row aufraeumen.
        RowInitSG(ref row);

        row.Simulationstyp = iSimtyp;
        row.IDRechenlauf = rechenlaufnr;
        row.ID = id;
        // As in ReadSG, the position i selects the substance quantity.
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
        dsKosimProcess.AussengebietProzessSGLFZ.AddAussengebietProzessSGLFZRow(row);
      }
    }

    /// <summary>
    /// Writes one binary record for each main row that matches type and run, in order of ID; there
    /// is no year filter here.
    /// </summary>
    public static void WriteBin(ref Evdania.IO.BINWriter bin, ref KosimProcess dsKosimProcess,
      Simulationstyp simtype, int rl)
    {
      // Zähler
      int az = 0;

      string filter = "(Simulationstyp = '" + ((int)simtype).ToString() + "')";
      filter += " AND (IDRechenlauf = '" + rl.ToString() + "')";
      string sort = "ID";

      System.Data.DataView dv = new System.Data.DataView(dsKosimProcess.AussengebietProzessLFZ,
        filter, sort, System.Data.DataViewRowState.CurrentRows);
      foreach (System.Data.DataRowView drv in dv)
      {
        // Kombinierter Datenteil
        BINManager.StartDatensatz = (int)bin.BaseStream.Position;
        // Each record opens with the constant 3101 and az (which is 0 here) ahead of the ID.
        // ReadBin starts at the ID, so it does not read these two ints.
        bin.Write(3101);
        bin.Write(az);
        // These unboxing casts need int and float column values; a DBNull would throw
        // InvalidCastException.
        bin.Write((int)drv["ID"]);
        bin.Write((float)drv["VQUrban"]);
        bin.Write((float)drv["VQDirekt"]);
        bin.Write((float)drv["VQBasis"]);
        bin.Write((float)drv["VQInterflow"]);
        bin.Write((float)drv["VQGesamt"]);

        // Erster Stoffdatenteil
        WriteBinSG(ref bin, ref dsKosimProcess, (int)drv["IDRechenlauf"], (int)drv["ID"], simtype);

        // StartDatensatz and EndeDatensatz are shared static fields that each record overwrites.
        // After the loop they bound only the last record, and with no matching row they stay
        // unchanged.
        BINManager.EndeDatensatz = (int)bin.BaseStream.Position;
      }
    }

    /// <summary>
    /// Appends ten floats for each substance row with the same run, ID and type. No count or marker
    /// is written in front, so the reader must get the number of groups from elsewhere, as
    /// ReadBinSG does through anzahlSG.
    /// </summary>
    public static void WriteBinSG(ref Evdania.IO.BINWriter bin, ref KosimProcess dsKosimProcess,
      int idRechenlauf, int id, Simulationstyp simtype)
    {
      string filter = "(IDRechenlauf = '" + idRechenlauf.ToString() + "')";
      filter += " AND (ID = '" + id.ToString() + "')";
      filter += " AND (Simulationstyp = '" + ((int)simtype).ToString() + "')";
      string sort = "ID";

      System.Data.DataView dv = new System.Data.DataView(dsKosimProcess.AussengebietProzessSGLFZ,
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
