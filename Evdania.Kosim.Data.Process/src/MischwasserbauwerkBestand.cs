/*
 * Converts MischwasserbauwerkBestand rows of the KosimProcess dataset, and their SG child rows
 * (one per Stoffgroesse), between three forms: a CSV record read field by field, a binary record
 * stream that ReadBin and WriteBin keep in step, and a localized text report written through
 * ProcessWriter. Each reader creates a detached row, fills defaults through RowInit or RowInitSG,
 * overwrites them in strict stream order, resolves IDs to names through KosimSystem and
 * Stoffgroessen, and then adds the row to its table. Main rows and SG rows are linked only by
 * Simulationstyp, IDRechenlauf and ID, and the writers use these three as DataTable filters to
 * find a structure's SG rows. In the binary form the SG triples follow directly after each main
 * record. The text form has one header line, with the SG label block repeated once per
 * Stoffgroesse, and then one line per structure.
 */
using System;
using System.Data;
using System.Text;
using System.IO;
using Evdania.IO;
using Evdania.Kosim.Data.Inventory;
using Evdania.Kosim.Data.Tools;

namespace Evdania.Kosim.Data.Process
{
    /// <summary>
    /// Class for reading, writing KOSIM mischwasserbauwerk data.
    /// </summary>
    public class MischwasserbauwerkBestand : KosimObjekt
    {        
        #region Initialize rows

        /// <summary>
        /// Initialize mischwasserbauwerk row.
        /// </summary>
        /// <param name="row">Reference to mischwasserbauwerk row.</param>
        private static void RowInit(ref KosimProcess.MischwasserbauwerkBestandRow row)
        {
            // Gives every column listed here a value before any field is read. A field the source
            // does not supply therefore stays zero, empty or false instead of DBNull, which the
            // typed row getters used later by Write and WriteBin would reject.
            row.Simulationstyp = 0;
            row.IDRechenlauf = 0;
            row.ID = 0;
            row.Order = 0;
            row.Bezeichnung = "";
            row.Beschreibung = "";
            row.IDZiel = 0;
            row.Ziel = "";
            row.IDBeckenueberlauf = 0;
            row.Beckenueberlauf = "";
            row.IDKlaerueberlauf = 0;
            row.Klaerueberlauf = "";
            row.TypMischwasserbauwerk = 0;
            row.TypMischwasserbauwerkAsString = "";
            row.Laenge = 0.0f;
            row.Breite = 0.0f;
            row.Tiefe = 0.0f;
            // Profiltyp is the only numeric column here whose default is not zero. A row keeps 3
            // until Read or ReadBin overwrites it with the stored value.
            row.Profiltyp = 3;
            row.ProfiltypAsString = "";
            row.Stauraumlaenge = 0.0f;
            row.Gefaelle = 0.0f;
            row.Profilhoehe = 0;
            row.Profilbreite = 0;
            row.Trennschaerfe = 0.0f;
            row.Abefkum = 0.0f;
            row.Abef = 0.0f;
            row.Ateilbefkum = 0.0f;
            row.Ateilbef = 0.0f;
            row.Aunbefkum = 0.0f;
            row.Aunbef = 0.0f;
            row.Anatkum = 0.0f;
            row.Anat = 0.0f;
            row.Ageskum = 0.0f;
            row.Ages = 0.0f;
            row.NGm = 0.0f;
            row.Tf = 0.0f;
            row.Einstauhoehe = 0.0f;
            row.Vstat = 0.0f;
            row.VstatProHektar = 0.0f;
            row.Vbecken = 0.0f;
            row.VbeckenProHektar = 0.0f;
            row.Vvorh = 0.0f;
            row.Vmin = 0.0f;
            row.mmin = 0.0f;
            row.BauwerkVorentlastet = false;
            row.Qkrit = 0.0f;
            row.qa = 0.0f;
            row.Zuschlag = 0.0f;
            row.Qdrmax = 0.0f;
            row.Te = 0.0f;
            row.Qr = 0.0f;
            row.QKuemax = 0.0f;
            row.QBuemax = 0.0f;
            row.Vs = 0.0f;
            row.Vskum = 0.0f;
            row.Qs24 = 0.0f;
            row.Qf24 = 0.0f;
            row.Qf24prz = 0.0f;
            row.Qt24 = 0.0f;
            row.Qsx = 0.0f;
            row.Qtx = 0.0f;
            row.X = 0.0f;
            row.nM177 = 0.0f;
            row.nA198 = 0.0f;
            row.QrT24 = 0.0f;
            row.AuA128 = 0.0f;
            row.Sedimentationswirkungsgrad = 0.0f;
            row.VolKlBenDef = false;
            row.DroKlBenDef = false;
            row.BUebKlBenDef = false;
            row.KUebKlBenDef = false;
            row.GKKRechts = 0.0f;
            row.GKKHoch = 0.0f;
            row.mNN = 0.0f;
            row.Volumen = 0.0f;
            row.TypZusatzanforderungen = 0;
            row.Qdrmin = 0.0f;
            row.LaengeSchwelleBeckenueberlauf = 0.0f;
            row.UeberfallbeiwertBeckenueberlauf = 0.0f;
            row.LaengeSchwelleKlaerueberlauf = 0.0f;
            row.UeberfallbeiwertKlaerueberlauf = 0.0f;
            row.TypMaxAbflussKlaerueberlauf = 0;
            row.MaxAbflussKlaerueberlauf = 0.0f;
            // Zusatzdaten für A102 Berechnung
            // ===============================
            row.Aba = 0.0f;
            // The A102 group is only zeroed here. Read fills none of these fields, and ReadBin
            // fills only QKritA102 among them, so the others keep these zeros on both paths.
            row.Abakum = 0.0f;
            row.qaA102 = 0.0f;
            row.VskumA102 = 0.0f;
            row.VsA102 = 0.0f;
            row.Abna = 0.0f;
            row.QKritA102 = 0.0f;
            row.QrA102 = 0.0f;
        }

        /// <summary>
        /// Initialize sg row.
        /// </summary>
        /// <param name="row">Reference to sg row.</param>
        private static void RowInitSG(ref KosimProcess.MischwasserbauwerkBestandSGRow row)
        {
            // Same role as RowInit for SG rows. Bra is not filled by ReadSG or ReadBinSG, so it
            // always keeps 0 here.
            row.Simulationstyp = 0;
            row.IDRechenlauf = 0;
            row.ID = 0;
            row.IDStoffgroesse = 0;
            row.Stoffgroesse = "";
            row.Ct = 0.0f;
            row.Cr = 0.0f;
            row.Absetzwirkung = 0.0f;
            row.Bra = 0.0f;
        }

        #endregion

        #region Read

