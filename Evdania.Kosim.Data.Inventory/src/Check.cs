/*
 * Loads an embedded XML check definition, swaps its {key} placeholders for localized resource
 * texts, and hands each "Objekt" section to the ReadCheck method of the matching class, keeping
 * the "Check" section's message templates in static fields. The Compare, Check and CreateMeldung
 * methods test one value, reference or text against a rule object and write any resulting message
 * either to Protokoll.dsProtokoll or to the shared checkInfo, returning an error count.
 * CheckGlobal runs one full validation pass: it clears the protocol, runs mode-specific checks for
 * Systemoptimierung, FZB or Bemessung, and then calls CheckAllElements on each object type in a
 * fixed sequence. ReadCheck must run before the Compare overloads that format with the template
 * fields, because those fields stay null until Read has filled them. All shared state is static,
 * and each message is first formatted into the static meldung field and then written out.
 */
using System;
using System.IO;
using System.Reflection;
using System.Collections.Generic;
using System.Xml;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Text.RegularExpressions;
using System.Resources;
using System.Threading;
using Evdania.IO;

namespace Evdania.Kosim.Data.Inventory
{
	/// <summary>
	/// Zusammenfassung fuer Check.
	/// </summary>
	public class Check
	{
		static string filename = "kosim.check";
		/// <summary>
		/// Collects messages for every check called with ProtokollKind.CheckInfo; it is created
		/// once and shared by all callers, so its contents build up across calls.
		/// </summary>
		public static CheckInfo checkInfo = new CheckInfo();
		/// <summary>
		/// Message templates taken from the "text" attributes of the Element entries in the Check
		/// object. The int Compare overload formats them with {0} as the tested value and {1} as
		/// the limit.
		/// </summary>
		private static string sgu;
		private static string sru;
		private static string sgo;
		private static string sro;
		private static string sruOhne;
		private static string sroOhne;
		private static string slbez;
		private static string sunique;
		/// <summary>
		/// Scratch field for the message currently being built; each check overwrites it just
		/// before writing it out, so it only holds the most recent message.
		/// </summary>
		private static string meldung;
		/// <summary>
		/// Set by GetAssembly and read by GetRessourceFile, so GetAssembly has to run first.
		/// </summary>
		private static Assembly thisDll;

		/// <summary>
		/// Replaces every {key} token in the XML text with ResourceManager text for the current UI
		/// culture and returns the changed copy. Tokens whose resource text is null or empty stay
		/// in the text as they are.
		/// </summary>
		private static string ReplaceDisplayTexts(string strXML, ResourceManager rm)
		{
			// Alle eingebetteten Resource-Texte im Check-File suchen (Format: "{Bezeichner}") und austauschen.
			Dictionary<string, string> aLookup = new Dictionary<string, string>();
			// Matches '{', then one or more characters other than '{', then a closing '}'.
			// Backtracking stops at the first '}' before the next '{', so "{A} and {B}" yields
			// "{A}" and "{B}".
			Regex regExi = new Regex(@"\{([^\{]+)\}", RegexOptions.IgnoreCase);
			MatchCollection aMatches = regExi.Matches(strXML);
			// If the text has no tokens the dictionary stays empty and the input comes back
			// unchanged.
			if (aMatches.Count > 0) {
				foreach (Match m in aMatches) {
					// Suchschluessel ohne die geschweiften Klammern ermitteln.
					string aKey = m.Value.Substring(1, m.Value.Length - 2);
					// The dictionary key keeps the braces, so the later Replace swaps the whole
					// token. A token that occurs several times is looked up only once.
					if (!aLookup.ContainsKey(m.Value))
						aLookup.Add(m.Value, rm.GetString(aKey, Thread.CurrentThread.CurrentUICulture));
				}
			}

			// Jede einzelne Ersetzung aufrufen.
			StringBuilder sbReplaced = new StringBuilder(strXML);
			// StringBuilder.Replace changes every occurrence of a token at once. Tokens with no
			// resource text are skipped, so they stay literally in the XML.
			foreach (KeyValuePair<string, string> kvp in aLookup) {
				if (!string.IsNullOrEmpty(kvp.Value))
					sbReplaced.Replace(kvp.Key, kvp.Value);
			}
			return sbReplaced.ToString();
		}

		/// <summary>
		/// Entry point for loading the check definition: reads the resource, localizes it, parses
		/// it, and passes control to ReadCheckKosim when it reaches the element whose name is the
		/// localized "kosim" string.
		/// </summary>
		internal static void ReadCheck()
		{
			#region Read Kosim Check File
			// Sets thisDll. GetRessourceFile reads that field on the next line, so this call must
			// come first.
			GetAssembly();
			string kosimCheckXML = string.Empty;
			// GetRessourceFile returns null if the resource is missing, and the StreamReader
			// constructor then throws.
			using (StreamReader sr = new StreamReader(GetRessourceFile("kosim.check"), Encoding.UTF8)) {
				kosimCheckXML = sr.ReadToEnd();
			}
			// The placeholders are replaced before parsing, so the Element "text" attributes that
			// Read picks up already hold localized text.
			string dynamicDisplayCheckXML = ReplaceDisplayTexts(kosimCheckXML, Evdania.Kosim.Data.Inventory.Properties.KosimCheck.ResourceManager);
			// The localized string is turned back into UTF-8 bytes so that XmlTextReader can read
			// it from memory.
			XmlTextReader tr = new XmlTextReader(new MemoryStream(Encoding.UTF8.GetBytes(dynamicDisplayCheckXML)));
			// With no resolver, external DTDs and entities are not fetched while parsing.
			tr.XmlResolver = null;
			// Only Element nodes do anything. Every other node type is listed just to be ignored.
			while (tr.Read()) {
				switch (tr.NodeType) {
					case XmlNodeType.Element:
						// String.CompareTo compares by the current culture, and a result of 0
						// means the names are equal.
						if (tr.Name.CompareTo(InventoryManager.chrm.GetString("kosim")) == 0) {
						// ReadCheckKosim keeps reading until the reader reaches the end of the
						// document, so this outer loop ends once it returns.
						ReadCheckKosim(ref tr);
						}
						break;
					case XmlNodeType.Attribute:
						break;
					case XmlNodeType.Text:
						break;
					case XmlNodeType.CDATA:
						break;
					case XmlNodeType.EntityReference:
						break;
					case XmlNodeType.Entity:
						break;
					case XmlNodeType.ProcessingInstruction:
						break;
					case XmlNodeType.Comment:
						break;
					case XmlNodeType.Document:
						break;
					case XmlNodeType.DocumentType:
						break;
					case XmlNodeType.DocumentFragment:
						break;
					case XmlNodeType.Notation:
						break;
					case XmlNodeType.Whitespace:
						break;
					case XmlNodeType.SignificantWhitespace:
						break;
					case XmlNodeType.EndElement:
						break;
					case XmlNodeType.EndEntity:
						break;
					case XmlNodeType.XmlDeclaration:
						break;
				}
			}
			tr.Close();
			#endregion Read Kosim Check File
		}

