using UnityEngine;

/// <summary>
/// The menu's spot: when the gun fires, it shows the menu.
/// </summary>
public class Spot : MonoBehaviour
{
	void OnEnable()
	{
		MenuManager.onGunFired += GunFired;
	}
	
	void OnDisable()
	{
		MenuManager.onGunFired -= GunFired;
	}
	
	void GunFired(bool isIntro)
	{
		MenuManager.s_Instance.LoadMenu();
	}
}
