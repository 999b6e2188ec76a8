/*
 * A dialog that shows message lines in a read-only, scrollable, unwrapped text box. Callers pass
 * the lines through SetMessages before showing it. When shown modally, its OK button closes it
 * with DialogResult.OK.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace Evdania.Kosim.View
{
	/// <summary>Zeigt eine Liste von Meldungen (z. B. die Fehler beim Einfügen in die Tabelle).</summary>
	public class FormTextMeldungen : Form
	{
		private readonly TextBox text = new TextBox { Dock = DockStyle.Fill, Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, WordWrap = false };

		public FormTextMeldungen()
		{
			Text = "KOSIM";
			Width = 600;
			Height = 400;
			StartPosition = FormStartPosition.CenterParent;
			Button ok = new Button { Text = "OK", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
			// The fill-docked text box is added before the bottom-docked button, so the button is
			// docked first and the text box takes the space that is left.
			Controls.Add(text);
			Controls.Add(ok);
			AcceptButton = ok;
		}

		public void SetMessages(List<string> messages)
		{
			text.Lines = messages.ToArray();
		}
	}
}
