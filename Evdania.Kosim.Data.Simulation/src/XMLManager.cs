/*
 * Builds the Mofa inventory from the Kosim inventory held by a SimulationManager. Write first runs
 * the target-ID step on Transport and Knoten. It then calls the static Write of each data class in
 * a fixed sequence, handing each the same manager. The manager reaches this class only through the
 * constructor and is stored in the manager field inherited from FormatManager, so Write relies on
 * the constructor having set it.
 */
using Evdania.Kosim.Data.Simulation;

namespace Evdania.Kosim.Data.Simulation
{
  /// <summary>
  /// Summary description for XMLManager.
  /// </summary>
  internal class XMLManager : FormatManager
  {
    internal XMLManager(ref SimulationManager manager)
    {
      this.manager = manager;
    }

    internal void Write()
    {
      // This step runs before every table writer, so any writer that reads the target IDs of
      // transports or nodes sees the changed values rather than the loaded ones.
      TransformIDZiel();

			BauwerkSteuerung.Write(ref manager);
			Einzeleinleiter.Write(ref manager);
			Firmendaten.Write(ref manager);
			Flaeche.Write(ref manager);
			Gebiet.Write(ref manager);
			Aussengebiet.Write(ref manager);
			Kennlinie.Write(ref manager);
			KennlinieElement.Write(ref manager);
			Leistungsstufe.Write(ref manager);
			LeistungsstufeElement.Write(ref manager);
			Schaltstufe.Write(ref manager);
			Klaeranlage.Write(ref manager);
			Mischwasserbauwerk.Write(ref manager);
			Mulde.Write(ref manager);
			OptimierungKriterium.Write(ref manager);
			OptimierungParameter.Write(ref manager);
			OptimierungSet.Write(ref manager);
			ParametersatzAbflussBefestigt.Write(ref manager);
			ParametersatzAbflussNatuerlich.Write(ref manager);
			ParametersatzAbflussUnbefestigt.Write(ref manager);
			ParametersatzTWAbflussspende.Write(ref manager);
			Periode.Write(ref manager);
			PGanglinie.Write(ref manager);
			PGanglinieElement.Write(ref manager);
			Projektdaten.Write(ref manager);
			Pumpe.Write(ref manager);
			Rechenlaufdaten.Write(ref manager);
			Regenrueckhaltebecken.Write(ref manager);
			Regenschreiber.Write(ref manager);
			Regenwasserbehandlung.Write(ref manager);
			Regenwassernutzung.Write(ref manager);
			Rigole.Write(ref manager);
			Schacht.Write(ref manager);
			Simulationsgrunddaten.Write(ref manager);
			Stoffgroessen.Write(ref manager);
			StoffparameterSonderbauwerk.Write(ref manager);
			StoffparameterSonderbauwerkElement.Write(ref manager);
			StoffRW.Write(ref manager);
			StoffRWElement.Write(ref manager);
			StoffTW.Write(ref manager);
			StoffTWElement.Write(ref manager);
			Transport.Write(ref manager);
			Verdunstung.Write(ref manager);
			Verzweigung.Write(ref manager);
			Zeitreihe.Write(ref manager);
			ZeitreiheElement.Write(ref manager);
		}

		/// <summary>
		/// Transport is handled before Knoten, and both act on the same manager.
		/// </summary>
		private void TransformIDZiel()
		{
			Transport.SetCurrentIDZielToSucessorZiel(ref manager);
			Knoten.SetCurrentIDZielToSucessorZiel(ref manager);
		}
	}
}
