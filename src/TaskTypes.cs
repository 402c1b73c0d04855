/*
 * Names four tasks in order; TaskOne is zero, the default value.
 */
using UnityEngine;

public enum TaskTypes {
	TaskOne,
	TaskTwo,
	TaskThree,
	TaskFour,
}
