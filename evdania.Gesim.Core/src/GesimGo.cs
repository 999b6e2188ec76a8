/*
 * Runs one full calculation for directory dir: it gets a filled Vars, reads the dry-weather data,
 * sets start values, runs KasimO, KasimT and Kasim, and writes the outputs. The first step that
 * returns false ends the run with false.
 */
using System;
using evdania.Gesim.Core.Ganglinien;

namespace evdania.Gesim.Core
{
    public class GesimGo
    {
        public GesimGo()
        {
        }

        public bool Run(string dir, Vars v)
        {
            Meldungen.Clear();

            Vars vars = null;
            // Without a given Vars, a new one is initialised and filled by ParGeneral and ParKA; a
            // given one skips both reads, but TWData still reads into it.
            if (v == null)
            { 
                vars = new Vars();
                vars.Init();

                ParGeneral pargen = new ParGeneral();
                if (!pargen.Read(vars, dir))
                {
                    return false;
                }

                ParKA parKA = new ParKA();
                if (!parKA.Read(vars, dir))
                {
                    return false;
                }
            }
            else
            {
                vars = v;
            }

            TWData twdat = new TWData();
            if (!twdat.Read(vars, dir))
            {
                return false;
            }

            AWerte anfwerte = new AWerte();
            if (!anfwerte.Calc(vars))
            {
                return false;
            }

            KasimO kasimo = new KasimO();
            if (!kasimo.Calc(vars))
            {
                return false;
            }

            KasimT kasimt = new KasimT();
            if (!kasimt.Calc(vars))
            {
                return false;
            }


            KaOut1.Write(vars, dir);

            KaOut2.Write(vars, dir);


            using (GanglAusgabe gAusgabe = new GanglAusgabe(vars))
            {
                // The writer is stored in vars before Kasim and KaOut4 run, and the using block
                // disposes it after KaOut4.
                vars.AusgabedateiGanglinien = gAusgabe;
                Kasim kasim = new Kasim();
                if (!kasim.Calc(vars, dir))
                {
                    return false;
                }

                Console.WriteLine("Ausgabe beginnt");
                KaOut4.Write(vars, dir);
            }

            // Reached only when every step has succeeded.
            Meldungen.Write(vars, dir);

            return true;
        }
    }
}
