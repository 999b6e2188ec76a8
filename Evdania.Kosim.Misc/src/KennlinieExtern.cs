/*
 * Builds characteristic curves for drainage objects from their inventory data and stores them back
 * in the inventory. Generate reads the object's system row and dispatches on its object type to a
 * builder. Each builder reads that type's own row and calls a Mofa routine, which returns an
 * unmanaged buffer of points and a count through out parameters. WriteArray copies that buffer
 * into a managed KennlinienPunkt array and frees it. WriteToInventory then replaces any stored
 * curve of the same kind with those points. The pointer and count pass between these steps as
 * locals that start at zero, so a path that calls no Mofa routine ends with an empty curve being
 * stored.
 */
namespace Evdania.Kosim.Misc
{
	using System;
	using System.Runtime.InteropServices;

	using Evdania.Kosim.Data.Inventory;
	using Evdania.Kosim.Misc;

	/// <summary>
	/// All members are static and no state is kept between calls; the buffer pointer and the point
	/// count are passed explicitly from step to step.
	/// </summary>
	public class KennlinieExtern
	{
		/// <summary>
		/// Runs Mofa.AbflusskennlinieRegenueberlauf with the fixed inputs 1.5 and 0.9 and marshals
		/// the result into a local array that is then discarded, so nothing reaches the inventory;
		/// only the native call and the buffer release are exercised.
		/// </summary>
		public static void TestKL()
		{
            int size = 0;
            IntPtr outArray = new IntPtr(0);

			KennlinienPunkt[] manArray = new KennlinienPunkt[1];

			double TypMaxAbflussKlaerueberlauf = 1.5;
			double SchwelleKlaerueberlauf = 0.9;

			Mofa.AbflusskennlinieRegenueberlauf(out outArray, out size, TypMaxAbflussKlaerueberlauf, SchwelleKlaerueberlauf);

			WriteArray(size, ref outArray, ref manArray);
		}

		/// <summary>
		/// Regenerates the curve of the given kind for object id. Nothing happens when no system
		/// row exists for id. Otherwise a curve is written even when the type or kind has no
		/// builder. For example, asking a Verzweigung for a Volumen curve leaves size at 0, so any
		/// stored curve of that kind is replaced by one with no points.
		/// </summary>
		public static void Generate(ref InventoryManager manager, int id, KennlinienartKind kennlinienart)
		{
            // These defaults stay in place when no builder fills them. WriteArray then makes an
            // empty array, and FreeCoTaskMem does nothing for a null pointer.
            int size = 0;
            IntPtr outArray = new IntPtr(0);

			// Only a placeholder: WriteArray replaces it with an array sized to the returned
			// count.
			KennlinienPunkt[] manArray = new KennlinienPunkt[1];

			KosimInventory.KosimSystemRow aRow = KosimSystem.Get(ref manager, id);

			if (aRow != null)
			{
				// typk is stored as an integer and cast to the object type. Types not listed here
				// skip the builders and keep size 0.
				switch ((KosimObjekt.Objekttyp)aRow.typk)
				{
					case KosimObjekt.Objekttyp.MISCHWASSERBAUWERK:
						Mischwasserbauwerk(ref manager, id, kennlinienart, ref size, ref outArray);
						break;
					case KosimObjekt.Objekttyp.MULDE:
						Mulde(ref manager, id, kennlinienart, ref size, ref outArray);
						break;
					case KosimObjekt.Objekttyp.RIGOLE:
						Rigole(ref manager, id, kennlinienart, ref size, ref outArray);
						break;
					case KosimObjekt.Objekttyp.REGENRUECKHALTEBECKEN:
						Regenrueckhaltebecken(ref manager, id, kennlinienart, ref size, ref outArray);
						break;
					case KosimObjekt.Objekttyp.REGENWASSERBEHANDLUNG:
						Regenwasserbehandlung(ref manager, id, kennlinienart, ref size, ref outArray);
						break;
					case KosimObjekt.Objekttyp.REGENWASSERNUTZUNG:
						Regenwassernutzung(ref manager, id, kennlinienart, ref size, ref outArray);
						break;
					case KosimObjekt.Objekttyp.VERZWEIGUNG:
						Verzweigung(ref manager, id, kennlinienart, ref size, ref outArray);
						break;
				}

				// Must run after the builder and only once for each buffer. It frees the native
				// buffer, so outArray no longer points to usable memory afterwards.
				WriteArray(size, ref outArray, ref manArray);

				WriteToInventory(ref manager, id, kennlinienart, manArray);
			}
		}