        /// <summary>
        /// Read mischwasserbauwerk.
        /// </summary>
        /// <param name="csv">Reference to CSVReader.</param>
        /// <param name="dsKosimProcess">Reference to KosimProcess dataset.</param>
        /// <param name="manager">Reference to ProcessManager.</param>
        public static void Read(ref CSVReader csv, ref KosimProcess dsKosimProcess, ref ProcessManager manager)
        {
            KosimProcess.MischwasserbauwerkBestandRow row;
            // The row is created detached and added only after every field has been read. A read
            // that fails midway therefore leaves the table unchanged.
            row = dsKosimProcess.MischwasserbauwerkBestand.NewMischwasserbauwerkBestandRow();
            // Defaults must be set before the reads, because the CSV record does not cover every
            // column (for example the A102 group), and those columns must hold a value when the
            // row is added.
            RowInit(ref row);

            // Fields are consumed in exactly this order, so this sequence defines the CSV record
            // layout. Inserting, removing or reordering a read shifts every later field onto the
            // wrong column.
            row.Simulationstyp = csv.ReadInt32(); //Simultationstyp
            row.IDRechenlauf = csv.ReadInt32();
            row.ID = csv.ReadInt32();
            // Order, Bezeichnung and Beschreibung are not in the record. They are looked up from
            // the ID just read, so the ID read must come first.
            row.Order = KosimSystem.GetOrder(row.ID);
            row.Bezeichnung = KosimSystem.GetBezeichnung(ref dsKosimProcess, row.ID);
            row.Beschreibung = KosimSystem.GetBeschreibung(ref dsKosimProcess, row.ID);
            // Each target ID is followed at once by a name lookup. Ziel, Beckenueberlauf and
            // Klaerueberlauf therefore hold the Bezeichnung of the referenced object as the
            // dataset knows it at read time.
            row.IDZiel = csv.ReadInt32();
            row.Ziel = KosimSystem.GetBezeichnung(ref dsKosimProcess, row.IDZiel);
            row.IDBeckenueberlauf = csv.ReadInt32();
            row.Beckenueberlauf = KosimSystem.GetBezeichnung(ref dsKosimProcess, row.IDBeckenueberlauf);
            row.IDKlaerueberlauf = csv.ReadInt32();
            row.Klaerueberlauf = KosimSystem.GetBezeichnung(ref dsKosimProcess, row.IDKlaerueberlauf);
            row.TypMischwasserbauwerk = csv.ReadInt32();
            // The numeric type becomes its Objekttyp member name, which serves as a key into the
            // manager's resource strings. The value must be a defined Objekttyp member; otherwise
            // Enum.GetName returns null and the resource lookup throws.
            row.TypMischwasserbauwerkAsString = manager.rm.GetString(Enum.GetName(typeof(Objekttyp), row.TypMischwasserbauwerk));
            row.Laenge = csv.ReadSingle();
            row.Breite = csv.ReadSingle();
            row.Tiefe = csv.ReadSingle();
            row.Profiltyp = csv.ReadInt32();
            // Same name-as-key pattern with ProfiltypKind, but through the static
            // ProcessManager.rmStr resources rather than the manager instance's rm.
            row.ProfiltypAsString = ProcessManager.rmStr.GetString(Enum.GetName(typeof(ProfiltypKind), row.Profiltyp));
            row.Stauraumlaenge = csv.ReadSingle();
            row.Gefaelle = csv.ReadSingle();
            row.Profilhoehe = csv.ReadInt32();
            row.Profilbreite = csv.ReadInt32();
            row.Trennschaerfe = csv.ReadSingle();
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
            row.NGm = csv.ReadSingle();
            row.Tf = csv.ReadSingle();
            row.Einstauhoehe = csv.ReadSingle();
            row.Vstat = csv.ReadSingle();
            // The per-area value is derived, not read: Vstat divided by Abefkum. For example,
            // Vstat 300 and Abefkum 12 give 25. When Abefkum is zero the division is skipped and
            // VstatProHektar keeps the 0 from RowInit.
            if (row.Abefkum != 0.0)
            {
                row.VstatProHektar = row.Vstat / row.Abefkum;
            }
            row.Vbecken = csv.ReadSingle();
            // Same zero-area guard for the basin volume; for example, Vbecken 480 over Abefkum 12
            // gives 40. Abefkum is read earlier in the record, so both divisions use the final
            // area value.
            if (row.Abefkum != 0.0)
            {
                row.VbeckenProHektar = row.Vbecken / row.Abefkum;
            }
            row.Vvorh = csv.ReadSingle();
            row.Vmin = csv.ReadSingle();
            row.mmin = csv.ReadSingle();
            row.BauwerkVorentlastet = csv.ReadBoolean();
            row.Qkrit = csv.ReadSingle();
            row.qa = csv.ReadSingle();
            row.Zuschlag = csv.ReadSingle();
            row.Qdrmax = csv.ReadSingle();
            row.Te = csv.ReadSingle();
            row.Qr = csv.ReadSingle();
            row.QKuemax = csv.ReadSingle();
            row.QBuemax = csv.ReadSingle();
            row.Vs = csv.ReadSingle();
            row.Vskum = csv.ReadSingle();
            row.Qs24 = csv.ReadSingle();
            row.Qf24 = csv.ReadSingle();
            row.Qf24prz = csv.ReadSingle();
            row.Qt24 = csv.ReadSingle();
            row.Qsx = csv.ReadSingle();
            row.Qtx = csv.ReadSingle();
            row.X = csv.ReadSingle();
            row.nM177 = csv.ReadSingle();
            row.nA198 = csv.ReadSingle();
            row.QrT24 = csv.ReadSingle();
            row.AuA128 = csv.ReadSingle();
            row.Sedimentationswirkungsgrad = csv.ReadSingle();
            row.VolKlBenDef = csv.ReadBoolean();
            row.DroKlBenDef = csv.ReadBoolean();
            row.BUebKlBenDef = csv.ReadBoolean();
            row.KUebKlBenDef = csv.ReadBoolean();
            row.GKKRechts = csv.ReadSingle();
            row.GKKHoch = csv.ReadSingle();
            row.mNN = csv.ReadSingle();
            row.Volumen = csv.ReadSingle();
            row.TypZusatzanforderungen = csv.ReadInt32();
            row.Qdrmin = csv.ReadSingle();
            // The description is derived only after Qdrmin has been consumed, so the read order of
            // the record is kept. The lookup uses TypZusatzanforderungen exactly as it was read.
            row.TypZusatzanforderungenAsString =
                EnumTools.GetDescription<TypZusatzanforderungenKind>(row.TypZusatzanforderungen, ProcessManager.rmStr);
            row.LaengeSchwelleBeckenueberlauf = csv.ReadSingle();
            row.UeberfallbeiwertBeckenueberlauf = csv.ReadSingle();
            row.LaengeSchwelleKlaerueberlauf = csv.ReadSingle();
            row.UeberfallbeiwertKlaerueberlauf = csv.ReadSingle();
            row.TypMaxAbflussKlaerueberlauf = csv.ReadInt32();
            row.MaxAbflussKlaerueberlauf = csv.ReadSingle();

            // The row carries no SG data. ReadSG adds that separately, as rows sharing this row's
            // Simulationstyp, IDRechenlauf and ID.
            dsKosimProcess.MischwasserbauwerkBestand.AddMischwasserbauwerkBestandRow(row);
        }

