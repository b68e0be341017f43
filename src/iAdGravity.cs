/*
 * Two vertical placements with implicit values, TOP zero and BOTTOM one.
 */
using UnityEngine;

public enum iAdGravity {
	TOP,
	BOTTOM
}
