// Stands in for the game's server (a PHP service that cannot be had here): answers the day count
// and the own banner on the loopback address only. Usage: GameServer PORT
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;

namespace GameServer
{
	public class Server
	{
		private HttpListener m_listener = new HttpListener();

		public Server( int port )
		{
			m_listener.Prefixes.Add( "http://127.0.0.1:" + port + "/" );
			m_listener.Start();
			new Thread( Loop ) { IsBackground = true }.Start();
		}

		public void Stop()
		{
			m_listener.Close();
		}

		private void Loop()
		{
			while( m_listener.IsListening ) {
				HttpListenerContext context;
				try {
					context = m_listener.GetContext();
				} catch( Exception ) {
					return;
				}
				try {
					Answer( context );
				} catch( Exception ) {
				}
			}
		}

		private static void Answer( HttpListenerContext context )
		{
			string body = null;
			string path = context.Request.Url.AbsolutePath;
			if( context.Request.HttpMethod == "POST" && path == "/GAME/TIME/GetTime.php" ) {
				long days = (long)( DateTime.UtcNow.Date - DateTime.UnixEpoch ).TotalDays;
				body = "{\"ERROR_NO\":0,\"DayCount\":" + days + "}";
			} else if( context.Request.HttpMethod == "POST" && path == "/GAME/BANNER/GetBanner.php" ) {
				string form = new StreamReader( context.Request.InputStream ).ReadToEnd();
				bool id = false;
				foreach( string field in form.Split( '&' ) ) {
					if( field.Split( '=' )[0] == "ID" && field.Length > 3 ) {
						id = true;
					}
				}
				body = id ? "{\"ERROR_NO\":0}" : "{\"ERROR_NO\":300}";
			}
			if( body == null ) {
				context.Response.StatusCode = 404;
				context.Response.Close();
				return;
			}
			byte[] data = Encoding.UTF8.GetBytes( body );
			context.Response.ContentType = "application/json";
			context.Response.OutputStream.Write( data, 0, data.Length );
			context.Response.Close();
		}

		public static void Main( string[] args )
		{
			Server server = new Server( int.Parse( args[0] ) );
			Console.WriteLine( "GameServer listening on http://127.0.0.1:" + args[0] + "/" );
			Thread.Sleep( Timeout.Infinite );
		}
	}
}
