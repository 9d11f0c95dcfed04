// The player's finger on the screen, as the engine's touch, mouse and raycast deliver it.
// `tap Finger.Touch NAME` touches the active collider of that name (a name of two words is typed as
// two words; runs of spaces and the ends of the object's name count as one space): over two frames
// a touch begins and ends at the collider's screen point, the mouse is pressed and released there,
// and raycasts meet that collider (HomeUI's squad touch, the hospital's patients, the store's items).
// `tap Finger.Swipe DX DY` drags a finger DX, DY pixels from the screen's centre (`tap Finger.Swipe
// X Y DX DY` from that point) over seven frames: a touch that begins, moves five times by a fifth
// (deltaPosition) and ends, the mouse held meanwhile, and the "Mouse X"/"Mouse Y" axes giving each
// frame's move in tenths of a pixel (the engine's default axis sensitivity). `tap Finger.Pinch D`
// spreads two fingers D pixels further apart (closer if D is negative) over seven frames the same
// way: the first from a quarter of the screen's width, the second mirrored across its centre.
using System;
using System.Linq;
using UnityEngine;

namespace Host
{
    public class Finger : MonoBehaviour
    {
        const int Moves = 5;

        public void Touch(string name) { Press(name); }
        public void Touch(string first, string second) { Press(first + " " + second); }
        public void Swipe(float dx, float dy) { Swipe(Screen.width / 2f, Screen.height / 2f, dx, dy); }

        public void Swipe(float x, float y, float dx, float dy) { Drag(new Vector2(x, y), new Vector2(dx, dy), false); }
        public void Pinch(float d) { Drag(new Vector2(Screen.width / 4f, Screen.height / 2f), new Vector2(-d / 2f, 0f), true); }

        static void Drag(Vector2 at, Vector2 move, bool pinch)
        {
            Vector2 step = move / Moves;
            Frame(TouchPhase.Began, at, Vector2.zero, pinch);
            for (int i = 0; i < Moves; i++) Frame(TouchPhase.Moved, at += step, step, pinch);
            Frame(TouchPhase.Ended, at, Vector2.zero, pinch);
        }

        static void Press(string name)
        {
            Collider target = FindObjectsOfType<Collider>().FirstOrDefault(c => c.gameObject.activeInHierarchy && Words(c.name) == name);
            if (target == null) throw new InvalidOperationException("no active collider " + name);
            Camera cam = Camera.main;
            Vector2 at = cam != null ? (Vector2)cam.WorldToScreenPoint(target.transform.position) : new Vector2(Screen.width / 2f, Screen.height / 2f);
            Func<Ray, RaycastHit?> before = Physics.RaycastHandler;
            Physics.RaycastHandler = ray => new RaycastHit { collider = target, point = target.transform.position, distance = 1f };
            try
            {
                Frame(TouchPhase.Began, at, Vector2.zero, false);
                Frame(TouchPhase.Ended, at, Vector2.zero, false);
            }
            finally { Physics.RaycastHandler = before; }
        }

        /// <summary>Runs one frame with the finger in that phase: its touch (and in a pinch the second finger's,
        /// mirrored across the screen's centre), the mouse button and the mouse axes.</summary>
        static void Frame(TouchPhase phase, Vector2 at, Vector2 delta, bool pinch)
        {
            Input.Touches.Add(new Touch { phase = phase, position = at, deltaPosition = delta, deltaTime = Time.unscaledDeltaTime, tapCount = 1 });
            if (pinch) Input.Touches.Add(new Touch { fingerId = 1, phase = phase, position = new Vector2(Screen.width, Screen.height) - at, deltaPosition = -delta, deltaTime = Time.unscaledDeltaTime, tapCount = 1 });
            Input.mousePosition = at;
            if (phase == TouchPhase.Began) Input.MouseDown.Add(0);
            if (phase == TouchPhase.Ended) Input.MouseUp.Add(0); else Input.MouseButtons.Add(0);
            Input.Axes["Mouse X"] = delta.x / 10f;
            Input.Axes["Mouse Y"] = delta.y / 10f;
            try { EngineHost.Frame(); }
            finally
            {
                Input.Touches.Clear();
                Input.MouseDown.Remove(0);
                Input.MouseUp.Remove(0);
                Input.MouseButtons.Remove(0);
                Input.Axes.Remove("Mouse X");
                Input.Axes.Remove("Mouse Y");
            }
        }

        static string Words(string s) { return string.Join(" ", s.Split((char[])null, StringSplitOptions.RemoveEmptyEntries)); }
    }
}
