/*
 * Creates the viewer manager by reflection, so callers get an IViewer2Fog without referencing the
 * implementing assembly at compile time. GetViewer2Fog names the assembly file and class.
 * GetInterface obtains the assembly through GetDll and instantiates the class. Errors during
 * instantiation or casting yield null rather than an exception. ExistAssembly lets callers check
 * beforehand whether an assembly file sits beside this one.
 */
using System;
using System.IO;
using System.Reflection;

namespace Evdania.Viewer.ManagerInterface
{
	/// <summary>
	/// Zur Verwaltung der Objekte des Viewers
	/// </summary>
	public class ViewerManagerFabrik
	{
		#region Public methods

        public static IViewer2Fog GetViewer2Fog(string configPath, string logfile)
		{
            // configPath and logfile go to the ViewerManager constructor in this order; null means
            // the class could not be created or does not implement IViewer2Fog.
            return GetInterface<IViewer2Fog>("HE-Viewer.Core.dll", "Evdania.Viewer.Core.ViewerManager", new object[] { configPath, logfile });
        }

		#endregion

        #region Private methods

        private static T GetInterface<T>(string dllName, string klassenName)
        {
            Assembly ass = GetDll(dllName);

            T iNewRef;

            iNewRef = default(T);
            try
            {
                iNewRef = (T)ass.CreateInstance(klassenName);
            }
            catch 
            {
                iNewRef = default(T);
            }

            return iNewRef;
        }

        private static T GetInterface<T>(string dllName, string klassenName, object[] constructorArgs)
        {
            Assembly ass = GetDll(dllName);

            T iNewRef;

            iNewRef = default(T);
            try
            {
                // Type names match ignoring case; an unknown class makes CreateInstance return
                // null, which the cast passes through unchanged.
                iNewRef = (T)ass.CreateInstance(klassenName, true, System.Reflection.BindingFlags.Default, null,
                              constructorArgs, null, null);
            }
            catch
            {
                iNewRef = default(T);
            }

            return iNewRef;
        }

        private static Assembly GetDll(string dllName)
        {
            Assembly assembly = null;
            // Compares each loaded assembly's full display name with dllName exactly; on a match
            // the assembly is reused instead of loaded again.
            foreach (Assembly assemblyTemp in AppDomain.CurrentDomain.GetAssemblies())
            {
                if (assemblyTemp.FullName == dllName)
                {
                    assembly = assemblyTemp;
                    break;
                }
            }

            if (assembly == null)
            {
                FileInfo fileInfo = new FileInfo(Assembly.GetExecutingAssembly().Location);
                string directory = fileInfo.DirectoryName;
                try
                {
                    // First tries the file beside this assembly; if that throws, LoadFrom retries
                    // with dllName alone, resolved against the current directory, and any
                    // exception there propagates.
                    assembly = Assembly.LoadFrom(directory + @"\" + dllName);
                }
                catch (Exception)
                {
                    assembly = Assembly.LoadFrom(dllName);
                }
            }
            return assembly;
        }

        /// <summary>
        /// Looks only in this assembly's directory, the first place GetDll loads from.
        /// </summary>
        public static bool ExistAssembly(string dllName)
        {
            FileInfo fileInfo = new FileInfo(Assembly.GetExecutingAssembly().Location);
            string filePath = fileInfo.DirectoryName + @"\" + dllName;
            return File.Exists(filePath);
        }

        #endregion

    }
}
