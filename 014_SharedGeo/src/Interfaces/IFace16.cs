/*
 * The same three-index face with ushort indices, so each index ranges from 0 to 65535.
 */
using System;

namespace Shared.Geo.Interfaces
{
    public interface IFace16 : IEquatable<IFace16>, IGetIntIdx
    {
        ushort i1 { get; set; }
        ushort i2 { get; set; }
        ushort i3 { get; set; }

        ushort this[int i] { get; set; }
    }
}
