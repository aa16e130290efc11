/*
 * Carries a user id, a 16-bit task id and a 32-bit value as Thrift fields 1, 2 and 3. Setters mark
 * presence in __isset. Read fills the properties from whatever matching fields arrive, in any
 * order. Write emits only the marked ones, in id order, and ends with a stop marker.
 */
using System;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;

namespace com.lantevan.logon
{
  /// <summary>
  /// Reports a daily task's progress value.
  /// </summary>
  [Serializable]
  public class RequestSubmitTask : TBase
  {
    private int _userId;
    /// <summary>
    /// Held as short to match the I16 wire type, so it ranges only from -32768 to 32767.
    /// </summary>
    private short _taskID;
    private int _value;

    public int UserId
    {
      get { return this._userId; }
      set { this.__isset.userId = true; this._userId = value; }
    }

    public short TaskID
    {
      get { return this._taskID; }
      set { this.__isset.taskID = true; this._taskID = value; }
    }

    public int Value
    {
      get { return this._value; }
      set { this.__isset.value = true; this._value = value; }
    }

    public RequestSubmitTask.Isset __isset;

    [Serializable]
    public struct Isset
    {
      public bool userId;
      public bool taskID;
      public bool value;
    }

    public RequestSubmitTask()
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
              this.UserId = iprot.ReadI32();
              break;
            }
            TProtocolUtil.Skip(iprot, tfield.Type);
            break;
          case 2:
            // TaskID must arrive as I16. The same id sent as I32 is skipped, not narrowed, and
            // TaskID stays unset.
            if (tfield.Type == TType.I16)
            {
              this.TaskID = iprot.ReadI16();
              break;
            }
            TProtocolUtil.Skip(iprot, tfield.Type);
            break;
          case 3:
            if (tfield.Type == TType.I32)
            {
              this.Value = iprot.ReadI32();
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
      TStruct tstruct = new TStruct("RequestSubmitTask");
      oprot.WriteStructBegin(tstruct);
      if (this.__isset.userId)
      {
        oprot.WriteFieldBegin(new TField("userId", TType.I32, 1));
        oprot.WriteI32(this.UserId);
        oprot.WriteFieldEnd();
      }
      if (this.__isset.taskID)
      {
        oprot.WriteFieldBegin(new TField("taskID", TType.I16, 2));
        oprot.WriteI16(this.TaskID);
        oprot.WriteFieldEnd();
      }
      if (this.__isset.value)
      {
        oprot.WriteFieldBegin(new TField("value", TType.I32, 3));
        oprot.WriteI32(this.Value);
        oprot.WriteFieldEnd();
      }
      // The stop marker is what ends the loop in Read. Without it, a reader would take the
      // following bytes as another field header.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }
}
