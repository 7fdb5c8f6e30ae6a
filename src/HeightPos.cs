/*
 * Slides the object along X to a fraction of the span from minX to maxX.
 */
using UnityEngine;

public class HeightPos : MonoBehaviour {
	
	public float minX;
	public float maxX;

	public void setPos(float perc){
		float totalX = maxX - minX;
		transform.position = new Vector3(perc*totalX+minX,transform.position.y, transform.position.z);
	}

}
