/*
 * Shows one mixed-water structure from the inventory in the property grid and keeps the grid, the
 * node and the inventory row in step. The node constructor builds the property command lists,
 * copies every row column into private fields, hooks the four curve objects and runs Toggle to
 * decide which properties show. Each setter writes its field and the row, then as needed
 * recomputes the volume, re-runs Toggle, marks the project modified or reports the value to
 * parameter optimisation. Curve edits come back through SetData and BerechneVolumen. Shared state
 * is the global KosimProject.inventoryManager dataset and the main form's current property grid.
 */
namespace Evdania.Kosim.View
{
	using System;
	using System.Data;
	using System.Drawing.Design;
	using Evdania.Kosim.Misc.CustomControls;
	using Evdania.Kosim.Misc.CustomControls.HelperClasses;
	using Evdania.Kosim.Data.Inventory;
	using Evdania.Kosim.Data.Tools;
	using Evdania.Kosim.View.Node;
    using System.ComponentModel;
    using Evdania.Kosim.Misc.CustomControls.Editors;
    using System.Collections.Generic;
    using System.Linq;

    //Datenklasse für MischwasserbauwerkNode im PropertyGrid
	[TypeConverter(typeof(MischwasserbauwerkNodeSort))]
	public class MischwasserbauwerkNodeInfo : BaseInfo
	{
		#region Attribute
		//KosimNode
		protected MischwasserbauwerkNode myNode;
		//Daten
		protected KosimInventory.MischwasserbauwerkRow row;
        //Allgemein
        private MischwasserbauwerktypKind mischwasserbauwerktyp;
        private string bezeichnung;
		private string beschreibung;
        private bool ueberlaufEntkoppeln;
        /// <summary>
        /// Kept as the fraction stored in the row; the DiffKueBue property shows it multiplied by
        /// 100.
        /// </summary>
        private double diffKueBue;
        //Becken
        private double laenge;
        private double breite;
        private double tiefe;
        private double volumen;
		//Stauraumkanal
		private ProfiltypKind profiltyp;
		private double stauraumlaenge;
		private double gefaelle;
		private int profilhoehe;
		private int profilbreite;
		//Durchflussabtrennung
		private double schwelleUeberTiefpunkt;
		private double sohlhoeheTiefpunkt;
		//Oelabscheider
		private double trennschaerfe;
        //Abflusssteuerungsbauwerk
        private double maechtigkeit;
		private TypDrosselabflussMischwasserbauwerkKind typDrosselabfluss;// LUBW 6.9.2-5
		private double drosselleistungKonstant;
		private double durchmesserDrossel;
		private double drosselbeiwert;
		/// <summary>
		/// Id and name of the controlling structure; GetData fills it from the control relation and
		/// the GesteuertDurch setter writes it back through BauwerkSteuerung.
		/// </summary>
		private BauwerkSelectElement gesteuertDurch = new BauwerkSelectElement();
		//Beckenueberlauf
		private double laengeSchwelleBeckenueberlauf;
		private double ueberfallbeiwertBeckenueberlauf;
		//Klaerueberlauf
		private double laengeSchwelleKlaerueberlauf;
		private double ueberfallbeiwertKlaerueberlauf;
		private double maxAbflussKlaerueberlauf;
		private TypMaxAbflussKlaerueberlaufMischwasserbauwerkKind typMaxAbflussKlaerueberlauf;
		private bool absetzwirkungBeruecksichtigen;
        /// <summary>
        /// Settling parameters edited through their own editor; GetData binds them to this row's
        /// id, and ResetAbsetzwirkung zeroes their stored element values when the type leaves DBH
        /// or DBN.
        /// </summary>
        StoffparameterSonderbauwerkDescription absetzwirkung = new StoffparameterSonderbauwerkDescription(TypStoffparameterSonderbauwerkKind.Absetzwirkung);
        //Sonderbauwerke
        private TypZusatzanforderungenKind typZusatzanforderungen;
		//Ganglinien
		private bool ganglinieAblauf;
		private bool ganglinieZulauf;
		private bool ganglinieBeckenueberlauf;
		private bool ganglinieKlaerueberlauf;
		private bool ganglinieWasserstand;
        //Rückstau
        private bool rueckstauBerechnen;
        private bool rueckstauInRueckstaugefaehrdetesBauwerk;
        private bool beckenOffen;
        /// <summary>
        /// Control curve description; GetData binds it to the row id, always marks it user-defined
        /// and copies the controlling structure's name into it.
        /// </summary>
        KennlinieDescription strKLInfo = new KennlinieDescription(KennlinienartKind.SteuerungDrossel);
        //Kennlinienklassen
        private KennlinieInfo volKLInfo = new KennlinieInfo(KennlinienartKind.Volumen);
        private KennlinieInfo droKLInfo = new KennlinieInfo(KennlinienartKind.Drossel);
        private KennlinieInfo buebKLInfo = new KennlinieInfo(KennlinienartKind.Beckenueberlauf);
        private KennlinieInfo kuebKLInfo = new KennlinieInfo(KennlinienartKind.Klaerueberlauf);
        //Längsschnitt
        private LaengsschnittEditorInfo laengsschnitt = new LaengsschnittEditorInfo();
        //Planung
        private GKKInfo gkk = new GKKInfo();
		#endregion

		#region Konstruktor
		//Konstruktor mit Node
		public MischwasserbauwerkNodeInfo(MischwasserbauwerkNode n):base()
		{
            // Order matters: the id comes from the node's UserFlags, Init must fill the command
            // lists before GetData because GetData ends in Toggle, which looks every entry up by
            // name, and the curve handlers are attached only once GetData has bound each curve to
            // the row.
            MainForm.App.GetCurrentPropertyGrid().Enabled = true;
			myNode = n;
			id = myNode.UserFlags;
            Init();
			GetData();
            // Any change to curve data recomputes the volume, since every branch of
            // BerechneVolumen except the RUE branch reads the volume curve.
            volKLInfo.Daten.KennlinieChanged += new EventHandler(Daten_KennlinieChanged);
            buebKLInfo.Daten.KennlinieChanged += new EventHandler(Daten_KennlinieChanged);
            kuebKLInfo.Daten.KennlinieChanged += new EventHandler(Daten_KennlinieChanged);
            droKLInfo.Daten.KennlinieChanged += new EventHandler(Daten_KennlinieChanged);

            // All four curve objects share one property handler, so switching any curve to or from
            // user-defined reaches the row and the read-only flags the same way.
            volKLInfo.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(VolKLInfo_PropertyChanged);
            buebKLInfo.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(VolKLInfo_PropertyChanged);
            kuebKLInfo.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(VolKLInfo_PropertyChanged);
            droKLInfo.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(VolKLInfo_PropertyChanged);
            this.Toggle();
		}

        /// <summary>
        /// Shared by all four curves: SetData copies each curve's user-defined flag to the row and
        /// creates the user-defined ones, then Toggle rereads the same flags, so for example a
        /// user-defined volume curve turns Volumen read-only and a user-defined throttle curve
        /// locks the throttle mode and parameters.
        /// </summary>
        void VolKLInfo_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            this.SetData();
            this.Toggle();
        }

		//Konstruktor ohne Node
		public MischwasserbauwerkNodeInfo()
			:base()
		{
            // Without a node there is no row, no id and no loaded data; only the command lists are
            // built and Toggle run, which reads neither myNode nor row.
            Init();
            this.Toggle();
		}
        #endregion

