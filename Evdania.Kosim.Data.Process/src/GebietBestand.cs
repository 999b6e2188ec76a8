using System;
using System.Data;
using System.Xml.Xsl;
using Evdania.IO;

namespace Evdania.Kosim.Data.Process
{
    /// <summary>
    ///	GebietBestand
    ///	===============
    ///	Objektklasse zur Zusammenfassung der Berechnungsergebnisse für
    ///	einen nicht-urbanen Teileinzugsgebiet-Bestandteil
    /// </summary>
    public class GebietBestand : KosimObjekt
    {
        #region Methoden

        /// <summary>
        /// Daten vorinitialisieren (int=0, string=" " usw. )
        /// </summary>
        /// <param name="row">Festlegung der Daten</param>
        private static void RowInit(ref KosimProcess.GebietBestandRow row)
        {
            // Every column gets a value first, so fields that are not read from the input
            // (Qs24spezifisch, Qsxspezifisch, Qt24spezifisch, Qtxspezifisch, Aba, Bra) keep zero
            // instead of staying DBNull.
            row.Simulationstyp = 0;
            row.IDRechenlauf = 0;
            row.ID = 0;
            // Minus one is the default until the order is looked up from the ID after reading.
            row.Order = -1;
            row.Bezeichnung = "";
            row.Beschreibung = "";
            row.Gebietstyp = 0;
            row.GebietstypAsString = "";
            row.IDTWAbflussspende = 0;
            row.TWAbflussspende = "";
            row.Neigungsgruppe = 0.0f;
            row.Einwohnerwerte = 0.0f;
            row.EinwohnerJeHektar = 0.0f;
            row.NiederschlagsbedingtesFW = false;
            row.MaxNiederschlagsbedingtesFW = 0.0f;
            row.MaxNiederschlagsbedingtesFWspez = 0.0f;
            row.FlaecheBef = 0.0f;
            row.FlaecheTeilbef = 0.0f;
            row.FlaecheUnbef = 0.0f;
            row.FlaecheNat = 0.0f;
            row.FlaecheGes = 0.0f;
            row.Qs24 = 0.0f;
            row.Qs24spezifisch = 0.0f;
            row.Qsx = 0.0f;
            row.Qsxspezifisch = 0.0f;
            row.Qf24 = 0.0f;
            row.Qf24spezifisch = 0.0f;
            row.Qt24 = 0.0f;
            row.Qt24spezifisch = 0.0f;
            row.Qtx = 0.0f;
            row.Qtxspezifisch = 0.0f;
            row.X = 0.0f;
            row.Aba = 0.0f;
            row.Bra = 0.0f;
        }

        /// <summary>
        /// Daten vorinitialisieren (int=0, string=" " usw. )
        /// </summary>
        /// <param name="row">Festlegung der Daten</param>
        private static void RowInitSG(ref KosimProcess.GebietBestandSGRow row)
        {
            // Every column gets a default first, so the row is complete before it is filled and
            // added.
            row.Simulationstyp = 0;
            row.IDRechenlauf = 0;
            row.ID = 0;
            row.IDStoffgroesse = 0;
            row.Stoffgroesse = "";
            row.Fs24 = 0.0f;
            row.Fs24spezifisch = 0.0f;
            row.Fsx = 0.0f;
            row.Fsxspezifisch = 0.0f;
            row.Ft24 = 0.0f;
            row.Ft24spezifisch = 0.0f;
            row.Ct = 0.0f;
        }

