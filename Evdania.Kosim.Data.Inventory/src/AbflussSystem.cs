using System;
using System.Collections.Generic;
using System.Text;

namespace Evdania.Kosim.Data.Inventory
{
    /// <summary>
    /// Klasse für ein Element des Abflusssystems.
    /// </summary>
    public class AbflussElement
    {
        private int id;
        private int idNachfolger;
        /// <summary>
        /// Zweiter Nachfolger für Verzweigungen.
        /// </summary>
        private int idNachfolger2;
        private List<int> idsVorgaenger;
        private String bezeichnung;
        private KosimObjekt.Objekttyp typ;

        /// <summary>
        /// Getter für die Objekt ID.
        /// </summary>
        public int ID { get => id; set => id = value; }

        /// <summary>
        /// Getter für die ID des Nachfolger Elements.
        /// </summary>
        public int IDNachfolger { get => idNachfolger; set => idNachfolger = value; }

        /// <summary>
        /// Getter für die ID des zweiten Nachfolger Elements.
        /// </summary>
        public  int IDNachfolger2 { get => idNachfolger2; set => idNachfolger2 = value; }

        /// <summary>
        /// Getter für die ID des Vorgänger Elements. Es können mehrere Vorgänger existieren.
        /// </summary>
        public List<int> IDsVorgaenger { get => idsVorgaenger; set => idsVorgaenger = value; }

        /// <summary>
        /// Getter für die Bezeichnung.
        /// </summary>
        public String Bezeichnung { get => bezeichnung; set => bezeichnung = value; }

        /// <summary>
        /// Getter für den Typ.
        /// </summary>
        public KosimObjekt.Objekttyp Typ { get => typ; set => typ = value; }

        /// <summary>
        /// Standard Konstruktor.
        /// </summary>
        public AbflussElement ()
        {
            Init();
        }

        /// <summary>
        /// Konstruktor zum Erzeugen einer Beziehung zwischen 2 Objekten.
        /// </summary>
        /// <param name="id">Anfangsknoten</param>
        /// <param name="typ">Typ Anfangsknoten</param>
        public AbflussElement(int id, KosimObjekt.Objekttyp typ)
        {
            Init();
            ID = id;
            Typ = typ;
        }

        /// <summary>
        /// Methode zum Darstellen der Beziehung zweier Objekte in der Ausgabedatei.
        /// </summary>
        /// <param name="manager">Objekt Manager</param>
        public void Dump(InventoryManager manager)
        {
            // Only the name lookup and the text built from the predecessor list are shown here.
            String bez = KosimSystem.GetBezeichnung(ref manager, id);
            if (IDsVorgaenger.Count > 0)
            {
                StringBuilder sb = new StringBuilder();
                sb.Append(" << ");
                foreach (int vorgaenger in IDsVorgaenger)
                {
                    sb.Append(String.Format(" {0}", vorgaenger));
                }
            }
        }

        /// <summary>
        /// Initialisierung der Variablen.
        /// </summary>
        private void Init ()
        {
            // 0 means "no element". Connect, Connect2 and Disconnect treat any successor id of 0
            // or less as "no link".
            ID = 0;
            IDNachfolger = 0;
            IDNachfolger2 = 0;
            // Each element gets its own list, so predecessor lists are never shared between
            // elements.
            IDsVorgaenger = new List<int>();
            Bezeichnung = "";
            Typ = KosimObjekt.Objekttyp.NICHT_DEFINIERT;
        }
    }

    
    /// <summary>
    /// Klasse für das Modell KOSIM.
    /// </summary>
    public class AbflussSystem
    {
        /// <summary>
        /// Zugriffsmethode für die Liste der abflussrelevanten Objekte.
        /// </summary>
        public static List<AbflussElement> System { get => system; set => system = value; }

        /// <summary>
        /// Methode zum Debuggen.
        /// </summary>
        /// <param name="title">Inforamtionstext für Headerzeile.</param>
        /// <param name="manager">Objekt Manager</param>
        public static void Dump(String title, InventoryManager manager)
        {
            // The title parameter is not used in this loop.
            foreach (AbflussElement e in system)
            {
                e.Dump(manager);
            }
        }

