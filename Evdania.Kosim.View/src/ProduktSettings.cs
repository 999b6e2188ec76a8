using System.Configuration;
using Evdania.Kosim.Data.Inventory;

namespace Evdania.Kosim.View
{
	/// <summary>
	/// Produkteinstellungen des Benutzers, die vor dem Hauptfenster gelesen werden (Sprache).
	/// </summary>
	public sealed class ProduktSettings : ApplicationSettingsBase
	{
		private static readonly ProduktSettings instance = (ProduktSettings)Synchronized(new ProduktSettings());

		public static ProduktSettings Instance { get { return instance; } }

		[UserScopedSetting]
		[DefaultSettingValue("german")]
		public ESprache Sprache
		{
			get { return (ESprache)this["Sprache"]; }
			set { this["Sprache"] = value; }
		}
	}
}
