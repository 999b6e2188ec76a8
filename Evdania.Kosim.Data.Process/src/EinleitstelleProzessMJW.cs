/*
 * Moves EinleitstelleProzessMJW records and their per-Stoffgroesse child rows
 * (EinleitstelleProzessSGMJW) between CSV input, the KosimProcess DataSet, a column-based text
 * output and a binary stream. A main row and its child rows share the key Simulationstyp,
 * IDRechenlauf and ID. Each reader adds the main row first and then one child row per Stoffgroesse
 * position. Each writer emits the main row's values and then looks up the child rows with the same
 * key, appending them to the same record. Because of this, field order and child counts must match
 * exactly between reading and writing.
 */
using System.Data;
using System.Text;
using System.IO;

using Evdania.IO;
using Evdania.Kosim.Data;
using Evdania.Kosim.Data.Database;

namespace Evdania.Kosim.Data.Process
{
    /// <summary>
    /// Klasse für die sonderliche Steuerung der Modellklasse EinleitstelleProzessMJW
    /// </summary>
    public class EinleitstelleProzessMJW : KosimObjekt
    {
        #region Konstanten

        /// <summary>
        /// Standardkonstruktor
        /// </summary>
        public EinleitstelleProzessMJW()
            : base()
        {
        }

        #endregion Konstanten

        #region RowInit

        /// <summary>
        /// Reihe mit Standardwerten vorbelegen
        /// Die Reihe kann dabei präventiv für "EinleitstelleProzessMJW" verwendet werden.
        /// </summary>
        private static void RowInit(ref KosimProcess.EinleitstelleProzessMJWRow row)
        {
            // Gives every column a value before the real fields are filled, so a column the caller
            // does not set still holds zero or an empty string.
            row.Simulationstyp      = default(int);
            row.IDRechenlauf        = default(int);
            row.ID                  = default(int);
            row.Bezeichnung         = "";
            row.VQzu                = default(float);
            row.Tein                = default(float);
            row.Neind               = default(float);
        }

        /// <summary>
        /// Reihe mit Standardwerten vorbelegen
        /// Die Reihe kann dabei präventiv für "EinleitstelleProzessSGMJW" verwendet werden.
        /// </summary>
        private static void RowInitSG(ref KosimProcess.EinleitstelleProzessSGMJWRow row)
        {
            // Same defaulting for child rows: IDStoffgroesse stays 0 and Stoffgroesse stays empty
            // until the lookup fills them.
            row.Simulationstyp      = default(int);
            row.IDRechenlauf        = default(int);
            row.ID                  = default(int);
            row.IDStoffgroesse      = default(int);
            row.Stoffgroesse        = "";
            row.SFzu                = default(float);
        }

        #endregion RowInit

        #region Methoden


        #region Lesen


        /// <summary>
        /// "EinleitstelleProzessMJW"-Lesen
        /// </summary>
        public static void Read(ref CSVReader csv, ref KosimProcess dsKosimProcess, ref ProcessManager manager)
        {
            // CSV field order is Simulationstyp, IDRechenlauf and ID as Int32, then VQzu, Tein and
            // Neind as Single; swapping any read shifts every later value.
            KosimProcess.EinleitstelleProzessMJWRow newEinleitstelleProzessMJWRow = dsKosimProcess.EinleitstelleProzessMJW.NewEinleitstelleProzessMJWRow();
            RowInit(ref newEinleitstelleProzessMJWRow);
            newEinleitstelleProzessMJWRow.Simulationstyp    = csv.ReadInt32();
            newEinleitstelleProzessMJWRow.IDRechenlauf      = csv.ReadInt32();
            newEinleitstelleProzessMJWRow.ID                = csv.ReadInt32();
            // Bezeichnung is not a CSV field; it is looked up from the ID already read, so no CSV
            // value is consumed here.
            newEinleitstelleProzessMJWRow.Bezeichnung       = KosimSystem.GetBezeichnung(ref dsKosimProcess, newEinleitstelleProzessMJWRow.ID);
            newEinleitstelleProzessMJWRow.VQzu              = csv.ReadSingle();
            newEinleitstelleProzessMJWRow.Tein              = csv.ReadSingle();
            newEinleitstelleProzessMJWRow.Neind             = csv.ReadSingle();
            dsKosimProcess.EinleitstelleProzessMJW.AddEinleitstelleProzessMJWRow(newEinleitstelleProzessMJWRow);
        }

