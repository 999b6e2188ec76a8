/*
 * Builds the process-side A128 table from inventory data and answers small queries on it.
 * ReadInventory keeps only the inventory rows whose kind maps to the manager's simulation type.
 * For each kept row it starts a new process row from RowInit's defaults, overwrites it with the
 * inventory values and only then adds it to manager.dsKosimProcess.A128. The query methods filter
 * that same table by Simulationstyp. GetDSCount and GetDSCountForPDF count matches through a
 * DataView, and the three Entlastungsfracht getters copy a value from the first matching row into
 * their ref argument and report whether anything matched.
 */
using System;
using System.Data;
using System.IO;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Evdania.IO;
using Evdania.Kosim.Data.Inventory;

namespace Evdania.Kosim.Data.Process
{
    /// <summary>
    /// Has only static members; the public constructor does nothing, so callers use the static
    /// methods directly.
    /// </summary>
    public class A128 : KosimObjekt
    {
        public A128() { }

        #region Init

        /// <summary>
        /// Gives every column that ReadInventory copies a defined starting value before the copy.
        /// Columns such as AFSRW, vmin or the A102 values are not touched here and get their values
        /// only from the inventory row.
        /// </summary>
        private static void RowInit(ref KosimProcess.A128Row row)
        {
            // Each new row takes the next ID handed out by ProcessManager.GetFreeID. Every call
            // consumes an ID even if the row is later not added.
            row.ID = ProcessManager.GetFreeID();
            row.Simulationstyp = 0;
            row.Bezeichnung = "";
            row.Beschreibung = "";
            row.IDBauwerk = 0;
            // -1 stands for a row with no position yet. ReadInventory replaces it through
            // KosimSystem.GetOrder.
            row.Order = -1;
            row.Bauwerkstyp = 0;
            row.BauwerkstypAsString = "";
            row.IDRegenschreiber = 0;

            row.AuGG = 0;
            row.AuTG = 0;
            row.FliesszeitMax = 0;
            row.NeigungMitt = 0;
            row.DmalI = 0;
            row.Qm = 0;
            row.Qt24 = 0;
            row.Qtx = 0;
            row.Qf24 = 0;
            row.QrT24 = 0;
            row.CSB = 0;
            row.HNA = 0;
            row.MNQ = 0;

            row.Entlastungsrate = 0;
            row.SpeichervolumenSpezifisch = 0;
            row.GesamtvolumenErforderlich = 0;
            row.VolumenAnrechenbar = 0;
            row.VolumenErforderlich = 0;
            row.GewaehltesVolumen = 0;
            row.GewaehltesVolAlsVorhandenes = false;
            row.n = 0;
            row.Qr24 = 0;
            row.qr = 0;
            row.qt = 0;
            row.af = 0;
            row.Qre = 0;
            row.m = 0;
            row.xa = 0;
            row.ac = 0;
            row.ah = 0;
            row.aa = 0;
            row.cb = 0;
            row.ce = 0;

            row.Entlastungsfracht = 0;
            row.EntlastungsfrachtAFS = 0;
            row.ZuschlagSKUE = 0;
            row.eNull = 0;
            row.vs = 0;
            row.vsmin = 0;
            row.v = 0;
            row.dI = 0;
            row.t = 0;
            row.e1 = 0;
            row.h1 = 0;
            row.h2 = 0;
            row.vs1 = 0;

            // This factor starts at 1 while every other number starts at 0, so a row whose value
            // is never overwritten keeps it at 1.
            row.AbmindFaktorFD = 1d;
            row.CsbEntlKonzentration = 0d;
            row.StoffaustragKaAblaufAFS = 0d;
            row.StoffaustragGesamtAFS = 0d;
            row.Ab_a_Kat1 = 0;
            row.Ab_a_Kat2 = 0;
            row.Ab_a_Kat3 = 0;
            row.Tau = 0;
        }
        #endregion

        #region ReadInventory

