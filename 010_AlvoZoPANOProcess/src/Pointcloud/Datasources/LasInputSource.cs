using System;
using System.Collections.Generic;
using System.IO;
using GeoAPI.Geometries;
using AlvoZo.PANOProcess.Panorama.Datasources;
using AlvoZo.PANOProcess.Utils;
using AlvoZo.Shared.Classes;
using Shared.Core.Common;
using Shared.Formats.Pointcloud;
using SlimMath;

namespace AlvoZo.PANOProcess.Pointcloud.Datasources
{
    using global::Shared.Core.Common; // Pair<,> is Shared.Core's here, not AlvoZo.Shared.Classes'
  /// <summary>
  /// this is class to read las file
  /// </summary>
  public class LasInputSource : PointInputSource
  {
    /// <summary>
    /// When set, only a reduced slice of each file is read; the start, count and percentage fields
    /// below bound that slice.
    /// </summary>
    private bool debug_limit_per_file = false;
    private int debug_start_point = 0;
    private int debug_limit_points = 0; 
    /// <summary>
    /// Fraction of the record count to read per file; 1 disables the percentage cut-off.
    /// </summary>
    private float debug_limit_pointsProcentPerFile = 1f;
    /// <summary>
    /// Values of 2 or more keep one point in every _skipPoint; 0 and 1 keep all points.
    /// </summary>
    private int _skipPoint;
    /// <summary>
    /// Values of 2 or more keep points whose running index is a multiple of this value; the index
    /// counts only points that survived skipping.
    /// </summary>
    private ulong _interleaving;
    public bool HACKIntensity2RGB;
    public int _minGreyScale;
    /// <summary>
    /// Intensity span mapped onto 0..255 in greyscale mode; zero makes the division yield infinity
    /// or NaN.
    /// </summary>
    public int _greyIntensityDif;

    private readonly string _strInputFile;
    private readonly LasFile _inputLas;

    private readonly ulong _iTotalRecordCount;
    private long _iPointsRead = 0;

    private Dictionary<string, bool> _bForceIntensity = null;
    private bool _bCheckForNoColorDone;

    // Write to a log file
    private FileLogger _log = null;

    private readonly int _iRoute;
    private string _strUnzipDirectory;

    public override string InputFile { get { return _strInputFile; } }

    public override Utils.GeometryDisjointTester InputRegion { get; set; }

    private Dictionary<string, Pair<Matrix, double[]>> _dicSWLocationTransformation = null;
    private List<VertexFieldType> _listMetas;
    private double _minX;
    private double _maxX;
    private double _minY;
    private double _maxY;
    private Envelope _bbEnvelope;

    /// <summary>
    /// Opens the LAS file <paramref name="strInputFile"/> as route <paramref name="iRoute"/> and
    /// reads its header. Intensities are spread over the full 16-bit range in greyscale mode.
    /// </summary>
    public LasInputSource(string strInputFile, FileLogger logger, int iRoute, PointInputSourceDescriptor parent) : base(parent)
    {
      _strInputFile = strInputFile;
      _log = logger;
      _iRoute = iRoute;
      _greyIntensityDif = ushort.MaxValue;
      _inputLas = new LasFile();
      _inputLas.Read(GetUnzippedLasFile(strInputFile));
      _iTotalRecordCount = _inputLas.TotalRecordCount;
    }

    /// <summary>
    /// The LAS file to read: the input itself, or for an archive (.zip, .7z, .gz, nested ones in
    /// turn) its first entry, extracted into the folder "&lt;archive&gt;_las", which Dispose removes.
    /// </summary>
    private string GetUnzippedLasFile(string strInputFile)
    {
      string strFile = strInputFile;
      string strExtension = Path.GetExtension(strFile).ToLower();
      while (strExtension == ".zip" || strExtension == ".7z" || strExtension == ".gz")
      {
        Directory.CreateDirectory(_strUnzipDirectory = strInputFile + "_las");
        using (var extractor = new SevenZip.SevenZipExtractor(strFile))
        {
          // Folder entries are skipped, so the first file entry is the one extracted.
          int iEntry = 0;
          while (extractor.ArchiveFileData[iEntry].IsDirectory) iEntry++;
          string strExtracted = Path.Combine(_strUnzipDirectory, Path.GetFileName(extractor.ArchiveFileNames[iEntry]));
          using (var fs = new FileStream(strExtracted, FileMode.Create))
            extractor.ExtractFile(iEntry, fs);
          strFile = strExtracted;
        }
        strExtension = Path.GetExtension(strFile).ToLower();
      }
      return strFile;
    }

