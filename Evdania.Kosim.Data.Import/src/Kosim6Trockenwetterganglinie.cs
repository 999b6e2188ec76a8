using System;
using System.Collections;
using System.Windows.Forms;
using Evdania.IO;
using Evdania.Kosim.Data.Inventory;

namespace Evdania.Kosim.Data.Import
{
	/// <summary>
	/// Beschreibung von Kosim6Trockenwetterganglinie.
	/// </summary>
	public class Kosim6Trockenwetterganglinie
	{
		#region  ========  Attributes  ========

		/// <summary>
		/// Holds the pattern name and the names of its annual and weekly patterns.
		/// </summary>
		private string Name;
		private string NameJGang;
		private string NameWTGang;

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
		public Kosim6Trockenwetterganglinie this[int index] 
		{ 
			get 
			{
				if (index > -1 
					&& index < data.Count)
				{
					return (Kosim6Trockenwetterganglinie)data[index];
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
					ImportProtokoll.SetMessage(string.Format(ImportKosim6Manager.rmStr.GetString("excIndexerTWGanglinie"), value.Name));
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
			//weitere Tageszeitreihen
			Kosim6Trockenwetterganglinie tmp = new Kosim6Trockenwetterganglinie();
			tmp.Name = csv.ReadString();
			tmp.NameJGang = csv.ReadString();
			tmp.NameWTGang = csv.ReadString();
			tmp[data.Count] = tmp;
		}

		/// <summary>
		/// One computed period per record, created in read order.
		/// </summary>
		public static void CreateTable(ref InventoryManager manager)
		{
			// Tabelle 'Periode' anlegen
			// Wochentagesganglinien
			Kosim6Trockenwetterganglinie tmp = new Kosim6Trockenwetterganglinie();

			for (int i = 0; i < data.Count; i++)
			{
				int ibase = Periode.Create(ref manager, DatenKind.Kosimdaten);

				PreInit(ref manager, i, ibase);
			}
		}
		private static void PreInit(ref InventoryManager manager, int index, int id)
		{
			// Einzelne Felder der Tabelle 'Periode' vorbelegen
			Kosim6Trockenwetterganglinie tmp = new Kosim6Trockenwetterganglinie();

			// Eintrag in die Datentabelle
			KosimInventory.PeriodeRow ir = Periode.Get(ref manager, id);

			// Periode im Tabelle PGanglinie
			ir.periodentyp = (int)TypPeriodeKind.Schmutzwasserabfluss;

			// Berechnungstyp: Wochentagesganglinie
			ir.berechnungstyp = (int)TypBerechnungPeriodeKind.BerechneteGanglinen;	//<ds.Periode.BerechnungstypDefault>

			// Name der Periode
			ir.Bezeichnung = tmp[index].Name;
			ir.Beschreibung = "";

			// Konstant ja/nein
			if(ir.Bezeichnung.ToLower() == "konstant")
			{
				ir.Konstant = true;
			}
			else
			{
				ir.Konstant = false;
			}

			// Herkunft der Wochentagesganglinie
			ir.TypPeriodeVorbelegt = (int)TypTagesganglinieVorbelegt.Manuell;

			// für alle Wochentage gleiche Wochentagesganglinie
			ir.AlleWochentageGleich = false;
		}
		/// <summary>
		/// Must run after the daily patterns and the weekly pattern data are loaded, since factors
		/// and patterns are resolved by name.
		/// </summary>
		public static void FindAndSet(ref InventoryManager manager)
		{
			// Jahresgang in der Datentabelle suchen
			// im Periode-Daten-Array ersatzweise gefundene Einträge überspringen
			// Fremdwasserganglinie wird direkt gesetzt auf "konstant"
			// Periodentabelle Tagesgang wird auf 365 Tage initialsiert
			Kosim6Trockenwetterganglinie tmp = new Kosim6Trockenwetterganglinie();
			int i;

			// Datentabelle Periode durchgehen
			foreach (KosimInventory.PeriodeRow dr in manager.dsKosimInventory.Periode.Rows)
			{
				if (dr.berechnungstyp == (int)TypBerechnungPeriodeKind.BerechneteGanglinen)
				{
					// Passenden Index der Datentabelle finden
					for	(i=0; i<data.Count; i++)
					{
						if (dr.Bezeichnung == tmp[i].Name)
						{
							break;
						}
					}

					// Tagesgänge lesen und zuordnen
					double tmp_faktorwerktag = 0;
					double tmp_faktorsamstag = 0;
					double tmp_faktorsonntag = 0;
					string tmp_namewerktag = "";
					string tmp_namesamstag = "";
					string tmp_namesonntag = "";
					// With no match all factors stay 0 and all names stay empty, so the equality
					// test below marks all weekdays the same.
					if (i < data.Count)
					{
						// gesuchte Werte gefunden
						tmp_faktorwerktag = Kosim6Wochentagesganglinie.GetFaktorWerktag(tmp[i].NameWTGang);
						tmp_faktorsamstag = Kosim6Wochentagesganglinie.GetFaktorSamstag(tmp[i].NameWTGang);
						tmp_faktorsonntag = Kosim6Wochentagesganglinie.GetFaktorSonntag(tmp[i].NameWTGang);
						tmp_namewerktag = Kosim6Wochentagesganglinie.GetNameTGWerktag(tmp[i].NameWTGang);
						tmp_namesamstag = Kosim6Wochentagesganglinie.GetNameTGSamstag(tmp[i].NameWTGang);
						tmp_namesonntag = Kosim6Wochentagesganglinie.GetNameTGSonntag(tmp[i].NameWTGang);
					}

					// übernehmen
					if (tmp_faktorwerktag == tmp_faktorsamstag &
						tmp_faktorwerktag == tmp_faktorsonntag &
						tmp_namewerktag == tmp_namesamstag &
						tmp_namewerktag == tmp_namesonntag)
					{
						dr.AlleWochentageGleich = true;
						dr.IDTagesgangGleich = FindIDTG(ref manager, tmp_namewerktag);
					}
					else
					{
						// alle Werktage gleich
						dr.RelativfaktorMontag = tmp_faktorwerktag;
						dr.IDTagesgangMontag = FindIDTG(ref manager, tmp_namewerktag);
						dr.RelativfaktorDienstag = tmp_faktorwerktag;
						// Tuesday to Friday reuse Monday's daily pattern ID instead of searching
						// again.
						dr.IDTagesgangDienstag = dr.IDTagesgangMontag;
						dr.RelativfaktorMittwoch = tmp_faktorwerktag;
						dr.IDTagesgangMittwoch = dr.IDTagesgangMontag;
						dr.RelativfaktorDonnerstag = tmp_faktorwerktag;
						dr.IDTagesgangDonnerstag = dr.IDTagesgangMontag;
						dr.RelativfaktorFreitag = tmp_faktorwerktag;
						dr.IDTagesgangFreitag = dr.IDTagesgangMontag;

						// Samstag, Sonntag
						dr.RelativfaktorSamstag = tmp_faktorsamstag;
						dr.IDTagesgangSamstag = FindIDTG(ref manager, tmp_namesamstag);
						dr.RelativfaktorSonntag = tmp_faktorsonntag;
						dr.IDTagesgangSonntag = FindIDTG(ref manager, tmp_namesonntag);
					}

					// Jahresgang ist aus Vorlagentabelle setzen
					// Ersatzweise in dieser Tabelle nach dem Jahrgangsamen suchen
					if (i < data.Count)
					{
						foreach (KosimInventory.PGanglinieRow pt in manager.dsKosimInventory.PGanglinie.Rows)
						{
							// Only user-defined annual patterns of the matching name count;
							// without a hit IDJahresgang keeps its previous value.
							if (pt.Vorbelegt == false &
								(tmp[i].NameJGang == pt.Bezeichnung
								& pt.pganglinietyp == (int)PGanglinieTypKind.Jahresgang))
							{
								dr.IDJahresgang = pt.id;
								break;
							}
						}
					}
					else
					{
						// keinen Jahresgang gefunden, dann neu anlegen: konstant
						dr.IDJahresgang = PGanglinie.GetIDKonstant(ref manager, PGanglinieTypKind.Jahresgang);
						// A zero ID means no constant annual pattern exists, so one is created.
						if (dr.IDJahresgang == 0)
						{
							dr.IDJahresgang = PGanglinie.CreateKonstant(ref manager, PGanglinieTypKind.Jahresgang);
						}
					}
				}
			}
		}

		/// <summary>
		/// Only user-defined daily patterns match by name; otherwise the constant daily pattern ID
		/// is returned, which may be 0.
		/// </summary>
		private static int FindIDTG(ref InventoryManager manager, string suchkey)
		{
			//Tagesgänge suchen. Entweder nach String suchkey, oder 1. Treffer nehmen.
			// Gibt nichts, dann in Tabelle Periode angelegten 1. Treffer nehmen
			// nur für die nicht vorbelegten Tagesgänge
			foreach (KosimInventory.PGanglinieRow pt in manager.dsKosimInventory.PGanglinie.Rows)
			{
				// && binds looser than &, so this reads Vorbelegt == false && (name match & type
				// match).
				if (pt.Vorbelegt == false &&
					suchkey == pt.Bezeichnung
					& pt.pganglinietyp == (int)PGanglinieTypKind.Tagesgang)
				{
					return pt.id;
				}
			}

			// keinen Tagesgang gefunden, dann nehme 1. Treffer aus konstant
			return PGanglinie.GetIDKonstant(ref manager, PGanglinieTypKind.Tagesgang);
		}
		#endregion
	}
}
