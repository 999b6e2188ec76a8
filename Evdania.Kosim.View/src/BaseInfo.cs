using Evdania.Kosim.Misc;
using System;
using System.Windows.Forms;
using Evdania.Kosim.Misc.CustomControls.ApplicationBlocks;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Evdania.Kosim.Data.Inventory;
using KosimHelpID = Evdania.Kosim.Misc.KosimHelpID;

namespace Evdania.Kosim.View
{
	/// <summary>
	/// Base Klasse zu allen Infoklassen für die Darstellung in der Eigenschaftsfenster
	/// Infoklasse enthält die Eigenschaften der auszuwählende Struktur
	/// </summary>
	[Serializable]
	public class BaseInfo : DynamicTypeDescriptor, INotifyPropertyChanged
	{
		protected bool an;
		protected bool ao;
		protected bool bStatischerRueckstau;
		protected bool bExpertenmodus;
		protected int id;
		#region Konstruktor
		public BaseInfo()
		{
			// InitBool reads the static inventory manager, so a project must be loaded before any
			// info object is built.
			InitBool();
		}
		#endregion Konstruktor
		#region private an öffentliche Funktion
		/// <summary>
		/// schreibt alle Eigenschaften einer Klasse gegenüber der
		/// Informationsstruktur ,nachgeleitete Klassen haben eigene Implementierung
		/// </summary>
		public virtual void SetData()
		{ }

		/// <summary>
		/// lies alle Eigenschaften einer Klasse aus der
		/// Informationsstruktur ,nachgeleitete Klassen haben eigene Implementierung
		/// </summary>
		public virtual void GetData()
		{ }

		/// <summary>
		/// schreibt alle Eigenschaften einer Klasse in entsprechende Speicher(node,Zwischenspeicherliste) ,nachgeleitete Klassen haben eigene Implementierung
		/// </summary>
		public virtual void SetLabel()
		{ }
		#endregion private an öffentliche Funktion

		#region PropertyChanged

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// CallerMemberName fills in the calling property's name, so setters can call this without
		/// arguments.
		/// </summary>
		protected void NotifyPropertyChanged([CallerMemberName] string propertyName = "")
		{
			// With no subscribers the event is null and nothing is raised.
			if (PropertyChanged != null)
			{
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		#endregion

		public void SetID(int id)
		{
			this.id = id;
		}

		public int GetID()
		{
			return id;
		}

		public void CheckExpertenmodus()
		{
			// Any failure is swallowed. bExpertenmodus then keeps its previous value, which is
			// false on first use.
			try
			{
				bExpertenmodus = MainForm.App.GetCurrentPersistManager().kosimPersistUser.Option.Expertenmodus
					|| MainForm.App.GetCurrentPersistManager().kosimPersistUser.Option.ExpertenmodusIntern;
			}
			catch { }
		}

		protected void SetKosimProjectModified()
		{
			// Throws if no current project exists; there is no null check.
			MainForm.App.GetCurrentKosimProject().IsModified = true;
		}

		protected void InitBool()
		{
			// an is true as soon as at least one Stoffgroessen row exists, and false on an empty
			// table.
			an = KosimProject.inventoryManager.dsKosimInventory.Stoffgroessen.Count > 0;
			ao = Simulationsgrunddaten.Ganglinienausgabe(ref KosimProject.inventoryManager);
			bStatischerRueckstau = Simulationsgrunddaten.StatischerRueckstau(ref KosimProject.inventoryManager);

			CheckExpertenmodus();
		}
		public virtual void Toggle()
		{

		}
		public virtual KosimHelpID GetHelpTopic()
		{
			return KosimHelpID.NodeTopic;
		}
	}

}
