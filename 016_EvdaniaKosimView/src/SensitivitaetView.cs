using System.Windows.Forms;

namespace Evdania.Kosim.View
{
	/// <summary>
	/// Ansicht des Modus Sensitivitätsuntersuchungen: Fläche der Ansicht im Projektfenster (die Untersuchungen
	/// selbst gehören zu 023, das noch nicht gebaut wird).
	/// </summary>
	public class SensitivitaetView : UserControl
	{
		private readonly KosimProject kosimProject;

		public SensitivitaetView(KosimProject kp)
		{
			kosimProject = kp;
		}
	}
}
