/*
 * Turns finished horizontal swipes into an event: 1 for a leftward swipe and 0 for a rightward
 * one. Touches on mobile and the left mouse button elsewhere record start and end points, and
 * checkSwipeDir judges direction and start position against fractions of the screen size.
 * setSwipeStatus turns detection on after a short delay, turns it off at once, or blocks swipes
 * starting in the bottom band.
 */
using System;
using UnityEngine;

public class SwipeAction : MonoBehaviour
{
    bool swipeStatus;
    bool swipeAreaBlocked;
    float xPosition;

    Vector2 firstPressPos;
    Vector2 secondPressPos;
    Vector2 currentSwipe;

    public delegate void swipeDelegate0(int function);
    public event swipeDelegate0 swipe0;

    // Use this for initialization
    void Start()
    {
        swipeStatus = false;
    }

    void callFunction(int option)
    {
        if (swipe0 != null)
            swipe0(option);
    }

    void checkSwipeDir()
    {
        currentSwipe = new Vector2(secondPressPos.x - firstPressPos.x, secondPressPos.y - firstPressPos.y);
        // A tap with no movement leaves a zero vector, which passes neither direction test.
        currentSwipe.Normalize();


        float screenDefaultWidthFactor = 3.2f;
        float screenDefaultHightFactor = 5.0f;
        float rightCad = 4.7f;


        // A nearly horizontal leftward swipe counts only if it starts inside a middle band; on a
        // 1080 px wide screen, that band runs from x = 337.5 to 1080 - 229.8 = 850.2.
        if (currentSwipe.x < -0.95f && firstPressPos.x > Screen.width / screenDefaultWidthFactor && firstPressPos.x < Screen.width - (Screen.width / rightCad))
        {
            // When blocked, swipes starting in the bottom fifth of the screen are ignored, since
            // screen y counts up from the bottom.
            if ((firstPressPos.y > Screen.height / screenDefaultHightFactor && swipeAreaBlocked) || !swipeAreaBlocked)
            {
                callFunction(1);
                // Returning here means one swipe never raises both events.
                return;
            }
        }

        // A rightward swipe has no right-side limit on where it starts.
        if (currentSwipe.x > 0.95f && firstPressPos.x > Screen.width / screenDefaultWidthFactor)
        {
            if ((firstPressPos.y > Screen.height / screenDefaultHightFactor && swipeAreaBlocked) || !swipeAreaBlocked)
            {
                callFunction(0);
            }
        }       
    }

    void swipeWithMouse()
    {
        if (Input.GetMouseButtonDown(0))
        {
            firstPressPos = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
        }

        if (Input.GetMouseButtonUp(0))
        {
            secondPressPos = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
            checkSwipeDir();
        }
    }

    void swiped()
    {
        if (Input.touchCount > 0)
        {
            foreach (Touch touch in Input.touches)
            {
                if (touch.phase == TouchPhase.Began)
                {
                    //Is CALLED only once when you touch the surface
                    xPosition = touch.position.x;
                    firstPressPos = new Vector2(touch.position.x, touch.position.y);
                    secondPressPos = firstPressPos;
                }
                else if (touch.phase == TouchPhase.Moved)
                {
                    //Is CALLED ONCE PER TOUCH when you move your finger around the surface
                    float xValueInMove = touch.position.x;

                    // secondPressPos holds the last Moved position. A tap without movement keeps
                    // the start position.
                    secondPressPos = new Vector2(touch.position.x, touch.position.y);
                }
                else if (touch.phase == TouchPhase.Ended)
                {
                    //Is CALLED once per touch WHEN YOU TAKE THE FINGER FROM THE SURFACE
                    checkSwipeDir();
                }
            }
        }
    }

    void Update()
    {
       
        if (swipeStatus)
        {
            if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android)
            {
                swiped();
            }
            else
            {
                swipeWithMouse();
            }
        }
    }

    void afterDelay()
    {
        swipeStatus = true;
    }

    public void setSwipeStatus(int option, bool value)
    {
        if (option == 0)
        {
            if (value)
            {
                // The 0.4 s delay stops the touch that enabled swiping from being read as a swipe.
                Invoke("afterDelay", 0.4f);
            }
            else
            {              
                // Disabling also cancels a pending enable, so a quick on-then-off leaves swiping
                // off.
                CancelInvoke("afterDelay");
                swipeStatus = value;
            }
        }
        else if (option == 1)
        {
            swipeAreaBlocked = value;
        }
    }
}