        #region Init
		//Initialisieren
        private void Init()
        {
            // Adds the category entry once per instance, next to the property entries below.
            this.CategoryCommands.AddRange(new CategoryCommand[] { 
                new CategoryCommand("4. Überlauf", false)
            });
            // Toggle assigns Visible for every name listed here, so after construction visibility
            // comes from Toggle alone; ReadOnly is reassigned there only for the throttle entries
            // and Volumen. Each string must match a property name exactly, because Toggle indexes
            // PropertyCommands by these strings.
            this.PropertyCommands.AddRange(new PropertyCommand[] {
                new PropertyCommand("TypDrosselabfluss", true, false),
                new PropertyCommand("TypDrosselabflussRUE", false, false),
                new PropertyCommand("GanglinieZulauf", true, false),
                new PropertyCommand("GanglinieBeckenueberlauf", true, false),
                new PropertyCommand("GanglinieKlaerueberlauf", true, false),
                new PropertyCommand("GanglinieAblauf", true, false),
                new PropertyCommand("GanglinieWasserstand", true, false),
                new PropertyCommand("Laenge", true, false),
                new PropertyCommand("Breite", true, false),
                new PropertyCommand("Tiefe", true, false),
                new PropertyCommand("Volumen", true, false),
                new PropertyCommand("Profiltyp", true, false),
                new PropertyCommand("Stauraumlaenge", true, false),
                new PropertyCommand("Profilhoehe", true, false),
                new PropertyCommand("Profilbreite", true, false),
                new PropertyCommand("Trennschaerfe", true, false),
                new PropertyCommand("Gefaelle", true, false),
                new PropertyCommand("Maechtigkeit", true, false),
                new PropertyCommand("SchwelleUeberTiefpunkt", true, false),
                new PropertyCommand("BeckenOffen", true, true),
                new PropertyCommand("SohlhoeheTiefpunkt", true, false),
                new PropertyCommand("RueckstauBerechnen", true, false),
                new PropertyCommand("RueckstauInRueckstaugefaehrdetesBauwerk", true, false),
                new PropertyCommand("Laengsschnitt", true, false),
                new PropertyCommand("UeberlaufEntkoppeln", true, false),
                new PropertyCommand("DiffKueBue", true, false),
                new PropertyCommand("LaengeSchwelleBeckenueberlauf", true, false),
                new PropertyCommand("UeberfallbeiwertBeckenueberlauf", true, false),
                new PropertyCommand("LaengeSchwelleKlaerueberlauf", true, false),
                new PropertyCommand("UeberfallbeiwertKlaerueberlauf", true, false),
                new PropertyCommand("MaxAbflussKlaerueberlauf", true, false),
                new PropertyCommand("TypMaxAbflussKlaerueberlauf", true, false),
                new PropertyCommand("Volumenkennlinie", bExpertenmodus, false),
                new PropertyCommand("Drosselkennlinie", bExpertenmodus, false),
                new PropertyCommand("Beckenueberlaufkennlinie", bExpertenmodus, false),
                new PropertyCommand("Klaerueberlaufkennlinie", bExpertenmodus, false),
                new PropertyCommand("DrosselleistungKonstant", true, false),
                new PropertyCommand("DurchmesserDrossel", true, false),
                new PropertyCommand("Drosselbeiwert", true, false),
                new PropertyCommand("GesteuertDurch", true, false),
                new PropertyCommand("Steuerkennlinie", true, false),
                new PropertyCommand("AbsetzwirkungBeruecksichtigen", true, false),
                new PropertyCommand("Absetzwirkung", false, false)
            });
        }
		#endregion

        /// <summary>
        /// Ereignishandler - Delegat, der auf Änderungen an den Kennlinien reagiert.
        /// </summary>
        /// <param name="sender">Der Verursacher.</param>
        /// <param name="e">Die Ereignisdaten.</param>
        private void Daten_KennlinieChanged(object sender, EventArgs e)
        {
            // Reached after the curve data of any of the four curves change: the volume is reread
            // from the curves first, then Toggle updates flags and refreshes the grid so the new
            // value shows.
            this.BerechneVolumen();
            this.Toggle();
        }

