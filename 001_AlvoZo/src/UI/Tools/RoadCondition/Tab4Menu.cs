/*
 * Provides the right-click menu for the road-condition parts grid, where each row's Tag holds a
 * StreetPart. Every handler reads rows from the grid on the form's tab and passes the work to the
 * form's highlighter, data manager or parts helper. The show, hide and invert handlers set each
 * row's checkbox and the part's Show flag. They gather overlay changes through SetRowValue into
 * one dictionary, apply it with a single FinishUpdateOverlayVisible call, and then render. The two
 * checkable items mirror highlighter flags: Opening copies the flags into the check marks, and a
 * click copies them back and resets overlay visibility.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using AlvoZo.XML.Tools;
using AlvoZo.NET;

namespace AlvoZo.UI.Tools.RoadCondition
{
	[ComVisible(false)]
	internal class Tab4Menu : ContextMenuStrip
	{
		private readonly ICityViewer _ctrlViewer;

		/// <summary>
		/// Owning form; its tab grid, highlighter, data manager and Runtime serve every handler
		/// here.
		/// </summary>
		private readonly RoadConditionForm _control;

		/// <summary>
		/// Used by the two jump handlers to move the view to a chosen part.
		/// </summary>
		private readonly RoadConditionParts _formParts;

		private IContainer components;

		private ToolStripMenuItem _tsiHideAll;

		private ToolStripMenuItem _tsiInvertSelection;

		private ToolStripMenuItem _tsiShowAll;

		private ToolStripMenuItem _tsiAddAll;

		private ToolStripSeparator toolStripSeparator1;

		private ToolStripMenuItem _tsiAdd;

		private ToolStripSeparator toolStripSeparator2;

		private ToolStripMenuItem _tsiJump;

		private ToolStripMenuItem _tsiJumpPano;

		private ToolStripSeparator toolStripSeparator3;

		private ToolStripMenuItem _tsiHideNonSelected;

		private ToolStripMenuItem _tsiHideDone;

		private ToolStripSeparator toolStripSeparator4;

		private ToolStripMenuItem _tsiRefresh;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal Tab4Menu(ICityViewer ctrlViewer, RoadConditionForm control, RoadConditionParts formParts)
		{
			// Must run before the subscriptions below, because the item fields stay null until it
			// creates them.
			InitializeComponent();
			_ctrlViewer = ctrlViewer;
			_control = control;
			_formParts = formParts;
			_tsiShowAll.Click += OnShowAllClick;
			_tsiHideAll.Click += OnHideAllClick;
			_tsiInvertSelection.Click += OnInvertSelectionClick;
			_tsiAddAll.Click += OnAddAllClick;
			_tsiAdd.Click += OnAddClick;
			_tsiJump.Click += OnJumpClick;
			_tsiJumpPano.Click += OnJumpPanoramaClick;
			_tsiRefresh.Click += OnRefreshClick;
			// Both checkable items share one handler, which reads both check states, so clicking
			// either one updates both highlighter flags.
			_tsiHideNonSelected.Click += OnUpdatePartVisibility;
			_tsiHideDone.Click += OnUpdatePartVisibility;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnRefreshClick(object sender, EventArgs e)
		{
			// Refreshes the feature layer identified by the data manager's current layer id.
			AlvoZoNET.UpdateFeatureLayer(_control._dataManager.TheLayer.LayerId, null, 0);
		}

		private DataGridView _gv
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Looked up on every access, so handlers act on whatever grid the tab currently
				// holds.
				return this._control._tab4._gvParts;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnShowAllClick(object sender, EventArgs e)
		{
			// Collects per-overlay changes from every row so that the layer is updated once, after
			// the loop, rather than once per row.
			Dictionary<int, string> updateVisibles = new Dictionary<int, string>();
			foreach (DataGridViewRow dataGridViewRow in this._gv.Rows)
			{
				// Column 0 must be a checkbox column; any other cell type makes this cast throw
				// InvalidCastException.
				DataGridViewCheckBoxCell dataGridViewCheckBoxCell = (DataGridViewCheckBoxCell)dataGridViewRow.Cells[0];
				dataGridViewCheckBoxCell.Value = true;
				this.SetRowValue(dataGridViewRow, true, updateVisibles);
			}
			RoadConditionLayerTools.FinishUpdateOverlayVisible(updateVisibles, this._control._dataManager._factory, this._control._dataManager.TheLayer);
			this._control.Runtime.Render();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnHideAllClick(object sender, EventArgs e)
		{
			Dictionary<int, string> updateVisibles = new Dictionary<int, string>();
			foreach (DataGridViewRow dataGridViewRow in this._gv.Rows)
			{
				DataGridViewCheckBoxCell dataGridViewCheckBoxCell = (DataGridViewCheckBoxCell)dataGridViewRow.Cells[0];
				dataGridViewCheckBoxCell.Value = false;
				this.SetRowValue(dataGridViewRow, false, updateVisibles);
			}
			RoadConditionLayerTools.FinishUpdateOverlayVisible(updateVisibles, this._control._dataManager._factory, this._control._dataManager.TheLayer);
			this._control.Runtime.Render();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnInvertSelectionClick(object sender, EventArgs e)
		{
			Dictionary<int, string> updateVisibles = new Dictionary<int, string>();
			foreach (DataGridViewRow dataGridViewRow in this._gv.Rows)
			{
				DataGridViewCheckBoxCell dataGridViewCheckBoxCell = (DataGridViewCheckBoxCell)dataGridViewRow.Cells[0];
				// Unboxes the current check value, so a null cell throws here; a row checked true
				// becomes false and its part is hidden.
				bool bShow = !(bool)dataGridViewCheckBoxCell.Value;
				dataGridViewCheckBoxCell.Value = bShow;
				this.SetRowValue(dataGridViewRow, bShow, updateVisibles);
			}
			RoadConditionLayerTools.FinishUpdateOverlayVisible(updateVisibles, this._control._dataManager._factory, this._control._dataManager.TheLayer);
			this._control.Runtime.Render();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnAddClick(object sender, EventArgs eventArgs)
		{
			List<Overlay> listOverlays = new List<Overlay>();
			// Uses only the selected rows; with no selection an empty list is still passed to the
			// highlighter.
			foreach (DataGridViewRow dataGridViewRow in this._gv.SelectedRows)
			{
				StreetPart streetPart = (StreetPart)dataGridViewRow.Tag;
				listOverlays.Add((Overlay)streetPart.Overlay);
			}
			this._control._highlighter.AddHighLightFake(listOverlays, false, null);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnAddAllClick(object sender, EventArgs eventArgs)
		{
			List<Overlay> listOverlays = new List<Overlay>();
			foreach (DataGridViewRow dataGridViewRow in this._gv.Rows)
			{
				StreetPart streetPart = (StreetPart)dataGridViewRow.Tag;
				listOverlays.Add((Overlay)streetPart.Overlay);
			}
			this._control._highlighter.AddHighLightFake(listOverlays, false, null);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnJumpClick(object sender, EventArgs eventArgs)
		{
			// Returns after the first selected row, so only one part is jumped to; with no
			// selection nothing happens.
			foreach (DataGridViewRow dataGridViewRow in this._gv.SelectedRows)
			{
				StreetPart selectedPart = (StreetPart)dataGridViewRow.Tag;
				this._formParts.JumpToPart(selectedPart, false);
				return;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnJumpPanoramaClick(object sender, EventArgs eventArgs)
		{
			foreach (DataGridViewRow dataGridViewRow in this._gv.SelectedRows)
			{
				StreetPart selectedPart = (StreetPart)dataGridViewRow.Tag;
				// Same as the plain jump but passes true, for the panorama item.
				this._formParts.JumpToPart(selectedPart, true);
				return;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnUpdatePartVisibility(object sender, EventArgs e)
		{
			// CheckOnClick toggles Checked before Click fires, so these reads already see the new
			// state.
			_control._highlighter.ShowOnlySelected = _tsiHideNonSelected.Checked;
			_control._highlighter.HideDone = _tsiHideDone.Checked;
			_control._highlighter.ResetOverlayVisibility();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SetRowValue(DataGridViewRow row, bool bValue, Dictionary<int, string> updateVisibles)
		{
			// Shared by all three bulk handlers: the part's Show flag is set first, then the
			// highlighter records that part's overlay change in the caller's dictionary.
			StreetPart part = (StreetPart)row.Tag;
			part.Show = bValue;
			this._control._highlighter.SetPartOverlayVisibility(part, updateVisibles);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnContextMenuOpening(object sender, CancelEventArgs e)
		{
			// Syncs the check marks from the highlighter each time the menu opens, so flags
			// changed elsewhere are shown correctly.
			_tsiHideDone.Checked = _control._highlighter.HideDone;
			_tsiHideNonSelected.Checked = _control._highlighter.ShowOnlySelected;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnContextMenuClosed(object sender, ToolStripDropDownClosedEventArgs e)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void Dispose(bool disposing)
		{
			// Owned components are released only on the explicit dispose path.
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void InitializeComponent()
		{
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(Tab4Menu));
			this._tsiHideAll = new ToolStripMenuItem();
			this._tsiInvertSelection = new ToolStripMenuItem();
			this._tsiShowAll = new ToolStripMenuItem();
			this._tsiAddAll = new ToolStripMenuItem();
			this.toolStripSeparator1 = new ToolStripSeparator();
			this._tsiAdd = new ToolStripMenuItem();
			this.toolStripSeparator2 = new ToolStripSeparator();
			this._tsiJump = new ToolStripMenuItem();
			this._tsiJumpPano = new ToolStripMenuItem();
			this.toolStripSeparator3 = new ToolStripSeparator();
			this._tsiHideNonSelected = new ToolStripMenuItem();
			this._tsiHideDone = new ToolStripMenuItem();
			this.toolStripSeparator4 = new ToolStripSeparator();
			this._tsiRefresh = new ToolStripMenuItem();
			base.SuspendLayout();
			componentResourceManager.ApplyResources(this._tsiHideAll, "_tsiHideAll");
			this._tsiHideAll.Name = "_tsiHideAll";
			componentResourceManager.ApplyResources(this._tsiInvertSelection, "_tsiInvertSelection");
			this._tsiInvertSelection.Name = "_tsiInvertSelection";
			componentResourceManager.ApplyResources(this._tsiShowAll, "_tsiShowAll");
			this._tsiShowAll.Name = "_tsiShowAll";
			componentResourceManager.ApplyResources(this._tsiAddAll, "_tsiAddAll");
			this._tsiAddAll.Name = "_tsiAddAll";
			componentResourceManager.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			componentResourceManager.ApplyResources(this._tsiAdd, "_tsiAdd");
			this._tsiAdd.Name = "_tsiAdd";
			componentResourceManager.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			componentResourceManager.ApplyResources(this._tsiJump, "_tsiJump");
			this._tsiJump.Name = "_tsiJump";
			componentResourceManager.ApplyResources(this._tsiJumpPano, "_tsiJumpPano");
			this._tsiJumpPano.Name = "_tsiJumpPano";
			componentResourceManager.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			componentResourceManager.ApplyResources(this._tsiHideNonSelected, "_tsiHideNonSelected");
			this._tsiHideNonSelected.CheckOnClick = true;
			this._tsiHideNonSelected.Name = "_tsiHideNonSelected";
			componentResourceManager.ApplyResources(this._tsiHideDone, "_tsiHideDone");
			this._tsiHideDone.CheckOnClick = true;
			this._tsiHideDone.Name = "_tsiHideDone";
			componentResourceManager.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
			this.toolStripSeparator4.Name = "toolStripSeparator4";
			componentResourceManager.ApplyResources(this._tsiRefresh, "_tsiRefresh");
			this._tsiRefresh.Name = "_tsiRefresh";
			componentResourceManager.ApplyResources(this, "$this");
			base.Items.AddRange(new ToolStripItem[]
			{
				this._tsiAdd,
				this._tsiAddAll,
				this.toolStripSeparator1,
				this._tsiJump,
				this._tsiJumpPano,
				this.toolStripSeparator2,
				this._tsiHideNonSelected,
				this._tsiHideDone,
				this.toolStripSeparator3,
				this._tsiShowAll,
				this._tsiHideAll,
				this._tsiInvertSelection,
				this.toolStripSeparator4,
				this._tsiRefresh
			});
			base.Closed += OnContextMenuClosed;
			base.Opening += OnContextMenuOpening;
			base.ResumeLayout(performLayout: false);
		}
	}
}
