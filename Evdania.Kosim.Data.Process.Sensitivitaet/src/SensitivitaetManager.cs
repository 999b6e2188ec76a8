/*
 * Collects the results of a sensitivity study for display, limited to the KOSIM_SENSITIVITAET
 * simulation type. The constructor reads the varied inputs from ChromosomKonstant and the distinct
 * run numbers from ChromosomBestand. SetTreeNode builds a tree whose node texts (group name, sum
 * text, structure name, column name) are what the caller later passes back as bilanzierungsName,
 * knoten and ag. The GetList methods walk the runs in ascending order, look up the input values
 * and the chosen result column for each run, and append a point only when every value is present.
 */
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Evdania.Kosim.Data.Inventory;
using Evdania.Kosim.Data.Process.Sensitivitaet.Properties;

namespace Evdania.Kosim.Data.Process.Sensitivitaet
{
    /// <summary>
    /// Liest die Ergebnisse einer Sensitivitätsuntersuchung (Simulationstyp KOSIM_SENSITIVITAET) aus dem
    /// KosimProcess: die unabhängigen Größen (variierte Attribute) aus ChromosomKonstant, ihren Wert in jedem
    /// Rechenlauf aus ChromosomBestand und die abhängigen Größen je Rechenlauf aus den Ergebnistabellen der
    /// Mischwasserbauwerke (mittlere Jahreswerte) und der Regenrückhaltebecken (Laufzeitwerte).
    /// </summary>
    public class SensitivitaetManager
    {
        /// <summary>Ergebnisgruppe: Überschrift im Baum, Tabelle je Bauwerk, Bilanztabelle und ihr Prozesstyp</summary>
        private class Gruppe
        {
            /// <summary>
            /// Name is the root node text and is matched against bilanzierungsName. Summe is the
            /// sum node text and is matched against knoten in balance mode. Tabelle holds rows per
            /// structure, and Bilanz holds rows per process type, filtered by Prozesstyp.
            /// </summary>
            public string Name;
            public string Summe;
            public string Tabelle;
            public string Bilanz;
            public Processtyp Prozesstyp;
        }

        /// <summary>
        /// Every query in this class filters on this value, so rows of other simulation types in
        /// the same dataset are never read.
        /// </summary>
        private const int simtyp = (int)Simulationstyp.KOSIM_SENSITIVITAET;

        private KosimProcess dsKosimProcess;
        private KosimInventory dsKosimInventory;
        /// <summary>
        /// The order of this list fixes both the order of the root nodes and the order in which
        /// GetWertAG searches the groups.
        /// </summary>
        private List<Gruppe> lGruppen = new List<Gruppe>();
        /// <summary>unabhängige Größen, nach ID</summary>
        private List<KosimProcess.ChromosomKonstantRow> lUG = new List<KosimProcess.ChromosomKonstantRow>();
        /// <summary>Rechenläufe der Sensitivitätsuntersuchung, aufsteigend</summary>
        private List<int> lRechenlauf = new List<int>();

        public SensitivitaetManager(KosimProcess kp, KosimInventory ki)
        {
            dsKosimProcess = kp;
            dsKosimInventory = ki;

            // The table names are used directly with Tables[name], so they must exist in
            // KosimProcess.
            lGruppen.Add(new Gruppe { Name = Resources.ResxStrings_Mittlere_Jahresergebnisse__M,
                Summe = Resources.ResxStrings_Summe__Mischwasserbauwerke_, Tabelle = "MischwasserbauwerkProzessMJW",
                Bilanz = "MischwasserbauwerkBilanz", Prozesstyp = Processtyp.MJW });
            lGruppen.Add(new Gruppe { Name = Resources.ResxStrings_Laufzeitergebnisse__Regenrue,
                Summe = Resources.ResxStrings_Summe__Regenrueckhaltebecken, Tabelle = "RegenrueckhaltebeckenProzessLFZ",
                Bilanz = "RegenrueckhaltebeckenBilanz", Prozesstyp = Processtyp.LFZ });

            // Sorting by ID makes nr 1 the input with the lowest ID and nr 2 the next one.
            foreach (KosimProcess.ChromosomKonstantRow row in kp.ChromosomKonstant.Select("Simulationstyp = " + simtyp, "ID"))
            {
                lUG.Add(row);
            }
            // ChromosomBestand holds one row per run and input, so run IDs repeat. For example,
            // IDs 3, 1, 3, 2 are sorted to 1, 2, 3, 3, and the Contains check leaves [1, 2, 3].
            foreach (KosimProcess.ChromosomBestandRow row in kp.ChromosomBestand.Select("Simulationstyp = " + simtyp, "IDRechenlauf"))
            {
                if (!lRechenlauf.Contains(row.IDRechenlauf))
                {
                    lRechenlauf.Add(row.IDRechenlauf);
                }
            }
        }

