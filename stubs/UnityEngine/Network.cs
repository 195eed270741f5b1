// Stand-in for the engine's WWW and Ping. WWW makes a real HTTP GET, through the http_proxy
// setting as it stands when the request starts. Ping sends a real ICMP echo, but to the host named
// by the PING_HOST setting (this machine by default), never to the address that the code names.
using System;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using StbImageSharp;

namespace UnityEngine
{
    public class WWW
    {
        readonly Task<(string error, byte[] body)> request;
        Texture2D decoded;

        public WWW(string url) { request = Get(url); }

        static async Task<(string, byte[])> Get(string url)
        {
            string proxy = Environment.GetEnvironmentVariable("http_proxy");
            var handler = new HttpClientHandler { UseProxy = !string.IsNullOrEmpty(proxy) };
            if (handler.UseProxy) handler.Proxy = new WebProxy(proxy);
            try
            {
                using (var client = new HttpClient(handler) { Timeout = TimeSpan.FromSeconds(20) })
                using (HttpResponseMessage response = await client.GetAsync(url))
                {
                    byte[] body = await response.Content.ReadAsByteArrayAsync();
                    return (response.IsSuccessStatusCode ? null : (int)response.StatusCode + " " + response.ReasonPhrase, body);
                }
            }
            catch (Exception e)
            {
                return (e.Message, new byte[0]);
            }
        }

        public bool isDone { get { return request.IsCompleted; } }

        /// <summary>Null on success, the failure otherwise.</summary>
        public string error { get { return request.Result.error; } }

        /// <summary>The body as an image, its first row at the bottom; 8x8 when the body is no image.</summary>
        public Texture2D texture
        {
            get
            {
                if (decoded != null) return decoded;
                try
                {
                    ImageResult image = ImageResult.FromMemory(request.Result.body, ColorComponents.RedGreenBlueAlpha);
                    decoded = new Texture2D(image.Width, image.Height);
                    for (int y = 0; y < image.Height; y++)
                        for (int x = 0; x < image.Width; x++)
                        {
                            int i = ((image.Height - 1 - y) * image.Width + x) * 4;
                            byte[] d = image.Data;
                            decoded.SetPixel(x, y, new Color(d[i] / 255f, d[i + 1] / 255f, d[i + 2] / 255f, d[i + 3] / 255f));
                        }
                }
                catch (Exception)
                {
                    decoded = new Texture2D(8, 8);
                }
                return decoded;
            }
        }
    }

    public class Ping
    {
        /// <summary>-1 until the answer, then its milliseconds.</summary>
        public int time = -1;

        public Ping(string address)
        {
            string host = Environment.GetEnvironmentVariable("PING_HOST");
            Send(string.IsNullOrEmpty(host) ? "127.0.0.1" : host);
        }

        async void Send(string host)
        {
            try
            {
                using (var ping = new System.Net.NetworkInformation.Ping())
                {
                    var reply = await ping.SendPingAsync(host, 2000);
                    if (reply.Status == System.Net.NetworkInformation.IPStatus.Success) time = (int)reply.RoundtripTime;
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
