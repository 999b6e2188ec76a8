/*
 * Holds the import settings as process-wide static values and moves them to and from an XML config
 * file. Saving copies every static into a new ObjectRandbedingungen and serializes it with
 * XmlSerializer to pfad plus ImportISYBAU96Manager.configFilename. Loading deserializes that file
 * and copies the fields back into the statics; if the file is missing, the manager first tries to
 * copy a default config there. WriteProtokoll reports the current values as localized text lines
 * inside one protocol step.
 */
using System;
using System.IO;
using System.Xml.Serialization;

namespace Evdania.Kosim.Data.ImportISYBAU96
{
	/// <summary>
	/// Randbedingungen für den Import.
	/// </summary>
	public class Randbedingungen
	{
		/// <summary>
		/// Instances carry no state: every setting is static, so all callers in the process read
		/// and write the same single set of values.
		/// </summary>
		public Randbedingungen()
		{
		}
		#region static members

		/// <summary>
		/// Only 0, 1 and 2 have a protocol text in Haltungsflaecheninfo; any other value is logged
		/// as an empty string.
		/// </summary>
		static private int		haltungsflaechen			= 0;

		static private int		parameterbefestigt			= 0;
		static private int		parameterunbefestigt		= 0;
		static private int		parameterdach				= 0;
		static private bool		isybauDaten					= false;

		static private bool		rueckstauebenen			= false;
		/// <summary>
		/// These initial values apply until a config file is read successfully; ReadConfigDatei
		/// then overwrites every one of them.
		/// </summary>
		static private bool		befestigteFlaechen			= true;
		static private bool		nichtbefestigteFlaechen		= true;
		static private bool		dachflaechen				= false;
		static private bool		fw							= false;

		static private bool		grob						= false;
		static private bool		translation					= false;

		/// <summary>
		/// Reported in the protocol only while rueckstauebenen is true.
		/// </summary>
		static private double	querschnitt					= 800.0;
		static private double	betriebsrauhheit			= 1.5;
		/// <summary>
		/// Saved and loaded with the config, but WriteProtokollXML does not list this value.
		/// </summary>
		static private bool		abflussbeschr				= true;
		static private double	qmaxqvoll					= 0.0;

		static private double	fliesszeitbefestigt			= 0.0;
		static private double	fliesszeitunbefestigt		= 0.0;

		/// <summary>
		/// Empty means no file; InitRandbedingungen also stores an empty string when a loaded path
		/// no longer points to an existing file.
		/// </summary>
		static private string	fullFileKanalstammdaten		= "";
		static private string	fullFileSonderbauwerke		= "";

		static private bool		isTypST						= true;
		#endregion

		#region static Member-Eigenschaften
		/// <summary>
		/// The properties below are plain pass-throughs with no range or null checks, so any value
		/// set here is saved and logged as given.
		/// </summary>
		static public int Haltungsflaechen 
		{
			get {return Randbedingungen.haltungsflaechen;}
			set {Randbedingungen.haltungsflaechen = value;}
		}

		static public int Parameterbefestigt 
		{
			get {return Randbedingungen.parameterbefestigt;}
			set {Randbedingungen.parameterbefestigt = value;}
		}

		static public int Parameterunbefestigt 
		{
			get {return Randbedingungen.parameterunbefestigt;}
			set {Randbedingungen.parameterunbefestigt = value;}
		}

		static public int ParameterDach 
		{
			get {return Randbedingungen.parameterdach;}
			set {Randbedingungen.parameterdach = value;}
		}

		static public bool IsybauDaten
		{
			get { return Randbedingungen.isybauDaten; }
			set { Randbedingungen.isybauDaten = value; }
		}

		static public bool Rueckstauebenen 
		{
			get {return Randbedingungen.rueckstauebenen;}
			set {Randbedingungen.rueckstauebenen = value;}
		}


		static public bool BefestigteFlaechen 
		{
			get {return Randbedingungen.befestigteFlaechen;}
			set {Randbedingungen.befestigteFlaechen = value;}
		}

