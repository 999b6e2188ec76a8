// Stand-in for the ComponentOne True DBGrid drop-down (C1TrueDBDropdown): a list whose DataField values a grid column's editor offers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace C1.Win.C1TrueDBGrid
{
	/// <summary>Not shown itself: a grid column whose DropDown it is offers its values in the cell editor.</summary>
	public class C1TrueDBDropdown : Control, ISupportInitialize
	{
		public C1TrueDBDropdown()
		{
			CaptionStyle = new Style();
			EvenRowStyle = new Style();
			FooterStyle = new Style();
			HeadingStyle = new Style();
			HighLightRowStyle = new Style();
			OddRowStyle = new Style();
			RecordSelectorStyle = new Style();
			Style = new Style();
			RowDivider = new GridLines();
			Images = new List<Image>();
			ColumnHeaders = true;
			Visible = false;
		}

		public object DataSource { get; set; }
		/// <summary>The field whose value is written into the grid cell.</summary>
		public string DataField { get; set; }
		public bool ColumnHeaders { get; set; }
		public bool AllowColMove { get; set; }
		public bool AllowColSelect { get; set; }
		public RowSizingEnum AllowRowSizing { get; set; }
		public bool AlternatingRows { get; set; }
		public int ColumnCaptionHeight { get; set; }
		public int ColumnFooterHeight { get; set; }
		public bool FetchRowStyles { get; set; }
		public bool ScrollTips { get; set; }
		public Color RowSubDividerColor { get; set; }
		public string PropBag { get; set; }
		public List<Image> Images { get; }
		public GridLines RowDivider { get; }
		public Style CaptionStyle { get; set; }
		public Style EvenRowStyle { get; set; }
		public Style FooterStyle { get; set; }
		public Style HeadingStyle { get; set; }
		public Style HighLightRowStyle { get; set; }
		public Style OddRowStyle { get; set; }
		public Style RecordSelectorStyle { get; set; }
		public Style Style { get; set; }

		public void BeginInit() { }
		public void EndInit() { }

		/// <summary>The DataField values of the list's rows, each once, in list order.</summary>
		internal List<string> GetValues()
		{
			List<string> result = new List<string>();
			if (DataSource == null || string.IsNullOrEmpty(DataField))
				return result;
			IList list = C1TrueDBGrid.ResolveList(DataSource, null);
			if (list == null)
				return result;
			PropertyDescriptor pd = C1TrueDBGrid.ItemProperties(list).Find(DataField, true);
			if (pd == null)
				return result;
			HashSet<string> seen = new HashSet<string>();
			foreach (object item in list)
			{
				string s = Convert.ToString(pd.GetValue(item), CultureInfo.CurrentCulture);
				if (seen.Add(s))
					result.Add(s);
			}
			return result;
		}
	}
}