        /// <summary>
        /// Daten für die Integration eines Datensatzes vom Typ "GebietBestand" einlesen.
        /// </summary>
        /// <param name="csv">Referenz auf das zu verwendende CSV-Objekt</param>
        /// <param name="dsKosimProcess">Datenstruktur für die Aufnahme der Teileinzugsgebietnetzdaten.</param>
        /// <param name="manager">Referenz auf den JobManager</param>
        public static void Read(ref Evdania.IO.CSVReader csv, ref KosimProcess dsKosimProcess, ref ProcessManager manager)
        {
            // Fields are read positionally; their order must match the record layout of the input
            // exactly.
            KosimProcess.GebietBestandRow row = dsKosimProcess.GebietBestand.NewGebietBestandRow();

            //Initialisieren
            RowInit(ref row);

            //Einlesen
            row.Simulationstyp = csv.ReadInt32();
            row.IDRechenlauf = csv.ReadInt32();
            row.ID = csv.ReadInt32();
            row.Gebietstyp = csv.ReadInt32();
            row.IDTWAbflussspende = csv.ReadInt32();
            row.Neigungsgruppe = csv.ReadSingle();
            row.Einwohnerwerte = csv.ReadSingle();
            row.EinwohnerJeHektar = csv.ReadSingle();
            row.NiederschlagsbedingtesFW = csv.ReadBoolean();
            row.MaxNiederschlagsbedingtesFW = csv.ReadSingle();
            row.MaxNiederschlagsbedingtesFWspez = csv.ReadSingle();
            row.FlaecheBef = csv.ReadSingle();
            row.FlaecheTeilbef = csv.ReadSingle();
            row.FlaecheUnbef = csv.ReadSingle();
            row.FlaecheNat = csv.ReadSingle();
            row.FlaecheGes = csv.ReadSingle();
            row.Qs24 = csv.ReadSingle();
            row.Qsx = csv.ReadSingle();
            row.Qf24 = csv.ReadSingle();
            row.Qf24spezifisch = csv.ReadSingle();
            row.Qt24 = csv.ReadSingle();
            row.Qtx = csv.ReadSingle();
            row.X = csv.ReadSingle();

            // "wechadhängige" Felder
            row.Order = KosimSystem.GetOrder(row.ID);
            row.Bezeichnung = KosimSystem.GetBezeichnung(ref dsKosimProcess, row.ID);
            row.Beschreibung = KosimSystem.GetBeschreibung(ref dsKosimProcess, row.ID);
            row.TWAbflussspende = KosimSystem.GetBezeichnung(ref dsKosimProcess, row.IDTWAbflussspende);
            // When the flag is not set, the Gebietstyp number is mapped to its GebietKind enum
            // name and that name is used as the resource key; otherwise the key "Trennsystem" is
            // used.
            if (!row.NiederschlagsbedingtesFW)
                row.GebietstypAsString = ProcessManager.rmStr.GetString(Enum.GetName(typeof(Evdania.Kosim.Data.Inventory.GebietKind), row.Gebietstyp));
            else
                row.GebietstypAsString = ProcessManager.rmStr.GetString("Trennsystem");


            //Hinzufügen zum Dataset
            dsKosimProcess.GebietBestand.AddGebietBestandRow(row);
        }

        /// <summary>
        /// Daten für die Integration von Datensätzen vom Typ "GebietBestandSG" einlesen.
        /// </summary>
        /// <param name="csv">Referenz auf das zu verwendende CSV-Objekt</param>
        /// <param name="dsKosimProcess">Datenstruktur für die Aufnahme der Teileinzugsgebietnetzdaten.</param>
        /// <param name="manager">Referenz auf den JobManager</param>
        public static void ReadSG(ref Evdania.IO.CSVReader csv, ref KosimProcess dsKosimProcess, ref ProcessManager manager)
        {
            // The header of the record holds the simulation type, the run, the object ID and the
            // count of pollutant values, followed by that many blocks of seven floats.
            int iSimtyp = csv.ReadInt32();
            int iRL = csv.ReadInt32();
            int id = csv.ReadInt32();
            int iAnzahlSG = csv.ReadInt32();

            // The counter starts at 1 because it is passed as a one-based index to
            // Stoffgroessen.GetID; a count of zero or less adds no rows.
            for (int iSG = 1; iSG <= iAnzahlSG; iSG++)
            {
                KosimProcess.GebietBestandSGRow row = dsKosimProcess.GebietBestandSG.NewGebietBestandSGRow();

                //Initialisieren
                RowInitSG(ref row);

                //Einlesen
                row.Simulationstyp = iSimtyp;
                row.IDRechenlauf = iRL;
                row.ID = id;
                row.IDStoffgroesse = Stoffgroessen.GetID(ref dsKosimProcess, iSG, (Simulationstyp)iSimtyp);

                // These seven fields are read in a fixed order per pollutant and mirror the order
                // used in ReadBinSG and WriteBinSG.
                row.Fs24 = csv.ReadSingle();
                row.Fs24spezifisch = csv.ReadSingle();
                row.Fsx = csv.ReadSingle();
                row.Fsxspezifisch = csv.ReadSingle();
                row.Ft24 = csv.ReadSingle();
                row.Ft24spezifisch = csv.ReadSingle();
                row.Ct = csv.ReadSingle();

                // "wechadhängige" Felder
                row.Stoffgroesse = Stoffgroessen.GetBezeichnung(ref dsKosimProcess, row.IDStoffgroesse, (Simulationstyp)row.Simulationstyp);

                //Hinzufügen zum Dataset
                dsKosimProcess.GebietBestandSG.AddGebietBestandSGRow(row);
            }
        }


