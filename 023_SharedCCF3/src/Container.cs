using System;
using System.IO;

namespace Shared.CCF3
{
    /// <summary>
    /// The envelope of every CCF3 block file (.ccg, .ccb, .cct): a header, then the data of the
    /// main stream (variant 0) and of each further variant. Layout, little endian:
    /// "CCF3" signature, Int32 VariantCount, then VariantCount + 1 pairs of Int64 (absolute offset
    /// in the file, length), then the data. A variant that a file doesn't hold, or holds with
    /// length 0, reads as an empty stream.
    /// </summary>
    public class Container : IDisposable
    {
        #region fields
        public const string strSignature = "CCF3";

        private readonly Stream _stream;
        private readonly long[] _offsets;
        private readonly long[] _lengths;
        #endregion

        #region constructors
        /// <summary>
        /// Reads the header of the (unzipped) block file; the container owns the stream.
        /// </summary>
        public Container(Stream stream)
        {
            _stream = stream;
            BinaryReader br = new BinaryReader(stream);
            if (new string(br.ReadChars(4)) != strSignature)
                throw new InvalidDataException("No CCF3 block container");
            VariantCount = br.ReadInt32();
            if (VariantCount < 0)
                throw new InvalidDataException("Invalid CCF3 variant count " + VariantCount);
            _offsets = new long[VariantCount + 1];
            _lengths = new long[VariantCount + 1];
            for (int i = 0; i <= VariantCount; i++)
            {
                _offsets[i] = br.ReadInt64();
                _lengths[i] = br.ReadInt64();
                if (_offsets[i] < 0 || _lengths[i] < 0 || _offsets[i] + _lengths[i] > stream.Length)
                    throw new InvalidDataException("CCF3 variant " + i + " lies outside the file");
            }
        }
        #endregion

        #region properties
        /// <summary>
        /// Number of variants beside the main stream (0 when the file holds only the main stream).
        /// </summary>
        public int VariantCount { get; private set; }
        #endregion

        #region methods
        /// <summary>
        /// The data of a variant, positioned at its start; empty when the file doesn't hold it.
        /// </summary>
        public Stream GetVariantStream(int iVariant)
        {
            if (iVariant < 0 || iVariant > VariantCount || _lengths[iVariant] == 0)
                return new MemoryStream(new byte[0], false);
            _stream.Position = _offsets[iVariant];
            byte[] data = new BinaryReader(_stream).ReadBytes((int)_lengths[iVariant]);
            if (data.Length != _lengths[iVariant])
                throw new EndOfStreamException("CCF3 variant " + iVariant + " is cut short");
            return new MemoryStream(data, false);
        }

        /// <summary>
        /// Where a variant's data begins in the whole (unzipped) file; -1 when the file doesn't
        /// hold it.
        /// </summary>
        public long GetAbsolutVariantStreamOffset(int iVariant)
        {
            if (iVariant < 0 || iVariant > VariantCount)
                return -1;
            return _offsets[iVariant];
        }

        public void Dispose()
        {
            _stream.Dispose();
        }
        #endregion
    }
}
