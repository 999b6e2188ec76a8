/*
 * Keeps the rows of the dataset's KosimSystem table: lookups scan the rows and return the first
 * match or a default, Read and ReadBin build one row per call from a CSV or binary stream, and
 * WriteBin emits the rows of one Simulationstyp. Both readers also store each row's ID and Order
 * in the static processingOrder map, which GetOrder answers from, so orders are only known for
 * rows read through them.
 */
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using System.IO;

using Evdania.IO;

namespace Evdania.Kosim.Data.Process
{
    public class KosimSystem : KosimObjekt
    {

        public KosimSystem()
        {
        }

        /// <summary>
        /// Gives every column a defined value before the readers overwrite it; Order starts at -1,
        /// the same value GetOrder reports for an unknown ID.
        /// </summary>
        private static void RowInit(ref KosimProcess.KosimSystemRow row)
        {
            row.Simulationstyp = 0;
            row.ID = 0;
            row.IDExtern = 0;
            row.Bezeichnung = "";
            row.Beschreibung = "";
            row.IDTyp = 0;
            row.Typ = "";
            row.Order = -1;
        }

        /// <summary>
        /// Linear scan with exact, case-sensitive string comparison where the first matching row
        /// wins; 0 comes back on no match, which a caller cannot tell apart from a row whose ID is
        /// 0.
        /// </summary>
        public static int GetID(ref KosimProcess dsKosimProcess, string name)
        {
            foreach(KosimProcess.KosimSystemRow row in dsKosimProcess.KosimSystem.Rows) 
                if(row.Bezeichnung == name)
                    return row.ID;

            return 0;
        }

        /// <summary>
        /// Like GetBeschreibung, returns the first row with the ID and an empty string when none
        /// matches.
        /// </summary>
        public static string GetBezeichnung(ref KosimProcess dsKosimProcess, int id)
        { 
            foreach(KosimProcess.KosimSystemRow row in dsKosimProcess.KosimSystem.Rows) 
                if(row.ID == id)
                    return row.Bezeichnung;

            return "";
        }

        public static string GetBeschreibung(ref KosimProcess dsKosimProcess, int id)
        { 
            foreach(KosimProcess.KosimSystemRow row in dsKosimProcess.KosimSystem.Rows) 
                if(row.ID == id)
                    return row.Beschreibung;

            return "";
        }

        /// <summary>
        /// On a miss both ref arguments keep the caller's values, so only the returned flag tells
        /// whether they were filled.
        /// </summary>
        public static bool GetTexte(KosimProcess dsKosimProcess, int id, ref string bezeichnung, ref string beschreibung)
        { 
            bool found = false;
            KosimProcess.KosimSystemRow row = dsKosimProcess.KosimSystem.Where(r => r.ID == id).FirstOrDefault();
            if (row != null)
            {
                found = true;
                beschreibung = row.Beschreibung;
                bezeichnung = row.Bezeichnung;
            }

            return found;
        }

        /// <summary>
        /// The stored IDTyp is cast straight to Objekttyp, so a number with no enum member still
        /// comes back as that value; only a missing row yields NICHT_DEFINIERT.
        /// </summary>
        public static Objekttyp GetTyp(ref KosimProcess dsKosimProcess, int id)
        { 
            foreach(KosimProcess.KosimSystemRow row in dsKosimProcess.KosimSystem.Rows) 
                if(row.ID == id)
                    return (Objekttyp)row.IDTyp;

            return Objekttyp.NICHT_DEFINIERT;
        }

        /// <summary>
        /// Static, so it spans every dataset read in the process and is shared by all callers.
        /// </summary>
        internal static Dictionary<int, int> processingOrder = new Dictionary<int, int>();

        public static int Read(ref CSVReader csv, 
            ref KosimProcess dsKosimProcess, ref ProcessManager manager)
        {
            KosimProcess.KosimSystemRow row = dsKosimProcess.KosimSystem.NewKosimSystemRow();
            RowInit(ref row);

            // The CSV columns are consumed in this fixed order, Simulationstyp first and Order
            // last, so a file with another column order misreads every later field.
            row.Simulationstyp = csv.ReadInt32();
            row.ID = csv.ReadInt32();
            row.IDExtern = csv.ReadInt32();
            row.IDTyp = csv.ReadInt32();
            row.Bezeichnung = csv.ReadString();
            row.Beschreibung = csv.ReadString();
            row.Typ = csv.ReadString();
            row.Order = csv.ReadInt32();
            // Add throws ArgumentException on an ID already in the map, and since this runs before
            // AddKosimSystemRow, that row never reaches the table.
            processingOrder.Add(row.ID, row.Order);
            dsKosimProcess.KosimSystem.AddKosimSystemRow(row);

            return row.Simulationstyp;
        }