		#region Toggle
		//Sichtbarkeit / Readonly von Eigenschaften ändern
		public override void Toggle()
		{
			// Grouping flags. bBecken is true for FBH and FBN, bKlaerUeberlauf for DBH and DBN,
			// bProf for the storage sewers SKOE (basin overflow) and SKUE (clarifier overflow).
			bool bBecken					= mischwasserbauwerktyp == MischwasserbauwerktypKind.FBH || mischwasserbauwerktyp == MischwasserbauwerktypKind.FBN ? true : false;
			bool bKlaerUeberlauf			= mischwasserbauwerktyp == MischwasserbauwerktypKind.DBH || mischwasserbauwerktyp == MischwasserbauwerktypKind.DBN ? true : false;
			bool bProf						= mischwasserbauwerktyp == MischwasserbauwerktypKind.SKOE || mischwasserbauwerktyp == MischwasserbauwerktypKind.SKUE ? true : false;
			// bRUE hides most storage, backwater, settling and throttle detail fields further
			// down.
			bool bRUE						= mischwasserbauwerktyp == MischwasserbauwerktypKind.RUE;
			bool bStauraumkanal				= mischwasserbauwerktyp == MischwasserbauwerktypKind.SKOE;
			bool bEinfachbauwerk			= mischwasserbauwerktyp == MischwasserbauwerktypKind.SKUE;
			bool bDrosselKonstant			= typDrosselabfluss == TypDrosselabflussMischwasserbauwerkKind.konstant ? true : false;
			bool bDrosselWE					= typDrosselabfluss == TypDrosselabflussMischwasserbauwerkKind.druckabhaengig && !bRUE;
			// For a RUE the diameter and coefficient throttle is never offered. A stored
			// druckabhaengig therefore shows as Konstant through TypDrosselabflussRUE.
			if (bRUE)
			{
				bDrosselWE = false;
				bDrosselKonstant = TypDrosselabflussRUE == TypDrosselabflussMischwasserbauwerkKind.konstant;
			}
			// A controlled throttle shows the controlling structure, the control curve and
			// Maechtigkeit, and hides the throttle curve.
			bool bDrosselSteuer				= typDrosselabfluss == TypDrosselabflussMischwasserbauwerkKind.gesteuertDurch;
			// Only a Rechteck profile gets a separate width field.
			bool bKastenQuad				= profiltyp == ProfiltypKind.Rechteck ? true : false;
			// With direkt, MaxAbflussKlaerueberlauf replaces the clarified-water weir length and
			// coefficient in the grid for DBH and DBN.
			bool bMaxDrossel				= typMaxAbflussKlaerueberlauf == TypMaxAbflussKlaerueberlaufMischwasserbauwerkKind.direkt ? true : false;
			// These two flags lock derived inputs: Volumen for the volume curve, the throttle mode
			// and parameters for the throttle curve.
			bool bVolKLBenutzerdefiniert	= volKLInfo.Daten.Benutzerdefiniert;
            bool bDroKLBenutzerdefiniert	= droKLInfo.Daten.Benutzerdefiniert;

            // Settling options appear only when at least one Stoffgroessen row exists and never
            // for a RUE; time-series outputs appear only when
            // Simulationsgrunddaten.Ganglinienausgabe returns true for the current inventory.
            bool bSchmutzfracht = KosimProject.inventoryManager.dsKosimInventory.Stoffgroessen.Count > 0;
            bool bGanglinien = Simulationsgrunddaten.Ganglinienausgabe(ref KosimProject.inventoryManager);
            this.PropertyCommands["Absetzwirkung"].Visible = absetzwirkungBeruecksichtigen && bSchmutzfracht && !bRUE;
            this.PropertyCommands["AbsetzwirkungBeruecksichtigen"].Visible = bSchmutzfracht && !bRUE;

            this.PropertyCommands["TypDrosselabfluss"].Visible = !bRUE;
			this.PropertyCommands["TypDrosselabflussRUE"].Visible = bRUE;
            // While the throttle curve is user-defined, both mode selectors and all three throttle
            // parameters are read-only, whichever of them is currently visible.
            this.PropertyCommands["TypDrosselabfluss"].ReadOnly = bDroKLBenutzerdefiniert;
            this.PropertyCommands["TypDrosselabflussRUE"].ReadOnly = bDroKLBenutzerdefiniert;
            this.PropertyCommands["DurchmesserDrossel"].ReadOnly = bDroKLBenutzerdefiniert;
            this.PropertyCommands["Drosselbeiwert"].ReadOnly = bDroKLBenutzerdefiniert;
            this.PropertyCommands["DrosselleistungKonstant"].ReadOnly = bDroKLBenutzerdefiniert;
            this.PropertyCommands["DrosselleistungKonstant"].Visible = bDrosselKonstant;
			this.PropertyCommands["DurchmesserDrossel"].Visible = bDrosselWE;
			this.PropertyCommands["Drosselbeiwert"].Visible = bDrosselWE;
			this.PropertyCommands["GesteuertDurch"].Visible = bDrosselSteuer;
			this.PropertyCommands["Steuerkennlinie"].Visible = bDrosselSteuer;
			// Example: for FBH or DBN the three dimensions and an editable Volumen show; for SKOE
			// or SKUE the dimensions hide and Volumen shows read-only, because BerechneVolumen
			// reads it from the volume curve at the sill height.
			this.PropertyCommands["Laenge"].Visible = bBecken || bKlaerUeberlauf;
			this.PropertyCommands["Breite"].Visible = bBecken || bKlaerUeberlauf;
			this.PropertyCommands["Tiefe"].Visible = bBecken || bKlaerUeberlauf;
			this.PropertyCommands["Volumen"].Visible = bBecken || bKlaerUeberlauf || bProf;
			this.PropertyCommands["Volumen"].ReadOnly = bVolKLBenutzerdefiniert || bProf;
			this.PropertyCommands["Profiltyp"].Visible = bProf;
			this.PropertyCommands["Stauraumlaenge"].Visible = bProf;
			this.PropertyCommands["Profilhoehe"].Visible = bProf;
			// Single & on two bools evaluates both sides but gives the same result as &&.
			this.PropertyCommands["Profilbreite"].Visible = bProf & bKastenQuad;
			this.PropertyCommands["Trennschaerfe"].Visible = bRUE;
			this.PropertyCommands["Maechtigkeit"].Visible = bDrosselSteuer;
			this.PropertyCommands["Gefaelle"].Visible = bProf;
			this.PropertyCommands["SchwelleUeberTiefpunkt"].Visible = bProf;
            this.PropertyCommands["BeckenOffen"].Visible = !bRUE;
			this.PropertyCommands["UeberlaufEntkoppeln"].Visible = bKlaerUeberlauf;
            this.PropertyCommands["DiffKueBue"].Visible = bKlaerUeberlauf;
			// The basin overflow weir applies to FBH, FBN, DBH, DBN and SKOE, not to SKUE or RUE.
			this.PropertyCommands["LaengeSchwelleBeckenueberlauf"].Visible = bBecken || bKlaerUeberlauf || bStauraumkanal;
			this.PropertyCommands["UeberfallbeiwertBeckenueberlauf"].Visible = bBecken || bKlaerUeberlauf || bStauraumkanal;
			// Without a directly given maximum outflow, the clarified-water overflow
			// is modelled by weir length and coefficient. Simple structures always use the weir.
			this.PropertyCommands["LaengeSchwelleKlaerueberlauf"].Visible = bKlaerUeberlauf && bKlaerUeberlauf && !bMaxDrossel || bEinfachbauwerk;
			this.PropertyCommands["UeberfallbeiwertKlaerueberlauf"].Visible = bKlaerUeberlauf && !bMaxDrossel || bEinfachbauwerk;
			this.PropertyCommands["TypMaxAbflussKlaerueberlauf"].Visible = bKlaerUeberlauf;
			this.PropertyCommands["MaxAbflussKlaerueberlauf"].Visible = bKlaerUeberlauf && bMaxDrossel;
			// Curve editors appear only when bExpertenmodus is set; within that, the throttle
			// curve hides for a controlled throttle.
			this.PropertyCommands["Volumenkennlinie"].Visible = (bExpertenmodus && (bBecken || bKlaerUeberlauf || bProf));
			this.PropertyCommands["Beckenueberlaufkennlinie"].Visible = (bExpertenmodus && (bBecken || bKlaerUeberlauf || bStauraumkanal));
			this.PropertyCommands["Klaerueberlaufkennlinie"].Visible = (bExpertenmodus && (bKlaerUeberlauf || bEinfachbauwerk));
			this.PropertyCommands["Drosselkennlinie"].Visible = (bExpertenmodus && !bDrosselSteuer);
			this.PropertyCommands["GanglinieZulauf"].Visible = bGanglinien;
			this.PropertyCommands["GanglinieBeckenueberlauf"].Visible = (bGanglinien && (bBecken || bKlaerUeberlauf || bRUE || bStauraumkanal));
			this.PropertyCommands["GanglinieAblauf"].Visible = bGanglinien;
			this.PropertyCommands["GanglinieKlaerueberlauf"].Visible = (bGanglinien && (bKlaerUeberlauf || bEinfachbauwerk));
			this.PropertyCommands["GanglinieWasserstand"].Visible = (bGanglinien && !bRUE);
            // Backwater settings need bStatischerRueckstau and a non-RUE type; the longitudinal
            // section and low-point sole height also need RueckstauBerechnen, while
            // RueckstauInRueckstaugefaehrdetesBauwerk needs only RueckstauBerechnen and a non-RUE
            // type.
            this.PropertyCommands["RueckstauBerechnen"].Visible = (!bRUE) && bStatischerRueckstau;
            this.PropertyCommands["Laengsschnitt"].Visible = rueckstauBerechnen && bStatischerRueckstau && (!bRUE);
            this.PropertyCommands["RueckstauInRueckstaugefaehrdetesBauwerk"].Visible = rueckstauBerechnen && (!bRUE);
            this.PropertyCommands["SohlhoeheTiefpunkt"].Visible = rueckstauBerechnen && bStatischerRueckstau && (!bRUE);
			// Refreshing redraws the open grid so the new Visible and ReadOnly flags and any
			// recomputed values appear.
			MainForm.App.GetCurrentPropertyGrid().Refresh();
		}
		#endregion

		#region Properties
		//Node
		[Browsable(false)]
		public MischwasserbauwerkNode MischwasserbauwerkNode
		{
			get
			{
				return myNode;    
			}
			set
			{
				myNode = value;
			}
		}
		#endregion

		#region Methoden
		//ToString
		public override string ToString()
		{
			// Takes its text from the node, so it needs myNode set.
			return myNode.Text;
		}

		//Label setzen
		public override void SetLabel()
		{
			myNode.SetLabel();
		}

