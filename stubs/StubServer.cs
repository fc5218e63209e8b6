// Stand-in for the outside servers the library calls while it renders: the theme's script server
// (comboid.js, multientry.js and multientryautocomplete.js, kept in stubs/js/) and Google's
// geocoding web service (GeocodingService). A host plugs it in with StubServer.Start(): the
// library's hosts are registered with WebRequest.RegisterPrefix and each request is handed on, as
// real HTTP, to a small HttpListener on 127.0.0.1. The library's URLs stay as they are.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Web;

namespace WebTheme18.Stubs
{
    public class StubServer : IWebRequestCreate
    {
        static readonly string[] Hosts = { "https://theme.portal.example/", "https://theme-assets.example/", "http://maps.google.com/" };
        // CodeBase, not Location: a test runner may run a shadow copy without the data files.
        internal static readonly string Folder = Path.GetDirectoryName(new Uri(typeof(StubServer).Assembly.CodeBase).LocalPath);
        static string baseUrl;

        /// <summary>
        /// Starts the listener on a free loopback port and registers the library's hosts; a second
        /// call does nothing.
        /// </summary>
        public static void Start()
        {
            lock (Hosts)
            {
                if (baseUrl != null) return;
                TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                int port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
                HttpListener listener = new HttpListener();
                listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
                listener.Start();
                new Thread(() => Serve(listener)) { IsBackground = true }.Start();
                baseUrl = "http://127.0.0.1:" + port;
                foreach (string host in Hosts)
                    WebRequest.RegisterPrefix(host, new StubServer());
                // As ASP.NET does, allow more than two connections at a time.
                ServicePointManager.DefaultConnectionLimit = 100;
            }
        }

        public WebRequest Create(Uri uri)
        {
            return WebRequest.CreateDefault(new Uri(baseUrl + uri.PathAndQuery));
        }

        static void Serve(HttpListener listener)
        {
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                try
                {
                    string path = context.Request.Url.AbsolutePath;
                    string script = Path.Combine(Folder, "js", Path.GetFileName(path));
                    byte[] body = null;
                    if (path == "/maps/api/geocode/xml")
                    {
                        string address = HttpUtility.ParseQueryString(context.Request.Url.Query)["address"];
                        body = Encoding.UTF8.GetBytes(GeocodingService.Answer(address));
                        context.Response.ContentType = "application/xml; charset=UTF-8";
                    }
                    else if (path.StartsWith("/WebTheme18/assets/js/") && File.Exists(script))
                    {
                        body = File.ReadAllBytes(script);
                        context.Response.ContentType = "application/javascript";
                    }
                    else
                    {
                        context.Response.StatusCode = 404;
                        body = new byte[0];
                    }
                    context.Response.ContentLength64 = body.Length;
                    context.Response.OutputStream.Write(body, 0, body.Length);
                    context.Response.Close();
                }
                catch (Exception)
                {
                    // A failed answer, or a caller that went away, must not end the listener.
                    context.Response.Abort();
                }
            }
        }
    }
}
