/*
 * Fixes the shared index base to short coordinates and derives the local segment and tile indices
 * from it. Their int constructors narrow both arguments to short.
 */
namespace Shared.Formats.Common {

    public abstract class LocalIdxBase<THIS> : IdxBase<short, THIS>
        where THIS : LocalIdxBase<THIS> {
        protected LocalIdxBase(short x, short y) : base(x, y) {
        }
        protected LocalIdxBase(string parse) : base(parse) {
        }
    }

    public class LocalSegmentIdx : LocalIdxBase<LocalSegmentIdx> {
        /// <summary>
        /// In an unchecked context the cast keeps only the low 16 bits, so 40000 becomes -25536.
        /// </summary>
        public LocalSegmentIdx(int x, int y) : base((short)x, (short)y) {
        }
        public LocalSegmentIdx(string parse) : base(parse) {
        }
    }

    public class LocalTileIdx : LocalIdxBase<LocalTileIdx> {
        public LocalTileIdx(int x, int y) : base((short)x, (short)y) {
        }
        public LocalTileIdx(string parse) : base(parse) {
        }
    }

}
