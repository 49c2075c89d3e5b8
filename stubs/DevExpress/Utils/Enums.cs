// Stands in for DevExpress (DevExpress.Utils): the plain stand-in over WinForms (see shared/DESIGN.md).
namespace DevExpress.Utils
{
	/// <summary>A three-state boolean: true, false or the default of the owner.</summary>
	public enum DefaultBoolean { True, False, Default }

	/// <summary>Horizontal alignment of text and images.</summary>
	public enum HorzAlignment { Default, Near, Center, Far }

	/// <summary>Vertical alignment of text and images.</summary>
	public enum VertAlignment { Default, Top, Center, Bottom }

	/// <summary>Whether text wraps.</summary>
	public enum WordWrap { Default, Wrap, NoWrap }

	/// <summary>How text is trimmed.</summary>
	public enum Trimming { Default, None, Character, Word, EllipsisCharacter, EllipsisWord, EllipsisPath }

	/// <summary>The icon a tooltip shows.</summary>
	public enum ToolTipIconType { None, Application, Asterisk, Error, Exclamation, Hand, Information, Question, Warning, WindLogo }

	/// <summary>How a value is formatted.</summary>
	public enum FormatType { None, Numeric, DateTime, Custom }
}
