/*
 * Aggregates the Mischwasserbauwerk data of one simulation type and Rechenlauf into balance rows
 * and exports them through a ProcessWriter. Calculate sums the inventory rows into one
 * MischwasserbauwerkBilanz row. CalculateProzess then stores that row twice, once with LFZ and
 * once with MJW process sums, and CalculateSG adds one MischwasserbauwerkBilanzSG row per
 * Stoffgröße for each. Calculate also derives an AFS discharge load from several MJW process
 * tables and, for the fiktives Zentralbecken type, copies it into A128 rows. Write later emits one
 * header line and one line per stored balance row, with WriteSG appending the per-Stoffgröße
 * blocks, so header order and data order must match.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Text;
using Evdania.Kosim.Data.Inventory;

namespace Evdania.Kosim.Data.Process
{
    /// <summary>
    /// Implementiert Bilanz der Mischwasserbauwerke
    /// </summary>
    public class MischwasserbauwerkBilanz : KosimObjekt
    {
        #region ... Methods     ...
        #region ... private     ...

        /// <summary>
        /// Initialisiert die erste Datentabellen-Zeile der Bilanzen aller Mischwasserbauwerke.
        /// </summary>
        /// <param name="row">Zeile der Tabelle der neuen Zeile der Tabelle KosimProcess.MischwasserbauwerkBilanz.</param>
        private static void RowInit( ref KosimProcess.MischwasserbauwerkBilanzRow row )
        {
            // Every new balance row takes a fresh ID from ProcessManager. All columns are then set
            // explicitly so the += accumulations in Calculate and CalculateProzess start from zero
            // and the typed getters used in Write find a value.
            row.ID = ProcessManager.GetFreeID();
            row.Simulationstyp = 0;
            row.IDRechenlauf = 0;
            row.Prozesstyp = 0;
            row.TypMischwasserbauwerk = 0;
            row.Laenge = 0f;
            row.Breite = 0f;
            row.Tiefe = 0f;
            row.Abefkum = 0f;
            row.Abef = 0f;
            row.Ateilbefkum = 0f;
            row.Ateilbef = 0f;
            row.Aunbefkum = 0f;
            row.Aunbef = 0f;
            row.Anatkum = 0f;
            row.Anat = 0f;
            row.Ageskum = 0f;
            row.Ages = 0f;
            row.NGm = 0f;
            row.Tf = 0f;
            row.Einstauhoehe = 0f;
            row.Vstat = 0f;
            row.VstatProHektar = 0f;
            row.Vbecken = 0f;
            row.VbeckenProHektar = 0f;
            row.Vvorh = 0f;
            row.Vmin = 0f;
            row.mmin = 0f;
            row.Qkrit = 0f;
            row.qa = 0f;
            row.Zuschlag = 0f;
            row.Qdrmax = 0f;
            row.Te = 0f;
            row.Qr = 0f;
            row.QKuemax = 0f;
            row.QBuemax = 0f;
            row.Vs = 0f;
            row.Vskum = 0f;
            row.Qs24 = 0f;
            row.Qf24 = 0f;
            row.Qf24prz = 0f;
            row.Qt24 = 0f;
            row.Qsx = 0f;
            row.Qtx = 0f;
            row.X = 0f;
            row.nM177 = 0f;
            row.nA198 = 0f;
            row.QrT24 = 0f;
            row.AuA128 = 0f;

            // Event counts and durations; CalculateProzess resets these again before summing the
            // process rows.
            row.Nein = 0;
            row.Neind = 0;
            row.Tein = 0;
            row.NBue = 0;
            row.NBued = 0;
            row.TBue = 0;
            row.NKue = 0;
            row.NKued = 0;
            row.TKue = 0;
            row.Nue = 0;
            row.Nued = 0;
            row.Tue = 0;

            row.VQzu = 0f;
            row.QzuMax = 0f;
            row.VQBue = 0f;
            row.QBueMaxProzess = 0f;
            row.VQKue = 0f;
            row.QKueMaxProzess = 0f;
            row.VQue = 0f;
            row.QueMax = 0f;
            row.VQabdr = 0f;

            // Error and ratio fields; E0 keeps this 0 when the summed VQR stays 0, because
            // CalculateProzess only assigns E0 for a nonzero VQR.
            row.VolFehler = 0f;
            row.VolFehlerProzent = 0;
            row.VQR = 0f;
            row.E0 = 0;
            row.Mvorh = 0f;

            // Stays 0 until Calculate writes the computed AFS load into the LFZ row after it has
            // been stored.
            row.StoffaustragKaAblaufAFS = 0f;

            // QkritA102 is summed in Calculate and written right after Qkrit in both header and
            // data lines.
            row.QkritA102 = 0;
        }

        /// <summary>
        /// Initialisiert eine Datenzeile der Rückstoffgrößen Bilanzen aller Mischwasserbauwerke.
        /// </summary>
        /// <param name="row">Datenzeile.</param>
        private static void RowInitSG( ref KosimProcess.MischwasserbauwerkBilanzSGRow row )
        {
            // Each per-Stoffgröße row also gets its own fresh ID, so one balance row with n
            // Stoffgrößen consumes n further IDs.
            row.ID = ProcessManager.GetFreeID();
            row.Simulationstyp = 0;
            row.IDRechenlauf = 0;
            row.Prozesstyp = 0;
            row.IDStoffgroesse = 0;
            // An empty name stays in the row only if CalculateSG does not overwrite it;
            // CalculateSG always sets it from Stoffgroessen.GetBezeichnung.
            row.Stoffgroesse = "";
            // Ct, Cr, Absetzwirkung and SFues receive no other value in CalculateSG, so they are
            // exported with these initial values.
            row.Ct = 0;
            row.Cr = 0;
            row.Absetzwirkung = 0;
            row.SFzu = 0;
            row.Czu = 0f;
            row.SFBue = 0f;
            row.CBue = 0f;
            row.SFKue = 0f;
            row.CKue = 0f;
            row.SFQdr = 0;
            row.Cdr = 0;
            row.FFehler = 0f;
            row.FFehlerProzent = 0f;
            row.SFue = 0;
            row.Cue = 0f;
            row.SFues = 0f;
            row.SFueskum = 0;
            row.Zuschlag = 0f;
            row.ZuschlagKg = 0f;
            row.SFuein128 = 0f;
            row.SFueskumA102 = 0f;
        }

        /// <summary>
        /// Schreibt die Bilanz der Mischwasserbauwerke in eine temporäre csv-Datei.
        /// </summary>
        /// <param name="dsKosimProcess">Kosim Prozess Dataset</param>
        /// <param name="simtype">Simulationstyp.</param>
        /// <param name="pw">Schnittstellen-Objekt.</param>
        public static void Write( ref KosimProcess dsKosimProcess, Simulationstyp simtype, ref ProcessWriter pw )
        {
            // The simulation type is compared as a quoted integer string inside the
            // DataTable.Select expression, for example "(Simulationstyp = '2')".
            String filter = "(Simulationstyp = '" + (int) simtype + "')";
            String sort = "IDRechenlauf";
            // Sorting by IDRechenlauf groups the LFZ and MJW rows of the same run next to each
            // other in the output. CurrentRows skips deleted rows.
            DataRow[] rows = dsKosimProcess.MischwasserbauwerkBilanz.Select( filter, sort, DataViewRowState.CurrentRows );
            Boolean isFirst = true;
            foreach (KosimProcess.MischwasserbauwerkBilanzRow row in rows)
            {
                // The header is written lazily, only when a first matching row exists. With no
                // rows for this simulation type the file receives neither header nor data.
                if (isFirst)
                {
                    // The number of Stoffgrößen decides how often the per-Stoffgröße header block
                    // repeats. The data lines get as many blocks as WriteSG finds rows, so both
                    // counts must agree for columns to line up.
                    Int32 sgAnzahl = Stoffgroessen.GetAnzahl( ref dsKosimProcess, simtype );
                    WriteHeader( ref pw, sgAnzahl );
                    isFirst = false;
                }
                // The first column of each data line is the localized record label, matching the
                // "MWBBilanz_Typ" column that opens the header.
                pw.Write( ProcessManager.rmStr.GetString( "MWB_Bilanz" ) );
                pw.Write( row.Simulationstyp );
                pw.Write( row.IDRechenlauf );
                pw.Write( row.Prozesstyp );

                pw.Write( row.TypMischwasserbauwerk );
                pw.Write( row.Laenge );
                pw.Write( row.Breite );
                pw.Write( row.Tiefe );
                pw.Write( row.Abefkum );
                pw.Write( row.Abef );
                pw.Write( row.Ateilbefkum );
                pw.Write( row.Ateilbef );
                pw.Write( row.Aunbefkum );
                pw.Write( row.Aunbef );
                pw.Write( row.Anatkum );
                pw.Write( row.Anat );
                pw.Write( row.Ageskum );
                pw.Write( row.Ages );
                pw.Write( row.NGm );

                pw.Write( row.Tf );
                pw.Write( row.Einstauhoehe );
                pw.Write( row.Vstat );
                pw.Write( row.VstatProHektar );
                pw.Write( row.Vbecken );
                pw.Write( row.VbeckenProHektar );
                pw.Write( row.Vvorh );
                pw.Write( row.Vmin );
                pw.Write( row.mmin );

                pw.Write( row.Qkrit );
                pw.Write( row.QkritA102 );
                pw.Write( row.qa );
                pw.Write( row.Zuschlag );
                pw.Write( row.Qdrmax );
                pw.Write( row.Te );
                pw.Write( row.Qr );
                pw.Write( row.QKuemax );
                pw.Write( row.QBuemax );
                pw.Write( row.Vs );
                pw.Write( row.Vskum );
                pw.Write( row.Qs24 );
                pw.Write( row.Qf24 );
                pw.Write( row.Qf24prz );
                pw.Write( row.Qt24 );
                pw.Write( row.Qsx );
                pw.Write( row.Qtx );
                pw.Write( row.X );
                pw.Write( row.nM177 );
                pw.Write( row.nA198 );
                pw.Write( row.QrT24 );
                pw.Write( row.AuA128 );

                pw.Write( row.Nein );
                pw.Write( row.Neind );
                pw.Write( row.Tein );
                pw.Write( row.NBue );
                pw.Write( row.NBued );
                pw.Write( row.TBue );
                pw.Write( row.NKue );
                pw.Write( row.NKued );
                pw.Write( row.TKue );
                pw.Write( row.Nue );
                pw.Write( row.Nued );
                pw.Write( row.Tue );

                pw.Write( row.VQzu );
                pw.Write( row.QzuMax );
                pw.Write( row.VQBue );
                pw.Write( row.QBueMaxProzess );
                pw.Write( row.VQKue );
                pw.Write( row.QKueMaxProzess );
                pw.Write( row.VQue );
                pw.Write( row.QueMax );
                pw.Write( row.VQabdr );

                pw.Write( row.VolFehler );
                pw.Write( row.VolFehlerProzent );
                pw.Write( row.VQR );
                pw.Write( row.E0 );
                pw.Write( row.Mvorh );

                // Appends one block per matching Stoffgröße row of the same run, process type and
                // simulation type. It must come after all main columns and before NextLine, or the
                // per-Stoffgröße blocks would shift under the wrong header columns.
                WriteSG( ref dsKosimProcess, simtype, ref pw, row.IDRechenlauf, row.Prozesstyp );

                // Ends the data line only after the per-Stoffgröße blocks, because WriteSG itself
                // never ends a line.
                pw.NextLine();
            }
        }

        /// <summary>
        /// Schreibt die Header-Zeile der Schnittstelle.
        /// </summary>
        /// <param name="pw">Schnittstellen-Objekt.</param>
        /// <param name="sgAnzahl">Anzahl der zuschreibenden Stoffgrößen.</param>
        private static void WriteHeader( ref ProcessWriter pw, Int32 sgAnzahl )
        {
            // Column labels come from the ProcessManager resource strings. Each Write here must
            // stay in the same position as the matching value written in Write.
            pw.Write( ProcessManager.rmStr.GetString( "MWBBilanz_Typ" ) );
            pw.Write( ProcessManager.rmStr.GetString( "MWBBilanz_Simulationstyp" ) );
            pw.Write( ProcessManager.rmStr.GetString( "MWBBilanz_IDRechenlauf" ) );
            pw.Write( ProcessManager.rmStr.GetString( "MWBBilanz_Prozesstyp" ) );

            pw.Write( ProcessManager.rmStr.GetString( "MWBBilanz_TypMischwasserbauwerk" ) );
            pw.Write( ProcessManager.rmStr.GetString( "MWBBilanz_Laenge" ) );
            pw.Write( ProcessManager.rmStr.GetString( "MWBBilanz_Breite" ) );
            pw.Write( ProcessManager.rmStr.GetString( "MWBBilanz_Tiefe" ) );
            pw.Write( ProcessManager.rmStr.GetString( "MWBBilanz_Abefkum" ) );
            pw.Write( ProcessManager.rmStr.GetString( "MWBBilanz_Abef" ) );
            pw.Write( ProcessManager.rmStr.GetString( "MWBBilanz_Ateilbefkum" ) );
            pw.Write( ProcessManager.rmStr.GetString( "MWBBilanz_Ateilbef" ) );
            pw.Write( ProcessManager.rmStr.GetString( "MWBBilanz_Aunbefkum" ) );
            pw.Write( ProcessManager.rmStr.GetString( "MWBBilanz_Aunbef" ) );
            pw.Write( ProcessManager.rmStr.GetString( "MWBBilanz_Anatkum" ) );
            pw.Write( ProcessManager.rmStr.GetString( "MWBBilanz_Anat" ) );
            pw.Write( ProcessManager.rmStr.GetString( "MWBBilanz_Ageskum" ) );
            pw.Write( ProcessManager.rmStr.GetString( "MWBBilanz_Ages" ) );
            pw.Write( ProcessManager.rmStr.GetString( "MWBBilanz_NGm" ) );

            pw.Write( ProcessManager.rmStr.GetString( "MWBBilanz_Tf" ) );
            pw.Write( ProcessManager.rmStr.GetString( "MWBBilanz_Einstauhoehe" ) );
            pw.Write( ProcessManager.rmStr.GetString( "MWBBilanz_Vstat" ) );
            pw.Write( ProcessManager.rmStr.GetString( "MWBBilanz_VstatProHektar" ) );
            pw.Write( ProcessManager.rmStr.GetString( "MWBBilanz_Vbecken" ) );
            pw.Write( ProcessManager.rmStr.GetString( "MWBBilanz_VbeckenProHektar" ) );
            pw.Write( ProcessManager.rmStr.GetString( "MWBBilanz_Vvorh" ) );
            pw.Write( ProcessManager.rmStr.GetString( "MWBBilanz_Vmin" ) );
            pw.Write( ProcessManager.rmStr.GetString( "MWBBilanz_mmin" ) );

            pw.Write( ProcessManager.rmStr.GetString( "MWBBilanz_Qkrit" ) );
            // QkritA102 sits between Qkrit and qa here exactly as in the data line. Moving one
            // side without the other shifts every later column.
            pw.Write( ProcessManager.rmStr.GetString( "MWBBilanz_QkritA102" ) );
            pw.Write( ProcessManager.rmStr.GetString( "MWBBilanz_qa" ) );
            pw.Write( ProcessManager.rmStr.GetString( "MWBBilanz_Zuschlag" ) );
            pw.Write( ProcessManager.rmStr.GetString( "MWBBilanz_Qdrmax" ) );
            pw.Write( ProcessManager.rmStr.GetString( "MWBBilanz_Te" ) );
            pw.Write( ProcessManager.rmStr.GetString( "MWBBilanz_Qr" ) );
            pw.Write( ProcessManager.rmStr.GetString( "MWBBilanz_QKuemax" ) );
            pw.Write( ProcessManager.rmStr.GetString( "MWBBilanz_QBuemax" ) );
            pw.Write( ProcessManager.rmStr.GetString( "MWBBilanz_Vs" ) );
            pw.Write( ProcessManager.rmStr.GetString( "MWBBilanz_Vskum" ) );
            pw.Write( ProcessManager.rmStr.GetString( "MWBBilanz_Qs24" ) );
            pw.Write( ProcessManager.rmStr.GetString( "MWBBilanz_Qf24" ) );
            pw.Write( ProcessManager.rmStr.GetString( "MWBBilanz_Qf24prz" ) );
            pw.Write( ProcessManager.rmStr.GetString( "MWBBilanz_Qt24" ) );
            pw.Write( ProcessManager.rmStr.GetString( "MWBBilanz_Qsx" ) );
            pw.Write( ProcessManager.rmStr.GetString( "MWBBilanz_Qtx" ) );
            pw.Write( ProcessManager.rmStr.GetString( "MWBBilanz_X" ) );
            pw.Write( ProcessManager.rmStr.GetString( "MWBBilanz_nM177" ) );
            pw.Write( ProcessManager.rmStr.GetString( "MWBBilanz_nA198" ) );
            pw.Write( ProcessManager.rmStr.GetString( "MWBBilanz_QrT24" ) );
            pw.Write( ProcessManager.rmStr.GetString( "MWBBilanz_AuA128" ) );

            pw.Write( ProcessManager.rmStr.GetString( "MWBBilanz_Nein" ) );
            pw.Write( ProcessManager.rmStr.GetString( "MWBBilanz_Neind" ) );
            pw.Write( ProcessManager.rmStr.GetString( "MWBBilanz_Tein" ) );
            pw.Write( ProcessManager.rmStr.GetString( "MWBBilanz_NBue" ) );
            pw.Write( ProcessManager.rmStr.GetString( "MWBBilanz_NBued" ) );
            pw.Write( ProcessManager.rmStr.GetString( "MWBBilanz_TBue" ) );
            pw.Write( ProcessManager.rmStr.GetString( "MWBBilanz_NKue" ) );
            pw.Write( ProcessManager.rmStr.GetString( "MWBBilanz_NKued" ) );
            pw.Write( ProcessManager.rmStr.GetString( "MWBBilanz_TKue" ) );
            pw.Write( ProcessManager.rmStr.GetString( "MWBBilanz_Nue" ) );
            pw.Write( ProcessManager.rmStr.GetString( "MWBBilanz_Nued" ) );
            pw.Write( ProcessManager.rmStr.GetString( "MWBBilanz_Tue" ) );

            pw.Write( ProcessManager.rmStr.GetString( "MWBBilanz_VQzu" ) );
            pw.Write( ProcessManager.rmStr.GetString( "MWBBilanz_QzuMax" ) );
            pw.Write( ProcessManager.rmStr.GetString( "MWBBilanz_VQBue" ) );
            // The process maxima use their own resource keys, distinguishing them from the QBuemax
            // and QKuemax inventory sums written earlier in the line.
            pw.Write( ProcessManager.rmStr.GetString( "MWBBilanz_QBueMax_Process" ) );
            pw.Write( ProcessManager.rmStr.GetString( "MWBBilanz_VQKue" ) ); ;
            pw.Write( ProcessManager.rmStr.GetString( "MWBBilanz_QKueMax_Process" ) );
            pw.Write( ProcessManager.rmStr.GetString( "MWBBilanz_VQue" ) );
            pw.Write( ProcessManager.rmStr.GetString( "MWBBilanz_QueMax" ) );
            pw.Write( ProcessManager.rmStr.GetString( "MWBBilanz_VQabdr" ) );

            pw.Write( ProcessManager.rmStr.GetString( "MWBBilanz_VolFehler" ) );
            pw.Write( ProcessManager.rmStr.GetString( "MWBBilanz_VolFehlerProzent" ) );
            pw.Write( ProcessManager.rmStr.GetString( "MWBBilanz_VQR" ) );
            pw.Write( ProcessManager.rmStr.GetString( "MWBBilanz_E0" ) );
            pw.Write( ProcessManager.rmStr.GetString( "MWBBilanz_Mvorh" ) );
            // Repeats the 22-column block once per Stoffgröße. With sgAnzahl = 3 the header gains
            // 66 columns after Mvorh, and with 0 it gains none.
            for (int i = 0; i < sgAnzahl; i++)
            {
                WriteHeaderSG( ref pw );
            }

            // Closes the header line, so the first data line from Write starts on a new line.
            pw.NextLine();
        }

        /// <summary>
        /// Schreibt die Datenzeilen der Rückstoffgrößen der Schnittstelle.
        /// </summary>
        /// <param name="dsKosimProcess">Dataset.</param>
        /// <param name="simtype">Simulationstyp.</param>
        /// <param name="pw">Prozess-Writer</param>
        /// <param name="rl">ID des Rechenlaufs.</param>
        /// <param name="prozesstyp">Typ des Prozesses.</param>
        public static void WriteSG( ref KosimProcess dsKosimProcess, Simulationstyp simtype, ref ProcessWriter pw, Int32 rl, Int32 prozesstyp)
        {
            // Selects the per-Stoffgröße rows that belong to exactly one balance row. Run, process
            // type and simulation type together identify it, because LFZ and MJW rows share the
            // same run.
            String filter = "(IDRechenlauf = '" + rl + "')";
            filter += " AND (Prozesstyp = '" + prozesstyp + "')";
            filter += " AND (Simulationstyp = '" + (int) simtype + "')";
            // Ordering by IDStoffgroesse keeps the blocks in ascending Stoffgröße order, the same
            // order CalculateSG creates them in (1 to countSG).
            String sort = "IDStoffgroesse";

            // Writes nothing if no rows match, leaving the data line shorter than the header.
            foreach (KosimProcess.MischwasserbauwerkBilanzSGRow rowSG in dsKosimProcess.MischwasserbauwerkBilanzSG.Select(
                filter, sort, DataViewRowState.CurrentRows ))
            {
                // The 22 values per row follow the order of WriteHeaderSG one for one. Adding a
                // field here requires adding its label there at the same position.
                pw.Write( rowSG.IDStoffgroesse );
                pw.Write( rowSG.Stoffgroesse );
                pw.Write( rowSG.Ct );
                pw.Write( rowSG.Cr );
                pw.Write( rowSG.Absetzwirkung );
                pw.Write( rowSG.SFzu );
                pw.Write( rowSG.Czu );
                pw.Write( rowSG.SFBue );
                pw.Write( rowSG.CBue );
                pw.Write( rowSG.SFKue );
                pw.Write( rowSG.CKue );
                pw.Write( rowSG.SFQdr );
                pw.Write( rowSG.Cdr );
                pw.Write( rowSG.FFehler );
                pw.Write( rowSG.FFehlerProzent );
                pw.Write( rowSG.SFue );
                pw.Write( rowSG.Cue );
                pw.Write( rowSG.SFues );
                pw.Write( rowSG.SFueskum );
                pw.Write( rowSG.Zuschlag );
                pw.Write( rowSG.ZuschlagKg );
                pw.Write( rowSG.SFuein128 );
            }
        }

        /// <summary>
        /// Schreibt die Header-Zeile der Schnittstelle im Zuge der Rückstoffgrößen Bilanzen.
        /// </summary>
        /// <param name="pw">Schnittstellen-Objekt.</param>
        private static void WriteHeaderSG( ref ProcessWriter pw )
        {
            // One label block for a single Stoffgröße. WriteHeader calls this once per Stoffgröße,
            // so the labels carry no index and repeat identically.
            pw.Write( ProcessManager.rmStr.GetString( "MWBBilanz_IDStoffgroesse" ) );
            pw.Write( ProcessManager.rmStr.GetString( "MWBBilanz_Stoffgroesse" ) );
            pw.Write( ProcessManager.rmStr.GetString( "MWBBilanz_Ct" ) );
            pw.Write( ProcessManager.rmStr.GetString( "MWBBilanz_Cr" ) );
            pw.Write( ProcessManager.rmStr.GetString( "MWBBilanz_Absetzwirkung" ) );
            pw.Write( ProcessManager.rmStr.GetString( "MWBBilanz_SFzu" ) );
            pw.Write( ProcessManager.rmStr.GetString( "MWBBilanz_Czu" ) );
            pw.Write( ProcessManager.rmStr.GetString( "MWBBilanz_SFBue" ) );
            pw.Write( ProcessManager.rmStr.GetString( "MWBBilanz_CBue" ) );
            pw.Write( ProcessManager.rmStr.GetString( "MWBBilanz_SFKue" ) );
            pw.Write( ProcessManager.rmStr.GetString( "MWBBilanz_CKue" ) );
            pw.Write( ProcessManager.rmStr.GetString( "MWBBilanz_SFQdr" ) );
            pw.Write( ProcessManager.rmStr.GetString( "MWBBilanz_Cdr" ) );
            pw.Write( ProcessManager.rmStr.GetString( "MWBBilanz_FFehler" ) );
            pw.Write( ProcessManager.rmStr.GetString( "MWBBilanz_FFehlerProzent" ) );
            pw.Write( ProcessManager.rmStr.GetString( "MWBBilanz_SFue" ) );
            pw.Write( ProcessManager.rmStr.GetString( "MWBBilanz_Cue" ) );
            pw.Write( ProcessManager.rmStr.GetString( "MWBBilanz_SFues" ) );
            pw.Write( ProcessManager.rmStr.GetString( "MWBBilanz_SFueskum" ) );
            pw.Write( ProcessManager.rmStr.GetString( "MWBBilanz_Zuschlag" ) );
            pw.Write( ProcessManager.rmStr.GetString( "MWBBilanz_ZuschlagKg" ) );
            pw.Write( ProcessManager.rmStr.GetString( "MWBBilanz_SFuein128" ) );
        }

        #endregion
        #region ... public      ...


        /// <summary>
        /// Berechnet die Komponenten der Bilanz der Mischwasserbauwerke.
        /// </summary>
        /// <param name="dsKosimProcess">Prozessdaten.</param>
        /// <param name="dsKosimInventory">Inventardaten.</param>
        /// <param name="idRL">ID des aktuellen Rechenlaufs.</param>
        /// <param name="countSG">Anzahl der vorhandenen Stoffgrößen.</param>
        /// <param name="simtype">Simulationstyp.</param>
        public static void Calculate( ref KosimProcess dsKosimProcess, Inventory.KosimInventory dsKosimInventory,
          Int32 idRL, Int32 countSG, Simulationstyp simtype )
        {
            // Both filter terms use quoted integers. The same string is passed on to
            // CalculateProzess to select the matching process rows.
            String filter = "(Simulationstyp = '" + (int) simtype + "')";
            filter += " AND (IDRechenlauf = '" + idRL + "')";

            // Builds a view of the inventory rows of all Mischwasserbauwerke for this simulation
            // type and run. CurrentRows excludes deleted rows.
            DataView drvMisch = new DataView( dsKosimProcess.MischwasserbauwerkBestand, filter, null,
                DataViewRowState.CurrentRows );

            // With no inventory rows for this run, no balance, no per-Stoffgröße row and no AFS
            // load is produced.
            if (drvMisch.Count > 0)
            {
                //LFZ
                KosimProcess.MischwasserbauwerkBilanzRow rowB = dsKosimProcess.MischwasserbauwerkBilanz.NewMischwasserbauwerkBilanzRow();
                // Only the ID and zeroed fields are set here. Prozesstyp is assigned later in
                // CalculateProzess.
                RowInit( ref rowB );

                rowB.Simulationstyp = (int) simtype;
                rowB.IDRechenlauf = idRL;

                // Every listed inventory column is summed over all structures, including geometry
                // such as Laenge and Tiefe. Each value is cast directly to float, so a column of
                // another type or a DBNull throws an InvalidCastException.
                foreach (DataRowView drvMischwasserbauwerkP in drvMisch)
                {
                    rowB.Laenge += (float) drvMischwasserbauwerkP["Laenge"];
                    rowB.Breite += (float) drvMischwasserbauwerkP["Breite"];
                    rowB.Tiefe += (float) drvMischwasserbauwerkP["Tiefe"];
                    rowB.Abefkum += (float) drvMischwasserbauwerkP["Abefkum"];
                    rowB.Abef += (float) drvMischwasserbauwerkP["Abef"];
                    rowB.Ateilbefkum += (float) drvMischwasserbauwerkP["Ateilbefkum"];
                    rowB.Ateilbef += (float) drvMischwasserbauwerkP["Ateilbef"];
                    rowB.Aunbefkum += (float) drvMischwasserbauwerkP["Aunbefkum"];
                    rowB.Aunbef += (float) drvMischwasserbauwerkP["Aunbef"];
                    rowB.Anatkum += (float) drvMischwasserbauwerkP["Anatkum"];
                    rowB.Anat += (float) drvMischwasserbauwerkP["Anat"];
                    rowB.Ageskum += (float) drvMischwasserbauwerkP["Ageskum"];
                    rowB.Ages += (float) drvMischwasserbauwerkP["Ages"];
                    rowB.Tf += (float) drvMischwasserbauwerkP["Tf"];
                    rowB.Einstauhoehe += (float) drvMischwasserbauwerkP["Einstauhoehe"];
                    rowB.Vstat += (float) drvMischwasserbauwerkP["Vstat"];
                    rowB.Vbecken += (float) drvMischwasserbauwerkP["Vbecken"];
                    rowB.Vvorh += (float) drvMischwasserbauwerkP["Vvorh"];
                    rowB.Qkrit += (float) drvMischwasserbauwerkP["Qkrit"];
                    rowB.QkritA102 += (float) drvMischwasserbauwerkP["QkritA102"];
                    rowB.qa += (float) drvMischwasserbauwerkP["qa"];
                    rowB.Zuschlag += (float) drvMischwasserbauwerkP["Zuschlag"];
                    rowB.Qdrmax += (float) drvMischwasserbauwerkP["Qdrmax"];
                    rowB.Te += (float) drvMischwasserbauwerkP["Te"];
                    rowB.Qr += (float) drvMischwasserbauwerkP["Qr"];
                    rowB.QKuemax += (float) drvMischwasserbauwerkP["QKuemax"];
                    rowB.QBuemax += (float) drvMischwasserbauwerkP["QBuemax"];
                    rowB.Qs24 += (float) drvMischwasserbauwerkP["Qs24"];
                    rowB.Qf24 += (float) drvMischwasserbauwerkP["Qf24"];
                    rowB.Qt24 += (float) drvMischwasserbauwerkP["Qt24"];
                    rowB.Qsx += (float) drvMischwasserbauwerkP["Qsx"];
                    rowB.Qtx += (float) drvMischwasserbauwerkP["Qtx"];
                    rowB.QrT24 += (float) drvMischwasserbauwerkP["QrT24"];
                    rowB.AuA128 += (float) drvMischwasserbauwerkP["AuA128"];
                }
                // Derives the percentage share of Qf24 in Qs24 from the sums. For example, Qf24 =
                // 2 and Qs24 = 8 give 25. A zero Qs24 leaves the initial 0.
                if (rowB.Qs24 != 0)
                {
                    rowB.Qf24prz = ( rowB.Qf24 / rowB.Qs24 ) * 100;
                }
                // Vskum is the summed Vvorh per summed Abef, for example 600 / 20 = 30, and stays
                // 0 when Abef is 0.
                if (rowB.Abef != 0)
                {
                    rowB.Vskum = rowB.Vvorh / rowB.Abef;
                }
                // Both per-hectare values divide by the cumulative area Abefkum. For example,
                // Vstat = 1500 and Abefkum = 50 give 30.
                if (rowB.Abefkum != 0)
                {
                    rowB.VstatProHektar = rowB.Vstat / rowB.Abefkum;
                    rowB.VbeckenProHektar = rowB.Vbecken / rowB.Abefkum;
                }
                // Fills the LFZ process sums and adds rowB to the table, then adds its
                // per-Stoffgröße rows. From this point rowB is a stored row, so later assignments
                // to it change the table content.
                CalculateProzess( ref dsKosimProcess, idRL, countSG, simtype, ref rowB, filter, Processtyp.LFZ );

                // The MJW row is created only after the LFZ call, so it can take over the already
                // summed inventory values.
                KosimProcess.MischwasserbauwerkBilanzRow rowBilanzZentral = dsKosimProcess.MischwasserbauwerkBilanz.NewMischwasserbauwerkBilanzRow();
                RowInit( ref rowBilanzZentral );
                // Copying ItemArray carries over every column of rowB, so the MJW row starts with
                // the same summed geometry and flow values. The simulation type and run are set
                // again below, and CalculateProzess resets and refills the process fields.
                rowBilanzZentral.ItemArray = rowB.ItemArray;
                rowBilanzZentral.Simulationstyp = (int) simtype;
                rowBilanzZentral.IDRechenlauf = idRL;
                // Adds the MJW variant as a second stored row for the same run, with its own
                // per-Stoffgröße rows.
                CalculateProzess( ref dsKosimProcess, idRL, countSG, simtype, ref rowBilanzZentral, filter, Processtyp.MJW );

                //Berechnung des Stoffaustrages des bestehenden Mischwasserbauwerkes
                Double qKA = 0;
                // qKA, qA and qAbdr are gathered from whole process tables without filtering on
                // the current Rechenlauf. Only the simulation type is checked.
                Double qA = 0;
                Double qAbdr = 0;
                // Adds the VQBasis of every Aussengebiet MJW row whose simulation type is either
                // Nachweis or fiktives Zentralbecken. Rows of other types are ignored.
                foreach (KosimProcess.AussengebietProzessMJWRow row in dsKosimProcess.AussengebietProzessMJW)
                {
                    if (row.Simulationstyp == (int) Simulationstyp.KOSIM_NACHWEIS)
                    {
                        qA += row.VQBasis;
                    }
                    else if (row.Simulationstyp == (int) Simulationstyp.KOSIM_FIKTIVES_ZENTRALBECKEN)
                    {
                        qA += row.VQBasis;
                    }
                }

                // Assigns instead of adding, so with several Nachweis rows the VQzu of the last
                // one in table order remains in qKA.
                foreach (KosimProcess.KlaeranlageProzessMJWRow row in dsKosimProcess.KlaeranlageProzessMJW)
                {
                    if (row.Simulationstyp == (int)Simulationstyp.KOSIM_NACHWEIS)
                    {
                        qKA = row.VQzu;
                    }
                }
                // Runs after the Kläranlage loop. A matching fiktives Zentralbecken row therefore
                // overrides any Nachweis value, and the last matching row wins.
                foreach (KosimProcess.MischwasserbauwerkProzessMJWRow row in dsKosimProcess.MischwasserbauwerkProzessMJW)
                {
                    // The name comparison ignores case, so "fiktives zentralbecken" also matches.
                    if (row.Simulationstyp == (int)Simulationstyp.KOSIM_FIKTIVES_ZENTRALBECKEN && String.Compare(row.Bezeichnung, "Fiktives Zentralbecken", true) == 0)
                    {
                        qKA = row.VQabdr;
                    }
                }
                // Gebiet and Einzeleinleiter VQT values of both simulation types are added into
                // the same qAbdr total.
                foreach (KosimProcess.GebietProzessMJWRow row in dsKosimProcess.GebietProzessMJW)
                {
                    if (row.Simulationstyp == (int) Simulationstyp.KOSIM_NACHWEIS)
                    {
                        qAbdr += row.VQT;
                    }
                    else if (row.Simulationstyp == (int) Simulationstyp.KOSIM_FIKTIVES_ZENTRALBECKEN)
                    {
                        qAbdr += row.VQT;
                    }
                }
                foreach (KosimProcess.EinzeleinleiterProzessMJWRow row in dsKosimProcess.EinzeleinleiterProzessMJW)
                {
                    if (row.Simulationstyp == (int) Simulationstyp.KOSIM_NACHWEIS)
                    {
                        qAbdr += row.VQT;
                    }
                    else if (row.Simulationstyp == (int) Simulationstyp.KOSIM_FIKTIVES_ZENTRALBECKEN)
                    {
                        qAbdr += row.VQT;
                    }
                }
                // Worked example: with qKA = 1000, qAbdr = 300 and qA = 100, the result is (1000 −
                // 400) × 0.015 = 9. A negative difference gives a negative value. The row was
                // already added and the MJW copy was taken earlier, so only the stored LFZ row
                // receives it.
                rowB.StoffaustragKaAblaufAFS = (float) ( qKA - ( qAbdr + qA ) ) * 0.015f;

                // The A128 tables are updated only for the fiktives Zentralbecken simulation type.
                // For other types the load stays in the balance row alone.
                if (simtype == Simulationstyp.KOSIM_FIKTIVES_ZENTRALBECKEN)
                {
                    // Recomputes the same expression as above, including the float narrowing, so
                    // the A128 rows get the same value as the balance row.
                    Double frachtZbK = (float) ( qKA - ( qAbdr + qA ) ) * 0.015f;

                    // Sets the load on every process A128 row regardless of its run or type. The
                    // total is then the sum of this load and the row's EntlastungsfrachtAFS, for
                    // example 9 + 4 = 13.
                    foreach (KosimProcess.A128Row row in dsKosimProcess.A128)
                    {
                        row.StoffaustragKaAblaufAFS = frachtZbK;
                        row.StoffaustragGesamtAFS = row.StoffaustragKaAblaufAFS + row.EntlastungsfrachtAFS;
                    }
                    // In the inventory dataset only A128 rows with typk equal to 1 receive the
                    // load and the recomputed total.
                    foreach (Inventory.KosimInventory.A128Row row in dsKosimInventory.A128.Where( x => x.typk == 1 ))
                    {
                        row.StoffaustragKaAblaufAFS = frachtZbK;
                        row.StoffaustragGesamtAFS = row.StoffaustragKaAblaufAFS + row.EntlastungsfrachtAFS;
                    }
                }
            }
        }

        #endregion
        #region ... private     ...

        /// <summary>
        /// Berechnet separat nach Trennsystem und Mischsystem die Bilanz der Mischwasserbauwerke.
        /// </summary>
        /// <param name="dsKosimProcess">Prozessdaten.</param>
        /// <param name="idRL">ID des aktuellen Rechenlaufs.</param>
        /// <param name="countSG">Anzahl der vorhandenen Stoffgrößen.</param>
        /// <param name="simtype">Simulationstyp.</param>
        /// <param name="rowB">Datenzeile der Bilanz des Mischwasserbauwerks.</param>
        /// <param name="where">Bedingung zum filtern des Datasets.</param>
        /// <param name="pTyp">Prozesstyp.</param>
        private static void CalculateProzess( ref KosimProcess dsKosimProcess, Int32 idRL, Int32 countSG,
          Simulationstyp simtype, ref KosimProcess.MischwasserbauwerkBilanzRow rowB, String where,
          Processtyp pTyp )
        {
            // Chooses the LFZ or MJW process table. The same filter string from Calculate selects
            // the rows of this simulation type and run.
            DataView drv = null;
            if (pTyp == Processtyp.LFZ)
            {
                drv = new DataView( dsKosimProcess.MischwasserbauwerkProzessLFZ, where, null,
                    DataViewRowState.CurrentRows );
            }
            else if (pTyp == Processtyp.MJW)
            {
                drv = new DataView( dsKosimProcess.MischwasserbauwerkProzessMJW, where, null,
                    DataViewRowState.CurrentRows );
            }
            // Marks the row with its process type. Write and WriteSG later use this to tell the
            // LFZ and MJW rows of one run apart.
            rowB.Prozesstyp = (int) pTyp;
            // These fields are reset because the MJW row arrives as an ItemArray copy of the
            // filled LFZ row. Without the reset, the MJW sums would be added on top of the LFZ
            // sums.
            rowB.Nein = 0;
            rowB.Neind = 0;
            rowB.Tein = 0;
            rowB.NBue = 0;
            rowB.NBued = 0;
            rowB.TBue = 0;
            rowB.NKue = 0;
            rowB.NKued = 0;
            rowB.TKue = 0;
            rowB.Nue = 0;
            rowB.Nued = 0;
            rowB.Tue = 0;

            rowB.VQzu = 0f;
            rowB.QzuMax = 0f;
            rowB.VQBue = 0f;
            rowB.QBueMaxProzess = 0f;
            rowB.VQKue = 0f;
            rowB.QKueMaxProzess = 0f;
            rowB.VQue = 0f;
            rowB.QueMax = 0f;
            rowB.VQabdr = 0f;

            rowB.VolFehler = 0f;
            rowB.VolFehlerProzent = 0;
            rowB.VQR = 0;
            rowB.Mvorh = 0f;

            // Adds the process values of all structures in the view. Every column is cast directly
            // to float, so its stored type must be Single.
            foreach (DataRowView drvP in drv)
            {
                rowB.Nein += (float) drvP["Nein"];
                rowB.Neind += (float) drvP["Neind"];
                rowB.Tein += (float) drvP["Tein"];
                rowB.NBue += (float) drvP["NBue"];
                rowB.NBued += (float) drvP["NBued"];
                rowB.TBue += (float) drvP["TBue"];
                rowB.NKue += (float) drvP["NKue"];
                rowB.NKued += (float) drvP["NKued"];
                rowB.TKue += (float) drvP["TKue"];
                rowB.Nue += (float) drvP["Nue"];
                rowB.Nued += (float) drvP["Nued"];
                rowB.Tue += (float) drvP["Tue"];

                rowB.VQzu += (float) drvP["VQzu"];
                rowB.QzuMax += (float) drvP["QzuMax"];
                rowB.VQBue += (float) drvP["VQBue"];
                // The process columns QBueMax and QKueMax are kept in separate Prozess fields.
                // They do not overwrite the inventory sums QBuemax and QKuemax.
                rowB.QBueMaxProzess += (float) drvP["QBueMax"];
                rowB.VQKue += (float) drvP["VQKue"];
                rowB.QKueMaxProzess += (float) drvP["QKueMax"];
                rowB.VQue += (float) drvP["VQue"];
                rowB.QueMax += (float) drvP["QueMax"];
                rowB.VQabdr += (float) drvP["VQabdr"];

                rowB.VolFehler += (float) drvP["VolFehler"];
                rowB.VolFehlerProzent += (float) drvP["VolFehlerProzent"];
                rowB.VQR += (float) drvP["VQR"];
                rowB.Mvorh += (float) drvP["Mvorh"];
            }

            // E0 is the summed VQue as a percentage of the summed VQR. For example, VQue = 50 and
            // VQR = 200 give 25. It is skipped for VQR = 0.
            if (rowB.VQR != 0)
            {
                rowB.E0 = ( rowB.VQue / rowB.VQR ) * 100;
            }

            // The row must be added before CalculateSG runs. CalculateSG reads VQzu, VQue and the
            // other finished sums of rowB for the concentrations.
            dsKosimProcess.MischwasserbauwerkBilanz.AddMischwasserbauwerkBilanzRow( rowB );
            // Passes the simulation type stored in rowB rather than simtype. For both calls in
            // Calculate these values are the same.
            CalculateSG( ref dsKosimProcess, rowB, idRL, countSG, rowB.Simulationstyp, pTyp );
        }

        /// <summary>
        /// Berechnet für das aktuelle Mischwasserbauwerk die Rückstoffgrößen Bilanzen.
        /// </summary>
        /// <param name="dsKosimProcess">Prozess-Dataset.</param>
        /// <param name="rowB">Bilanz-Datenzeile des Mischwasserbauwerks.</param>
        /// <param name="idRL">ID des Rechenlaufs.</param>
        /// <param name="countSG">Anzahl der Rückstoffgrößen.</param>
        /// <param name="iSimtyp">Simulationstyp.</param>
        /// <param name="pTyp">Prozesstyp.</param>
        private static void CalculateSG( ref KosimProcess dsKosimProcess, KosimProcess.MischwasserbauwerkBilanzRow rowB,
          Int32 idRL, Int32 countSG, Int32 iSimtyp, Processtyp pTyp )
        {
            // Stoffgröße IDs are assumed to run from 1 to countSG. With countSG = 0 no
            // per-Stoffgröße rows are created.
            for (Int32 iSG = 1; iSG <= countSG; iSG++)
            {
                KosimProcess.MischwasserbauwerkBilanzSGRow rowBSG = dsKosimProcess.MischwasserbauwerkBilanzSG.NewMischwasserbauwerkBilanzSGRow();
                RowInitSG( ref rowBSG );

                rowBSG.Simulationstyp = iSimtyp;
                rowBSG.Prozesstyp = rowB.Prozesstyp;
                rowBSG.IDRechenlauf = idRL;
                rowBSG.IDStoffgroesse = iSG;
                // Looks up the display name through Stoffgroessen using the same simulation type,
                // so the exported name belongs to this ID.
                rowBSG.Stoffgroesse = Stoffgroessen.GetBezeichnung( ref dsKosimProcess, rowBSG.IDStoffgroesse, (Simulationstyp)rowBSG.Simulationstyp );

                // This filter is shared by the inventory view used for the debug output and by the
                // process view used for the sums.
                String filter = "(Simulationstyp = '" + iSimtyp + "')";
                filter += " AND (IDRechenlauf = '" + idRL + "')";
                filter += " AND (IDStoffgroesse = '" + iSG + "')";

                // The inventory view for this Stoffgröße only feeds the diagnostic output below.
                // Its values are not added to rowBSG.
                DataView drvMisch = new DataView( dsKosimProcess.MischwasserbauwerkBestandSG, filter, null,
                    DataViewRowState.CurrentRows );
                // Debug.WriteLine is conditional on the DEBUG symbol, so this loop produces output
                // only in debug builds.
                foreach (DataRowView drvMischwasserbauwerkSGB in drvMisch)
                {
                    Debug.WriteLine("Mischwasserbauwerk ID: " + drvMischwasserbauwerkSGB["ID"] + ", IDRechenlauf: " + drvMischwasserbauwerkSGB["IDRechenlauf"] + 
                        ", Simulationstyp: " + drvMischwasserbauwerkSGB["Simulationstyp"] + ", IDSG: " + drvMischwasserbauwerkSGB["IDStoffgroesse"] + 
                        ", SFUEinbeh: " + drvMischwasserbauwerkSGB["SFUEinbeh"]);
                }

                //LFZ oder MJW, hier können die Ergebnisse nur LFZ oder individuell ausgewertet werden wie RL-Reihe berechnet wurde!!!

                DataView drvSG = null;
                // The process view follows pTyp in the same way as CalculateProzess, so the LFZ
                // and MJW balance rows each sum their own process table.
                if (pTyp == Processtyp.LFZ)
                {
                    drvSG = new DataView( dsKosimProcess.MischwasserbauwerkProzessSGLFZ, filter, null,
                        DataViewRowState.CurrentRows );
                }
                else if (pTyp == Processtyp.MJW)
                {
                    drvSG = new DataView( dsKosimProcess.MischwasserbauwerkProzessSGMJW, filter, null,
                        DataViewRowState.CurrentRows );
                }

                //Mischwasserbauwerk ist nicht im Trennsystem
                foreach (DataRowView drvMischwasserbauwerkSGP in drvSG)
                {
                    // Each process row is looked up in KosimSystem by its ID. Any matching system
                    // row with IDTyp 3038 sets the flag and excludes the process row from the
                    // sums.
                    Boolean isTrennsystem = false;
                    // Scans the whole KosimSystem table for every process row, so the work grows
                    // with the number of process rows times the number of system rows.
                    foreach (KosimProcess.KosimSystemRow row in dsKosimProcess.KosimSystem
                        .AsEnumerable()
                        .Where( x =>
                            x.ID == (Int32) drvMischwasserbauwerkSGP["ID"] ))
                    {
                        if (row.IDTyp == 3038)
                        {
                            isTrennsystem = true;
                        }
                    }
                    // Only process rows without that IDTyp contribute. If no KosimSystem row
                    // matches the ID, the process row is included.
                    if (isTrennsystem == false)
                    {

                        // Each value is cast to Single. A DBNull or a value of another type throws
                        // an exception here.
                        rowBSG.SFzu += (Single) drvMischwasserbauwerkSGP["SFzu"];
                        rowBSG.SFBue += (Single) drvMischwasserbauwerkSGP["SFBue"];
                        rowBSG.SFKue += (Single) drvMischwasserbauwerkSGP["SFKue"];
                        rowBSG.SFQdr += (Single) drvMischwasserbauwerkSGP["SFQdr"];
                        rowBSG.FFehler += (Single) drvMischwasserbauwerkSGP["FFehler"];
                        rowBSG.SFue += (Single) drvMischwasserbauwerkSGP["SFue"];
                        rowBSG.Zuschlag += (Single) drvMischwasserbauwerkSGP["Zuschlag"];
                        rowBSG.ZuschlagKg += (Single) drvMischwasserbauwerkSGP["ZuschlagKg"];
                        rowBSG.SFuein128 += (Single) drvMischwasserbauwerkSGP["SFuein128"];
                    }
                }
                // SFueskum is the summed SFue per summed Abef from the balance row. For example,
                // SFue = 40 and Abef = 20 give 2.
                if (rowB.Abef != 0)
                {
                    rowBSG.SFueskum = rowBSG.SFue / rowB.Abef;
                }
                // Concentrations divide the summed Stofffracht × 1000 by the matching summed
                // volume of the balance row. For example, SFzu = 5 and VQzu = 2000 give 2.5. A
                // zero volume leaves the initial 0.
                if (rowB.VQzu != 0)
                {
                    rowBSG.Czu = ( rowBSG.SFzu * 1000 ) / rowB.VQzu;
                }
                if (rowB.VQBue != 0)
                {
                    rowBSG.CBue = ( rowBSG.SFBue * 1000 ) / rowB.VQBue;
                }
                if (rowB.VQKue != 0)
                {
                    rowBSG.CKue = ( rowBSG.SFKue * 1000 ) / rowB.VQKue;
                }
                if (rowB.VQabdr != 0)
                {
                    rowBSG.Cdr = ( rowBSG.SFQdr * 1000 ) / rowB.VQabdr;
                }
                if (rowB.VQue != 0)
                {
                    rowBSG.Cue = ( rowBSG.SFue * 1000 ) / rowB.VQue;
                }

                // Each per-Stoffgröße row is stored right after its sums and concentrations are
                // set. WriteSG finds it later by its run, process type, simulation type and
                // IDStoffgroesse.
                dsKosimProcess.MischwasserbauwerkBilanzSG.AddMischwasserbauwerkBilanzSGRow( rowBSG );
            }
        }

        #endregion
        #endregion
    }
}
