/*
 * Exercises in-app purchases from the menu and the results store. While a request is pending,
 * further purchase taps are ignored and a dark overlay is shown. The store answers after about a
 * second, either unpaid (the default) or paid after AnswerPaidInTests, and only a paid answer
 * credits the invincibility amount.
 */
using UnityEngine;
using Xunit;

public class StoreTests : GameTest
{
	[Fact]
	public void AMenuPurchaseShowsTheOverlayUntilTheStoreAnswersUnpaid()
	{
		LaunchToMenu();
		Do("tap btnStore", "wait 2", "tap btnIAP15");
		Assert.True(Said("analytics: m_Power_Ups_Purchased Amount=15"));
		Assert.True(Said("store: asked for invincibility_15"));
		Assert.True(GameObject.Find("pStoreBlackBackground").renderer.enabled);
		// A second tap while the first request is pending asks for nothing; once the answer
		// arrives the overlay is hidden.
		Do("tap btnIAP40", "wait 1.1");
		Assert.Equal(1, Count("store: asked for"));
		Assert.True(Said("store: invincibility_15 unpaid"));
		Assert.False(GameObject.Find("pStoreBlackBackground").renderer.enabled);
		Do("tap btnIAP40");
		Assert.True(Said("store: asked for invincibility_40"));
		Assert.Equal(0, EncryptedPlayerPrefs.GetInt("Invincibility", 0));
	}

	[Fact]
	public void APaidPurchaseCreditsItsAmountOnce()
	{
		LaunchToMenu();
		IABAndroid.AnswerPaidInTests();
		Do("tap btnStore", "wait 2", "tap btnIAP100", "wait 1.1");
		Assert.True(Said("store: invincibility_100 paid"));
		Assert.Equal(100, EncryptedPlayerPrefs.GetInt("Invincibility", 0));
		Do("wait 2");
		// Waiting longer must not credit the same purchase a second time.
		Assert.Equal(100, EncryptedPlayerPrefs.GetInt("Invincibility", 0));
	}

	[Fact]
	public void OnResultsASecondTapBeforeTheAnswerDoesNotAskAgain()
	{
		LaunchToMenu();
		PlayRun("points 10");
		Do("tap btnStore", "wait 1.1", "tap btnIAP40", "tap btnIAP40");
		Assert.Equal(1, Count("analytics: r_Power_Ups_Purchased Amount=40"));
		Assert.Equal(1, Count("store: asked for"));
		// After the answer arrives, the lock is released and the same button asks again.
		Do("wait 1.1", "tap btnIAP40");
		Assert.Equal(2, Count("store: asked for"));
	}
}
