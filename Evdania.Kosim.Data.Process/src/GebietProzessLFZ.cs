/*
 * Moves result records for areas and for each area's substances between an ordered text field
 * stream read through CSVReader, a binary stream, the two tables GebietProzessLFZ and
 * GebietProzessSGLFZ of the KosimProcess data set, and the two output forms written through
 * ProcessWriter and BINWriter. Each reader builds a detached row, fills it with defaults through
 * RowInit or RowInitSG, assigns the fields in the exact order the source stores them, and then
 * appends the row. Substance rows are linked to their area row only by sharing its Simulationstyp,
 * IDRechenlauf and ID values. The writers select rows back by those three keys and emit each
 * area's fields followed by its substance groups. In every reader and writer the order of
 * statements is the record layout, so reordering one side without the other breaks round trips.
 */
using System;
using System.Data;
using System.Text;
using Evdania.IO;
using Evdania.Kosim.Data.Inventory;

namespace Evdania.Kosim.Data.Process
{
    /// <summary>
    /// Klasse GebietProzessLFZ
    /// </summary>
    public class GebietProzessLFZ : KosimObjekt
    {
      /// <summary>
      /// <see cref="Kosim.Data.Process.GebietProzessLFZ">
      /// </summary>
      public GebietProzessLFZ()
      {
      }

      /// <summary>
      /// Datazeile fuer DataDable GebietProzessLFZ initialisieren
      /// </summary>
      /// <param name="row">
      /// Datenzeile der Tabelle GebietProzessLFZ
      /// </param>
      static private void RowInit(ref KosimProcess.GebietProzessLFZRow row)
      {
        // Every column gets a defined value here, so the row has no unset column even though Read
        // and ReadBin later assign each of these fields again.
        row.Simulationstyp = 0;
        row.IDRechenlauf = 0;
        row.ID = 0;
        row.Bezeichnung = "";
        row.Gebietstyp = 0;
        row.GebietstypAsString = "";
        row.VQRbefestigt = 0;
        row.VQRteilbefestigt = 0;
        row.VQRunbefestigt = 0;
        row.VQRnatuerlich = 0;
        row.VQRgesamt = 0;
        row.VQT = 0;
        row.NFW = 0;
        row.VQMW = 0;
      }

      /// <summary>
      /// Datazeile fuer DataDable GebietProzessSGLFZ initialisieren
      /// </summary>
      /// <param name="row">
      /// Datenzeile der Tabelle GebietProzessSGLFZ
      /// </param>
      static private void RowInitSG(ref KosimProcess.GebietProzessSGLFZRow row)
      {
        // Same defaulting as RowInit for the substance table; ReadSG and ReadBinSG overwrite each
        // of these fields before the row is added.
        row.Simulationstyp = 0;
        row.IDRechenlauf = 0;
        row.ID = 0;
        row.IDStoffgroesse = 0;
        row.Stoffgroesse = "";
        row.SFRbefestigt = 0;
        row.SFRteilbefestigt = 0;
        row.SFRunbefestigt = 0;
        row.SFRnatuerlich = 0;
        row.SFRgesamt = 0;
        row.SFT = 0;
        row.SFNFW = 0;
        row.SFMW = 0;
        row.CRbefestigt = 0;
        row.CRteilbefestigt = 0;
        row.CRunbefestigt = 0;
        row.CRnatuerlich = 0;
        row.CRgesamt = 0;
        row.CT = 0;
        row.CNFW = 0;
        row.CMW = 0;
      }

