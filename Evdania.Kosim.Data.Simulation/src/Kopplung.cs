namespace Evdania.Kosim.Data.Simulation
{
	/// <summary>
	/// The callbacks below return an int status to the caller.
	/// </summary>
	public delegate int CallBack(int param);

	public delegate int CallBack2(string param);

	/// <summary>
	/// In the Sim callbacks, kennung carries a KennungSimulationsclient value that says what param
	/// means.
	/// </summary>
	public delegate int CallBackSimChar(int kennung, string param);

	public delegate int CallBackSimDouble(int kennung, double param);

	public delegate int CallBackSimInt(int kennung, int param);

	/// <summary>
	/// Codes are grouped by range: 1–3 simulation events, 10–13 progress bar, 20–21 runs, 30–50
	/// text output, 120–131 optimisation cycles. Keep each value unchanged because the client
	/// matches on the number.
	/// </summary>
	public enum KennungSimulationsclient
	{
		/// <summary>Sent at the beginning of a simulation</summary>
		Simulationsbeginn = 1,
		/// <summary>Sent at the end of a simulation</summary>
		Simulationsende = 2,
		/// <summary>Sent for every time step</summary>
		AktuellerZeitpunkt = 3,
		/// <summary>bei Progressbar</summary>
		MinimumwertProgressbar = 10,
		/// <summary>bei Progressbar</summary>
		MaximumwertProgressbar = 11,
		/// <summary>bei Progressbar</summary>
		StepProgressbar = 12,
		/// <summary>bei Progressbar</summary>
		AktuellerWertProgressbar = 13,   
		/// <summary>
		/// Aktueller Rechenlauf
		/// </summary>
		RechenlaufAktuell = 20,
		/// <summary>
		/// Maximaler Rechenlauf
		/// </summary>
		RechenlaufMax = 21,
		/// <summary>
		/// Statusanzeige
		/// </summary>
		Statustext = 30,
		/// <summary>
		/// Modusanzeige (Simulation/Optimierung)
		/// </summary>
		Modus = 40,
		/// <summary>
		/// Messageausgabe für Information
		/// </summary>
		Protokoll = 50,
		//Fertige Simulationen je Zyklus
		/// <summary>
		/// Fertige Simulationen je Zyklus (Aktuell)
		/// </summary>
		ZyklusAktuell = 120,
		/// <summary>
		/// Fertige Simulationen je Zyklus (Maximal)
		/// </summary>
		ZyklusMax = 121,
		/// <summary>
		/// Anzahl der erfolglosen Simulationen
		/// </summary>
		AnzahlErfolgloseSimulationen = 122,
		/// <summary>
		/// Reports fitness improvements relative to the start and per cycle during optimisation.
		/// </summary>
		VerbesserungFitnessAusgang = 130,
		VerbesserungFitnessZyklus = 131,
		/// <summary>
		/// Signals cancellation.
		/// </summary>
		Abbruch = 999
	}
	
	/// <summary>
	/// Pairs a string buffer with its size for passing text to the client.
	/// </summary>
	public struct StrStructAnsi 
	{
		public string buffer;

		public int size;
	}
}
