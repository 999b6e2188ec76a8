using System;
using System.Windows.Forms;

namespace LittleQuery
{
    static class Program
    {
        /// <summary>
        /// Die Datenbank aus dem ersten Startparameter, "" ohne Parameter.
        /// </summary>
        public static string Datenbank = "";

        [STAThread]
        static void Main(string[] args)
        {
            // Only the first argument is used; any others are ignored.
            if (args.Length > 0)
                Datenbank = args[0];

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new FrmMain());
        }
    }
}
