/*
 * Carries a user ID and a gem count as I32 fields 1 and 2 of a Thrift struct. Setters raise
 * __isset flags, Read fills the values through those setters, and Write sends only the flagged
 * ones before the stop marker.
 */
using System;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;

namespace com.lantevan.battle
{
  /// <summary>
  /// Revives the hero in battle for gems.
  /// </summary>
  [Serializable]
  public class RequestRevive : TBase
  {
    private int _userId;
    private int _gems;

    public int UserId
    {
      get { return this._userId; }
      set { this.__isset.userId = true; this._userId = value; }
    }

    /// <summary>
    /// Any int can be stored, and nothing here keeps Gems positive.
    /// </summary>
    public int Gems
    {
      get { return this._gems; }
      set { this.__isset.gems = true; this._gems = value; }
    }

    public RequestRevive.Isset __isset;

    [Serializable]
    public struct Isset
    {
      public bool userId;
      public bool gems;
    }

    public RequestRevive()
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
        // An unexpected ID, or gems arriving as a type other than I32, is skipped and leaves Gems
        // and its flag unchanged.
        switch (tfield.ID)
        {
          case 1:
            if (tfield.Type == TType.I32)
            {
              this.UserId = iprot.ReadI32();
              break;
            }
            TProtocolUtil.Skip(iprot, tfield.Type);
            break;
          case 2:
            if (tfield.Type == TType.I32)
            {
              this.Gems = iprot.ReadI32();
              break;
            }
            TProtocolUtil.Skip(iprot, tfield.Type);
            break;
          default:
            TProtocolUtil.Skip(iprot, tfield.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(TProtocol oprot)
    {
      TStruct tstruct = new TStruct("RequestRevive");
      oprot.WriteStructBegin(tstruct);
      if (this.__isset.userId)
      {
        oprot.WriteFieldBegin(new TField("userId", TType.I32, 1));
        oprot.WriteI32(this.UserId);
        oprot.WriteFieldEnd();
      }
      // If Gems is never assigned, the request goes out without field 2, which differs on the wire
      // from sending 0.
      if (this.__isset.gems)
      {
        oprot.WriteFieldBegin(new TField("gems", TType.I32, 2));
        oprot.WriteI32(this.Gems);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }
}
