using UnityEngine;

/// <summary>
/// The player's machine gun. It fires at what the player aims at (the ray through the middle of the
/// main camera), damages the enemy it hits, and keeps ammo, heat and reload from the equipped gun's
/// stats: the saved gun (UserData) gives magazine, coolant, range and damage, and the gun's entry in
/// StoreJson.MachineGunList gives heat per shot, cooling, the overheat delay, the reload time and the
/// rate of fire. The UI hears of it through GameCtrl.sendMessageToInPut: 3 heat, 4 overheat, 5 reload,
/// 6 headshot, 8 ammo text, 14 headshot count, 15 the player's kill count, 60/61 the gun's layout,
/// 63 special ammo loading, 67 the gun is ready (EnemyCtrl reports every kill itself, code 62).
/// </summary>
public class ShootCtrl : MonoBehaviour {
	public delegate void OpticsHandler(bool isOpticsOn);
	/// <summary>Raised with true while the fire button is held, so Optics can scope in.</summary>
	public static event OpticsHandler opticsEvent;

	public GameObject gameCtrl;
	/// <summary>The machine guns by gunIndex (0 Vickers, 1 Lewis, 2 Hotchkiss, 3 M1909); only the equipped one is shown.</summary>
	public GameObject[] guns;
	public Animator handAnimator;
	public AudioSource gunAudio;
	public GameObject gunFlash;
	public LineRenderer tracerLine;
	public GameObject maskObj;
	public Transform howitzerPoint;
	public Transform howitzerTarget;
	public Transform flarePoint;
	[HideInInspector]
	public Animator lewisMagAnim;

	GameCtrl ctrlScript;
	GameObject gunObj;
	GameObject[] magObjs;
	GameObject lastTarget;
	GameObject howitzerShell;

	int gunIndex;
	int magSize = 30;
	int ammo = 30;
	int ammoType = -100;
	int gameLevel;
	int kills;
	int headShots;
	float gunRange = 35f;
	float gunDamage = 3f;
	float heat;
	float overheatPerShot = 2f;
	float coolPerSecond = 10f;
	float disabledDelay = 3f;
	float reloadTime = 2f;
	float shotInterval = 0.1f;
	float lastShotTime;

	bool isFiring;
	bool isReloading;
	bool isOverheated;
	bool isMaskBusy;
	bool isDead;

	/// <summary>Heat is kept in percent; the UI slider gets it as 0..1.</summary>
	const float maxHeat = 100f;
	/// <summary>Caliber code the gun's hits are reported with (heavy: the enemies play their heavy reaction).</summary>
	const int gunCaliber = 9;

	void getCtrl() {
		if(ctrlScript == null) {
			ctrlScript = gameCtrl.GetComponent<GameCtrl>();
		}
	}

	void sendToUI(int option, string value) {
		getCtrl();
		ctrlScript.sendMessageToInPut(option, value);
	}

	void Start () {
		getCtrl();
	}

	/// <summary>
	/// Takes the saved gun and its stats for this level, shows its model and fills the UI.
	/// fireRate is the level in the gun's RateofFireUpgradeValues (rounds a minute) and coolLvl the
	/// coolant bonus in percent of the gun's cooling.
	/// </summary>
	public void setMyGun(UserData gunData, int level) {
		gunIndex = gunData._iGunDetails.gunIndex;
		magSize = gunData._iGunDetails.magSize;
		gunRange = gunData._iGunDetails.gunRange;
		gunDamage = gunData._iGunDetails.damage;
		gameLevel = level;

		StoreJson.GunsList gunStats = StoreJson.Instance.MachineGunList[gunIndex];
		overheatPerShot = gunStats.OverheatPerShot;
		coolPerSecond = gunStats.CoolDownPerSecond * (1f + gunData._iGunDetails.coolLvl / 100f);
		disabledDelay = gunStats.GunDisabledDelay;
		reloadTime = gunStats.ReloadSpeed;
		shotInterval = 60f / gunStats.RateofFireUpgradeValues[gunData._iGunDetails.fireRate];

		for(int i = 0; i < guns.Length; i++) {
			guns[i].SetActive(i == gunIndex);
		}
		gunObj = guns[gunIndex];

		ammo = magSize;
		heat = 0f;
		ammoType = -100;
		sendToUI(8, ammo + " " + magSize);
		sendToUI(3, "0");
		// The Vickers shows its count on the ammo box (layout 0); the others on the flat panel.
		sendToUI(gunIndex == 0 ? 60 : 61, string.Empty);
		sendToUI(67, string.Empty);
	}

