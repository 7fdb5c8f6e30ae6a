/*
 * Counts the label up from the saved Score toward NextScore by 5 each frame, and at start stores
 * NextScore as the new Score.
 */
using UnityEngine;

public class Score : MonoBehaviour {
	
	private int currentScore,goalScore;
	private UILabel myText;
	
	// Use this for initialization
	void Start () {
		
		currentScore = PlayerPrefs.GetInt("Score");
		goalScore = PlayerPrefs.GetInt("NextScore");
		PlayerPrefs.SetInt("Score",goalScore);
		myText = GetComponent<UILabel>();
		
	}
	
	// Update is called once per frame
	void Update () {
		if(currentScore == goalScore){
			myText.text = string.Empty + currentScore;
		}else{
			currentScore += 5;
			myText.text =  string.Empty + currentScore;
		}
	}
}
