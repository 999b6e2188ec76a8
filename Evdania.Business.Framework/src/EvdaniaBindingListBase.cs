/*
 * Presents a list of entities as a sortable, filterable binding view while keeping an unfiltered
 * copy, originalList, from which filtering and filter removal rebuild the visible items. Filter
 * text is split by regular expressions into conditions joined by AND, with quoted literals first
 * swapped for indexes into listStringId. Each condition runs through List.FindAll over
 * originalList with one of three predicates that read their parameters from instance fields set
 * just before the call. The first condition fills the view and later ones drop the items they
 * reject. Sorting reorders only the visible items, and rebuilds suppress change events, then end
 * with one Reset.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.ComponentModel;

namespace Evdania.Business.Framework
{
    public class EvdaniaBindingListBase<T> : BindingList<T>, IBindingListView
    {
        #region Memberdeklarationen

        /// <summary>
        /// True only after ApplySortCore has sorted the underlying List&lt;T&gt;. RemoveSortCore
        /// clears it and leaves the item order as it is.
        /// </summary>
        private bool isSorted;
        private ListSortDirection sortDirection;
        private PropertyDescriptor sortProperty;
        /// <summary>
        /// Working copy of the filter text. DoFilter rewrites it with literal indexes and then
        /// overwrites it with each single condition in turn, which is what FindFilter reads.
        /// orgFilter keeps the text exactly as the caller set it.
        /// </summary>
        private string filter;
        /// <summary>
        /// Set while the view is being rebuilt. While it is true, InsertItem does not mirror
        /// inserts into originalList.
        /// </summary>
        private bool filtering;
        /// <summary>
        /// Unfiltered source of all items in their original order. Filters and RemoveFilter copy
        /// from it, and sorting never reorders it.
        /// </summary>
        private List<T> originalList;

        /// <summary>
        /// Quoted literals of the current filter, in the order they were found. A literal's
        /// position in this list is the number written in its place in the filter.
        /// </summary>
        private List<string> listStringId = new List<string>();

        protected EvdaniaSystem system;
        private System.Text.RegularExpressions.Regex regParameter;
        private System.Text.RegularExpressions.Regex regGlobal;
        private System.Text.RegularExpressions.Regex regFindFilter;
        private string orgFilter;
        /// <summary>
        /// Captured from the current UI culture at each DoFilter and used to parse numeric
        /// operands, so the decimal separator follows that culture.
        /// </summary>
        private System.Globalization.NumberFormatInfo numberFormat;
        #endregion

        public List<T> OriginalList
        {
            get
            {
                return originalList;
            }
        }

        #region Anlegen und Reset

        /// <summary>
        /// base(l) wraps l itself rather than copying it, so sorting and filtering change the
        /// caller's list. originalList is a separate copy that keeps every item.
        /// </summary>
        public EvdaniaBindingListBase(IList<T> l, EvdaniaSystem sys)
            : base(l)
        {
            system = sys;
            this.originalList = new List<T>(l);
        }

        #endregion

        #region IBindingList Methoden

        /// <summary>
        /// Entities without an EvdaniaSystem are registered through system.AddNew before they are
        /// inserted. Outside a filter rebuild, the item is also inserted into originalList at the
        /// same index.
        /// </summary>
        protected override void InsertItem(int index, T item)
        {
            if (item is IBusinessEntity && (item as IBusinessEntity).EvdaniaSystem == null)
            {
                system.AddNew(item as IBusinessEntity);
            }
            base.InsertItem(index, item);
            if (filtering == false)
            {
                originalList.Insert(index, item);
            }
        }

        /// <summary>
        /// Replaces the item in the view, then finds the replaced item in originalList by equality
        /// and puts the new one at that position. This keeps the source in step even when the view
        /// is filtered or sorted and positions differ.
        /// </summary>
        protected override void SetItem(int index, T item)
        {
            T t = this.Items[index];
            base.SetItem(index, item);
            int index2 = originalList.IndexOf(t);
            originalList[index2] = item;
        }

        protected override bool SupportsSortingCore
        {
            get
            {
                return true;
            }
        }

        protected override bool IsSortedCore
        {
            get
            {
                return isSorted;
            }
        }

        /// <summary>
        /// Clears the sort flag only. The items keep their sorted order until the next filter
        /// rebuild copies from originalList.
        /// </summary>
        protected override void RemoveSortCore()
        {
            isSorted = false;
        }

        protected override PropertyDescriptor SortPropertyCore
        {
            get
            {
                return sortProperty;
            }
        }
        protected override ListSortDirection SortDirectionCore
        {
            get
            {
                return sortDirection;
            }
        }

        #endregion

        /// <summary>
        /// Sort state as text, e.g. "Price/Descending", and empty when no sort is active.
        /// </summary>
        public string Sortierung
        {
            get
            {
                if (sortProperty != null && isSorted)
                {
                    return sortProperty.Name + "/" + sortDirection.ToString();
                }
                else
                {
                    return "";
                }
            }
            set
            {
                // The value must contain '/'. The part after it selects Descending only when it is
                // exactly "Descending", and anything else sorts ascending. For example,
                // "Name/Ascending" looks up the Name property of T and sorts ascending by it.
                string s = value;
                if (!string.IsNullOrEmpty(s))
                {
                    string[] ss = s.Split('/');
                    string propName = ss[0];
                    ListSortDirection dir = System.ComponentModel.ListSortDirection.Ascending;
                    if (ss[1] == "Descending")
                    {
                        dir = System.ComponentModel.ListSortDirection.Descending;
                    }

                    PropertyDescriptor prop = TypeDescriptor.GetProperties(typeof(T))[propName];

                    this.ApplySortCore(prop, dir);
                }
            }
        }


        /// <summary>
        /// Sorts in place only when the wrapped list is a List&lt;T&gt;; otherwise the sort is
        /// recorded as not active. Events are switched off during the sort, and a single Reset is
        /// raised either way.
        /// </summary>
        protected override void ApplySortCore(PropertyDescriptor prop, ListSortDirection direction)
        {
            this.RaiseListChangedEvents = false;
            List<T> itemsList = this.Items as List<T>;

            if (itemsList != null)
            {
                this.sortDirection = direction;
                this.sortProperty = prop;
                PropertyComparer<T> pc = new PropertyComparer<T>(prop, direction);
                itemsList.Sort(pc);
                isSorted = true;
            }
            else
            {
                isSorted = false;
            }

            this.RaiseListChangedEvents = true;
            OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
        }

        protected override int FindCore(PropertyDescriptor prop, object key)
        {
            return FindCore(0, prop, key);
        }

        /// <summary>
        /// Scans linearly from startIndex, comparing the property value with key through Equals. A
        /// null key, or no match, returns -1. For example, key 5 against values 3, 5, 5 returns 1
        /// when starting at 0 and 2 when starting at 2.
        /// </summary>
        protected int FindCore(int startIndex, PropertyDescriptor prop, object key)
        {
            System.Reflection.PropertyInfo pi = typeof(T).GetProperty(prop.Name);
            if (key != null)
            {
                T item;
                for (int i = startIndex; i < Count; ++i)
                {
                    item = Items[i];
                    if (pi.GetValue(item, null).Equals(key))
                    {
                        return i;
                    }
                }
            }
            return -1;
        }

        /// <summary>
        /// Matches one single-quoted literal with at least one character and no quote inside, e.g.
        /// 'abc'. The regex is created on first use.
        /// </summary>
        protected System.Text.RegularExpressions.Regex RegParameter
        {
            get
            {
                if (this.regParameter == null)
                {
                    this.regParameter = new System.Text.RegularExpressions.Regex("'[^']+'");
                }
                return this.regParameter;
            }

        }
        /// <summary>
        /// Matches, from the start, one or more conditions joined by AND (case-insensitive): a
        /// comparison, an IN list, or a bracketed "(p &lt; a or p &gt; b)" range. Group 2 collects
        /// each condition as a separate capture. A comparison operand is \S+, so it cannot contain
        /// spaces, and text after the last recognised condition does not need to match.
        /// </summary>
        public System.Text.RegularExpressions.Regex RegGlobal
        {
            get
            {
                if (this.regGlobal == null)
                {
                    this.regGlobal = new System.Text.RegularExpressions.Regex(@"^((((\w+)\s*(>=|<=|<>|<|>|=|like|is)\s*(\S+))|(\s*(\w+)\s*in\s*\((.*)\))|(\((\w+)\s*<\s*(\S+)\s*or\s*(\w+)\s*>\s*(\S+)\)))(\sAND\s)?)+",
                        System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                }
                return this.regGlobal;
            }
        }
        /// <summary>
        /// Splits one comparison into property, operator and operand. The two-character operators
        /// come before &lt; and &gt; so that &gt;= is not read as &gt; followed by an operand
        /// starting with =.
        /// </summary>
        public System.Text.RegularExpressions.Regex RegFindFilter
        {
            get
            {
                if (this.regFindFilter == null)
                {
                    this.regFindFilter = new System.Text.RegularExpressions.Regex(@"^(\w+)\s*(>=|<=|<>|<|>|=|like|is)\s*(('.+')|(\S+))",
                        System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                }
                return this.regFindFilter;
            }
        }

        /// <summary>
        /// Re-applies the current sort property and direction. The collection passed in is not
        /// read, and sortProperty must already have been set by an earlier sort.
        /// </summary>
        public void ApplySort(ListSortDescriptionCollection sorts)
        {
            PropertyDescriptor prop = TypeDescriptor.GetProperties(typeof(T))[sortProperty.Name];
            if (prop == null)
            {
                throw new ArgumentException(sortProperty.Name + " is not a valid property for type:" + typeof(T).Name);
            }
            this.ApplySortCore(prop, sortDirection);
        }

        #region IBindingListView Methoden

        public string Filter
        {
            get
            {
                return this.orgFilter;
            }
            // Setting null or empty shows all items again, and any other text is parsed by
            // DoFilter. The getter returns the text as set, not the rewritten form.
            set
            {
                this.filter = value;
                this.orgFilter = value;

                if (string.IsNullOrEmpty(value))
                {
                    this.RemoveFilter();
                }
                else
                {
                    this.DoFilter();
                }
            }
        }

        /// <summary>
        /// Copies every item of originalList back into the view and raises a Reset.
        /// </summary>
        public void RemoveFilter()
        {
            this.FillList(this.originalList);
        }

        /// <summary>
        /// Only single-property sorting is offered, so no sort descriptions are returned.
        /// </summary>
        public ListSortDescriptionCollection SortDescriptions
        {
            get
            {
                return null;
            }
        }

        public bool SupportsAdvancedSorting
        {
            get
            {
                return false;
            }
        }

        public bool SupportsFiltering
        {
            get
            {
                return true;
            }
        }

        #endregion

        /// <summary>
        /// Adds items directly to Items, bypassing InsertItem, with change events off. The caller
        /// raises the Reset afterwards.
        /// </summary>
        private void AppendList(List<T> liste)
        {
            this.RaiseListChangedEvents = false;
            this.filtering = true;
            foreach (T item in liste)
            {
                Items.Add(item);
            }

            this.filtering = false;
            this.RaiseListChangedEvents = true;

        }
        /// <summary>
        /// Removes from the view every item not contained in liste and keeps the rest in their
        /// current order. This is how each condition after the first narrows the result, giving AND
        /// semantics. For example, view {a,b,c} merged with {b,c,d} leaves {b,c}.
        /// </summary>
        private void MergeList(List<T> liste)
        {
            this.RaiseListChangedEvents = false;
            this.filtering = true;
            List<T> Rem = new List<T>();
            foreach (T item in Items)
            {
                if (!liste.Contains(item))
                {
                    Rem.Add(item);
                }
            }
            foreach (T item in Rem)
            {
                Items.Remove(item);
            }

            this.filtering = false;
            this.RaiseListChangedEvents = true;

        }
        /// <summary>
        /// Replaces the whole view with liste and raises one Reset. RemoveFilter uses it.
        /// </summary>
        private void FillList(List<T> liste)
        {
            this.RaiseListChangedEvents = false;
            this.filtering = true;
            ClearItems();
            foreach (T item in liste)
            {
                Items.Add(item);
            }

            this.filtering = false;
            this.RaiseListChangedEvents = true;
            OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));

        }

        /// <summary>
        /// Rebuilds the view from scratch. The view is cleared first, so a filter that RegGlobal
        /// does not match leaves it empty. The flags are restored in finally so that an exception
        /// during parsing or conversion does not leave events switched off, and the Reset is raised
        /// only after a complete run.
        /// </summary>
        private void DoFilter()
        {
            this.RaiseListChangedEvents = false;
            this.filtering = true;
            try
            {
            this.numberFormat = System.Globalization.CultureInfo.CurrentUICulture.NumberFormat;
            this.ClearItems();
            // Quoted literals can hold spaces, which the \S+ operand patterns cannot match. So
            // each literal is stored here and replaced in the filter by its index.
            listStringId.Clear();
            System.Text.RegularExpressions.Match mParam = RegParameter.Match(filter);

            if (mParam.Success)
            {
                while (mParam.Success)
                {
                    listStringId.Add(mParam.Value);
                    mParam = mParam.NextMatch();
                }
                // TrimStart with an empty array removes leading white space.
                filter = filter.TrimStart(new char[] { });
                System.Text.RegularExpressions.Regex regInFilter = new System.Text.RegularExpressions.Regex(@"(\s*(\w+)\s*in\s*\((.*)\))",
                System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                System.Text.RegularExpressions.Match mInFilter = regInFilter.Match(filter);
                // When the entire filter is one IN expression, it is rewritten to list only
                // indexes, one per literal. For example, "Name in ('a';'b')" becomes "Name in
                // (0;1)".
                if (mInFilter.Success && mInFilter.Captures.Count == 1 && mInFilter.Captures[0].Value ==  filter)
                {
                    int index = filter.IndexOf(" in ",StringComparison.InvariantCultureIgnoreCase );
                    string prop = filter.Substring(0, index);
                    System.Text.StringBuilder builder = new StringBuilder();
                    builder.Append( prop + " in (");
                    for (int i = 0; i < listStringId.Count; i++)
                    {
                        builder.Append(i);
                        builder.Append(';');
                    }
                    builder.Remove(builder.Length - 1, 1);
                    builder.Append(')');
                    filter = builder.ToString() ;
                }
                else
                {
                    // Otherwise every occurrence of each literal is replaced by its index. For
                    // example, "City = 'New York' AND Age > 3" becomes "City = 0 AND Age > 3".
                    for (int i = 0; i < listStringId.Count; i++)
                    {
                        filter = filter.Replace(listStringId[i], i.ToString());
                    }
                }               
            }
            System.Text.RegularExpressions.Match mConditions = RegGlobal.Match(filter);
            if (mConditions.Success && mConditions.Groups.Count > 2)
            {
                bool First = true;
                // The filter field is overwritten with each condition in turn because FindFilter
                // reads its condition from there. The first condition appends its matches from
                // originalList, and later ones remove the items they reject.
                foreach (System.Text.RegularExpressions.Capture cap in mConditions.Groups[2].Captures)
                {
                    filter = cap.Value.Trim();
                    // This check only decides whether the condition is a comparison; FindFilter
                    // parses it again with RegFindFilter.
                    System.Text.RegularExpressions.Regex regFilter = new System.Text.RegularExpressions.Regex(@"^(\w+)\s*(>|<|>=|<=|<>|=|like|is)\s*(\S+)",
                    System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                    System.Text.RegularExpressions.Match mFilter = regFilter.Match(filter);
                    if (mFilter.Success)
                    {

                        if (First == true)
                        {
                            this.AppendList(this.originalList.FindAll(this.FindFilter));
                        }
                        else
                        {
                            this.MergeList(this.originalList.FindAll(this.FindFilter));
                        }
                    }
                    else
                    {
                        System.Text.RegularExpressions.Regex regFilterIN = new System.Text.RegularExpressions.Regex(@"^(\w+)\s*in\s*\((.*)\)",
                                                                   System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                        mFilter = regFilterIN.Match(filter.Trim());
                        if (mFilter.Success)
                        {
                            // matchPropName and matchList are set here because FindAll passes only
                            // the item to FindFilter_IN.
                            matchPropName = mFilter.Groups[1].Value;
                            matchList = new HashSet<string>();
                            var strs = mFilter.Groups[2].Value.Split(';');
                            System.Reflection.PropertyInfo pi = typeof(T).GetProperty(matchPropName);

                            foreach (var item in strs)
                            {
                                string s = item;
                                int i = 0;
                                // For string properties, a token that parses as an in-range index
                                // is replaced by its literal, and a plain number in range is
                                // remapped the same way. Surrounding quotes are then removed. For
                                // example, token 1 with listStringId {'a','b'} adds b.
                                if( pi.PropertyType == typeof(string) && int.TryParse(s, out i) && i >= 0 && i < listStringId.Count)
                                {
                                    s = listStringId[i];
                                }                                
                                matchList.Add(s.Trim().Trim(new char[]{'\''}));
                            }

                            if (First == true)
                            {
                                this.AppendList(this.originalList.FindAll(this.FindFilter_IN));
                            }
                            else
                            {
                                this.MergeList(this.originalList.FindAll(this.FindFilter_IN));
                            }
                        }
                        else
                        {
                            System.Text.RegularExpressions.Regex regFilterOB = new System.Text.RegularExpressions.Regex(@"^\((\w+)\s*<\s*(\S+)\s*or\s*(\w+)\s*>\s*(\S+)\)",
                                                       System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                            mFilter = regFilterOB.Match(filter.Trim());
                            if (mFilter.Success)
                            {
                                string prop1 = mFilter.Groups[1].Value;
                                string prop2 = mFilter.Groups[3].Value;
                                // The range form is used only when both sides name the same
                                // property. Otherwise this condition neither adds nor removes
                                // items.
                                if (prop1 == prop2)
                                {
                                    OhneBereich ob = new OhneBereich();
                                    ob.PropertyName = prop1;
                                    ob.IntervalLowerBound = mFilter.Groups[2].Value;
                                    ob.IntervalUpperBound = mFilter.Groups[4].Value;
                                    this._ohneBereich = ob;

                                    if (First == true)
                                    {
                                        this.AppendList(this.originalList.FindAll(this.FindFilterOhneBereich));
                                    }
                                    else
                                    {
                                        this.MergeList(this.originalList.FindAll(this.FindFilterOhneBereich));
                                    }
                                }
                            }
                        }
                    }

                    First = false;
                }
            }
            }
            finally
            {
                this.filtering = false;
                this.RaiseListChangedEvents = true;
            }
            OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
        }

        /// <summary>
        /// Parameters of the current range condition, set by DoFilter before FindFilterOhneBereich
        /// runs.
        /// </summary>
        private OhneBereich _ohneBereich;

        private bool FindFilterOhneBereich(T value)
        {
            System.Reflection.PropertyInfo pi = value.GetType().GetProperty(_ohneBereich.PropertyName);
            Type t = pi.PropertyType;
            double lb = Convert.ToDouble(this._ohneBereich.IntervalLowerBound);
            double ub = Convert.ToDouble(this._ohneBereich.IntervalUpperBound);
            object propVal = pi.GetValue(value, null);
            if (t == typeof(double) || t == typeof(int) || t == typeof(short) || t == typeof(byte) || t == typeof(uint) ||
                t == typeof(ulong) || t == typeof(ushort) || t == typeof(sbyte) || t == typeof(float) || t == typeof(decimal) ||
                t == typeof(double?) || t == typeof(int?) || t == typeof(short?) || t == typeof(byte?) || t == typeof(uint?) ||
                t == typeof(ulong?) || t == typeof(ushort?) || t == typeof(sbyte?) || t == typeof(float?) || t == typeof(decimal?))
            {
                if (propVal == null)
                {
                    return false;
                }
                return NumCompare("<", Convert.ToDouble(propVal), Convert.ToDouble(lb, this.numberFormat)) ||
                        NumCompare(">", Convert.ToDouble(propVal), Convert.ToDouble(ub, this.numberFormat)); ;
            }
            return false;
        }

        private System.Collections.Generic.HashSet<string> matchList;
        private string matchPropName;
        /// <summary>
        /// Matches when the ToString of the property value is one of the strings in matchList. The
        /// comparison is exact and case-sensitive, and a null value never matches. For example, an
        /// int property holding 5 matches the token "5".
        /// </summary>
        private bool FindFilter_IN(T value)
        {
            var o = value.GetType().GetProperty(this.matchPropName).GetValue( value, null);
            if( o == null)
            {
                return false ;
            }
            string s = o.ToString();
            return this.matchList.Contains( s);
        }

        /// <summary>
        /// Evaluates the single condition currently held in filter. An unknown property name
        /// accepts every item, so such a condition does not narrow the view. Numeric properties are
        /// compared as doubles. Nullable numerics also support "is", which is true exactly for null
        /// whatever the operand. All other types go to StringCompare using their ToString.
        /// </summary>
        private bool FindFilter(T value)
        {
            System.Text.RegularExpressions.Match mFind = RegFindFilter.Match(filter);
            if (mFind.Success)
            {
                string propName = mFind.Groups[1].Value;
                string op = mFind.Groups[2].Value.ToLowerInvariant();
                string val = mFind.Groups[3].Value;

                System.Reflection.PropertyInfo pi = value.GetType().GetProperty(propName);

                if (pi == null)
                {
                    return true;
                }

                object propVal = pi.GetValue(value, null);
                Type t = pi.PropertyType;

                if (t == typeof(double) || t == typeof(int) || t == typeof(short) || t == typeof(byte) || t == typeof(uint) ||
                    t == typeof(ulong) || t == typeof(ushort) || t == typeof(sbyte) || t == typeof(float) || t == typeof(decimal))
                {
                    if (propVal == null)
                    {
                        return false;
                    }
                    
                    return NumCompare(op, Convert.ToDouble(propVal), Convert.ToDouble(val, this.numberFormat));
                }
                else if (t == typeof(double?) || t == typeof(int?) || t == typeof(short?) || t == typeof(byte?) || t == typeof(uint?) ||
                         t == typeof(ulong?) || t == typeof(ushort?) || t == typeof(sbyte?) || t == typeof(float?) || t == typeof(decimal?))
                {
                    if (propVal == null && op != "is")
                    {
                        return false;
                    }
                    if (op == "is")
                    {
                        return propVal == null;
                    }
                    return NumCompare(op, Convert.ToDouble(propVal), Convert.ToDouble(val, this.numberFormat));
                }
                return StringCompare(op, propVal, val);
            }
            return false;
        }

        /// <summary>
        /// Any operator other than the five listed, including "=", "like" and "is", compares for
        /// equality.
        /// </summary>
        private bool NumCompare(string op, double propVal, double compareVal)
        {
            switch (op)
            {
                case ">":
                    return (propVal > compareVal);
                case "<":
                    return (propVal < compareVal);
                case ">=":
                    return (propVal >= compareVal);
                case "<=":
                    return (propVal <= compareVal);
                case "<>":
                    return (propVal != compareVal);
                default:
                    return (propVal == compareVal);
            }

        }

        private bool StringCompare(string op, object propValObj, string compareVal)
        {
            int i;
            string propVal = propValObj == null ? null : propValObj.ToString();
            // A numeric operand inside the bounds of listStringId is taken as an index to a quoted
            // literal, whose surrounding quotes are removed. An operand that was a plain number, and is
            // inside those bounds, is also remapped.
            if (int.TryParse(compareVal, out i) && i >= 0 && i < listStringId.Count)
            {
                compareVal = listStringId[i].Trim(new char[] { '\'' });
            }
            switch (op)
            {
                case "=":
                    return (propVal == compareVal);
                // like turns * into any run of characters and ? into exactly one character,
                // anchored at both ends and case-sensitive. For example, 'Ab*' matches "Abc" but
                // not "xAbc". If the pattern cannot be used, the test falls back to equality.
                case "like":
                    try
                    {
                        if (propVal == null)
                        {
                            return false;
                        }
                        string pattern = System.Text.RegularExpressions.Regex.Escape(compareVal.Trim(new char[] { '\'' }));
                        pattern = pattern.Replace(@"\*", ".*");
                        pattern = pattern.Replace(@"\?", ".");
                        pattern = "^" + pattern + @"\z";
                        return System.Text.RegularExpressions.Regex.Match(propVal, pattern, System.Text.RegularExpressions.RegexOptions.Singleline).Success;
                    }
                    catch
                    {
                        return (propVal == compareVal);
                    }

                // Only the operand null is handled, and it is true for a null or empty value. Any
                // other operand gives false.
                case "is":
                    bool result = false;
                    if (compareVal.Trim().ToLower() == "null")
                    {
                        result = string.IsNullOrEmpty(propVal);
                    }
                    return result;
                // Ordering uses string.CompareTo, which compares culture-sensitively, and >= and
                // <= add an exact equality check. A null value never satisfies an ordering.
                case ">":
                    return propVal == null ? false : propVal.CompareTo(compareVal) > 0;
                case "<":
                    return propVal == null ? false : propVal.CompareTo(compareVal) < 0;
                case ">=":
                    return propVal == null ? false : propVal.CompareTo(compareVal) > 0 || propVal == compareVal;
                case "<=":
                    return propVal == null ? false : propVal.CompareTo(compareVal) < 0 || propVal == compareVal;
                // True whenever the strings differ, including when only one of them is null.
                case "<>":
                    return (propVal != compareVal);
                // Unknown operators reject the item.
                default:
                    return false;
            }

        }

        /// <summary>
        /// Holds the property name and the two bounds, kept as text, of a range condition.
        /// </summary>
        private class OhneBereich
        {
            public string PropertyName;
            public string IntervalLowerBound;
            public string IntervalUpperBound;
        }
    }
}
