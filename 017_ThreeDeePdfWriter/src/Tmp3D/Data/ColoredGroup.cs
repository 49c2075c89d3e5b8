/*
 * Group whose vertices are VertexPositionNormalColorTexture; the constructor passes its index and
 * attribute dictionary unchanged to the base group.
 */
using System.Collections.Generic;

// ReSharper disable once CheckNamespace
namespace ThreeDeePdfWriter.Tmp3D.Data
{
    public class ColoredGroup : BaseGroup<VertexPositionNormalColorTexture>
    {
        public ColoredGroup(int iSkpIndex, Dictionary<string, string> dicAttributes)
            : base(iSkpIndex, dicAttributes)
        {
        }
    }
}
