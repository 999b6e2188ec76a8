/*
 * Delegate type for handlers that receive an action message string.
 */
namespace Evdania.Kosim.Data.ImportISYBAU96
{
	public delegate void SetActionMsgEventHandler(string action);
}