    private void FillSWLocation(string strPathSwLocation)
    {
      string line;
      string dllPath;
      double dllx, dlly, dllz;
      Vector3 axis;
      float fAngleDegree;
      DateTime dllDT;

      // A single matrix instance is filled by reference for every line, so all stored pairs share
      // the rotation of the last line read.
      Matrix matRot = new Matrix();

      //read the file
      using (StreamReader sr = new StreamReader(strPathSwLocation))
      {
        while (!sr.EndOfStream)
        {
          line = sr.ReadLine();

          //not empty?
          if (string.IsNullOrEmpty(line))
            continue;

          //from line to struct
          if (! TrueViewInputsource.GetValuesFromTrueVisionLine(line, out dllPath, out dllx, out dlly, out dllz, out axis, out fAngleDegree, out dllDT))
            continue;

          //fill datastruct
          float fAngleRad = MathHelper.DegreesToRadians(fAngleDegree);
          Matrix.RotationAxis(ref axis, fAngleRad, out matRot);

          double[] dTrans = new double[] { dllx, dlly, dllz }; 

          string key = Path.GetFileNameWithoutExtension(dllPath);

          // Keys are file names without extension, so two panoramas whose names differ only by
          // folder or extension collide here.
          if (_dicSWLocationTransformation.ContainsKey(key))
            throw new Exception("This panorama ID already exists: " + key + "Are there 2 panoramas with the same date/time in the same collection?");

          _dicSWLocationTransformation.Add(key, new Pair<Matrix, double[]>(matRot, dTrans));
        }
      }
    }

    public override void Dispose()
    {
      if (_inputLas != null)
        _inputLas.Dispose();
      if (_strUnzipDirectory != null)
        global::Shared.Core.CoreTools.SaveDeleteDirectory(_strUnzipDirectory, true);
    }

    public override long GetPointsReadCount()
    {
      return _iPointsRead;
    }

    public override void ResetProgress()
    {
      _iPointsRead = 0;
    }

    // Set the required meta fields, i.e. XYZ are always present
    public override void SetMetas(List<VertexFieldType> listMetas)
    {
      _listMetas = listMetas;
    }

    // Record count of the file.
    public override long GetTotalPoints()
    {
      return (long)_iTotalRecordCount;
    }
    public override Envelope GetMinMax(PointcloudConverter.TransformCoordinateDelegate delTransform = null)
    {
      return GetMinMax(true, delTransform);
    }

