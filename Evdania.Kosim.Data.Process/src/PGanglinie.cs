/*
 * Moves hydrograph or profile data between the KosimProcess dataset and files. Read parses one CSV
 * record, and ReadBin one binary record, into a header row plus one element row per index/value
 * pair. WriteBin writes every header of one simulation type together with its elements. Headers
 * take Bezeichnung and Beschreibung from KosimSystem by ID, so that lookup data must already be in
 * the dataset. Elements link to their header only through IDPGanglinie and Simulationstyp, which
 * WriteBinElement filters on.
 */
using System;
using System.IO;
using System.Linq;
using System.Data;
using Evdania.IO;
using Evdania.Kosim.Data.Database;
using Evdania.Kosim.Data.Inventory;
using evdania.Gesim.Core;

namespace Evdania.Kosim.Data.Process
{
    /// <summary>
    /// Ganglinie: Stoffganglinien oder Profile ausgeben; IE: Abflussganglinien oder Profile
    /// </summary>

    /// <summary>
    /// Ganglinie, Allgemeine Datenstruktur einer GanglinienKopf mit Elementen.
    /// </summary>

    public class PGanglinie : KosimObjekt
    {
        // constructor

        public PGanglinie() { }

        #region Inizialisierung
        /// <summary>
        /// Gives every field a defined default, so fields a reader does not set hold 0 or empty
        /// text.
        /// </summary>
        private static void RowInit(ref KosimProcess.PGanglinieRow row)
        {
            row.Simulationstyp = 0;
            row.ID = 0;
            row.Pganglinietyp = 0;
            row.Zeitschritt = 0;
            row.Bezeichnung = "";
            row.Beschreibung = "";
        }
        #endregion

        #region Inizialisierung Ganglinie Element
        private static void RowInitElement(ref KosimProcess.PGanglinieElementRow row)
        {
            row.Simulationstyp = 0;
            row.IDPGanglinie = 0;
            row.KIndex = 0;
            row.Wert = 0;
        }
        #endregion

        #region CSV-Dateien

        #region Read: Lesen der einzelnen CSV-Datei für jede Registerkarten und die Elemente
        /// <summary>
        /// CSV field order: Simulationstyp, ID, type text, element count, then that many
        /// KIndex/Wert pairs. Element rows are added to the dataset before the header row itself.
        /// </summary>
        public static void Read(ref CSVReader csv, ref KosimProcess dsKosimProcess, ref ProcessManager manager)
        {
            KosimProcess.PGanglinieRow row = dsKosimProcess.PGanglinie.NewPGanglinieRow();

            RowInit(ref row);

            //
            // Simulationstyp
            //
            row.Simulationstyp = csv.ReadInt32();

            //
            // ID
            //
            row.ID = csv.ReadInt32();

            // Ganglinie oder Profil?

            string sPGT = csv.ReadString();

            // Type text matching neither name leaves the type at 0 from RowInit, the same value as
            // Profil.
            if (sPGT == PGanglinieTypKind.Profil.ToString()) row.Pganglinietyp = 0;
            if (sPGT == PGanglinieTypKind.Ganglinie.ToString()) row.Pganglinietyp = 1;

            //Die Bezeichnung 
            row.Bezeichnung = KosimSystem.GetBezeichnung(ref dsKosimProcess, row.ID);
            row.Beschreibung = KosimSystem.GetBeschreibung(ref dsKosimProcess, row.ID);

            // n-Zeilen

            int iCount = csv.ReadInt32();

            // A count of 0 or less adds no elements, but the header row is still added.
            for (int iElement = 1; iElement <= iCount; iElement++) ReadElement(ref dsKosimProcess, ref csv, row.ID, row.Simulationstyp);

            #region belegung PGanglinie - Tabelle

            // adding data row
            dsKosimProcess.PGanglinie.AddPGanglinieRow(row);

            #endregion
        }

        #endregion

        #region ReadElement
        /// <summary>
        /// Each element takes the header's ID and simulation type, so WriteBinElement can find it
        /// again.
        /// </summary>
        private static void ReadElement(ref KosimProcess dsKosimProcess, ref CSVReader csv, int id, int iSimtyp)
        {
            KosimProcess.PGanglinieElementRow row = dsKosimProcess.PGanglinieElement.NewPGanglinieElementRow();

            RowInitElement(ref row);

            row.Simulationstyp = iSimtyp;

            row.IDPGanglinie = id;

            row.KIndex = csv.ReadInt32();
            row.Wert = csv.ReadSingle();

            // adding data row

            dsKosimProcess.PGanglinieElement.AddPGanglinieElementRow(row);
        }

        #endregion

        #region Write
        public static void Write(ref CSVWriter csv, ref KosimProcess dsKosimProcess, ref ProcessManager manager, bool withHeader)
        {
        }
        #endregion

        #region WriteHeader
        private static void WriteHeader(ref CSVWriter csv)
        {
        }
        #endregion

        #endregion

        #region Bin-Datei

