/*
 * Wraps one area row of the inventory so that it can be shown and edited in a property grid. A
 * constructor settles the area id and, where given, the grid and the owning area, then Init
 * registers the categories and named property commands, GetData copies the row into private
 * fields, and Toggle sets which commands are visible or read-only and refreshes a grid. Most data
 * setters write both the field and the row at once, then call the grid manager's Check or
 * SetKosimProjectModified, and some also call Toggle or SetLabel. Heights and stream length of
 * natural areas feed BerechneGefaelle, which derives the slope.
 */
using System;
using System.Xml.Serialization;
using System.Drawing.Design;
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design;


using Evdania.Kosim.View.Node;
using Evdania.Kosim.Misc.CustomControls.HelperClasses;
using Evdania.Kosim.Misc.CustomControls;
using Evdania.Kosim.Data.Inventory;

namespace Evdania.Kosim.View
{
	/// <summary>
	/// Keeps editable copies of one area row's values; the private fields mirror row columns and
	/// setters keep both in step.
	/// </summary>
	[TypeConverter(typeof(FlaecheNodeSort))]
	public class FlaecheNodeInfo : BaseInfo
	{
		#region Private Members
		/// <summary>
		/// Only the node constructor sets this, so it stays null for the menu and editor
		/// constructors and SetLabel then does nothing.
		/// </summary>
		protected FlaecheNode			myNode;
		/// <summary>
		/// Filled by GetData. Setters write into it without a null check, so a row must have been
		/// found for idFlaeche before any property is set.
		/// </summary>
		protected KosimInventory.FlaecheRow	row;
		/// <summary>
		/// Key that GetData uses to look up the row; it stays 0 in the parameterless constructor.
		/// </summary>
		protected int					idFlaeche;
		/// <summary>
		/// Number of storages restored when the direct storage-constant method is chosen again. It starts at 3,
		/// the same value shown for the other methods.
		/// </summary>
		protected int					anzahlSpeicherOriginal = 3;
		/// <summary>
		/// Null unless a grid is passed in or assigned later. While null, Toggle refreshes the main
		/// form's grid; RefreshPropertyGrid uses this field directly.
		/// </summary>
		protected PropertyGrid 			currentPropertyGrid;
        /// <summary>
        /// Both values are read once in Init and decide in Toggle whether the rain station and the
        /// hydrograph switches are shown.
        /// </summary>
        protected UeberregnungKind      typUeberregnung;
        protected bool                  bGanglinienausgabe;
		/// <summary>
		/// When true, Toggle hides heights, natural method 1, stream length and slope for natural
		/// areas, and ToggleFlaechentyp may lock the area type.
		/// </summary>
		public bool						bAussengebiet;
        /// <summary>
        /// The menu constructors fill only one of idAussengebiet and idGebiet, chosen by
        /// bAussengebiet; the other stays 0.
        /// </summary>
        protected int                   idAussengebiet;
		protected int					idGebiet;
		/// <summary>
		/// Coordinates are copied into this object by GetData and copied back to the row by SetData
		/// or the GaussKrueger setter.
		/// </summary>
		GKKInfo							gkk = new GKKInfo();
		#endregion
		#region Private properties
		/// <summary>
		/// Area type that selects the visible field group in Toggle, the parameter-set table in
		/// GetData and ParametersatzAbfluss, and the reduction factor.
		/// </summary>
		FlaecheKind						flaechentyp;
		string							bezeichnung;
		string							beschreibung;
		/// <summary>
		/// Overwritten on every read of AbmindFaktorFD, so it holds no value of its own between
		/// reads.
		/// </summary>
		double							abmindFaktorFD;
		string							parametersatzAbfluss;
		string							regenstation;
		/// <summary>
		/// Field values from here on mirror row columns of the same meaning and are loaded in
		/// GetData.
		/// </summary>
		int								anzahlSpeicherN;
		double							speicherkonstante;
		TypBerechnungSpeicherkonstanteKind typBerechnungSpeicherkonstante;
		double							schwerpunktlaufzeit;
		double							flaeche;
		TypEinheitFlaecheKind			typEinheitFlaeche;
		TypFliesszeitKanalKind			typFliesszeitKanal;
		double							fliesszeitKanal;
		TypFliesszeitOberflaecheKind	typFliesszeitOberflaeche;
		double							fliesszeitOberflaeche;
		int 							anzahlSpeicherN1;
		double							speicherkonstante1;
		TypBerechnungSpeicherkonstanteNatKind typBerechnungSpeicherkonstante1;
		int 							anzahlSpeicherN2;
		double							speicherkonstante2;
		TypBerechnungSpeicherkonstanteNatKind typBerechnungSpeicherkonstante2;
		double							schwerpunktlaufzeitDirektabfluss;
		double							schwerpunktlaufzeitVerzoegerterabfluss;
		double							beta;
		double							fliessgewaesserlaenge;
		double							gefaelleFliessgewaesserlaenge;
		double							hoeheOben;
		double							hoeheUnten;
		bool							ganglinieAblauf;
		bool							ganglinieZulauf;
		#endregion
		#region Constructor, Init und Toggle
		/// <summary>
		/// Takes the id from the node's UserFlags for both idFlaeche and the inherited id. Init
		/// must run before Toggle, because Toggle looks commands up by name, and GetData must run
		/// before it so the flags reflect the stored row.
		/// </summary>
		public FlaecheNodeInfo( FlaecheNode n )
		{
			MainForm.App.GetCurrentPropertyGrid().Enabled = true;

			this.myNode   = n;
			idFlaeche	  = myNode.UserFlags;
			id			  = myNode.UserFlags;

		    Init();
		    GetData();

            Toggle();
		}

