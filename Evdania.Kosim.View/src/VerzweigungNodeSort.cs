/*
 * Ranks the branching properties: name and description first, then the outflow curve, then each
 * target description directly before its share, and the three curve-output flags last.
 */
using System.Collections;
using System.Collections.Generic;

namespace Evdania.Kosim.View
{
	/// <summary>
	/// VerzweigungNodeSort sortiert die Verzweigungs-Properties
	/// </summary>
	internal class VerzweigungNodeSort: PropertySorter
	{

		/// <summary>
		/// Reihenfolge der Verzweigungs-Properties
		/// </summary>
		protected override void GetPropertyOrder(IDictionary<string, int> propertyOrder)
		{
			propertyOrder["Bezeichnung"] = 0;
			propertyOrder["Beschreibung"] = 1;

			propertyOrder["Ablaufkennlinie"] = 50;

			propertyOrder["DescriptionZiel1"] = 59;
			propertyOrder["Ablauf1"] = 60;

			propertyOrder["DescriptionZiel2"] = 61;
			propertyOrder["Ablauf2"] = 62;

			propertyOrder["GanglinieAblauf1"] = 70;
			propertyOrder["GanglinieAblauf2"] = 80;
			propertyOrder["GanglinieZulauf"] = 90;

		}
	}
}
