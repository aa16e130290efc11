/*
 * Encodes a success flag and an optional nested UserStatus struct as Thrift fields 1 and 2.
 * Setters raise __isset flags, and Write emits only flagged fields. The status is written only
 * when it is also non-null, and its own Write encodes its contents inside field 2. Read creates a
 * new UserStatus and lets it read itself from the stream.
 */
using System;
using com.lantevan.userinfo;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;

namespace com.lantevan.common
{
  /// <summary>
  /// Whether the server did what was asked, and the user's status afterwards.
  /// </summary>
  [Serializable]
  public class ResponseResult : TBase
  {
    private bool _result;
    private UserStatus _status;

    public bool Result
    {
      get { return this._result; }
      set { this.__isset.result = true; this._result = value; }
    }

    public UserStatus Status
    {
      get { return this._status; }
      set { this.__isset.status = true; this._status = value; }
    }

    public ResponseResult.Isset __isset;

    [Serializable]
    public struct Isset
    {
      public bool result;
      public bool status;
    }

    public ResponseResult()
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
            if (tfield.Type == TType.Struct)
            {
              // A fresh object is built on each read, so a Status assigned earlier is replaced,
              // not merged into.
              UserStatus _elem1 = new UserStatus();
              _elem1.Read(iprot);
              this.Status = _elem1;
              break;
            }
            // If field 2 arrives with another type, Status is left unchanged and its flag stays as
            // it was.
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
      TStruct tstruct = new TStruct("ResponseResult");
      oprot.WriteStructBegin(tstruct);
      if (this.__isset.result)
      {
        oprot.WriteFieldBegin(new TField("result", TType.Bool, 1));
        oprot.WriteBool(this.Result);
        oprot.WriteFieldEnd();
      }
      // Assigning null sets the flag yet omits the field, so the reader ends up with Status null
      // and status false.
      if (this.Status != null && this.__isset.status)
      {
        oprot.WriteFieldBegin(new TField("status", TType.Struct, 2));
        this.Status.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }
}
