using System;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Shared.Assembly;
using Shared.FeedbackClient.Forms;

namespace Shared.FeedbackClient
{
    public static class LastChanceExceptionHandler
    {
        private static string _strProduct;
        private static string _strVersion;
        private static int _iProductBuild;
        private static bool _bInBrowser;
        private static bool _bFirefoxMode;
        private static Control _wndMain;
        private static Exception _exStored;

        private static bool _bInitialized;


        public static void Initialize()
        {
            Initialize(false, false);
        }

        public static void Initialize(bool bInBrowser, bool bInFirefox)
        {
            _bInBrowser = bInBrowser;
            _bFirefoxMode = bInFirefox;
            try
            {
                Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
            }
            catch (Exception)
            {
            }

            if (!_bInitialized)
            {
                Application.ThreadException += OnThreadException;

                // Add the event handler for handling non-UI thread exceptions to the event. 
                AppDomain.CurrentDomain.UnhandledException += OnUnhandledException;
                _bInitialized = true;
            }
        }

        private static void OnUnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            ProcessException((Exception) e.ExceptionObject);
        }

        private static void OnThreadException(object sender, ThreadExceptionEventArgs e)
        {
            ProcessException(e.Exception);
        }

        public static string FlattenException(Exception exception)
        {
            StringBuilder sb = new StringBuilder();
            FlattenException(sb, exception, 0);
            return sb.ToString();
        }

        private static void FlattenException(StringBuilder sb, Exception exception, int count)
        {
            StringBuilder sbIndent = new StringBuilder();
            for (int i = 0; i < count; i++)
            {
                sbIndent.Append('\t');
            }
            string strIndent = sbIndent.ToString();

            sb.Append(strIndent).AppendLine(exception.GetType() + ": " + exception.Message);

            if (exception.StackTrace != null)
            {
                sb.Append(strIndent).AppendLine("Stack Trace:");

                foreach (string s in exception.StackTrace.Split('\n'))
                {
                    sb.Append(strIndent).AppendLine(s);
                }
            }


            if (!string.IsNullOrEmpty(exception.Source))
            {
                sb.Append(strIndent).AppendLine();
                sb.Append(strIndent).Append("Source: ").AppendLine(exception.Source);
            }

            if (exception.TargetSite != null)
            {
                sb.Append(strIndent).AppendLine();
                sb.Append(strIndent).Append("Target Site: ").AppendLine(exception.TargetSite.ToString());
            }

            if (exception.Data != null && exception.Data.Count > 0)
            {
                sb.Append(strIndent).AppendLine();
                sb.Append(strIndent).AppendLine("Data: ");
                try
                {
                    foreach (System.Collections.DictionaryEntry entry in exception.Data)
                    {
                        sb.Append(strIndent).Append('[').Append(entry.Key).Append("] = ").AppendLine(entry.Value.ToString());
                    }
                }
                catch (Exception)
                {
                }
            }

            if (!string.IsNullOrEmpty(exception.HelpLink))
            {
                sb.Append(strIndent).AppendLine();
                sb.Append(strIndent).Append("Help Link: ").AppendLine(exception.HelpLink);
            }

            if (exception.InnerException != null)
            {
                count++;
                sb.Append(strIndent).Append('\t').AppendLine();
                sb.Append(strIndent).Append('\t').AppendLine("Inner Exception (=>").Append(count);
                sb.Append(strIndent).Append('\t').AppendLine(" levels deep):");

                FlattenException(sb, exception.InnerException, count);
            }
        }

        public static void UpdateProductInfo(Control wndMain, System.Reflection.Assembly assembly, int iProductBuild)
        {
            _wndMain = wndMain;
            _strProduct = Paths.GetAssemblyProduct(assembly);
            _strVersion = Paths.GetAssemblyVersion(assembly, false);
            _iProductBuild = iProductBuild;
        }

        public static void ProcessException(Exception ex)
        {
            ProcessException(null, ex, true);
        }

