/*
 * Unity component that activates its assigned portal GameObject when enablePortalSky runs.
 */
using UnityEngine;

public class ShowPortal : MonoBehaviour
{
 public GameObject portal;
        public void enablePortalSky()
        {
	        portal.SetActive(true);
        }
}
