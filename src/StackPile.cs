/*
 * Rotates the pile about z each frame by a drift speed, plus the device tilt during play;
 * changeDir rescales the drift and the fall setters replace it.
 */
using UnityEngine;

public class StackPile : MonoBehaviour
{
    public float speed = 10;

    public float autoSpeed = -10;
	
	private bool changeS, pierde;
	private float origSpeed;

    public void setCaeIzq()
    {
        autoSpeed = 150;
        pierde = true;
		AudioManager.Instance.PlayFallStack();
    }
    public void setCaeDer()
    {
       autoSpeed =  -150;
       pierde = true;
	   AudioManager.Instance.PlayFallStack();
    }

    // Use this for initialization
    void Start()
    {
        origSpeed = autoSpeed;
		autoSpeed = 0;
		InvokeRepeating("changeDir", 0.8f, 1.8f);
		Debug.Log(autoSpeed);
    }

    // Update is called once per frame
    void Update()
    {
		if(GameManager.Instance.playing){
	        Vector3 dir = Vector3.zero;

	        dir.z = -Input.acceleration.x;

	        if (dir.sqrMagnitude > 1)
	        {
	            dir.Normalize();
	        }

	        dir *= Time.deltaTime;
	        transform.Rotate(dir * speed);
		}
        transform.Rotate(new Vector3(0, 0, autoSpeed * Time.deltaTime));
    }
	
	void changeDir()
	{
		changeS = true;
		if(!pierde){
			int dir;
			if(autoSpeed < 0){
				dir = -1;
			}else{
				dir = 1;
			}
			// With dir as the current sign (zero counts as +1) and Range giving 1 to 3, the
			// default base of -10 makes the drift alternate: from 0 it becomes -10, -5 or about
			// -3.3, next 10 divided by 1 to 3, and so on.
			autoSpeed = (origSpeed * dir)/ Random.Range(1, 4);
			
		}
		Debug.Log(autoSpeed);
		changeS = false;
	}
}