        /// <summary>
        /// Read sg.
        /// </summary>
        /// <param name="csv">Reference to CSVReader.</param>
        /// <param name="dsKosimProcess">Reference to KosimProcess dataset.</param>
        /// <param name="manager">Reference to ProcessManager.</param>
        public static void ReadSG(ref CSVReader csv, ref KosimProcess dsKosimProcess, ref ProcessManager manager)
        {
            int iSG;

            // An SG record carries its own key (simulation type, run number, structure ID) and a
            // count, followed by that many Ct, Cr and Absetzwirkung triples. The key is copied
            // into each row without being matched against MischwasserbauwerkBestand rows.
            int iSimtyp = csv.ReadInt32();
            int iRechenlaufNr = csv.ReadInt32();
            int iID = csv.ReadInt32();
            int anzahSG = csv.ReadInt32();

            // The 1-based loop index is the position of the Stoffgroesse for this simulation type,
            // so the i-th triple belongs to the i-th Stoffgroesse. For example, a count of 3 reads
            // nine singles and adds three rows with positions 1, 2 and 3; a count of zero or less
            // adds no rows.
            for (iSG = 1; iSG <= anzahSG; iSG++)
            {
                KosimProcess.MischwasserbauwerkBestandSGRow row;
                row = dsKosimProcess.MischwasserbauwerkBestandSG.NewMischwasserbauwerkBestandSGRow();
                RowInitSG(ref row);

                row.Simulationstyp = iSimtyp;
                row.IDRechenlauf = iRechenlaufNr;
                row.ID = iID;
                // IDStoffgroesse is derived from the position and the simulation type, not read
                // from the file. The name is then looked up from that derived ID.
                row.IDStoffgroesse = Stoffgroessen.GetID(ref dsKosimProcess, iSG, (Simulationstyp)iSimtyp);
                row.Stoffgroesse = Stoffgroessen.GetBezeichnung(ref dsKosimProcess, row.IDStoffgroesse, (Simulationstyp)row.Simulationstyp);
                row.Ct = csv.ReadSingle();
                row.Cr = csv.ReadSingle();
                row.Absetzwirkung = csv.ReadSingle();

                // Each SG row is added as soon as its triple is read. A failure on a later triple
                // keeps the rows already added for this structure.
                dsKosimProcess.MischwasserbauwerkBestandSG.AddMischwasserbauwerkBestandSGRow(row);
            }
        }

        #endregion

        #region Write

        /// <summary>
        /// Write mischwasserbauwerk.
        /// </summary>
        /// <param name="dsKosimProcess">Reference to dsKosimProcess.</param>
        /// <param name="simtype">Simulationtyp.</param>
        /// <param name="pw">Reference to ProcessWriter.</param>
        public static void Write(ref KosimProcess dsKosimProcess, Simulationstyp simtype, ref ProcessWriter pw)
        {
            // Builds a Select filter on the simulation type only; for example, type value 2 gives
            // (Simulationstyp = '2'). Rows of every calculation run are written, ordered by
            // IDRechenlauf.
            string filter = "(" + "Simulationstyp" + " = '" + ((int)simtype).ToString() + "')";
            string sort = "IDRechenlauf";
            DataRow[] row = dsKosimProcess.MischwasserbauwerkBestand.Select(filter, sort);
            // The header is written before the first matching row. An empty selection therefore
            // writes nothing at all, not even the header line.
            bool bFirst = true;
            foreach (KosimProcess.MischwasserbauwerkBestandRow analyzerow in  row)
            {
                if (bFirst)
                {
                    // The SG label block is repeated once per Stoffgroesse of this simulation
                    // type. The header width thus assumes that WriteSG adds that many SG groups to
                    // each data line.
                    int iSGAnzahl = Stoffgroessen.GetAnzahl(ref dsKosimProcess, simtype);
                    WriteHeader(ref pw, iSGAnzahl);
                    bFirst = false;
                }

                // Each data line opens with the MWB_Bestand resource string, in the column
                // labelled MWB_Typ, followed by the fields in the same order as the labels in
                // WriteHeader. Any change to one list needs the same change in the other, or
                // columns and labels drift apart.
                pw.Write(ProcessManager.rmStr.GetString("MWB_Bestand"));
                pw.Write(analyzerow.Simulationstyp);
                pw.Write(analyzerow.IDRechenlauf);
                pw.Write(analyzerow.ID);
                pw.Write(analyzerow.Bezeichnung);
                pw.Write(analyzerow.Beschreibung);
                pw.Write(analyzerow.IDZiel);
                pw.Write(analyzerow.Ziel);
                pw.Write(analyzerow.IDBeckenueberlauf);
                pw.Write(analyzerow.Beckenueberlauf);
                pw.Write(analyzerow.IDKlaerueberlauf);
                pw.Write(analyzerow.Klaerueberlauf);
                pw.Write(analyzerow.TypMischwasserbauwerk);
                pw.Write(analyzerow.TypMischwasserbauwerkAsString);
                pw.Write(analyzerow.Laenge);
                pw.Write(analyzerow.Breite);
                pw.Write(analyzerow.Tiefe);
                pw.Write(analyzerow.Profiltyp);
                pw.Write(analyzerow.ProfiltypAsString);
                pw.Write(analyzerow.Stauraumlaenge);
                pw.Write(analyzerow.Gefaelle);
                pw.Write(analyzerow.Profilhoehe);
                pw.Write(analyzerow.Profilbreite);
                pw.Write(analyzerow.Trennschaerfe);
                pw.Write(analyzerow.Abefkum);
                pw.Write(analyzerow.Abef);
                pw.Write(analyzerow.Ateilbefkum);
                pw.Write(analyzerow.Ateilbef);
                pw.Write(analyzerow.Aunbefkum);
                pw.Write(analyzerow.Aunbef);
                pw.Write(analyzerow.Anatkum);
                pw.Write(analyzerow.Anat);
                pw.Write(analyzerow.Ageskum);
                pw.Write(analyzerow.Ages);
                pw.Write(analyzerow.NGm);
                pw.Write(analyzerow.Tf);
                pw.Write(analyzerow.Einstauhoehe);
                pw.Write(analyzerow.Vstat);
                pw.Write(analyzerow.VstatProHektar);
                pw.Write(analyzerow.Vbecken);
                pw.Write(analyzerow.VbeckenProHektar);
                pw.Write(analyzerow.Vvorh);
                pw.Write(analyzerow.Vmin);
                pw.Write(analyzerow.mmin);
                pw.Write(analyzerow.BauwerkVorentlastet);
                pw.Write(analyzerow.Qkrit);
                pw.Write(analyzerow.qa);
                pw.Write(analyzerow.Zuschlag);
                pw.Write(analyzerow.Qdrmax);
                pw.Write(analyzerow.Te);
                pw.Write(analyzerow.Qr);
                pw.Write(analyzerow.QKuemax);
                pw.Write(analyzerow.QBuemax);
                pw.Write(analyzerow.Vs);
                pw.Write(analyzerow.Vskum);
                pw.Write(analyzerow.Qs24);
                pw.Write(analyzerow.Qf24);
                pw.Write(analyzerow.Qf24prz);
                pw.Write(analyzerow.Qt24);
                pw.Write(analyzerow.Qsx);
                pw.Write(analyzerow.Qtx);
                pw.Write(analyzerow.X);
                pw.Write(analyzerow.nM177);
                pw.Write(analyzerow.nA198);
                pw.Write(analyzerow.QrT24);
                pw.Write(analyzerow.AuA128);
                pw.Write(analyzerow.Sedimentationswirkungsgrad);
                pw.Write(analyzerow.VolKlBenDef);
                pw.Write(analyzerow.DroKlBenDef);
                pw.Write(analyzerow.BUebKlBenDef);
                pw.Write(analyzerow.KUebKlBenDef);
                pw.Write(analyzerow.GKKRechts);
                pw.Write(analyzerow.GKKHoch);
                pw.Write(analyzerow.mNN);
                pw.Write(analyzerow.Volumen);
                pw.Write(analyzerow.TypZusatzanforderungen);
                pw.Write(analyzerow.Qdrmin);
                pw.Write(analyzerow.LaengeSchwelleBeckenueberlauf);
                pw.Write(analyzerow.UeberfallbeiwertBeckenueberlauf);
                pw.Write(analyzerow.LaengeSchwelleKlaerueberlauf);
                pw.Write(analyzerow.UeberfallbeiwertKlaerueberlauf);
                pw.Write(analyzerow.TypMaxAbflussKlaerueberlauf);
                pw.Write(analyzerow.MaxAbflussKlaerueberlauf);

                // Write spezifische SG Data
                // ==========================
                WriteSG(ref dsKosimProcess, simtype, ref pw, analyzerow.ID, analyzerow.IDRechenlauf);

                // WriteSG has already appended this structure's SG groups to the same line, and
                // NextLine ends it here. The number of groups depends on the matching SG rows, not
                // on the count used for the header.
                pw.NextLine();
            }
        }

