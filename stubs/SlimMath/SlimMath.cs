// Stand-in for SlimMath, the maths library the code was written against. SharpDX.Mathematics,
// its successor, does the work: SlimMath.props gives each part that imports it the aliases
// (Matrix, Vector3, ...) onto SharpDX. This file only gives the SlimMath namespace that the
// parts' files import.
namespace SlimMath
{
    /// <summary>Keeps the SlimMath namespace in this assembly.</summary>
    internal static class NamespaceMarker
    {
    }
}
