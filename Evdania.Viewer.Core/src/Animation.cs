/*
 * Steps a simulation replay through time and recolors the network for each moment. The constructor
 * builds parameterized SQL commands from the node, link, longitudinal-profile and bar definitions.
 * It also derives the query window and step count from the database manager's simulation times,
 * creates the bar controls, and ends by calling Reset, so the start time is drawn at once. Step
 * (only while before the simulation end), Reset and SetzeStep move AktuellerZeitpunkt and then
 * call Einfaerben. Einfaerben queries values in a window of plus and minus delta around that time,
 * maps them to colors through the range tables, and updates open graph, profile and bar windows.
 * Close ends the animation in those windows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Xml;
using Evdania.Extran.Database;
using Evdania.Coloring;
using Evdania.Basestructures;
using Evdania.Viewer.Core.Coloring;
using Evdania.Gui.Controls;
using System.Data.Common;
using Evdania.Gis.UI;
using HEManagerInterface;

namespace Evdania.Viewer.Core
{
    public class Animation
    {
        /// <summary>
        /// Moment the colors are computed for; Step, Reset and SetzeStep change it, and Einfaerben,
        /// GanglinienSetzen and GetLaengsschnittData read it.
        /// </summary>
        public DateTime AktuellerZeitpunkt { get; set; }
        DatenbankManager dbManager;      
        EinfaerbungAbfrage abfrageGespeicherteFarben;

        /// <summary>
        /// Range tables: column 0 holds a System.Drawing.Color, columns 1 and 2 the lower and upper
        /// bound of the value range for that color.
        /// </summary>
        DataTable tableKnoten;
        DataTable tableKanten;

        /// <summary>
        /// Null when the definition is missing or has no Animation child; Einfaerben then passes
        /// null for that coloring.
        /// </summary>
        DbCommand commandKnoten;
        DbCommand commandKanten;
        /// <summary>
        /// Created only when profile animation stays enabled and the config has a Laengsschnitt
        /// SQLAnimation node; while null, GetLaengsschnittData returns an empty list.
        /// </summary>
        DbCommand commandLaengsschnitt;
        int maxAnzahlSteps;
        public int MaxAnzahlSteps { get { return maxAnzahlSteps; } }

        /// <summary>
        /// Half-width of the query window around AktuellerZeitpunkt; the constructor replaces this
        /// initial ten seconds with a value derived from the report step.
        /// </summary>
        private TimeSpan delta = new TimeSpan(0,0,10);

        bool ganglinien;
        bool laengsschnitte;

        /// <summary>
        /// Half of the time span shown by animated graphs, see GanglinienSetzen.
        /// </summary>
        TimeSpan ganglinienDauer;
        
        /// <summary>
        /// Stays null when the settings carry no bar list; holds only controls that reported
        /// elements and were placed.
        /// </summary>
        public List<UcShowBalken> BalkenAnimations;

        /// <summary>
        /// Returns null when there is no Laengsschnitt definition or it has no SQLAnimation child.
        /// </summary>
        public static XmlNode GetLaengsschnittAnimationXmlNode(DatenbankManager dbManager)
        {
            XmlNode rval = dbManager.CurrentMode.Config.SelectSingleNode("/Viewdefinition/Netzansicht/Laengsschnitt");
            if (rval == null)
                return null;

            return rval.SelectSingleNode("SQLAnimation");
        }

        public Animation(DatenbankManager dbManager, AnimationEinstellungen einstellungen)
        {
            this.dbManager = dbManager;
            XmlNode knotenDefinition = einstellungen.KnotenDefinition;
            XmlNode kantenDefinition = einstellungen.KantenDefinition;
            this.abfrageGespeicherteFarben = new ViewerEinfaerbungAbfrage(this.dbManager);

            tableKnoten = einstellungen.TableKnoten;
            tableKanten = einstellungen.TableKanten;

            commandKnoten = CreateCommand(knotenDefinition);
            commandKanten = CreateCommand(kantenDefinition);

            // Example: a 5 minute report step gives 2.5 × 0.95 = 2.375 minutes, so the window is
            // 4.75 minutes wide and two report times 5 minutes apart cannot both lie inside it.
            double minutenHalbeZeitschritt = dbManager.Berichtszeitschritt.TotalMinutes/2;
            delta = TimeSpan.FromMinutes( minutenHalbeZeitschritt * 0.95 );
            TimeSpan diff = dbManager.Simulationsende - dbManager.Simulationsbeginn;                           
            // Integer division drops a partial last step: 24 hours at a 15 minute step gives 96,
            // 100 minutes at 15 gives 6; a zero or negative step gives 1.
            long help = dbManager.Berichtszeitschritt.Ticks > 0?(diff.Ticks / dbManager.Berichtszeitschritt.Ticks):1;
            maxAnzahlSteps = (int)help;
            AktuellerZeitpunkt = dbManager.Simulationsbeginn;

            this.ganglinien = einstellungen.AnimateGanglinien;
            laengsschnitte = einstellungen.AnimateLaengsschnitt;
            // A start in year 1, as default(DateTime) has, turns graph and profile animation off
            // regardless of the settings.
            if ( AktuellerZeitpunkt.Year == 1 )
            {
                ganglinien = false;
                laengsschnitte = false;
            }
            ganglinienDauer = einstellungen.GanglinieDauer;
            if ( laengsschnitte )
            {
                XmlNode laengsschnittAnimationXmlNode = GetLaengsschnittAnimationXmlNode(dbManager);
                if ( laengsschnittAnimationXmlNode != null )
                {
                    string sqlLaengsschnitt = laengsschnittAnimationXmlNode.InnerText;
                    // CreateSimpleCommand has already added @1 and @2, so this string parameter @3
                    // is Parameters[2], which GetLaengsschnittData fills with the link name.
                    commandLaengsschnitt = CreateSimpleCommand(sqlLaengsschnitt);
                    DbParameter paraKnoten = commandLaengsschnitt.CreateParameter();
                    paraKnoten.ParameterName = "@3";
                    paraKnoten.DbType = DbType.String;
                    commandLaengsschnitt.Parameters.Add(paraKnoten);
                }
            }

            if ( einstellungen.Balken != null )
            {                
                BalkenAnimations = new List<UcShowBalken>();
                foreach ( var item in einstellungen.Balken )
                {
                    // Each selected display name is matched against a Balken definition; names
                    // with no match are skipped.
                    XmlNode concreteBalken = dbManager.CurrentMode.Config.SelectSingleNode( string.Format( "/Viewdefinition/Balken[@DisplayName=\"{0}\"]", item ) );
                    if ( concreteBalken != null )
                    {
                        var anim = concreteBalken.SelectSingleNode( "SQLAnimation" ).InnerText;
                        var sqlCommand = CreateSimpleCommand( anim );
                        var userCtrlBalken = new UcShowBalken( item, concreteBalken, sqlCommand, dbManager );
                        // Controls without elements are neither placed nor kept in
                        // BalkenAnimations.
                        if ( userCtrlBalken.HasElems )
                        {
                            userCtrlBalken.PlaceUserControl();
                            BalkenAnimations.Add( userCtrlBalken );
                        }
                    }
                }
            }
            // Must come last: Reset runs Einfaerben, which uses the commands, tables and flags set
            // above.
            Reset();
        }

        private DbCommand CreateSimpleCommand( string sql )
        {
            DbCommand rval;
            rval = dbManager.DB.NewCommand( sql );

            DbParameter paraZeit = rval.CreateParameter();
            paraZeit.ParameterName = "@1";
            paraZeit.DbType = DbType.DateTime;
            rval.Parameters.Add( paraZeit );

            paraZeit = rval.CreateParameter();
            paraZeit.ParameterName = "@2";
            paraZeit.DbType = DbType.DateTime;
            rval.Parameters.Add( paraZeit );

            return rval;
        }



        private DbCommand CreateCommand( XmlNode nodeEinfaerben )
        {
            if ( nodeEinfaerben == null )
                return null;
            XmlNode animationNode = nodeEinfaerben.SelectSingleNode( "Animation" );

            if ( animationNode != null )
            {
                // The SQL text is taken from the first child of the Animation node.
                string sql = animationNode.FirstChild.InnerText;
                return CreateSimpleCommand( sql );
            }
            return null;
        }

        public bool Step()
        {
            // The step is only taken while before the end, so the last time can pass it: start 0,
            // end 10, step 4 gives 4, 8, 12, then false.
            if ( AktuellerZeitpunkt < dbManager.Simulationsende )
            {
                AktuellerZeitpunkt += dbManager.Berichtszeitschritt;
                Einfaerben();

                return true;
            }
            return false;
        }

        public void Reset()
        {
            AktuellerZeitpunkt = dbManager.Simulationsbeginn;
            Einfaerben();
        }

        public class AnimationBalkenNoDataException : Exception
        {
            public AnimationBalkenNoDataException()
            {
            }
        }

        public void Einfaerben()
        {
            Dictionary<string, EvdaniaColor> coloring = null;
            Dictionary<string, EvdaniaColor> kantenColoring = null;

            if ( commandKnoten != null )
            {
                coloring = new Dictionary<string, EvdaniaColor>();
                // The same command objects are reused on every call; only their window parameters
                // are overwritten.
                commandKnoten.Parameters[0].Value = AktuellerZeitpunkt - delta;
                commandKnoten.Parameters[1].Value = AktuellerZeitpunkt + delta;
                DbDataReader dataReader = dbManager.DB.ReadSelect( commandKnoten );
                while ( dataReader.Read() )
                { 
                    string kenn = dataReader.GetString( 0 );
                    // Rows with a null value are skipped, so that node gets no entry in the
                    // coloring.
                    if ( !dataReader.IsDBNull( 1 ) )
                    {
                        double z = dataReader.GetDouble( 1 );
                        foreach ( DataRow row in tableKnoten.Rows )
                        {
                            // Ranges are open below and closed above: a value of 10 matches a row
                            // 5 to 10 but not a row 10 to 20; the ContainsKey check keeps the
                            // first matching row.
                            if ( z > HelperClass.GetRowValueDouble( row, 1 ) && z <= HelperClass.GetRowValueDouble( row, 2 ) )
                            {
                                //row[0] is Color!
                                if ( !coloring.ContainsKey( kenn ) )
                                    coloring.Add( kenn, new EvdaniaColor( (System.Drawing.Color)row[0] ) );
                            }
                        }
                    }                    
                }
                dataReader.Close();
            }
            if ( commandKanten != null )
            {
                kantenColoring = new Dictionary<string, EvdaniaColor>();
                commandKanten.Parameters[0].Value = AktuellerZeitpunkt - delta;
                commandKanten.Parameters[1].Value = AktuellerZeitpunkt + delta;
                DbDataReader dataReader = dbManager.DB.ReadSelect( commandKanten );
                while ( dataReader.Read() )
                {
                    string kenn = dataReader.GetString( 0 );
                    if ( !dataReader.IsDBNull( 1 ) )
                    {
                        double z = dataReader.GetDouble( 1 );
                        foreach ( DataRow row in tableKanten.Rows )
                        {
                            // As in the node loop, for a link whose value fits several rows the
                            // first matching row wins.
                            if ( z > (double)row[1] && z <= (double)row[2] )
                            {
                                //row[0] is Color!
                                if ( !kantenColoring.ContainsKey( kenn ) )
                                    kantenColoring.Add( kenn, new EvdaniaColor( (System.Drawing.Color)row[0] ) );
                            }
                        }
                    }
                }
                dataReader.Close();
            }
            // Runs even when both dictionaries are null, then the dependent windows are updated in
            // this order.
            NetzEinfaerben.EinfaerbenAusfuehren( coloring, kantenColoring, null, null, true);
            GanglinienSetzen();
            LaengsschnittSetzen();
            BalkenSetzen();
        }

        private void BalkenSetzen()
        {
            // Updates every bar window in the manager's window list, not just those in
            // BalkenAnimations.
            foreach ( IUcManager fenster in dbManager.fensterListe )
            {
                if ( fenster is UcShowBalken )
                {
                    (fenster as UcShowBalken).Animation( AktuellerZeitpunkt, delta );
                }
            }
        }

        private void LaengsschnittSetzen()
        {
            if ( !laengsschnitte )
                return;
            // Each profile window's launcher receives this Animation as it is.
            foreach ( IUcManager fenster in ViewerManager.Manager.GetFensterliste() )
            {
                if ( fenster is UcShowLaengsschnitt )
                {
                    (((fenster as UcShowLaengsschnitt).GetLauncher()) as LaengsschnittLauncher).SetzeAktuellerWasserstand( this );
                }
            }
        }

        private void GanglinienSetzen()
        {
            if ( !ganglinien )
                return;

            DateTime startZeit;
            DateTime endZeit;
            // The window of twice the graph span is shifted, not cut, at the edges: with a 1 hour
            // span, a time 0:30 after the start gives start to start + 2:00; near the end it
            // becomes end − 2:00 to end. A simulation shorter than the window takes the first
            // branch and reaches past the end.
            if (AktuellerZeitpunkt - ganglinienDauer < dbManager.Simulationsbeginn)
            {
                startZeit = dbManager.Simulationsbeginn;
                endZeit = startZeit + ganglinienDauer + ganglinienDauer;
            }
            else if (AktuellerZeitpunkt + ganglinienDauer > dbManager.Simulationsende)
            {
                endZeit = dbManager.Simulationsende;
                startZeit = endZeit - ganglinienDauer - ganglinienDauer;
            }
            else
            {
                startZeit = AktuellerZeitpunkt - ganglinienDauer;
                endZeit = AktuellerZeitpunkt + ganglinienDauer;
            }

            foreach ( IUcManager fenster in dbManager.fensterListe )
            {
                if (fenster is UcShowGraph)
                {
                    (fenster as UcShowGraph).Animation(startZeit, endZeit, AktuellerZeitpunkt);
                }
            }
        }

        public void Close()
        {
            foreach (IUcManager fenster in dbManager.fensterListe)
            {
                // Graphs get AnimationBeendet only if graphs were animated and profiles are
                // redrawn with ShowLaengsschnitt(true) only if profiles were animated; bar windows
                // are closed in every case.
                if (ganglinien && fenster is UcShowGraph)
                {
                    (fenster as UcShowGraph).AnimationBeendet();
                }
                else if (laengsschnitte && fenster is UcShowLaengsschnitt)
                {
                    (fenster as UcShowLaengsschnitt).ShowLaengsschnitt( true );
                }
                else if ( fenster is UcShowBalken )
                {
                    (fenster as UcShowBalken).Close();
                }
            }
        }

        public void SetzeStep( int step )
        {
            // Example: step 3 with a 15 minute report step sets start + 45 minutes; the step
            // number is not checked against MaxAnzahlSteps.
            long fortschritt = dbManager.Berichtszeitschritt.Ticks * step;
            AktuellerZeitpunkt = dbManager.Simulationsbeginn + TimeSpan.FromTicks( fortschritt );
            Einfaerben();
        }

        public List<AnimationLaengsschnitt> GetLaengsschnittData(List<string> kantenliste, List<bool> inFließrichtung )
        {
            List<AnimationLaengsschnitt> rval = new List<AnimationLaengsschnitt>();
            if ( commandLaengsschnitt != null )
            {
                // The two lists are paired by position: the n-th direction flag belongs to the
                // n-th link.
                var flowDirectionEnumerator = inFließrichtung.GetEnumerator();
                foreach ( var item in kantenliste )
                {
                    flowDirectionEnumerator.MoveNext();
                    commandLaengsschnitt.Parameters[0].Value = AktuellerZeitpunkt - delta;
                    commandLaengsschnitt.Parameters[1].Value = AktuellerZeitpunkt + delta;
                    // Single quotes in the link name are doubled before the value is bound to @3.
                    commandLaengsschnitt.Parameters[2].Value = item.Replace( "'", "''" );
                    DbDataReader dataReader = dbManager.DB.ReadSelect( commandLaengsschnitt );
                    // Only the first row is read, and a link without rows adds no entry, so the
                    // result can be shorter than kantenliste and no longer line up with it.
                    if ( dataReader.Read() )
                    {
                        var asc = new AnimationLaengsschnitt();
                        rval.Add( asc );

                        // In flow direction column 0 is the upper and column 1 the lower value;
                        // against it they are swapped, and null columns leave the field null.
                        if ( flowDirectionEnumerator.Current )
                        {
                            if ( !dataReader.IsDBNull(0))
                                asc.oben = dataReader.GetDouble( 0 );
                            if ( !dataReader.IsDBNull(1))
                                asc.unten = dataReader.GetDouble( 1 );
                        }
                        else
                        {
                            if ( !dataReader.IsDBNull(0) )
                                asc.unten = dataReader.GetDouble( 0 );
                            if ( !dataReader.IsDBNull(1) )
                                asc.oben = dataReader.GetDouble( 1 );
                        }
                    }
                    dataReader.Close();
                }
            }
            return rval;
        }

        /// <summary>
        /// Returns the display names of all Balken definitions whose data is present.
        /// </summary>
        public static List<string> GetBalkenliste(DatenbankManager dbManager)
        {
            XmlNodeList balkenliste = dbManager.CurrentMode.Config.SelectNodes( "/Viewdefinition/Balken" );
            List<String> erg = new List<string>();
            if ( balkenliste != null )
            {
                foreach ( XmlNode node in balkenliste )
                {
                    bool ref_ok = true;
                    // With a RelevanteTabelle attribute the bar is listed only when the current
                    // database overview contains that table with a count above zero; without it
                    // the bar is always listed.
                    if ( node.Attributes["RelevanteTabelle"] != null )
                    {
                        ref_ok = false;
                        if ( ViewerManager.Manager.AktuelleDatenbank.Uebersicht.ContainsKey( node.Attributes["RelevanteTabelle"].Value ) )
                            ref_ok = ViewerManager.Manager.AktuelleDatenbank.Uebersicht[node.Attributes["RelevanteTabelle"].Value].Anzahl > 0;
                    }


                    if ( ref_ok )
                        erg.Add( node.Attributes["DisplayName"].Value );
                }
            }
            return erg;
        }

        /// <summary>
        /// Pairs a display name with its XML definition; ToString shows the name, so lists display
        /// items by name.
        /// </summary>
        public class EinfaerbenItem
        {
            public string DisplayName { get; set; }
            public XmlNode XML { get; set; }

            public override string ToString()
            {
                return DisplayName;
            }

            /// <summary>
            /// The hash is derived from DisplayName alone.
            /// </summary>
            public override int GetHashCode()
            {
                return DisplayName.GetHashCode();
            }

            public EinfaerbenItem( string name, XmlNode xml )
            {
                DisplayName = name;
                XML = xml;
            }
        }
    }
}
