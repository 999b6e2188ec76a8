/*
 * Parses a fixed-column rainfall text file through FortranReader into an in-memory DataSet and
 * collects format warnings along the way. ReadHeader must run first: it reads both header lines
 * and the comment lines, then scans the rest of the file. That sets the interval width, values per
 * line, comment count and first and last record dates that ReadRecord and FillTable later rely on.
 * ReadRecord opens the file again, skips header and comments, and turns each record line into one
 * Regen row according to its type letter. FillTable expands those rows into time-stamped values in
 * a caller's table, while every problem found becomes a Fehler row with priority and line number.
 */
using System;
using System.IO;
using System.Data;
using System.Resources;
using System.Windows.Forms;
using Evdania.Kosim.Data.Simulation;
using Evdania.Kosim.Data.Inventory;
using Evdania.IO;
using Evdania.Kosim.Misc;
using static Evdania.Kosim.View.Properties.Resources;



namespace Evdania.Kosim.View
{
    public class RegendateiMD
    {
        #region Attributes

        /// <summary>
        /// Set by the Dateiname setter when the file does not exist and by ClearRegenTable when
        /// clearing fails.
        /// </summary>
        private string fehlermeldung;

        private string dateiname;

        private string koordinatensystem;

        private string langbezeichnung;

        private string kurzbezeichnung;

        private string dimensionText;
        /// <summary>
        /// Up to nine comment texts of 60 characters each, filled by ReadKommentarzeilen; further
        /// comment lines are counted but not stored.
        /// </summary>
        private string[] kommentar;

        private short datensatzart;
        private short dimension;

        private sbyte anzahlKommentarsaetze;

        private DateTime startzeitpunkt;

        private DateTime endezeitpunkt;

        /// <summary>
        /// Built from the same fields as startzeitpunkt but keeps hour, minute and second.
        /// </summary>
        private DateTime wechselMesstag;

        /// <summary>
        /// Dates of the first and last data record found by ReadKommentarzeilen; ReadRecord
        /// measures its first gap from the first one.
        /// </summary>
        private DateTime zeitpunktErsterDatensatz;
        private DateTime zeitpunktLetzterDatensatz;

        private double gelaendehoehe;
        private double hochkoordinate;
        private double rechtskoordinate;

        private short intervallbreite;
        private short dauerProZeile;
        private short werteProZeile;

        /// <summary>
        /// anzahlDS counts every record line ReadRecord reads, including the end record and unknown
        /// types; the other four count one record type each.
        /// </summary>
        private int anzahlDS;
        private int anzahlKonstant;
        private int anzahlAusfall;
        private int anzahlSonder;
        private int anzahlNull;

        //Memberdefinitionen ------------------------------------------------------------------
        private FileInfo FileInfoMDDatei = null;

        //Datenbankzugriffe -------------------------------------------------------------------
        private DataSet RegenSet = null;

        /// <summary>
        /// RegenTable holds one row per record (Zeitpunkt, Art as the type character's byte, Wert1
        /// to Wert12); FehlerTable holds the messages from AddMeldung.
        /// </summary>
        private DataTable RegenTable = null;
        private DataTable FehlerTable = null;

        #endregion Attributes

        //Konstruktoren------------------------------------------------------------------------
        #region Constructor
        public RegendateiMD()
        {
            // The parameterless constructor leaves FileInfoMDDatei null, so Dateiname must be
            // assigned before ReadHeader or ReadRecord.
            Init();
        }

        public RegendateiMD(string dateiname)
        {
            Init();
            // Going through the property also creates FileInfoMDDatei and checks that the file
            // exists.
            Dateiname = dateiname;
        }
        #endregion Constructor

        #region Properties
        public string Dateiname
        {
            get { return dateiname; }
            set
            {
                dateiname = value;
                FileInfoMDDatei = new FileInfo(dateiname);

                // The resource text is only used when the file is missing; for an existing file
                // fehlermeldung keeps whatever it held.
                ResourceManager strRM = new ResourceManager("strings", GetType().Assembly);
                if (!FileInfoMDDatei.Exists)
                    fehlermeldung = strRM.GetString("strErrorFilename");
            }
        }

