/*
 * Thrift serialization kinds as short values 0–5.
 */
namespace FLConnector.thrift
{
    public enum DataType : short
    {
        NORMAL = 0,  
        BIN = 1, 
        COMPACT = 2,
        JASON = 3, 
        SIMPLE_JASON = 4,
        TUPLE = 5
    }
}
