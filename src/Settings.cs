using UnityEngine;
using System;

/// <summary>
/// Shares the last run's score and distance on Twitter, on Facebook and by email.
/// </summary>
public class Settings : MonoBehaviour
{
	public static Settings s_Instance;
	
	void Awake()
	{
		s_Instance = this;
	}
	
	public void LaunchTwitter()
	{
		Application.OpenURL("http://twitter.com/home?status=" + Uri.EscapeDataString(ShareText()));
	}
	
	public void LaunchFacebook()
	{
		Application.OpenURL("http://www.facebook.com/sharer.php?t=" + Uri.EscapeDataString(ShareText()));
	}
	
	public void LaunchEmail()
	{
		Application.OpenURL("mailto:?subject=" + Uri.EscapeDataString("My run") + "&body=" + Uri.EscapeDataString(ShareText()));
	}
	
	private string ShareText()
	{
		return string.Format("I scored {0} points and ran {1} meters!", Managers.ScoreMgr.CurrentPointScore, Managers.ScoreMgr.CurrentDistanceScore);
	}
}
