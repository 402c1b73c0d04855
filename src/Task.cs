/*
 * A serializable record of one task: its type, done flag and multi-line description.
 */
using UnityEngine;

[System.Serializable]
public class Task {
    public TaskTypes taskType;
    public bool isDone;
    [TextArea] public string description;
};