	public GameObject GetGunObject() {
		return gunObj;
	}

	/// <summary>
	/// The fire button: held down fires at the gun's rate until it is released or the game ends; a
	/// reload or an overheat turns the buttons off, and firing then needs a new press.
	/// </summary>
	public void pointerOptionInputCtrl(bool pressed, bool gameStatus) {
		bool firing = pressed && gameStatus && !isDead;
		if(firing != isFiring && opticsEvent != null) {
			opticsEvent(firing);
		}
		isFiring = firing;
		if(lewisMagAnim != null) {
			lewisMagAnim.enabled = firing;
		}
	}

	void Update () {
		if(isFiring && !isReloading && !isOverheated && !isMaskBusy && gunObj != null) {
			if(Time.time - lastShotTime >= shotInterval) {
				lastShotTime = Time.time;
				shoot();
			}
		} else if(heat > 0f && !isOverheated) {
			heat = Mathf.Max(0f, heat - coolPerSecond * Time.deltaTime);
			sendToUI(3, (heat / maxHeat).ToString());
		}
		if(tracerLine != null && Time.time - lastShotTime > 0.07f) {
			tracerLine.enabled = false;
		}
	}

	void shoot() {
		ammo--;
		heat = Mathf.Min(maxHeat, heat + overheatPerShot);
		sendToUI(8, ammo + " " + magSize);
		sendToUI(3, (heat / maxHeat).ToString());
		gunAudio.Play();
		gunFlash.SetActive(false);
		gunFlash.SetActive(true);

		Ray aim = Camera.main.ScreenPointToRay(new Vector3(Screen.width / 2f, Screen.height / 2f, 0f));
		RaycastHit hit;
		if(Physics.Raycast(aim, out hit, gunRange)) {
			giveDamage(hit);
		}
		if(ammoType == 0) {
			// Tracer rounds draw their path to the aim point.
			tracerLine.SetPosition(0, gunObj.transform.position);
			tracerLine.SetPosition(1, aim.origin + aim.direction * gunRange);
			tracerLine.enabled = true;
		}

		if(heat >= maxHeat) {
			isOverheated = true;
			pointerOptionInputCtrl(false, true);
			sendToUI(4, "0");
			Invoke("gunCooled", disabledDelay);
		}
		if(ammo <= 0) {
			startReload();
		}
	}

	void gunCooled() {
		isOverheated = false;
		heat = 0f;
		sendToUI(3, "0");
		sendToUI(4, "1");
	}

	/// <summary>
	/// Special rounds hit harder: armour piercing twice, explosive three times (reported as a blast).
	/// </summary>
	float shotDamage() {
		if(ammoType == 1) {
			return gunDamage * 2f;
		}
		if(ammoType == 2) {
			return gunDamage * 3f;
		}
		return gunDamage;
	}

