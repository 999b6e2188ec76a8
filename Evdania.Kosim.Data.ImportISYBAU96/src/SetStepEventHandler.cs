/*
 * Delegate type for parameterless handlers that signal one step.
 */
namespace Evdania.Kosim.Data.ImportISYBAU96
{
	public delegate void SetStepEventHandler();
}