		static public bool NichtbefestigteFlaechen 
		{
			get {return Randbedingungen.nichtbefestigteFlaechen;}
			set {Randbedingungen.nichtbefestigteFlaechen = value;}
		}

		static public bool Dachflaechen 
		{
			get {return Randbedingungen.dachflaechen;}
			set {Randbedingungen.dachflaechen = value;}
		}

		static public bool FW 
		{
			get {return Randbedingungen.fw;}
			set {Randbedingungen.fw = value;}
		}

		static public bool Grob 
		{
			get {return Randbedingungen.grob;}
			set {Randbedingungen.grob = value;}
		}

		static public bool Translation 
		{
			get {return Randbedingungen.translation;}
			set {Randbedingungen.translation = value;}
		}

		static public double Querschnitt
		{
			get {return Randbedingungen.querschnitt;}
			set {Randbedingungen.querschnitt = value;}
		}

		static public double Betriebsrauhheit 
		{
			get {return Randbedingungen.betriebsrauhheit;}
			set {Randbedingungen.betriebsrauhheit = value;}
		}

		static public double QmaxQvoll 
		{
			get {return Randbedingungen.qmaxqvoll;}
			set {Randbedingungen.qmaxqvoll = value;}
		}

		static public bool Abflussbeschraenkung 
		{
			get {return Randbedingungen.abflussbeschr;}
			set {Randbedingungen.abflussbeschr = value;}
		}

		static public double Fliesszeitbefestigt 
		{
			get {return Randbedingungen.fliesszeitbefestigt;}
			set {Randbedingungen.fliesszeitbefestigt = value;}
		}

		static public double Fliesszeitunbefestigt 
		{
			get {return Randbedingungen.fliesszeitunbefestigt;}
			set {Randbedingungen.fliesszeitunbefestigt = value;}
		}
		/// <summary>
		/// Setting this directly skips the existence check that InitRandbedingungen applies when
		/// loading.
		/// </summary>
		static public string FullFileKanalstammdaten 
		{
			get {return Randbedingungen.fullFileKanalstammdaten;}
			set {Randbedingungen.fullFileKanalstammdaten = value;}
		}
		static public string FullFileSonderbauwerke 
		{
			get {return Randbedingungen.fullFileSonderbauwerke;}
			set {Randbedingungen.fullFileSonderbauwerke = value;}
		}

		static public bool IsTypST 
		{
			get {return Randbedingungen.isTypST;}
			set {Randbedingungen.isTypST = value;}
		}

		#endregion

		
		/// <summary>
		///  Methode zum Schreiben der Randbedingungen in datei aus Randbedingungen.
		/// </summary>
		static public void WriteConfigDatei(string pfad)
		{
			// BackupRandbedingungen fills the instance it is called on from the statics; the ref
			// argument is the same object here, so the snapshot ends up in objectRandbedingungen.
			ObjectRandbedingungen objectRandbedingungen = new ObjectRandbedingungen();
			objectRandbedingungen.BackupRandbedingungen(ref objectRandbedingungen);

			//Textaufbereitung
			XmlSerializer serializer = new XmlSerializer(typeof(ObjectRandbedingungen));

			// The file name is appended to pfad without a separator, so pfad must already end with
			// one. Any exception while opening or serializing is caught and ignored, so the caller
			// cannot tell whether the file was written.
			try
			{
				//Textdatei öffnen
				TextWriter textWriter = new StreamWriter(pfad+ImportISYBAU96Manager.configFilename);

				//Inhalt ins Textdokument schreiben
				serializer.Serialize(textWriter,objectRandbedingungen);
				// Closing flushes the StreamWriter; without it the XML may not reach the disk.
				textWriter.Close();
			}
			catch
			{
			}
		}

