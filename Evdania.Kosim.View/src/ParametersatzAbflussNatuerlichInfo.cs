/*
 * Wraps one natural-runoff parameter set row from the inventory as an object that a property grid
 * can edit. GetData loads the row by id into private fields. Each setter writes the new value to
 * its field and straight into the same row, then mostly asks the current property grid manager to
 * Check, or marks the project modified. The constructor order Init, GetData, Toggle matters: the
 * PropertyCommands must exist and the fields must be loaded before Toggle reads parametersatztyp.
 * The tree node passed in is kept in step with Bezeichnung.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Design;
using System.ComponentModel;
using System.Windows.Forms;

using Evdania.Kosim.Data.Inventory;
using Evdania.Kosim.Misc.CustomControls.HelperClasses;
using Evdania.Kosim.Data;


namespace Evdania.Kosim.View
{
	[TypeConverter(typeof(ParametersatzAbflussNatuerlichSort))]
	public class ParametersatzAbflussNatuerlichInfo : BaseInfo
	{
		/// <summary>
		/// Tree node whose Text mirrors bezeichnung; GetData and SetData skip it when null, the
		/// Bezeichnung setter writes to it directly.
		/// </summary>
		private TreeNode myNode;

		/// <summary>
		/// Backing inventory row, set by GetData; setters write into it without a null check, so
		/// they rely on GetData having found the row.
		/// </summary>
		protected KosimInventory.ParametersatzAbflussNatuerlichRow row;

		/// <summary>
		/// Drives Toggle: the value vorbelegt makes every grid entry read-only.
		/// </summary>
		private ParametertypKind parametersatztyp;
		private string bezeichnung;
		private string beschreibung;
		private int verdunstung;
		private double psiA;
		private double psiE;
		private double vMuld;
		private double vBen;
		private double startwertBenetzungsspeicher;
		private double startwertMuldenauffuellgrad;
		private double startwertInfiltrationsrate;
		private bool speicherkonstanteKonstant1;
		private double charakteristischeRegenspende1;
		private double speicherkonstanteNull1;
		private double speicherkonstanteMax1;
		private double faktorSpeicherkonstante1;
		private bool speicherkonstanteKonstant2;
		private double charakteristischeRegenspende2;
		private double speicherkonstanteNull2;
		private double speicherkonstanteMax2;
		private double faktorSpeicherkonstante2;
		private TypBerechnungsverfahrenParametersatzAbflussNatuerlichKind typBerechnungsverfahren;
		private double curveNumber;
		
		private double basisabflussspende;
		/// <summary>
		/// Starts as NichtFestgelegt so the property has a value before GetData fills in the
		/// period's ID and name.
		/// </summary>
		private PeriodeSelectElement periodeBasisabfluss = new PeriodeSelectElement(TypPeriodeKind.NichtFestgelegt);

		/// <summary>
		/// Rebuilt by GetData from the StoffRW and StoffRWElement tables; only exposed through a
		/// getter, so editors change its contents rather than replacing it.
		/// </summary>
		private StoffRWElementInfo_Collection colStoffRWElementInfo = new StoffRWElementInfo_Collection();

		#region Constructor
		public ParametersatzAbflussNatuerlichInfo(int id, TreeNode tn)
		{
			// The id must be stored before GetData, which looks the row up by it.
			this.id = id;
			myNode = tn;

			Init();
			GetData();
			Toggle();
		}
		#endregion

		#region Init
		/// <summary>
		/// Registers one PropertyCommand per grid entry; Toggle later looks entries up by these
		/// exact name strings, so renaming a property means changing the matching string here and
		/// in Toggle.
		/// </summary>
		private void Init()
		{
			#region PropertyCommands: Readonly / Browsable
			// Objekt - PropertyCommands
			PropertyCommands.AddRange(new PropertyCommand[]{
															   new PropertyCommand("parametersatztyp", true, false),
															   new PropertyCommand("Bezeichnung", true, false),
															   new PropertyCommand("Beschreibung", true, false),
															   new PropertyCommand("PsiA", true, false),
															   new PropertyCommand("PsiE", true, false),
															   new PropertyCommand("VMuld", true, false),
															   new PropertyCommand("VBen", true, false),
															   new PropertyCommand("StartwertBenetzungsspeicher", true, false),
															   new PropertyCommand("StartwertMuldenauffuellgrad", true, false),
															   new PropertyCommand("StartwertInfiltrationsrate", true, false),
															   new PropertyCommand("SpeicherkonstanteKonstant1", true, false),
															   new PropertyCommand("CharakteristischeRegenspende1", true, false),
															   new PropertyCommand("SpeicherkonstanteNull1", true, false),
															   new PropertyCommand("SpeicherkonstanteMax1", true, false),
															   new PropertyCommand("FaktorSpeicherkonstante1", true, false),
															   new PropertyCommand("SpeicherkonstanteKonstant2", true, false),
															   new PropertyCommand("CharakteristischeRegenspende2", true, false),
															   new PropertyCommand("SpeicherkonstanteNull2", true, false),
															   new PropertyCommand("SpeicherkonstanteMax2", true, false),
															   new PropertyCommand("FaktorSpeicherkonstante2", true, false),
															   new PropertyCommand("CurveNumber", true, false),

															   new PropertyCommand("Basisabflussspende", true, false),
															   new PropertyCommand("PeriodeBasisabfluss", true, false),
															   new PropertyCommand("StoffRWElement", true, false)
														   });
			#endregion
		}
		#endregion
	
		#region Toggle Function
		/// <summary>
		/// Recomputes the grid state: every command gets the same read-only flag, then a fixed set
		/// of entries is hidden and StoffRWElement is shown, and the grid is redrawn. Runs at
		/// construction and again whenever either SpeicherkonstanteKonstant flag changes.
		/// </summary>
		public override void Toggle()
		{
			// Readonly-Status aktualsieren
			// ----------------------------
			bool ro = (parametersatztyp == ParametertypKind.vorbelegt);

			// all elements readonly
			foreach (PropertyCommand pc in PropertyCommands)
			{
				// Applied to all commands alike, StoffRWElement included; there is no per-property
				// exception for read-only.
				pc.ReadOnly = ro;
			}

			// Elemente mit Zusatzinformationen sind von der Readonly-Eigenschart unabhaenig
			PropertyCommands["StoffRWElement"].Visible= true;
			
			
			// These hide calls do not depend on parametersatztyp or on the Konstant flags, so the
			// same entries are hidden on every call.
			PropertyCommands["PsiA"].Visible = false;
			PropertyCommands["PsiE"].Visible = false;
			PropertyCommands["VMuld"].Visible = false;
			PropertyCommands["VBen"].Visible = false;
			
			PropertyCommands["SpeicherkonstanteKonstant1"].Visible = false;  
			PropertyCommands["SpeicherkonstanteKonstant2"].Visible = false;  

			PropertyCommands["CharakteristischeRegenspende1"].Visible = false; 
			PropertyCommands["SpeicherkonstanteMax1"].Visible = false; 
			PropertyCommands["SpeicherkonstanteNull1"].Visible = false; 
			PropertyCommands["FaktorSpeicherkonstante1"].Visible = false; 

			PropertyCommands["CharakteristischeRegenspende2"].Visible = false; 
			PropertyCommands["SpeicherkonstanteMax2"].Visible = false; 
			PropertyCommands["SpeicherkonstanteNull2"].Visible = false; 
			PropertyCommands["FaktorSpeicherkonstante2"].Visible = false; 
			
			PropertyCommands["StartwertBenetzungsspeicher"].Visible = false;
			PropertyCommands["StartwertMuldenauffuellgrad"].Visible = false;
			PropertyCommands["StartwertInfiltrationsrate"].Visible = false;


			// Without the refresh the grid would keep showing the old read-only and visibility
			// state until it redrew on its own.
			MainForm.App.GetCurrentPropertyGrid().Refresh();
		}
		#endregion

		#region Get/Set Accessors
		/// <summary>
		/// Hidden from the grid; GetData matches StoffRW rows whose IDRWObjekt equals this same id.
		/// </summary>
		[Browsable(false)]
		public int IDRWObjekt
		{
			get { return id; }
		}
	   
		[Browsable(false)]
		public ParametertypKind Parametersatztyp
		{
			get { return parametersatztyp; }
			// Stores the enum as its int value in the row; it does not call Toggle, so the
			// read-only state only changes on the next Toggle.
			set
			{
				parametersatztyp = value;
				row.parametersatztyp =  (int)value;
			}
		}

		public string Bezeichnung
		{
			get { return bezeichnung; }
			set
			{
				// Besides the row, the setter renames the tree node and runs Check, but does not
				// call SetKosimProjectModified.
				bezeichnung = value;
				row.Bezeichnung = value;

				MainForm.App.GetCurrentPropertyGridManager().Check();
				myNode.Text = bezeichnung;
			}
		}

		public string Beschreibung
		{
			get { return beschreibung; }
			set
			{
				beschreibung = value;
				row.Beschreibung = value;
				// Unlike most setters this marks the project modified and skips Check.
				SetKosimProjectModified();
			}
		}

		/// <summary>
		/// Hidden from the grid; the value is the row's IDVerdunstung, and the setter neither
		/// checks nor marks the project modified.
		/// </summary>
		[Browsable(false)]
		public int Verdunstung
		{
			get { return verdunstung; }
			set
			{
				verdunstung = value;
				row.IDVerdunstung = value;
			}
		}

		[TypeConverter(typeof(DoublePositiveConverter))]
		public double PsiA
		{
			get { return psiA; }
			set
			{
				psiA = value;
				row.PsiA = value;

				MainForm.App.GetCurrentPropertyGridManager().Check();
			}
		}

		[TypeConverter(typeof(DoublePositiveConverter))]
		public double PsiE
		{
			get { return psiE; }
			set
			{
				psiE = value;
				row.PsiE = value;

				MainForm.App.GetCurrentPropertyGridManager().Check();
			}
		}

		[TypeConverter(typeof(DoublePositiveConverter))]
		public double VMuld
		{
			get { return vMuld; }
			set
			{
				vMuld = value;
				// VMuld and VBen write only the field and the row, with no Check call.
				row.VMuld = value;
			}
		}

		[TypeConverter(typeof(DoublePositiveConverter))]
		public double VBen
		{
			get { return vBen; }
			set
			{
				vBen = value;
				row.VBen = value;
			}
		}


		[TypeConverter(typeof(DoublePositiveConverter))]
		public double StartwertBenetzungsspeicher
		{
			get { return startwertBenetzungsspeicher; }
			set
			{
				startwertBenetzungsspeicher = value;
				// The row column is spelled StartwertBenetzungspeicher, so the property and column
				// names differ.
				row.StartwertBenetzungspeicher = value;

				MainForm.App.GetCurrentPropertyGridManager().Check();
			}
		}

		[TypeConverter(typeof(DoublePositiveConverter))]
		public double StartwertMuldenauffuellgrad
		{
			get { return startwertMuldenauffuellgrad; }
			set
			{
				startwertMuldenauffuellgrad = value;
				row.StartwertMuldenauffuellgrad = value;

				MainForm.App.GetCurrentPropertyGridManager().Check();
			}
		}

		/// <summary>
		/// Browsable(false) keeps it off the grid regardless of what Toggle sets for its
		/// PropertyCommand.
		/// </summary>
		[TypeConverter(typeof(DoublePositiveConverter))]
		[Browsable(false)]
		public double StartwertInfiltrationsrate
		{
			get { return startwertInfiltrationsrate; }
			set
			{
				startwertInfiltrationsrate = value;
				row.StartwertInfiltrationsrate = value;

				MainForm.App.GetCurrentPropertyGridManager().Check();
			}
		}

		[TypeConverter(typeof(BooleanConverter))]
		public bool SpeicherkonstanteKonstant1
		{
			get { return speicherkonstanteKonstant1; }
			set
			{
				speicherkonstanteKonstant1 = value;
				row.SpeicherkonstanteKonstant1 = value;

				MainForm.App.GetCurrentPropertyGridManager().Check();
				// Toggle runs after the row is updated, so the grid state is rebuilt from the new
				// flag value and the grid is redrawn.
				Toggle();
			}
		}

		[TypeConverter(typeof(DoublePositiveConverter))]
		public double CharakteristischeRegenspende1
		{
			get { return charakteristischeRegenspende1; }
			set
			{
				charakteristischeRegenspende1 = value;
				row.CharakteristischeRegenspende1 = value;

				MainForm.App.GetCurrentPropertyGridManager().Check();
			}
		}
		

		[TypeConverter(typeof(DoublePositiveConverter))]
		public double SpeicherkonstanteNull1
		{
			get { return speicherkonstanteNull1; }
			set
			{
				speicherkonstanteNull1 = value;
				// The Null property is stored in the row's SpeicherkonstanteMin1 column; GetData
				// reads it back from the same column.
				row.SpeicherkonstanteMin1 = value;

				MainForm.App.GetCurrentPropertyGridManager().Check();
			}
		}

		[TypeConverter(typeof(DoublePositiveConverter))]
		public double SpeicherkonstanteMax1
		{
			get { return speicherkonstanteMax1; }
			set
			{
				speicherkonstanteMax1 = value;
				row.SpeicherkonstanteMax1 = value;

				MainForm.App.GetCurrentPropertyGridManager().Check();
			}
		}

		[TypeConverter(typeof(DoublePositiveConverter))]
		[Browsable(false)]
		public double FaktorSpeicherkonstante1
		{
			get { return faktorSpeicherkonstante1; }
			set
			{
				faktorSpeicherkonstante1 = value;
				row.FaktorSpeicherkonstante1 = value;

				MainForm.App.GetCurrentPropertyGridManager().Check();
			}
		}

		[TypeConverter(typeof(BooleanConverter))]
		public bool SpeicherkonstanteKonstant2
		{
			get { return speicherkonstanteKonstant2; }
			set
			{
				speicherkonstanteKonstant2 = value;
				row.SpeicherkonstanteKonstant2 = value;

				MainForm.App.GetCurrentPropertyGridManager().Check();
				Toggle();
			}
		}

		[TypeConverter(typeof(DoublePositiveConverter))]
		public double CharakteristischeRegenspende2
		{
			get { return charakteristischeRegenspende2; }
			set
			{
				charakteristischeRegenspende2 = value;
				row.CharakteristischeRegenspende2 = value;

				MainForm.App.GetCurrentPropertyGridManager().Check();
			}
		}
		
		[TypeConverter(typeof(DoublePositiveConverter))]
		public double SpeicherkonstanteNull2
		{
			get { return speicherkonstanteNull2; }
			set
			{
				speicherkonstanteNull2 = value;
				// Same mapping as set 1: Null is stored in SpeicherkonstanteMin2.
				row.SpeicherkonstanteMin2 = value;

				MainForm.App.GetCurrentPropertyGridManager().Check();
			}
		}
		
		[TypeConverter(typeof(DoublePositiveConverter))]
		public double SpeicherkonstanteMax2
		{
			get { return speicherkonstanteMax2; }
			set
			{
				speicherkonstanteMax2 = value;
				row.SpeicherkonstanteMax2 = value;

				MainForm.App.GetCurrentPropertyGridManager().Check();
			}
		}

		[TypeConverter(typeof(DoublePositiveConverter))]
		[Browsable(false)]
		public double FaktorSpeicherkonstante2
		{
			get { return faktorSpeicherkonstante2; }
			set
			{
				faktorSpeicherkonstante2 = value;
				row.FaktorSpeicherkonstante2 = value;

				MainForm.App.GetCurrentPropertyGridManager().Check();
			}
		}
		/// <summary>
		/// No setter: the method type comes only from the row in GetData, cast from its stored int.
		/// </summary>
		[TypeConverter(typeof(TypBerechnungsverfahrenParametersatzAbflussNatuerlichConverter))]
		public TypBerechnungsverfahrenParametersatzAbflussNatuerlichKind TypBerechnungsverfahren
		{
			get { return typBerechnungsverfahren; }
		}
		
		[TypeConverter(typeof(DoublePositiveConverter))]
		public double CurveNumber
		{
			get { return curveNumber; }
			set
			{
				// Rounded to a whole number before it reaches the row; Math.Round defaults to
				// rounding halves to even, so 72.6 becomes 73 and 72.5 becomes 72.
				curveNumber = Math.Round(value, 0);
				row.CurveNumber = curveNumber;

				MainForm.App.GetCurrentPropertyGridManager().Check();
			}
		}

		[TypeConverter(typeof(DoublePositiveConverter))]
		public double Basisabflussspende
		{
			get { return basisabflussspende; }
			set
			{
				basisabflussspende = value;
				row.Basisabflussspende = value;

				MainForm.App.GetCurrentPropertyGridManager().Check();
			}
		}
		
		[Editor(typeof(PeriodeSelectEditor), typeof(UITypeEditor))]
		public PeriodeSelectElement PeriodeBasisabfluss
		{
			get { return periodeBasisabfluss; }
			set
			{
				periodeBasisabfluss = value;
				// The row's period ID is looked up from the element's Bezeichnung, so the period
				// is matched by name, not by any ID the element carries.
				row.IDPeriodeBasisabfluss = Periode.GetID(ref KosimProject.inventoryManager, value.GetBezeichnung());

				SetKosimProjectModified();
			}
		}
		
		[Editor(typeof(StoffRWElementInfo_CollectionEditor), typeof(UITypeEditor))]
		[TypeConverter(typeof(StoffRWElementCollectionConverter))]
		public StoffRWElementInfo_Collection StoffRWElement
		{
			get { return colStoffRWElementInfo; }
		}
		#endregion

		#region GetData
		public override void GetData()
		{
			// Re-fetches the row on every call; if no row is found, all fields keep their previous
			// values and row becomes null.
			row = ParametersatzAbflussNatuerlich.Get(ref KosimProject.inventoryManager, id);
			if (row != null)
			{
				parametersatztyp = (ParametertypKind)row.parametersatztyp;
				bezeichnung = row.Bezeichnung;
				beschreibung = row.Beschreibung;
				verdunstung = row.IDVerdunstung;
				psiA = row.PsiA;
				psiE = row.PsiE;
				vMuld = row.VMuld;
				vBen = row.VBen;
				startwertBenetzungsspeicher = row.StartwertBenetzungspeicher;
				startwertMuldenauffuellgrad = row.StartwertMuldenauffuellgrad;
				startwertInfiltrationsrate = row.StartwertInfiltrationsrate;
				speicherkonstanteKonstant1 = row.SpeicherkonstanteKonstant1;
				charakteristischeRegenspende1 = row.CharakteristischeRegenspende1;
				speicherkonstanteNull1 = row.SpeicherkonstanteMin1;
				speicherkonstanteMax1 = row.SpeicherkonstanteMax1;
				faktorSpeicherkonstante1 = row.FaktorSpeicherkonstante1;
				speicherkonstanteKonstant2 = row.SpeicherkonstanteKonstant2;
				charakteristischeRegenspende2 = row.CharakteristischeRegenspende2;
				speicherkonstanteNull2 = row.SpeicherkonstanteMin2;
				speicherkonstanteMax2 = row.SpeicherkonstanteMax2;
				faktorSpeicherkonstante2 = row.FaktorSpeicherkonstante2;
				typBerechnungsverfahren = (TypBerechnungsverfahrenParametersatzAbflussNatuerlichKind)row.TypBerechnungsverfahren;
				curveNumber = row.CurveNumber;	

				basisabflussspende = row.Basisabflussspende;
				
				periodeBasisabfluss.SetIDBasisobjekt(row.IDPeriodeBasisabfluss);
				// The element receives both the stored ID and the name looked up for it, which the
				// PeriodeBasisabfluss setter later uses to resolve the ID again.
				periodeBasisabfluss.SetBezeichnung(Periode.GetBezeichnung(ref KosimProject.inventoryManager, row.IDPeriodeBasisabfluss));

				if (myNode != null) 
				{
					myNode.Text = bezeichnung;
				}

				// For a row id of 0 the collection is neither cleared nor filled, so it keeps
				// whatever it held before.
				if (row.id != 0)
				{
					colStoffRWElementInfo.Clear(); 

					// Always true here; every element built below receives the same flag.
					bool vorhandeneStoffgroesseGanggroesse = true;

					// Nested scan: for each StoffRW row belonging to this object, the whole
					// StoffRWElement table is walked; two matching StoffRW rows with three
					// elements each give six entries.
					foreach (KosimInventory.StoffRWRow stoffRWRow in KosimProject.inventoryManager.dsKosimInventory.StoffRW)
					{
						if (row.id == stoffRWRow.IDRWObjekt)
						{
							foreach (KosimInventory.StoffRWElementRow stoffRWElementRow in KosimProject.inventoryManager.dsKosimInventory.StoffRWElement)
							{
								if (stoffRWElementRow.IDStoffRW == stoffRWRow.id)
								{									
									StoffRWElementInfo sRWEInfo = new StoffRWElementInfo(stoffRWElementRow.idStoffgroesse, stoffRWElementRow.IDStoffRW, vorhandeneStoffgroesseGanggroesse, true);
									colStoffRWElementInfo.Add(sRWEInfo);
								}
							}
						}
					}
				}
			}

		}
		#endregion

		/// <summary>
		/// Only renames the tree node; every setter has already written its value into the row, so
		/// there is nothing else to copy back.
		/// </summary>
		public override void SetData()
		{
			if (myNode != null) myNode.Text = bezeichnung;
		}
	}
}
