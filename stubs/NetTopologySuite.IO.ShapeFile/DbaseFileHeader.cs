// Stand-in for NetTopologySuite.IO.ShapeFile 1.x: DbaseFileHeader and DbaseFieldDescriptor, the
// column list of a dBase (.dbf) table.
using System.Collections.Generic;
using System.Text;

namespace NetTopologySuite.IO
{
    /// <summary>
    /// One column of a dBase table.
    /// </summary>
    public class DbaseFieldDescriptor
    {
        public string Name { get; set; }

        /// <summary>dBase type: C (text), N (number), F (float), L (logical), D (date).</summary>
        public char DbaseType { get; set; }

        public int Length { get; set; }

        public int DecimalCount { get; set; }
    }

    /// <summary>
    /// The header of a dBase table: its columns, record count and text encoding.
    /// </summary>
    public class DbaseFileHeader
    {
        private readonly List<DbaseFieldDescriptor> _fields = new List<DbaseFieldDescriptor>();

        public DbaseFileHeader() : this(Encoding.GetEncoding(1252))
        {
        }

        public DbaseFileHeader(Encoding encoding)
        {
            Encoding = encoding;
        }

        public Encoding Encoding { get; private set; }

        public int NumRecords { get; set; }

        public int NumFields => _fields.Count;

        public DbaseFieldDescriptor[] Fields => _fields.ToArray();

        /// <summary>Length of one record: the deletion flag and every column.</summary>
        public int RecordLength
        {
            get
            {
                int length = 1;
                foreach (DbaseFieldDescriptor column in _fields)
                {
                    length += column.Length;
                }
                return length;
            }
        }

        /// <summary>Adds a column; names are cut to the 11 characters dBase can hold.</summary>
        public void AddColumn(string fieldName, char fieldType, int fieldLength, int decimalCount)
        {
            if (fieldName.Length > 11)
            {
                fieldName = fieldName.Substring(0, 11);
            }
            _fields.Add(new DbaseFieldDescriptor { Name = fieldName, DbaseType = char.ToUpperInvariant(fieldType), Length = fieldLength, DecimalCount = decimalCount });
        }
    }
}
