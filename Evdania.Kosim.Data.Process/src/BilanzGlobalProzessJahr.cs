/*
 * Holds the yearly global balance results of a process run, one main row per simulation type, run,
 * ID and year with four Single values. A child table stores one Single per material quantity under
 * the same key. Readers from CSV and binary fill the main row and then one material row for each
 * value that follows, resolving the material ID from its 1-based position. WriteBin writes the
 * rows of one type, run and year as binary records, each followed directly by its material values,
 * and notes the record offsets in BINManager.
 */
using Evdania.IO;
using System;
using System.Data;

namespace Evdania.Kosim.Data.Process
{
    /// <summary>
    /// Klasse für BilanzGlobalProzessJahr
    /// </summary>
    public class BilanzGlobalProzessJahr : KosimObjekt
    {
        #region  Konstruktoren, Destruktoren
        /// <summary>
        /// Initialisiert eine neue Instanz der Klasse.
        /// </summary>
        public BilanzGlobalProzessJahr()
        { }
        #endregion

        #region statische Methoden
        #region datasetunabhängig

        /// <summary>
        /// Initialisiert eine neue Zeile.
        /// </summary>
        static private void RowInit(ref KosimProcess.BilanzGlobalProzessJahrRow row)
        {
            // Sets every column to zero before the readers overwrite the fields.
            row.Simulationstyp = 0;
            row.IDRechenlauf = 0;
            row.ID = 0;
            row.Jahr = 0;
            row.eNull = 0.0f;
            row.Entlastungsmenge = 0.0f;
            row.WirkungsgradGelR19 = 0.0f;
            row.WirkungsgradAFSR19 = 0.0f;
        }

        /// <summary>
        /// Initialisiert eine neue Zeile.
        /// </summary>
        static private void RowInitSG(ref KosimProcess.BilanzGlobalProzessSGJahrRow row)
        {
            // Defaults for a material row; SF is its only value.
            row.Simulationstyp = 0;
            row.IDRechenlauf = 0;
            row.ID = 0;
            row.Jahr = 0;
            row.IDStoffgroesse = 0;
            row.Stoffgroesse = "";
            row.SF = 0.0f;
        }
        #endregion

        #region CSV und PROZESS
        /// <summary>
        /// Liest die Daten ab.
        /// </summary>
        static public void Read(ref CSVReader csv, ref KosimProcess dsKosimProcess, ref ProcessManager manager)
        {
            KosimProcess.BilanzGlobalProzessJahrRow row = dsKosimProcess.BilanzGlobalProzessJahr.NewBilanzGlobalProzessJahrRow();
            RowInit(ref row);

            // CSV order is simulation type, run, ID, year, then eNull, Entlastungsmenge and the
            // two R19 efficiencies.
            row.Simulationstyp = csv.ReadInt32();
            row.IDRechenlauf = csv.ReadInt32();
            row.ID = csv.ReadInt32();
            row.Jahr = csv.ReadInt32();
            row.eNull = csv.ReadSingle();
            row.Entlastungsmenge = csv.ReadSingle();
            row.WirkungsgradGelR19 = csv.ReadSingle();
            row.WirkungsgradAFSR19 = csv.ReadSingle();

            dsKosimProcess.BilanzGlobalProzessJahr.AddBilanzGlobalProzessJahrRow(row);
        }

