namespace Evdania.Extran.Database
{
    /// <summary>
    /// Programm und Version, die eine Datenbank geschrieben haben
    /// </summary>
    public class EvdaniaProgInfo
    {
        public string Programm { get; set; }

        public string Version { get; set; }
    }
}
