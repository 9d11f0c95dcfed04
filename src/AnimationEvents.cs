/*
 * Relays animation events from an animator on a child object to the StarVampireController on its
 * parent, with each public method forwarding one event to one controller call.
 */
using UnityEngine;

public class AnimationEvents : MonoBehaviour {
    public void AddWeight ()
    {
        transform.parent.GetComponent<StarVampireController>().AddWeightProperties();

    }
    public void ShakeCameraFromAnimator ()
    {
        transform.parent.GetComponent<StarVampireController>().ShakeCamera();
    }

    /// <summary>
    /// Event names map to different controller methods, as Attack calls AttackEnd and AttackMid
    /// calls MiddAttack, so clip events must use these names.
    /// </summary>
    public void Attack ()
    {
        transform.parent.GetComponent<StarVampireController>().AttackEnd();
    }

    public void AttackStart ()
    {
        transform.parent.GetComponent<StarVampireController>().AttackStart();
    }

    public void SquadDead ()
    {
        transform.parent.GetComponent<StarVampireController>().SquadDead();
    }
    public void AttackMid ()
    {
        transform.parent.GetComponent<StarVampireController>().MiddAttack();
    }
    public void BeforeSqaudDead ()
    {
        transform.parent.GetComponent<StarVampireController>().StopBloodEffect();
    }
}
