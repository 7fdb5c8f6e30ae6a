// Stand-in for the promo web service (xmlGenerator.php), which can't be had: a small HTTP server on
// loopback that answers each POST with today's date (yyyy-MM-dd) and the promo hours (HH:mm) given
// on its command line, in the XML that WebServiceConnection reads:
//   dotnet run --project stubs/PromoServer -- 8080 13:00 18:30 21:05
// The game reaches it through the http_proxy setting (see README).
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

public class PromoServer {

	static void Main (string[] args) {
		string[] horas = new string[args.Length - 1];
		Array.Copy(args, 1, horas, 0, horas.Length);
		Console.WriteLine("PromoServer on " + Iniciar(int.Parse(args[0]), horas).LocalEndpoint);
		Thread.Sleep(Timeout.Infinite);
	}

	public static TcpListener Iniciar (int puerto, string[] horas) {
		TcpListener servidor = new TcpListener(IPAddress.Loopback, puerto);
		servidor.Start();
		Thread hilo = new Thread(delegate () {
			while (true) {
				try {
					using (TcpClient cliente = servidor.AcceptTcpClient()) Responder(cliente.GetStream(), horas);
				} catch (Exception e) {
					Console.WriteLine(e.Message);
				}
			}
		});
		hilo.IsBackground = true;
		hilo.Start();
		return servidor;
	}

	static void Responder (NetworkStream red, string[] horas) {
		StreamReader lector = new StreamReader(red, Encoding.ASCII);
		string peticion = lector.ReadLine(), linea;
		int largo = 0;
		while (!string.IsNullOrEmpty(linea = lector.ReadLine()))
			if (linea.StartsWith("Content-Length:", StringComparison.OrdinalIgnoreCase)) largo = int.Parse(linea.Substring(15));
		char[] cuerpo = new char[largo];
		lector.ReadBlock(cuerpo, 0, largo);
		Console.WriteLine(peticion + " " + new string(cuerpo));

		StringBuilder xml = new StringBuilder("<promos><fecha>" + DateTime.Now.ToString("yyyy-MM-dd") + "</fecha>");
		foreach (string hora in horas) xml.Append("<promo>" + hora + "</promo>");
		xml.Append("</promos>");
		byte[] datos = Encoding.UTF8.GetBytes(xml.ToString());
		byte[] cabecera = Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Type: text/xml\r\nContent-Length: " + datos.Length + "\r\nConnection: close\r\n\r\n");
		red.Write(cabecera, 0, cabecera.Length);
		red.Write(datos, 0, datos.Length);
	}
}
