using Evdania.Kosim.Data.Inventory;
using Evdania.Kosim.Misc;
using Evdania.Kosim.View.Node;
using System.ComponentModel;
using System.Windows.Forms;
namespace Evdania.Kosim.View
{
	/// <summary>
	/// Infoklasse zu der Eigenschaft eines A128-Bauwerks
	/// </summary>
	[
		TypeConverter(typeof(A128Sort))
	]
	public class A128Info : Kosim.View.BemessungBase
	{
		#region Konstruktor
		/// <summary>
		/// Konstruktor des A128-Infoobjektes
		/// </summary>
		/// <param name="idBauwerk">ID des Mischwasserbauwerkes</param>
		/// <param name="n">QuellPfadnode in der linken Baum</param>
		public A128Info(int idBauwerk, MischwasserbauwerkNode n) : base(idBauwerk, n)
		{ }
		public A128Info() { }
		#endregion Konstruktor

		public override void Init()
		{
			AddProperties(true);
		}
		public override void Toggle()
		{
			base.Toggle();
			// Pollutant-load and AFS rows are shown only for the KanalstauraumUeberlauf type. They
			// are set after base.Toggle(), so these settings win over any the base sets for the
			// same keys.
			PropertyCommands["AbmindFaktorFD"].Visible = typA128 == TypA128Kind.KanalstauraumUeberlauf;
			PropertyCommands["EntlastungsfrachtAFS"].Visible = typA128 == TypA128Kind.KanalstauraumUeberlauf;
			PropertyCommands["AbmindFaktorFD"].Visible = typA128 == TypA128Kind.KanalstauraumUeberlauf;
			PropertyCommands["CsbEntlKonzentration"].Visible = typA128 == TypA128Kind.KanalstauraumUeberlauf;
			PropertyCommands["StoffaustragKaAblaufAFS"].Visible = typA128 == TypA128Kind.KanalstauraumUeberlauf;
			PropertyCommands["StoffaustragGesamtAFS"].Visible = typA128 == TypA128Kind.KanalstauraumUeberlauf;
		}
		#region Felder und Klasseneigenschaften
		/// <summary>
		/// erforderlicher Regenwetterabfluss
		/// </summary>
		[
		TypeConverter(typeof(DoublePositiveConverter))
		]
		//Eigenschaft001 Abfluss
		public double Qr
		{
			// Each setter below that writes to row keeps the shown value and the stored project
			// data in step, so an edit in the grid is kept with the project.
			get { return qr; }
			set
			{
				qr = value; row.qr = value;
			}
		}
		/// <summary>
		/// erforderliche Entlastungsrate des
		/// Vorschaltbauwerkes
		/// </summary>
		public double Entlastungsrate
		{
			get { return entlastungsrate; }
			set
			{
				entlastungsrate = value;
				row.Entlastungsrate = value;
			}
		}
		/// <summary>
		/// erforderlich Entlastungsfracht CSB
		/// des Vorschaltbauwerkes
		/// </summary>
		[
		TypeConverter(typeof(DoublePositiveConverter))
		]
		public double Entlastungsfracht
		{
			get { return entlastungsfracht; }
			set
			{
				entlastungsfracht = value;
				row.Entlastungsfracht = value;
			}
		}
		/// <summary>
		/// Gesamtvolumen erforderlich
		/// </summary>
		[
		TypeConverter(typeof(DoublePositiveConverter))
		]
		public double GesamtvolumenErforderlich
		{
			get { return gesamtvolumenErforderlich; }
			set
			{
				gesamtvolumenErforderlich = value;
				row.GesamtvolumenErforderlich = value;
			}
		}
		/// <summary>
		/// Gewähltes/bestelltes Speicherausmass
		/// </summary>
		[
		TypeConverter(typeof(DoublePositiveConverter))
		]
		public double GewaehltesVolumen
		{
			get { return gewaehltesVolumen; }
			set
			{
				gewaehltesVolumen = value;
				row.GewaehltesVolumen = value;
				// The tree label is rebuilt so the node text follows the new chosen volume. myNode
				// may be null, and then only the value is stored.
				if (myNode != null) { myNode.SetLabel(); }
			}
		}

