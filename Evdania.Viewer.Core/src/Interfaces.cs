/*
 * Contracts through which the viewer's forms, views, tables and database layer reach one another
 * without depending on concrete classes. IEvdaniaNetzElement supplies tooltip, name, kind and menu
 * handler. IEvdaniaNetzElementEinfaerbbar adds colouring and highlight switches, and IDiagramNode
 * adds Go node access on top of both. IDiagramNode and IViewerNode refer to each other through
 * AViewerNode and NodeDaten. The XmlNode and MenuInfoNode lists returned by
 * IViewerDatenbankManager have the same types that IDiagramNode.ResetMenueHandler accepts, so a
 * node's menus can be rebuilt from the open database.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Data;
using System.Xml;
using Evdania.Basestructures;
using Evdania.Viewer.Core.Viewer;
using Northwoods.Go;
using Evdania.Viewer.Core.Viewer;
using Evdania.Extran.Database;
using System.Windows.Forms;
using System.Collections.Specialized;
using Evdania.Gui.Controls;
using Evdania.Gis.UI;
using C1.Win.C1TrueDBGrid;
using HEManagerInterface;

namespace Evdania.Viewer.Core
{
    #region Interface IDiagramNode
    /// <summary>
    /// Joins the colourable network element contract with access to the underlying GoNode and its
    /// paired IViewerNode.
    /// </summary>
    public interface IDiagramNode : IEvdaniaNetzElementEinfaerbbar
    {
        void SetLocation(double x, double y);
        IViewerNode AViewerNode { get; }
        /// <summary>
        /// Takes the list types that IViewerDatenbankManager returns from its
        /// GetListeAller...Diagramme and ...Infos methods.
        /// </summary>
        void ResetMenueHandler(List<XmlNode> diagramme, List<MenuInfoNode> infos);
        void ResetTooptip();
        GoNode Node { get; }
        /// <summary>
        /// Receives the child GoObject whose change triggered the layout pass.
        /// </summary>
        bool LayoutChilds(GoObject childchanged);
        GoContextMenu GetContextMenu(GoView view);
    }
    #endregion

    #region Interface IDiagramVisibleElement
    public interface IDiagramVisibleElement
    {
        string Name { get; }
        bool Visible { get; set; }
    }
    #endregion

    #region Interface IFrmViewerMain
    /// <summary>
    /// Main viewer window contract, built on IDockPageContainer and IFrmMain, exposing both the
    /// network view and the map view.
    /// </summary>
    public interface IFrmViewerMain : IDockPageContainer, IFrmMain
    {
        #region properties, members
        Cursor Cursor { get; set; }
        #endregion

        #region public methods
        void SetLastFiles(StringCollection lastFiles);
        void SetLastFilesv2(StringCollection lastFiles);
        void Activate();
        bool IsGLmitKonstanten { get; }
        void SetProduktSelected(string produktname);
        NetzansichtView Netzansicht { get; }
        EvdaniaMap MapAnsicht { get; }
        void Toggle0KoordsIgnoreChecked(bool isChecked);
        void ToggleShowEinfaerbungen();
        /// <summary>
        /// Calls made through this interface that omit force pass false, whatever default an
        /// implementing class declares.
        /// </summary>
        void ToggleShowEinfaerbungen(bool isChecked, bool force = false);
        bool IsShowEinfaerbungenOn { get; }
        /// <summary>
        /// A separate flag from IsShowEinfaerbungenOn, so callers should not treat the two as
        /// interchangeable.
        /// </summary>
        bool IsBtnEinfaerbungenAnzeugenOn { get; }
        void SetzeAktuelleDatenbank(DatenbankManager db);
        bool IsZoomToolOn { get; }
        void SetLabelAnzahlText(string text);
        void SetInfoText(string text);
        void UpdateLabelFehlerStatus();
        void SetGruppenfilter();
        #endregion

    }
    #endregion

    #region Interface IEvdaniaNetzElement
    /// <summary>
    /// Klasse für ein Element im Viewer. Repräsentiert ein Element aus der Netzansicht.
    /// </summary>
    public interface IEvdaniaNetzElement
    {
        string StandardTooltipText { get; }
        /// <summary>
        /// Unlike StandardTooltipText, this takes the GoView, so the returned text can depend on
        /// the view asking for it.
        /// </summary>
        string GetNetzElementToolTip(GoView view);
        void SetNetzElementToolTip(string tooltipText);

        string Art { get;}
        string Name { get; }

        DiagramMenuHandler MenueHandler { get; }
    }
    #endregion

    #region Interface IEvdaniaNetzElementEinfaerbbar
    /// <summary>
    /// Klasse für ein Element im Viewer. Repräsentiert ein Element aus der Netzansicht.
    /// </summary>
    public interface IEvdaniaNetzElementEinfaerbbar : IEvdaniaNetzElement
    {
        void ResetColor();
        void SetColor(Color farbe);
        /// <summary>
        /// Only this method and SwitchOn_DisplayStateHighDocScale take the suppress flag; their
        /// counterparts take none.
        /// </summary>
        void SwitchOff_Einfaerbung(bool suppressChangeInNetzansicht);
        void SwitchOn_Einfaerbung();
        void SwitchOff_DisplayStateHighDocScale();
        void SwitchOn_DisplayStateHighDocScale(bool suppressChangeInNetzansicht);
        void HandleHighlightningInNetzansicht(bool doHighlightForThisObj);
    }
    #endregion

    #region Interface IEvdaniaTableControl
    /// <summary>
    /// Table window contract around a C1TrueDBGrid and its DataTable, with toolbar items for groups
    /// and comparison or filter toggles.
    /// </summary>
    public interface IEvdaniaTableControl
    {
        bool IsFormularOn { get; set; }
        C1TrueDBGrid Grid { get; }
        DataTable Table { get; }
        void SetFormularansichtImageTooltiptext(Image image, string text);
        void FillDataTable();
        void SetWeitereGridDisplayColumnsEigenschaften();
        void SetTabellenfussInfos();
        string UniqueFenstername { get; }
        Dictionary<string, double> ColumnsMitFaktor { get; }
        bool DoSetColPropFromEinstellungen { get; set; }
        bool ShowAggregateValues { get; }
        /// <summary>
        /// Nullable, so callers must handle null as well as TypTabelleObjekttyp.Undefiniert.
        /// </summary>
        TypTabelleObjekttyp? Objekttyp { get; set; }
        void SetVergleichstabelleEnabled(bool value);
        void SetFilterNetz2TabelleEnabled(bool value);
        void SetFilterAufAuswahlEnabled(bool value);
        string Beschreibung { get; set; }
        System.Windows.Forms.ToolStripComboBox ComboBoxGruppen { get; }
        System.Windows.Forms.ToolStripButton ButtonNewGroup { get; }
        System.Windows.Forms.ToolStripMenuItem MenuItemNewGroup { get; }

        string Tabellentitel { get; }

        /// <summary>
        /// Write-only, like LabelGefiltertText; callers cannot read the label text back through
        /// this interface.
        /// </summary>
        string LabelAnzahlText { set; }
        string LabelDatenbankText { get; set; }
        string LabelGefiltertText { set; }
        C1.Win.C1TrueDBGrid.DataViewEnum DataViewDefaultState { get; }

        SelectionTabelleNetz Selection { get; }
    }
    #endregion

    #region Interface INetzansichtView
    /// <summary>
    /// Zoom, pan and default tool switching for the network view, plus edge display options and a
    /// zoom history to step through.
    /// </summary>
    public interface INetzansichtView
    {
        List<Color> ListeFarbenKanten { get; }
        bool Koordinaten0Ignoriert { get; set; }

        void UpdateKantenDisplayOptions();
        void SetToolZooming();
        void SetToolPan();
        void SetToolDefault();
        void ExecuteZoomIn();
        void ExecuteZoomOut();
        void ExecuteZoomToFit();
        void SetLastZoomScaleStatus();
        void SetNextZoomScaleStatus();
    }
    #endregion

    #region Interface ISelectionTabelleNetz
    /// <summary>
    /// Both methods return a bool the caller can check after filtering the table or selecting in
    /// the network.
    /// </summary>
    public interface ISelectionTabelleNetz
    {
        bool FilterTabelle();
        bool SelectNetz();
    }
    #endregion

    #region Interface IViewerDatenbankManager
    /// <summary>
    /// Database wrapper with an Open and Close lifecycle; IsOpen reports the state between the two
    /// calls.
    /// </summary>
    public interface IViewerDatenbankManager
    {
        IDirectDatabase IDB { get; }
        string GetDBKurzinfo();
        string Basename { get; }
        string Dateiname { get; }
        void Open(string db);
        bool IsOpen { get; }
        string GetTableDescription(string tabelle);
        void Close();
        List<string> getListeAllerKnoten();
        List<string> getListeAllerKanten();
        /// <summary>
        /// General form of the Knoten and Kanten diagram getters below, selected by view mode and
        /// the IsKnoten flag.
        /// </summary>
        List<XmlNode> GetListeAllerDiagramme(ViewModus viewModus, bool IsKnoten);
        List<XmlNode> GetListeAllerKnotenDiagramme();
        List<XmlNode> GetListeAllerKantenDiagramme();
        List<MenuInfoNode> GetListeAllerKantenInfos();
        List<MenuInfoNode> GetListeAllerKnotenInfos();
        List<MenuInfoNode> GetListeAllerEELInfos();
        List<MenuInfoNode> GetListeAllerBwInfos();
        List<MenuInfoNode> GetListeAllerEinzelflaechenInfos();
        List<MenuInfoNode> GetListeAllerEinzugsflaechenInfos();
        List<MenuInfoNode> GetListeAllerFlurstueckInfos();
        List<MenuInfoNode> GetListeAllerRwbInfos();
    }
    #endregion

    #region Interface IViewerNode
    /// <summary>
    /// Viewer-side node data that points back to its IDiagramNode through NodeDaten.
    /// </summary>
    public interface IViewerNode
    {
        string Name { get; set; }
        string Art { get; set; }
        int ElementtypNummer { get; set; }
        IDiagramNode NodeDaten { get; set; }
        PointF Location { get; set; }
        string ToolTipText { get; set; }
        void SetColor(Color color);
        /// <summary>
        /// Takes the colour to restore, unlike IEvdaniaNetzElementEinfaerbbar.ResetColor, which
        /// takes none.
        /// </summary>
        void ResetColor(Color color);
        Color GetColor();
        /// <summary>
        /// Takes doubles, whereas Location is a single-precision PointF.
        /// </summary>
        void SetLocation(double x, double y);
    }
    #endregion
}
