/*
 * Copies a water network read into an ISYBAU 96 dataset (manager.dsIsybau96) into a KOSIM
 * inventory dataset (manager.managerInvent), making new inventory rows through each inventory
 * class's Create/Get pair and copying the source fields into them. StartExport sets the order.
 * Node objects come first: Schächte, Einleitstellen, Speichereinrichtungen and Kläranlagen. Then
 * come Haltungen, Gebiete and Einzeleinleiter, which find their targets by name among the node
 * rows already made. A second pass then links each node to its outgoing Haltungen and builds
 * Verzweigung chains where a Schacht has several. Progress goes through
 * manager.SetMaxStep/SetStep, log entries go to Protokoll with texts from
 * ImportISYBAU96Manager.rmStr, and global options are read from the static Randbedingungen
 * properties.
 */
using System;
using System.IO;
using System.Text;
using System.Data;
using System.Collections;
using System.Resources;
using Evdania.Kosim.Data.Inventory;

namespace Evdania.Kosim.Data.ImportISYBAU96
{
  /// <summary>
  /// Diese Klasse enthält die Funktionen zum Export der Daten aus dem ISYBAU_96_Austauschformat in KOSIM-Inventory.
  /// </summary>
  public class ExportToKosimInventory
  {
    #region Constructor

    /// <summary>
    /// Konstruktor
    /// </summary>
    public ExportToKosimInventory()
    {
      // Init has an empty body, so a new instance holds no state; every method works only on the
      // manager passed in by reference.
      Init();
    }

    #endregion

    #region Einstellen der Basisklassenvariablen

    /// <summary>
    /// Empty; the class keeps no fields of its own.
    /// </summary>
    private void Init()
    {
    }

    #endregion

    #region Starten des Exports

    /// <summary>
    /// Diese Funktion ruft die jeweiligen Methoden zum Exportieren der Daten nach KOSIM-Inventory auf.
    /// </summary>
    /// <param name="manager">Der ISYBAU96-Manager</param>
    public void StartExport(ref ImportISYBAU96Manager manager)
    {
      // Opens a log sub-step that stays open through all creation and linking passes and the
      // graphic conversion; it is closed before Zusammenfassung opens its own sub-step.
      Protokoll.WriteStartUnterschrittXML(ImportISYBAU96Manager.rmStr.GetString("ExportierenInKosim"));

      // When backwater levels are switched on, the simulation base data row gets statistical
      // backwater in Haltungen, with the minimum diameter taken from Randbedingungen.Querschnitt.
      // The same flag later sets RueckstauBerechnen on Mischwasserbauwerke and Rueckstaugefaehrdet
      // on Regenrueckhaltebecken.
      if (Randbedingungen.Rueckstauebenen == true)
      {
        //Weitere Settings für Rückstauberechnung setzen.
        Evdania.Kosim.Data.Inventory.KosimInventory.SimulationsgrunddatenRow rowSimulationsgrunddaten =
          Evdania.Kosim.Data.Inventory.Simulationsgrunddaten.Get(ref manager.managerInvent);
        rowSimulationsgrunddaten.StatRueckstauInHaltung = true;
        rowSimulationsgrunddaten.MindestDNBeiRueckstau = Randbedingungen.Querschnitt;
      }

      //Bestimmen der Anzahl der Schritte für die Anzeige in Prozent.
      long lngMaxStep = 0;
      // One progress step per source row of the seven tables, because each Create method calls
      // SetStep once per row, even for rows it skips. Example: 10 Schächte, 2 Einleitstellen and
      // 15 Haltungen, with the other tables empty, give 27 steps.
      lngMaxStep += manager.dsIsybau96.Schacht.Rows.Count;
      lngMaxStep += manager.dsIsybau96.Einleitstelle.Rows.Count;
      lngMaxStep += manager.dsIsybau96.Speichereinrichtung.Rows.Count;
      lngMaxStep += manager.dsIsybau96.Klaeranlage.Rows.Count;
      lngMaxStep += manager.dsIsybau96.Haltung.Rows.Count;
      lngMaxStep += manager.dsIsybau96.TEGebiet.Rows.Count;
      lngMaxStep += manager.dsIsybau96.Einzeleinleiter.Rows.Count;
      // The later SetIDZiel passes each call SetMaxStep again with their own inventory counts, so
      // the progress display starts over for every pass.
      manager.SetMaxStep(lngMaxStep);

      //Export der Schächte.
      if (manager.dsIsybau96.Schacht.Rows.Count > 0)
      {
        //Erstellen von Schächten.
        CreateSchacht(ref manager);
      }

      //Export der Einleitstellen.
      if (manager.dsIsybau96.Einleitstelle.Rows.Count > 0)
      {
        //Erstellen von Einleitstellen.
        CreateEinleitstelle(ref manager);
      }

      //Export der Speichereinrichtungen.
      if (manager.dsIsybau96.Speichereinrichtung.Rows.Count > 0)
      {
        //Erstellen von Speichereinrichtungen.
        CreateSpeichereinrichtung(ref manager);
      }

      //Export der Klaeranlagen.
      if (manager.dsIsybau96.Klaeranlage.Rows.Count > 0)
      {
        //Erstellen von Kläranlagen.
        CreateKlaeranlage(ref manager);
      }

      //Export der Haltungen.
      if (manager.dsIsybau96.Haltung.Rows.Count > 0)
      {
        //Erstellen der Haltungen
        CreateHaltung(ref manager);
      }

      //Export der TEGebiete
      if (manager.dsIsybau96.TEGebiet.Rows.Count > 0)
      {
        //Erstellen der Gebiete mit zugehörigen Flächen und Einleitern
        CreateGebiet(ref manager);
      }

      //Export der Einzeleinleiter
      if (manager.dsIsybau96.Einzeleinleiter.Rows.Count > 0)
      {
        //Erstellen der Einzeleinleiter
        CreateEinzeleinleiter(ref manager);
      }

      //Einstellen der abweichenden Ziele von Kläranlagen, Mischwasserbauwerken, Regenrückhaltebecken und Schächten
      SetIDZielKlaeranlage(ref manager);
      // The linking passes run only after every Transport row exists, because GetZielKnoten finds
      // a Haltung only among Transport rows that have already been created.
      SetIDZielMischwasserbauwerk(ref manager);
      SetIDZielRegenrueckhaltebecken(ref manager);
      // The Schacht pass runs last; it may add Verzweigung rows whose two targets are Transport
      // rows or further Verzweigungen.
      SetIDZielSchacht(ref manager);

      //Ausfuehrung des ConvertDataForGraphic-Moduls
      manager.managerInvent.ConvertDataForGraphic(ref manager.managerInvent);

      // Closes the export sub-step opened at the start, so the summary shows up as a separate
      // section in the log.
      Protokoll.WriteEndUnterschrittXML();

      //Protokollausgabe
      Zusammenfassung(ref manager);
    }

    /// <summary>
    /// Anlegen von Schächten im KOSIM-Inventory
    /// </summary>
    /// <param name="manager">Der ISYBAU96-Manager</param>
    private void CreateSchacht(ref ImportISYBAU96Manager manager)
    {
      //Erzeugen der Sonder- und Klaeranlagenliste
      ArrayList alNichtUebernehmen = new ArrayList();
      // Names returned by Find for Sonderbauwerke, Kläranlagen and Einleitstellen are gathered, so
      // that a Schacht row with one of these names is not also created as a Schacht.
      // Einleitstellen and Kläranlagen are made by their own methods, which copy coordinates from
      // the Schacht of the same name.
      alNichtUebernehmen.AddRange(Find.GetSonderbauwerknamen(ref manager));
      alNichtUebernehmen.AddRange(Find.GetKlaeranlagenamen(ref manager));
      alNichtUebernehmen.AddRange(Find.GetEinleitstellenamen(ref manager));

      // Each source Schacht row is checked against the exclusion list before anything is created
      // for it.
      foreach (ISYBAU96.SchachtRow row_Schacht in manager.dsIsybau96.Schacht.Rows)
      {
        // Starts as true and only ever turns false, so one match in the list is enough to skip the
        // row.
        bool bolSchachtNochAnlegen = true;
        //Überprüfen, ob der Schachtname schon in der Sonder- oder Klaeranlagenliste vorkommt.
        foreach (object item in alNichtUebernehmen)
        {
          // Exact, case-sensitive string comparison. The loop does not stop at the first match,
          // which only costs time, since a later pass cannot set the flag back. Casting an entry
          // that is not a string would throw InvalidCastException.
          if (((string)item).ToString() == row_Schacht.name.ToString())
          {
            bolSchachtNochAnlegen = false;
          }
        }
        if (bolSchachtNochAnlegen == true)
        {
          // Create returns the id of the new row and Get fetches that row for filling. Bezeichnung
          // is the key that GetZielRelation and Find.GetRowsByFilter later match against, so it
          // must keep the source name unchanged.
          int intID = Evdania.Kosim.Data.Inventory.Schacht.Create(ref manager.managerInvent, Evdania.Kosim.Data.Inventory.DatenKind.Kosimdaten);
          Evdania.Kosim.Data.Inventory.KosimInventory.SchachtRow row_TransportK = Evdania.Kosim.Data.Inventory.Schacht.Get(ref manager.managerInvent, intID);
          row_TransportK.Bezeichnung = row_Schacht.name;
          row_TransportK.SohlhoeheTiefpunkt = row_Schacht.sohle;
          row_TransportK.GKKRechts = row_Schacht.gkkRechts;
          row_TransportK.GKKHoch = row_Schacht.gkkHoch;
        }
        // Called for skipped rows too, so the steps counted in StartExport are all used up.
        manager.SetStep();
      }
    }

    /// <summary>
    /// Anlegen von Einleitstellen im KOSIM-Inventory
    /// </summary>
    /// <param name="manager">Der ISYBAU96-Manager</param>
    private void CreateEinleitstelle(ref ImportISYBAU96Manager manager)
    {
      // An Einleitstelle takes its name, bottom level and coordinates from the Schacht of the same
      // name. Without a matching Schacht nothing is created, and if several Schacht rows share the
      // name, one Einleitstelle is created per match.
      foreach (ISYBAU96.EinleitstelleRow row_Einleitstelle in manager.dsIsybau96.Einleitstelle.Rows)
      {
        //Suchen der Einleitstelle in den Schächten.
        foreach (ISYBAU96.SchachtRow row_Schacht in manager.dsIsybau96.Schacht.Rows)
        {
          // The Einleitstelle source row gives only the name; all other values come from the
          // matching Schacht row.
          if (row_Schacht.name.ToString() == row_Einleitstelle.name.ToString())
          {
            //Anlegen der Einleitstelle in Kosim mit den Daten des Schachtes.
            int intID = Evdania.Kosim.Data.Inventory.Einleitstelle.Create(ref manager.managerInvent, Evdania.Kosim.Data.Inventory.DatenKind.Kosimdaten);
            Evdania.Kosim.Data.Inventory.KosimInventory.EinleitstelleRow row_EinleitstelleK = Evdania.Kosim.Data.Inventory.Einleitstelle.Get(ref manager.managerInvent, intID);
            row_EinleitstelleK.Bezeichnung = row_Schacht.name;
            row_EinleitstelleK.SohlhoeheTiefpunkt = row_Schacht.sohle;
            row_EinleitstelleK.GKKRechts = row_Schacht.gkkRechts;
            row_EinleitstelleK.GKKHoch = row_Schacht.gkkHoch;
          }
        }
        // One step per Einleitstelle row, whether or not a matching Schacht was found.
        manager.SetStep();
      }
    }