      /// <summary>
      /// Daten fuer Teilgebiet Dateityp EKA lesen
      /// </summary>
      /// <param name="csv">
      /// Reader fuer Textdatei
      /// </param>
      /// <param name="dsKosimProcess">
      /// <see cref="Kosim.Data.Process.KosimProcess">
      /// </param>
      /// <param name="manager">
      /// <see cref="Kosim.Data.Process.ProcessManager">
      /// </param>
      static public void Read(ref CSVReader csv, ref KosimProcess dsKosimProcess, ref ProcessManager manager)
      {
        // NewGebietProzessLFZRow gives a detached row, so if a read below throws, nothing has yet
        // been added to the table.
        KosimProcess.GebietProzessLFZRow row = dsKosimProcess.GebietProzessLFZ.NewGebietProzessLFZRow();
        RowInit(ref row);

        // The text record starts with three integers (simulation type, run number, area ID), then
        // the area type, then eight single values; the name is not part of the record.
        row.Simulationstyp = csv.ReadInt32();                                           // Simulationstyp
        row.IDRechenlauf = csv.ReadInt32();                                             // Rechenlaufnr 
        row.ID = csv.ReadInt32();                                                       // ID
        // The name is looked up through KosimSystem.GetBezeichnung using the ID read just above,
        // which is why ID must be assigned before this line.
        row.Bezeichnung = KosimSystem.GetBezeichnung(ref dsKosimProcess, row.ID);       // Bezeichnung
        row.Gebietstyp = csv.ReadInt32();                                               // Gebietstyp
        // An area type that GebietKind does not define gives null from Enum.GetName, stored as "".
        row.GebietstypAsString = System.Enum.GetName(typeof(GebietKind), row.Gebietstyp) ?? "";
        // These eight singles are read in the same order that Write emits them and that WriteBin
        // and ReadBin use for the binary record.
        row.VQRbefestigt = csv.ReadSingle();                                            // VQRbefestigt
        row.VQRteilbefestigt = csv.ReadSingle();                                        // VQRteilbefestigt
        row.VQRunbefestigt = csv.ReadSingle();                                          // VQRunbefestigt
        row.VQRnatuerlich = csv.ReadSingle();                                           // VQRnatuerlich
        row.VQRgesamt = csv.ReadSingle();                                               // VQRgesamt
        row.VQT = csv.ReadSingle();                                                     // VQT      
        row.NFW = csv.ReadSingle();                                                     // NFW      
        row.VQMW = csv.ReadSingle();                                                    // VQMW     

        // The cast has no effect because row already has this type. Appending here is the step
        // that makes the row visible to the Select calls in the writers.
        dsKosimProcess.GebietProzessLFZ.AddGebietProzessLFZRow((KosimProcess.GebietProzessLFZRow)row);
      }

      /// <summary>
      /// Stoffgroessendaten fuer Teilgebiet Dateityp EKA lesen
      /// </summary>
      /// <param name="csv">
      /// Reader fuer Textdatei
      /// </param>
      /// <param name="dsKosimProcess">
      /// <see cref="Kosim.Data.Process.KosimProcess">
      /// </param>
      /// <param name="manager">
      /// <see cref="Kosim.Data.Process.ProcessManager">
      /// </param>
      static public void ReadSG(ref CSVReader csv, ref KosimProcess dsKosimProcess, ref ProcessManager manager)
      {
        // These four header integers are read once and copied into every substance row created
        // below. For example, if iNumSG is 3, the loop adds three rows that share one SimTyp, run
        // number and ID, and it reads 3 × 16 = 48 single values.
        int iSimTyp = csv.ReadInt32();                        // Simulationstyp
        int iRechenlaufnr = csv.ReadInt32();                  // Rechenlaufnr 
        int iID = csv.ReadInt32();                            // ID
        int iNumSG = csv.ReadInt32();                         // Anzahl Stoffgroessen
        // The 1-based position i, not a value from the input, selects the substance. The order of
        // the value groups in the input must therefore match the position order that
        // Stoffgroessen.GetID uses for this simulation type. If iNumSG is 0 or negative, no rows
        // are added and no further values are consumed.
        for (int i = 1; i <= iNumSG; i++)
        {
          KosimProcess.GebietProzessSGLFZRow row = dsKosimProcess.GebietProzessSGLFZ.NewGebietProzessSGLFZRow();
          RowInitSG(ref row);

          row.Simulationstyp = iSimTyp;                                                                 // Simulationstyp
          row.IDRechenlauf = iRechenlaufnr;                                                             // Rechenlaufnr 
          row.ID = iID;                                                                                 // ID
          // The integer simulation type is cast straight to the enum, so a value that is not
          // defined in Simulationstyp still reaches the lookups.
          row.IDStoffgroesse = Stoffgroessen.GetID(ref dsKosimProcess, i, (Simulationstyp)iSimTyp);     // IDStoffgroesse
          // The name is resolved from the IDStoffgroesse set on the previous line, so that
          // assignment has to come first.
          row.Stoffgroesse = Stoffgroessen.GetBezeichnung(ref dsKosimProcess, row.IDStoffgroesse, (Simulationstyp)row.Simulationstyp);      // Stoffgroesse
          // Each substance consumes sixteen singles: eight SF values, then eight C values, in the
          // order WriteBinSG writes them.
          row.SFRbefestigt = csv.ReadSingle();                                                          // SFRbefestigt
          row.SFRteilbefestigt = csv.ReadSingle();                                                      // SFRteilbefestigt
          row.SFRunbefestigt = csv.ReadSingle();                                                        // SFRunbefestigt
          row.SFRnatuerlich = csv.ReadSingle();                                                         // SFRnatuerlich
          row.SFRgesamt = csv.ReadSingle();                                                             // SFRgesamt
          row.SFT = csv.ReadSingle();                                                                   // SFT
          row.SFNFW = csv.ReadSingle();                                                                 // SFNFW
          row.SFMW = csv.ReadSingle();                                                                  // SFMW
          row.CRbefestigt = csv.ReadSingle();                                                           // CRbefestigt
          row.CRteilbefestigt = csv.ReadSingle();                                                       // CRteilbefestigt
          row.CRunbefestigt = csv.ReadSingle();                                                         // CRunbefestigt
          row.CRnatuerlich = csv.ReadSingle();                                                          // CRnatuerlich
          row.CRgesamt = csv.ReadSingle();                                                              // CRgesamt
          row.CT = csv.ReadSingle();                                                                    // CT
          row.CNFW = csv.ReadSingle();                                                                  // CNFW
          row.CMW = csv.ReadSingle();                                                                   // CMW

          dsKosimProcess.GebietProzessSGLFZ.AddGebietProzessSGLFZRow((KosimProcess.GebietProzessSGLFZRow)row);
        }
      }

