/*
 * Carries a player's six resource totals as 32-bit integers, each paired with a flag in __isset
 * that its property setter turns on. Read fills the totals from a Thrift protocol stream by field
 * id 1 to 6, and Write sends back only the totals whose flag is on, so a total never assigned is
 * left out of the stream rather than sent as 0. ToString prints all six values whatever their
 * flags.
 */
using System;
using System.Text;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;

namespace com.lantevan.userinfo
{
  /// <summary>
  /// The user's resources after a server operation, as absolute values.
  /// </summary>
  [Serializable]
  public class UserStatus : TBase
  {
    /// <summary>
    /// Backing fields start at 0, so a 0 read from a property may mean "never received"; check the
    /// matching __isset flag to tell the two apart.
    /// </summary>
    private int _coins;
    private int _diamond;
    private int _upgradeStones;
    private int _tickets;
    private int _friendPoints;
    private int _warPoint;

    public int Coins
    {
      get
      {
        return this._coins;
      }
      set
      {
        // Assigning through the property, even the value 0, is what makes Write include the field;
        // storing into _coins directly would leave it out.
        this.__isset.coins = true;
        this._coins = value;
      }
    }

    public int Diamond
    {
      get
      {
        return this._diamond;
      }
      set
      {
        this.__isset.diamond = true;
        this._diamond = value;
      }
    }

    public int UpgradeStones
    {
      get
      {
        return this._upgradeStones;
      }
      set
      {
        this.__isset.upgradeStones = true;
        this._upgradeStones = value;
      }
    }

    public int Tickets
    {
      get
      {
        return this._tickets;
      }
      set
      {
        this.__isset.tickets = true;
        this._tickets = value;
      }
    }

    public int FriendPoints
    {
      get
      {
        return this._friendPoints;
      }
      set
      {
        this.__isset.friendPoints = true;
        this._friendPoints = value;
      }
    }

    public int WarPoint
    {
      get
      {
        return this._warPoint;
      }
      set
      {
        this.__isset.warPoint = true;
        this._warPoint = value;
      }
    }

    /// <summary>
    /// A public value-type field, so statements such as __isset.coins = false change this object's
    /// flags in place and can drop a total from the next Write.
    /// </summary>
    public UserStatus.Isset __isset;

    [Serializable]
    public struct Isset
    {
      public bool coins;
      public bool diamond;
      public bool upgradeStones;
      public bool tickets;
      public bool friendPoints;
      public bool warPoint;
    }

    public UserStatus()
    {
    }

    public void Read(TProtocol iprot)
    {
      iprot.ReadStructBegin();
      // Fields may arrive in any order; the loop ends only at the Stop marker that Write emits
      // last.
      while (true)
      {
        // Read never clears earlier values or flags, so a total missing from this stream keeps
        // what it held before.
        TField tfield = iprot.ReadFieldBegin();
        if (tfield.Type == TType.Stop)
          break;
        // The field id picks the target. A known id carrying a type other than I32 is skipped, not
        // read, so the stream stays aligned for the next field.
        switch (tfield.ID)
        {
          case 1:
            if (tfield.Type == TType.I32)
            {
              this.Coins = iprot.ReadI32();
              break;
            }
            TProtocolUtil.Skip(iprot, tfield.Type);
            break;
          case 2:
            if (tfield.Type == TType.I32)
            {
              this.Diamond = iprot.ReadI32();
              break;
            }
            TProtocolUtil.Skip(iprot, tfield.Type);
            break;
          case 3:
            if (tfield.Type == TType.I32)
            {
              this.UpgradeStones = iprot.ReadI32();
              break;
            }
            TProtocolUtil.Skip(iprot, tfield.Type);
            break;
          case 4:
            if (tfield.Type == TType.I32)
            {
              this.Tickets = iprot.ReadI32();
              break;
            }
            TProtocolUtil.Skip(iprot, tfield.Type);
            break;
          case 5:
            if (tfield.Type == TType.I32)
            {
              this.FriendPoints = iprot.ReadI32();
              break;
            }
            TProtocolUtil.Skip(iprot, tfield.Type);
            break;
          case 6:
            if (tfield.Type == TType.I32)
            {
              this.WarPoint = iprot.ReadI32();
              break;
            }
            TProtocolUtil.Skip(iprot, tfield.Type);
            break;
          // Ids outside 1 to 6 are skipped whole, so a stream with extra fields still parses.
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
      TStruct tstruct = new TStruct("UserStatus");
      oprot.WriteStructBegin(tstruct);
      // One TField is reused for every field; each block sets its Name, Type and ID before
      // WriteFieldBegin.
      TField tfield = new TField();
      // Example: a new UserStatus with only Coins = 500 assigned writes field id 1 with 500, then
      // the stop marker and nothing else.
      if (this.__isset.coins)
      {
        tfield.Name = "coins";
        tfield.Type = TType.I32;
        tfield.ID = (short) 1;
        oprot.WriteFieldBegin(tfield);
        oprot.WriteI32(this.Coins);
        oprot.WriteFieldEnd();
      }
      if (this.__isset.diamond)
      {
        tfield.Name = "diamond";
        tfield.Type = TType.I32;
        tfield.ID = (short) 2;
        oprot.WriteFieldBegin(tfield);
        oprot.WriteI32(this.Diamond);
        oprot.WriteFieldEnd();
      }
      if (this.__isset.upgradeStones)
      {
        tfield.Name = "upgradeStones";
        tfield.Type = TType.I32;
        tfield.ID = (short) 3;
        oprot.WriteFieldBegin(tfield);
        oprot.WriteI32(this.UpgradeStones);
        oprot.WriteFieldEnd();
      }
      if (this.__isset.tickets)
      {
        tfield.Name = "tickets";
        tfield.Type = TType.I32;
        tfield.ID = (short) 4;
        oprot.WriteFieldBegin(tfield);
        oprot.WriteI32(this.Tickets);
        oprot.WriteFieldEnd();
      }
      if (this.__isset.friendPoints)
      {
        tfield.Name = "friendPoints";
        tfield.Type = TType.I32;
        tfield.ID = (short) 5;
        oprot.WriteFieldBegin(tfield);
        oprot.WriteI32(this.FriendPoints);
        oprot.WriteFieldEnd();
      }
      if (this.__isset.warPoint)
      {
        tfield.Name = "warPoint";
        tfield.Type = TType.I32;
        tfield.ID = (short) 6;
        oprot.WriteFieldBegin(tfield);
        oprot.WriteI32(this.WarPoint);
        oprot.WriteFieldEnd();
      }
      // Without this marker the reader's loop would run past the end of the struct.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Unset totals print as 0, the same as totals set to 0.
    /// </summary>
    public override string ToString()
    {
      StringBuilder stringBuilder = new StringBuilder("UserStatus(");
      stringBuilder.Append("Coins: ");
      stringBuilder.Append(this.Coins);
      stringBuilder.Append(",Diamond: ");
      stringBuilder.Append(this.Diamond);
      stringBuilder.Append(",UpgradeStones: ");
      stringBuilder.Append(this.UpgradeStones);
      stringBuilder.Append(",Tickets: ");
      stringBuilder.Append(this.Tickets);
      stringBuilder.Append(",FriendPoints: ");
      stringBuilder.Append(this.FriendPoints);
      stringBuilder.Append(",WarPoint: ");
      stringBuilder.Append(this.WarPoint);
      stringBuilder.Append(")");
      return stringBuilder.ToString();
    }
  }
}
