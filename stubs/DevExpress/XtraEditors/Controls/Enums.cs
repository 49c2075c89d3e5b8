// Stands in for DevExpress (DevExpress.XtraEditors.Controls): the plain stand-in over WinForms (see shared/DESIGN.md).
namespace DevExpress.XtraEditors.Controls
{
	/// <summary>The predefined kinds of an editor button.</summary>
	public enum ButtonPredefines
	{
		Glyph, Close, Right, Left, Up, Down, Ellipsis, Combo, SpinUp, SpinDown, SpinRight, SpinLeft, OK, Plus, Minus,
		Redo, Undo, Delete, DropDown, Search, Clear, Separator, VSNavigation
	}

	/// <summary>How a check edit draws its check box.</summary>
	public enum CheckStyles { Standard, Style1, Style2, Style3, Style4, Style5, Style6, Style7, Style8, Style9, Style10, Style11, Style12, Style13, Style14, Style15, Style16, UserDefined, Radio, Default, UseImageIndexes, UseImageOptions }

	/// <summary>The border of an editor.</summary>
	public enum BorderStyles { NoBorder, Simple, Flat, HotFlat, UltraFlat, Style3D, Office2003, Default }

	/// <summary>Whether an editor's text can be typed.</summary>
	public enum TextEditStyles { Standard, DisableTextEditor, HideTextEditor }

	/// <summary>When EditValueChanged is raised.</summary>
	public enum EditValueChangedFiringMode { Default, Buffered }

	/// <summary>How a picture edit sizes its image.</summary>
	public enum PictureSizeMode { Clip, Stretch, Zoom, StretchHorizontal, StretchVertical, Squeeze }

	/// <summary>How a picture edit stores its value.</summary>
	public enum PictureStoreMode { Default, Image, ByteArray }

	/// <summary>How a progress bar is drawn.</summary>
	public enum ProgressViewStyle { Solid, Broken }

	/// <summary>What happens on an invalid value.</summary>
	public enum ExceptionMode { DisplayError, ThrowException, NoAction, Ignore, CatchException }
}
