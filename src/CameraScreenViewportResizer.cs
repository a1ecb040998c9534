/*
 * Fits the attached camera's viewport to the aspect ratio of _origScreenWidth by _origScreenHeight
 * once at Start. It shrinks one axis of the viewport and centres it, leaving bars on the remaining
 * area. The rect is left unchanged when Managers.CurrentPlatform is AMAZONKINDLEFIRE or
 * NOOKTABLET.
 */
using UnityEngine;

public class CameraScreenViewportResizer : MonoBehaviour
{
	private Camera myCamera;

	public float _origScreenWidth = 480.0f;
	public float _origScreenHeight = 320.0f;
	
	void Start()
	{
		myCamera = gameObject.GetComponent<Camera>();
		
		if(camera == null)
		{
			Debug.LogError( "ERROR: (" + gameObject.name + ") failed to find attached camera" );
		}
		
		float targetAspect = _origScreenWidth / _origScreenHeight;

		// determine the game window's current aspect ratio
		float windowaspect = (float)Screen.width / Screen.height;
		
		Rect r = new Rect();
		
		float w = 0.0f;
		float h = 0.0f;
		
		if(windowaspect > targetAspect)
		{
			w = Screen.height * targetAspect;
			r.height = 1;
			r.width = w / Screen.width;
			r.y = 0;
			r.x = (1 - r.width)/2;
		}
		else
		{
			// Example: a 1024x768 window (aspect 1.333) against 480x320 (aspect 1.5) gives h =
			// 682.7, a height of 0.889 and y = 0.056.
			h = Screen.width / targetAspect;
			r.width = 1;
			r.height = h / Screen.height;
			r.x = 0;
			r.y = (1 - r.height)/2;
		}
		
		if(Managers.CurrentPlatform != PLATFORM.AMAZONKINDLEFIRE && Managers.CurrentPlatform != PLATFORM.NOOKTABLET)
		{
			myCamera.rect = r;
		}
	}
}
