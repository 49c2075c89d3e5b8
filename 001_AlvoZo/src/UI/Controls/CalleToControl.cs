/*
 * A WinForms user control that hosts a render panel, whose window handle is passed to
 * AlvoZoNET.Initialize, together with ten camera buttons and a top flyout for notification bars.
 * Pressing a camera button calls StartInput, which begins external input on AlvoZoNET and starts a
 * 25 ms timer. Each tick sends one fixed camera step and requests a render, until MouseUp calls
 * StopInput. AlvoZoNET's ModelLoaded and ModelClosed events enable or disable the buttons on the
 * UI thread. Two notification setters share _notificationBarTop, and the flyout's Hidden handler
 * detaches the bar and clears that field.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using DevExpress.Utils;
using Shared.UI;
using Shared.UI.Controls;
using Shared.UI.Forms;
using AlvoZo.NET;
using AlvoZo.Properties;
using AlvoZo.UI.Forms;
using AlvoZo.XML.Projects;
using log4net;

namespace AlvoZo.UI.Controls {
	/// <summary>
	/// Raises Process Command Key
	/// </summary>
	public delegate bool ProcessCmdKeyEventCallback(object msg, Keys keyData);

	public partial class CalleToControl : DevExpress.XtraEditors.XtraUserControl {
		/// <summary>
		/// Selects the single axis the input timer changes on each tick; only one mode is active at
		/// a time.
		/// </summary>
		private enum InputMode {
			RotateUp, RotateDown, RotateLeft, RotateRight, MoveLeft, MoveRight, MoveUp, MoveDown, MoveForward, MoveBackward
		}
		
		private AlvoZoProject			_project				= null;

		/// <summary>
		/// Multicast list that the ProcessCmdKeyEvent accessors update with a compare-and-swap
		/// loop.
		/// </summary>
		private ProcessCmdKeyEventCallback	_eProcessCmdKeyEvent	= null;

		private bool _bCameraControlsVisible = false;
		/// <summary>
		/// The bar currently shown in the top flyout, or null when there is none; both notification
		/// setters replace it and OnTopFlyoutPanelHidden clears it.
		/// </summary>
		private TemplateNotificationBar _notificationBarTop = null;
		
		/// <summary>
		/// Read on every input tick and set by StartInput.
		/// </summary>
		private InputMode _inputMode = InputMode.MoveForward;
		/// <summary>
		/// Started when an immediate bar is shown and stopped on its first tick, so an immediate
		/// bar is hidden after about 3000 ms.
		/// </summary>
		private readonly Timer _timerNotification;
		private readonly Timer _timerInput;
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public CalleToControl() : base() {
			InitializeComponent();
			
			// Holding a button repeats input every 25 ms, which gives about 40 camera steps per
			// second.
			_timerInput = new Timer();
			_timerInput.Interval = 25;
			_timerInput.Tick += OnInputTimerTick;
			
			_timerNotification = new Timer();
			_timerNotification.Interval = 3000;
			_timerNotification.Tick += OnNotificationTimerTick;
			
			// The handlers check InvokeRequired, so they work on whichever thread raises these
			// events.
			AlvoZoNET.ModelLoaded += OnModelLoaded;
			AlvoZoNET.ModelClosed += OnModelClosed;
			AlvoZoNET.InitializationFailed += OnInitializationFailed;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override bool ProcessCmdKey(ref Message msg, Keys keyData) {
			if (_eProcessCmdKeyEvent != null) {
				try {
					// Each subscriber is invoked separately, so one that throws does not stop the
					// rest from seeing the key. The first subscriber to return true ends the loop
					// and the key is reported as handled. msg is boxed, so subscribers get a copy
					// and cannot change the Message the base class sees.
					foreach (Delegate del in _eProcessCmdKeyEvent.GetInvocationList()) {
						try {
							bool bHandled = (bool) del.DynamicInvoke(msg, keyData);
							if (bHandled) {
								return true;
							}
						} catch (Exception) {
							if (Debugger.IsAttached) {
								Debugger.Break();
							}
						}
					}
				} catch (Exception) {
				}
			}
			// Reached when no subscriber returned true, including when every subscriber threw.
			return base.ProcessCmdKey(ref msg, keyData);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void StartInput(InputMode mode) {
			// Stopping first halts the timer and ends any earlier external input before the new
			// mode takes over, so presses never overlap.
			StopInput();
			try {
				AlvoZoNET.BeginExternalInput();
				_inputMode = mode;
				_timerInput.Start();
			} catch (Exception ex) {
				LogManager.GetLogger(GetType()).Error(ex.Message, ex);
				TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void StopInput() {
			try {
				_timerInput.Stop();
				AlvoZoNET.EndExternalInput();
			} catch (Exception ex) {
				LogManager.GetLogger(GetType()).Error(ex.Message, ex);
				TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
			}
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnInputTimerTick(object sender, EventArgs e) {
			try {
				// Each tick moves one axis by 0.3 or rotates by 0.5. Holding MoveForward for one
				// second gives about 40 ticks, so dz adds up to roughly 12 in total.
				const float INPUT_SPEED = 0.3f;
				const float ROTATION_SPEED = 0.5f;
				
				float	dx = 0.0f, dy = 0.0f, dz = 0.0f;
				float	rx = 0.0f, ry = 0.0f;
				
				// MoveLeft gives a positive dx and MoveRight a negative one; only one of the five
				// values is non-zero on any tick.
				switch (_inputMode) {
					case InputMode.MoveBackward:	dz -= INPUT_SPEED;    break;
					case InputMode.MoveUp:			dy += INPUT_SPEED;    break;
					case InputMode.MoveDown:		dy -= INPUT_SPEED;    break;
					case InputMode.MoveForward:		dz += INPUT_SPEED;    break;
					case InputMode.MoveLeft:		dx += INPUT_SPEED;    break;
					case InputMode.MoveRight:		dx -= INPUT_SPEED;    break;
					case InputMode.RotateUp:		rx += ROTATION_SPEED; break;
					case InputMode.RotateDown:		rx -= ROTATION_SPEED; break;
					case InputMode.RotateLeft:		ry += ROTATION_SPEED; break;
					case InputMode.RotateRight:		ry -= ROTATION_SPEED; break;
				}
				
				// The arguments go in the order ry, rx, dz, dy, dx, which differs from the order
				// they are declared in above.
				AlvoZoNET.ModifyCamera(ry, rx, dz, dy, dx);
				AlvoZoNET.RequestRender();
			} catch (Exception ex) {
				LogManager.GetLogger(GetType()).Error(ex.Message, ex);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnNotificationTimerTick(object sender, EventArgs e) {
			try {
				// Only an immediate bar is hidden here; a plain bar stays until it is replaced or
				// set to null.
				if (_notificationBarTop != null && _notificationBarTop.IsImmediate) {
					_pnlFlyoutTop.HidePopup();
				}
				// Stopped on every tick, so each Start gives a single tick.
				_timerNotification.Stop();
			} catch (Exception ex) {
				LogManager.GetLogger(GetType()).Error(ex.Message, ex);
			}
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Initialize() {
			// Both handles are passed to AlvoZoNET.Initialize, so this must run after the handle
			// exists and the control sits on a form; calling it from the constructor throws.
			if (!IsHandleCreated || ParentForm == null) {
				throw new Exception(Resources.strControlInitializationError);
			}
			
			if (this.IsDesignMode()) {
				return;
			}
			
			// A return value of 0 counts as failure; any non-zero code is accepted.
			int nErrorCode = AlvoZoNET.Initialize(_pnlCalleTo.Handle, ParentForm.Handle);
			if (nErrorCode == 0) {
				throw new Exception(Resources.strInitializationError);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnTopFlyoutContentSizeChanged(object sender, EventArgs e) {
			try {
				// Keeps the flyout content as tall as the hosted bar, which is docked to its top.
				var ctrl = (TemplateNotificationBar) sender;
				_flyTop.Height = ctrl.Height;
			} catch (Exception) {
				if (Debugger.IsAttached) {
					Debugger.Break();
				}
			}
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnRenderPanelResize(object sender, EventArgs e) {
			if (this.IsDesignMode()) {
				return;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnCameraControlMouseDown(object sender, MouseEventArgs e) {
			try {
				// sender is compared by reference with each button field; a sender that matches
				// none starts nothing.
				if (sender == _btnMoveUp)			StartInput(InputMode.MoveUp);
				else if (sender == _btnMoveDown)	StartInput(InputMode.MoveDown);
				else if (sender == _btnMoveBack)	StartInput(InputMode.MoveBackward);
				else if (sender == _btnMoveForward)	StartInput(InputMode.MoveForward);
				else if (sender == _btnMoveLeft)	StartInput(InputMode.MoveLeft);
				else if (sender == _btnMoveRight)	StartInput(InputMode.MoveRight);
				else if (sender == _btnRotateUp)	StartInput(InputMode.RotateUp);
				else if (sender == _btnRotateDown)	StartInput(InputMode.RotateDown);
				else if (sender == _btnRotateLeft)	StartInput(InputMode.RotateLeft);
				else if (sender == _btnRotateRight)	StartInput(InputMode.RotateRight);
			} catch (Exception ex) {
				LogManager.GetLogger(GetType()).Error(ex.Message, ex);
				TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnCameraControlMouseUp(object sender, MouseEventArgs e) {
			// Releasing any button stops input, whichever button was pressed.
			StopInput();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnModelLoaded() {
			if (InvokeRequired) {
				// BeginInvoke queues this same handler on the UI thread and returns at once.
				BeginInvoke(new MethodInvoker(OnModelLoaded));
			} else {
				_btnMoveBack.Enabled = _btnMoveForward.Enabled = _btnMoveLeft.Enabled = _btnMoveRight.Enabled = _btnMoveUp.Enabled = _btnMoveDown.Enabled = _btnRotateDown.Enabled = _btnRotateLeft.Enabled = _btnRotateRight.Enabled = _btnRotateUp.Enabled = true;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnModelClosed() {
			if (InvokeRequired) {
				BeginInvoke(new MethodInvoker(OnModelClosed));
			} else {
				_btnMoveBack.Enabled = _btnMoveForward.Enabled = _btnMoveLeft.Enabled = _btnMoveRight.Enabled = _btnMoveUp.Enabled = _btnMoveDown.Enabled = _btnRotateDown.Enabled = _btnRotateLeft.Enabled = _btnRotateRight.Enabled = _btnRotateUp.Enabled = false;
				
				// Setting null hides the flyout popup if a bar is currently shown.
				NotificationBar = null;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnInitializationFailed() {
			// BeginInvoke needs a window handle, so the failure is ignored while the control has
			// none.
			if (! IsHandleCreated) {
				return;
			}
			if (InvokeRequired) {
				BeginInvoke(new MethodInvoker(OnInitializationFailed));
			} else {
				var frm = new InitializationErrorForm();
				frm.ShowDialog(this);
			}
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnTopFlyoutPanelHidden(object sender, FlyoutPanelEventArgs e) {
			try {
				// Controls[0] is _flyTop, the only control added to the flyout. Its first child,
				// the bar added by a setter, is removed, and its SizeChanged handler is detached
				// so it no longer resizes the flyout.
				if (_pnlFlyoutTop.Controls[0].Controls.Count > 0) {
					_pnlFlyoutTop.Controls[0].Controls[0].SizeChanged -= OnTopFlyoutContentSizeChanged;
					_pnlFlyoutTop.Controls[0].Controls.RemoveAt(0);
				}
				if (_timerNotification.Enabled) {
					_timerNotification.Stop();
				}
				// Clearing the field here is what lets NotificationBar accept a new plain bar
				// afterwards.
				_notificationBarTop = null;
			} catch (Exception) {
				if (Debugger.IsAttached) {
					Debugger.Break();
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}

			try {
				// AlvoZoNET.Destroy runs on every Dispose call, whether disposing is true or
				// false.
				AlvoZoNET.Destroy();
			} catch (Exception ex) {
				LogManager.GetLogger(GetType()).Error(ex.Message, ex);
				if (Debugger.IsAttached) {
					Debugger.Break();
				}
			}
			
			base.Dispose(disposing);
		}

		#region Designer Code
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		private System.Windows.Forms.Panel _pnlCalleTo;
		private AddressInfoPanel _ctrlAddressInfo;
		
		private DevExpress.XtraEditors.SimpleButton _btnRotateUp;
		private DevExpress.XtraEditors.SimpleButton _btnRotateLeft;
		private DevExpress.XtraEditors.SimpleButton _btnRotateDown;
		private DevExpress.XtraEditors.SimpleButton _btnRotateRight;
		private DevExpress.XtraEditors.SimpleButton _btnMoveForward;
		private DevExpress.XtraEditors.SimpleButton _btnMoveLeft;
		private DevExpress.XtraEditors.SimpleButton _btnMoveBack;
		private DevExpress.XtraEditors.SimpleButton _btnMoveRight;
		private DevExpress.XtraEditors.SimpleButton _btnMoveDown;
		private DevExpress.XtraEditors.SimpleButton _btnMoveUp;

		private DevExpress.Utils.FlyoutPanel _pnlFlyoutTop;
		private DevExpress.Utils.FlyoutPanelControl _flyTop;
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CalleToControl));
			this._pnlCalleTo = new System.Windows.Forms.Panel();
			this._btnRotateUp = new DevExpress.XtraEditors.SimpleButton();
			this._btnRotateLeft = new DevExpress.XtraEditors.SimpleButton();
			this._btnRotateDown = new DevExpress.XtraEditors.SimpleButton();
			this._btnRotateRight = new DevExpress.XtraEditors.SimpleButton();
			this._btnMoveForward = new DevExpress.XtraEditors.SimpleButton();
			this._btnMoveLeft = new DevExpress.XtraEditors.SimpleButton();
			this._btnMoveBack = new DevExpress.XtraEditors.SimpleButton();
			this._btnMoveRight = new DevExpress.XtraEditors.SimpleButton();
			this._btnMoveDown = new DevExpress.XtraEditors.SimpleButton();
			this._btnMoveUp = new DevExpress.XtraEditors.SimpleButton();
			this._ctrlAddressInfo = new AlvoZo.UI.Controls.AddressInfoPanel();
			this._pnlFlyoutTop = new DevExpress.Utils.FlyoutPanel();
			this._flyTop = new DevExpress.Utils.FlyoutPanelControl();
			this._pnlCalleTo.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this._pnlFlyoutTop)).BeginInit();
			this._pnlFlyoutTop.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this._flyTop)).BeginInit();
			this.SuspendLayout();
			// 
			// _pnlCalleTo
			// 
			resources.ApplyResources(this._pnlCalleTo, "_pnlCalleTo");
			this._pnlCalleTo.Controls.Add(this._btnRotateUp);
			this._pnlCalleTo.Controls.Add(this._btnRotateLeft);
			this._pnlCalleTo.Controls.Add(this._btnRotateDown);
			this._pnlCalleTo.Controls.Add(this._btnRotateRight);
			this._pnlCalleTo.Controls.Add(this._btnMoveForward);
			this._pnlCalleTo.Controls.Add(this._btnMoveLeft);
			this._pnlCalleTo.Controls.Add(this._btnMoveBack);
			this._pnlCalleTo.Controls.Add(this._btnMoveRight);
			this._pnlCalleTo.Controls.Add(this._btnMoveDown);
			this._pnlCalleTo.Controls.Add(this._btnMoveUp);
			this._pnlCalleTo.Name = "_pnlCalleTo";
			this._pnlCalleTo.Resize += new System.EventHandler(this.OnRenderPanelResize);
			// 
			// _btnRotateUp
			// 
			this._btnRotateUp.AllowFocus = false;
			resources.ApplyResources(this._btnRotateUp, "_btnRotateUp");
			this._btnRotateUp.Cursor = System.Windows.Forms.Cursors.Hand;
			this._btnRotateUp.Image = ((System.Drawing.Image)(resources.GetObject("_btnRotateUp.Image")));
			this._btnRotateUp.Name = "_btnRotateUp";
			this._btnRotateUp.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnCameraControlMouseDown);
			this._btnRotateUp.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnCameraControlMouseUp);
			// 
			// _btnRotateLeft
			// 
			this._btnRotateLeft.AllowFocus = false;
			resources.ApplyResources(this._btnRotateLeft, "_btnRotateLeft");
			this._btnRotateLeft.Cursor = System.Windows.Forms.Cursors.Hand;
			this._btnRotateLeft.Image = ((System.Drawing.Image)(resources.GetObject("_btnRotateLeft.Image")));
			this._btnRotateLeft.Name = "_btnRotateLeft";
			this._btnRotateLeft.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnCameraControlMouseDown);
			this._btnRotateLeft.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnCameraControlMouseUp);
			// 
			// _btnRotateDown
			// 
			this._btnRotateDown.AllowFocus = false;
			resources.ApplyResources(this._btnRotateDown, "_btnRotateDown");
			this._btnRotateDown.Cursor = System.Windows.Forms.Cursors.Hand;
			this._btnRotateDown.Image = ((System.Drawing.Image)(resources.GetObject("_btnRotateDown.Image")));
			this._btnRotateDown.Name = "_btnRotateDown";
			this._btnRotateDown.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnCameraControlMouseDown);
			this._btnRotateDown.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnCameraControlMouseUp);
			// 
			// _btnRotateRight
			// 
			this._btnRotateRight.AllowFocus = false;
			resources.ApplyResources(this._btnRotateRight, "_btnRotateRight");
			this._btnRotateRight.Cursor = System.Windows.Forms.Cursors.Hand;
			this._btnRotateRight.Image = ((System.Drawing.Image)(resources.GetObject("_btnRotateRight.Image")));
			this._btnRotateRight.Name = "_btnRotateRight";
			this._btnRotateRight.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnCameraControlMouseDown);
			this._btnRotateRight.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnCameraControlMouseUp);
			// 
			// _btnMoveForward
			// 
			this._btnMoveForward.AllowFocus = false;
			resources.ApplyResources(this._btnMoveForward, "_btnMoveForward");
			this._btnMoveForward.Cursor = System.Windows.Forms.Cursors.Hand;
			this._btnMoveForward.Image = ((System.Drawing.Image)(resources.GetObject("_btnMoveForward.Image")));
			this._btnMoveForward.Name = "_btnMoveForward";
			this._btnMoveForward.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnCameraControlMouseDown);
			this._btnMoveForward.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnCameraControlMouseUp);
			// 
			// _btnMoveLeft
			// 
			this._btnMoveLeft.AllowFocus = false;
			resources.ApplyResources(this._btnMoveLeft, "_btnMoveLeft");
			this._btnMoveLeft.Cursor = System.Windows.Forms.Cursors.Hand;
			this._btnMoveLeft.Image = ((System.Drawing.Image)(resources.GetObject("_btnMoveLeft.Image")));
			this._btnMoveLeft.Name = "_btnMoveLeft";
			this._btnMoveLeft.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnCameraControlMouseDown);
			this._btnMoveLeft.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnCameraControlMouseUp);
			// 
			// _btnMoveBack
			// 
			this._btnMoveBack.AllowFocus = false;
			resources.ApplyResources(this._btnMoveBack, "_btnMoveBack");
			this._btnMoveBack.Cursor = System.Windows.Forms.Cursors.Hand;
			this._btnMoveBack.Image = ((System.Drawing.Image)(resources.GetObject("_btnMoveBack.Image")));
			this._btnMoveBack.Name = "_btnMoveBack";
			this._btnMoveBack.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnCameraControlMouseDown);
			this._btnMoveBack.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnCameraControlMouseUp);
			// 
			// _btnMoveRight
			// 
			this._btnMoveRight.AllowFocus = false;
			resources.ApplyResources(this._btnMoveRight, "_btnMoveRight");
			this._btnMoveRight.Cursor = System.Windows.Forms.Cursors.Hand;
			this._btnMoveRight.Image = ((System.Drawing.Image)(resources.GetObject("_btnMoveRight.Image")));
			this._btnMoveRight.Name = "_btnMoveRight";
			this._btnMoveRight.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnCameraControlMouseDown);
			this._btnMoveRight.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnCameraControlMouseUp);
			// 
			// _btnMoveDown
			// 
			this._btnMoveDown.AllowFocus = false;
			resources.ApplyResources(this._btnMoveDown, "_btnMoveDown");
			this._btnMoveDown.Cursor = System.Windows.Forms.Cursors.Hand;
			this._btnMoveDown.Image = ((System.Drawing.Image)(resources.GetObject("_btnMoveDown.Image")));
			this._btnMoveDown.Name = "_btnMoveDown";
			this._btnMoveDown.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnCameraControlMouseDown);
			this._btnMoveDown.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnCameraControlMouseUp);
			// 
			// _btnMoveUp
			// 
			this._btnMoveUp.AllowFocus = false;
			resources.ApplyResources(this._btnMoveUp, "_btnMoveUp");
			this._btnMoveUp.Cursor = System.Windows.Forms.Cursors.Hand;
			this._btnMoveUp.Image = ((System.Drawing.Image)(resources.GetObject("_btnMoveUp.Image")));
			this._btnMoveUp.Name = "_btnMoveUp";
			this._btnMoveUp.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnCameraControlMouseDown);
			this._btnMoveUp.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnCameraControlMouseUp);
			// 
			// _ctrlAddressInfo
			// 
			resources.ApplyResources(this._ctrlAddressInfo, "_ctrlAddressInfo");
			this._ctrlAddressInfo.Name = "_ctrlAddressInfo";
			// 
			// _pnlFlyoutTop
			// 
			this._pnlFlyoutTop.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("_pnlFlyoutTop.Appearance.BackColor")));
			this._pnlFlyoutTop.Appearance.Options.UseBackColor = true;
			resources.ApplyResources(this._pnlFlyoutTop, "_pnlFlyoutTop");
			this._pnlFlyoutTop.Controls.Add(this._flyTop);
			this._pnlFlyoutTop.Name = "_pnlFlyoutTop";
			this._pnlFlyoutTop.OptionsBeakPanel.BackColor = System.Drawing.SystemColors.Info;
			this._pnlFlyoutTop.OptionsBeakPanel.BorderColor = System.Drawing.SystemColors.Info;
			this._pnlFlyoutTop.OptionsBeakPanel.CloseOnOuterClick = false;
			this._pnlFlyoutTop.OwnerControl = this;
			this._pnlFlyoutTop.Hidden += new DevExpress.Utils.FlyoutPanelEventHandler(this.OnTopFlyoutPanelHidden);
			// 
			// _flyTop
			// 
			resources.ApplyResources(this._flyTop, "_flyTop");
			this._flyTop.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this._flyTop.FlyoutPanel = this._pnlFlyoutTop;
			this._flyTop.Name = "_flyTop";
			// 
			// CalleToControl
			// 
			this.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("CalleToControl.Appearance.Font")));
			this.Appearance.Options.UseFont = true;
			this.Controls.Add(this._pnlFlyoutTop);
			this.Controls.Add(this._ctrlAddressInfo);
			this.Controls.Add(this._pnlCalleTo);
			this.Name = "CalleToControl";
			resources.ApplyResources(this, "$this");
			this._pnlCalleTo.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this._pnlFlyoutTop)).EndInit();
			this._pnlFlyoutTop.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this._flyTop)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Client size of the panel whose handle Initialize passes to AlvoZoNET.
		/// </summary>
		public Size						 RenderingSize				{ [MethodImpl(MethodImplOptions.NoInlining)] get { return _pnlCalleTo.ClientSize; } }
		public Control					 RenderControl				{ [MethodImpl(MethodImplOptions.NoInlining)] get { return _pnlCalleTo; } }
		public AddressInfoPanel			 AddressInfo				{ [MethodImpl(MethodImplOptions.NoInlining)] get { return _ctrlAddressInfo; } }
		
		public AlvoZoProject		 Project					{ [MethodImpl(MethodImplOptions.NoInlining)] get { return _project; } [MethodImpl(MethodImplOptions.NoInlining)] set { _project = value; } }
		
		/// <summary>
		/// An immediate notification bar gets closed when adding a new notification bar; otherwise the new one is ignored
		/// </summary>
		public TemplateNotificationBar	 NotificationBar			{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return _notificationBarTop; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set {
				// Null hides the current bar. A non-null bar replaces an existing bar only if that
				// bar is immediate; otherwise the new value is dropped. Example: while a plain bar
				// is showing, a second plain bar is ignored, but while an immediate bar is
				// showing, that bar is hidden and the new one is shown.
				if (value == null) {
					if (_notificationBarTop == null) {
						return;
					}
					_pnlFlyoutTop.HidePopup();
				} else {
					if (_notificationBarTop != null) {
						if (_notificationBarTop.IsImmediate) {
							_pnlFlyoutTop.HidePopup(true);
						} else {
							return;
						}
					}
					
					_notificationBarTop = value;
					value.Left = value.Top = 0;
					// The bar is sized to the control's width, and docking it to the top then
					// keeps it stretched across the content panel.
					value.Width = Right - Left;
					
					_pnlFlyoutTop.Controls[0].Controls.Add(value);
					value.Dock = DockStyle.Top;
					value.SizeChanged += OnTopFlyoutContentSizeChanged;
					
					// No timer is started here, unlike in ImmediateNotificationBar.
					_pnlFlyoutTop.ShowPopup();
				}
			}
		}
		
		/// <summary>
		/// Another notification bar gets hidden immediately when adding a new notification bar
		/// </summary>
		public TemplateNotificationBar	 ImmediateNotificationBar	{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return _notificationBarTop; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set {
				if (value == null) {
					if (_notificationBarTop == null) {
						return;
					}
					_pnlFlyoutTop.HidePopup(true);
				} else {
					// Unlike NotificationBar, this setter hides and replaces any existing bar,
					// immediate or not.
					if (_notificationBarTop != null) {
						_pnlFlyoutTop.HidePopup(true);
					}
					
					_notificationBarTop = value;
					
					// Marking the bar immediate lets the notification timer hide it and lets a
					// later NotificationBar set replace it.
					_notificationBarTop.IsImmediate = true;
					value.Left = value.Top = 0;
					value.Width = Right - Left;
					
					_pnlFlyoutTop.Controls[0].Controls.Add(value);
					value.Dock = DockStyle.Top;
					value.SizeChanged += OnTopFlyoutContentSizeChanged;
					
					_pnlFlyoutTop.ShowPopup();
					// Started after ShowPopup, so the 3000 ms count begins once the bar is shown.
					_timerNotification.Start();
				}
			}
		}
		
		public event ProcessCmdKeyEventCallback ProcessCmdKeyEvent {
			[MethodImpl(MethodImplOptions.NoInlining)]
			add {
				// Combines with the current list and swaps it in only if no other thread changed
				// the field in the meantime; otherwise it retries with the newer value.
				ProcessCmdKeyEventCallback oldEvent;
				ProcessCmdKeyEventCallback newEvent = _eProcessCmdKeyEvent;
				do {
					oldEvent = newEvent;
					newEvent = (ProcessCmdKeyEventCallback) Delegate.Combine(oldEvent, value);
					newEvent = System.Threading.Interlocked.CompareExchange(ref _eProcessCmdKeyEvent, newEvent, oldEvent);
				} while (newEvent != oldEvent);
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			remove {
				// Same retry loop using Delegate.Remove; removing a delegate that is not
				// subscribed leaves the list unchanged.
				ProcessCmdKeyEventCallback oldEvent;
				ProcessCmdKeyEventCallback newEvent = _eProcessCmdKeyEvent;
				do {
					oldEvent = newEvent;
					newEvent = (ProcessCmdKeyEventCallback) Delegate.Remove(oldEvent, value);
					newEvent = System.Threading.Interlocked.CompareExchange(ref _eProcessCmdKeyEvent, newEvent, oldEvent);
				} while (newEvent != oldEvent);
			}
		}

		public bool CameraControlsVisible {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return _bCameraControlsVisible; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set {
				_bCameraControlsVisible = value;
				// Applies one value to all ten camera buttons.
				_btnRotateUp.Visible = _btnRotateRight.Visible = _btnRotateLeft.Visible = _btnRotateDown.Visible = _btnMoveForward.Visible = _btnMoveBack.Visible = _btnMoveLeft.Visible = _btnMoveRight.Visible = _btnMoveUp.Visible = _btnMoveDown.Visible = value;
			}
		}
	}
}
