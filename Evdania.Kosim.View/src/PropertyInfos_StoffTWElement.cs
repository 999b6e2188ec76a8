/*
 * Shows one inventory element of a pollutant (Stoffgroesse) in a property grid and lets a
 * collection of such elements appear as expandable grid rows. StoffTWElementInfo loads its
 * inventory row by its two ids in GetData, and Toggle then applies the read-only flag and
 * refreshes a grid. Its property setters write straight into that row and mark the project
 * modified, so SetData has nothing left to commit. The collection descriptor exposes each element
 * by a fixed index and labels it with the element's pollutant name. The collection converter
 * supplies the collapsed text and orders the rows by matching those names.
 */
using System;
using System.Text;
using System.ComponentModel;
using System.Globalization;
using System.ComponentModel.Design.Serialization;
using System.Drawing.Design;
using System.Reflection;
using System.Windows.Forms;
using Evdania.Kosim.Data.Inventory;
using Evdania.Kosim.Misc.CustomControls;
using Evdania.Kosim.Misc.CustomControls.HelperClasses;

namespace Evdania.Kosim.View
{
    [TypeConverter(typeof(StoffTWElementSort))]
    public class StoffTWElementInfo : BaseInfo
    {
        /// <summary>
        /// The setters below write into this row without checking it, so they assume GetData found
        /// a matching row for idStoffTW and idStoffgroesse.
        /// </summary>
        protected KosimInventory.StoffTWElementRow row;

        protected int idStoffgroesse, idStoffTW;
        protected PropertyGrid currentPropertyGrid;
        protected bool readOnly;
        /// <summary>
        /// With this constructor both ids stay 0, so GetData looks up the element stored under ids
        /// 0 and 0.
        /// </summary>
        public StoffTWElementInfo()
        {
            // The order matters: Init first, then GetData so the fields hold stored values, then
            // Toggle so the grid refresh shows them.
            Init();
            GetData();
            Toggle();
        }
        public StoffTWElementInfo(int idStoffgroesse, int idStoffTW, bool readOnly)
        {
            this.idStoffgroesse = idStoffgroesse;
            this.idStoffTW = idStoffTW;
            this.readOnly = readOnly;
            Init();
            GetData();
            Toggle();
        }
        private void Init()
        {
        }
        /// <summary>
        /// Only read-only state is applied here. Init adds no commands, so the loop finds nothing
        /// unless the base class added some.
        /// </summary>
        public override void Toggle()
        {
            foreach (PropertyCommand pc in PropertyCommands)
            {
                pc.ReadOnly = readOnly;
            }
            // Toggle runs inside the constructor, before CurrentPropertyGrid can be assigned, so a
            // new element always refreshes the main form's current grid first.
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

        /// <summary>
        /// Stays null when GetData finds no row. The collection descriptor uses it as the row
        /// label, and the collection converter uses it to order the rows.
        /// </summary>
        private string bezeichnung;
        [Browsable(false)]
        public string Bezeichnung
        {
            get { return bezeichnung; }
        }

        [Browsable(false)]
        public int IDStoffTW
        {
            get { return idStoffTW; }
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
            // Only stores the flag. The grid's commands pick it up the next time Toggle runs.
            set { readOnly = value; }
        }
        /// <summary>
        /// An empty string leaves the element's own grid cell blank, so the row label comes from
        /// the descriptor's DisplayName.
        /// </summary>
        public override string ToString()
        {
            return "";
        }

        /// <summary>
        /// Unlike the wet-weather element, changing the load type does not call Toggle, so no
        /// fields are shown or hidden by it.
        /// </summary>
        private TypVerschmutzungTrockenwetterKind typVerschmutzung = 0;
        [TypeConverter(typeof(TypVerschmutzungTrockenwetterConverter))]
        public TypVerschmutzungTrockenwetterKind TypVerschmutzung
        {
            get { return typVerschmutzung; }
            set
            {
                typVerschmutzung = value;
                // The row stores the enum as its integer value, and GetData casts it back to the
                // enum when loading.
                row.TypVerschmutzung = ((int)value);
                SetKosimProjectModified();
            }
        }

        private double verschmutzung = 0.0;
        [TypeConverter(typeof(DoublePositiveConverter))]
        public double Verschmutzung
        {
            get { return verschmutzung; }
            set
            {
                verschmutzung = value;
                row.Verschmutzung = value;
                SetKosimProjectModified();
            }
        }

        /// <summary>
        /// Defaults to the non-precipitation period until GetData loads the stored one.
        /// </summary>
        private PeriodeSelectElement periode = new PeriodeSelectElement(TypPeriodeKind.Schmutzwasserfrachtraten);
        [Editor(typeof(PeriodeSelectEditor), typeof(UITypeEditor))]
        public PeriodeSelectElement Periode
        {
            get { return periode; }
            // The row stores a period id that is looked up by the selected name. Two periods with
            // the same name therefore map to the same id.
            set
            {
                periode = value;
                row.IDPeriode = Evdania.Kosim.Data.Inventory.Periode.GetID(ref KosimProject.inventoryManager, value.GetBezeichnung());
                SetKosimProjectModified();
            }
        }
        #endregion

        /// <summary>
        /// Fields are loaded without the setters, so opening the element leaves the project
        /// unmodified. The period element is tied to this element's id, and its name is resolved
        /// from the stored period id.
        /// </summary>
        public override void GetData()
        {
            row = StoffTWElement.Get(ref KosimProject.inventoryManager, idStoffTW, idStoffgroesse);
            if (row != null)
            {
                verschmutzung = row.Verschmutzung;
                typVerschmutzung = (TypVerschmutzungTrockenwetterKind)row.TypVerschmutzung;
                // Binds the period selector to this element's id before its name is set, so the
                // editor works on this element's period.
                periode.SetIDBasisobjekt(row.IDStoffTW);
                periode.SetBezeichnung(Evdania.Kosim.Data.Inventory.Periode.GetBezeichnung(ref KosimProject.inventoryManager, row.IDPeriode));

                // The label is looked up through the pollutant id held in the row, not through the
                // constructor argument.
                bezeichnung = Stoffgroessen.GetBezeichnung(ref KosimProject.inventoryManager, row.idStoffgroesse);
            }
        }

        /// <summary>
        /// Empty because every setter has already written its value into the row.
        /// </summary>
        public override void SetData()
        {

        }
    }

