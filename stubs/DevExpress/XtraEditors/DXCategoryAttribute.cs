// Stands in for DevExpress (DevExpress.XtraEditors): the plain stand-in over WinForms (see shared/DESIGN.md).
using System;

namespace DevExpress.XtraEditors
{
	/// <summary>Names the category of a property in a property grid.</summary>
	[AttributeUsage(AttributeTargets.All)]
	public class DXCategoryAttribute : System.ComponentModel.CategoryAttribute
	{
		public DXCategoryAttribute(string category) : base(category) { }
	}
}