        #region neue Schreibweise
        public string Langbezeichnung
        {
            get
            { return langbezeichnung; }
        }

        public string Kurzbezeichnung
        {
            get
            { return kurzbezeichnung; }
        }

        public int Jahr
        {
            // With an all-zero start date this returns 1, the year of DateTime(0).
            get
            { return startzeitpunkt.Year; }
        }

        public DateTime Beginn
        { get { return startzeitpunkt; } }

        public DateTime Ende
        { get { return endezeitpunkt; } }

        public int Intervallbreite
        {
            get { return (int)intervallbreite; }
        }
        #endregion neue Schreibweise
        #endregion Properties


        #region Methods

        // Rest der Klasse ------------------------------------------

        private void Init()
        {
            // Resets the counters and builds empty tables; no file is read here.
            anzahlDS = 0;
            anzahlKonstant = 0;
            anzahlAusfall = 0;
            anzahlSonder = 0;
            anzahlNull = 0;
            CreateDB();
        }

        public void Read()
        {
        }
        //
        // Allgemeine Bedingungen:
        // Aktuell existiert keine Spezifikation für die
        // erlaubte Komplexität der Datei.
        // Deshalb vgl erstmal Standard-Regendateien.
        /// <param name="showerror">gibt Info-Meldung zurück, wenn es einen Fehler in der Datei gibt</param>
        public bool ReadHeader(bool showerror = false)
        {
            bool result = false;

            FortranReader ftn = null;
            // A missing file returns false without a message box or a Fehler row.
            if (!FileInfoMDDatei.Exists)
            {
                return false;
            }
            try
            {
                ftn = new FortranReader(dateiname);

                // The three parts must run in this order, since each starts on the line where the
                // previous one left the reader.
                ReadKopfzeile1(ref ftn);

                ReadKopfzeile2(ref ftn);

                ReadKommentarzeilen(ref ftn);

                result = true;
            }
            catch (Exception ex)
            {
                if (showerror)
                {
                    MessageBox.Show(dateiname+"\n"+ex.Message, Properties.Resources.Fehler, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

                result = false;
            }
            finally
            {
                // Closes the reader on success and failure alike; ReadRecord opens its own.
                ftn?.Close();
            }

            return result;
        }

        public void ReadRecord()
        {
            TimeSpan fehlenderTag;

            bool endedatensatz;

            char artDS;
            DateTime startdatum;
            DateTime enddatum;

            int tag;
            int monat;
            int jahr;
            int stunde;
            int minute;
            int sekunde;

            if (!FileInfoMDDatei.Exists)
            {
                return;
            }

            // Relies on ReadHeader having run: comment count, first record date, interval width
            // and values per line all come from it.
            FortranReader ftn = new FortranReader(dateiname);

            // Zeile bis Kommentarsätze
            for (int i = 1; i <= anzahlKommentarsaetze + 2; i++)
            {
                // Skips both header lines plus the counted comment lines, e.g. 3 comments means 5
                // lines, leaving the reader on the first data record.
                ftn.NextLine();
            }

            endedatensatz = false;
            // Seeding with the first record date makes the first gap zero when the dates agree.
            enddatum = zeitpunktErsterDatensatz;
            while (!(ftn.EOF || endedatensatz))
            {
                // Record line layout: 5 ignored columns, day and month (2 each), year (4), hour,
                // minute and second (2 each), one type character, then the values.
                ftn.X(5);
                ftn.I(out tag, 2);
                ftn.I(out monat, 2);
                ftn.I(out jahr, 4);
                ftn.I(out stunde, 2);
                ftn.I(out minute, 2);
                ftn.I(out sekunde, 2);
                ftn.A(out artDS);
                if (artDS != ('E'))
                {
                    // A non-end record with an impossible date, e.g. day 0, makes the DateTime
                    // constructor throw, and ReadRecord has no catch.
                    startdatum = new DateTime(jahr, monat, tag, stunde, minute, sekunde);
                }
                else
                {
                    // The end record's date fields are ignored; reusing the previous date gives it
                    // a gap of zero.
                    startdatum = enddatum;
                }
                fehlenderTag = startdatum - enddatum;
                // Counted before the switch, so end and unknown records are included.
                anzahlDS++;
                switch (artDS)
                {
                    case (' '):
                        // Plain records have no counter of their own.
                        ReadNormalsatz(ref ftn, artDS, startdatum);
                        break;
                    case ('S'):
                        ReadSondersatz(ref ftn, artDS, startdatum);
                        anzahlSonder++;
                        break;
                    case ('K'):
                        ReadKonstantsatz(ref ftn, artDS, startdatum);
                        anzahlKonstant++;
                        break;
                    case ('N'):
                        ReadNullsatz(ref ftn, artDS, startdatum);
                        anzahlNull++;
                        break;
                    case ('A'):
                        ReadAusfallsatz(ref ftn, artDS, startdatum);
                        anzahlAusfall++;
                        break;
                    case ('E'):
                        endedatensatz = true;
                        break;
                    default:
                        string strm = ("Falscher Datensatztyp");
                        // An unknown type adds no Regen row but its date still takes part in the
                        // gap check below.
                        AddMeldung(Prioritaet.Warnung, ftn.CurrentRow, strm);
                        break;
                }
                // Gaps are counted in whole days. Records dated 01.01. and then 03.01. give 2 days
                // and a warning. Consecutive days give 1 and pass. Daily-value records are ten-day
                // blocks, so up to 11 days between them pass.
                if (fehlenderTag.Days > ((intervallbreite == 1440) ? 11 : 1))
                {
                    string s = string.Format("Datensatz nach dem {0:d} beschädigt oder nicht vorhanden", enddatum);
                    AddMeldung(Prioritaet.Warnung, ftn.CurrentRow, s);
                }
                // The next gap is measured from this record, whatever its type was.
                enddatum = startdatum;
                ftn.NextLine();
            }
            ftn.Close();
        }

        private void ReadKopfzeile1(ref FortranReader ftn)
        {
            ftn.A(out kurzbezeichnung, 5);
            kurzbezeichnung = kurzbezeichnung.TrimEnd();
            ftn.X(15);
            ftn.A(out langbezeichnung, 30);
            ftn.F(out rechtskoordinate, 8, 3);
            ftn.X(1);
            ftn.F(out hochkoordinate, 8, 3);
            ftn.X(1);
            ftn.A(out koordinatensystem, 3);
            ftn.X(1);
            ftn.F(out gelaendehoehe, 8, 2);
            langbezeichnung = langbezeichnung.Trim();
            koordinatensystem = koordinatensystem.Trim();
            if ((koordinatensystem.Length == 0) && (rechtskoordinate != 0))
            {
                string strm = (MainForm.Rm.GetString("KoordinatenEingetragen"));
                AddMeldung(Prioritaet.Warnung, ftn.CurrentRow, strm);
            }
            ftn.NextLine();
        }

        private void ReadKopfzeile2(ref FortranReader ftn)
        {
            int monat;
            int tag;
            int jahr;
            int stunde;
            int minute;
            int sekunde;

            ftn.X(20);
            ftn.I(out intervallbreite, 5);
            // Must run right after the width is read; the werteProZeile check at the end of this
            // method depends on what it sets.
            IntervallParameter();
            ftn.I(out dimension, 5);
            ftn.I(out tag, 2);
            ftn.I(out monat, 2);
            ftn.I(out jahr, 4);
            ftn.I(out stunde, 2);
            ftn.I(out minute, 2);
            ftn.I(out sekunde, 2);
            if ((jahr == 0) && (monat == 0) && (tag == 0))
            {
                startzeitpunkt = new DateTime(0);
            }
            else
            {
                startzeitpunkt = new DateTime(jahr, monat, tag, 0, 0, 0);
            }
            // Falls back to DateTime(0) only when the time is zero too; a zero date with a nonzero
            // time reaches the DateTime constructor with year 0, which throws and makes ReadHeader
            // return false.
            if ((jahr == 0) && (monat == 0) && (tag == 0) && (stunde == 0) && (minute == 0) && (sekunde == 0))
            {
                wechselMesstag = new DateTime(0);
            }
            else
            {
                wechselMesstag = new DateTime(jahr, monat, tag, stunde, minute, sekunde);
            }

            ftn.I(out tag, 2);
            ftn.I(out monat, 2);
            ftn.I(out jahr, 4);
            ftn.I(out stunde, 2);
            ftn.I(out minute, 2);
            ftn.I(out sekunde, 2);
            if ((jahr == 0) && (monat == 0) && (tag == 0))
            {
                endezeitpunkt = new DateTime(0);
            }
            else
            {
                // Like the start, the end keeps only its date.
                endezeitpunkt = new DateTime(jahr, monat, tag, 0, 0, 0);
            }

            ftn.I(out anzahlKommentarsaetze, 5);
            ftn.I(out datensatzart, 5);
            ftn.A(out dimensionText, 10);
            dimensionText.Trim();

            if (startzeitpunkt > endezeitpunkt)
            {
                string s = string.Format("Datum des letzten Tagessatzes {1:d} ist kleiner als Datum des ersten Tagessatzes {0:d}",
                    startzeitpunkt, endezeitpunkt);
                AddMeldung(Prioritaet.Warnung, ftn.CurrentRow, s);
                // This 9 is compared with the counted comment lines in ReadKommentarzeilen and
                // then replaced by that count.
                anzahlKommentarsaetze = 9;
            }

            // An unlisted width such as 7 leaves werteProZeile at 0, so an error row is added and
            // 12 values per line are assumed while intervallbreite stays 0.
            if ((werteProZeile > 12) || (werteProZeile == 0))
            {
                string s = ("Intervallbreite hat einen ungültigen Wert");
                AddMeldung(Prioritaet.Fehler, ftn.CurrentRow, s);
                werteProZeile = 12;
            }

            ftn.NextLine();
        }

        private void ReadKommentarzeilen(ref FortranReader ftn)
        {
            char art = 'N';
            int tagErsterDatensatz = 0;
            int monatErsterDatensatz = 0;
            int jahrErsterDatensatz = 0;
            int stundeErsterDatensatz = 0;
            int minuteErsterDatensatz = 0;
            int sekundeErsterDatensatz = 0;
            int tagLetzterDatensatz = 0;
            int monatLetzterDatensatz = 0;
            int jahrLetzterDatensatz = 0;
            int stundeLetzterDatensatz = 0;
            int minuteLetzterDatensatz = 0;
            int sekundeLetzterDatensatz = 0;
            sbyte kommentarsatzAnzahl = 0;

            kommentar = new string[9];

            // A line whose day field is zero is a comment; the first line with a positive day is
            // the first data record and ends the loop without advancing the reader.
            do
            {
                ftn.X(5);
                ftn.I(out tagErsterDatensatz, 2);
                ftn.I(out monatErsterDatensatz, 2);
                ftn.I(out jahrErsterDatensatz, 4);
                ftn.I(out stundeErsterDatensatz, 2);
                ftn.I(out minuteErsterDatensatz, 2);
                ftn.I(out sekundeErsterDatensatz, 2);
                if (tagErsterDatensatz > 0) break;
                if (kommentarsatzAnzahl < kommentar.Length)
                    ftn.A(out kommentar[kommentarsatzAnzahl], 60);
                kommentarsatzAnzahl++;
                ftn.NextLine();
            } while (tagErsterDatensatz == 0);

            // E.g. 3 declared and 4 found gives a warning; the counted value is kept.
            if (anzahlKommentarsaetze != kommentarsatzAnzahl)
            {
                string s = string.Format("Anzahl der Kommentarzeilen in Zeile 2 falsch : {0:#} eingetragen - {1:#} vorhanden", anzahlKommentarsaetze, kommentarsatzAnzahl);
                AddMeldung(Prioritaet.Warnung, ftn.CurrentRow, s);
            }

            if (kommentarsatzAnzahl > 9)
            {
                string s = string.Format("Anzahl der Kommentarzeilen > 9 : {0:#} Kommentarzeilen vorhanden", kommentarsatzAnzahl);
                AddMeldung(Prioritaet.Warnung, ftn.CurrentRow, s);
                kommentarsatzAnzahl = 9;
            }
            anzahlKommentarsaetze = kommentarsatzAnzahl;

            // Built from the line that ended the loop; the reader then moves past it.
            zeitpunktErsterDatensatz = new DateTime(jahrErsterDatensatz, monatErsterDatensatz, tagErsterDatensatz, stundeErsterDatensatz, minuteErsterDatensatz, sekundeErsterDatensatz);
            ftn.NextLine();

            bool firstLine = true;

            // Scans the remaining lines for dates only, stopping at the 'E' record or end of file,
            // and keeps the date of the line before the stop as the last record date.
            while (!ftn.EOF && (art != 'E'))
            {
                ftn.X(5);
                ftn.I(out tagErsterDatensatz, 2);
                ftn.I(out monatErsterDatensatz, 2);
                ftn.I(out jahrErsterDatensatz, 4);
                ftn.I(out stundeErsterDatensatz, 2);
                ftn.I(out minuteErsterDatensatz, 2);
                ftn.I(out sekundeErsterDatensatz, 2);
                ftn.A(out art);
                // A line read when the reader reports EOF is handled like the end record.
                if (ftn.EOF || (art == 'E'))
                {
                    if (firstLine)
                        zeitpunktLetzterDatensatz = zeitpunktErsterDatensatz;
                    else
                        zeitpunktLetzterDatensatz = new DateTime(jahrLetzterDatensatz, monatLetzterDatensatz, tagLetzterDatensatz, stundeLetzterDatensatz, minuteLetzterDatensatz, sekundeLetzterDatensatz);

                    // The end record's date fields are expected to be zero.
                    if (tagErsterDatensatz != 0)
                    {
                        string s = string.Format("Endedatensatz hat ungültiges Format");
                        AddMeldung(Prioritaet.Warnung, ftn.CurrentRow, s);
                    }
                    break;
                }
                tagLetzterDatensatz = tagErsterDatensatz;
                monatLetzterDatensatz = monatErsterDatensatz;
                jahrLetzterDatensatz = jahrErsterDatensatz;
                stundeLetzterDatensatz = stundeErsterDatensatz;
                minuteLetzterDatensatz = minuteErsterDatensatz;
                sekundeLetzterDatensatz = sekundeErsterDatensatz;
                firstLine = false;

                ftn.NextLine();
            }

            TimeSpan days = startzeitpunkt - zeitpunktErsterDatensatz;
            // Days counts whole days only: start 01.01. 00:00 against a first record at 01.01.
            // 08:00 differs by 8 hours, Days is 0 and nothing is reported; a full day or more
            // warns.
            if (days.Days != 0)
            {
                string s = string.Format("Datum des ersten Tagessatzes {0:d} unterscheidet sich vom Datum des Startzeitpunkts {1:d}",
                    zeitpunktErsterDatensatz, startzeitpunkt);
                AddMeldung(Prioritaet.Warnung, ftn.CurrentRow, s);
            }

            days = endezeitpunkt - zeitpunktLetzterDatensatz;
            if (days.Days != 0)
            {
                string s = string.Format("Datum des letzten Tagessatzes {0:d} unterscheidet sich vom Datum des Endezeitpunkts {1:d}",
                    zeitpunktLetzterDatensatz, endezeitpunkt);
                AddMeldung(Prioritaet.Warnung, ftn.CurrentRow, s);
            }
        }

        private void ReadNormalsatz(ref FortranReader ftn, char art, DateTime zeitpunkt)
        {
            int werteProDatensatz = 0;
            short niederschlag = 0;
            DataRow datensatz = RegenTable.NewRow();

            // Daily records keep only the date.
            if (intervallbreite == 1440)
            {
                // von diesem Datum muss der Tag, Monat und Jahr übernommen werden
                zeitpunkt = new DateTime(zeitpunkt.Year, zeitpunkt.Month, zeitpunkt.Day, 0, 0, 0);
            }
            switch (intervallbreite)
            {
                case (1440):
                    // Daily values come in ten-day blocks: lines starting on the 1st or 11th hold
                    // 10 values, the 21st holds the rest of the month, e.g. January 31 - 20 = 11,
                    // February 2023 28 - 20 = 8.
                    switch (zeitpunkt.Day)
                    {
                        case (1):
                        case (11):
                            werteProDatensatz = 10;
                            break;
                        case (21):
                            werteProDatensatz = DateTime.DaysInMonth(zeitpunkt.Year, zeitpunkt.Month) - 20;
                            break;
                        default:
                            string strm = ("Datensätze mit Tageswerten fangen immer am 1., 11., oder 21. an");
                            AddMeldung(Prioritaet.Warnung, ftn.CurrentRow, strm);
                            // A wrong start day still adds a row, holding only time and type.
                            werteProDatensatz = 0;
                            break;
                    }
                    break;
                default:
                    // For other widths each line holds werteProZeile values, at most 12.
                    werteProDatensatz = werteProZeile;
                    break;
            }

            for (int i = 0; i < werteProDatensatz; i++)
            {
                ftn.I(out niederschlag, 5);
                if (niederschlag < 0)
                {
                    string strm = ("Negativer Niederschlag ist nicht zulässig");
                    AddMeldung(Prioritaet.Warnung, ftn.CurrentRow, strm);
                }
                // Value columns start at index 2, after Zeitpunkt and Art; negative values are
                // kept, and columns never written stay DBNull, which FillTable skips.
                datensatz[(i + 2)] = niederschlag;
            }
            datensatz["Zeitpunkt"] = zeitpunkt;
            datensatz["Art"] = (byte)(art);
            RegenTable.Rows.Add(datensatz);
        }

        private void ReadSondersatz(ref FortranReader ftn, char art, DateTime zeitpunkt)
        {
            short niederschlag = 0;
            DataRow datensatz = RegenTable.NewRow();

            for (int i = 0; i < werteProZeile; i++)
            {
                ftn.I(out niederschlag, 5);

                // Any negative value becomes -9999, the same marker Ausfallsätze use.
                if (niederschlag < 0)
                    niederschlag = -9999;
                // entscheidend ist nur die Lücke selber, nicht ihre Länge
                datensatz[(i + 2)] = niederschlag;
            }
            datensatz["Zeitpunkt"] = zeitpunkt;
            datensatz["Art"] = (byte)(art);
            RegenTable.Rows.Add(datensatz);
        }

        private void ReadKonstantsatz(ref FortranReader ftn, char art, DateTime zeitpunkt)
        {
            short niederschlag = 0;
            DataRow datensatz = RegenTable.NewRow();

            if (intervallbreite == 1440)
            {
                string strm = ("Konstante Sätze sind bei Tageswerten nicht zugelassen");
                AddMeldung(Prioritaet.Warnung, ftn.CurrentRow, strm);
            }
            // A single value is read and copied into each of the werteProZeile columns.
            ftn.I(out niederschlag, 5);

            for (int i = 0; i < werteProZeile; i++)
            {
                datensatz[(i + 2)] = niederschlag;
            }
            datensatz["Zeitpunkt"] = zeitpunkt;
            datensatz["Art"] = (byte)(art);
            RegenTable.Rows.Add(datensatz);
        }

        private void ReadNullsatz(ref FortranReader ftn, char art, DateTime zeitpunkt)
        {
            DataRow datensatz = RegenTable.NewRow();

            // Nullsätze read no values; each column is set to 0.
            if (intervallbreite == 1440)
            {
                string strm = ("Nullsätze sind bei Tageswerten nicht zugelassen");
                AddMeldung(Prioritaet.Warnung, ftn.CurrentRow, strm);
            }
            for (int i = 0; i < werteProZeile; i++)
            {
                datensatz[(i + 2)] = 0;
            }
            datensatz["Zeitpunkt"] = zeitpunkt;
            datensatz["Art"] = (byte)(art);
            RegenTable.Rows.Add(datensatz);
        }

        private void ReadAusfallsatz(ref FortranReader ftn, char art, DateTime zeitpunkt)
        {
            DataRow datensatz = RegenTable.NewRow();

            // Drops the time like daily normal records, but for every width.
            zeitpunkt = new DateTime(zeitpunkt.Year, zeitpunkt.Month, zeitpunkt.Day, 0, 0, 0);

            if (intervallbreite == 1440)
            {
                string strm = ("Ausfallsätze sind bei Tageswerten nicht zugelassen");
                AddMeldung(Prioritaet.Warnung, ftn.CurrentRow, strm);
            }
            for (int i = 0; i < werteProZeile; i++)
            {
                // -9999 marks each interval of the line as missing.
                datensatz[(i + 2)] = -9999;
            }
            datensatz["Zeitpunkt"] = zeitpunkt;
            datensatz["Art"] = (byte)(art);
            RegenTable.Rows.Add(datensatz);
        }

        public void FillTable(ref DataTable RegenTableRegenstation)
        {
            // One interval as a TimeSpan; width 1440 gives a whole day.
            TimeSpan intervallbreiteMin = new TimeSpan(0, intervallbreite, 0);
            DateTime jetzt;
            byte art;
            short niederschlag = 0;
            DataRow datensatzRow;

            // The target table needs Zeitpunkt and Wert columns. Each positive value becomes one
            // target row at the record time plus its position times the width, e.g. width 5,
            // record at 08:00 with values 0, 3, 0 gives one row at 08:05 with Wert 3.0.
            foreach (DataRow datensatz in RegenTable.Rows)
            {
                jetzt = (DateTime)datensatz["Zeitpunkt"];
                art = (byte)datensatz["Art"];
                switch (art)
                {
                    case 32: // " ":
                        for (int i = 0; i < RegenTable.Columns.Count - 2; i++)
                        {
                            // Cells a record did not fill stay empty and are skipped.
                            if (datensatz.IsNull(i + 2))
                                continue;
                            niederschlag = (short)datensatz[(i + 2)];
                            if (niederschlag > 0)
                            {
                                datensatzRow = RegenTableRegenstation.NewRow();
                                datensatzRow["Zeitpunkt"] = jetzt;
                                double dernsch = Convert.ToDouble(niederschlag);
                                datensatzRow["Wert"] = dernsch;
                                RegenTableRegenstation.Rows.Add(datensatzRow);
                            }
                            // Zero and negative values still advance the time so later values keep
                            // their slot.
                            jetzt = jetzt.Add(intervallbreiteMin);
                        }
                        break;
                    case (75): // "K":
                        // Only the first value column is read, since ReadKonstantsatz stored the
                        // same value in each.
                        niederschlag = (short)datensatz[2];
                        if (niederschlag > 0)
                        {
                            double dernsch = Convert.ToDouble(niederschlag);
                            for (int i = 0; i < werteProZeile; i++)
                            {
                                datensatzRow = RegenTableRegenstation.NewRow();
                                datensatzRow["Zeitpunkt"] = jetzt;
                                datensatzRow["Wert"] = dernsch;
                                RegenTableRegenstation.Rows.Add(datensatzRow);
                                jetzt = jetzt.Add(intervallbreiteMin);
                            }
                        }
                        // Rows of types S, N and A add nothing to the target table.
                        break;
                    // Lückensätze werden erstmal nicht beachtet
                }
            }
        }

        public void ClearRegenTable()
        {
            try
            {
                // Only record rows are removed; Fehler rows and counters remain.
                RegenTable.Clear();
            }
            catch (DataException e)
            {
                fehlermeldung = ("Fehler beim Löschen der Datensätze") + e.Message;
            }
        }

        private void CreateDB()
        {
            RegenSet = new DataSet();
            RegenTable = new DataTable("Regen");
            DataColumn column = new DataColumn();
            // Felder mit Datum und Uhrzeit
            column.DataType = Type.GetType("System.DateTime");
            column.ColumnName = "Zeitpunkt";
            RegenTable.Columns.Add(column);
            // Datensatztyp - meist 'Leerzeichen',ASCII=32
            column = new DataColumn();
            column.DataType = Type.GetType("System.Byte");
            column.ColumnName = "Art";
            RegenTable.Columns.Add(column);
            // Intervall-Niederschlagshöhen (a record line holds at most 12 values)
            for (int i = 1; i <= 12; i++)
            {
                column = new DataColumn();
                column.DataType = Type.GetType("System.Int16");
                // Wert1 to Wert12 sit at column indexes 2 to 13, which the read methods address by
                // position.
                column.ColumnName = "Wert" + i.ToString();
                RegenTable.Columns.Add(column);
            }
            RegenSet.Tables.Add(RegenTable);


            // Filled only through AddMeldung.
            FehlerTable = new DataTable("Fehler");
            // Prioritaet
            column = new DataColumn();
            column.DataType = Type.GetType("System.Int32");
            column.ColumnName = "Prioritaet";
            FehlerTable.Columns.Add(column);
            // Zeilennummer
            column = new DataColumn();
            column.DataType = Type.GetType("System.Int64");
            column.ColumnName = "Zeilennummer";
            FehlerTable.Columns.Add(column);
            // Meldung
            column = new DataColumn();
            column.DataType = Type.GetType("System.String");
            column.ColumnName = "Meldung";
            FehlerTable.Columns.Add(column);

            RegenSet.Tables.Add(FehlerTable);
        }

        private void AddMeldung(Prioritaet prioritaet, long zeilennummer, string meldung)
        {
            DataRow datensatz = FehlerTable.NewRow();
            datensatz["Prioritaet"] = prioritaet;
            // The line number is the reader's current row when the problem is found.
            datensatz["Zeilennummer"] = zeilennummer;
            datensatz["Meldung"] = meldung;
            FehlerTable.Rows.Add(datensatz);
        }

        private void IntervallParameter()
        {
            // dauerProZeile is always intervallbreite times werteProZeile, the minutes one line
            // covers, e.g. 180 × 8 = 1440, one day per line; daily values cover 10 days, 14400.
            switch (intervallbreite)
            {
                case (1):
                    dauerProZeile = 12;
                    werteProZeile = 12;
                    break;
                case (2):
                    dauerProZeile = 20;
                    werteProZeile = 10;
                    break;
                case (3):
                    dauerProZeile = 30;
                    werteProZeile = 10;
                    break;
                case (5):
                    dauerProZeile = 60;
                    werteProZeile = 12;
                    break;
                case (10):
                    dauerProZeile = 120;
                    werteProZeile = 12;
                    break;
                case (15):
                    dauerProZeile = 180;
                    werteProZeile = 12;
                    break;
                case (20):
                    dauerProZeile = 240;
                    werteProZeile = 12;
                    break;
                case (30):
                    dauerProZeile = 360;
                    werteProZeile = 12;
                    break;
                case (60):
                    dauerProZeile = 720;
                    werteProZeile = 12;
                    break;
                case (120):
                    dauerProZeile = 1440;
                    werteProZeile = 12;
                    break;
                case (180):
                    dauerProZeile = 1440;
                    werteProZeile = 8;
                    break;
                case (240):
                    dauerProZeile = 1440;
                    werteProZeile = 6;
                    break;
                case (360):
                    dauerProZeile = 1440;
                    werteProZeile = 4;
                    break;
                case (720):
                    dauerProZeile = 1440;
                    werteProZeile = 2;
                    break;
                case (1440):
                    dauerProZeile = 14400;
                    werteProZeile = 10;
                    break;
                default:
                    dauerProZeile = 0;
                    // An unlisted width resets intervallbreite itself to 0, which ReadKopfzeile2
                    // then reports through werteProZeile.
                    intervallbreite = 0;
                    werteProZeile = 0;
                    break;
            }
        }
        #endregion Methods
    }
}
