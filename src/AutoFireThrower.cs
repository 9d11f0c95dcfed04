/*
 * Cycles a flame object while the component is enabled: 15 s with the collider, particle emission
 * and animator running, then 5 s with the collider and emission off and the animator paused.
 * OnEnable starts the loop coroutine by name and OnDisable clears canIAttack and stops it.
 * flameObj is switched on each cycle and never switched off here.
 */
using UnityEngine;
using System.Collections;

public class AutoFireThrower : MonoBehaviour {
  private bool canIAttack;
  public GameObject flameObj;
  public GameObject collider;
  public ParticleSystem[] flameObjParticle;
  public Animator fireAnimator;

  private WaitForSeconds workingTime      = new WaitForSeconds(15);
  private WaitForSeconds timeForNextAttack    = new WaitForSeconds(5);

  void Awake(){
  }
  void OnEnable(){
    canIAttack = true;
    StartCoroutine("callTheFunction");
  }
	void Start () {
	}
  void OnDisable(){
    canIAttack = false;
    StopCoroutine ("callTheFunction");
  }
  /// <summary>
  /// Only emission is toggled, so particles already in flight finish their lifetime instead of
  /// vanishing.
  /// </summary>
  private void controlAllParticles(bool status){
    for (int i = 0; i<flameObjParticle.Length; i++){
      ParticleSystem.EmissionModule em = flameObjParticle[i].emission;
      em.enabled = status;
    }
  }
  IEnumerator callTheFunction(){
    while (canIAttack){
      flameObj.SetActive(true);
      collider.SetActive(true);
      controlAllParticles(true);
      fireAnimator.speed = 1f;
      yield return workingTime;
      collider.SetActive(false);
      controlAllParticles(false);
      fireAnimator.speed = 0;
      yield return timeForNextAttack;
    }
  }
}
