// Stand-in for the MapTools.ShapeLib .NET wrapper of the C shapelib (not served): a P/Invoke
// binding over Debian's libshp (libshp.so.2, package libshp2). Only the functions and types that
// 003 and 007 call. shapelib 1.5 has no date functions, so dates go through the integer
// functions as yyyymmdd; logical and string reads copy the native text.
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace MapTools
{
    /// <summary>
    /// Binding of shapelib's SHP (geometry) and DBF (attribute) functions.
    /// </summary>
    public class ShapeLib
    {
        private const string LibShp = "libshp.so.2";

        #region Types

        /// <summary>Shape types (shapelib's SHPT_*).</summary>
        public enum ShapeType
        {
            NullShape = 0,
            Point = 1,
            PolyLine = 3,
            Arc = 3,
            Polygon = 5,
            MultiPoint = 8,
            PointZ = 11,
            PolyLineZ = 13,
            ArcZ = 13,
            PolygonZ = 15,
            MultiPointZ = 18,
            PointM = 21,
            PolyLineM = 23,
            ArcM = 23,
            PolygonM = 25,
            MultiPointM = 28,
            MultiPatch = 31,
        }

        /// <summary>Attribute field types (shapelib's DBFFieldType); both spellings the callers use.</summary>
        public enum DBFFieldType
        {
            FTString = 0,
            FTInteger = 1,
            FTDouble = 2,
            FTLogical = 3,
            FTDate = 4,
            FTInvalid = 5,
            String = FTString,
            Int = FTInteger,
            Double = FTDouble,
            Logical = FTLogical,
            Date = FTDate,
            Invalid = FTInvalid,
        }

        /// <summary>
        /// A shape as read from the .shp file (shapelib's SHPObject), laid out like the native
        /// struct so that Marshal.PtrToStructure fills it.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public class SHPObject
        {
            public ShapeType shpType;
            public int nShapeId;
            public int nParts;
            public IntPtr paPartStart;
            public IntPtr paPartType;
            public int nVertices;
            public IntPtr padfX;
            public IntPtr padfY;
            public IntPtr padfZ;
            public IntPtr padfM;
            public double dfXMin;
            public double dfYMin;
            public double dfZMin;
            public double dfMMin;
            public double dfXMax;
            public double dfYMax;
            public double dfZMax;
            public double dfMMax;
            public int bMeasureIsUsed;
            public int bFastModeReadObject;
        }

        #endregion

        #region SHP

        [DllImport(LibShp, CharSet = CharSet.Ansi)]
        public static extern IntPtr SHPOpen(string szShapeFile, string szAccess);

        [DllImport(LibShp, CharSet = CharSet.Ansi)]
        public static extern IntPtr SHPCreate(string szShapeFile, ShapeType shpType);

        [DllImport(LibShp)]
        public static extern void SHPGetInfo(IntPtr hSHP, ref int pnEntities, ref ShapeType pshpType, double[] adfMinBound, double[] adfMaxBound);

        [DllImport(LibShp)]
        public static extern IntPtr SHPReadObject(IntPtr hSHP, int iShape);

        [DllImport(LibShp)]
        public static extern int SHPWriteObject(IntPtr hSHP, int iShape, IntPtr psObject);

        [DllImport(LibShp)]
        public static extern void SHPDestroyObject(IntPtr psObject);

        [DllImport(LibShp)]
        public static extern IntPtr SHPCreateSimpleObject(ShapeType shpType, int nVertices, double[] adfX, double[] adfY, double[] adfZ);

        [DllImport(LibShp)]
        public static extern void SHPClose(IntPtr hSHP);

        #endregion

        #region DBF

        [DllImport(LibShp, CharSet = CharSet.Ansi)]
        public static extern IntPtr DBFOpen(string szDBFFile, string szAccess);

        [DllImport(LibShp, CharSet = CharSet.Ansi)]
        public static extern IntPtr DBFCreate(string szDBFFile);

        [DllImport(LibShp)]
        public static extern int DBFGetFieldCount(IntPtr hDBF);

        [DllImport(LibShp)]
        public static extern int DBFGetRecordCount(IntPtr hDBF);

        [DllImport(LibShp, CharSet = CharSet.Ansi)]
        public static extern int DBFAddField(IntPtr hDBF, string szFieldName, DBFFieldType eType, int nWidth, int nDecimals);

        [DllImport(LibShp, CharSet = CharSet.Ansi)]
        private static extern DBFFieldType DBFGetFieldInfo(IntPtr hDBF, int iField, byte[] szFieldName, ref int pnWidth, ref int pnDecimals);

        /// <summary>Type, name (into szFieldName), width and decimals of a field.</summary>
        public static DBFFieldType DBFGetFieldInfo(IntPtr hDBF, int iField, StringBuilder szFieldName, ref int pnWidth, ref int pnDecimals)
        {
            // shapelib writes up to 11 characters and a terminating zero.
            byte[] name = new byte[16];
            DBFFieldType type = DBFGetFieldInfo(hDBF, iField, name, ref pnWidth, ref pnDecimals);
            int len = Array.IndexOf(name, (byte)0);
            szFieldName.Length = 0;
            szFieldName.Append(Encoding.Default.GetString(name, 0, len < 0 ? name.Length : len));
            return type;
        }

        [DllImport(LibShp)]
        public static extern byte DBFGetNativeFieldType(IntPtr hDBF, int iField);

        [DllImport(LibShp)]
        public static extern int DBFReadIntegerAttribute(IntPtr hDBF, int iShape, int iField);

        [DllImport(LibShp)]
        public static extern double DBFReadDoubleAttribute(IntPtr hDBF, int iShape, int iField);

        [DllImport(LibShp, EntryPoint = "DBFReadStringAttribute")]
        private static extern IntPtr DBFReadStringAttributePtr(IntPtr hDBF, int iShape, int iField);

        /// <summary>
        /// Copies the text of a field into the caller's buffer of nBufferSize bytes, cut to
        /// nBufferSize - 1 bytes and ended by a zero byte.
        /// </summary>
        public static void DBFReadStringAttribute(IntPtr hDBF, int iShape, int iField, IntPtr pszBuffer, int nBufferSize)
        {
            // shapelib's DBFReadStringAttribute returns a pointer into a buffer that its next DBF
            // call reuses, so the text is copied into the caller's buffer at once. Text longer
            // than nBufferSize - 1 bytes is cut there: with nBufferSize 4, "ABCDE" becomes "ABC"
            // followed by a zero byte.
            IntPtr text = DBFReadStringAttributePtr(hDBF, iShape, iField);
            int len = 0;
            if (text != IntPtr.Zero)
            {
                while (len < nBufferSize - 1 && Marshal.ReadByte(text, len) != 0)
                {
                    len++;
                }
                byte[] bytes = new byte[len];
                Marshal.Copy(text, bytes, 0, len);
                Marshal.Copy(bytes, 0, pszBuffer, len);
            }
            Marshal.WriteByte(pszBuffer, len, 0);
        }

        [DllImport(LibShp, EntryPoint = "DBFReadLogicalAttribute")]
        private static extern IntPtr DBFReadLogicalAttributePtr(IntPtr hDBF, int iShape, int iField);

        /// <summary>True where the field holds T/t/Y/y.</summary>
        public static bool DBFReadLogicalAttribute(IntPtr hDBF, int iShape, int iField)
        {
            IntPtr text = DBFReadLogicalAttributePtr(hDBF, iShape, iField);
            // Only the first character of the field's text is checked, so any other value, an
            // empty field or a null pointer gives false.
            char c = text == IntPtr.Zero ? '\0' : (char)Marshal.ReadByte(text);
            return c == 'T' || c == 't' || c == 'Y' || c == 'y';
        }

        /// <summary>A date field (yyyymmdd).</summary>
        public static DateTime DBFReadDateAttribute(IntPtr hDBF, int iShape, int iField)
        {
            int date = DBFReadIntegerAttribute(hDBF, iShape, iField);
            return new DateTime(date / 10000, date / 100 % 100, date % 100);
        }

        [DllImport(LibShp)]
        public static extern int DBFIsAttributeNULL(IntPtr hDBF, int iShape, int iField);

        [DllImport(LibShp)]
        public static extern int DBFWriteIntegerAttribute(IntPtr hDBF, int iShape, int iField, int nFieldValue);

        [DllImport(LibShp)]
        public static extern int DBFWriteDoubleAttribute(IntPtr hDBF, int iShape, int iField, double dFieldValue);

        [DllImport(LibShp, CharSet = CharSet.Ansi)]
        public static extern int DBFWriteStringAttribute(IntPtr hDBF, int iShape, int iField, string szFieldValue);

        [DllImport(LibShp)]
        public static extern int DBFWriteNULLAttribute(IntPtr hDBF, int iShape, int iField);

        [DllImport(LibShp, EntryPoint = "DBFWriteLogicalAttribute")]
        private static extern int DBFWriteLogicalAttributeChar(IntPtr hDBF, int iShape, int iField, byte lFieldValue);

        /// <summary>Writes T or F.</summary>
        public static int DBFWriteLogicalAttribute(IntPtr hDBF, int iShape, int iField, bool bFieldValue)
        {
            // shapelib takes the logical value as a single character, so the bool is written as
            // the byte 'T' or 'F'.
            return DBFWriteLogicalAttributeChar(hDBF, iShape, iField, (byte)(bFieldValue ? 'T' : 'F'));
        }

        /// <summary>Writes a date field as yyyymmdd.</summary>
        public static int DBFWriteDateAttribute(IntPtr hDBF, int iShape, int iField, DateTime dtFieldValue)
        {
            return DBFWriteIntegerAttribute(hDBF, iShape, iField, dtFieldValue.Year * 10000 + dtFieldValue.Month * 100 + dtFieldValue.Day);
        }

        [DllImport(LibShp)]
        public static extern void DBFClose(IntPtr hDBF);

        #endregion
    }
}