        [TypeConverter(typeof(MischwasserbauwerktypConverter))]
        public MischwasserbauwerktypKind Mischwasserbauwerktyp
        {
            get
            {
                return mischwasserbauwerktyp;
            }
            set
            {
                // Switching between DBH and DBN keeps the settling parameters. Any
                // other change away from one of these two resets them, and so does setting a
                // DBH to the type it already has.
                if (mischwasserbauwerktyp == MischwasserbauwerktypKind.DBH && value != MischwasserbauwerktypKind.DBN
                    || mischwasserbauwerktyp == MischwasserbauwerktypKind.DBN && value != MischwasserbauwerktypKind.DBH)
                {
                    // Wird der Bauwerkstyp von DBH bzw. DBN auf einen anderen Typ gewechselt,
                    // soll die Absetzwirkung zurückgesetzt werden.
                    ResetAbsetzwirkung();
                }

                // Assigned only after the reset test above, which must compare against the old
                // type.
                mischwasserbauwerktyp = value;
                // A RUE never computes backwater; going through the RueckstauBerechnen setter
                // clears the row and node flags and re-runs Toggle, rather than only changing the
                // field.
                if (mischwasserbauwerktyp == MischwasserbauwerktypKind.RUE && RueckstauBerechnen == true)
                {
                    RueckstauBerechnen = false;
                }
                // The node and the row receive the new type before CheckPorts and SetPortPosition
                // run, so ports are rebuilt against a node that already carries it.
                myNode.Mischwasserbauwerktyp = value;
                UpdateBauwerksTyp((int)value);
                //Ports neu erstellen
                myNode.CheckPorts();
                myNode.SetPortPosition();
                // The volume is recomputed for the new type, for example a switch to RUE sets it
                // to 0; Toggle then swaps the visible fields, and the proof view and node drawings
                // are refreshed last.
                BerechneVolumen();
                //Sichtbarkeit anpassen
                Toggle();
                MainForm.App.GetCurrentNachweisView().UpdateView();
                myNode.InvalidateViews();
            }
        }

        /// <summary>
        /// Setzt die Einstellungen der Absetzwirkung auf 0, falls sie benutzerdefiniert waren.
        /// </summary>
        private void ResetAbsetzwirkung()
        {
            // Selects the settling parameter record of this object: StoffparameterSBW rows whose
            // IDObjekt is this id and whose typk is 0, current rows only.
            string strFilter = "IDObjekt= "+ id.ToString() + " AND typk="+0.ToString();
            DataView view = new DataView(KosimProject.inventoryManager.dsKosimInventory.StoffparameterSBW, strFilter, "", DataViewRowState.CurrentRows);
            // No matching record means nothing to reset; with several matches only the first one
            // is used.
            if (view.Count > 0)
            {
                int idStoffparameter = (int)view[0]["id"];
                strFilter = "IDStoffparameterSonderbauwerk = "+ idStoffparameter.ToString();
                DataView viewElement = new DataView(KosimProject.inventoryManager.dsKosimInventory.StoffparameterSBWElement, strFilter, "", DataViewRowState.CurrentRows);
                foreach (DataRowView viewRow in viewElement)
                {
                    // Every element value of that record is set to 0 in place, so the record and
                    // its elements stay and only their values change.
                    viewRow["Wert"] = 0;
                }
            }
        }

		//Bezeichnung
		public string Bezeichnung
		{
			get
			{
				return bezeichnung;
			}
			set
			{
                // No equality guard: re-entering the same name still runs the check, the name
                // synchronisation through A128 and the relabel.
                bezeichnung = value;
                row.Bezeichnung = value;
                MainForm.App.GetCurrentPropertyGridManager().Check();
                A128.SnychronisiereBezeichnung(ref KosimProject.inventoryManager, id, bezeichnung);
                this.SetLabel();
			}
		}

		//Beschreibung
		public string Beschreibung
		{
			get
			{
				return beschreibung;
			}
			set
			{
				// Changes only the field, the row and the modified flag; the label and the check
				// are left alone.
				beschreibung = value;
				row.Beschreibung = value;
				SetKosimProjectModified();
			}
		}

        [TypeConverter(typeof(BooleanConverter))]
        public bool UeberlaufEntkoppeln
        {
            get
            {
                return ueberlaufEntkoppeln;
            }
            set
            {
                // The node gets the coupling flag before its port positions are recomputed, then
                // the views are redrawn and the project marked modified.
                ueberlaufEntkoppeln = value;
                row.UeberlaufEntkoppeln = value;
                myNode.UeberlaufEntkoppeln = value;
                myNode.SetPortPosition();
                myNode.SetPortPosition();
                myNode.InvalidateViews();
                SetKosimProjectModified();
            }
        }

        [TypeConverter(typeof(DoublePositiveConverter))]
        public double DiffKueBue
        {
            get
            {
                // Returns the stored fraction times 100: a row value of 0.15 shows as 15.
                return diffKueBue * 100;
            }
            set
            {
                // The setter divides back, so entering 20 stores 0.2. Comparing against
                // double.Epsilon counts any nonzero difference as a change, so only re-entering
                // the identical value skips the row write and the modified flag.
                if (Math.Abs(diffKueBue - (value / 100)) >= double.Epsilon)
                {
                    diffKueBue = value / 100;
                    row.DiffKueBue = diffKueBue;
                    SetKosimProjectModified();
                }
            }
        }

		//Laenge
        [TypeConverter(typeof(DoublePositiveConverter))]
		public double Laenge
		{
			get
			{
				return laenge;
			}
			set
			{
                // An equal value returns early, which skips the check, the volume recomputation
                // and the optimisation notice.
                if (laenge == value)
                    return;
                laenge = value;
                row.Laenge = value;
                MainForm.App.GetCurrentPropertyGridManager().Check();
                // BerechneVolumen writes the volume field and row directly, so it does not call
                // back into BerechneAusVolumen and cannot loop with the Volumen setter.
                BerechneVolumen();

                //Parameteroptimierung
                OptimierungSet.CheckValueChange(KosimProject.inventoryManager, (int)KosimObjekt.Objekttyp.MISCHWASSERBAUWERK, row.id, (int)FeldKind.MWB_LAENGE, row.Laenge);
            }
		}

        //Breite
        [TypeConverter(typeof(DoublePositiveConverter))]
        public double Breite
		{
			get
			{
				return breite;
			}
			set
			{
                if (breite == value)
                    return;
                // Same sequence as Laenge: guard, field and row, check, volume recomputation, then
                // the optimisation notice with the new row value.
                breite = value;
                row.Breite = value;
                MainForm.App.GetCurrentPropertyGridManager().Check();
                BerechneVolumen();

                OptimierungSet.CheckValueChange(KosimProject.inventoryManager, (int)KosimObjekt.Objekttyp.MISCHWASSERBAUWERK, row.id, (int)FeldKind.MWB_BREITE, row.Breite);
            }
		}

		//Tiefe
        [TypeConverter(typeof(DoublePositiveConverter))]
        public double Tiefe
		{
			get
			{
				return tiefe;
			}
			set
			{
                if (tiefe == value)
                    return;
                // Same sequence as Laenge, reported to optimisation under MWB_TIEFE.
                tiefe = value;
                row.Tiefe = value;
                MainForm.App.GetCurrentPropertyGridManager().Check();
                BerechneVolumen();

                OptimierungSet.CheckValueChange(KosimProject.inventoryManager, (int)KosimObjekt.Objekttyp.MISCHWASSERBAUWERK, row.id, (int)FeldKind.MWB_TIEFE, row.Tiefe);
            }
		}

        //Volumen
        [TypeConverter(typeof(DoublePositiveConverter))]
        public double Volumen
		{
			get
			{
				return volumen;
			}
			set
			{
                // An equal value returns early, so re-entering the shown volume does not reset the
                // dimensions.
                if (volumen == value)
                    return;
                volumen = value;
                row.Volumen = value;
                MainForm.App.GetCurrentPropertyGridManager().Check();
                // BerechneAusVolumen derives new dimensions from this volume and writes them
                // straight to fields and row, bypassing the Laenge, Breite and Tiefe setters, so
                // no volume recomputation or optimisation notice follows for them.
                BerechneAusVolumen();

                OptimierungSet.CheckValueChange(KosimProject.inventoryManager, (int)KosimObjekt.Objekttyp.MISCHWASSERBAUWERK, row.id, (int)FeldKind.MWB_VOLUMEN, row.Volumen);
            }
		}

