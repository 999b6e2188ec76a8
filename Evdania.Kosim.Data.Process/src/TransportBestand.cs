/*
 * Loads and saves transport element master records, one row each in the TransportBestand table of
 * the KosimProcess dataset, across four formats. Read (CSV) and ReadBin (binary) each build one
 * row from the current source position. Each one first fills defaults via RowInit, then assigns
 * fields in a fixed order and derives names and localized enum texts from dataset lookups and
 * rmStr. Write emits a localized header once, then one text line per row of a simulation type.
 * WriteBin emits one binary record per row of a simulation type and run, and GetDSCount counts
 * exactly the rows WriteBin would emit for the same arguments.
 */
using System;
using System.Text;
using System.IO;
using System.Data;
using System.Resources;
using System.Diagnostics;

using Evdania.Kosim.Data.Inventory;
using Evdania.IO;

namespace Evdania.Kosim.Data.Process {
  ///<summary>
  /// Transportelement (Stammdaten)
  ///</summary>
  public class TransportBestand : KosimObjekt {

    public TransportBestand() {
    }

    /// <summary>
    /// Gives every column of a fresh row a defined value: zero, empty string or false, with Order
    /// at -1. Both readers assign each of these fields afterward, so a default survives only for a
    /// column that a reader does not assign.
    /// </summary>
    private static void RowInit(ref KosimProcess.TransportBestandRow row)
    {
      //Set Defaults:
      row.Simulationstyp = 0;
      row.IDRechenlauf = 0;

      row.ID = 0;
      // Order is the one numeric default that is not zero; both readers replace it with
      // KosimSystem.GetOrder(row.ID).
      row.Order = -1;
      row.Bezeichnung = "";
      row.Beschreibung = "";
      row.IDZiel = 0;
      row.Ziel = "";

      row.Transporttyp = 0;
      row.TransporttypAsString = "";
      row.Transportmodus = 0;
      row.TransportmodusAsString = "";
      row.Fliesszeit = 0;
      row.FliesszeitGesamt = 0;
      row.Profiltyp = 0;
      row.ProfiltypAsString = "";
      row.Profilhoehe = 0;
      row.Profilbreite = 0;
      row.Laenge = 0;
      row.Flaeche = 0;
      row.HydraulischerDurchmesser = 0;
      row.Sohlgefaelle = 0;
      row.Betriebsrauheit = 0;
      row.QmaxQVoll = 0;
      row.Qmax = 0;
      row.Qvoll = 0;
      row.MaxEinstauvolumenBeiRueckstau = 0;
      row.TypLaenge = 0;
      row.TypLaengeAsString = "";
      row.TypQmax = 0;
      row.TypQmaxAsString = "";
      row.AnzahlSpeicherN = 0;
      row.TypBerechnungSpeicherkonstante = 0;
      row.TypBerechnungSpeicherkonstanteS = "";
      row.Speicherkonstante = 0;
      row.Rueckstaugefaehrdet = false;
      row.SohlhoeheAnfang = 0;
      row.SohlhoeheEnde = 0;
      row.GKKRechts = 0;
      row.GKKHoch = 0;
      row.mNN = 0;
      row.GKKRechts2 = 0;
      row.GKKHoch2 = 0;
      row.mNN2 = 0;
    }

