/*
 * Lets the user keep a list of WMS services, inspect one service at a time and build an ordered
 * list of layers to show, all backed by the MapSettings passed in. On load the saved services fill
 * the service list and the saved selection is restored. Selecting a service fires the selection
 * handler, which fetches its description over the network and fills the layer tree. Leaf nodes
 * from the tree are copied into the active layer list, where they can be reordered or removed. The
 * opacity and SRID handlers edit the selected ServiceListItem in place, and closing the form
 * writes both lists back into the settings.
 */
using BruTile;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraLayout;
using AlvoZo.Properties;
using AlvoZo.Shared.Classes;
using AlvoZo.XML.Tools;
using Shared.UI.Forms;
using SharpMap.Layers;
using SharpMap.Web.Wms.Client;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Web;
using System.Windows.Forms;

namespace AlvoZo.UI.Tools.Map
{
    [System.Runtime.InteropServices.ComVisible(false)]
    public partial class WmsManagerForm : TemplateDialogForm
    {
        #region Members

        /// <summary>
        /// Settings owned by the caller: read in OnFormLoad, rebuilt in OnFormClosing, and its
        /// ServiceSrid is set directly whenever a service is selected with a positive model SRID.
        /// </summary>
        private readonly MapSettings _settings;
        /// <summary>
        /// Model SRID; only a value above zero triggers the SRID consistency check on selection, so
        /// the default 0 disables it.
        /// </summary>
        private readonly int _iModelSrid;
        /// <summary>
        /// Raised while OnAddBtnClick resets the slider, so OnOpacityValueChanged does not write
        /// 100 into whichever existing service is currently selected.
        /// </summary>
        private bool _bIgnoreOpacityChange;

        #endregion

        #region Construction and Destruction

