/*
 * Moves one shop or draw entry, a Thrift struct of ten optional fields, to and from a TProtocol
 * stream. Each property setter records in __isset that its field was given. Write emits only the
 * flagged fields, in ascending id order, and ends with a stop marker. Read walks the stream field
 * by field and assigns through the same setters, so every decoded field ends up flagged. A value
 * read and then written again therefore keeps the same set of present fields. ToString ignores the
 * flags.
 */
using System;
using System.Text;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;

namespace com.lantevan.shop
{
  /// <summary>
  /// One good offered by the shop or the lucky draw. For a gun, SubId is the gun id and Amount its
  /// quality; Discount is a factor on Price (1 = full price).
  /// </summary>
  [Serializable]
  public class Commodity : TBase
  {
    private int _id;
    private int _subId;
    /// <summary>
    /// Travels as its int value in field 3. Read casts whatever int arrives, so a number with no
    /// named CommodityType member is stored as is rather than rejected. For example, a wire value
    /// of 7 becomes (CommodityType)7 even if no member has that value.
    /// </summary>
    private CommodityType _commodityType;
    private int _amount;
    /// <summary>
    /// Uses the same int round trip as CommodityType, on field 5, with the same unchecked cast in
    /// Read.
    /// </summary>
    private CostType _costType;
    private int _price;
    /// <summary>
    /// The only double in the struct, carried as field 7 with wire type Double. A field 7 that
    /// arrives with any other wire type is skipped, and the discount keeps its previous value.
    /// </summary>
    private double _discount;
    /// <summary>
    /// IsRecommend and SoldOut are fields 8 and 9, the two Bool fields. Both read as false when
    /// absent, so check their flags to tell "absent" from "false".
    /// </summary>
    private bool _isRecommend;
    private bool _soldOut;
    /// <summary>
    /// Unique id of the gun this good gave, when it is one; 0 otherwise.
    /// </summary>
    private int _gunUid;

    public int Id
    {
      get
      {
        return this._id;
      }
      set
      {
        // Setting any value, 0 included, marks the field present, so Write will send it. Only
        // assigning __isset.id = false directly drops it from the output again.
        this.__isset.id = true;
        this._id = value;
      }
    }

    public int SubId
    {
      get
      {
        return this._subId;
      }
      set
      {
        this.__isset.subId = true;
        this._subId = value;
      }
    }

    public CommodityType CommodityType
    {
      get
      {
        return this._commodityType;
      }
      set
      {
        this.__isset.commodityType = true;
        this._commodityType = value;
      }
    }

    public int Amount
    {
      get
      {
        return this._amount;
      }
      set
      {
        this.__isset.amount = true;
        this._amount = value;
      }
    }

    public CostType CostType
    {
      get
      {
        return this._costType;
      }
      set
      {
        this.__isset.costType = true;
        this._costType = value;
      }
    }

    public int Price
    {
      get
      {
        return this._price;
      }
      set
      {
        this.__isset.price = true;
        this._price = value;
      }
    }

    public double Discount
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

    public bool IsRecommend
    {
      get
      {
        return this._isRecommend;
      }
      set
      {
        this.__isset.isRecommend = true;
        this._isRecommend = value;
      }
    }

    public bool SoldOut
    {
      get
      {
        return this._soldOut;
      }
      set
      {
        this.__isset.soldOut = true;
        this._soldOut = value;
      }
    }

    public int GunUid
    {
      get
      {
        return this._gunUid;
      }
      set
      {
        this.__isset.gunUid = true;
        this._gunUid = value;
      }
    }

    /// <summary>
    /// A public value type. A new Commodity starts with every flag false, and callers can clear a
    /// flag here to keep a value out of Write without changing the value itself.
    /// </summary>
    public Commodity.Isset __isset;

    [Serializable]
    public struct Isset
    {
      public bool id;
      public bool subId;
      public bool commodityType;
      public bool amount;
      public bool costType;
      public bool price;
      public bool discount;
      public bool isRecommend;
      public bool soldOut;
      public bool gunUid;
    }