        #region ReadBin Einlesen von Ganglinienkopf in binar-Datei
        /// <summary>
        /// Unlike Read, type and simulation type come from the caller, not the stream. The stream
        /// must be positioned at the ID, followed by the element count and the pairs.
        /// </summary>
        public static void ReadBin(ref BinaryReader bin, ref KosimProcess dsKosimProcess, int pgt, Simulationstyp simtype)
        {
            KosimProcess.PGanglinieRow row = dsKosimProcess.PGanglinie.NewPGanglinieRow();

            RowInit(ref row);

            // Simulationstyp

            row.Simulationstyp = (int)simtype;

            // ID

            row.ID = bin.ReadInt32();

            row.Pganglinietyp = pgt;

            row.Bezeichnung = KosimSystem.GetBezeichnung(ref dsKosimProcess, row.ID);
            row.Beschreibung = KosimSystem.GetBeschreibung(ref dsKosimProcess, row.ID);

            // n-Zeilen

            int iCount = bin.ReadInt32();

            for (int iElement = 1; iElement <= iCount; iElement++)
                ReadBinElement(ref bin, ref dsKosimProcess, row.ID, row.Simulationstyp);

            

            //Adding data row
            dsKosimProcess.PGanglinie.AddPGanglinieRow(row);
        }
        #endregion
        #region ReadBinElement Einlesen von Ganglinienelementen in binar-Datei
        /// <summary>
        /// Reads one Int32 KIndex and one Single Wert, the same layout WriteBinElement writes.
        /// </summary>
        private static void ReadBinElement(ref BinaryReader bin, ref KosimProcess dsKosimProcess, int id, int iSimtyp)
        {
            KosimProcess.PGanglinieElementRow row = dsKosimProcess.PGanglinieElement.NewPGanglinieElementRow();

            RowInitElement(ref row);

            row.Simulationstyp = iSimtyp;

            row.IDPGanglinie = id;

            row.KIndex = bin.ReadInt32();
            row.Wert = bin.ReadSingle();

            // adding data row

            dsKosimProcess.PGanglinieElement.AddPGanglinieElementRow(row);
        }
        #endregion

        #region WriteBin.. Schreiben der Ganglinie in binar-Datei, erst Kopf dann Elemente
        /// <summary>
        /// Per-record layout: type code, record number, ID, element count, then KIndex/Wert pairs.
        /// Rows of other simulation types are skipped.
        /// </summary>
        public static void WriteBin(ref BINWriter bin, ref KosimProcess dsKosimProcess, Simulationstyp simtype)
        {
            // Not changed in the loop, so every record is written with number 0.
            int _iSatznummer = 0;

            foreach (KosimProcess.PGanglinieRow drProcess in dsKosimProcess.PGanglinie.Rows)
            {
                if (drProcess.Simulationstyp == (int)simtype)
                {
                    // write the new db data record to workspace!!
                    BINManager.StartDatensatz = (int)bin.BaseStream.Position;

                    // Type 0 writes 1041 and type 1 writes 1040; any other type writes no code, so
                    // that record begins directly with the record number.
                    switch (drProcess.Pganglinietyp)
                    {
                        case 0: bin.Write(1041); break;
                        case 1: bin.Write(1040); break;
                        default: break;
                    }

                    bin.Write(_iSatznummer);
                    bin.Write(drProcess.ID);

                    WriteBinElement(ref bin, ref dsKosimProcess, drProcess.ID, drProcess.Simulationstyp);

                    // Start and end positions sit in static BINManager fields that each record
                    // overwrites, so after the loop they describe the last record written.
                    BINManager.EndeDatensatz = (int)bin.BaseStream.Position;
                }
            }
        }
        #endregion

        #region WrietBinElement Schreiben von elmente-Datei in binar-Datei
        /// <summary>
        /// Selects elements by IDPGanglinie and Simulationstyp and sorts them by KIndex, so they
        /// are written in index order whatever the insertion order. The count goes first so a
        /// reader knows how many pairs follow.
        /// </summary>
        public static void WriteBinElement(ref BINWriter bin, ref KosimProcess dsKosimProcess, int IDPGanglinie, int iSimtyp)
        {
            //Filter
            string sWhere = "(IDPGanglinie = '" + IDPGanglinie.ToString() + "') AND " + "(Simulationstyp = '" + iSimtyp.ToString() + "')";
            // Sortierung
            string sSortFields = "IDPGanglinie, KIndex";
            // Filter, Sortierung, neue Tabelle 
            DataView dvWasserbilanz = new DataView(dsKosimProcess.PGanglinieElement, sWhere, sSortFields, DataViewRowState.CurrentRows);

            // Schreiben Zahl der Anzahl der Elemente in Datei

            bin.Write(dvWasserbilanz.Count);
            
                // Verteilung dier Elemente in Schleife
           foreach (DataRowView drvProcess in dvWasserbilanz)
           {
               // These unboxing casts need KIndex stored as Int32 and Wert as Single; any other
               // column type throws InvalidCastException.
               bin.Write((int)drvProcess["KIndex"]);
               bin.Write((float)drvProcess["Wert"]);
           }
        }
        #endregion

        #endregion
    }
}
