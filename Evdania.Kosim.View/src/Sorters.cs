/*
 * Declares seventeen sorter types, each an empty subclass of BaseSorter. None of them overrides or
 * adds a member, so every one sorts exactly as BaseSorter does, and any change to BaseSorter
 * reaches all of them.
 */
namespace Evdania.Kosim.View
{
	// Sorter der Info-Objekte ohne eigene Reihenfolge: die Eigenschaften stehen in der Reihenfolge ihrer Klasse.
	internal class MonatsfaktorenInfoSort : BaseSorter { }
	internal class PGanglinieSort : BaseSorter { }
	internal class PeriodeSort : BaseSorter { }
	internal class PumpeNodeSort : BaseSorter { }
	internal class RegenrueckhaltebeckenNodeSort : BaseSorter { }
	internal class RegenrueckhaltebeckenOptimierungSort : BaseSorter { }
	internal class RegenschreiberSort : BaseSorter { }
	internal class RegenwasserbehandlungNodeSort : BaseSorter { }
	internal class RegenwassernutzungNodeSort : BaseSorter { }
	internal class RigoleNodeSort : BaseSorter { }
	internal class SchachtNodeSort : BaseSorter { }
	internal class SimulationsgrunddatenSort : BaseSorter { }
	internal class StoffRWElementSort : BaseSorter { }
	internal class StoffTWElementSort : BaseSorter { }
	internal class StoffgroesseSort : BaseSorter { }
	internal class TransportLinkSort : BaseSorter { }
	internal class ZeitreiheSort : BaseSorter { }
}
