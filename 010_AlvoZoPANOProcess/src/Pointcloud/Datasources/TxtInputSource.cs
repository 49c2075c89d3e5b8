/*
 * Configures the ASCII point reader for plain-text files with no header row, so the first line is
 * already data. Each line has seven columns: X, Y and Z are in 0–2, and red, green and blue are in
 * 4–6. Column 3 is left unread.
 */
using Shared.Core;
using Shared.Core.Common;
using Shared.Core.Interfaces;
using Shared.Formats.Pointcloud;
using Shared.Formats.Utils;

namespace AlvoZo.PANOProcess.Pointcloud.Datasources
{
    public class TxtInputSource : AsciiInputSource
    {
        protected override bool FirstLineAreColumnnames
        {
            get { return false; }
        }

        protected override int ExpectedColumns
        {
            get { return 7; }
        }

        protected override int IdxX { get { return 0; } }
        protected override int IdxY { get { return 1; } }
        protected override int IdxZ { get { return 2; } }
        protected override int IdxRed
        {
            get
            {
                return 4;
            }
        }

        protected override int IdxGreen
        {
            get
            {
                return 5;
            }
        }

        protected override int IdxBlue
        {
            get
            {
                return 6;
            }
        }

        /// <summary>
        /// There is no grey column; grey returns red's index. For example, a line whose column 4
        /// holds 120 yields both red and grey 120.
        /// </summary>
        protected override int IdxGrey
        {
            get
            {
                return IdxRed;
            }
        }

        public TxtInputSource(string strInputFile, int iRoute, PointInputSourceDescriptor parent) : base(strInputFile, iRoute, parent) { }
    }
}
