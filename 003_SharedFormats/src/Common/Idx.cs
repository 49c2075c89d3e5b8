/*
 * Provides immutable two-part grid indices with value equality, ordering and an "x_y" text form.
 * IdxBase holds the pair and takes the concrete subclass as its second type parameter, so Equals
 * and CompareTo work on that exact type. CCMIdx and BlockIdx fix both parts to short.
 * BlockRasterIdx adds a local index of type T to a BlockIdx and prints as "bx_by_lx_ly"; its parse
 * constructor takes the block separately and reads only the local part from the string. A BlockIdx
 * counts as equal to a BlockRasterIdx whose Block matches, but a BlockRasterIdx never counts as
 * equal to a BlockIdx.
 */
using System;

namespace Shared.Formats.Common
{
    [Serializable]
    public abstract partial class IdxBase<T, THIS> : IComparable, IComparable<THIS>, IEquatable<THIS>
        where T : IConvertible
        where THIS : IdxBase<T, THIS>
    {
        public readonly T X, Y;

        public static bool operator ==(IdxBase<T, THIS> c1, IdxBase<T, THIS> c2)
        {
            // A null on either side is settled before Equals is called on c1: two nulls are equal,
            // and one null is not.
            if (ReferenceEquals(c1, null) || ( ReferenceEquals(c2, null)))
                return ReferenceEquals(c1, null) && (ReferenceEquals(c2, null));
            return c1.Equals(c2);
        }

        public static bool operator !=(IdxBase<T, THIS> c1, IdxBase<T, THIS> c2)
        {
            return !(c1 == c2);
        }

        protected IdxBase(T x, T y)
        {
            X = x;
            Y = y;
        }
        protected IdxBase()
        {
        }
        /// <summary>
        /// Reads the "x_y" form that ToString writes; further '_' parts (such as a local index
        /// behind the block index) are ignored, fewer than two throw.
        /// </summary>
        protected IdxBase(string parse)
        {
            var t = parse.Split('_');
            if (t.Length < 2)
                throw new Exception("Parse error! Invalid string: " + parse);
            // ChangeType throws when a part is not a number that fits T, for example "70000" for
            // short.
            X = (T)Convert.ChangeType(t[0], typeof(T), System.Globalization.CultureInfo.InvariantCulture);
            Y = (T)Convert.ChangeType(t[1], typeof(T), System.Globalization.CultureInfo.InvariantCulture);
        }

        public int CompareTo(object obj)
        {
            // Anything that is not a THIS, including null, sorts before this instance because the
            // method returns -1.
            THIS pos = obj as THIS;
            if (pos == null)
                return -1;
            return CompareTo(pos);
        }

        public int CompareTo(THIS other)
        {
            if (Equals(other))
                return 0;
            // Orders by X first and then Y, both widened to int; for example 3_9 sorts before 4_0,
            // and 4_1 sorts before 4_2.
            int x1 = Convert.ToInt32(X);
            int x2 = Convert.ToInt32(other.X);
            if (x1 < x2)
                return -1;
            if (x1 > x2)
                return 1;
            int x3 = Convert.ToInt32(Y);
            int x4 = Convert.ToInt32(other.Y);
            if (x3 < x4)
                return -1;
            return 1;
        }


        public bool Equals(THIS other)
        {
            // other != null goes through the operator above, which tests for null by reference
            // before X and Y are compared with their own Equals.
            if (other != null)
                if (other.X.Equals(X))
                    if (other.Y.Equals(Y))
                        return true;

            return false;
        }

        public override bool Equals(Object obj)
        {
            // Objects of any other type fall back to object.Equals, which is reference equality.
            return (obj is THIS)
                ? Equals((THIS)obj)
                : base.Equals(obj);
        }

        public override int GetHashCode()
        {
            // The runtime type is part of the hash, so a CCMIdx and a BlockIdx with the same parts
            // usually hash differently.
            return (GetType().GetHashCode() * 23 + X.GetHashCode()) * 23 + Y.GetHashCode();
        }

        public override string ToString()
        {
            // The parse constructor reads this form back; for example X=12 and Y=-3 give "12_-3".
            return string.Format("{0}_{1}", X, Y);
        }
    }

    public class CCMIdx : IdxBase<short, CCMIdx>
    {
        public CCMIdx(short x, short y)
            : base(x, y)
        {
        }
        
    }

