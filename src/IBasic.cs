/*
 * Contract: an externally invoked update, a character GameObject getter and a target setter.
 */
using UnityEngine;

public interface IBasic 
{
	void updateCall(); 
    UnityEngine.GameObject getCharObj();
    void setTargetObj (GameObject obj);
}
