/*
 * Configures the ASCII point reader for lines with no header row that hold X, Y and Z, optionally
 * followed by red, green and blue. Colour is switched on when the base reader reports more than
 * three columns through FoundColums. Until then, only three columns are expected and every colour
 * index is -1. Grey mirrors red.
 */
using Shared.Core;
using Shared.Core.Common;
using Shared.Core.Interfaces;
using Shared.Formats.Pointcloud;
using Shared.Formats.Utils;

namespace AlvoZo.PANOProcess.Pointcloud.Datasources
{
    public class XYZInputSource : AsciiInputSource
    {
        /// <summary>
        /// Starts false and can only change to true, through FoundColums; this class never resets
        /// it.
        /// </summary>
        protected bool _bHasColor;
        protected override bool FirstLineAreColumnnames
        {
            get { return false; }
        }

        protected override int ExpectedColumns
        {
            get { return _bHasColor ? 6 : 3; }
        }

        protected override int IdxX { get { return 0; } }
        protected override int IdxY { get { return 1; } }
        protected override int IdxZ { get { return 2; } }
        protected override int IdxRed
        {
            get
            {
                return _bHasColor ? 3 : -1;
            }
        }

        protected override int IdxGreen
        {
            get
            {
                return _bHasColor ? 4 : -1;
            }
        }

        protected override int IdxBlue
        {
            get
            {
                return _bHasColor ? 5 : -1;
            }
        }

        protected override int IdxGrey
        {
            get
            {
                return IdxRed;
            }
        }

        /// <summary>
        /// Any column count above three turns colour on, after which six columns are expected. For
        /// example, a four-column count still expects six. The flag is set before the base call, so
        /// ExpectedColumns returns 6 from then on.
        /// </summary>
        protected override void FoundColums(int i)
        {
            if (i > 3)
                _bHasColor = true;
            base.FoundColums(i);
        }

        public XYZInputSource(string strInputFile, int iRoute, PointInputSourceDescriptor parent) : base(strInputFile, iRoute, parent) { }
    }
}