		/// <summary>
		/// Vom Menu
		/// </summary>
		public FlaecheNodeInfo( int id, ref PropertyGrid pg, int idGebiet, bool bAussengebiet )
		{
		    // Init runs before the grid is stored; currentPropertyGrid is set before Toggle so
		    // that Toggle refreshes pg and hides Regenstation and GaussKrueger.
		    Init();
			currentPropertyGrid = pg;
			this.idFlaeche		= id;
			
			// The area id goes either to idAussengebiet or to idGebiet depending on the flag.
			if (bAussengebiet)
			{
				this.bAussengebiet  = true;
				this.idAussengebiet = idGebiet;
			}
		    else
		    {
		        this.bAussengebiet = false;
		        this.idGebiet = idGebiet;
		    }
		    GetData();

            Toggle();
		}

        /// <summary>
        /// Vom Menu ohne OnScreenDisplay
        /// </summary>
        public FlaecheNodeInfo(int id, int idGebiet, bool bAussengebiet)
        {
            // No grid is stored, so currentPropertyGrid stays null and Toggle refreshes the main
            // form's grid instead.
            Init();
            this.idFlaeche = id;

            if (bAussengebiet)
            {
                this.bAussengebiet = true;
                this.idAussengebiet = idGebiet;
            }
            else
            {
                this.bAussengebiet = false;
                this.idGebiet = idGebiet;
            }

            GetData();

            Toggle();
        }

	    /// <summary>
		/// Wird zum Zeilenanlegen im Editor verwendet
		/// </summary>
		public FlaecheNodeInfo()
		{
		    // idFlaeche keeps its default 0 here, so GetData looks up id 0 and the fields keep
		    // their defaults when no such row exists.
		    Init();
			GetData();

            Toggle();
		}

        

		/// <summary>
		/// Write-only. Assigning a grid reruns Toggle, so visibility is recomputed for that grid
		/// and Regenstation and GaussKrueger become hidden.
		/// </summary>
		[Browsable(false)]
		public PropertyGrid CurrentPropertyGrid
		{
			set 
			{ 
				currentPropertyGrid = value;
				Toggle();
			}	
		}


		/// <summary>
		/// Registers the two categories and every property command that Toggle, ToggleFlaechentyp
		/// and the grid later look up by name; a name used there must be added here.
		/// </summary>
		private void Init()
		{
            // Overrain kind and hydrograph output come from the project's basic simulation data
            // and are not reread later.
            typUeberregnung = Simulationsgrunddaten.Ueberregnung(ref KosimProject.inventoryManager);
            bGanglinienausgabe = Simulationsgrunddaten.Ganglinienausgabe(ref KosimProject.inventoryManager);

            CategoryCommands.AddRange(new CategoryCommand[] { 
                new CategoryCommand("Urban", false),
                new CategoryCommand("3. Ganglinien", false) 
            });

			PropertyCommands.AddRange( new PropertyCommand[] {
				new PropertyCommand("TypEinheitFlaeche", true, false), 
				new PropertyCommand("TypEinheitFlaecheNat", true, false), 
				new PropertyCommand("AnzahlSpeicherN", true, false), 
				new PropertyCommand("Speicherkonstante", true, false), 
				new PropertyCommand("TypBerechnungSpeicherkonstante", true, false), 
				new PropertyCommand("Schwerpunktlaufzeit", true, false), 
				new PropertyCommand("TypFliesszeitKanal", true, false), 
				new PropertyCommand("FliesszeitKanal", true, false), 
				new PropertyCommand("TypFliesszeitOberflaeche", true, false), 
				new PropertyCommand("FliesszeitOberflaeche", true, false), 
				new PropertyCommand("GaussKrueger", true, false), 
				new PropertyCommand("Flaechentyp", true, false), 
				new PropertyCommand("Regenstation", true, false),
				new PropertyCommand("GanglinieZulauf", true, false),
				new PropertyCommand("GanglinieAblauf", true, false),
				new PropertyCommand("AnzahlSpeicherN1", true, false), 
				new PropertyCommand("Speicherkonstante1", true, false), 
				new PropertyCommand("TypBerechnungSpeicherkonstante1", true, true), 
				new PropertyCommand("AnzahlSpeicherN2", true, false), 
				new PropertyCommand("Speicherkonstante2", true, false), 
				new PropertyCommand("TypBerechnungSpeicherkonstante2", true, false), 
				new PropertyCommand("SchwerpunktlaufzeitDirektabfluss", true, false), 
				new PropertyCommand("SchwerpunktlaufzeitVerzoegerterabfluss", true, false), 
				new PropertyCommand("Beta", true, false), 
				new PropertyCommand("HoeheOben", true, false), 
				new PropertyCommand("HoeheUnten", true, false), 
				new PropertyCommand("Fliessgewaesserlaenge", true, false),
				new PropertyCommand("AbmindFaktorFD", true, true),
				new PropertyCommand("GefaelleFliessgewaesserlaenge", true, true)
											  } );
		}


