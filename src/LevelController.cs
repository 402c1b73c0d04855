using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps the level's task list and its instruction entries, and opens the instruction panel and
/// the pause menu from the player's keys.
/// </summary>
public class LevelController : MonoBehaviour
{
    public static LevelController instance;

    public List<Task> tasks = new List<Task>();
    // One entry per task, in the same order.
    public List<InstructionEntry> instructionEntries = new List<InstructionEntry>();
    public GameObject instructionPanel;
    public PauseMenu pauseMenu;

    private PlayerInputs playerInputs;

    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        playerInputs = new PlayerInputs();
        for (int i = 0; i < tasks.Count; i++)
        {
            instructionEntries[i].Initialize(tasks[i].description);
        }
    }

    void Update()
    {
        if (playerInputs.InstructionButton.WasPressed)
        {
            instructionPanel.SetActive(!instructionPanel.activeSelf);
        }

        if (playerInputs.EscapeButton.WasPressed)
        {
            pauseMenu.gameObject.SetActive(!pauseMenu.gameObject.activeSelf);
        }
    }

    /// <summary>
    /// Marks the first task not yet done as done and ticks its entry; with every task done it
    /// changes nothing.
    /// </summary>
    public void CompletedTask()
    {
        for (int i = 0; i < tasks.Count; i++)
        {
            if (!tasks[i].isDone)
            {
                tasks[i].isDone = true;
                instructionEntries[i].CompletedTask();
                return;
            }
        }
    }
}