    /// <summary>
    /// Consumes one CSV record in a fixed column order: Simulationstyp, IDRechenlauf, ID, IDZiel,
    /// then the transport values. Moving any Read call shifts every later value into the wrong
    /// field. Bezeichnung, Beschreibung and Ziel are not in the file; they are looked up in
    /// dsKosimProcess by ID, so the result depends on what the dataset holds at call time.
    /// </summary>
    public static void Read(ref CSVReader csv, ref KosimProcess dsKosimProcess, ref ProcessManager manager) {
      KosimProcess.TransportBestandRow row = dsKosimProcess.TransportBestand.NewTransportBestandRow();
      RowInit(ref row);
      row.Simulationstyp = csv.ReadInt32();
      row.IDRechenlauf = csv.ReadInt32();
      row.ID = csv.ReadInt32();
      // Order, Bezeichnung and Beschreibung are derived from the ID just read, so ID must be
      // assigned before these three lines.
      row.Order = KosimSystem.GetOrder(row.ID);
      row.Bezeichnung = KosimSystem.GetBezeichnung(ref dsKosimProcess, row.ID);
      row.Beschreibung = KosimSystem.GetBeschreibung(ref dsKosimProcess, row.ID);
      row.IDZiel = csv.ReadInt32();
      row.Ziel = KosimSystem.GetBezeichnung(ref dsKosimProcess, row.IDZiel);
      row.Transporttyp = csv.ReadInt32();
      // The integer is turned into the name of the matching TransporttypKind member, and that name
      // is used as the resource key. If the integer matches no defined member, Enum.GetName
      // returns null, and null is what reaches rmStr.GetString.
      row.TransporttypAsString = ProcessManager.rmStr.GetString(Enum.GetName(typeof(TransporttypKind), row.Transporttyp));
      row.Transportmodus = csv.ReadInt32();
      row.TransportmodusAsString = ProcessManager.rmStr.GetString(Enum.GetName(typeof(TransportmodusKind), row.Transportmodus));
      // Values read with ReadSingle are floats; each call must match the column's type in the
      // file, or the following columns will misparse.
      row.Fliesszeit = csv.ReadSingle();
      row.FliesszeitGesamt = csv.ReadSingle();
      row.Profiltyp = csv.ReadInt32();
      row.ProfiltypAsString = ProcessManager.rmStr.GetString(Enum.GetName(typeof(ProfiltypKind), row.Profiltyp));
      // Profilhoehe and Profilbreite are read as integers, unlike Laenge and the other measures,
      // which are floats.
      row.Profilhoehe = csv.ReadInt32();
      row.Profilbreite = csv.ReadInt32();
      row.Laenge = csv.ReadSingle();
      row.Flaeche = csv.ReadSingle();
      row.HydraulischerDurchmesser = csv.ReadSingle();
      row.Sohlgefaelle = csv.ReadSingle();
      row.Betriebsrauheit = csv.ReadSingle();
      row.QmaxQVoll = csv.ReadSingle();
      row.Qmax = csv.ReadSingle();
      row.Qvoll = csv.ReadSingle();
      row.MaxEinstauvolumenBeiRueckstau = csv.ReadSingle();
      row.TypLaenge = csv.ReadInt32();
      row.TypLaengeAsString = ProcessManager.rmStr.GetString(Enum.GetName(typeof(TypLaengeKind), row.TypLaenge));
      row.TypQmax = csv.ReadInt32();
      row.TypQmaxAsString = ProcessManager.rmStr.GetString(Enum.GetName(typeof(TypQmaxKind), row.TypQmax));
      row.AnzahlSpeicherN = csv.ReadInt32();
      row.TypBerechnungSpeicherkonstante = csv.ReadInt32();
      row.TypBerechnungSpeicherkonstanteS = ProcessManager.rmStr.GetString(Enum.GetName(typeof(TypBerechnungSpeicherkonstanteKind), row.TypBerechnungSpeicherkonstante));
      row.Speicherkonstante = csv.ReadSingle();
      row.Rueckstaugefaehrdet = csv.ReadBoolean();
      row.SohlhoeheAnfang = csv.ReadSingle();
      row.SohlhoeheEnde = csv.ReadSingle();
      row.GKKRechts = csv.ReadSingle();
      row.GKKHoch = csv.ReadSingle();
      row.mNN = csv.ReadSingle();
      row.GKKRechts2 = csv.ReadSingle();
      row.GKKHoch2 = csv.ReadSingle();
      row.mNN2 = csv.ReadSingle();
      // The row joins the table only after every field has parsed, so an exception while reading
      // leaves the table without a partial row.
      dsKosimProcess.TransportBestand.AddTransportBestandRow(row);
    }


