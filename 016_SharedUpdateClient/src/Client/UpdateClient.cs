/*
 * Checks a remote update service for newer builds of a product and opens an update form when one
 * is offered. Initialize stores the product identity and parent control, loads per-product
 * settings and, if automatic updates are on, starts a background check. The settings hold a Uuid
 * made by hashing this machine's sorted MAC addresses, plus the interval and last check time that
 * gate CheckUpdates. SendRequest posts the request as XML, parses any reply body and passes the
 * result to a listener. The default listener moves onto the parent control's thread before showing
 * the form, and all state is static and shared by every caller.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Net;
using System.IO;
using System.Threading;
using System.Windows.Forms;

using Shared.UpdateClient.XML;
using Shared.ProxyClient.XML;
using Shared.UpdateClient.Properties;

namespace Shared.UpdateClient.Client
{
    public static class UpdateClient
    {
        /// <summary>
        /// The update service; the application setting "UpdateBaseUrl" points it elsewhere (e.g. at
        /// a service on this machine).
        /// </summary>
        public static string UpdateBaseUrl = System.Configuration.ConfigurationManager.AppSettings["UpdateBaseUrl"] ?? "http://updates.example/Services/UpdateService.ashx?action=update";

        /// <summary>
        /// Loaded by ReadSettings and persisted by SaveSettings and by the finally block of
        /// SendRequest.
        /// </summary>
        private static UpdateSettings _Settings;
        public static UpdateSettings Settings { get { return _Settings; } }
        public static string ProductId { get { return UpdateMessage.ProductId; } }
        public static string ProductVersion { get { return UpdateMessage.ProductVersion; } }
        public static int ProductBuild { get { return UpdateMessage.ProductBuild; } }

        /// <summary>
        /// Request sent on every check; Initialize fills in the product fields, and SendRequest
        /// sets the UUID just before each send.
        /// </summary>
        internal readonly static CompactUpdateRequest UpdateMessage;

        /// <summary>
        /// Parent for the update form, and the control used to reach its UI thread; when null, the
        /// default listener never opens a form.
        /// </summary>
        private static System.Windows.Forms.Control _ctrlParent;
        private static bool _bWebViewerMode;
        private static bool _bMultiArchitectureMode;
        private static bool _bManualSetupRequired;

        /// <summary>
        /// Settings load here before Initialize has set a product id, so InitSettings runs again in
        /// Initialize to pick up that product's settings.
        /// </summary>
        static UpdateClient()
        {
            UpdateMessage = new CompactUpdateRequest();
            InitSettings(true);
        }

        private static void InitSettings(bool bAutomaticUpdate)
        {
            // ReadSettings fails when none of the stored MAC addresses exists on this machine,
            // which includes settings with none stored. In that case the loaded values are
            // replaced by defaults and a new Uuid.
            if (!ReadSettings())
            {
                _Settings.AutomaticUpdate = bAutomaticUpdate;
                _Settings.UpdateInterval = 1;

                // The Uuid depends only on the sorted MAC list, so the same hardware always yields
                // the same value.
                StringBuilder sbUuid = new StringBuilder();
                foreach (string mac in GetMacAddressList())
                {
                    sbUuid.Append(mac);
                }
                if (sbUuid.Length == 0)
                {
                    // Without any MAC address, the Uuid comes from a random number seeded by the
                    // time of day, so it differs from run to run.
                    sbUuid.Append(new Random((int)DateTime.Now.TimeOfDay.Ticks).Next().ToString());
                }

                byte[] bytesUuid = new ASCIIEncoding().GetBytes(sbUuid.ToString());
                byte[] bytesHashedUuid = new System.Security.Cryptography.MD5CryptoServiceProvider().ComputeHash(bytesUuid);
                // BitConverter renders the 16-byte MD5 hash as dash-separated hex pairs, 47
                // characters in all.
                _Settings.Uuid = BitConverter.ToString(bytesHashedUuid);
            }
            // Multi-architecture mode is turned off each time, but Initialize sets it from its
            // argument right after its InitSettings call.
            _bMultiArchitectureMode = false;
        }

        public static void Initialize(string strProductId, string strVersion, int iBuild, System.Windows.Forms.Control ctrlParent, bool bForceNoCheck,
            bool bWebViewerMode, bool bAutomaticUpdateDefaultValue = true, bool bMultiArchitectureMode = false, bool bManualSetupRequired = false,
            IUpdateListener listener = null)
        {
            // update message
            UpdateMessage.ProductBuild = Convert.ToInt16(iBuild);
            UpdateMessage.ProductId = strProductId;
            UpdateMessage.ProductVersion = strVersion;

            _ctrlParent = ctrlParent;
            _bWebViewerMode = bWebViewerMode;
            _bMultiArchitectureMode = bMultiArchitectureMode;
            _bManualSetupRequired = bManualSetupRequired;

            InitSettings(bAutomaticUpdateDefaultValue);

            if (!bForceNoCheck && _Settings.AutomaticUpdate)
            {
                // Without a caller-supplied listener, the default one opens the update form on the
                // parent control when a reply arrives.
                CheckUpdates(false, listener != null ? listener : new UpdateListener());
            }
        }

        private static List<string> GetMacAddressList()
        {
            List<string> macAddresses = new List<string>();
            try
            {
                foreach (System.Net.NetworkInformation.NetworkInterface nic in System.Net.NetworkInformation.NetworkInterface.GetAllNetworkInterfaces())
                {
                    System.Net.NetworkInformation.PhysicalAddress address = nic.GetPhysicalAddress();
                    // Interfaces that report an empty physical address are skipped.
                    if (address.GetAddressBytes().Length > 0)
                    {
                        macAddresses.Add(address.ToString());
                    }
                }
            }
            catch (Exception)
            {
                if (System.Diagnostics.Debugger.IsAttached)
                {
                    System.Diagnostics.Debugger.Break();
                }
            }
            // Sorting keeps the concatenated string, and so the Uuid hash, independent of the
            // order the system lists adapters in.
            macAddresses.Sort();
            return macAddresses;
        }

        private static bool ReadSettings()
        {
            _Settings = UpdateSettings.GetInstance(ProductId);

            List<string> currentMacAdresses = GetMacAddressList();
            foreach (var strMac in _Settings.MacAddresses)
            {
                if (currentMacAdresses.Contains(strMac))
                {
                    return true;
                }
            }
            return false;
        }

        public static void SaveSettings()
        {
            // Storing the current addresses lets a later ReadSettings on this machine accept these
            // settings and keep the Uuid.
            _Settings.MacAddresses = GetMacAddressList();
            _Settings.Save();
        }

        public static void CheckUpdates(bool bForceCheck, IUpdateListener listener)
        {
            // Worked example with UpdateInterval 1: if the last check was 30 hours ago, now minus
            // one day is 6 hours past LastUpdate, so a check starts. If it was 10 hours ago, it is
            // 14 hours short, so nothing happens.
            if (bForceCheck || DateTime.Now.AddDays(-_Settings.UpdateInterval) >= _Settings.LastUpdate)
            {
                ParameterizedThreadStart ts = new ParameterizedThreadStart(SendRequestFunction);

                // The request runs on its own thread, so the caller, often the UI thread, is not
                // blocked by up to two 4-second timeouts.
                Thread threadUpdateCheck = new Thread(ts);
                threadUpdateCheck.Name = "Update request issued from thread #" + Thread.CurrentThread.ManagedThreadId + ".";
                threadUpdateCheck.Start(listener);
            }
        }
        

        public static CompactUpdateResponse CheckUpdatesSync()
        {
            // Blocks the caller and reports to no listener; the result is the parsed reply, or
            // null for an empty body or any error.
            return SendRequest(null);
        }

        public static void CheckUpdates(bool bForceCheck)
        {
            CheckUpdates(bForceCheck, new UpdateListener());
        }

        private static void SendRequestFunction(object objParam)
        {
            SendRequest((IUpdateListener)objParam);
        }

        private static CompactUpdateResponse SendRequest(IUpdateListener listener)
        {
            CompactUpdateResponse response = null;
            try
            {
                HttpWebRequest request = (HttpWebRequest)ProxySettings.GetInstance().GetWebRequest(UpdateBaseUrl);
                // Both timeouts are in milliseconds, so connecting and each read or write may take
                // up to 4 seconds.
                request.Timeout = 4000;
                request.ReadWriteTimeout = 4000;
                request.SendChunked = false;
                request.ProtocolVersion = HttpVersion.Version10;

                request.Method = "POST";
                request.ContentType = "text/xml";

                Stream reqStream = request.GetRequestStream();
                XML.CompactUpdateReques.CompactUpdateRequestSerializer serializer = new XML.CompactUpdateReques.CompactUpdateRequestSerializer();
                UpdateMessage.UUID = _Settings.Uuid;
                serializer.Serialize(reqStream, UpdateMessage);
                reqStream.Close();

                // The check time is recorded once the request body is sent, before any reply, so a
                // failed reply still postpones the next automatic check. The finally block saves
                // it.
                _Settings.LastUpdate = DateTime.Now;
                
                WebResponse webResponse = request.GetResponse();
                HttpWebResponse httpWebResponse = (HttpWebResponse)webResponse;
                // Only OK, NoContent and BadRequest go on to read a body; any other status is
                // reported as a failure with a WebException.
                if (httpWebResponse.StatusCode != HttpStatusCode.OK && 
                    httpWebResponse.StatusCode != HttpStatusCode.NoContent &&
                    httpWebResponse.StatusCode != HttpStatusCode.BadRequest) // NoContent means that the client is up to date
                                                                             // Bad requests are usually requests from an invalid client.
                {
                    listener.OnUpdateRequestFailed(new WebException("Invalid Status : " + httpWebResponse.StatusCode + "."));
                }
                else
                {
                    try
                    {
                        using (Stream stream = webResponse.GetResponseStream())
                        {
                            if (stream == null)
                            {
                                if (listener != null)
                                {
                                    listener.OnUpdateRequestSucceeded(response);
                                }
                            }
                            else
                            {
                                using (MemoryStream ms = new MemoryStream())
                                {
                                    CopyStream(stream, ms);
                                    ms.Position = 0;
                                    // An empty body, as with NoContent, leaves the response null.
                                    // The listener is still told of success, and the default
                                    // listener opens no form for null.
                                    if (ms.Length > 0)
                                    {
                                        var ser = new XML.CompactUpdateRespons.CompactUpdateResponseSerializer();
                                        response = (CompactUpdateResponse)ser.Deserialize(ms);

                                        if (listener != null)
                                        {
                                            listener.OnUpdateRequestSucceeded(response);
                                        }
                                    }
                                    else
                                    if (listener != null)
                                    {
                                        listener.OnUpdateRequestSucceeded(response);
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        Console.Error.WriteLine(e.GetType() + " while resolving the update response.");
                        Console.Error.WriteLine(e.Message);
                        Console.Error.WriteLine(e.StackTrace);
                        if (listener != null)
                        {
                            listener.OnUpdateRequestFailed(e);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(e.GetType() + " while resolving the update response.");
                Console.Error.WriteLine(e.Message);
                if (listener != null)
                {
                    // Errors from building or sending the request, or from the status check, are
                    // logged and handed to OnUpdateRequestSucceeded. The response is still null
                    // here, so the default listener does nothing.
                    listener.OnUpdateRequestSucceeded(response);
                }
            }
            finally
            {
                _Settings.Save();
            }
            return response;
        }

        /// <summary>
        /// Copies until Read returns zero, so the whole body is buffered before it is deserialized.
        /// </summary>
        private static void CopyStream(Stream src, Stream dest)
        {
            byte[] bytes = new byte[4096];
            while (true)
            {
                int cnt = src.Read(bytes, 0, bytes.Length);
                if (cnt <= 0)
                {
                    return;
                }
                dest.Write(bytes, 0, cnt);
            }
        }

        class UpdateListener : IUpdateListener
        {
            private delegate void OpenFormDelegate(CompactUpdateResponse response);

            /// <summary>
            /// Failures are ignored, so automatic checks fail without any message.
            /// </summary>
            public void OnUpdateRequestFailed(Exception e)
            {

            }

            public void OnUpdateRequestSucceeded(CompactUpdateResponse response)
            {
                if (response != null && _ctrlParent != null)
                {
                    // SendRequest usually runs on a worker thread, so the form is opened through
                    // BeginInvoke on the parent control's thread. BeginInvoke returns without
                    // waiting for it.
                    if (_ctrlParent.InvokeRequired)
                    {
                        _ctrlParent.BeginInvoke(new OpenFormDelegate(OpenUpdateForm), new object[] { response });
                    }
                    else
                    {
                        OpenUpdateForm(response);
                    }
                }
            }

            private void OpenUpdateForm(CompactUpdateResponse response)
            {
                Forms.UpdateForm updateForm = new Forms.UpdateForm(false, response, UpdateClient.UpdateMessage.ProductId,
                    UpdateClient._bWebViewerMode, UpdateClient._bMultiArchitectureMode, UpdateClient._bManualSetupRequired);
                // In web viewer mode the form is shown modeless; otherwise ShowDialog blocks until
                // the user closes it.
                if (UpdateClient._bWebViewerMode)
                {
                    updateForm.Show(UpdateClient._ctrlParent);
                }
                else
                {
                    updateForm.ShowDialog(UpdateClient._ctrlParent);
                }
            }
        }
    }
}
