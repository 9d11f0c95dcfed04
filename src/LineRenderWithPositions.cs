/*
 * Keeps a LineRenderer's vertices on a set of transforms. Start sizes the line to the array once,
 * and Update copies each transform's world position every frame.
 */
using UnityEngine;

[RequireComponent(typeof(LineRenderer))]
public class LineRenderWithPositions : MonoBehaviour {

    public Transform[] positions;
    LineRenderer lineRenderObj;

    // Use this for initialization
    void Start()
    {
        lineRenderObj = this.GetComponent<LineRenderer>();
        lineRenderObj.SetVertexCount(positions.Length);
    }

    // Update is called once per frame
    void Update () {
        for (int i = 0; i < positions.Length; i++) {
            lineRenderObj.SetPosition(i, positions[i].position);
        }
    }
}