        /// <summary>
        /// Controls exist after InitializeComponent, but the settings are not read until the Load
        /// event.
        /// </summary>
        public WmsManagerForm(MapSettings settings, int iModelSrid = 0)
        {
            InitializeComponent();

            _settings = settings;
            _iModelSrid = iModelSrid;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Builds one tree node for the layer and recurses into its children in order. Node text
        /// uses Title with Name in parentheses, or Name alone when Title is empty: Title "Roads"
        /// and Name "rd" give "Roads (rd)", an empty Title gives "rd". Every layer node's tag pairs
        /// the layer with a new empty WmsLayerStyle.
        /// </summary>
        private void PopulateLayers(MapSettings.ServiceListItem service, WmsServerLayer layer, TreeNode tnParent)
        {
            string sText = string.IsNullOrEmpty(layer.Title) ? layer.Name : layer.Title + (!string.IsNullOrEmpty(layer.Name) ? " (" + layer.Name + ")" : "");

            IntelligentTreeNode tn;
            // Image index 0 marks nodes that have children or styles and 1 marks plain leaves; the
            // indexes match the image list built in OnFormLoad.
            if ((layer.ChildLayers.GetLength(0) > 0) || (layer.Style.GetLength(0) > 0))
            {
                tn = new IntelligentTreeNode(sText, 0, 0, IntelligentTreeNode.NodeType.Standard, new Pair<WmsServerLayer, WmsLayerStyle>(layer, new WmsLayerStyle()), false);
            }
            else
            {
                tn = new IntelligentTreeNode(sText, 1, 1, IntelligentTreeNode.NodeType.Standard, new Pair<WmsServerLayer, WmsLayerStyle>(layer, new WmsLayerStyle()), false);
            }

            // A null parent means the layer becomes a root node of the tree.
            if (tnParent != null)
            {
                tnParent.Nodes.Add(tn);
            }
            else
            {
                _tvLayers.Nodes.Add(tn);
            }

            foreach (var childLayer in layer.ChildLayers)
            {
                PopulateLayers(service, childLayer, tn);
            }

            // Style nodes are added only under layers without child layers, so the styles of a
            // layer that also has children get no nodes.
            if (layer.ChildLayers.Length == 0)
            {
                foreach (WmsLayerStyle style in layer.Style)
                {
                    // Falls back to Name only when Title is null, not when it is empty.
                    string styleText = style.Title ?? style.Name;
                    IntelligentTreeNode styleNode = new IntelligentTreeNode(styleText, 0, 0, IntelligentTreeNode.NodeType.Standard, new Pair<WmsServerLayer, WmsLayerStyle>(layer, style), false);

                    tn.Nodes.Add(styleNode);
                }
            }
        }

        /// <summary>
        /// Requests the GetCapabilities URL that OnSelectedServiceIndexChanged stored in the
        /// button's Tag, using the service's credentials when it has them, and shows the raw
        /// response text. A non-OK status or an empty body ends in the warning box, and any
        /// exception is shown as an error.
        /// </summary>
        private void OnCapabilitiesBtnClick(object sender, EventArgs e)
        {
            if (_lbServices.SelectedIndex != -1)
            {
                try
                {
                    MapSettings.ServiceListItem service = _lbServices.SelectedItem as MapSettings.ServiceListItem;
                    _textUrl.Text = service.Value;

                    bool bShown = false;

                    var serviceReq = global::Shared.ProxyClient.XML.ProxySettings.GetInstance().GetWebRequest((string)_btnCapabilities.Tag);
                    if (service.HasCredentials)
                    {
                        serviceReq.Credentials = new NetworkCredential(service.User, service.Password);
                    }

                    var response = (HttpWebResponse)serviceReq.GetResponse();
                    if (response.StatusCode == HttpStatusCode.OK)
                    {
                        using (Stream stream = response.GetResponseStream())
                        {
                            using (StreamReader reader = new StreamReader(stream))
                            {
                                string sResponse = reader.ReadToEnd();

                                if (!string.IsNullOrEmpty(sResponse))
                                {
                                    bShown = true;
                                    CapabilitiesForm form = new CapabilitiesForm(sResponse);
                                    form.ShowDialog(this);
                                }

                                reader.Close();
                            }
                        }
                    }

                    if (!bShown)
                    {
                        TemplateMessageBox.ShowDialog(this, Resources.strWarning, Resources.strCapabilitiesNotAvailable, SystemIcons.Warning);
                    }
                }
                catch (Exception ex)
                {
                    TemplateMessageBox.ShowDialog(this, Resources.strError, ex);
                }
            }
        }

        /// <summary>
        /// Adds a service: it rejects an empty address, loads the service description, picks which
        /// URL to store and appends a new item with opacity 100 and no SRID. Credentials are used
        /// only when both user and password are filled in; otherwise the request's own credentials
        /// are passed and empty strings are stored.
        /// </summary>
        private void OnAddBtnClick(object sender, EventArgs e)
        {
            try
            {
                if (string.IsNullOrEmpty(_textNewUrl.Text))
                {
                    TemplateMessageBox.ShowDialog(this, Resources.strInputError, Resources.strWmsAddressRequired, SystemIcons.Warning);
                    return;
                }

                // The trimmed text is written back so every later read, including the stored URL,
                // uses it.
                _textNewUrl.Text = _textNewUrl.Text.Trim();

                var serviceReq = global::Shared.ProxyClient.XML.ProxySettings.GetInstance().GetWebRequest(_textNewUrl.Text);

                string sUser = string.Empty, sPassword = string.Empty;
                ICredentials credentials;
                if (!string.IsNullOrEmpty(_textUser.Text) && !string.IsNullOrEmpty(_textPassword.Text))
                {
                    credentials = new NetworkCredential(_textUser.Text, _textPassword.Text);
                    sUser = _textUser.Text;
                    sPassword = _textPassword.Text;
                }
                else
                {
                    credentials = serviceReq.Credentials;
                }

                // The service description read below comes from this layer; any exception here
                // reaches the outer catch, so no item is added.
                var wmsService = new WmsLayer("Dummy", _textNewUrl.Text, TimeSpan.FromHours(1), serviceReq.Proxy, credentials); 

                // By default the stored URL is the OnlineResource reported by the server.
                string sUrl = wmsService.ServiceDescription.OnlineResource;
                try
                {
                    Uri inputUrl = new Uri(_textNewUrl.Text);
                    Uri capUrl = new Uri(wmsService.ServiceDescription.OnlineResource);

                    var capabilitiesUrlParameters = HttpUtility.ParseQueryString(inputUrl.Query);
                    var mapServerUrl = capabilitiesUrlParameters.Get("map");
                    var wmsServerUrl = capabilitiesUrlParameters.Get("wmsServer");

                    if ((inputUrl.Host.ToLower() != capUrl.Host.ToLower()) ||
                        _textNewUrl.Text.ToLower().Contains("post=true") ||
                        !string.IsNullOrEmpty(mapServerUrl) || !string.IsNullOrEmpty(wmsServerUrl))
                    {
                        sUrl = _textNewUrl.Text;
                    }
                }
                catch (Exception)
                {
                    // A URL that cannot be parsed leaves the OnlineResource in place; the break
                    // happens only with a debugger attached.
                    if (Debugger.IsAttached)
                    {
                        Debugger.Break();
                    }
                }

                int value = 100; // 100% opaque
                _bIgnoreOpacityChange = true;
                _sliderOpacity.Value = value;
                _bIgnoreOpacityChange = false;
                // -1 means no SRID override, the same marker the selection and SRID handlers test
                // for.
                int SRID = -1;

                _lbServices.Items.Add(new MapSettings.ServiceListItem(
                    wmsService.ServiceDescription.Title,
                    sUrl,
                    sUser,
                    sPassword,
                    value,
                    SRID
                ));
            }
            catch (Exception ex)
            {
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex);
            }
        }

