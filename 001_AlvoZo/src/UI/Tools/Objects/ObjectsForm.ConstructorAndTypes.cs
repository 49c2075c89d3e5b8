using System;
using System.Windows.Forms;
using AlvoZo.XML.Tools;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using AlvoZo.NET;
using SlimMath;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using System.Drawing.Drawing2D;
using AlvoZo.UI.Tools.Map;
using Shared.UI.Wizard;
using DevExpress.XtraEditors.Repository;
using Shared.UI.Forms;
using AlvoZo.XML.Projects;
using DevExpress.XtraBars;
using log4net;
using AlvoZo.Shared;
using Shared.Geo;

namespace AlvoZo.UI.Tools.Objects
{
	public partial class ObjectsForm : TemplateToolControl
	{
		#region Constructors

		public ObjectsForm(MapForm formMap)
		{
			InitializeComponent();

			// Get objects
			_formMap = formMap;
			// Subscribed in the constructor, so map readiness is only observed if the map raises
			// the event after this form is created.
			_formMap.MapReady += OnMapReady;

			// Create settings
			_settings = new ObjectSettings(GetType().FullName);

			// Create notification bar
			_notificationBar = new ObjectsNotificationBar();

			// Set defaults
			_iLastType = 2;
			// Defaults used until the user picks a type or insert mode from the menus.
			_lastMode = AlvoZoProject.ObjectInsertMode.Multiple;

			// Add popup type buttons
			_pmType.AddItem(new DevExpress.XtraBars.BarButtonItem(_mgrBar, Properties.Resources.strObjectBox) { ButtonStyle = BarButtonStyle.Check });
			_pmType.AddItem(new DevExpress.XtraBars.BarButtonItem(_mgrBar, Properties.Resources.strObjectSphere) { ButtonStyle = BarButtonStyle.Check });
			_pmType.AddItem(new DevExpress.XtraBars.BarButtonItem(_mgrBar, Properties.Resources.strObjectCylinder) { ButtonStyle = BarButtonStyle.Check });
			_pmType.AddItem(new DevExpress.XtraBars.BarButtonItem(_mgrBar, Properties.Resources.strObjectTeapot) { ButtonStyle = BarButtonStyle.Check });
			_pmType.AddItem(new DevExpress.XtraBars.BarButtonItem(_mgrBar, Properties.Resources.strObjectStar) { ButtonStyle = BarButtonStyle.Check });
			_pmType.AddItem(new DevExpress.XtraBars.BarButtonItem(_mgrBar, Properties.Resources.strObjectTexturedBox) { ButtonStyle = BarButtonStyle.Check });

			// The licensed model entries are added only when the TALLAVEL feature is licensed, so
			// without it the menu holds just the six simple shapes.
			if(Program.LicenseClient.CheckFeature(FeatureConstants.TALLAVEL.GetHashCode().ToString(), false))
			{
				// Add mfg models
				_pmType.ItemLinks[_pmType.ItemLinks.Count - 1].BeginGroup = true;
				_pmType.AddItem(new DevExpress.XtraBars.BarButtonItem(_mgrBar, Properties.Resources.strObjectTallavelMfg15Old) { ButtonStyle = BarButtonStyle.Check });
				_pmType.AddItem(new DevExpress.XtraBars.BarButtonItem(_mgrBar, Properties.Resources.strObjectTallavelMfg15EtowerLeftOld) { ButtonStyle = BarButtonStyle.Check });
				_pmType.AddItem(new DevExpress.XtraBars.BarButtonItem(_mgrBar, Properties.Resources.strObjectTallavelMfg15EtowerRightOld) { ButtonStyle = BarButtonStyle.Check });
				_pmType.ItemLinks[_pmType.ItemLinks.Count - 1].BeginGroup = true;
				_pmType.AddItem(new DevExpress.XtraBars.BarButtonItem(_mgrBar, Properties.Resources.strObjectTallavelMfg15) { ButtonStyle = BarButtonStyle.Check });
				_pmType.AddItem(new DevExpress.XtraBars.BarButtonItem(_mgrBar, Properties.Resources.strObjectTallavelMfg15EtowerLeft) { ButtonStyle = BarButtonStyle.Check });
				_pmType.AddItem(new DevExpress.XtraBars.BarButtonItem(_mgrBar, Properties.Resources.strObjectTallavelMfg15EtowerRight) { ButtonStyle = BarButtonStyle.Check });
				_pmType.ItemLinks[_pmType.ItemLinks.Count - 1].BeginGroup = true;
				_pmType.AddItem(new DevExpress.XtraBars.BarButtonItem(_mgrBar, Properties.Resources.strObjectTallavelMfg15V2) { ButtonStyle = BarButtonStyle.Check });
				_pmType.AddItem(new DevExpress.XtraBars.BarButtonItem(_mgrBar, Properties.Resources.strObjectTallavelMfg15EtowerLeftV2) { ButtonStyle = BarButtonStyle.Check });
				_pmType.AddItem(new DevExpress.XtraBars.BarButtonItem(_mgrBar, Properties.Resources.strObjectTallavelMfg15EtowerRightV2) { ButtonStyle = BarButtonStyle.Check });
				_pmType.ItemLinks[_pmType.ItemLinks.Count - 1].BeginGroup = true;
				_pmType.AddItem(new DevExpress.XtraBars.BarButtonItem(_mgrBar, Properties.Resources.strObjectTallavelMfg15160) { ButtonStyle = BarButtonStyle.Check });
				_pmType.AddItem(new DevExpress.XtraBars.BarButtonItem(_mgrBar, Properties.Resources.strObjectTallavelMfg15160EtowerLeft) { ButtonStyle = BarButtonStyle.Check });
				_pmType.AddItem(new DevExpress.XtraBars.BarButtonItem(_mgrBar, Properties.Resources.strObjectTallavelMfg15160EtowerRight) { ButtonStyle = BarButtonStyle.Check });
				_pmType.ItemLinks[_pmType.ItemLinks.Count - 1].BeginGroup = true;
				_pmType.AddItem(new DevExpress.XtraBars.BarButtonItem(_mgrBar, Properties.Resources.strObjectTallavelMfg18) { ButtonStyle = BarButtonStyle.Check });
				_pmType.AddItem(new DevExpress.XtraBars.BarButtonItem(_mgrBar, Properties.Resources.strObjectTallavelMfg18EtowerLeft) { ButtonStyle = BarButtonStyle.Check });
				_pmType.AddItem(new DevExpress.XtraBars.BarButtonItem(_mgrBar, Properties.Resources.strObjectTallavelMfg18EtowerRight) { ButtonStyle = BarButtonStyle.Check });
				_pmType.ItemLinks[_pmType.ItemLinks.Count - 1].BeginGroup = true;
				_pmType.AddItem(new DevExpress.XtraBars.BarButtonItem(_mgrBar, Properties.Resources.strObjectTallavelMfg12) { ButtonStyle = BarButtonStyle.Check });
				_pmType.AddItem(new DevExpress.XtraBars.BarButtonItem(_mgrBar, Properties.Resources.strObjectTallavelMfg12EtowerLeft) { ButtonStyle = BarButtonStyle.Check });
				_pmType.AddItem(new DevExpress.XtraBars.BarButtonItem(_mgrBar, Properties.Resources.strObjectTallavelMfg12EtowerRight) { ButtonStyle = BarButtonStyle.Check });
				_pmType.ItemLinks[_pmType.ItemLinks.Count - 1].BeginGroup = true;
				_pmType.AddItem(new DevExpress.XtraBars.BarButtonItem(_mgrBar, Properties.Resources.strObjectTallavelMfgNvt10) { ButtonStyle = BarButtonStyle.Check });
				_pmType.AddItem(new DevExpress.XtraBars.BarButtonItem(_mgrBar, Properties.Resources.strObjectTallavelMfgNvt10EtowerLeft) { ButtonStyle = BarButtonStyle.Check });
				_pmType.AddItem(new DevExpress.XtraBars.BarButtonItem(_mgrBar, Properties.Resources.strObjectTallavelMfgNvt10EtowerRight) { ButtonStyle = BarButtonStyle.Check });
				_pmType.ItemLinks[_pmType.ItemLinks.Count - 1].BeginGroup = true;
				_pmType.AddItem(new DevExpress.XtraBars.BarButtonItem(_mgrBar, Properties.Resources.strObjectTallavelEtower) { ButtonStyle = BarButtonStyle.Check });
				_pmType.ItemLinks[_pmType.ItemLinks.Count - 1].BeginGroup = true;
				_pmType.AddItem(new DevExpress.XtraBars.BarButtonItem(_mgrBar, Properties.Resources.strObjectTallavelMfg8Huawei) { ButtonStyle = BarButtonStyle.Check });
				_pmType.AddItem(new DevExpress.XtraBars.BarButtonItem(_mgrBar, Properties.Resources.strObjectTallavelMfg8HuaweiEtowerLeft) { ButtonStyle = BarButtonStyle.Check });
				_pmType.AddItem(new DevExpress.XtraBars.BarButtonItem(_mgrBar, Properties.Resources.strObjectTallavelMfg8HuaweiEtowerRight) { ButtonStyle = BarButtonStyle.Check });
				_pmType.ItemLinks[_pmType.ItemLinks.Count - 1].BeginGroup = true;
				// Pole and junction box captions come from GetObjectTypeString rather than a fixed
				// resource string, so their labels match the names shown elsewhere for these
				// types.
				_pmType.AddItem(new DevExpress.XtraBars.BarButtonItem(_mgrBar, GetObjectTypeString((int)ObjectType.TallavelPoleStartStop)) { ButtonStyle = BarButtonStyle.Check });
				_pmType.AddItem(new DevExpress.XtraBars.BarButtonItem(_mgrBar, GetObjectTypeString((int)ObjectType.TallavelPoleIntermediate)) { ButtonStyle = BarButtonStyle.Check });
				_pmType.AddItem(new DevExpress.XtraBars.BarButtonItem(_mgrBar, GetObjectTypeString((int)ObjectType.TallavelPoleSplit)) { ButtonStyle = BarButtonStyle.Check });
				_pmType.ItemLinks[_pmType.ItemLinks.Count - 1].BeginGroup = true;
				_pmType.AddItem(new DevExpress.XtraBars.BarButtonItem(_mgrBar, GetObjectTypeString((int)ObjectType.TallavelCablePoleStartStop)) { ButtonStyle = BarButtonStyle.Check });
				_pmType.AddItem(new DevExpress.XtraBars.BarButtonItem(_mgrBar, GetObjectTypeString((int)ObjectType.TallavelCablePoleIntermediate)) { ButtonStyle = BarButtonStyle.Check });
				_pmType.AddItem(new DevExpress.XtraBars.BarButtonItem(_mgrBar, GetObjectTypeString((int)ObjectType.TallavelCablePoleSplit)) { ButtonStyle = BarButtonStyle.Check });
				_pmType.ItemLinks[_pmType.ItemLinks.Count - 1].BeginGroup = true;
				_pmType.AddItem(new DevExpress.XtraBars.BarButtonItem(_mgrBar, GetObjectTypeString((int)ObjectType.TallavelJunctionBox)) { ButtonStyle = BarButtonStyle.Check });
			}

			// Add handlers
			foreach (DevExpress.XtraBars.BarItemLink link in _pmType.ItemLinks)
			{
				// Handlers are attached after all items exist so that the licensed entries get the
				// same click handler as the simple shapes.
				link.Item.ItemClick += OnTypeMenuBtnClick;
			}
			
			// Create locked status item
			_barItemObjects = new DevExpress.XtraBars.BarStaticItem();
			_barItemObjects.Glyph = Properties.Resources.imgLock16;
			_barItemObjects.Hint = Properties.Resources.strFeatureLocked;
			_barItemObjects.PaintStyle = BarItemPaintStyle.CaptionGlyph;
			_barItemObjects.Border = BorderStyles.NoBorder;			
			// The lock glyph and hint mark the objects feature as locked in the status bar.
			_barStatus.ItemLinks.Add(_barItemObjects);
		}

