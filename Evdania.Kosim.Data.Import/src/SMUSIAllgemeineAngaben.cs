/*
 * Holds general simulation settings: three heading lines, the start and end of the simulation,
 * integer and boolean options, and several lists of values. Read takes a directory and a project
 * name, but its body is empty, so calling it changes no field.
 */
using System;
using System.Collections.Generic;

namespace Evdania.Kosim.Data.Import
{
    class SMUSIAllgemeineAngaben
    {
        internal string Hauptueberschrift1;
        internal string Hauptueberschrift2;
        internal string Hauptueberschrift3;

        internal DateTime simBeginn;
        internal DateTime simEnde;
        internal int Beckenfuellung;
        internal int Anfangsverlust;
        internal bool Hessen;
        internal bool Rueckstau;
        internal bool UrbaneVerdunstung;
        internal bool EchteRegenreihe;
        /// <summary>
        /// The lists start empty rather than null, so entries can be added without creating them
        /// first.
        /// </summary>
        internal List<string> Neigungsgruppe = new List<string>();
        internal List<double> Muldenverluste = new List<double>();
        internal List<string> Wirkungsgrad = new List<string>();
        internal List<int> Absetzwirkung = new List<int>();
        internal List<string> Stoffgroessen = new List<string>();
        internal List<int> AbsetzungRelZuAFS = new List<int>();

        static SMUSIAllgemeineAngaben AllgemeineAngaben;

        internal static void Read(string directory, string project)
        {
        }
    }
}
