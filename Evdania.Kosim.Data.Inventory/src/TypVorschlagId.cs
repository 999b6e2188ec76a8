/*
 * No member is 0, so default(TypVorschlagId) is an unnamed value.
 */
namespace Evdania.Kosim.Data.Inventory
{
	public enum TypVorschlagId
	{
		Vorbelegung = 1,
		Regulaer = 1001
	}
}
