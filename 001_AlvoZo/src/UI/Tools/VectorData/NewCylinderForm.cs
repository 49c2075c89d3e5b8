/*
 * Dialog that sizes an existing scene object as a cylinder through AlvoZoNET calls in the
 * VectorDataForm.CategoryName category. Load puts the radius into the spin editor and starts
 * editing the object. Each spin change rescales the object and requests a render. Closing, by OK
 * or any other way, reads the final position and radius into the public properties, then stops the
 * edit and removes the object.
 */
using NetTopologySuite.Geometries;
using AlvoZo.Properties;
using Shared.UI.Forms;
using log4net;
using AlvoZo.NET;
using System;
using System.Windows.Forms;

namespace AlvoZo.UI.Tools.VectorData {
    public class NewCylinderForm : TemplateDialogForm {
        private Point _Position;
        private float _Radius;
        private readonly int _iObjIndex;
        /// <summary>
        /// True while Load sets the spin value, so OnRadiusSpinValueChanged ignores that change and
        /// does not rescale.
        /// </summary>
        private bool _bUpdating;

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.SimpleButton _btnOk;
        private DevExpress.XtraEditors.LabelControl label1;
        private TableLayoutPanel tableLayoutPanel1;
        private DevExpress.XtraEditors.SpinEdit _spinRadius;
        private DevExpress.XtraEditors.LabelControl labelControl1;

        public Point Position { get => _Position; private set => _Position = value; }

        public float Radius { get => _Radius; private set => _Radius = value; }

        /// <summary>
        /// iObjIndex is the object's index in VectorDataForm.CategoryName; every AlvoZoNET call
        /// here uses it.
        /// </summary>
        public NewCylinderForm(int iObjIndex) {
            InitializeComponent();
            _iObjIndex = iObjIndex;
        }

        /// <summary>
        /// Runs on every close, cancel included, so Position and Radius are filled whatever
        /// DialogResult is.
        /// </summary>
        private void OnFormClosing(object sender, FormClosingEventArgs e) {
            try {
                Position = new Point(
                    AlvoZoNET.GetObjectPositionX(_iObjIndex, VectorDataForm.CategoryName),
                    AlvoZoNET.GetObjectPositionY(_iObjIndex, VectorDataForm.CategoryName),
                    AlvoZoNET.GetObjectPositionZ(_iObjIndex, VectorDataForm.CategoryName));
                // The X scale is the diameter, so halving it gives the radius: a scale of 3 gives
                // 1.5.
                Radius = AlvoZoNET.GetObjectScaleX(_iObjIndex, VectorDataForm.CategoryName) / 2.0f;
                AlvoZoNET.StopObjectEdit(0);
                // The object is removed only after its position and scale are read; reversing the
                // order would read a removed object.
                AlvoZoNET.RemoveObject(_iObjIndex, VectorDataForm.CategoryName);
            }
            catch (Exception ex) {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
            }
        }

        private void OnFormLoad(object sender, EventArgs e) {
            try {
                _bUpdating = true;
                // Same halving as at close; the spin limits are 0.01 to 100.
                _spinRadius.Value = Convert.ToDecimal(AlvoZoNET.GetObjectScaleX(_iObjIndex, VectorDataForm.CategoryName) / 2.0f);
                _bUpdating = false;
                // Editing starts only after the spin is set, so that set neither changes nor
                // renders the object.
                AlvoZoNET.StartObjectEdit(_iObjIndex, VectorDataForm.CategoryName);
            }
            catch (Exception ex) {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
            }
        }

        private void OnRadiusSpinValueChanged(object sender, EventArgs e) {
            if (_bUpdating)
                return;
            try {
                var single = Convert.ToSingle(_spinRadius.Value);
                // X and Z become the diameter and Y three times that: radius 1.5 gives a scale of
                // 3, 9, 3.
                AlvoZoNET.SetObjectScale(_iObjIndex, VectorDataForm.CategoryName, single * 2f, single * 6f, single * 2f);
                AlvoZoNET.RequestRender();
            }
            catch (Exception ex) {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
            }
        }

        /// <summary>
        /// Closing also triggers OnFormClosing, which reads back the values and removes the object.
        /// </summary>
        private void OnOkBtnClick(object sender, EventArgs e) {
            DialogResult = DialogResult.OK;
            Close();
        }

