/*
 * Holds a starfish prefab reference; its Start and Update do nothing.
 */
using UnityEngine;

public class StarfishGetter : MonoBehaviour
{
    public GameObject starfishPrefab;

    void Start()
    {
        
    }

    void Update()
    {
        
    }
}
