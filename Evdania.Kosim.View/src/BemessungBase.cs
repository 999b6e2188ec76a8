/*
 * Loads one structure's A128 dimensioning results from the inventory into rounded fields and
 * controls which of them the property grid shows and lets the user edit. The full constructor
 * resolves the structure type, then runs Init, GetData and Toggle in that order. GetData picks the
 * A128 record type from the project mode, recalculates the record and copies its values into the
 * fields. Toggle switches visibility and read-only state according to that record type.
 * AddProperties registers the named grid entries that Toggle looks up by name, and it reads the
 * HNA and MNQ switches from the A128 parameters.
 */
using System;

using Evdania.Kosim.Data.Inventory;
using Evdania.Kosim.Misc;
using Evdania.Kosim.Misc.CustomControls;
using Evdania.Kosim.Misc.CustomControls.HelperClasses;
using Evdania.Kosim.View.Node;

namespace Evdania.Kosim.View
{
	/// <summary>
	/// Zusammenfassende Beschreibung für BemessungBase.
	/// </summary>
	public class BemessungBase : BaseInfo
	{
		protected MischwasserbauwerkNode myNode;
		protected int idBauwerk;
		/// <summary>
		/// Inventory A128 record fetched in GetData; it stays null when no record exists for the
		/// structure and record type, and in that case GetData loads nothing.
		/// </summary>
		protected KosimInventory.A128Row row;
		/// <summary>
		/// Record type chosen in GetData from the project mode; Toggle bases visibility and
		/// editability on it.
		/// </summary>
		protected TypA128Kind typA128;
		/// <summary>
		/// Structure type read once in the constructor and passed to the A128 calculation;
		/// mischwasserbauwerktyp below is filled separately from the structure row in GetData.
		/// </summary>
		protected MischwasserbauwerktypKind mtyp;

		/// <summary>
		/// Both switches are set in AddProperties from the A128 parameter row and drive HNA
		/// editability and MNQ/MNQOhneBeruecksichtigung visibility in Toggle.
		/// </summary>
		protected bool bHNAUngleichmaessig;
		protected bool bMNQOhneBeruecksichtigung;

		protected string bezeichnung;
		protected MischwasserbauwerktypKind mischwasserbauwerktyp;
		protected double au;
		protected double fliesszeitMax;
		protected double neigungMitt;
		protected double dmali;
		protected double qm;
		protected double qt24;
		protected double qtx;
		protected double qf24;
		protected double stoffaustragGesamtAFS;
		protected double stoffaustragKaAblaufAFS;
		protected double csbEntlKonzentration;
		protected double abmindFaktorFD;
		protected double qrt24;
		protected double csb;
		protected double _dAb_a_Kat1;
		protected double _dAb_a_Kat2;
		protected double _dAb_a_Kat3;
		protected double afstw;
		protected double afsrw;
		protected double hna;
		protected double mnq;
		[System.ComponentModel.TypeConverter(typeof(DoublePositiveConverter))]
		protected double mnqOhneBeruecksichtigung;
		[System.ComponentModel.TypeConverter(typeof(DoublePositiveConverter))]
		protected double qr;
		protected double entlastungsrate;
		protected double speichervolumenSpezifisch;
		protected double gesamtvolumenErforderlich;
		protected double volumenAnrechenbar;
		[System.ComponentModel.TypeConverter(typeof(DoublePositiveConverter))]
		protected double volumenErforderlich;
		[System.ComponentModel.TypeConverter(typeof(DoublePositiveConverter))]
		protected double volumenVorhanden;
		[System.ComponentModel.TypeConverter(typeof(DoublePositiveConverter))]
		protected double gewaehltesVolumen;
		protected double vmin;
		protected double vsmin;
		protected double entlastungsfracht;
		protected double entlastungsfrachtAFS;
		protected bool gewaehltesVolumenAlsVorhandenesEintragen;
		/// <summary>
		/// Surcharge in percent, derived in GetData from the record's ZuschlagSKUE factor and never
		/// below zero.
		/// </summary>
		protected double zuschlag;

		/// <summary>
		/// The order matters: the type must be known before GetData passes it to the calculation,
		/// and Toggle looks up grid entries by name, so they must already be registered (the base
		/// Init adds none). GetData already calls Toggle when a record exists; the call here also
		/// runs when there is no record.
		/// </summary>
		public BemessungBase(int idBauwerk, MischwasserbauwerkNode n)
			: base()
		{
			this.idBauwerk = idBauwerk;
			this.myNode = n;
			this.mtyp = (MischwasserbauwerktypKind)Mischwasserbauwerk.GetMischwasserbauwerktyp(ref KosimProject.inventoryManager.dsKosimInventory, this.idBauwerk);
			MainForm.App.GetCurrentPropertyGrid().Enabled = true;

			this.Init();

			this.GetData();
			this.Toggle();
		}