        /// <summary>
        /// Active layers bound to the removed service are found by reference and removed first,
        /// then the service itself, then the detail fields and the tree are cleared. They are
        /// collected into a list first so the Items collection is not changed while it is being
        /// enumerated.
        /// </summary>
        private void OnRemoveBtnClick(object sender, EventArgs e)
        {
            if (_lbServices.SelectedIndex >= 0)
            {
                List<LayerWrapper> lToBeRemoved = new List<LayerWrapper>();

                foreach (LayerWrapper wrapper in _lbLayers.Items)
                {
                    if (wrapper.Service == _lbServices.SelectedItem)
                    {
                        lToBeRemoved.Add(wrapper);
                    }
                }

                foreach (LayerWrapper wrapper in lToBeRemoved)
                {
                    _lbLayers.Items.Remove(wrapper);
                }

                _lbServices.Items.Remove(_lbServices.SelectedItem);

                _textCaption.Text = _textUrl.Text = _textTerms.Text = _textDescription.Text = "";
                _tvLayers.Nodes.Clear();
            }
        }

        /// <summary>
        /// Builds a WmsLayer for a stored item, using its credentials only when HasCredentials is
        /// set. It is called on every selection and in the load fallback, so each call goes to the
        /// network again.
        /// </summary>
        private WmsLayer createLayerFromServiceListItem(MapSettings.ServiceListItem item)
        {
            var serviceReq = global::Shared.ProxyClient.XML.ProxySettings.GetInstance().GetWebRequest(item.Value);
            ICredentials credentials;
            if (item.HasCredentials)
            {
                credentials = new NetworkCredential(item.User, item.Password);
            }
            else
            {
                credentials = serviceReq.Credentials;
            }

            WmsLayer serviceLayer = new WmsLayer("Dummy", item.Value, TimeSpan.FromHours(1), serviceReq.Proxy, credentials);

            return serviceLayer;
        }

