/*
 * Drives the machine's DOTween gear, box and bubble animations. Callers can invoke TryGears or
 * ActivateGears directly, or set gearTryFlag or gearSucceedFlag, which Update clears and acts on
 * in its next run.
 */
using DG.Tweening;
using UnityEngine;

public class RespiroTron : MonoBehaviour
{
    public GameObject dish;
    public DOTweenAnimation gear1Anim;
    public DOTweenAnimation gear2Anim;
    public DOTweenAnimation gear3Anim;
    public DOTweenAnimation gear4Anim;
    public DOTweenAnimation smallBoxAnim;
    public DOTweenAnimation bubble1;
    public DOTweenAnimation bubble2;
    public DOTweenAnimation bubble3;

    public bool gearTryFlag;
    public bool gearSucceedFlag;

    public AudioClip gearBreak;

    void Start()
    {
        
    }

    void Update()
    {
        if (gearTryFlag)
        {
            // Each flag is cleared before its action runs, so setting it once triggers exactly one
            // run.
            gearTryFlag = false;
            TryGears();
        }

        if (gearSucceedFlag)
        {
            gearSucceedFlag = false;
            ActivateGears();
        }
    }

    /// <summary>
    /// A failed attempt plays the break sound and spins only the second gear; it needs an
    /// AudioSource on this object.
    /// </summary>
    public void TryGears()
    {
        GetComponent<AudioSource>().PlayOneShot(gearBreak);
        gear2Anim.DOPlay();
    }

    /// <summary>
    /// Success plays all four gears and the small box, then switches on the three bubble objects
    /// before playing their tweens.
    /// </summary>
    public void ActivateGears()
    {
        gear1Anim.DOPlay();
        gear2Anim.DOPlay();
        gear3Anim.DOPlay();
        gear4Anim.DOPlay();
        smallBoxAnim.DOPlay();
        bubble1.gameObject.SetActive(true);
        bubble2.gameObject.SetActive(true);
        bubble3.gameObject.SetActive(true);
        bubble1.DOPlay();
        bubble2.DOPlay();
        bubble3.DOPlay();
    }
}
