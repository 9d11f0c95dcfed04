using UnityEngine.EventSystems;

/// <summary>
/// Told by a slot or a dragged item that a grid's content changed (0 the defence grid, 1 the squad grid).
/// </summary>
public interface IHasChanged : IEventSystemHandler
{
    void HasChanged(int type);
}