        /// <summary>
        /// "EinleitstelleProzessSGMJW"-Lesen
        /// </summary>
        public static void ReadSG(ref CSVReader csv, ref KosimProcess dsKosimProcess, ref ProcessManager manager)
        {
            // The key and the child count are read once, and then only one SFzu value per
            // Stoffgroesse follows in the CSV.
            int       iSimtyp             = csv.ReadInt32();
            int       iRechenlauf         = csv.ReadInt32();
            int       iID                 = csv.ReadInt32();
            int       iAnzahlSG           = csv.ReadInt32();
            // The position is 1-based; a count of 0 or less adds no child rows, though the four
            // header integers are still consumed. For example, a count of 3 reads three Singles
            // and asks Stoffgroessen.GetID for positions 1, 2 and 3.
            for  (int counterSG = 1; counterSG <= iAnzahlSG; counterSG++)
            {
                KosimProcess.EinleitstelleProzessSGMJWRow newEinleitstelleProzessSGMJWRow = dsKosimProcess.EinleitstelleProzessSGMJW.NewEinleitstelleProzessSGMJWRow();
                RowInitSG(ref newEinleitstelleProzessSGMJWRow);
                newEinleitstelleProzessSGMJWRow.Simulationstyp     = iSimtyp;
                newEinleitstelleProzessSGMJWRow.IDRechenlauf       = iRechenlauf;
                newEinleitstelleProzessSGMJWRow.ID                 = iID;
                // The position counter, not a CSV value, determines which Stoffgroesse the row
                // belongs to, resolved per simulation type.
                newEinleitstelleProzessSGMJWRow.IDStoffgroesse     = Stoffgroessen.GetID(ref dsKosimProcess, counterSG, (Simulationstyp)iSimtyp);
                newEinleitstelleProzessSGMJWRow.Stoffgroesse       = Stoffgroessen.GetBezeichnung(ref dsKosimProcess, newEinleitstelleProzessSGMJWRow.IDStoffgroesse, (Simulationstyp)newEinleitstelleProzessSGMJWRow.Simulationstyp);
                // SFzu is the only per-iteration value taken from the CSV.
                newEinleitstelleProzessSGMJWRow.SFzu               = csv.ReadSingle();
                dsKosimProcess.EinleitstelleProzessSGMJW.AddEinleitstelleProzessSGMJWRow(newEinleitstelleProzessSGMJWRow);
            }
            
        }
        #endregion Lesen


        #region Schreiben


        /// <summary>
        /// "EinleitstelleProzessMJW"-Schreiben
        /// Schreibt den "Header" und die Daten der gewählten Tabelle.
        /// </summary>
        public static void Write(ref KosimProcess dsKosimProcess, Simulationstyp simtype, ref ProcessWriter pw)
        {
            // nach Simtype filtern
            DataRow[] drows = dsKosimProcess.EinleitstelleProzessMJW.Select("(Simulationstyp = '" + (int)simtype + "')", "IDRechenlauf", DataViewRowState.CurrentRows);       
 
            // The header is written lazily before the first matching row, so if no rows match the
            // simulation type nothing at all is written. Rows are ordered by IDRechenlauf.
            bool header = true;
            
            foreach (KosimProcess.EinleitstelleProzessMJWRow row in drows)
            {
                // HEADER
                if (header)
                {
                    // The number of header blocks comes from Stoffgroessen.GetAnzahl, while the
                    // number of data blocks comes from the matching child rows. The columns line
                    // up only when each row has one child row per Stoffgroesse.
                    int stoffgroessenAnzahl = Stoffgroessen.GetAnzahl(ref dsKosimProcess, simtype);
                    WriteHeader(ref pw, stoffgroessenAnzahl);
                    header = false;
                }

                // Each data line starts with the resource string ELS_MJW in the column titled by
                // ELSMJW_Typ.
                pw.Write(ProcessManager.rmStr.GetString("ELS_MJW"));                // Typ

                pw.Write(row.Simulationstyp);   
                pw.Write(row.IDRechenlauf);     
                pw.Write(row.ID);               
                pw.Write(row.Bezeichnung);      
                pw.Write(row.VQzu);             
                pw.Write(row.Tein);             
                pw.Write(row.Neind);

                // Child values are appended to the same line and must come before NextLine ends
                // the record.
                WriteSG(ref dsKosimProcess, simtype, ref pw, row.ID, row.IDRechenlauf);            

                pw.NextLine();
            }
        }