    /// <summary>
    /// Anlegen von Gebieten, Flächen und Einleitern im KOSIM-Inventory
    /// </summary>
    /// <param name="manager">Der ISYBAU96-Manager</param>
    private void CreateGebiet(ref ImportISYBAU96Manager manager)
    {
      // Each TEGebiet row gives one Gebiet. Depending on its type and areas it may also get
      // Flächen, a target node, and a dry-weather parameter set.
      foreach (ISYBAU96.TEGebietRow row_TEGebiet in manager.dsIsybau96.TEGebiet.Rows)
      {
        // Uses CreateOverImport rather than the Create used for the other object kinds.
        int intIDGebiet = Evdania.Kosim.Data.Inventory.Gebiet.CreateOverImport(ref manager.managerInvent, Evdania.Kosim.Data.Inventory.DatenKind.Kosimdaten);
        Evdania.Kosim.Data.Inventory.KosimInventory.GebietRow row_GebietK = Evdania.Kosim.Data.Inventory.Gebiet.Get(ref manager.managerInvent, intIDGebiet);

        row_GebietK.Bezeichnung = row_TEGebiet.name;
        // gebietstyp is copied unchanged; the values 0, 2 and 3 decide below which Flächen are
        // created.
        row_GebietK.gebietstyp = row_TEGebiet.gebietstyp;

        row_GebietK.DurchmesserGefaelle = row_TEGebiet.durchmesser_gefaelle;
        row_GebietK.Gesamtlaenge = row_TEGebiet.gesamtlaenge;
        row_GebietK.Neigungsgruppe = row_TEGebiet.neigungsgruppe;
        
        //Einwohnerwerte
        row_GebietK.Einwohnerwerte = row_TEGebiet.einwohnerwerte;
        row_GebietK.TypEinwohnerwerte = 0;
        // This value comes from the global Randbedingungen.FW and not from the source row, so
        // every exported Gebiet gets the same one.
        row_GebietK.NiederschlagsbedingtesFW = Randbedingungen.FW;

        //Fremdwasseranteil max
        row_GebietK.MaxNiederschlagsbedingtesFW = row_TEGebiet.fremdwasseranteil;
        row_GebietK.TypMaxNiederschlagsbedingtesFW = 0;

        // Flächen are created only when the Gebiet's total area is positive; otherwise the Gebiet
        // has no Flaeche and its IDZiel keeps the value Create set.
        if (row_TEGebiet.summeflaechegesamt > 0)
        {
          //Flaeche direkt manuell angeben
          int intGebietsauslass = 0;
          // Types 0 and 3 pass true, so the unpaved remainder may also become a Flaeche. Type 2
          // needs paved area above 0 and passes false, so no unpaved Flaeche is made. Any other
          // type gets no Flaeche and the outlet stays 0. Example: type 2 with
          // summeflaechebefestigt 0 creates nothing.
          if (row_GebietK.gebietstyp == 0 || row_GebietK.gebietstyp == 3)
          {
            //Nicht prüfen ob Gebiet unbefestigte Flaeche hat
            intGebietsauslass = CreateFlaeche(ref manager, row_TEGebiet, intIDGebiet, true);
          }
          else if (row_GebietK.gebietstyp == 2
              && row_TEGebiet.summeflaechebefestigt > 0)
          {
            //Prüfen ob Gebiet unbefestigte Flaeche hat
            intGebietsauslass = CreateFlaeche(ref manager, row_TEGebiet, intIDGebiet, false);
          }
        
          // CreateFlaeche returns 0 when it created no Flaeche or when the outlet name matched no
          // node; in both cases IDZiel is left unchanged.
          if (intGebietsauslass != 0)
          {
            row_GebietK.IDZiel = intGebietsauslass;
          }
        }

        //Überprüfung und Anlage von Einleiter mit TW
        if (row_TEGebiet.wasserverbrauch > 0 || row_TEGebiet.fremdwasseranteil > 0)
        {
          //Prüfen, ob schon ein identischer Satz in Inventory vorhanden ist
          int intID = GetIDParametersatzTWAbfluss(ref manager,
            row_TEGebiet.wasserverbrauch,
            row_TEGebiet.fremdwasseranteil,
            row_TEGebiet.stundenmittel);
          // A result of 0 means no existing set matched all three values, so a new one is made.
          // Otherwise Gebiete with equal values share the existing parameter set.
          if (intID == 0)
          {
            // The id of the new parameter set becomes the Gebiet's dry-weather discharge
            // reference.
            row_GebietK.IDParametersatzTWAbflussspende = this.CreateParameterTWAbfluss(ref manager,
              row_GebietK.Bezeichnung, 
              row_TEGebiet.wasserverbrauch,
              row_TEGebiet.fremdwasseranteil,
              row_TEGebiet.stundenmittel);
          }
          else
          {
            row_GebietK.IDParametersatzTWAbflussspende = intID;
          }
        }
        // One progress step per TEGebiet, taken after its Flächen and parameter set are done.
        manager.SetStep();
      }
    }

    /// <summary>
    /// Erstellen einer Flaeche für ein Gebiet
    /// </summary>
    /// <param name="manager">ISYBAU96Manager</param>
    /// <param name="row_G">Gebietsrow</param>
    /// <param name="idGebiet">Gebiets-Id</param>
    /// <param name="unbefFlaeche">True wenn unbefestigte Flaeche in Gebiet existiert</param>
    /// <returns>Gebietsauslass</returns>
    private int CreateFlaeche(
      ref ImportISYBAU96Manager manager, 
      ISYBAU96.TEGebietRow row_G, 
      int idGebiet,
      bool unbefFlaeche)
    {
      //Initialisierung des Rückgabewertes
      int intGebietsauslass = 0;

      //Überprüfung und Anlage von befestigten Flächen
      if (row_G.summeflaechebefestigt > 0
        && Randbedingungen.BefestigteFlaechen == true)
      {
        // A paved Flaeche is made only when the source has paved area and the global option for
        // paved areas is on; the roof and unpaved blocks below are independent checks.
        int intID = Evdania.Kosim.Data.Inventory.Flaeche.Create(ref manager.managerInvent, Evdania.Kosim.Data.Inventory.DatenKind.Kosimdaten, idGebiet);
        Evdania.Kosim.Data.Inventory.KosimInventory.FlaecheRow row_FlaecheK = Evdania.Kosim.Data.Inventory.Flaeche.Get(ref manager.managerInvent, intID);
        // The suffix "Fbef" is a literal here, while the roof and unpaved suffixes come from the
        // resource strings.
        row_FlaecheK.Bezeichnung = row_G.name + "Fbef";
        row_FlaecheK.flaechentyp = (int)Evdania.Kosim.Data.Inventory.FlaecheKind.befestigt;
        // Each of the three blocks looks up the outlet by the same gebietsauslass name in the node
        // tables, which Flaeche creation does not change, so every block gives the same id; 0 if
        // the name matches no node.
        intGebietsauslass = this.GetZielRelation(ref manager, row_G.gebietsauslass.ToString());
        row_FlaecheK.IDParametersatzAbfluss = Randbedingungen.Parameterbefestigt;

        //Flaecheninhalt ohne Dachflaechen
        row_FlaecheK.IDGebiet = idGebiet;
        // With separate roof areas on, the roof share is taken out of the paved area so it is not
        // counted twice. Example: paved 5.0, roof 2.0 gives Fbef 3.0 and Fdach 2.0. With the
        // option off, Fbef is 5.0 and no roof Flaeche is made.
        if (Randbedingungen.Dachflaechen == true)
        {
          row_FlaecheK.Flaeche = row_G.summeflaechebefestigt - row_G.summeflaechedach;
        }
        else
        {
          row_FlaecheK.Flaeche = row_G.summeflaechebefestigt;
        }
        row_FlaecheK.TypFlaeche = 1;
        // Every Flaeche from this export gets 3 storage elements; the same count is set on
        // Transport rows in CreateHaltung.
        row_FlaecheK.AnzahlSpeicherN = 3;
        row_FlaecheK.Speicherkonstante = row_G.speicherkonstante_bef;
        // Rounded to two decimals, e.g. a flow time of 12.3456 is stored as 12.35.
        row_FlaecheK.LaengsteFliesszeitKanal = Math.Round(row_G.fliesszeit, 2);
        row_FlaecheK.FliesszeitOberflaeche = Randbedingungen.Fliesszeitbefestigt;

        // Logs one information entry per Flaeche created, with the Flaeche name filled into the
        // resource text.
        Protokoll.WriteInformationXML(
          string.Format(ImportISYBAU96Manager.rmStr.GetString("BefestigteFlaecheAngelegt"), row_FlaecheK.Bezeichnung.ToString()));
      }
        
      //Überprüfung und Anlage von Dachflächen
      if (row_G.summeflaechedach > 0
          && Randbedingungen.Dachflaechen == true)
      {
        // A roof Flaeche is made only when the source has roof area and the roof option is on, the
        // same option that shrinks the paved Flaeche above.
        int intID = Evdania.Kosim.Data.Inventory.Flaeche.Create(ref manager.managerInvent, Evdania.Kosim.Data.Inventory.DatenKind.Kosimdaten, idGebiet);
        Evdania.Kosim.Data.Inventory.KosimInventory.FlaecheRow row_FlaecheK = Evdania.Kosim.Data.Inventory.Flaeche.Get(ref manager.managerInvent, intID);
        row_FlaecheK.Bezeichnung = row_G.name + ImportISYBAU96Manager.rmStr.GetString("Fdach");
        // Roof areas are typed as paved, but get their own runoff parameter set
        // Randbedingungen.ParameterDach.
        row_FlaecheK.flaechentyp = (int)Evdania.Kosim.Data.Inventory.FlaecheKind.befestigt;
        intGebietsauslass = this.GetZielRelation(ref manager, row_G.gebietsauslass.ToString());
        row_FlaecheK.IDParametersatzAbfluss = Randbedingungen.ParameterDach;

        row_FlaecheK.IDGebiet = idGebiet;
        row_FlaecheK.Flaeche = row_G.summeflaechedach;
        row_FlaecheK.TypFlaeche = 1;
        row_FlaecheK.AnzahlSpeicherN = 3;
        // The roof Flaeche uses the paved storage constant and the paved surface flow time, just
        // like the paved Flaeche.
        row_FlaecheK.Speicherkonstante = row_G.speicherkonstante_bef;
        row_FlaecheK.LaengsteFliesszeitKanal = Math.Round(row_G.fliesszeit, 2);
        row_FlaecheK.FliesszeitOberflaeche = Randbedingungen.Fliesszeitbefestigt;

        Protokoll.WriteInformationXML(
          string.Format(ImportISYBAU96Manager.rmStr.GetString("DachFlaecheAngelegt"), row_FlaecheK.Bezeichnung.ToString()));
      }
        
      //Anlage und Verknüpfung von unbefestigten Flächen
      if (unbefFlaeche == true
          && Randbedingungen.NichtbefestigteFlaechen == true
          && row_G.summeflaechegesamt - row_G.summeflaechebefestigt > 0)
      {
        // The unpaved area is total minus paved, e.g. 8.0 − 5.0 = 3.0; when the two are equal
        // nothing is created. The roof area is not subtracted here; it is only taken out of the
        // paved Flaeche.
        int intID = Evdania.Kosim.Data.Inventory.Flaeche.Create(ref manager.managerInvent, Evdania.Kosim.Data.Inventory.DatenKind.Kosimdaten, idGebiet);
        Evdania.Kosim.Data.Inventory.KosimInventory.FlaecheRow row_FlaecheK = Evdania.Kosim.Data.Inventory.Flaeche.Get(ref manager.managerInvent, intID);
        row_FlaecheK.Bezeichnung = row_G.name + ImportISYBAU96Manager.rmStr.GetString("Funbef");
        row_FlaecheK.flaechentyp = (int)Evdania.Kosim.Data.Inventory.FlaecheKind.unbefestigt;
        intGebietsauslass = this.GetZielRelation(ref manager, row_G.gebietsauslass.ToString());
        row_FlaecheK.IDParametersatzAbfluss = Randbedingungen.Parameterunbefestigt;

        row_FlaecheK.IDGebiet = idGebiet;
        row_FlaecheK.Flaeche = row_G.summeflaechegesamt - row_G.summeflaechebefestigt;
        row_FlaecheK.TypFlaeche = 1;
        row_FlaecheK.AnzahlSpeicherN = 3;
        // Unlike the two paved kinds, this Flaeche uses the unpaved storage constant and the
        // unpaved surface flow time from Randbedingungen.
        row_FlaecheK.Speicherkonstante = row_G.speicherkonstante_unbef;
        row_FlaecheK.LaengsteFliesszeitKanal = Math.Round(row_G.fliesszeit, 2);
        row_FlaecheK.FliesszeitOberflaeche = Randbedingungen.Fliesszeitunbefestigt;

        Protokoll.WriteInformationXML(
          string.Format(ImportISYBAU96Manager.rmStr.GetString("UnbefestigteFlaecheAngelegt"), row_FlaecheK.Bezeichnung.ToString()));
      }
      //Rückgabe des Gebietsauslasses
      return intGebietsauslass;
    }

