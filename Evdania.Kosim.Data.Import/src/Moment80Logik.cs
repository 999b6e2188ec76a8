/*
 * Collects system elements, links them into a graph of successors and predecessors, and writes
 * that graph as a fixed-width text table sorted by indexweg. Elements enter through Add, then get
 * their id and type either there or through SetIdUndTyp, and only then can the id-based
 * AddNachfolger find them. The name-based AddNachfolger works without ids and can link two
 * successors at once. The processed counter records the linking calls: 1 per name-based call and 2
 * per id-based call. WriteFile sorts the shared list in place before printing it.
 */
using System.Collections.Generic;
using System.Linq;

using Evdania.Kosim.Data.Inventory;

namespace Evdania.Kosim.Data.Import {
    /// <summary>
    /// Klasse zur Erstellung der Systemlogik und möglichen Reihenfolge
    /// </summary>
    public class Moment80Logik {
        /// <summary>
        /// Liste der Elemente
        /// </summary>
        public List<Systemelement> Systemelemente = new List<Systemelement>();
        /// <summary>
        /// Methode zum Erstellen eines Systemelements
        /// </summary>
        public void Add(string bezeichnung, string ablauf1, string ablauf2, string teilsystem, int indexweg) {
            // This overload leaves id at 0 and typ at its default value until SetIdUndTyp or
            // SetIdUndTypUndAddIndexweg sets them.
            Systemelement e = new Systemelement(bezeichnung, ablauf1, ablauf2, teilsystem, indexweg);
            Systemelemente.Add(e);

        }
        /// <summary>
        /// Methode zum Erstellen eines Systemelements
        /// </summary>
        public void Add(string bezeichnung, string ablauf1, string ablauf2, string teilsystem, int indexweg, int id, KosimObjekt.Objekttyp typ) {
            Systemelement e = new Systemelement(bezeichnung, ablauf1, ablauf2, teilsystem, indexweg);
            // The constructor takes no id or type, so they are assigned afterwards.
            e.id = id;
            e.typ = typ;

            Systemelemente.Add(e);
        }
        /// <summary>
        /// Setzt die Id und den ObjektTyp für ein Element
        /// </summary>
        public void SetIdUndTyp(string bezeichnung, int id, KosimObjekt.Objekttyp typ) {
            // Only the first element with a matching name is updated; an unknown name changes
            // nothing and raises no error.
            Systemelement e = Systemelemente.FirstOrDefault(element => element.bezeichnung == bezeichnung);
            if (e != null) {
                e.id = id;
                e.typ = typ;
            }
        }
        /// <summary>
        /// Setzt die Id und den ObjektTyp für ein Element
        /// </summary>
        public void SetIdUndTypUndAddIndexweg(string bezeichnung, int id, KosimObjekt.Objekttyp typ, int addIndexweg) {
            Systemelement e = Systemelemente.FirstOrDefault(element => element.bezeichnung == bezeichnung);
            if(e != null) {
                // Unlike SetIdUndTyp, indexweg is added to rather than replaced, e.g. an indexweg
                // of 10 with addIndexweg 5 becomes 15.
                e.id = id;
                e.typ = typ;
                e.indexweg += addIndexweg;  // Summieren, damit falls jmd der das selbe Element vorgaenger ist, der korrekte Indexweg gesetzt wird
            }
        }
        /// <summary>
        /// Methode zum Hinzufügen eines Nachfolgers
        /// </summary>
        public void AddNachfolger(int idFrom, int idTo, int indexweg)
        {
            // Vorgänger (From) ermitteln
            Systemelement vorgaenger = (from element in Systemelemente where element.id == idFrom select element).SingleOrDefault<Systemelement>();
            // Nachfolger (To) ermitteln
            Systemelement nachfolger = (from element in Systemelemente where element.id == idTo select element).SingleOrDefault<Systemelement>();

            // SingleOrDefault in the two lookups above throws InvalidOperationException if more
            // than one element has the id, for instance several elements still at id 0 after the
            // short Add overload.
            if (vorgaenger != null)
            {
                // The index is overwritten, not summed, and this happens even when no successor
                // with idTo exists.
                vorgaenger.indexweg = indexweg;
                // Adding 2 here and 1 in the name-based overload lets the Pr column tell the calls
                // apart, e.g. one call of each gives 3.
                vorgaenger.processed += 2;
                if (nachfolger != null)
                {
                    vorgaenger.Nachfolger = nachfolger;
                    // The predecessor list has no duplicate check, so linking the same pair twice
                    // lists the predecessor twice.
                    nachfolger.Vorgaenger.Add(vorgaenger);
                }
            }
        }
        /// <summary>
        /// Methode zum Hinzufügen eines Nachfolgers innerhalb einer Teilanlage
        /// </summary>
        public bool AddNachfolger(string f, string t, string t2, int indexweg, string teilsystem)
        {
            // Vorgänger (From) ermitteln
            Systemelement vorgaenger = Systemelemente.Where(element => element.bezeichnung == f).FirstOrDefault<Systemelement>();
            // Nachfolger (To) ermitteln
            Systemelement nachfolger = Systemelemente.Where(element => element.bezeichnung == t).FirstOrDefault<Systemelement>();
            // 2. Nachfolger (To2) ermitteln
            Systemelement nachfolger2 = (from element in Systemelemente where element.bezeichnung == t2 select element).FirstOrDefault<Systemelement>();

            // Spezialbehandlung für den B11402, da hier mit der Ablaufzuordnung der Nachfolger falsch gesetzt ist. Der Ablauf ist korrekt
            if (f == "B11402RRB" || f == "B11402RBF")
            {
                nachfolger = Systemelemente.Where(element => element.bezeichnung == "KLA_C_Boye").FirstOrDefault<Systemelement>();
                if (vorgaenger != null)
                    vorgaenger.ablauf1 = "KLA_C_Boye";
            }
            if (vorgaenger != null)
            {
                // The counter rises even when neither successor name is found.
                vorgaenger.processed += 1;

                if (nachfolger != null)
                {
                    vorgaenger.Nachfolger = nachfolger;
                    nachfolger.Vorgaenger.Add(vorgaenger);
                }
                if (nachfolger2 != null)
                {
                    vorgaenger.Nachfolger2 = nachfolger2;
                    nachfolger2.Vorgaenger.Add(vorgaenger);
                }
                // True only means the predecessor was found, not that a link was made.
                return true;
            }

            // False when f names no element; no element is changed.
            return false;
        }

