/*
 * Keeps the main form's bars in step with the native 3D engine, registers dockable tool panels,
 * autosaves the project on a timer, turns key presses into engine and tool actions, and reacts to
 * engine callbacks. The engine's callbacks may arrive off the UI thread. Most handlers therefore
 * return when no window handle exists, and re-post themselves with BeginInvoke before touching
 * controls. UpdateUi copies modes, visibility flags and factors from AlvoZoNET into bar items.
 * Tool controls are built lazily from factories that AddDockTool stores in _dictToolFactories, and
 * are fetched through GetToolControl by the shortcuts and the start-up code.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using DevExpress.BonusSkins;
using DevExpress.LookAndFeel;
using DevExpress.Skins;
using DevExpress.Utils.Taskbar.Core;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
using GeoAPI.IO;
using log4net;
using AlvoZo.NET;
using AlvoZo.Properties;
using AlvoZo.UI.Tools.Camera;
using AlvoZo.Utils;
using AlvoZo.UI.Tools.Measurement;
using AlvoZo.UI.Tools.Objects;
using AlvoZo.UI.Tools.VectorData;
using DevExpress.XtraEditors;
using Shared.Core;
using Shared.Core.Common;
using Shared.Formats.Panorama;
using Shared.UI;
using Shared.UpdateClient;
using AlvoZo.UI.Controls;
using AlvoZo.UI.Tools;
using AlvoZo.XML.Applications;
using System.Collections.Generic;
using Shared.UI.Forms;
using Point = System.Drawing.Point;
using AlvoZo.UI.Forms;

namespace AlvoZo.UI.Forms
{
	public partial class AlvoZoForm : XtraForm, IUpdateListener
	{
		/// <summary>
		/// Refreshes bar items from engine state. bUpdateSettingsState covers camera, display,
		/// panorama and transparency items, but only once _bCalleToInitialized is set.
		/// bUpdateToolState sets each tool button's Down from its dock panel. Any exception is
		/// logged and shown in a dialog.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void UpdateUi(bool bUpdateSettingsState, bool bUpdateToolState)
		{
			// Re-entrancy guard: setting Down or EditValue below may raise item events, and a call
			// to UpdateUi made while one is running returns at once.
			if (_bUpdating)
				return;

			_bUpdating = true;

			try
			{
				if (bUpdateSettingsState && _bCalleToInitialized)
				{
					// The perspective mode is read once for each button and compared against a
					// different projection constant each time.
					_barBtnCameraPerspective.Down = AlvoZoNET.GetMode((int)CameraMode.Perspective) == AlvoZoNET.PM_PERSPECTIVE;
					_barBtnCameraBird.Down = AlvoZoNET.GetMode((int)CameraMode.Perspective) == AlvoZoNET.PM_ORTHO_BIRD;
					_barBtnCameraOrtho.Down = AlvoZoNET.GetMode((int)CameraMode.Perspective) == AlvoZoNET.PM_ORTHO_CAD;
					_barBtnControls.Down = _ctrlCalleTo.CameraControlsVisible;
					_barBtnFrustum.Down = AlvoZoNET.IsVisible((int)VisibilityObject.Frustum) == 1;

					_barTrackCameraRange.EditValue = Convert.ToInt32(AlvoZoNET.GetFactor((int)FactorVariable.CameraMoveSpeed));
					// The zoom speed factor is scaled by 100 for the integer track, so 0.25
					// becomes 25; Convert.ToInt32 rounds to the nearest integer.
					_barTrackCameraZoom.EditValue = Convert.ToInt32(AlvoZoNET.GetFactor((int)FactorVariable.CameraZoomSpeed) * 100);

					_barBtnPanoramaOcclusion.Down = AlvoZoNET.GetMode((int)BoolVariable.PanoramaOcclusion) == 1;
					_barBtnCloud.Down = AlvoZoNET.IsVisible((int)VisibilityObject.Pointcloud) > 0;
					_barBtnPanorama.Down = AlvoZoNET.IsVisible((int)VisibilityObject.Panorama) > 0;
					_barBtnMesh.Down = AlvoZoNET.IsVisible((int)VisibilityObject.Mesh) > 0;
					_barBtnTimestamp.Down = AlvoZoNET.IsVisible((int)VisibilityObject.Timestamps) > 0;
					_barBtnCompass.Down = AlvoZoNET.IsVisible((int)VisibilityObject.Compass) > 0;
					_barBtnAddress.Down = _ctrlCalleTo.AddressInfo.Visible;
					_barTrackTextSize.EditValue = (AlvoZoNET.GetFactor((int)FactorVariable.TextSize) * 100);
					var fValue = AlvoZoNET.GetFactor((int)FactorVariable.Contrast) * 100;
					// A value is written only when it lies inside the matching track control's
					// Minimum..Maximum range; otherwise the bar keeps its old value. Contrast and
					// brightness use a scale of 100, sharpness a scale of 10000, so 0.0035 becomes
					// 35.
					if (fValue >= _trackContrast.Minimum && fValue <= _trackContrast.Maximum)
						_barTrackContrast.EditValue = Convert.ToInt32(fValue);
					fValue = AlvoZoNET.GetFactor((int)FactorVariable.Brightness) * 100;
					if (fValue >= _trackBrightness.Minimum && fValue <= _trackBrightness.Maximum)
						_barTrackBrightness.EditValue = Convert.ToInt32(fValue);
					fValue = AlvoZoNET.GetFactor((int)FactorVariable.Sharpness) * 10000;
					if (fValue >= _trackSharpness.Minimum && fValue <= _trackSharpness.Maximum)
						_barTrackSharpness.EditValue = Convert.ToInt32(fValue);
					// The three transparency factors are scaled by 100 with no range check or
					// rounding, so 0.4 gives 40.0.
					fValue = AlvoZoNET.GetFactor((int)FactorVariable.PointCloudTransparency);
					_barTrackCloudTransparency.EditValue = fValue * 100;
					fValue = AlvoZoNET.GetFactor((int)FactorVariable.PanoramaTransparency);
					_barTrackPanoramaTransparency.EditValue = fValue * 100;
					fValue = AlvoZoNET.GetFactor((int)FactorVariable.RasterTransparency);
					_barTrackRasterTransparency.EditValue = fValue * 100;

					// The loop further down sets these same panorama items again, and its rule is
					// the one that stands when the method ends.
					foreach (BarItemLink link in _barPanorama.ItemLinks)
					{
						link.Item.Enabled = AlvoZoNET.GetCurrentPanoramaImageIndex() > 0;
					}

					_barBtnTopmost.Down = TopMost;

					// The streaming and online labels are shown only while a model is loaded.
					_barLblStreaming.Visibility = AlvoZoNET.IsModelLoaded() > 0 ? BarItemVisibility.Always : BarItemVisibility.Never;
					_barLblOnline.Visibility = AlvoZoNET.IsModelLoaded() > 0 ? BarItemVisibility.Always : BarItemVisibility.Never;

					// With no model loaded, every item on the location, display, camera and
					// transparency bars is disabled.
					foreach (BarItemLink link in _barLocation.ItemLinks)
						link.Item.Enabled = (AlvoZoNET.IsModelLoaded() > 0);
					foreach (BarItemLink link in _barDisplay.ItemLinks)
						link.Item.Enabled = (AlvoZoNET.IsModelLoaded() > 0);
					foreach (BarItemLink link in _barCamera.ItemLinks)
						link.Item.Enabled = (AlvoZoNET.IsModelLoaded() > 0);
					// Final rule for the panorama bar: items are enabled only with a model loaded
					// and a current image index of zero or more.
					foreach (BarItemLink link in _barPanorama.ItemLinks)
						link.Item.Enabled = (AlvoZoNET.IsModelLoaded() > 0 && AlvoZoNET.GetCurrentPanoramaImageIndex() >= 0);
					foreach (BarItemLink link in _barTransparency.ItemLinks)
						link.Item.Enabled = (AlvoZoNET.IsModelLoaded() > 0);
				}

				if (bUpdateToolState)
				{
					foreach (BarItemLink link in _barTools.ItemLinks)
					{
						// Only items carrying a Tag are treated as tool buttons; AddDockTool
						// stores the button's DockPanel there.
						if (link.Item.Tag != null)
						{
							BarButtonItem buttonItem = (BarButtonItem)link.Item;
							DockPanel dockPanel = (DockPanel)buttonItem.Tag;

							// A panel that is shown or auto-hidden counts as selected; only Hidden
							// leaves the button up.
							bool bSelected = dockPanel.Visibility != DockVisibility.Hidden;
							buttonItem.Down = bSelected;
						}
					}
				}
			}
			catch (Exception ex)
			{
				LogManager.GetLogger(GetType()).Error(ex.Message, ex);
				TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
			}
			finally
			{
				// Cleared in finally so that an exception cannot leave every later refresh
				// blocked.
				_bUpdating = false;
			}
		}

		/// <summary>
		/// Creates a hidden dock panel for a tool and records a factory for its control, so the
		/// control itself is built later. The toolbar button, when given, is linked to the panel
		/// through its Tag.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void AddDockTool<TControl>(ETool key, Func<TControl> createControl, Action<TemplateToolControl> initControl, DockingStyle style, BarButtonItem item, bool bIsTool = true)
			where TControl : TemplateToolControl
		{
			DockPanel pnlDock = _mgrDock.AddPanel(style);

			// The ID is the MD5 hash of the control type's full name, so it is the same on every
			// run for a given control type. Two tools using the same control type would get the
			// same ID.
			pnlDock.ID = new Guid(CoreTools.GetMD5HashAsBytes(typeof(TControl).FullName));
			pnlDock.Visibility = DockVisibility.Hidden;

			// Every control built by the factory has its FilesDropped event routed to the form, so
			// files dropped on any tool are handled in one place.
			// The control is made through CacheToolControl, which puts it into the panel when the
			// panel is first shown and registers it among the tools.
			Func<TemplateToolControl> cacheControl = CacheToolControl(pnlDock, key, createControl, item, bIsTool);
			TemplateToolControl FactoryMethod() { TemplateToolControl control = cacheControl(); control.FilesDropped += OnDragDrop; return control; }

			// Dictionary.Add throws on a duplicate key, so each ETool can be registered only once.
			_dictToolFactories.Add(key, (FactoryMethod, initControl));
			pnlDock.VisibilityChanged += OnDockToolVisibilityChanged;

			if (item != null)
			{
				item.Tag = pnlDock;
			}
		}

		/// <summary>
		/// Creates and starts the timer only if none exists, so repeated calls leave a single timer
		/// running. The 180000 ms interval is three minutes.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void StartAutoSaveTimer()
		{
			if (_timerAutoSave == null)
			{
				_timerAutoSave = new System.Windows.Forms.Timer();
				_timerAutoSave.Tick += OnAutoSaveTimerTick;
				_timerAutoSave.Interval = 180000;
				_timerAutoSave.Start();
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void StopAutoSaveTimer()
		{
			// Dropping the reference lets a later StartAutoSaveTimer create a fresh timer.
			if (_timerAutoSave != null)
			{
				_timerAutoSave.Stop();
				_timerAutoSave = null;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnAutoSaveTimerTick(object sender, EventArgs e)
		{
			// Skips the save when there is no project or when it is the default project. The tool
			// list is passed so the tools' state can be saved with the project.
			if (TemplateToolControl.Project != null && !TemplateToolControl.Project.IsDefault)
				ProjectHelper.AutoSave(TemplateToolControl.Project, _listTools);
		}

		/// <summary>
		/// Handles shortcuts only while a model is loaded. Checks run in order and the first match
		/// returns true. Anything unmatched, or any exception after it has been logged and shown,
		/// falls through to the base handling.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			try
			{
				if (AlvoZoNET.IsModelLoaded() <= 0)
					return false;

				// Each of these may be null, so every shortcut that uses a tool also checks that
				// the tool is not null.
				VectorDataForm vectorDataForm = GetToolControl<VectorDataForm>(ETool.Vector, false, true);
				ObjectsForm objectsForm = GetToolControl<ObjectsForm>(ETool.Objects, false, true);
				MeasurementForm measurementForm = GetToolControl<MeasurementForm>(ETool.Measurement, false, true);

				if (keyData == (Keys.S | Keys.Control))
				{
					OnExportScreenshotBtnClick(this, new ItemClickEventArgs(_barBtnScreenshot, null));
					return true;
				}

				if (keyData == (Keys.P | Keys.Control))
				{
					OnPrintBtnClick(this, new ItemClickEventArgs(_barBtnPrint, null));
					return true;
				}

				// Matches both the numeric keypad and the main keyboard plus and minus keys.
				if (keyData == (Keys.Add | Keys.Control) || keyData == (Keys.Oemplus | Keys.Control))
				{
					OnDisplayToolbarBtnClick(this, new ItemClickEventArgs(_barBtnIncreasePointSize, null));
					return true;
				}

				if (keyData == (Keys.Subtract | Keys.Control) || keyData == (Keys.OemMinus | Keys.Control))
				{
					OnDisplayToolbarBtnClick(this, new ItemClickEventArgs(_barBtnDecreasePointSize, null));
					return true;
				}

				AlvoZoSettings settings = AlvoZoSettings.GetInstance();

				// 0x00020000 is Keys.Control. The configured shortcuts are stored as plain keys
				// and fire only with Ctrl held, so a setting of Keys.R matches Ctrl+R.
				if ((int)keyData == (0x00020000 | (int)settings.RefreshVectorDataShortcut) && vectorDataForm != null)
				{
					vectorDataForm.RefreshFeatures();
					return true;
				}

				if ((int)keyData == (0x00020000 | (int)settings.NextPanoramicImageShortcut))
				{
					var currentIndex = AlvoZoNET.GetCurrentPanoramaImageIndex();
					int newIndex;
					// Grouped stepping applies only when neither the view nor the merge argument
					// was given, duorama is enabled and positioned as merged, and the sphere type
					// is dual fish-eye.
					if (!_dicArgs.ContainsKey(global::Shared.Core.Constants.strArgView) && !_dicArgs.ContainsKey(global::Shared.Core.Constants.strArgMerge)
						&& TemplateToolControl.Project.DuoramaPositionAsMerged && TemplateToolControl.Project.DuoramaEnabled
						&& AlvoZoNET.GetPanoramaSphereType() == Convert.ToInt32(PanoramaMetaData.SphereType.DUAL_FISH_EYE))
					{
						var step = TemplateToolControl.Project.NextPanoramaStep;
						newIndex = currentIndex;
						var groupIndexes = new List<int>();
						// Each step records the neighbour of the current index and advances by
						// one. It advances once more if the new index is a recorded neighbour, so
						// paired images count as one step. Example: step 1, current 4, neighbour
						// of 4 is 5: the index goes to 5, then 5 is in the group, so the result is
						// 6.
						for (var i = 0; i < step; i++)
						{
							var groupedIndex = AlvoZoNET.GetPanoramaImageNeighbour1Index(newIndex);
							newIndex++;
							groupIndexes.Add(groupedIndex);
							if (groupIndexes.Contains(newIndex))
								newIndex++;
						}
					}
					else
					{
						newIndex = currentIndex + TemplateToolControl.Project.NextPanoramaStep;
					}

					// Clamped to the last panorama only; the lower bound is not checked on this
					// path.
					if (newIndex > AlvoZoNET.GetModelPanoramaCount() - 1)
						newIndex = AlvoZoNET.GetModelPanoramaCount() - 1;
					AlvoZoNET.SetCurrentPanoramaImageIndex(newIndex, 0);
					return true;
				}

				if ((int)keyData == (0x00020000 | (int)settings.PreviousPanoramicImageShortcut))
				{
					var currentIndex = AlvoZoNET.GetCurrentPanoramaImageIndex();
					int newIndex;
					if (!_dicArgs.ContainsKey(global::Shared.Core.Constants.strArgView) && !_dicArgs.ContainsKey(global::Shared.Core.Constants.strArgMerge)
						&& TemplateToolControl.Project.DuoramaPositionAsMerged && TemplateToolControl.Project.DuoramaEnabled
						&& AlvoZoNET.GetPanoramaSphereType() == Convert.ToInt32(PanoramaMetaData.SphereType.DUAL_FISH_EYE))
					{
						var step = TemplateToolControl.Project.PreviousPanoramaStep;
						newIndex = currentIndex;
						var groupIndexes = new List<int>();
						// The mirror of the forward walk: the index moves down by one and skips a
						// recorded neighbour. Example: step 1, current 6, neighbour of 6 is 5: the
						// index goes to 5, which is in the group, so the result is 4.
						for (var i = 0; i < step; i++)
						{
							var groupedIndex = AlvoZoNET.GetPanoramaImageNeighbour1Index(newIndex);
							newIndex--;
							groupIndexes.Add(groupedIndex);
							if (groupIndexes.Contains(newIndex))
								newIndex--;
						}
					}
					else
					{
						newIndex = currentIndex - TemplateToolControl.Project.PreviousPanoramaStep;
					}

					// Clamped to the first panorama so a step past the start lands on index 0.
					if (newIndex < 0)
						newIndex = 0;
					AlvoZoNET.SetCurrentPanoramaImageIndex(newIndex, 0);
					return true;
				}

				if ((int)keyData == (0x00020000 | (int)settings.ExitPanoramicImageModeShortcut))
				{
					AlvoZoNET.ExitPanoramaMode();
					return true;
				}

				if ((int)keyData == (0x00020000 | (int)settings.StartMeasurementShortcut) && measurementForm != null)
				{
					measurementForm.StartMeasurement(settings.StartMeasurementType, false);
					return true;
				}

				if ((int)keyData == (0x00020000 | (int)settings.StartFlashMeasurementShortcut) && measurementForm != null)
				{
					measurementForm.StartMeasurement(settings.StartFlashMeasurementType, true);
					return true;
				}

				if ((int)keyData == (0x00020000 | (int)settings.CreateObjectShortcut) && objectsForm != null)
				{
					objectsForm.CreateObject(settings.CreateObjectType, settings.CreateObjectPosition);
					return true;
				}

				if ((int)keyData == (0x00020000 | (int)settings.RepeatMeasurementShortcut) && measurementForm != null)
				{
					measurementForm.RepeatMeasurement();
					return true;
				}

				if ((int)keyData == (0x00020000 | (int)settings.RepeatObjectShortcut) && objectsForm != null)
				{
					objectsForm.RepeatObject();
					return true;
				}

				if ((int)keyData == (0x00020000 | (int)settings.CreateFeatureShortcut) && vectorDataForm != null)
				{
					vectorDataForm.CreateFeature(settings.CreateFeatureType);
					return true;
				}

				if ((int)keyData == (0x00020000 | (int)settings.RepeatFeatureShortcut) && vectorDataForm != null)
				{
					vectorDataForm.RepeatFeature();
					return true;
				}

				if ((int)keyData == (0x00020000 | (int)settings.ScreenshotShortcut) && AlvoZoNET.IsModelLoaded() > 0)
				{
					// Any earlier registration of the handler is removed before it is added again.
					// The toast in OnScreenshotSaved is marshalled to the UI thread with BeginInvoke.
					ScreenshotHelper.OperationFinished -= OnScreenshotSaved;
					ScreenshotHelper.OperationFinished += OnScreenshotSaved;
					ScreenshotHelper.SaveScreenshot(ScreenshotHelper.ScreenshotSaveMode.ToClipboard, null,
						System.Drawing.Imaging.ImageFormat.Png, 0, 0, 100);
					return true;
				}

				if (vectorDataForm != null)
				{
					// These dictionaries are keyed by the full keyData, modifiers included, and
					// are checked last, so a configured shortcut above wins over a layer or
					// feature selector with the same keys.
					if (_dicFeatureLayerSelectors.ContainsKey(keyData))
					{
						int iIndex = _dicFeatureLayerSelectors[keyData];
						vectorDataForm.SelectLayer(iIndex);
						return true;
					}

					if (_dicFeatureCreationSelectors.ContainsKey(keyData))
					{
						int iFeature = _dicFeatureCreationSelectors[keyData];
						vectorDataForm.CreateFeature(iFeature);
						return true;
					}
				}
			}
			catch (Exception ex)
			{
				LogManager.GetLogger(GetType()).Error(ex.Message, ex);
				TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
			}

			// Unmatched keys go to the standard handling, for example menus and focused controls.
			return base.ProcessCmdKey(ref msg, keyData);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnInitializationComplete()
		{
			// Without a handle BeginInvoke cannot post to the UI thread, so the call is dropped.
			if (!IsHandleCreated)
				return;

			// With the 3D view up, the start-up runs: saved view, licence dialogs, command line.
			// As in LoadProject, the tools not made yet are made first, so each gets the events of
			// the model that the start-up loads.
			BeginInvoke((MethodInvoker)delegate
			{
				// The cast to ETool? makes FirstOrDefault return null on an empty dictionary,
				// which ends the loop. The loop ends only if GetToolControl(et, true, true)
				// removes the factory it uses; otherwise the same key would come back forever.
				while (_dictToolFactories.Keys.Select(x => (ETool?)x).FirstOrDefault() is ETool et)
					GetToolControl(et, true, true);
				AlvoZo_Shown(this, EventArgs.Empty);
			});
		}

		/// <summary>
		/// Re-enables the form after a failed start-up, posting itself to the UI thread when called
		/// from another thread.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnInitializationFailed()
		{
			if (!IsHandleCreated)
				return;

			if (InvokeRequired)
			{
				BeginInvoke((MethodInvoker)OnInitializationFailed);
				return;
			}

			Enabled = true;
		}

		/// <summary>
		/// Enables the panorama bar when the engine enters panorama mode. The project's step sizes
		/// are raised to at least 1 so that the next and previous shortcuts always move.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnPanoramaModeEntered(int iParam, int bExternal)
		{
			if (!IsHandleCreated)
				return;

			if (InvokeRequired)
			{
				BeginInvoke((MethodInvoker)delegate
				{
					OnPanoramaModeEntered(iParam, bExternal);
				});
				return;
			}

			try
			{
				foreach (BarItemLink link in _barPanorama.ItemLinks)
					link.Item.Enabled = true;

				if (TemplateToolControl.Project.PreviousPanoramaStep < 1)
					TemplateToolControl.Project.PreviousPanoramaStep = 1;

				if (TemplateToolControl.Project.NextPanoramaStep < 1)
					TemplateToolControl.Project.NextPanoramaStep = 1;
			}
			catch (Exception ex)
			{
				LogManager.GetLogger(GetType()).Error(ex.Message, ex);
				TemplateMessageBox.ShowDialog(this, Resources.strError, ex.Message, SystemIcons.Error);
			}
		}

		/// <summary>
		/// Disables every panorama bar item when the engine leaves panorama mode.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnPanoramaModeLeft()
		{
			if (!IsHandleCreated)
				return;

			if (InvokeRequired)
			{
				BeginInvoke((MethodInvoker)OnPanoramaModeLeft);
				return;
			}

			try
			{
				foreach (BarItemLink link in _barPanorama.ItemLinks)
					link.Item.Enabled = false;
			}
			catch (Exception ex)
			{
				LogManager.GetLogger(GetType()).Error(ex.Message, ex);
				TemplateMessageBox.ShowDialog(this, Resources.strError, ex.Message, SystemIcons.Error);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnApplicationContextMenuRequested()
		{
			if (!IsHandleCreated)
				return;

			if (InvokeRequired)
			{
				BeginInvoke((MethodInvoker)OnApplicationContextMenuRequested);
				return;
			}

			// The application menu opens at the current mouse position.
			_pmApplication.ShowPopup(Cursor.Position);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnApplicationMenuBeforePopup(object sender, CancelEventArgs e)
		{
			try
			{
				// Closing a model is offered only inside the default project. Saving needs either
				// a loaded model or a non-default project.
				_barBtnModelProperties.Enabled = AlvoZoNET.IsModelLoaded() > 0;
				_barBtnCloseModel.Enabled = AlvoZoNET.IsModelLoaded() > 0 && TemplateToolControl.Project.IsDefault;
				_barBtnProjectProperties.Enabled = !TemplateToolControl.Project.IsDefault;
				_barBtnSaveProject.Enabled = AlvoZoNET.IsModelLoaded() > 0 || !TemplateToolControl.Project.IsDefault;
				_barBtnCloseProject.Enabled = !TemplateToolControl.Project.IsDefault;
			}
			catch (Exception ex)
			{
				LogManager.GetLogger(GetType()).Error(ex.Message, ex);
				TemplateMessageBox.ShowDialog(this, Resources.strError, ex.Message, SystemIcons.Error);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnSettingsChanged()
		{
			if (!IsHandleCreated)
				return;

			if (InvokeRequired)
			{
				BeginInvoke((MethodInvoker)OnSettingsChanged);
				return;
			}

			// Refreshes only the settings part; tool buttons are left as they are.
			UpdateUi(true, false);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnModelLoadedNotificationDone()
		{
			try
			{
				// Tells the engine to go on loading. Any exception is swallowed, and it breaks
				// into the debugger only when one is attached.
				AlvoZoNET.CommenceLoading();
			}
			catch (Exception)
			{
				if (Debugger.IsAttached)
					Debugger.Break();
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnModelLoading()
		{
			if (InvokeRequired)
			{
				this.BeginInvoke(OnModelLoading);
				return;
			}

			// The wait form is shown only once, even if loading is reported again while it is
			// still visible; the taskbar button shows indeterminate progress.
			if (_mgrSplash.IsSplashFormVisible)
				return;

			_mgrSplash.ShowWaitForm();
			_mgrSplash.SetWaitFormCaption(Resources.strPleaseWait);
			_mgrSplash.SetWaitFormDescription(Resources.strLoading);
			_mgrTaskbar.ProgressMode = TaskbarButtonProgressMode.Indeterminate;
		}
	}
}