        protected override void Dispose(bool disposing) {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// The decimal {1,0,0,131072} has scale 2 and equals 0.01; it is the spin step and minimum,
        /// and 100 is the maximum.
        /// </summary>
        private void InitializeComponent() {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(NewCylinderForm));
            _btnOk = new DevExpress.XtraEditors.SimpleButton();
            label1 = new DevExpress.XtraEditors.LabelControl();
            tableLayoutPanel1 = new TableLayoutPanel();
            _spinRadius = new DevExpress.XtraEditors.SpinEdit();
            labelControl1 = new DevExpress.XtraEditors.LabelControl();
            tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)_spinRadius.Properties).BeginInit();
            SuspendLayout();
            // 
            // _lblDescription
            // 
            _lblDescription.Appearance.Font = (System.Drawing.Font)resources.GetObject("_lblDescription.Appearance.Font");
            resources.ApplyResources(_lblDescription, "_lblDescription");
            _hlpProvider.SetShowHelp(_lblDescription, (bool)resources.GetObject("_lblDescription.ShowHelp"));
            // 
            // _lblTitle
            // 
            _lblTitle.Appearance.Font = (System.Drawing.Font)resources.GetObject("_lblTitle.Appearance.Font");
            _hlpProvider.SetShowHelp(_lblTitle, (bool)resources.GetObject("_lblTitle.ShowHelp"));
            resources.ApplyResources(_lblTitle, "_lblTitle");
            // 
            // _btnOk
            // 
            resources.ApplyResources(_btnOk, "_btnOk");
            _btnOk.Name = "_btnOk";
            _hlpProvider.SetShowHelp(_btnOk, (bool)resources.GetObject("_btnOk.ShowHelp"));
            _btnOk.Click += new EventHandler(OnOkBtnClick);
            // 
            // label1
            // 
            resources.ApplyResources(label1, "label1");
            label1.Appearance.Font = (System.Drawing.Font)resources.GetObject("label1.Appearance.Font");
            label1.Name = "label1";
            _hlpProvider.SetShowHelp(label1, (bool)resources.GetObject("label1.ShowHelp"));
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(tableLayoutPanel1, "tableLayoutPanel1");
            tableLayoutPanel1.Controls.Add(label1, 0, 0);
            tableLayoutPanel1.Controls.Add(_spinRadius, 1, 0);
            tableLayoutPanel1.Controls.Add(labelControl1, 2, 0);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            _hlpProvider.SetShowHelp(tableLayoutPanel1, (bool)resources.GetObject("tableLayoutPanel1.ShowHelp"));
            // 
            // _spinRadius
            // 
            resources.ApplyResources(_spinRadius, "_spinRadius");
            _spinRadius.Name = "_spinRadius";
            _spinRadius.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton((DevExpress.XtraEditors.Controls.ButtonPredefines)resources.GetObject("_spinRadius.Properties.Buttons"))
            });
            _spinRadius.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Default;
            _spinRadius.Properties.Increment = new decimal(new int[] { 1, 0, 0, 131072 });
            _spinRadius.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
            _spinRadius.Properties.Mask.EditMask = resources.GetString("_spinRadius.Properties.Mask.EditMask");
            _spinRadius.Properties.Mask.UseMaskAsDisplayFormat = (bool)resources.GetObject("_spinRadius.Properties.Mask.UseMaskAsDisplayFormat");
            _spinRadius.Properties.MaxValue = new decimal(new int[] { 100, 0, 0, 0 });
            _spinRadius.Properties.MinValue = new decimal(new int[] { 1, 0, 0, 131072 });
            _hlpProvider.SetShowHelp(_spinRadius, (bool)resources.GetObject("_spinRadius.ShowHelp"));
            _spinRadius.EditValueChanged += new EventHandler(OnRadiusSpinValueChanged);
            // 
            // labelControl1
            // 
            resources.ApplyResources(labelControl1, "labelControl1");
            labelControl1.Name = "labelControl1";
            // 
            // NewCylinderForm
            // 
            AcceptButton = _btnOk;
            AutoScaleMode = AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            Controls.Add(tableLayoutPanel1);
            Controls.Add(_btnOk);
            Name = "NewCylinderForm";
            _hlpProvider.SetShowHelp(this, (bool)resources.GetObject("$this.ShowHelp"));
            FormClosing += new FormClosingEventHandler(OnFormClosing);
            Load += new EventHandler(OnFormLoad);
            Controls.SetChildIndex(_btnOk, 0);
            Controls.SetChildIndex(tableLayoutPanel1, 0);
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)_spinRadius.Properties).EndInit();
            ResumeLayout(false);
        }
    }
}
