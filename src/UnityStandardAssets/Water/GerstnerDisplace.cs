/*
 * Inherits the keyword switching of Displace unchanged, on an object that also has a WaterBase.
 */
using UnityEngine;

namespace UnityStandardAssets.Water
{
    [ExecuteInEditMode]
    [RequireComponent (typeof(WaterBase))]
	public class GerstnerDisplace : Displace
	{
	}
}
