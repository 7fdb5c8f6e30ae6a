/*
 * Slides the object to pos over half a second on start, waits timeA seconds (2 by default), then
 * slides it back to where it began.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

public class Instrucciones : MonoBehaviour {
	
	public Vector3 pos;
	private Vector3 origPos;
	private float timeA = 2;
	
	void Start()
	{
		origPos = transform.position;
		transform.DOMove(pos, 0.5f).SetEase(Ease.InOutQuint).OnComplete(GoBack);
	}
	
	void GoBack(){
		StartCoroutine(GoBackReal());
	}
	IEnumerator GoBackReal(){
		yield return new WaitForSeconds(timeA);
		transform.DOMove(origPos, 0.5f).SetEase(Ease.InExpo);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
