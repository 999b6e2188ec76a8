/*
 * Holds one element of the system logic: its name, the names of its outflows, id, type and
 * subsystem, and links to at most two successors and any number of predecessors. Moment80Logik
 * creates these objects, sets the links and sorts them by indexweg.
 */
using System.Collections.Generic;

using Evdania.Kosim.Data.Inventory;

namespace Evdania.Kosim.Data.Import
{
    public class Systemelement
    {
        
        // Variablen
        public string bezeichnung;
        public string ablauf1;
        public string ablauf2;
        public int id;
        public string teilsystem;
        public KosimObjekt.Objekttyp typ;
        /// <summary>
        /// The constructor always overwrites this -1 default.
        /// </summary>
        public int indexweg = -1; 
        public Systemelement Nachfolger;
        public Systemelement Nachfolger2;
        public List<Systemelement> Vorgaenger = new List<Systemelement>();
        public int idTeilsystem = -1;
        /// <summary>
        /// Incremented by Moment80Logik, by 1 per name-based link call and by 2 per id-based call.
        /// </summary>
        public int processed = 0 ;

        /// <summary>
        /// Konstruktor
        /// </summary>
        public Systemelement(string bez, string ablauf1, string ablauf2, string teilsystem, int indexweg)
        {
            this.bezeichnung = bez;
            this.ablauf1 = ablauf1;
            this.ablauf2 = ablauf2;
            this.teilsystem = teilsystem;
            this.indexweg = indexweg;
        }
        /// <summary>
        /// Methode zum Setzen der Id und des Objekttyps
        /// </summary>
        public void SetIdUndTyp(int id, KosimObjekt.Objekttyp typ)
        {
            this.id = id;
            this.typ = typ;
        }
        /// <summary>
        /// Methode zum Ermitteln des Index des übergebenen Nachfolgers
        /// </summary>
        /// <param name="nachfolgerBezeichnung"></param>
        /// <returns>0 = 1. Nachfolger, 1 = 2. Nachfolger, -1 = kein Nachfolger</returns>
        public int IndexNachfolger(string nachfolgerBezeichnung) 
        {
            // Nachfolger is checked first, so if both successors have the same name the result is
            // 0.
            if (this.Nachfolger != null && nachfolgerBezeichnung == this.Nachfolger.bezeichnung)
                return 0;

            if(Nachfolger2 != null && nachfolgerBezeichnung == Nachfolger2.bezeichnung) 
                return 1;

            return -1;
        }
    }
}