    /// <summary>
    /// Writes all current rows of one simulation type as text lines, sorted by IDRechenlauf. Each
    /// line has 44 columns, matching WriteHeader one for one: the localized Transport_Bestand label
    /// followed by 43 values. Order is not written.
    /// </summary>
    public static void Write(ref KosimProcess dsKosimProcess,
                              Simulationstyp simtype,
                              ref ProcessWriter pw) {

      string strFilter;

      //---Get rechenlaeufe with Simulationstyp:
      strFilter = "(Simulationstyp = '" + ((int)simtype).ToString() + "')";
      // CurrentRows leaves out deleted rows. The sort covers only IDRechenlauf, so it gives no
      // ordering among rows of the same run.
      DataRow[] rows = dsKosimProcess.TransportBestand.Select(
          strFilter,
          "IDRechenlauf",
          DataViewRowState.CurrentRows);
      bool bFirstRowHeader = true;
      foreach (KosimProcess.TransportBestandRow row in rows) {
        // The header is written lazily before the first matching row, so an empty selection writes
        // nothing at all, not even the header.
        if (bFirstRowHeader) { WriteHeader(ref pw); bFirstRowHeader = false; }
        pw.Write(ProcessManager.rmStr.GetString("Transport_Bestand"));

        pw.Write(row.Simulationstyp);
        pw.Write(row.IDRechenlauf);
        pw.Write(row.ID);
        pw.Write(row.Bezeichnung);
        pw.Write(row.Beschreibung);
        pw.Write(row.IDZiel);
        pw.Write(row.Ziel);
        pw.Write(row.Transporttyp);
        pw.Write(row.TransporttypAsString);
        pw.Write(row.Transportmodus);
        pw.Write(row.TransportmodusAsString);
        pw.Write(row.Fliesszeit);
        pw.Write(row.FliesszeitGesamt);
        pw.Write(row.Profiltyp);
        pw.Write(row.ProfiltypAsString);
        pw.Write(row.Profilhoehe);
        pw.Write(row.Profilbreite);
        pw.Write(row.Laenge);
        pw.Write(row.Flaeche);
        pw.Write(row.HydraulischerDurchmesser);
        pw.Write(row.Sohlgefaelle);
        pw.Write(row.Betriebsrauheit);
        pw.Write(row.QmaxQVoll);
        pw.Write(row.Qmax);
        pw.Write(row.Qvoll);
        pw.Write(row.MaxEinstauvolumenBeiRueckstau);
        pw.Write(row.TypLaenge);
        pw.Write(row.TypLaengeAsString);
        pw.Write(row.TypQmax);
        pw.Write(row.TypQmaxAsString);
        pw.Write(row.AnzahlSpeicherN);
        pw.Write(row.TypBerechnungSpeicherkonstante);
        pw.Write(row.TypBerechnungSpeicherkonstanteS);
        pw.Write(row.Speicherkonstante);
        pw.Write(row.Rueckstaugefaehrdet);
        pw.Write(row.SohlhoeheAnfang);
        pw.Write(row.SohlhoeheEnde);
        pw.Write(row.GKKRechts);
        pw.Write(row.GKKHoch);
        pw.Write(row.mNN);
        pw.Write(row.GKKRechts2);
        pw.Write(row.GKKHoch2);
        pw.Write(row.mNN2);
        pw.NextLine();
      }
    }