        /// <summary>
        /// Schreiben der Daten.
        /// </summary>
        /// <param name="dsKosimProcess">Datenstruktur für die Aufnahme der Teileinzugsgebietnetzdaten.</param>
        /// <param name="simtype">Simulationstyp für den die Ergebnisse geschrieben werden sollen.</param>
        /// <param name="pw">Referenz auf das FTN-Objekt</param>
        public static void Write(ref KosimProcess dsKosimProcess, Simulationstyp simtype, ref ProcessWriter pw)
        {
            // The rows are sorted by run so that the output groups rows of the same run together.
            DataRow[] rows = dsKosimProcess.GebietBestand.Select("(Simulationstyp = '" + ((int)simtype).ToString() + "')", "IDRechenlauf", DataViewRowState.CurrentRows);

            bool bFirst = true;
            foreach (KosimProcess.GebietBestandRow row in rows)
            {
                // The header is written only before the first row, so an empty selection writes
                // neither header nor data.
                if (bFirst)
                {
                    // Header im FTN-/CSV-File einmalig ausgeben.
                    int iAnzahl = Stoffgroessen.GetAnzahl(ref dsKosimProcess, simtype);
                    // The header repeats the pollutant block once per pollutant count for this
                    // simulation type, so it lines up with WriteSG only when every row has that
                    // many pollutant rows.
                    WriteHeader(ref pw, iAnzahl);
                    bFirst = false;
                }

                pw.Write(ProcessManager.rmStr.GetString("Gebiet_Bestand"));
                pw.Write(row.Simulationstyp);
                pw.Write(row.IDRechenlauf);
                pw.Write(row.ID);
                pw.Write(row.Bezeichnung);
                pw.Write(row.Beschreibung);
                pw.Write(row.Gebietstyp);
                pw.Write(row.GebietstypAsString);
                pw.Write(row.IDTWAbflussspende);
                pw.Write(row.TWAbflussspende);
                pw.Write(row.Neigungsgruppe);
                pw.Write(row.Einwohnerwerte);
                pw.Write(row.EinwohnerJeHektar);
                pw.Write(row.NiederschlagsbedingtesFW);
                pw.Write(row.MaxNiederschlagsbedingtesFW);
                pw.Write(row.MaxNiederschlagsbedingtesFWspez);
                pw.Write(row.FlaecheBef);
                pw.Write(row.FlaecheTeilbef);
                pw.Write(row.FlaecheUnbef);
                pw.Write(row.FlaecheNat);
                pw.Write(row.FlaecheGes);
                pw.Write(row.Qs24);
                pw.Write(row.Qs24spezifisch);
                pw.Write(row.Qsx);
                pw.Write(row.Qsxspezifisch);
                pw.Write(row.Qf24);
                pw.Write(row.Qf24spezifisch);
                pw.Write(row.Qt24);
                pw.Write(row.Qt24spezifisch);
                pw.Write(row.Qtx);
                pw.Write(row.Qtxspezifisch);
                pw.Write(row.X);
                // The pollutant columns are appended to the same line before NextLine ends it.
                WriteSG(ref dsKosimProcess, simtype, ref pw, row.ID, row.IDRechenlauf);

                pw.NextLine();
            }
        }

