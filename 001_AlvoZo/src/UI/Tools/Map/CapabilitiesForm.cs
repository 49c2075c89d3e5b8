/*
 * Shows a capabilities XML string as HTML in a browser control. The designer points the browser at
 * a blank page; when that page finishes loading, the handler transforms the stored XML with an XSL
 * stylesheet embedded in the assembly and shows the result. Any exception in that step is reported
 * in an error dialog.
 */
using System;
using System.IO;
using System.Reflection;
using System.Xml;
using System.Xml.Xsl;
using AlvoZo.Properties;
using Shared.UI.Forms;

namespace AlvoZo.UI.Tools.Map
{
  /// <summary>
  /// An interface for a capabilities form.
  /// </summary>
  [System.Runtime.InteropServices.ComVisible(false)]
  public partial class CapabilitiesForm : TemplateDialogForm
  {
    private readonly string _strCapabilities;
    /// <summary>
    /// Set on the first DocumentCompleted; assigning DocumentText loads a new document and raises
    /// the event again, and this flag stops a second transform.
    /// </summary>
    private bool _bSet;

    /// <summary>
    /// Initializes a new instance of the <see cref="CapabilitiesForm"/> class.
    /// </summary>
    /// <param name="strCapabilities">The capabilities to show.</param>
    public CapabilitiesForm(string strCapabilities)
    {
      // Stored before InitializeComponent, which wires the handler that reads this value.
      _strCapabilities = strCapabilities;
      InitializeComponent();
    }

    /// <summary>
    /// Called when [document completed].
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">The <see cref="System.Windows.Forms.WebBrowserDocumentCompletedEventArgs"/> instance containing the event data.</param>
    private void OnDocumentCompleted(object sender, System.Windows.Forms.WebBrowserDocumentCompletedEventArgs e)
    {
      if (_bSet)
      {
        return;
      }

      _bSet = true;

      try
      {
        var strResourceName = "AlvoZo.UI.Resources.Capabilities.xsl";

        // If the stylesheet resource is missing, the stream is null and the browser stays blank
        // with no error shown.
        using (var stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(strResourceName))
        {
          if (stream != null)
          {
            var xmlReader = XmlReader.Create(stream);

            var transform = new XslCompiledTransform();
            transform.Load(xmlReader);

            var builder = new System.Text.StringBuilder();
            var writer = XmlWriter.Create(builder, new XmlWriterSettings {CheckCharacters = false});

            // With no resolver, external references in the XML are not fetched.
            var doc = new XmlDocument { XmlResolver = null };
            doc.LoadXml(_strCapabilities);

            transform.Transform(doc, writer);

            if (!string.IsNullOrEmpty(_strCapabilities) && _wbCapabilities.Document != null)
            {
              _wbCapabilities.DocumentText = builder.ToString();
            }
          }
        }
      }
      catch (Exception ex)
      {
        TemplateMessageBox.ShowDialog(this, Resources.strError, ex.Message, System.Drawing.SystemIcons.Error, System.Windows.Forms.MessageBoxButtons.OK);
      }
    }
  }
}