        /// <summary>
        /// Schreibt den Header
        /// </summary>
        private static void WriteHeader(ref ProcessWriter pw, int sgAnzahl)
        {
            // The column titles follow exactly the value order used in Write.
            pw.Write(ProcessManager.rmStr.GetString("ELSMJW_Typ"));                 // Typ

            pw.Write(ProcessManager.rmStr.GetString("ELSMJW_Simulationstyp"));      
            pw.Write(ProcessManager.rmStr.GetString("ELSMJW_IDRechenlauf"));        
            pw.Write(ProcessManager.rmStr.GetString("ELSMJW_ID"));                  
            pw.Write(ProcessManager.rmStr.GetString("ELSMJW_Bezeichnung"));         
            pw.Write(ProcessManager.rmStr.GetString("ELSMJW_VQzu"));                
            pw.Write(ProcessManager.rmStr.GetString("ELSMJW_Tein"));                
            pw.Write(ProcessManager.rmStr.GetString("ELSMJW_Neind"));               

            // Stoffgroeßen-Header
            for (int f = 0; f < sgAnzahl; f++)
            {
                // Each repetition adds the four titles that match the four values WriteSG writes
                // per child row. For example, with sgAnzahl 2 the header has eight main titles
                // plus eight child titles.
                WriteHeaderSG(ref pw);
            }

            // Ends the header line so the data rows start on their own lines.
            pw.NextLine();
        }

        /// <summary>
        /// "EinleitstelleSGMJW"-Datensatz schreiben
        /// </summary>
        public static void WriteSG(ref KosimProcess dsKosimProcess, Simulationstyp simtype, ref ProcessWriter pw, int id, int rl)
        {
            // The filter matches the full key of the main row, so only that row's children are
            // written.
            string filterStr = "(IDRechenlauf = '" + rl + "')";
            filterStr += " AND (ID = '" + id + "')";
            filterStr += " AND (Simulationstyp = '" + (int)simtype + "')";
            DataRow[] drows = dsKosimProcess.EinleitstelleProzessSGMJW.Select(filterStr, "ID", DataViewRowState.CurrentRows);
            foreach (KosimProcess.EinleitstelleProzessSGMJWRow row in drows)
            {
                // Four values per child row: the repeated ID, IDStoffgroesse, Stoffgroesse and
                // SFzu.
                pw.Write(row.ID);               
                pw.Write(row.IDStoffgroesse);   
                pw.Write(row.Stoffgroesse);     
                pw.Write(row.SFzu);             
            }
        }

        /// <summary>
        /// Schreibt den Header
        /// </summary>
        private static void WriteHeaderSG(ref ProcessWriter pw)
        {
            // Must stay in step with the four values WriteSG writes, or the titles shift against
            // the data.
            pw.Write(ProcessManager.rmStr.GetString("ELSMJW_ID"));                  
            pw.Write(ProcessManager.rmStr.GetString("ELSMJW_IDStoffgroesse"));      
            pw.Write(ProcessManager.rmStr.GetString("ELSMJW_Stoffgroesse"));        
            pw.Write(ProcessManager.rmStr.GetString("ELSMJW_SFzu"));                
        }

        #endregion Schreiben


        #region Lesen (Binary)


        /// <summary>
        /// "EinleitstelleProzessMJW"-Lesen (Binary)
        /// </summary>
        public static void ReadBin(ref BinaryReader bin, ref KosimProcess dsKosimProcess, int anzahlSG, int rechenlaufnr, Simulationstyp simtype)
        {
            // Datensatz einfuegen 
            KosimProcess.EinleitstelleProzessMJWRow els = dsKosimProcess.EinleitstelleProzessMJW.NewEinleitstelleProzessMJWRow();
            // Simulationstyp and IDRechenlauf come from the caller, not the stream. The stream
            // must be positioned at the ID field, so the Typ and IDDatei integers that WriteBin
            // puts in front have to be consumed beforehand.
            RowInit(ref els);
            els.Simulationstyp      = (int)simtype;
            els.IDRechenlauf        = rechenlaufnr;
            els.ID                  = bin.ReadInt32();
            // As in Read, the name is looked up from the ID because the binary record carries no
            // text.
            els.Bezeichnung         = KosimSystem.GetBezeichnung(ref dsKosimProcess, els.ID);
            els.VQzu                = bin.ReadSingle();
            els.Tein                = bin.ReadSingle();
            els.Neind               = bin.ReadSingle();
            dsKosimProcess.EinleitstelleProzessMJW.AddEinleitstelleProzessMJWRow(els);

            // Child values follow the main values directly in the stream, so they must be read
            // right after Neind.
            ReadBinSG(ref bin, ref dsKosimProcess, anzahlSG, rechenlaufnr, els.ID, els.Simulationstyp);
        }

