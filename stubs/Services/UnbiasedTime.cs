// Stands in for the UnbiasedTime clock plug-in (a cheat-proof clock): here it gives the device's time.
using System;
using UnityEngine;

public class UnbiasedTime : MonoBehaviour
{
    private static UnbiasedTime instance;

    public static UnbiasedTime Instance
    {
        get
        {
            if (instance == null)
            {
                GameObject go = new GameObject("UnbiasedTime");
                instance = go.AddComponent<UnbiasedTime>();
                DontDestroyOnLoad(go);
            }
            return instance;
        }
    }

    public DateTime Now()
    {
        return DateTime.Now;
    }
}
