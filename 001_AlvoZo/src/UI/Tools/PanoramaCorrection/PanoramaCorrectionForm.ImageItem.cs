/*
 * Wraps one panorama image for the images list. Index keeps the image number read from the
 * metadata export and goes to the engine on double-click, while Name keeps the file path from that
 * export.
 */
using System;
using System.IO;

namespace AlvoZo.UI.Tools.PanoramaCorrection
{
    internal partial class PanoramaCorrectionForm
    {
        /// <summary>
        /// Helper class to represent image when included in list
        /// </summary>
        private class ImageItem
        {
            #region Properties

            public Int32 Index
            {
                get;
                private set;
            }

            public String Name
            {
                get;
                private set;
            }

            #endregion

            #region Constructors

            public ImageItem(Int32 iIndex, String strName)
            {
                this.Index = iIndex;
                this.Name = strName;
            }

            #endregion

            #region Overriden methods

            public override String ToString()
            {
                // Only the last path segment is shown, so "dir/pano7.jpg" appears as "pano7.jpg".
                return Path.GetFileName(this.Name);
            }

            #endregion
        }
    }
}
