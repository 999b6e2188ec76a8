using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using Evdania.Basestructures.Enums;
using Evdania.Extran.Database;

namespace Evdania.Business.Framework
{
    /// <summary>
    /// Ein Prüfergebnis: Schwere, Meldung, das Objekt und die Eigenschaft, die Regel. Zwei Ergebnisse sind gleich, wenn
    /// Objekt und Regel gleich sind. Gespeichert in der Tabelle Pruefergebnis.
    /// </summary>
    [ResultOutput("Pruefergebnis")]
    [DBModel("Pruefergebnis")]
    public class ValidateResult : DatabaseEntity
    {
        public ValidateResult()
        {
            Name = "Pruefergebnis";
        }

        [ResultOutput("int")]
        [DBModel("int")]
        public ValidationType Typ { get; set; }

        [ResultOutput(250)]
        [DBModel(250)]
        public string Message { get; set; }

        [ResultOutput(80)]
        [DBModel(80)]
        public string Objektname { get; set; }

        [ResultOutput(80)]
        [DBModel(80)]
        public string Objekttyp { get; set; }

        [ResultOutput("int")]
        [DBModel("int")]
        public int ObjektId { get; set; }

        /// <summary>
        /// Anzeigename der Eigenschaft
        /// </summary>
        [ResultOutput(80)]
        [DBModel(80)]
        public string Property { get; set; }

        public string PropertyName { get; set; }

        [ResultOutput(30)]
        [DBModel(30)]
        public string ErrorNumber { get; set; }

        [ResultOutput(30)]
        [DBModel(30)]
        public string Category { get; set; }

        public int CommentID { get; set; }

        /// <summary>
        /// Teil des Hashcodes, der die Regel kennzeichnet
        /// </summary>
        public int HashCodePart { get; set; }

        public CheckElement Check { get; set; }

        /// <summary>
        /// Das geprüfte Objekt, null bei Meldungen ohne Objekt
        /// </summary>
        public BusinessEntity Source { get; set; }

        public override bool Equals(object obj)
        {
            return obj is ValidateResult other && other.ObjektId == ObjektId && other.HashCodePart == HashCodePart;
        }

        public override int GetHashCode()
        {
            return ObjektId * 397 ^ HashCodePart;
        }

        public override string ToString()
        {
            return Message;
        }
    }

    public class ValidationFailedEventArgs : EventArgs
    {
        public ValidateResult Result { get; set; }
    }

    /// <summary>
    /// Die Grenzen eines Systems (von abgeleiteten Systemen gefüllt)
    /// </summary>
    public class SystemBoundaries
    {
    }

    /// <summary>
    /// Grundlage der Erweiterungsklassen: ihre Tabelle ergänzt die Zeilen einer anderen Klasse (IExtendedObject).
    /// </summary>
    public abstract class ExtensionObject : BaseEntity
    {
    }

    /// <summary>
    /// Wo die Konfiguration liegt: das Programmverzeichnis und der Firmenname (für das Datenverzeichnis)
    /// </summary>
    public static class ConfigurationLoadInfo
    {
        public static string StartupPath { get; set; } = Application.StartupPath;

        public static string CompanyName { get; set; } = Application.CompanyName;
    }

    /// <summary>
    /// Vergleicht Objekte nach einer Eigenschaft, auf- oder absteigend (zum Sortieren einer Bindungsliste)
    /// </summary>
    public class PropertyComparer<T> : IComparer<T>
    {
        private readonly PropertyDescriptor property;
        private readonly ListSortDirection direction;

        public PropertyComparer(PropertyDescriptor property, ListSortDirection direction)
        {
            this.property = property;
            this.direction = direction;
        }

        public int Compare(T x, T y)
        {
            object a = x == null ? null : property.GetValue(x);
            object b = y == null ? null : property.GetValue(y);
            int result;
            if (a == null)
                result = b == null ? 0 : -1;
            else if (b == null)
                result = 1;
            else if (a is IComparable comparable)
                result = comparable.CompareTo(b);
            else
                result = string.Compare(a.ToString(), b.ToString(), StringComparison.CurrentCulture);
            return direction == ListSortDirection.Ascending ? result : -result;
        }
    }
}
