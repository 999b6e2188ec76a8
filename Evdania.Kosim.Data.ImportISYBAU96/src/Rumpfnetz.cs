/*
 * Builds core networks (Rumpfnetze) from the imported ISYBAU96 data and then removes the pipe
 * sections and shafts that lie outside them. Speichereinrichtung, Einzeleinleiter,
 * Gebietsauslaesse and Rueckstauebenen each follow the same path: pick a set of start names, trace
 * flow paths from each one while passing a combined list of shaft and structure names, flatten the
 * results, and remove repeated names. The remaining names are then registered as one IsybauSystem
 * group under a fixed label. Rueckstauebenen also sets the rueckstau flag on every Haltung row it
 * reaches. Superposition removes repeated entries across all IsybauSystemElement rows and then
 * hands over to Haltungen_Rumpfnetz, which deletes Haltung rows not in the combined network and
 * then unreferenced Schacht rows. Progress runs through the manager's SetMaxStep/SetStep pair, and
 * each method logs its outcome between WriteStartUnterschrittXML and WriteEndUnterschrittXML.
 */
using System;
using System.Data;
using System.Resources;
using System.Collections;
using Evdania.IO;
using Evdania.Kosim.Data.Inventory;

namespace Evdania.Kosim.Data.ImportISYBAU96
{
	#region Rumpfnetz
	/// <summary>
	/// Summary description for Rumpfnetz.
	/// </summary>
	public class Rumpfnetz
	{
		#region Bauwerke

		/// <summary>
		/// Traces from every storage structure. End shafts and special structure names are passed
		/// to each trace.
		/// </summary>
		public static void Speichereinrichtung( ref ImportISYBAU96Manager manager )
		{
			Protokoll.WriteStartUnterschrittXML(ImportISYBAU96Manager.rmStr.GetString("RumpfnetzSpeicherbauwerke"));
			ArrayList faden = new ArrayList();
			ArrayList sonderfaden = new ArrayList();
			ArrayList fadengesammelt = new ArrayList();
			ArrayList endschaechte = new ArrayList();
			ArrayList sonderbauwerknamen = new ArrayList();
			endschaechte = Find.GetEndschaechte(ref manager);
			sonderbauwerknamen = Find.GetSonderbauwerknamen(ref manager);
			sonderfaden.AddRange(endschaechte);
			sonderfaden.AddRange(sonderbauwerknamen);
			manager.SetMaxStep(manager.dsIsybau96.Speichereinrichtung.Rows.Count);
			foreach (ISYBAU96.SpeichereinrichtungRow srow in manager.dsIsybau96.Speichereinrichtung.Rows) 
			{
				// Each call returns a list whose entries are themselves ArrayLists, as the cast in
				// the next loop shows, so faden holds lists of lists rather than single names.
				faden.AddRange(Fliesswegverfolgung.GetFliesswege(ref manager, srow.name, sonderfaden, true));
				manager.SetStep();
			}
			// The progress maximum is reset before each phase, so the bar restarts for tracing,
			// then for flattening, then for deduplication.
			manager.SetMaxStep(faden.Count);
			for (int i = 0; i < faden.Count; i++) 
			{
				ArrayList faden2 = new ArrayList();
				faden2 = ((ArrayList)faden[i]);
				// Flattening step: for example, traced lists [A,B] and [B,C] give [A,B,B,C].
				fadengesammelt.AddRange(faden2);
				manager.SetStep();
			}
			// Removes repeated names by their string form and keeps the first occurrence. The cost
			// is quadratic in the number of names. Example: [A,B,B,C] gives [A,B,C], because at
			// i=1 the B at j=2 is removed and C then moves into index 2.
			if (fadengesammelt.Count > 1) 
			{
				manager.SetMaxStep(fadengesammelt.Count);
				for (int i = 0; i < fadengesammelt.Count; i++) 
				{
					if (fadengesammelt.Count > 1) 
					{
						for(int j=(i+1); j < fadengesammelt.Count; j++) 
						{
							if(fadengesammelt[i].ToString() == fadengesammelt[j].ToString())
							{
								fadengesammelt.RemoveAt(j);
								// RemoveAt shifts the next element into index j, so j steps back
								// to test it again. Without that, [B,B,B] would leave two Bs:
								// after removing index 1, j would jump to 2, which is past the new
								// end.
								j--;
							}
						}
					}
					manager.SetStep();
				}
			}
			// A group is created only when names remain, and the logged count is the number left
			// after deduplication.
			if(fadengesammelt.Count > 0) 
			{
				IsybauSystem.CreateIsybauSystem(ref manager, fadengesammelt, "Sonderbauwerke");
				Protokoll.WriteInformationXML(string.Format(ImportISYBAU96Manager.rmStr.GetString("EsWurdenHaltungenDiesemRumpfnetzZugeordnet"), fadengesammelt.Count.ToString()));
			} 
			else 
			{
				Protokoll.WriteInformationXML(ImportISYBAU96Manager.rmStr.GetString("EsWurdeKeinRumpfnetzFürDieSonderbauwerkeGeneriert"));
			}
			Protokoll.WriteEndUnterschrittXML();
		}

