using System;
using System.Globalization;
using System.IO;
using log4net;
using Shared.Core.Common;
using Shared.Formats.Pointcloud;
using AlvoZo.PANOProcess.Pointcloud.Datasources;

namespace AlvoZo.PANOProcess.Utils
{
    /// <summary>
    /// Exports a converted point cloud (its metadata file, read through <see cref="CpcInputSource"/>)
    /// as an XYZ text file: one point a line, "x y z", followed by the point's attribute values
    /// when <see cref="WithMetaData"/> is set.
    /// </summary>
    public class Cpc2XyzConverter
    {
        #region Private Vars

        private readonly string _strInput;
        private readonly string _strOutput;

        #endregion

        #region Properties

        /// <summary>Also write each point's attribute values (intensity, colour, ...).</summary>
        public bool WithMetaData { get; set; }

        /// <summary>The error that stopped the last conversion, or null.</summary>
        public Exception Error { get; private set; }

        /// <summary>Raised when <see cref="Convert"/> ends; the value tells whether it succeeded.</summary>
        public event EventHandler<EventArgs<bool>> Finished;

        #endregion

        #region Constructor

        public Cpc2XyzConverter(string strInput, string strOutput)
        {
            _strInput = strInput;
            _strOutput = strOutput;
        }

        #endregion

        /// <summary>
        /// Writes the XYZ file and raises <see cref="Finished"/>.
        /// </summary>
        public void Convert()
        {
            bool bSucceeded = false;
            Error = null;
            try
            {
                using (var source = new CpcInputSource(_strInput, null))
                using (var wr = new StreamWriter(_strOutput))
                {
                    source.ReadPoints(new PointReadContext(source, null, null, null, null), (context, route, dX, dY, dZ, metas) =>
                    {
                        wr.Write(string.Format(CultureInfo.InvariantCulture, "{0} {1} {2}", dX, dY, dZ));
                        if (WithMetaData)
                            foreach (var meta in metas)
                                wr.Write(" " + GetValue(meta.V2 as byte[]).ToString(CultureInfo.InvariantCulture));
                        wr.WriteLine();
                        return true;
                    }, null);
                }
                bSucceeded = true;
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                Error = ex;
            }
            Finished?.Invoke(this, new EventArgs<bool>(bSucceeded));
        }

        /// <summary>
        /// An attribute's stored bytes as a number: one, two or four bytes as an unsigned integer.
        /// </summary>
        private static ulong GetValue(byte[] bytes)
        {
            if (bytes == null) return 0;
            switch (bytes.Length)
            {
                case 1: return bytes[0];
                case 2: return BitConverter.ToUInt16(bytes, 0);
                case 4: return BitConverter.ToUInt32(bytes, 0);
                case 8: return BitConverter.ToUInt64(bytes, 0);
                default: return 0;
            }
        }
    }
}
