/*
 * Exposes stoffRW elements of the inventory in a Windows Forms PropertyGrid. Each
 * StoffRWElementInfo is tied to one inventory row found by a stoffRW id and a Stoffgroesse id, and
 * it copies that row's values into local fields. Its setters write edits back to the row and mark
 * the project modified. Toggle decides which fields are visible, from the chosen Modus and the
 * bPAN flag. For a collection of these elements, the descriptor class shows each element as a
 * read-only "#index" entry named after its Bezeichnung, and the collection converter orders those
 * entries to follow the collection.
 */
using System;
using System.Text;
using System.ComponentModel;
using System.Globalization;
using System.ComponentModel.Design.Serialization;
using System.Reflection;
using System.Windows.Forms;
using Evdania.Kosim.Data.Inventory;
using Evdania.Kosim.Misc.CustomControls;
using Evdania.Kosim.Misc.CustomControls.HelperClasses;
namespace Evdania.Kosim.View
{
    /// <summary>
    /// Each constructor runs Init, GetData and Toggle in that order, because Toggle reads
    /// PropertyCommands entries that Init creates and the modus that GetData loads.
    /// </summary>
    [TypeConverter(typeof(StoffRWElementSort))]
    public class StoffRWElementInfo : BaseInfo
    {

        /// <summary>
        /// Null when GetData found no row for the id pair; the setters then change only the local
        /// fields.
        /// </summary>
        protected KosimInventory.StoffRWElementRow row;
        protected int idStoffgroesse,idStoffRW;
        protected PropertyGrid currentPropertyGrid;
        /// <summary>
        /// Toggle copies readOnly onto every property command, and bPAN makes the non-custom mode
        /// show CrConst instead of Pab.
        /// </summary>
        protected bool readOnly,bPAN;
        public StoffRWElementInfo()
        {
            Init();
            GetData();
            Toggle();
        }
        public StoffRWElementInfo(int idStoffgroesse, int idStoffRW, bool readOnly, bool bPAN)
        {
            this.idStoffgroesse = idStoffgroesse;
            this.idStoffRW = idStoffRW;
            this.readOnly = readOnly;
            this.bPAN = bPAN;
            Init();
            GetData();
            Toggle();
        }
        private void Init()
        {
            PropertyCommands.AddRange(new PropertyCommand[]{
                                                            new PropertyCommand("Modus",true,false),
                                                            new PropertyCommand("Pab",true,false),
                                                            new PropertyCommand("CrConst",true,false),
                                                            new PropertyCommand("Pmax",true,false),
                                                            new PropertyCommand("AkkuK1",true,false),
                                                            new PropertyCommand("AbtragK2",true,false),
                                                            new PropertyCommand("PvtNull",true,false)
                                                           });
        }

        public override void Toggle()
        {
            // With benutzerdefiniert and bPAN false, Pab is hidden and CrConst, Pmax, AkkuK1,
            // AbtragK2 and PvtNull are shown. Any other mode with bPAN false shows only Pab, and
            // with bPAN true shows only CrConst. Modus is never hidden here.
            bool enable = (this.Modus == TypModusStoffRWElementKind.benutzerdefiniert);
            
            PropertyCommands["Pab"].Visible = (!enable && !bPAN);
            PropertyCommands["CrConst"].Visible = (enable || bPAN);
            PropertyCommands["Pmax"].Visible = enable;
            PropertyCommands["AkkuK1"].Visible = enable;
            PropertyCommands["AbtragK2"].Visible = enable;
            PropertyCommands["PvtNull"].Visible = enable;

            // The ReadOnly property setter does not call Toggle, so a changed flag reaches the
            // commands only on the next Toggle.
            foreach (PropertyCommand pc in PropertyCommands)
            {
                pc.ReadOnly = readOnly;
            }
            // Prefers the grid passed in through CurrentPropertyGrid and falls back to the main
            // form's current grid, so that visibility changes are redrawn.
            if (currentPropertyGrid != null)
                currentPropertyGrid.Refresh();
            else
                MainForm.App.GetCurrentPropertyGrid().Refresh();
        }
        #region Properties
        [Browsable(false)]
        public int IDStoffgroesse
        {
            get { return idStoffgroesse; }
        }

        private string bezeichnung;
        [Browsable(false)]
        public string Bezeichnung
        {
            get { return bezeichnung; }
        }

