// Stands in for the update service that 016 (Shared.UpdateClient) asks, which can't be had: an HTTP
// server on 127.0.0.1 that reads the client's CompactUpdateRequest, compares its version and build
// with the release it is given, and answers 204 (up to date) or 200 with a CompactUpdateResponse
// whose download link points at the installer, which it serves too.
//
// The release is a small text file of "key=value" lines:
//   ProductVersion=2.1
//   ProductBuild=7100
//   ReleaseDate=2026-11-30
//   Installer=setup.exe        (relative to the release file)
//
// Start by hand: mono bin/UpdateServer.exe <release file> [port, 8016]
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Xml;

namespace UpdateServer
{
    /// <summary>
    /// The update service on 127.0.0.1.
    /// </summary>
    public class UpdateServer : IDisposable
    {
        #region Members
        private const string strNamespace = "http://www.update-service.example/SOFTWARE_UPDATE_SERVICE";
        private readonly HttpListener _listener = new HttpListener();
        private readonly Version _versionRelease;
        private readonly int _iBuildRelease;
        private readonly DateTime _dtRelease;
        private readonly string _strInstaller;
        #endregion

        #region Properties
        /// <summary>The port listened on.</summary>
        public int Port { get; private set; }

        /// <summary>The address the client's "UpdateBaseUrl" setting takes.</summary>
        public string UpdateUrl => "http://127.0.0.1:" + Port + "/Services/UpdateService.ashx?action=update";

        /// <summary>The address the installer is served at.</summary>
        public string DownloadLink => "http://127.0.0.1:" + Port + "/download/" + Path.GetFileName(_strInstaller);
        #endregion

        #region Constructors
        /// <summary>
        /// Reads the release file and starts listening on 127.0.0.1 at the given port.
        /// </summary>
        public UpdateServer(string strReleaseFile, int iPort)
        {
            var dicRelease = new Dictionary<string, string>();
            foreach (string strLine in File.ReadAllLines(strReleaseFile))
            {
                int i = strLine.IndexOf('=');
                if (i > 0)
                    dicRelease[strLine.Substring(0, i).Trim()] = strLine.Substring(i + 1).Trim();
            }
            _versionRelease = Version.Parse(dicRelease["ProductVersion"]);
            _iBuildRelease = int.Parse(dicRelease["ProductBuild"]);
            _dtRelease = DateTime.Parse(dicRelease["ReleaseDate"], System.Globalization.CultureInfo.InvariantCulture);
            _strInstaller = Path.Combine(Path.GetDirectoryName(Path.GetFullPath(strReleaseFile)), dicRelease["Installer"]);

            Port = iPort;
            _listener.Prefixes.Add("http://127.0.0.1:" + iPort + "/");
            _listener.Start();
            new Thread(Serve) { IsBackground = true, Name = "UpdateServer" }.Start();
        }
        #endregion

        #region Methods
        private void Serve()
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
                    if (context.Request.HttpMethod == "POST" && context.Request.Url.AbsolutePath == "/Services/UpdateService.ashx")
                        AnswerUpdateRequest(context);
                    else if (context.Request.HttpMethod == "GET" && context.Request.Url.AbsolutePath == "/download/" + Path.GetFileName(_strInstaller))
                        Send(context.Response, 200, "application/octet-stream", File.ReadAllBytes(_strInstaller));
                    else
                        Send(context.Response, 404, null, new byte[0]);
                }
                catch (Exception e)
                {
                    Console.Error.WriteLine(e.Message);
                    Send(context.Response, 400, null, new byte[0]);
                }
            }
        }

        /// <summary>
        /// The request's elements come in a fixed order (UUID, ProductId, ProductVersion,
        /// ProductBuild), but their names are hidden strings, which may make the document
        /// ill-formed XML: so the values are taken in that order, not by name.
        /// </summary>
        private void AnswerUpdateRequest(HttpListenerContext context)
        {
            string strRequest = new StreamReader(context.Request.InputStream, Encoding.UTF8).ReadToEnd();
            var listValues = new List<string>();
            foreach (Match m in Regex.Matches(strRequest, @"<([^\s<>/?!]+)[^<>]*>([^<]*)</\1\s*>"))
                listValues.Add(WebUtility.HtmlDecode(m.Groups[2].Value));
            if (listValues.Count < 4)
                throw new InvalidDataException("The request lacks its version and build.");
            Version versionClient = Version.Parse(listValues[2]);
            int iBuildClient = int.Parse(listValues[3]);
            Console.WriteLine("Request: version " + versionClient + ", build " + iBuildClient + ".");

            if (versionClient > _versionRelease || (versionClient == _versionRelease && iBuildClient >= _iBuildRelease))
            {
                Send(context.Response, 204, null, new byte[0]);
                return;
            }
            var ms = new MemoryStream();
            using (XmlWriter w = XmlWriter.Create(ms, new XmlWriterSettings { Encoding = new UTF8Encoding(false) }))
            {
                w.WriteStartElement("CompactUpdateResponse", strNamespace);
                w.WriteElementString("ProductVersion", strNamespace, _versionRelease.ToString());
                w.WriteElementString("ProductBuild", strNamespace, _iBuildRelease.ToString());
                w.WriteElementString("ReleaseDate", strNamespace, XmlConvert.ToString(_dtRelease, XmlDateTimeSerializationMode.Unspecified));
                w.WriteElementString("DownloadLink", strNamespace, DownloadLink);
                w.WriteEndElement();
            }
            Send(context.Response, 200, "text/xml", ms.ToArray());
        }

        private static void Send(HttpListenerResponse response, int iStatus, string strContentType, byte[] arrBody)
        {
            response.StatusCode = iStatus;
            if (strContentType != null)
                response.ContentType = strContentType;
            response.ContentLength64 = arrBody.Length;
            response.OutputStream.Write(arrBody, 0, arrBody.Length);
            response.Close();
        }

        /// <summary>Stops listening.</summary>
        public void Dispose()
        {
            _listener.Close();
        }

        private static void Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.Error.WriteLine("UpdateServer <release file> [port]");
                return;
            }
            using (var server = new UpdateServer(args[0], args.Length > 1 ? int.Parse(args[1]) : 8016))
            {
                Console.WriteLine("Update service at " + server.UpdateUrl + ", installer at " + server.DownloadLink);
                Thread.Sleep(Timeout.Infinite);
            }
        }
        #endregion
    }
}
