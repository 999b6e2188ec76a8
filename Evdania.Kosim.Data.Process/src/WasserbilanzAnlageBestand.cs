using System.Data;
using System.Resources;
using System.Windows.Forms;

using Evdania.IO;

namespace Evdania.Kosim.Data.Process
{
	///<summary>
	///	Klasse für Klartextobjekt Wasserbilanz Anlage
	///</summary>
	internal class WasserbilanzAnlageBestand : KosimObjekt
	{
		/// <summary>
		/// Gibt die Anzahl der Datensätze zurück.
		/// </summary>
		/// <param name="dsKosimProcess">Datenset.</param>
		/// <param name="sSimtyp">Simulationstyp.</param>
		/// <param name="iRL">Rechenlauf.</param>
		/// <returns>Anzahl der Datensätze</returns>
		public static int GetDSCount(ref KosimProcess dsKosimProcess, Simulationstyp sSimtyp, int iRL)
		{
			// The filter is empty, so every current row of WasserbilanzABZ is counted, regardless
			// of the simulation type and run passed in.
			string where = "";
			DataRow[] rows = dsKosimProcess.WasserbilanzABZ.Select(where, null, DataViewRowState.CurrentRows);
			return rows.Length;
		}

		#region Konstruktoren

        /// <summary>
		/// Konstruktor.
		/// </summary>
        public WasserbilanzAnlageBestand()
        {
        }
		#endregion

	}
}
