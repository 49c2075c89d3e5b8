/*
 * Shows the legend images of a WMS layer's root styles side by side, one column per image with the
 * style name above it. Loading starts a thread that fetches each style's legend URL through the
 * shared proxy settings and decodes each reply into a bitmap. It collects the name and image pairs
 * in _listImages, and a style that fails is only written to debug output. When the thread ends,
 * OnRequestFinished moves to the UI thread and builds the table from the list, using a placeholder
 * if nothing arrived. A check box switches the pictures between natural size in scrolling panels
 * and stretched to fill.
 */
using System;
using System.Net;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;

using Shared.UI.Forms;
using Shared.Core.Common;
using Shared.ProxyClient.XML;

using AlvoZo.Properties;

using SharpMap.Layers;
using SharpMap.Web.Wms.Client;

namespace AlvoZo.UI.Tools.Map
{
    [System.Runtime.InteropServices.ComVisible(false)]
    public class MapLegendForm : TemplateDialogForm
    {
        /// <summary>
        /// Its root layer's styles supply the legend URLs.
        /// </summary>
        private readonly WmsLayer _layer;
        /// <summary>
        /// The worker thread writes this list, and the UI thread reads it only after the worker has
        /// finished. Each pair holds a style name and its decoded legend image.
        /// </summary>
        private IList<Pair<string, Image>> _listImages;

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.CheckEdit _checkAutoSize;
        private System.Windows.Forms.TableLayoutPanel _tloLegends;

        public MapLegendForm(WmsLayer layer)
        {
            InitializeComponent();

            this._layer = layer;
            this._listImages = new List<Pair<string, Image>>();
        }

        #region EVENT HANDLING

        #region CONTROL EVENTS

        private void OnAutoSizeCheckedChanged(object sender, EventArgs e)
        {
            // Title labels are skipped by the type check. When checked, each picture stretches to
            // fill its panel. When unchecked, it returns to natural size so the panel's scroll
            // bars reach the whole image.
            foreach (Control control in _tloLegends.Controls)
            {
                if (control is Panel)
                {
                    Panel panel = (Panel)control;
                    if (panel.Controls.Count > 0 && panel.Controls[0] is PictureBox)
                    {
                        PictureBox pBox = (PictureBox)panel.Controls[0];
                        pBox.SizeMode = _checkAutoSize.Checked ? PictureBoxSizeMode.StretchImage : PictureBoxSizeMode.AutoSize;
                        pBox.Dock = _checkAutoSize.Checked ? DockStyle.Fill : DockStyle.None;
                    }
                }
            }
        }

        #endregion

        #region FORM EVENTS

        private void OnFormLoad(object sender, EventArgs e)
        {
            // The downloads run off the UI thread, so the dialog appears while the legends load.
            Thread thread = new Thread(LegendRequestMethod);
            thread.Start();
        }

        private void OnRequestFinished()
        {
            // Called from the worker thread, so it re-posts itself to the UI thread before
            // touching any controls. Nothing is done once the dialog has been closed.
            if (IsDisposed || !IsHandleCreated)
                return;
            if (InvokeRequired)
            {
                try
                {
                    // If the handle goes away between the check above and this call, the exception
                    // is swallowed and nothing is built.
                    BeginInvoke(new MethodInvoker(OnRequestFinished));
                }
                catch (InvalidOperationException)
                {
                }
                return;
            }

            // With no legend fetched, one untitled placeholder fills a single column, so the table
            // is never empty.
            if (_listImages.Count == 0)
                _listImages.Add(new Pair<string, Image>(string.Empty, Resources.imgForbidden48));

            _tloLegends.SuspendLayout();
            // Row 0 holds the titles at their natural height, and row 1 gives the images the
            // remaining space.
            _tloLegends.RowCount = 2;
            _tloLegends.ColumnCount = _listImages.Count;
            _tloLegends.RowStyles.Clear();
            _tloLegends.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            _tloLegends.RowStyles.Add(new RowStyle(SizeType.Percent, 1));
            _tloLegends.ColumnStyles.Clear();

            int index = 0;
            foreach (Pair<string, Image> pair in _listImages)
            {
                //add title label
                Label labelCap = new Label();
                labelCap.Text = pair.V1;
                labelCap.Dock = DockStyle.Fill;
                labelCap.Font = new Font(labelCap.Font, FontStyle.Bold);
                labelCap.TextAlign = ContentAlignment.MiddleCenter;
                _tloLegends.Controls.Add(labelCap, index, 0);

                //add image
                PictureBox pBoxLegend = new PictureBox();
                // Each PictureBox gets its own copy of the bitmap.
                pBoxLegend.Image = new Bitmap(pair.V2);
                pBoxLegend.Dock = DockStyle.None;
                pBoxLegend.SizeMode = PictureBoxSizeMode.AutoSize;

                //add panel to host image
                Panel panLegend = new Panel();
                panLegend.AutoScroll = true;
                panLegend.Dock = DockStyle.Fill;
                panLegend.Controls.Add(pBoxLegend);
                _tloLegends.Controls.Add(panLegend, index, 1);

                // The percentages are relative, so the columns share the width evenly. With 4
                // legends, each column gets 0.25.
                _tloLegends.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 1f / _tloLegends.ColumnCount));

