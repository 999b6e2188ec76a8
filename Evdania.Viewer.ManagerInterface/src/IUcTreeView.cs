/*
 * Write-only settings that a tree view control receives: display mode and viewer manager.
 */
namespace Evdania.Viewer.ManagerInterface
{
    public interface IUcTreeView
    {
        bool IsInterneDarstellung { set; }
        IViewer2Fog ViewerManager { set; }
    }
}
