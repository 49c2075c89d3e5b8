// Stands in for DevExpress (DevExpress.Data): the plain stand-in over WinForms (see shared/DESIGN.md).
namespace DevExpress.Data
{
	/// <summary>The type of an unbound column's values.</summary>
	public enum UnboundColumnType { Bound, Integer, Decimal, DateTime, String, Boolean, Object }

	/// <summary>The order a column is sorted in.</summary>
	public enum ColumnSortOrder { None, Ascending, Descending }

	/// <summary>How a summary is computed.</summary>
	public enum SummaryItemType { Sum, Min, Max, Count, Average, Custom, None }

	/// <summary>Stands for a row that a feedback source has not loaded yet.</summary>
	public sealed class NotLoadedObject
	{
		private NotLoadedObject() { }

		public static readonly NotLoadedObject Instance = new NotLoadedObject();
	}
}