		#endregion
		#region Einzeleinleiter

		/// <summary>
		/// Same pipeline as Speichereinrichtung, but traces start at each single discharger's shaft
		/// name. The list passed to each trace also contains the single-discharger shafts
		/// themselves.
		/// </summary>
		public static void Einzeleinleiter( ref ImportISYBAU96Manager manager )
		{
			Protokoll.WriteStartUnterschrittXML(ImportISYBAU96Manager.rmStr.GetString("RumpfnetzEinzeleinleiter"));
			ArrayList faden = new ArrayList();
			ArrayList sonderfaden = new ArrayList();
			ArrayList fadengesammelt = new ArrayList();
			ArrayList endschaechte = new ArrayList();
			ArrayList sonderbauwerknamen = new ArrayList();
			ArrayList einzeleinleiterschaechte = new ArrayList();
			endschaechte = Find.GetEndschaechte(ref manager);
			sonderbauwerknamen = Find.GetSonderbauwerknamen(ref manager);
			einzeleinleiterschaechte = Find.GetEinzeleinleiterSchaechte(ref manager);
			sonderfaden.AddRange(endschaechte);
			sonderfaden.AddRange(sonderbauwerknamen);
			sonderfaden.AddRange(einzeleinleiterschaechte);
			manager.SetMaxStep(manager.dsIsybau96.Einzeleinleiter.Rows.Count);
			foreach (ISYBAU96.EinzeleinleiterRow srow in manager.dsIsybau96.Einzeleinleiter.Rows) 
			{
				faden.AddRange(Fliesswegverfolgung.GetFliesswege(ref manager, srow.schachtname, sonderfaden, true));
				manager.SetStep();
			}
			manager.SetMaxStep(faden.Count);
			for (int i = 0; i < faden.Count; i++) 
			{
				ArrayList faden2 = new ArrayList();
				faden2 = ((ArrayList)faden[i]);
				fadengesammelt.AddRange(faden2);
				manager.SetStep();
			}
			if (fadengesammelt.Count > 1) 
			{
				manager.SetMaxStep(fadengesammelt.Count);
				for (int i = 0; i < fadengesammelt.Count; i++) 
				{
					if (fadengesammelt.Count > 1) 
					{
						for(int j=(i+1); j < fadengesammelt.Count; j++) 
						{ 
							if(fadengesammelt[i].ToString() == fadengesammelt[j].ToString())
							{
								fadengesammelt.RemoveAt(j);
								j--;
							}
						}
					}
					manager.SetStep();
				}
			}
			if(fadengesammelt.Count > 0) 
			{
				IsybauSystem.CreateIsybauSystem(ref manager, fadengesammelt, "Einzeleinleiter");
				Protokoll.WriteInformationXML(string.Format(ImportISYBAU96Manager.rmStr.GetString("EsWurdenHaltungenDiesemRumpfnetzZugeordnet"), fadengesammelt.Count.ToString()));
			} 
			else 
			{
				Protokoll.WriteInformationXML(ImportISYBAU96Manager.rmStr.GetString("EsWurdeKeinRumpfnetzFürDieEinzeleinleiterGeneriert"));
			}
			Protokoll.WriteEndUnterschrittXML();
		}