		public override void Toggle()
		{
			// nichtNatuerlich is true for every area type except the natural one. Urban fields need
			// nichtNatuerlich and natural fields need !nichtNatuerlich, so the two groups are never
			// shown together.
			bool nichtNatuerlich = (flaechentyp != FlaecheKind.natuerlich);
			// The three flags compare the same field, so at most one of them is true. Example: a
			// paved area with Fliesszeiten shows FliesszeitKanal, TypFliesszeitOberflaeche and
			// FliesszeitOberflaeche, hides Speicherkonstante and Schwerpunktlaufzeit, and shows
			// AnzahlSpeicherN as read-only.
			bool typSpeicherkonstanteDirekt = (typBerechnungSpeicherkonstante == TypBerechnungSpeicherkonstanteKind.SpeicherkonstanteDirekt);
			bool typFliesszeiten = (typBerechnungSpeicherkonstante == TypBerechnungSpeicherkonstanteKind.Fliesszeiten);
			bool typSchwerpunktlaufzeit = (typBerechnungSpeicherkonstante == TypBerechnungSpeicherkonstanteKind.Schwerpunktlaufzeit);

			// The rain station is offered only when overrain is not uniform; an own grid hides it
			// again further down.
			PropertyCommands["Regenstation"].Visible					= typUeberregnung != UeberregnungKind.gleichmaessig;
			PropertyCommands["GanglinieZulauf"].Visible				= this.bGanglinienausgabe;
			PropertyCommands["GanglinieAblauf"].Visible				= this.bGanglinienausgabe;
			PropertyCommands["TypEinheitFlaeche"].Visible				= nichtNatuerlich;
			PropertyCommands["AnzahlSpeicherN"].Visible					= nichtNatuerlich;
			PropertyCommands["AnzahlSpeicherN"].ReadOnly				= !typSpeicherkonstanteDirekt;
			PropertyCommands["Speicherkonstante"].Visible				= nichtNatuerlich && typSpeicherkonstanteDirekt;
			PropertyCommands["TypBerechnungSpeicherkonstante"].Visible	= nichtNatuerlich;
			PropertyCommands["Schwerpunktlaufzeit"].Visible				= nichtNatuerlich && typSchwerpunktlaufzeit;	
			// The canal flow-time kind is hidden for every area type and method.
			PropertyCommands["TypFliesszeitKanal"].Visible				= false;
			PropertyCommands["FliesszeitKanal"].Visible					= nichtNatuerlich && typFliesszeiten;
			PropertyCommands["TypFliesszeitOberflaeche"].Visible		= nichtNatuerlich && typFliesszeiten;
			PropertyCommands["FliesszeitOberflaeche"].Visible			= nichtNatuerlich && typFliesszeiten;

			// typSpeicherkonstanteDirekt is reused here for the natural method 1. From this line on it
			// no longer refers to the urban method.
			typSpeicherkonstanteDirekt = (typBerechnungSpeicherkonstante1 == TypBerechnungSpeicherkonstanteNatKind.SpeicherkonstanteDirekt);
		
			// Natural areas show the natural unit property in place of TypEinheitFlaeche.
			PropertyCommands["TypEinheitFlaecheNat"].Visible			= !nichtNatuerlich;
			PropertyCommands["HoeheOben"].Visible						= !nichtNatuerlich && !this.bAussengebiet;
			PropertyCommands["HoeheUnten"].Visible						= !nichtNatuerlich && !this.bAussengebiet;
			PropertyCommands["AnzahlSpeicherN1"].Visible				= !nichtNatuerlich && typSpeicherkonstanteDirekt;
			PropertyCommands["Speicherkonstante1"].Visible				= !nichtNatuerlich && typSpeicherkonstanteDirekt;
			PropertyCommands["TypBerechnungSpeicherkonstante1"].Visible = !nichtNatuerlich && !this.bAussengebiet;
			PropertyCommands["AnzahlSpeicherN2"].Visible				= !nichtNatuerlich && typSpeicherkonstanteDirekt;
			PropertyCommands["Speicherkonstante2"].Visible				= !nichtNatuerlich && typSpeicherkonstanteDirekt;
			// These three stay hidden for every area type and method.
			PropertyCommands["TypBerechnungSpeicherkonstante2"].Visible = false;
			PropertyCommands["SchwerpunktlaufzeitDirektabfluss"].Visible = false;
			PropertyCommands["SchwerpunktlaufzeitVerzoegerterabfluss"].Visible = false;
			PropertyCommands["Beta"].Visible							= !nichtNatuerlich && typSpeicherkonstanteDirekt;
			// Example: a natural area with method 1 not direct and not an outer area shows stream
			// length and slope; with method 1 direct it shows N1, K1, N2, K2 and Beta instead.
			PropertyCommands["Fliessgewaesserlaenge"].Visible			= !nichtNatuerlich && !typSpeicherkonstanteDirekt && !this.bAussengebiet;
			PropertyCommands["GefaelleFliessgewaesserlaenge"].Visible	= !nichtNatuerlich && !typSpeicherkonstanteDirekt && !this.bAussengebiet;

            // The reduction factor is shown only for teilbefestigt areas.
            PropertyCommands["AbmindFaktorFD"].Visible = (flaechentyp == FlaecheKind.teilbefestigt);
		
			// With an own grid, Regenstation and GaussKrueger are hidden after the earlier
			// assignments, so these lines must stay after them to win.
			if (currentPropertyGrid == null)
				MainForm.App.GetCurrentPropertyGrid().Refresh();
			else
			{
				PropertyCommands["Regenstation"].Visible = false;
				PropertyCommands["GaussKrueger"].Visible = false;
					
				currentPropertyGrid.Refresh();
			}
		}