    /// <summary>
    /// if user want to know only the bounding box of file use this
    /// </summary>
    public Envelope GetMinMax(bool bReadIfIsDamages, PointcloudConverter.TransformCoordinateDelegate delTransform = null)
    {
      double minx, miny, maxx, maxy;
      minx = double.MaxValue;
      miny = double.MaxValue;
      maxx = double.MinValue;
      maxy = double.MinValue;

      // Header bounds are only trusted when no SW location transform applies, since a transform
      // moves points away from the header extent.
      bool bHeaderIsCorrect = _dicSWLocationTransformation == null;

      if (_inputLas == null)
        return new Envelope(); //nullpointer

      // A zero bound is treated as missing, so a file genuinely touching zero on an axis is also
      // rescanned.
      if (_inputLas.Header.MinX == 0 || _inputLas.Header.MinY == 0 || _inputLas.Header.MaxX == 0 || _inputLas.Header.MaxY == 0)
      {
        //note "bHeaderIsCorrect" will get set to "false" if a Las Header bound is missing
        bHeaderIsCorrect = false;
      }

      minx = Math.Min(minx, _inputLas.Header.MinX);
      miny = Math.Min(miny, _inputLas.Header.MinY);
      maxx = Math.Max(maxx, _inputLas.Header.MaxX);
      maxy = Math.Max(maxy, _inputLas.Header.MaxY);

      // Full scan of all points with the same skipping, corrections and transform as a normal
      // read; this also resets the progress count.
      if (!bHeaderIsCorrect && bReadIfIsDamages)
      {
        _minY = _minX = double.MaxValue;
        _maxY = _maxX = double.MinValue;
        ReadPoints(null, GetBBoxFromPointsCallback, null);
        minx = _minX;
        miny = _minY;
        maxx = _maxX;
        maxy = _maxY;
      }

      // Only the two corners are transformed, which is exact only for transforms that keep the box
      // axis-aligned, such as translation or scaling.
      if (delTransform != null) 
      { 
        delTransform(ref minx, ref miny); 
        delTransform(ref maxx, ref maxy);   
      }

      _bbEnvelope = new Envelope(minx, maxx, miny, maxy);
      return _bbEnvelope;
    }

    // TRansform the las point using the sw location transformation
    private void TransformFromSWLocation(ref double x, ref double y, ref double z)
    {
      // Coordinates pass through float, so large absolute values lose precision before rotation;
      // translation is added back in double.
      Vector3 pt = new Vector3((float)x, (float)y, (float)z);
      Vector4 pt4 = Vector3.Transform(pt, _TransformMatrix);

      x = pt4.X + _TransformTranslation_X;
      y = pt4.Y + _TransformTranslation_Y;
      z = pt4.Z + _TransformTranslation_Z;
    }

    Matrix _TransformMatrix;
    double _TransformTranslation_X;
    double _TransformTranslation_Y;
    double _TransformTranslation_Z;


    /// <summary>
    /// Collects the extent of every point the read delivers; returning true keeps the read going.
    /// </summary>
    private bool GetBBoxFromPointsCallback(PointReadContext context,
                 int route, double dX, double dY, double dZ,
                 Pair<VertexFieldType, object>[] metas)
    {
      _minX = Math.Min(_minX, dX);
      _minY = Math.Min(_minY, dY);
      _maxX = Math.Max(_maxX, dX);
      _maxY = Math.Max(_maxY, dY);
      return true;
    }

