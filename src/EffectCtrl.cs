/*
 * Shows short-lived hit, blood, explosion and barbed-wire effects and enemy ragdolls at world
 * points, chosen by the string tag passed to shootEffectsAt or showRagDolls. Each effect kind owns
 * an idle queue of hidden instances and an active queue of shown ones. A show call takes an idle
 * instance, or instantiates one from effectsPrefab through createEffects or createRagDoll and
 * getNewEffect when the idle queue is empty, then positions it, activates it and queues it as
 * active. A per-kind bool then starts one hide coroutine that returns the oldest active instances
 * to the idle queue until none are left. Start prewarms several pools, and createAndPool builds
 * the single-instance tank, golem, leech and smash objects.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class EffectCtrl : MonoBehaviour
{
	/// <summary>
	/// Default parent for pooled effects; blood instances are reparented back here when hidden, so
	/// an idle instance no longer follows the object it was shown on.
	/// </summary>
	public Transform effectsRoot;

	/// <summary>
	/// Prefab table indexed by fixed integers in createEffects, createRagDoll, createAndPool and
	/// Start; changing the order of entries in the inspector changes which prefab each tag spawns.
	/// </summary>
	public GameObject[] effectsPrefab;

	/// <summary>
	/// Parent for hand blood and the chest blood object; hand blood is reparented back here when
	/// hidden.
	/// </summary>
	public Transform charEffectRoot;

	/// <summary>
	/// Turned off three seconds after effectOnCamera starts, which also clears isCameraEffect.
	/// </summary>
	public GameObject cameraEffect;

	/// <summary>
	/// burnOnCamera shows the fire overlay by setting this particle's start alpha to 1 and hides it
	/// again by setting the alpha to 0.
	/// </summary>
	public ParticleSystem fireParticle;

	/// <summary>
	/// otherEffects(0) fires its "shakeCam" trigger, for tank deaths and each shown howitzer
	/// effect.
	/// </summary>
	public Animator camShake;

	/// <summary>
	/// Index of the next free pillBox slot; the PillBox branch of createEffects writes there and
	/// then increments it, and Start resets it to 0.
	/// </summary>
	private int pillBoxAdded;

	/// <summary>
	/// Two-slot array created in Start, filled in order by PillBox requests.
	/// </summary>
	private GameObject[] pillBox;

	/// <summary>
	/// Single instance of prefab 23 made by createAndPool(1); the SmashBlocker tag moves it and
	/// reactivates it, so it needs that call first.
	/// </summary>
	private GameObject smashBlocker;

	/// <summary>
	/// Single chest-blood instance made in Start at a fixed local offset under charEffectRoot;
	/// shown by the CharEffectsChest tag and hidden by hideChestffects.
	/// </summary>
	private GameObject chestBlood;

	/// <summary>
	/// This flag and the bools that follow guard the hide coroutines: each show path starts its
	/// coroutine only while its flag is false, sets it true, and the coroutine clears it once its
	/// active queue is empty, so one drain per kind runs at a time.
	/// </summary>
	private bool isHideFLoopWorking;

	private bool isHideBLoopWorking;

	private bool isHideBoseBLoopWorking;

	private bool isCameraEffect;

	private bool isHideHand;

	private bool isSpark;

	private bool isBSpark;

	private bool isLeechBody;

	private bool isMudGolem;

	private bool isHideNRagdoll;

	private bool isHideSRagdoll;

	private bool isHideSquadMate;

	private bool isHideGRagdoll;

	private bool isHideGEffects;

	private bool isHideInAirG;

	private bool isHowit;

	private bool isHideHeavy;

	private bool isHideRider;

	private bool isHideFireMan;

	/// <summary>
	/// True while burnOnCamera is running; further byFire hits then only reset bunCounter instead
	/// of starting another run.
	/// </summary>
	private bool burnCamera;

	private bool mubByBristol;

	private bool xTankBlocker;

	private bool xBarbWire;

	private bool xBlocker;

	private bool isSmashEffect;

	private bool isBarbByEnemy;

	private bool isBloodBarb;

	private bool isRatKill;

	private bool isRatRagdoll;

	private bool isSpecial;

	private bool xCenterBarbWire;

	private bool isBarbLeftByEnemy;

	private bool isBarbCenterByEnemy;

	private bool isBarbRightByEnemy;

	private bool isCreeper;

	private bool isShambler;

	private GameObject tankExplode;

	private GameObject golemExplode;

	private GameObject leechEx;

	/// <summary>
	/// Calibre from the last EnemyObj or ElderGod request, starting at 10. createEffects reads it
	/// to pick the blood prefab, and hideBffects reads it to pick which active blood queue to
	/// drain.
	/// </summary>
	private int caliberTypeTemp = 10;

	/// <summary>
	/// Pools come in pairs: names ending in N, NQ or just the kind hold idle hidden instances, and
	/// names ending in A or AQ, or starting with active, hold shown ones awaiting their hide
	/// coroutine.
	/// </summary>
	private Queue<GameObject> creeperN = new Queue<GameObject>();

	private Queue<GameObject> creeperA = new Queue<GameObject>();

	private Queue<GameObject> shamblerN = new Queue<GameObject>();

	private Queue<GameObject> shamblerA = new Queue<GameObject>();

	private Queue<GameObject> SpecialN = new Queue<GameObject>();

	private Queue<GameObject> SpecialA = new Queue<GameObject>();

	private Queue<GameObject> ratKillN = new Queue<GameObject>();

	private Queue<GameObject> ratKillA = new Queue<GameObject>();

	private Queue<GameObject> ratRagDollN = new Queue<GameObject>();

	private Queue<GameObject> ratRagDollA = new Queue<GameObject>();

	/// <summary>
	/// The WaitForSeconds fields are built once and yielded repeatedly by the hide coroutines, so
	/// waiting allocates no new objects.
	/// </summary>
	private WaitForSeconds hideTime = new WaitForSeconds(0.2f);

	private WaitForSeconds CreeperTime = new WaitForSeconds(3f);

	private WaitForSeconds hideInHalfTime = new WaitForSeconds(0.1f);

	private WaitForSeconds hideBullet = new WaitForSeconds(2f);

	private WaitForSeconds ratBloodEffect = new WaitForSeconds(0.3f);

	private Queue<GameObject> floorEffects = new Queue<GameObject>();

	private Queue<GameObject> activeFeffects = new Queue<GameObject>();

	private WaitForSeconds chestHideTime = new WaitForSeconds(0.6f);

	private WaitForSeconds halfTimer = new WaitForSeconds(0.5f);

	private Queue<GameObject> bloodBarbWireN = new Queue<GameObject>();

	private Queue<GameObject> bloodBarbWireA = new Queue<GameObject>();

	private Queue<GameObject> squadSmashN = new Queue<GameObject>();

	private Queue<GameObject> squadSmashA = new Queue<GameObject>();

	private Queue<GameObject> blockerN = new Queue<GameObject>();

	private Queue<GameObject> blockerA = new Queue<GameObject>();

	private Queue<GameObject> barbByEnemyN = new Queue<GameObject>();

	private Queue<GameObject> barbByEnemyA = new Queue<GameObject>();

	private Queue<GameObject> barbLeftByEnemyN = new Queue<GameObject>();

	private Queue<GameObject> barbLeftByEnemyA = new Queue<GameObject>();

	private Queue<GameObject> barbCenterByEnemyN = new Queue<GameObject>();

	private Queue<GameObject> barbCenterByEnemyA = new Queue<GameObject>();

	private Queue<GameObject> barbRightByEnemyN = new Queue<GameObject>();

	private Queue<GameObject> barbRightByEnemyA = new Queue<GameObject>();

	private Queue<GameObject> tankBlockerN = new Queue<GameObject>();

	private Queue<GameObject> tankBlockerA = new Queue<GameObject>();

	private Queue<GameObject> centerBarbWireN = new Queue<GameObject>();

	private Queue<GameObject> centerBarbWireA = new Queue<GameObject>();

	private Queue<GameObject> BarbWireN = new Queue<GameObject>();

	private Queue<GameObject> BarbWireA = new Queue<GameObject>();

	private Queue<GameObject> floorBristol = new Queue<GameObject>();

	private Queue<GameObject> activeBristol = new Queue<GameObject>();

	/// <summary>
	/// Idle and active pools for small enemy blood (prefab 1), the pair hideBffects drains when
	/// caliberTypeTemp is 10.
	/// </summary>
	private Queue<GameObject> BloodEffects = new Queue<GameObject>();

	private Queue<GameObject> activeBeffects = new Queue<GameObject>();

	/// <summary>
	/// Boss blood pool pair (prefab 39), drained only by hideBoseBffects and never mixed with the
	/// enemy blood pools.
	/// </summary>
	private Queue<GameObject> BoseBloodEffects = new Queue<GameObject>();

	private Queue<GameObject> BoseactiveBeffects = new Queue<GameObject>();

	/// <summary>
	/// Medium blood pool pair (prefab 37), shared by EnemyObj hits of calibre other than 10 and by
	/// ElderGod hits.
	/// </summary>
	private Queue<GameObject> BloodMediumEffects = new Queue<GameObject>();

	private Queue<GameObject> activeBMedeffects = new Queue<GameObject>();

	private Queue<GameObject> charHandBlood = new Queue<GameObject>();

	private Queue<GameObject> activeHandBlood = new Queue<GameObject>();

	private WaitForSeconds waitForThreeSec = new WaitForSeconds(3f);

	private Queue<GameObject> sparkEffects = new Queue<GameObject>();

	private Queue<GameObject> activeSparkEffects = new Queue<GameObject>();

	private Queue<GameObject> bulletHit = new Queue<GameObject>();

	private Queue<GameObject> activeBulletHit = new Queue<GameObject>();

	private Queue<GameObject> grenadeEffects = new Queue<GameObject>();

	private Queue<GameObject> activeGrenadeEffects = new Queue<GameObject>();

	private Queue<GameObject> HowitzerQueue = new Queue<GameObject>();

	private Queue<GameObject> activeHowitzerQueue = new Queue<GameObject>();

	private Queue<GameObject> leechBody = new Queue<GameObject>();

	private Queue<GameObject> activeLeechBody = new Queue<GameObject>();

	private Queue<GameObject> mudGolem = new Queue<GameObject>();

	private Queue<GameObject> mudGolemEffect = new Queue<GameObject>();

	/// <summary>
	/// Remaining half-second ticks of the burn overlay; a byFire hit sets it back to 5 to extend a
	/// running burn.
	/// </summary>
	private int bunCounter = 5;

	private WaitForSeconds sparkHideTime = new WaitForSeconds(0.1f);

	private WaitForSeconds ragdollHideTime = new WaitForSeconds(6f);

	private Queue<GameObject> inAirGrenade = new Queue<GameObject>();

	private Queue<GameObject> activeInAirGrenade = new Queue<GameObject>();

	private WaitForSeconds grenadeHideTime = new WaitForSeconds(6f);

	private Queue<GameObject> refileManNQ = new Queue<GameObject>();

	private Queue<GameObject> refileManAQ = new Queue<GameObject>();

	private Queue<GameObject> heavyNQ = new Queue<GameObject>();

	private Queue<GameObject> heavyAQ = new Queue<GameObject>();

	private Queue<GameObject> refileManSQ = new Queue<GameObject>();

	private Queue<GameObject> refileManASQ = new Queue<GameObject>();

	private Queue<GameObject> refileManGQ = new Queue<GameObject>();

	private Queue<GameObject> refileManAGQ = new Queue<GameObject>();

	private Queue<GameObject> squadMateNQ = new Queue<GameObject>();

	private Queue<GameObject> squadMateNAQ = new Queue<GameObject>();

	private Queue<GameObject> riderNQ = new Queue<GameObject>();

	private Queue<GameObject> riderNAQ = new Queue<GameObject>();

	private Queue<GameObject> fireManNQ = new Queue<GameObject>();

	private Queue<GameObject> fireManNAQ = new Queue<GameObject>();

	/// <summary>
	/// When false, ragdoll hide coroutines destroy each instance instead of returning it to its
	/// idle queue, so every later ragdoll is instantiated fresh.
	/// </summary>
	public bool ragDollReuse;

	private WaitForSeconds tankExplodeTime = new WaitForSeconds(10f);

	private WaitForSeconds handHideTime = new WaitForSeconds(1f);

	private WaitForSeconds handHideInHalfTime = new WaitForSeconds(0.5f);

	/// <summary>
	/// Set in Start from the loaded scene name: 1 or 2 for the two named scenes, and it stays 0 for
	/// any other scene.
	/// </summary>
	private int sceneType;

	/// <summary>
	/// Drains floor hit effects oldest first. With more than seven active the wait drops to 0.1 s;
	/// for example ten active effects wait 0.1 s three times (counts 10, 9, 8), then 0.2 s seven
	/// times, about 1.7 s in all.
	/// </summary>
	private IEnumerator hideEffects()
	{
		while (activeFeffects.Count > 0)
		{
			// The count is checked again before every wait, so effects queued while this runs are
			// drained by the same loop.
			if (activeFeffects.Count > 7)
			{
				yield return hideInHalfTime;
			}
			else
			{
				yield return hideTime;
			}
			GameObject effects = activeFeffects.Dequeue();
			effects.SetActive(false);
			floorEffects.Enqueue(effects);
		}
		// Cleared only after the queue is empty, so the next FloorGround request starts a fresh
		// drain.
		isHideFLoopWorking = false;
	}

	/// <summary>
	/// Hides Special effects one every 0.2 s in the order they were shown.
	/// </summary>
	private IEnumerator hideSpecial()
	{
		while (SpecialA.Count > 0)
		{
			yield return hideTime;
			GameObject effects = SpecialA.Dequeue();
			effects.SetActive(false);
			SpecialN.Enqueue(effects);
		}
		isSpecial = false;
	}

	/// <summary>
	/// Creeper ragdolls are pooled without a ragDollReuse check and stay visible for 3 s each
	/// before returning to creeperN.
	/// </summary>
	private IEnumerator hideCreeper()
	{
		while (creeperA.Count > 0)
		{
			yield return CreeperTime;
			GameObject effects = creeperA.Dequeue();
			effects.SetActive(false);
			creeperN.Enqueue(effects);
		}
		isCreeper = false;
	}

	/// <summary>
	/// Shambler ragdolls wait 6 s each and are always pooled, whatever ragDollReuse is set to.
	/// </summary>
	private IEnumerator hideShambler()
	{
		while (shamblerA.Count > 0)
		{
			yield return ragdollHideTime;
			GameObject effects = shamblerA.Dequeue();
			effects.SetActive(false);
			shamblerN.Enqueue(effects);
		}
		isShambler = false;
	}

	private IEnumerator hideSmashSquad()
	{
		while (squadSmashA.Count > 0)
		{
			yield return hideTime;
			GameObject effects = squadSmashA.Dequeue();
			effects.SetActive(false);
			squadSmashN.Enqueue(effects);
		}
		isSmashEffect = false;
	}

	/// <summary>
	/// Rat ragdolls are hidden one every 0.2 s; they are destroyed or pooled according to
	/// ragDollReuse.
	/// </summary>
	private IEnumerator hideRatRagdoll()
	{
		while (ratRagDollA.Count > 0)
		{
			yield return hideTime;
			GameObject effects = ratRagDollA.Dequeue();
			if (!ragDollReuse)
			{
				// continue skips the re-pooling, so ratRagDollN stays empty and the next rat kill
				// instantiates a new ragdoll.
				Object.Destroy(effects);
				continue;
			}
			effects.SetActive(false);
			ratRagDollN.Enqueue(effects);
		}
		isRatRagdoll = false;
	}

	/// <summary>
	/// Rat kill blood hides one instance every 0.3 s.
	/// </summary>
	private IEnumerator hideRatKill()
	{
		while (ratKillA.Count > 0)
		{
			yield return ratBloodEffect;
			GameObject effects = ratKillA.Dequeue();
			effects.SetActive(false);
			ratKillN.Enqueue(effects);
		}
		isRatKill = false;
	}

	/// <summary>
	/// Barbed-wire blood and the four barb animation pools below each keep an instance shown for 3
	/// s before pooling it.
	/// </summary>
	private IEnumerator hideBloodBarb()
	{
		while (bloodBarbWireA.Count > 0)
		{
			yield return waitForThreeSec;
			GameObject effects = bloodBarbWireA.Dequeue();
			effects.SetActive(false);
			bloodBarbWireN.Enqueue(effects);
		}
		isBloodBarb = false;
	}

	private IEnumerator hideBarbAnim()
	{
		while (barbByEnemyA.Count > 0)
		{
			yield return waitForThreeSec;
			GameObject effects = barbByEnemyA.Dequeue();
			effects.SetActive(false);
			barbByEnemyN.Enqueue(effects);
		}
		isBarbByEnemy = false;
	}

	private IEnumerator hideBarbLeftAnim()
	{
		while (barbLeftByEnemyA.Count > 0)
		{
			yield return waitForThreeSec;
			GameObject effects = barbLeftByEnemyA.Dequeue();
			effects.SetActive(false);
			barbLeftByEnemyN.Enqueue(effects);
		}
		isBarbLeftByEnemy = false;
	}

	private IEnumerator hideBarbCenterAnim()
	{
		while (barbCenterByEnemyA.Count > 0)
		{
			yield return waitForThreeSec;
			GameObject effects = barbCenterByEnemyA.Dequeue();
			effects.SetActive(false);
			barbCenterByEnemyN.Enqueue(effects);
		}
		isBarbCenterByEnemy = false;
	}

	private IEnumerator hideBarbRightAnim()
	{
		while (barbRightByEnemyA.Count > 0)
		{
			yield return waitForThreeSec;
			GameObject effects = barbRightByEnemyA.Dequeue();
			effects.SetActive(false);
			barbRightByEnemyN.Enqueue(effects);
		}
		isBarbRightByEnemy = false;
	}

	/// <summary>
	/// Same paced drain as hideEffects, applied to the mud floor pool: 0.1 s per item above seven
	/// active, otherwise 0.2 s.
	/// </summary>
	private IEnumerator hideMudEffects()
	{
		while (activeBristol.Count > 0)
		{
			if (activeBristol.Count > 7)
			{
				yield return hideInHalfTime;
			}
			else
			{
				yield return hideTime;
			}
			GameObject effects = activeBristol.Dequeue();
			effects.SetActive(false);
			floorBristol.Enqueue(effects);
		}
		mubByBristol = false;
	}

	/// <summary>
	/// Heavy, rider, fire-man, squad-mate and the shield and grenade ragdoll pools below keep each
	/// body for 6 s, then destroy or pool it by ragDollReuse.
	/// </summary>
	private IEnumerator hideHeavyEffects()
	{
		while (heavyAQ.Count > 0)
		{
			yield return ragdollHideTime;
			GameObject effects = heavyAQ.Dequeue();
			if (!ragDollReuse)
			{
				Object.Destroy(effects);
				continue;
			}
			effects.SetActive(false);
			heavyNQ.Enqueue(effects);
		}
		isHideHeavy = false;
	}

	private IEnumerator hideRiderEffects()
	{
		while (riderNAQ.Count > 0)
		{
			yield return ragdollHideTime;
			GameObject effects = riderNAQ.Dequeue();
			if (!ragDollReuse)
			{
				Object.Destroy(effects);
				continue;
			}
			effects.SetActive(false);
			riderNQ.Enqueue(effects);
		}
		isHideRider = false;
	}

	private IEnumerator hideFireManEffects()
	{
		while (fireManNAQ.Count > 0)
		{
			yield return ragdollHideTime;
			GameObject effects = fireManNAQ.Dequeue();
			if (!ragDollReuse)
			{
				Object.Destroy(effects);
				continue;
			}
			effects.SetActive(false);
			fireManNQ.Enqueue(effects);
		}
		isHideFireMan = false;
	}

	/// <summary>
	/// In-air grenade, floor grenade and howitzer effects each stay for 6 s before returning to
	/// their idle queue.
	/// </summary>
	private IEnumerator inAirEffects()
	{
		while (activeInAirGrenade.Count > 0)
		{
			yield return grenadeHideTime;
			GameObject effects = activeInAirGrenade.Dequeue();
			effects.SetActive(false);
			inAirGrenade.Enqueue(effects);
		}
		isHideInAirG = false;
	}

	/// <summary>
	/// Leech body and mud golem effects are recycled one every 0.1 s.
	/// </summary>
	private IEnumerator hideLeechBodyEffects()
	{
		while (activeLeechBody.Count > 0)
		{
			yield return hideInHalfTime;
			GameObject effects = activeLeechBody.Dequeue();
			effects.SetActive(false);
			leechBody.Enqueue(effects);
		}
		isLeechBody = false;
	}

	private IEnumerator hideMudGolemEffects()
	{
		while (mudGolemEffect.Count > 0)
		{
			yield return hideInHalfTime;
			GameObject effects = mudGolemEffect.Dequeue();
			effects.SetActive(false);
			mudGolem.Enqueue(effects);
		}
		isMudGolem = false;
	}

	private IEnumerator hideHowitzerEffects()
	{
		while (activeHowitzerQueue.Count > 0)
		{
			yield return grenadeHideTime;
			GameObject effects = activeHowitzerQueue.Dequeue();
			effects.SetActive(false);
			HowitzerQueue.Enqueue(effects);
		}
		isHowit = false;
	}

	/// <summary>
	/// The blocker, tank blocker and barbed-wire markers here and below each stay for 1 s.
	/// </summary>
	private IEnumerator hideXBlocker()
	{
		while (blockerA.Count > 0)
		{
			yield return handHideTime;
			GameObject effects = blockerA.Dequeue();
			effects.SetActive(false);
			blockerN.Enqueue(effects);
		}
		xBlocker = false;
	}

	private IEnumerator hideXTankBlocker()
	{
		while (tankBlockerA.Count > 0)
		{
			yield return handHideTime;
			GameObject effects = tankBlockerA.Dequeue();
			effects.SetActive(false);
			tankBlockerN.Enqueue(effects);
		}
		xTankBlocker = false;
	}

	private IEnumerator hideXCenterBarbWire()
	{
		while (centerBarbWireA.Count > 0)
		{
			yield return handHideTime;
			GameObject effects = centerBarbWireA.Dequeue();
			effects.SetActive(false);
			centerBarbWireN.Enqueue(effects);
		}
		xCenterBarbWire = false;
	}

	private IEnumerator hideXBarbWire()
	{
		while (BarbWireA.Count > 0)
		{
			yield return handHideTime;
			GameObject effects = BarbWireA.Dequeue();
			effects.SetActive(false);
			BarbWireN.Enqueue(effects);
		}
		xBarbWire = false;
	}

	private IEnumerator hideGrenadeEffects()
	{
		while (activeGrenadeEffects.Count > 0)
		{
			yield return grenadeHideTime;
			GameObject effects = activeGrenadeEffects.Dequeue();
			effects.SetActive(false);
			grenadeEffects.Enqueue(effects);
		}
		isHideGEffects = false;
	}

	private IEnumerator hideSquadMate()
	{
		while (squadMateNAQ.Count > 0)
		{
			yield return ragdollHideTime;
			GameObject effects = squadMateNAQ.Dequeue();
			if (!ragDollReuse)
			{
				Object.Destroy(effects);
				continue;
			}
			effects.SetActive(false);
			squadMateNQ.Enqueue(effects);
		}
		isHideSquadMate = false;
	}

	/// <summary>
	/// Plain ragdolls use the 6 s grenade wait and follow the same destroy-or-pool rule by
	/// ragDollReuse.
	/// </summary>
	private IEnumerator hideNRagDoll()
	{
		while (refileManAQ.Count > 0)
		{
			yield return grenadeHideTime;
			GameObject effects = refileManAQ.Dequeue();
			if (!ragDollReuse)
			{
				Object.Destroy(effects);
				continue;
			}
			effects.SetActive(false);
			refileManNQ.Enqueue(effects);
		}
		isHideNRagdoll = false;
	}

	private IEnumerator hideGRagDoll()
	{
		while (refileManAGQ.Count > 0)
		{
			yield return ragdollHideTime;
			GameObject effects = refileManAGQ.Dequeue();
			if (!ragDollReuse)
			{
				Object.Destroy(effects);
				continue;
			}
			effects.SetActive(false);
			refileManGQ.Enqueue(effects);
		}
		isHideGRagdoll = false;
	}

	private IEnumerator hideSHRagDoll()
	{
		while (refileManASQ.Count > 0)
		{
			yield return ragdollHideTime;
			GameObject effects = refileManASQ.Dequeue();
			if (!ragDollReuse)
			{
				Object.Destroy(effects);
				continue;
			}
			effects.SetActive(false);
			refileManSQ.Enqueue(effects);
		}
		isHideSRagdoll = false;
	}

	/// <summary>
	/// Sparks and bullet hits are hidden one every 0.1 s.
	/// </summary>
	private IEnumerator hideSparkEffects()
	{
		while (activeSparkEffects.Count > 0)
		{
			yield return sparkHideTime;
			GameObject effects = activeSparkEffects.Dequeue();
			effects.SetActive(false);
			sparkEffects.Enqueue(effects);
		}
		isSpark = false;
	}

	private IEnumerator hideBulletSparkEffects()
	{
		while (activeBulletHit.Count > 0)
		{
			yield return sparkHideTime;
			GameObject effects = activeBulletHit.Dequeue();
			effects.SetActive(false);
			bulletHit.Enqueue(effects);
		}
		isBSpark = false;
	}

	/// <summary>
	/// Drains either the small or the medium enemy blood queue, using the same 0.1 s / 0.2 s pacing
	/// as the floor effects.
	/// </summary>
	private IEnumerator hideBffects()
	{
		// The branch is chosen once, from caliberTypeTemp when the coroutine starts, and the loop
		// then drains only that queue; either branch clears the same flag.
		if (caliberTypeTemp == 10)
		{
			while (activeBeffects.Count > 0)
			{
				if (activeBeffects.Count > 7)
				{
					yield return hideInHalfTime;
				}
				else
				{
					yield return hideTime;
				}
				GameObject effects = activeBeffects.Dequeue();
				// Undoes the parent given on show, so the hidden instance leaves the hit object's
				// hierarchy before it is pooled again.
				effects.transform.parent = effectsRoot;
				effects.SetActive(false);
				BloodEffects.Enqueue(effects);
			}
			isHideBLoopWorking = false;
		}
		else
		{
			// Runs for any calibre but 10, which includes 101 and the value stored by ElderGod
			// requests.
			while (activeBMedeffects.Count > 0)
			{
				if (activeBMedeffects.Count > 7)
				{
					yield return hideInHalfTime;
				}
				else
				{
					yield return hideTime;
				}
				GameObject effects = activeBMedeffects.Dequeue();
				effects.transform.parent = effectsRoot;
				effects.SetActive(false);
				BloodMediumEffects.Enqueue(effects);
			}
			isHideBLoopWorking = false;
		}
	}

	/// <summary>
	/// Boss blood drain with the same backlog pacing, reparenting to effectsRoot before each
	/// instance is pooled.
	/// </summary>
	private IEnumerator hideBoseBffects()
	{
		while (BoseactiveBeffects.Count > 0)
		{
			if (BoseactiveBeffects.Count > 7)
			{
				yield return hideInHalfTime;
			}
			else
			{
				yield return hideTime;
			}
			GameObject effects = BoseactiveBeffects.Dequeue();
			effects.transform.parent = effectsRoot;
			effects.SetActive(false);
			BoseBloodEffects.Enqueue(effects);
		}
		isHideBoseBLoopWorking = false;
	}

	/// <summary>
	/// Hides the chest blood 0.6 s after it was shown.
	/// </summary>
	private IEnumerator hideChestffects()
	{
		yield return chestHideTime;
		chestBlood.SetActive(false);
	}

	/// <summary>
	/// Hand blood uses a lower backlog threshold: with three active, the first waits 0.5 s and the
	/// other two 1 s each.
	/// </summary>
	private IEnumerator hideHandffects()
	{
		while (activeHandBlood.Count > 0)
		{
			if (activeHandBlood.Count > 2)
			{
				yield return handHideInHalfTime;
			}
			else
			{
				yield return handHideTime;
			}
			GameObject effects = activeHandBlood.Dequeue();
			effects.transform.parent = charEffectRoot;
			effects.SetActive(false);
			charHandBlood.Enqueue(effects);
		}
		isHideHand = false;
	}

	/// <summary>
	/// Turns the camera overlay off after three seconds.
	/// </summary>
	private IEnumerator effectOnCamera()
	{
		yield return waitForThreeSec;
		cameraEffect.SetActive(false);
		isCameraEffect = false;
	}

	/// <summary>
	/// Shows the fire overlay for 0.5 s, restarts the particle, then counts down five 0.5 s ticks,
	/// about 3 s in all unless byFire hits reset bunCounter.
	/// </summary>
	private IEnumerator burnOnCamera()
	{
		bunCounter = 5;
		fireParticle.startColor = new Color(1f, 1f, 1f, 1f);
		yield return halfTimer;
		fireParticle.gameObject.SetActive(false);
		// Deactivating and then reactivating the particle's object restarts it from its first
		// frame.
		fireParticle.gameObject.SetActive(true);
		// The counter is read on each pass, so a reset to 5 by shootEffectsAt during the loop
		// lengthens the burn.
		while (bunCounter > 0)
		{
			bunCounter--;
			yield return halfTimer;
		}
		fireParticle.startColor = new Color(1f, 1f, 1f, 0f);
		burnCamera = false;
	}

	/// <summary>
	/// Instantiates effectsPrefab[index], names it after the tag and sets it active or inactive as
	/// asked. It does not touch any queue; callers enqueue the result.
	/// </summary>
	private GameObject getNewEffect(Vector3 pointToShow, string tagName, bool needToShow, Transform parent, int index)
	{
		GameObject newEffect = Object.Instantiate(effectsPrefab[index]);
		// Index 9 (floor grenade) is left without a parent and keeps only its world position.
		if (index != 9)
		{
			newEffect.transform.parent = parent;
		}
		// Index 2 (chest blood) ignores pointToShow and takes a fixed local offset under the given
		// parent.
		if (index == 2)
		{
			newEffect.transform.localPosition = new Vector3(2.908703E-05f, -0.385971f, 0.5520072f);
		}
		else
		{
			newEffect.transform.position = pointToShow;
		}
		newEffect.SetActive(needToShow);
		newEffect.gameObject.name = tagName;
		return newEffect;
	}

	/// <summary>
	/// Maps a tag to a prefab index and a queue. Kinds with an active queue here use needToShow to
	/// choose idle or active; the others always enqueue into their idle queue, and the caller
	/// dequeues right after.
	/// </summary>
	private void createEffects(Vector3 pointToShow, string tagName, bool needToShow, Transform parent)
	{
		if (tagName == "PillBox")
		{
			// Fills the next pillBox slot and is the only place pillBoxAdded advances; PillBox
			// instances go in no queue and are never hidden.
			pillBox[pillBoxAdded] = getNewEffect(pointToShow, tagName, needToShow, effectsRoot, 30);
			pillBoxAdded++;
		}
		else if (tagName == "Special")
		{
			GameObject effects = getNewEffect(pointToShow, tagName, needToShow, effectsRoot, 29);
			SpecialN.Enqueue(effects);
		}
		else if (tagName == "ratKill")
		{
			GameObject effects2 = getNewEffect(pointToShow, tagName, needToShow, effectsRoot, 27);
			ratKillN.Enqueue(effects2);
		}
		else if (tagName == "bloodBarbWire")
		{
			GameObject effects3 = getNewEffect(pointToShow, tagName, needToShow, effectsRoot, 26);
			bloodBarbWireN.Enqueue(effects3);
		}
		else if (tagName == "BarbWireAnim")
		{
			GameObject effects4 = getNewEffect(pointToShow, tagName, needToShow, effectsRoot, 25);
			barbByEnemyN.Enqueue(effects4);
		}
		else if (tagName == "BarbWireLeftAnim")
		{
			GameObject effects5 = getNewEffect(pointToShow, tagName, needToShow, effectsRoot, 32);
			barbLeftByEnemyN.Enqueue(effects5);
		}
		else if (tagName == "BarbWireCenterAnim")
		{
			GameObject effects6 = getNewEffect(pointToShow, tagName, needToShow, effectsRoot, 33);
			barbCenterByEnemyN.Enqueue(effects6);
		}
		else if (tagName == "BarbWireRightAnim")
		{
			GameObject effects7 = getNewEffect(pointToShow, tagName, needToShow, effectsRoot, 34);
			barbRightByEnemyN.Enqueue(effects7);
		}
		else if (tagName == "SmashSquad")
		{
			GameObject effects8 = getNewEffect(pointToShow, tagName, needToShow, effectsRoot, 24);
			squadSmashN.Enqueue(effects8);
		}
		else if (tagName == "xBlocker")
		{
			GameObject effects9 = getNewEffect(pointToShow, tagName, needToShow, effectsRoot, 21);
			blockerN.Enqueue(effects9);
		}
		else if (tagName == "xCenterBarbWire")
		{
			GameObject effects10 = getNewEffect(pointToShow, tagName, needToShow, effectsRoot, 31);
			centerBarbWireN.Enqueue(effects10);
		}
		else if (tagName == "XBarbWire")
		{
			GameObject effects11 = getNewEffect(pointToShow, tagName, needToShow, effectsRoot, 20);
			BarbWireN.Enqueue(effects11);
		}
		else if (tagName == "XTankBlocker")
		{
			GameObject effects12 = getNewEffect(pointToShow, tagName, needToShow, effectsRoot, 19);
			tankBlockerN.Enqueue(effects12);
		}
		else if (tagName == "GOLEMDEAD")
		{
			// Golem, tank and leech explosions are single objects; each later call for the same
			// tag replaces the stored reference with a new instance.
			golemExplode = getNewEffect(pointToShow, tagName, needToShow, effectsRoot, 22);
		}
		else if (tagName == "TANKEND")
		{
			tankExplode = getNewEffect(pointToShow, tagName, needToShow, effectsRoot, 12);
		}
		else if (tagName == "LeechDead")
		{
			leechEx = getNewEffect(pointToShow, tagName, needToShow, effectsRoot, 22);
		}
		else if (tagName == "BristolFloorGround")
		{
			GameObject effects13 = getNewEffect(pointToShow, tagName, needToShow, effectsRoot, 18);
			// Unlike the pools that always create hidden, a shown new mud effect goes straight to
			// the active queue.
			if (needToShow)
			{
				activeBristol.Enqueue(effects13);
			}
			else
			{
				floorBristol.Enqueue(effects13);
			}
		}
		else if (tagName == "FloorGround")
		{
			GameObject effects14 = getNewEffect(pointToShow, tagName, needToShow, effectsRoot, 0);
			if (needToShow)
			{
				activeFeffects.Enqueue(effects14);
			}
			else
			{
				floorEffects.Enqueue(effects14);
			}
		}
		else if (tagName == "EnemyObj")
		{
			// Calibre 101 and 10 both use the small blood prefab 1; every other calibre uses the
			// medium prefab 37. Shown calibre-101 blood goes in the medium queue, which the drain
			// empties for every calibre but 10.
			if (caliberTypeTemp == 101)
			{
				GameObject effects15 = getNewEffect(pointToShow, tagName, needToShow, parent, 1);
				if (needToShow)
				{
					activeBMedeffects.Enqueue(effects15);
				}
				else
				{
					BloodEffects.Enqueue(effects15);
				}
			}
			else if (caliberTypeTemp == 10)
			{
				GameObject effects16 = getNewEffect(pointToShow, tagName, needToShow, parent, 1);
				if (needToShow)
				{
					activeBeffects.Enqueue(effects16);
				}
				else
				{
					BloodEffects.Enqueue(effects16);
				}
			}
			else
			{
				GameObject effects17 = getNewEffect(pointToShow, tagName, needToShow, parent, 37);
				if (needToShow)
				{
					activeBMedeffects.Enqueue(effects17);
				}
				else
				{
					BloodMediumEffects.Enqueue(effects17);
				}
			}
		}
		else if (tagName == "CharEffectsHand")
		{
			GameObject effects18 = getNewEffect(pointToShow, tagName, needToShow, charEffectRoot, 3);
			if (needToShow)
			{
				activeHandBlood.Enqueue(effects18);
			}
			else
			{
				charHandBlood.Enqueue(effects18);
			}
		}
		else if (tagName == "Metal" || tagName == "Bose")
		{
			// Metal and Bose hits share one prefab and one bullet-hit pool.
			GameObject effects19 = getNewEffect(pointToShow, tagName, needToShow, effectsRoot, 13);
			if (needToShow)
			{
				activeBulletHit.Enqueue(effects19);
			}
			else
			{
				bulletHit.Enqueue(effects19);
			}
		}
		else if (tagName == "GrenadeOnFloor")
		{
			GameObject effects20 = getNewEffect(pointToShow, tagName, needToShow, effectsRoot, 9);
			if (needToShow)
			{
				activeGrenadeEffects.Enqueue(effects20);
			}
			else
			{
				grenadeEffects.Enqueue(effects20);
			}
		}
		else if (tagName == "GrenadeOnAir")
		{
			GameObject effects21 = getNewEffect(pointToShow, tagName, needToShow, effectsRoot, 10);
			if (needToShow)
			{
				activeInAirGrenade.Enqueue(effects21);
			}
			else
			{
				inAirGrenade.Enqueue(effects21);
			}
		}
		else if (tagName == "Spark")
		{
			GameObject effects22 = getNewEffect(pointToShow, tagName, needToShow, effectsRoot, 4);
			if (needToShow)
			{
				activeSparkEffects.Enqueue(effects22);
			}
			else
			{
				sparkEffects.Enqueue(effects22);
			}
		}
		else if (tagName == "HowitzerEffect")
		{
			GameObject effects23 = getNewEffect(pointToShow, tagName, needToShow, effectsRoot, 14);
			if (needToShow)
			{
				activeHowitzerQueue.Enqueue(effects23);
			}
			else
			{
				HowitzerQueue.Enqueue(effects23);
			}
		}
		else if (tagName == "leechBody")
		{
			GameObject effects24 = getNewEffect(pointToShow, tagName, needToShow, effectsRoot, 35);
			if (needToShow)
			{
				activeLeechBody.Enqueue(effects24);
			}
			else
			{
				leechBody.Enqueue(effects24);
			}
		}
		else if (tagName == "MudGolem")
		{
			GameObject effects25 = getNewEffect(pointToShow, tagName, needToShow, effectsRoot, 38);
			if (needToShow)
			{
				mudGolemEffect.Enqueue(effects25);
			}
			else
			{
				mudGolem.Enqueue(effects25);
			}
		}
		else if (tagName == "ElderGod")
		{
			// Uses the medium blood prefab and pools, parented to the hit object like EnemyObj
			// blood.
			GameObject effects26 = getNewEffect(pointToShow, tagName, needToShow, parent, 37);
			if (needToShow)
			{
				activeBMedeffects.Enqueue(effects26);
			}
			else
			{
				BloodMediumEffects.Enqueue(effects26);
			}
		}
		else if (tagName == "BoseObj")
		{
			// Boss blood also takes the caller's parent and has its own pair of queues.
			GameObject effects27 = getNewEffect(pointToShow, tagName, needToShow, parent, 39);
			if (needToShow)
			{
				BoseactiveBeffects.Enqueue(effects27);
			}
			else
			{
				BoseBloodEffects.Enqueue(effects27);
			}
		}
	}

	/// <summary>
	/// If createAndPool(0) never ran, tankExplode is null and the request shows nothing; otherwise
	/// the explosion stays for 10 s.
	/// </summary>
	private IEnumerator showTankAtPoistion(Vector3 point)
	{
		if (tankExplode != null)
		{
			tankExplode.transform.position = point;
			tankExplode.SetActive(true);
			yield return tankExplodeTime;
			tankExplode.SetActive(false);
		}
	}

	private IEnumerator showGolemAtPoistion(Vector3 point)
	{
		if (golemExplode != null)
		{
			// The golem explosion is moved 4 units back along z from the reported point.
			golemExplode.transform.position = new Vector3(point.x, point.y, point.z - 4f);
			golemExplode.SetActive(true);
			yield return tankExplodeTime;
			golemExplode.SetActive(false);
		}
	}

	private IEnumerator showLeechAtPoistion(Vector3 point)
	{
		if (leechEx != null)
		{
			leechEx.transform.position = point;
			leechEx.SetActive(true);
			yield return tankExplodeTime;
			leechEx.SetActive(false);
		}
	}

	/// <summary>
	/// Each barb tag first creates a hidden instance when its idle queue is empty, so the one
	/// dequeue path below handles both new and recycled instances.
	/// </summary>
	private void showBarbWireEffects(Vector3 pointToShow, string tagName, Transform parent)
	{
		if (tagName == "BarbWireAnim")
		{
			if (barbByEnemyN.Count <= 0)
			{
				createEffects(pointToShow, tagName, false, effectsRoot);
			}
			if (barbByEnemyN.Count > 0)
			{
				GameObject effect = barbByEnemyN.Dequeue();
				if (effect != null)
				{
					effect.transform.position = pointToShow;
					effect.SetActive(true);
					barbByEnemyA.Enqueue(effect);
				}
			}
			// The hide run starts only when none is running; an instance added during a run is
			// picked up by that run.
			if (!isBarbByEnemy)
			{
				isBarbByEnemy = true;
				StopCoroutine(hideBarbAnim());
				StartCoroutine(hideBarbAnim());
			}
		}
		else if (tagName == "BarbWireLeftAnim")
		{
			if (barbLeftByEnemyN.Count <= 0)
			{
				createEffects(pointToShow, tagName, false, effectsRoot);
			}
			if (barbLeftByEnemyN.Count > 0)
			{
				GameObject effect = barbLeftByEnemyN.Dequeue();
				if (effect != null)
				{
					effect.transform.position = pointToShow;
					effect.SetActive(true);
					barbLeftByEnemyA.Enqueue(effect);
				}
			}
			if (!isBarbLeftByEnemy)
			{
				isBarbLeftByEnemy = true;
				StopCoroutine(hideBarbLeftAnim());
				StartCoroutine(hideBarbLeftAnim());
			}
		}
		else if (tagName == "BarbWireCenterAnim")
		{
			if (barbCenterByEnemyN.Count <= 0)
			{
				createEffects(pointToShow, tagName, false, effectsRoot);
			}
			if (barbCenterByEnemyN.Count > 0)
			{
				GameObject effect = barbCenterByEnemyN.Dequeue();
				if (effect != null)
				{
					effect.transform.position = pointToShow;
					effect.SetActive(true);
					barbCenterByEnemyA.Enqueue(effect);
				}
			}
			if (!isBarbCenterByEnemy)
			{
				isBarbCenterByEnemy = true;
				StopCoroutine(hideBarbCenterAnim());
				StartCoroutine(hideBarbCenterAnim());
			}
		}
		else if (tagName == "BarbWireRightAnim")
		{
			if (barbRightByEnemyN.Count <= 0)
			{
				createEffects(pointToShow, tagName, false, effectsRoot);
			}
			if (barbRightByEnemyN.Count > 0)
			{
				GameObject effect = barbRightByEnemyN.Dequeue();
				if (effect != null)
				{
					effect.transform.position = pointToShow;
					effect.SetActive(true);
					barbRightByEnemyA.Enqueue(effect);
				}
			}
			if (!isBarbRightByEnemy)
			{
				isBarbRightByEnemy = true;
				StopCoroutine(hideBarbRightAnim());
				StartCoroutine(hideBarbRightAnim());
			}
		}
	}

	/// <summary>
	/// Public entry point for all non-ragdoll effects. The tag selects the branch; caliberType is
	/// read only by the EnemyObj and ElderGod branches.
	/// </summary>
	public void shootEffectsAt(Vector3 pointToShow, string tagName, Transform parent, int caliberType)
	{
		if (tagName == "BarbWireAnim" || tagName == "BarbWireCenterAnim" || tagName == "BarbWireLeftAnim" || tagName == "BarbWireRightAnim")
		{
			showBarbWireEffects(pointToShow, tagName, parent);
		}
		else if (tagName == "PillBox")
		{
			// Pill box effects are instantiated on every call and not pooled.
			createEffects(pointToShow, tagName, true, parent);
		}
		else if (tagName == "Special")
		{
			// createEffects puts a new Special into the idle queue even with needToShow true, so
			// the following block dequeues and shows it.
			if (SpecialN.Count == 0)
			{
				createEffects(pointToShow, tagName, true, parent);
			}
			if (SpecialN.Count > 0)
			{
				GameObject effect = SpecialN.Dequeue();
				effect.transform.parent = parent;
				if (effect != null)
				{
					effect.transform.position = pointToShow;
					effect.SetActive(true);
					SpecialA.Enqueue(effect);
				}
			}
			if (!isSpecial)
			{
				isSpecial = true;
				StopCoroutine(hideSpecial());
				StartCoroutine(hideSpecial());
			}
		}
		else if (tagName == "ratKill")
		{
			if (ratKillN.Count == 0)
			{
				createEffects(pointToShow, tagName, true, parent);
			}
			if (ratKillN.Count > 0)
			{
				GameObject effect = ratKillN.Dequeue();
				effect.transform.parent = parent;
				if (effect != null)
				{
					effect.transform.position = pointToShow;
					effect.SetActive(true);
					ratKillA.Enqueue(effect);
				}
			}
			if (!isRatKill)
			{
				isRatKill = true;
				StopCoroutine(hideRatKill());
				StartCoroutine(hideRatKill());
			}
		}
		else if (tagName == "SmashSquad")
		{
			if (squadSmashN.Count == 0)
			{
				createEffects(pointToShow, tagName, true, effectsRoot);
			}
			if (squadSmashN.Count > 0)
			{
				GameObject effect = squadSmashN.Dequeue();
				if (effect != null)
				{
					effect.transform.position = pointToShow;
					effect.SetActive(true);
					squadSmashA.Enqueue(effect);
				}
			}
			if (!isSmashEffect)
			{
				isSmashEffect = true;
				StopCoroutine(hideSmashSquad());
				StartCoroutine(hideSmashSquad());
			}
		}
		else if (tagName == "SmashBlocker")
		{
			// Deactivating before activating restarts the single smash blocker even if it is still
			// showing from an earlier hit.
			smashBlocker.transform.position = pointToShow;
			smashBlocker.SetActive(false);
			smashBlocker.SetActive(true);
		}
		else if (tagName == "GOLEMDEAD")
		{
			// Golem and leech explosions need createAndPool(1) or (2) first; without it the
			// coroutine finds null and does nothing.
			StopCoroutine(showGolemAtPoistion(pointToShow));
			StartCoroutine(showGolemAtPoistion(pointToShow));
		}
		else if (tagName == "LeechDead")
		{
			StopCoroutine(showLeechAtPoistion(pointToShow));
			StartCoroutine(showLeechAtPoistion(pointToShow));
		}
		else if (tagName == "TANKEND")
		{
			// A tank end shakes the camera before the explosion is placed.
			otherEffects(0);
			StopCoroutine(showTankAtPoistion(pointToShow));
			StartCoroutine(showTankAtPoistion(pointToShow));
		}
		else if (tagName == "BristolFloorGround")
		{
			// A newly created mud effect lands in the active queue directly, so the dequeue path
			// runs only when an idle instance exists.
			if (floorBristol.Count > 0)
			{
				GameObject effect = floorBristol.Dequeue();
				if (effect != null)
				{
					effect.transform.position = pointToShow;
					effect.SetActive(true);
					activeBristol.Enqueue(effect);
				}
			}
			else
			{
				createEffects(pointToShow, tagName, true, effectsRoot);
			}
			if (!mubByBristol)
			{
				mubByBristol = true;
				StopCoroutine(hideMudEffects());
				StartCoroutine(hideMudEffects());
			}
		}
		else if (tagName == "FloorGround")
		{
			if (floorEffects.Count > 0)
			{
				GameObject effect = floorEffects.Dequeue();
				if (effect != null)
				{
					effect.transform.position = pointToShow;
					effect.SetActive(true);
					activeFeffects.Enqueue(effect);
				}
			}
			else
			{
				createEffects(pointToShow, tagName, true, effectsRoot);
			}
			// Same pattern as the mud branch: recycle or create shown, then start the drain if it
			// is not already running.
			if (!isHideFLoopWorking)
			{
				isHideFLoopWorking = true;
				StopCoroutine(hideEffects());
				StartCoroutine(hideEffects());
			}
		}
		else if (tagName == "Metal" || tagName == "Bose")
		{
			if (bulletHit.Count > 0)
			{
				GameObject effect = bulletHit.Dequeue();
				if (effect != null)
				{
					effect.transform.position = pointToShow;
					effect.SetActive(true);
					activeBulletHit.Enqueue(effect);
				}
			}
			else
			{
				createEffects(pointToShow, tagName, true, effectsRoot);
			}
			if (!isBSpark)
			{
				isBSpark = true;
				StopCoroutine(hideBulletSparkEffects());
				StartCoroutine(hideBulletSparkEffects());
			}
		}
		else if (tagName == "Spark")
		{
			if (sparkEffects.Count > 0)
			{
				GameObject effect = sparkEffects.Dequeue();
				if (effect != null)
				{
					effect.transform.position = pointToShow;
					effect.SetActive(true);
					activeSparkEffects.Enqueue(effect);
				}
			}
			else
			{
				createEffects(pointToShow, tagName, true, effectsRoot);
			}
			if (!isSpark)
			{
				isSpark = true;
				StopCoroutine(hideSparkEffects());
				StartCoroutine(hideSparkEffects());
			}
		}
		else if (tagName == "EnemyObj")
		{
			// Stored before any createEffects call, because createEffects picks the blood prefab
			// from this value.
			caliberTypeTemp = caliberType;
			if (caliberType == 10)
			{
				if (BloodEffects.Count > 0)
				{
					GameObject effect = BloodEffects.Dequeue();
					if (effect != null)
					{
						effect.transform.parent = parent;
						// Recycled calibre-10 blood is moved 0.3 units forward on z and turned to
						// 105 degrees about Y.
						effect.transform.position = new Vector3(pointToShow.x, pointToShow.y, pointToShow.z + 0.3f);
						effect.transform.eulerAngles = new Vector3(0f, 105f, 0f);
						effect.SetActive(true);
						activeBeffects.Enqueue(effect);
					}
				}
				else
				{
					createEffects(pointToShow, tagName, true, parent);
				}
			}
			else if (BloodMediumEffects.Count > 0)
			{
				GameObject effect = BloodMediumEffects.Dequeue();
				if (effect != null)
				{
					effect.transform.parent = parent;
					effect.transform.position = pointToShow;
					effect.transform.eulerAngles = new Vector3(0f, 105f, 0f);
					effect.SetActive(true);
					activeBMedeffects.Enqueue(effect);
				}
			}
			else
			{
				createEffects(pointToShow, tagName, true, parent);
			}
			// Both calibre paths share one hide flag, so a run started for one calibre also guards
			// the other.
			if (!isHideBLoopWorking)
			{
				isHideBLoopWorking = true;
				StopCoroutine(hideBffects());
				StartCoroutine(hideBffects());
			}
		}
		else if (tagName == "CharEffectsChest")
		{
			// Hits while the chest blood is already showing are ignored and do not extend its 0.6
			// s.
			if (!chestBlood.activeSelf)
			{
				chestBlood.SetActive(true);
				StopCoroutine(hideChestffects());
				StartCoroutine(hideChestffects());
			}
		}
		else if (tagName == "byFire")
		{
			if (!burnCamera)
			{
				burnCamera = true;
				StopCoroutine(burnOnCamera());
				StartCoroutine(burnOnCamera());
			}
			else
			{
				// A hit during a burn refills the countdown, so steady fire keeps the overlay up.
				bunCounter = 5;
			}
		}
		else if (tagName == "CharEffectsHand")
		{
			// Hand blood takes its position after activation; new instances come from
			// createEffects under charEffectRoot.
			if (charHandBlood.Count > 0)
			{
				GameObject effect = charHandBlood.Dequeue();
				if (effect != null)
				{
					effect.SetActive(true);
					activeHandBlood.Enqueue(effect);
					effect.transform.position = pointToShow;
				}
			}
			else
			{
				createEffects(pointToShow, tagName, true, parent);
			}
			if (!isHideHand)
			{
				isHideHand = true;
				StopCoroutine(hideHandffects());
				StartCoroutine(hideHandffects());
			}
		}
		else if (tagName == "GrenadeOnFloor")
		{
			if (grenadeEffects.Count > 0)
			{
				GameObject effect = grenadeEffects.Dequeue();
				if (effect != null)
				{
					effect.SetActive(true);
					activeGrenadeEffects.Enqueue(effect);
					// Recycled floor grenade effects are clamped to a height of at most 0.956; for
					// example y = 1.4 becomes 0.956, while y = 0.5 is kept.
					if (pointToShow.y > 0.956f)
					{
						pointToShow = new Vector3(pointToShow.x, 0.956f, pointToShow.z);
					}
					effect.transform.position = pointToShow;
				}
			}
			else
			{
				createEffects(pointToShow, tagName, true, parent);
			}
			if (!isHideGEffects)
			{
				isHideGEffects = true;
				StopCoroutine(hideGrenadeEffects());
				StartCoroutine(hideGrenadeEffects());
			}
		}
		else if (tagName == "GrenadeOnAir")
		{
			if (inAirGrenade.Count > 0)
			{
				GameObject effect = inAirGrenade.Dequeue();
				if (effect != null)
				{
					effect.SetActive(true);
					activeInAirGrenade.Enqueue(effect);
					effect.transform.position = pointToShow;
				}
			}
			else
			{
				createEffects(pointToShow, tagName, true, parent);
			}
			if (!isHideInAirG)
			{
				isHideInAirG = true;
				StopCoroutine(inAirEffects());
				StartCoroutine(inAirEffects());
			}
		}
		else if (tagName == "HowitzerEffect")
		{
			// Created hidden, then dequeued at once, so each howitzer request reaches the shake
			// call at 1584.
			if (HowitzerQueue.Count <= 0)
			{
				createEffects(pointToShow, tagName, false, effectsRoot);
			}
			if (HowitzerQueue.Count > 0)
			{
				GameObject effect = HowitzerQueue.Dequeue();
				if (effect != null)
				{
					effect.transform.position = pointToShow;
					effect.SetActive(true);
					activeHowitzerQueue.Enqueue(effect);
					// Shakes the camera each time a howitzer effect is shown.
					otherEffects(0);
				}
			}
			if (!isHowit)
			{
				isHowit = true;
				StopCoroutine(hideHowitzerEffects());
				StartCoroutine(hideHowitzerEffects());
			}
		}
		else if (tagName == "XTankBlocker")
		{
			if (tankBlockerN.Count <= 0)
			{
				createEffects(pointToShow, tagName, false, effectsRoot);
			}
			if (tankBlockerN.Count > 0)
			{
				GameObject effect = tankBlockerN.Dequeue();
				if (effect != null)
				{
					effect.transform.position = pointToShow;
					effect.SetActive(true);
					tankBlockerA.Enqueue(effect);
				}
			}
			if (!xTankBlocker)
			{
				xTankBlocker = true;
				StopCoroutine(hideXTankBlocker());
				StartCoroutine(hideXTankBlocker());
			}
		}
		else if (tagName == "xCenterBarbWire")
		{
			if (centerBarbWireN.Count <= 0)
			{
				createEffects(pointToShow, tagName, false, effectsRoot);
			}
			if (centerBarbWireN.Count > 0)
			{
				GameObject effect = centerBarbWireN.Dequeue();
				if (effect != null)
				{
					effect.transform.position = pointToShow;
					effect.SetActive(true);
					centerBarbWireA.Enqueue(effect);
				}
			}
			if (!xCenterBarbWire)
			{
				xCenterBarbWire = true;
				StopCoroutine(hideXCenterBarbWire());
				StartCoroutine(hideXCenterBarbWire());
			}
		}
		else if (tagName == "XBarbWire")
		{
			if (BarbWireN.Count <= 0)
			{
				createEffects(pointToShow, tagName, false, effectsRoot);
			}
			if (BarbWireN.Count > 0)
			{
				GameObject effect = BarbWireN.Dequeue();
				if (effect != null)
				{
					effect.transform.position = pointToShow;
					effect.SetActive(true);
					BarbWireA.Enqueue(effect);
				}
			}
			if (!xBarbWire)
			{
				xBarbWire = true;
				StopCoroutine(hideXBarbWire());
				StartCoroutine(hideXBarbWire());
			}
		}
		else if (tagName == "xBlocker")
		{
			if (blockerN.Count <= 0)
			{
				createEffects(pointToShow, tagName, false, effectsRoot);
			}
			if (blockerN.Count > 0)
			{
				GameObject effect = blockerN.Dequeue();
				if (effect != null)
				{
					effect.transform.position = pointToShow;
					effect.SetActive(true);
					blockerA.Enqueue(effect);
				}
			}
			if (!xBlocker)
			{
				xBlocker = true;
				StopCoroutine(hideXBlocker());
				StartCoroutine(hideXBlocker());
			}
		}
		else if (tagName == "bloodBarbWire")
		{
			if (bloodBarbWireN.Count <= 0)
			{
				createEffects(pointToShow, tagName, false, effectsRoot);
			}
			if (bloodBarbWireN.Count > 0)
			{
				GameObject effect = bloodBarbWireN.Dequeue();
				if (effect != null)
				{
					effect.transform.position = pointToShow;
					effect.SetActive(true);
					bloodBarbWireA.Enqueue(effect);
				}
			}
			if (!isBloodBarb)
			{
				isBloodBarb = true;
				StopCoroutine(hideBloodBarb());
				StartCoroutine(hideBloodBarb());
			}
		}
		else if (tagName == "leechBody")
		{
			if (leechBody.Count <= 0)
			{
				createEffects(pointToShow, tagName, false, effectsRoot);
			}
			if (leechBody.Count > 0)
			{
				GameObject effect = leechBody.Dequeue();
				if (effect != null)
				{
					effect.transform.position = pointToShow;
					effect.SetActive(true);
					activeLeechBody.Enqueue(effect);
				}
			}
			if (!isLeechBody)
			{
				isLeechBody = true;
				StopCoroutine(hideLeechBodyEffects());
				StartCoroutine(hideLeechBodyEffects());
			}
		}
		else if (tagName == "MudGolem")
		{
			if (mudGolem.Count <= 0)
			{
				createEffects(pointToShow, tagName, false, effectsRoot);
			}
			if (mudGolem.Count > 0)
			{
				GameObject effect = mudGolem.Dequeue();
				if (effect != null)
				{
					effect.transform.position = pointToShow;
					effect.SetActive(true);
					mudGolemEffect.Enqueue(effect);
				}
			}
			if (!isMudGolem)
			{
				isMudGolem = true;
				StopCoroutine(hideMudGolemEffects());
				StartCoroutine(hideMudGolemEffects());
			}
		}
		else if (tagName == "ElderGod")
		{
			// Stored as for EnemyObj: the hideBffects run started below drains this medium blood
			// for any calibre but 10.
			caliberTypeTemp = caliberType;
			if (BloodMediumEffects.Count > 0)
			{
				GameObject effect = BloodMediumEffects.Dequeue();
				if (effect != null)
				{
					effect.transform.parent = parent;
					effect.transform.position = pointToShow;
					effect.SetActive(true);
					activeBMedeffects.Enqueue(effect);
				}
			}
			else
			{
				createEffects(pointToShow, tagName, true, parent);
			}
			if (!isHideBLoopWorking)
			{
				isHideBLoopWorking = true;
				StopCoroutine(hideBffects());
				StartCoroutine(hideBffects());
			}
		}
		else if (tagName == "BoseObj")
		{
			if (BoseBloodEffects.Count > 0)
			{
				GameObject effect = BoseBloodEffects.Dequeue();
				if (effect != null)
				{
					effect.transform.parent = parent;
					effect.transform.position = new Vector3(pointToShow.x, pointToShow.y, pointToShow.z);
					effect.transform.eulerAngles = new Vector3(0f, 105f, 0f);
					effect.SetActive(true);
					BoseactiveBeffects.Enqueue(effect);
				}
			}
			else
			{
				createEffects(pointToShow, tagName, true, parent);
			}
			if (!isHideBoseBLoopWorking)
			{
				isHideBoseBLoopWorking = true;
				StopCoroutine(hideBoseBffects());
				StartCoroutine(hideBoseBffects());
			}
		}
	}

	/// <summary>
	/// Only option 0 has an effect, the camera shake trigger; any other value does nothing.
	/// </summary>
	public void otherEffects(int option)
	{
		if (option == 0)
		{
			camShake.SetTrigger("shakeCam");
		}
	}

	/// <summary>
	/// Instantiates a ragdoll prefab for the tag and puts it in that kind's idle queue;
	/// showRagDolls then dequeues and shows it.
	/// </summary>
	private void createRagDoll(Vector3 pointToShow, string tagName, bool needToShow, Transform parent, AnimatorStateInfo AnimState)
	{
		if (tagName == "RagDoll")
		{
			GameObject effects = getNewEffect(pointToShow, tagName, needToShow, parent, 5);
			refileManNQ.Enqueue(effects);
		}
		else if (tagName == "RagDollWithShield")
		{
			GameObject effects2 = getNewEffect(pointToShow, tagName, needToShow, parent, 6);
			refileManSQ.Enqueue(effects2);
		}
		else if (tagName == "squadRagdoll")
		{
			GameObject effects3 = getNewEffect(pointToShow, tagName, needToShow, parent, 7);
			squadMateNQ.Enqueue(effects3);
		}
		else if (tagName == "RagDollWithGrenade")
		{
			GameObject effects4 = getNewEffect(pointToShow, tagName, needToShow, parent, 8);
			refileManGQ.Enqueue(effects4);
		}
		else if (tagName == "HeavyRagDoll")
		{
			GameObject effects5 = getNewEffect(pointToShow, tagName, needToShow, parent, 11);
			heavyNQ.Enqueue(effects5);
		}
		else if (tagName == "RiderRagDoll")
		{
			GameObject effects6 = getNewEffect(pointToShow, tagName, needToShow, parent, 15);
			riderNQ.Enqueue(effects6);
		}
		else if (tagName == "FireManRagDoll")
		{
			GameObject effects7 = getNewEffect(pointToShow, tagName, needToShow, parent, 16);
			fireManNQ.Enqueue(effects7);
		}
		else if (tagName == "ratKill")
		{
			GameObject effects8 = getNewEffect(pointToShow, tagName, needToShow, parent, 28);
			ratRagDollN.Enqueue(effects8);
		}
		else if (tagName == "Creeper")
		{
			GameObject effects9 = getNewEffect(pointToShow, tagName, needToShow, parent, 35);
			creeperN.Enqueue(effects9);
		}
		else if (tagName == "Shambler")
		{
			GameObject effects10 = getNewEffect(pointToShow, tagName, needToShow, parent, 36);
			shamblerN.Enqueue(effects10);
		}
	}

	/// <summary>
	/// Public entry for enemy death bodies. Each tag creates an instance when its idle queue is
	/// empty, then dequeues, shows and queues it as active, and starts that kind's hide coroutine
	/// if none is running.
	/// </summary>
	public void showRagDolls(Vector3 pointToShow, string tagName, Transform parent, AnimatorStateInfo AnimState, Vector3 dir, int typeOfKill)
	{
		if (tagName == "ratKill")
		{
			if (ratRagDollN.Count == 0)
			{
				createRagDoll(pointToShow, tagName, false, parent, AnimState);
			}
			if (ratRagDollN.Count > 0)
			{
				GameObject ragDollObj = ratRagDollN.Dequeue();
				if (ragDollObj != null)
				{
					ragDollObj.transform.position = pointToShow;
					ragDollObj.SetActive(true);
					Rigidbody body = ragDollObj.GetComponent<Rigidbody>();
					AddEffects addEffects = ragDollObj.GetComponent<AddEffects>();
					// typeOfKill 0 applies no force; any other value pushes the rat along dir with
					// a random force from 300 to 500.
					if (typeOfKill != 0)
					{
						body.AddForce(dir * Random.Range(300f, 500f));
						bool isFromRocket = true;
						// isFromRocket is false only for typeOfKill 2; for example 1 gives true, 2
						// gives false, and 0 takes the else branch with false.
						if (typeOfKill == 2)
						{
							isFromRocket = false;
						}
						if ((bool)addEffects)
						{
							addEffects.setDir(dir, isFromRocket, typeOfKill);
						}
					}
					else if ((bool)addEffects)
					{
						addEffects.setDir(dir, false, typeOfKill);
					}
					ratRagDollA.Enqueue(ragDollObj);
				}
			}
			if (!isRatRagdoll)
			{
				isRatRagdoll = true;
				StopCoroutine(hideRatRagdoll());
				StartCoroutine(hideRatRagdoll());
			}
		}
		else if (tagName == "RagDoll")
		{
			// The plain ragdoll is created hidden, while the other kinds below are created shown;
			// each is toggled off and on after the dequeue anyway.
			if (refileManNQ.Count <= 0)
			{
				createRagDoll(pointToShow, tagName, false, parent, AnimState);
			}
			if (refileManNQ.Count > 0)
			{
				GameObject ragDollObj = refileManNQ.Dequeue();
				if (ragDollObj != null)
				{
					// Toggling the object off and on resets an instance that may still be active,
					// before RagDoll.setWithAnimation gets the animation state, direction and kill
					// type.
					ragDollObj.SetActive(false);
					ragDollObj.SetActive(true);
					RagDoll ragDoll = ragDollObj.GetComponent<RagDoll>();
					if (ragDoll != null)
					{
						ragDoll.setWithAnimation(AnimState, dir, typeOfKill);
					}
					refileManAQ.Enqueue(ragDollObj);
					ragDollObj.transform.position = pointToShow;
				}
			}
			if (!isHideNRagdoll)
			{
				isHideNRagdoll = true;
				StopCoroutine(hideNRagDoll());
				StartCoroutine(hideNRagDoll());
			}
		}
		else if (tagName == "RagDollWithShield")
		{
			if (refileManSQ.Count <= 0)
			{
				createRagDoll(pointToShow, tagName, true, parent, AnimState);
			}
			if (refileManSQ.Count > 0)
			{
				GameObject ragDollObj = refileManSQ.Dequeue();
				if (ragDollObj != null)
				{
					ragDollObj.SetActive(false);
					ragDollObj.SetActive(true);
					RagDoll ragDoll = ragDollObj.GetComponent<RagDoll>();
					if (ragDoll != null)
					{
						ragDoll.setWithAnimation(AnimState, dir, typeOfKill);
					}
					refileManASQ.Enqueue(ragDollObj);
					ragDollObj.transform.position = pointToShow;
				}
			}
			if (!isHideSRagdoll)
			{
				isHideSRagdoll = true;
				StopCoroutine(hideSHRagDoll());
				StartCoroutine(hideSHRagDoll());
			}
		}
		else if (tagName == "RagDollWithGrenade")
		{
			if (refileManGQ.Count <= 0)
			{
				createRagDoll(pointToShow, tagName, true, parent, AnimState);
			}
			if (refileManGQ.Count > 0)
			{
				GameObject ragDollObj = refileManGQ.Dequeue();
				if (ragDollObj != null)
				{
					ragDollObj.SetActive(false);
					ragDollObj.SetActive(true);
					RagDoll ragDoll = ragDollObj.GetComponent<RagDoll>();
					if (ragDoll != null)
					{
						ragDoll.setWithAnimation(AnimState, dir, typeOfKill);
					}
					refileManAGQ.Enqueue(ragDollObj);
					ragDollObj.transform.position = pointToShow;
				}
			}
			if (!isHideGRagdoll)
			{
				isHideGRagdoll = true;
				StopCoroutine(hideGRagDoll());
				StartCoroutine(hideGRagDoll());
			}
		}
		else if (tagName == "squadRagdoll")
		{
			// A squad mate killed with typeOfKill 202 gets no ragdoll and no hide run.
			if (typeOfKill != 202)
			{
				if (squadMateNQ.Count <= 0)
				{
					createRagDoll(pointToShow, tagName, true, parent, AnimState);
				}
				if (squadMateNQ.Count > 0)
				{
					GameObject ragDollObj = squadMateNQ.Dequeue();
					if (ragDollObj != null)
					{
						ragDollObj.SetActive(false);
						ragDollObj.SetActive(true);
						squadMateNAQ.Enqueue(ragDollObj);
						ragDollObj.transform.position = pointToShow;
						RagDoll ragDoll = ragDollObj.GetComponent<RagDoll>();
						if (ragDoll != null)
						{
							ragDoll.setWithAnimation(AnimState, dir, typeOfKill);
						}
					}
				}
				if (!isHideSquadMate)
				{
					isHideSquadMate = true;
					StopCoroutine(hideSquadMate());
					StartCoroutine(hideSquadMate());
				}
			}
		}
		else if (tagName == "HeavyRagDoll")
		{
			if (heavyNQ.Count <= 0)
			{
				createRagDoll(pointToShow, tagName, true, parent, AnimState);
			}
			if (heavyNQ.Count > 0)
			{
				GameObject ragDollObj = heavyNQ.Dequeue();
				if (ragDollObj != null)
				{
					ragDollObj.SetActive(false);
					ragDollObj.SetActive(true);
					RagDoll ragDoll = ragDollObj.GetComponent<RagDoll>();
					if (ragDoll != null)
					{
						ragDoll.setWithAnimation(AnimState, dir, typeOfKill);
					}
					heavyAQ.Enqueue(ragDollObj);
					ragDollObj.transform.position = pointToShow;
				}
			}
			if (!isHideHeavy)
			{
				isHideHeavy = true;
				StopCoroutine(hideHeavyEffects());
				StartCoroutine(hideHeavyEffects());
			}
		}
		else if (tagName == "RiderRagDoll")
		{
			if (riderNQ.Count <= 0)
			{
				createRagDoll(pointToShow, tagName, true, parent, AnimState);
			}
			if (riderNQ.Count > 0)
			{
				GameObject ragDollObj = riderNQ.Dequeue();
				if (ragDollObj != null)
				{
					ragDollObj.SetActive(false);
					ragDollObj.SetActive(true);
					RagDoll ragDoll = ragDollObj.GetComponent<RagDoll>();
					if (ragDoll != null)
					{
						ragDoll.setWithAnimation(AnimState, dir, typeOfKill);
					}
					riderNAQ.Enqueue(ragDollObj);
					ragDollObj.transform.position = pointToShow;
				}
			}
			if (!isHideRider)
			{
				isHideRider = true;
				StopCoroutine(hideRiderEffects());
				StartCoroutine(hideRiderEffects());
			}
		}
		else if (tagName == "FireManRagDoll")
		{
			if (fireManNQ.Count <= 0)
			{
				createRagDoll(pointToShow, tagName, true, parent, AnimState);
			}
			if (fireManNQ.Count > 0)
			{
				GameObject ragDollObj = fireManNQ.Dequeue();
				if (ragDollObj != null)
				{
					ragDollObj.SetActive(false);
					ragDollObj.SetActive(true);
					RagDoll ragDoll = ragDollObj.GetComponent<RagDoll>();
					if (ragDoll != null)
					{
						ragDoll.setWithAnimation(AnimState, dir, typeOfKill);
					}
					fireManNAQ.Enqueue(ragDollObj);
					ragDollObj.transform.position = pointToShow;
				}
			}
			if (!isHideFireMan)
			{
				isHideFireMan = true;
				StopCoroutine(hideFireManEffects());
				StartCoroutine(hideFireManEffects());
			}
		}
		else if (tagName == "Creeper")
		{
			if (creeperN.Count <= 0)
			{
				createRagDoll(pointToShow, tagName, true, parent, AnimState);
			}
			if (creeperN.Count > 0)
			{
				GameObject ragDollObj = creeperN.Dequeue();
				if (ragDollObj != null)
				{
					ragDollObj.SetActive(false);
					ragDollObj.SetActive(true);
					RagDoll ragDoll = ragDollObj.GetComponent<RagDoll>();
					if (ragDoll != null)
					{
						ragDoll.setWithAnimation(AnimState, dir, typeOfKill);
					}
					creeperA.Enqueue(ragDollObj);
					// Creeper bodies are raised 0.5 units above the reported point.
					ragDollObj.transform.position = new Vector3(pointToShow.x, pointToShow.y + 0.5f, pointToShow.z);
				}
			}
			if (!isCreeper)
			{
				isCreeper = true;
				StopCoroutine(hideCreeper());
				StartCoroutine(hideCreeper());
			}
		}
		else if (tagName == "Shambler")
		{
			if (shamblerN.Count <= 0)
			{
				createRagDoll(pointToShow, tagName, true, parent, AnimState);
			}
			if (shamblerN.Count > 0)
			{
				GameObject ragDollObj = shamblerN.Dequeue();
				if (ragDollObj != null)
				{
					ragDollObj.SetActive(false);
					ragDollObj.SetActive(true);
					RagDoll ragDoll = ragDollObj.GetComponent<RagDoll>();
					if (ragDoll != null)
					{
						ragDoll.setWithAnimation(AnimState, dir, typeOfKill);
					}
					shamblerA.Enqueue(ragDollObj);
					ragDollObj.transform.position = pointToShow;
				}
			}
			if (!isShambler)
			{
				isShambler = true;
				StopCoroutine(hideShambler());
				StartCoroutine(hideShambler());
			}
		}
	}

	/// <summary>
	/// Builds the single-instance objects a level needs: 0 tank explosion, 1 golem explosion plus a
	/// squad smash effect and the smash blocker, 2 leech explosion.
	/// </summary>
	public void createAndPool(int option)
	{
		if (option == 0)
		{
			createEffects(Vector3.zero, "TANKEND", false, effectsRoot);
		}
		else if (option == 1)
		{
			createEffects(Vector3.zero, "GOLEMDEAD", false, effectsRoot);
			createEffects(Vector3.zero, "SmashSquad", false, effectsRoot);
			// The smash blocker has no parent and is kept out of every queue.
			smashBlocker = Object.Instantiate(effectsPrefab[23]);
			smashBlocker.SetActive(false);
		}
		else if (option == 2)
		{
			createEffects(Vector3.zero, "LeechDead", false, effectsRoot);
		}
	}

	/// <summary>
	/// Reads the scene, then prewarms the pools that fill during play so the first hits reuse
	/// instances instead of instantiating.
	/// </summary>
	private void Start()
	{
		// Application.loadedLevelName holds the name of the scene that is loaded.
		if (Application.loadedLevelName == "Special_Abbey")
		{
			sceneType = 1;
		}
		else if (Application.loadedLevelName == "Std_Env_1")
		{
			sceneType = 2;
		}
		isHideFLoopWorking = false;
		for (int i = 0; i < 5; i++)
		{
			createEffects(Vector3.zero, "FloorGround", false, effectsRoot);
		}
		for (int j = 0; j < 5; j++)
		{
			// caliberTypeTemp is still 10 at this point, so the five prewarmed enemy blood
			// instances use prefab 1 and go to BloodEffects.
			createEffects(Vector3.zero, "EnemyObj", false, effectsRoot);
		}
		for (int k = 0; k < 2; k++)
		{
			createEffects(Vector3.zero, "CharEffectsHand", false, charEffectRoot);
		}
		for (int l = 0; l < 2; l++)
		{
			// createEffects places Metal instances under effectsRoot, whatever parent is passed
			// here.
			createEffects(Vector3.zero, "Metal", false, charEffectRoot);
		}
		for (int m = 0; m < 2; m++)
		{
			createEffects(Vector3.zero, "Spark", false, effectsRoot);
		}
		for (int n = 0; n < 1; n++)
		{
			createEffects(Vector3.zero, "GrenadeOnFloor", false, effectsRoot);
		}
		for (int o = 0; o < 1; o++)
		{
			createEffects(Vector3.zero, "GrenadeOnAir", false, effectsRoot);
		}
		// The chest blood is built directly rather than through getNewEffect, using the same fixed
		// local offset that getNewEffect applies to index 2.
		chestBlood = Object.Instantiate(effectsPrefab[2]);
		chestBlood.transform.parent = charEffectRoot;
		chestBlood.transform.localPosition = new Vector3(2.908703E-05f, -0.385971f, 0.5520072f);
		chestBlood.SetActive(false);
		createEffects(Vector3.zero, "XTankBlocker", false, effectsRoot);
		createEffects(Vector3.zero, "XBarbWire", false, effectsRoot);
		// Allocated last, so PillBox requests made before Start runs have no array to write to.
		pillBox = new GameObject[2];
		pillBoxAdded = 0;
	}
}
