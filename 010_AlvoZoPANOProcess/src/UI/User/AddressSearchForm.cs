/*
 * A dialog that takes an address and a city, passes them as one query to an AddressSearchService
 * and lists the descriptions it returns in a single-column grid. Each grid row keeps its
 * GeoVector3 in its Tag. Confirming a selected row copies that vector into Target and sets
 * DialogResult to OK for the caller. The search button stays disabled from the start of a search
 * until the service raises AddressResultReady.
 */
using System;
using System.Collections.Generic;
using Shared.Geo.Common;
using Shared.UI.Forms;
using AlvoZo.PANOProcess.Properties;
using AlvoZo.PANOProcess.Utils;

namespace AlvoZo.PANOProcess.UI.User
{
	public class AddressSearchForm : TemplateDialogForm
	{
		#region Fields

		private readonly AddressSearchService _svcSearch;
		private System.ComponentModel.IContainer components = null;
		private DevExpress.XtraEditors.GroupControl _grpParameters;
		private DevExpress.XtraEditors.SimpleButton _btnSearch;
		private DevExpress.XtraEditors.TextEdit _textCity;
		private DevExpress.XtraEditors.TextEdit _textAddress;
		private DevExpress.XtraEditors.LabelControl label2;
		private DevExpress.XtraEditors.LabelControl label1;
		private DevExpress.XtraEditors.GroupControl _grpResults;
		private System.Windows.Forms.DataGridView _gvResults;
		private DevExpress.XtraEditors.SimpleButton _btnNavigateToResult;
		private System.Windows.Forms.DataGridViewTextBoxColumn _colDescription;

		#endregion Fields

		#region Properties

		/// <summary>
		/// The target to navigate to.
		/// </summary>
		public GeoVector3 Target { get; private set; }

		#endregion Properties

		#region Events handlers

		/// <summary>
		/// Handles the selection of a new address in the result list.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The event argument.</param>
		void OnSelectedResultChanged(object sender, EventArgs e)
		{
			_btnNavigateToResult.Enabled = _gvResults.SelectedRows.Count > 0;
		}
	
		/// <summary>
		/// Invoked when the user clicked on the search button.
		/// </summary>
		/// <param name="sender">Clicked object.</param>
		/// <param name="e">Event arguments</param>
		void OnSearchBtnClick(object sender, EventArgs e)
		{
			_gvResults.Rows.Clear();
			// For address "Main St 5" and city "Springfield" the query is "Main St 5 Springfield";
			// an empty city leaves a trailing space.
			var address = _textAddress.Text + " " + _textCity.Text;
			_svcSearch.StartSearch(address, AddressSearchService.SearchProvider.Google);
			// Re-enabled in OnAddressResultReady, so the button cannot start another search until
			// a result arrives.
			_btnSearch.Enabled = false;
		}
	
		/// <summary>
		/// Invoked when the user clicked on the next button.
		/// </summary>
		/// <param name="sender">Clicked object.</param>
		/// <param name="e">Event arguments</param>
		void OnNavigateToResultBtnClick(object sender, EventArgs e)
		{
			if (_gvResults.SelectedRows.Count > 0)
			{
                // The Tag was set from result.V1 when the row was added; MultiSelect is false, so
                // index 0 is the only selected row.
                Target = (GeoVector3)_gvResults.SelectedRows[0].Tag;
				DialogResult = System.Windows.Forms.DialogResult.OK;
			} 
		}

