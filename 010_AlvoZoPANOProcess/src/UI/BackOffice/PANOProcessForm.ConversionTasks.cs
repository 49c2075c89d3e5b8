/*
 * Turns the form's settings into background conversion jobs and runs them one after another. The
 * point cloud handler reads the controls into a PointcloudConverter and, if asked, clears old
 * output. It then picks a timestamp source, wraps the converter in a task and passes it to
 * EnqueTask. EnqueTask works asynchronously: it claims a system-wide named mutex for the task,
 * subscribes to TaskReady, appends the task to _Tasks and calls StartTasks. StartTasks runs when a
 * task is queued and again, through TaskOnTaskReady, when one finishes, so queued tasks start as
 * earlier ones finish. The other handlers fill path boxes from dialogs, validate date text and
 * start picture-meta, tile and XYZ jobs.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using log4net;
using NetTopologySuite.IO;
using AlvoZo.Shared;
using AlvoZo.PANOProcess.Panorama;
using AlvoZo.PANOProcess.Pointcloud;
using AlvoZo.PANOProcess.Properties;
using Shared.Core;
using Shared.Formats.Panorama;
using Shared.Formats.Pointcloud;
using Shared.FeedbackClient;
using Shared.UI;
using Shared.UI.Forms;

namespace AlvoZo.PANOProcess.UI.BackOffice
{
	public partial class PANOProcessForm : TemplateDialogForm
	{
		#region ConvertPoint

		#region ConvertPoint_Eventhandling

		/// <summary>
		/// Event handling: Convert point cloud
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void _btnConvertPoint_Click(object sender, EventArgs e)
		{
			try
			{
				// Both paths are required; the offset and SRID boxes are only parsed further down,
				// so a bad value there fails later.
				if ((String.IsNullOrEmpty(_textOutputpathPoint.Text)) || (String.IsNullOrEmpty(_textInputFilePoint.Text)))
				{
					MessageBox.Show(Resources.SpecifyInput);
					return;
				}

				string strInputFile = _textInputFilePoint.Text;
				// The check is case-sensitive, so only a name ending exactly in ".pcd" skips the
				// offsets and uses zero for X, Y and Z.
				bool bIsPcd = _textInputFilePoint.Text.EndsWith(".pcd");
				string strOutputPath = _textOutputpathPoint.Text;

				// build point cloud source descriptor
				PointInputSourceDescriptor cloudPoints = new PointInputSourceDescriptor(strInputFile);
				// Offsets are parsed with the invariant culture, so "12.5" is read the same on
				// every locale; a non-numeric entry throws FormatException and ends up in the
				// outer catch, which logs it and re-enables the button.
				cloudPoints.CoordinateTranslationOffset.X = (!bIsPcd ? decimal.Parse(_textEastOffsetPoint.Text, CultureInfo.InvariantCulture) : 0);
				cloudPoints.CoordinateTranslationOffset.Y = (!bIsPcd ? decimal.Parse(_textNorthOffsetPoint.Text, CultureInfo.InvariantCulture) : 0);
				cloudPoints.CoordinateTranslationOffset.Z = (!bIsPcd ? decimal.Parse(_textHeightOffsetPoint.Text, CultureInfo.InvariantCulture) : 0);

				//build converter
				var converter = new PointcloudConverter(this, new PointInputSourceDescriptor[] {cloudPoints}, strOutputPath);
				// Convert.ToInt32 of a null SelectedItem yields 0, so an unselected thread combo
				// passes 0 to the converter.
				converter._iMaxThreads = Convert.ToInt32(_comboThreads.SelectedItem);
				converter.SwapHack = _checkSwapHack.Checked;
				converter.WriteOutputCpc = _checkWriteCPC.Checked;
				converter.WriteOutputPotree = _checkWritePotree.Checked;

				// check for existing folder in output path -> ask user if we can override results
				if (Directory.Exists(Path.Combine(_textOutputpathPoint.Text, Hardcoded.PointcloudOutputFolder)))
				{
					if (Directory.GetFileSystemEntries(Path.Combine(_textOutputpathPoint.Text, Hardcoded.PointcloudOutputFolder)).Length > 0)
					{
						var result = TemplateMessageBox.ShowDialog(this, Resources.strWarning, Resources.strPcOutputFolderExists + Path.Combine(_textOutputpathPoint.Text, Hardcoded.PointcloudOutputFolder) + '.',
								                                   SystemIcons.Question, MessageBoxButtons.AbortRetryIgnore,
								                                   null, new[] {"_Abort .", "_Retry and delete old point cloud results .", "_Ignore or append (may cause corrupt results) ."});

						// Abort stops before any task is created; Ignore falls through and writes
						// into the existing folder.
						if (result == DialogResult.Abort)
							return; // bail out

						if (result == DialogResult.Retry)
						{
							// Retry still needs a second Yes before anything is deleted; No
							// continues like Ignore, with the old results left in place.
							var confirmResult = TemplateMessageBox.ShowDialog(this, Resources.strWarning2, Path.Combine(_textOutputpathPoint.Text, Hardcoded.PointcloudOutputFolder), SystemIcons.Question, MessageBoxButtons.YesNo, null);
							if (confirmResult == DialogResult.Yes)
							{
								// delete output folder
								Directory.Delete(Path.Combine(_textOutputpathPoint.Text, Hardcoded.PointcloudOutputFolder), true);
								// Delete previous generated files
								string[] files = Directory.GetFiles(_textOutputpathPoint.Text, "*.ccf");
								// Besides the output folder, every .ccf file directly in the
								// chosen output path is deleted, but not those in subfolders.
								foreach (string file in files)
									File.Delete(file);
							}
						}
					}
				}

				converter.UseUndulation = _checkPointcloudUndulation.Checked;
				if (!bIsPcd)
				    converter.InputSrid = Int32.Parse(_textSRIDInputPoint.Text);
				else
				    converter.InputSrid = Int32.Parse(_textSRIDInputPoint.Text);
				converter.OutputSrid = Int32.Parse(_textSRIDOutputPoint.Text);

				converter.CustomerKey = converter.CustomerKey;

				// An empty region box means no region limit; text that is not valid WKT makes the
				// reader throw, which the outer catch reports.
				if (!String.IsNullOrEmpty(_textInputRegion.Text))
					converter.InputRegion = (new WKTReader()).Read(_textInputRegion.Text);
				else converter.InputRegion = null;
				converter.Intensity2RgbHack = _checkIntensity2RGB.Checked;

				// Quick mode unchecks re-tiling, so ReTileAfterOptimize below is false even when
				// optimising is on.
				if (_checkQuickHack.Checked)
				{
					_checkReTile.Checked = false;
					converter.QuickHack_SquareMeterFactor = Convert.ToDouble(_spinCloudSquareMeterFactor.Value);
					converter._minGreyScale = Convert.ToInt32(_spinCloudMinIntensity.Value);
					converter._maxGreyScale = Convert.ToInt32(_spinCloudMaxIntensity.Value);
					// The divisor is the width of the grey range, e.g. min 10 and max 250 give
					// 240.
					converter._greyIntensityDiv = converter._maxGreyScale - converter._minGreyScale;
				}
				else
					converter.QuickHack_SquareMeterFactor = 0;

				converter.ExpirationDate = default(DateTime);
				// The box size spinner is divided by 100, so a value of 50 gives 0.5; with
				// optimising off the size is 0.
				converter.MaxBoxSize = _checkOptimize.Checked ? Convert.ToSingle(_udOptimizeBoxSize.Value) / 100.0f : 0;
				converter.ReTileAfterOptimize = _checkOptimize.Checked && _checkReTile.Checked;
				converter.UseFilesDb = _checkFilesDatabasePointcloud.Checked;

				// Each of the four metadata files is looked up in the client metadata folder under
				// the output path, and a file that does not exist is passed on as null.
				string log_removed_panoramachains = Path.Combine(_textOutputpathPoint.Text, Hardcoded.ClientMetadataOutputFolder, PanoramaConverter.removed_panoramachains_log);
				if (!File.Exists(log_removed_panoramachains)) log_removed_panoramachains = null;
				string log_height_corration = Path.Combine(_textOutputpathPoint.Text, Hardcoded.ClientMetadataOutputFolder, PanoramaConverter.height_correction_log);
				if (!File.Exists(log_height_corration)) log_height_corration = null;
				string log_exp_deletion = Path.Combine(_textOutputpathPoint.Text, Hardcoded.ClientMetadataOutputFolder, PanoramaConverter.expired_panoramas_deleted_log);
				if (!File.Exists(log_exp_deletion)) log_exp_deletion = null;
				string metabasefile = Path.Combine(_textOutputpathPoint.Text, Hardcoded.ClientMetadataOutputFolder, PanoramaConverter.PanoramaMetaDataFileName);
				if (!File.Exists(metabasefile)) metabasefile = null;
				converter.SetMetaFiles(log_removed_panoramachains, log_height_corration, log_exp_deletion, metabasefile);

				#region add timestamp

				// Intensity and info text are always written; the timestamp field is added only
				// for the 1.6 format.
				var metaVertexFieldTypes = new List<VertexFieldType>()
				                           {
					                           VertexFieldType.PointIntensity,
					                           VertexFieldType.InfoText,
				                           };
				Func<ITimestampProvider> timestampProvider = null;

				// In 1.6 mode with neither "no timestamp" nor "set date" checked, no provider is
				// chosen here and the database fallback below decides.
				if (_checkPointVersion1_6.Checked)
				{
					if (_checkPointNoTimestamp.Checked)
						timestampProvider = () => new NoTimestampProvider();
					else if (_checkPointSetDate.Checked)
						timestampProvider = () => new SetTimestampProvider(metabasefile);
					metaVertexFieldTypes.Add(VertexFieldType.TimeStamp);
				}

				// File.Exists(null) is false, so a missing metadata base file skips the database
				// provider.
				if (timestampProvider == null && File.Exists(metabasefile))
				{
					// The providers are passed as factories, so each call creates a new provider
					// instance instead of sharing one.
					timestampProvider = () => new DatabaseTimestampProvider(metabasefile, _checkFilesDatabasePanorama.Checked);
				}

				if (timestampProvider == null)
				{
					// With no timestamp source the user decides: Cancel ends the handler before
					// anything is queued, and OK goes on with NullTimestampProvider.
					var result = TemplateMessageBox.ShowDialog(this, Resources.strQuestion, Resources.strNoTimestampInformationAvailable + Environment.NewLine + Resources.MsgNotPossibleToCreateGlowEffect,
					                                           null, MessageBoxButtons.OKCancel, null);
					if (result == DialogResult.Cancel)
						return;
					timestampProvider = () => new NullTimestampProvider();
				}

				converter.SetMetas(metaVertexFieldTypes, timestampProvider);
				#endregion

				// If the task cannot be built or queued, the converter is disposed here;
				// TaskAbortException ends quietly, while any other exception is rethrown to the
				// outer handler.
				try
				{
					var task = new PointcloudConversionTask(this, converter);
					EnqueTask(task);
				}
				catch (TaskAbortException)
				{
					converter.Dispose();
				}
				catch (Exception)
				{
					converter.Dispose();
					throw;
				}
			}
			catch (Exception ex)
			{
				// Errors are logged, passed to the global handler and the convert button is
				// re-enabled; on success this method does not re-enable it.
				LogManager.GetLogger(GetType()).Error(ex.Message, ex);
				LastChanceExceptionHandler.ProcessException(ex);
				EnableButton(_btnConvertPoint);
			}
		}

		#endregion

		#region Show Tasks

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ShowOverviewForm()
		{
			// Nothing is done while an overview form is already open.
			if (_taskOverviewForm != null)
				return;

			bool bShowTasks = false;
			lock (_Tasks)
			{
				// The scan runs under the queue lock, because task threads change _Tasks at the
				// same time.
				if (_Tasks.Any(t => !t.IsReady))
				{
					bShowTasks = true;
				}
			}

			if (bShowTasks)
			{
				// The timer is started through BeginInvoke, because this runs from StartTasks,
				// whose callers include the asynchronous enqueue path and TaskReady callbacks.
				global::Shared.UI.Extension.BeginInvoke(this, new Action(() =>
				                            {
					                            _OverviewTimer.Interval = 800;
					                            _OverviewTimer.Start();
				                            }));
			}            
		}

		#endregion

		#region Task Queue

		/// <summary>
		/// Keeps each queued task's named mutex referenced, keyed by the task, for as long as it is
		/// registered.
		/// </summary>
		private ConcurrentDictionary<ITask, MutexObject> _tasks = new ConcurrentDictionary<ITask, MutexObject>();

		/// <summary>
		/// Holder that lets the dictionary swap and dispose a task's mutex as one value.
		/// </summary>
		private class MutexObject
		{
			public Mutex Mutex;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void EnqueTask(ITask task)
		{
			this.RunAsync(() =>
			              {
					          //Name mutex: _ProductName of Bootstrapper + task.Name + counter
					          var name = "Global\\" + Program._ProductName + "_" + task.Name + "_{{{0}}}";
				              int i =0;
					          string name_i = String.Format(name, i);

				              // Counters are tried upwards until a name is free: if {0} and {1}
				              // already exist, {2} is used, so parallel runs of the same task get
				              // different names.
				              while (Mutex.TryOpenExisting(name_i, out _))
					          {
						          i++;
						          name_i = String.Format(name, i);
					          }

							  // The mutex is requested with initial ownership; the created flag is
							  // not read.
							  var t = new MutexObject {Mutex = new Mutex(true, name_i, out var created)};
					          MutexObject replaced = null;

					          // Enqueuing the same task object again replaces its entry, and the
					          // mutex it held is disposed right after.
					          _tasks.AddOrUpdate(task, t, (_, existingT) =>
					          {
						          replaced = existingT;
						          return t;
					          });
					          replaced?.Mutex.Dispose();

				              // The handler is attached before the task is queued, so its
				              // completion always triggers another StartTasks pass.
				              task.TaskReady += TaskOnTaskReady;
				              // The queue that StartTasks works through.
				              lock (_Tasks)
					              _Tasks.Add(task);
				              // Runs right away so the new task starts at once if nothing else is
				              // running.
				              StartTasks();
			              });			
		}

		#endregion

		#region task handling
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void StartTasks()
		{
			lock (_Tasks)
			{
				// Holds the types of tasks that have started but are not ready; while it has any
				// entry, ordinary waiting tasks are held back.
				var dependentTasks = new HashSet<Type>();
				var tasks = new List<ITask>();

				foreach (var task in _Tasks) //_Tasks is ordered by priority
				{
					if (task.HasStarted)
					{
						if (!task.IsReady)
							dependentTasks.Add(task.GetType()); //this task is here a dependent task of another task
					}
					else
					{
						// Tasks that have not started are collected first and only started in the
						// second loop, so the start decision sees every running task.
						tasks.Add(task);
					}
				}

				foreach (var task in tasks)
				{
					// Example: with A running and B and a panorama task P waiting, the set is {A},
					// so B waits and P starts; with B and C both waiting and nothing running, B
					// starts, its type enters the set, and C waits.
					if (dependentTasks.IsEmpty() || task is PanoramaConversionTask) 
						//PanoramaConversionTask is always front/end and not have any dependencies
					{
						task.Work(); //start work
						dependentTasks.Add(task.GetType()); //this task is a dependentent task of another task
					}
				}
			}

			// Called after the lock is released; ShowOverviewForm takes the same lock again for
			// its own check.
			ShowOverviewForm();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void TaskOnTaskReady(ITask task)
		{
			lock (_Tasks)
			{
				// The handler is removed so one task can start the scheduler only once, and
				// StartTasks then launches whatever was waiting on it.
				task.TaskReady -= TaskOnTaskReady; //remove handler; no reentrancy wanted
			}

			StartTasks();
		}
		#endregion

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void EnableButton(Button btn)
		{
			// Marshalled to the UI thread, since the caller may be off it.
			global::Shared.UI.Extension.BeginInvoke(this, new Action(() => btn.Enabled = true));
		}

		#endregion
				

		#region ConvertPano

		#region ConvertPano_Eventhandling

		/// <summary>
		/// Open input data file for panorama conversion (eventhandler)
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void _btnOpenInputPano_Click(object sender, EventArgs e)
		{
			OpenFileDialog openFileDialog = new OpenFileDialog();
			if (openFileDialog.ShowDialog() == DialogResult.OK)
			{
				_textInputFilePano.Text = openFileDialog.FileName;
			}
		}


		/// <summary>
		/// Open output path for panorama conversion (eventhandler)
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void _btnOpenOutputPano_Click(object sender, EventArgs e)
		{
			FolderSelectDialog fsd = new FolderSelectDialog();
			if (fsd.ShowDialog() == DialogResult.OK)
			{
				_textOutputpathPano.Text = fsd.SelectedPath;
			}
		}
		#endregion

		#endregion

		#region ConvertPoint

		#region ConvertPoint_Eventhandling		

		/// <summary>
		/// Open input data file for point cloud conversion
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void _btnOpenInputPoint_Click(object sender, EventArgs e)
		{
			OpenFileDialog openFileDialog = new OpenFileDialog();
			if (openFileDialog.ShowDialog() == DialogResult.OK)
			{
				_textInputFilePoint.Text = openFileDialog.FileName;
				EnablePointCloudButtons(true);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void EnablePointCloudButtons(bool bEnable)
		{
			// All three flags currently follow bEnable, so SRID and offset boxes are enabled or
			// disabled together.
			bool bSridInput = bEnable, bSridOutput = bEnable, bOffsetInput = bEnable;

		    _textSRIDInputPoint.Enabled = bSridInput;
			_textSRIDOutputPoint.Enabled = bSridOutput;
			_textEastOffsetPoint.Enabled = _textNorthOffsetPoint.Enabled = _textHeightOffsetPoint.Enabled = bOffsetInput;
		}

		/// <summary>
		/// Open output path for point cloud conversion
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void _btnOpenOutputPoint_Click(object sender, EventArgs e)
		{
			FolderSelectDialog fsd = new FolderSelectDialog();
			if (fsd.ShowDialog() == DialogResult.OK)
			{
				_textOutputpathPoint.Text = fsd.SelectedPath;
			}
		}


		#region QUICKHACK PARAMS
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void _checkOptimize_CheckedChanged(object sender, EventArgs e)
		{
			// The box size and re-tile controls only matter when optimising, so they follow that
			// checkbox.
			_udOptimizeBoxSize.Enabled = _checkReTile.Enabled = _checkOptimize.Checked;
		}
		#endregion

		#region Validation
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void _textExpiration_Validating(object sender, CancelEventArgs e)
		{
			var text = (TextBox)sender;
			// An empty expiration box passes validation.
			if (String.IsNullOrEmpty(text.Text))
				return;
			try
			{
				// Parsed with the current culture; the parsed value is discarded, only the format
				// is checked.
				DateTime.Parse(text.Text);
			}
			catch (Exception ex)
			{
				// Cancelling the event keeps focus in the box, and the whole text is selected with
				// the parse error shown beside it.
				e.Cancel = true;
				text.Select(0, text.Text.Length);
				_errorProvider.SetError(text, ex.Message);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void _textExpiration_Validated(object sender, EventArgs e)
		{
			// Clears any error left by a failed earlier validation.
			_errorProvider.SetError((Control)sender, "");
		}
		#endregion

		#endregion

		#endregion

		#region ConvertPanoPanel

		#region ConvertPanoPanel_Eventhandling

		/// <summary>
		/// Open input panorama metadata file for "generate picture meta" (eventhandler)
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnBrowsePanoramaMetadataBtnClick(object sender, EventArgs e)
		{
			var ofd = new OpenFileDialog {Filter = Resources.JsonFilsFilter};
			if (ofd.ShowDialog(this) == DialogResult.OK)
				_textPanoramaMetadata.Text = ofd.FileName;
		}

		/// <summary>
		/// Open input panorama metadata file for "generate picture tiles" (eventhandler)
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnBrowsePanoramaMetadata2BtnClick(object sender, EventArgs e)
		{
			var ofd = new OpenFileDialog {Filter = Resources.JsonFilsFilter};
			if (ofd.ShowDialog(this) == DialogResult.OK)
				_textPanoramaMetadata2.Text = ofd.FileName;
		}

		/// <summary>
		/// Open output path for picture positions
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnBrowsePictureMetaOutputBtnClick(object sender, EventArgs e)
		{
			var fsd = new FolderSelectDialog();
			if (fsd.ShowDialog(this) == DialogResult.OK)
				_textPictureMetaOutput.Text = fsd.SelectedPath;
		}

		/// <summary>
		/// Open input path for "generate picture tiles" (eventhandler)
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnBrowsePictureTilesInputBtnClick(object sender, EventArgs e)
		{
			var fsd = new FolderSelectDialog();
			if (fsd.ShowDialog(this) == DialogResult.OK)
				_textPictureTilesInput.Text = fsd.SelectedPath;
		}

		/// <summary>
		/// Open output path for "generate picture tiles" (eventhandler)
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnBrowsePictureTilesOutputBtnClick(object sender, EventArgs e)
		{
			var fsd = new FolderSelectDialog();
			if (fsd.ShowDialog(this) == DialogResult.OK)
				_textPictureTilesOutput.Text = fsd.SelectedPath;
		}

		/// <summary>
		/// Generate Picture Meta file (eventhandler)
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnGeneratePictureMetaBtnClick(object sender, EventArgs e)
		{
			// Without both a metadata file and an output folder the click is ignored, without a
			// message.
			if (string.IsNullOrEmpty(_textPanoramaMetadata.Text) || string.IsNullOrEmpty(_textPictureMetaOutput.Text))
				return;
			try
			{
				//task
				var meta = new PanoramaMetaData();
				// Loading happens on the UI thread before the progress dialog opens, so a load
				// error reaches the catch below directly.
				meta.Load(_textPanoramaMetadata.Text);
				var form = new ProgressForm(Resources.strDoingWork, ProgressBarStyle.Continuous, 0, 100, true);
				// The HTML is written on its own thread while the modal progress form blocks here;
				// the form is given the thread through ClosingThread.
				var t = new Thread(() => meta.SaveMeta2Html(form, Path.Combine(_textPictureMetaOutput.Text, PanoramaMetaData.PanoramaViewMetaFile)));
				form.ClosingThread = t;
				t.Start();
				form.ShowDialog();

				// Only an OK result from the progress form counts as success; any other result is
				// reported as cancelled.
				if (form.DialogResult == DialogResult.OK)
					TemplateMessageBox.ShowDialog(this, "OK", "OK", SystemIcons.Information);
				else
					TemplateMessageBox.ShowDialog(this, Resources.strCancelled, Resources.strCancelled, SystemIcons.Information);
			}
			catch (Exception ex)
			{
				LogManager.GetLogger(GetType()).Error(ex.Message, ex);
				TemplateMessageBox.ShowDialog(this, Resources.strError, ex.Message + Environment.NewLine + Environment.NewLine + ex.StackTrace,
				                              SystemIcons.Error);
			}
		}

		/// <summary>
		/// generate picture tiles (eventhandler)
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnGeneratePictureTilesBtnClick(object sender, EventArgs e)
		{
			// Returns silently unless the metadata file, the tile input folder and the tile output
			// folder are all filled in.
			if (! (!String.IsNullOrEmpty(_textPanoramaMetadata2.Text)
			    && !String.IsNullOrEmpty(_textPictureTilesInput.Text)) || String.IsNullOrEmpty(_textPictureTilesOutput.Text))
				return;

			try
			{
				//task
				var task = new PanoramaTilerTask(this, _textPanoramaMetadata2.Text, _textPictureTilesInput.Text, _textPictureTilesOutput.Text, _checkImageCorrection.Checked, _checkFilesDatabasePanorama.Checked);
				// Goes through the same queue as point cloud conversion, so it waits while another
				// non-panorama task is running.
				EnqueTask(task);
			}
			catch (Exception ex)
			{
				LogManager.GetLogger(GetType()).Error(ex.Message, ex);
				TemplateMessageBox.ShowDialog(this, Resources.strError, ex.Message + Environment.NewLine + Environment.NewLine + ex.StackTrace,
										  SystemIcons.Error);
			}
		}

		#endregion


		#endregion

		#region PointCloud Output event handling

		/// <summary>
		/// Open input panorama metadata file for writing XYZ file (eventhandler)
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnBrowsePanoramaMetadataXYZBtnClick(object sender, EventArgs e)
		{
			var ofd = new OpenFileDialog {Filter = Resources.JsonFilsFilter};
			if (ofd.ShowDialog(this) == DialogResult.OK)
				_textPanoramaMetadataXYZ.Text = ofd.FileName;
		}

		/// <summary>
		/// Open input XYZ file (eventhandler)
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnBrowsXYZBtnClick(object sender, EventArgs e)
		{
			var ofd = new OpenFileDialog {Filter = Resources.XYZFilesFilter};
			if (ofd.ShowDialog(this) == DialogResult.OK)
				_textXYZ.Text = ofd.FileName;
		}

		/// <summary>
		/// Write XYZ corrections to XYZ File (eventhandler)
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnWriteXYZClick(object sender, EventArgs e)
		{
			try
			{
				// Paths are not checked first; an empty or missing path fails inside the call and
				// is shown in the error dialog.
				PanoramaMetaData.SaveAsTrabbiXYZ(_textPanoramaMetadataXYZ.Text, _textXYZ.Text);
				TemplateMessageBox.ShowDialog(this, Resources.XYZFileWrittenTo, _textXYZ.Text + Environment.NewLine, null, MessageBoxButtons.OK);
			}
			catch (Exception ex)
			{
				LogManager.GetLogger(GetType()).Error(ex.Message, ex);
				TemplateMessageBox.ShowDialog(this, Resources.strXYZFileErrorOccurred, ex.Message, SystemIcons.Error);
			}
		}

		/// <summary>
		/// Read XYZ corrections from XYZ File (eventhandler)
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnReadXYZClick(object sender, EventArgs e)
		{
			try
			{
				// The SRID is required; an empty box throws with its own message, and non-numeric
				// text makes int.Parse throw, both shown by the catch.
				if (string.IsNullOrEmpty(_textSRID.Text)) throw new Exception(Resources.strNoSridDefined);

				int srid = int.Parse(_textSRID.Text);

				PanoramaMetaData.UpdateFromTrabbiXYZ(_textPanoramaMetadataXYZ.Text, _textXYZ.Text, srid);

				TemplateMessageBox.ShowDialog(this, Resources.XYZFileReadFrom, _textPanoramaMetadataXYZ.Text + Environment.NewLine, null, MessageBoxButtons.OK);
			}
			catch (Exception ex)
			{
				LogManager.GetLogger(GetType()).Error(ex.Message, ex);
				TemplateMessageBox.ShowDialog(this, Resources.strXYZFileErrorOccurred, ex.Message, SystemIcons.Error);
			}
		}
		#endregion
	}
}
