/*
 * Answers lookups against the ISYBAU96 dataset held by the manager. GetRowsByFilter selects the
 * rows of one table whose column exactly matches a key, with a switch string choosing the table
 * and column. The Get… list methods walk a whole table and collect one column of every row into an
 * ArrayList. The flow tracing and coarse-network code call GetRowsByFilter again and again with
 * shaft or Haltung names, and use the start and end lists to seed and stop their searches. Nothing
 * is cached, so each call sees rows that earlier steps added or deleted.
 */
using System;
using System.Data;
using System.Collections;

namespace Evdania.Kosim.Data.ImportISYBAU96
{
	public class Find
	{ 
		/// <summary>
		/// Builds a DataTable.Select filter of the form column = 'key' and sorts by the given
		/// column. For example, schalter "VonSchachtname" with key S12 returns every Haltung whose
		/// vonSchachtname is S12, which are the Haltungen leaving that shaft. A schalter that
		/// matches none of the branches leaves array null, so the method returns null.
		/// </summary>
		public static DataRow[] GetRowsByFilter(ref ImportISYBAU96Manager manager, string suchkey, string schalter)
		{
			string filter,sort;
			DataRow[] array = null;
			// Doubles each single quote so that the key stays inside the quoted filter literal;
			// A'1 becomes A''1.
			if (suchkey != null) suchkey = suchkey.Replace("'", "''");
			if (schalter=="Schacht")  // Schachtname
			{
				filter = "name" + " = '" + suchkey.ToString() + "'";
				sort = "name";
				array = manager.dsIsybau96.Schacht.Select(filter, sort);
			}
			else if (schalter=="Haltung")  // Haltungsname
			{
				filter = "name" + " = '" + suchkey.ToString() + "'";
				sort = "name";
				array = manager.dsIsybau96.Haltung.Select(filter, sort);
			}
			else if (schalter=="BisSchachtname")  //bisSchachtname
			{
				filter = "bisSchachtname" + " ='" + suchkey.ToString() + "'";
				sort = "bisSchachtname";
				array = manager.dsIsybau96.Haltung.Select(filter, sort);
			}
			else if (schalter=="VonSchachtname")  //VonSchachtname
			{
				filter = "vonSchachtname" + " ='" + suchkey.ToString() + "'";
				sort = "vonSchachtname";
				array = manager.dsIsybau96.Haltung.Select(filter, sort);
			}
			else if (schalter=="SB")  //Sonderbauwerk
			{
				filter = "name" + " = '" + suchkey.ToString() + "'";
				sort = "name";
				array = manager.dsIsybau96.Speichereinrichtung.Select(filter, sort);
			}
			else if (schalter=="HaltungenzumTEGebiet")  //Haltungen fuer das TEGebiet
			{
				filter = "gebietsname" + " ='" + suchkey.ToString() + "'";
				sort = "name";
				array = manager.dsIsybau96.Haltung.Select(filter, sort);
			}
			else if (schalter=="Rueckstauhaltungen")  // Rueckstauebene
			{
				// Selects the system elements grouped under the given system name, ordered by
				// wert; Grobnetz passes "Rueckstauebenen" here.
				filter = "nameSystem" + " ='" + suchkey.ToString() + "'";
				sort = "wert";
				array = manager.dsIsybau96.IsybauSystemElement.Select(filter, sort);
			}
			else if (schalter=="Ueberlaufverweise")  // Überlaufverweise
			{
				filter = "nameSystem" + " ='" + suchkey.ToString() + "'";
				sort = "nameSystem";
				array = manager.dsIsybau96.IsybauSystemElement.Select(filter, sort);
			}
			else if (schalter=="Ueberlaeufe")  // Überläufe
			{
				filter = "name" + " ='" + suchkey.ToString() + "'";
				sort = "name";
				array = manager.dsIsybau96.Ueberlauf.Select(filter, sort);
			}
			return array;
		}

