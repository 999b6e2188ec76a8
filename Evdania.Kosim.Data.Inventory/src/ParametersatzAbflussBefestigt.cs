/*
 * Manages the rows of the ParametersatzAbflussBefestigt table in the manager's typed DataSet. Rows
 * are created from built-in defaults or from the single template row in dsVorbelegung, preset rows
 * keyed by Vorbelegungstyp are seeded and updated, and rows are read and written as CSV, binary
 * and XML. Every new inventory row gets its id from KosimSystem.Create and a matching StoffRW
 * record, and Delete removes both. While manager.Merge is set the readers fill dsMerge instead of
 * dsKosimInventory, and the *_Merge methods later renumber, rename and copy those rows across.
 * Value checks use static limit objects that ReadCheck fills; Column_Changing runs them on each
 * edit.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Evdania.IO;
using Evdania.IO.Logger;
using Evdania.Kosim.Data.Inventory.Properties;
using Evdania.Kosim.Data.Tools;

namespace Evdania.Kosim.Data.Inventory
{
    /// <summary>
    /// All members are static and work on the datasets of the InventoryManager passed in; the only
    /// state the class holds itself is the set of check captions and limit objects in the check
    /// region.
    /// </summary>
    public class ParametersatzAbflussBefestigt :KosimObjekt
	{
        public ParametersatzAbflussBefestigt()
		{
		}

		/// <summary>
		/// Fills every column of a fresh row with the built-in default: a benutzerdefiniert,
		/// befestigt row with id 0, PsiA 0.30, PsiE 0.85, VMuld 1.8 and VBen 0.5. The readers call
		/// it before parsing so a field that a format leaves out still has a valid value, and
		/// WriteHeader uses it only to obtain each column's type.
		/// </summary>
		private static void RowInit(ref KosimInventory.ParametersatzAbflussBefestigtRow row)
		{
			row.id = 0;
			row.parametersatztyp = (int)ParametertypKind.benutzerdefiniert;
			row.flaechentyp = (int)FlaechentypParamKind.befestigt;
			row.Bezeichnung = "";
			row.Beschreibung = "";
			row.IDVerdunstung = 0;
			row.PsiA = 0.30d;
			row.PsiE = 0.85d;
			row.VMuld = 1.8d;
			row.VBen = 0.5d;
			row.StartwertBenetzungspeicher = 0.0d;
			row.StartwertMuldenauffuellgrad = 0.0d;
			row.StartwertInfiltrationsrate = 1.0d;
			row.SpeicherkonstanteKonstant = true;
			row.CharakteristischeRegenspende = 100.0d;
			row.SpeicherkonstanteMin = 0.5d;
			row.SpeicherkonstanteMax = 2.0d;
			row.FaktorSpeicherkonstante = 0.0d;
			row.Vorbelegungstyp = 0;
			// Must follow the PsiE assignment: the copy makes the stored factor equal to 0.85, the
			// same value GetAbminderungsFaktor returns while AbmindFaktorFDStandard is true.
			row.AbmindFaktorFD = row.PsiE;
			row.AbmindFaktorFDStandard = true;
		}	

		#region -----  static Create/Delete/Exist	          -------

        /// <summary>
        /// Tests whether any row of the inventory table has this id; the first matching row returns
        /// true at once, so the loop body runs at most once and the row it reads is not used
        /// further.
        /// </summary>
        public static bool Exist(ref InventoryManager manager, int id)
		{
            using (IEnumerator<KosimInventory.ParametersatzAbflussBefestigtRow> enumerator =
                    manager.dsKosimInventory.ParametersatzAbflussBefestigt.Where(c => c.id == id).GetEnumerator())
            {
                while (enumerator.MoveNext())
				{
					KosimInventory.ParametersatzAbflussBefestigtRow x = enumerator.Current;
					return true;
				}
			}
			return false;
		}

        /// <summary>
        /// For Kosimdaten this reserves a new id through KosimSystem, builds the row, adds it with
        /// a StoffRW record and returns the id. For Vorbelegung it only appends a default row to
        /// the template table and returns 0; any other DatenKind adds nothing and also returns 0.
        /// </summary>
        public static int Create(ref InventoryManager manager,
            DatenKind datenKind)
		{
			int id = 0;
            if (datenKind == DatenKind.Kosimdaten)
            {
                KosimSystem.Create(ref manager, Objekttyp.PARAMETERSATZABFLUSSBEFESTIGT, out id);
                KosimInventory.ParametersatzAbflussBefestigtRow row = manager.dsKosimInventory.ParametersatzAbflussBefestigt.NewParametersatzAbflussBefestigtRow();
                // The template row is used only when dsVorbelegung holds exactly one row; with
                // zero or several rows the RowInit defaults apply instead.
                if (manager.dsVorbelegung.ParametersatzAbflussBefestigt.Rows.Count == 1)
                {
                    KosimInventory.ParametersatzAbflussBefestigtRow vblg_row = (KosimInventory.ParametersatzAbflussBefestigtRow)manager.dsVorbelegung.ParametersatzAbflussBefestigt.Rows[0];
                    RowVorbelegung(ref row, ref vblg_row);
                }
                else
                {
                    RowInit(ref row);
                }
                // The ItemArray copy from the template also brought over its id and Bezeichnung,
                // so both are replaced here by the reserved id and a generated name.
                row.id = id;
                // The name is the localized PAB_gross text followed by a space and the id, e.g. id
                // 42 gives that text plus " 42".
                row.Bezeichnung = manager.rm.GetString("PAB_gross")
                   + " " + id.ToString();
                manager.dsKosimInventory.ParametersatzAbflussBefestigt.AddParametersatzAbflussBefestigtRow(row);
                // StoffRW.Create is given the same id, which links the new substance record to
                // this parameter set; Delete later removes it through that id.
                StoffRW.Create(ref manager, id);
            }
            else if (datenKind == DatenKind.Vorbelegung)
            {
                KosimInventory.ParametersatzAbflussBefestigtRow row = manager.dsVorbelegung.ParametersatzAbflussBefestigt.NewParametersatzAbflussBefestigtRow();
                RowInit(ref row);
                manager.dsVorbelegung.ParametersatzAbflussBefestigt.AddParametersatzAbflussBefestigtRow(row);
            }
			return id;
		}

        /// <summary>
        /// Works like the two-argument Create, but writes the given Flaechentyp into the row and
        /// picks the name prefix from it: PAB_gross for befestigt, the PAT text for any other
        /// value.
        /// </summary>
        public static int Create(ref InventoryManager manager,
            DatenKind datenKind, FlaechentypParamKind flaechentyp)
        {
            int id = 0;
            if (datenKind == DatenKind.Kosimdaten)
            {
                KosimSystem.Create(ref manager, Objekttyp.PARAMETERSATZABFLUSSBEFESTIGT, out id);
                KosimInventory.ParametersatzAbflussBefestigtRow row = manager.dsKosimInventory.ParametersatzAbflussBefestigt.NewParametersatzAbflussBefestigtRow();
                if (manager.dsVorbelegung.ParametersatzAbflussBefestigt.Rows.Count == 1)
                {
                    KosimInventory.ParametersatzAbflussBefestigtRow vblg_row = (KosimInventory.ParametersatzAbflussBefestigtRow)manager.dsVorbelegung.ParametersatzAbflussBefestigt.Rows[0];
                    RowVorbelegung(ref row, ref vblg_row);
                }
                else
                {
                    RowInit(ref row);
                }
                row.id = id;
                row.Bezeichnung = flaechentyp == FlaechentypParamKind.befestigt ? manager.rm.GetString("PAB_gross") + " " + id.ToString() : manager.rm.GetString("PAT") + " " + id.ToString();
                row.flaechentyp = (int)flaechentyp;
                // Both branches assign the same four values, so in the Kosimdaten path PsiA, PsiE,
                // VMuld and VBen end up as 0.30, 0.85, 1.8 and 0.5 whatever the template row held;
                // the template's other columns, AbmindFaktorFD included, are kept.
                if (flaechentyp == FlaechentypParamKind.teilbefestigt)
                { // teilbefestigt
                    row.PsiA = 0.30d;
                    row.PsiE = 0.85d;
                    row.VMuld = 1.8d;
                    row.VBen = 0.5d;

                }
                else
                { //ansonsten wie bisher (befestigt)
                    row.PsiA = 0.30d;
                    row.PsiE = 0.85d;
                    row.VMuld = 1.8d;
                    row.VBen = 0.5d;
                }


                manager.dsKosimInventory.ParametersatzAbflussBefestigt.AddParametersatzAbflussBefestigtRow(row);
                StoffRW.Create(ref manager, id);
            }
            else if (datenKind == DatenKind.Vorbelegung)
            {
                KosimInventory.ParametersatzAbflussBefestigtRow row = manager.dsVorbelegung.ParametersatzAbflussBefestigt.NewParametersatzAbflussBefestigtRow();
                // In the Vorbelegung path the flaechentyp argument is not applied; the template
                // row keeps the befestigt default from RowInit.
                RowInit(ref row);
                manager.dsVorbelegung.ParametersatzAbflussBefestigt.AddParametersatzAbflussBefestigtRow(row);
            }
            return id;
        }


        /// <summary>
        /// Sets flaechentyp to befestigt on every inventory row whose Bezeichnung equals one of the
        /// three Gruendach preset names from Resources. The comparison is exact and case-sensitive,
        /// so a row that a user renamed is not matched.
        /// </summary>
        public static void CorrectGruendachParameter(ref InventoryManager manager)
        {
            using (IEnumerator<KosimInventory.ParametersatzAbflussBefestigtRow> enumerator =
                manager.dsKosimInventory.ParametersatzAbflussBefestigt.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    KosimInventory.ParametersatzAbflussBefestigtRow item = enumerator.Current;
                    if (item.Bezeichnung == Resources.GruendachExtKleiner10cmAufbauKurz
                        || item.Bezeichnung == Resources.GruendachExtGroesser10cmAufbauKurz
                        || item.Bezeichnung == Resources.GruendachIntensiv)
                    {
                        // Assigns only when the value differs, so rows that already say befestigt
                        // are left as they are.
                        if (item.flaechentyp != (int)FlaechentypParamKind.befestigt)
                            item.flaechentyp = (int)FlaechentypParamKind.befestigt;
                    }
                }
            }
        }

        /// <summary>
        /// Resets PsiA, PsiE, VMuld and VBen of eight preset types to the fixed values listed here,
        /// in that argument order; e.g. StandardNDS gets PsiA 0.25, PsiE 0.85, VMuld 1.8 and VBen
        /// 0.25. UpdateVBL calls it so that preset rows already in an inventory carry these values.
        /// </summary>
        public static void CorrectReadonlyAblussparameters(InventoryManager manager)
        {
            CorrectReadonlyAblussparameter(manager, TypVorbelegungParametersatzAbflussKind.StandardA102_KI, 0.25, 1.00, 1.8, 0.5);
            CorrectReadonlyAblussparameter(manager, TypVorbelegungParametersatzAbflussKind.StandardA102_KII, 0.25, 1.00, 1.8, 0.5);
            CorrectReadonlyAblussparameter(manager, TypVorbelegungParametersatzAbflussKind.StandardA102_KIII, 0.25, 1.00, 1.8, 0.5);

            CorrectReadonlyAblussparameter(manager, TypVorbelegungParametersatzAbflussKind.A102Referenzparameter, 0.25, 1.00, 1.8, 0.5);

            // Standard and StandardNDS use PsiE 0.85 instead of the 1.00 of the A102 and A128
            // group, and differ from each other only in VBen (0.7 against 0.25);
            // StandardSachsenAnhalt differs from StandardNDS only by PsiA 0.3.
            CorrectReadonlyAblussparameter(manager, TypVorbelegungParametersatzAbflussKind.Standard, 0.25, 0.85, 1.8, 0.7);
            CorrectReadonlyAblussparameter(manager, TypVorbelegungParametersatzAbflussKind.StandardA128, 0.25, 1.00, 1.8, 0.5);
            CorrectReadonlyAblussparameter(manager, TypVorbelegungParametersatzAbflussKind.StandardNDS, 0.25, 0.85, 1.8, 0.25);
            CorrectReadonlyAblussparameter(manager, TypVorbelegungParametersatzAbflussKind.StandardSachsenAnhalt, 0.3, 0.85, 1.8, 0.25);

        }

        /// <summary>
        /// Changes only the first row with the given Vorbelegungstyp. When no such row exists
        /// nothing happens and no row is created, so a preset missing from the inventory stays
        /// missing.
        /// </summary>
        private static void CorrectReadonlyAblussparameter(InventoryManager manager, TypVorbelegungParametersatzAbflussKind typ,
                                                            double PsiA, double PsiE, double Vmuld, double Vben)
        {
            KosimInventory.ParametersatzAbflussBefestigtRow parameterPAB = manager.dsKosimInventory.ParametersatzAbflussBefestigt.Where(x => x.Vorbelegungstyp == (int) typ).FirstOrDefault();
            if (parameterPAB != null)
            {
                parameterPAB.PsiA = PsiA;
                parameterPAB.PsiE = PsiE;
                parameterPAB.VMuld= Vmuld;
                parameterPAB.VBen = Vben;
            }
        }	

        /// <summary>
        /// Sets the StoffRW values of the CSB and AFS63 substances for seven preset types. After
        /// the type the arguments are the AFS63 Abtrag, the CSB Abtrag, the CSB Cr and the AFS63
        /// Cr; e.g. StandardA102_KI gets 280 for AFS63, 600 for CSB and 50 as AFS63 Cr. Null values
        /// are handed unchanged to StoffRW.Modify.
        /// </summary>
        public static void KorrektStdParameterStoffeReadonly(InventoryManager manager)
        {
           
            KorrektA102StdParameterStoff(manager, TypVorbelegungParametersatzAbflussKind.A102Referenzparameter, 478, 600, null, 85);
            KorrektA102StdParameterStoff(manager, TypVorbelegungParametersatzAbflussKind.StandardA102_KI, 280, 600, null, 50);
            KorrektA102StdParameterStoff(manager, TypVorbelegungParametersatzAbflussKind.StandardA102_KII, 530, 600, null, 95);
            KorrektA102StdParameterStoff(manager, TypVorbelegungParametersatzAbflussKind.StandardA102_KIII, 760, 600, null, 136);

            KorrektA102StdParameterStoff(manager, TypVorbelegungParametersatzAbflussKind.StandardA128, null, 600, null, null);
            KorrektA102StdParameterStoff(manager, TypVorbelegungParametersatzAbflussKind.StandardNDS, null, 500, null, null);
            KorrektA102StdParameterStoff(manager, TypVorbelegungParametersatzAbflussKind.StandardSachsenAnhalt, null, 500, null, null);
        }

        /// <summary>
        /// Collects all rows with the preset type but updates only the first; ToArray never returns
        /// null, so the guard is in effect a row-count test. CSB is modified before AFS63.
        /// </summary>
        private static void KorrektA102StdParameterStoff(InventoryManager manager, TypVorbelegungParametersatzAbflussKind typVbl, int? iAbtragAFS, int? iAbtragCSB, double? dCrCSB, double? dCrAFS)
        {
            KosimInventory.ParametersatzAbflussBefestigtRow[] parameterPAB = manager.dsKosimInventory.ParametersatzAbflussBefestigt.Where(x => x.Vorbelegungstyp == (int)typVbl).ToArray();
            if (parameterPAB != null && parameterPAB.Count() > 0)
            {
                StoffRW.Modify(manager, parameterPAB[0].id, Evdania.Kosim.Data.Inventory.Properties.Resources.CSB, iAbtragCSB, dCrCSB);
                StoffRW.Modify(manager, parameterPAB[0].id, Evdania.Kosim.Data.Inventory.Properties.Resources.AFS63, iAbtragAFS, dCrAFS);
            }
        }

        /// <summary>
        /// Sets the Bezeichnung of the first row whose Vorbelegungstyp matches vbltyp and returns
        /// that row's id, or -1 when no row has this type. ConvertVBL uses it to rename presets to
        /// the current resource names.
        /// </summary>
        public static int ChangeName(ref InventoryManager manager,
                                // in
                                string bezeichnung, string beschreibung,
                                TypVorbelegungParametersatzAbflussKind vbltyp, FlaechentypParamKind flaechentyp)
        {
            // Field<int> reads the column by name. The query is deferred, so Count and ElementAt
            // each run it again over the table.
            var parameters = manager.dsKosimInventory.ParametersatzAbflussBefestigt.Where(x => x.Field<int>("Vorbelegungstyp") == (int)vbltyp);
            if (parameters.Count() == 0)
            {
                return -1;
            }

            KosimInventory.ParametersatzAbflussBefestigtRow prow = parameters.ElementAt(0);

            // The assignment is skipped for an unchanged name, so when Column_Changing is
            // registered, re-applying the current name does not run the Bezeichnung check, whose
            // uniqueness test would find this very row.
            if (prow.Bezeichnung != bezeichnung)
            {
                prow.Bezeichnung = bezeichnung;
            }
            

            return prow.id;
        }

        /// <summary>
        /// Sets Pab for one substance in the StoffRW elements belonging to the first preset row of
        /// type vbltyp. The substance is looked up by exact name in Stoffgroessen; if several rows
        /// share that name the last one found wins. The method returns 0 on every path, whether or
        /// not the substance or the preset was found.
        /// </summary>
        public static int ChangeRwKonz(ref InventoryManager manager,
                                // in
                                TypVorbelegungParametersatzAbflussKind vbltyp,
                                string stoff, double dKonzentration)
        {
            int idStoff = -1;
            int id_pab = 0;
            using (IEnumerator<KosimInventory.StoffgroessenRow> enumerator =
              manager.dsKosimInventory.Stoffgroessen.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    KosimInventory.StoffgroessenRow prow = enumerator.Current;
                    if (prow.Bezeichnung == stoff)
                    {
                        idStoff = prow.id;
                    }
                }
            }
            // idStoff is still -1 when no Stoffgroessen row has the name, and nothing is changed.
            if (idStoff < 0)
                return 0;

            var parameters = manager.dsKosimInventory.ParametersatzAbflussBefestigt.AsEnumerable().
                Where(x => x.Field<int>("Vorbelegungstyp") == (int)vbltyp);
            // No preset of this type: return without touching any element.
            if (parameters.Count() < 1)
            {
                return 0;
            }

            KosimInventory.ParametersatzAbflussBefestigtRow prow_pab = parameters.ElementAt(0);
            id_pab = prow_pab.id;


            // Walks every StoffRW record; only those owned by the preset row, where IDRWObjekt
            // equals its id, are searched further.
            using (IEnumerator<KosimInventory.StoffRWRow> enumerator =
              manager.dsKosimInventory.StoffRW.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    KosimInventory.StoffRWRow frow = enumerator.Current;
                    if (frow.IDRWObjekt == id_pab)
                    {
                        // Elements are tied to their record through IDStoffRW and to the substance
                        // through idStoffgroesse, so this query selects exactly the entries for
                        // this substance in this record.
                        using (IEnumerator<KosimInventory.StoffRWElementRow> enumeratorSRW =
                          manager.dsKosimInventory.StoffRWElement.Where(srw => srw.idStoffgroesse == idStoff && srw.IDStoffRW == frow.id).GetEnumerator())
                        {
                            while (enumeratorSRW.MoveNext())
                            {
                                KosimInventory.StoffRWElementRow prowSRW = enumeratorSRW.Current;
                                // Pab is written only when it differs from dKonzentration.
                                if (prowSRW.idStoffgroesse == idStoff
                                    && prowSRW.Pab != dKonzentration)
                                {
                                    prowSRW.Pab = dKonzentration;
                                }
                            }
                        }

                    }
                }
            }
            
            return 0;
        }

        /// <summary>
        /// Adds one vorbelegt row with the given name, description, PsiA, PsiE, VMuld, VBen,
        /// Vorbelegungstyp and Flaechentyp, takes all other columns from RowInit, and adds its
        /// StoffRW record. Returns the new id, or 0 with nothing changed when a row with this
        /// Vorbelegungstyp already exists; that check lets CreateVBL and UpdateVBL run repeatedly
        /// without adding duplicate presets.
        /// </summary>
        public static int Create(ref InventoryManager manager,
								// in
								string bezeichnung, string beschreibung,
                                    double psia, double psie, double vmuld, double vben,
                                    TypVorbelegungParametersatzAbflussKind vbltyp, FlaechentypParamKind flaechentyp)
        {
            // wenn Parameter mit dem Vorbelegungstyp bereits vorhanden ist, wird nicht überschrieben.
            if (manager.dsKosimInventory.ParametersatzAbflussBefestigt.AsEnumerable().
                    Where(x => x.Field<int>("Vorbelegungstyp") == (int) vbltyp ).Count() > 0)
            {
                return 0;
            }

            int id = 0;
			// Unlike the other Create overloads this passes TypVorschlagId.Vorbelegung to
			// KosimSystem.Create; how that kind affects the id chosen is decided inside
			// KosimSystem.
			KosimSystem.Create(ref manager, Objekttyp.PARAMETERSATZABFLUSSBEFESTIGT, out id, TypVorschlagId.Vorbelegung);
			KosimInventory.ParametersatzAbflussBefestigtRow row = 
                manager.dsKosimInventory.ParametersatzAbflussBefestigt.NewParametersatzAbflussBefestigtRow();
			RowInit(ref row);
			row.id = id;
			row.Bezeichnung = bezeichnung;
			row.Beschreibung = beschreibung;
            row.PsiA = psia;
            row.PsiE = psie;
            row.VMuld = vmuld;
            row.VBen = vben;
			// Set after RowInit to replace its benutzerdefiniert default; the readers, Write(xml)
			// and the merge methods all treat vorbelegt rows differently from user rows.
			row.parametersatztyp = (int)ParametertypKind.vorbelegt;
			row.Vorbelegungstyp = (int)vbltyp;
            row.flaechentyp = (int)flaechentyp;

			manager.dsKosimInventory.ParametersatzAbflussBefestigt.AddParametersatzAbflussBefestigtRow(row);
			StoffRW.Create(ref manager, id);
			return id;
		}

		/// <summary>
		/// Removes the StoffRW record of the id first and then the row itself; an id with no row
		/// changes nothing.
		/// </summary>
		public static void Delete(ref InventoryManager manager, int id)
		{
            KosimInventory.ParametersatzAbflussBefestigtRow row = Get(ref manager, id);
			if (row != null)
			{
                StoffRW.Delete(ref manager, row.id);
				manager.dsKosimInventory.ParametersatzAbflussBefestigt.RemoveParametersatzAbflussBefestigtRow(row);
			}
		}

        /// <summary>
        /// Copies every column value of the template into row, id and Bezeichnung included, which
        /// is why Create overwrites both afterwards. ItemArray is positional, so both rows must
        /// have the same column layout, as they do when both come from the same typed table type.
        /// </summary>
        private static void RowVorbelegung(ref KosimInventory.ParametersatzAbflussBefestigtRow row,
            ref KosimInventory.ParametersatzAbflussBefestigtRow vblg_row)
        {
            row.ItemArray = vblg_row.ItemArray;
        }

        /// <summary>
        /// Linear scan over all rows; returns the first row with this id, or null when none has it.
        /// Delete relies on the null result to do nothing for unknown ids.
        /// </summary>
        public static KosimInventory.ParametersatzAbflussBefestigtRow Get(
                    ref InventoryManager manager, int id)
        {
            foreach (KosimInventory.ParametersatzAbflussBefestigtRow row in manager.dsKosimInventory.ParametersatzAbflussBefestigt.Rows)
            {
                if (row.id == id)
                {
                    return row;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the factor to use for the row with this id: PsiE while AbmindFaktorFDStandard is
        /// true, otherwise the stored AbmindFaktorFD. Ids below 1 and ids with no row give 0.0.
        /// Example: PsiE 0.85, AbmindFaktorFD 0.7 and the flag cleared give 0.7; with the flag set
        /// the same row gives 0.85.
        /// </summary>
        public static double GetAbminderungsFaktor(InventoryManager manager, int id)
		{
            if (id < 1)
            {
                return 0.0;
            }

            IEnumerable<KosimInventory.ParametersatzAbflussBefestigtRow> paramRefs 
                = manager.dsKosimInventory.ParametersatzAbflussBefestigt.AsEnumerable().Where(pab => pab.id == id);
            
            if (paramRefs.Count() == 0)
            {
                return 0.0;
            }

            KosimInventory.ParametersatzAbflussBefestigtRow param = paramRefs.First();
            if (param.AbmindFaktorFDStandard)
            {
                return param.PsiE;
            }

            return param.AbmindFaktorFD;
            
        }

        /// <summary>
        /// Returns the id of the first row whose Bezeichnung equals the argument by ordinal,
        /// case-sensitive comparison, or 0 when none does; CheckAndSet_Merge tests id &gt; 0 to
        /// tell a name match from no match.
        /// </summary>
        public static int GetID(ref InventoryManager manager, string bezeichnung)
		{
            KosimInventory.ParametersatzAbflussBefestigtRow res = manager.dsKosimInventory.ParametersatzAbflussBefestigt.FirstOrDefault(
                e => string.Equals(e.Bezeichnung, bezeichnung, StringComparison.Ordinal));

            if (res != null)
            {
                return res.id;
            }
                return 0;
			
		}

        /// <summary>
        /// Returns the id of the first row with this Vorbelegungstyp. When none exists, indexing
        /// the empty list throws, the exception message is logged and 0 is returned.
        /// </summary>
        public static int GetParBefIDVorbelegungs(InventoryManager manager, TypVorbelegungParametersatzAbflussKind typ)
        {
            try
            {
                return manager.dsKosimInventory.ParametersatzAbflussBefestigt.Where(par => par.Vorbelegungstyp == (int) typ).ToList()[0].id;
            }
            catch (Exception e)
            {
                Log.Message(e.Message);
            }
            return 0;
        }

        public static int GetIDDefaultBefestigt(ref InventoryManager manager)
        {
            return 0;
        }

        /// <summary>
        /// Returns the id of the first non-deleted row whose Vorbelegungstyp equals the literal in
        /// the filter expression, or 0 when there is none.
        /// </summary>
        public static int GetIDDefaultTeilbefestigt(ref InventoryManager manager)
        {

            string condition = String.Format("Vorbelegungstyp = {0}",
                               103);
            string sort = "";

            // CurrentRows already contains the Added state, so the combined flag makes the view
            // show every row that is not deleted; the same view setup is used by the lookups
            // below.
            DataView view = new DataView(manager.dsKosimInventory.ParametersatzAbflussBefestigt, condition, sort, DataViewRowState.Added | DataViewRowState.CurrentRows);
            if (view.Count == 0)
            {
                return 0;
            }

            return (int)view[0]["id"];
        }

        /// <summary>
        /// Returns the Bezeichnung of the row with this id, or null when there is none. The filter
        /// is built from the integer's text, so it needs no quoting.
        /// </summary>
        public static string GetBezeichnung(ref InventoryManager manager, int id)
		{
            string condition = "id = " + id.ToString();
            string sort = "id";

            DataView view = new DataView(manager.dsKosimInventory.ParametersatzAbflussBefestigt, condition, sort, DataViewRowState.Added | DataViewRowState.CurrentRows);
			if (view.Count == 0)
			{
				return null;
			}
			return (string)view[0]["Bezeichnung"];
		}

        /// <summary>
        /// Returns the parametersatztyp of the row with this id, cast from the stored int to the
        /// enum; an unknown id gives benutzerdefiniert.
        /// </summary>
        public static ParametertypKind GetParametertyp(ref InventoryManager manager, int id)
        {
            string condition = "id = " + id.ToString();
            string sort = "id";

            DataView view = new DataView(manager.dsKosimInventory.ParametersatzAbflussBefestigt, condition, sort, DataViewRowState.Added | DataViewRowState.CurrentRows);
            if (view.Count == 0)
            {
                return ParametertypKind.benutzerdefiniert;
            }
            return (ParametertypKind)view[0]["parametersatztyp"];
        }

        /// <summary>
        /// True only for an existing row of type benutzerdefiniert. An unknown id gives false here,
        /// whereas GetParametertyp reports benutzerdefiniert for the same id.
        /// </summary>
        public static bool IsParamBendef(ref InventoryManager manager, int id)
		{
            string condition = "id = " + id.ToString();
            string sort = "id";
            
            DataView view = new DataView(manager.dsKosimInventory.ParametersatzAbflussBefestigt, condition, sort, DataViewRowState.Added | DataViewRowState.CurrentRows);
			if (view.Count == 0)
			{
				return false;
			}

            if ((ParametertypKind)view[0]["parametersatztyp"] == ParametertypKind.benutzerdefiniert)
            {
                return true;
            }
			return false;
		}

        /// <summary>
        /// Returns the stored flaechentyp of the row with this id, or befestigt when no row has it.
        /// </summary>
        public static FlaechentypParamKind GetFlaechentyp(ref InventoryManager manager, int id)
        {
            string condition = "id = " + id.ToString();
            string sort = "id";

            DataView view = new DataView(manager.dsKosimInventory.ParametersatzAbflussBefestigt, condition, sort, DataViewRowState.Added | DataViewRowState.CurrentRows);
            if (view.Count == 0)
            {
                return FlaechentypParamKind.befestigt;
            }
            return (FlaechentypParamKind)view[0]["flaechentyp"];
        }

        /// <summary>
        /// True when no current row already has this name. The filter expression gets the name
        /// through CorrectFindStringName, and FindRows then looks up the raw name on the view's
        /// sort key Bezeichnung, so a row counts only if it passes both.
        /// </summary>
        public static bool IsUnique(ref InventoryManager manager, string bezeichnung)
        {
            string condition = "Bezeichnung = '" + CorrectFindStringName(bezeichnung) + "'";
            string sort = "Bezeichnung ASC";
            var dv = new DataView(manager.dsKosimInventory.ParametersatzAbflussBefestigt, condition, sort, DataViewRowState.Added | DataViewRowState.CurrentRows);
            if (dv.FindRows(bezeichnung).Length != 0)
            {
                return false;
            }

            return true;
        }

        #endregion -----  static Create/Delete/Exist	         -------

        #region -----  static Read/Write CSV			  -------

        /// <summary>
        /// Reads one CSV record into a new row of dsKosimInventory, or of dsMerge while
        /// manager.Merge is set. Reading starts at the id, so the record identifier that Write puts
        /// first must already have been consumed. The field order has to match Write(csv) exactly:
        /// id, parametersatztyp, flaechentyp, the two names, IDVerdunstung, the four runoff values,
        /// three start values, the Speicherkonstante group, Vorbelegungstyp and the two
        /// AbmindFaktorFD fields.
        /// </summary>
        public static void Read(ref InventoryManager manager, ref CSVReader csv)
		{
            KosimInventory.ParametersatzAbflussBefestigtRow row;
            if (!manager.Merge)
            {
                row = manager.dsKosimInventory.ParametersatzAbflussBefestigt.NewParametersatzAbflussBefestigtRow();
            }
            else
            {
                row = manager.dsMerge.ParametersatzAbflussBefestigt.NewParametersatzAbflussBefestigtRow();
            }
            // RowInit gives every column a value first; in this format all of them are then
            // overwritten from the file.
            RowInit(ref row);
            row.id = csv.ReadInt32();
            row.parametersatztyp = csv.ReadInt32();
            row.flaechentyp = csv.ReadInt32();
            row.Bezeichnung = csv.ReadString();
            row.Beschreibung = csv.ReadString();
            row.IDVerdunstung = csv.ReadInt32();
            row.PsiA = csv.ReadDouble();
            row.PsiE = csv.ReadDouble();
            row.VMuld = csv.ReadDouble();
            row.VBen = csv.ReadDouble();
            row.StartwertBenetzungspeicher = csv.ReadDouble();
            row.StartwertMuldenauffuellgrad = csv.ReadDouble();
            row.StartwertInfiltrationsrate = csv.ReadDouble();
            row.SpeicherkonstanteKonstant = csv.ReadBoolean();
            row.CharakteristischeRegenspende = csv.ReadDouble();
            row.SpeicherkonstanteMin = csv.ReadDouble();
            row.SpeicherkonstanteMax = csv.ReadDouble();
            row.FaktorSpeicherkonstante = csv.ReadDouble();
            row.Vorbelegungstyp = csv.ReadInt32();
            row.AbmindFaktorFD = csv.ReadDouble();
            row.AbmindFaktorFDStandard = csv.ReadBoolean();
            // A vorbelegt row whose CharakteristischeRegenspende is below 0.001, e.g. a stored
            // 0.0, is given 100.0, the RowInit default; user-defined rows keep the value read.
            if (row.parametersatztyp == (int)ParametertypKind.vorbelegt)
            {
                if (row.CharakteristischeRegenspende < 0.001)
                {
                    row.CharakteristischeRegenspende = 100.0;
                }
            }
            // The row goes back into the table that created it, chosen by the same Merge flag,
            // since a typed row cannot be added to a different table.
            if (!manager.Merge)
            {
                manager.dsKosimInventory.ParametersatzAbflussBefestigt.AddParametersatzAbflussBefestigtRow(row);
            }
            else
            {
                manager.dsMerge.ParametersatzAbflussBefestigt.AddParametersatzAbflussBefestigtRow(row);
            }
		}

        /// <summary>
        /// Writes an optional header line and then one line per inventory row, presets included,
        /// each starting with the localized CSV identifier and followed by the fields in the order
        /// Read(csv) consumes them.
        /// </summary>
        public static void Write(ref InventoryManager manager, ref CSVWriter csv, bool withHeader)
		{
            if (withHeader)
            {
                WriteHeader(ref manager, ref csv);
            }

            // Looked up once before the loop and repeated at the start of every line.
            string kennung = manager.rm.GetString("CSVKennungParametersatzAbflussBefestigt");
            foreach (KosimInventory.ParametersatzAbflussBefestigtRow row in manager.dsKosimInventory.ParametersatzAbflussBefestigt.Rows)
            {
                csv.WriteString(kennung);
                csv.WriteInt32(row.id);
                csv.WriteInt32(row.parametersatztyp);
                csv.WriteInt32(row.flaechentyp);
                csv.WriteString(row.Bezeichnung);
                csv.WriteString(row.Beschreibung);
                csv.WriteInt32(row.IDVerdunstung);
                csv.WriteDouble(row.PsiA);
                csv.WriteDouble(row.PsiE);
                csv.WriteDouble(row.VMuld);
                csv.WriteDouble(row.VBen);
                csv.WriteDouble(row.StartwertBenetzungspeicher);
                csv.WriteDouble(row.StartwertMuldenauffuellgrad);
                csv.WriteDouble(row.StartwertInfiltrationsrate);
                csv.WriteBoolean(row.SpeicherkonstanteKonstant);
                csv.WriteDouble(row.CharakteristischeRegenspende);
                csv.WriteDouble(row.SpeicherkonstanteMin);
                csv.WriteDouble(row.SpeicherkonstanteMax);
                csv.WriteDouble(row.FaktorSpeicherkonstante);
                csv.WriteInt32(row.Vorbelegungstyp);
                csv.WriteDouble(row.AbmindFaktorFD);
                csv.WriteBoolean(row.AbmindFaktorFDStandard);
                
                
                csv.NextLine();
            }
		}

        /// <summary>
        /// Writes one header line: a fixed marker, then for each column its localized caption
        /// joined by an underscore to the .NET TypeCode name of the default value, e.g. the PsiA
        /// caption followed by _Double, Bezeichnung by _String, SpeicherkonstanteKonstant by
        /// _Boolean. The scratch row from NewParametersatzAbflussBefestigtRow is never added to the
        /// table.
        /// </summary>
        private static void WriteHeader(ref InventoryManager manager, ref CSVWriter csv)
        {
            KosimInventory.ParametersatzAbflussBefestigtRow row = manager.dsKosimInventory.ParametersatzAbflussBefestigt.NewParametersatzAbflussBefestigtRow();
            RowInit(ref row);
            csv.WriteString("HEADER_PARAMETERSATZABFLUSSBEFESTIGT");

            csv.WriteString(manager.rm.GetString("id") + "_" + row.id.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("parametersatztyp") + "_" + row.parametersatztyp.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("flaechentyp") + "_" + row.flaechentyp.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("Bezeichnung") + "_" + row.Bezeichnung.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("Beschreibung") + "_" + row.Beschreibung.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("IDVerdunstung") + "_" + row.IDVerdunstung.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("PsiA") + "_" + row.PsiA.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("PsiE") + "_" + row.PsiE.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("VMuld") + "_" + row.VMuld.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("VBen") + "_" + row.VBen.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("StartwertBenetzungspeicher") + "_" + row.StartwertBenetzungspeicher.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("StartwertMuldenauffuellgrad") + "_" + row.StartwertMuldenauffuellgrad.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("StartwertInfiltrationsrate") + "_" + row.StartwertInfiltrationsrate.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("SpeicherkonstanteKonstant") + "_" + row.SpeicherkonstanteKonstant.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("CharakteristischeRegenspende") + "_" + row.CharakteristischeRegenspende.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("SpeicherkonstanteMin") + "_" + row.SpeicherkonstanteMin.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("SpeicherkonstanteMax") + "_" + row.SpeicherkonstanteMax.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("FaktorSpeicherkonstante") + "_" + row.FaktorSpeicherkonstante.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("Vorbelegungstyp") + "_" + row.Vorbelegungstyp.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("AbmindFaktorFD") + "_" + row.AbmindFaktorFD.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("AbmindFaktorFDStandard") + "_" + row.AbmindFaktorFDStandard.GetTypeCode().ToString());
            
            csv.NextLine();
        }

        #endregion -----  static Read/Write CSV			  -------	
        #region -----  static Read/Write bin			  -------

        /// <summary>
        /// Reads one binary record in the order Write(bin) produces it, starting at the id; the
        /// leading marker value must already have been read by the caller. The target table follows
        /// manager.Merge, as in the CSV reader.
        /// </summary>
        public static void Read(ref InventoryManager manager, ref System.IO.BinaryReader bin, Version version)
        {
            KosimInventory.ParametersatzAbflussBefestigtRow row;
            if (!manager.Merge)
            {
                row = manager.dsKosimInventory.ParametersatzAbflussBefestigt.NewParametersatzAbflussBefestigtRow();
            }
            else
            {
                row = manager.dsMerge.ParametersatzAbflussBefestigt.NewParametersatzAbflussBefestigtRow();
            }
            RowInit(ref row);
            row.id = bin.ReadInt32();
            row.parametersatztyp = bin.ReadInt32();
            row.flaechentyp = bin.ReadInt32();
            row.Bezeichnung = bin.ReadString();
            row.Beschreibung = bin.ReadString();
            row.IDVerdunstung = bin.ReadInt32();
            row.PsiA = bin.ReadDouble();
            row.PsiE = bin.ReadDouble();
            row.VMuld = bin.ReadDouble();
            row.VBen = bin.ReadDouble();
            row.StartwertBenetzungspeicher = bin.ReadDouble();
            row.StartwertMuldenauffuellgrad = bin.ReadDouble();
            row.StartwertInfiltrationsrate = bin.ReadDouble();
            row.SpeicherkonstanteKonstant = bin.ReadBoolean();
            row.CharakteristischeRegenspende = bin.ReadDouble();
            row.SpeicherkonstanteMin = bin.ReadDouble();
            row.SpeicherkonstanteMax = bin.ReadDouble();
            row.FaktorSpeicherkonstante = bin.ReadDouble();
            row.Vorbelegungstyp = bin.ReadInt32();
            // The two AbmindFaktorFD fields are read only from files of version 7.8.1 or later;
            // for earlier files the stream holds no such fields and reading them would shift every
            // following record.
            if (version.IsGreaterOrEqual(7, 8, 1))
            {
                row.AbmindFaktorFD = bin.ReadDouble();
                row.AbmindFaktorFDStandard = bin.ReadBoolean();
            }
            else
            {
                // PsiE has already been read at this point, so the factor copies the file's value
                // rather than the 0.85 default, matching what RowInit would give; e.g. a stored
                // PsiE of 0.75 yields AbmindFaktorFD 0.75 with the Standard flag set.
                row.AbmindFaktorFD = row.PsiE;
                row.AbmindFaktorFDStandard = true;
            }
            
            // Same repair of CharakteristischeRegenspende for vorbelegt rows as in the CSV reader.
            if (row.parametersatztyp == (int)ParametertypKind.vorbelegt)
            {
                if (row.CharakteristischeRegenspende < 0.001)
                {
                    row.CharakteristischeRegenspende = 100.0;
                }
            }

            if (!manager.Merge)
            {
                manager.dsKosimInventory.ParametersatzAbflussBefestigt.AddParametersatzAbflussBefestigtRow(row);
            }
            else
            {
                manager.dsMerge.ParametersatzAbflussBefestigt.AddParametersatzAbflussBefestigtRow(row);
            }
        }

        /// <summary>
        /// Writes every inventory row as one record: the int 100 and then the fields in the order
        /// Read(bin) consumes them, with the AbmindFaktorFD pair always at the end. No version is
        /// written here; Read(bin) receives it from its caller and reads the pair only for 7.8.1 or
        /// later.
        /// </summary>
        public static void Write(ref InventoryManager manager, ref BINWriter bin)
        {
            foreach (KosimInventory.ParametersatzAbflussBefestigtRow row in manager.dsKosimInventory.ParametersatzAbflussBefestigt.Rows)
            {
                // Read(bin) begins at the id, so whatever dispatches records has to consume this
                // leading 100 before calling it.
                bin.Write(100);
                bin.Write(row.id);
                bin.Write(row.parametersatztyp);
                bin.Write(row.flaechentyp);
                bin.Write(row.Bezeichnung);
                bin.Write(row.Beschreibung);
                bin.Write(row.IDVerdunstung);
                bin.Write(row.PsiA);
                bin.Write(row.PsiE);
                bin.Write(row.VMuld);
                bin.Write(row.VBen);
                bin.Write(row.StartwertBenetzungspeicher);
                bin.Write(row.StartwertMuldenauffuellgrad);
                bin.Write(row.StartwertInfiltrationsrate);
                bin.Write(row.SpeicherkonstanteKonstant);
                bin.Write(row.CharakteristischeRegenspende);
                bin.Write(row.SpeicherkonstanteMin);
                bin.Write(row.SpeicherkonstanteMax);
                bin.Write(row.FaktorSpeicherkonstante);
                bin.Write(row.Vorbelegungstyp);
                bin.Write(row.AbmindFaktorFD);
                bin.Write(row.AbmindFaktorFDStandard);
            }
        }

        #endregion -----  static Read/Write bin			  -------	
        #region -----  static Read/Write xml			  -------

        /// <summary>
        /// Reads one ParametersatzAbflussBefestigt element whose start tag is the reader's current
        /// node. id, parametersatztyp and flaechentyp come from attributes, every other value from
        /// child elements matched by exact name in any order; unknown children are ignored and
        /// absent ones keep their RowInit value. The row is added only when the record's closing
        /// tag is reached, so if the input ends first nothing is added.
        /// </summary>
        public static void Read(ref InventoryManager manager, ref System.Xml.XmlTextReader tr, DatenKind datenKind)
		{
            KosimInventory.ParametersatzAbflussBefestigtRow row;
            if (!manager.Merge)
            {
                row = manager.dsKosimInventory.ParametersatzAbflussBefestigt.NewParametersatzAbflussBefestigtRow();
            }
            else
            {
                row = manager.dsMerge.ParametersatzAbflussBefestigt.NewParametersatzAbflussBefestigtRow();
            }
            RowInit(ref row);
            row.id = XMLHelper.getAttributeInt32(tr, "id");
            row.parametersatztyp = XMLHelper.getAttributeInt32(tr, "parametersatztyp");
            row.flaechentyp = XMLHelper.getAttributeInt32(tr, "flaechentyp");

            // Each Read advances one node. End tags of child elements fall through to the final
            // break because their names differ from the record's own end tag.
            while (tr.Read())
			{

				switch (tr.NodeType)
				{
					case System.Xml.XmlNodeType.Element: 
					{
						if(tr.Name.CompareTo("Bezeichnung")==0)
                        {
                            row.Bezeichnung = XMLHelper.getElementString(tr);
                        }
                        else if(tr.Name.CompareTo("Beschreibung")==0)
                        {
                            row.Beschreibung = XMLHelper.getElementString(tr);
                        }
                        else if(tr.Name.CompareTo("IDVerdunstung")==0)
                        {
                            row.IDVerdunstung = XMLHelper.getElementInt32(tr);
                        }
                        else if(tr.Name.CompareTo("PsiA")==0)
                        {
                            row.PsiA = XMLHelper.getElementDouble(tr);
                        }
                        else if(tr.Name.CompareTo("PsiE")==0)
                        {
                            row.PsiE = XMLHelper.getElementDouble(tr);
                        }
                        else if(tr.Name.CompareTo("VMuld")==0)
                        {
                            row.VMuld = XMLHelper.getElementDouble(tr);
                        }
                        else if (tr.Name.CompareTo("VBen") == 0)
                        {
                            row.VBen = XMLHelper.getElementDouble(tr);
                        }
                        else if(tr.Name.CompareTo("StartwertBenetzungspeicher")==0)
                        {
                            row.StartwertBenetzungspeicher = XMLHelper.getElementDouble(tr);
                        }
                        else if(tr.Name.CompareTo("StartwertMuldenauffuellgrad")==0)
                        {
                            row.StartwertMuldenauffuellgrad = XMLHelper.getElementDouble(tr);
                        }
                        else if(tr.Name.CompareTo("StartwertInfiltrationsrate")==0)
                        {
                            row.StartwertInfiltrationsrate = XMLHelper.getElementDouble(tr);
                        }
                        else if(tr.Name.CompareTo("SpeicherkonstanteKonstant")==0)
                        {
                            row.SpeicherkonstanteKonstant = XMLHelper.getElementBoolean(tr);
                        }
                        else if(tr.Name.CompareTo("CharakteristischeRegenspende")==0)
                        {
                            row.CharakteristischeRegenspende = XMLHelper.getElementDouble(tr);
                        }
                        else if(tr.Name.CompareTo("SpeicherkonstanteMin")==0)
                        {
                            row.SpeicherkonstanteMin = XMLHelper.getElementDouble(tr);
                        }
                        else if(tr.Name.CompareTo("SpeicherkonstanteMax")==0)
                        {
                            row.SpeicherkonstanteMax = XMLHelper.getElementDouble(tr);
                        }
                        else if(tr.Name.CompareTo("FaktorSpeicherkonstante")==0)
                        {
                            row.FaktorSpeicherkonstante = XMLHelper.getElementDouble(tr);
                        }
                        else if (tr.Name.CompareTo("PAVorbelegungstyp") == 0)
                        {
                            row.Vorbelegungstyp = XMLHelper.getElementInt32(tr);
                        }
                        else if (tr.Name.CompareTo("AbmindFaktorFD") == 0)
                        {
                            row.AbmindFaktorFD = XMLHelper.getElementDouble(tr);
                        }
                        else if (tr.Name.CompareTo("AbmindFaktorFDStandard") == 0)
                        {
                            row.AbmindFaktorFDStandard = XMLHelper.getElementBoolean(tr);
                        }
			            break;
					}
					case System.Xml.XmlNodeType.EndElement: 
					{
						// Only the record's own end tag finishes the row; its name must match the
						// element name Write(xml) uses.
						if(tr.Name.CompareTo("ParametersatzAbflussBefestigt")==0)
						{
                            if (row.parametersatztyp == (int)ParametertypKind.vorbelegt)
                            {
                                if (row.CharakteristischeRegenspende < 0.001)
                                {
                                    row.CharakteristischeRegenspende = 100.0;
                                }
                            }
                            if (!manager.Merge)
                            {
                                // A row read as Vorbelegung into the main inventory gets a fresh
                                // id from KosimSystem, replacing the id read from the attribute;
                                // in the merge path the file's id is kept and CheckAndSet_Merge
                                // resolves it later.
                                if(datenKind == DatenKind.Vorbelegung)
                                {
                                    int id = 0;
                                    KosimSystem.Create(ref manager, Objekttyp.PARAMETERSATZABFLUSSBEFESTIGT, out id);
                                    row.id = id;
                                }
                                manager.dsKosimInventory.ParametersatzAbflussBefestigt.AddParametersatzAbflussBefestigtRow(row);
                            }
                            else
                            {
                                manager.dsMerge.ParametersatzAbflussBefestigt.AddParametersatzAbflussBefestigtRow(row);
                            }
				            return;
						}
			            break;
					}
				}
			}
		}

        /// <summary>
        /// Writes one ParametersatzAbflussBefestigt element per inventory row. Doubles are
        /// formatted with manager.nf, so that format decides the decimal separator the reader's
        /// getElementDouble must accept.
        /// </summary>
        public static void Write(ref InventoryManager manager, ref System.Xml.XmlTextWriter tw,
                                DatenKind datenKind)
        {
              foreach (KosimInventory.ParametersatzAbflussBefestigtRow row in manager.dsKosimInventory.ParametersatzAbflussBefestigt.Rows)
              {
                  // The condition reduces to: datenKind is not Vorbelegung, or the row is not
                  // vorbelegt. Vorbelegung output therefore carries only non-preset rows, while
                  // every other DatenKind writes all rows.
                  if (datenKind != DatenKind.Vorbelegung ||
                  (datenKind == DatenKind.Vorbelegung &&
                   row.parametersatztyp != (int)ParametertypKind.vorbelegt))
                  {
                      tw.WriteStartElement("ParametersatzAbflussBefestigt");
                      tw.WriteAttributeString("id", row.id.ToString());
                      tw.WriteAttributeString("parametersatztyp", row.parametersatztyp.ToString());
                      tw.WriteAttributeString("flaechentyp", row.flaechentyp.ToString());
                      tw.WriteElementString("Bezeichnung", row.Bezeichnung);
                      tw.WriteElementString("Beschreibung", row.Beschreibung);
                      tw.WriteElementString("IDVerdunstung", row.IDVerdunstung.ToString());
                      tw.WriteElementString("PsiA", row.PsiA.ToString(manager.nf));
                      tw.WriteElementString("PsiE", row.PsiE.ToString(manager.nf));
                      tw.WriteElementString("VMuld", row.VMuld.ToString(manager.nf));
                      tw.WriteElementString("VBen", row.VBen.ToString(manager.nf));
                      tw.WriteElementString("StartwertBenetzungspeicher", row.StartwertBenetzungspeicher.ToString(manager.nf));
                      tw.WriteElementString("StartwertMuldenauffuellgrad", row.StartwertMuldenauffuellgrad.ToString(manager.nf));
                      tw.WriteElementString("StartwertInfiltrationsrate", row.StartwertInfiltrationsrate.ToString(manager.nf));
                      // bool.ToString writes True or False; getElementBoolean on the reading side
                      // has to accept that form.
                      tw.WriteElementString("SpeicherkonstanteKonstant", row.SpeicherkonstanteKonstant.ToString());
                      tw.WriteElementString("CharakteristischeRegenspende", row.CharakteristischeRegenspende.ToString(manager.nf));
                      tw.WriteElementString("SpeicherkonstanteMin", row.SpeicherkonstanteMin.ToString(manager.nf));
                      tw.WriteElementString("SpeicherkonstanteMax", row.SpeicherkonstanteMax.ToString(manager.nf));
                      tw.WriteElementString("FaktorSpeicherkonstante", row.FaktorSpeicherkonstante.ToString(manager.nf));
                      tw.WriteElementString("PAVorbelegungstyp", row.Vorbelegungstyp.ToString());
                      tw.WriteElementString("AbmindFaktorFD", row.AbmindFaktorFD.ToString(manager.nf));
                      tw.WriteElementString("AbmindFaktorFDStandard", row.AbmindFaktorFDStandard.ToString());

                    
                    tw.WriteEndElement();
                  }
              }
        }

        #endregion -----  static Read/Write xml			  -------		

        #region -----  static Read/Check check data			  -------

        /// <summary>
        /// Caption and limit objects shared by all value checks. They start out default-constructed
        /// and are filled by ReadCheck from the check definition XML, so checks that run before
        /// ReadCheck use those defaults; the same objects serve every row and every caller.
        /// </summary>
        public static string chObjectCaption = "";
        public static CheckBezeichnung chBezeichnung = new CheckBezeichnung();
        public static CheckDouble chPsiA = new CheckDouble();
        public static CheckDouble chPsiE = new CheckDouble();
        public static CheckDouble chVBen = new CheckDouble();
        public static CheckDouble chVMuld = new CheckDouble();
        public static CheckDouble chStartwertBenetzungspeicher = new CheckDouble();
        public static CheckDouble chStartwertMuldenauffuellgrad = new CheckDouble();
        public static CheckDouble chStartwertInfiltrationsrate = new CheckDouble();
        public static CheckDouble chCharakteristischeRegenspende = new CheckDouble();
        public static CheckDouble chSpeicherkonstanteMin = new CheckDouble();
        public static CheckDouble chSpeicherkonstanteMax = new CheckDouble();
        public static CheckDouble chFaktorSpeicherkonstante = new CheckDouble();
        public static CheckReferenz chIDVerdunstung = new CheckReferenz();

        /// <summary>
        /// Reads the check definition of this object: the caption first, then every Element child
        /// whose typ attribute names a value, each handed to the matching limit object, which reads
        /// its attributes from the reader. Element nodes with other names or with a typ not listed
        /// here are skipped.
        /// </summary>
        public static void ReadCheck(ref System.Xml.XmlTextReader tr)
        {
            chObjectCaption = Check.ReadObjectCaption(ref tr);
            while (tr.Read())
            {

                switch (tr.NodeType)
                {
                    case System.Xml.XmlNodeType.Element:
                        {

                            if (tr.Name.CompareTo("Element") == 0)
                            {
                                string typ = tr.GetAttribute("typ");

                                if (typ == "PsiA")
                                {
                                    chPsiA.GetAttribute(ref tr);
                                }
                                else if (typ == "PsiE")
                                {
                                    chPsiE.GetAttribute(ref tr);
                                }
                                else if (typ == "VBen")
                                {
                                    chVBen.GetAttribute(ref tr);
                                }
                                else if (typ == "VMuld")
                                {
                                    chVMuld.GetAttribute(ref tr);
                                }
                                else if (typ == "StartwertBenetzungspeicher")
                                {
                                    chStartwertBenetzungspeicher.GetAttribute(ref tr);
                                }
                                else if (typ == "StartwertMuldenauffuellgrad")
                                {
                                    chStartwertMuldenauffuellgrad.GetAttribute(ref tr);
                                }
                                else if (typ == "StartwertInfiltrationsrate")
                                {
                                    chStartwertInfiltrationsrate.GetAttribute(ref tr);
                                }
                                else if (typ == "CharakteristischeRegenspende")
                                {
                                    chCharakteristischeRegenspende.GetAttribute(ref tr);
                                }
                                else if (typ == "SpeicherkonstanteMin")
                                {
                                    chSpeicherkonstanteMin.GetAttribute(ref tr);
                                }
                                else if (typ == "SpeicherkonstanteMax")
                                {
                                    chSpeicherkonstanteMax.GetAttribute(ref tr);
                                }
                                else if (typ == "FaktorSpeicherkonstante")
                                {
                                    chFaktorSpeicherkonstante.GetAttribute(ref tr);
                                }


                            }
                            break;
                        }
                    // Returns at the first end tag met, whichever element it closes, leaving the
                    // reader positioned on it.
                    case System.Xml.XmlNodeType.EndElement:
                        {
                            return;
                        }
                }
            }
        }

        /// <summary>
        /// Runs the value checks on every row of the given dataset in the DataSet protocol and
        /// returns the sum of their results, so the total grows with each reported finding across
        /// all rows.
        /// </summary>
        public static int CheckAllElements(ref KosimInventory invent)
        {
            int check = 0;
            foreach (KosimInventory.ParametersatzAbflussBefestigtRow row in invent.ParametersatzAbflussBefestigt.Rows)
            {
                check += ParametersatzAbflussBefestigt.CheckBeschreibung((row.Bezeichnung).ToString(), row.Beschreibung, ProtokollKind.DataSet);
                check += ParametersatzAbflussBefestigt.CheckPsiA((row.Bezeichnung).ToString(), row.PsiA, ProtokollKind.DataSet);
                check += ParametersatzAbflussBefestigt.CheckPsiE((row.Bezeichnung).ToString(), row.PsiE, ProtokollKind.DataSet);
                // While AbmindFaktorFDStandard is set the effective factor is PsiE, which
                // CheckPsiE already covers, so the stored factor is checked only when it is really
                // used.
                if (!row.AbmindFaktorFDStandard)
                {
                    check += ParametersatzAbflussBefestigt.CheckAbminderungsfaktorFd((row.Bezeichnung).ToString(), row.AbmindFaktorFD, ProtokollKind.DataSet);
                }
                check += ParametersatzAbflussBefestigt.CheckVBen((row.Bezeichnung).ToString(), row.VBen, ProtokollKind.DataSet);
                check += ParametersatzAbflussBefestigt.CheckVMuld((row.Bezeichnung).ToString(), row.VMuld, ProtokollKind.DataSet);
                check += ParametersatzAbflussBefestigt.CheckStartwertBenetzungspeicher((row.Bezeichnung).ToString(), row.StartwertBenetzungspeicher, ProtokollKind.DataSet);
                check += ParametersatzAbflussBefestigt.CheckStartwertMuldenauffuellgrad((row.Bezeichnung).ToString(), row.StartwertMuldenauffuellgrad, ProtokollKind.DataSet);
                check += ParametersatzAbflussBefestigt.CheckCharakteristischeRegenspende((row.Bezeichnung).ToString(), row.CharakteristischeRegenspende, ProtokollKind.DataSet);
                check += ParametersatzAbflussBefestigt.CheckSpeicherkonstanteMin((row.Bezeichnung).ToString(), row.SpeicherkonstanteMin, ProtokollKind.DataSet);
                check += ParametersatzAbflussBefestigt.CheckSpeicherkonstanteMax((row.Bezeichnung).ToString(), row.SpeicherkonstanteMax, ProtokollKind.DataSet);
                check += ParametersatzAbflussBefestigt.CheckFaktorSpeicherkonstante((row.Bezeichnung).ToString(), row.FaktorSpeicherkonstante, ProtokollKind.DataSet);
            }
            return check;
        }

        /// <summary>
        /// Builds a new CheckBeschreibung with 127 on every call rather than using a limit object
        /// filled by ReadCheck, and returns the result of Check.CheckBeschreibung with the caption
        /// from KosimObjektX.
        /// </summary>
        public static int CheckBeschreibung(string bezeichnung, string elementbezeichnung, ProtokollKind pK)
        {
            InventoryManager manager = InventoryManager.Manager;

            CheckBeschreibung chBeschreibung = new CheckBeschreibung(127);
            return Check.CheckBeschreibung(chObjectCaption, bezeichnung, KosimObjektX.Beschreibung, elementbezeichnung, chBeschreibung, pK);
        }

        /// <summary>
        /// The proposed name is first passed with its IsUnique result to CheckEindeutigkeit on the
        /// manager, then compared against chBezeichnung; IsUnique runs once for each of the two
        /// calls, both against the table as it stands before the change.
        /// </summary>
        public static int CheckBezeichnung(string bezeichnung, string elementbezeichnung, ProtokollKind pK)
        {
            InventoryManager manager = InventoryManager.Manager;

            manager.CheckEindeutigkeit(IsUnique(ref manager, elementbezeichnung), manager.dsKosimInventory.ParametersatzAbflussBefestigt, elementbezeichnung);
            return Check.CompareBezeichnung(chObjectCaption, bezeichnung, InventoryManager.chrm.GetString("Bezeichnung"), elementbezeichnung, IsUnique(ref manager, elementbezeichnung), chBezeichnung, pK);
        }

        /// <summary>
        /// Like every single-value check below, passes the object caption, the row name, the
        /// localized column caption from chrm, the value and the limit object filled by ReadCheck
        /// to Check.Compare and returns its result.
        /// </summary>
        public static int CheckPsiA(string bezeichnung, double psiA, ProtokollKind pK)
        {
            return Check.Compare(chObjectCaption, bezeichnung, InventoryManager.chrm.GetString("PsiA"), psiA, chPsiA, pK);
        }

        public static int CheckPsiE(string bezeichnung, double psiE, ProtokollKind pK)
        {
            return Check.Compare(chObjectCaption, bezeichnung, InventoryManager.chrm.GetString("PsiE"), psiE, chPsiE, pK);
        }

        /// <summary>
        /// Uses fixed limits instead of ReadCheck data: ru to ro spans 0.0 to 1.0 and gu to go
        /// spans 0.6 to 1.0, with the flags set as given. For example 0.5 lies within ru to ro but
        /// below gu 0.6, while 0.8 lies within both. The column caption travels in the limit
        /// object, so the caption argument is empty.
        /// </summary>
        public static int CheckAbminderungsfaktorFd(string bezeichnung, double dAbmindFaktorFd, ProtokollKind pK)
        {
            string caption = KosimObjektX.AbminderungsfaktorFD;
            CheckDouble chAbmdFdMt = new CheckDouble() { ru = 0.0, ro = 1.0, gu = 0.6, go = 1.0, bro = true, bru = true, bgo = false, bgu = true, caption=caption };
            return Check.Compare(chObjectCaption, bezeichnung, "", dAbmindFaktorFd, chAbmdFdMt, pK);
        }
        public static int CheckVBen(string bezeichnung, double vBen, ProtokollKind pK)
        {
            return Check.Compare(chObjectCaption, bezeichnung, InventoryManager.chrm.GetString("VBen"), vBen, chVBen, pK);
        }

        public static int CheckVMuld(string bezeichnung, double vMuld, ProtokollKind pK)
        {
            return Check.Compare(chObjectCaption, bezeichnung, InventoryManager.chrm.GetString("VMuld"), vMuld, chVMuld, pK);
        }

        public static int CheckStartwertBenetzungspeicher(string bezeichnung, double startwertBenetzungspeicher, ProtokollKind pK)
        {
            return Check.Compare(chObjectCaption, bezeichnung, InventoryManager.chrm.GetString("StartwertBenetzungspeicher"), startwertBenetzungspeicher, chStartwertBenetzungspeicher, pK);
        }

        public static int CheckStartwertMuldenauffuellgrad(string bezeichnung, double startwertMuldenauffuellgrad, ProtokollKind pK)
        {
            return Check.Compare(chObjectCaption, bezeichnung, InventoryManager.chrm.GetString("StartwertMuldenauffuellgrad"), startwertMuldenauffuellgrad, chStartwertMuldenauffuellgrad, pK);
        }

        public static int CheckStartwertInfiltrationsrate(string bezeichnung, double startwertInfiltrationsrate, ProtokollKind pK)
        {
            return Check.Compare(chObjectCaption, bezeichnung, InventoryManager.chrm.GetString("StartwertInfiltrationsrate"), startwertInfiltrationsrate, chStartwertInfiltrationsrate, pK);
        }

        public static int CheckCharakteristischeRegenspende(string bezeichnung, double charakteristischeRegenspende, ProtokollKind pK)
        {
            return Check.Compare(chObjectCaption, bezeichnung, InventoryManager.chrm.GetString("CharakteristischeRegenspende"), charakteristischeRegenspende, chCharakteristischeRegenspende, pK);
        }

        public static int CheckSpeicherkonstanteMin(string bezeichnung, double speicherkonstanteMin, ProtokollKind pK)
        {
            return Check.Compare(chObjectCaption, bezeichnung, InventoryManager.chrm.GetString("SpeicherkonstanteMin"), speicherkonstanteMin, chSpeicherkonstanteMin, pK);
        }

        public static int CheckSpeicherkonstanteMax(string bezeichnung, double speicherkonstanteMax, ProtokollKind pK)
        {
            return Check.Compare(chObjectCaption, bezeichnung, InventoryManager.chrm.GetString("SpeicherkonstanteMax"), speicherkonstanteMax, chSpeicherkonstanteMax, pK);
        }

        public static int CheckFaktorSpeicherkonstante(string bezeichnung, double faktorSpeicherkonstante, ProtokollKind pK)
        {
            return Check.Compare(chObjectCaption, bezeichnung, InventoryManager.chrm.GetString("FaktorSpeicherkonstante"), faktorSpeicherkonstante, chFaktorSpeicherkonstante, pK);
        }

        /// <summary>
        /// Compares the id against objects of type VERDUNSTUNG through the reference overload of
        /// Check.Compare, using chIDVerdunstung as its limit object.
        /// </summary>
        public static int CheckIDVerdunstung(string bezeichnung, int iDVerdunstung, ProtokollKind pK)
        {
            return Check.Compare(chObjectCaption, bezeichnung, InventoryManager.chrm.GetString("IDVerdunstung"), iDVerdunstung, Objekttyp.VERDUNSTUNG, chIDVerdunstung, pK);
        }

        #endregion -----  static Read/Check check data       -------		

        #region -----  static Check before changing data	  -------

        /// <summary>
        /// Adds Column_Changing to the table's ColumnChanging event; each call adds another
        /// subscription, so calling it twice would run every check twice per change.
        /// </summary>
        internal static void DataTableColumnChanging(ref InventoryManager manager)
        {
            manager.dsKosimInventory.ParametersatzAbflussBefestigt.ColumnChanging += new DataColumnChangeEventHandler(Column_Changing);
        }

        /// <summary>
        /// Runs before a proposed value is stored in a column. It resets the shared checkInfo and
        /// then checks the new value of the changed column in the CheckInfo protocol; columns not
        /// listed, such as flaechentyp or Vorbelegungstyp, are not checked.
        /// </summary>
        private static void Column_Changing(object sender, DataColumnChangeEventArgs e)
        {
            Check.checkInfo.Init();

            switch (e.Column.ColumnName)
            {
                case "Bezeichnung":
                    {
                        // e.Row["Bezeichnung"] still holds the old name while ProposedValue holds
                        // the new one. The casts expect the proposed value to have the column's
                        // type, so a DBNull value would make them throw.
                        CheckBezeichnung(e.Row["Bezeichnung"].ToString(), (string)e.ProposedValue, ProtokollKind.CheckInfo);
                        break;
                    }
                case "PsiA":
                    {
                        CheckPsiA(e.Row["Bezeichnung"].ToString(), (double)e.ProposedValue, ProtokollKind.CheckInfo);
                        break;
                    }
                case "PsiE":
                    {
                        CheckPsiE(e.Row["Bezeichnung"].ToString(), (double)e.ProposedValue, ProtokollKind.CheckInfo);
                        break;
                    }
                case "VBen":
                    {
                        CheckVBen(e.Row["Bezeichnung"].ToString(), (double)e.ProposedValue, ProtokollKind.CheckInfo);
                        break;
                    }
                case "VMuld":
                    {
                        CheckVMuld(e.Row["Bezeichnung"].ToString(), (double)e.ProposedValue, ProtokollKind.CheckInfo);
                        break;
                    }
                case "StartwertBenetzungspeicher":
                    {
                        CheckStartwertBenetzungspeicher(e.Row["Bezeichnung"].ToString(), (double)e.ProposedValue, ProtokollKind.CheckInfo);
                        break;
                    }
                case "StartwertMuldenauffuellgrad":
                    {
                        CheckStartwertMuldenauffuellgrad(e.Row["Bezeichnung"].ToString(), (double)e.ProposedValue, ProtokollKind.CheckInfo);
                        break;
                    }
                case "CharakteristischeRegenspende":
                    {
                        CheckCharakteristischeRegenspende(e.Row["Bezeichnung"].ToString(), (double)e.ProposedValue, ProtokollKind.CheckInfo);
                        break;
                    }
                case "SpeicherkonstanteMin":
                    {
                        CheckSpeicherkonstanteMin(e.Row["Bezeichnung"].ToString(), (double)e.ProposedValue, ProtokollKind.CheckInfo);
                        break;
                    }
                case "SpeicherkonstanteMax":
                    {
                        CheckSpeicherkonstanteMax(e.Row["Bezeichnung"].ToString(), (double)e.ProposedValue, ProtokollKind.CheckInfo);
                        break;
                    }
                case "FaktorSpeicherkonstante":
                    {
                        CheckFaktorSpeicherkonstante(e.Row["Bezeichnung"].ToString(), (double)e.ProposedValue, ProtokollKind.CheckInfo);
                        break;
                    }
                case "AbmindFaktorFD":
                    {
                        // Checked whenever the column changes, regardless of
                        // AbmindFaktorFDStandard, unlike CheckAllElements, which skips it while
                        // the flag is set.
                        CheckAbminderungsfaktorFd(e.Row["Bezeichnung"].ToString(),(double) e.ProposedValue, ProtokollKind.CheckInfo);
                        break;
                    }
                
            }
        }

        #endregion -----  static Check before changing data	  -------

        #region -----  static Convert old data			  -------

        /// <summary>
        /// Renames eight presets, found by Vorbelegungstyp, to the current resource names. A preset
        /// that is not in the inventory stays absent, since ChangeName then returns -1 without
        /// creating anything.
        /// </summary>
        public static void ConvertVBL(ref InventoryManager manager)
        {
            ChangeName(ref manager, Resources.StandardNiedesachsen, "", TypVorbelegungParametersatzAbflussKind.StandardNDS, FlaechentypParamKind.befestigt);
            ChangeName(ref manager, Resources.StandardA128, "", TypVorbelegungParametersatzAbflussKind.StandardA128, FlaechentypParamKind.befestigt);
            ChangeName(ref manager, Resources.A102Einstaudach, "", TypVorbelegungParametersatzAbflussKind.StdA102Einstaudach, FlaechentypParamKind.befestigt);
            ChangeName(ref manager, Resources.A102Steildach, "", TypVorbelegungParametersatzAbflussKind.StdA102Steildach, FlaechentypParamKind.befestigt);
            ChangeName(ref manager, Resources.A102Flachdach, "", TypVorbelegungParametersatzAbflussKind.StdA102Flachdach, FlaechentypParamKind.befestigt);
            ChangeName(ref manager, Resources.A102GruendachKlein10, "", TypVorbelegungParametersatzAbflussKind.StdA102GruenDachKlein10, FlaechentypParamKind.befestigt);
            ChangeName(ref manager, Resources.A102GruendachGross30, "", TypVorbelegungParametersatzAbflussKind.StdA102GruenDachGross30, FlaechentypParamKind.befestigt);
            ChangeName(ref manager, Resources.A102Gruendach10bis30, "", TypVorbelegungParametersatzAbflussKind.StdA102GruenDach10bis30, FlaechentypParamKind.befestigt);
        }

        /// <summary>
        /// Adds the full set of built-in presets, each with PsiA, PsiE, VMuld and VBen in that
        /// argument order; e.g. HofUndWegflaechen gets 0.00, 0.75, 1.8 and 0.7. Each Create call
        /// skips a Vorbelegungstyp that already exists, so a repeated call adds only what is
        /// missing. The call order fixes the order of new rows in the table and thus in written
        /// files.
        /// </summary>
        public static void CreateVBL(ref InventoryManager manager)
		{
            Create(ref manager, Resources.StandardGesim, "", 0.25, 0.85, 1.8, 0.5, TypVorbelegungParametersatzAbflussKind.StandardGesim, FlaechentypParamKind.befestigt);
            Create(ref manager, Resources.FlacheDachflaechen, "", 1.00, 1.00, 0.0, 2.0, TypVorbelegungParametersatzAbflussKind.flacheDachflaechen, FlaechentypParamKind.befestigt);
            Create(ref manager, Resources.GeneigtDachflaechen, "", 1.00, 1.00, 0.0, 0.3, TypVorbelegungParametersatzAbflussKind.geneigteDachflaechen, FlaechentypParamKind.befestigt);
            Create(ref manager, Resources.HofUndWegflaechen, "", 0.00, 0.75, 1.8, 0.7, TypVorbelegungParametersatzAbflussKind.HofUndWegflaechen, FlaechentypParamKind.befestigt);
            Create(ref manager, Resources.StandardFlaechen, "", 0.25, 0.85, 1.8, 0.7, TypVorbelegungParametersatzAbflussKind.Standard, FlaechentypParamKind.befestigt);
            Create(ref manager, Resources.Starssenflaechen, "", 0.0, 0.95, 1.8, 0.5, TypVorbelegungParametersatzAbflussKind.Strassenflaechen, FlaechentypParamKind.befestigt);
            Create(ref manager, Resources.StandardA128, "", 0.25, 1.00, 1.8, 0.5, TypVorbelegungParametersatzAbflussKind.StandardA128, FlaechentypParamKind.befestigt);
            Create(ref manager, Resources.StandardNiedesachsen, "", 0.25, 0.85, 1.8, 0.25, TypVorbelegungParametersatzAbflussKind.StandardNDS, FlaechentypParamKind.befestigt);
            Create(ref manager, Resources.StandardSachsenAnhalt, "", 0.3, 0.85, 1.8, 0.25, TypVorbelegungParametersatzAbflussKind.StandardSachsenAnhalt, FlaechentypParamKind.befestigt);
            
            // The A102 groups are added between the regional standards and the Gruendach rows;
            // UpdateVBL reuses CreateVBLA102 on its own.
            CreateVBLA102(ref manager);
            
            // The three Gruendach presets carry a long description from Resources;
            // CorrectGruendachParameter later finds these rows by their short names.
            Create(ref manager, Resources.GruendachExtKleiner10cmAufbauKurz, Resources.GruendachExtKleiner10cmAufbau, 0.0, 0.8, 2.5, 1.5, TypVorbelegungParametersatzAbflussKind.GruendachExtensivBis10CmAufbau, FlaechentypParamKind.befestigt);
            Create(ref manager, Resources.GruendachExtGroesser10cmAufbauKurz, Resources.GruendachExtGroesser10cmAufbau, 0.0, 0.7, 3.5, 1.5, TypVorbelegungParametersatzAbflussKind.GruendachExtensivAb10CmAufbau, FlaechentypParamKind.befestigt);
            Create(ref manager, Resources.GruendachIntensiv, "", 0.0, 0.6, 4.0, 2.0, TypVorbelegungParametersatzAbflussKind.GruendachIntensiv, FlaechentypParamKind.befestigt);
		}

        /// <summary>
        /// Adds both A102 groups; as with all preset Create calls, types already present are
        /// skipped.
        /// </summary>
        private static void CreateVBLA102(ref InventoryManager manager)
        {
            CreateVBLA102a(ref manager);
            CreateVBLA102b(ref manager);
        }

        /// <summary>
        /// The four A102 class and reference presets share PsiA 0.25, PsiE 1.00, VMuld 1.8 and VBen
        /// 0.5; they differ in their StoffRW values, which KorrektStdParameterStoffeReadonly sets.
        /// </summary>
        private static void CreateVBLA102a(ref InventoryManager manager)
        {
            Create(ref manager, Resources.A102_gering, Resources.A102_gering_lang, 0.25, 1.00, 1.8, 0.5, TypVorbelegungParametersatzAbflussKind.StandardA102_KI, FlaechentypParamKind.befestigt);
            Create(ref manager, Resources.A102_maessig, Resources.A102_maessig_lang, 0.25, 1.00, 1.8, 0.5, TypVorbelegungParametersatzAbflussKind.StandardA102_KII, FlaechentypParamKind.befestigt);
            Create(ref manager, Resources.A102_stark, Resources.A102_stark_lang, 0.25, 1.00, 1.8, 0.5, TypVorbelegungParametersatzAbflussKind.StandardA102_KIII, FlaechentypParamKind.befestigt);
            Create(ref manager, Resources.A102Referenzparameter, "", 0.25, 1.00, 1.8, 0.5, TypVorbelegungParametersatzAbflussKind.A102Referenzparameter, FlaechentypParamKind.befestigt);
        

        }

        /// <summary>
        /// The six A102 roof presets; e.g. StdA102GruenDachGross30 gets PsiA 0.0, PsiE 1.00, VMuld
        /// 5.0 and VBen 3.0.
        /// </summary>
        private static void CreateVBLA102b(ref InventoryManager manager)
        {

            Create(ref manager, Resources.A102Steildach, Resources.A102SteildachLang, 1.00, 1.00, 0.0, 0.2, TypVorbelegungParametersatzAbflussKind.StdA102Steildach, FlaechentypParamKind.befestigt);
            Create(ref manager, Resources.A102Flachdach, Resources.A102FlachdachLang, 1.00, 1.00, 0.0, 0.5, TypVorbelegungParametersatzAbflussKind.StdA102Flachdach, FlaechentypParamKind.befestigt);
            Create(ref manager, Resources.A102GruendachKlein10, Resources.A102GruendachKlein10Lang, 0.30, 1.00, 2.0, 1.0, TypVorbelegungParametersatzAbflussKind.StdA102GruenDachKlein10, FlaechentypParamKind.befestigt);
            Create(ref manager, Resources.A102Gruendach10bis30, Resources.A102Gruendach10bis30Lang, 0.0, 1.00, 3.0, 1.5, TypVorbelegungParametersatzAbflussKind.StdA102GruenDach10bis30, FlaechentypParamKind.befestigt);
            Create(ref manager, Resources.A102GruendachGross30, Resources.A102GruendachGross30Lang, 0.0, 1.00, 5.0, 3.0, TypVorbelegungParametersatzAbflussKind.StdA102GruenDachGross30, FlaechentypParamKind.befestigt);
            Create(ref manager, Resources.StdA102Einstaudach, Resources.StdA102EinstaudachLang, 0.0, 1.00, 3.0, 0.5, TypVorbelegungParametersatzAbflussKind.StdA102Einstaudach, FlaechentypParamKind.befestigt);
        
        }

        /// <summary>
        /// Brings the presets of an existing inventory up to date: resets the flaeche type of the
        /// Gruendach rows, rewrites substance and runoff values of fixed presets, then adds any
        /// missing A102 presets. Because the corrections run first, A102 presets added in the last
        /// step keep the StoffRW values StoffRW.Create gave them and are not corrected in this
        /// call.
        /// </summary>
        public static void UpdateVBL(ref InventoryManager manager)
        {
            CorrectGruendachParameter(ref manager);

            KorrektStdParameterStoffeReadonly(manager);
            CorrectReadonlyAblussparameters(manager);
            CreateVBLA102(ref manager);
        }
        
        /// <summary>
        /// Turns every benutzerdefiniert teilbefestigt row into a befestigt row and appends _1 to
        /// its name, e.g. a row named X becomes X_1; ids and all references stay as they are.
        /// ToList takes a snapshot of the selection before any row is changed.
        /// </summary>
        public static void MoveUserParamsToUserdef(InventoryManager manager)
        {
            foreach (KosimInventory.ParametersatzAbflussBefestigtRow row in
                    manager.dsKosimInventory.ParametersatzAbflussBefestigt.AsEnumerable().
                      Where(x => (int) x["parametersatztyp"] == (int)ParametertypKind.benutzerdefiniert
                            && (int) x["flaechentyp"] == (int)FlaechentypParamKind.teilbefestigt).ToList())
            {
                row.flaechentyp = (int)FlaechentypParamKind.befestigt;
                row.Bezeichnung = String.Format("{0}_1", row.Bezeichnung);
            }
        }


        /// <summary>
        /// Handles vorbelegt teilbefestigt rows one by one. A row still used by a Flaeche becomes a
        /// benutzerdefiniert befestigt row under a new id with _1 appended to its name, and every
        /// Flaeche and StoffRW reference is moved to that id; a row no Flaeche uses is deleted with
        /// its StoffRW record.
        /// </summary>
        public static void MoveStdParamsToUserdef(InventoryManager manager)
        {
            foreach (KosimInventory.ParametersatzAbflussBefestigtRow row in
                    manager.dsKosimInventory.ParametersatzAbflussBefestigt.AsEnumerable().
                      Where(x => (int) x["parametersatztyp"] == (int)ParametertypKind.vorbelegt
                            && (int) x["flaechentyp"] == (int)FlaechentypParamKind.teilbefestigt).ToList())
            {
                int iParamId = row.id;
                // Collects the Flaeche rows that reference the preset through
                // IDParametersatzAbfluss. The old id is kept in iParamId because row.id is
                // overwritten below, and the StoffRW lookup still needs it.
                List<KosimInventory.FlaecheRow> flaechen = manager.dsKosimInventory.Flaeche.AsEnumerable().Where(fl => (int)fl["IDParametersatzAbfluss"] == iParamId).ToList();
                if (flaechen.Count > 0)
                {
                    int param_id = 0;
                    // Requested with TypVorschlagId.Regulaer, unlike the Vorbelegung kind used
                    // when presets are created, since the row becomes a user-defined one.
                    KosimSystem.Create(ref manager, Objekttyp.PARAMETERSATZABFLUSSBEFESTIGT, out param_id, TypVorschlagId.Regulaer);
                    row.id = param_id;
                    row.Bezeichnung = String.Format("{0}_1", row.Bezeichnung);
                    row.flaechentyp = (int)FlaechentypParamKind.befestigt;
                    row.parametersatztyp = (int)ParametertypKind.benutzerdefiniert;
                    foreach (KosimInventory.FlaecheRow flaeche in flaechen)
                    {
                        flaeche.IDParametersatzAbfluss = row.id;
                    }
                    // The StoffRW record keeps its own id and only changes owner, so its elements,
                    // which point to the record through IDStoffRW, stay attached.
                    foreach (KosimInventory.StoffRWRow frow in (manager.dsKosimInventory.StoffRW.AsEnumerable().Where(fl => (int)fl["IDRWObjekt"] == iParamId).ToList()))
                    {
                        frow.IDRWObjekt = row.id;
                    }
                    // The old id is removed from KosimSystem only after the Flaeche and StoffRW
                    // references have moved to the new one.
                    KosimSystem.Delete(ref manager, iParamId);
                }
                else
                {
                    // Delete removes the unused preset together with its StoffRW record through
                    // its unchanged id.
                    Delete(ref manager, iParamId);
                }
            }
        }
        #endregion -----  static Convert old data			  -------

        #region -----  static Merge data					  -------

        /// <summary>
        /// For the inventory row with this id, replaces IDVerdunstung by whatever
        /// CheckAndSetBinding returns for the current value; the id is written as a quoted literal
        /// in the Select filter.
        /// </summary>
        internal static void RefreshBindingForMerge(ref InventoryManager myInventoryManager, int idObject)
        {
            foreach (KosimInventory.ParametersatzAbflussBefestigtRow row in
                myInventoryManager.dsKosimInventory.ParametersatzAbflussBefestigt.Select("id = '" + idObject.ToString() + "'"))
            {
                row.IDVerdunstung = myInventoryManager.CheckAndSetBinding(row.IDVerdunstung);
            }
            
        }

        /// <summary>
        /// Applies the rule of GetAbminderungsFaktor to the first row with this exact name in the
        /// given dataset: PsiE while AbmindFaktorFDStandard is set, otherwise AbmindFaktorFD, and
        /// 0.0 when no row has the name. LongCount runs the deferred query once and First runs it
        /// again.
        /// </summary>
        public static double GetFD(KosimInventory dsKosimInventory, string name)
        {
            var table = dsKosimInventory.ParametersatzAbflussBefestigt.Where(pab => pab.Bezeichnung == name);
            if (table .LongCount() > 0)
            {
                KosimInventory.ParametersatzAbflussBefestigtRow row = table.First();
                if (row.AbmindFaktorFDStandard)
                {
                    return row.PsiE;
                }
                return row.AbmindFaktorFD;
            }
            return 0.0;
        }

        /// <summary>
        /// Lets StoffRW check the substance entries of each parameter set in turn, keyed by the row
        /// id.
        /// </summary>
        internal static void CheckAndSetStoffRWElements(ref InventoryManager manager)
        {
            foreach (KosimInventory.ParametersatzAbflussBefestigtRow row in manager.dsKosimInventory.ParametersatzAbflussBefestigt.Rows)
            {
                StoffRW.CheckAndSetStoffRWElements(ref manager, row.id);
            }
        }

        /// <summary>
        /// Returns at once if the inventory already holds any vorbelegt row. Otherwise it adds the
        /// built-in presets and then passes the name of every benutzerdefiniert row through
        /// CheckAndSetBezeichnung_Merge, storing whatever name comes back, so user names can be
        /// adjusted after the preset names have been added.
        /// </summary>
        internal static void CheckAndSetVorbelegung_Merge(ref InventoryManager manager)
        {
            if (
                manager.dsKosimInventory.ParametersatzAbflussBefestigt.Select("parametersatztyp = " + ((int)ParametertypKind.vorbelegt).ToString()).Length > 0
                )
            {
                return;
            }

            CreateVBL(ref manager);

            foreach (KosimInventory.ParametersatzAbflussBefestigtRow row in
                manager.dsKosimInventory.ParametersatzAbflussBefestigt.Select("parametersatztyp = " + ((int)ParametertypKind.benutzerdefiniert).ToString()))
            {
                row.Bezeichnung = manager.CheckAndSetBezeichnung_Merge(row.Bezeichnung, Objekttyp.PARAMETERSATZABFLUSSBEFESTIGT, true);
            }
        }

        /// <summary>
        /// Prepares each dsMerge row before ReadMergeInInventory copies it, matching by name first.
        /// A vorbelegt row whose name exists takes over the inventory's id, its merge references
        /// are moved and its merge StoffRW data is dropped. Any other row whose id is already
        /// registered gets a free id and moved references; a benutzerdefiniert row with a known
        /// name is also renamed.
        /// </summary>
        internal static void CheckAndSet_Merge(ref InventoryManager manager)
        {
            foreach (KosimInventory.ParametersatzAbflussBefestigtRow row in manager.dsMerge.ParametersatzAbflussBefestigt.Rows)
            {
                int id = GetID(ref manager, row.Bezeichnung);
                if (id > 0)
                {
                    if (row.parametersatztyp == (int)ParametertypKind.vorbelegt)
                    {
                        if (row.id != id)
                        {
                            // false leaves KosimSystem as it is, since the target id was found on
                            // an existing inventory row.
                            UpdateRefereces_Merge(ref manager, row.id, id, false);
                            row.id = id;
                        }
                        // Called for every matched preset, also when the ids already agreed, so
                        // the inventory's own StoffRW data for that preset is the one that
                        // remains.
                        StoffRW.Delete_Merge(ref manager, row.id);
                    }
                    else
                    {
                        if (KosimSystem.Exists(ref manager, row.id))
                        {
                            // GetFreeID_Merge supplies an id not yet in use; all references in the
                            // merge data are moved to it before row.id changes, and the
                            // KosimSystem entry moves with them.
                            id = KosimSystem.GetFreeID_Merge(ref manager);
                            UpdateRefereces_Merge(ref manager, row.id, id, true);
                            row.id = id;
                            row.Bezeichnung = manager.CheckAndSetBezeichnung_Merge(row.Bezeichnung, Objekttyp.PARAMETERSATZABFLUSSBEFESTIGT, true);
                        }
                    }
                }
                else
                {
                    if (KosimSystem.Exists(ref manager, row.id))
                    {
                        id = KosimSystem.GetFreeID_Merge(ref manager);
                        UpdateRefereces_Merge(ref manager, row.id, id, true);
                        row.id = id;
                    }
                }
            }
        }

        /// <summary>
        /// Repoints Flaeche and StoffRW references from idOld to idNew, and the KosimSystem entry
        /// only when bUpdateKosimSystem is true.
        /// </summary>
        private static void UpdateRefereces_Merge(ref InventoryManager manager, int idOld, int idNew, bool bUpdateKosimSystem)
        {
            Flaeche.UpdateID_Merge(ref manager, idOld, idNew);
            StoffRW.UpdateID_Merge(ref manager, idOld, idNew);
            if (bUpdateKosimSystem)
            {
                KosimSystem.UpdateID_Merge(ref manager, idOld, idNew);
            }
        }

        /// <summary>
        /// Repoints IDVerdunstung from idOld to idNew on every dsMerge row that uses idOld; no
        /// other column is touched.
        /// </summary>
        internal static void UpdateID_Merge(ref InventoryManager myInventoryManager, int idOld, int idNew)
        {
            foreach (KosimInventory.ParametersatzAbflussBefestigtRow row in myInventoryManager.dsMerge.ParametersatzAbflussBefestigt.Rows)
            {
                if (row.IDVerdunstung == idOld)
                {
                    row.IDVerdunstung = idNew;
                }
            }
        }

        /// <summary>
        /// Copies each benutzerdefiniert row of dsMerge into the inventory by value and registers
        /// its id through KosimSystem.ReadMergeInInventory; vorbelegt rows are not copied. A new
        /// row is built because the merge row belongs to the dsMerge table and cannot be added to
        /// another one.
        /// </summary>
        internal static void ReadMergeInInventory(ref InventoryManager manager)
        {
            foreach (KosimInventory.ParametersatzAbflussBefestigtRow row in manager.dsMerge.ParametersatzAbflussBefestigt.Rows)
            {
                if (row.parametersatztyp == (int)ParametertypKind.benutzerdefiniert)
                {
                    KosimInventory.ParametersatzAbflussBefestigtRow row_invent = manager.dsKosimInventory.ParametersatzAbflussBefestigt.NewParametersatzAbflussBefestigtRow();
                    row_invent.ItemArray = row.ItemArray;
                    manager.dsKosimInventory.ParametersatzAbflussBefestigt.AddParametersatzAbflussBefestigtRow(row_invent);
                    KosimSystem.ReadMergeInInventory(ref manager, row_invent.id);
                }
            }
        }


        #endregion -----  static Merge data					  -------
    }
}
