/*
 * Encodes four I32 fields for a Thrift exchange: user ID, a RequestType, a ReasonType and an
 * amount. The two enum fields travel as their integer values and are cast back on Read without any
 * check against defined members. Setters raise __isset flags. Read fills fields through them and
 * skips unknown or mistyped ones, and Write emits only the flagged fields in ID order 1 to 4.
 */
using System;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;

namespace com.lantevan.battle
{
  /// <summary>
  /// Grants the user a resource for a reason the server knows.
  /// </summary>
  [Serializable]
  public class RequestUpdateResource : TBase
  {
    private int _userId;
    /// <summary>
    /// Both enum fields hold the integer value 0 while unset, but Write still leaves them out until
    /// their setters run.
    /// </summary>
    private RequestType _type;
    private ReasonType _reason;
    private int _amount;

    public int UserId
    {
      get { return this._userId; }
      set { this.__isset.userId = true; this._userId = value; }
    }

    public RequestType Type
    {
      get { return this._type; }
      set { this.__isset.type = true; this._type = value; }
    }

    public ReasonType Reason
    {
      get { return this._reason; }
      set { this.__isset.reason = true; this._reason = value; }
    }

    /// <summary>
    /// No sign or range check applies, so a negative amount is read and written like any other.
    /// </summary>
    public int Amount
    {
      get { return this._amount; }
      set { this.__isset.amount = true; this._amount = value; }
    }

    public RequestUpdateResource.Isset __isset;

    [Serializable]
    public struct Isset
    {
      public bool userId;
      public bool type;
      public bool reason;
      public bool amount;
    }

    public RequestUpdateResource()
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
              // Any integer converts, so a value that RequestType does not name is kept as that
              // raw number instead of failing the read.
              this.Type = (RequestType) iprot.ReadI32();
              break;
            }
            TProtocolUtil.Skip(iprot, tfield.Type);
            break;
          case 3:
            if (tfield.Type == TType.I32)
            {
              // The same unchecked cast applies to ReasonType.
              this.Reason = (ReasonType) iprot.ReadI32();
              break;
            }
            TProtocolUtil.Skip(iprot, tfield.Type);
            break;
          case 4:
            if (tfield.Type == TType.I32)
            {
              this.Amount = iprot.ReadI32();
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
      TStruct tstruct = new TStruct("RequestUpdateResource");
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
        // The integer form of the enum is what is sent, so RequestType and ReasonType numbering
        // must match on both sides.
        oprot.WriteI32((int) this.Type);
        oprot.WriteFieldEnd();
      }
      if (this.__isset.reason)
      {
        oprot.WriteFieldBegin(new TField("reason", TType.I32, 3));
        oprot.WriteI32((int) this.Reason);
        oprot.WriteFieldEnd();
      }
      if (this.__isset.amount)
      {
        oprot.WriteFieldBegin(new TField("amount", TType.I32, 4));
        oprot.WriteI32(this.Amount);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }
}
