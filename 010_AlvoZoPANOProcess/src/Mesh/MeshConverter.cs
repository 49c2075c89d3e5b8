/*
 * Prepares mesh input sources for conversion, then finishes it by processing square tiles and
 * saving merged metadata, and reports progress to a host through IProgress.
 * PreConversionValidation runs first. It reads any existing metadata in the data output directory
 * to continue its variant numbering, creates the log, and calls InitInputSource. That method
 * gathers the input files, lets a parent window confirm or cancel, and hands progress reporting to
 * the source bundle. CalcSquareMeters filters, reprojects and clamps each point against the extent
 * and integer offsets that GetBoundary computes. Finish runs the collected squares through Octree
 * in parallel passes with fewer threads each time, retries leftovers one at a time with rising
 * interleaving, and checks IsRunning to abort with TaskAbortException.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows.Forms;
using GeoAPI.Geometries;
using log4net;
using NetTopologySuite.Geometries;
using AlvoZo.PANOProcess.Mesh.Datasources;
using AlvoZo.PANOProcess.Pointcloud;
using AlvoZo.PANOProcess.Pointcloud.Datasources;
using AlvoZo.PANOProcess.Utils;
using AlvoZo.Shared.Classes;
using Shared.Core;
using Shared.Core.Common;
using Shared.Core.Interfaces;
using Shared.Formats.Common;
using Shared.Formats.Pointcloud;
using Shared.Formats.Utils;
using Shared.Geo;
using Shared.Geo.Common;
using Shared.Geo.Interfaces;
using Shared.UI.Forms;
using SlimMath;
using Square = Shared.Formats.Pointcloud.Square;
using Point = NetTopologySuite.Geometries.Point;

namespace AlvoZo.PANOProcess.Mesh
{
    using global::Shared.Core.Common; // Pair<,> is Shared.Core's here, not AlvoZo.Shared.Classes'
  /// <summary>
  /// Implements IProgress itself, so once Finish sets _progress to this object, progress comes from
  /// the _timeRemainingInfo that each pass sets.
  /// </summary>
  public class MeshConverter : IDisposable, Pointcloud.Datasources.IProgress
  {
    public MeshInputSourceBundle InputSources { get; private set; }
    public string CurrentInputFile { get; private set; }
    public string OutputDirectory { get; private set; }
    public IVertex Offset { get; private set; }

    /// <summary>
    /// Set by SetRunCallback. IsRunning invokes it directly, so reading IsRunning before a callback
    /// is set throws NullReferenceException.
    /// </summary>
    private Func<bool> _funcRun;

    public bool IsRunning
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return _funcRun.Invoke(); }
    }

    private readonly IWin32Window _parent;
    private string _strStepInfo;
    /// <summary>
    /// Null when no input region is set. Otherwise it wraps the region for the disjoint tests in
    /// CalcSquareMeters. InitInputSource hands this instance to the bundle, so InputRegion must be
    /// set before PreConversionValidation for the bundle to see it.
    /// </summary>
    private GeometryDisjointTester _geometryDisjointTester;
    public string CustomerKey { get; set; }

    public IGeometry InputRegion
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return _geometryDisjointTester != null
         ? _geometryDisjointTester.Geom
         : null;
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set
      {
        // A null or empty geometry clears the region, so no point is filtered by region and the
        // getter returns null.
        if (value == null || value.IsEmpty)
          _geometryDisjointTester = null;
        else
          _geometryDisjointTester = new GeometryDisjointTester(value);
      }
    }

    public bool UseFilesDb { get; set; }
    public bool UseRoutes { get; set; }
    public int InputSrid { get; set; }
    public int OutputSrid { get; set; }
    public DateTime ExpirationDate { get; set; }
    public int ExpirationDateOffset { get; set; }

    private readonly IList<MeshInputSourceDescriptor> _listInputSources;
    private List<string> _listVariantNames;
    private string _strDataOutputDirectory;
    private MeshMetadata _metadataExisting;
    /// <summary>
    /// Count of variant names in the existing metadata, or 0 when there is none. It is passed to
    /// each descriptor's InitInputSource.
    /// </summary>
    private int _iVariantOffset;
    private double _dTileSize;
    private Pointcloud.Datasources.IProgress _progress;
    private MeshMetadata _metadataNew;
    private CoordinateTransformation _transSource2Model;
    private FileLogger _log;
    private Envelope _bboxOrig;
    /// <summary>
    /// Translated and reprojected extent from GetBoundary. CalcSquareMeters clamps accepted points
    /// into it.
    /// </summary>
    private double _dMinX, _dMaxX, _dMinY, _dMaxY;
    private long _iNumberTotalPoints;
    /// <summary>
    /// Floor of the reprojected minimum coordinates, subtracted from point coordinates to get
    /// zero-based whole-unit indices.
    /// </summary>
    private int _iIdxOffsetX;
    private int _iIdxOffsetY;
    private int _iWidthMeter;
    private int _iHeightMeter;
    /// <summary>
    /// Squares keyed by a global index paired with an int. Finish queues only the Square of each
    /// value, then clears the dictionary and drops it.
    /// </summary>
    private ConcurrentDictionary<Pair<GlobalSquareIdx, int>, Pair<Square, IVertex>> _dicSquares;
    private float _fMinHeight;
    private float _fMaxHeight;

    private ITimeRemainingInfo _timeRemainingInfo;

    private double _dTrianglesPerSquareMeter;
    private IVertex _vOffset;
    /// <summary>
    /// Double-precision copy of the first accepted point's X and Y, set together with _vOffset.
    /// Finish writes it as the metadata origin.
    /// </summary>
    private Vector3d _OffsetDouble;
    /// <summary>
    /// NaN until InitRastering first computes a rectangle size. Later calls keep that size unless
    /// recalculation is forced.
    /// </summary>
    private double _dRectSize = double.NaN;
    private SquareRasteringHelper _rasteringRaster;
    private readonly int _iMaxThreads;

    public MeshConverter(IWin32Window parent, IList<MeshInputSourceDescriptor> inputSources, string strOutputDirectory)
    {
      // Leaves one core free. On a single-core machine this is 0, so Finish skips its parallel
      // passes and sends every square to the sequential retry loop.
      _iMaxThreads = Environment.ProcessorCount - 1;
      _parent = parent;
      _strStepInfo = Locale.lc[107398];

      _listInputSources = inputSources;
      OutputDirectory = strOutputDirectory;

      // Defaults that callers may change. TransformCoordinate caches its transformation on first
      // use, so the values must be set before any coordinate is transformed.
      InputSrid = 4326;
      OutputSrid = 25832;

      _iVariantOffset = 0;

      UseFilesDb = false;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Dispose()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetRunCallback(Func<bool> func)
    {
      // Must be called before IsRunning is read.
      _funcRun = func;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private bool TransformCoordinate(ref double dX, ref double dY)
    {
      // When the SRIDs are equal the coordinates are left untouched; both branches return true.
      if (InputSrid != OutputSrid)
      {
        if (_transSource2Model == null)
        {
          // Double-checked lock, so concurrent point callbacks build the transformation only once.
          // It is never reset, so later SRID changes do not take effect.
          lock (this)
          {
            if (_transSource2Model == null)
              _transSource2Model = CoordinateTransformationService.GetTransformation(InputSrid, OutputSrid);
          }
        }

        var p = _transSource2Model.Transform(dX, dY);
        dX = p.X;
        dY = p.Y;
        return true;
      }
      else
        return true;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnNewInputSourceRead(object sender, EventArgs<Pair<int, MeshInputSource>> eventArgs)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private bool CalcSquareMeters(PointReadContext context, int route, double dX, double dY, double dZ, Pair<VertexFieldType, object>[] metas)
    {
      // Points outside the untransformed union envelope from GetBoundary are dropped before any
      // translation, so GetBoundary must run first. Every path of this method returns true.
      if (!_bboxOrig.Contains(dX, dY))
        return true;

      // Adds the source's translation offset before reprojection, in the same order GetBoundary
      // uses when it shifts envelopes.
      dX += (double)context.InputSource.CoordinateTranslationOffset.X;
      dY += (double)context.InputSource.CoordinateTranslationOffset.Y;

      if (!TransformCoordinate(ref dX, ref dY))
        return true;

      if (_geometryDisjointTester != null)
      {
        var point = new Point(dX, dY);
        // A cheap envelope test rejects points well outside the region before the exact disjoint
        // test runs.
        if (!_geometryDisjointTester.Geom.EnvelopeInternal.Intersects(point.EnvelopeInternal))
          return true;

        var filter = true;
        // A point within 1 unit of the last exactly tested point reuses that point's result. For
        // example, if LastPoint is (100, 100) and disjoint, a point at (100.5, 100.3) lies 0.58
        // away and is dropped untested. If LastPoint was inside, the near point is accepted and
        // LastPoint stays as the anchor, because it is replaced only after an exact test.
        if (context.LastPoint != null)
        {
          double diffX = dX - context.LastPoint.X;
          double diffY = dY - context.LastPoint.Y;
          double diffMeters = Math.Sqrt(diffX * diffX + diffY * diffY);
          if (diffMeters < 1.0)
          {
            if (context.LastPointDisjoint)
              return true;

            filter = false;
          }
        }

        if (filter)
        {
          context.LastPoint = point;
          context.LastPointDisjoint = _geometryDisjointTester.Disjoint(context.LastPoint);
          if (context.LastPointDisjoint)
            return true;
        }
      }

      // Counts only points that passed every filter.
      context.PointCount++;

      // Whichever thread accepts a point first sets the offset. The lock plus the second null
      // check keeps both offset fields from being set twice.
      if (_vOffset == null)
      {
        lock (this)
        {
          if (_vOffset == null)
          {
            _vOffset = new GeoVector3(dX, dY, 0);
            _OffsetDouble = new Vector3d(dX, dY, 0);
          }
        }
      }

      // Points past the boundary are clamped onto it, and dDist keeps the overshoot of the last
      // axis clamped. For example, X at _dMaxX + 3 and Y at _dMinY - 12 leaves dDist at 12, which
      // breaks into an attached debugger.
      double dDist = 0;
      if (dX > _dMaxX)
      {
        dDist = dX - _dMaxX;
        dX = _dMaxX;
      }
      if (dY > _dMaxY)
      {
        dDist = dY - _dMaxY;
        dY = _dMaxY;
      }
      if (dX < _dMinX)
      {
        dDist = _dMinX - dX;
        dX = _dMinX;
      }
      if (dY < _dMinY)
      {
        dDist = _dMinY - dY;
        dY = _dMinY;
      }
      if (dDist > 10 && Debugger.IsAttached)
        Debugger.Break();

      int iX = (int)dX - _iIdxOffsetX;
      int iY = (int)dY - _iIdxOffsetY;

      return true;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void PreConversionValidation()
    {
      // Resets state from a previous call, so Offset is set again only when existing metadata is
      // found.
      Offset = null;
      _listVariantNames = new List<string>();
      _strStepInfo = Locale.lc[109356];
      _strDataOutputDirectory = Path.Combine(
       OutputDirectory, Locale.lc[123650]);

      string strNewVariantIdx = "";
      string strExistingMetadataFile = Path.Combine(_strDataOutputDirectory, Locale.lc[123662]);
      // Existing metadata means this run adds a variant. Its names are kept, and their count
      // becomes the new index: three names give index 3, and that "3" appears in the log file
      // name. Without metadata the index text stays empty.
      if (File.Exists(strExistingMetadataFile))
      {
        _metadataExisting = new MeshMetadata();
        _metadataExisting.Load(strExistingMetadataFile);
        // A wrong magic number aborts before the log is created or any input is read.
        if (_metadataExisting.LoadedMagicNumber != Locale.lc[123692])
          throw new Exception(Locale.lc[123714]);

        _listVariantNames.AddRange(_metadataExisting.VariantNames);
        _iVariantOffset = _metadataExisting.VariantNames.Count;
        strNewVariantIdx = _iVariantOffset.ToString();
      }

      string strLogFile = Path.Combine(OutputDirectory, Locale.lc[91184],
       Locale.lc[123842] + strNewVariantIdx + Locale.lc[90472]);
      string strLogDirectory = Path.GetDirectoryName(strLogFile);
      if (!Directory.Exists(strLogDirectory))
        Directory.CreateDirectory(strLogDirectory);

      if (_metadataExisting != null)
      {
        // Origin and tile size come from the existing data, so new squares align with the existing
        // ones.
        Offset = new GeoVector3(_metadataExisting.OriginX, _metadataExisting.OriginY, 0);
        _dTileSize = _metadataExisting.TileSize;

        string strExpectedFile = Path.Combine(Locale.lc[109598], Locale.lc[123862]);
        string strRightFile = Path.Combine(_strDataOutputDirectory, strExpectedFile);
        bool bAlreadyExisting = File.Exists(strRightFile);

        // When the expected file's presence in the existing data disagrees with UseFilesDb, the
        // user's answer overrides the setting.
        if (bAlreadyExisting != UseFilesDb)
        {
          var dr = TemplateMessageBox.ShowDialog(null, strExpectedFile + (bAlreadyExisting
                                                                            ? Locale.lc[109674]
                                                                            : Locale.lc[109640]),
                                                 Locale.lc[123886], SystemIcons.Question,
                                                 MessageBoxButtons.YesNo, null, new[] { Locale.lc[123934], Locale.lc[123974] }, true);
          if (dr == DialogResult.Yes)
            UseFilesDb = true;
          else
            UseFilesDb = false;
        }
      }

      // Created only after the checks above because InitInputSource writes to it. If setup fails,
      // the logger is disposed and the exception rethrown.
      _log = new FileLogger(strLogFile);

      try
      {
        _strStepInfo = Locale.lc[110712];
        InitInputSource();
      }
      catch (Exception)
      {
        CoreTools.SaveDispose(ref _log, ErrorHandling.Ignore);
        throw;
      }

      _strStepInfo = Locale.lc[110768];
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void InitRastering(long lTotalTriangles, int iApproxSquareMeters, bool bForceRecalculation = false)
    {
      // Recomputed on every call, while the rectangle size is computed only once unless forced.
      // Offset must already be set, because the raster helper is built from it.
      _dTrianglesPerSquareMeter = lTotalTriangles / (double)iApproxSquareMeters;

      if (double.IsNaN(_dRectSize) || bForceRecalculation)
      {
        // For example, 10,000,000 triangles over 1,000 square units gives 10,000 per unit. A tile
        // then covers 500,000 / 10,000 = 50 square units, and its edge is sqrt(50), about 7.07.
        uint iTargetTrianglePerSquaremeter = 500000;
        double dMeterPerTile = iTargetTrianglePerSquaremeter / _dTrianglesPerSquareMeter;
        double dMeterPerSlice = Math.Sqrt(dMeterPerTile);
        _dRectSize = dMeterPerSlice;
      }

      _rasteringRaster = new SquareRasteringHelper(Offset, (decimal)_dRectSize, true);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void InitInputSource()
    {
      InputSources = new MeshInputSourceBundle(_listInputSources);
      // Each descriptor contributes either one file or a recursive directory search whose pattern
      // depends on its mesh type. A type without a case searches with an empty pattern.
      foreach (var sourceDescriptor in _listInputSources)
      {
        var listInputFiles = new List<string>();

        var strInputPath = sourceDescriptor.InputPath;
        if (CoreTools.IsFile(strInputPath))
          listInputFiles.Add(strInputPath);
        else
        {
          string strSearchPattern = string.Empty;
          switch (sourceDescriptor.Type)
          {
            case MeshType.Object:
              strSearchPattern = Locale.lc[124010];
              break;
            case MeshType.Terrain:
              strSearchPattern = Locale.lc[124048];
              break;
          }

          var files = Directory.GetFiles(
           sourceDescriptor.InputPath,
           strSearchPattern,
           SearchOption.AllDirectories);

          listInputFiles.AddRange(files);
        }

        // A descriptor with no files aborts the whole setup.
        if (listInputFiles.Count == 0)
          throw new Exception(Locale.lc[107566]);

        // Natural ordering puts numbered files in numeric order, so file2 comes before file10 when
        // the descriptor initialises its sources.
        listInputFiles.Sort(new NaturalComparer());
        sourceDescriptor.InitInputSource(listInputFiles, _log, _iVariantOffset, true, InputSources);
      }


      InputSources.OnNewInputSource += OnNewInputSourceRead;
      // The bundle receives the tester instance current at this point. Setting InputRegion later
      // creates a new tester that the bundle does not get.
      InputSources.InputRegion = _geometryDisjointTester;

      // Without a parent window no summary is shown. Otherwise the summary lists the overall
      // envelope once, then each source's type, file and envelope, with widths and heights divided
      // by 1000. Cancel aborts with TaskAbortException.
      if (_parent != null)
      {
        var sb = new StringBuilder();
        Envelope envInputs;
        int iIdx = 1;
        // GetMinMax receives TransformCoordinate here, while GetBoundary passes null.
        foreach (var inputSource in InputSources.GetMinMax(out envInputs,
         TransformCoordinate))
        {
          if (iIdx == 1)
          {
            sb.AppendLine(Locale.lc[107594]);
            sb.AppendLine(
             Locale.lc[107624] + (envInputs.Width / 1000).ToString(Locale.lc[107640])
             + Locale.lc[107652]
             + (envInputs.Height / 1000).ToString(Locale.lc[107640])
             + Locale.lc[107676]
             + envInputs.Left()
             + Locale.lc[6]
             + envInputs.Top()
             + Locale.lc[107700]);
          }

          var env = inputSource.V2;

          sb.AppendLine(string.Format(Locale.lc[107706],
            iIdx++, inputSource.V1.GetType().Name));
          sb.AppendLine(inputSource.V1.InputFile);

          sb.AppendLine(
           Locale.lc[107624] + (env.Width / 1000).ToString(Locale.lc[107640])
           + Locale.lc[107652]
           + (env.Height / 1000).ToString(Locale.lc[107640])
           + Locale.lc[107676]
           + env.Left()
           + Locale.lc[6]
           + env.Top()
           + Locale.lc[107700]);
        }

        var dr = TemplateMessageBox.ShowDialog(_parent,
         Locale.lc[107742],
         sb.ToString(),
         SystemIcons.Question,
         MessageBoxButtons.OKCancel, null, 
         new[] { Locale.lc[107784],
                 Locale.lc[107804] },
         true);

        if (dr == DialogResult.Cancel)
          throw new TaskAbortException();
      }

      _metadataNew = new MeshMetadata();
      // From here GetCurrentProgressInfo reports the bundle's stream progress until Finish
      // switches reporting to this object.
      _progress = InputSources;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void GetBoundary()
    {
      // _bboxOrig receives the overall envelope that CalcSquareMeters uses as its first filter.
      IList<Pair<MeshInputSource, Envelope>> pListMinMax = InputSources.GetMinMax(out _bboxOrig, null);

      // Seeded with opposite extremes, so the first envelope sets every bound.
      _dMinX = double.MaxValue;
      _dMaxX = double.MinValue;
      _dMinY = double.MaxValue;
      _dMaxY = double.MinValue;

      foreach (var pMinMax in pListMinMax)
      {
        var dMinX = pMinMax.V2.MinX;
        var dMaxX = pMinMax.V2.MaxX;
        var dMinY = pMinMax.V2.MinY;
        var dMaxY = pMinMax.V2.MaxY;

        // Each source's parent translation offset shifts its envelope before the union is taken.
        dMinX += (double)pMinMax.V1.Parent.CoordinateTranslationOffset.X;
        dMaxX += (double)pMinMax.V1.Parent.CoordinateTranslationOffset.X;
        dMinY += (double)pMinMax.V1.Parent.CoordinateTranslationOffset.Y;
        dMaxY += (double)pMinMax.V1.Parent.CoordinateTranslationOffset.Y;

        _dMinX = Math.Min(_dMinX, dMinX);
        _dMaxX = Math.Max(_dMaxX, dMaxX);
        _dMinY = Math.Min(_dMinY, dMinY);
        _dMaxY = Math.Max(_dMaxY, dMaxY);
      }

      bool bOk;
      // Only the two corners are reprojected, not the whole envelope.
      bOk = TransformCoordinate(ref _dMinX, ref _dMinY);
      if (bOk)
        bOk = TransformCoordinate(ref _dMaxX, ref _dMaxY);

      if (!bOk)
        throw new Exception(Locale.lc[108230]
         + _dMinX + Locale.lc[6] + _dMinY
         + Locale.lc[108298]
         + _dMaxX + Locale.lc[6] + _dMaxY);

      double dWidth = _dMaxX - _dMinX;
      double dHeight = _dMaxY - _dMinY;

      // Whole-unit grid: with minimum X 100.4 and maximum X 250.2, the offset is 100 and the width
      // is Ceiling(250.2) - 100 = 151.
      _iIdxOffsetX = (int)Math.Floor(_dMinX);
      _iIdxOffsetY = (int)Math.Floor(_dMinY);
      _iWidthMeter = (int)(Math.Ceiling(_dMaxX) - Math.Floor(_dMinX));
      _iHeightMeter = (int)(Math.Ceiling(_dMaxY) - Math.Floor(_dMinY));


      // Dimensionierung fehlerhaft
      if (_iWidthMeter <= 0 || _iHeightMeter <= 0)
        throw new Exception(Locale.lc[108314] + _iWidthMeter + Locale.lc[124136] + _iHeightMeter);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void WriteCtr()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Convert()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private long Finish(ISegmentedFileStorage fsOut)
    {
      // Progress now comes from this object's _timeRemainingInfo, which is set for each pass
      // below.
      _progress = this;
      _metadataNew.VariantNames = _listVariantNames;
      _metadataNew.SRID = OutputSrid;

      // Update existing data with new import
      _metadataNew.OriginX = _OffsetDouble.X;
      _metadataNew.OriginY = _OffsetDouble.Y;
      _metadataNew.TileSize = _dTileSize;
      _metadataNew.Squares = null;

      // Start at opposite extremes, so any later Max or Min comparison replaces them.
      _metadataNew.MaxIndexX = _metadataNew.MaxIndexY = int.MinValue;
      _metadataNew.MinIndexX = _metadataNew.MinIndexY = int.MaxValue;

      _metadataNew.MinHeight = _fMinHeight;
      _metadataNew.MaxHeight = _fMaxHeight;

      bool bLoop = true;
      _metadataNew.MinHeight = float.MaxValue;
      _metadataNew.MaxHeight = float.MinValue;

      var lTasks = new List<Square>();
      if (!IsRunning) throw new TaskAbortException();

      var iSquaresCount = _dicSquares.Count;

      var queue = new ConcurrentQueue<Square>();
      // Every square is queued, then the dictionary is cleared and nulled. A second call to Finish
      // would therefore find _dicSquares null.
      foreach (var kvp in _dicSquares)
      {
        queue.Enqueue(kvp.Value.V1);
      }

      // Freigabe des Dictionary
      if (!IsRunning) throw new TaskAbortException();
      _dicSquares.Clear();
      _dicSquares = null;

      var finSquares = new ConcurrentQueue<Square>();
      if (lTasks.Count > 0)
      {
        // Remaining 
        foreach (var s in lTasks)
          finSquares.Enqueue(s);
        lTasks.Clear();
      }

      // Parallel passes halve the thread count each time: with 8 cores, _iMaxThreads is 7 and the
      // passes use 7, 3 and 1 threads. Squares whose Octree call requests a retry go to
      // queueRetry, which becomes the next pass's queue.
      for (int t = _iMaxThreads; t >= 1; t /= 2)
      {
        if (queue.Count == 0)
          break;
        GC.Collect();
        var worker = new Worker((uint)t, true, 0u, (uint)(t + 2));

        var queueRetry = new ConcurrentQueue<Square>();
        var listExceptions = new ConcurrentQueue<Exception>();
        // Per-pass copy of the thread count, handed to Octree.
        var iThreads = t;
        _timeRemainingInfo = new TimeRemainingInfoTotal(queue.Count);
        try
        {
          Square s;
          while (queue.TryDequeue(out s))
          {
            if (!IsRunning) throw new TaskAbortException();
            // This per-iteration copy is required. s is declared outside the loop, so delegates
            // that captured it directly would see whichever square was dequeued last.
            var square = s;
            worker.Enqueue(delegate
            {
              Octree(_metadataNew, square, fsOut,
                                listExceptions.Enqueue,
                                finSquares.Enqueue,
                                queueRetry.Enqueue,
                                1,
                                iThreads);
            });
          }
        }
        finally
        {
          // Runs in finally, so queued work finishes even when the loop aborts, and before
          // exceptions are examined or the queue is replaced.
          worker.WaitForAllWorkersFinished();
          _timeRemainingInfo = null;
        }

        queue = queueRetry;
        // Out-of-memory exceptions are ignored here. The first other exception collected is
        // rethrown and ends Finish.
        foreach (var ex in listExceptions)
        {
          if (ex is OutOfMemoryException)
          {
            continue;
          }
          if (ex != null)
            throw ex;
        }

        // Ends the loop after the single-thread pass; any remaining retries go to the sequential
        // loop.
        if (t == 1)
        {
          break;
        }
      }

      List<Square> lRest = new List<Square>();
      _timeRemainingInfo = new TimeRemainingInfoTotal(queue.Count);

      Square sq;
      while (queue.TryDequeue(out sq))
      {
        // Each leftover square runs alone with interleaving from 2 up to one below its point
        // count. A retry request or out-of-memory failure raises the interleaving by one, so a
        // square with 5 points is tried at 2, 3 and 4. Squares that never succeed, including any
        // with 2 points or fewer, go to lRest and are only logged by count.
        int iInterleaving = sq.PointCount;
        int i = 2;
        while (sq != null && i < iInterleaving)
        {
          if (!IsRunning) throw new TaskAbortException();

          Exception exception = null;
          bool bFailed = false;
          Octree(_metadataNew, sq, fsOut, (ex) =>
          {
            exception = ex;
          }, finSquares.Enqueue, (retry) =>
          {
            bFailed = true;
          }, i, 0);

          if (!bFailed && exception == null)
          {
            // Succeeded
            sq = null;
            break;
          }

          // A retry request without an exception leaves exception null and raises the
          // interleaving as well. Any other failure that is not out-of-memory is thrown here.
          if (exception == null || exception is OutOfMemoryException)
            ++i;
          else
            throw exception;
        }

        // Wenn nicht spilbar
        if (sq != null)
          lRest.Add(sq);
      }
      _timeRemainingInfo = null;

      // Only squares that Octree reported as finished go into the metadata.
      _metadataNew.Squares = finSquares.ToArray();
      finSquares = null;

      if (lRest.Count > 0)
        _log.WriteLine(Locale.lc[109156] + lRest.Count + Locale.lc[109270]);

      // PPm-Datei mit der Kachelübersicht schreiben
      if (!IsRunning) throw new TaskAbortException();
      // Same path PreConversionValidation read the existing metadata from.
      var strMetadataFile = Path.Combine(_strDataOutputDirectory, Locale.lc[123662]);
      // An older file is merged: its squares come first, then the new ones, and the height and
      // index bounds take the wider range of the two.
      if (File.Exists(strMetadataFile))
      {
        var metaOld = new PointCloudMetaData();
        metaOld.Load(strMetadataFile);

        var aOldSquares = metaOld.Squares;
        var aSquares = _metadataNew.Squares;
        _metadataNew.Squares = new Square[aOldSquares.Length + aSquares.Length];
        Array.Copy(aOldSquares, 0, _metadataNew.Squares, 0, aOldSquares.Length);
        Array.Copy(aSquares, 0, _metadataNew.Squares, aOldSquares.Length, aSquares.Length);

        _metadataNew.MaxHeight = Math.Max(_metadataNew.MaxHeight, metaOld.MaxHeight);
        _metadataNew.MinHeight = Math.Min(_metadataNew.MinHeight, metaOld.MinHeight);
        _metadataNew.MaxIndexX = Math.Max(_metadataNew.MaxIndexX, metaOld.MaxIndexX);
        _metadataNew.MaxIndexY = Math.Max(_metadataNew.MaxIndexY, metaOld.MaxIndexY);
        _metadataNew.MinIndexX = Math.Min(_metadataNew.MinIndexX, metaOld.MinIndexX);
        _metadataNew.MinIndexY = Math.Min(_metadataNew.MinIndexY, metaOld.MinIndexY);

        // Alte Datei sichern
        try
        {
          // Moves the old file aside under a name carrying its last variant index, adding a
          // counter while that name is already taken. Any failure here is swallowed, and the new
          // metadata is still saved to strMetadataFile.
          var metaGaze = new PointCloudMetaData();
          metaGaze.Load(strMetadataFile);

          var iVariantIdx = metaGaze.VariantNames.Length - 1;
          var strMetadataFileSaveDir = Path.GetDirectoryName(strMetadataFile);
          var strMetadataFileSaveFile = Path.Combine(strMetadataFileSaveDir, Locale.lc[109294] + iVariantIdx + Locale.lc[107212]);
          int saveCount = 1;
          while (File.Exists(strMetadataFileSaveFile))
            strMetadataFileSaveFile = Path.Combine(strMetadataFileSaveDir, Locale.lc[109294] + iVariantIdx + Locale.lc[109324] + (saveCount++) + Locale.lc[109332]);

          File.Move(strMetadataFile, strMetadataFileSaveFile);
        }
        catch (Exception)
        {
        }
      }

      _metadataNew.Save(strMetadataFile);
      _dicSquares = null;
      return 0;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void Octree(MeshMetadata meta, Square square, ISegmentedFileStorage fsOut,
     Action<Exception> reportException, Action<Square> onSuccess, Action<Square> onFailed, int iInterleaving, int iNumberOfThreads)
    {
      try
      {
      }
      catch (Exception exception)
      {
        // A square's failure is logged with its indices to log4net and to the run log. If the run
        // log itself fails, that error goes only to the console. The exception then goes to
        // reportException instead of propagating.
        if (Debugger.IsAttached) Debugger.Break();
        var str = Locale.lc[109008] + (square != null ? square.IndexX + Locale.lc[936] + square.IndexY : Locale.lc[109044])
         + Locale.lc[9620] + exception.Message;
        LogManager.GetLogger(GetType()).Error(str, exception);

        try
        {
          _log.WriteException(str, exception);
        }
        catch (Exception e)
        {
          Console.WriteLine(e);
        }
        if (reportException != null) reportException(exception);
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void GetCurrentProgressInfo(out string strProgress, out ITimeRemainingInfo tre)
    {
      strProgress = _strStepInfo;
      // Read once into a local, so a concurrent change of _progress cannot slip between the null
      // check and the call.
      Pointcloud.Datasources.IProgress progress = _progress;
      tre = progress != null
              ? progress.GetStreamProgress()
              : null;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public ITimeRemainingInfo GetStreamProgress()
    {
      // Set only inside Finish, and null outside its passes.
      return _timeRemainingInfo;
    }
  }
}