    // Read in the points from the LAS file
    public override void ReadPoints(PointReadContext context,
                 PointcloudConverter.CalcSqureMetersDelegate delCalcSqureMeters, 
                 PointcloudConverter.TransformCoordinateDelegate delTransform,
                 Func<bool> delRun = null)
    {
      // Preparation
      bool bRead = true;
      bool toReadMore = true;

      Int64 iNrPoints = 0;
      _iPointsRead = 0;

      // Created once and kept across reads, so the cached per-file greyscale decision outlives a
      // single call.
      if (_bForceIntensity == null)
        _bForceIntensity = new Dictionary<string, bool>();

      #region Read las file for each points

      ulong i = 0;

      if (delRun != null && !delRun())
        throw new TaskAbortException();

      if (debug_limit_per_file)
        iNrPoints = 0;

      // A file with no entry in the SW location list aborts the read rather than being read
      // untransformed.
      if (_dicSWLocationTransformation != null)
      {
        string key = Path.GetFileNameWithoutExtension(_strInputFile);
        if (!_dicSWLocationTransformation.ContainsKey(key))
          throw new Exception("Error: panorama " + key + " is not found in: SWLocation file.");

        //fill SW location transformation
        Pair<Matrix, double[]> swLocTransform = _dicSWLocationTransformation[key];
        _TransformMatrix = swLocTransform.V1;
        _TransformTranslation_X = swLocTransform.V2[0];
        _TransformTranslation_Y = swLocTransform.V2[1];
        _TransformTranslation_Z = swLocTransform.V2[2];
      }


      bool bForceGrayscale = HACKIntensity2RGB;

      // If required to check for no colour, and we haven't already done so..
      if (!_bCheckForNoColorDone && !HACKIntensity2RGB)
      {
        _inputLas.Reset();
        bForceGrayscale = CheckRBGColor(_inputLas);
        if (bForceGrayscale)
        {
          if (_log != null)
            _log.WriteLine("Las file seems to have a 'Format 2' header, however it has no RGB content. Switching to greyscale using intensity values: " + _strInputFile);
        }
      }

      if (_bForceIntensity.ContainsKey(_strInputFile) == false)
        _bForceIntensity[_strInputFile] = bForceGrayscale;
      else
        bForceGrayscale = _bForceIntensity[_strInputFile];

      // Set up meta groupings..
      _inputLas.Reset();

      // Batch size; a batch shorter than this marks the end of the file.
      int iNrLoadedPoints = 10000;
      Pair<VertexFieldType, object>[] fieldTypes = new Pair<VertexFieldType, object>[_listMetas.Count];
      for (int j = 0; j < _listMetas.Count; j++)
        fieldTypes[j] = new Pair<VertexFieldType, object>(_listMetas[j], null);
      // Each field falls back to its underscore variant when the plain one is not requested.
      int i_FieldType_TimeStamp = _listMetas.IndexOf(VertexFieldType.TimeStamp);
      if (i_FieldType_TimeStamp == -1) i_FieldType_TimeStamp = _listMetas.IndexOf(VertexFieldType.TimeStamp_);

      int i_FieldType_Intensity = _listMetas.IndexOf(VertexFieldType.Intensity);
      if (i_FieldType_Intensity == -1) i_FieldType_Intensity = _listMetas.IndexOf(VertexFieldType.Intensity_);

      int i_FieldType_BGR = _listMetas.IndexOf(VertexFieldType.BGR);
      int i_FieldType_BGRA = _listMetas.IndexOf(VertexFieldType.BGRA);

      // These arrays are reused for every point, so a consumer holding the reference sees later
      // points' colours.
      int[] colorsBGR = { 0, 0, 0 };
      int[] colorsBGRA = { 0, 0, 0, 255 };

      int count = iNrLoadedPoints;
      _inputLas.Reset();

      int iSkipCount = 0;

      while (_inputLas.CurrentRecordPosition < _inputLas.TotalRecordCount
        && count == iNrLoadedPoints) // if last bit has less records than iNrLoadedPoints, stop reading the file.
      {
        if (delRun != null && !delRun())
          throw new TaskAbortException();

        PointDataRecord[] Records = _inputLas.ReadRecords(iNrLoadedPoints);
        count = Records.Length;

        // iterate over the points..
        foreach (PointDataRecord pointRecord in Records)
        {
          // Example with _skipPoint 3: the counter runs 1, 2, 3→0, so only the third point of each
          // three is kept.
          if (_skipPoint > 1)
          {
            iSkipCount++;
            if (iSkipCount == _skipPoint)
              iSkipCount = 0;
            else
              continue;
          }

          if (_interleaving > 1)
            {
            if (i++ % _interleaving != 0)
              continue;
            }

          // Read the GPS Time if present in the file..
          double dll_lasTime = 0;
          if (pointRecord is PointDataRecordFormat3)
          {
            PointDataRecordFormat3 gpsPoint = (PointDataRecordFormat3)pointRecord;

            // Reducer filtering uses the offset-corrected time, so the same offset must apply
            // wherever reducer times are produced.
            dll_lasTime = gpsPoint.GPSTime + _inputLas.GpsOffset;

            if (context != null && context.Reducer != null &&  !context.Reducer.UsePoint(dll_lasTime))
            {
              continue;
            }

            // With no GPS time the timestamp field keeps the previous point's value, and stays
            // null if no time was ever read.
            if (i_FieldType_TimeStamp != -1)
              fieldTypes[i_FieldType_TimeStamp].V2 = dll_lasTime;
          }
          else if (pointRecord is PointDataRecordFormat1)
          {
            PointDataRecordFormat1 gpsPoint = (PointDataRecordFormat1)pointRecord;
            dll_lasTime = gpsPoint.GPSTime + _inputLas.GpsOffset;

            if (context != null && context.Reducer != null && !context.Reducer.UsePoint(dll_lasTime))
            {
              continue;
            }

            if (i_FieldType_TimeStamp != -1)
              fieldTypes[i_FieldType_TimeStamp].V2 = dll_lasTime;
          }


          // Read the colour, if we need it..
          if (i_FieldType_BGR != -1 || i_FieldType_BGRA != -1)
            {

            var bb = 0;
            var gg = 0;
            var rr = 0;

            // LAS colours are 16-bit; example: Red 65535 gives 255, Red 32768 gives 128.
            if (pointRecord is IRGBDataRecord && bForceGrayscale == false)
              {
                IRGBDataRecord rgbPoint = (IRGBDataRecord)pointRecord;

              try
              {
                bb = Convert.ToByte(255 * rgbPoint.Blue / (float)ushort.MaxValue);
                gg = Convert.ToByte(255 * rgbPoint.Green / (float)ushort.MaxValue);
                rr = Convert.ToByte(255 * rgbPoint.Red / (float)ushort.MaxValue);
              }
              catch (Exception e)
              {
                // On failure the channels keep whatever was computed before the exception,
                // starting at 0.
                log4net.LogManager.GetLogger(GetType()).Error(e.Message + $"\r\nRed: {rgbPoint.Red} Green: {rgbPoint.Green} Blue: {rgbPoint.Blue}", e);
              }
            }
              else
              {
                // If this file isn't colour, we'll look it up..
                ushort iIntensity = pointRecord.Intensity;
              // Without greyscale mapping the raw 16-bit intensity is passed as colour unchanged.
              bb = iIntensity;
              gg = iIntensity;
              rr = iIntensity;
                if (HACKIntensity2RGB || bForceGrayscale)
                {
                  // Example with _minGreyScale 100 and _greyIntensityDif 400: intensity 300 gives
                  // 127, 600 caps at 255, 50 gives 0.
                  int iIntensityValue = (int)Math.Min(255f, 255f * (((iIntensity > _minGreyScale) ? iIntensity - (float)_minGreyScale : 0) / (float)_greyIntensityDif));
                bb = iIntensityValue;
                gg = iIntensityValue;
                rr = iIntensityValue;
                }
              }

              if (i_FieldType_BGR != -1)
              {
                // Despite the field name, slot 0 receives red and slot 2 blue.
                colorsBGR[0] = rr;
                colorsBGR[1] = gg;
                colorsBGR[2] = bb;
              fieldTypes[i_FieldType_BGR].V2 = colorsBGR;
            }
            if (i_FieldType_BGRA != -1)
            {
              colorsBGRA[0] = rr;
              colorsBGRA[1] = gg;
              colorsBGRA[2] = bb;
              colorsBGRA[3] = 255;
              fieldTypes[i_FieldType_BGRA].V2 = colorsBGRA;
            }
          }

          // Read the intensity, if we need it..
          if (i_FieldType_Intensity != -1)
            fieldTypes[i_FieldType_Intensity].V2 = pointRecord.Intensity;

          // Metadata is filled before this check, so skipped leading points still cost the colour
          // and time work.
          if (iNrPoints++ < debug_start_point) // this way we can stat reading points at the endof file. 
          {
            continue;
          }

          if (debug_limit_points != 0 && iNrPoints - debug_start_point >= debug_limit_points)
          {
            toReadMore = false;
            break;
          }

          // read the file based on procent of total points.
          if (debug_limit_pointsProcentPerFile != 1.0f && iNrPoints - debug_start_point >= _inputLas.TotalRecordCount * debug_limit_pointsProcentPerFile)
          {
            toReadMore = false;
            break;
          }

          // A point with time exactly 0, including every point without GPS time, gets no height
          // correction.
          if (context != null && context.Corrector != null && dll_lasTime != 0)
              {
                double dHeightCorrection = context.Corrector.GetHeightCorrection(dll_lasTime);
                pointRecord.Z += dHeightCorrection;
              }
          // The SW location transform runs before the caller's transform, so the caller always
          // sees panorama-corrected coordinates.
          if (_dicSWLocationTransformation != null)
          {
            //make a vector
            double dX = pointRecord.X;
            double dY = pointRecord.Y;
            double dZ = pointRecord.Z;
            TransformFromSWLocation(ref dX, ref dY, ref dZ);

            pointRecord.X = dX;
            pointRecord.Y = dY;
            pointRecord.Z = dZ;
          }

          if (delTransform != null)
          {
            double dX = pointRecord.X;
            double dY = pointRecord.Y;
            delTransform(ref dX, ref dY);

            pointRecord.X = dX;
            pointRecord.Y = dY;
          }

          // Returning false from the callback ends the whole read, not just the batch.
          bRead = delCalcSqureMeters(context, _iRoute,
                    pointRecord.X, pointRecord.Y, pointRecord.Z, fieldTypes);

          _iPointsRead++;

          // If we should stop reading, then..
          if (bRead == false) {
            break;}
        }

        // if we should stop, then..
        if (bRead == false || toReadMore == false) {break;}
      }

      // A read stopped early by the callback leaves the colour check pending, so the next read
      // samples again.
      _bCheckForNoColorDone = bRead;

      #endregion
      return;
    }