        /// <summary>
        /// "EinleitstelleProzessSGMJW"-Lesen (Binary)
        /// </summary>
        public static void ReadBinSG(ref BinaryReader bin, ref KosimProcess dsKosimProcess, int anzahlSG, int rechenlaufnr, int id, int iSimtyp)
        {
            // The stream carries no child count, so anzahlSG must equal the number of SFzu values
            // written, otherwise every later read is misaligned. For example, anzahlSG 4 consumes
            // 16 bytes as four Singles.
            for (int x = 1; x <= anzahlSG; x++)
            {       
                // Datensatz einfuegen 
                KosimProcess.EinleitstelleProzessSGMJWRow els = dsKosimProcess.EinleitstelleProzessSGMJW.NewEinleitstelleProzessSGMJWRow();
                RowInitSG(ref els);
                els.Simulationstyp      = iSimtyp;
                els.IDRechenlauf        = rechenlaufnr;
                els.ID                  = id;
                els.IDStoffgroesse      = Stoffgroessen.GetID(ref dsKosimProcess, x, (Simulationstyp)iSimtyp);
                els.Stoffgroesse        = Stoffgroessen.GetBezeichnung(ref dsKosimProcess, els.IDStoffgroesse, (Simulationstyp)els.Simulationstyp);
                // Each iteration consumes exactly one Single; the Stoffgroesse identity comes from
                // the position x.
                els.SFzu                = bin.ReadSingle();
                dsKosimProcess.EinleitstelleProzessSGMJW.AddEinleitstelleProzessSGMJWRow(els);
            }
        }

        #endregion Lesen (Binary)


        #region Schreiben (Binary)


        /// <summary>
        /// "EinleitstelleProzessMJW"-Schreiben (Binary)
        /// </summary>
        public static void WriteBin(ref BINWriter bin, ref KosimProcess dsKosimProcess, Simulationstyp simtype, int rl)
        {
            // Both values are fixed: every record written here starts with this type value and an
            // IDDatei of 0.
            int iTyp = 3039;
            int iDatei = 0;

            // nach Typ und Rechenlauf filtern und nach ID sortieren
            string filterStr = "(Simulationstyp = '" + (int)simtype + "')";
            filterStr += " AND (IDRechenlauf = '" + rl + "')";
            string sortStr = "ID";

            // Only rows of the requested simulation type and calculation run are written, in
            // ascending ID order.
            DataView dv = new DataView(dsKosimProcess.EinleitstelleProzessMJW, filterStr, sortStr, DataViewRowState.CurrentRows);

            // BINManager.StartDatensatz and EndeDatensatz receive the stream position before and
            // after each record, so after the loop they bound the last record written. The
            // positions are cast to int.
            foreach (DataRowView drow in dv)
            {
                // Kontrolldatensatz vor Datensatzänderungen
                BINManager.StartDatensatz = (int)bin.BaseStream.Position;

                // Datensatz
                bin.Write(iTyp);                                            // Typ
                bin.Write(iDatei);                                          // IDDatei
                // The values are unboxed directly, so the columns must hold exactly int and float,
                // or the cast throws InvalidCastException.
                bin.Write((int)drow["ID"]);                                 // ID
                bin.Write((float)drow["VQzu"]);                             // VQzu
                bin.Write((float)drow["Tein"]);                             // Tein
                bin.Write((float)drow["Neind"]);                            // Neind

                // Child values are written without a count or key, directly after Neind; ReadBinSG
                // relies on this layout.
                WriteBinSG(ref bin, ref dsKosimProcess, (int)drow["IDRechenlauf"], (int)drow["ID"], simtype);            

                // Kontrolldatensatz nach Datensatzänderungen
                BINManager.EndeDatensatz = (int)bin.BaseStream.Position;
            }
        }

        /// <summary>
        /// "EinleitstelleProzessSGMJW"-Schreiben
        /// </summary>
        public static void WriteBinSG(ref BINWriter bin, ref KosimProcess dsKosimProcess, int idRechenlauf, int id, Simulationstyp simtype)
        {
            // nach ID filtern
            string filterStr = "(IDRechenlauf = '" + idRechenlauf + "')";
            // The filter matches the same three-part key as the main row, so only its own child
            // rows are written.
            filterStr += " AND (ID = '" + id + "')";
            filterStr += " AND (Simulationstyp = '" + (int)simtype + "')";
            string sortStr = "ID";
            // The DataView excludes deleted rows because it uses DataViewRowState.CurrentRows.
            DataView dv = new DataView(dsKosimProcess.EinleitstelleProzessSGMJW, filterStr, sortStr, DataViewRowState.CurrentRows);

            foreach (DataRowView drow in dv)
            {
                // Only SFzu is stored per child; ReadBinSG rebuilds IDStoffgroesse and the name
                // from each value's position.
                bin.Write((float)drow["SFzu"]);             
            }
        }

        #endregion Schreiben (Binary)


        #endregion Methoden

    } // class
} // namespace
