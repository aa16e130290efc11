/*
 * Encodes a battle outcome as a Thrift struct with fields 1 to 15: level and experience figures,
 * war and refuel points, a reward id and amount, a gun id, coin and stone gains, and two nested
 * lists of GainMaterial and DailyTask structs. Every setter raises its __isset flag. Write emits
 * fields in ID order, skipping unflagged ones and null lists, and hands each list element to its
 * own Write. Read loops until Stop, builds fresh lists by calling Read on a new element per entry,
 * and assigns through the setters.
 */
using System;
using System.Collections.Generic;
using com.lantevan.logon;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;

namespace com.lantevan.battle
{
  /// <summary>
  /// What a won battle gave: experience, coins, stones, materials and the first-clear reward.
  /// </summary>
  [Serializable]
  public class ResponseWinBattle : TBase
  {
    private int _currLevelWp;
    private int _currRefulePoint;
    private int _currLevelNeedExp;
    private int _currLevel;
    private int _currExp;
    private int _taskRewardId;
    private int _rewardAmount;
    private int _gunUuid;
    private bool _isLevelUp;
    private int _gainCoins;
    private int _upgradeStone;
    /// <summary>
    /// Both list fields start null and stay null until assigned or read, so code that iterates them
    /// must check for that.
    /// </summary>
    private List<GainMaterial> _gainMaterialList;
    private List<DailyTask> _taskStatus;
    private int _gainExp;
    private int _coinsAmount;

    /// <summary>
    /// This and the other scalars default to 0 and are sent only once assigned; a reader must check
    /// __isset to tell an unsent 0 from a real one.
    /// </summary>
    public int CurrLevelWp
    {
      get { return this._currLevelWp; }
      set { this.__isset.currLevelWp = true; this._currLevelWp = value; }
    }

    public int CurrRefulePoint
    {
      get { return this._currRefulePoint; }
      set { this.__isset.currRefulePoint = true; this._currRefulePoint = value; }
    }

    public int CurrLevelNeedExp
    {
      get { return this._currLevelNeedExp; }
      set { this.__isset.currLevelNeedExp = true; this._currLevelNeedExp = value; }
    }

    public int CurrLevel
    {
      get { return this._currLevel; }
      set { this.__isset.currLevel = true; this._currLevel = value; }
    }

    public int CurrExp
    {
      get { return this._currExp; }
      set { this.__isset.currExp = true; this._currExp = value; }
    }

    public int TaskRewardId
    {
      get { return this._taskRewardId; }
      set { this.__isset.taskRewardId = true; this._taskRewardId = value; }
    }

    public int RewardAmount
    {
      get { return this._rewardAmount; }
      set { this.__isset.rewardAmount = true; this._rewardAmount = value; }
    }

    public int GunUuid
    {
      get { return this._gunUuid; }
      set { this.__isset.gunUuid = true; this._gunUuid = value; }
    }

    public bool IsLevelUp
    {
      get { return this._isLevelUp; }
      set { this.__isset.isLevelUp = true; this._isLevelUp = value; }
    }

    public int GainCoins
    {
      get { return this._gainCoins; }
      set { this.__isset.gainCoins = true; this._gainCoins = value; }
    }

    public int UpgradeStone
    {
      get { return this._upgradeStone; }
      set { this.__isset.upgradeStone = true; this._upgradeStone = value; }
    }

    /// <summary>
    /// Setting this to null still raises the flag, but Write checks for null and leaves field 12
    /// out, so the reader sees it as absent.
    /// </summary>
    public List<GainMaterial> GainMaterialList
    {
      get { return this._gainMaterialList; }
      set { this.__isset.gainMaterialList = true; this._gainMaterialList = value; }
    }

    /// <summary>
    /// The same null rule applies here for field 13.
    /// </summary>
    public List<DailyTask> TaskStatus
    {
      get { return this._taskStatus; }
      set { this.__isset.taskStatus = true; this._taskStatus = value; }
    }

    public int GainExp
    {
      get { return this._gainExp; }
      set { this.__isset.gainExp = true; this._gainExp = value; }
    }

    public int CoinsAmount
    {
      get { return this._coinsAmount; }
      set { this.__isset.coinsAmount = true; this._coinsAmount = value; }
    }

    /// <summary>
    /// These flags are public, so a caller can also clear one to withhold a value from Write
    /// without resetting the value itself.
    /// </summary>
    public ResponseWinBattle.Isset __isset;

    [Serializable]
    public struct Isset
    {
      public bool currLevelWp;
      public bool currRefulePoint;
      public bool currLevelNeedExp;
      public bool currLevel;
      public bool currExp;
      public bool taskRewardId;
      public bool rewardAmount;
      public bool gunUuid;
      public bool isLevelUp;
      public bool gainCoins;
      public bool upgradeStone;
      public bool gainMaterialList;
      public bool taskStatus;
      public bool gainExp;
      public bool coinsAmount;
    }