    /// <summary>
    /// Writes the localized column titles in the same order as Write's values; adding or moving a
    /// column in one place requires the same change in the other.
    /// </summary>
    private static void WriteHeader(ref ProcessWriter pw) {
      pw.Write(ProcessManager.rmStr.GetString("Transport_Typ"));
      pw.Write(ProcessManager.rmStr.GetString("Transport_Simulationstyp"));
      pw.Write(ProcessManager.rmStr.GetString("Transport_IDRechenlauf"));
      pw.Write(ProcessManager.rmStr.GetString("Transport_ID"));
      pw.Write(ProcessManager.rmStr.GetString("Transport_Bezeichnung"));
      pw.Write(ProcessManager.rmStr.GetString("Transport_Beschreibung"));
      pw.Write(ProcessManager.rmStr.GetString("Transport_IDZiel"));
      pw.Write(ProcessManager.rmStr.GetString("Transport_Ziel"));
      pw.Write(ProcessManager.rmStr.GetString("Transport_Transporttyp"));
      pw.Write(ProcessManager.rmStr.GetString("Transport_TransporttypAsString"));
      pw.Write(ProcessManager.rmStr.GetString("Transport_Transportmodus"));
      pw.Write(ProcessManager.rmStr.GetString("Transport_TransportmodusAsString"));
      pw.Write(ProcessManager.rmStr.GetString("Transport_Fliesszeit"));
      pw.Write(ProcessManager.rmStr.GetString("Transport_FliesszeitGesamt"));
      pw.Write(ProcessManager.rmStr.GetString("Transport_Profiltyp"));
      pw.Write(ProcessManager.rmStr.GetString("Transport_ProfiltypAsString"));
      pw.Write(ProcessManager.rmStr.GetString("Transport_Profilhoehe"));
      pw.Write(ProcessManager.rmStr.GetString("Transport_Profilbreite"));
      pw.Write(ProcessManager.rmStr.GetString("Transport_Laenge"));
      pw.Write(ProcessManager.rmStr.GetString("Transport_Flaeche"));
      pw.Write(ProcessManager.rmStr.GetString("Transport_HydraulischerDurchmesser"));
      pw.Write(ProcessManager.rmStr.GetString("Transport_Sohlgefaelle"));
      pw.Write(ProcessManager.rmStr.GetString("Transport_Betriebsrauheit"));
      pw.Write(ProcessManager.rmStr.GetString("Transport_QmaxQVoll"));
      pw.Write(ProcessManager.rmStr.GetString("Transport_Qmax"));
      pw.Write(ProcessManager.rmStr.GetString("Transport_Qvoll"));
      pw.Write(ProcessManager.rmStr.GetString("Transport_MaxEinstauvolumenBeiRueckstau"));
      pw.Write(ProcessManager.rmStr.GetString("Transport_TypLaenge"));
      pw.Write(ProcessManager.rmStr.GetString("Transport_TypLaengeAsString"));
      pw.Write(ProcessManager.rmStr.GetString("Transport_TypQmax"));
      pw.Write(ProcessManager.rmStr.GetString("Transport_TypQmaxAsString"));
      pw.Write(ProcessManager.rmStr.GetString("Transport_AnzahlSpeicherN"));
      pw.Write(ProcessManager.rmStr.GetString("Transport_TypBerechnungSpeicherkonstante"));
      pw.Write(ProcessManager.rmStr.GetString("Transport_TypBerechnungSpeicherkonstanteAsString"));
      pw.Write(ProcessManager.rmStr.GetString("Transport_Speicherkonstante"));
      pw.Write(ProcessManager.rmStr.GetString("Transport_Rueckstaugefaehrdet"));
      pw.Write(ProcessManager.rmStr.GetString("Transport_SohlhoeheAnfang"));
      pw.Write(ProcessManager.rmStr.GetString("Transport_SohlhoeheEnde"));
      pw.Write(ProcessManager.rmStr.GetString("Transport_GKKRechts"));
      pw.Write(ProcessManager.rmStr.GetString("Transport_GKKHoch"));
      pw.Write(ProcessManager.rmStr.GetString("Transport_mNN"));
      pw.Write(ProcessManager.rmStr.GetString("Transport_GKKRechts2"));
      pw.Write(ProcessManager.rmStr.GetString("Transport_GKKHoch2"));
      pw.Write(ProcessManager.rmStr.GetString("Transport_mNN2"));
      pw.NextLine();
    }

