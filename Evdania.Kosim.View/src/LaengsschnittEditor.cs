/*
 * Runs a longitudinal-section calculation in the native library and hands the results to the
 * section display. EditValue does nothing unless it has a context instance, a service provider, a
 * passing project check and an editor service; it then calls LngtBerechnung. That method writes
 * the simulation XML, calls Prepare, Read, Lngt and Shutdown in that order, and copies the
 * returned unmanaged array into an LSchnittManager. It then builds a LaengsschnittInfoElement from
 * the persisted user settings and starts the display. StartOptionsForm is passed along as a
 * delegate so the display can reopen the options dialog and refresh those settings.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Resources;
using System.Runtime.InteropServices;
using System.Windows.Forms.Design;

using Evdania.Kosim.Data.Simulation;
using Evdania.Kosim.Misc;
using Evdania.Kosim.View.Node;

namespace Evdania.Kosim.View
{
	/// <summary><c>KOSIM</c> <c>Längsschnitt</c>-knoten Editor.</summary>
	public class LaengsschnittEditor : UITypeEditor
	{
		/// <summary>
		/// Only used to check that an editor service exists before the calculation runs; no dialog
		/// is shown through it.
		/// </summary>
		IWindowsFormsEditorService edSvc;
		/// <summary>
		/// Created fresh on each edit from the project's inventory manager and handed to
		/// LngtBerechnung by ref.
		/// </summary>
		private Evdania.Kosim.Data.Simulation.SimulationManager simulationManager;
		private LaengsschnittEditorInfo leInfo;

		/// <summary>Runs calculation of <c>Längsschnitt</c> and visualisations for it.</summary>
		/// <param name="context">save context</param>
		/// <param name="provider">editor service provider</param>
		/// <param name="value">persistence value</param>
		/// <returns>Value the user entered or the value passed in if editing was canceled unchanged.</returns>
		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			// If the context, its instance or the provider is missing, nothing runs and the
			// incoming value is returned as it was.
			if (context != null && context.Instance != null && provider != null)
			{
				edSvc = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));

				// The calculation starts only if the global project check passes and an editor
				// service was found; otherwise the value comes back unchanged.
				if (MainForm.App.GetCurrentKosimProject().CheckGlobal(true, Evdania.Kosim.Data.Inventory.CheckKind.Nachweis, false) && edSvc != null)
				{
					// The direct cast throws if the edited value is not a LaengsschnittEditorInfo;
					// only its IDObjekt is used.
					leInfo = (LaengsschnittEditorInfo)value;

					simulationManager = new SimulationManager(ref KosimProject.inventoryManager);
					simulationManager.Memory = true;
                    // Längsschnittbaumnavigation 
                    LngtBerechnung(ref simulationManager, leInfo.IDObjekt);
				}
			}
			// The value itself is never modified; the editor's effect is the display started by
			// LngtBerechnung.
			return value;
		}

        /// <summary>
        /// Static so other callers can start the same calculation with their own SimulationManager
        /// and object id. Any exception is caught below, the cursor is restored and the message is
        /// shown in a box.
        /// </summary>
        public static void LngtBerechnung(ref SimulationManager simulationManager, int idObjekt)
        {
            DateTime dtStart = DateTime.Now;
            // Saved here so it can be restored on success before the display starts and also in
            // the catch block.
            System.Windows.Forms.Cursor saveCursor = MainForm.App.Cursor;
            DateTime dtEnd;
            TimeSpan ts;

            try
            {
                simulationManager.Memory = true;
                simulationManager.Filename = KosimProject.inventoryManager.Filename;
                // The file name must be set first because the simulation type settings and
                // WriteXML below depend on it.
                simulationManager.Extension();
                simulationManager.Ausgabetyp = Evdania.Mofa.Data.Simulation.TypAusgabeKind.SimulationErgebnisListe;
                simulationManager.Simulationstyp = Evdania.Mofa.Data.Simulation.SimulationstypKind.Laengsschnitt;
                simulationManager.Simulationsmodus = Evdania.Mofa.Data.Simulation.SimulationsmodusKind.Einfach;
                simulationManager.WriteXML();

                MainForm.App.Cursor = System.Windows.Forms.Cursors.WaitCursor;
                // Prepare must run before Read and Lngt, as required by the library's call order.
                KosimSimulation.Prepare(0, "kosimptc.config", simulationManager.Filename);
                // Source type 0 tells Read to load a file by name. Source type 1 passes the XML
                // text itself, which is the branch taken when Memory stays true as set above.
                if (!simulationManager.Memory)
                {
                    KosimSimulation.Read(0, simulationManager.Filename);
                }
                else
                {
                    KosimSimulation.Read(1, simulationManager.XML);
                }

                int arraySize = 0;
                IntPtr outArray = new IntPtr(0);
                LngtElement[] lngtArray = new LngtElement[1];
                // Lngt returns a pointer to a native array in outArray and its element count in
                // arraySize for the given object.
                KosimSimulation.Lngt(out outArray, out arraySize, idObjekt);

                KosimSimulation.Shutdown();

                LSchnittManager lsManager = new LSchnittManager(ref KosimProject.inventoryManager);

                lngtArray = new LngtElement[arraySize];
                // The loop walks a copy of the pointer so outArray still points to the start of
                // the buffer when it is freed. For example, with 3 elements of 24 bytes each, the
                // offsets read are 0, 24 and 48.
                IntPtr tmpIntPtr = outArray;
                for (int i = 0; i < arraySize; i++)
                {
                    lngtArray[i] = new LngtElement();
                    Marshal.PtrToStructure(tmpIntPtr, lngtArray[i]);
                    Marshal.DestroyStructure(tmpIntPtr, typeof(LngtElement));
                    tmpIntPtr = tmpIntPtr + Marshal.SizeOf(lngtArray[i]);
                }
                // Frees the native buffer with the COM task allocator, so the library must have
                // allocated it that way.
                Marshal.FreeCoTaskMem(outArray);

                // Removes the objects from an earlier run so they do not pile up.
                lsManager.ClearLSchnittObjekte();
                for (int i = 0; i < lngtArray.GetLength(0); i++)
                {
                    LngtElement lElement = new LngtElement();

                    lElement = lngtArray[i];

                    // Objects are added in the order the native array returned them, with ID,
                    // level and volume taken from each element.
                    lsManager.AddLSchnittObjekt(lElement.ID, lElement.Ebene, lElement.Volumen);
                }

                LaengsschnittInfoElement lsInfo = new LaengsschnittInfoElement();
                lsInfo.bezeichnung = MainForm.App.GetCurrentPersistManager().kosimPersistUser.KLaengsschnittInfo.Bezeichnung;
                lsInfo.fliesszeit = MainForm.App.GetCurrentPersistManager().kosimPersistUser.KLaengsschnittInfo.Fliesszeit;
                lsInfo.fliesszeitKum = MainForm.App.GetCurrentPersistManager().kosimPersistUser.KLaengsschnittInfo.FliesszeitKum;
                lsInfo.laenge = MainForm.App.GetCurrentPersistManager().kosimPersistUser.KLaengsschnittInfo.Laenge;
                lsInfo.laengeKum = MainForm.App.GetCurrentPersistManager().kosimPersistUser.KLaengsschnittInfo.LaengeKum;
                lsInfo.navPanelPos = (int)MainForm.App.GetCurrentPersistManager().kosimPersistUser.KLaengsschnittInfo.Navigationspanelposition;
                lsInfo.objektanzahl = MainForm.App.GetCurrentPersistManager().kosimPersistUser.KLaengsschnittInfo.Objektanzahl;
                lsInfo.querschnittshoehe = MainForm.App.GetCurrentPersistManager().kosimPersistUser.KLaengsschnittInfo.Querschnittshoehe;
                lsInfo.sohlhoehe = MainForm.App.GetCurrentPersistManager().kosimPersistUser.KLaengsschnittInfo.Sohlhoehe;
                lsInfo.volumen = MainForm.App.GetCurrentPersistManager().kosimPersistUser.KLaengsschnittInfo.Volumen;
                lsInfo.volumenKum = MainForm.App.GetCurrentPersistManager().kosimPersistUser.KLaengsschnittInfo.VolumenKum;

                //Optionen DialogBox
                StartOptionsFormDelegate soptf;
                // Passed to Start so the display can call StartOptionsForm, which writes the
                // user's new settings back into the info element by ref.
                soptf = new StartOptionsFormDelegate(StartOptionsForm);

                MainForm.App.Cursor = saveCursor;
                lsManager.Start(lsInfo, soptf);
            }
            catch (Exception ex)
            {
                MainForm.App.Cursor = saveCursor;
                System.Windows.Forms.MessageBox.Show(ex.Message, System.Windows.Forms.Application.StartupPath, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
            }

            dtEnd = DateTime.Now;
            ts = new TimeSpan(dtEnd.Ticks - dtStart.Ticks);
        }

        /// <summary>Creates the options dialog.</summary>
        /// <param name="lsie">LaengsschnittInfoElement</param>
        public static void StartOptionsForm(ref LaengsschnittInfoElement lsie)
        {
            OptionsForm optionsForm = new OptionsForm(OptionsFormKind.Laengsschnitt);
            optionsForm.SelectedObject = MainForm.App.GetCurrentPersistManager().kosimPersistUser.KLaengsschnittInfo;
            // Only on OK are the persisted settings copied into lsie; on any other result lsie
            // keeps its previous values.
            if (optionsForm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                lsie.bezeichnung = MainForm.App.GetCurrentPersistManager().kosimPersistUser.KLaengsschnittInfo.Bezeichnung;
                lsie.fliesszeit = MainForm.App.GetCurrentPersistManager().kosimPersistUser.KLaengsschnittInfo.Fliesszeit;
                lsie.fliesszeitKum = MainForm.App.GetCurrentPersistManager().kosimPersistUser.KLaengsschnittInfo.FliesszeitKum;
                lsie.laenge = MainForm.App.GetCurrentPersistManager().kosimPersistUser.KLaengsschnittInfo.Laenge;
                lsie.laengeKum = MainForm.App.GetCurrentPersistManager().kosimPersistUser.KLaengsschnittInfo.LaengeKum;
                lsie.navPanelPos = (int)MainForm.App.GetCurrentPersistManager().kosimPersistUser.KLaengsschnittInfo.Navigationspanelposition;
                lsie.objektanzahl = MainForm.App.GetCurrentPersistManager().kosimPersistUser.KLaengsschnittInfo.Objektanzahl;
                lsie.querschnittshoehe = MainForm.App.GetCurrentPersistManager().kosimPersistUser.KLaengsschnittInfo.Querschnittshoehe;
                lsie.sohlhoehe = MainForm.App.GetCurrentPersistManager().kosimPersistUser.KLaengsschnittInfo.Sohlhoehe;
                lsie.volumen = MainForm.App.GetCurrentPersistManager().kosimPersistUser.KLaengsschnittInfo.Volumen;
                lsie.volumenKum = MainForm.App.GetCurrentPersistManager().kosimPersistUser.KLaengsschnittInfo.VolumenKum;
            }
        }

        /// <summary>Estimates whether the editor can edit myLaengsschnittInfo.</summary>
        /// <param name="context">context for editing</param>
        /// <returns>Returns Modal if editor is used, otherwise only Ellipsis.</returns>
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            // Without an edited instance, the base UITypeEditor style is used, which is None, so
            // no edit button is offered.
            if (context != null && context.Instance != null)
            {
                return UITypeEditorEditStyle.Modal;
            }
            return base.GetEditStyle(context);
        }
    }
}
