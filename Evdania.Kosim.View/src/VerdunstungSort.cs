/*
 * Sets the grid order of the evaporation properties by writing a rank for each property name into
 * the dictionary that PropertySorter supplies. Lower ranks come first, so name and description
 * lead and the two curve pickers come last.
 */
using System.Collections;
using System.Collections.Generic;

namespace Evdania.Kosim.View
{
	/// <summary>
	/// VerdunstungSort sortiert die Verdunstungs-Properties
	/// </summary>
	internal class VerdunstungSort: PropertySorter
	{

		/// <summary>
		/// Reihenfolge der Verdunstungs-Properties
		/// </summary>
		protected override void GetPropertyOrder(IDictionary<string, int> propertyOrder)
		{
			propertyOrder["Bezeichnung"] = 0;
			propertyOrder["Beschreibung"] = 1;
			propertyOrder["Verdunstungstyp"] = 2;

			propertyOrder["Verdunstungswert"] = 4;
			propertyOrder["EinheitVerdunstung"] = 5;

			propertyOrder["Jahresgang"] = 6;
			propertyOrder["Tagesgang"] = 7;
			propertyOrder["Verdunstung bei Regen"] = 8;

			propertyOrder["Jahresganglinie"] = 9;
			propertyOrder["Tagesganglinie"] = 10;
		}
	}
}
