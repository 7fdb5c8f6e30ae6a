using UnityEngine;
using System.Collections;
using System;
using System.Globalization;

/// <summary>
/// Downloads the promo times once per date and stores them in PlayerPrefs. It then animates the
/// bell during each promo window and schedules notifications for times still ahead.
/// </summary>
public class WebServiceConnection : MonoBehaviour {

	//Variable para url de WebService
	private string urlService = "http://promo-server.example/xmlGenerator.php";

	//Forma para enviar datos a WS
	private WWWForm form;

	//Respuesta de WS a Unity
	private WWW respuesta;

	//Sprite de la campana que cambiar
	public UISprite boton;

	public UISpriteAnimation campanaAnim;

	private bool notifEnabled;

	//Para obtener fecha del Juego
	string fecha;

	//Para obtener hora del juego
	string hora;

	string[] horasPromo;

	//Se actualiza con cada hora del arreglo
	int promoIndex;

	void Awake() {
		// Polls after a 1 s delay and then every 1.5 s, so the bell starts and stops as windows
		// open and close.
		InvokeRepeating("CampanazoManager", 1, 1.5f);
	}

	void Start () {
		campanaAnim.Pause ();
		notifEnabled = PlayerPrefsX.GetBool ("NotifActive");
		SetearBoton ();
		horasPromo = new string[3];
		promoIndex = 0;

		// The invariant format is MM/dd/yyyy HH:mm:ss, so these slices build yyyy-MM-dd. It must
		// equal the server's fecha to skip downloading.
		fecha = System.DateTime.Now.ToString(CultureInfo.InvariantCulture).Substring(6, 4) + "-" +
				System.DateTime.Now.ToString(CultureInfo.InvariantCulture).Substring(0,2)  + "-" +
				System.DateTime.Now.ToString(CultureInfo.InvariantCulture).Substring(3,2);

		MakeConnection ();
	}

	void Update() {
		// The A and D keys start and stop the bell directly.
		if (Input.GetKeyDown (KeyCode.A)) {
			AnimarCampana();
		}

		if (Input.GetKeyDown (KeyCode.D)) {
			DetenerCampana();
		}
	}

	/*
	 * Método que realiza la conexión al WebService.
	 */
	public void MakeConnection() {
		//Si se ha descargado en la fecha de hoy:
		if (PlayerPrefs.GetString ("UltimaDescarga").Equals (fecha)) {
			// Today's times are already stored, so no request is made.
			CampanazoManager();
		} else {
			//Si no, se hace consulta normal

			form = new WWWForm();

			//Campana siempre se desactiva si se descarga:
			notifEnabled = false;
			// Each download turns notifications off and saves that. The user must turn them on
			// again to schedule the new times.
			PlayerPrefsX.SetBool("NotifActive", notifEnabled);
			SetearBoton();

			//MARCA COMO LLAVE DE CONEXIÓN CON WS
			form.AddField("Key", "YOUR_SERVICE_KEY");

			//Se llama a Corrutina para comenzar:
			StartCoroutine("GetResult");
		}
	}

	/*
	 * Corrutina para para terminar de "recibir" la respuesta de
	 * la consulta al WS. 
	 */
	IEnumerator GetResult() {

		//OBTIENE HORA ACTUAL
		hora = System.DateTime.Now.ToString(CultureInfo.InvariantCulture).Substring(11, 5);

		//REALIZA CONSULTA AL WS
		respuesta = new WWW (urlService, form);

		//ESPERAR RESPUESTA:
		yield return respuesta;

		//EN CASO DE ERROR:
		if (!string.IsNullOrEmpty(respuesta.error)) { 
		} else {
			//Guardar el XML Retornado en prefs
			PlayerPrefs.SetString("XMLGuardado", respuesta.text);

			//Leer el XML:
			TinyXmlReader reader = new TinyXmlReader(respuesta.text);

			while (reader.Read()){
				if (reader.isOpeningTag){
					
					if(reader.tagName == "fecha"){
						// If this value never equals the local fecha, every Start downloads again.
						PlayerPrefs.SetString("UltimaDescarga", reader.content);
					}
					// At most three times are kept; extra promo tags are ignored.
					if(reader.tagName == "promo" && promoIndex < horasPromo.Length){
						horasPromo[promoIndex] = reader.content;
						promoIndex ++;
					}
				}
			}

			//Guardar arreglo en Prefs:
			Array.Resize(ref horasPromo, promoIndex);
			PlayerPrefsX.SetStringArray("HorasPromo", horasPromo);

		}

		CampanazoManager ();
	}

	public void CancelarNotificacionesLocales() {
		NotificationManager.Instance.CancelNotifications ();
	}

	public void ActivarCancelar() {
		if (notifEnabled) {
			CancelarNotificacionesLocales();
			notifEnabled = false;
		} else {
			ActivarNotificaciones ();
			notifEnabled = true;
		}
		PlayerPrefsX.SetBool ("NotifActive", notifEnabled);
		SetearBoton ();
	}

