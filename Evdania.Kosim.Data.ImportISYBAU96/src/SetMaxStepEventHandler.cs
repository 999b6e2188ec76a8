/*
 * Delegate type for handlers that receive a maximum step count.
 */
namespace Evdania.Kosim.Data.ImportISYBAU96
{
	public delegate void SetMaxStepEventHandler(long maxStep);
}
