using System.Reflection;
using Evdania.Kosim.Data.Inventory;

namespace Evdania.Kosim.Data.Process
{
    /// <summary>
    /// Angaben für die Berichte: Version und Copyright des Programms, Texte der Phosphorfällung.
    /// </summary>
    internal static class Helper
    {
        internal static string AssemblyVersion
        {
            // Version.ToString() yields all four parts, so a declared version 2.1 comes back as
            // 2.1.0.0.
            get { return Assembly.GetExecutingAssembly().GetName().Version.ToString(); }
        }

        internal static string AssemblyCopyright
        {
            get
            {
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false);
                // Returns an empty string when the attribute is absent; otherwise the first match
                // is used.
                return attributes.Length == 0 ? "" : ((AssemblyCopyrightAttribute)attributes[0]).Copyright;
            }
        }

        internal static string PFaellungToString(PhosphorFaellungKind kind)
        {
            switch (kind)
            {
                case PhosphorFaellungKind.Sim:
                    return "Simultanfällung";
                case PhosphorFaellungKind.Vorg:
                    return "Vorfällung";
                case PhosphorFaellungKind.Nachg:
                    return "Nachfällung";
                // Every other value ends here as keine, including integers cast to the enum that
                // match none of its members.
                default:
                    return "keine";
            }
        }
    }
}
