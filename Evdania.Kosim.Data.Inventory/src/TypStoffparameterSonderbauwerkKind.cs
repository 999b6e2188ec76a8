/*
 * Three choices coded 0 to 2; Absetzwirkung is the default.
 */
namespace Evdania.Kosim.Data.Inventory
{
	public enum TypStoffparameterSonderbauwerkKind
	{
		Absetzwirkung,
		Abbauleistung,
		Mindestkonzentration
	}
}
