/*
 * Enumerations for viewer element type numbers, directions, label detail, table copy modes,
 * positions, tooltip element kinds and transport modes, plus a delegate type for events raised by
 * Go tools.
 */
using System;
using System.Xml.Serialization;
using Northwoods.Go;

namespace Evdania.Viewer.Core
{
    /// <summary>
    /// Values are implicit except two: Gebiet through Regenwasserbehandlung take 0 to 11,
    /// Regenklaerbecken is 22, Klaeranlage is 12, and the members after Klaeranlage continue from
    /// 13, so Mischwasserbauwerk_RUE is 19. Reordering members changes the numbers of all implicit
    /// members after the move.
    /// </summary>
    public enum KosimViewerNode_ElementtypNummer
    {
        Gebiet,
        AussenGebiet,
        Flaeche,
        Einzeleinleiter,
        Schacht,
        Knoten,
        Verzweigung,
        Mulde,
        Rigole,
        Regenwassernutzung,
        Regenrueckhaltebecken,
        Regenwasserbehandlung,
        Regenklaerbecken = 22,
        Klaeranlage = 12,
        Mischwasserbauwerk_DBH,
        Mischwasserbauwerk_DBN,
        Mischwasserbauwerk_SKUE,
        Mischwasserbauwerk_SKOE,
        Mischwasserbauwerk_FBH,
        Mischwasserbauwerk_FBN,
        Mischwasserbauwerk_RUE
    }

    public enum KosimViewerLink_ElementtypNummer
    {
        Haltung,
        Transportstrecke,
        Verknuepfung
    }

    public enum KosimViewerNode_Richtung
    {
        Oben,
        Unten,
        Links,
        Rechts
    }

    public enum LabelKind
    {
        NoLabel,
        MinLabel,
        FullLabel
    }

    public enum MyCopyTableKind
    {
        All,
        AsSeen,
        SelectedCells
    }

    public enum PositionKind
    {
        Top,
        Left,
        Right,
        Bottom
    }

    public enum TooltipElementArt
    {
        Knoten,
        Kante,
        Einzeleinleiter,
        Aussengebiet,
        Regenschreiber,
        Einzelflaeche,
        Einzugsflaeche,
        Regenwasserbehandlung
    }

    public enum TransportmodusKind
    {
        Translation,
        Retention,
        RetentionMitRueckstau
    }

    /// <summary>
    /// Handler signature whose sender is the Go tool that raised the event.
    /// </summary>
    public delegate void ViewToolEvent(IGoTool sender, EventArgs e);
}
