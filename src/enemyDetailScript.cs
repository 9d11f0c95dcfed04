using UnityEngine;
using UnityEngine.UI;

public class enemyDetailScript : MonoBehaviour
{
    /// <summary>
    /// Assigned in the Inspector; holds the enemy count text.
    /// </summary>
    public Text enemyCount;
    public Image enemyIcon;

    // Start is called before the first frame update
    void Start()
    {
    }
}
