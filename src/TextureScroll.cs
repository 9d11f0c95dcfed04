/*
 * Scrolls the renderer's main texture offset along one axis as elapsed time times a speed.
 */
using UnityEngine;

public class TextureScroll : MonoBehaviour {
	public Renderer rend;
	public float x;
	public float y;
	public bool isXdirection;

    void Start() {
        rend = GetComponent<Renderer>();
    }

    void Update() {
	    
	    if(isXdirection){
		    // Here x is speed and y a fixed offset; x=0.5 at 4 s gives 2.0.
		    float offset = Time.time * x;
		    rend.material.SetTextureOffset("_MainTex", new Vector2(offset, y));
		}
		else{
			// Roles swap: y is speed.
			float offset2 = Time.time * y;
		    rend.material.SetTextureOffset("_MainTex", new Vector2(x, offset2));
		}
	    

        

    }
}
