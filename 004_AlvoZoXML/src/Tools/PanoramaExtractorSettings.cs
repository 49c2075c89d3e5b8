using System.Drawing;

namespace AlvoZo.XML.Tools
{
  /// <summary>
  /// Serializable settings which can be stored on disk to allow users storing their settings
  /// </summary>
	[System.Serializable]
	public class PanoramaExtractorSettings : ToolSettings
	{
		/// <summary>
		/// Both constructors set the same defaults, an opaque red marker 0.1 m across, so a change
		/// to one must be made in the other too.
		/// </summary>
		public PanoramaExtractorSettings()
		{
			// Alpha 255 forces full opacity even if the base color were translucent.
			MarkerColor = Color.FromArgb(255, Color.Red);
			MarkerSize = .1f;
		}

    public PanoramaExtractorSettings(string strClassName) : base(strClassName)
    {
      MarkerColor = Color.FromArgb(255, Color.Red);
      MarkerSize = .1f;
    }
    
		/// <summary>
		/// Color for the Marker object
		/// </summary>
		public Color MarkerColor { get; set; }

    /// <summary>
    /// Diameter of the Marker in meters
    /// </summary>
    public float MarkerSize { get; set; }
	}
}