        /// <summary>
        /// Datensatzbezeichner mit Überschriften schreiben.
        /// </summary>
        /// <param name="pw">Referenz auf das FTN-Objekt</param>
        /// <param name="sgAnzahl">Anzahl der Stoffgrößen die zu schreiben sind..</param>
        private static void WriteHeader(ref ProcessWriter pw, int sgAnzahl)
        {
            pw.Write(ProcessManager.rmStr.GetString("Gebiet_Typ"));
            pw.Write(ProcessManager.rmStr.GetString("Gebiet_Simulationstyp"));
            pw.Write(ProcessManager.rmStr.GetString("Gebiet_IDRechenlauf"));
            pw.Write(ProcessManager.rmStr.GetString("Gebiet_ID"));
            pw.Write(ProcessManager.rmStr.GetString("Gebiet_Bezeichnung"));
            pw.Write(ProcessManager.rmStr.GetString("Gebiet_Beschreibung"));
            pw.Write(ProcessManager.rmStr.GetString("Gebiet_Gebietstyp"));
            pw.Write(ProcessManager.rmStr.GetString("Gebiet_GebietstypAsString"));
            pw.Write(ProcessManager.rmStr.GetString("Gebiet_IDTWAbflussspende"));
            pw.Write(ProcessManager.rmStr.GetString("Gebiet_TWAbflussspende"));
            pw.Write(ProcessManager.rmStr.GetString("Gebiet_Neigungsgruppe"));
            pw.Write(ProcessManager.rmStr.GetString("Gebiet_Einwohnerwerte"));
            pw.Write(ProcessManager.rmStr.GetString("Gebiet_EinwohnerJeHektar"));
            pw.Write(ProcessManager.rmStr.GetString("Gebiet_NiederschlagsbedingtesFW"));
            pw.Write(ProcessManager.rmStr.GetString("Gebiet_MaxNiederschlagsbedingtesFW"));
            pw.Write(ProcessManager.rmStr.GetString("Gebiet_MaxNiederschlagsbedingtesFWspezifisch"));
            pw.Write(ProcessManager.rmStr.GetString("Gebiet_FlaecheBef"));
            pw.Write(ProcessManager.rmStr.GetString("Gebiet_FlaecheTeilbef"));
            pw.Write(ProcessManager.rmStr.GetString("Gebiet_FlaecheUnbef"));
            pw.Write(ProcessManager.rmStr.GetString("Gebiet_FlaecheNat"));
            pw.Write(ProcessManager.rmStr.GetString("Gebiet_FlaecheGes"));
            pw.Write(ProcessManager.rmStr.GetString("Gebiet_Qs24"));
            pw.Write(ProcessManager.rmStr.GetString("Gebiet_Qs24spezifisch"));
            pw.Write(ProcessManager.rmStr.GetString("Gebiet_Qsx"));
            pw.Write(ProcessManager.rmStr.GetString("Gebiet_Qsxspezifisch"));
            pw.Write(ProcessManager.rmStr.GetString("Gebiet_Qf24"));
            pw.Write(ProcessManager.rmStr.GetString("Gebiet_Qf24spezifisch"));
            pw.Write(ProcessManager.rmStr.GetString("Gebiet_Qt24"));
            pw.Write(ProcessManager.rmStr.GetString("Gebiet_Qt24spezifisch"));
            pw.Write(ProcessManager.rmStr.GetString("Gebiet_Qtx"));
            pw.Write(ProcessManager.rmStr.GetString("Gebiet_Qtxspezifisch"));
            pw.Write(ProcessManager.rmStr.GetString("Gebiet_X"));

            // Stoffgrößenheader dazu
            for (int i = 0; i < sgAnzahl; i++)
            {
                // Each repetition writes the ten column titles that one WriteSG row block writes.
                WriteHeaderSG(ref pw);
            }

            pw.NextLine();
        }


        /// <summary>
        /// Schreiben der Daten.
        /// </summary>
        /// <param name="dsKosimProcess">Datenstruktur für die Aufnahme der Teileinzugsgebietnetzdaten.</param>
        /// <param name="simtype">Simulationstyp für den die Ergebnisse geschrieben werden sollen.</param>
        /// <param name="pw">Referenz auf das FTN-Objekt</param>
        /// <param name="id">ID des Objektes.</param>
        /// <param name="rl">ID des Rechenlaufes.</param>
        public static void WriteSG(ref KosimProcess dsKosimProcess, Simulationstyp simtype, ref ProcessWriter pw, int id, int rl)
        {
            // The filter compares the integer columns with quoted literals, which DataTable
            // converts to the column type.
            string strFilter = "(IDRechenlauf = '" + rl.ToString() + "')";
            strFilter += " AND (ID = '" + id.ToString() + "')";
            strFilter += " AND (Simulationstyp = '" + ((int)simtype).ToString() + "')";
            DataRow[] rows = dsKosimProcess.GebietBestandSG.Select(strFilter,
                "ID", DataViewRowState.CurrentRows);

            foreach (KosimProcess.GebietBestandSGRow row in rows)
            {
                pw.Write(row.ID);
                pw.Write(row.IDStoffgroesse);
                pw.Write(row.Stoffgroesse);
                pw.Write(row.Fs24);
                pw.Write(row.Fs24spezifisch);
                pw.Write(row.Fsx);
                pw.Write(row.Fsxspezifisch);
                pw.Write(row.Ft24);
                pw.Write(row.Ft24spezifisch);
                pw.Write(row.Ct);
            }
        }

