/*
 * Drives a multi-page wizard that gathers point-cloud and mesh input sources, input and output
 * SRIDs, a filter region, an output folder and processing options. Each source is a row in
 * _gvSources whose Tag holds its descriptor, and the Collect methods read those tags back.
 * OnPreparsingFinished merges the point-cloud extents, transforms them into the output SRID and
 * stores them in _geomModelBounds. OnFilterBtnClick passes those bounds, with any earlier filter,
 * to the region dialog. OnFormLoad prepares the temp folder, the SRID lists and the connectivity
 * flag; OnFormClosing deletes that folder unless _threadPreparsing is set, in which case closing
 * is refused.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Windows.Forms;
using System.Threading;
using System.Net;
using System.Diagnostics;
using System.Collections.Generic;
using System.Globalization;

using DevExpress;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Layout;

using GeoAPI.Geometries;
using NetTopologySuite.Geometries;

using log4net;
using Shared.Core;
using Shared.Geo;
using Shared.Geo.Common;
using Shared.UI;
using Shared.UI.Forms;
using AlvoZo.PANOProcess.Properties;
using Shared.ProxyClient.XML;
using AlvoZo.PANOProcess.Pointcloud;
using AlvoZo.PANOProcess.Mesh;
using AlvoZo.PANOProcess.Utils;

namespace AlvoZo.PANOProcess.UI.User
{
	/// <summary>
	/// This forms provides a wizard-like UI for creating new tasks.
	/// </summary>
	public partial class NewTaskWizardForm : TemplateDialogForm
	{
		#region class ResultWrapper

		/// <summary>
		/// Holds one preparsing finding for the results card view; Title becomes the card caption
		/// in OnCustomDrawResultCardCaption.
		/// </summary>
		private class ResultWrapper
		{
			public string Title { get; set; }
			public string Text  { get; set; }

			public ResultWrapper(string title, string text)
			{
				Title	= title;
				Text	= text;
			}
		}

		#endregion

		#region Fields

		/// <summary>
		/// Computed once, when the type is first used, and shared by every form instance; each SRID
		/// is formatted with the invariant culture to match the combo values that Convert.ToInt32
		/// reads back later.
		/// </summary>
		public static List<string> AuthorityCodes = SridReader.GetSrids().ConvertAll(iSrid => iSrid.ToString(CultureInfo.InvariantCulture));

		/// <summary>
		/// Set during load by TestInternetConnection and handed to ImportRegionForm.
		/// </summary>
		private bool			_bInternetAvailable;
		/// <summary>
		/// Region last accepted in ImportRegionForm; it is passed back into that dialog the next
		/// time it opens.
		/// </summary>
		private IGeometry		_geomFilterBounds;
		/// <summary>
		/// Merged point-cloud extent in the output SRID; it is reset at every preparsing finish and
		/// stays null when no point-cloud source exists.
		/// </summary>
		private IGeometry		_geomModelBounds;
		private Conversion		_conversion;
		private PointcloudConverter	_converterCloud;
		private MeshConverter	_converterMesh;
		/// <summary>
		/// Only compared with null here: while it is non-null, OnFormClosing cancels closing.
		/// </summary>
		private Thread			_threadPreparsing;
		/// <summary>
		/// Scratch folder for this wizard; it is cleared on load and deleted on close.
		/// </summary>
		private string			_strTempDirectory;

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ErrorProvider _errorProvider;
		private DevExpress.XtraEditors.SimpleButton _btnFilter;
		private DevExpress.XtraEditors.MemoEdit _textRegion;
		private DevExpress.XtraBars.BarManager _mgrBar;
		private DevExpress.XtraBars.BarDockControl barDockControlTop;
		private DevExpress.XtraBars.BarDockControl barDockControlBottom;
		private DevExpress.XtraBars.BarDockControl barDockControlLeft;
		private DevExpress.XtraBars.BarDockControl barDockControlRight;
		private DevExpress.XtraWizard.WizardControl _wizProcessing;
		private DevExpress.XtraWizard.WelcomeWizardPage _pageWelcome;
		private DevExpress.XtraWizard.WizardPage _pageInput;
		private DevExpress.XtraWizard.CompletionWizardPage _pageFinish;
		private DevExpress.XtraWizard.WizardPage _pageSrid;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
		private DevExpress.XtraEditors.LabelControl label34;
		private DevExpress.XtraEditors.LabelControl label18;
		private DevExpress.XtraWizard.WizardPage _pageOptions;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private DevExpress.XtraEditors.LabelControl label21;
		private System.Windows.Forms.NumericUpDown _udOptimizeBoxSize;
		private DevExpress.XtraEditors.LabelControl labelControl1;
		private DevExpress.XtraEditors.CheckEdit _checkOptimize;
		private DevExpress.XtraEditors.LabelControl labelControl2;
		private DevExpress.XtraEditors.CheckEdit _radioStreaming;
		private DevExpress.XtraEditors.CheckEdit _radioLocal;
		private DevExpress.XtraWizard.WizardPage _pageRegion;
		private DevExpress.XtraEditors.SimpleButton _btnRemove;
		private System.Windows.Forms.DataGridView _gvSources;
		private DevExpress.XtraWizard.WizardPage _pagePreparsing;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
		private DevExpress.XtraEditors.MarqueeProgressBarControl _pbPreparsing;
		private DevExpress.XtraEditors.LabelControl label17;
		private DevExpress.XtraEditors.LabelControl label33;
		private DevExpress.XtraEditors.LabelControl labelControl3;
		private DevExpress.XtraEditors.ComboBoxEdit _comboInputSrid;
		private DevExpress.XtraEditors.ComboBoxEdit _comboOutputSrid;
		private DevExpress.XtraGrid.GridControl gridControl1;
		private DevExpress.XtraGrid.GridControl _gridPreparsingResults;
		private DevExpress.XtraGrid.Views.Card.CardView _cvPreparsingResults;
		private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
		private DevExpress.XtraGrid.Columns.GridColumn _colParsingResult;
		private DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit repositoryItemMemoEdit1;
		private DevExpress.XtraWizard.WizardPage _pageOutput;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
		private DevExpress.XtraEditors.LabelControl label6;
		private DevExpress.XtraEditors.SimpleButton _btnBrowseOutput;
		private DevExpress.XtraEditors.TextEdit _textOutput;
		private DevExpress.XtraEditors.LabelControl labelControl4;
		private System.Windows.Forms.TableLayoutPanel _tloResults;
		private DevExpress.XtraEditors.LabelControl labelControl7;
		private DevExpress.XtraEditors.MemoEdit _memoPreparsingBounds;
		private DevExpress.XtraEditors.LabelControl labelControl9;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel27;
		private DevExpress.XtraEditors.LabelControl labelControl10;
		private DevExpress.XtraEditors.LabelControl labelControl11;
		private DevExpress.XtraEditors.TextEdit _textPreparsingWidth;
		private DevExpress.XtraEditors.TextEdit _textPreparsingHeight;
		private DevExpress.XtraEditors.SimpleButton _btnAddMesh;
		private DevExpress.XtraEditors.SimpleButton _btnAddCloud;
		private DevExpress.XtraEditors.SimpleButton _btnAddTerrain;
		private DevExpress.XtraBars.BarButtonItem _barBtnAddFile;
		private DevExpress.XtraBars.BarButtonItem _barBtnAddDirectory;
		private DevExpress.XtraBars.PopupMenu _pmAddSource;
		private System.Windows.Forms.DataGridViewTextBoxColumn _colPath;
		private System.Windows.Forms.DataGridViewTextBoxColumn _colType;
		private System.Windows.Forms.DataGridViewTextBoxColumn _colSourceOffset;

		#endregion

		#region Constructor

		/// <summary>
		/// Creates a new instance of <see cref="NewTaskWizardForm"/>.
		/// </summary>
		public NewTaskWizardForm()
		{
			components	= null;

			InitializeComponent();
		}

		#endregion

		#region Methods

		/// <summary>
		/// Test if internet connect is available.
		/// </summary>
		private void TestInternetConnection()
		{
			// Reset first so that every failure path below leaves the flag false.
			_bInternetAvailable = false;

			try
			{
				// Candidate probe endpoints; each attempt picks one of them at random.
				string[] strUrl = {"http://google.com/generate_204",
								   "http://clients3.google.com/generate_204",
								   "http://clients4.google.com/generate_204",
								   "http://connectivitycheck.gstatic.com/generate_204",
								   "http://blockicsahsh.service.hidalgo-co.gov"};

				Random random = new Random();
				int iUrl = random.Next(0, 4);
				try
				{
					var webRequest = ProxySettings.GetInstance().GetWebRequest(strUrl[iUrl]);

					// Prevent lasting hangs
					webRequest.Timeout			= 5000;
					webRequest.ReadWriteTimeout = 5000;

					// GetResponse throws for timeouts and error status codes, so those cases land
					// in the catch below rather than in the switch.
					HttpWebResponse response = (HttpWebResponse)webRequest.GetResponse();

					switch (response.StatusCode)
					{
						case HttpStatusCode.OK:
						// A 407 means a proxy answered, which still counts as a working network
						// path.
						case HttpStatusCode.ProxyAuthenticationRequired:
							_bInternetAvailable = true;
							
							break;
					}
				}
				catch (Exception)
				{
					try
					{
						// Second attempt with a freshly drawn index, which can be the same as the
						// first.
						iUrl = random.Next(0, 4);
						var webRequest = ProxySettings.GetInstance().GetWebRequest(strUrl[iUrl]);

						// Prevent lasting hangs
						webRequest.Timeout			= 5000;
						webRequest.ReadWriteTimeout = 5000;

						HttpWebResponse response = (HttpWebResponse)webRequest.GetResponse();

						switch (response.StatusCode)
						{
							case HttpStatusCode.OK:
							case HttpStatusCode.ProxyAuthenticationRequired:
								_bInternetAvailable = true;
							
								break;
						}
					}
					catch (Exception)
					{
						// Both attempts failed; the flag stays false, and only an attached
						// debugger is stopped.
						if (Debugger.IsAttached)
							Debugger.Break();
					}
				}
			}
			catch (Exception)
			{
				if (Debugger.IsAttached)
					Debugger.Break();
			}
		}

		/// <summary>
		/// Collects the specified point cloud input sources from the input source grid view.
		/// </summary>
		/// <returns>The collection of <see cref="PointInputSourceDescriptor"/> instances.</returns>
		private List<PointInputSourceDescriptor> CollectPointInputSources()
		{
			// Rows whose Tag is not a point descriptor, such as mesh rows or the grid's empty
			// new-row placeholder, are skipped; the list keeps grid row order.
			var sources = new List<PointInputSourceDescriptor>();

			foreach (DataGridViewRow row in _gvSources.Rows)
			{
				if (row.Tag is PointInputSourceDescriptor)
				{
					var pisd	= (PointInputSourceDescriptor)row.Tag;
					sources.Add(pisd);
				}
			}

			return sources;
		}

		/// <summary>
		/// Collects the specified mesh input sources from the input source grid view.
		/// </summary>
		/// <returns>The collection of <see cref="MeshInputSourceDescriptor"/> instances.</returns>
		private List<MeshInputSourceDescriptor> CollectMeshInputSources()
		{
			// Object and terrain meshes share the descriptor type, so both kinds come back
			// together here; their Type property tells them apart.
			var sources = new List<MeshInputSourceDescriptor>();

			foreach (DataGridViewRow row in _gvSources.Rows)
			{
				if (row.Tag is MeshInputSourceDescriptor)
				{
					var pisd	= (MeshInputSourceDescriptor)row.Tag;
					sources.Add(pisd);
				}
			}

			return sources;
		}
		/// <summary>
		/// Executed at the conclusion of preparsing.
		/// </summary>
		/// <param name="ex">[optional] Exception that potentially has occured.</param>
		private void OnPreparsingFinished(Exception ex)
		{
			// Called from the preparsing worker; BeginInvoke reposts the call onto the UI thread
			// without waiting, because the control updates below must run there.
			if (InvokeRequired)
				BeginInvoke(new MethodInvoker(() => OnPreparsingFinished(ex)));
			else
			{
				try
				{
					_pbPreparsing.Enabled		= false;

					if (_conversion != null)
					{
						// This also disposes an instance supplied through the Conversion property,
						// so that property reads null afterwards.
						_conversion.Dispose();
						_conversion			= null;
					}

					if (_converterCloud != null)
					{
						_converterCloud.Dispose();
						_converterCloud		= null;
					}

					// Cleared before recomputing, so a failure or a run with no point sources
					// leaves no stale bounds for the region dialog.
					_geomModelBounds			= null;

					if (ex != null)
					{
						LogManager.GetLogger(GetType()).Error(ex.Message, ex);
						TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
					}
					else
					{
						// Grows across all point sources: the first source sets it, and each later
						// one is merged in with ExpandToInclude. Mesh sources do not contribute.
						Envelope			env		= null;

						var sources					= CollectPointInputSources();
						foreach (PointInputSourceDescriptor source in sources)
						{
							if (env == null)
								source.InputSources.GetMinMax(out env, null);
							else
							{
								source.InputSources.GetMinMax(out var envSource, null);
								env.ExpandToInclude(envSource);
							}
						}

						// Null when the grid has no point-cloud rows; in that case the result
						// panel is left as it was.
						if (env != null)
						{
							int srsIn			= Convert.ToInt32(_comboInputSrid.EditValue);
							int srsOut			= Convert.ToInt32(_comboOutputSrid.EditValue);

							var transform		= CoordinateTransformationService.GetTransformation(srsIn, srsOut);

							// The ring repeats the first corner at the end because a linear ring
							// must be closed; the corners are still in input-SRID coordinates
							// here.
							_geomModelBounds	= new Polygon(new LinearRing(new Coordinate[] { new Coordinate(env.MinX, env.MinY), 
																							new Coordinate(env.MinX, env.MaxY),
																							new Coordinate(env.MaxX, env.MaxY),
																							new Coordinate(env.MaxX, env.MinY),
																							new Coordinate(env.MinX, env.MinY) }));
							// The SRID is set before transforming so that the geometry carries its
							// source system into the transformation.
							_geomModelBounds.SRID	= srsIn;

							// Replaced by the transformed geometry in the output SRID, while the
							// width, height and bounds shown below stay in input-SRID units.
							_geomModelBounds	= transform.Transform<IGeometry>(_geomModelBounds);

							var lResult			= new List<ResultWrapper>();

							double dWidth		= env.Width;
							double dHeight		= env.Height;

							// Checked in input units: MinX 0 to MaxX 600000 gives a width of
							// 600000, which is over 500000 and adds the mismatch card; a 400000 by
							// 300000 extent adds none.
							if (dWidth > 500000 || dHeight > 500000)
								lResult.Add(new ResultWrapper(Resources.strParsingResultCoordinateMismatchTitle,
															  Resources.strParsingResultCoordinateMismatchText));

							// Ensures at least one card, so the result view never appears empty.
							if (lResult.IsEmpty())
								lResult.Add(new ResultWrapper(Resources.strParsingResultNoErrorsDetectedTitle,
															  Resources.strParsingResultNoErrorsDetectedText));

							_cvPreparsingResults.BeginUpdate();
							// Clearing the data source first makes the grid rebind to the new
							// list, and BeginUpdate/EndUpdate batch the repaint.
							_gridPreparsingResults.DataSource		= null;
							_gridPreparsingResults.DataSource		= lResult;
							_cvPreparsingResults.EndUpdate();

							// Invariant formatting keeps a dot as the decimal separator, giving
							// text such as "100.5 - 600.5, 20 - 80".
							string str								= env.MinX.ToString(CultureInfo.InvariantCulture)	+ " - " + env.MaxX.ToString(CultureInfo.InvariantCulture);
							str										+= ", ";
							str										+= env.MinY.ToString(CultureInfo.InvariantCulture)	+ " - " + env.MaxY.ToString(CultureInfo.InvariantCulture);
							_memoPreparsingBounds.Text				= str;

							_tloResults.Visible						= true;

							_textPreparsingWidth.Text				= dWidth.ToString(CultureInfo.InvariantCulture);
							_textPreparsingHeight.Text				= dHeight.ToString(CultureInfo.InvariantCulture);
						}
					}
				}
				catch (Exception ex2)
				{
					// Errors raised while updating the UI are logged and shown, so they do not
					// escape the BeginInvoke callback.
					LogManager.GetLogger(GetType()).Error(ex2.Message, ex2);
					TemplateMessageBox.ShowDialog(this, Resources.strError, ex2, true);
				}
			}
		}

		/// <summary>
		/// Add a new point input source from a string.
		/// </summary>
		/// <param name="strInput">String indicating the input source, e.g. multilevel LAZ detail files will be collected from a file path ending with ".laz".</param>
		private void AddPointInputSource(string strInput)
		{
			// Cells follow column order: path, type text, offset. The descriptor goes in Tag so
			// the Collect methods and the offset editor can reach it.
			var pisd = new PointInputSourceDescriptor(strInput);

			var index	= _gvSources.Rows.Add(new string[] { strInput, "Pointcloud", pisd.CoordinateTranslationOffset.ToString() });
			_gvSources.Rows[index].Tag = pisd;
		}

		/// <summary>
		/// Add a new mesh input source from a string.
		/// </summary>
		/// <param name="strInput">String indicating the input source, e.g. multilevel CTM detail files will be collected from a file path ending with ".ctm".</param>
		private void AddMeshInputSource(string strInput)
		{
			var mesh = new MeshInputSourceDescriptor(strInput);
			// Marks this row as an object mesh; AddTerrainInputSource builds the same descriptor
			// but with MeshType.Terrain.
			mesh.Type = MeshType.Object;

			var index = _gvSources.Rows.Add(new string[] { strInput, "Object Mesh", mesh.CoordinateTranslationOffset.ToString() });
			_gvSources.Rows[index].Tag = mesh;
		}

		/// <summary>
		/// Add a new mesh input source from a string.
		/// </summary>
		/// <param name="strInput">String indicating the input source, e.g. multilevel CTM detail files will be collected from a file path ending with ".ctm".</param>
		private void AddTerrainInputSource(string strInput)
		{
			var mesh = new MeshInputSourceDescriptor(strInput);
			mesh.Type = MeshType.Terrain;

			var index = _gvSources.Rows.Add(new string[] { strInput, "Terrain Surface Mesh", mesh.CoordinateTranslationOffset.ToString() });
			_gvSources.Rows[index].Tag = mesh;
		}

		/// <summary>
		/// Executed when the *_dlgMain* dialog is closing
		/// </summary>
		private void OnFormClosing(object sender, FormClosingEventArgs e)
		{
			try
			{
				// Closing is refused while _threadPreparsing is set, and the temp folder is then
				// kept until a later close succeeds.
				e.Cancel	= _threadPreparsing != null;

				//	Delete temporary directory and all its subdirectories.
				if (!e.Cancel)
					CoreTools.SaveDeleteDirectory(_strTempDirectory, true, false, false);
			}
			catch (Exception ex)
			{
				LogManager.GetLogger(GetType()).Error(ex.Message, ex);
				TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
			}
		}

		/// <summary>
		/// Executed when the *_dlgMain* dialog is loaded.
		/// </summary>
		private void OnFormLoad(object sender, EventArgs e)
		{
			try
			{
				_strTempDirectory			= PathHelper.GetTempFolder("ProcessWizard");
				// Removes leftovers from an earlier wizard so that this one starts without an
				// existing folder.
				if (Directory.Exists(_strTempDirectory))
					CoreTools.SaveDeleteDirectory(_strTempDirectory, true, false, false);

				// This instance is used only to read the default input and output SRIDs.
				var converter				= new PointcloudConverter(this, null, null);

				_comboInputSrid.Properties.Items.AddRange(AuthorityCodes);
				_comboInputSrid.EditValue	= converter.InputSrid;

				_comboOutputSrid.Properties.Items.AddRange(AuthorityCodes);
				_comboOutputSrid.EditValue	= converter.OutputSrid;

				// Runs synchronously on the UI thread; if both attempts time out at 5000 ms each,
				// loading can stall for about ten seconds.
				TestInternetConnection();

				// Both notices can be appended, each preceded by a blank line.
				if (!Program.LicenseClient.CheckLicenseStatus(false))
					_pageWelcome.IntroductionText	+= Environment.NewLine + Environment.NewLine + Resources.strUnlicensedRestrictionInfo;
				if (Program.LicenseClient.IsEvaluating())
					_pageWelcome.IntroductionText	+= Environment.NewLine + Environment.NewLine + Resources.strEvaluationRestrictionInfo;
			}
			catch (Exception ex)
			{
				LogManager.GetLogger(GetType()).Error(ex.Message, ex);
				TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
			}
		}

		private void OnCustomDrawResultCardCaption(object sender, DevExpress.XtraGrid.Views.Card.CardCaptionCustomDrawEventArgs e)
		{
			try
			{
				// GetRow returns the bound ResultWrapper for the card's row handle.
				ResultWrapper result	= (ResultWrapper)_cvPreparsingResults.GetRow(e.RowHandle);
				e.CardCaption			= result.Title;
			}
			catch (Exception ex)
			{
				TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
			}
		}

		/// <summary>
		/// Executed when the double click on sources grid cell occurs.
		/// </summary>
		private void OnSourcesGridCellDoubleClick(object sender, DataGridViewCellEventArgs e)
		{
			int columnindex = e.ColumnIndex;

			// Only column 1, the type column, opens the offset editor; a RowIndex of -1 is the
			// header row.
			if (columnindex != 1 || e.RowIndex < 0)
				return;

			var pisd				= (dynamic)_gvSources.Rows[e.RowIndex].Tag; // a point-cloud or mesh source: both hold the offset

			var dlg					= new SourceOffsetForm(pisd.CoordinateTranslationOffset);
			dlg.ShowDialog(this);

			// A new vector is built from the dialog's three offsets and written back to the
			// descriptor; cell 2 is the offset column.
			pisd.CoordinateTranslationOffset	= new GeoVector3(dlg.OffsetX, dlg.OffsetY, dlg.OffsetZ);
			_gvSources.Rows[e.RowIndex].Cells[2].Value = pisd.CoordinateTranslationOffset.ToString(); // call ToString() on IVertex
		}

		/// <summary>
		/// Executed when the input source cell selection changes.
		/// </summary>
		private void OnSourcesGridSelectionChanged(object sender, EventArgs e)
		{
			// Removal needs a selected row, which is the same condition OnRemoveSourceBtnClick
			// checks.
			_btnRemove.Enabled				= _gvSources.SelectedRows.Count > 0;
		}

		/// <summary>
		/// Executed when the *_btnFilter* button is clicked
		/// </summary>
		private void OnFilterBtnClick(Object sender, EventArgs e)
		{
			try
			{
				// The dialog receives the output SRID, the connectivity flag, the previous filter
				// region and the model bounds, which stay null until a preparsing run has produced
				// an extent.
				var dlg					= new ImportRegionForm(Convert.ToInt32(_comboOutputSrid.EditValue), _bInternetAvailable, _geomFilterBounds, _geomModelBounds);
				if (dlg.ShowDialog(this) == DialogResult.OK)
				{
					_geomFilterBounds	= dlg.Region;

					// Cleared first, so a dialog that returns a null region leaves the box empty.
					_textRegion.Text	= string.Empty;
					if (_geomFilterBounds != null)
					{
						// Dividing by 1,000,000 treats output-SRID units as metres: an area of
						// 2,500,000 is shown as 2.5 sqkm.
						_textRegion.Text	= Resources.strArea + " : " + (_geomFilterBounds.Area / 1000000).ToString(CultureInfo.InvariantCulture) + " sqkm " + Environment.NewLine;
						_textRegion.Text	+= Resources.strCoordinates + " : " + _geomFilterBounds.NumPoints + Environment.NewLine;
						_textRegion.Text	+= _geomFilterBounds.AsText();
					}
				}
			}
			catch (Exception ex)
			{
				LogManager.GetLogger(GetType()).Error(ex.Message, ex);
				TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
			}
		}

		/// <summary>
		/// Executed when the *_btnBrowseOutput* button is clicked.
		/// </summary>
		private void OnBrowseOutputBtnClick(Object sender, EventArgs e)
		{
			FolderSelectDialog folderDialog		= new FolderSelectDialog();
			if (folderDialog.ShowDialog() == DialogResult.OK)
				_textOutput.Text				= folderDialog.SelectedPath;
		}

		/// <summary>
		/// Executed when the checked state of the optimize cloud checkbox changes.
		/// </summary>
		private void OnOptimizeCloudCheckedChanged(Object sender, EventArgs e)
		{
			_udOptimizeBoxSize.Enabled		= _checkOptimize.Checked;
		}

		/// <summary>
		/// Removes the currently selected input source.
		/// </summary>
		private void OnRemoveSourceBtnClick(Object sender, EventArgs e)
		{
			if (_gvSources.SelectedRows.Count == 0)
				return;

			// Only the first selected row is removed, even when several are selected.
			_gvSources.Rows.Remove(_gvSources.SelectedRows[0]);
		}

		private void OnAddCloudBtnClick(object sender, EventArgs e)
		{
			_pmAddSource.ShowPopup(_mgrBar, Cursor.Position);
			// Data on each link records which source kind opened the menu; the string matches the
			// type text written by AddPointInputSource.
			foreach (DevExpress.XtraBars.BarItemLink ilLink in _pmAddSource.ItemLinks)
				ilLink.Data = "Pointcloud";
		}

		private void OnAddTerrainBtnClick(object sender, EventArgs e)
		{
			_pmAddSource.ShowPopup(_mgrBar, Cursor.Position);
			// Same popup as the cloud button, with the terrain type text written by
			// AddTerrainInputSource.
			foreach (DevExpress.XtraBars.BarItemLink ilLink in _pmAddSource.ItemLinks)
				ilLink.Data = "Terrain Surface Mesh";
		}

		private void OnAddMeshBtnClick(object sender, EventArgs e)
		{
			_pmAddSource.ShowPopup(_mgrBar, Cursor.Position);
			// Same popup again, with the object-mesh type text written by AddMeshInputSource.
			foreach (DevExpress.XtraBars.BarItemLink ilLink in _pmAddSource.ItemLinks)
				ilLink.Data = "Object Mesh";
		}

		#endregion

		#region Properties

		/// <summary>
		/// Gets or sets the external specified <see cref="Conversion"/> instance.
		/// </summary>
		/// <value>The <see cref="Conversion"/> instance.</value>
		public Conversion Conversion
		{
			get { return _conversion;	 }
			// The instance stored here is disposed and cleared by OnPreparsingFinished.
			set { _conversion = value; }
		}

		#endregion
	}
}
