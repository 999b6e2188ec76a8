/*
 * Moves retention result rows of the KosimProcess.Einstau table between CSV and binary files and
 * writes them out as reports. Read and ReadBin each create a row with RowInit defaults, fill it
 * from the stream in a fixed field order and add it to the table, and WriteBin writes the same
 * fields back in the order ReadBin expects. Write exports the raw table. The Write overload taking
 * a ProcessManager sorts buildings by object type into two lists and hands them to Write_BW and
 * Write_MWB, which share one ProcessWriter and print one block per building. The remaining methods
 * count or pick rows for PDF output, and column titles come mostly from ProcessManager.rmStr.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using Evdania.IO;
using Evdania.Kosim.Data.Database;
using Evdania.Kosim.Data.Inventory;

namespace Evdania.Kosim.Data.Process
{
    /// <summary>
    /// Daten für die Objekte - Rückhaltevolumen
    /// </summary>
    public class Einstau : KosimObjekt
    {
        public Einstau()
            : base()
        {
        }

        #region Datensatz anlegen

        /// <summary>
        /// Gives a new row its key from ProcessManager.GetFreeID and zero, empty or false values
        /// for the listed columns before any reader overwrites them, so Read and ReadBin only need
        /// to set what their input carries. Order starts at -1 and Beginn at the current time. The
        /// four pollutant sums SummeAFSUeberlauf, SummeBSBUeberlauf, SummeKNUeberlauf and
        /// SummePUeberlauf are not set here.
        /// </summary>
        private static void RowInit(ref KosimProcess.EinstauRow row)
        {
            row.ID = ProcessManager.GetFreeID();
            row.Simulationstyp = 0;
            row.IDRechenlauf = 0;
            row.IDBauwerk = 0;
            row.Bauwerk = "";
            row.Order = -1;
            row.Jahr = 0;
            row.Rang = 0;
            row.Beginn = DateTime.Now;
            row.Zeitraum = 0;
            row.ZeitraumUeberlauf = 0;
            row.MaximalerZulauf = 0;
            row.MaximalerAblauf = 0;
            row.MaximalerUeberlauf = 0;
            row.MaximalerWasserstand = 0;
            row.MaximalesEinstauvolumen = 0;
            row.MaximalesEinstauvolumenUe = 0;
            row.SummeUeberlauf = 0;
            row.SummeZulauf = 0;
            row.SummeAblauf = 0;
            row.SummeCSBUeberlauf = 0;
            row.SummeCSBZulauf = 0;
            row.SummeCSBAblauf = 0;
            row.Wiederkehrzeit = 0;
            row.Haeufigkeit = 0;
            row.LnT = 0;
            row.VolRegression = 0;
            // visible starts false, and neither Read nor ReadBin changes it, so their rows are
            // skipped by the visible = 'true' filters in Write_BW, Write_MWB and
            // GetRowOfFirstWkzGreaterThen1 unless visible is set to true later.
            row.visible = false;
        }
        #endregion

        #region Lese- und Schreib-Routinen

        /// <summary>
        /// Builds one row from the next CSV fields in a fixed order: Simulationstyp, IDRechenlauf,
        /// IDBauwerk and Jahr as ints, a Beginn text, two duration ints, then fourteen singles. Any
        /// change to the file's column order must be mirrored here. Rang, SummeCSBZulauf and
        /// SummeCSBAblauf are not read and keep their RowInit values.
        /// </summary>
        public static void Read(ref CSVReader csv, ref KosimProcess dsKosimProcess, ref ProcessManager manager)
        {
            KosimProcess.EinstauRow row = dsKosimProcess.Einstau.NewEinstauRow();
            RowInit(ref row);

            row.Simulationstyp = csv.ReadInt32();
            row.IDRechenlauf = csv.ReadInt32();
            row.IDBauwerk = csv.ReadInt32();
            // Bauwerk and Order are looked up from IDBauwerk rather than read from the file, so
            // IDBauwerk must be set before these two lines.
            row.Bauwerk = KosimSystem.GetBezeichnung(ref dsKosimProcess, row.IDBauwerk);
            row.Order = KosimSystem.GetOrder(row.IDBauwerk);
            row.Jahr = csv.ReadInt32();
            // DateTime.Parse without a culture uses the current culture, unlike ReadBin, which
            // parses with DATACULTURE. A text that does not match throws FormatException.
            row.Beginn = DateTime.Parse(csv.ReadString());
            row.Zeitraum = csv.ReadInt32();
            row.ZeitraumUeberlauf = csv.ReadInt32();
            row.MaximalerZulauf = csv.ReadSingle();
            row.MaximalerAblauf = csv.ReadSingle();
            row.MaximalerUeberlauf = csv.ReadSingle();
            row.MaximalerWasserstand = csv.ReadSingle();
            row.MaximalesEinstauvolumen = csv.ReadSingle();
            row.MaximalesEinstauvolumenUe = csv.ReadSingle();
            row.SummeUeberlauf = csv.ReadSingle();
            row.SummeZulauf = csv.ReadSingle();
            row.SummeAblauf = csv.ReadSingle();
            row.SummeCSBUeberlauf = csv.ReadSingle();
            row.Wiederkehrzeit = csv.ReadSingle();
            row.Haeufigkeit = csv.ReadSingle();
            row.LnT = csv.ReadSingle();
            row.VolRegression = csv.ReadSingle();
            // The row joins the table only after every field has been read, so an exception
            // partway through leaves the table unchanged.
            dsKosimProcess.Einstau.AddEinstauRow(row);
        }


        /// <summary>
        /// Exports every current row of the given simulation type, sorted by IDRechenlauf, as one
        /// line per row below a single header line. The header is written at the first row, so an
        /// empty selection writes nothing at all. The 31 values per line must stay in step with the
        /// 31 columns of WriteHeader.
        /// </summary>
        public static void Write(ref KosimProcess dsKosimProcess, Simulationstyp simtype, ref ProcessWriter pw)
        {
            string filter = "(Simulationstyp = '" + ((int)simtype) + "')";
            string sort = "IDRechenlauf";
            DataRow[] einstauRows = dsKosimProcess.Einstau.Select(filter, sort, DataViewRowState.CurrentRows);
            bool bHeader = true;
            foreach (KosimProcess.EinstauRow einstauRow in einstauRows)
            {
                if (bHeader == true)
                {
                    WriteHeader(ref pw);
                    bHeader = false;
                }
                // Each line starts with the localized record label, which fills the column headed
                // Einstau_Typ.
                pw.Write(ProcessManager.rmStr.GetString("Einstau"));
                pw.Write(einstauRow.Simulationstyp);
                pw.Write(einstauRow.IDRechenlauf);
                pw.Write(einstauRow.IDBauwerk);
                pw.Write(einstauRow.Bauwerk);
                pw.Write(einstauRow.Jahr);
                pw.Write(einstauRow.Rang);
                // Beginn is written in the current culture's default format, not with DATACULTURE.
                pw.Write(einstauRow.Beginn.ToString());
                pw.Write(einstauRow.Zeitraum);
                pw.Write(einstauRow.ZeitraumUeberlauf);
                pw.Write(einstauRow.MaximalerZulauf);
                pw.Write(einstauRow.MaximalerAblauf);
                pw.Write(einstauRow.MaximalerUeberlauf);
                pw.Write(einstauRow.MaximalerWasserstand);
                pw.Write(einstauRow.MaximalesEinstauvolumen);
                pw.Write(einstauRow.MaximalesEinstauvolumenUe);
                pw.Write(einstauRow.SummeUeberlauf);
                pw.Write(einstauRow.SummeZulauf);
                pw.Write(einstauRow.SummeAblauf);
                pw.Write(einstauRow.SummeCSBUeberlauf);
                pw.Write(einstauRow.SummeCSBZulauf);
                pw.Write(einstauRow.SummeCSBAblauf);
                pw.Write(einstauRow.SummeAFSUeberlauf);
                pw.Write(einstauRow.SummeBSBUeberlauf);
                pw.Write(einstauRow.SummeKNUeberlauf);
                pw.Write(einstauRow.SummePUeberlauf);
                pw.Write(einstauRow.Wiederkehrzeit);
                pw.Write(einstauRow.Haeufigkeit);
                pw.Write(einstauRow.LnT);
                pw.Write(einstauRow.VolRegression);
                pw.Write(einstauRow.visible);
                pw.NextLine();
            }
        }

        /// <summary>
        /// Writes the column titles for the export in Write, mostly looked up by key in
        /// ProcessManager.rmStr; the four pollutant sums take their titles from ResxStrings
        /// properties instead. Moving or adding a column here needs the same change in Write's row
        /// loop.
        /// </summary>
        private static void WriteHeader(ref ProcessWriter pw)
        {
            pw.Write(ProcessManager.rmStr.GetString("Einstau_Typ"));
            pw.Write(ProcessManager.rmStr.GetString("Einstau_Simulationstyp"));
            pw.Write(ProcessManager.rmStr.GetString("Einstau_IDRechenlauf"));
            pw.Write(ProcessManager.rmStr.GetString("Einstau_IDBauwerk"));
            pw.Write(ProcessManager.rmStr.GetString("Einstau_Bauwerk"));
            pw.Write(ProcessManager.rmStr.GetString("Einstau_Jahr"));
            pw.Write(ProcessManager.rmStr.GetString("Einstau_Rang"));
            pw.Write(ProcessManager.rmStr.GetString("Einstau_Beginn"));
            pw.Write(ProcessManager.rmStr.GetString("Einstau_Zeitraum"));
            pw.Write(ProcessManager.rmStr.GetString("Einstau_ZeitraumUeberlauf"));
            pw.Write(ProcessManager.rmStr.GetString("Einstau_MaximalerZulauf"));
            pw.Write(ProcessManager.rmStr.GetString("Einstau_MaximalerAblauf"));
            pw.Write(ProcessManager.rmStr.GetString("Einstau_MaximalerUeberlauf"));
            pw.Write(ProcessManager.rmStr.GetString("Einstau_MaximalerWasserstand"));
            pw.Write(ProcessManager.rmStr.GetString("Einstau_MaximalesEinstauvolumen"));
            pw.Write(ProcessManager.rmStr.GetString("Einstau_MaximalesEinstauvolumenUeberlauf"));
            pw.Write(ProcessManager.rmStr.GetString("Einstau_SummeUeberlauf"));
            pw.Write(ProcessManager.rmStr.GetString("Einstau_SummeZulauf"));
            pw.Write(ProcessManager.rmStr.GetString("Einstau_SummeAblauf"));
            pw.Write(ProcessManager.rmStr.GetString("Einstau_SummeCSBUeberlauf"));
            pw.Write(ProcessManager.rmStr.GetString("Einstau_SummeCSBZulauf"));
            pw.Write(ProcessManager.rmStr.GetString("Einstau_SummeCSBAblauf"));
            pw.Write(ResxStrings.Einstau_SummeAFSUeberlauf);
            pw.Write(ResxStrings.Einstau_SummeBSBUeberlauf);
            pw.Write(ResxStrings.Einstau_SummeKNUeberlauf);
            pw.Write(ResxStrings.Einstau_SummePUeberlauf);
            pw.Write(ProcessManager.rmStr.GetString("Einstau_Wiederkehrzeit"));
            pw.Write(ProcessManager.rmStr.GetString("Einstau_Haeufigkeit"));
            pw.Write(ProcessManager.rmStr.GetString("Einstau_LnT"));
            pw.Write(ProcessManager.rmStr.GetString("Einstau_VolRegression"));
            pw.Write(ProcessManager.rmStr.GetString("Einstau_visible"));
            pw.NextLine();
        }

        /// <summary>
        /// Writes the report for one simulation type into a writer opened for einstauKind. A first
        /// pass sorts the buildings into two groups by object type. Write_BW then writes every
        /// building of the first group and Write_MWB every building of the second, both into the
        /// same writer and in that order.
        /// </summary>
        public static void Write(ref ProcessManager manager, Simulationstyp simtype, TypAusgabeEinstauKind einstauKind)
        {
            // al_IDsBW collects buildings for the Write_BW section and al_IDsMWB those for
            // Write_MWB; the sorted walk below adds each building at most once per list.
            List<int> al_IDsBW = new List<int>();
            List<int> al_IDsMWB = new List<int>();

            string filter = "";
            string sort = "";

            filter += "(Simulationstyp = '" + ((int) simtype).ToString() + "')";
            sort = "IDBauwerk";
            // Sorting by IDBauwerk puts all rows of one building next to each other, so comparing
            // with the last collected id is enough to keep duplicates out.
            DataView dv = new System.Data.DataView(manager.dsKosimProcess.Einstau, filter, sort, DataViewRowState.CurrentRows);
            int id = -1;
            foreach (DataRowView rowView in dv)
            {
                // id changes only when a building of a listed type is collected, so rows of other
                // types are checked with GetTyp on every row but never added. Example: rows for
                // buildings 5, 5, 7, where 5 is a RIGOLE and 7 a REGENUEBERLAUF, give al_IDsBW =
                // [5] and al_IDsMWB = [7].
                if (id != ((int)rowView["IDBauwerk"]))
                {
                    // Mulde, Regenrückhaltebecken and Rigole go to al_IDsBW. Both Durchlaufbecken
                    // and Fangbecken kinds, the Mischwasserbauwerk, both Stauraumkanal kinds and
                    // the Regenüberlauf go to al_IDsMWB. Any other type, REGENWASSERBEHANDLUNG
                    // included, stays out of this report.
                    switch (KosimSystem.GetTyp(ref manager.dsKosimProcess, (int)rowView["IDBauwerk"]))
                    {
                        case KosimObjekt.Objekttyp.MULDE:
                            id = (int)rowView["IDBauwerk"];
                            al_IDsBW.Add(id);
                            break;

                        case KosimObjekt.Objekttyp.REGENRUECKHALTEBECKEN:
                            id = (int)rowView["IDBauwerk"];
                            al_IDsBW.Add(id);
                            break;

                        case KosimObjekt.Objekttyp.RIGOLE:
                            id = (int)rowView["IDBauwerk"];
                            al_IDsBW.Add(id);
                            break;

                        case KosimObjekt.Objekttyp.DURCHLAUFBECKEN_IM_HAUPTSCHLUSS:
                            id = (int)rowView["IDBauwerk"];
                            al_IDsMWB.Add(id);
                            break;

                        case KosimObjekt.Objekttyp.DURCHLAUFBECKEN_IM_NEBENSCHLUSS:
                            id = (int)rowView["IDBauwerk"];
                            al_IDsMWB.Add(id);
                            break;

                        case KosimObjekt.Objekttyp.FANGBECKEN_IM_HAUPTSCHLUSS:
                            id = (int)rowView["IDBauwerk"];
                            al_IDsMWB.Add(id);
                            break;

                        case KosimObjekt.Objekttyp.FANGBECKEN_IM_NEBENSCHLUSS:
                            id = (int)rowView["IDBauwerk"];
                            al_IDsMWB.Add(id);
                            break;

                        case KosimObjekt.Objekttyp.MISCHWASSERBAUWERK:
                            id = (int)rowView["IDBauwerk"];
                            al_IDsMWB.Add(id);
                            break;

                        case KosimObjekt.Objekttyp.STAURAUMKANAL_OBENLIEGENDEENTLASTUNG:
                            id = (int)rowView["IDBauwerk"];
                            al_IDsMWB.Add(id);
                            break;

                        case KosimObjekt.Objekttyp.STAURAUMKANAL_UNTENLIEGENDEENTLASTUNG:
                            id = (int)rowView["IDBauwerk"];
                            al_IDsMWB.Add(id);
                            break;

                        case KosimObjekt.Objekttyp.REGENUEBERLAUF:
                            id = (int)rowView["IDBauwerk"];
                            al_IDsMWB.Add(id);
                            break;

                        default:
                            // nothing to do!
                            break;
                    }
                }
            }

            // No writer is created when no building qualifies, so a simulation type without
            // matching buildings produces no report output.
            if (al_IDsBW.Count > 0 || al_IDsMWB.Count > 0)
            {
                ProcessWriter pw = new ProcessWriter();
                pw.InitWriter(ref manager, einstauKind, TypAusgabeProcessKind.keine);

                Write_BW(ref manager.dsKosimProcess, ref al_IDsBW, simtype, ref pw);
                Write_MWB(ref manager.dsKosimProcess, ref al_IDsMWB, simtype, ref pw);

                // Close is called only after both sections have been written into the one writer.
                pw.Close(); pw = null;
            }
        }
        /// <summary>
        /// For each collected building, selects its visible rows of the simulation type ordered by
        /// Rang and writes them as one block in the 15-column layout of WriteHeader_MWB. The filter
        /// does not restrict IDRechenlauf, so rows from every run of that building land in the same
        /// block. The header is repeated before each building's first row, and a blank line ends
        /// each block, even for a building whose rows are all hidden.
        /// </summary>
        private static void Write_MWB(ref KosimProcess dsKosimProcess, ref List<int> al_Ids, Simulationstyp simtype, ref ProcessWriter pw)
        {
            foreach (int id in al_Ids)
            {
                string filter = "";
                string sort = "";

                filter += "(Simulationstyp = '" + ((int) simtype).ToString() + "')";
                filter += " AND (IDBauwerk = '" + id.ToString() + "')";
                filter += " AND (visible = 'true')";
                sort = "Rang";
                DataRow[] pwRows = dsKosimProcess.Einstau.Select(filter, sort, DataViewRowState.CurrentRows);
                bool bHeader = true;
                foreach (KosimProcess.EinstauRow pwRow in pwRows)
                {
                    if (bHeader == true)
                    {
                        WriteHeader_MWB(ref pw);
                        bHeader = false;
                    }
                    pw.Write(pwRow.Bauwerk);
                    pw.Write(pwRow.Rang);
                    pw.Write(pwRow.Beginn.ToString());
                    // Zeitraum is divided by 60 in float arithmetic, so 90 becomes 1.5. Write_BW
                    // labels the matching overflow column 'Tue [h]'.
                    pw.Write(((float)pwRow.Zeitraum) / 60.0f);
                    pw.Write(pwRow.MaximalerWasserstand);
                    pw.Write(pwRow.MaximalesEinstauvolumen);
                    pw.Write(pwRow.SummeZulauf);
                    pw.Write(pwRow.SummeUeberlauf);
                    pw.Write(((float)pwRow.ZeitraumUeberlauf) / 60.0f);
                    pw.Write(pwRow.MaximalerUeberlauf);
                    pw.Write(pwRow.SummeCSBUeberlauf);
                    pw.Write(pwRow.SummeAFSUeberlauf);
                    pw.Write(pwRow.SummeBSBUeberlauf);
                    pw.Write(pwRow.SummeKNUeberlauf);
                    pw.Write(pwRow.SummePUeberlauf);
                    pw.NextLine();
                }
                pw.NextLine();
            }
        }

        /// <summary>
        /// The column order must match the row loop in Write_MWB: ten localized titles followed by
        /// five fixed pollutant titles that are not looked up in the resources.
        /// </summary>
        private static void WriteHeader_MWB(ref ProcessWriter pw)
        {
            pw.Write(ProcessManager.rmStr.GetString("Einstau_Bauwerk"));
            pw.Write(ProcessManager.rmStr.GetString("Einstau_Rang"));
            pw.Write(ProcessManager.rmStr.GetString("Einstau_Beginn"));
            pw.Write(ProcessManager.rmStr.GetString("Einstau_Tein"));
            pw.Write(ProcessManager.rmStr.GetString("Einstau_maxh"));
            pw.Write(ProcessManager.rmStr.GetString("Einstau_Vmax"));
            pw.Write(ProcessManager.rmStr.GetString("Einstau_VQzu"));
            pw.Write(ProcessManager.rmStr.GetString("Einstau_VQue"));
            pw.Write(ProcessManager.rmStr.GetString("Einstau_Tue"));
            pw.Write(ProcessManager.rmStr.GetString("Einstau_Quemax"));
            pw.Write("SFue,CSB [kg]");
            pw.Write("SFue,AFS [kg]");
            pw.Write("SFue,BSB [kg]");
            pw.Write("SFue,KN [kg]");
            pw.Write("SFue,P [kg]");
            pw.NextLine();
        }

        /// <summary>
        /// Uses the same selection and block layout as Write_MWB, but with the 13 columns of
        /// WriteHeader_BW. These add the overflow volume, Haeufigkeit and Wiederkehrzeit and leave
        /// out the pollutant sums. Here the maximum overflow comes before the overflow duration and
        /// the inflow volume, an order different from Write_MWB.
        /// </summary>
        private static void Write_BW(ref KosimProcess dsKosimProcess, ref List<int> al_Ids, Simulationstyp simtype, ref ProcessWriter pw)
        {
            foreach (int id in al_Ids)
            {
                string filter = "";
                string sort = "";

                filter += "(Simulationstyp = '" + ((int) simtype).ToString() + "')";
                filter += " AND (IDBauwerk = '" + id.ToString() + "')";
                filter += " AND (visible = 'true')";
                sort = "Rang";
                DataRow[] pwRows = dsKosimProcess.Einstau.Select(filter, sort, DataViewRowState.CurrentRows);
                bool bHeader = true;
                foreach (KosimProcess.EinstauRow pwRow in pwRows)
                {
                    if (bHeader == true)
                    {
                        WriteHeader_BW(ref pw);
                        bHeader = false;
                    }
                    pw.Write(pwRow.Bauwerk);
                    pw.Write(pwRow.Rang);
                    pw.Write(pwRow.Beginn.ToString());
                    // Both durations are divided by 60 as in Write_MWB; for example, a
                    // ZeitraumUeberlauf of 30 is written as 0.5.
                    pw.Write(((float)pwRow.Zeitraum) / 60.0f);
                    pw.Write(pwRow.MaximalerWasserstand);
                    pw.Write(pwRow.MaximalerUeberlauf);
                    pw.Write(((float)pwRow.ZeitraumUeberlauf) / 60.0f);
                    pw.Write(pwRow.SummeZulauf);
                    pw.Write(pwRow.MaximalesEinstauvolumen);
                    pw.Write(pwRow.SummeUeberlauf);
                    pw.Write(pwRow.MaximalesEinstauvolumenUe);
                    pw.Write(pwRow.Haeufigkeit);
                    pw.Write(pwRow.Wiederkehrzeit);
                    pw.NextLine();
                }
                pw.NextLine();
            }
        }

        /// <summary>
        /// Column titles for Write_BW, in the same order as its row loop. The overflow duration
        /// title is a fixed text; the others come from ProcessManager.rmStr.
        /// </summary>
        private static void WriteHeader_BW(ref ProcessWriter pw)
        {
            pw.Write(ProcessManager.rmStr.GetString("Einstau_Bauwerk"));
            pw.Write(ProcessManager.rmStr.GetString("Einstau_Rang"));
            pw.Write(ProcessManager.rmStr.GetString("Einstau_Beginn"));
            pw.Write(ProcessManager.rmStr.GetString("Einstau_Tein"));
            pw.Write(ProcessManager.rmStr.GetString("Einstau_maxh"));
            pw.Write(ProcessManager.rmStr.GetString("Einstau_Quemax"));
            pw.Write("Tue [h]");
            pw.Write(ProcessManager.rmStr.GetString("Einstau_VQzu"));
            pw.Write(ProcessManager.rmStr.GetString("Einstau_VQein"));
            pw.Write(ProcessManager.rmStr.GetString("Einstau_VQue"));
            pw.Write(ProcessManager.rmStr.GetString("Einstau_VQeinVQue"));
            pw.Write(ProcessManager.rmStr.GetString("Einstau_n"));
            pw.Write(ProcessManager.rmStr.GetString("Einstau_T"));
            pw.NextLine();
        }

        private static void WriteHeader(ref CSVWriter csv)
        {
        }

        /// <summary>
        /// Reads one record body from the binary stream into a new row. Reading starts at
        /// IDBauwerk, so the stream must already be past the two leading ints that WriteBin writes
        /// ahead of it. Simulationstyp and IDRechenlauf come from the arguments, not the stream.
        /// After that, the field order matches WriteBin field for field.
        /// </summary>
        public static void ReadBin(ref BinaryReader bin, ref KosimProcess dsKosimProcess, int rechenlaufnr, Simulationstyp simtype, bool bAlt = false)
        {
            KosimProcess.EinstauRow row = dsKosimProcess.Einstau.NewEinstauRow();
            RowInit(ref row);
            row.Simulationstyp = (int)simtype;
            row.IDRechenlauf = rechenlaufnr;
            row.IDBauwerk = bin.ReadInt32();
            row.Bauwerk = KosimSystem.GetBezeichnung(ref dsKosimProcess, row.IDBauwerk);
            row.Order = KosimSystem.GetOrder(row.IDBauwerk);
            row.Jahr = bin.ReadInt32();
            // Beginn is parsed with DATACULTURE, the same culture WriteBin formats it with, so the
            // date text reads back the same under different regional settings.
            row.Beginn = DateTime.Parse(bin.ReadString(), DATACULTURE);
            row.Zeitraum = bin.ReadInt32();
            row.ZeitraumUeberlauf = bin.ReadInt32();
            row.MaximalerZulauf = bin.ReadSingle();
            row.MaximalerAblauf = bin.ReadSingle();
            row.MaximalerUeberlauf = bin.ReadSingle();
            row.MaximalerWasserstand = bin.ReadSingle();
            row.MaximalesEinstauvolumen = bin.ReadSingle();
            row.MaximalesEinstauvolumenUe = bin.ReadSingle();
            row.SummeUeberlauf = bin.ReadSingle();
            row.SummeZulauf = bin.ReadSingle();
            row.SummeAblauf = bin.ReadSingle();
            row.SummeCSBUeberlauf = bin.ReadSingle();
            // bAlt selects the older record layout, which lacks the four pollutant sums. Reading a
            // new-layout record with bAlt set, or the reverse, shifts Wiederkehrzeit and every
            // float after it by four fields.
            if (!(bAlt))
            {
                row.SummeAFSUeberlauf = bin.ReadSingle();
                row.SummeBSBUeberlauf = bin.ReadSingle();
                row.SummeKNUeberlauf = bin.ReadSingle();
                row.SummePUeberlauf = bin.ReadSingle();
            }
            row.Wiederkehrzeit = bin.ReadSingle();
            row.Haeufigkeit = bin.ReadSingle();
            row.LnT = bin.ReadSingle();
            row.VolRegression = bin.ReadSingle();
            dsKosimProcess.Einstau.AddEinstauRow(row);
        }

        /// <summary>
        /// Writes one binary record per current row of the given simulation type, run rl and year
        /// jahr, sorted by IDBauwerk. Each record starts with the constant 3048 and then
        /// simtypeInt, which stays 0 here; the simtype argument only filters rows.
        /// BINManager.StartDatensatz and EndeDatensatz receive each record's start and end stream
        /// positions, and since every row overwrites them, only the last record's bounds remain
        /// after the loop.
        /// </summary>
        public static void WriteBin(ref BINWriter bin, ref KosimProcess dsKosimProcess, Simulationstyp simtype, int rl, int jahr)
        {
            int simtypeInt = 0;
            string filter = "(Simulationstyp = '" + ((int)simtype).ToString() + "')";
            filter += " AND (IDRechenlauf = '" + rl.ToString() + "')";
            filter += " AND (Jahr = '" + jahr.ToString() + "')";
            string sort = "IDBauwerk";

            DataView dv = new DataView(dsKosimProcess.Einstau, filter, sort, DataViewRowState.CurrentRows);
            foreach (DataRowView rowView in dv)
            {
                BINManager.StartDatensatz = (int)bin.BaseStream.Position;

                bin.Write(3048);
                bin.Write(simtypeInt);
                // Values are unboxed straight from the view, so a column holding DBNull or a
                // different numeric type makes the cast throw InvalidCastException.
                bin.Write((int)rowView["IDBauwerk"]);
                bin.Write((int)rowView["Jahr"]);
                DateTime beginn = (DateTime)rowView["Beginn"];
                // Formatting with DATACULTURE is what lets ReadBin parse this text back with the
                // same culture.
                bin.Write(beginn.ToString(DATACULTURE));
                bin.Write((int)rowView["Zeitraum"]);
                bin.Write((int)rowView["ZeitraumUeberlauf"]);
                bin.Write((float)rowView["MaximalerZulauf"]);
                bin.Write((float)rowView["MaximalerAblauf"]);
                bin.Write((float)rowView["MaximalerUeberlauf"]);
                bin.Write((float)rowView["MaximalerWasserstand"]);
                bin.Write((float)rowView["MaximalesEinstauvolumen"]);
                bin.Write((float)rowView["MaximalesEinstauvolumenUe"]);
                bin.Write((float)rowView["SummeUeberlauf"]);
                bin.Write((float)rowView["SummeZulauf"]);
                bin.Write((float)rowView["SummeAblauf"]);
                bin.Write((float)rowView["SummeCSBUeberlauf"]);
                // The four pollutant sums are always written here, so these records match ReadBin
                // with bAlt false.
                bin.Write((float)rowView["SummeAFSUeberlauf"]);
                bin.Write((float)rowView["SummeBSBUeberlauf"]);
                bin.Write((float)rowView["SummeKNUeberlauf"]);
                bin.Write((float)rowView["SummePUeberlauf"]);
                bin.Write((float)rowView["Wiederkehrzeit"]);
                bin.Write((float)rowView["Haeufigkeit"]);
                bin.Write((float)rowView["LnT"]);
                bin.Write((float)rowView["VolRegression"]);

                BINManager.EndeDatensatz = (int)bin.BaseStream.Position;
            }
        }

        /// <summary>
        /// Counts the current rows of one simulation type and run across all buildings, whatever
        /// their type or visibility. Every row counts, so a building with three rows adds three.
        /// </summary>
        public static int GetDSCount(ref KosimProcess dsKosimProcess, Simulationstyp sSimtype, int iRL)
        {
            string strFilter;
            strFilter = "(Simulationstyp = '" + ((int) sSimtype).ToString() + "')";
            strFilter += " AND (IDRechenlauf = '" + iRL.ToString() + "')";
            DataView dv = new DataView(dsKosimProcess.Einstau, strFilter, null, DataViewRowState.CurrentRows);
            return dv.Count;
        }

        /// <summary>
        /// Among the visible rows of one building, run and simulation type, sorted by ascending
        /// Zeitraum, returns the first whose Wiederkehrzeit is strictly above 1, or null if there
        /// is none. Example: rows with Zeitraum 30, 60 and 120 and Wiederkehrzeit 0.5, 2 and 5
        /// return the row with Zeitraum 60. A value of exactly 1.0 does not qualify.
        /// </summary>
        public static KosimProcess.EinstauRow GetRowOfFirstWkzGreaterThen1(ref KosimProcess dsKosimProcess, Simulationstyp sSimtype, int iRL, int iBW)
        {
            string strFilter, strOrder;
            strFilter = "(Simulationstyp = '" + ((int)sSimtype).ToString() + "')";
            strFilter += " AND (IDRechenlauf = '" + iRL.ToString() + "')";
            strFilter += " AND (IDBauwerk = '" + iBW.ToString() + "') AND (visible = 'true')";
            strOrder = "Zeitraum ASC";
            DataRow[] drEinstau = dsKosimProcess.Einstau.Select(strFilter, strOrder, DataViewRowState.CurrentRows);
            foreach (KosimProcess.EinstauRow eRow in drEinstau)
            {
                if (eRow.Wiederkehrzeit > 1.0f)
                {
                    return eRow;
                }
            }
            return null;
        }
        
        /// <summary>
        /// Gibt die Anzahl der Regenwasserbehandlungsbauwerke
        /// zurück, die ein Ergebnis liefern für den Rechenlauf iRL.
        /// </summary>
        public static int GetDSCountRwbForPDF(ref KosimProcess dsKosimProcess, Simulationstyp sSimtype, int iRL, bool IsRKB)
        {
            // Collects the treatment rows of this simulation type and run. The variable holds
            // rows, and their ID values are what is compared with IDBauwerk below.
            var versickerungsIDs = dsKosimProcess.RegenwasserbehandlungBestand.Where(rwb => rwb.Simulationstyp == (int) sSimtype && rwb.IDRechenlauf == iRL);
            HashSet<int> resRwbIds = new HashSet<int>();

            foreach (var id in versickerungsIDs)
            {
                // A row whose TypUeberlauf is accepted by IsRKB counts only when the caller passes
                // IsRKB as true; every other row always counts.
                if (Regenwasserbehandlung.IsRKB(id.TypUeberlauf))
                {
                    if (IsRKB)
                    {
                        resRwbIds.Add(id.ID);
                    }
                }
                else
                {
                    resRwbIds.Add(id.ID);
                }
            }

            // With no candidate IDs, the Einstau table is not searched at all.
            if (resRwbIds.Count == 0)
            {
                return 0;
            }

            string strFilter;
            strFilter = "(Simulationstyp = '" + ((int)sSimtype).ToString() + "')";
            strFilter += " AND (IDRechenlauf = '" + iRL.ToString() + "')"; 
            DataRow[] drEinstau = dsKosimProcess.Einstau.Select(strFilter, null, DataViewRowState.CurrentRows);
            foreach (KosimProcess.EinstauRow einstauRow in drEinstau)
            {
                // Returns 1 at the first row whose building is of type REGENWASSERBEHANDLUNG and
                // among the collected IDs, so the result is only ever 0 or 1, not a count of
                // buildings.
                if(KosimSystem.GetTyp(ref dsKosimProcess,einstauRow.IDBauwerk) == Objekttyp.REGENWASSERBEHANDLUNG &&
                    resRwbIds.Contains(einstauRow.IDBauwerk))
                {
                    return 1;
                }
            }

            return 0;
        }

        /// <summary>
        /// Counts the rows of one simulation type and run whose building has one of the eleven
        /// types that Write sorts into its two report groups; rows of other types are skipped. The
        /// count is per row, not per building, and visibility is not checked.
        /// </summary>
        public static int GetDSCountForPDF(ref KosimProcess dsKosimProcess, Simulationstyp sSimtype, int iRL)
        {
            string strFilter;
            strFilter = "(Simulationstyp = '" + ((int) sSimtype).ToString() + "')";
            strFilter += " AND (IDRechenlauf = '" + iRL.ToString() + "')";
            DataRow[] drEinstau = dsKosimProcess.Einstau.Select(strFilter, null, DataViewRowState.CurrentRows);

            int count = 0;
            foreach (KosimProcess.EinstauRow eRow in drEinstau)
            {
                switch (KosimSystem.GetTyp(ref dsKosimProcess, eRow.IDBauwerk))
                {
                    case KosimObjekt.Objekttyp.MULDE:
                        count++;
                        break;

                    case KosimObjekt.Objekttyp.REGENRUECKHALTEBECKEN:
                        count++;
                        break;

                    case KosimObjekt.Objekttyp.RIGOLE:
                        count++;
                        break;

                    case KosimObjekt.Objekttyp.DURCHLAUFBECKEN_IM_HAUPTSCHLUSS:
                        count++;
                        break;

                    case KosimObjekt.Objekttyp.DURCHLAUFBECKEN_IM_NEBENSCHLUSS:
                        count++;
                        break;

                    case KosimObjekt.Objekttyp.FANGBECKEN_IM_HAUPTSCHLUSS:
                        count++;
                        break;

                    case KosimObjekt.Objekttyp.FANGBECKEN_IM_NEBENSCHLUSS:
                        count++;
                        break;

                    case KosimObjekt.Objekttyp.MISCHWASSERBAUWERK:
                        count++;
                        break;

                    case KosimObjekt.Objekttyp.STAURAUMKANAL_OBENLIEGENDEENTLASTUNG:
                        count++;
                        break;

                    case KosimObjekt.Objekttyp.STAURAUMKANAL_UNTENLIEGENDEENTLASTUNG:
                        count++;
                        break;

                    case KosimObjekt.Objekttyp.REGENUEBERLAUF:
                        count++;
                        break;

                    default:
                        // do nothing!
                        break;
                }
            }
            return count;
        }

        /// <summary>
        /// Works like GetDSCountForPDF, but counts only rows of Mulde, Regenrückhaltebecken and
        /// Rigole, the types that go into the Write_BW section.
        /// </summary>
        internal static int GetDSCountForPDFGrafik(ref KosimProcess dsKosimProcess, Simulationstyp sSimtype, int iRL)
        {
            string strFilter;
            strFilter = "(Simulationstyp = '" + ((int)sSimtype).ToString() + "')";
            strFilter += " AND (IDRechenlauf = '" + iRL.ToString() + "')";
            DataRow[] drEinstau = dsKosimProcess.Einstau.Select(strFilter, null, DataViewRowState.CurrentRows);

            int count = 0;
            foreach (KosimProcess.EinstauRow eRow in drEinstau)
            {
                switch (KosimSystem.GetTyp(ref dsKosimProcess, eRow.IDBauwerk))
                {
                    case KosimObjekt.Objekttyp.MULDE:
                        count++;
                        break;

                    case KosimObjekt.Objekttyp.REGENRUECKHALTEBECKEN:
                        count++;
                        break;

                    case KosimObjekt.Objekttyp.RIGOLE:
                        count++;
                        break;

                    default:
                        // do nothing!
                        break;
                }
            }
            return count;
        }

        /// <summary>
        /// Gibt die Datenkultur für Datum/Zeit in .dat-Dateien an
        /// </summary>
        public static CultureInfo DATACULTURE = Simulationsgrunddaten.DATACULTURE;
        #endregion
    }
}
