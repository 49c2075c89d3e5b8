/*
 * Holds per-texture resolution, area, reference-count and usage figures as public fields; the
 * constructor only creates Usage, leaving every number at zero.
 */
using Shared.Constants;
using static AlvoZo.Shared.Classes.PANOTools;

namespace MELLAZO.AtlasGeneratorDevIL
{
  public class TextureScaleHint
  {
    public float MaxResolution;
    public float MinResolution;
    public float AvgResolution;
    public float SumAreaQCM;
    public int SurfaceReferenceCount;
    public int BuildingReferenceCount;
    public float WrapCount;
    public Enum<TextureObjectUsage> Usage;

    public TextureScaleHint()
    {
      Usage = new Enum<TextureObjectUsage>();
    }
  }
}
