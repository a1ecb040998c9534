/*
 * Writes the current point score to the attached SpriteText once, at Start, as "score : " followed
 * by the value. It logs an error if there is no SpriteText, and changes nothing if no score
 * manager exists.
 */
using UnityEngine;

public class ResultsPointsScore : MonoBehaviour
{
    private SpriteText 	mySpiteText;
    private string  	formattedText;  
    
    void Start() 
    {
        mySpiteText = GetComponent(typeof(SpriteText)) as SpriteText;
        if (mySpiteText == null)
        {
            Debug.LogError("ERROR: (" + gameObject.name + ") failed to find SpriteText component");
        }
        else if (Managers.ScoreMgr != null)
        {
	        formattedText = string.Format("score : {0}", Managers.ScoreMgr.CurrentPointScore);
	        mySpiteText.Text = formattedText;
        }
    }
}