        /// <summary>
        /// Write header.
        /// </summary>
        /// <param name="pw">Reference to ProcessWriter.</param>
        /// <param name="sgAnzahl">Anzahl Stoffgroessen</param>
        private static void WriteHeader(ref ProcessWriter pw, int sgAnzahl)
        {
            // Writes one localized label per column, in the same order as the fields in Write. The
            // first label names the column that holds MWB_Bestand in each data line.
            pw.Write(ProcessManager.rmStr.GetString("MWB_Typ"));
            pw.Write(ProcessManager.rmStr.GetString("MWB_Simulationstyp"));
            pw.Write(ProcessManager.rmStr.GetString("MWB_IDRechenlauf"));
            pw.Write(ProcessManager.rmStr.GetString("MWB_ID"));
            pw.Write(ProcessManager.rmStr.GetString("MWB_Bezeichnung"));
            pw.Write(ProcessManager.rmStr.GetString("MWB_Beschreibung"));
            pw.Write(ProcessManager.rmStr.GetString("MWB_IDZiel"));
            pw.Write(ProcessManager.rmStr.GetString("MWB_Ziel"));
            pw.Write(ProcessManager.rmStr.GetString("MWB_IDBeckenueberlauf"));
            pw.Write(ProcessManager.rmStr.GetString("MWB_Beckenueberlauf"));
            pw.Write(ProcessManager.rmStr.GetString("MWB_IDKlaerueberlauf"));
            pw.Write(ProcessManager.rmStr.GetString("MWB_Klaerueberlauf"));
            pw.Write(ProcessManager.rmStr.GetString("MWB_TypMischwasserbauwerk"));
            pw.Write(ProcessManager.rmStr.GetString("MWB_TypMischwasserbauwerkAsString"));
            pw.Write(ProcessManager.rmStr.GetString("MWB_Laenge"));
            pw.Write(ProcessManager.rmStr.GetString("MWB_Breite"));
            pw.Write(ProcessManager.rmStr.GetString("MWB_Tiefe"));
            pw.Write(ProcessManager.rmStr.GetString("MWB_Profiltyp"));
            pw.Write(ProcessManager.rmStr.GetString("MWB_ProfiltypAsString"));
            pw.Write(ProcessManager.rmStr.GetString("MWB_Stauraumlaenge"));
            pw.Write(ProcessManager.rmStr.GetString("MWB_Gefaelle"));
            pw.Write(ProcessManager.rmStr.GetString("MWB_Profilhoehe"));
            pw.Write(ProcessManager.rmStr.GetString("MWB_Profilbreite"));
            pw.Write(ProcessManager.rmStr.GetString("MWB_Trennschaerfe"));
            pw.Write(ProcessManager.rmStr.GetString("MWB_Abefkum"));
            pw.Write(ProcessManager.rmStr.GetString("MWB_Abef"));
            pw.Write(ProcessManager.rmStr.GetString("MWB_Ateilbefkum"));
            pw.Write(ProcessManager.rmStr.GetString("MWB_Ateilbef"));
            pw.Write(ProcessManager.rmStr.GetString("MWB_Aunbefkum"));
            pw.Write(ProcessManager.rmStr.GetString("MWB_Aunbef"));
            pw.Write(ProcessManager.rmStr.GetString("MWB_Anatkum"));
            pw.Write(ProcessManager.rmStr.GetString("MWB_Anat"));
            pw.Write(ProcessManager.rmStr.GetString("MWB_Ageskum"));
            pw.Write(ProcessManager.rmStr.GetString("MWB_Ages"));
            pw.Write(ProcessManager.rmStr.GetString("MWB_NGm"));
            pw.Write(ProcessManager.rmStr.GetString("MWB_Tf"));
            pw.Write(ProcessManager.rmStr.GetString("MWB_Einstauhoehe"));
            pw.Write(ProcessManager.rmStr.GetString("MWB_Vstat"));
            pw.Write(ProcessManager.rmStr.GetString("MWB_VstatProHektar"));
            pw.Write(ProcessManager.rmStr.GetString("MWB_Vbecken"));
            pw.Write(ProcessManager.rmStr.GetString("MWB_VbeckenProHektar"));
            pw.Write(ProcessManager.rmStr.GetString("MWB_Vvorh"));
            pw.Write(ProcessManager.rmStr.GetString("MWB_Vmin"));
            pw.Write(ProcessManager.rmStr.GetString("MWB_mmin"));
            pw.Write(ProcessManager.rmStr.GetString("MWB_BauwerkVorentlastet"));
            pw.Write(ProcessManager.rmStr.GetString("MWB_Qkrit"));
            pw.Write(ProcessManager.rmStr.GetString("MWB_qa"));
            pw.Write(ProcessManager.rmStr.GetString("MWB_Zuschlag"));
            pw.Write(ProcessManager.rmStr.GetString("MWB_Qdrmax"));
            pw.Write(ProcessManager.rmStr.GetString("MWB_Te"));
            pw.Write(ProcessManager.rmStr.GetString("MWB_Qr"));
            pw.Write(ProcessManager.rmStr.GetString("MWB_QKuemax"));
            pw.Write(ProcessManager.rmStr.GetString("MWB_QBuemax"));
            pw.Write(ProcessManager.rmStr.GetString("MWB_Vs"));
            pw.Write(ProcessManager.rmStr.GetString("MWB_Vskum"));
            pw.Write(ProcessManager.rmStr.GetString("MWB_Qs24"));
            pw.Write(ProcessManager.rmStr.GetString("MWB_Qf24"));
            pw.Write(ProcessManager.rmStr.GetString("MWB_Qf24prz"));
            pw.Write(ProcessManager.rmStr.GetString("MWB_Qt24"));
            pw.Write(ProcessManager.rmStr.GetString("MWB_Qsx"));
            pw.Write(ProcessManager.rmStr.GetString("MWB_Qtx"));
            pw.Write(ProcessManager.rmStr.GetString("MWB_X"));
            pw.Write(ProcessManager.rmStr.GetString("MWB_nM177"));
            pw.Write(ProcessManager.rmStr.GetString("MWB_nA198"));
            pw.Write(ProcessManager.rmStr.GetString("MWB_QrT24"));
            pw.Write(ProcessManager.rmStr.GetString("MWB_AuA128"));
            pw.Write(ProcessManager.rmStr.GetString("MWB_Sedimentationswirkungsgrad"));
            pw.Write(ProcessManager.rmStr.GetString("MWB_VolKlBenDef"));
            pw.Write(ProcessManager.rmStr.GetString("MWB_DroKlBenDef"));
            pw.Write(ProcessManager.rmStr.GetString("MWB_BUebKlBenDef"));
            pw.Write(ProcessManager.rmStr.GetString("MWB_KUebKlBenDef"));
            pw.Write(ProcessManager.rmStr.GetString("MWB_GKKRechts"));
            pw.Write(ProcessManager.rmStr.GetString("MWB_GKKHoch"));
            pw.Write(ProcessManager.rmStr.GetString("MWB_mNN"));
            pw.Write(ProcessManager.rmStr.GetString("MWB_Volumen"));
            pw.Write(ProcessManager.rmStr.GetString("MWB_TypZusatzanforderungen"));
            pw.Write(ProcessManager.rmStr.GetString("MWB_QDrMin"));
            pw.Write(ProcessManager.rmStr.GetString("MWB_LaengeSchwelleBeckenueberlauf"));
            pw.Write(ProcessManager.rmStr.GetString("MWB_UeberfallbeiwertBeckenueberlauf"));
            pw.Write(ProcessManager.rmStr.GetString("MWB_LaengeSchwelleKlaerueberlauf"));
            pw.Write(ProcessManager.rmStr.GetString("MWB_UeberfallbeiwertKlaerueberlauf"));
            pw.Write(ProcessManager.rmStr.GetString("MWB_TypMaxAbflussKlaerueberlauf"));
            pw.Write(ProcessManager.rmStr.GetString("MWB_MaxAbflussKlaerueberlauf"));

            // Appends sgAnzahl copies of the six SG labels and then ends the header line. For
            // example, 3 Stoffgroessen add 18 label cells after the main labels.
            for (int i = 0; i < sgAnzahl; i++)
                WriteHeaderSG(ref pw);

            pw.NextLine();
        }

