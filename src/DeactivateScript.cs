/*
 * Fires the Idile trigger on the assigned animator after a random delay of zero or one second.
 */
using UnityEngine;

public class DeactivateScript : MonoBehaviour
{
	public Animator aniM;
	public float timeDelay;
    void Start()
    {
        Invoke("DeactivateFn", Random.Range(0, 2));
    }

    void OnEnable()
    {

    }


    void DeactivateFn()
    {
        if (aniM)
        {
			aniM.SetTrigger("Idile");
        }
    }
}
