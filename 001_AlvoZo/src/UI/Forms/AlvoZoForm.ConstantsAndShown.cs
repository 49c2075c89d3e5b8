using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using NetTopologySuite.Geometries;
using NetTopologySuite.Operation.Union;
using AlvoZo.UI.Controls;
using AlvoZo.UI.Tools;
using AlvoZo.XML.Applications;
using Shared;
using Shared.Core;
using Shared.Geo;
using Shared.License.Model;
using Shared.LicenseClient.Forms;
using Shared.UI.Forms;
using SharpMap.TextHelper;
using SharpMapEx.Control;
using SharpMapEx.Feature;
using SharpMapEx.Layers;
using SharpMapEx.Utility;
using System;
using System.Diagnostics;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;
using ZedGraph;
using DW = SharpMap.Forms.DrawCanvasEx;
#pragma warning disable CS0612
#pragma warning disable CS0618

namespace AlvoZo.UI.Forms
{
	/// <summary>
	/// This is the main form of the CalleTo 3D Viewer
	/// </summary>
	public partial class AlvoZoForm : DevExpress.XtraEditors.XtraForm, global::Shared.UpdateClient.IUpdateListener
	{

		#region Constants

		/// <summary>
		/// The licence features that the start-up and the tool registration check, and the debug
		/// switch ("/debug", stored without its slash).
		/// </summary>
		private const string FEATURE_EVALUATION = "FEATURE_EVALUATION";
		private const string FEATURE_USAGE_MAPPPRO23D = "FEATURE_USAGE_MAPPPRO23D";

		/// <summary>
		/// The Guid of a bar category given as text; a hidden text (no Guid) gives the Guid of its
		/// MD5, the same for the same text, so the items still find their category (the main
		/// form's, the map tool's and the measurement tool's designers).
		/// </summary>
		internal static Guid HiddenGuid(string strGuid)
		{
			Guid guid;
			return Guid.TryParse(strGuid, out guid) ? guid : new Guid(global::Shared.Core.CoreTools.GetMD5HashAsBytes(strGuid));
		}

		private static class Constants
		{
			internal const string FEATURE_EXPERT = "FEATURE_EXPERT";
			internal const string STR_DEBUG = "debug";
			internal const string FEATURE_PANO = "FEATURE_PANO";
		}

		#endregion

		public enum ETool
		{
			Map = 0,
			Regions,
			Address,
			Measurement,
			ModelExplorer,
			Panorama,
			Pointcloud,
			Xray,
			Objects,
			HeightColorLegend,
			Camera,
			OrthoRaster,
			Favorites,
			Profiler,
			MultiScreen,
			Vector,
			GeoImager,
			TerrainLevels,
			RoadCondition,
			RoadConditionFormParts,
			Volume,
			Profiles,
			Mesh,
			ObjectProperties,
			PanoramaExtractor,
			PanoramaCorrection,
			SingleImages,
			SingleImages2
		}

		/// <summary>
		/// Event handlers must return void, so this awaits the Task version; exceptions there are
		/// caught inside it and never reach the caller.
		/// </summary>
		private async void AlvoZo_Shown(object sender, EventArgs e)
		{
			await AlvoZo_ShownAsync();
		}

