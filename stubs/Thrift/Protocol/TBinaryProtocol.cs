// Stand-in for the Thrift runtime's TBinaryProtocol: the standard big-endian binary encoding.
using System;
using System.Text;
using Thrift.Transport;

namespace Thrift.Protocol
{
    /// <summary>
    /// Field: type byte and i16 id; stop: a 0 byte; list/set: element type and i32 count;
    /// map: key type, value type and i32 count; string/binary: i32 length and the bytes.
    /// </summary>
    public class TBinaryProtocol : TProtocol
    {
        private byte[] _buf = new byte[8];

        /// <summary>
        /// Unlike the Thrift runtime's TBinaryProtocol, this stub takes no strict read or write
        /// flags, has no message header calls and no WriteSetBegin, so sets can be read but not
        /// written.
        /// </summary>
        public TBinaryProtocol(TTransport trans) : base(trans)
        {
        }

        public override void WriteStructBegin(TStruct struc)
        {
        }

        public override void WriteStructEnd()
        {
        }

        public override void WriteFieldBegin(TField field)
        {
            WriteByte((byte)field.Type);
            WriteI16(field.ID);
        }

        public override void WriteFieldEnd()
        {
        }

        public override void WriteFieldStop()
        {
            WriteByte((byte)TType.Stop);
        }

        public override void WriteMapBegin(TMap map)
        {
            WriteByte((byte)map.KeyType);
            WriteByte((byte)map.ValueType);
            WriteI32(map.Count);
        }

        public override void WriteMapEnd()
        {
        }

        public override void WriteListBegin(TList list)
        {
            WriteByte((byte)list.ElementType);
            WriteI32(list.Count);
        }

        public override void WriteListEnd()
        {
        }

        public override void WriteBool(bool b)
        {
            WriteByte(b ? (byte)1 : (byte)0);
        }

        public override void WriteByte(byte b)
        {
            _buf[0] = b;
            trans.Write(_buf, 0, 1);
        }

        public override void WriteI16(short i16)
        {
            WriteBigEndian(i16, 2);
        }

        public override void WriteI32(int i32)
        {
            WriteBigEndian(i32, 4);
        }

        public override void WriteI64(long i64)
        {
            WriteBigEndian(i64, 8);
        }

        public override void WriteDouble(double d)
        {
            WriteBigEndian(BitConverter.DoubleToInt64Bits(d), 8);
        }

        public override void WriteString(string s)
        {
            WriteBinary(Encoding.UTF8.GetBytes(s));
        }

        public override void WriteBinary(byte[] b)
        {
            WriteI32(b.Length);
            trans.Write(b, 0, b.Length);
        }

        public override TStruct ReadStructBegin()
        {
            return new TStruct();
        }

        public override void ReadStructEnd()
        {
        }

        public override TField ReadFieldBegin()
        {
            TField field = new TField();
            field.Type = (TType)ReadByte();
            if (field.Type != TType.Stop)
            {
                field.ID = ReadI16();
            }
            return field;
        }

        public override void ReadFieldEnd()
        {
        }

        public override TMap ReadMapBegin()
        {
            TType keyType = (TType)ReadByte();
            TType valueType = (TType)ReadByte();
            return new TMap(keyType, valueType, ReadI32());
        }

        public override void ReadMapEnd()
        {
        }

        public override TList ReadListBegin()
        {
            TType elementType = (TType)ReadByte();
            return new TList(elementType, ReadI32());
        }

        public override void ReadListEnd()
        {
        }

        public override TSet ReadSetBegin()
        {
            TType elementType = (TType)ReadByte();
            return new TSet(elementType, ReadI32());
        }

        public override void ReadSetEnd()
        {
        }

        public override bool ReadBool()
        {
            return ReadByte() == 1;
        }

        public override byte ReadByte()
        {
            trans.ReadAll(_buf, 0, 1);
            return _buf[0];
        }

        public override short ReadI16()
        {
            return (short)ReadBigEndian(2);
        }

        public override int ReadI32()
        {
            return (int)ReadBigEndian(4);
        }

        public override long ReadI64()
        {
            return ReadBigEndian(8);
        }

        public override double ReadDouble()
        {
            return BitConverter.Int64BitsToDouble(ReadBigEndian(8));
        }

        public override string ReadString()
        {
            return Encoding.UTF8.GetString(ReadBinary());
        }

        public override byte[] ReadBinary()
        {
            int size = ReadI32();
            if (size < 0)
            {
                throw new System.IO.InvalidDataException("Negative length " + size);
            }
            byte[] b = new byte[size];
            trans.ReadAll(b, 0, size);
            return b;
        }

        private void WriteBigEndian(long value, int size)
        {
            for (int i = size - 1; i >= 0; i--)
            {
                _buf[i] = (byte)value;
                value >>= 8;
            }
            trans.Write(_buf, 0, size);
        }

        private long ReadBigEndian(int size)
        {
            trans.ReadAll(_buf, 0, size);
            long value = 0;
            for (int i = 0; i < size; i++)
            {
                value = (value << 8) | _buf[i];
            }
            return value;
        }
    }
}
