/*
 * Subtracts damage from three health, deactivates the box at zero or below, and returns what
 * remains.
 */
using UnityEngine;

public class ShootableBox : MonoBehaviour {

    int myhealth = 3;
    void Start () {
        myhealth = 3;

    }


    void changeEnemystatus ()
    {
       
    }
    public int Damage (int health)
    {
        myhealth -= health;
        if (myhealth <= 0)
        {
            gameObject.SetActive(false);
        }
        return myhealth;
    }

}