    class StoffTWElementInfo_Converter : ExpandableObjectConverter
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
                // A descriptor built on the parameterless constructor rebuilds the element with
                // both ids 0, so none of its loaded values are carried over.
                ConstructorInfo ci = typeof(StoffTWElementInfo).GetConstructor(new Type[] { });
                return new InstanceDescriptor(ci, null, false);
            }
            return base.ConvertTo(context, info, value, destType);
        }
    }

    /// <summary>
    /// Unlike the wet-weather descriptor this reports IsReadOnly false, yet SetValue discards the
    /// value, so edits only take effect inside the element's own properties.
    /// </summary>
    public class StoffTWElementInfo_CollectionPropertyDescriptor : PropertyDescriptor
    {
        private StoffTWElementInfo_Collection collection = null;
        private int index = -1;

        /// <summary>
        /// The base name matches Name, so index 2 gives a property called "#2".
        /// </summary>
        public StoffTWElementInfo_CollectionPropertyDescriptor(StoffTWElementInfo_Collection coll, int idx)
            : base("#" + idx.ToString(), null)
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
                // Can be null when the element's row or pollutant was not found, and the grid then
                // shows no label for the row.
                return this.collection[index].Bezeichnung;
            }
        }

        public override string Description
        {
            get
            {
                // The description repeats the pollutant name, so the help area shows the same text
                // as the row label.
                StoffTWElementInfo cb = this.collection[index];
                StringBuilder sb = new StringBuilder();
                sb.Append(cb.Bezeichnung);
                return sb.ToString();
            }
        }

        public override object GetValue(object component)
        {
            // The component argument is ignored and the element is read from the collection at the
            // stored index on every call.
            return collection[index];
        }

        public override bool IsReadOnly
        {
            get { return false; }
        }

        public override string Name
        {
            get { return "#" + index.ToString(); }
        }

        public override Type PropertyType
        {
            // Taken from the element's runtime type, so the grid expands the row with that type's
            // properties.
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

    class StoffTWElementCollectionConverter : ExpandableObjectConverter
    {
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destType)
        {
            if (destType == typeof(string) && value is StoffTWElementInfo_Collection)
            {
                // A collapsed collection always shows the same resource text, whatever its
                // contents.
                return Evdania.Kosim.View.Properties.Resources.PropertyAuflistung;
            }
            return base.ConvertTo(context, culture, value, destType);
        }

        /// <summary>
        /// Sorts rows by matching pollutant names to descriptor labels, in collection order.
        /// Duplicate names add a descriptor name more than once.
        /// </summary>
        public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
        {
            // The descriptors to be ordered come from the standard type descriptor lookup for the
            // collection, filtered by the grid's attributes.
            PropertyDescriptorCollection baseProps = TypeDescriptor.GetProperties(value, attributes);
            StoffTWElementInfo_Collection sc = value as StoffTWElementInfo_Collection;

            System.Collections.ArrayList names = new System.Collections.ArrayList();

            foreach (StoffTWElementInfo sri in sc)
            {

                // Every descriptor is compared with each element in turn. For example, elements
                // named A then B, with descriptors #0 labelled B and #1 labelled A, give the order
                // #1, #0.
                foreach (PropertyDescriptor pd in baseProps)
                {
                    // It is possible that a Stoffgroesse has been deleted but has a StoffTWElementInfo
                    if (sri.Bezeichnung.Equals(pd.DisplayName))
                    {
                        // Descriptor names are collected, not labels, because Sort matches on
                        // property names.
                        names.Add(pd.Name);
                    }
                }

            }

            // Descriptors whose names are listed come first, in list order. The unlisted ones
            // follow after them.
            return baseProps.Sort((string[])names.ToArray(typeof(string)));
        }
    }

}
