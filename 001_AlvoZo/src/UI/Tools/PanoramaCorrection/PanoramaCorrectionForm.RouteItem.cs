/*
 * Groups one route number with its images for the routes list. The constructor turns each (image
 * number, file name) pair gathered from the metadata export into an ImageItem, keeping their
 * order. The selection handler later copies Images into the images box and uses Route to read and
 * write that route's offsets.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace AlvoZo.UI.Tools.PanoramaCorrection
{
    internal partial class PanoramaCorrectionForm
    {
        /// <summary>
        /// Helper class to represent route when included in list
        /// </summary>
        private class RouteItem
        {
            #region Properties

            public Int32 Route
            {
                get;
                private set;
            }

            public List<ImageItem> Images
            {
                get;
                private set;
            }

            #endregion

            #region Constructors

            public RouteItem(Int32 iRoute, IList<global::Shared.Core.Common.Pair<Int32, String>> listImages)
            {
                this.Route = iRoute;
                this.Images = new List<ImageItem>();
                
                // An empty pair list gives a route with an empty Images list.
                foreach (global::Shared.Core.Common.Pair<Int32, String> pair in listImages)
                {
                    this.Images.Add(new ImageItem(pair.V1, pair.V2));
                }
            }

            #endregion

            #region Overriden methods

            public override String ToString()
            {
                // Invariant culture formats the number the same on every locale, and this text
                // also fills the read-only route box.
                return Route.ToString(CultureInfo.InvariantCulture);
            }

            #endregion
        }
    }
}
