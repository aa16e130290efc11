/*
 * Represents a reward-claim request with an optional 32-bit Uid (field 1) and a 16-bit TaskID
 * (field 2). The setters raise the __isset flags that Write checks before emitting each field.
 * Read assigns through the same setters, so decoded fields count as set. Unknown field IDs and
 * mismatched wire types are skipped during Read.
 */
using System;
using System.Text;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;

namespace com.lantevan.shop
{
  [Serializable]
  public class RequestGetReward : TBase
  {
    private int _uid;
    private short _taskID;

    public int Uid
    {
      get
      {
        return this._uid;
      }
      set
      {
        this.__isset.uid = true;
        this._uid = value;
      }
    }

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

    public RequestGetReward.Isset __isset;

    [Serializable]
    public struct Isset
    {
      public bool uid;
      public bool taskID;
    }

    public RequestGetReward()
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
            if (tfield.Type == TType.I32)
            {
              this.Uid = iprot.ReadI32();
              break;
            }
            TProtocolUtil.Skip(iprot, tfield.Type);
            break;
          case 2:
            // TaskID must arrive typed I16; the same ID sent as I32 is skipped, not narrowed.
            if (tfield.Type == TType.I16)
            {
              this.TaskID = iprot.ReadI16();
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
      TStruct tstruct = new TStruct("RequestGetReward");
      oprot.WriteStructBegin(tstruct);
      TField tfield = new TField();
      if (this.__isset.uid)
      {
        tfield.Name = "uid";
        tfield.Type = TType.I32;
        tfield.ID = (short) 1;
        oprot.WriteFieldBegin(tfield);
        oprot.WriteI32(this.Uid);
        oprot.WriteFieldEnd();
      }
      // TaskID goes out through WriteI16, matching the short property, so any value from -32768 to
      // 32767 is kept exactly.
      if (this.__isset.taskID)
      {
        tfield.Name = "taskID";
        tfield.Type = TType.I16;
        tfield.ID = (short) 2;
        oprot.WriteFieldBegin(tfield);
        oprot.WriteI16(this.TaskID);
        oprot.WriteFieldEnd();
      }
      // Closes the field list so Read's loop knows where this struct ends.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString()
    {
      StringBuilder stringBuilder = new StringBuilder("RequestGetReward(");
      stringBuilder.Append("Uid: ");
      stringBuilder.Append(this.Uid);
      stringBuilder.Append(",TaskID: ");
      stringBuilder.Append(this.TaskID);
      stringBuilder.Append(")");
      return stringBuilder.ToString();
    }
  }
}
