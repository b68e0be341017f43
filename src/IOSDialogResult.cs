/*
 * Dialog outcomes with explicit values zero through four, YES being zero.
 */
using UnityEngine;

public enum IOSDialogResult {
	YES = 0,
	NO = 1,
	RATED = 2,
	REMIND = 3,
	DECLINED = 4,
}