		/// <summary>
		/// Reads every node left in the document. Each "Objekt" element is sent, according to its
		/// typ attribute, to that type's ReadCheck. The reader is passed by ref so each handler
		/// moves the shared position forward. A missing or unknown typ matches no branch, and that
		/// element is skipped.
		/// </summary>
		private static void ReadCheckKosim(ref XmlTextReader tr)
		{
			try {
				while (tr.Read()) {
					if (tr.NodeType == XmlNodeType.Element && tr.Name.CompareTo("Objekt") == 0) {
						string typ = tr.GetAttribute("typ");
						if(typ == "Check") {
							// The "Check" object holds the message templates and goes to the local
							// Read method instead of a type class.
							Read(ref tr);
						}
						else if(typ == "Flaeche") {
							Flaeche.ReadCheck(ref tr);
						}
						else if(typ == "Gebiet") {
							Gebiet.ReadCheck(ref tr);
						}
						else if(typ == "Aussengebiet") {
							Aussengebiet.ReadCheck(ref tr);
						}
						else if(typ == "Transport") {
							Transport.ReadCheck(ref tr);
						}
						else if(typ == "ParametersatzAbflussBefestigt") {
							ParametersatzAbflussBefestigt.ReadCheck(ref tr);
						}
						else if(typ == "ParametersatzAbflussUnbefestigt") {
							ParametersatzAbflussUnbefestigt.ReadCheck(ref tr);
						}
						else if(typ == "ParametersatzAbflussNatuerlich") {
							ParametersatzAbflussNatuerlich.ReadCheck(ref tr);
						}
						else if(typ == "ParametersatzTWAbflussspende") {
							ParametersatzTWAbflussspende.ReadCheck(ref tr);
						}
						else if(typ == "StoffRW") {
							StoffRW.ReadCheck(ref tr);
						}
						else if(typ == "StoffRWElement") {
							StoffRWElement.ReadCheck(ref tr);
						}
						else if(typ == "StoffTW") {
							StoffTW.ReadCheck(ref tr);
						}
						else if(typ == "StoffTWElement") {
							StoffTWElement.ReadCheck(ref tr);
						}
						else if(typ == "Einzeleinleiter") {
							Einzeleinleiter.ReadCheck(ref tr);
						}
						else if(typ == "Mischwasserbauwerk") {
							Mischwasserbauwerk.ReadCheck(ref tr);
						}
						else if(typ == "Regenrueckhaltebecken") {
							Regenrueckhaltebecken.ReadCheck(ref tr);
						}
						else if(typ == "Mulde") {
							Mulde.ReadCheck(ref tr);
						}
						else if(typ == "Rigole") {
							Rigole.ReadCheck(ref tr);
						}
						else if(typ == "Regenwassernutzung") {
							Regenwassernutzung.ReadCheck(ref tr);
						}
						else if(typ == "Regenwasserbehandlung") {
							Regenwasserbehandlung.ReadCheck(ref tr);
						}
						else if(typ == "Regenschreiber") {
							Regenschreiber.ReadCheck(ref tr);
						}
						else if(typ == "Simulationsgrunddaten") {
							Simulationsgrunddaten.ReadCheck(ref tr);
						}
						else if(typ == "Stoffgroessen") {
							Stoffgroessen.ReadCheck(ref tr);
						}
						else if(typ == "Schacht") {
							Schacht.ReadCheck(ref tr);
						}
						else if(typ == "Klaeranlage") {
							Klaeranlage.ReadCheck(ref tr);
						}
						else if(typ == "Knoten") {
							Knoten.ReadCheck(ref tr);
						}
						else if(typ == "Verzweigung") {
							Verzweigung.ReadCheck(ref tr);
						}
						else if(typ == "PGanglinie") {
							PGanglinie.ReadCheck(ref tr);
						}
						else if(typ == "Periode") {
							Periode.ReadCheck(ref tr);
						}
						else if(typ == "Verdunstung") {
							Verdunstung.ReadCheck(ref tr);
						}
						else if(typ == "BauwerkSteuerung") {
							BauwerkSteuerung.ReadCheck(ref tr);
						}
						else if(typ == "Kennlinie") {
							Kennlinie.ReadCheck(ref tr);
						}
						else if(typ == "OptimierungParameter") {
							OptimierungParameter.ReadCheck(ref tr);
						}
						else if(typ == "OptimierungSet") {
							OptimierungSet.ReadCheck(ref tr);
						}
					}
				}
			}
			catch(XmlException e) {
				// Only XmlException is caught here. Parsing stops at the error, and objects read
				// before it keep what they loaded. Other exception types pass through to the
				// caller.
				Console.WriteLine(e.Message);
				// Prints the error position as reported by the exception and then, on the next
				// line, the reader's current position; the two can differ.
				Console.WriteLine("Exception object Line, pos: (" + e.LineNumber.ToString() + "," + e.LinePosition.ToString() + ")");
				Console.WriteLine("XmlReader Line, pos: (" + tr.LineNumber.ToString() + "," + tr.LinePosition.ToString() + ")");
			}
		}

		/// <summary>
		/// Returns the caption attribute of the current element, or "" when it is absent, so
		/// callers never get null.
		/// </summary>
		internal static string ReadObjectCaption(ref XmlTextReader tr)
		{
			string caption = tr.GetAttribute("caption");
			if(caption == null) caption = "";
			return caption;
		}

		/// <summary>
		/// Passt eine Meldung im Check-File an die zu pruefenden Element an
		/// </summary>
		/// <param name="message">Standard-Fehlermeldung</param>
		/// <param name="elemente">Ids der zu pruefenden Objekte</param>
		/// <returns></returns>
		private static string GetMessage(string message, List<string> elemente)
		{
			// Appends the ids in parentheses, separated by commas. For example, message "X" with
			// ["A","B"] gives "X (A, B)". An empty list returns the message unchanged, and an
			// empty message with ["A"] gives " (A)".
			var meldung = new StringBuilder(message);
			if(elemente.Count > 0) {
				meldung.Append(" (");
				// The flag keeps ", " from being written before the first id.
				bool first = true;
				foreach(var element in elemente) {
					if(!first)
						meldung.Append(", ");
					meldung.Append(element);
					first = false;
				}
				meldung.Append(")");
			}
			return meldung.ToString();
		}

