/*
 * Lets a UI image be dragged with the mouse and then reports the drag to handlers up its
 * hierarchy. OnBeginDrag records where the image started and swaps its sprite. OnDrag makes it
 * follow the pointer. OnEndDrag snaps it back to the start position and, depending on whether its
 * parent name is in a fixed list, restores or keeps the sprite. It then notifies INewObjToGrid and
 * IHasChanged handlers.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class DragHandler : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
{
	
	/// <summary>
	/// Shared by all instances: set when any drag begins and cleared when it ends.
	/// </summary>
	public static GameObject itemBeingDragged;
	Vector3 startPosition;
	Transform startParent;
	public Sprite activeSprite;
    Sprite startSprite;
    Image image;
    string parentNameAtSatrt;

    public void OnBeginDrag(PointerEventData eventData)
	{
		itemBeingDragged = gameObject;
		startPosition = transform.position;
		startParent = transform.parent;
        // Compared at end of drag with the then-current parent to detect a move out of a listed
        // parent.
        parentNameAtSatrt = startParent.gameObject.name;

        image = GetComponent<Image>();
        string[] values = parentNameAtSatrt.Split('_');
        // Items named "10", as TempPrefabCreated names them, keep their sprite; others switch to
        // activeSprite.
        if (transform.name != "10")
        {
            startSprite = image.sprite;
            image.sprite = activeSprite;
        }
        image.color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
		// Lets pointer raycasts reach drop targets beneath the dragged image.
		GetComponent<CanvasGroup>().blocksRaycasts = false;
        string searchString = string.Empty + gameObject.name;
        int num = 0;
        // TryParse leaves num at 0 for a non-numeric name, so "Mine" reports 0 and "7" reports 7.
        if (int.TryParse(searchString, out num))
        {
            num = num;
        }
        // Invoked on the nearest object, from this one upward, that implements INewObjToGrid.
        ExecuteEvents.ExecuteHierarchy<INewObjToGrid>(gameObject, null, (x, y) => x.DragStarted(num));
    }

	public void OnDrag(PointerEventData eventData)
	{
        transform.position = Input.mousePosition;
    }

    /// <summary>
    /// Exact, case-sensitive match against the fixed names.
    /// </summary>
    bool checkObjectNameMatches(string asked)
    {
        bool result = false;
        string[] messages = { "BarbWire", "Mine", "TankBlocker", "Spare3", "Spare4", "Spare5", "Spare6", "Spare7", "Spare8", "Spare9", "SM" };
        for (int i=0;i<messages.Length;i++)
        {
            if (asked == messages[i])
            {
                result = true;
                break;
            }

        }

        return result;
    }
    public void OnEndDrag(PointerEventData eventData)
	{

		

		GetComponent<CanvasGroup>().blocksRaycasts = true;
		// Position resets even if a drop target reparented the object.
		transform.position = startPosition;

        // Fires only when the drag began under a listed parent and ended under an unlisted one.
        if ((checkObjectNameMatches(parentNameAtSatrt) == true ) && (checkObjectNameMatches(transform.parent.gameObject.name) == false))
        {
            string searchString = string.Empty + gameObject.name;
            int num = 0;
            if (int.TryParse(searchString, out num))
            {
                num = num;
            }
            ExecuteEvents.ExecuteHierarchy<INewObjToGrid>(gameObject, null, (x, y) => x.NewObjToGrid(false, num));
            parentNameAtSatrt = "XXXX";
        }
        if (checkObjectNameMatches(transform.parent.gameObject.name))
        {
            image.sprite = startSprite;
            image.color = new Color(1.0f, 1.0f, 1.0f, .1f);
        }
        // Handlers receive 1 for "10" items and 0 for all others.
        if (itemBeingDragged.gameObject.name != "10")
        {
            ExecuteEvents.ExecuteHierarchy<IHasChanged>(gameObject, null, (x, y) => x.HasChanged(0));
        }
        else
        {
            ExecuteEvents.ExecuteHierarchy<IHasChanged>(gameObject, null, (x, y) => x.HasChanged(1));
        }
        itemBeingDragged = null;

    }
}
