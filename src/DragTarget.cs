/*
 * Drags the object with the mouse at its current camera depth, keeping the grab point under the
 * cursor; drags are ignored while canInteract is false.
 */
using UnityEngine;

public class DragTarget : Interactable
{
    private Transform t;
    private Camera mainCam;
    private Vector3 offset;
    public bool achieved;


    void Start()
    {
        t = transform;
        mainCam = Camera.main;
    }

    private void OnMouseDown()
    {
        Vector2 mousePos = Input.mousePosition;
        float screenZ = mainCam.WorldToScreenPoint(t.position).z;
        var mouseWorldSpace = mainCam.ScreenToWorldPoint(new Vector3(mousePos.x, mousePos.y, screenZ));
        // Stored so the object keeps its offset from the cursor instead of snapping its centre to
        // it.
        offset = t.position - mouseWorldSpace;
    }

    private void OnMouseDrag()
    {
        // Dragging only works once interaction is enabled.
        if (!canInteract) return;

        Vector2 mousePos = Input.mousePosition;

        float screenZ = mainCam.WorldToScreenPoint(t.position).z;

        t.position = mainCam.ScreenToWorldPoint(new Vector3(mousePos.x, mousePos.y, screenZ)) + offset;

    }
}
