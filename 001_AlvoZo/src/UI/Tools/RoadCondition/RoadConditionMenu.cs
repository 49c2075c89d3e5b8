/*
 * Context menu for highlight overlays on the city view, which reads the clicked overlay from Tag.
 * Before the menu shows, Opening enables the items and copies the check marks from the form's
 * shared highlighter. Item clicks add the overlay to the highlighter or push the check boxes back
 * into the highlighter's filters. They can also select the overlay's part, its parent section or
 * its grandparent street in the form's tabs, or refresh the feature layer.
 */
#region Using Directives

using System;
using System.ComponentModel;
using System.Windows.Forms;
using AlvoZo.NET;
using AlvoZo.XML;
using Shared;

#endregion

namespace AlvoZo.UI.Tools.RoadCondition
{
    [System.Runtime.InteropServices.ComVisible(false)]
    internal class RoadConditionMenu : ContextMenuStrip
    {
        private readonly ICityViewer _ctrlViewer;
        private readonly RoadConditionForm _control;
        private readonly RoadConditionParts _formParts;

        private IContainer components;
        private ToolStripMenuItem _tsiAdd;
        private ToolStripSeparator _tsiSeparator1;
        private ToolStripMenuItem _tsiSelectSection;
        private ToolStripMenuItem _tsiSelectStreet;
        private ToolStripMenuItem _tsiHideNonSelected;
        private ToolStripSeparator _tsiSeparator2;
        private ToolStripMenuItem _tsiSelectPart;
        private ToolStripMenuItem _tsiHideDone;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem _tsiRefresh;

        /// <summary>
        /// InitializeComponent must run first, because the handlers below attach to items it
        /// creates.
        /// </summary>
        internal RoadConditionMenu(ICityViewer ctrlViewer, RoadConditionForm control, RoadConditionParts formParts)
        {
            InitializeComponent();
            _ctrlViewer = ctrlViewer;
            _control = control;
            _formParts = formParts;
            _tsiAdd.Click += OnAddClick;
            _tsiHideNonSelected.Click+= OnUpdatePartVisibility;
            _tsiHideDone.Click+= OnUpdatePartVisibility;
            _tsiSelectPart.Click+= OnSelectPartClick;
            _tsiSelectSection.Click+= OnSelectSectionClick;
            _tsiSelectStreet.Click+= OnSelectStreetClick;
            _tsiRefresh.Click+= OnRefreshClick;
        }

        #region Main HighLight Method

        private void OnRefreshClick(object sender, EventArgs e)
        {
            // Uses the layer id held by the form's data manager, so the overlay in Tag plays no
            // part here.
            AlvoZoNET.UpdateFeatureLayer(_control._dataManager.TheLayer.LayerId, RoadConditionLayerTools.FeatureLayerCategory, 0);
        }

        private void OnAddClick(object sender, EventArgs e)
        {
            // Does nothing when Tag holds no overlay.
            if (Overlay != null) _highlighter.AddHighLight(Overlay, false);
        }

        private void OnUpdatePartVisibility(object sender, EventArgs e)
        {
            _highlighter.ShowOnlySelected = _tsiHideNonSelected.Checked;
            _highlighter.HideDone = _tsiHideDone.Checked;
            // Both flags are set before one reset recomputes visibility. CheckOnClick has already
            // toggled Checked by the time Click runs.
            _highlighter.ResetOverlayVisibility();
        }

        #endregion

        #region  // Context Menu Handling

        /// <summary>
        /// Null when Tag is empty or holds something other than an Overlay.
        /// </summary>
        private Overlay Overlay => Tag as Overlay;

        private Highlighter _highlighter => _control._highlighter;

        private void OnSelectPartClick(object sender, EventArgs e)
        {
            if (Overlay == null) return;
            var part = Overlay.Tag.Part;
            _control._tab4.SelectPart(part, true);
        }

        private void OnSelectSectionClick(object sender, EventArgs e)
        {
            if (Overlay == null) return;
            var part = Overlay.Tag.Part;
            _control._tab3.SelectSection(part.Parent, true);
        }

        private void OnSelectStreetClick(object sender, EventArgs e)
        {
            if (Overlay == null) return;
            var part = Overlay.Tag.Part;
            // The street is two levels above the part, one above the section selected in the
            // handler before.
            _control._tab2.SelectStreet(part.Parent.Parent, true);
        }

