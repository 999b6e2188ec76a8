namespace Evdania.Kosim.Misc.CustomControls.BaseClasses.Progress
{
	/// <summary>
	/// Receives the progress of a long operation (e.g. rebuilding the diagram of a project): Begin with the range,
	/// StepTo for each step reached, End when done.
	/// </summary>
	public interface IProgressCallback
	{
		void Begin(int minimum, int maximum);

		void StepTo(int val);

		void End();
	}
}
