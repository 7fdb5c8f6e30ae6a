/*
 * Each frame, sets the object's X scale to the setTemp fraction of its starting Y scale.
 */
using UnityEngine;

public class Termometro : MonoBehaviour {

	float maxScale;
	float currentS;

	void Start () {
		maxScale = transform.localScale.y;
	}
	
	void Update () {
		transform.localScale = new Vector3(currentS,transform.localScale.y, transform.localScale.z);
	}

	public void setTemp(float temperature){
		currentS = maxScale * temperature;
	}
}
