/*
 * Handles in-app purchases for Google Mobile Ads. It accepts only the single listed SKU, by exact
 * match. A finished purchase is completed and a message is posted to
 * GoogleMobileAdsDemoScript.OutputMessage.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class GoogleMobileAdsDemoHandler : IInAppPurchaseHandler
{

	readonly string[] validSkus = { "android.test.purchased"};

	public void OnInAppPurchaseFinished(IInAppPurchaseResult result)
	{
		result.FinishPurchase();
		GoogleMobileAdsDemoScript.OutputMessage = "Purchase Succeeded! Credit user here.";
	}

	public bool IsValidPurchase(string sku)
	{
		foreach (var s in validSkus)
		{
			if (sku == s)
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// No public key is supplied; it always returns null.
	/// </summary>
	public string AndroidPublicKey { get { return null; } }
}
