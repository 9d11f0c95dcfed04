// Stand-in for Unity's Standard Assets water base script (UnityStandardAssets.Water.WaterBase),
// which is not part of this project: it holds the water's shared material.
namespace UnityStandardAssets.Water
{
    public class WaterBase : UnityEngine.MonoBehaviour
    {
        public UnityEngine.Material sharedMaterial = new UnityEngine.Material();
    }
}