        public static void Write(ref CSVWriter csv, 
            ref KosimProcess dsKosimProcess, ref ProcessManager manager, bool withHeader)
        {
        }

        static void WriteHeader(ref CSVWriter csv)
        {
        }

        public static void Write(ref KosimProcess dsKosimProcess, ref ProcessManager manager)
        {
        }

        public static void ReadBin(
            ref BinaryReader bin, 
            ref KosimProcess dsKosimProcess, 
            ref ProcessManager manager,
            Simulationstyp simtype)
        {
            KosimProcess.KosimSystemRow row = dsKosimProcess.KosimSystem.NewKosimSystemRow();
            RowInit(ref row);

            // Unlike Read, the stream carries no Simulationstyp or Typ: the first comes from the
            // argument and Typ is the enum name of IDTyp, or the number as text when IDTyp has no
            // member.
            row.Simulationstyp = (int)simtype;
            row.ID = bin.ReadInt32();
            row.IDExtern = bin.ReadInt32();
            row.IDTyp = bin.ReadInt32();
            row.Bezeichnung = bin.ReadString();
            row.Beschreibung = bin.ReadString();
            row.Typ = ((Objekttyp)row.IDTyp).ToString();
            row.Order = bin.ReadInt32();
            processingOrder.Add(row.ID, row.Order);

            dsKosimProcess.KosimSystem.AddKosimSystemRow(row);
        }

        public static bool WriteBin(
            ref BINWriter bin, 
            ref KosimProcess dsKosimProcess,
            Simulationstyp simtype)
        {
            int iosize = 0;
            bool bError = false;
            // DataView filter for the given simulation type, e.g. a simtype value of 2 gives
            // "Simulationstyp = '2'"; sorting by ID writes the records in ascending ID order.
            string filter = "Simulationstyp = '" + ((int)simtype).ToString() + "'";

            string sort = "ID";
            foreach (System.Data.DataRowView dvr in new System.Data.DataView(dsKosimProcess.KosimSystem, filter, sort, System.Data.DataViewRowState.CurrentRows))
            {
                // The result is true when at least one row was written and false when the filter
                // matched nothing.
                bError = true;
                // Each record starts with an int placeholder of 0; BINManager gets the stream
                // position before it and, after the fields, the end position. The fields after the
                // size follow ReadBin's read order.
                BINManager.StartDatensatz = (int)bin.BaseStream.Position;
                bin.Write(iosize);
                bin.Write((int)dvr["ID"]);
                bin.Write((int)dvr["IDExtern"]);
                bin.Write((int)dvr["IDTyp"]);
                bin.Write((string)dvr["Bezeichnung"]);
                bin.Write((string)dvr["Beschreibung"]);
                bin.Write((int)dvr["Order"]);
                BINManager.SetDatensatzSize((int)bin.BaseStream.Position);
            }

            return bError;
        }

        public static List<string> GetListBezeichnung(Objekttyp objekttyp, ref KosimProcess dsKosimProcess)
        {
            List<string> list = new List<string>();
            // Equality filter on IDTyp; a type with no rows gives an empty list.
            string filter = @"IDTyp = '" + ((int)objekttyp).ToString() + "'";

            foreach (KosimProcess.KosimSystemRow row in dsKosimProcess.KosimSystem.Select(filter))
            {
                list.Add(row.Bezeichnung);
            }
            return list;
        }

        public static List<string> GetListBezeichnungMWB(ref KosimProcess dsKosimProcess)
        {
            List<string> list = new List<string>();
            string filter = "";
            // Eight fixed IDTyp values joined with OR; every term but the last ends in OR, so
            // adding a value means appending OR to the previous term.
            filter = @"(IDTyp = '" + 3046.ToString() + @"') OR";
            filter += @"(IDTyp = '" + 3053.ToString() + @"') OR";
            filter += @"(IDTyp = '" + 3054.ToString() + @"') OR";
            filter += @"(IDTyp = '" + 3050.ToString() + @"') OR";
            filter += @"(IDTyp = '" + 3051.ToString() + @"') OR";
            filter += @"(IDTyp = '" + 3052.ToString() + @"') OR";
            filter += @"(IDTyp = '" + 3055.ToString() + @"') OR";
            filter += @"(IDTyp = '" + 3056.ToString() + @"')";

            foreach (KosimProcess.KosimSystemRow row in dsKosimProcess.KosimSystem.Select(filter))
            {
                list.Add(row.Bezeichnung);
            }

            return list;
        }

        internal static int GetOrder(int id)
        {
            int order = -1;
            // When the ID is absent, TryGetValue sets order to 0, so order is set back to -1.
            if (!processingOrder.TryGetValue(id, out order))
                order = -1;
            return order;

        }
    }
}
