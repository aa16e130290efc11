/*
 * Answers a shop query with a RequestShopType value (field 1) and up to three nested structs:
 * ShopInformation (field 2), GachaInformation (field 3) and DiamondsInfo (field 4). Each nested
 * part is optional on its own: Write emits one only when it is non-null and its __isset flag is
 * raised. Read builds a fresh instance for each nested field it finds and hands the protocol to
 * that type's Read. ToString calls each part's ToString and prints <null> for absent ones.
 */
using System;
using System.Text;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;

namespace com.lantevan.shop
{
  [Serializable]
  public class ResponseShopInfo : TBase
  {
    private RequestShopType _requestType;
    private ShopInformation _shopInfo;
    private GachaInformation _gachaInfo;
    private DiamondsInfo _diamondsInfo;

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

    public ShopInformation ShopInfo
    {
      get
      {
        return this._shopInfo;
      }
      set
      {
        this.__isset.shopInfo = true;
        this._shopInfo = value;
      }
    }

    public GachaInformation GachaInfo
    {
      get
      {
        return this._gachaInfo;
      }
      set
      {
        this.__isset.gachaInfo = true;
        this._gachaInfo = value;
      }
    }

    public DiamondsInfo DiamondsInfo
    {
      get
      {
        return this._diamondsInfo;
      }
      set
      {
        this.__isset.diamondsInfo = true;
        this._diamondsInfo = value;
      }
    }

    /// <summary>
    /// One flag per field, raised only by the setters and checked by Write.
    /// </summary>
    public ResponseShopInfo.Isset __isset;

    [Serializable]
    public struct Isset
    {
      public bool requestType;
      public bool shopInfo;
      public bool gachaInfo;
      public bool diamondsInfo;
    }

    public ResponseShopInfo()
    {
    }

    public void Read(TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        // Fields are matched by ID, not order; unknown IDs and mismatched types are skipped whole,
        // including any nested struct they contain.
        TField tfield = iprot.ReadFieldBegin();
        if (tfield.Type == TType.Stop)
          break;
        switch (tfield.ID)
        {
          case 1:
            if (tfield.Type == TType.I32)
            {
              // The int is cast without a range check, so values with no RequestShopType member
              // are kept as they arrive.
              this.RequestType = (RequestShopType) iprot.ReadI32();
              break;
            }
            TProtocolUtil.Skip(iprot, tfield.Type);
            break;
          case 2:
            if (tfield.Type == TType.Struct)
            {
              // The nested Read consumes that struct's fields up to its own stop marker, leaving
              // the stream at this struct's next field header.
              this.ShopInfo = new ShopInformation();
              this.ShopInfo.Read(iprot);
              break;
            }
            TProtocolUtil.Skip(iprot, tfield.Type);
            break;
          case 3:
            if (tfield.Type == TType.Struct)
            {
              this.GachaInfo = new GachaInformation();
              this.GachaInfo.Read(iprot);
              break;
            }
            TProtocolUtil.Skip(iprot, tfield.Type);
            break;
          case 4:
            if (tfield.Type == TType.Struct)
            {
              this.DiamondsInfo = new DiamondsInfo();
              this.DiamondsInfo.Read(iprot);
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
      TStruct tstruct = new TStruct("ResponseShopInfo");
      oprot.WriteStructBegin(tstruct);
      TField tfield = new TField();
      // Example: a response with RequestType and GachaInfo assigned and the other two untouched
      // writes field 1, then field 3, then the stop marker.
      if (this.__isset.requestType)
      {
        tfield.Name = "requestType";
        tfield.Type = TType.I32;
        tfield.ID = (short) 1;
        oprot.WriteFieldBegin(tfield);
        oprot.WriteI32((int) this.RequestType);
        oprot.WriteFieldEnd();
      }
      if (this.ShopInfo != null && this.__isset.shopInfo)
      {
        tfield.Name = "shopInfo";
        tfield.Type = TType.Struct;
        tfield.ID = (short) 2;
        oprot.WriteFieldBegin(tfield);
        // The nested Write emits its own framing and stop marker, so the outer field end follows
        // directly.
        this.ShopInfo.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (this.GachaInfo != null && this.__isset.gachaInfo)
      {
        tfield.Name = "gachaInfo";
        tfield.Type = TType.Struct;
        tfield.ID = (short) 3;
        oprot.WriteFieldBegin(tfield);
        this.GachaInfo.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (this.DiamondsInfo != null && this.__isset.diamondsInfo)
      {
        tfield.Name = "diamondsInfo";
        tfield.Type = TType.Struct;
        tfield.ID = (short) 4;
        oprot.WriteFieldBegin(tfield);
        this.DiamondsInfo.Write(oprot);
        oprot.WriteFieldEnd();
      }
      // This outer stop marker comes only after every present nested part, ending the loop in
      // Read.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString()
    {
      StringBuilder stringBuilder = new StringBuilder("ResponseShopInfo(");
      stringBuilder.Append("RequestType: ");
      stringBuilder.Append((object) this.RequestType);
      stringBuilder.Append(",ShopInfo: ");
      stringBuilder.Append(this.ShopInfo == null ? (object) "<null>" : (object) this.ShopInfo.ToString());
      stringBuilder.Append(",GachaInfo: ");
      stringBuilder.Append(this.GachaInfo == null ? (object) "<null>" : (object) this.GachaInfo.ToString());
      stringBuilder.Append(",DiamondsInfo: ");
      stringBuilder.Append(this.DiamondsInfo == null ? (object) "<null>" : (object) this.DiamondsInfo.ToString());
      stringBuilder.Append(")");
      return stringBuilder.ToString();
    }
  }
}
