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

		class Shape : INotifyPropertyChanged
		{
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
