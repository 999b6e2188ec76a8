/*
 * Editors that the property grid calls to change a value. Drop-down editors derive from
 * DropDownEditor, which builds a control from the current value. It closes the drop-down at the
 * control's first change signal and returns the control's value only if such a signal came.
 * ListSelectEditor fills that control with names, some of them read from the shared inventory in
 * KosimProject.inventoryManager. Modal editors derive from DialogEditor, which hands the editor
 * service to Edit. Most of them open a form on the description object and return that same object,
 * and KennlinieEditor also raises the curve's change events after OK.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using Evdania.Kosim.Data.GaitSeries;
using Evdania.Kosim.Data.Inventory;
using Evdania.Kosim.Misc;

namespace Evdania.Kosim.View
{
	/// <summary>
	/// Drop-down-Editor des PropertyGrids: zeigt ein Auswahl-Control und übernimmt dessen Wert, wenn es einen meldet.
	/// </summary>
	public abstract class DropDownEditor<TControl> : UITypeEditor where TControl : Control
	{
		/// <summary>
		/// Makes the grid show a drop-down button for the property.
		/// </summary>
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			return UITypeEditorEditStyle.DropDown;
		}

		/// <summary>
		/// The three hooks a subclass supplies: build the control from the current value, read the
		/// chosen value, and attach the handler to the control's change event.
		/// </summary>
		protected abstract TControl CreateControl(ITypeDescriptorContext context, object value);
		protected abstract object GetValue(TControl control);
		protected abstract void AddValueChanged(TControl control, EventHandler handler);

		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			// Without a provider or editor service nothing can be shown, and the value comes back
			// unchanged.
			IWindowsFormsEditorService edSvc = provider == null ? null : (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
			if (edSvc == null) return value;
			TControl control = CreateControl(context, value);
			bool changed = false;
			// The first change signal marks the edit and closes the drop-down. DropDownControl
			// returns only when the drop-down is closed, so if the user closes it another way, the
			// original value is returned.
			AddValueChanged(control, (s, e) => { changed = true; edSvc.CloseDropDown(); });
			edSvc.DropDownControl(control);
			return changed ? GetValue(control) : value;
		}
	}

	/// <summary>Auswahl aus einer Liste von Bezeichnungen.</summary>
	public abstract class ListSelectEditor : DropDownEditor<ListBox>
	{
		protected abstract string[] GetItems(ITypeDescriptorContext context);

		protected override ListBox CreateControl(ITypeDescriptorContext context, object value)
		{
			ListBox lb = new ListBox { BorderStyle = BorderStyle.None };
			lb.Items.AddRange(GetItems(context));
			// Height fits all items plus one row, capped at 300 pixels. With ItemHeight 13, five
			// items give 78, while thirty items give 403 and so 300.
			lb.Height = Math.Min(lb.ItemHeight * (lb.Items.Count + 1), 300);
			// Preselects the entry whose text equals the current value's text; a null value
			// selects nothing.
			lb.SelectedItem = value == null ? null : value.ToString();
			return lb;
		}

		protected override void AddValueChanged(ListBox control, EventHandler handler)
		{
			// Any click counts as a choice, even on the entry already selected, and closes the
			// drop-down.
			control.Click += handler;
		}

		protected override object GetValue(ListBox control)
		{
			// Null when no entry is selected.
			return control.SelectedItem as string;
		}
	}

	public class PeriodeSelectEditor : DropDownEditor<PeriodeSelectControl>
	{
		/// <summary>
		/// The value is cast, so a value of another type throws InvalidCastException; the other
		/// editors here use as and pass null instead.
		/// </summary>
		protected override PeriodeSelectControl CreateControl(ITypeDescriptorContext context, object value) { return new PeriodeSelectControl((PeriodeSelectElement)value); }
		protected override object GetValue(PeriodeSelectControl control) { return control.Periode; }
		protected override void AddValueChanged(PeriodeSelectControl control, EventHandler handler) { control.ValueChanged += handler; }
	}

	public class RegenschreiberSelectEditor : DropDownEditor<RegenschreiberSelectControl>
	{
		/// <summary>
		/// A value that is not a string reaches the control as null.
		/// </summary>
		protected override RegenschreiberSelectControl CreateControl(ITypeDescriptorContext context, object value) { return new RegenschreiberSelectControl(value as string); }
		protected override object GetValue(RegenschreiberSelectControl control) { return control.Stationsname; }
		protected override void AddValueChanged(RegenschreiberSelectControl control, EventHandler handler) { control.ValueChanged += handler; }
	}

	public class ParametersatzTWAbflussspendeSelectEditor : DropDownEditor<ParametersatzTWAbflussspendeSelectControl>
	{
		protected override ParametersatzTWAbflussspendeSelectControl CreateControl(ITypeDescriptorContext context, object value) { return new ParametersatzTWAbflussspendeSelectControl(value as string); }
		protected override object GetValue(ParametersatzTWAbflussspendeSelectControl control) { return control.ParametersatzTWAbflussspende; }
		protected override void AddValueChanged(ParametersatzTWAbflussspendeSelectControl control, EventHandler handler) { control.ValueChanged += handler; }
	}

	/// <summary>Parametersatz Abfluss zur Flächenart des bearbeiteten Elements (Eigenschaft Flaechentyp, sonst befestigt).</summary>
	public class ParametersatzAbflussSelectEditor : DropDownEditor<ParametersatzAbflussControl>
	{
		protected override ParametersatzAbflussControl CreateControl(ITypeDescriptorContext context, object value)
		{
			FlaecheKind kind = default(FlaecheKind);
			// The surface kind is read from a property named Flaechentyp on the edited object,
			// through the type descriptor.
			PropertyDescriptor pd = context == null || context.Instance == null ? null : TypeDescriptor.GetProperties(context.Instance)["Flaechentyp"];
			// Only a property of exactly type FlaecheKind is used; a missing context, instance or
			// property keeps default(FlaecheKind).
			if (pd != null && pd.PropertyType == typeof(FlaecheKind)) kind = (FlaecheKind)pd.GetValue(context.Instance);
			return new ParametersatzAbflussControl(value as string, kind);
		}
		protected override object GetValue(ParametersatzAbflussControl control) { return control.Parametersatz; }
		protected override void AddValueChanged(ParametersatzAbflussControl control, EventHandler handler) { control.ValueChanged += handler; }
	}

	/// <summary>kf-Wert aus der Liste zur Art des Elements (Rigole, Mulde, sonst Regenwasserbehandlung).</summary>
	public class KfWertSelectEditor : DropDownEditor<KfWertControl>
	{
		protected override KfWertControl CreateControl(ITypeDescriptorContext context, object value)
		{
			KosimObjekt.Objekttyp typ = KosimObjekt.Objekttyp.REGENWASSERBEHANDLUNG;
			object instance = context == null ? null : context.Instance;
			// The edited node type chooses the list. RigoleNodeInfo and MuldeNodeInfo get their
			// own object type, while every other instance and a missing context keep
			// REGENWASSERBEHANDLUNG.
			if (instance is RigoleNodeInfo) typ = KosimObjekt.Objekttyp.RIGOLE;
			else if (instance is MuldeNodeInfo) typ = KosimObjekt.Objekttyp.MULDE;
			// A value that is not a double starts the control at 0.0.
			return new KfWertControl(value is double ? (double)value : 0.0, typ);
		}
		protected override object GetValue(KfWertControl control) { return control.KfWert; }
		protected override void AddValueChanged(KfWertControl control, EventHandler handler) { control.ValueChanged += handler; }
	}

	public class StoffgroesseSelectEditor : DropDownEditor<StoffgroesseControl>
	{
		protected override StoffgroesseControl CreateControl(ITypeDescriptorContext context, object value) { return new StoffgroesseControl(value as string); }
		protected override object GetValue(StoffgroesseControl control) { return control.Stoffgroesse; }
		protected override void AddValueChanged(StoffgroesseControl control, EventHandler handler) { control.ValueChanged += handler; }
	}

	/// <summary>Das steuernde Bauwerk aus den Elementen des Systems.</summary>
	public class BauwerkSelectEditor : ListSelectEditor
	{
		protected override string[] GetItems(ITypeDescriptorContext context)
		{
			// Lists the label of every system row, drops null or empty labels and appends the CSB
			// inflow concentration entry last.
			return KosimProject.inventoryManager.dsKosimInventory.KosimSystem
				.Select(r => KosimSystem.GetBezeichnung(ref KosimProject.inventoryManager, r.id)).Where(b => !string.IsNullOrEmpty(b))
				.Concat(new[] { BauwerkSteuerung.CSBZulaufkonzentration }).ToArray();
		}

		protected override ListBox CreateControl(ITypeDescriptorContext context, object value)
		{
			// The base class preselects by text, so the selection is unwrapped to its label first.
			return base.CreateControl(context, value is BauwerkSelectElement ? ((BauwerkSelectElement)value).GetBezeichnung() : null);
		}

		/// <summary>
		/// Builds a new selection rather than changing the old one. The label is the picked text,
		/// and the id is set to the CSB constant when that entry was picked and to the id of the
		/// first system row whose label matches; with neither, the id stays 0.
		/// </summary>
		protected override object GetValue(ListBox control)
		{
			string bezeichnung = control.SelectedItem as string;
			BauwerkSelectElement element = new BauwerkSelectElement();
			element.SetBezeichnung(bezeichnung);
			if (bezeichnung == BauwerkSteuerung.CSBZulaufkonzentration)
				element.SetID(BauwerkSteuerung.IDCSBZulaufkonzentration);
			foreach (KosimInventory.KosimSystemRow r in KosimProject.inventoryManager.dsKosimInventory.KosimSystem)
			{
				if (KosimSystem.GetBezeichnung(ref KosimProject.inventoryManager, r.id) == bezeichnung)
				{
					element.SetID(r.id);
					break;
				}
			}
			return element;
		}
	}

	/// <summary>Ganglinie einer Art (Tages-, Jahresgang) aus den P-Ganglinien des Inventars.</summary>
	public abstract class PGanglinieSelectEditor : ListSelectEditor
	{
		protected abstract PGanglinieTypKind Typ { get; }

		protected override string[] GetItems(ITypeDescriptorContext context)
		{
			// The kind is cast to int to compare with the integer type column, so only rows of
			// this editor's kind are listed, by label.
			return KosimProject.inventoryManager.dsKosimInventory.PGanglinie.Where(r => r.pganglinietyp == (int)Typ).Select(r => r.Bezeichnung).ToArray();
		}
	}

	public class TagesganglinieSelectEditor : PGanglinieSelectEditor
	{
		/// <summary>
		/// Lists daily curves; JahresganglinieSelectEditor below does the same for yearly curves.
		/// </summary>
		protected override PGanglinieTypKind Typ { get { return PGanglinieTypKind.Tagesgang; } }
	}

	public class JahresganglinieSelectEditor : PGanglinieSelectEditor
	{
		protected override PGanglinieTypKind Typ { get { return PGanglinieTypKind.Jahresgang; } }
	}

	/// <summary>Durchmesser des Dränrohrs: keine Liste vorgegeben, der Wert wird eingetippt.</summary>
	public class DraenrohrSelectEditor : UITypeEditor
	{
	}

	/// <summary>Modaler Editor: öffnet einen Dialog und übernimmt dessen Ergebnis bei OK.</summary>
	public abstract class DialogEditor : UITypeEditor
	{
		/// <summary>
		/// Makes the grid show an ellipsis button that opens the editor.
		/// </summary>
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			return UITypeEditorEditStyle.Modal;
		}

		/// <summary>
		/// Called only with a non-null editor service; the returned object becomes the property
		/// value.
		/// </summary>
		protected abstract object Edit(ITypeDescriptorContext context, IWindowsFormsEditorService edSvc, object value);

		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			IWindowsFormsEditorService edSvc = provider == null ? null : (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
			if (edSvc == null) return value;
			return Edit(context, edSvc, value);
		}
	}

	/// <summary>Kennlinie im Kennlinieneditor (027).</summary>
	public class KennlinieEditor : DialogEditor
	{
		protected override object Edit(ITypeDescriptorContext context, IWindowsFormsEditorService edSvc, object value)
		{
			KennlinieDescription kld = value as KennlinieDescription;
			if (kld == null) return value;
			// The form receives the shared inventory, the element, the curve kind, the
			// user-defined flag and the label of the controlling element.
			using (KennlinieForm form = new KennlinieForm(ref KosimProject.inventoryManager, kld.IDBasiselement, kld.Art, kld.Benutzerdefiniert, kld.BezeichnungGesteuertDurch))
			{
				// The curve id is looked up before the dialog opens and handed to the form
				// separately.
				form.IDKennlinie = Kennlinie.GetID(ref KosimProject.inventoryManager, kld.IDBasiselement, kld.Art);
				// Only on OK is the flag copied back and the events raised, with dataChanged true.
				// The flag must be copied first because OnKennlinieChanged puts it into the event
				// arguments.
				if (edSvc.ShowDialog(form) == DialogResult.OK)
				{
					kld.Benutzerdefiniert = form.Benutzerdefiniert;
					kld.OnKennlinieChanged(true);
				}
			}
			// The same description object is returned whether or not the dialog was confirmed.
			return kld;
		}
	}

	/// <summary>Stoffparameter eines Sonderbauwerks im Dialog FormStoffparameterSonderbauwerk.</summary>
	public class StoffparameterSonderbauwerkEditor : DialogEditor
	{
		protected override object Edit(ITypeDescriptorContext context, IWindowsFormsEditorService edSvc, object value)
		{
			StoffparameterSonderbauwerkDescription ssd = value as StoffparameterSonderbauwerkDescription;
			if (ssd == null) return value;
			using (FormStoffparameterSonderbauwerk form = new FormStoffparameterSonderbauwerk(ssd))
			{
				// The dialog result is not checked; the same description is returned in every
				// case.
				edSvc.ShowDialog(form);
			}
			return ssd;
		}
	}

	/// <summary>Leistungsschaltstufen einer Pumpe (027).</summary>
	public class SchaltstufeEditor : DialogEditor
	{
		protected override object Edit(ITypeDescriptorContext context, IWindowsFormsEditorService edSvc, object value)
		{
			SchaltstufeDescription sd = value as SchaltstufeDescription;
			if (sd == null) return value;
			using (LeistungsSchaltstufeForm form = new LeistungsSchaltstufeForm(ref KosimProject.inventoryManager, sd.IDBasiselement))
			{
				// Here too the result is ignored; the form works on the shared inventory for this
				// element id.
				edSvc.ShowDialog(form);
			}
			return sd;
		}
	}

	/// <summary>Werte einer P-Ganglinie im Ganglinieneditor (027, 018).</summary>
	public class PGanglinieEditor : DialogEditor
	{
		protected override object Edit(ITypeDescriptorContext context, IWindowsFormsEditorService edSvc, object value)
		{
			PGanglinieDescription gld = value as PGanglinieDescription;
			if (gld == null) return value;
			// The manager is built for the curve id, kind and preset flag and reads its data
			// before the form opens on it.
			GaitSeriesManager manager = new GaitSeriesManager(ref KosimProject.inventoryManager, gld.IDPGanglinie, gld.Typ, gld.Vorbelegt);
			manager.Read();
			using (GanglinieForm form = new GanglinieForm(ref manager))
			{
				edSvc.ShowDialog(form);
			}
			return gld;
		}
	}

	/// <summary>Monatsfaktoren in einem eigenen Eigenschaftenfenster.</summary>
	public class MonatsfaktorenEditor : DialogEditor
	{
		protected override object Edit(ITypeDescriptorContext context, IWindowsFormsEditorService edSvc, object value)
		{
			// The title is the property's display name, or empty without a descriptor; the window
			// is 320 by 400 and centered on its parent.
			using (Form form = new Form { Text = context != null && context.PropertyDescriptor != null ? context.PropertyDescriptor.DisplayName : "", Width = 320, Height = 400, StartPosition = FormStartPosition.CenterParent })
			{
				// The inner grid edits the value object in place, so the same object is returned
				// after the window closes.
				form.Controls.Add(new PropertyGrid { Dock = DockStyle.Fill, SelectedObject = value, ToolbarVisible = false });
				edSvc.ShowDialog(form);
			}
			return value;
		}
	}

	/// <summary>Regenstation im Dialog FormRegen.</summary>
	public class RegenFolderEditor : DialogEditor
	{
		protected override object Edit(ITypeDescriptorContext context, IWindowsFormsEditorService edSvc, object value)
		{
			// A null value or one of another type opens the dialog on a new RegenstationInfo.
			using (FormRegen form = new FormRegen(value as RegenstationInfo ?? new RegenstationInfo()))
			{
				// The dialog's station replaces the value only when the dialog closed with OK and
				// its Save flag is set; otherwise the old value is returned.
				if (edSvc.ShowDialog(form) == DialogResult.OK && form.Save) return form.Regenstation;
			}
			return value;
		}
	}

	/// <summary>Temperaturdatei auswählen; Ort aus der Datei.</summary>
	public class TemperaturDateiSelector : DialogEditor
	{
		protected override object Edit(ITypeDescriptorContext context, IWindowsFormsEditorService edSvc, object value)
		{
			TemperaturGanglinieInfo info = value as TemperaturGanglinieInfo;
			if (info == null) return value;
			using (OpenFileDialog dlg = new OpenFileDialog())
			{
				if (!string.IsNullOrEmpty(info.Datei)) dlg.FileName = info.Datei;
				// This file dialog is shown directly, not through the editor service.
				if (dlg.ShowDialog() == DialogResult.OK)
				{
					using (Evdania.Kosim.Data.Tools.TemperaturDatei datei = new Evdania.Kosim.Data.Tools.TemperaturDatei(dlg.FileName))
					{
						// Path and location are updated only when the file could be read;
						// otherwise the info keeps its old values and is returned as it was.
						if (datei.Read())
						{
							info.Datei = dlg.FileName;
							info.Ort = datei.Ort;
						}
					}
				}
			}
			return info;
		}
	}
}
