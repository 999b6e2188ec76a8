namespace Evdania.Kosim.View
{
	/// <summary>
	/// Bemessungsparameter nach A 102 (Texte in BaseInfoResX/A102ParameterInfo): die Parameter der Basisklasse,
	/// alle bearbeitbar.
	/// </summary>
	public class A102ParameterInfo : ParameterInfoBase
	{
		public override void Init()
		{
			AddProperties(false);
		}
	}
}