        /// <summary>
        /// Erzeugt ein neues AbflussElement.
        /// </summary>
        /// <param name="id">ID des Objekts des Datenbestands.</param>
        /// <param name="typ">Typ des Objekts.</param>
        internal static void Create(int id, KosimObjekt.Objekttyp typ)
        {
            AbflussElement newElement = null;
            // Only the listed types get an element. Any other type, including NICHT_DEFINIERT,
            // adds nothing to the list.
            switch (typ)
            {
                case KosimObjekt.Objekttyp.FLAECHE:
                    newElement = new AbflussElement(id, typ);
                    break;
                case KosimObjekt.Objekttyp.FLAECHE_UNDURCHLAESSIG:
                    newElement = new AbflussElement(id, typ);
                    break;
                case KosimObjekt.Objekttyp.FLAECHE_DURCHLAESSIG:
                    newElement = new AbflussElement(id, typ);
                    break;
                case KosimObjekt.Objekttyp.FLAECHE_NATUERLICH:
                    newElement = new AbflussElement(id, typ);
                    break;
                case KosimObjekt.Objekttyp.GEBIET:
                    newElement = new AbflussElement(id, typ);
                    break;
                case KosimObjekt.Objekttyp.SCHACHT:
                    newElement = new AbflussElement(id, typ);
                    break;
                case KosimObjekt.Objekttyp.EINLEITSTELLE:
                    newElement = new AbflussElement(id, typ);
                    break;
                case KosimObjekt.Objekttyp.KNOTEN:
                    newElement = new AbflussElement(id, typ);
                    break;
                case KosimObjekt.Objekttyp.PUMPE:
                    newElement = new AbflussElement(id, typ);
                    break;
                case KosimObjekt.Objekttyp.EINZELEINLEITER:
                    newElement = new AbflussElement(id, typ);
                    break;
                case KosimObjekt.Objekttyp.MULDE:
                    newElement = new AbflussElement(id, typ);
                    break;
                case KosimObjekt.Objekttyp.RIGOLE:
                    newElement = new AbflussElement(id, typ);
                    break;
                case KosimObjekt.Objekttyp.MISCHWASSERBAUWERK:
                    newElement = new AbflussElement(id, typ);
                    break;
                case KosimObjekt.Objekttyp.REGENRUECKHALTEBECKEN:
                    newElement = new AbflussElement(id, typ);
                    break;
                case KosimObjekt.Objekttyp.REGENWASSERNUTZUNG:
                    newElement = new AbflussElement(id, typ);
                    break;
                case KosimObjekt.Objekttyp.REGENWASSERBEHANDLUNG:
                    newElement = new AbflussElement(id, typ);
                    break;
                case KosimObjekt.Objekttyp.TRANSPORT:
                    newElement = new AbflussElement(id, typ);
                    break;
                case KosimObjekt.Objekttyp.KLAERANLAGE:
                    newElement = new AbflussElement(id, typ);
                    break;
                case KosimObjekt.Objekttyp.VERZWEIGUNG:
                    newElement = new AbflussElement(id, typ);
                    break;
            }
            if (newElement != null)
            {
                // Existing ids are not checked, so a duplicate id adds a second element.
                // FindElement then always returns the earlier one.
                System.Add(newElement);
            }
        }

        /// <summary>
        /// Löscht ein vorhandenes abflussrelevantes Objekt aus der Liste der abflussrelevanten Objekte.
        /// Sämtliche Beziehungen mit anderen abflussrelevanten Objekten werden aufgehoben.
        /// </summary>
        /// <param name="id">ID des Objekts des Datenbestands.</param>
        internal static void Delete(int id)
        {
            // If the id is not in the list, nothing happens.
            AbflussElement toDelete = FindElement(id);
            if (toDelete != null)
            {
                System.Remove(toDelete);
                // Removes the id from every predecessor list. IDNachfolger and IDNachfolger2 of
                // other elements that point to this id are left unchanged.
                DeleteVorgaenger(id);
            }
        }

