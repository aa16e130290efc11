/*
 * Holds two maps from a byte grade to an integer cost, one for coins and one for crystals, each
 * with a flag in __isset set by its property setter. Read builds a fresh dictionary for each map
 * field it meets, and Write sends a map only when it is both flagged and non-null. ToString prints
 * each dictionary through object formatting, not its entries.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;

namespace com.lantevan.userinfo
{
  /// <summary>
  /// Upgrade costs of one gun or device, by grade: coins and crystals.
  /// </summary>
  [Serializable]
  public class ZWeaponData : TBase
  {
    private Dictionary<byte, int> _coins;
    private Dictionary<byte, int> _crystal;

    public Dictionary<byte, int> Coins
    {
      get
      {
        return this._coins;
      }
      set
      {
        this.__isset.coins = true;
        this._coins = value;
      }
    }

    public Dictionary<byte, int> Crystal
    {
      get
      {
        return this._crystal;
      }
      set
      {
        this.__isset.crystal = true;
        this._crystal = value;
      }
    }

    public ZWeaponData.Isset __isset;

    [Serializable]
    public struct Isset
    {
      public bool coins;
      public bool crystal;
    }

    public ZWeaponData()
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
            if (tfield.Type == TType.Map)
            {
              // A fresh dictionary replaces any earlier one, so entries never merge across reads;
              // a key repeated in the stream keeps its last value because the indexer overwrites
              // instead of throwing.
              this.Coins = new Dictionary<byte, int>();
              TMap tmap = iprot.ReadMapBegin();
              // The entry count comes from the map header, so a header of 0 yields an empty,
              // non-null dictionary.
              for (int index = 0; index < tmap.Count; ++index)
              {
                byte _key = iprot.ReadByte();
                int _val = iprot.ReadI32();
                this.Coins[_key] = _val;
              }
              iprot.ReadMapEnd();
              break;
            }
            TProtocolUtil.Skip(iprot, tfield.Type);
            break;
          case 2:
            if (tfield.Type == TType.Map)
            {
              this.Crystal = new Dictionary<byte, int>();
              TMap tmap = iprot.ReadMapBegin();
              for (int index = 0; index < tmap.Count; ++index)
              {
                byte _key = iprot.ReadByte();
                int _val = iprot.ReadI32();
                this.Crystal[_key] = _val;
              }
              iprot.ReadMapEnd();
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
      TStruct tstruct = new TStruct("ZWeaponData");
      oprot.WriteStructBegin(tstruct);
      TField tfield = new TField();
      // Assigning null through the property still sets the flag, so the null check is what keeps
      // Write from touching a missing dictionary.
      if (this.Coins != null && this.__isset.coins)
      {
        tfield.Name = "coins";
        tfield.Type = TType.Map;
        tfield.ID = (short) 1;
        oprot.WriteFieldBegin(tfield);
        // The count in the header is taken from the same dictionary that is then walked, so it
        // matches the number of entries written.
        oprot.WriteMapBegin(new TMap(TType.Byte, TType.I32, this.Coins.Count));
        // Entries go out in the dictionary's enumeration order, each value looked up by its key.
        foreach (byte _iter in this.Coins.Keys)
        {
          oprot.WriteByte(_iter);
          oprot.WriteI32(this.Coins[_iter]);
        }
        oprot.WriteMapEnd();
        oprot.WriteFieldEnd();
      }
      if (this.Crystal != null && this.__isset.crystal)
      {
        tfield.Name = "crystal";
        tfield.Type = TType.Map;
        tfield.ID = (short) 2;
        oprot.WriteFieldBegin(tfield);
        oprot.WriteMapBegin(new TMap(TType.Byte, TType.I32, this.Crystal.Count));
        foreach (byte _iter in this.Crystal.Keys)
        {
          oprot.WriteByte(_iter);
          oprot.WriteI32(this.Crystal[_iter]);
        }
        oprot.WriteMapEnd();
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString()
    {
      StringBuilder stringBuilder = new StringBuilder("ZWeaponData(");
      stringBuilder.Append("Coins: ");
      // The cast appends the dictionary's own ToString, which gives its type name rather than its
      // entries; a null dictionary appends nothing.
      stringBuilder.Append((object) this.Coins);
      stringBuilder.Append(",Crystal: ");
      stringBuilder.Append((object) this.Crystal);
      stringBuilder.Append(")");
      return stringBuilder.ToString();
    }
  }
}
