/*
 * Shows an HTML fragment inside an embedded browser and sends link clicks to the system shell
 * instead of navigating in place. Setting Content stores the text. Once the browser has a
 * document, it strips a CDATA wrapper, wraps the text in a fixed page with a click script and
 * writes it in. After each write and each completed load, every link gets target _blank and a
 * click handler. New windows are cancelled, as are navigations while the focused element has an
 * href, and the click handler launches only absolute http, https or mailto addresses.
 */
using System;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using System.Diagnostics;

namespace Shared.UI.Controls
{
    public partial class HtmlControl : UserControl
    {
        //--------------------------------------------//
        string _strContent;
        //--------------------------------------------//
        class MyWebBrower : WebBrowser
        {
            /// <summary>
            /// Holds the value last set through the hiding Enabled property, so reads return that
            /// value rather than asking the base control.
            /// </summary>
            bool _bEnable;
            new public bool Enabled
            {
                get { return _bEnable; }
                set
                {
                    _bEnable = value;
                    base.Enabled = value;
                }
            }
            public MyWebBrower()
            {
                // The flag starts from the base value at construction. Later changes are stored
                // here and passed on to the base control.
                _bEnable = base.Enabled;
            }
            /// <summary>
            /// Exposes the base InvokeRequired so the outer control can check the thread before
            /// changing Enabled.
            /// </summary>
            public bool InvokeRequired
            {
                get { return base.InvokeRequired; }
            }
        }
        //--------------------------------------------//

        //--------------------------------------------//
        static string RemoveCdata(string strText)
        {
            // Example: "<![CDATA[abc]]>" loses its 9-character prefix to give "abc]]>", the last
            // "]]>" sits at index 3, so "abc" is returned; without a closing marker only the
            // prefix is removed.
            if (!string.IsNullOrEmpty(strText) && strText.StartsWith("<![CDATA["))
            {
                strText = strText.Substring(9);
                int end = strText.LastIndexOf("]]>");
                if (end >= 0)
                    strText = strText.Substring(0, end);
            }
            return strText;
        }
        public bool Enabled
        {
            get { return _wbContent.Enabled; }
            set
            {
                // Does nothing when the value is unchanged; otherwise the change goes through
                // Invoke when the browser belongs to another thread.
                if (_wbContent.Enabled != value)
                {
                    if (_wbContent.InvokeRequired)
                        _wbContent.Invoke((MethodInvoker)delegate { _wbContent.Enabled = value; });
                    else
                        _wbContent.Enabled = value;
                }
            }
        }
        public string Content
        {
            get { return _strContent; }
            // Null becomes an empty string before the page is rebuilt.
            set { _strContent = !string.IsNullOrEmpty(value) ? value : ""; SetContent(); }
        }
        //--------------------------------------------//
        public HtmlControl()
        {
            InitializeComponent();
        }
        //--------------------------------------------//
        void SetContent()
        {
            _strContent = !string.IsNullOrEmpty(_strContent) ? _strContent : "";
            // With no document yet, the text is kept but nothing is written, and it appears only
            // when Content is set again.
            if (_wbContent.Document != null)
            {
                _strContent = RemoveCdata(_strContent);

                StringBuilder sb = new StringBuilder();
                sb.Append("<html><head> ");
                sb.Append("<meta http-equiv=\"Content-Type\" content=\"charset=utf-16\" />");
                sb.Append("<script type=\"text/javascript\">function GetAttrVal(e, n) {len=e.getAttribute(n); return len;} </script>");
                sb.Append("<script type=\"text/javascript\">function Listener() {var l = event.srcElement; l = l.parentNode;");
                sb.Append("   var attr=GetAttrVal(l, \"href\"); if (attr != null) {window.location.href = attr;}}</script>");
                sb.Append("<script type=\"text/javascript\">document.onclick = Listener;</script></head> ");
                sb.Append("<body style=\"font-size: 13px; font-family: Arial; -:1; word-wrap: break-word;\">");
                sb.Append(_strContent);
                sb.Append("</body></html>");

                _wbContent.Document.OpenNew(false).Write(sb.ToString());
                // Runs the link setup directly after writing so the new links get their target and
                // click handler; the handler never reads its event args, so null is accepted.
                OnDocumentCompleted(this, null);
            }
        }
        //--------------------------------------------//
        void OnDocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            if (_wbContent.Document != null)
            {
                foreach (HtmlElement element in _wbContent.Document.Links)
                {
                    // With target _blank a click requests a new window, which OnNewWindow cancels,
                    // leaving the launch to OnLinkClicked.
                    element.SetAttribute("target", "_blank");
                    element.AttachEventHandler("onclick", OnLinkClicked);
                }
            }
        }
        void OnLinkClicked(object sender, EventArgs e)
        {
            if (_wbContent.Document != null)
            {
                HtmlElement element = _wbContent.Document.ActiveElement;
                if (element != null)
                {
                    string uri = element.GetAttribute("href");
                    if (!string.IsNullOrEmpty(uri))
                    {
                        Uri link;
                        // Only absolute http, https or mailto addresses are started; relative
                        // addresses and other schemes are ignored.
                        if (Uri.TryCreate(uri, UriKind.Absolute, out link) &&
                            (link.Scheme == Uri.UriSchemeHttp || link.Scheme == Uri.UriSchemeHttps || link.Scheme == Uri.UriSchemeMailto))
                        {
                            Process.Start(uri);
                        }
                    }
                }
            }
        }
        void OnNewWindow(object sender, CancelEventArgs e)
        {
            // Every new-window request is refused, so content never opens in a separate browser
            // window.
            e.Cancel = true;
        }
        void OnNavigating(object sender, WebBrowserNavigatingEventArgs e)
        {
            if (_wbContent.Document != null)
            {
                HtmlElement element = _wbContent.Document.ActiveElement;
                if (element != null)
                {
                    string uri = element.GetAttribute("href");
                    if (!string.IsNullOrEmpty(uri))
                    {
                        // Keeps the browser on the written page when the focused element carries
                        // an href, such as when the page script sets window.location.
                        e.Cancel = true;
                    }
                }
            }
        }
        //--------------------------------------------//
    }
}