	void giveDamage(RaycastHit hit) {
		float damage = shotDamage();
		int caliber = ammoType == 2 ? 1 : gunCaliber;
		string tagName = hit.collider.tag;
		Transform root = hit.collider.transform.root;
		float healthLeft = 1f;
		bool isEnemy = true;

		if(tagName == "EnemyObj" || tagName == "EHead" || tagName == "Heavy" || tagName == "GrenadeBag" || tagName == "Metal") {
			EnemyEvent enemyObj = root.GetComponent<EnemyEvent>();
			if(enemyObj == null) {
				enemyObj = root.GetComponentInChildren<EnemyEvent>();
			}
			if(enemyObj != null) {
				lastTarget = enemyObj.gameObject;
				healthLeft = enemyObj.Damage(damage, -hit.normal, caliber, hit.point);
			} else {
				ZEnEvent zenEnemyObj = root.GetComponent<ZEnEvent>();
				if(zenEnemyObj != null) {
					lastTarget = zenEnemyObj.gameObject;
					healthLeft = zenEnemyObj.Damage(damage, -hit.normal, caliber, hit.point);
				} else {
					isEnemy = false;
				}
			}
		} else if(tagName == "Bose") {
			VehicleEvent vehicleObj = root.GetComponent<VehicleEvent>();
			lastTarget = vehicleObj.gameObject;
			healthLeft = vehicleObj.Damage(damage, hit.point, caliber);
		} else if(tagName == "MudGolem" || tagName == "LeechObj") {
			MudGolem mudGolem = root.GetComponentInChildren<MudGolem>();
			healthLeft = mudGolem.Damage(damage, 1, hit.point, caliber);
		} else if(tagName == "WingedHorror") {
			healthLeft = root.GetComponentInChildren<WingedHorrorController>().Damage(damage, 1, hit.point, caliber);
		} else if(tagName == "ElderGod") {
			healthLeft = root.GetComponentInChildren<ElderGodController>().Damage(damage, 1, hit.point, caliber);
		} else if(tagName == "StarVamire") {
			healthLeft = root.GetComponentInChildren<StarVampireController>().Damage(damage, 1, hit.point, caliber);
		} else if(tagName == "Rat") {
			healthLeft = root.GetComponent<RatEvents>().Damage(damage, 1, -hit.normal, caliber);
		} else {
			isEnemy = false;
			if(tagName == "FloorGround") {
				ctrlScript.callVfx(hit.point, "BristolFloorGround", hit.collider.transform, 10);
			}
		}
		if(ammoType == 2) {
			ctrlScript.callVfx(hit.point, "GrenadeOnFloor", null, 10);
		}

		if(isEnemy && healthLeft <= 0f) {
			kills++;
			sendToUI(15, kills.ToString());
			if(tagName == "EHead") {
				headShots++;
				sendToUI(6, string.Empty);
				sendToUI(14, headShots.ToString());
			}
		}
	}

	/// <summary>
	/// The reload button; a finished reload always reports back, which turns the buttons on again.
	/// </summary>
	public void ReloadBtnFn() {
		startReload();
	}

	void startReload() {
		if(isReloading) {
			return;
		}
		isReloading = true;
		pointerOptionInputCtrl(false, true);
		sendToUI(5, "0");
		handAnimator.SetTrigger("Reload");
		moveMags(false);
		Invoke("reloadDone", reloadTime);
	}

	/// <summary>
	/// A full magazine of normal rounds: the UI also drops the special ammo it showed.
	/// </summary>
	void reloadDone() {
		isReloading = false;
		ammo = magSize;
		ammoType = -100;
		moveMags(true);
		sendToUI(8, ammo + " " + magSize);
		sendToUI(5, "1");
	}

	/// <summary>
	/// Special ammo (0 tracer, 1 armour piercing, 2 explosive; -100 normal) comes as a fresh
	/// magazine: the buttons stay off while it is loaded.
	/// </summary>
	public void currentAmo(int type) {
		ammoType = type;
		if(!isReloading) {
			isReloading = true;
			pointerOptionInputCtrl(false, true);
			sendToUI(63, "0");
			moveMags(false);
			Invoke("specialAmmoLoaded", reloadTime);
		}
	}

	void specialAmmoLoaded() {
		isReloading = false;
		ammo = magSize;
		moveMags(true);
		sendToUI(8, ammo + " " + magSize);
		sendToUI(63, "1");
	}

