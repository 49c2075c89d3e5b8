/*
 * Keeps a road-condition project's model of streets, sections and parts in step with one or more
 * SQLite layer tables and with one 3D overlay per part. CreateNewWorkspace prepares each imported
 * table: it adds the part columns and tidies street key, name and section values. It also writes a
 * section table and an overlay table, then builds the Street → StreetSection → StreetPart tree in
 * the configuration's dictionaries. LoadWorkspace needs _Config to be set first, by
 * CreateNewWorkspace or SetConfig. It rebuilds that tree from the section table and the part
 * columns, registers each layer with the 3D model and creates the coloured overlays. After that,
 * GetRow, InsertNewPart, UpdatePartInDB and SaveConditionShape read, extend, write back and export
 * the model, and ClearAll tears it down. Shared state is _Config, _listShapeOverlays and the
 * column flags that GetRow depends on.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using AlvoZo.Exporter.Spatialite;
using AlvoZo.NET;
using AlvoZo.Shared;
using AlvoZo.UI.Tools.VectorData;
using AlvoZo.XML.Tools;
using Shared.Core.Common;
using Shared.Geo.Common;
using Shared.Geo.Interfaces;
using Shared.License;
using Shared.Sqlite.Utils;
using Shared.UI.Forms;
using SlimMath;

namespace AlvoZo.UI.Tools.RoadCondition
{
	/// <summary>
	/// This class contains all data of a road condition settings project like the relation of streets, pavement parts etc.<br/>
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	public class RoadConditionDataManager {
		/// <summary>
		/// Supplies connections and column metadata per layer; the constructor sets it to the same
		/// object as _tab1.
		/// </summary>
		internal readonly RoadConditionForm.IConnectionFactory _factory;
		private readonly RoadConditionForm.Tab1 _tab1;
		private RoadConditionSettings _Config;
		/// <summary>
		/// One overlay per loaded part. It is null until LoadWorkspace runs and again after
		/// ClearAll. StreetAlpha, SetStreetHeight, SetStreetCorrectionOffset and InsertNewPart all
		/// iterate or extend it.
		/// </summary>
		private IList<Overlay> _listShapeOverlays;
		private ICityViewer _overlayService;
		/// <summary>
		/// Opacity factor in 0..1 that StreetAlpha scales to 0..255. LoadWorkspace resets it to 1
		/// without touching the overlay materials.
		/// </summary>
		private float _streetAlpha;

		/// <summary>
		/// Gets the road feature layer wrapper, that is loaded of the first listed in the ingetdd XML configuration.
		/// </summary>
		public RoadConditionSettings.LayerWrapper TheLayer
		{
			get
			{
				// Null when no configuration is set or it has no layers. UpdatePartInDB,
				// SaveConditionShape and UpdateColumns act only on this first layer.
				if (_Config != null && _Config.Layers.Count > 0) {
					return _Config.Layers[0];
				}
				return null;
			}
		}

		/// <summary>
		/// Prepared UPDATE that UpdatePartInDB builds on first use and reuses. ClearAll drops it,
		/// and so does ConnOnDisposed when its connection goes away, so the next call rebuilds it.
		/// </summary>
		DbCommand _comUpdatePart = null;

		internal RoadConditionDataManager(ICityViewer overlayService, RoadConditionForm.Tab1 tab1) {
			// The tab object is both the connection factory and the UI host whose form and sibling
			// tabs this class calls into.
			_factory = tab1;
			_tab1 = tab1;

			SetRuntimeAndModel(overlayService);
		}

		/// <summary>
		/// Indicates whether the configuration has been loaded.
		/// </summary>
		public bool ConfigurationLoaded { get { return _Config != null; } }

		/// <summary>
		/// Gets the configuration object.
		/// </summary>
		public RoadConditionSettings Config { get { return _Config; } }

		/// <summary>
		/// Gets the (first) column names of the first attached layer of the current configuration.
		/// </summary>
		public (string, string)[] ColumNamesAndTypes { get; private set; }
		/// <summary>
		/// Gets the (first) column names of the first attached layer of the current configuration.
		/// </summary>
		public string[] ColumNames { get; private set; }

		/// <summary>
		/// Per-column flags, filled by GetColumnNamesAndTypes, in the same order as the columns of
		/// a SELECT * on the layer table. GetRow skips every flagged column, so its arrays are
		/// shorter than the table's rows. Both arrays stay null until LoadWorkspace or
		/// UpdateColumns has run.
		/// </summary>
		private bool[] ColumnsInternal;
		private bool[] ColumnsGeometry;

		/// <summary>
		/// Gets/Sets alpha value for all road overlays.
		/// </summary>
		public float StreetAlpha
		{
			get { return _streetAlpha; }
			set
			{
				// An unchanged value returns before walking every overlay material.
				if (value == _streetAlpha) return;
				_streetAlpha = value;

				// Needs LoadWorkspace to have filled the overlay list. Example: a value of 0.5
				// gives (int)(0.5 * 255) = (int)127.5 = 127 as the material alpha.
				foreach (Overlay o in _listShapeOverlays)
				{
					IOverlayMaterial mat = o.GetPartMaterial();
					mat.Alpha = (int)(_streetAlpha * 255f);
					o.SetPartMaterial(mat);
				}
			}
		}

		public object[] GetRow(StreetPart part)
		{
			// Looks the row up by the part's layer and its numeric feature id.
			RoadConditionSettings.LayerWrapper w = part.Layer;
			return GetRow(w, part.PK_UID);
		}

		public object[] GetRow(RoadConditionSettings.LayerWrapper w, int iId)
		{
			// The id goes through a string and is parsed back by the string overload, which only
			// accepts numeric text.
			return GetRow(w, iId.ToString());
		}

		/// <summary>
		/// Returns the single row whose OGC_FID equals the parsed partName, without internal and
		/// geometry columns. Non-numeric text makes Convert.ToInt32 throw a FormatException. The
		/// connection is not disposed here.
		/// </summary>
		public object[] GetRow(RoadConditionSettings.LayerWrapper w, string partName)
		{
			DbConnection conn = _factory.GetConnection(w, null);
			using (DbCommand com = conn.CreateCommand())
			{
				string strIdAttr = string.IsNullOrEmpty(w.IdAttribute) ? "OGC_FID" : w.IdAttribute;
				int iColumnId = Convert.ToInt32(partName);
				// The lookup is always by OGC_FID, whatever IdAttribute the layer names.
				com.CommandText = "SELECT * FROM " + w.Name + " where OGC_FID =" + iColumnId.ToString() + ";";

				using (DbDataReader reader = com.ExecuteReader())
				{
					List<object> values = new List<object>(reader.FieldCount);
					// Only the first matching row is read; a second one stops the loop, breaking
					// into an attached debugger first.
					int iCount = 0;
					while (reader.Read())
					{
						if (iCount++ > 0) { if (Debugger.IsAttached) Debugger.Break(); break; }

						for (int i = 0; i < reader.FieldCount; i++)
						{
							// ColumnsInternal and ColumnsGeometry must already be set and at least
							// FieldCount long, or this line throws.
							if (ColumnsInternal[i] || ColumnsGeometry[i]) continue;

							object value = reader.GetValue(i);
							values.Add(value);
						}
					}
					// An empty array is returned when no row has that id.
					return values.ToArray();
				}
			}
		}

		/// <summary>
		/// iColumn counts only the non-internal, non-geometry columns that GetRow keeps; an index
		/// past that throws and is rethrown.
		/// </summary>
		public object GetRow(StreetPart part, int iColumn)
		{
			if (Debugger.IsAttached) Debugger.Break();

			try
			{
				object[] row = GetRow(part);
				return row[iColumn];
			}
			catch (Exception)
			{
				if (Debugger.IsAttached) Debugger.Break();
				throw;
			}
		}

		/// <summary>
		/// Sets basic runtime data. Clears possible model (configuration) data. Sets the RoadConditionForm.IConnectionFactory.
		/// </summary>
		public void SetRuntimeAndModel(ICityViewer overlayService) {
			// Only stores the viewer. SetStreetCorrectionOffset later uses it as its lock object,
			// and the configuration and overlays are left untouched.
			_overlayService = overlayService;
		}

		/// <summary>
		/// Removes all feature layers of this configuration from the 3d model.
		/// </summary>
		public void ClearAll() {
			ClearAll(true);
		}

		/// <summary>
		/// Drops the configuration and the prepared update command, and removes every feature layer
		/// of the road-condition category from the 3D model. With bDisposeOverlays false the
		/// overlays are only forgotten, not disposed.
		/// </summary>
		public void ClearAll(bool bDisposeOverlays) {
			_Config = null;
			if (_comUpdatePart != null) {
				_comUpdatePart.Dispose();
				_comUpdatePart = null;
			}
			int iRes = AlvoZoNET.RemoveFeatureLayerCategory(RoadConditionLayerTools.FeatureLayerCategory);
			if (_listShapeOverlays != null) {
				if (bDisposeOverlays) {
					foreach (Overlay overlay in _listShapeOverlays) {
						overlay.Dispose();
					}
				}
				_listShapeOverlays = null;
			}
		}

		/// <summary>
		/// Rebuilds the in-memory tree and the overlays from the workspace tables for every
		/// configured layer. _Config must be set beforehand. The three dictionaries and the overlay
		/// list are replaced at the start, so a second call starts from empty. If several layers
		/// are configured, the column properties and flags are left at the values of the last one.
		/// </summary>
		public void LoadWorkspace(string strPathWorkspace, IProgress form = null) {
			try {
				_Config._dicStreets = new Dictionary<string, Street>();
				_Config._dicStreetSections = new Dictionary<Pair<Street, string>, StreetSection>();
				_Config._dicStreetParts = new Dictionary<int, StreetPart>();
				_listShapeOverlays = new List<Overlay>();

				foreach (RoadConditionSettings.LayerWrapper w in _Config.Layers) {
					// A missing absolute path is built from the workspace folder plus only the
					// file name of Source.
					w.SourceAbs = w.SourceAbs ?? Path.Combine(strPathWorkspace, Path.GetFileName(w.Source));

					// A single null field wrapper clears the whole field map, so the schema dialog
					// below is shown for that layer.
					if (w.Fields.Count != 0) {
						foreach (KeyValuePair<string, VectorDataSettings.FieldWrapper> kvPW in w.Fields) {
							if (kvPW.Value == null) {
								w.Fields.Clear();
								break;
							}
						}
					}
					if (w.Fields.Count == 0) {

						// Control.Invoke runs the modal schema dialog on the form's UI thread and
						// waits until it is closed before the load continues.
						_tab1._form.Invoke(new EventHandler<global::Shared.Core.Common.EventArgs<RoadConditionSettings.LayerWrapper>>(OpenShowShemaForm), this,
							new global::Shared.Core.Common.EventArgs<RoadConditionSettings.LayerWrapper>(w));
					}

					// Only file layers pass the resolved absolute path to the 3D model; other
					// layer types pass Source unchanged.
					string strSourceAbs = w.Source;
					if (w.Type == (int)RoadConditionSettings.LayerWrapper.eType.File) {
						strSourceAbs = w.SourceAbs = w.SourceAbs ?? Path.Combine(strPathWorkspace, Path.GetFileName(w.Source));
					}
					int layerId = AlvoZoNET.CreateFeatureLayer(w.Name, RoadConditionLayerTools.FeatureLayerCategory, strSourceAbs,
						null, w.IdAttribute, null, null, w.ColorAttribute, null, null, "Visible", "P_ORIGINAL_JSON",
						null, null, w.Type, string.Empty, 1);
					// A negative result code from the 3D model aborts the whole load for all
					// remaining layers.
					if (layerId < 0) {
						throw new Exception("Could not load road overlays into 3d-model. Result-Code: " + layerId.ToString() + ". Try other load-type?!");
					}
					w.LayerId = layerId;
					// The layer properties are pushed while the wrapper says hidden. The visible
					// flags are then set back on the wrapper only, without a second push.
					w.Visible2D = false;
					w.Visible3D = false;
					w.LabelsVisible = false;
					RoadConditionLayerTools.UpdateLayerProperties(w.LayerId, RoadConditionLayerTools.FeatureLayerCategory, w);
					w.Visible2D = true;
					w.Visible3D = true;


					// Create/Alter source table
					DbConnection conn = _factory.GetConnection(w, null);
					bool bAlterZweL = true;
					bool bAlterZweR = true;
					bool bAlterZwhsu = true;

					using (DbCommand commInfo = conn.CreateCommand())
					{
						commInfo.CommandText = "PRAGMA table_info(" + w.Name + ");";
						using (DbDataReader reader = commInfo.ExecuteReader())
						{
							while (reader.Read())
							{
								object o = reader.GetValue(1);
								if (o?.ToString().ToUpper() == "ZWE_L") bAlterZweL = false;
								if (o?.ToString().ToUpper() == "ZWE_R") bAlterZweR = false;
								if (o?.ToString().ToUpper() == "ZWHSU") bAlterZwhsu = false;
							}
						}
					}
					// A table that lacks one of these three text columns gets it added with the
					// default text "ERROR".
					if (bAlterZweL) SqliteHelper.AddColumn(conn, w.Name, "ZWE_L", SqlCreateTableColumnAttribute.eDataType.TEXT_UTF8, "ERROR");
					if (bAlterZweR) SqliteHelper.AddColumn(conn, w.Name, "ZWE_R", SqlCreateTableColumnAttribute.eDataType.TEXT_UTF8, "ERROR");
					if (bAlterZwhsu) SqliteHelper.AddColumn(conn, w.Name, "ZWHSU", SqlCreateTableColumnAttribute.eDataType.TEXT_UTF8, "ERROR");

					// Clear
					using (DbCommand comDelOld = conn.CreateCommand()) {
						// Removes rows with a negative id (OGC_FID, which CreateNewWorkspace reads
						// as lFID2). The section table that CreateNewWorkspace filled is kept: it is
						// read back below.
						comDelOld.CommandText = "DELETE FROM " + w.Name + " WHERE OGC_FID<0;";
						comDelOld.ExecuteNonQuery();
					}

					// Read some additional table info
					ColumNamesAndTypes = _factory.GetColumnNamesAndTypes(w, out ColumnsInternal, out ColumnsGeometry);
					List<string> colNames = new List<string>();
					foreach (var nt in ColumNamesAndTypes) colNames.Add(nt.Item1);
					ColumNames = colNames.ToArray();
					w.ColorAttributeColumnIndex = colNames.IndexOf(w.ColorAttribute);
					w.IdAttributeColumnIndex = colNames.IndexOf(w.IdAttribute);
					w.StreetSectionAttributeColumnIndex = colNames.IndexOf(w.StreetSectionAttribute);
					w.StreetKeyAttributeColumnIndex = colNames.IndexOf(w.StreetKeyAttribute);
					w.StreetNameAttributeColumnIndex = colNames.IndexOf(w.StreetNameAttribute);
					w.OldConditionAttributeColumnIndex = colNames.IndexOf(w.OldConditionAttribute);
					w.RenovatedAttributeColumnIndex = colNames.IndexOf(w.RenovatedAttribute);
					if (w.ColorAttributeColumnIndex < 0 || w.StreetKeyAttributeColumnIndex < 0
						|| w.StreetNameAttributeColumnIndex < 0) {
						throw new Exception("Neccessarry columns are missing in road layer.");
					}

					// Maps a part's id text to the OGC_FID and line colour of the first row
					// carrying that id. Later rows with the same id keep the first entry. Parts
					// whose name is not found here are removed further down.
					var dicCOlorCache = new Dictionary<string, Pair<int, Color>>();
					int iCountFeatures = 0;
					using (DbCommand com = conn.CreateCommand()) {
						com.CommandText = "SELECT Count(*) FROM " + w.Name + ";";
						// If counting fails, iCountFeatures stays 0 and the progress bar is not
						// switched to continuous.
						try {
							iCountFeatures = Convert.ToInt32(com.ExecuteScalar());
						} catch (Exception) { }
					}
					if (iCountFeatures > 0 && form != null) { 
						// 0..N -> import
						// N..2N -> dictionary*/
						iCountFeatures *= 2;
						form.ChangeProgressbar(ProgressBarStyle.Continuous, 0, iCountFeatures);
					}
					int iCount = 0;

					// With no colour attribute the cache stays empty. Every part then fails the
					// lookup in the final pass and is removed.
					if (!string.IsNullOrEmpty(w.ColorAttribute)) {
						using (DbCommand com = conn.CreateCommand()) {
							com.CommandText = "SELECT OGC_FID," + w.IdAttribute + "," + w.ColorAttribute + " from " + w.Name + " order by OGC_FID;";

							using (DbDataReader reader = com.ExecuteReader()) {
								while (reader.Read()) {
									iCount++;
									if (form != null && (iCount % 10) == 0) {
										form.SetProgress(iCount);
									}

									int iID = Convert.ToInt32(reader.GetValue(0));
									// Null ids become an empty string here, so they all share one
									// cache key.
									string strID = AsString(reader.GetValue(1), true);
									object oColor = reader.GetValue(2);

									Color colorLine = VectorLayerTools.GetFeatureColorByAttribute(oColor, w, 255);

									if (!dicCOlorCache.TryGetValue(strID, out Pair<int, Color> value)) {
										dicCOlorCache.Add(strID, new Pair<int, Color>(iID, colorLine));
									}
								}
							}
						}
					}

					using (DbCommand com = conn.CreateCommand()) {
						// The section table's columns are read in this order: id, section, street
						// key, street name, Visible.
						com.CommandText = "SELECT " + RoadConditionLayerTools.StreetSectionColumnNames[0] + "," + RoadConditionLayerTools.StreetSectionColumnNames[2] + "," 
							+ RoadConditionLayerTools.StreetSectionColumnNames[3] + "," +	RoadConditionLayerTools.StreetSectionColumnNames[1]
							+ ",Visible FROM " + w.Name + RoadConditionLayerTools.SectionTableNameAppendix + " ORDER BY " + RoadConditionLayerTools.StreetSectionColumnNames[0] + ";";

						using (DbDataReader reader = com.ExecuteReader()) {
							while (reader.Read()) {
								int iColumnId = Convert.ToInt32(reader.GetValue(0));
								string strStreetName = AsString(reader.GetValue(1), true);
								string strStreetKey = AsString(reader.GetValue(2), true);
								string strSectionKey = AsString(reader.GetValue(3), true);
								object oVisible = reader.GetValue(4);
								bool bVisible = Convert.ToBoolean(oVisible);

								// Each street key gets one Street, created on its first section
								// row. Its Layer is set to the layer currently being loaded.
								if (!_Config._dicStreets.TryGetValue(strStreetKey, out Street street))
									_Config._dicStreets[strStreetKey] = street = new Street(strStreetKey, 1);
								street.Layer = w;

								StreetSection section = new StreetSection();
								section.StreetParts = new List<StreetPart>();
								// strStreetName holds the Section column and strSectionKey the
								// StreetName column; parts are then matched by comparing
								// section.Section.
								section.StreetName = strSectionKey;
								section.Section = strStreetName;
								section.Show = bVisible;
								section.Parent = street;
								street.Add(section);

								// Indexed by (street, section text) so that InsertNewPart can find
								// the section again with a freshly built key.
								_Config._dicStreetSections.Add(new Pair<Street, string>(section.Parent, section.Section), section);
							}
						}
					}

					using (DbCommand com = conn.CreateCommand()) {
						// Optional columns are selected only when their attribute was found, so
						// later reader positions shift. The reads below advance iCol in exactly
						// this order.
						bool bAlterSectionColumn = w.StreetSectionAttributeColumnIndex >= 0;
						bool bAlterRenovatedColumn = w.RenovatedAttributeColumnIndex >= 0;
						bool bAlterOldConditionColumn = w.OldConditionAttributeColumnIndex >= 0;

						StringBuilder sqlColumnsString = new StringBuilder("SELECT OGC_FID,");
						sqlColumnsString.Append('"').Append(w.IdAttribute).Append("\",");
						sqlColumnsString.Append('"').Append(w.StreetKeyAttribute).Append("\",");

						if (bAlterSectionColumn) sqlColumnsString.Append('"').Append(w.StreetSectionAttribute).Append("\",");
						if (bAlterRenovatedColumn) sqlColumnsString.Append('"').Append(w.RenovatedAttribute).Append("\",");
						if (bAlterOldConditionColumn) sqlColumnsString.Append('"').Append(w.OldConditionAttribute).Append("\",");
						// The Visible column always follows the optional ones, and after it come
						// all part columns in StreetPartColumnNames order; the row loop depends on
						// this order.
						sqlColumnsString.Append('"').Append("Visible").Append('"');

						foreach (var strCol in RoadConditionLayerTools.StreetPartColumnNames) {
							string strCol2 = '"' + strCol + '"';
							// Column names containing a space are written as "[name]" inside the
							// double quotes.
							if (strCol2.Contains(" ")) strCol2 = "\"[" + strCol + "]\"";
							sqlColumnsString.Append(" ,").Append(strCol2);
						}


						sqlColumnsString.Append(" from ").Append(w.Name).Append(";");

						com.CommandText = sqlColumnsString.ToString();

						using (DbDataReader reader = com.ExecuteReader()) {
							int iCountNotFound = 0;
							while (reader.Read()) {
								iCountNotFound++;
								iCount++;
								if (form != null && (iCount % 10) == 0) {
									form.SetProgress(iCount);
								}

								int iCol = 0;
								// The read order must match the SELECT built above, one iCol step
								// per selected column.
								int iColumnId = Convert.ToInt32(reader.GetValue(iCol++));
								string strId = AsString(reader.GetValue(iCol++), true);
								string strStreetKey = AsString(reader.GetValue(iCol++), true);
								string strSectionKey = string.Empty;
								if (bAlterSectionColumn) strSectionKey = AsString(reader.GetValue(iCol++), true);
								object oRenovated = null;
								if (bAlterRenovatedColumn) oRenovated = reader.GetValue(iCol++);
								string strOldCondition = null;
								if (bAlterOldConditionColumn) {
									// AsDouble returns -1 for a missing or unreadable value, so
									// any negative old condition leaves OldConditionValue null.
									double doub = AsDouble(reader.GetValue(iCol++), true);
									if (doub >= 0) strOldCondition = doub.ToString(CultureInfo.InvariantCulture);
								}

								// Rows whose street key has no entry in the section table are
								// skipped.
								if (_Config._dicStreets.TryGetValue(strStreetKey, out Street street)) {
									StreetSection section = null;
									if (bAlterSectionColumn) {
										// Searching the right section
										foreach (StreetSection strSec in street) {
											if (strSec.Section == strSectionKey) {
												section = strSec;
												break;
											} else {
												string str1 = strSec.Section.Trim(new char[] { '.' }).Replace('.', '_').Replace(DataExportSettings.ColumnInvalidCharReplacement, string.Empty);
												string str2 = strSectionKey.Trim(new char[] { '.' }).Replace('.', '_').Replace(DataExportSettings.ColumnInvalidCharReplacement, string.Empty);
												if (str1 == str2) {
													section = strSec;
													break;
												}
											}
										}
									} else {
										// May take the first existing, if section is not specified
										if (street.Count > 0) {
											Debug.Assert(!Debugger.IsAttached);
											section = street[0];
										}
									}
									if (section != null) {
										if (section.StreetParts == null)
											section.StreetParts = new List<StreetPart>();
										Dictionary<string, object> dicInnerValues = new Dictionary<string, object>();

										// Hide
										bool bShow = AsBoolean(reader.GetValue(iCol++));

										// Store rest in dictionary
										foreach (var strStreetPartCol in RoadConditionLayerTools.StreetPartColumnNames) {
											object oCol = reader.GetValue(iCol++);
											// String values are trimmed before they are stored
											// under their column name.
											if (oCol is string) oCol = ((string)oCol).Trim();
											dicInnerValues[strStreetPartCol] = oCol;
										}
										// Runs before any field is parsed so that an "NL" category
										// with no positive value loads as all-missing.
										RepairRow(dicInnerValues);

										// Any exception skips the remaining fields of this part.
										// The part was already added to its section, so it stays
										// there with whatever was set before the failure.
										try {
											StreetPart part = new StreetPart(iColumnId);
											part.Parent = section;
											section.StreetParts.Add(part);
											part.Condition = new Condition();
											part.Condition.OldConditionValue = strOldCondition;
											part.Show = bShow;

											if (!string.IsNullOrEmpty(AsString(oRenovated))) {
												part.Condition.Renovated = AsBoolean(oRenovated);
											}
											
											part.Name = strId;
											part.Status = !string.IsNullOrEmpty(AsString(dicInnerValues[RoadConditionLayerTools.StreetPartColumnNames[0]], false))
												? (StreetPartWorkingStatus)Enum.Parse(typeof(StreetPartWorkingStatus),
												AsString(dicInnerValues[RoadConditionLayerTools.StreetPartColumnNames[0]]))
												: StreetPartWorkingStatus.TODO;
											// Screenshot paths are stored as one text separated by
											// ';'; empty text gives an empty list.
											part.ScreenShots = new List<string>(string.IsNullOrEmpty(AsString(dicInnerValues[RoadConditionLayerTools.StreetPartColumnNames[1]], false))
												? new string[0]
												: AsString(dicInnerValues[RoadConditionLayerTools.StreetPartColumnNames[1]]).Split(new char[] { ';' }));

											part.LastEditedUser = AsString(dicInnerValues[RoadConditionLayerTools.StreetPartColumnNames[2]], false);
											// An unparsable date leaves LastEdited unchanged.
											if (DateTime.TryParse(AsString(dicInnerValues[RoadConditionLayerTools.StreetPartColumnNames[3]], false),
												out DateTime dtLastEdit)) part.LastEdited = dtLastEdit;

											// Rounding feeds Enum.Parse a numeric string. Example:
											// 2.4 rounds to 2, and Enum.Parse(…, "2") yields value
											// 2, whose ToString becomes ZWAUN_text.
											part.Condition.ZWAUN = AsDouble(dicInnerValues[RoadConditionLayerTools.StreetPartColumnNames[4]]);
											if (part.Condition.ZWAUN >= 0) {
												var z = (ZWWizardForm.ZWAUNEnum)Enum.Parse(typeof(ZWWizardForm.ZWAUNEnum), ((int)Math.Round(part.Condition.ZWAUN)).ToString());
												part.Condition.ZWAUN_text = z.ToString();
											}

											// A negative percentage, -1 when missing, leaves the
											// computed class unset; the same rule holds for RIS,
											// FLI and OBS below.
											part.Condition.ZWSPT_percent = AsDouble(dicInnerValues[RoadConditionLayerTools.StreetPartColumnNames[5]]);
											if (part.Condition.ZWSPT_percent >= 0) part.Condition.ZWSPT = AP9Parameter.calculateZWSPT(part.Condition.ZWSPT_percent);

											part.Condition.ZWRIS_percent = AsDouble(dicInnerValues[RoadConditionLayerTools.StreetPartColumnNames[6]]);
											if (part.Condition.ZWRIS_percent >= 0) part.Condition.ZWRIS = AP9Parameter.calculateZWRIS(part.Condition.ZWRIS_percent);

											part.Condition.ZWFLI_percent = AsDouble(dicInnerValues[RoadConditionLayerTools.StreetPartColumnNames[7]]);
											if (part.Condition.ZWFLI_percent >= 0) part.Condition.ZWFLI = AP9Parameter.calculateZWFLI(part.Condition.ZWFLI_percent);

											// The ZWOBS_Ausbrueche flag is read from column 9
											// before the percentage in column 8 because
											// calculateZWOBS needs both.
											part.Condition.ZWOBS_Ausbrueche = AsBoolean(dicInnerValues[RoadConditionLayerTools.StreetPartColumnNames[9]]);
											part.Condition.ZWOBS_percent = AsDouble(dicInnerValues[RoadConditionLayerTools.StreetPartColumnNames[8]]);
											if (part.Condition.ZWOBS_percent >= 0) part.Condition.ZWOBS = AP9Parameter.calculateZWOBS(part.Condition.ZWOBS_percent, part.Condition.ZWOBS_Ausbrueche);

											part.Condition.ZWENTW_L = AsDouble(dicInnerValues[RoadConditionLayerTools.StreetPartColumnNames[10]]);
											part.Condition.ZWENTW_R = AsDouble(dicInnerValues[RoadConditionLayerTools.StreetPartColumnNames[11]]);
											part.Condition.ZWHSU = dicInnerValues[RoadConditionLayerTools.StreetPartColumnNames[12]]?.ToString();
											part.Condition.ZWLQR_meter = AsDouble(dicInnerValues[RoadConditionLayerTools.StreetPartColumnNames[13]]);
											part.Condition.ZWLQR_percent = AsDouble(dicInnerValues[RoadConditionLayerTools.StreetPartColumnNames[14]]);
											// The paired values are only combined when neither
											// holds the -1 marker that AsDouble returns for
											// missing input.
											if (part.Condition.ZWLQR_meter != -1 && part.Condition.ZWLQR_percent != -1)
												part.Condition.ZWLQR = AP9Parameter.calculateZWLQR(part.Condition.ZWLQR_meter, part.Condition.ZWLQR_percent);

											part.Condition.ZWEKS_meter = AsDouble(dicInnerValues[RoadConditionLayerTools.StreetPartColumnNames[15]]);
											part.Condition.ZWEKS_percent = AsDouble(dicInnerValues[RoadConditionLayerTools.StreetPartColumnNames[16]]);
											if (part.Condition.ZWEKS_meter != -1 && part.Condition.ZWEKS_percent != -1)
												part.Condition.ZWEKS = AP9Parameter.calculateZWEKS(part.Condition.ZWEKS_meter, part.Condition.ZWEKS_percent);

											part.Condition.ZWBTE_qmeter = AsDouble(dicInnerValues[RoadConditionLayerTools.StreetPartColumnNames[17]]);
											part.Condition.ZWBTE_percent = AsDouble(dicInnerValues[RoadConditionLayerTools.StreetPartColumnNames[18]]);
											if (part.Condition.ZWBTE_qmeter != -1 && part.Condition.ZWBTE_percent != -1)
												part.Condition.ZWBTE = AP9Parameter.calculateZWBTE(part.Condition.ZWBTE_qmeter, part.Condition.ZWBTE_percent);

											// The overwrite value is taken only when its column
											// has non-empty text.
											if (!string.IsNullOrEmpty(AsString(dicInnerValues[RoadConditionLayerTools.StreetPartColumnNames[19]], false)))
												part.Condition.ConditionValueOverwrite = AsDouble(dicInnerValues[RoadConditionLayerTools.StreetPartColumnNames[19]]);
										} catch (Exception) {
											if (Debugger.IsAttached) Debugger.Break();
											// empty/missing columns -> skip
										}
									}
								}
							}
							if (iCountNotFound == 0 && Debugger.IsAttached) Debugger.Break();
						}

						// Second pass over the whole tree. Each part found in the colour cache
						// gets its OGC_FID, repaired percentages and an overlay. The others are
						// collected and removed after the loop, because a list cannot change while
						// it is enumerated.
						foreach (Street s in _Config._dicStreets.Values) {
							s.TrimExcess();
							foreach (StreetSection strSec in s) {
								List<StreetPart> lsRemovees = new List<StreetPart>();
								foreach (StreetPart p in strSec.StreetParts) {
									if (!dicCOlorCache.TryGetValue(p.Name, out Pair<int, Color> value)) {
										lsRemovees.Add(p);
										continue;
									}

									TryRepairConditionValues(p.Condition);

									// The part's key becomes the OGC_FID that the colour cache
									// stored for the first row with this id text.
									p.PK_UID = value.V1;
									Overlay overlay = new Overlay(p, this, true, value.V2);
									OverlayTag overlayTag = new OverlayTag(_tab1, p, value.V2, overlay.Position);

									overlay.Tag = overlayTag;
									p.Overlay = overlay;

									_listShapeOverlays.Add(overlay);

									// A second part with an already used key keeps its overlay and
									// stays in its section, but is not indexed in _dicStreetParts.
									if (_Config._dicStreetParts.TryGetValue(p.PK_UID, out StreetPart parts)) {
										if (Debugger.IsAttached) Debugger.Break();
									} else {
										_Config._dicStreetParts.Add(p.PK_UID, p);
									}
								}
								// Remove problematic
								foreach (StreetPart p in lsRemovees) {
									strSec.StreetParts.Remove(p);
								}
								strSec.StreetParts.TrimExcess();
							}
						}
					}
					int iCountParts = 0;
					foreach (Street s in _Config._dicStreets.Values) {
						foreach (StreetSection strSec in s) {
							iCountParts += strSec.StreetParts != null ? strSec.StreetParts.Count : 0;
						}
					}
					if (form != null) form.ChangeProgressbar(ProgressBarStyle.Marquee, 0, 1);

					// The static reverse-lookup tables used by TryRepairConditionValues are
					// dropped, so the next load rebuilds them on demand.
					dic_SPT_P = null;
					dic_OBS_P = null;
					dic_FLI_P = null;
					dic_RIS_P = null;

					// Parts marked extern, marked intern or done get their status colour collected
					// in this buffer. Other parts keep the colour from the colour attribute. The
					// buffer is flushed once per layer, always for TheLayer.
					Dictionary<int,string> icColorBuffer = new Dictionary<int, string>();
					foreach (Overlay over in _listShapeOverlays) {
						switch (over.Tag.Part.Status) {
							case StreetPartWorkingStatus.MARKED_extern:
								RoadConditionLayerTools.SetConditionColor(over, RoadConditionForm.DefaultMarkedColor_e, icColorBuffer);
								break;
							case StreetPartWorkingStatus.MARKED_intern:
								RoadConditionLayerTools.SetConditionColor(over, RoadConditionForm.DefaultMarkedColor_i, icColorBuffer);
								break;
							case StreetPartWorkingStatus.DONE:
								RoadConditionLayerTools.SetConditionColor(over, RoadConditionForm.DefaultDoneColor, icColorBuffer);
								break;
						}
					}
					RoadConditionLayerTools.FinishUpdateOverlayColors(icColorBuffer, _tab1, TheLayer);
				}

				// Only the field is reset; overlay materials keep whatever alpha they were created
				// with.
				_streetAlpha = 1;
			}
			catch (Exception) {
				// The exception is rethrown, leaving the dictionaries and overlay list built up to
				// the failing layer in place.
				if (Debugger.IsAttached) Debugger.Break();
				throw;
			}
		}

		/// <summary>
		/// Shows the schema dialog for the layer in args, owned by the main form; LoadWorkspace
		/// reaches it through Control.Invoke.
		/// </summary>
		void OpenShowShemaForm(object sender, global::Shared.Core.Common.EventArgs<RoadConditionSettings.LayerWrapper> args)
		{
			RoadLayerSchemaForm frm = new RoadLayerSchemaForm(args.Value, false);
			frm.ShowDialog(_tab1._form);
		}

		void RepairRow(Dictionary<string, object> dicValues) {
			// We wont to automatically set all condition values to NULL, if the condition-classification is not set.
			// But, on the other hand, if the classification is set, then at least one value has to be set (not NULL).
			dicValues.TryGetValue(RoadConditionLayerTools.StreetPartColumnNames[0], out var o);
			// Only the category in column 0 decides; a null category leaves the row unchanged.
			if (o == null)
				return;
			string strCat = AsString(o, false);
			if (strCat == "NL") {
				// "No Loadcapacity", no more data
				string[] strCols = {
					RoadConditionLayerTools.StreetPartColumnNames[4],//ZWAUN
					RoadConditionLayerTools.StreetPartColumnNames[5],//ZWSPT_percent
					RoadConditionLayerTools.StreetPartColumnNames[6],//ZWRIS_PERCENT
					RoadConditionLayerTools.StreetPartColumnNames[7],//ZWFLI_percent
					RoadConditionLayerTools.StreetPartColumnNames[8],//ZWOBA
					RoadConditionLayerTools.StreetPartColumnNames[13],//ZWLQR_m
					RoadConditionLayerTools.StreetPartColumnNames[14],//ZWLQR_%
					RoadConditionLayerTools.StreetPartColumnNames[15],//ZWEKS_m
					RoadConditionLayerTools.StreetPartColumnNames[16],//ZWEKS_%
					RoadConditionLayerTools.StreetPartColumnNames[17],//ZWBTE_qm
					RoadConditionLayerTools.StreetPartColumnNames[18],//ZBTE_%
					};
				// If any listed value is above 0, the row keeps all its values. Example: category
				// "NL" with ZWAUN 0 and the others null sets every listed column to null, so
				// AsDouble later returns -1 for each.
				foreach (string strCol in strCols) {
					dicValues.TryGetValue(strCol, out o);
					double dVal = AsDouble(o);
					if (dVal > 0)
						return;
				}
				foreach (string strCol in strCols) {
					dicValues[strCol] = null;
				}
			}
		}

		/// <summary>
		/// Reverse-lookup tables from a computed class value back to a whole percentage 0..100.
		/// They are static, so shared by all instances, built on first need and cleared at the end
		/// of each LoadWorkspace.
		/// </summary>
		static Dictionary<double, double> dic_RIS_P = null;
		static Dictionary<double, double> dic_FLI_P = null;
		static Dictionary<double, double> dic_OBS_P = null;
		static Dictionary<double, double> dic_SPT_P = null;

		/// <summary>
		/// Fills a missing percentage (below 0) from a stored class value (above 0) for RIS, FLI,
		/// OBS and SPT. The class must match a table key exactly. When several percentages give the
		/// same class, the highest wins, because later entries overwrite. Example: if 10 and 11
		/// both gave 1.5, a class of 1.5 maps to 11. An unmatched class leaves the percentage
		/// negative.
		/// </summary>
		static void TryRepairConditionValues(Condition c) {
			if (c == null) return;
			if (c.ZWRIS > 0 && c.ZWRIS_percent < 0) {
				if (dic_RIS_P == null) {
					// Create lookup table
					dic_RIS_P = new Dictionary<double, double>(101);
					for (int i = 0; i <= 100; i++) {
						double d = AP9Parameter.calculateZWRIS(i);
						dic_RIS_P[d] = i;
					}
				}
				if (dic_RIS_P.TryGetValue(c.ZWRIS, out var p)) {
					c.ZWRIS_percent = p;
					double dd = AP9Parameter.calculateZWRIS(p);	// Only for Debug
				} else {
					if (Debugger.IsAttached) Debugger.Break();
				}
			}

			if (c.ZWFLI > 0 && c.ZWFLI_percent < 0) {
				if (dic_FLI_P == null) {
					// Create lookup table
					dic_FLI_P = new Dictionary<double, double>(101);
					for (int i = 0; i <= 100; i++) {
						double d = AP9Parameter.calculateZWFLI(i);
						dic_FLI_P[d] = i;
					}
				}
				if (dic_FLI_P.TryGetValue(c.ZWFLI, out var p)) {
					c.ZWFLI_percent = p;
					double dd = AP9Parameter.calculateZWFLI(p);	// Only for Debug
				} else {
					if (Debugger.IsAttached) Debugger.Break();
				}
			}

			if (c.ZWOBA.d > 0 && c.ZWOBS_percent < 0) {
				if (dic_OBS_P == null) {
					// Create lookup table
					dic_OBS_P = new Dictionary<double, double>(101);
					for (int i = 0; i <= 100; i++) {
						ZWOBS da = AP9Parameter.calculateZWOBS(i);
						dic_OBS_P[da.d] = i;
					}
				}
				// The table is built from the one-argument calculateZWOBS call, so 0.5 is
				// subtracted from the stored value before the lookup when ZWOBS_Ausbrueche is set.
				double d = c.ZWOBS_Ausbrueche
					? c.ZWOBA.d - 0.5
					: c.ZWOBA.d;
				if (dic_OBS_P.TryGetValue(d, out var p)) {
					c.ZWOBS_percent = p;
					ZWOBS da = AP9Parameter.calculateZWOBS(p, c.ZWOBS_Ausbrueche);	// Only for Debug
				} else {
					if (Debugger.IsAttached) Debugger.Break();
				}
			}

			if (c.ZWSPT > 0 && c.ZWSPT_percent < 0) {
				if (dic_SPT_P == null) {
					// Create lookup table
					dic_SPT_P = new Dictionary<double, double>(101);
					for (int i = 0; i <= 100; i++) {
						double d = AP9Parameter.calculateZWSPT(i);
						dic_SPT_P[d] = i;
					}
				}
				if (dic_SPT_P.TryGetValue(c.ZWSPT, out var p)) {
					c.ZWSPT_percent = p;
					double dd = AP9Parameter.calculateZWSPT(p);	// Only for Debug
				} else {
					if (Debugger.IsAttached) Debugger.Break();
				}
			}
		}

		/// <summary>
		///  converts value to double
		/// </summary>
		/// <param name="o"></param>
		/// <param name="asMinusOne">returns -1 if conversation fails. Otherwise it is returned zero</param>
		/// <returns></returns>
		internal static double AsDouble(object o, bool asMinusOne = true)
        {
            // DBNull, null and empty text all count as missing; double values are returned
            // unchanged.
            if (o is DBNull) o = null;
            if (o is string && string.IsNullOrEmpty((string)o)) o = null;
            if (o is double) return (double)o;
            if (o != null)
            {
                // Other values are parsed from their text with NumberStyles.Any and the invariant
                // culture. Example: "2.5" gives 2.5 whatever the system culture is.
                if (!double.TryParse(o.ToString(), NumberStyles.Any,
                    CultureInfo.InvariantCulture, out double ret))
                {
                    if (asMinusOne) return -1;
                    return 0;
                }
                return ret;
            }
            if (asMinusOne) return -1;
            return 0;
        }

        /// <summary>
        /// Converts a database value to bool; DBNull, null and empty text give false.
        /// </summary>
        internal static bool AsBoolean(object o)
        {
	        if (o is DBNull) o = null;
	        if (o is string && string.IsNullOrEmpty((string)o)) o = null;

	        // Strings are IConvertible and go through Boolean parsing. Example: "True" or "false"
	        // work but "1" throws a FormatException, while a numeric 1 gives true.
	        if (o is IConvertible convertible) return convertible.ToBoolean(CultureInfo.InvariantCulture);
            if (o == null) return false;
	        // Reached only for non-null values that are not IConvertible; their text must parse as
	        // a boolean.
	        return Convert.ToBoolean(o.ToString());
		}

        internal static string AsString(object o, bool asEmpty = false)
        {
            if (o is DBNull) o = null;
            // Doubles use the invariant culture. Example: 2.5 becomes "2.5", never "2,5".
            if (o is double) return ((double)o).ToString(CultureInfo.InvariantCulture);
            if (o == null)
            {
                // asEmpty decides whether a missing value comes back as null or as an empty
                // string.
                if (!asEmpty) return null;
                return string.Empty;
            }
            return o.ToString();
        }

	    /// <summary>
	    /// Sets the configuration and prepares each imported layer table, then builds the street
	    /// tree. No overlays are created here; LoadWorkspace does that afterwards. Each layer's
	    /// connection is disposed after its table work is done. The layer column indexes must
	    /// already point into the shortened row arrays used below.
	    /// </summary>
	    public void CreateNewWorkspace(IList<RoadConditionSettings.LayerWrapper> listImportedLayers, RoadConditionSettings config, ProgressForm form)
        {
            _Config = config;

            // Read all points in a dictionary
			Dictionary<Pair<string, RoadConditionSettings.LayerWrapper>, Pair<string, Dictionary<string, List<Pair<string, object[]>>>>> dicAllData = new Dictionary<Pair<string, RoadConditionSettings.LayerWrapper>, Pair<string, Dictionary<string, List<Pair<string, object[]>>>>>();
			_Config._dicStreets = new Dictionary<string, Street>();
			_Config._dicStreetSections = new Dictionary<Pair<Street, string>, StreetSection>();
			_Config._dicStreetParts = new Dictionary<int, StreetPart>();
			{
				Dictionary<RoadConditionSettings.LayerWrapper, List<(string, string)>> dicColumnTypesPerLayer =
					new Dictionary<RoadConditionSettings.LayerWrapper, List<(string, string)>>();
				foreach (RoadConditionSettings.LayerWrapper w in listImportedLayers)
				{
					using (DbConnection conn = _factory.GetConnection(w, null))
					{
						// Column types per layer, later handed to
						// ConditionColumnsProvider.FillCondition for that layer's rows.
						dicColumnTypesPerLayer.Add(w, SqliteHelper.GetTableColumns(conn, w.Name, true, true, false));

						string strIdAttr;
						if (string.IsNullOrEmpty(w.IdAttribute)) {
							strIdAttr = "OGC_FID";
						} else {
							strIdAttr = w.IdAttribute;
						}

						List<(string, string)> listColsAndTypes = SqliteHelper.GetTableColumns(conn, w.Name, true, true, true);
						Dictionary<string, string> colNames = new Dictionary<string, string>();
						foreach (var v in listColsAndTypes) colNames.Add(v.Item1, v.Item2);

						// Add Visible column if not exists
						if (!colNames.ContainsKey("Visible")) {
							// Visible is added as a LONG with default 1, so existing rows start
							// visible.
							SqliteHelper.AddColumn(conn, w.Name, "Visible", SqlCreateTableColumnAttribute.eDataType.LONG, 1);
						}

						// Add missing StreetPart columns
						for (int i = 0; i < RoadConditionLayerTools.StreetPartColumnNames.Length; i++) {
							string strColName = RoadConditionLayerTools.StreetPartColumnNames[i];
							string strDataType = RoadConditionLayerTools.StreetPartColumnTypes[i];

							if (colNames.TryGetValue(strColName, out string p)) {
								if (p == strDataType) continue;
							} else {
								object oDefaultValue = null;
								if (strColName == "Visible")
									oDefaultValue = 1;
								SqliteHelper.AddColumn(conn, w.Name, strColName, strDataType, oDefaultValue);
							}
						}

						Dictionary<string, string> dicInsertedIds = new Dictionary<string, string>();

						// Readout all date in the database, which are duplicates or have no ID or have no Street/Section information.
						// Debug: Report duplicates or table problems on the fly with transaction model!
						using (DbCommand com = conn.CreateCommand()) {
							// First pass over all ids: empty ids are skipped, and a repeated id
							// throws and aborts the whole import. Without an IdAttribute, OGC_FID
							// is used. The distinct id count sizes the progress bar.
							com.CommandText = "SELECT " + strIdAttr + " FROM " + w.Name + " ORDER BY OGC_FID;";

							using (DbDataReader reader = com.ExecuteReader()) {
								while (reader.Read()) {
									string strId = AsString(reader.GetValue(0), false);
									if (string.IsNullOrEmpty(strId)) continue;
									if (dicInsertedIds.ContainsKey(strId)) {
										throw new Exception("The ID column contains duplicate value " + strId);
									}
									dicInsertedIds.Add(strId, strId);
								}
							}
						}
						form.ChangeProgressbar(ProgressBarStyle.Continuous, 0, dicInsertedIds.Count);

						int iCountImported = 0;
						int iCountFeatures = 0;

						// Readout all date in the database, which are duplicates or have no ID or have no Street/Section information.
						// Debug: Report duplicates or table problems on the fly with transaction model!
						Dictionary<Pair<int, string>, Dictionary<long, string>> dicUpdateStreetKeys = new Dictionary<Pair<int, string>, Dictionary<long, string>>();
						using (DbCommand com = conn.CreateCommand()) {
							com.CommandText = "SELECT * FROM " + w.Name + " ORDER BY OGC_FID;";

							using (DbDataReader reader = com.ExecuteReader()) {
								while (reader.Read()) {
									iCountFeatures++;
									if ((iCountFeatures % 10) == 0) {
										form.SetProgress(iCountFeatures);
									}

									List<object> values = new List<object>(reader.FieldCount);
									// Geometry and binary columns are left out, so the positions
									// in objs differ from table positions, and the layer's column
									// indexes are applied to this shorter array.
									for (int i = 0; i < reader.FieldCount; i++)
									{
										string strDataType = reader.GetDataTypeName(i).ToLower();
										if (SqliteHelper.IsGeomType(conn, w.Name, reader.GetName(i), strDataType)) continue;
										if (SqliteHelper.IsBinaryType(strDataType)) continue;

										object value = reader.GetValue(i);
										values.Add(value);
									}

									object[] objs = values.ToArray();
									// The first kept value is read as the feature id that the
									// write-back updates key on.
									long lFID2 = Convert.ToInt64(objs[0]);
									string strID = AsString(objs[w.IdAttributeColumnIndex], false);
									if (!string.IsNullOrEmpty(strID)) {
										string strStreetKey = w.StreetKeyAttributeColumnIndex >= 0 ? AsString(objs[w.StreetKeyAttributeColumnIndex], false) : null;
										string strStreetName = w.StreetNameAttributeColumnIndex >= 0 ? AsString(objs[w.StreetNameAttributeColumnIndex], false) : null;
										string strSection = w.StreetSectionAttributeColumnIndex >= 0 ? AsString(objs[w.StreetSectionAttributeColumnIndex], false) : null;

										string strStreetKeyOld = strStreetKey;
										string strStreetNameOld = strStreetName;
										string strSectionOld = strSection;

										// Values are normalized before grouping. A change is
										// queued only when its column exists and is not the same
										// column as an earlier one, so no column is written twice
										// for one row.
										GetStreetAndSectionForPart(w, ref strStreetKey, ref strStreetName, ref strSection);

										if (strStreetKeyOld != strStreetKey && w.StreetKeyAttributeColumnIndex >= 0) {
											if (!dicUpdateStreetKeys.TryGetValue(new Pair<int, string>(-1000, w.StreetKeyAttribute), out Dictionary<long, string> dic)) {
												dicUpdateStreetKeys.Add(new Pair<int, string>(-1000, w.StreetKeyAttribute), dic = new Dictionary<long, string>());
											}
											dic.Add(lFID2, strStreetKey);
										}
										if (strStreetNameOld != strStreetName && w.StreetNameAttributeColumnIndex >= 0
											&& w.StreetNameAttributeColumnIndex != w.StreetKeyAttributeColumnIndex) {
											if (!dicUpdateStreetKeys.TryGetValue(new Pair<int, string>(-2000, w.StreetNameAttribute), out Dictionary<long, string> dic)) {
												dicUpdateStreetKeys.Add(new Pair<int, string>(-2000, w.StreetNameAttribute), dic = new Dictionary<long, string>());
											}
											dic.Add(lFID2, strStreetName);
										}
										if (strSectionOld != strSection && w.StreetSectionAttributeColumnIndex >= 0
											&& w.StreetSectionAttributeColumnIndex != w.StreetNameAttributeColumnIndex &&
											w.StreetSectionAttributeColumnIndex != w.StreetKeyAttributeColumnIndex) {
											if (!dicUpdateStreetKeys.TryGetValue(new Pair<int, string>(-3000, w.StreetSectionAttribute), out Dictionary<long, string> dic)) {
												dicUpdateStreetKeys.Add(new Pair<int, string>(-3000, w.StreetSectionAttribute), dic = new Dictionary<long, string>());
											}
											dic.Add(lFID2, strSection);
										}

										Pair<string, RoadConditionSettings.LayerWrapper> key = new Pair<string, RoadConditionSettings.LayerWrapper>(strStreetKey, w);
										if (!dicAllData.TryGetValue(key, out var dicAll)) {
											dicAll = new Pair<string, Dictionary<string, List<Pair<string, object[]>>>>(strStreetName, new Dictionary<string, List<Pair<string, object[]>>>());
											dicAllData.Add(key, dicAll);
										}
										if (!dicAll.V2.TryGetValue(strSection, out var listParts)) {
											listParts = new List<Pair<string, object[]>>();
											dicAll.V2.Add(strSection, listParts);

											// Counts distinct sections, not rows.
											iCountImported++;
										}
										listParts.Add(new Pair<string, object[]>(strID, objs));
									} else {
										Debug.Assert(false);
									}
								}
							}
						}

						int iCountFeatureUpdateValues = 0;
						int iCountFeatureUpdates = 0;
						foreach (var kv in dicUpdateStreetKeys) {
							iCountFeatureUpdates += kv.Value.Count;
						}
						if (iCountFeatureUpdates > 0) form.ChangeProgressbar(ProgressBarStyle.Continuous, 0, iCountFeatureUpdates);
						foreach (var kv in dicUpdateStreetKeys) {
							using (DbCommand com = conn.CreateCommand()) {
								int iColIndex = kv.Key.V1;
								string strColName = kv.Key.V2;
								// One parameterized UPDATE per corrected column. Its parameters
								// are created on the first row and only get new values afterwards.
								com.CommandText = "UPDATE " + w.Name + " SET \"" + strColName + "\" = @value WHERE OGC_FID = @ogc;";
								int iCount2 = 0;
								foreach (var kv2 in kv.Value) {
									if (iCountFeatureUpdateValues++ % 10 == 0) {
										form.SetProgress(iCountFeatureUpdateValues);
									}
									long lFID2 = kv2.Key;
									string strStreetKey = kv2.Value;
									if (iCount2++ == 0) {
										SqliteHelper.AddParameter(com, "@value", strStreetKey);
										SqliteHelper.AddParameter(com, "@ogc", lFID2);
									} else {
										com.Parameters["@value"].Value = strStreetKey;
										com.Parameters["@ogc"].Value = lFID2;
									}
									int i = com.ExecuteNonQuery();
									iCountFeatureUpdateValues++;
								}
							}
						}

						// Alter source tables on GIS-Layer
						string strTableListName = w.Name + RoadConditionLayerTools.SectionTableNameAppendix;
						using (DbCommand com = conn.CreateCommand()) {
							// Fails if the section table already exists, so this method assumes a
							// fresh table. The id numbers itself (INTEGER PRIMARY KEY), as the insert
							// below gives it NULL.
							com.CommandText = "CREATE TABLE " + strTableListName + " (" + RoadConditionLayerTools.StreetSectionColumnNames[0] + " INTEGER PRIMARY KEY, "
								+ RoadConditionLayerTools.StreetSectionColumnNames[1] + " TEXT, "
								+ RoadConditionLayerTools.StreetSectionColumnNames[2] + " TEXT, "
								+ RoadConditionLayerTools.StreetSectionColumnNames[3] + " TEXT, " + RoadConditionLayerTools.StreetSectionColumnNames[4] + " BOOLEAN);";
							int iCountFeatures2 = com.ExecuteNonQuery();
							if (iCountFeatures2 < 0) throw new Exception("Could not execute SQL command \"" + com.CommandText + "\"");
						}
						// The layer's overlay table, one visible row per part, that FinishUpdateOverlayVisible
						// and FinishUpdateOverlayColors update by the part's id.
						using (DbCommand com = conn.CreateCommand()) {
							string strOverlay = RoadConditionDataManagerGridViewControl.Shape.OverlayName + "_" + w.Name;
							com.CommandText = "CREATE TABLE " + strOverlay + " (FeatureId INTEGER PRIMARY KEY, pVisible INTEGER, "
								+ RoadConditionDataManagerGridViewControl.Shape.ColortypeAttribute + " TEXT);"
								+ "INSERT INTO " + strOverlay + " (FeatureId, pVisible) SELECT OGC_FID, 1 FROM " + w.Name + ";";
							com.ExecuteNonQuery();
						}

						int iCount2Total = 0;
						foreach (var kv in dicAllData) {
							iCount2Total += kv.Value.V2.Count;
						}
						if (iCount2Total > 0) form.ChangeProgressbar(ProgressBarStyle.Continuous, 0, iCount2Total);
						using (DbCommand com = conn.CreateCommand()) {
							// Inserts one row per (street, section) pair found above; the NULL id
							// is numbered by SQLite. All parameters are created once, @Visible
							// stays true, and the name, key and section values are reset per row.
							com.CommandText = "INSERT INTO " + strTableListName +
								" (PK_UID,Section, StreetKey, StreetName, Visible) " +
								"VALUES(NULL,@Section, @StreetKey,@StreetName,@Visible)";
							// New sections start out visible (LoadWorkspace reads Visible as a boolean).
							SqliteHelper.AddParameter(com, "@Visible", true);
							SqliteHelper.AddParameter(com, "@StreetName", "");
							SqliteHelper.AddParameter(com, "@StreetKey", "");
							SqliteHelper.AddParameter(com, "@Section", "");
							int iCount = 0;
							int iCount2 = 0;
							foreach (var kv in dicAllData) {
								iCount++;
								Pair<string, RoadConditionSettings.LayerWrapper> p = kv.Key;
								Pair<string, Dictionary<string, List<Pair<string, object[]>>>> p2 = kv.Value;

								string strKey = p.V1;
								string strStreetName = p2.V1;
								com.Parameters["@StreetName"].Value = strStreetName;
								com.Parameters["@StreetKey"].Value = strKey;
								foreach (var kv2 in p2.V2) {
									if (iCount2++ % 10 == 0) form.SetProgress(iCount2);
									string strSection = kv2.Key;
									com.Parameters["@Section"].Value = strSection;
									int iCountAffected = com.ExecuteNonQuery();
								}
							}

						}
					}
				}

				// Create Street/StreetSection/StreetPart structure
				form.ChangeProgressbar(ProgressBarStyle.Continuous, 0, dicAllData.Count);
				form.SetProgress(0);
				int iStatus = 0;
				foreach (var kv in dicAllData) {
					// Street loop
					string strKey = kv.Key.V1;
					RoadConditionSettings.LayerWrapper wr = kv.Key.V2;

					// The capacity is the number of sections grouped under this street.
					Street street = new Street(strKey, kv.Value.V2.Count);
					street.Layer = wr;
					string strName = kv.Value.V1;
					Dictionary<string, List<Pair<string, object[]>>> dicRows = kv.Value.V2;
					foreach (var kv2 in dicRows) {
						StreetSection section = new StreetSection();
						section.Parent = street;
						street.Add(section);
						section.Section = kv2.Key;
						section.StreetName = strName;
						section.StreetParts = new List<StreetPart>(kv2.Value.Count);

						// Section loop
						List<Pair<string, object[]>> listParts = kv2.Value;
						foreach (var strid_dataArray in listParts) {
							// Part loop
							object[] objs = strid_dataArray.V2;
							
							StreetPart p = new StreetPart(Convert.ToInt32(objs[0]));
							p.Parent = section;
							p.Name = AsString(objs[p.Layer.IdAttributeColumnIndex], false);
							p.Condition = new Condition();
							object cond = p.Layer.OldConditionAttributeColumnIndex >= 0
								? objs[p.Layer.OldConditionAttributeColumnIndex] : null;
							p.Condition.OldConditionValue = AsString(cond, false);

							if (p.Layer.RenovatedAttributeColumnIndex != -1) {
								p.Condition.Renovated = AsBoolean(objs[p.Layer.RenovatedAttributeColumnIndex]);
							}
							
							// Fills the condition fields from the row, using this layer's column
							// types.
							ConditionColumnsProvider.FillCondition(p, dicColumnTypesPerLayer[wr], objs);

							section.StreetParts.Add(p);

							// Dictionary.Add throws if two parts share the same id.
							_Config._dicStreetParts.Add(p.PK_UID, p);
						}
						_Config._dicStreetSections.Add(new Pair<Street, string>(section.Parent, section.Section), section);
						iStatus++;
						form.SetProgress(iStatus);
					}
                    // Street keys must be unique across all imported layers: the grouping key
                    // includes the layer, but this dictionary does not, so a repeat throws.
                    _Config._dicStreets.Add(street.StreetKey, street);
				}
			}
		}

		/// <summary>
		/// Fills empty street key, name and section values. An empty key becomes "_undefined_" plus
		/// the key attribute name. A key with an empty section whose last space-separated token is
		/// an integer is split. Example: "Main Street 3" gives section "3" and name "Main Street".
		/// Any other empty section becomes "_undefined_" plus the section attribute, or "ROUTE"
		/// when the layer has no section column. An empty name falls back to the key.
		/// </summary>
		static void GetStreetAndSectionForPart(RoadConditionSettings.LayerWrapper w, ref string strStreetKey, ref string strStreetName, ref string strSection) {
			bool bFill = false;
			if (strStreetKey == null || string.IsNullOrEmpty(strStreetKey.Trim())) {
				strStreetKey = "_undefined_" + w.StreetKeyAttribute; bFill = true;
			}
			if (!bFill) {
				if (strSection == null || string.IsNullOrEmpty(strSection.Trim())) {
					string[] strSplit = strStreetKey.Split(new char[] {' '});
					strSection = strSplit[strSplit.Length - 1];
					if (strSplit.Length > 1 && int.TryParse(strSection, out int _)) {
						int idx1 = strStreetKey.LastIndexOf(' ');
						strStreetName = strStreetKey.Substring(0, idx1);
					} else {
						strSection = "_undefined_" + (w.StreetSectionAttributeColumnIndex >= 0 ? w.StreetSectionAttribute : "ROUTE");
					}
				}
			}
			if (strSection == null || string.IsNullOrEmpty(strSection.Trim())) {
				strSection = "_undefined_" + (w.StreetSectionAttributeColumnIndex >= 0 ? w.StreetSectionAttribute : "ROUTE");
			}
			if (strStreetName == null || string.IsNullOrEmpty(strStreetName.Trim())) {
				strStreetName = strStreetKey;
			}
			Debug.Assert(!Debugger.IsAttached);
		}

		/// <summary>
		/// Adds a part for an existing table row after the workspace is loaded. It places the part
		/// in its street and section, creating them if needed, and makes its name unique. It writes
		/// a changed name back and creates its overlay. It throws if the id is already known. The
		/// overlay list and ColumNamesAndTypes must be filled.
		/// </summary>
		public StreetPart InsertNewPart(RoadConditionSettings.LayerWrapper w, int iId) {
			if (_Config._dicStreetParts.ContainsKey(iId)) {
				throw new Exception("Part Id already exists: " + iId.ToString());
			}

			// The row comes without internal and geometry columns, and the layer's column indexes
			// are applied to it.
			object[] objs = GetRow(w, iId);

			string strStreetKey = w.StreetKeyAttributeColumnIndex >= 0 ? AsString(objs[w.StreetKeyAttributeColumnIndex], false) : null;
			string strStreetName = w.StreetNameAttributeColumnIndex >= 0 ? AsString(objs[w.StreetNameAttributeColumnIndex], false) : null;
			string strSection = w.StreetSectionAttributeColumnIndex >= 0 ? AsString(objs[w.StreetSectionAttributeColumnIndex], false) : null;
			GetStreetAndSectionForPart(w, ref strStreetKey, ref strStreetName, ref strSection);

			if (!_Config._dicStreets.TryGetValue(strStreetKey, out Street street)) {
				street = new Street(strStreetKey, 0);
				street.Layer = w;
				_Config._dicStreets.Add(street.StreetKey, street);
			}
			Pair<Street, string> key = new Pair<Street, string>(street, strSection);
			if (!_Config._dicStreetSections.TryGetValue(key, out StreetSection section)) {
				section = new StreetSection();
				section.Parent = street;
				section.Section = strSection;
				section.StreetName = strStreetName;
				section.StreetParts = new List<StreetPart>();
				street.Add(section);
				_Config._dicStreetSections.Add(key, section);
			}

			StreetPart p = new StreetPart(iId);
			p.Parent = section;
			p.Name = AsString(objs[w.IdAttributeColumnIndex], false);
			bool bIdIsString = true;

			// Ensure that the name is unique
			int i = 1;
			string strNewName = p.Name;
			if (strNewName.EndsWith(".0") && strNewName.Contains(" ")) {
				int idx = strNewName.LastIndexOf(' ');
				int iLen = strNewName.Length - 3 - idx;
				if (iLen > 0 && int.TryParse(strNewName.Substring(idx+2,iLen), out int i2)) {
					string strNewName2 = strNewName.Substring(0, idx);
					foreach (StreetPart streetPart in _Config._dicStreetParts.Values) {
						if (streetPart.Name == strNewName2) {
							i = i2 + 1;
							strNewName = strNewName2;
							break;
						}
					}
				}
			}

			// A text id column decides between the two renaming schemes below.
			bIdIsString = ColumNamesAndTypes[w.IdAttributeColumnIndex].Item2 == SqlCreateTableColumnAttribute.eDataType.TEXT_UTF8;

			// The loop repeats until no loaded part has the name. Text example: "A7" taken → "A7
			// 1.0", and if that is taken too → "A7 2.0". Numeric example: "42" taken → "999999",
			// then "999998". Each try scans all parts.
			bool bContinue = true;
			while (bContinue) {
				bool bContained = false;
				foreach (StreetPart streetPart in _Config._dicStreetParts.Values) {
					if (streetPart.Name == p.Name) {
						if (!bIdIsString) p.Name = (1000000 - i++).ToString();
						else p.Name = strNewName + " " + (i++).ToString() + ".0";
						bContained = true;
						break;
					}
				}
				if (!bContained) bContinue = false;
			}
			// A changed name is written to the id column of this feature's row, so the table and
			// the model agree.
			if (p.Name != strNewName) {
				// Update part-row in spatialite layer, if name has changed
				DbConnection conn = _factory.GetConnection(w, null);
				using (DbCommand com = conn.CreateCommand()) {
					com.CommandText = "UPDATE " + w.Name + " SET " + w.IdAttribute + " = @name WHERE OGC_FID = " + p.PK_UID.ToString() + ";";
					SqliteHelper.AddParameter(com, "@name", p.Name);
					int iCount = com.ExecuteNonQuery();
				}
			}
			p.Condition = new Condition();
			object cond = p.Layer.OldConditionAttributeColumnIndex >= 0
				? objs[p.Layer.OldConditionAttributeColumnIndex] : null;
			p.Condition.OldConditionValue = cond?.ToString();

			if (p.Layer.RenovatedAttributeColumnIndex != -1) {
				p.Condition.Renovated = AsBoolean(objs[p.Layer.RenovatedAttributeColumnIndex]);
			}

			section.StreetParts.Add(p);

			// The line colour comes from the colour attribute of the row read above, not from a
			// status colour.
			object oCol = objs[w.ColorAttributeColumnIndex];
			Color colorLine = VectorLayerTools.GetFeatureColorByAttribute(
				oCol, w, 255);

			Overlay overlay = new Overlay(p, this, true, colorLine);
			OverlayTag overlayTag = new OverlayTag(_tab1, p, colorLine, overlay.Position);

			overlay.Tag = overlayTag;
			p.Overlay = overlay;

			_listShapeOverlays.Add(overlay);

			_Config._dicStreetParts.Add(p.PK_UID, p);
			// Refreshes the part and section status displays on the form's other tabs.
			_tab1._form._tab4.UpdatePartStatus(p);
			_tab1._form._tab3.UpdateSectionStatus(p);
			return p;
		}

		/// <summary>
		/// Exports TheLayer to a shapefile. Internal columns and the raw part columns are excluded,
		/// and ConditionColumnsProvider supplies the condition values from the loaded parts. The
		/// progress bar is sized by the number of indexed parts.
		/// </summary>
		public void SaveConditionShape(string strOutfile, ProgressForm form)
		{
			RoadConditionSettings.LayerWrapper w = TheLayer;
			DbConnection conn = _factory.GetConnection(w, null);
			Spatialite2Shp exporter = new Spatialite2Shp();

			form.ChangeProgressbar(ProgressBarStyle.Continuous, 0, _Config._dicStreetParts.Count);
			exporter.ProgressForm = form;
			exporter.ExcludeColumns = new List<string>(new[] {"OGC_FID", "Visible", "P_ORIGINAL_JSON", "P_ID", "original_geom" });
			exporter.ExcludeColumns.AddRange(RoadConditionLayerTools.StreetPartColumnNames);

			// The provider gets 10 while the license is evaluating and 0 otherwise.
			int maxObjects = Program.LicenseClient.IsEvaluating() ? 10 : 0;
            List<string> warnings = new List<string>();

            exporter.Convert(strOutfile, conn, w.Name, warnings, new ConditionColumnsProvider(_Config._dicStreetParts, w, maxObjects), -1, int.MaxValue);
		}

		void SetStreetHeight(float fHightAbsolut, float fOldHightAbsolut)
        {
			// Overlays are moved by the difference only. Example: from 10 to 12 shifts each model
			// Y by +2, and equal heights return early.
			float fOffset = fHightAbsolut - fOldHightAbsolut;
			if (fOffset == 0) return;

			foreach (Overlay overlay in _listShapeOverlays) {
				Vector3 pos = overlay.Position.Model;
				overlay.Position = new Location(new Vector3(pos.X, pos.Y + fOffset, pos.Z));
			}
        }

        /// <summary>
        ///     Update the care corrections.
        /// </summary>
        /// <param name="northOffset"></param>
        /// <param name="eastOffset"></param>
        public void SetStreetCorrectionOffset(decimal northOffset, decimal eastOffset)
        {
            // Positions are computed from each overlay's original geo position every time, so
            // repeated calls do not add up. Z is kept from the current position. Example: east 1.5
            // and north -2 give original X + 1.5 and Y - 2. The lock is taken on the viewer object
            // stored by SetRuntimeAndModel.
            lock (_overlayService)
            {
                foreach (Overlay overlay in _listShapeOverlays) {
                    OverlayTag tag = overlay.Tag;

                    GeoVector3 v3 = new GeoVector3(tag.OriginalPosition.Geo);
                    v3.X+=eastOffset;
                    v3.Y+=northOffset;
                    v3.Z = overlay.Position.Geo.Z;

					overlay.Position = new Location(v3);
                }
            }
        }

        public void SetConfig(RoadConditionSettings settingsRoadCondition) {
            // Only replaces the reference; the tree and overlays are not rebuilt until
            // LoadWorkspace runs.
            _Config = settingsRoadCondition;
        }

        /// <summary>
        /// Writes all part columns of one part to its row in TheLayer's table, found by OGC_FID. A
        /// null part is ignored.
        /// </summary>
        public void UpdatePartInDB(StreetPart part)
        {
            if (part == null) return;

            int k;
            int i;
            bool bNew = false;
            // The command is built once; parameters are named @p1..@pN by their position in
            // StreetPartColumnNames.
            if (_comUpdatePart == null) {
                bNew = true;
                DbConnection conn = _factory.GetConnection(TheLayer, null);
                // When the connection is disposed, ConnOnDisposed drops the command so that the
                // next call rebuilds it.
                conn.Disposed += ConnOnDisposed;
                _comUpdatePart = conn.CreateCommand();
                StringBuilder sqlColumnsString = new StringBuilder();
                sqlColumnsString.Append("UPDATE " + TheLayer.Name + " SET ");
                i = 1;
                foreach (var strCol in RoadConditionLayerTools.StreetPartColumnNames) {
                    if (i > 1) sqlColumnsString.Append(",");
                    // Parameters are named by position: column names such as "ZWLQR_%" are no valid
                    // parameter names.
                    string strCol2 = "@p" + i;
                    i++;
                    sqlColumnsString.Append('"').Append(strCol).Append("\"=").Append(strCol2);
                }

                sqlColumnsString.Append(" WHERE \"OGC_FID\"=@OGC_FID;");
                _comUpdatePart.CommandText = sqlColumnsString.ToString();
            }
            i = 1;
            foreach (var strCol in RoadConditionLayerTools.StreetPartColumnNames) {
                object oVal;
                // The case labels must match the entries of StreetPartColumnNames; any other name
                // writes NULL.
                switch (strCol) {
                    case "ROC":
                        oVal = part.Status.ToString();
                        break;
                    case "SSH": {
                            StringBuilder sb = new StringBuilder();
                            int y = 0;
                            foreach (string s in part.ScreenShots) {
                                if (y++ > 0) sb.Append(';');
                                sb.Append(s);
                            }
                            oVal = sb.ToString();
                        }
                        break;
                    case "LUS":
                        oVal = part.LastEdited;
                        break;
                    case "LUA":
                        oVal = part.LastEditedUser;
                        break;
                    case "ZWA":
                        oVal = part.Condition.ZWAUN;
                        // Negative markers become NULL. Example: -1 converts to -1 and is dropped,
                        // while 35.0 is kept. Convert.ToInt32 rounds, so -0.4 becomes 0 and is
                        // kept as -0.4.
                        oVal = oVal is IConvertible && Convert.ToInt32(oVal) >= 0 ? oVal : null;
                        break;
                    case "ZWS":
                        oVal = part.Condition.ZWSPT_percent;
                        oVal = oVal is IConvertible && Convert.ToInt32(oVal) >= 0 ? oVal : null;
                        break;
                    case "ZWR":
                        oVal = part.Condition.ZWRIS_percent;
                        oVal = oVal is IConvertible && Convert.ToInt32(oVal) >= 0 ? oVal : null;
                        break;
                    case "ZWF":
                        oVal = part.Condition.ZWFLI_percent;
                        oVal = oVal is IConvertible && Convert.ToInt32(oVal) >= 0 ? oVal : null;
                        break;
                    case "ZWO_Ausb":
                        oVal = part.Condition.ZWOBS_Ausbrueche;
                        break;
                    case "ZWO":
                        oVal = part.Condition.ZWOBS_percent;
                        oVal = oVal is IConvertible && Convert.ToInt32(oVal) >= 0 ? oVal : null;
                        break;
                    case "ZWE_L":
                        oVal = part.Condition.ZWENTW_L;
                        oVal = oVal is IConvertible && Convert.ToInt32(oVal) >= 0 ? oVal : null;
                        break;
                    case "ZWE_R":
                        oVal = part.Condition.ZWENTW_R;
                        oVal = oVal is IConvertible && Convert.ToInt32(oVal) >= 0 ? oVal : null;
                        break;
                    case "ZWHSU":
                        oVal = part.Condition.ZWHSU;
                        break;
                    case "ZWLQR_m":
                        oVal = part.Condition.ZWLQR_meter;
                        oVal = oVal is IConvertible && Convert.ToInt32(oVal) >= 0 ? oVal : null;
                        break;
                    case "ZWLQR_%":
                        oVal = part.Condition.ZWLQR_percent;
                        oVal = oVal is IConvertible && Convert.ToInt32(oVal) >= 0 ? oVal : null;
                        break;
                    case "ZWEKS_m":
                        oVal = part.Condition.ZWEKS_meter;
                        oVal = oVal is IConvertible && Convert.ToInt32(oVal) >= 0 ? oVal : null;
                        break;
                    case "ZWEKS_%":
                        oVal = part.Condition.ZWEKS_percent;
                        oVal = oVal is IConvertible && Convert.ToInt32(oVal) >= 0 ? oVal : null;
                        break;
                    case "ZWBTE_qm":
                        oVal = part.Condition.ZWBTE_qmeter;
                        oVal = oVal is IConvertible && Convert.ToInt32(oVal) >= 0 ? oVal : null;
                        break;
                    case "ZWBTE_%":
                        oVal = part.Condition.ZWBTE_percent;
                        oVal = oVal is IConvertible && Convert.ToInt32(oVal) >= 0 ? oVal : null;
                        break;
                    case "ZW_OVERWRITE":
                        oVal = part.Condition.ConditionValueOverwrite;
                        break;
                    default:
                        oVal = null;
                        if (Debugger.IsAttached) Debugger.Break();
                        break;
                }
                // Null or empty text, such as an empty screenshot list, is written as NULL.
                if (oVal == null || string.IsNullOrEmpty(oVal.ToString())) {
                    oVal = DBNull.Value;
                }

                // Parameters are added only on the first call; later calls just overwrite their
                // values.
                if (bNew) _comUpdatePart.Parameters.Add(new SQLiteParameter("@p" + i, oVal));
                _comUpdatePart.Parameters["@p" + i].Value = oVal;
                i++;
            }
            if (bNew) _comUpdatePart.Parameters.Add(new SQLiteParameter("@OGC_FID", part.PK_UID));
            _comUpdatePart.Parameters["@OGC_FID"].Value = part.PK_UID;
            k = _comUpdatePart.ExecuteNonQuery();
        }

        /// <summary>
        /// Keeps the cached command from outliving its connection.
        /// </summary>
        private void ConnOnDisposed(object sender, EventArgs eventArgs)
        {
            if (_comUpdatePart != null)
            {
                _comUpdatePart.Dispose();
                _comUpdatePart = null;
            }
        }

		/// <summary>
		/// Reloads column names, types and skip flags for TheLayer, which GetRow needs after the
		/// table's columns change.
		/// </summary>
		public void UpdateColumns() {
			ColumNamesAndTypes = _factory.GetColumnNamesAndTypes(TheLayer, out ColumnsInternal, out ColumnsGeometry);
			List<string> colNames = new List<string>();
			foreach (var nt in ColumNamesAndTypes) colNames.Add(nt.Item1);
			ColumNames = colNames.ToArray();
		}
	}
}
