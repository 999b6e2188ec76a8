using System;

namespace Evdania.IO
{
    /// <summary>
    /// Gemeinsame Basis von CSV-Leser und -Schreiber: das Trennzeichen.
    /// </summary>
    public abstract class CSVBase
    {
        /// <summary>
        /// Trennzeichen zwischen den Feldern einer Zeile.
        /// </summary>
        public enum SeparatorType
        {
            Komma,
            Semikolon,
            TAB
        }

        private SeparatorType separator = SeparatorType.Komma;

        /// <summary>
        /// Das Trennzeichen; Vorgabe ist das Komma.
        /// </summary>
        public SeparatorType Separator
        {
            get { return separator; }
            set { separator = value; }
        }

        protected char SeparatorChar
        {
            get
            {
                switch (separator)
                {
                    case SeparatorType.Semikolon: return ';';
                    case SeparatorType.TAB: return '\t';
                    default: return ',';
                }
            }
        }
    }
}
