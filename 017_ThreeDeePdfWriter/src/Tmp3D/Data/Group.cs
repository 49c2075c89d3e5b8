/*
 * Group whose vertices are VertexPositionNormalTexture; the constructor passes its index and
 * attribute dictionary unchanged to the base group.
 */
using System.Collections.Generic;

// ReSharper disable once CheckNamespace
namespace ThreeDeePdfWriter.Tmp3D.Data
{
    public class Group : BaseGroup<VertexPositionNormalTexture>
    {
        public Group(int iSkpIndex, Dictionary<string, string> dicAttributes)
            : base(iSkpIndex, dicAttributes)
        {
        }
    }
}
