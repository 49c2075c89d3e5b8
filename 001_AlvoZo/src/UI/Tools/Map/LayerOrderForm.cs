/*
 * Lets the user reorder a map control's layers one step at a time. On load, the list box is bound
 * directly to the map's layer collection, so list positions match layer indexes. The Up and Down
 * buttons remove the selected layer, reinsert it one index earlier or later, redraw the map,
 * rebind the list and reselect the moved layer. A flag records whether anything moved, and closing
 * turns it into the dialog result.
 */
using System;
using System.Windows.Forms;

using log4net;

using Shared.UI.Forms;

using AlvoZo.Properties;

using SharpMap.Forms;
using SharpMap.Layers;

namespace AlvoZo.UI.Tools.Map
{
	[System.Runtime.InteropServices.ComVisible(false)]
	public class LayerOrderForm : TemplateDialogForm
	{
		private System.ComponentModel.IContainer components;
		private DevExpress.XtraEditors.ListBoxControl _lbLayers;
		private DevExpress.XtraEditors.SimpleButton _btnUp;
		private DevExpress.XtraEditors.SimpleButton _btnDown;

		/// <summary>
		/// The list's data source and the collection being reordered are both this control's
		/// Map.Layers, so each move changes the map at once rather than on close.
		/// </summary>
		private readonly MapBox _mapBox;
		private bool _bDirty;

		public LayerOrderForm(MapBox mapBox)
		{
			this._mapBox = mapBox;
            InitializeComponent();
        }

        #region EVENT HANDLING

        #region FORM EVENTS

        private void OnFormLoad(object sender, EventArgs e)
        {
	        try
	        {
				// If binding fails, the error is logged and shown, and the form stays open with an
				// empty list.
				_lbLayers.DataSource = _mapBox.Map.Layers;
			}
	        catch (Exception ex)
	        {
				ILog log = LogManager.GetLogger(GetType());
				log.Error(ex.Message, ex);
				TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
			}
        }

        private void OnFormClosing(object sender, FormClosingEventArgs e)
        {
	        // OK if at least one layer moved, otherwise Cancel, even though the moves are already
	        // applied to the map.
	        DialogResult = _bDirty ? DialogResult.OK : DialogResult.Cancel;
        }

        #endregion

        #region CONTROL EVENTS

		private void OnUpBtnClick(object sender, EventArgs e)
		{
			if(_lbLayers.SelectedIndex < 0) return;
			Layer layer = (Layer)_lbLayers.SelectedItem;
			int layerIndex = _mapBox.Map.Layers.IndexOf(layer);
			// A layer already at index 0 stays put; one at index 2 is removed and reinserted at 1.
			if(layerIndex > 0)
			{
				_mapBox.Map.Layers.Remove(layer);
				_mapBox.Map.Layers.Insert(layerIndex - 1, layer);
				_bDirty = true;
				_mapBox.Refresh();

				// Clearing the binding first makes the list re-read the reordered collection.
				// Reselecting the layer lets repeated clicks keep moving it.
				_lbLayers.DataSource = null;
				_lbLayers.DataSource = _mapBox.Map.Layers;
				_lbLayers.SelectedItem = layer;
			}
		}

		private void OnDownBtnClick(object sender, EventArgs e)
		{
			if(_lbLayers.SelectedIndex < 0) return;
			Layer layer = (Layer) _lbLayers.SelectedItem;
			int layerIndex = _mapBox.Map.Layers.IndexOf(layer);
			// The last index is Count - 1. With 3 layers, a layer at 1 moves to 2, while one at 2
			// stays.
			if(layerIndex < _mapBox.Map.Layers.Count - 1)
			{
				_mapBox.Map.Layers.Remove(layer);
				_mapBox.Map.Layers.Insert(layerIndex + 1, layer);
				_bDirty = true;
				_mapBox.Refresh();

				_lbLayers.DataSource = null;
				_lbLayers.DataSource = _mapBox.Map.Layers;
				_lbLayers.SelectedItem = layer;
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

		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
		   System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LayerOrderForm));
			this._lbLayers = new DevExpress.XtraEditors.ListBoxControl();
			this._btnUp = new DevExpress.XtraEditors.SimpleButton();
			this._btnDown = new DevExpress.XtraEditors.SimpleButton();
			((System.ComponentModel.ISupportInitialize)(this._lbLayers)).BeginInit();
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
			resources.ApplyResources(this._lbLayers, "_lbLayers");
			this._lbLayers.Name = "_lbLayers";
			this._hlpProvider.SetShowHelp(this._lbLayers, ((bool)(resources.GetObject("_lbLayers.ShowHelp"))));
			resources.ApplyResources(this._btnUp, "_btnUp");
			this._btnUp.Image = global::AlvoZo.Properties.Resources.imgArrowUp16;
			this._btnUp.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
			this._btnUp.Name = "_btnUp";
			this._hlpProvider.SetShowHelp(this._btnUp, ((bool)(resources.GetObject("_btnUp.ShowHelp"))));
			this._btnUp.Click += new System.EventHandler(this.OnUpBtnClick);
			resources.ApplyResources(this._btnDown, "_btnDown");
			this._btnDown.Image = global::AlvoZo.Properties.Resources.imgArrowDown16;
			this._btnDown.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
			this._btnDown.Name = "_btnDown";
			this._hlpProvider.SetShowHelp(this._btnDown, ((bool)(resources.GetObject("_btnDown.ShowHelp"))));
			this._btnDown.Click += new System.EventHandler(this.OnDownBtnClick);
			// 
			// LayerOrderForm
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this._btnDown);
			this.Controls.Add(this._btnUp);
			this.Controls.Add(this._lbLayers);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
			this._hlpProvider.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
			this._hlpProvider.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
			this.Name = "LayerOrderForm";
			this._hlpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnFormClosing);
			this.Load += new System.EventHandler(this.OnFormLoad);
			this.Controls.SetChildIndex(this._lbLayers, 0);
			this.Controls.SetChildIndex(this._btnUp, 0);
			this.Controls.SetChildIndex(this._btnDown, 0);
			((System.ComponentModel.ISupportInitialize)(this._lbLayers)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion
	}
}
