/*
 * Builds one Haltung row from three consecutive numbered records read through a FortranReader, and
 * deletes Haltung rows by name. Read starts a fresh row with RowInit and fills it from record 1.
 * It then checks that records 2 and 3 carry the same name before taking their fields, and logs
 * every problem through Protokoll. The row is added to manager.dsIsybau96.Haltung whatever the
 * outcome, and errors make Read return false while warnings leave the result unchanged. DeleteRow
 * removes matching rows and commits each removal at once.
 */
using System;
using Evdania.IO;

namespace Evdania.Kosim.Data.ImportISYBAU96
{
    /// <summary>
    /// Has no instance state: every member is static and works on the dataset held by the manager
    /// passed in.
    /// </summary>
    public class Haltung
    {
        /// <summary>
        /// Sets every column of a new row to an empty string, zero or false. Columns that Read
        /// never fills (fliesszeit, gefaelle, qmax, translation and the others after zuflussTW)
        /// therefore still hold values when the row is added, as do the fields of a missing or
        /// rejected record.
        /// </summary>
        public static void RowInit(ref ISYBAU96.HaltungRow row) 
        {
            row.name = "";
            row.vonSchachtname = "";
            row.bisSchachtname = "";
            row.vonSchachtSohle = 0;
            row.bisSchachtSohle = 0;
            row.profilart = 0;
            row.profilhoehe = 0;
            row.profilbreite = 0;
            row.laenge = 0;
            row.kanalart1 = "";
            row.kanalart2 = "";
            row.gebietsname = "";
            row.flaecheGesamt = 0;
            row.flaecheBefestigt = 0;
            row.flaecheDach = 0;
            row.neigungsklasse = 0;
            row.zuflussSW = 0;
            row.zuflussFW = 0;
            row.zuflussRW = 0;
            row.zuflussG = 0;
            row.zuflussH = 0;
            row.zuflussI = 0;
            row.zuflussTW = 0;
            row.fliesszeit = 0;
            row.gefaelle = 0;
            row.querschnittsflaeche = 0;
            row.hydraulDurchmesser = 0;
            row.qmax = 0;
            row.qvoll = 0;
            row.translation = false;
            row.rueckstau = false;
        } // Ende RowInit

        public static void Clear() 
        {
        } // Ende Clear


