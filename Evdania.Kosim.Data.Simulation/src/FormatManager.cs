/*
 * Keeps a SimulationManager and a FileInfo for subclasses, and derives that file from
 * manager.Filename by swapping its extension for the extension field.
 */
using Evdania.Mofa.Data.Simulation;

namespace Evdania.Kosim.Data.Simulation
{
    public abstract class FormatManager
    {
        protected SimulationManager manager;
        protected System.IO.FileInfo fiFile;
        
        /// <summary>
        /// legt die Dateiendung fest
        /// ueberschreibt vorhandene Dateiendung
        /// </summary>
        protected void Extension()
        {
            // FileInfo.Extension includes the dot, so cutting it off the end and appending '.'
            // plus extension swaps it: run.kos with extension dat becomes run.dat, and a name
            // without one just gains it. manager and extension must be set first.
            fiFile = new System.IO.FileInfo(manager.Filename);
            string part = fiFile.Extension;
            int index = fiFile.FullName.Length - part.Length;
            
            System.Text.StringBuilder file = new System.Text.StringBuilder(fiFile.FullName.Remove(index, part.Length));
            file.Append('.');
            file.Append(this.extension);

            fiFile = new System.IO.FileInfo(file.ToString());
        }

        protected string extension = "";

    } 
}