		#endregion
		#region Gebietsauslaesse

		/// <summary>
		/// Same pipeline, with traces starting at each catchment's outlet name and the outlets
		/// added to the list passed to each trace.
		/// </summary>
		public static void Gebietsauslaesse( ref ImportISYBAU96Manager manager )
		{
			Protokoll.WriteStartUnterschrittXML(ImportISYBAU96Manager.rmStr.GetString("RumpfnetzGebietsauslaesse"));
			ArrayList faden = new ArrayList();
			ArrayList sonderfaden = new ArrayList();
			ArrayList fadengesammelt = new ArrayList();
			ArrayList endschaechte = new ArrayList();
			ArrayList sonderbauwerknamen = new ArrayList();
			ArrayList gebietsauslaesse = new ArrayList();
			endschaechte = Find.GetEndschaechte(ref manager);
			sonderbauwerknamen = Find.GetSonderbauwerknamen(ref manager);
			gebietsauslaesse = Find.GetGebietsauslaesse(ref manager);
			sonderfaden.AddRange(endschaechte);
			sonderfaden.AddRange(sonderbauwerknamen);
			sonderfaden.AddRange(gebietsauslaesse);
			manager.SetMaxStep(manager.dsIsybau96.TEGebiet.Rows.Count);
			foreach (ISYBAU96.TEGebietRow srow in manager.dsIsybau96.TEGebiet.Rows) 
			{
				// Catchments with an empty outlet name are skipped, but they still count one
				// progress step, so the step count matches the SetMaxStep value.
				if(srow.gebietsauslass != "")
				{
					faden.AddRange(Fliesswegverfolgung.GetFliesswege(ref manager, srow.gebietsauslass, sonderfaden, true));
				}
				manager.SetStep();
			}
			manager.SetMaxStep(faden.Count);
			for (int i = 0; i < faden.Count; i++) 
			{
				ArrayList faden2 = new ArrayList();
				faden2 = ((ArrayList)faden[i]);
				fadengesammelt.AddRange(faden2);
				manager.SetStep();
			}
			if (fadengesammelt.Count > 1) 
			{
				manager.SetMaxStep(fadengesammelt.Count);
				for (int i = 0; i < fadengesammelt.Count; i++) 
				{
					if (fadengesammelt.Count > 1) 
					{
						for(int j=(i+1); j < fadengesammelt.Count; j++) 
						{
							if(fadengesammelt[i].ToString() == fadengesammelt[j].ToString())
							{
								fadengesammelt.RemoveAt(j);
								j--;
							}
						}
					}
					manager.SetStep();
				}
			}
			if(fadengesammelt.Count > 0) 
			{
				IsybauSystem.CreateIsybauSystem(ref manager, fadengesammelt, "Gebietsanabindungen");
				Protokoll.WriteInformationXML(string.Format(ImportISYBAU96Manager.rmStr.GetString("EsWurdenHaltungenDiesemRumpfnetzZugeordnet"), fadengesammelt.Count.ToString()));
			} 
			else 
			{
				Protokoll.WriteInformationXML(ImportISYBAU96Manager.rmStr.GetString("EsWurdeKeinRumpfnetzFürDieGebietsanbindungenGeneriert"));
			}
			Protokoll.WriteEndUnterschrittXML();
		}

		#endregion

		#region Rückstauebenen

