/*
 * Combines several point input descriptors so callers can treat them as one point source. Most
 * queries fan out over the descriptors in list order, then either sum their counts, merge their
 * file maps and bounding boxes, or push a setting to each one. ReadPoints reads each descriptor in
 * turn. While it runs, it tracks the descriptor being read for CurrentInputFile and keeps a
 * progress object that GetStreamProgress fills in from the summed read and total point counts.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Diagnostics;
using GeoAPI.CoordinateSystems;
using GeoAPI.Geometries;
using AlvoZo.PANOProcess.Pointcloud.Datasources;
using AlvoZo.PANOProcess.Utils;
using Shared.Core.Common;
using Shared.Formats.Pointcloud;
using SlimMath;
using QuasiGeoid_BKG;
using AlvoZo.PANOProcess.Pointcloud.Reduction;
using Shared.Formats.Panorama;

#endregion

namespace AlvoZo.PANOProcess.Pointcloud
{
  public class PointInputSourceBundle : Datasources.IProgress, IDisposable
  {
    #region Fields

    /// <summary>
    /// Raised through FireOnNewInputSource, with the reporting collection as sender.
    /// </summary>
    public event EventHandler<EventArgs<Pair<int, PointInputSource>>> OnNewInputSource;

    private readonly List<PointInputSourceDescriptor> _listSources;

    #endregion

    #region Private TimeRemainingInfo

    private  TimeRemainingInfoPercent _timeRemainingInfo;
    
    /// <summary>
    /// The descriptor reported by CurrentInputFile: the first one outside ReadPoints, and the one
    /// being read during it.
    /// </summary>
    private PointInputSourceDescriptor _current;

    #endregion

    #region Public properties

    public GeometryDisjointTester InputRegion
    {
      get
      {
        // Only the first descriptor's region is read, on the assumption that the setter has kept
        // every descriptor's region the same; with no descriptors the result is null.
        if (_listSources.Count > 0)
          return _listSources[0].InputSources.InputRegion;
        return null;
      }
      set
      {
        foreach (PointInputSourceDescriptor bundle in _listSources)
          bundle.InputSources.InputRegion = value;
      }
    }
    #endregion

    #region Input files

    public IDictionary<int, List<PointInputSource>> InputFiles
    {
      get
      {
        // A new dictionary is built on each call. Lists under the same key from different
        // descriptors are concatenated in descriptor order.
        var dictRet = new Dictionary<int, List<PointInputSource>>();
        foreach (var source in _listSources)
        {
          foreach (KeyValuePair<int, List<PointInputSource>> kv in source.InputSources.InputFiles)
          {
            List<PointInputSource> listDictValue;
            if (!dictRet.TryGetValue(kv.Key, out listDictValue))
              dictRet[kv.Key] = listDictValue = new List<PointInputSource>();
            listDictValue.AddRange(kv.Value);
          }
        }
        return dictRet;
      }
    }

    #endregion

    public string CurrentInputFile
    {
      get { return _current.InputPath; }
    }

    public PointInputSourceBundle(IList<PointInputSourceDescriptor> listSources)
    {
      // The list is copied, so later changes to the caller's list do not affect the bundle. An
      // empty list makes the indexer on the next line throw, so at least one descriptor is
      // required.
      _listSources = new List<PointInputSourceDescriptor>(listSources);
      _current = _listSources[0];
    }

    internal void FireOnNewInputSource(PointInputSourceCollection pointInputCollection, EventArgs<Pair<int, PointInputSource>> eventArgs)
    {
      if (OnNewInputSource != null)
        OnNewInputSource(pointInputCollection, eventArgs);
    }

    public ITimeRemainingInfo GetStreamProgress()
    {
      // Reads the field once, so the null check and SetProgress use the same instance even if
      // ReadPoints clears the field meanwhile. The result is null whenever no ReadPoints call is
      // in progress.
      TimeRemainingInfoPercent pt = _timeRemainingInfo;
      if (pt == null)
        return null;

      long iStreamReadPoints = 0;
      long iStreamTotalPoints = 0;
      foreach (var source in _listSources)
      {
        var iPointsRead = source.InputSources.GetPointsReadCount();
        var iPointsTotal = source.InputSources.GetTotalPoints();
        iStreamReadPoints += iPointsRead;
        iStreamTotalPoints += iPointsTotal;
      }

      // The fraction is taken over the sums rather than averaged per source, so larger sources
      // count for more; 250 read of 1000 total gives 0.25, and a zero total gives 0.
      var dPercentRead = iStreamTotalPoints > 0 ? iStreamReadPoints / (double)iStreamTotalPoints : 0;
      pt.SetProgress(dPercentRead);
      return pt;
    }

    public void Dispose()
    {
      foreach (var source in _listSources)
      {
        // A failure in one descriptor's Dispose is swallowed so the rest are still disposed; it
        // only breaks into an attached debugger.
        try
        {
          source.Dispose();
        }
        catch(Exception)
        {
          if(Debugger.IsAttached)
            Debugger.Break();
        }
      }

      _listSources.Clear();
    }

    public void SetMetas(List<VertexFieldType> listMetas)
    {
      foreach (var source in _listSources)
        source.InputSources.SetMetas(listMetas);
    }

    public long GetTotalPoints()
    {
      long iRet = 0;
      foreach (var source in _listSources)
        iRet += source.InputSources.GetTotalPoints();
      return iRet;
    }

    public void ResetProgress()
    {
      foreach (var source in _listSources)
        source.InputSources.ResetProgress();
    }

    public IList<Pair<PointInputSource, Envelope>> GetMinMax(out Envelope bboxAll, PointcloudConverter.TransformCoordinateDelegate delTransform = null)
    {
      // Starts as an empty envelope and grows to include each descriptor's combined box; the
      // returned list concatenates every descriptor's per-source boxes.
      bboxAll = new Envelope();
      List<Pair<PointInputSource, Envelope>> listRet = new List<Pair<PointInputSource, Envelope>>();
      foreach (var source in _listSources)
      {
        Envelope bboxSingle;
        IList<Pair<PointInputSource, Envelope>> listPartials = source.InputSources.GetMinMax(out bboxSingle, delTransform);
        bboxAll.ExpandToInclude(bboxSingle);
        listRet.AddRange(listPartials);
      }
      return listRet;
    }

    public void ReadPoints(Func<PointcloudReducer> getReducer, Func<IPointcloudHeightCorrector> getHeightCorrector, Func<ITimestampProvider> getTimestampProvider, 
                           Func<BinaryHelper> getUndulator,
                           PointcloudConverter.CalcSqureMetersDelegate delCalcSqureMeters,
                           PointcloudConverter.TransformCoordinateDelegate delTransform,
                           int iThreads, Func<bool> delRun = null)
    {
      _timeRemainingInfo = new TimeRemainingInfoPercent();
      // Descriptors are read one after another, each with the full thread count, not in parallel.
      foreach (var source in _listSources)
      {
        _current = source;
        source.InputSources.ReadPoints(getReducer, getHeightCorrector, getTimestampProvider, getUndulator, delCalcSqureMeters, delTransform, iThreads, delRun);
      }
      // Resets to the first descriptor and drops the progress object, so GetStreamProgress returns
      // null after reading ends.
      _current = _listSources[0];
      _timeRemainingInfo = null;
    }
  }
}
