using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Test helper that shows a label when two taps begin within 0.5 s.
/// </summary>
public class DoubleTap : MonoBehaviour {

    /// <summary>
    /// TapCount and the other fields are never read; the counting uses tapCount instead.
    /// </summary>
    int TapCount; 

    public float MaxDubbleTapTime;

    float NewTime;

    public Text TestText;

    float doubleTapTimer = 0;
    int tapCount = 0;

    // Use this for initialization
    void Start () {

        //on start, our tap count is 0
        TapCount = 0;
	
	}
	
	// Update is called once per frame
	void Update () {

        //unity mobile touch input
        if (Input.touchCount == 1)
        {
            //check for touch
            if (Input.GetTouch(0).phase == TouchPhase.Began)
            {
                tapCount += 1;
            }
        }
        if (tapCount > 0)
        {
            doubleTapTimer += Time.deltaTime;
        }
        // A double tap resets the counter, so a third tap starts a new pair.
        if (tapCount >= 2)
        {
            TestText.text = " Dubble tap";
            doubleTapTimer = 0;
            tapCount = 0;
        }

        if (doubleTapTimer > 0.5f)
        {
            doubleTapTimer = 0;
            tapCount = 0;
        }
    }
}
