/*
 * Reads and writes ESRI shapefiles through native ShapeLib handles, pairing each geometry file
 * with its *.dbf attribute table. A reader instance opens both handles in the constructor and
 * classifies the geometry once into Type. GetGeometry then builds NetTopologySuite geometries from
 * the coordinate arrays that GetGeomCoordinates copies out of native memory. GetValue reads
 * attributes using column types that are cached on first use and a shared unmanaged string buffer,
 * and Dispose releases all of these. The static Write*Shape methods run each attribute table
 * through ConvertDataToDbf and InitializeDbfFields before writing geometries and WriteToDbf rows,
 * closing their handles in finally blocks.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;
using GeoAPI.Geometries;
using MapTools;
using NetTopologySuite.Geometries;
using NetTopologySuite.IO;
using Shared.Core;
using Shared.Core.Common;
using Point = NetTopologySuite.Geometries.Point;

namespace Shared.Formats.Common {
  public partial class ShapeFile : IDisposable {
    #region Nested type: ShapeType

    /// <summary>
    /// Coarse geometry category derived from the native shape type by GetShapeType; GetGeometry
    /// dispatches on it, and None yields a null geometry.
    /// </summary>
    public enum ShapeType {
      None,
      Point,
      Line,
      Polygon,
      MultiPatch,
    }

    #endregion

    #region Fields

    /// <summary>
    /// Native handle of the open *.shp file; IntPtr.Zero means it is not open or has already been
    /// closed by Dispose.
    /// </summary>
    protected IntPtr _shp;
    /// <summary>
    /// Native handle of the *.dbf table, which stays IntPtr.Zero when the constructor finds no
    /// readable table; attribute methods then throw through CheckDbf, and FieldCount and
    /// GetAllColumns report nothing.
    /// </summary>
    protected IntPtr _dbf;
    /// <summary>
    /// Unmanaged buffer that GetValue reuses across string reads and enlarges on demand; it is
    /// owned by the instance and freed only in Dispose.
    /// </summary>
    protected IntPtr _ptrStringBuf;
    /// <summary>
    /// Per-column field types, filled lazily by FillTypes on the first GetColumnDataType(int) call
    /// and then kept for the instance's lifetime.
    /// </summary>
    protected ShapeLib.DBFFieldType[] _arrTypes;
    /// <summary>
    /// Encoding used by GetValue to turn the raw bytes of string attributes into text; it is set to
    /// Encoding.Default in the constructor.
    /// </summary>
    private readonly Encoding _FileEncoding;

    #endregion

    #region Constructor

    /// <summary> Opens a shapefile (*.shp) for reading, with its *.dbf where there is one. </summary>
    /// <param name="strFilename"> Path to the *.shp file. </param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public ShapeFile(string strFilename) {
      this._FileEncoding = Encoding.Default;
      this.Filename = strFilename;
      // Opens the geometry file read-only; a zero handle means ShapeLib could not open it, so the
      // constructor throws before any other state depends on it.
      this._shp = ShapeLib.SHPOpen(strFilename, "rb");
      if (this._shp == IntPtr.Zero) {
        throw new Exception("Invalid File: " + strFilename);
      }

      // The attribute table is looked up next to the *.shp by swapping the extension. It may fail
      // to open without error, leaving _dbf at zero and the instance usable for geometry only.
      this._dbf = ShapeLib.DBFOpen(Path.ChangeExtension(strFilename, ".dbf"), "rb");
      // Computed once here because GetGeometry switches on Type for every record; it requires _shp
      // to be open already.
      this.Type = this.GetShapeType();
    }

    #endregion

    #region Static

    /// <summary> Creates a semantic preview of a ShapeFile (*.shp). </summary>
    /// <param name="inputFile"> Path to the file. The respective *.dbf file is also loaded. </param>
    /// <param name="delimiter"> Ignored. </param>
    /// <param name="maxRecordCount">  </param>
    /// <param name="columns"> The determined columns of the tabular binary file. </param>
    /// <param name="recordCount"> The count of records in the file. </param>
    /// <param name="previewData"> A list of records. </param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void GetSemanticPreviewer(string inputFile, char delimiter, int maxRecordCount, out List<string> columns, out int recordCount, out List<List<string>> previewData) {
      // Any failure, including a missing file, is turned into a one-row "Info" result by the catch
      // block instead of propagating.
      try {
        using (var shp = new ShapeFile(inputFile)) {
          // Column names from the dbf come first, in field order; the coordinate columns chosen
          // below are appended after them.
          columns = new List<string>(shp.FieldCount);
          var innerColumns = shp.GetAllColumns();
          if (innerColumns != null) {
            foreach (var col in innerColumns) {
              columns.Add(col.V1);
            }
          }

          // With a dbf the count comes from the table, otherwise from the geometry header (see
          // RecordCount).
          recordCount = shp.RecordCount;
          var type = shp.GetShapeLibShapeType();
          int to;
          // "to" records how many coordinate columns were appended, so the attribute loop below
          // can stop before them. For example, 2 dbf fields in a PointZ file give 5 columns, to =
          // 3, and j runs over 0 and 1.
          switch (type) {
          case ShapeLib.ShapeType.Point:
            columns.Add("X");
            columns.Add("Y");
            to = 2;
            break;
          case ShapeLib.ShapeType.PointZ:
            columns.Add("X");
            columns.Add("Y");
            columns.Add("Z1");
            to = 3;
            break;
          case ShapeLib.ShapeType.PointM:
            columns.Add("X");
            columns.Add("Y");
            columns.Add("M1");
            to = 3;
            break;
          default:
            columns.Add("MinX");
            columns.Add("MaxX");
            columns.Add("MinY");
            to = 3;
            break;
          }

          previewData = new List<List<string>>();
          // Reads at most maxRecordCount rows; a file with fewer records stops at recordCount.
          for (int i = 0; i < maxRecordCount && i < recordCount; i++) {
            var row = new List<string>(columns.Count);
            for (int j = 0; j < columns.Count - to; j++) {
              var val = shp.GetValue(i, j);
              string strVal;
              // Each attribute value is turned into text by its dbf field type, and doubles use
              // the invariant culture so the decimal separator is always a dot.
              switch (innerColumns[j].V2) {
              case ShapeLib.DBFFieldType.FTString:
                strVal = (string)val;
                break;
              case ShapeLib.DBFFieldType.FTDate:
                strVal = val.ToString() ?? string.Empty;
                break;
              case ShapeLib.DBFFieldType.FTDouble:
                strVal = ((double)val).ToString(System.Globalization.CultureInfo.InvariantCulture);
                break;
              case ShapeLib.DBFFieldType.FTInteger:
              case ShapeLib.DBFFieldType.FTLogical:
                strVal = val.ToString() ?? string.Empty;
                break;
              case ShapeLib.DBFFieldType.FTInvalid:
                strVal = string.Empty;
                break;
              default:
                throw new NotImplementedException("Unknown value for ShapeLib.DBFFieldType enum.");
              }

              row.Add(strVal);
            }

            // add coordinates
            switch (type) {
            // Plain points carry only X and Y, so the four-argument overload is used and the first
            // vertex supplies both values.
            case ShapeLib.ShapeType.Point: {
              shp.GetGeomCoordinates(i, out double[] x1, out double[] y1, out int[] iParts);
              row.Add(x1[0].ToString(System.Globalization.CultureInfo.InvariantCulture)); //x
              row.Add(y1[0].ToString(System.Globalization.CultureInfo.InvariantCulture)); //y

              break;
            }
            case ShapeLib.ShapeType.PointZ:
            // PointM shares this branch, so its third column is filled from the same Z array that
            // GetGeomCoordinates copies.
            case ShapeLib.ShapeType.PointM: {
              shp.GetGeomCoordinates(i, out double[] x, out double[] y, out double[] z, out int[] iParts);
              row.Add(x[0].ToString(System.Globalization.CultureInfo.InvariantCulture)); //x
              row.Add(y[0].ToString(System.Globalization.CultureInfo.InvariantCulture)); //y
              row.Add(z[0].ToString(System.Globalization.CultureInfo.InvariantCulture)); //z
              break;
            }
            default: {
              // For all other shape types the row gets the centroid's X, Y and Z, with Z left
              // empty when it is NaN.
              IPoint p = shp.GetGeometry(i).Centroid;
              row.Add(p.X.ToString(System.Globalization.CultureInfo.InvariantCulture));
              row.Add(p.Y.ToString(System.Globalization.CultureInfo.InvariantCulture));
              row.Add(Double.IsNaN(p.Z) ? string.Empty : p.Z.ToString(System.Globalization.CultureInfo.InvariantCulture));
              break;
            }
            }

            previewData.Add(row);
          }
        }
      } catch (Exception ex) {
        // The out parameters must be assigned on every path, so the error path replaces whatever
        // partial state the try block built.
        columns = new List<string> { "Info" };
        recordCount = 0;
        previewData = new List<List<string>> { new List<string> { ex.Message } };
      }
    }

    /// <summary> Writes object attributes to a shp file </summary>
    /// <param name="dbf"> the dbf  handle. </param>
    /// <param name="iShape"> shape index </param>
    /// <param name="listData"> list of attributes </param>
    /// <remarks> extracted from shp polygon converter algorithm </remarks>
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected static void WriteToDbf(IntPtr dbf, int iShape, IList<Triple<ShapeLib.DBFFieldType, string, object>> listData) {
      // i is the dbf column index; it advances once per triple, so listData must hold one entry
      // per field, in field order.
      int i = 0;
      int iResult = 0;

      foreach (var tData in listData) {
        string strTypeToName;
        // A null value is written as a dbf NULL whatever the declared type, and is reported as
        // "NonSpecified" if the write fails.
        if (tData.V3 == null) {
          strTypeToName = "NonSpecified";
          iResult = ShapeLib.DBFWriteNULLAttribute(dbf, iShape, i++);
        } else {
          strTypeToName = tData.V1.ToString();
          switch (tData.V1) {
          case ShapeLib.DBFFieldType.FTDate: //date
            iResult = ShapeLib.DBFWriteDateAttribute(dbf, iShape, i++, (DateTime)tData.V3);
            break;
          case ShapeLib.DBFFieldType.FTDouble: //double
            iResult = ShapeLib.DBFWriteDoubleAttribute(dbf, iShape, i++, Convert.ToDouble(tData.V3));
            break;
          case ShapeLib.DBFFieldType.FTInteger: //integer
            iResult = ShapeLib.DBFWriteIntegerAttribute(dbf, iShape, i++, (int)tData.V3);
            break;
          case ShapeLib.DBFFieldType.FTLogical: //logical
            iResult = ShapeLib.DBFWriteLogicalAttribute(dbf, iShape, i++, (bool)tData.V3);
            break;
          case ShapeLib.DBFFieldType.FTString: //string
            iResult = ShapeLib.DBFWriteStringAttribute(dbf, iShape, i++, (string)tData.V3);
            break;
          }
        }

        // ShapeLib reports a failed attribute write by returning 0, and that stops the whole
        // record with an exception naming the type and value.
        if (iResult == 0) {
          throw new Exception("Error in WriteToDbf, Type: " + strTypeToName + ",  Value: " + (tData.V3 != null ? tData.V3.ToString() : "<NULL>"));
        }
      }
    }

    /// <summary> Initialice dbf header </summary>
    /// <param name="dbf"> handle to . </param>
    /// <param name="listData"> List of attribute definitions. </param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void InitializeDbfFields(IntPtr dbf, IList<IList<Triple<ShapeLib.DBFFieldType, string, object>>> listData) {
      // With no rows there is nothing to derive field definitions from, so no fields are added.
      if (listData.Count == 0) {
        return;
      }

      // Zeile mit der eigentlichen Definition
      var dataDefinition = listData[0];

      // DBF-Attribute Maximalangabe
      int[] iStringLength = new int[dataDefinition.Count];
      // These min/max trackers start at zero, so a recorded minimum is never above 0 and a maximum
      // never below 0; widths therefore always include room for "0".
      double[] dDoubleMax = new double[dataDefinition.Count];
      double[] dDoubleMin = new double[dataDefinition.Count];
      int[] iIntegerMax = new int[dataDefinition.Count];
      int[] iIntegerMin = new int[dataDefinition.Count];

      // Every record is scanned, not just the first, so each field ends up wide enough for the
      // longest or largest value in any row. Null values do not count toward the widths.
      foreach (var tDataRec in listData) {
        int i = 0;
        foreach (var tData in tDataRec) {
          // nur wenn auch tatsähcliche Werte übergeben werden
          if (tData.V3 != null) {
            switch (tData.V1) {
            case ShapeLib.DBFFieldType.FTLogical: //TYPE_LOGIC:
              break;
            case ShapeLib.DBFFieldType.FTDate: // TYPE_DATE:
              break;
            case ShapeLib.DBFFieldType.FTString: // TYPE_STRING:
              int iSize = ((string)tData.V3).Length;
              if (iStringLength[i] < iSize) {
                iStringLength[i] = iSize;
              }
              break;
            case ShapeLib.DBFFieldType.FTInteger: // TYPE_INTEGER:  
              iIntegerMax[i] = Math.Max(iIntegerMax[i], Convert.ToInt32(tData.V3));
              iIntegerMin[i] = Math.Min(iIntegerMin[i], Convert.ToInt32(tData.V3));
              break;
            case ShapeLib.DBFFieldType.FTDouble: // TYPE_DOUBLE:
              dDoubleMax[i] = Math.Max(dDoubleMax[i], Convert.ToDouble(tData.V3));
              dDoubleMin[i] = Math.Min(dDoubleMin[i], Convert.ToDouble(tData.V3));
              break;
            default:
              throw new Exception("FeatureType not implemented: " + tData.V1);
            }
          }

          i++;
        }
      }

      // Second pass: turns the collected extremes into a dbf width and decimal count per field,
      // using the types of the first record.
      int j = 0;
      int[] iAttLength = new int[dataDefinition.Count];
      int[] iNoOfDecimals = new int[dataDefinition.Count];
      foreach (ShapeLib.DBFFieldType type in dataDefinition.Select(attr => attr.V1)) {
        switch (type) {
        case ShapeLib.DBFFieldType.FTDate: // TYPE_DATE:
          iAttLength[j] = 8;
          iNoOfDecimals[j] = 0;
          break;
        case ShapeLib.DBFFieldType.FTDouble: // TYPE_DOUBLE:
          // Worked example: max 1234.5 gives ceil 1235, which is 4 digits, and min 0 gives "0",
          // which is 1 digit. The width stays 15 and the decimals become 15 - 4 - 1 = 10.
          int iMaxLength = ((int)Math.Ceiling(dDoubleMax[j])).ToString().Length;
          int iMinLength = ((int)Math.Floor(dDoubleMin[j])).ToString().Length;
          iAttLength[j] = 15;
          iNoOfDecimals[j] = 15 - Math.Max(iMaxLength, iMinLength) - 1;
          break;
        case ShapeLib.DBFFieldType.FTInteger: // TYPE_INTEGER:
          // Width is the longer of the two extremes as text, sign included. For example, max 999
          // and min -12 are both 3 characters long, so the width is 3.
          int iMaxLength2 = iIntegerMax[j].ToString().Length;
          int iMinLength2 = iIntegerMin[j].ToString().Length;
          iAttLength[j] = Math.Max(iMaxLength2, iMinLength2);
          iNoOfDecimals[j] = 0;
          break;
        case ShapeLib.DBFFieldType.FTLogical: // TYPE_LOGIC:
          iAttLength[j] = 1;
          iNoOfDecimals[j] = 0;
          break;
        case ShapeLib.DBFFieldType.FTString: // TYPE_STRING:
          // Strings are at least 1 wide even when every value is null or empty, and are capped at
          // 255 when the field is added below.
          iAttLength[j] = Math.Max(1, iStringLength[j]);
          iNoOfDecimals[j] = 0;
          break;
        }

        j++;
      }

      // add fields
      j = 0;
      int iResult = 0;
      foreach (var tData in dataDefinition) {
        var strName = tData.V2;
        // Field names longer than the shapefile header limit are cut to that limit; the error
        // message still reports the full name.
        if (tData.V2.Length > Utils.ShapeHelper.MaxShapeHeaderNameLength) {
          strName = tData.V2.Substring(0, Utils.ShapeHelper.MaxShapeHeaderNameLength);
        }

        switch (tData.V1) {
        case ShapeLib.DBFFieldType.FTDate: // TYPE_DATE:
          iResult = ShapeLib.DBFAddField(dbf, strName, tData.V1, iAttLength[j], iNoOfDecimals[j]);
          break;
        case ShapeLib.DBFFieldType.FTDouble: // TYPE_DOUBLE:
          iResult = ShapeLib.DBFAddField(dbf, strName, tData.V1, iAttLength[j], iNoOfDecimals[j]);
          break;
        case ShapeLib.DBFFieldType.FTInteger: // TYPE_INTEGER:
          iResult = ShapeLib.DBFAddField(dbf, strName, tData.V1, iAttLength[j], iNoOfDecimals[j]);
          break;
        case ShapeLib.DBFFieldType.FTLogical: // TYPE_LOGIC:
          iResult = ShapeLib.DBFAddField(dbf, strName, tData.V1, iAttLength[j], iNoOfDecimals[j]);
          break;
        case ShapeLib.DBFFieldType.FTString: // TYPE_STRING:
          // Limit to 255 chars!
          iResult = ShapeLib.DBFAddField(dbf, strName, tData.V1, Math.Min(255, iAttLength[j]), iNoOfDecimals[j]);
          break;
        }

        // error?
        if (iResult < 0) {
          // DBFAddField returns a negative index on failure, which aborts the definition with the
          // field's position and name.
          throw new Exception(String.Format("Error in InitializeDbf, field index: {0}, name: {1}", j, tData.V2));
        }

        j++;
      }
    }

    /// <summary> Convert shp to x,y,z (sdt) format </summary>
    /// <param name="strShpFileName"> shape file name with extension shp </param>
    /// <param name="bWithSequenceNr"> shp file contains sequence number in first column </param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void ConvertShapeToXYZ(string strShpFileName, bool bWithSequenceNr) {
      // The .xyz output sits next to the input and shares its base name; FileMode.Create
      // overwrites an existing file.
      using (var fsOut = new FileStream(Path.Combine(Path.GetDirectoryName(strShpFileName), Path.GetFileNameWithoutExtension(strShpFileName) + ".xyz"), FileMode.Create)) {
        // The writer itself is never disposed, so the explicit Flush before the stream closes is
        // what moves the buffered text into the file.
        var sw = new StreamWriter(fsOut);
        using (var shpOut = new ShapeFile(strShpFileName)) {
          // The sequence number counts coordinates across all records, not records; a 3-vertex
          // line followed by a point yields 0, 1, 2, 3.
          int iCounter = 0;
          for (int i = 0; i < shpOut.RecordCount; i++) {
            var geometry = shpOut.GetGeometry(i);
            if (geometry != null) {
              foreach (var coordinate in geometry.Coordinates) {
                string x = coordinate.X.ToString(System.Globalization.CultureInfo.InvariantCulture);
                string y = coordinate.Y.ToString(System.Globalization.CultureInfo.InvariantCulture);
                // Records without elevation leave the third column empty rather than printing NaN;
                // values are separated by two spaces.
                string z = Double.IsNaN(coordinate.Z) ? string.Empty : coordinate.Z.ToString(System.Globalization.CultureInfo.InvariantCulture);

                if (bWithSequenceNr) {
                  sw.WriteLine(iCounter + "  " + x + "  " + y + "  " + z);
                } else {
                  sw.WriteLine(x + "  " + y + "  " + z);
                }

                iCounter++;
              }
            }
          }
        }

        sw.Flush();
      }
    }

    /// <summary> Converts x,y,z format (seq nr) to shape format </summary>
    /// <param name="strXYZFileName"> x,y,z file name with extension xyz </param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void ConvertXYZToShape(string strXYZFileName) {
      // The output .shp takes the input's directory and base name.
      string strFileName = Path.Combine(Path.GetDirectoryName(strXYZFileName), Path.GetFileNameWithoutExtension(strXYZFileName) + ".shp");

      using (var fsOut = new FileStream(strXYZFileName, FileMode.Open, FileAccess.Read, FileShare.Read)) {
        var sr = new StreamReader(fsOut);
        List<IPoint> listPointNew = new List<IPoint>();

        while (!sr.EndOfStream) {
          string strLine = sr.ReadLine();
          if (!String.IsNullOrEmpty(strLine)) {
            decimal[] decimals = null;
            CoreTools.GetDecimals(strLine, ref decimals);
            // Only lines with 3 or 4 numbers are used, and the last three are always taken as x,
            // y, z. For "7  1.5  2.5  3.0" the leading 7 is skipped and the point is (1.5, 2.5,
            // 3.0). Lines with other counts are ignored.
            if (decimals.Length == 3 || decimals.Length == 4) {
              double x = (double)decimals[decimals.Length - 3];
              double y = (double)decimals[decimals.Length - 2];
              double z = (double)decimals[decimals.Length - 1];

              listPointNew.Add(new Point(x, y, z));
            }
          }
        }

        // Written as a PointZ shape with no attribute table, because listData is null.
        WritePointShape(strFileName, listPointNew, true, null);
      }
    }

    /// <summary> Converts list of dbf data to dbf specific format </summary>
    /// <param name="listData"> in: data, out: converted data </param>
    /// <param name="bThrowExceptionIfColumnnameToLong"> Column name to long, only up to 10 characters are supported </param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static IList<IList<Triple<ShapeLib.DBFFieldType, string, object>>> ConvertDataToDbf(IList<IList<Triple<Type, string, object>>> listData, bool bThrowExceptionIfColumnnameToLong = false) {
      // Converts rows of (CLR type, name, value) triples into rows typed for ShapeLib, preserving
      // row order.
      IList<IList<Triple<ShapeLib.DBFFieldType, string, object>>> listOut = new List<IList<Triple<ShapeLib.DBFFieldType, string, object>>>();
      // An empty input yields null rather than an empty list, and callers check for both.
      if (!listData.IsEmpty()) {
        foreach (var recData in listData) {
          IList < Triple < ShapeLib.DBFFieldType, string, object>> recordOut = new List<Triple<ShapeLib.DBFFieldType, string, object>>();
          foreach (var data in recData) {
            Triple <ShapeLib.DBFFieldType, string, object> dataOut = new Triple<ShapeLib.DBFFieldType, string, object>();
            // Names longer than the header limit either abort the conversion or are shortened,
            // depending on the flag.
            if (data.V2 != null && data.V2.Length > Utils.ShapeHelper.MaxShapeHeaderNameLength) {
              if (bThrowExceptionIfColumnnameToLong) {
                throw new Exception("Column name to long, only up to 10 characters are supported: " + data.V2);
              }

              // The shortening is written back into the caller's triple, so the input rows are
              // changed as well as the output.
              data.V2 = data.V2.Substring(0, Utils.ShapeHelper.MaxShapeHeaderNameLength);
            }

            dataOut.V2 = data.V2;

            // Int32 values pass through unchanged, while Int16 and Byte are widened to int below,
            // because WriteToDbf casts integer values directly to int.
            if (data.V1 == typeof(Int32)) {
              dataOut.V1 = ShapeLib.DBFFieldType.FTInteger;
              if (data.V3 != null) {
                dataOut.V3 = data.V3;
              }
            } else if (data.V1 == typeof(Int16) || data.V1 == typeof(Byte)) {
              dataOut.V1 = ShapeLib.DBFFieldType.FTInteger;
              if (data.V3 != null) {
                dataOut.V3 = Convert.ToInt32(data.V3);
              }
            } else if (data.V1 == typeof(Int64)) {
              dataOut.V1 = ShapeLib.DBFFieldType.FTDouble;
              dataOut.V3 = data.V3;
            } else if (data.V1 == typeof(Single)) {
              dataOut.V1 = ShapeLib.DBFFieldType.FTDouble;
              dataOut.V3 = data.V3;
            } else if (data.V1 == typeof(Decimal)) {
              dataOut.V1 = ShapeLib.DBFFieldType.FTDouble;
              if (data.V3 != null) {
                dataOut.V3 = data.V3;
              }
            } else if (data.V1 == typeof(String)) {
              dataOut.V1 = ShapeLib.DBFFieldType.FTString;
              dataOut.V3 = data.V3;

              // Length
              if (dataOut.V3 != null) {
                string strTemp = dataOut.V3.ToString();
                // Strings longer than 254 characters are cut to 254 before sizing, so they fit
                // within the 255 width limit applied when fields are added.
                if (strTemp.Length > 254) {
                  dataOut.V3 = strTemp.Substring(0, 254);
                }
              }
            } else if (data.V1 == typeof(DateTime)) {
              dataOut.V1 = ShapeLib.DBFFieldType.FTDate;
              dataOut.V3 = data.V3;
            } else if (data.V1 == typeof(Boolean)) {
              dataOut.V1 = ShapeLib.DBFFieldType.FTLogical;
              dataOut.V3 = data.V3;
            } else {
              // Unsupported CLR types are dropped from the row, which shifts every later column
              // one position to the left in the output.
              continue;
            }

            recordOut.Add(dataOut);
          }

          // A row in which no column had a supported type is omitted entirely, so output row
          // indexes can differ from input ones.
          if (recordOut.Count > 0) {
            listOut.Add(recordOut);
          }
        }

        return listOut;
      }

      // Reached only when listData is empty.
      return null;
    }

    /// <summary> Writes to shape file </summary>
    /// <param name="strFilename"> polygon file name </param>
    /// <param name="listPolygons"> list with polygon indices. Skipped if null or empty </param>
    /// <param name="listData"> list is writen to the associated dbf file if not null. First line is attribute definition. </param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void WriteShape(string strFilename, IList<IGeometry> listPolygons, IList<IList<Triple<Type, string, object>>> listData) {
      // An array argument is reused as is; any other list is copied because GeometryCollection
      // needs an array.
      var arrGeom = listPolygons as IGeometry[];
      if (arrGeom == null) {
        arrGeom = new List<IGeometry>(listPolygons).ToArray();
      }

      // NetTopologySuite writes the geometries; its attribute file is then removed so the table
      // written below is the only one present.
      var gc = new GeometryCollection(arrGeom);
      ShapefileWriter.WriteGeometryCollection(strFilename, gc);
      // Only a file named strFilename plus ".dbf" is checked for and deleted.
      if (File.Exists(strFilename + ".dbf")) {
        File.Delete(strFilename + ".dbf");
      }


      // Passing null polygons makes WritePolygonShape skip the geometry part and write only the
      // attribute table from listData.
      WritePolygonShape(strFilename, null, false, listData);
    }

    /// <summary> Writes to shape file </summary>
    /// <param name="strFilename"> polygon file name </param>
    /// <param name="listPolygons"> list with polygon indices. Skipped if null or empty </param>
    /// <param name="bUseZ"> use Z axis (Height), because Z axis is ignored by default </param>
    /// <param name="listData"> list is writen to the associated dbf file if not null. First line is attribute definition. </param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool WritePolygonShape(string strFilename, IList<IPolygon> listPolygons, bool bUseZ, IList<IList<Triple<Type, string, object>>> listData) {
      IntPtr shp = IntPtr.Zero;
      IntPtr dbf = IntPtr.Zero;
      try {
        // Shape
        if (!listPolygons.IsEmpty()) {
          // The geometry file is created only when there are polygons; this lets WriteShape reuse
          // the method to write the table alone.
          shp = ShapeLib.SHPCreate(strFilename, bUseZ ? ShapeLib.ShapeType.PolygonZ : ShapeLib.ShapeType.Polygon);
          if (shp == IntPtr.Zero) {
            return false;
          }
        }

        // DBF
        var listDataOut = ConvertDataToDbf(listData);
        // The table goes into the same directory as the shape file, with the base name swapped to
        // .dbf; the first converted row fixes field names and types.
        if (!listDataOut.IsEmpty()) {
          string strPath = Path.GetDirectoryName(strFilename);
          strFilename = Path.GetFileNameWithoutExtension(strFilename) + ".dbf";
          dbf = ShapeLib.DBFCreate(Path.Combine(strPath, strFilename));
          InitializeDbfFields(dbf, listDataOut);
        }

        int iCounter = 0;
        if (!listPolygons.IsEmpty()) {
          foreach (var polygon in listPolygons) {
            // The polygon's Coordinates array, shell and holes in sequence, is written as a
            // single-part object without ring boundaries.
            int iCount = polygon.Coordinates.Length;
            List<double> dX = new List<double>(iCount);
            List<double> dY = new List<double>(iCount);
            List<double> dZ = new List<double>(iCount);
            foreach (var coordinate in polygon.Coordinates) {
              dX.Add(coordinate.X);
              dY.Add(coordinate.Y);
              dZ.Add(bUseZ ? coordinate.Z : 0);
            }

            // Without bUseZ every Z is written as 0, and the shape type is plain Polygon.
            IntPtr hObj = ShapeLib.SHPCreateSimpleObject(bUseZ ? ShapeLib.ShapeType.PolygonZ : ShapeLib.ShapeType.Polygon, iCount, dX.ToArray(), dY.ToArray(), dZ.ToArray());
            // Index -1 tells ShapeLib to append a new record; the native object is destroyed right
            // after writing because ShapeLib allocated it.
            ShapeLib.SHPWriteObject(shp, -1, hObj);
            ShapeLib.SHPDestroyObject(hObj);
            iCounter++;
          }
        }

        // Each converted row becomes one dbf record in order, including the first row that defined
        // the fields.
        if (listDataOut != null) {
          iCounter = 0;
          foreach (var tDataRecord in listDataOut) {
            WriteToDbf(dbf, iCounter++, tDataRecord);
          }
        }

        return true;
      } finally {
        // Handles are closed even when a write throws; the method returns false only when
        // SHPCreate fails.
        if (shp != IntPtr.Zero) {
          ShapeLib.SHPClose(shp);
        }

        if (dbf != IntPtr.Zero) {
          ShapeLib.DBFClose(dbf);
        }
      }
    }

    /// <summary> Writes to shape file </summary>
    /// <param name="strFilename"> polygon file name </param>
    /// <param name="listPoints"> list with polygon indices, supports Z (Height). Skipped if null or empty </param>
    /// <param name="bUseZ"> use Z axis (Height), else z axis is ignored </param>
    /// <param name="listData"> list is writen to the associated dbf file if not null. First line is attribute definition. </param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool WritePointShape(string strFilename, IList<IPoint> listPoints, bool bUseZ, IList<IList<Triple<Type, string, object>>> listData) {
      IntPtr shp = IntPtr.Zero;
      IntPtr dbf = IntPtr.Zero;
      try {
        // Only the shape type depends on bUseZ; Z values below are passed through either way.
        var shapeType = bUseZ ? ShapeLib.ShapeType.PointZ : ShapeLib.ShapeType.Point;

        // Shape
        shp = ShapeLib.SHPCreate(strFilename, shapeType);
        if (shp == IntPtr.Zero) {
          return false;
        }

        var listDataOut = ConvertDataToDbf(listData);
        if (listDataOut != null && listDataOut.Count > 0) {
          string strPath = Path.GetDirectoryName(strFilename);
          strFilename = Path.GetFileNameWithoutExtension(strFilename) + ".dbf";
          dbf = ShapeLib.DBFCreate(Path.Combine(strPath, strFilename));
          InitializeDbfFields(dbf, listDataOut);
        }

        int iPointCounter = 0;
        // Each point is one record, and its attribute row is written with the same index, so
        // listData must supply a row for every point.
        foreach (var point in listPoints) {
          int iCount = point.Coordinates.Length;
          List<double> lDoubleX = new List<double>(iCount);
          List<double> lDoubleY = new List<double>(iCount);
          List<double> lDoubleZ = new List<double>(iCount);
          foreach (var coordinate in point.Coordinates) {
            lDoubleX.Add(coordinate.X);
            lDoubleY.Add(coordinate.Y);
            // Z is taken directly from the coordinate; NaN is possible for 2D input.
            lDoubleZ.Add(coordinate.Z);
          }

          IntPtr hObj = ShapeLib.SHPCreateSimpleObject(shapeType, iCount, lDoubleX.ToArray(), lDoubleY.ToArray(), lDoubleZ.ToArray());
          ShapeLib.SHPWriteObject(shp, -1, hObj);
          ShapeLib.SHPDestroyObject(hObj);

          if (listDataOut != null) {
            // The point index selects the attribute row directly, so points and rows must align
            // one to one after conversion.
            WriteToDbf(dbf, iPointCounter, listDataOut[iPointCounter]);
          }

          iPointCounter++;
        }

        return true;
      } finally {
        if (shp != IntPtr.Zero) {
          ShapeLib.SHPClose(shp);
        }

        if (dbf != IntPtr.Zero) {
          ShapeLib.DBFClose(dbf);
        }
      }
    }

    /// <summary> Writes to shape file </summary>
    /// <param name="strFilename"> polygon file name </param>
    /// <param name="listLines"> list with polygon indices, supports Z (Height). Skipped if null or empty </param>
    /// <param name="bUseZ"> use Z axis (Height), else z axis is ignored </param>
    /// <param name="listData"> list is writen to the associated dbf file if not null. First line is attribute definition. </param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool WriteLineShape(string strFilename, IList<ILineString> listLines, bool bUseZ, IList<IList<Triple<Type, string, object>>> listData) {
      IntPtr shp = IntPtr.Zero;
      IntPtr dbf = IntPtr.Zero;
      try {
        // Each line string becomes one polyline record, and the Z variant is chosen by bUseZ.
        var shapeType = bUseZ ? ShapeLib.ShapeType.PolyLineZ : ShapeLib.ShapeType.PolyLine;

        // Shape
        shp = ShapeLib.SHPCreate(strFilename, shapeType);
        if (shp == IntPtr.Zero) {
          return false;
        }

        var listDataOut = ConvertDataToDbf(listData);
        if (!listDataOut.IsEmpty()) {
          string strPath = Path.GetDirectoryName(strFilename);
          strFilename = Path.GetFileNameWithoutExtension(strFilename) + ".dbf";
          dbf = ShapeLib.DBFCreate(Path.Combine(strPath, strFilename));
          InitializeDbfFields(dbf, listDataOut);
        }

        int iPointCounter = 0;
        // As with points, the line index also picks the attribute row, so every line needs a
        // matching converted row.
        foreach (var line in listLines) {
          int iCount = line.Coordinates.Length;
          List<double> lDoubleX = new List<double>(iCount);
          List<double> lDoubleY = new List<double>(iCount);
          List<double> lDoubleZ = new List<double>(iCount);
          foreach (var coordinate in line.Coordinates) {
            lDoubleX.Add(coordinate.X);
            lDoubleY.Add(coordinate.Y);
            lDoubleZ.Add(coordinate.Z);
          }

          IntPtr hObj = ShapeLib.SHPCreateSimpleObject(shapeType, iCount, lDoubleX.ToArray(), lDoubleY.ToArray(), lDoubleZ.ToArray());
          ShapeLib.SHPWriteObject(shp, -1, hObj);
          ShapeLib.SHPDestroyObject(hObj);

          if (listDataOut != null) {
            WriteToDbf(dbf, iPointCounter, listDataOut[iPointCounter]);
          }

          iPointCounter++;
        }

        return true;
      } finally {
        if (shp != IntPtr.Zero) {
          ShapeLib.SHPClose(shp);
        }

        if (dbf != IntPtr.Zero) {
          ShapeLib.DBFClose(dbf);
        }
      }
    }

    #endregion

    #region Property

    public ShapeType Type { get; private set; }

    public string Filename { get; protected set; }

    /// <summary> Gets shp record count </summary>
    public int RecordCount {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get {
        // Without a dbf the record count comes from the geometry header; the bounds arrays are
        // passed as null because only the count is used.
        if (this._dbf == IntPtr.Zero) {
          // quick version, acc to documentation no efficient
          Int32 nEntitys = 0;
          ShapeLib.ShapeType shapeType = ShapeLib.ShapeType.PointM;
          Double[] dMin = null;
          Double[] dMax = null;
          ShapeLib.SHPGetInfo(this._shp, ref nEntitys, ref shapeType, dMin, dMax);
          return nEntitys;
        } else {
          return ShapeLib.DBFGetRecordCount(this._dbf);
        }
      }
    }

    /// <summary>
    /// A missing attribute table reports zero fields instead of throwing.
    /// </summary>
    public int FieldCount {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get {
        if (this._dbf == IntPtr.Zero) {
          return 0;
        } else {
          return ShapeLib.DBFGetFieldCount(this._dbf);
        }
      }
    }

    #endregion

    #region OPR

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Dispose() {
      // Each handle is reset to zero after release, so a second Dispose call finds nothing to
      // free.
      if (this._shp != IntPtr.Zero) {
        ShapeLib.SHPClose(this._shp);
        this._shp = IntPtr.Zero;
      }

      if (this._dbf != IntPtr.Zero) {
        ShapeLib.DBFClose(this._dbf);
        this._dbf = IntPtr.Zero;
      }

      if (this._ptrStringBuf != IntPtr.Zero) {
        Marshal.FreeHGlobal(this._ptrStringBuf);
        this._ptrStringBuf = IntPtr.Zero;
      }
    }

    #endregion

    #region Methods

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void CheckDbf() {
      // Called at the start of every attribute accessor that needs the table, so those accessors
      // fail with an exception when no dbf was opened.
      if (this._dbf == IntPtr.Zero) {
        throw new Exception("cdBase not initialized!");
      }
    }

    /// <summary> retrieves object coordinates </summary>
    /// <param name="i"> Index [0..(m_iRecordCount-1)] </param>
    /// <param name="x"> x coordinates </param>
    /// <param name="y"> y coordinates </param>
    /// <param name="parts"> The number of represented coordinates </param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void GetGeomCoordinates(int i, out double[] x, out double[] y, out int[] parts) {
      // Reads one record into a native SHPObject; on failure all outputs are null, which callers
      // must handle.
      IntPtr hObj = ShapeLib.SHPReadObject(this._shp, i);
      if (hObj == IntPtr.Zero) {
        x = y = null;
        parts = null;
        return;
      }

      ShapeLib.SHPObject stShp = new ShapeLib.SHPObject();
      // The structure is copied into managed memory to reach its counts and pointers to the native
      // arrays.
      Marshal.PtrToStructure(hObj, stShp);

      x = new double[stShp.nVertices];
      y = new double[stShp.nVertices];
      // parts receives the start vertex index of each part; a single point record has zero parts
      // and so an empty array.
      parts = new int[stShp.nParts];
      if (stShp.nParts > 0) {
        Marshal.Copy(stShp.paPartStart, parts, 0, stShp.nParts);
      }

      if (stShp.nVertices > 0) {
        Marshal.Copy(stShp.padfX, x, 0, stShp.nVertices);
        Marshal.Copy(stShp.padfY, y, 0, stShp.nVertices);
      }

      // The coordinate data has been copied into managed arrays, so the native object can be
      // released before returning.
      ShapeLib.SHPDestroyObject(hObj);
    }

    /// <summary> retrieves object coordinates </summary>
    /// <param name="i"> Index [0..(m_iRecordCount-1)] </param>
    /// <param name="x"> x coordinates </param>
    /// <param name="y"> y coordinates </param>
    /// <param name="z"> z elevation. Other coordinates have no elevation, z is NaN. </param>
    /// <param name="parts"> The number of represented coordinates </param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void GetGeomCoordinates(int i, out double[] x, out double[] y, out double[] z, out int[] parts) {
      // Same as the overload above but also copies Z; on a failed read every output, z included,
      // is null.
      IntPtr hObj = ShapeLib.SHPReadObject(this._shp, i);
      if (hObj == IntPtr.Zero) {
        double[] d = null;
        z = null;
        x = y = d;
        parts = null;
        return;
      }

      ShapeLib.SHPObject stShp = new ShapeLib.SHPObject();
      Marshal.PtrToStructure(hObj, stShp);

      x = new double[stShp.nVertices];
      y = new double[stShp.nVertices];
      // z always has one entry per vertex, filled from the native Z array.
      z = new double[stShp.nVertices];
      parts = new int[stShp.nParts];
      if (stShp.nParts > 0) {
        Marshal.Copy(stShp.paPartStart, parts, 0, stShp.nParts);
      }

      if (stShp.nVertices > 0) {
        Marshal.Copy(stShp.padfX, x, 0, stShp.nVertices);
        Marshal.Copy(stShp.padfY, y, 0, stShp.nVertices);
        Marshal.Copy(stShp.padfZ, z, 0, stShp.nVertices);
      }

      ShapeLib.SHPDestroyObject(hObj);
    }

    /// <summary> Gets attribute value. vgl. DBFReadAttribute </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public object GetValue(int index, int columnIndex) {
      // Dispatches on the cached column type; index is the record number and columnIndex the field
      // number.
      this.CheckDbf();

      var dbfType = this.GetColumnDataType(columnIndex);
      object value = null;
      switch (dbfType) {
      case ShapeLib.DBFFieldType.FTDate: //date
        value = ShapeLib.DBFReadDateAttribute(this._dbf, index, columnIndex);
        break;
      case ShapeLib.DBFFieldType.FTDouble: //double
        value = ShapeLib.DBFReadDoubleAttribute(this._dbf, index, columnIndex);
        break;
      case ShapeLib.DBFFieldType.FTInteger: //integer
        value = ShapeLib.DBFReadIntegerAttribute(this._dbf, index, columnIndex);
        break;
      case ShapeLib.DBFFieldType.FTString: //string
        // A NULL string field leaves value as null rather than an empty string.
        if (ShapeLib.DBFIsAttributeNULL(this._dbf, index, columnIndex) != 0) {
          break;
        }

        // Reads into the shared unmanaged buffer and retries with double the size while the
        // decoded text fills the buffer.
        var bufferSize = 256;
        var buffer = new byte[bufferSize];

        string str;
        bool success;
        do {
          success = true;

          // The buffer is allocated on first use and then kept between calls until Dispose.
          if (this._ptrStringBuf == IntPtr.Zero) {
            this._ptrStringBuf = Marshal.AllocHGlobal(bufferSize);
          }

          ShapeLib.DBFReadStringAttribute(this._dbf, index, columnIndex, this._ptrStringBuf, bufferSize);

          if (this._ptrStringBuf != IntPtr.Zero) {
            Marshal.Copy(this._ptrStringBuf, buffer, 0, bufferSize);
          } else {
            buffer[0] = 0;
          }

          int endOfBuffer = 0;
          // The text ends at the first zero byte or at the end of the buffer.
          for (; endOfBuffer < buffer.Length && buffer[endOfBuffer] != 0; endOfBuffer++) {
          }

          // Check for buffer overflow
          str = (endOfBuffer > 0 ? this._FileEncoding.GetString(buffer, 0, endOfBuffer) : string.Empty);
          // Worked example: a 255-character value in a 256-byte buffer gives length 255, which is
          // at least 255, so the buffer grows to 512 bytes and the read repeats.
          if (str != null && str.Length >= bufferSize - 1) {
            bufferSize *= 2;

            Marshal.FreeHGlobal(this._ptrStringBuf);
            this._ptrStringBuf = IntPtr.Zero;

            this._ptrStringBuf = Marshal.AllocHGlobal(bufferSize);
            buffer = new byte[bufferSize];

            success = false;
          }
        } while (!success);

        value = str;
        break;
      case ShapeLib.DBFFieldType.FTLogical: //logical
        value = ShapeLib.DBFReadLogicalAttribute(this._dbf, index, columnIndex);
        break;
      }

      // Types without a case, such as FTInvalid, return null.
      return value;
    }

    /// <summary> Finds columnIndex by name, is case sensetive </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public int GetColumnIndex(string columnName) {
      this.CheckDbf();

      // Linear scan over all fields with exact, case-sensitive matching; returns -1 when no name
      // matches.
      int iIndex = -1;
      StringBuilder o = new StringBuilder();
      var n = -1;
      var nWidth = -1;
      for (int i = 0; i < ShapeLib.DBFGetFieldCount(this._dbf); i++) {
        ShapeLib.DBFGetFieldInfo(this._dbf, i, o, ref n, ref nWidth);
        if (o.ToString() == columnName) {
          iIndex = i;
          break;
        }
      }

      return iIndex;
    }

    /// <summary> Initialize _arrTypes </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected void FillTypes() {
      this.CheckDbf();

      // One entry per field, indexed like the field numbers used by GetValue.
      this._arrTypes = new ShapeLib.DBFFieldType[ShapeLib.DBFGetFieldCount(this._dbf)];
      for (int i = 0; i < this._arrTypes.Length; i++) {
        ShapeLib.DBFFieldType dbfType;

        StringBuilder o = new StringBuilder();
        var n = -1;
        var nWidth = -1;
        // The native type letter picks C, D and L directly; numeric and any other fields take the
        // type reported by DBFGetFieldInfo.
        switch (Convert.ToChar(ShapeLib.DBFGetNativeFieldType(this._dbf, i))) {
        case 'C': // TString
          dbfType = ShapeLib.DBFFieldType.FTString;
          break;
        case 'D': // TDateTime
          dbfType = ShapeLib.DBFFieldType.FTDate;
          break;
        case 'L': // TBoolean
          dbfType = ShapeLib.DBFFieldType.FTLogical;
          break;
        case 'N':
          dbfType = ShapeLib.DBFGetFieldInfo(this._dbf, i, o, ref n, ref nWidth);
          break;
        default:
          dbfType = ShapeLib.DBFGetFieldInfo(this._dbf, i, o, ref n, ref nWidth);
          break;
        }

        this._arrTypes[i] = dbfType;
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public ShapeLib.DBFFieldType GetColumnDataType(int ColumnIndex) {
      // Filled on first use; an index out of range throws from the array access.
      if (this._arrTypes == null) {
        this.FillTypes();
      }

      return this._arrTypes[ColumnIndex];
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public ShapeLib.DBFFieldType GetColumnDataType(string ColumnName) {
      this.CheckDbf();

      StringBuilder o = new StringBuilder();
      var n = -1;
      var nWidth = -1;
      // If no name matches, the type of the last field examined is returned, or FTString when the
      // table has no fields.
      var dbfType = ShapeLib.DBFFieldType.FTString;
      for (int i = 0; i < ShapeLib.DBFGetFieldCount(this._dbf); i++) {
        dbfType = ShapeLib.DBFGetFieldInfo(this._dbf, i, o, ref n, ref nWidth);
        if (o.ToString() == ColumnName) {
          break;
        }
      }

      return dbfType;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public string GetColumnName(int columnIndex) {
      this.CheckDbf();

      StringBuilder o = new StringBuilder();
      var n = -1;
      var nWidth = -1;
      // Stops at columnIndex; an index beyond the last field returns the last field's name, and an
      // empty table returns an empty string.
      for (int i = 0; i < ShapeLib.DBFGetFieldCount(this._dbf); i++) {
        ShapeLib.DBFGetFieldInfo(this._dbf, i, o, ref n, ref nWidth);
        if (i == columnIndex) {
          break;
        }
      }

      return o.ToString();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public List<Pair<string, ShapeLib.DBFFieldType>> GetAllColumns() {
      // Unlike the other accessors, a missing table returns null instead of throwing, and
      // GetSemanticPreviewer relies on that.
      if (this._dbf == IntPtr.Zero) {
        return null;
      }

      int fieldsCount = this.FieldCount;
      List<Pair<string, ShapeLib.DBFFieldType>> data = new List<Pair<string, ShapeLib.DBFFieldType>>(fieldsCount);
      for (int i = 0; i < fieldsCount; i++) {
        StringBuilder o = new StringBuilder();
        var n = -1;
        var nWidth = -1;
        ShapeLib.DBFFieldType dbfType = ShapeLib.DBFFieldType.FTString;
        // Each field gets a fresh StringBuilder, so every pair holds its own name.
        dbfType = ShapeLib.DBFGetFieldInfo(this._dbf, i, o, ref n, ref nWidth);
        data.Add(new Pair<string, ShapeLib.DBFFieldType>(o.ToString(), dbfType));
      }

      return data;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public MapTools.ShapeLib.ShapeType GetShapeLibShapeType() {
      // quick version, acc to documentation no efficient
      Int32 iEntitys = -1;
      ShapeLib.ShapeType nShapeType = 0;
      Double[] dMin = null;
      Double[] dMax = null;
      // Only the native shape type is used here; null bounds arrays ask ShapeLib for no extents.
      ShapeLib.SHPGetInfo(this._shp, ref iEntitys, ref nShapeType, dMin, dMax);

      return nShapeType;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public ShapeType GetShapeType() {
      // quick version, acc to documentation no efficient
      Int32 iEntitys = -1;
      ShapeLib.ShapeType nShapeType = 0;
      Double[] dMin = null;
      Double[] dMax = null;
      ShapeType sfShapeType = ShapeType.None;
      ShapeLib.SHPGetInfo(this._shp, ref iEntitys, ref nShapeType, dMin, dMax);

      // Types not listed, such as the M variants, stay None, and GetGeometry then returns null for
      // every record.
      switch (nShapeType) {
      case ShapeLib.ShapeType.Point:
      case ShapeLib.ShapeType.PointZ:
      case ShapeLib.ShapeType.MultiPoint:
      case ShapeLib.ShapeType.MultiPointZ:
        sfShapeType = ShapeType.Point;
        break;
      case ShapeLib.ShapeType.PolyLine:
      case ShapeLib.ShapeType.PolyLineZ:
        sfShapeType = ShapeType.Line;
        break;
      case ShapeLib.ShapeType.Polygon:
      case ShapeLib.ShapeType.PolygonZ:
        sfShapeType = ShapeType.Polygon;
        break;
      case ShapeLib.ShapeType.MultiPatch:
        sfShapeType = ShapeType.MultiPatch;
        break;
      }

      return sfShapeType;
    }

    /// <summary> Retrieves geometry details at index </summary>
    /// <param name="i"> Index [0..RecordCount-1] </param>
    /// <returns> new Polygon, MultiPolygon, LineString, MultiLineString, Point, MultiPoint or MultiPatch object if data is valid else null </returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public IGeometry GetGeometry(int i) {
      // MultiPatch throws, and None returns null.
      IGeometry geom = null;
      switch (this.Type) {
      case ShapeType.Point:
        geom = this.CreateGeometryCollectionFromPoint(i);
        break;
      case ShapeType.Line:
        geom = this.CreateGeometryCollectionFromLineString(i);
        break;
      case ShapeType.Polygon:
        geom = this.CreateGeometryCollectionFromPolygon(i);
        break;
      case ShapeType.MultiPatch:
        throw new NotImplementedException("No MultiPatch available");
      }

      return geom;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected IGeometry CreateGeometryCollectionFromPoint(int index) {
      double[] x = null;
      double[] y = null;
      double[] z = null;
      int[] parts;
      this.GetGeomCoordinates(index, out x, out y, out z, out parts);

      // Each vertex becomes one 3D coordinate; a record with one vertex becomes a Point, and any
      // other count becomes a MultiPoint.
      var coordSeq = Geometry.DefaultFactory.CoordinateSequenceFactory.Create(x.Length, 3);
      for (int i = 0; i < x.Length; i++) {
        coordSeq.SetOrdinate(i, Ordinate.X, x[i]);
        coordSeq.SetOrdinate(i, Ordinate.Y, y[i]);
        coordSeq.SetOrdinate(i, Ordinate.Z, z[i]); // Possibly no coordinate!
      }

      IGeometry geom;
      if (x.Length == 1) {
        geom = Geometry.DefaultFactory.CreatePoint(coordSeq);
      } else {
        geom = Geometry.DefaultFactory.CreateMultiPoint(coordSeq);
      }

      return geom;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected IGeometry CreateGeometryCollectionFromLineString(int iIndex) {
      double[] dX = null;
      double[] dY = null;
      double[] dZ = null;
      int[] iParts;
      this.GetGeomCoordinates(iIndex, out dX, out dY, out dZ, out iParts);

      // All vertices go into one LineString, so parts of a multi-part polyline are joined end to
      // end.
      var sequenceLine = Geometry.DefaultFactory.CoordinateSequenceFactory.Create(dY.Length, 3);
      for (int n = 0; n < dY.Length; n++) {
        sequenceLine.SetOrdinate(n, Ordinate.X, dX[n]);
        sequenceLine.SetOrdinate(n, Ordinate.Y, dY[n]);
        sequenceLine.SetOrdinate(n, Ordinate.Z, dZ[n]);
      }

      return Geometry.DefaultFactory.CreateLineString(sequenceLine);
    }

    /// <summary> Creates object from ShpIndex member variable if validly created. otherwise returns null, is called by GetGeometry </summary>
    /// <param name="iIndex"> index [0,..,(m_iRecordCount-1)] </param>
    /// <returns> Polygon if data is valid or null </returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected IGeometry CreateGeometryCollectionFromPolygon(int iIndex) {
      double[] dX = null;
      double[] dY = null;
      double[] dZ = null;
      int[] iParts;
      this.GetGeomCoordinates(iIndex, out dX, out dY, out dZ, out iParts);

      // Each part becomes its own ring. A clockwise ring is an outline and the counter-clockwise
      // rings after it are its holes. Every ring must be closed for CreateLinearRing to accept it.
      int[] starts = iParts.Length > 0 ? iParts : new[] { 0 };
      var rings = new List<ILinearRing>(starts.Length);
      for (int p = 0; p < starts.Length; p++) {
        int from = starts[p];
        // Part p spans from its start index to the next part's start, or to the vertex count for
        // the last part. Example: parts [0, 5, 9] with 14 vertices give rings 0–4, 5–8 and 9–13.
        int to = p + 1 < starts.Length ? starts[p + 1] : dY.Length;
        var sequenceLine = Geometry.DefaultFactory.CoordinateSequenceFactory.Create(to - from, 3);
        for (int n = from; n < to; n++) {
          sequenceLine.SetOrdinate(n - from, Ordinate.X, dX[n]);
          sequenceLine.SetOrdinate(n - from, Ordinate.Y, dY[n]);
          sequenceLine.SetOrdinate(n - from, Ordinate.Z, dZ[n]);
        }

        rings.Add(Geometry.DefaultFactory.CreateLinearRing(sequenceLine));
      }

      var polygons = new List<IPolygon>();
      // Ring r always becomes a shell, and the counter-clockwise rings after it become its holes.
      // Example: rings CW, CCW, CW give polygon(ring0, hole ring1) and then polygon(ring2).
      for (int r = 0; r < rings.Count;) {
        int next = r + 1;
        while (next < rings.Count && rings[next].IsCCW) {
          next++;
        }

        polygons.Add(Geometry.DefaultFactory.CreatePolygon(rings[r], rings.Skip(r + 1).Take(next - r - 1).ToArray()));
        r = next;
      }

      // A single shell returns a plain Polygon; several shells are wrapped in a MultiPolygon.
      return polygons.Count == 1 ? (IGeometry)polygons[0] : Geometry.DefaultFactory.CreateMultiPolygon(polygons.ToArray());
    }

    #endregion
  }
}