        /// <summary>
        /// Clears the details, then for a valid selection loads the service description, opacity,
        /// SRID, capabilities URL and layer tree. Any exception puts the not-accessible text into
        /// the detail fields and disables the capabilities button. Setting the slider and the SRID
        /// text fires their handlers, which only write the same values back into the item.
        /// </summary>
        private void OnSelectedServiceIndexChanged(object sender, EventArgs e)
        {
            _btnRemove.Enabled = (_lbServices.SelectedIndex != -1);
            _textCaption.Text = _textUrl.Text = _textTerms.Text = _textDescription.Text = "";

            _tvLayers.Nodes.Clear();

            _btnCapabilities.Enabled = false;

            if (_lbServices.SelectedIndex != -1)
            {
                try
                {
                    MapSettings.ServiceListItem item = _lbServices.SelectedItem as MapSettings.ServiceListItem;
                    _textUrl.Text = item.Value;

                    WmsLayer serviceLayer = createLayerFromServiceListItem(item);

                    _textCaption.Text = serviceLayer.ServiceDescription.Title;
                    _textDescription.Text = serviceLayer.ServiceDescription.Abstract;
                    _textTerms.Text = serviceLayer.ServiceDescription.AccessConstraints;

                    _btnCapabilities.Enabled = true;

                    MapSettings.ServiceListItem service = (MapSettings.ServiceListItem)_lbServices.SelectedItem;
                    _sliderOpacity.Value = service.Opacity;

                    if (service.SRID != -1)
                    {
                        _textSRID.Text = service.SRID.ToString();
                    }
                    else
                    {
                        _textSRID.Text = "";
                    }

                    try
                    {
                        string capabilitiesString = item.Value;
                        var inputUri = new Uri(item.Value);

                        if(!string.IsNullOrEmpty(inputUri.Query)){
                            capabilitiesString = capabilitiesString.Replace(inputUri.Query,"");

                        }
                        _btnCapabilities.Tag = capabilitiesString + "?service=WMS&request=GetCapabilities&version=" + serviceLayer.Version;
                    }
                    catch (Exception)
                    {
                        if (Debugger.IsAttached)
                        {
                            Debugger.Break();
                        }
                    }

                    PopulateLayers(_lbServices.SelectedItem as MapSettings.ServiceListItem, serviceLayer.RootLayer, null);
                    _tvLayers.ExpandAll();

                    // With a model SRID, the service's ServiceSrid is set to that SRID when
                    // MapLayerTools.CheckSridConsistency accepts it, and to 4326 otherwise.
                    if (_iModelSrid > 0)
                    {
                        serviceLayer.SRID = _iModelSrid;

                        if (!MapLayerTools.CheckSridConsistency(serviceLayer, -1))
                        {
                            _settings.ServiceSrid = 4326;
                        }
                        else
                        {
                            _settings.ServiceSrid = _iModelSrid;
                        }
                    }
                }
                catch (Exception)
                {
                    _textCaption.Text = _textDescription.Text = _textTerms.Text = Resources.strWmsNotAccessible;
                    _btnCapabilities.Enabled = false;
                }
            }
        }

        private void OnAfterLayerNodeSelect(object sender, TreeViewEventArgs e)
        {
            bool bAddBtnEnabled = false;

            if (_tvLayers.SelectedNode != null)
            {
                // Only childless nodes, meaning leaf layers or style nodes, can be added.
                bAddBtnEnabled = (_tvLayers.SelectedNode.Nodes.Count == 0);
            }

            _btnAddLayer.Enabled = bAddBtnEnabled;
        }

        private void OnSelectedActiveLayerIndexChanged(object sender, EventArgs e)
        {
            // One flag drives all three buttons, so Up and Down stay enabled at the ends of the
            // list; their handlers guard the edges themselves.
            _btnUp.Enabled = _btnDown.Enabled = _btnRemoveLayer.Enabled = (_lbLayers.SelectedItem != null);
        }

        private void OnAddLayerBtnClick(object sender, EventArgs e)
        {
            if (_tvLayers.SelectedNode == null)
            {
                return;
            }

            // Goes through every multi-selected node, although the enable check looked only at
            // SelectedNode.
            foreach (TreeNode selectedNode in _tvLayers.SelectedNodes)
            {
                Pair<WmsServerLayer, WmsLayerStyle> pair = (Pair<WmsServerLayer, WmsLayerStyle>)selectedNode.Tag;

                //Avoid duplicates of multi-selected nodes:
                bool isDuplicate = false;
                // An entry counts as a duplicate when any active entry has the same layer Name,
                // whatever its style or service.
                foreach (var item in _lbLayers.Items)
                {
                    LayerWrapper layerWrapper = (LayerWrapper)item;
                    if (layerWrapper.Id == pair.value1.Name)
                    {
                        isDuplicate = true;
                        break;
                    }
                }

                if (!isDuplicate)
                {
                    // The new entry is bound to the currently selected service object.
                    _lbLayers.Items.Add(new LayerWrapper(_lbServices.SelectedItem as MapSettings.ServiceListItem, pair.value1, pair.value2));
                }
            }
        }

