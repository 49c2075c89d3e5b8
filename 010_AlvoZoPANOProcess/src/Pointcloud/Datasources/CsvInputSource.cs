/*
 * Configures the ASCII point reader for files whose first line holds column names and whose data
 * lines have seven columns. X, Y and Z are in columns 0–2, and red, green and blue are in columns
 * 4–6. Column 3 is not mapped to any value.
 */
using Shared.Core;
using Shared.Core.Common;
using Shared.Core.Interfaces;
using Shared.Formats.Pointcloud;
using Shared.Formats.Utils;

namespace AlvoZo.PANOProcess.Pointcloud.Datasources
{
    public class CsvInputSource : AsciiInputSource
    {
        protected override bool FirstLineAreColumnnames
        {
            get { return true; }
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
        /// Grey uses the same index as red, so a line with red 200 also yields grey 200. No
        /// separate grey column is read.
        /// </summary>
        protected override int IdxGrey
        {
            get
            {
                return IdxRed;
            }
        }

        public CsvInputSource(string strInputFile, int iRoute, PointInputSourceDescriptor parent) : base(strInputFile, iRoute, parent) { }
    }
}
