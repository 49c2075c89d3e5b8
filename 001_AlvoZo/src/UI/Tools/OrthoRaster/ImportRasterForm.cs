/*
 * A dialog that collects a raster source, its options and an extent, then runs ImportingMethod on
 * a background thread. The source can be an image directory, a tile server template, a WMS
 * service, a Rasterlite database or an MBTiles database. OnImportBtnClick packs the choices into
 * one object array and starts the thread. OnImportMessage and OnImportFinished marshal their work
 * onto the UI thread, so any thread may call them. While _threadImport is set, the Import button
 * acts as Cancel and the form refuses to close.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using AlvoZo.NET;
using AlvoZo.Properties;
using AlvoZo.Shared.Classes;
using AlvoZo.UI.Tools.Map;
using AlvoZo.Utils;
using AlvoZo.XML.Tools;
using static AlvoZo.XML.Tools.RegionsSettings;
using Shared.Sqlite.Utils;
using Shared.UI.Forms;

namespace AlvoZo.UI.Tools.OrthoRaster
{
	public partial class ImportRasterForm : TemplateDialogForm
	{
		/// <summary>
		/// Log size limit: the counter is checked before appending, so 101 messages stay visible
		/// and the 102nd clears the memo first.
		/// </summary>
		private int MaxMessageCount = 100;
		private readonly OrthoRasterSettings _rasterSettings;
		private readonly MapSettings _mapSettings;
		private readonly List<RegionWrapper> _listRegions;
		/// <summary>
		/// Counts the lines shown in _memoLog since it was last cleared. OnImportMessage resets it;
		/// empty messages do not count.
		/// </summary>
		private int _iMessageCount;
		/// <summary>
		/// Non-null while an import runs. OnFormClosing and OnImportBtnClick test this to choose
		/// between cancel and start.
		/// </summary>
		private Thread _threadImport;

		#region Controls

		private System.ComponentModel.IContainer components;
		private SimpleButton _btnImport;
		private TableLayoutPanel tableLayoutPanel1;
		private SimpleButton _btnBrowseDirectory;
		private TextEdit _textDirectory;
		private MemoEdit _memoLog;
		private LabelControl labelControl2;
		private SpinEdit _udSrid;
		private GroupControl _grpSource;
		private LabelControl labelControl3;
		private ComboBoxEdit _comboType;
		private TableLayoutPanel tableLayoutPanel2;
		private CheckEdit _radioDirectory;
		private CheckEdit _radioOsm;
		private CheckEdit _radioWms;
		private LabelControl labelControl1;
		private LabelControl labelControl4;
		private ComboBoxEdit _comboOsm;
		private TextEdit _textWms;
		private SimpleButton _btnConfigureWms;
		private SpinEdit _spinResolution;
		private LabelControl labelControl5;
		private GroupControl _grpOptions;
		private GroupControl _grpRegion;
		private TableLayoutPanel tableLayoutPanel3;
		private CheckEdit _radioRegionAll;
		private CheckEdit _radioRegionSelection;
		private ComboBoxEdit _comboRegion;
		private TextEdit _textRasterlite;
		private CheckEdit _radioRasterlite;
		private SimpleButton _btnBrowseRasterlite;
		private MarqueeProgressBarControl _pbImport;
		private TextEdit _textMbTiles;
		private SimpleButton _btnBrowseMbTiles;
		private CheckEdit _radioMbTiles;
		private LabelControl labelControl7;
		private CheckEdit _checkUseExternalDataSource;

		#endregion

		#region Static methods

		public static string ColorToHex(Color color)
		{
			// Packs the colour as AARRGGBB hex, alpha first; white gives FFFFFFFF, and BuildWmsUrl
			// drops the alpha pair so the WMS BGCOLOR parameter ends up as 0xFFFFFF.
			return color.A.ToString("X2") + color.R.ToString("X2") + color.G.ToString("X2") + color.B.ToString("X2");
		}

		/// <summary>
		/// Runs one Directory.GetFiles search per '|'-separated pattern and concatenates the
		/// results in pattern order. For example, "*.tif|*.jpg" makes two searches. A file that
		/// matches two patterns appears twice.
		/// </summary>
		private static List<string> GetFiles(string strDirectory, string strFilters, SearchOption searchOption)
		{
			List<string> listFiles = new List<string>();
			string[] strSplitFilters = strFilters.Split('|');

			foreach (string strFilter in strSplitFilters)
			{
				string[] strFiles = Directory.GetFiles(strDirectory, strFilter, searchOption);
				listFiles.AddRange(strFiles);
			}

			return listFiles;
		}

		#endregion

		#region Properties

		public OrthoRasterSettings.RasterWrapper Raster { get; private set; }

		#endregion

		#region Constructors

		/// <summary>
		/// Keeps the settings and region list by reference. Regions are copied into the combo only
		/// in OnFormLoad, so later changes to the list are not shown.
		/// </summary>
		public ImportRasterForm(OrthoRasterSettings rasterSettings, MapSettings mapSettings, List<RegionWrapper> listRegions)
		{
			#region Bits and pieces initialization

			InitializeComponent();
			_iMessageCount = 0;
			_rasterSettings = rasterSettings;
			_mapSettings = mapSettings;
			_listRegions = listRegions;

			#endregion
		}

		#endregion

		#region Events handling

		/// <summary>
		/// When called off the UI thread, BeginInvoke queues a re-entry and returns at once, so the
		/// caller does not wait for the memo update.
		/// </summary>
		private void OnImportMessage(string strMessage)
		{
			if (InvokeRequired)
			{
				BeginInvoke(new MethodInvoker(() => OnImportMessage(strMessage)));

				return;
			}

			try
			{
				if (String.IsNullOrEmpty(strMessage))
				{
					return;
				}

				if (_iMessageCount > MaxMessageCount)
				{
					_memoLog.Text = String.Empty;
					_iMessageCount = 0;
				}

				// Each line is prefixed with a timestamp in invariant-culture format, so the log
				// reads the same under any regional settings.
				strMessage = "{" + DateTime.Now.ToString(CultureInfo.InvariantCulture) + "} " + strMessage;
				_memoLog.Text += strMessage + Environment.NewLine;
				// Selecting the last character and scrolling to the caret keeps the newest line in
				// view.
				_memoLog.Select(_memoLog.Text.Length - 1, 1);
				_memoLog.ScrollToCaret();
				_iMessageCount++;
			}
			catch (Exception ex)
			{
				log4net.LogManager.GetLogger(GetType()).Error(ex.Message, ex);
				TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
			}
		}

		/// <summary>
		/// Restores the input groups, stops the marquee and resets the button text. On error the
		/// dialog stays open so the user can retry. On success DialogResult is set to OK.
		/// </summary>
		private void OnImportFinished(Exception ex)
		{
			if (InvokeRequired)
			{
				BeginInvoke(new MethodInvoker(() => OnImportFinished(ex)));

				return;
			}

			try
			{
				_grpOptions.Enabled = _grpSource.Enabled = _grpRegion.Enabled = true;
				_pbImport.Enabled = false;
				_pbImport.Properties.Stopped = true;
				_btnImport.Text = Resources.strGenerate;
				if (ex != null)
				{
					log4net.LogManager.GetLogger(GetType()).Error(ex.Message, ex);
					TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);

					return;
				}

				DialogResult = DialogResult.OK;
			}
			catch (Exception e)
			{
				log4net.LogManager.GetLogger(GetType()).Error(e.Message, e);
				TemplateMessageBox.ShowDialog(this, Resources.strError, e, true);
			}
		}

		/// <summary>
		/// Both outputs stay empty when no service is selected (index below zero) or the selected
		/// service has no credentials. They are filled only from the selected WMS service.
		/// </summary>
		private void GetUserAndPassword(out string strUser, out string strPassword)
		{
			strUser = strPassword = String.Empty;

			if (_mapSettings.SelectedService >= 0 && _mapSettings.Services[_mapSettings.SelectedService].HasCredentials)
			{
				strUser = _mapSettings.Services[_mapSettings.SelectedService].User;
				strPassword = _mapSettings.Services[_mapSettings.SelectedService].Password;
			}
		}

		/// <summary>
		/// Builds a WMS 1.3.0 GetMap URL from the selected service. Layers and styles are joined
		/// with commas in the same order. With no service selected it returns an empty string.
		/// </summary>
		private string BuildWmsUrl()
		{
			string strUrl = String.Empty;

			if (_mapSettings.SelectedService >= 0)
			{
				strUrl = _mapSettings.Services[_mapSettings.SelectedService].Value;

				string strLayers = String.Empty;
				string strStyles = String.Empty;
				bool bFirstLayer = true;
				bool bTransparent = false;

				// Build layer names
				foreach (Pair<string> pair in _mapSettings.SelectedStyledLayers)
				{
					if (String.IsNullOrEmpty(strLayers))
					{
						strLayers = pair.value1;
					}
					else
					{
						strLayers = strLayers + "," + pair.value1;
					}

					if (bFirstLayer)
					{
						// A null style on the first layer becomes empty. Later nulls concatenate
						// as empty too, so layers (a,s1),(b,null) give styles "s1,". Two null
						// styles give ",", which is non-empty, so the styles parameter is still
						// added.
						strStyles = pair.value2 ?? String.Empty;
					}
					else
					{
						strStyles = strStyles + "," + pair.value2;
					}
					bFirstLayer = false;
				}

				bTransparent = false;

				// Adds a '?' only when the base URL has none; a base URL that already carries a
				// query gets an '&' before the parameters unless it already ends with a separator.
				if (!strUrl.Contains("?"))
				{
					strUrl += "?";
				}
				else if (!strUrl.EndsWith("?") && !strUrl.EndsWith("&"))
				{
					strUrl += "&";
				}

				// The output format follows the raster type combo, so this needs _comboType to
				// hold a RasterType value. Transparency is always sent as "False".
				strUrl = strUrl + "SERVICE=WMS&REQUEST=GetMap&layers=" + strLayers;

				if ((OrthoRasterSettings.RasterType)_comboType.SelectedItem == OrthoRasterSettings.RasterType.Jpeg)
				{
					strUrl = strUrl + "&format=image/jpeg&transparent=" + bTransparent.ToString();
				}
				else
				{
					strUrl = strUrl + "&format=image/png&transparent=" + bTransparent.ToString();
				}

				strUrl = strUrl + "&version=1.3.0&BGCOLOR=0x" + ColorToHex(Color.White).Substring(2);
				// WMS 1.3.0 takes the coordinate system as the crs parameter. It comes from the
				// service SRID saved by the WMS manager.
				strUrl = strUrl + "&crs=EPSG:" + _mapSettings.ServiceSrid.ToString();

				if (!string.IsNullOrEmpty(strStyles))
				{
					strUrl = strUrl + "&styles=" + strStyles;
				}
			}

			return strUrl;
		}

		/// <summary>
		/// Enables only the inputs that belong to the checked source radio. Type and SRID are
		/// editable only for directory and WMS sources. The external data source option is editable
		/// only for Rasterlite and MBTiles.
		/// </summary>
		private void UpdateUi()
		{
			try
			{
				_textDirectory.Enabled = _btnBrowseDirectory.Enabled = _radioDirectory.Checked;
				_comboOsm.Enabled = _radioOsm.Checked;
				_textWms.Enabled = _spinResolution.Enabled = _btnConfigureWms.Enabled = _radioWms.Checked;
				_textRasterlite.Enabled = _btnBrowseRasterlite.Enabled = _radioRasterlite.Checked;
				_textMbTiles.Enabled = _btnBrowseMbTiles.Enabled = _radioMbTiles.Checked;
				_comboType.Enabled = _radioDirectory.Checked || _radioWms.Checked;
				_udSrid.Enabled = _radioDirectory.Checked || _radioWms.Checked;
				_checkUseExternalDataSource.Enabled = _radioMbTiles.Checked || _radioRasterlite.Checked;

				if (_radioOsm.Checked)
				{
					// Tile sources use Web Mercator, so the SRID is pinned to EPSG 3857 while that
					// source is chosen.
					_udSrid.Value = 3857;
				}
			}
			catch (Exception e)
			{
				log4net.LogManager.GetLogger(GetType()).Error(e.Message, e);
				TemplateMessageBox.ShowDialog(this, Resources.strError, e, true);
			}
		}

		/// <summary>
		/// Blocks closing while an import thread exists, so the user must cancel through the Import
		/// button first.
		/// </summary>
		private void OnFormClosing(object sender, FormClosingEventArgs e)
		{
			try
			{
				e.Cancel = _threadImport != null;
			}
			catch (Exception ex)
			{
				log4net.LogManager.GetLogger(GetType()).Error(ex.Message, ex);
				TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
			}
		}

		/// <summary>
		/// Seeds the SRID with the model's SRID, defaults the type to Png (index 0) and selects the
		/// directory source. It then calls the radio handler so the enabled states match before the
		/// first user action.
		/// </summary>
		private void OnFormLoad(object sender, EventArgs e)
		{
			try
			{
				_udSrid.Value = AlvoZoNET.GetModelSrid();

				_comboType.Properties.Items.Add(OrthoRasterSettings.RasterType.Png);
				_comboType.Properties.Items.Add(OrthoRasterSettings.RasterType.Jpeg);
				_comboType.SelectedIndex = 0;
				_comboOsm.SelectedIndex = 0;
				_radioDirectory.Checked = true;

				// Fill regions
				foreach (RegionWrapper region in _listRegions)
				{
					_comboRegion.Properties.Items.Add(region);
				}

				if (_comboRegion.Properties.Items.Count > 0)
				{
					_comboRegion.SelectedIndex = 0;
				}

				OnSourceRadioCheckedChanged(this, EventArgs.Empty);
			}
			catch (Exception ex)
			{
				log4net.LogManager.GetLogger(GetType()).Error(ex.Message, ex);
				TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
			}
		}

		/// <summary>
		/// Accepts a file only if SqliteHelper finds geometry info for a "tiles" table. Otherwise
		/// the thrown exception lands in the catch, and the text box keeps its old path. The path
		/// compatibility warning is informational and does not stop the check.
		/// </summary>
		private void OnBrowseRasterliteBtnClick(object sender, EventArgs e)
		{
			OpenFileDialog dlg = new OpenFileDialog();

			dlg.Filter = Resources.strAllFilesFilter;
			if (dlg.ShowDialog(this) == DialogResult.OK)
			{
				try
				{
					if (PathHelper.CheckPathForCompatibilityIssues(dlg.FileName))
					{
						TemplateMessageBox.ShowDialog(this, Resources.strWarning, Resources.strIncompatiblePathWarning,
														SystemIcons.Warning);
					}

					Microsoft.Data.Sqlite.SqliteConnectionStringBuilder connectionStringBuilder =
						new Microsoft.Data.Sqlite.SqliteConnectionStringBuilder();

					connectionStringBuilder.DataSource = dlg.FileName;
					string strConnectionString = connectionStringBuilder.ConnectionString;
					using (var connection = SqliteHelper.GetSqliteConnection(strConnectionString, true))
					{
						string strGeomName;
						string strGeomColumn;
						string strGeomType;

						if (SqliteHelper.GetGeometryInfo(connection, "tiles", out strGeomName, out strGeomColumn,
															out strGeomType))
						{
							_textRasterlite.Text = dlg.FileName;
						}
						else
						{
							throw new Exception(Resources.strInvalidTileDatabase);
						}
					}
				}
				catch (Exception ex)
				{
					log4net.LogManager.GetLogger(GetType()).Error(ex.Message, ex);
					TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
				}
			}
		}

		/// <summary>
		/// An MBTiles file is accepted only when its "metadata" table has at least one column. A
		/// null or empty column list is treated as an invalid tile database.
		/// </summary>
		private void OnBrowseMbTilesBtnClick(object sender, EventArgs e)
		{
			OpenFileDialog dlg = new OpenFileDialog();

			dlg.Filter = Resources.strAllFilesFilter;
			if (dlg.ShowDialog(this) == DialogResult.OK)
			{
				try
				{
					if (PathHelper.CheckPathForCompatibilityIssues(dlg.FileName))
					{
						TemplateMessageBox.ShowDialog(this, Resources.strWarning, Resources.strIncompatiblePathWarning,
														SystemIcons.Warning);
					}

					Microsoft.Data.Sqlite.SqliteConnectionStringBuilder connectionStringBuilder =
						new Microsoft.Data.Sqlite.SqliteConnectionStringBuilder();

					connectionStringBuilder.DataSource = dlg.FileName;
					string strConnectionString = connectionStringBuilder.ConnectionString;
					using (var connection = SqliteHelper.GetSqliteConnection(strConnectionString, true))
					{
						var lstMetadataColumns = SqliteHelper.GetTableColumns(connection, "metadata", false, false, false);
						if (lstMetadataColumns != null && lstMetadataColumns.Count > 0)
						{
							_textMbTiles.Text = dlg.FileName;
						}
						else
						{
							throw new Exception(Resources.strInvalidTileDatabase);
						}
					}
				}
				catch (Exception ex)
				{
					log4net.LogManager.GetLogger(GetType()).Error(ex.Message, ex);
					TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
				}
			}
		}

		/// <summary>
		/// Once the manager dialog closes, a selected service regenerates the WMS URL and copies
		/// the service SRID into the SRID spinner. Otherwise both fields stay unchanged.
		/// </summary>
		private void OnConfigureWmsBtnClick(object sender, EventArgs e)
		{
			WmsManagerForm form = new WmsManagerForm(_mapSettings, AlvoZoNET.GetModelSrid());
			form.ShowDialog(this);
			if (_mapSettings.SelectedService >= 0)
			{
				_textWms.Text = BuildWmsUrl();
				_udSrid.Value = Convert.ToDecimal(_mapSettings.ServiceSrid);
			}
		}

		private void OnImportBtnClick(object sender, EventArgs e)
		{
			try
			{
				// In cancel mode, Abort is followed by Join so the worker has stopped before the
				// reference is cleared. Errors there are swallowed and only break into an attached
				// debugger.
				if (_threadImport != null)
				{
					try
					{
						try
						{
							_threadImport.Abort();
							_threadImport.Join();
						}
						catch (Exception)
						{
							if (System.Diagnostics.Debugger.IsAttached)
							{
								System.Diagnostics.Debugger.Break();
							}
						}
					}
					finally
					{
						_threadImport = null;
						_btnImport.Text = Resources.strGenerate;
					}

					return;
				}

				// Each chosen source must have its input: a selected region, a WMS URL, or a
				// database path. The directory path is not checked here.
				if ((_radioRegionSelection.Checked && _comboRegion.SelectedItem == null) ||
					(_radioWms.Checked && string.IsNullOrEmpty(_textWms.Text)) ||
					(_radioRasterlite.Checked && string.IsNullOrEmpty(_textRasterlite.Text)) ||
					(_radioMbTiles.Checked && string.IsNullOrEmpty(_textMbTiles.Text)))
				{
					TemplateMessageBox.ShowDialog(this, Resources.strWarning, Resources.strInputError, SystemIcons.Warning);

					return;
				}

				_btnImport.Text = Resources.strCancel;
				_pbImport.Enabled = true;
				_memoLog.Text = string.Empty;

				// Source type codes: 0 directory, 1 tile template, 2 WMS, 3 Rasterlite, 4 MBTiles
				// (the final else branch).
				int iSourceType = 0;
				OrthoRasterSettings.RasterType rasterType = (OrthoRasterSettings.RasterType)_comboType.SelectedItem;
				string strUser = string.Empty;
				string strPassword = string.Empty;
				GetUserAndPassword(out strUser, out strPassword);
				bool bUseExternalDataSource = false;
				string strLocation = string.Empty;

				if (_radioDirectory.Checked)
				{
					iSourceType = 0;
					strLocation = _textDirectory.Text;
				}
				else if (_radioOsm.Checked)
				{
					iSourceType = 1;
					// Tile sources always import as Jpeg, whatever the type combo shows.
					rasterType = OrthoRasterSettings.RasterType.Jpeg;

					// The combo index selects a fixed URL template with {z}/{x}/{y} placeholders.
					// An index outside 0 to 6 leaves the location empty.
					switch (_comboOsm.SelectedIndex)
					{
						case 0:
							strLocation = "http://tile.openstreetmap.org/{z}/{x}/{y}.png";
							break;
						case 1:
							strLocation = "https://tile.openstreetmap.de/{z}/{x}/{y}.png";
							break;
						case 2:
							strLocation = "http://a.tile.thunderforest.com/cycle/{z}/{x}/{y}.png";
							break;
						case 3:
							strLocation = "http://d.tile.stamen.com/terrain/{z}/{x}/{y}.png";
							break;
						case 4:
							strLocation = "http://tile.openmapsurfer.uni-hd.de/tiles/roadsg/{z}/{x}/{y}.png";
							break;
						case 5:
							strLocation = "http://tile.openmapsurfer.uni-hd.de/tiles/roadsg/{z}/{x}/{y}.png";
							break;
						case 6:
							strLocation = "http://c.tile.stamen.com/toner-lite/{z}/{x}/{y}.png";
							break;
					}
				}
				else if (_radioWms.Checked)
				{
					iSourceType = 2;
					strLocation = BuildWmsUrl();
				}
				else if (_radioRasterlite.Checked)
				{
					iSourceType = 3;
					strLocation = _textRasterlite.Text;
					bUseExternalDataSource = _checkUseExternalDataSource.Checked;
				}
				else
				{
					iSourceType = 4;
					strLocation = _textMbTiles.Text;
					bUseExternalDataSource = _checkUseExternalDataSource.Checked;
				}

				// The resolution is read for every source, even though its spinner is editable
				// only for WMS.
				double dResolution = Convert.ToDouble(_spinResolution.Value);
				// By default the extent is the whole model. A selected region replaces it with the
				// bounding envelope of the region's geometry.
				double dLowerX = AlvoZoNET.GetModelMinX();
				double dUpperX = AlvoZoNET.GetModelMaxX();
				double dLowerY = AlvoZoNET.GetModelMinY();
				double dUpperY = AlvoZoNET.GetModelMaxY();
				if (_radioRegionSelection.Checked)
				{
					RegionWrapper wrapper = (RegionWrapper)_comboRegion.SelectedItem;
					dLowerX = wrapper.Geometry.EnvelopeInternal.MinX;
					dUpperX = wrapper.Geometry.EnvelopeInternal.MaxX;
					dLowerY = wrapper.Geometry.EnvelopeInternal.MinY;
					dUpperY = wrapper.Geometry.EnvelopeInternal.MaxY;
				}

				// The thread receives this array as a single object, so the element order (type,
				// location, source SRID, model SRID, raster type, resolution, X range, Y range,
				// user, password, external flag) is the contract with ImportingMethod.
				object[] arrayParameters = new object[]
											{
												iSourceType, strLocation, Convert.ToInt32(_udSrid.Value), AlvoZoNET.GetModelSrid(),
												rasterType, dResolution, dLowerX, dUpperX, dLowerY, dUpperY, strUser, strPassword,
												bUseExternalDataSource,
											};

				// The inputs are locked before the thread starts, and OnImportFinished unlocks
				// them again.
				_grpOptions.Enabled = _grpSource.Enabled = _grpRegion.Enabled = false;
				_threadImport = new Thread(ImportingMethod);
				_threadImport.Start(arrayParameters);
			}
			catch (Exception ex)
			{
				log4net.LogManager.GetLogger(GetType()).Error(ex.Message, ex);
				TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
				// If setup fails, the inputs and progress bar are restored so the user can correct
				// and retry.
				_grpOptions.Enabled = _grpSource.Enabled = _grpRegion.Enabled = true;
				_pbImport.Enabled = false;
			}
		}

		private void OnBrowseBtnClick(object sender, EventArgs e)
		{
			global::Shared.UI.Forms.FolderSelectDialog dlg = new global::Shared.UI.Forms.FolderSelectDialog();
			if (dlg.ShowDialog(this) == DialogResult.OK)
			{
				// The directory text changes only when the folder dialog returns OK.
				_textDirectory.Text = dlg.SelectedPath;
			}
		}

		/// <summary>
		/// All source radios share this handler, which resyncs the enabled controls.
		/// </summary>
		private void OnSourceRadioCheckedChanged(object sender, EventArgs e)
		{
			UpdateUi();
		}

		#endregion
	}
}