        /// <summary>
        /// Copies every inventory A128 row whose kind maps to the manager's simulation type.
        /// MWB_A88 and unknown kinds map to SIMULATIONSTYP_NICHT_DEFINIERT, so they are only taken when the manager
        /// itself runs as SIMULATIONSTYP_NICHT_DEFINIERT.
        /// </summary>
        public static void ReadInventory(ref ProcessManager manager, ref Evdania.Kosim.Data.Inventory.InventoryManager managerInventory)
        {
            foreach (KosimInventory.A128Row invRow in managerInventory.dsKosimInventory.A128.Rows)
            {
                // i holds the simulation type that this inventory kind belongs to. It is compared
                // against manager.simtype below, so each inventory row goes to at most one
                // simulation type.
                int i = 0;
                switch ((Evdania.Kosim.Data.Inventory.TypA128Kind)invRow.typk)
                {
                    case Inventory.TypA128Kind.Bemessung:
                        i = (int)Simulationstyp.KOSIM_BEMESSUNG;
                        break;
                    case Inventory.TypA128Kind.FiktivesZentralbecken:
                        i = (int)Simulationstyp.KOSIM_FIKTIVES_ZENTRALBECKEN;
                        break;
                    case Inventory.TypA128Kind.MWB_A88:
                        i = (int)Simulationstyp.SIMULATIONSTYP_NICHT_DEFINIERT;
                        break;
                    default:
                        i = (int)Simulationstyp.SIMULATIONSTYP_NICHT_DEFINIERT;
                        break;
                }

                // Rows of the other kind are skipped silently. For example, under KOSIM_BEMESSUNG
                // a FiktivesZentralbecken row maps to KOSIM_FIKTIVES_ZENTRALBECKEN and is not
                // copied.
                if (i == (int)manager.simtype)
                {
                    KosimProcess.A128Row procRow = manager.dsKosimProcess.A128.NewA128Row();
                    RowInit(ref procRow);
                    // This equals i here, because the row passed the check above.
                    procRow.Simulationstyp = (int)manager.simtype;
                    procRow.IDBauwerk = invRow.IDBauwerk;
                    // The order comes from the structure ID, so IDBauwerk must be set before this
                    // line.
                    procRow.Order = KosimSystem.GetOrder(procRow.IDBauwerk);
                    // Bemessung rows take their name and structure type from the combined sewer
                    // structure tables. The FiktivesZentralbecken branch below takes its name from
                    // the treatment plant and always uses type KLAERANL. Any other kind keeps the
                    // empty name and type 0 from RowInit.
                    if (invRow.typk == (int)TypA128Kind.Bemessung)
                    {
                        procRow.Bezeichnung = Evdania.Kosim.Data.Inventory.Mischwasserbauwerk.GetBezeichnung(ref managerInventory.dsKosimInventory, procRow.IDBauwerk);
                        procRow.Bauwerkstyp = (int)(Evdania.Kosim.Data.Inventory.Mischwasserbauwerk.GetMischwasserbauwerktyp(ref managerInventory.dsKosimInventory, procRow.IDBauwerk));
                    }
                    else if (invRow.typk == (int)TypA128Kind.FiktivesZentralbecken)
                    {
                        procRow.Bezeichnung = Evdania.Kosim.Data.Inventory.Klaeranlage.GetBezeichnung(ref managerInventory, procRow.IDBauwerk);
                        procRow.Bauwerkstyp = (int)MischwasserbauwerktypKind.KLAERANL;
                    }
                    procRow.Beschreibung = invRow.Beschreibung;
                    // The enum name of Bauwerkstyp is used as the resource key, and the localized
                    // text comes from the manager's resource manager. For KLAERANL, for example,
                    // the key is the string "KLAERANL".
                    procRow.BauwerkstypAsString = manager.rm.GetString(Enum.GetName(typeof(Evdania.Kosim.Data.Inventory.MischwasserbauwerktypKind), procRow.Bauwerkstyp));
                    procRow.IDRegenschreiber = invRow.IDRegenschreiber;

                    procRow.AuGG = invRow.AuGG;
                    procRow.AuTG = invRow.AuTG;
                    procRow.FliesszeitMax = invRow.FliesszeitMax;
                    procRow.NeigungMitt = invRow.NeigungMitt;
                    procRow.DmalI = invRow.DmalI;
                    procRow.Qm = invRow.Qm;
                    procRow.Qt24 = invRow.Qt24;
                    procRow.Qtx = invRow.Qtx;
                    procRow.Qf24 = invRow.Qf24;
                    procRow.QrT24 = invRow.QrT24;
                    procRow.CSB = invRow.CSB;
                    procRow.HNA = invRow.HNA;
                    procRow.MNQ = invRow.MNQ;

                    procRow.Entlastungsrate = invRow.Entlastungsrate;
                    procRow.SpeichervolumenSpezifisch = invRow.SpeichervolumenSpezifisch;
                    procRow.GesamtvolumenErforderlich = invRow.GesamtvolumenErforderlich;
                    procRow.VolumenAnrechenbar = invRow.VolumenAnrechenbar;
                    procRow.VolumenErforderlich = invRow.VolumenErforderlich;
                    procRow.GewaehltesVolumen = invRow.GewaehltesVolumen;
                    procRow.GewaehltesVolAlsVorhandenes = invRow.GewaehltesVolAlsVorhandenes;

                    procRow.n = invRow.n;
                    procRow.Qr24 = invRow.Qr24;
                    procRow.qr = invRow.qr;
                    procRow.qt = invRow.qt;
                    procRow.af = invRow.af;
                    procRow.Qre = invRow.Qre;
                    procRow.m = invRow.m;
                    procRow.xa = invRow.xa;
                    procRow.ac = invRow.ac;
                    procRow.ah = invRow.ah;
                    procRow.aa = invRow.aa;
                    procRow.cb = invRow.cb;
                    procRow.ce = invRow.ce;

                    // RowInit does not set these columns, so the inventory row is their only
                    // source.
                    procRow.AFSRW = invRow.AFSRW;
                    procRow.AFSTW = invRow.AFSTW;
                    procRow.NormRwKonzentr = invRow.NormRwKonzentr;
                    procRow.MittlAbflussbeiwert = invRow.MittlAbflussbeiwert;
                    procRow.LangGewichtProduktDI = invRow.LangGewichtProduktDI;

                    procRow.Entlastungsfracht = invRow.Entlastungsfracht;
                    procRow.EntlastungsfrachtAFS = invRow.EntlastungsfrachtAFS;
                    procRow.ZuschlagSKUE = invRow.ZuschlagSKUE;
                    procRow.eNull = invRow.eNull;
                    procRow.vs = invRow.vs;
                    procRow.vsmin = invRow.vsmin;
                    procRow.vmin = invRow.vmin;
                    procRow.vsminBemesssung = invRow.vsminBemesssung;
                    procRow.v = invRow.v;
                    procRow.dI = invRow.dI;
                    procRow.t = invRow.t;
                    procRow.e1 = invRow.e1;
                    procRow.h1 = invRow.h1;
                    procRow.h2 = invRow.h2;
                    procRow.vs1 = invRow.vs1;

                    procRow.qrA102 = invRow.qrA102;
                    procRow.qtA102 = invRow.qtA102;
                    procRow.qreA102 = invRow.qreA102;
                    procRow.ceA102 = invRow.ceA102;
                    procRow.gesamtvolumenErforderlichA102 = invRow.gesamtvolumenErforderlichA102;
                    procRow.mA102 = invRow.mA102;

                    procRow.AbmindFaktorFD = invRow.AbmindFaktorFD;
                    procRow.CsbEntlKonzentration = invRow.CsbEntlKonzentration;
                    procRow.StoffaustragKaAblaufAFS = invRow.StoffaustragKaAblaufAFS;
                    procRow.StoffaustragGesamtAFS = invRow.StoffaustragGesamtAFS;
                    procRow.Ab_a_Kat1 = invRow.Ab_a_Kat1;
                    procRow.Ab_a_Kat2 = invRow.Ab_a_Kat2;
                    procRow.Ab_a_Kat3 = invRow.Ab_a_Kat3;
                    procRow.brafs = invRow.brafs;
                    procRow.arafs = invRow.arafs;

                    // The row joins the table only after every column is filled, so an exception
                    // in the copy above leaves the table unchanged.
                    manager.dsKosimProcess.A128.AddA128Row(procRow);
                }
            }
        }
        #endregion