		/// <summary>
		/// Invoked when an address result is ready to be processed/displayed.
		/// </summary>
		/// <param name="sender">Sender object</param>
		/// <param name="e">Event arguments (contains a list of AddressSearchService.SearchResult)</param>
 		void OnAddressResultReady(object sender, AddressSearchService.SearchResultArgs e)
		{
			// The event may be raised off the UI thread; BeginInvoke posts this same handler with
			// the same arguments to the UI thread, where InvokeRequired is false.
			if (InvokeRequired)
				BeginInvoke(new EventHandler<AddressSearchService.SearchResultArgs>(OnAddressResultReady), sender, e);
			else
			{
				try
				{
					// Done first, so the button is usable again even when the results are null or
					// filling the grid throws.
					_btnSearch.Enabled = true;
                    // Results take precedence; the exception is shown only when no result list
                    // came back.
                    if (e.Results != null)
                    {
                        string maxAddress = null;
                        foreach (AddressSearchService.SearchResult result in e.Results)
                        {
                            if (maxAddress == null)
                                maxAddress = result.V2;
                            else if (result.V2.Length > maxAddress.Length)
                                maxAddress = result.V2;

                            // Rows.Add() returns the index of a new empty row, whose text cell
                            // gets V2 and whose Tag gets V1.
                            var index = _gvResults.Rows.Add();
                            _gvResults.Rows[index].Cells[0].Value = result.V2;
                            _gvResults.Rows[index].Tag = result.V1;
                        }
                    }
                    else if (e.Exception != null)
                        TemplateMessageBox.ShowDialog(this, Resources.strError, e.Exception, true);
				}
				catch(Exception ex)
				{
					TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
				}
			}
		}

		#endregion Events handlers

		#region Methods

