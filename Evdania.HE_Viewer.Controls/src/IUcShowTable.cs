namespace Evdania.HE_Viewer.Controls
{
    /// <summary>
    /// Ein Fenster, das eine Tabelle oder Ansicht zeigt (TableInfo.Dialog)
    /// </summary>
    public interface IUcShowTable
    {
    }
}
