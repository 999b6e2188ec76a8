/*
 * Loads process error messages into KAProzessFehlerMeldungen and writes them out as binary records
 * tagged 3138. Read replaces the whole table with the message lines that start at the current CSV
 * line. ReadBin adds one message per call.
 */
namespace Evdania.Kosim.Data.Process
{
    class KAProzessFehlerMeldungen
    {
        #region Private Methods

        private static void RowInit(KosimProcess.KAProzessFehlerMeldungenRow row)
        {
            row.ID = 0;
            row.Meldung = "";
        }

        #endregion

        #region Read / Write Methods

        public static void Read(Evdania.IO.CSVReader csv, KosimProcess dsKosimProcess, ProcessManager manager, string name)
        {
            // Clearing first means each call replaces the messages read before it instead of
            // adding to them.
            dsKosimProcess.KAProzessFehlerMeldungen.Clear();
            // Reading starts at the current line without advancing first. It stops at an empty
            // line or a header line, which is left as the current line for the next reader.
            while (!(string.IsNullOrEmpty(csv.CurrentLine)) && !(evdania.Gesim.Core.Const.IsHeader(csv.CurrentLine)))
            {
                KosimProcess.KAProzessFehlerMeldungenRow row = dsKosimProcess.KAProzessFehlerMeldungen.NewKAProzessFehlerMeldungenRow();
                RowInit(row);
                if (evdania.Gesim.Core.Const.IsHeader(csv.CurrentLine)) return;
                // IDs are the row count before adding, so they start at 0 and run in file order.
                row.ID = dsKosimProcess.KAProzessFehlerMeldungen.Count;
                row.TypId = csv.ReadInt32();
                row.Typ = csv.ReadString();
                row.Meldung = csv.ReadString();
                dsKosimProcess.KAProzessFehlerMeldungen.AddKAProzessFehlerMeldungenRow(row);
                csv.NextLine();
            }
        }

        public static void WriteBin(ref Evdania.IO.BINWriter bin, KosimProcess dsKosimProcess, Simulationstyp simtype, int rl)
        {
            foreach (KosimProcess.KAProzessFehlerMeldungenRow row in dsKosimProcess.KAProzessFehlerMeldungen.Rows)
            {
                BINManager.StartDatensatz = (int)bin.BaseStream.Position;
                bin.Write(3138);
                // Two fixed ints follow the tag, ahead of the message fields.
                bin.Write(0);
                bin.Write(2);
                bin.Write(row.ID);
                bin.Write(row.TypId);
                bin.Write(row.Typ);
                bin.Write(row.Meldung);
                BINManager.EndeDatensatz = (int)bin.BaseStream.Position;
            }
        }

        public static void ReadBin(System.IO.BinaryReader bin, KosimProcess dsKosimProcess, int rechenlaufnr, Simulationstyp simtype)
        {
            KosimProcess.KAProzessFehlerMeldungenRow row = (KosimProcess.KAProzessFehlerMeldungenRow)dsKosimProcess.KAProzessFehlerMeldungen.NewKAProzessFehlerMeldungenRow();
            RowInit(row);
            // One int32 is read before the ID so that the ID, TypId and text fields line up with
            // the order in which WriteBin wrote them.
            int idRechenlauf = bin.ReadInt32();
            row.ID = bin.ReadInt32();
            row.TypId = bin.ReadInt32();
            row.Typ = bin.ReadString();
            row.Meldung = bin.ReadString();
            dsKosimProcess.KAProzessFehlerMeldungen.AddKAProzessFehlerMeldungenRow(row);
        }
        #endregion
    }
}
