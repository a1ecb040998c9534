// Stand-in for the Android in-app billing plugin and its billing service, not the service itself:
// a purchase is answered a second later, and the answer is unpaid. Only a test's own call to
// AnswerPaidInTests makes it answer paid.
using System;
using System.Collections;
using UnityEngine;

public static class IABAndroid
{
	internal static bool paid;

	public static void purchaseProduct(string productId)
	{
		EngineHost.Print("store: asked for " + productId);
		IABAndroidManager manager = (IABAndroidManager)UnityEngine.Object.FindObjectOfType(typeof(IABAndroidManager));
		manager.StartCoroutine(manager.Answer(productId));
	}

	public static void AnswerPaidInTests()
	{
		paid = true;
	}
}

/// <summary>
/// The scene object whose events carry the billing service's answers.
/// </summary>
public class IABAndroidManager : MonoBehaviour
{
	public static event Action<string> purchaseSucceededEvent;
	public static event Action<string> purchaseFailedEvent;

	internal IEnumerator Answer(string productId)
	{
		yield return new WaitForSeconds(1f);
		EngineHost.Print("store: " + productId + (IABAndroid.paid ? " paid" : " unpaid"));
		Action<string> answer = IABAndroid.paid ? purchaseSucceededEvent : purchaseFailedEvent;
		if (answer != null)
		{
			answer(productId);
		}
	}
}
