// Stand-in for the GeoAPI 1.7 namespaces that files import. Their types are NetTopologySuite 2 /
// ProjNET 2 types now, named by the aliases of GeoAPI.props; the namespaces stay so that the old
// using lines resolve.

namespace GeoAPI.Geometries
{
    internal static class NamespacePlaceholder { }
}

namespace GeoAPI.CoordinateSystems
{
    internal static class NamespacePlaceholder { }
}

namespace GeoAPI.CoordinateSystems.Transformations
{
    internal static class NamespacePlaceholder { }
}

namespace GeoAPI.IO
{
    internal static class NamespacePlaceholder { }
}

namespace GeoAPI.Features
{
    internal static class NamespacePlaceholder { }
}

namespace GeoAPI.Index.Strtree
{
    internal static class NamespacePlaceholder { }
}
