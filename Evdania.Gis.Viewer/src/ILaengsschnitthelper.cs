/*
 * Declares the calls for Laengsschnitt work, using TypLaengsschnitt and Projekteinstellung from
 * Evdania.Gui.Controls: a database availability check, grouping and showing entries, and saving or
 * deleting project-setting file paths in the database.
 */
using Evdania.Gui.Controls;

namespace Evdania.Gis.Viewer
{
    /// <summary>
    /// Interface für Aufruf von Funktionalitäten aus Interfaces in Base
    /// </summary>
    public interface ILaengsschnitthelper
    {
        bool CheckIsDbAvailable();

        void GroupLaengsschnitt(string bezeichnung, string kommentar, TypLaengsschnitt laengsschnittDefinition);

        void ShowLaengsschnitt(int id, TypLaengsschnitt laengsschnittDefintion);

        string DatenbankName { get; }

        bool SaveProjEinstPathInDB(string fileName, Projekteinstellung projEinstellgLaengsschnitt);

        void DeleteProjEinstPathInDB(string relDateipfad);

        string GetIsRelDateipfadLaengsschnittdateiValid();
    }
}
