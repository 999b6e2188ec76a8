using System.Xml;

using Evdania.IO;

namespace Evdania.Kosim.Data.Inventory
{

    /// <summary>
    /// Klasse für die Kapselung einer 'integer'-Messung<br></br>
    /// von der Basisklasse CheckNumber abgeleitet, um deren Eigenschaften zu vererben
    /// </summary>
    public class CheckInt32 : CheckNumber
    {

        #region keywords

        /// <summary>
        /// (Untitled)
        /// </summary>
        public int gu;

        /// <summary>
        /// (Untitled)
        /// </summary>
        public int go;

        /// <summary>
        /// (Untitled)
        /// </summary>
        public int ru;

        /// <summary>
        /// (Untitled)
        /// </summary>
        public int ro;

        #endregion
        /// <summary>
        /// public framework for 'integer' PlausibilityVariable (OK)
        /// </summary>
        public void GetAttribute(ref XmlTextReader tr)
        {
            // Presence flags must be set first; a limit attribute that is absent keeps its default
            // of 0 and must not be used as a bound.
            GetAttributeExist(ref tr);
            if (bgo)
            {
                go = XMLHelper.getAttributeInt32(tr, InventoryManager.chrm.GetString("go"));
            }
            if (bgu)
            {
                gu = XMLHelper.getAttributeInt32(tr, InventoryManager.chrm.GetString("gu"));
            }
            if (bro)
            {
                ro = XMLHelper.getAttributeInt32(tr, InventoryManager.chrm.GetString("ro"));
            }
            if (bru)
            {
                ru = XMLHelper.getAttributeInt32(tr, InventoryManager.chrm.GetString("ru"));
            }
            // Caption is read only when present, otherwise the field keeps the value from earlier.
            if (bcaption)
            {
                caption = XMLHelper.getAttributeString(tr, InventoryManager.chrm.GetString("caption"));
            }
            return;
        }
    }

}
