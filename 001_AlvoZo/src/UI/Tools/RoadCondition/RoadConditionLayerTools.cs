/*
 * Helpers for the road condition layers, built around the column layout that the static
 * constructor fixes once: parallel arrays of part-table column names and SQL types, plus the full
 * set of names. Two helpers copy a LayerWrapper's settings to or from a feature layer in the
 * native engine, found by index within a category. Callers gather overlay visibility and
 * colour-type changes in dictionaries keyed by feature id, for example through SetConditionColor.
 * Then FinishUpdateOverlayVisible or FinishUpdateOverlayColors writes them to the layer's
 * Overlay_<name> table as batched UPDATE statements, tells the engine which features changed,
 * requests a render and empties the dictionary.
 */
using static AlvoZo.UI.Tools.RoadCondition.RoadConditionDataManagerGridViewControl;
using static AlvoZo.XML.Tools.RoadConditionSettings;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace AlvoZo.UI.Tools.RoadCondition
{
	static internal class RoadConditionLayerTools
	{

		#region Tools

		internal static string[] StreetPartColumnNames;
		internal static string[] StreetPartColumnTypes;
		static RoadConditionLayerTools()
		{
			// Twenty column names. Entry i pairs with StreetPartColumnTypes[i], so both arrays
			// must keep the same length and order; for example, index 12 (road class) is INTEGER
			// and index 8 takes LabelColumnType, which is also TEXT.
			StreetPartColumnNames = new string[] { Shape.CurrentIntersectionAttribute, Shape.CurrentPartIdAttribute,Shape.CurrentSideAttribute, Shape.CurrentSectionIdAttribute, Shape.CurrentSectionStartMeterAttribute
			, Shape.CurrentSectionEndMeterAttribute, Shape.CurrentExternalSideIdAttribute, Shape.CurrentRoadIdAttribute, Shape.CurrentRoadIdLabelAttribute, Shape.CurrentRoadLinkIdsAttribute, Shape.CurrentIntersectionRoadLinkIdsAttribute,Shape.CurrentInternalRoadIdAttribute
			,Shape.CurrentRoadClassAttribute,Shape.CurrentRoadOffsetAttribute,Shape.CurrentRoadSectionIdsAttribute,Shape.CurrentRoadCityIdAttribute,Shape.CurrentRoadCityNameAttribute,Shape.CurrentBestPicPosAttribute,Shape.CurrentDateCreatedAttribute,Shape.CurrentDateModifiedAttribute};
			StreetPartColumnTypes = new string[] { Shape.IntegerColumnType, Shape.IntegerColumnType, Shape.IntegerColumnType, Shape.IntegerColumnType, Shape.StringColumnType
			, Shape.StringColumnType, Shape.StringColumnType, Shape.StringColumnType, Shape.LabelColumnType, Shape.StringColumnType, Shape.StringColumnType, Shape.StringColumnType
			, Shape.IntegerColumnType, Shape.StringColumnType, Shape.StringColumnType, Shape.StringColumnType, Shape.StringColumnType, Shape.StringColumnType, Shape.StringColumnType, Shape.StringColumnType };

			// A layer's section table is named by the layer name followed by this suffix.
			SectionTableNameAppendix = "_mainSection";

			// A set, so any name that ConditionColumnsProvider repeats from the part columns is
			// stored only once. It also ends up holding the category, link id, name, road name,
			// pColor and pColorType columns.
			AllStreetPartColumnNames = new HashSet<string>(StreetPartColumnNames);
			foreach (var cName in ConditionColumnsProvider.Columns)
			{
				AllStreetPartColumnNames.Add(cName);
			}
			AllStreetPartColumnNames.Add(Shape.CategoryAttribute);
			AllStreetPartColumnNames.Add(Shape.LinkIdAttribute);
			AllStreetPartColumnNames.Add(Shape.NameAttribute);
			AllStreetPartColumnNames.Add(Shape.RoadNameAttribute);
			AllStreetPartColumnNames.Add(Shape.ColorAttribute);
			AllStreetPartColumnNames.Add(Shape.ColortypeAttribute);

		}



		internal static string GetSymbolPath()
		{
			// The symbols folder sits beside the project file and is created on first use, so
			// callers can combine file names with the returned path at once.
			var path = Path.GetDirectoryName(TemplateToolControl.Project.Filename);
			path = Path.Combine(path, AlvoZoWin.DataFolders.Symbols3d);
			if (!Directory.Exists(path))
			{
				Directory.CreateDirectory(path);
			}
			return path;
		}

		/// <summary>
		/// Each entry maps a feature id to a visibility value. Ids whose value equals
		/// UpdateOverlaysControl.PropertyVisible are set to pVisible=1, and every other value gives
		/// pVisible=0. An empty dictionary does nothing.
		/// </summary>
		internal static void FinishUpdateOverlayVisible(Dictionary<int, String> updateVisibles, RoadConditionForm.IConnectionFactory factory, LayerWrapper layer)
		{
			if (updateVisibles.Count > 0)
			{
				var conn = factory.GetConnection(layer, null);
				// With string queries each id is quoted: visible keys 4 and 9 give ('4','9'),
				// otherwise (4,9).
				var stringSep = layer.UseStringQuery ? "\'" : "";
				var whereTrue = new StringBuilder();
				var whereFalse = new StringBuilder();
				foreach (var kv in updateVisibles)
				{
					if (kv.Value == UpdateOverlaysControl.PropertyVisible)
					{
						// The first id opens the parenthesis and each later id is preceded by a
						// comma. The closing parenthesis is added after the loop.
						if (whereTrue.Length > 0)
							whereTrue.Append(',');
						else
							whereTrue.Append('(');
						whereTrue.Append(stringSep);
						whereTrue.Append(kv.Key);
						whereTrue.Append(stringSep);
					}
					else
					{
						if (whereFalse.Length > 0)
							whereFalse.Append(',');
						else
							whereFalse.Append('(');
						whereFalse.Append(stringSep);
						whereFalse.Append(kv.Key);
						whereFalse.Append(stringSep);
					}
				}
				// A statement runs only for a group that collected ids, so an empty IN list is
				// never sent.
				if (whereTrue.Length > 0)
				{
					whereTrue.Append(')');
					using (var cmd = conn.CreateCommand())
					{
						cmd.CommandText = "UPDATE " + Shape.OverlayName + "_" + layer.Name + " SET pVisible=1 WHERE FeatureId IN " + whereTrue + ";";
						cmd.ExecuteNonQuery();
					}
				}
				if (whereFalse.Length > 0)
				{
					whereFalse.Append(')');
					using (var cmd = conn.CreateCommand())
					{
						cmd.CommandText = "UPDATE " + Shape.OverlayName + "_" + layer.Name + " SET pVisible=0 WHERE FeatureId IN " + whereFalse + ";";
						cmd.ExecuteNonQuery();
					}
				}

				// The engine is told every changed id as a string, in the road layer category, and
				// a render follows. Clearing the dictionary lets the caller collect the next batch
				// in it.
				NET.AlvoZoNET.UpdateFeatures(layer.LayerId, Shape.RoadDyn, updateVisibles.Keys.Select(key => key.ToString()));
				NET.AlvoZoNET.RequestRender();
				updateVisibles.Clear();
			}
		}

		/// <summary>
		/// Ids are grouped by their colour-type value, giving one UPDATE per distinct value:
		/// {1:"A", 2:"B", 3:"A"} runs one statement for (1,3) and one for (2).
		/// </summary>
		internal static void FinishUpdateOverlayColors(Dictionary<int, String> updatedColors, RoadConditionForm.IConnectionFactory factory, LayerWrapper layer)
		{
			if (updatedColors.Count > 0)
			{
				var conn = factory.GetConnection(layer, null);
				var stringSep = layer.UseStringQuery ? "\'" : "";

				var typeCounts = new Dictionary<string, List<int>>();
				foreach (var kv in updatedColors)
				{
					if (!typeCounts.TryGetValue(kv.Value, out List<int> count))
						typeCounts[kv.Value] = count = new List<int>();

					count.Add(kv.Key);
				}
				foreach (var kv in typeCounts)
				{
					var type = kv.Key;
					var where = new StringBuilder();
					foreach (var fid in kv.Value)
					{
						if (where.Length > 0)
							where.Append(',');
						else
							where.Append('(');
						where.Append(stringSep);
						where.Append(fid);
						where.Append(stringSep);
					}
					if (where.Length > 0)
					{
						where.Append(')');
						// Doubling each apostrophe keeps a type value that contains one inside the
						// quoted SQL literal.
						var escapedType = type == null ? null : type.Replace("'", "''");
						using (var cmd = conn.CreateCommand())
						{
							cmd.CommandText = "UPDATE " + Shape.OverlayName + "_" + layer.Name + " SET pColorType='" + escapedType + "' WHERE FeatureId IN " + where + ";";
							cmd.ExecuteNonQuery();
						}
					}
				}

				NET.AlvoZoNET.UpdateFeatures(layer.LayerId, Shape.RoadDyn, updatedColors.Keys.Select(key => key.ToString()));
				NET.AlvoZoNET.RequestRender();
				updatedColors.Clear();
			}
		}

		/// <summary>
		/// Copies the wrapper's settings onto engine layer iLayer of strCategory. An index at or
		/// past the layer count returns with nothing changed. Flags are passed as 1 or 0.
		/// </summary>
		internal static void UpdateLayerProperties(int iLayer, String strCategory, LayerWrapper layer)
		{
			var iLayerCount = NET.AlvoZoNET.GetFeatureLayerCount(strCategory);
			if (iLayerCount <= iLayer)
				return;

			// Every setter runs inside one engine transaction. The finally block ends it even when
			// a setter throws, and in that case the render request below is skipped.
			NET.AlvoZoNET.BeginFeatureLayerTransaction(iLayer, strCategory);
			try
			{
				NET.AlvoZoNET.SetFeatureLayerVisible(iLayer, strCategory, layer.Visible3D ? 1 : 0);
				NET.AlvoZoNET.SetFeatureLayerGeometryVisible(iLayer, strCategory, layer.GeometryVisible ? 1 : 0);
				NET.AlvoZoNET.SetFeatureLayerMeasureVisible(iLayer, strCategory, layer.MeasureVisible ? 1 : 0);
				NET.AlvoZoNET.SetFeatureLayerLabelsVisible(iLayer, strCategory, layer.LabelsVisible ? 1 : 0);
				NET.AlvoZoNET.SetFeatureLayerToolTipVisible(iLayer, strCategory, layer.TooltipVisible ? 1 : 0);
				NET.AlvoZoNET.SetFeatureLayerTitle(iLayer, strCategory, layer.Title);
				NET.AlvoZoNET.SetFeatureLayerSelectable(iLayer, strCategory, layer.Selectable ? 1 : 0);
				NET.AlvoZoNET.SetFeatureLayerScale(iLayer, strCategory, layer.Scale);
				NET.AlvoZoNET.SetFeatureLayerHeightOffset(iLayer, strCategory, layer.HeightOffset);
				NET.AlvoZoNET.SetFeatureLayerOffsetRelativeToTerrain(iLayer, strCategory, layer.HeightOffsetRelativeToTerrain ? 1 : 0);
				NET.AlvoZoNET.SetFeatureLayerOffsetRelativeToPanoramaOnly(iLayer, strCategory, layer.HeightOffsetRelativeToPanoramaOnly ? 1 : 0);
				NET.AlvoZoNET.SetFeatureLayerStyle(iLayer, strCategory, layer.PointStyle, layer.LineStyle, layer.PolygonStyle);
				NET.AlvoZoNET.SetFeatureLayerColor(iLayer, strCategory, layer.ColorRed, layer.ColorGreen, layer.ColorBlue,
					layer.ColorAlpha);
				// The symbol is a file name resolved inside the symbols folder. If the file is
				// missing, the engine layer's symbol is left as it was.
				if (!String.IsNullOrEmpty(layer.Symbol))
				{
					var path = Path.Combine(RoadConditionLayerTools.GetSymbolPath(), layer.Symbol);
					if (File.Exists(path))
						NET.AlvoZoNET.SetFeatureLayerSymbol(iLayer, strCategory, path);
				}
			}
			finally
			{
				NET.AlvoZoNET.EndFeatureLayerTransaction(iLayer, strCategory);
			}
			NET.AlvoZoNET.RequestRender();
		}

		/// <summary>
		/// Reads the engine layer's settings back into the wrapper, the reverse of
		/// UpdateLayerProperties. An out-of-range index leaves the wrapper untouched.
		/// </summary>
		internal static void GetLayerProperties(int iLayer, String strCategory, LayerWrapper layer)
		{
			var iLayerCount = NET.AlvoZoNET.GetFeatureLayerCount(strCategory);
			if (iLayerCount <= iLayer)
				return;

			// One 1024-character buffer is reused for every string read, and it is emptied before
			// each reuse so each read starts from a blank buffer.
			var sb = new StringBuilder(1024);
			NET.AlvoZoNET.GetFeatureLayerName(iLayer, strCategory, sb);
			layer.Name = sb.ToString();
			sb.Remove(0, sb.Length);
			NET.AlvoZoNET.GetFeatureLayerTitle(iLayer, strCategory, sb);
			layer.Title = sb.ToString();
			sb.Remove(0, sb.Length);
			layer.Type = NET.AlvoZoNET.GetFeatureLayerSourceType(iLayer, strCategory);
			layer.Visible3D = NET.AlvoZoNET.IsFeatureLayerVisible(iLayer, strCategory) > 0;
			layer.GeometryVisible = NET.AlvoZoNET.IsFeatureLayerGeometryVisible(iLayer, strCategory) > 0;
			layer.MeasureVisible = NET.AlvoZoNET.IsFeatureLayerMeasureVisible(iLayer, strCategory) > 0;
			layer.LabelsVisible = NET.AlvoZoNET.AreFeatureLayerLabelsVisible(iLayer, strCategory) > 0;
			layer.TooltipVisible = NET.AlvoZoNET.IsFeatureLayerToolTipVisible(iLayer, strCategory) > 0;
			layer.Selectable = NET.AlvoZoNET.IsFeatureLayerSelectable(iLayer, strCategory) > 0;
			layer.Scale = NET.AlvoZoNET.GetFeatureLayerScale(iLayer, strCategory);
			layer.HeightOffset = NET.AlvoZoNET.GetFeatureLayerHeightOffset(iLayer, strCategory);
			layer.HeightOffsetRelativeToTerrain = NET.AlvoZoNET.IsFeatureLayerOffsetRelativeToTerrain(iLayer, strCategory) > 0;

			// Style indices 0, 1 and 2 read the point, line and polygon styles, the same order
			// SetFeatureLayerStyle takes them in.
			layer.PointStyle = NET.AlvoZoNET.GetFeatureLayerStyle(iLayer, strCategory, 0);
			layer.LineStyle = NET.AlvoZoNET.GetFeatureLayerStyle(iLayer, strCategory, 1);
			layer.PolygonStyle = NET.AlvoZoNET.GetFeatureLayerStyle(iLayer, strCategory, 2);
			layer.ColorRed = NET.AlvoZoNET.GetFeatureLayerColorRed(iLayer, strCategory);
			layer.ColorGreen = NET.AlvoZoNET.GetFeatureLayerColorGreen(iLayer, strCategory);
			layer.ColorBlue = NET.AlvoZoNET.GetFeatureLayerColorBlue(iLayer, strCategory);
			layer.ColorAlpha = NET.AlvoZoNET.GetFeatureLayerColorAlpha(iLayer, strCategory);

			NET.AlvoZoNET.GetFeatureLayerIdAttributeName(iLayer, strCategory, sb);
			sb.Remove(0, sb.Length);
			NET.AlvoZoNET.GetFeatureLayerColorAttributeName(iLayer, strCategory, sb);
			layer.ColorAttribute = sb.ToString();
			sb.Remove(0, sb.Length);
			// Only the file name is stored, because UpdateLayerProperties rebuilds the full path
			// from GetSymbolPath. A zero or negative result, or an empty path, leaves Symbol
			// unchanged.
			if (NET.AlvoZoNET.GetFeatureLayerSymbol(iLayer, strCategory, sb) > 0)
			{
				var symbolPath = sb.ToString();
				if (!String.IsNullOrEmpty(symbolPath))
				{
					layer.Symbol = Path.GetFileName(symbolPath);
				}
			}

		}
		#endregion

		/// <summary>
		/// The engine category the road feature layers are created in.
		/// </summary>
		internal const string FeatureLayerCategory = "RoadCondition";

		/// <summary>
		/// Columns of a layer's section table (name + SectionTableNameAppendix): id, street name,
		/// section, street key and visibility, in the order the table is created (LoadWorkspace
		/// reads 2 into the section, 3 into the street key, 1 into the street name).
		/// </summary>
		internal static readonly string[] StreetSectionColumnNames = { "PK_UID", "StreetName", "Section", "StreetKey", "Visible" };

		/// <summary>
		/// Bookkeeping columns of the street part table that the attribute lists leave out.
		/// </summary>
		internal const string StreetPartColumnCreate = "Created";
		internal const string StreetPartColumnFromC = "FromC";
		internal const string StreetPartColumnFromCUser = "FromCUser";
		internal const string StreetPartColumnFargeQC = "FargeQC";
		internal const string StreetPartColumnPctReady = "PctReady";

		/// <summary>
		/// Gives an overlay the colour of its working status, kept in updatedColors for
		/// FinishUpdateOverlayColors to write in one go.
		/// </summary>
		internal static void SetConditionColor(Overlay overlay, System.Drawing.Color color, Dictionary<int, String> updatedColors)
		{
			// The colour reaches the overlay table and the engine only when
			// FinishUpdateOverlayColors is later called with this same dictionary.
			overlay.SetColor(color, updatedColors, "Status");
		}

		public static string SectionTableNameAppendix;
		/// <summary>
		/// Filled once by the static constructor with the part columns, the condition columns and
		/// six further attribute columns.
		/// </summary>
		public static HashSet<string> AllStreetPartColumnNames;
	}

}
