using System;
using System.ComponentModel;
using System.Data.Common;
using System.Windows.Forms;

namespace AlvoZo.UI.Tools.RoadCondition
{
	[System.Runtime.InteropServices.ComVisible(false)]
	class RoadConditionDataManagerGridViewControl
	{
		readonly RoadConditionDataManager _dataManager;
		readonly DataGridView _gv;
		public RoadConditionDataManagerGridViewControl(DataGridView gv, RoadConditionDataManager dataManager)
		{
			_gv = gv;
			_dataManager = dataManager;
		}

		/// <summary>
		/// Builds a combo column listing every value of the argument's enum type. Only the type of
		/// the argument is used, never its value. The column name and bound property are both the
		/// full type name, so the bound row must expose a property with that exact name.
		/// </summary>
		public DataGridViewComboBoxColumn CreateComboBoxWithEnums(Enum eEnum)
		{
			var column = new DataGridViewComboBoxColumn();
			var eType = eEnum.GetType();
			// Enum.GetValues returns the values in order of their underlying numbers, which
			// becomes the drop-down order.
			column.DataSource = Enum.GetValues(eEnum.GetType());
			column.DataPropertyName = eType.ToString();
			column.Name = eType.ToString();
			return column;
		}

		/// <summary>
		/// A street part row of the road layer. Its constants name the columns of the part table
		/// and of the overlay table (OverlayName_layer) and the column types the part table is
		/// created with.
		/// </summary>
		internal class Shape : INotifyPropertyChanged
		{
			#region Column names and types

			// The part table's own columns, in the order of RoadConditionLayerTools.StreetPartColumnNames:
			// RoadConditionDataManager writes them by these names (UpdatePartInDB: status, screenshots,
			// last user and time, the damage values, the overwritten condition value) and reads them
			// back by that position.

			internal const string CurrentIntersectionAttribute = "ROC";
			internal const string CurrentPartIdAttribute = "SSH";
			internal const string CurrentSideAttribute = "LUA";
			internal const string CurrentSectionIdAttribute = "LUS";
			internal const string CurrentSectionStartMeterAttribute = "ZWA";
			internal const string CurrentSectionEndMeterAttribute = "ZWS";
			internal const string CurrentExternalSideIdAttribute = "ZWR";
			internal const string CurrentRoadIdAttribute = "ZWF";
			internal const string CurrentRoadIdLabelAttribute = "ZWO";
			internal const string CurrentRoadLinkIdsAttribute = "ZWO_Ausb";
			internal const string CurrentIntersectionRoadLinkIdsAttribute = "ZWE_L";
			internal const string CurrentInternalRoadIdAttribute = "ZWE_R";
			internal const string CurrentRoadClassAttribute = "ZWHSU";
			internal const string CurrentRoadOffsetAttribute = "ZWLQR_m";
			internal const string CurrentRoadSectionIdsAttribute = "ZWLQR_%";
			internal const string CurrentRoadCityIdAttribute = "ZWEKS_m";
			internal const string CurrentRoadCityNameAttribute = "ZWEKS_%";
			internal const string CurrentBestPicPosAttribute = "ZWBTE_qm";
			internal const string CurrentDateCreatedAttribute = "ZWBTE_%";
			internal const string CurrentDateModifiedAttribute = "ZW_OVERWRITE";
			internal const string CategoryAttribute = "Category";
			internal const string LinkIdAttribute = "LinkId";
			internal const string NameAttribute = "Name";
			internal const string RoadNameAttribute = "RoadName";
			/// <summary>
			/// The overlay table's colour columns (pColor, pColorType), beside pVisible.
			/// </summary>
			internal const string ColorAttribute = "pColor";
			internal const string ColortypeAttribute = "pColorType";
			internal const string IntegerColumnType = "INTEGER";
			internal const string StringColumnType = "TEXT";
			internal const string LabelColumnType = "TEXT";
			/// <summary>
			/// Prefix of the overlay table of a layer: OverlayName + "_" + layer name.
			/// </summary>
			internal const string OverlayName = "Overlay";
			/// <summary>
			/// The engine category the road layers are created in.
			/// </summary>
			internal const string RoadDyn = RoadConditionLayerTools.FeatureLayerCategory;
			#endregion

			private readonly RoadConditionDataManager _Parent;
			public object[] Values;
			public Shape(RoadConditionDataManager p)
			{
				_Parent = p;
			}

			public event PropertyChangedEventHandler PropertyChanged;
		}

		class ShapeDataAdapter : DataAdapter
		{
			public ShapeDataAdapter()
			{
			}
		}
	}
}
