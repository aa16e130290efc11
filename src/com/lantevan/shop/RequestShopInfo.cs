/*
 * Sends a shop query made of a RequestShopType value (field 1) and a 32-bit UserId (field 2). The
 * enum travels as its underlying integer: Write casts it to int and Read casts the decoded int
 * back. Setters raise __isset flags, Write emits only flagged fields, and Read skips unknown or
 * mistyped fields.
 */
using System;
using System.Text;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;

namespace com.lantevan.shop
{
  [Serializable]
  public class RequestShopInfo : TBase
  {
    private RequestShopType _requestType;
    private int _userId;

    public RequestShopType RequestType
    {
      get
      {
        return this._requestType;
      }
      set
      {
        this.__isset.requestType = true;
        this._requestType = value;
      }
    }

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

    public RequestShopInfo.Isset __isset;

    [Serializable]
    public struct Isset
    {
      public bool requestType;
      public bool userId;
    }

    public RequestShopInfo()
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
              // The cast does not check the value, so an integer with no matching RequestShopType
              // member is stored as is.
              this.RequestType = (RequestShopType) iprot.ReadI32();
              break;
            }
            TProtocolUtil.Skip(iprot, tfield.Type);
            break;
          case 2:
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
      TStruct tstruct = new TStruct("RequestShopInfo");
      oprot.WriteStructBegin(tstruct);
      TField tfield = new TField();
      // An unassigned RequestType holds the enum's zero value and is left out; one assigned
      // explicitly is sent even if it is 0.
      if (this.__isset.requestType)
      {
        tfield.Name = "requestType";
        tfield.Type = TType.I32;
        tfield.ID = (short) 1;
        oprot.WriteFieldBegin(tfield);
        oprot.WriteI32((int) this.RequestType);
        oprot.WriteFieldEnd();
      }
      if (this.__isset.userId)
      {
        tfield.Name = "userId";
        tfield.Type = TType.I32;
        tfield.ID = (short) 2;
        oprot.WriteFieldBegin(tfield);
        oprot.WriteI32(this.UserId);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString()
    {
      StringBuilder stringBuilder = new StringBuilder("RequestShopInfo(");
      stringBuilder.Append("RequestType: ");
      // Boxing the enum prints its member name, or the bare number when the value matches no
      // member.
      stringBuilder.Append((object) this.RequestType);
      stringBuilder.Append(",UserId: ");
      stringBuilder.Append(this.UserId);
      stringBuilder.Append(")");
      return stringBuilder.ToString();
    }
  }
}
