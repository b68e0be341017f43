/*
 * Posting outcomes: RESULT_OK is zero, and the four failure cases take one through four.
 */
using UnityEngine;

public enum InstagramPostResult  {  
    RESULT_OK = 0,
	NO_APPLICATION_INSTALLED,
	USER_CANCELLED,
	SYSTEM_VERSION_ERROR,
	INTERNAL_EXCEPTION

}