		/// <summary>
		/// Applies only to outer areas: the type becomes read-only when the outer area already has
		/// an urban area and this one is natural. For other areas the ReadOnly flag is left as it
		/// is.
		/// </summary>
		public void ToggleFlaechentyp()
		{
			// urbane Teilflaechen - Flaechenttyp darf sich nicht mehr ändern,
			// ausser vorher gab es keine urbane Flaeche
			if (bAussengebiet)
				PropertyCommands["Flaechentyp"].ReadOnly = Aussengebiet.HasUrbaneFlaeche(ref KosimProject.inventoryManager, this.idAussengebiet) &&
					(flaechentyp == FlaecheKind.natuerlich);
		}


		/// <summary>
		/// Acts only for outer areas and uses currentPropertyGrid directly, so a grid must have
		/// been passed in or assigned first.
		/// </summary>
		public void RefreshPropertyGrid()
		{
			if (bAussengebiet)
			{
                currentPropertyGrid.Invalidate();
                currentPropertyGrid.Refresh();
			}
		}



		/// <summary>
		/// Updates the tree node's label when this object was built from a node; otherwise nothing
		/// happens.
		/// </summary>
		public override void SetLabel()
		{
			if (myNode != null)
				myNode.SetLabel();
		}
		#endregion

		#region Public properties
		[Browsable(false)]
		public int IDFlaeche
		{
			get { return idFlaeche; }
		}

		[Browsable(false)]
		public FlaecheNode FlaecheNode
		{
			get{ return myNode;}
			set{ myNode = value;}
		}

		/// <summary>
		/// Returns the name loaded by GetData, which stays null when no row was found.
		/// </summary>
		public override String ToString()
		{
			return bezeichnung;
		}


		[TypeConverter(typeof(FlaechentypConverter))]
		public FlaecheKind Flaechentyp
		{
			// The type is stored first, so the ParametersatzAbfluss setter picks the new type's
			// table when it looks up the empty name; that setter already calls Toggle once before
			// this setter calls it again.
			get { return flaechentyp; }
			set 
			{
				flaechentyp = value;
				row.flaechentyp = (int)value;
				ParametersatzAbfluss = "";
                
                Toggle();				
                SetKosimProjectModified();
			}
		}


		public string Bezeichnung
		{
			get{return bezeichnung;}
			set 
			{
				// The old name is kept so that a blank entry can be undone. Check runs with the
				// new value first; example: entering "   " writes it, runs Check, then puts the
				// old name back into field and row before the label updates.
				string bezeichg = row.Bezeichnung;

				bezeichnung = value;				
				row.Bezeichnung = value;
				
				// ---------------------------------------------------- Hotfix
				MainForm.App.GetCurrentPropertyGridManager().Check();
				// ---------------------------------------------------- Hotfix

				if (value.Trim() == string.Empty)
					row.Bezeichnung = bezeichnung = bezeichg;
                
                SetLabel();
            }
		}


		public string Beschreibung
		{
			get{return beschreibung;}
			set 
			{
				beschreibung = value;				
				row.Beschreibung = value;

                SetKosimProjectModified();
            }
		}

        // Abminderungsfaktor für
		[TypeConverter( typeof(DoublePositiveConverter) )]
		public double AbmindFaktorFD
		{
			// Recomputed on every read from the row's parameter-set id; it is 0 for unbefestigt
			// and natuerlich areas. There is no setter, so the value cannot be edited.
			get
			{
				abmindFaktorFD = 0.00;

				if (flaechentyp == FlaecheKind.teilbefestigt
                    ||
                    flaechentyp == FlaecheKind.befestigt)
                {
					abmindFaktorFD = ParametersatzAbflussBefestigt.GetAbminderungsFaktor(KosimProject.inventoryManager, row.IDParametersatzAbfluss);
                }
                return abmindFaktorFD;
            }
		}

