/*
 * Enumeration of Einzeleinleiter kinds, with TW as its sole member at zero.
 */
using Evdania.Kosim.Data.Simulation;

namespace Evdania.Kosim.Data.Simulation
{
	public enum EinzeleinleiterKind
	{
		TW = 0x0,
	}
}
