using UnityEngine;

/// <summary>
/// Per-enemy stat holder on the enemy's GameObject. Fields are plain public values that start at
/// zero unless set elsewhere.
/// </summary>
public class EnemyValues : MonoBehaviour
{
	public float Health;
	public float Damage ;
	public float MovementSpeed;
	public float Range;
	public float GrenadeRange;
	public int ClipSize;
	public float Accuracy;
	public float GrenadeDamage;
	public float Radius;
	public int BoseAttackRate;
	public int MudGolemAttackCount;
	public int LeechAttackCount;
	public int ElderGodAttackCount;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
