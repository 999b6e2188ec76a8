using System;
using Evdania.Kosim.Data.Inventory;

namespace Evdania.Kosim.View
{
	/// <summary>
	/// Allgemeine Berechnungen über das ganze Inventar.
	/// </summary>
	public static class HelperGeneral
	{
		/// <summary>
		/// Berechnet für alle Transportstrecken Fließzeit, Speicherkonstante, Vollfüllungsabfluss und hydraulischen
		/// Durchmesser mit dem Rechenkern, wie die Eigenschaften einer Strecke es einzeln tun (TransportLinkInfo).
		/// </summary>
		public static void BerechneFliesszeit(InventoryManager manager)
		{
			int deltaT_sek = (int)Simulationsgrunddaten.DeltaT_Sek(ref manager);
			foreach (KosimInventory.TransportRow row in manager.dsKosimInventory.Transport)
			{
				double fliesszeit, speicherkonstante, qVoll, hydraulischerDurchmesser, vN;
				int anzahlSpeicherN, bZulaessig, nN;
				KosimSimulation.BerechneFliesszeit(out fliesszeit, out speicherkonstante, out qVoll, out hydraulischerDurchmesser,
					out anzahlSpeicherN, out bZulaessig, out nN, out vN,
					deltaT_sek, (int)row.Profilhoehe, (int)row.Profilbreite, row.Profiltyp, row.Laenge, row.Betriebsrauheit,
					row.Sohlgefaelle, row.transportmodus, row.FliesszeitBerechnen);
				row.Hilf1 = nN;
				row.Hilf2 = Math.Round(vN, 3);
				row.Hilf3 = bZulaessig;
				row.Fliesszeit = Math.Round(fliesszeit, 2);
				row.AnzahlSpeicherN = anzahlSpeicherN;
				row.Speicherkonstante = speicherkonstante;
				row.QVoll = Math.Round(qVoll, 2);
				row.HydraulischerDurchmesser = Math.Round(hydraulischerDurchmesser, 2);
			}
		}
	}
}
