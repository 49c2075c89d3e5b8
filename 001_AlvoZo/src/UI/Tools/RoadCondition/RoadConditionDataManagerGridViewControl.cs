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

			internal const string CurrentIntersectionAttribute = "Intersection";
			internal const string CurrentPartIdAttribute = "PartId";
			internal const string CurrentSideAttribute = "Side";
			internal const string CurrentSectionIdAttribute = "SectionId";
			internal const string CurrentSectionStartMeterAttribute = "SectionStartMeter";
			internal const string CurrentSectionEndMeterAttribute = "SectionEndMeter";
			internal const string CurrentExternalSideIdAttribute = "ExternalSideId";
			internal const string CurrentRoadIdAttribute = "RoadId";
			internal const string CurrentRoadIdLabelAttribute = "RoadIdLabel";
			internal const string CurrentRoadLinkIdsAttribute = "RoadLinkIds";
			internal const string CurrentIntersectionRoadLinkIdsAttribute = "IntersectionRoadLinkIds";
			internal const string CurrentInternalRoadIdAttribute = "InternalRoadId";
			internal const string CurrentRoadClassAttribute = "RoadClass";
			internal const string CurrentRoadOffsetAttribute = "RoadOffset";
			internal const string CurrentRoadSectionIdsAttribute = "RoadSectionIds";
			internal const string CurrentRoadCityIdAttribute = "RoadCityId";
			internal const string CurrentRoadCityNameAttribute = "RoadCityName";
			internal const string CurrentBestPicPosAttribute = "BestPicPos";
			internal const string CurrentDateCreatedAttribute = "DateCreated";
			internal const string CurrentDateModifiedAttribute = "DateModified";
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