      /// <summary>
      /// Stoffgroesse fuer Typ L/F schreiben
      /// </summary>
      /// <param name="dsKosimProcess">
      /// <see cref="Kosim.Data.Process.KosimProcess">
      /// </param>
      /// <param name="pw">
      /// Writer fuer Process-Textdatei
      /// </param>
      static public void Write(ref KosimProcess dsKosimProcess, Simulationstyp simtype, ref ProcessWriter pw)
      {
        // Only non-deleted rows of the requested simulation type are selected, sorted by run
        // number so that lines of the same run appear together in the output.
        DataRow[] rows = dsKosimProcess.GebietProzessLFZ.Select("(Simulationstyp = '" + (int)simtype + "')",
                                                                "IDRechenlauf",
                                                                DataViewRowState.CurrentRows);
        // The header is written only when the first matching row is reached, so an empty selection
        // produces no output at all, not even a header line.
        bool isfirst = true;
        foreach (DataRow row in rows)
        {
          // Select returns plain DataRow objects; the cast gives typed access to the columns and
          // holds because the rows come from the GebietProzessLFZ table.
          KosimProcess.GebietProzessLFZRow gebRow = (KosimProcess.GebietProzessLFZRow)row;

          if (isfirst)
          {
            // The number of substance column groups in the header comes from
            // Stoffgroessen.GetAnzahl for this simulation type. Each data line, by contrast, gets
            // one group for every matching substance row that WriteSG finds.
            int anz = Evdania.Kosim.Data.Process.Stoffgroessen.GetAnzahl(ref dsKosimProcess, simtype);
            WriteHeader(ref pw, anz);
            isfirst = false;
          }
          // Each data line opens with the resource text "Gebiet_LFZ", in the column the header
          // labels with "GebietLFZ_Typ". The fifteen area values that follow match the first
          // fifteen header labels one to one.
          pw.Write(ProcessManager.rmStr.GetString("Gebiet_LFZ"));
          pw.Write(gebRow.Simulationstyp);           // SimulationsTyp
          pw.Write(gebRow.IDRechenlauf);             // IDRechenlauf

          pw.Write(gebRow.ID);                       // ID

          pw.Write(gebRow.Bezeichnung);              // Bezeichnung
          pw.Write(gebRow.Gebietstyp);               // Gebietsart Type
          pw.Write(gebRow.GebietstypAsString);       // Gebietsart als String
          pw.Write(gebRow.VQRbefestigt);
          pw.Write(gebRow.VQRteilbefestigt);
          pw.Write(gebRow.VQRunbefestigt);
          pw.Write(gebRow.VQRnatuerlich);
          pw.Write(gebRow.VQRgesamt);
          pw.Write(gebRow.VQT);
          pw.Write(gebRow.NFW);
          pw.Write(gebRow.VQMW);// Volumenstrom (MittelWert)
          // The substance groups are appended to the same line before NextLine, so each area and
          // all its substances form a single output line.
          WriteSG(ref dsKosimProcess, simtype, ref pw, gebRow.ID, gebRow.IDRechenlauf);
          pw.NextLine();
        }
      }