		private static void Abflusstransport(ref InventoryManager manager, int id, KennlinienartKind kennlinienart,
		                                     int size, ref IntPtr outArray)
		{
			Transport.Get(ref manager, id);
		}

		/// <summary>
		/// Picks a Mofa routine by structure type and curve kind and hands the resulting buffer and
		/// count back through the ref parameters.
		/// </summary>
		private static void Mischwasserbauwerk(ref InventoryManager manager, int id, KennlinienartKind kennlinienart,
		                                       ref int size, ref IntPtr outArray)
		{
			KosimInventory.MischwasserbauwerkRow aRow = Evdania.Kosim.Data.Inventory.Mischwasserbauwerk.Get(ref manager, id);

			if (aRow != null)
			{
				// The two pairs below differ only in the Beckenueberlauf case. FBH and DBH call
				// the routine that also takes DiffKueBue, while FBN and DBN call the variant
				// without it. Their Drossel, Klaerueberlauf and Volumen calls are identical.
				switch ((MischwasserbauwerktypKind)aRow.mischwasserbauwerktyp)
				{
					case MischwasserbauwerktypKind.FBH:
					case MischwasserbauwerktypKind.DBH:

						switch (kennlinienart)
						{
							case KennlinienartKind.Beckenueberlauf:
								Mofa.BeckenueberlaufkennlinieFangDurchlaufbecken(out outArray, out size,
								                                                 aRow.UeberfallbeiwertBeckenueberlauf,
								                                                 aRow.LaengeSchwelleBeckenueberlauf,
								                                                 aRow.Tiefe, aRow.DiffKueBue);
								break;
							case KennlinienartKind.Drossel:
								Mofa.DrosselkennlinieFangDurchlaufbecken(out outArray, out size, aRow.TypDrosselabfluss,
								                                         aRow.DrosselleistungKonstant,
								                                         aRow.DurchmesserDrossel, aRow.Drosselbeiwert,
								                                         aRow.Tiefe);
								break;
							case KennlinienartKind.Klaerueberlauf:
								Mofa.KlaerueberlaufkennlinieDurchlaufbecken(out outArray, out size,
								                                            aRow.TypMaxAbflussKlaerueberlauf,
								                                            aRow.Tiefe, aRow.MaxAbflussKlaerueberlauf,
								                                            aRow.UeberfallbeiwertKlaerueberlauf,
								                                            aRow.LaengeSchwelleKlaerueberlauf);
								break;
							case KennlinienartKind.Volumen:
								Mofa.VolumenkennlinieFangDurchlaufbecken(out outArray, out size, aRow.Laenge,
								                                         aRow.Breite, aRow.Tiefe);
								break;
							// Kinds without a routine for this type return before any native call,
							// leaving size 0 and a null pointer for Generate.
							default:
								return;
						}
						break;

					case MischwasserbauwerktypKind.FBN:
					case MischwasserbauwerktypKind.DBN:

						switch (kennlinienart)
						{
							case KennlinienartKind.Beckenueberlauf:
								Mofa.BeckenueberlaufkennlinieFangDurchlaufbecken2(out outArray, out size,
								                                                  aRow.UeberfallbeiwertBeckenueberlauf,
								                                                  aRow.LaengeSchwelleBeckenueberlauf,
								                                                  aRow.Tiefe);
								break;
							case KennlinienartKind.Drossel:
								Mofa.DrosselkennlinieFangDurchlaufbecken(out outArray, out size, aRow.TypDrosselabfluss,
								                                         aRow.DrosselleistungKonstant,
								                                         aRow.DurchmesserDrossel, aRow.Drosselbeiwert,
								                                         aRow.Tiefe);
								break;
							case KennlinienartKind.Klaerueberlauf:
								Mofa.KlaerueberlaufkennlinieDurchlaufbecken(out outArray, out size,
								                                            aRow.TypMaxAbflussKlaerueberlauf,
								                                            aRow.Tiefe, aRow.MaxAbflussKlaerueberlauf,
								                                            aRow.UeberfallbeiwertKlaerueberlauf,
								                                            aRow.LaengeSchwelleKlaerueberlauf);
								break;
							case KennlinienartKind.Volumen:
								Mofa.VolumenkennlinieFangDurchlaufbecken(out outArray, out size, aRow.Laenge,
								                                         aRow.Breite, aRow.Tiefe);
								break;
							default:
								return;
						}
						break;

					// Both overflow kinds use the same Stauraumkanal routine. They differ only in
					// which coefficient and sill length they pass, and both take
					// SchwelleUeberTiefpunkt.
					case MischwasserbauwerktypKind.SKUE:
					case MischwasserbauwerktypKind.SKOE:

						switch (kennlinienart)
						{
							case KennlinienartKind.Klaerueberlauf:
								Mofa.UeberlaufkennlinieStauraumkanal(out outArray, out size,
								                                     aRow.UeberfallbeiwertKlaerueberlauf,
								                                     aRow.LaengeSchwelleKlaerueberlauf,
								                                     aRow.SchwelleUeberTiefpunkt);
								break;
							case KennlinienartKind.Beckenueberlauf:
								Mofa.UeberlaufkennlinieStauraumkanal(out outArray, out size,
								                                     aRow.UeberfallbeiwertBeckenueberlauf,
								                                     aRow.LaengeSchwelleBeckenueberlauf, aRow.SchwelleUeberTiefpunkt);
								break;
							case KennlinienartKind.Drossel:
								Mofa.DrosselkennlinieStauraumkanal(out outArray, out size, aRow.TypDrosselabfluss,
								                                   aRow.DrosselleistungKonstant, aRow.DurchmesserDrossel,
								                                   aRow.Drosselbeiwert, aRow.SchwelleUeberTiefpunkt);
								break;
							case KennlinienartKind.Volumen:
								// The channel volume is built from storage length, profile height
								// and width, slope and profile type rather than from Laenge,
								// Breite and Tiefe.
								Mofa.VolumenkennlinieStauraumkanal(out outArray, out size, aRow.Stauraumlaenge,
								                                   aRow.Profilhoehe, aRow.Profilbreite, aRow.Gefaelle,
								                                   aRow.Profiltyp);
								break;
							default:
								return;
						}
						break;
					// Only Drossel is built for this type, from DrosselleistungKonstant and
					// Trennschaerfe; every other kind breaks out with size still 0.
					case MischwasserbauwerktypKind.RUE:
						if (kennlinienart == KennlinienartKind.Drossel)
						{
							Mofa.AbflusskennlinieRegenueberlauf(out outArray, out size, aRow.DrosselleistungKonstant,
							                                    aRow.Trennschaerfe);
						}
						break;

					default:
						return;
				}
			}
		}

