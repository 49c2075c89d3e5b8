/*
 * Configures the ASCII point reader for lines with no header row and seven columns. X, Y and Z are
 * in columns 0–2 and grey is in column 3. The colour columns run in reverse order: blue in 4,
 * green in 5 and red in 6.
 */
using AlvoZo.PANOProcess.Pointcloud.Datasources;
using AlvoZo.PANOProcess.Utils;

namespace AlvoZo.PANOProcess.Pointcloud.Datasources {
  public class BgrInputSource : AsciiInputSource {
    protected override bool FirstLineAreColumnnames {
      get { return false; }
    }

    protected override int ExpectedColumns {
      get { return 7; }
    }

    protected override int IdxX { get { return 0; } }
    protected override int IdxY { get { return 1; } }
    protected override int IdxZ { get { return 2; } }
    protected override int IdxRed {
      get {
        return 6;
      }
    }

    protected override int IdxGreen {
      get {
        return 5;
      }
    }

    protected override int IdxBlue {
      get {
        return 4;
      }
    }

    protected override int IdxGrey {
      get {
        return 3;
      }
    }

    /// <summary>
    /// A line is rejected only when it has fewer than seven fields. A line with extra fields
    /// passes, so an eight-value line is read using the first seven positions.
    /// </summary>
    protected override bool CheckLength(string[] split) {
      if (split.Length < ExpectedColumns) //not real check needed as all files have a grey scale value (IdxGrey)
        return false;
      
      return true;
    }

    public BgrInputSource(string strInputFile, int iRoute, PointInputSourceDescriptor parent) : base(strInputFile, iRoute, parent){}
  }
}
