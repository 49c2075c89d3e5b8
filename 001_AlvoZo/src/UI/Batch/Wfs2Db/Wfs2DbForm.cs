/*
 * Downloads one layer of a WFS service into a SQLite database file by running ogr2ogr on a
 * background thread. The Query button asks AlvoZoNET for the service's layers, and the
 * FeatureLayerRetrievalDone event fills the layer combo with each layer's name and
 * coordinate-system WKT. Export checks the input, takes the model extent or a chosen region's
 * envelope as the bounding box, reprojects it and starts ExportingMethod. That thread writes a
 * temporary database, vacuums it, moves it to the destination and reports back through
 * OnProcessingFinished. The shared _threadProcessing field marks a running export: it turns Export
 * into Cancel and blocks closing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DotSpatial.Projections;
using AlvoZo.NET;
using AlvoZo.Properties;
using AlvoZo.Utils;
using static AlvoZo.XML.Tools.RegionsSettings;
using Shared.Core;
using Shared.Core.Common;
using Shared.Geo.Common;
using Shared.Sqlite.Utils;
using Shared.UI.Forms;
using log4net;
using Microsoft.Data.Sqlite;

namespace AlvoZo.UI.Batch.Wfs2Db
{
	[System.Runtime.InteropServices.ComVisible(false)]
	internal class Wfs2DbForm : TemplateDialogForm
	{
		#region Private Classes

		/// <summary>
		/// Pairs a layer name with the WKT text AlvoZoNET returns for it. ToString yields only the
		/// name, so the combo shows names, while Wkt is later parsed by
		/// ProjectionInfo.FromEsriString.
		/// </summary>
		private class LayerWrapper
		{
			#region Public Properties

			public string Name { get; private set; }

			public string Wkt { get; private set; }

			#endregion

			#region Constructors

			public LayerWrapper(string strName, string strWkt)
			{
				Name = strName;
				Wkt = strWkt;
			}

			#endregion

			#region Overrides

			public override string ToString()
			{
				return Name;
			}

			#endregion
		}

		#endregion

		#region Private Fields

		/// <summary>
		/// Caption of the export button, saved when an export starts so it can be restored after
		/// the button has read Cancel.
		/// </summary>
		private string _strExportBtnText;

		private bool _bUpdating;

		/// <summary>
		/// Non-null only while an export thread runs. It is set in OnStartExportBtnClick and
		/// cleared in ExportingMethod's finally block, and it decides whether Export starts or
		/// interrupts and whether the form may close.
		/// </summary>
		private Thread _threadProcessing;

		/// <summary>
		/// Regions offered in the region combo; a selected region's envelope replaces the model
		/// extent as the export bounding box.
		/// </summary>
		private readonly List<RegionWrapper> _listRegions;

		private IContainer components;
		private SimpleButton _btnExport;
		private MemoEdit _textLog;
		private GroupControl _grpLayers;
		private GroupControl _grpSource;
		private TableLayoutPanel tableLayoutPanel1;
		private LabelControl labelControl1;
		private TextEdit _textService;
		private SimpleButton _btnQuery;
		private GroupControl _grpDestination;
		private TableLayoutPanel tableLayoutPanel2;
		private SimpleButton _btnBrowse;
		private LabelControl labelControl2;
		private TextEdit _textDestination;
		private LabelControl labelControl3;
		private LabelControl labelControl4;
		private TextEdit _textUser;
		private TextEdit _textPassword;
		private GroupControl _grpRegion;
		private TableLayoutPanel tableLayoutPanel3;
		private CheckEdit _radioRegionAll;
		private CheckEdit _radioRegionSelection;
		private ComboBoxEdit _comboRegion;
		private ComboBoxEdit _comboLayers;

		#endregion

		#region Constructor

		public Wfs2DbForm(List<RegionWrapper> listRegions)
		{
			InitializeComponent();
			_listRegions = listRegions;
		}

		#endregion

		#region Private Methods

		/// <summary>
		/// Callable from any thread; Invoke blocks the caller until the line is written, so process
		/// output stays in order. Each line gets an invariant-culture timestamp, and the caret is
		/// moved to the end so the newest line stays in view.
		/// </summary>
		private void AppendToLog(string strText)
		{
			if (InvokeRequired)
			{
				Invoke((MethodInvoker)delegate { AppendToLog(strText); });
				return;
			}

			if (string.IsNullOrEmpty(strText))
				return;

			if (_textLog.Text.Length > 30000) //just to avoid out of memory-shit
				_textLog.Text = "";

			strText = @"[" + DateTime.Now.ToString(CultureInfo.InvariantCulture) + @"] " + strText;
			_textLog.Text += strText + Environment.NewLine;
			_textLog.Select(_textLog.Text.Length - 1, 1);
			_textLog.ScrollToCaret();
		}

		/// <summary>
		/// Runs last on the worker thread. BeginInvoke queues the UI work without making the worker
		/// wait for the message box. On success, setting DialogResult to OK closes the modal
		/// dialog.
		/// </summary>
		private void OnProcessingFinished(Exception ex)
		{
			if (InvokeRequired)
			{
				BeginInvoke((MethodInvoker) delegate { OnProcessingFinished(ex); });
				return;
			}

			try
			{
				_grpSource.Enabled = _grpLayers.Enabled = _grpRegion.Enabled = true;

				_btnExport.Text = _strExportBtnText;

				if (ex != null)
				{
					LogManager.GetLogger(GetType()).Error(ex.Message, ex);
					TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
				}
				else
				{
					TemplateMessageBox.ShowDialog(this, Resources.strObjectsSaved, Resources.strObjectsSaved, SystemIcons.Information, MessageBoxButtons.OK, null, null, true, null);
					DialogResult = DialogResult.OK;
				}
			}
			catch (Exception ex2)
			{
				LogManager.GetLogger(GetType()).Error(ex.Message, ex2);
				TemplateMessageBox.ShowDialog(this, Resources.strError, ex2, true);
			}
		}

		/// <summary>
		/// Wraps a value in double quotes under the Windows command-line parsing rules. Backslashes
		/// stay literal unless they precede a quote: a run before a quote is doubled plus one, and
		/// a trailing run is doubled before the closing quote. Examples: a"b becomes "a\"b",
		/// C:\dir\ becomes "C:\dir\\", and null becomes "".
		/// </summary>
		private static string QuoteArgument(string strValue)
		{
			var sb = new StringBuilder(@"""");
			int iBackslashes = 0;
			foreach (char ch in strValue ?? string.Empty)
			{
				if (ch == '\\')
				{
					iBackslashes++;
					continue;
				}

				if (ch == '"')
					sb.Append('\\', iBackslashes * 2 + 1);
				else
					sb.Append('\\', iBackslashes);

				sb.Append(ch);
				iBackslashes = 0;
			}

			sb.Append('\\', iBackslashes * 2);
			sb.Append('"');
			return sb.ToString();
		}

		#endregion

		#region Event-Trigger

		/// <summary>
		/// Closing is refused while an export thread exists. The handler is unsubscribed only when
		/// the close goes ahead, pairing with the subscription in OnFormLoad.
		/// </summary>
		private void OnFormClosing(object sender, FormClosingEventArgs e)
		{
			e.Cancel = _threadProcessing != null;
			if (!e.Cancel)
				AlvoZoNET.FeatureLayerRetrievalDone -= OnFeatureLayerRetrievalDone;
		}

		private void OnFormLoad(object sender, EventArgs e)
		{
			try
			{
				AlvoZoNET.FeatureLayerRetrievalDone += OnFeatureLayerRetrievalDone;
				_comboRegion.Properties.Items.AddRange(_listRegions);
			}
			catch (Exception ex)
			{
				LogManager.GetLogger(GetType()).Error(ex.Message, ex);
				TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
			}
		}

		/// <summary>
		/// The event may arrive on another thread, so it is re-posted to the UI thread. This
		/// re-enables the source group disabled by OnQueryBtnClick.
		/// </summary>
		private void OnFeatureLayerRetrievalDone()
		{
			if (InvokeRequired)
			{
				BeginInvoke((MethodInvoker) OnFeatureLayerRetrievalDone);
				return;
			}

			try
			{
				_grpSource.Enabled = true; 

				int iCount = AlvoZoNET.GetWfsLayerCount();
				// With no layers, the error text is read into a 4096-character buffer and shown
				// only when non-empty.
				if (iCount == 0)
				{
					StringBuilder sb = new StringBuilder(4096);
					AlvoZoNET.GetWfsLayerRetrievalError(sb);
					string strMessage = sb.ToString();
					if (!string.IsNullOrEmpty(strMessage))
						TemplateMessageBox.ShowDialog(this, Resources.strError, strMessage, SystemIcons.Error, MessageBoxButtons.OK, null, null, true, null);
				}
				else
				{
					for (int i = 0; i < iCount; i++)
					{
						StringBuilder sbName = new StringBuilder(512);
						StringBuilder sbWkt = new StringBuilder(2048);

						// Names get a 512-character buffer and WKT a 2048-character one; a layer
						// is listed only when the call returns a positive value.
						if (AlvoZoNET.GetWfsLayerName(i, sbName, sbWkt) > 0)
						{
							LayerWrapper layerWrapper = new LayerWrapper(sbName.ToString(), sbWkt.ToString());
							_comboLayers.Properties.Items.Add(layerWrapper);
						}
					}

					if (_comboLayers.Properties.Items.Count > 0)
						_comboLayers.SelectedIndex = 0;
				}
			}
			catch (Exception ex)
			{
				LogManager.GetLogger(GetType()).Error(ex.Message, ex);
				TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
			}
		}

		private void OnBrowseBtnClick(object sender, EventArgs e)
		{
			try
			{
				SaveFileDialog dlg = new SaveFileDialog();
				dlg.Filter = Resources.strDatabaseFileFilter;
				dlg.DefaultExt = @"db";

				if (dlg.ShowDialog(this) == DialogResult.OK)
					_textDestination.Text = dlg.FileName;
			}
			catch (Exception ex)
			{
				_btnExport.Text = _strExportBtnText;
				LogManager.GetLogger(GetType()).Error(ex.Message, ex);
				TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
			}
		}

		/// <summary>
		/// Empty text, or text that is not an absolute URI (the Uri constructor throws), ends the
		/// handler without a message.
		/// </summary>
		private void OnQueryBtnClick(object sender, EventArgs e)
		{
			if (string.IsNullOrEmpty(_textService.Text))
				return;

			try
			{
				var uri = new Uri(_textService.Text);
			}
			catch (Exception)
			{
				if (Debugger.IsAttached)
					Debugger.Break();
				return;
			}

			try
			{
				_comboLayers.Properties.Items.Clear();
				_grpSource.Enabled = false;

				string strUser = _textUser.Text;
				string strPassword = _textPassword.Text;
				string strUserAndPassword = null;
				// Credentials are passed as "user:password" only when both fields are filled;
				// otherwise null is passed.
				if (!string.IsNullOrEmpty(strUser) && !string.IsNullOrEmpty(strPassword))
					strUserAndPassword = strUser + @":" + strPassword;

				// The layer list arrives later through OnFeatureLayerRetrievalDone, which
				// re-enables the source group.
				AlvoZoNET.RetrieveWfsLayers(_textService.Text, strUserAndPassword);
			}
			catch (Exception ex)
			{
				LogManager.GetLogger(GetType()).Error(ex.Message, ex);
				TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
			}
		}

		/// <summary>
		/// Serves as both Start and Cancel. Thread.Interrupt only takes effect once the worker
		/// blocks in a wait, sleep or join. The resulting ThreadInterruptedException lands in
		/// ExportingMethod's catch and is reported as an error.
		/// </summary>
		private void OnStartExportBtnClick(object sender, EventArgs e)
		{
			try
			{
				if (_threadProcessing != null)
				{
					try
					{
						_threadProcessing.Interrupt();
					}
					catch (Exception ex)
					{
						LogManager.GetLogger(GetType()).Error(ex.Message, ex);
					}
				}
				else
				{
					if (string.IsNullOrEmpty(_textDestination.Text) || _comboLayers.SelectedItem == null)
					{
						TemplateMessageBox.ShowDialog(this, Resources.strMissingInput, Resources.strMissingInput,
							SystemIcons.Warning, MessageBoxButtons.OK, null, null, true, null);
						return;
					}

					if (_radioRegionSelection.Checked && _comboRegion.SelectedItem == null)
					{
						TemplateMessageBox.ShowDialog(this, Resources.strMissingInput, Resources.strMissingInput,
							SystemIcons.Warning, MessageBoxButtons.OK, null, null, true, null);
						return;
					}

					_textLog.Text = "";

					_strExportBtnText = _btnExport.Text;
					_btnExport.Text = Resources.strCancel;

					_grpLayers.Enabled = _grpRegion.Enabled = _grpSource.Enabled = false;

					// The model extent is the default bounding box, used when all regions are
					// chosen.
					double modelMinX = AlvoZoNET.GetModelMinX();
					double modelMaxX = AlvoZoNET.GetModelMaxX();
					double modelMinY = AlvoZoNET.GetModelMinY();
					double modelMaxY = AlvoZoNET.GetModelMaxY();

					var layer = (LayerWrapper)_comboLayers.SelectedItem;

					if (_radioRegionSelection.Checked)
					{
						var region = (RegionWrapper) _comboRegion.SelectedItem;
						modelMinX = region.Geometry.EnvelopeInternal.MinX;
						modelMaxX = region.Geometry.EnvelopeInternal.MaxX;
						modelMinY = region.Geometry.EnvelopeInternal.MinY;
						modelMaxY = region.Geometry.EnvelopeInternal.MaxY;
					}

					var src = ProjectionInfo.FromEsriString(layer.Wkt);
					var dst = CoordinateConverter.ResolveProjectionInfo(AlvoZoNET.GetModelSrid());

					// If either projection cannot be resolved, the extent goes to ogr2ogr
					// untransformed.
					if (src != null && dst != null)
					{
						var converter = new CoordinateConverter(src, dst);
						var min = converter.TransformToMap(modelMinX, modelMinY, 0);
						var max = converter.TransformToMap(modelMaxX, modelMaxY, 0);
						modelMinX = min[0];
						modelMinY = min[1];
						modelMaxX = max[0];
						modelMaxY = max[1];
					}

					string strServiceUri = _textService.Text;

					// Credentials are placed in the URL's user-info part, escaped with
					// EscapeDataString so ':' or '@' in them cannot split the URL; for example,
					// user a@b becomes a%40b. Substring(7) or Substring(8) drops the scheme
					// prefix. URLs with other schemes are left unchanged.
					if (!string.IsNullOrEmpty(_textUser.Text) && !string.IsNullOrEmpty(_textPassword.Text))
					{
						if (strServiceUri.StartsWith(@"http://", StringComparison.InvariantCultureIgnoreCase))
							strServiceUri = @"http://" + Uri.EscapeDataString(_textUser.Text) + @":" + Uri.EscapeDataString(_textPassword.Text) + @"@" + strServiceUri.Substring(7);
						else if (strServiceUri.StartsWith(@"https://", StringComparison.InvariantCultureIgnoreCase))
							strServiceUri = @"https://" + Uri.EscapeDataString(_textUser.Text) + @":" + Uri.EscapeDataString(_textPassword.Text) + @"@" + strServiceUri.Substring(8);
					}
					
					// The order and boxed types must match the casts in ExportingMethod: the SRID
					// is an int and the extents are doubles. Unboxing as another type throws
					// InvalidCastException.
					object[] arParams = {
						strServiceUri,
						layer.Name,
						AlvoZoNET.GetModelSrid(),
						modelMinX,
						modelMaxX,
						modelMinY,
						modelMaxY,
						_textDestination.Text
					};

					_threadProcessing = new Thread(ExportingMethod);
					_threadProcessing.Start(arParams);
				}
			}
			catch (Exception ex)
			{
				_btnExport.Text = _strExportBtnText;
				LogManager.GetLogger(GetType()).Error(ex.Message, ex);
				TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
			}
		}

		/// <summary>
		/// Worker-thread body. Any exception, including an interrupt, is caught and passed to
		/// OnProcessingFinished after cleanup.
		/// </summary>
		private void ExportingMethod(object objParams)
		{
			Exception exception = null;

			string strTempFolder = PathHelper.GetTempFolder(@"wfs2db");

			try
			{
				AppendToLog(Resources.strPleaseWait);

				var arParams = (object[]) objParams;
				
				string strServiceUri = (string) arParams[0];
				string strLayer = (string) arParams[1];
				int iModelSrid = (int) arParams[2];
				double modelMinX = (double) arParams[3];
				double modelMaxX = (double) arParams[4];
				double modelMinY = (double) arParams[5];
				double modelMaxY = (double) arParams[6];
				string strDestinationFilename = (string) arParams[7];
				// ogr2ogr and its GDAL and PROJ data are expected in a tools folder next to the
				// entry executable (or where the settings say). The environment variables point the
				// child process there; without that folder it uses its own.
				string strRootPath = ToolPath.Folder(@"tools");
				var dictEnvVars = strRootPath == null ? null : new Dictionary<string, string>
				{
					{ @"GDAL_DATA", strRootPath },
					{ @"PROJ_LIB", strRootPath }
				};
				GdalHelper.Initialize(strRootPath);

				// Removes leftovers from an earlier run so the folder starts empty.
				if (Directory.Exists(strTempFolder))
					Directory.Delete(strTempFolder, true);
				Directory.CreateDirectory(strTempFolder);

				var strTempDbFile = Path.Combine(strTempFolder, @"objects.db");
				// Invariant culture keeps the decimal point a dot, and the order is minX minY maxX
				// maxY, as -spat expects. For example: " -spat 5.9 45.8 10.5 47.8".
				string strBbox = @" -spat " + modelMinX.ToString(CultureInfo.InvariantCulture) +
					@" " + modelMinY.ToString(CultureInfo.InvariantCulture) +
					@" " + modelMaxX.ToString(CultureInfo.InvariantCulture) +
					@" " + modelMaxY.ToString(CultureInfo.InvariantCulture);
				// The sanitised name is only the output table name (-nln); the raw layer name
				// still selects the source layer.
				string strLayerName = CoreTools.MakeValidFilenameWithoutUmlauts(strLayer);
			   
				string strExeFile = ToolPath.Find(@"tools/ogr2ogr.exe");
				// Reprojects to the model SRID, turns single geometries into multi geometries, and
				// writes the SQLite format to the temporary file from source "WFS:<url>". Each
				// path or name is quoted so spaces survive.
				string strArguments = @"-t_srs EPSG:" + iModelSrid + strBbox +
					@" -nlt PROMOTE_TO_MULTI -overwrite -f ""SQLite"" -nln " + QuoteArgument(strLayerName) +
					@" " + QuoteArgument(strTempDbFile) +
					@" " + QuoteArgument(@"WFS:" + strServiceUri) +
					@" " + QuoteArgument(strLayer);

				// Both output streams go to the log while LaunchSync waits for the process to end.
				using (var p = new ProcessLauncher(null))
				{
					p.ErrorReceived += OnProcessErrorReceived;
					p.MessageReceived += OnProcessMessageReceived;
					p.LaunchSync(strExeFile, strArguments, strRootPath, dictEnvVars, 100);
				}

				CoreTools.TestFileAccess(strTempDbFile, false);

				if (File.Exists(strTempDbFile))
				{
					// A vacuum failure is only logged; the unvacuumed file is still moved.
					try
					{
						var builder = new SqliteConnectionStringBuilder { DataSource = strTempDbFile };
						string strConnection = builder.ConnectionString;
						using (var c = SqliteHelper.GetSqliteConnection(strConnection, true))
						{
							using (var cmd = c.CreateCommand())
							{
								cmd.CommandText = @"select VacuumDB();";
								cmd.ExecuteNonQuery();
							}
						}
					}
					catch (Exception ex)
					{
						LogManager.GetLogger(GetType()).Error(ex.Message, ex);
						if (Debugger.IsAttached)
							Debugger.Break();
					}

					File.Move(strTempDbFile, strDestinationFilename);
				}
				else
				{
					// Reaches the catch below, so the user sees this as an error.
					throw new Exception(@"no output created.");
				}
			}
			catch (Exception ex)
			{
				exception = ex;
			}
			finally
			{
				// Cleanup failures are ignored so they cannot hide the export result.
				try
				{
					Directory.Delete(strTempFolder, true);
				}
				catch (Exception)
				{
					if (Debugger.IsAttached)
						Debugger.Break();
				}

				// Cleared before OnProcessingFinished so the close triggered by DialogResult is
				// not refused and the next click starts a new export.
				_threadProcessing = null;
			}

			OnProcessingFinished(exception);
		}

		/// <summary>
		/// Standard output and error both go to the same log.
		/// </summary>
		private void OnProcessMessageReceived(object sender, EventArgs<string> e)
		{
			AppendToLog(e.Value);
		}

		private void OnProcessErrorReceived(object sender, EventArgs<string> e)
		{
			AppendToLog(e.Value);
		}

		#endregion

		#region Overrides

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();

			base.Dispose(disposing);
		}

		#endregion

		#region Windows Form Designer generated code

		/// <summary>
		/// Both radios share RadioGroupIndex 1, which makes them mutually exclusive. The combos
		/// disable text editing, so only listed items can be chosen. The click, load and closing
		/// handlers are wired here.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(Wfs2DbForm));
			_textLog = new MemoEdit();
			_btnExport = new SimpleButton();
			tableLayoutPanel1 = new TableLayoutPanel();
			labelControl1 = new LabelControl();
			_textService = new TextEdit();
			labelControl3 = new LabelControl();
			labelControl4 = new LabelControl();
			_textUser = new TextEdit();
			_textPassword = new TextEdit();
			_btnQuery = new SimpleButton();
			_grpSource = new GroupControl();
			_grpLayers = new GroupControl();
			_comboLayers = new ComboBoxEdit();
			_grpDestination = new GroupControl();
			tableLayoutPanel2 = new TableLayoutPanel();
			_btnBrowse = new SimpleButton();
			labelControl2 = new LabelControl();
			_textDestination = new TextEdit();
			_grpRegion = new GroupControl();
			tableLayoutPanel3 = new TableLayoutPanel();
			_radioRegionAll = new CheckEdit();
			_radioRegionSelection = new CheckEdit();
			_comboRegion = new ComboBoxEdit();
			((ISupportInitialize)_textLog.Properties).BeginInit();
			tableLayoutPanel1.SuspendLayout();
			((ISupportInitialize)_textService.Properties).BeginInit();
			((ISupportInitialize)_textUser.Properties).BeginInit();
			((ISupportInitialize)_textPassword.Properties).BeginInit();
			((ISupportInitialize)_grpSource).BeginInit();
			_grpSource.SuspendLayout();
			((ISupportInitialize)_grpLayers).BeginInit();
			_grpLayers.SuspendLayout();
			((ISupportInitialize)_comboLayers.Properties).BeginInit();
			((ISupportInitialize)_grpDestination).BeginInit();
			_grpDestination.SuspendLayout();
			tableLayoutPanel2.SuspendLayout();
			((ISupportInitialize)_textDestination.Properties).BeginInit();
			((ISupportInitialize)_grpRegion).BeginInit();
			_grpRegion.SuspendLayout();
			tableLayoutPanel3.SuspendLayout();
			((ISupportInitialize)_radioRegionAll.Properties).BeginInit();
			((ISupportInitialize)_radioRegionSelection.Properties).BeginInit();
			((ISupportInitialize)_comboRegion.Properties).BeginInit();
			SuspendLayout();
			// 
			// _lblDescription
			// 
			_lblDescription.Appearance.Font = (Font)resources.GetObject("_lblDescription.Appearance.Font");
			resources.ApplyResources(_lblDescription, "_lblDescription");
			_hlpProvider.SetShowHelp(_lblDescription, (bool)resources.GetObject("_lblDescription.ShowHelp"));
			// 
			// _lblTitle
			// 
			_lblTitle.Appearance.Font = (Font)resources.GetObject("_lblTitle.Appearance.Font");
			_hlpProvider.SetShowHelp(_lblTitle, (bool)resources.GetObject("_lblTitle.ShowHelp"));
			resources.ApplyResources(_lblTitle, "_lblTitle");
			// 
			// _hlpProvider
			// 
			resources.ApplyResources(_hlpProvider, "_hlpProvider");
			// 
			// _textLog
			// 
			resources.ApplyResources(_textLog, "_textLog");
			_textLog.Name = "_textLog";
			_textLog.Properties.ReadOnly = true;
			_hlpProvider.SetShowHelp(_textLog, (bool)resources.GetObject("_textLog.ShowHelp"));
			// 
			// _btnExport
			// 
			resources.ApplyResources(_btnExport, "_btnExport");
			_btnExport.Name = "_btnExport";
			_hlpProvider.SetShowHelp(_btnExport, (bool)resources.GetObject("_btnExport.ShowHelp"));
			_btnExport.Click += OnStartExportBtnClick;
			// 
			// tableLayoutPanel1
			// 
			resources.ApplyResources(tableLayoutPanel1, "tableLayoutPanel1");
			tableLayoutPanel1.Controls.Add(labelControl1, 0, 0);
			tableLayoutPanel1.Controls.Add(_textService, 1, 0);
			tableLayoutPanel1.Controls.Add(labelControl3, 0, 1);
			tableLayoutPanel1.Controls.Add(labelControl4, 2, 1);
			tableLayoutPanel1.Controls.Add(_textUser, 1, 1);
			tableLayoutPanel1.Controls.Add(_textPassword, 3, 1);
			tableLayoutPanel1.Controls.Add(_btnQuery, 3, 0);
			tableLayoutPanel1.Name = "tableLayoutPanel1";
			_hlpProvider.SetShowHelp(tableLayoutPanel1, (bool)resources.GetObject("tableLayoutPanel1.ShowHelp"));
			// 
			// labelControl1
			// 
			resources.ApplyResources(labelControl1, "labelControl1");
			labelControl1.Appearance.Font = (Font)resources.GetObject("labelControl1.Appearance.Font");
			labelControl1.Name = "labelControl1";
			_hlpProvider.SetShowHelp(labelControl1, (bool)resources.GetObject("labelControl1.ShowHelp"));
			// 
			// _textService
			// 
			resources.ApplyResources(_textService, "_textService");
			tableLayoutPanel1.SetColumnSpan(_textService, 2);
			_textService.Name = "_textService";
			_textService.Properties.LookAndFeel.TouchUIMode = TouchUIMode.False;
			_hlpProvider.SetShowHelp(_textService, (bool)resources.GetObject("_textService.ShowHelp"));
			// 
			// labelControl3
			// 
			resources.ApplyResources(labelControl3, "labelControl3");
			labelControl3.Appearance.Font = (Font)resources.GetObject("labelControl3.Appearance.Font");
			labelControl3.Name = "labelControl3";
			_hlpProvider.SetShowHelp(labelControl3, (bool)resources.GetObject("labelControl3.ShowHelp"));
			// 
			// labelControl4
			// 
			resources.ApplyResources(labelControl4, "labelControl4");
			labelControl4.Appearance.Font = (Font)resources.GetObject("labelControl4.Appearance.Font");
			labelControl4.Name = "labelControl4";
			_hlpProvider.SetShowHelp(labelControl4, (bool)resources.GetObject("labelControl4.ShowHelp"));
			// 
			// _textUser
			// 
			resources.ApplyResources(_textUser, "_textUser");
			_textUser.Name = "_textUser";
			_textUser.Properties.LookAndFeel.TouchUIMode = TouchUIMode.False;
			_hlpProvider.SetShowHelp(_textUser, (bool)resources.GetObject("_textUser.ShowHelp"));
			// 
			// _textPassword
			// 
			resources.ApplyResources(_textPassword, "_textPassword");
			_textPassword.Name = "_textPassword";
			_textPassword.Properties.LookAndFeel.TouchUIMode = TouchUIMode.False;
			_textPassword.Properties.UseSystemPasswordChar = true;
			_hlpProvider.SetShowHelp(_textPassword, (bool)resources.GetObject("_textPassword.ShowHelp"));
			// 
			// _btnQuery
			// 
			resources.ApplyResources(_btnQuery, "_btnQuery");
			_btnQuery.Name = "_btnQuery";
			_hlpProvider.SetShowHelp(_btnQuery, (bool)resources.GetObject("_btnQuery.ShowHelp"));
			_btnQuery.Click += OnQueryBtnClick;
			// 
			// _grpSource
			// 
			resources.ApplyResources(_grpSource, "_grpSource");
			_grpSource.Controls.Add(tableLayoutPanel1);
			_grpSource.Name = "_grpSource";
			_hlpProvider.SetShowHelp(_grpSource, (bool)resources.GetObject("_grpSource.ShowHelp"));
			// 
			// _grpLayers
			// 
			resources.ApplyResources(_grpLayers, "_grpLayers");
			_grpLayers.Controls.Add(_comboLayers);
			_grpLayers.Name = "_grpLayers";
			_hlpProvider.SetShowHelp(_grpLayers, (bool)resources.GetObject("_grpLayers.ShowHelp"));
			// 
			// _comboLayers
			// 
			resources.ApplyResources(_comboLayers, "_comboLayers");
			_comboLayers.Name = "_comboLayers";
			_comboLayers.Properties.Buttons.AddRange(new EditorButton[] {
				new EditorButton((ButtonPredefines)resources.GetObject("_comboLayers.Properties.Buttons"))});
			_comboLayers.Properties.LookAndFeel.TouchUIMode = TouchUIMode.False;
			_comboLayers.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
			_hlpProvider.SetShowHelp(_comboLayers, (bool)resources.GetObject("_comboLayers.ShowHelp"));
			// 
			// _grpDestination
			// 
			_grpDestination.Controls.Add(tableLayoutPanel2);
			resources.ApplyResources(_grpDestination, "_grpDestination");
			_grpDestination.Name = "_grpDestination";
			_hlpProvider.SetShowHelp(_grpDestination, (bool)resources.GetObject("_grpDestination.ShowHelp"));
			// 
			// tableLayoutPanel2
			// 
			resources.ApplyResources(tableLayoutPanel2, "tableLayoutPanel2");
			tableLayoutPanel2.Controls.Add(_btnBrowse, 2, 0);
			tableLayoutPanel2.Controls.Add(labelControl2, 0, 0);
			tableLayoutPanel2.Controls.Add(_textDestination, 1, 0);
			tableLayoutPanel2.Name = "tableLayoutPanel2";
			_hlpProvider.SetShowHelp(tableLayoutPanel2, (bool)resources.GetObject("tableLayoutPanel2.ShowHelp"));
			// 
			// _btnBrowse
			// 
			resources.ApplyResources(_btnBrowse, "_btnBrowse");
			_btnBrowse.Name = "_btnBrowse";
			_hlpProvider.SetShowHelp(_btnBrowse, (bool)resources.GetObject("_btnBrowse.ShowHelp"));
			_btnBrowse.Click += OnBrowseBtnClick;
			// 
			// labelControl2
			// 
			resources.ApplyResources(labelControl2, "labelControl2");
			labelControl2.Appearance.Font = (Font)resources.GetObject("labelControl2.Appearance.Font");
			labelControl2.Name = "labelControl2";
			_hlpProvider.SetShowHelp(labelControl2, (bool)resources.GetObject("labelControl2.ShowHelp"));
			// 
			// _textDestination
			// 
			resources.ApplyResources(_textDestination, "_textDestination");
			_textDestination.Name = "_textDestination";
			_textDestination.Properties.LookAndFeel.TouchUIMode = TouchUIMode.False;
			_hlpProvider.SetShowHelp(_textDestination, (bool)resources.GetObject("_textDestination.ShowHelp"));
			// 
			// _grpRegion
			// 
			_grpRegion.Controls.Add(tableLayoutPanel3);
			resources.ApplyResources(_grpRegion, "_grpRegion");
			_grpRegion.Name = "_grpRegion";
			_hlpProvider.SetShowHelp(_grpRegion, (bool)resources.GetObject("_grpRegion.ShowHelp"));
			// 
			// tableLayoutPanel3
			// 
			resources.ApplyResources(tableLayoutPanel3, "tableLayoutPanel3");
			tableLayoutPanel3.Controls.Add(_radioRegionAll, 0, 0);
			tableLayoutPanel3.Controls.Add(_radioRegionSelection, 0, 1);
			tableLayoutPanel3.Controls.Add(_comboRegion, 1, 1);
			tableLayoutPanel3.Name = "tableLayoutPanel3";
			_hlpProvider.SetShowHelp(tableLayoutPanel3, (bool)resources.GetObject("tableLayoutPanel3.ShowHelp"));
			// 
			// _radioRegionAll
			// 
			resources.ApplyResources(_radioRegionAll, "_radioRegionAll");
			tableLayoutPanel3.SetColumnSpan(_radioRegionAll, 2);
			_radioRegionAll.Name = "_radioRegionAll";
			_radioRegionAll.Properties.AutoWidth = true;
			_radioRegionAll.Properties.Caption = resources.GetString("_radioRegionAll.Properties.Caption");
			_radioRegionAll.Properties.CheckStyle = CheckStyles.Radio;
			_radioRegionAll.Properties.LookAndFeel.TouchUIMode = TouchUIMode.False;
			_radioRegionAll.Properties.RadioGroupIndex = 1;
			_hlpProvider.SetShowHelp(_radioRegionAll, (bool)resources.GetObject("_radioRegionAll.ShowHelp"));
			// 
			// _radioRegionSelection
			// 
			resources.ApplyResources(_radioRegionSelection, "_radioRegionSelection");
			_radioRegionSelection.Name = "_radioRegionSelection";
			_radioRegionSelection.Properties.AutoWidth = true;
			_radioRegionSelection.Properties.Caption = resources.GetString("_radioRegionSelection.Properties.Caption");
			_radioRegionSelection.Properties.CheckStyle = CheckStyles.Radio;
			_radioRegionSelection.Properties.LookAndFeel.TouchUIMode = TouchUIMode.False;
			_radioRegionSelection.Properties.RadioGroupIndex = 1;
			_hlpProvider.SetShowHelp(_radioRegionSelection, (bool)resources.GetObject("_radioRegionSelection.ShowHelp"));
			_radioRegionSelection.TabStop = false;
			// 
			// _comboRegion
			// 
			resources.ApplyResources(_comboRegion, "_comboRegion");
			_comboRegion.Name = "_comboRegion";
			_comboRegion.Properties.Buttons.AddRange(new EditorButton[] {
				new EditorButton((ButtonPredefines)resources.GetObject("_comboRegion.Properties.Buttons"))});
			_comboRegion.Properties.LookAndFeel.TouchUIMode = TouchUIMode.False;
			_comboRegion.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
			_hlpProvider.SetShowHelp(_comboRegion, (bool)resources.GetObject("_comboRegion.ShowHelp"));
			// 
			// Wfs2DbForm
			// 
			AutoScaleMode = AutoScaleMode.Inherit;
			resources.ApplyResources(this, "$this");
			Controls.Add(_grpRegion);
			Controls.Add(_grpDestination);
			Controls.Add(_grpLayers);
			Controls.Add(_grpSource);
			Controls.Add(_btnExport);
			Controls.Add(_textLog);
			FormBorderStyle = FormBorderStyle.FixedSingle;
			Name = "Wfs2DbForm";
			_hlpProvider.SetShowHelp(this, (bool)resources.GetObject("$this.ShowHelp"));
			FormClosing += OnFormClosing;
			Load += OnFormLoad;
			Controls.SetChildIndex(_textLog, 0);
			Controls.SetChildIndex(_btnExport, 0);
			Controls.SetChildIndex(_grpSource, 0);
			Controls.SetChildIndex(_grpLayers, 0);
			Controls.SetChildIndex(_grpDestination, 0);
			Controls.SetChildIndex(_grpRegion, 0);
			((ISupportInitialize)_textLog.Properties).EndInit();
			tableLayoutPanel1.ResumeLayout(false);
			tableLayoutPanel1.PerformLayout();
			((ISupportInitialize)_textService.Properties).EndInit();
			((ISupportInitialize)_textUser.Properties).EndInit();
			((ISupportInitialize)_textPassword.Properties).EndInit();
			((ISupportInitialize)_grpSource).EndInit();
			_grpSource.ResumeLayout(false);
			((ISupportInitialize)_grpLayers).EndInit();
			_grpLayers.ResumeLayout(false);
			((ISupportInitialize)_comboLayers.Properties).EndInit();
			((ISupportInitialize)_grpDestination).EndInit();
			_grpDestination.ResumeLayout(false);
			tableLayoutPanel2.ResumeLayout(false);
			tableLayoutPanel2.PerformLayout();
			((ISupportInitialize)_textDestination.Properties).EndInit();
			((ISupportInitialize)_grpRegion).EndInit();
			_grpRegion.ResumeLayout(false);
			tableLayoutPanel3.ResumeLayout(false);
			((ISupportInitialize)_radioRegionAll.Properties).EndInit();
			((ISupportInitialize)_radioRegionSelection.Properties).EndInit();
			((ISupportInitialize)_comboRegion.Properties).EndInit();
			ResumeLayout(false);
		}

		#endregion
	}
}
