using System.Collections.Generic;
using System.Xml.Serialization;
using AlvoZo.XML.Applications;
using AlvoZo.XML.Design;

namespace AlvoZo.XML.Tools
{
  /// <summary>
  /// Serializable settings which can be stored on disk to allow users storing their settings
  /// </summary>
	[System.Serializable]
  public class PanoramaSettings : ToolSettings
  {
    private Dictionary<int, PanoramaWrapper> _dicPanoramas;
    private List<PanoramaWrapper> _listPanoramas;

    /// <summary>
    /// Default Constructor
    /// </summary>
    public PanoramaSettings()
    {
      DataPath = Environment.UserDesktopFolder;
    }

    public PanoramaSettings(string strClassName) : base(strClassName)
    {
      DataPath = Environment.UserDesktopFolder;
    }
    
    /// <summary>
    /// Stores wrappers for all loaded panoramas
    /// </summary>
    [XmlIgnore]
    public Dictionary<int, PanoramaWrapper> Panoramas
    {
      get
      {        
        // The dictionary is built lazily from the list that deserialization fills, so wrappers
        // read from disk appear here on first access.
        if (_dicPanoramas == null)
        {
          _dicPanoramas = new Dictionary<int, PanoramaWrapper>();
          if (_listPanoramas != null)
          {
            foreach (var panoramaWrapper in _listPanoramas)
            {
              // Dictionary.Add throws if two wrappers in the list share an Index.
              _dicPanoramas.Add(panoramaWrapper.Index, panoramaWrapper);
            }
          }
        }
        return _dicPanoramas;
      }
      // The setter discards its value, because the property is XmlIgnore'd and the dictionary is
      // only reached through the getter.
      set
      {        
      }
    }
    
    /// <summary>
    /// Length= number of Pano-Tracker-devices
    /// </summary>
    public List<PanoramaWrapper> PanoramaList
    {
      get
      {
        // The list is rebuilt from the dictionary only once the dictionary exists; before that the
        // deserialized or assigned list is returned unchanged, which may be null.
        if(_dicPanoramas != null)
        {
        // A new list is made on every get, so items added to the returned list do not reach the
        // dictionary.
        _listPanoramas = new List<PanoramaWrapper>();
        if (_dicPanoramas != null)
        {
          foreach (var panoramaWrapper in _dicPanoramas.Values)
          {
            _listPanoramas.Add(panoramaWrapper);
          }
        }
        }
        return _listPanoramas;
      }
      // Assigning a list after the dictionary has been built does not refresh the dictionary.
      set
      {
        _listPanoramas = value;
      }
    }

    /// <summary>
    /// Stores the orientation, etc.
    /// </summary>
    [System.Serializable]
    public class PanoramaWrapper
    {
      /// <summary>
      /// Default Constructor
      /// </summary>
      public PanoramaWrapper() { }

      /// <summary>
      /// Constructs a new PanoramaWrapper instance with the given parameters
      /// </summary>
      /// <param name="iIndex">Index of the panorama inside the streamed PANO-File</param>
      /// <param name="strFilename">The filename on disk</param>
      /// <param name="bIsExtra">Whether this panorama is an additional one or part of the streamed *.PANO file</param>
      public PanoramaWrapper(int iIndex, string strFilename, bool bIsExtra = false)
      {
        // Index doubles as the dictionary key, so it must stay unique among the panoramas of one
        // settings object.
        Index = iIndex;
        Filename = strFilename;
        // IsExtra is also restored by the XML serializer when settings are loaded.
        IsExtra = bIsExtra;
      }

      /// <summary>
      /// Whether or not the panorama image is an additional one, added to the project or belonging to one of the streamed *.PANO files
      /// If true it will be automatically added by the ToolManager after loading the project file
      /// </summary>
      public bool IsExtra { get; set; }

      /// <summary>
      /// The id of the panorama
      /// As a streamed *.Pano file can contain multiple panoramas this is needed for access to all panoramas
      /// </summary>
      public int Index { get; set; }

      /// <summary>
      /// Filename of the panorama
      /// </summary>
      public string Filename { get; set; }

      /// <summary>
      /// Brightness correction
      /// </summary>
      public float Brightness { get; set; }

      /// <summary>
      /// Constrast correction
      /// </summary>
      public float Contrast { get; set; }

      /// <summary>
      /// Gamma correction
      /// </summary>
      public float Gamma { get; set; }

      /// <summary>
      /// Sharpness correction
      /// </summary>
      public float Sharpness { get; set; }
      
      /// <summary>
      /// Panorama orientation
      /// </summary>
      public float Yaw { get; set; }

      /// <summary>
      /// Panorama orientation
      /// </summary>
      public float Pitch { get; set; }

      /// <summary>
      /// Panorama orientation
      /// </summary>
      public float Roll { get; set; }

      /// <summary>
      /// Stores applied Obfuscations
      /// </summary>
      public List<Obfuscation> Obfuscations { get; set; }
    }
  }
}