		/// <summary>
		/// Only runs Init; no structure is bound and no data is loaded.
		/// </summary>
		public BemessungBase()
			: base()
		{
			this.Init();
		}

		/// <summary>
		/// Hook for derived classes; empty here.
		/// </summary>
		public virtual void Init()
		{			
		}

		/// <summary>
		/// Remembered for Toggle, which only touches MNQ visibility when this is true.
		/// </summary>
		protected bool bA128Visible = true;

		/// <summary>
		/// Registers one grid entry per exposed value; only the second argument of AFSTW, AFSRW and
		/// MNQ depends on bA128, with AFSTW and AFSRW taking the opposite value from MNQ.
		/// </summary>
		protected virtual void AddProperties(bool bA128)
		{
			bA128Visible = bA128;

			this.PropertyCommands.AddRange(
			new PropertyCommand[]{
			new PropertyCommand("Bezeichnung", true, true),
			new PropertyCommand("Mischwasserbauwerktyp", true, true),
			new PropertyCommand("Zuschlag", true, true),
			new PropertyCommand("Au", true, true),
			new PropertyCommand("FliesszeitMax", true, true),
			new PropertyCommand("NeigungMitt", true, true),
			new PropertyCommand("Qm", true, true),
			new PropertyCommand("Qt24", true, true),
			new PropertyCommand("Qtx", true, true),
			new PropertyCommand("Qf24", true, true),
			new PropertyCommand("DmalI", true, true),
			new PropertyCommand("Qrt24", true, true),
			new PropertyCommand("AFSTW", !bA128Visible, false),
			new PropertyCommand("CSB", true, true),
			new PropertyCommand("HNA", true, false),
			new PropertyCommand("AFSRW", !bA128Visible, false),
			new PropertyCommand("MNQ", bA128Visible, false),			
			new PropertyCommand("MNQOhneBeruecksichtigung", true, true),
			new PropertyCommand("qr", true, true),
			new PropertyCommand("Vsmin", true, true),
			new PropertyCommand("Vmin", true, true),
			new PropertyCommand("Entlastungsrate", true, true),
			new PropertyCommand("Entlastungsfracht", true, true),
			new PropertyCommand("EntlastungsfrachtAFS", true, true),
			new PropertyCommand("SpeichervolumenSpezifisch", true, true),		
			new PropertyCommand("GesamtvolumenErforderlich", true, true),
			new PropertyCommand("VolumenAnrechenbar", true, false),
			new PropertyCommand("VolumenVorhanden", true, false),
			new PropertyCommand("VolumenErforderlich", true, true),
			new PropertyCommand("GewaehltesVolumen", true, false),
			new PropertyCommand("AbmindFaktorFD", true, false),
			new PropertyCommand("CsbEntlKonzentration", true, true),
			new PropertyCommand("StoffaustragKaAblaufAFS", true, true),
			new PropertyCommand("StoffaustragGesamtAFS", true, true),
			new PropertyCommand("GewaehltesVolumenAlsVorhandenesEintragen", true, false)});

			// HNA counts as uneven only when MittlereHNAAusZeitreihe is 2, and MNQ is handled
			// without consideration only when TypNiedrigwasserabfluss is 0.
			KosimInventory.A128ParameterRow row = Evdania.Kosim.Data.Inventory.A128Parameter.Get(ref KosimProject.inventoryManager);
			this.bHNAUngleichmaessig			= (row.MittlereHNAAusZeitreihe == 2);
			this.bMNQOhneBeruecksichtigung		= (row.TypNiedrigwasserabfluss == 0);
		}

