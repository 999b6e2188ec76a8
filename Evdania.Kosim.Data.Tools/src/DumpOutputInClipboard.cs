using System.Text;
using System.Windows.Forms;

namespace Evdania.Kosim.Data.Tools
{
    /// <summary>
    /// Ausgabe in die Zwischenablage: der Text wird gesammelt und beim Schließen übergeben.
    /// </summary>
    public class DumpOutputInClipboard : DumpOutputInText
    {
        private StringBuilder sb = new StringBuilder();

        public override bool Open(string output)
        {
            sb.Clear();
            return true;
        }

        protected override void WriteLine(string line)
        {
            sb.AppendLine(line);
        }

        public override void Close()
        {
            if (sb.Length > 0)
                Clipboard.SetText(sb.ToString());
        }
    }
}