		/// <summary>
		/// Constructor
		/// </summary>
		public AddressSearchForm()
		{
			InitializeComponent();
			_svcSearch = new AddressSearchService();
			// Subscribed after InitializeComponent, so the grid and buttons exist before any
			// result can be handled.
			_svcSearch.AddressResultReady += OnAddressResultReady;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion Methods

		#region Designer

		/// <summary>
		/// _lblDescription, _lblTitle and _hlpProvider are not declared in this class and come from
		/// TemplateDialogForm.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddressSearchForm));
			System.Windows.Forms.DataGridViewCellStyle cellStyle = new System.Windows.Forms.DataGridViewCellStyle();
			_grpParameters = new DevExpress.XtraEditors.GroupControl();
			_btnSearch = new DevExpress.XtraEditors.SimpleButton();
			_textCity = new DevExpress.XtraEditors.TextEdit();
			_textAddress = new DevExpress.XtraEditors.TextEdit();
			label2 = new DevExpress.XtraEditors.LabelControl();
			label1 = new DevExpress.XtraEditors.LabelControl();
			_grpResults = new DevExpress.XtraEditors.GroupControl();
			_gvResults = new System.Windows.Forms.DataGridView();
			_colDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
			_btnNavigateToResult = new DevExpress.XtraEditors.SimpleButton();
			((System.ComponentModel.ISupportInitialize)_grpParameters).BeginInit();
			_grpParameters.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)_textCity.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)_textAddress.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)_grpResults).BeginInit();
			_grpResults.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)_gvResults).BeginInit();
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
			// _grpParameters
			// 
			resources.ApplyResources(_grpParameters, "_grpParameters");
			_grpParameters.Controls.Add(_btnSearch);
			_grpParameters.Controls.Add(_textCity);
			_grpParameters.Controls.Add(_textAddress);
			_grpParameters.Controls.Add(label2);
			_grpParameters.Controls.Add(label1);
			_grpParameters.Name = "_grpParameters";
			_hlpProvider.SetShowHelp(_grpParameters, (bool)resources.GetObject("_grpParameters.ShowHelp"));
			// 
			// _btnSearch
			// 
			resources.ApplyResources(_btnSearch, "_btnSearch");
			_btnSearch.Name = "_btnSearch";
			_hlpProvider.SetShowHelp(_btnSearch, (bool)resources.GetObject("_btnSearch.ShowHelp"));
			_btnSearch.Click += new EventHandler(OnSearchBtnClick);
			// 
			// _textCity
			// 
			resources.ApplyResources(_textCity, "_textCity");
			_textCity.Name = "_textCity";
			_hlpProvider.SetShowHelp(_textCity, (bool)resources.GetObject("_textCity.ShowHelp"));
			// 
			// _textAddress
			// 
			resources.ApplyResources(_textAddress, "_textAddress");
			_textAddress.Name = "_textAddress";
			_hlpProvider.SetShowHelp(_textAddress, (bool)resources.GetObject("_textAddress.ShowHelp"));
			// 
			// label2
			// 
			resources.ApplyResources(label2, "label2");
			label2.Name = "label2";
			_hlpProvider.SetShowHelp(label2, (bool)resources.GetObject("label2.ShowHelp"));
			// 
			// label1
			// 
			resources.ApplyResources(label1, "label1");
			label1.Name = "label1";
			_hlpProvider.SetShowHelp(label1, (bool)resources.GetObject("label1.ShowHelp"));
			// 
			// _grpResults
			// 
			resources.ApplyResources(_grpResults, "_grpResults");
			_grpResults.Controls.Add(_gvResults);
			_grpResults.Controls.Add(_btnNavigateToResult);
			_grpResults.Name = "_grpResults";
			_hlpProvider.SetShowHelp(_grpResults, (bool)resources.GetObject("_grpResults.ShowHelp"));
			// 
			// _gvResults
			// 
			_gvResults.AllowUserToAddRows = false;
			_gvResults.AllowUserToDeleteRows = false;
			_gvResults.AllowUserToResizeRows = false;
			resources.ApplyResources(_gvResults, "_gvResults");
			_gvResults.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			_gvResults.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { _colDescription });
			cellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			cellStyle.BackColor = System.Drawing.SystemColors.Window;
			cellStyle.Font = new System.Drawing.Font("Tahoma", 8.25F);
			cellStyle.ForeColor = System.Drawing.Color.FromArgb(32, 31, 53);
			cellStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			cellStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			cellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			_gvResults.DefaultCellStyle = cellStyle;
			_gvResults.MultiSelect = false;
			_gvResults.Name = "_gvResults";
			_gvResults.ReadOnly = true;
			_gvResults.RowHeadersVisible = false;
			_gvResults.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			_hlpProvider.SetShowHelp(_gvResults, (bool)resources.GetObject("_gvResults.ShowHelp"));
			_gvResults.SelectionChanged += new EventHandler(OnSelectedResultChanged);
			// 
			// _colDescription
			// 
			_colDescription.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			resources.ApplyResources(_colDescription, "_colDescription");
			_colDescription.Name = "_colDescription";
			_colDescription.ReadOnly = true;
			_colDescription.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// _btnNavigateToResult
			// 
			resources.ApplyResources(_btnNavigateToResult, "_btnNavigateToResult");
			_btnNavigateToResult.Name = "_btnNavigateToResult";
			_hlpProvider.SetShowHelp(_btnNavigateToResult, (bool)resources.GetObject("_btnNavigateToResult.ShowHelp"));
			_btnNavigateToResult.Click += new EventHandler(OnNavigateToResultBtnClick);
			// 
			// AddressSearchForm
			// 
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			resources.ApplyResources(this, "$this");
			Controls.Add(_grpResults);
			Controls.Add(_grpParameters);
			Name = "AddressSearchForm";
			_hlpProvider.SetShowHelp(this, (bool)resources.GetObject("$this.ShowHelp"));
			Controls.SetChildIndex(_grpParameters, 0);
			Controls.SetChildIndex(_grpResults, 0);
			((System.ComponentModel.ISupportInitialize)_grpParameters).EndInit();
			_grpParameters.ResumeLayout(false);
			_grpParameters.PerformLayout();
			((System.ComponentModel.ISupportInitialize)_textCity.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)_textAddress.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)_grpResults).EndInit();
			_grpResults.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)_gvResults).EndInit();
			ResumeLayout(false);
		}

		#endregion Designer
	}
}