		/// <summary>
		/// Volumen and Versickerung take the same geometry: maximum ponding depth, slope, length
		/// and width. Ueberlauf uses the depth and the usable volume instead.
		/// </summary>
		private static void Mulde(ref InventoryManager manager, int id, KennlinienartKind kennlinienart, ref int size,
		                          ref IntPtr outArray)
		{
			KosimInventory.MuldeRow aRow = Evdania.Kosim.Data.Inventory.Mulde.Get(ref manager, id);

			if (aRow != null)
			{
				switch (kennlinienart)
				{
					case KennlinienartKind.Volumen:
						Mofa.VolumenkennlinieMulde(out outArray, out size, aRow.MaxEinstautiefe, aRow.Boeschungsneigung,
						                           aRow.Laenge, aRow.Breite);
						break;
					case KennlinienartKind.Versickerung:
						Mofa.VersickerungskennlinieMulde(out outArray, out size, aRow.MaxEinstautiefe,
						                                 aRow.Boeschungsneigung, aRow.Laenge, aRow.Breite);
						break;
					case KennlinienartKind.Ueberlauf:
						Mofa.UeberlaufkennlinieMulde(out outArray, out size, aRow.MaxEinstautiefe,
						                             aRow.NutzbaresMuldenvolumen);
						break;
					// Other kinds leave the outputs untouched, so Generate stores an empty curve.
					default:
						break;
				}
			}
		}

