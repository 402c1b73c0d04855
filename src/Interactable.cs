/*
 * Shared state for interactables: an engaged flag, an optional goal point and its trigger
 * distance.
 */
using UnityEngine;

public class Interactable : MonoBehaviour
{
    public bool engaged;
    public bool hasGoalPoint;
    public Vector2 goalPoint;
    public float goalPointActivationDistance;
    public bool canInteract;
}