    public ResponseWinBattle()
    {
    }

    /// <summary>
    /// Fields may arrive in any order, and each ID case checks its wire type first. Scalar IDs take
    /// I32, except ID 9, which takes Bool; IDs 12 and 13 take a List.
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
            if (tfield.Type == TType.I32)
            {
              this.CurrLevelWp = iprot.ReadI32();
              break;
            }
            TProtocolUtil.Skip(iprot, tfield.Type);
            break;
          case 2:
            if (tfield.Type == TType.I32)
            {
              this.CurrRefulePoint = iprot.ReadI32();
              break;
            }
            TProtocolUtil.Skip(iprot, tfield.Type);
            break;
          case 3:
            if (tfield.Type == TType.I32)
            {
              this.CurrLevelNeedExp = iprot.ReadI32();
              break;
            }
            TProtocolUtil.Skip(iprot, tfield.Type);
            break;
          case 4:
            if (tfield.Type == TType.I32)
            {
              this.CurrLevel = iprot.ReadI32();
              break;
            }
            TProtocolUtil.Skip(iprot, tfield.Type);
            break;
          case 5:
            if (tfield.Type == TType.I32)
            {
              this.CurrExp = iprot.ReadI32();
              break;
            }
            TProtocolUtil.Skip(iprot, tfield.Type);
            break;
          case 6:
            if (tfield.Type == TType.I32)
            {
              this.TaskRewardId = iprot.ReadI32();
              break;
            }
            TProtocolUtil.Skip(iprot, tfield.Type);
            break;
          case 7:
            if (tfield.Type == TType.I32)
            {
              this.RewardAmount = iprot.ReadI32();
              break;
            }
            TProtocolUtil.Skip(iprot, tfield.Type);
            break;
          case 8:
            if (tfield.Type == TType.I32)
            {
              this.GunUuid = iprot.ReadI32();
              break;
            }
            TProtocolUtil.Skip(iprot, tfield.Type);
            break;
          case 9:
            if (tfield.Type == TType.Bool)
            {
              this.IsLevelUp = iprot.ReadBool();
              break;
            }
            TProtocolUtil.Skip(iprot, tfield.Type);
            break;
          case 10:
            if (tfield.Type == TType.I32)
            {
              this.GainCoins = iprot.ReadI32();
              break;
            }
            TProtocolUtil.Skip(iprot, tfield.Type);
            break;
          case 11:
            if (tfield.Type == TType.I32)
            {
              this.UpgradeStone = iprot.ReadI32();
              break;
            }
            TProtocolUtil.Skip(iprot, tfield.Type);
            break;
          case 12:
            if (tfield.Type == TType.List)
            {
              // A new list is built on every read of field 12, so a repeated field replaces any
              // earlier list rather than appending to it.
              List<GainMaterial> _list1 = new List<GainMaterial>();
              TList _tlist2 = iprot.ReadListBegin();
              // The count comes from the list header. A count of 0 yields an empty list with its
              // flag set, which Write later sends back as an empty list rather than omitting it.
              for (int _i3 = 0; _i3 < _tlist2.Count; ++_i3)
              {
                GainMaterial _elem4 = new GainMaterial();
                // Each element reads its own nested struct from the same protocol, so the stream
                // position moves past it before the next element is read.
                _elem4.Read(iprot);
                _list1.Add(_elem4);
              }
              // ReadListEnd must follow the loop to close the list before ReadFieldEnd closes the
              // field.
              iprot.ReadListEnd();
              this.GainMaterialList = _list1;
              break;
            }
            // A field 12 that is not a List, for instance a lone Struct, is skipped whole and
            // GainMaterialList stays as it was.
            TProtocolUtil.Skip(iprot, tfield.Type);
            break;
          case 13:
            if (tfield.Type == TType.List)
            {
              // Same pattern as field 12, for the DailyTask entries under ID 13.
              List<DailyTask> _list5 = new List<DailyTask>();
              TList _tlist6 = iprot.ReadListBegin();
              for (int _i7 = 0; _i7 < _tlist6.Count; ++_i7)
              {
                DailyTask _elem8 = new DailyTask();
                _elem8.Read(iprot);
                _list5.Add(_elem8);
              }
              iprot.ReadListEnd();
              this.TaskStatus = _list5;
              break;
            }
            TProtocolUtil.Skip(iprot, tfield.Type);
            break;
          case 14:
            if (tfield.Type == TType.I32)
            {
              this.GainExp = iprot.ReadI32();
              break;
            }
            TProtocolUtil.Skip(iprot, tfield.Type);
            break;
          case 15:
            if (tfield.Type == TType.I32)
            {
              this.CoinsAmount = iprot.ReadI32();
              break;
            }
            TProtocolUtil.Skip(iprot, tfield.Type);
            break;
          default:
            // Any ID above 15 or otherwise unknown is skipped whole, so extra fields from the
            // other side do not break reading.
            TProtocolUtil.Skip(iprot, tfield.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    /// <summary>
    /// Example: after setting CurrLevel 4, IsLevelUp true and GainMaterialList to a list of two
    /// items, the output holds field 4 as I32, field 9 as Bool, and field 12 as a List of two
    /// Struct entries, each written by its own Write, then Stop.
    /// </summary>
    public void Write(TProtocol oprot)
    {
      TStruct tstruct = new TStruct("ResponseWinBattle");
      oprot.WriteStructBegin(tstruct);
      if (this.__isset.currLevelWp)
      {
        oprot.WriteFieldBegin(new TField("currLevelWp", TType.I32, 1));
        oprot.WriteI32(this.CurrLevelWp);
        oprot.WriteFieldEnd();
      }
      if (this.__isset.currRefulePoint)
      {
        oprot.WriteFieldBegin(new TField("currRefulePoint", TType.I32, 2));
        oprot.WriteI32(this.CurrRefulePoint);
        oprot.WriteFieldEnd();
      }
      if (this.__isset.currLevelNeedExp)
      {
        oprot.WriteFieldBegin(new TField("currLevelNeedExp", TType.I32, 3));
        oprot.WriteI32(this.CurrLevelNeedExp);
        oprot.WriteFieldEnd();
      }
      if (this.__isset.currLevel)
      {
        oprot.WriteFieldBegin(new TField("currLevel", TType.I32, 4));
        oprot.WriteI32(this.CurrLevel);
        oprot.WriteFieldEnd();
      }
      if (this.__isset.currExp)
      {
        oprot.WriteFieldBegin(new TField("currExp", TType.I32, 5));
        oprot.WriteI32(this.CurrExp);
        oprot.WriteFieldEnd();
      }
      if (this.__isset.taskRewardId)
      {
        oprot.WriteFieldBegin(new TField("taskRewardId", TType.I32, 6));
        oprot.WriteI32(this.TaskRewardId);
        oprot.WriteFieldEnd();
      }
      if (this.__isset.rewardAmount)
      {
        oprot.WriteFieldBegin(new TField("rewardAmount", TType.I32, 7));
        oprot.WriteI32(this.RewardAmount);
        oprot.WriteFieldEnd();
      }
      if (this.__isset.gunUuid)
      {
        oprot.WriteFieldBegin(new TField("gunUuid", TType.I32, 8));
        oprot.WriteI32(this.GunUuid);
        oprot.WriteFieldEnd();
      }
      if (this.__isset.isLevelUp)
      {
        oprot.WriteFieldBegin(new TField("isLevelUp", TType.Bool, 9));
        oprot.WriteBool(this.IsLevelUp);
        oprot.WriteFieldEnd();
      }
      if (this.__isset.gainCoins)
      {
        oprot.WriteFieldBegin(new TField("gainCoins", TType.I32, 10));
        oprot.WriteI32(this.GainCoins);
        oprot.WriteFieldEnd();
      }
      if (this.__isset.upgradeStone)
      {
        oprot.WriteFieldBegin(new TField("upgradeStone", TType.I32, 11));
        oprot.WriteI32(this.UpgradeStone);
        oprot.WriteFieldEnd();
      }
      // Both the flag and a non-null list are required; a flagged null list is left out without
      // notice.
      if (this.GainMaterialList != null && this.__isset.gainMaterialList)
      {
        oprot.WriteFieldBegin(new TField("gainMaterialList", TType.List, 12));
        // The header records element type Struct and the Count taken now. The list must not change
        // while it is written, since the foreach would throw.
        oprot.WriteListBegin(new TList(TType.Struct, this.GainMaterialList.Count));
        foreach (GainMaterial _iter9 in this.GainMaterialList)
        {
          _iter9.Write(oprot);
        }
        oprot.WriteListEnd();
        oprot.WriteFieldEnd();
      }
      if (this.TaskStatus != null && this.__isset.taskStatus)
      {
        oprot.WriteFieldBegin(new TField("taskStatus", TType.List, 13));
        oprot.WriteListBegin(new TList(TType.Struct, this.TaskStatus.Count));
        foreach (DailyTask _iter10 in this.TaskStatus)
        {
          _iter10.Write(oprot);
        }
        oprot.WriteListEnd();
        oprot.WriteFieldEnd();
      }
      if (this.__isset.gainExp)
      {
        oprot.WriteFieldBegin(new TField("gainExp", TType.I32, 14));
        oprot.WriteI32(this.GainExp);
        oprot.WriteFieldEnd();
      }
      if (this.__isset.coinsAmount)
      {
        oprot.WriteFieldBegin(new TField("coinsAmount", TType.I32, 15));
        oprot.WriteI32(this.CoinsAmount);
        oprot.WriteFieldEnd();
      }
      // The Stop marker after field 15 ends the struct for Read's loop.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }
}