        [TypeConverter( typeof(TypeConverter) )]
        [Editor( typeof(ParametersatzAbflussSelectEditor), typeof(System.Drawing.Design.UITypeEditor) )]
		public string ParametersatzAbfluss
		{
			// The name is stored as given; the row's id is looked up in the table matching the
			// area type, and for any other type the row id is left unchanged.
			get{ return parametersatzAbfluss; }
			set 
			{
				parametersatzAbfluss = value;

				if (   flaechentyp == FlaecheKind.teilbefestigt
                    || flaechentyp == FlaecheKind.befestigt)
					row.IDParametersatzAbfluss = ParametersatzAbflussBefestigt.
						GetID(ref KosimProject.inventoryManager, value);
				else if (flaechentyp == FlaecheKind.unbefestigt)
					row.IDParametersatzAbfluss = ParametersatzAbflussUnbefestigt.
						GetID(ref KosimProject.inventoryManager, value);
				else if (flaechentyp == FlaecheKind.natuerlich)
					row.IDParametersatzAbfluss = ParametersatzAbflussNatuerlich.
						GetID(ref KosimProject.inventoryManager, value);
				
				Toggle();

                SetKosimProjectModified();
			}
		}


        [TypeConverter( typeof(TypeConverter) )]
        [Editor( typeof(RegenschreiberSelectEditor), typeof(System.Drawing.Design.UITypeEditor) )]
		public string Regenstation
		{
			// The grid shows the station name, while the row stores the id looked up for that
			// name.
			get{ return regenstation; }
			set 
			{
				regenstation = value;
				row.IDRegen = Regenschreiber.GetID(ref KosimProject.inventoryManager, value);
				MainForm.App.GetCurrentPropertyGridManager().Check();
            }
		}


		[TypeConverter( typeof(Int32PositiveConverter) )]
		public int AnzahlSpeicherN
		{
			// Changing the count also refreshes the node label through SetLabel.
			get{return anzahlSpeicherN;}
			set 
			{
				anzahlSpeicherN = value;
				row.AnzahlSpeicherN = value;

				MainForm.App.GetCurrentPropertyGridManager().Check();
				SetLabel();
			}
		}


		[TypeConverter( typeof(DoublePositiveConverter) )]
		public double Speicherkonstante
		{
			get{return speicherkonstante;}
			set 
			{
				speicherkonstante = value;				
				row.Speicherkonstante = value;

				MainForm.App.GetCurrentPropertyGridManager().Check();
				SetLabel();
			}
		}


		[TypeConverter( typeof(TypBerechnungSpeicherkonstanteConverter) )]
		public TypBerechnungSpeicherkonstanteKind TypBerechnungSpeicherkonstante
		{
			get{return typBerechnungSpeicherkonstante;}
			set 
			{
				// Leaving the direct storage-constant method keeps the current number of storages in
				// anzahlSpeicherOriginal and shows 3. Only the field changes, and
				// row.AnzahlSpeicherN keeps its value.
				if (typBerechnungSpeicherkonstante == TypBerechnungSpeicherkonstanteKind.SpeicherkonstanteDirekt &&
					value != TypBerechnungSpeicherkonstanteKind.SpeicherkonstanteDirekt)
				{
					anzahlSpeicherOriginal	= anzahlSpeicherN;	
					anzahlSpeicherN			= 3;
				}

				// Returning to the direct storage-constant method restores the value kept above. Both checks
				// compare against the old method, so they must run before
				// typBerechnungSpeicherkonstante is overwritten.
				if (typBerechnungSpeicherkonstante != TypBerechnungSpeicherkonstanteKind.SpeicherkonstanteDirekt &&
					value == TypBerechnungSpeicherkonstanteKind.SpeicherkonstanteDirekt)
				{
					anzahlSpeicherN			= anzahlSpeicherOriginal;	
				}

				// Example: count 5 with the direct method, switching to Fliesszeiten keeps 5 in
				// anzahlSpeicherOriginal and shows 3; switching back shows 5 again. The field is
				// restored but row.AnzahlSpeicherN is not written here.
				typBerechnungSpeicherkonstante	= value;				
				row.TypBerechnungSpeicherkonstante = (int)value;

				// Toggle must follow the method change, since the method decides which storage and
				// flow-time fields are visible.
				MainForm.App.GetCurrentPropertyGridManager().Check();
				Toggle();
			}
		}


		[TypeConverter( typeof(DoublePositiveConverter) )]
		public double Schwerpunktlaufzeit
		{
			get{return schwerpunktlaufzeit;}
			set 
			{
				schwerpunktlaufzeit = value;				
				row.Schwerpunktlaufzeit = value;
				
				// ---------------------------------------------------- Hotfix
				MainForm.App.GetCurrentPropertyGridManager().Check();
				// ---------------------------------------------------- Hotfix
			}
		}


		[TypeConverter( typeof(DoublePositiveConverter) )]
		public double Flaeche
		{
			get{return flaeche;}
			set 
			{
				flaeche = value;				
				row.Flaeche = value;

				MainForm.App.GetCurrentPropertyGridManager().Check();
				SetLabel();
			}
		}