		#endregion Constructors

		#region Methods

		/// <summary>
		/// Indicates if this is an Objects Category
		/// </summary>
		/// <param name="strCategory">Category to check</param>
		/// <returns>True if this is an Objects Category, False if not.</returns>
		public bool IsObjectsCategory(string strCategory)
		{
			// Check base strings
			return strCategory.StartsWith(((ObjectSettings)_settings).ObjectCategoryProperties.Name);
		}

		/// <summary>
		/// Indicates if the type has fixed dimensions
		/// </summary>
		/// <param name="iType">Type to check</param>
		/// <returns>True if the type has fixed dimensions, False if not.</returns>
		public static bool HasFixedDimensions(int iType)
		{
			// TALLAVEL models and the textured box keep their modelled size, which is why
			// UpdateObjectValues disables the dimension editors for TALLAVEL types.
			return iType == (int)ObjectType.ObjectTexturedBox
				|| IsTallavelObject(iType);
		}

		/// <summary>
		/// Indicates if the type has texture support
		/// </summary>
		/// <param name="iType">Type to check</param>
		/// <returns>True if the type has texture support, False if not.</returns>
		public static bool HasTextureSupport(int iType)
		{
			return iType == (int)ObjectType.ObjectSphere
				|| iType == (int)ObjectType.ObjectTexturedBox;
		}