		//Profiltyp
		[TypeConverter(typeof(ProfiltypConverter))]
		public ProfiltypKind Profiltyp
		{
			get
			{
				return profiltyp;
			}
			set
			{
                if (profiltyp != value)
                {
                    // A profile change can show or hide Profilbreite, so Toggle runs after the
                    // volume has been recomputed and the row written.
                    profiltyp = value;
                    row.Profiltyp = (int)value;
                    BerechneVolumen();
                    Toggle();
                    SetKosimProjectModified();
                }
			}
		}

		//Stauraumlaenge
        [TypeConverter(typeof(DoublePositiveConverter))]
        public double Stauraumlaenge
		{
			get
			{
				return stauraumlaenge;
			}
			set
			{
                if (stauraumlaenge == value)
                    return;                
                // Storage sewer geometry: each change recomputes the volume before the check runs,
                // so the check sees the new value.
                stauraumlaenge = value;
                row.Stauraumlaenge = value;
                BerechneVolumen();
                MainForm.App.GetCurrentPropertyGridManager().Check();                
			}
		}

		//Gefaelle
        [TypeConverter(typeof(DoublePositiveConverter))]
        public double Gefaelle
		{
			get
			{
				return gefaelle;
			}
			set
			{
                if (gefaelle == value)
                    return;
                gefaelle = value;
                row.Gefaelle = value;
                BerechneVolumen();
                MainForm.App.GetCurrentPropertyGridManager().Check();
			}
		}

		//Profilhoehe
        [TypeConverter(typeof(Int32PositiveConverter))]
        public int Profilhoehe
		{
			get
			{
				return profilhoehe;
			}
			set
			{
                if (profilhoehe == value)
                    return;
                profilhoehe = value;
                row.Profilhoehe = value;
                BerechneVolumen();
                MainForm.App.GetCurrentPropertyGridManager().Check();
			}
		}

		//Profilbreite
        [TypeConverter(typeof(Int32PositiveConverter))]
        public int Profilbreite
		{
			get
			{
				return profilbreite;
			}
			set
			{
                if (profilbreite == value)
                    return;
                profilbreite = value;
                row.Profilbreite = value;
                BerechneVolumen();
                MainForm.App.GetCurrentPropertyGridManager().Check();
			}
		}

		//SchwelleUeberTiefpunkt
        [TypeConverter(typeof(DoublePositiveConverter))]
        public double SchwelleUeberTiefpunkt
		{
			get
			{
				return schwelleUeberTiefpunkt;
			}
			set
			{
                if (schwelleUeberTiefpunkt == value)
                    return;
                schwelleUeberTiefpunkt = value;
                row.SchwelleUeberTiefpunkt = value;
                BerechneVolumen();
                MainForm.App.GetCurrentPropertyGridManager().Check();
            }
		}

        //SohlhoeheTiefpunkt
        [TypeConverter(typeof(DoubleConverter))]
        public double SohlhoeheTiefpunkt
        {
            get
            {
                return sohlhoeheTiefpunkt;
            }
            set
            {
                // Uses DoubleConverter, not the positive one, so negative heights are accepted;
                // there is no equality guard, so every assignment writes the row and runs the
                // check.
                sohlhoeheTiefpunkt = value;
                row.SohlhoeheTiefpunkt = value;
                MainForm.App.GetCurrentPropertyGridManager().Check();
            }
        }

		//Trennschaerfe
        [TypeConverter(typeof(DoublePositiveConverter))]
        public double Trennschaerfe
		{
			get
			{
				return trennschaerfe;
			}
			set
			{
				// Shown only for a RUE; written to the row without recomputing anything.
				trennschaerfe = value;
				row.Trennschaerfe = value;
                MainForm.App.GetCurrentPropertyGridManager().Check();
			}
		}

		//Maechtigkeit
        [Browsable(false)]
		public double Maechtigkeit
		{
			get
			{
				return this.maechtigkeit;
			}
			set
			{
				// Hidden from the grid by Browsable(false), but still loaded in GetData and
				// written here.
				this.maechtigkeit = value;
				row.Maechtigkeit = value;
                MainForm.App.GetCurrentPropertyGridManager().Check();
			}
		}

		//TypDrosselabfluss
		[TypeConverter(typeof(TypDrosselabflussMischwasserbauwerkConverter))]
		public TypDrosselabflussMischwasserbauwerkKind TypDrosselabfluss
		{
			get
			{
				return typDrosselabfluss;
			}
			set
			{
				// Toggle first updates which throttle fields show, then SKL rebuilds the control
				// relation for the new mode, then the project is marked modified.
				typDrosselabfluss = value;
				row.TypDrosselabfluss = (int)value;
                Toggle();
				SKL();
				SetKosimProjectModified();
			}
		}

        [TypeConverter(typeof(TypDrosselabflussRUEConverter))]
        public TypDrosselabflussMischwasserbauwerkKind TypDrosselabflussRUE
        {
            // A RUE cannot use the druckabhaengig throttle, so that stored value is shown
            // here as Konstant. Setting it writes the same field as TypDrosselabfluss.
            get
            {
                if (typDrosselabfluss == TypDrosselabflussMischwasserbauwerkKind.druckabhaengig)
                {
                    return TypDrosselabflussMischwasserbauwerkKind.konstant;
                }
                else
                {
                    return typDrosselabfluss;
                }
            }
            set
            {
                // Writes the same field and row column as TypDrosselabfluss, so choosing konstant
                // here replaces a stored druckabhaengig.
                typDrosselabfluss = value;
                row.TypDrosselabfluss = (int)value;
                Toggle();
                SKL();
                SetKosimProjectModified();
            }
        }

		//DrosselleistungKonstant
        [TypeConverter(typeof(DoublePositiveConverter))]
        public double DrosselleistungKonstant
		{
			get
			{
				return this.drosselleistungKonstant;
			}
			set
			{
				this.drosselleistungKonstant = value;
				this.row.DrosselleistungKonstant = value;
                MainForm.App.GetCurrentPropertyGridManager().Check();
				// Unlike the other throttle parameters, this one refreshes the node label after
				// the row write.
				this.SetLabel();
                OptimierungSet.CheckValueChange(KosimProject.inventoryManager, (int)KosimObjekt.Objekttyp.MISCHWASSERBAUWERK, row.id, (int)FeldKind.MWB_DROSSELLEISTUNG, row.DrosselleistungKonstant);
			}
		}

		//DurchmesserDrossel
        [TypeConverter(typeof(DoublePositiveConverter))]
        public double DurchmesserDrossel
		{
			get
			{
				return this.durchmesserDrossel;
			}
			set
			{
				this.durchmesserDrossel = value;
				this.row.DurchmesserDrossel = value;
                MainForm.App.GetCurrentPropertyGridManager().Check();
                // Reported to optimisation after the row write, as with the other throttle
                // parameters.
                OptimierungSet.CheckValueChange(KosimProject.inventoryManager, (int)KosimObjekt.Objekttyp.MISCHWASSERBAUWERK, row.id, (int)FeldKind.MWB_DURCHMESSERDROSSEL, row.DurchmesserDrossel);
			}
		}

		//Drosselbeiwert
        [TypeConverter(typeof(DoublePositiveConverter))]
        public double Drosselbeiwert
		{
			get
			{
				return this.drosselbeiwert;
			}
			set
			{
				this.drosselbeiwert = value;
				this.row.Drosselbeiwert = value;
                MainForm.App.GetCurrentPropertyGridManager().Check();
                OptimierungSet.CheckValueChange(KosimProject.inventoryManager, (int)KosimObjekt.Objekttyp.MISCHWASSERBAUWERK, row.id, (int)FeldKind.MWB_DROSSELBEIWERT, row.Drosselbeiwert);
			}
		}