		[TypeConverter( typeof(TypEinheitFlaecheConverter) )]
		public TypEinheitFlaecheKind TypEinheitFlaeche
		{
			// Urban areas map the EZG unit to the plain area unit on read. The field is changed
			// but not the row, and TypEinheitFlaecheNat shares the same field, so a read here also
			// changes what that getter returns.
			get
			{
				if (typEinheitFlaeche == TypEinheitFlaecheKind.TypEinheitFlaecheEZG)
					typEinheitFlaeche = TypEinheitFlaecheKind.TypEinheitFlaecheFlaeche;
		
				return typEinheitFlaeche;
			}
			set 
			{
				typEinheitFlaeche = value;
				row.TypFlaeche = (int)value;
				
				SetKosimProjectModified();
				SetLabel();
			}
		}


		[TypeConverter( typeof(TypEinheitFlaecheNatConverter) )]
		public TypEinheitFlaecheKind TypEinheitFlaecheNat
		{
			// Natural areas map the Heftigkeit unit to the plain area unit on read; like the urban
			// getter it changes the shared field but not the row.
			get
			{
				if (typEinheitFlaeche == TypEinheitFlaecheKind.TypEinheitFlaecheHeftigkeit)
					typEinheitFlaeche = TypEinheitFlaecheKind.TypEinheitFlaecheFlaeche;
		
				return typEinheitFlaeche;
			}
			set 
			{
				typEinheitFlaeche = value;
				row.TypFlaeche = (int)value;
				
				SetKosimProjectModified();
			}
		}


		[TypeConverter( typeof(TypFliesszeitKanalConverter) )]
		public TypFliesszeitKanalKind TypFliesszeitKanal
		{
			get{return typFliesszeitKanal;}
			set 
			{
				typFliesszeitKanal = value;
				row.TypLaengsteFliesszeitKanal = (int)value;
				
				SetKosimProjectModified();
			}
		}


		[TypeConverter( typeof(DoublePositiveConverter) )]
		public double FliesszeitKanal
		{
			get{return fliesszeitKanal;}
			set 
			{
				fliesszeitKanal = value;				
				row.LaengsteFliesszeitKanal = value;
				
				MainForm.App.GetCurrentPropertyGridManager().Check();
			}
		}


		/// <summary>
		/// Browsable(false) keeps this property out of the grid whatever Toggle sets for its
		/// command.
		/// </summary>
		[TypeConverter( typeof(TypFliesszeitOberflaecheConverter) )]
		[Browsable(false)]
		public TypFliesszeitOberflaecheKind TypFliesszeitOberflaeche
		{
			get{return typFliesszeitOberflaeche;}
			set 
			{
				typFliesszeitOberflaeche = value;
				row.TypFliesszeitOberflaeche = (int)value;
				
				SetKosimProjectModified();
			}
		}


		[TypeConverter( typeof(DoublePositiveConverter) )]
		public double FliesszeitOberflaeche
		{
			get{return fliesszeitOberflaeche;}
			set 
			{
				fliesszeitOberflaeche = value;				
				row.FliesszeitOberflaeche = value;

				MainForm.App.GetCurrentPropertyGridManager().Check();
			}
		}


		[TypeConverter( typeof(Int32PositiveConverter) )]
		public int AnzahlSpeicherN1
		{
			get{return anzahlSpeicherN1;}
			set 
			{
				anzahlSpeicherN1 = value;				
				row.AnzahlSpeicherN1 = value;

				MainForm.App.GetCurrentPropertyGridManager().Check();
			}
		}


		[TypeConverter( typeof(DoublePositiveConverter) )]
		public double Speicherkonstante1
		{
			get{return speicherkonstante1;}
			set 
			{
				speicherkonstante1 = value;				
				row.Speicherkonstante1 = value;

				MainForm.App.GetCurrentPropertyGridManager().Check();
			}
		}


		[TypeConverter( typeof(TypBerechnungSpeicherkonstanteNatConverter) )]
		public TypBerechnungSpeicherkonstanteNatKind TypBerechnungSpeicherkonstante1
		{
			get{return typBerechnungSpeicherkonstante1;}
			set 
			{
				// Method 1 decides which natural fields are visible, so Toggle is rerun after the
				// change.
				typBerechnungSpeicherkonstante1 = value;				
				row.TypBerechnungKNat1 = (int)typBerechnungSpeicherkonstante1;
				
				Toggle();
				
				SetKosimProjectModified();
			}
		}


		[TypeConverter( typeof(Int32PositiveConverter) )]
		public int AnzahlSpeicherN2
		{
			get{return anzahlSpeicherN2;}
			set 
			{
				anzahlSpeicherN2 = value;
				row.AnzahlSpeicherN2 = value;
				
				MainForm.App.GetCurrentPropertyGridManager().Check();
			}
		}


