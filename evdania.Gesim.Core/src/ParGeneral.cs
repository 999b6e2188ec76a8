/*
 * Reads the fixed-column parameter file 'gespar' from the given directory into vars, field by
 * field in the order the file lays them out. Read adds an error message and returns false when the
 * first eight characters are not 'GESPAR 4' or when any read throws. Fields assigned before a
 * failure stay set in vars.
 */
using System;
using SIO = System.IO;
using System.Text;
using Evdania.IO;

namespace evdania.Gesim.Core
{
    class ParGeneral
    {
        public bool Read(Vars vars, string directory)
        {
            string path = SIO.Path.Combine(directory, "gespar");
            try
            {
                using (FortranReaderMitException reader = new FortranReaderMitException(path, Encoding.Default))
                {
                    string datei = reader.A(8);
                    Console.WriteLine("Lesen der Parameterdatei gespar");

                    if (String.Compare(datei, "GESPAR 4") != 0)
                    {
                        Meldungen.Add(Properties.Resources.MsgTypFehler, "Keine 'GESPAR 4' Datei (" + path + ")");
                        return false;
                    }

                    // Only a value of 1 sets MIKRO; any other value leaves it false.
                    vars.MIKRO = reader.I(1) == 1;
                    reader.NextLine();
                    reader.NextLine();
                    // These fields are taken as whole lines. Meldungen.Write later uses OUTGLS as
                    // its output file name.
                    vars.INPGDT = reader.ReadLine();
                    vars.INPLFD = reader.ReadLine();
                    vars.OUTGLS = reader.ReadLine();
                    vars.USER = reader.ReadLine();
                    vars.PROJ = reader.ReadLine();
                    reader.NextLine();
                    reader.NextLine();
                    reader.NextLine();
                    // IDTANF and IDTEND are each read as integers of width 2, 2 and 4, separated
                    // by single skipped columns and followed by 10 skipped columns.
                    vars.IDTANF[0] = reader.I(2);
                    reader.X(1);
                    vars.IDTANF[1] = reader.I(2);
                    reader.X(1);
                    vars.IDTANF[2] = reader.I(4);
                    reader.X(10);
                    vars.IDTEND[0] = reader.I(2);
                    reader.X(1);
                    vars.IDTEND[1] = reader.I(2);
                    reader.X(1);
                    vars.IDTEND[2] = reader.I(4);
                    reader.X(10);
                    vars.IDT = reader.I(10);
                    vars.IDMAX = reader.I(10);
                    // The value is read as a percentage and stored as a fraction, so 25.000
                    // becomes 0.25.
                    vars.ANTEIL = reader.F(10, 3) * 0.01;
                    reader.NextLine();
                    reader.NextLine();
                    vars.JKAOUT = reader.I(5);
                    vars.JGEOUT = reader.I(5);
                    vars.TKAOUT = reader.I(5);
                    vars.TKAPAR[0] = reader.I(5);
                    vars.TKAPAR[1] = reader.I(5);
                    vars.TKAPAR[2] = reader.I(5);
                    vars.TKAPAR[3] = reader.I(5);
                    vars.TKAPAR[4] = reader.I(5);
                    vars.TKAPAR[5] = reader.I(5);
                    vars.TKAPAR[6] = reader.I(5);
                }
            }
            catch (Exception ex)
            {
                // Any exception from opening or reading lands here. The message carries the path
                // and the exception text.
                Meldungen.Add(Properties.Resources.MsgTypFehler, "Fehler beim lesen der gespar Datei '" + path + "'" + Environment.NewLine + ex.Message);
                return false;
            }

            return true;
        }
    }
}