        /// <summary>
        /// Datensatzbezeichner mit Überschriften schreiben.
        /// </summary>
        /// <param name="pw">Referenz auf das FTN-Objekt</param>
        private static void WriteHeaderSG(ref ProcessWriter pw)
        {
            pw.Write(ProcessManager.rmStr.GetString("Gebiet_ID"));
            pw.Write(ProcessManager.rmStr.GetString("Gebiet_IDStoffgroesse"));
            pw.Write(ProcessManager.rmStr.GetString("Gebiet_Stoffgroesse"));
            pw.Write(ProcessManager.rmStr.GetString("Gebiet_Fs24"));
            pw.Write(ProcessManager.rmStr.GetString("Gebiet_Fs24spezifisch"));
            pw.Write(ProcessManager.rmStr.GetString("Gebiet_Fsx"));
            pw.Write(ProcessManager.rmStr.GetString("Gebiet_Fsxspezifisch"));
            pw.Write(ProcessManager.rmStr.GetString("Gebiet_Ft24"));
            pw.Write(ProcessManager.rmStr.GetString("Gebiet_Ft24spezifisch"));
            pw.Write(ProcessManager.rmStr.GetString("Gebiet_Ct"));
        }

        /// <summary>
        /// Schreiben der Daten in CSV-Format.
        /// </summary>
        /// <param name="csv">Referenz auf das zu verwendende CSV-Objekt</param>
        /// <param name="dsKosimProcess">Datenstruktur für die Aufnahme der Teileinzugsgebietnetzdaten.</param>
        /// <param name="manager">Referenz auf den ProcessManager</param>
        /// <param name="withHeader">true: Output of Header in Row 1.</param>
        public static void Write(ref Evdania.IO.CSVWriter csv, ref KosimProcess dsKosimProcess, ref ProcessManager manager, bool withHeader)
        {
        }

        /// <summary>
        /// Datensatzbezeichner mit Überschriften schreiben.
        /// </summary>
        /// <param name="csv">Referenz auf das zu verwendende CSV-Objekt</param>
        private static void WriteHeader(ref Evdania.IO.CSVWriter csv)
        {
        }

        /// <summary>
        /// Schreiben der Stoffgrößen in CSV-Format.
        /// </summary>
        /// <param name="csv">Referenz auf das zu verwendende CSV-Objekt</param>
        /// <param name="dsKosimProcess">Datenstruktur für die Aufnahme der Teileinzugsgebietnetzdaten.</param>
        /// <param name="manager">Referenz auf den ProcessManager</param>
        /// <param name="withHeader">true: Output of Header in Row 1.</param>
        public static void WriteSG(ref Evdania.IO.CSVWriter csv, ref KosimProcess dsKosimProcess, ref ProcessManager manager, bool withHeader)
        {
        }

        /// <summary>
        /// Datensatzbezeichner mit Überschriften schreiben.
        /// </summary>
        /// <param name="csv">Referenz auf das zu verwendende CSV-Objekt</param>
        private static void WriteHeaderSG(ref Evdania.IO.CSVWriter csv)
        {
        }