    /// <summary>
    /// Erstellen des Parameters Trinkwasserabfluss
    /// </summary>
    /// <param name="manager">ISYBAU96Manager</param>
    /// <param name="gebietsname">Gebietsname für den Parametersatz</param>
    /// <param name="wasserverbrauch">ISYBAU-Wert</param>
    /// <param name="fremdwasseranteil">ISYBAU-Wert</param>
    /// <param name="stundenmittel">ISYBAU-Wert</param>
    /// <returns>ID des angelegten Parametersatzes</returns>
    private int CreateParameterTWAbfluss(
      ref ImportISYBAU96Manager manager,
      string gebietsname,
      double wasserverbrauch, 
      double fremdwasseranteil,
      double stundenmittel)
    {
      // Creates an empty parameter set first; all its fields are set after Get.
      int intID = Evdania.Kosim.Data.Inventory.ParametersatzTWAbflussspende.Create(ref manager.managerInvent, Evdania.Kosim.Data.Inventory.DatenKind.Kosimdaten);
      Evdania.Kosim.Data.Inventory.KosimInventory.ParametersatzTWAbflussspendeRow row_ParameterTWA = 
        Evdania.Kosim.Data.Inventory.ParametersatzTWAbflussspende.Get(ref manager.managerInvent, intID);

      // The count is read after Create, so the new row itself is counted. Example: with 2 existing
      // sets, Create makes the third and the name ends in "3". The number keeps growing across the
      // whole inventory, not per Gebiet.
      int intValue = manager.managerInvent.dsKosimInventory.ParametersatzTWAbflussspende.Rows.Count;
      intValue += 1;

      row_ParameterTWA.Bezeichnung = ImportISYBAU96Manager.rmStr.GetString("ParameterTWAbfluss") + intValue;
      row_ParameterTWA.SpezifischerWasserverbrauch = wasserverbrauch;
      // Water use is marked as litres per inhabitant and day, and infiltration water as a
      // percentage, so the ISYBAU values are copied without conversion.
      row_ParameterTWA.TypSpezifischerWasserverbrauch = (int)Evdania.Kosim.Data.Inventory.TypWasserverbrauchParametersatzTWAbflussspendeKind.LiterProEinwohnerTag;
      row_ParameterTWA.SpezifischerFremdwasseranfall = fremdwasseranteil;
      row_ParameterTWA.TypSpezFremdwasseranfall = (int)Evdania.Kosim.Data.Inventory.TypFremdwasseranfallParametersatzTWAbflussspendeKind.Prozent;

      //Erstellen des Periodenverlaufes.
      if (stundenmittel > 0)
      {
        //Überprüfen, ob schon eine Periode mit diesem Stundenmittel vorhanden ist.
        int intIDPeriode = this.GetIDPeriode(ref manager, stundenmittel);
        // Periods are shared by their XWertTag value. The information entry for the parameter set
        // is written only in this branch, when a new period was also created.
        if (intIDPeriode == 0)
        {
          row_ParameterTWA.IDPeriodeWasserverbrauch = this.CreatePeriode(ref manager, stundenmittel);
          Protokoll.WriteInformationXML(
            string.Format(ImportISYBAU96Manager.rmStr.GetString("ParametersatzTWAbflussspendeAngelegt"), row_ParameterTWA.Bezeichnung.ToString()));
        }
        else
        {
          // Links the existing period, so several parameter sets with the same stundenmittel point
          // to one Periode.
          row_ParameterTWA.IDPeriodeWasserverbrauch = intIDPeriode;
        }
      }
      // Returns the parameter set id whether or not a period was linked; with stundenmittel at or
      // below 0 IDPeriodeWasserverbrauch keeps the value Create set.
      return intID;
    }
    
    /// <summary>
    /// Erstellen der Tagesperiode
    /// </summary>
    /// <param name="manager">ISYBAU96-Manager</param>
    /// <param name="stundenmittel">ISYBAU-Wert</param>
    /// <returns>Id der angelegten Periode</returns>
    private int CreatePeriode(ref ImportISYBAU96Manager manager, double stundenmittel)
    {
      // Called only from CreateParameterTWAbfluss after GetIDPeriode found no period with this
      // stundenmittel.
      int intID = Evdania.Kosim.Data.Inventory.Periode.Create(ref manager.managerInvent, Evdania.Kosim.Data.Inventory.DatenKind.Kosimdaten);
      Evdania.Kosim.Data.Inventory.KosimInventory.PeriodeRow row_Periode = Evdania.Kosim.Data.Inventory.Periode.Get(ref manager.managerInvent, intID);

      // The name is the resource prefix followed by stundenmittel formatted in the current
      // culture, e.g. a value of 14 gives the prefix plus "14".
      row_Periode.Bezeichnung = ImportISYBAU96Manager.rmStr.GetString("ATVXgleich") + stundenmittel.ToString();
      row_Periode.berechnungstyp = 2;
      row_Periode.TypPeriodeVorbelegt = 1;
      // XWertTag holds stundenmittel; GetIDPeriode and GetIDParametersatzTWAbfluss find periods by
      // this field.
      row_Periode.XWertTag = stundenmittel;

      // Logs the new period's name; Zusammenfassung later reports the total number of periods.
      Protokoll.WriteInformationXML(
        string.Format(ImportISYBAU96Manager.rmStr.GetString("PeriodeAngelegt"), row_Periode.Bezeichnung.ToString()));

      return intID;
    }

