/*
 * On load, the dialog fills its read-only fields with figures about the current model, each
 * fetched by a separate static call on AlvoZoNET. Numbers are formatted with the invariant
 * culture, so they look the same on every locale. One StringBuilder first receives the
 * description, then is cleared and reused to list the enabled features one per line. If any call
 * throws, the error is logged and shown in a dialog, and fields not yet reached keep their initial
 * text.
 */
using System;
using System.Text;
using System.Windows.Forms;
using log4net;
using AlvoZo.NET;
using AlvoZo.Properties;
using Shared.Geo.Common;
using Shared.UI.Forms;

namespace AlvoZo.UI.Forms {
	
	internal partial class ModelPropertiesForm : TemplateDialogForm {

		#region Constructors

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public ModelPropertiesForm() {
			this.InitializeComponent();
		}

		#endregion // Constructors


		#region Event Handling

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		void OnFormLoad(object sender, EventArgs e) {
			try {
				// The initial capacity of 512 is only a starting size; the builder grows if the
				// description is longer.
				StringBuilder buffer = new StringBuilder(512);

				// description
				AlvoZoNET.GetModelDescription(buffer);
				_memoDescription.Text = buffer.ToString();

				// coordinate system
				int srid = AlvoZoNET.GetModelSrid();
				string sridString = srid.ToString(System.Globalization.CultureInfo.InvariantCulture);
				// When no projection is resolved, only the number is shown, e.g. "1234".
				DotSpatial.Projections.ProjectionInfo pi = CoordinateConverter.ResolveProjectionInfo(srid);
				if (pi != null)
					sridString += ": " + pi.Name + ")";

				_lblSrid.Text = sridString;
				// "F2" with the invariant culture always gives a period and two decimals, e.g.
				// 1234.5 becomes "1234.50".
				_lblEasting.Text = AlvoZoNET.GetModelGeoReferenceX().ToString("F2", System.Globalization.CultureInfo.InvariantCulture);
				_lblNorthing.Text = AlvoZoNET.GetModelGeoReferenceY().ToString("F2", System.Globalization.CultureInfo.InvariantCulture);

				_lblPointCount.Text = AlvoZoNET.GetModelPointCount().ToString(System.Globalization.CultureInfo.InvariantCulture);
				// The raw area is divided by one million before display, e.g. 2500000 shows as
				// "2.50".
				_lblArea.Text = (AlvoZoNET.GetModelArea() / 1000000).ToString("F2", System.Globalization.CultureInfo.InvariantCulture);
				_lblTileSize.Text = AlvoZoNET.GetModelTileSize().ToString("F2", System.Globalization.CultureInfo.InvariantCulture);
				_lblTileCount.Text = AlvoZoNET.GetModelTileCount().ToString(System.Globalization.CultureInfo.InvariantCulture);

				_lblImages.Text = AlvoZoNET.GetModelPanoramaCount().ToString(System.Globalization.CultureInfo.InvariantCulture);
				_lblRouteLength.Text = AlvoZoNET.GetModelPanoramaRouteLength().ToString("F2", System.Globalization.CultureInfo.InvariantCulture);

				// permissions
				buffer.Clear();
				// Each check that returns above zero appends one line, so lines appear in the
				// order of these checks, not in index order.
				if (AlvoZoNET.HasFeature(0) > 0)
					buffer.AppendLine("measurement");
				if (AlvoZoNET.HasFeature(1) > 0)
					buffer.AppendLine("batch model processing");
				if (AlvoZoNET.HasFeature(2) > 0)
					buffer.AppendLine("add new imagery");
				if (AlvoZoNET.HasFeature(3) > 0)
					buffer.AppendLine("Point cloud export");
				if (AlvoZoNET.HasFeature(6) > 0)
					buffer.AppendLine("360 stereo image export");
				if (AlvoZoNET.HasFeature(5) > 0)
					buffer.AppendLine("geotagged stereo image import");
				if (AlvoZoNET.HasFeature(3) > 0)
					buffer.AppendLine("render a model");
				if (AlvoZoNET.HasFeature(4) > 0)
					buffer.AppendLine("render a model");
				if (AlvoZoNET.HasFeature(8) > 0)
					buffer.AppendLine("image export");
				if (AlvoZoNET.HasFeature(7) > 0)
					buffer.AppendLine("video export");
				_memoPermissions.Text = buffer.ToString();

			} catch (Exception exKml) {
				// The logger is named after the runtime type, so a subclass logs under its own
				// name.
				ILog log = LogManager.GetLogger(this.GetType());
				log.Error(exKml.Message, exKml);

				TemplateMessageBox.ShowDialog(this, Resources.strError, exKml, true);
			}
		}

		#endregion Event Handling

		#region Overrides
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected override void Dispose(bool disposing) {
			// The check is needed because the designer field starts as null and may stay so.
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion Overrides
 
 }
}
