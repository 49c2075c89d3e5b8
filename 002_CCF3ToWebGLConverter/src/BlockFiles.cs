/*
 * Groups one block's CCB, CCG and CCT file paths with its block index and a zipped flag.
 */
using System.Collections.Generic;

namespace CCF3ToWebGLConverter
{
  public class BlockFiles
  {
    public bool IsZipped;

    public Shared.Formats.Common.BlockIdx Index;

    public string CCBPath;
    public string CCGPath;
    public readonly List<string> CCTPaths;

    public BlockFiles()
    {
      CCTPaths = new List<string>();
    }
  }
}