        /// <summary>Anzahl der unabhängigen Größen (1: XY-Diagramm, 2: Fläche)</summary>
        public int countUG
        {
            get { return lUG.Count; }
        }

        /// <summary>
        /// Baum der abhängigen Größen: je Ergebnisgruppe ein Wurzelknoten mit dem Summenknoten
        /// ("Summe - …") und einem Knoten je Bauwerk, darunter die Ergebnisspalten.
        /// </summary>
        public void SetTreeNode(TreeNodeCollection nodes)
        {
            foreach (Gruppe g in lGruppen)
            {
                DataTable dt = dsKosimProcess.Tables[g.Tabelle];
                DataRow[] rows = dt.Select("Simulationstyp = " + simtyp);
                DataRow[] bilanz = dsKosimProcess.Tables[g.Bilanz].Select("Simulationstyp = " + simtyp +
                    " AND Prozesstyp = " + (int)g.Prozesstyp);
                // A group with neither structure rows nor balance rows gets no root node at all.
                if (rows.Length == 0 && bilanz.Length == 0)
                {
                    continue;
                }
                TreeNode root = nodes.Add(g.Name);
                if (bilanz.Length > 0)
                {
                    // The sum node is added only when balance rows exist for this process type.
                    // Its children are all numeric columns of the balance table, whether or not
                    // they hold values.
                    AddSpalten(root.Nodes.Add(g.Summe), dsKosimProcess.Tables[g.Bilanz]);
                }
                List<string> bauwerke = new List<string>();
                foreach (DataRow row in rows)
                {
                    string name = row["Bezeichnung"].ToString();
                    // The structure table has one row per structure and run, so each name is added
                    // once, at its first occurrence.
                    if (!bauwerke.Contains(name))
                    {
                        bauwerke.Add(name);
                        AddSpalten(root.Nodes.Add(name), dt);
                    }
                }
            }
        }

        /// <summary>Die Zahlenspalten einer Ergebnistabelle als Knoten</summary>
        private static void AddSpalten(TreeNode tn, DataTable dt)
        {
            foreach (DataColumn dc in dt.Columns)
            {
                // Only float and double columns become result nodes, so integer keys and text
                // columns are left out.
                if (dc.DataType == typeof(float) || dc.DataType == typeof(double))
                {
                    tn.Nodes.Add(dc.ColumnName);
                }
            }
        }

        /// <summary>
        /// Name der unabhängigen Größe nr (1 oder 2); masseinheit erhält ihre Einheit, nummer die ID ihres
        /// ChromosomKonstant-Eintrags, mit der GetListAbhaengigeGroesse… ihre Werte sucht.
        /// </summary>
        public string GetNameUnabhaengigeGroesse(int nr, ref string masseinheit, ref int nummer)
        {
            // nr is 1-based. A value of 0 or above countUG makes the list indexer throw
            // ArgumentOutOfRangeException.
            KosimProcess.ChromosomKonstantRow ug = lUG[nr - 1];
            masseinheit = ug.Einheit;
            nummer = ug.ID;
            return ug.Attribut;
        }

        /// <summary>Wert der unabhängigen Größe nr in jedem Rechenlauf, in der Reihenfolge der Rechenläufe</summary>
        public void GetListUnabhaengigeGroesse(ref List<float> lUGWerte, int nr)
        {
            // Values are appended to the caller's list without clearing it. Runs without a value
            // are skipped, so the list can be shorter than the number of runs.
            int id = lUG[nr - 1].ID;
            foreach (int rl in lRechenlauf)
            {
                float? wert = GetWertUG(rl, id);
                if (wert != null)
                {
                    lUGWerte.Add((float)wert);
                }
            }
        }