      /// <summary>
      /// Header fuer Process-Textdatei fuer Gebiete
      /// </summary>
      /// <param name="pw">
      /// Writer fuer Process-Textdatei
      /// </param>
      /// <param name="sgAnzahl">
      /// Anzahl der Stoffgroessen
      /// </param>
      static private void WriteHeader(ref ProcessWriter pw, int sgAnzahl)
      {
        // The header labels follow the field order of Write exactly: record label, simulation
        // type, run, ID, name, area type, area type text, then the eight volume values. That makes
        // fifteen columns before the substance groups.
        pw.Write(ProcessManager.rmStr.GetString("GebietLFZ_Typ"));
        pw.Write(ProcessManager.rmStr.GetString("GebietLFZ_Simulationstyp"));
        pw.Write(ProcessManager.rmStr.GetString("GebietLFZ_IDRechenlauf"));

        pw.Write(ProcessManager.rmStr.GetString("GebietLFZ_ID"));

        pw.Write(ProcessManager.rmStr.GetString("GebietLFZ_Bezeichnung"));
        pw.Write(ProcessManager.rmStr.GetString("GebietLFZ_Gebietstyp"));
        pw.Write(ProcessManager.rmStr.GetString("GebietLFZ_GebietstypAsString"));

        pw.Write(ProcessManager.rmStr.GetString("GebietLFZ_VQRbefestigt"));
        pw.Write(ProcessManager.rmStr.GetString("GebietLFZ_VQRteilbefestigt"));
        pw.Write(ProcessManager.rmStr.GetString("GebietLFZ_VQRunbefestigt"));
        pw.Write(ProcessManager.rmStr.GetString("GebietLFZ_VQRnatuerlich"));
        pw.Write(ProcessManager.rmStr.GetString("GebietLFZ_VQRgesamt"));
        pw.Write(ProcessManager.rmStr.GetString("GebietLFZ_VQT"));
        pw.Write(ProcessManager.rmStr.GetString("GebietLFZ_NFW"));
        pw.Write(ProcessManager.rmStr.GetString("GebietLFZ_VQMW"));
        // One group of nineteen labels is written per substance. For example, sgAnzahl = 2 gives
        // 15 + 2 × 19 = 53 header columns.
        for(int i = 0; i < sgAnzahl; i++)
        {
          WriteHeaderSG(ref pw);
        }
        // Ends the header line, so the first data line written by Write starts on a fresh line.
        pw.NextLine();
      }

      /// <summary>
      /// Stoffgroessendaten fuer Typ L/F schreiben
      /// </summary>
      /// <param name="dsKosimProcess">
      /// <see cref="Kosim.Data.Process.KosimProcess">
      /// </param>
      /// <param name="pw">
      /// Writer fuer Process-Textdatei
      /// </param>
      static public void WriteSG(ref KosimProcess dsKosimProcess, Simulationstyp simtype, ref ProcessWriter pw, int id, int rl)
      {
        // The filter uses the three values that ReadSG and ReadBinSG copy from an area into each
        // of its substance rows, so it finds exactly the substance rows of one area in one run and
        // simulation type.
        string selstr = "(IDRechenlauf = '" + rl + "')";
        selstr += " AND (ID = '" + id + "')";
        selstr += " AND (Simulationstyp = '" + (int)simtype + "')";
        DataRow[] rows = dsKosimProcess.GebietProzessSGLFZ.Select(selstr,
                                                                "ID",
                                                                DataViewRowState.CurrentRows);
        // Each matched substance row adds nineteen values to the current line, in the order
        // WriteHeaderSG labels them. If no rows match, nothing is appended and the line ends after
        // the area values.
        foreach (DataRow row in rows)
        {
          KosimProcess.GebietProzessSGLFZRow GebSGRow = (KosimProcess.GebietProzessSGLFZRow)row;

          // The area ID is repeated at the start of every substance group, matching the
          // "GebietLFZ_ID" label that opens each header group.
          pw.Write(GebSGRow.ID);
          pw.Write(GebSGRow.IDStoffgroesse);
          pw.Write(GebSGRow.Stoffgroesse);
          pw.Write(GebSGRow.SFRbefestigt);
          pw.Write(GebSGRow.SFRteilbefestigt);
          pw.Write(GebSGRow.SFRunbefestigt);
          pw.Write(GebSGRow.SFRnatuerlich);
          pw.Write(GebSGRow.SFRgesamt);
          pw.Write(GebSGRow.SFT);
          pw.Write(GebSGRow.SFNFW);
          pw.Write(GebSGRow.SFMW);
          pw.Write(GebSGRow.CRbefestigt);
          pw.Write(GebSGRow.CRteilbefestigt);
          pw.Write(GebSGRow.CRunbefestigt);
          pw.Write(GebSGRow.CRnatuerlich);
          pw.Write(GebSGRow.CRgesamt);
          pw.Write(GebSGRow.CT);
          pw.Write(GebSGRow.CNFW);
          pw.Write(GebSGRow.CMW);
        }
      }

