using System;
using System.Data;
using Evdania.IO;
using System.Xml;
using System.Collections.Generic;

using System.Drawing;

namespace Evdania.Kosim.Data.Inventory
{
	/// <summary>
	/// Interface für den Zugriff auf das Bild Datenobjekt der Datei KOSim.csv.
	/// </summary>
	public class KosimSystemScreen : KosimObjekt
	{
		/// <summary>
		/// These static defaults are read by RowInit, so changing them affects every row created
		/// afterwards, including rows that are read in later.
		/// </summary>
		public static PositionKind nodeOrient=PositionKind.Bottom; //Symbolausrichtung
		public static PositionKind labelOrient=PositionKind.Right; //Beschriftungsausrichtung
		public static LabelKind labelKind=LabelKind.MinLabel; //Beschriftungsart
		
		/// <summary>
		/// Voreinstellungen für das Bild Datenobjekt
		/// </summary>
		/// <param name="row">
		/// Zeile aus TAB-Datei
		/// </param>
		private static void RowInit(ref KosimInventory.KosimSystemScreenRow row)
		{
			row.id= 0;
			row.NodeX= 0.0;
			row.NodeY= 0.0;
			row.NodeOrient= (int)nodeOrient;
			// Both port orientations start at 1, which matches the fallback used in
			// GetElevationData.
			row.PortOrientUe1 = 1;
			row.PortOrientUe2 = 1;
			row.LabelOrient= (int)labelOrient;
			row.FontSize= 0.0;
			row.LabelType= (int)labelKind;
			row.Layer= 0;
			row.Gruppe= 0;
		}
		/// <summary>
		/// Neue Zeile im Bild Datenobjekt erzeugen.
		/// </summary>
		/// <param name="manager">
		/// Bezug auf die Inventar Verwaltungsklasse
		/// </param>
		/// <param name="id">
		/// Element ID
		/// </param>
		public static void Create(ref InventoryManager manager, int id)
		{
			KosimInventory.KosimSystemScreenRow	elementRow = manager.dsKosimInventory.KosimSystemScreen.NewKosimSystemScreenRow();
			RowInit(ref elementRow);
			elementRow.id= id;
			manager.dsKosimInventory.KosimSystemScreen.AddKosimSystemScreenRow(elementRow);
		}
		/// <summary>
		/// Zeile im Bild Datenobjekt löschen.
		/// </summary>
		/// <param name="manager">
		/// Bezug auf die Inventar Verwaltungsklasse
		/// </param>
		/// <param name="id">
		/// Element ID
		/// </param>
		public static void Delete(ref InventoryManager manager, int id)
		{
			// An unknown id does nothing.
			KosimInventory.KosimSystemScreenRow	elementRow = KosimSystemScreen.Get(ref manager, id);
			if(elementRow!=null)
				manager.dsKosimInventory.KosimSystemScreen.RemoveKosimSystemScreenRow(elementRow);
		}
		/// <summary>
		/// Zeile im Bild Datenobjekt suchen.
		/// </summary>
		/// <param name="manager">
		/// Bezug auf die Inventar Verwaltungsklasse
		/// </param>
		/// <param name="id">
		/// Element ID
		/// </param>
		public static KosimInventory.KosimSystemScreenRow Get(ref InventoryManager manager, int id)
		{
			// This is a linear scan, and only the first row with the id is returned.
			foreach(KosimInventory.KosimSystemScreenRow elementRow in manager.dsKosimInventory.KosimSystemScreen.Rows)
			{
				if(elementRow.id==id)
				{
					return (elementRow);
				}
			}
			return(null);
		}
		/// <summary>
		/// Anzahl der Elemente im Bild Datenobjekt ermitteln.
		/// </summary>
		/// <param name="manager">
		/// Bezug auf die Inventar Verwaltungsklasse
		/// </param>
		public static int GetElementCount(ref InventoryManager manager)
		{
			return(manager.dsKosimInventory.KosimSystemScreen.Count);
		}
		/// <summary>
		/// Bild Datenobjekt aus einer Textdatei lesen.
		/// </summary>
		/// <param name="manager">
		/// Bezug auf die Inventar Verwaltungsklasse
		/// </param>
		/// <param name="csv">
		/// Bezug auf in eine CSV Datei zu lesen (noch geöffet)
		/// </param>
		/// <remarks>
		/// Im Fall von Merge: Einfügen in DataSet Merge
		/// Sonst: Einfügen in DataSet KOSimInventory
		/// </remarks>
		public static void Read(ref InventoryManager manager, ref CSVReader csv)
		{
			KosimInventory.KosimSystemScreenRow elementRow;
			if(!manager.Merge)
				elementRow = manager.dsKosimInventory.KosimSystemScreen.NewKosimSystemScreenRow();
			else
				elementRow = manager.dsMerge.KosimSystemScreen.NewKosimSystemScreenRow();
			// RowInit fills every column first, so each field then read here overwrites a default;
			// the read order must match the column order that Write emits.
			RowInit(ref elementRow);
			// The leading record tag that Write puts before the id is read by the caller, not
			// here.
			elementRow.id = csv.ReadInt32();
			elementRow.NodeX = csv.ReadDouble();
			elementRow.NodeY = csv.ReadDouble();
			elementRow.NodeOrient = csv.ReadInt32();
			elementRow.PortOrientUe1 = csv.ReadInt32();
			elementRow.PortOrientUe2 = csv.ReadInt32();
			elementRow.LabelOrient = csv.ReadInt32();
			elementRow.FontSize = csv.ReadDouble();
			elementRow.LabelType = csv.ReadInt32();
			elementRow.Layer = csv.ReadInt32();
			elementRow.Gruppe = csv.ReadInt32();
			if(!manager.Merge)
				manager.dsKosimInventory.KosimSystemScreen.AddKosimSystemScreenRow(elementRow);
			else
				manager.dsMerge.KosimSystemScreen.AddKosimSystemScreenRow(elementRow);
		}
		/// <summary>
		/// Bild Datenobjekt in Textdatei schreiben.
		/// </summary>
		/// <param name="manager">
		/// Bezug auf die Inventar Verwaltungsklasse
		/// </param>
		/// <param name="csv">
		/// Bezug auf in eine CSV Datei zu lesen (noch geöffet)
		/// </param>
		/// <param name="withHeader">
		/// true falls mit Header, false sonst.
		/// </param>
		public static void Write(ref InventoryManager manager, ref CSVWriter csv, bool withHeader)
		{
			
			if(withHeader)
				KosimSystemScreen.WriteHeader(ref manager, ref csv);
			
			// Every record line begins with this resource text so that a reader can tell which
			// table the line belongs to.
			string kennung = manager.rm.GetString("CSVKennungKosimSystemScreen");
			foreach(KosimInventory.KosimSystemScreenRow elementRow in manager.dsKosimInventory.KosimSystemScreen.Rows)
			{
				csv.WriteString(kennung);
				csv.WriteInt32(elementRow.id);
				csv.WriteDouble(elementRow.NodeX);
				csv.WriteDouble(elementRow.NodeY);
				csv.WriteInt32(elementRow.NodeOrient);
				csv.WriteInt32(elementRow.PortOrientUe1);
				csv.WriteInt32(elementRow.PortOrientUe2);
				csv.WriteInt32(elementRow.LabelOrient);
				csv.WriteDouble(elementRow.FontSize);
				csv.WriteInt32(elementRow.LabelType);
				csv.WriteInt32(elementRow.Layer);
				csv.WriteInt32(elementRow.Gruppe);
				csv.NextLine();
			}
		}
		/// <summary>
		/// Header des Bild Datenobjekt in Textdatei schreiben.
		/// </summary>
		/// <param name="manager">
		/// Bezug auf die Inventar Verwaltungsklasse
		/// </param>
		/// <param name="csv">
		/// Bezug auf in eine CSV Datei zu lesen (noch geöffet)
		/// </param>
		private static void WriteHeader(ref InventoryManager manager, ref CSVWriter csv)
		{
			// This row only supplies the column types for the header text and is never added to
			// the table.
			KosimInventory.KosimSystemScreenRow elementRow = manager.dsKosimInventory.KosimSystemScreen.NewKosimSystemScreenRow();
			RowInit(ref elementRow);
			csv.WriteString("HEADER_KOSIM_SYSTEM_SCREEN");
			// Each header cell is the localized column name plus its type code, for example the id
			// column gives a name followed by "_Int32".
			csv.WriteString(manager.rm.GetString("id")+"_"+elementRow.id.GetTypeCode().ToString());
			csv.WriteString(manager.rm.GetString("NodeX")+"_"+elementRow.NodeX.GetTypeCode().ToString());
			csv.WriteString(manager.rm.GetString("NodeY")+"_"+elementRow.NodeY.GetTypeCode().ToString());
			csv.WriteString(manager.rm.GetString("NodeOrient")+"_"+elementRow.NodeOrient.GetTypeCode().ToString());
			csv.WriteString(manager.rm.GetString("PortOrientUe1")+"_"+elementRow.PortOrientUe1.GetTypeCode().ToString());
			csv.WriteString(manager.rm.GetString("PortOrientUe2")+"_"+elementRow.PortOrientUe2.GetTypeCode().ToString());
			csv.WriteString(manager.rm.GetString("LabelOrient")+"_"+elementRow.LabelOrient.GetTypeCode().ToString());
			csv.WriteString(manager.rm.GetString("FontSize")+"_"+elementRow.FontSize.GetTypeCode().ToString());
			csv.WriteString(manager.rm.GetString("LabelType")+"_"+elementRow.LabelType.GetTypeCode().ToString());
			csv.WriteString(manager.rm.GetString("Layer")+"_"+elementRow.Layer.GetTypeCode().ToString());
			csv.WriteString(manager.rm.GetString("Gruppe")+"_"+elementRow.Gruppe.GetTypeCode().ToString());
			csv.NextLine();
		}
		/// <summary>
		/// Bild Datenobjekt aus einer Binärdatei lesen.
		/// </summary>
		/// <param name="manager">
		/// Bezug auf die Inventar Verwaltungsklasse
		/// </param>
		/// <param name="bin">
		/// Bezug auf in eine BIN Datei zu lesen (noch geöffet)
		/// </param>
		/// <remarks>
		/// Im Fall von Merge: Einfügen in DataSet Merge
		/// Sonst: Einfügen in DataSet KOSimInventory
		/// </remarks>
		public static void Read(ref InventoryManager manager, ref System.IO.BinaryReader bin)
		{
			KosimInventory.KosimSystemScreenRow elementRow;
			if(!manager.Merge)
				elementRow = manager.dsKosimInventory.KosimSystemScreen.NewKosimSystemScreenRow();
			else
				elementRow = manager.dsMerge.KosimSystemScreen.NewKosimSystemScreenRow();
			RowInit(ref elementRow);
			elementRow.id = bin.ReadInt32();
			elementRow.NodeX = bin.ReadDouble();
			elementRow.NodeY = bin.ReadDouble();
			elementRow.NodeOrient = bin.ReadInt32();
			elementRow.PortOrientUe1 = bin.ReadInt32();
			elementRow.PortOrientUe2 = bin.ReadInt32();
			elementRow.LabelOrient = bin.ReadInt32();
			elementRow.FontSize = bin.ReadDouble();
			elementRow.LabelType = bin.ReadInt32();
			elementRow.Layer = bin.ReadInt32();
			elementRow.Gruppe = bin.ReadInt32();
			// In merge mode rows go to dsMerge without any duplicate check, since their ids are
			// remapped later.
			if(!manager.Merge)
			{
				System.Data.DataRow[] datarows; 
				string t = String.Format("Id={0}",
					elementRow.id.ToString());
				// The binary path alone rejects a second row with an id already in the inventory;
				// the duplicate is logged and dropped, while the CSV and XML readers add it
				// unchecked.
				datarows = manager.dsKosimInventory.KosimSystemScreen.Select(t);	
				if(datarows.Length<=0)
					manager.dsKosimInventory.KosimSystemScreen.AddKosimSystemScreenRow(elementRow);
				else
					Logger.Log.Message(String.Format("KosimSystemScreen: Id {0} existiert schon",
						elementRow.id));
			}
			else
				manager.dsMerge.KosimSystemScreen.AddKosimSystemScreenRow(elementRow);
		}
		/// <summary>
		/// Bild Datenobjekt in Binärdatei schreiben.
		/// </summary>
		/// <param name="manager">
		/// Bezug auf die Inventar Verwaltungsklasse
		/// </param>
		/// <param name="bin">
		/// Bezug auf in eine BIN Datei zu lesen (noch geöffet)
		/// </param>
		public static void Write(ref InventoryManager manager, ref BINWriter bin)
		{
			// No record tag and no row count are written, so the reader has to know from elsewhere
			// how many records follow; the field order must stay the same as in the binary Read.
			foreach(KosimInventory.KosimSystemScreenRow elementRow in manager.dsKosimInventory.KosimSystemScreen.Rows)
			{
				bin.Write(elementRow.id);
				bin.Write(elementRow.NodeX);
				bin.Write(elementRow.NodeY);
				bin.Write(elementRow.NodeOrient);
				bin.Write(elementRow.PortOrientUe1);
				bin.Write(elementRow.PortOrientUe2);
				bin.Write(elementRow.LabelOrient);
				bin.Write(elementRow.FontSize);
				bin.Write(elementRow.LabelType);
				bin.Write(elementRow.Layer);
				bin.Write(elementRow.Gruppe);
			}
		}
		/// <summary>
		/// Bild Datenobjekt aus einer XML Datei lesen.
		/// </summary>
		/// <param name="manager">
		/// Bezug auf die Inventar Verwaltungsklasse
		/// </param>
		/// <param name="tr">
		/// Bezug auf in eine XML Datei zu lesen (noch geöffnet)
		/// </param>
		public static void Read(ref InventoryManager manager, ref XmlTextReader tr)
		{
			KosimInventory.KosimSystemScreenRow elementRow;
			if(!manager.Merge)
				elementRow = manager.dsKosimInventory.KosimSystemScreen.NewKosimSystemScreenRow();
			else
				elementRow = manager.dsMerge.KosimSystemScreen.NewKosimSystemScreenRow();
			RowInit(ref elementRow);
			// The id is taken from the attribute before the reader moves past the start element.
			elementRow.id = XMLHelper.getAttributeInt32(tr, "id");
			
			// Reading runs until the closing KosimSystemScreen tag, so child elements may appear
			// in any order; elements that are missing keep their RowInit defaults. If the tag
			// never comes, the loop runs to the end of the stream and the row is never added.
			while (tr.Read())
			{
				// The interned name is not used further down; the comparisons use tr.Name
				// directly.
				string vergleich=String.Intern(tr.Name);
				switch (tr.NodeType)
				{
					case XmlNodeType.Element:
						if(tr.Name.CompareTo("NodeX")==0) elementRow.NodeX = XMLHelper.getElementDouble(tr);
						else if(tr.Name.CompareTo("NodeY")==0) elementRow.NodeY = XMLHelper.getElementDouble(tr);
						else if(tr.Name.CompareTo("NodeOrient")==0) elementRow.NodeOrient = XMLHelper.getElementInt32(tr);
						else if(tr.Name.CompareTo("PortOrientUe1")==0) elementRow.PortOrientUe1 = XMLHelper.getElementInt32(tr);
						else if(tr.Name.CompareTo("PortOrientUe2")==0) elementRow.PortOrientUe2 = XMLHelper.getElementInt32(tr);
						else if(tr.Name.CompareTo("LabelOrient")==0) elementRow.LabelOrient = XMLHelper.getElementInt32(tr);
						else if(tr.Name.CompareTo("FontSize")==0) elementRow.FontSize = XMLHelper.getElementDouble(tr);
						else if(tr.Name.CompareTo("LabelType")==0) elementRow.LabelType = XMLHelper.getElementInt32(tr);
						else if(tr.Name.CompareTo("Layer")==0) elementRow.Layer = XMLHelper.getElementInt32(tr);
						else if(tr.Name.CompareTo("Gruppe")==0) elementRow.Gruppe = XMLHelper.getElementInt32(tr);
						break;
					case XmlNodeType.EndElement:
						if(tr.Name.CompareTo("KosimSystemScreen")==0)
						{
							if(!manager.Merge)
								manager.dsKosimInventory.KosimSystemScreen.AddKosimSystemScreenRow(elementRow);
							else
								manager.dsMerge.KosimSystemScreen.AddKosimSystemScreenRow(elementRow);
							return;
						}
						break;
				}
			}
		}
		/// <summary>
		/// Bild Datenobjekt in XML Datei schreiben.
		/// </summary>
		/// <param name="manager">
		/// Bezug auf die Inventar Verwaltungsklasse
		/// </param>
		/// <param name="tw">
		/// Bezug auf in eine XML Datei zu schreibende Datei (noch geöffnet)
		/// </param>
		public static void Write(ref InventoryManager manager, ref XmlTextWriter tw)
		{
			foreach(KosimInventory.KosimSystemScreenRow elementRow in manager.dsKosimInventory.KosimSystemScreen.Rows)
			{
				// The id goes in an attribute and the other fields in child elements, which is the
				// layout the XML Read expects.
				tw.WriteStartElement("KosimSystemScreen");
				tw.WriteAttributeString("id", elementRow.id.ToString());

				// The doubles are written with the manager's number format so the decimal
				// separator does not depend on the machine culture.
				tw.WriteElementString("NodeX", elementRow.NodeX.ToString(manager.nf));
				tw.WriteElementString("NodeY", elementRow.NodeY.ToString(manager.nf));
				tw.WriteElementString("NodeOrient", elementRow.NodeOrient.ToString());
				tw.WriteElementString("PortOrientUe1", elementRow.PortOrientUe1.ToString());
				tw.WriteElementString("PortOrientUe2", elementRow.PortOrientUe2.ToString());
				tw.WriteElementString("LabelOrient", elementRow.LabelOrient.ToString());
				tw.WriteElementString("FontSize", elementRow.FontSize.ToString(manager.nf));
				tw.WriteElementString("LabelType", elementRow.LabelType.ToString());
				tw.WriteElementString("Layer", elementRow.Layer.ToString());
				tw.WriteElementString("Gruppe", elementRow.Gruppe.ToString());
				tw.WriteEndElement();
			}
		}
		/// <summary>
		/// Bild Koordinaten für das angegeben Elemnet ermitteln: gleichzeitig UE1 Ausrichtung sowie UE2 Ausrichtung 
		/// für Split Varianten.
		/// </summary>
		/// <param name="manager">
		/// Bezug auf die Inventar Verwaltungsklasse
		/// </param>
		/// <param name="id">
		/// Elementklasse ID
		/// </param>
		/// <param name="loc">
		/// Bezug auf die Bild Koordinaten des Symbol links oben
		/// </param>
		/// <param name="NodeOrient">
		/// Bezug auf die Ausrichtung des Symbols im Uhrzeigersinn: -1: Git symmetrisch nach links; 0: Grafik nach oben
		/// 1: Grafik nach rechts; 2: Grafik nach unten; 3: Grafik nach links; 4: Grafik symmetrisch gespiegelt
		/// usw.
		/// </param>
		/// <param name="LabelOrient">
		/// Bezug auf die Ausrichtung des Labels: 0: oberhalb; 1: rechts; 2: unterhalb; 3: links
		/// </param>
		/// <param name="FontSize">
		/// Bezug auf die Größe der Font (z.B. Create:9.0 )
		/// </param>
		/// <param name="LabelType">
		/// Bezug auf die Kindart des Labels: 0: nur id; 1: nur Bezeichnung; 2: beide
		/// </param>
		public static void GetElevationData(ref InventoryManager manager, int id, ref PointF loc, ref int NodeOrient, ref int LabelOrient, ref int PortOrientUe1, ref int PortOrientUe2, ref double FontSize, ref int LabelType)
		{
			string strFilter = "id = " + id.ToString();
			string strSort = "id";
			// The filter keeps only current rows, so rows marked deleted are ignored; when an id
			// appears more than once, the first match is used.
			DataView dv = new DataView(manager.dsKosimInventory.KosimSystemScreen, strFilter, strSort, DataViewRowState.CurrentRows);
			if(dv.Count>0)
			{
				DataRowView r = dv[0];
				loc.X = (float)(double)r["NodeX"];
				loc.Y = (float)(double)r["NodeY"];
				NodeOrient = (int)r["NodeOrient"];
				LabelOrient = (int)r["LabelOrient"];
				PortOrientUe1 = (int)r["PortOrientUe1"];
				PortOrientUe2 = (int)r["PortOrientUe2"];
				// Going through float reduces FontSize to single precision before it is handed
				// back as a double.
				FontSize = (float)(double)r["FontSize"];
				LabelType= (int)r["LabelType"];
			}
			else
			{
				loc = new PointF(0.0f, 0.0f);
				NodeOrient = 0; 
				LabelOrient = 0;
				PortOrientUe1 = 1;
				PortOrientUe2 = 1;
				FontSize = 9.0; 
				LabelType = 2;
			}
		}
		/// <summary>
		/// Bild Koordinaten für das angegeben Element ermitteln.
		/// </summary>
		/// <param name="manager">
		/// Bezug auf die Inventar Verwaltungsklasse
		/// </param>
		/// <param name="id">
		/// Elementklasse ID
		/// </param>
		/// <param name="loc">
		/// Bezug auf die Bild Koordinaten des Symbol links oben
		/// </param>
		/// <param name="NodeOrient">
		/// Bezug auf die Ausrichtung des Symbols im Uhrzeigersinn: -1: Git symmetrisch nach links; 0: Grafik nach oben
		/// 1: Grafik nach rechts; 2: Grafik nach unten; 3: Grafik nach links; 4: Grafik symmetrisch gespiegelt
		/// usw.
		/// </param>
		/// <param name="LabelOrient">
		/// Bezug auf die Ausrichtung des Labels: 0: oberhalb; 1: rechts; 2: unterhalb; 3: links
		/// </param>
		/// <param name="FontSize">
		/// Bezug auf die Größe der Font (z.B. Create:9.0 )
		/// </param>
		/// <param name="LabelType">
		/// Bezug auf die Kindart des Labels: 0: nur id; 1: nur Bezeichnung; 2: beide
		/// </param>
		public static void GetElevationData(ref InventoryManager manager, int id, ref PointF loc, ref int NodeOrient, ref int LabelOrient, ref double FontSize, ref int LabelType)
		{
			string strFilter = "id = " + id.ToString();
			string strSort = "id";
			DataView dv = new DataView(manager.dsKosimInventory.KosimSystemScreen, strFilter, strSort, DataViewRowState.CurrentRows);
			if(dv.Count>0)
			{
				DataRowView r = dv[0];
				loc.X = (float)(double)r["NodeX"];
				loc.Y = (float)(double)r["NodeY"];
				NodeOrient = (int)r["NodeOrient"];
				LabelOrient = (int)r["LabelOrient"];
				FontSize = (float)(double)r["FontSize"];
				LabelType= (int)r["LabelType"];
			}
			else
			{
				loc = new PointF(0.0f, 0.0f);
				NodeOrient = 0; 
				LabelOrient = 0;
				FontSize = 9.0; 
				LabelType = 2;
			}
		}
		/// <summary>
		/// Bild Koordinaten für das angegebene Elemnet setzen
		/// </summary>
		/// <param name="manager">
		/// Bezug auf die Inventar Verwaltungsklasse
		/// </param>
		/// <param name="id">
		/// Elementklasse ID
		/// </param>
		/// <param name="loc">
		/// Bezug auf die Bild Koordinaten des Symbol links oben
		/// </param>
		/// <param name="NodeOrient">
		/// Bezug auf die Ausrichtung des Symbols im Uhrzeigersinn: -1: Git symmetrisch nach links; 0: Grafik nach oben
		/// 1: Grafik nach rechts; 2: Grafik nach unten; 3: Grafik nach links; 4: Grafik symmetrisch gespiegelt
		/// usw.
		/// </param>
		/// <param name="LabelOrient">
		/// Bezug auf die Ausrichtung des Labels: 0: oberhalb; 1: rechts; 2: unterhalb; 3: links
		/// </param>
		/// <param name="FontSize">
		/// Bezug auf die Größe der Font (z.B. Create:9.0 )
		/// </param>
		/// <param name="LabelType">
		/// Bezug auf die Kindart des Labels: 0: nur id; 1: nur Bezeichnung; 2: beide
		/// </param>
		public static void SetElevationData(ref InventoryManager manager, int id, PointF loc, int NodeOrient, int LabelOrient, double FontSize, int LabelType)
		{
			string strFilter = "id = " + id.ToString();
			string strSort = "id";
			DataView dv = new DataView(manager.dsKosimInventory.KosimSystemScreen, strFilter, strSort, DataViewRowState.CurrentRows);
			// If a row exists only the given columns are changed; otherwise a new row is created,
			// and every column not passed here keeps its RowInit default.
			if(dv.Count>0)
			{
				DataRowView r = dv[0];
				r["NodeX"] = loc.X;
				r["NodeY"] = loc.Y;
				r["NodeOrient"] = NodeOrient;
				r["LabelOrient"] = LabelOrient;
				r["FontSize"] = FontSize;
				r["LabelType"] = LabelType;
			}
			else
			{
				KosimInventory.KosimSystemScreenRow	elementRow = manager.dsKosimInventory.KosimSystemScreen.NewKosimSystemScreenRow();
				RowInit(ref elementRow);
				elementRow.id = id;
				elementRow.NodeX = loc.X;
				elementRow.NodeY = loc.Y;
				elementRow.NodeOrient = NodeOrient;
				elementRow.LabelOrient = LabelOrient;
				elementRow.FontSize = FontSize;
				elementRow.LabelType = LabelType;
				manager.dsKosimInventory.KosimSystemScreen.AddKosimSystemScreenRow(elementRow);
			}
		}
		/// <summary>
		/// Bild Koordinaten für das angegebene Elemnet setzen
		/// </summary>
		/// <param name="manager">
		/// Bezug auf die Inventar Verwaltungsklasse
		/// </param>
		/// <param name="id">
		/// Elementklasse ID
		/// </param>
		/// <param name="loc">
		/// Bezug auf die Bild Koordinaten des Symbol links oben
		/// </param>
		/// <param name="NodeOrient">
		/// Bezug auf die Ausrichtung des Symbols im Uhrzeigersinn: -1: Git symmetrisch nach links; 0: Grafik nach oben
		/// 1: Grafik nach rechts; 2: Grafik nach unten; 3: Grafik nach links; 4: Grafik symmetrisch gespiegelt
		/// usw.
		/// </param>
		/// <param name="LabelOrient">
		/// Bezug auf die Ausrichtung des Labels: 0: oberhalb; 1: rechts; 2: unterhalb; 3: links
		/// </param>
		/// <param name="FontSize">
		/// Bezug auf die Größe der Font (z.B. Create:9.0 )
		/// </param>
		/// <param name="LabelType">
		/// Bezug auf die Kindart des Labels: 0: nur id; 1: nur Bezeichnung; 2: beide
		/// </param>
		public static void SetElevationData(ref InventoryManager manager, int id, PointF loc, int NodeOrient, int LabelOrient, int PortOrientUe1, int PortOrientUe2, double FontSize, int LabelType)
		{
			string strFilter = "id = " + id.ToString();
			string strSort = "id";
			DataView dv = new DataView(manager.dsKosimInventory.KosimSystemScreen, strFilter, strSort, DataViewRowState.CurrentRows);
			if(dv.Count>0)
			{
				DataRowView r = dv[0];
				r["NodeX"] = loc.X;
				r["NodeY"] = loc.Y;
				r["NodeOrient"] = NodeOrient;
				r["LabelOrient"] = LabelOrient;
				r["PortOrientUe1"] = PortOrientUe1;
				r["PortOrientUe2"] = PortOrientUe2;
				r["FontSize"] = FontSize;
				r["LabelType"] = LabelType;
			}
			else
			{
				KosimInventory.KosimSystemScreenRow	elementRow = manager.dsKosimInventory.KosimSystemScreen.NewKosimSystemScreenRow();
				RowInit(ref elementRow);
				elementRow.id = id;
				elementRow.NodeX = loc.X;
				elementRow.NodeY = loc.Y;
				elementRow.NodeOrient = NodeOrient;
				elementRow.LabelOrient = LabelOrient;
				elementRow.PortOrientUe1 = PortOrientUe1;
				elementRow.PortOrientUe2 = PortOrientUe2;
				elementRow.FontSize = FontSize;
				elementRow.LabelType = LabelType;
				manager.dsKosimInventory.KosimSystemScreen.AddKosimSystemScreenRow(elementRow);
			}
		}
		/// <summary>
		/// Bild Koordinaten für das angegebene Element setzen
		/// </summary>
		/// <param name="manager">
		/// Bezug auf die Inventar Verwaltungsklasse
		/// </param>
		/// <param name="id">
		/// Elementklasse ID
		/// </param>
		/// <param name="loc">
		/// Bezug auf die Bild Koordinaten des Symbol links oben
		/// </param>
		/// <param name="NodeOrient">
		/// Bezug auf die Ausrichtung des Symbols im Uhrzeigersinn: -1: Git symmetrisch nach links; 0: Grafik nach oben
		/// 1: Grafik nach rechts; 2: Grafik nach unten; 3: Grafik nach links; 4: Grafik symmetrisch gespiegelt
		/// usw.
		/// </param>
		public static void SetElevationData(ref InventoryManager manager, int id, PointF loc, int NodeOrient)
		{
			string strFilter = "id = " + id.ToString();
			string strSort = "id";
			DataView dv = new DataView(manager.dsKosimInventory.KosimSystemScreen, strFilter, strSort, DataViewRowState.CurrentRows);
			if(dv.Count>0)
			{
				DataRowView r = dv[0];
				r["NodeX"] = loc.X;
				r["NodeY"] = loc.Y;
				r["NodeOrient"] = NodeOrient;
			}
			else
			{
				KosimInventory.KosimSystemScreenRow	elementRow = manager.dsKosimInventory.KosimSystemScreen.NewKosimSystemScreenRow();
				RowInit(ref elementRow);
				elementRow.id = id;
				elementRow.NodeX = loc.X;
				elementRow.NodeY = loc.Y;
				elementRow.NodeOrient = NodeOrient;
				manager.dsKosimInventory.KosimSystemScreen.AddKosimSystemScreenRow(elementRow);
			}
		}
		/// <summary>
		/// Bild Koordinaten für das angegebene Elemnet setzen
		/// </summary>
		/// <param name="manager">
		/// Bezug auf die Inventar Verwaltungsklasse
		/// </param>
		/// <param name="id">
		/// Elementklasse ID
		/// </param>
		/// <param name="loc">
		/// Bezug auf die Bild Koordinaten des Symbol links oben
		/// </param>
		public static void SetElevationData(InventoryManager manager, int id, PointF loc)
		{
			string strFilter = "id = " + id.ToString();
			string strSort = "id";
			DataView dv = new DataView(manager.dsKosimInventory.KosimSystemScreen, strFilter, strSort, DataViewRowState.CurrentRows);
			if(dv.Count>0)
			{
				DataRowView r = dv[0];
				r["NodeX"] = loc.X;
				r["NodeY"] = loc.Y;
			}
			else
			{
				KosimInventory.KosimSystemScreenRow	elementRow = manager.dsKosimInventory.KosimSystemScreen.NewKosimSystemScreenRow();
				RowInit(ref elementRow);
				elementRow.id = id;
				elementRow.NodeX = loc.X;
				elementRow.NodeY = loc.Y;
				manager.dsKosimInventory.KosimSystemScreen.AddKosimSystemScreenRow(elementRow);
			}
		}
		public static void SetElevationData(ref InventoryManager manager, int id, PointF loc)
		{
			string strFilter = "id = " + id.ToString();
			string strSort = "id";
			DataView dv = new DataView(manager.dsKosimInventory.KosimSystemScreen, strFilter, strSort, DataViewRowState.CurrentRows);
			if(dv.Count>0)
			{
				DataRowView r = dv[0];
				r["NodeX"] = loc.X;
				r["NodeY"] = loc.Y;
			}
			else
			{
				KosimInventory.KosimSystemScreenRow	elementRow = manager.dsKosimInventory.KosimSystemScreen.NewKosimSystemScreenRow();
				RowInit(ref elementRow);
				elementRow.id = id;
				elementRow.NodeX = loc.X;
				elementRow.NodeY = loc.Y;
				manager.dsKosimInventory.KosimSystemScreen.AddKosimSystemScreenRow(elementRow);
			}
		}
		/// <summary>
		/// Überträgt die Netzplan-/Verlegeplankoordinaten in die Systemblidkoordinaten des angegebenen Elementes
		/// </summary>
		/// <param name="manager">
		/// Bezug auf die Inventar Verwaltungsklasse
		/// </param>
		/// <param name="id">
		/// Elementklasse ID
		/// </param>
		/// <param name="faktor"></param>
		/// <param name="x">
		/// X-Koordinate des Knotens im Netzplan-/Verlegeplan (GK Rechts)
		/// </param>
		/// <param name="y">
		/// Y-Koordinate des Knotens im Netzplan-/Verlegeplan (GK Hoch)
		/// </param>
		/// <param name="minGKKRechts">
		/// Minimale Gauß-Krüger-Rechtswert des Netzplan-/Verlegeplan-Bounds
		/// </param>
		/// <param name="minGKKHoch">
		/// Minimale Gauß-Krüger-Hochwert des Netzplan-/Verlegeplan-Bounds
		/// </param>
		public static void SetScreenKoordinates(ref InventoryManager manager, int id, double faktor, double x, double y, double minGKKRechts, double minGKKHoch)
		{
			// Get returns null for an unknown id, and the next line then throws; the row must
			// already exist.
			KosimInventory.KosimSystemScreenRow	elementRow = KosimSystemScreen.Get(ref manager, id);
			// Example: faktor 0.5, x 3500, minGKKRechts 3400 gives NodeX 50.
			elementRow.NodeX = faktor*(x-minGKKRechts);
			// Screen y grows downward while the Gauss-Krüger northing grows upward, so the sign is
			// flipped. Example: faktor 0.5, y 1200, minGKKHoch 1000 gives NodeY -100.
			elementRow.NodeY = faktor*(y-minGKKHoch) *(-1.0);
		}
		/// <summary>
		/// Die merge-Daten in Tabelle KosimSystemScreen übernehmen
		/// </summary>
		/// <param name="myInventoryManager">
		/// Inventarzugriff
		/// </param>
		/// <param name="idOld">
		/// Id im Merge-Datensatz
		/// </param>
		/// <param name="idNew">
		/// Neue Id im Inventarzugriff
		/// </param>
		internal static void SetMergedData(ref InventoryManager myInventoryManager, int idOld, int idNew)
		{
			// Each merge row with the old id becomes a new inventory row under idNew, with every
			// field copied one by one; the merge rows themselves are left as they are.
			foreach(KosimInventory.KosimSystemScreenRow row in myInventoryManager.dsMerge.KosimSystemScreen.Select("id = '" + idOld.ToString() + "'"))
			{
				KosimInventory.KosimSystemScreenRow	elementRow = myInventoryManager.dsKosimInventory.KosimSystemScreen.NewKosimSystemScreenRow();
				RowInit(ref elementRow);
				elementRow.FontSize = row.FontSize;
				elementRow.Gruppe = row.Gruppe;
				elementRow.id = idNew;
				elementRow.LabelOrient = row.LabelOrient;
				elementRow.LabelType = row.LabelType;
				elementRow.Layer = row.Layer;
				elementRow.NodeOrient = row.NodeOrient;
				elementRow.NodeX = row.NodeX;
				elementRow.NodeY = row.NodeY;
				elementRow.PortOrientUe1 = row.PortOrientUe1;
				elementRow.PortOrientUe2 = row.PortOrientUe2;
				myInventoryManager.dsKosimInventory.KosimSystemScreen.AddKosimSystemScreenRow(elementRow);
			}
		}
		internal static double GetMaxY(ref KosimInventory dsInvent)
		{
			// The first row in the sorted list holds the extreme value; an empty table returns
			// 0.0.
			string strSort = "NodeY" + " DESC";
			DataRow[] foundRows = dsInvent.KosimSystemScreen.Select(null, strSort);
			for (int i = 0; i < foundRows.Length; i++)
			{
				return (((KosimInventory.KosimSystemScreenRow)foundRows[i]).NodeY);
			}
			return 0.0;
		}
		internal static double GetMinY(ref KosimInventory dsInvent)
		{
			string strSort = "NodeY" + " ASC";
			DataRow[] foundRows = dsInvent.KosimSystemScreen.Select(null, strSort);
			for (int i = 0; i < foundRows.Length; i++)
			{
				return (((KosimInventory.KosimSystemScreenRow)foundRows[i]).NodeY);
			}
			return 0.0;
		}
		internal static double GetMaxX(ref KosimInventory dsInvent)
		{
			string strSort = "NodeX" + " DESC";
			DataRow[] foundRows = dsInvent.KosimSystemScreen.Select(null, strSort);
			for (int i = 0; i < foundRows.Length; i++)
			{
				return (((KosimInventory.KosimSystemScreenRow)foundRows[i]).NodeX);
			}
			return 0.0;
		}
		internal static double GetMinX(ref KosimInventory dsInvent)
		{
			string strSort = "NodeX" + " ASC";
			DataRow[] foundRows = dsInvent.KosimSystemScreen.Select(null, strSort);
			for (int i = 0; i < foundRows.Length; i++)
			{
				return (((KosimInventory.KosimSystemScreenRow)foundRows[i]).NodeX);
			}
			return 0.0;
		}
		/// <summary>
		///Verschiebt um Distanz die x-Koordinaten aller KosimSystemScreen Datensätze 
		/// </summary>
		/// <param name="dsInvent">Gibt die Referenz auf das Inventar an</param>
		/// <param name="dist">Gibt die Entfernung an</param>
		internal static void EditXCoordinates(ref KosimInventory dsInvent, double dist)
		{
			foreach (KosimInventory.KosimSystemScreenRow entity in dsInvent.KosimSystemScreen.Rows)
			{
				// This shifts every row of the given dataset, not only a selection.
				entity.NodeX += dist;
			}
		}
		/// <summary>
		/// Diese Funktion ändert verweise auf alte id im Merge-Datensatz auf die neue id ab.
		/// </summary>
		/// <param name="manager">Gibt die referenz auf die aktuelle Inventar Manager Instanz</param>
		/// <param name="idOld">Gibt die zu ändernde id</param>
		/// <param name="idNew">Gibt die geänderte id an</param>
		internal static void UpdateID_Merge(ref InventoryManager manager, int idOld, int idNew)
		{
			string query = "id = " + idOld.ToString();
			DataRow[] dataRows = manager.dsMerge.KosimSystemScreen.Select(query);
			foreach (KosimInventory.KosimSystemScreenRow row in dataRows)
			{
				row.id = idNew;
			}
		}
		/// <summary>
		/// Diese Funktion ändert verweise auf alte id im Merge-Datensatz auf die neue id ab.
		/// </summary>
		/// <param name="manager">Gibt die referenz auf die aktuelle Inventar Manager Instanz</param>
		/// <param name="idOld">Gibt die zu ändernde id</param>
		/// <param name="idNew">Gibt die geänderte id an</param>
		internal static void UpdateIDLayer_Merge(ref InventoryManager manager, int idOld, int idNew)
		{
			// This remaps layer references, not element ids, for rows in the merge dataset.
			string query = "Layer = " + idOld.ToString();
			DataRow[] dataRows = manager.dsMerge.KosimSystemScreen.Select(query);
			foreach (KosimInventory.KosimSystemScreenRow row in dataRows)
			{
				row.Layer = idNew;
			}
		}
		/// <summary>
		/// Überprüft das merge-Dataset auf Schnittpunkte zu bestehenden Elementen
		/// Wenn True sind werden System screen koordinaten des merge-Datensatzes rücken über Bestehenden
		/// Datensätzen gesetzt
		/// </summary>
		/// <param name="manager">Gibt die Inventar Manager Referenz an</param>
		internal static void CheckAndSetSystemCoordinates_Merge(ref InventoryManager manager)
		{
			// Maxima come from the current inventory and minima from the merge dataset; an empty
			// table yields 0.0 for its bound, so an empty inventory still gives maxX 0 and maxY 0
			// in the test below.
			double maxX = KosimSystemScreen.GetMaxX(ref manager.dsKosimInventory);
			double maxY = KosimSystemScreen.GetMaxY(ref manager.dsKosimInventory);

			double minX = KosimSystemScreen.GetMinX(ref manager.dsMerge);
			double minY = KosimSystemScreen.GetMinY(ref manager.dsMerge);

			// The merge block is shifted only when both its smallest x is at or left of the
			// largest existing x and its smallest y is at or below the largest existing y.
			// Example: existing maxX 500, merge minX 200 gives a shift of |200-500|+100 = 400, so
			// the merge block starts at x 600.
			if (minX <= maxX && minY <= maxY) //Sind die Werte des System screen im merge dataset kleiner als die im originalen dataset müssen diese korrigiert werden
			{
				KosimSystemScreen.EditXCoordinates(ref manager.dsMerge, (Math.Abs(minX-maxX))+100.0);
				Comment.EditXCoordinates(ref manager.dsMerge, (Math.Abs(minX-maxX))+100.0);
			}
		}
		/// <summary>
		/// Liest den Datensatz im Merge-Datensatz und schreibt ihn in den Originaldatensatz 
		/// </summary>
		/// <param name="manager">Gibt die Referenz auf das Inventar an</param>
		/// <param name="id">Gibt die id an, die gesucht wird</param>
		internal static void ReadMergeInInventory(ref InventoryManager manager, int id)
		{
			string query = "id = " + id.ToString();
			DataRow[] dataRows = manager.dsMerge.KosimSystemScreen.Select(query);
			foreach (KosimInventory.KosimSystemScreenRow row in dataRows)
			{
				KosimInventory.KosimSystemScreenRow newRow = manager.dsKosimInventory.KosimSystemScreen.NewKosimSystemScreenRow();
				newRow.ItemArray = row.ItemArray;
				// ItemArray copies every column value, including id, so the row keeps the id it
				// has in the merge dataset; call this only after UpdateID_Merge has moved the
				// merge rows onto their new ids, or the id can clash with an existing row.
				manager.dsKosimInventory.KosimSystemScreen.AddKosimSystemScreenRow(newRow);
			}
		}
		/// <summary>
		/// Diese Funktion bereinigt die KosimSystemScreen Tabelle von ungewolten leeren, vorhandenen Einträgen
		/// </summary>
		/// <param name="manager">Gibt die referenz auf die aktuelle Instanz des Inventar managers an</param>
		public static bool Systembereinigung(ref InventoryManager manager)
		{
			// The result is always true, whether or not anything was deleted.
			bool change = true;
			KosimInventory.KosimSystemScreenDataTable	dataTable = manager.dsKosimInventory.KosimSystemScreen;
			List<int> idList = new List<int>();
			foreach (DataRow row in dataTable.Rows)
			{
				int id = (int)row["id"];
				// An id is collected once, and only when it occurs on more than one row.
				if (dataTable.Select("id =" + id.ToString()).Length > 1 && !idList.Contains(id))
					idList.Add(id);
			}
			foreach (int id in idList)
			{
				DataRow[] rows = dataTable.Select("id =" + id.ToString());
				List<DataRow> deletionRows = new List<DataRow>();
				foreach (DataRow row in rows)
					if (Math.Round((double)row["NodeX"]) == 0.0 && Math.Round((double)row["NodeY"]) == 0.0)
						deletionRows.Add(row);
				// Deleting happens only if at least one row for that id has a real position, so an
				// element whose rows all sit at the origin keeps all of them.
				if (rows.Length - deletionRows.Count > 0) //Wenn es Datenzeilen des selben Elementes gibt, dann müssen diese Geprüft und Überflüssige gelöscht werden
				{
					foreach (DataRow row in deletionRows)
						row.Delete();
				}
			}
			return change;
		}
	}
}
