/*
 * Drives one pooled rat enemy through spawning, run and attack animations, damage, death and
 * reaching a tunnel, and reports each step to the EnemyCtrl found by its tag. The rat's index
 * comes from its object name and is sent with every report. showRatAt resets per-spawn state and
 * picks a random delay shared by the delayed start and stop coroutines. Damage lowers health, and
 * at zero or below it either deactivates the rat at once or, for hit type 10, shows a fire effect
 * and deactivates it after three seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RatEvents : MonoBehaviour {

    EnemyCtrl enemyCtrlScript;
    Animator ratAnimator;
    int lastDamage;
    float lastBite;
    /// <summary>
    /// Holds 1 while alive and 0 after death, so later attack and stop reports to the controller
    /// are skipped.
    /// </summary>
    int ratStatus = 1;
    public AudioSource audio;
    bool isRatReachTunnel;
    public AudioClip[] ratSounds;
    public GameObject ratFireBurnEffect;
    public GameObject ratMudEffect;
    float health = 3;

    Vector3 lastHitDir;

    WaitForSeconds timeRandom;

    void getEnemyScript()
    {
        if (enemyCtrlScript == null)
        {
            GameObject enemyCtrlObj = GameObject.FindWithTag("EnemyCtrl");
            enemyCtrlScript = enemyCtrlObj.GetComponent<EnemyCtrl>();
        }
    }

    /// <summary>
    /// Each activation shows the mud effect for one second and hides any fire effect left from an
    /// earlier death.
    /// </summary>
    void OnEnable() {
        if(ratFireBurnEffect)
        {
            ratFireBurnEffect.SetActive(false);
        }
      ratMudEffect.SetActive(true);
        Invoke("StopMudEffect",1);
    }
   void StopMudEffect () {
       ratMudEffect.SetActive(false);
   }

    void getAnimator() {
        if (ratAnimator == null) {
            ratAnimator = GetComponent<Animator>();
        }
    }

    public int getMyIndex() {
        // A name such as RAT12 yields 12; int.Parse throws a FormatException if anything
        // non-numeric remains.
        string name = gameObject.name.Replace("RAT", string.Empty);
        int index = int.Parse(name);

        return index;
    }

    IEnumerator startAfterDelay() {
        getAnimator();
        yield return timeRandom;
        ratAnimator.SetTrigger("Run");
    }

    void Start() {
        getEnemyScript();
    }

    public GameObject squadAtPosition(int index) {
        getEnemyScript();
        return enemyCtrlScript.getSquadObjByIndex(index);
    }

    public float DamageShow ()
    {
        return health;
    }

    public float Damage(float healthValue, int lastHit,Vector3 hitDir , int gun_caliber) {
        getEnemyScript();
        health -= healthValue;

        // A lastHit of 0 keeps the previous hit direction, so the hide path does not overwrite it.
        if (lastHit != 0)
        {
            lastHitDir = hitDir;
        }
        lastDamage = lastHit; 

       
        if (health <= 0)
        {

            // Hit type 10 delays removal by three seconds through ratRagDollEffect while the fire
            // effect plays; any other type removes the rat at once.
            if (lastHit != 10)
            {

                ratStatus = 0;
                gameObject.transform.parent = null;
                gameObject.SetActive(false);
                // Only indices below 9 are reported through killedAtIndex, while diedWithAnim is
                // called for every index.
                if (getMyIndex() < 9)
                {
                    enemyCtrlScript.killedAtIndex(getMyIndex(), 7, 3);
                }

                enemyCtrlScript.diedWithAnim( gameObject.transform.position, ratAnimator.GetCurrentAnimatorStateInfo(0),7,lastHitDir,lastDamage);
            }
            else
            {
                StartCoroutine(ratRagDollEffect(gameObject.transform.position, ratAnimator.GetCurrentAnimatorStateInfo(0), 7, lastHitDir, lastDamage));
                ratFireBurnEffect.SetActive(true);
            }
            // A gun_caliber of 1000 marks calls made from this class, such as hideRat, which skip
            // the hit effect.
            if (enemyCtrlScript && gun_caliber != 1000)
            {
                enemyCtrlScript.showEffectFromEnemy(hitDir, "EnemyObj", gameObject.transform, 9);
            }

          
        }
        return health;
    }


    IEnumerator ratRagDollEffect(Vector3 posDied, AnimatorStateInfo AnimState, int enemyType, Vector3 dir, int typeOfKill) {
        yield return new WaitForSeconds(3);
        ratStatus = 0;
        gameObject.transform.parent = null;
        gameObject.SetActive(false);
        if (getMyIndex() < 9)
        {
            enemyCtrlScript.killedAtIndex(getMyIndex(), 7, 3);
        }

        enemyCtrlScript.diedWithAnim(gameObject.transform.position, AnimState, enemyType, dir, typeOfKill);

    }

    IEnumerator stopMovingAfterDelay() {
        yield return timeRandom;
        if (ratStatus == 1) {
            getEnemyScript();
            enemyCtrlScript.actionFromEnemy(getMyIndex(), 100, 2);
        }
        ratAnimator.SetTrigger("Attack");
     
    }

    void hideRat() {
        // Damage of 1000 with hit type 0 drops any health to zero or below, so the rat is removed
        // at once with no hit effect.
        Damage(1000, 0, Vector3.zero,1000);
    }

    public void playRatAnimation(int index) {
        getAnimator();
        if (index == 0) {
            ratAnimator.SetTrigger("Attack");
        }
        else if (index == 1) {
              ratAnimator.SetTrigger("Run");
        }
        else if (index == 2) {
            if (gameObject.activeInHierarchy) {
                StopCoroutine(stopMovingAfterDelay());
                StartCoroutine(stopMovingAfterDelay());
            }
        }
        else if (index == 3) {
            Invoke("hideRat", 2);
        }
        else if (index == 4) {
            // Random.Range over integers excludes the upper bound, so 4 of the 10 values give a 40
            // percent chance of a 0.25 hit.
            if (Random.Range(0, 10) < 4) {
                Damage(0.25f, 2, Vector3.zero, 1000);
            }
           
        }

        else if (index == 5)
        {
            ratAnimator.speed = 0;
          
        }
    }

    /// <summary>
    /// Each call steps the bite blend value through 0.5, 1 and 0 and back again, so three calls in
    /// a row play all three bites; a live rat also reports the attack to the controller.
    /// </summary>
    public void animationIndex(int index) {
        if (lastBite == 0)
        {
            lastBite = 0.5f;
            ratAnimator.SetFloat("bitrType", lastBite);
            ratAnimator.SetTrigger("Attack");
           
        } else if (lastBite == 0.5f)
        {
            lastBite = 1;
            ratAnimator.SetFloat("bitrType", lastBite);
            ratAnimator.SetTrigger("Attack");
          
        }
        else
        {
            lastBite = 0;
            ratAnimator.SetFloat("bitrType", lastBite);
            ratAnimator.SetTrigger("Attack");
          
        }
        if (ratStatus == 1)
        {
            getEnemyScript();
            enemyCtrlScript.actionFromEnemy(getMyIndex(), 100, 1);
        }
    }

    public void showRatAt() {
        EnemyValues enemyValueScript = GetComponent<EnemyValues>();
        StartCoroutine("ratSoundFn");

        health = enemyValueScript.Health;
        ratStatus = 1;
        isRatReachTunnel = false;
        lastDamage = 0;
        lastBite = 0;
        lastHitDir = Vector3.zero;
        // The random delay of 0 to 1 second stays fixed until the next spawn and is reused by
        // startAfterDelay and stopMovingAfterDelay.
        timeRandom = new WaitForSeconds(Random.Range(0, 1.0f));
        // Coroutines cannot start on an inactive object, so the start is skipped when the rat is
        // not active.
        if (gameObject.activeInHierarchy) {
            StopCoroutine("startAfterDelay");
            StartCoroutine("startAfterDelay");
        }
       
    }


    IEnumerator ratSoundFn()
    {
        int type = 0;
        switch (type)
        {
            case 0:
                yield return new WaitForSeconds(0.5f);
                audio.Play();
                audio.clip = ratSounds[0];
                break;
            case 1:
                yield return new WaitForSeconds(1);
                audio.Play();
                audio.clip = ratSounds[1];
                break;
            case 2:
                yield return new WaitForSeconds(1.5f);
                audio.Play();
                audio.clip = ratSounds[2];
                break;

            case 3:
                yield return new WaitForSeconds(2);
                audio.Play();
                audio.clip = ratSounds[3];
                break;

        }
        
        audio.Play();

    }

    public void callEffectsByEnemy(Vector3 pointToShow, string tagName, Transform parent)
    {
        getEnemyScript();
        enemyCtrlScript.showEffectFromEnemy(pointToShow, tagName, parent,10);
    }

    public void changeRatLocation(int newLoc) {
        getEnemyScript();
        enemyCtrlScript.setRatDetails(getMyIndex(), newLoc, 1, 0);
    }

    void OnCollisionEnter(Collision collision)
    {
       
    }
    void OnTriggerEnter (Collider other)
    {

        // isRatReachTunnel is reset in showRatAt, so the tunnel counts once per spawn; the
        // controller is told after one second and the rat is hidden one second after that.
        if (other.gameObject.tag == "Tunnel" && !isRatReachTunnel)
        {
            Invoke("DellayCall", 1f);
            isRatReachTunnel = true;
        }
    }
    void DellayCall ()
    {
        enemyCtrlScript.ChangeRatTragetLocation(getMyIndex());
        Invoke("HideRat", 1);
       
    }

    void HideRat ()
    {
        gameObject.SetActive(false);
    }
}