        private void OnRemoveLayerBtnClick(object sender, EventArgs e)
        {
            if (_lbLayers.SelectedItem == null)
            {
                return;
            }

            _lbLayers.Items.Remove(_lbLayers.SelectedItem);
        }

        private void OnUpBtnClick(object sender, EventArgs e)
        {
            // Moves the entry by removing it and inserting it one place earlier; index 0 is left
            // alone.
            if ((_lbLayers.SelectedItem == null) || (_lbLayers.SelectedIndex == 0))
            {
                return;
            }

            int iIndex = _lbLayers.SelectedIndex;
            object item = _lbLayers.SelectedItem;
            _lbLayers.Items.Remove(_lbLayers.SelectedItem);
            _lbLayers.Items.Insert(iIndex - 1, item);
        }

        private void OnDownBtnClick(object sender, EventArgs e)
        {
            if (_lbLayers.SelectedItem == null)
            {
                return;
            }

            int iIndex = _lbLayers.SelectedIndex;
            // The last entry cannot move down.
            if (iIndex < _lbLayers.Items.Count - 1)
            {
                object item = _lbLayers.SelectedItem;
                _lbLayers.Items.Remove(_lbLayers.SelectedItem);
                _lbLayers.Items.Insert(iIndex + 1, item);
            }
        }

        /// <summary>
        /// Writes the dialog's state back for every close, since the close reason is not checked.
        /// </summary>
        private void OnFormClosing(object sender, FormClosingEventArgs e)
        {
            // cleanup old services
            _settings.Services.Clear();

            // rebuild services list
            _settings.SelectedStyledLayers.Clear();
            // SelectedStyledLayers and SelectedStyledLayersServices are parallel lists, matched by
            // position in OnFormLoad.
            _settings.SelectedStyledLayersServices.Clear();
            // -1 is stored when no service is selected; OnFormLoad ignores out-of-range values.
            _settings.SelectedService = _lbServices.SelectedIndex;

            foreach (object item in _lbServices.Items)
            {
                MapSettings.ServiceListItem service = (MapSettings.ServiceListItem)item;
                // The same item objects are re-added, so edits made in place by the opacity and
                // SRID handlers are kept.
                _settings.Services.Add(service);
            }

            foreach (object item in _lbLayers.Items)
            {
                LayerWrapper wrapper = (LayerWrapper)item;
                _settings.SelectedStyledLayers.Add(new Pair<string>(wrapper.Id, wrapper.Style.Name));
                // Saves the index of the entry's service in the rebuilt list, found by reference.
                _settings.SelectedStyledLayersServices.Add(_settings.Services.IndexOf(wrapper.Service));
            }
        }

