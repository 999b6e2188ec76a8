/*
 * Buffers characteristic curves from the import in a static list and turns them into curve rows
 * and substance parameters of the inventory dataset. Read scales the points by curve kind and
 * appends them. The Create overloads look up the first buffered curve matching a name and kind and
 * copy its points into a new curve row for a given object. CreateStoffparameter writes curves of
 * kinds 8 and 11 into substance parameter elements of treatment structures, and GetVolumen reads
 * the last Y value of a kind 0 curve.
 */
using System;
using System.Collections;
using System.Data;
using System.Resources;

using Evdania.Kosim.Data.Inventory;
using Evdania.IO;

namespace Evdania.Kosim.Data.Import
{
	public class Kosim6Kennlinie
	{
		public Kosim6Kennlinie()
		{
		}

		private static System.Collections.ArrayList data = new System.Collections.ArrayList();

		private string	Name;
		private int		Art;
		private int		AnzahlPunkte;
		private double	[] X;
		private double	[] Y;


		public Kosim6Kennlinie this[int index]
		{
			get
			{
				if (index > -1 && index < data.Count)
					return (Kosim6Kennlinie)data[index];
				else
					return null;
			}
			set
			{
				if (index > -1 && index < data.Count)
					data[index] = value;
				else if (index == data.Count)
					data.Add(value);
				else
					ImportProtokoll.SetMessage(string.Format(ImportKosim6Manager.rmStr.GetString("excIndexerKennlinie"), value.Name));
			}
		}

		internal static void ClearData()
		{
			data.Clear();
		}


		/// <summary>
		/// A record is the name, the kind, the point count and then that many X/Y pairs.
		/// </summary>
		public static void Read(ref CSVReader csv)
		{
			Kosim6Kennlinie temp = new Kosim6Kennlinie();

			int i;
			int dimA = 1;
			int dimB = 1;

			temp.Name = csv.ReadString();
			temp.Art = csv.ReadInt32();
			temp.AnzahlPunkte = csv.ReadInt32();
			
			temp.X = new double[temp.AnzahlPunkte];
			temp.Y = new double[temp.AnzahlPunkte];
	
			//Bei Speicherkennlinien Werte in m³ ablegen 
			switch (temp.Art)
			{
				// Kinds 1 to 4, 9 and 10 scale only Y by 1000, kind 5 scales both axes, and every
				// other kind, including 0, 8 and 11, keeps the file values. For example, a kind 5
				// point (0.5, 2.0) is stored as (500, 2000).
				case 1: //Abfluss - Wasserstand Kennlinien
					dimB = 1000;
					break;
				case 2: //Beckenabfluss - Wassertiefe bei Hochwasserbauwerken
					dimB = 1000;
					break;
				case 3: //Gefällehöhe - Wassertiefe im OW unter Bauwerk
					dimB = 1000;
					break;
				case 4: //Schluckfähigkeit - Wassertiefe im OW unter Bauwerk
					dimB = 1000;
					break;
				case 5: //Volumen - Wasserstand im Becken bei Hochwasserfall F0 oder F4
					dimA = 1000;
					dimB = 1000;
					break;
				case 9: //Abflussbeiwerte - LANGSEIN oder UEBERSTAU
					dimB = 1000;
					break;
				case 10: //Hydraulische Leitfähigkeit - Wassertiefe
					dimB = 1000;
					break;
			}

			for (i=0; i<temp.AnzahlPunkte; i++)
			{
				temp.X[i] = csv.ReadDouble() * (double)dimA;
				temp.Y[i] = csv.ReadDouble() * dimB;
			}

			temp[data.Count] = temp;
		}

		/// <summary>
		/// Copies only the first curve that matches both name and kind; if none matches, no curve
		/// row is created.
		/// </summary>
		internal static void Create(string bezeichnung, int idObject, KennlinienartKind art, ref InventoryManager manager)
		{
			foreach (Kosim6Kennlinie temp in data)
			{
				if ((temp.Name == bezeichnung) && (temp.Art == (int)art))
				{
					
					int id = Kennlinie.Create(ref manager);
					KosimInventory.KennlinieRow dr = Kennlinie.Get(ref manager, id);
					dr.BenDef			= true;
					dr.kennlinientyp	= (int)art;
					dr.IDObjekt			= idObject;

					for (int i=0; i<temp.X.Length; i++)
					{
						KosimInventory.KennlinieElementRow element = manager.dsKosimInventory.KennlinieElement.NewKennlinieElementRow();
						element.IDKennlinie	= id;
						element.X			= temp.X[i];
						element.Y			= temp.Y[i];
						manager.dsKosimInventory.KennlinieElement.AddKennlinieElementRow(element);
					}

					break;
				}
			}

		}
		
