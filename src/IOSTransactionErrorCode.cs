/*
 * Transaction error codes with values zero through five, each member one above the last.
 */
using UnityEngine;


public enum IOSTransactionErrorCode {
	SKErrorUnknown = 0,
	SKErrorClientInvalid,
	SKErrorPaymentCancelled,
	SKErrorPaymentInvalid,
	SKErrorPaymentNotAllowed,
	SKErrorStoreProductNotAvailable
}