		//GesteuertDurch
		[Editor(typeof(BauwerkSelectEditor),typeof(UITypeEditor))]
		public BauwerkSelectElement GesteuertDurch
		{
			get
			{
				return gesteuertDurch;
			}
			set
			{
				gesteuertDurch = value;
				// GetSteuerungZiel returns Keine for any mode, so the relation is stored under the
				// same code that GetData and SKL use.
				BauwerkSteuerung.SetIDGesteuertDurch(ref KosimProject.inventoryManager, myNode.UserFlags, this.GetSteuerungZiel(typDrosselabfluss), gesteuertDurch.GetID());
				// The control curve description takes the new controller's name so the two stay in
				// step.
				strKLInfo.BezeichnungGesteuertDurch = gesteuertDurch.GetBezeichnung();
                strKLInfo.BezeichnungGesteuertDurch = gesteuertDurch.GetBezeichnung();
			}
		}

        [Editor(typeof(KennlinieEditor), typeof(UITypeEditor))]
        public KennlinieDescription Steuerkennlinie
        {
            get
            {
                return strKLInfo;
            }
            set
            {
                strKLInfo = value;
            }
        }

		//LaengeSchwelleBeckenueberlauf
        [TypeConverter(typeof(DoublePositiveConverter))]
        public double LaengeSchwelleBeckenueberlauf
		{
			get
			{
				return this.laengeSchwelleBeckenueberlauf;
			}
			set
			{
				// The weir values below only write field and row and run the check; none of them
				// recomputes the volume.
				this.laengeSchwelleBeckenueberlauf = value;
				this.row.LaengeSchwelleBeckenueberlauf = value;
                MainForm.App.GetCurrentPropertyGridManager().Check();
			}
		}

		//UeberfallbeiwertBeckenueberlauf
        [TypeConverter(typeof(DoublePositiveConverter))]
        public double UeberfallbeiwertBeckenueberlauf
		{
			get
			{
				return this.ueberfallbeiwertBeckenueberlauf;
			}
			set
			{
				this.ueberfallbeiwertBeckenueberlauf = value;
				this.row.UeberfallbeiwertBeckenueberlauf = value;
                MainForm.App.GetCurrentPropertyGridManager().Check();
			}
		}

		//LaengeSchwelleKlaerueberlauf
        [TypeConverter(typeof(DoublePositiveConverter))]
        public double LaengeSchwelleKlaerueberlauf
		{
			get
			{
				return this.laengeSchwelleKlaerueberlauf;
			}
			set
			{
				this.laengeSchwelleKlaerueberlauf = value;
				this.row.LaengeSchwelleKlaerueberlauf = value;
                MainForm.App.GetCurrentPropertyGridManager().Check();
			}
		}

		//UeberfallbeiwertKlaerueberlauf
        [TypeConverter(typeof(DoublePositiveConverter))]
        public double UeberfallbeiwertKlaerueberlauf
		{
			get
			{
				return this.ueberfallbeiwertKlaerueberlauf;
			}
			set
			{
				this.ueberfallbeiwertKlaerueberlauf = value;
				this.row.UeberfallbeiwertKlaerueberlauf = value;
                MainForm.App.GetCurrentPropertyGridManager().Check();
			}
		}

		//MaxAbflussKlaerueberlauf
        [TypeConverter(typeof(DoublePositiveConverter))]
        public double MaxAbflussKlaerueberlauf
		{
			get
			{
				return this.maxAbflussKlaerueberlauf;
			}
			set
			{
				this.maxAbflussKlaerueberlauf = value;
				this.row.MaxAbflussKlaerueberlauf = value;
                MainForm.App.GetCurrentPropertyGridManager().Check();
			}
		}

		//TypMaxAbflussKlaerueberlauf
		[TypeConverter(typeof(TypMaxAbflussKlaerueberlaufConverter))]
		public TypMaxAbflussKlaerueberlaufMischwasserbauwerkKind TypMaxAbflussKlaerueberlauf
		{
			get
			{
				return this.typMaxAbflussKlaerueberlauf;
			}
			set
			{
				this.typMaxAbflussKlaerueberlauf = value;
				// Stored as its integer code, the same code GetData casts back.
				this.row.TypMaxAbflussKlaerueberlauf = (int) value;
                // Toggle switches between MaxAbflussKlaerueberlauf and the weir length and
                // coefficient, e.g. direkt on a DBH shows the maximum outflow and hides the weir
                // fields.
                Toggle();
				SetKosimProjectModified();
			}
		}

        //Absetzwirkung
        [Editor(typeof(StoffparameterSonderbauwerkEditor), typeof(UITypeEditor))]
        public StoffparameterSonderbauwerkDescription Absetzwirkung
        {
            get
            {
                return absetzwirkung;
            }
            set
            {
                absetzwirkung = value;
            }
        }

		//AbsetzwirkungBeruecksichtigen
		[TypeConverter(typeof(BooleanConverter))]
		public bool AbsetzwirkungBeruecksichtigen
		{
			get
			{
				return this.absetzwirkungBeruecksichtigen;
			}
			set
			{
				// Toggle shows the Absetzwirkung editor only while this is true, Stoffgroessen
				// exist and the type is not RUE.
				this.absetzwirkungBeruecksichtigen = value;
				this.row.AbsetzwirkungBeruecksichtigen = value;
                Toggle();
				SetKosimProjectModified();
			}
		}

		//TypZusatzanforderungen
		[TypeConverter(typeof(TypZusatzanforderungenConverter))]
		public TypZusatzanforderungenKind TypZusatzanforderungen
		{
			get
			{
				return typZusatzanforderungen;
			}
			set
			{
				typZusatzanforderungen = value;
				row.TypZusatzanforderungen = (int) value;
				SetKosimProjectModified();
			}
		}
		
		//Kennlinien
		public KennlinieInfo Volumenkennlinie
		{
			get
			{
				return volKLInfo;
			}
			set
			{
				volKLInfo = value;
				
				// Only the volume curve setter recomputes the volume, because the volume is
				// evaluated from this curve.
				this.BerechneVolumen();
			}
		}

        public KennlinieInfo Drosselkennlinie
		{
			get
			{
				return droKLInfo;
			}
			set
			{
				droKLInfo = value;
			}
		}

		public KennlinieInfo Beckenueberlaufkennlinie
		{
			get
			{
				return buebKLInfo;
			}
			set
			{
				buebKLInfo = value;
			}
		}

		public KennlinieInfo Klaerueberlaufkennlinie
		{
			get
			{
				return kuebKLInfo;
			}
			set
			{
				kuebKLInfo = value;
			}
		}

		//Ganglinien
		[TypeConverter(typeof(BooleanConverter))]
		public bool GanglinieAblauf
		{
			get
			{
				return ganglinieAblauf;
			}
			set
			{
				ganglinieAblauf = value;
				row.GanglinieAblauf = value;
				// The five time-series flags only write field and row and mark the project
				// modified; Toggle decides which of them show.
				SetKosimProjectModified();
			}
		}

		[TypeConverter(typeof(BooleanConverter))]
		public bool GanglinieZulauf
		{
			get
			{
				return ganglinieZulauf;
			}
			set
			{
				ganglinieZulauf = value;
				row.GanglinieZulauf = value;
				SetKosimProjectModified();
			}
		}

		[TypeConverter(typeof(BooleanConverter))]
		public bool GanglinieBeckenueberlauf
		{
			get
			{
				return ganglinieBeckenueberlauf;
			}
			set
			{
				ganglinieBeckenueberlauf = value;
				row.GanglinieBeckenueberlauf = value;
				SetKosimProjectModified();
			}
		}

