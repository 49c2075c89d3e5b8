// Stands in for DevExpress (DevExpress.Utils): the plain stand-in over WinForms (see shared/DESIGN.md).
// Appearance is looks-only: its settings are kept as plain properties.
using System.Drawing;
using System.Drawing.Drawing2D;

namespace DevExpress.Utils
{
	/// <summary>The colours, font, images and text options of an element.</summary>
	public class AppearanceObject
	{
		private readonly AppearanceOptions _options = new AppearanceOptions();
		private readonly TextOptions _textOptions = new TextOptions();

		public Color BackColor { get; set; }
		public Color BackColor2 { get; set; }
		public Color BorderColor { get; set; }
		public Color ForeColor { get; set; }
		public Font Font { get; set; }
		public int FontSizeDelta { get; set; }
		public FontStyle FontStyleDelta { get; set; }
		public LinearGradientMode GradientMode { get; set; }
		public Image Image { get; set; }
		public Image DisabledImage { get; set; }
		public Image HoverImage { get; set; }
		public Image PressedImage { get; set; }
		public AppearanceOptions Options { get { return _options; } }
		public TextOptions TextOptions { get { return _textOptions; } }

		/// <summary>A brush of the back colour (a gradient where a second colour is set).</summary>
		public Brush GetBackBrush(DevExpress.Utils.Drawing.GraphicsCache cache)
		{
			return new SolidBrush(BackColor.IsEmpty ? SystemColors.Control : BackColor);
		}

		/// <summary>A brush of the back colour over the given bounds.</summary>
		public Brush GetBackBrush(DevExpress.Utils.Drawing.GraphicsCache cache, Rectangle bounds)
		{
			if (BackColor2.IsEmpty || bounds.Width <= 0 || bounds.Height <= 0)
				return GetBackBrush(cache);
			return new LinearGradientBrush(bounds, BackColor, BackColor2, GradientMode);
		}

		/// <summary>Takes over the settings of another appearance.</summary>
		public void Assign(AppearanceObject source)
		{
			if (source == null) return;
			BackColor = source.BackColor; BackColor2 = source.BackColor2; BorderColor = source.BorderColor;
			ForeColor = source.ForeColor; Font = source.Font; GradientMode = source.GradientMode; Image = source.Image;
		}
	}

	/// <summary>An appearance that the designer serialises.</summary>
	public class SerializableAppearanceObject : AppearanceObject
	{
	}

	/// <summary>Which appearance settings are used.</summary>
	public class AppearanceOptions
	{
		public bool UseBackColor { get; set; }
		public bool UseBorderColor { get; set; }
		public bool UseFont { get; set; }
		public bool UseForeColor { get; set; }
		public bool UseImage { get; set; }
		public bool UseTextOptions { get; set; }
	}

	/// <summary>Alignment, wrapping and trimming of text.</summary>
	public class TextOptions
	{
		public HorzAlignment HAlignment { get; set; }
		public VertAlignment VAlignment { get; set; }
		public WordWrap WordWrap { get; set; }
		public Trimming Trimming { get; set; }
	}

	/// <summary>How a value is shown as text.</summary>
	public class FormatInfo
	{
		public string FormatString { get; set; } = "";
		public FormatType FormatType { get; set; }

		/// <summary>The value as text, in this format.</summary>
		public string GetDisplayText(object value)
		{
			if (value == null) return "";
			if (!string.IsNullOrEmpty(FormatString) && value is System.IFormattable f)
				return FormatString.Contains("{") ? string.Format(FormatString, value) : f.ToString(FormatString, null);
			return value.ToString();
		}
	}
}
