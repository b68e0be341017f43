/*
 * Sets this object's scale from the saved "tablet" preference, half size when it is 1 and full
 * size otherwise, both on start and whenever ChangeButtons runs.
 */
using UnityEngine;

public class ButtonScaling : MonoBehaviour {

	public static Vector3 tabletSize = new Vector3(0.5f, 0.5f, 0.5f);
	public static Vector3 phoneSize = new Vector3(1f, 1f, 1f);

	// Use this for initialization
	void Start () {
		if(PlayerPrefs.GetInt("tablet", 0) == 1) {
			transform.localScale = tabletSize;
		} else {
			transform.localScale = phoneSize;
		}
	}
	
	public void ChangeButtons () {
		if(PlayerPrefs.GetInt("tablet", 0) == 1) {
			transform.localScale = tabletSize;
		} else {
			transform.localScale = phoneSize;
		}
	}
}