    /// <summary>
    /// Binary counterpart of Read, with one difference: Simulationstyp and IDRechenlauf come from
    /// the parameters, not the stream, so the stream record starts with ID. The field order after
    /// ID matches what WriteBin writes after its leading 3030 value and record counter. A record
    /// written by WriteBin is therefore read from just after those two integers.
    /// </summary>
    public static void ReadBin(ref BinaryReader bin,
                              ref KosimProcess dsKosimProcess,
                              int rechenlaufnr,
                              Simulationstyp simtype) {
      KosimProcess.TransportBestandRow row = dsKosimProcess.TransportBestand.NewTransportBestandRow();
      RowInit(ref row);
      // The numeric value of the simtype enum is stored, as in the CSV path, so text and binary
      // loads produce comparable rows.
      row.Simulationstyp = (int)simtype;
      row.IDRechenlauf = rechenlaufnr;
      row.ID = bin.ReadInt32();
      row.Order = KosimSystem.GetOrder(row.ID);
      row.Bezeichnung = KosimSystem.GetBezeichnung(ref dsKosimProcess, row.ID);
      row.Beschreibung = KosimSystem.GetBeschreibung(ref dsKosimProcess, row.ID);
      row.IDZiel = bin.ReadInt32();
      row.Ziel = KosimSystem.GetBezeichnung(ref dsKosimProcess, row.IDZiel);
      row.Transporttyp = bin.ReadInt32();
      row.TransporttypAsString = ProcessManager.rmStr.GetString(Enum.GetName(typeof(TransporttypKind), row.Transporttyp));
      row.Transportmodus = bin.ReadInt32();
      row.TransportmodusAsString = ProcessManager.rmStr.GetString(Enum.GetName(typeof(TransportmodusKind), row.Transportmodus));
      row.Fliesszeit = bin.ReadSingle();
      row.FliesszeitGesamt = bin.ReadSingle();
      row.Profiltyp = bin.ReadInt32();
      row.ProfiltypAsString = ProcessManager.rmStr.GetString(Enum.GetName(typeof(ProfiltypKind), row.Profiltyp));
      row.Profilhoehe = bin.ReadInt32();
      row.Profilbreite = bin.ReadInt32();
      row.Laenge = bin.ReadSingle();
      row.Flaeche = bin.ReadSingle();
      row.HydraulischerDurchmesser = bin.ReadSingle();
      row.Sohlgefaelle = bin.ReadSingle();
      row.Betriebsrauheit = bin.ReadSingle();
      row.QmaxQVoll = bin.ReadSingle();
      row.Qmax = bin.ReadSingle();
      row.Qvoll = bin.ReadSingle();
      row.MaxEinstauvolumenBeiRueckstau = bin.ReadSingle();
      row.TypLaenge = bin.ReadInt32();
      // The cast to TypLaengeKind does not change the lookup: Enum.GetName accepts the enum value
      // or its underlying integer and returns the same name.
      row.TypLaengeAsString = ProcessManager.rmStr.GetString(Enum.GetName(typeof(TypLaengeKind), (TypLaengeKind)row.TypLaenge));
      row.TypQmax = bin.ReadInt32();
      row.TypQmaxAsString = ProcessManager.rmStr.GetString(Enum.GetName(typeof(TypQmaxKind), row.TypQmax));
      row.AnzahlSpeicherN = bin.ReadInt32();
      row.TypBerechnungSpeicherkonstante = bin.ReadInt32();
      row.TypBerechnungSpeicherkonstanteS = ProcessManager.rmStr.GetString(Enum.GetName(typeof(TypBerechnungSpeicherkonstanteKind), row.TypBerechnungSpeicherkonstante));
      row.Speicherkonstante = bin.ReadSingle();
      // The flag is one value in the stream, read between Speicherkonstante and SohlhoeheAnfang,
      // mirroring WriteBin's order.
      row.Rueckstaugefaehrdet = bin.ReadBoolean();
      row.SohlhoeheAnfang = bin.ReadSingle();
      row.SohlhoeheEnde = bin.ReadSingle();
      row.GKKRechts = bin.ReadSingle();
      row.GKKHoch = bin.ReadSingle();
      row.mNN = bin.ReadSingle();
      row.GKKRechts2 = bin.ReadSingle();
      row.GKKHoch2 = bin.ReadSingle();
      row.mNN2 = bin.ReadSingle();
      dsKosimProcess.TransportBestand.AddTransportBestandRow(row);
    }

    #region Binary-File-Functions

