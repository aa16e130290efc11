/*
 * Reply to a draw, as a Thrift struct of six optional fields, one of them a nested Commodity.
 * Setters flag each field, and Write emits the flagged fields in id order, writing the Commodity
 * inline through its own Write. Read rebuilds that nested value with Commodity.Read before storing
 * it. The other five fields read as false or 0 when absent.
 */
using System;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;

namespace com.lantevan.shop
{
  /// <summary>
  /// The gacha draw: the reward, its card index and the tickets and draws left.
  /// </summary>
  [Serializable]
  public class RspOnGacha : TBase
  {
    private bool _result;
    /// <summary>
    /// A reference field: it stays null unless field 2 is read or Reward is assigned.
    /// </summary>
    private Commodity _reward;
    private int _index;
    /// <summary>
    /// Carried as field 4, separate from the GunUid field inside Reward. Nothing in this class
    /// keeps the two in step.
    /// </summary>
    private int _gunUuid;
    private int _tickets;
    private int _leftCount;

    public bool Result
    {
      get { return this._result; }
      set { this.__isset.result = true; this._result = value; }
    }

    public Commodity Reward
    {
      get { return this._reward; }
      // Assigning null still sets the flag. Write also checks for null, so the field is then left
      // out.
      set { this.__isset.reward = true; this._reward = value; }
    }

    public int Index
    {
      get { return this._index; }
      set { this.__isset.index = true; this._index = value; }
    }

    public int GunUuid
    {
      get { return this._gunUuid; }
      set { this.__isset.gunUuid = true; this._gunUuid = value; }
    }

    public int Tickets
    {
      get { return this._tickets; }
      set { this.__isset.tickets = true; this._tickets = value; }
    }

    public int LeftCount
    {
      get { return this._leftCount; }
      set { this.__isset.leftCount = true; this._leftCount = value; }
    }

    public RspOnGacha.Isset __isset;

    [Serializable]
    public struct Isset
    {
      public bool result;
      public bool reward;
      public bool index;
      public bool gunUuid;
      public bool tickets;
      public bool leftCount;
    }

    public RspOnGacha()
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
            if (tfield.Type == TType.Bool)
            {
              this.Result = iprot.ReadBool();
              break;
            }
            TProtocolUtil.Skip(iprot, tfield.Type);
            break;
          case 2:
            // A new Commodity is built for each field 2 met, so a repeated field replaces the
            // earlier reward instead of merging into it. Commodity.Read consumes the nested fields
            // up to their stop marker and struct end before this loop resumes.
            if (tfield.Type == TType.Struct)
            {
              Commodity _elem1 = new Commodity();
              _elem1.Read(iprot);
              this.Reward = _elem1;
              break;
            }
            TProtocolUtil.Skip(iprot, tfield.Type);
            break;
          case 3:
            if (tfield.Type == TType.I32)
            {
              this.Index = iprot.ReadI32();
              break;
            }
            TProtocolUtil.Skip(iprot, tfield.Type);
            break;
          case 4:
            if (tfield.Type == TType.I32)
            {
              this.GunUuid = iprot.ReadI32();
              break;
            }
            TProtocolUtil.Skip(iprot, tfield.Type);
            break;
          case 5:
            if (tfield.Type == TType.I32)
            {
              this.Tickets = iprot.ReadI32();
              break;
            }
            TProtocolUtil.Skip(iprot, tfield.Type);
            break;
          case 6:
            if (tfield.Type == TType.I32)
            {
              this.LeftCount = iprot.ReadI32();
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
      TStruct tstruct = new TStruct("RspOnGacha");
      oprot.WriteStructBegin(tstruct);
      if (this.__isset.result)
      {
        oprot.WriteFieldBegin(new TField("result", TType.Bool, 1));
        oprot.WriteBool(this.Result);
        oprot.WriteFieldEnd();
      }
      // Both conditions must hold. A Reward set to null keeps its flag but is skipped here instead
      // of being dereferenced.
      if (this.Reward != null && this.__isset.reward)
      {
        oprot.WriteFieldBegin(new TField("reward", TType.Struct, 2));
        // The nested Commodity writes its own struct frame and stop marker between this field's
        // begin and end.
        this.Reward.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (this.__isset.index)
      {
        oprot.WriteFieldBegin(new TField("index", TType.I32, 3));
        oprot.WriteI32(this.Index);
        oprot.WriteFieldEnd();
      }
      if (this.__isset.gunUuid)
      {
        oprot.WriteFieldBegin(new TField("gunUuid", TType.I32, 4));
        oprot.WriteI32(this.GunUuid);
        oprot.WriteFieldEnd();
      }
      if (this.__isset.tickets)
      {
        oprot.WriteFieldBegin(new TField("tickets", TType.I32, 5));
        oprot.WriteI32(this.Tickets);
        oprot.WriteFieldEnd();
      }
      // The order of these blocks fixes the order on the wire (ids 1 to 6), although Read accepts
      // the fields in any order.
      if (this.__isset.leftCount)
      {
        oprot.WriteFieldBegin(new TField("leftCount", TType.I32, 6));
        oprot.WriteI32(this.LeftCount);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }
}
