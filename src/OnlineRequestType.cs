/*
 * Request kinds, each tagged through a Type attribute with its request class.
 */
using System;

using UnityEngine;


[Serializable]
public enum OnlineRequestType
{
	[Type(typeof(SaveSessionRequest))]
	SAVE_SESSION = 0,
	[Type(typeof(SavePaymentRequest))]
	SAVE_PAYMENT = 1
}
