// Stand-in for the Thrift runtime's TTransport: the byte channel a protocol reads from and writes to.
using System;

namespace Thrift.Transport
{
    /// <summary>
    /// Byte channel under a protocol; ReadAll fails when the input ends early.
    /// </summary>
    public abstract class TTransport
    {
        public abstract int Read(byte[] buf, int off, int len);

        public abstract void Write(byte[] buf, int off, int len);

        public void ReadAll(byte[] buf, int off, int len)
        {
            int got = 0;
            while (got < len)
            {
                int n = Read(buf, off + got, len - got);
                if (n <= 0)
                {
                    throw new System.IO.EndOfStreamException("Cannot read " + len + " bytes, only " + got + " left");
                }
                got += n;
            }
        }
    }
}