		[TypeConverter(typeof(BooleanConverter))]
		public bool GanglinieKlaerueberlauf
		{
			get
			{
				return ganglinieKlaerueberlauf;
			}
			set
			{
				ganglinieKlaerueberlauf = value;
				row.GanglinieKlaerueberlauf = value;
				SetKosimProjectModified();
			}
		}

        [TypeConverter(typeof(BooleanConverter))]
        public bool GanglinieWasserstand
        {
            get
            {
                return ganglinieWasserstand;
            }
            set
            {
                ganglinieWasserstand = value;
                row.GanglinieWasserstand = value;
                SetKosimProjectModified();
            }
        }

        //Rückstau
        [TypeConverter(typeof(BooleanConverter))]
        public bool RueckstauBerechnen
        {
            get
            {
                return rueckstauBerechnen;
            }
            set
            {
                // Also sets the node's backwater flag; Toggle then shows or hides the longitudinal
                // section, the low-point sole height and the endangered-structure setting.
                rueckstauBerechnen = value;
                row.RueckstauBerechnen = value;
                this.myNode.Rueckstau = value;
                Toggle();
                SetKosimProjectModified();
            }
        }
      
        [Browsable(false)]
        public bool RueckstauInRueckstaugefaehrdetesBauwerk
        {
            get
            {
                return this.rueckstauInRueckstaugefaehrdetesBauwerk;
            }
            set
            {
                rueckstauInRueckstaugefaehrdetesBauwerk = value;
                row.RueckstauInRueckstauBW = value;
            }
        }

        #region Längsschnitt
        [Editor(typeof(LaengsschnittEditor), typeof(UITypeEditor))]
        public LaengsschnittEditorInfo Laengsschnitt
        {
            get
            {
                return laengsschnitt;
            }
            // Assigned values are discarded; the instance bound to the row id in GetData stays in
            // use.
            set
            {
            }
        }

        #endregion

        #region BeckenOffen
        //Beckenoffen ist für das Programm nicht relevant.
        [TypeConverter(typeof(BooleanConverter))]
        public bool BeckenOffen
        {
            // Read-only: the value comes from the row in GetData and nothing here writes it back.
            get
            {
                return this.beckenOffen;
            }
        }
        #endregion

        public GKKInfo GaussKrueger
        {
            get
            {
                return gkk;
            }
            set
            {
                // Copies the three coordinates into the row at once; SetData copies them again
                // from gkk, so edits made on the existing instance also reach the row.
                gkk = value;
                row.GKKRechts = value.GKKRechts;
                row.GKKHoch = value.GKKHoch;
                row.mNN = value.mNN;
            }
        }
 
        #region GetData
        //Daten holen
        public override void GetData()
        {
            // Looks up the row by the node's UserFlags; if none exists every field keeps its
            // default, row stays null and Toggle is not run here.
            row = Mischwasserbauwerk.Get(ref KosimProject.inventoryManager, myNode.UserFlags);
            if (row != null)
            {
                //MischwasserbauwerkNodeInfo
                mischwasserbauwerktyp = EnumTools.ConvertTo<MischwasserbauwerktypKind>(row.mischwasserbauwerktyp);
                bezeichnung = row.Bezeichnung;
                beschreibung = row.Beschreibung;
                ueberlaufEntkoppeln = row.UeberlaufEntkoppeln;
                this.laenge = row.Laenge;
                this.breite = row.Breite;
                this.tiefe = row.Tiefe;
                this.volumen = row.Volumen;
                this.profiltyp = EnumTools.ConvertTo<ProfiltypKind>(row.Profiltyp);
                this.stauraumlaenge = row.Stauraumlaenge;
				this.gefaelle = row.Gefaelle;
                this.profilhoehe = row.Profilhoehe;
                this.profilbreite = row.Profilbreite;
                this.schwelleUeberTiefpunkt = row.SchwelleUeberTiefpunkt;
                this.sohlhoeheTiefpunkt = row.SohlhoeheTiefpunkt;
                this.trennschaerfe = row.Trennschaerfe;
                this.maechtigkeit = row.Maechtigkeit;
                this.typZusatzanforderungen = EnumTools.ConvertTo<TypZusatzanforderungenKind>(row.TypZusatzanforderungen);
                this.typDrosselabfluss = EnumTools.ConvertTo<TypDrosselabflussMischwasserbauwerkKind>(row.TypDrosselabfluss);
                this.drosselleistungKonstant = row.DrosselleistungKonstant;
				this.durchmesserDrossel = row.DurchmesserDrossel;
				this.drosselbeiwert = row.Drosselbeiwert;
				// The controller id comes from the control relation under the code from
				// GetSteuerungZiel, and its name from KosimSystem for that same id.
				this.gesteuertDurch.SetID(BauwerkSteuerung.GetIDGesteuertDurch(ref KosimProject.inventoryManager, myNode.UserFlags, this.GetSteuerungZiel(typDrosselabfluss)));
				this.gesteuertDurch.SetBezeichnung(KosimSystem.GetBezeichnung(ref KosimProject.inventoryManager, BauwerkSteuerung.GetIDGesteuertDurch(ref KosimProject.inventoryManager, myNode.UserFlags, this.GetSteuerungZiel(typDrosselabfluss))));
				strKLInfo.IDBasiselement = row.id;
				// The control curve is always treated as user-defined, regardless of any row
				// column.
				strKLInfo.Benutzerdefiniert = true;
				strKLInfo.BezeichnungGesteuertDurch = gesteuertDurch.GetBezeichnung();
				this.laengeSchwelleBeckenueberlauf = row.LaengeSchwelleBeckenueberlauf;
				this.ueberfallbeiwertBeckenueberlauf = row.UeberfallbeiwertBeckenueberlauf;
				this.laengeSchwelleKlaerueberlauf = row.LaengeSchwelleKlaerueberlauf;
				this.ueberfallbeiwertKlaerueberlauf = row.UeberfallbeiwertKlaerueberlauf;
				this.maxAbflussKlaerueberlauf = row.MaxAbflussKlaerueberlauf;
				// Cast straight from the stored integer, matching the integer the setter writes.
				this.typMaxAbflussKlaerueberlauf = (TypMaxAbflussKlaerueberlaufMischwasserbauwerkKind) row.TypMaxAbflussKlaerueberlauf;
                absetzwirkung.IDBasiselement = row.id;
				this.absetzwirkungBeruecksichtigen = row.AbsetzwirkungBeruecksichtigen;
                this.ganglinieAblauf = row.GanglinieAblauf;
				this.ganglinieBeckenueberlauf = row.GanglinieBeckenueberlauf;
				this.ganglinieKlaerueberlauf = row.GanglinieKlaerueberlauf;
				this.ganglinieZulauf = row.GanglinieZulauf;
                this.ganglinieWasserstand = row.GanglinieWasserstand;
                // A stored RUE with backwater on is corrected in the row while loading, the same
                // rule the type setter enforces.
                if (row.mischwasserbauwerktyp == (int)MischwasserbauwerktypKind.RUE && row.RueckstauBerechnen == true)
                {
                    row.RueckstauBerechnen = false;
                }
                this.rueckstauBerechnen = row.RueckstauBerechnen;
                this.rueckstauInRueckstaugefaehrdetesBauwerk = row.RueckstauInRueckstauBW;
                //Beckenoffen ist für das Programm nicht relevant, führt jedoch zeichnungstechnisch zu keiner Verfälschung
                this.beckenOffen = row.BeckenOffen;
                // Each curve is bound to this row id and told whether the row marks it
                // user-defined; SetData writes the flags back from the curve data.
                this.droKLInfo.IDBasiselement = row.id;
                this.droKLInfo.KennlinieBenutzerdefiniert = row.DrosselkennlinieBenDef;
                //kuebKLInfo
                this.kuebKLInfo.IDBasiselement = row.id;
                this.kuebKLInfo.KennlinieBenutzerdefiniert = row.KlaerueberlaufkennlinieBenDef;
                //buebKLInfo
                this.buebKLInfo.IDBasiselement = row.id;
                this.buebKLInfo.KennlinieBenutzerdefiniert = row.BeckenueberlaufkennlinieBenDef;
                //volKLInfo
                this.volKLInfo.IDBasiselement = row.id;
                this.volKLInfo.KennlinieBenutzerdefiniert = row.VolumenkennlinieBenDef;
                //Längsschnitt
                this.laengsschnitt.IDObjekt = row.id;
                //Planung
                this.gkk.GKKRechts = row.GKKRechts;
                this.gkk.GKKHoch = row.GKKHoch;
                this.gkk.mNN = row.mNN;

                //Node
                myNode.UeberlaufEntkoppeln = ueberlaufEntkoppeln;
                // Stored as the fraction; the DiffKueBue getter scales it by 100 for display.
                this.diffKueBue = row.DiffKueBue;
                //MischwasserbauwerkNode
                this.Toggle();

            }
        }
        #endregion GetData

