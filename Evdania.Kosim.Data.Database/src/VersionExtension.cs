using System;

namespace Evdania.Kosim.Data.Database
{
	/// <summary>
	/// Erweiterung Framework-Klasse <see cref="Version"/>
	/// </summary>
	internal static class VersionExtension
	{
		/// <summary>
		/// Die Version, wie KOSIM sie vergleicht: "Major.Minor.Build" (X.X.X.x nur bis X.X.X); null ohne Version.
		/// </summary>
		public static string ToKosimString(this Version version)
		{
			if (version == null)
				return null;
			return string.Format("{0}.{1}.{2}", version.Major, version.Minor, Math.Max(version.Build, 0));
		}
	}
}