		private async Task AlvoZo_ShownAsync()
		{
			try
			{
				// Set before any dialog is shown, so code running while the startup dialogs are
				// open sees the form as initialized.
				_bCalleToInitialized = true;
				this.Enabled = true;

				// The saved view is restored only when the project carries a non-empty context
				// string.
				if (TemplateToolControl.Project != null
					&& !String.IsNullOrEmpty(TemplateToolControl.Project.CalleToContext))
				{
					NET.AlvoZoNET.RestoreApplicationState(TemplateToolControl.Project.CalleToContext, 1);
				}

				// Ensure the 3d is always the active tool
				NET.AlvoZoNET.SetVisible(38, 1);
				UpdateUi(true, false);

				if (global::Shared.Assembly.Fingerprint.IsVirtualMachine())
				{
					TemplateMessageBox.ShowDialog(this, Properties.Resources.strWarning, Properties.Resources.strVmEnvironmentHint,
						System.Drawing.SystemIcons.Warning, MessageBoxButtons.OK);
				}

				// Both callbacks are attached before waiting on initialization, so a server
				// failure or licence change raised during it reaches this form.
				Program.LicenseClient.ServerNotReached = () => { BeginInvoke((MethodInvoker)AuthorizationForm_OnLicenseRequest); };
				Program.LicenseClient.LicenceHasChanged = (licence) => { ShowLicenseForm(licence); };

				// Licence checks below need initialization to have finished; the form stays
				// responsive while waiting.
				await Program.LicenseClient.InitAsyncTask;
				if (Program.LicenseClient.Licence == null)
				{
					// A licence form that is already open is brought to the front instead of
					// opening a second one.
					if (_formLicense == null)
					{
						_formLicense = new LicenseFormNew(Program.LicenseClient, false,true);
						DialogResult result = _formLicense.ShowDialog();
						_formLicense = null;
					}
					else
					{
						_formLicense.BringToFront();
					}
				}

				// Start trial form
				if (Program.LicenseClient.Licence != null
					&& Program.LicenseClient.IsEvaluating()
					&& !Program.LicenseClient.CheckFeature(FEATURE_EVALUATION))
				{

					TrialLicenseForm form = new TrialLicenseForm(Program.LicenseClient.GetEvaluationPeriodEnd());
					form.ShowDialog(this);
				}

				// An unlicensed state shows the unlicensed hint; otherwise the version hint may
				// show, so at most one of them appears.
				if (!Program.LicenseClient.CheckLicenseStatus(false))
				{
					StartupHintsForm userHintsForm = new StartupHintsForm(Properties.Resources.strUnlicensedHint, Properties.Resources.strUnlicensed,
						Properties.Resources.strUnlicensedUsage, 7, false, Properties.Resources.icoCertificateBroken);
					userHintsForm.ShowDialog(this);

					if (userHintsForm.RequestLicense)
					{
						OnLicenseBtnClick(this, null);
					}
				}
				else
				{
					bool bShowVersionsHintOnStart = AlvoZoSettings.GetInstance()
						.ShowVersionHintsOnStartup;
					if (bShowVersionsHintOnStart && !Program.LicenseClient.CheckFeature(FEATURE_USAGE_MAPPPRO23D))
					{
						StartupHintsForm startupHintsForm = new StartupHintsForm(Properties.Resources.strMappVersionHint,
							Properties.Resources.strVersionHints, Properties.Resources.strUnlicensedUsage,
							0, true, System.Drawing.SystemIcons.Information);
						startupHintsForm.ShowDialog(this);
						// The stored flag takes the inverse of the dialog's DontShowAgain value.
						AlvoZoSettings.GetInstance().ShowVersionHintsOnStartup = !startupHintsForm.DontShowAgain;
					}
				}

				// The 32-bit warning is skipped while a debugger is attached.
				if (!Environment.Is64BitProcess && !Debugger.IsAttached)
				{
					TemplateMessageBox.ShowDialog(this, Properties.Resources.strWarning, Properties.Resources.str32BitVersionWarning,
						System.Drawing.SystemIcons.Warning, MessageBoxButtons.OK);
				}

				// Be it a solution, project, or model
				// Just the file name, just the full path, or an absolute path relative to the launch directory
				if (string.IsNullOrEmpty(_strStartModel) && string.IsNullOrEmpty(_strStartProject) && string.IsNullOrEmpty(_strStartSolution))
				{
					if (AlvoZoSettings.GetInstance().ShowTipsOnStartup)
					{
					}
				}
				else
				{
					// Not awaited, so processing the command line continues after this method
					// returns and its exceptions are not caught here.
					OnStartOpenLocation(_strStartSolution, _strStartModel, _vecStartPosition, _vecStartTarget, _iStartImage, _strStartProject);
				}
			}
			catch (Exception ex)
			{
				// Every startup failure is swallowed; only a debugger stops on it.
				if (Debugger.IsAttached) Debugger.Break();
			}
		}
	}
}