        /// <summary>
        /// Binäres Lesen der Daten.
        /// </summary>
        /// <param name="bin">Refernz auf das BINReader-Objekt das zur Eingabe benutzt wird.</param>
        /// <param name="dsKosimProcess">Datenstruktur für die Aufnahme der Teileinzugsgebietnetzdaten.</param>
        /// <param name="anzahlSG">Stoffgrößenanzahl.</param>
        /// <param name="rechenlaufnr">ID des Rechenlaufes.</param>
        /// <param name="simtype">SimulationstypID.</param>
        public static void ReadBin(ref System.IO.BinaryReader bin, ref KosimProcess dsKosimProcess, int anzahlSG, int rechenlaufnr, Simulationstyp simtype)
        {
            // The binary layout has no simulation type or run fields; both come from the
            // parameters.
            KosimProcess.GebietBestandRow row = dsKosimProcess.GebietBestand.NewGebietBestandRow();

            //Initialisieren
            RowInit(ref row);

            row.Simulationstyp = (int)simtype;
            row.IDRechenlauf = rechenlaufnr;
            row.ID = bin.ReadInt32();
            row.Gebietstyp = bin.ReadInt32();
            row.IDTWAbflussspende = bin.ReadInt32();
            row.Neigungsgruppe = bin.ReadSingle();
            row.Einwohnerwerte = bin.ReadSingle();
            row.EinwohnerJeHektar = bin.ReadSingle();
            // BinaryReader reads one byte for the Boolean, so the writer must also write exactly
            // one byte.
            row.NiederschlagsbedingtesFW = bin.ReadBoolean();
            row.MaxNiederschlagsbedingtesFW = bin.ReadSingle();
            row.MaxNiederschlagsbedingtesFWspez = bin.ReadSingle();
            row.FlaecheBef = bin.ReadSingle();
            row.FlaecheTeilbef = bin.ReadSingle();
            row.FlaecheUnbef = bin.ReadSingle();
            row.FlaecheNat = bin.ReadSingle();
            row.FlaecheGes = bin.ReadSingle();
            row.Qs24 = bin.ReadSingle();
            row.Qsx = bin.ReadSingle();
            row.Qf24 = bin.ReadSingle();
            row.Qf24spezifisch = bin.ReadSingle();
            row.Qt24 = bin.ReadSingle();
            row.Qtx = bin.ReadSingle();
            row.X = bin.ReadSingle();

            // "wechadhängige" Felder
            row.Order = KosimSystem.GetOrder(row.ID);
            row.Bezeichnung = KosimSystem.GetBezeichnung(ref dsKosimProcess, row.ID);
            row.Beschreibung = KosimSystem.GetBeschreibung(ref dsKosimProcess, row.ID);
            row.TWAbflussspende = KosimSystem.GetBezeichnung(ref dsKosimProcess, row.IDTWAbflussspende);
            //berechnete felder
            if (!row.NiederschlagsbedingtesFW)
                row.GebietstypAsString = ProcessManager.rmStr.GetString(Enum.GetName(typeof(Evdania.Kosim.Data.Inventory.GebietKind), row.Gebietstyp));
            else
                row.GebietstypAsString = ProcessManager.rmStr.GetString("Trennsystem");

            //Hinzufügen zum Dataset
            dsKosimProcess.GebietBestand.AddGebietBestandRow(row);

            // Stoffgrößen aus deren Datensätzen lesen
            ReadBinSG(ref bin, ref dsKosimProcess, anzahlSG, rechenlaufnr, row.ID, row.Simulationstyp);
        }

