/*
 * Date and time picker modes, explicitly numbered one through four, starting at one rather than
 * zero.
 */
using UnityEngine;

public enum IOSDateTimePickerMode {
	Time = 1,
	Date = 2,
	DateAndTime = 3,
	CountdownTimer = 4
}