		/// <summary>
		/// Indicates if the type is a TALLAVEL object
		/// </summary>
		/// <param name="iType">Type to check</param>
		/// <returns>True if the type is a TALLAVEL object, False if not.</returns>
		public static bool IsTallavelObject(int iType)
		{
			// Relies on every TALLAVEL enum value lying contiguously between TallavelMastMfg15 and
			// TallavelJunctionBox; adding a type outside that range, or a non-TALLAVEL type inside
			// it, changes this result.
			return iType <= (int)ObjectType.TallavelJunctionBox && iType >= (int)ObjectType.TallavelMastMfg15;
		}
		
		/// <summary>
		/// Updates displayed data
		/// </summary>
		private void UpdateObjectValues()
		{
			// Catch all exceptions
			try
			{
				// Disable controls
				bool bEnabled = false;

				// Check if an object is selected
				ObjectSettings.ObjectWrapper wrapper = null;
				// A negative handle means no data row is focused (none selected, or a group or
				// new-item row), so the selected-object group stays disabled.
				if ((_gvObjects.FocusedRowHandle >= 0))
				{
					wrapper = (ObjectSettings.ObjectWrapper)_gvObjects.GetRow(_gvObjects.FocusedRowHandle);
					if (wrapper != null)
					{	// Set object values using current settings
						// Convert.ToDecimal throws OverflowException for NaN or infinite values,
						// and assigning outside an editor's Minimum/Maximum can throw too; both
						// land in the catch below.
						_udEasting.Value = Convert.ToDecimal(wrapper.PositionX);
						_udNorthing.Value = Convert.ToDecimal(wrapper.PositionY);
						_udHeightPos.Value = Convert.ToDecimal(wrapper.PositionZ);
						_udDepth.Value = Convert.ToDecimal(wrapper.DimensionX);
						_udWidth.Value = Convert.ToDecimal(wrapper.DimensionY);
						_udHeight.Value = Convert.ToDecimal(wrapper.DimensionZ);
						_udYaw.Value = Convert.ToDecimal(wrapper.OrientationYaw);
						_udPitch.Value = Convert.ToDecimal(wrapper.OrientationPitch);
						_udRoll.Value = Convert.ToDecimal(wrapper.OrientationRoll);

						// Apply TALLAVEL settings
						_udWidth.Enabled = _udHeight.Enabled = _udDepth.Enabled = !IsTallavelObject(wrapper.Type);
						bEnabled = true;
					}
				}
				// Reached with bEnabled still false whenever no valid row is focused, so the group
				// is disabled rather than left showing stale values.
				_grpSelectedObject.Enabled = bEnabled;
			}
			catch (Exception ex)
			{// Error
				// Errors are logged and shown instead of rethrown, so a bad value in one object
				// never breaks focus changes in the grid.
				LogManager.GetLogger(GetType()).Error(ex.Message, ex);
				TemplateMessageBox.ShowDialog(this, Properties.Resources.strError, ex, true);
			}
		}