        /// <summary>
        /// Binäres Lesen der Stoffgrößen-Daten für die DS "GebietBestand".
        /// </summary>
        /// <param name="bin">Referenz auf das zu verwendende BINReader-Objekt</param>
        /// <param name="dsKosimProcess">Datenstruktur für die Aufnahme der Teileinzugsgebietnetzdaten.</param>
        /// <param name="anzahlSG">Anzahl der Stoffgrößen im Eingabedatensatz.</param>
        /// <param name="rechenlaufnr">ID des Rechenlaufs dem die Daten angehören.</param>
        /// <param name="id">ID des Objekts, welches die Stoffgrößendaten bekommt.</param>
        /// <param name="iSimtyp">ID des Simulationstyps.</param>
        public static void ReadBinSG(ref System.IO.BinaryReader bin, ref KosimProcess dsKosimProcess, int anzahlSG, int rechenlaufnr, int id, int iSimtyp)
        {
            // The number of blocks is given by the caller, not stored in the record, so it must
            // match the count used when writing.
            for (int iSG = 1; iSG <= anzahlSG; iSG++)
            {
                KosimProcess.GebietBestandSGRow row = dsKosimProcess.GebietBestandSG.NewGebietBestandSGRow();

                //Initialisieren
                RowInitSG(ref row);

                //Einlesen
                row.Simulationstyp = iSimtyp;
                row.IDRechenlauf = rechenlaufnr;
                row.ID = id;
                row.IDStoffgroesse = Stoffgroessen.GetID(ref dsKosimProcess, iSG, (Simulationstyp)iSimtyp);

                row.Fs24 = bin.ReadSingle();
                row.Fs24spezifisch = bin.ReadSingle();
                row.Fsx = bin.ReadSingle();
                row.Fsxspezifisch = bin.ReadSingle();
                row.Ft24 = bin.ReadSingle();
                row.Ft24spezifisch = bin.ReadSingle();
                row.Ct = bin.ReadSingle();

                // "wechadhängige" Felder
                row.Stoffgroesse = Stoffgroessen.GetBezeichnung(ref dsKosimProcess, row.IDStoffgroesse, (Simulationstyp)row.Simulationstyp);

                //Hinzufügen zum Dataset
                dsKosimProcess.GebietBestandSG.AddGebietBestandSGRow(row);
            }
        }

        /// <summary>
        /// Schreiben der Daten in binäres Format.
        /// </summary>
        /// <param name="bin">Referenz auf das zu verwendende BINWriter-Objekt</param>
        /// <param name="dsKosimProcess">Datenstruktur für die Aufnahme der Teileinzugsgebietnetzdaten.</param>
        /// <param name="simtype">Simulationstyp für den geschrieben werden soll.</param>
        /// <param name="rl">Rechenlauf-ID</param>
        public static void WriteBin(ref Evdania.IO.BINWriter bin, ref KosimProcess dsKosimProcess, Simulationstyp simtype, int rl)
        {
            int iIn = 0;

            string strFilter = "(Simulationstyp = '" + ((int)simtype).ToString() + "')";
            strFilter += " AND (IDRechenlauf = '" + rl.ToString() + "')";
            string strSort = "ID";

            DataView dvIn = new DataView(dsKosimProcess.GebietBestand, strFilter, strSort, DataViewRowState.CurrentRows);

            foreach (DataRowView row in dvIn)
            {
                // The record start and end positions are stored in static fields and are
                // overwritten by each record, so only the last record's positions remain
                // afterward.
                BINManager.StartDatensatz = (int)bin.BaseStream.Position;

                //Typ
                bin.Write(3100);
                //Simulationstyp
                bin.Write(iIn);
                // The order from ID to X mirrors ReadBin after its two leading fields; a change on
                // either side breaks the other.
                bin.Write((int)row["ID"]);
                bin.Write((int)row["Gebietstyp"]);
                bin.Write((int)row["IDTWAbflussspende"]);
                bin.Write((float)row["Neigungsgruppe"]);
                bin.Write((float)row["Einwohnerwerte"]);
                bin.Write((float)row["EinwohnerJeHektar"]);
                bin.Write((bool)row["NiederschlagsbedingtesFW"]);
                bin.Write((float)row["MaxNiederschlagsbedingtesFW"]);
                bin.Write((float)row["MaxNiederschlagsbedingtesFWspez"]);
                bin.Write((float)row["FlaecheBef"]);
                bin.Write((float)row["FlaecheTeilbef"]);
                bin.Write((float)row["FlaecheUnbef"]);
                bin.Write((float)row["FlaecheNat"]);
                bin.Write((float)row["FlaecheGes"]);
                bin.Write((float)row["Qs24"]);
                bin.Write((float)row["Qsx"]);
                bin.Write((float)row["Qf24"]);
                bin.Write((float)row["Qf24spezifisch"]);
                bin.Write((float)row["Qt24"]);
                bin.Write((float)row["Qtx"]);
                bin.Write((float)row["X"]);

                // Stoffgrößen dazu
                WriteBinSG(ref bin, ref dsKosimProcess, (int)row["IDRechenlauf"], (int)row["ID"], simtype);

                BINManager.EndeDatensatz = (int)bin.BaseStream.Position;
            }
        }

