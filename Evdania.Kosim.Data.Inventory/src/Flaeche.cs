/*
 * Manages the rows of the Flaeche table in the manager's typed datasets. It creates rows from
 * defaults or from a single preset row, finds them, checks their names for uniqueness and deletes
 * them. It converts and sums their areas and fills the derived columns Abef, Aunbef, Aba and
 * NameZiel. All members are static and work on manager.dsKosimInventory, with dsVorbelegung
 * holding preset rows and dsMerge receiving rows read while manager.Merge is set. Rows are written
 * and read as CSV, binary and XML, and each reader starts from RowInit so fields a format lacks
 * stay defined. Field checks use static limit objects that ReadCheck fills from a check XML file.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
using System.Text;
using Evdania.IO;

namespace Evdania.Kosim.Data.Inventory
{
    /// <summary>
    /// Every member takes the manager or a dataset as a parameter and is static, so nothing shown
    /// here depends on an instance; the static check fields near the end are shared by all callers.
    /// </summary>
    public class Flaeche : KosimObjekt
    {
        /// <summary>
        /// Serves as the default for FliesszeitOberflaeche in RowInit and as the amount subtracted
        /// in both formula branches of GetTfDirekt, so changing it moves both.
        /// </summary>
        private const int FLIESSZEITOBERFLAECHE = 3;
        /// <summary>
        /// Compared with ParametersatzAbflussBefestigt.Vorbelegungstyp in GetAba: a parameter set
        /// carrying this value has its area weighted by category instead of being matched by id.
        /// </summary>
        private const int VORBELEGUNGSTYPVORBELEGT = 30;

        /// <summary>
        /// Maps an area kind to its localized label. teilbefestigt returns the same resource text
        /// as befestigt, and any value outside the four cases gives an empty string.
        /// </summary>
        public static string FlaechKindToString(FlaecheKind fk)
        {
            switch (fk)
            {
                case FlaecheKind.befestigt: return Properties.Resources.FlaechBefestigt;
                case FlaecheKind.unbefestigt: return Properties.Resources.FlaecheUnbefestigt;
                case FlaecheKind.natuerlich: return Properties.Resources.FlaecheNatürlich;
                case FlaecheKind.teilbefestigt: return Properties.Resources.FlaechBefestigt;
                default: return "";
            }
        }
        /// <summary>
        /// Same mapping for a raw int such as the flaechentyp column. The cast is unchecked, so an
        /// int that is no enum member falls through to the empty string instead of throwing.
        /// </summary>
        public static string FlaechKindToString(int ifk)
        {
            switch ((FlaecheKind)ifk)
            {
                case FlaecheKind.befestigt: return Properties.Resources.FlaechBefestigt;
                case FlaecheKind.unbefestigt: return Properties.Resources.FlaecheUnbefestigt;
                case FlaecheKind.natuerlich: return Properties.Resources.FlaecheNatürlich;
                case FlaecheKind.teilbefestigt: return Properties.Resources.FlaechBefestigt;
                default: return "";
            }
        }

        /// <summary>
        /// Nothing to initialise, since every member shown is static.
        /// </summary>
        public Flaeche()
        {

        }
        /// <summary>
        /// Initialisiert die Zeile mit Defaultwerten
        /// </summary>
        /// <param name="row"></param>
        private static void RowInit(ref KosimInventory.FlaecheRow row)
        {
            // Create, the three Read methods and WriteHeader all call this first and then
            // overwrite selected fields, so any field a format does not carry keeps the value set
            // here. The defaults describe an area of 1 ha with three storages of constant 0.01,
            // computed from flow times, and no Gebiet, target, parameter set or rain gauge (all
            // ids 0).
            row.id = 0;
            row.flaechentyp = 0;
            row.Bezeichnung = "";
            row.Beschreibung = "";
            row.IDZiel = 0;
            row.IDParametersatzAbfluss = 0;
            row.IDGebiet = 0;
            row.IDRegen = 0;
            row.AnzahlSpeicherN = 3;
            row.Speicherkonstante = 0.01;
            row.TypBerechnungSpeicherkonstante = (int)TypBerechnungSpeicherkonstanteKind.Fliesszeiten;
            row.Schwerpunktlaufzeit = 0;
            row.Flaeche = 1;
            row.TypFlaeche = (int)TypEinheitFlaecheKind.ha;
            row.TypLaengsteFliesszeitKanal = (int)TypFliesszeitKanalKind.AusVollfuelleistung;
            row.LaengsteFliesszeitKanal = 0;
            row.TypFliesszeitOberflaeche = (int)TypFliesszeitOberflaecheKind.direkt;
            // Starts at the same 3 that GetTfDirekt subtracts.
            row.FliesszeitOberflaeche = FLIESSZEITOBERFLAECHE;
            row.Frei = 0;               // obsolete
            // The two storage chains N1 and N2, their methods and constants are the values
            // CheckAllElements checks for natural areas when TypBerechnungKNat1 is 0.
            row.AnzahlSpeicherN1 = 1;
            row.TypBerechnungKNat1 = (int)TypBerechnungSpeicherkonstanteNatKind.Fliessgewaesserparameter;
            row.Speicherkonstante1 = 0.01;
            row.AnzahlSpeicherN2 = 1;
            row.TypBerechnungKNat2 = (int)TypBerechnungSpeicherkonstanteNatKind.Fliessgewaesserparameter;
            row.Speicherkonstante2 = 0.01;
            row.SLFZDirektabfluss = 0;
            row.SLFZVerzoegerterabfluss = 0;
            row.Beta = 1;
            row.Fliessgewaesserlaenge = 0;
            row.GefaelleFliessgewaesserlaenge = 0;
            row.HoeheOben = 0;
            row.HoeheUnten = 0;
            row.GanglinieZulauf = false;
            row.GanglinieAblauf = false;
            row.GKKRechts = 0;
            row.GKKHoch = 0;
            row.mNN = 0;
            // Aba is a float column; GetAba overwrites it with its computed share.
            row.Aba = 0.0f;
        }

        /// <summary>
        /// Flächen (Versiegelungstyp:Teilbefestigt)
        /// müssen nach (Versiegelungstyp:Befestigt) gewandelt werden.
        /// </summary>
        public static void ChangeTeilbefFlaechen2Befestigt(InventoryManager manager)
        {
            // The query is deferred and runs over the live table inside the foreach. Only a column
            // value changes and no row is added or removed, so every teilbefestigt row is visited.
            // Afterwards no such row is left in the table, and other fields such as
            // IDParametersatzAbfluss keep their values.
            var rows =
                from X in manager.dsKosimInventory.Flaeche.AsEnumerable()
                where X.flaechentyp == (int)FlaecheKind.teilbefestigt
                select X;
            foreach (var item in rows)
            {
                item.flaechentyp = (int)FlaecheKind.befestigt;
            }
        }

        /// <summary>
        /// Calculates all flaechen.
        /// </summary>
        /// This is used for the: "Summenbildung"
        public static void BerechneFlaechen(InventoryManager manager)
        {
            // Recomputes the derived sums for every area. Abef and Aunbef each hold, in qm, the
            // row's own area when its kind matches plus whatever Transport.GetFlaeche reports for
            // transport rows that target it. Only the befestigt and unbefestigt kinds are summed;
            // no column here collects the other kinds.
            foreach (KosimInventory.FlaecheRow row in manager.dsKosimInventory.Flaeche.AsEnumerable())
            {
                row.Abef = GetFlaeche(manager.dsKosimInventory, row, FlaecheKind.befestigt);
                row.Aunbef = GetFlaeche(manager.dsKosimInventory, row, FlaecheKind.unbefestigt);
            }
        }

        //Felder im Flächednataset , die für die Zielnamen verwendet werden:
        //NameZiel   -> string   wird füf die UebersichtsWinodows gebraucht (Flächennamen)
        public static void SetZielDorrinex(InventoryManager manager)
        {
            // Fills NameZiel for every row in priority order: the Gebiet name if IDGebiet is set,
            // else a name reached through IDZiel, else the localized not-defined text. A row with
            // both ids set shows the Gebiet, and ids of 0 or below count as unset.
            foreach (KosimInventory.FlaecheRow row in manager.dsKosimInventory.Flaeche.AsEnumerable())
            {
                if (row.IDGebiet > 0)
                {
                    row.NameZiel = Gebiet.GetBezeichnung (ref manager, row.IDGebiet);
                }
                else if (row.IDZiel > 0)
                {
                    // IDZiel is passed to Transport.GetIDZiel, and the id it returns, not IDZiel
                    // itself, is the one KosimSystem names.
                    int idZiel = Transport.GetIDZiel(ref manager, row.IDZiel);
                    row.NameZiel = KosimSystem.GetBezeichnung(ref manager, idZiel);
                }
                else
                {
                    row.NameZiel = Properties.Resources.NichtDefiniert;
                } //if (row.IDGebiet > 0)
            }
        }

        /// <summary>
        /// Ermittle Fd.
        /// </summary>
        /// <param name="dAbef">The d abef.</param>
        /// <param name="dAbefMalFd">The d abef mal fd.</param>
        /// <param name="dAbefMalBa">The d Abef mal Ba.</param>
        /// <param name="row">The row.</param>
        public static void GetFd(KosimInventory dsKosimInventory, ref double dAbef, ref double dAbefMalFd, ref double dAbefMalBa, KosimInventory.FlaecheRow row)
        {
            // Abflussparamter der Fläche holen
            KosimInventory.ParametersatzAbflussBefestigtRow rowPar = (from par in dsKosimInventory.ParametersatzAbflussBefestigt
                                                          where par.id == row.IDParametersatzAbfluss
                                                          select par).SingleOrDefault();

            // SingleOrDefault yields null when no parameter set has the id and throws when more
            // than one does. With no match the method returns before touching any accumulator, so
            // this area adds nothing to the three sums.
            if (rowPar == null)
                return;

            // Fläche mit 'AnwendeFaktorFDStandard' = 'false' -> Fd = 'CFd' aus den jeweiligen Parametern sonst: Fd = 'PsiE' des Parametersatzes
            double fl = GetFlaeche(row, TypEinheitFlaecheKind.ha);
            // The three ref arguments are running sums across calls, one call per area. Dividing
            // dAbefMalFd by dAbef gives the area-weighted fd: areas of 2 ha with fd 0.8 and 1 ha
            // with fd 0.5 give dAbef 3 and dAbefMalFd 2.1, so the weighted fd is 0.7.
            dAbef += fl;
            
            // With AbmindFaktorFDStandard set, the parameter set's PsiE is used as fd; otherwise
            // its own AbmindFaktorFD.
            double fd = (rowPar.AbmindFaktorFDStandard ? rowPar.PsiE : rowPar.AbmindFaktorFD);
            dAbefMalFd += fl * fd;

            //Abfluss von angeschlossene Flächen (ha)
            double ba = StoffRWElement.GetStoffabtragAFS(dsKosimInventory, row.IDParametersatzAbfluss);
            // ba comes from StoffRWElement.GetStoffabtragAFS for the same parameter set id and,
            // like fd, is weighted by the area in ha.
            dAbefMalBa += fl * ba;
        }

        /// <summary>
        /// Gets the tf direkt.
        /// </summary>
        /// <param name="row">The row.</param>
        /// <returns></returns>
        public static double GetTfDirekt(KosimInventory.FlaecheRow row)
        {
            // Picks the formula by TypBerechnungSpeicherkonstante. For Schwerpunktlaufzeit 10 the
            // result is 10 × 1.25 − 3 = 9.5; for 2 it would be −0.5, which Math.Max clamps to 0.
            if (row.TypBerechnungSpeicherkonstante == (int)TypBerechnungSpeicherkonstanteKind.Schwerpunktlaufzeit)
            {
                return Math.Max(0, row.Schwerpunktlaufzeit * 1.25 - FLIESSZEITOBERFLAECHE); // vorgegebene Formel
            }
            else if (row.TypBerechnungSpeicherkonstante == (int)TypBerechnungSpeicherkonstanteKind.Fliesszeiten)
            {
                // For the flow-time method the stored longest channel flow time is returned
                // unchanged, without the factor or the subtraction.
                return row.LaengsteFliesszeitKanal;
            }
            else
            {
                // Any other method, SpeicherkonstanteDirekt included, derives a lag as constant
                // times storage count: k 2 and N 3 give 6, then 6 × 1.25 − 3 = 4.5. The RowInit
                // defaults, 0.01 × 3, give 0 after clamping.
                double speicherlaufzeit = row.Speicherkonstante * row.AnzahlSpeicherN;
                return Math.Max(0, speicherlaufzeit * 1.25 - FLIESSZEITOBERFLAECHE); // vorgegebene Formel
            }
        }

        /// <summary>
        /// Gets the flaeche.
        /// </summary>
        /// <param name="row">The row.</param>
        /// <param name="einheit">The einheit.</param>
        /// <returns></returns>
        /// This is only used to switch the values in the Gui
        public static double GetFlaeche(KosimInventory.FlaecheRow row, TypEinheitFlaecheKind einheit)
        {
            // Converts through qm as the common unit. Example: Flaeche 2.5 stored as ha becomes
            // 25000 qm; asking for qkm then gives 0.025, and asking for qm returns 25000.
            double r = 0;

            //Immer umrechnen in QM -->um in Ha zu wandeln ist 
            //der wert dann einfach Flaeche / 10000
            if (row.TypFlaeche == (int)TypEinheitFlaecheKind.ha)
                r = row.Flaeche * 10000.0; //Umrechnung to qm
            else if (row.TypFlaeche == (int)TypEinheitFlaecheKind.qkm)
                r = row.Flaeche * 1000000.0; //Umrechnung to qm
            else
                r = row.Flaeche;

            //Nun umrechnen in die gewünschte Einheit
            if (einheit == TypEinheitFlaecheKind.ha)
            {
                r = r / 10000.0;
            }
            else if (einheit == TypEinheitFlaecheKind.qkm)
            {
                r = r / 1000000.0;
            }

            // A TypFlaeche other than ha or qkm is taken as qm, and a requested unit other than ha
            // or qkm returns qm, so an unknown code is never rejected.
            return r;
        }

        internal static bool Exist(ref InventoryManager manager, int id)
        {
            // Returns true at the first row whose id matches and false when none does; duplicate
            // ids also give true.
            foreach (KosimInventory.FlaecheRow row in manager.dsKosimInventory.Flaeche.Where(c => c.id == id))
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Erzeugt eine neue Fläche bzw. die Vorbelegungsdaten.
        /// </summary>
        public static int Create(ref InventoryManager manager, DatenKind datenKind, int idGebiet)
        {
            // Builds one area or one preset row depending on datenKind and returns the new system
            // id. That id is 0 for the preset branch, and for any other datenKind nothing is
            // created and 0 is returned.
            int systemID = 0;

            // Aktuellen Dataset holen
            if (datenKind == DatenKind.Kosimdaten)
            {
                // Erstelle KOSIM BAB Daten
                KosimSystem.Create(ref manager, KosimObjekt.Objekttyp.FLAECHE, out systemID);
                // KosimSystem.Create has to run first because it supplies systemID, which then
                // keys the screen entry and becomes the new row's id, so the three records share
                // one id.
                KosimSystemScreen.Create(ref manager, systemID);

                KosimInventory.FlaecheRow row = manager.dsKosimInventory.Flaeche.NewFlaecheRow();
                // A preset table with exactly one row is used as the template; with zero or
                // several preset rows the fixed defaults from RowInit are used instead.
                if (manager.dsVorbelegung.Flaeche.Rows.Count == 1)
                {
                    KosimInventory.FlaecheRow tableRow = (KosimInventory.FlaecheRow)manager.dsVorbelegung.Flaeche.Rows[0];
                    // The copy brings over every column of the preset row, its id, name and kind
                    // included. The lines below then overwrite id, name, Gebiet and parameter set,
                    // and under uniform rainfall the rain id.
                    RowVorbelegung(ref row, ref tableRow);
                }
                else
                {
                    RowInit(ref row);
                }

                row.id = systemID;
                // The name is the localized Flaeche_Str text followed by a space and the id, so id
                // 42 yields that text plus " 42".
                row.Bezeichnung = manager.rm.GetString("Flaeche_Str") + " " + systemID.ToString();
                row.IDGebiet = idGebiet;
                // The default befestigt parameter set is assigned whatever kind the preset row
                // supplied.
                row.IDParametersatzAbfluss = ParametersatzAbflussBefestigt.GetIDDefaultBefestigt(ref manager);
                // Under uniform rainfall each new area gets the global rain id; otherwise IDRegen
                // keeps the preset or default value.
                if (Simulationsgrunddaten.Ueberregnung(ref manager) == UeberregnungKind.gleichmaessig)
                    row.IDRegen = Simulationsgrunddaten.GetIDRegen(ref manager);

                // Until this call the row is detached; AddFlaecheRow is what makes the area part
                // of the main table.
                manager.dsKosimInventory.Flaeche.AddFlaecheRow(row);
            }
            else if (datenKind == DatenKind.Vorbelegung)
            {
                // Erstelle Vorbelegungsdaten
                KosimInventory.FlaecheRow row = manager.dsVorbelegung.Flaeche.NewFlaecheRow();
                // The preset branch adds a plain default row to dsVorbelegung without any system
                // entry, so systemID stays 0 and the row id is the 0 from RowInit.
                RowInit(ref row);
                manager.dsVorbelegung.Flaeche.AddFlaecheRow(row);
            }

            return systemID;
        }

        /// <summary>
        /// Creates an area with a caller-chosen parameter set and unit. Flaeche keeps the RowInit
        /// value 1 while TypFlaeche becomes einheit, so the new area measures 1 of that unit, for
        /// example 1 qkm, which GetFlaeche reports as 100 ha.
        /// </summary>
        public static int Create(ref InventoryManager manager, int idGebiet, FlaecheKind flaechentyp, int idParam, TypEinheitFlaecheKind einheit)
        {
            int systemID = 0;
            // Same order as in the other Create: the system entry supplies the id first, then the
            // screen entry and the row are keyed by it.
            KosimSystem.Create(ref manager, KosimObjekt.Objekttyp.FLAECHE, out systemID);
            KosimSystemScreen.Create(ref manager, systemID);

            KosimInventory.FlaecheRow row = manager.dsKosimInventory.Flaeche.NewFlaecheRow();
            RowInit(ref row);

            row.id = systemID;
            row.Bezeichnung = manager.rm.GetString("Flaeche_Str") + " " + systemID.ToString();
            row.IDGebiet = idGebiet;
            row.flaechentyp = (int)flaechentyp;
            row.TypFlaeche = (int)einheit;
            // idParam is stored as given, so the caller decides whether it suits flaechentyp.
            // IDRegen stays 0 here, which SetIDRegenUeberregnungGleichmaessig fills under uniform
            // rainfall.
            row.IDParametersatzAbfluss = idParam;

            manager.dsKosimInventory.Flaeche.AddFlaecheRow(row);
            return systemID;        
        }

        public static int Create3Flaechen(ref InventoryManager manager, int idGebiet, FlaecheKind flaechentyp, TypEinheitFlaecheKind einheit)
        {

            //Erste Fläche und Parameter
            int idParam = ParametersatzAbflussBefestigt.GetParBefIDVorbelegungs(manager, TypVorbelegungParametersatzAbflussKind.StandardA102_KI);

            // Creates three areas with the same Gebiet, kind and unit, one for each parameter set
            // found for the categories KI, KII and KIII; the new ids are discarded and the method
            // always returns 0.
            Create(ref manager, idGebiet, flaechentyp, idParam, einheit);

            //Zweite Fläche und Parameter
            idParam = ParametersatzAbflussBefestigt.GetParBefIDVorbelegungs(manager, TypVorbelegungParametersatzAbflussKind.StandardA102_KII);
            Create(ref manager, idGebiet, flaechentyp, idParam, einheit);

            //Dritte Fläche und Parameter
            idParam = ParametersatzAbflussBefestigt.GetParBefIDVorbelegungs(manager, TypVorbelegungParametersatzAbflussKind.StandardA102_KIII);
            Create(ref manager, idGebiet, flaechentyp, idParam, einheit);

            return 0;
        }

        /// <summary>
        /// Erstellt eine einzelne Fläche.
        /// </summary>
        /// <param name="manager"></param>
        /// <param name="idGebiet"></param>
        /// <param name="flaechentyp"></param>
        /// <param name="einheit"></param>
        /// <returns></returns>
        public static int Create(ref InventoryManager manager, int idGebiet, FlaecheKind flaechentyp, TypEinheitFlaecheKind einheit)
        {
            // Returns the new system id. The row starts from RowInit, so its area is 1 of the
            // given unit, and the parameter set is chosen from the kind below.
            int systemID = 0;

            KosimSystem.Create(ref manager, KosimObjekt.Objekttyp.FLAECHE, out systemID);
            KosimSystemScreen.Create(ref manager, systemID);

            KosimInventory.FlaecheRow row = manager.dsKosimInventory.Flaeche.NewFlaecheRow();
            RowInit(ref row);

            row.id = systemID;
            row.Bezeichnung = manager.rm.GetString("Flaeche_Str") + " " + systemID.ToString();
            row.IDGebiet = idGebiet;
            row.flaechentyp = (int)flaechentyp;
            row.TypFlaeche = (int)einheit;

            // Each kind gets its own default parameter set: befestigt, teilbefestigt, unbefestigt
            // or natuerlich. A kind outside these four leaves IDParametersatzAbfluss at 0.
            switch (flaechentyp)
            {
                case FlaecheKind.befestigt:
                row.IDParametersatzAbfluss = ParametersatzAbflussBefestigt.GetIDDefaultBefestigt(ref manager);
                break;

                case FlaecheKind.teilbefestigt:
                row.IDParametersatzAbfluss = ParametersatzAbflussBefestigt.GetIDDefaultTeilbefestigt(ref manager);
                break;

                case FlaecheKind.unbefestigt:
                row.IDParametersatzAbfluss = ParametersatzAbflussUnbefestigt.GetIDDefault(ref manager);
                break;

                case FlaecheKind.natuerlich:
                row.IDParametersatzAbfluss = ParametersatzAbflussNatuerlich.GetIDDefault(ref manager);
                break;
            }

            // Added only after every field is set, as in the other Create overloads.
            manager.dsKosimInventory.Flaeche.AddFlaecheRow(row);
            return systemID;
        }

        /// <summary>
        /// Löschen eines Datensatzes aus der Tabelle Flaeche.
        /// </summary>
        /// <param name="id">The id of the Flaeche object.</param>
        public static void Delete(ref InventoryManager manager, int id)
        {
            // Only the row in the Flaeche table is removed here; an unknown id is ignored without
            // error.
            KosimInventory.FlaecheRow row = Flaeche.Get(ref manager, id);
            if (row != null)
            {
                manager.dsKosimInventory.Flaeche.RemoveFlaecheRow(row);
            }
        }

        private static void RowVorbelegung(ref KosimInventory.FlaecheRow row, ref KosimInventory.FlaecheRow vblg_row)
        {
            // Copies all column values by position through ItemArray. Both rows come from Flaeche
            // tables of the same typed schema, so the columns line up.
            row.ItemArray = vblg_row.ItemArray;
        }

        
        /// <summary>
        /// Gets the fläche.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <returns></returns>
        /// Used to get Values from the DataSetFlaeche for Info purposes
        public static KosimInventory.FlaecheRow Get(ref InventoryManager manager, int id)
        {
            // Returns the first row with the id, or null. Delete and TransformKoordinates test for
            // null before using the row.
            var value = from element in manager.dsKosimInventory.Flaeche
                        where element.id == id
                        select element;
            return value.FirstOrDefault();
        }

        public static double GetFlaeche(KosimInventory dsKosimInventory, KosimInventory.FlaecheRow row, FlaecheKind typ)
        {
            // Sums, in qm, the row's own area when its kind equals typ and whatever
            // Transport.GetFlaeche returns for each transport row whose IDZiel is this area.
            // Example: a befestigt area of 0.5 ha with one linked transport row gives 5000 plus
            // that row's result; asked for unbefestigt it gives only the transport part.
            double val = 0;

            // Zunächst eigene Fläche berücksichtigen
            if (row.flaechentyp == (int)typ)
            {
                val += Flaeche.GetFlaeche(row, TypEinheitFlaecheKind.qm);
            }

            // Verbundene Flächen der Stoffe holen
            // Wir holen jetzt alle Flächen die mit unserer Flächenid bei irgendeiner IDZiel drin haben, egal ob Parameterde oder AFS
            foreach (KosimInventory.TransportRow rrow in dsKosimInventory.Transport.AsEnumerable().Where(x=> (x.Field<int>("IDZiel") == row.id )).ToList())
            {
                // The matching transport rows are collected into a list before the loop, so the
                // Transport table is filtered once.
                val += Transport.GetFlaeche(dsKosimInventory, typ, rrow.id);
            }
            return (double)val;
        }

        /// <summary>
        /// Gets the aba.
        /// </summary>
        /// <returns></returns>
        /// <remarks>_Abfluss von angeschlossenen befestigten Flächen (ha)</remarks>
        public static double GetAba(KosimInventory.FlaecheRow row, KosimInventory.ParametersatzAbflussBefestigtRow rowPar, TypVorbelegungParametersatzAbflussKind Kategorie)
        {
            // Computes the runoff-relevant share of a befestigt area in ha and also stores it in
            // row.Aba as a float. Any other kind returns 0 without touching Aba. rowPar has to be
            // non-null, since its fields are read.
            double val = 0;
            if (row.flaechentyp != (int)FlaecheKind.befestigt)
                return 0;

            //Handelt es sich nicht um den vorbelegten Par_bef?
            if (rowPar.Vorbelegungstyp != VORBELEGUNGSTYPVORBELEGT)
            {
                // Nur Flächen berücksichtigen, die an den Stoffzug angeschlossen sind
                if (row.IDParametersatzAbfluss == rowPar.id)
                {
                    // For an ordinary parameter set, only areas pointing at that set count, with
                    // their full area. An area pointing elsewhere ends at 0, and Aba is set to 0.
                    val = Flaeche.GetFlaeche(row, TypEinheitFlaecheKind.ha);
                }
            }
            else
            {
                //Anrechenbarkeit in ha einstellen
                switch (Kategorie)
                {
                    // For the preset parameter set the area is split by category: 30 % for KI, 60
                    // % for KII and 10 % for KIII, which add up to the whole area over the three.
                    // Any other category leaves val at 0.
                    case TypVorbelegungParametersatzAbflussKind.StandardA102_KI:
                        val = Flaeche.GetFlaeche(row, TypEinheitFlaecheKind.ha) * 0.3;
                        break;
                    case TypVorbelegungParametersatzAbflussKind.StandardA102_KII:
                        val = Flaeche.GetFlaeche(row, TypEinheitFlaecheKind.ha) * 0.6;
                        break;
                    case TypVorbelegungParametersatzAbflussKind.StandardA102_KIII:
                        val = Flaeche.GetFlaeche(row, TypEinheitFlaecheKind.ha) * 0.1;
                        break;
                }
            }
            // Example: a 2 ha area in category KII gives 1.2 ha; with PsiE 0.8 both the result and
            // Aba are 0.96.
            val = val * rowPar.PsiE; //Anteilige abflussrelevante Fläche; (ha)
            // The float column holds a narrowed copy, while the returned double keeps full
            // precision.
            row.Aba = (float) val;
            return val;
        }

        public static int GetID(ref InventoryManager manager, string bezeichnung)
        {
            // Single quotes in the name are doubled so the DataView filter reads them as part of
            // the literal: a name Nord'1 becomes the filter Bezeichnung = 'Nord''1'. A null name
            // searches for the empty string.
            string filterExpression = "Bezeichnung = '" + (bezeichnung ?? "").Replace("'", "''") + "'";
            string sortExpression = "Bezeichnung";
            // CurrentRows already covers Added and ModifiedCurrent, so the view holds every row
            // that is not deleted.
            DataView dvFl = new DataView(manager.dsKosimInventory.Flaeche,
                filterExpression, sortExpression,
                DataViewRowState.Added | DataViewRowState.CurrentRows | DataViewRowState.ModifiedCurrent);

            if (dvFl.Count == 0)
            {
                return 0;
            }

            // When several rows share the name, the first row in the sorted view is returned; 0
            // signals that no row matched.
            return (int)dvFl[0]["id"];
        }

        public static string GetBezeichnung(ref InventoryManager manager, int id)
        {
            // The id is an int, so the filter text is a plain number and needs no quoting.
            string filterExpression = "id = " + id.ToString();
            string sortExpression = "id";
            DataView dvFl = new DataView(manager.dsKosimInventory.Flaeche,
                filterExpression, sortExpression,
                DataViewRowState.Added | DataViewRowState.CurrentRows | DataViewRowState.ModifiedCurrent
                );

            if (dvFl.Count == 0)
            {
                // Unlike GetID, a miss gives null rather than 0, so callers have to handle null.
                return null;
            }

            return (string)dvFl[0]["Bezeichnung"];

        }

        /// <summary>
        /// Systembereinigung.
        /// </summary>
        internal static bool Systembereinigung(ref InventoryManager manager)
        {
            //Es dürfen Außengebiete nicht auf 0 gesetzt werden, 
            //da sie sonst kein Gebiet mehr haben und zu Aussengebieten werden.
            List<int> listFlaechenIDs = new List<int>();
            // An area is removed only when it names a Gebiet id that no longer exists; areas with
            // IDGebiet 0 are left alone.
            foreach (KosimInventory.FlaecheRow row in manager.dsKosimInventory.Flaeche)
            {
                //Es dürfen Außengebiete nicht zielfrei gesetzt werden, 
                //da sie sonst zu direkt in den Gewässerknoten entwässernde Flächen werden.
                if (row.IDGebiet != 0 && !Gebiet.Exist(ref manager, row.IDGebiet))
                {
                    listFlaechenIDs.Add(row.id);
                }
            }
            // Ids are gathered first and deleted in a second pass, so no deletion happens while
            // the Flaeche table is being enumerated.
            foreach (var id in listFlaechenIDs)
            {
                try
                {
                    // An exception while deleting one id is caught so the remaining ids are still
                    // processed; the method returns true in every case.
                    KosimSystem.Delete(ref manager, id);
                }
                catch (Exception)
                {
                }
            }
            return true;
        }

        public static List<Systemelement> SystemelementeWithIDZiel(ref InventoryManager manager)
        {
            // Only areas with IDGebiet 0 appear, each as a Systemelement of type FLAECHE holding
            // its id, name and IDZiel.
            return manager.dsKosimInventory.Flaeche.Where(item => (item.IDGebiet == 0)).Select(item => new Systemelement
            {
                id = item.id,
                bez = item.Bezeichnung,
                typ = KosimObjekt.Objekttyp.FLAECHE,
                idZiel = item.IDZiel
            }).ToList();
        }


        public static bool IsUnique(ref InventoryManager manager, string bezeichnung)
        {
            // The searched name first goes through KosimObjekt.CorrectFindStringName and is then
            // compared ordinally, case included; true means no row carries it.
            var result = manager.dsKosimInventory.Flaeche.Where(e => string.Equals(e.Bezeichnung, KosimObjekt.CorrectFindStringName(bezeichnung), StringComparison.Ordinal)).FirstOrDefault();
            if (result == null)
                return true;

            return false;
        }

        public static bool IsUnique2(ref InventoryManager manager, string bezeichnung)
        {
            var result = manager.dsKosimInventory.Flaeche.Where(e => string.Equals(e.Bezeichnung, KosimObjekt.CorrectFindStringName(bezeichnung), StringComparison.Ordinal));
            // Tolerates one match, so a name held only by the row being checked still counts as
            // unique; a second row with the same name makes it false. Example: with names A, A and
            // B, the result is false for A and true for B.
            if (result.Count() < 2)
                return true;

            return false;
        }

        public static bool IsEinzelflaeche(ref InventoryManager manager, int id)
        {
            string filterExpression = "id = " + id.ToString();
            string sortExpression = "id";
            DataView dvFl = new DataView(manager.dsKosimInventory.Flaeche,
                filterExpression, sortExpression,
                DataViewRowState.Added | DataViewRowState.CurrentRows | DataViewRowState.ModifiedCurrent);
            // A missing id returns false, the same answer as for an area that has a Gebiet.
            DataRowView selRow = (dvFl.Count > 0) ? dvFl[0] : null;

            if (selRow == null)
            {
                return false;
            }


            if ((int)selRow["IDGebiet"] == 0) // Einzelflächen haben kein Gebiet zugewiesen
            {
                return true;
            }

            return false;
        }

        public static List<ListViewItem> FindByName(InventoryManager manager, string strFind, bool bMatchcase)
        {
            List<ListViewItem> listViewItems = new List<ListViewItem>();

            // Only areas assigned to a Gebiet are searched. The comparison is ordinal and ignores case unless bMatchcase is set.
            StringComparison comparison = bMatchcase ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;
            // An empty search string matches every area with a Gebiet, since IndexOf of an empty
            // string returns 0.
            var rows = manager.dsKosimInventory.Flaeche.Where(fl => (fl.Bezeichnung.IndexOf(strFind, comparison) >= 0 && fl.IDGebiet > 0)).ToList();

            foreach (KosimInventory.FlaecheRow row in rows)
            {
                ListViewItem lvi = new ListViewItem();
                // "??" stands in for an empty name in the list.
                lvi.Text = (string.IsNullOrEmpty(row.Bezeichnung)) ? "??" : row.Bezeichnung;
                lvi.SubItems.Add("Gebietsfläche");
                // Adds one sub-item per Gebiet row with the area's Gebiet id and carries that id
                // in Tag. If no such Gebiet row exists, the item has only the name and the fixed
                // label.
                foreach (var gebiet in manager.dsKosimInventory.Gebiet.Where(gb => gb.id == row.IDGebiet))
                {
                    ListViewItem.ListViewSubItem lvsi = new ListViewItem.ListViewSubItem();
                    lvsi.Text = gebiet.Bezeichnung;
                    lvsi.Tag = row.IDGebiet;
                    lvi.SubItems.Add(lvsi);
                }
                listViewItems.Add(lvi);
            }
            return listViewItems;
        }

        public static string GetGebietFlaeche(ref InventoryManager manager, int id)
        {
            string filterExpression = "id = " + id.ToString();
            string sortExpression = "id";
            DataView dvFl = new DataView(manager.dsKosimInventory.Flaeche,
                filterExpression, sortExpression,
                DataViewRowState.Added | DataViewRowState.CurrentRows | DataViewRowState.ModifiedCurrent);
            DataRowView selRow = (dvFl.Count > 0) ? dvFl[0] : null;

            // Returns the empty string both for an unknown area id and for an area without a
            // Gebiet; otherwise the Gebiet's name.
            string gebietBez = string.Empty;

            if (selRow == null)
            {
                return gebietBez;
            }

            int gebID = (int)selRow["IDGebiet"];

            if (gebID != 0)
            {
                gebietBez = Gebiet.GetBezeichnung( ref manager, gebID);
            }

            return gebietBez;
        }

        /// <summary>
        /// Sets Idregenueberregnunggleichmaessig.
        /// </summary>
        /// <param name="manager"></param>
        public static void SetIDRegenUeberregnungGleichmaessig(ref InventoryManager manager)
        {
            // Acts only under uniform rainfall and only on rows whose IDRegen is 0; rows already
            // tied to another gauge keep it.
            if (Simulationsgrunddaten.Ueberregnung(ref manager) == UeberregnungKind.gleichmaessig)
            {
                int idRegen=Simulationsgrunddaten.GetIDRegen(ref manager);
                foreach (KosimInventory.FlaecheRow row in manager.dsKosimInventory.Flaeche.Rows)
                {
                    if (row.IDRegen == 0)
                        row.IDRegen = idRegen;
                }
            }
        }
        public static void SetIDRegenNull(ref InventoryManager manager, int idRegen)
        {
            //Wenn ein Verknüpfter Regenschreiber gelöscht wird, wird der Wert auf O gesetzt.
            foreach (KosimInventory.FlaecheRow row in manager.dsKosimInventory.Flaeche.Rows)
            {
                // Passing 0 changes nothing, since only rows already at 0 match.
                if (idRegen == row.IDRegen)
                    row.IDRegen = 0;
            }

        }

        /// <summary>
        /// Sets Idregennullifnotplausibel.
        /// </summary>
        /// <param name="manager"></param>
        public static void SetIDRegenNullIfNotPlausibel(InventoryManager manager)
        {
            // Resets IDRegen to 0 for each area whose id matches no Regenschreiber row. The flag
            // is reset per area and the inner loop scans every gauge, so the work grows with areas
            // × gauges. An area at 0 stays 0 unless a gauge has id 0.
            bool alreadythere = false;
            foreach (KosimInventory.FlaecheRow row in manager.dsKosimInventory.Flaeche.Rows)
            {
                alreadythere = false;
                foreach (KosimInventory.RegenschreiberRow rowRegen in manager.dsKosimInventory.Regenschreiber.Rows)
                {
                    if (rowRegen.id == row.IDRegen)
                        alreadythere = true;
                }
                if (!alreadythere)
                    row.IDRegen = 0;
            }
        }

        #region CSV
        /// <summary>
        /// Reads the specified csv file for Rows of the specific type (Only called with Flaechenome)
        /// </summary>
        /// <param name="manager">The manager.</param>
        /// <param name="csv">The CSV file to read.</param>
        public static void Read(ref InventoryManager manager, ref CSVReader csv)
        {
            // manager.Merge decides whether the row goes to the main table or to dsMerge. The same
            // choice is made again when adding, because a row can only be added to the table that
            // created it.
            KosimInventory.FlaecheRow row;
            if (!manager.Merge)
                row = manager.dsKosimInventory.Flaeche.NewFlaecheRow();
            else
                row = manager.dsMerge.Flaeche.NewFlaecheRow();
            // The CSV record carries no HoeheOben, HoeheUnten or Aba, so these keep the values
            // RowInit gives them.
            RowInit(ref row);

            // Fields are read in the order Write emits them after the type tag; reordering either
            // side shifts every later value. The type tag itself is not read here.
            row.id = csv.ReadInt32();
            row.flaechentyp = csv.ReadInt32();
            row.Bezeichnung = csv.ReadString();
            row.Beschreibung = csv.ReadString();
            row.IDZiel = csv.ReadInt32();
            row.IDParametersatzAbfluss = csv.ReadInt32();
            row.IDGebiet = csv.ReadInt32();
            row.IDRegen = csv.ReadInt32();
            row.AnzahlSpeicherN = csv.ReadInt32();
            row.Speicherkonstante = csv.ReadDouble();
            row.TypBerechnungSpeicherkonstante = csv.ReadInt32();
            row.Schwerpunktlaufzeit = csv.ReadDouble();
            row.Flaeche = csv.ReadDouble();
            row.TypFlaeche = csv.ReadInt32();
            row.TypLaengsteFliesszeitKanal = csv.ReadInt32();
            row.LaengsteFliesszeitKanal = csv.ReadDouble();

            row.TypFliesszeitOberflaeche = csv.ReadInt32();
            row.FliesszeitOberflaeche = csv.ReadDouble();
                                                                                   
            // Frei is still read, as Write still writes it, to keep the record layout aligned.
            row.Frei = csv.ReadDouble();
            row.AnzahlSpeicherN1 = csv.ReadInt32();
            row.TypBerechnungKNat1 = csv.ReadInt32();
            row.Speicherkonstante1 = csv.ReadDouble();
            row.AnzahlSpeicherN2 = csv.ReadInt32();
            row.TypBerechnungKNat2 = csv.ReadInt32();
            row.Speicherkonstante2 = csv.ReadDouble();
            row.SLFZDirektabfluss = csv.ReadDouble();
            row.SLFZVerzoegerterabfluss = csv.ReadDouble();
            row.Beta = csv.ReadDouble();
            row.Fliessgewaesserlaenge = csv.ReadDouble();
            row.GefaelleFliessgewaesserlaenge = csv.ReadDouble();
            row.GanglinieZulauf = csv.ReadBoolean();
            row.GanglinieAblauf = csv.ReadBoolean();
            row.GKKRechts = csv.ReadDouble();
            row.GKKHoch = csv.ReadDouble();
            row.mNN = csv.ReadDouble();

            if (!manager.Merge)
                manager.dsKosimInventory.Flaeche.AddFlaecheRow(row);
            else
                manager.dsMerge.Flaeche.AddFlaecheRow(row);
        }

        /// <summary>
        /// Write the Flaenchendata to the csv-file
        /// </summary>
        /// <param name="manager">The manager.</param>
        /// <param name="csv">The CSV-file.</param>
        public static void Write(ref InventoryManager manager, ref CSVWriter csv, bool withHeader)
        {

            //Wenn gewünscht wird ein Header geschrieben
            if (withHeader == true)
            {
                // When requested, the header line comes before all data lines.
                WriteHeader(ref manager, ref csv);
            }

            // Each data line starts with this localized tag, followed by the fields in the order
            // Read expects.
            string sFlaeche = manager.rm.GetString("CSVKennungFlaeche");

            foreach (KosimInventory.FlaecheRow row in manager.dsKosimInventory.Flaeche.Rows)
            {

                csv.WriteString(sFlaeche);
                csv.WriteInt32(row.id);
                csv.WriteInt32(row.flaechentyp);
                csv.WriteString(row.Bezeichnung);
                csv.WriteString(row.Beschreibung);
                csv.WriteInt32(row.IDZiel);
                csv.WriteInt32(row.IDParametersatzAbfluss);
                csv.WriteInt32(row.IDGebiet);
                csv.WriteInt32(row.IDRegen);
                csv.WriteDouble(row.AnzahlSpeicherN);
                csv.WriteDouble(row.Speicherkonstante);
                csv.WriteInt32(row.TypBerechnungSpeicherkonstante);
                csv.WriteDouble(row.Schwerpunktlaufzeit);
                csv.WriteDouble(row.Flaeche);
                csv.WriteInt32(row.TypFlaeche);
                csv.WriteInt32(row.TypLaengsteFliesszeitKanal);
                csv.WriteDouble(row.LaengsteFliesszeitKanal);

                csv.WriteInt32(row.TypFliesszeitOberflaeche);
                csv.WriteDouble(row.FliesszeitOberflaeche);

                csv.WriteDouble(row.Frei);
                csv.WriteDouble(row.AnzahlSpeicherN1);
                csv.WriteInt32(row.TypBerechnungKNat1);
                csv.WriteDouble(row.Speicherkonstante1);
                csv.WriteDouble(row.AnzahlSpeicherN2);
                csv.WriteInt32(row.TypBerechnungKNat2);
                csv.WriteDouble(row.Speicherkonstante2);
                csv.WriteDouble(row.SLFZDirektabfluss);
                csv.WriteDouble(row.SLFZVerzoegerterabfluss);
                // In CSV, Beta follows the two flow-time values and comes before
                // Fliessgewaesserlaenge, while the binary format puts Beta after
                // GefaelleFliessgewaesserlaenge.
                csv.WriteDouble(row.Beta);
                csv.WriteDouble(row.Fliessgewaesserlaenge);
                csv.WriteDouble(row.GefaelleFliessgewaesserlaenge);
                csv.WriteBoolean(row.GanglinieZulauf);
                csv.WriteBoolean(row.GanglinieAblauf);
                csv.WriteDouble(row.GKKRechts);
                csv.WriteDouble(row.GKKHoch);
                csv.WriteDouble(row.mNN);

                // NextLine ends the record, giving one line per area.
                csv.NextLine();
            }
        }

        /// <summary>
        /// Writes the header.
        /// </summary>
        /// <param name="manager">The manager.</param>
        /// <param name="csv">The CSV to write.</param>
        private static void WriteHeader(ref InventoryManager manager, ref CSVWriter csv)
        {
            // A detached row with RowInit values exists only to supply each column's runtime type;
            // it is never added to the table.
            KosimInventory.FlaecheRow row = manager.dsKosimInventory.Flaeche.NewFlaecheRow();
            RowInit(ref row);

            // The header line starts with the fixed tag HEADER_FLAECHE instead of the localized
            // data tag.
            csv.WriteString("HEADER_FLAECHE");

            // Each header cell is the localized column name, an underscore and the TypeCode name.
            // The id column gives its name followed by _Int32, a double column _Double,
            // Bezeichnung _String and GanglinieZulauf _Boolean.
            csv.WriteString(manager.rm.GetString("id") + "_" + row.id.GetTypeCode());
            csv.WriteString(manager.rm.GetString("flaechentyp") + "_" + row.flaechentyp.GetTypeCode());
            csv.WriteString(manager.rm.GetString("Bezeichnung") + "_" + row.Bezeichnung.GetTypeCode());
            csv.WriteString(manager.rm.GetString("Beschreibung") + "_" + row.Beschreibung.GetTypeCode());
            csv.WriteString(manager.rm.GetString("IDZiel") + "_" + row.IDZiel.GetTypeCode());
            csv.WriteString(manager.rm.GetString("IDParametersatzAbfluss") + "_" + row.IDParametersatzAbfluss.GetTypeCode());
            csv.WriteString(manager.rm.GetString("IDGebiet") + "_" + row.IDGebiet.GetTypeCode());
            csv.WriteString(manager.rm.GetString("IDRegen") + "_" + row.IDRegen.GetTypeCode());
            csv.WriteString(manager.rm.GetString("AnzahlSpeicherN") + "_" + row.AnzahlSpeicherN.GetTypeCode());
            csv.WriteString(manager.rm.GetString("Speicherkonstante") + "_" + row.Speicherkonstante.GetTypeCode());
            csv.WriteString(manager.rm.GetString("TypBerechnungSpeicherkonstante") + "_" + row.TypBerechnungSpeicherkonstante.GetTypeCode());
            csv.WriteString(manager.rm.GetString("Schwerpunktlaufzeit") + "_" + row.Schwerpunktlaufzeit.GetTypeCode());
            csv.WriteString(manager.rm.GetString("Flaeche") + "_" + row.Flaeche.GetTypeCode());
            csv.WriteString(manager.rm.GetString("TypFlaeche") + "_" + row.TypFlaeche.GetTypeCode());
            csv.WriteString(manager.rm.GetString("TypLaengsteFliesszeitKanal") + "_" + row.TypLaengsteFliesszeitKanal.GetTypeCode());
            csv.WriteString(manager.rm.GetString("LaengsteFliesszeitKanal") + "_" + row.LaengsteFliesszeitKanal.GetTypeCode());

            csv.WriteString(manager.rm.GetString("TypFliesszeitOberflaeche") + "_" + row.TypFliesszeitOberflaeche.GetTypeCode());
            csv.WriteString(manager.rm.GetString("FliesszeitOberflaeche") + "_" + row.FliesszeitOberflaeche.GetTypeCode());
            
            csv.WriteString(manager.rm.GetString("Frei") + "_" + row.Frei.GetTypeCode());
            csv.WriteString(manager.rm.GetString("AnzahlSpeicherN1") + "_" + row.AnzahlSpeicherN1.GetTypeCode());
            // The resource keys use the long names TypBerechnungSpeicherkonstanteNat1 and Nat2 and
            // the full Schwerpunktlaufzeit names, the same as the XML element names, while the row
            // properties are TypBerechnungKNat1, TypBerechnungKNat2 and the SLFZ columns.
            csv.WriteString(manager.rm.GetString("TypBerechnungSpeicherkonstanteNat1") + "_" + row.TypBerechnungKNat1.GetTypeCode());
            csv.WriteString(manager.rm.GetString("Speicherkonstante1") + "_" + row.Speicherkonstante1.GetTypeCode());
            csv.WriteString(manager.rm.GetString("AnzahlSpeicherN2") + "_" + row.AnzahlSpeicherN2.GetTypeCode());
            csv.WriteString(manager.rm.GetString("TypBerechnungSpeicherkonstanteNat2") + "_" + row.TypBerechnungKNat2.GetTypeCode());
            csv.WriteString(manager.rm.GetString("Speicherkonstante2") + "_" + row.Speicherkonstante2.GetTypeCode());
            csv.WriteString(manager.rm.GetString("SchwerpunktlaufzeitDirektabfluss") + "_" + row.SLFZDirektabfluss.GetTypeCode());
            csv.WriteString(manager.rm.GetString("SchwerpunktlaufzeitVerzoegerterabfluss") + "_" + row.SLFZVerzoegerterabfluss.GetTypeCode());
            csv.WriteString(manager.rm.GetString("Beta") + "_" + row.Beta.GetTypeCode());
            csv.WriteString(manager.rm.GetString("Fliessgewaesserlaenge") + "_" + row.Fliessgewaesserlaenge.GetTypeCode());
            csv.WriteString(manager.rm.GetString("GefaelleFliessgewaesserlaenge") + "_" + row.GefaelleFliessgewaesserlaenge.GetTypeCode());
            csv.WriteString(manager.rm.GetString("GanglinieZulauf") + "_" + row.GanglinieZulauf.GetTypeCode());
            csv.WriteString(manager.rm.GetString("GanglinieAblauf") + "_" + row.GanglinieAblauf.GetTypeCode());
            csv.WriteString(manager.rm.GetString("GKKRechts") + "_" + row.GKKRechts.GetTypeCode());
            csv.WriteString(manager.rm.GetString("GKKHoch") + "_" + row.GKKHoch.GetTypeCode());
            csv.WriteString(manager.rm.GetString("mNN") + "_" + row.mNN.GetTypeCode());
            csv.NextLine();
        }
        #endregion
        #region KOE (schreiben über BINarray)
        /// <summary>
        /// Reads the specified manager.
        /// </summary>
        /// <param name="manager">The manager.</param>
        /// <param name="bin">The binary reader.</param>
        /// <param name="versionMinor">The minor file version.</param>
        public static void Read(ref InventoryManager manager, ref System.IO.BinaryReader bin, int versionMinor)
        {
            // The target table is chosen by manager.Merge, exactly as in the CSV reader; this
            // format has no preset branch.
            KosimInventory.FlaecheRow row;
            if (!manager.Merge)
                row = manager.dsKosimInventory.Flaeche.NewFlaecheRow();
            else
                row = manager.dsMerge.Flaeche.NewFlaecheRow();
            RowInit(ref row);

            // Reading starts at the id; the value 147 that Write puts before each row is not read
            // here.
            row.id = bin.ReadInt32();
            row.flaechentyp = bin.ReadInt32();
            row.Bezeichnung = bin.ReadString();
            row.Beschreibung = bin.ReadString();
            row.IDZiel = bin.ReadInt32();
            row.IDParametersatzAbfluss = bin.ReadInt32();
            row.IDGebiet = bin.ReadInt32();
            row.IDRegen = bin.ReadInt32();
            row.AnzahlSpeicherN = bin.ReadInt32();
            row.Speicherkonstante = bin.ReadDouble();
            row.TypBerechnungSpeicherkonstante = bin.ReadInt32();
            row.Schwerpunktlaufzeit = bin.ReadDouble();
            row.Flaeche = bin.ReadDouble();
            row.TypFlaeche = bin.ReadInt32();
            row.TypLaengsteFliesszeitKanal = bin.ReadInt32();
            row.LaengsteFliesszeitKanal = bin.ReadDouble();

            row.TypFliesszeitOberflaeche = bin.ReadInt32();
            row.FliesszeitOberflaeche = bin.ReadDouble();

            row.Frei = bin.ReadDouble();
            row.AnzahlSpeicherN1 = bin.ReadInt32();
            row.TypBerechnungKNat1 = bin.ReadInt32();
            row.Speicherkonstante1 = bin.ReadDouble();
            row.AnzahlSpeicherN2 = bin.ReadInt32();
            row.TypBerechnungKNat2 = bin.ReadInt32();
            row.Speicherkonstante2 = bin.ReadDouble();
            row.SLFZDirektabfluss = bin.ReadDouble();
            row.SLFZVerzoegerterabfluss = bin.ReadDouble();

            // In the binary layout the watercourse length and slope come before Beta.
            row.Fliessgewaesserlaenge = bin.ReadDouble();
            row.GefaelleFliessgewaesserlaenge = bin.ReadDouble();
            row.Beta = bin.ReadDouble();
            // HoeheOben and HoeheUnten are in the stream only from minor version 4 on. For older
            // files they keep the 0 from RowInit, and the read position stays aligned with the
            // older layout.
            if (versionMinor >= 4)
            {
                row.HoeheOben = bin.ReadDouble();
                row.HoeheUnten = bin.ReadDouble();
            }
            row.GanglinieZulauf = bin.ReadBoolean();
            row.GanglinieAblauf = bin.ReadBoolean();
            row.GKKRechts = bin.ReadDouble();
            row.GKKHoch = bin.ReadDouble();
            row.mNN = bin.ReadDouble();

            if (!manager.Merge)
                manager.dsKosimInventory.Flaeche.AddFlaecheRow(row);
            else
                manager.dsMerge.Flaeche.AddFlaecheRow(row);
        }
        /// <summary>
        /// Write the Flaenchendata to the KOE
        /// </summary>
        /// <param name="manager">The manager.</param>
        /// <param name="bin">The KOE-file.</param>
        public static void Write(ref InventoryManager manager, ref BINWriter bin)
        {
            foreach (KosimInventory.FlaecheRow row in manager.dsKosimInventory.Flaeche.Rows)
            {
                // The constant 147 is written ahead of each area's fields.
                bin.Write(147);
                bin.Write(row.id);
                bin.Write(row.flaechentyp);
                bin.Write(row.Bezeichnung);
                bin.Write(row.Beschreibung);
                bin.Write(row.IDZiel);
                bin.Write(row.IDParametersatzAbfluss);
                bin.Write(row.IDGebiet);
                bin.Write(row.IDRegen);
                bin.Write(row.AnzahlSpeicherN);
                bin.Write(row.Speicherkonstante);
                bin.Write(row.TypBerechnungSpeicherkonstante);
                bin.Write(row.Schwerpunktlaufzeit);
                bin.Write(row.Flaeche);
                bin.Write(row.TypFlaeche);
                bin.Write(row.TypLaengsteFliesszeitKanal);
                bin.Write(row.LaengsteFliesszeitKanal);

                bin.Write(row.TypFliesszeitOberflaeche);
                bin.Write(row.FliesszeitOberflaeche);

                bin.Write(row.Frei);
                bin.Write(row.AnzahlSpeicherN1);
                bin.Write(row.TypBerechnungKNat1);
                bin.Write(row.Speicherkonstante1);
                bin.Write(row.AnzahlSpeicherN2);
                bin.Write(row.TypBerechnungKNat2);
                bin.Write(row.Speicherkonstante2);
                bin.Write(row.SLFZDirektabfluss);
                bin.Write(row.SLFZVerzoegerterabfluss);
                bin.Write(row.Fliessgewaesserlaenge);
                bin.Write(row.GefaelleFliessgewaesserlaenge);
                bin.Write(row.Beta);
                // These two values are always written, so the output has the layout that Read
                // expects when versionMinor is 4 or higher.
                bin.Write(row.HoeheOben);
                bin.Write(row.HoeheUnten);
                bin.Write(row.GanglinieZulauf);
                bin.Write(row.GanglinieAblauf);
                bin.Write(row.GKKRechts);
                bin.Write(row.GKKHoch);
                bin.Write(row.mNN);
            }
        }

        #endregion
        #region KOS
        /// <summary>
        /// Reads the specified XML in.
        /// </summary>
        /// <param name="tr">The XML reader.</param>
        /// <param name="datenKind">The data kind.</param>
        public static void Read(ref InventoryManager manager, ref System.Xml.XmlTextReader tr, DatenKind datenKind)
        {
            // The target is dsVorbelegung for preset data, otherwise the table chosen by
            // manager.Merge; the same three-way choice is repeated when the row is added at the
            // end tag.
            KosimInventory.FlaecheRow row;
            if (datenKind == DatenKind.Vorbelegung)
                row = manager.dsVorbelegung.Flaeche.NewFlaecheRow();
            else if (!manager.Merge)
                row = manager.dsKosimInventory.Flaeche.NewFlaecheRow();
            else
                row = manager.dsMerge.Flaeche.NewFlaecheRow();
            RowInit(ref row);

            // id and flaechentyp come from attributes of the Flaeche start element, on which the
            // reader has to be positioned when this is called; all other fields are child
            // elements.
            row.id = XMLHelper.getAttributeInt32(tr, "id");
            row.flaechentyp = XMLHelper.getAttributeInt32(tr, "flaechentyp");

            // Reads forward until the closing Flaeche tag. Elements with unknown names are passed
            // over, missing ones keep their RowInit values, and when a name appears twice the
            // later value wins. If the input ends before the closing tag, no row is added.
            while (tr.Read())
            {
                string.Intern(tr.Name);
                switch (tr.NodeType)
                {
                    case System.Xml.XmlNodeType.Element:
                        if (tr.Name.CompareTo("Bezeichnung") == 0)
                        {
                            row.Bezeichnung = XMLHelper.getElementString(tr);
                        }
                        else if (tr.Name.CompareTo("Beschreibung") == 0)
                        {
                            row.Beschreibung = XMLHelper.getElementString(tr);
                        }
                        else if (tr.Name.CompareTo("IDZiel") == 0)
                        {
                            row.IDZiel = XMLHelper.getElementInt32(tr);
                        }
                        else if (tr.Name.CompareTo("IDParametersatzAbfluss") == 0)
                        {
                            row.IDParametersatzAbfluss = XMLHelper.getElementInt32(tr);
                        }
                        else if (tr.Name.CompareTo("IDGebiet") == 0)
                        {
                            row.IDGebiet = XMLHelper.getElementInt32(tr);
                        }
                        else if (tr.Name.CompareTo("IDRegen") == 0)
                        {
                            row.IDRegen = XMLHelper.getElementInt32(tr);
                        }
                        else if (tr.Name.CompareTo("AnzahlSpeicherN") == 0)
                        {
                            row.AnzahlSpeicherN = XMLHelper.getElementInt32(tr);
                        }
                        else if (tr.Name.CompareTo("Speicherkonstante") == 0)
                        {
                            row.Speicherkonstante = XMLHelper.getElementDouble(tr);
                        }
                        else if (tr.Name.CompareTo("TypBerechnungSpeicherkonstante") == 0)
                        {
                            row.TypBerechnungSpeicherkonstante = XMLHelper.getElementInt32(tr);
                        }
                        else if (tr.Name.CompareTo("Schwerpunktlaufzeit") == 0)
                        {
                            row.Schwerpunktlaufzeit = XMLHelper.getElementDouble(tr);
                        }
                        else if (tr.Name.CompareTo("Flaecheninhalt") == 0)
                        {
                            // The area value uses the element name Flaecheninhalt; a child named
                            // Flaeche would have its end tag taken for the end of the row.
                            row.Flaeche = XMLHelper.getElementDouble(tr);
                        }
                        else if (tr.Name.CompareTo("TypFlaeche") == 0)
                        {
                            row.TypFlaeche = XMLHelper.getElementInt32(tr);
                        }
                        else if (tr.Name.CompareTo("TypLaengsteFliesszeitKanal") == 0)
                        {
                            row.TypLaengsteFliesszeitKanal = XMLHelper.getElementInt32(tr);
                        }
                        else if (tr.Name.CompareTo("LaengsteFliesszeitKanal") == 0)
                        {
                            row.LaengsteFliesszeitKanal = XMLHelper.getElementDouble(tr);
                        }
                        else if (tr.Name.CompareTo("TypFliesszeitOberflaeche") == 0)
                        {
                            row.TypFliesszeitOberflaeche = XMLHelper.getElementInt32(tr);
                        }
                        else if (tr.Name.CompareTo("FliesszeitOberflaeche") == 0)
                        {
                            row.FliesszeitOberflaeche = XMLHelper.getElementDouble(tr);
                        }
                        else if (tr.Name.CompareTo("Frei") == 0)
                        {
                            row.Frei = XMLHelper.getElementDouble(tr);
                        }
                        else if (tr.Name.CompareTo("AnzahlSpeicherN1") == 0)
                        {
                            row.AnzahlSpeicherN1 = XMLHelper.getElementInt32(tr);
                        }
                        else if (tr.Name.CompareTo("TypBerechnungSpeicherkonstanteNat1") == 0)
                        {
                            row.TypBerechnungKNat1 = XMLHelper.getElementInt32(tr);
                        }
                        else if (tr.Name.CompareTo("Speicherkonstante1") == 0)
                        {
                            row.Speicherkonstante1 = XMLHelper.getElementDouble(tr);
                        }
                        else if (tr.Name.CompareTo("AnzahlSpeicherN2") == 0)
                        {
                            row.AnzahlSpeicherN2 = XMLHelper.getElementInt32(tr);
                        }
                        else if (tr.Name.CompareTo("TypBerechnungSpeicherkonstanteNat2") == 0)
                        {
                            row.TypBerechnungKNat2 = XMLHelper.getElementInt32(tr);
                        }
                        else if (tr.Name.CompareTo("Speicherkonstante2") == 0)
                        {
                            row.Speicherkonstante2 = XMLHelper.getElementDouble(tr);
                        }
                        else if (tr.Name.CompareTo("SchwerpunktlaufzeitDirektabfluss") == 0)
                        {
                            row.SLFZDirektabfluss = XMLHelper.getElementDouble(tr);
                        }
                        else if (tr.Name.CompareTo("SchwerpunktlaufzeitVerzoegerterabfluss") == 0)
                        {
                            row.SLFZVerzoegerterabfluss = XMLHelper.getElementDouble(tr);
                        }
                        else if (tr.Name.CompareTo("Beta") == 0)
                        {
                            row.Beta = XMLHelper.getElementDouble(tr);
                        }
                        else if (tr.Name.CompareTo("Fliessgewaesserlaenge") == 0)
                        {
                            row.Fliessgewaesserlaenge = XMLHelper.getElementDouble(tr);
                        }
                        else if (tr.Name.CompareTo("GefaelleFliessgewaesserlaenge") == 0)
                        {
                            row.GefaelleFliessgewaesserlaenge = XMLHelper.getElementDouble(tr);
                        }
                        else if (tr.Name.CompareTo("HoeheOben") == 0)
                        {
                            row.HoeheOben = XMLHelper.getElementDouble(tr);
                        }
                        else if (tr.Name.CompareTo("HoeheUnten") == 0)
                        {
                            row.HoeheUnten = XMLHelper.getElementDouble(tr);
                        }
                        else if (tr.Name.CompareTo("GanglinieZulauf") == 0)
                        {
                            row.GanglinieZulauf = XMLHelper.getElementBoolean(tr);
                        }
                        else if (tr.Name.CompareTo("GanglinieAblauf") == 0)
                        {
                            row.GanglinieAblauf = XMLHelper.getElementBoolean(tr);
                        }
                        else if (tr.Name.CompareTo("GKKRechts") == 0)
                        {
                            row.GKKRechts = XMLHelper.getElementDouble(tr);
                        }
                        else if (tr.Name.CompareTo("GKKHoch") == 0)
                        {
                            row.GKKHoch = XMLHelper.getElementDouble(tr);
                        }
                        else if (tr.Name.CompareTo("mNN") == 0)
                        {
                            row.mNN = XMLHelper.getElementDouble(tr);
                        }
                        break;

                    case System.Xml.XmlNodeType.EndElement:
                        // Only the end tag of Flaeche finishes the row; end tags of the child
                        // elements fall through to the next read.
                        if (tr.Name.CompareTo("Flaeche") == 0)
                        {
                            if (datenKind == DatenKind.Vorbelegung)
                                manager.dsVorbelegung.Flaeche.AddFlaecheRow(row);
                            else if (!manager.Merge)
                                manager.dsKosimInventory.Flaeche.AddFlaecheRow(row);
                            else
                                manager.dsMerge.Flaeche.AddFlaecheRow(row);
                                                       
                            // Returning here leaves the reader on the closing Flaeche tag.
                            return;
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Writes the specified manager.
        /// </summary>
        /// <param name="manager">The manager.</param>
        /// <param name="tw">The xml-doc.</param>
        public static void Write(ref InventoryManager manager, ref System.Xml.XmlTextWriter  tw)
        {
            // Writes one Flaeche element per row, with id and flaechentyp as attributes and every
            // other field as a child element, using the names Read looks for.
            foreach (KosimInventory.FlaecheRow row in manager.dsKosimInventory.Flaeche.Rows)
            {
                tw.WriteStartElement("Flaeche");
                tw.WriteAttributeString("id", row.id.ToString());
                tw.WriteAttributeString("flaechentyp", row.flaechentyp.ToString());

                tw.WriteElementString("Bezeichnung", row.Bezeichnung);
                tw.WriteElementString("Beschreibung", row.Beschreibung);
                tw.WriteElementString("IDZiel", row.IDZiel.ToString());
                tw.WriteElementString("IDParametersatzAbfluss", row.IDParametersatzAbfluss.ToString());
                tw.WriteElementString("IDGebiet", row.IDGebiet.ToString());
                tw.WriteElementString("IDRegen", row.IDRegen.ToString());
                tw.WriteElementString("AnzahlSpeicherN", row.AnzahlSpeicherN.ToString());
                // Doubles are formatted with manager.nf, ints with the default ToString, and
                // booleans as True or False.
                tw.WriteElementString("Speicherkonstante", row.Speicherkonstante.ToString(manager.nf));
                tw.WriteElementString("TypBerechnungSpeicherkonstante", row.TypBerechnungSpeicherkonstante.ToString());
                tw.WriteElementString("Schwerpunktlaufzeit", row.Schwerpunktlaufzeit.ToString(manager.nf));
                tw.WriteElementString("Flaecheninhalt", row.Flaeche.ToString(manager.nf));
                tw.WriteElementString("TypFlaeche", row.TypFlaeche.ToString());
                tw.WriteElementString("TypLaengsteFliesszeitKanal", row.TypLaengsteFliesszeitKanal.ToString(manager.nf));
                tw.WriteElementString("LaengsteFliesszeitKanal", row.LaengsteFliesszeitKanal.ToString(manager.nf));

                tw.WriteElementString("TypFliesszeitOberflaeche", row.TypFliesszeitOberflaeche.ToString());
                tw.WriteElementString("FliesszeitOberflaeche", row.FliesszeitOberflaeche.ToString(manager.nf));
                
                tw.WriteElementString("Frei", row.Frei.ToString(manager.nf));
                tw.WriteElementString("AnzahlSpeicherN1", row.AnzahlSpeicherN1.ToString());
                tw.WriteElementString("TypBerechnungSpeicherkonstanteNat1", row.TypBerechnungKNat1.ToString());
                tw.WriteElementString("Speicherkonstante1", row.Speicherkonstante1.ToString(manager.nf));
                tw.WriteElementString("AnzahlSpeicherN2", row.AnzahlSpeicherN2.ToString());
                tw.WriteElementString("TypBerechnungSpeicherkonstanteNat2", row.TypBerechnungKNat2.ToString());
                tw.WriteElementString("Speicherkonstante2", row.Speicherkonstante2.ToString(manager.nf));
                tw.WriteElementString("SchwerpunktlaufzeitDirektabfluss", row.SLFZDirektabfluss.ToString(manager.nf));
                tw.WriteElementString("SchwerpunktlaufzeitVerzoegerterabfluss", row.SLFZVerzoegerterabfluss.ToString(manager.nf));
                tw.WriteElementString("Beta", row.Beta.ToString(manager.nf));
                tw.WriteElementString("Fliessgewaesserlaenge", row.Fliessgewaesserlaenge.ToString(manager.nf));
                tw.WriteElementString("GefaelleFliessgewaesserlaenge", row.GefaelleFliessgewaesserlaenge.ToString(manager.nf));
                tw.WriteElementString("HoeheOben", row.HoeheOben.ToString(manager.nf));
                tw.WriteElementString("HoeheUnten", row.HoeheUnten.ToString(manager.nf));
                tw.WriteElementString("Beta", row.Beta.ToString(manager.nf));
                tw.WriteElementString("GanglinieZulauf", row.GanglinieZulauf.ToString());
                tw.WriteElementString("GanglinieAblauf", row.GanglinieAblauf.ToString());
                tw.WriteElementString("GKKRechts", row.GKKRechts.ToString(manager.nf));
                tw.WriteElementString("GKKHoch", row.GKKHoch.ToString(manager.nf));
                tw.WriteElementString("mNN", row.mNN.ToString(manager.nf));

                tw.WriteEndElement();
            }
        }
        #endregion
        #region Misc

        /// <summary>
        /// Gets the row count without gKK.
        /// </summary>
        /// <returns></returns>
        public static int GetElementCountWithoutGKK(ref InventoryManager manager)
        {
            // Counts areas whose two coordinates are both exactly 0, the values RowInit assigns;
            // an area with only one coordinate at 0 is not counted.
            int count = 0;
            foreach (KosimInventory.FlaecheRow row in manager.dsKosimInventory.Flaeche.Rows)
            {
                if (row.GKKHoch == 0 & row.GKKRechts == 0)
                {
                    count++;
                }
            }

            return count;
        }

        /// <summary>
        /// Gets the first elements without GKK.
        /// </summary>
        /// <returns></returns>
        public static ArrayList GetFirstElementsWithoutGKK(ref InventoryManager manager)
        {
            // Collects the ids of areas for which Transport.GetLinkedObjects returns an empty
            // array; coordinates are not examined. The ids are stored as boxed ints in an
            // ArrayList.
            ArrayList al = new ArrayList();
            foreach (KosimInventory.FlaecheRow row in manager.dsKosimInventory.Flaeche.Rows)
            {
                if (Transport.GetLinkedObjects(ref manager, row.id).Length == 0)
                {
                    al.Add(row.id);
                }
            }
            return al;
        }

        /// <summary>
        /// Gets and sets datatable row.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <param name="loc">The loc.</param>
        /// <param name="ebeneY">The ebene Y.</param>
        /// <param name="ebeneX">The ebene X.</param>
        /// <param name="objectsize">Size of the objectsize.</param>
        /// <returns></returns>
        public static int TransformKoordinates(ref InventoryManager manager, int id, ref PointF loc, int ebeneY, int ebeneX, int objectsize, PositionKind richtung)
        {
            // Elevation data is stored for the id first, whatever the area's target. loc is
            // changed afterwards only for areas with a nonzero IDZiel.
            KosimSystemScreen.SetElevationData(ref manager, id, loc, (int)richtung);

            KosimInventory.FlaecheRow flaeche = Get(ref manager, id);
            if (flaeche != null)
            {
                if (flaeche.IDZiel != 0)
                {
                    // The new position is the grid level times objectsize: ebeneX 2, ebeneY 3 and
                    // objectsize 40 give X 80 and Y 120.
                    loc.Y=(float)(ebeneY * objectsize);
                    loc.X=(float)(ebeneX * objectsize);

                    // Returns the IDZiel of the transport row the area points to. It returns 0
                    // when the area is missing, has no target, or the transport row is not found;
                    // in that last case loc has already been moved.
                    KosimInventory.TransportRow transportrow = Transport.Get(ref manager, flaeche.IDZiel);
                    if (transportrow != null)
                        return transportrow.IDZiel;
                }
            }
            return 0;
        }

        /// <summary>
        /// Gets the min GKK rechts.
        /// </summary>
        public static double GetMinGKKRechts(ref InventoryManager manager)
        {
            // The minimum starts at the first row's value and is lowered while scanning all rows;
            // an empty table returns -1.
            if (manager.dsKosimInventory.Flaeche.Rows.Count > 0)
            {
                KosimInventory.FlaecheRow first = (KosimInventory.FlaecheRow)manager.dsKosimInventory.Flaeche.Rows[0];
                double min = first.GKKRechts;
                foreach (KosimInventory.FlaecheRow row in manager.dsKosimInventory.Flaeche.Rows)
                {
                    if (row.GKKRechts < min)
                    {
                        min = row.GKKRechts;
                    }
                }
                return min;
            }
            else
                return -1;
        }

        /// <summary>
        /// Gets the min GKK hoch.
        /// </summary>
        public static double GetMinGKKHoch(ref InventoryManager manager)
        {
            // Same scan as GetMinGKKRechts, over GKKHoch; an empty table returns -1.
            if (manager.dsKosimInventory.Flaeche.Rows.Count > 0)
            {
                KosimInventory.FlaecheRow first = (KosimInventory.FlaecheRow)manager.dsKosimInventory.Flaeche.Rows[0];
                double min = first.GKKHoch;
                foreach (KosimInventory.FlaecheRow row in manager.dsKosimInventory.Flaeche.Rows)
                {
                    if (row.GKKHoch < min)
                    {
                        min = row.GKKHoch;
                    }
                }
                return min;
            }
            else
                return -1;
        }

        /// <summary>
        /// Gets the max GKK rechts.
        /// </summary>
        /// <returns></returns>
        public static double GetMaxGKKRechts(ref InventoryManager manager)
        {
            // The maximum starts at the first row's GKKRechts and is raised while scanning; an
            // empty table returns -1.
            if (manager.dsKosimInventory.Flaeche.Rows.Count > 0)
            {
                KosimInventory.FlaecheRow first = (KosimInventory.FlaecheRow)manager.dsKosimInventory.Flaeche.Rows[0];
                double max = first.GKKRechts;
                foreach (KosimInventory.FlaecheRow row in manager.dsKosimInventory.Flaeche.Rows)
                {
                    if (row.GKKRechts > max)
                    {
                        max = row.GKKRechts;
                    }
                }
                return max;
            }
            else
                return -1;
        }

        /// <summary>
        /// Gets the max GKK hoch.
        /// </summary>
        /// <returns></returns>
        public static double GetMaxGKKHoch(ref InventoryManager manager)
        {
            // Same scan as GetMaxGKKRechts, over GKKHoch; an empty table returns -1.
            if (manager.dsKosimInventory.Flaeche.Rows.Count > 0)
            {
                KosimInventory.FlaecheRow first = (KosimInventory.FlaecheRow)manager.dsKosimInventory.Flaeche.Rows[0];
                double max = first.GKKHoch;
                foreach (KosimInventory.FlaecheRow row in manager.dsKosimInventory.Flaeche.Rows)
                {
                    if (row.GKKHoch > max)
                    {
                        max = row.GKKHoch;
                    }
                }
                return max;
            }
            else
                return -1;
        }

        public static void TransformGKKtoScreen(ref InventoryManager manager, double faktor, double minGKKRechts, double minGKKHoch)
        {
            // Passes each area's coordinates, with the caller's scale and minima, to
            // KosimSystemScreen.SetScreenKoordinates; GetMinGKKRechts and GetMinGKKHoch compute
            // such minima over the areas.
            foreach (KosimInventory.FlaecheRow row in manager.dsKosimInventory.Flaeche.Rows)
            {
                KosimSystemScreen.SetScreenKoordinates(ref manager, row.id, faktor, row.GKKRechts, row.GKKHoch, minGKKRechts, minGKKHoch);
            }
        }

        public static void ConvertDataForGraphic(ref InventoryManager manager)
        {

            foreach (KosimInventory.FlaecheRow rowFlae in manager.dsKosimInventory.Flaeche.Rows)
            {
                // Only standalone areas (IDGebiet 0) that have a target are touched; their IDZiel
                // is replaced by what manager.SetZielConvertDateaForGraphic returns.
                if (rowFlae.IDZiel != 0 & rowFlae.IDGebiet == 0)
                {
                    rowFlae.IDZiel = manager.SetZielConvertDateaForGraphic(ref manager, rowFlae.id, rowFlae.IDZiel);
                }
            }

        }

        #endregion

        #region Check
        /// <summary>
        /// The static check settings below are shared by every call. ReadCheck fills them from a
        /// check XML file and the Check methods read them, so checks use whatever was loaded last.
        /// </summary>
        public static string chObjectCaption = "";
        /// <summary>
        /// ReadCheck has no branch for chBezeichnung, so it keeps its constructed state.
        /// </summary>
        public static CheckBezeichnung chBezeichnung = new CheckBezeichnung();
        public static CheckDouble chFlaeche = new CheckDouble();
        public static CheckDouble chSpeicherkonstante = new CheckDouble();
        public static CheckDouble chSpeicherkonstante1 = new CheckDouble();
        public static CheckDouble chSpeicherkonstante2 = new CheckDouble();
        public static CheckDouble chSchwerpunktlaufzeit = new CheckDouble();
        public static CheckDouble chLaengsteFliesszeitKanal = new CheckDouble();
        public static CheckDouble chFliesszeitOberflaeche = new CheckDouble();
        public static CheckDouble chSchwerpunktlaufzeitDirektabfluss = new CheckDouble();
        public static CheckDouble chSchwerpunktlaufzeitVerzoegerterabfluss = new CheckDouble();
        public static CheckDouble chBeta = new CheckDouble();
        public static CheckDouble chHoeheOben = new CheckDouble();
        public static CheckDouble chHoeheUnten = new CheckDouble();
        public static CheckDouble chFliessgewaesserlaenge = new CheckDouble();
        public static CheckDouble chGefaelleFliessgewaesserlaenge = new CheckDouble();
        public static CheckReferenz chIDParametersatzAbfluss = new CheckReferenz();
        public static CheckReferenz chIDRegen = new CheckReferenz();
        public static CheckInt32 chAnzahlSpeicherN = new CheckInt32();
        public static CheckInt32 chAnzahlSpeicherN1 = new CheckInt32();
        public static CheckInt32 chAnzahlSpeicherN2 = new CheckInt32();
        /// <summary>
        /// These two Gebiet reference checks are used only for natural areas, in CheckIDGebiet.
        /// </summary>
        public static CheckReferenz chIDGebietNull = new CheckReferenz();
        public static CheckReferenz chIDGebietAussengebiet = new CheckReferenz();
        /// <summary>
        /// These two back CheckIfGebietMatchesFlaechenTyp and
        /// CheckIfRegenabflussParameterMatchesFlaechenTyp.
        /// </summary>
        public static CheckReferenz chTypPasstNichtZuGebiet = new CheckReferenz();
        public static CheckReferenz chTypPasstNichtZuAbflussparameter = new CheckReferenz();

        /// <summary>
        /// Liest XML Check Datei ein
        /// </summary>
        /// <param name="tr">The xml reader.</param>
        public static void ReadCheck(ref System.Xml.XmlTextReader tr)
        {
            // Reads the caption, then routes each Element node by its typ attribute to the
            // matching check object; unknown typ values are ignored.
            chObjectCaption = Check.ReadObjectCaption(ref tr);

            while (tr.Read())
            {
                string.Intern(tr.Name);
                switch (tr.NodeType)
                {
                    case System.Xml.XmlNodeType.Element:
                        if (tr.Name.CompareTo("Element") == 0)
                        {
                            string Typ = tr.GetAttribute("typ");
                            if (Typ == "Flaeche")
                            {
                                chFlaeche.GetAttribute(ref tr);
                            }
                            else if (Typ == "Speicherkonstante")
                            {
                                chSpeicherkonstante.GetAttribute(ref tr);
                            }
                            else if (Typ == "Speicherkonstante1")
                            {
                                chSpeicherkonstante1.GetAttribute(ref tr);
                            }
                            else if (Typ == "Speicherkonstante2")
                            {
                                chSpeicherkonstante2.GetAttribute(ref tr);
                            }
                            else if (Typ == "Schwerpunktlaufzeit")
                            {
                                chSchwerpunktlaufzeit.GetAttribute(ref tr);
                            }
                            else if (Typ == "LaengsteFliesszeitKanal")
                            {
                                chLaengsteFliesszeitKanal.GetAttribute(ref tr);
                            }
                            else if (Typ == "FliesszeitOberflaeche")
                            {
                                chFliesszeitOberflaeche.GetAttribute(ref tr);
                            }
                            else if (Typ == "SchwerpunktlaufzeitDirektabfluss")
                            {
                                chSchwerpunktlaufzeitDirektabfluss.GetAttribute(ref tr);
                            }
                            else if (Typ == "SchwerpunktlaufzeitVerzoegerterabfluss")
                            {
                                chSchwerpunktlaufzeitVerzoegerterabfluss.GetAttribute(ref tr);
                            }
                            else if (Typ == "Beta")
                            {
                                chBeta.GetAttribute(ref tr);
                            }
                            else if (Typ == "Fliessgewaesserlaenge")
                            {
                                chFliessgewaesserlaenge.GetAttribute(ref tr);
                            }
                            else if (Typ == "GefaelleFliessgewaesserlaenge")
                            {
                                chGefaelleFliessgewaesserlaenge.GetAttribute(ref tr);
                            }
                            else if (Typ == "IDParametersatzAbfluss")
                            {
                                chIDParametersatzAbfluss.GetAttribute(ref tr);
                            }
                            else if (Typ == "IDRegen")
                            {
                                chIDRegen.GetAttribute(ref tr);
                            }
                            else if (Typ == "AnzahlSpeicherN")
                            {
                                chAnzahlSpeicherN.GetAttribute(ref tr);
                            }
                            else if (Typ == "AnzahlSpeicherN1")
                            {
                                chAnzahlSpeicherN1.GetAttribute(ref tr);
                            }
                            else if (Typ == "AnzahlSpeicherN2")
                            {
                                chAnzahlSpeicherN2.GetAttribute(ref tr);
                            }
                            else if (Typ == "HoeheOben")
                            {
                                chHoeheOben.GetAttribute(ref tr);
                            }
                            else if (Typ == "HoeheUnten")
                            {
                                chHoeheUnten.GetAttribute(ref tr);
                            }
                            else if (Typ == "IDGebietNull")
                            {
                                chIDGebietNull.GetAttribute(ref tr);
                            }
                            else if (Typ == "IDGebietAussengebiet")
                            {
                                chIDGebietAussengebiet.GetAttribute(ref tr);
                            }
                            else if (Typ == "TypPasstNichtZuGebiet")
                            {
                                chTypPasstNichtZuGebiet.GetAttribute(ref tr);
                            }
                            else if (Typ == "TypPasstNichtZuAbflussparameter")
                            {
                                chTypPasstNichtZuAbflussparameter.GetAttribute(ref tr);
                            }
                        }
                        break;
                    case System.Xml.XmlNodeType.EndElement:
                        // Reading stops at the first end tag met, whatever its name.
                        return;
                } //switch(tr.NodeType)
            } //while
            return;
        }

        public static int CheckAllElements(ref KosimInventory invent)
        {
            // Runs every applicable check on each area and returns the sum of the values the
            // checks return.
            int iSum = 0;

            foreach (KosimInventory.FlaecheRow row in invent.Flaeche.Rows)
            {
                FlaecheKind eFlaechenType = (FlaecheKind)row.flaechentyp;

                iSum += CheckNameVorhanden(row.Bezeichnung, row.Bezeichnung, ProtokollKind.DataSet);
                iSum += CheckBezeichnung2(row.Bezeichnung.ToString(), row.Bezeichnung, ProtokollKind.DataSet);
                iSum += CheckBeschreibung(row.Bezeichnung.ToString(), row.Beschreibung, ProtokollKind.DataSet);
                iSum += CheckFlaeche(row.Bezeichnung.ToString(), row.Flaeche, ProtokollKind.DataSet);
                iSum += CheckIDParametersatzAbfluss(row.Bezeichnung.ToString(), row.IDParametersatzAbfluss, ProtokollKind.DataSet);
                if (row.IDGebiet == 0) // Einzelflächen
                {
                    // Rain gauge references are checked only for standalone areas.
                    iSum += CheckIDRegen(row.Bezeichnung.ToString(), row.IDRegen, ProtokollKind.DataSet);
                }
                // The Gebiet and type checks receive the kind and decide for themselves;
                // CheckIDGebiet returns 0 for every kind except natuerlich.
                iSum += CheckIDGebiet(row.Bezeichnung.ToString(), row.IDGebiet, eFlaechenType, ProtokollKind.DataSet);
                iSum += CheckIfRegenabflussParameterMatchesFlaechenTyp(row.Bezeichnung.ToString(), row.IDParametersatzAbfluss, eFlaechenType, ProtokollKind.DataSet);
                iSum += CheckIfGebietMatchesFlaechenTyp(row.Bezeichnung.ToString(), row.IDGebiet, eFlaechenType, ProtokollKind.DataSet);

                // Non-natural areas check the inputs of their chosen method: storage count and
                // constant, the two flow times, or the Schwerpunktlaufzeit. Any other method value
                // checks none of them.
                if (eFlaechenType != FlaecheKind.natuerlich)
                {
                    if (row.TypBerechnungSpeicherkonstante == (int)TypBerechnungSpeicherkonstanteKind.SpeicherkonstanteDirekt)
                    {
                        iSum += CheckAnzahlSpeicherN(row.Bezeichnung.ToString(), row.AnzahlSpeicherN, ProtokollKind.DataSet);
                        iSum += CheckSpeicherkonstante(row.Bezeichnung.ToString(), row.Speicherkonstante, ProtokollKind.DataSet);
                    }
                    else if (row.TypBerechnungSpeicherkonstante == (int)TypBerechnungSpeicherkonstanteKind.Fliesszeiten)
                    {
                        iSum += CheckLaengsteFliesszeitKanal(row.Bezeichnung.ToString(), row.LaengsteFliesszeitKanal, ProtokollKind.DataSet);
                        iSum += CheckFliesszeitOberflaeche(row.Bezeichnung.ToString(), row.FliesszeitOberflaeche, ProtokollKind.DataSet);
                    }
                    else if (row.TypBerechnungSpeicherkonstante == (int)TypBerechnungSpeicherkonstanteKind.Schwerpunktlaufzeit)
                    {
                        iSum += CheckSchwerpunktlaufzeit(row.Bezeichnung.ToString(), row.Schwerpunktlaufzeit, ProtokollKind.DataSet);
                    }
                }
                else
                {
                    // Natural areas with TypBerechnungKNat1 at 0 check the two storage chains and
                    // Beta; any other value checks watercourse length, slope and the two heights.
                    if (row.TypBerechnungKNat1 == 0)
                    {
                        iSum += CheckSpeicherkonstante1(row.Bezeichnung.ToString(), row.Speicherkonstante1, ProtokollKind.DataSet);
                        iSum += CheckSpeicherkonstante2(row.Bezeichnung.ToString(), row.Speicherkonstante2, ProtokollKind.DataSet);
                        iSum += CheckAnzahlSpeicherN1(row.Bezeichnung.ToString(), row.AnzahlSpeicherN1, ProtokollKind.DataSet);
                        iSum += CheckAnzahlSpeicherN2(row.Bezeichnung.ToString(), row.AnzahlSpeicherN2, ProtokollKind.DataSet);
                        iSum += CheckBeta(row.Bezeichnung.ToString(), row.Beta, ProtokollKind.DataSet);
                    }
                    else
                    {
                        iSum += CheckFliessgewaesserlaenge(row.Bezeichnung.ToString(), row.Fliessgewaesserlaenge, ProtokollKind.DataSet);
                        iSum += CheckGefaelleFliessgewaesserlaenge(row.Bezeichnung.ToString(), row.GefaelleFliessgewaesserlaenge, ProtokollKind.DataSet);
                        iSum += CheckHoeheOben(row.Bezeichnung.ToString(), row.HoeheOben, ProtokollKind.DataSet);
                        iSum += CheckHoeheUnten(row.Bezeichnung.ToString(), row.HoeheUnten, ProtokollKind.DataSet);
                    }
                }
            } //foreach (KosimInventory.FlaecheRow row in invent.Flaeche.Rows)

            return iSum;
        }

        /// <summary>
        /// Reports the uniqueness result to manager.CheckEindeutigkeit, then compares the name
        /// against chBezeichnung. Uniqueness here means that no row may carry the name yet.
        /// CheckAllElements uses CheckBezeichnung2 instead.
        /// </summary>
        public static int CheckBezeichnung(string bezeichnung, string elementbezeichnung, ProtokollKind pK)
        {
            var manager = InventoryManager.Manager;
            manager.CheckEindeutigkeit(IsUnique(ref manager, elementbezeichnung), (DataTable)manager.dsKosimInventory.Flaeche, elementbezeichnung);
            return Check.CompareBezeichnung(chObjectCaption, bezeichnung, InventoryManager.chrm.GetString("Bezeichnung"), elementbezeichnung, IsUnique(ref manager, elementbezeichnung), chBezeichnung, pK);
        }

        public static int CheckNameVorhanden(string bezeichnung, string elementbezeichnung, ProtokollKind pK)
        {
            // A name made only of whitespace counts as missing and produces an error message;
            // otherwise 0 is returned.
            if (elementbezeichnung.Trim() == string.Empty)
            {
                return Check.CreateMeldung(KosimObjektX.Flaeche, bezeichnung, KosimObjektX.Bezeichnung, Properties.KosimCheck.ObjektNameFehlt, Meldungstyp.Fehler, pK);
            }
            return 0;
        }

        public static int CheckBeschreibung(string bezeichnung, string elementbezeichnung, ProtokollKind pK)
        {
            var manager = InventoryManager.Manager;
            // A new CheckBeschreibung with argument 127 is built on every call rather than loaded
            // by ReadCheck.
            CheckBeschreibung chBeschreibung = new CheckBeschreibung(127);
            return Check.CheckBeschreibung(chObjectCaption, bezeichnung, KosimObjektX.Beschreibung, elementbezeichnung, chBeschreibung, pK);

        }

        public static int CheckBezeichnung2(string bezeichnung, string elementbezeichnung, ProtokollKind pK)
        {
            var manager = InventoryManager.Manager;
            // Uses IsUnique2, which allows one holder of the name, because the row being checked
            // is itself in the table.
            return Check.CompareBezeichnung(chObjectCaption, bezeichnung, InventoryManager.chrm.GetString("Bezeichnung"), elementbezeichnung, IsUnique2(ref manager, elementbezeichnung), chBezeichnung, pK);
        }

        public static int CheckFlaeche(string bezeichnung, double flaeche, ProtokollKind pK)
        {
            // This and the following Compare wrappers pass the caption, the row name, the
            // localized field label, the value and that field's static check object; they differ
            // only in the field.
            return Check.Compare(chObjectCaption, bezeichnung, InventoryManager.chrm.GetString("Flaeche"), flaeche, chFlaeche, pK);
        }

        public static int CheckSpeicherkonstante(string bezeichnung, double speicherkonstante, ProtokollKind pK)
        {
            return Check.Compare(chObjectCaption, bezeichnung, InventoryManager.chrm.GetString("Speicherkonstante"), speicherkonstante, chSpeicherkonstante, pK);
        }

        public static int CheckSpeicherkonstante1(string bezeichnung, double speicherkonstante1, ProtokollKind pK)
        {
            return Check.Compare(chObjectCaption, bezeichnung, InventoryManager.chrm.GetString("Speicherkonstante1"), speicherkonstante1, chSpeicherkonstante1, pK);
        }

        public static int CheckSpeicherkonstante2(string bezeichnung, double speicherkonstante2, ProtokollKind pK)
        {
            return Check.Compare(chObjectCaption, bezeichnung, InventoryManager.chrm.GetString("Speicherkonstante2"), speicherkonstante2, chSpeicherkonstante2, pK);
        }

        public static int CheckSchwerpunktlaufzeit(string bezeichnung, double schwerpunktlaufzeit, ProtokollKind pK)
        {
            return Check.Compare(chObjectCaption, bezeichnung, InventoryManager.chrm.GetString("Schwerpunktlaufzeit"), schwerpunktlaufzeit, chSchwerpunktlaufzeit, pK);
        }

        public static int CheckSchwerpunktlaufzeitDirektabfluss(string bezeichnung, double schwerpunktlaufzeitDirektabfluss, ProtokollKind pK)
        {
            return Check.Compare(chObjectCaption, bezeichnung, InventoryManager.chrm.GetString("SchwerpunktlaufzeitDirektabfluss"), schwerpunktlaufzeitDirektabfluss, chSchwerpunktlaufzeitDirektabfluss, pK);
        }

        public static int CheckSchwerpunktlaufzeitVerzoegerterabfluss(string bezeichnung, double schwerpunktlaufzeitVerzoegerterabfluss, ProtokollKind pK)
        {
            return Check.Compare(chObjectCaption, bezeichnung, InventoryManager.chrm.GetString("SchwerpunktlaufzeitVerzoegerterabfluss"), schwerpunktlaufzeitVerzoegerterabfluss, chSchwerpunktlaufzeitVerzoegerterabfluss, pK);
        }

        public static int CheckLaengsteFliesszeitKanal(string bezeichnung, double laengsteFliesszeitKanal, ProtokollKind pK)
        {
            return Check.Compare(chObjectCaption, bezeichnung, InventoryManager.chrm.GetString("LaengsteFliesszeitKanal"), laengsteFliesszeitKanal, chLaengsteFliesszeitKanal, pK);
        }

        public static int CheckFliesszeitOberflaeche(string bezeichnung, double fliesszeitOberflaeche, ProtokollKind pK)
        {
            return Check.Compare(chObjectCaption, bezeichnung, InventoryManager.chrm.GetString("FliesszeitOberflaeche"), fliesszeitOberflaeche, chFliesszeitOberflaeche, pK);
        }

        public static int CheckFliessgewaesserlaenge(string bezeichnung, double fliessgewaesserlaenge, ProtokollKind pK)
        {
            return Check.Compare(chObjectCaption, bezeichnung, InventoryManager.chrm.GetString("Fliessgewaesserlaenge"), fliessgewaesserlaenge, chFliessgewaesserlaenge, pK);
        }

        public static int CheckGefaelleFliessgewaesserlaenge(string bezeichnung, double gefaelleFliessgewaesserlaenge, ProtokollKind pK)
        {
            return Check.Compare(chObjectCaption, bezeichnung, InventoryManager.chrm.GetString("GefaelleFliessgewaesserlaenge"), gefaelleFliessgewaesserlaenge, chGefaelleFliessgewaesserlaenge, pK);
        }

        public static int CheckBeta(string bezeichnung, double beta, ProtokollKind pK)
        {
            return Check.Compare(chObjectCaption, bezeichnung, InventoryManager.chrm.GetString("Beta"), beta, chBeta, pK);
        }

        public static int CheckAnzahlSpeicherN(string bezeichnung, int anzahlSpeicherN, ProtokollKind pK)
        {
            return Check.Compare(chObjectCaption, bezeichnung, InventoryManager.chrm.GetString("AnzahlSpeicherN"), anzahlSpeicherN, chAnzahlSpeicherN, pK);
        }

        public static int CheckAnzahlSpeicherN1(string bezeichnung, int anzahlSpeicherN1, ProtokollKind pK)
        {
            return Check.Compare(chObjectCaption, bezeichnung, InventoryManager.chrm.GetString("AnzahlSpeicherN1"), anzahlSpeicherN1, chAnzahlSpeicherN1, pK);
        }

        public static int CheckAnzahlSpeicherN2(string bezeichnung, int anzahlSpeicherN2, ProtokollKind pK)
        {
            return Check.Compare(chObjectCaption, bezeichnung, InventoryManager.chrm.GetString("AnzahlSpeicherN2"), anzahlSpeicherN2, chAnzahlSpeicherN2, pK);
        }

        public static int CheckHoeheOben(string bezeichnung, double hoeheOben, ProtokollKind pK)
        {
            return Check.Compare(chObjectCaption, bezeichnung, InventoryManager.chrm.GetString("HoeheOben"), hoeheOben, chHoeheOben, pK);
        }

        public static int CheckHoeheUnten(string bezeichnung, double hoeheUnten, ProtokollKind pK)
        {
            return Check.Compare(chObjectCaption, bezeichnung, InventoryManager.chrm.GetString("HoeheUnten"), hoeheUnten, chHoeheUnten, pK);
        }

        public static int CheckIDParametersatzAbfluss(string bezeichnung, int idParametersatzAbfluss, ProtokollKind pK)
        {
            // The reference is checked against object type PARAMETERSATZABFLUSSBEFESTIGT, whatever
            // the area's kind.
            return Check.Compare(chObjectCaption, bezeichnung, InventoryManager.chrm.GetString("IDParametersatzAbfluss"), idParametersatzAbfluss, KosimObjekt.Objekttyp.PARAMETERSATZABFLUSSBEFESTIGT, chIDParametersatzAbfluss, pK);
        }

        public static int CheckIDRegen(string bezeichnung, int idRegen, ProtokollKind pK)
        {
            int iRet = 0;
            var manager = InventoryManager.Manager;
            // Under uniform rainfall this check is skipped and 0 returned; in that mode the rain
            // id comes from Simulationsgrunddaten, as in Create and
            // SetIDRegenUeberregnungGleichmaessig.
            if (Simulationsgrunddaten.Ueberregnung(ref manager) != UeberregnungKind.gleichmaessig)
            {
                iRet = Check.Compare(chObjectCaption, bezeichnung, InventoryManager.chrm.GetString("IDRegen"), idRegen, KosimObjekt.Objekttyp.REGENSCHREIBER, chIDRegen, pK);
            }
            return iRet;
        }

        public static int CheckIDGebiet(string bezeichnung, int idGebiet, FlaecheKind eFlaechenType, ProtokollKind pK)
        {
            int iRet = 0;
            // Only natural areas are checked: first the Gebiet id against chIDGebietNull, and only
            // if that yields 0, against the AUSSENGEBIET object type.
            if (eFlaechenType == FlaecheKind.natuerlich)
            {
                iRet = Check.Compare(chObjectCaption, bezeichnung, InventoryManager.chrm.GetString("IDGebietNull"), idGebiet, chIDGebietNull, pK);
                if (iRet == 0)
                {
                    iRet = Check.Compare(chObjectCaption, bezeichnung, InventoryManager.chrm.GetString("IDGebietAussengebiet"), idGebiet, KosimObjekt.Objekttyp.AUSSENGEBIET, chIDGebietAussengebiet, pK);
                }
            }
            return iRet;
        }

        public static int CheckIfRegenabflussParameterMatchesFlaechenTyp(string bezeichnung, int idParameter, FlaecheKind eFlaechenType, ProtokollKind pK)
        {
            // bMeldung is true only for natural areas and is passed with
            // PARAMETERSATZABFLUSSNATUERLICH to Check.CompareObjectTypes.
            bool bMeldung = (eFlaechenType == FlaecheKind.natuerlich);
            return Check.CompareObjectTypes(chObjectCaption, bezeichnung, InventoryManager.chrm.GetString("IDParametersatzAbfluss"), idParameter, KosimObjekt.Objekttyp.PARAMETERSATZABFLUSSNATUERLICH, chTypPasstNichtZuAbflussparameter, pK, bMeldung);
        }

        public static int CheckIfGebietMatchesFlaechenTyp(string bezeichnung, int idGebiet, FlaecheKind eFlaechenType, ProtokollKind pK)
        {
            // bMeldung is true only for natural areas and is passed with AUSSENGEBIET to
            // Check.CompareObjectTypes.
            bool bMeldung = (eFlaechenType == FlaecheKind.natuerlich);
            return Check.CompareObjectTypes(chObjectCaption, bezeichnung, InventoryManager.chrm.GetString("IDGebiet"), idGebiet, KosimObjekt.Objekttyp.AUSSENGEBIET, chTypPasstNichtZuGebiet, pK, bMeldung);
        }

        #endregion

        #region DataTableEvent

        internal static void DataTableColumnChanging(ref InventoryManager manager)
        {
            // Each call adds another handler, so calling this twice makes every check run twice
            // per change.
            manager.dsKosimInventory.Flaeche.ColumnChanging += new DataColumnChangeEventHandler(Column_Changing);
        }

        private static void Column_Changing(object sender, DataColumnChangeEventArgs e)
        {
            Check.checkInfo.Init();

            // Runs on every change to any column, before the value is stored; e.ProposedValue
            // holds the new value.
            switch (e.Column.ColumnName)
            {
                case "Bezeichnung":
                    // kein Check, da dieser sonst bei jedem Tastendruck in der Zelle gestartet wird
                    break;
                case "Flaeche":
                    // The proposed value is cast directly to the column's double or int type;
                    // columns not listed, the ids among them, are not checked while editing.
                    CheckFlaeche(e.Row["Bezeichnung"].ToString(), (double)e.ProposedValue, ProtokollKind.CheckInfo);
                    break;
                case "Speicherkonstante":
                    CheckSpeicherkonstante(e.Row["Bezeichnung"].ToString(), (double)e.ProposedValue, ProtokollKind.CheckInfo);
                    break;
                case "Speicherkonstante1":
                    CheckSpeicherkonstante1(e.Row["Bezeichnung"].ToString(), (double)e.ProposedValue, ProtokollKind.CheckInfo);
                    break;
                case "Speicherkonstante2":
                    CheckSpeicherkonstante2(e.Row["Bezeichnung"].ToString(), (double)e.ProposedValue, ProtokollKind.CheckInfo);
                    break;
                case "LaengsteFliesszeitKanal":
                    CheckLaengsteFliesszeitKanal(e.Row["Bezeichnung"].ToString(), (double)e.ProposedValue, ProtokollKind.CheckInfo);
                    break;
                case "FliesszeitOberflaeche":
                    CheckFliesszeitOberflaeche(e.Row["Bezeichnung"].ToString(), (double)e.ProposedValue, ProtokollKind.CheckInfo);
                    break;
                case "Fliessgewaesserlaenge":
                    CheckFliessgewaesserlaenge(e.Row["Bezeichnung"].ToString(), (double)e.ProposedValue, ProtokollKind.CheckInfo);
                    break;
                case "GefaelleFliessgewaesserlaenge":
                    CheckGefaelleFliessgewaesserlaenge(e.Row["Bezeichnung"].ToString(), (double)e.ProposedValue, ProtokollKind.CheckInfo);
                    break;
                case "Beta":
                    CheckBeta(e.Row["Bezeichnung"].ToString(), (double)e.ProposedValue, ProtokollKind.CheckInfo);
                    break;
                case "AnzahlSpeicherN":
                    CheckAnzahlSpeicherN(e.Row["Bezeichnung"].ToString(), (int)e.ProposedValue, ProtokollKind.CheckInfo);
                    break;
                case "AnzahlSpeicherN1":
                    CheckAnzahlSpeicherN1(e.Row["Bezeichnung"].ToString(), (int)e.ProposedValue, ProtokollKind.CheckInfo);
                    break;
                case "AnzahlSpeicherN2":
                    CheckAnzahlSpeicherN2(e.Row["Bezeichnung"].ToString(), (int)e.ProposedValue, ProtokollKind.CheckInfo);
                    break;
                case "HoeheOben":
                    CheckHoeheOben(e.Row["Bezeichnung"].ToString(), (double)e.ProposedValue, ProtokollKind.CheckInfo);
                    break;
                case "HoeheUnten":
                    CheckHoeheUnten(e.Row["Bezeichnung"].ToString(), (double)e.ProposedValue, ProtokollKind.CheckInfo);
                    break;
            } //switch (e.Typ...
        }
        #endregion
        #region Merge
        internal static void RefreshBindingForMerge(ref InventoryManager myInventoryManager, int idObject)
        {
            // Remaps the four reference columns of the main-table row with this id through
            // manager.CheckAndSetBinding.
            foreach (KosimInventory.FlaecheRow mergeRow in myInventoryManager.dsKosimInventory.Flaeche.Select("id = '" + idObject.ToString() + "'"))
            {
                mergeRow.IDGebiet = myInventoryManager.CheckAndSetBinding(mergeRow.IDGebiet);
                mergeRow.IDParametersatzAbfluss = myInventoryManager.CheckAndSetBinding(mergeRow.IDParametersatzAbfluss);
                mergeRow.IDRegen = myInventoryManager.CheckAndSetBinding(mergeRow.IDRegen);
                mergeRow.IDZiel = myInventoryManager.CheckAndSetBinding(mergeRow.IDZiel);
            } // foreach (KosimInventory.FlaecheRow mergeRow in ...
        }

        internal static void CheckAndSet_Merge( ref InventoryManager manager)
        {
            foreach (KosimInventory.FlaecheRow mergeRow in manager.dsMerge.Flaeche.Rows)
            {
                int mergeRowID = GetID(ref manager, mergeRow.Bezeichnung);
                // A merge row whose id is already used in the system gets a free id. References to
                // it in transports, the system and the screen are rewritten first, then the row
                // takes the new id and a name adjusted by CheckAndSetBezeichnung_Merge. Rows with
                // unused ids stay as they are.
                if (KosimSystem.Exists(ref manager, mergeRow.id))
                {
                    // beide IDs sind besetzt, muß eine ändern
                    int newID = KosimSystem.GetFreeID_Merge(ref manager);
                    UpdateRefereces_Merge(ref manager, mergeRow.id, newID);
                    mergeRow.id = newID;
                    mergeRow.Bezeichnung = manager.CheckAndSetBezeichnung_Merge(mergeRow.Bezeichnung, KosimObjekt.Objekttyp.FLAECHE, true);
                } // if (KosimSystem ...
            } // foreach (KosimInventory.FlaecheRow ...
        }

        private static void UpdateRefereces_Merge(ref InventoryManager manager, int idOld, int idNew)
        {
            // Transport
            Transport.UpdateID_Merge(ref manager, idOld, idNew);
            // System
              KosimSystem.UpdateID_Merge(ref manager, idOld, idNew);
              // The old id is rewritten to the new one in the Transport, KosimSystem and
              // KosimSystemScreen tables through their own UpdateID_Merge methods.
              KosimSystemScreen.UpdateID_Merge(ref manager, idOld, idNew);
        }

        internal static void UpdateID_Merge(ref InventoryManager myInventoryManager, int idOld, int idNew)
        {
            // Every reference column equal to idOld is rewritten whatever kind of object it points
            // to, so ids have to be distinct across object kinds for only the intended references
            // to change.
            foreach (KosimInventory.FlaecheRow mergeRow in myInventoryManager.dsMerge.Flaeche.Rows)
            {
                if (mergeRow.IDGebiet == idOld) mergeRow.IDGebiet = idNew;
                if (mergeRow.IDParametersatzAbfluss == idOld) mergeRow.IDParametersatzAbfluss = idNew;
                if (mergeRow.IDRegen == idOld) mergeRow.IDRegen = idNew;
                if (mergeRow.IDZiel == idOld) mergeRow.IDZiel = idNew;
            } // foreach (KosimInventory.FlaecheRow mergeRow in ...
        }

        internal static void ReadMergeInInventory(ref InventoryManager manager)
        {
            foreach (KosimInventory.FlaecheRow mergeRow in manager.dsMerge.Flaeche.Rows)
            {
                // A row belongs to one table, so each merge row is copied by ItemArray into a
                // fresh row of the main table; its system and screen entries are then carried over
                // under the same id.
                KosimInventory.FlaecheRow invRow = manager.dsKosimInventory.Flaeche.NewFlaecheRow();
                invRow.ItemArray = mergeRow.ItemArray;
                manager.dsKosimInventory.Flaeche.AddFlaecheRow(invRow);
                KosimSystem.ReadMergeInInventory(ref manager, invRow.id);
                KosimSystemScreen.ReadMergeInInventory(ref manager, invRow.id);
            }
        }
        #endregion
        public static void TranformationAltformate(InventoryManager manager)
        {
            foreach (KosimInventory.FlaecheRow flaeche in manager.dsKosimInventory.Flaeche.Rows)
            {
                // Wherever the second natural chain uses SpeicherkonstanteDirekt, the first
                // chain's method is set to Fliessgewaesserparameter; TypBerechnungKNat2 itself is
                // not changed.
                if (flaeche.TypBerechnungKNat2 == (int)TypBerechnungSpeicherkonstanteNatKind.SpeicherkonstanteDirekt)
                    flaeche.TypBerechnungKNat1 = (int)TypBerechnungSpeicherkonstanteNatKind.Fliessgewaesserparameter; 
            }
        }
    }
}