		/// <summary>
		/// Methode zum Einlesen der Randbedingungen.
		/// </summary>
		static public bool ReadConfigDatei(string pfad)
		{
			// The same pfad + file name concatenation as in WriteConfigDatei, so both methods must
			// get the same directory string with a trailing separator.
			string sFile = ImportISYBAU96Manager.configFilename;

			//check if Config-File exists, if not -> use default configFile from user Installation
			if( !File.Exists(pfad + sFile))
			{
				// If the default config cannot be copied, the method returns false before touching
				// any static value.
				if( !ImportISYBAU96Manager.CopyConfigFileToUserAppData(pfad, sFile) )
					return false;
			}

			//Textaufbereitung
			XmlSerializer serializer = new XmlSerializer(typeof(ObjectRandbedingungen));

			// A failure to open or deserialize returns false; because InitRandbedingungen runs
			// only after a successful deserialize, the statics keep their previous values in that
			// case.
			try
			{
				//Textdatei öffnen
				FileStream fileStream = new FileStream(pfad + sFile,FileMode.Open);

				//Objekt für Randbedingungen anlegen
				ObjectRandbedingungen objectRandbedingungen = new ObjectRandbedingungen();
				// The empty instance created above is replaced by the deserialized one. Elements
				// missing from the XML keep the field defaults of ObjectRandbedingungen (0, false,
				// null), not the static defaults: a file without befestigteFlaechen loads it as
				// false, although the static starts as true.
				objectRandbedingungen = (ObjectRandbedingungen)serializer.Deserialize(fileStream);

				fileStream.Close();

				// Copies the loaded fields into the statics. From here on, every property reflects
				// the file.
				objectRandbedingungen.InitRandbedingungen(ref objectRandbedingungen);
			}
			catch
			{
				return false;
			}

			// True means the file was read and applied in full.
			return true;
		}
		/// <summary>
		///  Methode zum Schreiben der Randbedingungen ins Protokoll.
		/// </summary>
		static public void WriteProtokoll(ref ImportISYBAU96Manager manager)
		{
			// Only the XML protocol is written; the manager argument is not read.
			WriteProtokollXML();
		}


		static private void WriteProtokollXML()
		{
			// Opens one protocol step that WriteEndSchrittXML closes at the end. Every information
			// line must stay between the two calls to belong to this step.
			Protokoll.WriteStartSchrittXML(ImportISYBAU96Manager.rmStr.GetString("SetzenDerRandbedingungen"));
			Protokoll.WriteInformationXML(ImportISYBAU96Manager.rmStr.GetString("Haltungsflaechen") + " " + Haltungsflaecheninfo());
			Protokoll.WriteInformationXML("");
			// Convert turns each flag into the localized yes or no text. The cross-section line
			// follows only when the flag is true, e.g. "800" is logged only with Rueckstauebenen
			// set.
			Protokoll.WriteInformationXML(String.Format(ImportISYBAU96Manager.rmStr.GetString("RueckstauebenenHydrostatischeSpeicherwirkung"), Convert(Randbedingungen.Rueckstauebenen)));
			if (Randbedingungen.Rueckstauebenen) Protokoll.WriteInformationXML(String.Format(ImportISYBAU96Manager.rmStr.GetString("RueckstauebenenMindestquerschnitt"),Randbedingungen.Querschnitt.ToString()));
			Protokoll.WriteInformationXML(" ");
			Protokoll.WriteInformationXML(String.Format(ImportISYBAU96Manager.rmStr.GetString("GrobnetzRandbedingung1"), Convert(Randbedingungen.Grob)));
			Protokoll.WriteInformationXML(String.Format(ImportISYBAU96Manager.rmStr.GetString("GrobnetzRandbedingung2"), Convert(Randbedingungen.Translation)));
			Protokoll.WriteInformationXML(String.Format(ImportISYBAU96Manager.rmStr.GetString("GrobnetzRandbedingung4"), Convert(Randbedingungen.IsybauDaten)));
			Protokoll.WriteInformationXML(" ");
			// ToString() uses the current culture, so 1.5 appears as "1,5" under a German culture.
			Protokoll.WriteInformationXML(String.Format(ImportISYBAU96Manager.rmStr.GetString("HaltungenRandbedingung1"), Randbedingungen.Betriebsrauhheit.ToString()));
			Protokoll.WriteInformationXML(String.Format(ImportISYBAU96Manager.rmStr.GetString("HaltungenRandbedingung2"), Randbedingungen.QmaxQvoll.ToString()));
			Protokoll.WriteInformationXML(" ");
			Protokoll.WriteInformationXML(String.Format(ImportISYBAU96Manager.rmStr.GetString("AbflusskonzentrationRandbedingung1"), Randbedingungen.Fliesszeitbefestigt.ToString()));
			Protokoll.WriteInformationXML(String.Format(ImportISYBAU96Manager.rmStr.GetString("AbflusskonzentrationRandbedingung2"), Randbedingungen.Fliesszeitunbefestigt.ToString()));
			Protokoll.WriteInformationXML(" ");
			Protokoll.WriteInformationXML(String.Format(ImportISYBAU96Manager.rmStr.GetString("FlaechenRandbedingung1"), Convert(Randbedingungen.BefestigteFlaechen)));
			Protokoll.WriteInformationXML(String.Format(ImportISYBAU96Manager.rmStr.GetString("FlaechenRandbedingung2"), Convert(Randbedingungen.NichtbefestigteFlaechen)));
			Protokoll.WriteInformationXML(String.Format(ImportISYBAU96Manager.rmStr.GetString("FlaechenRandbedingung3"), Convert(Randbedingungen.Dachflaechen)));
			Protokoll.WriteInformationXML(String.Format(ImportISYBAU96Manager.rmStr.GetString("FlaechenRandbedingung4"), Convert(Randbedingungen.FW)));
			Protokoll.WriteInformationXML(" ");

			// These three lines get a single space as their format argument, so no setting value
			// is shown in them.
			Protokoll.WriteInformationXML(String.Format(ImportISYBAU96Manager.rmStr.GetString("AbflussbildungRandbedingung1"), " "));
			Protokoll.WriteInformationXML(String.Format(ImportISYBAU96Manager.rmStr.GetString("AbflussbildungRandbedingung2"), " "));
			Protokoll.WriteInformationXML(String.Format(ImportISYBAU96Manager.rmStr.GetString("AbflussbildungRandbedingung3"), " "));
			Protokoll.WriteEndSchrittXML();
		}