        /// <summary>
        /// Schreiben der Stoffgrößen in binäres Format.
        /// </summary>
        /// <param name="bin">Referenz auf das zu verwendende BINWriter-Objekt</param>
        /// <param name="dsKosimProcess">Datenstruktur für die Aufnahme der Teileinzugsgebietnetzdaten.</param>
        /// <param name="idRechenlauf">ID des Rechenlaufes dem die SG zugeordnet werden.</param>
        /// <param name="id">ID des Einzugsgebietes</param>
        /// <param name="simtype">Simulationstyp für den geschrieben werden soll.</param>
        public static void WriteBinSG(ref Evdania.IO.BINWriter bin, ref KosimProcess dsKosimProcess, int idRechenlauf, int id, Simulationstyp simtype)
        {
            string strFilter = "(IDRechenlauf = '" + idRechenlauf.ToString() + "')";
            strFilter += " AND (ID = '" + id.ToString() + "')";
            strFilter += " AND (Simulationstyp = '" + ((int)simtype).ToString() + "')";
            // All rows share the same ID, so sorting by ID leaves the order of the pollutant rows
            // undefined; the reader assigns pollutants by position.
            string strSort = "ID";
            DataView dvIn = new DataView(dsKosimProcess.GebietBestandSG, strFilter, strSort, DataViewRowState.CurrentRows);

            foreach (DataRowView row in dvIn)
            {
                bin.Write((float)row["Fs24"]);
                bin.Write((float)row["Fs24spezifisch"]);
                bin.Write((float)row["Fsx"]);
                bin.Write((float)row["Fsxspezifisch"]);
                bin.Write((float)row["Ft24"]);
                bin.Write((float)row["Ft24spezifisch"]);
                bin.Write((float)row["Ct"]);
            }
        }

        /// <summary>
        /// Liefert die Anzahl der Datensätze für die Ausgabe in der Binärdatei
        /// </summary>
        /// <param name="dsKosimProcess">Datenstruktur für die Aufnahme der Teileinzugsgebietnetzdaten.</param>
        /// <param name="sSimtype">Simulationstyp zur Ermittlung der Datensätze.</param>
        /// <param name="iRL">Rechenlaufnummer</param>
        /// <returns>Die Anzahl der Datensätze in Binärdatei</returns>
        public static int GetDSCount(ref KosimProcess dsKosimProcess, Simulationstyp sSimtype, int iRL)
        {
            // Sim.Typ
            string strFilter = "(Simulationstyp = '" + ((int)sSimtype).ToString() + "')";
            // Rechenlauf
            strFilter += " AND (IDRechenlauf = '" + iRL.ToString() + "')";

            DataView dv = new DataView(dsKosimProcess.GebietBestand, strFilter, null, DataViewRowState.CurrentRows);

            // Counts the parent records only; pollutant rows are not included.
            return dv.Count;
        }

        /// <summary>
        /// Prüft ob es sich bei einem Einzugsgebiet um ein niederschlagsbedingtes Fremdwasser handelt
        /// </summary>
        /// <param name="dsKosimProcess">Datenstruktur für die Aufnahme der Teileinzugsgebietnetzdaten.</param>
        /// <param name="id">ID des Einzugsgebietes das geprüft werden soll.</param>
        /// <param name="sSimtype">Simulationstyp zur Ermittlung der Datensätze.</param>
        /// <param name="iRL">Rechenlaufnummer</param>
        /// <returns>True: Einzugsgebiet enthält niederschlagsbedingtes Fremdwasser; False: Einzugsgebiet enthält niederschlagsbedingtes Fremdwasser nicht.</returns>
        internal static bool IsNFW(ref KosimProcess dsKosimProcess, int id, Simulationstyp sSimtype, int iRL)
        {
            // Sim.Typ
            string strFilter = "(Simulationstyp = '" + ((int)sSimtype).ToString() + "')";
            // Rechenlauf
            strFilter += " AND (IDRechenlauf = '" + iRL.ToString() + "')";
            // ID
            strFilter += " AND (ID = '" + id.ToString() + "')";

            // Only the first matching row is used; with no match the result is false.
            KosimProcess.GebietBestandRow[] rows = (KosimProcess.GebietBestandRow[])dsKosimProcess.GebietBestand.Select(strFilter);
            for (int i = 0; i < rows.Length; i++)
            {
                return rows[i].NiederschlagsbedingtesFW;
            }
            return false;
        }

        #endregion
    }
}