      /// <summary>
      /// Header fuer Process-Textdatei fuer Stoffgroessen
      /// </summary>
      /// <param name="pw">
      /// Writer fuer Process-Textdatei
      /// </param>
      static private void WriteHeaderSG(ref ProcessWriter pw)
      {
        // These nineteen labels must stay in step, one to one, with the nineteen values that
        // WriteSG writes for each substance row.
        pw.Write(ProcessManager.rmStr.GetString("GebietLFZ_ID"));
        pw.Write(ProcessManager.rmStr.GetString("GebietLFZ_IDStoffgroesse"));
        pw.Write(ProcessManager.rmStr.GetString("GebietLFZ_Stoffgroesse"));
        pw.Write(ProcessManager.rmStr.GetString("GebietLFZ_SFRbefestigt"));
        pw.Write(ProcessManager.rmStr.GetString("GebietLFZ_SFRteilbefestigt"));
        pw.Write(ProcessManager.rmStr.GetString("GebietLFZ_SFRunbefestigt"));
        pw.Write(ProcessManager.rmStr.GetString("GebietLFZ_SFRnatuerlich"));
        pw.Write(ProcessManager.rmStr.GetString("GebietLFZ_SFRgesamt"));
        pw.Write(ProcessManager.rmStr.GetString("GebietLFZ_SFT"));
        pw.Write(ProcessManager.rmStr.GetString("GebietLFZ_SFNFW"));
        pw.Write(ProcessManager.rmStr.GetString("GebietLFZ_SFMW"));
        pw.Write(ProcessManager.rmStr.GetString("GebietLFZ_CRbefestigt"));
        pw.Write(ProcessManager.rmStr.GetString("GebietLFZ_CRteilbefestigt"));
        pw.Write(ProcessManager.rmStr.GetString("GebietLFZ_CRunbefestigt"));
        pw.Write(ProcessManager.rmStr.GetString("GebietLFZ_CRnatuerlich"));
        pw.Write(ProcessManager.rmStr.GetString("GebietLFZ_CRgesamt"));
        pw.Write(ProcessManager.rmStr.GetString("GebietLFZ_CT"));
        pw.Write(ProcessManager.rmStr.GetString("GebietLFZ_CNFW"));
        pw.Write(ProcessManager.rmStr.GetString("GebietLFZ_CMW"));
      }

      /// <summary>
      /// Gebietsdaten fuer Typ L/F schreiben
      /// </summary>
      /// <param name="csv">
      /// Writer fuer CSV-Ausgabedatei
      /// </param>
      /// <param name="dsKosimProcess">
      /// <see cref="Kosim.Data.Process.KosimProcess">
      /// </param>
      /// <param name="manager">
      /// <see cref="Kosim.Data.Process.ProcessManager">
      /// </param>
      /// <param name="withHeader">
      /// Wenn wahr, Ueberschriften und Spalten-IDs mit ausgeben
      /// </param>
      static public void Write(ref CSVWriter csv, ref KosimProcess dsKosimProcess, ref ProcessManager manager, bool withHeader)
      {
      }

      /// <summary>
      /// Header fuer Gebietsdaten Typ L/F schreiben
      /// </summary>
      /// <param name="csv">
      /// Writer fuer CSV-Ausgabedatei
      /// </param>
      private static void WriteHeader(ref CSVWriter csv)
      {
      }

      /// <summary>
      /// Stoffgroessendaten fuer Typ L/F schreiben
      /// </summary>
      /// <param name="csv">
      /// Writer fuer CSV-Ausgabedatei
      /// </param>
      /// <param name="dsKosimProcess">
      /// <see cref="Kosim.Data.Process.KosimProcess">
      /// </param>
      /// <param name="manager">
      /// <see cref="Kosim.Data.Process.ProcessManager">
      /// </param>
      /// <param name="withHeader">
      /// Wenn wahr, Ueberschriften und Spalten-IDs mit ausgeben
      /// </param>
      static public void WriteSG(ref CSVWriter csv, ref KosimProcess dsKosimProcess, ref ProcessManager manager, bool withHeader)
      {
      }

      /// <summary>
      /// Header der Stoffgroessen fuer Typ L/F schreiben
      /// </summary>
      /// <param name="csv">
      /// Writer fuer CSV-Ausgabedatei
      /// </param>
      static private void WriteHeaderSG(ref CSVWriter csv)
      {
      }

