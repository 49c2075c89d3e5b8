using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Shared.Core.Common
{
    /// <summary>
    /// A read-only stream that reads the given streams one after another; disposing it disposes them.
    /// </summary>
    public class ConcatenatedStream : Stream
    {
        private readonly List<Stream> _lstStreams;
        private int _iCurrent;
        private long _lPosition;

        public ConcatenatedStream(IEnumerable<Stream> streams)
        {
            _lstStreams = streams.ToList();
        }

        public override bool CanRead { get { return true; } }
        public override bool CanSeek { get { return false; } }
        public override bool CanWrite { get { return false; } }

        public override long Length
        {
            get { return _lstStreams.Sum(s => s.Length); }
        }

        public override long Position
        {
            get { return _lPosition; }
            set { throw new NotSupportedException(); }
        }

        public override int Read(byte[] buffer, int offset, int count)
        {
            while (_iCurrent < _lstStreams.Count)
            {
                int iRead = _lstStreams[_iCurrent].Read(buffer, offset, count);
                if (iRead > 0)
                {
                    _lPosition += iRead;
                    return iRead;
                }
                _iCurrent++;
            }
            return 0;
        }

        public override void Flush()
        {
        }

        public override long Seek(long offset, SeekOrigin origin)
        {
            throw new NotSupportedException();
        }

        public override void SetLength(long value)
        {
            throw new NotSupportedException();
        }

        public override void Write(byte[] buffer, int offset, int count)
        {
            throw new NotSupportedException();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                _lstStreams.DisposeAllSafely();
            base.Dispose(disposing);
        }
    }
}