        #region Read/Write

        public static void Read(ref CSVReader csv, ref KosimProcess dsKosimProcess, ref ProcessManager manager)
        {
        }

        public static void Write(ref CSVWriter csv, ref KosimProcess dsKosimProcess, ref ProcessManager manager, bool withHeader)
        {
        }

        private static void WriteHeader(ref CSVWriter csv)
        {
        }
        #endregion

        #region OCA Specific
        public static void ReadBin(ref BinaryReader bin, ref KosimProcess dsKosimProcess, int rechenlaufnr, Simulationstyp simtype)
        {
        }

        public static void WriteBin(ref BINWriter bin, ref KosimProcess dsKosimProcess, Simulationstyp simtype, int rl)
        {
        }
        #endregion

        #region Misc

        public static int GetDSCount(ref KosimProcess dsKosimProcess, Simulationstyp sSimtype)
        {
            // The integer is written in quotes, and DataView converts it when it compares it with
            // the Simulationstyp column.
            string expr = "Simulationstyp = '" + ((int)sSimtype).ToString() + "'";
            // CurrentRows leaves out rows that have been deleted but not yet accepted.
            DataView view = new DataView(dsKosimProcess.A128, expr, null, DataViewRowState.CurrentRows);
            return view.Count;
        }
        public static int GetDSCountForPDF(ref KosimProcess dsKosimProcess, Simulationstyp sSimtype)
        {
            string expr = "Simulationstyp = '" + ((int)sSimtype).ToString() + "'";
            // Counts the same rows as GetDSCount but leaves out structures of type DREHKOLBEN.
            expr += " AND Bauwerkstyp <> '" + ((int)MischwasserbauwerktypKind.DREHKOLBEN).ToString() + "'";
            DataView view = new DataView(dsKosimProcess.A128, expr, null, DataViewRowState.CurrentRows);
            return view.Count;
        }
        public static bool GetEntlastungsfracht(ref KosimProcess dsKosimProcess, Simulationstyp simtyp, ref double ef)
        {
            // Select returns DataRow[], and the cast to A128Row[] relies on the typed table
            // holding only A128Row instances.
            KosimProcess.A128Row[] rows = (KosimProcess.A128Row[])dsKosimProcess.A128.Select("Simulationstyp = '" + ((int)simtyp).ToString() + "'");
            foreach (KosimProcess.A128Row row in rows)
            {
                // Only the first matching row is read; break ignores any further matches.
                ef = row.Entlastungsfracht;
                break;
            }
            // With no match, ef keeps the value the caller passed in and false is returned.
            return (rows.Length > 0);
        }

