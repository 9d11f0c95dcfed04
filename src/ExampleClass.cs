/*
 * Scrolls the renderer's main texture sideways each frame, by elapsed time multiplied by
 * scrollSpeed.
 */
using UnityEngine;

public class ExampleClass : MonoBehaviour
{
	public Renderer rend;
	public float scrollSpeed = 0.5f;

	void Start ()
	{
		rend = GetComponent<Renderer>();
	}

	void Update ()
	{
		float offset = Time.time * scrollSpeed;
		rend.material.mainTextureOffset = new Vector2(offset, 0);
	}
}