		/// <summary>
		///  mittleres Schmutzwasservolumen im Trockenwetterabfluss
		///  HNA
		/// </summary>
		[
		TypeConverter(typeof(DoublePositiveConverter))
		]
		public double HNA
		{
			get { return hna; }
			set
			{
				hna = value;
				row.HNA = value;
				// GetData() runs after the row is written, so every field is reloaded from stored
				// data and values that depend on HNA are refreshed in the sheet.
				GetData();
			}
		}

		/// <summary>
		///  mittlere Trockenwetterabfluss
		///  MNQ
		/// </summary>
		public double MNQ
		{
			get { return mnq; }
			set
			{
				mnq = value;
				row.MNQ = value;
				// Same as HNA: the row is written first, then GetData() reloads all fields from
				// it.
				GetData();
			}
		}

		/// <summary>
		///  mittlere Trockenwetterabfluss
		///  MNQ
		/// </summary>
		public double MNQOhneBeruecksichtigung
		{
			get{ return mnqOhneBeruecksichtigung;}
			// This setter writes only the field, not row, so a change here is not stored with the
			// project.
			set{ mnqOhneBeruecksichtigung =value;}
		}
		/// <summary>
		/// Zuschlag
		/// </summary>
		[
		TypeConverter(typeof(DoublePositiveConverter))
		]
		public double Zuschlag
		{
			get { return zuschlag; }
			set
			{
				// Only the field changes; row is not updated and the project is not marked
				// modified.
				zuschlag = value;
			}
		}
		/// <summary>
		/// vorhandenes Volumen im Fall statischer Rueckstau
		/// Speicher verfügbar bis zum niedrigsten oberirdische Notentlastung
		/// </summary>
		[
		TypeConverter(typeof(DoublePositiveConverter))
		]
		public double Vsmin
		{
			get { return vsmin; }
			set
			{
				vsmin = value;
				row.vsmin = value;
			}
		}
		///<summary>
		/// Beruecksichtigung des Rueckstauvolumens
		/// im Fall statischer Rueckstau
		///</summary>
		//Eigenschaft014 Speicher_A128_anrechenbar
		public double VolumenAnrechenbar
		{
			get { return volumenAnrechenbar; }
			set
			{
				volumenAnrechenbar = value;
				// Stored separately from Vsmin; this setter does not derive one from the other.
				row.VolumenAnrechenbar = value;
			}
		}
		/// <summary>
		/// erforderliches Volumen
		/// </summary>
		//Eigenschaft003 erforderliches Volumen
		public double VolumenErforderlich
		{
			get { return volumenErforderlich; }
			set
			{
				volumenErforderlich = value;
				row.VolumenErforderlich = value;
			}
		}
		/// <summary>
		/// Gesamtvolumen/anrechenbares Volumen
		/// im Fall von Speicher mit Dauerstau im Nachklärbecken
		/// </summary>
		//Eigenschaft015 vorhandenes Volumen
		public double VolumenVorhanden
		{
			get { return volumenVorhanden; }
			// Field only; row is not written, unlike the other volume properties.
			set { volumenVorhanden = value; }
		}

		/// <summary>
		/// gewähltes/bestelltes Volumen als vorhandenes Volumen eintragen
		/// </summary>
		[
		TypeConverter(typeof(BooleanConverter))
		]
		//Eigenschaft002 Gewähltes Volumen als Vorhandes eintragen
		public bool GewaehltesVolumenAlsVorhandenesEintragen
		{
			get { return gewaehltesVolumenAlsVorhandenesEintragen; }
			set
			{
				gewaehltesVolumenAlsVorhandenesEintragen = value;
				// Writes the flag only. The chosen volume is not copied into VolumenVorhanden
				// here.
				row.GewaehltesVolAlsVorhandenes = value;
			}
		}
		/// <summary>
		/// extreme CSB-Konzentration
		/// 
		/// CsbEntlKonzentration 
		/// </summary>
		[
		TypeConverter(typeof(DoublePositiveConverter))
		]
		public double CSB
		{
			get { return csb; }
			set
			{
				csb = value;
				row.CSB = value;
			}
		}


