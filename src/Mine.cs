/*
 * Explosive subtype whose parameterless constructor sets type 10, so its trigger also calls
 * DefenceItemCountSavaed(0).
 */
using UnityEngine;

public class Mine : Explosive {
	public Mine(){
		typeOfExplosive = 10;
	}
	public Mine(int withType):base(withType){
	}
}
