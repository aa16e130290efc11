/*
 * Holds three I32 values for starting a battle as Thrift fields 1 to 3: user, task and partner.
 * Each setter raises the matching __isset flag. Read restores fields through those setters and
 * skips unknown IDs or wrong types. Write sends only the flagged fields, in ascending ID order.
 */
using System;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;

namespace com.lantevan.battle
{
  /// <summary>
  /// Starts a battle: the task's war points are taken.
  /// </summary>
  [Serializable]
  public class RequestGoBattle : TBase
  {
    private int _userId;
    private int _taskId;
    private int _partnerId;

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

    /// <summary>
    /// Optional on the wire: if PartnerId is never assigned, field 3 is left out instead of being
    /// sent as 0, so a reader sees it as absent.
    /// </summary>
    public int PartnerId
    {
      get { return this._partnerId; }
      set { this.__isset.partnerId = true; this._partnerId = value; }
    }

    /// <summary>
    /// Every flag starts false on a new request.
    /// </summary>
    public RequestGoBattle.Isset __isset;

    [Serializable]
    public struct Isset
    {
      public bool userId;
      public bool taskId;
      public bool partnerId;
    }

    public RequestGoBattle()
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
              this.PartnerId = iprot.ReadI32();
              break;
            }
            TProtocolUtil.Skip(iprot, tfield.Type);
            break;
          default:
            TProtocolUtil.Skip(iprot, tfield.Type);
            break;
        }
        // Closes every field, whether read or skipped, before the next header is fetched.
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(TProtocol oprot)
    {
      TStruct tstruct = new TStruct("RequestGoBattle");
      oprot.WriteStructBegin(tstruct);
      // The flags decide output, not the values. Assigning TaskId = 0 sends field 2 with value 0,
      // while leaving it unassigned sends nothing.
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
      if (this.__isset.partnerId)
      {
        oprot.WriteFieldBegin(new TField("partnerId", TType.I32, 3));
        oprot.WriteI32(this.PartnerId);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }
}
