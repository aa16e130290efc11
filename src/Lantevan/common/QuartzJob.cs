/*
 * A Thrift struct that keeps nothing: Read skips each field up to the stop marker, and Write sends
 * an empty struct, so a reader of the written bytes sees no fields.
 */
using System;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;

namespace Lantevan.common
{
  /// <summary>
  /// A scheduled job message the MessageCracker routes; the game reads none of its fields.
  /// </summary>
  [Serializable]
  public class QuartzJob : TBase
  {
    public QuartzJob()
    {
    }

    public void Read(TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        TField tfield = iprot.ReadFieldBegin();
        if (tfield.Type == TType.Stop)
          break;
        TProtocolUtil.Skip(iprot, tfield.Type);
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(TProtocol oprot)
    {
      TStruct tstruct = new TStruct("QuartzJob");
      oprot.WriteStructBegin(tstruct);
      // WriteFieldStop must come before WriteStructEnd, so a reader's field loop, as in Read,
      // finds its stop marker.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString()
    {
      return "QuartzJob()";
    }
  }
}
