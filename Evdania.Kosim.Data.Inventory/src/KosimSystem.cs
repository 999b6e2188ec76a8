/*
 * Maintains the KosimSystem table of the inventory dataset, which registers each object id with a
 * type code (typk), a status and an export flag, and sends per-object work to the class that
 * handles each type. New entries get their id from GetFreeId or from the caller. The create
 * methods and the readers pair each row they add to the live table with an AbflussSystem.Create
 * call, while Delete removes the AbflussSystem entry, the type's own data, the registry row and
 * its KosimSystemScreen row. Systembereinigung checks the registry against the type tables, and
 * the CSV, binary and XML readers and writers serialize the four columns. When manager.Merge is
 * set, the readers fill dsMerge instead, and the merge region later renumbers those rows and
 * copies them into the live table. The remaining methods handle screen placement in
 * KosimSystemScreen and the export and import of Klaeranlage parameters as .gdt files through the
 * Gesim Vars structure.
 */
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using Evdania.IO;
using System.Xml;

namespace Evdania.Kosim.Data.Inventory
{
    /// <summary>
    /// Alle KOSIM-Objekte werden in der Tabelle KosimSystem definiert
    /// Diese Klasse stellt entsprechende statische Methoden, mit der
    /// die Tabelle KosimSystem bearbeitet werden kann.
    /// </summary>
    public class KosimSystem : KosimObjekt
    {
		/// <summary>
		/// Every other member is static and works on the InventoryManager passed in, so an instance
		/// carries no state of its own.
		/// </summary>
		public KosimSystem()
			: base()
		{
		}

        /// <summary>
        /// Initialisieren eines neuen KosimSystem-Eintrags
        /// </summary>
        private static void RowInit(ref KosimInventory.KosimSystemRow row)
        {
            // Defaults for a fresh row: id 0 is only a placeholder that each caller here
            // overwrites, except WriteHeader, which uses the row only to read its column types.
            row.id = 0;
            row.typk = 0;
            row.Status = 0;
            row.Exportmarkierung = false;
        }
        public static Objekttyp getTyp(ref InventoryManager manager, int id)
        {
            // k stays 0 when there is no registry row, so a missing row and a row stored with type
            // code 0 take the same fallback below.
            Objekttyp k = 0;
            // SingleOrDefault yields null when no row has this id and throws
            // InvalidOperationException when more than one does, so duplicate ids raise an error
            // here.
            KosimInventory.KosimSystemRow rowKosimSystem = (from c in manager.dsKosimInventory.KosimSystem
                                                            where c.id == id
                                                            select c).SingleOrDefault();
            if (rowKosimSystem != null)
            {
              k = (Objekttyp)rowKosimSystem.typk;
            }

            // Fallback for an unregistered or untyped id: if a TW-Abflussspende parameter set has
            // this id, its registry entry is created (or its type overwritten) at once, so later
            // lookups find it directly, and an id found nowhere yields NICHT_DEFINIERT. If Get
            // returned a row with some other id, neither branch applies and k is returned
            // unchanged.
            if (k == 0)
            {
                var rowParametersatzTWAbflussspende = ParametersatzTWAbflussspende.Get(ref manager, id);
                if(rowParametersatzTWAbflussspende == null)
                {
                    return Objekttyp.NICHT_DEFINIERT;
                }
                else if(rowParametersatzTWAbflussspende.id == id)
                {
                    CreateIfNotExists(ref manager, Objekttyp.PARAMETERSATZTWABFLUSSSPENDE, id);
                    return Objekttyp.PARAMETERSATZTWABFLUSSSPENDE;
                }
            }

            return k;
        }
        /// <summary>
        /// Erzeugt einen neuen KosimSystem-Eintrag
        /// </summary>
        /// <param name="manager">
        /// Referenz auf den InventoryManager
        /// </param>
        /// <param name="typ">
        /// Typ des KosimObjektes
        /// </param>
        /// <param name="id">
        /// ID des KosimObjektes
        /// </param>
        public static void Create(ref InventoryManager manager, Objekttyp typ, out int id)
        {
            KosimInventory.KosimSystemRow row;
            row = manager.dsKosimInventory.KosimSystem.NewKosimSystemRow();
            RowInit(ref row);
            // With TypVorschlagId.Regulaer, GetFreeId returns the highest id in the table plus
            // one, e.g. 18 when ids 3, 8 and 17 exist.
            row.id = GetFreeId(ref manager, TypVorschlagId.Regulaer);
            row.typk = (int)typ;
            manager.dsKosimInventory.KosimSystem.AddKosimSystemRow(row);
            // The new id is handed back only after the row is in the table, and the AbflussSystem
            // entry below is created under the same id and type.
            id = row.id;

            // KosimSystem-Eintrag erzeugt, jetzt noch AbflussSystem-Eintrag erzeugen
            AbflussSystem.Create(row.id, typ);
        }
        /// <summary>
        /// Falls ein KosimSystem-Eintrag mit der entsprechenden ID noch nicht vorhanden
        /// ist, wird er erzeugt. ID, Typ und Daten werden übergeben.
        /// </summary>
        /// <param name="manager">
        /// Referenz auf den InventoryManager
        /// </param>
        /// <param name="typ">
        /// Typ des KosimObjektes
        /// </param>
        /// <param name="id">
        /// ID des KosimObjektes
        /// </param>
        public static void CreateIfNotExists(ref InventoryManager manager, Objekttyp typ, int id)
        {

            // The filter selects rows whose id equals the given one. DataViewRowState.CurrentRows
            // leaves out rows already marked deleted, so a deleted entry with this id counts as
            // absent.
            string all_rows = "id = " + id.ToString();
            string sortOrder = "";

            DataView myDataView = new DataView(manager.dsKosimInventory.KosimSystem,
                all_rows, sortOrder, DataViewRowState.CurrentRows);
        
            // With no live row, a default row is added under exactly the given id, without any
            // free-id search, so the caller is responsible for uniqueness, and an AbflussSystem
            // entry is created. Otherwise only the type code of the first match is overwritten and
            // no AbflussSystem entry is added, so calling this on an existing id retypes it.
            if (myDataView.Count == 0)
            {
                KosimInventory.KosimSystemRow row;
                row = manager.dsKosimInventory.KosimSystem.NewKosimSystemRow();
                RowInit(ref row);
                row.id = id;
                row.typk = (int)typ;
                manager.dsKosimInventory.KosimSystem.AddKosimSystemRow(row);
                id = row.id;
                // KosimSystem-Eintrag erzeugt, jetzt noch AbflussSystem-Eintrag erzeugen
                AbflussSystem.Create(row.id, typ);
            }
            else
                myDataView[0]["typk"] = (int)typ;
        }
        internal static bool Exists(ref InventoryManager manager, int id)
        {
            // Id 0 counts as never registered, even if a row with id 0 exists. Exist below has no
            // such check.
            if (id == 0)
                return false;

            // The loop body returns on the first match, so this is an any-match test over all rows
            // with the id.
            foreach (KosimInventory.KosimSystemRow system in manager.dsKosimInventory.KosimSystem.Where(c => c.id == id))
                return true;

            return false;
        }

