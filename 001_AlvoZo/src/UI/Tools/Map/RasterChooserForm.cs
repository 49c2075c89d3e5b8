/*
 * Modal dialog that lists raster sources in a drop-down and reports which one the user chose. The
 * constructor only stores the list and the preselected path; the drop-down is filled in the Load
 * handler. The two properties read the selected item after the dialog closes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Shared.UI.Forms;

namespace AlvoZo.UI.Tools.Map
{
    internal class RasterChooserForm : TemplateDialogForm
    {
        private readonly List<AlvoZo.XML.Tools.OrthoRasterSettings.RasterWrapper> _listSources;
        private readonly string _strSelectedSource;
        private IContainer components;
        private GroupControl _grpSources;
        private ComboBoxEdit _comboSources;

        /// <summary>
        /// Returns -1 when nothing is selected, so callers must check for it before using the type.
        /// </summary>
        public int SelectedSourceType
        {
            get
            {
                if (_comboSources.SelectedItem != null)
                    return ((AlvoZo.XML.Tools.OrthoRasterSettings.RasterWrapper)_comboSources.SelectedItem).RasterDataType;
                else
                    return -1;
            }
        }

        /// <summary>
        /// Returns null when nothing is selected.
        /// </summary>
        public string SelectedSource
        {
            get
            {
                if (_comboSources.SelectedItem != null)
                    return ((AlvoZo.XML.Tools.OrthoRasterSettings.RasterWrapper)_comboSources.SelectedItem).SourceAbs;
                else
                    return null;
            }
        }

        public RasterChooserForm(List<AlvoZo.XML.Tools.OrthoRasterSettings.RasterWrapper> listSources, string strSelectedSource)
        {
            InitializeComponent();

            _listSources = listSources;
            _strSelectedSource = strSelectedSource;
        }

        /// <summary>
        /// Matches the preselected path case-insensitively. If several sources match, the last one
        /// wins; a null or empty path leaves the drop-down with no selection.
        /// </summary>
        private void OnFormLoad(object sender, EventArgs e)
        {
            AlvoZo.XML.Tools.OrthoRasterSettings.RasterWrapper selectedRaster = null;
            foreach (var raster in _listSources)
            {
                _comboSources.Properties.Items.Add(raster);
                if (!string.IsNullOrEmpty(_strSelectedSource) && raster.SourceAbs.Equals(_strSelectedSource, StringComparison.InvariantCultureIgnoreCase))
                    selectedRaster = raster;
            }
            if (selectedRaster != null)
                _comboSources.SelectedItem = selectedRaster;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-style setup that takes fonts, layout and help settings from resources.
        /// Disabling the text editor means only listed items can be chosen. The Load handler is
        /// wired up here.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(RasterChooserForm));
            _grpSources = new GroupControl();
            _comboSources = new ComboBoxEdit();
            ((ISupportInitialize)(_grpSources)).BeginInit();
            _grpSources.SuspendLayout();
            ((ISupportInitialize)(_comboSources.Properties)).BeginInit();
            SuspendLayout();
            // 
            // _lblDescription
            // 
            _lblDescription.Appearance.Font = (Font)resources.GetObject("_lblDescription.Appearance.Font");
            resources.ApplyResources(_lblDescription, "_lblDescription");
            _hlpProvider.SetShowHelp(_lblDescription, (bool)resources.GetObject("_lblDescription.ShowHelp"));
            // 
            // _lblTitle
            // 
            _lblTitle.Appearance.Font = (Font)resources.GetObject("_lblTitle.Appearance.Font");
            _hlpProvider.SetShowHelp(_lblTitle, (bool)resources.GetObject("_lblTitle.ShowHelp"));
            resources.ApplyResources(_lblTitle, "_lblTitle");
            // 
            // _hlpProvider
            // 
            resources.ApplyResources(_hlpProvider, "_hlpProvider");
            // 
            // _grpSources
            // 
            resources.ApplyResources(_grpSources, "_grpSources");
            _grpSources.Controls.Add(_comboSources);
            _grpSources.Name = "_grpSources";
            _hlpProvider.SetShowHelp(_grpSources, (bool)resources.GetObject("_grpSources.ShowHelp"));
            // 
            // _comboSources
            // 
            resources.ApplyResources(_comboSources, "_comboSources");
            _comboSources.Name = "_comboSources";
            _comboSources.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton((DevExpress.XtraEditors.Controls.ButtonPredefines)resources.GetObject("_comboSources.Properties.Buttons"))});
            _comboSources.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
            _comboSources.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            _hlpProvider.SetShowHelp(_comboSources, (bool)resources.GetObject("_comboSources.ShowHelp"));
            // 
            // RasterChooserForm
            // 
            AutoScaleMode = AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            Controls.Add(_grpSources);
            _hlpProvider.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
            _hlpProvider.SetHelpNavigator(this, (HelpNavigator)resources.GetObject("$this.HelpNavigator"));
            Name = "RasterChooserForm";
            _hlpProvider.SetShowHelp(this, (bool)resources.GetObject("$this.ShowHelp"));
            Load += new EventHandler(OnFormLoad);
            Controls.SetChildIndex(_grpSources, 0);
            ((ISupportInitialize)(_grpSources)).EndInit();
            _grpSources.ResumeLayout(false);
            ((ISupportInitialize)(_comboSources.Properties)).EndInit();
            ResumeLayout(false);
        }
    }
}