    /// <summary>
    /// Writes one binary record per current row that matches both simtype and run rl, ordered by
    /// ID. Only raw values are written; names, descriptions, enum texts, Order, Simulationstyp and
    /// IDRechenlauf are left out, and ReadBin rebuilds them from its parameters and lookups.
    /// </summary>
    public static void WriteBin(ref BINWriter bin,
                              ref KosimProcess dsKosimProcess,
                                Simulationstyp simtype,
                                int rl) {
      int iDsNr = 0;
      // For a simtype with value 1 and rl 5, the filter becomes "(Simulationstyp = '1') AND
      // (IDRechenlauf = '5')", the same filter GetDSCount builds.
      String strFilter = "(Simulationstyp = '" + ((int)simtype).ToString() + "')";
      strFilter += " AND (IDRechenlauf = '" + rl.ToString() + "')";
      String strSort = "ID";
      DataView dv = new DataView(
                          dsKosimProcess.TransportBestand,
                          strFilter,
                          strSort,
                          DataViewRowState.CurrentRows);
      foreach (DataRowView row in dv) {
        // StartDatensatz and EndeDatensatz are overwritten for every record, so after the loop
        // they hold the bounds of the last record written; with no matching rows they keep their
        // earlier values. The stream position is narrowed to int.
        BINManager.StartDatensatz = (int)bin.BaseStream.Position;
        // The record begins with the fixed value 3030 and then iDsNr, neither of which ReadBin
        // reads.
        bin.Write(3030);
        bin.Write(iDsNr);
        // These are unboxing casts, so each column's stored type must be exactly int, float or
        // bool; a column of another type, or a DBNull value, throws InvalidCastException partway
        // through the record.
        bin.Write((int)row["ID"]);
        bin.Write((int)row["IDZiel"]);
        bin.Write((int)row["Transporttyp"]);
        bin.Write((int)row["Transportmodus"]);
        bin.Write((float)row["Fliesszeit"]);
        bin.Write((float)row["FliesszeitGesamt"]);
        bin.Write((int)row["Profiltyp"]);
        bin.Write((int)row["Profilhoehe"]);
        bin.Write((int)row["Profilbreite"]);
        bin.Write((float)row["Laenge"]);
        bin.Write((float)row["Flaeche"]);
        bin.Write((float)row["HydraulischerDurchmesser"]);
        bin.Write((float)row["Sohlgefaelle"]);
        bin.Write((float)row["Betriebsrauheit"]);
        bin.Write((float)row["QmaxQVoll"]);
        bin.Write((float)row["Qmax"]);
        bin.Write((float)row["Qvoll"]);
        bin.Write((float)row["MaxEinstauvolumenBeiRueckstau"]);
        bin.Write((int)row["TypLaenge"]);
        bin.Write((int)row["TypQmax"]);
        bin.Write((int)row["AnzahlSpeicherN"]);
        bin.Write((int)row["TypBerechnungSpeicherkonstante"]);
        bin.Write((float)row["Speicherkonstante"]);
        bin.Write((bool)row["Rueckstaugefaehrdet"]);
        bin.Write((float)row["SohlhoeheAnfang"]);
        bin.Write((float)row["SohlhoeheEnde"]);
        bin.Write((float)row["GKKRechts"]);
        bin.Write((float)row["GKKHoch"]);
        bin.Write((float)row["mNN"]);
        bin.Write((float)row["GKKRechts2"]);
        bin.Write((float)row["GKKHoch2"]);
        bin.Write((float)row["mNN2"]);
        BINManager.EndeDatensatz = (int)bin.BaseStream.Position;
      }
    }
    #endregion
    /// <summary>
    /// Counts the current rows for one simulation type and run. It builds the same filter as
    /// WriteBin and uses no sort, since only the count matters, so for equal arguments it returns
    /// the number of records WriteBin emits.
    /// </summary>
    public static int GetDSCount(ref KosimProcess dsKosimProcess,
                              Simulationstyp sSimtype, int iRL) {
      string strFilter;

      strFilter = "(Simulationstyp = '" + ((int)sSimtype).ToString() + "')";
      strFilter += " AND (IDRechenlauf = '" + iRL.ToString() + "')";
      DataView dv = new DataView(
                          dsKosimProcess.TransportBestand,
                          strFilter, null,
                          DataViewRowState.CurrentRows);
      // An empty table or no match returns 0.
      return dv.Count;
    }
  }
}
