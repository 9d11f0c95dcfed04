/*
 * Handles drops onto one grid or list cell, plus pointer hover, using the static
 * DragHandler.itemBeingDragged as the item in flight. slotType 2 is a bin: the dropped item is
 * reported through INewObjToGrid.Deleted and destroyed, and an item named 10 first asks its list
 * for a replacement. Other slots accept a drop only when empty and when the item's name suits the
 * slot type. They then reparent the item and report through IHasChanged, with 1 for items named 10
 * and 0 otherwise. Hovering in or out asks the hierarchy to reset all grids.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// For Grid
/// </summary>
public class Slot : MonoBehaviour, IDropHandler, IPointerEnterHandler, IPointerExitHandler
{
    public int slotType;
    private Image image;

    /// <summary>
    /// The slot counts as empty when its single child and the dragged item form the pair named 5
    /// and 10, in either order; otherwise any child makes it occupied. The getter reads
    /// itemBeingDragged, so a drag must be in progress whenever the slot has children.
    /// </summary>
    public GameObject item
    {
        get
        {
            if (transform.childCount > 0)
            {
                if (transform.childCount == 1 && (DragHandler.itemBeingDragged.transform.gameObject.name == "10" || DragHandler.itemBeingDragged.transform.gameObject.name == "5"))
                {
                    //prevent dragging in the return area
                    if ((transform.GetChild(0).gameObject.name == "5" && DragHandler.itemBeingDragged.transform.gameObject.name == "10") || (transform.GetChild(0).gameObject.name == "10" && DragHandler.itemBeingDragged.transform.gameObject.name == "5"))
                    {
                        return null;
                    }
                }
                return transform.GetChild(0).gameObject;
            }
            return null;
        }
    }
    
    void smSupportItems()
    {
    }
    public void OnDrop(PointerEventData eventData)
    {
        if (DragHandler.itemBeingDragged)
        {
            if (slotType == 2)
            {//delete
                //Placed in Bin
                ExecuteEvents.ExecuteHierarchy<INewObjToGrid>(gameObject, null, (x, y) => x.Deleted(
                                    int.Parse(string.Empty + DragHandler.itemBeingDragged.transform.gameObject.name),
                                    string.Empty + DragHandler.itemBeingDragged.transform.parent.name));
                if (DragHandler.itemBeingDragged.transform.gameObject.name == "10")
                {
                    InventrySMData item = DragHandler.itemBeingDragged.transform.gameObject.GetComponent<InventrySMData>();
                    item.isChanged = false;//item came from ui and not from grid
                    //make the canvas parent must make current game trans as the parent
                    DragHandler.itemBeingDragged.transform.gameObject.transform.parent = item.parentObj.transform;
                    item.SetPoss();
                    Destroy(DragHandler.itemBeingDragged.transform.gameObject);
                }
                else {
                    Destroy(DragHandler.itemBeingDragged.transform.gameObject);
                }
            }
            else if (item == false)
            {
                // Type 0 takes any name except 5 and 10, type 1 takes only 5 and type 4 takes only
                // 10; because && binds tighter than ||, the type 1 and type 4 tests are separate
                // alternatives.
                if ((slotType == 0 && DragHandler.itemBeingDragged.name != "5" && DragHandler.itemBeingDragged.name != "10")
                   || (slotType == 1 && DragHandler.itemBeingDragged.name == "5"
                || slotType == 4 && DragHandler.itemBeingDragged.name == "10"))
                {
                    DragHandler.itemBeingDragged.transform.SetParent(transform);
                    if (DragHandler.itemBeingDragged.transform.name == "10")
                    {
                        // The second comma-separated part of the slot's name is read as the grid
                        // position; a slot named 3,7 stores 7.
                        string[] posfromTag = transform.name.Split(',');
                        InventrySMData item = DragHandler.itemBeingDragged.transform.gameObject.GetComponent<InventrySMData>();
                        item.SMPoss = System.Convert.ToInt32(posfromTag[1]);
                        item.isChanged = true;//item came from grid on destroy he doesnt need of change
                    }
                    if (DragHandler.itemBeingDragged.gameObject.name != "10")
                    {
                        ExecuteEvents.ExecuteHierarchy<IHasChanged>(gameObject, null, (x, y) => x.HasChanged(0));
                    }
                    else {
                        ExecuteEvents.ExecuteHierarchy<IHasChanged>(gameObject, null, (x, y) => x.HasChanged(1));                     
                    }
                }
            }
        }
    }

    public void OnPointerEnter(PointerEventData eventData)//over
    {
        ExecuteEvents.ExecuteHierarchy<INewObjToGrid>(gameObject, null, (x, y) => x.ResetGrids());//calls aLL GRIDS TO RESET        
        // Only type 0 slots tint, and only while a drag is active.
        if (slotType == 0 && DragHandler.itemBeingDragged != null)//is return area
        {
            image.color = new Color(1f, 1f, 1f, 1f);
        }
    }


    public void OnPointerExit(PointerEventData eventData)
    {
        ExecuteEvents.ExecuteHierarchy<INewObjToGrid>(gameObject, null, (x, y) => x.ResetGrids());//calls aLL GRIDS TO RESET        
    }

    void Awake()
    {
        // Cached for hover tinting, so a type 0 slot needs an Image component.
        image = GetComponent<Image>();
    }
}