        public static void ProcessException(string strError, Exception ex, bool bIgnoreOutOfMemoryExceptions = true)
        {
            if (_wndMain != null)
            {
                if (_wndMain.InvokeRequired)
                {
                    try
                    {
                        _wndMain.BeginInvoke(new MethodInvoker(() => ProcessException(strError, ex, bIgnoreOutOfMemoryExceptions)));
                        return;
                    }
                    catch (Exception)
                    {
                        // Ignore errors
                    }
                }
            }

#if !BULLSEYE
            if (bIgnoreOutOfMemoryExceptions)
            {
                for (Exception exg = ex; exg != null; exg = exg.InnerException)
                {
                    if (exg is OutOfMemoryException)
                        return;
                }
            }

            for (Exception exg = ex; exg != null; exg = exg.InnerException)
            {
                if (exg is System.Threading.ThreadAbortException)
                    return;
            }
#endif

            try
            {
                if (!ExceptionForm.IsSameAsLastError(strError, ex))
                {
                    if (_bFirefoxMode)
                    {
                        _exStored = ex;
                        var wndError = new ExceptionForm(strError, ex) {TopMost = _bInBrowser};
                        wndError.FormClosing += OnExceptionFormClosing;
                        try
                        {
                            wndError.Show(_wndMain);
                        }
                        catch (ObjectDisposedException)
                        {
                            wndError.Show();
                        }
                    }
                    else
                    {
                        try
                        {
                            var wndError = new ExceptionForm(strError, ex) {TopMost = _bInBrowser};
                            if (wndError.ShowDialog(_wndMain) == DialogResult.OK)
                            {
                                var wndFeedback = new FeedbackForm(_strProduct, _strVersion, _iProductBuild, false, strError, ex, null) {TopMost = _bInBrowser};
                                wndFeedback.ShowDialog(_wndMain);
                            }
                        }
                        catch (ObjectDisposedException)
                        {
                            Form wndError = new ExceptionForm(strError, ex) {TopMost = _bInBrowser};
                            if (wndError.ShowDialog() == DialogResult.OK)
                            {
                                var wndFeedback = new FeedbackForm(_strProduct, _strVersion, _iProductBuild, false, strError, ex, null) {TopMost = _bInBrowser};
                                wndFeedback.ShowDialog(_wndMain);
                            }
                        }
                        catch (Exception)
                        {
                            Form wndError = new ExceptionForm(strError, ex) {TopMost = _bInBrowser};
                            if (wndError.ShowDialog() == DialogResult.OK)
                            {
                                var wndFeedback = new FeedbackForm(_strProduct, _strVersion, _iProductBuild, false, strError, ex, null) {TopMost = _bInBrowser};
                                wndFeedback.ShowDialog(_wndMain);
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        private static void OnExceptionFormClosing(object sender, FormClosingEventArgs e)
        {
            ExceptionForm wndError = (ExceptionForm) sender;
            e.Cancel = false;
            if (wndError.DialogResult == DialogResult.OK)
            {
                if (wndError.Tag == null)
                {
                    var wndFeedback = new FeedbackForm(_strProduct, _strVersion, _iProductBuild, true, _exStored, null) {TopMost = _bInBrowser};
                    wndFeedback.Tag = wndError;
                    wndError.Tag = wndFeedback;
                    wndFeedback.Show(_wndMain);

                    wndFeedback.Closed += OnFeedBackClosed;
                }

                e.Cancel = true;
            }
            else
            {
                wndError.FormClosing -= OnExceptionFormClosing;
            }
            wndError.DialogResult = DialogResult.None;
        }

        private static void OnFeedBackClosed(object sender, EventArgs eventArgs)
        {
            var wndFeedback = (FeedbackForm) sender;
            wndFeedback.Closed -= OnFeedBackClosed;

            var wndForm = (ExceptionForm) wndFeedback.Tag;
            wndForm.Tag = null;
            wndForm.Close();
        }
    }
}
