/*
 * Builds and runs the navigation tree of the main window. BuildUpTree creates a fixed set of group
 * nodes chosen by KosimProject.modus. FillTreeWithElements and UpdateRegenschreiberNode then hang
 * one node per inventory row under those groups. The handlers wired by Init turn selection, F1
 * help, right clicks and the Insert/Delete keys into calls on the current sync manager and the
 * inventory. Each node's Tag holds either a negative TagContextMenue value for a fixed node or a
 * non-negative inventory id, which KosimSystem.getTyp resolves to an object type. The shared field
 * idCurrentElement carries the id each handler acts on.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;

using Evdania.Kosim.Data.Inventory;
using Evdania.Kosim.Misc;

namespace Evdania.Kosim.View
{
  public class TreeViewManager
  {
    #region wird von Manager gebraucht

    /// <summary>
    /// TreeView Werteaufzaehlung
    /// </summary>
    public enum TagContextMenue
    {
      /// <summary>
      /// All values are negative and consecutive from -999 to -955. A Tag below zero therefore
      /// marks a fixed node and can be cast back to this enum, while inventory ids are zero or
      /// above and take the other branch in ProcessAfterSelect and the help handler. A new member
      /// must stay negative and distinct from the others. Otherwise the casts in the switches below
      /// would route it as an inventory id or to the wrong case.
      /// </summary>
      HydrologischeDatenGruppe = -999,
      SimulationGruppe = -998,
      BemessungGruppe = -997,
      AllgemeinGruppe = -996,
      OptimierungGruppe = -995,
      ProjektdatenElement = -994,
      RegenschreiberGruppe = -993,
      RegenschreiberElement = -992,
      SimulationsgrunddatenElement = -991,
      RechenlaufdatenElement = -990,
      FirmendatenElement = -989,
      GenerierungGebietsdatenElement = -988,
      StoffgroessenElement = -987,
      VerdunstungElement = -986,
      ParameterobjekteGruppe = -985,
      ParametersatzAbflussBefestigtGruppe = -984,
      ParametersatzAbflussTeilbefestigtGruppe = -983,
      ParametersatzAbflussUnbefestigtGruppe = -982,
      ParametersatzAbflussNatuerlichGruppe = -981,
      ParametersatzTWAbflussspendeGruppe = -980,
      ParametersatzAbflussBefestigtVordefiniertGruppe = -979,
      ParametersatzAbflussTeilbefestigtVordefiniertGruppe = -978,
      ParametersatzAbflussUnbefestigtVordefiniertGruppe = -977,
      ParametersatzAbflussNatuerlichVordefiniertGruppe = -976,
      ParametersatzAbflussBefestigtBenutzerdefiniertGruppe = -975,
      ParametersatzAbflussTeilbefestigtBenutzerdefiniertGruppe = -974,
      ParametersatzAbflussUnbefestigtBenutzerdefiniertGruppe = -973,
      ParametersatzAbflussNatuerlichBenutzerdefiniertGruppe = -972,
      GanglinienobjekteGruppe = -971,
      PeriodeGruppe = -970,
      PeriodeVorbelegtGruppe = -969,
      PeriodeBenutzerdefiniertGruppe = -968,
      PeriodeBerechnetGruppe = -967,
      TagesganglinieVorbelegtGruppe = -966,
      JahresganglinieVorbelegtGruppe = -965,
      TagesganglinieBenutzerdefiniertGruppe = -964,
      JahresganglinieBenutzerdefiniertGruppe = -963,
      ZeitreiheGruppe = -962,
      A117ParameterElement = -961,
      A128ParameterElement = -960,
      A102ParameterElement = -959,
      OptimierungParameterElement = -958,
      OptimierungZielgroesseElement = -957,
      OptimierungRestriktionGruppe = -956,
      OptimierungRestriktionElement = -955
    }
    #endregion

    /// <summary>
    /// Assigned from outside through the TreeView property. Init, BuildUpTree, the fill methods and
    /// the insert/delete paths dereference it without a null check, so it must be set before any of
    /// them runs. Only DeleteTree and the help and mouse handlers test it for null.
    /// </summary>
    private TreeView myTreeView = null;
    /// <summary>
    /// Loaded in the constructor from the TreeViewManager2 resources of this assembly. Every node
    /// caption, menu item text and message box text in this class is looked up here by key.
    /// </summary>
    private ResourceManager rm = null;

    /// <summary>
    /// Id the latest handler acted on. ProcessAfterSelect resets it to 0. The *Selected methods
    /// fill it from the selected node's Tag while it is below 1, and the insert methods set it to
    /// the newly created id. NodeDelete clears it to 0 when done. Tagesganglinie- and
    /// JahresganglinieSelected also read its value to decide the modified flag.
    /// </summary>
    private int idCurrentElement = 0;

    /// <summary>
    /// Root nodes, one per mode. BuildUpTree assigns only the roots of the current mode. The other
    /// fields keep whatever an earlier build assigned, null at first, so the matching Node* getters
    /// may return a node that is no longer in the control.
    /// </summary>
    private TreeNode treeBemessung = null;
    private TreeNode treeSimulation = null;
    private TreeNode treeHydrologischeDaten = null;
    private TreeNode treeOptimierung = null;

    #region Unterelemente
    
    /// <summary>
    /// Group nodes created only in the long-term simulation branch of BuildUpTree.
    /// FillTreeWithElements, UpdateRegenschreiberNode and the public getters use them directly.
    /// Before such a build they are null, and the fill methods would then throw on the first row.
    /// </summary>
    private TreeNode tnParameterobjekteGruppe = null;
    private TreeNode tnParametersatzAbflussBefestigtGruppe = null;
    private TreeNode tnParametersatzAbflussUnbefestigtGruppe = null;
    private TreeNode tnParametersatzAbflussNatuerlichGruppe = null;
    private TreeNode tnParametersatzTWAbflussspendeGruppe = null;
    private TreeNode tnParametersatzAbflussBefestigtVordefiniertGruppe = null;
    private TreeNode tnParametersatzAbflussUnbefestigtVordefiniertGruppe = null;
    private TreeNode tnParametersatzAbflussNatuerlichVordefiniertGruppe = null;
    private TreeNode tnParametersatzAbflussBefestigtBenutzerdefiniertGruppe = null;
    private TreeNode tnParametersatzAbflussUnbefestigtBenutzerdefiniertGruppe = null;
    private TreeNode tnParametersatzAbflussNatuerlichBenutzerdefiniertGruppe = null;
    private TreeNode tnRegenschreiberGruppe = null;

    private TreeNode tnPeriodeVorbelegtGruppe = null;
    private TreeNode tnPeriodeBenutzerdefiniertGruppe = null;
    private TreeNode tnPeriodeBerechnetGruppe = null;
    private TreeNode tnGanglinienobjekteGruppe = null;
    private TreeNode tnTagesganglinieVorbelegtGruppe = null;
    private TreeNode tnJahresganglinieVorbelegtGruppe = null;
    private TreeNode tnTagesganglinieBenutzerdefiniertGruppe = null;
    private TreeNode tnJahresganglinieBenutzerdefiniertGruppe = null;
    private TreeNode tnZeitreiheGruppe = null;

    #endregion

    #region Optimierung
    
    private TreeNode tnOptimierungRestriktionGruppe = null;

    #endregion

    /// <summary>
    /// Only loads the resources. The TreeView still has to be assigned, and Init and BuildUpTree
    /// called, before events or fill calls reach this manager.
    /// </summary>
    public TreeViewManager()
    {
      rm = new ResourceManager("Evdania.Kosim.View.TreeViewManager2",
                               this.GetType().Assembly);
    }

    /// <summary>
    /// Zugriff auf TreeView
    /// </summary>
    public TreeView TreeView
    {
      get
      {
        return this.myTreeView;
      }

      set
      {
        this.myTreeView = value;
      }
    }

    public TreeNode NodeSimulation
    {
      get
      {
        return this.treeSimulation;
      }
    }

    public TreeNode NodeBemessung
    {
      get
      {
        return this.treeBemessung;
      }
    }

    /// <summary>
    /// Despite its name, returns the hydrological-data root (tag HydrologischeDatenGruppe), which
    /// is built only in long-term simulation mode.
    /// </summary>
    public TreeNode NodeVorbelegung
    {
      get
      {
        return treeHydrologischeDaten;
      }
    }

    public TreeNode NodeOptimierung
    {
       get
       {
          return this.treeOptimierung;
       }
    }

    #region Parameterobjekte Parametersatz Abfluss befestigt

    /// <summary>
    /// These getters expose the runoff parameter groups so other code can add, find or refresh
    /// children, for example through GetChildNode. Each returns null until BuildUpTree has run in
    /// long-term simulation mode.
    /// </summary>
    public TreeNode NodeParametersatzAbflussBefestigtGruppe
    {
      get
      {
        return this.tnParametersatzAbflussBefestigtGruppe;
      }
    }

    #endregion Parameterobjekte Parametersatz Abfluss befestigt

    #region Parameterobjekte Parametersatz Abfluss unbefestigt

    public TreeNode NodeParametersatzAbflussUnbefestigtGruppe
    {
      get
      {
        return this.tnParametersatzAbflussUnbefestigtGruppe;
      }
    }

    #endregion Parameterobjekte Parametersatz Abfluss unbefestigt

    #region Parameterobjekte Parametersatz Abfluss natürlich

    public TreeNode NodeParametersatzAbflussNatuerlichGruppe
    {
      get
      {
        return this.tnParametersatzAbflussNatuerlichGruppe;
      }
    }

    #endregion Parameterobjekte Parametersatz Abfluss natürlich

    #region Parameterobjekte Parametersatz Abfluss Trockenwetterabflussspende allgemein

    public TreeNode NodeParametersatzTWAbflussspendeGruppe
    {
      get
      {
        return this.tnParametersatzTWAbflussspendeGruppe;
      }
    }

    #endregion Parameterobjekte Parametersatz Abfluss Trockenwetterabflussspende allgemein

    #region Parameterobjekte Parametersatz Abfluss befestigt vordefiniert

    public TreeNode NodeParametersatzAbflussBefestigtVordefiniertGruppe
    {
      get
      {
        return this.tnParametersatzAbflussBefestigtVordefiniertGruppe;
      }
    }

    #endregion Parameterobjekte Parametersatz Abfluss befestigt vordefiniert

    #region Parameterobjekte Parametersatz Abfluss unbefestigt vordefiniert

    public TreeNode NodeParametersatzAbflussUnbefestigtVordefiniertGruppe
    {
      get
      {
        return this.tnParametersatzAbflussUnbefestigtVordefiniertGruppe;
      }
    }

    #endregion Parameterobjekte Parametersatz Abfluss unbefestigt vordefiniert

    #region Parameterobjekte Parametersatz Abfluss natürlich vordefiniert

    public TreeNode NodeParametersatzAbflussNatuerlichVordefiniertGruppe
    {
      get
      {
        return this.tnParametersatzAbflussNatuerlichVordefiniertGruppe;
      }
    }

    #endregion Parameterobjekte Parametersatz Abfluss natürlich vordefiniert

    #region Parameterobjekte Parametersatz Abfluss befestigt benutzerdefiniert

    public TreeNode NodeParametersatzAbflussBefestigtBenutzerdefiniertGruppe
    {
      get
      {
        return this.tnParametersatzAbflussBefestigtBenutzerdefiniertGruppe;
      }
    }

    #endregion Parameterobjekte Parametersatz Abfluss befestigt benutzerdefiniert

    #region Parameterobjekte Parametersatz Abfluss unbefestigt benutzerdefiniert

    public TreeNode NodeParametersatzAbflussUnbefestigtBenutzerdefiniertGruppe
    {
      get
      {
        return this.tnParametersatzAbflussUnbefestigtBenutzerdefiniertGruppe;
      }
    }

    #endregion Parameterobjekte Parametersatz Abfluss unbefestigt benutzerdefiniert

    #region Parameterobjekte Parametersatz Abfluss natürlich benutzerdefiniert

    public TreeNode NodeParametersatzAbflussNatuerlichBenutzerdefiniertGruppe
    {
      get
      {
        return this.tnParametersatzAbflussNatuerlichBenutzerdefiniertGruppe;
      }
    }

    #endregion Parameterobjekte Parametersatz Abfluss natürlich benutzerdefiniert

        #region Ganglinienobjekte Periode vorbelegt

        /// <summary>
        /// The predefined and user-defined period groups each end with two hydrograph subgroups:
        /// daily first, then annual. Code that adds period nodes through these getters must insert
        /// before those two, as PeriodeBenutzerdefiniertInsert does.
        /// </summary>
        public TreeNode NodePeriodeVorbelegtGruppe
    {
      get
      {
        return this.tnPeriodeVorbelegtGruppe;
      }
    }

        #endregion Ganglinienobjekte Periode vorbelegt

        #region Ganglinienobjekte Periode benutzerdefiniert

        public TreeNode NodePeriodeBenutzerdefiniertGruppe
    {
      get
      {
        return this.tnPeriodeBenutzerdefiniertGruppe;
      }
    }

        #endregion Ganglinienobjekte Periode benutzerdefiniert

        #region Ganglinienobjekte Periode berechnet

        public TreeNode NodePeriodeBerechnetGruppe
    {
      get
      {
        return this.tnPeriodeBerechnetGruppe;
      }
    }

        #endregion Ganglinienobjekte Periode berechnet

        #region Ganglinienobjekte Tagesganglinie vorbelegt

        public TreeNode NodeTagesganglinieVorbelegtGruppe
    {
      get
      {
        return this.tnTagesganglinieVorbelegtGruppe;
      }
    }

        #endregion Ganglinienobjekte Tagesganglinie vorbelegt

        #region Ganglinienobjekte Jahresganglinie vorbelegt

        public TreeNode NodeJahresganglinieVorbelegtGruppe
    {
      get
      {
        return this.tnJahresganglinieVorbelegtGruppe;
      }
    }

        #endregion Ganglinienobjekte Jahresganglinie vorbelegt

        #region Ganglinienobjekte Tagesganglinie benutzerdefiniert

        public TreeNode NodeTagesganglinieBenutzerdefiniertGruppe
    {
      get
      {
        return this.tnTagesganglinieBenutzerdefiniertGruppe;
      }
    }

        #endregion Ganglinienobjekte Tagesganglinie benutzerdefiniert

        #region Ganglinienobjekte Jahresganglinie benutzerdefiniert

        public TreeNode NodeJahresganglinieBenutzerdefiniertGruppe
    {
      get
      {
        return this.tnJahresganglinieBenutzerdefiniertGruppe;
      }
    }

        #endregion Ganglinienobjekte Jahresganglinie benutzerdefiniert

        #region Ganglinienobjekte Zeitreihe

        public TreeNode NodeZeitreiheGruppe
    {
      get
      {
        return this.tnZeitreiheGruppe;
      }
    }

    #endregion Ganglinienobjekte Zeitreihe

    #region Optimierung

        public TreeNode NodeOptimierungRestriktionGruppe
        {
            get
            {
                return this.tnOptimierungRestriktionGruppe;
            }
        }

        #endregion Optimierung

        /// <summary>
        /// TreeView initialisieren
        /// </summary>
        public void Init()
    {
      // Each += adds a new subscription, so calling Init twice would run every handler twice per
      // event. It is meant to be called once after the TreeView property is set, because
      // myTreeView is dereferenced here without a check.
      myTreeView.ItemDrag += new ItemDragEventHandler(myTreeView_ItemDrag);
      myTreeView.KeyDown += new KeyEventHandler(myTreeView_KeyDown);
      myTreeView.MouseDown += new MouseEventHandler(myTreeView_MouseDown);
      myTreeView.AfterSelect += new TreeViewEventHandler(myTreeView_AfterSelect);
      myTreeView.Enter += new EventHandler(myTreeView_Enter);

      // Pressing F1 in the tree raises HelpRequested. The handler chooses a help topic from the
      // selected node, not from the node under the mouse.
      myTreeView.HelpRequested += new HelpEventHandler(myTreeView_HelpRequested);
    }

    /// <summary>
    /// Statusleiste des Programms wird gelöscht
    /// </summary>
    private void myTreeView_Enter(object sender, EventArgs e)
    {
      // Runs whenever the tree receives focus, by mouse or keyboard. The actual work is left to
      // the sync manager of the current view.
      MainForm.App.GetCurrentSyncManager().EnterViewElement();
    }

    /// <summary>
    /// TreeView löschen
    /// </summary>
    public void DeleteTree()
    {
      // BeginUpdate/EndUpdate suppress repainting while the nodes are removed. The group fields
      // still refer to the detached nodes afterwards, so BuildUpTree must run again before the
      // fill methods, or their additions stay invisible.
      if (myTreeView != null)
      {
        myTreeView.BeginUpdate();
        myTreeView.Nodes.Clear();
        myTreeView.EndUpdate();
      }
    }

    /// <summary>
    /// TreeView mit Gruppen fuer die einzelnen Dialoge aufbauen
    /// </summary>
    public void BuildUpTree()
    {
      // Clearing first lets the tree be rebuilt for a new project or mode without duplicate roots.
      // Only the groups of the chosen mode are created again.
      myTreeView.Nodes.Clear();

      // Scratch variables that are reassigned for each leaf. tnD holds the fixed data elements and
      // tnE the mode-specific parameter element.
      TreeNode tnE = null;
      TreeNode tnD = null;

      // Only these four ModusKind values build anything. Any other mode leaves the tree empty
      // after the Clear above.
      if (KosimProject.modus == ModusKind.NachweisLangzeitsimulation)
      { 
        // Pfad Simulation
          treeSimulation = new TreeNode(rm.GetString("Simulation"));
          treeSimulation.Tag = TagContextMenue.SimulationGruppe;
           myTreeView.HotTracking = true;  // Für 3.0 neu

          // Pfad Hydrologische Daten
          treeHydrologischeDaten = new TreeNode(rm.GetString("HydrologischeDaten"));
          treeHydrologischeDaten.Tag = TagContextMenue.HydrologischeDatenGruppe;
          myTreeView.HotTracking = true;  // Für 3.0 neu


          // These three groups are added at the end as separate top-level roots next to Simulation
          // and hydrological data, not as children of either.
          tnParameterobjekteGruppe = new TreeNode(rm.GetString("Parameterobjekte"));
          tnParameterobjekteGruppe.Tag = TagContextMenue.ParameterobjekteGruppe;

          tnParametersatzTWAbflussspendeGruppe = new TreeNode(rm.GetString("Parametersatz-Trockenwetter-Abflussspende"));
          tnParametersatzTWAbflussspendeGruppe.Tag = TagContextMenue.ParametersatzTWAbflussspendeGruppe;

          tnGanglinienobjekteGruppe = new TreeNode(rm.GetString("Ganglinienobjekte"));
          tnGanglinienobjekteGruppe.Tag = TagContextMenue.GanglinienobjekteGruppe;

          // The nodes built below are not attached to the control yet. The update batch mainly
          // covers the root additions and the expand calls at the end, which are the steps that
          // repaint.
          myTreeView.BeginUpdate();

          // 1. Ebene
          tnD = new TreeNode(rm.GetString("Projektdaten"));
          tnD.Tag = TagContextMenue.ProjektdatenElement;
          treeSimulation.Nodes.Add(tnD);

          // Kept in a field so that UpdateRegenschreiberNode and FillTreeWithElements can refill
          // this group with one node per rain gauge row.
          tnRegenschreiberGruppe = new TreeNode(rm.GetString("Regenschreiber"));
          tnRegenschreiberGruppe.Tag = TagContextMenue.RegenschreiberGruppe;
          treeSimulation.Nodes.Add(tnRegenschreiberGruppe);

          tnD = new TreeNode(rm.GetString("Simulationsgrunddaten"));
          tnD.Tag = TagContextMenue.SimulationsgrunddatenElement;
          treeSimulation.Nodes.Add(tnD);

          tnD = new TreeNode(rm.GetString("GenerierungGebietsdaten"));
          tnD.Tag = TagContextMenue.GenerierungGebietsdatenElement;
          treeSimulation.Nodes.Add(tnD);

          tnD = new TreeNode(rm.GetString("Stoffgroessen"));
          tnD.Tag = TagContextMenue.StoffgroessenElement;
          treeHydrologischeDaten.Nodes.Add(tnD);

          tnD = new TreeNode(rm.GetString("Verdunstung"));
          // Unlike its siblings, this leaf is tagged with an inventory id from
          // Verdunstung.GetIDFirst instead of an enum value. Selecting it therefore goes through
          // the id branch and reaches VerdunstungSelected only when KosimSystem.getTyp reports
          // VERDUNSTUNG for that id.
          tnD.Tag = Verdunstung.GetIDFirst(ref KosimProject.inventoryManager);
          treeHydrologischeDaten.Nodes.Add(tnD);

          // Each of the three runoff groups gets a predefined subgroup and a user-defined
          // subgroup. FillTreeWithElements sorts rows into them by parametersatztyp, and only the
          // user-defined subgroup offers Insert.
          tnParametersatzAbflussBefestigtGruppe = new TreeNode(rm.GetString("Parametersatz-Abfluss-befestigt"));
          tnParametersatzAbflussBefestigtGruppe.Tag = TagContextMenue.ParametersatzAbflussBefestigtGruppe;
          tnParameterobjekteGruppe.Nodes.Add(tnParametersatzAbflussBefestigtGruppe);

          tnParametersatzAbflussBefestigtVordefiniertGruppe = new TreeNode(rm.GetString("Parametersatz-Abfluss-befestigt-vordefiniert"));
          tnParametersatzAbflussBefestigtVordefiniertGruppe.Tag = TagContextMenue.ParametersatzAbflussBefestigtVordefiniertGruppe;
          tnParametersatzAbflussBefestigtGruppe.Nodes.Add(tnParametersatzAbflussBefestigtVordefiniertGruppe);

          tnParametersatzAbflussBefestigtBenutzerdefiniertGruppe = new TreeNode(rm.GetString("Parametersatz-Abfluss-befestigt-benutzerdefiniert"));
          tnParametersatzAbflussBefestigtBenutzerdefiniertGruppe.Tag = TagContextMenue.ParametersatzAbflussBefestigtBenutzerdefiniertGruppe;
          tnParametersatzAbflussBefestigtGruppe.Nodes.Add(tnParametersatzAbflussBefestigtBenutzerdefiniertGruppe);

          tnParametersatzAbflussUnbefestigtGruppe = new TreeNode(rm.GetString("Parametersatz-Abfluss-unbefestigt"));
          tnParametersatzAbflussUnbefestigtGruppe.Tag = TagContextMenue.ParametersatzAbflussUnbefestigtGruppe;
          tnParameterobjekteGruppe.Nodes.Add(tnParametersatzAbflussUnbefestigtGruppe);

          tnParametersatzAbflussUnbefestigtVordefiniertGruppe = new TreeNode(rm.GetString("Parametersatz-Abfluss-unbefestigt-vordefiniert"));
          tnParametersatzAbflussUnbefestigtVordefiniertGruppe.Tag = TagContextMenue.ParametersatzAbflussUnbefestigtVordefiniertGruppe;
          tnParametersatzAbflussUnbefestigtGruppe.Nodes.Add(tnParametersatzAbflussUnbefestigtVordefiniertGruppe);

          tnParametersatzAbflussUnbefestigtBenutzerdefiniertGruppe = new TreeNode(rm.GetString("Parametersatz-Abfluss-unbefestigt-benutzerdefiniert"));
          tnParametersatzAbflussUnbefestigtBenutzerdefiniertGruppe.Tag = TagContextMenue.ParametersatzAbflussUnbefestigtBenutzerdefiniertGruppe;
          tnParametersatzAbflussUnbefestigtGruppe.Nodes.Add(tnParametersatzAbflussUnbefestigtBenutzerdefiniertGruppe);

          tnParametersatzAbflussNatuerlichGruppe = new TreeNode(rm.GetString("Parametersatz-Abfluss-natürlich"));
          tnParametersatzAbflussNatuerlichGruppe.Tag = TagContextMenue.ParametersatzAbflussNatuerlichGruppe;
          tnParameterobjekteGruppe.Nodes.Add(tnParametersatzAbflussNatuerlichGruppe);

          tnParametersatzAbflussNatuerlichVordefiniertGruppe = new TreeNode(rm.GetString("Parametersatz-Abfluss-natürlich-vordefiniert"));
          tnParametersatzAbflussNatuerlichVordefiniertGruppe.Tag = TagContextMenue.ParametersatzAbflussNatuerlichVordefiniertGruppe;
          tnParametersatzAbflussNatuerlichGruppe.Nodes.Add(tnParametersatzAbflussNatuerlichVordefiniertGruppe);

          tnParametersatzAbflussNatuerlichBenutzerdefiniertGruppe = new TreeNode(rm.GetString("Parametersatz-Abfluss-natürlich-benutzerdefiniert"));
          tnParametersatzAbflussNatuerlichBenutzerdefiniertGruppe.Tag = TagContextMenue.ParametersatzAbflussNatuerlichBenutzerdefiniertGruppe;
          tnParametersatzAbflussNatuerlichGruppe.Nodes.Add(tnParametersatzAbflussNatuerlichBenutzerdefiniertGruppe);

          // Each period group ends with two hydrograph subgroups, daily then annual. Period rows
          // are later inserted in front of them, so these two must remain the last children of
          // their period group.
          tnPeriodeVorbelegtGruppe = new TreeNode(rm.GetString("PeriodenVorbelegt"));
          tnPeriodeVorbelegtGruppe.Tag = TagContextMenue.PeriodeVorbelegtGruppe;
          tnGanglinienobjekteGruppe.Nodes.Add(tnPeriodeVorbelegtGruppe);

          tnTagesganglinieVorbelegtGruppe = new TreeNode(rm.GetString("TagesganglinienVorbelegt"));
          tnTagesganglinieVorbelegtGruppe.Tag = TagContextMenue.TagesganglinieVorbelegtGruppe;
          tnPeriodeVorbelegtGruppe.Nodes.Add(tnTagesganglinieVorbelegtGruppe);

          tnJahresganglinieVorbelegtGruppe = new TreeNode(rm.GetString("JahresganglinienVorbelegt"));
          tnJahresganglinieVorbelegtGruppe.Tag = TagContextMenue.JahresganglinieVorbelegtGruppe;
          tnPeriodeVorbelegtGruppe.Nodes.Add(tnJahresganglinieVorbelegtGruppe);

          tnPeriodeBenutzerdefiniertGruppe = new TreeNode(rm.GetString("PeriodenBenutzerdefiniert"));
          tnPeriodeBenutzerdefiniertGruppe.Tag = TagContextMenue.PeriodeBenutzerdefiniertGruppe;
          tnGanglinienobjekteGruppe.Nodes.Add(tnPeriodeBenutzerdefiniertGruppe);

          tnTagesganglinieBenutzerdefiniertGruppe = new TreeNode(rm.GetString("TagesganglinienBenutzerdefiniert"));
          tnTagesganglinieBenutzerdefiniertGruppe.Tag = TagContextMenue.TagesganglinieBenutzerdefiniertGruppe;
          tnPeriodeBenutzerdefiniertGruppe.Nodes.Add(tnTagesganglinieBenutzerdefiniertGruppe);

          tnJahresganglinieBenutzerdefiniertGruppe = new TreeNode(rm.GetString("JahresganglinienBenutzerdefiniert"));
          tnJahresganglinieBenutzerdefiniertGruppe.Tag = TagContextMenue.JahresganglinieBenutzerdefiniertGruppe;
          tnPeriodeBenutzerdefiniertGruppe.Nodes.Add(tnJahresganglinieBenutzerdefiniertGruppe);
          
          // The roots appear in this order: simulation, hydrological data, parameter objects,
          // dry-weather runoff group, hydrograph objects. The first two are fully expanded.
          // Parameter objects uses Expand, so its subgroups show but stay collapsed. The last two
          // roots start collapsed.
          myTreeView.Nodes.Add(treeSimulation);
          treeSimulation.ExpandAll();
          myTreeView.Nodes.Add(treeHydrologischeDaten);
          treeHydrologischeDaten.ExpandAll();
          myTreeView.Nodes.Add(tnParameterobjekteGruppe);
          tnParameterobjekteGruppe.Expand();
          myTreeView.Nodes.Add(tnParametersatzTWAbflussspendeGruppe);
          myTreeView.Nodes.Add(tnGanglinienobjekteGruppe);

          myTreeView.EndUpdate();
      }
      else if (KosimProject.modus == ModusKind.Bemessung) 
      {
      
        // Pfad Bemessung
        treeBemessung = new TreeNode(rm.GetString("Bemessung"));
        treeBemessung.Tag = TagContextMenue.BemessungGruppe; 
        myTreeView.HotTracking = true;  // Für 3.0 neu

          myTreeView.BeginUpdate();

          tnD = new TreeNode(rm.GetString("Projektdaten"));
          tnD.Tag = TagContextMenue.ProjektdatenElement;
          treeBemessung.Nodes.Add(tnD);

          // Bemessung mode builds two leaves: project data and one parameter element.
          // KosimProject.Is_A102 chooses whether that element is the A102 or the A128 one, and its
          // tag decides which dialog ProcessAfterSelect opens.
          if (KosimProject.Is_A102) 
          {
            tnE = new TreeNode(rm.GetString("A102Parameter"));
            tnE.Tag = TagContextMenue.A102ParameterElement;
          }
          else 
          {
            tnE = new TreeNode(rm.GetString("A128Parameter"));
            tnE.Tag = TagContextMenue.A128ParameterElement;
          }

          treeBemessung.Nodes.Add(tnE);

        // Pfad Bemessung
        treeBemessung.ExpandAll();
        myTreeView.Nodes.Add(treeBemessung);

        myTreeView.EndUpdate();
      }
      else if (KosimProject.modus == ModusKind.NachweisFiktivesZentralbecken)
      {
          // Builds the same root and leaves as the Bemessung branch and reuses treeBemessung, so
          // NodeBemessung also returns this root in this mode.
          treeBemessung = new TreeNode(rm.GetString("Bemessung"));
          treeBemessung.Tag = TagContextMenue.BemessungGruppe;
          myTreeView.HotTracking = true;  // Für 3.0 neu

          myTreeView.BeginUpdate();

          tnD = new TreeNode(rm.GetString("Projektdaten"));
          tnD.Tag = TagContextMenue.ProjektdatenElement;
          treeBemessung.Nodes.Add(tnD);

          if (KosimProject.Is_A102)
          {
              tnE = new TreeNode(rm.GetString("A102Parameter"));
              tnE.Tag = TagContextMenue.A102ParameterElement;
          }
          else
          {
              tnE = new TreeNode(rm.GetString("A128Parameter"));
              tnE.Tag = TagContextMenue.A128ParameterElement;
          }

          treeBemessung.Nodes.Add(tnE);

          // Pfad Bemessung
          treeBemessung.ExpandAll();
          myTreeView.Nodes.Add(treeBemessung);

          myTreeView.EndUpdate();
      }

      else if (KosimProject.modus == ModusKind.Systemoptimierung)
      {
         // Pfad Optimierung

         treeOptimierung = new TreeNode(rm.GetString("Optimierung"));
         treeOptimierung.Tag = TagContextMenue.OptimierungGruppe;
         myTreeView.HotTracking = true;  // Für 3.0 neu

         myTreeView.BeginUpdate();

         // In optimisation mode the root gets a single leaf, the target quantity element. Its tag
         // leads to OptimierungZielgroesseSelected.
         tnE = new TreeNode(rm.GetString("OptimierungZielgroesse")); 
         tnE.Tag = TagContextMenue.OptimierungZielgroesseElement;
         treeOptimierung.Nodes.Add(tnE);

         // Pfad Optimierung
         treeOptimierung.ExpandAll();
         myTreeView.Nodes.Add(treeOptimierung);

         myTreeView.EndUpdate();
      }
    }

    /// <summary>
    /// Update der Regenschreiber im TreeView
    /// </summary>
    public void UpdateRegenschreiberNode()
    {
    
      // Rebuilds the rain gauge group from the inventory table. Existing children are cleared,
      // then one node per row is added in table order, captioned with the station name and tagged
      // with the row id. An empty table leaves the group empty. The group field must exist, so
      // this needs a prior long-term simulation build.
      InventoryManager im = KosimProject.inventoryManager;

      tnRegenschreiberGruppe.Nodes.Clear();

      foreach (KosimInventory.RegenschreiberRow row in im.dsKosimInventory.Regenschreiber.Rows)
      {
        TreeNode tnTmp = new TreeNode(row.Stationsname);
        tnTmp.Tag = row.id;
        tnRegenschreiberGruppe.Nodes.Add(tnTmp);
      }
    }

    /// <summary>
    /// TreeView mit vorbelegten Elementen aus dem Inventory-Manager fuellen
    /// </summary>
    public void FillTreeWithElements()
    {
      // Appends without clearing any group first. It should therefore follow a fresh BuildUpTree,
      // because a second call would list every row twice. All the group fields used here come from
      // the long-term simulation branch only.
      InventoryManager im = KosimProject.inventoryManager;

      // ParametersatzAbflussBefestigt
            List<KosimInventory.ParametersatzAbflussBefestigtRow> rows = new List<KosimInventory.ParametersatzAbflussBefestigtRow>();
            foreach (KosimInventory.ParametersatzAbflussBefestigtRow row in im.dsKosimInventory.ParametersatzAbflussBefestigt.Rows)
            {
                rows.Add(row);
            }
            // The rows are copied into a list because DataTable rows cannot be sorted in place.
            // CompareTo uses the current culture, so captions "a" and "B" come out as a, B,
            // whereas an ordinal sort would give B, a. Only this table is sorted, and the other
            // tables below keep table order.
            rows.Sort((x, y) => x.Bezeichnung.CompareTo(y.Bezeichnung));
    
            foreach (KosimInventory.ParametersatzAbflussBefestigtRow row in rows)
      {
        TreeNode tnTmp = new TreeNode(row.Bezeichnung);
        tnTmp.Tag = row.id;

        // A parametersatztyp of 0 files the set as predefined, and any other value as
        // user-defined. The unpaved and natural loops below use the same rule.
        if (row.parametersatztyp == 0)
        {
          tnParametersatzAbflussBefestigtVordefiniertGruppe.Nodes.Add(tnTmp);
        }
        else
        {
          tnParametersatzAbflussBefestigtBenutzerdefiniertGruppe.Nodes.Add(tnTmp);
        }
      }
            //
            // ParametersatzAbflussUnbefestigt

            foreach (KosimInventory.ParametersatzAbflussUnbefestigtRow row in im.dsKosimInventory.ParametersatzAbflussUnbefestigt.Rows)
      {
        TreeNode tnTmp = new TreeNode(row.Bezeichnung);
        tnTmp.Tag = row.id;

        if (row.parametersatztyp == 0)
        {
          tnParametersatzAbflussUnbefestigtVordefiniertGruppe.Nodes.Add(tnTmp);
        }
        else
        {
          tnParametersatzAbflussUnbefestigtBenutzerdefiniertGruppe.Nodes.Add(tnTmp);
        }
      }
      //
      // ParametersatzAbflussNatuerlich

      foreach (KosimInventory.ParametersatzAbflussNatuerlichRow row in im.dsKosimInventory.ParametersatzAbflussNatuerlich.Rows)
      {
        TreeNode tnTmp = new TreeNode(row.Bezeichnung);
        tnTmp.Tag = row.id;

        if (row.parametersatztyp == 0)
        {
          tnParametersatzAbflussNatuerlichVordefiniertGruppe.Nodes.Add(tnTmp);
        }
        else
        {
          tnParametersatzAbflussNatuerlichBenutzerdefiniertGruppe.Nodes.Add(tnTmp);
        }
      }
      //
      // ParametersatzTWAbflussspende

      foreach (KosimInventory.ParametersatzTWAbflussspendeRow row in im.dsKosimInventory.ParametersatzTWAbflussspende.Rows)
      {
        TreeNode tnTmp = new TreeNode(row.Bezeichnung);
        tnTmp.Tag = row.id;
        // The dry-weather runoff group has no predefined or user-defined split, so every row goes
        // straight under it.
        tnParametersatzTWAbflussspendeGruppe.Nodes.Add(tnTmp);
      }
      //
      // Regenschreiber

      foreach (KosimInventory.RegenschreiberRow row in im.dsKosimInventory.Regenschreiber.Rows)
      {
        TreeNode tnTmp = new TreeNode(row.Stationsname);
        tnTmp.Tag = row.id;
        tnRegenschreiberGruppe.Nodes.Add(tnTmp);
      }
      //
      // Periode

      foreach (KosimInventory.PeriodeRow row in im.dsKosimInventory.Periode.Rows)
      {
        TreeNode tnTmp = new TreeNode(row.Bezeichnung);
        tnTmp.Tag = row.id;

        // A berechnungstyp of 0 files the period as predefined. Every other value goes to the
        // user-defined group.
        if (row.berechnungstyp == 0)
        {
          // Traced example: with only the two hydrograph groups present, Count is 2 and the first
          // period goes to index 0. The next period sees Count 3 and goes to index 1, giving P1,
          // P2, daily, annual. Periods thus keep table order in front of the subgroups.
          int offset = tnPeriodeVorbelegtGruppe.Nodes.Count - 2; // -2, damit die beiden Ganglinien-Gruppen am Ende bleiben
          tnPeriodeVorbelegtGruppe.Nodes.Insert(offset, tnTmp);
        }
        else
        {
          int offset = tnPeriodeBenutzerdefiniertGruppe.Nodes.Count - 2; // -2, damit die beiden Ganglinien-Gruppen am Ende bleiben
          tnPeriodeBenutzerdefiniertGruppe.Nodes.Insert(offset, tnTmp);
        }
      }
      //
      // PGanglinie

      foreach (KosimInventory.PGanglinieRow row in im.dsKosimInventory.PGanglinie.Rows)
      {
        TreeNode tnTmp = new TreeNode(row.Bezeichnung);
        tnTmp.Tag = row.id;

        // Two flags choose among four groups. Vorbelegt picks the predefined or the user-defined
        // period group, and a pganglinietyp of 0 picks the daily subgroup, any other value the
        // annual one.
        if (row.Vorbelegt)
        {
          if (row.pganglinietyp == 0)
          {
            tnTagesganglinieVorbelegtGruppe.Nodes.Add(tnTmp);
          }
          else
          {
            tnJahresganglinieVorbelegtGruppe.Nodes.Add(tnTmp);
          }
        }
        else
        {
          if (row.pganglinietyp == 0)
          {
            tnTagesganglinieBenutzerdefiniertGruppe.Nodes.Add(tnTmp);
          }
          else
          {
            tnJahresganglinieBenutzerdefiniertGruppe.Nodes.Add(tnTmp);
          }
        }
      }
    }

    /// <summary>
    /// Sucht einen Unterknoten anhand seiner Tag Nummer
    /// </summary>
    /// <param name="id">Tag Nummer des Knotens</param>
    /// <param name="parentNode">Vaterknoten</param>
    public TreeNode GetChildNode(int id, TreeNode parentNode)
    {
      // Scans direct children only, not grandchildren, and returns the first whose Tag unboxes to
      // id, or null. An enum-tagged child compares by its negative value because a boxed enum
      // unboxes to int. A child with a null Tag would throw NullReferenceException.
      foreach (TreeNode tn in parentNode.Nodes)
      {
        if ((int)tn.Tag == id)
        {
          return tn;
        }
      }

      return null;
    }

    /// <summary>
    /// Anzeige der Kontexthilfe in Abhängigkeit der getroffenen Auswahl
    /// </summary>
    private void myTreeView_HelpRequested(object sender, HelpEventArgs hlpevent)
    {
      // Help is chosen from the tree's current selection. Without a tree or a selected node
      // nothing is shown.
      if (myTreeView == null)
      {
        return;
      }

      TreeNode node = myTreeView.SelectedNode;

      if (node == null)
      {
        return;
      }

      int id;
      if (node.Tag == null && !Int32.TryParse(node.Tag as string, out id))
      {
        return;
      }

      // For ids, the object type from the inventory decides the help topic. Some types also query
      // a subtype, such as predefined versus user-defined or daily versus annual.
      if ((int) node.Tag >= 0)
      {
        idCurrentElement = (int) node.Tag;

        switch (KosimSystem.getTyp(ref KosimProject.inventoryManager, idCurrentElement))
        {
          case KosimObjekt.Objekttyp.PARAMETERSATZABFLUSSBEFESTIGT:
            {
              // Sealed-area sets are split twice: predefined or user-defined, then befestigt or
              // teilbefestigt area type. This gives four topics. All other area types fall into
              // the teilbefestigt topics.
              if (ParametersatzAbflussBefestigt.GetParametertyp(ref KosimProject.inventoryManager, idCurrentElement) ==
                  ParametertypKind.vorbelegt)
              {
                if (
                  ParametersatzAbflussBefestigt.GetFlaechentyp(ref KosimProject.inventoryManager, idCurrentElement) ==
                  FlaechentypParamKind.befestigt)
                {
                  KosimHelp.ShowTopic(KosimHelpID.ParametersatzAbflussBefestigtVordefiniert);
                }
                else
                {
                  KosimHelp.ShowTopic(KosimHelpID.ParametersatzAbflussTeilbefestigtVordefiniert);
                }
              }
              else
              {
                if (
                  ParametersatzAbflussBefestigt.GetFlaechentyp(ref KosimProject.inventoryManager, idCurrentElement) ==
                  FlaechentypParamKind.befestigt)
                {
                  KosimHelp.ShowTopic(KosimHelpID.ParametersatzAbflussBefestigtBenutzerdefiniert);
                }
                else
                {
                  KosimHelp.ShowTopic(KosimHelpID.ParametersatzAbflussTeilbefestigtBenutzerdefiniert);
                }
              }
            }
            break;
          case KosimObjekt.Objekttyp.PARAMETERSATZABFLUSSUNBEFESTIGT:
            {
              if (ParametersatzAbflussUnbefestigt.GetParametertyp(ref KosimProject.inventoryManager, idCurrentElement) ==
                  ParametertypKind.vorbelegt)
              {
                KosimHelp.ShowTopic(KosimHelpID.ParametersatzAbflussUnbefestigtVordefiniert);
              }
              else
              {
                KosimHelp.ShowTopic(KosimHelpID.ParametersatzAbflussUnbefestigtBenutzerdefiniert);
              }
            }
            break;
          case KosimObjekt.Objekttyp.PARAMETERSATZABFLUSSNATUERLICH:
            {
              if (ParametersatzAbflussNatuerlich.GetParametertyp(ref KosimProject.inventoryManager, idCurrentElement) ==
                  ParametertypKind.vorbelegt)
              {
                KosimHelp.ShowTopic(KosimHelpID.ParametersatzAbflussNatuerlichVordefiniert);
              }
              else
              {
                KosimHelp.ShowTopic(KosimHelpID.ParametersatzAbflussNatuerlichBenutzerdefiniert);
              }
            }
            break;
          case KosimObjekt.Objekttyp.PARAMETERSATZTWABFLUSSSPENDE:
            KosimHelp.ShowTopic(KosimHelpID.ParametersatzTWAbflussspende);
            break;
          case KosimObjekt.Objekttyp.VERDUNSTUNG:
            KosimHelp.ShowTopic(KosimHelpID.VerdunstungParametersatz);
            break;
          case KosimObjekt.Objekttyp.REGENSCHREIBER:
            KosimHelp.ShowTopic(KosimHelpID.Regenschreiber);
            break;
          case KosimObjekt.Objekttyp.PERIODE:
            {
              if (!Periode.IsVorbelegt(ref KosimProject.inventoryManager, idCurrentElement))
              {
                KosimHelp.ShowTopic(KosimHelpID.PeriodeBenutzerdefiniert);
              }
              else
              {
                KosimHelp.ShowTopic(KosimHelpID.PeriodeVorbelegt);
              }
            }
            break;
          case KosimObjekt.Objekttyp.PGANGLINIE:
            {
              if (PGanglinie.GetTyp(ref KosimProject.inventoryManager, idCurrentElement) == PGanglinieTypKind.Tagesgang)
              {
                if (!PGanglinie.IsVorbelegt(ref KosimProject.inventoryManager, idCurrentElement))
                {
                  KosimHelp.ShowTopic(KosimHelpID.TagesganglinieBenutzerdefiniert);
                }
                else
                {
                  KosimHelp.ShowTopic(KosimHelpID.TagesganglinieVorbelegt);
                }
              }
              else
              {
                if (!PGanglinie.IsVorbelegt(ref KosimProject.inventoryManager, idCurrentElement))
                {
                  KosimHelp.ShowTopic(KosimHelpID.JahresganglinieBenutzerdefiniert);
                }
                else
                {
                  KosimHelp.ShowTopic(KosimHelpID.JahresganglinieVorbelegt);
                }
              }
            }
            break;
          // Time series show no help at all, whereas object types not listed here open the help
          // table of contents.
          case KosimObjekt.Objekttyp.ZEITREIHE:
            break;
          case KosimObjekt.Objekttyp.OPTIMIERUNG_SET:
            KosimHelp.ShowTopic(KosimHelpID.MKULSIMParameter);
            break;
          default:
            KosimHelp.ShowHelpTableOfContents();
            break;
        }
      }
      else
      {
        // Fixed nodes map to the topic of their content. The plain runoff groups open the
        // user-defined topic of their kind. FirmendatenElement and ZeitreiheGruppe show nothing,
        // and unlisted values such as BemessungGruppe open the table of contents.
        switch ((TagContextMenue) node.Tag)
        {
          case TagContextMenue.GenerierungGebietsdatenElement:
              KosimHelp.ShowTopic(KosimHelpID.GenerierungsparameterGebietsdaten);
            break;
          case TagContextMenue.StoffgroessenElement:
            KosimHelp.ShowTopic(KosimHelpID.Stoffgroessen);
            break;
          case TagContextMenue.ProjektdatenElement:
            KosimHelp.ShowTopic(KosimHelpID.Projektdaten);
            break;
          case TagContextMenue.RechenlaufdatenElement:
            KosimHelp.ShowTopic(KosimHelpID.TagesganglinieBenutzerdefiniert);
            break;
          case TagContextMenue.SimulationsgrunddatenElement:
            KosimHelp.ShowTopic(KosimHelpID.Simulationsgrunddaten);
            break;
          case TagContextMenue.A128ParameterElement:
            KosimHelp.ShowTopic(KosimHelpID.A128Parameter);
            break;
          case TagContextMenue.A102ParameterElement:
            KosimHelp.ShowTopic(KosimHelpID.A128Parameter);
            break;
          case TagContextMenue.OptimierungParameterElement:
            KosimHelp.ShowTopic(KosimHelpID.MKULSIMParameter);
            break;
          case TagContextMenue.OptimierungZielgroesseElement:
            KosimHelp.ShowTopic(KosimHelpID.MKULSIMParameter);
            break;
          case TagContextMenue.ParametersatzAbflussBefestigtGruppe:
            KosimHelp.ShowTopic(KosimHelpID.ParametersatzAbflussBefestigtBenutzerdefiniert);
            break;
          case TagContextMenue.ParametersatzAbflussTeilbefestigtGruppe:
            KosimHelp.ShowTopic(KosimHelpID.ParametersatzAbflussTeilbefestigtBenutzerdefiniert);
            break;
          case TagContextMenue.ParametersatzAbflussUnbefestigtGruppe:
            KosimHelp.ShowTopic(KosimHelpID.ParametersatzAbflussUnbefestigtBenutzerdefiniert);
            break;
          case TagContextMenue.ParametersatzAbflussNatuerlichGruppe:
            KosimHelp.ShowTopic(KosimHelpID.ParametersatzAbflussNatuerlichBenutzerdefiniert);
            break;
          case TagContextMenue.ParametersatzTWAbflussspendeGruppe:
            KosimHelp.ShowTopic(KosimHelpID.ParametersatzTWAbflussspende);
            break;
          case TagContextMenue.ParametersatzAbflussBefestigtVordefiniertGruppe:
            KosimHelp.ShowTopic(KosimHelpID.ParametersatzAbflussBefestigtVordefiniert);
            break;
          case TagContextMenue.ParametersatzAbflussTeilbefestigtVordefiniertGruppe:
            KosimHelp.ShowTopic(KosimHelpID.ParametersatzAbflussTeilbefestigtVordefiniert);
            break;
          case TagContextMenue.ParametersatzAbflussUnbefestigtVordefiniertGruppe:
            KosimHelp.ShowTopic(KosimHelpID.ParametersatzAbflussUnbefestigtVordefiniert);
            break;
          case TagContextMenue.ParametersatzAbflussNatuerlichVordefiniertGruppe:
            KosimHelp.ShowTopic(KosimHelpID.ParametersatzAbflussNatuerlichVordefiniert);
            break;
          case TagContextMenue.ParametersatzAbflussBefestigtBenutzerdefiniertGruppe:
            KosimHelp.ShowTopic(KosimHelpID.ParametersatzAbflussBefestigtBenutzerdefiniert);
            break;
          case TagContextMenue.ParametersatzAbflussTeilbefestigtBenutzerdefiniertGruppe:
            KosimHelp.ShowTopic(KosimHelpID.ParametersatzAbflussTeilbefestigtBenutzerdefiniert);
            break;
          case TagContextMenue.ParametersatzAbflussUnbefestigtBenutzerdefiniertGruppe:
            KosimHelp.ShowTopic(KosimHelpID.ParametersatzAbflussUnbefestigtBenutzerdefiniert);
            break;
          case TagContextMenue.ParametersatzAbflussNatuerlichBenutzerdefiniertGruppe:
            KosimHelp.ShowTopic(KosimHelpID.ParametersatzAbflussNatuerlichBenutzerdefiniert);
            break;
          case TagContextMenue.RegenschreiberGruppe:
            KosimHelp.ShowTopic(KosimHelpID.Regenschreiber);
            break;
          case TagContextMenue.PeriodeVorbelegtGruppe:
            KosimHelp.ShowTopic(KosimHelpID.PeriodeVorbelegt);
            break;
          case TagContextMenue.TagesganglinieVorbelegtGruppe:
            KosimHelp.ShowTopic(KosimHelpID.TagesganglinieVorbelegt);
            break;
          case TagContextMenue.JahresganglinieVorbelegtGruppe:
            KosimHelp.ShowTopic(KosimHelpID.JahresganglinieVorbelegt);
            break;
          case TagContextMenue.PeriodeBenutzerdefiniertGruppe:
            KosimHelp.ShowTopic(KosimHelpID.PeriodeBenutzerdefiniert);
            break;
          case TagContextMenue.TagesganglinieBenutzerdefiniertGruppe:
            KosimHelp.ShowTopic(KosimHelpID.TagesganglinieBenutzerdefiniert);
            break;
          case TagContextMenue.JahresganglinieBenutzerdefiniertGruppe:
            KosimHelp.ShowTopic(KosimHelpID.JahresganglinieBenutzerdefiniert);
            break;
          case TagContextMenue.SimulationGruppe:
              KosimHelp.ShowTopic(KosimHelpID.Projektdaten);
              break;
          case TagContextMenue.HydrologischeDatenGruppe:
              KosimHelp.ShowTopic(KosimHelpID.DatenLangzeitsimulation);
              break;
          case TagContextMenue.ParameterobjekteGruppe:
            KosimHelp.ShowTopic(KosimHelpID.DatenLangzeitsimulation);
            break;
          case TagContextMenue.GanglinienobjekteGruppe:
            KosimHelp.ShowTopic(KosimHelpID.PeriodeVorbelegt);
            break;
          case TagContextMenue.FirmendatenElement:
            break;
          case TagContextMenue.ZeitreiheGruppe:
            break;
          default:
            KosimHelp.ShowHelpTableOfContents();
            break;
        }
      }
    }

    /// <summary>
    /// EventHandler mit Implementierung für myTreeView_AfterSelect
    /// </summary>
    private void myTreeView_AfterSelect(object sender, TreeViewEventArgs e)
    {
      // Reads SelectedNode instead of e.Node and skips the dispatch while the tree is disabled.
      // Selections made while the control is disabled, including programmatic ones, therefore
      // switch no dialog.
      TreeNode node = myTreeView.SelectedNode;

      if (node != null && myTreeView.Enabled)
      {
        ProcessAfterSelect(node);
      }
    }

    /// <summary>
    /// Drag und Drop der Nodes im TreeView => initialiseren
    /// </summary>
    protected void myTreeView_ItemDrag(object sender, ItemDragEventArgs e)
    {
      // Hands the dragged TreeNode itself to the main form's DoDragDrop and allows only Copy. A
      // drop target receives the node and can read the object id from its Tag.
      MainForm.App.DoDragDrop(e.Item, DragDropEffects.Copy);
    }

    /// <summary>
    /// Kontexmenü für ein Element des TreeViews oder die TreeView-Kategorie
    /// </summary>
    protected void myTreeView_MouseDown(object sender, MouseEventArgs e)
    {
      // WinForms does not move the selection on a right mouse-down. The menu therefore refers to
      // the node that is already selected, not necessarily the node under the cursor. It opens
      // only while a current Nachweis view exists.
      if (myTreeView != null)
      {
        TreeNode node = myTreeView.SelectedNode;

        if (node != null && e.Button == MouseButtons.Right && MainForm.App.GetCurrentNachweisView() != null)
        {
          ProcessRightClick(node, e.X, e.Y);
        }
      }
    }

    /// <summary>
    /// KeyDown einer Taste
    /// </summary>
    protected void myTreeView_KeyDown(object sender, KeyEventArgs evt)
    {
      // Only Insert and Delete are handled here. All other keys keep the TreeView's default
      // behaviour, such as arrow navigation.
      if (evt.KeyCode == Keys.Insert)
      {
        myTreeView_KeyDownInsert(sender, evt);
      }
      else if (evt.KeyCode == Keys.Delete)
      {
        myTreeView_KeyDownDelete(sender, evt);
      }
    }

    /// <summary>
    /// KeyDown mit IF Abfrage für die Insert Taste
    /// </summary>
    protected void myTreeView_KeyDownInsert(object sender, KeyEventArgs evt)
    {
      TreeNode node = myTreeView.SelectedNode;

      if (node == null || node.Tag == null)
      {
        return;
      }

      // Tags below 1000 include every enum value. Only the user-defined groups, the rain gauge
      // group, the dry-weather runoff group and the time series group create an object. Positive
      // ids below 1000 and all other groups match no case and do nothing.
      if ((int) node.Tag < 1000)
      {
        ContextMenu cmenu = new ContextMenu();

        switch ((TagContextMenue) node.Tag)
        {
          case TagContextMenue.ParametersatzAbflussBefestigtBenutzerdefiniertGruppe:
            ParametersatzAbflussBefestigtBenutzerdefiniertInsert();
            break;
          case TagContextMenue.ParametersatzAbflussTeilbefestigtBenutzerdefiniertGruppe:
            ParametersatzAbflussTeilbefestigtBenutzerdefiniertInsert();
            break;
          case TagContextMenue.ParametersatzAbflussUnbefestigtBenutzerdefiniertGruppe:
            ParametersatzAbflussUnbefestigtBenutzerdefiniertInsert();
            break;
          case TagContextMenue.ParametersatzAbflussNatuerlichBenutzerdefiniertGruppe:
            ParametersatzAbflussNatuerlichBenutzerdefiniertInsert();
            break;
          case TagContextMenue.ParametersatzTWAbflussspendeGruppe:
            ParametersatzTWAbflussspendeInsert();
            break;
          case TagContextMenue.RegenschreiberGruppe:
            RegenschreiberInsert();
            break;
          case TagContextMenue.PeriodeBenutzerdefiniertGruppe:
            PeriodeBenutzerdefiniertInsert();
            break;
          case TagContextMenue.TagesganglinieBenutzerdefiniertGruppe:
            TagesganglinieBenutzerdefiniertInsert();
            break;
          case TagContextMenue.JahresganglinieBenutzerdefiniertGruppe:
            JahresganglinieBenutzerdefiniertInsert();
            break;
          case TagContextMenue.ZeitreiheGruppe:
            ZeitreiheInsert();
            break;
        }
      }
    }

    /// <summary>
    /// KeyDown mit IF Abfrage für die Delete Taste
    /// </summary>
    protected void myTreeView_KeyDownDelete(object sender, KeyEventArgs evt)
    {
      TreeNode node = myTreeView.SelectedNode;

      if (node == null || node.Tag == null)
      {
        return;
      }

      // Only ids of 1000 or more are deletable by key. Every listed type goes to NodeDelete, which
      // asks for confirmation. Unlike the context menu, this path also accepts evaporation sets.
      if ((int) node.Tag >= 1000)
      {
        ContextMenu cmenu = new ContextMenu();
        idCurrentElement = (int) node.Tag;

        switch (KosimSystem.getTyp(ref KosimProject.inventoryManager, idCurrentElement))
        {
          case KosimObjekt.Objekttyp.PARAMETERSATZABFLUSSBEFESTIGT:
            NodeDelete();
            break;
          case KosimObjekt.Objekttyp.PARAMETERSATZABFLUSSUNBEFESTIGT:
            NodeDelete();
            break;
          case KosimObjekt.Objekttyp.PARAMETERSATZABFLUSSNATUERLICH:
            NodeDelete();
            break;
          case KosimObjekt.Objekttyp.PARAMETERSATZTWABFLUSSSPENDE:
            NodeDelete();
            break;
          case KosimObjekt.Objekttyp.VERDUNSTUNG:
            NodeDelete();
            break;
          case KosimObjekt.Objekttyp.REGENSCHREIBER:
            NodeDelete();
            break;
          case KosimObjekt.Objekttyp.PERIODE:
            NodeDelete();
            break;
          case KosimObjekt.Objekttyp.PGANGLINIE:
            NodeDelete();
            break;
          case KosimObjekt.Objekttyp.ZEITREIHE:
            NodeDelete();
            break;
        }
      }
    }

    /// <summary>
    /// TreeView-Element ansprechen
    /// </summary>
    public void ProcessAfterSelect(TreeNode node)
    {
      // Reset first so that the *Selected methods pick up the new node's Tag. A fixed node leaves
      // it at 0 here, and GruppeSelected then copies the negative tag into it.
      idCurrentElement = 0;

      if (node.Tag == null)
      {
        return;
      }
      
      // The cast to int works for both kinds of tag because the CLR lets a boxed enum unbox to its
      // underlying int type. The sign of the value then chooses between the object-type switch and
      // the enum switch.
      if ((int) node.Tag >= 0)
      {
        idCurrentElement = (int) node.Tag;

        switch (KosimSystem.getTyp(ref KosimProject.inventoryManager, idCurrentElement))
        {
          case KosimObjekt.Objekttyp.PARAMETERSATZABFLUSSBEFESTIGT:
            {
              // Befestigt and teilbefestigt sets share one inventory type. The area type stored
              // for the id picks the handler, and both handlers build the same info class.
              if (ParametersatzAbflussBefestigt.GetFlaechentyp(ref KosimProject.inventoryManager, idCurrentElement) ==
                FlaechentypParamKind.befestigt)
              {
                ParametersatzAbflussBefestigtSelected();
              }
              else
              {
                ParametersatzAbflussTeilbefestigtSelected();
              }
            }
            break;
          case KosimObjekt.Objekttyp.PARAMETERSATZABFLUSSUNBEFESTIGT:
            ParametersatzAbflussUnbefestigtSelected();
            break;
          case KosimObjekt.Objekttyp.PARAMETERSATZABFLUSSNATUERLICH:
            ParametersatzAbflussNatuerlichSelected();
            break;
          case KosimObjekt.Objekttyp.PARAMETERSATZTWABFLUSSSPENDE:
            ParametersatzTWAbflussspendeSelected();
            break;
          case KosimObjekt.Objekttyp.VERDUNSTUNG:
            VerdunstungSelected();
            break;
          case KosimObjekt.Objekttyp.REGENSCHREIBER:
            RegenschreiberSelected();
            break;
          case KosimObjekt.Objekttyp.PERIODE:
            PeriodeSelected();
            break;
          case KosimObjekt.Objekttyp.PGANGLINIE:
            {
              // A hydrograph's own type (daily or annual) picks the handler, independent of which
              // group the node sits in.
              if (PGanglinie.GetTyp(ref KosimProject.inventoryManager, idCurrentElement) == PGanglinieTypKind.Tagesgang)
              {
                TagesganglinieSelected();
              }
              else
              {
                JahresganglinieSelected();
              }
            }
            break;
          case KosimObjekt.Objekttyp.ZEITREIHE:
            ZeitreiheSelected();
            break;
        }
      }
      else
      {
        // Every group node goes to GruppeSelected. Fixed nodes without a case, such as the mode
        // roots and the parameter and hydrograph object roots, fall to NothingSelected.
        switch ((TagContextMenue) node.Tag)
        {
          case TagContextMenue.FirmendatenElement:
            FirmendatenSelected();
            break;
          case TagContextMenue.GenerierungGebietsdatenElement:
            GenerierungGebietsdatenSelected();
            break;
          case TagContextMenue.StoffgroessenElement:
            StoffgroessenSelected();
            break;
          case TagContextMenue.ProjektdatenElement:
            ProjektdatenSelected();
            break;
          case TagContextMenue.RechenlaufdatenElement:
            RechenlaufdatenSelected();
            break;
          case TagContextMenue.SimulationsgrunddatenElement:
            SimulationsgrunddatenSelected();
            break;
          case TagContextMenue.A128ParameterElement:
            A128ParameterSelected();
            break;
          case TagContextMenue.A102ParameterElement:
            A102ParameterSelected();
            break;
          case TagContextMenue.OptimierungParameterElement:
            OptimierungParameterSelected();
            break;
          case TagContextMenue.OptimierungZielgroesseElement:
            OptimierungZielgroesseSelected();
            break;
          case TagContextMenue.ParametersatzAbflussBefestigtGruppe:
            GruppeSelected();
            break;
          case TagContextMenue.ParametersatzAbflussTeilbefestigtGruppe:
            GruppeSelected();
            break;
          case TagContextMenue.ParametersatzAbflussUnbefestigtGruppe:
            GruppeSelected();
            break;
          case TagContextMenue.ParametersatzAbflussNatuerlichGruppe:
            GruppeSelected();
            break;
          case TagContextMenue.ParametersatzTWAbflussspendeGruppe:
            GruppeSelected();
            break;
          case TagContextMenue.ParametersatzAbflussBefestigtVordefiniertGruppe:
            GruppeSelected();
            break;
          case TagContextMenue.ParametersatzAbflussTeilbefestigtVordefiniertGruppe:
            GruppeSelected();
            break;
          case TagContextMenue.ParametersatzAbflussUnbefestigtVordefiniertGruppe:
            GruppeSelected();
            break;
          case TagContextMenue.ParametersatzAbflussNatuerlichVordefiniertGruppe:
            GruppeSelected();
            break;
          case TagContextMenue.ParametersatzAbflussBefestigtBenutzerdefiniertGruppe:
            GruppeSelected();
            break;
          case TagContextMenue.ParametersatzAbflussTeilbefestigtBenutzerdefiniertGruppe:
            GruppeSelected();
            break;
          case TagContextMenue.ParametersatzAbflussUnbefestigtBenutzerdefiniertGruppe:
            GruppeSelected();
            break;
          case TagContextMenue.ParametersatzAbflussNatuerlichBenutzerdefiniertGruppe:
            GruppeSelected();
            break;
          case TagContextMenue.RegenschreiberGruppe:
            GruppeSelected();
            break;
          case TagContextMenue.PeriodeVorbelegtGruppe:
            GruppeSelected();
            break;
          case TagContextMenue.TagesganglinieVorbelegtGruppe:
            GruppeSelected();
            break;
          case TagContextMenue.JahresganglinieVorbelegtGruppe:
            GruppeSelected();
            break;
          case TagContextMenue.PeriodeBenutzerdefiniertGruppe:
            GruppeSelected();
            break;
          case TagContextMenue.TagesganglinieBenutzerdefiniertGruppe:
            GruppeSelected();
            break;
          case TagContextMenue.JahresganglinieBenutzerdefiniertGruppe:
            GruppeSelected();
            break;
          case TagContextMenue.ZeitreiheGruppe:
            GruppeSelected();
            break;
          default:
            NothingSelected();
            break;
        }
      }
    }

    /// <summary>
    /// Reaktion auf einen Rechtsklick
    /// </summary>
    public void ProcessRightClick(TreeNode node, int X, int Y)
    {
      // Ids of 1000 or more get a one-item Delete menu for the eight listed object types. Other
      // types, evaporation included, get no menu. Smaller tags are cast to the enum, and only the
      // insertable groups get an Insert menu.
      if (node.Tag == null)
      {
        return;
      }

      if ((int) node.Tag >= 1000)
      {
        ContextMenu cmenu = new ContextMenu();

        idCurrentElement = (int) node.Tag;

        switch (KosimSystem.getTyp(ref KosimProject.inventoryManager, idCurrentElement))
        {
          case KosimObjekt.Objekttyp.PARAMETERSATZABFLUSSBEFESTIGT:
            {
              // The menu item does not capture this id. NodeDelete_Click reads the id again from
              // the selected node when it is clicked.
              MenuItem miTmp = new MenuItem(rm.GetString("delete"), new EventHandler(NodeDelete_Click));
              cmenu.MenuItems.Add(miTmp);

              // X and Y are client coordinates from MouseDown, so the menu opens at the cursor
              // relative to the tree.
              cmenu.Show(myTreeView, new Point(X, Y));
            }
            break;
          case KosimObjekt.Objekttyp.PARAMETERSATZABFLUSSUNBEFESTIGT:
            {
              MenuItem miTmp = new MenuItem(rm.GetString("delete"), new EventHandler(NodeDelete_Click));
              cmenu.MenuItems.Add(miTmp);

              cmenu.Show(myTreeView, new Point(X, Y));
            }
            break;
          case KosimObjekt.Objekttyp.PARAMETERSATZABFLUSSNATUERLICH:
            {
              MenuItem miTmp = new MenuItem(rm.GetString("delete"), new EventHandler(NodeDelete_Click));
              cmenu.MenuItems.Add(miTmp);

              cmenu.Show(myTreeView, new Point(X, Y));
            }
            break;
          case KosimObjekt.Objekttyp.PARAMETERSATZTWABFLUSSSPENDE:
            {
              MenuItem miTmp = new MenuItem(rm.GetString("delete"), new EventHandler(NodeDelete_Click));
              cmenu.MenuItems.Add(miTmp);

              cmenu.Show(myTreeView, new Point(X, Y));
            }
            break;
          case KosimObjekt.Objekttyp.REGENSCHREIBER:
            {// Für "Vorbelegt" und "Benutzerdefiniert" "Löschen" in den Kontextmenüs ist die Übertragung ans Backend derzeit
              // noch nicht gesondert betrachtet.
              MenuItem miTmp = new MenuItem(rm.GetString("delete"), new EventHandler(NodeDelete_Click));
              cmenu.MenuItems.Add(miTmp);

              cmenu.Show(myTreeView, new Point(X, Y));
            }
            break;
          case KosimObjekt.Objekttyp.PERIODE:
            {
              MenuItem miTmp = new MenuItem(rm.GetString("delete"), new EventHandler(NodeDelete_Click));
              cmenu.MenuItems.Add(miTmp);

              cmenu.Show(myTreeView, new Point(X, Y));
            }
            break;
          case KosimObjekt.Objekttyp.PGANGLINIE:
            {
              MenuItem miTmp = new MenuItem(rm.GetString("delete"), new EventHandler(NodeDelete_Click));
              cmenu.MenuItems.Add(miTmp);

              cmenu.Show(myTreeView, new Point(X, Y));
            }
            break;
          case KosimObjekt.Objekttyp.ZEITREIHE:
            {
              MenuItem miTmp = new MenuItem(rm.GetString("delete"), new EventHandler(NodeDelete_Click));
              cmenu.MenuItems.Add(miTmp);

              cmenu.Show(myTreeView, new Point(X, Y));
            }
            break;
          default:
            break;
        }
      }
      else
      {
        TagContextMenue tag = (TagContextMenue) node.Tag;

        switch (tag)
        {
          // Only user-defined groups and the groups without a predefined split offer Insert.
          // Predefined groups and the mode roots get no menu, as do positive ids below 1000.
          case TagContextMenue.RegenschreiberGruppe:
            {
              ContextMenu cmenu = new ContextMenu();

              MenuItem miTmp = new MenuItem(rm.GetString("insert"),
                                            new EventHandler(RegenschreiberInsert_Click));
              cmenu.MenuItems.Add(miTmp);

              cmenu.Show(myTreeView, new Point(X, Y));
            }
            break;
          case TagContextMenue.ParametersatzAbflussBefestigtBenutzerdefiniertGruppe:
            {
              ContextMenu cmenu = new ContextMenu();

              MenuItem miTmp = new MenuItem(rm.GetString("insert"),
                                            new EventHandler(ParametersatzAbflussBefestigtBenutzerdefiniertInsert_Click));
              cmenu.MenuItems.Add(miTmp);

              cmenu.Show(myTreeView, new Point(X, Y));
            }
            break;
          case TagContextMenue.ParametersatzAbflussTeilbefestigtBenutzerdefiniertGruppe:
            {
              ContextMenu cmenu = new ContextMenu();

              MenuItem miTmp = new MenuItem(rm.GetString("insert"),
                                            new EventHandler(ParametersatzAbflussTeilbefestigtBenutzerdefiniertInsert_Click));
              cmenu.MenuItems.Add(miTmp);

              cmenu.Show(myTreeView, new Point(X, Y));
            }
            break;
          case TagContextMenue.ParametersatzAbflussUnbefestigtBenutzerdefiniertGruppe:
            {
              ContextMenu cmenu = new ContextMenu();

              MenuItem miTmp = new MenuItem(rm.GetString("insert"),
                                            new EventHandler(ParametersatzAbflussUnbefestigtBenutzerdefiniertInsert_Click));
              cmenu.MenuItems.Add(miTmp);

              cmenu.Show(myTreeView, new Point(X, Y));
            }
            break;
          case TagContextMenue.ParametersatzAbflussNatuerlichBenutzerdefiniertGruppe:
            {
              ContextMenu cmenu = new ContextMenu();

              MenuItem miTmp = new MenuItem(rm.GetString("insert"),
                                            new EventHandler(ParametersatzAbflussNatuerlichBenutzerdefiniertInsert_Click));
              cmenu.MenuItems.Add(miTmp);

              cmenu.Show(myTreeView, new Point(X, Y));
            }
            break;
          case TagContextMenue.ParametersatzTWAbflussspendeGruppe:
            {
              ContextMenu cmenu = new ContextMenu();

              MenuItem miTmp = new MenuItem(rm.GetString("insert"), new EventHandler(ParametersatzTWAbflussspendeInsert_Click));
              cmenu.MenuItems.Add(miTmp);

              cmenu.Show(myTreeView, new Point(X, Y));
            }
            break;
          case TagContextMenue.PeriodeBenutzerdefiniertGruppe:
            {
              ContextMenu cmenu = new ContextMenu();

              MenuItem miTmp = new MenuItem(rm.GetString("insert"), new EventHandler(PeriodeBenutzerdefiniertInsert_Click));
              cmenu.MenuItems.Add(miTmp);

              cmenu.Show(myTreeView, new Point(X, Y));
            }
            break;
          case TagContextMenue.TagesganglinieBenutzerdefiniertGruppe:
            {
              ContextMenu cmenu = new ContextMenu();

              MenuItem miTmp = new MenuItem(rm.GetString("insert"),
                                            new EventHandler(TagesganglinieBenutzerdefiniertInsert_Click));
              cmenu.MenuItems.Add(miTmp);

              cmenu.Show(myTreeView, new Point(X, Y));
            }
            break;
          case TagContextMenue.JahresganglinieBenutzerdefiniertGruppe:
            {
              ContextMenu cmenu = new ContextMenu();

              MenuItem miTmp = new MenuItem(rm.GetString("insert"),
                                            new EventHandler(JahresganglinieBenutzerdefiniertInsert_Click));
              cmenu.MenuItems.Add(miTmp);

              cmenu.Show(myTreeView, new Point(X, Y));
            }
            break;
          case TagContextMenue.ZeitreiheGruppe:
            {
              ContextMenu cmenu = new ContextMenu();

              MenuItem miTmp = new MenuItem(rm.GetString("insert"), new EventHandler(ZeitreiheInsert_Click));
              cmenu.MenuItems.Add(miTmp);

              cmenu.Show(myTreeView, new Point(X, Y));
            }
            break;
        }
      }
    }

    /// <summary>
    /// Nichts im TreeView selektiert
    /// </summary>
    private void NothingSelected()
    {
      // Sends a plain BaseInfo with idCurrentElement still 0 from the reset in ProcessAfterSelect.
      BaseInfo info = new BaseInfo();
      MainForm.App.GetCurrentSyncManager().TreeViewChanged(ref info, idCurrentElement);
    }

    #region Reaktion auf Selektion eines Elements im TreeView

    /// <summary>
    /// Selektiert den Firmendaten-Dialog
    /// </summary>
    private void FirmendatenSelected()
    {
    }

    /// <summary>
    /// Selektiert den GenerierungGebietsdaten-Dialog
    /// </summary>
    private void GenerierungGebietsdatenSelected()
    {
      // The fixed dialogs carry no inventory id. idCurrentElement is 0 here after the reset in
      // ProcessAfterSelect, and the sync manager receives it as such.
      BaseInfo info = new GenerierungGebietsdatenInfo(); 
      MainForm.App.GetCurrentSyncManager().TreeViewChanged(ref info, idCurrentElement);
    }

    /// <summary>
    /// Selektiert den Stoffgroessen-Dialog
    /// </summary>
    private void StoffgroessenSelected()
    {
      BaseInfo info = new StoffgroessenInfo();
      MainForm.App.GetCurrentSyncManager().TreeViewChanged(ref info, idCurrentElement);
    }

    /// <summary>
    /// Selektiert den Projektdaten-Dialog
    /// </summary>
    private void ProjektdatenSelected()
    {
      BaseInfo info = new ProjektdatenInfo();
      MainForm.App.GetCurrentSyncManager().TreeViewChanged(ref info, idCurrentElement);
    }

    /// <summary>
    /// Selektiert den A128Parameter-Dialog
    /// </summary>
    private void A128ParameterSelected()
    {
      BaseInfo info = new A128ParameterInfo();
      MainForm.App.GetCurrentSyncManager().TreeViewChanged(ref info, idCurrentElement);
    }

        /// <summary>
        /// Selektiert den A102Parameter-Dialog
        /// </summary>
        private void A102ParameterSelected()
        {
            BaseInfo info = new A102ParameterInfo();
            MainForm.App.GetCurrentSyncManager().TreeViewChanged(ref info, idCurrentElement);
        }

        /// <summary>
        /// Selektiert den OptimierungParameter-Dialog
        /// </summary>
        private void OptimierungParameterSelected()
        {
            BaseInfo info = new OptimierungParameterInfo();
            MainForm.App.GetCurrentSyncManager().TreeViewChanged(ref info, idCurrentElement);
        }

        /// <summary>
        /// Selektiert den ZielgroesseParameter-Dialog
        /// </summary>
        private void OptimierungZielgroesseSelected()
        {
            BaseInfo info = new OptimierungZielgroesseInfo();
            MainForm.App.GetCurrentSyncManager().TreeViewChanged(ref info, idCurrentElement);
        }

    /// <summary>
    /// Selektiert den Simulationsgrunddaten-Dialog
    /// </summary>
    private void SimulationsgrunddatenSelected()
    {
      BaseInfo info = new SimulationsgrunddatenInfo();
      MainForm.App.GetCurrentSyncManager().TreeViewChanged(ref info, idCurrentElement);
    }

    /// <summary>
    /// Selektiert den Rechenlaufdaten-Dialog
    /// </summary>
    private void RechenlaufdatenSelected()
    {
      BaseInfo info = new RechenlaufdatenInfo();
      MainForm.App.GetCurrentSyncManager().TreeViewChanged(ref info, idCurrentElement);
    }

    /// <summary>
    /// Selektiert den Regenschreiber-Dialog
    /// </summary>
    private void RegenschreiberSelected()
    {
      // Falls back to the selected node's Tag when no id was set before the call.
      // ProcessAfterSelect and the insert method set it first, so for a node tagged 0 the fallback
      // reads 0 again. The same pattern recurs in the methods below.
      if (idCurrentElement < 1)
      {
        idCurrentElement = (int) myTreeView.SelectedNode.Tag;
      }

      BaseInfo info = new RegenschreiberInfo(idCurrentElement, myTreeView.SelectedNode);
      MainForm.App.GetCurrentSyncManager().TreeViewChanged(ref info, idCurrentElement);
    }

    /// <summary>
    /// Selektiert einen Gruppenknoten im TreeView
    /// </summary>
    private void GruppeSelected()
    {
      if (idCurrentElement < 1)
      {
        idCurrentElement = (int)myTreeView.SelectedNode.Tag;
      }
      // A group carries no info object. The id passed on is the group's negative tag, for example
      // -993 for the rain gauge group.
      BaseInfo info = null;
      MainForm.App.GetCurrentSyncManager().TreeViewChanged(ref info, idCurrentElement);
    }

    /// <summary>
    /// Selektiert den ParametersatzAbflussBefestigt-Dialog
    /// </summary>
    private void ParametersatzAbflussBefestigtSelected()
    {
      if (idCurrentElement < 1)
      {
        idCurrentElement = (int) myTreeView.SelectedNode.Tag;
      }

      BaseInfo info = new ParametersatzAbflussBefestigtInfo(idCurrentElement, myTreeView.SelectedNode);
      MainForm.App.GetCurrentSyncManager().TreeViewChanged(ref info, idCurrentElement);
    }

    /// <summary>
    /// Selektiert den Teilflaechentyp von ParametersatzAbflussBefestigt-Dialog
    /// </summary>
    private void ParametersatzAbflussTeilbefestigtSelected()
    {
      if (idCurrentElement < 1)
      {
        idCurrentElement = (int)myTreeView.SelectedNode.Tag;
      }
      // The area type was fixed when the row was created. The same info class therefore serves
      // both sealed variants.
      BaseInfo info = new ParametersatzAbflussBefestigtInfo(idCurrentElement, myTreeView.SelectedNode);
      MainForm.App.GetCurrentSyncManager().TreeViewChanged(ref info, idCurrentElement);
    }

        /// <summary>
        /// Selektiert den ParametersatzAbflussUnbefestigt-Dialog
        /// </summary>
        private void ParametersatzAbflussUnbefestigtSelected()
    {
      if (idCurrentElement < 1)
      {
        idCurrentElement = (int) myTreeView.SelectedNode.Tag;
      }

      BaseInfo info = new ParametersatzAbflussUnbefestigtInfo(idCurrentElement, myTreeView.SelectedNode);
      MainForm.App.GetCurrentSyncManager().TreeViewChanged(ref info, idCurrentElement);
    }

    /// <summary>
    /// Selektiert den ParametersatzAbflussNatuerlich-Dialog
    /// </summary>
    private void ParametersatzAbflussNatuerlichSelected()
    {
      if (idCurrentElement < 1)
      {
        idCurrentElement = (int) myTreeView.SelectedNode.Tag;
      }

      BaseInfo info = new ParametersatzAbflussNatuerlichInfo(idCurrentElement, myTreeView.SelectedNode);
      MainForm.App.GetCurrentSyncManager().TreeViewChanged(ref info, idCurrentElement);
    }

    /// <summary>
    /// Selektiert den ParametersatzTWAbflussspende-Dialog
    /// </summary>
    private void ParametersatzTWAbflussspendeSelected()
    {
      if (idCurrentElement < 1)
      {
        idCurrentElement = (int) myTreeView.SelectedNode.Tag;
      }

      BaseInfo info = new ParametersatzTWAbflussspendeInfo(idCurrentElement, myTreeView.SelectedNode);
      MainForm.App.GetCurrentSyncManager().TreeViewChanged(ref info, idCurrentElement);
    }

    /// <summary>
    /// Selektiert den Verdunstung-Dialog
    /// </summary>
    private void VerdunstungSelected()
    {
      if (idCurrentElement < 1)
      {
        idCurrentElement = (int) myTreeView.SelectedNode.Tag;
      }

      // Unlike the other object dialogs, the evaporation info receives only the id and not the
      // tree node.
      BaseInfo info = new VerdunstungInfo(idCurrentElement);
      MainForm.App.GetCurrentSyncManager().TreeViewChanged(ref info, idCurrentElement);
    }

    /// <summary>
    /// Selektiert den Periode-Dialog
    /// </summary>
    private void PeriodeSelected()
    {
      if (idCurrentElement < 1)
      {
        idCurrentElement = (int) myTreeView.SelectedNode.Tag;
      }

      BaseInfo info = new PeriodeInfo(idCurrentElement, myTreeView.SelectedNode);
      MainForm.App.GetCurrentSyncManager().TreeViewChanged(ref info, idCurrentElement);
    }

    /// <summary>
    /// Selektiert den PGanglinie-Dialog
    /// </summary>
    private void TagesganglinieSelected()
    {
        bool setModified = false;

        if (idCurrentElement < 1)
        {
            idCurrentElement = (int)myTreeView.SelectedNode.Tag;
        }
        else if (idCurrentElement < 1000)
        {
            // Benutzer hat eine Tagesganglinie bearbeitet -> Eingabefeld
            // soll gruen (dirty) markiert werden
            // Bei Bearbeitung der Unterelemente wird auch das Hauptelement setModified
            setModified = true;
        }

      // Traced example: when called from ProcessAfterSelect, idCurrentElement already equals the
      // tag. A tag of 42 gives setModified true, a tag of 1500 gives false, and the fallback path
      // (id below 1) always gives false.
      BaseInfo info = new PGanglinieInfo(idCurrentElement, myTreeView.SelectedNode, 
                                         PGanglinieTypKind.Tagesgang, setModified);
      MainForm.App.GetCurrentSyncManager().TreeViewChanged(ref info, idCurrentElement);
    }

    /// <summary>
    /// Selektiert den PGanglinie-Dialog
    /// </summary>
    private void JahresganglinieSelected()
    {
        bool setModified = false;

        if (idCurrentElement < 1)
        {
            idCurrentElement = (int)myTreeView.SelectedNode.Tag;
        }
        else if (idCurrentElement < 1000)
        {
            // Benutzer hat eine Jahresganglinie bearbeitet -> Eingabefeld
            // soll gruen (dirty) markiert werden
            // Bei Bearbeitung der Unterelemente wird auch das Hauptelement setModified
            setModified = true;
        }
        // The flag rule matches TagesganglinieSelected. Only ids from 1 to 999 mark the annual
        // hydrograph as modified.
        BaseInfo info = new PGanglinieInfo(idCurrentElement, myTreeView.SelectedNode, 
                                           PGanglinieTypKind.Jahresgang, setModified);
      MainForm.App.GetCurrentSyncManager().TreeViewChanged(ref info, idCurrentElement);
    }

    /// <summary>
    /// Selektiert den Zeitreihe-Dialog
    /// </summary>
    private void ZeitreiheSelected()
    {
      if (idCurrentElement < 1)
      {
        idCurrentElement = (int) myTreeView.SelectedNode.Tag;
      }

      BaseInfo info = new ZeitreiheInfo(idCurrentElement, myTreeView.SelectedNode);
      MainForm.App.GetCurrentSyncManager().TreeViewChanged(ref info, idCurrentElement);
    }
    
    #endregion Reaktion auf Selektion eines Elements im TreeView

    #region Reaktion bzw. Bedienung auf ein Element im Kontextmenü

    /// <summary>
    /// Loeschen eines Elements
    /// </summary>
    private void NodeDelete_Click(object sender, EventArgs e)
    {
      NodeDelete();
    }

    /// <summary>
    /// Loeschen eines Elements
    /// </summary>
    private void NodeDelete()
    {
      // The id is taken from the selected node again, so a stale idCurrentElement has no effect.
      // The node caption is substituted into the ElementLoeschen format text of the question.
      idCurrentElement = (int) myTreeView.SelectedNode.Tag;
      DialogResult result = MessageBox.Show(string.Format(rm.GetString("ElementLoeschen"), myTreeView.SelectedNode.Text), 
                                            rm.GetString("Achtung"), 
                                            MessageBoxButtons.YesNo);
      if (result == DialogResult.Yes)
      {
        // Ablösen des Formulars von evtl anliegendem Datenobjekt
        KosimSystem.Delete(ref KosimProject.inventoryManager, idCurrentElement);

        // PropertyGrid leeren
        MainForm.App.GetCurrentPropertyGrid().SelectedObject = null;

        // The inventory is changed before the node is removed, so the tree never shows a node
        // whose row is gone. The project is also marked modified so the deletion can be saved.
        MainForm.App.GetCurrentKosimProject().IsModified = true;

        myTreeView.SelectedNode.Remove();
      }

      // Cleared whether or not the user confirmed, so no later handler acts on a deleted or
      // declined id.
      idCurrentElement = 0;
    }

    /// <summary>
    /// Einfuegen eines neuen ElementsParameterzatzAbflussBefestigtBenutzerdefiniert
    /// </summary>
    private void ParametersatzAbflussBefestigtBenutzerdefiniertInsert_Click(object sender, EventArgs e)
    {
      ParametersatzAbflussBefestigtBenutzerdefiniertInsert();
    }

    /// <summary>
    /// Einfuegen eines neuen ElementsParameterzatzAbflussBefestigtBenutzerdefiniert
    /// </summary>
    private void ParametersatzAbflussBefestigtBenutzerdefiniertInsert()
    {
      // The selected node must be the user-defined group the command came from, because the new
      // node is appended to it. New rows go to the end even though FillTreeWithElements sorts this
      // table, so a rebuilt tree may order them differently.
      idCurrentElement = ParametersatzAbflussBefestigt.Create(ref KosimProject.inventoryManager,
                                                              DatenKind.Kosimdaten,
                                                              FlaechentypParamKind.befestigt);

      TreeNode tmpNode =
        new TreeNode(ParametersatzAbflussBefestigt.GetBezeichnung(ref KosimProject.inventoryManager, idCurrentElement));
      tmpNode.Tag = idCurrentElement;
      myTreeView.SelectedNode.Nodes.Add(tmpNode);
      // Assigning SelectedNode raises AfterSelect. While the tree is enabled, ProcessAfterSelect
      // therefore already dispatches for the new node before the explicit call below.
      myTreeView.SelectedNode = tmpNode;

      ParametersatzAbflussBefestigtSelected();
      MainForm.App.GetCurrentKosimProject().IsModified = true;
    }

    /// <summary>
    /// Einfuegen eines neuen ElementsParameterzatzAbflussTeilbefestigtBenutzerdefiniert
    /// </summary>
    private void ParametersatzAbflussTeilbefestigtBenutzerdefiniertInsert_Click(object sender, EventArgs e)
    {
      ParametersatzAbflussTeilbefestigtBenutzerdefiniertInsert();
    }

    /// <summary>
    /// Einfuegen eines neuen ElementsParameterzatzAbflussTeilbefestigtBenutzerdefiniert
    /// </summary>
    private void ParametersatzAbflussTeilbefestigtBenutzerdefiniertInsert()
    {
      // Creates a row in the same table as the befestigt sets, distinguished only by the
      // teilbefestigt area type. Selection later routes on that area type.
      idCurrentElement = ParametersatzAbflussBefestigt.Create(ref KosimProject.inventoryManager,
          DatenKind.Kosimdaten,
          FlaechentypParamKind.teilbefestigt);

      TreeNode tmpNode =
        new TreeNode(ParametersatzAbflussBefestigt.GetBezeichnung(ref KosimProject.inventoryManager, idCurrentElement));
      tmpNode.Tag = idCurrentElement;
      myTreeView.SelectedNode.Nodes.Add(tmpNode);
      myTreeView.SelectedNode = tmpNode;

      ParametersatzAbflussTeilbefestigtSelected();
      MainForm.App.GetCurrentKosimProject().IsModified = true;
    }

    /// <summary>
    /// Einfügen eines neuen Elements ParametersatzAbflussUnbefestigtBenutzerdefiniert
    /// </summary>
    private void ParametersatzAbflussUnbefestigtBenutzerdefiniertInsert_Click(object sender, EventArgs e)
    {
      ParametersatzAbflussUnbefestigtBenutzerdefiniertInsert();
    }

    /// <summary>
    /// Einfügen eines neuen Elements ParametersatzAbflussUnbefestigtBenutzerdefiniert
    /// </summary>
    private void ParametersatzAbflussUnbefestigtBenutzerdefiniertInsert()
    {
      idCurrentElement = ParametersatzAbflussUnbefestigt.Create(ref KosimProject.inventoryManager,
                                                                DatenKind.Kosimdaten);

      TreeNode tmpNode =
        new TreeNode(
          ParametersatzAbflussUnbefestigt.GetBezeichnung(ref KosimProject.inventoryManager, idCurrentElement));
      tmpNode.Tag = idCurrentElement;
      myTreeView.SelectedNode.Nodes.Add(tmpNode);
      myTreeView.SelectedNode = tmpNode;

      ParametersatzAbflussUnbefestigtSelected();
      MainForm.App.GetCurrentKosimProject().IsModified = true;
    }

    /// <summary>
    /// Einfuegen eines neuen ElementsParameterzatzAbflussNatuerlichBenutzerdefiniert
    /// </summary>
    private void ParametersatzAbflussNatuerlichBenutzerdefiniertInsert_Click(object sender, EventArgs e)
    {
      ParametersatzAbflussNatuerlichBenutzerdefiniertInsert();
    }

    /// <summary>
    /// Einfuegen eines neuen ElementsParameterzatzAbflussNatuerlichBenutzerdefiniert
    /// </summary>
    private void ParametersatzAbflussNatuerlichBenutzerdefiniertInsert()
    {
      idCurrentElement = ParametersatzAbflussNatuerlich.Create(ref KosimProject.inventoryManager,
                                                               DatenKind.Kosimdaten);

      TreeNode tmpNode =
        new TreeNode(
          ParametersatzAbflussNatuerlich.GetBezeichnung(ref KosimProject.inventoryManager, idCurrentElement));
      tmpNode.Tag = idCurrentElement;

      myTreeView.SelectedNode.Nodes.Add(tmpNode);
      myTreeView.SelectedNode = tmpNode;

      ParametersatzAbflussNatuerlichSelected();
      MainForm.App.GetCurrentKosimProject().IsModified = true;
    }

    /// <summary>
    /// Einfuegen eines neuen ElementsParameterzatzTWAbflussspende
    /// </summary>
    private void ParametersatzTWAbflussspendeInsert_Click(object sender, EventArgs e)
    {
      ParametersatzTWAbflussspendeInsert();
    }

    /// <summary>
    /// Einfuegen eines neuen ElementsParameterzatzTWAbflussspende
    /// </summary>
    private void ParametersatzTWAbflussspendeInsert()
    {
      idCurrentElement = ParametersatzTWAbflussspende.Create(ref KosimProject.inventoryManager, 
                                                             DatenKind.Kosimdaten);

      TreeNode tmpNode =
        new TreeNode(
          ParametersatzTWAbflussspende.GetBezeichnung(ref KosimProject.inventoryManager, idCurrentElement));
      tmpNode.Tag = idCurrentElement;
      myTreeView.SelectedNode.Nodes.Add(tmpNode);
      myTreeView.SelectedNode = tmpNode;

      ParametersatzTWAbflussspendeSelected();
      MainForm.App.GetCurrentKosimProject().IsModified = true;
    }

    /// <summary>
    /// Einfuegen eines neuen ElementsRegenschreiber
    /// </summary>
    private void RegenschreiberInsert_Click(object sender, EventArgs e)
    {
      RegenschreiberInsert();
    }

    /// <summary>
    /// Einfuegen eines neuen ElementsRegenschreiber
    /// </summary>
    private void RegenschreiberInsert()
    {
      idCurrentElement = Regenschreiber.Create(ref KosimProject.inventoryManager, DatenKind.Kosimdaten);
      string tmpStr = Regenschreiber.GetStationsname(ref KosimProject.inventoryManager, idCurrentElement);
      // A new gauge has no station name yet, so the placeholder text from the resources becomes
      // the caption. Otherwise the node would show an empty label.
      if (tmpStr.Length == 0)
      {
        tmpStr = rm.GetString("RegenschreiberNichtDefiniert");
      }

      TreeNode tmpNode = new TreeNode(tmpStr);
      tmpNode.Tag = idCurrentElement;
      myTreeView.SelectedNode.Nodes.Add(tmpNode);
      tmpNode.Text = tmpStr;

      myTreeView.SelectedNode = tmpNode;
      RegenschreiberSelected();
      MainForm.App.GetCurrentKosimProject().IsModified = true;
    }

    /// <summary>
    /// Einfuegen eines neuen ElementsPeriode
    /// </summary>
    private void PeriodeInsert_Click(object sender, EventArgs e)
    {
      PeriodeInsert();
    }

    /// <summary>
    /// Einfuegen eines neuen ElementsPeriode
    /// </summary>
    private void PeriodeInsert()
    {
      // Appends after any existing children. Under a period group this would place the new period
      // behind the two hydrograph subgroups, which PeriodeBenutzerdefiniertInsert avoids.
      idCurrentElement = Periode.Create(ref KosimProject.inventoryManager, DatenKind.Kosimdaten);
      TreeNode tmpNode = new TreeNode(Periode.GetBezeichnung(ref KosimProject.inventoryManager, idCurrentElement));
      tmpNode.Tag = idCurrentElement;
      myTreeView.SelectedNode.Nodes.Add(tmpNode);
      myTreeView.SelectedNode = tmpNode;
 
      PeriodeSelected();
      MainForm.App.GetCurrentKosimProject().IsModified = true;
    }

    /// <summary>
    /// Einfuegen eines neuen ElementsPeriodeBenutzerdefiniert
    /// </summary>
    private void PeriodeBenutzerdefiniertInsert_Click(object sender, EventArgs e)
    {
      PeriodeBenutzerdefiniertInsert();
    }

    /// <summary>
    /// Einfuegen eines neuen ElementsPeriodeBenutzerdefiniert
    /// </summary>
    private void PeriodeBenutzerdefiniertInsert()
    {
      idCurrentElement = Periode.Create(ref KosimProject.inventoryManager, DatenKind.Kosimdaten);
      TreeNode tmpNode = new TreeNode(Periode.GetBezeichnung(ref KosimProject.inventoryManager, idCurrentElement));
      tmpNode.Tag = idCurrentElement;
      // Traced example: a group holding P1, daily, annual has Count 3, so the offset is 1. The
      // result is P1, new, daily, annual.
      int offset = myTreeView.SelectedNode.Nodes.Count - 2;   // -2, damit die beiden Ganglinien-Gruppen am Ende bleiben
      myTreeView.SelectedNode.Nodes.Insert(offset, tmpNode);
      myTreeView.SelectedNode = tmpNode;

      PeriodeSelected();
      MainForm.App.GetCurrentKosimProject().IsModified = true;
    }

    /// <summary>
    /// Einfuegen eines neuen ElementsPeriodeBerechnet
    /// Wird derzeit über Kontextmenü nicht genutzt, da keine Anzeige und kein Ziel im Backend unter Nutzung von 
    /// Perioden daraus folgt
    /// </summary>
    private void PeriodeBerechnetInsert_Click(object sender, EventArgs e)
    {
      PeriodeBerechnetInsert();
    }

    /// <summary>
    /// Einfuegen eines neuen ElementsPeriodeBerechnet
    /// Wird derzeit über Kontextmenü nicht genutzt, da keine Anzeige und kein Ziel im Backend unter Nutzung von
    /// Perioden daraus folgt
    /// </summary>
    private void PeriodeBerechnetInsert()
    {
      idCurrentElement = Periode.Create(ref KosimProject.inventoryManager, DatenKind.Kosimdaten);

      TreeNode tmpNode = new TreeNode(Periode.GetBezeichnung(ref KosimProject.inventoryManager, idCurrentElement));
      tmpNode.Tag = idCurrentElement;
      myTreeView.SelectedNode.Nodes.Add(tmpNode);
      myTreeView.SelectedNode = tmpNode;

      PeriodeSelected();
      MainForm.App.GetCurrentKosimProject().IsModified = true;
    }

    /// <summary>
    /// Einfuegen eines neuen ElementsTagesganglinieBenutzerdefiniert
    /// </summary>
    private void TagesganglinieBenutzerdefiniertInsert_Click(object sender, EventArgs e)
    {
      TagesganglinieBenutzerdefiniertInsert();
    }

    /// <summary>
    /// Einfuegen eines neuen ElementsTagesganglinieBenutzerdefiniert
    /// </summary>
    private void TagesganglinieBenutzerdefiniertInsert()
    {
      // The type passed here fixes whether the hydrograph is daily or annual. The caption lookup
      // takes the same type.
      idCurrentElement = PGanglinie.Create(ref KosimProject.inventoryManager, 
                                           PGanglinieTypKind.Tagesgang);

      TreeNode tmpNode =
        new TreeNode(PGanglinie.GetBezeichnung(ref KosimProject.inventoryManager, idCurrentElement, PGanglinieTypKind.Tagesgang));
      tmpNode.Tag = idCurrentElement;
      myTreeView.SelectedNode.Nodes.Add(tmpNode);
      myTreeView.SelectedNode = tmpNode;

      // Here idCurrentElement holds the new id. If that id is below 1000, the hydrograph is handed
      // over already flagged as modified.
      TagesganglinieSelected();
      MainForm.App.GetCurrentKosimProject().IsModified = true;
    }

    /// <summary>
    /// Einfuegen eines neuen ElementsJahresganglinieBenutzerdefiniert
    /// </summary>
    private void JahresganglinieBenutzerdefiniertInsert_Click(object sender, EventArgs e)
    {
      JahresganglinieBenutzerdefiniertInsert();
    }

    /// <summary>
    /// Einfuegen eines neuen ElementsJahresganglinieBenutzerdefiniert
    /// </summary>
    private void JahresganglinieBenutzerdefiniertInsert()
    {
      idCurrentElement = PGanglinie.Create(ref KosimProject.inventoryManager,
                                           PGanglinieTypKind.Jahresgang);

      TreeNode tmpNode =
        new TreeNode(PGanglinie.GetBezeichnung(ref KosimProject.inventoryManager, idCurrentElement,
                     PGanglinieTypKind.Jahresgang));
      tmpNode.Tag = idCurrentElement;
      myTreeView.SelectedNode.Nodes.Add(tmpNode);
      myTreeView.SelectedNode = tmpNode;

      JahresganglinieSelected();
      MainForm.App.GetCurrentKosimProject().IsModified = true;
    }

    /// <summary>
    /// Einfuegen eines neuen ElementsZeitreihe
    /// </summary>
    private void ZeitreiheInsert_Click(object sender, EventArgs e)
    {
      ZeitreiheInsert();
    }

    /// <summary>
    /// Einfuegen eines neuen ElementsZeitreihe
    /// </summary>
    private void ZeitreiheInsert()
    {
      // Time series are created without a DatenKind argument. The node is appended under the
      // selected group like the other objects.
      idCurrentElement = Zeitreihe.Create(ref KosimProject.inventoryManager);
      TreeNode tmpNode = new TreeNode(Zeitreihe.GetBezeichnung(ref KosimProject.inventoryManager, idCurrentElement));
      tmpNode.Tag = idCurrentElement;
      myTreeView.SelectedNode.Nodes.Add(tmpNode);
      myTreeView.SelectedNode = tmpNode;

      ZeitreiheSelected();
      MainForm.App.GetCurrentKosimProject().IsModified = true;
    }

    #endregion Reaktion bzw. Bedienung auf ein Element im Kontextmenü
  }
}