		/// <summary>
		/// Maps 0, 1 and 2 to the resource texts HaltungsflaechenInfo1 to 3; e.g. haltungsflaechen
		/// = 2 yields HaltungsflaechenInfo3.
		/// </summary>
		static private string Haltungsflaecheninfo()
		{
			if (Randbedingungen.haltungsflaechen == 0)
			{
				return ImportISYBAU96Manager.rmStr.GetString("HaltungsflaechenInfo1");
			}
			else if (Randbedingungen.haltungsflaechen == 1)
			{
				return ImportISYBAU96Manager.rmStr.GetString("HaltungsflaechenInfo2");
			}
			else if (Randbedingungen.haltungsflaechen == 2)
			{
				return ImportISYBAU96Manager.rmStr.GetString("HaltungsflaechenInfo3");
			}
			return "";
		}

		/// <summary>
		/// Inside this class, the name Convert resolves to this method rather than System.Convert,
		/// so Convert(bool) calls here always return a localized word.
		/// </summary>
		static private string Convert(bool zustand)
		{
			if (zustand) return ImportISYBAU96Manager.rmStr.GetString("ja");
			else return ImportISYBAU96Manager.rmStr.GetString("nein");
		}
	}

	/// <summary>
	/// A serializable mirror of the static settings, with one public field per static so
	/// XmlSerializer writes each one as an element. A new setting persists only if it gets a field
	/// here plus a line in both InitRandbedingungen and BackupRandbedingungen.
	/// </summary>
	public class ObjectRandbedingungen
	{
		public int haltungsflaechen;

		public int parameterbefestigt;
		public int parameterunbefestigt;
		public int parameterdach;
		public bool isybauDaten;

		public bool rueckstauebenen;
		public bool befestigteFlaechen;
		public bool nichtbefestigteFlaechen;
		public bool dachflaechen;
		public bool fw;

		public bool grob;
		public bool translation;

		public double querschnitt;
		public double betriebsrauhheit;
		public bool abflussbeschr;
		public double qmaxqvoll;

		public double fliesszeitbefestigt;
		public double fliesszeitunbefestigt;

