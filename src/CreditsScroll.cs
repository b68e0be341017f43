/*
 * Moves this object upward one world unit per second, independent of frame rate.
 */
using UnityEngine;

public class CreditsScroll : MonoBehaviour {

	void Update () {
        this.transform.position = new Vector3(this.transform.position.x, this.transform.position.y + (1 * Time.deltaTime), this.transform.position.z);
	}
}
