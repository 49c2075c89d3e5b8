/*
 * Context menu for the street grid on the road-condition form's second tab, whose rows each carry
 * a Street in their Tag. Show all, hide all and invert set every row's checkbox and copy that Show
 * value into the street, all its sections and all their street parts. Each part's overlay
 * visibility is gathered into one shared dictionary, which is handed to the feature layer in a
 * single call; then the section grid is rebuilt and the view is rendered. The two check items
 * mirror the highlighter's HideDone and ShowOnlySelected flags: they are read when the menu opens
 * and written back on click. The other items highlight every street part in the grid or reload the
 * native layer.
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
    internal partial class Tab2Menu : ContextMenuStrip
    {
        private readonly ICityViewer _ctrlViewer;
        private readonly RoadConditionForm _control;
        private readonly RoadConditionParts _formParts;

        /// <summary>
        /// The handlers reach the grid, the data manager and the highlighter through the owner form
        /// when an item is clicked, so those form members must be set before the menu is first
        /// used.
        /// </summary>
        internal Tab2Menu(ICityViewer ctrlViewer, RoadConditionForm control, RoadConditionParts formParts)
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
            // Both check items share one handler, which rewrites both highlighter flags whichever
            // item was clicked.
            this._tsiHideNonSelected.Click += this.OnUpdatePartVisibility;
            this._tsiHideDone.Click += this.OnUpdatePartVisibility;
            this._tsiRefresh.Click += this.OnRefreshClick;
        }

        /// <summary>
        /// The grid is looked up on every access instead of being cached, so handlers always act on
        /// the grid the form currently holds in its second tab.
        /// </summary>
        private DataGridView _gv
        {
            get { return _control._tab2._gvStreets; }
        }

        private void OnRefreshClick(object sender, EventArgs e)
        {
            // Asks the native side to reload the road-condition feature layer, identified by the
            // data manager's layer id and the fixed category.
            AlvoZoNET.UpdateFeatureLayer(_control._dataManager.TheLayer.LayerId, RoadConditionLayerTools.FeatureLayerCategory, 0 /* only relevant for lines and areas */);
        }

        private void OnShowAllClick(object sender, EventArgs e)
        {
            // Update the owner form's geometry layer:
            var updateVisibles = new Dictionary<int, string>();

            // One dictionary gathers the overlay changes of every row, so the feature layer is
            // updated once after the loop instead of once per part; an empty grid passes an empty
            // dictionary.
            foreach (var row in _gv.Rows)
            {
                // Update the data-grid-view:
                var cb = (DataGridViewCheckBoxCell)((DataGridViewRow)row).Cells[0];
                cb.Value = true;

                // Setting the cell only changes what the grid shows; SetRowValue carries the value
                // into the Street data and its overlays.
                SetRowValue((DataGridViewRow)row, true, updateVisibles);
            }
            // Now inform the feature layer:
            RoadConditionLayerTools.FinishUpdateOverlayVisible(updateVisibles, _control._dataManager._factory, _control._dataManager.TheLayer);

            // The section grid on tab 3 is rebuilt for the current street, because the sections'
            // Show flags were just rewritten.
            _control._tab3.RefreshGridView(_control._tab2.CurrentStreet);

            // Rendering comes after the layer update, so the new visibility is what gets drawn.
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

                // Same path as show all, with false: the street, each section and each part are
                // hidden.
                SetRowValue((DataGridViewRow)row, false, updateVisibles);
            }
            // Now inform the feature layer:
            RoadConditionLayerTools.FinishUpdateOverlayVisible(updateVisibles, _control._dataManager._factory, _control._dataManager.TheLayer);

            _control._tab3.RefreshGridView(_control._tab2.CurrentStreet);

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
                // The cast requires every checkbox cell to hold a bool. The whole row is inverted,
                // not each part on its own: a checked street with one hidden part becomes
                // unchecked, and all its sections and parts get Show = false.
                bool bVal = !(bool)cb.Value;
                cb.Value = bVal;

                SetRowValue((DataGridViewRow)row, bVal, updateVisibles);
            }
            // Now inform the feature layer:
            RoadConditionLayerTools.FinishUpdateOverlayVisible(updateVisibles, _control._dataManager._factory, _control._dataManager.TheLayer);

            _control._tab3.RefreshGridView(_control._tab2.CurrentStreet);

            _control.Runtime.Render();

        }

        private void OnAddAllClick(object sender, EventArgs eventArgs)
        {

            // Update the owner form's geometry layer:
            var overlaysToAdd = new List<Overlay>();

            // Every row of the grid counts here, not only the checked ones. With an empty grid an
            // empty list is still passed on.
            foreach (DataGridViewRow r in _gv.Rows)
            {
                // The Street is the one the row was filled from; its sections are enumerated
                // directly from it, and each part's overlay is cast to Overlay.
                var street = r.Tag as Street;

                foreach (var section in street)
                {
                    foreach (var spart in section.StreetParts)
                    {
                        overlaysToAdd.Add((Overlay)spart.Overlay);
                    }
                }
            }

            // All street parts of the grid's rows are highlighted at once.
            _control._highlighter.AddHighLightFake(overlaysToAdd, false, null);
        }


        private void OnUpdatePartVisibility(object sender, EventArgs e)
        {
            // Because CheckOnClick is set, the clicked item's Checked has already toggled when
            // Click is raised, so these reads give the new state.
            _control._highlighter.ShowOnlySelected = this._tsiHideNonSelected.Checked;
            _control._highlighter.HideDone = this._tsiHideDone.Checked;

            // The highlighter then recomputes overlay visibility from the new flags.
            _control._highlighter.ResetOverlayVisibility();
        }

        /// <summary>
        /// Writes one value into the row's Street, each of its sections and each of their parts,
        /// which overwrites any earlier mix of shown and hidden parts. For each part, the
        /// highlighter adds the overlay visibility to updateVisibles; nothing reaches the feature
        /// layer until the caller passes the dictionary on.
        /// </summary>
        private void SetRowValue(DataGridViewRow row, bool bValue, Dictionary<int, string> updateVisibles)
        {
            // Update the JSON street list from which this grid was populated:
            var street = row.Tag as Street;
            street.Show = bValue;

            foreach (var section in street)
            {
                section.Show = bValue;

                foreach (var spart in section.StreetParts)
                {
                    spart.Show = bValue;

                    _control._highlighter.SetPartOverlayVisibility(spart, updateVisibles);
                }
            }

        }

        private void OnContextMenuOpening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The check marks are taken from the highlighter just before the menu shows, so they
            // match changes made through the tab-3 menu, which sets the same flags.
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
