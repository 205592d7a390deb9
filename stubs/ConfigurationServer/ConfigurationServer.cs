// Stand-in for the app's remote configuration server: an HTTP server on loopback that answers the
// settings request (a JSON post with "gameBundleId") with { bundleId: settings }, the settings
// stored for that bundle id in ConfigurationServer.json beside it ({} when it holds none).
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json.Nodes;
using System.Threading.Tasks;
using UnityEngine;

public static class ConfigurationServer
{
	static TcpListener listener;

	/// <summary>Starts the server once and returns its address.</summary>
	public static string Start ()
	{
		if (listener == null) {
			listener = new TcpListener (IPAddress.Loopback, 0);
			listener.Start ();
			Task.Run (Serve);
		}
		return "http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port + "/";
	}

	static async Task Serve ()
	{
		while (true) {
			using (TcpClient client = await listener.AcceptTcpClientAsync ())
			using (NetworkStream stream = client.GetStream ()) {
				string body = ReadBody (stream);
				byte[] answer = Encoding.UTF8.GetBytes (Answer (body));
				byte[] head = Encoding.ASCII.GetBytes ("HTTP/1.1 200 OK\r\nContent-Type: text/json\r\nContent-Length: " + answer.Length + "\r\nConnection: close\r\n\r\n");
				stream.Write (head, 0, head.Length);
				stream.Write (answer, 0, answer.Length);
			}
		}
	}

	static string ReadBody (NetworkStream stream)
	{
		StringBuilder head = new StringBuilder ();
		while (!head.ToString ().EndsWith ("\r\n\r\n")) {
			int b = stream.ReadByte ();
			if (b < 0) break;
			head.Append ((char)b);
		}
		int length = 0;
		foreach (string line in head.ToString ().Split ("\r\n"))
			if (line.StartsWith ("Content-Length:", StringComparison.OrdinalIgnoreCase)) length = int.Parse (line.Substring (15).Trim ());
		byte[] body = new byte[length];
		for (int read = 0; read < length;) {
			int n = stream.Read (body, read, length - read);
			if (n <= 0) break;
			read += n;
		}
		return Encoding.UTF8.GetString (body);
	}

	static string Answer (string request)
	{
		string bundleId = (string)JsonNode.Parse (request) ["gameBundleId"];
		JsonObject stored = (JsonObject)JsonNode.Parse (File.ReadAllText (Path.Combine (AppContext.BaseDirectory, "ConfigurationServer", "ConfigurationServer.json")));
		JsonObject answer = new JsonObject ();
		if (bundleId != null && stored.ContainsKey (bundleId)) answer [bundleId] = stored [bundleId].DeepClone ();
		EngineHost.Effect ("configuration server: " + (answer.Count > 0 ? "settings" : "no settings") + " for " + bundleId);
		return answer.ToJsonString ();
	}
}
