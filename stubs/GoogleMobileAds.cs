// Stand-in for the in-app purchase part of the mobile ads SDK (GoogleMobileAds.Api) and its demo
// script's message line. A billing stand-in: it answers unpaid, nothing in it completes a purchase
// by itself.
using System;

namespace GoogleMobileAds.Api
{
	public interface IInAppPurchaseResult
	{
		void FinishPurchase();
	}

	public interface IInAppPurchaseHandler
	{
		void OnInAppPurchaseFinished(IInAppPurchaseResult result);
		bool IsValidPurchase(string sku);
		string AndroidPublicKey { get; }
	}
}

public static class GoogleMobileAdsDemoScript
{
	static string message;

	/// <summary>
	/// Prints the message it is given.
	/// </summary>
	public static string OutputMessage
	{
		get { return message; }
		set { message = value; Console.WriteLine("purchase: " + value); }
	}
}
