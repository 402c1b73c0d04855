/*
 * One entry in an instruction list: Initialize sets its description text, and CompletedTask shows
 * its image object.
 */
using UnityEngine;
using UnityEngine.UI;

public class InstructionEntry : MonoBehaviour
{
    [SerializeField]
    private Text descriptionText;
    [SerializeField]
    private GameObject imageObject;


    public void Initialize(string description)
    {
        descriptionText.text = description;
    }

    public void CompletedTask()
    {
        imageObject.SetActive(true);
    }
}