	/// <summary>
	/// Both names are set so the idle look matches the toggle state.
	/// </summary>
	void SetearBoton() {
		if (notifEnabled) {
			boton.spriteName = "boton_cam_on_press";
				boton.GetComponent<UIButton> ().normalSprite = "boton_cam_on_press";
		} else {
			boton.spriteName = "boton_cam_on_normal";
			boton.GetComponent<UIButton> ().normalSprite = "boton_cam_on_normal";
		}
	}

	public void ActivarNotificaciones() {
		// Without today's times nothing happens, and notifications already scheduled stay in
		// place.
		if (PlayerPrefs.GetString ("UltimaDescarga").Equals (fecha)) {
			// Cancelling first keeps repeated activations from scheduling duplicates.
			CancelarNotificacionesLocales();

			//OBTIENE HORA ACTUAL
			hora = System.DateTime.Now.ToString(CultureInfo.InvariantCulture).Substring(11, 5);

			string[] horasConda = PlayerPrefsX.GetStringArray ("HorasPromo");

			foreach(string hAlarma in horasConda){

					// Accepts HH:mm or HH:m; e.g. "14:05" gives 14*3600 + 5*60 = 50700 seconds.
					int hAlarmaPref= int.Parse(hAlarma.Substring(0,2))*60*60;

					//validamos si la longitud es de 5 a mayores para validar si es minuto de 1 o 2 dígitos
					int mAlarmaPref;
					if(hAlarma.Length < 5){
						mAlarmaPref = int.Parse(hAlarma.Substring(3,1))*60;
					}else{
						mAlarmaPref = int.Parse(hAlarma.Substring(3,2))*60;
					}

					//Validamos si el juego es posterior a la media noche y caiga en el primer caso
					//Para poder validar después
					int hNow= int.Parse(hora.Substring(0,2))*60*60;
					if(hNow >= 0 && hNow <= 3){
						hNow = hNow + 24;
					}
					int mNow = int.Parse(hora.Substring(3,2))*60;

					//Obtenemos resta en segundos
					int segundos = (hAlarmaPref+mAlarmaPref)-(hNow+mNow);

				// Only times still ahead get a notification.
				if(segundos > 0){

					NotificationManager.Instance.SchedNotification(segundos, "¡Campanazo Virtual!", "2x1 durante 5 minutos");
					

				}else{
				}
			}
			

		} else {
			//No hacer nada.
		}
	}

	void CampanazoManager() {
		//Si se ha descargado en la fecha de hoy:
		if (PlayerPrefs.GetString ("UltimaDescarga").Equals (fecha)) {

			//OBTIENE HORA ACTUAL
			hora = System.DateTime.Now.ToString(CultureInfo.InvariantCulture).Substring(11, 5);
			
			
			string[] horasCheck = PlayerPrefsX.GetStringArray("HorasPromo");
			
			foreach(string hCheck in horasCheck){

				//Se revisa si hay alguna hora que cumpla las condiciones:

				//Parsear a segundos
				int hAlarma= int.Parse(hCheck.Substring(0,2))*60*60;
				
				//validamos si la longitud es de 5 a mayores para validar si es minuto de 1 o 2 dígitos
				int mAlarma;
				if(hCheck.Length < 5){
					mAlarma = int.Parse(hCheck.Substring(3,1))*60;
				}else{
					mAlarma = int.Parse(hCheck.Substring(3,2))*60;
				}
				
				//Validamos si el juego es posterior a la media noche y caiga en el primer caso
				//Para poder validar después
				int hNow= int.Parse(hora.Substring(0,2))*60*60;
				if(hNow >= 0 && hNow <= 3){
					hNow = hNow + 24;
				}
				int mNow = int.Parse(hora.Substring(3,2))*60;
				
				//Obtenemos resta en segundos
				int segundos = (hAlarma+mAlarma)-(hNow+mNow);
				
				// The bell rings for under five minutes from the promo minute. For "14:05" that
				// covers 14:05 through 14:09, since 14:10 gives -300.
				if(segundos > -299 && segundos <= 0){
					AnimarCampana();
					// Returning on the first match keeps a later, non-matching time from stopping
					// the bell.
					return;
				}else{
					// With an empty list this never runs, so the bell keeps its current state.
					DetenerCampana();
				}
			}

			
		} else {
			//No hacer nada.
		}
		
		return;
	}

	void AnimarCampana() {
		//Si no se está animando:
		if(!(campanaAnim.loop)){
			campanaAnim.Pause();
			campanaAnim.loop = true;
			campanaAnim.Play ();
			AudioManager.Instance.PlayCampanazo();
		}
	}

	void DetenerCampana() {
		//Si se está animando:
		campanaAnim.loop = false;
		AudioManager.Instance.StopCampanazo();
	}
}