        /// <summary>
        /// Erzeugt einen neuen KosimSystem-Eintrag (mit freier Id)
        /// </summary>
        /// <param name="manager">
        /// Referenz auf den InventoryManager
        /// </param>
        /// <param name="typ">
        /// Typ des KosimObjektes
        /// </param>
        /// <param name="id">
        /// ID des KosimObjektes
        /// </param>
        internal static void Create(ref InventoryManager manager, Objekttyp typ, out int id, TypVorschlagId vorschlagId)
        {
            KosimInventory.KosimSystemRow row;
            row = manager.dsKosimInventory.KosimSystem.NewKosimSystemRow();
            RowInit(ref row);
            // Unlike the public Create, the id search starts from the caller's TypVorschlagId.
            // Regulaer gives the highest id plus one, and any other value probes upward from that
            // value for the first unused id.
            row.id = GetFreeId(ref manager, vorschlagId);
            row.typk = (int)typ;
            manager.dsKosimInventory.KosimSystem.AddKosimSystemRow(row);

            // The AbflussSystem entry is created before the out parameter is set. Both use row.id,
            // so the order does not change the result.
            AbflussSystem.Create(row.id, typ);

            id = row.id;
        }
        /// <summary>
		/// KosimSystemeintrag der ID loeschen wenn vorhanden
		/// </summary>
        public static void Delete(ref InventoryManager manager, int id)
        {
			// KosimSystemeintrag loeschen 
            KosimInventory.KosimSystemRow rowKosimSystem = Get(ref manager, id);
			// An unknown id does nothing. For a known id the order is: the AbflussSystem entry,
			// then the type's own data (its type is read from typk before the row goes), then the
			// registry row, and finally the KosimSystemScreen row.
			if ( rowKosimSystem != null )
			{
                AbflussSystem.Delete(id);
                // Own data is removed here only for Aussengebiet, Einleitstelle, Einzeleinleiter,
                // Flaeche, Gebiet, Klaeranlage, Knoten, Mischwasserbauwerk, Mulde, the befestigt,
                // natuerlich, unbefestigt and TW-Abflussspende parameter sets, Periode,
                // PGanglinie, Pumpe, Regenrueckhaltebecken, Regenschreiber, Regenwasserbehandlung,
                // Regenwassernutzung, Rigole, Schacht, Transport and Verzweigung. For every other
                // type, only the registry, AbflussSystem and screen rows are removed.
                Objekttyp typ = (Objekttyp)rowKosimSystem.typk;
				// Objekte des Typs anhand ID oeschen wird von der Klasse erledigt,
		        // die das Objekt repraesentiert! 
                switch (typ)
				{
					case Objekttyp.AUSSENGEBIET:
                        Aussengebiet.Delete(ref manager, id);
                        break;
                    // The empty cases, like default, go straight on to the row removal, so a type
                    // loses its own data only if its case calls that type's Delete.
                    case Objekttyp.A117_PARAMETER:
				        break;
			        case Objekttyp.A128_PARAMETER:
                        break;
                    case Objekttyp.A117:
                        break;
                    case Objekttyp.A128:
                        break;
                    case Objekttyp.AUSSENGEBIETBASISABFLUSS:
                        break;
                    case Objekttyp.AUSSENGEBIETTEILFLAECHE:
                        break;
                    case Objekttyp.BAUWERKSTEUERUNG:
                        break;
                    case Objekttyp.BAUWERKSTEUERUNGMATRIX:
                        break;
                    case Objekttyp.BAUWERKSTEUERUNGMATRIXELEMENT:
                        break;
                        
					case Objekttyp.BELEBUNGSBECKEN:
						break;
					case Objekttyp.COMMENT:
						break;
					case Objekttyp.DENITRIFIKATION:
						break;
					case Objekttyp.DRUCKLEITUNG:
						break;
					case Objekttyp.EINLEITSTELLE:
				        Einleitstelle.Delete(ref manager, id);
						break;
					case Objekttyp.EINZELEINLEITER:
                        Einzeleinleiter.Delete(ref manager, id);
						break;
					case Objekttyp.FIRMENDATEN:
						break;
					case Objekttyp.FLAECHE:
                        Flaeche.Delete(ref manager, id);
						break;
                    case Objekttyp.FLAECHE_UNDURCHLAESSIG:
                        break;
                    case Objekttyp.FLAECHE_DURCHLAESSIG:
                        break;
                    case Objekttyp.FLAECHE_NATUERLICH:
                        break;
                    case Objekttyp.GANGLINIEBENUTZERDEFINIERT:
                        break;
					case Objekttyp.GEBIET:
                        Gebiet.Delete(ref manager, id);
						break;
					case Objekttyp.GENERIERUNGGEBIETSDATEN:
						break;
					case Objekttyp.JAHRESGANG:
						break;
                    case Objekttyp.JAHRESGANGBENUTZERDEFINIERT:
                        break;
                    case Objekttyp.JAHRESGANGVORBELEGT:
                        break;
					case Objekttyp.KENNLINIE:
						break;
                    case Objekttyp.KENNLINIEELEMENT:
                        break;
					case Objekttyp.KLAERANLAGE:
						Klaeranlage.Delete(ref manager, id);
						break;
					case Objekttyp.KNOTEN:
                        Knoten.Delete(ref manager, id);
						break;
					case Objekttyp.LAYER:
						break;
					case Objekttyp.LEISTUNGSSTUFE:
						break;
                    case Objekttyp.LEISTUNGSSTUFEELEMENT:
                        break;
					case Objekttyp.MISCHWASSERBAUWERK:
						Mischwasserbauwerk.Delete(ref manager, id);	
						break;
					case Objekttyp.MULDE:
                        Mulde.Delete(ref manager, id);
						break;
					case Objekttyp.NICHT_DEFINIERT:
						break;
					case Objekttyp.NITRIFIKATION:
						break;
                    case Objekttyp.OPTIMIERUNG_KRITERIUM:
                        break;
                    case Objekttyp.OPTIMIERUNG_PARAMETER:
                        break;
                    case Objekttyp.OPTIMIERUNG_SET:
                        break;
                    case Objekttyp.PARAMETERSATZABFLUSSBEFESTIGT:
                        ParametersatzAbflussBefestigt.Delete(ref manager, id);
						break;
                    case Objekttyp.PARAMETERSATZABFLUSSBEFESTIGTVORBELEGT:
                        break;
                    case Objekttyp.PARAMETERSATZABFLUSSBEFESTIGTBENUTZERDEFINIERT:
                        break;
                    case Objekttyp.PARAMETERSATZABFLUSSNATUERLICH:
                        ParametersatzAbflussNatuerlich.Delete(ref manager, id);
                        break;
                    case Objekttyp.PARAMETERSATZABFLUSSNATUERLICHVORBELEGT:
                        break;
                    case Objekttyp.PARAMETERSATZABFLUSSNATUERLICHBENUTZERDEFINIERT:
                        break;
                    case Objekttyp.PARAMETERSATZABFLUSSTEILBEFESTIGT:
						break;
                    case Objekttyp.PARAMETERSATZABFLUSSTEILBEFESTIGTVORBELEGT:
                        break;
                    case Objekttyp.PARAMETERSATZABFLUSSTEILBEFESTIGTBENUTZERDEFINIERT:
                        break;
                    case Objekttyp.PARAMETERSATZABFLUSSUNBEFESTIGT:
                        ParametersatzAbflussUnbefestigt.Delete(ref manager, id);
                        break;
                    case Objekttyp.PARAMETERSATZABFLUSSUNBEFESTIGTVORBELEGT:
                        break; 
                    case Objekttyp.PARAMETERSATZABFLUSSUNBEFESTIGTBENUTZERDEFINIERT:
                        break;
                    case Objekttyp.PARAMETERSATZTWABFLUSSSPENDE:
                        ParametersatzTWAbflussspende.Delete(ref manager, id);
                        break;
                    case Objekttyp.PARAMETERSATZTWABFLUSSSPENDEVORBELEGT:
                        break;
                    case Objekttyp.PARAMETERSATZTWABFLUSSSPENDEBENUTZERDEFINIERT:
                        break;
                    case Objekttyp.PERIODE:
                        Periode.Delete(ref manager, id);
						break;
                    case Objekttyp.PERIODEVORBELEGT:
                        break;
                    case Objekttyp.PERIODEBENUTZERDEFINIERT:
                        break;
                    case Objekttyp.PGANGLINIE:
                        PGanglinie.Delete(ref manager, id);
                        break;
                    case Objekttyp.PGANGLINIEELEMENT:
                        break;
                    case Objekttyp.PHOSPHORFAELLUNG:
						break;
					case Objekttyp.PROJEKTDATEN:
						break;
                    case Objekttyp.PUMPE:
                        Pumpe.Delete(ref manager, id);
						break;
					case Objekttyp.RECHENLAUFDATEN:
						break;
                    case Objekttyp.REGEL:
                        break;
                    case Objekttyp.REGENRUECKHALTEBECKEN:
                        Regenrueckhaltebecken.Delete(ref manager, id);
						break;
					case Objekttyp.REGENSCHREIBER:
                        Regenschreiber.Delete(ref manager, id);
						break;
					case Objekttyp.REGENWASSERBEHANDLUNG:
						Regenwasserbehandlung.Delete(ref manager, id);
						break;
					case Objekttyp.REGENWASSERNUTZUNG:
						Regenwassernutzung.Delete(ref manager, id);	
						break;
					case Objekttyp.RIGOLE:
                        Rigole.Delete(ref manager, id);
						break;
					case Objekttyp.SCHACHT:
                        Schacht.Delete(ref manager, id);
						break;
					case Objekttyp.SCHALTSTUFE:
						break;
                    case Objekttyp.SIMULATIONSGRUNDDATEN:
                        break;
                    case Objekttyp.STOFFGROESSEN:
                        break;
                    case Objekttyp.STOFFPARAMETERSONDERBAUWERK:
                        break;
                    case Objekttyp.STOFFPARAMETERSONDERBAUWERKELEMENT:
                        break;
                    case Objekttyp.STOFFRW:
                        break;
                    case Objekttyp.STOFFRWELEMENT:
                        break;
                    case Objekttyp.STOFFTW:
                        break;
                    case Objekttyp.STOFFTWELEMENT:
                        break;
					case Objekttyp.TAGESGANG:
						break;
                    case Objekttyp.TAGESGANGVORBELEGT:
                        break;
                    case Objekttyp.TAGESGANGBENUTZERDEFINIERT:
                        break;
                    case Objekttyp.TRANSPORT:
                        Transport.Delete(ref manager, id);
						break;
                    case Objekttyp.TRANSPORTELEMENT:
                        break;
                    case Objekttyp.TRANSPORTELEMENTGERINNE:
                        break;
                    case Objekttyp.TRANSPORTELEMENTKENNLINIE:
                        break;
                    case Objekttyp.VERDUNSTUNG:
						break;
					case Objekttyp.VERZWEIGUNG:
                        Verzweigung.Delete(ref manager, id);
						break;
					case Objekttyp.VORKLAERBECKEN:
						break;
                    case Objekttyp.WOCHENGANG:
                        break;
                    case Objekttyp.ZEITREIHE:
                        break;
                    case Objekttyp.ZEITREIHEELEMENT:
                        break;
                    case Objekttyp.NITRIFIKATIONBENUTZERDEFINIERT:
                        break;
                    default:
						break;
				}
				// KosimSystemeintrag loeschen 
                manager.dsKosimInventory.KosimSystem.RemoveKosimSystemRow(rowKosimSystem);
				// Koordinatensystem Eintrag loeschen
                KosimSystemScreen.Delete(ref manager, id );
			}
        }