        /// <summary>
        /// Liest die Stoffgrößendaten ab.
        /// </summary>
        static public void ReadSG(ref CSVReader csv, ref KosimProcess dsKosimProcess, ref ProcessManager manager)
        {
            // The four key values, including the year, are read once and shared by every material
            // row below.
            Int32 iSimtyp = csv.ReadInt32();
            Int32 iRL = csv.ReadInt32();
            Int32 iid = csv.ReadInt32();
            Int32 iJahr = csv.ReadInt32();

            // If the count is zero or negative no material rows are added.
            Int32 siAnzahlStGr = csv.ReadInt32();
            for (Int32 siSG = 1; siSG <= siAnzahlStGr; siSG++)
            {
                KosimProcess.BilanzGlobalProzessSGJahrRow row = dsKosimProcess.BilanzGlobalProzessSGJahr.NewBilanzGlobalProzessSGJahrRow();
                RowInitSG(ref row);

                row.Simulationstyp = iSimtyp;
                row.IDRechenlauf = iRL;
                row.ID = iid;
                row.Jahr = iJahr;

                // siSG is the 1-based position of the value, mapped to the material ID for this
                // simulation type, so values must appear in that list's order.
                row.IDStoffgroesse = Stoffgroessen.GetID(ref dsKosimProcess, siSG, (Simulationstyp)iSimtyp);
                row.Stoffgroesse = Stoffgroessen.GetBezeichnung(ref dsKosimProcess, row.IDStoffgroesse, (Simulationstyp)row.Simulationstyp);
                // Each material contributes exactly one Single.
                row.SF = csv.ReadSingle();
                dsKosimProcess.BilanzGlobalProzessSGJahr.AddBilanzGlobalProzessSGJahrRow(row);
            }
        }
        #endregion

        #region CSV

        /// <summary>
        /// Schreibt die Daten.
        /// </summary>
        static public void Write(ref CSVWriter csv, ref KosimProcess dsKosimProcess, ref ProcessManager manager, bool withHeader)
        {
        }

        /// <summary>
        /// Schreibt den Datei-Kopf.
        /// </summary>
        static private void WriteHeader(ref CSVWriter csv)
        {
        }

        #endregion

        #region BIN
        /// <summary>
        /// Liest die Daten ab.
        /// </summary>
        static public void ReadBin(ref System.IO.BinaryReader bin
                                , ref KosimProcess dsKosimProcess
                                , Int32 anzahlSG
                                , Int32 rechenlaufnr
                                , Simulationstyp simtype)
        {
            // Reads the main record and then its material values; the stream must be positioned at
            // the record's ID.
            KosimProcess.BilanzGlobalProzessJahrRow row = dsKosimProcess.BilanzGlobalProzessJahr.NewBilanzGlobalProzessJahrRow();
            RowInit(ref row);

            // Type and run come from the caller, while ID and year are read from the stream.
            row.Simulationstyp = (Int32)simtype;
            row.IDRechenlauf = rechenlaufnr;
            row.ID = bin.ReadInt32();
            row.Jahr = bin.ReadInt32();
            row.eNull = bin.ReadSingle();
            row.Entlastungsmenge = bin.ReadSingle();
            row.WirkungsgradGelR19 = bin.ReadSingle();
            row.WirkungsgradAFSR19 = bin.ReadSingle();

            // anzahlSG must equal the number of material values written for this record, or every
            // later read is shifted.
            dsKosimProcess.BilanzGlobalProzessJahr.AddBilanzGlobalProzessJahrRow(row);

            // Stoffgrößendaten lesen
            ReadBinSG(ref bin, ref dsKosimProcess, anzahlSG, rechenlaufnr, row.ID, row.Jahr, row.Simulationstyp);
        }

        /// <summary>
        /// Liest die Stoffgrößendaten ab.
        /// </summary>
        static public void ReadBinSG(ref System.IO.BinaryReader bin
                                   , ref KosimProcess dsKosimProcess
                                   , Int32 anzahlSG
                                   , Int32 rechenlaufnr
                                   , Int32 id
                                   , Int32 jahr
                                   , Int32 iSimtyp)
        {

            // Reads anzahlSG Singles, one per material, mapped by position as in ReadSG.
            for (Int32 siSG = 1; siSG <= anzahlSG; siSG++)
            {
                KosimProcess.BilanzGlobalProzessSGJahrRow row = dsKosimProcess.BilanzGlobalProzessSGJahr.NewBilanzGlobalProzessSGJahrRow();
                RowInitSG(ref row);

                row.Simulationstyp = iSimtyp;
                row.IDRechenlauf = rechenlaufnr;
                row.ID = id;
                row.Jahr = jahr;

                row.IDStoffgroesse = Stoffgroessen.GetID(ref dsKosimProcess, siSG, (Simulationstyp)iSimtyp);
                row.Stoffgroesse = Stoffgroessen.GetBezeichnung(ref dsKosimProcess, row.IDStoffgroesse, (Simulationstyp)row.Simulationstyp);
                row.SF = bin.ReadSingle();
                dsKosimProcess.BilanzGlobalProzessSGJahr.AddBilanzGlobalProzessSGJahrRow(row);
            }
        }

