/*
 * Defines sets of named values as plain enums with no methods or shared state; each constant takes
 * its default integer value except in the date-time picker mode enum, which starts at one.
 */
using UnityEngine;

public enum GameCenterDataSendType
{
	RELIABLE,
	UNRELIABLE
}

public enum GCCollectionType
{
	FRIENDS,
	GLOBAL
}

public enum GCBoardTimeSpan
{
	TODAY,
	WEEK,
	ALL_TIME
}

public enum IOSDialogResult
{
	YES,
	NO,
	RATED,
	REMIND,
	DECLINED
}

/// <summary>
/// The first five members have the same names and values (0 to 4) as IOSDialogResult, and CLOSED
/// adds 5.
/// </summary>
public enum MNDialogResult
{
	YES,
	NO,
	RATED,
	REMIND,
	DECLINED,
	CLOSED
}

public enum IOSGalleryLoadImageFormat
{
	PNG,
	JPEG
}

public enum IOSTransactionErrorCode
{
	SKErrorUnknown,
	SKErrorClientInvalid,
	SKErrorPaymentCancelled,
	SKErrorPaymentInvalid,
	SKErrorPaymentNotAllowed,
	SKErrorStoreProductNotAvailable
}

public enum InAppPurchaseState
{
	Purchased,
	Failed,
	Deferred,
	Restored
}

public enum IOSDateTimePickerMode
{
	/// <summary>
	/// Starting at 1 shifts the rest: Date is 2, DateAndTime is 3 and CountdownTimer is 4, so
	/// casting 0 to this type gives no named member.
	/// </summary>
	Time = 1,
	Date,
	DateAndTime,
	CountdownTimer
}
