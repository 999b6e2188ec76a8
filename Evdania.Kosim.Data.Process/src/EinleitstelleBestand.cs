/*
 * Loads rows of the EinleitstelleBestand table, one record per call, from a CSV reader or a binary
 * reader, and writes them back as a text table or as binary records. Both readers take the IDs and
 * numbers from the input and fill Order and the name columns by KosimSystem lookups on those IDs.
 * Write selects rows by simulation type. WriteBin and GetDSCount share one filter on simulation
 * type and Rechenlauf.
 */
using System.Data;
using System.Text;
using Evdania.IO;

namespace Evdania.Kosim.Data.Process
{
    public class EinleitstelleBestand : KosimObjekt
    {
        #region public EinleitstelleBestand()

        public EinleitstelleBestand()
        { }

        #endregion
        #region private static void RowInit(ref KosimProcess.EinleitstelleBestandRow row)

        /// <summary>
        /// Gives every column a value, so rows built here never hold DBNull, which the unboxing
        /// casts in WriteBin would reject. Order starts at -1 and the other numbers at 0.
        /// </summary>
        private static void RowInit(ref KosimProcess.EinleitstelleBestandRow row)
        {
            row.Simulationstyp = 0;
            row.IDRechenlauf = 0;
            row.ID = 0;
            row.Order = -1;
            row.Bezeichnung = "";
            row.Beschreibung = "";
            row.IDZiel = 0;
            row.Ziel = "";
            row.IDGebiet = 0;
            row.Gebiet = "";
            row.SohlhoeheTiefpunkt = 0.0f;
            row.GKKRechts = 0.0f;
            row.GKKHoch = 0.0f;
            row.mNN = 0.0f;
        }

        #endregion

        #region RW Einleitstelle

        #region public static void Read(ref CSVReader csv, ref KosimProcess dsKosimProcess, ref ProcessManager manager)

        /// <summary>
        /// Consumes Simulationstyp, IDRechenlauf, ID, IDZiel and IDGebiet as Int32, then four
        /// Single values. The names and Order are looked up, not read. Write also emits a leading
        /// label and those looked-up names, so its text layout is wider than what Read consumes.
        /// </summary>
        public static void Read(ref CSVReader csv, ref KosimProcess dsKosimProcess, ref ProcessManager manager)
        {
            KosimProcess.EinleitstelleBestandRow row = dsKosimProcess.EinleitstelleBestand.NewEinleitstelleBestandRow();
            RowInit(ref row);

            row.Simulationstyp = csv.ReadInt32();
            row.IDRechenlauf = csv.ReadInt32();
            row.ID = csv.ReadInt32();
            row.Order = KosimSystem.GetOrder(row.ID);
            row.Bezeichnung = KosimSystem.GetBezeichnung(ref dsKosimProcess, row.ID);
            row.Beschreibung = KosimSystem.GetBeschreibung(ref dsKosimProcess, row.ID);
            row.IDZiel = csv.ReadInt32();
            row.Ziel = KosimSystem.GetBezeichnung(ref dsKosimProcess, row.IDZiel);
            row.IDGebiet = csv.ReadInt32();
            row.Gebiet = KosimSystem.GetBezeichnung(ref dsKosimProcess, row.IDGebiet);
            row.SohlhoeheTiefpunkt = csv.ReadSingle();
            row.GKKRechts = csv.ReadSingle();
            row.GKKHoch = csv.ReadSingle();
            row.mNN = csv.ReadSingle();
            dsKosimProcess.EinleitstelleBestand.AddEinleitstelleBestandRow(row);
        }

        #endregion

        #region public static void Write(ref KosimProcess dsKosimProcess, Simulationstyp simtype, ref ProcessWriter pw)
        
        public static void Write(ref KosimProcess dsKosimProcess, Simulationstyp simtype, ref ProcessWriter pw)
        {
            // Example: a simtype with value 2 gives (Simulationstyp = '2'). Sorting is by
            // IDRechenlauf only, so rows within one Rechenlauf get no order here.
            string filter = "("
                            + "Simulationstyp = '" + (int)simtype + "')";
            string sort = "IDRechenlauf";
            DataRow[] row = dsKosimProcess.EinleitstelleBestand.Select(filter, sort, System.Data.DataViewRowState.CurrentRows);

            // The header is printed just before the first matching row, so a simulation type
            // without rows writes nothing, not even the caption line.
            bool header = true;
            foreach (KosimProcess.EinleitstelleBestandRow r in row)
            {
                if (header)
                {
                    WriteHeader(ref pw);
                    header = false;
                }
                // Each data line starts with a type label that sits under the Typ caption from
                // WriteHeader.
                pw.Write(ProcessManager.rmStr.GetString("Einleitstelle_Bestand"));
                pw.Write(r.Simulationstyp);
                pw.Write(r.IDRechenlauf);
                pw.Write(r.ID);
                pw.Write(r.Bezeichnung);
                pw.Write(r.Beschreibung);
                pw.Write(r.IDZiel);
                pw.Write(r.Ziel);
                pw.Write(r.IDGebiet);
                pw.Write(r.Gebiet);
                pw.Write(r.SohlhoeheTiefpunkt);
                pw.Write(r.GKKRechts);
                pw.Write(r.GKKHoch);
                pw.Write(r.mNN);
                pw.NextLine();
            }
        }

        #endregion
        #region private static void WriteHeader(ref ProcessWriter pw)