      /// <summary>
      /// Daten fuer Teilgebiet Dateityp L/F lesen
      /// </summary>
      /// <param name="bin">
      /// Reader fuer DBIN-Datei
      /// </param>
      /// <param name="dsKosimProcess">
      /// <see cref="Kosim.Data.Process.KosimProcess">
      /// </param>
      /// <param name="anzahlSG">
      /// Stoffgroessenanzahl
      /// </param>
      /// <param name="rechenlaufnr">
      /// Rechenlaufnummer
      /// </param>
      static public void ReadBin(ref System.IO.BinaryReader bin, ref KosimProcess dsKosimProcess, int anzahlSG, int rechenlaufnr, Simulationstyp simtype)
      {
        // Unlike the text Read, the simulation type and run number come from the caller's
        // parameters, so the binary record itself begins with the area ID.
        KosimProcess.GebietProzessLFZRow row = dsKosimProcess.GebietProzessLFZ.NewGebietProzessLFZRow();
        RowInit(ref row);

        ((KosimProcess.GebietProzessLFZRow)row).Simulationstyp = (int)simtype;                                    // Simulationstyp
        ((KosimProcess.GebietProzessLFZRow)row).IDRechenlauf = rechenlaufnr;                                          // Rechenlaufnr 
        ((KosimProcess.GebietProzessLFZRow)row).ID = bin.ReadInt32();                                                 // ID
        ((KosimProcess.GebietProzessLFZRow)row).Bezeichnung = KosimSystem.GetBezeichnung(ref dsKosimProcess, ((KosimProcess.GebietProzessLFZRow)row).ID);                  // Bezeichnung
        ((KosimProcess.GebietProzessLFZRow)row).Gebietstyp = bin.ReadInt32();                                         // Gebietstyp
        ((KosimProcess.GebietProzessLFZRow)row).GebietstypAsString = System.Enum.GetName(typeof(GebietKind), ((KosimProcess.GebietProzessLFZRow)row).Gebietstyp) ?? "";
        ((KosimProcess.GebietProzessLFZRow)row).VQRbefestigt = bin.ReadSingle();                                      // VQRbefestigt
        ((KosimProcess.GebietProzessLFZRow)row).VQRteilbefestigt = bin.ReadSingle();                                  // VQRteilbefestigt
        ((KosimProcess.GebietProzessLFZRow)row).VQRunbefestigt = bin.ReadSingle();                                    // VQRunbefestigt
        ((KosimProcess.GebietProzessLFZRow)row).VQRnatuerlich = bin.ReadSingle();                                     // VQRnatuerlich
        ((KosimProcess.GebietProzessLFZRow)row).VQRgesamt = bin.ReadSingle();                                         // VQRgesamt
        ((KosimProcess.GebietProzessLFZRow)row).VQT = bin.ReadSingle();                                               // VQT      
        ((KosimProcess.GebietProzessLFZRow)row).NFW = bin.ReadSingle();                                               // NFW      
        ((KosimProcess.GebietProzessLFZRow)row).VQMW = bin.ReadSingle();                                              // VQMW     
        dsKosimProcess.GebietProzessLFZ.AddGebietProzessLFZRow((KosimProcess.GebietProzessLFZRow)row);                // hinzufuegen
        // ReadBinSG is called after the area row has been added and reads the substance blocks
        // that directly follow in the stream. anzahlSG must equal the number of blocks stored for
        // this area, or every later read starts at the wrong offset.
        ReadBinSG(ref bin, ref dsKosimProcess, anzahlSG, rechenlaufnr, ((KosimProcess.GebietProzessLFZRow)row).ID, ((KosimProcess.GebietProzessLFZRow)row).Simulationstyp);
      }

