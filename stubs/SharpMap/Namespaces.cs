// Stand-in for the SharpMap namespaces (and those of its extension SharpMapEx) that files import
// without using a type of them; they stay so that the using lines resolve.

namespace SharpMap.Base
{
    /// <summary>
    /// Each placeholder is internal and empty, so its namespace resolves for a using line, but a
    /// reference to any SharpMap type in it fails to compile against this stub.
    /// </summary>
    internal static class NamespacePlaceholder { }
}

namespace SharpMap.Geometries
{
    internal static class NamespacePlaceholder { }
}

namespace SharpMap.Features
{
    internal static class NamespacePlaceholder { }
}

namespace SharpMap.CoordinateSystems
{
    internal static class NamespacePlaceholder { }
}

namespace SharpMap.Utilities
{
    internal static class NamespacePlaceholder { }
}

namespace SharpMap.Utilities.SpatialOperationHelper
{
    internal static class NamespacePlaceholder { }
}

namespace SharpMap.Converters.WellKnownText
{
    internal static class NamespacePlaceholder { }
}

namespace SharpMap.Converters.WellKnownText.Exceptions
{
    internal static class NamespacePlaceholder { }
}

namespace SharpMap.Converters.WellKnownBinary
{
    internal static class NamespacePlaceholder { }
}

namespace SharpMap.Extensions
{
    internal static class NamespacePlaceholder { }
}

namespace SharpMap.Extensions.Layers
{
    internal static class NamespacePlaceholder { }
}

namespace SharpMap.Extensions.Layers.TiledLayers
{
    internal static class NamespacePlaceholder { }
}

namespace SharpMap.Extensions.Forms.ToolExtensions
{
    internal static class NamespacePlaceholder { }
}

namespace SharpMap.Forms.Tools
{
    internal static class NamespacePlaceholder { }
}

namespace SharpMap.Forms.Controls
{
    internal static class NamespacePlaceholder { }
}

namespace SharpMap.MbTilesUI
{
    internal static class NamespacePlaceholder { }
}

namespace SharpMap.Renderer.Tiles
{
    internal static class NamespacePlaceholder { }
}

namespace SharpMap.Rendering.DashStyle
{
    internal static class NamespacePlaceholder { }
}

namespace SharpMap.Rendering.Panorama
{
    internal static class NamespacePlaceholder { }
}

namespace SharpMap.Rendering.Rendering2D
{
    internal static class NamespacePlaceholder { }
}

namespace SharpMap.Rendering.Symbols
{
    internal static class NamespacePlaceholder { }
}

namespace SharpMap.TextHelper
{
    internal static class NamespacePlaceholder { }
}

namespace SharpMap.Tiles
{
    internal static class NamespacePlaceholder { }
}

namespace SharpMap.UI
{
    internal static class NamespacePlaceholder { }
}

namespace SharpMap.UI.Controls
{
    internal static class NamespacePlaceholder { }
}

namespace SharpMap.UI.Forms
{
    internal static class NamespacePlaceholder { }
}

namespace SharpMap.UI.Snapping
{
    internal static class NamespacePlaceholder { }
}

namespace SharpMap.UI.Snapping.Rules
{
    internal static class NamespacePlaceholder { }
}

namespace SharpMap.UI.Tools
{
    internal static class NamespacePlaceholder { }
}

namespace SharpMap.Web.Wms
{
    internal static class NamespacePlaceholder { }
}

namespace SharpMap.Web.Wfs
{
    internal static class NamespacePlaceholder { }
}

namespace SharpMapEx.Control
{
    internal static class NamespacePlaceholder { }
}

namespace SharpMapEx.Feature
{
    internal static class NamespacePlaceholder { }
}

namespace SharpMapEx.Layers
{
    internal static class NamespacePlaceholder { }
}

namespace SharpMapEx.Utility
{
    internal static class NamespacePlaceholder { }
}

namespace SharpMap.Forms.DrawCanvasEx
{
    internal static class NamespacePlaceholder { }
}

namespace SharpMap.Rendering.Thematics.Label
{
    internal static class NamespacePlaceholder { }
}
