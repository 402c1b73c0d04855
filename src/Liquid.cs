/*
 * Shows or hides three fire objects when other scripts set fireFlag or waterFlag, playing a sound
 * for each; putting the fire out also sets the RespiroTron's gearTryFlag.
 */
using UnityEngine;

public class Liquid : MonoBehaviour
{
    public GameObject fireObject1;
    public GameObject fireObject2;
    public GameObject fireObject3;
    public Sprite firePoolSprite;
    public SpriteRenderer poolRenderer;
    public bool fireFlag;
    public bool waterFlag;
    public GameObject respiroTron;

    public AudioClip fireStart;
    public AudioClip fireOut;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {

        if (fireFlag)
        {
            // Flags are cleared on use, so each set triggers one ignition; if both are set in one
            // frame, the fire lights and goes out again in that frame.
            fireFlag = false;
            ActivateFire();
            GetComponent<AudioSource>().PlayOneShot(fireStart);
        }

        if (waterFlag)
        {
            waterFlag = false;
            DeactivateFire();
            respiroTron.GetComponent<RespiroTron>().gearTryFlag = true;
            GetComponent<AudioSource>().PlayOneShot(fireOut);
        }
        
    }

    public void ActivateFire()
    {
        fireObject1.SetActive(true);
        fireObject2.SetActive(true);
        fireObject3.SetActive(true);
    }

    public void DeactivateFire()
    {
        fireObject1.SetActive(false);
        fireObject2.SetActive(false);
        fireObject3.SetActive(false);
    }
}
