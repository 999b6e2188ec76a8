/*
 * Holds help topic identifiers as static strings, one per named topic.
 */
namespace Evdania.Updater
{
	public class EvdaniaHelpTopicId
	{
		#region "Konstanten für HelpTopicIds"
		public static string Einstellungen = "1074";

		public static string UpdatesHerunterladen = "2066";
		#endregion "Konstanten für HelpTopicIds" 
	}
}
