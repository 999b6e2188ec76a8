using System;

namespace Evdania.Extran.Database
{
    /// <summary>
    /// Ordnet eine Klasse einer Tabelle (Hinweis = Tabellenname) und eine Eigenschaft einer Spalte zu: mit einer Länge
    /// wird sie eine Textspalte dieser Länge, mit einem Typnamen ("int", "double", "DateTime" …) eine Spalte dieses Typs.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Property, Inherited = true)]
    public abstract class DBAttribute : Attribute
    {
        protected DBAttribute(string hinweis)
        {
            Hinweis = hinweis;
        }

        protected DBAttribute(int laenge)
        {
            Laenge = laenge;
        }

        /// <summary>
        /// Tabellenname (an einer Klasse) oder Typname der Spalte (an einer Eigenschaft)
        /// </summary>
        public string Hinweis { get; }

        /// <summary>
        /// Länge einer Textspalte, 0 sonst
        /// </summary>
        public int Laenge { get; }
    }

    /// <summary>
    /// Tabelle bzw. Spalte der Modelldatenbank
    /// </summary>
    public class DBModelAttribute : DBAttribute
    {
        public DBModelAttribute(string hinweis) : base(hinweis) { }

        public DBModelAttribute(int laenge) : base(laenge) { }
    }

    /// <summary>
    /// Tabelle bzw. Spalte der Ergebnisdatenbank
    /// </summary>
    public class ResultOutputAttribute : DBAttribute
    {
        public ResultOutputAttribute(string hinweis) : base(hinweis) { }

        public ResultOutputAttribute(int laenge) : base(laenge) { }
    }
}
