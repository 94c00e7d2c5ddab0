/*
 * Declares the result and error codes, notification option values and callback delegate signatures
 * used for code redemption, offers and interstitial ads. The two notification enums use distinct
 * powers of two so their values can be combined, while FailReason and AdsError are plain
 * sequential codes that both start with NETWORK_ERROR at 0. The delegates only fix callback
 * shapes, and the two marked Obsolete point to the interstitial handlers that replace them.
 */
using System;
using UnityEngine;

namespace Batch
{
	public enum CodeErrorInfoType
	{
		OFFER_PAUSED		= 0,
		OFFER_ALREADY_ACQUIRED	= 1,
		ALREADY_CONSUMED	= 2,
		OFFER_CAPPED		= 3,
		OFFER_EXPIRED		= 4,
		UNKNOWN_CODE		= 5,
		MISSING_CONDITIONS	= 6,
		OFFER_UNSUPPORTED	= 7,
		OFFER_NOT_STARTED	= 8,
		USER_NOT_TARGETED	= 9,
		SERVER_ERROR		= 10
	}

	// AndroidNotificationType
	public enum AndroidNotificationType
	{
		/// <summary>
		/// Each option is its own bit, so several can be OR-ed into one value, for example Sound |
		/// Lights gives 5; None (0) means no bit is set.
		/// </summary>
		None	= 0,
		Sound	= 1,
		Vibrate	= 2,
		Lights	= 4,
		Alert	= 8
	}

	// IOSNotificationType
	public enum IOSNotificationType
	{
		/// <summary>
		/// Same bit layout as the Android enum, for example Badge | Alert gives 5.
		/// </summary>
		None	= 0,
		Badge	= 1,
		Sound	= 2,
		Alert	= 4
	}

	public enum FailReason
	{
		NETWORK_ERROR = 0,
		INVALID_API_KEY = 1,
		DEACTIVATED_API_KEY = 2,
		INVALID_CODE = 3,
		UNEXPECTED_ERROR = 4,
		MISMATCH_CONDITIONS = 5
	}

	public enum AdsError 
	{
		NETWORK_ERROR = 0,
		NO_AD_AVAILABLE = 1,
		UNKNOWN_PLACEMENT = 2,
		UNEXPECTED_ERROR = 3
	}

	// RedeemCodeSuccessHandler
	public delegate void RedeemCodeSuccessHandler(string code, Offer offer);
	/// <summary>
	/// Receives the failing code, a coarse FailReason and a CodeErrorInfo object for detail; the
	/// success counterpart gets the resulting Offer instead.
	/// </summary>
	public delegate void RedeemCodeFailedHandler(string code, FailReason reason, CodeErrorInfo infos);

	// RedeemAutomaticOfferHandler
	public delegate void RedeemAutomaticOfferHandler(Offer offer);

	// RedeemURLCodeFoundHandler
	public delegate void RedeemURLCodeFoundHandler(string code);

	// InterstitialReadyHandler
	public delegate void InterstitialReadyHandler(string placement);

	// FailedToLoadInterstitialHandler
	public delegate void FailedToLoadInterstitialHandler(string placement);

	// AdAvailableForPlacementHandler
	[Obsolete("Use InterstitialReadyHandler")]
	public delegate void AdAvailableForPlacementHandler(string placement);

	// FailedToLoadAdForPlacementHandler
	[Obsolete("Use FailedToLoadInterstitialForPlacementHandler")]
	public delegate void FailedToLoadAdForPlacementHandler(string placement);
};
