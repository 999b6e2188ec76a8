/*
 * Loads the dry-weather data file named by vars.INPLFD from a given directory into the shared Vars
 * object. It uses fixed-width Fortran-style fields. Read first checks the file's period against
 * the simulation period, then reads NDRY, QDRY and four BDRY loads. After that it fills DRYMAT
 * with one row per NDRY-minute interval of a day. Every value read is scaled by vars.ANTEIL. Any
 * failure is recorded through Meldungen and reported by returning false.
 */
using System;
using System.IO;
using Evdania.IO;

using evdania.Gesim.Core.Properties;

namespace evdania.Gesim.Core
{
  internal class TWData
  {
    public bool Read(Vars vars, string directory)
    {
      string inputfile = Path.Combine(directory, vars.INPLFD);
      try
      {
        using (var sr = new FortranReaderMitException(inputfile))
        {
          Console.WriteLine("Lesen der Trockenwetterdaten aus " + vars.INPLFD);
          // VARIABLEN LESEN
          sr.NextLine();
          // NÄCHSTE ZEILE HOCHF.PARAM. LESEN
          sr.NextLine();
          int istart = sr.I(10);               
          int iende = sr.I(10);
          // A mismatch with IDTANF[2] or IDTEND[2] only clears KOSOK1; reading continues.
          if (istart != vars.IDTANF[2] || iende != vars.IDTEND[2])
          {
            vars.KOSOK1 = false;
          }

          sr.NextLine();
          // ANFANGSZEITPUNKT
          vars.IDAT[0] = sr.I(2);
          // Two-, two- and four-digit fields are separated by single skipped characters.
          sr.X(1);
          vars.IDAT[1] = sr.I(2);
          sr.X(1);
          vars.IDAT[2] = sr.I(4);
          sr.X(6);
          vars.IDTIN = sr.I(9);
          // A negative Helper.DATCOM result for the file's start against IDTEND ends the read with
          // an error.
          if (Helper.DATCOM(vars.IDAT, vars.IDTEND) < 0)
          {
            Meldungen.Add(Resources.MsgTypFehler, 
              string.Format(Resources.SimZeitraumNichtLFDZeitraum, inputfile) );
            return false;
          }
          sr.NextLine();
          sr.X(16);
          vars.NDRY = sr.I(9);
          vars.QDRY = sr.F(15, 8);
          vars.BDRY[0] = sr.F(15, 8) * vars.ANTEIL;
          vars.BDRY[1] = sr.F(15, 8) * vars.ANTEIL;
          vars.BDRY[2] = sr.F(15, 8) * vars.ANTEIL;
          vars.BDRY[3] = sr.F(15, 8) * vars.ANTEIL;
          // EINLESEN DER DATEN AUS TEILPROGRAMM KLIMA
          // für Ausschnittbeginn 1:

          int lines = 3;
          while (lines-- > 0)
          {
            sr.NextLine(); //NÄCHSTE ZEILE 
          }

          // QDRY is scaled here, after the three skipped lines, rather than when it is read.
          vars.QDRY *= (vars.ANTEIL);

          // ZUWEISEN DER RICHTUNGSVARIABLEN
          if (vars.NDRY <= 0)
          {
            Meldungen.Add(Resources.MsgTypFehler, string.Format(Resources.FehlerNDRYkleiner0, vars.NDRY));
            return false;
          }

          // Integer division gives the number of rows: NDRY 15 yields 96 rows, NDRY 7 yields 205,
          // and NDRY above 1440 yields none.
          int nx5N = (1440 / vars.NDRY);
          // This replaces the default 5 x 1440 matrix with one sized to the row count.
          vars.DRYMAT = new double[5, nx5N];
          for( int i =0; i< nx5N; i ++)
          {
            sr.A( 16);
            sr.I( 9);

            vars.DRYMAT[0,i] = sr.F(15, 8) * vars.ANTEIL;
            if (vars.DRYMAT[0,i] <= 0.0)
            {
              // Non-positive flows become 0.000001, the value of Vars.DAMNSMALLQ. The four load
              // columns of that row are not read and stay 0 in the new array.
              vars.DRYMAT[0,i] = 0.000001;
            }
            else
            {
              vars.DRYMAT[1,i] = sr.F(15, 8) * vars.ANTEIL;
              vars.DRYMAT[2,i] = sr.F(15, 8) * vars.ANTEIL;
              vars.DRYMAT[3,i] = sr.F(15, 8) * vars.ANTEIL;
              vars.DRYMAT[4,i] = sr.F(15, 8) * vars.ANTEIL;
            }

            sr.NextLine(); //NÄCHSTE ZEILE 
          }
        }
      }
      catch (Exception ex)
      {
        Meldungen.Add(Resources.MsgTypFehler, 
          string.Format(Resources.FehlerLesenLFD, inputfile, ex.Message)); 
        // Errors from opening or parsing the file end up here, with the exception message added to
        // the recorded message.
        return false;
      }
      return true;
    }
  }
}
