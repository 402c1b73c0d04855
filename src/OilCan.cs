/*
 * Checks each frame how close the draggable can is to the oil pool and the broken gear in the x-y
 * plane: near the pool it fills with oil, and near the gear while full it completes the gear task,
 * unlocks the rhombus lever and empties.
 */
using UnityEngine;
using DG.Tweening;


public class OilCan : DragTarget
{
    public bool filledWithOil;
    public GameObject oilPool;
    public GameObject brokenGear;
    public float distanceToGasPool;
    public float distanceToBrokenGearThreshold;
    public bool lubeTheGear;
    public GameObject rhombusLever;
    public GameObject respiroTron;

    public AudioClip fillOil;
    public AudioClip gearOiled;
    public SpriteRenderer rend;
    public Sprite noOil;
    public Sprite oiled;


    private void Update()
    {
        // Example: with distanceToGasPool 0.5, a can 0.3 units right and 0.3 up from the pool is
        // about 0.42 away and fills.
        if (Vector2.Distance(transform.position, oilPool.transform.position) < distanceToGasPool && !filledWithOil)
        {
            filledWithOil = true;
            print("filled with oil");
            GetComponent<AudioSource>().PlayOneShot(fillOil);
            rend.sprite = oiled;
        }
           

        if (Vector2.Distance(transform.position, brokenGear.transform.position) < distanceToBrokenGearThreshold && filledWithOil && !achieved)
        {
            achieved = true;
            print("gears are oiled");
            GetComponent<AudioSource>().PlayOneShot(gearOiled);
            filledWithOil = false;
            respiroTron.GetComponent<RespiroTron>().gearSucceedFlag = true;
            rhombusLever.GetComponent<Interactable>().canInteract = true;
            LevelController.instance.CompletedTask();
            rend.sprite = noOil;

        }

    }
}