		public override void Toggle()
		{
			// True for every record type except DigitalesFormblatt, so the input values below are
			// read-only except in that case.
			bool bNachweis			= !(this.typA128 == TypA128Kind.DigitalesFormblatt);

			this.PropertyCommands["Bezeichnung"].ReadOnly						= true;
			this.PropertyCommands["Bezeichnung"].Visible						= (this.typA128 == TypA128Kind.Bemessung);
			this.PropertyCommands["Mischwasserbauwerktyp"].ReadOnly				= true;
			this.PropertyCommands["Mischwasserbauwerktyp"].Visible				= (this.typA128 == TypA128Kind.Bemessung);
			this.PropertyCommands["Zuschlag"].ReadOnly							= true;
			this.PropertyCommands["Zuschlag"].Visible							= (this.typA128 == TypA128Kind.Bemessung);
			this.PropertyCommands["Au"].ReadOnly								= bNachweis;
			this.PropertyCommands["FliesszeitMax"].ReadOnly						= bNachweis;
			this.PropertyCommands["NeigungMitt"].ReadOnly						= bNachweis;
			this.PropertyCommands["Qm"].ReadOnly								= bNachweis;
			this.PropertyCommands["Qt24"].ReadOnly								= bNachweis;
			this.PropertyCommands["Qtx"].ReadOnly								= bNachweis;
			this.PropertyCommands["Qf24"].ReadOnly								= bNachweis;
			this.PropertyCommands["Qrt24"].ReadOnly								= bNachweis;
			this.PropertyCommands["CSB"].ReadOnly								= bNachweis;
			this.PropertyCommands["AFSTW"].ReadOnly								= bNachweis;
			// HNA is editable only when the A128 parameters mark it as uneven, regardless of the
			// record type.
			this.PropertyCommands["HNA"].ReadOnly								= !this.bHNAUngleichmaessig;
			this.PropertyCommands["AFSRW"].ReadOnly								= bNachweis;
			// With bA128 set, exactly one of MNQ and MNQOhneBeruecksichtigung is visible; without
			// it, MNQ keeps the state it got in AddProperties.
			if (this.bA128Visible)
				this.PropertyCommands["MNQ"].Visible							= !this.bMNQOhneBeruecksichtigung;
			this.PropertyCommands["MNQOhneBeruecksichtigung"].Visible			= this.bMNQOhneBeruecksichtigung;
			this.PropertyCommands["qr"].ReadOnly								= bNachweis;
			this.PropertyCommands["Vsmin"].ReadOnly								= bNachweis;
			this.PropertyCommands["Entlastungsrate"].ReadOnly					= bNachweis;
			this.PropertyCommands["SpeichervolumenSpezifisch"].ReadOnly			= bNachweis;
			this.PropertyCommands["GesamtvolumenErforderlich"].ReadOnly			= bNachweis;
			this.PropertyCommands["VolumenAnrechenbar"].ReadOnly				= bNachweis;
			this.PropertyCommands["VolumenVorhanden"].ReadOnly					= bNachweis;
			this.PropertyCommands["VolumenErforderlich"].ReadOnly				= bNachweis;
			// The chosen volume and its transfer flag stay editable for every record type.
			this.PropertyCommands["GewaehltesVolumen"].ReadOnly					= false;
			this.PropertyCommands["GewaehltesVolumenAlsVorhandenesEintragen"].ReadOnly = false;

			this.PropertyCommands["Vsmin"].Visible								= true;																								
			// Volume entries appear only for dimensioning records, and the discharge load appears
			// only for the fictitious central tank.
			this.PropertyCommands["VolumenAnrechenbar"].Visible					= (this.typA128 == TypA128Kind.Bemessung);																				
			this.PropertyCommands["VolumenErforderlich"].Visible				= (this.typA128 == TypA128Kind.Bemessung);																				
			this.PropertyCommands["GewaehltesVolumen"].Visible					= (this.typA128 == TypA128Kind.Bemessung);																				
			this.PropertyCommands["VolumenVorhanden"].Visible					= (this.typA128 == TypA128Kind.Bemessung);																				
			this.PropertyCommands["GewaehltesVolumenAlsVorhandenesEintragen"].Visible = (this.typA128 == TypA128Kind.Bemessung);
			this.PropertyCommands["Entlastungsfracht"].Visible					= (this.typA128 == TypA128Kind.FiktivesZentralbecken);																				

			// Redraws the grid so the changed visibility and read-only states take effect.
			MainForm.App.GetCurrentPropertyGrid().Refresh();
		}

