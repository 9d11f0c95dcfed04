// The player's finger on the 3D scene, as the engine's touch and raycast deliver it: scripts that
// raycast from the camera on a mouse release (the store's item taps) see the collider tapped.
// `tap Finger.Touch NAME` releases over the active collider of that name (a name of two words is
// typed as two words; runs of spaces and the ends of the object's name count as one space) and
// runs that one frame.
using System;
using System.Linq;
using UnityEngine;

namespace Host
{
    public class Finger : MonoBehaviour
    {
        public void Touch(string name) { Release(name); }
        public void Touch(string first, string second) { Release(first + " " + second); }

        static void Release(string name)
        {
            Collider target = FindObjectsOfType<Collider>().FirstOrDefault(c => c.gameObject.activeInHierarchy && Words(c.name) == name);
            if (target == null) throw new InvalidOperationException("no active collider " + name);
            Func<Ray, RaycastHit?> before = Physics.RaycastHandler;
            Physics.RaycastHandler = ray => new RaycastHit { collider = target, point = target.transform.position, distance = 1f };
            Input.MouseUp.Add(0);
            try { EngineHost.Frame(); }
            finally
            {
                Input.MouseUp.Remove(0);
                Physics.RaycastHandler = before;
            }
        }

        static string Words(string s) { return string.Join(" ", s.Split((char[])null, StringSplitOptions.RemoveEmptyEntries)); }
    }
}
