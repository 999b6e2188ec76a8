/*
 * Holds a record with paired lists of start and end times, removes duplicate list items by their
 * string form, and checks new start and end times against those lists, adding a localized message
 * to the caller's StringBuilder for each repeated time.
 */
using System;
using System.Text;
using System.Collections;

namespace Evdania.Kosim.View
{
	public class RegenInfo
	{
		public string kurzbezeichnung;  // Kurzbezeichnung in Datenbank
		public string langbezeichnung;  // Beschreibung
		public string pfad;             // vollständiger Pfad
		public int intervallbreite;     // 1, 5, 10, 15 [min] etc 

		public ArrayList startzeiten;   // StartZeiten.Count = EndZeiten.Count
		public ArrayList endzeiten;

		public RegenInfo()
		{
			kurzbezeichnung = null;
			langbezeichnung = null;
			pfad = null;
			startzeiten = new ArrayList();
			endzeiten = new ArrayList();
		}

		/// <summary>
		/// BereinigeRegenInfo entfernt doppelte Einträge aus der Liste.
		/// </summary>
		public ArrayList BereinigeRegenInfo(ArrayList array)
		{
			if(array.Count > 1)
			{
				for(int i = 0; i < array.Count; i++)
				{
					if(array.Count > 1)
					{
						for(int j = i + 1; j < array.Count; j++)
						{
							// Keeps the first occurrence of each string form and removes later
							// ones from the same list, which is then returned; e.g. a,b,a,a
							// becomes a,b.
							if(array[i].ToString() == array[j].ToString())
							{
								array.RemoveAt(j);
								// RemoveAt shifts the remaining items left, so j steps back to
								// test the item that moved into slot j.
								j--;
							}
						}
					}
				}
			}

			return array;
		} // end of BereinigeRegenInfo


		public bool CheckZeiten(DateTime dtStartZeit,
							   DateTime dtEndZeit,
							   string fileName,
							   StringBuilder sb)
		{
			CheckZeit(true,  dtStartZeit, fileName);
			CheckZeit(false, dtEndZeit,   fileName);

			bool ok = true;
			
			// A time counts as repeated when its ToString text equals that of an item already in
			// the start or end list; the checked times are not added to the lists here.
			if(FindZeit(true, dtStartZeit, fileName))
			{
				ok = false;
				sb.Append(string.Format(MainForm.Rm.GetString("RegendateiStartZeitDoppelt"), 
					       dtStartZeit.ToString("dd.MMMM.yyyy"),
						   fileName));
				sb.Append(Environment.NewLine);

			}
			if(FindZeit(false, dtEndZeit, fileName))
			{
				ok = false;
				sb.Append(string.Format(MainForm.Rm.GetString("RegendateiEndZeitDoppelt"), 
					dtEndZeit.ToString("dd.MMMM.yyyy"),
					fileName));
				sb.Append(Environment.NewLine);
			}

			return ok;
		}


		private bool FindZeit(bool start, DateTime dtZeit, string fileName)
		{
			bool found = false;

			ArrayList arrZeiten = start ? startzeiten : endzeiten;
			for(int i = 0; i < arrZeiten.Count && ! found; i++)
			{
				if(arrZeiten[i].ToString() == dtZeit.ToString())
				{
					found = true;
				}
			}

			return found;
		}


		private bool CheckZeit(bool start, DateTime dtZeit, string fileName)
		{
			bool ok = false;
			int iJahr = 0;

			if(GetYearFromFilename(fileName, ref iJahr) && iJahr == dtZeit.Year)
			{
				ok = true;
			}

			return ok;
		}


		private static bool GetYearFromFilename(string fileName, ref int year)
		{
			bool found = false;

			// Nach N suchen
			string[] tokens = fileName.ToUpper().Split('N');
			// After upper-casing, exactly two N characters must occur; e.g. aNbN1998.dat gives
			// tokens[2] 1998.DAT, idx 4 and year 1998, while aNbN98.dat gives 98 plus 1900.
			if(tokens.Length == 3)
			{
				// Jetzt ist das Jahr in tokens[2]
				int idx = tokens[2].IndexOf(".DAT");
				if(idx == 2 || idx == 4)
				{
					string sYear = tokens[2].Substring(0, idx);
					try
					{
						year = int.Parse(sYear);
						if(idx == 2)
						{
							year += 1900;
						}
						found = true;
					}
					catch(Exception)
					{}
				}
			}
			
			return found;
			}
	}
	}