        /// <summary>
        /// Write sg.
        /// </summary>
        /// <param name="dsKosimProcess">Reference to dsKosimProcess.</param>
        /// <param name="simtype">Simulationtyp.</param>
        /// <param name="pw">Reference to ProcessWriter.</param>
        /// <param name="id">ID.</param>
        /// <param name="rl">Rechenlauf.</param>
        public static void WriteSG(ref KosimProcess dsKosimProcess, Simulationstyp simtype, ref ProcessWriter pw, int id, int rl)
        {
            // Selects the SG rows of one structure in one run and simulation type. For example, rl
            // 4, id 17 and type value 1 give (IDRechenlauf = '4') AND (ID = '17') AND
            // (Simulationstyp = '1').
            string filter = "(" + "IDRechenlauf" + " = '" + rl.ToString() + "')";
            filter += " AND (" + "ID" + " = '" + id.ToString() + "')";
            filter += " AND (" + "Simulationstyp" + " = '" + ((int)simtype).ToString() + "')";
            // Every selected row has the same ID, so this sort does not fix the order of the
            // Stoffgroesse groups among themselves.
            string sort = "ID ASC";
            DataRow[] row = dsKosimProcess.MischwasserbauwerkBestandSG.Select(filter, sort);
            // Writes six cells per SG row and no line break, so the caller decides where the line
            // ends.
            foreach (KosimProcess.MischwasserbauwerkBestandSGRow analyzerow in row)
            {
                pw.Write(analyzerow.ID);
                pw.Write(analyzerow.IDStoffgroesse);
                pw.Write(analyzerow.Stoffgroesse);
                pw.Write(analyzerow.Ct);
                pw.Write(analyzerow.Cr);
                pw.Write(analyzerow.Absetzwirkung);
            }
        }

