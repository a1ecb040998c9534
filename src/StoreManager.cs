/*
 * Starts an invincibility purchase through IABAndroid and turns the plugin's result callbacks into
 * this manager's own events. IAPInitiatePurchaseInvincibility remembers the amount and requests
 * product "invincibility_" plus that amount. PurchaseSucceeded later adds the remembered amount to
 * the stored count. A second purchase started before the first result arrives replaces that
 * amount.
 */
using UnityEngine;

/// <summary>
/// Buys invincibility through the billing plugin and reports how each purchase goes. A completed
/// purchase adds its amount to the stored invincibility count.
/// </summary>
public class StoreManager : MonoBehaviour
{
	public delegate void StoreManagerEventHandler();
	
	public event StoreManagerEventHandler StorePurchaseInitiated;
	public event StoreManagerEventHandler StorePurchaseComplete;
	public event StoreManagerEventHandler StorePurchaseFailed;
	public event StoreManagerEventHandler StorePurchaseCancelled;
	
	private string invincibilityString = "Invincibility";
	private int purchaseAmount;
	
	/// <summary>
	/// The manager subscribes in OnEnable and unsubscribes in OnDisable, so a disabled or destroyed
	/// manager no longer gets the plugin's static events.
	/// </summary>
	void OnEnable()
	{
		IABAndroidManager.purchaseSucceededEvent += PurchaseSucceeded;
		IABAndroidManager.purchaseFailedEvent += PurchaseFailed;
	}
	
	void OnDisable()
	{
		IABAndroidManager.purchaseSucceededEvent -= PurchaseSucceeded;
		IABAndroidManager.purchaseFailedEvent -= PurchaseFailed;
	}
	
	public void IAPInitiatePurchaseInvincibility(int amount)
	{
		purchaseAmount = amount;
		if (StorePurchaseInitiated != null)
		{
			StorePurchaseInitiated();
		}
		IABAndroid.purchaseProduct("invincibility_" + amount);
	}
	
	void PurchaseSucceeded(string productId)
	{
		// A missing key counts as 0. A stored 15 followed by a 40 purchase gives 55.
		EncryptedPlayerPrefs.SetInt(invincibilityString, EncryptedPlayerPrefs.GetInt(invincibilityString, 0) + purchaseAmount);
		if (StorePurchaseComplete != null)
		{
			StorePurchaseComplete();
		}
	}
	
	void PurchaseFailed(string error)
	{
		if (StorePurchaseFailed != null)
		{
			StorePurchaseFailed();
		}
	}
}
