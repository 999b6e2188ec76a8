/*
 * Binds a process manager to an Access database file name so that Write stores the manager's
 * process dataset into that file.
 */
#region Directive


using System.Windows.Forms;
using Evdania.Kosim.Data.Inventory;
using Evdania.Kosim.Data.Database;

#endregion

namespace Evdania.Kosim.Data.Process
{
    /// <summary>
    /// Verwaltet den Zugriff auf die Ein-/Ausgabe-Datenbank (MDB)
    /// ProcessKosimAccessManager
    /// </summary>
    internal class ProcessKosimAccessManager : KosimAccessManager
    {
        private ProcessManager manager;
        private string accessDbName = string.Empty;
        
        internal ProcessKosimAccessManager(ProcessManager manager, string accessDbName)
        {
            this.manager = manager;
            this.accessDbName = accessDbName;
        }

        /// <summary>
        /// Passes false as the second argument to the base Write and returns its result unchanged.
        /// </summary>
        internal bool Write()
        {
            return Write(accessDbName, false, manager.dsKosimProcess);
        }
    }
}
