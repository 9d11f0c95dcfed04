/*
 * Keeps one enemy's movement and attack state and tells listeners about changes by raising
 * enAction with an option number. InitEnActions records the enemy type. After that, each
 * UpdateInEnAction call stores the latest distance. It runs the distance check (skipped while
 * climbing) and target selection only while walking, not colliding and not on a moving parent.
 */
using UnityEngine;

public class ENActions : MonoBehaviour
{
    public delegate void EnActionDelegate(int optionNo);
    public event EnActionDelegate enAction;

    int enemyType; //1 enfield, 2 Rat, 3 ATT ENFIELD, 4 Tank
    int animationStatus;//0 means walk and idel, 1 means run, 2 means surrender, 3 means grenade through
    int grenadeCount;
    int iKilledSquad;
    int isPlayerAsTarget;//0 no target, 1 means main, 2 means sm1, 3 means sm2, 4 means sm3, 5 corpse
    int walkActive;
    int destroyObstacle;
    int isColliding;
    int isClimbing;
    int movingParent;
    float disBtw;
    float grenadeRange;
    float weaponRange;
    float movementSpeed;

    /// <summary>
    /// True when the target is not the main player and the type is not 7, or when the target is the
    /// main player and the type is 2, 3 or 4; for example, type 1 aiming at a squad mate (2) gives
    /// true, while type 1 aiming at the main player gives false.
    /// </summary>
    bool isNeedToStopAndJustShot()
    {
        if ((isPlayerAsTarget != 1 && enemyType != 7) || (isPlayerAsTarget == 1 && (enemyType == 2 || enemyType == 3 || enemyType == 4)))
        {
            return true;
        }
        else
            return false;
    }

    void checkForObstacleToDestroy()
    {


    }

    /// <summary>
    /// Speed changes only for types 1 and 4. Option 6 is raised at most once, because
    /// animationStatus becomes 3 and later calls fail the below-3 check.
    /// </summary>
    void stopGrenadeAction()
    {
        Debug.Log("Too Close to through");
        if (enemyType == 1)
            movementSpeed = 1.35f;
        else if (enemyType == 4)
            movementSpeed = 1.65f;

        grenadeCount = 0;
        if(animationStatus < 3)
        {
            animationStatus = 3;
            if (enAction != null)
                enAction(6);
        }
    }

    void checkDistanceAndActivate()
    {

    }

    void setRandomTarget(bool getNew)
    {
   

    }

    public void UpdateInEnAction(float dist)
    {
        disBtw = dist;
        if (walkActive == 1 && isColliding == 0 && movingParent == 0)
        {
            if(isClimbing == 0)
                checkDistanceAndActivate();

            setRandomTarget(false);
        }


    }


    /// <summary>
    /// Only the type is stored here; the other state fields keep their defaults until set
    /// elsewhere.
    /// </summary>
    public void InitEnActions(int type)
    {
        enemyType = type;


    }
}