		[TypeConverter( typeof(DoublePositiveConverter) )]
		public double Speicherkonstante2
		{
			get{return speicherkonstante2;}
			set 
			{
				speicherkonstante2 = value;				
				row.Speicherkonstante2 = value;
				
				MainForm.App.GetCurrentPropertyGridManager().Check();
			}
		}


		[TypeConverter( typeof(TypBerechnungSpeicherkonstanteNatConverter) )]
		public TypBerechnungSpeicherkonstanteNatKind TypBerechnungSpeicherkonstante2
		{
			get{return typBerechnungSpeicherkonstante2;}
			set 
			{
				// Unlike method 1, this setter does not rerun Toggle, since no visibility depends
				// on method 2.
				typBerechnungSpeicherkonstante2 = value;				
				row.TypBerechnungKNat2 = (int)typBerechnungSpeicherkonstante2;
				
				SetKosimProjectModified();
			}
		}


		[TypeConverter( typeof(DoublePositiveConverter) )]
		public double SchwerpunktlaufzeitDirektabfluss
		{
			get{return schwerpunktlaufzeitDirektabfluss;}
			set 
			{
				schwerpunktlaufzeitDirektabfluss = value;				
				row.SLFZDirektabfluss = value;
				
				MainForm.App.GetCurrentPropertyGridManager().Check();
			}
		}


		[TypeConverter( typeof(DoublePositiveConverter) )]
		public double SchwerpunktlaufzeitVerzoegerterabfluss
		{
			get{return schwerpunktlaufzeitVerzoegerterabfluss;}
			set 
			{
				schwerpunktlaufzeitVerzoegerterabfluss = value;				
				row.SLFZVerzoegerterabfluss = value;
				
				MainForm.App.GetCurrentPropertyGridManager().Check();
			}
		}


		[TypeConverter( typeof(DoublePositiveConverter) )]
		public double Beta
		{
			get{return beta;}
			set 
			{
				beta = value;
				row.Beta = value;
				
				MainForm.App.GetCurrentPropertyGridManager().Check();
			}
		}


		[TypeConverter( typeof(DoublePositiveConverter) )]
		public double Fliessgewaesserlaenge
		{
			get{return fliessgewaesserlaenge;}
			set 
			{
				// Changing the length recomputes the slope; BerechneGefaelle writes through the
				// slope setter, so the row and Check are updated there as well.
				fliessgewaesserlaenge = value;
				row.Fliessgewaesserlaenge = value;
				BerechneGefaelle();

				MainForm.App.GetCurrentPropertyGridManager().Check();
			}
		}
		

		[TypeConverter( typeof(DoublePositiveConverter) )]
		public double GefaelleFliessgewaesserlaenge
		{
			get{return gefaelleFliessgewaesserlaenge;}
			set 
			{
				gefaelleFliessgewaesserlaenge = value;
				row.GefaelleFliessgewaesserlaenge = value;
				
				MainForm.App.GetCurrentPropertyGridManager().Check();
			}
		}


		[TypeConverter( typeof(DoublePositiveConverter) )]
		public double HoeheOben
		{
			get{return hoeheOben;}
			set 
			{
				// A new upper height recomputes the slope, whose setter runs Check, so this setter
				// needs no own Check.
				hoeheOben = value;
				row.HoeheOben = value;
				
				BerechneGefaelle();
			}
		}

		
		[TypeConverter( typeof(DoublePositiveConverter) )]
		public double HoeheUnten
		{
			get{return hoeheUnten;}
			set 
			{
				// Same as HoeheOben: the slope is recomputed and stored through its setter.
				hoeheUnten = value;
				row.HoeheUnten = value;
				
				BerechneGefaelle();
			}
		}


		[TypeConverter( typeof(BooleanConverter) )]
		public bool GanglinieAblauf
		{
			get{return ganglinieAblauf;}
			set 
			{
				ganglinieAblauf = value;
				row.GanglinieAblauf = value;
				
				SetKosimProjectModified();
			}
		}


		[TypeConverter( typeof(BooleanConverter) )]
		public bool GanglinieZulauf
		{
			get{return ganglinieZulauf;}
			set 
			{
				ganglinieZulauf = value;
				row.GanglinieZulauf = value;
				
				SetKosimProjectModified();
			}
		}


		public GKKInfo GaussKrueger
		{
			get{return gkk;}
			// Replaces the coordinate object and copies its three values into the row straight
			// away.
			set 
			{
				gkk = value;
				row.GKKRechts = value.GKKRechts;
				row.GKKHoch   = value.GKKHoch;
				row.mNN	      = value.mNN;
			}
		}
		#endregion