		/// <summary>
		/// Collects the bisSchachtname of every Haltung that has no child rows in the
		/// Haltungsnachgaenger relation; these are the shafts where downstream tracing stops. A
		/// shaft reached by several such Haltungen is added once per Haltung.
		/// </summary>
		public static ArrayList GetEndschaechte(ref ImportISYBAU96Manager manager)
		{
			ArrayList abflussfrei			= new ArrayList();
			foreach (ISYBAU96.HaltungRow rowHaltung in manager.dsIsybau96.Haltung.Rows)
			{
				DataRow[] childrows = rowHaltung.GetChildRows("Haltungsnachgaenger");
				if (childrows.Length == 0)
				{
					abflussfrei.Add(rowHaltung.bisSchachtname);
				}
			}
			return abflussfrei;
		}


		/// <summary>
		/// Works like GetEndschaechte but over the Haltungsvorgaenger relation. It collects the
		/// vonSchachtname of Haltungen with no child rows there, which serve as starting points for
		/// downstream tracing.
		/// </summary>
		public static ArrayList GetStartschaechte(ref ImportISYBAU96Manager manager)
		{
			ArrayList startschaechte		= new ArrayList();
			foreach (ISYBAU96.HaltungRow rowHaltung in manager.dsIsybau96.Haltung.Rows)
			{
				DataRow[] childrows = rowHaltung.GetChildRows("Haltungsvorgaenger");
				if (childrows.Length == 0)
				{
					startschaechte.Add(rowHaltung.vonSchachtname);
				}
			}
			return startschaechte;
		}


		/// <summary>
		/// Returns the name of every Speichereinrichtung row. GetKlaeranlagenamen and
		/// GetEinleitstellenamen below read the same table and column, so all three return the same
		/// names.
		/// </summary>
		public static ArrayList GetSonderbauwerknamen(ref ImportISYBAU96Manager manager)
		{
			ArrayList sonderbauwerke		= new ArrayList();
			foreach (ISYBAU96.SpeichereinrichtungRow row in manager.dsIsybau96.Speichereinrichtung.Rows)
			{
				sonderbauwerke.Add(row.name);
			}
			return sonderbauwerke;
		}


		public static ArrayList GetKlaeranlagenamen(ref ImportISYBAU96Manager manager)
		{
			ArrayList klaeranlagen			= new ArrayList();
			foreach (ISYBAU96.SpeichereinrichtungRow row in manager.dsIsybau96.Speichereinrichtung.Rows)
			{
				klaeranlagen.Add(row.name);
			}
			return klaeranlagen;
		}


		public static ArrayList GetEinleitstellenamen(ref ImportISYBAU96Manager manager)
		{
			ArrayList einleitstellen		= new ArrayList();
			foreach (ISYBAU96.SpeichereinrichtungRow row in manager.dsIsybau96.Speichereinrichtung.Rows)
			{
				einleitstellen.Add(row.name);
			}
			return einleitstellen;
		}


		public static ArrayList GetTEGebietsnamen(ref ImportISYBAU96Manager manager)
		{
			ArrayList tegebiete				= new ArrayList();
			foreach (ISYBAU96.TEGebietRow row in manager.dsIsybau96.TEGebiet.Rows)
			{
				tegebiete.Add(row.name);
			}
			return tegebiete;
		}


		public static ArrayList GetEinzeleinleiterSchaechte(ref ImportISYBAU96Manager manager)
		{
			ArrayList einzeleinleiter		= new ArrayList();
			foreach (ISYBAU96.EinzeleinleiterRow row in manager.dsIsybau96.Einzeleinleiter.Rows)
			{
				einzeleinleiter.Add(row.schachtname);
			}
			return einzeleinleiter;
		}


		public static ArrayList GetGebietsauslaesse(ref ImportISYBAU96Manager manager)
		{
			ArrayList gebietsauslaesse		= new ArrayList();
			foreach (ISYBAU96.TEGebietRow row in manager.dsIsybau96.TEGebiet.Rows)
			{
				gebietsauslaesse.Add(row.gebietsauslass);
			}
			return gebietsauslaesse;
		}


		/// <summary>
		/// Returns the name of every Haltung row, in table order.
		/// </summary>
		public static ArrayList GetHaltungsnamen(ref ImportISYBAU96Manager manager)
		{
			ArrayList gebietsauslaesse		= new ArrayList();
			foreach (ISYBAU96.HaltungRow row in manager.dsIsybau96.Haltung.Rows)
			{
				gebietsauslaesse.Add(row.name);
			}
			return gebietsauslaesse;
		}
	}
}
