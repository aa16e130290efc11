/*
 * Carries two 32-bit integers, a user id and a step, as Thrift fields 1 and 2, with __isset flags
 * that the setters raise. Read takes matching fields in any order, and Write sends only the
 * flagged ones.
 */
using System;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;

namespace com.lantevan.logon
{
  /// <summary>
  /// Reports the tutorial step the player has reached.
  /// </summary>
  [Serializable]
  public class RequestUpdateTutorial : TBase
  {
    private int _userId;
    private int _step;

    public int UserId
    {
      get { return this._userId; }
      set { this.__isset.userId = true; this._userId = value; }
    }

    public int Step
    {
      get { return this._step; }
      // A Step of 0 set through the property is written; only a never-assigned Step is omitted.
      set { this.__isset.step = true; this._step = value; }
    }

    public RequestUpdateTutorial.Isset __isset;

    [Serializable]
    public struct Isset
    {
      public bool userId;
      public bool step;
    }

    public RequestUpdateTutorial()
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
        // Both ids expect I32. Any other type for them, and any other id, is skipped so the rest
        // of the struct still reads correctly.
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
              this.Step = iprot.ReadI32();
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
      TStruct tstruct = new TStruct("RequestUpdateTutorial");
      oprot.WriteStructBegin(tstruct);
      if (this.__isset.userId)
      {
        oprot.WriteFieldBegin(new TField("userId", TType.I32, 1));
        oprot.WriteI32(this.UserId);
        oprot.WriteFieldEnd();
      }
      if (this.__isset.step)
      {
        oprot.WriteFieldBegin(new TField("step", TType.I32, 2));
        oprot.WriteI32(this.Step);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }
}
