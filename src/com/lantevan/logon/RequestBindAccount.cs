/*
 * Carries a bind request as three Thrift fields: an I32 user id, a BindType enum sent as I32, and
 * a string account id. Setters flag fields in __isset. Write emits the flagged ones, the string
 * only when non-null, and ends with Stop. Read loops by ID until Stop, skipping unknown or
 * mistyped fields.
 */
using System;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;

namespace com.lantevan.logon
{
  /// <summary>
  /// Binds a Facebook or Google+ account id to the user.
  /// </summary>
  [Serializable]
  public class RequestBindAccount : TBase
  {
    private int _userId;
    private BindType _bindType;
    /// <summary>
    /// Reference field: assigning null still sets the flag, but Write then leaves field 3 out.
    /// </summary>
    private string _accountId;

    public int UserId
    {
      get { return this._userId; }
      set { this.__isset.userId = true; this._userId = value; }
    }

    /// <summary>
    /// Stored as the enum; on the wire it is its int value, field 2.
    /// </summary>
    public BindType BindType
    {
      get { return this._bindType; }
      set { this.__isset.bindType = true; this._bindType = value; }
    }

    public string AccountId
    {
      get { return this._accountId; }
      set { this.__isset.accountId = true; this._accountId = value; }
    }

    public RequestBindAccount.Isset __isset;

    [Serializable]
    public struct Isset
    {
      public bool userId;
      public bool bindType;
      public bool accountId;
    }

    public RequestBindAccount()
    {
    }

    /// <summary>
    /// Earlier state is not cleared; fields not present keep their previous values.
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
              this.UserId = iprot.ReadI32();
              break;
            }
            TProtocolUtil.Skip(iprot, tfield.Type);
            break;
          case 2:
            if (tfield.Type == TType.I32)
            {
              // Unchecked cast from int, so an unknown number is stored as it is.
              this.BindType = (BindType) iprot.ReadI32();
              break;
            }
            TProtocolUtil.Skip(iprot, tfield.Type);
            break;
          case 3:
            // The account id must arrive as a Thrift string; other wire types are skipped and
            // AccountId stays as it was.
            if (tfield.Type == TType.String)
            {
              this.AccountId = iprot.ReadString();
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
      TStruct tstruct = new TStruct("RequestBindAccount");
      oprot.WriteStructBegin(tstruct);
      if (this.__isset.userId)
      {
        oprot.WriteFieldBegin(new TField("userId", TType.I32, 1));
        oprot.WriteI32(this.UserId);
        oprot.WriteFieldEnd();
      }
      if (this.__isset.bindType)
      {
        oprot.WriteFieldBegin(new TField("bindType", TType.I32, 2));
        oprot.WriteI32((int) this.BindType);
        oprot.WriteFieldEnd();
      }
      // Needs both a non-null value and the flag before field 3 is written.
      if (this.AccountId != null && this.__isset.accountId)
      {
        oprot.WriteFieldBegin(new TField("accountId", TType.String, 3));
        oprot.WriteString(this.AccountId);
        oprot.WriteFieldEnd();
      }
      // Stop closes the struct for the reader.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }
}
