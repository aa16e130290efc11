/*
 * Encodes a purchase request as three optional 32-bit integers: UserId (ID 1), CommodityId (ID 2)
 * and Discount (ID 3). Setting a property raises its __isset flag, and Write includes a field only
 * when that flag is raised, so callers must assign every field they want sent. Read restores
 * fields by ID through the same setters, skipping unknown IDs and wrong types.
 */
using System;
using System.Text;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;

namespace com.lantevan.shop
{
  [Serializable]
  public class RequestBuyCommodity : TBase
  {
    private int _userId;
    private int _commodityId;
    private int _discount;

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

    public int CommodityId
    {
      get
      {
        return this._commodityId;
      }
      set
      {
        this.__isset.commodityId = true;
        this._commodityId = value;
      }
    }

    public int Discount
    {
      get
      {
        return this._discount;
      }
      set
      {
        this.__isset.discount = true;
        this._discount = value;
      }
    }

    /// <summary>
    /// Only the setters raise these flags; clearing one means writing to this public struct
    /// directly.
    /// </summary>
    public RequestBuyCommodity.Isset __isset;

    [Serializable]
    public struct Isset
    {
      public bool userId;
      public bool commodityId;
      public bool discount;
    }

    public RequestBuyCommodity()
    {
    }

    public void Read(TProtocol iprot)
    {
      iprot.ReadStructBegin();
      // Reads fields until the stop marker; IDs other than 1 to 3 are skipped.
      while (true)
      {
        TField tfield = iprot.ReadFieldBegin();
        if (tfield.Type == TType.Stop)
          break;
        switch (tfield.ID)
        {
          case 1:
            // A field 1 sent with any type other than I32 is skipped, leaving UserId and its flag
            // as they were.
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
              this.CommodityId = iprot.ReadI32();
              break;
            }
            TProtocolUtil.Skip(iprot, tfield.Type);
            break;
          case 3:
            if (tfield.Type == TType.I32)
            {
              this.Discount = iprot.ReadI32();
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
      TStruct tstruct = new TStruct("RequestBuyCommodity");
      oprot.WriteStructBegin(tstruct);
      TField tfield = new TField();
      // For example, an instance with only UserId = 7 assigned writes field 1 and then the stop
      // marker; CommodityId and Discount, though both read as 0, are left out.
      if (this.__isset.userId)
      {
        tfield.Name = "userId";
        tfield.Type = TType.I32;
        tfield.ID = (short) 1;
        oprot.WriteFieldBegin(tfield);
        oprot.WriteI32(this.UserId);
        oprot.WriteFieldEnd();
      }
      if (this.__isset.commodityId)
      {
        tfield.Name = "commodityId";
        tfield.Type = TType.I32;
        tfield.ID = (short) 2;
        oprot.WriteFieldBegin(tfield);
        oprot.WriteI32(this.CommodityId);
        oprot.WriteFieldEnd();
      }
      if (this.__isset.discount)
      {
        tfield.Name = "discount";
        tfield.Type = TType.I32;
        tfield.ID = (short) 3;
        oprot.WriteFieldBegin(tfield);
        oprot.WriteI32(this.Discount);
        oprot.WriteFieldEnd();
      }
      // The stop marker ends the reader's loop in Read.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString()
    {
      // Prints plain property values, so an unset field shows as 0, the same as one set to 0.
      StringBuilder stringBuilder = new StringBuilder("RequestBuyCommodity(");
      stringBuilder.Append("UserId: ");
      stringBuilder.Append(this.UserId);
      stringBuilder.Append(",CommodityId: ");
      stringBuilder.Append(this.CommodityId);
      stringBuilder.Append(",Discount: ");
      stringBuilder.Append(this.Discount);
      stringBuilder.Append(")");
      return stringBuilder.ToString();
    }
  }
}
