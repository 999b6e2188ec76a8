using System;
using System.Collections;
using System.Windows.Forms;
using Evdania.IO;
using Evdania.Kosim.Data.Inventory;

namespace Evdania.Kosim.Data.Import
{
	/// <summary>
	/// Beschreibung von Kosim6Trockenwetter.
	/// </summary>
	public class Kosim6Trockenwetter
	{
		#region  ========  Attributes  ========

		/// <summary>
		/// Field comments give the fixed-width format of each value in the exchange record; Read
		/// takes them in this order.
		/// </summary>
		private string Name;			// A8
		private string Beschreibung;	// A20
		private string NameGebiet;		// A8
		private string NameTWGangTW;	// A8
		private double Qs24;			// F7.0
		private double Qf24;			// F9.0
		private double Wasserverbrauch;	// F10.0
		private double Einwohner;		// F10.0
		private double Gebietsflaeche;	// F10.0
		private double EinwohnerProHa;	// F7.0
		private int SteuerQs24;			// I11
		private int SteuerFW;			// I10
		private int SteuerEinwohner;	// I10
		private int SteuerGanglinie;	// I12

		#endregion

		#region  ========  Properties  ========

		/// <summary>
		/// Static list shared by all instances; ClearData must be called between imports.
		/// </summary>
		private static ArrayList data = new ArrayList();
		/// <summary>
		/// Indexer: get returns null outside the list, set appends only at Count and only logs
		/// otherwise.
		/// </summary>
		public Kosim6Trockenwetter this[int index] 
		{ 
			get 
			{
				if (index > -1 
					&& index < data.Count)
				{
					return (Kosim6Trockenwetter)data[index];
				}
				else
				{
					return null;
				}
			}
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
					ImportProtokoll.SetMessage(string.Format(ImportKosim6Manager.rmStr.GetString("excIndexerTW"), value.Name));
				}
			}    
		}
		#endregion

		#region  ========  Methods  ========

		internal static void ClearData()
		{
			data.Clear();
		}

		/// <summary>
		/// Columns must be read in file order; the record is appended at the end of the shared
		/// list.
		/// </summary>
		public static void Read(ref CSVReader csv)
		{
			// Lesen aus der csv einer Trockenwetterabflussart
			Kosim6Trockenwetter tmp = new Kosim6Trockenwetter();
			tmp.Name = csv.ReadString();
			tmp.Beschreibung = csv.ReadString();
			tmp.NameGebiet = csv.ReadString();
			tmp.NameTWGangTW = csv.ReadString();
			tmp.Qs24 = csv.ReadDouble();
			tmp.Qf24 = csv.ReadDouble();
			tmp.Wasserverbrauch = csv.ReadDouble();
			tmp.Einwohner = csv.ReadDouble();
			tmp.Gebietsflaeche = csv.ReadDouble();
			tmp.EinwohnerProHa = csv.ReadDouble();
			tmp.SteuerQs24 = csv.ReadInt32();
			tmp.SteuerFW = csv.ReadInt32();
			tmp.SteuerEinwohner = csv.ReadInt32();
			tmp.SteuerGanglinie = csv.ReadInt32();
			tmp[data.Count] = tmp;
		}

		/// <summary>
		/// The first record for an area name becomes a parameter set; each later record with an
		/// already seen area name becomes a single discharger instead.
		/// </summary>
		public static void CreateTable(ref InventoryManager manager)
		{
			// Tabelle 'ParametersatzTWAbflussspende' anlegen
			// Gebiet mit TW-Abflussspende
			int old_id = 0;
			ArrayList angelegteGebiete = new ArrayList();
			Kosim6Trockenwetter tmp = new Kosim6Trockenwetter();

			// Jeden DatenCSV-Parametersatz durchgehen
			for (int i = 0; i < data.Count; i++)
			{
				// Prüfen, ob der Eintrag schon in der Kosim-DS existiert
				bool bereitsAngelegt = false;
				// The first record is added to the list here and added again below; the duplicate
				// entry does not change the lookup result.
				if(i == 0)
				{
					angelegteGebiete.Add(tmp[i].NameGebiet);
				}
				else
				{
					foreach (string name in angelegteGebiete) 
					{
						if (name == tmp[i].NameGebiet) 
						{
							// True means the area already has a parameter set.
							bereitsAngelegt = true;
						}
					}
				}

				if (bereitsAngelegt == false)
				{
					// existiert in der DS noch nicht
					angelegteGebiete.Add(tmp[i].NameGebiet);

					int ibase = ParametersatzTWAbflussspende.Create (ref manager, DatenKind.Kosimdaten);

					PreInit(ref manager, i, ibase);

					// Material parameters are created for both row kinds under the record name.
					Kosim6StoffTW.PreInit(ref manager, tmp[i].Name, ibase);
				}
				else			// bereits existierenden TW-Eintrag verwenden
				{
					// neu als Einzeleinleiter anlegen
					int ibase = Einzeleinleiter.Create (ref manager, DatenKind.Kosimdaten);

					PreInitEinzeleinleiter(ref manager, i, ibase);

					// Stoffparameter anpassen und weitere anlegen
					// bereits vorhandene StoffTW müssen geändert werden
					Kosim6StoffTW.PreInit(ref manager, tmp[i].Name, ibase);

					// Counts single dischargers so each gets its own position, e.g. the third
					// lands at x = 150, y = 0.
					old_id++;

					// TW-Einzeleinleiter positionieren
					ImportKosim6Manager.TakeOverSystemcoordinates(ref manager, ibase, old_id * 50, 0);
				}
			}

		}
		private static void PreInit(ref InventoryManager manager, int index, int id)
		{
			// Einzelne Felder der Tabelle 'ParametersatzTWAbflussspende' vorbelegen
			// Anhand des Namenssuchindex die DS-Werte dem KosimDB-Index zuordnen
			Kosim6Trockenwetter tmp = new Kosim6Trockenwetter();

			// Eintrag in die Datentabelle
			KosimInventory.ParametersatzTWAbflussspendeRow ir = ParametersatzTWAbflussspende.Get(ref manager, id);

			// Name der Periode
			ir.Bezeichnung = tmp[index].Name;
			ir.Beschreibung = tmp[index].Beschreibung;

			// parametersatztyp: ausschließlich benutzt
			ir.parametersatztyp = (int)ParametertypKind.benutzerdefiniert;	//<ds.ParametersatzTWAbflussspende.ParametersatztypDefault>

			// Periode mit Fremdwasserganglinie
			ir.IDPeriodeFremdwasserganglinie = 0;

			// Periode der Wasserverbrauchsschwankungen
			ir.IDPeriodeWasserverbrauch = 0;

			// Periode mit Fremdwasseranfall
			// spezifischer Wasserverbrauch
			if (tmp[index].SteuerQs24 == 0)
			{
				// A zero control takes Qs24 as type 0; otherwise the water consumption value is
				// stored with type 3.
				ir.SpezifischerWasserverbrauch = tmp[index].Qs24;
				ir.TypSpezifischerWasserverbrauch = (int)TypWasserverbrauchParametersatzTWAbflussspendeKind.LiterProSekunde;
			}
			else
			{
				ir.SpezifischerWasserverbrauch = tmp[index].Wasserverbrauch;
				ir.TypSpezifischerWasserverbrauch = (int)TypWasserverbrauchParametersatzTWAbflussspendeKind.LiterProEinwohnerTag;
			}
			// spezifischer Fremdwasseranfall
			ir.SpezifischerFremdwasseranfall = tmp[index].Qf24;
			// Fremdwasserkommentar : laufenden m durch 24 Stunden teilen
			if (tmp[index].SteuerFW == 0) 
			{
				ir.TypSpezFremdwasseranfall = (int)TypFremdwasseranfallParametersatzTWAbflussspendeKind.Prozent;
			} 
			else if (tmp[index].SteuerFW == 1) 
			{
				ir.TypSpezFremdwasseranfall = (int)TypFremdwasseranfallParametersatzTWAbflussspendeKind.LiterProSekunde;
			} 
			else if (tmp[index].SteuerFW == 2) 
			{
				// With control 2 the stored value is the per-area rate times the area, e.g. 0.05 ×
				// 12 ha = 0.6, stored as type 1.
				ir.TypSpezFremdwasseranfall = (int)TypFremdwasseranfallParametersatzTWAbflussspendeKind.LiterProSekunde;
				ir.SpezifischerFremdwasseranfall = tmp[index].Qf24 * tmp[index].Gebietsflaeche;
			}
		}
		/// <summary>
		/// Fills a single discharger from record index; its target and patterns are set later in
		/// FindAndSetEinzeleinleiter.
		/// </summary>
		private static void PreInitEinzeleinleiter(ref InventoryManager manager, int index, int id)
		{
			// Einzelne Felder der Tabelle 'Einzeleinleiter' vorbelegen
			Kosim6Trockenwetter tmp = new Kosim6Trockenwetter();

			// Eintrag in der Datentabelle
			KosimInventory.EinzeleinleiterRow ir = Einzeleinleiter.Get(ref manager, id);

			// Name der Periode
			ir.Bezeichnung = tmp[index].Name;
			ir.Beschreibung = tmp[index].Beschreibung;

			// Zielelement
			ir.IDZiel = 0;

			// Parametersatz
			ir.IDParametersatzAbfluss = 0;

			// Einleitung
			ir.PeriodischeEinleitung = true;

			// Wasserverbrauch
			ir.Wasserverbrauch = tmp[index].Qs24;
			ir.TypWasserverbrauch = 0;
			ir.IDPeriodeWasserverbrauch = 0;

			// Einwohnerwerte
			ir.Einwohnerwerte = tmp[index].Einwohner;

			// Fremdwasseranfall
			ir.NiederschlagsbedingtesFW = false;
			ir.Fremdwasseranfall = tmp[index].Qf24;
			if (tmp[index].SteuerFW == 0) 
			{
				ir.TypFremdwasseranfall = 0;
			} 
			else if (tmp[index].SteuerFW == 1) 
			{
				ir.TypFremdwasseranfall = 1;
			} 
			else if (tmp[index].SteuerFW == 2) 
			{
				// Unlike the parameter set, control 2 is kept here as type 2 with the rate
				// unscaled.
				ir.TypFremdwasseranfall = 2;
			}

			// Alle nicht benutzten Einträge
			ir.EinleitungAlsZeitreiheMenge = false;
			ir.EinleitungVerschmutzung = false;
		}
		/// <summary>
		/// Rows are matched by name; rows without a matching record receive the pattern found for
		/// an empty name.
		/// </summary>
		public static void FindAndSet(ref InventoryManager manager)
		{
			Kosim6Trockenwetter tmp = new Kosim6Trockenwetter();
			int j;

			// Datentabelle ParametersatzTWAbflussspende durchgehen
			foreach (KosimInventory.ParametersatzTWAbflussspendeRow dr in manager.dsKosimInventory.ParametersatzTWAbflussspende.Rows)
			{
				// Passenden Index der Datentabelle finden
				for	(j=0; j<data.Count; j++)
				{
					if (dr.Bezeichnung == tmp[j].Name)
					{
						break;
					}
				}

				// für gefundene Parameter: Tagesgang setzen
				if (j < data.Count)
				{
					dr.IDPeriodeWasserverbrauch = GetIDPeriode(ref manager, tmp[j].NameTWGangTW);
				}
				else
				{
					dr.IDPeriodeWasserverbrauch = GetIDPeriode(ref manager, "");	// Standard-Tagesgang
				}

				// für Fremdwasseranfall: immer "konstant" suchen
				dr.IDPeriodeFremdwasserganglinie = GetIDPeriode(ref manager, ImportKosim6Manager.rmStr.GetString("konstant"));
			}
		}


		/// <summary>
		/// Must run after the areas and their targets exist; each discharger takes coordinates,
		/// target and rain from its area record.
		/// </summary>
		public static void FindAndSetEinzeleinleiter(ref InventoryManager manager)
		{
			// TW für Einzeleinleiter setzen
			// TW-Abflussspende setzen
			// Gebiete als mögliche Ziele suchen

			Kosim6Trockenwetter tmp = new Kosim6Trockenwetter();
			Kosim6Gebiet gebiet = new Kosim6Gebiet();
			int j, k;

			// Datentabelle Einzeleinleiter durchgehen
			foreach (KosimInventory.EinzeleinleiterRow dr in manager.dsKosimInventory.Einzeleinleiter.Rows)
			{
				// Passenden Index der Datentabelle suchen
				for	(j=0; j<data.Count; j++)
				{
					if (dr.Bezeichnung == tmp[j].Name)
					{
						break;
					}
				}
				// A discharger without a record of its name is skipped.
				if (j == data.Count)
					continue;

				//Passenden Wert in Kosim6Gebiet suchen
				for (k=0; k<Kosim6Gebiet.GetDataCount(); k++)
				{
					if (tmp[j].NameGebiet == gebiet[k].GetName())
					{
						//für Einzeleinleiter alle GK-Werte unverändert übernehmen
						dr.GKKRechts = gebiet[k].GetGKKRechts();
						dr.GKKHoch = gebiet[k].GetGKKHoch();

						// IDs der KosimDB suchen und übernehmen
						dr.IDZiel = ImportKosim6Manager.FindIDZiel(ref manager, gebiet[k].GetZiel(), false);
						dr.IDRegen = ImportKosim6Manager.FindIDZiel(ref manager, gebiet[k].GetRegen(), false);
						break;
					}
				}

				// TW-Tagesgang setzen
				foreach (KosimInventory.PeriodeRow rw in manager.dsKosimInventory.Periode.Rows)
				{
					// If no pattern matches the name, the discharger keeps its previous weekly
					// pattern ID.
					if (rw.berechnungstyp == (int)TypBerechnungPeriodeKind.BerechneteGanglinen
						&& tmp[j].NameTWGangTW == rw.Bezeichnung)
					{
						dr.IDPeriodeWasserverbrauch = rw.id;
						break;
					}
				}

				// FW-Tagesgang setzen
				dr.IDPeriodeFremdwasseranfall = GetIDPeriode(ref manager, "");
			}
		}

		/// <summary>
		/// Returns the first computed period with exactly this name, or else the constant period,
		/// creating it if it does not exist yet.
		/// </summary>
		private static int GetIDPeriode(ref InventoryManager manager, string suchkey)
		{
			//Tagesgänge suchen. Entweder nach String suchkey, oder 1. Treffer nehmen.
			// Gibt nichts, dann anlegen
			foreach (KosimInventory.PeriodeRow dr in manager.dsKosimInventory.Periode.Rows)
			{
				if (dr.berechnungstyp == (int)TypBerechnungPeriodeKind.BerechneteGanglinen
					&& suchkey == dr.Bezeichnung)
				{
					return dr.id;
				}
			}

			// zugehörige Periode nicht gefunden: anlegen
			int tmpid = Periode.GetIDKonstant(ref manager);
			if (tmpid == 0)
			{
				tmpid = Periode.CreateKonstant(ref manager);
			}
			return tmpid;
		}

		//Methoden als Schnittstelle zu Kosim6CSV ============================
		internal static double GetEinwohnerwerte(ref InventoryManager manager, string gebietsname)
		{
			Kosim6Trockenwetter tmp = new Kosim6Trockenwetter();

			for (int i=0; i<data.Count; i++)
			{
				if (tmp[i].NameGebiet == gebietsname)
				{
					// A zero control returns the population as given; otherwise it is density
					// times area, e.g. 40 per ha × 12 ha = 480.
					if (tmp[i].SteuerEinwohner == 0)
					{
						return tmp[i].Einwohner;
					}
					else	//Einwohnerwerte berechnen
					{
						return tmp[i].EinwohnerProHa * tmp[i].Gebietsflaeche;
					}
				}
			}
			// Returns 0 when no record has this area name.
			return 0;
		}

		/// <summary>
		/// Uses the first record for the area; without a match suche stays empty and the row lookup
		/// may still match an empty name.
		/// </summary>
		internal static int GetParamTWAbfluss(ref InventoryManager manager, string gebietsname)
		{
			Kosim6Trockenwetter tmp = new Kosim6Trockenwetter();
			int i;
			string suche = "";

			//passenden Eintrag in Datenarray suchen
			for (i=0; i<data.Count; i++)
			{
				if (tmp[i].NameGebiet == gebietsname)
				{
					suche = tmp[i].Name;
					break;
				}
			}

			//ID in der KosimDB suchen
			foreach (KosimInventory.ParametersatzTWAbflussspendeRow dr in manager.dsKosimInventory.ParametersatzTWAbflussspende.Rows)
			{
				// Passenden Index der Datentabelle finden
				if (dr.Bezeichnung == suche)
				{
					return dr.id;
				}
			}

			//nicht gefunden: ersatzweise kein TW in der KosimDB suchen
			return GetParamTWAbflussAlternativ(ref manager);
		}

		/// <summary>
		/// Fallback set under the localized "keinTW" name, created once with zero consumption and
		/// infiltration and constant periods, then reused.
		/// </summary>
		private static int GetParamTWAbflussAlternativ(ref InventoryManager manager)
		{
			int id = 0;

			id = ParametersatzTWAbflussspende.GetID(ref manager, ImportKosim6Manager.rmStr.GetString("keinTW"));

			if (id == 0)
			{
				id = ParametersatzTWAbflussspende.Create(ref manager, DatenKind.Kosimdaten);
				KosimInventory.ParametersatzTWAbflussspendeRow rw = ParametersatzTWAbflussspende.Get(ref manager, id);
				rw.Bezeichnung = ImportKosim6Manager.rmStr.GetString("keinTW");
				rw.Beschreibung = "";
				rw.parametersatztyp =  (int)ParametertypKind.benutzerdefiniert;

				// nur konstante Periode
				rw.IDPeriodeFremdwasserganglinie = Periode.GetIDKonstant(ref manager);
				rw.IDPeriodeWasserverbrauch = Periode.GetIDKonstant(ref manager);

				rw.SpezifischerFremdwasseranfall = 0;
				rw.SpezifischerWasserverbrauch = 0;

				// Eintrag nicht verfügbar
				rw.TypSpezFremdwasseranfall = (int)TypFremdwasseranfallParametersatzTWAbflussspendeKind.Prozent;
				rw.TypSpezifischerWasserverbrauch = (int)TypWasserverbrauchParametersatzTWAbflussspendeKind.LiterProSekunde;
			}
			return id;
		}
		#endregion
	}
}
