/*
 * Keeps a single instance that collects squad-tagged objects into a static list and picks one at
 * random as a target, falling back to the object named 4P.
 */
using System.Collections.Generic;
using UnityEngine;

public class StarVampireAdmin : MonoBehaviour {

    public static StarVampireAdmin vadmin = null;
    [SerializeField]
    public static List<Transform> allSquadMates = new List<Transform>();
    Transform mainPlayer;

    void Awake()
    {
        this.transform.parent = null;
        // The first instance becomes vadmin and fills the list after one second; any later
        // instance destroys its own object.
        if (vadmin == null)
        {
            vadmin = this;
            Invoke("getAllActiveSquadMates", 1f);
        }

        if (vadmin != this)
        {
            Destroy(gameObject);
        }
    }

    public void getAllActiveSquadMates ()
    {
      
        mainPlayer = GameObject.Find("4P").transform;
        foreach (GameObject SM in GameObject.FindGameObjectsWithTag("Squad"))
        {
            
            allSquadMates.Add(SM.transform);
        }
    }
    public List<Transform> GetListOfSM ()
    {
        return allSquadMates;
    }

    public void RemoveSM ()
    {

    }

    public Transform RandomSM ()
    {
        // The list is cleared before each rebuild because getAllActiveSquadMates only appends.
        allSquadMates.Clear();
        getAllActiveSquadMates();
        if (allSquadMates.Count > 0)
        {
            int RandomSM = Random.Range(0, allSquadMates.Count);
            return allSquadMates[RandomSM];
        }
        return mainPlayer;

    }


}
