/*
 * Encodes a won battle's figures (user, task, coins, boxes, kills, score and a full-life flag) as
 * a Thrift struct with field IDs 1 to 7. Assigning a property sets its flag in __isset. Write
 * walks the fields in ID order, emits only flagged ones and then a Stop marker. Read loops over
 * incoming fields until Stop and assigns through the properties, so after a round trip the same
 * flags are raised on the receiving side.
 */
using System;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;

namespace com.lantevan.battle
{
  /// <summary>
  /// Reports a won battle with the coins and boxes picked up.
  /// </summary>
  [Serializable]
  public class RequestWinBattle : TBase
  {
    private int _userId;
    private int _taskId;
    private int _coins;
    private int _boxes;
    private int _killAmount;
    private int _score;
    private bool _fullLife;

    public int UserId
    {
      get { return this._userId; }
      set { this.__isset.userId = true; this._userId = value; }
    }

    public int TaskId
    {
      get { return this._taskId; }
      set { this.__isset.taskId = true; this._taskId = value; }
    }

    public int Coins
    {
      get { return this._coins; }
      set { this.__isset.coins = true; this._coins = value; }
    }

    public int Boxes
    {
      get { return this._boxes; }
      set { this.__isset.boxes = true; this._boxes = value; }
    }

    public int KillAmount
    {
      get { return this._killAmount; }
      set { this.__isset.killAmount = true; this._killAmount = value; }
    }

    public int Score
    {
      get { return this._score; }
      set { this.__isset.score = true; this._score = value; }
    }

    /// <summary>
    /// FullLife is the only non-integer field; it travels as a Thrift bool under ID 7.
    /// </summary>
    public bool FullLife
    {
      get { return this._fullLife; }
      set { this.__isset.fullLife = true; this._fullLife = value; }
    }

    /// <summary>
    /// Flags start false from the default constructor, so a new object writes an empty struct,
    /// holding only the Stop marker, until properties are assigned.
    /// </summary>
    public RequestWinBattle.Isset __isset;

    [Serializable]
    public struct Isset
    {
      public bool userId;
      public bool taskId;
      public bool coins;
      public bool boxes;
      public bool killAmount;
      public bool score;
      public bool fullLife;
    }

    public RequestWinBattle()
    {
    }

    /// <summary>
    /// Reads until the Stop field. Each known ID is accepted only with its expected wire type;
    /// otherwise its value is skipped so the stream stays aligned for the next field.
    /// </summary>
    public void Read(TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        TField tfield = iprot.ReadFieldBegin();
        if (tfield.Type == TType.Stop)
          break;
        // Dispatch is by numeric ID alone; the field names used in Write play no part in matching.
        switch (tfield.ID)
        {
          case 1:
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
              this.TaskId = iprot.ReadI32();
              break;
            }
            TProtocolUtil.Skip(iprot, tfield.Type);
            break;
          case 3:
            if (tfield.Type == TType.I32)
            {
              this.Coins = iprot.ReadI32();
              break;
            }
            TProtocolUtil.Skip(iprot, tfield.Type);
            break;
          case 4:
            if (tfield.Type == TType.I32)
            {
              this.Boxes = iprot.ReadI32();
              break;
            }
            TProtocolUtil.Skip(iprot, tfield.Type);
            break;
          case 5:
            if (tfield.Type == TType.I32)
            {
              this.KillAmount = iprot.ReadI32();
              break;
            }
            TProtocolUtil.Skip(iprot, tfield.Type);
            break;
          case 6:
            if (tfield.Type == TType.I32)
            {
              this.Score = iprot.ReadI32();
              break;
            }
            TProtocolUtil.Skip(iprot, tfield.Type);
            break;
          case 7:
            // Field 7 must be Bool. An I32 under ID 7 is skipped, leaving FullLife false and its
            // flag unset.
            if (tfield.Type == TType.Bool)
            {
              this.FullLife = iprot.ReadBool();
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

    /// <summary>
    /// Example: with UserId 5, TaskId 12 and Coins 0 assigned, fields 1, 2 and 3 are written (the
    /// zero too, since its flag is set) and fields 4 to 7 are left out.
    /// </summary>
    public void Write(TProtocol oprot)
    {
      TStruct tstruct = new TStruct("RequestWinBattle");
      oprot.WriteStructBegin(tstruct);
      if (this.__isset.userId)
      {
        oprot.WriteFieldBegin(new TField("userId", TType.I32, 1));
        oprot.WriteI32(this.UserId);
        oprot.WriteFieldEnd();
      }
      if (this.__isset.taskId)
      {
        oprot.WriteFieldBegin(new TField("taskId", TType.I32, 2));
        oprot.WriteI32(this.TaskId);
        oprot.WriteFieldEnd();
      }
      if (this.__isset.coins)
      {
        oprot.WriteFieldBegin(new TField("coins", TType.I32, 3));
        oprot.WriteI32(this.Coins);
        oprot.WriteFieldEnd();
      }
      if (this.__isset.boxes)
      {
        oprot.WriteFieldBegin(new TField("boxes", TType.I32, 4));
        oprot.WriteI32(this.Boxes);
        oprot.WriteFieldEnd();
      }
      if (this.__isset.killAmount)
      {
        oprot.WriteFieldBegin(new TField("killAmount", TType.I32, 5));
        oprot.WriteI32(this.KillAmount);
        oprot.WriteFieldEnd();
      }
      if (this.__isset.score)
      {
        oprot.WriteFieldBegin(new TField("score", TType.I32, 6));
        oprot.WriteI32(this.Score);
        oprot.WriteFieldEnd();
      }
      if (this.__isset.fullLife)
      {
        oprot.WriteFieldBegin(new TField("fullLife", TType.Bool, 7));
        oprot.WriteBool(this.FullLife);
        oprot.WriteFieldEnd();
      }
      // The Stop marker is written even when no field was, which is what lets Read's loop end.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }
}
