// Stand-in for BruTile.Predefined.KnownTileSource: the named online tile services.
namespace BruTile.Predefined
{
    public enum KnownTileSource
    {
        OpenStreetMap,
        OpenCycleMap,
        OpenCycleMapTransport,
        OpenCycleMapLandscape,
        OpenTopoMap,
        StamenToner,
        EsriWorldTopo,
        EsriWorldShadedRelief,
        MapQuest,
        GoogleNormal,
        BingNormal,
        BingHybrid,
        BingSat,
        HereSatelliteDayMap,
        ThunderForestSpinalMap
    }
}
