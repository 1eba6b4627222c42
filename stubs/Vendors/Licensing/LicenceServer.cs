// Stand-in for the licence server (device status and limiter services, and the endpoint list they are
// looked up in): an HTTP server on this machine that refuses every request, a proxy's CONNECT included,
// with 403, so no status or licence is ever granted.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;

namespace Vendors.Licensing
{
	public sealed class LicenceServer : IDisposable
	{
		private readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);

		public string Url { get; }

		public int Requests { get; private set; }

		public LicenceServer()
		{
			listener.Start();
			Url = "http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port;
			Task.Run(RefuseAllAsync);
		}

		private async Task RefuseAllAsync()
		{
			while (true)
			{
				TcpClient client;
				try { client = await listener.AcceptTcpClientAsync(); }
				catch (Exception) { return; }
				using (client)
				using (var stream = client.GetStream())
				{
					try
					{
						var reader = new StreamReader(stream, Encoding.ASCII);
						while (!string.IsNullOrEmpty(await reader.ReadLineAsync())) { }
						Requests++;
						byte[] refusal = Encoding.ASCII.GetBytes("HTTP/1.1 403 Forbidden\r\nContent-Length: 0\r\nConnection: close\r\n\r\n");
						await stream.WriteAsync(refusal, 0, refusal.Length);
					}
					catch (IOException) { }
				}
			}
		}

		public void Dispose() => listener.Stop();
	}
}
