/*
 * Rebuilds a sensitivity results form inside this control each time its visibility changes. Any
 * previous form is first removed and disposed. A new one is created only when the control is
 * visible, a project is open and a calculation exists. It is built from process data read out of
 * the project's binary process file, together with the shared inventory data.
 */
using System;
using System.Windows.Forms;
using Evdania.Kosim.Data.Process;
using Evdania.Kosim.Data.Process.Sensitivitaet;

namespace Evdania.Kosim.View
{
	/// <summary>
	/// Ansicht des Modus Sensitivitätsuntersuchungen: zeigt die Ergebnisse des Projekts (.klsb neben dem Projekt)
	/// im Fenster der Sensitivitätsauswertung (023), sobald die Ansicht gezeigt wird.
	/// </summary>
	public class SensitivitaetView : UserControl
	{
		private readonly KosimProject kosimProject;
		private FormSensitivitaet form;

		public SensitivitaetView(KosimProject kp)
		{
			kosimProject = kp;
		}

		protected override void OnVisibleChanged(EventArgs e)
		{
			base.OnVisibleChanged(e);
			if (form != null)
			{
				Controls.Remove(form);
				form.Dispose();
				form = null;
			}
			// Hiding the control therefore leaves it empty, and showing it again rereads the file.
			if (!Visible || !kosimProject.InProject || !KosimProject.BerechnungVorhanden) return;
			ProcessManager manager = new ProcessManager(ref KosimProject.inventoryManager);
			manager.simtype = Simulationstyp.KOSIM_SENSITIVITAET;
			manager.Format = ProcessManager.Formattyp.BINfinal;
			manager.Filename = KosimProject.GetFileName(FileTypeKind.Prozess_Binaer);
			manager.Read(false);
			form = new FormSensitivitaet(manager.dsKosimProcess, KosimProject.inventoryManager.dsKosimInventory) { TopLevel = false, FormBorderStyle = FormBorderStyle.None, Dock = DockStyle.Fill };
			Controls.Add(form);
			form.Show();
		}
	}
}
