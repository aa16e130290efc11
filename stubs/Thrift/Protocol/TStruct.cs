// Stand-in for the Thrift runtime's TStruct, TField, TList, TMap and TSet headers.
namespace Thrift.Protocol
{
    /// <summary>
    /// Struct header; the binary encoding does not send the name.
    /// </summary>
    public struct TStruct
    {
        public string Name;

        public TStruct(string name)
        {
            Name = name;
        }
    }

    /// <summary>
    /// Field header: wire type and field id (the name is not sent).
    /// </summary>
    public struct TField
    {
        public string Name;
        public TType Type;
        public short ID;

        public TField(string name, TType type, short id)
        {
            Name = name;
            Type = type;
            ID = id;
        }
    }

    /// <summary>
    /// List header: element type and count.
    /// </summary>
    public struct TList
    {
        public TType ElementType;
        public int Count;

        public TList(TType elementType, int count)
        {
            ElementType = elementType;
            Count = count;
        }
    }

    /// <summary>
    /// Set header: element type and count.
    /// </summary>
    public struct TSet
    {
        public TType ElementType;
        public int Count;

        public TSet(TType elementType, int count)
        {
            ElementType = elementType;
            Count = count;
        }
    }

    /// <summary>
    /// Map header: key type, value type and count.
    /// </summary>
    public struct TMap
    {
        public TType KeyType;
        public TType ValueType;
        public int Count;

        public TMap(TType keyType, TType valueType, int count)
        {
            KeyType = keyType;
            ValueType = valueType;
            Count = count;
        }
    }
}
