/*
 * Keeps the optimisation parameter table of the inventory data set: it creates the row with
 * defaults, reads it from CSV, binary or XML and writes it back in the same field order, and
 * validates its values. Every member is static, so the check limits, the caption and the creation
 * flag are shared process-wide by all managers. RowInit supplies the defaults that Create, the
 * three Read overloads and WriteHeader start from. ReadCheck must run before CheckAllElements or
 * the column-change handler, because the Check methods compare against the ch fields it fills.
 * Each Read adds the row to dsMerge instead of dsKosimInventory while manager.Merge is true.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.IO;
using System.Xml;
using System.Windows.Forms;
using Evdania.IO;

namespace Evdania.Kosim.Data.Inventory
{
    /// <summary>
    /// Datenklasse für Optimierungparameter
    /// </summary>
    public class OptimierungParameter : KosimObjekt
    {
        /// <summary>
        /// The instance holds no state, since every field and method is static; the constructor
        /// only exists so that a KosimObjekt-derived object can be created.
        /// </summary>
        public OptimierungParameter()
        {            
        }

        /// <summary>
        /// Sets every column of a row to its starting value before anything else writes to it, so a
        /// row never reaches AddOptimierungParameterRow with an unset column. Create, all Read
        /// overloads and WriteHeader go through here, so changing a value here changes the defaults
        /// of new rows and of every field an XML file leaves out.
        /// </summary>
        private static void RowInit(ref KosimInventory.OptimierungParameterRow row)
        {
            // None of the Read overloads assign id, so this 0 is the id every loaded or created
            // row ends up with.
            row.id = 0;
            row.TypGenAlgo = 0;
            row.Random = 0;
            // Nonzero defaults in this block: Population 20, ZykMax 20, ZykMin 6, ZykSteady 8,
            // MaxFailed 25, both crossover and mutation rates 0.5 and DiskretisierungOptGlobal 20;
            // every other numeric column starts at 0 and ObjektinterneKreuzung at false.
            row.Population = 20;
            row.Genotyp = 0;
            row.ZykMax = 20;
            row.ZykMin = 6;
            row.ZykSteady = 8;
            row.MaxFailed = 25;
            row.CrossoverRate = 0.5;
            row.MutationRate = 0.5;
            row.CrossoverMutationRate = 0;
            row.Zielgroesse = 0;
            row.IndexStoffgroesse = 0;
            row.Selektionsfunktion = 0;
            row.MaxSimultaneMutationen = 0;
            row.ObjektinterneKreuzung = false;
            row.HypercubeRate = 0;
            row.SegmentRate = 0;
            row.Epsilon = 0;
            row.Sigma = 0;
            row.UniformMutRate = 0;
            row.DetMutRate = 0;
            row.NormalMutRate = 0;
            row.Verfahren = 0;
            row.DiskretisierungOptGlobal = 20;
        }


        /// <summary>
        /// Reports whether any row in the table has the given id; duplicates change nothing,
        /// because the answer is settled by the first match.
        /// </summary>
        internal static bool Exist(ref InventoryManager manager, int id)
        {
            // The typed table is enumerable as its row type, so Where filters it lazily and the
            // loop stops at the first hit without scanning the rest.
            foreach (KosimInventory.OptimierungParameterRow eRow in manager.dsKosimInventory.OptimierungParameter.Where(c => c.id == id))
            {
                // Returning inside the loop means only the existence of a first match is tested,
                // not how many rows share the id.
                return true;
            }
            return false;
        }

        #region  -  -  -  -  -  -  -  -

        /// <summary>
        /// Hinzufügen der Datenzeile mit den Optimierungparametern in die Datenbank
        /// </summary>
        public static void Create(ref InventoryManager manager)
        {
            // bIsCreated is static and only this method sets it, so after the first call no later
            // call adds a row, even for a different manager; a row added by Read does not set the
            // flag either.
            if (!bIsCreated)
            {
                KosimInventory.OptimierungParameterRow row = manager.dsKosimInventory.OptimierungParameter.NewOptimierungParameterRow();
                // The row comes from NewOptimierungParameterRow, so it belongs to the table but is
                // not part of Rows until the Add call below.
                RowInit(ref row);
                manager.dsKosimInventory.OptimierungParameter.AddOptimierungParameterRow(row);
                bIsCreated = true;
            }
        }

        /// <summary>
        /// Diese Routine ist für die erste Stoffgroesse der Optimierung nötig. 
        /// Da die Optimerungsparameter nicht aus der DB geladen werden müssen.
        /// </summary>
        /// <returns>Zeiger auf die geladene Datenzeile</returns>
        public static KosimInventory.OptimierungParameterRow Get(ref InventoryManager manager)
        {
            // Returns the first row of the table, or null when it is empty; callers treat the
            // table as holding a single row, and any further rows are never seen here.
            foreach (DataRow dr in manager.dsKosimInventory.OptimierungParameter.Rows)
            {
                return (KosimInventory.OptimierungParameterRow)dr;
            }
            return null;
        }

        /// <summary>
        /// wenn eine Stoffgroesse gelöscht wurde, muss geprüft werden, ob noch Stoffgroessen existieren.
        /// Wenn noch Stoffgroessen existieren, wird der default-Wert gesetzt
        /// wenn keine Stoffgroessen mehr existieren, wird die Zielgroesse auf default zurückgesetzt
        /// </summary>
        public static void StoffgroesseDeleted(ref InventoryManager manager)
        {
            // Does nothing when there is no parameter row; otherwise exactly one of the two
            // columns is reset, depending on whether other Stoffgroessen remain.
            KosimInventory.OptimierungParameterRow row = Get(ref manager);
            if (row != null)
            {
                // es existieren Stoffgroessen
                if (Stoffgroessen.Count(ref manager) > 0)
                {
                    // With Stoffgroessen left, only the selected index goes back to 0 while the
                    // chosen Zielgroesse stays; for example Zielgroesse 2 with index 3 becomes
                    // Zielgroesse 2 with index 0.
                    row.IndexStoffgroesse = 0;
                }
                else
                {
                    // With no Stoffgroessen left, the index is left unchanged and the Zielgroesse
                    // itself returns to its RowInit default of 0.
                    row.Zielgroesse = 0;                    
                }
            }
        }
        
        /// <summary>
        /// Diese Routine speichert das Verfahren (KomplEx oder KanalOpt) in die einzige
        /// Datenzeile des DatenSets OptimierungParameter.
        /// </summary>
        public static void SetVerfahren(ref InventoryManager manager, VerfahrenKind verfahren)
        {
            // Uses the same first-row lookup as Get, so with an empty table the enum value is not
            // stored anywhere.
            KosimInventory.OptimierungParameterRow row = Get(ref manager);
            if (row != null)
            {
                // The enum is stored as its integer value, which is what the CSV, binary and XML
                // writers put out.
                row.Verfahren = (int)verfahren;
                // Accepting the row commits the new value at once, so the row does not stay in the
                // Modified state because of this change.
                row.AcceptChanges();
            }
            // Runs even when no row exists, and commits all pending changes of the whole table,
            // not just the Verfahren column.
            manager.dsKosimInventory.OptimierungParameter.AcceptChanges();
        }

        /// <summary>
        /// DiskretisierungOptGlobal is the global number of evaluations for Global Optimization
        /// </summary>
        public static int GetDiskretisierungGlobal(ref InventoryManager manager)
        {
            // Only the first row is read; an empty table returns 0 instead of the default 20 that
            // RowInit would give.
            foreach (KosimInventory.OptimierungParameterRow row in manager.dsKosimInventory.OptimierungParameter.Rows)
            {
                return row.DiskretisierungOptGlobal;
            }
            return 0;
        }
        #endregion

        #region Read
        /// <summary>
        /// Gibt Anzahl der Zielgrößen, die zum Optimieren genutzt werden.
        /// </summary>
        internal static int ZielgroessenAnzahl(ref InventoryManager manager)
        {
            // Only the first row decides the result: for one of the four listed kinds, break
            // leaves the switch, not the loop, and the loop then moves on to any next row.
            foreach (KosimInventory.OptimierungParameterRow row in manager.dsKosimInventory.OptimierungParameter.Rows)
            {
                // The stored int is cast to ZielgroesseKind, so any int outside the named values
                // also falls to the default branch.
                switch ((ZielgroesseKind)row.Zielgroesse)
                {
                    case ZielgroesseKind.Entlastungsmenge:
                    case ZielgroesseKind.Entlastungsfracht:
                    case ZielgroesseKind.Beckenvolumen:
                    case ZielgroesseKind.Entlastungsrate:
                        // Example: a single row with Zielgroesse set to Entlastungsfracht breaks
                        // out here, the loop ends and the method returns 0.
                        break;
                    default:
                        // Any other kind, Trockenwettermenge among them, returns 1 immediately
                        // without looking at further rows.
                        return 1;
                }
            }
            // Also the result for an empty table, because the loop body never runs.
            return 0;
        }
        /// <summary>
        /// Lesen des Datensatzes aus einer Textdatei
        /// Datanaufbau ist in spez. Anforderungsdokument schon beschrieben   
        /// <param name="csv">CSV-Textdatei</param>        
        /// </summary>
        public static void Read(ref InventoryManager manager, ref CSVReader csv)
        {
            // Reads one CSV record into a new row; the fields are taken in a fixed order that must
            // stay identical to the order in Write(CSVWriter), or every later value shifts by one
            // position.
            KosimInventory.OptimierungParameterRow row;

            // In merge mode the row is built from and added to dsMerge, so the loaded values stay
            // apart from the current inventory until they are merged.
            if (!manager.Merge)
            {
                row = manager.dsKosimInventory.OptimierungParameter.NewOptimierungParameterRow();
            }
            else
            {
                row = manager.dsMerge.OptimierungParameter.NewOptimierungParameterRow();
            }


            // RowInit runs before the reads, so id gets its 0 and the row is complete even though
            // every other column is then overwritten from the file.
            RowInit(ref row);            	
            // The read sequence from here on is TypGenAlgo through DiskretisierungOptGlobal, which
            // is the same sequence Write(CSVWriter) emits after the kennung string.
            row.TypGenAlgo = csv.ReadInt32();
            row.Random = csv.ReadInt32();
            row.Population = csv.ReadInt32();
            row.Genotyp = csv.ReadInt32();
            row.ZykMax = csv.ReadInt32();
            row.ZykMin = csv.ReadInt32();
            row.ZykSteady = csv.ReadInt32();
            row.MaxFailed = csv.ReadInt32();
            row.CrossoverRate = csv.ReadDouble();
            row.MutationRate = csv.ReadDouble();
            row.CrossoverMutationRate = csv.ReadDouble();
            row.Zielgroesse = csv.ReadInt32();
            row.IndexStoffgroesse = csv.ReadInt32();
            row.Selektionsfunktion = csv.ReadInt32();
            row.MaxSimultaneMutationen = csv.ReadInt32();
            // The boolean sits between MaxSimultaneMutationen and HypercubeRate; it is the only
            // non-numeric field in the record.
            row.ObjektinterneKreuzung = csv.ReadBoolean();
            row.HypercubeRate = csv.ReadDouble();
            row.SegmentRate = csv.ReadDouble();
            row.Epsilon = csv.ReadDouble();
            row.Sigma = csv.ReadDouble();
            row.UniformMutRate = csv.ReadDouble();
            row.DetMutRate = csv.ReadDouble();
            row.NormalMutRate = csv.ReadDouble();
            row.Verfahren   = csv.ReadInt32();        
            // DiskretisierungOptGlobal is the last field; its position must match the last value
            // Write(CSVWriter) puts on the line.
            row.DiskretisierungOptGlobal = csv.ReadInt32();

            // The row is only added after all reads succeed, so a read that throws part way leaves
            // neither table with a half-filled row.
            if (!manager.Merge)
            {
                manager.dsKosimInventory.OptimierungParameter.AddOptimierungParameterRow(row);
            }
            else
            {
                manager.dsMerge.OptimierungParameter.AddOptimierungParameterRow(row);
            }

        }
        #endregion

        #region Write
        /// <summary>
        /// schreibt Daten des DatenSets Optimierungparameter in eine Textdatei.
        /// </summary>
        /// <param name="csv">CSV-Textdatei</param>
        /// <param name="withHeader">Option für Header-Information </param>
        public static void Write(ref InventoryManager manager, ref CSVWriter csv, bool withHeader)
        {
            // The header line is optional and, when requested, is written before any data line.
            if (withHeader)
                WriteHeader(ref manager, ref csv);

            // The kennung string comes from the resource manager and is written as the first value
            // of each data line, before TypGenAlgo.
            string kennung = manager.rm.GetString("CSVKennungOptimierungParameter");
            // One CSV line is written per row in the table; with an empty table nothing is written
            // after the optional header.
            foreach (KosimInventory.OptimierungParameterRow row in manager.dsKosimInventory.OptimierungParameter.Rows)
            {                
                // The values after the kennung follow the same order as the reads in
                // Read(CSVReader); adding a column means adding it in both places at the same
                // position.
                csv.WriteString(kennung);
                csv.WriteInt32(row.TypGenAlgo);
                csv.WriteInt32(row.Random);
                csv.WriteInt32(row.Population);
                csv.WriteInt32(row.Genotyp);
                csv.WriteInt32(row.ZykMax);
                csv.WriteInt32(row.ZykMin);
                csv.WriteInt32(row.ZykSteady);
                csv.WriteInt32(row.MaxFailed);
                csv.WriteDouble(row.CrossoverRate);
                csv.WriteDouble(row.MutationRate);
                csv.WriteDouble(row.CrossoverMutationRate);
                csv.WriteInt32(row.Zielgroesse);
                csv.WriteInt32(row.IndexStoffgroesse);
                csv.WriteInt32(row.Selektionsfunktion);
                csv.WriteInt32(row.MaxSimultaneMutationen);
                // The boolean goes through WriteBoolean, matching the ReadBoolean at the same
                // position in Read(CSVReader).
                csv.WriteBoolean(row.ObjektinterneKreuzung);
                csv.WriteDouble(row.HypercubeRate);
                csv.WriteDouble(row.SegmentRate);
                csv.WriteDouble(row.Epsilon);
                csv.WriteDouble(row.Sigma);
                csv.WriteDouble(row.UniformMutRate);
                csv.WriteDouble(row.DetMutRate);
                csv.WriteDouble(row.NormalMutRate);
                csv.WriteInt32(row.Verfahren);
                csv.WriteInt32(row.DiskretisierungOptGlobal);
                

                // NextLine ends the record, so every row occupies exactly one line of the file.
                csv.NextLine();
            }   
        }
        /// <summary>
        /// schreibt Header für CSV-Datei.
        /// </summary>
        /// <param name="csv">CSV-Textdatei</param>
        private static void WriteHeader(ref InventoryManager manager, ref CSVWriter csv)
        {
            // A fresh detached row is built only to learn each column's type; it is never added to
            // the table, so writing the header does not change the data set.
            KosimInventory.OptimierungParameterRow row = manager.dsKosimInventory.OptimierungParameter.NewOptimierungParameterRow();
            RowInit(ref row);

            // Each header cell is the localized column name plus an underscore and the TypeCode
            // name of the value; for an int column such as Population that gives the resource text
            // followed by _Int32, for a double column _Double and for the boolean _Boolean.
            csv.WriteString(manager.rm.GetString("TypGenAlgo") + "_" + row.TypGenAlgo.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("Random") + "_" + row.Random.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("Population") + "_" + row.Population.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("Genotyp") + "_" + row.Genotyp.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("ZykMax") + "_" + row.ZykMax.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("ZykMin") + "_" + row.ZykMin.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("ZykSteady") + "_" + row.ZykSteady.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("MaxFailed") + "_" + row.MaxFailed.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("CrossoverRate") + "_" + row.CrossoverRate.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("MutationRate") + "_" + row.MutationRate.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("CrossoverMutationRate") + "_" + row.CrossoverMutationRate.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("Zielgroesse") + "_" + row.Zielgroesse.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("IndexStoffgroesse") + "_" + row.IndexStoffgroesse.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("Selektionsfunktion") + "_" + row.Selektionsfunktion.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("MaxSimultaneMutationen") + "_" + row.MaxSimultaneMutationen.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("ObjektinterneKreuzung") + "_" + row.ObjektinterneKreuzung.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("HypercubeRate") + "_" + row.HypercubeRate.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("SegmentRate") + "_" + row.SegmentRate.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("Epsilon") + "_" + row.Epsilon.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("Sigma") + "_" + row.Sigma.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("UniformMutRate") + "_" + row.UniformMutRate.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("DetMutRate") + "_" + row.DetMutRate.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("NormalMutRate") + "_" + row.NormalMutRate.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("Verfahren") + "_" + row.Verfahren.GetTypeCode().ToString());
            // The header uses the resource key DiskretisierungOptimierungGlobal, which is also the
            // XML element name, although the row column is DiskretisierungOptGlobal.
            csv.WriteString(manager.rm.GetString("DiskretisierungOptimierungGlobal") + "_" + row.DiskretisierungOptGlobal.GetTypeCode().ToString());

            // The header fills exactly one line, so data lines start on the next line.
            csv.NextLine();
        }
        #endregion

        #region READ BIN

        /// <summary>
        /// Lesen des Datensatzes aus einer Binär-Datei
        /// Datanaufbau ist in spez. Anforderungsdokument schon beschrieben
        /// <param name="bin">Binär-Datei</param>        
        /// </summary>
        public static void Read(ref InventoryManager manager, ref BinaryReader bin)
        {
            // Reads one binary record in the same way as the CSV overload; the read order must
            // match the write order in Write(BINWriter) field by field, since the binary stream
            // has no names or separators to realign on.
            KosimInventory.OptimierungParameterRow row;
            if (!manager.Merge)
            {
                row = manager.dsKosimInventory.OptimierungParameter.NewOptimierungParameterRow();
            }
            else
            {
                row = manager.dsMerge.OptimierungParameter.NewOptimierungParameterRow();
            }

            // As in the CSV overload, RowInit gives the row its id of 0 before the remaining
            // columns are read.
            RowInit(ref row);            
            // This overload starts reading at TypGenAlgo; the constant that Write(BINWriter) puts
            // ahead of each record is not read here.
            row.TypGenAlgo = bin.ReadInt32();
            row.Random = bin.ReadInt32();
            row.Population = bin.ReadInt32();
            row.Genotyp = bin.ReadInt32();
            row.ZykMax = bin.ReadInt32();
            row.ZykMin = bin.ReadInt32();
            row.ZykSteady = bin.ReadInt32();
            row.MaxFailed = bin.ReadInt32();
            row.CrossoverRate = bin.ReadDouble();
            row.MutationRate = bin.ReadDouble();
            row.CrossoverMutationRate = bin.ReadDouble();
            row.Zielgroesse = bin.ReadInt32();
            row.IndexStoffgroesse = bin.ReadInt32();
            row.Selektionsfunktion = bin.ReadInt32();
            row.MaxSimultaneMutationen = bin.ReadInt32();
            // ReadBoolean and ReadDouble must be paired with writes of the same types, otherwise
            // every field after this position is read from the wrong bytes.
            row.ObjektinterneKreuzung = bin.ReadBoolean();
            row.HypercubeRate = bin.ReadDouble();
            row.SegmentRate = bin.ReadDouble();
            row.Epsilon = bin.ReadDouble();
            row.Sigma = bin.ReadDouble();
            row.UniformMutRate = bin.ReadDouble();
            row.DetMutRate = bin.ReadDouble();
            row.NormalMutRate = bin.ReadDouble();
            row.Verfahren = bin.ReadInt32();
            row.DiskretisierungOptGlobal = bin.ReadInt32();

            // The row is added only after the last field has been read, to dsMerge in merge mode
            // and otherwise to dsKosimInventory.
            if (!manager.Merge)
            {
                manager.dsKosimInventory.OptimierungParameter.AddOptimierungParameterRow(row);
            }
            else
            {
                manager.dsMerge.OptimierungParameter.AddOptimierungParameterRow(row);
            }
        }
        #endregion

        #region WRITE BIN
        /// <summary>
        /// schreibt Daten des DatenSets Optimierungparameter in eine Binär-Datei.
        /// </summary>
        /// <param name="bin">Binär-Datei</param>
        public static void Write(ref InventoryManager manager, ref BINWriter bin)
        {
            // Writes every row of the table back to back; each record starts with the constant 177
            // followed by the fields in the order Read(BinaryReader) reads them.
            foreach (KosimInventory.OptimierungParameterRow row in manager.dsKosimInventory.OptimierungParameter.Rows)
            {
                // Written as an int literal, so the overload for Int32 is used, not one for a
                // single byte.
                bin.Write(177);
                bin.Write(row.TypGenAlgo);
                bin.Write(row.Random);
                bin.Write(row.Population);
                bin.Write(row.Genotyp);
                bin.Write(row.ZykMax);
                bin.Write(row.ZykMin);
                bin.Write(row.ZykSteady);
                bin.Write(row.MaxFailed);
                bin.Write(row.CrossoverRate);
                bin.Write(row.MutationRate);
                bin.Write(row.CrossoverMutationRate);
                bin.Write(row.Zielgroesse);
                bin.Write(row.IndexStoffgroesse);
                bin.Write(row.Selektionsfunktion);
                bin.Write(row.MaxSimultaneMutationen);
                // The boolean is written at the same place in the sequence where
                // Read(BinaryReader) calls ReadBoolean.
                bin.Write(row.ObjektinterneKreuzung);
                bin.Write(row.HypercubeRate);
                bin.Write(row.SegmentRate);
                bin.Write(row.Epsilon);
                bin.Write(row.Sigma);
                bin.Write(row.UniformMutRate);
                bin.Write(row.DetMutRate);
                bin.Write(row.NormalMutRate);
                bin.Write(row.Verfahren);
                // No separator or record end is written, so the next record's 177 follows straight
                // after this field.
                bin.Write(row.DiskretisierungOptGlobal);    
            }
        }
        #endregion

        #region READ.XML
        /// <summary>
        /// Lesen des Datensatzes aus einer XML-Datei
        /// Datenaufbau ist in spez. Anforderungsdokument schon beschrieben
        /// </summary>
        /// <param name="tr">XML-Datei</param>
        public static void Read(ref InventoryManager manager, ref System.Xml.XmlTextReader tr)
        {
            // Reads child elements of one OptimierungParameter element in any order, so the XML
            // format, unlike CSV and binary, does not depend on field position.
            KosimInventory.OptimierungParameterRow row;
            if (!manager.Merge)
            {
                row = manager.dsKosimInventory.OptimierungParameter.NewOptimierungParameterRow();
            }
            else
            {
                row = manager.dsMerge.OptimierungParameter.NewOptimierungParameterRow();
            }
            // RowInit matters more here than in the other readers: any element missing from the
            // file keeps its default, for example a file without Population gives a row with
            // Population 20.
            RowInit(ref row );

            // The loop consumes nodes until the closing OptimierungParameter tag; if the input
            // ends before that tag, the loop ends and the row is never added to any table.
            while (tr.Read())
            {
                string strNodeName = string.Intern(tr.Name);
                switch (tr.NodeType)
                {
                    // Start tags whose names match none of the branches below are passed over, so
                    // unknown elements are ignored instead of raising an error.
                    case XmlNodeType.Element:
                        // Names are matched exactly, including case, so an element named
                        // population would be ignored and the default kept.
                        if (tr.Name.CompareTo("TypGenAlgo") == 0)
                        {
                            // XMLHelper reads the element's content at the reader's current
                            // position; each branch uses the helper whose type matches the column,
                            // Int32, Double or Boolean.
                            row.TypGenAlgo = XMLHelper.getElementInt32(tr); 
                        }
                        else if (tr.Name.CompareTo("Random") == 0)
                        {
                            row.Random = XMLHelper.getElementInt32(tr); 
                        }
                        else if (tr.Name.CompareTo("Population") == 0)
                        {
                            row.Population = XMLHelper.getElementInt32(tr);
                        }
                        else if (tr.Name.CompareTo("Genotyp") == 0)
                        {
                            row.Genotyp = XMLHelper.getElementInt32(tr);
                        }
                        else if (tr.Name.CompareTo("ZykMax") == 0)
                        {
                            row.ZykMax = XMLHelper.getElementInt32(tr);
                        }
                        else if (tr.Name.CompareTo("ZykMin") == 0)
                        {
                            row.ZykMin = XMLHelper.getElementInt32(tr);
                        }
                        else if (tr.Name.CompareTo("ZykSteady") == 0)
                        {
                            row.ZykSteady = XMLHelper.getElementInt32(tr);
                        }
                        else if (tr.Name.CompareTo("MaxFailed") == 0)
                        {
                            row.MaxFailed = XMLHelper.getElementInt32(tr);
                        }
                        else if (tr.Name.CompareTo("CrossoverRate") == 0)
                        {
                            row.CrossoverRate = XMLHelper.getElementDouble(tr);
                        }
                        else if (tr.Name.CompareTo("MutationRate") == 0)
                        {
                            row.MutationRate = XMLHelper.getElementDouble(tr);
                        }
                        else if (tr.Name.CompareTo("CrossoverMutationRate") == 0)
                        {
                            row.CrossoverMutationRate = XMLHelper.getElementDouble(tr);
                        }
                        else if (tr.Name.CompareTo("Zielgroesse") == 0)
                        {
                            row.Zielgroesse = XMLHelper.getElementInt32(tr);
                        }
                        else if (tr.Name.CompareTo("IndexStoffgroesse") == 0)
                        {
                            row.IndexStoffgroesse = XMLHelper.getElementInt32(tr);
                        }
                        else if (tr.Name.CompareTo("Selektionsfunktion") == 0)
                        {
                            row.Selektionsfunktion = XMLHelper.getElementInt32(tr);
                        }
                        else if (tr.Name.CompareTo("MaxSimultaneMutationen") == 0)
                        {
                            row.MaxSimultaneMutationen = XMLHelper.getElementInt32(tr);
                        }
                        else if (tr.Name.CompareTo("ObjektinterneKreuzung") == 0)
                        {
                            row.ObjektinterneKreuzung = XMLHelper.getElementBoolean(tr);
                        }
                        else if (tr.Name.CompareTo("HypercubeRate") == 0)
                        {
                            row.HypercubeRate = XMLHelper.getElementDouble(tr);
                        }
                        else if (tr.Name.CompareTo("SegmentRate") == 0)
                        {
                            row.SegmentRate = XMLHelper.getElementDouble(tr);
                        }
                        else if (tr.Name.CompareTo("Epsilon") == 0)
                        {
                            row.Epsilon = XMLHelper.getElementDouble(tr);
                        }
                        else if (tr.Name.CompareTo("Sigma") == 0)
                        {
                            row.Sigma = XMLHelper.getElementDouble(tr);
                        }
                        else if (tr.Name.CompareTo("UniformMutRate") == 0)
                        {
                            row.UniformMutRate = XMLHelper.getElementDouble(tr);
                        }
                        else if (tr.Name.CompareTo("DetMutRate") == 0)
                        {
                            row.DetMutRate = XMLHelper.getElementDouble(tr);
                        }
                        else if (tr.Name.CompareTo("NormalMutRate") == 0)
                        {
                            row.NormalMutRate = XMLHelper.getElementDouble(tr);
                        }
                        else if (tr.Name.CompareTo("Verfahren") == 0)
                        {
                            row.Verfahren = XMLHelper.getElementInt32(tr);
                        }
                        else if (tr.Name.CompareTo("DiskretisierungOptimierungGlobal") == 0)
                        {
                            // The element name DiskretisierungOptimierungGlobal is the one
                            // Write(XmlTextWriter) emits for the DiskretisierungOptGlobal column;
                            // both names must stay in step.
                            row.DiskretisierungOptGlobal = XMLHelper.getElementInt32(tr);
                        }
                        break;
                    // End tags of child elements pass through here without effect; only the end of
                    // the enclosing element finishes the record.
                    case XmlNodeType.EndElement:
                        // Reaching the closing OptimierungParameter tag is the single point where
                        // the row is added.
                        if (tr.Name.CompareTo("OptimierungParameter") == 0)
                        {
                            if (!manager.Merge)
                            {
                                manager.dsKosimInventory.OptimierungParameter.AddOptimierungParameterRow(row);
                            }
                            else
                            {
                                manager.dsMerge.OptimierungParameter.AddOptimierungParameterRow(row);
                            }
                            // Returning right after the end tag leaves the reader positioned for
                            // whatever element follows, so the caller can go on reading the rest
                            // of the document.
                            return;
                        }
                        break;
                }
            }
        }
        #endregion

        #region WRITE.XML
        /// <summary>
        /// schreibt Daten des DatenSets Optimierungparameter in eine XML-Datei.
        /// </summary>
        /// <param name="tw">XML-Datei</param>
        public static void Write(ref InventoryManager manager, ref System.Xml.XmlTextWriter tw)
        {
            // Each row becomes one OptimierungParameter element with one child element per field;
            // an empty table writes no element at all.
            foreach (KosimInventory.OptimierungParameterRow row in manager.dsKosimInventory.OptimierungParameter.Rows)
            {
                // The element name written here is the end tag that Read(XmlTextReader) waits for
                // before it adds a row.
                tw.WriteStartElement("OptimierungParameter");
                tw.WriteElementString("TypGenAlgo", row.TypGenAlgo.ToString());
                tw.WriteElementString("Random", row.Random.ToString());
                tw.WriteElementString("Population", row.Population.ToString());
                tw.WriteElementString("Genotyp", row.Genotyp.ToString());
                tw.WriteElementString("ZykMax", row.ZykMax.ToString());
                tw.WriteElementString("ZykMin", row.ZykMin.ToString());
                tw.WriteElementString("ZykSteady", row.ZykSteady.ToString());
                tw.WriteElementString("MaxFailed", row.MaxFailed.ToString());
                // Doubles are formatted with manager.nf, so the decimal separator follows that
                // format and not the current thread culture; integers go through plain ToString.
                tw.WriteElementString("CrossoverRate", row.CrossoverRate.ToString(manager.nf));
                tw.WriteElementString("MutationRate", row.MutationRate.ToString(manager.nf));
                tw.WriteElementString("CrossoverMutationRate", row.CrossoverMutationRate.ToString(manager.nf));
                tw.WriteElementString("Zielgroesse", row.Zielgroesse.ToString());
                tw.WriteElementString("IndexStoffgroesse", row.IndexStoffgroesse.ToString());
                tw.WriteElementString("Selektionsfunktion", row.Selektionsfunktion.ToString());
                tw.WriteElementString("MaxSimultaneMutationen", row.MaxSimultaneMutationen.ToString());
                // bool.ToString writes True or False, which XMLHelper.getElementBoolean has to
                // accept when the file is read back.
                tw.WriteElementString("ObjektinterneKreuzung", row.ObjektinterneKreuzung.ToString());
                tw.WriteElementString("HypercubeRate", row.HypercubeRate.ToString(manager.nf));
                tw.WriteElementString("SegmentRate", row.SegmentRate.ToString(manager.nf));
                tw.WriteElementString("Epsilon", row.Epsilon.ToString(manager.nf));
                tw.WriteElementString("Sigma", row.Sigma.ToString(manager.nf));
                tw.WriteElementString("UniformMutRate", row.UniformMutRate.ToString(manager.nf));
                tw.WriteElementString("DetMutRate", row.DetMutRate.ToString(manager.nf));
                tw.WriteElementString("NormalMutRate", row.NormalMutRate.ToString(manager.nf));
                tw.WriteElementString("Verfahren", row.Verfahren.ToString());
                tw.WriteElementString("DiskretisierungOptimierungGlobal", row.DiskretisierungOptGlobal.ToString(manager.nf));
                // Closes the OptimierungParameter element, producing the end tag that lets
                // Read(XmlTextReader) finish the row.
                tw.WriteEndElement();
            }
        }
        #endregion

        #region CHECK.XML
        /// <summary>
        /// Einlesen der Daten aus dem Pr-file 
        /// </summary>
        /// <param name="tr">XML-Datei</param>
        public static void ReadCheck(ref System.Xml.XmlTextReader tr)
        {            
            // The caption is read first and kept in chObjectCaption; every Check method passes it
            // as the object name to Check.Compare.
            chObjectCaption = Check.ReadObjectCaption(ref tr);
            string name;
            // Reads Element entries until the first end tag of any name, which ends the block for
            // this object.
            while (tr.Read())
            {
                string strNodeName = string.Intern(tr.Name);
                switch (tr.NodeType)
                {
                    case XmlNodeType.Element:
                        // Only nodes named Element carry limits; any other start tag is skipped.
                        if (tr.Name.CompareTo("Element") == 0)
                        {
                            // The typ attribute names the field; the matching static check object
                            // then reads its own limits from the reader's current position.
                            name = tr.GetAttribute("typ");
                            if (name == "TypGenAlgo")
                            {
                                // Values read here stay in static fields until the next ReadCheck,
                                // so they apply to every later check in the process.
                                chTypGenAlgo.GetAttribute(ref tr);
                            }
                            else if (name == "Random")
                            {
                                chRandom.GetAttribute(ref tr);
                            }
                            else if (name == "Population")
                            {
                                chPopulation.GetAttribute(ref tr);
                            }
                            else if (name == "Genotyp")
                            {
                                chGenotyp.GetAttribute(ref tr);                                
                            }
                            else if (name == "ZykMax")
                            {
                                chZykMax.GetAttribute(ref tr);                                
                            }
                            else if (name == "ZykMin")
                            {
                                chZykMin.GetAttribute(ref tr);
                            }
                            else if (name == "ZykSteady")
                            {
                                chZykSteady.GetAttribute(ref tr);
                            }
                            else if (name == "MaxFailed")
                            {
                                chMaxFailed.GetAttribute(ref tr);
                            }
                            else if (name == "CrossoverRate")
                            {
                                chCrossoverRate.GetAttribute(ref tr);
                            }
                            else if (name == "MutationRate")
                            {
                                chMutationRate.GetAttribute(ref tr);
                            }
                            else if (name == "CrossoverMutationRate")
                            {
                                chCrossoverMutationRate.GetAttribute(ref tr);
                            }
                            else if (name == "Zielgroesse")
                            {
                                chZielgroesse.GetAttribute(ref tr);
                            }
                            else if (name == "IndexStoffgroesse")
                            {
                                chIndexStoffgroesse.GetAttribute(ref tr);
                            }
                            else if (name == "Selektionsfunktion")
                            {
                                chSelektionsfunktion.GetAttribute(ref tr);
                            }
                            else if (name == "MaxSimultaneMutationen")
                            {
                                chMaxSimultaneMutationen.GetAttribute(ref tr);
                            }
                            else if (name == "HypercubeRate")
                            {
                                chHypercubeRate.GetAttribute(ref tr);
                            }
                            else if (name == "SegmentRate")
                            {
                                chSegmentRate.GetAttribute(ref tr);
                            }
                            else if (name == "Epsilon")
                            {
                                chEpsilon.GetAttribute(ref tr);
                            }
                            else if (name == "Sigma")
                            {
                                chSigma.GetAttribute(ref tr);
                            }
                            else if (name == "UniformMutRate")
                            {
                                chUniformMutRate.GetAttribute(ref tr);
                            }
                            else if (name == "DetMutRate")
                            {
                                chDetMutRate.GetAttribute(ref tr);
                            }
                            else if (name == "NormalMutRate")
                            {
                                chNormalMutRate.GetAttribute(ref tr);
                            }
                            else if (name == "DiskretisierungOptimierungGlobal")
                            {
                                // No branch exists for ObjektinterneKreuzung or Verfahren, so typ
                                // values for them are passed over like any unknown name.
                                chDiskretisierungOptimierungGlobal.GetAttribute(ref tr);
                            }
                        }
                        // After an Element node the loop continues with the next node; an Element
                        // whose typ matches nothing changes no check object.
                        break;
                    case XmlNodeType.EndElement:
                        // Any end tag returns at once, so this method expects the Element entries
                        // to be empty elements or to be fully consumed by GetAttribute.
                        return;
                }
            }
        }
        /// <summary>
        /// Prüfen der Extremwerte und der Default Werte, die im Pr-File zu Verfügung gestellt werden.
        /// </summary>
        public static int CheckAllElements(ref KosimInventory invent)
        {
            // satz counts findings across all rows and all fields; each check returns a number
            // that is added here, and the total is returned.
            int satz = 0;
            // The localized table name is passed as bezeichnung to every check, though most of
            // them pass chObjectCaption to Check.Compare in its place.
            string bezeichnung = Properties.Resources.OptimierungParameter;
            
            // Runs the same set of checks once for each row in the given data set, not only for
            // the first, so two rows can double the count.
            foreach(KosimInventory.OptimierungParameterRow row in invent.OptimierungParameter)
            {
                // The check order affects only the order of the messages produced, not the total.
                satz += CheckTypGenAlgo(bezeichnung, row.TypGenAlgo, ProtokollKind.DataSet);
                satz += CheckRandom(bezeichnung, row.Random, ProtokollKind.DataSet);
                satz += CheckPopulation(bezeichnung, row.Population, ProtokollKind.DataSet);
                satz += CheckGenotyp(bezeichnung, row.Genotyp, ProtokollKind.DataSet);
                satz += CheckZykMax(bezeichnung, row.ZykMax, ProtokollKind.DataSet);
                satz += CheckZykMin(bezeichnung, row.ZykMin, ProtokollKind.DataSet);
                satz += CheckZykSteady(bezeichnung, row.ZykSteady, ProtokollKind.DataSet);
                satz += CheckMaxFailed(bezeichnung, row.MaxFailed, ProtokollKind.DataSet);
                // DiskretisierungOptimierungGlobal is checked here, earlier in the sequence than
                // its position in the file formats.
                satz += CheckDiskretisierungOptimierungGlobal(bezeichnung, row.DiskretisierungOptGlobal, ProtokollKind.DataSet);
                satz += CheckCrossoverRate(bezeichnung, row.CrossoverRate, ProtokollKind.DataSet);
                satz += CheckMutationRate(bezeichnung, row.MutationRate, ProtokollKind.DataSet);
                satz += CheckCrossoverMutationRate(bezeichnung, row.CrossoverMutationRate, ProtokollKind.DataSet);
                satz += CheckZielgroesse(bezeichnung, row.Zielgroesse, ProtokollKind.DataSet);
                // This call uses the row-based overload, which checks IndexStoffgroesse against
                // Zielgroesse and OptimierungKriterium and not against the limits read from the
                // check file.
                satz += CheckIndexStoffgroesse(bezeichnung, row, invent, ProtokollKind.DataSet);                
                satz += CheckSelektionsfunktion(bezeichnung, row.Selektionsfunktion, ProtokollKind.DataSet);
                satz += CheckMaxSimultaneMutationen(bezeichnung, row.MaxSimultaneMutationen, ProtokollKind.DataSet);
                satz += CheckHypercubeRate(bezeichnung, row.HypercubeRate, ProtokollKind.DataSet);
                satz += CheckSegmentRate(bezeichnung, row.SegmentRate, ProtokollKind.DataSet);
                satz += CheckEpsilon(bezeichnung, row.Epsilon, ProtokollKind.DataSet);
                satz += CheckSigma(bezeichnung, row.Sigma, ProtokollKind.DataSet);
                satz += CheckUniformMutRate(bezeichnung, row.UniformMutRate, ProtokollKind.DataSet);
                satz += CheckDetMutRate(bezeichnung, row.DetMutRate, ProtokollKind.DataSet);
                // ObjektinterneKreuzung and Verfahren have no check in this sequence, matching the
                // absence of check objects for them.
                satz += CheckNormalMutRate(bezeichnung, row.NormalMutRate, ProtokollKind.DataSet);
            }

            // A return value of 0 means none of the checks added a finding for any row.
            return satz;
        }

        /// <summary>
        /// Check min, max, default von Feld TypGenAlgo aus Prüffile
        /// </summary>
        public static int CheckTypGenAlgo(string bezeichnung, int typGenAlgo, ProtokollKind pK)
        {
            // Each of these field checks forwards the value and its static check object to
            // Check.Compare together with the localized field name from InventoryManager.chrm, and
            // returns Compare's result, which CheckAllElements adds to its count.
            return Check.Compare(chObjectCaption, chObjectCaption, InventoryManager.chrm.GetString("TypGenAlgo"),
                typGenAlgo, chTypGenAlgo, pK);
        }
        /// <summary>
        /// Check min, max, default von Feld Random aus Prüffile
        /// </summary>
        public static int CheckRandom(string bezeichnung, int random, ProtokollKind pK)
        {
            return Check.Compare(chObjectCaption, chObjectCaption, InventoryManager.chrm.GetString("Random"),
                random, chRandom, pK);
        }
        /// <summary>
        /// Check min, max, default von Feld Population aus Prüffile
        /// </summary>
        public static int CheckPopulation(string bezeichnung, int population, ProtokollKind pK)
        {
            return Check.Compare(chObjectCaption, chObjectCaption, InventoryManager.chrm.GetString("Population"),
                population, chPopulation, pK);
        }
        /// <summary>
        /// Check min, max, default von Feld Genotyp aus Prüffile
        /// </summary>
        public static int CheckGenotyp(string bezeichnung, int genotyp, ProtokollKind pK)
        {
            return Check.Compare(chObjectCaption, chObjectCaption, InventoryManager.chrm.GetString("Genotyp"),
                genotyp, chGenotyp, pK);            
        }
        /// <summary>
        /// Check min, max, default von Feld ZykMax aus Prüffile
        /// </summary>
        public static int CheckZykMax(string bezeichnung, int zykmax, ProtokollKind pK)
        {
            return Check.Compare(chObjectCaption, chObjectCaption, InventoryManager.chrm.GetString("ZykMax"),
                zykmax, chZykMax, pK);            
        }
         /// <summary>
        /// Check min, max, default von Feld ZykMin aus Prüffile
        /// </summary>
        public static int CheckZykMin(string bezeichnung, int zykmin, ProtokollKind pK)
        {
            // Unlike its neighbours, this check passes bezeichnung as the second argument to
            // Check.Compare.
            return Check.Compare(chObjectCaption, bezeichnung, InventoryManager.chrm.GetString("ZykMin"),
                zykmin, chZykMin, pK);            
        }
        /// <summary>
        /// Check min, max, default von Feld ZykSteady aus Prüffile
        /// </summary>
        public static int CheckZykSteady(string bezeichnung, int zyksteady, ProtokollKind pK)
        {
            return Check.Compare(chObjectCaption, chObjectCaption, InventoryManager.chrm.GetString("ZykSteady"),
                zyksteady, chZykSteady, pK);            
        }
         /// <summary>
        /// Check min, max, default von Feld MaxFailed aus Prüffile
        /// </summary>
        public static int CheckMaxFailed(string bezeichnung, int maxfailed, ProtokollKind pK)
        {
            return Check.Compare(chObjectCaption, chObjectCaption, InventoryManager.chrm.GetString("MaxFailed"),
                maxfailed, chMaxFailed, pK);            
        }
      
        /// <summary>
        /// Check min, max, default von Feld DiskretisierungOptimierungGlobal aus Prüffile
        /// </summary>
        public static int CheckDiskretisierungOptimierungGlobal(string bezeichnung, int diskretisierungOptimierungGlobal, ProtokollKind pK)
        {
            return Check.Compare(chObjectCaption, chObjectCaption, InventoryManager.chrm.GetString("DiskretisierungOptimierungGlobal"),
                diskretisierungOptimierungGlobal, chDiskretisierungOptimierungGlobal, pK);            
        }
        /// <summary>
        /// Check min, max, default von Feld CrossoverRate aus Prüffile
        /// </summary>
        public static int CheckCrossoverRate(string bezeichnung, double crossoverrate, ProtokollKind pK)
        {
            return Check.Compare(chObjectCaption, chObjectCaption, InventoryManager.chrm.GetString("CrossoverRate"),
                crossoverrate, chCrossoverRate, pK);            
        }
        /// <summary>
        /// Check min, max, default von Feld MutationRate aus Prüffile
        /// </summary>
        public static int CheckMutationRate(string bezeichnung, double mutationrate, ProtokollKind pK)
        {
            return Check.Compare(chObjectCaption, chObjectCaption, InventoryManager.chrm.GetString("MutationRate"),
                mutationrate, chMutationRate, pK);            
        }
        /// <summary>
        /// Check min, max, default von Feld CrossoverMutatonRate aus Prüffile
        /// </summary>
        public static int CheckCrossoverMutationRate(string bezeichnung, double crossovermutationrate, ProtokollKind pK)
        {
            return Check.Compare(chObjectCaption, chObjectCaption, InventoryManager.chrm.GetString("CrossoverMutationRate"),
                crossovermutationrate, chCrossoverMutationRate, pK);            
        }
        /// <summary>
        /// Check min, max, default von Feld Zielgroesse aus Prüffile
        /// </summary>
        public static int CheckZielgroesse(string bezeichnung, int zielgroesse, ProtokollKind pK)
        {
            return Check.Compare(chObjectCaption, chObjectCaption, InventoryManager.chrm.GetString("Zielgroesse"),
                zielgroesse, chZielgroesse, pK);            
        }
        /// <summary>
        /// Check min, max, default von Feld IndexStoffgroesse aus Prüffile
        /// </summary>
        public static int CheckIndexStoffgroesse(string bezeichnung, int indexstoffgroesse, ProtokollKind pK)
        {
            // Range check of IndexStoffgroesse against chIndexStoffgroesse; only the column-change
            // handler uses it, while CheckAllElements uses the overload below.
            return Check.Compare(chObjectCaption, chObjectCaption, InventoryManager.chrm.GetString("IndexStoffgroesse"),
                indexstoffgroesse, chIndexStoffgroesse, pK);
        }

        /// <summary>
        /// Prüfung des Feldes IndexStoffgroesse
        /// Wenn die Zielgrösse Entlastungsmenge ist,
        /// muss ein valider Wert bei der Stoffgröße existieren
        /// Wenn die Zielgröße Trockenwettermenge ist, muss geprüft werden, ob im optimierungskriterium die TischlSumme personenbezogen gesetzt ist. In diesem Fall 
        /// muss die Stoffgröße ebenfalls valide sein
        /// </summary>
        public static int CheckIndexStoffgroesse(string bezeichnung, KosimInventory.OptimierungParameterRow row, KosimInventory invent, ProtokollKind pK)
        {
            // Counts at most one finding, raised only when the chosen Zielgroesse needs a
            // Stoffgroesse and IndexStoffgroesse is below 1.
            int satz = 0;
            // Example: Zielgroesse Entlastungsmenge with IndexStoffgroesse 0 creates one error
            // message and returns 1; with IndexStoffgroesse 2 it returns 0.
            if (row.Zielgroesse == (int)ZielgroesseKind.Entlastungsmenge)
            {
                // Index values below 1 count as not set, so 0, the RowInit default, and any
                // negative value both raise the error.
                if (row.IndexStoffgroesse < 1)
                {
                    Check.CreateMeldung(bezeichnung, bezeichnung, Properties.Resources.Stoffgroesse,
                        Properties.Resources.SGnichtGesetzt, Meldungstyp.Fehler, pK);
                    satz++;
                }
            }
            else if (row.Zielgroesse == (int)ZielgroesseKind.Trockenwettermenge) //Überprüfung, ob Tisch. Summenbildung personenbezogen => dann muss Stoffgröße gesetzt sein
            {
                // Only the first OptimierungKriterium row is looked at; with no row the check is
                // skipped and returns 0.
                KosimInventory.OptimierungKriteriumRow kriterium = invent.OptimierungKriterium.Rows.Count > 0
                    ? invent.OptimierungKriterium.Rows[0] as KosimInventory.OptimierungKriteriumRow
                    : null;
                if(kriterium != null)
                {
                    // The requirement applies only when that row's typk equals MengenstromSumme;
                    // for example Trockenwettermenge with typk MengenstromSumme and index 0
                    // returns 1, any other typk returns 0.
                    if (kriterium.typk == Convert.ToInt32(KanalTypKriterium.MengenstromSumme) && row.IndexStoffgroesse < 1)
                    {
                        Check.CreateMeldung(bezeichnung, bezeichnung, Properties.Resources.Stoffgroesse,
                            Properties.Resources.SGnichtGesetzt, Meldungstyp.Fehler, pK);
                        satz++;
                    }
                }
            }
            // Any Zielgroesse other than the two named kinds always returns 0.
            return satz;
        }
        /// <summary>
        /// Check min, max, default von Feld Selektionsfunktion aus Prüffile
        /// </summary>
        public static int CheckSelektionsfunktion(string bezeichnung, int selektionsfunktion, ProtokollKind pK)
        {
            return Check.Compare(chObjectCaption, chObjectCaption, InventoryManager.chrm.GetString("Selektionsfunktion"),
                selektionsfunktion, chSelektionsfunktion, pK);            
        }
        /// <summary>
        /// Check min, max, default von Feld MaxSimultaneMutationen aus Prüffile
        /// </summary>
        public static int CheckMaxSimultaneMutationen(string bezeichnung, int maxsimultanemutationen, ProtokollKind pK)
        {
            return Check.Compare(chObjectCaption, chObjectCaption, InventoryManager.chrm.GetString("MaxSimultaneMutationen"),
               maxsimultanemutationen, chMaxSimultaneMutationen, pK);            
        }
        /// <summary>
        /// Check min, max, default von Feld HypercubeRate aus Prüffile
        /// </summary>
        public static int CheckHypercubeRate(string bezeichnung, double hypercuberate, ProtokollKind pK)
        {
            return Check.Compare(chObjectCaption, chObjectCaption, InventoryManager.chrm.GetString("HypercubeRate"),
                hypercuberate, chHypercubeRate, pK);            
        }
        /// <summary>
        /// Check min, max, default von Feld SegmentRate aus Prüffile
        /// </summary>
        public static int CheckSegmentRate(string bezeichnung, double segmentrate, ProtokollKind pK)
        {
            return Check.Compare(chObjectCaption, chObjectCaption, InventoryManager.chrm.GetString("SegmentRate"),
                segmentrate, chSegmentRate, pK);            
        }
        /// <summary>
        /// Check min, max, default von Feld Epsilon aus Prüffile
        /// </summary>
        public static int CheckEpsilon(string bezeichnung, double epsilon, ProtokollKind pK)
        {
            return Check.Compare(chObjectCaption, chObjectCaption, InventoryManager.chrm.GetString("Epsilon"),
                epsilon, chEpsilon, pK);            
        }
        /// <summary>
        /// Check min, max, default von Feld Sigma aus Prüffile
        /// </summary>
        public static int CheckSigma(string bezeichnung, double sigma, ProtokollKind pK)
        {
            return Check.Compare(chObjectCaption, chObjectCaption, InventoryManager.chrm.GetString("Sigma"),
                sigma, chSigma, pK);            
        }
        /// <summary>
        /// Check min, max, default von Feld UniformMutRate aus Prüffile
        /// </summary>
        public static int CheckUniformMutRate(string bezeichnung, double uniformmutrate, ProtokollKind pK)
        {
            return Check.Compare(chObjectCaption, chObjectCaption, InventoryManager.chrm.GetString("UniformMutRate"),
                uniformmutrate, chUniformMutRate, pK);            
        }
        /// <summary>
        /// Check min, max, default von Feld DetMutRate aus Prüffile
        /// </summary>
        public static int CheckDetMutRate(string bezeichnung, double detmutrate, ProtokollKind pK)
        {
            return Check.Compare(chObjectCaption, chObjectCaption, InventoryManager.chrm.GetString("DetMutRate"),
                detmutrate, chDetMutRate, pK);            
        }
        /// <summary>
        /// Check min, max, default von Feld NormalMutRate aus Prüffile
        /// </summary>
        public static int CheckNormalMutRate(string bezeichnung, double normalmutrate, ProtokollKind pK)
        {
            return Check.Compare(chObjectCaption, chObjectCaption, InventoryManager.chrm.GetString("NormalMutRate"),
                normalmutrate, chNormalMutRate, pK);            
        }
        #endregion

        #region DataChange
        #region DataTableColumnChanging
        /// <summary>
        /// Subscribes Column_Changing to the table; each call adds one more subscription, so
        /// calling it twice runs every check twice per change.
        /// </summary>
        internal static void DataTableColumnChanging(ref InventoryManager manager)
        {
            manager.dsKosimInventory.OptimierungParameter.ColumnChanging += new DataColumnChangeEventHandler(Column_Changing);                        
        }

        /// <summary>
        /// ColumnChanging fires before the new value is stored, so e.ProposedValue is the incoming
        /// value while e.Row still holds the current one.
        /// </summary>
        private static void Column_Changing(object sender, DataColumnChangeEventArgs e)
        {
            // The check info is reset before each change, so its messages refer only to the column
            // now being edited.
            Check.checkInfo.Init();           
            // Columns without a case here, such as id, ObjektinterneKreuzung and Verfahren, only
            // trigger the reset above.
            switch (e.Column.ColumnName)
            {
                case "TypGenAlgo":
                    // The current value of the column, as text, goes in as bezeichnung; the
                    // proposed value is cast to the column's type, which assumes it arrives boxed
                    // as exactly that type.
                    CheckTypGenAlgo(e.Row["TypGenAlgo"].ToString(), (int)e.ProposedValue,
                        ProtokollKind.CheckInfo);
                    break;
                case "Random":
                    CheckRandom(e.Row["Random"].ToString(), (int)e.ProposedValue,
                        ProtokollKind.CheckInfo);
                    break;
                case "Population":
                    CheckPopulation(e.Row["Population"].ToString(), (int)e.ProposedValue,
                        ProtokollKind.CheckInfo);
                    break;
                case "Genotyp":
                    CheckGenotyp(e.Row["Genotyp"].ToString(), (int)e.ProposedValue,
                        ProtokollKind.CheckInfo);
                    break;
                case "ZykMax":
                    CheckZykMax(e.Row["ZykMax"].ToString(), (int)e.ProposedValue,
                        ProtokollKind.CheckInfo);
                    break;
                case "ZykMin":
                    CheckZykMin(e.Row["ZykMin"].ToString(), (int)e.ProposedValue,
                        ProtokollKind.CheckInfo);
                    break;
                case "ZykSteady":
                    CheckZykSteady(e.Row["ZykSteady"].ToString(), (int)e.ProposedValue,
                        ProtokollKind.CheckInfo);
                    break;
                case "MaxFailed":
                    CheckMaxFailed(e.Row["MaxFailed"].ToString(), (int)e.ProposedValue,
                        ProtokollKind.CheckInfo);
                    break;
                case "DiskretisierungOptimierungGlobal":
                    CheckDiskretisierungOptimierungGlobal(e.Row["DiskretisierungOptimierungGlobal"].ToString(), (int)e.ProposedValue,
                        ProtokollKind.CheckInfo);
                    break;
                case "CrossoverRate":
                    CheckCrossoverRate(e.Row["CrossoverRate"].ToString(), (double)e.ProposedValue,
                        ProtokollKind.CheckInfo);
                    break;
                case "MutationRate":
                    CheckMutationRate(e.Row["MutationRate"].ToString(), (double)e.ProposedValue,
                        ProtokollKind.CheckInfo);
                    break;
                case "CrossoverMutationRate":
                    CheckCrossoverMutationRate(e.Row["CrossoverMutationRate"].ToString(), (double)e.ProposedValue,
                        ProtokollKind.CheckInfo);
                    break;
                case "Zielgroesse":
                    CheckZielgroesse(e.Row["Zielgroesse"].ToString(), (int)e.ProposedValue,
                        ProtokollKind.CheckInfo);
                    break;
                case "IndexStoffgroesse":
                    // The range overload is used here, so a single edit to the index is not
                    // checked against Zielgroesse the way CheckAllElements does.
                    CheckIndexStoffgroesse(e.Row["IndexStoffgroesse"].ToString(), (int)e.ProposedValue,
                        ProtokollKind.CheckInfo);
                    break;
                case "Selektionsfunktion":
                    CheckSelektionsfunktion(e.Row["Selektionsfunktion"].ToString(), (int)e.ProposedValue,
                        ProtokollKind.CheckInfo);
                    break;
                case "MaxSimultaneMutationen":
                    CheckMaxSimultaneMutationen(e.Row["MaxSimultaneMutationen"].ToString(), (int)e.ProposedValue,
                        ProtokollKind.CheckInfo);
                    break;
                case "HypercubeRate":
                    CheckHypercubeRate(e.Row["HypercubeRate"].ToString(), (double)e.ProposedValue,
                        ProtokollKind.CheckInfo);
                    break;
                case "SegmentRate":
                    CheckSegmentRate(e.Row["SegmentRate"].ToString(), (double)e.ProposedValue,
                        ProtokollKind.CheckInfo);
                    break;
                case "Epsilon":
                    CheckEpsilon(e.Row["Epsilon"].ToString(), (double)e.ProposedValue,
                        ProtokollKind.CheckInfo);
                    break;
                case "Sigma":
                    CheckSigma(e.Row["Sigma"].ToString(), (double)e.ProposedValue,
                        ProtokollKind.CheckInfo);
                    break;
                case "UniformMutRate":
                    CheckUniformMutRate(e.Row["UniformMutRate"].ToString(), (double)e.ProposedValue,
                        ProtokollKind.CheckInfo);
                    break;
                case "DetMutRate":
                    CheckDetMutRate(e.Row["DetMutRate"].ToString(), (double)e.ProposedValue,
                        ProtokollKind.CheckInfo);
                    break;
                case "NormalMutRate":
                    CheckNormalMutRate(e.Row["NormalMutRate"].ToString(), (double)e.ProposedValue,
                        ProtokollKind.CheckInfo);
                    // The count returned by each check is discarded here; with
                    // ProtokollKind.CheckInfo the result is reported through Check.checkInfo.
                    break;
            }
        }

        #endregion
        #endregion

        #region Deklaration
        #region Variabeln (public static)
        /// <summary>
        /// Set by ReadCheck and shared by every check, so all messages carry the caption from the
        /// most recently read check file.
        /// </summary>
        public static string chObjectCaption = "";
        /// <summary>
        /// One check object per checked field, filled by ReadCheck from the matching typ entry and
        /// read by the Check method of the same field; fields without an entry in the file keep the
        /// state of a newly created object.
        /// </summary>
        public static CheckInt32 chTypGenAlgo = new CheckInt32();
        public static CheckInt32 chRandom = new CheckInt32();
        public static CheckInt32 chPopulation = new CheckInt32();
        public static CheckInt32 chGenotyp = new CheckInt32();
        public static CheckInt32 chZykMax = new CheckInt32();
        public static CheckInt32 chZykMin = new CheckInt32();
        public static CheckInt32 chZykSteady = new CheckInt32();
        public static CheckInt32 chMaxFailed = new CheckInt32();
        public static CheckInt32 chDiskretisierungOptimierungGlobal = new CheckInt32();
        /// <summary>
        /// Double-valued fields use CheckDouble, so Check.Compare is called with a double for these
        /// and with an int for the CheckInt32 fields above.
        /// </summary>
        public static CheckDouble chCrossoverRate = new CheckDouble();
        public static CheckDouble chMutationRate = new CheckDouble();
        public static CheckDouble chCrossoverMutationRate = new CheckDouble();
        public static CheckInt32 chZielgroesse = new CheckInt32();
        public static CheckInt32 chIndexStoffgroesse = new CheckInt32();
        public static CheckInt32 chSelektionsfunktion = new CheckInt32();
        public static CheckInt32 chMaxSimultaneMutationen = new CheckInt32();
        public static CheckDouble chHypercubeRate = new CheckDouble();
        public static CheckDouble chSegmentRate = new CheckDouble();
        public static CheckDouble chEpsilon = new CheckDouble();
        public static CheckDouble chSigma = new CheckDouble();
        public static CheckDouble chUniformMutRate = new CheckDouble();
        public static CheckDouble chDetMutRate = new CheckDouble();
        public static CheckDouble chNormalMutRate = new CheckDouble();        
        #endregion

        #region Status

        /// <summary>
        /// Set once by Create and never reset here; since it is static, it outlives any single
        /// manager or data set.
        /// </summary>
        public static bool bIsCreated = false;
        #endregion

        #endregion                       
    }
}
