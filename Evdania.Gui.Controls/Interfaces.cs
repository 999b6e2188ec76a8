using System.Collections.Generic;
using System.Windows.Forms;
using Evdania.Extran.Database;

namespace Evdania.Gui.Controls
{
    /// <summary>
    /// Eine Netzansicht, in der nach Netzobjekten gesucht und auf sie gezoomt werden kann
    /// </summary>
    public interface IEvdaniaSucheInNetzansicht
    {
        /// <summary>
        /// Sucht Netzobjekte des Namens und wählt sie aus; die Treffer stehen danach in ListeGefundenerNetzobjekte2.
        /// </summary>
        void DoSearchAndSelectInNetzansicht(string name);

        List<GefundenesNetzobjekt> ListeGefundenerNetzobjekte2 { get; }

        void DoZoomToObj(string name, string elementtyp, int id);
    }

    /// <summary>
    /// Ein Treffer der Suche in einer Netzansicht
    /// </summary>
    public class GefundenesNetzobjekt
    {
        public string name;

        public string elementtyp;

        public int Id;

        public override string ToString()
        {
            return name;
        }
    }

    /// <summary>
    /// Ein Knoten der Netzansicht, wie ein Längsschnitt ihn sieht
    /// </summary>
    public interface IEvdaniaNetzansichtLSNode
    {
        string Name { get; }

        List<IEvdaniaNetzansichtLSLink> ListIthwLinks { get; }

        bool IsNodeEqual(IEvdaniaNetzansichtLSNode otherNode);
    }

    /// <summary>
    /// Eine Kante der Netzansicht, wie ein Längsschnitt sie sieht
    /// </summary>
    public interface IEvdaniaNetzansichtLSLink
    {
        string Name { get; }

        IEvdaniaNetzansichtLSNode FromEvdaniaNode { get; }

        IEvdaniaNetzansichtLSNode ToEvdaniaNode { get; }

        bool IsLinkEqual(IEvdaniaNetzansichtLSLink otherLink);
    }

    /// <summary>
    /// Die Netzansicht, aus der Längsschnitte gewählt und in der sie gezeigt werden
    /// </summary>
    public interface IEvdaniaLaengsschnittNetzansicht
    {
        HashSet<string> NetzansichtNodes { get; }

        Form Hauptformular { get; }

        void NetzansichtClearSelection();

        string DatenbankName { get; }

        void ShowLaengsschnitt(int id, TypLaengsschnitt laengsschnittDefintion);

        void ShowGruppe(GruppenzuordnungsListe zuordnung, bool invers);

        void GroupLaengsschnitt(string bezeichnung, string kommentar, TypLaengsschnitt laengsschnittDefinition);

        bool CheckIsDbAvailable();

        string GetSelectedNetzansichtNodeName();

        string GetSelectedNetzansichtLinkName();

        IEvdaniaNetzansichtLSLink GetNetzansichtLink(string linkName);

        IEvdaniaNetzansichtLSNode GetNetzansichtNode(string nodeName);

        List<string> GetAllOtherLinksOfNode(IEvdaniaNetzansichtLSNode node, IEvdaniaNetzansichtLSLink linkKnown);

        bool SaveProjEinstPathInDB(string fileName, Projekteinstellung projEinstellgLaengsschnitt);

        void DeleteProjEinstPathInDB(string relDateipfad);

        string GetIsRelDateipfadLaengsschnittdateiValid();
    }

    /// <summary>
    /// Startet Längsschnitte
    /// </summary>
    public interface IEvdaniaLaengssschnittLauncher
    {
        string GetLaengsschnittTitle();

        /// <summary>
        /// Tabellen Sohle, Profil, ObereHoehe, Schacht (X, Y …) und die Wasserstandstabelle (GetNameWasserstandsTabelle), je X und Y
        /// </summary>
        System.Data.DataSet GetLaengsschnittData(bool forceReload);

        string GetNameWasserstandsTabelle();

        string TextXAchse { get; }

        string TextYAchse { get; }

        double YMinValue { get; }

        double YMaxValue { get; }
    }

    /// <summary>
    /// Eine Seite des Einstellungsdialogs
    /// </summary>
    public interface ISettingsUserControl
    {
        bool Save();

        bool Check();

        string GetProgName();
    }
}