	/// <summary>
	/// Guns whose magazine moves on reload (the AnimatorEvent hands them over) take it off and put it back.
	/// </summary>
	public void moveMagObject(GameObject[] mags) {
		magObjs = mags;
	}

	void moveMags(bool onGun) {
		if(magObjs != null && magObjs.Length > 0) {
			magObjs[0].SetActive(onGun);
		}
	}

	/// <summary>
	/// An event of the hands' reload clip: the magazine it names is shown, the others hidden.
	/// </summary>
	public void callFromAnimator(int option) {
		if(magObjs != null) {
			for(int i = 0; i < magObjs.Length; i++) {
				magObjs[i].SetActive(i == option);
			}
		}
	}

	/// <summary>
	/// A shell from the howitzer at the point the player aims at; false (the game ended) removes a
	/// shell still in the air.
	/// </summary>
	public void fireHowitzer(bool status) {
		if(!status) {
			if(howitzerShell != null) {
				Destroy(howitzerShell);
			}
			return;
		}
		howitzerTarget.position = aimPoint();
		howitzerShell = Instantiate(Resources.Load("Objects/Howitzer", typeof(GameObject))) as GameObject;
		howitzerShell.GetComponent<HowitzerObj>().startHowitzer(howitzerPoint.position, howitzerTarget, gameLevel);
	}

	Vector3 aimPoint() {
		Ray aim = Camera.main.ScreenPointToRay(new Vector3(Screen.width / 2f, Screen.height / 2f, 0f));
		RaycastHit hit;
		if(Physics.Raycast(aim, out hit)) {
			return hit.point;
		}
		return aim.origin + aim.direction * gunRange;
	}

	public void createFlare(bool status) {
		if(status) {
			GameObject flare = Instantiate(Resources.Load("Objects/Flare", typeof(GameObject))) as GameObject;
			flare.GetComponent<FlareCtrl>().startFlare(flarePoint.position);
		}
	}

	/// <summary>
	/// Putting the mask on takes the hands off the gun until the UI shows the mask (the caller then
	/// waits for the hand animation); taking it off does not.
	/// </summary>
	public bool maskAction(bool on) {
		if(on) {
			isMaskBusy = true;
			pointerOptionInputCtrl(false, true);
			handAnimator.SetTrigger("MaskOn");
			return true;
		}
		handAnimator.SetTrigger("MaskOff");
		return false;
	}

	/// <summary>
	/// The carried mask is shown while it is not worn (true) and hidden while the UI shows it on the face.
	/// </summary>
	public void maskStatusFromUI(bool status) {
		maskObj.SetActive(status);
		if(!status) {
			isMaskBusy = false;
		}
	}

	/// <summary>
	/// The player's reaction to a hit: 0 light, 1 heavy, 2 dead (the gun stops for good).
	/// </summary>
	public void hitted(int option) {
		if(option == 0) {
			handAnimator.SetTrigger("Hit");
		} else if(option == 1) {
			handAnimator.SetTrigger("HeavyHit");
		} else {
			isDead = true;
			pointerOptionInputCtrl(false, false);
			handAnimator.SetTrigger("Dead");
		}
	}

	/// <summary>
	/// "Attack my target": the squad takes the enemy the player aims at, else the last one hit.
	/// </summary>
	public void makeMyTargetAsSm() {
		Ray aim = Camera.main.ScreenPointToRay(new Vector3(Screen.width / 2f, Screen.height / 2f, 0f));
		RaycastHit hit;
		if(Physics.Raycast(aim, out hit, gunRange)) {
			EnemyEvent enemyObj = hit.collider.transform.root.GetComponentInChildren<EnemyEvent>();
			if(enemyObj != null) {
				lastTarget = enemyObj.gameObject;
			}
		}
		if(lastTarget != null && lastTarget.activeInHierarchy) {
			getCtrl();
			ctrlScript.giveEnObjectToSquads(new GameObject[] { lastTarget.transform.root.gameObject, lastTarget });
		}
	}
}
