/*
 * Spawns enemies from the first prefab, each at the ENPositions entry with its own index. Each one
 * is wrapped in a BasicChar aimed at the targetPositions entry with that same index, and the
 * contexts are kept in a list. InitEN must run before ActEN, which updates every context in spawn
 * order, and before any getEnAt lookup.
 */
using System.Collections.Generic;
using UnityEngine;

public class ENCtrl : MonoBehaviour {

    public delegate CharDetails ENDelegate(CharDetails value);
    public GameObject[] enPrefabs;
    public Transform[] ENPositions;
    public Transform[] targetPositions;
    List<BasicContext> enemyContextList = new List<BasicContext>();
    int maxNoOfEN = 1; 
	public event ENDelegate enEventDelegate;

    int enAtIndex(int value)
    {
        return 0;
    }

    void createEN()
    {
        int target = 0;
        // maxNoOfEN is 1, so a single enemy named EN_0 is created; ENPositions and targetPositions
        // need at least that many entries.
        for (int enemyCount = 0; enemyCount < maxNoOfEN; enemyCount++)
        {
            GameObject char_obj = Instantiate(enPrefabs[0]) as GameObject;
            target = enemyCount;
            char_obj.transform.position = new Vector3(ENPositions[target].position.x, ENPositions[target].position.y, ENPositions[target].position.z);
            char_obj.name = "EN_" + enemyCount;

            //Basic Char is the person who is in actions and contains all his actions 
            BasicChar basChar_wow = new BasicChar(100, char_obj, targetPositions[target].gameObject);
            // The context list index matches the spawn count, so getEnAt(0) returns the object
            // named EN_0.
            BasicContext basCharContext_wow = new BasicContext(basChar_wow);
            enemyContextList.Add(basCharContext_wow);
            // enAtIndex answers 0 for any value it is given.
            basChar_wow.basicCall += enAtIndex;
        }
    }


    public GameObject getEnAt(int enIndex)
    {
        // Returns null when enIndex is at or past the number of spawned enemies.
        if(enemyContextList.Count > enIndex)
        {
            return enemyContextList[enIndex].getCharObjInContext();
        }
        else
            return null;
    }

    public void ActEN()
    {
        for (int index = 0; index < enemyContextList.Count; index++)
        {
            enemyContextList[index].updateInContext();
        }
    }


    public void InitEN()
    {
        createEN();
    }
}
