/*
 * Derives Einzeleinleiter rows from the Haltung rows already loaded in manager.dsIsybau96.
 * CreateEinzeleinleiter walks every Haltung row, picks at most one positive inflow per row and
 * passes it to Create, which builds the name, adds the row and logs an information entry. The
 * whole pass is wrapped in a Protokoll sub-step and advances the manager's progress by one step
 * per Haltung row. If no row was created, a single information message says so.
 */
using System;
using System.Text;

namespace Evdania.Kosim.Data.ImportISYBAU96
{
    public class Einzeleinleiter
    {
        private static void RowInit( ref ISYBAU96.EinzeleinleiterRow row )
        {
            row.name = "";
            row.schachtname = "";
            row.zufluss = 0;
        }

        private static void Create( ref ImportISYBAU96Manager manager, string name, string art, string vonSchachtname, double zufluss )
        {
            ISYBAU96.EinzeleinleiterRow erow = manager.dsIsybau96.Einzeleinleiter.NewEinzeleinleiterRow();

            RowInit( ref erow );

            // The name is the Haltung name plus a two-letter suffix; for example, Haltung H12 with
            // zuflussRW 2.5 gives H12RW with zufluss 2.5.
            erow.name = name + art;
            // The inflow is attached to the shaft named in the Haltung's vonSchachtname.
            erow.schachtname = vonSchachtname;
            erow.zufluss = zufluss;

            manager.dsIsybau96.Einzeleinleiter.AddEinzeleinleiterRow( erow );

            Protokoll.WriteInformationXML( String.Format( ImportISYBAU96Manager.rmStr.GetString( "EinzeleinleiterMitNamenErzeugt" ), erow.name ) );
        }

        public static void CreateEinzeleinleiter( ref ImportISYBAU96Manager manager )
        {
            bool noEinzeleinleiter = true;

            Protokoll.WriteStartUnterschrittXML( ImportISYBAU96Manager.rmStr.GetString( "ErzeugenVonEinzeleinleitern" ) );
            // The maximum equals the Haltung count because SetStep runs once per row, including
            // rows that yield nothing.
            manager.SetMaxStep( manager.dsIsybau96.Haltung.Rows.Count );

            foreach( ISYBAU96.HaltungRow haltungRow in manager.dsIsybau96.Haltung.Rows )
            {
                // The else-if chain takes only the first positive inflow in the order SW, FW, RW,
                // G, H, I, TW. A row with zuflussSW 1 and zuflussTW 3 therefore yields only the SW
                // entry, and zero or negative values create nothing.
                if( haltungRow.zuflussSW > 0 )
                {
                    Create( ref manager, haltungRow.name, "SW", haltungRow.vonSchachtname, haltungRow.zuflussSW );
                    noEinzeleinleiter = false;
                }
                else if( haltungRow.zuflussFW > 0 )
                {
                    Create( ref manager, haltungRow.name, "FW", haltungRow.vonSchachtname, haltungRow.zuflussFW );
                    noEinzeleinleiter = false;
                }
                else if( haltungRow.zuflussRW > 0 )
                {
                    Create( ref manager, haltungRow.name, "RW", haltungRow.vonSchachtname, haltungRow.zuflussRW );
                    noEinzeleinleiter = false;
                }
                else if( haltungRow.zuflussG > 0 )
                {
                    // zuflussG, zuflussH and zuflussI get the suffixes GW, HA and IN rather than
                    // their own letters.
                    Create( ref manager, haltungRow.name, "GW", haltungRow.vonSchachtname, haltungRow.zuflussG );
                    noEinzeleinleiter = false;
                }
                else if( haltungRow.zuflussH > 0 )
                {
                    Create( ref manager, haltungRow.name, "HA", haltungRow.vonSchachtname, haltungRow.zuflussH );
                    noEinzeleinleiter = false;
                }
                else if( haltungRow.zuflussI > 0 )
                {
                    Create( ref manager, haltungRow.name, "IN", haltungRow.vonSchachtname, haltungRow.zuflussI );
                    noEinzeleinleiter = false;
                }
                else if( haltungRow.zuflussTW > 0 )
                {
                    Create( ref manager, haltungRow.name, "TW", haltungRow.vonSchachtname, haltungRow.zuflussTW );
                    noEinzeleinleiter = false;
                }

                manager.SetStep();
            }

            // Still true only if no Haltung row had any positive inflow, including when the
            // Haltung table is empty.
            if( noEinzeleinleiter )
            {
                Protokoll.WriteInformationXML( ImportISYBAU96Manager.rmStr.GetString( "EsEurdeKeinEinzeleinleiterAngelegt" ) );
            }

            Protokoll.WriteEndUnterschrittXML();
        }
    }
}
