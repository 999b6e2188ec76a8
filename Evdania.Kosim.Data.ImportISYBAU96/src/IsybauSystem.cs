/*
 * Stores named groups of values in the IsybauSystem table, with one IsybauSystemElement row per
 * value, linked by the group name held in nameSystem. Both Create overloads build the parent row
 * first but add it to its table only after all element rows have been added. Each element advances
 * the manager's progress bar by one step. The first overload fixes art to Rumpfnetz and logs each
 * added value; the second takes art as given and logs nothing. Clear empties both tables together.
 */
using System;
using System.Collections;
using System.Resources;
using Evdania.IO;

namespace Evdania.Kosim.Data.ImportISYBAU96
{
	/// <summary>
	/// Zusammenfassung für IsybauSystem.
	/// </summary>
	public class IsybauSystem
	{

		/// <summary>
		/// Both tables are emptied together, so no element rows remain whose nameSystem points at a
		/// removed system row.
		/// </summary>
		public static void Clear(ref ImportISYBAU96Manager manager)
		{
			manager.dsIsybau96.IsybauSystem.Clear();
			manager.dsIsybau96.IsybauSystemElement.Clear();
		}

		/// <summary>
		/// Gives the row an empty name and an art of 0 before the callers overwrite both with the
		/// real values.
		/// </summary>
		private static void RowInit_IsybauSystem(ref ISYBAU96.IsybauSystemRow row)
		{
			row.name = "";
			row.art = 0;
		}

		private static void RowInit_IsybauSystemElement(ref ISYBAU96.IsybauSystemElementRow row)
		{
			row.nameSystem = "";
			row.wert = "";
		}
		

		public enum Art
		{
			Rumpfnetz,
			Ueberlauf
		}

		/// <summary>
		/// Each element's wert is the ToString of the list entry. With an empty list, only the
		/// system row is added and SetMaxStep receives 0.
		/// </summary>
		public static void CreateIsybauSystem(ref ImportISYBAU96Manager manager, ArrayList elemente, string schalter)
		{
			ISYBAU96.IsybauSystemRow rw = manager.dsIsybau96.IsybauSystem.NewIsybauSystemRow();
			RowInit_IsybauSystem(ref rw);
			rw.name = schalter;
			rw.art = (int)Art.Rumpfnetz;
			manager.SetMaxStep(elemente.Count);
			for (int i = 0; i < elemente.Count; i++)
			{
				ISYBAU96.IsybauSystemElementRow element = manager.dsIsybau96.IsybauSystemElement.NewIsybauSystemElementRow();
				RowInit_IsybauSystemElement(ref element);
				element.nameSystem= schalter;
				element.wert = elemente[i].ToString();	
				Protokoll.WriteInformationXML(string.Format(ImportISYBAU96Manager.rmStr.GetString("HaltungWurdeHinzugefuegt"), elemente[i].ToString()));
				manager.dsIsybau96.IsybauSystemElement.AddIsybauSystemElementRow(element);
				manager.SetStep();
			}
			manager.dsIsybau96.IsybauSystem.AddIsybauSystemRow(rw);
		}

		/// <summary>
		/// Same row layout as the overload above, but art comes from the caller and no protocol
		/// entry is written per element.
		/// </summary>
		public static void CreateIsybauSystem(ref ImportISYBAU96Manager manager, int art, string name, ArrayList elemente)
		{
			ISYBAU96.IsybauSystemRow rw = manager.dsIsybau96.IsybauSystem.NewIsybauSystemRow();
			RowInit_IsybauSystem(ref rw);
			rw.name = name;
			rw.art = art;
			manager.SetMaxStep(elemente.Count);
			for (int i = 0; i < elemente.Count; i++)
			{
				ISYBAU96.IsybauSystemElementRow element = manager.dsIsybau96.IsybauSystemElement.NewIsybauSystemElementRow();
				RowInit_IsybauSystemElement(ref element);
				element.nameSystem = name;
				element.wert = elemente[i].ToString();	
				manager.dsIsybau96.IsybauSystemElement.AddIsybauSystemElementRow(element);
				manager.SetStep();
			}
			manager.dsIsybau96.IsybauSystem.AddIsybauSystemRow(rw);
		}

	}
}