        /// <summary>
        /// Erzeugt Beziehung zu abflussrelevanten Objekten.
        /// </summary>
        /// <param name="id">ID des Anfangsknoten des Datenbestands.</param>
        /// <param name="idZiel">ID des Endknoten des Datenbestands.</param>
        public static void Connect(int id, int idZiel)
        {
            // A target id of 0 or less means "no successor" and is ignored. The existing link
            // stays as it is.
            if (idZiel > 0)
            {
                AbflussElement anfang = FindElement(id);
                if (anfang != null)
                {
                    if (anfang.Typ == KosimObjekt.Objekttyp.TRANSPORT)
                    {
                        //Transportelement ist nur Vorgänger eines einzigen Ziels:
                        DeleteVorgaenger(id);
                    }
                    AbflussElement ende = FindElement(idZiel);
                    if (ende != null)
                    {
                        // The Contains check keeps the list free of duplicates. Connect and
                        // Connect2 to the same target therefore record the id only once.
                        if (!ende.IDsVorgaenger.Contains(id)) 
                        {
                            ende.IDsVorgaenger.Add(id);
                        }
                        // The successor is set only when both elements exist. If either one is
                        // missing, the call changes nothing except for the transport cleanup
                        // above.
                        anfang.IDNachfolger = idZiel;
                    }
                }
            }
        }

        /// <summary>
        /// Erzeugt Beziehung zu abflussrelevanten Objekten.
        /// </summary>
        /// <param name="id">ID des Anfangsknoten des Datenbestands.</param>
        /// <param name="idZiel">ID des Endknoten des Datenbestands.</param>
        public static void Connect2(int id, int idZiel)
        {
            // Same rules as Connect, but this sets the second successor and has no single-target
            // cleanup for TRANSPORT.
            if (idZiel > 0)
            {
                AbflussElement anfang = FindElement(id);
                if (anfang != null)
                {
                    AbflussElement ende = FindElement(idZiel);
                    if (ende != null)
                    {
                        if (!ende.IDsVorgaenger.Contains(id))
                        {
                            ende.IDsVorgaenger.Add(id);
                        }
                        anfang.IDNachfolger2 = idZiel;
                    }
                }
            }
        }

        /// <summary>
        /// Löscht Beziehung eines abflussrelevanten Objekts.
        /// </summary>
        /// <param name="id">ID des Anfangsknoten des Datenbestands.</param>
        public static void Disconnect(int id)
        {
            int idNachfolger = 0;
            int idNachfolger2 = 0;
            AbflussElement anfang = FindElement(id);
            if (anfang != null)
            {
                idNachfolger = anfang.IDNachfolger;
                idNachfolger2 = anfang.IDNachfolger2;
                // Both successor ids are reset on the element itself, whatever its type.
                anfang.IDNachfolger = 0;
                anfang.IDNachfolger2 = 0;
            }
            // idNachfolger can only be above 0 when anfang was found, so anfang is set when this
            // block runs.
            if (idNachfolger > 0)
            {
                AbflussElement ende = FindElement(idNachfolger);
                if (ende != null)
                {
                    ende.IDsVorgaenger.Remove(id);
                }
                // The second target loses this id from its predecessor list only for VERZWEIGUNG,
                // and only when a first successor existed.
                if (anfang.Typ == KosimObjekt.Objekttyp.VERZWEIGUNG)
                {
                    AbflussElement ende2 = FindElement(idNachfolger2);
                    if (ende2 != null)
                    {
                        ende2.IDsVorgaenger.Remove(id);
                    }
                    
                }
            }
            
        }

        /// <summary>
        /// Löscht die Vorgänger-relation des Ziels. Ist ein notwendiger Schritt beim Löschen eines Objekts.
        /// </summary>
        /// <param name="id">ID des Endknoten des Datenbestands.</param>
        private static void DeleteVorgaenger(int id)
        {
            // Runs over the whole list. An id that appears in no predecessor list is simply not
            // found.
            foreach (AbflussElement e in System)
            {
                e.IDsVorgaenger.Remove(id);
            }
        }

        /// <summary>
        /// Findet ein abflussrelevantes Objekt in der Liste.
        /// </summary>
        /// <param name="id">ID des abflussrelevanten Objekts.</param>
        /// <returns>Gefundenes abflussrelevantes Objekt, AbflussElement</returns>
        public static AbflussElement FindElement(int id)
        {
            // This is a linear scan that returns the first element with a matching id, or null
            // when there is none.
            foreach (AbflussElement e in System)
            {
                if (e.ID == id)
                {
                    return e;
                }
            }
            return null;
        }

        /// <summary>
        /// Interne Liste für abflussrelevante Objekte
        /// </summary>
        private static List<AbflussElement> system = new List<AbflussElement>();
    }
}
