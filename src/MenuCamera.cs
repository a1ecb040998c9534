/*
 * Slides this camera up or down in local space when MenuManager raises onTransitionCamera, then
 * raises CameraTransitionComplete when the slide ends. A direction of 1 moves it to menuY and -1
 * to optionY. Any other value starts no tween, so no completion event follows.
 */
using UnityEngine;

public class MenuCamera : MonoBehaviour
{
	public delegate void MenuCameraEventHandler();				// delegate for camera transition
	public static event MenuCameraEventHandler CameraTransitionComplete;
	
	public float optionY;
	public float menuY;
	
	void OnEnable()
	{
		MenuManager.onTransitionCamera +=TransitionCamera;
	}
	
	void OnDisable()
	{
		MenuManager.onTransitionCamera -=TransitionCamera;
	}

	void TransitionCamera(int theDir)
	{
		if(theDir == 1)
		{
			// iTween calls the oncomplete names as methods on this object after the 1.5-second
			// ease, so they must match the handler names below.
			iTween.MoveTo(this.gameObject, iTween.Hash("y", menuY, 
			"time", 1.5f, "islocal", true, "easetype",iTween.EaseType.easeOutCubic, "oncomplete", "MenuTransComplete"));
		}
		else if(theDir == -1)
		{
			iTween.MoveTo(this.gameObject, iTween.Hash("y", optionY,
			"time", 1.5f, "islocal", true, "easetype", iTween.EaseType.easeOutCubic, "oncomplete", "OptionTransComplete"));
		}
	}
	
	void MenuTransComplete()
	{
		OnCameraTransitionComplete();
	}
	
	void OptionTransComplete()
	{
		OnCameraTransitionComplete();
	}
	
	void OnCameraTransitionComplete()
	{
		// trigger transition complete event
	    if (CameraTransitionComplete != null)
	        CameraTransitionComplete();
	}
}
