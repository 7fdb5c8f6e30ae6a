/*
 * Answers touch queries for other scripts through a static instance set in Awake, and all of them
 * return false while cantouch is off. Hit tests cast a ray from the main camera through the first
 * touch and compare the first 2D collider hit with the given object's transform.
 */
using UnityEngine;

public class InputManager : MonoBehaviour {
	
	public static InputManager Instance{get; private set;}
	
	public bool cantouch;
	
	void Awake()
	{
		Instance = this;
	}
	
	/// <summary>
	/// Needs exactly one touch, on its second tap, landing on touched's own collider.
	/// </summary>
	public bool doubleTap(GameObject touched)
	{
		if (Input.touchCount == 1)
		{ 
			// Si un Touch es detectado
			if (Input.GetTouch(0).tapCount == 2 && cantouch) 
			{ 
				// Si el tap es doble
              	Ray ray = Camera.main.ScreenPointToRay(Input.GetTouch(0).position);
              	RaycastHit2D hit = Physics2D.GetRayIntersection(ray, Mathf.Infinity);
              	if (hit.collider != null)
			  	{
				  if(hit.collider.transform == touched.transform)
				  {
					  return true;
				  }
			  }
			}
		}
		return false;
	}
	
	public bool Select(){
		// Any number of touches counts, but only the first touch's Began phase is checked, with no
		// hit test.
		if(Input.touchCount > 0)
		{
			if(Input.GetTouch(0).phase == TouchPhase.Began && cantouch){
				return true;
			}
		}
		return false;
	}
	
	public bool touched(GameObject touched)
	{
		if (Input.touchCount == 1)
		{ 
			// Si un Touch es detectado
			if (Input.GetTouch(0).phase == TouchPhase.Began && cantouch) 
			{ 
              	Ray ray = Camera.main.ScreenPointToRay(Input.GetTouch(0).position);
              	RaycastHit2D hit = Physics2D.GetRayIntersection(ray, Mathf.Infinity);
              	if (hit.collider != null)
			  	{
				  if(hit.collider.transform == touched.transform)
				  {
					  return true;
				  }
			  }
			}
		}
		return false;
	}
	
	
	/// <summary>
	/// Unlike touched, this holds true every frame that the single finger stays on the object,
	/// whatever its phase.
	/// </summary>
	public bool touching(GameObject touched)
	{
		if (Input.touchCount == 1 && cantouch) 
		{ 
			// Si un Touch es detectado
              	Ray ray = Camera.main.ScreenPointToRay(Input.GetTouch(0).position);
              	RaycastHit2D hit = Physics2D.GetRayIntersection(ray, Mathf.Infinity);
              	if (hit.collider != null)
			  	{
				  if(hit.collider.transform == touched.transform)
				  {
					  return true;
				  }
			  }
		}
		return false;
	}
}
