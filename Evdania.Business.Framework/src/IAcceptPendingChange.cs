namespace Evdania.Business.Framework
{
    /// <summary>
    /// Raised for each object opened for writing, to confirm that it has no validation errors.
    /// </summary>
    public delegate void AcceptPendingChangeHandler(object sender, AcceptPendingChangeEventArgs e);

    /// <summary>
    /// Interface welches festlegt, dass die Implemetierung einen Event bereitstellt, welches für jede zum Schreiben ins DB geöffnetem Objekt festlegt,
    /// dass es keine Validierungs Fehler gibt.
    /// </summary>
    public interface IAcceptPendingChange
    {
        AcceptPendingChangeHandler PendingChange { get; set; }
    }
}
