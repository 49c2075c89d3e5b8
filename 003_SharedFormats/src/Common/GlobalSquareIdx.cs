/*
 * Global square index on int coordinates, built from two values or a string.
 */
namespace Shared.Formats.Common {
    public class GlobalSquareIdx : GlobalIdxBase<GlobalSquareIdx> {
        public GlobalSquareIdx(int x, int y) : base(x, y) { }
        public GlobalSquareIdx(string parse) : base(parse) { }
    }

}