        /// <summary>
        /// Orders ascending by indexweg; equal values compare as 0.
        /// </summary>
        public class SystemelementeComparer : IComparer<Systemelement> {
            public int Compare(Systemelement x, Systemelement y) {
                if (x.indexweg > y.indexweg)
                    return 1;
                if (x.indexweg < y.indexweg)
                    return -1;
                else
                    return 0;
            }
        }
        public void WriteFile(System.IO.StringWriter sw) {
            // sortieren
            SystemelementeComparer icomp = new SystemelementeComparer();
            // List.Sort is not stable, so elements with equal indexweg may end up in any order;
            // the shared list itself stays sorted afterwards.
            Systemelemente.Sort(icomp);


            sw.WriteLine("Systemlogik");
            sw.WriteLine("===========");
            // Placeholder 4 (Pr) is printed second although it is the last argument; the rows use
            // the same format string so the columns line up.
            sw.Write(string.Format("{0,10} {4,2} {1,-18} {2,-23} {3,-15}", "Pos", "Element", "Typ", "Teilsystem", "Pr"));
            sw.Write(string.Format(" {0,-12} {1,-12}", "Ablauf1", "Ablauf2"));
            sw.Write(string.Format(" {0,-12} {1,-12} {2,-12}", "Zulauf1", "Zulauf2", "Zulauf3"));
            sw.WriteLine();
            sw.WriteLine();
            foreach (var e in Systemelemente) {
                // typ.ToString() prints the enum member name.
                sw.Write(string.Format("{0,10} {4,2} {1,-18} {2,-23} {3,-15}", e.indexweg, e.bezeichnung, e.typ.ToString(), e.teilsystem, e.processed));
                sw.Write(string.Format(" {0,-12}", e.Nachfolger != null ? e.Nachfolger.bezeichnung : ""));
                sw.Write(string.Format(" {0,-12}", e.Nachfolger2 != null ? e.Nachfolger2.bezeichnung : ""));

                // One column is written per predecessor with no limit, so rows with more than
                // three predecessors run past the Zulauf3 header.
                foreach (var m in e.Vorgaenger) {
                    sw.Write(string.Format(" {0,-12}", m.bezeichnung));
                }
                sw.WriteLine();
            }
        }
    }
}
