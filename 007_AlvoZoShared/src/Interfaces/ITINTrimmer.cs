/*
 * Exposes trimmed triangle lists and trimming regions, each in a dictionary keyed by string.
 */
using System.Collections.Generic;
using Shared.Geo.Interfaces;
using Shared.Geo.Common;

namespace AlvoZo.Shared.Interfaces {
  public interface ITINTrimmer {
    Dictionary<string, List<ITriangle>> Trimmed { get; }
    Dictionary<string, ITrimmingRegion> TrimRegions { get; }
  }
}
