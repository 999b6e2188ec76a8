using Evdania.Kosim.Data.Simulation;

namespace Evdania.Kosim.Data.Simulation
{
	/// <summary>
	/// Summary description for BauwerkSteuerung.
	/// </summary>
	public enum BauwerkSteuerungKind
	{
		/// <summary>
		/// Control is given either by a characteristic curve or by a matrix.
		/// </summary>
		Kennlinie = 0x0,
		Matrix = 0x1
	}
}