        public static bool Read(ref ImportISYBAU96Manager manager, ref FortranReader ft)
        {
            // Starts true and is only ever set to false, so an error on any record makes the whole
            // call return false; warnings do not change it.
            bool erfolgreich = true;
            ISYBAU96.HaltungRow row = manager.dsIsybau96.Haltung.NewHaltungRow();
            RowInit(ref row);

            int i;
            string s = "";
            double d = 0;
            int n = 0;
            // The first value must be the record number 1. Anything else logs Record1fehlt, leaves
            // the row at its initial values with an empty name, and moves to the next line.
            ft.I(out i, 2);
                
            if (i == 1) 
            {
                // *********** Record 1 der Haltung einlesen ***********
                ft.A(out s, 10);
                // An empty section name stops record 1 here and no further field is read; the
                // line is still skipped so that the reads for record 2 start on the next line.
                if (s == "")
                {
                    erfolgreich = false;
                    Protokoll.WriteFehlerXML(ImportISYBAU96Manager.rmStr.GetString("fehlendeHaltungsbezeichnung"));
                    manager.NextLine(ref ft);
                }
                else
                {
                    // TrimEnd with an empty char array strips trailing white space, so a padded
                    // "H1        " is stored as "H1". Records 2 and 3 compare their names against
                    // this trimmed value.
                    row.name = s.TrimEnd(new char[]{});
                    s = "";
                    ft.X(10);
                    ft.A(out s, 10);
                    // A missing start or end manhole name is an error, but the empty value is
                    // still stored and reading continues with the next field.
                    if (s == "") 
                    {
                        erfolgreich = false;
                        Protokoll.WriteFehlerXML(ImportISYBAU96Manager.rmStr.GetString("fehlendeVonSchachtbezeichnungFuerHaltung") + row.name);
                    }
                    row.vonSchachtname = s.TrimEnd(new char[]{});
                    s = "";
                    ft.A(out s, 10);
                    if (s == "")
                    {
                        erfolgreich = false;
                        Protokoll.WriteFehlerXML(string.Format(ImportISYBAU96Manager.rmStr.GetString("fehlendeBisSchachtbezeichnungFuerHaltung"), row.name));
                    }
                    row.bisSchachtname = s.TrimEnd(new char[]{});
                    s = "";
                    ft.F(out d, 8, 3);
                    // A zero bottom level at either end only raises a warning and the zero is
                    // kept, unlike a zero height or length, which count as errors.
                    if (d == 0)
                    {
                        Protokoll.WriteWarnungXML(string.Format(ImportISYBAU96Manager.rmStr.GetString("falscherVonSchachtSohleWertFuerHaltung"), row.name));
                    }
                    row.vonSchachtSohle = d;
                    d = 0;
                    ft.F(out d, 8, 3);
                    if (d == 0)
                    {
                        Protokoll.WriteWarnungXML(string.Format(ImportISYBAU96Manager.rmStr.GetString("falscherBisSchachtSohleWertFuerHaltung"), row.name));
                    }
                    row.bisSchachtSohle = d;
                    d = 0;
                    ft.X(2);
                    ft.I(out n, 2);
                    // Profile types outside 0 to 4 are logged as a warning but still stored as
                    // read, so for example 7 ends up in profilart unchanged.
                    if ((n < 0) || (n > 4))
                    {
                        Protokoll.WriteWarnungXML(string.Format(ImportISYBAU96Manager.rmStr.GetString("keineSonderprofileInKosimKreisprofilAngenommen"), row.name));
                    }
                    row.profilart = n;
                    n = 0;
                    
                    ft.I(out n, 4);
                    // A zero height is an error; the width that follows is stored without any
                    // check.
                    if (n == 0)
                    {
                        erfolgreich = false;
                        Protokoll.WriteFehlerXML(string.Format(ImportISYBAU96Manager.rmStr.GetString("ungueltigeProfilhoeheFuerHaltung"), row.name));
                    }
                    row.profilhoehe = n;
                    n = 0;
                    ft.I(out n, 4);
                    row.profilbreite = n;
                    n = 0;
                    ft.X(1);
                    ft.F(out d, 7, 2);
                    if (d == 0)
                    {
                        erfolgreich = false;
                        Protokoll.WriteFehlerXML(string.Format(ImportISYBAU96Manager.rmStr.GetString("ungueltigeLaengeFuerHaltung"), row.name));
                    }
                    row.laenge = d;
                    d = 0;
                    // Record 1 ends here. Every branch of record 1 and record 2 calls NextLine
                    // once, so records 2 and 3 are each read from a fresh line.
                    manager.NextLine(ref ft);
                } //end of else
            } //end of i == 1
            else 
            {
                erfolgreich = false;
                Protokoll.WriteFehlerXML(ImportISYBAU96Manager.rmStr.GetString("Record1fehlt"));
                manager.NextLine(ref ft);
            } //end of else


            // *********** Record 2 der Haltung einlesen ***********
            ft.X(2);
            // Record 2 must carry the number 2 and repeat the name from record 1. If record 1 was
            // missing, row.name is still "", so any non-empty name here takes the mismatch branch.
            ft.I(out i, 2);
            if (i == 2) 
            {
                ft.A(out s, 10);
                if (s == "")
                {
                    erfolgreich = false;
                    Protokoll.WriteFehlerXML(ImportISYBAU96Manager.rmStr.GetString("fehlendeHaltungsbezeichnung"));
                    manager.NextLine(ref ft);
                }
                else if (s.TrimEnd(new char[]{}) == row.name)
                {
                    s = "";
                    ft.X(1);
                    ft.A(out s, 2);
                    if (s == "")
                    {
                        erfolgreich = false;
                        Protokoll.WriteFehlerXML(string.Format(ImportISYBAU96Manager.rmStr.GetString("fehlendeKanalartFuerHaltung"), row.name));
                    }

                    // The two-character code is split into two single-character columns. "SR"
                    // gives kanalart1 "S" and kanalart2 "R", a single "S" leaves kanalart2 at "",
                    // and an empty code leaves both at "".
                    if (s != null && s.Length > 0)
                        row.kanalart1 = s.Substring(0, 1);                    

                    if (s != null && s.Length > 1)
                        row.kanalart2 = s.Substring(1, 1);
                    s = "";
                    manager.NextLine(ref ft);
                } //end of equals()
                else 
                {
                    erfolgreich = false;
                    // The message gets both names: the trimmed one from record 1 and the untrimmed
                    // one just read.
                    Protokoll.WriteFehlerXML(string.Format(ImportISYBAU96Manager.rmStr.GetString("keineEindeutigeHaltungsbezeichnung"), row.name, s));
                    manager.NextLine(ref ft);
                } // end of else
            } //end of i == 2
            else 
            {
                erfolgreich = false;
                Protokoll.WriteFehlerXML(ImportISYBAU96Manager.rmStr.GetString("Record2fehlt"));
                manager.NextLine(ref ft);
            } //end of else

            // *********** Record 3 der Haltung einlesen ***********
            ft.X(2);
            ft.I(out i, 2);
            // Record 3 goes through the same number and name checks as record 2, but no path below
            // calls NextLine.
            if (i == 3) 
            {
                ft.A(out s, 10);
                if (s == "")
                {
                    erfolgreich = false;
                    Protokoll.WriteFehlerXML(ImportISYBAU96Manager.rmStr.GetString("fehlendeHaltungsbezeichnung"));
                }
                else if (s.TrimEnd(new char[]{}) == row.name)
                {
                    s = "";
                    ft.A(out s, 5);
                    if (s == "")
                    {
                        // A missing area name is only a warning; the trimmed, possibly empty,
                        // value is stored.
                        Protokoll.WriteWarnungXML(string.Format(ImportISYBAU96Manager.rmStr.GetString("fehlenderTEGebietsnameFuerHaltung"), row.name));
                    }
                    row.gebietsname = s.TrimEnd(new char[]{});
                    s = "";
                    ft.F(out d, 6, 3);
                    // Only the total area is checked for zero, and only with a warning. The paved
                    // and roof areas are stored as read, with no check against the total.
                    if (d == 0)
                    {
                        Protokoll.WriteWarnungXML(string.Format(ImportISYBAU96Manager.rmStr.GetString("FlaechegesamtNullFuerHaltung"), row.name));
                    }
                    row.flaecheGesamt = d;
                    d = 0;
                    ft.F(out d, 6, 3);
                    row.flaecheBefestigt = d;
                    d = 0;
                    ft.F(out d, 6, 3);
                    row.flaecheDach = d;
                    d = 0;
                    ft.I(out n, 1);
                    // The slope class must lie from 1 to 5. Values such as 0 or 6 count as errors
                    // but are still written to the row.
                    if ((n < 1) || (n > 5))
                    {
                        erfolgreich = false;
                        Protokoll.WriteFehlerXML(string.Format(ImportISYBAU96Manager.rmStr.GetString("ungueltigeNeigungsklasseFuerHaltung"), row.name));
                    }
                    row.neigungsklasse = n;
                    n = 0;
                    ft.X(7);
                    // Seven inflow values follow in a fixed order (SW, FW, RW, G, H, I, TW), and
                    // each is stored without validation.
                    ft.F(out d, 5, 1);
                    row.zuflussSW = d;
                    d = 0;
                    ft.F(out d, 5, 1);
                    row.zuflussFW = d;
                    d = 0;
                    ft.F(out d, 5, 1);
                    row.zuflussRW = d;
                    d = 0;
                    ft.F(out d, 5, 1);
                    row.zuflussG = d;
                    d = 0;
                    ft.F(out d, 5, 1);
                    row.zuflussH = d;
                    d = 0;
                    ft.F(out d, 5, 1);
                    row.zuflussI = d;
                    d = 0;
                    ft.F(out d, 5, 1);
                    row.zuflussTW = d;
                    d = 0;

                } // end of string.equals()
                else
                {
                    erfolgreich = false;
                    Protokoll.WriteFehlerXML(string.Format(ImportISYBAU96Manager.rmStr.GetString("keineEindeutigeHaltungsbezeichnung"), row.name, s));
                }
            } // end of if i == 3
            else
            {
                erfolgreich = false;
                Protokoll.WriteFehlerXML(ImportISYBAU96Manager.rmStr.GetString("Record3fehlt"));
            } // end of else

            // add row
            manager.dsIsybau96.Haltung.AddHaltungRow(row);
            return erfolgreich;
        } // end of Haltung.Read()

