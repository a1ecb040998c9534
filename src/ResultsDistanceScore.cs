/*
 * Shows the current run's distance score once at Start in this object's SpriteText, such as
 * "distance : 120". It logs an error if the SpriteText is missing and writes nothing without a
 * score manager.
 */
using UnityEngine;

public class ResultsDistanceScore : MonoBehaviour
{
	SpriteText mySpiteText;
	string formattedText;
	
	// Use this for initialization
	void Start ()
	{
		mySpiteText = (SpriteText)GetComponent(typeof(SpriteText));
		
		if(mySpiteText == null)
		{
			Debug.LogError("ERROR: ("+this.gameObject.name+") failed to find SpriteText component");
			
		}else if(Managers.ScoreMgr != null)
		{
			formattedText = string.Format ("distance : {0}", Managers.ScoreMgr.CurrentDistanceScore);
			mySpiteText.Text = formattedText;
		}
	}
}