        /// <summary>
        /// Captions must keep the same order and count as the fields Write prints per row, with the
        /// first heading the label column.
        /// </summary>
        private static void WriteHeader(ref ProcessWriter pw)
        {
            pw.Write(ProcessManager.rmStr.GetString("Einleitstelle_Typ"));
            pw.Write(ProcessManager.rmStr.GetString("Einleitstelle_Simulationstyp"));
            pw.Write(ProcessManager.rmStr.GetString("Einleitstelle_IDRechenlauf"));
            pw.Write(ProcessManager.rmStr.GetString("Einleitstelle_ID"));
            pw.Write(ProcessManager.rmStr.GetString("Einleitstelle_Bezeichnung"));
            pw.Write(ProcessManager.rmStr.GetString("Einleitstelle_Beschreibung"));
            pw.Write(ProcessManager.rmStr.GetString("Einleitstelle_IDZiel"));
            pw.Write(ProcessManager.rmStr.GetString("Einleitstelle_Ziel"));
            pw.Write(ProcessManager.rmStr.GetString("Einleitstelle_IDGebiet"));
            pw.Write(ProcessManager.rmStr.GetString("Einleitstelle_Gebiet"));
            pw.Write(ProcessManager.rmStr.GetString("Einleitstelle_SohlhoeheTiefpunkt"));
            pw.Write(ProcessManager.rmStr.GetString("Einleitstelle_GKKRechts"));
            pw.Write(ProcessManager.rmStr.GetString("Einleitstelle_GKKHoch"));
            pw.Write(ProcessManager.rmStr.GetString("Einleitstelle_mNN"));
            pw.NextLine();
        }

        #endregion

        #endregion
        #region IB Einleitstelle

        /// <summary>
        /// Simulationstyp and IDRechenlauf come from the arguments, not the stream. The stream
        /// supplies ID, IDZiel and IDGebiet as Int32, then four Single values, 28 bytes in all.
        /// These are the fields WriteBin writes after its two leading values, in the same order.
        /// </summary>
        public static void ReadBin(ref System.IO.BinaryReader bin, ref KosimProcess dsKosimProcess, int rechenlaufnr, Simulationstyp simtype)
        {
            KosimProcess.EinleitstelleBestandRow row = dsKosimProcess.EinleitstelleBestand.NewEinleitstelleBestandRow();
            RowInit(ref row);

            row.Simulationstyp = (int)simtype;
            row.IDRechenlauf = rechenlaufnr;
            row.ID = bin.ReadInt32();
            row.Order = KosimSystem.GetOrder(row.ID);
            row.Bezeichnung = KosimSystem.GetBezeichnung(ref dsKosimProcess, row.ID);
            row.Beschreibung = KosimSystem.GetBeschreibung(ref dsKosimProcess, row.ID);
            row.IDZiel = bin.ReadInt32();
            row.Ziel = KosimSystem.GetBezeichnung(ref dsKosimProcess, row.IDZiel);
            row.IDGebiet = bin.ReadInt32();
            row.Gebiet = KosimSystem.GetBezeichnung(ref dsKosimProcess, row.IDGebiet);
            row.SohlhoeheTiefpunkt = bin.ReadSingle();
            row.GKKRechts = bin.ReadSingle();
            row.GKKHoch = bin.ReadSingle();
            row.mNN = bin.ReadSingle();
            dsKosimProcess.EinleitstelleBestand.AddEinleitstelleBestandRow(row);
        }

        public static void WriteBin(ref Evdania.IO.BINWriter bin, ref KosimProcess dsKosimProcess, Simulationstyp simtype, int rl)
        {
            int idempty = 0;
            // Example: simtype 2 and rl 5 give (Simulationstyp = '2') AND (IDRechenlauf = '5').
            string filter = "(" + "Simulationstyp = '" + (int)simtype + "') AND (IDRechenlauf = '" + rl.ToString() + "')";
            string sort = "ID";
            DataView row = new DataView(dsKosimProcess.EinleitstelleBestand, filter, sort, System.Data.DataViewRowState.CurrentRows);
            foreach (DataRowView r in row)
            {
                // The static BINManager positions are overwritten for each row, so after the loop
                // they bracket the last record. The long stream position is narrowed to int.
                BINManager.StartDatensatz = (int)bin.BaseStream.Position;
                // Each record opens with the constant 3039 and a zero before its data fields.
                bin.Write(3039);
                bin.Write(idempty);
                // These unboxing casts need the columns to hold exactly Int32 and Single. DBNull
                // or another numeric type throws InvalidCastException.
                bin.Write((int)r["ID"]);
                bin.Write((int)r["IDZiel"]);
                bin.Write((int)r["IDGebiet"]);
                bin.Write((float)r["SohlhoeheTiefpunkt"]);
                bin.Write((float)r["GKKRechts"]);
                bin.Write((float)r["GKKHoch"]);
                bin.Write((float)r["mNN"]);
                BINManager.EndeDatensatz = (int)bin.BaseStream.Position;
            }
        }

        /// <summary>
        /// Uses the same filter as WriteBin, so it returns the number of records WriteBin would
        /// emit for this simulation type and Rechenlauf. No sort is given because only the count is
        /// used.
        /// </summary>
        public static int GetDSCount(ref KosimProcess dsKosimProcess, Simulationstyp sSimtype, int iRL)
        {
            string filter = "(" + "Simulationstyp = '" + (int)sSimtype + "') AND (IDRechenlauf = '" + iRL.ToString() + "')";
            DataView row = new DataView(dsKosimProcess.EinleitstelleBestand, filter, null, DataViewRowState.CurrentRows);
            return row.Count;
        }

        #endregion
    }
}
