namespace Evdania.Kosim.Data.Inventory
{
    /// <summary>
    /// Art der laufenden Prüfung (InventoryManager.checkTypAktuell); im Standardcheck werden auch
    /// die Hinweise der Optimierung ausgegeben.
    /// </summary>
    public enum CheckTypKind
    {
        Standardcheck = 0
    }
}