        /// <summary>
        /// Write header SG.
        /// </summary>
        /// <param name="pw">Reference to ProcessWriter.</param>
        private static void WriteHeaderSG(ref ProcessWriter pw)
        {
            // These labels match, in count and order, the six cells WriteSG writes per SG row.
            pw.Write(ProcessManager.rmStr.GetString("MWB_ID"));
            pw.Write(ProcessManager.rmStr.GetString("MWB_IDStoffgroesse"));
            pw.Write(ProcessManager.rmStr.GetString("MWB_Stoffgroesse"));
            pw.Write(ProcessManager.rmStr.GetString("MWB_Ct"));
            pw.Write(ProcessManager.rmStr.GetString("MWB_Cr"));
            pw.Write(ProcessManager.rmStr.GetString("MWB_Absetzwirkung"));
        }

        #endregion

        #region Write csv

        /// <summary>
        /// Write CSV.
        /// </summary>
        public static void Write(ref CSVWriter csv, ref KosimProcess dsKosimProcess, ref ProcessManager manager, bool withHeader)
        {
        }
 
        /// <summary>
        /// Write header (CSV).
        /// </summary>
        private static void WriteHeader(ref CSVWriter csv)
        {
        }

        /// <summary>
        /// Write SG (CSV).
        /// </summary>
        public static void WriteSG(ref CSVWriter csv, ref KosimProcess dsKosimProcess, ref ProcessManager manager, bool withHeader)
        {
        }
        
        /// <summary>
        /// Write header SG (CSV).
        /// </summary>
        private static void WriteHeaderSG(ref CSVWriter csv)
        {
        }
        
        #endregion

        #region Read Bin

        /// <summary>
        /// Read mischwasserbauwerk (Bin).
        /// </summary>
        /// <param name="bin">Reference to BinaryReader.</param>
        /// <param name="manager">Reference to ProcessManager.</param>
        /// <param name="anzahlSG">Anzahl SG.</param>
        /// <param name="rechenlaufnr">Rechenlauf Nr.</param>
        /// <param name="simtype">Simulationtyp.</param>
        public static void ReadBin(ref BinaryReader bin, ref ProcessManager manager, int anzahlSG, int rechenlaufnr, Simulationstyp simtype)
        {
            KosimProcess.MischwasserbauwerkBestandRow row;
            // Works directly on manager.dsKosimProcess. The row stays detached until all main
            // fields have been read.
            row = manager.dsKosimProcess.MischwasserbauwerkBestand.NewMischwasserbauwerkBestandRow();
            RowInit(ref row);

            // Simulation type and run number come from the caller, not from the stream. The stream
            // must be positioned at the structure ID, because the two integers WriteBin writes
            // before the ID are not read here.
            row.Simulationstyp = (int)simtype;
            row.IDRechenlauf = rechenlaufnr;
            // From here on, the reads must mirror WriteBin field for field, with the same types
            // (Int32, Single, Boolean). The stream carries no field names, so one mismatch shifts
            // every later value.
            row.ID = bin.ReadInt32();
            row.Order = KosimSystem.GetOrder(row.ID);
            row.Bezeichnung = KosimSystem.GetBezeichnung(ref manager.dsKosimProcess, row.ID);
            row.Beschreibung = KosimSystem.GetBeschreibung(ref manager.dsKosimProcess, row.ID);
            row.IDZiel = bin.ReadInt32();
            row.Ziel = KosimSystem.GetBezeichnung(ref manager.dsKosimProcess, row.IDZiel);
            row.IDBeckenueberlauf = bin.ReadInt32();
            row.Beckenueberlauf = KosimSystem.GetBezeichnung(ref manager.dsKosimProcess, row.IDBeckenueberlauf);
            row.IDKlaerueberlauf = bin.ReadInt32();
            row.Klaerueberlauf = KosimSystem.GetBezeichnung(ref manager.dsKosimProcess, row.IDKlaerueberlauf);
            row.TypMischwasserbauwerk = bin.ReadInt32();
            row.TypMischwasserbauwerkAsString = manager.rm.GetString(Enum.GetName(typeof(Objekttyp), row.TypMischwasserbauwerk));
            row.Laenge = bin.ReadSingle();
            row.Breite = bin.ReadSingle();
            row.Tiefe = bin.ReadSingle();
            row.Profiltyp = bin.ReadInt32();
            row.ProfiltypAsString = ProcessManager.rmStr.GetString(Enum.GetName(typeof(ProfiltypKind), row.Profiltyp));
            row.Stauraumlaenge = bin.ReadSingle();
            row.Gefaelle = bin.ReadSingle();
            row.Profilhoehe = bin.ReadInt32();
            row.Profilbreite = bin.ReadInt32();
            row.Trennschaerfe = bin.ReadSingle();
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
            row.NGm = bin.ReadSingle();
            row.Tf = bin.ReadSingle();
            row.Einstauhoehe = bin.ReadSingle();
            row.Vstat = bin.ReadSingle();
            // Same zero-area guard as in Read. With Abefkum 0, both per-hectare values stay at 0.
            if (row.Abefkum != 0.0)
            {
                row.VstatProHektar = row.Vstat / row.Abefkum;
            }
            row.Vbecken = bin.ReadSingle();
            if (row.Abefkum != 0.0)
            {
                row.VbeckenProHektar = row.Vbecken / row.Abefkum;
            }
            row.Vvorh = bin.ReadSingle();
            row.Vmin = bin.ReadSingle();
            // vminA102 is derived, not read: five times Abefkum, so Abefkum 12.5 gives 62.5. It is
            // set after Abefkum is known and is not among the values WriteBin writes.
            row.vminA102 = row.Abefkum * 5.0f;
            row.mmin = bin.ReadSingle();
            row.BauwerkVorentlastet = bin.ReadBoolean();
            row.Qkrit = bin.ReadSingle();
            // QKritA102 follows Qkrit only in the binary record. Read has no counterpart, so on
            // the CSV path it stays at the RowInit zero.
            row.QKritA102 = bin.ReadSingle();
            row.qa = bin.ReadSingle();
            row.Zuschlag = bin.ReadSingle();
            row.Qdrmax = bin.ReadSingle();
            row.Te = bin.ReadSingle();
            row.Qr = bin.ReadSingle();
            row.QKuemax = bin.ReadSingle();
            row.QBuemax = bin.ReadSingle();
            row.Vs = bin.ReadSingle();
            row.Vskum = bin.ReadSingle();
            row.Qs24 = bin.ReadSingle();
            row.Qf24 = bin.ReadSingle();
            row.Qf24prz = bin.ReadSingle();
            row.Qt24 = bin.ReadSingle();
            row.Qsx = bin.ReadSingle();
            row.Qtx = bin.ReadSingle();
            row.X = bin.ReadSingle();
            row.nM177 = bin.ReadSingle();
            row.nA198 = bin.ReadSingle();
            row.QrT24 = bin.ReadSingle();
            row.AuA128 = bin.ReadSingle();
            row.Sedimentationswirkungsgrad = bin.ReadSingle();
            row.VolKlBenDef = bin.ReadBoolean();
            row.DroKlBenDef = bin.ReadBoolean();
            row.BUebKlBenDef = bin.ReadBoolean();
            row.KUebKlBenDef = bin.ReadBoolean();
            row.GKKRechts = bin.ReadSingle();
            row.GKKHoch = bin.ReadSingle();
            row.mNN = bin.ReadSingle();
            row.Volumen = bin.ReadSingle();
            row.TypZusatzanforderungen = bin.ReadInt32();
            // A value that is not a defined TypZusatzanforderungenKind member is replaced by 0
            // before its description is looked up. The row keeps the replaced value, so a later
            // WriteBin writes 0.
            if (!EnumTools.Check<TypZusatzanforderungenKind>(row.TypZusatzanforderungen))
                row.TypZusatzanforderungen = 0;
            row.Qdrmin = bin.ReadSingle();
            row.TypZusatzanforderungenAsString =
                EnumTools.GetDescription<TypZusatzanforderungenKind>(row.TypZusatzanforderungen,ProcessManager.rmStr);
            row.LaengeSchwelleBeckenueberlauf = bin.ReadSingle();
            row.UeberfallbeiwertBeckenueberlauf = bin.ReadSingle();
            row.LaengeSchwelleKlaerueberlauf = bin.ReadSingle();
            row.UeberfallbeiwertKlaerueberlauf = bin.ReadSingle();
            row.TypMaxAbflussKlaerueberlauf = bin.ReadInt32();
            row.MaxAbflussKlaerueberlauf = bin.ReadSingle();

            // baukosten ueberspringen
            bin.ReadSingle();

            // These six Drossel and control fields follow the single value skipped just above and
            // exist only in the binary layout. RowInit and Read do not set them.
            row.TypDrosselAbfluss = bin.ReadInt32();
            row.DrosselleistungKonstant = bin.ReadSingle();
            row.DurchmesserDrossel = bin.ReadSingle();
            row.Drosselbeiwert = bin.ReadSingle();
            row.IdGesteuertDurch = bin.ReadInt32();
            row.ControlledByCtl = bin.ReadBoolean();

            // The main row is added before its SG data is read. A failure inside ReadBinSG
            // therefore leaves this row in the table with only part of its SG rows.
            manager.dsKosimProcess.MischwasserbauwerkBestand.AddMischwasserbauwerkBestandRow(row);

            // The SG triples follow immediately in the same stream, keyed by this row's ID and
            // type. anzahlSG must equal the number of triples WriteBinSG wrote for the record, or
            // every following record is read out of line.
            ReadBinSG(ref bin, ref manager.dsKosimProcess, anzahlSG, rechenlaufnr, row.ID, row.Simulationstyp);
        }
        