        /// <summary>
        /// Same any-match test as Exists but without the id 0 guard, so id 0 returns true when a
        /// row with id 0 is present.
        /// </summary>
        internal static bool Exist(ref InventoryManager manager, int id)
        {
            foreach (KosimInventory.KosimSystemRow c in manager.dsKosimInventory.KosimSystem.Where(c => c.id == id))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Reconciles the registry with the type tables in two passes. The first adds missing
        /// entries and the second deletes entries whose data is gone. It always returns true.
        /// </summary>
        public static bool Systembereinigung(ref InventoryManager manager)
        {
            // First pass: each user-defined (benutzerdefiniert) parameter set in the unbefestigt,
            // befestigt and natuerlich tables gets a registry entry under its own id.
            // CreateIfNotExists also resets the type of an entry that already exists under that id
            // to the matching parameter-set type.
            foreach (var rowPAU in manager.dsKosimInventory.ParametersatzAbflussUnbefestigt.Rows)
            {
                KosimInventory.ParametersatzAbflussUnbefestigtRow parametersatzRow = rowPAU as KosimInventory.ParametersatzAbflussUnbefestigtRow;
                if(parametersatzRow.parametersatztyp ==(int)ParametertypKind.benutzerdefiniert)
                {
                    CreateIfNotExists(ref manager, Objekttyp.PARAMETERSATZABFLUSSUNBEFESTIGT, parametersatzRow.id);
                }
            }
            foreach (var rowPAU in manager.dsKosimInventory.ParametersatzAbflussBefestigt.Rows)
            {
                KosimInventory.ParametersatzAbflussBefestigtRow parametersatzRow = rowPAU as KosimInventory.ParametersatzAbflussBefestigtRow;
                if (parametersatzRow.parametersatztyp == (int)ParametertypKind.benutzerdefiniert)
                {
                    CreateIfNotExists(ref manager, Objekttyp.PARAMETERSATZABFLUSSBEFESTIGT, parametersatzRow.id);
                }
                
            }
            foreach (var rowPAU in manager.dsKosimInventory.ParametersatzAbflussNatuerlich.Rows)
            {
                KosimInventory.ParametersatzAbflussNatuerlichRow parametersatzRow = rowPAU as KosimInventory.ParametersatzAbflussNatuerlichRow;
                if (parametersatzRow.parametersatztyp == (int)ParametertypKind.benutzerdefiniert)
                {
                    CreateIfNotExists(ref manager, Objekttyp.PARAMETERSATZABFLUSSNATUERLICH, parametersatzRow.id);
                }

            }
            // The second pass collects ids instead of deleting at once, because Delete removes
            // rows from the KosimSystem table being enumerated, and changing a DataRowCollection
            // during foreach throws InvalidOperationException.
            System.Collections.Generic.List<int> lstLoeschID = new System.Collections.Generic.List<int>();
            bool exist = true;
            foreach (KosimInventory.KosimSystemRow rowSystem in manager.dsKosimInventory.KosimSystem.Rows)
            {
                // Reset for each row, so a false result from the previous row's check does not
                // queue this one. Types that are not checked keep true and are left alone.
                exist = true;
                switch ((Objekttyp)rowSystem.typk)
                {
                    // NICHT_DEFINIERT and KENNLINIEELEMENT entries are queued without any check.
                    // exist stays true for them, so they are added to the list only once.
                    case Objekttyp.NICHT_DEFINIERT:
                        lstLoeschID.Add(rowSystem.id);
                        break;
                    // For the checked types, the entry is queued when the type's own Exist finds
                    // no data under the id. For example, a MULDE entry with id 42 for which
                    // Mulde.Exist returns false is queued and then deleted.
                    case Objekttyp.PARAMETERSATZABFLUSSBEFESTIGT:
                        exist = ParametersatzAbflussBefestigt.Exist(ref manager, rowSystem.id);
                        break;
                    case Objekttyp.PARAMETERSATZABFLUSSTEILBEFESTIGT:
                        exist = ParametersatzAbflussBefestigt.Exist(ref manager, rowSystem.id);
                        break;
                    case Objekttyp.PARAMETERSATZABFLUSSUNBEFESTIGT:
                        exist = ParametersatzAbflussUnbefestigt.Exist(ref manager, rowSystem.id);
                        break;
                    case Objekttyp.PARAMETERSATZABFLUSSNATUERLICH:
                        exist = ParametersatzAbflussNatuerlich.Exist(ref manager, rowSystem.id);
                        break;
                    case Objekttyp.PARAMETERSATZTWABFLUSSSPENDE:
                        exist = ParametersatzTWAbflussspende.Exist(ref manager, rowSystem.id);
                        break;
                    case Objekttyp.STOFFGROESSEN:
                        exist =  Stoffgroessen.Exist(ref manager, rowSystem.id);
                        break;
                    case Objekttyp.STOFFRW:
                        exist =  StoffRW.Exist(ref manager, rowSystem.id);
                        break;
                    case Objekttyp.STOFFTW:
                        exist = StoffTW.Exist(ref manager, rowSystem.id);
                        break;
                    case Objekttyp.STOFFPARAMETERSONDERBAUWERK:
                        exist= StoffparameterSBW.Exist(ref manager, rowSystem.id);
                        break;
                    case Objekttyp.PERIODE:
                        exist = Periode.Exist(ref manager, rowSystem.id);
                        break;
                    case Objekttyp.PGANGLINIE:
                        exist = PGanglinie.Exist(ref manager, rowSystem.id);
                        break;
                    case Objekttyp.KENNLINIE:
                        exist = Kennlinie.Exist(ref manager, rowSystem.id);
                        break;
                    case Objekttyp.KENNLINIEELEMENT:
                        lstLoeschID.Add(rowSystem.id);
                        break;
                    case Objekttyp.LEISTUNGSSTUFE:
                        exist = Leistungsstufe.Exist(ref manager, rowSystem.id);
                        break;
                    case Objekttyp.SCHALTSTUFE:
                        exist = Schaltstufe.Exist(ref manager, rowSystem.id);
                        break;
                    case Objekttyp.ZEITREIHE:
                        exist = Zeitreihe.Exist(ref manager, rowSystem.id);
                        break;
                    case Objekttyp.BAUWERKSTEUERUNG:
                        exist = BauwerkSteuerung.Exist(ref manager, rowSystem.id);
                        break;
                    case Objekttyp.BAUWERKSTEUERUNGMATRIX:
                        exist = BauwerkSteuerungMatrix.Exist(ref manager, rowSystem.id);
                        break;
                    case Objekttyp.REGENSCHREIBER:
                        exist = Regenschreiber.Exist(ref manager, rowSystem.id);
                        break;
                    case Objekttyp.VERDUNSTUNG:
                        exist = Verdunstung.Exist(ref manager, rowSystem.id);
                        break;
                    case Objekttyp.FLAECHE:
                        exist = Flaeche.Exist(ref manager, rowSystem.id);
                        break;
                    case Objekttyp.GEBIET:
                        exist = Gebiet.Exist(ref manager, rowSystem.id);
                        break;
                    case Objekttyp.SCHACHT:
                        exist = Schacht.Exist(ref manager, rowSystem.id);
                        break;
                    case Objekttyp.EINLEITSTELLE:
                        exist = Einleitstelle.Exist(ref manager, rowSystem.id);
                        break;
                    case Objekttyp.KNOTEN:
                        exist =  Knoten.Exist(ref manager, rowSystem.id);
                        break;
                    case Objekttyp.PUMPE:
                        exist = Pumpe.Exist(ref manager, rowSystem.id);
                        break;
                    case Objekttyp.EINZELEINLEITER:
                        exist = Einzeleinleiter.Exist(ref manager, rowSystem.id);
                        break;
                    case Objekttyp.MULDE:
                        exist = Mulde.Exist(ref manager, rowSystem.id);
                        break;
                    case Objekttyp.RIGOLE:
                        exist = Rigole.Exist(ref manager, rowSystem.id);
                        break;
                    case Objekttyp.MISCHWASSERBAUWERK:
                        exist = Mischwasserbauwerk.Exist(ref manager, rowSystem.id);
                        break;
                    case Objekttyp.REGENRUECKHALTEBECKEN:
                        exist = Regenrueckhaltebecken.Exist(ref manager, rowSystem.id);
                        break;
                    case Objekttyp.REGENWASSERNUTZUNG:
                        exist = Regenwassernutzung.Exist(ref manager, rowSystem.id);
                        break;
                    case Objekttyp.REGENWASSERBEHANDLUNG:
                        exist = Regenwasserbehandlung.Exist(ref manager, rowSystem.id);
                        break;
                    case Objekttyp.TRANSPORT:
                        exist = Transport.Exist(ref manager, rowSystem.id);
                        break;
                    case Objekttyp.KLAERANLAGE:
                        exist = Klaeranlage.Exist(ref manager, rowSystem.id);
                        break;
                    case Objekttyp.VERZWEIGUNG:
                        exist = Verzweigung.Exist(ref manager, rowSystem.id);
                        break;
                    case Objekttyp.FIRMENDATEN:
                        exist = Firmendaten.Exist(ref manager, rowSystem.id);
                        break;
                    case Objekttyp.PROJEKTDATEN:
                        exist = Projektdaten.Exist(ref manager, rowSystem.id);
                        break;
                    case Objekttyp.SIMULATIONSGRUNDDATEN:
                        exist = Simulationsgrunddaten.Exist(ref manager, rowSystem.id);
                        break;
                    case Objekttyp.RECHENLAUFDATEN:
                        exist = Rechenlaufdaten.Exist(ref manager, rowSystem.id);
                        break;
                    case Objekttyp.A117:
                        exist = A117.Exist(ref manager, rowSystem.id);
                        break;
                    case Objekttyp.A128:
                        exist = A128.Exist(ref manager, rowSystem.id);
                        break;
                    case Objekttyp.A117_PARAMETER:
                        exist = A117Parameter.Exist(ref manager, rowSystem.id);
                        break;
                    case Objekttyp.A128_PARAMETER:
                        exist = A128Parameter.Exist(ref manager, rowSystem.id);
                        break;
                    case Objekttyp.OPTIMIERUNG_PARAMETER:
                        exist = OptimierungParameter.Exist(ref manager, rowSystem.id);
                        break;
                    case Objekttyp.OPTIMIERUNG_SET:
                        exist = OptimierungSet.Exist(ref manager, rowSystem.id);
                        break;
                    case Objekttyp.OPTIMIERUNG_KRITERIUM:
                        exist = OptimierungKriterium.Exist(ref manager, rowSystem.id);
                        break;
                    case Objekttyp.AUSSENGEBIET:
                        exist = Aussengebiet.Exist(ref manager, rowSystem.id);
                        break;
                    case Objekttyp.AUSSENGEBIETBASISABFLUSS:
                        exist = AussengebietBasisabfluss.Exist(ref manager, rowSystem.id);
                        break;
                    case Objekttyp.AUSSENGEBIETTEILFLAECHE:
                        exist = AussengebietTeilflaeche.Exist(ref manager, rowSystem.id);
                        break;
                    case Objekttyp.VORKLAERBECKEN:
                        exist = Vorklaerbecken.Exist(ref manager, rowSystem.id);
                        break;
                    case Objekttyp.BELEBUNGSBECKEN:
                        exist = Belebungsbecken.Exist(ref manager, rowSystem.id);
                        break;
                    case Objekttyp.PHOSPHORFAELLUNG:
                        exist = Phosphorfaellung.Exist(ref manager, rowSystem.id);
                        break;
                    case Objekttyp.NITRIFIKATION:
                        exist =  Nitrifikation.Exist(ref manager, rowSystem.id);
                        break;
                    case Objekttyp.DENITRIFIKATION:
                        exist = Denitrifikation.Exist(ref manager, rowSystem.id);
                        break;
                    case Objekttyp.REGEL:
                        exist = Regel.Exist(ref manager, rowSystem.id);
                        break;
                    case Objekttyp.TRANSPORTELEMENT:
                        exist = Transportelement.Exist(ref manager, rowSystem.id);
                        break;
                    case Objekttyp.TRANSPORTELEMENTGERINNE:
                        exist = TransportelementGerinne.Exist(ref manager, rowSystem.id);
                        break;
                    case Objekttyp.TRANSPORTELEMENTKENNLINIE:
                        exist = TransportelementKennlinie.Exist(ref manager, rowSystem.id);
                        break;

                    // These types, and any code not listed, are never removed by this pass.
                    case Objekttyp.PARAMETERSATZABFLUSSBEFESTIGTVORBELEGT:
                    case Objekttyp.PARAMETERSATZABFLUSSTEILBEFESTIGTVORBELEGT:
                    case Objekttyp.PARAMETERSATZABFLUSSUNBEFESTIGTVORBELEGT:
                    case Objekttyp.PARAMETERSATZABFLUSSNATUERLICHVORBELEGT:
                    case Objekttyp.PARAMETERSATZTWABFLUSSSPENDEVORBELEGT:
                    case Objekttyp.PARAMETERSATZABFLUSSBEFESTIGTBENUTZERDEFINIERT:
                    case Objekttyp.PARAMETERSATZABFLUSSTEILBEFESTIGTBENUTZERDEFINIERT:
                    case Objekttyp.PARAMETERSATZABFLUSSUNBEFESTIGTBENUTZERDEFINIERT:
                    case Objekttyp.PARAMETERSATZABFLUSSNATUERLICHBENUTZERDEFINIERT:
                    case Objekttyp.PARAMETERSATZTWABFLUSSSPENDEBENUTZERDEFINIERT:
                    case Objekttyp.STOFFRWELEMENT:
                    case Objekttyp.STOFFTWELEMENT:
                    case Objekttyp.STOFFPARAMETERSONDERBAUWERKELEMENT:
                    case Objekttyp.JAHRESGANG:
                    case Objekttyp.TAGESGANG:
                    case Objekttyp.JAHRESGANGVORBELEGT:
                    case Objekttyp.TAGESGANGVORBELEGT:
                    case Objekttyp.JAHRESGANGBENUTZERDEFINIERT:
                    case Objekttyp.TAGESGANGBENUTZERDEFINIERT:
                    case Objekttyp.WOCHENGANG:
                    case Objekttyp.GANGLINIEBENUTZERDEFINIERT:
                    case Objekttyp.PERIODEVORBELEGT:
                    case Objekttyp.PERIODEBENUTZERDEFINIERT:
                    case Objekttyp.PGANGLINIEELEMENT:
                    case Objekttyp.LEISTUNGSSTUFEELEMENT:
                    case Objekttyp.ZEITREIHEELEMENT:
                    case Objekttyp.BAUWERKSTEUERUNGMATRIXELEMENT:
                    case Objekttyp.FLAECHE_UNDURCHLAESSIG:
                    case Objekttyp.FLAECHE_DURCHLAESSIG:
                    case Objekttyp.FLAECHE_NATUERLICH:
                    case Objekttyp.GENERIERUNGGEBIETSDATEN:
                    case Objekttyp.COMMENT:
                    case Objekttyp.LAYER:
                    default:
                        // ignore ...
                        break;
                }

                if (!exist)
                {
                    lstLoeschID.Add(rowSystem.id);
                }
            }

            // Each queued id goes through the full Delete, so its AbflussSystem and screen rows,
            // and any type data that Delete handles, are removed as well.
            foreach(int id_konflikt in lstLoeschID)
            {
                Delete(ref manager, id_konflikt);
            }
            return true;
        }

        /// <summary>
        /// Gibt Bezeichnung zurück
        /// </summary>
        public static string GetBezeichnung(ref InventoryManager manager, int id)
        {
            // Name lookups go through the registry type. An id with no registry row yields null,
            // while a registered type with no name source yields string.Empty from the overload
            // below.
            KosimInventory.KosimSystemRow krow = Get(ref manager, id);
            if (krow != null)
            {
                // Zur Sicherheit eine Namensprüfung durchführen
                string acBezeichnung = GetBezeichnung(ref manager, id, krow.typk);
                // The name is passed with type and id to manager.CheckBezeichnung and then fetched
                // again, so the returned value is whatever the type lookup gives after that call.
                manager.CheckBezeichnung(acBezeichnung, krow.typk, id);
                return GetBezeichnung(ref manager, id, krow.typk);
            }
            else if (id == 999999)
            {
                // The id 999999 gets this fixed label only when no registry row with that id
                // exists, since a registered row is handled by the branch above.
                return "[CSB-Zulaufkonzentration]";
            }
            else
                return null;
        }

        private static string GetBezeichnung(ref InventoryManager manager, int id, int objecttyp)
        {
            // Dispatches on the type code to the type's own GetBezeichnung. Mischwasserbauwerk is
            // the one lookup that takes the dataset instead of the manager.
            switch ((Objekttyp)objecttyp)
            {
                case Objekttyp.EINLEITSTELLE:
                    return Einleitstelle.GetBezeichnung(ref manager, id);
                case Objekttyp.EINZELEINLEITER:
                    return Einzeleinleiter.GetBezeichnung(ref manager, id);
                case Objekttyp.FLAECHE:
                    return Flaeche.GetBezeichnung(ref manager, id);
                case Objekttyp.GEBIET:
                    return Gebiet.GetBezeichnung(ref manager, id);
                case Objekttyp.AUSSENGEBIET:
                    return Aussengebiet.GetBezeichnung(ref manager, id);
                case Objekttyp.KLAERANLAGE:
                    return Klaeranlage.GetBezeichnung(ref manager, id);
                case Objekttyp.KNOTEN:
                    return Knoten.GetBezeichnung(ref manager, id);
                case Objekttyp.MISCHWASSERBAUWERK:
                    return Mischwasserbauwerk.GetBezeichnung(ref manager.dsKosimInventory, id);
                case Objekttyp.MULDE:
                    return Mulde.GetBezeichnung(ref manager, id);
                case Objekttyp.PARAMETERSATZABFLUSSBEFESTIGT:
                    return ParametersatzAbflussBefestigt.GetBezeichnung(ref manager, id);
                case Objekttyp.PARAMETERSATZABFLUSSNATUERLICH:
                    return ParametersatzAbflussNatuerlich.GetBezeichnung(ref manager, id);
                case Objekttyp.PARAMETERSATZABFLUSSUNBEFESTIGT:
                    return ParametersatzAbflussUnbefestigt.GetBezeichnung(ref manager, id);
                case Objekttyp.PARAMETERSATZTWABFLUSSSPENDE:
                    return ParametersatzTWAbflussspende.GetBezeichnung(ref manager, id);
                case Objekttyp.PERIODE:
                    return Periode.GetBezeichnung(ref manager, id);
                case Objekttyp.PUMPE:
                    return Pumpe.GetBezeichnung(ref manager, id);
                case Objekttyp.REGENRUECKHALTEBECKEN:
                    return Regenrueckhaltebecken.GetBezeichnung(ref manager, id);
                case Objekttyp.REGENWASSERBEHANDLUNG:
                    return Regenwasserbehandlung.GetBezeichnung(ref manager, id);
                case Objekttyp.REGENWASSERNUTZUNG:
                    return Regenwassernutzung.GetBezeichnung(ref manager, id);
                case Objekttyp.RIGOLE:
                    return Rigole.GetBezeichnung(ref manager, id);
                case Objekttyp.SCHACHT:
                    return Schacht.GetBezeichnung(ref manager, id);
                case Objekttyp.TRANSPORT:
                    return Transport.GetBezeichnung(ref manager, id);
                case Objekttyp.VERZWEIGUNG:
                    return Verzweigung.GetBezeichnung(ref manager, id);

                // These types, NICHT_DEFINIERT and any unlisted code have no name here and yield
                // string.Empty.
                case Objekttyp.virKNOTEN:
                case Objekttyp.virEINLEITSTELLE:
                case Objekttyp.VORKLAERBECKEN:
                case Objekttyp.BELEBUNGSBECKEN:
                case Objekttyp.NITRIFIKATION:
                case Objekttyp.DENITRIFIKATION:
                case Objekttyp.PHOSPHORFAELLUNG:
                case Objekttyp.KENNLINIE:
                case Objekttyp.VERDUNSTUNG:
                case Objekttyp.A117:
                case Objekttyp.A128:
                case Objekttyp.ZEITREIHE:
                case Objekttyp.PGANGLINIE:
                case Objekttyp.LEISTUNGSSTUFE:
                case Objekttyp.SCHALTSTUFE:
                case Objekttyp.BAUWERKSTEUERUNG:
                case Objekttyp.BAUWERKSTEUERUNGMATRIX:
                case Objekttyp.REGENSCHREIBER:
                case Objekttyp.STOFFGROESSEN:
                case Objekttyp.STOFFRW:
                case Objekttyp.STOFFTW:
                case Objekttyp.STOFFPARAMETERSONDERBAUWERK:
                case Objekttyp.PARAMETERSATZABFLUSSTEILBEFESTIGT:
                case Objekttyp.NICHT_DEFINIERT:
                case Objekttyp.SIMULATIONSGRUNDDATEN:
                case Objekttyp.PROJEKTDATEN:
                case Objekttyp.RECHENLAUFDATEN:
                case Objekttyp.FIRMENDATEN:
                default:
                    return string.Empty;
            }
        }
        /// <summary>
        /// Gibt die ID eines Eintrags mit einer bestimmten Bezeichnung wieder
        /// </summary>
        public static int GetID(ref InventoryManager manager, string bezeichnung)
        {
            // Searches by name in a fixed order of six types and stops at the first non-zero id,
            // so when two of them share a name, the earlier type wins. A result of 0 means none of
            // these six has the name, and other types are never searched.
            int result = Mischwasserbauwerk.GetID(ref manager, bezeichnung);
            if (result == 0)
                result = Mulde.GetID(ref manager, bezeichnung);
            if (result == 0)
                result = Regenrueckhaltebecken.GetID(ref manager, bezeichnung);
            if (result == 0)
                result = Regenwasserbehandlung.GetID(ref manager, bezeichnung);
            if (result == 0)
                result = Regenwassernutzung.GetID(ref manager, bezeichnung);
            if (result == 0)
                result = Rigole.GetID(ref manager, bezeichnung);
            return result;
        }
        /// <summary>
        /// Gibt KosimSystem-Eintrag wieder
        /// </summary>
        public static KosimInventory.KosimSystemRow Get(ref InventoryManager manager, int id)
        {
            // Linear scan over all rows that returns the first row with the id, or null. Delete
            // treats null as nothing to do, and SetMergedData treats it as the id being free.
            foreach (KosimInventory.KosimSystemRow system in manager.dsKosimInventory.KosimSystem.Rows)
            {
                if (system.id == id)
                    return system;
            }
            return null;
        }
        /// <summary>
        /// Gibt die erste freie ID wieder bzw. VorschlagId
        /// </summary>
        public static int GetFreeId(ref InventoryManager manager, TypVorschlagId vorschlagId)
        {
            // Regulaer: the result is the highest existing id plus one (ids 3, 8 and 17 give 18).
            // Only for an empty table is the numeric value of Regulaer itself used as the base,
            // giving that value plus one.
            if (vorschlagId == TypVorschlagId.Regulaer)
            {
                int max = (int)vorschlagId;
                if (manager.dsKosimInventory.KosimSystem.Count > 0)
                {
                    var maxValue = manager.dsKosimInventory.KosimSystem.Select(system => system.id).Max();
                    max = maxValue;
                }
                return ++max;
            }
            else
            {
                // Any other proposal: ids are probed upward from the proposal's numeric value
                // until one has no live row. If the value is V and ids V and V+1 exist, the probes
                // find V and V+1, miss V+2, leave next at V+3, and V+2 is returned.
                int next = (int)vorschlagId;
                string FilterStr;
                DataRowView[] findRows;
                do
                {
                    FilterStr = "id = " + next.ToString();
                    // A fresh view filtered to the probed id is built on each iteration, and
                    // FindRows on its id sort key returns the matching rows, which is empty when
                    // the id is unused. CurrentRows ignores rows marked deleted, so such an id is
                    // reported free.
                    DataView myDataView = new DataView(manager.dsKosimInventory.KosimSystem,
                        FilterStr, "id ASC", DataViewRowState.CurrentRows);
                    findRows = myDataView.FindRows(next);
                    next++;
                }
                while (findRows.Length != 0);
                return (next - 1);
            }
        }
        /// <summary>
        /// Absfluss-Systemeintraege (noch) fuer vorh. KosimSystem-Eintraege erzeugen
        /// </summary>
        /// <param name="manager"></param>
        public static void FillAbflussSystem(InventoryManager manager)
        {
            // Creates one AbflussSystem entry per registry row with its id and type. Unlike the
            // readers, it takes the manager by value and adds no rows.
            foreach (KosimInventory.KosimSystemRow system in manager.dsKosimInventory.KosimSystem.Rows)
            {
                AbflussSystem.Create(system.id, (Objekttyp)system.typk);
            }
        }
        public static void Read(ref InventoryManager manager, ref Evdania.IO.CSVReader csv)
        {
            KosimInventory.KosimSystemRow row;
            // In merge mode the row is built from and added to dsMerge, and no AbflussSystem entry
            // is created. The merge methods below later move such rows into the live table.
            if (!manager.Merge)
                row = manager.dsKosimInventory.KosimSystem.NewKosimSystemRow();
            else
                row = manager.dsMerge.KosimSystem.NewKosimSystemRow();
            // Fields are read as id, type code, Status and Exportmarkierung, the same order Write
            // emits after its leading identifier, so the two must change together.
            row.id = csv.ReadInt32();
            row.typk = csv.ReadInt32();
            row.Status = csv.ReadInt32();
            row.Exportmarkierung = csv.ReadBoolean();

            if (!manager.Merge)
            {
                manager.dsKosimInventory.KosimSystem.AddKosimSystemRow(row);

                // AbflussSystem-Eintrag erzeugen
                AbflussSystem.Create(row.id, (Objekttyp)row.typk);
            }
            else
                manager.dsMerge.KosimSystem.AddKosimSystemRow(row);


        }
        public static void Write(ref InventoryManager manager, ref Evdania.IO.CSVWriter csv, bool withHeader)
        {
            // The header line comes first only when requested. Each data line then starts with the
            // resource string CSVKennungKosimSystem, followed by the four columns.
            if (withHeader)
                WriteHeader(ref manager, ref csv);

            string kz = manager.rm.GetString("CSVKennungKosimSystem");
            foreach (KosimInventory.KosimSystemRow row in manager.dsKosimInventory.KosimSystem.Rows)
            {
                csv.WriteString(kz);

                csv.WriteInt32(row.id);
                csv.WriteInt32(row.typk);
                csv.WriteInt32(row.Status);
                csv.WriteBoolean(row.Exportmarkierung);
                csv.NextLine();
            }
        }
        private static void WriteHeader(ref InventoryManager manager, ref Evdania.IO.CSVWriter csv)
        {
            // The row is never added to any table. It exists only so that each column's TypeCode
            // can be taken, giving header cells such as the id resource text followed by _Int32
            // and the Exportmarkierung text followed by _Boolean.
            KosimInventory.KosimSystemRow row = manager.dsKosimInventory.KosimSystem.NewKosimSystemRow();
            RowInit(ref row);



            // The header cells follow the same column order as the data lines Write emits.
            csv.WriteString("HEADER_KOSIM_SYSTEM");

            csv.WriteString(manager.rm.GetString("id") + "_" + row.id.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("typ") + "_" + row.typk.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("Status") + "_" + row.Status.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("Exportmarkierung") + "_" + row.Exportmarkierung.GetTypeCode().ToString());


            csv.NextLine();
        }
        public static void Read(ref InventoryManager manager, ref System.IO.BinaryReader bin)
        {
            KosimInventory.KosimSystemRow row;
            if (!manager.Merge)
                row = manager.dsKosimInventory.KosimSystem.NewKosimSystemRow();
            else
                row = manager.dsMerge.KosimSystem.NewKosimSystemRow();
            
            // No marker or header precedes the binary fields. They are read as three Int32 values
            // and a Boolean, the exact order Write(BINWriter) emits, so a column change must be
            // made in both methods.
            row.id = bin.ReadInt32();
            row.typk = bin.ReadInt32();
            row.Status = bin.ReadInt32();
            row.Exportmarkierung = bin.ReadBoolean();

            // As in the CSV reader, merge mode adds the row to dsMerge only and skips the
            // AbflussSystem entry.
            if (!manager.Merge)
            {
                manager.dsKosimInventory.KosimSystem.AddKosimSystemRow(row);

                // AbflussSystem-Eintrag erzeugen
                AbflussSystem.Create(row.id, (Objekttyp)row.typk);
            }
            else
                manager.dsMerge.KosimSystem.AddKosimSystemRow(row);
        }
        public static void Write(ref InventoryManager manager, ref Evdania.IO.BINWriter bin)
        {
            // Each row's four columns are written back to back with no separator. No row count is
            // written here.
            foreach (KosimInventory.KosimSystemRow row in manager.dsKosimInventory.KosimSystem.Rows)
            {
                bin.Write(row.id);
                bin.Write(row.typk);
                bin.Write(row.Status);
                bin.Write(row.Exportmarkierung);
            }
        }
        public static void Read(ref InventoryManager manager, ref System.Xml.XmlTextReader tr)
        {
            KosimInventory.KosimSystemRow row;
            if (!manager.Merge)
                row = manager.dsKosimInventory.KosimSystem.NewKosimSystemRow();
            else
                row = manager.dsMerge.KosimSystem.NewKosimSystemRow();
			
            // Expects the reader to be positioned on a KosimSystem start element. id and typ come
            // from its attributes, and typ is converted by StringAsTypOhneLokale, the counterpart
            // of TypAsStringOhneLokal used by Write.
            row.id = Evdania.IO.XMLHelper.getAttributeInt32(tr, "id");
            row.typk = manager.StringAsTypOhneLokale(Evdania.IO.XMLHelper.getAttributeString(tr, "typ"));

            // Child nodes are consumed until the KosimSystem end element. Status and
            // Exportmarkierung are the only elements read, and a missing one keeps the value
            // NewKosimSystemRow gave it, since RowInit is not called here.
            while (tr.Read())
            {
                string aclDummy = string.Intern(tr.Name);
                switch (tr.NodeType)
                {
                    case XmlNodeType.Element:
                        if (tr.Name.CompareTo("Status") == 0)
                        {
                            row.Status = Evdania.IO.XMLHelper.getElementInt32(tr);
                            continue;
                        }
                        if (tr.Name.CompareTo("Exportmarkierung") == 0)
                        {
                            row.Exportmarkierung = Evdania.IO.XMLHelper.getElementBoolean(tr);
                            continue;
                        }
                        break;

                    case XmlNodeType.EndElement:
                        // The row is added only on reaching the KosimSystem end element, so input
                        // that ends before it adds nothing. In merge mode the row goes to dsMerge
                        // without an AbflussSystem entry.
                        if (tr.Name.CompareTo("KosimSystem") == 0)
                        {
                            if (!manager.Merge)
                            {
                                manager.dsKosimInventory.KosimSystem.AddKosimSystemRow(row);

                                // AbflussSystem-Eintrag erzeugen
                                AbflussSystem.Create(row.id, (Objekttyp)row.typk);
                            }
                            else
                                manager.dsMerge.KosimSystem.AddKosimSystemRow(row);

                            return;
                        }
                        break;
                }
            }
        }
        public static void Write(ref InventoryManager manager, ref System.Xml.XmlTextWriter tw)
        {
            // One KosimSystem element is written per row, with id and type as attributes and
            // Status and Exportmarkierung as child elements. bool.ToString writes True or False,
            // which the reader's getElementBoolean must accept.
            foreach (KosimInventory.KosimSystemRow row in manager.dsKosimInventory.KosimSystem.Rows)
            {
                tw.WriteStartElement("KosimSystem");
                tw.WriteAttributeString("id", row.id.ToString());
                tw.WriteAttributeString("typ", manager.TypAsStringOhneLokal(row.typk));

                tw.WriteElementString("Status", row.Status.ToString());
                tw.WriteElementString("Exportmarkierung", row.Exportmarkierung.ToString());


                tw.WriteEndElement();
            }
        }
        public static void GetElevationData(ref InventoryManager manager, int id, ref PointF loc, ref int NodeOrient, ref int LabelOrient, ref double FontSize)
        {
            string all_rows = "id = " + id.ToString();
            // Placement data comes from KosimSystemScreen, not KosimSystem, and only the first
            // live row with the id is read.
            DataView dv = new DataView(manager.dsKosimInventory.KosimSystemScreen,
                all_rows, "id",
                DataViewRowState.CurrentRows);

            if (dv.Count > 0)
            {
                DataRowView Row = dv[0];
                // The unboxing casts require NodeX, NodeY and FontSize to be stored as double and
                // the orientations as int, or InvalidCastException is thrown.
                double dd = (double)Row["NodeX"];
                loc.X = (float)(double)Row["NodeX"];
                loc.Y = (float)(double)Row["NodeY"];
                NodeOrient = (int)Row["NodeOrient"];
                LabelOrient = (int)Row["LabelOrient"];
                // FontSize passes through float, so it comes back with float precision even though
                // the parameter is a double.
                FontSize = (float)(double)Row["FontSize"];
            }
            else
            {
                // With no screen row, placement falls back to the origin, orientation 0 and font
                // size 9.
                loc = new PointF(0, 0);
                NodeOrient = 0;
                LabelOrient = 0;
                FontSize = 9;
			}
		}
		public static void SetElevationData(ref InventoryManager manager, int id, PointF loc, int NodeOrient, int LabelOrient, double FontSize)
        {
            string all_rows = "id = " + id.ToString();
            string sortOrder = "id";

            DataView myDataView = new DataView(manager.dsKosimInventory.KosimSystemScreen,
                all_rows, sortOrder, DataViewRowState.CurrentRows);

            // Only an existing screen row is updated. When none exists for the id, the values are
            // dropped and no row is created.
            if (myDataView.Count > 0)
            {
                DataRowView Row = myDataView[0];
                // The float coordinates are assigned to columns that GetElevationData unboxes as
                // double, and the DataRow converts each value to the column's type on assignment.
                Row["NodeX"] = loc.X;
                Row["NodeY"] = loc.Y;
                Row["NodeOrient"] = NodeOrient;
                Row["LabelOrient"] = LabelOrient;
                Row["FontSize"] = FontSize;
            }
        }
        private static TypVorschlagId vorschlagId = TypVorschlagId.Regulaer;

        public static bool WriteKLaeranlageParGdt(Evdania.Kosim.Data.Inventory.InventoryManager manager, int id)
        {
            // Opens a save dialog for a .gdt file that asks before overwriting. Like any WinForms
            // dialog, it has to run on an STA thread.
            System.Windows.Forms.SaveFileDialog sfd = new System.Windows.Forms.SaveFileDialog();

            sfd.Filter = "(*.gdt)|*.gdt";
            // Overwrite File if exists
            sfd.OverwritePrompt = true;
            // Extension vorgeben
            sfd.DefaultExt = "gdt";


            // Returns true only when the user confirms a file, the Klaeranlage row exists and
            // ParKA.Write succeeds. Cancelling or an unknown id returns false with no message,
            // while a failed write shows the collected Gesim messages in an error box.
            if (sfd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                Evdania.Kosim.Data.Inventory.KosimInventory.KlaeranlageRow row = Klaeranlage.Get(ref manager, id);
                if(row !=  null)
                {
                    // LoadAllTables is called before GetData, which reads the static
                    // Klaeranlage.rowVKB, rowBB, rowPF, rowNitri and rowDeni fields rather than
                    // looking up rows itself.
                    Klaeranlage.LoadAllTables(manager, row);
                    evdania.Gesim.Core.Vars vars = new evdania.Gesim.Core.Vars();
                    evdania.Gesim.Core.ParKA klaeranlageParGdtInst = new evdania.Gesim.Core.ParKA();

                    //Vars Gesim KAnlage
                    GetData(vars, row);


                    if(!klaeranlageParGdtInst.Write(vars, sfd.FileName))
                    {
                        System.Windows.Forms.MessageBox.Show(evdania.Gesim.Core.Meldungen.
                            GetAllAsString(), "",
                           System.Windows.Forms.MessageBoxButtons.OK,
                           System.Windows.Forms.MessageBoxIcon.Error);
                    }
                    else
                    {
                        return true;
                    }
                }
            }
            return false;
        }
        public static bool ReadKLaeranlageParGdt(Evdania.Kosim.Data.Inventory.InventoryManager manager, int id)
        {
            // Mirrors the export: a single .gdt file is chosen, and the same call order applies,
            // with LoadAllTables before SetData writes into the static Klaeranlage rows.
            System.Windows.Forms.OpenFileDialog ofd = new System.Windows.Forms.OpenFileDialog();
            ofd.AddExtension = true;
            ofd.Filter = "(*.gdt)|*.gdt";
            ofd.Multiselect = false;
            // Default-Extension vorgeben
            ofd.DefaultExt = "gdt";

            if (ofd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                Evdania.Kosim.Data.Inventory.KosimInventory.KlaeranlageRow row = Klaeranlage.Get(ref manager, id);
                if (row != null)
                {
                    Klaeranlage.LoadAllTables(manager, row);
                    // vars starts empty rather than from GetData, so every value SetData copies
                    // comes from the file.
                    evdania.Gesim.Core.Vars vars = new evdania.Gesim.Core.Vars();
                    evdania.Gesim.Core.ParKA klaeranlageParGdtInst = new evdania.Gesim.Core.ParKA();

                    // Only a successful ParKA.Read changes the rows. On failure the Gesim messages
                    // are shown and false is returned.
                    if (klaeranlageParGdtInst.Read(vars, ofd.FileName, true))
                    {
                        SetData(vars, row);
                        return true;
                    }
                    else
                    {
                        System.Windows.Forms.MessageBox.Show(evdania.Gesim.Core.Meldungen.
                        GetAllAsString(),"", 
                        System.Windows.Forms.MessageBoxButtons.OK,
                        System.Windows.Forms.MessageBoxIcon.Error);
                    }
                }
            }
            return false;
        }
        public static void GetData(evdania.Gesim.Core.Vars vars, KosimInventory.KlaeranlageRow krow)
        {
            // Copies one plant into the Gesim structure. The per-plant arrays are filled at index
            // 0 only, while FBTS, NVORKB, FBNH4N, NFILTR and NTROPF are scalars.
            vars.FBTS = krow.TSGehaltKAZulauf; // -FSMKON => FFEST

            // Vorklaer
            KosimInventory.VorklaerbeckenRow rowVKB = Klaeranlage.rowVKB;
            // Presence flags become 1 or 0 through Convert.ToInt32. The dependent values are
            // written only when the flag is set; otherwise the Vars defaults remain.
            vars.NVORKB = System.Convert.ToInt32(rowVKB.VorklaerBeckenVorhanden);

            if (rowVKB.VorklaerBeckenVorhanden)
            {
                vars.AVORKB[0] = rowVKB.GrundflaecheVorklaerbecken;
                vars.HVORKB[0] = rowVKB.MittlereHoeheVorklaerbecken;
            }

            // Belebungsbecken
            KosimInventory.BelebungsbeckenRow rowBB = Klaeranlage.rowBB;
            // QVORKB[0] is always set to the fixed 9999999 here rather than taken from the row,
            // while SetData copies QVORKB[0] into MaxZuflussBelebungsbecken.
            vars.QVORKB[0] = 9999999;
            vars.ASUBST[0] = rowBB.GrundflaecheBelebungsbecken;
            vars.HSUBST[0] = rowBB.MittlereHoeheBelebungsbecken;
            vars.FQUEBW[0] = rowBB.ErhoehungsfaktorWasser;
            vars.FBUEBW[0] = rowBB.ErhoehungsfaktorSchmutz;
            vars.ARHF1[0] = rowBB.ArrheniuskonstanteHeterotrophe;

            // Phosphorfällung            
            KosimInventory.PhosphorfaellungRow rowPF = Klaeranlage.rowPF;
            // The stored type goes into MITPFB first. Types 1, 2 and 3 are split into MITPFB 1
            // plus ARTPFB 0, 1 or 2, so type 3 gives MITPFB 1 and ARTPFB 2. Type 0 leaves the
            // other phosphorus values unset, and any other non-zero type keeps its raw value in
            // MITPFB with ARTPFB unset.
            vars.MITPFB[0] = rowPF.TypPhosphorfaellung;
            if (rowPF.TypPhosphorfaellung != 0)
            {
                vars.FLUPF[0] = rowPF.FaktorBiolPhopshorElimination;
                vars.BETAPF[0] = rowPF.MolVerhaeltnisFaellmittel;
                vars.HKP[0] = rowPF.Halbwertkonstante;
                if (vars.MITPFB[0] == 1)
                {
                    vars.ARTPFB[0] = 0;
                    vars.MITPFB[0] = 1;
                }
                else if (vars.MITPFB[0] == 2)
                {
                    vars.ARTPFB[0] = 1;
                    vars.MITPFB[0] = 1;
                }
                else if (vars.MITPFB[0] == 3)
                {
                    vars.ARTPFB[0] = 2;
                    vars.MITPFB[0] = 1;
                }
            }

            // Nitrifikation
            KosimInventory.NitrifikationRow rowNitri = Klaeranlage.rowNitri;

            // NitrifikationVorhanden becomes MITNTB[0] as 1 or 0. When it is set, the scalar
            // FBNH4N and the index-0 nitrification values are filled.
            vars.MITNTB[0] = System.Convert.ToInt32(rowNitri.NitrifikationVorhanden);
            if (rowNitri.NitrifikationVorhanden)
            {
                vars.FBNH4N = rowNitri.AnteilNH4_NGesamtzulauf;
                vars.ARHF2[0] = rowNitri.ArrheniuskonstanteHeterotrophe;
                vars.STERBR[0] = rowNitri.SterberateAutotrophe;
                vars.MYMAXN[0] = rowNitri.WachstumsrateAutotrophe;
                vars.HKS[0] = rowNitri.HalbwertkonstanteNH4_N;
                vars.ORGNEC[0] = rowNitri.AblaufkonzentrationOrg_N;
            }

            // Denitrifikation

            vars.MITDNB[0] = Klaeranlage.rowDeni.TypDenitrifikation;
            // VOLFAK is set only for a non-zero denitrification type.
            if (Klaeranlage.rowDeni.TypDenitrifikation != 0)
            {
                vars.VOLFAK[0] = Klaeranlage.rowDeni.AnteilDenitriVolGesamtVol;
            }

            // Sonstige dateneigenschaften
            vars.TEMP[0] = krow.MittlereTemperaturBB;
            vars.JTEMP[0] = System.Convert.ToInt32(krow.MitJahresgang);
            // Monthly values are parsed from the row's MonatsfaktorenJahresgang string, and each
            // value of the Monate enum is used as the first index of TEMPM, so the enum's numeric
            // values must be valid indices there.
            MonatsfaktorenInfo monats = new MonatsfaktorenInfo();
            monats.SetFaktorenFromString(krow.MonatsfaktorenJahresgang);
           
            foreach (MonatsfaktorenInfo.Monate i in System.Enum.GetValues(typeof(MonatsfaktorenInfo.Monate)) )
            {
                vars.TEMPM[(int)i, 0] = monats.GetValue(i);
            }
            vars.FEEDR1[0] = krow.Ruecklaufschlammverhaeltnis;
            vars.TBB[0] = krow.SchlammalterBelebung;
            vars.TSBB[0] = krow.Schlammgehalt;
            vars.VCSBE[0] = krow.VerhaeltnisCSB_BSB;
            // Nachklaerung
            vars.ANACHB[0] = krow.GrundflaecheNachklaerbecken;
            vars.HNACHB[0] = krow.MittlereHoeheNachklaerbecken;
            vars.DAI[0] = krow.MaxAbsinkgeschwindigkeit;
            vars.ISV[0] = krow.Schlammindex;
            // NFILTR and NTROPF follow the same 1-or-0 pattern, and the filter and Tropfkoerper
            // values are copied only when present.
            vars.NFILTR = System.Convert.ToInt32(krow.FilterVorhanden);
            if (krow.FilterVorhanden)
            {
                vars.FFILTS[0] = krow.VerrFaktTSAbtriebNB;
                vars.FFILTP[0] = krow.VerrFaktPhosphorAbflauf;
                vars.FFILTN[0] = krow.VerrFaktNH4_N;
            }
            vars.NTROPF = System.Convert.ToInt32(krow.TropfkoerperVorhanden);
            if (krow.TropfkoerperVorhanden)
            {
                vars.ATROPF[0] = krow.GrundflaecheTropfkoerper;
                vars.HTROPF[0] = krow.MittlereHoeheTropfkoerper;
                vars.ARTK[0] = krow.SpezBewuchsflaeche;
                vars.TSABTK[0] = krow.FeststoffTropfkoerperAblauf;
                vars.DENITK[0] = krow.FaktNO3Reduktion;
            }
        }


        public static void SetData(evdania.Gesim.Core.Vars vars, KosimInventory.KlaeranlageRow krow)
        {
            // Reverses GetData after setting Modus to 2. Presence flags come from
            // Convert.ToBoolean, so any non-zero integer such as 2 counts as present. Values
            // inside an absent block keep whatever the row held before.
            krow.Modus = 2;
            krow.TSGehaltKAZulauf = vars.FBTS;
            // Vorklaer
            KosimInventory.VorklaerbeckenRow rowVKB = Klaeranlage.rowVKB;
            rowVKB.VorklaerBeckenVorhanden = System.Convert.ToBoolean(vars.NVORKB);
            if (rowVKB.VorklaerBeckenVorhanden)
            {
                rowVKB.GrundflaecheVorklaerbecken = vars.AVORKB[0];
                rowVKB.MittlereHoeheVorklaerbecken = vars.HVORKB[0];
            }

            // Belebungsbecken
            KosimInventory.BelebungsbeckenRow rowBB = Klaeranlage.rowBB;
            // MaxZuflussBelebungsbecken takes QVORKB[0] from the file.
            rowBB.MaxZuflussBelebungsbecken = vars.QVORKB[0];
            rowBB.GrundflaecheBelebungsbecken = vars.ASUBST[0];
            rowBB.MittlereHoeheBelebungsbecken = vars.HSUBST[0];
            rowBB.ErhoehungsfaktorWasser = vars.FQUEBW[0];
            rowBB.ErhoehungsfaktorSchmutz = vars.FBUEBW[0];
            rowBB.ArrheniuskonstanteHeterotrophe = vars.ARHF1[0];

            // Phosphorfällung            
            KosimInventory.PhosphorfaellungRow rowPF = Klaeranlage.rowPF;
            rowPF.TypPhosphorfaellung = vars.MITPFB[0];
            if (rowPF.TypPhosphorfaellung != 0)
            {
                rowPF.FaktorBiolPhopshorElimination = vars.FLUPF[0];
                rowPF.MolVerhaeltnisFaellmittel = vars.BETAPF[0];
                rowPF.Halbwertkonstante = vars.HKP[0];
            }

            // Nitrifikation
            KosimInventory.NitrifikationRow rowNitri = Klaeranlage.rowNitri;

            // NitrifikationVorhanden is true for any non-zero MITNTB[0], and only then are the
            // nitrification values overwritten.
            rowNitri.NitrifikationVorhanden = System.Convert.ToBoolean(vars.MITNTB[0]);
            if (rowNitri.NitrifikationVorhanden)
            {
                rowNitri.AnteilNH4_NGesamtzulauf = vars.FBNH4N;
                rowNitri.ArrheniuskonstanteHeterotrophe = vars.ARHF2[0];
                rowNitri.SterberateAutotrophe = vars.STERBR[0];
                rowNitri.WachstumsrateAutotrophe = vars.MYMAXN[0];
                rowNitri.HalbwertkonstanteNH4_N = vars.HKS[0];
                rowNitri.AblaufkonzentrationOrg_N = vars.ORGNEC[0];
            }

            // Denitrifikation

            Klaeranlage.rowDeni.TypDenitrifikation = vars.MITDNB[0];
            // AnteilDenitriVolGesamtVol is overwritten only for a non-zero denitrification type.
            if (Klaeranlage.rowDeni.TypDenitrifikation != 0)
            {
                Klaeranlage.rowDeni.AnteilDenitriVolGesamtVol = vars.VOLFAK[0];
            }

            // Sonstige dateneigenschaften
            krow.MittlereTemperaturBB = vars.TEMP[0];
            krow.MitJahresgang = System.Convert.ToBoolean(vars.JTEMP[0]);
            // A fresh MonatsfaktorenInfo receives months 0 through 11 from TEMPM and is serialized
            // into MonatsfaktorenJahresgang, replacing the stored string as a whole.
            MonatsfaktorenInfo monats = new MonatsfaktorenInfo();

            for(int i =0; i <12;i++)
            {
                monats.SetValue((MonatsfaktorenInfo.Monate)i, vars.TEMPM[i, 0]);
            }

            krow.MonatsfaktorenJahresgang = monats.GetFaktorenAsString();

            
            krow.Ruecklaufschlammverhaeltnis = vars.FEEDR1[0];
            krow.SchlammalterBelebung = vars.TBB[0];
            krow.Schlammgehalt = vars.TSBB[0];
            krow.VerhaeltnisCSB_BSB = vars.VCSBE[0];
            // Nachklaerung
            krow.GrundflaecheNachklaerbecken = vars.ANACHB[0];
            krow.MittlereHoeheNachklaerbecken = vars.HNACHB[0];
            krow.MaxAbsinkgeschwindigkeit = vars.DAI[0];
            krow.Schlammindex = vars.ISV[0];
            krow.FilterVorhanden = System.Convert.ToBoolean(vars.NFILTR);
            if (krow.FilterVorhanden)
            {
                krow.VerrFaktTSAbtriebNB = vars.FFILTS[0];
                krow.VerrFaktPhosphorAbflauf = vars.FFILTP[0];
                krow.VerrFaktNH4_N = vars.FFILTN[0];
            }
            krow.TropfkoerperVorhanden = System.Convert.ToBoolean(vars.NTROPF);
            if (krow.TropfkoerperVorhanden)
            {
                krow.GrundflaecheTropfkoerper = vars.ATROPF[0];
                krow.MittlereHoeheTropfkoerper = vars.HTROPF[0];
                krow.SpezBewuchsflaeche = vars.ARTK[0];
                krow.FeststoffTropfkoerperAblauf = vars.TSABTK[0];
                krow.FaktNO3Reduktion = vars.DENITK[0];
            }
        }
        #region ZusammenlegungImport
        internal static int SetMergedData(ref InventoryManager myInventoryManager, int id, Objekttyp typ)
        {
            KosimInventory.KosimSystemRow row;
            // Adds a live registry row for an object coming from the merge set and returns the id
            // it ended up with, which callers need for remapping. The id is kept when no live row
            // uses it; otherwise GetFreeId gives the highest id plus one, so if id 42 is taken and
            // the highest id is 120, the result is 121.
            row = myInventoryManager.dsKosimInventory.KosimSystem.NewKosimSystemRow();
            RowInit(ref row);
            row.typk = (int)typ;
            if (Get(ref myInventoryManager, id) == null)
            {
                row.id = id;
            }
            else
            {
                row.id = GetFreeId(ref myInventoryManager, TypVorschlagId.Regulaer);
            }

            //Wird immer geflegt, da nun auch die Metaeintraege nachgefolgt werden muessen..
            DataRow[] name = myInventoryManager.dsMerge.KosimSystem.Select("id = '" + id + "'");
            // If dsMerge holds a row with the old id, its type code and Exportmarkierung replace
            // the typ argument and the defaults. Only the first match is used, and Status stays at
            // RowInit's 0.
            for (int i = 0; i < name.Length; ++i )
            {
                KosimInventory.KosimSystemRow nameRow = name[i] as KosimInventory.KosimSystemRow;
                row.typk = nameRow.typk;
                row.Exportmarkierung = nameRow.Exportmarkierung;
                break;
            }
            // No AbflussSystem entry is created here, unlike in the create methods and readers.
            // KosimSystemScreen.SetMergedData then takes the old and the new id to bring the
            // screen data across.
            myInventoryManager.dsKosimInventory.KosimSystem.AddKosimSystemRow(row);

            // Meta Daten in datensatz mergen
            KosimSystemScreen.SetMergedData(ref myInventoryManager, id, row.id);
            return row.id;
        }

        internal static void UpdateID_Merge(ref InventoryManager manager, int idOld, int idNew)
        {
            // Renumbers every dsMerge registry row with idOld to idNew, with no check for rows
            // that already carry idNew.
            string all_rows = "id = " + idOld.ToString();
            DataRow[] rows = manager.dsMerge.KosimSystem.Select(all_rows);
            foreach (KosimInventory.KosimSystemRow row in rows)
            {
                row.id = idNew;
            }
        }

        internal static int GetFreeID_Merge(ref InventoryManager manager)
        {
            // Hands out a new id for merged objects that lies above both tables and above every id
            // already handed out in this merge.
            int next = 0;
            string all_rows = "";
            string sortOrder = "id DESC";
            // Both selections are sorted by id in descending order, so the first row of each holds
            // its table's highest id. Empty tables leave next at 0.
            DataRow[] rowsInv = manager.dsKosimInventory.KosimSystem.Select(all_rows, sortOrder);
            DataRow[] rowsMerge = manager.dsMerge.KosimSystem.Select(all_rows, sortOrder);

            //Für den ersten Vergleich immer den ersten Datensatz auswerten.
            foreach (KosimInventory.KosimSystemRow row in rowsInv)
            {
                next = row.id;
                break;
            }
            // Only the first merge row is examined, since both branches break. next is raised to
            // the merge maximum when that is larger.
            foreach (KosimInventory.KosimSystemRow row in rowsMerge)
            {
                if(next < row.id)
                {
                    next = row.id;
                    break;
                }
                else
                    break;
            }
                    //Bei neuen IDs, darf die zum letzten  vergebenen ID + 1 korrigiert werden.
            if (manager.newIDsMerge.Count > 0)
            {
                    // Once newIDsMerge holds an id, the last one in it replaces the table maxima,
                    // so ids handed out later are consecutive. For example, an inventory maximum
                    // of 50 and a merge maximum of 70 give 71, and the next call gives 72 whatever
                    // the tables hold.
                    next = manager.newIDsMerge[manager.newIDsMerge.Count - 1];
                }
            //darf nun annahmegemäß am Ende +1
                    next += 1;
                    // The returned id is recorded in manager.newIDsMerge, which this method never
                    // clears.
                    manager.newIDsMerge.Add(next);
            return next;
        }

        internal static void ReadMergeInInventory(ref InventoryManager manager, int id)
        {
            string all_rows = "id = " + id.ToString();
            // Copies every dsMerge row with the id into the live table, with all column values
            // taken through ItemArray, and pairs each copy with an AbflussSystem entry. The id is
            // used as it stands, and the dsMerge rows stay in place.
            DataRow[] rows = manager.dsMerge.KosimSystem.Select(all_rows);
            foreach (KosimInventory.KosimSystemRow rowMerge in rows)
            {
                KosimInventory.KosimSystemRow row = manager.dsKosimInventory.KosimSystem.NewKosimSystemRow();
                row.ItemArray = rowMerge.ItemArray;

                manager.dsKosimInventory.KosimSystem.AddKosimSystemRow(row);
                // bereits vorhandene Elemente im Simulationssatz, die jetzt aus einem KA-Paramtersatz kommen, müssen ebenfalls geändert werden.
                AbflussSystem.Create(row.id, (Objekttyp)row.typk);

            }
        }
        #endregion
    }
}
