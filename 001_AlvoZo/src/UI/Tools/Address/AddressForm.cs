/*
 * A tool panel that searches places by text, moves the 3D view to a chosen hit, and looks up the
 * address at the camera. Search clears the result list, disables the search button and hands the
 * text and provider to the search service. The answer comes back on the search thread through
 * AddressResultReady, whose handler moves to the UI thread, re-enables the button, logs any error,
 * fills the list and raises SearchFinished. GoTo and LookupCameraAddress convert between WGS84
 * (4326) and the model SRID in opposite directions. The provider picked in the combo box is
 * written into the shared settings and marks the tool Dirty.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using log4net;
using AlvoZo.NET;
using AlvoZo.Properties;
using AlvoZo.XML.Tools;
using Shared.Core.Common;
using Shared.Geo.Common;
using Shared.UI.Forms;

namespace AlvoZo.UI.Tools.Address
{
    /// <summary>
    /// The address tool: searches a place or an address by text and moves the 3D view there
    /// (AddressSearchService), and looks up the address at the camera position
    /// (AddressInfoService). Its AddressSettings choose the provider for both and for the
    /// address info panel of the 3D view.
    /// </summary>
    public class AddressForm : TemplateToolControl
    {
        #region Fields

        /// <summary>
        /// One service instance lives as long as the form; its result event is subscribed once, in
        /// the constructor.
        /// </summary>
        private readonly AddressSearchService _svcSearch = new AddressSearchService();

        #endregion

        #region Controls

        private ComboBoxEdit _cbProvider;

        private TextEdit _textAddress;

        private SimpleButton _btnSearch;

        private ListBoxControl _listResults;

        private SimpleButton _btnLookup;

        private ListBoxControl _listInfo;

        #endregion

        public AddressForm()
        {
            InitializeComponent();

            // Every other member casts _settings to AddressSettings, so it must stay of this type.
            _settings = new AddressSettings(GetType().FullName);
            _svcSearch.AddressResultReady += OnAddressResultReady;
        }

        #region Properties

        /// <summary>
        /// The results of the last search, in the order the service gave them.
        /// </summary>
        public IList<AddressSearchService.SearchResult> Results
        {
            get
            {
                // The list is rebuilt on each get, so changing the returned list does not touch
                // the displayed items.
                List<AddressSearchService.SearchResult> results = new List<AddressSearchService.SearchResult>();
                foreach (object item in _listResults.Items)
                {
                    // Only OnAddressResultReady adds items, so every item is a SearchResult and
                    // the cast holds.
                    results.Add((AddressSearchService.SearchResult)item);
                }
                return results;
            }
        }

        /// <summary>
        /// Raised on the UI thread when a search has ended, with or without results.
        /// </summary>
        public event EventHandler<AddressSearchService.SearchResultArgs> SearchFinished;

        #endregion

        #region Search

        /// <summary>
        /// Starts a search for the given text with the provider of the settings.
        /// </summary>
        public void Search(string strAddress)
        {
            _textAddress.Text = strAddress;
            _listResults.Items.Clear();
            // The button stays disabled until OnAddressResultReady runs, or until
            // OnSearchBtnClick's catch re-enables it when starting the search throws.
            _btnSearch.Enabled = false;
            _svcSearch.StartSearch(strAddress, ((AddressSettings)_settings).Provider);
        }

        private void OnAddressResultReady(object sender, AddressSearchService.SearchResultArgs e)
        {
            // Raised on the search thread.
            if (InvokeRequired)
            {
                // BeginInvoke queues the same handler with the same arguments on the UI thread and
                // returns at once, so the search thread does not wait for the UI.
                BeginInvoke(new EventHandler<AddressSearchService.SearchResultArgs>(OnAddressResultReady), sender, e);
                return;
            }

            // Re-enabled on success and on failure alike, so a failed search never leaves the
            // button dead.
            _btnSearch.Enabled = true;
            if (e.Exception != null)
            {
                LogManager.GetLogger(GetType()).Error(e.Exception.Message, e.Exception);
            }
            // Results may be null, for example after an error; the list then stays empty but
            // SearchFinished is still raised.
            if (e.Results != null)
            {
                foreach (AddressSearchService.SearchResult result in e.Results)
                {
                    _listResults.Items.Add(result);
                }
            }
            SearchFinished?.Invoke(this, e);
        }

        /// <summary>
        /// Moves the 3D view to the given place: over the terrain (+2 m) there, or at the camera's
        /// height where there is no terrain.
        /// </summary>
        public void GoTo(AddressSearchService.SearchResult result)
        {
            // Both results other than 0 go on; InitializeUi treats 1 as a loaded model.
            if (AlvoZoNET.IsModelLoaded() == 0)
            {
                return;
            }

            // GeoVector3 holds latitude in X and longitude in Y.
            CoordinateTransformation transWgsToModel = CoordinateTransformationService.GetTransformation(4326, AlvoZoNET.GetModelSrid());
            // Y and X are swapped here, so the transformation receives longitude first and
            // latitude second.
            var modelPos = transWgsToModel.Transform((double)result.V1.Y, (double)result.V1.X);
            // A non-negative panorama index means panorama mode is active, and it is left before
            // navigating.
            if (AlvoZoNET.GetCurrentPanoramaImageIndex() >= 0)
            {
                AlvoZoNET.ExitPanoramaMode();
            }

            double dTerrainPosZ = AlvoZoNET.GetTerrainLevelAtPosition(modelPos.X, modelPos.Y, AlvoZoNET.GetCameraPositionZ(0));
            // Terrain above zero puts the camera 2 m over it (terrain 312.5 gives 314.5);
            // otherwise the camera keeps its current height.
            AlvoZoNET.NavigateToPosition(
                modelPos.X,
                modelPos.Y,
                dTerrainPosZ > 0.0 ? dTerrainPosZ + 2.0 : AlvoZoNET.GetCameraPositionZ(0),
                3000);
        }

        #endregion

        #region Lookup

        /// <summary>
        /// Looks up the address at the camera position and lists its parts.
        /// </summary>
        public IList<Pair<string>> LookupCameraAddress()
        {
            _listInfo.Items.Clear();
            CoordinateTransformation transModelToWgs = CoordinateTransformationService.GetTransformation(AlvoZoNET.GetModelSrid(), 4326);
            // This is the reverse of GoTo: camera model X/Y in, WGS84 out.
            var geoPos = transModelToWgs.Transform(AlvoZoNET.GetCameraPositionX(0), AlvoZoNET.GetCameraPositionY(0));
            // Swapped back, so the vector's X holds latitude and Y longitude, with height 0.
            GeoVector3 vecPosition = new GeoVector3(geoPos.Y, geoPos.X, 0);
            AddressSettings settings = (AddressSettings)_settings;
            // The list is returned directly, so the lookup button's handler waits for the
            // provider's answer.
            List<Pair<string>> listInfo = new AddressInfoService(vecPosition).GetAddressInfoSync(vecPosition, settings.Provider, settings.GoogleAPIKey);
            // A null answer leaves the panel empty, and null is returned to the caller.
            if (listInfo != null)
            {
                foreach (Pair<string> info in listInfo)
                {
                    _listInfo.Items.Add(info.V1 + ": " + info.V2);
                }
            }
            return listInfo;
        }

        #endregion

        #region Overrides

        protected override void InitializeUi()
        {
            _cbProvider.EditValue = ((AddressSettings)_settings).Provider;
            // Chained assignment enables or disables both the content panel and the control, and
            // only a loaded model (1) enables them.
            _pnlContent.Enabled = Enabled = AlvoZoNET.IsModelLoaded() == 1;
        }

        protected override void ResetUi()
        {
            _listResults.Items.Clear();
            _listInfo.Items.Clear();
            // Disables everything and clears Dirty, so a reset leaves no unsaved-settings state
            // behind.
            _pnlContent.Enabled = Enabled = false;
            Dirty = false;
        }

        #endregion

        #region Event handlers

        private void OnProviderEditValueChanged(object sender, EventArgs e)
        {
            // The type test skips null and any value that is not a provider, so settings only ever
            // get a real enum value.
            if (_cbProvider.EditValue is AddressSettings.SearchProvider)
            {
                ((AddressSettings)_settings).Provider = (AddressSettings.SearchProvider)_cbProvider.EditValue;
                Dirty = true;
            }
        }

        private void OnSearchBtnClick(object sender, EventArgs e)
        {
            try
            {
                // Empty text starts nothing, so the button stays enabled.
                if (!string.IsNullOrEmpty(_textAddress.Text))
                {
                    Search(_textAddress.Text);
                }
            }
            catch (Exception ex)
            {
                // Search disables the button before StartSearch, so a throw there would otherwise
                // leave it disabled.
                _btnSearch.Enabled = true;
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
            }
        }

        private void OnResultsDoubleClick(object sender, EventArgs e)
        {
            try
            {
                // The type test also covers a double-click with nothing selected.
                if (_listResults.SelectedItem is AddressSearchService.SearchResult)
                {
                    GoTo((AddressSearchService.SearchResult)_listResults.SelectedItem);
                }
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
            }
        }

        private void OnLookupBtnClick(object sender, EventArgs e)
        {
            try
            {
                LookupCameraAddress();
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
            }
        }

        #endregion

        /// <summary>
        /// Docking runs from the last added control to the first. The list filled with results goes
        /// in first, so it takes the space left over. The top stack is provider, text, then search
        /// button. At the bottom the lookup button sits above the info list.
        /// </summary>
        private void InitializeComponent()
        {
            _cbProvider = new ComboBoxEdit();
            _textAddress = new TextEdit();
            _btnSearch = new SimpleButton();
            _listResults = new ListBoxControl();
            _btnLookup = new SimpleButton();
            _listInfo = new ListBoxControl();

            _cbProvider.Dock = DockStyle.Top;
            _cbProvider.Properties.Items.AddRange(new object[] { AddressSettings.SearchProvider.OpenStreetMap, AddressSettings.SearchProvider.OpenStreetMapDe, AddressSettings.SearchProvider.Google });
            _cbProvider.EditValueChanged += OnProviderEditValueChanged;
            _textAddress.Dock = DockStyle.Top;
            _btnSearch.Dock = DockStyle.Top;
            _btnSearch.Text = Resources.strSearch;
            _btnSearch.Click += OnSearchBtnClick;
            _listResults.Dock = DockStyle.Fill;
            _listResults.DoubleClick += OnResultsDoubleClick;
            _btnLookup.Dock = DockStyle.Bottom;
            _btnLookup.Text = Resources.strLabelAddressServices;
            _btnLookup.Click += OnLookupBtnClick;
            _listInfo.Dock = DockStyle.Bottom;

            _pnlContent.Controls.Add(_listResults);
            _pnlContent.Controls.Add(_btnSearch);
            _pnlContent.Controls.Add(_textAddress);
            _pnlContent.Controls.Add(_cbProvider);
            _pnlContent.Controls.Add(_btnLookup);
            _pnlContent.Controls.Add(_listInfo);

            Caption = Resources.strAddressToolCaption;
            Description = Resources.strAddressToolDescription;
            LargeIcon = Resources.imgAddress32;
            SmallIcon = Resources.imgAddress16;
            Name = "AddressForm";
        }
    }
}