      /// <summary>
      /// Stoffgroessendaten fuer Teilgebiet Dateityp L/F lesen
      /// </summary>
      /// <param name="bin">
      /// Reader fuer DBIN-Datei
      /// </param>
      /// <param name="dsKosimProcess">
      /// <see cref="Kosim.Data.Process.KosimProcess">
      /// </param>
      /// <param name="anzahlSG">
      /// Stoffgroessenanzahl
      /// </param>
      /// <param name="rechenlaufnr">
      /// Rechenlaufnummer
      /// </param>
      /// <param name="id">
      /// ID des Gebietes
      /// </param>
      static public void ReadBinSG(ref System.IO.BinaryReader bin, ref KosimProcess dsKosimProcess, int anzahlSG, int rechenlaufnr, int id, int iSimtyp)
      {
        // BinaryReader.ReadSingle reads four bytes, so each iteration consumes 16 × 4 = 64 bytes.
        // With anzahlSG = 3, that is 192 bytes after the 40-byte area part read by ReadBin (two
        // integers and eight singles).
        for (int i = 1; i <= anzahlSG; i++)
        {
          KosimProcess.GebietProzessSGLFZRow row = dsKosimProcess.GebietProzessSGLFZ.NewGebietProzessSGLFZRow();
          RowInitSG(ref row);

          ((KosimProcess.GebietProzessSGLFZRow)row).Simulationstyp = iSimtyp;                                                              // Simulationstyp
          ((KosimProcess.GebietProzessSGLFZRow)row).IDRechenlauf = rechenlaufnr;                                                        // Rechenlaufnr 
          ((KosimProcess.GebietProzessSGLFZRow)row).ID = id;                                                                            // ID
          ((KosimProcess.GebietProzessSGLFZRow)row).IDStoffgroesse = Evdania.Kosim.Data.Process.Stoffgroessen.GetID(ref dsKosimProcess, i, (Simulationstyp)iSimtyp);                // IDStoffgroesse
          ((KosimProcess.GebietProzessSGLFZRow)row).Stoffgroesse = Evdania.Kosim.Data.Process.Stoffgroessen.GetBezeichnung(ref dsKosimProcess, (int)((KosimProcess.GebietProzessSGLFZRow)row).IDStoffgroesse, (Simulationstyp)iSimtyp);  // Stoffgroesse
          ((KosimProcess.GebietProzessSGLFZRow)row).SFRbefestigt = bin.ReadSingle();                                                    // SFRbefestigt
          ((KosimProcess.GebietProzessSGLFZRow)row).SFRteilbefestigt = bin.ReadSingle();                                                // SFRteilbefestigt
          ((KosimProcess.GebietProzessSGLFZRow)row).SFRunbefestigt = bin.ReadSingle();                                                  // SFRunbefestigt
          ((KosimProcess.GebietProzessSGLFZRow)row).SFRnatuerlich = bin.ReadSingle();                                                   // SFRnatuerlich
          ((KosimProcess.GebietProzessSGLFZRow)row).SFRgesamt = bin.ReadSingle();                                                       // SFRgesamt
          ((KosimProcess.GebietProzessSGLFZRow)row).SFT = bin.ReadSingle();                                                             // SFT
          ((KosimProcess.GebietProzessSGLFZRow)row).SFNFW = bin.ReadSingle();                                                           // SFNFW
          ((KosimProcess.GebietProzessSGLFZRow)row).SFMW = bin.ReadSingle();                                                            // SFMW
          ((KosimProcess.GebietProzessSGLFZRow)row).CRbefestigt = bin.ReadSingle();                                                     // CRbefestigt
          ((KosimProcess.GebietProzessSGLFZRow)row).CRteilbefestigt = bin.ReadSingle();                                                 // CRteilbefestigt
          ((KosimProcess.GebietProzessSGLFZRow)row).CRunbefestigt = bin.ReadSingle();                                                   // CRunbefestigt
          ((KosimProcess.GebietProzessSGLFZRow)row).CRnatuerlich = bin.ReadSingle();                                                    // CRnatuerlich
          ((KosimProcess.GebietProzessSGLFZRow)row).CRgesamt = bin.ReadSingle();                                                        // CRgesamt
          ((KosimProcess.GebietProzessSGLFZRow)row).CT = bin.ReadSingle();                                                              // CT
          ((KosimProcess.GebietProzessSGLFZRow)row).CNFW = bin.ReadSingle();                                                            // CNFW
          ((KosimProcess.GebietProzessSGLFZRow)row).CMW = bin.ReadSingle();                                                             // CMW
          dsKosimProcess.GebietProzessSGLFZ.AddGebietProzessSGLFZRow((KosimProcess.GebietProzessSGLFZRow)row);
        }
      }

