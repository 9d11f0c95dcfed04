/*
 * Hands each spawned enemy to one of nine helper parents, one per spawn slot, which carry it along
 * an animated path. enemyMoveWithParent switches the enemy off, then attaches it to the slot's
 * parent at once, or queues it and restarts checkForSlot if that parent is still moving. Four
 * queues hold the enemy, its heavy flag, its index and its slot, kept in step. checkForSlot serves
 * them every half second and requeues any entry whose slot is still busy. A separate coroutine
 * switches pillboxes back on five seconds after start if they still report health.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class InitialMovement : MonoBehaviour {

    public GameObject[] pillboxs;

    private int currentGameLevel = 1;

    private EnemyCtrl enemyCtrlScript;

    private List<GameObject> parentList = new List<GameObject>();

    private Queue<GameObject> EnemyQueue = new Queue<GameObject>();
    /// <summary>
    /// Every enqueue and dequeue touches all four queues in the same order, so one entry sits at
    /// the same place in each.
    /// </summary>
    private Queue<bool> EnemyQueueType   = new Queue<bool>();
    private Queue<int>  EnemyIndexType   = new Queue<int>();
    private Queue<int>  EnemyGridAsked = new Queue<int>();

    public GameObject[] helpersPrefab;

    WaitForSeconds atDelay      = new WaitForSeconds(0.5f);
    WaitForSeconds atDelayPillBoax = new WaitForSeconds(5.0f);

    private IEnumerator checkForPillBox() {
        yield return atDelayPillBoax;
        for (int i = 0; i < pillboxs.Length; i++)
        {
            Aircraft script = pillboxs[i].GetComponent<Aircraft>();
            if (script != null)
            {
                // The value Damage(0, 0) returns is treated as health; only pillboxes above zero
                // are switched back on.
                float health = script.Damage(0, 0);
                if (health > 0)
                {
                    pillboxs[i].SetActive(true);
                }
            }
        }
    }

    private void Start()
    {
        enemyCtrlScript = this.gameObject.GetComponent<EnemyCtrl>();
        StartCoroutine(checkForPillBox());
        // currentGameLevel is still 1 here, so all nine parents are always created, with slot
        // numbers 0–8.
        if (currentGameLevel != 0)
        {
            for (int i = 0; i < 9; i++)
            {

                GameObject parent_1 = (GameObject)(GameObject.Instantiate(helpersPrefab[0]));

                parentList.Add(parent_1);

                EnemyMoveParent parentScript = parent_1.GetComponent<EnemyMoveParent>();
                parentScript.myGridIndex = i;

            }
        }
    }

    void moveParent(GameObject helperParents, GameObject enemyObj, int index, int enemyIndexInGame) {
        // The enemy is made kinematic and parented at the origin of the parent's first child, so
        // it follows that animated child.
        helperParents.transform.position = enemyCtrlScript.spawnPoint[index].position;
        Rigidbody rb = enemyObj.GetComponent<Rigidbody>();
        rb.useGravity = false;
        rb.isKinematic = true;
        enemyObj.transform.parent = helperParents.transform.GetChild(0);
        enemyObj.transform.localPosition = Vector3.zero;

        EnemyEvent script = enemyObj.GetComponent<EnemyEvent>();
        if (script != null)
        {
            script.callAnimation(11);
        }

        enemyCtrlScript.gotSlotToMove(enemyIndexInGame, index);
    }

    //This will check the queue if have slot get it
    private IEnumerator checkForSlot()
    {
        // Busy entries go back to the tail, so with slots [3, 5] and slot 3 busy, 3 is requeued
        // and slot 5 is served on the next pass. The loop keeps polling until every entry has been
        // placed.
        while (EnemyGridAsked.Count > 0)
        {
            int gridAsked = EnemyGridAsked.Dequeue();

            GameObject parent = parentList[gridAsked];
            EnemyMoveParent parentScript = parent.GetComponent<EnemyMoveParent>();

            if (!parentScript.isMoving)
            {
                bool wasHeavy = EnemyQueueType.Dequeue();
                GameObject enemyObj = EnemyQueue.Dequeue();
                int   indexNo = EnemyIndexType.Dequeue();

                parentScript.isHeavy = wasHeavy;
                parentScript.isMoving = true;
                parentScript.myGridIndex = gridAsked;

                moveParent(parent, enemyObj, gridAsked, indexNo);

                parentScript.normalEnemyMove(currentGameLevel);

            }
            else
            {
                EnemyGridAsked.Enqueue(gridAsked);
                EnemyQueueType.Enqueue(EnemyQueueType.Dequeue());
                EnemyQueue.Enqueue(EnemyQueue.Dequeue());
                EnemyIndexType.Enqueue(EnemyIndexType.Dequeue());
            }

            yield return atDelay;
        }
    }



    /// <summary>
    /// Returns 1 when the enemy moves at once. Returns 0 when it is queued, or when the slot is
    /// past the parent list; in that case the enemy is left untouched.
    /// </summary>
    public int enemyMoveWithParent(int currentEn, GameObject enemyObj, bool isHeavy, Vector3 positionToSet, int enemyGridPosition, int enemyAtIndex)
    {
        int statusForMovement = 0;

        // The value is passed on as the environment number, where 6 selects the city bridges.
        currentGameLevel = currentEn;

        if (enemyGridPosition < parentList.Count)
        {
            GameObject parent = parentList[enemyGridPosition];

            EnemyMoveParent parentScript = parent.GetComponent<EnemyMoveParent>();

            enemyObj.SetActive(false);

            if (parentScript.isMoving)
            {
                EnemyQueue.Enqueue(enemyObj);
                EnemyQueueType.Enqueue(isHeavy);
                EnemyIndexType.Enqueue(enemyAtIndex);

                EnemyGridAsked.Enqueue(enemyGridPosition);

                StopCoroutine(checkForSlot());
                StartCoroutine(checkForSlot());
            }
            else
            {
                parentScript.isHeavy = isHeavy;
                parentScript.isMoving = true;
                parentScript.myGridIndex = enemyGridPosition;

                moveParent(parent, enemyObj, enemyGridPosition, enemyAtIndex);
                parentScript.normalEnemyMove(currentGameLevel);
                statusForMovement = 1;
            }


        }

        return statusForMovement;
    }

}