        /// <summary>
        /// Read SG (Bin).
        /// </summary>
        public static void ReadBinSG(ref BinaryReader bin, ref KosimProcess dsKosimProcess, int anzahlSG, int rechenlaufnr, int id, int iSimtyp)
        {
            int iSG;

            // Same 1-based position mapping as ReadSG, but the count and the key come from the
            // caller instead of the stream.
            for (iSG = 1; iSG <= anzahlSG; iSG++)
            {
                KosimProcess.MischwasserbauwerkBestandSGRow row;
                row = dsKosimProcess.MischwasserbauwerkBestandSG.NewMischwasserbauwerkBestandSGRow();
                RowInitSG(ref row);

                row.Simulationstyp = iSimtyp;
                row.IDRechenlauf = rechenlaufnr;
                row.ID = id;
                row.IDStoffgroesse = Stoffgroessen.GetID(ref dsKosimProcess, iSG, (Simulationstyp)iSimtyp);
                row.Stoffgroesse = Stoffgroessen.GetBezeichnung(ref dsKosimProcess, row.IDStoffgroesse, (Simulationstyp)row.Simulationstyp);
                row.Ct = bin.ReadSingle();
                row.Cr = bin.ReadSingle();
                row.Absetzwirkung = bin.ReadSingle();

                dsKosimProcess.MischwasserbauwerkBestandSG.AddMischwasserbauwerkBestandSGRow(row);
            }
        }

        #endregion

        #region Write Bin

