/*
 * Holds a list of Commodity entries and a refresh countdown as a Thrift struct. The list travels
 * as field 1, a Thrift list of Struct elements, each encoded by Commodity.Write and decoded by
 * Commodity.Read. The countdown is the I32 field 2. Setters flag fields, and Write sends only
 * flagged ones; the list is sent only when it is also non-null.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;

namespace com.lantevan.shop
{
  /// <summary>
  /// The shop section of ResponseShopInfo: the goods on sale and the seconds until the next refresh.
  /// </summary>
  [Serializable]
  public class ShopInformation : TBase
  {
    private List<Commodity> _commodityList;
    private int _refreshTimeLeft;

    public List<Commodity> CommodityList
    {
      get
      {
        return this._commodityList;
      }
      set
      {
        this.__isset.commodityList = true;
        this._commodityList = value;
      }
    }

    public int RefreshTimeLeft
    {
      get
      {
        return this._refreshTimeLeft;
      }
      set
      {
        this.__isset.refreshTimeLeft = true;
        this._refreshTimeLeft = value;
      }
    }

    public ShopInformation.Isset __isset;

    [Serializable]
    public struct Isset
    {
      public bool commodityList;
      public bool refreshTimeLeft;
    }

    public ShopInformation()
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
            if (tfield.Type == TType.List)
            {
              // The property is replaced by a new empty list before any element is read. A
              // repeated field 1 therefore discards the earlier list, and an exception part-way
              // through leaves the elements read so far in place.
              this.CommodityList = new List<Commodity>();
              TList tlist = iprot.ReadListBegin();
              // Runs for the count in the list header. A count of 0 yields an empty List rather
              // than null, and the field is still flagged.
              for (int index = 0; index < tlist.Count; ++index)
              {
                Commodity _elem = new Commodity();
                _elem.Read(iprot);
                this.CommodityList.Add(_elem);
              }
              iprot.ReadListEnd();
              break;
            }
            TProtocolUtil.Skip(iprot, tfield.Type);
            break;
          case 2:
            if (tfield.Type == TType.I32)
            {
              this.RefreshTimeLeft = iprot.ReadI32();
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
      TStruct tstruct = new TStruct("ShopInformation");
      oprot.WriteStructBegin(tstruct);
      TField tfield = new TField();
      if (this.CommodityList != null && this.__isset.commodityList)
      {
        tfield.Name = "commodityList";
        tfield.Type = TType.List;
        tfield.ID = (short) 1;
        oprot.WriteFieldBegin(tfield);
        // The header count is taken from CommodityList.Count at this point, and the loop then
        // writes exactly those elements. The list must not change while Write runs, or the header
        // and the body disagree.
        oprot.WriteListBegin(new TList(TType.Struct, this.CommodityList.Count));
        foreach (Commodity _iter in this.CommodityList)
          _iter.Write(oprot);
        oprot.WriteListEnd();
        oprot.WriteFieldEnd();
      }
      if (this.__isset.refreshTimeLeft)
      {
        tfield.Name = "refreshTimeLeft";
        tfield.Type = TType.I32;
        tfield.ID = (short) 2;
        oprot.WriteFieldBegin(tfield);
        oprot.WriteI32(this.RefreshTimeLeft);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString()
    {
      StringBuilder stringBuilder = new StringBuilder("ShopInformation(");
      stringBuilder.Append("CommodityList: ");
      // Append(object) uses the list's own ToString, so the Commodity entries themselves are not
      // printed here.
      stringBuilder.Append((object) this.CommodityList);
      stringBuilder.Append(",RefreshTimeLeft: ");
      stringBuilder.Append(this.RefreshTimeLeft);
      stringBuilder.Append(")");
      return stringBuilder.ToString();
    }
  }
}
