/*
 * Holds no data: reading walks the incoming struct field by field and throws each value away, and
 * writing sends just an empty struct ending in the stop field.
 */
using System;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;

namespace Lantevan.common
{
  /// <summary>
  /// An asset version message the MessageCracker routes; the game reads none of its fields.
  /// </summary>
  [Serializable]
  public class AssetVersionInfo : TBase
  {
    public AssetVersionInfo()
    {
    }

    public void Read(TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        TField tfield = iprot.ReadFieldBegin();
        // The stop type ends the struct; breaking before ReadFieldEnd matches the Thrift reading
        // order, and every other field is skipped whatever its type.
        if (tfield.Type == TType.Stop)
          break;
        TProtocolUtil.Skip(iprot, tfield.Type);
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(TProtocol oprot)
    {
      TStruct tstruct = new TStruct("AssetVersionInfo");
      oprot.WriteStructBegin(tstruct);
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString()
    {
      return "AssetVersionInfo()";
    }
  }
}
