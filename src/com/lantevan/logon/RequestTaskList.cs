/*
 * Carries a user id and a boolean flag as Thrift fields 1 and 2, each with a presence bit in
 * __isset that its setter raises. Read fills them through the setters, and Write sends only fields
 * whose bit is up.
 */
using System;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;

namespace com.lantevan.logon
{
  /// <summary>
  /// Asks for today's daily tasks; with Refresh set, new ones are drawn for gems.
  /// </summary>
  [Serializable]
  public class RequestTaskList : TBase
  {
    private int _userId;
    private bool _refresh;

    public int UserId
    {
      get { return this._userId; }
      set { this.__isset.userId = true; this._userId = value; }
    }

    /// <summary>
    /// Setting Refresh to false still marks it, so Write sends an explicit false. Leaving it
    /// untouched sends no field 2 at all.
    /// </summary>
    public bool Refresh
    {
      get { return this._refresh; }
      set { this.__isset.refresh = true; this._refresh = value; }
    }

    public RequestTaskList.Isset __isset;

    [Serializable]
    public struct Isset
    {
      public bool userId;
      public bool refresh;
    }

    public RequestTaskList()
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
            // A field 2 of any type other than Bool is skipped, leaving Refresh and its flag as
            // they were before this read.
            if (tfield.Type == TType.Bool)
            {
              this.Refresh = iprot.ReadBool();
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
      TStruct tstruct = new TStruct("RequestTaskList");
      oprot.WriteStructBegin(tstruct);
      if (this.__isset.userId)
      {
        oprot.WriteFieldBegin(new TField("userId", TType.I32, 1));
        oprot.WriteI32(this.UserId);
        oprot.WriteFieldEnd();
      }
      if (this.__isset.refresh)
      {
        oprot.WriteFieldBegin(new TField("refresh", TType.Bool, 2));
        oprot.WriteBool(this.Refresh);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }
}
