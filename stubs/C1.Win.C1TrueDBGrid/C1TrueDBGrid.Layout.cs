// Stand-in for the ComponentOne True DBGrid control: saving and loading the grid layout (as this stand-in's own XML).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Xml;

namespace C1.Win.C1TrueDBGrid
{
	public partial class C1TrueDBGrid
	{
		/// <summary>Writes the layout: view settings, captions and formats, and per split the order, visibility, width and lock of the columns.</summary>
		public void SaveLayout(string filename)
		{
			using (FileStream fs = new FileStream(filename, FileMode.Create, FileAccess.Write))
				SaveLayout(fs);
		}

		public void SaveLayout(Stream stream)
		{
			// Only the settings below are written, and the grid's styles (heading, even-row, split
			// and column styles) are left out, whereas ComponentOne's SaveLayout also stores the
			// styles in its layout file.
			XmlDocument doc = new XmlDocument();
			XmlElement root = doc.CreateElement("GridLayout");
			doc.AppendChild(root);
			root.SetAttribute("DataView", DataView.ToString());
			root.SetAttribute("FilterBar", Bool(filterBar));
			root.SetAttribute("AllowFilter", Bool(AllowFilter));
			root.SetAttribute("ColumnFooters", Bool(columnFooters));
			root.SetAttribute("AlternatingRows", Bool(alternatingRows));
			foreach (C1DataColumn column in Columns)
			{
				XmlElement e = doc.CreateElement("Column");
				e.SetAttribute("DataField", column.DataField);
				e.SetAttribute("Caption", column.Caption);
				e.SetAttribute("NumberFormat", column.NumberFormat);
				root.AppendChild(e);
			}
			foreach (Split split in Splits.Items)
			{
				XmlElement s = doc.CreateElement("Split");
				s.SetAttribute("RecordSelectors", Bool(split.RecordSelectors));
				s.SetAttribute("Locked", Bool(split.Locked));
				foreach (C1DisplayColumn dc in split.DisplayColumns.Items)
				{
					XmlElement e = doc.CreateElement("DisplayColumn");
					e.SetAttribute("DataField", dc.DataColumn.DataField);
					e.SetAttribute("Visible", Bool(dc.Visible));
					e.SetAttribute("Width", dc.Width.ToString(CultureInfo.InvariantCulture));
					e.SetAttribute("Locked", Bool(dc.Locked));
					s.AppendChild(e);
				}
				root.AppendChild(s);
			}
			doc.Save(stream);
		}

		/// <summary>Applies a saved layout to the columns of the same field names; columns the layout lacks keep their settings and follow the named ones.</summary>
		public void LoadLayout(string filename)
		{
			using (FileStream fs = new FileStream(filename, FileMode.Open, FileAccess.Read))
				LoadLayout(fs);
		}

		public void LoadLayout(Stream stream)
		{
			XmlDocument doc = new XmlDocument();
			doc.Load(stream);
			XmlElement root = doc.DocumentElement;
			CancelEditor();
			BeginInit();
			try
			{
				DataView = (DataViewEnum)Enum.Parse(typeof(DataViewEnum), root.GetAttribute("DataView"));
				AllowFilter = root.GetAttribute("AllowFilter") == "true";
				foreach (XmlElement e in root.SelectNodes("Column"))
				{
					C1DataColumn column = Columns.Find(e.GetAttribute("DataField"));
					if (column == null)
						continue;
					column.Caption = e.GetAttribute("Caption");
					column.NumberFormat = e.GetAttribute("NumberFormat");
				}
				XmlNodeList splitNodes = root.SelectNodes("Split");
				while (Splits.Count < splitNodes.Count)
					InsertHorizontalSplit(Splits.Count);
				while (Splits.Count > Math.Max(1, splitNodes.Count))
					RemoveHorizontalSplit(Splits.Count - 1);
				for (int i = 0; i < splitNodes.Count; i++)
				{
					Split split = Splits[i];
					XmlElement s = (XmlElement)splitNodes[i];
					split.RecordSelectors = s.GetAttribute("RecordSelectors") == "true";
					split.Locked = s.GetAttribute("Locked") == "true";
					List<C1DisplayColumn> ordered = new List<C1DisplayColumn>();
					foreach (XmlElement e in s.SelectNodes("DisplayColumn"))
					{
						C1DataColumn column = Columns.Find(e.GetAttribute("DataField"));
						C1DisplayColumn dc = column != null ? split.DisplayColumns.Find(column) : null;
						if (dc == null || ordered.Contains(dc))
							continue;
						dc.Visible = e.GetAttribute("Visible") == "true";
						dc.Width = int.Parse(e.GetAttribute("Width"), CultureInfo.InvariantCulture);
						dc.Locked = e.GetAttribute("Locked") == "true";
						ordered.Add(dc);
					}
					foreach (C1DisplayColumn dc in split.DisplayColumns.Items)
					{
						if (!ordered.Contains(dc))
							ordered.Add(dc);
					}
					split.DisplayColumns.Items.Clear();
					split.DisplayColumns.Items.AddRange(ordered);
				}
				FilterBar = root.GetAttribute("FilterBar") == "true";
				ColumnFooters = root.GetAttribute("ColumnFooters") == "true";
				AlternatingRows = root.GetAttribute("AlternatingRows") == "true";
			}
			finally
			{
				EndInit();
			}
		}

		private static string Bool(bool b)
		{
			return b ? "true" : "false";
		}
	}
}