		#region Globale Pruefung
		/// <summary>
		/// Runs one full validation pass and writes every message to the DataSet protocol. The
		/// mode-specific part depends on checkTyp, and the CheckAllElements sequence at the end
		/// runs for every checkTyp.
		/// </summary>
		public static void CheckGlobal(ref InventoryManager manager, CheckKind checkTyp, bool moduswechsel)
		{
			// Each pass starts with an empty protocol, so messages from an earlier pass are gone.
			Protokoll.dsProtokoll.Clear();

			// Systemoptimierung
			if(checkTyp==CheckKind.Systemoptimierung) {
				// When moduswechsel is true the optimization checks are skipped entirely.
				if(!moduswechsel) {
					// Wichtig, Reihenfolge beider Funktionen nicht aendern!!! Elemente final checken um OptSetId zu finden.
					OptimierungSet.CheckAllElements(ref manager);
					OptimierungParameter.CheckAllElements(ref manager.dsKosimInventory);
				}
			}

			// FZB
			if(checkTyp==CheckKind.FZB) {
                // FZBErlaubt fills this list with the ids that GetMessage appends to some messages
                // below.
                List<string> elemente = new List<string>();
				// Starting value only; FZBErlaubt sets the actual status through the ref
				// parameter.
				StatusFZB status = StatusFZB.FZBErlaubt;
				// The status is turned into a message only when FZBErlaubt returns false, and one
				// status gives exactly one message.
				if(!manager.FZBErlaubt(ref status, ref elemente, moduswechsel)) {
					switch (status) {
						case StatusFZB.CSBnichtVorhanden:
							// The second argument fills the object-name column, so the FZB
							// messages say whether the simulation or the mode is not possible
							// rather than naming a single object.
							CreateMeldung(KosimObjektX.FiktivesZentralbecken, KosimObjektX.SimulationNichtMoeglich, "",
								Evdania.Kosim.Data.Inventory.Properties.Resources.SgCSBfehlt, Meldungstyp.Fehler, ProtokollKind.DataSet);
							break;
						case StatusFZB.BenoetigteStoffGroesseFehlen:
							CreateMeldung(KosimObjektX.FiktivesZentralbecken, KosimObjektX.SimulationNichtMoeglich, "",
								Evdania.Kosim.Data.Inventory.Properties.Resources.StoffGrosseA102Fehlt,Meldungstyp.Fehler, ProtokollKind.DataSet);
							break;
						case StatusFZB.ErfVolumenKleinerNull:
							CreateMeldung(KosimObjektX.FiktivesZentralbecken, KosimObjektX.SimulationNichtMoeglich, "",
								manager.rm.GetString("ErfVolumenKleiner0"), Meldungstyp.Fehler, ProtokollKind.DataSet);
							break;
						case StatusFZB.EntlRateAushalbZulBereich:
							CreateMeldung(KosimObjektX.FiktivesZentralbecken, KosimObjektX.SimulationNichtMoeglich, "",
								manager.rm.GetString("EntlRateUnzulaessigBereich"), Meldungstyp.Fehler, ProtokollKind.DataSet);
							break;
						case StatusFZB.RegAbflussSpendeAusZulBereich:
							CreateMeldung(KosimObjektX.FiktivesZentralbecken, KosimObjektX.SimulationNichtMoeglich, "",
								manager.rm.GetString("RegAbflSpendeUnzulaessig"), Meldungstyp.Fehler, ProtokollKind.DataSet);
							break;
						case StatusFZB.KeineKlaeranlage:
							CreateMeldung(KosimObjektX.FiktivesZentralbecken, KosimObjektX.ModusNichtMoeglich, "",
								KosimObjektX.KeineKlaeranlageDefiniert, Meldungstyp.Fehler, ProtokollKind.DataSet);
							break;
						case StatusFZB.EinstellungStoffgresseAFSFalsch:
							// With an empty prefix GetMessage returns only " (id1, id2)", which
							// becomes {0} of the format template.
							var meldung = GetMessage(string.Empty, elemente);
							CreateMeldung(KosimObjektX.FiktivesZentralbecken, KosimObjektX.ModusNichtMoeglich, "",
								string.Format(KosimObjektX.UsedParRwBenDefStoffKonzentration, meldung), Meldungstyp.Fehler, ProtokollKind.DataSet);
							break;
						case StatusFZB.ZuVieleKlaeranlagen:
							var meldung2 = GetMessage(KosimObjektX.ZuVieleKlaeanlagen, elemente);
							CreateMeldung(KosimObjektX.FiktivesZentralbecken, KosimObjektX.ModusNichtMoeglich, "",
								meldung2, Meldungstyp.Fehler, ProtokollKind.DataSet);
							break;
						case StatusFZB.KeineStoffgroessen:
							CreateMeldung(KosimObjektX.FiktivesZentralbecken, KosimObjektX.ModusNichtMoeglich, "",
								KosimObjektX.KeineStoffgroesse, Meldungstyp.Fehler, ProtokollKind.DataSet);
							break;
						case StatusFZB.RwbAnVorletztemBauwerk:
							// The message is the template followed by a space and the id list
							// built here.
							var meldung3 = GetMessage("", elemente);
							CreateMeldung(KosimObjektX.FiktivesZentralbecken, KosimObjektX.ModusNichtMoeglich, "",
								string.Format(KosimObjektX.FZBAbflussAnVorlElement +" "+ meldung3), Meldungstyp.Fehler, ProtokollKind.DataSet);
							break;
						case StatusFZB.KeinEindeutigesEnde:
							var meldung4 = GetMessage(KosimObjektX.KlaeranlageNichtLetztesElement, elemente);
							CreateMeldung(KosimObjektX.FiktivesZentralbecken, KosimObjektX.ModusNichtMoeglich, "",
								meldung4, Meldungstyp.Fehler, ProtokollKind.DataSet);
							break;
						case StatusFZB.VorgaengerKeinBauwerk:
							CreateMeldung(KosimObjektX.FiktivesZentralbecken, KosimObjektX.ModusNichtMoeglich, "",
								KosimObjektX.VorgaengerKeinMWB, Meldungstyp.Fehler, ProtokollKind.DataSet);
							break;
						case StatusFZB.MaximalEinBauwerk:
							var meldung5 = GetMessage(KosimObjektX.MaximalEinBauwerk, elemente);
							CreateMeldung(KosimObjektX.FiktivesZentralbecken, KosimObjektX.ModusNichtMoeglich, "",
								meldung5, Meldungstyp.Fehler, ProtokollKind.DataSet);
							break;
						case StatusFZB.ErfVolumeMittlJahresNsHoheNotSet:
							CreateMeldung(KosimObjektX.FiktivesZentralbecken, KosimObjektX.SimulationNichtMoeglich, "",
								KosimObjektX.MittlereJahresniederschlagshoehe0, Meldungstyp.Fehler, ProtokollKind.DataSet);
							break;
						case StatusFZB.MittlereJahresNsHoeheNichtDirekt:
							CreateMeldung(KosimObjektX.FiktivesZentralbecken, KosimObjektX.SimulationNichtMoeglich, "",
								KosimObjektX.UngleichmUeberregungErfordertZeitreiheDirekt, Meldungstyp.Fehler, ProtokollKind.DataSet);
							break;
						case StatusFZB.RkbVorhanden:
							CreateMeldung(KosimObjektX.FiktivesZentralbecken, KosimObjektX.SimulationNichtMoeglich, "",
								KosimObjektX.FzbModusMitRKBnichMoeglich, Meldungstyp.Fehler, ProtokollKind.DataSet);
							break;
						case StatusFZB.MwbAnRKB:
							// This status is the only one reported under the Regenwasserbehandlung
							// object type, and it names the Breite field.
							CreateMeldung(KosimObjektX.Regenwasserbehandlung, KosimObjektX.ModusNichtMoeglich, KosimObjektX.Breite,
								Evdania.Kosim.Data.Inventory.Properties.Resources.MwbAnRwbAngeschlossen, Meldungstyp.Fehler, ProtokollKind.DataSet);
							break;
						// A status without its own case produces no message, even though
						// FZBErlaubt returned false.
						default:
							break;
					}
				}
			}

			// Bemessung
			if(checkTyp==CheckKind.Bemessung) {
				// CheckVerwendeteParSaetzeKonstSF fills this through the ref parameter, and it is
				// used as {0} of the message.
				string feldnameX = string.Empty;
				// Called before the if/else chain, whatever the chain's outcome.
				manager.CheckUeberregnung(true);
				// Only the first failing condition in this chain is reported, and
				// CheckAllBemessung runs only when none fails. The Stoffgroessen or StoffRW call
				// is evaluated before the Arbeitsblatt test. So, for example, A102NamenGesetzt
				// runs even when the norm is A128.
				if (!Stoffgroessen.A102NamenGesetzt(ref manager) && (manager.Arbeitsblatt == Norm.A102)) {
					CreateMeldung(KosimObjektX.Bemessung, KosimObjektX.ModusNichtMoeglich, "",
						Evdania.Kosim.Data.Inventory.Properties.Resources.StoffGrosseA102Fehlt, Meldungstyp.Fehler, ProtokollKind.DataSet);
				}
				else if (!(StoffRW.CheckVerwendeteParSaetzeKonstSF(manager, ref feldnameX)) && (manager.Arbeitsblatt == Norm.A102)) {
						CreateMeldung(KosimObjektX.Bemessung, KosimObjektX.ModusNichtMoeglich, "",
							string.Format(KosimObjektX.UsedParRwBenDefStoffKonzentration, feldnameX), Meldungstyp.Fehler, ProtokollKind.DataSet);
				}
				else if (!Stoffgroessen.CSBVorhanden(ref manager) && manager.Arbeitsblatt == Norm.A128) {
					CreateMeldung(KosimObjektX.Bemessung, KosimObjektX.ModusNichtMoeglich, "",
						Evdania.Kosim.Data.Inventory.Properties.Resources.SgCSBfehlt, Meldungstyp.Fehler, ProtokollKind.DataSet);
				}
				else if (Mischwasserbauwerk.Count(ref manager) == 0) {
				// A design check needs at least one Mischwasserbauwerk row. With none, this error
				// is the only result of the chain.
				CreateMeldung(KosimObjektX.Bemessung, KosimObjektX.ModusNichtMoeglich, "", KosimObjektX.KeinMischwasserbauwerkDefiniert, Meldungstyp.Fehler, ProtokollKind.DataSet);
				}
			    else {
					// CheckAllBemessung clears Protokoll.dsProtokoll again when it starts, so
					// anything written there earlier in this pass is removed.
					CheckAllBemessung(ref manager, checkTyp);
				}
			}

			// Check direkt anhaengen
			if(!manager.CheckLaengePfad()) {
				// The path-length error has no object name or field, only the project type.
				CreateMeldung(KosimObjektX.Projekt, "", "", KosimObjektX.PfadNameZuLang, Meldungstyp.Fehler, ProtokollKind.DataSet);
			}

			// From here on, checks run for every checkTyp. Most of them receive only the dataset,
			// while Klaeranlage and StoffTW receive the whole manager.
			Simulationsgrunddaten.CheckAllElements(ref manager.dsKosimInventory,moduswechsel);
			Projektdaten.CheckAllElements(ref manager.dsKosimInventory);
			// These four SetIDRegenUeberregnungGleichmaessig calls run before the CheckAllElements
			// calls for the same types later in this sequence.
			Gebiet.SetIDRegenUeberregnungGleichmaessig(ref manager);
			Aussengebiet.SetIDRegenUeberregnungGleichmaessig(ref manager);
			Flaeche.SetIDRegenUeberregnungGleichmaessig(ref manager);
			Einzeleinleiter.SetIDRegenUeberregnungGleichmaessig(ref manager);
			ParametersatzAbflussBefestigt.CheckAllElements(ref manager.dsKosimInventory);
			ParametersatzAbflussUnbefestigt.CheckAllElements(ref manager.dsKosimInventory);
			ParametersatzAbflussNatuerlich.CheckAllElements(ref manager.dsKosimInventory);
			Flaeche.CheckAllElements(ref manager.dsKosimInventory);
			Periode.CheckAllElements(ref manager.dsKosimInventory);
			PGanglinie.CheckAllElements(ref manager.dsKosimInventory);
			Schacht.CheckAllElements(ref manager.dsKosimInventory);
			Knoten.CheckAllElements(ref manager.dsKosimInventory);
			Einleitstelle.CheckAllElements(ref manager.dsKosimInventory);
			Einzeleinleiter.CheckAllElements(ref manager.dsKosimInventory);
			Mulde.CheckAllElements(ref manager.dsKosimInventory);
			Rigole.CheckAllElements(ref manager.dsKosimInventory);
			Mischwasserbauwerk.CheckAllElements(ref manager.dsKosimInventory);
			Regenrueckhaltebecken.CheckAllElements(ref manager.dsKosimInventory);
			Regenwassernutzung.CheckAllElements(ref manager.dsKosimInventory);
			Regenwasserbehandlung.CheckAllElements(ref manager.dsKosimInventory);
			Transport.CheckAllElements(ref manager.dsKosimInventory);
			ParametersatzTWAbflussspende.CheckAllElements(ref manager.dsKosimInventory);
			Klaeranlage.CheckAllElements(ref manager);
			Verzweigung.CheckAllElements(ref manager.dsKosimInventory);
			Gebiet.CheckAllElements(ref manager.dsKosimInventory);
			Aussengebiet.CheckAllElements(ref manager.dsKosimInventory);
			Pumpe.CheckAllElements(ref manager.dsKosimInventory);
			StoffTW.CheckAllElements(ref manager);
			Verdunstung.CheckAllElements(ref manager.dsKosimInventory);
			Regenschreiber.CheckAllElements(ref manager.dsKosimInventory);
		}

