/*
 * Fixes the shared index base to int coordinates and derives the global segment and tile indices
 * from it. Every constructor only forwards its two coordinates or its string to that base.
 */
namespace Shared.Formats.Common {

    public abstract class GlobalIdxBase<THIS> : IdxBase<int, THIS>
        where THIS : GlobalIdxBase<THIS> {
        protected GlobalIdxBase(int x, int y) : base(x, y) { }
        protected GlobalIdxBase(string parse) : base(parse) { }
    }

    public class GlobalSegmentIdx : GlobalIdxBase<GlobalSegmentIdx> {
        public GlobalSegmentIdx(int x, int y) : base(x, y) { }
        public GlobalSegmentIdx(string x_y) : base(x_y) { }
    }

    public class GlobalTileIdx : GlobalIdxBase<GlobalTileIdx> {
        public GlobalTileIdx(int x, int y) : base(x, y) { }
        public GlobalTileIdx(string x_y) : base(x_y) { }
    }

}
