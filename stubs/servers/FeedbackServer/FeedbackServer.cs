// Stands in for the vendor's feedback service (Services/FeedbackService.ashx?action=submit), which
// can't be had: it takes the POSTed CompactFeedbackMessage XML that Shared.FeedbackClient's
// FeedbackForm sends, checks that the body is such a message, keeps it as a file (one a message)
// and answers 200. Anything else is refused (400 for a body that is no message, 404 elsewhere).
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml;

namespace FeedbackServer
{
    /// <summary>
    /// The feedback service on an HttpListener prefix such as http://127.0.0.1:8089/
    /// </summary>
    public class FeedbackServer : IDisposable
    {
        #region Members

        /// <summary>
        /// XML namespace of the message's root element
        /// </summary>
        public const string MessageNamespace = "http://www.renrodor.de/COMPACT_FEEDBACK_MESSAGE";

        /// <summary>
        /// Elements every message carries
        /// </summary>
        private static readonly string[] _aszRequired = { "Version", "Type", "ProductId", "ProductVersion", "ProductBuild", "SenderName", "SenderMail", "Tagline", "Description" };

        private readonly HttpListener _listener = new HttpListener();
        private readonly string _strFolder;
        private Thread _thread;
        private int _iCount;

        #endregion

        #region Construction

        /// <summary>
        /// A server on the given prefix (ending in "/"), keeping the messages in strFolder
        /// </summary>
        public FeedbackServer(string strPrefix, string strFolder)
        {
            _strFolder = strFolder;
            Directory.CreateDirectory(strFolder);
            _listener.Prefixes.Add(strPrefix);
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// The folder the received messages are kept in
        /// </summary>
        public string Folder
        {
            get { return _strFolder; }
        }

        /// <summary>
        /// Starts listening; requests are answered on a background thread
        /// </summary>
        public void Start()
        {
            _listener.Start();
            _thread = new Thread(Run) { IsBackground = true, Name = "FeedbackServer" };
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

        #endregion

        #region Private Methods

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
                        context.Response.StatusCode = 500;
                        context.Response.Close();
                    }
                    catch (Exception)
                    {
                    }
                }
            }
        }

        private void Handle(HttpListenerContext context)
        {
            HttpListenerRequest request = context.Request;
            if (request.HttpMethod != "POST" || !request.Url.AbsolutePath.EndsWith("/Services/FeedbackService.ashx", StringComparison.OrdinalIgnoreCase) || request.QueryString["action"] != "submit")
            {
                Answer(context, 404, "unknown request");
                return;
            }

            byte[] body;
            using (MemoryStream ms = new MemoryStream())
            {
                request.InputStream.CopyTo(ms);
                body = ms.ToArray();
            }

            string strError = Check(body);
            if (strError != null)
            {
                Answer(context, 400, strError);
                return;
            }

            int iNumber = Interlocked.Increment(ref _iCount);
            string strFile = Path.Combine(_strFolder, string.Format("feedback-{0:yyyyMMdd-HHmmss}-{1}-{2}.xml", DateTime.Now, Guid.NewGuid().ToString("N").Substring(0, 8), iNumber));
            File.WriteAllBytes(strFile, body);
            Console.WriteLine("Feedback kept: " + strFile);
            Answer(context, 200, "OK");
        }

        /// <summary>
        /// Null for a CompactFeedbackMessage, else what is wrong with the body
        /// </summary>
        private static string Check(byte[] body)
        {
            XmlDocument doc = new XmlDocument();
            try
            {
                doc.Load(new MemoryStream(body));
            }
            catch (XmlException ex)
            {
                return "no XML: " + ex.Message;
            }

            XmlElement root = doc.DocumentElement;
            if (root.LocalName != "CompactFeedbackMessage" || root.NamespaceURI != MessageNamespace)
            {
                return "no CompactFeedbackMessage";
            }

            foreach (string strName in _aszRequired)
            {
                if (root[strName, MessageNamespace] == null)
                {
                    return "missing element " + strName;
                }
            }

            short sValue;
            if (!short.TryParse(root["Type", MessageNamespace].InnerText, out sValue) || !short.TryParse(root["ProductBuild", MessageNamespace].InnerText, out sValue))
            {
                return "Type and ProductBuild must be numbers";
            }

            return null;
        }

        private static void Answer(HttpListenerContext context, int iStatus, string strText)
        {
            byte[] data = Encoding.UTF8.GetBytes(strText);
            context.Response.StatusCode = iStatus;
            context.Response.ContentType = "text/plain";
            context.Response.ContentLength64 = data.Length;
            context.Response.OutputStream.Write(data, 0, data.Length);
            context.Response.Close();
        }

        #endregion
    }

    internal static class Program
    {
        /// <summary>
        /// FeedbackServer.exe [prefix] [folder]: serves until stopped; by default on
        /// http://127.0.0.1:8089/, keeping the messages in ./feedback
        /// </summary>
        private static void Main(string[] args)
        {
            string strPrefix = args.Length > 0 ? args[0] : "http://127.0.0.1:8089/";
            string strFolder = args.Length > 1 ? args[1] : "feedback";
            FeedbackServer server = new FeedbackServer(strPrefix, Path.GetFullPath(strFolder));
            server.Start();
            Console.WriteLine("Feedback server on " + strPrefix + ", messages in " + server.Folder);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
