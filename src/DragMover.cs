/*
 * Lets the player drag an object sideways with the mouse and reports one task completion once the
 * object reaches its goal point. OnMouseDown records the offset between the object and the
 * cursor's world point, OnMouseDrag applies that offset while engaged, and Update turns reaching
 * the goal into achieveOnce, then achieved, then a single CompletedTask call.
 */
using UnityEngine;

public class DragMover : Interactable
{
    private Transform t;
    private Camera mainCam;
    private Vector3 offset;

    public bool achieved;
    public DragMoverEnum dEnum;
    public GameObject burner;

    /// <summary>
    /// Setting this to true, whether Update does it or another script does, triggers completion on
    /// the next Update unless achieved is already set.
    /// </summary>
    public bool achieveOnce;

    public AudioClip dragSFX;

    void Start()
    {
        t = transform;
        mainCam = Camera.main;
    }

    void OnMouseDown()
    {
        Vector2 curScreenPoint = Input.mousePosition;
        // Uses the object's own screen depth, so the cursor maps onto the plane the object sits
        // on.
        float screenZ = mainCam.WorldToScreenPoint(t.position).z;
        var worldPoint = mainCam.ScreenToWorldPoint(new Vector3(
            curScreenPoint.x,
            curScreenPoint.y,
            screenZ));

        // Stores the object position minus the cursor point, so the grabbed spot stays under the
        // cursor instead of the centre snapping to it.
        offset = t.position - worldPoint;
        GetComponent<AudioSource>().PlayOneShot(dragSFX);
    }

    void OnMouseDrag()
    {
        // Drags are ignored unless engaged; reaching the goal clears engaged, which freezes the
        // object in place.
        if (!engaged) return;
        
        Vector2 curScreenPoint = Input.mousePosition;
        float screenZ = mainCam.WorldToScreenPoint(t.position).z;
        Vector2 worldPoint = mainCam.ScreenToWorldPoint(new Vector3(
            curScreenPoint.x,
            curScreenPoint.y,
            screenZ)) + offset;

        // Keeps the original height, so dragging moves the object only along x.
        worldPoint.y = t.position.y;

        t.position = worldPoint;

    }

    private void Update()
    {
        if (hasGoalPoint
            && Vector2.Distance(t.position, goalPoint) < goalPointActivationDistance
            && engaged
            )
        {
            // Clearing engaged stops further dragging and keeps this branch from running again.
            engaged = false;
            achieveOnce = true;
        }

        if (achieveOnce && !achieved)
        {
            // Only the sound satellite variant sets the burner's fallFlag, and only when it is not
            // already set.
            if (dEnum == DragMoverEnum.soundSatellite && !burner.GetComponent<Burner>().fallFlag)
            {
                burner.GetComponent<Burner>().fallFlag = true;
            }

            // Setting achieved keeps this block, and so the completion call, to a single run.
            achieved = true;
            LevelController.instance.CompletedTask();
        }
    }
}
