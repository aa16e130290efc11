/*
 * Moves one daily task over Thrift as eight fields with IDs 1 to 8: an I16 task ID, a TaskType
 * enum sent as I32, four I32 settings and counters, a reward flag and a reward level. Every setter
 * marks its field in __isset. Write emits the marked fields in ID order through a single reused
 * TField, and Read loops by ID until Stop, skipping unknown IDs or mismatched wire types. ToString
 * prints all eight properties, set or not.
 */
using System;
using System.Text;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;

namespace com.lantevan.logon
{
  /// <summary>
  /// One daily task: its kind and target, progress toward TargetValue, and whether its reward was
  /// collected.
  /// </summary>
  [Serializable]
  public class DailyTask : TBase
  {
    /// <summary>
    /// Sent as I16, not I32; a field 1 arriving with any other wire type is skipped.
    /// </summary>
    private short _taskID;
    /// <summary>
    /// Sent as the enum's int value; Read casts whatever int arrives.
    /// </summary>
    private TaskType _type;
    /// <summary>
    /// For Kill tasks: 0 kills by weapon, 1 kills other than flies, else flies only.
    /// </summary>
    private int _target;
    /// <summary>
    /// 0 means any weapon, 1 to 4 a gun slot.
    /// </summary>
    private int _gunType;
    /// <summary>
    /// Progress counter; this class neither compares it with TargetValue nor caps it.
    /// </summary>
    private int _currValue;
    private int _targetValue;
    /// <summary>
    /// Once assigned, false is sent too, since the flag rather than the value decides whether Write
    /// includes it.
    /// </summary>
    private bool _gotRewards;
    private int _rewardLevel;

    public short TaskID
    {
      get
      {
        return this._taskID;
      }
      set
      {
        this.__isset.taskID = true;
        this._taskID = value;
      }
    }

    /// <summary>
    /// The enum's default is its 0 value, which Write sends only after the property has been
    /// assigned.
    /// </summary>
    public TaskType Type
    {
      get
      {
        return this._type;
      }
      set
      {
        this.__isset.type = true;
        this._type = value;
      }
    }

    public int Target
    {
      get
      {
        return this._target;
      }
      set
      {
        this.__isset.target = true;
        this._target = value;
      }
    }

    public int GunType
    {
      get
      {
        return this._gunType;
      }
      set
      {
        this.__isset.gunType = true;
        this._gunType = value;
      }
    }

    /// <summary>
    /// Each update through this setter re-flags the field, so updated progress is included in the
    /// next Write.
    /// </summary>
    public int CurrValue
    {
      get
      {
        return this._currValue;
      }
      set
      {
        this.__isset.currValue = true;
        this._currValue = value;
      }
    }

    public int TargetValue
    {
      get
      {
        return this._targetValue;
      }
      set
      {
        this.__isset.targetValue = true;
        this._targetValue = value;
      }
    }

    public bool GotRewards
    {
      get
      {
        return this._gotRewards;
      }
      set
      {
        this.__isset.gotRewards = true;
        this._gotRewards = value;
      }
    }

    public int RewardLevel
    {
      get
      {
        return this._rewardLevel;
      }
      set
      {
        this.__isset.rewardLevel = true;
        this._rewardLevel = value;
      }
    }

    /// <summary>
    /// Public flags; clearing one omits that field on Write while the property keeps its value.
    /// </summary>
    public DailyTask.Isset __isset;

    [Serializable]
    public struct Isset
    {
      public bool taskID;
      public bool type;
      public bool target;
      public bool gunType;
      public bool currValue;
      public bool targetValue;
      public bool gotRewards;
      public bool rewardLevel;
    }

    public DailyTask()
    {
    }