		public string fullFileKanalstammdaten;
		public string fullFileSonderbauwerke;

		public bool isTypST;

		public ObjectRandbedingungen()
		{
		}

		/// <summary>
		///  Methode zum Schreiben aus Randbedingungsobjekt in Randbedingungen
		/// </summary>
		public void InitRandbedingungen(ref ObjectRandbedingungen objR)
		{
			Randbedingungen.Haltungsflaechen	= haltungsflaechen;
			Randbedingungen.Parameterbefestigt	= parameterbefestigt;
			Randbedingungen.Parameterunbefestigt= parameterunbefestigt;
			Randbedingungen.ParameterDach		= parameterdach;
			Randbedingungen.IsybauDaten			= isybauDaten;

			Randbedingungen.Rueckstauebenen		= rueckstauebenen;
			Randbedingungen.BefestigteFlaechen	= befestigteFlaechen;
			Randbedingungen.NichtbefestigteFlaechen = nichtbefestigteFlaechen;
			Randbedingungen.Dachflaechen		= dachflaechen;
			Randbedingungen.FW					= fw;

			Randbedingungen.Grob				= grob;
			Randbedingungen.Translation			= translation;

			// Values are copied unchecked, so a zero or negative cross-section from the file is
			// taken as is.
			Randbedingungen.Querschnitt			= querschnitt;
			Randbedingungen.Betriebsrauhheit	= betriebsrauhheit;
			Randbedingungen.Abflussbeschraenkung= abflussbeschr;
			Randbedingungen.QmaxQvoll			= qmaxqvoll;

			Randbedingungen.Fliesszeitbefestigt	= fliesszeitbefestigt;
			Randbedingungen.Fliesszeitunbefestigt= fliesszeitunbefestigt;

			// File.Exists returns false for null or empty paths, so a path element that is missing
			// from the XML (null) also ends up as an empty string.
			if ( File.Exists(fullFileKanalstammdaten) )
				Randbedingungen.FullFileKanalstammdaten = fullFileKanalstammdaten;
			else
				Randbedingungen.FullFileKanalstammdaten = "";

			if ( File.Exists(fullFileSonderbauwerke) )
				Randbedingungen.FullFileSonderbauwerke	= fullFileSonderbauwerke;
			else
				Randbedingungen.FullFileSonderbauwerke = "";

			Randbedingungen.IsTypST = isTypST;
		}


		/// <summary>
		///  Methode zum Schreiben aus Randbedingungen in Randbedingungsobjekt
		/// </summary>
		public void BackupRandbedingungen(ref ObjectRandbedingungen objR)
		{
			haltungsflaechen			= Randbedingungen.Haltungsflaechen;
			parameterbefestigt			= Randbedingungen.Parameterbefestigt;
			parameterunbefestigt		= Randbedingungen.Parameterunbefestigt;
			parameterdach				= Randbedingungen.ParameterDach;
			isybauDaten					= Randbedingungen.IsybauDaten;

			rueckstauebenen				= Randbedingungen.Rueckstauebenen;
			befestigteFlaechen			= Randbedingungen.BefestigteFlaechen;
			nichtbefestigteFlaechen		= Randbedingungen.NichtbefestigteFlaechen;
			dachflaechen				= Randbedingungen.Dachflaechen;
			fw							= Randbedingungen.FW;

			grob						= Randbedingungen.Grob;
			translation					= Randbedingungen.Translation;

			querschnitt					= Randbedingungen.Querschnitt;
			betriebsrauhheit			= Randbedingungen.Betriebsrauhheit;
			abflussbeschr				= Randbedingungen.Abflussbeschraenkung;
			qmaxqvoll					= Randbedingungen.QmaxQvoll;

			fliesszeitbefestigt			= Randbedingungen.Fliesszeitbefestigt;
			fliesszeitunbefestigt		= Randbedingungen.Fliesszeitunbefestigt;

			fullFileKanalstammdaten		= Randbedingungen.FullFileKanalstammdaten;
			fullFileSonderbauwerke		= Randbedingungen.FullFileSonderbauwerke;
			isTypST						= Randbedingungen.IsTypST;
		}


	}

}
