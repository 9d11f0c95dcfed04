/*
 * Declares a delegate for handlers receiving horizontal and vertical movement amounts.
 */
using UnityEngine;

public delegate void MouseMoved(float xMovement, float yMovement);