		/// <summary>
		/// Reads the design result of every Mischwasserbauwerk row through A128.Get. A result with
		/// status &gt; 0 becomes a warning carrying its statustext, filed under the structure's
		/// Bezeichnung. Rows with no result are skipped silently.
		/// </summary>
		public static void CheckAllBemessung(ref InventoryManager manager, CheckKind checkTyp)
		{
			Protokoll.dsProtokoll.Clear();
			foreach(KosimInventory.MischwasserbauwerkRow mwb in manager.dsKosimInventory.Mischwasserbauwerk.Rows) {
				KosimInventory.A128Row a128 = A128.Get(ref manager, mwb.id, TypA128Kind.Bemessung);
				if(a128 != null) {
					if(a128.status > 0) {
						CreateMeldung(KosimObjektX.Mischwasserbauwerk, mwb.Bezeichnung, "", a128.statustext,
							Meldungstyp.Warnung, ProtokollKind.DataSet);
					}
				}		
			}
		}
		#endregion Globale Pruefung

		#region Read functions

		/// <param name="tr">XmlReader</param>
		private static void Read(ref XmlTextReader tr)
		{
			// Reads the children of the "Check" object and returns at the first EndElement it
			// meets. Element entries are therefore expected to be empty elements, because a
			// closing tag of an Element would end the read early.
			while (tr.Read()) {
				string str_Name = string.Intern(tr.Name);
				switch (tr.NodeType)
				{
					case XmlNodeType.Element:
						if(tr.Name.CompareTo("Element") == 0) {
							// A typ not listed below is ignored. If a typ appears more than once,
							// its last text overwrites the earlier ones.
							string typ = tr.GetAttribute("typ");
							// Texte laden
							if(typ == "gu")
								sgu = XMLHelper.getAttributeString(tr, "text");
							else if(typ == "ru")
								sru = XMLHelper.getAttributeString(tr, "text");
							else if(typ == "go")
								sgo = XMLHelper.getAttributeString(tr, "text");
							else if(typ == "ro")
								sro = XMLHelper.getAttributeString(tr, "text");
							else if(typ == "roOhne")
								sroOhne = XMLHelper.getAttributeString(tr, "text");
							else if(typ == "ruOhne")
								sruOhne = XMLHelper.getAttributeString(tr, "text");
							else if(typ == "lbez")
								slbez = XMLHelper.getAttributeString(tr, "text");
							else if(typ == "unique")
								sunique = XMLHelper.getAttributeString(tr, "text");
						}
						break;
					case XmlNodeType.Attribute:
						break;
					case XmlNodeType.Text:
						break;
					case XmlNodeType.CDATA:
						break;
					case XmlNodeType.EntityReference:
						break;
					case XmlNodeType.Entity:
						break;
					case XmlNodeType.ProcessingInstruction:
						break;
					case XmlNodeType.Comment:
						break;
					case XmlNodeType.Document:
						break;
					case XmlNodeType.DocumentType:
						break;
					case XmlNodeType.DocumentFragment:
						break;
					case XmlNodeType.Notation:
						break;
					case XmlNodeType.Whitespace:
						break;
					case XmlNodeType.SignificantWhitespace:
						break;
					case XmlNodeType.EndElement:
						// This EndElement is normally the closing tag of the Check object, and
						// control goes back to ReadCheckKosim.
						return;
					case XmlNodeType.EndEntity:
						break;
					case XmlNodeType.XmlDeclaration:
						break;
				}
			}
		}
		#endregion Read functions

