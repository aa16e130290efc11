// Stand-in for the Thrift runtime's TMemoryBuffer: a transport over an in-memory byte buffer.
using System;
using System.IO;

namespace Thrift.Transport
{
    /// <summary>
    /// Reads from the given bytes, or collects written bytes for GetBuffer.
    /// </summary>
    public class TMemoryBuffer : TTransport
    {
        private MemoryStream _stream;

        public TMemoryBuffer()
        {
            _stream = new MemoryStream();
        }

        public TMemoryBuffer(byte[] buf)
        {
            _stream = new MemoryStream(buf, false);
        }

        public override int Read(byte[] buf, int off, int len)
        {
            return _stream.Read(buf, off, len);
        }

        public override void Write(byte[] buf, int off, int len)
        {
            _stream.Write(buf, off, len);
        }

        public byte[] GetBuffer()
        {
            return _stream.ToArray();
        }
    }
}