    /// <summary>
    /// Anlegen der Haltungen im KOSIM-Inventory
    /// </summary>
    /// <param name="manager">Der ISYBAU96-Manager</param>
    private void CreateHaltung(ref ImportISYBAU96Manager manager)
    {
      // Each ISYBAU Haltung becomes one Transport row; its Bezeichnung is later the key for
      // GetZielKnoten and CreateVerzweigung.
      foreach (ISYBAU96.HaltungRow row_Haltung in manager.dsIsybau96.Haltung.Rows)
      {
        int intID = Evdania.Kosim.Data.Inventory.Transport.Create(ref manager.managerInvent, Evdania.Kosim.Data.Inventory.DatenKind.Kosimdaten);
        Evdania.Kosim.Data.Inventory.KosimInventory.TransportRow row_Transport = Evdania.Kosim.Data.Inventory.Transport.Get(ref manager.managerInvent, intID);

        // Translation Haltungen become type Haltung in Translation mode, or RetentionMitRueckstau
        // when marked as backwater-prone. All others become a Transportstrecke in Retention mode.
        if (row_Haltung.translation == true)
        {
          //Translationshaltung
          row_Transport.transporttyp = (int)Evdania.Kosim.Data.Inventory.TransporttypKind.Haltung;
          if (row_Haltung.rueckstau == false)
          {
            row_Transport.transportmodus = (int)Evdania.Kosim.Data.Inventory.TransportmodusKind.Translation;
          }
          else
          {
            row_Transport.transportmodus = (int)Evdania.Kosim.Data.Inventory.TransportmodusKind.RetentionMitRueckstau;
          }
        }
        else
        {
          //Anschlussleitung
          row_Transport.transporttyp = (int)Evdania.Kosim.Data.Inventory.TransporttypKind.Transportstrecke;
          row_Transport.transportmodus = (int)Evdania.Kosim.Data.Inventory.TransportmodusKind.Retention;
        }
        
        row_Transport.Bezeichnung = row_Haltung.name;
        // The target is found by the end Schacht name across all node tables. For example, if that
        // Schacht was skipped as a Sonderbauwerk, the Mischwasserbauwerk of the same name is
        // found. With no match IDZiel is 0.
        row_Transport.IDZiel = this.GetZielRelation(ref manager, row_Haltung.bisSchachtname.ToString());
        // Rounded to two decimals, like the flow times of the Flächen.
        row_Transport.Fliesszeit = Math.Round(row_Haltung.fliesszeit, 2);

        //Querschnitte
        switch (row_Haltung.profilart)
        {
          // Profile mapping: 0 Kreis, 1 Ei, 2 Kreis with an information entry, 3 Rechteck, 4
          // Kreis; any other value also becomes Kreis and is logged with a different text.
          case 0:
            //Kreis
            row_Transport.Profiltyp = (int)Evdania.Kosim.Data.Inventory.ProfiltypKind.Kreis;
            break;
          case 1:
            //Ei
            row_Transport.Profiltyp = (int)Evdania.Kosim.Data.Inventory.ProfiltypKind.Ei;
            break;
          case 2:
            //Ei, Kreis
            row_Transport.Profiltyp = (int)Evdania.Kosim.Data.Inventory.ProfiltypKind.Kreis;
            // Profile art 2 cannot be carried over unchanged, so the Haltung is set to Kreis and
            // its name is logged.
            Protokoll.WriteInformationXML(
              string.Format(ImportISYBAU96Manager.rmStr.GetString("DasProfilDerHaltungWurdeAufProfilartKreisGesetzt"), 
              row_Transport.Bezeichnung.ToString()));
            break;
          case 3:
            //Hufeisen
            row_Transport.Profiltyp = (int)Evdania.Kosim.Data.Inventory.ProfiltypKind.Rechteck;
            break;
          case 4:
            //Kreis, 2/3 gefüllt
            row_Transport.Profiltyp = (int)Evdania.Kosim.Data.Inventory.ProfiltypKind.Kreis;
            break;
          default:
            // Unknown profile arts fall back to Kreis and are logged with the Haltung's name.
            row_Transport.Profiltyp = (int)Evdania.Kosim.Data.Inventory.ProfiltypKind.Kreis;
            Protokoll.WriteInformationXML(
              string.Format(ImportISYBAU96Manager.rmStr.GetString("DasProfilDerHaltung"), 
              row_Transport.Bezeichnung.ToString()));
            break;
        }

        row_Transport.Profilhoehe = row_Haltung.profilhoehe;
        row_Transport.Laenge = row_Haltung.laenge;
        row_Transport.Profilbreite = row_Haltung.profilbreite;
        row_Transport.Flaeche = row_Haltung.querschnittsflaeche;
        row_Transport.HydraulischerDurchmesser = row_Haltung.hydraulDurchmesser;
        // The slope is multiplied by 100 and rounded to two decimals, e.g. 0.00456 becomes 0.456
        // and then 0.46.
        row_Transport.Sohlgefaelle = Math.Round(row_Haltung.gefaelle * 100.0, 2);

        //Rauheit
        row_Transport.Betriebsrauheit = Randbedingungen.Betriebsrauhheit;

        //Abflussbeschraenkung
        if (Randbedingungen.Abflussbeschraenkung == true)
        {
          // With discharge limiting on, Qmax is qvoll × ratio × 1000 rounded to a whole number.
          // Example: qvoll 0.25 and ratio 0.9 give 225. QVoll is qvoll × 1000 without rounding.
          row_Transport.TypQmax = 1;
          row_Transport.QmaxQVoll = Randbedingungen.QmaxQvoll;
          row_Transport.Qmax = Math.Round((row_Haltung.qvoll * row_Transport.QmaxQVoll) * 1000,0);
          row_Transport.QVoll = row_Haltung.qvoll * 1000;
        }
        else
        {
          // Without discharge limiting only the type is set to 0; Qmax, QmaxQVoll and QVoll keep
          // the values Create set.
          row_Transport.TypQmax = 0;
        }

        // Same storage count of 3 as used for every Flaeche in this export.
        row_Transport.AnzahlSpeicherN = 3;
        row_Transport.Rueckstaugefaehrdet = row_Haltung.rueckstau;
        row_Transport.SohlhoeheAnfang = row_Haltung.vonSchachtSohle; //Kann evtl. überschrieben werden mit der Schachtsohle.
        row_Transport.SohlhoeheEnde = row_Haltung.bisSchachtSohle;

        //Überprüfen, ob es einen Schacht für die Haltung gibt und die Koordinaten übernehmen.
        foreach (ISYBAU96.SchachtRow row_Schacht in manager.dsIsybau96.Schacht.Rows)
        {
          // Start and end coordinates come from the source Schacht rows with the matching names,
          // including names that CreateSchacht skipped. Because of the else-if, a Schacht named
          // like both ends fills only the start; a missing Schacht leaves its pair of coordinates
          // unchanged.
          if (row_Schacht.name.ToString() == row_Haltung.vonSchachtname.ToString())
          {
            row_Transport.GKKRechts1 = row_Schacht.gkkRechts;
            row_Transport.GKKHoch1 = row_Schacht.gkkHoch;
          }
          else if (row_Schacht.name.ToString() == row_Haltung.bisSchachtname.ToString())
          {
            row_Transport.GKKRechts2 = row_Schacht.gkkRechts;
            row_Transport.GKKHoch2 = row_Schacht.gkkHoch;
          }
        }
        // One step per Haltung, after its coordinates are copied.
        manager.SetStep();
      }
    }

    /// <summary>
    /// Anlegen der KOSIM-Mischwasserbauwerke und KOSIM-Regenrückhaltebecken im KOSIM-Inventory
    /// </summary>
    /// <param name="manager">Der ISYBAU96-Manager</param>
    private void CreateSpeichereinrichtung(ref ImportISYBAU96Manager manager)
    {
      // Each Speichereinrichtung is routed by art: 1 or 2 become a Mischwasserbauwerk, 3 to 5 a
      // Regenrueckhaltebecken.
      foreach (ISYBAU96.SpeichereinrichtungRow row_Speicher in manager.dsIsybau96.Speichereinrichtung.Rows)
      {
        // Any art outside 1 to 5 creates nothing, but still counts a progress step.
        if (row_Speicher.art == 1 || row_Speicher.art == 2)
        {
          CreateMischwasserbauwerk(ref manager, row_Speicher);
        }
        else if (row_Speicher.art >= 3 && row_Speicher.art <= 5)
        {
          CreateRegenrueckhaltebecken(ref manager, row_Speicher);
        }
        manager.SetStep();
      }
    }
    
    /// <summary>
    /// Anlegen der KOSIM-Mischwasserbauwerke im KOSIM-Inventory
    /// </summary>
    /// <param name="manager">Der ISYBAU96-Manager</param>
    /// <param name="row_Isybau">Der ISYBAU96-Speichereinrichtung-Row</param>
    private void CreateMischwasserbauwerk(ref ImportISYBAU96Manager manager, 
      ISYBAU96.SpeichereinrichtungRow row_Isybau)
    {
      // Only arts 1 and 2 reach this method, so one of the two type branches below always applies.
      int intID = Evdania.Kosim.Data.Inventory.Mischwasserbauwerk.Create(ref manager.managerInvent, Evdania.Kosim.Data.Inventory.DatenKind.Kosimdaten);
      Evdania.Kosim.Data.Inventory.KosimInventory.MischwasserbauwerkRow row_Mischwasserbauwerk =
        Evdania.Kosim.Data.Inventory.Mischwasserbauwerk.Get(ref manager.managerInvent, intID);

      row_Mischwasserbauwerk.Bezeichnung = row_Isybau.name;
      row_Mischwasserbauwerk.Beschreibung = row_Isybau.langtext;
      // Art 1 maps to type RUE and art 2 to type DBH.
      if (row_Isybau.art == 1)
      {
        //Drosselgerinne
        row_Mischwasserbauwerk.mischwasserbauwerktyp = (int)Evdania.Kosim.Data.Inventory.MischwasserbauwerktypKind.RUE;
      }
      else if (row_Isybau.art == 2)
      {
        //Stauklappensystem
        row_Mischwasserbauwerk.mischwasserbauwerktyp = (int)Evdania.Kosim.Data.Inventory.MischwasserbauwerktypKind.DBH;
      }
      
      // The weir height is copied unchanged as SchwelleUeberTiefpunkt.
      row_Mischwasserbauwerk.SchwelleUeberTiefpunkt = row_Isybau.schwellenhoehe;

      // Follows the global backwater option, not any value of the source row.
      row_Mischwasserbauwerk.RueckstauBerechnen = Randbedingungen.Rueckstauebenen;
      foreach (ISYBAU96.SchachtRow row_Schacht in manager.dsIsybau96.Schacht.Rows)
      {
        // Coordinates come from the source Schacht of the same name; without one they stay as
        // Create set them, and with several the last match wins.
        if (row_Schacht.name.ToString() == row_Isybau.name.ToString())
        {
          row_Mischwasserbauwerk.GKKRechts = row_Schacht.gkkRechts;
          row_Mischwasserbauwerk.GKKHoch = row_Schacht.gkkHoch;
        }
      }
    }
    
    /// <summary>
    /// Anlegen der KOSIM-Regenrückhaltebecken im KOSIM-Inventory
    /// </summary>
    /// <param name="manager">Der ISYBAU96-Manager</param>
    /// <param name="row_Isybau">Der ISYBAU96-Speichereinrichtung-Row</param>
    private void CreateRegenrueckhaltebecken(ref ImportISYBAU96Manager manager, 
      ISYBAU96.SpeichereinrichtungRow row_Isybau)
    {
      // Only arts 3 to 5 reach this method.
      int intID = Evdania.Kosim.Data.Inventory.Regenrueckhaltebecken.Create(ref manager.managerInvent, Evdania.Kosim.Data.Inventory.DatenKind.Kosimdaten);
      Evdania.Kosim.Data.Inventory.KosimInventory.RegenrueckhaltebeckenRow row_Regenrueckhaltebecken = 
        Evdania.Kosim.Data.Inventory.Regenrueckhaltebecken.Get(ref manager.managerInvent, intID);

      row_Regenrueckhaltebecken.Bezeichnung = row_Isybau.name;
      row_Regenrueckhaltebecken.Beschreibung = row_Isybau.langtext;

      foreach (ISYBAU96.UeberlaufRow row_Ueberlauf in manager.dsIsybau96.Ueberlauf.Rows)
      {
        // The weir bottom level comes from the Ueberlauf row named in nameUeberlauf; the last
        // match wins, and without a match SohlhoeheSchwelle is not set.
        if (row_Ueberlauf.name.ToString() == row_Isybau.nameUeberlauf.ToString())
        {
          row_Regenrueckhaltebecken.SohlhoeheSchwelle = row_Ueberlauf.schwellenhoehe;
        }
      }

      // Art 3 marks an open basin and arts 4 and 5 a closed one.
      if (row_Isybau.art == 3)
      {
        row_Regenrueckhaltebecken.BeckenOffen = true;
      }
      else if (row_Isybau.art == 4 || row_Isybau.art == 5)
      {
        row_Regenrueckhaltebecken.BeckenOffen = false;
      }
      // Like RueckstauBerechnen on Mischwasserbauwerke, this comes only from the global backwater
      // option.
      row_Regenrueckhaltebecken.Rueckstaugefaehrdet = Randbedingungen.Rueckstauebenen;

      foreach (ISYBAU96.SchachtRow row_Schacht in manager.dsIsybau96.Schacht.Rows)
      {
        // Same coordinate rule as for Mischwasserbauwerke: the last source Schacht with the
        // basin's name gives the values.
        if (row_Schacht.name.ToString() == row_Isybau.name.ToString())
        {
          row_Regenrueckhaltebecken.GKKRechts = row_Schacht.gkkRechts;
          row_Regenrueckhaltebecken.GKKHoch = row_Schacht.gkkHoch;
        }
      }
    }