        #endregion

        #region Context Menu

        /// <summary>
        ///     Context menu is opening.
        /// </summary>
        private void OnContextMenuOpening(object sender, CancelEventArgs e)
        {
            // This only checks that Tag is set, while the select handlers still return early when
            // Tag is not an Overlay.
            var tagged = Tag != null;
            _tsiSelectSection.Enabled = _tsiSelectStreet.Enabled =
                _tsiSelectPart.Enabled = tagged;

            var selected = _highlighter.Selected;
            _tsiHideDone.Checked = _highlighter.HideDone;
            _tsiHideNonSelected.Checked = _highlighter.ShowOnlySelected;
            var overlayIsSelected = Overlay != null && selected.Contains(Overlay);
            // Add stays off when the overlay is already in the highlighter's selection, so the
            // menu cannot add it twice.
            var boutonIsEnabled = tagged && !overlayIsSelected;
            _tsiAdd.Enabled = boutonIsEnabled;
        }


        /// <summary>
        ///     Context menu is closed.
        /// </summary>
        private void OnContextMenuClosed(object sender,
            ToolStripDropDownClosedEventArgs e)
        {
            if (Tag == null) return;
        }

        #endregion

        #region Misc

        /// <summary>
        ///     Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the items, applies localized text and layout from resources, and wires Opening
        /// and Closed. The AddRange order fixes the order of the items on screen.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(RoadConditionMenu));
            _tsiAdd = new ToolStripMenuItem();
            _tsiSeparator1 = new ToolStripSeparator();
            _tsiSelectSection = new ToolStripMenuItem();
            _tsiSelectStreet = new ToolStripMenuItem();
            _tsiHideNonSelected = new ToolStripMenuItem();
            _tsiSeparator2 = new ToolStripSeparator();
            _tsiSelectPart = new ToolStripMenuItem();
            _tsiHideDone = new ToolStripMenuItem();
            toolStripSeparator1 = new ToolStripSeparator();
            _tsiRefresh = new ToolStripMenuItem();
            SuspendLayout();
            resources.ApplyResources(_tsiAdd, "_tsiAdd");
            _tsiAdd.Name = "_tsiAdd";
            resources.ApplyResources(_tsiSeparator1, "_tsiSeparator1");
            _tsiSeparator1.Name = "_tsiSeparator1";
            resources.ApplyResources(_tsiSelectSection, "_tsiSelectSection");
            _tsiSelectSection.Name = "_tsiSelectSection";
            resources.ApplyResources(_tsiSelectStreet, "_tsiSelectStreet");
            _tsiSelectStreet.Name = "_tsiSelectStreet";
            resources.ApplyResources(_tsiHideNonSelected, "_tsiHideNonSelected");
            _tsiHideNonSelected.CheckOnClick = true;
            _tsiHideNonSelected.Name = "_tsiHideNonSelected";
            resources.ApplyResources(_tsiSeparator2, "_tsiSeparator2");
            _tsiSeparator2.Name = "_tsiSeparator2";
            resources.ApplyResources(_tsiSelectPart, "_tsiSelectPart");
            _tsiSelectPart.Name = "_tsiSelectPart";
            resources.ApplyResources(_tsiHideDone, "_tsiHideDone");
            _tsiHideDone.CheckOnClick = true;
            _tsiHideDone.Name = "_tsiHideDone";
            resources.ApplyResources(toolStripSeparator1, "toolStripSeparator1");
            toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(_tsiRefresh, "_tsiRefresh");
            _tsiRefresh.Name = "_tsiRefresh";
            resources.ApplyResources(this, "$this");
            Items.AddRange(new ToolStripItem[] {
            _tsiAdd,
            _tsiSeparator1,
            _tsiHideNonSelected,
            _tsiHideDone,
            _tsiSeparator2,
            _tsiSelectPart,
            _tsiSelectSection,
            _tsiSelectStreet,
            toolStripSeparator1,
            _tsiRefresh});
            Closed += OnContextMenuClosed;
            Opening += OnContextMenuOpening;
            ResumeLayout(false);

        }
    }

    #endregion
}
