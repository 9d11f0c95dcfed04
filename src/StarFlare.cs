/*
 * Drives a flare's spot light: the range grows by 3 each FixedUpdate while boolValue is 0 (its
 * default) and shrinks by 3 after eventFromFlare(1). eventFromFlare(0) stops all particle
 * emission, zeroes the range and sets boolValue to 100, which FixedUpdate leaves alone.
 */
using UnityEngine;
using System.Collections;

public class StarFlare : MonoBehaviour {
  public Light spotLight;
  public  ParticleSystem[] fireParticle;

  private WaitForSeconds time = new WaitForSeconds(0.02f);
  private Rigidbody objRB;
  private int boolValue;

  public StarFlare(){
  }
	void Start () {
    objRB = this.gameObject.GetComponent<Rigidbody>();
	}
  void OnEnable(){
  }
	/// <summary>
	/// Adds 10 to the range every 0.02 s while it is at most 750, so from 0 it takes 76 steps to
	/// reach 760. It then removes 15 per step until the range drops below 0, stopping emission of
	/// the first particle system only.
	/// </summary>
	IEnumerator checkTime(){
		while (spotLight.range <= 750){
      yield return time;
      spotLight.range+=10;
		}
    Debug.Log("Stop");
    while (spotLight.range>=0){
      yield return time;
      ParticleSystem.EmissionModule em = fireParticle[0].emission;
      em.enabled = false;
      spotLight.range-=15;
    }
	}

  void FixedUpdate(){
    if (boolValue == 0){
      spotLight.range+= 3f;
    }else if (boolValue == 1){
      spotLight.range-= 3f;
    }
  }
  public void eventFromFlare(int option){
    if (option==1){
      boolValue = 1;
    }
    if (option==0){
      for (int i = 0; i<fireParticle.Length; i++){
        ParticleSystem.EmissionModule em = fireParticle[i].emission;
        em.enabled = false;
      }
      boolValue   = 100;
      spotLight.range         = 0;
    }
  }
}//class