		#region Pruefungen
		/// <summary>
		/// Standard-Funktion zum Pruefung von Werten auf Gueltigkeit.
		/// </summary>
		/// <param name="objektname">Objekt</param>
		/// <param name="feldname">Eigenschaft</param>
		/// <param name="wert">wert</param>
		/// <param name="bereich">Einzupassendes Objekt von CheckDouble</param>
		/// <returns>Fehleranzahl</returns>
		public static int Compare(string objekttyp, string objektname, string feldname, double wert,
			CheckDouble bereich, ProtokollKind pK)
		{
			// Tests in a fixed order: hard lower limit (error), soft lower limit (warning), hard
			// upper limit (error), soft upper limit (warning). Only the first one that applies
			// produces a message. The hard tests are done by CheckValueUnten and CheckValueOben on
			// the range object.
			int ifehler = 0;
			Meldungstyp mtyp = Meldungstyp.Info;

			// A hard-limit failure counts as an error and adds 1 to the returned count. Warnings
			// leave the count at 0.
			if (!bereich.CheckValueUnten(wert)) {
				meldung = bereich.CreateErrorMessage(sru, sruOhne, false, wert);				
				mtyp = Meldungstyp.Fehler;
				ifehler++;
			}
			else if(bereich.bgu && wert < bereich.gu) {
				meldung = string.Format(sgu, wert, bereich.gu);
				mtyp = Meldungstyp.Warnung;
			}
			else if(!bereich.CheckValueOben(wert)) {
				meldung = bereich.CreateErrorMessage(sro, sroOhne, true, wert);
				mtyp = Meldungstyp.Fehler;
				ifehler++;
			}
			else if(bereich.bgo && wert > bereich.go) {
				meldung = string.Format(sgo, wert, bereich.go);
				mtyp = Meldungstyp.Warnung;
			}
			else
				return (ifehler);

			// Meldung ausgeben	
			if(pK == ProtokollKind.DataSet)
				Protokoll.SetRow(mtyp, objekttyp, objektname, bereich.caption, meldung);
			else if(pK == ProtokollKind.CheckInfo)
				checkInfo.Set(mtyp, objekttyp, objektname, bereich.caption, meldung);
			// The field column comes from bereich.caption, not from feldname. If pK is neither
			// DataSet nor CheckInfo, nothing is written but the count is still returned.
			return (ifehler);
		}
		/// <summary>
		/// Standard-Funktion zum Pruefung von Werten auf Gueltigkeit.
		/// </summary>
		/// <param name="objektname">Objekt</param>
		/// <param name="feldname">Eigenschaft</param>
		/// <param name="wert">wert</param>
		/// <param name="bereich">Einzupassendes Objekt von CheckInt32</param>
		/// <returns>Fehleranzahl</returns>
		public static int Compare(string objekttyp, string objektname, string feldname, int wert,
			CheckInt32 bereich, ProtokollKind pK)
		{
			// Same order and result as the double overload, but with the four flagged limits
			// tested inline. The comparisons are strict, so a value equal to a limit passes.
			// Example: bru set and ru = 1, value 0 gives sru formatted with 0 and 1, and the
			// method returns 1.
			int ifehler = 0;
			Meldungstyp mtyp = Meldungstyp.Info;

			if(bereich.bru && wert < bereich.ru) {
				meldung = string.Format(sru, wert, bereich.ru);
				mtyp = Meldungstyp.Fehler;
				ifehler++;
			}
			else if(bereich.bgu && wert < bereich.gu) {
				meldung = string.Format(sgu, wert, bereich.gu);
				mtyp = Meldungstyp.Warnung;
			}
			else if(bereich.bro && wert > bereich.ro) {
				meldung = string.Format(sro, wert, bereich.ro);
				mtyp = Meldungstyp.Fehler;
				ifehler++;
			}
			else if(bereich.bgo && wert > bereich.go) {
				meldung = string.Format(sgo, wert, bereich.go);
				mtyp = Meldungstyp.Warnung;
			}
			else
				return (ifehler);

			// Meldung ausgeben
			if(pK == ProtokollKind.DataSet)
				Protokoll.SetRow(mtyp, objekttyp, objektname, bereich.caption, meldung);
			else if(pK == ProtokollKind.CheckInfo)
				checkInfo.Set(mtyp, objekttyp, objektname, bereich.caption, meldung);
			return (ifehler);
		}
		/// <summary>
		/// Standard-Funktion zum Pruefung von Referenzen (IDs) auf Gueltigkeit.
		/// </summary>
		/// <param name="objektname">Objekt</param>
		/// <param name="feldname">Eigenschaft</param>
		/// <param name="wert">wert</param>
		/// <param name="bereich">Einzupassendes Objekt von CheckReferenz</param>
		/// <returns>Fehleranzahl</returns>
		public static int Compare(string objekttyp, string objektname, string feldname, int id,
			CheckReferenz bereich, ProtokollKind pK)
		{
			// A null bereich.meldung turns this check off. Otherwise any id at or below bereich.g
			// is an error. Example: with g = 0, id 0 fails and id 5 passes.
			int ifehler = 0;
			Meldungstyp mtyp = Meldungstyp.Info;

			// Referenz auf 0 immer falsch (ausser wenn es erlaubt ist, dass das Feld leer sein kann)
			if((id <= bereich.g) && (bereich.meldung != null)) {
				meldung = string.Format(bereich.meldung, id, bereich.g);
				mtyp = Meldungstyp.Fehler;

				if(pK == ProtokollKind.DataSet)
					Protokoll.SetRow(mtyp, objekttyp, objektname, bereich.caption, meldung);
				else if(pK == ProtokollKind.CheckInfo)
					checkInfo.Set(mtyp, objekttyp, objektname, bereich.caption, meldung);
				ifehler++;
			}
			return (ifehler);
		}
		/// <summary>
		/// Zusatz zu CheckReferenz.
		/// Man kann noch einen Objekttyp angeben, auf den die Referenz sich beziehen muss.
		/// </summary>
		/// <param name="objekttyp"></param>
		/// <param name="objektname"></param>
		/// <param name="feldname"></param>
		/// <param name="id"></param>
		/// <param name="tmpTyp"></param>
		/// <param name="bereich"></param>
		/// <param name="pK"></param>
		/// <returns></returns>
		public static int Compare(string objekttyp, string objektname, string feldname,
			int id, KosimObjekt.Objekttyp tmpTyp, CheckReferenz bereich, ProtokollKind pK)
		{
			// Adds a type test to the lower-bound test: the id's object type, found through the
			// current InventoryManager, must equal tmpTyp. If there is no current manager, only
			// the bound is tested.
			int ifehler = 0;
			Meldungstyp mtyp = Meldungstyp.Info;
			bool berror = false;

			if(bereich.meldung != null) {
				if(id <= bereich.g) { // ID of parameter set is below min value!
					berror = true;
				}
				else if(InventoryManager.Manager != null) {
					Kosim.Data.Inventory.InventoryManager manager = InventoryManager.Manager;
					KosimObjekt.Objekttyp tmpTypVgl = KosimSystem.getTyp(ref manager, id);
					// Unterkategorien des Objekttyps Parametersatz
					if(tmpTyp == KosimObjekt.Objekttyp.PARAMETERSATZABFLUSSBEFESTIGT) {
						switch (tmpTypVgl) {
							case KosimObjekt.Objekttyp.PARAMETERSATZABFLUSSBEFESTIGT:
							case KosimObjekt.Objekttyp.PARAMETERSATZABFLUSSTEILBEFESTIGT:
							case KosimObjekt.Objekttyp.PARAMETERSATZABFLUSSUNBEFESTIGT:
							case KosimObjekt.Objekttyp.PARAMETERSATZABFLUSSNATUERLICH:
								break;
							default:
								berror = true;
								break;
						}
					}
					// Sonstige Objekttypen
					else {
						// For all other types the resolved type must match exactly.
						if(tmpTypVgl != tmpTyp)
							berror = true;
					}
				}
			}

			if(berror) {
				meldung = string.Format(bereich.meldung, id, bereich.g);
				mtyp = Meldungstyp.Fehler;
				// A non-empty caption replaces the passed field name in the written message.
				if(bereich.caption != null && bereich.caption.Length > 0) feldname = bereich.caption;

				if(pK == ProtokollKind.DataSet)
					Protokoll.SetRow(mtyp, objekttyp, objektname, feldname, meldung);
				else if(pK == ProtokollKind.CheckInfo)
					checkInfo.Set(mtyp, objekttyp, objektname, feldname, meldung);
				ifehler++;
			}
			return ifehler;
		}

		#region CompareObjectTypes

		/// <summary>
		/// Compares the resolved type of id with targetType. With shouldMatch true a mismatch is an
		/// error; with shouldMatch false a match is an error. Unlike Compare, this method has no
		/// lower-bound test on id, and it returns 0 when bereich or its meldung is null.
		/// </summary>
		public static int CompareObjectTypes(string objekttyp, string objektname, string feldname, int id, KosimObjekt.Objekttyp targetType, CheckReferenz bereich, ProtokollKind pK, bool shouldMatch = true)
		{
			if(bereich == null || bereich.meldung == null)
				return 0;

			bool isDiscrepancy = false;

			// Without a current InventoryManager the type cannot be resolved, and no discrepancy
			// is reported.
			if(!isDiscrepancy && InventoryManager.Manager != null) {
				Kosim.Data.Inventory.InventoryManager manager = InventoryManager.Manager;
				// If they SHOULD match and they DO NOT,
				// OR
				// if they SHOULD NOT match and they DO
				// DISCREPANCY!
				isDiscrepancy = (KosimSystem.getTyp(ref manager, id) == targetType) != shouldMatch;
			}

			if(isDiscrepancy) {
				meldung = string.Format(bereich.meldung, id, bereich.g);
				Meldungstyp mtyp = Meldungstyp.Fehler;

				if(bereich.caption != null && bereich.caption.Length > 0)
					feldname = bereich.caption;

				if(pK == ProtokollKind.DataSet)
					Protokoll.SetRow(mtyp, objekttyp, objektname, feldname, meldung);
				else if(pK == ProtokollKind.CheckInfo)
					checkInfo.Set(mtyp, objekttyp, objektname, feldname, meldung);
			}

			// At most one message is written, so the result is 0 or 1.
			return isDiscrepancy ? 1 : 0;
		}

