/*
 * Defines a Unity component whose only member is a private float field.
 */
using UnityEngine;

public class FPSDisplay : MonoBehaviour
{
    float deltaTime;

}
