// Stands in for DevExpress (DevExpress.XtraEditors.Mask): the plain stand-in over WinForms (see shared/DESIGN.md).
using System.Globalization;

namespace DevExpress.XtraEditors.Mask
{
	/// <summary>The kinds of input mask.</summary>
	public enum MaskType { None, DateTime, DateTimeAdvancingCaret, Numeric, RegEx, Regular, Simple, Custom, TimeSpan }

	/// <summary>How a regular-expression mask completes the input.</summary>
	public enum AutoCompleteType { Default, None, Strong, Optimistic }

	/// <summary>The input mask of a text editor.</summary>
	public class MaskProperties
	{
		public MaskType MaskType { get; set; }
		public string EditMask { get; set; } = "";
		public AutoCompleteType AutoComplete { get; set; }
		public bool BeepOnError { get; set; }
		public bool IgnoreMaskBlank { get; set; } = true;
		public char PlaceHolder { get; set; } = '_';
		public bool SaveLiteral { get; set; } = true;
		public bool ShowPlaceHolders { get; set; } = true;
		public bool UseMaskAsDisplayFormat { get; set; }
		public CultureInfo Culture { get; set; }

		/// <summary>Takes over the settings of another mask.</summary>
		public void Assign(MaskProperties source)
		{
			MaskType = source.MaskType; EditMask = source.EditMask; AutoComplete = source.AutoComplete; BeepOnError = source.BeepOnError;
			IgnoreMaskBlank = source.IgnoreMaskBlank; PlaceHolder = source.PlaceHolder; SaveLiteral = source.SaveLiteral;
			ShowPlaceHolders = source.ShowPlaceHolders; UseMaskAsDisplayFormat = source.UseMaskAsDisplayFormat; Culture = source.Culture;
		}
	}
}
