using System.Collections.Generic;
using AlvoZo.XML.Design;

namespace AlvoZo.XML.Tools
{
  /// <summary>
  /// Serializable settings which can be stored on disk to allow users storing their settings
  /// </summary>
	[System.Serializable]
  public class PointcloudSettings : ToolSettings
  {
    /// <summary>
    /// Although this is a list, only its first entry counts as the active raster.
    /// </summary>
    public List<OrthoRasterSettings.RasterWrapper> CloudRasters { get; set; }
    
    /// <summary>
    /// Averages the pointcloud resolution per square meter 
    /// Used for filtering a pointcloud based on the current MAX_Area filter
    /// </summary>
    public int AveragePointsPerSquareMeter { get; set; }

    /// <summary>
    /// Defaults to true so the user is asked before the default density of 500 is used.
    /// </summary>
    public bool AskAveragePointsPerSquareMeter { get; set; }

    public OrthoRasterSettings.RasterWrapper ActiveCloudRaster 
    { 
      get
      {
        // An empty or null list means no active raster, and null is returned.
        if (CloudRasters != null && CloudRasters.Count > 0)
        {
          return CloudRasters[0];
        }
        return null;
      }
      // Setting replaces all rasters with the single given one; null clears the list, and the list
      // is created when missing.
      set
      {
        if (CloudRasters == null)
        {
          CloudRasters = new List<OrthoRasterSettings.RasterWrapper>();
        }
        CloudRasters.Clear();
        if(value != null)
        CloudRasters.Add(value);
      }
    }
    

    /// <summary>
    /// Default constructor
    /// </summary>
    public PointcloudSettings() : this(null)
    {
    }
    
    public PointcloudSettings(string strClassName) : base(strClassName)
    {
      DataPath = Environment.UserDesktopFolder;
      // 500 points per square meter is the density used until another value is set.
      AveragePointsPerSquareMeter = 500;
      AskAveragePointsPerSquareMeter = true;
    }
  }
}
