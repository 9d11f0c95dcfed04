/*
 * Switches a character between animated and ragdoll physics when it dies. setWithAnimation stores
 * the hit direction and kill type. A coroutine then plays a death trigger, waits, and turns on
 * physics with a random push on every rigidbody. That push starts a second pass, which later makes
 * the colliders triggers under heavy drag and finally makes the bones kinematic again and
 * deactivates the object. OnEnable and OnDisable restore kinematic bones with the Animator on, so
 * a reused object starts out animated.
 */
using System.Collections;
using UnityEngine;

public class RagDoll : MonoBehaviour
{
	public int killedType = 0;
	public int isFlameThrower = 0;
	public ParticleSystem burnParticle;
	private Animator ragdollAnimator;
	/// <summary>
	/// A 0.1 second wait between the death trigger and the switch to physics.
	/// </summary>
	private WaitForSeconds oneSec = new WaitForSeconds(0.1f);
	private WaitForSeconds showRagDoll = new WaitForSeconds(5f);
	private WaitForSeconds flame = new WaitForSeconds(0.5f);
	private WaitForSeconds showRagDollHide = new WaitForSeconds(2f);
	private Vector3 directionOfHit = Vector3.zero;
	private int doFireEffect = 1;
	private Rigidbody[] bodyArray;
	public GameObject bloodEffect;
	public int ragDollType;
	private void getAnimator()
	{
		if ((Object)ragdollAnimator == (Object)null)
		{
			ragdollAnimator = GetComponent<Animator>();
		}
	}
	/// <summary>
	/// isKinematic true means animated: the Animator is enabled only together with kinematic
	/// bodies. With gravity on, each body gets directionOfHit times a random 150 to 250, so (0,
	/// 1.2, 0.2) gives up to (0, 300, 50).
	/// </summary>
	private void getRagDollDetails(bool isKinematic, bool useGravity)
	{
		getAnimator();
		bodyArray = GetComponentsInChildren<Rigidbody>();
		for (int i = 0; i < bodyArray.Length; i++)
		{
			bodyArray[i].useGravity = useGravity;
			bodyArray[i].isKinematic = isKinematic;
			bodyArray[i].velocity = Vector3.zero;
		}
		if ((Object)ragdollAnimator != (Object)null)
		{
			ragdollAnimator.enabled = isKinematic;
		}
		// Reset calls with gravity off stop here, so only the switch to ragdoll pushes bodies and
		// starts the cleanup pass.
		if (!useGravity)
		{
			return;
		}
		for (int j = 0; j < bodyArray.Length; j++)
		{
			if (killedType == 0)
			{
				bodyArray[j].AddForce(directionOfHit * Random.Range(150f, 250f));
			}
			else if (killedType == 10)
			{
				bodyArray[j].AddForce(directionOfHit * Random.Range(150f, 250f));
			}
			else if (killedType == 11)
			{
				bodyArray[j].AddForce(directionOfHit * Random.Range(150f, 250f));
			}
			else
			{
				bodyArray[j].AddForce(directionOfHit * Random.Range(150f, 250f));
			}
		}
		StopCoroutine(ragdollGiveForce(1));
		StartCoroutine(ragdollGiveForce(1));
	}
	private void killedByBurn(int option)
	{
		if ((Object)burnParticle != (Object)null)
		{
			if (option == 1)
			{
				burnParticle.gameObject.SetActive(true);
			}
			else
			{
				burnParticle.gameObject.SetActive(false);
			}
		}
	}
	private void playAnimWith(string name)
	{
		ragdollAnimator.SetTrigger(name);
	}
	private void killedByfireAction()
	{
		killedByBurn(1);
		playAnimWith("Shoot");
	}
	/// <summary>
	/// Drag 5 and trigger colliders slow the ragdoll and stop it colliding with anything;
	/// getRagDollDetailsShow undoes both.
	/// </summary>
	private void getRagDollDetailsHide(bool isKinematic, bool useGravity)
	{
		bodyArray = GetComponentsInChildren<Rigidbody>();
		for (int i = 0; i < bodyArray.Length; i++)
		{
			bodyArray[i].drag = 5f;
			bodyArray[i].velocity = Vector3.zero;
			if ((bool)(Object)bodyArray[i].GetComponent<BoxCollider>())
			{
				bodyArray[i].GetComponent<BoxCollider>().isTrigger = true;
			}
			if ((bool)(Object)bodyArray[i].GetComponent<CapsuleCollider>())
			{
				bodyArray[i].GetComponent<CapsuleCollider>().isTrigger = true;
			}
			if ((bool)(Object)bodyArray[i].GetComponent<SphereCollider>())
			{
				bodyArray[i].GetComponent<SphereCollider>().isTrigger = true;
			}
		}
	}
	private void getRagDollDetailsShow()
	{
		bodyArray = GetComponentsInChildren<Rigidbody>();
		for (int i = 0; i < bodyArray.Length; i++)
		{
			bodyArray[i].drag = 0f;
			bodyArray[i].velocity = Vector3.zero;
			if ((bool)(Object)bodyArray[i].GetComponent<BoxCollider>())
			{
				bodyArray[i].GetComponent<BoxCollider>().isTrigger = false;
			}
			if ((bool)(Object)bodyArray[i].GetComponent<CapsuleCollider>())
			{
				bodyArray[i].GetComponent<CapsuleCollider>().isTrigger = false;
			}
			if ((bool)(Object)bodyArray[i].GetComponent<SphereCollider>())
			{
				bodyArray[i].GetComponent<SphereCollider>().isTrigger = false;
			}
		}
	}
	/// <summary>
	/// Option 0 plays the reaction chosen by isFlameThrower or killedType, then enables physics.
	/// Option 1 waits 5 s (10 s for a flame thrower), hides the ragdoll, and after 2 s more
	/// deactivates it unless ragDollType is 1 or isFlameThrower is 5.
	/// </summary>
	private IEnumerator ragdollGiveForce(int option)
	{
		if (option == 0)
		{
			if (doFireEffect == 1 && (Object)ragdollAnimator != (Object)null)
			{
				if (isFlameThrower == 1)
				{
					playAnimWith("Shoot");
					// Burn particles appear 0.5 s after the trigger, and physics follows 0.1 s
					// later.
					yield return flame;
					killedByBurn(1);
				}
				else if (killedType == 2)
				{
					killedByfireAction();
					// This 5 s hold means physics starts about 5.1 s after the hit for killedType
					// 2.
					yield return showRagDoll;
				}
				else if (killedType == 3)
				{
					playAnimWith("holdWalk");
				}
				else if (killedType == 101)
				{
					playAnimWith("BayonetAttack");
				}
				else
				{
					playAnimWith("AimWalk");
				}
			}
			yield return oneSec;
			getRagDollDetails(false, true);
		}
		else
		{
			yield return showRagDoll;
			if (isFlameThrower == 1)
			{
				yield return showRagDoll;
			}
			if (Application.loadedLevelName != "Special_FrenchTown")
			{
				if (ragDollType != 1)
				{
					getRagDollDetailsHide(false, false);
				}
			}
			else
			{
				// Deactivating here also ends this coroutine, so the steps after it do not run on
				// this level.
				base.gameObject.SetActive(false);
			}
			yield return showRagDollHide;
			if (isFlameThrower != 5 && ragDollType != 1)
			{
				getRagDollDetails(true, false);
				base.gameObject.SetActive(false);
			}
		}
	}
	/// <summary>
	/// Hides blood and flame and makes the bones kinematic again, so a reused object doesn't keep
	/// ragdoll state.
	/// </summary>
	private void OnDisable()
	{
		if ((bool)(Object)bloodEffect)
		{
			bloodEffect.SetActive(false);
		}
		if ((bool)(Object)burnParticle)
		{
			burnParticle.gameObject.SetActive(false);
		}
		getRagDollDetails(true, false);
	}
	private void OnEnable()
	{
		// getRagDollDetailsShow runs last, so colliders are solid and drag is zero even when the
		// object was disabled in the middle of the cleanup pass.
		getRagDollDetails(true, false);
		if ((Object)ragdollAnimator == (Object)null)
		{
			ragdollAnimator = GetComponent<Animator>();
		}
		ragdollAnimator.enabled = true;
		getRagDollDetailsShow();
	}
	/// <summary>
	/// Builds a direction from where the given position lies, not from its size: y is always 1 to
	/// 1.5, and x and z point away from the position, for example x between -0.5 and -0.1 when the
	/// position has the larger x.
	/// </summary>
	private Vector3 getGrenadeHitImpact(Vector3 grenadePosition)
	{
		float x = Random.Range(0.1f, 0.5f);
		float y = Random.Range(1f, 1.5f);
		float z = Random.Range(0.1f, 0.25f);
		if (grenadePosition.x > base.gameObject.transform.position.x)
		{
			x = Random.Range(-0.1f, -0.5f);
		}
		if (grenadePosition.z > base.gameObject.transform.position.z)
		{
			z = Random.Range(-0.1f, -0.5f);
		}
		Vector3 result = new Vector3(x, y, z);
		return result;
	}
	/// <summary>
	/// Works like getGrenadeHitImpact, but the result's x is always 0, and it also shows
	/// bloodEffect for 1 s.
	/// </summary>
	private Vector3 tailHitImpact(Vector3 grenadePosition)
	{
		bloodEffect.SetActive(true);
		Invoke("OFFBloodEffect", 1f);
		float x = Random.Range(0.1f, 0.5f);
		float y = Random.Range(1f, 1.5f);
		float z = Random.Range(0.1f, 0.25f);
		if (grenadePosition.x > base.gameObject.transform.position.x)
		{
			x = Random.Range(-0.1f, -0.5f);
		}
		if (grenadePosition.z > base.gameObject.transform.position.z)
		{
			z = Random.Range(-0.1f, -0.5f);
		}
		Vector3 result = new Vector3(0f, y, z);
		return result;
	}
	private void OFFBloodEffect()
	{
		bloodEffect.SetActive(false);
	}
	/// <summary>
	/// killedBy 1 and 200 treat forceNeedToAdd as a position and derive the direction from it; any
	/// other value uses it as the direction. The coroutine starts only while the object is active,
	/// since Unity cannot start coroutines on inactive objects.
	/// </summary>
	public void setWithAnimation(AnimatorStateInfo animation, Vector3 forceNeedToAdd, int killedBy)
	{
		directionOfHit = forceNeedToAdd;
		killedType = killedBy;
		if (killedBy == 1)
		{
			directionOfHit = getGrenadeHitImpact(forceNeedToAdd);
		}
		if (killedBy == 200)
		{
			directionOfHit = tailHitImpact(forceNeedToAdd);
		}
		if (base.gameObject.activeSelf)
		{
			StopCoroutine(ragdollGiveForce(0));
			StartCoroutine(ragdollGiveForce(0));
		}
	}
	public void ShootNow()
	{
	}
	public void ShootEnd()
	{
	}
	public void walkStatus(int walkStatus)
	{
	}
	public void ThroughGrenade(int option)
	{
	}
	public void BayonetAttack()
	{
	}
	public void BarbWireKill()
	{
	}
	public void ShamblerMoveStatus()
	{
	}
	public void ZnEnemyAttack()
	{
	}
	public void ReloadEventChecks(int type)
	{
	}
	private void ShotGunBulletLoad()
	{
	}
	private void EndClimbAnim()
	{
	}
	private void HeavyReload()
	{
	}
}
