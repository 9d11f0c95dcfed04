using UnityEngine;

public class FlareCtrl : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Removal is timed from Start, not from startFlare, so the forty seconds run from
        // activation whatever point is chosen.
        Invoke("FlareHide", 40.0f);
    }

    public void startFlare(Vector3 pointToBegin)
    {
        gameObject.transform.position = pointToBegin;
    }

    private void FlareHide()
    {
        Destroy(gameObject);
    }
}