        /// <summary>
        /// Like the name, these read fields of the ChromosomKonstant row and follow the same
        /// 1-based nr rule.
        /// </summary>
        public int GetUnabhaengigeGroesseAnzahlVarianten(int nr)
        {
            return lUG[nr - 1].AnzahlVarianten;
        }

        public float GetUnabhaengigeGroesseStep(int nr)
        {
            return lUG[nr - 1].Step;
        }

        public float GetUnabhaengigeGroesseMin(int nr)
        {
            return lUG[nr - 1].Minimum;
        }

        /// <summary>
        /// Werte der abhängigen Größe ag (Spalte) je Rechenlauf über einer unabhängigen Größe.
        /// knoten ist der Bauwerksname oder, bei bBilanz, der Summenknoten; bilanzierungsName die Ergebnisgruppe.
        /// </summary>
        public void GetListAbhaengigeGroesseFor1UG(ref List<AG> lAG, string ag, string knoten, int nummerUG,
            string bilanzierungsName, bool bBilanz, string nameUG)
        {
            // nummerUG is the ChromosomKonstant ID returned through nummer, not the 1-based nr.
            foreach (int rl in lRechenlauf)
            {
                float? ug = GetWertUG(rl, nummerUG);
                float? wert = GetWertAG(rl, ag, knoten, bilanzierungsName, bBilanz);
                // A run is dropped when either value is missing, so lAG holds only complete
                // points. The second coordinate is passed as 0.
                if (ug != null && wert != null)
                {
                    lAG.Add(new AG((float)ug, 0, (float)wert));
                }
            }
        }

        /// <summary>Wie GetListAbhaengigeGroesseFor1UG, über zwei unabhängigen Größen</summary>
        public void GetListAbhaengigeGroesseFor2UG(ref List<AG> lAG, string ag, string knoten, int nummerUG1,
            int nummerUG2, string bilanzierungsName, bool bBilanz, string nameUG1, string nameUG2)
        {
            foreach (int rl in lRechenlauf)
            {
                float? ug1 = GetWertUG(rl, nummerUG1);
                float? ug2 = GetWertUG(rl, nummerUG2);
                float? wert = GetWertAG(rl, ag, knoten, bilanzierungsName, bBilanz);
                // All three values must exist for the run to yield a point.
                if (ug1 != null && ug2 != null && wert != null)
                {
                    lAG.Add(new AG((float)ug1, (float)ug2, (float)wert));
                }
            }
        }

        private float? GetWertUG(int rl, int idChromosomKonstant)
        {
            // Scans every row on each call and returns the first match. The lookup cost therefore
            // grows with the number of runs times the number of rows.
            foreach (KosimProcess.ChromosomBestandRow row in dsKosimProcess.ChromosomBestand.Rows)
            {
                if (row.Simulationstyp == simtyp && row.IDRechenlauf == rl && row.IDChromosomKonstant == idChromosomKonstant)
                {
                    return row.Wert;
                }
            }
            return null;
        }

        private float? GetWertAG(int rl, string ag, string knoten, string bilanzierungsName, bool bBilanz)
        {
            foreach (Gruppe g in lGruppen)
            {
                // In balance mode the group is found by comparing knoten with its Summe text, and
                // bilanzierungsName is ignored. Otherwise the group Name must equal
                // bilanzierungsName. For example, the retention-basin sum text selects
                // RegenrueckhaltebeckenBilanz with Prozesstyp LFZ.
                if (bBilanz ? g.Summe != knoten : g.Name != bilanzierungsName)
                {
                    continue;
                }
                DataTable dt = dsKosimProcess.Tables[bBilanz ? g.Bilanz : g.Tabelle];
                foreach (DataRow row in dt.Rows)
                {
                    // Balance rows are matched by process type and structure rows by Bezeichnung
                    // equal to knoten. A missing column or a DBNull value makes the search go on,
                    // and if nothing matches the method returns null.
                    if ((int)row["Simulationstyp"] == simtyp && (int)row["IDRechenlauf"] == rl &&
                        (bBilanz ? (int)row["Prozesstyp"] == (int)g.Prozesstyp : row["Bezeichnung"].ToString() == knoten) &&
                        dt.Columns.Contains(ag) && row[ag] != System.DBNull.Value)
                    {
                        // Convert.ToSingle also narrows double columns to float.
                        return System.Convert.ToSingle(row[ag]);
                    }
                }
            }
            return null;
        }
    }
}
