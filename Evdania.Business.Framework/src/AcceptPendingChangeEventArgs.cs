using System;

namespace Evdania.Business.Framework
{
    /// <summary>
    /// Ereignisdaten zur Bestätigung einer ausstehenden Änderung
    /// </summary>
    public class AcceptPendingChangeEventArgs : EventArgs
    {
        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="propName">Name der Eigenschaft</param>
        public AcceptPendingChangeEventArgs(string propName)
        {
            // NewValue is never set here and stays null.
            PropertyName = propName;
        }
        /// <summary>
        /// Name der geänderten Eigenschaft
        /// </summary>
        public string PropertyName { get; private set; }
        /// <summary>
        /// neuer Wert
        /// </summary>
        public object NewValue { get; private set; }
        /// <summary>
        /// Soll die ausstehende Änderung verworfen werden?
        /// </summary>
        public bool CancelPendingChange { get; set; }
    }
}
