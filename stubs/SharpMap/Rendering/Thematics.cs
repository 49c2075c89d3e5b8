// Stand-in for SharpMap.Rendering.Thematics: themes that give each feature its own style.
using SharpMap.Data;
using SharpMap.Styles;

namespace SharpMap.Rendering.Thematics
{
    /// <summary>
    /// Gives the style of a feature.
    /// </summary>
    public interface ITheme
    {
        IStyle GetStyle(FeatureDataRow attribute);
    }

    /// <summary>
    /// A theme whose styles come from a method; where it gives none, the default style is used.
    /// </summary>
    public class CustomTheme : ITheme
    {
        public delegate IStyle GetStyleMethod(FeatureDataRow dr);

        private readonly GetStyleMethod _getStyle;

        public CustomTheme(GetStyleMethod getStyleMethod)
        {
            _getStyle = getStyleMethod;
            DefaultStyle = new VectorStyle();
        }

        public IStyle DefaultStyle { get; set; }

        public IStyle GetStyle(FeatureDataRow attribute)
        {
            return _getStyle(attribute) ?? DefaultStyle;
        }
    }
}
