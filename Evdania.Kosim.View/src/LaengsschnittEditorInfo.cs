/*
 * Holds one integer object id for a property grid, set by the copy constructor, IDObjekt or
 * SetStation and hidden from the grid by its attribute; the converter attribute controls how the
 * grid shows the object.
 */
using System.ComponentModel;

namespace Evdania.Kosim.View
{
    [TypeConverter(typeof(LaengsschnittEditorConverter))]
    public class LaengsschnittEditorInfo : BaseInfo
    {
        private int idObjekt;

        public LaengsschnittEditorInfo() { }

        public LaengsschnittEditorInfo(LaengsschnittEditorInfo ri)
        {
            this.idObjekt = ri.idObjekt;
        }

        [Browsable(false)]
        public int IDObjekt
        {
            get { return idObjekt; }
            set { idObjekt = value; }
        }

        public void SetStation(int s) { this.idObjekt = s; }
    }
}
