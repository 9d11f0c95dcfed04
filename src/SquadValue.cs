using UnityEngine;

/// <summary>
/// Per-soldier combat values, set in the inspector. No behaviour runs here.
/// </summary>
public class SquadValue : MonoBehaviour
{
    public float Health;
    public float Damage;
    public float Range;
    public float ClipSize;
    public float GrenadeDamage;
    public float Radius;
    // Start is called before the first frame update
    void Start()
    {

    }
}
