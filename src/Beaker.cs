/*
 * Fills the beaker when it comes within range of the professor or the mermaid, and shows the
 * filled sprite. While it is filled and near the gas pool, it empties: it sets the pool's Liquid
 * waterFlag, sets the inherited achieved flag and shows the empty sprite again. All checks run
 * every frame in Update.
 */
using UnityEngine;

public class Beaker : DragTarget
{
    private Transform t;
    private Camera mainCam;
    private Vector3 offset;

    public GameObject mermaid;
    public GameObject professor;
    public float distanceToMermaidThreshold;
    public float distanceToProfessorThreshold;
    public bool filledWithWater;

    public GameObject gasPool;
    public float distanceToGasPool;
    public GameObject respiroTron;

    [SerializeField] private SpriteRenderer beakerRenderer;

    public Sprite[] sprites;

    void Update()
    {

        // Distances are 2D, so z is ignored; the professor check comes first, but both branches
        // set the same state.
        if (Vector2.Distance(transform.position, professor.transform.position) < distanceToProfessorThreshold)
        {
            filledWithWater = true;
            SwitchSprite(true);
        }
        else if (Vector2.Distance(transform.position, mermaid.transform.position) < distanceToMermaidThreshold)
        {
            filledWithWater = true;
            SwitchSprite(true);
        }
        

        // This runs after the fill checks in the same frame, so a beaker within range of both a
        // filler and the pool fills and empties again every frame.
        if (Vector2.Distance(transform.position, gasPool.transform.position) < distanceToGasPool && filledWithWater)
        {
            filledWithWater = false;
            gasPool.GetComponent<Liquid>().waterFlag = true;
            print("empty");
            print("gas doused");
            achieved = true;
            SwitchSprite(false);
        }
    }

    /// <summary>
    /// sprites[0] is the filled image and sprites[1] the empty one, so the array needs at least two
    /// entries.
    /// </summary>
    private void SwitchSprite(bool filled)
    {
        if(filled)
        {
            beakerRenderer.sprite = sprites[0];
        }
        else
        {
            beakerRenderer.sprite = sprites[1];
        }
    }
}