		/// <summary>
		/// Differs from the other builders in two ways: start shafts take the place of end shafts
		/// in the list, and tracing uses GetFliesswegeRueckstau with each storage's schwellenhoehe.
		/// That value is 0 from RowInit unless GetSchwellenhoehe set it earlier.
		/// </summary>
		public static  void Rueckstauebenen( ref ImportISYBAU96Manager manager )
		{
			Protokoll.WriteStartUnterschrittXML(ImportISYBAU96Manager.rmStr.GetString("RumpfnetzRueckstauebenen"));
			ArrayList faden = new ArrayList();
			ArrayList sonderfaden = new ArrayList();
			ArrayList fadengesammelt = new ArrayList();
			ArrayList startschaechte = new ArrayList();
			ArrayList sonderbauwerknamen = new ArrayList();
			startschaechte = Find.GetStartschaechte(ref manager);
			sonderbauwerknamen = Find.GetSonderbauwerknamen(ref manager);
			sonderfaden.AddRange(startschaechte);
			sonderfaden.AddRange(sonderbauwerknamen);
			manager.SetMaxStep(manager.dsIsybau96.Speichereinrichtung.Rows.Count);
			foreach (ISYBAU96.SpeichereinrichtungRow srow in manager.dsIsybau96.Speichereinrichtung.Rows) 
			{
				faden.AddRange(Fliesswegverfolgung.GetFliesswegeRueckstau(ref manager, srow.name, sonderfaden, srow.schwellenhoehe));
				manager.SetStep();
			}
			manager.SetMaxStep(faden.Count);
			for (int i = 0; i < faden.Count; i++) 
			{
				ArrayList faden2 = new ArrayList();
				faden2 = ((ArrayList)faden[i]);
				fadengesammelt.AddRange(faden2);
				manager.SetStep();
			}
			if (fadengesammelt.Count > 1) 
			{
				manager.SetMaxStep(fadengesammelt.Count);
				for (int i = 0; i < fadengesammelt.Count; i++) 
				{
					if (fadengesammelt.Count > 1) 
					{
						for(int j=(i+1); j < fadengesammelt.Count; j++) 
						{

							if(fadengesammelt[i].ToString() == fadengesammelt[j].ToString())
							{
								fadengesammelt.RemoveAt(j);
								j--;
							}
						}
					}
					manager.SetStep();
				}
			}
			if(fadengesammelt.Count > 0) 
			{
				IsybauSystem.CreateIsybauSystem(ref manager, fadengesammelt, "Rueckstauebenen");
				manager.SetMaxStep(fadengesammelt.Count);

				// For each collected name, every Haltung row is scanned, so the cost is names
				// times rows. The foreach casts each entry to string, so the list must hold only
				// strings or an InvalidCastException follows.
				foreach (string hroow in fadengesammelt) 
				{
					foreach (ISYBAU96.HaltungRow hrow in manager.dsIsybau96.Haltung.Rows) {
						if (hroow.ToString() == hrow.name.ToString()) {
							hrow.rueckstau = true;
						}
					}
					manager.SetStep();
				}
				Protokoll.WriteInformationXML(string.Format(ImportISYBAU96Manager.rmStr.GetString("EsWurdenHaltungenDiesemRumpfnetzZugeordnet"), fadengesammelt.Count.ToString()));
			} 
			else 
			{
				Protokoll.WriteInformationXML(ImportISYBAU96Manager.rmStr.GetString("EsWurdeKeinRumpfnetzFuerDieRueckstauebeneGeneriert"));
			}
			Protokoll.WriteEndUnterschrittXML();
		}

		#endregion
		#region Superposition

