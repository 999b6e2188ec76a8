/*
 * Reads streams embedded as manifest resources in the assembly holding this class, choosing a
 * Misc, Html or Xsl name prefix per method. The constructor caches that assembly once, and each
 * getter adds its prefix to the given name, returning null when the resource is missing or the
 * lookup throws.
 */
using System.IO;
using System.Reflection;

namespace Evdania.Kosim.Data.Process.Stylesheets
{
	/// <summary>
	/// Goal : Ressources access class
	/// </summary>
	public class StylesheetManager
	{
		/// <summary>
		/// Set in the constructor, then read by every getter.
		/// </summary>
		private Assembly thisDll;

		public StylesheetManager()
		{
			GetAssembly();
		}

		private void GetAssembly() 
		{
			thisDll = Assembly.GetExecutingAssembly(); 
		}



		public System.IO.Stream GetRessourceFileMisc(string strResName) 
		{
			System.IO.Stream resstream = null;
			try
			{
				// For example, "a.xsl" is looked up as
				// "Evdania.Kosim.Data.Process.Stylesheets.Misc.a.xsl". The caller owns and
				// disposes the returned stream.
				resstream = thisDll.GetManifestResourceStream("Evdania.Kosim.Data.Process.Stylesheets.Misc." + strResName);
			}
			catch
			{
			}
			return resstream;
		}

		public System.IO.Stream GetRessourceFileHtml(string strResName) 
		{
			System.IO.Stream resstream = null;
			try
			{
				resstream = thisDll.GetManifestResourceStream("Evdania.Kosim.Data.Process.Stylesheets.Html." + strResName);
			}
			catch
			{
			}
			return resstream;
		}

		public System.IO.Stream GetRessourceFileXsl(string strResName) 
		{
			System.IO.Stream resstream = null;
			try
			{
				// Same lookup under the Xsl prefix; callers must check for null.
				resstream = thisDll.GetManifestResourceStream("Evdania.Kosim.Data.Process.Stylesheets.Xsl." + strResName);
			}
			catch
			{
			}
			return resstream;
		}
	}
}