                index++;
            }

            _tloLegends.ResumeLayout(true);
        }

        #endregion

        #region ASYNC METHODS

        private void LegendRequestMethod()
        {
            try
            {
                foreach (WmsLayerStyle lyrStyle in _layer.RootLayer.Style)
                {
                    try
                    {
                        WmsLayerStyle s = lyrStyle;
                        // Styles without a legend URL are skipped.
                        if (string.IsNullOrEmpty(s.LegendUrl.OnlineResource.OnlineResource)) continue;

                        HttpWebRequest httpRequest = ProxySettings.GetInstance().GetWebRequest(s.LegendUrl.OnlineResource.OnlineResource);
                        // Only an OK reply with a known, non-zero length is decoded. A reply
                        // reporting ContentLength -1 is skipped.
                        using (HttpWebResponse httpResponse = (HttpWebResponse) httpRequest.GetResponse())
                        if (httpResponse.StatusCode == HttpStatusCode.OK && httpResponse.ContentLength > 0)
                        {
                            using (Stream stream = httpResponse.GetResponseStream())
                            {
                                if (stream != null)
                                {
                                    // A Bitmap built on a stream needs that stream for its whole
                                    // life. So it is copied, and the stream-backed original is
                                    // disposed before the stream closes.
                                    using (Bitmap streamed = new Bitmap(stream))
                                        _listImages.Add(new Pair<string, Image>(s.Name, new Bitmap(streamed)));
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // The loop then moves on to the next style. The debugger breaks here only
                        // if one is attached.
                        Debug.WriteLine(ex);
                        if (Debugger.IsAttached) Debugger.Break();
                    }
                }
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex);
                if (Debugger.IsAttached) Debugger.Break();
            }
            finally
            {
                // This runs even if reading the style list throws, so the table is always built.
                OnRequestFinished();
            }
        }

        #endregion

        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if(disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Microsoft Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MapLegendForm));
            this._checkAutoSize = new DevExpress.XtraEditors.CheckEdit();
            this._tloLegends = new System.Windows.Forms.TableLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this._checkAutoSize.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // _lblDescription
            // 
            this._lblDescription.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("_lblDescription.Appearance.Font")));
            resources.ApplyResources(this._lblDescription, "_lblDescription");
            this._hlpProvider.SetShowHelp(this._lblDescription, ((bool)(resources.GetObject("_lblDescription.ShowHelp"))));
            // 
            // _lblTitle
            // 
            this._lblTitle.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("_lblTitle.Appearance.Font")));
            this._hlpProvider.SetShowHelp(this._lblTitle, ((bool)(resources.GetObject("_lblTitle.ShowHelp"))));
            resources.ApplyResources(this._lblTitle, "_lblTitle");
            resources.ApplyResources(this._hlpProvider, "_hlpProvider");
            // 
            // _checkAutoSize
            // 
            resources.ApplyResources(this._checkAutoSize, "_checkAutoSize");
            this._checkAutoSize.Name = "_checkAutoSize";
            this._checkAutoSize.Properties.AutoWidth = true;
            this._checkAutoSize.Properties.Caption = resources.GetString("_checkAutoSize.Properties.Caption");
            this._hlpProvider.SetShowHelp(this._checkAutoSize, ((bool)(resources.GetObject("_checkAutoSize.ShowHelp"))));
            this._checkAutoSize.CheckedChanged += new System.EventHandler(this.OnAutoSizeCheckedChanged);
            // 
            // _tloLegends
            // 
            resources.ApplyResources(this._tloLegends, "_tloLegends");
            this._tloLegends.Name = "_tloLegends";
            this._hlpProvider.SetShowHelp(this._tloLegends, ((bool)(resources.GetObject("_tloLegends.ShowHelp"))));
            // 
            // MapLegendForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this._tloLegends);
            this.Controls.Add(this._checkAutoSize);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
            this._hlpProvider.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
            this.Name = "MapLegendForm";
            this._hlpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.Load += new System.EventHandler(this.OnFormLoad);
            this.Controls.SetChildIndex(this._checkAutoSize, 0);
            this.Controls.SetChildIndex(this._tloLegends, 0);
            ((System.ComponentModel.ISupportInitialize)(this._checkAutoSize.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
        #endregion
    }
}
