/*
 * Holds the settings for building a texture atlas as one XML-serializable object: output size and
 * file, pixel format, mip levels, scaling and prescaling choices, and per-texture resolution
 * hints. Values go in and out through plain fields or through properties over private fields, with
 * no checks, so callers must keep any range rules. ToString renders a subset of the settings as a
 * text block, and Clone gives a shallow copy.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Shared.Constants;

namespace MELLAZO.AtlasGeneratorDevIL.XML
{
  [Serializable()]
  [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.citygml.de/ATLAS_TEXTURE_MAPPING")]
  public class AtlasOptions
  {
    public string ShellResizeImagePath;

    /// <summary>
    /// The members start at 1, so a ScalingMode holding 0, as default(ScalingMode) does, matches no
    /// named value; the field below starts at Down.
    /// </summary>
    public enum ScalingMode
    {
      Up = 1,
      Down = 2,
      Closest = 3
    };

    public int MaxPixelsForResizeInMemory = 0;

    private bool m_bUseHalfTexelOffset = false;
    private bool m_bUsePrescaling = false;
    private PixelFormat m_Format = PixelFormat.BGRA;
    private float m_fPrescaleFactor = 1.0f;
    private int m_iAtlasHeight = 0;
    private int m_iAtlasWidth = 0;
    private int m_iMaxTextureSize = 0;
    private int m_iMipLevels = 0;
    private ScalingMode m_Scaling = ScalingMode.Down;
    private string m_strOutputFile;
    private string m_strOutputExt;

    public bool UseScaledImages = false;
    public bool KeepImageDataLazy = false;
    public bool CreateFlippedImages = false;

    private bool m_UseResolutionScaling;
    public bool UseResolutionScaling { get { return m_UseResolutionScaling; } set { m_UseResolutionScaling = value; } }

    private float m_AimResolution;
    public float AimResolution { get { return m_AimResolution; } set { m_AimResolution = value; } }

    private Dictionary<string, TextureScaleHint> m_Resolutions;
    /// <summary>
    /// XmlSerializer cannot handle Dictionary types, so this map is skipped when saving and loading
    /// and stays null after loading unless code sets it.
    /// </summary>
    [System.Xml.Serialization.XmlIgnore]
    public Dictionary<string, TextureScaleHint> Resolutions { get { return m_Resolutions; } set { m_Resolutions = value; } }

    public bool UseHalfTexelOffset { get { return m_bUseHalfTexelOffset; } set { m_bUseHalfTexelOffset = value; } }

    public bool UsePrescaling { get { return m_bUsePrescaling; } set { m_bUsePrescaling = value; } }
    
    public PixelFormat Format { get { return m_Format; } set { m_Format = value; } }

    public string AtlasFileExtension { get { return m_strOutputExt; } set { m_strOutputExt = value; } }

    public float PrescaleFactor { get { return m_fPrescaleFactor; } set { m_fPrescaleFactor = value; } }

    // The final texture atlas size:
    public int AtlasHeight { get { return m_iAtlasHeight; } set { m_iAtlasHeight = value; } }
    public int AtlasWidth { get { return m_iAtlasWidth; } set { m_iAtlasWidth = value; } }
    /// <summary>
    /// Larger of the two atlas sides, e.g. width 2048 and height 1024 give 2048; both start at 0,
    /// so this is 0 until a size is set.
    /// </summary>
    public int AtlasMaxDim { get { return Math.Max(m_iAtlasWidth, m_iAtlasHeight); } }

    public int MaxTextureSize { get { return m_iMaxTextureSize; } set { m_iMaxTextureSize = value; } }
    public int MipLevels { get { return m_iMipLevels; } set { m_iMipLevels = value; } }
   
    private bool m_blendSmallerMipsToAvgColor;
    public bool BlendSmallerMipsToAvgColor { get { return m_blendSmallerMipsToAvgColor; } set { m_blendSmallerMipsToAvgColor = value; } }

    public ScalingMode Scaling { get { return m_Scaling; } set { m_Scaling = value; } }

    public string OutputFile { get { return m_strOutputFile; } set { m_strOutputFile = value; } }

    /// <summary>
    /// Builds one line per setting, tab-indented and prefixed with ///; ShellResizeImagePath,
    /// MaxPixelsForResizeInMemory, Resolutions, AtlasFileExtension and the lazy, scaled, flipped
    /// and mip-blend flags are not listed.
    /// </summary>
    public override string ToString()
    {
      StringBuilder str = new StringBuilder();
      str.AppendLine("// Atlas generation options");
      str.AppendLine("\t/// UseResolutionScaling  " + UseResolutionScaling );
      str.AppendLine("\t/// AimResolution          " + AimResolution );
      str.AppendLine("\t/// ScalingMode             " + m_Scaling);
      str.AppendLine("\t/// MaxAtlasWidth           " + m_iAtlasWidth);
      str.AppendLine("\t/// MaxAtlasHeight          " + m_iAtlasHeight);
      str.AppendLine("\t/// MaxTextureResolution    " + m_iMaxTextureSize);
      str.AppendLine("\t/// MipmapLevels            " + m_iMipLevels);
      str.AppendLine("\t/// UseHalfTexelOffset      " + m_bUseHalfTexelOffset);
      str.AppendLine("\t/// UsePrescaling           " + m_bUsePrescaling);
      str.AppendLine("\t/// PrescaleFactor          " + m_fPrescaleFactor);
      str.AppendLine("\t/// PixelFormat             " + m_Format);
      str.AppendLine("\t/// OutputFile              " + m_strOutputFile);

      return str.ToString();
    }

    /// <summary>
    /// MemberwiseClone copies value fields, but reference fields are shared: the clone and the
    /// original point to the same Resolutions dictionary, so changing its entries through one shows
    /// in the other, while assigning a new dictionary to one does not.
    /// </summary>
    public AtlasOptions Clone()
    {
      AtlasOptions newObj =  (AtlasOptions)this.MemberwiseClone();
      return newObj;  
    }
  }
}
