/*
 * A modal dialog where the user chooses an object type, its placement mode, colour, size and
 * insert offset, with defaults taken from the shared TemplateToolControl.Project. The constructor
 * fills the type list, restores the last placement mode, offset, colour and type from that
 * project, and the type-change handler then loads or locks the size spinners for the chosen type.
 * Pressing the insert button writes the choices back to the same project object, sets DialogResult
 * to OK and closes the form. Callers can also read the choices through the public getters, which
 * read the controls directly.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using AlvoZo.UI.Forms;
using AlvoZo.XML.Projects;
using AlvoZo.XML.Tools;
using Shared.UI.Forms;
using ObjectInsertMode = AlvoZo.XML.Projects.AlvoZoProject.ObjectInsertMode;

namespace AlvoZo.UI.Tools.Objects
{
	/// <summary>
	/// Dialog form built on TemplateDialogForm. Its state lives in the editor controls and in
	/// TemplateToolControl.Project, which it reads on construction and writes on insert.
	/// </summary>
	[ComVisible(false)]
	public class InsertForm : TemplateDialogForm
	{
		private string _source;
		private readonly ObjectSettings _settings;
        /// <summary>
        /// While this is non-null, OnFormClosing cancels every close request, including the Close
        /// call made by the insert button.
        /// </summary>
        private System.Threading.Thread _threadImport;

	    /// <summary>
		/// Erforderliche Designervariable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private GroupControl _grpPlacement;
		private CheckEdit _radioPlacementAlongLine;
		private CheckEdit _radioPlacementFrontCamera;
		private GroupControl _grpProperties;
		private SimpleButton _btnInsert;
		private LabelControl label1;
		private LabelControl label7;
		private LabelControl label6;
		private LabelControl label5;
		private LabelControl label4;
		private LabelControl label3;
		private LabelControl label2;
		private GroupControl _grpType;
		private ComboBoxEdit _comboType;
		private CheckEdit _radioPlacementAtPoint;
		private TableLayoutPanel tableLayoutPanel1;
		private TableLayoutPanel tableLayoutPanel2;
		private LabelControl label8;
		private TableLayoutPanel tableLayoutPanel3;
		private CheckEdit _radioPlacementAtPointWithOffset;
		private ColorPickEdit _ceColor;
		private SpinEdit _udOffset;
		private SpinEdit _udHeight;
		private SpinEdit _udDepth;
		private SpinEdit _udWidth;
		private DevExpress.XtraSplashScreen.SplashScreenManager _mgrSplash;

		/// <summary>
		/// The radios are checked in a fixed order, and the first checked one wins. When none of
		/// the first three is checked, the result is AtSelectedPointWithOffset, so that mode is
		/// also what an empty selection yields.
		/// </summary>
		public ObjectInsertMode InsertMode
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				if (_radioPlacementFrontCamera.Checked) return ObjectInsertMode.FrontCamera;
				if (_radioPlacementAlongLine.Checked) return ObjectInsertMode.AlongSelectedMeasurementTrackline;
				if (_radioPlacementAtPoint.Checked) return ObjectInsertMode.AtSelectedPoint;
				return ObjectInsertMode.AtSelectedPointWithOffset;
			}
		}

	    /// <summary>
	    /// 3D model types always report white, whatever the colour picker shows. Every other type
	    /// returns the picker colour, including its alpha.
	    /// </summary>
	    public Color ObjectColor
	    {
	        [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ObjectType != ObjectSettings.ObjectWrapper.ObjectType3dModel ? _ceColor.Color : Color.White;
            }
	    }

	    /// <summary>
	    /// The spinner's decimal value is narrowed to float, so fractional steps such as 0.1 come
	    /// back as the nearest float.
	    /// </summary>
	    public float ObjectWidth
	    {
	        [MethodImpl(MethodImplOptions.NoInlining)]
	        get { return (float)Convert.ToDecimal(_udWidth.Value); }
	    }

        public float ObjectDepth
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return (float)Convert.ToDecimal(_udDepth.Value); }
        }

        public float ObjectHeight
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return (float)Convert.ToDecimal(_udHeight.Value); }
        }

        /// <summary>
        /// Reads the numeric code stored in the selected TypeWrapper. The cast assumes the combo
        /// holds only TypeWrapper items, which both constructors ensure.
        /// </summary>
        public int ObjectType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            { 
                var item = (TypeWrapper) _comboType.SelectedItem;
                return item.Type;
            }
        }

        /// <summary>
        /// Same decimal-to-float narrowing as the size getters, applied to the offset spinner.
        /// </summary>
        public float InsertOffset
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            { 
                return (float)Convert.ToDecimal(_udOffset.Value);
            }
        }

        public string Source
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _source; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            private set { _source = value; }
        }

        /// <summary>
        /// Builds the dialog from the project's last-used settings. The order of steps matters: the
        /// type list must exist before a stored type can be matched and selected.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public InsertForm(ObjectSettings settings)
		{
			InitializeComponent();

		    _settings = settings;

            // Items appear in the order added, so the list shows 0, 2, 1, 3, 4, 5 and not numeric
            // order. Index 0, the fallback used further down, is always type 0.
            _comboType.Properties.Items.Add(new TypeWrapper(0));
            _comboType.Properties.Items.Add(new TypeWrapper(2));
            _comboType.Properties.Items.Add(new TypeWrapper(1));
            _comboType.Properties.Items.Add(new TypeWrapper(3));
            _comboType.Properties.Items.Add(new TypeWrapper(4));
            _comboType.Properties.Items.Add(new TypeWrapper(5));

            // The extra type codes are added only when this feature check passes. Without it, a
            // project whose stored type is one of them falls back to index 0 below.
            if (Program.LicenseClient.CheckFeature("370_CalleTo 3D Advanced", false))
            {
                _comboType.Properties.Items.Add(new TypeWrapper(16));
                _comboType.Properties.Items.Add(new TypeWrapper(17));
                _comboType.Properties.Items.Add(new TypeWrapper(18));
                _comboType.Properties.Items.Add(new TypeWrapper(19));
                _comboType.Properties.Items.Add(new TypeWrapper(20));
                _comboType.Properties.Items.Add(new TypeWrapper(21));
                _comboType.Properties.Items.Add(new TypeWrapper(22));
                _comboType.Properties.Items.Add(new TypeWrapper(23));
                _comboType.Properties.Items.Add(new TypeWrapper(24));

                _comboType.Properties.Items.Add(new TypeWrapper(10));
                _comboType.Properties.Items.Add(new TypeWrapper(11));
                _comboType.Properties.Items.Add(new TypeWrapper(12));
                _comboType.Properties.Items.Add(new TypeWrapper(25));
                _comboType.Properties.Items.Add(new TypeWrapper(26));
                _comboType.Properties.Items.Add(new TypeWrapper(27));
                _comboType.Properties.Items.Add(new TypeWrapper(28));
                _comboType.Properties.Items.Add(new TypeWrapper(29));
                _comboType.Properties.Items.Add(new TypeWrapper(30));
                _comboType.Properties.Items.Add(new TypeWrapper(31));
                _comboType.Properties.Items.Add(new TypeWrapper(32));
                _comboType.Properties.Items.Add(new TypeWrapper(33));
                _comboType.Properties.Items.Add(new TypeWrapper(34));
                _comboType.Properties.Items.Add(new TypeWrapper(35));
                _comboType.Properties.Items.Add(new TypeWrapper(36));
                _comboType.Properties.Items.Add(new TypeWrapper(37));
                _comboType.Properties.Items.Add(new TypeWrapper(38));
                _comboType.Properties.Items.Add(new TypeWrapper(39));
                _comboType.Properties.Items.Add(new TypeWrapper(40));
                _comboType.Properties.Items.Add(new TypeWrapper(41));
            }

            // Each radio is set by comparing with the stored mode. All four share RadioGroupIndex
            // 0, so at most one ends up checked.
            _radioPlacementFrontCamera.Checked = TemplateToolControl.Project.InsertMode == ObjectInsertMode.FrontCamera;
            _radioPlacementAlongLine.Checked = TemplateToolControl.Project.InsertMode ==
                                               ObjectInsertMode.AlongSelectedMeasurementTrackline;
            _radioPlacementAtPoint.Checked = TemplateToolControl.Project.InsertMode ==
                                             ObjectInsertMode.AtSelectedPoint;
            _radioPlacementAtPointWithOffset.Checked = TemplateToolControl.Project.InsertMode ==
                                                       ObjectInsertMode.AtSelectedPointWithOffset;

		    // The stored offset is replaced by MinValue only when the spinner has a real range
		    // (MinValue differs from MaxValue) and the value lies outside it. For example, with a
		    // range of 0 to 5, a stored 7 becomes 0. When MinValue equals MaxValue the check is
		    // skipped and the stored value is used as is.
		    if (_udOffset.Properties.MinValue != _udOffset.Properties.MaxValue &&
		        (Convert.ToDecimal(TemplateToolControl.Project.InsertOffset) < _udOffset.Properties.MinValue ||
		        Convert.ToDecimal(TemplateToolControl.Project.InsertOffset) > _udOffset.Properties.MaxValue))
		    {
		        _udOffset.Value = _udOffset.Properties.MinValue;
		    }
		    else
		    {
                _udOffset.Value = Convert.ToDecimal(TemplateToolControl.Project.InsertOffset);
            }

            // The three-argument Color.FromArgb gives an opaque colour, so any alpha saved earlier
            // is not restored here.
            _ceColor.Color = Color.FromArgb(TemplateToolControl.Project.ColorRed, TemplateToolControl.Project.ColorGreen, TemplateToolControl.Project.ColorBlue);

		    try
		    {
                // Looks for the list entry whose code equals the stored type. The handler wired to
                // SelectedIndexChanged in InitializeComponent then sets the size spinners for that
                // type.
                var t = _comboType.Properties.Items.OfType<TypeWrapper>().FirstOrDefault(x => x.Type == TemplateToolControl.Project.ObjectType);
		        if (t != null)
		        {
		            _comboType.SelectedItem = t;
		        }
		        else
		        {
                    _comboType.SelectedIndex = 0;
                }
		    }
		    catch (Exception)
		    {
		        _comboType.SelectedIndex = 0;
		    }
		}

        /// <summary>
        /// Opens the dialog for an object that already exists. The base constructor runs first,
        /// then its type, colour, size and offset are overwritten with the given values, and the
        /// type group is disabled so the type cannot change.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
		public InsertForm(int iType, float fDimX, float fDimY, float fDimZ, int iRed, int iGreen, int iBlue, int iAlpha, ObjectSettings settings) : this(settings)
		{
			_grpType.Enabled = false;
			// Selects the entry whose code equals iType. When no entry matches, the selection made
			// by the base constructor stays.
			foreach (var item in _comboType.Properties.Items)
			{
			    var cast = (TypeWrapper) item;

                if (cast.Type == iType)
			    {
                    _comboType.SelectedItem = item;
                    break;
			    }
			}

            // Repeats the placement setup from the base constructor, reading the same project
            // value.
            _radioPlacementFrontCamera.Checked = TemplateToolControl.Project.InsertMode == ObjectInsertMode.FrontCamera;
            _radioPlacementAlongLine.Checked = TemplateToolControl.Project.InsertMode ==
                                               ObjectInsertMode.AlongSelectedMeasurementTrackline;
            _radioPlacementAtPoint.Checked = TemplateToolControl.Project.InsertMode ==
                                             ObjectInsertMode.AtSelectedPoint;
            _radioPlacementAtPointWithOffset.Checked = TemplateToolControl.Project.InsertMode ==
                                                       ObjectInsertMode.AtSelectedPointWithOffset;
			// Unlike the base constructor, this keeps the caller's alpha.
			_ceColor.Color = Color.FromArgb(iAlpha, iRed, iGreen, iBlue);
			// Axis mapping used throughout the form: X goes to depth, Y to width and Z to height.
			// These values are set after the type selection, so they replace whatever the
			// type-change handler loaded.
			_udDepth.Value = Convert.ToDecimal(fDimX);
			_udWidth.Value = Convert.ToDecimal(fDimY);
			_udHeight.Value = Convert.ToDecimal(fDimZ);
            // Same offset range check as in the base constructor.
            if (_udOffset.Properties.MinValue != _udOffset.Properties.MaxValue &&
                (Convert.ToDecimal(TemplateToolControl.Project.InsertOffset) < _udOffset.Properties.MinValue ||
                Convert.ToDecimal(TemplateToolControl.Project.InsertOffset) > _udOffset.Properties.MaxValue))
            {
                _udOffset.Value = _udOffset.Properties.MinValue;
            }
            else
            {
                _udOffset.Value = Convert.ToDecimal(TemplateToolControl.Project.InsertOffset);
            }
		}

        /// <summary>
        /// Blocks closing while an import thread reference is held.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
	    private void OnFormClosing(object sender, FormClosingEventArgs e)
        {
            e.Cancel = _threadImport != null;
        }

        /// <summary>
        /// Saves every choice into TemplateToolControl.Project, so the next dialog opens with these
        /// values, then accepts the dialog.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
	    private void OnInsertBtnClick(object sender, EventArgs e)
	    {
	        var item = (TypeWrapper) _comboType.SelectedItem;

            TemplateToolControl.Project.ObjectType = item.Type;

            // These tests run in a different order than in the InsertMode getter. The results only
            // agree because the shared radio group lets at most one radio be checked.
            if (_radioPlacementFrontCamera.Checked)
            {
                TemplateToolControl.Project.InsertMode = ObjectInsertMode.FrontCamera;
            }
            else if (_radioPlacementAtPoint.Checked)
            {
                TemplateToolControl.Project.InsertMode = ObjectInsertMode.AtSelectedPoint;
            }
            else if (_radioPlacementAlongLine.Checked)
            {
                TemplateToolControl.Project.InsertMode = ObjectInsertMode.AlongSelectedMeasurementTrackline;
            }
            else
            {
                TemplateToolControl.Project.InsertMode = ObjectInsertMode.AtSelectedPointWithOffset;
            }

	        // Sizes are written back only for codes 0 to 5, the types whose spinners the user can
	        // edit. For every other type the project's stored sizes stay unchanged.
	        switch (item.Type)
	        {
	            case 0:
	            case 1:
	            case 2:
	            case 3:
	            case 4:
	            case 5:
                    TemplateToolControl.Project.DimensionX = Convert.ToSingle(_udDepth.Value);
                    TemplateToolControl.Project.DimensionY = Convert.ToSingle(_udWidth.Value);
                    TemplateToolControl.Project.DimensionZ = Convert.ToSingle(_udHeight.Value);
	                break;
                default:
	                break;
	        }
            
	        // Alpha is stored as well, although the base constructor does not read it back.
	        TemplateToolControl.Project.ColorRed = _ceColor.Color.R;
	        TemplateToolControl.Project.ColorGreen = _ceColor.Color.G;
	        TemplateToolControl.Project.ColorBlue = _ceColor.Color.B;
            TemplateToolControl.Project.ColorAlpha = _ceColor.Color.A;

            // The offset is saved whatever placement mode is chosen.
            TemplateToolControl.Project.InsertOffset = Convert.ToSingle(_udOffset.Value);

            // Setting DialogResult before Close lets the caller tell an insert apart from a
            // cancel.
            DialogResult = DialogResult.OK;
            Close();
	    }

        /// <summary>
        /// Sets the size spinners for the newly selected type. Codes 0 to 5 are editable and show
        /// the project's last sizes. Code 9 is locked at 1 × 1 × 1. Every other code asks
        /// ObjectsForm.SetObjectDimensions for fixed sizes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
	    private void OnSelectedTypeIndexChanged(object sender, EventArgs e)
        {
            // The null check covers a cleared selection, since the cast below needs an item.
            if (_comboType.SelectedItem != null) 
            {
                var selectedItem = (TypeWrapper) _comboType.SelectedItem;
                switch (selectedItem.Type)
                {
                    case 0:
                    case 1:
                    case 2:
                    case 3:
                    case 4:
                    case 5:
                        _udDepth.Enabled = _udHeight.Enabled = _udWidth.Enabled = true;
                        _udDepth.Value = Convert.ToDecimal(TemplateToolControl.Project.DimensionX);
	                    _udWidth.Value = Convert.ToDecimal(TemplateToolControl.Project.DimensionY);
	                    _udHeight.Value = Convert.ToDecimal(TemplateToolControl.Project.DimensionZ);
                        break;
                    // Code 9 is given a fixed size of 1 on every axis, and the spinners are
                    // disabled.
                    case 9:
                        _udDepth.Enabled = _udHeight.Enabled = _udWidth.Enabled = false;
                        _udWidth.Value = 1;
	                    _udHeight.Value = 1;
	                    _udDepth.Value = 1;
                        break;
                    default:
                        // A temporary wrapper carries only the type code into SetObjectDimensions,
                        // which fills in the sizes.
                        var ow = new ObjectSettings.ObjectWrapper()
                        {
                            Type = selectedItem.Type
                        };

                        // Only when SetObjectDimensions returns true are the spinners locked and
                        // filled. When it returns false, they keep their previous values and
                        // enabled state.
                        if (ObjectsForm.SetObjectDimensions(ow))
                        {
                            _udDepth.Enabled = _udHeight.Enabled = _udWidth.Enabled = false;
                            _udWidth.Value = Convert.ToDecimal(ow.DimensionY);
	                        _udHeight.Value = Convert.ToDecimal(ow.DimensionZ);
	                        _udDepth.Value = Convert.ToDecimal(ow.DimensionX);
                        }
	                    break;
                }
            }
        }

        /// <summary>
		/// Die verwendeten Ressourcen bereinigen.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void Dispose(bool disposing)
		{
			// Only the designer container is disposed here. The base class handles the rest.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Vom Windows Form-Designer generierter Code
		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung.
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InsertForm));
            this._grpPlacement = new DevExpress.XtraEditors.GroupControl();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this._radioPlacementFrontCamera = new DevExpress.XtraEditors.CheckEdit();
            this._udOffset = new DevExpress.XtraEditors.SpinEdit();
            this._radioPlacementAlongLine = new DevExpress.XtraEditors.CheckEdit();
            this.label8 = new DevExpress.XtraEditors.LabelControl();
            this._radioPlacementAtPoint = new DevExpress.XtraEditors.CheckEdit();
            this._radioPlacementAtPointWithOffset = new DevExpress.XtraEditors.CheckEdit();
            this._grpProperties = new DevExpress.XtraEditors.GroupControl();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.label1 = new DevExpress.XtraEditors.LabelControl();
            this.label7 = new DevExpress.XtraEditors.LabelControl();
            this._udHeight = new DevExpress.XtraEditors.SpinEdit();
            this.label6 = new DevExpress.XtraEditors.LabelControl();
            this._ceColor = new DevExpress.XtraEditors.ColorPickEdit();
            this.label5 = new DevExpress.XtraEditors.LabelControl();
            this._udDepth = new DevExpress.XtraEditors.SpinEdit();
            this.label2 = new DevExpress.XtraEditors.LabelControl();
            this._udWidth = new DevExpress.XtraEditors.SpinEdit();
            this.label3 = new DevExpress.XtraEditors.LabelControl();
            this.label4 = new DevExpress.XtraEditors.LabelControl();
            this._btnInsert = new DevExpress.XtraEditors.SimpleButton();
            this._grpType = new DevExpress.XtraEditors.GroupControl();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this._comboType = new DevExpress.XtraEditors.ComboBoxEdit();
            this._mgrSplash = new DevExpress.XtraSplashScreen.SplashScreenManager(this, typeof(global::AlvoZo.UI.Forms.DefaultWaitForm), true, true);
            ((System.ComponentModel.ISupportInitialize)(this._grpPlacement)).BeginInit();
            this._grpPlacement.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._radioPlacementFrontCamera.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._udOffset.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._radioPlacementAlongLine.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._radioPlacementAtPoint.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._radioPlacementAtPointWithOffset.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._grpProperties)).BeginInit();
            this._grpProperties.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._udHeight.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._ceColor.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._udDepth.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._udWidth.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._grpType)).BeginInit();
            this._grpType.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._comboType.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // _lblDescription
            // 
            resources.ApplyResources(this._lblDescription, "_lblDescription");
            this._lblDescription.Appearance.DisabledImage = ((System.Drawing.Image)(resources.GetObject("_lblDescription.Appearance.DisabledImage")));
            this._lblDescription.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("_lblDescription.Appearance.Font")));
            this._lblDescription.Appearance.FontSizeDelta = ((int)(resources.GetObject("_lblDescription.Appearance.FontSizeDelta")));
            this._lblDescription.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("_lblDescription.Appearance.FontStyleDelta")));
            this._lblDescription.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("_lblDescription.Appearance.GradientMode")));
            this._lblDescription.Appearance.HoverImage = ((System.Drawing.Image)(resources.GetObject("_lblDescription.Appearance.HoverImage")));
            this._lblDescription.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("_lblDescription.Appearance.Image")));
            this._lblDescription.Appearance.PressedImage = ((System.Drawing.Image)(resources.GetObject("_lblDescription.Appearance.PressedImage")));
            this._hlpProvider.SetHelpKeyword(this._lblDescription, resources.GetString("_lblDescription.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._lblDescription, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_lblDescription.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._lblDescription, resources.GetString("_lblDescription.HelpString"));
            this._hlpProvider.SetShowHelp(this._lblDescription, ((bool)(resources.GetObject("_lblDescription.ShowHelp"))));
            // 
            // _lblTitle
            // 
            resources.ApplyResources(this._lblTitle, "_lblTitle");
            this._lblTitle.Appearance.DisabledImage = ((System.Drawing.Image)(resources.GetObject("_lblTitle.Appearance.DisabledImage")));
            this._lblTitle.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("_lblTitle.Appearance.Font")));
            this._lblTitle.Appearance.FontSizeDelta = ((int)(resources.GetObject("_lblTitle.Appearance.FontSizeDelta")));
            this._lblTitle.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("_lblTitle.Appearance.FontStyleDelta")));
            this._lblTitle.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("_lblTitle.Appearance.GradientMode")));
            this._lblTitle.Appearance.HoverImage = ((System.Drawing.Image)(resources.GetObject("_lblTitle.Appearance.HoverImage")));
            this._lblTitle.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("_lblTitle.Appearance.Image")));
            this._lblTitle.Appearance.PressedImage = ((System.Drawing.Image)(resources.GetObject("_lblTitle.Appearance.PressedImage")));
            this._hlpProvider.SetHelpKeyword(this._lblTitle, resources.GetString("_lblTitle.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._lblTitle, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_lblTitle.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._lblTitle, resources.GetString("_lblTitle.HelpString"));
            this._hlpProvider.SetShowHelp(this._lblTitle, ((bool)(resources.GetObject("_lblTitle.ShowHelp"))));
            // 
            // _hlpProvider
            // 
            resources.ApplyResources(this._hlpProvider, "_hlpProvider");
            // 
            // _grpPlacement
            // 
            resources.ApplyResources(this._grpPlacement, "_grpPlacement");
            this._grpPlacement.Controls.Add(this.tableLayoutPanel1);
            this._hlpProvider.SetHelpKeyword(this._grpPlacement, resources.GetString("_grpPlacement.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._grpPlacement, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_grpPlacement.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._grpPlacement, resources.GetString("_grpPlacement.HelpString"));
            this._grpPlacement.Name = "_grpPlacement";
            this._hlpProvider.SetShowHelp(this._grpPlacement, ((bool)(resources.GetObject("_grpPlacement.ShowHelp"))));
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this._radioPlacementFrontCamera, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this._udOffset, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this._radioPlacementAlongLine, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.label8, 2, 3);
            this.tableLayoutPanel1.Controls.Add(this._radioPlacementAtPoint, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this._radioPlacementAtPointWithOffset, 0, 3);
            this._hlpProvider.SetHelpKeyword(this.tableLayoutPanel1, resources.GetString("tableLayoutPanel1.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this.tableLayoutPanel1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("tableLayoutPanel1.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this.tableLayoutPanel1, resources.GetString("tableLayoutPanel1.HelpString"));
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this._hlpProvider.SetShowHelp(this.tableLayoutPanel1, ((bool)(resources.GetObject("tableLayoutPanel1.ShowHelp"))));
            // 
            // _radioPlacementFrontCamera
            // 
            resources.ApplyResources(this._radioPlacementFrontCamera, "_radioPlacementFrontCamera");
            this._hlpProvider.SetHelpKeyword(this._radioPlacementFrontCamera, resources.GetString("_radioPlacementFrontCamera.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._radioPlacementFrontCamera, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_radioPlacementFrontCamera.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._radioPlacementFrontCamera, resources.GetString("_radioPlacementFrontCamera.HelpString"));
            this._radioPlacementFrontCamera.Name = "_radioPlacementFrontCamera";
            this._radioPlacementFrontCamera.Properties.AccessibleDescription = resources.GetString("_radioPlacementFrontCamera.Properties.AccessibleDescription");
            this._radioPlacementFrontCamera.Properties.AccessibleName = resources.GetString("_radioPlacementFrontCamera.Properties.AccessibleName");
            this._radioPlacementFrontCamera.Properties.AutoHeight = ((bool)(resources.GetObject("_radioPlacementFrontCamera.Properties.AutoHeight")));
            this._radioPlacementFrontCamera.Properties.AutoWidth = true;
            this._radioPlacementFrontCamera.Properties.Caption = resources.GetString("_radioPlacementFrontCamera.Properties.Caption");
            this._radioPlacementFrontCamera.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this._radioPlacementFrontCamera.Properties.DisplayValueChecked = resources.GetString("_radioPlacementFrontCamera.Properties.DisplayValueChecked");
            this._radioPlacementFrontCamera.Properties.DisplayValueGrayed = resources.GetString("_radioPlacementFrontCamera.Properties.DisplayValueGrayed");
            this._radioPlacementFrontCamera.Properties.DisplayValueUnchecked = resources.GetString("_radioPlacementFrontCamera.Properties.DisplayValueUnchecked");
            this._radioPlacementFrontCamera.Properties.RadioGroupIndex = 0;
            this._hlpProvider.SetShowHelp(this._radioPlacementFrontCamera, ((bool)(resources.GetObject("_radioPlacementFrontCamera.ShowHelp"))));
            this._radioPlacementFrontCamera.TabStop = false;
            // 
            // _udOffset
            // 
            resources.ApplyResources(this._udOffset, "_udOffset");
            this._hlpProvider.SetHelpKeyword(this._udOffset, resources.GetString("_udOffset.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._udOffset, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_udOffset.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._udOffset, resources.GetString("_udOffset.HelpString"));
            this._udOffset.Name = "_udOffset";
            this._udOffset.Properties.AccessibleDescription = resources.GetString("_udOffset.Properties.AccessibleDescription");
            this._udOffset.Properties.AccessibleName = resources.GetString("_udOffset.Properties.AccessibleName");
            this._udOffset.Properties.AutoHeight = ((bool)(resources.GetObject("_udOffset.Properties.AutoHeight")));
            this._udOffset.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("_udOffset.Properties.Buttons"))))});
            this._udOffset.Properties.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this._udOffset.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
            this._udOffset.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("_udOffset.Properties.Mask.AutoComplete")));
            this._udOffset.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("_udOffset.Properties.Mask.BeepOnError")));
            this._udOffset.Properties.Mask.EditMask = resources.GetString("_udOffset.Properties.Mask.EditMask");
            this._udOffset.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("_udOffset.Properties.Mask.IgnoreMaskBlank")));
            this._udOffset.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("_udOffset.Properties.Mask.MaskType")));
            this._udOffset.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("_udOffset.Properties.Mask.PlaceHolder")));
            this._udOffset.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("_udOffset.Properties.Mask.SaveLiteral")));
            this._udOffset.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("_udOffset.Properties.Mask.ShowPlaceHolders")));
            this._udOffset.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("_udOffset.Properties.Mask.UseMaskAsDisplayFormat")));
            this._udOffset.Properties.NullValuePrompt = resources.GetString("_udOffset.Properties.NullValuePrompt");
            this._udOffset.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("_udOffset.Properties.NullValuePromptShowForEmptyValue")));
            this._hlpProvider.SetShowHelp(this._udOffset, ((bool)(resources.GetObject("_udOffset.ShowHelp"))));
            // 
            // _radioPlacementAlongLine
            // 
            resources.ApplyResources(this._radioPlacementAlongLine, "_radioPlacementAlongLine");
            this._hlpProvider.SetHelpKeyword(this._radioPlacementAlongLine, resources.GetString("_radioPlacementAlongLine.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._radioPlacementAlongLine, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_radioPlacementAlongLine.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._radioPlacementAlongLine, resources.GetString("_radioPlacementAlongLine.HelpString"));
            this._radioPlacementAlongLine.Name = "_radioPlacementAlongLine";
            this._radioPlacementAlongLine.Properties.AccessibleDescription = resources.GetString("_radioPlacementAlongLine.Properties.AccessibleDescription");
            this._radioPlacementAlongLine.Properties.AccessibleName = resources.GetString("_radioPlacementAlongLine.Properties.AccessibleName");
            this._radioPlacementAlongLine.Properties.AutoHeight = ((bool)(resources.GetObject("_radioPlacementAlongLine.Properties.AutoHeight")));
            this._radioPlacementAlongLine.Properties.AutoWidth = true;
            this._radioPlacementAlongLine.Properties.Caption = resources.GetString("_radioPlacementAlongLine.Properties.Caption");
            this._radioPlacementAlongLine.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this._radioPlacementAlongLine.Properties.DisplayValueChecked = resources.GetString("_radioPlacementAlongLine.Properties.DisplayValueChecked");
            this._radioPlacementAlongLine.Properties.DisplayValueGrayed = resources.GetString("_radioPlacementAlongLine.Properties.DisplayValueGrayed");
            this._radioPlacementAlongLine.Properties.DisplayValueUnchecked = resources.GetString("_radioPlacementAlongLine.Properties.DisplayValueUnchecked");
            this._radioPlacementAlongLine.Properties.RadioGroupIndex = 0;
            this._hlpProvider.SetShowHelp(this._radioPlacementAlongLine, ((bool)(resources.GetObject("_radioPlacementAlongLine.ShowHelp"))));
            this._radioPlacementAlongLine.TabStop = false;
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this._hlpProvider.SetHelpKeyword(this.label8, resources.GetString("label8.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this.label8, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label8.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this.label8, resources.GetString("label8.HelpString"));
            this.label8.Name = "label8";
            this._hlpProvider.SetShowHelp(this.label8, ((bool)(resources.GetObject("label8.ShowHelp"))));
            // 
            // _radioPlacementAtPoint
            // 
            resources.ApplyResources(this._radioPlacementAtPoint, "_radioPlacementAtPoint");
            this._hlpProvider.SetHelpKeyword(this._radioPlacementAtPoint, resources.GetString("_radioPlacementAtPoint.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._radioPlacementAtPoint, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_radioPlacementAtPoint.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._radioPlacementAtPoint, resources.GetString("_radioPlacementAtPoint.HelpString"));
            this._radioPlacementAtPoint.Name = "_radioPlacementAtPoint";
            this._radioPlacementAtPoint.Properties.AccessibleDescription = resources.GetString("_radioPlacementAtPoint.Properties.AccessibleDescription");
            this._radioPlacementAtPoint.Properties.AccessibleName = resources.GetString("_radioPlacementAtPoint.Properties.AccessibleName");
            this._radioPlacementAtPoint.Properties.AutoHeight = ((bool)(resources.GetObject("_radioPlacementAtPoint.Properties.AutoHeight")));
            this._radioPlacementAtPoint.Properties.AutoWidth = true;
            this._radioPlacementAtPoint.Properties.Caption = resources.GetString("_radioPlacementAtPoint.Properties.Caption");
            this._radioPlacementAtPoint.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this._radioPlacementAtPoint.Properties.DisplayValueChecked = resources.GetString("_radioPlacementAtPoint.Properties.DisplayValueChecked");
            this._radioPlacementAtPoint.Properties.DisplayValueGrayed = resources.GetString("_radioPlacementAtPoint.Properties.DisplayValueGrayed");
            this._radioPlacementAtPoint.Properties.DisplayValueUnchecked = resources.GetString("_radioPlacementAtPoint.Properties.DisplayValueUnchecked");
            this._radioPlacementAtPoint.Properties.RadioGroupIndex = 0;
            this._hlpProvider.SetShowHelp(this._radioPlacementAtPoint, ((bool)(resources.GetObject("_radioPlacementAtPoint.ShowHelp"))));
            this._radioPlacementAtPoint.TabStop = false;
            // 
            // _radioPlacementAtPointWithOffset
            // 
            resources.ApplyResources(this._radioPlacementAtPointWithOffset, "_radioPlacementAtPointWithOffset");
            this._hlpProvider.SetHelpKeyword(this._radioPlacementAtPointWithOffset, resources.GetString("_radioPlacementAtPointWithOffset.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._radioPlacementAtPointWithOffset, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_radioPlacementAtPointWithOffset.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._radioPlacementAtPointWithOffset, resources.GetString("_radioPlacementAtPointWithOffset.HelpString"));
            this._radioPlacementAtPointWithOffset.Name = "_radioPlacementAtPointWithOffset";
            this._radioPlacementAtPointWithOffset.Properties.AccessibleDescription = resources.GetString("_radioPlacementAtPointWithOffset.Properties.AccessibleDescription");
            this._radioPlacementAtPointWithOffset.Properties.AccessibleName = resources.GetString("_radioPlacementAtPointWithOffset.Properties.AccessibleName");
            this._radioPlacementAtPointWithOffset.Properties.AutoHeight = ((bool)(resources.GetObject("_radioPlacementAtPointWithOffset.Properties.AutoHeight")));
            this._radioPlacementAtPointWithOffset.Properties.AutoWidth = true;
            this._radioPlacementAtPointWithOffset.Properties.Caption = resources.GetString("_radioPlacementAtPointWithOffset.Properties.Caption");
            this._radioPlacementAtPointWithOffset.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this._radioPlacementAtPointWithOffset.Properties.DisplayValueChecked = resources.GetString("_radioPlacementAtPointWithOffset.Properties.DisplayValueChecked");
            this._radioPlacementAtPointWithOffset.Properties.DisplayValueGrayed = resources.GetString("_radioPlacementAtPointWithOffset.Properties.DisplayValueGrayed");
            this._radioPlacementAtPointWithOffset.Properties.DisplayValueUnchecked = resources.GetString("_radioPlacementAtPointWithOffset.Properties.DisplayValueUnchecked");
            this._radioPlacementAtPointWithOffset.Properties.RadioGroupIndex = 0;
            this._hlpProvider.SetShowHelp(this._radioPlacementAtPointWithOffset, ((bool)(resources.GetObject("_radioPlacementAtPointWithOffset.ShowHelp"))));
            this._radioPlacementAtPointWithOffset.TabStop = false;
            // 
            // _grpProperties
            // 
            resources.ApplyResources(this._grpProperties, "_grpProperties");
            this._grpProperties.Controls.Add(this.tableLayoutPanel2);
            this._hlpProvider.SetHelpKeyword(this._grpProperties, resources.GetString("_grpProperties.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._grpProperties, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_grpProperties.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._grpProperties, resources.GetString("_grpProperties.HelpString"));
            this._grpProperties.Name = "_grpProperties";
            this._hlpProvider.SetShowHelp(this._grpProperties, ((bool)(resources.GetObject("_grpProperties.ShowHelp"))));
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.label7, 2, 3);
            this.tableLayoutPanel2.Controls.Add(this._udHeight, 1, 3);
            this.tableLayoutPanel2.Controls.Add(this.label6, 2, 2);
            this.tableLayoutPanel2.Controls.Add(this._ceColor, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.label5, 2, 1);
            this.tableLayoutPanel2.Controls.Add(this._udDepth, 1, 2);
            this.tableLayoutPanel2.Controls.Add(this.label2, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this._udWidth, 1, 1);
            this.tableLayoutPanel2.Controls.Add(this.label3, 0, 2);
            this.tableLayoutPanel2.Controls.Add(this.label4, 0, 3);
            this._hlpProvider.SetHelpKeyword(this.tableLayoutPanel2, resources.GetString("tableLayoutPanel2.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this.tableLayoutPanel2, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("tableLayoutPanel2.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this.tableLayoutPanel2, resources.GetString("tableLayoutPanel2.HelpString"));
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this._hlpProvider.SetShowHelp(this.tableLayoutPanel2, ((bool)(resources.GetObject("tableLayoutPanel2.ShowHelp"))));
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Appearance.DisabledImage = ((System.Drawing.Image)(resources.GetObject("label1.Appearance.DisabledImage")));
            this.label1.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("label1.Appearance.Font")));
            this.label1.Appearance.FontSizeDelta = ((int)(resources.GetObject("label1.Appearance.FontSizeDelta")));
            this.label1.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("label1.Appearance.FontStyleDelta")));
            this.label1.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("label1.Appearance.GradientMode")));
            this.label1.Appearance.HoverImage = ((System.Drawing.Image)(resources.GetObject("label1.Appearance.HoverImage")));
            this.label1.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("label1.Appearance.Image")));
            this.label1.Appearance.PressedImage = ((System.Drawing.Image)(resources.GetObject("label1.Appearance.PressedImage")));
            this._hlpProvider.SetHelpKeyword(this.label1, resources.GetString("label1.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this.label1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label1.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this.label1, resources.GetString("label1.HelpString"));
            this.label1.Name = "label1";
            this._hlpProvider.SetShowHelp(this.label1, ((bool)(resources.GetObject("label1.ShowHelp"))));
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this._hlpProvider.SetHelpKeyword(this.label7, resources.GetString("label7.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this.label7, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label7.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this.label7, resources.GetString("label7.HelpString"));
            this.label7.Name = "label7";
            this._hlpProvider.SetShowHelp(this.label7, ((bool)(resources.GetObject("label7.ShowHelp"))));
            // 
            // _udHeight
            // 
            resources.ApplyResources(this._udHeight, "_udHeight");
            this._hlpProvider.SetHelpKeyword(this._udHeight, resources.GetString("_udHeight.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._udHeight, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_udHeight.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._udHeight, resources.GetString("_udHeight.HelpString"));
            this._udHeight.Name = "_udHeight";
            this._udHeight.Properties.AccessibleDescription = resources.GetString("_udHeight.Properties.AccessibleDescription");
            this._udHeight.Properties.AccessibleName = resources.GetString("_udHeight.Properties.AccessibleName");
            this._udHeight.Properties.AutoHeight = ((bool)(resources.GetObject("_udHeight.Properties.AutoHeight")));
            this._udHeight.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("_udHeight.Properties.Buttons1"))))});
            this._udHeight.Properties.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this._udHeight.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
            this._udHeight.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("_udHeight.Properties.Mask.AutoComplete")));
            this._udHeight.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("_udHeight.Properties.Mask.BeepOnError")));
            this._udHeight.Properties.Mask.EditMask = resources.GetString("_udHeight.Properties.Mask.EditMask");
            this._udHeight.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("_udHeight.Properties.Mask.IgnoreMaskBlank")));
            this._udHeight.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("_udHeight.Properties.Mask.MaskType")));
            this._udHeight.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("_udHeight.Properties.Mask.PlaceHolder")));
            this._udHeight.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("_udHeight.Properties.Mask.SaveLiteral")));
            this._udHeight.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("_udHeight.Properties.Mask.ShowPlaceHolders")));
            this._udHeight.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("_udHeight.Properties.Mask.UseMaskAsDisplayFormat")));
            this._udHeight.Properties.MaxValue = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this._udHeight.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this._udHeight.Properties.NullValuePrompt = resources.GetString("_udHeight.Properties.NullValuePrompt");
            this._udHeight.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("_udHeight.Properties.NullValuePromptShowForEmptyValue")));
            this._hlpProvider.SetShowHelp(this._udHeight, ((bool)(resources.GetObject("_udHeight.ShowHelp"))));
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this._hlpProvider.SetHelpKeyword(this.label6, resources.GetString("label6.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this.label6, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label6.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this.label6, resources.GetString("label6.HelpString"));
            this.label6.Name = "label6";
            this._hlpProvider.SetShowHelp(this.label6, ((bool)(resources.GetObject("label6.ShowHelp"))));
            // 
            // _ceColor
            // 
            resources.ApplyResources(this._ceColor, "_ceColor");
            this.tableLayoutPanel2.SetColumnSpan(this._ceColor, 2);
            this._hlpProvider.SetHelpKeyword(this._ceColor, resources.GetString("_ceColor.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._ceColor, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_ceColor.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._ceColor, resources.GetString("_ceColor.HelpString"));
            this._ceColor.Name = "_ceColor";
            this._ceColor.Properties.AccessibleDescription = resources.GetString("_ceColor.Properties.AccessibleDescription");
            this._ceColor.Properties.AccessibleName = resources.GetString("_ceColor.Properties.AccessibleName");
            this._ceColor.Properties.AutoHeight = ((bool)(resources.GetObject("_ceColor.Properties.AutoHeight")));
            this._ceColor.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("_ceColor.Properties.Buttons"))))});
            this._ceColor.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
            this._ceColor.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("_ceColor.Properties.Mask.AutoComplete")));
            this._ceColor.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("_ceColor.Properties.Mask.BeepOnError")));
            this._ceColor.Properties.Mask.EditMask = resources.GetString("_ceColor.Properties.Mask.EditMask");
            this._ceColor.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("_ceColor.Properties.Mask.IgnoreMaskBlank")));
            this._ceColor.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("_ceColor.Properties.Mask.MaskType")));
            this._ceColor.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("_ceColor.Properties.Mask.PlaceHolder")));
            this._ceColor.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("_ceColor.Properties.Mask.SaveLiteral")));
            this._ceColor.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("_ceColor.Properties.Mask.ShowPlaceHolders")));
            this._ceColor.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("_ceColor.Properties.Mask.UseMaskAsDisplayFormat")));
            this._ceColor.Properties.NullValuePrompt = resources.GetString("_ceColor.Properties.NullValuePrompt");
            this._ceColor.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("_ceColor.Properties.NullValuePromptShowForEmptyValue")));
            this._hlpProvider.SetShowHelp(this._ceColor, ((bool)(resources.GetObject("_ceColor.ShowHelp"))));
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this._hlpProvider.SetHelpKeyword(this.label5, resources.GetString("label5.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this.label5, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label5.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this.label5, resources.GetString("label5.HelpString"));
            this.label5.Name = "label5";
            this._hlpProvider.SetShowHelp(this.label5, ((bool)(resources.GetObject("label5.ShowHelp"))));
            // 
            // _udDepth
            // 
            resources.ApplyResources(this._udDepth, "_udDepth");
            this._hlpProvider.SetHelpKeyword(this._udDepth, resources.GetString("_udDepth.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._udDepth, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_udDepth.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._udDepth, resources.GetString("_udDepth.HelpString"));
            this._udDepth.Name = "_udDepth";
            this._udDepth.Properties.AccessibleDescription = resources.GetString("_udDepth.Properties.AccessibleDescription");
            this._udDepth.Properties.AccessibleName = resources.GetString("_udDepth.Properties.AccessibleName");
            this._udDepth.Properties.AutoHeight = ((bool)(resources.GetObject("_udDepth.Properties.AutoHeight")));
            this._udDepth.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("_udDepth.Properties.Buttons"))))});
            this._udDepth.Properties.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this._udDepth.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
            this._udDepth.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("_udDepth.Properties.Mask.AutoComplete")));
            this._udDepth.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("_udDepth.Properties.Mask.BeepOnError")));
            this._udDepth.Properties.Mask.EditMask = resources.GetString("_udDepth.Properties.Mask.EditMask");
            this._udDepth.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("_udDepth.Properties.Mask.IgnoreMaskBlank")));
            this._udDepth.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("_udDepth.Properties.Mask.MaskType")));
            this._udDepth.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("_udDepth.Properties.Mask.PlaceHolder")));
            this._udDepth.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("_udDepth.Properties.Mask.SaveLiteral")));
            this._udDepth.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("_udDepth.Properties.Mask.ShowPlaceHolders")));
            this._udDepth.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("_udDepth.Properties.Mask.UseMaskAsDisplayFormat")));
            this._udDepth.Properties.MaxValue = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this._udDepth.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this._udDepth.Properties.NullValuePrompt = resources.GetString("_udDepth.Properties.NullValuePrompt");
            this._udDepth.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("_udDepth.Properties.NullValuePromptShowForEmptyValue")));
            this._hlpProvider.SetShowHelp(this._udDepth, ((bool)(resources.GetObject("_udDepth.ShowHelp"))));
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Appearance.DisabledImage = ((System.Drawing.Image)(resources.GetObject("label2.Appearance.DisabledImage")));
            this.label2.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("label2.Appearance.Font")));
            this.label2.Appearance.FontSizeDelta = ((int)(resources.GetObject("label2.Appearance.FontSizeDelta")));
            this.label2.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("label2.Appearance.FontStyleDelta")));
            this.label2.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("label2.Appearance.GradientMode")));
            this.label2.Appearance.HoverImage = ((System.Drawing.Image)(resources.GetObject("label2.Appearance.HoverImage")));
            this.label2.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("label2.Appearance.Image")));
            this.label2.Appearance.PressedImage = ((System.Drawing.Image)(resources.GetObject("label2.Appearance.PressedImage")));
            this._hlpProvider.SetHelpKeyword(this.label2, resources.GetString("label2.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this.label2, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label2.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this.label2, resources.GetString("label2.HelpString"));
            this.label2.Name = "label2";
            this._hlpProvider.SetShowHelp(this.label2, ((bool)(resources.GetObject("label2.ShowHelp"))));
            // 
            // _udWidth
            // 
            resources.ApplyResources(this._udWidth, "_udWidth");
            this._hlpProvider.SetHelpKeyword(this._udWidth, resources.GetString("_udWidth.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._udWidth, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_udWidth.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._udWidth, resources.GetString("_udWidth.HelpString"));
            this._udWidth.Name = "_udWidth";
            this._udWidth.Properties.AccessibleDescription = resources.GetString("_udWidth.Properties.AccessibleDescription");
            this._udWidth.Properties.AccessibleName = resources.GetString("_udWidth.Properties.AccessibleName");
            this._udWidth.Properties.AutoHeight = ((bool)(resources.GetObject("_udWidth.Properties.AutoHeight")));
            this._udWidth.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("_udWidth.Properties.Buttons"))))});
            this._udWidth.Properties.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this._udWidth.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
            this._udWidth.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("_udWidth.Properties.Mask.AutoComplete")));
            this._udWidth.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("_udWidth.Properties.Mask.BeepOnError")));
            this._udWidth.Properties.Mask.EditMask = resources.GetString("_udWidth.Properties.Mask.EditMask");
            this._udWidth.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("_udWidth.Properties.Mask.IgnoreMaskBlank")));
            this._udWidth.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("_udWidth.Properties.Mask.MaskType")));
            this._udWidth.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("_udWidth.Properties.Mask.PlaceHolder")));
            this._udWidth.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("_udWidth.Properties.Mask.SaveLiteral")));
            this._udWidth.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("_udWidth.Properties.Mask.ShowPlaceHolders")));
            this._udWidth.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("_udWidth.Properties.Mask.UseMaskAsDisplayFormat")));
            this._udWidth.Properties.MaxValue = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this._udWidth.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this._udWidth.Properties.NullValuePrompt = resources.GetString("_udWidth.Properties.NullValuePrompt");
            this._udWidth.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("_udWidth.Properties.NullValuePromptShowForEmptyValue")));
            this._hlpProvider.SetShowHelp(this._udWidth, ((bool)(resources.GetObject("_udWidth.ShowHelp"))));
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Appearance.DisabledImage = ((System.Drawing.Image)(resources.GetObject("label3.Appearance.DisabledImage")));
            this.label3.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("label3.Appearance.Font")));
            this.label3.Appearance.FontSizeDelta = ((int)(resources.GetObject("label3.Appearance.FontSizeDelta")));
            this.label3.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("label3.Appearance.FontStyleDelta")));
            this.label3.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("label3.Appearance.GradientMode")));
            this.label3.Appearance.HoverImage = ((System.Drawing.Image)(resources.GetObject("label3.Appearance.HoverImage")));
            this.label3.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("label3.Appearance.Image")));
            this.label3.Appearance.PressedImage = ((System.Drawing.Image)(resources.GetObject("label3.Appearance.PressedImage")));
            this._hlpProvider.SetHelpKeyword(this.label3, resources.GetString("label3.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this.label3, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label3.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this.label3, resources.GetString("label3.HelpString"));
            this.label3.Name = "label3";
            this._hlpProvider.SetShowHelp(this.label3, ((bool)(resources.GetObject("label3.ShowHelp"))));
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Appearance.DisabledImage = ((System.Drawing.Image)(resources.GetObject("label4.Appearance.DisabledImage")));
            this.label4.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("label4.Appearance.Font")));
            this.label4.Appearance.FontSizeDelta = ((int)(resources.GetObject("label4.Appearance.FontSizeDelta")));
            this.label4.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("label4.Appearance.FontStyleDelta")));
            this.label4.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("label4.Appearance.GradientMode")));
            this.label4.Appearance.HoverImage = ((System.Drawing.Image)(resources.GetObject("label4.Appearance.HoverImage")));
            this.label4.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("label4.Appearance.Image")));
            this.label4.Appearance.PressedImage = ((System.Drawing.Image)(resources.GetObject("label4.Appearance.PressedImage")));
            this._hlpProvider.SetHelpKeyword(this.label4, resources.GetString("label4.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this.label4, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label4.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this.label4, resources.GetString("label4.HelpString"));
            this.label4.Name = "label4";
            this._hlpProvider.SetShowHelp(this.label4, ((bool)(resources.GetObject("label4.ShowHelp"))));
            // 
            // _btnInsert
            // 
            resources.ApplyResources(this._btnInsert, "_btnInsert");
            this._hlpProvider.SetHelpKeyword(this._btnInsert, resources.GetString("_btnInsert.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._btnInsert, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_btnInsert.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._btnInsert, resources.GetString("_btnInsert.HelpString"));
            this._btnInsert.Name = "_btnInsert";
            this._hlpProvider.SetShowHelp(this._btnInsert, ((bool)(resources.GetObject("_btnInsert.ShowHelp"))));
            this._btnInsert.Click += new System.EventHandler(this.OnInsertBtnClick);
            // 
            // _grpType
            // 
            resources.ApplyResources(this._grpType, "_grpType");
            this._grpType.Controls.Add(this.tableLayoutPanel3);
            this._hlpProvider.SetHelpKeyword(this._grpType, resources.GetString("_grpType.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._grpType, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_grpType.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._grpType, resources.GetString("_grpType.HelpString"));
            this._grpType.Name = "_grpType";
            this._hlpProvider.SetShowHelp(this._grpType, ((bool)(resources.GetObject("_grpType.ShowHelp"))));
            // 
            // tableLayoutPanel3
            // 
            resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
            this.tableLayoutPanel3.Controls.Add(this._comboType, 0, 0);
            this._hlpProvider.SetHelpKeyword(this.tableLayoutPanel3, resources.GetString("tableLayoutPanel3.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this.tableLayoutPanel3, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("tableLayoutPanel3.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this.tableLayoutPanel3, resources.GetString("tableLayoutPanel3.HelpString"));
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this._hlpProvider.SetShowHelp(this.tableLayoutPanel3, ((bool)(resources.GetObject("tableLayoutPanel3.ShowHelp"))));
            // 
            // _comboType
            // 
            resources.ApplyResources(this._comboType, "_comboType");
            this.tableLayoutPanel3.SetColumnSpan(this._comboType, 3);
            this._hlpProvider.SetHelpKeyword(this._comboType, resources.GetString("_comboType.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._comboType, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_comboType.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._comboType, resources.GetString("_comboType.HelpString"));
            this._comboType.Name = "_comboType";
            this._comboType.Properties.AccessibleDescription = resources.GetString("_comboType.Properties.AccessibleDescription");
            this._comboType.Properties.AccessibleName = resources.GetString("_comboType.Properties.AccessibleName");
            this._comboType.Properties.AutoHeight = ((bool)(resources.GetObject("_comboType.Properties.AutoHeight")));
            this._comboType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("_comboType.Properties.Buttons"))))});
            this._comboType.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
            this._comboType.Properties.NullValuePrompt = resources.GetString("_comboType.Properties.NullValuePrompt");
            this._comboType.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("_comboType.Properties.NullValuePromptShowForEmptyValue")));
            this._comboType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this._hlpProvider.SetShowHelp(this._comboType, ((bool)(resources.GetObject("_comboType.ShowHelp"))));
            this._comboType.SelectedIndexChanged += new System.EventHandler(this.OnSelectedTypeIndexChanged);
            // 
            // InsertForm
            // 
            this.AcceptButton = this._btnInsert;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this._grpType);
            this.Controls.Add(this._grpPlacement);
            this.Controls.Add(this._grpProperties);
            this.Controls.Add(this._btnInsert);
            this._hlpProvider.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this, resources.GetString("$this.HelpString"));
            this.Name = "InsertForm";
            this._hlpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnFormClosing);
            this.Controls.SetChildIndex(this._btnInsert, 0);
            this.Controls.SetChildIndex(this._grpProperties, 0);
            this.Controls.SetChildIndex(this._grpPlacement, 0);
            this.Controls.SetChildIndex(this._grpType, 0);
            ((System.ComponentModel.ISupportInitialize)(this._grpPlacement)).EndInit();
            this._grpPlacement.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._radioPlacementFrontCamera.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._udOffset.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._radioPlacementAlongLine.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._radioPlacementAtPoint.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._radioPlacementAtPointWithOffset.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._grpProperties)).EndInit();
            this._grpProperties.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._udHeight.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._ceColor.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._udDepth.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._udWidth.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._grpType)).EndInit();
            this._grpType.ResumeLayout(false);
            this.tableLayoutPanel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._comboType.Properties)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion
	}
}