    [Serializable]
    public class BlockIdx : IdxBase<short, BlockIdx>, IEquatable<BlockRasterIdx>
    {
        private BlockIdx()
        { }
        public BlockIdx(string parse)
            : base(parse)
        {
        }

        public BlockIdx(short x, short y)
            : base(x, y)
        {
        }
        public BlockIdx(int x, int y)
            : base((short)x, (short)y)
        {
        }

        public bool Equals(BlockRasterIdx other)
        {
            // Matches when the raster index's block equals this one; its local part plays no role.
            return Equals(other.Block);
        }

        public override bool Equals(Object obj)
        {
            return
                (obj is BlockIdx) ? Equals((BlockIdx)obj) :
                (obj is BlockRasterIdx) ? Equals((BlockRasterIdx)obj) :
                base.Equals(obj);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }

    /// <summary>
    /// Untyped base that only carries the block, so code can read Block without knowing the local
    /// index type.
    /// </summary>
    public abstract class BlockRasterIdx
    {
        protected readonly BlockIdx blockIdx;
        protected BlockRasterIdx(BlockIdx block)
        {
            blockIdx = block;
        }
        public BlockIdx Block { get { return blockIdx; } }
    }

    public abstract class BlockRasterIdx<T> : BlockRasterIdx where T : LocalIdxBase<T>
    {
        private readonly T localIdxValue;

        public static bool operator ==(BlockRasterIdx<T> c1, BlockRasterIdx<T> c2)
        {
            if (ReferenceEquals(c1, null) || ReferenceEquals(c2, null))
                return ReferenceEquals(c1, null) && ReferenceEquals(c2, null);
            return c1.Equals(c2);
        }

        public static bool operator !=(BlockRasterIdx<T> c1, BlockRasterIdx<T> c2)
        {
            return !(c1 == c2);
        }

        protected BlockRasterIdx(BlockIdx idx, T local)
            : base(idx)
        {
            localIdxValue = local;
        }
        protected BlockRasterIdx(BlockIdx idx, string parse)
            : base(idx)
        {
            // The string gives only the local part. In the form "bx_by_lx_ly" the block parts are
            // skipped in favour of idx, so "1_2_30_40" gives a local index of (30,40). The form
            // "lx_ly" is read as the local index directly, and any other part count throws. T
            // needs a public constructor taking two shorts, which Activator calls.
            var t = parse.Split('_');
            if (t.Length == 4)
            {
                localIdxValue = (T)Activator.CreateInstance(typeof(T), short.Parse(t[2]), short.Parse(t[3]));
            }
            else if (t.Length == 2)
            {
                localIdxValue = (T)Activator.CreateInstance(typeof(T), short.Parse(t[0]), short.Parse(t[1]));
            }
            else throw new Exception("Parse error! Invalid string: " + parse);

        }

        public T LocalIdx { get { return localIdxValue; } }
        public int X { get { return localIdxValue.X; } }
        public int Y { get { return localIdxValue.Y; } }

        public override string ToString()
        {
            // Writes four parts, which the parse constructor reads back in its four-part form.
            return blockIdx.X + "_" + blockIdx.Y + "_" + localIdxValue.X + "_" + localIdxValue.Y;
        }


        public bool Equals(BlockRasterIdx<T> other)
        {
            if (ReferenceEquals(other, null))
                return false;
            // Requires the exact same runtime type, so two different subclasses with equal parts
            // are unequal.
            if (other.GetType() != GetType())
                return false;
            return
                blockIdx.Equals(other.blockIdx) && localIdxValue.Equals(other.localIdxValue);
        }


        public override bool Equals(Object obj)
        {
            if (ReferenceEquals(obj, null))
                return false;
            if (obj.GetType() != GetType())
                return false;

            return (obj is BlockRasterIdx<T>)
                ? Equals((BlockRasterIdx<T>)obj)
                : base.Equals(obj);
        }

        public override int GetHashCode()
        {
            // Mixes in the runtime type, as Equals does; a null block or null local index hashes
            // as 0.
            return GetType().GetHashCode() + ((((blockIdx != null) ? blockIdx.GetHashCode() : 0) * 397)
                 ^ ((localIdxValue != null) ? localIdxValue.GetHashCode() : 0));
        }

    }
}
