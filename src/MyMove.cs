/*
 * Moves a piece along a 100-cell track. Start reorders the ladder starts until each lies below its
 * paired end, then rolls a die. moveIt advances the cell index one cell every 0.2 seconds while
 * Update glides the current player's icon toward that cell, then applies a ladder or sIndexs jump
 * and waits for the icon to cover it. needToMove is the shared flag that lets Update move the icon
 * only while moveIt runs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MyMove : MonoBehaviour
{
    public GameObject[] playerIcons;
    public Transform[] gridPositions;
    int currentPlayer;
    int player0GridIndex;
    int player1GridIndex;
    bool needToMove;
    List<int[, ]> gridDetails = new List<int[,]>();
    /// <summary>
    /// Each sIndexs cell sends a piece down to the sEndsIndexs entry at the same position, e.g. 16
    /// to 6.
    /// </summary>
    int[] sIndexs = new int[] { 16, 53, 61, 63, 86, 92, 94, 98 };
    int[] sEndsIndexs = new int[] { 6, 33, 17, 59, 23, 72, 74, 77 };
    /// <summary>
    /// LIndexs pairs by position with LEndsIndexs; Start reorders only the starts, so the pairing
    /// changes per game.
    /// </summary>
    int[] LIndexs = new int[] { 3, 8, 19, 27, 39, 62, 70 };
    int[] LEndsIndexs = new int[] { 13, 30, 37, 83, 58, 80, 90 };
    int nextGridGot = -100;
    float speed = 1;
    void checkNextMove(int currentIndex)
    {
        int getNextIndex = currentIndex + 1;
        int addNext = 0;
        if (getNextIndex == 10 || getNextIndex == 20 || getNextIndex == 30 || getNextIndex == 40 || getNextIndex == 50 || getNextIndex == 60 || getNextIndex == 70 || getNextIndex == 80 || getNextIndex == 90)
        {
            addNext = 2;
        }
        if ((getNextIndex > 1 && getNextIndex < 9) || (getNextIndex > 21 && getNextIndex < 29) || (getNextIndex > 41 && getNextIndex < 49) || (getNextIndex > 61 && getNextIndex < 69) || (getNextIndex > 81 && getNextIndex < 89))
        {
            addNext = 1;

        }
    }
    void Shuffle(int[] arr)
    {
        // Swaps each slot, from the end, with a random slot strictly before it, since the int
        // Range excludes its upper bound.
        for (int i = arr.Length - 1; i > 0; i--)
        {
            int r = UnityEngine.Random.Range(0, i);
            int tmp = arr[i];
            arr[i] = arr[r];
            arr[r] = tmp;
        }
    }

    bool LaddersClimb()
    {
        for (int i = 0; i < LIndexs.Length; i++)
        {
            if (LIndexs[i] >= LEndsIndexs[i])
                return false;
        }
        return true;
    }

    void Start()
    {

        do
        {
            Shuffle(LIndexs);
        } while (!LaddersClimb());
        for (int i = 0; i < 100; i++)
        {
            int[, ] tempData = new int[1, 2];
            tempData[0, 0] = 0;
            tempData[0, 1] = i;
            gridDetails.Add(tempData);
        }
        playerIcons[0].transform.localPosition = gridPositions[0].localPosition;
        throughDice();

    }

    void throughDice()
    {
        // Integer Range excludes the upper bound, so the roll is 1 to 5.
        int getDice = UnityEngine.Random.Range(1, 6);

        if (currentPlayer == 1)
        {
            nextGridGot = player0GridIndex;
            nextGridGot = nextGridGot + getDice;
        }
        else
        {
            nextGridGot = player0GridIndex;
            nextGridGot = nextGridGot + getDice;
        }
        // Stopping first ensures only one moveIt steps the index at a time.
        StopCoroutine("moveIt");
        StartCoroutine("moveIt");

    }
    IEnumerator moveIt()
    {
        float timeNeeds = 0.2f;
        WaitForSeconds timeCheck = new WaitForSeconds(timeNeeds);
        // Steps one cell per 0.2 seconds; from cell 0 with a roll of 3 it reaches cell 3 after 0.6
        // seconds.
        while (nextGridGot > player0GridIndex)
        {
            Transform target = gridPositions[player0GridIndex];

            player0GridIndex = player0GridIndex + 1;
            needToMove = true;
            yield return timeCheck;
        }
        int gotSpecial = -1;
        int animIndex = 0;
        for (int i = 0; i < LIndexs.Length; i++)
        {
            if (LIndexs[i].Equals(nextGridGot))
            {
                nextGridGot = LEndsIndexs[i];
                gotSpecial = 0;
                animIndex = i;
                break;
            }
        }
        // Runs on the value left by the ladder loop, so it checks the cell reached after any
        // climb.
        for (int i = 0; i < sIndexs.Length; i++)
        {
            if (sIndexs[i].Equals(nextGridGot))
            {
                nextGridGot = sEndsIndexs[i];
                gotSpecial = 1;
                animIndex = i;
                break;
            }

        }
        if (gotSpecial != -1)
        {
            if (currentPlayer == 1)
            {
                player1GridIndex = nextGridGot;
                timeCheck = new WaitForSeconds(getTimeNeeds(player0GridIndex, nextGridGot));
            }
            else
            {
                // The time is computed from the old cell before the index jumps, since
                // getTimeNeeds needs both ends.
                timeCheck = new WaitForSeconds(getTimeNeeds(player0GridIndex, nextGridGot));
                player0GridIndex = nextGridGot;
            }
            yield return timeCheck;
        }
        needToMove = false;

    }
    float getTimeNeeds(int current, int next)
    {
        // The wait in seconds equals the local distance between the cells, which at speed 1 per
        // second is the time Update needs to glide the icon there.
        float getPos = Vector3.Distance(gridPositions[current].localPosition, gridPositions[next].localPosition);
        if (getPos < 0)
            getPos = getPos * (-1);
        return getPos;

    }

    void Update()
    {
        if (needToMove)
        {
            playerIcons[currentPlayer].transform.localPosition = Vector3.MoveTowards(playerIcons[currentPlayer].transform.localPosition, gridPositions[player0GridIndex].localPosition, speed * Time.deltaTime);

        }


    }


}
