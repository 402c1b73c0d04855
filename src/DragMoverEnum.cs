/*
 * Names the kinds of draggable object; none is zero, the default value.
 */
using UnityEngine;

public enum DragMoverEnum {
	none,
	soundSatellite,
}
