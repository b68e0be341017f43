/*
 * Two image formats with implicit values, PNG zero and JPEG one.
 */
using UnityEngine;

public enum IOSGalleryLoadImageFormat {
	PNG,
	JPEG
}
