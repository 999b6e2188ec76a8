/*
 * Gives the view layer small static tools: copying an example directory tree while unpacking each
 * copied zip archive in place, testing a string for characters above the 8-bit range, and checking
 * whether a point lies on an attached screen. CopyDirectoryAndUnzipZipFiles recurses through
 * subdirectories and calls UnZip on each copied archive. Archives are therefore extracted beside
 * their copies in the target tree and never in the source.
 */
using System;
using System.IO;
using System.Windows.Forms;
using C1.Zip;

namespace Evdania.Kosim.View
{
	/// <summary>
	/// Zusammenfassung für GlobalHelper.
	/// </summary>
	public class GlobalHelper
	{
		private FileInfo fiDefaultBrowser;

		/// <summary>
		/// Init
		/// </summary>
        public void Init()
        {
        }

		#region Properties
		public string DefaultBrowser 
		{
			get 
			{ 
				// Returns the full path of the stored file, or an empty string while no file is
				// stored.
				if(fiDefaultBrowser != null) 
				{
					return fiDefaultBrowser.FullName;
				}
				else
				{
					return "";
				}
			}
		}
		#endregion

		#region Methods
		/// <summary>
		/// Öffnet einen Browser
		/// </summary>
		/// <param name="seite">Zu öffnende Datei</param>
		public void StartBrowser(string seite)
		{
			// The argument goes straight to Process.Start, so any path or address the system can
			// open is accepted, and a failure to start comes back to the caller as an exception.
			System.Diagnostics.Process.Start(seite);
		}

        public static bool CopyDirectoryAndUnzipZipFiles(string strSrcDir, string strDstDir)
        {
            bool res = false;
            try
            {
                DirectoryInfo diSrc = new DirectoryInfo(strSrcDir);
                Directory.CreateDirectory(strDstDir);

                // Files are copied before subdirectories are visited, and existing files are
                // overwritten. Each destination path is the source path with the source directory
                // text replaced by the destination directory.
                foreach(string strFileName in Directory.GetFiles(strSrcDir) )
                {
                    FileInfo fiSrc = new FileInfo(strFileName);
                    FileInfo fiDst = new FileInfo(strFileName.Replace(strSrcDir,strDstDir));
                    File.Copy(fiSrc.FullName, fiDst.FullName, true);
                    // Any extension containing "zip" counts, for example ".zip". The archive is
                    // extracted into the destination folder that holds the copy, and the copy
                    // itself stays.
                    if(Path.GetExtension(fiDst.FullName).Contains("zip"))
                    {
                        UnZip(fiDst);
                    }
                }
        
                foreach(string strDir in Directory.GetDirectories(strSrcDir))
                {
                    DirectoryInfo diSubDir = new DirectoryInfo(strDir);
                    DirectoryInfo diDstSubDir = new DirectoryInfo(strDir.Replace(strSrcDir, strDstDir));
                    // A failing subdirectory stops the walk with false, and whatever was already
                    // copied stays in place. Any exception anywhere in the walk is caught below
                    // and also gives false.
                    if(!CopyDirectoryAndUnzipZipFiles(diSubDir.FullName, diDstSubDir.FullName))
                    {
                        return false;
                    }
                }
                res = true;
            }
            catch(Exception)
            {
                res = false;
            }
            return res;
        }

        public static void UnZip(FileInfo fileToDecompress)
        {
            string strPath = fileToDecompress.FullName;
            string strDir = fileToDecompress.DirectoryName;

            if (!File.Exists(strPath))
            {
                throw new FileNotFoundException();
            }

            if (!Directory.Exists(strDir))
            {
                Directory.CreateDirectory(strDir);
            }

            using (C1ZipFile zip = new C1ZipFile())
            {
                // Entries are extracted into the archive's own directory, next to the archive
                // file.
                zip.Open(strPath);
                zip.Entries.ExtractFolder(strDir);
                zip.Close();
            }
        }
		#endregion


		#region Public static Methods
        public static bool ContainsUnicode(string str)
        {
            foreach(char c in str)
            {
                // Returns true as soon as one character has a code above 255, i.e. outside the
                // Latin-1 range. An empty string gives false.
                if (c > 255) return true;
            }
            return false;
        }

        public static bool IsCoordinateValid(int x, int y)
        {
        	int iMin = int.MaxValue;
        	int iMax = int.MinValue;
        	Screen scnScreen = null;
        	// Collects the leftmost and rightmost edge over all screens and keeps the last screen
        	// whose horizontal span strictly contains x. With no screens, or with x exactly on a
        	// screen's left or right edge, no screen is found and the method returns false.
        	foreach(Screen scn in Screen.AllScreens)
        	{
        		if(scn.Bounds.Left < iMin)
        		{
        			iMin = scn.Bounds.Left;	
        		}
        		if(scn.Bounds.Right > iMax)
        		{
        			iMax = scn.Bounds.Right;	
        		}
        		if(scn.Bounds.Left < x)
        		{
        			if(scn.Bounds.Right > x)
	        		{
	        			scnScreen = scn;		
	        		}
        		}
        	}
        	
            if (scnScreen == null || x < iMin || x > iMax) return false;

            // The vertical test uses only the screen found for x and includes its edges, so y must
            // fall within that screen even if another screen covers it.
            if (y < scnScreen.Bounds.Top || y > scnScreen.Bounds.Bottom) return false;
            return true;
        }

        #endregion
	}
}