        /// <summary>
        /// Schreibt die Daten.
        /// </summary>
        static public void WriteBin(ref BINWriter bin, ref KosimProcess dsKosimProcess, Simulationstyp simtype, Int32 rl, Int32 jahr)
        {
            // Written as the second value of every record in this method.
            Int32 bincount = 0;

            // Selects one simulation type, run and year, ordered by ID.
            String filter = "(Simulationstyp = '" + ((Int32)simtype).ToString() + "')";
            filter += " AND (IDRechenlauf = '" + rl.ToString() + "')";
            filter += " AND (Jahr = '" + jahr.ToString() + "')";
            String sort = "ID";

            DataView dv = new System.Data.DataView(dsKosimProcess.BilanzGlobalProzessJahr, filter, sort, System.Data.DataViewRowState.CurrentRows);

            foreach (DataRowView rw in dv)
            {
                // Static record start offset in BINManager, replaced for each record written.
                BINManager.StartDatensatz = (Int32)bin.BaseStream.Position;

                // bin physische Reihenfolge
                bin.Write(3300);                                //Bin-DS-Kennung
                bin.Write(bincount);                            //Bin-DS-Beginn
                // ReadBin starts at this ID, so the marker and count above are outside what it
                // consumes; ID and year are the two Int32 values it reads.
                bin.Write((Int32)rw["ID"]);
                bin.Write((Int32)rw["Jahr"]);
                bin.Write((Single)rw["eNull"]);
                bin.Write((Single)rw["Entlastungsmenge"]);
                bin.Write((Single)rw["WirkungsgradGelR19"]);
                bin.Write((Single)rw["WirkungsgradAFSR19"]);
                // Stoffgröße
                WriteBinSG(ref bin, ref dsKosimProcess, (Int32)rw["IDRechenlauf"], (Int32)rw["ID"], jahr, simtype);
                // With 3 material values the record spans 4 Int32 + 4 Single + 3 Single = 44
                // bytes.
                BINManager.EndeDatensatz = (Int32)bin.BaseStream.Position;
            }
        }

        /// <summary>
        /// Schreibt die Stoffgrößendaten.
        /// </summary>
        static public void WriteBinSG(ref BINWriter bin, ref KosimProcess dsKosimProcess, Int32 idRechenlauf, Int32 id, Int32 jahr, Simulationstyp simtype)
        {
            // Matches material rows by run, ID, year and simulation type.
            String filter = "(IDRechenlauf = '" + idRechenlauf.ToString() + "')";
            filter += " AND (ID = '" + id.ToString() + "')";
            filter += " AND (Jahr = '" + jahr.ToString() + "')";
            filter += " AND (Simulationstyp = '" + ((Int32)simtype).ToString() + "')";
            String sort = "ID";

            DataView dv = new System.Data.DataView(dsKosimProcess.BilanzGlobalProzessSGJahr, filter, sort, System.Data.DataViewRowState.CurrentRows);

            // One Single per material row and no key, as ReadBinSG rebuilds the key from its
            // arguments.
            foreach (DataRowView rw in dv) {
                bin.Write((Single)rw["SF"]);
            }
        }
        #endregion
        #endregion
    }
}
