/*
 * Tests value-range colouring against a small SQLite result database that Ergebnisse builds with
 * four shafts. Setzen stands in for the views and keeps only the node colours passed to it. The
 * first test colours the shafts with two overlapping ranges. The second saves colouring conditions
 * twice, reads them back, and checks that the latest save is what is stored and that the object
 * type is part of the key.
 */
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using Evdania.Coloring;
using Evdania.Extran.Database;
using Evdania.Extran.Database.Coloring;
using Xunit;

namespace Evdania.Tests.Viewer
{
    /// <summary>
    /// Colouring network elements of a result database by value ranges, and the stored conditions of a colouring.
    /// </summary>
    public class ColoringTests
    {
        /// <summary>
        /// Keeps the colours that would go to the views.
        /// </summary>
        private class Setzen : EinfaerbungenSetzenErgebnis
        {
            /// <summary>
            /// Filled by EinfaerbenAusfuehren; stays null until Einfaerben has run.
            /// </summary>
            public Dictionary<string, EvdaniaColor> Knoten;

            public Setzen(DirectDatabase db) : base(db) { }

            public override void Aufheben(IEinfaerbung einfaerbung) { }

            public override void Aufheben() { }

            /// <summary>
            /// Only the node dictionary is kept; edges and surfaces are ignored because the tests
            /// colour nodes only.
            /// </summary>
            protected override void EinfaerbenAusfuehren(Dictionary<string, EvdaniaColor> knoten, Dictionary<string, EvdaniaColor> kanten,
                Dictionary<string, EvdaniaColor> einzelflaechen, Dictionary<string, EvdaniaColor> einzugsflaechen, Dictionary<string, EvdaniaColor> strassenablaeufe)
            {
                Knoten = knoten;
            }
        }

        /// <summary>
        /// The Ueberstau values 0.0, 0.4, 1.0 and 2.5 are picked so that S2's 0.4 sits on the
        /// shared bound of the two ranges used below.
        /// </summary>
        private static DirectDatabase Ergebnisse(TestFolder folder)
        {
            var db = new DirectDatabase(EnumDbManagerType.SQLite);
            db.Create(folder.File("ergebnis.idbr"));
            db.ExecuteDirectNonQuery("CREATE TABLE MAXSCHACHT (Id INT PRIMARY KEY, Name VARCHAR(30), Ueberstau DOUBLE PRECISION)");
            db.ExecuteDirectNonQuery("INSERT INTO MAXSCHACHT VALUES (1, 'S1', 0.0), (2, 'S2', 0.4), (3, 'S3', 1.0), (4, 'S4', 2.5)");
            db.Commit();
            return db;
        }

        [Fact]
        public void ElementsAreColouredByTheirValueRangeFirstConditionWinning()
        {
            using (var folder = new TestFolder())
            {
                DirectDatabase db = Ergebnisse(folder);
                // @1 and @2 in the query take each condition row's lower and upper bound.
                var einfaerbung = new Einfaerbung("UEBERSTAU", "Überstau", ESubKategorie.Knoten,
                    "SELECT Name FROM MAXSCHACHT WHERE Ueberstau >= @1 AND Ueberstau <= @2", null);
                einfaerbung.Bedingungen.Rows.Add(Color.Green, 0.0, 0.4);
                // Both rows include 0.4, so S2 matches twice; the test expects green, the first
                // row, to win.
                einfaerbung.Bedingungen.Rows.Add(Color.Red, 0.4, 10.0);
                var setzen = new Setzen(db);

                setzen.Einfaerben(einfaerbung);
                db.Close();

                Assert.Equal(4, setzen.Knoten.Count);
                Assert.Equal(Color.Green, setzen.Knoten["S2"].Color);
                Assert.Equal(Color.Red, setzen.Knoten["S3"].Color);
                // Column 3 holds 2 for each row: S1 and S2 for green, and S3 and S4 for red, so S2
                // is counted only once.
                Assert.Equal(2, einfaerbung.Bedingungen.Rows[0][3]);
                Assert.Equal(2, einfaerbung.Bedingungen.Rows[1][3]);
            }
        }

        [Fact]
        public void ConditionsAreSavedAndReadAgain()
        {
            using (var folder = new TestFolder())
            {
                DirectDatabase db = Ergebnisse(folder);
                var abfrage = new EinfaerbungAbfrage(db);
                DataTable table = Einfaerbung.CreateTable(false);
                table.Rows.Add(Color.FromArgb(255, 10, 20, 30), 0.5, 1.5);
                table.Rows.Add(Color.Blue, 1.5, 3.0);
                abfrage.UpdateEinfaerbung("BESTAND", Objecttype.Objekt_Knoten, "UEBERSTAU", SpecifiedParameter.Grenzwerte, table);
                // The second save with one row must replace the first two-row save and not add to
                // it.
                table.Rows.RemoveAt(1);
                abfrage.UpdateEinfaerbung("BESTAND", Objecttype.Objekt_Knoten, "UEBERSTAU", SpecifiedParameter.Grenzwerte, table);

                DataTable read = Einfaerbung.CreateTable(false);
                abfrage.ReadEinfaerbeBedingungen("BESTAND", Objecttype.Objekt_Knoten, "UEBERSTAU", SpecifiedParameter.Grenzwerte, read);
                DataTable other = Einfaerbung.CreateTable(false);
                // Same key except the object type; reading it must find nothing.
                abfrage.ReadEinfaerbeBedingungen("BESTAND", Objecttype.Objekt_Kante, "UEBERSTAU", SpecifiedParameter.Grenzwerte, other);
                db.Close();

                Assert.Single(read.Rows);
                // Compared through ToArgb because a colour read back may not equal the original
                // Color value even when its channels match.
                Assert.Equal(Color.FromArgb(255, 10, 20, 30).ToArgb(), ((Color)read.Rows[0][0]).ToArgb());
                Assert.Equal(1.5, read.Rows[0][2]);
                Assert.Empty(other.Rows);
            }
        }
    }
}
