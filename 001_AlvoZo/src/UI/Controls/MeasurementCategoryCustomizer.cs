/*
 * Shows and edits the visibility and scale settings of one measurement category object through
 * three toggle switches and a spin editor. Assigning MeasurementCategory loads the object's values
 * into the editors while a flag silences their change handlers. After that, each user edit is
 * written into the same object and pushed to AlvoZoNET.SetMeasurementCategoryProperties. The push
 * marks the control as modified and raises SettingsChanged. Errors from the push are logged and
 * shown in a message box rather than thrown.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using log4net;
using AlvoZo.Properties;
using AlvoZo.XML.Projects;
using AlvoZo.NET;
using Shared.UI;

namespace AlvoZo.UI.Controls
{
  public class MeasurementCategoryCustomizer : XtraUserControl
  {
    /// <summary>
    /// Set while the MeasurementCategory setter fills the editors, so the Toggled and ValueChanged
    /// handlers ignore the changes it causes.
    /// </summary>
    private bool _bUpdating;
    /// <summary>
    /// The object being edited; edits change it in place, so the caller sees them on the instance
    /// it assigned.
    /// </summary>
    private MeasurementCategoryProperties _properties;
    protected SizeF _scaleFactor;
    protected BoundsSpecified _boundsSpecified;
    private IContainer components;
    private LabelControl label1;
    private ToggleSwitch _checkShowLabels;
    private ToggleSwitch _checkShow2dMeasures;
    private PanelControl _pnlProperties;
    private LabelControl label4;
    private LabelControl label2;
    private ToggleSwitch _checkShow3dMeasures;
    private SpinEdit _udSize;
    private LabelControl labelControl3;
    private LabelControl labelControl2;
    private LabelControl labelControl1;
    private TableLayoutPanel tableLayoutPanel1;

    /// <summary>
    /// Raised only after a user edit has been sent to AlvoZoNET, never when MeasurementCategory is
    /// assigned.
    /// </summary>
    [Browsable(true)]
    public event EventHandler SettingsChanged;

    public MeasurementCategoryProperties MeasurementCategory
    {
      get { return _properties; }
      set
      {
        // A null value is stored but leaves the editors showing their previous values.
        _properties = value;
        if (_properties != null)
        {
          _bUpdating = true;
          // Scale is clamped into the spin editor's range before display, so with the maximum of
          // 20 a Scale of 25 shows as 20; because _bUpdating is set, the clamped value is not
          // written back to Scale.
          var universal = Convert.ToDecimal(_properties.Scale);
          if (universal < _udSize.Properties.MinValue)
          {
            universal = _udSize.Properties.MinValue;
          }
          if (universal > _udSize.Properties.MaxValue)
          {
            universal = _udSize.Properties.MaxValue;
          }
          _udSize.Value = universal;
          _checkShowLabels.IsOn = _properties.LabelsVisible;
          _checkShow2dMeasures.IsOn = _properties.Measures2dVisible;
          _checkShow3dMeasures.IsOn = _properties.Measures3dVisible;
          _bUpdating = false;
        }
      }
    }

    /// <summary>
    /// Becomes true after the first successful push and is never reset here.
    /// </summary>
    public bool Modified { get; private set; }

    public MeasurementCategoryCustomizer()
    {
      _scaleFactor = SizeF.Empty;

      InitializeComponent();

      Modified = false;
    }

    /// <summary>
    /// Sends all three flags as 1 or 0 together with the scale on every edit; in design mode or
    /// with no object, nothing is sent or raised.
    /// </summary>
    private void UpdateSettings()
    {
      try
      {
        if (!this.IsDesignMode())
        {
          if (_properties != null)
          {
            AlvoZoNET.SetMeasurementCategoryProperties(_properties.Name,_properties.LabelsVisible?1:0,_properties.Measures2dVisible?1:0,_properties.Measures3dVisible?1:0,_properties.Scale);
            Modified = true;

            if (SettingsChanged != null)
            {
              SettingsChanged(this, EventArgs.Empty);
            }
          }
        }
      }
      catch (Exception e)
      {
        // If the call throws, the edited object already holds the new value, but Modified and
        // SettingsChanged are left unchanged.
        LogManager.GetLogger(GetType()).Error(e.Message, e);
        global::Shared.UI.Forms.TemplateMessageBox.ShowDialog(this, Resources.strError, e, true);
      }
    }

    /// <summary>
    /// Only the first scale factor is kept and applied; every later call leaves the control's
    /// bounds as they are, so repeated scaling passes never compound the control's size.
    /// </summary>
    protected override void ScaleControl(SizeF factor, BoundsSpecified specified)
    {
      if (_scaleFactor == SizeF.Empty)
      {
        _scaleFactor = factor;
        _boundsSpecified = specified;
        base.ScaleControl(_scaleFactor, _boundsSpecified);
      }
    }

    private void OnSwitchToggled(object sender, EventArgs e)
    {
      if (_properties == null || _bUpdating)
      {
        return;
      }

      // One handler serves all three switches, so the sender decides which flag to copy.
      if (sender == this._checkShowLabels)
      {
        this._properties.LabelsVisible = this._checkShowLabels.IsOn;
      }
      else if (sender == this._checkShow2dMeasures)
      {
        this._properties.Measures2dVisible = this._checkShow2dMeasures.IsOn;
      }
      else if (sender == this._checkShow3dMeasures)
      {
        this._properties.Measures3dVisible = this._checkShow3dMeasures.IsOn;
      }

      UpdateSettings();
    }

    private void OnSizeValueChanged(object sender, EventArgs e)
    {
      if (_bUpdating)
      {
        return;
      }

      if (_properties == null)
      {
        return;
      }

      // The spin editor's value is a decimal while Scale is a float, hence the conversion.
      _properties.Scale = Convert.ToSingle(_udSize.Value);
        UpdateSettings();
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Builds the layout from resources; the size editor steps by 0.01 between 0.01 and 20, and
    /// each editor's change event is wired to the handlers above.
    /// </summary>
    private void InitializeComponent()
    {
      ComponentResourceManager resources = new ComponentResourceManager(typeof(MeasurementCategoryCustomizer));
      this.label1 = new LabelControl();
      this._checkShowLabels = new ToggleSwitch();
      this._checkShow2dMeasures = new ToggleSwitch();
      this._pnlProperties = new PanelControl();
      this.tableLayoutPanel1 = new TableLayoutPanel();
      this.label2 = new LabelControl();
      this._checkShow3dMeasures = new ToggleSwitch();
      this.labelControl3 = new LabelControl();
      this._udSize = new SpinEdit();
      this.labelControl2 = new LabelControl();
      this.label4 = new LabelControl();
      this.labelControl1 = new LabelControl();
      ((ISupportInitialize)(this._checkShowLabels.Properties)).BeginInit();
      ((ISupportInitialize)(this._checkShow2dMeasures.Properties)).BeginInit();
      ((ISupportInitialize)(this._pnlProperties)).BeginInit();
      this._pnlProperties.SuspendLayout();
      this.tableLayoutPanel1.SuspendLayout();
      ((ISupportInitialize)(this._checkShow3dMeasures.Properties)).BeginInit();
      ((ISupportInitialize)(this._udSize.Properties)).BeginInit();
      this.SuspendLayout();
      // 
      // label1
      // 
      this.label1.Appearance.Font = ((Font)(resources.GetObject("label1.Appearance.Font")));
      resources.ApplyResources(this.label1, "label1");
      this.label1.Name = "label1";
      // 
      // _checkShowLabels
      // 
      resources.ApplyResources(this._checkShowLabels, "_checkShowLabels");
      this.tableLayoutPanel1.SetColumnSpan(this._checkShowLabels, 2);
      this._checkShowLabels.Name = "_checkShowLabels";
      this._checkShowLabels.Properties.AutoWidth = true;
      this._checkShowLabels.Properties.OffText = resources.GetString("_checkShowLabels.Properties.OffText");
      this._checkShowLabels.Properties.OnText = resources.GetString("_checkShowLabels.Properties.OnText");
      this._checkShowLabels.Toggled += new EventHandler(this.OnSwitchToggled);
      // 
      // _checkShow2dMeasures
      // 
      resources.ApplyResources(this._checkShow2dMeasures, "_checkShow2dMeasures");
      this.tableLayoutPanel1.SetColumnSpan(this._checkShow2dMeasures, 2);
      this._checkShow2dMeasures.Name = "_checkShow2dMeasures";
      this._checkShow2dMeasures.Properties.AutoWidth = true;
      this._checkShow2dMeasures.Properties.OffText = resources.GetString("_checkShow2dMeasures.Properties.OffText");
      this._checkShow2dMeasures.Properties.OnText = resources.GetString("_checkShow2dMeasures.Properties.OnText");
      this._checkShow2dMeasures.Toggled += new EventHandler(this.OnSwitchToggled);
      // 
      // _pnlProperties
      // 
      resources.ApplyResources(this._pnlProperties, "_pnlProperties");
      this._pnlProperties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      this._pnlProperties.Controls.Add(this.tableLayoutPanel1);
      this._pnlProperties.Name = "_pnlProperties";
      // 
      // tableLayoutPanel1
      // 
      resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
      this.tableLayoutPanel1.Controls.Add(this.label2, 0, 0);
      this.tableLayoutPanel1.Controls.Add(this._checkShow3dMeasures, 1, 2);
      this.tableLayoutPanel1.Controls.Add(this._checkShow2dMeasures, 1, 3);
      this.tableLayoutPanel1.Controls.Add(this.labelControl3, 0, 3);
      this.tableLayoutPanel1.Controls.Add(this._checkShowLabels, 1, 1);
      this.tableLayoutPanel1.Controls.Add(this._udSize, 1, 0);
      this.tableLayoutPanel1.Controls.Add(this.labelControl2, 0, 2);
      this.tableLayoutPanel1.Controls.Add(this.label4, 2, 0);
      this.tableLayoutPanel1.Controls.Add(this.labelControl1, 0, 1);
      this.tableLayoutPanel1.Name = "tableLayoutPanel1";
      // 
      // label2
      // 
      resources.ApplyResources(this.label2, "label2");
      this.label2.Appearance.Font = ((Font)(resources.GetObject("label2.Appearance.Font")));
      this.label2.Name = "label2";
      // 
      // _checkShow3dMeasures
      // 
      resources.ApplyResources(this._checkShow3dMeasures, "_checkShow3dMeasures");
      this.tableLayoutPanel1.SetColumnSpan(this._checkShow3dMeasures, 2);
      this._checkShow3dMeasures.Name = "_checkShow3dMeasures";
      this._checkShow3dMeasures.Properties.AutoWidth = true;
      this._checkShow3dMeasures.Properties.OffText = resources.GetString("_checkShow3dMeasures.Properties.OffText");
      this._checkShow3dMeasures.Properties.OnText = resources.GetString("_checkShow3dMeasures.Properties.OnText");
      this._checkShow3dMeasures.Toggled += new EventHandler(this.OnSwitchToggled);
      // 
      // labelControl3
      // 
      resources.ApplyResources(this.labelControl3, "labelControl3");
      this.labelControl3.Appearance.Font = ((Font)(resources.GetObject("labelControl3.Appearance.Font")));
      this.labelControl3.Name = "labelControl3";
      // 
      // _udSize
      // 
      resources.ApplyResources(this._udSize, "_udSize");
      this._udSize.Name = "_udSize";
      this._udSize.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("_udSize.Properties.Buttons"))))});
      this._udSize.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Default;
      this._udSize.Properties.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
      this._udSize.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
      this._udSize.Properties.Mask.EditMask = resources.GetString("_udSize.Properties.Mask.EditMask");
      this._udSize.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("_udSize.Properties.Mask.UseMaskAsDisplayFormat")));
      this._udSize.Properties.MaxValue = new decimal(new int[] {
            20,
            0,
            0,
            0});
      this._udSize.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            131072});
      this._udSize.ValueChanged += new EventHandler(this.OnSizeValueChanged);
      // 
      // labelControl2
      // 
      resources.ApplyResources(this.labelControl2, "labelControl2");
      this.labelControl2.Appearance.Font = ((Font)(resources.GetObject("labelControl2.Appearance.Font")));
      this.labelControl2.Name = "labelControl2";
      // 
      // label4
      // 
      resources.ApplyResources(this.label4, "label4");
      this.label4.Name = "label4";
      // 
      // labelControl1
      // 
      resources.ApplyResources(this.labelControl1, "labelControl1");
      this.labelControl1.Appearance.Font = ((Font)(resources.GetObject("labelControl1.Appearance.Font")));
      this.labelControl1.Name = "labelControl1";
      // 
      // MeasurementCategoryCustomizer
      // 
      this.Controls.Add(this._pnlProperties);
      this.Controls.Add(this.label1);
      this.Name = "MeasurementCategoryCustomizer";
      resources.ApplyResources(this, "$this");
      ((ISupportInitialize)(this._checkShowLabels.Properties)).EndInit();
      ((ISupportInitialize)(this._checkShow2dMeasures.Properties)).EndInit();
      ((ISupportInitialize)(this._pnlProperties)).EndInit();
      this._pnlProperties.ResumeLayout(false);
      this.tableLayoutPanel1.ResumeLayout(false);
      this.tableLayoutPanel1.PerformLayout();
      ((ISupportInitialize)(this._checkShow3dMeasures.Properties)).EndInit();
      ((ISupportInitialize)(this._udSize.Properties)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();
    }
  }
}
