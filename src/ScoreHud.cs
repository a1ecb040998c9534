/*
 * Keeps a HUD text in step with the game score. The Score setter, which the GameManager
 * ScoreChanged event also uses, stores the value and marks it changed. Update then rewrites the
 * SpriteText at most once per frame, and only when the value has changed.
 */
using UnityEngine;

public class ScoreHud : MonoBehaviour
{
	private SpriteText mySpiteText;

    private int     score;
    
    private string  formattedText;
    private bool    didScoreChange   = false;
    
    public int Score
    {
        get
        {
            return score;
        }
        
        set
        {
            score           = value;
            didScoreChange  = true;
        }
    }
    
    void Start()
    {
        // Get Text
        mySpiteText = GetComponent(typeof(SpriteText)) as SpriteText;
        if (mySpiteText == null)
        {
            Debug.LogError("ERROR: (" + gameObject.name + ") failed to find SpriteText component");
        }
        
        // Setting the score through the property marks it changed, so the first Update shows 0.
        Score           = 0;

        // Setup Event Listener
		GameManager.instance.ScoreChanged += new GameManager.GameManagerEventHandler<int, Vector3>(ScoreChanged);
    }

    void Update ()
    {
        if (didScoreChange)
        {
            formattedText    = string.Format("{0}", score);
            // Update does not check for null, so if no SpriteText was found, this line fails on
            // the first frame.
            mySpiteText.Text        = formattedText;
            didScoreChange          = false;
        }
    }
	
    void ScoreChanged(int newScore, Vector3 location)
    {
        // The location is ignored; only the new score is kept.
        Score = newScore;
    }
}
