/*
 * A DragMover subtype that declares only empty Start and Update methods.
 */
using UnityEngine;

public class SoundSatellite : DragMover
{
    void Start()
    {
        
    }

    void Update()
    {
        
    }

}