        /// <summary>
        /// Methode die alle Haltungen mit dem als Parameter übergebenen Namen löscht.
        /// </summary>
        /// <param name="manager">ImportISYBAU96Manager-Objekt</param>
        /// <param name="name">Name, der gelöscht werden soll.</param>
        /// <param name="protokollieren">Gibt an, ob das Löschen protokolliert wird.</param>
        public static void DeleteRow(ref ImportISYBAU96Manager manager, string name, bool protokollieren)
        {
            // Rows.Count is read again on every pass because each match shrinks the table.
            for (int i = 0; i < manager.dsIsybau96.Haltung.Rows.Count; i++)
            {
                // Compares the first column of each row, converted to text, with name exactly and
                // without trimming.
                if (name == manager.dsIsybau96.Haltung.Rows[i].ItemArray[0].ToString())
                {
                    if (protokollieren)
                    {
                        Protokoll.WriteInformationXML(string.Format(ImportISYBAU96Manager.rmStr.GetString("HaltungGeloescht"), manager.dsIsybau96.Haltung.Rows[i].ItemArray[0].ToString()));
                    }
                    manager.dsIsybau96.Haltung.Rows[i].Delete();
                    // Delete followed by AcceptChanges takes the row out of Rows and shifts later
                    // rows down one place, so i-- makes the loop look at the same index again.
                    // With rows A, B, A and name A, index 0 is removed, the loop returns to index
                    // 0 and finds B, then removes A at index 1. AcceptChanges commits every
                    // pending change in the table, not just this deletion.
                    manager.dsIsybau96.Haltung.AcceptChanges();
                    i--;
                }
            } //end of for i =0

        } //end of DeleteRow
    } // end of class Haltung
} // end of namespace
