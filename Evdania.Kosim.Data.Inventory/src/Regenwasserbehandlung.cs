/*
 * Manages rain-water treatment structures as rows of the Regenwasserbehandlung table in the
 * KosimInventory dataset. It creates, finds, deletes and validates rows, and moves them between
 * the dataset and CSV, binary and XML streams, where each reader must consume fields in exactly
 * the order its writer emits them. Area and water-level figures are computed by walking the
 * Transport rows whose IDZiel points at a structure and handing each one to Transport. During a
 * merge, rows are first read into manager.dsMerge, then given free ids with references rewritten
 * by CheckAndSet_Merge, and only then copied into the main dataset by ReadMergeInInventory. The
 * validation methods share static limit objects and a caption that ReadCheck fills from a check
 * configuration.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.IO;
using System.Xml;
using System.Drawing;
using evdania.Gesim.Core;
using Evdania.IO;
using Evdania.Kosim.Data.Database;
using Evdania.Kosim.Data.Tools;

namespace Evdania.Kosim.Data.Inventory
{
	/// <summary>
	/// Description of Spezialbauwerk_Regenwasserbehandlung.
	/// </summary>
	public class Regenwasserbehandlung : KosimObjekt
	{
		#region public static members

		/// <summary>
		/// Stays empty until ReadCheck sets it from the check configuration. Because the field is
		/// static, every Check.Compare call that passes it uses the caption that was read last, for
		/// all callers alike.
		/// </summary>
		public static string chObjectCaption = "";

		/// <summary>
		/// These limit objects are shared by the whole process. ReadCheck overwrites the ones whose
		/// typ it recognises, and the Check* methods compare values against them, so configured
		/// limits only apply once ReadCheck has run.
		/// </summary>
		public static CheckBezeichnung chBezeichnung = new CheckBezeichnung();
		public static CheckDouble chVolumen = new CheckDouble();
		public static CheckDouble chAblaufleistung = new CheckDouble();
		public static CheckDouble chKfWert = new CheckDouble();
		/// <summary>
		/// Unlike the other limit objects, this one is built with the two-argument constructor.
		/// ReadCheck updates it when the configuration contains a MaxEinstauhoehe entry.
		/// </summary>
		public static CheckDouble chMaxEinstauhoehe = new CheckDouble(false, false);
		public static CheckDouble chAnfangsvolumen = new CheckDouble();
		public static CheckDouble chBemessungshaeufigkeitSoll = new CheckDouble();

		#endregion

		#region constructor

		/// <summary>
		/// Instances hold no state of their own; every operation is a static member that works on
		/// rows of the shared datasets reached through InventoryManager.
		/// </summary>
		public Regenwasserbehandlung()
		{
		}

		#endregion

		#region private static methods

		/// <summary>
		/// Gives every column a non-null value. Create, all three Read overloads and WriteHeader
		/// depend on this: columns a reader never reaches keep these defaults, and WriteHeader can
		/// call GetTypeCode on every field without meeting DBNull.
		/// </summary>
		private static void RowInit(ref KosimInventory.RegenwasserbehandlungRow row)
		{
			// Placeholder id; Create and every reader overwrite it before the row is added to a
			// table.
			row.id = 0;
			row.Bezeichnung = ""; //nicht ganz OK
			row.Beschreibung = ""; //nicht ganz OK
			row.IDZiel = 0;
			row.IDBeckenueberlauf = 0;   //Wenn der über eine Federweiche kommt, dann ist der über NULL angeschlossen
			row.IDKlaerueberlauf = 0;
			row.TypUeberlauf = 0;   //Als erste Vorbelegung immer Behandlungsbauwerk ohne Mischwassereinstauung
			row.UeberlaufEntkoppeln = false;   //Nicht ganz OK, muss aber da sein
			row.IDBauwerkSteuerung = 0;		// »Feldübergreifender Fremdschlüssel für Bauwerk zur Steuerung des RW_B
			row.Volumen = 0;	// [m^3}

			// With the TypAblaufleistung default of 2 set next, this 0.05 is interpreted in the
			// per-area unit listed beside that field, not as an absolute flow.
			row.Ablaufleistung = 0.05;		// [l/s]
			row.TypAblaufleistung = 2;		//  0: l/s
			//                1: steuerbare Pumpe
			//                2: l/(s*m²)
			row.MaxEinstauhoehe = 1.0;	// [m]
			row.KfWert = 0.0;			// [Kf-Wert}
			row.Anfangsvolumen = 0;			// Anfangsvolumen, 0=leer, [%] (100 %= Volumen)
			row.VolumenkennlinieBenDef = false; 	// Volumenkennlinie benutzerdefiniert? True = benutzerdefinierte  Kennlinie
			row.BeckenueberlaufkennlinieBenDef = false;	// Beckenuberlaufkennlinie benutzerdefiniert? True = benutzerdefinierte  Kennlinie
			row.KlaerueberlaufkennlinieBenDef = false;	// Klaerueberlaufkennlinie benutzerdefiniert? True = benutzerdefinierte  Kennlinie
			row.VersickerungskennlinieBenDef = false;	// Versickerungskennlinie benutzerdefiniert? True = benutzerdefinierte  Kennlinie
			row.UeberlaufkennlinieBenDef = false;	// Uberlaufkennlinie benutzerdefiniert? True = benutzerdefinierte  Kennlinie
			row.DrosselkennlinieBenDef = false;		// Drosselkennlinie benutzerdefiniert? True = benutzerdefinierte  Kennlinie
			row.GanglinieAblauf = false;			// Ganlinie fuer Ablauf [m3/s] vorhanden? False = nein True = ja
			row.GanglinieBeckenueberlauf = false;	// Ganlinie fuer Beckeneberlauf [m3/s] vorhanden? False = nein True = ja
			row.GanglinieKlaerueberlauf = false;		// Ganlinie fuer Klaerueberlauf [m3/s] vorhanden? False = nein True = ja
			row.GanglinieZulauf = false;			// Ganlinie fuer Zulauf [m3/s] vorhanden? False = nein True = ja
			row.GanglinieWasserstand = false;		// Ganlinie fuer WSP [m] vorhanden? False = nein True = ja
			// Default target value that CheckBemessungshaeufigkeitSoll later compares against the
			// limits loaded by ReadCheck.
			row.BemessungshaeufigkeitSoll = 0.2;

			row.BeckenOffen = true; //Wenn True, dann Retentionsfähigkeit als Becken, sonst als Dolen-System
			row.Laenge	=	0.0;
			row.Breite	=	0.0;
			row.HoeheFilterkoerper	=	0.0;
			row.HoeheRetRaum	= 0.0;
			// CalcGeometrie multiplies this slope by twice the total height. With the default 3
			// and 1.0 m of height, the bottom ends up 6 m shorter than the top on each axis.
			row.Boeschungsneigung	= 3.0;		//3:1
			// Stored as a fraction, not a percentage; CheckPorenvolumen validates it in that form.
			row.Porenvolumen	= 0.15;	// 15%

			row.Hilf1 = 0.0;		// Hilf1    »Hilfsvariable für Srceen-Import usw.; wird intern verwendet. Z.B.wenn die PHS bei der Datenreparatur übersteuert wird,
			row.Hilf2 = 0.0;		// Hilf2    » PHS-WErt wird hier abgelegt (intern)
			row.Hilf3 = 0.0;		// Hilf 3   »farbe
			row.Hilf4 = 0;			// Hilf 4   »größe
			row.Hilf5 = 0;			// Hilf 5   »Linienstil
			row.Hilf6 = 0;			// Hilf 6   »Dicke
			row.Hilf7 = "";			// Hilf 7   »String

			row.GKKRechts = 0.0;	// GKKRechts    »GK-Koordinate Rechtswert, falls eine Transformation der Koordinaten erforderlich wird, wird dort
			row.GKKHoch = 0.0;	// GKKHoch      » Hochwert zwischengespeichert
			row.mNN = 0.0;
			row.OberhalbDB = true;  //Ein Standard

			row.Schraegklaerer = false;
			// CheckAllElements validates this factor only when the row is of an RKB type and
			// Schraegklaerer is true.
			row.FaktorOberflaechenErhoehung = 4;


			row.TypMaxAbflussKlaerueberlauf = 0;
			row.MaxAbflussKlaerueberlauf = 0.0;

			row.NachRegenende = 0.0;
			row.HoeheDauerstau = 0.0;
			row.TiefeRKB = 0.0;

			// Derived values. BerechneAabgem overwrites both of them from the upstream transports,
			// so anything set here is only a starting state.
			row.Aabgem = 0.0;
			row.Aab = 0.0;
		}

		#region GetDescription

		//Description für DropDown im Dual_Config.frmRegenwasserBehandlungProperties
		public static string GetDescription(TypAblaufleistungRegenwasserbehandlungKind typ)
		{
			// Any kind that is not matched by these three tests, including the per-area kind,
			// falls through to the final "l/(s*m²)" label.
			if(typ == TypAblaufleistungRegenwasserbehandlungKind.LiterProSekunde) return "l/s";
			if(typ == TypAblaufleistungRegenwasserbehandlungKind.gesteuertDurch) return Properties.Resources.gesteuertDurch;
			if(typ == TypAblaufleistungRegenwasserbehandlungKind.NachRegenendeEntleeren) return Properties.Resources.EntleerungNachRegenende;
			return "l/(s*m²)";
		}

		#endregion

		#endregion

		/// <summary>
		/// Performs a linear scan that returns true at the first row with this id and false when
		/// none matches; duplicates make no difference.
		/// </summary>
		internal static bool Exist(ref InventoryManager manager, int id)
		{
			foreach(KosimInventory.RegenwasserbehandlungRow row in manager.dsKosimInventory.Regenwasserbehandlung.Where(c => c.id == id))
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Visits every Transport row whose IDZiel is idBauwerk and lets Transport.GetFd add to the
		/// three ref accumulators. Nothing here resets them, so a caller that wants a sum for a
		/// single structure must pass in zeros.
		/// </summary>
		public static void GetFd(KosimInventory dsKosimInventory, int idBauwerk, ref double dAbef,
		                         ref double dAbefMalFd, ref double dAbefMalBa, bool onlyfirstlevel = false)
		{
			// ToList takes a snapshot of the matching transports before the loop body calls into
			// Transport.
			foreach(KosimInventory.TransportRow tranRow in dsKosimInventory.Transport.Where(x => x.IDZiel == idBauwerk).ToList())
			{
				Transport.GetFd(dsKosimInventory, tranRow.id, onlyfirstlevel, ref dAbef, ref dAbefMalFd,
				                ref dAbefMalBa);
			}
		}


		//Calcule Wasserspiegellagen über die Bauwerke
		public static void CalcEGLVWerte(KosimInventory dsKosimInventory, KosimInventory.RegenwasserbehandlungRow row, ref Mischwasserbauwerk.MwbWerte mwbWerte,
		                                 IProcessDatenUtil iProcessdatenUtil, bool bIsFirstMwb = true)
		{
			// Every incoming transport receives the same mwbWerte by ref, so each call starts from
			// whatever the previous transport left in it. bIsFirstMwb is passed unchanged to all
			// of them.
			foreach(KosimInventory.TransportRow tranRow in dsKosimInventory.Transport.Where(x => x.IDZiel == row.id).ToList())
			{
				Transport.CalcEGLVWerte(dsKosimInventory, tranRow, ref mwbWerte, iProcessdatenUtil, bIsFirstMwb);
			}
		}

		/// <summary>
		/// Starts the two weighted accumulators at zero, adds the upstream total area into the
		/// caller's dAges, and returns only dAbefMalFd; dAbefMalBa is computed and then discarded.
		/// Because onlyfirstlevel is false, Transport.GetFd works at full depth.
		/// </summary>
		private static double BerechnFlaechen(KosimInventory dsKosimInventory, int idBauwerk,ref double dAges)
		{
			double dAbefMalFd = 0, dAbefMalBa = 0;

			//Durchmusterung Vorgängerelemente
			foreach(KosimInventory.TransportRow tranRow in dsKosimInventory.Transport.Where(x => x.IDZiel == idBauwerk).ToList())
				Transport.GetFd(dsKosimInventory, tranRow.id, false, ref dAges, ref dAbefMalFd, ref dAbefMalBa);

			return dAbefMalFd;
		}

		/// <summary>
		/// Recomputes Aabgem and Aab for every row. dAges is reset on each iteration so that totals
		/// from one structure never leak into the next.
		/// </summary>
		public static void BerechneAabgem(KosimInventory dsKosimInventory)
		{
			foreach(KosimInventory.RegenwasserbehandlungRow row in dsKosimInventory.Regenwasserbehandlung) {
				double dAges = 0;
				// For example, if the upstream transports report a total area of 2.5 and a
				// weighted sum of 1.8, the row ends up with Aab = 2.5 and Aabgem = 1.8.
				row.Aabgem = BerechnFlaechen(dsKosimInventory, row.id, ref dAges);
				row.Aab = dAges;
			}
		}

		/// <summary>
		/// Erzeugung neues Element Regenwasserbehandlung
		/// </summary>
		/// <returns></returns>
		public static int Create(ref InventoryManager manager, DatenKind datenKind)
		{
			// Stays 0 on the Vorbelegung path, so only a Kosimdaten creation returns a real id.
			int id = 0;

			if(datenKind == DatenKind.Kosimdaten)
			{
                // KosimSystem.Create allocates the new id. The screen entry is then created under
                // that same id before the inventory row exists.
                KosimSystem.Create(ref manager, Objekttyp.REGENWASSERBEHANDLUNG, out id);	// Kosim

				// Creation des Screens
				KosimSystemScreen.Create(ref manager, id);

				KosimInventory.RegenwasserbehandlungRow row;
				row = manager.dsKosimInventory.Regenwasserbehandlung.NewRegenwasserbehandlungRow();

				// The template row is used only when exactly one exists; with none or with
				// several, the row falls back to the RowInit defaults.
				if(manager.dsVorbelegung.Regenwasserbehandlung.Count == 1)
				{
					var rowVorbelegung = (KosimInventory.RegenwasserbehandlungRow)manager.dsVorbelegung.Regenwasserbehandlung.Rows[0];
					// Copying ItemArray also brings over the template's id and name, which is why
					// both are reassigned right after.
					RowVorbelegung(ref row, ref rowVorbelegung);
				}
				else
				{
					RowInit(ref row);
				}
				row.id = id;	// hier einmal neu zuordnen
				// Builds the name from the resource text for "RWB", a space and the id; with id 17
				// the name ends in " 17". The name is not checked for uniqueness here.
				row.Bezeichnung = manager.rm.GetString("RWB") + " " + id;  //"Regenwasserbehandlung"
                manager.dsKosimInventory.Regenwasserbehandlung.AddRegenwasserbehandlungRow(row);
                
                // Stoffparameter rows of the two kinds are created only when Stoffgroessen has
                // entries. Delete removes the same two kinds.
                if (manager.dsKosimInventory.Stoffgroessen.Count > 0)
                {
                    StoffparameterSBW.Create(ref manager, id, TypStoffparameterSonderbauwerkKind.Abbauleistung, Objekttyp.NICHT_DEFINIERT);
                    StoffparameterSBW.Create(ref manager, id, TypStoffparameterSonderbauwerkKind.Mindestkonzentration, Objekttyp.NICHT_DEFINIERT);
                }
			}
			else if(datenKind == DatenKind.Vorbelegung)
			{
				// A template row keeps its RowInit defaults, including id 0, and gets no system or
				// screen entry.
				KosimInventory.RegenwasserbehandlungRow row;
				row = manager.dsVorbelegung.Regenwasserbehandlung.NewRegenwasserbehandlungRow();
				RowInit(ref row);
				manager.dsVorbelegung.Regenwasserbehandlung.AddRegenwasserbehandlungRow(row);
			}
            return id;
		}

		/// <summary>
		/// Removes only this table row and its two Stoffparameter kinds; this method touches no
		/// KosimSystem, screen, curve or transport entries. If the id is not found, nothing happens
		/// at all.
		/// </summary>
		public static void Delete(ref InventoryManager manager, int id)
		{
			// erst die Objekte im Dataset löschen
			KosimInventory.RegenwasserbehandlungRow row = Get(ref manager, id);
			if(row != null)
			{
				manager.dsKosimInventory.Regenwasserbehandlung.RemoveRegenwasserbehandlungRow(row);
		        StoffparameterSBW.Delete(ref manager, id, TypStoffparameterSonderbauwerkKind.Abbauleistung);
		        StoffparameterSBW.Delete(ref manager, id, TypStoffparameterSonderbauwerkKind.Mindestkonzentration);
			}
		}

		private static void RowVorbelegung(ref KosimInventory.RegenwasserbehandlungRow row, ref KosimInventory.RegenwasserbehandlungRow vblg_row)
		{
			// Assigning ItemArray overwrites every column of the target, including id, with the
			// template's values.
			row.ItemArray = vblg_row.ItemArray;
		}

		#region public static methods

		/// <summary>
		/// Suche der Zeile mit der übergebenen id
		/// </summary>
		/// <param name="id"></param>
		/// <returns></returns>
		public static KosimInventory.RegenwasserbehandlungRow Get(ref InventoryManager manager, int id)
		{
			// Performs a linear scan over all rows and returns the first row with this id, or null
			// when none matches.
			foreach(KosimInventory.RegenwasserbehandlungRow row in manager.dsKosimInventory.Regenwasserbehandlung.Rows)
			{
				if(row.id == id)
				{
					return row;
				}
			}

			// keinen passenden Eintrag gefunden
			return null;
		}

		/// <summary>
		/// Suche des Eintrags zum übergebenen Namen
		/// </summary>
		/// <param name="bezeichnung"></param>
		/// <returns></returns>
		public static int GetID(ref InventoryManager manager, string bezeichnung)
		{
			// Doubles single quotes so the name cannot end the filter literal early, and treats a
			// null name as empty. For example, Becken 'A' becomes Bezeichnung = 'Becken ''A'''.
			string filter = "Bezeichnung = '" + (bezeichnung ?? string.Empty).Replace("'", "''") + "'";
			const string sort = "Bezeichnung";

			// CurrentRows leaves out rows that were deleted but not yet accepted.
			DataView dv = new DataView(manager.dsKosimInventory.Regenwasserbehandlung, filter, sort, DataViewRowState.CurrentRows);

			if(dv.Count == 0)
				return 0;

			// Returns 0 when no row matches. If several rows share the name, the id of the first
			// row in view order is returned.
			return (int)dv[0]["id"];
		}

        public static int GetIDByName(InventoryManager manager, string bezeichnung)
        {
            // Compares names exactly, with no escaping needed. The query is deferred, so LongCount
            // and First each run it again, and 0 is returned when nothing matches.
            var results = from mwb in manager.dsKosimInventory.Regenwasserbehandlung
                          where mwb.Bezeichnung == bezeichnung
                          select mwb.id;

            if (results.LongCount() <= 0)
                return 0;

            return results.First();
        }

		/// <summary>
		/// Suche des Namens zum übergebenen Eintrag
		/// </summary>
		/// <param name="id"></param>
		/// <returns></returns>
		public static string GetBezeichnung(ref InventoryManager manager, int id)
		{
			// The id is an int, so building the filter text needs no quoting.
			string filter = "id = " + id;
			const string sort = "id";

			DataView dv = new DataView(manager.dsKosimInventory.Regenwasserbehandlung, filter, sort, DataViewRowState.CurrentRows);

			if(dv.Count == 0)
				return null;

			// Returns null rather than an empty string when no current row has the id.
			return (string)dv[0]["Bezeichnung"];
		}

		public static List<Systemelement> SystemelementeWithIDZiel(ref InventoryManager manager)
		{
			// Projects every row, including those with IDZiel 0, into a Systemelement tagged as
			// REGENWASSERBEHANDLUNG, so callers can follow links by idZiel.
			return manager.dsKosimInventory.Regenwasserbehandlung.Select(item => new Systemelement
			{
				id = item.id,
				bez = item.Bezeichnung,
				typ = Objekttyp.REGENWASSERBEHANDLUNG,
				idZiel = item.IDZiel
			}).ToList();
		}

		/// <summary>
		/// Bestimmen ob der Name eindeutig ist
		/// </summary>
		/// <param name="bezeichnung"></param>
		/// <returns></returns>
		public static bool IsUnique(ref InventoryManager manager, string bezeichnung)
		{
		    // Returns false as soon as any row has the corrected name, even the row that is being
		    // edited. The comparison is ordinal and therefore case-sensitive: "RWB 1" and "rwb 1"
		    // count as different names.
		    var findRow = manager.dsKosimInventory.Regenwasserbehandlung.FirstOrDefault(
				e => string.Equals(e.Bezeichnung, KosimObjekt.CorrectFindStringName(bezeichnung), StringComparison.Ordinal));
            if (findRow == null)
		        return true;

			return false;
		}

		public static bool IsUnique2(ref InventoryManager manager, string bezeichnung)
		{
			// Tolerates a single match, so a row that is already in the table and compared with
			// its own name still counts as unique. One match returns true; two matches return
			// false.
			var count = manager.dsKosimInventory.Regenwasserbehandlung.Where(e => String.Equals(e.Bezeichnung, KosimObjekt.CorrectFindStringName(bezeichnung), StringComparison.Ordinal)).Count();
			if (count < 2)
				return true;

			return false;
		}

		#region for Import/Export

		/// <summary>
		/// Datei lesen und in das aktuelle Dataset übertragen
		/// </summary>
		public static void Read(ref InventoryManager manager, ref CSVReader csv)
		{
            // Reads one record into the main table, or into dsMerge while a merge is running. The
            // record identifier that the CSV Write emits first is not read here, so the reader
            // must already stand on the id field.
            KosimInventory.RegenwasserbehandlungRow row;

            if (!manager.Merge)
                row = manager.dsKosimInventory.Regenwasserbehandlung.NewRegenwasserbehandlungRow();
            else
                row = manager.dsMerge.Regenwasserbehandlung.NewRegenwasserbehandlungRow();

            // Every column gets its default first, so each field is defined before it is read.
            RowInit(ref row);

            row.id = csv.ReadInt32();
            row.Bezeichnung = csv.ReadString();
            row.Beschreibung = csv.ReadString();
            row.IDZiel = csv.ReadInt32();
            row.IDBeckenueberlauf = csv.ReadInt32();
            row.IDKlaerueberlauf = csv.ReadInt32();
            row.TypUeberlauf = csv.ReadInt32();
            row.UeberlaufEntkoppeln = csv.ReadBoolean();
            row.IDBauwerkSteuerung = csv.ReadInt32();
            row.Volumen = csv.ReadDouble();
            // Values are positional, so this order must match the CSV Write exactly.
            // TypAblaufleistung comes before Ablaufleistung here, which is the reverse of RowInit.
            row.TypAblaufleistung = csv.ReadInt32();
            row.Ablaufleistung = csv.ReadDouble();
            row.MaxEinstauhoehe = csv.ReadDouble();
            row.KfWert = csv.ReadDouble();
            row.Anfangsvolumen = csv.ReadDouble();
            row.VolumenkennlinieBenDef = csv.ReadBoolean();
            row.BeckenueberlaufkennlinieBenDef = csv.ReadBoolean();
            row.KlaerueberlaufkennlinieBenDef = csv.ReadBoolean();
            row.VersickerungskennlinieBenDef = csv.ReadBoolean();
            row.UeberlaufkennlinieBenDef = csv.ReadBoolean();
            row.DrosselkennlinieBenDef = csv.ReadBoolean();
            row.GanglinieAblauf = csv.ReadBoolean();
            row.GanglinieBeckenueberlauf = csv.ReadBoolean();
            row.GanglinieKlaerueberlauf = csv.ReadBoolean();
            row.GanglinieZulauf = csv.ReadBoolean();
            row.GanglinieWasserstand = csv.ReadBoolean();
            row.BemessungshaeufigkeitSoll = csv.ReadDouble();
            row.BeckenOffen = csv.ReadBoolean();
            row.Hilf1 = csv.ReadDouble();
            row.Hilf2 = csv.ReadDouble();
            row.Hilf3 = csv.ReadDouble();
            row.Hilf4 = csv.ReadInt32();
            row.Hilf5 = csv.ReadInt32();
            row.Hilf6 = csv.ReadInt32();
            row.Hilf7 = csv.ReadString();

            row.GKKRechts = csv.ReadDouble();
            row.GKKHoch = csv.ReadDouble();
	        row.mNN = csv.ReadDouble();

            row.OberhalbDB = csv.ReadBoolean();
            
            // The geometry fields follow Write's order (HoeheRetRaum, HoeheFilterkoerper,
            // Boeschungsneigung, Breite, Laenge), which differs from the order in RowInit.
            row.HoeheRetRaum = csv.ReadDouble();
            row.HoeheFilterkoerper = csv.ReadDouble();
            row.Boeschungsneigung = csv.ReadDouble();
            row.Breite = csv.ReadDouble();
            row.Laenge = csv.ReadDouble();
	        row.Porenvolumen = csv.ReadDouble();

            row.Schraegklaerer = csv.ReadBoolean();
            row.FaktorOberflaechenErhoehung = csv.ReadDouble();
            row.TiefeRKB = csv.ReadDouble();
            row.HoeheDauerstau = csv.ReadDouble();
            row.NachRegenende = csv.ReadDouble();
            row.MaxAbflussKlaerueberlauf = csv.ReadDouble();
            row.TypMaxAbflussKlaerueberlauf = csv.ReadInt32();

            // The row is added only after every field has been read, so a read that throws part
            // way through leaves the table unchanged.
            if(!manager.Merge)
                manager.dsKosimInventory.Regenwasserbehandlung.AddRegenwasserbehandlungRow(row);
			else
            	manager.dsMerge.Regenwasserbehandlung.AddRegenwasserbehandlungRow(row);
		}

		/// <summary>
		/// Daten aus dem aktuellen Dataset in Datei schreiben
		/// </summary>
		public static void Write(ref InventoryManager manager, ref CSVWriter csv, bool withHeader)
		{
			// The header line is optional; each data line then starts with the identifier taken
			// from the resource string.
			if(withHeader)
				WriteHeader(ref manager, ref csv);

			string sKennung = manager.rm.GetString("CSVKennungRegenwasserbehandlung");
			foreach(KosimInventory.RegenwasserbehandlungRow row in manager.dsKosimInventory.Regenwasserbehandlung)
			{
				csv.WriteString(sKennung);
				csv.WriteInt32(row.id);
				csv.WriteString(row.Bezeichnung);
				csv.WriteString(row.Beschreibung);
				csv.WriteInt32(row.IDZiel);
				csv.WriteInt32(row.IDBeckenueberlauf);
				csv.WriteInt32(row.IDKlaerueberlauf);
				csv.WriteInt32(row.TypUeberlauf);
				csv.WriteBoolean(row.UeberlaufEntkoppeln);
				csv.WriteInt32(row.IDBauwerkSteuerung);
				csv.WriteDouble(row.Volumen);
				csv.WriteInt32(row.TypAblaufleistung);
				csv.WriteDouble(row.Ablaufleistung);
				csv.WriteDouble(row.MaxEinstauhoehe);
				csv.WriteDouble(row.KfWert);
				csv.WriteDouble(row.Anfangsvolumen);
				csv.WriteBoolean(row.VolumenkennlinieBenDef);
				csv.WriteBoolean(row.BeckenueberlaufkennlinieBenDef);
				csv.WriteBoolean(row.KlaerueberlaufkennlinieBenDef);
				csv.WriteBoolean(row.VersickerungskennlinieBenDef);
				csv.WriteBoolean(row.UeberlaufkennlinieBenDef);
				csv.WriteBoolean(row.DrosselkennlinieBenDef);
				csv.WriteBoolean(row.GanglinieAblauf);
				csv.WriteBoolean(row.GanglinieBeckenueberlauf);
				csv.WriteBoolean(row.GanglinieKlaerueberlauf);
				csv.WriteBoolean(row.GanglinieZulauf);
				csv.WriteBoolean(row.GanglinieWasserstand);
				csv.WriteDouble(row.BemessungshaeufigkeitSoll);
				csv.WriteBoolean(row.BeckenOffen);
				csv.WriteDouble(row.Hilf1);
				csv.WriteDouble(row.Hilf2);
				csv.WriteDouble(row.Hilf3);
				csv.WriteInt32(row.Hilf4);
				csv.WriteInt32(row.Hilf5);
				csv.WriteInt32(row.Hilf6);
				csv.WriteString(row.Hilf7);
                csv.WriteDouble(row.GKKRechts);
                csv.WriteDouble(row.GKKHoch);
                csv.WriteDouble(row.mNN);
                csv.WriteBoolean(row.OberhalbDB);
                // The remaining fields go through the generic csv.Write overloads, in the same
                // order in which the CSV Read consumes them.
                csv.Write(row.HoeheRetRaum);
                csv.Write(row.HoeheFilterkoerper);
                csv.Write(row.Boeschungsneigung);
                csv.Write(row.Breite);
                csv.Write(row.Laenge);
                csv.Write(row.Porenvolumen);
                csv.Write(row.Schraegklaerer);
                csv.Write(row.FaktorOberflaechenErhoehung);
                csv.Write(row.TiefeRKB);
                csv.Write(row.HoeheDauerstau);
                csv.Write(row.NachRegenende);
                csv.Write(row.MaxAbflussKlaerueberlauf);
                csv.Write(row.TypMaxAbflussKlaerueberlauf);

                // Each row ends its own line, so every record occupies exactly one line after the
                // optional header.
                csv.NextLine();
			}
		}

		/// <summary>
		/// Kopfzeile in Datei schreib
		/// </summary>
		private static void WriteHeader(ref InventoryManager manager, ref CSVWriter csv)
		{
			// ACHTUNG: Der Typ wird aus der entsprechenden Spalte von der ersten Zeile des DataSets ermittelt
			// Die "first Occurance" muss daher unbedingt komplett ausgefüllt sein
			KosimInventory.RegenwasserbehandlungRow row = manager.dsKosimInventory.Regenwasserbehandlung.NewRegenwasserbehandlungRow();
			// This throwaway row is never added to the table. It exists only so that GetTypeCode
			// has a non-null value for every column.
			RowInit(ref row);

			csv.WriteString("HEADER_Regenwasserbehandlung");
			// Each header cell is a resource label followed by the CLR type name; the int id
			// column gives the label for "id" followed by "_Int32".
			csv.WriteString(manager.rm.GetString("id") + "_" + row.id.GetTypeCode().ToString());
			csv.WriteString(manager.rm.GetString("Bezeichnung") + "_" + row.Bezeichnung.GetTypeCode().ToString());
			csv.WriteString(manager.rm.GetString("Beschreibung") + "_" + row.Beschreibung.GetTypeCode().ToString());
			csv.WriteString(manager.rm.GetString("IDZiel") + "_" + row.IDZiel.GetTypeCode().ToString());
			csv.WriteString(manager.rm.GetString("IDBeckenueberlauf") + "_" + row.IDBeckenueberlauf.GetTypeCode().ToString());
			csv.WriteString(manager.rm.GetString("IDKlaerueberlauf") + "_" + row.IDKlaerueberlauf.GetTypeCode().ToString());
			csv.WriteString(manager.rm.GetString("TypUeberlauf") + "_" + row.TypUeberlauf.GetTypeCode().ToString());
			csv.WriteString(manager.rm.GetString("UeberlaufEntkoppeln") + "_" + row.UeberlaufEntkoppeln.GetTypeCode().ToString());
			csv.WriteString(manager.rm.GetString("IDBauwerkSteuerung") + "_" + row.IDBauwerkSteuerung.GetTypeCode().ToString());
			csv.WriteString(manager.rm.GetString("Volumen") + "_" + row.Volumen.GetTypeCode().ToString());
			csv.WriteString(manager.rm.GetString("TypAblaufleistung") + "_" + row.TypAblaufleistung.GetTypeCode().ToString());
			csv.WriteString(manager.rm.GetString("Ablaufleistung") + "_" + row.Ablaufleistung.GetTypeCode().ToString());
			csv.WriteString(manager.rm.GetString("MaxEinstauhoehe") + "_" + row.MaxEinstauhoehe.GetTypeCode().ToString());
			csv.WriteString(manager.rm.GetString("KfWert") + "_" + row.KfWert.GetTypeCode().ToString());
			csv.WriteString(manager.rm.GetString("Anfangsvolumen") + "_" + row.Anfangsvolumen.GetTypeCode().ToString());
			csv.WriteString(manager.rm.GetString("VolumenkennlinieBenutzerdefiniert") + "_" + row.VolumenkennlinieBenDef.GetTypeCode().ToString());
			csv.WriteString(manager.rm.GetString("BeckenueberlaufkennlinieBenutzerdefiniert") + "_" + row.BeckenueberlaufkennlinieBenDef.GetTypeCode().ToString());
			csv.WriteString(manager.rm.GetString("KlaerueberlaufkennlinieBenutzerdefiniert") + "_" + row.KlaerueberlaufkennlinieBenDef.GetTypeCode().ToString());
			csv.WriteString(manager.rm.GetString("VersickerungskennlinieBenutzerdefiniert") + "_" + row.VersickerungskennlinieBenDef.GetTypeCode().ToString());
			csv.WriteString(manager.rm.GetString("UeberlaufkennlinieBenutzerdefiniert") + "_" + row.UeberlaufkennlinieBenDef.GetTypeCode().ToString());
			csv.WriteString(manager.rm.GetString("DrosselkennlinieBenutzerdefiniert") + "_" + row.DrosselkennlinieBenDef.GetTypeCode().ToString());
			csv.WriteString(manager.rm.GetString("GanglinieAblauf") + "_" + row.GanglinieAblauf.GetTypeCode().ToString());
			csv.WriteString(manager.rm.GetString("GanglinieBeckeneberlauf") + "_" + row.GanglinieBeckenueberlauf.GetTypeCode().ToString());
			csv.WriteString(manager.rm.GetString("GanglinieKlaereberlauf") + "_" + row.GanglinieKlaerueberlauf.GetTypeCode().ToString());
			csv.WriteString(manager.rm.GetString("GanglinieZulauf") + "_" + row.GanglinieZulauf.GetTypeCode().ToString());
			csv.WriteString(manager.rm.GetString("GanglinieWasserstand") + "_" + row.GanglinieWasserstand.GetTypeCode().ToString());
			csv.WriteString(manager.rm.GetString("BemessungshaeufigkeitSoll") + "_" + row.BemessungshaeufigkeitSoll.GetTypeCode().ToString());
			csv.WriteString(manager.rm.GetString("BeckenOffen") + "_" + row.BeckenOffen.GetTypeCode().ToString());
			csv.WriteString(manager.rm.GetString("Hilf1") + "_" + row.Hilf1.GetTypeCode().ToString());
			csv.WriteString(manager.rm.GetString("Hilf2") + "_" + row.Hilf2.GetTypeCode().ToString());
			csv.WriteString(manager.rm.GetString("Hilf3") + "_" + row.Hilf3.GetTypeCode().ToString());
			csv.WriteString(manager.rm.GetString("Hilf4") + "_" + row.Hilf4.GetTypeCode().ToString());
			csv.WriteString(manager.rm.GetString("Hilf5") + "_" + row.Hilf5.GetTypeCode().ToString());
			csv.WriteString(manager.rm.GetString("Hilf6") + "_" + row.Hilf6.GetTypeCode().ToString());
			csv.WriteString(manager.rm.GetString("Hilf7") + "_" + row.Hilf7.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("GKKRechts") + "_" + row.GKKRechts.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("GKKHoch") + "_" + row.GKKHoch.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("mNN") + "_" + row.mNN.GetTypeCode().ToString());
			csv.WriteString(manager.rm.GetString("OberhalbDB") + "_" + row.OberhalbDB.GetTypeCode().ToString());
			// From here on the labels are literal column names rather than resource lookups, and
			// concatenating the TypeCode value yields its name, for example "HoeheRetRaum_Double".
			csv.WriteString("HoeheRetRaum_" + row.HoeheRetRaum.GetTypeCode());
			csv.WriteString("HoeheFilterkoerper_" + row.HoeheFilterkoerper.GetTypeCode());
			csv.WriteString("Boeschungsneigung_" + row.Boeschungsneigung.GetTypeCode());
			csv.WriteString("Breite_" + row.Breite.GetTypeCode());
			csv.WriteString("Laenge_" + row.Laenge.GetTypeCode());
			csv.WriteString("Porenvolumen_" + row.Porenvolumen.GetTypeCode());
			csv.WriteString("Schraegklaerer_" + row.Schraegklaerer.GetTypeCode());
			csv.WriteString("FaktorOberflaechenErhoehung_" + row.FaktorOberflaechenErhoehung.GetTypeCode());
			csv.WriteString("TiefeRKB_" + row.TiefeRKB.GetTypeCode());
			csv.WriteString("HoeheDauerstau_" + row.HoeheDauerstau.GetTypeCode());
			csv.WriteString("NachRegenende_" + row.NachRegenende.GetTypeCode());
			csv.WriteString("MaxAbflussKlaerueberlauf_" + row.MaxAbflussKlaerueberlauf.GetTypeCode());
			csv.WriteString("TypMaxAbflussKlaerueberlauf_" + row.TypMaxAbflussKlaerueberlauf.GetTypeCode());

			csv.NextLine();
		}

	    #region BinFormat

        #region read

	    /// <summary>
        /// Datei lesen und in das aktuelle Dataset übertragen
        /// </summary>
        public static void Read(ref InventoryManager manager, ref BinaryReader bin, Version version)
        {
            // Reads one binary record. Which fields exist depends on the file version passed in,
            // and fields that an older layout lacks keep their RowInit defaults.
            KosimInventory.RegenwasserbehandlungRow row;

            if (!manager.Merge)
                row = manager.dsKosimInventory.Regenwasserbehandlung.NewRegenwasserbehandlungRow();
            else
                row = manager.dsMerge.Regenwasserbehandlung.NewRegenwasserbehandlungRow();

            RowInit(ref row);

            // Like the CSV reader, this starts directly at id; the leading value that the binary
            // Write puts before each record is not consumed here.
            row.id = bin.ReadInt32();  
            row.Bezeichnung = bin.ReadString(); 
            row.Beschreibung = bin.ReadString(); 
            row.IDZiel = bin.ReadInt32(); 
            row.IDBeckenueberlauf = bin.ReadInt32(); 	
            row.IDKlaerueberlauf = bin.ReadInt32(); 
            row.TypUeberlauf = bin.ReadInt32();  
            row.UeberlaufEntkoppeln = bin.ReadBoolean();
            row.IDBauwerkSteuerung = bin.ReadInt32(); 
            row.Volumen = bin.ReadDouble();   
            row.TypAblaufleistung = bin.ReadInt32();
            row.Ablaufleistung = bin.ReadDouble();
            row.MaxEinstauhoehe = bin.ReadDouble();
            row.KfWert = bin.ReadDouble();	
            row.Anfangsvolumen = bin.ReadDouble();
            row.VolumenkennlinieBenDef = bin.ReadBoolean();
            row.BeckenueberlaufkennlinieBenDef = bin.ReadBoolean();	
			row.KlaerueberlaufkennlinieBenDef = bin.ReadBoolean(); 
			row.VersickerungskennlinieBenDef = bin.ReadBoolean();	
			row.UeberlaufkennlinieBenDef = bin.ReadBoolean();	
			row.DrosselkennlinieBenDef = bin.ReadBoolean();	
			row.GanglinieAblauf = bin.ReadBoolean();	
			row.GanglinieBeckenueberlauf = bin.ReadBoolean();	
			row.GanglinieKlaerueberlauf = bin.ReadBoolean();	
			row.GanglinieZulauf = bin.ReadBoolean();
			row.GanglinieWasserstand = bin.ReadBoolean();
            row.BemessungshaeufigkeitSoll = bin.ReadDouble();	
			row.BeckenOffen = bin.ReadBoolean();
			row.Hilf1 = bin.ReadDouble();
			row.Hilf2 = bin.ReadDouble();
			row.Hilf3 = bin.ReadDouble();
			row.Hilf4 = bin.ReadInt32();	
			row.Hilf5 = bin.ReadInt32();	
			row.Hilf6 = bin.ReadInt32();
			row.Hilf7 = bin.ReadString(); 
			row.GKKRechts = bin.ReadDouble();
			row.GKKHoch = bin.ReadDouble();
            row.mNN = bin.ReadDouble();


            // Files older than 7.5.2 carry no OberhalbDB byte, so the flag keeps its RowInit
            // default of true.
            if(version.IsGreaterOrEqual(7, 5, 2))
            {
		        row.OberhalbDB = bin.ReadBoolean();
            }

            //KLAEREBERLAUF
            if(row.TypUeberlauf == (int)TypUeberlaufRegenwasserbehandlungKind.Becken)
                row.IDKlaerueberlauf = row.IDBeckenueberlauf;
            else
                row.IDBeckenueberlauf = row.IDKlaerueberlauf;

            if ((version >= new Version(7, 6, 1, 5)))
            {
                row.HoeheRetRaum = bin.ReadDouble();
                row.HoeheFilterkoerper = bin.ReadDouble();
                row.Boeschungsneigung = bin.ReadDouble();
                row.Breite = bin.ReadDouble();
                row.Laenge = bin.ReadDouble();
            }
            else
            {
                // For older files the walls are treated as vertical, the retention height is taken
                // from MaxEinstauhoehe, and the footprint is made square.
                row.Boeschungsneigung = 0.0f;
                try
                {
                    // Worked example: Volumen 400 and MaxEinstauhoehe 1.0 give 400, so Breite =
                    // Laenge = 20 and HoeheRetRaum = 1.0.
                    double volumen =  row.Volumen/ row.MaxEinstauhoehe;
                    row.HoeheRetRaum = row.MaxEinstauhoehe;
                    row.Breite = row.Laenge = Math.Sqrt(volumen);
                }
                catch{}
            }

            // Older files keep the RowInit pore volume of 0.15.
            if ((version >= new Version(7, 6, 1, 6)))
                row.Porenvolumen = bin.ReadDouble();

            if ((version >= new Version(7, 8, 1, 2)))
            {
                row.Schraegklaerer = bin.ReadBoolean();
                row.FaktorOberflaechenErhoehung = bin.ReadDouble();
                row.TiefeRKB = bin.ReadDouble();
                row.HoeheDauerstau = bin.ReadDouble();
                row.NachRegenende = bin.ReadDouble();
                row.MaxAbflussKlaerueberlauf = bin.ReadDouble();
                row.TypMaxAbflussKlaerueberlauf = bin.ReadInt32();
            }
            // The row goes into the same dataset from which it was created above, chosen by
            // manager.Merge.
            if (!manager.Merge)
				manager.dsKosimInventory.Regenwasserbehandlung.AddRegenwasserbehandlungRow(row);
			else
				manager.dsMerge.Regenwasserbehandlung.AddRegenwasserbehandlungRow(row);
        }
        #endregion
	
        /// <summary>
		/// Daten aus dem aktuellen Dataset in Datei schreiben
		/// </summary>
		public static void Write(ref InventoryManager manager, ref BINWriter bin)
		{
			foreach(KosimInventory.RegenwasserbehandlungRow row in manager.dsKosimInventory.Regenwasserbehandlung)
			{
                // This value leads every record; the binary Read does not consume it.
                bin.Write(162);
				bin.Write(row.id);  
				bin.Write(row.Bezeichnung); 
				bin.Write(row.Beschreibung); 
				bin.Write(row.IDZiel); 
				bin.Write(row.IDBeckenueberlauf); 	
				bin.Write(row.IDKlaerueberlauf); 
				bin.Write(row.TypUeberlauf);  
				bin.Write(row.UeberlaufEntkoppeln);
				bin.Write(row.IDBauwerkSteuerung); 
				bin.Write(row.Volumen);   
				bin.Write(row.TypAblaufleistung);
				bin.Write(row.Ablaufleistung);
				bin.Write(row.MaxEinstauhoehe);
				bin.Write(row.KfWert);	
				bin.Write(row.Anfangsvolumen);
				bin.Write(row.VolumenkennlinieBenDef);
				bin.Write(row.BeckenueberlaufkennlinieBenDef);	
				bin.Write(row.KlaerueberlaufkennlinieBenDef); 
				bin.Write(row.VersickerungskennlinieBenDef);	
				bin.Write(row.UeberlaufkennlinieBenDef);	
				bin.Write(row.DrosselkennlinieBenDef);	
				bin.Write(row.GanglinieAblauf);	
				bin.Write(row.GanglinieBeckenueberlauf);	
				bin.Write(row.GanglinieKlaerueberlauf);	
				bin.Write(row.GanglinieZulauf);
				bin.Write(row.GanglinieWasserstand);
				bin.Write(row.BemessungshaeufigkeitSoll);	
				bin.Write(row.BeckenOffen);
				bin.Write(row.Hilf1);
				bin.Write(row.Hilf2);
				bin.Write(row.Hilf3);
				bin.Write(row.Hilf4);	
				bin.Write(row.Hilf5);	
				bin.Write(row.Hilf6);
				bin.Write(row.Hilf7);
	            bin.Write(row.GKKRechts);
				bin.Write(row.GKKHoch);
	            bin.Write(row.mNN);
				// Written unconditionally, whereas the reader only takes it for versions from
				// 7.5.2 on.
				bin.Write(row.OberhalbDB);
                bin.Write(row.HoeheRetRaum);
                bin.Write(row.HoeheFilterkoerper);
                bin.Write(row.Boeschungsneigung);
                bin.Write(row.Breite);
                bin.Write(row.Laenge);
                bin.Write(row.Porenvolumen);
                bin.Write(row.Schraegklaerer);
                bin.Write(row.FaktorOberflaechenErhoehung);
                bin.Write(row.TiefeRKB);
                bin.Write(row.HoeheDauerstau);
                bin.Write(row.NachRegenende);
                bin.Write(row.MaxAbflussKlaerueberlauf);
                bin.Write(row.TypMaxAbflussKlaerueberlauf);
			}
		}
		
	    #endregion

        #region xml

        /// <summary>
        /// Datei lesen und in das aktuelle Dataset übertragen
        /// </summary>
        public static void Read(ref InventoryManager manager, ref XmlTextReader tr)
        {
            // Reads one Regenwasserbehandlung element. Child elements may come in any order, and
            // any child that is missing keeps its RowInit default.
            KosimInventory.RegenwasserbehandlungRow row;

            if (!manager.Merge)
                row = manager.dsKosimInventory.Regenwasserbehandlung.NewRegenwasserbehandlungRow();
            else
                row = manager.dsMerge.Regenwasserbehandlung.NewRegenwasserbehandlungRow();

            RowInit(ref row);

            // The id comes from an attribute of the current node, so the reader must be positioned
            // on the opening Regenwasserbehandlung tag when this is called.
            row.id = XMLHelper.getAttributeInt32(tr, "id");

            while (tr.Read())
            {
                switch(tr.NodeType)
                {
                    case XmlNodeType.Element:
                        // Element names that are not listed below are ignored, and the field they
                        // would have set keeps its default.
                        if(tr.Name.CompareTo("Bezeichnung") == 0)
                        {
                            row.Bezeichnung = XMLHelper.getElementString(tr);
                        }
                        else if(tr.Name.CompareTo("Beschreibung") == 0)
                        {
                            row.Beschreibung = XMLHelper.getElementString(tr);
                        }
                        else if(tr.Name.CompareTo("IDZiel") == 0)
                        {
                            row.IDZiel = XMLHelper.getElementInt32(tr);
                        }
                        else if(tr.Name.CompareTo("IDBeckenueberlauf") == 0)
                        {
                            row.IDBeckenueberlauf = XMLHelper.getElementInt32(tr);
                        }
                        else if(tr.Name.CompareTo("IDKlaerueberlauf") == 0)
                        {
                            row.IDKlaerueberlauf = XMLHelper.getElementInt32(tr);
                        }
                        else if(tr.Name.CompareTo("TypUeberlauf") == 0)
                        {
                            row.TypUeberlauf = XMLHelper.getElementInt32(tr);
                        }
                        else if(tr.Name.CompareTo("UeberlaufEntkoppeln") == 0)
                        {
                            row.UeberlaufEntkoppeln = XMLHelper.getElementBoolean(tr);
                        }
                        else if(tr.Name.CompareTo("IDBauwerkSteuerung") == 0)
                        {
                            row.IDBauwerkSteuerung = XMLHelper.getElementInt32(tr);
                        }
                        else if(tr.Name.CompareTo("Volumen") == 0)
                        {
                            row.Volumen = XMLHelper.getElementDouble(tr);
                        }
                        else if(tr.Name.CompareTo("TypAblaufleistung") == 0)
                        {
                            row.TypAblaufleistung = XMLHelper.getElementInt32(tr);
                        }
                        else if(tr.Name.CompareTo("Ablaufleistung") == 0)
                        {
                            row.Ablaufleistung = XMLHelper.getElementDouble(tr);
                        }
                        else if(tr.Name.CompareTo("MaxEinstauhoehe") == 0)
                        {
                            row.MaxEinstauhoehe = XMLHelper.getElementDouble(tr);
                        }
                        else if(tr.Name.CompareTo("KfWert") == 0)
                        {
                            row.KfWert = XMLHelper.getElementDouble(tr);
                        }
                        else if(tr.Name.CompareTo("Anfangsvolumen") == 0)
                        {
                            row.Anfangsvolumen = XMLHelper.getElementDouble(tr);
                        }
                        else if(tr.Name.CompareTo("VolumenkennlinieBenutzerdefiniert") == 0)
                        {
                            // The XML name ends in "Benutzerdefiniert" while the column ends in
                            // "BenDef"; the XML Write uses the same long names, so the two sides
                            // agree.
                            row.VolumenkennlinieBenDef = XMLHelper.getElementBoolean(tr);
                        }
                        else if(tr.Name.CompareTo("BeckenueberlaufkennlinieBenutzerdefiniert") == 0)
                        {
                            row.BeckenueberlaufkennlinieBenDef = XMLHelper.getElementBoolean(tr);
                        }
                        else if(tr.Name.CompareTo("KlaerueberlaufkennlinieBenutzerdefiniert") == 0)
                        {
                            row.KlaerueberlaufkennlinieBenDef = XMLHelper.getElementBoolean(tr);
                        }
                        else if(tr.Name.CompareTo("VersickerungskennlinieBenutzerdefiniert") == 0)
                        {
                            row.VersickerungskennlinieBenDef = XMLHelper.getElementBoolean(tr);
                        }
                        else if(tr.Name.CompareTo("UeberlaufkennlinieBenutzerdefiniert") == 0)
                        {
                            row.UeberlaufkennlinieBenDef = XMLHelper.getElementBoolean(tr);
                        }
                        else if(tr.Name.CompareTo("DrosselkennlinieBenutzerdefiniert") == 0)
                        {
                            row.DrosselkennlinieBenDef = XMLHelper.getElementBoolean(tr);
                        }
                        else if(tr.Name.CompareTo("GanglinieAblauf") == 0)
                        {
                            row.GanglinieAblauf = XMLHelper.getElementBoolean(tr);
                        }
                        else if(tr.Name.CompareTo("GanglinieBeckenueberlauf") == 0)
                        {
                            row.GanglinieBeckenueberlauf = XMLHelper.getElementBoolean(tr);
                        }
                        else if(tr.Name.CompareTo("GanglinieKlaerueberlauf") == 0)
                        {
                            row.GanglinieKlaerueberlauf = XMLHelper.getElementBoolean(tr);
                        }
                        else if(tr.Name.CompareTo("GanglinieZulauf") == 0)
                        {
                            row.GanglinieZulauf = XMLHelper.getElementBoolean(tr);
                        }
                        else if(tr.Name.CompareTo("GanglinieWasserstand") == 0)
                        {
                            row.GanglinieWasserstand = XMLHelper.getElementBoolean(tr);
                        }
                        else if(tr.Name.CompareTo("BemessungshaeufigkeitSoll") == 0)
                        {
                            row.BemessungshaeufigkeitSoll = XMLHelper.getElementDouble(tr);
                        }
                        else if(tr.Name.CompareTo("BeckenOffen") == 0)
                        {
                            row.BeckenOffen = XMLHelper.getElementBoolean(tr);
                        }
                        else if(tr.Name.CompareTo("Hilf1") == 0)
                        {
                            row.Hilf1 = XMLHelper.getElementDouble(tr);
                        }
                        else if(tr.Name.CompareTo("Hilf2") == 0)
                        {
                            row.Hilf2 = XMLHelper.getElementDouble(tr);
                        }
                        else if(tr.Name.CompareTo("Hilf3") == 0)
                        {
                            row.Hilf3 = XMLHelper.getElementDouble(tr);
                        }
                        else if(tr.Name.CompareTo("Hilf4") == 0)
                        {
                            row.Hilf4 = XMLHelper.getElementInt32(tr);
                        }
                        else if(tr.Name.CompareTo("Hilf5") == 0)
                        {
                            row.Hilf5 = XMLHelper.getElementInt32(tr);
                        }
                        else if(tr.Name.CompareTo("Hilf6") == 0)
                        {
                            row.Hilf6 = XMLHelper.getElementInt32(tr);
                        }
                        else if(tr.Name.CompareTo("Hilf7") == 0)
                        {
                            row.Hilf7 = XMLHelper.getElementString(tr);
                        }
                        else if(tr.Name.CompareTo("GKKRechts") == 0)
                        {
                            row.GKKRechts = XMLHelper.getElementDouble(tr);
                        }
                        else if(tr.Name.CompareTo("GKKHoch") == 0)
                        {
                            row.GKKHoch = XMLHelper.getElementDouble(tr);
                        }
						else if(tr.Name.CompareTo("mNN") == 0)
						{
						    row.mNN = XMLHelper.getElementDouble(tr);
						}
						else if(tr.Name.CompareTo("OberhalbDB") == 0)
						{
							row.OberhalbDB = XMLHelper.getElementBoolean(tr);
						}
						else if(tr.Name.CompareTo("HoeheRetRaum") == 0)
						{
							row.HoeheRetRaum = XMLHelper.getElementDouble(tr);
						}
						else if(tr.Name.CompareTo("HoeheFilterkoerper") == 0)
						{
							row.HoeheFilterkoerper = XMLHelper.getElementDouble(tr);
						}
						else if(tr.Name.CompareTo("Boeschungsneigung") == 0)
						{
							row.Boeschungsneigung = XMLHelper.getElementDouble(tr);
						}
						else if(tr.Name.CompareTo("Breite") == 0)
						{
							row.Breite = XMLHelper.getElementDouble(tr);
						}
						else if(tr.Name.CompareTo("Laenge") == 0)
						{
							row.Laenge = XMLHelper.getElementDouble(tr);
						}
						else if(tr.Name.CompareTo("Porenvolumen") == 0)
						{
							row.Porenvolumen = XMLHelper.getElementDouble(tr);
						}
						else if(tr.Name.CompareTo("Schraegklaerer") == 0)
						{
							row.Schraegklaerer = XMLHelper.getElementBoolean(tr);
						}
						else if (tr.Name.CompareTo("FaktorOberflaechenErhoehung") == 0)
						{
							row.FaktorOberflaechenErhoehung = XMLHelper.getElementDouble(tr);
						}
						else if (tr.Name.CompareTo("TiefeRKB") == 0)
						{
							row.TiefeRKB = XMLHelper.getElementDouble(tr);
						}
						else if (tr.Name.CompareTo("HoeheDauerstau") == 0)
						{
							row.HoeheDauerstau = XMLHelper.getElementDouble(tr);
						}
						else if (tr.Name.CompareTo("NachRegenende") == 0)
						{
							row.NachRegenende = XMLHelper.getElementDouble(tr);
						}
						else if (tr.Name.CompareTo("MaxAbflussKlaerueberlauf") == 0)
						{
							row.MaxAbflussKlaerueberlauf = XMLHelper.getElementDouble(tr);
						}
						else if (tr.Name.CompareTo("TypMaxAbflussKlaerueberlauf") == 0)
						{
							row.TypMaxAbflussKlaerueberlauf = XMLHelper.getElementInt32(tr);
						}
						break;
					
					// End tags of other names fall through to break and the loop goes on; only the
					// closing Regenwasserbehandlung tag finishes the record.
					case XmlNodeType.EndElement:
						if(tr.Name.CompareTo("Regenwasserbehandlung") == 0)
						{
					        if (!manager.Merge)
								manager.dsKosimInventory.Regenwasserbehandlung.AddRegenwasserbehandlungRow(row);
							else
								manager.dsMerge.Regenwasserbehandlung.AddRegenwasserbehandlungRow(row);

							// Returns right after adding the row. If the stream ends before that
							// closing tag, the loop exits and the row is never added.
							return;
						}
						break;
				}
			}
		}
		
		/// <summary>
		/// Datei schreiben
		/// </summary>
		public static void Write(ref InventoryManager manager, ref XmlTextWriter tw)
		{
			// Writes one Regenwasserbehandlung element per row. The element names must stay
			// identical to the names the XML Read compares against.
			foreach (KosimInventory.RegenwasserbehandlungRow row in manager.dsKosimInventory.Regenwasserbehandlung)
			{
				tw.WriteStartElement("Regenwasserbehandlung");

		    	// The id goes out as an attribute, matching the XML Read, which takes it before
		    	// walking the child elements.
		    	tw.WriteAttributeString("id",row.id.ToString());

				tw.WriteElementString("Bezeichnung",row.Bezeichnung);
				tw.WriteElementString("Beschreibung",row.Beschreibung);
				tw.WriteElementString("IDZiel",row.IDZiel.ToString());
				tw.WriteElementString("IDBeckenueberlauf",row.IDBeckenueberlauf.ToString());
				tw.WriteElementString("IDKlaerueberlauf",row.IDKlaerueberlauf.ToString());
				tw.WriteElementString("TypUeberlauf",row.TypUeberlauf.ToString());
				tw.WriteElementString("UeberlaufEntkoppeln",row.UeberlaufEntkoppeln.ToString());
				tw.WriteElementString("IDBauwerkSteuerung",row.IDBauwerkSteuerung.ToString());
				// Doubles are formatted with manager.nf, while ints and booleans use plain
				// ToString, so booleans appear as "True" or "False".
				tw.WriteElementString("Volumen", row.Volumen.ToString(manager.nf));
				tw.WriteElementString("TypAblaufleistung",row.TypAblaufleistung.ToString());
				tw.WriteElementString("Ablaufleistung", row.Ablaufleistung.ToString(manager.nf));
				tw.WriteElementString("MaxEinstauhoehe", row.MaxEinstauhoehe.ToString(manager.nf));
				tw.WriteElementString("KfWert", row.KfWert.ToString(manager.nf));
				tw.WriteElementString("Anfangsvolumen", row.Anfangsvolumen.ToString(manager.nf));
				tw.WriteElementString("VolumenkennlinieBenutzerdefiniert",row.VolumenkennlinieBenDef.ToString());
				tw.WriteElementString("BeckenueberlaufkennlinieBenutzerdefiniert",row.BeckenueberlaufkennlinieBenDef.ToString());
				tw.WriteElementString("KlaerueberlaufkennlinieBenutzerdefiniert",row.KlaerueberlaufkennlinieBenDef.ToString());
				tw.WriteElementString("VersickerungskennlinieBenutzerdefiniert",row.VersickerungskennlinieBenDef.ToString());
				tw.WriteElementString("UeberlaufkennlinieBenutzerdefiniert",row.UeberlaufkennlinieBenDef.ToString());
				tw.WriteElementString("DrosselkennlinieBenutzerdefiniert",row.DrosselkennlinieBenDef.ToString());
				tw.WriteElementString("GanglinieAblauf",row.GanglinieAblauf.ToString());
				tw.WriteElementString("GanglinieBeckenueberlauf",row.GanglinieBeckenueberlauf.ToString());
				tw.WriteElementString("GanglinieKlaerueberlauf",row.GanglinieKlaerueberlauf.ToString());
				tw.WriteElementString("GanglinieZulauf",row.GanglinieZulauf.ToString());
				tw.WriteElementString("GanglinieWasserstand",row.GanglinieWasserstand.ToString());
				tw.WriteElementString("BemessungshaeufigkeitSoll", row.BemessungshaeufigkeitSoll.ToString(manager.nf));
				tw.WriteElementString("BeckenOffen",row.BeckenOffen.ToString());
				tw.WriteElementString("Hilf1", row.Hilf1.ToString(manager.nf));
				tw.WriteElementString("Hilf2", row.Hilf2.ToString(manager.nf));
				tw.WriteElementString("Hilf3", row.Hilf3.ToString(manager.nf));
				tw.WriteElementString("Hilf4",row.Hilf4.ToString());
				tw.WriteElementString("Hilf5",row.Hilf5.ToString());
				tw.WriteElementString("Hilf6",row.Hilf6.ToString());
				tw.WriteElementString("Hilf7",row.Hilf7.ToString());
                tw.WriteElementString("GKKRechts", row.GKKRechts.ToString(manager.nf));
                tw.WriteElementString("GKKHoch", row.GKKHoch.ToString(manager.nf));
                tw.WriteElementString("mNN", row.mNN.ToString(manager.nf));
				tw.WriteElementString("OberhalbDB", row.OberhalbDB.ToString());
				tw.WriteElementString("HoeheRetRaum", row.HoeheRetRaum.ToString(manager.nf));
				tw.WriteElementString("HoeheFilterkoerper", row.HoeheFilterkoerper.ToString(manager.nf));
				tw.WriteElementString("Boeschungsneigung", row.Boeschungsneigung.ToString(manager.nf));
				tw.WriteElementString("Breite", row.Breite.ToString(manager.nf));
				tw.WriteElementString("Laenge", row.Laenge.ToString(manager.nf));
				tw.WriteElementString("Porenvolumen", row.Porenvolumen.ToString(manager.nf));
				tw.WriteElementString("Schraegklaerer", row.Schraegklaerer.ToString(manager.nf));
				tw.WriteElementString("FaktorOberflaechenErhoehung", row.FaktorOberflaechenErhoehung.ToString(manager.nf));
				tw.WriteElementString("TiefeRKB", row.TiefeRKB.ToString(manager.nf));
				tw.WriteElementString("HoeheDauerstau", row.HoeheDauerstau.ToString(manager.nf));
				tw.WriteElementString("NachRegenende", row.NachRegenende.ToString(manager.nf));
				tw.WriteElementString("MaxAbflussKlaerueberlauf", row.MaxAbflussKlaerueberlauf.ToString(manager.nf));
				tw.WriteElementString("TypMaxAbflussKlaerueberlauf", row.TypMaxAbflussKlaerueberlauf.ToString(manager.nf));

				tw.WriteEndElement();
			}
		}
		#endregion
		
		#region misc

		/// <summary>
		/// Replaces the three non-zero link ids of each row with whatever
		/// manager.SetZielConvertDateaForGraphic returns for this row and that target.
		/// </summary>
		public static void ConvertDataForGraphic(ref InventoryManager manager)
		{
			foreach (KosimInventory.RegenwasserbehandlungRow row in manager.dsKosimInventory.Regenwasserbehandlung)
			{
				// A zero id means the row is not linked, so it is left as zero and not remapped.
				if (row.IDZiel != 0)
				{
					row.IDZiel = manager.SetZielConvertDateaForGraphic(ref manager, row.id, row.IDZiel);
				}

				if (row.IDBeckenueberlauf != 0)
				{
						row.IDBeckenueberlauf = manager.SetZielConvertDateaForGraphic(ref manager, row.id, row.IDBeckenueberlauf);
				}

				if (row.IDKlaerueberlauf != 0)
				{
					row.IDKlaerueberlauf = manager.SetZielConvertDateaForGraphic(ref manager, row.id, row.IDKlaerueberlauf);
				}

			}
		}

		/// <summary>
		/// Counts the rows whose coordinates are both exactly 0.0. A row with only one of the two
		/// coordinates at zero is not counted.
		/// </summary>
		public static int GetElementCountWithoutGKK(ref InventoryManager manager)
		{
			int count = 0;

			foreach (KosimInventory.RegenwasserbehandlungRow row in manager.dsKosimInventory.Regenwasserbehandlung)
			{
				if (row.GKKHoch == 0.0 && row.GKKRechts == 0.0)
					++count;
			}
			return count;

		}

		/// <summary>
		/// Liefert die id der ersten Elemente, deren Koordinaten noch nicht zugewiesen sind
		/// </summary>
		/// <returns></returns>
		public static ArrayList GetFirstElementsWithoutGKK(ref InventoryManager manager)
		{
			// Collects the ids of rows for which Transport.GetLinkedObjects returns an empty
			// array. The 10 is only the starting capacity of the list, not a limit.
			ArrayList list = new ArrayList(10);

			foreach (KosimInventory.RegenwasserbehandlungRow row in manager.dsKosimInventory.Regenwasserbehandlung)
			{
				if (Transport.GetLinkedObjects(ref manager, row.id).Length == 0)
					list.Add(row.id);
			}

			return list;
		}

		/// <summary>
		/// Stores elevation data for the element from loc and the direction before loc can change.
		/// If the row has a target, loc is then moved to the grid cell and the IDZiel of that
		/// target transport is returned.
		/// </summary>
		public static int TransformKoordinates(ref InventoryManager manager, int id, ref PointF loc, int ebeneY,int ebeneX,int objectsize, PositionKind richtung)
		{
			KosimSystemScreen.SetElevationData(ref manager, id, loc ,(int)richtung);

			KosimInventory.RegenwasserbehandlungRow RWBrow = Get(ref manager, id);
			if (RWBrow != null)
			{
				if (RWBrow.IDZiel != 0)
				{
					// For example, ebeneY 3, ebeneX 2 and objectsize 40 give Y = 120 and X = 80.
					loc.Y = ebeneY * objectsize;
					loc.X = ebeneX * objectsize;

					// IDZiel of the structure points at a transport, so returning that transport's
					// IDZiel hands back the next element downstream.
					KosimInventory.TransportRow transportRow = Transport.Get(ref manager, RWBrow.IDZiel);
					if (transportRow != null)
						return transportRow.IDZiel;
				}
			}

			// Returns 0 when the row does not exist, has no target, or its target transport cannot
			// be found; in the first two cases loc keeps its input value.
			return 0;
		}

		/// <summary>
		/// Seeds the minimum from the first row and returns -1 when the table is empty. The three
		/// methods that follow work the same way for the other coordinate and for maxima.
		/// </summary>
		public static double GetMinGKKRechts(ref InventoryManager manager)
		{
			if (manager.dsKosimInventory.Regenwasserbehandlung.Rows.Count > 0)
			{
				double min = ((KosimInventory.RegenwasserbehandlungRow)(manager.dsKosimInventory.Regenwasserbehandlung.Rows[0])).GKKRechts;

				foreach (KosimInventory.RegenwasserbehandlungRow row in manager.dsKosimInventory.Regenwasserbehandlung)
				{
					if (row.GKKRechts < min)
						min = row.GKKRechts;
				}

				return min;
			}
			else
				return -1;
		}
		public static double GetMinGKKHoch(ref InventoryManager manager)
		{
			if (manager.dsKosimInventory.Regenwasserbehandlung.Rows.Count > 0)
			{
				double min = ((KosimInventory.RegenwasserbehandlungRow)(manager.dsKosimInventory.Regenwasserbehandlung.Rows[0])).GKKHoch;

				foreach (KosimInventory.RegenwasserbehandlungRow row in manager.dsKosimInventory.Regenwasserbehandlung)
				{
					if (row.GKKHoch < min)
						min = row.GKKHoch;
				}

				return min;
			}
			else
				return -1;
		}
		public static double GetMaxGKKRechts(ref InventoryManager manager)
		{
			if (manager.dsKosimInventory.Regenwasserbehandlung.Rows.Count > 0)
			{
				double max = ((KosimInventory.RegenwasserbehandlungRow)(manager.dsKosimInventory.Regenwasserbehandlung.Rows[0])).GKKRechts;

				foreach (KosimInventory.RegenwasserbehandlungRow row in manager.dsKosimInventory.Regenwasserbehandlung)
				{
					if (row.GKKRechts > max)
						max = row.GKKRechts;
				}

				return max;
			}
			else
				return -1;
		}
		public static double GetMaxGKKHoch(ref InventoryManager manager)
		{
			if (manager.dsKosimInventory.Regenwasserbehandlung.Rows.Count > 0)
			{
				double max = ((KosimInventory.RegenwasserbehandlungRow)(manager.dsKosimInventory.Regenwasserbehandlung.Rows[0])).GKKHoch;

				foreach (KosimInventory.RegenwasserbehandlungRow row in manager.dsKosimInventory.Regenwasserbehandlung)
				{
					if (row.GKKHoch > max)
						max = row.GKKHoch;
				}

				return max;
			}
			else
				return -1;
		}

		/// <summary>
		/// Every row's GK coordinates are turned into screen coordinates by KosimSystemScreen,
		/// using the same scale factor and the same minimum offsets for all rows.
		/// </summary>
		public static void TransformGKKtoScreen(ref InventoryManager manager, double faktor,
			double minGKKRechts, double minGKKHoch)
		{
			foreach (KosimInventory.RegenwasserbehandlungRow row in manager.dsKosimInventory.Regenwasserbehandlung)
			{
				KosimSystemScreen.SetScreenKoordinates(ref manager, row.id, faktor, row.GKKRechts, row.GKKHoch, minGKKRechts, minGKKHoch);
			}
		}
		#endregion

		#region check

		/// <summary>
		/// Reads the caption first, then sets the static limit objects from "Element" nodes keyed
		/// by their typ attribute.
		/// </summary>
		public static void ReadCheck(ref XmlTextReader tr)
		{
			chObjectCaption = Check.ReadObjectCaption( ref tr);

			while(tr.Read())
			{
				switch(tr.NodeType)
				{
					case XmlNodeType.Element:
						if(tr.Name.CompareTo("Element") == 0)
						{
							string name = tr.GetAttribute("typ");

							// A typ that is not listed is skipped. chBezeichnung is never set
							// here, so it keeps the value it was constructed with.
							switch (name)
							{
								case "Volumen":
									chVolumen.GetAttribute(ref tr);
									break;
								case "Ablaufleistung":
									chAblaufleistung.GetAttribute(ref tr);
									break;
								case "KfWert":
									chKfWert.GetAttribute(ref tr);
									break;
								case "MaxEinstauhoehe":
									chMaxEinstauhoehe.GetAttribute(ref tr);
									break;
								case "Anfangsvolumen":
									chAnfangsvolumen.GetAttribute(ref tr);
									break;
								case "BemessungshaeufigkeitSoll":
									chBemessungshaeufigkeitSoll.GetAttribute(ref tr);
									break;
							}
						}
                        break;
					
					case XmlNodeType.EndElement:
                        // Returns at the first end tag, whatever its name, so an Element written
                        // with a separate closing tag stops reading at that point.
                        return;
				}
			}
		}

		/// <summary>
		/// Runs every row check against the given dataset and adds up the error counts that each
		/// check returns; the total is therefore a count of messages, not of faulty rows.
		/// </summary>
		public static int CheckAllElements(ref KosimInventory invent)
		{
			int numErrors = 0;

			foreach (KosimInventory.RegenwasserbehandlungRow row in invent.Regenwasserbehandlung)
			{
				// The name serves as both label and value, so a row with a blank name is reported
				// under that blank label.
				numErrors += CheckNameVorhanden(row.Bezeichnung, row.Bezeichnung, ProtokollKind.DataSet);
				// Uses IsUnique2 because the row being checked is in the table itself and matches
				// its own name once.
				numErrors += CheckBezeichnung2(row.Bezeichnung.ToString(), row.Bezeichnung, ProtokollKind.DataSet);
				numErrors += CheckBeschreibung(row.Bezeichnung.ToString(), row.Beschreibung, ProtokollKind.DataSet);
			    
                // Length and width are checked for every type; the other geometry checks depend on
                // whether the type is an RKB.
                numErrors += CheckLaenge(row, ProtokollKind.DataSet);
			    numErrors += CheckBreite(row, ProtokollKind.DataSet);
                // Non-RKB types are checked for filter body, pore volume and retention height. RKB
                // types are checked instead for depth, permanent-storage height and their ratio,
                // plus the surface factor when Schraegklaerer is set.
                if (!IsRKB(row.TypUeberlauf))
			    {
			        numErrors += CheckFilterkoerper(row, ProtokollKind.DataSet);
			        numErrors += CheckPorenvolumen(row, ProtokollKind.DataSet);
                    numErrors += CheckHoeheRetRaum(row, ProtokollKind.DataSet);
			    }
                else
                {
                    if (row.Schraegklaerer)
                        numErrors += CheckFaktorOberflaechenerhoehung(row.Bezeichnung, row.FaktorOberflaechenErhoehung, ProtokollKind.DataSet);
                    numErrors += CheckTiefeRKB(row.Bezeichnung, row.TiefeRKB, ProtokollKind.DataSet);
                    numErrors += CheckHoeheDauerstau(row, ProtokollKind.DataSet);
                    numErrors += CheckTiefeRkbZuDauerstazu(row, ProtokollKind.DataSet);
                }

			    numErrors += CheckEelAnRWB(row, ProtokollKind.DataSet);
			    numErrors += CheckRwbHatTW(row, invent, ProtokollKind.DataSet);
                numErrors += CheckGeometrie(row, ProtokollKind.DataSet);

				// The throttle output is validated only when no user-defined throttle curve
				// exists.
				if (row.DrosselkennlinieBenDef == false)
					numErrors += CheckAblaufleistung(row.Bezeichnung.ToString(), row.Ablaufleistung, ProtokollKind.DataSet);
			    numErrors += CheckAnfangsvolumen(row.Bezeichnung.ToString(), row.Anfangsvolumen, ProtokollKind.DataSet);
				numErrors += CheckBemessungshaeufigkeitSoll(row.Bezeichnung.ToString(), row.BemessungshaeufigkeitSoll, ProtokollKind.DataSet);

			    // A controlled outflow needs a controlling structure and a control curve; every
			    // other kind is checked for a throttle curve instead.
			    if (row.TypAblaufleistung == (int)TypAblaufleistungRegenwasserbehandlungKind.gesteuertDurch)
			    {
			        numErrors += CheckIDGesteuertDurch(row.Bezeichnung.ToString(), row.id, ProtokollKind.DataSet);
			        numErrors += CheckKennlinieGesteuertdurch(row.Bezeichnung.ToString(), row.id, ProtokollKind.DataSet);
			    }
			    else
			        numErrors += CheckKennlinieDrossel(row.Bezeichnung.ToString(), row.id, ProtokollKind.DataSet, row.DrosselkennlinieBenDef);

			    numErrors += CheckKennlinieVolumen(row.Bezeichnung.ToString(), row.id, ProtokollKind.DataSet, row.VolumenkennlinieBenDef);
			    // Only the Becken and Klaer types get an overflow curve check; any other
			    // TypUeberlauf skips it.
			    if (row.TypUeberlauf == (int)TypUeberlaufRegenwasserbehandlungKind.Becken)
			        numErrors += CheckKennlinieBUE(row.Bezeichnung.ToString(), row.id, ProtokollKind.DataSet, row.BeckenueberlaufkennlinieBenDef);
			    else if (row.TypUeberlauf == (int)TypUeberlaufRegenwasserbehandlungKind.Klaer)
			        numErrors += CheckKennlinieKUE(row.Bezeichnung.ToString(), row.id, ProtokollKind.DataSet, row.KlaerueberlaufkennlinieBenDef);
			}
			return numErrors;
		}

        /// <summary>
        /// The limits are built anew on each call instead of being taken from the statics that
        /// ReadCheck fills, so the configuration cannot change them.
        /// </summary>
        public static int CheckFaktorOberflaechenerhoehung(string bezeichnung, double faktorOberflaechenerhoehung, ProtokollKind pK)
	    {
	        CheckDouble chFOE = new CheckDouble() { ru = 1, ro = 0, gu = 0, go = 10, bro = false, bru = true, bgo = true, bgu = false, caption = KosimObjektX.FaktorOberflaechenErhoehung };
	        return Check.Compare(chObjectCaption, bezeichnung, "", faktorOberflaechenerhoehung, chFOE, pK);
	    }

        /// <summary>
        /// Uses a local limit object just like the surface-factor check and compares the value
        /// passed in against it.
        /// </summary>
        public static int CheckTiefeRKB(string bezeichnung, double faktorOberflaechenerhoehung, ProtokollKind pK)
	    {
	        CheckDouble chTP = new CheckDouble { ru = 1, ro = 0, gu = 0, go = 10, bro = false, bru = true, bgo = true, bgu = false, caption = KosimObjektX.Tiefe};
	        return Check.Compare(chObjectCaption, bezeichnung, "", faktorOberflaechenerhoehung, chTP, pK);
	    }

        /// <summary>
        /// Returns 0 for every type except RkbMitDauerstau, so the permanent-storage height is
        /// ignored for those types.
        /// </summary>
        public static int CheckHoeheDauerstau(KosimInventory.RegenwasserbehandlungRow row, ProtokollKind pK)
	    {
	        // Nur wenn RKB, sonst wird der Wert ignoriert
	        if (row.TypUeberlauf == (int)TypUeberlaufRegenwasserbehandlungKind.RkbMitDauerstau)
	        {
                CheckDouble chMDD = new CheckDouble { ru = 0.01, ro = 0, gu = 0, go = 0, bro = false, bru = true, bgo = false, bgu = false, caption = KosimObjektX.HoeheDauerstau };
	            return Check.Compare(chObjectCaption, row.Bezeichnung, KosimObjektX.HoeheDauerstau, row.HoeheDauerstau, chMDD, pK);
	        }
	        return 0;
	    }

		/// <summary>
		/// Walks two levels upstream in the AbflussSystem graph, from this structure to a TRANSPORT
		/// to a GEBIET. The first area with Einwohnerwerte above 0 produces one error and ends the
		/// check, so it reports at most one message.
		/// </summary>
		public static int CheckRwbHatTW(KosimInventory.RegenwasserbehandlungRow row, KosimInventory invent, ProtokollKind pK)
		{
            // Returns 0 when the structure is not in AbflussSystem, so the check only has an
            // effect after that graph has been built.
            AbflussElement e = AbflussSystem.FindElement(row.id);
            if (e == null)
                return 0;
            
            foreach (int idVorg in e.IDsVorgaenger)
            {
                AbflussElement vorgaenger = AbflussSystem.FindElement(idVorg);

                if (vorgaenger != null)
                {
                    // Trennkanal
                    if (vorgaenger.Typ == Objekttyp.TRANSPORT)
                    {
                        // Only areas that are reached through a transport are inspected; an area
                        // linked directly to the structure is not checked here.
                        foreach (int idVorVorg in vorgaenger.IDsVorgaenger)
                        {
                            AbflussElement vorvorgaenger = AbflussSystem.FindElement(idVorVorg);

                            if (vorvorgaenger != null)
                            {
                                //Gebiet
                                if (vorvorgaenger.Typ == Objekttyp.GEBIET)
                                    if (Gebiet.Get(invent, vorvorgaenger.ID).Einwohnerwerte > 0)
                                        return Check.CreateMeldung(KosimObjektX.Regenwasserbehandlung, row.Bezeichnung, KosimObjektX.Breite, Properties.Resources.RwbMitGebietMitEinwohnern, Meldungstyp.Fehler, pK);
                            }
                        }
                    }
                }
            }

            return 0;
        }

        /// <summary>
        /// Uses the same two-level walk as CheckRwbHatTW, but reports an error as soon as any
        /// element reached through a transport is an EINZELEINLEITER; at most one message is
        /// produced.
        /// </summary>
        public static int CheckEelAnRWB(KosimInventory.RegenwasserbehandlungRow row, ProtokollKind pK)
        {
            AbflussElement e = AbflussSystem.FindElement(row.id);
            if (e == null)
                return 0;

            foreach (int idVorg in e.IDsVorgaenger)
            {
                AbflussElement vorgaenger = AbflussSystem.FindElement(idVorg);

                if (vorgaenger != null)
                {
                    // Trennkanal
                    if (vorgaenger.Typ == Objekttyp.TRANSPORT)
                    {
                        foreach (int idVorVorg in vorgaenger.IDsVorgaenger)
                        {
                            AbflussElement vorvorgaenger = AbflussSystem.FindElement(idVorVorg);

                            if (vorvorgaenger != null)
                            {
                                if (vorvorgaenger.Typ == Objekttyp.EINZELEINLEITER)
                                    return Check.CreateMeldung(KosimObjektX.Regenwasserbehandlung, row.Bezeichnung, KosimObjektX.Breite, Properties.Resources.EelAnRwbAngeschlossen, Meldungstyp.Fehler, pK);
                            }
                        }
                    }
                }
            }
            return 0;
        }

		/// <summary>
		/// Trim makes a name that consists only of whitespace count as missing.
		/// </summary>
		public static int CheckNameVorhanden(string bezeichnung, string elementbezeichnung, ProtokollKind pK)
		{
			if(elementbezeichnung.Trim() == String.Empty)
				return Check.CreateMeldung(KosimObjektX.Regenwasserbehandlung, bezeichnung,
					KosimObjektX.Bezeichnung, Properties.KosimCheck.ObjektNameFehlt, Meldungstyp.Fehler, pK);
			return 0;
		}

		/// <summary>
		/// The limit object is built on each call with 127 and passed on to
		/// Check.CheckBeschreibung.
		/// </summary>
		public static int CheckBeschreibung(string bezeichnung, string elementbezeichnung, ProtokollKind pK)
		{
			CheckBeschreibung chB = new CheckBeschreibung(127);
			return Check.CheckBeschreibung(chObjectCaption, bezeichnung, KosimObjektX.Beschreibung,
			                               elementbezeichnung, chB, pK);
		}

        /// <summary>
        /// Shrinks the top dimensions by twice the total height times the slope. For example,
        /// Breite 10, Laenge 20, HoeheFK 0.3, HoeheRR 0.7 and slope 3 give DoppelX = 6, sohlBr = 4
        /// and sohlLa = 14.
        /// </summary>
        public static void CalcGeometrie(double HoeheFK, double HoeheRR, double boeneig, double laenge, double Breite, ref double sohlBr, ref double sohlLa)
        {
            double DoppelX = 2 * (HoeheFK + HoeheRR) * boeneig;
            sohlBr = Breite - DoppelX;
            sohlLa = laenge - DoppelX;
        }

        public static bool IsRKB(int typUeberlauf)
        {
            // The int is cast to the enum without checking, so any value is accepted; only the two
            // RKB values return true.
            return IsRKB(((TypUeberlaufRegenwasserbehandlungKind)typUeberlauf));
        }

        public static bool IsRKB(TypUeberlaufRegenwasserbehandlungKind typUeberlauf)
        {
            return typUeberlauf == TypUeberlaufRegenwasserbehandlungKind.RkbMitDauerstau ||
                   typUeberlauf == TypUeberlaufRegenwasserbehandlungKind.RkbOhneDauerstau;
        }

        /// <summary>
        /// For RKB types the filter body height counts as 0 and TiefeRKB takes the place of the
        /// retention height; otherwise both stored heights are used.
        /// </summary>
        public static int CheckGeometrie(KosimInventory.RegenwasserbehandlungRow row, ProtokollKind pK)
        {
            double sohlBreite = 0;
            double sohlLaenge = 0;
            double RRHoehe = IsRKB(row.TypUeberlauf) ? row.TiefeRKB : row.HoeheRetRaum;

            CalcGeometrie(IsRKB(row.TypUeberlauf) ? 0.0 : row.HoeheFilterkoerper, RRHoehe, row.Boeschungsneigung, row.Laenge, row.Breite, ref sohlBreite, ref sohlLaenge);

            int numErrors = 0;
            // Each negative bottom dimension adds one to the count, so the result is 0, 1 or 2.
            if (sohlLaenge < 0)
            {
	            Check.CreateMeldung(KosimObjektX.Regenwasserbehandlung, row.Bezeichnung, KosimObjektX.Breite, Properties.Resources.WertNichtMoeglichGeometrie, Meldungstyp.Fehler, pK);
                numErrors++;
            }

            if (sohlBreite < 0)
            {
	            Check.CreateMeldung(KosimObjektX.Regenwasserbehandlung, row.Bezeichnung, KosimObjektX.Laenge, Properties.Resources.WertNichtMoeglichGeometrie, Meldungstyp.Fehler, pK);
                numErrors++;
            }
            return numErrors;
        }

        /// <summary>
        /// Builds its limits locally. It is used both by CheckAllElements and during editing
        /// through Column_Changing.
        /// </summary>
        public static int CheckAblaufleistung(string bezeichnung, double ablaufleistung, ProtokollKind pK)
        {
            CheckDouble chAL = new CheckDouble()
            {
                ru = 0.001,
                ro = 1,
                gu = 5,
                go = 0,
                bro = false,
                bru = false,
                bgo = false,
                bgu = true,
                caption = KosimObjektX.Drosselleistung
            };
            return Check.Compare(chObjectCaption, bezeichnung, KosimObjektX.Ablaufleistung, ablaufleistung, chAL, pK);
        }

        /// <summary>
        /// Delegates to BauwerkSteuerung with this object type and a fixed false flag.
        /// </summary>
        private static int CheckIDGesteuertDurch(string bezeichnung, int id, ProtokollKind protokollKind)
        {
            return BauwerkSteuerung.CheckIDGesteuertDurch(chObjectCaption, bezeichnung, id, Objekttyp.REGENWASSERBEHANDLUNG, protokollKind, false);
        }

        /// <summary>
        /// All five curve checks hand the count check for their curve kind to
        /// Kennlinie.CheckElementAnzahl; apart from this one they also pass the row's user-defined
        /// flag.
        /// </summary>
        private static int CheckKennlinieGesteuertdurch(string bezeichnung, int id, ProtokollKind protokollKind)
        {
            return Kennlinie.CheckElementAnzahl(chObjectCaption, bezeichnung, KosimObjektX.SteuerkennlinieDrossel1, id, Objekttyp.REGENWASSERBEHANDLUNG,
				KennlinienartKind.SteuerungDrossel, protokollKind);
        }

        private static int CheckKennlinieDrossel(string bezeichnung, int id, ProtokollKind protokollKind, bool bendef)
        {
            return Kennlinie.CheckElementAnzahl(chObjectCaption, bezeichnung, KosimObjektX.Drosselkennlinie, id, Objekttyp.REGENWASSERBEHANDLUNG,
				KennlinienartKind.Drossel, protokollKind, bendef);
        }

        private static int CheckKennlinieVolumen(string bezeichnung, int id, ProtokollKind protokollKind, bool bendef)
        {
            return Kennlinie.CheckElementAnzahl(chObjectCaption, bezeichnung, KosimObjektX.Volumenkennlinie, id, Objekttyp.REGENWASSERBEHANDLUNG,
				KennlinienartKind.Volumen, protokollKind, bendef);
        }

        private static int CheckKennlinieBUE(string bezeichnung, int id, ProtokollKind protokollKind, bool bendef)
        {
            return Kennlinie.CheckElementAnzahl(chObjectCaption, bezeichnung, KosimObjektX.Beckenueberlaufkennlinie, id, Objekttyp.REGENWASSERBEHANDLUNG,
				KennlinienartKind.Beckenueberlauf, protokollKind, bendef);
        }

        private static int CheckKennlinieKUE(string bezeichnung, int id, ProtokollKind protokollKind, bool bendef)
        {
            return Kennlinie.CheckElementAnzahl(chObjectCaption, bezeichnung, KosimObjektX.Klaerueberlaufkennlinie, id, Objekttyp.REGENWASSERBEHANDLUNG,
				KennlinienartKind.Klaerueberlauf, protokollKind, bendef);
        }

        /// <summary>
        /// Runs the uniqueness test twice: once for manager.CheckEindeutigkeit and once for the
        /// comparison. Because it uses IsUnique, a name that is already stored counts as not
        /// unique.
        /// </summary>
        public static int CheckBezeichnung(string bezeichnung, string elementbezeichnung, ProtokollKind pK)
		{
		    var manager = InventoryManager.Manager;
		    manager.CheckEindeutigkeit(IsUnique(ref manager, elementbezeichnung), manager.dsKosimInventory.Regenwasserbehandlung, elementbezeichnung);
            
            return Check.CompareBezeichnung(chObjectCaption, bezeichnung, KosimObjektX.Bezeichnung, elementbezeichnung,
				                  IsUnique(ref manager, elementbezeichnung), chBezeichnung, pK);
		}

		/// <summary>
		/// Takes its label from the check resource manager and uses IsUnique2, so exactly one row
		/// with the name still passes.
		/// </summary>
		public static int CheckBezeichnung2(string bezeichnung, string elementbezeichnung, ProtokollKind pK)
		{
			InventoryManager manager = InventoryManager.Manager;
			return Check.CompareBezeichnung(chObjectCaption, bezeichnung, InventoryManager.chrm.GetString("Bezeichnung"), elementbezeichnung,
																			IsUnique2(ref manager, elementbezeichnung), chBezeichnung, pK);
		}

	    /// <summary>
	    /// Fires only for RkbMitDauerstau rows checked into the dataset protocol. For example,
	    /// TiefeRKB 1.5 and HoeheDauerstau 2.0 give one error.
	    /// </summary>
	    public static int CheckTiefeRkbZuDauerstazu(KosimInventory.RegenwasserbehandlungRow row, ProtokollKind pK)
	    {
	        int numErrors = 0;
	        if (IsRKB(row.TypUeberlauf) &&
				row.TypUeberlauf == (int)TypUeberlaufRegenwasserbehandlungKind.RkbMitDauerstau &&
	            row.TiefeRKB < row.HoeheDauerstau && pK == ProtokollKind.DataSet)
	        {
	            // The message goes straight to Protokoll, not through Check.CreateMeldung, and it
	            // carries no row name.
	            Protokoll.SetRow(Meldungstyp.Fehler, KosimObjektX.Simulationsgrunddaten, KosimObjektX.Regenwasserbehandlung,
	                                     KosimObjektX.HoeheDauerstau, Properties.KosimCheck.HoheDauerstauGroesserTiefeRKB);
	            numErrors++;
	        }
	        return numErrors;
	    }

        /// <summary>
        /// This check and the geometry checks that follow build their limits locally and label the
        /// messages with the fixed object caption rather than chObjectCaption.
        /// </summary>
        public static int CheckLaenge(KosimInventory.RegenwasserbehandlungRow row, ProtokollKind pK)
		{
			CheckDouble chLaenge = new CheckDouble()
			{
				ru = 0.001,
				ro = 1,
				gu = 0,
				go = 0,
				bro = false,
				bru = true,
				bgo = false,
				bgu = false,
				caption = KosimObjektX.Laenge
			};
			return Check.Compare(KosimObjektX.Regenwasserbehandlung, row.Bezeichnung, "", row.Laenge, chLaenge, pK);
		}

		public static int CheckBreite(KosimInventory.RegenwasserbehandlungRow row, ProtokollKind pK)
		{
			CheckDouble chBreite = new CheckDouble()
			{
				ru = 0.001,
				ro = 1,
				gu = 0,
				go = 0,
				bro = false,
				bru = true,
				bgo = false,
				bgu = false,
				caption = KosimObjektX.Breite
			};
			return Check.Compare(KosimObjektX.Regenwasserbehandlung, row.Bezeichnung, "", row.Breite, chBreite, pK);
		}

        public static int CheckFilterkoerper(KosimInventory.RegenwasserbehandlungRow row, ProtokollKind pK)
		{
            string captionHFK = KosimObjektX.HoeheFilterkoerper;
            CheckDouble chFilterkoerper = new CheckDouble()
			{
				ru = 0.001,
				ro = 1,
				gu = 0,
				go = 0,
				bro = false,
				bru = true,
				bgo = false,
				bgu = false,
                caption = captionHFK
			};
            return Check.Compare(KosimObjektX.Regenwasserbehandlung, row.Bezeichnung, "", row.HoeheFilterkoerper, chFilterkoerper, pK);
		}

        /// <summary>
        /// This is the only local limit set here in which all four flags are true.
        /// </summary>
        public static int CheckPorenvolumen(KosimInventory.RegenwasserbehandlungRow row, ProtokollKind pK)
		{
            string captionPV = KosimObjektX.Porenvolumen;
            CheckDouble chPV = new CheckDouble
			{
				ru = 0.0,
				ro = 1,
				gu = 0.05,
				go = 0.5,
				bro = true,
				bru = true,
				bgo = true,
				bgu = true,
                caption = captionPV
			};
            return Check.Compare(KosimObjektX.Regenwasserbehandlung, row.Bezeichnung, "", row.Porenvolumen, chPV, pK);
		}

        public static int CheckHoeheRetRaum(KosimInventory.RegenwasserbehandlungRow row, ProtokollKind pK)
		{
            string captionHRR = KosimObjektX.HoeheRetRaum;
            CheckDouble chHoeheRetRaum = new CheckDouble()
			{
				ru = 0.001,
				ro = 1,
				gu = 0,
				go = 0,
				bro = false,
				bru = true,
				bgo = false,
				bgu = false,
                caption = captionHRR
			};
            return Check.Compare(KosimObjektX.Regenwasserbehandlung, row.Bezeichnung, "", row.HoeheRetRaum, chHoeheRetRaum, pK);
		}

		/// <summary>
		/// Unlike the geometry checks, this one and the two that follow use the static limits
		/// loaded by ReadCheck.
		/// </summary>
		public static int CheckKfWert(string bezeichnung, double kfWert, ProtokollKind pK)
		{
			return Check.Compare(chObjectCaption, bezeichnung, KosimObjektX.KfWert, kfWert, chKfWert, pK);
		}

		public static int CheckAnfangsvolumen(string bezeichnung, double anfangsvolumen, ProtokollKind pK)
		{
			return Check.Compare(chObjectCaption, bezeichnung, KosimObjektX.Anfangsvolumen, anfangsvolumen, chAnfangsvolumen, pK);
		}
		
		public static int CheckBemessungshaeufigkeitSoll(string bezeichnung, double bemessungshaeufigkeitSoll, ProtokollKind pK)
		{
			return Check.Compare(chObjectCaption,bezeichnung, KosimObjektX.BemessungshaeufigkeitSoll,
                                    bemessungshaeufigkeitSoll, chBemessungshaeufigkeitSoll, pK);
		}
		
		#region check during edit

		/// <summary>
		/// Adds the handler to the table's ColumnChanging event; calling this twice subscribes it
		/// twice.
		/// </summary>
		internal static void DataTableColumnChanging( ref InventoryManager manager)
		{
			manager.dsKosimInventory.Regenwasserbehandlung.ColumnChanging += new System.Data.DataColumnChangeEventHandler(Column_Changing);
		}

		private static void Column_Changing(object sender, DataColumnChangeEventArgs e)
		{
			// checkInfo is reset before every column change, even for columns that are not
			// checked.
			Check.checkInfo.Init();
			switch(e.Column.ColumnName)
			{
				case "Bezeichnung":
					break;
				case "Ablaufleistung":
					// ProposedValue is the value that has not been committed yet, so the check
					// runs before the cell changes.
					CheckAblaufleistung(e.Row["Bezeichnung"].ToString(),(double)e.ProposedValue, ProtokollKind.CheckInfo);
					break;
				case "KfWert":
					break;
				case "Anfangsvolumen":
					CheckAnfangsvolumen(e.Row["Bezeichnung"].ToString(),(double)e.ProposedValue, ProtokollKind.CheckInfo);
					break;
				case "BemessungshaeufigkeitSoll":
					CheckBemessungshaeufigkeitSoll(e.Row["Bezeichnung"].ToString(),(double)e.ProposedValue, ProtokollKind.CheckInfo);
					break;
			}
		}

		#endregion

			#region MERGE
		
		/// <summary>
		/// Rewrites the four link ids of the row with this id through manager.CheckAndSetBinding;
		/// zero links are passed through as well.
		/// </summary>
		internal static void RefreshBindingForMerge(ref InventoryManager myInventoryManager, int idObject)			
		{
			DataRow[] rows = myInventoryManager.dsKosimInventory.Regenwasserbehandlung.Select("id = '" + idObject.ToString() + "'");

			foreach (KosimInventory.RegenwasserbehandlungRow row in rows)
			{
				row.IDBauwerkSteuerung = myInventoryManager.CheckAndSetBinding(row.IDBauwerkSteuerung);
				row.IDBeckenueberlauf = myInventoryManager.CheckAndSetBinding(row.IDBeckenueberlauf);
				row.IDKlaerueberlauf = myInventoryManager.CheckAndSetBinding(row.IDKlaerueberlauf);
				row.IDZiel = myInventoryManager.CheckAndSetBinding(row.IDZiel);
			}
		}

		#region CheckAndSet_Merge

		/// <summary>
		/// Walks the rows waiting in dsMerge. Any row whose id already exists in KosimSystem gets a
		/// free id, all references move over to it, and its name is adjusted.
		/// </summary>
		internal static void CheckAndSet_Merge(ref InventoryManager manager)
		{
			foreach (KosimInventory.RegenwasserbehandlungRow row in manager.dsMerge.Regenwasserbehandlung)
			{
                int showColumnId = GetID(ref manager, row.Bezeichnung);

                if (KosimSystem.Exists(ref manager, row.id))
                {
                    showColumnId = KosimSystem.GetFreeID_Merge(ref manager);
                    // References are updated before row.id changes, because the other tables are
                    // searched for the old id.
                    UpdateRefereces_Merge(ref manager, row.id, showColumnId);

                    row.id = showColumnId;
                    // CheckAndSetBezeichnung_Merge decides the final name for this object type;
                    // the row keeps its name only when its id did not clash.
                    row.Bezeichnung = manager.CheckAndSetBezeichnung_Merge(row.Bezeichnung, Objekttyp.REGENWASSERBEHANDLUNG, true);
                }
			}
		}
		#endregion

		/// <summary>
		/// Propagates the id change to transports, curves, pumps, controls, system and screen
		/// entries and Stoffparameter; links held by other rows of this table are not changed here.
		/// </summary>
		private static void UpdateRefereces_Merge(ref InventoryManager manager, int idOld, int idNew)
		{
			Transport.UpdateID_Merge(ref manager, idOld, idNew);
			Kennlinie.UpdateID_Merge(ref manager, idOld, idNew);
			Pumpe.UpdateID_Merge(ref manager, idOld, idNew);
			BauwerkSteuerung.UpdateID_Merge(ref manager, idOld, idNew);

			KosimSystem.UpdateID_Merge(ref manager, idOld, idNew);
			KosimSystemScreen.UpdateID_Merge(ref manager, idOld, idNew);
            StoffparameterSBW.UpdateID_Merge(ref manager, idOld, idNew);
		}

		#region UpdateID_Merge


		/// <summary>
		/// Called from other classes during merge renumbering. It redirects every link in the merge
		/// rows that points to idOld.
		/// </summary>
		internal static void UpdateID_Merge(ref InventoryManager myInventoryManager, int idOld, int idNew)
		{
			foreach (KosimInventory.RegenwasserbehandlungRow row in myInventoryManager.dsMerge.Regenwasserbehandlung)
			{
				if (row.IDBauwerkSteuerung == idOld)
					row.IDBauwerkSteuerung = idNew;

				if (row.IDBeckenueberlauf == idOld)
					row.IDBeckenueberlauf = idNew;

				if (row.IDKlaerueberlauf == idOld)
					row.IDKlaerueberlauf = idNew;

				if (row.IDZiel == idOld)
					row.IDZiel = idNew;
			}
		}

		#endregion

		#region ReadMergeInInventory
		/// <summary>
		/// Copies each merge row unchanged, id included, into the main table and then brings over
		/// its system and screen entries. Ids do not collide only if CheckAndSet_Merge has already
		/// run.
		/// </summary>
		internal static void ReadMergeInInventory(ref InventoryManager manager)
		{
			foreach (KosimInventory.RegenwasserbehandlungRow row in manager.dsMerge.Regenwasserbehandlung)
			{
				//neue Zeile erzeugen
				KosimInventory.RegenwasserbehandlungRow newRow = manager.dsKosimInventory.Regenwasserbehandlung.NewRegenwasserbehandlungRow();
				// ItemArray copies all columns in one step, so no field is set by name here.
				newRow.ItemArray = row.ItemArray;
				manager.dsKosimInventory.Regenwasserbehandlung.AddRegenwasserbehandlungRow(newRow);

				KosimSystem.ReadMergeInInventory(ref manager, newRow.id);
				KosimSystemScreen.ReadMergeInInventory(ref manager, newRow.id);
			}
		}
		#endregion

		//Merge


		#endregion


		#region Drosselkennlinie

        internal static bool ExistBendefKL(ref InventoryManager Manager)
        {
            // Returns true as soon as any row has any of the six user-defined curve flags set; an
            // empty table returns false.
            foreach (KosimInventory.RegenwasserbehandlungRow row in Manager.dsKosimInventory.Regenwasserbehandlung)
            {
                if (row.BeckenueberlaufkennlinieBenDef)
                    return true;
                if (row.DrosselkennlinieBenDef)
                    return true;
                if (row.KlaerueberlaufkennlinieBenDef)
                    return true;
                if (row.UeberlaufkennlinieBenDef)
                    return true;
                if (row.VersickerungskennlinieBenDef)
                    return true;
                if (row.VolumenkennlinieBenDef)
                    return true;
            }

            return false;
        }

        #endregion
		#endregion
		#endregion
		#endregion
	}
}