		public override void GetData()
		{
			// Default precision; total and minimum volume use 0 decimals and AbmindFaktorFD uses
			// 3.
			int Nachkommastellen = 2;

			// aus dem Projektmodus ableiten
			if (KosimProject.modus == ModusKind.Bemessung) 
				this.typA128 = TypA128Kind.Bemessung;
			else if (KosimProject.modus == ModusKind.NachweisFiktivesZentralbecken) 
				this.typA128 = TypA128Kind.FiktivesZentralbecken;

			// A128 holen und berechnen
			row = Evdania.Kosim.Data.Inventory.A128.Get(ref KosimProject.inventoryManager, this.idBauwerk, this.typA128);
			// Without a record no field changes and Toggle is not called here; for project modes
			// other than the two mapped above, typA128 keeps its previous value for the lookup.
			if (row != null)
			{
				// Recalculates the record in place before its values are copied, so the fields
				// show fresh results.
				new Evdania.Kosim.Misc.Bemessung.A128().Calculate(ref KosimProject.inventoryManager, ref row, this.mtyp);

				// GetData
				KosimInventory.MischwasserbauwerkRow mw = Evdania.Kosim.Data.Inventory.Mischwasserbauwerk.Get(ref KosimProject.inventoryManager, this.idBauwerk);
				// Name and type are refreshed only when the structure row exists.
				if (mw != null)
				{
					this.bezeichnung				= mw.Bezeichnung;
					this.mischwasserbauwerktyp		= (MischwasserbauwerktypKind)mw.mischwasserbauwerktyp;
				}

				this.au												= System.Math.Round(row.AuGG, Nachkommastellen);
				this.fliesszeitMax									= System.Math.Round(row.FliesszeitMax, Nachkommastellen);
				this.neigungMitt									= System.Math.Round(row.NeigungMitt, Nachkommastellen);
				this.dmali											= System.Math.Round(row.DmalI, Nachkommastellen);
				this.qm												= System.Math.Round(row.Qm, Nachkommastellen);
				this.qt24											= System.Math.Round(row.Qt24, Nachkommastellen);
				this.qtx											= System.Math.Round(row.Qtx, Nachkommastellen);
				this.qf24											= System.Math.Round(row.Qf24, Nachkommastellen);
				this.qrt24											= System.Math.Round(row.QrT24, Nachkommastellen);
				this.csb											= System.Math.Round(row.CSB, Nachkommastellen);
				this.afstw											= System.Math.Round(row.AFSTW, Nachkommastellen);
				this.afsrw											= System.Math.Round(row.AFSRW, Nachkommastellen);
				this.hna											= System.Math.Round(row.HNA, Nachkommastellen);
				this.mnq											= System.Math.Round(row.MNQ, Nachkommastellen);
				// Both MNQ fields take the same record value; Toggle decides which one is shown.
				this.mnqOhneBeruecksichtigung						= System.Math.Round(row.MNQ, Nachkommastellen);
				this.qr												= System.Math.Round(row.qr, Nachkommastellen);
				this.entlastungsrate								= System.Math.Round(row.Entlastungsrate, Nachkommastellen);
				this.speichervolumenSpezifisch						= System.Math.Round(row.SpeichervolumenSpezifisch, Nachkommastellen);
				this.gesamtvolumenErforderlich						= System.Math.Round(row.GesamtvolumenErforderlich, 0);
				this.vsmin											= System.Math.Round(row.vsmin, Nachkommastellen);
				this.vmin											= System.Math.Round(row.vmin, 0);
				// ZuschlagSKUE is a factor turned into percent: 1.15 gives (1.15 - 1) * 100 = 15,
				// while a factor below 1, such as 0.9, gives -10, which the check below clamps to
				// 0.
				this.zuschlag										= System.Math.Round((row.ZuschlagSKUE - 1)*100, 2);
				this.abmindFaktorFD									= System.Math.Round(row.AbmindFaktorFD, 3);
				this.csbEntlKonzentration							= System.Math.Round(row.ce, Nachkommastellen);

				int Nachkommastellen1 = 0;
				if (zuschlag < 0) 
					zuschlag = 0;

				// Only the values of the current mode are loaded, and the fields of the other mode
				// keep what they held before; the existing volume comes from the structure row,
				// the rest from the A128 record.
				if (KosimProject.modus == ModusKind.Bemessung) 
				{
					this.volumenAnrechenbar							= System.Math.Round(row.VolumenAnrechenbar, Nachkommastellen1);
					this.volumenErforderlich						= System.Math.Round(row.VolumenErforderlich, Nachkommastellen1);
					this.volumenVorhanden							= System.Math.Round(mw.Volumen, Nachkommastellen1);
					this.gewaehltesVolumen							= System.Math.Round(row.GewaehltesVolumen, Nachkommastellen1);
					this.gewaehltesVolumenAlsVorhandenesEintragen	= row.GewaehltesVolAlsVorhandenes;
				} 
				else if (KosimProject.modus == ModusKind.NachweisFiktivesZentralbecken) 
				{
					this.entlastungsfracht							= System.Math.Round(row.Entlastungsfracht, Nachkommastellen1);
					this.entlastungsfrachtAFS						= System.Math.Round(row.EntlastungsfrachtAFS, Nachkommastellen1);
					this.stoffaustragKaAblaufAFS					= System.Math.Round(row.StoffaustragKaAblaufAFS, Nachkommastellen1);
					this.stoffaustragGesamtAFS						= System.Math.Round(row.StoffaustragGesamtAFS, Nachkommastellen1);
				}
				// The per-category values are loaded in both modes.
				this._dAb_a_Kat1									= System.Math.Round(row.Ab_a_Kat1, Nachkommastellen);
				this._dAb_a_Kat2									= System.Math.Round(row.Ab_a_Kat2, Nachkommastellen);
				this._dAb_a_Kat3									= System.Math.Round(row.Ab_a_Kat3, Nachkommastellen);

				// Applies the visibility for the record type just chosen.
				this.Toggle();
			}
		}

		public override void SetData()
		{
			if (row != null)
			{
			}
		}
	}
}
