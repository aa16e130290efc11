/*
 * Holds three optional gacha fields: a list of Commodity structs (ID 1), a byte count (ID 2) and a
 * bool (ID 3). Each property setter raises its own __isset flag, Write emits only flagged fields,
 * and Read restores them by field ID. For the list, each Commodity reads or writes its own nested
 * struct on the same protocol. Write always sends fields in ID order, but Read accepts them in any
 * order.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;

namespace com.lantevan.shop
{
  [Serializable]
  public class GachaInformation : TBase
  {
    private List<Commodity> _rewards;
    private byte _leftCount;
    private bool _hasFree;

    public List<Commodity> Rewards
    {
      get
      {
        return this._rewards;
      }
      set
      {
        this.__isset.rewards = true;
        this._rewards = value;
      }
    }

    public byte LeftCount
    {
      get
      {
        return this._leftCount;
      }
      set
      {
        this.__isset.leftCount = true;
        this._leftCount = value;
      }
    }

    public bool HasFree
    {
      get
      {
        return this._hasFree;
      }
      set
      {
        this.__isset.hasFree = true;
        this._hasFree = value;
      }
    }

    /// <summary>
    /// Presence flags raised only by the setters; Write checks them to decide which fields to send.
    /// </summary>
    public GachaInformation.Isset __isset;

    [Serializable]
    public struct Isset
    {
      public bool rewards;
      public bool leftCount;
      public bool hasFree;
    }

    public GachaInformation()
    {
    }

    public void Read(TProtocol iprot)
    {
      // Fields absent from the stream keep whatever value and flag the instance already had, so a
      // reused instance can carry stale fields into its next Write.
      iprot.ReadStructBegin();
      while (true)
      {
        // Reads until the stop marker; an unknown ID, or a known ID arriving with the wrong wire
        // type, is skipped whole rather than failing.
        TField tfield = iprot.ReadFieldBegin();
        if (tfield.Type == TType.Stop)
          break;
        switch (tfield.ID)
        {
          case 1:
            if (tfield.Type == TType.List)
            {
              // A fresh list is made on each read, so a repeated field 1 keeps only the last list;
              // each element is a new Commodity that consumes its own nested struct.
              this.Rewards = new List<Commodity>();
              TList tlist = iprot.ReadListBegin();
              for (int index = 0; index < tlist.Count; ++index)
              {
                Commodity _elem4 = new Commodity();
                _elem4.Read(iprot);
                this.Rewards.Add(_elem4);
              }
              iprot.ReadListEnd();
              break;
            }
            TProtocolUtil.Skip(iprot, tfield.Type);
            break;
          case 2:
            if (tfield.Type == TType.Byte)
            {
              this.LeftCount = iprot.ReadByte();
              break;
            }
            TProtocolUtil.Skip(iprot, tfield.Type);
            break;
          case 3:
            if (tfield.Type == TType.Bool)
            {
              this.HasFree = iprot.ReadBool();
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
      TStruct tstruct = new TStruct("GachaInformation");
      oprot.WriteStructBegin(tstruct);
      TField tfield = new TField();
      // A null list still counts as set once assigned, so both checks are needed before iterating
      // it.
      if (this.Rewards != null && this.__isset.rewards)
      {
        tfield.Name = "rewards";
        tfield.Type = TType.List;
        tfield.ID = (short) 1;
        oprot.WriteFieldBegin(tfield);
        // The header records element type and count, e.g. three rewards write a header of (Struct,
        // 3) followed by three nested structs.
        oprot.WriteListBegin(new TList(TType.Struct, this.Rewards.Count));
        foreach (Commodity commodity in this.Rewards)
          commodity.Write(oprot);
        oprot.WriteListEnd();
        oprot.WriteFieldEnd();
      }
      // Value fields need only the flag: LeftCount assigned 0 is still written, while an
      // unassigned LeftCount is omitted though it also reads as 0.
      if (this.__isset.leftCount)
      {
        tfield.Name = "leftCount";
        tfield.Type = TType.Byte;
        tfield.ID = (short) 2;
        oprot.WriteFieldBegin(tfield);
        oprot.WriteByte(this.LeftCount);
        oprot.WriteFieldEnd();
      }
      if (this.__isset.hasFree)
      {
        tfield.Name = "hasFree";
        tfield.Type = TType.Bool;
        tfield.ID = (short) 3;
        oprot.WriteFieldBegin(tfield);
        oprot.WriteBool(this.HasFree);
        oprot.WriteFieldEnd();
      }
      // Ends this struct so the reader's loop, or an enclosing struct's Read, stops here.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString()
    {
      StringBuilder stringBuilder = new StringBuilder("GachaInformation(");
      stringBuilder.Append("Rewards: ");
      stringBuilder.Append((object) this.Rewards);
      stringBuilder.Append(",LeftCount: ");
      stringBuilder.Append(this.LeftCount);
      stringBuilder.Append(",HasFree: ");
      stringBuilder.Append(this.HasFree);
      stringBuilder.Append(")");
      return stringBuilder.ToString();
    }
  }
}
