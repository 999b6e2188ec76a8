namespace Evdania.Kosim.Data.Tools
{
    /// <summary>
    /// Ausgabe in das Protokoll des Programms (<see cref="Evdania.IO.Logger.Log"/>).
    /// </summary>
    public class DumpOutputInLogfile : DumpOutputInText
    {
        public override bool Open(string output)
        {
            return true;
        }

        protected override void WriteLine(string line)
        {
            Evdania.IO.Logger.Log.Message(line);
        }

        public override void Close()
        {
        }
    }
}