		/// <summary>
		/// Builds the curve for this type's row; only the Ueberlauf case depends on another stored
		/// curve.
		/// </summary>
		private static void Rigole(ref InventoryManager manager, int id, KennlinienartKind kennlinienart,
		                           ref int size, ref IntPtr outArray)
		{
			KosimInventory.RigoleRow aRow = Evdania.Kosim.Data.Inventory.Rigole.Get(ref manager, id);

			if (aRow != null)
			{
				switch (kennlinienart)
				{
					case KennlinienartKind.Drossel:
						Mofa.DrosselkennlinieRigole(out outArray, out size, aRow.Drosselleistung, aRow.Hoehe,
						                            aRow.DraenrohrsohleUeberRigolensohle);
						break;
					// The overflow curve needs the maximum y of the stored Volumen curve, so that
					// curve must exist and be current first. Unless it is user-defined
					// (VolumenkennlinieBenDef), a nested Generate call rebuilds it through the
					// Volumen case below and writes it to the inventory before GetYMax reads it. A
					// user-defined curve is used as stored.
					case KennlinienartKind.Ueberlauf:

						// The simulation time step in seconds is passed to the overflow routine
						// together with yMax and the height.
						double deltaT = Simulationsgrunddaten.DeltaT_Sek(ref manager);

						if (!aRow.VolumenkennlinieBenDef)
						{
							Generate(ref manager, id, KennlinienartKind.Volumen);
						}

						double yMax = Kennlinie.GetYMax(ref manager, id, KennlinienartKind.Volumen);

						Mofa.UeberlaufkennlinieRigole(out outArray, out size, yMax, aRow.Hoehe, deltaT);
						break;
					case KennlinienartKind.Versickerung:
						Mofa.VersickerungskennlinieRigole(out outArray, out size, aRow.Laenge, aRow.Breite, aRow.Hoehe);
						break;
					case KennlinienartKind.Volumen:
						Mofa.VolumenkennlinieRigole(out outArray, out size, aRow.WandstaerkeDraenrohr,
						                            aRow.DurchmesserDraenrohr, aRow.Laenge, aRow.Breite, aRow.Hoehe,
						                            aRow.Porenanteil, aRow.DraenrohrsohleUeberRigolensohle);
						break;
					default:
						break;
				}
			}
		}

		/// <summary>
		/// Reuses the Mulde volume and infiltration routines with Tiefe in place of the maximum
		/// ponding depth. Drossel and Drossel2 call the same routine with the first or the second
		/// throttle's fields.
		/// </summary>
		private static void Regenrueckhaltebecken(ref InventoryManager manager, int id, KennlinienartKind kennlinienart,
		                                          ref int size, ref IntPtr outArray)
		{
			KosimInventory.RegenrueckhaltebeckenRow aRow = Evdania.Kosim.Data.Inventory.Regenrueckhaltebecken.Get(ref manager, id);

			if (aRow != null)
			{
				switch (kennlinienart)
				{
					case KennlinienartKind.Volumen:
						Mofa.VolumenkennlinieMulde(out outArray, out size, aRow.Tiefe, aRow.Boeschungsneigung, aRow.Laenge,
						                           aRow.Breite);
						break;
					case KennlinienartKind.Drossel:
						Mofa.DrosselkennlinieRegenrueckhaltebecken(out outArray, out size, aRow.QabDrosselArt1,
						                                           aRow.DrosselleistungKonstantDrossel1,
						                                           aRow.DurchmesserDrossel1, aRow.BeiwertDrossel1,
						                                           aRow.Tiefe, aRow.RohrsohleUeberBeckensohleD1);
						break;
					case KennlinienartKind.Drossel2:
						Mofa.DrosselkennlinieRegenrueckhaltebecken(out outArray, out size, aRow.QabDrosselArt2,
						                                           aRow.DrosselleistungKonstantDrossel2,
						                                           aRow.DurchmesserDrossel2, aRow.BeiwertDrossel2,
						                                           aRow.Tiefe, aRow.RohrsohleUeberBeckensohleD2);
						break;
					case KennlinienartKind.Ueberlauf:
						// The last argument is 0 here, where Mischwasserbauwerk passes DiffKueBue.
						Mofa.BeckenueberlaufkennlinieFangDurchlaufbecken(out outArray, out size, aRow.UeberfallbeiwertUe,
						                                                 aRow.LaengeSchwelleUe, aRow.Tiefe, 0);
						break;
					case KennlinienartKind.Versickerung:
						Mofa.VersickerungskennlinieMulde(out outArray, out size, aRow.Tiefe, aRow.Boeschungsneigung,
						                                 aRow.Laenge, aRow.Breite);
						break;
					default:
						break;
				}
			}
		}

