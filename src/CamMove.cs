/*
 * Orbits this camera around a chosen gun target at a fixed distance, driven by the mouse on
 * desktop and by dragged touches on Android and iOS. OnEnable picks the target and the yaw, pitch
 * and distance settings from the saved "GunType" preference, and Start then seeds yaw and pitch
 * from the current rotation. Each frame the accumulated angles are clamped and turned into a
 * rotation, and the camera is placed distance units behind the target along that rotation.
 */
using UnityEngine;

public class CamMove : MonoBehaviour {
    public Transform target;
    public Transform[] GunTarget;

    public float distance = 5f;

    public float xSpeed = 30f;

    public float xMin = -10;
    public float xMax = 20f;

    public float YMin = -10;
    public float YMax = 20f;

    public float yAngle = 23f;

    private float x = 0.0f;
    private float y = 0.0f;


    private bool isSet = false;

    private void Start() {
        Vector3 angles = transform.eulerAngles;
        x = angles.y;
        y = angles.x;
    }

    /// <summary>
    /// Index into GunTarget read in OnEnable, so it must be inside the array's bounds by then or
    /// the lookup throws.
    /// </summary>
    public int selectGunTypeCat = 0;

    /// <summary>
    /// Runs on every enable, so a changed "GunType" applies the next time the component is enabled.
    /// Any value other than 1 gets the same close view as type 3.
    /// </summary>
    private void OnEnable() {
        if (PlayerPrefs.GetInt("GunType") == 1) {
            target = GunTarget[selectGunTypeCat];
            xMin = 80f;
            xMax = 110f;
            yAngle = 30f;
            distance = 2.7f;
        } else if (PlayerPrefs.GetInt("GunType") == 3) {
            target = GunTarget[selectGunTypeCat];
            xMin = 170f;
            xMax = 190f;
            yAngle = 54f;
            YMin = 50;
            YMax = 60;
            distance = 2f;
        } else {
            target = GunTarget[selectGunTypeCat];
            xMin = 170f;
            xMax = 190f;
            yAngle = 54f;
            YMin = 50;
            YMax = 60;
            distance = 2f;
        }
    }

    void Update() {

        if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer) {
            mltiTouch();
        } else {
            runingEditor();
        }
    }

    void runingEditor() {
        if (target) {
            // Sensitivity grows with distance, e.g. Mouse X 1, xSpeed 30, distance 2 gives 1 * 30
            // * 2 * 0.01 = 0.6 degrees of yaw.
            x += Input.GetAxis("Mouse X") * xSpeed * distance * 0.01f;
            x = camAngle(x, xMin, xMax);

            // Pitch only follows input for GunType 3; otherwise y keeps the value read from the
            // rotation in Start.
            if (PlayerPrefs.GetInt("GunType") == 3) {
                y += Input.GetAxis("Mouse Y") * xSpeed * distance * 0.01f;
                y = camAngle(y, YMin, YMax);
            }

            Quaternion rotation = Quaternion.Euler(y, x, 0);
            Vector3 negDistance = new Vector3(0f, 0f, -distance);
            // Rotating (0, 0, -distance) places the camera behind the target along its own view
            // direction, so it keeps facing the target.
            Vector3 position = rotation * negDistance + target.position;

            transform.rotation = rotation;
            transform.position = position;
            if (!isSet) {
                isSet = true;
            }
        }
    }

    void mltiTouch() {
        if (target) {
            if (Input.touchCount > 0) {
                foreach (Touch touch in Input.touches) {
                    if (touch.phase == TouchPhase.Moved) {
                        // For a 20 px drag with xSpeed 30 and distance 2, yaw moves 20 * 30 * 2 *
                        // 0.001 = 1.2 degrees, while pitch below uses 0.01 and would move 12
                        // degrees.
                        x += touch.deltaPosition.x * xSpeed * distance * 0.001f;
                        x = camAngle(x, xMin, xMax);

                        if (PlayerPrefs.GetInt("GunType") == 3) {
                            y += touch.deltaPosition.y * xSpeed * distance * 0.01f;
                            y = camAngle(y, YMin, YMax);
                        }

                        Quaternion rotation = Quaternion.Euler(y, x, 0);
                        Vector3 negDistance = new Vector3(0f, 0f, -distance);
                        Vector3 position = rotation * negDistance + target.position;

                        transform.rotation = rotation;
                        transform.position = position;
                        if (!isSet) {
                            isSet = true;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Wraps once by 360 and then clamps, e.g. 370 with limits 170..190 becomes 10 and then 170.
    /// </summary>
    public float camAngle(float angle, float min, float max) {
        if (angle < -360f)
            angle += 360f;
        if (angle > 360f)
            angle -= 360f;
        return Mathf.Clamp(angle, min, max);
    }
}
