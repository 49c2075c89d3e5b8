/*
 * A face of three int indices, reachable by name or position and comparable for equality.
 */
using System;

namespace Shared.Geo.Interfaces
{
    public interface IFace : IEquatable<IFace>, IGetIntIdx
    {
        int i1 { get; set; }
        int i2 { get; set; }
        int i3 { get; set; }

        int this[int i] { get; set; }
    }
}