		#endregion CompareObjectTypes

		public static int CompareSteuerung(string objekttyp, string objektname, string feldname,
			int id, KosimObjekt.Objekttyp tmpTyp, CheckReferenz bereich, ProtokollKind pK)
		{
			// The id 999999 is accepted at once, before the caption or any other test is looked
			// at.
			if(id == 999999)
				return 0;

			int ifehler = 0;
			Meldungstyp mtyp = Meldungstyp.Info;
			bool berror = false;
			// The caption replaces feldname for whichever message this method writes.
			if(bereich.caption != null && bereich.caption.Length > 0) feldname = bereich.caption;

			if(bereich.meldung != null) {
				if(id <= bereich.g) {
					berror = true;
				}
				else if(InventoryManager.Manager != null) {
					Kosim.Data.Inventory.InventoryManager manager = InventoryManager.Manager;
					// Referenz auf ein Objekt ohne bekannten Typ ist ungueltig
					KosimObjekt.Objekttyp tmpTypVgl = KosimSystem.getTyp(ref manager, id);
					// Unlike the typed Compare overload, any defined type is accepted here; only
					// an id whose type cannot be resolved fails.
					if (tmpTypVgl == KosimObjekt.Objekttyp.NICHT_DEFINIERT)
						berror = true;
				}
			}

			if(berror) {
				meldung = string.Format(bereich.meldung, id, bereich.g);
				mtyp = Meldungstyp.Fehler;

				if(pK == ProtokollKind.DataSet)
					Protokoll.SetRow(mtyp, objekttyp, objektname, feldname, meldung);
				else if(pK == ProtokollKind.CheckInfo)
					checkInfo.Set(mtyp, objekttyp, objektname, feldname, meldung);
				ifehler++;
			}

			return ifehler;
		}

		/// <summary>
		/// Standard-Funktion zum Pruefung von Texten auf Gueltigkeit in Bezug auf sonderzeichen die in XML nicht gültig sind.
		/// </summary>
		public static int CheckText(string objekttyp, string objektname, string feldname, ProtokollKind pK)
		{
			// Tests the characters of objektname with XmlConvert.VerifyXmlChars. Any exception it
			// throws becomes an error message using the exception's text, and 1 is returned.
			int ifehler = 0;

			try {
				XmlConvert.VerifyXmlChars(objektname);
			}
			catch(Exception ex) {
				meldung = ex.Message;
				Meldungstyp mtyp = Meldungstyp.Fehler;

				if(pK == ProtokollKind.DataSet)
					Protokoll.SetRow(mtyp, objekttyp, objektname, feldname, meldung);
				else if(pK == ProtokollKind.CheckInfo)
					checkInfo.Set(mtyp, objekttyp, objektname, feldname, meldung);
				ifehler++;
			}
			return ifehler;
		}


		/// <summary>
		/// Standard-Funktion zum Pruefung von Texten auf Gueltigkeit
		/// </summary>
		/// <param name="objektname">Objekt</param>
		/// <param name="feldname">Eigenschaft</param>
		/// <param name="wert">wert</param>
		/// <returns>Fehleranzahl</returns>
		public static int CheckBeschreibung(string objekttyp, string objektname, string feldname, 
			string wert, CheckBeschreibung bereich, ProtokollKind pK)
		{
			// Returns up to 2: one for a wert longer than bereich.maxLength, plus the result of
			// the four-argument CheckText on objektname. Example: maxLength 255 and a
			// 300-character wert gives the LaengeBeschreibung message with 255 and 300.
			int ifehler = 0;
			if(wert.Length > bereich.maxLength) {
				meldung = string.Format(Evdania.Kosim.Data.Inventory.Properties.Resources.LaengeBeschreibung, bereich.maxLength, wert.Length);
				Meldungstyp mtyp = Meldungstyp.Fehler;

				if(pK == ProtokollKind.DataSet)
					Protokoll.SetRow(mtyp, objekttyp, objektname, feldname, meldung);
				else if(pK == ProtokollKind.CheckInfo)
					checkInfo.Set(mtyp, objekttyp, objektname, feldname, meldung);
				ifehler++;
			}

			// The character test runs even when the length test has already failed.
			ifehler += CheckText(objekttyp, objektname, feldname, pK);
			return ifehler;
		}

		/// <summary>
		/// Standard-Funktion zum Pruefung von Texten auf Gueltigkeit
		/// </summary>
		/// <param name="objektname">Objekt</param>
		/// <param name="feldname">Eigenschaft</param>
		/// <param name="wert">wert</param>
		/// <returns>Fehleranzahl</returns>
		public static int CheckText(string objekttyp, string objektname, string feldname, 
			string wert, CheckBeschreibung bereich, ProtokollKind pK)
		{
			// Same as CheckBeschreibung but uses the LaengeText message.
			int ifehler = 0;

			if (wert.Length > bereich.maxLength) {
				meldung = string.Format(Evdania.Kosim.Data.Inventory.Properties.Resources.LaengeText, bereich.maxLength, wert.Length);
				Meldungstyp mtyp = Meldungstyp.Fehler;

				if(pK == ProtokollKind.DataSet)
					Protokoll.SetRow(mtyp, objekttyp, objektname, feldname, meldung);
				else if(pK == ProtokollKind.CheckInfo) 					
					checkInfo.Set(mtyp, objekttyp, objektname, feldname, meldung);
				ifehler++;
			}

			ifehler += CheckText(objekttyp, objektname, feldname, pK);

			return ifehler;
		}
		
