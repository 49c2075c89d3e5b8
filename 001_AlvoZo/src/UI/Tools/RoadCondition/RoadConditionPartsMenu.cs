/*
 * Supplies the right-click menu for the grid of road-condition street parts, where each item
 * forwards to the parts form, to the road-condition control's highlighter or to one of its tabs.
 * The part an item acts on is read again on every click from the grid row that holds the current
 * cell. That row's Tag carries the StreetPart, and the overlay is taken from that part. The two
 * visibility check items mirror highlighter flags: on opening, the flags are copied into the check
 * marks, and on a click the check marks are written back and overlay visibility is applied again.
 */
using DevExpress.XtraLayout;
using GeoAPI.Geometries;
using AlvoZo.NET;
using AlvoZo.UI.Controls;
using AlvoZo.XML;
using AlvoZo.XML.Tools;
using SharpMap.UI.Forms;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace AlvoZo.UI.Tools.RoadCondition
{
    #region GridViewTag
    /// <summary>
    /// Plain holder that pairs a street part with a map overlay; nothing in this class checks that
    /// the two belong together.
    /// </summary>
    internal class GridViewTag
    {
        private StreetPart _part;
        private Overlay _overlay;

        public StreetPart StreetPart
        {
            get { return _part; }
            set { _part = value; }
        }

        public Overlay Overlay
        {
            get { return _overlay; }
            set { _overlay = value; }
        }
    }
    #endregion

    #region RoadConditionPartsMenu
    /// <summary>
    /// Keeps no selection of its own and resolves the target row from the grid each time an item is
    /// clicked, so it stays correct when the grid is re-sorted or reloaded.
    /// </summary>
    internal class RoadConditionPartsMenu : ContextMenuStrip
    {
        #region Win-Form Member
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ToolStripMenuItem _tsiClearAll;
        private System.Windows.Forms.ToolStripMenuItem _tsiRemove;
        private System.Windows.Forms.ToolStripSeparator _tsiSeparator1;
        private System.Windows.Forms.ToolStripMenuItem _tsiCopy;
        private System.Windows.Forms.ToolStripMenuItem _tsiPaste;
        private System.Windows.Forms.ToolStripSeparator _tsiSeparator2;
        private System.Windows.Forms.ToolStripMenuItem _tsiJumpToPart;
        private System.Windows.Forms.ToolStripMenuItem _tsiSelectSection;
        private System.Windows.Forms.ToolStripMenuItem _tsiSelectStreet;
        private System.Windows.Forms.ToolStripSeparator _tsiSeparator3;
        private System.Windows.Forms.ToolStripMenuItem _tsiEditScreenshot;
        private System.Windows.Forms.ToolStripMenuItem _tsiSelectPart;
        private System.Windows.Forms.ToolStripMenuItem _tsiJumpToPano;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem _tsiHideNonSelected;
        private System.Windows.Forms.ToolStripMenuItem _tsiHideDone;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem _tsiRefresh;
        #endregion

        #region Member

        private readonly ICityViewer _ctrlViewer;
        private readonly RoadConditionForm _control;
        private readonly RoadConditionParts _formParts;
        private readonly DataGridView _gvLeft;

        #endregion

        #region Constructor
        internal RoadConditionPartsMenu(ICityViewer ctrlViewer, RoadConditionForm control, RoadConditionParts formParts, DataGridView gvLeft)
        {
            // Must run first because it creates the menu items whose Click events are wired below;
            // wiring them earlier would dereference null fields.
            InitializeComponent();

            //
            // constructor code after initializing
            //
            _ctrlViewer = ctrlViewer;
            _control = control;
            _formParts = formParts;
            _gvLeft = gvLeft;
            _tsiRemove.Click += OnRemoveClick;
            _tsiClearAll.Click += OnClearAllClick;
            _tsiCopy.Click += OnCopyClick;
            _tsiPaste.Click += OnPasteClick;
            _tsiJumpToPart.Click += OnJumpToPartClick;
            _tsiJumpToPano.Click += OnJumpToPanoramaClick;
            _tsiSelectPart.Click += OnSelectPartClick;
            _tsiSelectSection.Click += OnSelectSectionClick;
            _tsiSelectStreet.Click += OnSelectStreetClick;
            _tsiEditScreenshot.Click += OnEditScreenshotOnClick;
            // Both visibility items share one handler because it reads both check marks together
            // and pushes them to the highlighter at once.
            _tsiHideNonSelected.Click += OnUpdatePartVisibility;
            _tsiHideDone.Click += OnUpdatePartVisibility;
            _tsiRefresh.Click += OnRefreshClick;
        }
        #endregion

        #region Properties

        /// <summary>
        /// Needs a current cell in the grid and a row Tag that holds a StreetPart, otherwise the
        /// dereference or the cast throws.
        /// </summary>
        private StreetPart StreetPart
        {
            get
            {
                DataGridViewCell dataGridViewCell = _gvLeft.CurrentCell;
                return (StreetPart)_gvLeft.Rows[dataGridViewCell.RowIndex].Tag;
            }
        }

        /// <summary>
        /// Goes through the same row Tag as StreetPart, then casts the part's Overlay; each access
        /// reads the grid again, so the handlers below evaluate it more than once per click.
        /// </summary>
        private Overlay Overlay
        {
            get
            {
                DataGridViewCell dataGridViewCell = _gvLeft.CurrentCell;
                StreetPart part = (StreetPart)_gvLeft.Rows[dataGridViewCell.RowIndex].Tag;
                return (Overlay)part.Overlay;
            }
        }

        /// <summary>
        /// Shorthand for the control's own highlighter, so highlight and visibility changes made
        /// here change the same state that the control uses.
        /// </summary>
        private Highlighter _highlighter
        {
            get { return _control._highlighter; }
        }
        #endregion

        #region Event Handler

        private void OnRefreshClick(object sender, EventArgs e)
        {
            // Reloads the feature layer that belongs to the control's data manager, identified by
            // its layer id.
            AlvoZoNET.UpdateFeatureLayer(_control._dataManager.TheLayer.LayerId, "", 0);
        }

        private void OnUpdatePartVisibility(object sender, EventArgs e)
        {
            _highlighter.ShowOnlySelected = _tsiHideNonSelected.Checked;
            _highlighter.HideDone = _tsiHideDone.Checked;
            // The flags are set first and only then applied; reversing the order would apply the
            // previous settings again.
            _highlighter.ResetOverlayVisibility();
        }

        private void OnEditScreenshotOnClick(object sender, EventArgs eventArgs)
        {
            _formParts.OpenEditScreenshotDialog();
        }

        private void OnPasteClick(object sender, EventArgs eventArgs)
        {
            _formParts.ClipboardPasteSelected();
        }

        private void OnCopyClick(object sender, EventArgs eventArgs)
        {
            _formParts.ClipboardCopySelected();
        }

        private void OnClearAllClick(object sender, EventArgs eventArgs)
        {
            _control._highlighter.ClearHighlights();
        }

        private void OnRemoveClick(object sender, EventArgs eventArgs)
        {
            // Removes only the highlight of the overlay attached to the current row's part, unlike
            // ClearAll above.
            _control._highlighter.RemoveHighlight(Overlay);
        }

        private void OnJumpToPartClick(object sender, EventArgs eventArgs)
        {
           // The boolean picks the jump target: false here, and true in the panorama handler
           // below, for the same current-row part.
           _formParts.JumpToPart(StreetPart, false);
        }

        private void OnJumpToPanoramaClick(object sender, EventArgs eventArgs)
        {
           _formParts.JumpToPart(StreetPart, true);
        }
        
        private void OnSelectPartClick(object sender, EventArgs e)
        {
            // Does nothing when the current row's part has no overlay; the part is then read back
            // from the overlay's Tag rather than from the row.
            if (Overlay != null)
            {
                StreetPart part = (StreetPart) Overlay.Tag.Part;
                _control._tab4.SelectPart(part, true);
            }
        }

        private void OnSelectSectionClick(object sender, EventArgs e)
        {
            if (Overlay != null)
            {
                StreetPart part = (StreetPart)Overlay.Tag.Part;
                // The section is the part's Parent, and true is passed to the section tab just as
                // in the other select handlers.
                _control._tab3.SelectSection(part.Parent, true);
            }
        }

        private void OnSelectStreetClick(object sender, EventArgs e)
        {
            if (Overlay != null)
            {
                StreetPart part = (StreetPart)Overlay.Tag.Part;
                // The street sits two levels up, as the parent of the part's section.
                _control._tab2.SelectStreet(part.Parent.Parent, true);
            }
        }
        #endregion

        #region Event-Member-Handler

        /// <summary>
        /// Copies the highlighter flags into the check marks each time the menu opens, so changes
        /// made elsewhere show before the user toggles them.
        /// </summary>
        private void OnContextMenuOpening(object sender, CancelEventArgs e)
        {
            _tsiHideDone.Checked = _highlighter.HideDone;
            _tsiHideNonSelected.Checked = _highlighter.ShowOnlySelected;
		}

        private void OnContextMenuClosed(object sender, ToolStripDropDownClosedEventArgs e)
        {
            if (Tag != null)
            {
                ToolStripDropDownCloseReason reason = e.CloseReason;
            }
        }
        #endregion
        
        #region Win Form

        /// <summary>
        /// Disposes designer components only on an explicit dispose, then lets the base strip
        /// release its items.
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
        /// Creates the items and applies each one's properties from the resource file under its
        /// name. Items.AddRange then sets the on-screen order, which differs from the creation
        /// order. Opening and Closed are hooked here, not in the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RoadConditionPartsMenu));
			this._tsiClearAll = new System.Windows.Forms.ToolStripMenuItem();
			this._tsiRemove = new System.Windows.Forms.ToolStripMenuItem();
			this._tsiSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this._tsiCopy = new System.Windows.Forms.ToolStripMenuItem();
			this._tsiPaste = new System.Windows.Forms.ToolStripMenuItem();
			this._tsiSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this._tsiJumpToPart = new System.Windows.Forms.ToolStripMenuItem();
			this._tsiSelectSection = new System.Windows.Forms.ToolStripMenuItem();
			this._tsiSelectStreet = new System.Windows.Forms.ToolStripMenuItem();
			this._tsiSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this._tsiEditScreenshot = new System.Windows.Forms.ToolStripMenuItem();
			this._tsiSelectPart = new System.Windows.Forms.ToolStripMenuItem();
			this._tsiJumpToPano = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this._tsiHideNonSelected = new System.Windows.Forms.ToolStripMenuItem();
			this._tsiHideDone = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this._tsiRefresh = new System.Windows.Forms.ToolStripMenuItem();
			this.SuspendLayout();
			// 
			// _tsiClearAll
			// 
			resources.ApplyResources(this._tsiClearAll, "_tsiClearAll");
			this._tsiClearAll.Name = "_tsiClearAll";
			// 
			// _tsiRemove
			// 
			resources.ApplyResources(this._tsiRemove, "_tsiRemove");
			this._tsiRemove.Name = "_tsiRemove";
			// 
			// _tsiSeparator1
			// 
			resources.ApplyResources(this._tsiSeparator1, "_tsiSeparator1");
			this._tsiSeparator1.Name = "_tsiSeparator1";
			// 
			// _tsiCopy
			// 
			resources.ApplyResources(this._tsiCopy, "_tsiCopy");
			this._tsiCopy.Name = "_tsiCopy";
			// 
			// _tsiPaste
			// 
			resources.ApplyResources(this._tsiPaste, "_tsiPaste");
			this._tsiPaste.Name = "_tsiPaste";
			// 
			// _tsiSeparator2
			// 
			resources.ApplyResources(this._tsiSeparator2, "_tsiSeparator2");
			this._tsiSeparator2.Name = "_tsiSeparator2";
			// 
			// _tsiJumpToPart
			// 
			resources.ApplyResources(this._tsiJumpToPart, "_tsiJumpToPart");
			this._tsiJumpToPart.Name = "_tsiJumpToPart";
			// 
			// _tsiSelectSection
			// 
			resources.ApplyResources(this._tsiSelectSection, "_tsiSelectSection");
			this._tsiSelectSection.Name = "_tsiSelectSection";
			// 
			// _tsiSelectStreet
			// 
			resources.ApplyResources(this._tsiSelectStreet, "_tsiSelectStreet");
			this._tsiSelectStreet.Name = "_tsiSelectStreet";
			// 
			// _tsiSeparator3
			// 
			resources.ApplyResources(this._tsiSeparator3, "_tsiSeparator3");
			this._tsiSeparator3.Name = "_tsiSeparator3";
			// 
			// _tsiEditScreenshot
			// 
			resources.ApplyResources(this._tsiEditScreenshot, "_tsiEditScreenshot");
			this._tsiEditScreenshot.Name = "_tsiEditScreenshot";
			// 
			// _tsiSelectPart
			// 
			resources.ApplyResources(this._tsiSelectPart, "_tsiSelectPart");
			this._tsiSelectPart.Name = "_tsiSelectPart";
			// 
			// _tsiJumpToPano
			// 
			resources.ApplyResources(this._tsiJumpToPano, "_tsiJumpToPano");
			this._tsiJumpToPano.Name = "_tsiJumpToPano";
			// 
			// toolStripSeparator1
			// 
			resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			// 
			// _tsiHideNonSelected
			// 
			resources.ApplyResources(this._tsiHideNonSelected, "_tsiHideNonSelected");
			this._tsiHideNonSelected.Name = "_tsiHideNonSelected";
			// 
			// _tsiHideDone
			// 
			resources.ApplyResources(this._tsiHideDone, "_tsiHideDone");
			this._tsiHideDone.Name = "_tsiHideDone";
			// 
			// toolStripSeparator2
			// 
			resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			// 
			// toolStripSeparator3
			// 
			resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			// 
			// _tsiRefresh
			// 
			resources.ApplyResources(this._tsiRefresh, "_tsiRefresh");
			this._tsiRefresh.Name = "_tsiRefresh";
			// 
			// RoadConditionPartsMenu
			// 
			resources.ApplyResources(this, "$this");
			this.Items.AddRange(new ToolStripItem[] {
            this._tsiRemove,
            this._tsiClearAll,
            this._tsiSeparator1,
            this._tsiCopy,
            this._tsiPaste,
            this._tsiSeparator2,
            this._tsiEditScreenshot,
            this._tsiSeparator3,
            this._tsiJumpToPart,
            this._tsiJumpToPano,
            this.toolStripSeparator2,
            this._tsiHideNonSelected,
            this._tsiHideDone,
            this.toolStripSeparator1,
            this._tsiSelectPart,
            this._tsiSelectSection,
            this._tsiSelectStreet,
            this.toolStripSeparator3,
            this._tsiRefresh});
            this.Closed += OnContextMenuClosed;
            this.Opening += OnContextMenuOpening;
            this.ResumeLayout(false);

        }
        #endregion
    }
    #endregion
}
