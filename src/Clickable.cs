using UnityEngine;

public class Clickable : MonoBehaviour
{
    /// <summary>
    /// A flag only; this component has no behaviour of its own.
    /// </summary>
    public bool readyToModify;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
