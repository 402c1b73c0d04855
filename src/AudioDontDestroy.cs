/*
 * Keeps its game object alive across scene loads from Start onward.
 */
using UnityEngine;

public class AudioDontDestroy : MonoBehaviour
{
    void Start()
    {
        DontDestroyOnLoad(gameObject);
    }

    void Update()
    {
        
    }
}