		/// <summary>
		/// Derives one working height from the overflow type and uses it for every curve kind
		/// except the non-RKB volume curve.
		/// </summary>
		private static void Regenwasserbehandlung(ref InventoryManager manager, int id, KennlinienartKind kennlinienart,
		                                          ref int size, ref IntPtr outArray)
		{
			KosimInventory.RegenwasserbehandlungRow aRow = Evdania.Kosim.Data.Inventory.Regenwasserbehandlung.Get(ref manager, id);

			if (aRow != null)
			{
				TypUeberlaufRegenwasserbehandlungKind eTypUeberlauf =
					(TypUeberlaufRegenwasserbehandlungKind)aRow.TypUeberlauf;

				// An RKB type uses TiefeRKB. Any other type adds the filter body and retention
				// heights, for example 0.3 plus 0.5 gives 0.8.
				double hoehe = Evdania.Kosim.Data.Inventory.Regenwasserbehandlung.IsRKB(aRow.TypUeberlauf)
				               	? aRow.TiefeRKB
				               	: aRow.HoeheFilterkoerper + aRow.HoeheRetRaum;

				// A basin with permanent water overrides the height with the depth above the permanent
				// water level. For example, TiefeRKB 2.0 minus HoeheDauerstau 0.5 gives 1.5.
				if (eTypUeberlauf == TypUeberlaufRegenwasserbehandlungKind.RkbMitDauerstau)
				{
					hoehe = aRow.TiefeRKB - aRow.HoeheDauerstau;
				}

				// This switch has no default, so kinds not listed leave size at 0 and Generate
				// stores an empty curve.
				switch (kennlinienart)
				{
					case KennlinienartKind.Drossel:
						Mofa.DrosselkennlinieRegenwasserbehandlung(out outArray, out size, hoehe,
						                                           aRow.Ablaufleistung);
						break;
					case KennlinienartKind.Beckenueberlauf:

						if (Evdania.Kosim.Data.Inventory.Regenwasserbehandlung.IsRKB(aRow.TypUeberlauf))
						{
							// RKB types use the fixed values 0.65, 5 and 0.01 here instead of row
							// fields; only the height comes from the row.
							Mofa.BeckenueberlaufkennlinieFangDurchlaufbecken(out outArray, out size, 0.65, 5, hoehe,
							                                                 0.01);
						}
						else
						{
							Mofa.UeberlaufkennlinieRegenwasserbehandlung(out outArray, out size, hoehe);
						}
						break;
					case KennlinienartKind.Klaerueberlauf:

						if (Evdania.Kosim.Data.Inventory.Regenwasserbehandlung.IsRKB(aRow.TypUeberlauf))
						{
							// For RKB types, TypMaxAbflussKlaerueberlauf and
							// MaxAbflussKlaerueberlauf are passed with the height; other types use
							// only the height.
							Mofa.UeberlaufkennlinieRegenwasserbehandlung2(out outArray, out size,
							                                              aRow.TypMaxAbflussKlaerueberlauf, hoehe,
							                                              aRow.MaxAbflussKlaerueberlauf);
						}
						else
						{
							Mofa.UeberlaufkennlinieRegenwasserbehandlung(out outArray, out size, hoehe);
						}
						break;
					case KennlinienartKind.Volumen:
						// RKB types pass the working height, which may already be reduced by
						// HoeheDauerstau, and 0 for the filter height and pore volume, so only the
						// basin geometry counts. Other types pass HoeheRetRaum, HoeheFilterkoerper
						// and Porenvolumen instead of the combined height.
						if (Evdania.Kosim.Data.Inventory.Regenwasserbehandlung.IsRKB(aRow.TypUeberlauf))
						{
							Mofa.VolumenkennlinieRegenwasserbehandlung2(out outArray, out size, hoehe, 0,
							                                            aRow.Boeschungsneigung, aRow.Laenge, aRow.Breite,
							                                            0);
						}
						else
						{
							Mofa.VolumenkennlinieRegenwasserbehandlung2(out outArray, out size, aRow.HoeheRetRaum,
							                                            aRow.HoeheFilterkoerper, aRow.Boeschungsneigung,
							                                            aRow.Laenge, aRow.Breite, aRow.Porenvolumen);
						}
						break;
				}
			}
		}

