/*
 * Keeps a Windows Forms PropertyGrid from letting go of an invalid edit, and picks the F1 help
 * topic from the type of the selected object. Init must run after the PropertyGrid setter, because
 * it hooks the stored grid's Enter, SelectedGridItemChanged, Validating and HelpRequested events.
 * The shared bFehler flag is set by Check or Error and cleared on Enter. It decides whether
 * selection changes are reverted and whether Validating keeps focus in the grid. Check reads the
 * current inventory check result and reports either an error or the edited object to the current
 * sync manager. That manager's CountTiefeInToggleOnError depth limits when the grid handlers step
 * in.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;
using Evdania.Kosim.Misc;
using Evdania.Kosim.Data.Inventory;

namespace Evdania.Kosim.View
{
	/// <summary>
	/// PropertyGrid-Fehler werden abgefangen.
	/// </summary>
	public class PropertyGridManager
	{
		/// <summary>
		/// Set through PropertyGrid; Init, Check and every handler dereference it, so it must be
		/// assigned before Init runs.
		/// </summary>
		System.Windows.Forms.PropertyGrid myPropertyGrid;

		// Wenn ein Fehler vorliegt.
		bool bFehler;

		/// <summary>
		/// Last error text, taken from Error or from the check result in Check.
		/// </summary>
		string sMeldung;
		/// <summary>
		/// Icon loaded from the assembly's Images resources in Init.
		/// </summary>
		Icon ic;

		/// <summary>
		/// Selections remembered by SelectedGridItemChanged, but only while no error is pending;
		/// the GoTo methods restore them.
		/// </summary>
		GridItem lastGridItemNewSelection=null;
		GridItem lastGridItemOldSelection=null;
		/// <summary>
		/// Toggle flags: a GoTo call that finds its flag false selects its item and sets the flag,
		/// and the next call only clears it, so consecutive calls alternate between selecting and
		/// doing nothing.
		/// </summary>
		bool bLastGridItemNewSelected;
		bool bLastGridItemOldSelected;
		/// <summary>
		/// Reentrancy guard, needed because Select on a grid item raises SelectedGridItemChanged
		/// again.
		/// </summary>
		bool bSelectedGridItemChanged=false;

		/// <summary>
		/// Nesting depth of Check; only the outermost call evaluates the check result.
		/// </summary>
		int iTiefeCheck = 0;

		public PropertyGridManager()
		{
		}

		/// <summary>
		/// Write-only; the grid is used from Init onward, so assign it first.
		/// </summary>
		public PropertyGrid PropertyGrid
		{
			set 
			{
				myPropertyGrid=value;
			}
		}

		/// <summary>
		/// Lets other code flag an error with its message; from then on selection changes are
		/// reverted and Validating cancels, until Enter or a passing Check clears the flag.
		/// </summary>
		public void Error(string s)
		{
			sMeldung=s;
			bFehler=true;
		}

		public void Init()
		{
			myPropertyGrid.SelectedGridItemChanged+=new SelectedGridItemChangedEventHandler(myPropertyGrid_SelectedGridItemChanged);
			myPropertyGrid.Validating+=new CancelEventHandler(myPropertyGrid_Validating);
			myPropertyGrid.Enter+=new EventHandler(myPropertyGrid_Enter);
			myPropertyGrid.HelpRequested += new HelpEventHandler(myPropertyGrid_HelpRequested);

			ResourceManager resManager=new ResourceManager("Evdania.Kosim.View.Images",GetType().Assembly);
			ic=(Icon) resManager.GetObject("msgbox03.ico");
		}

		private void myPropertyGrid_Enter(object sender, EventArgs e)
		{
			// SyncManager
			MainForm.App.GetCurrentSyncManager().EnterViewElement();

			// Entering the grid starts with no pending error and both toggle flags false, so the
			// next GoTo call really selects.
			bFehler = false;
			bLastGridItemNewSelected = false;
			bLastGridItemOldSelected = false;
		}

		private void myPropertyGrid_SelectedGridItemChanged(object sender, SelectedGridItemChangedEventArgs e)
		{
			// Acts only when the sync manager depth is 0 and the event is not the nested one
			// raised by the reselect below.
			if (MainForm.App.GetCurrentSyncManager().CountTiefeInToggleOnError<1 && !bSelectedGridItemChanged)
			{
				if (!bFehler)
				{
					// Last GridItem Old speichern
					lastGridItemNewSelection=e.NewSelection;
					lastGridItemOldSelection=e.OldSelection;
				}
				else
				{
					// With an error pending, the change is undone by selecting the old item again;
					// the guard makes the nested event from Select a no-op, and it is reset
					// afterwards.
					bSelectedGridItemChanged=true;

					// On the first selection there is no old item, so nothing is reselected.
					if (e.OldSelection!=null)
					{
						e.OldSelection.Select();
					}
					bSelectedGridItemChanged=false;
				}
			}
		}

		private void myPropertyGrid_Validating(object sender, CancelEventArgs e)
		{
			// Tiefe 1 --> Menu Eigenschaften oder Datenbankelement
			// Tiefe 2 --> Wechsel in onlyValidateIsErrorView
			MainForm.App.GetCurrentKosimProject().IsModified=true;

			// Cancelling keeps focus in the grid while an error is pending, e.g. depth 1 with
			// bFehler true cancels, depth 2 lets focus go; IsModified is set even when nothing is
			// cancelled.
			if (MainForm.App.GetCurrentSyncManager().CountTiefeInToggleOnError<2 && bFehler)
			{
				e.Cancel=true;
			}
		}

		public bool Check()
		{
			// Example: an outer call raises the counter from 0 to 1 and evaluates; a Check
			// triggered from inside it raises 1 to 2, skips evaluation, returns true and drops
			// back to 1.
			iTiefeCheck++;

			if (iTiefeCheck<2)
			{
				MainForm.App.GetCurrentKosimProject().IsModified=true;

				// Es ist ein Fehler
				if (Evdania.Kosim.Data.Inventory.Check.checkInfo.Meldungstyp>1)
				{
					sMeldung = Evdania.Kosim.Data.Inventory.Check.checkInfo.Message();
					bFehler=true;
				}
				else
					// Es ist kein Fehler
				{
					bFehler=false;
				}

				if (bFehler)
				{
					// SyncManager
					MainForm.App.GetCurrentSyncManager().Error(LastViewElementKind.PropertyGrid);

					// Every return path decrements the counter, so it ends at the value it had on
					// entry.
					iTiefeCheck--;
					return false;
				}
				else
				{
					// SyncManager
					MainForm.App.GetCurrentSyncManager().ErrorClear();
					// The selected object is passed by reference as BaseInfo so the sync manager
					// can pick up the edited data.
					BaseInfo bi=(BaseInfo)myPropertyGrid.SelectedObject;
					MainForm.App.GetCurrentSyncManager().PropertyGridChanged(ref bi);

					iTiefeCheck--;
					return true;
				}
			}
			else
			{
				// Nested call: reports success without reading the check result.
				iTiefeCheck--;
				return true;
			}
		}

		private void GoToLastItemOldSelection()
		{
			// GoToLastItemOldSelection
			if (lastGridItemOldSelection!=null)
			{
				if (!bLastGridItemOldSelected)
				{
					bLastGridItemOldSelected=true;
					// Assigns the item back to the grid, then selects it so the grid shows it as
					// current.
					myPropertyGrid.SelectedGridItem=lastGridItemOldSelection;
					myPropertyGrid.SelectedGridItem.Select();
				}
				else
				{
					bLastGridItemOldSelected=false;
				}
			}
		}

		public void GoToLastItemNewSelection()
		{
			// GoToLastItemNewSelection
			if (lastGridItemNewSelection!=null)
			{
				if (!bLastGridItemNewSelected)
				{
					bLastGridItemNewSelected=true;
					// Also needs a current grid selection; without one the flag stays set and
					// nothing is selected.
					if (lastGridItemNewSelection!=null && myPropertyGrid.SelectedGridItem!=null)
					{
						try
						{
							myPropertyGrid.SelectedGridItem=lastGridItemNewSelection;
							myPropertyGrid.SelectedGridItem.Select();
						}
						catch(Exception)
						{
							// Es kann passieren, daß der EndOfEdit nicht eintritt, wenn
							// Feststoffexport oder Dateivariante verwendet wird.
							// Dann soll aber trotzdem auf das Menü gewechselt werden!!!
						}

					}
				}
				else
				{
					bLastGridItemNewSelected=false;
				}
			}
		}

		/// <summary>
		/// Type tests run in order and the first match wins, so specific types must stay ahead of
		/// BaseInfo, whose own GetHelpTopic is the fallback; anything else, including null, opens
		/// the table of contents.
		/// </summary>
		private void myPropertyGrid_HelpRequested(object sender, HelpEventArgs hlpevent)
		{
			// Hilfe aufrufen mit F1

			if (myPropertyGrid.SelectedObject is FlaecheNodeInfo)
			{
				KosimHelp.ShowTopic(KosimHelpID.MenuEigeTeilgebiet);
			}
			else if (myPropertyGrid.SelectedObject is TransportLinkInfo)
			{
				KosimHelp.ShowTopic(KosimHelpID.MenueEigenLink);
			}
			else if (myPropertyGrid.SelectedObject is GebietNodeInfo)
			{
				KosimHelp.ShowTopic(KosimHelpID.EinzeFlaechnknBla);
			}
			else if (myPropertyGrid.SelectedObject is EinzeleinleiterNodeInfo)
			{
				KosimHelp.ShowTopic(KosimHelpID.MenuEigeEinzeleinleiter);
			}
			else if (myPropertyGrid.SelectedObject is SchachtNodeInfo)
			{
				KosimHelp.ShowTopic(KosimHelpID.MenueEigenSchacht);
			}
			else if (myPropertyGrid.SelectedObject is KnotenNodeInfo)
			{
				KosimHelp.ShowTopic(KosimHelpID.MenueEigenKnten);
			}
			else if (myPropertyGrid.SelectedObject is VerzweigungNodeInfo)
			{
				KosimHelp.ShowTopic(KosimHelpID.MenueEigenVerzweigung);
			}
			else if (myPropertyGrid.SelectedObject is MuldeNodeInfo)
			{
				KosimHelp.ShowTopic(KosimHelpID.MenueEigenMldeDrngr);
			}
			else if (myPropertyGrid.SelectedObject is RigoleNodeInfo)
			{
				KosimHelp.ShowTopic(KosimHelpID.MenueEigenRigole);
			}
			else if (myPropertyGrid.SelectedObject is RegenwassernutzungNodeInfo)
			{
				KosimHelp.ShowTopic(KosimHelpID.MenueEigenRegennutzung);
			}
			else if (myPropertyGrid.SelectedObject is RegenrueckhaltebeckenNodeInfo)
			{
				KosimHelp.ShowTopic(KosimHelpID.MenueEigenRRBecken);
			}
			else if (myPropertyGrid.SelectedObject is RegenwasserbehandlungNodeInfo)
			{
				KosimHelp.ShowTopic(KosimHelpID.MenueEigenRegenwasserbehandlung);
			}
			else if (myPropertyGrid.SelectedObject is MischwasserbauwerkNodeInfo)
			{
				// The structure type picks one of four block topics, e.g. Pumpwerk or Speicher
				// gives block 5, and any type not listed gives block 1.
				MischwasserbauwerktypKind mbType = (myPropertyGrid.SelectedObject as MischwasserbauwerkNodeInfo).Mischwasserbauwerktyp;
				if ((mbType == MischwasserbauwerktypKind.Drosselschuetz) || 
					(mbType == MischwasserbauwerktypKind.Fremdwasserabschlag))
				{
					KosimHelp.ShowTopic(KosimHelpID.MenueEigenMwbwblock2);
				}
				else if ((mbType == MischwasserbauwerktypKind.Pumpwerk) || 
					(mbType == MischwasserbauwerktypKind.Speicher))
				{
					KosimHelp.ShowTopic(KosimHelpID.MenueEigenMwbwblock5);
				}
				else if ((mbType == MischwasserbauwerktypKind.Fallschacht) || 
					(mbType == MischwasserbauwerktypKind.UeberlaufHaltung))
				{
					KosimHelp.ShowTopic(KosimHelpID.MenueEigenMwbwblock3);
				}
				else
				{
					KosimHelp.ShowTopic(KosimHelpID.MenueEigenMwbwblock1);
				}
			}
			else if (myPropertyGrid.SelectedObject is KlaeranlageNodeInfo)
			{
				KosimHelp.ShowTopic(KosimHelpID.MenueEigenKlaeranlage);
			}
			else if (myPropertyGrid.SelectedObject is ParametersatzAbflussBefestigtInfo)
			{
				// Two properties select among four topics, e.g. vorbelegt and teilbefestigt gives
				// MenueParabcefDachtypisreg, and neither gives MenueParabcefBefltyp.
				if ((myPropertyGrid.SelectedObject as ParametersatzAbflussBefestigtInfo).Parametersatztyp 
					== ParametertypKind.vorbelegt)
				{
					if ((myPropertyGrid.SelectedObject as ParametersatzAbflussBefestigtInfo).Flaechentyp 
						== FlaechentypParamKind.teilbefestigt)
					{
						KosimHelp.ShowTopic(KosimHelpID.MenueParabcefDachtypisreg);
					}
					else
					{
						KosimHelp.ShowTopic(KosimHelpID.MenueParabcefBefltypisreg);
					}
				}
				else
				{
					if ((myPropertyGrid.SelectedObject as ParametersatzAbflussBefestigtInfo).Flaechentyp 
						== FlaechentypParamKind.teilbefestigt)
					{
						KosimHelp.ShowTopic(KosimHelpID.MenueParabcefDach);
					}
					else
					{
						KosimHelp.ShowTopic(KosimHelpID.MenueParabcefBefltyp);
					}
				}
			}
			else if (myPropertyGrid.SelectedObject is ParametersatzAbflussUnbefestigtInfo)
			{
				// Preset (vorbelegt) parameter sets get the typical-values topic, all others the
				// plain one.
				if ((myPropertyGrid.SelectedObject as ParametersatzAbflussUnbefestigtInfo).Parametersatztyp 
					== ParametertypKind.vorbelegt)
				{
					KosimHelp.ShowTopic(KosimHelpID.MenueParabcgUnbefltypisreg);
				}
				else
				{
					KosimHelp.ShowTopic(KosimHelpID.MenueParabcgUnbefltyp);
				}
			}
			else if (myPropertyGrid.SelectedObject is ParametersatzAbflussNatuerlichInfo)
			{
				if ((myPropertyGrid.SelectedObject as ParametersatzAbflussNatuerlichInfo).Parametersatztyp 
					== ParametertypKind.vorbelegt)
				{
					KosimHelp.ShowTopic(KosimHelpID.MenueParabcgNatuerltypisreg);
				}
				else
				{
					KosimHelp.ShowTopic(KosimHelpID.MenueParabcgNatuerltyp);
				}
			}
			else if (myPropertyGrid.SelectedObject  is ParametersatzTWAbflussspendeInfo)
			{
				KosimHelp.ShowTopic(KosimHelpID.MenueParabcgTw);
			}
			else if (myPropertyGrid.SelectedObject is StoffgroessenInfo)
			{
				KosimHelp.ShowTopic(KosimHelpID.MenueFluiStoffgrsn);
			}
			else if (myPropertyGrid.SelectedObject is VerdunstungInfo)
			{
				KosimHelp.ShowTopic(KosimHelpID.MenueFluiVerdunstg);
			}
			else if (myPropertyGrid.SelectedObject is RegenschreiberInfo)
			{
				KosimHelp.ShowTopic(KosimHelpID.MenueRegenschreiber);
			}
			else if (myPropertyGrid.SelectedObject is SimulationsgrunddatenInfo)
			{
				KosimHelp.ShowTopic(KosimHelpID.MenueModlParabgrsn);
			}
			else if (myPropertyGrid.SelectedObject is GenerierungGebietsdatenInfo)
			{
				KosimHelp.ShowTopic(KosimHelpID.MenueEigeGntdtn);
			}
			else if (myPropertyGrid.SelectedObject is ProjektdatenInfo)
			{
				KosimHelp.ShowTopic(KosimHelpID.MenueDten);
			}
			else if (myPropertyGrid.SelectedObject is PeriodeInfo)
			{
				KosimHelp.ShowTopic(KosimHelpID.PropGridHlfePriode);
			}
			else if (myPropertyGrid.SelectedObject is PGanglinieInfo)
			{
				PGanglinieInfo pganglinie = myPropertyGrid.SelectedObject as PGanglinieInfo;
				// Jahresgang versus any other curve type, crossed with Vorbelegt, chooses one of
				// four topics.
				if (pganglinie.PGanglinieTyp == PGanglinieTypKind.Jahresgang)
				{
					if (pganglinie.Vorbelegt)
					{
						KosimHelp.ShowTopic(KosimHelpID.MenueGelnVerdsVbel);
					}
					else
					{
						KosimHelp.ShowTopic(KosimHelpID.MenueGelnMwbwStandZflssVorb);
					}
				}
				else
				{
					if (pganglinie.Vorbelegt)
					{
						KosimHelp.ShowTopic(KosimHelpID.MenueGelnMwbwPBtw);
					}
					else
					{
						KosimHelp.ShowTopic(KosimHelpID.MenueGelnMwbwPBwasserstand);
					}
				}
			}
			else if (myPropertyGrid.SelectedObject is A128Info)
			{
				// Hilfe unterscheidet sich je nach Modus
				if (KosimProject.modus == ModusKind.Bemessung)
				{
					// In any mode other than Bemessung or NachweisFiktivesZentralbecken, F1 on an
					// A128Info shows no help at all.
					KosimHelp.ShowTopic(KosimHelpID.A1281);
				}
				else if (KosimProject.modus == ModusKind.NachweisFiktivesZentralbecken)
				{
					KosimHelp.ShowTopic(KosimHelpID.Nachw1);
				}
			}
			else if (myPropertyGrid.SelectedObject is A128ParameterInfo)
			{
				KosimHelp.ShowTopic(KosimHelpID.A128Parameter);
			}
			else if (myPropertyGrid.SelectedObject is OptimierungZielgroesseInfo)
			{
				KosimHelp.ShowTopic(KosimHelpID.Bemessung1Opt3);
			}
			else if (myPropertyGrid.SelectedObject is MischwasserbauwerkOptimierungInfo)
			{
				KosimHelp.ShowTopic(KosimHelpID.Bemessung1Opt2);
			}
			else if (myPropertyGrid.SelectedObject is RegenrueckhaltebeckenOptimierungInfo)
			{
				KosimHelp.ShowTopic(KosimHelpID.Bemessung1Opt1);
			}
				// weitere Hilfetopics sind an der jeweiligen Entstehungsstelle zugeordnet
			else if (myPropertyGrid.SelectedObject is BaseInfo)
			{
				KosimHelp.ShowTopic((myPropertyGrid.SelectedObject as BaseInfo).GetHelpTopic());
			}
			else
			{
				KosimHelp.ShowHelpTableOfContents();
			}
		}
	}
}