    /// <summary>
    /// Determines whether a point lies within a small distance of another point on both axes.
    /// X and Y are the current coordinates.
    /// TestX and TestY are the coordinates of the point that we are trying to see if it's close or not..
    /// </summary>
    private bool IsClose(double x, double y, double testx, double testy)
    {
      // The test is a square of 0.01 per axis, not a radius.
      double CloseEnough = 0.01; // this number determines how close "close enough is", per axis.
      double dLengthX, dLengthY;

      dLengthX = x - testx;
      if (Math.Abs(dLengthX) < CloseEnough)
          {
        dLengthY = y - testy;
        if (Math.Abs(dLengthY) < CloseEnough)
        {
          return true;
        }
      }
      return false;
    }

    /// <summary>
    /// Iterate over the input file, and we'll spot check some of the point records to see if there is a RGB values..
    /// If there is, false is returned and the RGB values are used.
    /// If not, true is returned and the intensity is used as greyscale.
    /// </summary>
    private static bool CheckRBGColor(LasFile lasFile)

    {
      // sample the inputfile, rather than read all of it..
      ulong i = lasFile.CurrentRecordPosition;
      // Samples at most half the file, capped at ten million records, from the current position.
      ulong iReadBuffer = i + Math.Min(lasFile.TotalRecordCount / 2, 10000000);

      // Sanity check - never read beyond the record count of the file.
      if (iReadBuffer >= lasFile.TotalRecordCount) iReadBuffer = lasFile.TotalRecordCount;

      while (lasFile.CurrentRecordPosition < iReadBuffer)
      {
        PointDataRecord[] Records = lasFile.ReadRecords(10000);

        // iterate over the points..
        foreach (PointDataRecord pointRecord in Records)
        {
          // The first record of another format ends the scan as greyscale, and one coloured record
          // ends it as colour.
          if (pointRecord is IRGBDataRecord)
          {
            IRGBDataRecord rgbPoint = (IRGBDataRecord)pointRecord;

            // If it has any RGB content at all, then..
            if (rgbPoint.Red != 0 || rgbPoint.Green != 0 || rgbPoint.Blue != 0)
            {
              lasFile.Reset();// Reset the file, i.e. rewind to start.
              return false;
            }
          }
          else
          {
            lasFile.Reset();
            return true;
          }
        }

        // A short batch means the file end was reached.
        if (Records.Length != 10000) // we've read all the point records in the file..
          break;
      }
      lasFile.Reset();// Reset the file, i.e. rewind to start.
      return true;
    }
  }
}
