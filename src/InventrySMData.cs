/*
 * Holds a draggable squad item's index, grid position and list box; SetPoss asks the owning
 * InventerySMList to create a replacement prefab for that index and list box.
 */
using UnityEngine;

public class InventrySMData : MonoBehaviour {
    [HideInInspector]
    public int sMIndex;
    [HideInInspector]
    public int SMPoss; //used for grids
    public int listBoxNo;
    [HideInInspector]
    public bool isChanged = false;
    public GameObject parentObj;//listbox obj
    private Vector3 startposs;//init canvas poss
    void Start()
    {
        startposs = this.transform.localPosition;
    }
    public void SetPoss()
    {
        InventerySMList smList = parentObj.GetComponent<InventerySMList>();
        smList.TempPrefabCreated(this.sMIndex, parentObj, this.listBoxNo);//for new use
    }
}