        [Browsable(false)]
        public int IDStoffRW
        {
            get { return idStoffRW; }
        }

        [Browsable(false)]
        public PropertyGrid CurrentPropertyGrid
        {
            set { currentPropertyGrid = value; }
        }
        [Browsable(false)]
        public bool ReadOnly
        {
            get { return readOnly; }
            set { readOnly = value; }
        }
        public override string ToString()
        {
            return "";
        }

        private TypModusStoffRWElementKind modus = 0;
        [TypeConverter(typeof(TypModusStoffRWElementConverter))]
        public TypModusStoffRWElementKind Modus
        {
            get { return modus; }
            // Writes straight to the row when GetData found one. Toggle runs
            // before the project is marked modified, so the grid shows the new field set at once.
            set
            {
                modus = value;
                if (row != null)
                    row.modus = (int)value;
                Toggle();
                SetKosimProjectModified();
            }
        }

        private double pab = 0.0;
        [TypeConverter(typeof(DoublePositiveConverter))]
        public double Pab
        {
            // Each setter from here on stores the value, copies it to the row when one exists, and
            // marks the project modified even without a row. Unlike Modus, none of them calls
            // Toggle.
            get { return pab; }
            set
            {
                pab = value;
                if (row != null)
                    row.Pab = value;
                SetKosimProjectModified();
            }
        }

        private double crConst = 0.0;
        [TypeConverter(typeof(DoublePositiveConverter))]
        public double CrConst
        {
            get { return crConst; }
            set
            {
                crConst = value;
                if (row != null)
                    row.CrConst = value;
                SetKosimProjectModified();
            }
        }

        private double pmax = 0.0;
        [TypeConverter(typeof(DoublePositiveConverter))]
        public double Pmax
        {
            get { return pmax; }
            set
            {
                pmax = value;
                if (row != null)
                    row.Pmax = value;
                SetKosimProjectModified();
            }
        }
        
        private double akkuK1 = 0.0;
        [TypeConverter(typeof(DoublePositiveConverter))]
        public double AkkuK1
        {
            get { return akkuK1; }
            set
            {
                akkuK1 = value;
                if (row != null)
                    row.AkkuK1 = value;
                SetKosimProjectModified();
            }
        }
                
        private double abtragK2 = 0.0;
        [TypeConverter(typeof(DoublePositiveConverter))]
        public double AbtragK2
        {
            get { return abtragK2; }
            set
            {
                abtragK2 = value;
                if (row != null)
                    row.AbtragK2 = value;
                SetKosimProjectModified();
            }
        }
        
        private double pvtNull = 0.0;
        [TypeConverter(typeof(DoublePositiveConverter))]
        public double PvtNull
        {
            get { return pvtNull; }
            set
            {
                pvtNull = value;
                if (row != null)
                    row.PvtNull = value;
                SetKosimProjectModified();
            }
        }
        #endregion
        public override void GetData()
        {
            // Both ids must match. When no row exists, the fields keep their earlier values and
            // bezeichnung stays null.
            row = StoffRWElement.Get(ref KosimProject.inventoryManager, idStoffRW, idStoffgroesse);
            if (row != null)
            {
                modus = (TypModusStoffRWElementKind)row.modus;
                pab = row.Pab;
                crConst = row.CrConst;
                pmax = row.Pmax;
                akkuK1 = row.AkkuK1;
                abtragK2 = row.AbtragK2;
                pvtNull = row.PvtNull;

                // The name is looked up through the row's own idStoffgroesse. It is the text that
                // the collection descriptor displays and that the sort converter matches on.
                bezeichnung = Stoffgroessen.GetBezeichnung(ref KosimProject.inventoryManager, row.idStoffgroesse);
            }
        }

        public override void SetData()
        {

        }
    }