    /// <summary>
    /// Anlegen vom Einzeleinleitern und Verknüpfung mit zugehörigen Schächten
    /// </summary>
    /// <param name="manager">ISYBAU96-Manager</param>
    private void CreateEinzeleinleiter(ref ImportISYBAU96Manager manager)
    {
      // Each Einzeleinleiter becomes one inventory row attached to the node named in schachtname.
      foreach (ISYBAU96.EinzeleinleiterRow row_Einzelzufluss in manager.dsIsybau96.Einzeleinleiter.Rows)
      {
        int intID = Evdania.Kosim.Data.Inventory.Einzeleinleiter.Create(ref manager.managerInvent, Evdania.Kosim.Data.Inventory.DatenKind.Kosimdaten);
        Evdania.Kosim.Data.Inventory.KosimInventory.EinzeleinleiterRow row_EEK = Evdania.Kosim.Data.Inventory.Einzeleinleiter.Get(ref manager.managerInvent, intID);

        row_EEK.Bezeichnung = row_Einzelzufluss.name;
        // GetZielRelation searches every node table, so the discharger can hang on a Schacht,
        // Einleitstelle, basin or Kläranlage; 0 if the name is unknown.
        row_EEK.IDZiel = GetZielRelation(ref manager, row_Einzelzufluss.schachtname.ToString());
        row_EEK.Wasserverbrauch = row_Einzelzufluss.zufluss;
        // The inflow is copied unchanged and marked as litres per second.
        row_EEK.TypWasserverbrauch = (int)Evdania.Kosim.Data.Inventory.TypWasserverbrauchEinzeleinleiterKind.LiterProSekunde;

        //Überprüfen, ob es einen Schacht für den Einzeleinleiter gibt und die Koordinaten übernehmen.
        foreach (ISYBAU96.SchachtRow row_Schacht in manager.dsIsybau96.Schacht.Rows)
        {
          // Coordinates come from the source Schacht named in schachtname; the last match wins.
          if (row_Schacht.name.ToString() == row_Einzelzufluss.schachtname.ToString())
          {
            row_EEK.GKKRechts = row_Schacht.gkkRechts;
            row_EEK.GKKHoch = row_Schacht.gkkHoch;
          }
        }
        // One progress step per Einzeleinleiter row.
        manager.SetStep();
      }
    }

    /// <summary>
    /// Anlegen der Kläranlagen im KOSIM-Inventory
    /// </summary>
    /// <param name="manager">Der ISYBAU96-Manager</param>
    private void CreateKlaeranlage(ref ImportISYBAU96Manager manager)
    {
      // Each Kläranlage row becomes an inventory Kläranlage with only its name set here; its
      // target is set later in SetIDZielKlaeranlage.
      foreach (ISYBAU96.KlaeranlageRow row_KA in manager.dsIsybau96.Klaeranlage.Rows)
      {
        int intID = Evdania.Kosim.Data.Inventory.Klaeranlage.Create(ref manager.managerInvent, Evdania.Kosim.Data.Inventory.DatenKind.Kosimdaten);
        Evdania.Kosim.Data.Inventory.KosimInventory.KlaeranlageRow row_KAK = Evdania.Kosim.Data.Inventory.Klaeranlage.Get(ref manager.managerInvent, intID);
        row_KAK.Bezeichnung = row_KA.name;
        foreach (ISYBAU96.SchachtRow row_Schacht in manager.dsIsybau96.Schacht.Rows)
        {
          // Coordinates come from the source Schacht of the same name, whose own Schacht creation
          // CreateSchacht skipped.
          if (row_Schacht.name.ToString() == row_KA.name.ToString())
          {
            row_KAK.GKKRechts = row_Schacht.gkkRechts;
            row_KAK.GKKHoch = row_Schacht.gkkHoch;
          }
        }
        // One progress step per Kläranlage row.
        manager.SetStep();
      }
    }
    
    /// <summary>
    /// Anlegen der Verzweigungen im KOSIM-Inventory
    /// </summary>
    /// <param name="manager">Der ISYBAU96-Manager</param>
    /// <param name="schachtname">Der Schachtname, in dem die Verzweigung liegt</param>
    /// <param name="lfdNr">Wenn mehrere Verzweigungen an einem Schacht liegen, wird hier die zu benutzende Nummer in der Bezeichnung angegeben</param>
    /// <param name="abgehendeHaltungen">Die Haltungen, die in der jeweiligen Verzweigung enden.</param>
    /// <returns>Die Id des Zieles</returns>
    private int CreateVerzweigung(ref ImportISYBAU96Manager manager, string schachtname, int lfdNr, ArrayList abgehendeHaltungen)
    {
      // Builds a chain of two-way branches. With exactly two outgoing Haltungen, one Verzweigung
      // points to both. With more, one Verzweigung points to the first Haltung and to a further
      // Verzweigung made by recursion for the rest. Example: Schacht S with H1, H2 and H3 gives
      // "SV1" (H1, "SV2") and "SV2" (H2, H3); the id of "SV1" is returned.
      int id;
      if (abgehendeHaltungen.Count == 2)
      {
        id = Evdania.Kosim.Data.Inventory.Verzweigung.Create(ref manager.managerInvent, Evdania.Kosim.Data.Inventory.DatenKind.Kosimdaten);
        Evdania.Kosim.Data.Inventory.KosimInventory.VerzweigungRow row_VerzweigungK = 
          Evdania.Kosim.Data.Inventory.Verzweigung.Get(ref manager.managerInvent, id);
        // The name is the Schacht name, "V" and the running number, e.g. "S12V1".
        row_VerzweigungK.Bezeichnung = schachtname + "V" + lfdNr.ToString();

        foreach (ISYBAU96.SchachtRow row_Schacht in manager.dsIsybau96.Schacht.Rows)
        {
          if (row_Schacht.name.ToString() == schachtname.ToString())
          {
            // The branch takes the coordinates of the Schacht it lies in.
            row_VerzweigungK.GKKRechts = row_Schacht.gkkRechts;
            row_VerzweigungK.GKKHoch = row_Schacht.gkkHoch;
          }
        }
        Protokoll.WriteInformationXML(
          string.Format(ImportISYBAU96Manager.rmStr.GetString("VerzweigungAngelegt"), row_VerzweigungK.Bezeichnung.ToString()));

        // The two flags end the scan over Transport rows once both targets are found.
        bool bolGefunden1 = false;
        bool bolGefunden2 = false;
        foreach (Evdania.Kosim.Data.Inventory.KosimInventory.TransportRow row in manager.managerInvent.dsKosimInventory.Transport.Rows)
        {
          // Targets are found by Transport name, since the Haltung name was copied into
          // Bezeichnung in CreateHaltung.
          if (row.Bezeichnung.ToString() == abgehendeHaltungen[0].ToString())
          {
            row_VerzweigungK.IDZiel1 = row.id;
            bolGefunden1 = true;
          }
          if (row.Bezeichnung.ToString() == abgehendeHaltungen[1].ToString())
          {
            row_VerzweigungK.IDZiel2 = row.id;
            bolGefunden2 = true;
          }

          if (bolGefunden1 == true && bolGefunden2 == true)
            break;
        }
      }
      else
      {
        // Reached with more than two names when called from SetIDZielSchacht, and on every level
        // of the chain above the last one.
        id = Evdania.Kosim.Data.Inventory.Verzweigung.Create(ref manager.managerInvent, Evdania.Kosim.Data.Inventory.DatenKind.Kosimdaten);
        Evdania.Kosim.Data.Inventory.KosimInventory.VerzweigungRow row_VerzweigungK =
          Evdania.Kosim.Data.Inventory.Verzweigung.Get(ref manager.managerInvent, id);
        row_VerzweigungK.Bezeichnung = schachtname + "V" + lfdNr.ToString();

        foreach (ISYBAU96.SchachtRow row_Schacht in manager.dsIsybau96.Schacht.Rows)
        {
          if (row_Schacht.name.ToString() == schachtname.ToString())
          {
            row_VerzweigungK.GKKRechts = row_Schacht.gkkRechts;
            row_VerzweigungK.GKKHoch = row_Schacht.gkkHoch;
          }
        }
        Protokoll.WriteInformationXML(
          string.Format(ImportISYBAU96Manager.rmStr.GetString("VerzweigungAngelegt"), row_VerzweigungK.Bezeichnung.ToString()));
        // The number is raised before the recursive call, so each level of the chain gets a
        // distinct name.
        lfdNr += 1;
        foreach (Evdania.Kosim.Data.Inventory.KosimInventory.TransportRow row in manager.managerInvent.dsKosimInventory.Transport.Rows)
        {
          if (row.Bezeichnung.ToString() == abgehendeHaltungen[0].ToString())
          {
            row_VerzweigungK.IDZiel1 = row.id;
            // When the first name's Transport row is found, the name is removed from the list
            // passed in and the recursive call works on the rest.
            abgehendeHaltungen.RemoveAt(0);
            break;
          }
        }
        // The recursive call returns the id of the next Verzweigung, which becomes this branch's
        // second target.
        row_VerzweigungK.IDZiel2 = CreateVerzweigung(ref manager, schachtname, lfdNr, abgehendeHaltungen);
      }

      // Returns the id created at this level; the outermost call's id becomes the Schacht's
      // IDZiel.
      return id;
    }
    
