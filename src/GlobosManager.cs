/*
 * Shows two animated speech bubbles on a timer. The first round fires after 5 seconds and later
 * rounds every 7, each trying the score bubble and then the bell bubble. A bubble plays its
 * animation from the start, plays back to the end after 2 seconds, and 0.4 seconds later WaitTime
 * hides both bubbles. Pressing the bell button restarts the idle timer and shows the bell bubble
 * after 0.2 seconds.
 */
using UnityEngine;
using System.Collections;

public class GlobosManager : MonoBehaviour {
	public GameObject globoNotificacion;
	public GameObject globoScore;
    public UISprite botonCampana;
	private bool notifActive;
	private UISpriteAnimation _globoNotificacion;
	private UISpriteAnimation _globoScore;	
	bool _apagarYa;
	float _myTime;
	float _timeIdle;

    void Start () {
		_timeIdle = 5f;
		globoNotificacion.SetActive (false);
		globoScore.SetActive (false);
		_globoNotificacion = globoNotificacion.GetComponent<UISpriteAnimation>();
		_globoScore = globoScore.GetComponent<UISpriteAnimation>();
	}
	
	// Update is called once per frame
	void Update () {
		_myTime += Time.deltaTime;

		if (_myTime > _timeIdle) {
			HighScoreNotificacion ();
			CampanazoNotification ();
			_myTime = 0;
			_timeIdle = 7f;
		}
	}

	
	void HighScoreNotificacion(){
		// The score bubble is skipped while the bell bubble is up; because this runs before
		// CampanazoNotification, both can appear in the same round.
		if (!globoNotificacion.activeSelf) {	
			globoScore.SetActive (true);
			_globoScore.namePrefix = "S";
			_globoScore.ResetToBeginning ();
			StartCoroutine (ApagarAnimacionScore ());
		}
    }

	public void BotonNotificacionPresionado(){
		Invoke ("CampanazoNotification", 0.2f);
		_myTime = 0;
		_timeIdle = 7f;
		AudioManager.Instance.PlayBotonClick ();
	}



    void CampanazoNotification()
		{
        // The bell button's current sprite name picks the animation prefix, E or D; with any other
        // sprite name no bubble is shown.
        if (this.botonCampana.spriteName == "boton_cam_on_press")
                {
                if (!globoNotificacion.activeSelf)
                {
                    globoNotificacion.SetActive(true);
                    _globoNotificacion.namePrefix = "E";
                    _globoNotificacion.ResetToBeginning();
                    StartCoroutine(ApagarAnimacionNotificacion());

                }
            }
        else if (this.botonCampana.spriteName == "boton_cam_on_normal")
                {
                if (!globoNotificacion.activeSelf)
                {
                    globoNotificacion.SetActive(true);
                    _globoNotificacion.namePrefix = "D";

                    _globoNotificacion.ResetToBeginning();
                    StartCoroutine(ApagarAnimacionNotificacion());

                }
            }
        }

     IEnumerator ApagarAnimacionScore(){
		yield return new WaitForSeconds (2);
			_globoScore.ResetToEnding ();
		Invoke ("WaitTime", 0.4f);
	}

	IEnumerator ApagarAnimacionNotificacion(){
		yield return new WaitForSeconds (2);
			_globoNotificacion.ResetToEnding ();
		Invoke ("WaitTime", 0.4f);


	}

	/// <summary>
	/// Hides both bubbles, whichever coroutine scheduled it.
	/// </summary>
	void WaitTime(){
			globoNotificacion.SetActive (false);
			globoScore.SetActive (false);

	}
}