		/// <summary>
		/// Standard-Funktion zum Pruefung von Strings auf Gueltigkeit.
		/// </summary>
		/// <param name="objektname">Objekt</param>
		/// <param name="feldname">Eigenschaft</param>
		/// <param name="wert">wert</param>
		/// <param name="bereich">Einzupassendes Objekt von CheckBezeichnung</param>
		/// <returns>Fehleranzahl</returns>
		public static int CompareBezeichnung(string objekttyp, string objektname, string feldname, 
			string wert, bool bIsUnique, CheckBezeichnung bereich, ProtokollKind pK)
		{
			// Runs the uniqueness, length and empty tests independently, so one value can collect
			// several messages, plus one more from CheckText. The count can reach 4. Example: a
			// non-unique value made only of spaces gives the uniqueness and empty errors, so 2
			// plus the CheckText result.
			int ifehler = 0;
			Meldungstyp mtyp = Meldungstyp.Info;
			// The caption replaces feldname for the uniqueness message and for CheckInfo output.
			// The DataSet rows of the length and empty tests use bereich.caption directly.
			if(bereich.caption != null && bereich.caption.Length > 0) 
				feldname = bereich.caption;

			// Eindeutigkeit?
			if(!bIsUnique) {
				meldung = string.Format(sunique, wert);
				mtyp = Meldungstyp.Fehler;

				if(pK == ProtokollKind.DataSet)
					Protokoll.SetRow(mtyp, objekttyp, objektname, feldname, meldung);
				else if(pK == ProtokollKind.CheckInfo)
					checkInfo.Set(mtyp, objekttyp, objektname, feldname, meldung);
				ifehler++;
			}

			// Wiederholt falls beide Fehler
			if(wert.Length > bereich.maxLength) {
				// If no lbez template was loaded, the format string is empty and the message is
				// empty.
				meldung = string.Format(slbez == null ? "" : slbez, wert, bereich.maxLength);
				mtyp = Meldungstyp.Fehler;

				if(pK == ProtokollKind.DataSet)
					Protokoll.SetRow(mtyp, objekttyp, objektname, bereich.caption, meldung);
				else if(pK == ProtokollKind.CheckInfo)
					checkInfo.Set(mtyp, objekttyp, objektname, feldname, meldung);
				ifehler++;
			}

			// Trim makes a value of only whitespace count as empty.
			if(wert.Trim() == string.Empty) {
				meldung = Evdania.Kosim.Data.Inventory.Properties.KosimCheck.ObjektNameFehlt;
				mtyp = Meldungstyp.Fehler;

				if(pK == ProtokollKind.DataSet)
					Protokoll.SetRow(mtyp, objekttyp, objektname, bereich.caption, meldung);
				else if(pK == ProtokollKind.CheckInfo)
					checkInfo.Set(mtyp, objekttyp, objektname, feldname, meldung);
				ifehler++;
			}
			// The character test always uses KosimObjektX.Bezeichnung as the field name, whatever
			// caption is set.
			ifehler+=CheckText(objekttyp, objektname, KosimObjektX.Bezeichnung, pK);
			return ifehler;
		}
		/// <summary>
		/// Standard-Funktion zum Pruefung von Strings auf Gueltigkeit.
		/// </summary>
		/// <param name="objektname">Objekt</param>
		/// <param name="feldname">Eigenschaft</param>
		/// <param name="wert">wert</param>
		/// <param name="bereich">Einzupassendes Objekt von CheckString</param>
		/// <returns>Fehleranzahl</returns>
		public static int Compare(string objekttyp, string objektname, string feldname, string wert, 
			CheckString bereich, ProtokollKind pK)
		{
			// An error when wert is exactly equal to the disallowed value bereich.g; string
			// equality here is ordinal and case-sensitive.
			int ifehler = 0;
			Meldungstyp mtyp = Meldungstyp.Info;

			if(wert == bereich.g) {
				meldung = string.Format(bereich.meldung, wert, bereich.g);
				mtyp = Meldungstyp.Fehler;

				if(bereich.caption != null && bereich.caption.Length > 0) 
					feldname = bereich.caption;

				if(pK == ProtokollKind.DataSet)
					Protokoll.SetRow(mtyp, objekttyp, objektname, feldname, meldung);
				else if(pK == ProtokollKind.CheckInfo)
					checkInfo.Set(mtyp, objekttyp, objektname, feldname, meldung);
				ifehler++;
			}
			return (ifehler);
		}
		/// <summary>
		/// Standard-Funktion zum Pruefung von Strings auf Gueltigkeit.
		/// </summary>
		/// <param name="objektname">Objekt</param>
		/// <param name="feldname">Eigenschaft</param>
		/// <param name="wert">wert</param>
		/// <param name="bereich">Einzupassendes Objekt von CheckString</param>
		/// <returns>Fehleranzahl</returns>
		public static int Compare(string objekttyp, string objektname, string feldname, string wert, 
			CheckString bereich, bool bIsUnique, ProtokollKind pK)
		{
			// A uniqueness error formats bereich.meldung with wert as its only argument.
			int ifehler = 0;
			Meldungstyp mtyp = Meldungstyp.Info;

			if(!bIsUnique) {
				meldung = string.Format(bereich.meldung, wert); 
				if(bereich.caption != null && bereich.caption.Length > 0) 
					feldname = bereich.caption;
				mtyp = Meldungstyp.Fehler;

				if(pK == ProtokollKind.DataSet)
					Protokoll.SetRow(mtyp, objekttyp, objektname, feldname, meldung);
				else if(pK == ProtokollKind.CheckInfo)
					checkInfo.Set(mtyp, objekttyp, objektname, feldname, meldung);
				ifehler++;
			}
			return (ifehler);
		}
		/// <summary>
		/// Standard-Funktion zum Pruefung von Zeitintervallen auf Gueltigkeit.
		/// </summary>
		/// <param name="objektname">Objekt</param>
		/// <param name="feldname">Eigenschaft</param>
		/// <param name="wert">wert</param>
		/// <param name="bereich">Einzupassendes Objekt von CheckSim</param>
		/// <returns>Fehleranzahl</returns>
		public static int Compare(string objekttyp, string objektname, string feldname, DateTime wert1, 
			DateTime wert2, CheckSim msg, ProtokollKind pK)
		{
			// An error only when wert2 is earlier than wert1; equal times pass. A template that
			// fails to format gives an empty message, and msg.caption must not be null because its
			// Length is read.
			int ifehler = 0;
			Meldungstyp mtyp = Meldungstyp.Info;

			if(wert2 < wert1) {
				try {
					meldung = string.Format(msg.meldung, wert2, wert1);
				}
				catch {meldung = "";}
				if(msg.caption.Length > 0) 
					feldname = msg.caption;
				mtyp = Meldungstyp.Fehler;

				if(pK == ProtokollKind.DataSet)
					Protokoll.SetRow(mtyp, objekttyp, objektname, feldname, meldung);
				else if(pK == ProtokollKind.CheckInfo)
					checkInfo.Set(mtyp, objekttyp, objektname, feldname, meldung);
				ifehler++;
			}
			return (ifehler);
		}
		/// <summary>
		/// Standard-Funktion zum Pruefung von Werten auf Gueltigkeit.
		/// </summary>
		/// <param name="objektname">Objekt</param>
		/// <param name="feldname">Eigenschaft</param>
		/// <param name="wert">wert</param>
		/// <param name="bereich">Einzupassendes Objekt von CheckConditionDouble</param>
		/// <returns>Fehleranzahl</returns>
		public static int Compare(string objekttyp, string objektname, string feldname, double kleiner, 
			double groesser, CheckConditionDouble msg, ProtokollKind pK, Meldungstyp mtyp)
		{
			// The caller chooses the message type. The arguments are passed in swapped order: for
			// kleiner 5 and groesser 3 the message gets {0} = 3 and {1} = 5.
			int ifehler = 0;

			if(kleiner > groesser) {
				try {
					meldung = string.Format(msg.meldung, groesser, kleiner);
				}
				catch {meldung = "";}
				if(msg.caption.Length > 0) 
					feldname = msg.caption;

				if(pK == ProtokollKind.DataSet)
					Protokoll.SetRow(mtyp, objekttyp, objektname, feldname, meldung);
				else if(pK == ProtokollKind.CheckInfo)
					checkInfo.Set(mtyp, objekttyp, objektname, feldname, meldung);
				ifehler++;
			}
			return (ifehler);
		}
		/// <summary>
		/// Standard-Funktion zum Pruefung von Werten auf Gueltigkeit.
		/// </summary>
		/// <param name="objektname">Objekt</param>
		/// <param name="feldname">Eigenschaft</param>
		/// <param name="bFehler">gesetzt wenn Fehler</param>
		/// <param name="bereich">Einzupassendes Objekt von CheckConditionDouble</param>
		/// <returns>Fehleranzahl</returns>
		public static int Compare(string objekttyp, string objektname, string feldname, bool bFehler, 
			CheckConditionDouble msg, ProtokollKind pK)
		{
			// The template is formatted with no arguments. A template containing placeholders
			// throws a FormatException, which is caught and leaves an empty message.
			int ifehler = 0;
			Meldungstyp mtyp = Meldungstyp.Info;

			if(bFehler) {
				try {
					meldung = string.Format(msg.meldung);
				}
				catch {meldung="";}
				mtyp = Meldungstyp.Fehler;
				if(msg.caption.Length > 0) 
					feldname = msg.caption;

				if(pK == ProtokollKind.DataSet)
					Protokoll.SetRow(mtyp, objekttyp, objektname, feldname, meldung);
				else if(pK == ProtokollKind.CheckInfo)
					checkInfo.Set(mtyp, objekttyp, objektname, feldname, meldung);
				ifehler++;
			}
			return (ifehler);
		}
		/// <summary>
		/// Standard-Funktion zum Pruefung von Werten auf Gueltigkeit.
		/// </summary>
		/// <param name="objektname">Objekt</param>
		/// <param name="feldname">Eigenschaft</param>
		/// <param name="bFehler">gesetzt wenn Fehler</param>
		/// <param name="bereich">Einzupassendes Objekt von CheckConditionInt32</param>
		/// <returns>Fehleranzahl</returns>
		public static int Compare(string objekttyp, string objektname, string feldname, bool bFehler,
			CheckConditionInt32 msg, ProtokollKind pK)
		{
			// Same as the CheckConditionDouble overload, but for the CheckConditionInt32 template
			// type.
			int ifehler = 0;
			Meldungstyp mtyp = Meldungstyp.Info;

			if(bFehler) {
				try {
					meldung = string.Format(msg.meldung);
				}
				catch {meldung="";}
				mtyp = Meldungstyp.Fehler;
				if(msg.caption.Length > 0) 
					feldname = msg.caption;

				if(pK == ProtokollKind.DataSet)
					Protokoll.SetRow(mtyp, objekttyp, objektname, feldname, meldung);
				else if(pK == ProtokollKind.CheckInfo)
					checkInfo.Set(mtyp, objekttyp, objektname, feldname, meldung);
				ifehler++;
			}
			return (ifehler);
		}
		/// <summary>
		/// Standard-Funktion zum Pruefung von Werten auf Gueltigkeit.
		/// </summary>
		/// <param name="objektname">Objekt</param>
		/// <param name="feldname">Eigenschaft</param>
		/// <param name="bFehler">gesetzt wenn Fehler</param>
		/// <param name="bereich">Einzupassendes Objekt von CheckConditionInt32</param>
		/// <returns>Fehleranzahl</returns>
		public static int Compare(string objekttyp, string objektname, string feldname, Meldungstyp meldungstyp,
			CheckConditionInt32 msg, ProtokollKind pK)
		{
			// Has no condition: it always writes one message, with the caller's type, and always
			// returns 1.
			int ifehler = 0;
			try {
				meldung = string.Format(msg.meldung);
			}
			catch {meldung="";}

			if(msg.caption.Length > 0) 
				feldname = msg.caption;
			if(pK == ProtokollKind.DataSet)
				Protokoll.SetRow(meldungstyp, objekttyp, objektname, feldname, meldung);
			else if(pK == ProtokollKind.CheckInfo)
				checkInfo.Set(meldungstyp, objekttyp, objektname, feldname, meldung);
			ifehler++;
			return (ifehler);
		}
		/// <summary>
		/// Standard-Funktion zum Pruefung von Referenzen (IDs) von Pfadganglinien.
		/// </summary>
		/// <param name="objektname">Objekt</param>
		/// <param name="feldname">Eigenschaft</param>
		/// <param name="wert">wert</param>
		/// <param name="bereich">Einzupassendes Objekt von CheckPGanglinie</param>
		/// <returns>Fehleranzahl</returns>
		public static int Compare(string objekttyp, string objektname, string feldname, double wert, 
			CheckPGanglinie bereich, ProtokollKind pK)
		{
			// Passes within ±0.0001 of bereich.g. Example: with g = 1, a value of 1.00005 passes
			// and 1.0002 fails. The row is written through the SetRow or Set overload that has no
			// field-name argument.
			int ifehler = 0;
			double g_plus = bereich.g + 0.0001;
			double g_minus = bereich.g - 0.0001;

			if(wert > g_plus || wert < g_minus) {
				Meldungstyp mtyp = Meldungstyp.Fehler;
				meldung = string.Format(bereich.meldung, wert, bereich.g);

				if(pK == ProtokollKind.DataSet)
					Protokoll.SetRow(mtyp, objekttyp, objektname, meldung);
				else if(pK == ProtokollKind.CheckInfo)
					checkInfo.Set(mtyp, objekttyp, objektname, meldung);
				ifehler++;
			}
			return ifehler;
		}