    /// <summary>
    /// Die Ziel-ID der Kläranlagen setzen
    /// </summary>
    /// <param name="manager">Der ISYBAU96-Manager</param>
    private void SetIDZielKlaeranlage(ref ImportISYBAU96Manager manager)
    {
      // Resets the progress range to the number of inventory Kläranlagen.
      manager.SetMaxStep(manager.managerInvent.dsKosimInventory.Klaeranlage.Rows.Count);
      foreach (Evdania.Kosim.Data.Inventory.KosimInventory.KlaeranlageRow row_Klaeranlage in manager.managerInvent.dsKosimInventory.Klaeranlage.Rows)
      {
        // The rows returned are cast to HaltungRow and treated as the Haltungen leaving this
        // Kläranlage, selected by its name with the "VonSchachtname" filter.
        System.Data.DataRow[] rows = Find.GetRowsByFilter(ref manager, 
          row_Klaeranlage.Bezeichnung.ToString(), "VonSchachtname");
        // With exactly one outgoing Haltung, that Haltung's Transport row becomes the target; with
        // none, IDZiel stays unchanged.
        if (rows.Length == 1)
        {
          ISYBAU96.HaltungRow row_Haltung = (ISYBAU96.HaltungRow)rows[0];
          row_Klaeranlage.IDZiel = GetZielKnoten(ref manager, row_Haltung.name.ToString());
        }
        //Probleme: mehr als eine Anschlussleitung enthalten. 
        //Lösung: Hier werden einfach die Anschlussleitung mit dem größten hydraulischen Außendurchmesser ausgewählt
        else if (rows.Length > 1)
        {
          // Picks the Haltung with the largest hydraulic diameter; because the comparison is
          // strict, the first of equal values wins. Example: 0.3, 0.5 and 0.5 pick the second row.
          // A warning then names the chosen Haltung.
          string strHaltungsname = "";
          double dblAktDrom = 0;
          foreach (ISYBAU96.HaltungRow row_Haltung in rows)
          {
            if (dblAktDrom < row_Haltung.hydraulDurchmesser)
            {
              dblAktDrom = row_Haltung.hydraulDurchmesser;
              strHaltungsname = row_Haltung.name;
            }
          }
          row_Klaeranlage.IDZiel = GetZielKnoten(ref manager, strHaltungsname.ToString());
          Protokoll.WriteWarnungXML(
            string.Format(ImportISYBAU96Manager.rmStr.GetString("KlaeranlageMehrereAngeschlosseneHaltungen"), row_Klaeranlage.Bezeichnung.ToString(), strHaltungsname.ToString()));
        }
      // One step per Kläranlage, including those with no outgoing Haltung.
      manager.SetStep();
      }
    }

    /// <summary>
    /// Die Ziel-IDs der Mischwasserbauwerke setzen
    /// Bemerkung: Feststellung der Drosselhaltung durch Vergleich der hydraulischen Durchmesser. Hier wird jetzt hardgecodet von einem Einlauf- und einem Ablauf-Rohr ausgegangen.
    /// Hier kann aber auch eine andere Methode genutzt werden, wenn eine andere bekannt wird.
    /// </summary>
    /// <param name="manager">Der ISYBAU96-Manager</param>
    private void SetIDZielMischwasserbauwerk(ref ImportISYBAU96Manager manager)
    {
      // Resets the progress range to the number of inventory Mischwasserbauwerke.
      manager.SetMaxStep(manager.managerInvent.dsKosimInventory.Mischwasserbauwerk.Rows.Count);
      foreach (Evdania.Kosim.Data.Inventory.KosimInventory.MischwasserbauwerkRow row_Mischwasserbauwerk in manager.managerInvent.dsKosimInventory.Mischwasserbauwerk.Rows)
      {
        System.Data.DataRow[] rows = Find.GetRowsByFilter(ref manager, 
          row_Mischwasserbauwerk.Bezeichnung.ToString(), "VonSchachtname");
        if (rows.Length == 1)  //Gemäß ISYBAU 96 dürfen hier zumindest keine Rohre für den Überlauf enthalten sein.
        {
          ISYBAU96.HaltungRow row_Haltung = (ISYBAU96.HaltungRow)rows[0];
          row_Mischwasserbauwerk.IDZiel = GetZielKnoten(ref manager, row_Haltung.name.ToString()); ;
        }
        else if (rows.Length == 2)
        {
          //Vergleich der hydraulischen Außendurchmesser
          ISYBAU96.HaltungRow row_Haltung1 = (ISYBAU96.HaltungRow)rows[0];
          ISYBAU96.HaltungRow row_Haltung2 = (ISYBAU96.HaltungRow)rows[1];
          // With two outgoing Haltungen the smaller diameter becomes the throttle (IDZiel) and the
          // larger the overflow (IDBeckenueberlauf). Example: 0.3 and 0.8 give the 0.3 Haltung as
          // IDZiel. Equal diameters give only a warning and leave both targets unchanged.
          if (row_Haltung1.hydraulDurchmesser > row_Haltung2.hydraulDurchmesser)
          {
            row_Mischwasserbauwerk.IDZiel = GetZielKnoten(ref manager, row_Haltung2.name.ToString()); 
            row_Mischwasserbauwerk.IDBeckenueberlauf = GetZielKnoten(ref manager, row_Haltung1.name.ToString());
          }
          else if (row_Haltung1.hydraulDurchmesser < row_Haltung2.hydraulDurchmesser)
          {
            row_Mischwasserbauwerk.IDZiel = GetZielKnoten(ref manager, row_Haltung1.name.ToString()); 
            row_Mischwasserbauwerk.IDBeckenueberlauf = GetZielKnoten(ref manager, row_Haltung2.name.ToString());
          }
          else
          {
            Protokoll.WriteWarnungXML(
              string.Format(ImportISYBAU96Manager.rmStr.GetString("AblaeufeNichtEindeutig_MWB"), row_Mischwasserbauwerk.Bezeichnung.ToString()));
          }
        }
        else if (rows.Length > 2)
        {
          //Sortierung nach hydraulischen Außendurchmessern
          string strKleinsterHyd = "";
          string strGroessterHyd = "";
          // The maximum starts at 0, so the first row with a positive diameter becomes the
          // largest; the minimum is seeded from row 0 below.
          double dblKleinsterHydDurchmesser = 0;
          double dblAktHydDurchmesser = 0;
          bool bolExistiertKleinererHaltungsdurchmesser = false;
          bool bolExistiertHoeheresGleichesHaltungsdurchmesserPaar = false;
          // Row 0 seeds the minimum, so it meets itself in the loop; the name check below keeps
          // this self-match from counting as a duplicate.
          ISYBAU96.HaltungRow row_Haltung0 = (ISYBAU96.HaltungRow)rows[0];
          strKleinsterHyd = row_Haltung0.name;
          dblKleinsterHydDurchmesser = row_Haltung0.hydraulDurchmesser;
          foreach (ISYBAU96.HaltungRow row_Haltung in rows)
          {
            // A new maximum clears the duplicate flag, and a later row equal to the current
            // maximum sets it. Example: 0.3, 0.8, 0.8 leave the maximum at the second row with the
            // flag set.
            if (dblAktHydDurchmesser < row_Haltung.hydraulDurchmesser)
            {
              dblAktHydDurchmesser = row_Haltung.hydraulDurchmesser;
              strGroessterHyd = row_Haltung.name;
              bolExistiertHoeheresGleichesHaltungsdurchmesserPaar = false;
            }
            else if (dblAktHydDurchmesser == row_Haltung.hydraulDurchmesser)
            {
              bolExistiertHoeheresGleichesHaltungsdurchmesserPaar = true;
            }
            // The same scheme for the minimum: a new minimum clears the flag, and a row other than
            // row 0 equal to the current minimum sets it. Example: 0.3, 0.3, 0.8 set the flag.
            if (dblKleinsterHydDurchmesser > row_Haltung.hydraulDurchmesser)
            {
              dblKleinsterHydDurchmesser = row_Haltung.hydraulDurchmesser;
              strKleinsterHyd = row_Haltung.name;
              bolExistiertKleinererHaltungsdurchmesser = false;
            }
            else if (dblKleinsterHydDurchmesser == row_Haltung.hydraulDurchmesser
              && row_Haltung.name.ToString() != row_Haltung0.name.ToString())
            {
              bolExistiertKleinererHaltungsdurchmesser = true;
            }
          }
          //Fall ungleiches Haltungsdurchmesserpaar wurde gefunden
          if (dblKleinsterHydDurchmesser != dblAktHydDurchmesser)
          {
            // Only the largest is duplicated: just the smallest Haltung is set as IDZiel and the
            // overflow stays unset. Example: 0.3, 0.8, 0.8.
            if (bolExistiertHoeheresGleichesHaltungsdurchmesserPaar == true
              && bolExistiertKleinererHaltungsdurchmesser != true)
            {
              row_Mischwasserbauwerk.IDZiel = GetZielKnoten(ref manager, strKleinsterHyd.ToString());
              Protokoll.WriteWarnungXML(
                string.Format(ImportISYBAU96Manager.rmStr.GetString("MWB_DrosselKeinEindeutigerBeckenueberlauf"), row_Mischwasserbauwerk.Bezeichnung.ToString(), strKleinsterHyd.ToString()));
            }
            else if (bolExistiertHoeheresGleichesHaltungsdurchmesserPaar != true
              && bolExistiertKleinererHaltungsdurchmesser == true)
            {
              // Only the smallest is duplicated: just the largest Haltung is set as overflow and
              // the throttle stays unset. Example: 0.3, 0.3, 0.8.
              row_Mischwasserbauwerk.IDBeckenueberlauf = GetZielKnoten(ref manager, strGroessterHyd.ToString());
              Protokoll.WriteWarnungXML(
                string.Format(ImportISYBAU96Manager.rmStr.GetString("MWB_KeineDrossel"), row_Mischwasserbauwerk.Bezeichnung.ToString(), strGroessterHyd.ToString()));
            }
            else if (bolExistiertHoeheresGleichesHaltungsdurchmesserPaar == true
              && bolExistiertKleinererHaltungsdurchmesser == true)
            {
              // Both extremes are duplicated, so neither target is set and only a warning is
              // written.
              Protokoll.WriteWarnungXML(
                string.Format(ImportISYBAU96Manager.rmStr.GetString("AblaeufeNichtEindeutig_MWB"), row_Mischwasserbauwerk.Bezeichnung.ToString()));
            }
            else
            {
              // Neither extreme is duplicated: smallest to IDZiel, largest to IDBeckenueberlauf,
              // and any middle Haltungen are ignored. Example: 0.3, 0.5, 0.8 ignores the 0.5
              // Haltung.
              row_Mischwasserbauwerk.IDZiel = GetZielKnoten(ref manager, strKleinsterHyd.ToString()); ;
              row_Mischwasserbauwerk.IDBeckenueberlauf = GetZielKnoten(ref manager, strGroessterHyd.ToString());
              Protokoll.WriteWarnungXML(
                string.Format(ImportISYBAU96Manager.rmStr.GetString("MWB_MehrAls2Haltungen"), row_Mischwasserbauwerk.Bezeichnung.ToString(), strGroessterHyd.ToString(), strKleinsterHyd.ToString()));
            }
          }
          //Fall gleiches Haltungsdurchmesserpaar wurde gefunden
          else if (dblKleinsterHydDurchmesser == dblAktHydDurchmesser)
          {
            // All diameters equal: no target can be chosen, so only a warning is written.
            Protokoll.WriteWarnungXML(
              string.Format(ImportISYBAU96Manager.rmStr.GetString("AblaeufeNichtEindeutig_MWB"), row_Mischwasserbauwerk.Bezeichnung.ToString()));
          }
        }
        // One step per Mischwasserbauwerk, whichever branch ran.
        manager.SetStep();
      }
    }
    