    /// <summary>
    /// Fields are not reset, so Read on a reused instance merges: fields not in the stream keep
    /// their older values and flags.
    /// </summary>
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
            // The task ID must arrive as I16; an I32 field 1 is skipped and TaskID is left
            // unchanged.
            if (tfield.Type == TType.I16)
            {
              this.TaskID = iprot.ReadI16();
              break;
            }
            TProtocolUtil.Skip(iprot, tfield.Type);
            break;
          case 2:
            if (tfield.Type == TType.I32)
            {
              // Cast without a range check; an incoming 99 is stored as (TaskType)99.
              this.Type = (TaskType) iprot.ReadI32();
              break;
            }
            TProtocolUtil.Skip(iprot, tfield.Type);
            break;
          case 3:
            if (tfield.Type == TType.I32)
            {
              this.Target = iprot.ReadI32();
              break;
            }
            TProtocolUtil.Skip(iprot, tfield.Type);
            break;
          case 4:
            if (tfield.Type == TType.I32)
            {
              this.GunType = iprot.ReadI32();
              break;
            }
            TProtocolUtil.Skip(iprot, tfield.Type);
            break;
          case 5:
            if (tfield.Type == TType.I32)
            {
              this.CurrValue = iprot.ReadI32();
              break;
            }
            TProtocolUtil.Skip(iprot, tfield.Type);
            break;
          case 6:
            if (tfield.Type == TType.I32)
            {
              this.TargetValue = iprot.ReadI32();
              break;
            }
            TProtocolUtil.Skip(iprot, tfield.Type);
            break;
          // Only a Bool field 7 sets GotRewards; any other wire type is skipped.
          case 7:
            if (tfield.Type == TType.Bool)
            {
              this.GotRewards = iprot.ReadBool();
              break;
            }
            TProtocolUtil.Skip(iprot, tfield.Type);
            break;
          case 8:
            if (tfield.Type == TType.I32)
            {
              this.RewardLevel = iprot.ReadI32();
              break;
            }
            TProtocolUtil.Skip(iprot, tfield.Type);
            break;
          // Unknown IDs are skipped, so extra fields from a sender do not stop the read.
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
      TStruct tstruct = new TStruct("DailyTask");
      oprot.WriteStructBegin(tstruct);
      // Reused for every field; Name, Type and ID are reassigned in each block before
      // WriteFieldBegin, so a new block must set all three.
      TField tfield = new TField();
      if (this.__isset.taskID)
      {
        tfield.Name = "taskID";
        tfield.Type = TType.I16;
        tfield.ID = (short) 1;
        oprot.WriteFieldBegin(tfield);
        oprot.WriteI16(this.TaskID);
        oprot.WriteFieldEnd();
      }
      if (this.__isset.type)
      {
        tfield.Name = "type";
        tfield.Type = TType.I32;
        tfield.ID = (short) 2;
        oprot.WriteFieldBegin(tfield);
        // The enum goes out as its underlying int, matching the I32 read in case 2.
        oprot.WriteI32((int) this.Type);
        oprot.WriteFieldEnd();
      }
      if (this.__isset.target)
      {
        tfield.Name = "target";
        tfield.Type = TType.I32;
        tfield.ID = (short) 3;
        oprot.WriteFieldBegin(tfield);
        oprot.WriteI32(this.Target);
        oprot.WriteFieldEnd();
      }
      if (this.__isset.gunType)
      {
        tfield.Name = "gunType";
        tfield.Type = TType.I32;
        tfield.ID = (short) 4;
        oprot.WriteFieldBegin(tfield);
        oprot.WriteI32(this.GunType);
        oprot.WriteFieldEnd();
      }
      if (this.__isset.currValue)
      {
        tfield.Name = "currValue";
        tfield.Type = TType.I32;
        tfield.ID = (short) 5;
        oprot.WriteFieldBegin(tfield);
        oprot.WriteI32(this.CurrValue);
        oprot.WriteFieldEnd();
      }
      if (this.__isset.targetValue)
      {
        tfield.Name = "targetValue";
        tfield.Type = TType.I32;
        tfield.ID = (short) 6;
        oprot.WriteFieldBegin(tfield);
        oprot.WriteI32(this.TargetValue);
        oprot.WriteFieldEnd();
      }
      // Written when flagged even if false, so the receiver can tell not collected from not sent.
      if (this.__isset.gotRewards)
      {
        tfield.Name = "gotRewards";
        tfield.Type = TType.Bool;
        tfield.ID = (short) 7;
        oprot.WriteFieldBegin(tfield);
        oprot.WriteBool(this.GotRewards);
        oprot.WriteFieldEnd();
      }
      if (this.__isset.rewardLevel)
      {
        tfield.Name = "rewardLevel";
        tfield.Type = TType.I32;
        tfield.ID = (short) 8;
        oprot.WriteFieldBegin(tfield);
        oprot.WriteI32(this.RewardLevel);
        oprot.WriteFieldEnd();
      }
      // Stop ends the struct for the reader's loop.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Prints every property regardless of __isset; a new task shows TaskID: 0, CurrValue: 0 and
    /// GotRewards: False.
    /// </summary>
    public override string ToString()
    {
      StringBuilder stringBuilder = new StringBuilder("DailyTask(");
      stringBuilder.Append("TaskID: ");
      stringBuilder.Append(this.TaskID);
      stringBuilder.Append(",Type: ");
      // Boxed so the enum's own ToString supplies the text: a member name, or the number when no
      // member matches.
      stringBuilder.Append((object) this.Type);
      stringBuilder.Append(",Target: ");
      stringBuilder.Append(this.Target);
      stringBuilder.Append(",GunType: ");
      stringBuilder.Append(this.GunType);
      stringBuilder.Append(",CurrValue: ");
      stringBuilder.Append(this.CurrValue);
      stringBuilder.Append(",TargetValue: ");
      stringBuilder.Append(this.TargetValue);
      stringBuilder.Append(",GotRewards: ");
      stringBuilder.Append(this.GotRewards);
      stringBuilder.Append(",RewardLevel: ");
      stringBuilder.Append(this.RewardLevel);
      stringBuilder.Append(")");
      return stringBuilder.ToString();
    }
  }
}
