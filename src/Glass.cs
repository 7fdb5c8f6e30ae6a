/*
 * Ends the game if one is running when something enters this trigger, then tips this object's
 * StackPile left for Ground1 or right for Ground2.
 */
using UnityEngine;

public class Glass : MonoBehaviour {
	
	void OnTriggerEnter2D (Collider2D other){
		if(GameManager.Instance.playing){
			GameManager.Instance.GameOver();
		}
		
		if (other.gameObject.tag == "Ground1")
        {
            GetComponent<StackPile>().setCaeIzq();
        }
        else if (other.gameObject.tag == "Ground2")
        {
            GetComponent<StackPile>().setCaeDer();
        }
	}	
}