        #region SetData
        //Daten senden
        public override void SetData()
        {
            // Without a row nothing is written.
            if (row != null)
            {
                //volKLInfo
                row.VolumenkennlinieBenDef = this.volKLInfo.Daten.Benutzerdefiniert;
                if (this.volKLInfo.Daten.Benutzerdefiniert)
                {
                    this.volKLInfo.Daten.Create();
                }
                //droKLInfo
                row.DrosselkennlinieBenDef = this.droKLInfo.Daten.Benutzerdefiniert;
                if (this.droKLInfo.Daten.Benutzerdefiniert)
                {
                    this.droKLInfo.Daten.Create();
                }
                //buebKLInfo
                row.BeckenueberlaufkennlinieBenDef = this.buebKLInfo.Daten.Benutzerdefiniert;
                if (this.buebKLInfo.Daten.Benutzerdefiniert)
                {
                    this.buebKLInfo.Daten.Create();
                }
                //kuebKLInfo
                row.KlaerueberlaufkennlinieBenDef = this.kuebKLInfo.Daten.Benutzerdefiniert;
                if (this.kuebKLInfo.Daten.Benutzerdefiniert)
                {
                    this.kuebKLInfo.Daten.Create();
                }
                //Planung
                row.GKKRechts = this.gkk.GKKRechts;
                row.GKKHoch = this.gkk.GKKHoch;
                row.mNN = this.gkk.mNN;
                row.DiffKueBue = this.diffKueBue;
            }
        }
        #endregion SetData
        #region Hilfsfunktionen

        private int GetSteuerungZiel(TypDrosselabflussMischwasserbauwerkKind typDrosselabfluss)
		{
			// Returns Keine whatever mode is passed, so every control lookup and write uses that
			// code.
			return (int)BauwerkSteuerung.HilfsrelationCode.Keine;
		}

		private void SKL()
		{
			// Removes the existing control relation first, so leaving gesteuertDurch drops it; a
			// Kennlinie control is then created only for gesteuertDurch and only if none exists
			// after the delete.
			BauwerkSteuerung.Delete(ref KosimProject.inventoryManager, myNode.UserFlags, (int)BauwerkSteuerung.HilfsrelationCode.Keine);
			if (typDrosselabfluss == TypDrosselabflussMischwasserbauwerkKind.gesteuertDurch && !BauwerkSteuerung.IsCreated(ref KosimProject.inventoryManager, myNode.UserFlags, (int)BauwerkSteuerung.HilfsrelationCode.Keine))
			{
				BauwerkSteuerung.Create(ref KosimProject.inventoryManager, myNode.UserFlags, BauwerkSteuerungKind.Kennlinie, (int)BauwerkSteuerung.HilfsrelationCode.Keine);
			}
		}

        
		private void BerechneVolumen()
		{
            // A RUE gets 0 whatever the curves hold.
            if(mischwasserbauwerktyp == MischwasserbauwerktypKind.RUE)
            {
                volumen = 0;
            }
            else if(mischwasserbauwerktyp == MischwasserbauwerktypKind.SKUE || mischwasserbauwerktyp == MischwasserbauwerktypKind.SKOE)     
			{
				// Storage sewers (SKUE, SKOE) take their volume at the sill height
				// above the low point, not from an overflow curve.
				volumen = Math.Round(volKLInfo.Daten.AuswerteX(schwelleUeberTiefpunkt), 3);
			}
            else if(mischwasserbauwerktyp == MischwasserbauwerktypKind.FBN || mischwasserbauwerktyp == MischwasserbauwerktypKind.FBH)
			{
                // FBH and FBN have only a basin overflow, so that curve's x
                // maximum alone sets the height the volume is read at.
                double beckenMaxY = buebKLInfo.Daten.GetXMax(0.0);
				volumen = Math.Round(volKLInfo.Daten.AuswerteX(beckenMaxY), 3);
			}
			else
			{
                // Every other type, DBH and DBN included, uses the lower of the two overflow
                // curves' x maxima: maxima of 2.4 and 2.1 read the volume curve at 2.1. Results
                // are rounded to three decimals, e.g. 123.45678 becomes 123.457.
                double beckenMaxY = Math.Min(buebKLInfo.Daten.GetXMax(0.0), kuebKLInfo.Daten.GetXMax(0.0));
				volumen = Math.Round(volKLInfo.Daten.AuswerteX(beckenMaxY), 3);
			}
			// Field and row are written directly, not through the Volumen setter, so
			// BerechneAusVolumen and the optimisation notice do not run.
			row.Volumen = volumen;
			MainForm.App.GetCurrentPropertyGrid().Refresh();
			// Grid and node label are refreshed after every recomputation, whichever branch ran.
			SetLabel();
		}

		private void BerechneAusVolumen()
		{	
			// Benutzerdefinierte Kennlinien besser nicht verändern, obwohl es evtl. Auswirkung hätte
			if( volKLInfo.Daten.Benutzerdefiniert == false )
			{
				// Worked example: volume 200 with depth 2 gives sqrt(100) = 10, so length and
				// width are both 10; volume 0 gives 0 for both.
				double max = 0.0;
                // Eine Annahme für die Höhe wird gemacht, abhängig vom Volumen
				this.tiefe = 2.0;
				max = Math.Sqrt(volumen / tiefe);
				this.laenge = Math.Round(max, 3);
				// Width copies the rounded length, which gives a square base.
				this.breite = laenge;
				// Written to the row directly, so none of the dimension setters runs and no volume
				// recomputation follows.
				row.Tiefe = tiefe;
				row.Breite = breite;
				row.Laenge = laenge;
				MainForm.App.GetCurrentPropertyGrid().Refresh();
			}
		}

        /// <summary>
        /// Writes the type code to the row. For a RUE, the type also tested in GetData for the
        /// backwater reset, the volume start value is removed from parameter
        /// optimisation, because such a structure's volume is fixed at zero.
        /// </summary>
        private void UpdateBauwerksTyp(int bauwerksTyp)
        {
            // The row gets the integer code of the new type; the optimisation entry is deleted
            // only for RUE.
            row.mischwasserbauwerktyp = bauwerksTyp;
            if (bauwerksTyp == (int)MischwasserbauwerktypKind.RUE)
            {
                OptimierungSet.Delete(ref KosimProject.inventoryManager,
                    (int)KosimObjekt.Objekttyp.MISCHWASSERBAUWERK,
                    row.id,
                    (int)FeldKind.MWB_VOLUMEN);
            }
        }

        #endregion
        #endregion Methoden
    }
}
