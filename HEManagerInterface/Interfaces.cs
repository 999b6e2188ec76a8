using System.Drawing;
using System.Windows.Forms;
using C1.Win.C1Command;

namespace HEManagerInterface
{
    /// <summary>
    /// Das Fenster (schwebendes Fenster oder Registerkarte), in dem ein Benutzersteuerelement des Viewers steht
    /// </summary>
    public interface IUcManager
    {
        /// <summary>
        /// Datenbank, deren Daten das Fenster zeigt
        /// </summary>
        string Database { get; set; }

        void Close();

        /// <summary>
        /// Übernimmt den Text des Steuerelements als Fenstertitel.
        /// </summary>
        void SetCaption();
    }

    /// <summary>
    /// Ein Fenster, das der Viewer selbst verwaltet (nicht das eines Gastprogramms)
    /// </summary>
    public interface IUcManagerCore : IUcManager
    {
    }

    /// <summary>
    /// Liefert das Fenster für ein neues Steuerelement.
    /// </summary>
    public delegate IUcManager GetUcManager();

    /// <summary>
    /// Wie ein neues Steuerelement platziert wird: als Registerkarte im Hauptfenster oder in einem eigenen Fenster
    /// </summary>
    public enum eUcUse
    {
        ucDocked,
        ucFloating,
    }

    /// <summary>
    /// Das Hauptfenster
    /// </summary>
    public interface IFrmMain
    {
        Icon Icon { get; set; }

        Form GetForm();
    }

    /// <summary>
    /// Der Andockbereich des Hauptfensters mit der Vorlage für neue Registerkarten
    /// </summary>
    public interface IDockPageContainer
    {
        C1CommandDock DockBottom { get; }

        C1DockingTab DockTabVorlage { get; }
    }
}