		/// <summary>
		/// Volume comes from the usage and retention volumes and the throttle curve from
		/// Drosselleistung. The overflow routine takes no row values at all.
		/// </summary>
		private static void Regenwassernutzung(ref InventoryManager manager, int id, KennlinienartKind kennlinienart,
		                                       ref int size, ref IntPtr outArray)
		{
			KosimInventory.RegenwassernutzungRow aRow = Evdania.Kosim.Data.Inventory.Regenwassernutzung.Get(ref manager, id);

			if (aRow != null)
			{
				switch (kennlinienart)
				{
					case KennlinienartKind.Volumen:
						Mofa.VolumenkennlinieRegenwassernutzung(out outArray, out size, aRow.Nutzungsvolumen,
						                                        aRow.Retentionsvolumen);
						break;
					case KennlinienartKind.Drossel:
						Mofa.DrosselkennlinieRegenwassernutzung(out outArray, out size, aRow.Drosselleistung);
						break;
					case KennlinienartKind.Ueberlauf:
						Mofa.UeberlaufkennlinieRegenwassernutzung(out outArray, out size);
						break;
					default:
						break;
				}
			}
		}

		/// <summary>
		/// Only the Ablauf kind is built, from Ablauf2; any other kind yields an empty curve.
		/// </summary>
		private static void Verzweigung(ref InventoryManager manager, int id, KennlinienartKind kennlinienart,
		                                ref int size, ref IntPtr outArray)
		{
			KosimInventory.VerzweigungRow aRow = Evdania.Kosim.Data.Inventory.Verzweigung.Get(ref manager, id);

			if (aRow != null)
			{
				switch (kennlinienart)
				{
					case KennlinienartKind.Ablauf:
						Mofa.AbflusskennlinieVerzweigung(out outArray, out size, aRow.Ablauf2);
						break;
					default:
						break;
				}
			}
		}

		/// <summary>
		/// Copies size points from the native buffer into a new managed array and then releases the
		/// buffer. Each element is read with PtrToStructure, and DestroyStructure frees any
		/// unmanaged memory its fields refer to. The pointer then advances by the marshaled size of
		/// one point, so if that size were 16 bytes the third point would be read at offset 32.
		/// </summary>
		private static void WriteArray(int size, ref IntPtr outArray, ref KennlinienPunkt[] manArray)
		{
			manArray = new KennlinienPunkt[size];

			IntPtr ptIn = outArray;

			for (int i = 0; i < size; i++)
			{
				manArray[i] = new KennlinienPunkt();
				Marshal.PtrToStructure(ptIn, manArray[i]);
				Marshal.DestroyStructure(ptIn, typeof (KennlinienPunkt));
				// The pointer arithmetic goes through long so the offset stays correct for both
				// 32-bit and 64-bit pointers.
				ptIn = (IntPtr)((long)(IntPtr)ptIn + (long)Marshal.SizeOf(manArray[i]));
			}

			// Frees the whole block once, after all elements are copied. The block must come from
			// the COM task allocator, because FreeCoTaskMem is used to release it.
			Marshal.FreeCoTaskMem(outArray);
		}

		/// <summary>
		/// Stores the points as a curve of the given kind under object id, replacing any existing
		/// one. An existing curve is deleted and a new one created, so earlier elements never carry
		/// over, and the points go under the ID that the last Create call returns.
		/// </summary>
		private static void WriteToInventory(ref InventoryManager manager, int id, KennlinienartKind kennlinienart,
		                                     KennlinienPunkt[] manArray)
		{
			int kennlinieId = 0;

			if (!Kennlinie.IsCreated(ref manager, id, kennlinienart))
			{
				kennlinieId = Kennlinie.Create(ref manager, id, kennlinienart);
			}
			else
			{
				kennlinieId = Kennlinie.GetID(ref manager, id, kennlinienart);
				Kennlinie.Delete(ref manager, id, kennlinienart);
				kennlinieId = Kennlinie.Create(ref manager, id, kennlinienart);
			}

			// GetUpperBound(0) is -1 for an empty array, so no elements are created and the curve
			// stays empty. For three points it is 2, and indices 0 to 2 are written in order.
			for (int i = 0; i <= manArray.GetUpperBound(0); i++)
			{
				KennlinieElement.Create(ref manager, kennlinieId, manArray[i].x, manArray[i].y);
			}
		}
	}
}
