/*
 * Wraps a single optional 32-bit UserId (field 1) as a Thrift struct. Assigning UserId raises
 * __isset.userId, which Write requires before emitting the field; without it the encoded struct
 * holds only the stop marker. Read sets the property, and so the flag, only when field 1 arrives
 * typed I32.
 */
using System;
using System.Text;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;

namespace com.lantevan.shop
{
  [Serializable]
  public class RequestOnGacha : TBase
  {
    private int _userId;

    public int UserId
    {
      get
      {
        return this._userId;
      }
      set
      {
        this.__isset.userId = true;
        this._userId = value;
      }
    }

    public RequestOnGacha.Isset __isset;

    [Serializable]
    public struct Isset
    {
      public bool userId;
    }

    public RequestOnGacha()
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
        // Any other field ID is skipped, so a sender may add fields without breaking this reader.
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
      TStruct tstruct = new TStruct("RequestOnGacha");
      oprot.WriteStructBegin(tstruct);
      TField tfield = new TField();
      if (this.__isset.userId)
      {
        tfield.Name = "userId";
        tfield.Type = TType.I32;
        tfield.ID = (short) 1;
        oprot.WriteFieldBegin(tfield);
        oprot.WriteI32(this.UserId);
        oprot.WriteFieldEnd();
      }
      // The stop marker is required for Read's loop to terminate.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString()
    {
      StringBuilder stringBuilder = new StringBuilder("RequestOnGacha(");
      stringBuilder.Append("UserId: ");
      stringBuilder.Append(this.UserId);
      stringBuilder.Append(")");
      return stringBuilder.ToString();
    }
  }
}