    /// <summary>
    /// Die Ziel-IDs der Regenrueckhaltebecken setzen
    /// Bemerkung: Feststellung der Drosselhaltung durch Vergleich der hydraulischen Durchmesser. Hier wird jetzt hardgecodet von einem Einlauf- und einem Ablauf-Rohr ausgegangen.
    /// Hier kann aber auch eine andere Methode genutzt werden, wenn eine andere bekannt wird.
    /// </summary>
    /// <param name="manager">Der ISYBAU96-Manager</param>
    private void SetIDZielRegenrueckhaltebecken(ref ImportISYBAU96Manager manager)
    {
      // Resets the progress range to the number of inventory Regenrueckhaltebecken.
      manager.SetMaxStep(manager.managerInvent.dsKosimInventory.Regenrueckhaltebecken.Rows.Count);
      foreach (
        Evdania.Kosim.Data.Inventory.KosimInventory.RegenrueckhaltebeckenRow row_Regenrueckhaltebecken 
        in manager.managerInvent.dsKosimInventory.Regenrueckhaltebecken.Rows)
      {
        // The same filter as for the other nodes, using the basin name as the start Schacht of its
        // outgoing Haltungen.
        System.Data.DataRow[] rows = Find.GetRowsByFilter(ref manager, 
          row_Regenrueckhaltebecken.Bezeichnung.ToString(), "VonSchachtname");

        // With a single outgoing Haltung only IDZiel is set and IDUeberlauf stays unchanged.
        if (rows.Length == 1) 
        {
          ISYBAU96.HaltungRow row_Haltung = (ISYBAU96.HaltungRow)rows[0];
          row_Regenrueckhaltebecken.IDZiel = GetZielKnoten(ref manager, row_Haltung.name.ToString()); ;
        }
        //Vergleich der hydraulischen Außendurchmesser
        else if (rows.Length == 2)
        {
          ISYBAU96.HaltungRow row_Haltung1 = (ISYBAU96.HaltungRow)rows[0];
          ISYBAU96.HaltungRow row_Haltung2 = (ISYBAU96.HaltungRow)rows[1];
          // Two Haltungen: smaller diameter to IDZiel, larger to IDUeberlauf. Example: 0.4 and 1.0
          // give the 0.4 Haltung as IDZiel; equal values only write the RRB warning.
          if (row_Haltung1.hydraulDurchmesser > row_Haltung2.hydraulDurchmesser)
          {
            row_Regenrueckhaltebecken.IDZiel = GetZielKnoten(ref manager, row_Haltung2.name.ToString()); 
            row_Regenrueckhaltebecken.IDUeberlauf = GetZielKnoten(ref manager, row_Haltung1.name.ToString());
          }
          else if (row_Haltung1.hydraulDurchmesser < row_Haltung2.hydraulDurchmesser)
          {
            row_Regenrueckhaltebecken.IDZiel = GetZielKnoten(ref manager, row_Haltung1.name.ToString()); 
            row_Regenrueckhaltebecken.IDUeberlauf = GetZielKnoten(ref manager, row_Haltung2.name.ToString());
          }
          else
          {
            Protokoll.WriteWarnungXML(
              string.Format(ImportISYBAU96Manager.rmStr.GetString("AblaeufeNichtEindeutig_RRB"), row_Regenrueckhaltebecken.Bezeichnung.ToString()));
          }
        }
        else if (rows.Length > 2)
        {
          //Sortierung nach hydraulischen Außendurchmessern
          string strKleinsterHyd = "";
          string strGroessterHyd = "";
          double dblKleinsterHydDurchmesser = 0;
          double dblAktHydDurchmesser = 0;
          bool bolExistiertKleinererHaltungsdurchmesser = false;
          bool bolExistiertHoeheresGleichesHaltungsdurchmesserPaar = false;
          // Same min/max scan with duplicate flags as for Mischwasserbauwerke; row 0 seeds the
          // minimum and the maximum starts at 0.
          ISYBAU96.HaltungRow row_Haltung0 = (ISYBAU96.HaltungRow)rows[0];
          strKleinsterHyd = row_Haltung0.name;
          dblKleinsterHydDurchmesser = row_Haltung0.hydraulDurchmesser;
          foreach (ISYBAU96.HaltungRow row_Haltung in rows)
          {
            // Tracks the largest diameter and whether a later row repeats it, clearing the flag
            // whenever a new maximum appears.
            if (dblAktHydDurchmesser < row_Haltung.hydraulDurchmesser)
            {
              dblAktHydDurchmesser = row_Haltung.hydraulDurchmesser;
              strGroessterHyd = row_Haltung.name;
              bolExistiertHoeheresGleichesHaltungsdurchmesserPaar = false;
            }
            else
              if (dblAktHydDurchmesser == row_Haltung.hydraulDurchmesser)
              {
                bolExistiertHoeheresGleichesHaltungsdurchmesserPaar = true;
              }
            // Tracks the smallest diameter and whether another row than row 0 repeats it.
            if (dblKleinsterHydDurchmesser > row_Haltung.hydraulDurchmesser)
            {
              dblKleinsterHydDurchmesser = row_Haltung.hydraulDurchmesser;
              strKleinsterHyd = row_Haltung.name;
              bolExistiertKleinererHaltungsdurchmesser = false;
            }
            else 
              if (dblKleinsterHydDurchmesser == row_Haltung.hydraulDurchmesser
                && row_Haltung.name.ToString() != row_Haltung0.name.ToString())
              {
                bolExistiertKleinererHaltungsdurchmesser = true;
              }
          }
          //Fall ungleiches Haltungsdurchmesserpaar wurde gefunden
          if (dblKleinsterHydDurchmesser != dblAktHydDurchmesser)
          {
            // Only the largest is duplicated, so just the throttle is set.
            if (bolExistiertHoeheresGleichesHaltungsdurchmesserPaar == true
              && bolExistiertKleinererHaltungsdurchmesser != true)
            {
              row_Regenrueckhaltebecken.IDZiel = GetZielKnoten(ref manager, strKleinsterHyd.ToString());
              Protokoll.WriteWarnungXML(
                string.Format(ImportISYBAU96Manager.rmStr.GetString("RRB_DrosselKeinEindeutigerBeckenueberlauf"), row_Regenrueckhaltebecken.Bezeichnung.ToString(), strKleinsterHyd.ToString()));
            }
            else if (bolExistiertHoeheresGleichesHaltungsdurchmesserPaar != true
              && bolExistiertKleinererHaltungsdurchmesser == true)
            {
              // Only the smallest is duplicated, so just the overflow is set.
              row_Regenrueckhaltebecken.IDUeberlauf = GetZielKnoten(ref manager, strGroessterHyd.ToString());
              Protokoll.WriteWarnungXML(
                string.Format(ImportISYBAU96Manager.rmStr.GetString("RRB_KeineDrossel"), row_Regenrueckhaltebecken.Bezeichnung.ToString(), strGroessterHyd.ToString()));
            }
            else
            {
              if (bolExistiertHoeheresGleichesHaltungsdurchmesserPaar == true
                && bolExistiertKleinererHaltungsdurchmesser == true)
              {
                // Both extremes are duplicated, so neither target is set.
                Protokoll.WriteWarnungXML(
                  string.Format(ImportISYBAU96Manager.rmStr.GetString("AblaeufeNichtEindeutig_RRB"), row_Regenrueckhaltebecken.Bezeichnung.ToString()));
              }
              else
              {
                // Unique extremes: smallest to IDZiel and largest to IDUeberlauf; middle Haltungen
                // are left out and named in no target.
                row_Regenrueckhaltebecken.IDZiel = GetZielKnoten(ref manager, strKleinsterHyd.ToString()); 
                row_Regenrueckhaltebecken.IDUeberlauf = GetZielKnoten(ref manager, strGroessterHyd.ToString());
                Protokoll.WriteWarnungXML(
                  string.Format(ImportISYBAU96Manager.rmStr.GetString("RRB_MehrAls2Haltungen"), row_Regenrueckhaltebecken.Bezeichnung.ToString(), strGroessterHyd.ToString(), strKleinsterHyd.ToString()));
              }
            }
          }
          //Fall gleiches Haltungsdurchmesserpaar wurde gefunden
          else if (dblKleinsterHydDurchmesser == dblAktHydDurchmesser)
          {
            // Every outgoing Haltung has the same diameter, so only a warning is written.
            Protokoll.WriteWarnungXML(
              string.Format(ImportISYBAU96Manager.rmStr.GetString("AblaeufeNichtEindeutig_RRB"), row_Regenrueckhaltebecken.Bezeichnung.ToString()));
          }
        }
      // One step per Regenrueckhaltebecken.
      manager.SetStep();
      }
    }
    
    /// <summary>
    /// Die Ziel-IDs der Schächte setzen
    /// </summary>
    /// <param name="manager">Der ISYBAU96-Manager</param>
    private void SetIDZielSchacht(ref ImportISYBAU96Manager manager)
    {
      // Only inventory Schächte are walked; names that CreateSchacht skipped get their targets in
      // the passes above.
      manager.SetMaxStep(manager.managerInvent.dsKosimInventory.Schacht.Rows.Count);
      foreach (Evdania.Kosim.Data.Inventory.KosimInventory.SchachtRow row_Schacht in manager.managerInvent.dsKosimInventory.Schacht.Rows)
      {
        // Finds the Haltungen that start at this Schacht, by its name.
        System.Data.DataRow[] rows = Find.GetRowsByFilter(ref manager, row_Schacht.Bezeichnung.ToString(), "VonSchachtname");
        // A single outgoing Haltung becomes the direct target; a Schacht with none keeps the
        // IDZiel Create set.
        if (rows.Length == 1)
        {
          ISYBAU96.HaltungRow row_Haltung = (ISYBAU96.HaltungRow)rows[0];
          row_Schacht.IDZiel = GetZielKnoten(ref manager, row_Haltung.name.ToString());
        }
        else if (rows.Length > 1)
        {
          // The Haltung names are collected in the order GetRowsByFilter returned them; that order
          // decides which Haltung each level of the Verzweigung chain takes first.
          ArrayList alHaltungsnamen = new ArrayList();
          foreach (ISYBAU96.HaltungRow row_Haltung in rows)
          {
            alHaltungsnamen.Add(row_Haltung.name);
          }
          // The chain numbering starts at 1, so the first branch is named Schacht name + "V1".
          row_Schacht.IDZiel = CreateVerzweigung(ref manager, row_Schacht.Bezeichnung.ToString(), 1, alHaltungsnamen);
        }
      // One step per inventory Schacht.
      manager.SetStep();
      }
    }

