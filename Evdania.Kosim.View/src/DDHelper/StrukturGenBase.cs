/*
 * Shared base for the CSV-driven structure helpers. It holds the inventory manager they all edit
 * and the Errors list they fill with non-fatal row problems. It also offers a CSV reader for area
 * rows and a case-insensitive period lookup with a fallback. Subclasses implement Run and call
 * Read and GetIDPeriode.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Evdania.Kosim.Data.Inventory;
using Evdania.IO;

namespace Evdania.Kosim.View.DDHelper
{
    abstract class StrukturGenBase
    {
        protected InventoryManager _im;

        public abstract bool Run(string datei);

        public List<string> Errors = new List<string>();

        public StrukturGenBase(InventoryManager manager)
        {
            _im = manager;
        }

        /// <summary>
        /// These defaults remain in every entry when Read is called with secondEntry false, because
        /// the row then supplies only a name.
        /// </summary>
        protected int defKonzCSB = 120;
        protected int defKonzAFS = 150;

        public class GebietEntry
        {
            public string Name = string.Empty;
            public string AnschlussObj = string.Empty;
            public int KonzCSB = 0;
            public int KonzAFS = 0;

            public GebietEntry(string name, string anschlobj, int konzCSB, int konzAFS)
            {
                Name = name;
                AnschlussObj = anschlobj;
                KonzCSB = konzCSB;
                KonzAFS = konzAFS;
            }

        }

        /// <summary>
        /// Reads one entry per CSV line until EOF: the name, and with secondEntry also the
        /// connection object, CSB and AFS as integers. A read failure shows a message box and
        /// returns only the entries completed before the failing line.
        /// </summary>
        protected virtual List<GebietEntry> Read(string datei, bool secondEntry = true)
        {
            List<GebietEntry> result = new List<GebietEntry>();

            CSVReader reader = new CSVReader(datei);
            try
            {
                string name = string.Empty;
                string anschlobj = string.Empty;

                int konzCSB = this.defKonzCSB;
                int konzAFS = this.defKonzAFS;

                while (!reader.EOF)
                {
                    name = reader.ReadString();

                    if (secondEntry)
                    {
                        anschlobj = reader.ReadString();

                        konzCSB = reader.ReadInt32();
                        konzAFS = reader.ReadInt32();
                    }

                    result.Add(new GebietEntry(name, anschlobj, konzCSB, konzAFS));

                    reader.NextLine();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

            return result;
        }

        /// <summary>
        /// Returns the id of the first period whose Bezeichnung matches suchkey, ignoring case.
        /// Otherwise it logs an error and returns the 'konstant' period, creating it when
        /// GetIDKonstant reports 0.
        /// </summary>
        protected int GetIDPeriode(ref InventoryManager manager, string suchkey)
        {
            foreach (KosimInventory.PeriodeRow periode in manager.dsKosimInventory.Periode.Rows)
            {
                if (string.Compare(suchkey, periode.Bezeichnung, true) == 0)
                {
                    return periode.id;
                }
            }

            Errors.Add("Periode " + suchkey + " wurde nicht gefunden, stattdessen Periode 'konstant' gesetzt.");

            int idKonstant = Periode.GetIDKonstant(ref manager);

            if (idKonstant == 0)
            {
                idKonstant = Periode.CreateKonstant(ref manager);
            }

            return idKonstant;
        }
    }
}
