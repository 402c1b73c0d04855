using UnityEngine;

public class BreakableWindow : MonoBehaviour
{
    /// <summary>
    /// Only a broken flag; Start and Update add no behaviour.
    /// </summary>
    public bool broken;
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }
}
