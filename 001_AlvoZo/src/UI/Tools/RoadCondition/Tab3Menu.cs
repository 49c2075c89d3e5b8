/*
 * Context menu for the section grid on the road-condition form's third tab, whose rows each carry
 * a StreetSection in their Tag. Show all, hide all and invert set every row's checkbox and copy
 * that Show value into the section and all its street parts. The highlighter records each part's
 * overlay visibility into one shared dictionary, which is passed to the feature layer in a single
 * call before the view renders. The two check items read and write the same highlighter flags as
 * the tab-2 menu, so each menu shows the other's setting when it opens. The remaining items
 * highlight every part in the grid or reload the native layer.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using AlvoZo.NET;
using AlvoZo.Shared;
using AlvoZo.XML.Tools;

namespace AlvoZo.UI.Tools.RoadCondition
{
    [System.Runtime.InteropServices.ComVisible(false)]
    internal partial class Tab3Menu : ContextMenuStrip
    {
        private readonly ICityViewer _ctrlViewer;
        private readonly RoadConditionForm _control;
        private readonly RoadConditionParts _formParts;

        /// <summary>
        /// The handlers resolve the grid, the data manager and the highlighter through the owner
        /// form at click time, so those form members must be ready before the first click.
        /// </summary>
        internal Tab3Menu(ICityViewer ctrlViewer, RoadConditionForm control, RoadConditionParts formParts)
        {
            InitializeComponent();
            _ctrlViewer = ctrlViewer;
            _control = control;
            _formParts = formParts;


            // Associate event handlers:
            this._tsiShowAll.Click += this.OnShowAllClick;
            this._tsiHideAll.Click += this.OnHideAllClick;
            this._tsiInvertSelection.Click += this.OnInvertSelectionClick;
            this._tsiAddAll.Click += this.OnAddAllClick;
            // HideNonSelected and HideDone share a handler that writes both flags each time either
            // item is clicked.
            this._tsiHideNonSelected.Click += this.OnUpdatePartVisibility;
            this._tsiHideDone.Click += this.OnUpdatePartVisibility;
            this._tsiRefresh.Click += this.OnRefreshClick;
        }

        /// <summary>
        /// The grid is fetched from the form on each access, so the handlers work on the section
        /// grid the form currently holds.
        /// </summary>
        private DataGridView _gv
        {
            get { return _control._tab3._gvSections; }
        }

        private void OnRefreshClick(object sender, EventArgs e)
        {
            // Reloads the road-condition feature layer of the form's data manager through the
            // native interface.
            AlvoZoNET.UpdateFeatureLayer(_control._dataManager.TheLayer.LayerId, RoadConditionLayerTools.FeatureLayerCategory, 0 /* only relevant for lines and areas */);
        }

        private void OnShowAllClick(object sender, EventArgs e)
        {
            // Update the owner form's geometry layer:
            var updateVisibles = new Dictionary<int, string>();
            // Overlay changes from all rows collect in one dictionary and reach the feature layer
            // in a single call after the loop; an empty grid sends an empty dictionary.
            foreach (var row in _gv.Rows)
            {
                // Update the data-grid-view:
                var cb = (DataGridViewCheckBoxCell)((DataGridViewRow)row).Cells[0];
                cb.Value = true;

                // The cell only drives what the grid shows; SetRowValue applies the value to the
                // section data and its overlays.
                SetRowValue((DataGridViewRow)row, true, updateVisibles);
            }

            // Now inform the feature layer:
            RoadConditionLayerTools.FinishUpdateOverlayVisible(updateVisibles, _control._dataManager._factory, _control._dataManager.TheLayer);

            // The view is rendered after the layer update, so the new visibility is what gets
            // drawn.
            _control.Runtime.Render();

        }


        private void OnHideAllClick(object sender, EventArgs e)
        {
            // Update the owner form's geometry layer:
            var updateVisibles = new Dictionary<int, string>();
            foreach (var row in _gv.Rows)
            {
                // Update the data-grid-view:
                var cb = (DataGridViewCheckBoxCell)((DataGridViewRow)row).Cells[0];
                cb.Value = false;

                // Same path as show all, with false, hiding each section and each of its parts.
                SetRowValue((DataGridViewRow)row, false, updateVisibles);
            }
            // Now inform the feature layer:
            RoadConditionLayerTools.FinishUpdateOverlayVisible(updateVisibles, _control._dataManager._factory, _control._dataManager.TheLayer);

            _control.Runtime.Render();
        }


        private void OnInvertSelectionClick(object sender, EventArgs e)
        {
            // Update the owner form's geometry layer:
            var updateVisibles = new Dictionary<int, string>();
            foreach (var row in _gv.Rows)
            {
                // Update the data-grid-view:
                var cb = (DataGridViewCheckBoxCell)((DataGridViewRow)row).Cells[0];
                // The cast requires a bool in every checkbox cell. For example, a checked section
                // whose three parts are partly hidden becomes unchecked, and all three parts get
                // Show = false.
                bool bVal = !(bool)cb.Value;
                cb.Value = bVal;

                SetRowValue((DataGridViewRow)row, bVal, updateVisibles);
            }
            // Now inform the feature layer:
            RoadConditionLayerTools.FinishUpdateOverlayVisible(updateVisibles, _control._dataManager._factory, _control._dataManager.TheLayer);

            _control.Runtime.Render();

        }

        private void OnAddAllClick(object sender, EventArgs eventArgs)
        {
            // Update the owner form's geometry layer:
            var overlaysToAdd = new List<Overlay>();

            // Uses every row of the grid, not only the checked ones. If the grid is empty, an empty list
            // is passed on.
            foreach (DataGridViewRow r in _gv.Rows)
            {
                // The StreetSection is the one the row was filled from; each of its parts'
                // overlays is cast to Overlay and queued.
                var section = r.Tag as StreetSection;

                foreach (var spart in section.StreetParts)
                {
                    overlaysToAdd.Add((Overlay)spart.Overlay);
                }
            }
            // All the gathered overlays are highlighted in one call.
            _control._highlighter.AddHighLightFake(overlaysToAdd, false, null);
        }

        private void OnUpdatePartVisibility(object sender, EventArgs e)
        {
            // CheckOnClick has already toggled Checked before Click fires, so these reads return
            // the new states.
            _control._highlighter.ShowOnlySelected = this._tsiHideNonSelected.Checked;
            _control._highlighter.HideDone = this._tsiHideDone.Checked;

            // The highlighter then recomputes overlay visibility from the two flags.
            _control._highlighter.ResetOverlayVisibility();
        }

        /// <summary>
        /// Sets one value on the row's section and on each of its street parts, which overwrites
        /// any earlier per-part state. The highlighter adds each part's overlay visibility to
        /// updateVisibles, and the caller sends that dictionary to the layer afterwards.
        /// </summary>
        private void SetRowValue(DataGridViewRow row, bool bValue, Dictionary<int, string> updateVisibles)
        {
            // Update the JSON street list from which this grid was populated:
            var section = row.Tag as StreetSection;
            section.Show = bValue;

            foreach (var spart in section.StreetParts)
            {
                spart.Show = bValue;
                _control._highlighter.SetPartOverlayVisibility(spart, updateVisibles);
            }

        }

        private void OnContextMenuOpening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The check marks are refreshed from the highlighter on opening, because the tab-2
            // menu writes the same flags.
            this._tsiHideDone.Checked = _control._highlighter.HideDone;
            this._tsiHideNonSelected.Checked = _control._highlighter.ShowOnlySelected;
        }

        private void OnContextMenuClosed(object sender, ToolStripDropDownClosedEventArgs e)
        {
            // The close reason is examined only while the menu's Tag holds a value.
            if (Tag != null)
            {
                switch (e.CloseReason)
                {
                    case ToolStripDropDownCloseReason.ItemClicked:
                        break;
                    case ToolStripDropDownCloseReason.AppClicked:
                        break;
                    case ToolStripDropDownCloseReason.Keyboard:
                        break;
                    case ToolStripDropDownCloseReason.AppFocusChange:
                        break;
                    case ToolStripDropDownCloseReason.CloseCalled:
                        break;
                }

            }
        }

    }
}
