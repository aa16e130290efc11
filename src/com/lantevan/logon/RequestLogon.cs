/*
 * Carries a guid string, an int logon type and two optional id strings, and serializes them as
 * Thrift fields 1 to 4. Each property setter raises the matching __isset flag. Read goes through
 * those setters, so after reading, the flags tell which fields were on the wire. Write emits the
 * int field when its flag is set, and a string field only when its flag is set and the value is
 * not null.
 */
using System;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;

namespace com.lantevan.logon
{
  /// <summary>
  /// Logs a device in by its guid, with the Facebook or Google+ id when signing in through one.
  /// </summary>
  [Serializable]
  public class RequestLogon : TBase
  {
    private string _guid;
    private int _logonType;
    private string _fbId;
    private string _googleId;

    public string Guid
    {
      get { return this._guid; }
      // Assigning null still sets the flag, but Write then leaves field 1 out because of its null
      // check.
      set { this.__isset.guid = true; this._guid = value; }
    }

    public int LogonType
    {
      get { return this._logonType; }
      set { this.__isset.logonType = true; this._logonType = value; }
    }

    public string FbId
    {
      get { return this._fbId; }
      set { this.__isset.fbId = true; this._fbId = value; }
    }

    public string GoogleId
    {
      get { return this._googleId; }
      set { this.__isset.googleId = true; this._googleId = value; }
    }

    /// <summary>
    /// Read never clears these flags, so reusing an instance keeps fields from an earlier message
    /// that the new one lacks.
    /// </summary>
    public RequestLogon.Isset __isset;

    [Serializable]
    public struct Isset
    {
      public bool guid;
      public bool logonType;
      public bool fbId;
      public bool googleId;
    }

    public RequestLogon()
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
        // Matching is by field id and wire type together. For example, id 3 arriving as I32 is
        // skipped and FbId stays unset. Fields may arrive in any order.
        switch (tfield.ID)
        {
          case 1:
            if (tfield.Type == TType.String)
            {
              this.Guid = iprot.ReadString();
              break;
            }
            TProtocolUtil.Skip(iprot, tfield.Type);
            break;
          case 2:
            if (tfield.Type == TType.I32)
            {
              this.LogonType = iprot.ReadI32();
              break;
            }
            TProtocolUtil.Skip(iprot, tfield.Type);
            break;
          case 3:
            if (tfield.Type == TType.String)
            {
              this.FbId = iprot.ReadString();
              break;
            }
            TProtocolUtil.Skip(iprot, tfield.Type);
            break;
          case 4:
            if (tfield.Type == TType.String)
            {
              this.GoogleId = iprot.ReadString();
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
      TStruct tstruct = new TStruct("RequestLogon");
      oprot.WriteStructBegin(tstruct);
      // Both checks are needed: without the null check, a flagged but null Guid would reach
      // WriteString.
      if (this.Guid != null && this.__isset.guid)
      {
        oprot.WriteFieldBegin(new TField("guid", TType.String, 1));
        oprot.WriteString(this.Guid);
        oprot.WriteFieldEnd();
      }
      // LogonType has no null case, so a 0 set through the property is still written; only an
      // unset flag leaves it out.
      if (this.__isset.logonType)
      {
        oprot.WriteFieldBegin(new TField("logonType", TType.I32, 2));
        oprot.WriteI32(this.LogonType);
        oprot.WriteFieldEnd();
      }
      if (this.FbId != null && this.__isset.fbId)
      {
        oprot.WriteFieldBegin(new TField("fbId", TType.String, 3));
        oprot.WriteString(this.FbId);
        oprot.WriteFieldEnd();
      }
      if (this.GoogleId != null && this.__isset.googleId)
      {
        oprot.WriteFieldBegin(new TField("googleId", TType.String, 4));
        oprot.WriteString(this.GoogleId);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }
}