		/// <summary>
		/// The kind used for the lookup can differ from the kind stored. mbwTyp 2 or 3 looks up
		/// RUECKSTAUUEBERSTAU and mbwTyp 6 looks up HOCHWASSERUEBERLAUF. B800RB and B800VB look up
		/// SCHMUTZRETENTIONSRAUM, and that check comes last, so it overrides mbwTyp. The new row is
		/// still typed with art.
		/// </summary>
		internal static void Create(string bezeichnung, int idObject, KennlinienartKind art, ref InventoryManager manager, int mbwTyp)
		{
			int okArt = (int)art;
			if (mbwTyp == 2 || mbwTyp == 3)
				okArt = (int)KennlinienartKind.RUECKSTAUUEBERSTAU;
			if (mbwTyp == 6)
				okArt = (int)KennlinienartKind.HOCHWASSERUEBERLAUF;
			if ((art == KennlinienartKind.B800RB) 
					|| (art == KennlinienartKind.B800VB))
				okArt = (int)KennlinienartKind.SCHMUTZRETENTIONSRAUM;
			foreach (Kosim6Kennlinie temp in data)
			{
				if ((temp.Name == bezeichnung) && (temp.Art == okArt))
				{
					
					int id = Kennlinie.Create(ref manager);
					KosimInventory.KennlinieRow dr = Kennlinie.Get(ref manager, id);

					dr.BenDef			= true;
					dr.kennlinientyp	= (int)art;
					dr.IDObjekt			= idObject;

					for (int i=0; i<temp.X.Length; i++)
					{
						KosimInventory.KennlinieElementRow element = manager.dsKosimInventory.KennlinieElement.NewKennlinieElementRow();
						element.IDKennlinie	= id;
						element.X			= temp.X[i];
						element.Y			= temp.Y[i];
						manager.dsKosimInventory.KennlinieElement.AddKennlinieElementRow(element);
					}

					break;
				}
			}

		}
		
		/// <summary>
		/// Looks the curve up under artAlt but stores it as artNeu. Unlike the other overloads,
		/// BenDef is not set here.
		/// </summary>
		internal static void Create(string bezeichnung, int idObject, KennlinienartKind artNeu, KennlinienartKind artAlt, ref InventoryManager manager)
		{
			
			foreach (Kosim6Kennlinie temp in data)
			{
				if ((temp.Name == bezeichnung) && (temp.Art == (int)artAlt))
				{
					
					int id = Kennlinie.Create(ref manager);
					KosimInventory.KennlinieRow dr = Kennlinie.Get(ref manager, id);

					dr.kennlinientyp	= (int)artNeu;
					dr.IDObjekt			= idObject;

					for (int i=0; i<temp.X.Length; i++)
					{
						KosimInventory.KennlinieElementRow element = manager.dsKosimInventory.KennlinieElement.NewKennlinieElementRow();
						element.IDKennlinie	= id;
						element.X			= temp.X[i];
						element.Y			= temp.Y[i];
						manager.dsKosimInventory.KennlinieElement.AddKennlinieElementRow(element);
					}

					break;
				}
			}

		}

		internal static void CreateStoffparameter(ref InventoryManager manager)
		{
			// A curve with fewer points than substances gives values to the first substances only.
			int temp_maxid = Stoffgroessen.Count(ref manager);
			foreach (Kosim6Kennlinie temp in data)
			{
				if (temp.Art == 8)
				{
					
					// Curves whose name matches no treatment structure (id 0 or below) are
					// skipped.
					int sbwOID = Regenwasserbehandlung.GetID(ref manager, temp.Name);
					if (sbwOID > 0)
					{
						KosimInventory.StoffparameterSBWRow stoffOut = StoffparameterSBW.GetByIDObjekt(ref manager,
																									sbwOID, 
																									TypStoffparameterSonderbauwerkKind.Abbauleistung);

						//Foreach-Schleife:
						//Eine On-Tabelle der foreach-Schleife in der echten Tabelle enthaltene Zeile wird abgefragt, fängt bei erster Zeile an
						//Anweisungen werden aufgeführt
						//wenn alle Anweisungen den Wert true ergeben -> Funktion wird ausgeführt
						//Zugriff auf die Tabelle wird freigegeben und die nächste Zeile wird abgefragt

						for (int i=0; i<temp_maxid && i<temp.Y.Length; i++)
						{
							foreach(KosimInventory.StoffparameterSBWElementRow element in manager.dsKosimInventory.StoffparameterSBWElement)
							{
								// Point i belongs to the substance with number i+1, so points are
								// matched to substances by order.
								if (element.IDStoffparameterSonderbauwerk == stoffOut.id 
										&& element.idStoffgroesse == Stoffgroessen.GetID(ref manager, i+1))//Wenn die GUID's übereinstimmen
									element.Wert = temp.Y[i]*100; //Gibt der gGesetzten GUID den Wert der Schleife; Korrektur um Faktor 100 im DA2C-Format
							}
						}
					}
				}
				else if (temp.Art == 11)
				{
					int sbwOID = Regenwasserbehandlung.GetID(ref manager, temp.Name);
					if (sbwOID > 0)
					{
						// Kind 11 fills the minimum concentration parameters and copies Y without
						// the factor 100 applied for kind 8.
						KosimInventory.StoffparameterSBWRow stoffOut = StoffparameterSBW.GetByIDObjekt(ref manager,
																									sbwOID, 
																									TypStoffparameterSonderbauwerkKind.Mindestkonzentration);
						for (int i=0; i<temp_maxid && i<temp.Y.Length; i++)
						{
							foreach(KosimInventory.StoffparameterSBWElementRow element in manager.dsKosimInventory.StoffparameterSBWElement)
							{
								if (element.IDStoffparameterSonderbauwerk == stoffOut.id 
										&& element.idStoffgroesse == Stoffgroessen.GetID(ref manager, i+1))
									element.Wert = temp.Y[i];
							}
						}
					}
				}
			}
		}

		internal static double GetVolumen(string bezeichnung, ref InventoryManager manager)
		{
			
			foreach (Kosim6Kennlinie temp in data)
			{
				// Kind 0 is not scaled in Read, so the last Y value is returned as it stood in the
				// file; if no such curve with points exists, the result is 0.
				if ((temp.Name == bezeichnung) && (temp.Art == 0) && (temp.AnzahlPunkte > 0))
					return  temp.Y[temp.AnzahlPunkte - 1] /* m3 */; //Volumen im [m3]
			}
			return 0;
		}

	}
}