    /// <summary>
    /// For InstanceDescriptor it returns a descriptor that points at StoffRWElementInfo's
    /// constructor. Every other target is left to ExpandableObjectConverter.
    /// </summary>
    class StoffRWElementInfo_Converter : ExpandableObjectConverter
    {
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destType)
        {
            if (destType == typeof(InstanceDescriptor))
                return true;

            return base.CanConvertTo(context, destType);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo info, Object value, Type destType)
        {
            if (destType == typeof(InstanceDescriptor))
            {
                // An empty type array selects the parameterless constructor. An instance rebuilt
                // from this descriptor has zero ids and false flags, and loads whichever row
                // matches those ids.
                ConstructorInfo ci = typeof(StoffRWElementInfo).GetConstructor(new Type[] { });
                return new InstanceDescriptor(ci, null, false);
            }
            return base.ConvertTo(context, info, value, destType);
        }
    }
     
    /// <summary>
    /// Presents one element of a StoffRWElementInfo_Collection as a property of the collection. It
    /// holds the collection and an index rather than the element, so every getter reads whatever
    /// sits at that index at the moment it is asked.
    /// </summary>
    public class StoffRWElementInfo_CollectionPropertyDescriptor : PropertyDescriptor
    {
        private StoffRWElementInfo_Collection collection = null;
        private int index = -1;

        /// <summary>
        /// The name is "#" plus the index, so index 3 gives "#3".
        /// </summary>
        public StoffRWElementInfo_CollectionPropertyDescriptor(StoffRWElementInfo_Collection coll, int idx) : base("#" + idx.ToString(), null)
        {
            this.collection = coll;
            this.index = idx;
        }

		public override AttributeCollection Attributes
		{
			get
			{
				return new AttributeCollection(null);
			}
		}
		
        public override bool CanResetValue(object component)
        {
            return true;
        }

        public override Type ComponentType
        {
            get
            {
                return this.collection.GetType();
            }
        }

        public override string DisplayName
        {
            get
            {
                // The grid label is the element's Bezeichnung, which is null for an element whose
                // row was not found.
                return this.collection[index].Bezeichnung;
            }
        }

        public override string Description
        {
            get
            {
                StoffRWElementInfo cb = this.collection[index];
                StringBuilder sb = new StringBuilder();
                sb.Append(cb.Bezeichnung);
                return sb.ToString();
            }
        }

        /// <summary>
        /// The component argument is ignored, and the value is fetched from the collection by
        /// index.
        /// </summary>
        public override object GetValue(object component)
        {
            return collection[index];
        }

        public override bool IsReadOnly
        {
            // Together with the empty SetValue and ResetValue, this keeps the element at this slot
            // from being replaced through the grid.
            get { return true; }
        }

        public override string Name
        {
            get { return "#" + index.ToString(); }
        }

        public override Type PropertyType
        {
            get { return this.collection[index].GetType(); }
        }

        public override void ResetValue(object component)
        {
        }

        public override bool ShouldSerializeValue(object component)
        {
            return true;
        }

        public override void SetValue(object component, object value)
        {
        }
    }
    /// <summary>
    /// As a string, the collection shows a fixed resource text. Its sub-properties are reordered to
    /// follow the collection's element order.
    /// </summary>
    class StoffRWElementCollectionConverter : ExpandableObjectConverter
    {
        public override object ConvertTo(ITypeDescriptorContext context,CultureInfo culture, object value,Type destType) 
        {
            if (destType == typeof(string) && value is StoffRWElementInfo_Collection) 
            {
                return Evdania.Kosim.View.Properties.Resources.PropertyAuflistung;
            }
            return base.ConvertTo(context, culture, value, destType);
        }
   
        public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes) 
        {
            // Each element is matched to the reported property whose DisplayName equals the
            // element's Bezeichnung. Elements with a null Bezeichnung match nothing.
            PropertyDescriptorCollection baseProps = TypeDescriptor.GetProperties(value, attributes);
            StoffRWElementInfo_Collection sc = value as StoffRWElementInfo_Collection;

            System.Collections.ArrayList names = new System.Collections.ArrayList();

            foreach (StoffRWElementInfo sri in sc)
            {

                foreach (PropertyDescriptor pd in baseProps)
                {
                    // It is possible that a Stoffgroesse has been deleted but has a StoffRWElementInfo
                    if (sri.Bezeichnung != null && sri.Bezeichnung.Equals(pd.DisplayName))
                    {
                        names.Add(pd.Name);
                    }
                }

            }

            // Sort with a name array puts the listed names first, in array order, and sorts any
            // rest by name. For elements named "B" then "A", with descriptors "#0" showing "A" and
            // "#1" showing "B", the result is "#1", "#0".
            return baseProps.Sort((string[])names.ToArray(typeof(string)));
        }
    }
}
