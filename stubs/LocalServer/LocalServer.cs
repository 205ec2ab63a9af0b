// Stand-in for the telemetry collector and the timetable feed host, on 127.0.0.1 only.
// GET serves the files of one folder (404 when missing); POST keeps the body and answers 200, or
// the status that the request asks for with ?status=, so every kind of answer can be shown.
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;

namespace Stubs
{
    public sealed class LocalServer : IDisposable
    {
        readonly HttpListener listener = new HttpListener();
        readonly string folder;

        public LocalServer(string folder)
        {
            this.folder = folder;
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            Url = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
            probe.Stop();
            listener.Prefixes.Add(Url);
            listener.Start();
            Task.Run(Serve);
        }

        /// <summary>Ends with "/".</summary>
        public string Url { get; }

        /// <summary>The bodies of the POSTs, in the order they came.</summary>
        public ConcurrentQueue<string> Received { get; } = new ConcurrentQueue<string>();

        async Task Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = await listener.GetContextAsync();
                }
                catch (Exception)
                {
                    return;
                }
                _ = Task.Run(() => Answer(context));
            }
        }

        void Answer(HttpListenerContext context)
        {
            int status = 200;
            string text;
            if (context.Request.HttpMethod == "POST")
            {
                using (var reader = new StreamReader(context.Request.InputStream))
                    Received.Enqueue(reader.ReadToEnd());
                if (context.Request.QueryString["status"] != null)
                    status = int.Parse(context.Request.QueryString["status"]);
                text = "answered " + status;
            }
            else
            {
                var path = Path.Combine(folder, Path.GetFileName(context.Request.Url.AbsolutePath));
                if (File.Exists(path))
                    text = File.ReadAllText(path);
                else
                {
                    status = 404;
                    text = "not found";
                }
            }
            var bytes = Encoding.UTF8.GetBytes(text);
            context.Response.StatusCode = status;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }

        public void Dispose()
        {
            listener.Close();
        }
    }
}