		/// <summary>
		/// Compares IsybauSystemElement rows by column 1 across all groups, deletes later repeats
		/// and counts them in anzahl.
		/// </summary>
		public static void Superposition( ref ImportISYBAU96Manager manager)
		{
			Protokoll.WriteStartUnterschrittXML(ImportISYBAU96Manager.rmStr.GetString("SuperpositionDerRumpfnetze"));
			int anzahl = 0;
			// With exactly one row neither branch logs anything. With zero or one row the method
			// still goes on to the pruning step.
			if (manager.dsIsybau96.IsybauSystemElement.Rows.Count > 1) 
			{
				manager.SetMaxStep(manager.dsIsybau96.IsybauSystemElement.Rows.Count);
				for (int i = 0; i < manager.dsIsybau96.IsybauSystemElement.Rows.Count; i++) 
				{
					if (manager.dsIsybau96.IsybauSystemElement.Rows.Count > 1) 
					{
						for(int j=(i+1); j < manager.dsIsybau96.IsybauSystemElement.Rows.Count; j++) 
						{
							if(
								manager.dsIsybau96.IsybauSystemElement.Rows[i].ItemArray[1].ToString() == 
								manager.dsIsybau96.IsybauSystemElement.Rows[j].ItemArray[1].ToString())
							{
								Protokoll.WriteInformationXML("Haltung '" + manager.dsIsybau96.IsybauSystemElement.Rows[j].ItemArray[1].ToString() + "' lag mehrfach vor und wird gelöscht.");
								// Stepping j back assumes the deleted row leaves Rows.
								// DataRow.Delete does this for rows added since the last
								// AcceptChanges. Example: rows H1,H2,H1 cause the third row to be
								// removed, and anzahl becomes 1.
								manager.dsIsybau96.IsybauSystemElement.Rows[j].Delete();
								anzahl++;
								j--;
							}
						}
					}
					manager.SetStep();
				}
				Protokoll.WriteInformationXML(string.Format(ImportISYBAU96Manager.rmStr.GetString("EsLagenUeberlagerungenVor"), anzahl.ToString()));
				Protokoll.WriteInformationXML(string.Format(ImportISYBAU96Manager.rmStr.GetString("ImGesamtenRumpfnetzSindHaltungenEnthalten"), manager.dsIsybau96.IsybauSystemElement.Rows.Count.ToString()));
			} 
			else if (manager.dsIsybau96.IsybauSystemElement.Rows.Count == 0) 
			{
				Protokoll.WriteInformationXML(ImportISYBAU96Manager.rmStr.GetString("MsgKeinRumpfnetz"));
			}
			Protokoll.WriteEndUnterschrittXML();
			// Pruning always follows. With no elements at all, every Haltung name passes the
			// filter in Haltungen_Rumpfnetz and is deleted.
			Haltungen_Rumpfnetz(ref manager);
		}


	    /// <summary>
	    /// Starts from all Haltung names and removes each one that equals an element's wert. The
	    /// names left over are deleted with Haltung.DeleteRow(..., true).
	    /// </summary>
	    private static void Haltungen_Rumpfnetz(ref ImportISYBAU96Manager manager)
		{
			ArrayList haltungen = new ArrayList();
			haltungen = Find.GetHaltungsnamen(ref manager);
			manager.SetMaxStep(manager.dsIsybau96.IsybauSystemElement.Rows.Count);
			foreach ( ISYBAU96.IsybauSystemElementRow irow in manager.dsIsybau96.IsybauSystemElement.Rows )
			{
				for (int i=0; i < haltungen.Count;i++) 
				{
					if(irow.wert.ToString() == haltungen[i].ToString()) {
						haltungen.RemoveAt(i);
						// Stepping i back after RemoveAt removes every occurrence of a matching
						// name, not just the first.
						i--;
					}
				}
				manager.SetStep();
			}
			manager.SetMaxStep(haltungen.Count);
			for (int i = 0; i < haltungen.Count; i++) 
			{
				Haltung.DeleteRow(ref manager, haltungen[i].ToString(), true);
				manager.SetStep();
			}
			// Shaft cleanup runs last, after the Haltung deletions above.
			Schacht.DeleteRow(ref manager);
		}

		#endregion
	}
	#endregion
}
