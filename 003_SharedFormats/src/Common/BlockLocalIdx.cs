/*
 * Pairs a block index with a local tile or segment position. Each class forwards its constructors
 * to BlockRasterIdx with the matching local type. The int overloads build the local index first,
 * so their values pass through its short conversion.
 */
namespace Shared.Formats.Common {

    public class BlockTileIdx : BlockRasterIdx<LocalTileIdx> {
        public BlockTileIdx(BlockIdx idx, LocalTileIdx local) : base(idx, local) {
        }
        public BlockTileIdx(BlockIdx idx, string parse) : base(idx, parse) {
        }
        public BlockTileIdx(BlockIdx idx, int x, int y) : base(idx, new LocalTileIdx(x, y)) {
        }
    }

    public class BlockSegmentIdx : BlockRasterIdx<LocalSegmentIdx> {
        public BlockSegmentIdx(BlockIdx idx, LocalSegmentIdx local) : base(idx, local) {
        }
        public BlockSegmentIdx(BlockIdx idx, string parse) : base(idx, parse) {
        }
        public BlockSegmentIdx(BlockIdx idx, int x, int y) : base(idx, new LocalSegmentIdx(x, y)) {
        }
    }

}
