/*
 * Moves this object up to airPos and down to floorPos when fallFlag is raised, then unlocks the
 * beaker for dragging, hides its first child and sets the pool's fireFlag.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class Burner : MonoBehaviour
{
    public Transform airPos;
    public Transform floorPos;
    public GameObject beaker;
    public GameObject pool;
    public bool fallFlag;
    public AudioClip burnerDragSFX;

    private void Update()
    {
        if (fallFlag)
        {
            // Cleared first so one raise starts one routine.
            fallFlag = false;
            StartCoroutine("BurnerFallRoutine");
        }
    }

    IEnumerator BurnerFallRoutine()
    {
        GetComponent<AudioSource>().PlayOneShot(burnerDragSFX);
        transform.DOMove(airPos.position, 2.0f);
        yield return new WaitForSeconds(2.0f);
        transform.DOMove(floorPos.position, 0.5f);
        // Outlasts the 0.5 s drop tween.
        yield return new WaitForSeconds(1.0f);
        beaker.GetComponent<DragTarget>().canInteract = true;
        transform.GetChild(0).gameObject.SetActive(false);
        pool.GetComponent<Liquid>().fireFlag = true;
    }
}