		/// <summary>
		/// höchste 24 Stunden-Regenmenge
		/// </summary>
		[
		TypeConverter(typeof(DoublePositiveConverter))
		]
		//Eigenschaft010 höchste 24stündige Regenmenge der aufgewählte Zeitreihe qrt24
		public double Qrt24
		{
			get { return qrt24; }
			set
			{
				qrt24 = value; row.QrT24 = value;
			}
		}
		/// <summary>
		/// Regenfaktor
		/// </summary>
		[
		TypeConverter(typeof(DoublePositiveConverter))
		]
		//Eigenschaft011 der Abminderungsfaktor : qf24
		public double Qf24
		{
			get { return qf24; }
			set
			{
				qf24 = value; row.Qf24 = value;
			}
		}
		/// <summary>
		/// höchste 15 Min ., 60 Min. -oder benutzerdefinierte Regenmenge
		/// </summary>
		[
		TypeConverter(typeof(DoublePositiveConverter))
		]
		//Eigenschaft012 der Zeitspanne Tx der aufgewählte Zeitreihe : qtx
		public double Qtx
		{
			get { return qtx; }
			set
			{
				qtx = value; row.Qtx = value;
			}
		}
		/// <summary>
		/// 24 Stunden-Regenmenge für andere Fälle
		/// </summary>
		[
		TypeConverter(typeof(DoublePositiveConverter))
		]
		//Eigenschaft013 Bemessungsregenmenge  : qt24 ( qrT24 * qf24 )
		public double Qt24
		{
			get { return qt24; }
			set
			{
				// Stored as entered. Changing Qrt24 or Qf24 does not recalculate this value.
				qt24 = value; row.Qt24 = value;
			}
		}
		/// <summary>
		/// zugehörige Regenmenge
		/// </summary>
		[
		TypeConverter(typeof(DoublePositiveConverter))
		]
		//Eigenschaft011 qm neu nach Anlage 7.2.1
		public double Qm
		{
			get { return qm; }
			set
			{
				qm = value; row.Qm = value;
			}
		}
		/// <summary>
		/// Zeitspanne des Maßgebenden Niederschlags
		/// </summary>
		[
		TypeConverter(typeof(DoublePositiveConverter)),
		Browsable(false)
		]
		//Eigenschaft011 maßgebenden Zeitspanne für eine Berechnung
		public double DmalI
		{
			get { return dmali; }
			// Hidden from the property grid by Browsable(false), yet still written to row when set
			// in code.
			set { dmali = value; row.DmalI = value; }
		}
		/// <summary>
		/// mittlere Gefaellestrecke des Messgewaesser
		/// (m/m)
		/// </summary>
		[
		TypeConverter(typeof(DoublePositiveConverter))
		]
		//Eigenschaft011 Neigung für eine Berechnung
		public double NeigungMitt
		{
			get { return neigungMitt; }
			set { neigungMitt = value; row.NeigungMitt = value; }
		}
		/// <summary>
		/// Konzentrationslaufzeit
		/// (min)
		/// </summary>
		[
		TypeConverter(typeof(DoublePositiveConverter))
		]
		//Eigenschaft009 Fließzeit
		public double FliesszeitMax
		{
			get { return fliesszeitMax; }
			set
			{
				fliesszeitMax = value;
				row.FliesszeitMax = value;
			}
		}

		#region Ath
		/// <summary>
		/// gesamte undurchlässige, an das Mischwasserbauwerk
		/// angeschlossene Fläche
		/// Au(ha)
		/// </summary>
		[
		TypeConverter(typeof(DoublePositiveConverter))
		]
		//Eigenschaft005 gesamte undurchlässige, an das Mischwasserbauwerk angeschlossene Fläche
		public double Au
		{
			get { return au; }
			// The row column has a different name (AuGG) from the property.
			set { au = value; row.AuGG = value; }
		}
		#endregion Ath

		/// <summary>
		/// Bauwerkstyp (Bauwerk, nicht definierbar, Speicher 8, Speicher ohne Regelung, Speicher mit Dauerstau, Speicher mit abgewanderten Wassermengen der Vorbelastung, keine zusätzliche
		/// Entlastung ...)
		/// </summary>
		[
		TypeConverter(typeof(MischwasserbauwerktypConverter))
		]
		public MischwasserbauwerktypKind Mischwasserbauwerktyp
		{
			get { return mischwasserbauwerktyp; }
			set
			{
				// Field only; the type is not written to row here.
				mischwasserbauwerktyp = value;
			}
		}
		public string Bezeichnung
		{
			get { return bezeichnung; }
			set
			{
				// Field only; renaming here does not update row or the tree label.
				bezeichnung = value;
			}
		}
		#endregion Felder und Klasseneigenschaften
	}
}
