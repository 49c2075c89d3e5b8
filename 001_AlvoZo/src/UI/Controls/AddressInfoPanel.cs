/*
 * Shows the street and city near the 3D camera, plus a grid of every translated address detail.
 * When a model loads while the panel is visible, it resolves the model's projection and creates an
 * address service seeded with the camera start point in WGS84. It then starts a 5-second timer.
 * Each tick reprojects the camera position and asks for a new lookup only when the camera has
 * moved far enough and enough time has passed. Results arrive through an event and are marshalled
 * to the UI thread. Closing the model or hiding the panel stops the timer, detaches the service
 * and clears the display.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DotSpatial.Projections;
using log4net;
using AlvoZo.NET;
using AlvoZo.Properties;
using AlvoZo.UI.Tools;
using AlvoZo.UI.Tools.Address;
using AlvoZo.XML.Tools;
using Shared.Core.Common;
using Shared.Geo.Common;
using SlimMath;
namespace AlvoZo.UI.Controls {
  [ComVisible(false)]
  public class AddressInfoPanel : UserControl {
    /// <summary>
    /// Starts at DateTime.MinValue, so the first tick's elapsed time is huge and always passes the
    /// 3-second test.
    /// </summary>
    private DateTime _dtLastUpdate;
    /// <summary>
    /// Camera position of the last requested lookup; reset to the origin on load, so the first tick
    /// passes the distance test unless the camera lies within 30 units of the origin.
    /// </summary>
    private Vector3d _vecLastUpdate;
    private AddressInfoService _svcInfo;
    private Timer _timerUpdate;
    /// <summary>
    /// Projection of the open model; null while no model is open, which makes every tick return
    /// early.
    /// </summary>
    private ProjectionInfo _piModel;
    /// <summary>
    /// Supplies the provider and API key read on each lookup; if it is still null when a lookup
    /// fires, the cast throws and the tick only logs the error.
    /// </summary>
    private global::AlvoZo.UI.Tools.Address.AddressForm _addressForm;
    internal global::AlvoZo.UI.Tools.Address.AddressForm AddressForm {
      [MethodImpl(MethodImplOptions.NoInlining)]
      set {
        _addressForm = value;
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      get {
        return _addressForm;
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public AddressInfoPanel() {
      InitializeComponent();
      // The panel starts hidden with the detail grid collapsed, so its height ends at the address
      // table.
      _gridDetails.Visible = Visible = false;
      Height = _tloAddress.Bottom;
      SetStyle(ControlStyles.Selectable, false);
      // These events may be raised off the UI thread; both handlers re-post themselves with
      // BeginInvoke.
      AlvoZoNET.ModelLoaded += (SimpleVoidCallback)OnModelLoaded;
      AlvoZoNET.ModelClosed += (SimpleVoidCallback)OnModelClosed;
      VisibleChanged += OnVisibleChanged;
      // Stays disabled until OnModelLoaded finishes its whole setup.
      Enabled = false;
    }

    /// <summary>
    /// Clear the displayed address information
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Clear() {
      _textCity.Text = _textStreet.Text = "";
      // Deletes from the end until the view holds no data rows; the text boxes are emptied first.
      while(_gvAddress.DataRowCount > 0)
        _gvAddress.DeleteRow(_gvAddress.RowCount - 1);
      _gridDetails.RefreshDataSource();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnUpdateTimerTick(object sender, EventArgs e) {
      if(AlvoZoNET.IsModelLoaded() == 0)
        return;
      try {
        if(_timerUpdate == null || !_timerUpdate.Enabled || _svcInfo == null || !Visible || _piModel == null)
          return;
        DateTime now = DateTime.Now;
        double nDiffMs = (now - _dtLastUpdate).TotalMilliseconds;
        double cx = AlvoZoNET.GetCameraPositionX(0);
        double cy = AlvoZoNET.GetCameraPositionY(0);
        double cz = AlvoZoNET.GetCameraPositionZ(0);
        // Example: last (100,200,0), now (118,224,0) gives a length of sqrt(18²+24²) = 30, which
        // is not above 30, so no lookup is sent.
        Vector3d dist = new Vector3d(cx - _vecLastUpdate.X, cy - _vecLastUpdate.Y, cz - _vecLastUpdate.Z);
        double nDist = dist.Length;
        // The location of the camera position has to have changed more than 30m
        // And the last update needs to be more than three seconds ago
        if(nDist > 30 && nDiffMs > 3000) {
          // Time and position are stored before the request, so a request that throws is not
          // repeated until both thresholds are passed again.
          _dtLastUpdate = now;
          _vecLastUpdate = new Vector3d(cx, cy, cz);
          // Only X and Y are reprojected. Example: under SRID 25832 an easting of 32 500 000
          // becomes 500 000.
          double[] arrCoord = new double[] { cx, cy };
          // UTM-Zonenpräfix vom Ostwert entfernen
          if(AlvoZoNET.GetModelSrid() == 25832 && arrCoord[0] > 32000000)
            arrCoord[0] = arrCoord[0] - 32000000;
          else if(AlvoZoNET.GetModelSrid() == 25833 && arrCoord[0] > 33000000)
            arrCoord[0] = arrCoord[0] - 33000000;
          // In geographische WGS84-Koordinaten umrechnen
          Reproject.ReprojectPoints(arrCoord, null, _piModel, KnownCoordinateSystems.Geographic.World.WGS1984, 0, 1);
          AddressSettings settings = (AddressSettings)(object)AddressForm.Settings;
          // After reprojection index 0 holds longitude and index 1 latitude; the Y value is passed
          // first.
          _svcInfo.GetAddressInfo(new GeoVector3(arrCoord[1], arrCoord[0], 0), settings.Provider, settings.GoogleAPIKey);
        }
      } catch(Exception exc) {
        LogManager.GetLogger(GetType()).Error(exc.Message, exc);
        if(Debugger.IsAttached)
          Debugger.Break();
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnModelClosed() {
      // Falls aus einem anderen Thread aufgerufen
      if(InvokeRequired) {
        // BeginInvoke returns at once, so teardown runs later on the UI thread, not before this
        // call returns.
        BeginInvoke((MethodInvoker)OnModelClosed);
        return;
      }
      try {
        if(_timerUpdate != null) {
          // Unhooking before Stop and nulling keeps a pending tick from running against the
          // torn-down state.
          _timerUpdate.Tick -= OnUpdateTimerTick;
          _timerUpdate.Stop();
          _timerUpdate = null;
        }
        if(_svcInfo != null) {
          _svcInfo.AddressInfoReady -= OnAddressInfoReady;
          _svcInfo = null;
        }
        _piModel = null;
      } catch(Exception e) {
        LogManager.GetLogger(GetType()).Error(e.Message, e);
        if(Debugger.IsAttached)
          Debugger.Break();
      } finally {
        // Runs even when teardown throws, so the display is always emptied and the panel disabled.
        Clear();
        Enabled = false;
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnModelLoaded() {
      // Falls aus einem anderen Thread aufgerufen
      if(InvokeRequired) {
        BeginInvoke((MethodInvoker)OnModelLoaded);
        return;
      }
      // Hidden panels do no work; OnVisibleChanged repeats this call once the panel is shown.
      if(!Visible)
        return;
      // Without internet no service or timer is created and the panel stays disabled.
      if(!TemplateToolControl.InternetAvailable) {
        _textStreet.Text = _textCity.Text = Resources.strDisabled;
        return;
      }
      try {
        int nSridCode = AlvoZoNET.GetModelSrid();
        // Raumbezugssystem des Projektes
        _piModel = CoordinateConverter.ResolveProjectionInfo(nSridCode);
        // Origin reset so the immediate tick below usually counts as a move of more than 30.
        _vecLastUpdate = new Vector3d(0, 0, 0);
        // Koordinaten des Startpunktes in lat/lon umrechnen
        double[] arrCoord = new double[] { AlvoZoNET.GetCameraPositionX(0), AlvoZoNET.GetCameraPositionY(0) };
        Reproject.ReprojectPoints(arrCoord, null, _piModel, KnownCoordinateSystems.Geographic.World.WGS1984, 0, 1);
        // Service anlegen
        GeoVector3 vecStart = new GeoVector3(arrCoord[1], arrCoord[0], 0);
        _svcInfo = new AddressInfoService(vecStart);
        _svcInfo.AddressInfoReady += OnAddressInfoReady;
        // Aktualisierung starten
        _timerUpdate = new Timer();
        _timerUpdate.Interval = 5000;
        _timerUpdate.Tick += OnUpdateTimerTick;
        _timerUpdate.Start();
        // Fires the first lookup now instead of after 5 seconds; the tick does not depend on
        // Enabled, which is set next.
        OnUpdateTimerTick(this, EventArgs.Empty);
        // Only reached when every step above succeeded; an exception leaves the panel disabled.
        Enabled = true;
      } catch(Exception exc) {
        LogManager.GetLogger(GetType()).Error(exc.Message, exc);
        if(Debugger.IsAttached)
          Debugger.Break();
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnAddressInfoReady(object sender, AddressInfoService.AddressInfoArgs e) {
      // Failed lookups are dropped before marshalling, so the previous address stays on screen.
      if(e.Exception != null)
        return;
      // Falls aus einem anderen Thread aufgerufen
      if(InvokeRequired) {
        BeginInvoke((EventHandler<AddressInfoService.AddressInfoArgs>)OnAddressInfoReady, sender, e);
        return;
      }
      try {
        _textCity.Text = string.Empty;
        _textStreet.Text = string.Empty;
        // Each translated name/value pair becomes one grid row; the columns bind to the fields
        // Name and Value.
        IDictionary<string, string> dictTranslated = AddressInfoService.TranslateOsmNames(e.Info);
        List<Pair<string>> details = new List<Pair<string>>();
        foreach(var p in dictTranslated)
          details.Add(new Pair<string>(p.Key, p.Value));
        // Generate detail list
        _gridDetails.DataSource = details;
        _gridDetails.RefreshDataSource();
        _textCity.Text = AddressInfoService.GetCityFromTranslatedOsmNames(dictTranslated);
        // The street is taken from the first key found in the order forest, living street,
        // footway. Example: when both a forest and a footway entry exist, the forest value is
        // shown. When none exists, the street stays empty.
        if(dictTranslated.ContainsKey("Street_(forest)"))
          _textStreet.Text = dictTranslated["Street_(forest)"];
        else if(dictTranslated.ContainsKey("Street_(living_street)"))
          _textStreet.Text = dictTranslated["Street_(living_street)"];
        else if(dictTranslated.ContainsKey("Street_(footway)"))
          _textStreet.Text = dictTranslated["Street_(footway)"];
      } catch(Exception exc) {
        LogManager.GetLogger(GetType()).Error(exc.Message, exc);
        if(Debugger.IsAttached)
          Debugger.Break();
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnVisibleChanged(object sender, EventArgs e) {
      try {
        if(Visible) {
          // Showing the panel with a model open runs the same setup as the load event. Hiding runs
          // teardown, so a hidden panel never polls.
          if(AlvoZoNET.IsModelLoaded() > 0)
            OnModelLoaded();
          return;
        }
        OnModelClosed();
      } catch(Exception exc) {
        LogManager.GetLogger(GetType()).Error(exc.Message, exc);
        if(Debugger.IsAttached)
          Debugger.Break();
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnExpandBtnClick(object sender, EventArgs e) {
      // Toggles the detail grid and resizes the panel to end at either the grid or the address
      // table.
      _gridDetails.Visible = !_gridDetails.Visible;
      if(_gridDetails.Visible) {
        Height = _gridDetails.Bottom;
        _btnExpand.Image = Resources.imgNavigateUp16;
      } else {
        Height = _tloAddress.Bottom;
        _btnExpand.Image = Resources.imgNavigateDown16;
        // After collapsing, and only when the panel has a parent, asks the 3D view to render
        // again.
        if(Parent != null)
          AlvoZoNET.RequestRender();
      }
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void Dispose(bool disposing) {
      // Disposes only the designer container; the base class then disposes the child controls.
      if(disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Von Windows Form-Designer generierter Code

    private IContainer components;
    private LabelControl _lblCity;
    private LabelControl _lblStreet;
    private TableLayoutPanel _tloAddress;
    private SimpleButton _btnExpand;
    private TextEdit _textCity;
    private TextEdit _textStreet;
    private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
    private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
    /// <summary>
    /// Hidden at construction; only the expand button shows it.
    /// </summary>
    private GridControl _gridDetails;
    private DevExpress.XtraGrid.Views.Grid.GridView _gvAddress;
    private GridColumn _colName;
    private GridColumn _colValue;

    /// <summary>
    /// Die zum Rendern des Steuerelements benötigte Methode - 
    /// Der Inhalt der Methode ist nicht mit dem Code-Editor änderbar.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void InitializeComponent() {
      ComponentResourceManager resources = new ComponentResourceManager(typeof(AddressInfoPanel));
      _lblCity = new LabelControl();
      _lblStreet = new LabelControl();
      _tloAddress = new TableLayoutPanel();
      _btnExpand = new SimpleButton();
      _textCity = new TextEdit();
      _textStreet = new TextEdit();
      dataGridViewTextBoxColumn1 = new DataGridViewTextBoxColumn();
      dataGridViewTextBoxColumn2 = new DataGridViewTextBoxColumn();
      _gridDetails = new GridControl();
      _gvAddress = new DevExpress.XtraGrid.Views.Grid.GridView();
      _colName = new GridColumn();
      _colValue = new GridColumn();
      _tloAddress.SuspendLayout();
      ((ISupportInitialize)(_textCity.Properties)).BeginInit();
      ((ISupportInitialize)(_textStreet.Properties)).BeginInit();
      ((ISupportInitialize)(_gridDetails)).BeginInit();
      ((ISupportInitialize)(_gvAddress)).BeginInit();
      SuspendLayout();
      // 
      // lblCity
      // 
      resources.ApplyResources(_lblCity, "_lblCity");
      _lblCity.Appearance.Font = (Font)resources.GetObject("_lblCity.Appearance.Font");
      _lblCity.Name = "_lblCity";
      // 
      // lblStreet
      // 
      resources.ApplyResources(_lblStreet, "_lblStreet");
      _lblStreet.Appearance.Font = (Font)resources.GetObject("_lblStreet.Appearance.Font");
      _lblStreet.Name = "_lblStreet";
      // 
      // _tloAddress
      // 
      resources.ApplyResources(_tloAddress, "_tloAddress");
      _tloAddress.Controls.Add(_lblCity, 0, 0);
      _tloAddress.Controls.Add(_lblStreet, 0, 1);
      _tloAddress.Controls.Add(_btnExpand, 2, 1);
      _tloAddress.Controls.Add(_textCity, 1, 0);
      _tloAddress.Controls.Add(_textStreet, 1, 1);
      _tloAddress.Name = "_tloAddress";
      // 
      // _btnExpand
      // 
      _btnExpand.AllowFocus = false;
      resources.ApplyResources(_btnExpand, "_btnExpand");
      _btnExpand.Appearance.BackColor = (Color)resources.GetObject("_btnExpand.Appearance.BackColor");
      _btnExpand.Appearance.Options.UseBackColor = true;
      _btnExpand.ButtonStyle = BorderStyles.UltraFlat;
      _btnExpand.Image = global::AlvoZo.Properties.Resources.imgNavigateDown16;
      _btnExpand.ImageLocation = ImageLocation.MiddleLeft;
      _btnExpand.Name = "_btnExpand";
      _btnExpand.TabStop = false;
      _btnExpand.Click += OnExpandBtnClick;
      // 
      // _textCity
      // 
      resources.ApplyResources(_textCity, "_textCity");
      _textCity.Name = "_textCity";
      _textCity.Properties.Appearance.BackColor = (Color)resources.GetObject("_textCity.Properties.Appearance.BackColor");
      _textCity.Properties.Appearance.Font = (Font)resources.GetObject("_textCity.Properties.Appearance.Font");
      _textCity.Properties.Appearance.Options.UseBackColor = true;
      _textCity.Properties.Appearance.Options.UseFont = true;
      _textCity.Properties.AutoHeight = (bool)resources.GetObject("_textCity.Properties.AutoHeight");
      _textCity.Properties.BorderStyle = BorderStyles.NoBorder;
      _textCity.Properties.ReadOnly = true;
      // 
      // _textStreet
      // 
      resources.ApplyResources(_textStreet, "_textStreet");
      _textStreet.Name = "_textStreet";
      _textStreet.Properties.Appearance.BackColor = (Color)resources.GetObject("_textStreet.Properties.Appearance.BackColor");
      _textStreet.Properties.Appearance.Font = (Font)resources.GetObject("_textStreet.Properties.Appearance.Font");
      _textStreet.Properties.Appearance.Options.UseBackColor = true;
      _textStreet.Properties.Appearance.Options.UseFont = true;
      _textStreet.Properties.Appearance.Options.UseTextOptions = true;
      _textStreet.Properties.Appearance.TextOptions.VAlignment = VertAlignment.Center;
      _textStreet.Properties.AutoHeight = (bool)resources.GetObject("_textStreet.Properties.AutoHeight");
      _textStreet.Properties.BorderStyle = BorderStyles.NoBorder;
      _textStreet.Properties.ReadOnly = true;
      // 
      // dataGridViewTextBoxColumn1
      // 
      dataGridViewTextBoxColumn1.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
      resources.ApplyResources(dataGridViewTextBoxColumn1, "dataGridViewTextBoxColumn1");
      dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
      // 
      // dataGridViewTextBoxColumn2
      // 
      dataGridViewTextBoxColumn2.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
      resources.ApplyResources(dataGridViewTextBoxColumn2, "dataGridViewTextBoxColumn2");
      dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
      // 
      // _gridDetails
      // 
      resources.ApplyResources(_gridDetails, "_gridDetails");
      _gridDetails.Cursor = Cursors.Default;
      _gridDetails.MainView = _gvAddress;
      _gridDetails.Name = "_gridDetails";
      _gridDetails.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
      _gvAddress});
      // 
      // _gvAddress
      // 
      _gvAddress.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
      _colName,
      _colValue});
      _gvAddress.GridControl = _gridDetails;
      _gvAddress.Name = "_gvAddress";
      _gvAddress.OptionsCustomization.AllowColumnMoving = false;
      _gvAddress.OptionsCustomization.AllowFilter = false;
      _gvAddress.OptionsCustomization.AllowGroup = false;
      _gvAddress.OptionsCustomization.AllowQuickHideColumns = false;
      _gvAddress.OptionsSelection.EnableAppearanceFocusedCell = false;
      _gvAddress.OptionsView.ShowGroupPanel = false;
      _gvAddress.OptionsView.ShowIndicator = false;
      // 
      // _colName
      // 
      resources.ApplyResources(_colName, "_colName");
      _colName.FieldName = "Name";
      _colName.Name = "_colName";
      _colName.OptionsColumn.AllowEdit = false;
      _colName.OptionsColumn.AllowIncrementalSearch = false;
      _colName.OptionsColumn.AllowMove = false;
      _colName.OptionsColumn.AllowShowHide = false;
      _colName.OptionsColumn.ReadOnly = true;
      _colName.OptionsFilter.AllowAutoFilter = false;
      _colName.OptionsFilter.AllowFilter = false;
      _colName.UnboundType = DevExpress.Data.UnboundColumnType.String;
      // 
      // _colValue
      // 
      resources.ApplyResources(_colValue, "_colValue");
      _colValue.FieldName = "Value";
      _colValue.Name = "_colValue";
      _colValue.OptionsColumn.AllowEdit = false;
      _colValue.OptionsColumn.AllowIncrementalSearch = false;
      _colValue.OptionsColumn.AllowMove = false;
      _colValue.OptionsColumn.AllowShowHide = false;
      _colValue.OptionsColumn.ReadOnly = true;
      _colValue.OptionsFilter.AllowAutoFilter = false;
      _colValue.OptionsFilter.AllowFilter = false;
      _colValue.UnboundType = DevExpress.Data.UnboundColumnType.String;
      // 
      // AddressInfoPanel
      // 
      Controls.Add(_gridDetails);
      Controls.Add(_tloAddress);
      Name = "AddressInfoPanel";
      resources.ApplyResources(this, "$this");
      _tloAddress.ResumeLayout(false);
      _tloAddress.PerformLayout();
      ((ISupportInitialize)(_textCity.Properties)).EndInit();
      ((ISupportInitialize)(_textStreet.Properties)).EndInit();
      ((ISupportInitialize)(_gridDetails)).EndInit();
      ((ISupportInitialize)(_gvAddress)).EndInit();
      ResumeLayout(false);
    }

    #endregion
  }
}
