/*
 * Drives the menu's bell end to end. First the A and D keys start and stop the bell sound and its
 * looping sprite animation. Then a loopback promo server, reached through the default HTTP proxy,
 * serves one hour just ahead and one just past. The test checks that the date and hours are stored
 * and ring the bell, and that the notification button schedules one alert and then cancels it.
 */
using System;
using System.Globalization;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Threading;
using UnityEngine;
using Xunit;

public class CampanazoTests {

	[Fact]
	public void Campanazo_DescargaLasHorasSuenaYElBotonProgramaLosAvisos () {
		// A phone whose culture shows the day first, without leading zeros, and 12-hour time.
		CultureInfo telefono = (CultureInfo)CultureInfo.InvariantCulture.Clone();
		// The day-first date and 12-hour time mean the assertions on UltimaDescarga and the hours
		// hold only if the stored values keep the server's fixed formats.
		telefono.DateTimeFormat.ShortDatePattern = "d/M/yyyy";
		telefono.DateTimeFormat.LongTimePattern = "h:mm:ss tt";
		CultureInfo.CurrentCulture = telefono;
		Juego.Abre("MenuPrincipal");
		WebServiceConnection ws = UnityEngine.Object.FindObjectOfType<WebServiceConnection>();
		AudioSource campanazo = AudioManager.Instance.campanazo;
		// Keys are read on the next step. A is expected to start the sound and loop the animation,
		// and D to stop both.
		Input.keysDown.Add(KeyCode.A);
		Juego.Frames(1);
		Assert.True(campanazo.isPlaying && ws.campanaAnim.loop);
		Input.keysDown.Add(KeyCode.D);
		Juego.Frames(1);
		Assert.False(campanazo.isPlaying || ws.campanaAnim.loop);

		DateTime ahora = DateTime.Now;
		string pasada = ahora.AddMinutes(-1).ToString("HH:mm"), futura = ahora.AddMinutes(3).ToString("HH:mm");
		// Port 0 lets the system pick a free port, and LocalEndpoint carries it into the proxy
		// address. The future hour is served first, so the HorasPromo check also proves the served
		// order is kept.
		TcpListener servidor = PromoServer.Iniciar(0, new[] { futura, pasada });
		HttpClient.DefaultProxy = new WebProxy("http://" + servidor.LocalEndpoint);
		Application.LoadLevel("MenuPrincipal");
		// Each frame is followed by a 10 ms real sleep, giving the download up to about five
		// seconds of wall time.
		for (int i = 0; i < 500 && !campanazo.isPlaying; i++) {
			Juego.Frames(1);
			Thread.Sleep(10);
		}
		servidor.Stop();
		// The menu reload built a new component, so it is found again.
		ws = UnityEngine.Object.FindObjectOfType<WebServiceConnection>();
		Assert.Equal(ahora.ToString("yyyy-MM-dd"), PlayerPrefs.GetString("UltimaDescarga"));
		Assert.Equal(new[] { futura, pasada }, PlayerPrefsX.GetStringArray("HorasPromo"));
		Assert.True(campanazo.isPlaying && ws.campanaAnim.loop && ws.campanaAnim.isPlaying);

		// The first press shows the pressed sprite and schedules exactly one notification. The
		// second restores the normal sprite and cancels them all.
		ws.ActivarCancelar();
		Assert.Equal("boton_cam_on_press", ws.boton.spriteName);
		Assert.Single(AndroidNotificationManager.instance.scheduled);
		ws.ActivarCancelar();
		Assert.Equal("boton_cam_on_normal", ws.boton.spriteName);
		Assert.Empty(AndroidNotificationManager.instance.scheduled);
	}
}