    /// <summary>
    /// Leaves every field at its default and every flag false. Write on a fresh instance emits only
    /// the struct frame and the stop marker.
    /// </summary>
    public Commodity()
    {
    }

    /// <summary>
    /// Loops until the Stop field rather than for a fixed count, so fields may come in any order
    /// and a repeated id overwrites the earlier value. Read does not reset the object first. On a
    /// reused instance, fields absent from the new stream keep their old values and flags.
    /// </summary>
    public void Read(TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        TField tfield = iprot.ReadFieldBegin();
        // The stop marker ends the loop before ReadFieldEnd is called. It matches the
        // WriteFieldStop that Write emits after the last field.
        if (tfield.Type == TType.Stop)
          break;
        switch (tfield.ID)
        {
          case 1:
            // The wire type must match as well as the id. For example, if field 1 arrives as a
            // String it is skipped whole, and Id keeps its previous value and flag.
            if (tfield.Type == TType.I32)
            {
              this.Id = iprot.ReadI32();
              break;
            }
            TProtocolUtil.Skip(iprot, tfield.Type);
            break;
          case 2:
            if (tfield.Type == TType.I32)
            {
              this.SubId = iprot.ReadI32();
              break;
            }
            TProtocolUtil.Skip(iprot, tfield.Type);
            break;
          case 3:
            if (tfield.Type == TType.I32)
            {
              this.CommodityType = (CommodityType) iprot.ReadI32();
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
          case 5:
            if (tfield.Type == TType.I32)
            {
              this.CostType = (CostType) iprot.ReadI32();
              break;
            }
            TProtocolUtil.Skip(iprot, tfield.Type);
            break;
          case 6:
            if (tfield.Type == TType.I32)
            {
              this.Price = iprot.ReadI32();
              break;
            }
            TProtocolUtil.Skip(iprot, tfield.Type);
            break;
          case 7:
            if (tfield.Type == TType.Double)
            {
              this.Discount = iprot.ReadDouble();
              break;
            }
            TProtocolUtil.Skip(iprot, tfield.Type);
            break;
          case 8:
            if (tfield.Type == TType.Bool)
            {
              this.IsRecommend = iprot.ReadBool();
              break;
            }
            TProtocolUtil.Skip(iprot, tfield.Type);
            break;
          case 9:
            if (tfield.Type == TType.Bool)
            {
              this.SoldOut = iprot.ReadBool();
              break;
            }
            TProtocolUtil.Skip(iprot, tfield.Type);
            break;
          case 10:
            if (tfield.Type == TType.I32)
            {
              this.GunUid = iprot.ReadI32();
              break;
            }
            TProtocolUtil.Skip(iprot, tfield.Type);
            break;
          // Ids outside 1 to 10 are skipped, so a stream carrying extra fields still parses and
          // those fields are dropped.
          default:
            TProtocolUtil.Skip(iprot, tfield.Type);
            break;
        }
        // Called for every field, including skipped ones, to keep the protocol's per-field framing
        // balanced.
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(TProtocol oprot)
    {
      TStruct tstruct = new TStruct("Commodity");
      oprot.WriteStructBegin(tstruct);
      // One TField is reused for every field. Each block sets Name, Type and ID before
      // WriteFieldBegin, so a block that left one of them out would send the previous field's
      // value.
      TField tfield = new TField();
      // Example: with only Id = 5 and Price = 100 assigned, the output holds field 1 (I32 5),
      // field 6 (I32 100) and the stop marker. Reading it back flags only id and price.
      if (this.__isset.id)
      {
        tfield.Name = "id";
        tfield.Type = TType.I32;
        tfield.ID = (short) 1;
        oprot.WriteFieldBegin(tfield);
        oprot.WriteI32(this.Id);
        oprot.WriteFieldEnd();
      }
      if (this.__isset.subId)
      {
        tfield.Name = "subId";
        tfield.Type = TType.I32;
        tfield.ID = (short) 2;
        oprot.WriteFieldBegin(tfield);
        oprot.WriteI32(this.SubId);
        oprot.WriteFieldEnd();
      }
      if (this.__isset.commodityType)
      {
        tfield.Name = "commodityType";
        tfield.Type = TType.I32;
        tfield.ID = (short) 3;
        oprot.WriteFieldBegin(tfield);
        // Enum values go out as their underlying int, the inverse of the cast in Read.
        oprot.WriteI32((int) this.CommodityType);
        oprot.WriteFieldEnd();
      }
      if (this.__isset.amount)
      {
        tfield.Name = "amount";
        tfield.Type = TType.I32;
        tfield.ID = (short) 4;
        oprot.WriteFieldBegin(tfield);
        oprot.WriteI32(this.Amount);
        oprot.WriteFieldEnd();
      }
      if (this.__isset.costType)
      {
        tfield.Name = "costType";
        tfield.Type = TType.I32;
        tfield.ID = (short) 5;
        oprot.WriteFieldBegin(tfield);
        oprot.WriteI32((int) this.CostType);
        oprot.WriteFieldEnd();
      }
      if (this.__isset.price)
      {
        tfield.Name = "price";
        tfield.Type = TType.I32;
        tfield.ID = (short) 6;
        oprot.WriteFieldBegin(tfield);
        oprot.WriteI32(this.Price);
        oprot.WriteFieldEnd();
      }
      if (this.__isset.discount)
      {
        tfield.Name = "discount";
        tfield.Type = TType.Double;
        tfield.ID = (short) 7;
        oprot.WriteFieldBegin(tfield);
        oprot.WriteDouble(this.Discount);
        oprot.WriteFieldEnd();
      }
      if (this.__isset.isRecommend)
      {
        tfield.Name = "isRecommend";
        tfield.Type = TType.Bool;
        tfield.ID = (short) 8;
        oprot.WriteFieldBegin(tfield);
        oprot.WriteBool(this.IsRecommend);
        oprot.WriteFieldEnd();
      }
      if (this.__isset.soldOut)
      {
        tfield.Name = "soldOut";
        tfield.Type = TType.Bool;
        tfield.ID = (short) 9;
        oprot.WriteFieldBegin(tfield);
        oprot.WriteBool(this.SoldOut);
        oprot.WriteFieldEnd();
      }
      if (this.__isset.gunUid)
      {
        tfield.Name = "gunUid";
        tfield.Type = TType.I32;
        tfield.ID = (short) 10;
        oprot.WriteFieldBegin(tfield);
        oprot.WriteI32(this.GunUid);
        oprot.WriteFieldEnd();
      }
      // This marker is what ends the Read loop on the receiving side. Without it a reader would
      // keep taking the following bytes as more fields.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Prints all ten properties in field order whatever the __isset flags say, so an unset field
    /// cannot be told from one set to its default. Enum values print by member name, or as a number
    /// when no member matches.
    /// </summary>
    public override string ToString()
    {
      StringBuilder stringBuilder = new StringBuilder("Commodity(");
      stringBuilder.Append("Id: ");
      stringBuilder.Append(this.Id);
      stringBuilder.Append(",SubId: ");
      stringBuilder.Append(this.SubId);
      stringBuilder.Append(",CommodityType: ");
      stringBuilder.Append((object) this.CommodityType);
      stringBuilder.Append(",Amount: ");
      stringBuilder.Append(this.Amount);
      stringBuilder.Append(",CostType: ");
      stringBuilder.Append((object) this.CostType);
      stringBuilder.Append(",Price: ");
      stringBuilder.Append(this.Price);
      stringBuilder.Append(",Discount: ");
      stringBuilder.Append(this.Discount);
      stringBuilder.Append(",IsRecommend: ");
      stringBuilder.Append(this.IsRecommend);
      stringBuilder.Append(",SoldOut: ");
      stringBuilder.Append(this.SoldOut);
      stringBuilder.Append(",GunUid: ");
      stringBuilder.Append(this.GunUid);
      stringBuilder.Append(")");
      return stringBuilder.ToString();
    }
  }
}