		/// <summary>
		/// Navigates to specified object
		/// </summary>
		/// <param name="wrapper">Object to navigate to</param>
		private void NavigateToObject(ObjectSettings.ObjectWrapper wrapper)
		{	// Create target
			// Target is the object position itself; it is only pulled back along the view line
			// when no panorama image is near enough.
			Vector3d v3dTarget = new Vector3d(wrapper.PositionX, wrapper.PositionY, wrapper.PositionZ);
			
			// Check if we are close enought to a position
			int iImage = AlvoZoNET.GetNearestPanoramaImage(wrapper.PositionX, wrapper.PositionY, wrapper.PositionZ, 20f);
			// A negative index means no panorama image lies within 20 units of the object, so the
			// view falls back to free 3D navigation.
			if (iImage >= 0)
			{	// Change current image
				AlvoZoNET.SetCurrentPanoramaImageIndexWithTarget(iImage, 0, wrapper.PositionX, wrapper.PositionY, wrapper.PositionZ);
				// Field of view is set to PI/4 (45 degrees) after switching image, so the object
				// is framed the same way whatever zoom was active before.
				AlvoZoNET.SetFactor((int)FactorType.FieldOfView, Convert.ToSingle(Math.PI / 4));
				return;
			}

			// Get camera pos
			double dCamX = AlvoZoNET.GetCameraPositionX((int)CameraType.Position);
			double dCamY = AlvoZoNET.GetCameraPositionY((int)CameraType.Position);
			double dCamZ = AlvoZoNET.GetCameraPositionZ((int)CameraType.Position);

			// Calculate direction
			Vector3d v3dCam = new Vector3d(dCamX, dCamY, dCamZ);
			// Direction runs from the current camera to the object. If the camera sits exactly on
			// the object this vector has zero length and normalizing it yields no usable
			// direction.
			Vector3d v3dDirection = v3dTarget - v3dCam;
			v3dDirection.Normalize();
			// Steps the target back 4 units toward the camera along the unit direction, so the
			// camera stops in front of the object looking at it rather than inside it.
			v3dTarget -= 4d * v3dDirection;

			// Check for panorama mode
			if (AlvoZoNET.GetCurrentPanoramaImageIndex() >= 0)
				AlvoZoNET.ExitPanoramaMode();

			// Navigate to calculated position
			AlvoZoNET.NavigateToPositionDirection(
				v3dTarget.X, v3dTarget.Y, v3dTarget.Z,
				v3dDirection.X, v3dDirection.Y, v3dDirection.Z, 3000);
		}
		#endregion Methods
	}
}
