using UnityEngine;

/// <summary>
/// Holds the wave objects of every level, indexed by the selected level; each carries its
/// WaveSpawner.
/// </summary>
public class WaveEditor : MonoBehaviour
{
    public GameObject[] LevelWaveObj;
}
