/*
 * Holds inspector-assigned references to the store UI, subcategory, JSON and database controllers.
 */
using UnityEngine;

public class CommonController : MonoBehaviour {
    public StoreUICtrl StoreUiCtrl;
    public StoreSubCategoryCtrl SubCategoryCtrl;
    public StoreJson StoreJsonCtrl;
    public StoreDataBase StoreDataBaseCtrl;

	// Use this for initialization
	void Start () {
		
	}
}