		#region Public methods
		public override void GetData()
		{
			// When no row is found, every field keeps its earlier or default value.
			row = Evdania.Kosim.Data.Inventory.Flaeche.Get(ref KosimProject.inventoryManager, idFlaeche);

            if (row != null)
            {
                bezeichnung				= row.Bezeichnung;
                beschreibung			= row.Beschreibung;
                // Counts, constants and kinds are copied directly; enum kinds are cast from the
                // row's stored ints.
                anzahlSpeicherN			= row.AnzahlSpeicherN;
                // The loaded count becomes the value that a return to the direct storage-constant method
                // restores.
                anzahlSpeicherOriginal	= anzahlSpeicherN;
                speicherkonstante		= row.Speicherkonstante;
                typBerechnungSpeicherkonstante = (TypBerechnungSpeicherkonstanteKind)row.TypBerechnungSpeicherkonstante;
                schwerpunktlaufzeit		= row.Schwerpunktlaufzeit;
                flaeche					= row.Flaeche;
                flaechentyp				= (FlaecheKind)row.flaechentyp;
                typEinheitFlaeche		= (TypEinheitFlaecheKind)row.TypFlaeche;
                typFliesszeitKanal		= (TypFliesszeitKanalKind)row.TypLaengsteFliesszeitKanal;
                fliesszeitKanal			= row.LaengsteFliesszeitKanal;
                typFliesszeitOberflaeche = (TypFliesszeitOberflaecheKind)row.TypFliesszeitOberflaeche;
                fliesszeitOberflaeche	= row.FliesszeitOberflaeche;
                anzahlSpeicherN1		= row.AnzahlSpeicherN1;
                typBerechnungSpeicherkonstante1	= (TypBerechnungSpeicherkonstanteNatKind)row.TypBerechnungKNat1;
                speicherkonstante1		= row.Speicherkonstante1;
                anzahlSpeicherN2		= row.AnzahlSpeicherN2;
                typBerechnungSpeicherkonstante2	= (TypBerechnungSpeicherkonstanteNatKind)row.TypBerechnungKNat2;
                speicherkonstante2		= row.Speicherkonstante2;
                schwerpunktlaufzeitDirektabfluss = row.SLFZDirektabfluss;
                schwerpunktlaufzeitVerzoegerterabfluss = row.SLFZVerzoegerterabfluss;
                beta					= row.Beta;
                fliessgewaesserlaenge	= row.Fliessgewaesserlaenge;
                gefaelleFliessgewaesserlaenge = row.GefaelleFliessgewaesserlaenge;
                ganglinieZulauf			= row.GanglinieZulauf;
                ganglinieAblauf			= row.GanglinieAblauf;
                hoeheOben				= row.HoeheOben;
                hoeheUnten				= row.HoeheUnten;
                gkk.GKKRechts			= row.GKKRechts;
                gkk.GKKHoch				= row.GKKHoch;
                gkk.mNN					= row.mNN;
                // The row stores a station id; the grid works with the name resolved here.
                regenstation			= Regenschreiber.GetStationsname(ref KosimProject.inventoryManager, row.IDRegen);
					
                // The parameter-set name is read from the table that matches the area type; if no
                // entry is found, parametersatzAbfluss keeps its earlier value.
                if (flaechentyp == FlaecheKind.teilbefestigt
                    ||
                    flaechentyp == FlaecheKind.befestigt)
                {
                    KosimInventory.ParametersatzAbflussBefestigtRow	parabBefRow = 
                        ParametersatzAbflussBefestigt.Get(ref KosimProject.inventoryManager, row.IDParametersatzAbfluss);
				
                    if (parabBefRow != null)
                        parametersatzAbfluss = parabBefRow.Bezeichnung;
                }
                else if (flaechentyp == FlaecheKind.unbefestigt)
                {
                    KosimInventory.ParametersatzAbflussUnbefestigtRow	parabUnbefRow = 
                        ParametersatzAbflussUnbefestigt.Get(ref KosimProject.inventoryManager, row.IDParametersatzAbfluss);
				
                    if (parabUnbefRow != null)
                        parametersatzAbfluss = parabUnbefRow.Bezeichnung;
                }
                else if (flaechentyp == FlaecheKind.natuerlich)
                {
                    KosimInventory.ParametersatzAbflussNatuerlichRow	parabNatRow = 
                        ParametersatzAbflussNatuerlich.Get(ref KosimProject.inventoryManager, row.IDParametersatzAbfluss);
				
                    if (parabNatRow != null)
                        parametersatzAbfluss = parabNatRow.Bezeichnung;
                }
            }
		}


		/// <summary>
		/// Only the coordinates are copied back, because the other setters write the row
		/// immediately; gkk's members can change without its setter, as GetData does.
		/// </summary>
		public override void SetData()
		{
            // inventoryrows auf this setzen
            if (row != null)
            {
                row.GKKRechts = gkk.GKKRechts;
                row.GKKHoch   = gkk.GKKHoch;
                row.mNN       = gkk.mNN;
            }
		}
		#endregion

  
		#region Private methods
		/// <summary>
		/// Slope in percent from height difference and stream length, stored through the slope
		/// property so the row and Check are updated.
		/// </summary>
		void BerechneGefaelle()
		{
			double flaenge = fliessgewaesserlaenge;
			// Example: heights 120 and 100 with length 500 give 20 * 100 / 500 = 4. A length of 0
			// or less gives 0 instead of dividing.
			GefaelleFliessgewaesserlaenge = (flaenge > (double)0) ? (HoeheOben - HoeheUnten) * (double) 100 / flaenge : 0;
		}
		#endregion
	}
}
