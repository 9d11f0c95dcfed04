using UnityEngine;

/// <summary>
/// Sits on a wave object (the WaveEditor/ prefabs): one entry of waves a wave. An entry lists its
/// enemies by the spawner's type number (0 rifleman, 1 grenadier, 2 shield, 3 heavy, 4 pilHeavy,
/// 5 rider, 6 fire man, 7 shambler, 8 creeper, 9 golem, 10 tank, 11 leech, 12 rat) and, at the same
/// index, the raw spawn point (0-8) it comes from.
/// </summary>
public class WaveSpawner : MonoBehaviour
{
    [System.Serializable]
    public class Wave
    {
        public int[] enemyType;
        public int[] spawnPoint;
    }

    public Wave[] waves;
}