		/// <summary>
		/// Standard-Funktion zum Pruefung von Referenzen (IDs) von Pfadganglinien.
		/// </summary>
		/// <param name="objektname">Objekt</param>
		/// <param name="feldname">Eigenschaft</param>
		/// <param name="wert">wert</param>
		/// <param name="bereich">Einzupassendes Objekt von CheckRelativfaktor</param>
		/// <returns>Fehleranzahl</returns>
		public static int Compare(string objekttyp, string objektname, string feldname, double wert, CheckRelativfaktor bereich, ProtokollKind pK)
		{
			// Same tolerance test as the PGanglinie overload, using the CheckRelativfaktor
			// template.
			int ifehler = 0;
			double g_plus = bereich.g + 0.0001;
			double g_minus = bereich.g - 0.0001;

			if (wert > g_plus || wert < g_minus) {
				Meldungstyp mtyp = Meldungstyp.Fehler;
				meldung = string.Format(bereich.meldung, wert, bereich.g);

				if (pK == ProtokollKind.DataSet)
					Protokoll.SetRow(mtyp, objekttyp, objektname, meldung);
				else if (pK == ProtokollKind.CheckInfo)
					checkInfo.Set(mtyp, objekttyp, objektname, meldung);
				ifehler++;
			}
			return ifehler;
		}

		/// <summary>
		/// Meldung erstellen, einfügen unabhängig von einer Prüfbedingung.
		/// </summary>
		/// <param name="objektname">Objekt</param>
		/// <param name="feldname">Eigenschaft</param>
		/// <param name="meldung">Meldungstext</param>
		/// <returns>Fehleranzahl</returns>
		public static int CreateMeldung(string objekttyp, string objektname, string feldname, string meldung, Meldungstyp meldungstyp, ProtokollKind pK)
		{
			// Writes the message without testing anything and returns 1 even when pK matches
			// neither protocol kind.
			int ifehler = 1;

			if (pK == ProtokollKind.DataSet)
				Protokoll.SetRow(meldungstyp, objekttyp, objektname, feldname, meldung);
			else if (pK == ProtokollKind.CheckInfo)
				checkInfo.Set(meldungstyp, objekttyp, objektname, feldname, meldung);

			return ifehler;
		}
		#endregion Pruefungen

		#region HILFSFUNKTIONEN
		private static void GetAssembly()
		{
			// Caches the assembly this class is compiled into, which is where the check resource
			// is embedded.
			thisDll = Assembly.GetExecutingAssembly();
		}

		private static Stream GetRessourceFile(string strResName)
		{
			// Builds the manifest resource name from the fixed prefix and strResName. Any
			// exception is swallowed, so the caller gets null, as it also does when no resource
			// has that name.
			Stream tmpStream = null;

			try {
				tmpStream = thisDll.GetManifestResourceStream("Evdania.Kosim.Data.Inventory.Check." + strResName);
			}
			catch { }

			return tmpStream;
		}
		#endregion HILFSFUNKTIONEN

		/// <summary>
		/// Pruefung fuer Kennlinien der Bauwerksart Steuerung mit Andeichung des Kennlinienart
		/// </summary>
		/// <param name="objektname">Objekt</param>
		/// <param name="feldname">Eigenschaft</param>
		/// <param name="wert">wert</param>
		/// <param name="bereich">Einzupassendes Objekt von CheckReferenz</param>
		/// <returns>Fehleranzahl</returns>
		internal static int Compare(string objekttyp, string objektname, string feldname, int wert,
				KosimObjekt.Objekttyp oTyp, CheckReferenz bereich, KennlinienartKind kk, ProtokollKind pK)
		{
			// Requires at least minNumCoord (2) as wert, and only when bereich.meldung is set.
			// Example: wert 1 gives a message formatted with 1 and 2 and returns 1, while wert 2
			// passes.
			int ifehler = 0;
			Meldungstyp mtyp = Meldungstyp.Info;
			bool berror = false;
			int minNumCoord = 2;

			if ((bereich.meldung != null) && (wert < minNumCoord)) {
				berror = true;
			}

			if(berror) {
				meldung = string.Format(bereich.meldung, wert, minNumCoord);
				mtyp = Meldungstyp.Fehler;

				if(pK == ProtokollKind.DataSet)
					Protokoll.SetRow(mtyp, objekttyp, objektname, feldname, meldung);
				else if(pK == ProtokollKind.CheckInfo)
					checkInfo.Set(mtyp, objekttyp, objektname, feldname, meldung);
				ifehler++;
			}
			return ifehler;
		}


	}
}
