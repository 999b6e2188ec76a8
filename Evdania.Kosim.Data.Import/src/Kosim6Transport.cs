/*
 * Collects transport records read from a CSV into one list shared by every instance, then turns
 * them into rows of the inventory Transport table. Read appends one record per call. CreateTable
 * creates a row for each stored record, fills it through PreInit and places it at the record's
 * system coordinates. FindAndSet then sets each row's target by matching the row name back to a
 * record. Because the list is static, records stay until ClearData runs, and CreateTable must run
 * before FindAndSet, which relies on the names PreInit writes.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using Evdania.IO;
using Evdania.Kosim.Data.Inventory;

namespace Evdania.Kosim.Data.Import
{
	/// <summary>
	/// Beschreibung von Kosim6Transport.
	/// </summary>
	public class Kosim6Transport
	{
		#region  ========  Attributes  ========

		/// <summary>
		/// Fields are declared in the same order in which Read takes the CSV columns, and the
		/// trailing codes note each column's format.
		/// </summary>
		private string Typ;					// A3
		private string Name;				// A8
		private string NameZiel;			// A8
		private double Transportzeit;		// F10.0
		private double D;					// F7.0
		private double IS;					// F9.0
		private double A;					// F14.5
		private double kb;					// F10.0
		private int SteuerSohlgefaelle;		// I10
		private double SohlhoeheAnfang;		// F10.0
		private double SohlhoeheEnde;		// F12.0
		private double GKKRechts1;			// F12.0
		private double GKKHoch1;			// F11.0
		private double GKKRechts2;			// F11.0
		private double GKKHoch2;			// F12.0
		private int SystemX;				// I12
		private int SystemY;				// I12
		private int SteuerFliesszeit;		// I12
		private int SteuerTranslationAUS;	// I12
		private int SteuerGanglinie;		// I12

		#endregion

		#region  ========  Properties  ========
        /// <summary>
        /// Static, so every instance sees this one list; a new instance created in a static method
        /// serves only to reach it through the indexer.
        /// </summary>
        private static ArrayList data = new ArrayList();
		public Kosim6Transport this[int index] 
		{ 
			get 
			{
				if (index > -1 
					&& index < data.Count)
				{
					return (Kosim6Transport)data[index];
				}
				else
				{
					return null;
				}
			}
			// Setting an existing index replaces the entry and setting index Count appends. Any
			// other index, e.g. 5 with 3 stored, is not stored and only logs a message built from
			// value.Name.
			set 
			{ 
				if (index > -1 
					&& index < data.Count)
				{
					data[index] = value;
				}
				else if (index == data.Count) 
				{ 
					data.Add (value);
				} 
				else 
				{
					ImportProtokoll.SetMessage(string.Format(ImportKosim6Manager.rmStr.GetString("excIndexerTransport"), value.Name));
				}
			}    
		}
		#endregion

		#region  ========  Methods  ========

		internal static void ClearData()
		{
			data.Clear();
		}

		public static void Read(ref CSVReader csv)
		{
			// Lesen aus der csv eines Transportelementes
			Kosim6Transport tmp = new Kosim6Transport();
			// The reads must follow the record's column order; one read out of step shifts every
			// later field.
			tmp.Typ = csv.ReadString();
			tmp.Name = csv.ReadString(); 
			tmp.NameZiel = csv.ReadString(); 
			tmp.Transportzeit = csv.ReadDouble();
			tmp.D = csv.ReadDouble();
			tmp.IS = csv.ReadDouble();
			tmp.A = csv.ReadDouble();
			tmp.kb = csv.ReadDouble();
			tmp.SteuerSohlgefaelle = csv.ReadInt32();
			tmp.SohlhoeheAnfang = csv.ReadDouble();
			tmp.SohlhoeheEnde = csv.ReadDouble();
			tmp.GKKRechts1 = csv.ReadDouble();
			tmp.GKKHoch1 = csv.ReadDouble();
			tmp.GKKRechts2 = csv.ReadDouble();
			tmp.GKKHoch2 = csv.ReadDouble();
			tmp.SystemX = csv.ReadInt32();
			tmp.SystemY = csv.ReadInt32();
			tmp.SteuerFliesszeit = csv.ReadInt32();
			tmp.SteuerTranslationAUS = csv.ReadInt32();
			tmp.SteuerGanglinie = csv.ReadInt32();
			// data.Count is the next free slot, so this always takes the append branch of the
			// setter.
			tmp[data.Count] = tmp;
		}

		public static void CreateTable(ref InventoryManager manager)
		{
			// Tabelle 'Transport' anlegen
			Kosim6Transport tmp = new Kosim6Transport();

			for (int i = 0; i < data.Count; i++)
			{
				// Each record gets a new row, and PreInit copies record i into the row with id
				// ibase.
				int ibase = Transport.Create(ref manager, DatenKind.Kosimdaten);

				PreInit(ref manager, i, ibase);

				// Importierten Koordinaten übernehmen
				ImportKosim6Manager.TakeOverSystemcoordinates(ref manager, ibase, tmp[i].SystemX, tmp[i].SystemY);
			}
		}
		private static void PreInit(ref InventoryManager manager, int index, int id)
		{
			// Einzelne Felder der Tabelle 'Transport' vorbelegen
			Kosim6Transport tmp = new Kosim6Transport();

			// Eintrag in die Datentabelle
			KosimInventory.TransportRow ir = Transport.Get(ref manager, id);

			// Welle
			ir.transporttyp = (int)Evdania.Kosim.Data.Inventory.TransporttypKind.Transportstrecke;

			// Modus
			if (tmp[index].SteuerTranslationAUS == 0)	// Berechnen
			{
				// Any nonzero SteuerTranslationAUS, not only 1, selects mode 1.
				ir.transportmodus = 0;
			}
			else										// Zeitverzögerung
			{
				ir.transportmodus = 1;
			}

			// Name der Welle
			ir.Bezeichnung = tmp[index].Name;
			ir.Beschreibung = "";

			// Zielelement
			ir.IDZiel = 0;

			// Fliesszeit
			ir.Fliesszeit = tmp[index].Transportzeit;
			// Only the value 1 turns computed flow time on; e.g. 2 leaves it off.
			if (tmp[index].SteuerFliesszeit == 1)
			{
				ir.FliesszeitBerechnen = true;
			}
			else
			{
				ir.FliesszeitBerechnen = false;
			}

			// Geometrie
			ir.Profiltyp = 3;	//<ds.Transport.ProfiltypDefault>
			// The cast truncates, e.g. 800.9 becomes 800.
			ir.Profilhoehe = (int)tmp[index].D;
			ir.Laenge = tmp[index].A;

			// Sohlgefälle, wenn manuell eingegeben
			ir.Sohlgefaelle = tmp[index].IS;
			if (tmp[index].SteuerSohlgefaelle == 1)
			{
				ir.SohlgefaelleBerechnen = true;
			}
			else
			{
				ir.SohlgefaelleBerechnen = false;
			}
			ir.Betriebsrauheit = tmp[index].kb;
			ir.Rueckstaugefaehrdet = false;
			ir.SohlhoeheAnfang = tmp[index].SohlhoeheAnfang;
			ir.SohlhoeheEnde = tmp[index].SohlhoeheEnde;

			// Fließzeit bei Vollfüllung
			ir.FliesszeitbeiVollfuellungBerech = false;

			// Typ der Translation
			ir.TypTranslation = tmp[index].SteuerTranslationAUS;

			// Ganglinien
			if (tmp[index].SteuerGanglinie == 1)
			{
				ir.GanglinieAblauf = true;

				// This flag on the import manager is set here but never cleared in this class, so
				// one record with 1 turns it on for the whole import.
				ImportKosim6Manager.bGanglinienausgabe = true;
			}
			else
			{
				ir.GanglinieAblauf = false;
			}
			ir.GanglinieZulauf = false;

			// GK-Koordinaten
			ir.GKKRechts1 = tmp[index].GKKRechts1;
			ir.GKKHoch1 = tmp[index].GKKHoch1;
			ir.GKKRechts2 = tmp[index].GKKRechts2;
			ir.GKKHoch2 = tmp[index].GKKHoch2;
		}

		public static void FindAndSet(ref InventoryManager manager)
		{
			// Transporte den Senken zuordnen
			// Knoten und Mulden als mögliche Ziele suchen
			// Namen und Index aus Transport tmp[i] bzw. tmp[j] abfragen

			Kosim6Transport tmp = new Kosim6Transport();
			int j;

			// Datentabelle Transport durchgehen, neue Elemente überspringen
			foreach (KosimInventory.TransportRow dr in manager.dsKosimInventory.Transport.Rows)
			{
				// Connection rows made by CreateConnection are skipped, so the target they got at
				// creation is kept.
				if (dr.transporttyp != (int)Evdania.Kosim.Data.Inventory.TransporttypKind.Verknuepfung)
				{
					// Passenden Index der Datentabelle finden
					for	(j = 0; j < data.Count; j++)
					{
						if (dr.Bezeichnung == tmp[j].Name)
						{
							break;
						}
					}
					// j equal to Count means no record has this row's name, e.g. a row not created
					// by this import, so the row is left unchanged; with duplicate names the first
					// record wins.
					if (j == data.Count)
						continue;

					// ID der Kosim6Transportsenke suchen, bzw. neu erzeugen
					dr.IDZiel = ImportKosim6Manager.FindIDZiel(ref manager, tmp[j].NameZiel, true);
				}
			}
		}

		/// <summary>
		/// Creates an extra connection-type Transport row whose target is idZiel and returns its
		/// id; FindAndSet skips such rows.
		/// </summary>
		public static int	CreateConnection(ref InventoryManager manager, int idZiel)
		{
			// Zusätzliche Transportsenke anlegen
			int newID = Transport.Create(ref manager, DatenKind.Kosimdaten);
			KosimInventory.TransportRow ir = Transport.Get(ref manager, newID);
			ir.transporttyp = (int)Evdania.Kosim.Data.Inventory.TransporttypKind.Verknuepfung;
			ir.IDZiel = idZiel;
			return newID;
		}
		#endregion
	}
}