        /// <summary>
        /// Depth-first search over the descendants of tn, not tn itself, for the first tag whose
        /// layer Name equals pair.value1; the style half of the pair is not compared. A layer node
        /// is tested before its style children, so the pair returned holds that node's empty
        /// placeholder style.
        /// </summary>
        private Pair<WmsServerLayer, WmsLayerStyle> SearchNode(TreeNode tn, Pair<string> pair)
        {
            if (tn.Nodes != null)
            {
                foreach (TreeNode tnChild in tn.Nodes)
                {
                    Pair<WmsServerLayer, WmsLayerStyle> tag = (Pair<WmsServerLayer, WmsLayerStyle>)tnChild.Tag;

                    if (pair.value1 == tag.value1.Name)
                    {
                        return tag;
                    }

                    Pair<WmsServerLayer, WmsLayerStyle> result = SearchNode(tnChild, pair);
                    if (result != null)
                    {
                        return result;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Image index 0 is the layers icon and 1 the map icon, matching PopulateLayers.
        /// </summary>
        private void OnFormLoad(object sender, EventArgs e)
        {
            ImageList il = new ImageList();
            il.Images.Add(Resources.imgLayers16);
            il.Images.Add(Resources.imgMap16);
            _tvLayers.ImageList = il;

            // add service list items
            foreach (MapSettings.ServiceListItem service in _settings.Services)
            {
                _lbServices.Items.Add(service);
            }

            if (_settings.SelectedService >= 0 && _settings.SelectedService < _lbServices.Items.Count)
            {
                // Setting the index fires the selection handler, which fills the tree; this must
                // happen before the loop below, because the loop searches that tree.
                _lbServices.SelectedIndex = _settings.SelectedService;
            }

            // add selected service layers
            for (int i = 0; i < _settings.SelectedStyledLayers.Count; i++)
            {
                Pair<string> pair = _settings.SelectedStyledLayers[i];

                Pair<WmsServerLayer, WmsLayerStyle> tag = null;

                int svcIndex = _settings.SelectedStyledLayersServices[i];
                // Assumes the two saved lists have the same length and that every saved index is
                // valid for the restored services.
                MapSettings.ServiceListItem item = (MapSettings.ServiceListItem)_lbServices.Items[svcIndex];

                // check high priority layers
                foreach (TreeNode tnService in _tvLayers.Nodes)
                {
                    tag = SearchNode(tnService, pair);
                    if (tag != null)
                    {
                        break;
                    }
                }

                // check low priority layers
                if (tag == null)
                {
                    // Fallback for layers not found in the tree: a fresh request to the saved
                    // service, then a search of its layer hierarchy by name.
                    WmsLayer temp = createLayerFromServiceListItem(item);
                    WmsServerLayer tempLayer = MapLayerTools.FindLayer(temp.RootLayer, pair.value1);
                    tag = new Pair<WmsServerLayer, WmsLayerStyle>(tempLayer, new WmsLayerStyle());
                }

                if (tag != null)
                {
                    WmsServerLayer layer = tag.value1;
                    WmsLayerStyle layerStyle = tag.value2;

                    LayerWrapper wrapper = new LayerWrapper(item, layer, layerStyle);
                    _lbLayers.Items.Add(wrapper);
                }
            }
        }

        /// <summary>
        /// Stores the slider value in the selected item in place, unless OnAddBtnClick is resetting
        /// the slider.
        /// </summary>
        private void OnOpacityValueChanged(object sender, EventArgs e)
        {
            MapSettings.ServiceListItem service = _lbServices.SelectedItem as MapSettings.ServiceListItem;
            if (service != null && !_bIgnoreOpacityChange)
            {
                service.Opacity = _sliderOpacity.Value;
            }
        }

        /// <summary>
        /// Empty text clears the override to -1. A whole number such as "3857" is stored, and
        /// non-numeric text such as "abc" leaves the stored SRID unchanged.
        /// </summary>
        private void OnTextSRIDEditValueChanged(object sender, EventArgs e)
        {
            int SRID = -1;
            if (string.IsNullOrEmpty(_textSRID.Text))
            {
                if (_lbServices.SelectedItem != null)
                {
                    ((MapSettings.ServiceListItem)_lbServices.SelectedItem).SRID = -1;
                }

                return;
            }

            if (Int32.TryParse(_textSRID.Text, out SRID) && _lbServices.SelectedItem != null)
            {
                ((MapSettings.ServiceListItem)_lbServices.SelectedItem).SRID = SRID;
            }
        }

        #endregion

        #region Protected Classes

        /// <summary>
        /// Entry in the active layer list: ties a layer and a style to the service item they came
        /// from. Its Id, the layer Name, is what the duplicate check and the saved settings use.
        /// </summary>
        protected class LayerWrapper
        {
            public MapSettings.ServiceListItem Service { get; private set; }

            public WmsServerLayer Layer { get; private set; }

            public string Id
            {
                get
                {
                    return Layer.Name;
                }
            }

            public WmsLayerStyle Style { get; private set; }

            public LayerWrapper(MapSettings.ServiceListItem service, WmsServerLayer layer, WmsLayerStyle style)
            {
                Service = service;
                Layer = layer;
                Style = style;
            }

            /// <summary>
            /// Uses the same text rule as the tree nodes and adds the style name in brackets when
            /// it is not empty: Title "Roads", Name "rd" and style "night" give "Roads (rd)
            /// [night]".
            /// </summary>
            public override string ToString()
            {
                string _retval = string.IsNullOrEmpty(Layer.Title) ? Layer.Name : Layer.Title + (!string.IsNullOrEmpty(Layer.Name) ? " (" + Layer.Name + ")" : "");

                if (!string.IsNullOrEmpty(Style.Name))
                {
                    _retval += " [" + Style.Name + "]";
                }

                return _retval;
            }
        }

        #endregion
    }
}
