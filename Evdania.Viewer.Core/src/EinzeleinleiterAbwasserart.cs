namespace Evdania.Viewer.Core
{
    /// <summary>Abwasserart eines Einzeleinleiters (Spalte der Einzeleinleiter), nach der sein Symbol gewählt wird.</summary>
    internal static class EinzeleinleiterAbwasserart
    {
        public const int RW = 0;
        public const int SW = 1;
        public const int MW = 2;
        public const int SS = 3;
    }
}
