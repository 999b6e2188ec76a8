/*
 * Reads and writes matrix rows as XML. Every element and attribute name comes from the resource
 * manager, so reading and writing share one set of names. Each row becomes an element with id,
 * zeilenanzahl and spaltenanzahl as attributes, an IDBauwerkSteuerung child and its matrix
 * elements. Read starts on that element, walks the nodes below it and adds the row to the main
 * inventory or the merge set when the closing tag arrives.
 */
using Evdania.IO;
using System;
using System.Xml;
using System.Data;
using System.Windows.Forms;

//-----------------------------------------------------------------------------
// <Inhalt>
// Mit den statischen Methoden der Klasse BauwerkSteuerungMatrix
// lassen sich Bauwerk-Steuerung-Matrix-s schreiben und lesen und 
// Relation ueberpruefen und herstellen.
//
//                von und nach XML
// </Inhalt>
//-----------------------------------------------------------------------------
namespace Evdania.Kosim.Data.Inventory
{
    //-------------------------------------------------------------------------
    //
    //  Vereinbarung rund um BauwerkSteuerungMatrix
    //
    public partial class BauwerkSteuerungMatrix : KosimObjekt
    {
        // Read
        public static void Read(ref InventoryManager manager, ref System.Xml.XmlTextReader tr)
        {
            KosimInventory.BauwerkSteuerungMatrixRow row;

            if (!manager.Merge)
                row = manager.dsKosimInventory.BauwerkSteuerungMatrix.NewBauwerkSteuerungMatrixRow();
            else
                row = manager.dsMerge.BauwerkSteuerungMatrix.NewBauwerkSteuerungMatrixRow();
            RowInit(ref row);

            // The reader must be on the start tag of the matrix element here, because the three
            // attributes are taken from the current node before any Read call moves it.
            row.id = XMLHelper.getAttributeInt32(tr, manager.rm.GetString("id"));
            row.zeilenanzahl = XMLHelper.getAttributeInt32(tr, manager.rm.GetString("zeilenanzahl"));
            row.spaltenanzahl = XMLHelper.getAttributeInt32(tr, manager.rm.GetString("spaltenanzahl"));

            while (tr.Read())
            {
                switch (tr.NodeType)
                {
                    case XmlNodeType.Element:
                        // Children are matched by name. A Wert element goes to the element reader
                        // with the already known row.id, and any other element is skipped.
                        if (tr.Name.CompareTo(manager.rm.GetString("IDBauwerkSteuerung")) == 0)
                            row.IDBauwerkSteuerung = XMLHelper.getElementInt32(tr);
                        else if (tr.Name.CompareTo(manager.rm.GetString("Wert")) == 0)
                            BauwerkSteuerungMatrixElement.Read(ref manager, ref tr, row.id);
                        break;

                    case XmlNodeType.EndElement:
                        // The row is added only when the closing matrix tag appears. If the reader
                        // reaches the end first, the loop stops and the row is never added.
                        if (tr.Name.CompareTo(manager.rm.GetString("BauwerkSteuerungMatrix")) == 0)
                        {
                            if (!manager.Merge)
                                manager.dsKosimInventory.BauwerkSteuerungMatrix.AddBauwerkSteuerungMatrixRow(row);
                            else
                                manager.dsMerge.BauwerkSteuerungMatrix.AddBauwerkSteuerungMatrixRow(row);
                            return;
                        }
                        break;
                }
            }
        }

        // Write
        public static void Write(ref InventoryManager manager, ref System.Xml.XmlTextWriter tw)
        {
            foreach (KosimInventory.BauwerkSteuerungMatrixRow row in manager.dsKosimInventory.BauwerkSteuerungMatrix.Rows)
            {
                tw.WriteStartElement(manager.rm.GetString("BauwerkSteuerungMatrix"));
                tw.WriteAttributeString(manager.rm.GetString("id"), row.id.ToString());
                tw.WriteAttributeString(manager.rm.GetString("zeilenanzahl"), row.zeilenanzahl.ToString());
                tw.WriteAttributeString(manager.rm.GetString("spaltenanzahl"), row.spaltenanzahl.ToString());
                // IDBauwerkSteuerung is written as a child element, not an attribute, which is
                // where Read looks for it.
                tw.WriteElementString(manager.rm.GetString("IDBauwerkSteuerung"), row.IDBauwerkSteuerung.ToString());
                // The elements are written inside the matrix element, before WriteEndElement
                // closes it.
                BauwerkSteuerungMatrixElement.Write(ref manager, ref tw, row.id);
                tw.WriteEndElement();
            }
        }
    }
}
