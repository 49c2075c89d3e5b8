// Stand-in for NetTopologySuite.IO.ShapeFile 1.x: DbaseFileWriter, the raw dBase (.dbf) writer:
// the header, then field values one by one as the caller writes them.
using System;
using System.Globalization;
using System.IO;
using System.Text;

namespace NetTopologySuite.IO
{
    /// <summary>
    /// Writes a dBase III table: Write(header) first, then the values of each record in column
    /// order, each preceded by the record's deletion flag where the caller writes it.
    /// </summary>
    public class DbaseFileWriter
    {
        private readonly BinaryWriter _writer;

        public DbaseFileWriter(string filename)
        {
            _writer = new BinaryWriter(new FileStream(filename, FileMode.Create, FileAccess.Write));
        }

        /// <summary>Writes the table header and the column descriptors.</summary>
        public void Write(DbaseFileHeader header)
        {
            DateTime now = DateTime.Now;
            _writer.Write((byte)0x03);
            _writer.Write((byte)(now.Year - 1900));
            _writer.Write((byte)now.Month);
            _writer.Write((byte)now.Day);
            _writer.Write(header.NumRecords);
            _writer.Write((short)(32 + 32 * header.NumFields + 1));
            _writer.Write((short)header.RecordLength);
            _writer.Write(new byte[20]);
            foreach (DbaseFieldDescriptor field in header.Fields)
            {
                byte[] name = new byte[11];
                byte[] text = Encoding.ASCII.GetBytes(field.Name);
                Array.Copy(text, name, Math.Min(text.Length, 11));
                _writer.Write(name);
                _writer.Write((byte)field.DbaseType);
                _writer.Write(new byte[4]);
                _writer.Write((byte)field.Length);
                _writer.Write((byte)field.DecimalCount);
                _writer.Write(new byte[14]);
            }
            _writer.Write((byte)0x0D);
        }

        /// <summary>Writes a number right-aligned in length characters with decimalCount decimals.</summary>
        public void Write(double number, int length, int decimalCount)
        {
            string text = number.ToString("F" + decimalCount, CultureInfo.InvariantCulture);
            if (text.Length > length)
            {
                text = text.Substring(0, length);
            }
            _writer.Write(Encoding.ASCII.GetBytes(text.PadLeft(length)));
        }

        /// <summary>
        /// Writes one record: the deletion flag, then each column's value in its dBase form
        /// (null as blanks).
        /// </summary>
        internal void Write(DbaseFileHeader header, object[] values)
        {
            _writer.Write((byte)' ');
            DbaseFieldDescriptor[] fields = header.Fields;
            for (int i = 0; i < fields.Length; i++)
            {
                DbaseFieldDescriptor field = fields[i];
                object value = values[i];
                string text;
                if (value == null)
                {
                    text = string.Empty;
                }
                else if (field.DbaseType == 'C')
                {
                    byte[] data = header.Encoding.GetBytes(value.ToString());
                    byte[] bytes = Encoding.ASCII.GetBytes(new string(' ', field.Length));
                    Array.Copy(data, bytes, Math.Min(data.Length, field.Length));
                    _writer.Write(bytes);
                    continue;
                }
                else if (field.DbaseType == 'L')
                {
                    text = (bool)value ? "T" : "F";
                }
                else if (field.DbaseType == 'D')
                {
                    text = ((DateTime)value).ToString("yyyyMMdd", CultureInfo.InvariantCulture);
                }
                else
                {
                    Write(Convert.ToDouble(value, CultureInfo.InvariantCulture), field.Length, field.DecimalCount);
                    continue;
                }
                _writer.Write(Encoding.ASCII.GetBytes(text.PadLeft(field.Length)));
            }
        }

        /// <summary>Ends the table and closes the file.</summary>
        public void Close()
        {
            _writer.Write((byte)0x1A);
            _writer.Close();
        }
    }
}
