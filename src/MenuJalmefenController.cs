/*
 * Sets up the menu character's animations on Awake. It finds the Animation component among its
 * children and puts the idle clip on layer 1 and the three flower clips on layer 2. It then starts
 * idle and hides the Bazooka child. MenuManager reads the Animation and the clip names through the
 * read-only properties to cross-fade into a flower clip.
 */
using UnityEngine;

/// <summary>
/// Attach to the parent of the menu jalmefen prefabs. ie, the transform that has the animation components
/// </summary>
public class MenuJalmefenController : MonoBehaviour
{
	Transform myTransform;

	Animation myAnimation;
	
	Transform playersBarrelTransform;
	
	string idleString = "Jalmefen@idle";
	string topFlowerString = "Jalmefen@topFlower";
	string midFlowerString = "Jalmefen@midFlower";
	string bottomFlowerString = "Jalmefen@bottomFlower";
	
	public Animation MyAnimation{get{return myAnimation;}}
	public string IdleString { get { return idleString; } }
	public string TopFlowerString { get { return topFlowerString; } }
	public string MidFlowerString { get { return midFlowerString; } }
	public string BottomFlowerString { get { return bottomFlowerString; } }

	void Awake()
	{
		myTransform = transform;
		
		myAnimation	= myTransform.GetComponentInChildren<Animation>();
		if(myAnimation==null){
			Debug.LogError("ERROR: ("+this.gameObject.name+") couldn't find Animation component");
		}
		
		// A missing barrel child only logs a warning; Awake still configures the animations.
		playersBarrelTransform = myTransform.gameObject.GetChildTransform("AssaultRifleEnd");
		if(playersBarrelTransform==null){
			Debug.LogWarning("WARNING: ("+this.gameObject.name+") couldn't find assault rifle end object on the player model. This will effect muzzleflahes");
		}

		ConfigureAnimations();

		gameObject.SetChildActive("Bazooka",false);
	}

	void ConfigureAnimations()
	{
		// With flower clips on a layer above idle, a CrossFade to one of them stops only
		// same-layer clips, so idle keeps running underneath.
		myAnimation[idleString].layer = 1;
		myAnimation[topFlowerString].layer = 2;
		myAnimation[midFlowerString].layer = 2;
		myAnimation[bottomFlowerString].layer = 2;
		
		myAnimation[topFlowerString].speed = 1f;
		myAnimation[midFlowerString].speed = 1f;
		myAnimation[bottomFlowerString].speed = 1f;
		
		myAnimation.Play(idleString);
	}

	
	
}