        public static bool GetEntlastungsfrachtAFS(ref KosimProcess dsKosimProcess, Simulationstyp simtyp, ref double ef)
        {
            KosimProcess.A128Row[] rows = (KosimProcess.A128Row[])dsKosimProcess.A128.Select("Simulationstyp = '" + ((int)simtyp).ToString() + "'");
            foreach (KosimProcess.A128Row row in rows)
            {
                ef = row.EntlastungsfrachtAFS;
                // For the fictive central tank, the outflow load from the treatment plant is
                // added. For example, EntlastungsfrachtAFS 40 and StoffaustragKaAblaufAFS 10 give
                // 50. For other simulation types the result is 40.
                if (simtyp == Simulationstyp.KOSIM_FIKTIVES_ZENTRALBECKEN)
                    ef += row.StoffaustragKaAblaufAFS;

                break;
            }
            return (rows.Length > 0);
        }

        public static bool GetEntlastungsfrachtAFSWGA(ref KosimProcess dsKosimProcess, Simulationstyp simtyp, ref double ef)
        {
            // The value is read through this LINQ filter, while the return value below is taken
            // from the Select result with the same condition.
            IEnumerable<KosimProcess.A128Row> processRow = dsKosimProcess.A128
                .Where(r => r.Simulationstyp == (int)simtyp);

            DataRow[] rows = (DataRow[])dsKosimProcess.A128.Select("Simulationstyp = '" + ((int)simtyp).ToString() + "'");

            foreach (KosimProcess.A128Row row in processRow)
            {
                // Only EntlastungsfrachtAFS is scaled by 0.85; the treatment-plant share added
                // next is not. For example, 40 and 10 give 34 + 10 = 44.
                ef = row.EntlastungsfrachtAFS*0.85;
                if (simtyp == Simulationstyp.KOSIM_FIKTIVES_ZENTRALBECKEN)
                    ef += row.StoffaustragKaAblaufAFS;
                break;
            }
            // As in the other getters, ef stays unchanged when no row matches.
            return (rows.Length > 0);
        }
        #endregion
    }
}
