/*
 * Base for file formats tied to an inventory manager that derive their own file path from the
 * manager's file name, swapping in a format-specific extension.
 */
using System.IO;
using System.Text;
using System;

namespace Evdania.Kosim.Data.Inventory
{
    public abstract class FormatManager
    {
        protected InventoryManager manager;
        protected String extension = "";
        protected FileInfo fiFile;

        protected FormatManager() { }

        /// <summary>
        /// Requires manager to be set first; data.xml with extension csv gives data.csv, and a name
        /// without extension just gets .csv appended.
        /// </summary>
        protected void CreateExtension()
        {
            fiFile = new FileInfo(manager.Filename);
            string ext = fiFile.Extension;

            int iPunkt = fiFile.FullName.IndexOf(ext, 0);
            StringBuilder filename = new StringBuilder(fiFile.FullName.Remove(iPunkt, ext.Length));
            filename.Append('.');
            filename.Append(extension);
            fiFile = new FileInfo(filename.ToString());
        }      
    }
}
