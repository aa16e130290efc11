/*
 * Encodes a user id and an UpdateWPType kind as Thrift I32 fields 1 and 2. Each property setter
 * also raises its flag in __isset. Write sends only flagged fields, so a value must be assigned,
 * even as 0, before it goes on the wire. Read fills the object back through the same setters.
 */
using System;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;

namespace com.lantevan.battle
{
  /// <summary>
  /// Asks for the war points, or refills them for gems or for a watched ad.
  /// </summary>
  [Serializable]
  public class RequestUpdateWP : TBase
  {
    private int _userId;
    private UpdateWPType _type;

    public int UserId
    {
      get { return this._userId; }
      set { this.__isset.userId = true; this._userId = value; }
    }

    public UpdateWPType Type
    {
      get { return this._type; }
      set { this.__isset.type = true; this._type = value; }
    }

    /// <summary>
    /// Public flags that decide what Write emits. Clearing one by hand drops that field from the
    /// output even though its value stays in the object.
    /// </summary>
    public RequestUpdateWP.Isset __isset;

    [Serializable]
    public struct Isset
    {
      public bool userId;
      public bool type;
    }

    public RequestUpdateWP()
    {
    }

    public void Read(TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        TField tfield = iprot.ReadFieldBegin();
        // The Stop marker ends the struct. Fields may arrive in any order, and IDs other than 1
        // and 2, or a wrong wire type, are skipped rather than failing.
        if (tfield.Type == TType.Stop)
          break;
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
              // A C# enum cast does not check the number, so an unknown kind is kept as its raw
              // int.
              this.Type = (UpdateWPType) iprot.ReadI32();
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
      TStruct tstruct = new TStruct("RequestUpdateWP");
      oprot.WriteStructBegin(tstruct);
      if (this.__isset.userId)
      {
        oprot.WriteFieldBegin(new TField("userId", TType.I32, 1));
        oprot.WriteI32(this.UserId);
        oprot.WriteFieldEnd();
      }
      if (this.__isset.type)
      {
        oprot.WriteFieldBegin(new TField("type", TType.I32, 2));
        oprot.WriteI32((int) this.Type);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }
}
