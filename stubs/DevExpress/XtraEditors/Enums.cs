// Stands in for DevExpress (DevExpress.XtraEditors): the plain stand-in over WinForms (see shared/DESIGN.md).
namespace DevExpress.XtraEditors
{
	/// <summary>Where a button's image stands.</summary>
	public enum ImageLocation { Default, TopCenter, TopLeft, TopRight, MiddleCenter, MiddleLeft, MiddleRight, BottomCenter, BottomLeft, BottomRight }

	/// <summary>Where a label draws its line.</summary>
	public enum LineLocation { Default, Left, Right, Top, Bottom, Center }

	/// <summary>How a label sizes itself.</summary>
	public enum LabelAutoSizeMode { Default, None, Horizontal, Vertical }

	/// <summary>Where a navigator shows its text.</summary>
	public enum NavigatorButtonsTextLocation { None, Begin, Center, End }
}
