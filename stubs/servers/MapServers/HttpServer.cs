// Part of the stand-ins for the map tools' web services (geocoding, tiles, WMS): the HttpListener
// loop they share, on a free port of 127.0.0.1.
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace MapServers
{
    /// <summary>
    /// A small HTTP server on 127.0.0.1; subclasses answer the requests.
    /// </summary>
    public abstract class HttpServer : IDisposable
    {
        private readonly HttpListener _listener = new HttpListener();
        private Thread _thread;

        /// <summary>
        /// Listens on the given port of 127.0.0.1, or on a free one when iPort is 0.
        /// </summary>
        protected HttpServer(int iPort)
        {
            if (iPort == 0)
            {
                TcpListener tcp = new TcpListener(IPAddress.Loopback, 0);
                tcp.Start();
                iPort = ((IPEndPoint)tcp.LocalEndpoint).Port;
                tcp.Stop();
            }
            Port = iPort;
            _listener.Prefixes.Add(BaseUrl);
        }

        public int Port { get; private set; }

        /// <summary>
        /// http://127.0.0.1:port/
        /// </summary>
        public string BaseUrl
        {
            get { return "http://127.0.0.1:" + Port + "/"; }
        }

        public void Start()
        {
            _listener.Start();
            _thread = new Thread(Run) { IsBackground = true, Name = GetType().Name };
            _thread.Start();
        }

        public void Dispose()
        {
            try
            {
                _listener.Stop();
                _listener.Close();
            }
            catch (Exception)
            {
            }
        }

        protected abstract void Handle(HttpListenerContext context);

        protected static void Reply(HttpListenerContext context, int iStatus, string strContentType, byte[] abData)
        {
            context.Response.StatusCode = iStatus;
            context.Response.ContentType = strContentType;
            context.Response.ContentLength64 = abData.Length;
            context.Response.OutputStream.Write(abData, 0, abData.Length);
            context.Response.Close();
        }

        protected static void Reply(HttpListenerContext context, int iStatus, string strContentType, string strText)
        {
            Reply(context, iStatus, strContentType + "; charset=utf-8", Encoding.UTF8.GetBytes(strText));
        }

        private void Run()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = _listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }

                try
                {
                    Handle(context);
                }
                catch (Exception ex)
                {
                    Console.Error.WriteLine(ex);
                    try
                    {
                        Reply(context, 500, "text/plain", ex.Message);
                    }
                    catch (Exception)
                    {
                    }
                }
            }
        }
    }
}
