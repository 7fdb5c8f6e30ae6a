using UnityEngine;

public class MenuButtons : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Lives start at 4 here. LoseScreen has animations only for 3 down to 0.
		PlayerPrefs.SetInt("Vidas", 4);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void PostTwitter(){
		// Posts fixed sample text rather than a score.
		GameCenterBK.Instance.postTwitterText("Prueba social sharing");
	}
	public void PostFacebook(){
		GameCenterBK.Instance.postFacebookText("Prueba social sharing");
	}
}
