/*
 * Shows the inventory's Stoffgroessen table in a property grid as a single collection property. On
 * load it builds one StoffgroesseInfo per table row, and saving passes SetData on to every item.
 * The collection's string form joins the Bezeichnung of all rows with "; ", or shows a resource
 * text when the table has no rows.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Design;
using System.ComponentModel.Design.Serialization;
using Evdania.Kosim.Data.Inventory;
using System.Globalization;
using Evdania.Kosim.Misc;
using Evdania.Kosim.Misc.CustomControls;

namespace Evdania.Kosim.View
{
    class StoffgroesseCollectionConverter : TypeConverter
    {
        public override object ConvertTo(ITypeDescriptorContext context,CultureInfo culture, object value,Type destType) 
        {
            if (destType == typeof(string) && value is StoffgroesseInfo_Collection) 
            {
                // Reads the inventory table itself, not the collection passed in. Rows named "A"
                // and "B" give "A; B".
                if (KosimProject.inventoryManager.dsKosimInventory.Stoffgroessen.Rows.Count > 0)
                {
                    System.Text.StringBuilder strText = new System.Text.StringBuilder();

                    foreach (KosimInventory.StoffgroessenRow row in KosimProject.inventoryManager.dsKosimInventory.Stoffgroessen.Rows)
                    {
                        if (strText.Length > 0)
                        {
                            strText.Append("; ");
                        }
                        strText.Append(row.Bezeichnung);
                    }
                    return strText.ToString();
                }
                else
                {
                    return Evdania.Kosim.View.Properties.Resources.PropertyAuflistung;
                }
            }
            return base.ConvertTo(context, culture, value, destType);
        }
    }

	public class StoffgroessenInfo:BaseInfo
	{
        protected KosimInventory.StoffgroessenRow row;
        private StoffgroesseInfo_Collection  colStoffgroesseInfo= new StoffgroesseInfo_Collection();
        protected int anzahlStoffroessen;
		/// <summary>
		/// Enables the current property grid before the items are loaded.
		/// </summary>
		public StoffgroessenInfo()
		{
			MainForm.App.GetCurrentPropertyGrid().Enabled = true;
			GetData();
		}
        public override string ToString()
        {
            return "";
        }
        [Editor(typeof(StoffgroesseInfo_CollectionEditor),typeof(UITypeEditor)),
        TypeConverter(typeof(StoffgroesseCollectionConverter))]
        public StoffgroesseInfo_Collection Stoffgroessen
        {
            get
            {
                return colStoffgroesseInfo;
            }
        }
        
        public override void GetData()
        {
            this.colStoffgroesseInfo.Clear();
            foreach (KosimInventory.StoffgroessenRow row in KosimProject.inventoryManager.dsKosimInventory.Stoffgroessen )
            {
                this.colStoffgroesseInfo.Add(new StoffgroesseInfo(row.id));
                // Counts the rows loaded. GetData clears the collection but does not reset this
                // counter.
                this.anzahlStoffroessen ++;
            }
        }
        public override void SetData()
        {

            // The project is marked modified when the collection's size differs from the number
            // loaded, for example after items were added or removed in the editor. Each item then
            // saves itself.
            if (!(this.anzahlStoffroessen == this.colStoffgroesseInfo.Count))
            {
                SetKosimProjectModified();
            }
            foreach (StoffgroesseInfo item in this.colStoffgroesseInfo)
            {
                item.SetData();
            }
        }

	}
}
