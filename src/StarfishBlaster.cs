/*
 * Holds a starfishShots count; its Start and Update do nothing.
 */
using UnityEngine;

public class StarfishBlaster : MonoBehaviour
{
    public int starfishShots;

    void Start()
    {
        
    }

    void Update()
    {
        
    }
}
