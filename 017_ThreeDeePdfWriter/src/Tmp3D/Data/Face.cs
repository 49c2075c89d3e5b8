/*
 * Holds one triangle as three vertex indices and an optional material. The indices are relative to
 * the owning group's vertex list: the writer stores them as given and, when it merges groups into
 * one mesh, adds each group's vertex base to them. The indexer lets loops address the corners as
 * 0, 1 and 2.
 */
using System;

// ReSharper disable once CheckNamespace
namespace ThreeDeePdfWriter.Tmp3D.Data
{
    public class Face
    {
        public int Index1 { get; set; }
        public int Index2 { get; set; }
        public int Index3 { get; set; }

        public Material Material { get; set; }
        /// <summary>
        /// A null material counts as untextured, so callers need no null check before asking.
        /// </summary>
        public bool HasTexture => Material != null && Material.HasTexture;

        /// <summary>
        /// Any index other than 0, 1 or 2 throws IndexOutOfRangeException, on both get and set.
        /// </summary>
        public int this[int i]
        {
            get
            {
                switch (i)
                {
                    case 0:
                        return Index1;
                    case 1:
                        return Index2;
                    case 2:
                        return Index3;
                    default:
                        throw new IndexOutOfRangeException("Invalid Face index!");
                }
            }

            set
            {
                switch (i)
                {
                    case 0:
                        Index1 = value;
                        break;
                    case 1:
                        Index2 = value;
                        break;
                    case 2:
                        Index3 = value;
                        break;
                    default:
                        throw new IndexOutOfRangeException("Invalid Face index!");
                }
            }
        }

        public Face()
        {
            Material = null;
        }

        public Face(int iIdx1, int iIdx2, int iIdx3)
            : this()
        {
            Index1 = iIdx1;
            Index2 = iIdx2;
            Index3 = iIdx3;
        }
    }
}
