/*
 * Names the drop targets for a drag; none is zero, the default.
 */
using UnityEngine;

public enum DragTargetEnum {
	none,
	beaker1,
}
