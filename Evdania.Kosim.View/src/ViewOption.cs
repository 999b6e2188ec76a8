/*
 * Holds the program options as plain auto-properties on a DynamicTypeDescriptor; the initializers
 * give the values a new instance starts with. Properties marked Browsable(false) are left out by
 * standard property browsers but are read and written like the rest. HilfeTyp is shown and edited
 * through HilfeTypConverter.
 */
using System.ComponentModel;
using Evdania.Kosim.Data.Inventory;
using Evdania.Kosim.Data.Process;
using Evdania.Kosim.Misc;
using Evdania.Kosim.Misc.CustomControls.ApplicationBlocks;

namespace Evdania.Kosim.View
{
	/// <summary>
	/// Programmoptionen des Benutzerprofils (Texte in BaseInfoResX/ViewOption).
	/// </summary>
	public class ViewOption : DynamicTypeDescriptor
	{
		public int CountMRU { get; set; } = 4;
		[Browsable(false)] public float ZoomFaktor { get; set; } = 1f;
		public PositionKind DirectionNewElements { get; set; } = PositionKind.Bottom;
		public PositionKind LabelposNewElements { get; set; } = PositionKind.Right;
		public LabelKind LabelsizeNewElements { get; set; } = LabelKind.MinLabel;
		/// <summary>
		/// Has no initializer, so a new instance starts at the enum's zero value, while the user
		/// setting Option_DefaultTransporttypKind defaults to Haltung.
		/// </summary>
		public TransporttypKind DefaultTransporttypKind { get; set; }
		public bool ShowCommentLayer { get; set; } = true;
		public ESprache LabelSprache { get; set; }
		[TypeConverter(typeof(HilfeTypConverter))] public HelpType HilfeTyp { get; set; }
		public bool StarthilfeAnzeigen { get; set; } = true;
		public bool Expertenmodus { get; set; }
		[Browsable(false)] public bool ExpertenmodusIntern { get; set; }
		public bool CreateDSNFile { get; set; }
		public bool CreateFirebirdDB { get; set; }
		[Browsable(false)] public bool BeispielKopiert { get; set; }
		public bool HtmlgenerierungUnterdruecken { get; set; }
		public bool AusgabeOhneEinstau { get; set; }
		public bool AusgabeOhneJahreswerte { get; set; }
		public bool AusgabeLfdDatei { get; set; }
		public bool LfdAusgabe { get; set; }
		public bool SimMemory { get; set; }
		public bool SimulationCSV { get; set; }
		public Evdania.Kosim.Data.Process.TypAusgabeProcessKind TypAusgabeProzess { get; set; }
		public SortierungKind Sortierung { get; set; }
		public bool CheckNewVersion { get; set; }
		public bool CheckPatch { get; set; }

		/// <summary>
		/// Returns empty text instead of the type name that object.ToString would give, so a
		/// display of the whole instance shows nothing.
		/// </summary>
		public override string ToString()
		{
			return string.Empty;
		}
	}
}
