/*
 * Parses one Einleitstelle block from a fixed-column record stream into a new row of
 * manager.dsIsybau96.Einleitstelle. Read expects record 1, then records 2 and 3, then any number
 * of record 4 lines. Each missing record is logged to Protokoll and makes the method return false,
 * yet the row is added in every case. Once the record 4 run ends, the line that ended it is handed
 * back through ReReadLine, and isnextlined is set so the caller knows the stream has already been
 * advanced.
 */
using System;
using System.Text;
using Evdania.IO;

namespace Evdania.Kosim.Data.ImportISYBAU96
{
    public class Einleitstelle
    {
        /// <summary>
        /// Gives the typed row defaults before any field is filled, so a block without record 1
        /// still ends up with an empty name and art 0.
        /// </summary>
        private static void RowInit( ref ISYBAU96.EinleitstelleRow row )
        {
            row.name    = "";
            row.art     = 0;
        }

        public static void Clear()
        {

        }

        public static bool Read( ref ImportISYBAU96Manager manager, ref Evdania.IO.FortranReader ft, int recordnr, string kennung, ref bool nextline, ref bool isnextlined )
        {
            ISYBAU96.EinleitstelleRow newRow = manager.dsIsybau96.Einleitstelle.NewEinleitstelleRow();
            RowInit( ref newRow );

            Int32 ZielInt32 = 0;

            bool success = true;

            if( recordnr == 1 )
            {
                newRow.name = kennung.TrimEnd();

                ft.X(3);
                ft.I( out ZielInt32, 2 );
                // Only values 1 to 3 are accepted; for example, 4 logs ungueltigeBauwerksart with
                // the row name, but art is still stored as 4.
                if( ZielInt32 < 1 || ZielInt32 > 3 )
                {
                    Protokoll.WriteFehlerXML( String.Format( ImportISYBAU96Manager.rmStr.GetString( "ungueltigeBauwerksart" ), newRow.name ) );
                    success = false;
                }
                newRow.art = ZielInt32;
                ZielInt32 = 0;

                // nextline records whether another line exists; each later record check runs only
                // while it stays true.
                nextline = ft.NextLine();
            }
            else
            {
                Protokoll.WriteFehlerXML( ImportISYBAU96Manager.rmStr.GetString( "Record1fehlt" ) );
                nextline = ft.NextLine();
                success = false;
            }

            if (nextline)
            {
                ft.X( 2 );
                ft.I(out recordnr, 2);
                if (recordnr == 2)
                {
                    nextline = ft.NextLine();
                }
                else
                {
                    Protokoll.WriteFehlerXML( ImportISYBAU96Manager.rmStr.GetString( "Record2fehlt" ) );
                    nextline = ft.NextLine();
                    success = false;
                }
                if (nextline)
                {
                    ft.X( 2 );
                    ft.I( out recordnr, 2 );
                    if (recordnr == 3)
                    {
                        nextline = nextline = ft.NextLine();
                    }
                    else
                    {
                        Protokoll.WriteFehlerXML( ImportISYBAU96Manager.rmStr.GetString( "Record3fehlt" ) );
                        nextline = nextline = ft.NextLine();
                        success = false;
                    }
                    if( nextline )
                    {
                        ft.X( 2 );
                        ft.I(out recordnr, 2);
                        if (recordnr == 4)
                        {
                            // Record 4 may repeat; the loop consumes lines until the value in
                            // recordnr is no longer 4.
                            while (recordnr == 4)
                            {
                                nextline = ft.NextLine();
                                ft.X(2);
                                ft.I(out recordnr, 2);
                            }
                        }
                        // The line that ended the record 4 sequence belongs to whatever follows,
                        // so it is handed back for the next read.
                        ft.ReReadLine();
                    }
                }
            }

            // Set on every path, including when record 1 was missing or the stream ended early.
            isnextlined = true;

            // The row is added even when success is false, so invalid blocks still appear in the
            // table.
            manager.dsIsybau96.Einleitstelle.AddEinleitstelleRow(newRow);

            return success;
        }
    }
}
