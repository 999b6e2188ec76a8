/*
 * Creates plugin objects by reflection from a DLL in the executable's folder, returning default(T)
 * instead of throwing when the type is missing, cannot be built, or does not cast to T. GetDll
 * first reuses an assembly already loaded in the AppDomain before loading from disk, and
 * ExistAssembly lets callers check for the file first.
 */
using System;
using System.IO;
using Evdania.Viewer;
using System.Reflection;

namespace Evdania.Viewer
{
	/// <summary>
	/// Zusammenfassung für ExtraFabrik.
	/// </summary>
	public class ExtraFabrik
	{

    public static T GetInterface<T>(string dllName, string klassenName)
    {
      Assembly assembly = GetDll(dllName);

      T ti = default(T);
      // Errors from GetDll are not caught here, so a missing DLL still throws; only creation and
      // cast failures fall back to default.
      try 
      {
         // CreateInstance returns null for an unknown type name, so a reference-type T then comes
         // back as null.
         ti = (T)assembly.CreateInstance(klassenName);
      }
      catch
      {
         ti = default(T);
      }
      return ti;
    }
       
    public static T GetInterface<T>(string dllName, string klassenName, object[] constructorArgs)
    {
      Assembly assembly = GetDll(dllName);

      T ti = default(T);
      try 
      {
        // The true makes the type-name lookup case-insensitive, and constructorArgs picks the
        // matching constructor.
        ti = (T)assembly.CreateInstance(klassenName,true, BindingFlags.Default, null, constructorArgs, null, null);
      }
      catch
      {
        ti = default(T);
      }
      return ti;
    }
    
    private static Assembly GetDll(string dllName)
    {
      Assembly assembly = null;
			// The name is compared against the full assembly display name, not against a file
			// name.
			foreach (Assembly ass in AppDomain.CurrentDomain.GetAssemblies())
      {
        if (ass.FullName == dllName)
        {
          assembly = ass;
          break;
        }
      }
      if (assembly == null)
      {
        assembly = Assembly.LoadFrom(new FileInfo(Assembly.GetExecutingAssembly().Location).DirectoryName+"\\"+dllName);
      }
      return assembly;
		}

    public static bool ExistAssembly(string dllName)
    {
      return File.Exists(new FileInfo(Assembly.GetExecutingAssembly().Location).DirectoryName + "\\" + dllName);
    }	}
}
