using UnityEngine.EventSystems;

/// <summary>
/// Told by the grid slots and dragged items when an item is dropped, deleted, starts a drag or the
/// grids must reset their highlight.
/// </summary>
public interface INewObjToGrid : IEventSystemHandler
{
    void NewObjToGrid(bool directDelete, int type);
    void Deleted(int type, string parentName);
    void DragStarted(int type);
    void ResetGrids();
}
