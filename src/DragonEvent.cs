using UnityEngine;

public class DragonEvent : MonoBehaviour {
    private GameObject cube;
    public Transform center;
    public Vector3 axis = Vector3.up; // rotate around this axis
    public Vector3 desiredPosition; // the relative position to rotate around

    public float radius = 2.0f;

    public float radiusSpeed = 0.5f;

    // angular velocity in revolutions per second
    public float rotationSpeed = 80;

    // Animator Object in Scene
    public Animator dragonObjAnimator;
    public GameObject gasEmitterSys;
    public GameObject gasEmitterSy1;

    void playAnimation(int animNo)
    {
    }

    void intro()
    {
        playAnimation(0);
    }

    void startD()
    {
    }

    /// <summary>
    /// Turns on the second gas emitter only; the first is left as it was.
    /// </summary>
    void delay()
    {
        gasEmitterSy1.SetActive(true);
    }

    // This is for the smoke effect..
    public void dragonAnimEvent(int eventIndex)
    {
        if (eventIndex == 0)
        {
            gasEmitterSys.SetActive(false);
            gasEmitterSy1.SetActive(false);
        }
        else if (eventIndex == 2)
        {
            dragonObjAnimator.SetTrigger("attack0");
        }
    }
}