        /// <summary>
        /// Write mischwasserbauwerk (Bin).
        /// </summary>
        /// <param name="bin">Reference to BINWriter.</param>
        /// <param name="dsKosimProcess">Reference to dsKosimProcess.</param>
        /// <param name="simtype">Simulationtyp.</param>
        /// <param name="rl">Rechenlauf.</param>
        public static void WriteBin(ref BINWriter bin, ref KosimProcess dsKosimProcess, Simulationstyp simtype, int rl)
        {

            // The layout version is written into each record right after the leading constant.
            // ReadBin reads neither value.
            int LayoutVersion = 0;

            // Unlike the text Write, this selects one run as well as one simulation type. It also
            // sorts by ID, so records appear in ascending ID order.
            string strfilter = "(" + "Simulationstyp" + " = '" + ((int)simtype).ToString() + "')";
            strfilter += " AND (" + "IDRechenlauf" + " = '" + rl.ToString() + "')";
            string strsort = "ID";

            // CurrentRows leaves out deleted rows and exposes the current values of modified and
            // added rows.
            DataView dv = new DataView(dsKosimProcess.MischwasserbauwerkBestand, strfilter, strsort, DataViewRowState.CurrentRows);
            foreach (DataRowView row in dv)
            {
                KosimProcess.MischwasserbauwerkBestandRow analyzerow;
                // The typed row is used only for the Drossel fields at the end; the other fields
                // are read by column name. There, each unboxing cast must match the column's
                // stored type exactly, or an InvalidCastException is thrown.
                analyzerow = row.Row as KosimProcess.MischwasserbauwerkBestandRow;

                // Stores in static BINManager fields the stream offsets where this record starts
                // and ends. Because the fields are static, after the loop they hold only the last
                // record's offsets, and they are left untouched when no row matches.
                BINManager.StartDatensatz = (int)bin.BaseStream.Position;
                // Each record opens with the constant 3046 and the layout version, followed by the
                // ID where ReadBin begins reading.
                bin.Write(3046);
                bin.Write(LayoutVersion);
                bin.Write((int)row["ID"]);
                bin.Write((int)row["IDZiel"]);
                bin.Write((int)row["IDBeckenueberlauf"]);
                bin.Write((int)row["IDKlaerueberlauf"]);
                bin.Write((int)row["TypMischwasserbauwerk"]);
                bin.Write((Single)row["Laenge"]);
                bin.Write((Single)row["Breite"]);
                bin.Write((Single)row["Tiefe"]);
                bin.Write((int)row["Profiltyp"]);
                bin.Write((Single)row["Stauraumlaenge"]);
                bin.Write((Single)row["Gefaelle"]);
                bin.Write((int)row["Profilhoehe"]);
                bin.Write((int)row["Profilbreite"]);
                bin.Write((Single)row["Trennschaerfe"]);
                bin.Write((Single)row["Abefkum"]);
                bin.Write((Single)row["Abef"]);
                bin.Write((Single)row["Ateilbefkum"]);
                bin.Write((Single)row["Ateilbef"]);
                bin.Write((Single)row["Aunbefkum"]);
                bin.Write((Single)row["Aunbef"]);
                bin.Write((Single)row["Anatkum"]);
                bin.Write((Single)row["Anat"]);
                bin.Write((Single)row["Ageskum"]);
                bin.Write((Single)row["Ages"]);
                bin.Write((Single)row["NGm"]);
                bin.Write((Single)row["Tf"]);
                bin.Write((Single)row["Einstauhoehe"]);
                bin.Write((Single)row["Vstat"]);
                bin.Write((Single)row["Vbecken"]);
                bin.Write((Single)row["Vvorh"]);
                bin.Write((Single)row["Vmin"]);
                bin.Write((Single)row["mmin"]);
                bin.Write((Boolean)row["BauwerkVorentlastet"]);
                bin.Write((Single)row["Qkrit"]);
                bin.Write((Single)row["QkritA102"]);
                bin.Write((Single)row["qa"]);
                bin.Write((Single)row["Zuschlag"]);
                bin.Write((Single)row["Qdrmax"]);
                bin.Write((Single)row["Te"]);
                bin.Write((Single)row["Qr"]);
                bin.Write((Single)row["QKuemax"]);
                bin.Write((Single)row["QBuemax"]);
                bin.Write((Single)row["Vs"]);
                bin.Write((Single)row["Vskum"]);
                bin.Write((Single)row["Qs24"]);
                bin.Write((Single)row["Qf24"]);
                bin.Write((Single)row["Qf24prz"]);
                bin.Write((Single)row["Qt24"]);
                bin.Write((Single)row["Qsx"]);
                bin.Write((Single)row["Qtx"]);
                bin.Write((Single)row["X"]);
                bin.Write((Single)row["nM177"]);
                bin.Write((Single)row["nA198"]);
                bin.Write((Single)row["QrT24"]);
                bin.Write((Single)row["AuA128"]);
                bin.Write((Single)row["Sedimentationswirkungsgrad"]);
                bin.Write((Boolean)row["VolKLBenDef"]);
                bin.Write((Boolean)row["DroKLBenDef"]);
                bin.Write((Boolean)row["BUebKLBenDef"]);
                bin.Write((Boolean)row["KUebKLBenDef"]);
                bin.Write((Single)row["GKKRechts"]);
                bin.Write((Single)row["GKKHoch"]);
                bin.Write((Single)row["mNN"]);
                bin.Write((Single)row["Volumen"]);
                bin.Write((int)row["TypZusatzanforderungen"]);
                bin.Write((Single)row["Qdrmin"]);
                bin.Write((Single)row["LaengeSchwelleBeckenueberlauf"]);
                bin.Write((Single)row["UeberfallbeiwertBeckenueberlauf"]);
                bin.Write((Single)row["LaengeSchwelleKlaerueberlauf"]);
                bin.Write((Single)row["UeberfallbeiwertKlaerueberlauf"]);
                bin.Write((int)row["TypMaxAbflussKlaerueberlauf"]);
                bin.Write((Single)row["MaxAbflussKlaerueberlauf"]);

                // baukosten absetzen
                bin.Write(0.0f);

                // These six values come after the zero single, which fills the slot ReadBin reads
                // and discards. Their order and types must match ReadBin's final reads.
                bin.Write(analyzerow.TypDrosselAbfluss);
                bin.Write((Single)analyzerow.DrosselleistungKonstant);
                bin.Write((Single)analyzerow.DurchmesserDrossel);
                bin.Write((Single)analyzerow.Drosselbeiwert);
                bin.Write(analyzerow.IdGesteuertDurch);
                bin.Write(analyzerow.ControlledByCtl);

                // The SG triples are written inside the same record, before the end offset is
                // taken. The run and ID passed on come from this row.
                WriteBinSG(ref bin, ref dsKosimProcess, (int)row["IDRechenlauf"], (int)row["ID"], simtype);

                BINManager.EndeDatensatz = (int)bin.BaseStream.Position;
            }
        }
        
        /// <summary>
        /// Write SG Data (Bin).
        /// </summary>
        public static void WriteBinSG(ref BINWriter bin, ref KosimProcess dsKosimProcess, int idRechenlauf, int id,Simulationstyp simtype)
        {
            // Selects this structure's SG rows in the given run and simulation type. Only the
            // three numbers per row are written, because ReadBinSG rebuilds the keys and
            // Stoffgroesse name from its arguments and the loop position.
            string strfilter = "(" + "IDRechenlauf" + " = '" + idRechenlauf.ToString() + "')";
            strfilter += " AND (" + "ID" + " = '" + id.ToString() + "')";
            strfilter += " AND (" + "Simulationstyp" + " = '" + ((int)simtype).ToString() + "')";
            string strsort = "ID";

            DataView dv = new DataView(dsKosimProcess.MischwasserbauwerkBestandSG, strfilter, strsort, DataViewRowState.CurrentRows);
            // Writes three singles per SG row. For example, four matching rows add twelve singles,
            // and ReadBin's anzahlSG must then be 4 for this record.
            foreach (DataRowView row in dv)
            {
                bin.Write((Single)row["Ct"]);
                bin.Write((Single)row["Cr"]);
                bin.Write((Single)row["Absetzwirkung"]);
            }
        }

        #endregion

        /// <summary>
        /// Get datasetcount of specified simulation type and calculation run.
        /// </summary>
        public static int GetDSCount(ref KosimProcess dsKosimProcess, Simulationstyp sSimtype, int iRL)
        {
            string filter;

            // Uses the same filter and row state as WriteBin, so the count equals the number of
            // records WriteBin writes for this simulation type and run.
            filter = "(" + "Simulationstyp" + " = '" + ((int)sSimtype).ToString() + "')";
            filter = filter + " AND (" + "IDRechenlauf" + " = '" + iRL.ToString() + "')";

            DataView dv = new DataView(dsKosimProcess.MischwasserbauwerkBestand, filter, null, DataViewRowState.CurrentRows);

            // Returns 0 when no row matches.
            return dv.Count;
        }

    }
}