      #region Schreiben der DBIN-Datei
      /// <summary>
      /// Gebietsdaten fuer Typ L/F schreiben
      /// </summary>
      /// <param name="bin">
      /// BINWriter fuer DBIn-Datei
      /// </param>
      /// <param name="dsKosimProcess">
      /// <see cref="Kosim.Data.Process.KosimProcess">
      /// </param>
      static public void WriteBin(ref BINWriter bin, ref KosimProcess dsKosimProcess, Simulationstyp simtype, int rl)
      {
        // The same value is written as the second integer of every record produced by this method.
        int typ = 0;      // Staugrenze

        // Only the given simulation type and run are written. Sorting by ID puts the records in
        // ascending order of area ID.
        string selStr = "(Simulationstyp = '" + (int)simtype + "')";
        selStr += " AND (IDRechenlauf = '" + rl + "')";
        DataRow[] rows = dsKosimProcess.GebietProzessLFZ.Select(selStr,
                                                                "ID",
                                                                DataViewRowState.CurrentRows);

        // Casting each DataRow to the typed row works because Select was called on the
        // GebietProzessLFZ table.
        foreach (KosimProcess.GebietProzessLFZRow gebRow in rows)
        {
          // The stream position before the record's first byte goes into
          // BINManager.StartDatensatz, and after the record's last byte into EndeDatensatz. Both
          // are overwritten for each record, so after the loop they hold the bounds of the last
          // record written.
          BINManager.StartDatensatz = (int)bin.BaseStream.Position;
          // The constant 3100 and typ form a two-integer prefix. ReadBin begins reading at the ID,
          // so the stream must already be past these two integers when ReadBin is called.
          bin.Write(3100);                             // Type-Id
          bin.Write(typ);                              // Type

          // The area ID, the area type and the eight singles follow in the order ReadBin reads
          // them. The name and the type text are not written because ReadBin rebuilds both from
          // the ID and the type.
          bin.Write(gebRow.ID);                                      // ID des Gebietes
          bin.Write(gebRow.Gebietstyp);                              // Gebietstyp
          bin.Write(gebRow.VQRbefestigt);                            // VQRbefestigt;
          bin.Write(gebRow.VQRteilbefestigt);                        // VQRteilbefestigt;
          bin.Write(gebRow.VQRunbefestigt);                          // VQRunbefestigt;
          bin.Write(gebRow.VQRnatuerlich);                           // VQRnatuerlich;
          bin.Write(gebRow.VQRgesamt);                               // VQRgesamt;
          bin.Write(gebRow.VQT);                                     // VQT;
          bin.Write(gebRow.NFW);                                     // NFW;
          bin.Write(gebRow.VQMW);                                    // VQMW;
          // Substance blocks are written inside the record, before EndeDatensatz is taken, so the
          // recorded end covers them. On reading, ReadBinSG expects as many blocks as its anzahlSG
          // argument says.
          WriteBinSG(ref bin, ref dsKosimProcess, gebRow.IDRechenlauf, gebRow.ID, simtype);
          BINManager.EndeDatensatz = (int)bin.BaseStream.Position;
        }
      }

      /// <summary>
      /// Stoffgroessendaten fuer Typ L/F schreiben
      /// </summary>
      /// <param name="bin">
      /// BINWriter fuer DBIn-Datei
      /// </param>
      /// <param name="dsKosimProcess">
      /// <see cref="Kosim.Data.Process.KosimProcess">
      /// </param>
      static public void WriteBinSG(ref BINWriter bin, ref KosimProcess dsKosimProcess, int idRechenlauf, int id, Simulationstyp simtype)
      {
        // Uses the same three-key filter as WriteSG, so it writes exactly the substance rows that
        // belong to the area record just written.
        string selStr = "(IDRechenlauf = '" + idRechenlauf + "')";
        selStr += " AND (ID = '" + id + "')";
        selStr += " AND (Simulationstyp = '" + (int)simtype + "')";
        DataRow[] rows = dsKosimProcess.GebietProzessSGLFZ.Select(selStr,
                                                                  "ID",
                                                                  DataViewRowState.CurrentRows);
        // Each substance block holds only its sixteen singles, with no ID, substance ID or name.
        // ReadBinSG recovers the substance from the block's position, so the order of the selected
        // rows determines which substance each block is assigned to on reading.
        foreach (KosimProcess.GebietProzessSGLFZRow GebSGRow in rows)
        {
          // The eight SF values precede the eight C values, the same sequence that ReadBinSG
          // assigns when reading a block.
          bin.Write(GebSGRow.SFRbefestigt);                        // SFRbefestigt
          bin.Write(GebSGRow.SFRteilbefestigt);                    // SFRteilbefestigt
          bin.Write(GebSGRow.SFRunbefestigt);                      // SFRunbefestigt
          bin.Write(GebSGRow.SFRnatuerlich);                       // SFRnatuerlich
          bin.Write(GebSGRow.SFRgesamt);                           // SFRgesamt
          bin.Write(GebSGRow.SFT);                                 // SFT
          bin.Write(GebSGRow.SFNFW);                               // SFNFW
          bin.Write(GebSGRow.SFMW);                                // SFMW
          bin.Write(GebSGRow.CRbefestigt);                         // CRbefestigt
          bin.Write(GebSGRow.CRteilbefestigt);                     // CRteilbefestigt
          bin.Write(GebSGRow.CRunbefestigt);                       // CRunbefestigt
          bin.Write(GebSGRow.CRnatuerlich);                        // CRnatuerlich
          bin.Write(GebSGRow.CRgesamt);                            // CRgesamt
          bin.Write(GebSGRow.CT);                                  // CT
          bin.Write(GebSGRow.CNFW);                                // CNFW
          bin.Write(GebSGRow.CMW);                                 // CMW
        }
      }
      #endregion
    }
}
