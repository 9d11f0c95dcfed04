/*
 * Holds per-gun tuning values edited in the Inspector, such as damage, range, fire rate and
 * movement bounds and speeds; Start does nothing.
 */
using UnityEngine;

public class GunValues : MonoBehaviour {

	public float Damage ;
	public float Range ;
	
	public float fireRate = 200;
	public float xValeMin = -2f;
	public float xValeMax = 2f;
	public float YValeMin = -2f;
	public float YValeMax = 2f;
	public float XYRotationSpeed = 50f;
	public float ZValeMin = -1.5f;
	public float ZValeMax = -1.2f;
	public float zMovementSpeed = 50f;
	public float HeatAmount = 0.065f;
	public float XYReturnSpeed = 20f;
	public float zReturnSpeed = 20f;
	void Start() {
	}

}
