// Stand-in for the static-map server, which can't be had here. It listens on 127.0.0.1 and
// answers the map request as a proxy receives it (GET http://host/path?center=LAT,LON&...) with
// the PNG named after the center= value in the folder that it serves, or 404 when the folder has
// none. Start it with: dotnet run --project stubs/StaticMap -- PORT FOLDER
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;

public static class StaticMapServer
{
    static void Main(string[] args)
    {
        TcpListener listener = Start(int.Parse(args[0]), args[1]);
        Console.WriteLine("Static map on http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port + " serving " + args[1]);
        Task.Delay(-1).Wait();
    }

    /// <summary>Port 0 takes a free port; the listener tells which.</summary>
    public static TcpListener Start(int port, string folder)
    {
        var listener = new TcpListener(IPAddress.Loopback, port);
        listener.Start();
        Task.Run(async () =>
        {
            while (true)
            {
                TcpClient client = await listener.AcceptTcpClientAsync();
                _ = Task.Run(() => Answer(client, folder));
            }
        });
        return listener;
    }

    static void Answer(TcpClient client, string folder)
    {
        using (client)
        using (NetworkStream stream = client.GetStream())
        {
            var reader = new StreamReader(stream, Encoding.ASCII);
            string requestLine = reader.ReadLine() ?? "";
            while (!string.IsNullOrEmpty(reader.ReadLine())) { }
            string target = requestLine.Split(' ').Length > 1 ? requestLine.Split(' ')[1] : "";
            string center = null;
            int query = target.IndexOf('?');
            if (query >= 0)
                foreach (string pair in target.Substring(query + 1).Split('&'))
                    if (pair.StartsWith("center=")) center = Uri.UnescapeDataString(pair.Substring(7));
            string file = center == null ? null : Path.Combine(folder, center + ".png");
            bool found = file != null && Path.GetFileName(file) == center + ".png" && File.Exists(file);
            byte[] body = found ? File.ReadAllBytes(file) : Encoding.ASCII.GetBytes("Not Found");
            string head = "HTTP/1.1 " + (found ? "200 OK" : "404 Not Found") + "\r\nContent-Type: " + (found ? "image/png" : "text/plain")
                + "\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n";
            stream.Write(Encoding.ASCII.GetBytes(head));
            stream.Write(body);
        }
    }
}
