using System;
using System.IO;

namespace Shared.Core.IO
{
    /// <summary>
    /// A seekable wrapper over an archive (zip, 7z, rar) whose leading signature bytes are disguised in the base
    /// stream, so the file is not taken for an archive: reading gives the real archive bytes, writing disguises them.
    /// The first MaskLength bytes are stored XOR-ed with a fixed mask; all other bytes pass unchanged.
    /// </summary>
    public class MasqueradedZipStream : Stream
    {
        #region Fields

        private static readonly byte[] s_arrMask = new byte[] { 0x4D, 0x5A, 0x9C, 0x3E, 0xA7, 0x61, 0xD2, 0x18 };
        private readonly Stream _baseStream;

        #endregion

        public MasqueradedZipStream(Stream baseStream)
        {
            _baseStream = baseStream;
        }

        #region Properties

        /// <summary>Number of leading bytes that are disguised.</summary>
        public static int MaskLength
        {
            get { return s_arrMask.Length; }
        }

        /// <summary>The disguised stream.</summary>
        public Stream BaseStream
        {
            get { return _baseStream; }
        }

        public override bool CanRead { get { return _baseStream.CanRead; } }
        public override bool CanSeek { get { return _baseStream.CanSeek; } }
        public override bool CanWrite { get { return _baseStream.CanWrite; } }
        public override long Length { get { return _baseStream.Length; } }

        public override long Position
        {
            get { return _baseStream.Position; }
            set { _baseStream.Position = value; }
        }

        #endregion

        #region Stream

        public override int Read(byte[] buffer, int offset, int count)
        {
            long lStart = _baseStream.Position;
            int iRead = _baseStream.Read(buffer, offset, count);
            ApplyMask(buffer, offset, iRead, lStart);
            return iRead;
        }

        public override void Write(byte[] buffer, int offset, int count)
        {
            long lStart = _baseStream.Position;
            if (lStart >= s_arrMask.Length)
            {
                _baseStream.Write(buffer, offset, count);
                return;
            }
            byte[] copy = new byte[count];
            Array.Copy(buffer, offset, copy, 0, count);
            ApplyMask(copy, 0, count, lStart);
            _baseStream.Write(copy, 0, count);
        }

        public override long Seek(long offset, SeekOrigin origin)
        {
            return _baseStream.Seek(offset, origin);
        }

        public override void SetLength(long value)
        {
            _baseStream.SetLength(value);
        }

        public override void Flush()
        {
            _baseStream.Flush();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                _baseStream.Dispose();
            base.Dispose(disposing);
        }

        #endregion

        private static void ApplyMask(byte[] buffer, int offset, int count, long lStreamPos)
        {
            for (long l = lStreamPos; l < s_arrMask.Length && l - lStreamPos < count; l++)
                buffer[offset + (l - lStreamPos)] ^= s_arrMask[l];
        }
    }
}
