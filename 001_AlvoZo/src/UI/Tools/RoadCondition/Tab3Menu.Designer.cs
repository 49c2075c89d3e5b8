namespace AlvoZo.UI.Tools.RoadCondition
{
	partial class Tab3Menu
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Tab3Menu));
            this._tsiHideAll = new System.Windows.Forms.ToolStripMenuItem();
            this._tsiInvertSelection = new System.Windows.Forms.ToolStripMenuItem();
            this._tsiShowAll = new System.Windows.Forms.ToolStripMenuItem();
            this._tsiAddAll = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this._tsiHideNonSelected = new System.Windows.Forms.ToolStripMenuItem();
            this._tsiHideDone = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this._tsiRefresh = new System.Windows.Forms.ToolStripMenuItem();
            this.SuspendLayout();
            // 
            // _tsiHideAll
            // 
            resources.ApplyResources(this._tsiHideAll, "_tsiHideAll");
            this._tsiHideAll.Name = "_tsiHideAll";
            // 
            // _tsiInvertSelection
            // 
            resources.ApplyResources(this._tsiInvertSelection, "_tsiInvertSelection");
            this._tsiInvertSelection.Name = "_tsiInvertSelection";
            // 
            // _tsiShowAll
            // 
            resources.ApplyResources(this._tsiShowAll, "_tsiShowAll");
            this._tsiShowAll.Name = "_tsiShowAll";
            // 
            // _tsiAddAll
            // 
            resources.ApplyResources(this._tsiAddAll, "_tsiAddAll");
            this._tsiAddAll.Name = "_tsiAddAll";
            // 
            // toolStripSeparator1
            // 
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            // 
            // toolStripSeparator2
            // 
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            // 
            // _tsiHideNonSelected
            // 
            resources.ApplyResources(this._tsiHideNonSelected, "_tsiHideNonSelected");
            this._tsiHideNonSelected.CheckOnClick = true;
            this._tsiHideNonSelected.Name = "_tsiHideNonSelected";
            // 
            // _tsiHideDone
            // 
            resources.ApplyResources(this._tsiHideDone, "_tsiHideDone");
            this._tsiHideDone.CheckOnClick = true;
            this._tsiHideDone.Name = "_tsiHideDone";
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
            // Tab3Menu
            // 
            resources.ApplyResources(this, "$this");
            this.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._tsiAddAll,
            this.toolStripSeparator2,
            this._tsiHideNonSelected,
            this._tsiHideDone,
            this.toolStripSeparator1,
            this._tsiShowAll,
            this._tsiHideAll,
            this._tsiInvertSelection,
            this.toolStripSeparator3,
            this._tsiRefresh});
            this.Closed += new System.Windows.Forms.ToolStripDropDownClosedEventHandler(this.OnContextMenuClosed);
            this.Opening += new System.ComponentModel.CancelEventHandler(this.OnContextMenuOpening);
            this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.ToolStripMenuItem _tsiHideAll;
		private System.Windows.Forms.ToolStripMenuItem _tsiInvertSelection;
		private System.Windows.Forms.ToolStripMenuItem _tsiShowAll;
		private System.Windows.Forms.ToolStripMenuItem _tsiAddAll;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.ToolStripMenuItem _tsiHideNonSelected;
		private System.Windows.Forms.ToolStripMenuItem _tsiHideDone;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
		private System.Windows.Forms.ToolStripMenuItem _tsiRefresh;
	}
}