    /// <summary>
    /// Die Funktion sucht in allen Transportobjekttypen, bzw. in der DDB nach dem Namen.
    /// Sie gibt die Id des gefundenen Relation zurück.
    /// </summary>
    /// <param name="manager">Der ISYBAU96-Manager</param>
    /// <param name="anschlussname">Der zu suchende Name</param>
    /// <returns>Die Id des Zieles</returns>
    private int GetZielRelation(ref ImportISYBAU96Manager manager, string anschlussname)
    {
      //Schacht
      foreach (Evdania.Kosim.Data.Inventory.KosimInventory.SchachtRow row in manager.managerInvent.dsKosimInventory.Schacht.Rows)
      {
        // Tables are searched in the order Schacht, Einleitstelle, Mischwasserbauwerk,
        // Regenrueckhaltebecken, Kläranlage, and the first exact match is returned; a name that
        // exists in more than one table resolves to the earlier table.
        if (row.Bezeichnung.ToString() == anschlussname.ToString())
        {
          return row.id;
        }
      }
      //Einleitstelle
      foreach (Evdania.Kosim.Data.Inventory.KosimInventory.EinleitstelleRow row in manager.managerInvent.dsKosimInventory.Einleitstelle.Rows)
      {
        if (row.Bezeichnung.ToString() == anschlussname.ToString())
        {
          return row.id;
        }
      }
      //Mischwasserbauwerk
      foreach (Evdania.Kosim.Data.Inventory.KosimInventory.MischwasserbauwerkRow row in manager.managerInvent.dsKosimInventory.Mischwasserbauwerk.Rows)
      {
        if (row.Bezeichnung.ToString() == anschlussname.ToString())
        {
          return row.id;
        }
      }
      //Regenrückhaltebecken
      foreach (Evdania.Kosim.Data.Inventory.KosimInventory.RegenrueckhaltebeckenRow row in manager.managerInvent.dsKosimInventory.Regenrueckhaltebecken.Rows)
      {
        if (row.Bezeichnung.ToString() == anschlussname.ToString())
        {
          return row.id;
        }
      }
      //Kläranlage
      foreach (Evdania.Kosim.Data.Inventory.KosimInventory.KlaeranlageRow row in manager.managerInvent.dsKosimInventory.Klaeranlage.Rows)
      {
        if (row.Bezeichnung.ToString() == anschlussname.ToString())
        {
          return row.id;
        }
      }

      // 0 means no node has the name. CreateHaltung and CreateEinzeleinleiter store it unchanged,
      // while CreateGebiet skips it.
      return 0;
    }

    /// <summary>
    /// Die Funktion sucht in Transportobjekttyp Translationshaltungen nach dem Namen.
    /// Sie gibt die Id des gefundenen Knotens zurück.
    /// </summary>
    /// <param name="manager">Der ISYBAU96-Manager</param>
    /// <param name="anschlussname">Der zu suchende Name</param>
    /// <returns>Die Id des Zieles</returns>
    private int GetZielKnoten(ref ImportISYBAU96Manager manager, string anschlussname)
    {
      //Transport-Objekte
      foreach (Evdania.Kosim.Data.Inventory.KosimInventory.TransportRow row in manager.managerInvent.dsKosimInventory.Transport.Rows)
      {
        // Only Transport rows are searched, so this resolves Haltung names, never node names; the
        // first exact match wins.
        if (row.Bezeichnung.ToString() == anschlussname.ToString())
        {
          return row.id;
        }
      }
      // 0 means no Transport row has the name, and the calling target field then receives 0.
      return 0;
    }

    /// <summary>
    /// Überprüfung, ob identischer Satz von Trinkwasserabfluss existiert
    /// </summary>
    /// <param name="manager">ISYBAU96-Manager</param>
    /// <param name="wasserverbrauch">ISYBAU-Wert</param>
    /// <param name="fremdwasseranteil">ISYBAU-Wert</param>
    /// <param name="stundenmittel">ISYBAU-Wert</param>
    /// <returns>ID des Parametersatzes, 0 wenn nicht vorhanden</returns>
    private int GetIDParametersatzTWAbfluss(ref ImportISYBAU96Manager manager,
      double wasserverbrauch,
      double fremdwasseranteil,
      double stundenmittel)
    {
      int intID = 0;
      foreach (KosimInventory.ParametersatzTWAbflussspendeRow row_ParameterTW in
        manager.managerInvent.dsKosimInventory.ParametersatzTWAbflussspende.Rows)
      {
        // All three values must match exactly as doubles. Periode.Get runs only when water use and
        // infiltration already match, and the stored period's XWertTag must equal stundenmittel.
        if (row_ParameterTW.SpezifischerWasserverbrauch == wasserverbrauch
          & row_ParameterTW.SpezifischerFremdwasseranfall == fremdwasseranteil
          && Periode.Get(ref manager.managerInvent, row_ParameterTW.IDPeriodeWasserverbrauch).XWertTag == stundenmittel)
        {
          return row_ParameterTW.id;
        }
      }

      // 0 tells CreateGebiet to create a new parameter set.
      return intID;
    }

    /// <summary>
    /// Überprüfung, ob entsprechende Gebietsperiode im Inventory vorhanden
    /// </summary>
    /// <param name="manager">ISYBANU96-Manager</param>
    /// <param name="stundenmittel">ISYBAU-Wert</param>
    /// <returns>ID der Gebietsperiode mit XWertTag = stundenmittel</returns>
    private int GetIDPeriode(ref ImportISYBAU96Manager manager, double stundenmittel)
    {
      int intID = 0;
      foreach (KosimInventory.PeriodeRow row_Periode in manager.managerInvent.dsKosimInventory.Periode.Rows)
      {
        // Returns the first period whose XWertTag equals stundenmittel exactly, regardless of its
        // name or calculation type, including periods that were in the inventory before this
        // export.
        if (row_Periode.XWertTag == stundenmittel)
        {
          return row_Periode.id;
        }
      }
      // 0 tells CreateParameterTWAbfluss to create a new period.
      return intID;
    }
    #endregion

    #region Gebe eine Protokollausgabe zurück

    /// <summary>
    /// In dieser Funktion wird eine Zusammenfassung der ImportISYBAU96-Sitzung erstellt.
    /// </summary>
    /// <param name="manager">Der ISYBAU96-Manager</param>
    public void Zusammenfassung(ref ImportISYBAU96Manager manager)
    {
      // The counts are the inventory table sizes after export, not the rows this run added, so
      // rows already in the inventory are included; tables with no rows are not mentioned.
      Protokoll.WriteStartUnterschrittXML(ImportISYBAU96Manager.rmStr.GetString("ZusammenfassungDesExports"));

      if (manager.managerInvent.dsKosimInventory.Schacht.Rows.Count > 0)
      {
        Protokoll.WriteInformationXML(
          string.Format(ImportISYBAU96Manager.rmStr.GetString("EsWurdenSchaechteAngelegt"), manager.managerInvent.dsKosimInventory.Schacht.Rows.Count.ToString()));
      }

      if (manager.managerInvent.dsKosimInventory.Transport.Rows.Count > 0)
      {
        Protokoll.WriteInformationXML(
          string.Format(ImportISYBAU96Manager.rmStr.GetString("EsWurdenTransportobjekteAngelegt"), manager.managerInvent.dsKosimInventory.Transport.Rows.Count.ToString()));
      }

      // Verzweigungen come only from SetIDZielSchacht, one per level of each chain.
      if (manager.managerInvent.dsKosimInventory.Verzweigung.Rows.Count > 0)
      {
        Protokoll.WriteInformationXML(
          string.Format(ImportISYBAU96Manager.rmStr.GetString("EsWurdenVerzweigungenAngelegt"), manager.managerInvent.dsKosimInventory.Verzweigung.Rows.Count.ToString()));
      }
      if (manager.managerInvent.dsKosimInventory.Gebiet.Rows.Count > 0)
      {
        Protokoll.WriteInformationXML(
          string.Format(ImportISYBAU96Manager.rmStr.GetString("EsWurdenGebieteAngelegt"), manager.managerInvent.dsKosimInventory.Gebiet.Rows.Count.ToString()));
      }
      if (manager.managerInvent.dsKosimInventory.Flaeche.Rows.Count > 0)
      {
        Protokoll.WriteInformationXML(
          string.Format(ImportISYBAU96Manager.rmStr.GetString("EsWurdenFlaechenAngelegt"), manager.managerInvent.dsKosimInventory.Flaeche.Rows.Count.ToString()));
      }
      // Counts parameter sets, including those shared by several Gebiete, so this can be lower
      // than the number of Gebiete.
      if (manager.managerInvent.dsKosimInventory.ParametersatzTWAbflussspende.Rows.Count > 0)
      {
        Protokoll.WriteInformationXML(
          string.Format(ImportISYBAU96Manager.rmStr.GetString("EsWurdenParameterTWAngelegt"), manager.managerInvent.dsKosimInventory.ParametersatzTWAbflussspende.Rows.Count.ToString()));
      }
      if (manager.managerInvent.dsKosimInventory.Periode.Rows.Count > 0)
      {
        Protokoll.WriteInformationXML(
          string.Format(ImportISYBAU96Manager.rmStr.GetString("EsWurdenPeriodenAngelegt"), manager.managerInvent.dsKosimInventory.Periode.Rows.Count.ToString()));
      }

      if (manager.managerInvent.dsKosimInventory.Mischwasserbauwerk.Rows.Count > 0)
      {
        Protokoll.WriteInformationXML(
          string.Format(ImportISYBAU96Manager.rmStr.GetString("EsWurdenMWBAngelegt"), manager.managerInvent.dsKosimInventory.Mischwasserbauwerk.Rows.Count.ToString()));
      }

      if (manager.managerInvent.dsKosimInventory.Regenrueckhaltebecken.Rows.Count > 0)
      {
        Protokoll.WriteInformationXML(
          string.Format(ImportISYBAU96Manager.rmStr.GetString("EsWurdenRRBAngelegt"), manager.managerInvent.dsKosimInventory.Regenrueckhaltebecken.Rows.Count.ToString()));
      }

      if (manager.managerInvent.dsKosimInventory.Klaeranlage.Rows.Count > 0)
      {
        Protokoll.WriteInformationXML(
          string.Format(ImportISYBAU96Manager.rmStr.GetString("EsWurdenKLAAngelegt"), manager.managerInvent.dsKosimInventory.Klaeranlage.Rows.Count.ToString()));
      }

      if (manager.managerInvent.dsKosimInventory.Einzeleinleiter.Rows.Count > 0)
      {
        Protokoll.WriteInformationXML(
          string.Format(ImportISYBAU96Manager.rmStr.GetString("EinzeleinleiterAngelegt"), manager.managerInvent.dsKosimInventory.Einzeleinleiter.Rows.Count.ToString()));
      }

      // Closes the summary sub-step opened at the start of this method.
      Protokoll.WriteEndUnterschrittXML();
    }
    #endregion

  }
}
