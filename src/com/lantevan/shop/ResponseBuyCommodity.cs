/*
 * Carries the outcome of a purchase: a bool Result (field 1), a 32-bit GunUid (field 2) and a
 * nested UserStatus struct from the userinfo namespace (field 3). Read decodes the nested struct
 * by creating a UserStatus and letting it consume its own fields from the same protocol. Write
 * likewise hands the protocol to UserStatus.Write between the field header and footer. Each field
 * is sent only when its __isset flag is raised, and the struct only when it is also non-null.
 */
using System;
using System.Text;
using com.lantevan.userinfo;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;

namespace com.lantevan.shop
{
  [Serializable]
  public class ResponseBuyCommodity : TBase
  {
    private bool _result;
    private int _gunUid;
    private UserStatus _userStatus;

    public bool Result
    {
      get
      {
        return this._result;
      }
      set
      {
        this.__isset.result = true;
        this._result = value;
      }
    }

    public int GunUid
    {
      get
      {
        return this._gunUid;
      }
      set
      {
        this.__isset.gunUid = true;
        this._gunUid = value;
      }
    }

    public UserStatus UserStatus
    {
      get
      {
        return this._userStatus;
      }
      set
      {
        this.__isset.userStatus = true;
        this._userStatus = value;
      }
    }

    public ResponseBuyCommodity.Isset __isset;

    [Serializable]
    public struct Isset
    {
      public bool result;
      public bool gunUid;
      public bool userStatus;
    }

    public ResponseBuyCommodity()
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
              // Result is set only when field 1 arrives typed Bool; otherwise it stays false and
              // unflagged.
              this.Result = iprot.ReadBool();
              break;
            }
            TProtocolUtil.Skip(iprot, tfield.Type);
            break;
          case 2:
            if (tfield.Type == TType.I32)
            {
              this.GunUid = iprot.ReadI32();
              break;
            }
            TProtocolUtil.Skip(iprot, tfield.Type);
            break;
          case 3:
            if (tfield.Type == TType.Struct)
            {
              // A new UserStatus is built per read, so any instance held before is replaced rather
              // than updated.
              this.UserStatus = new UserStatus();
              this.UserStatus.Read(iprot);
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
      TStruct tstruct = new TStruct("ResponseBuyCommodity");
      oprot.WriteStructBegin(tstruct);
      TField tfield = new TField();
      if (this.__isset.result)
      {
        tfield.Name = "result";
        tfield.Type = TType.Bool;
        tfield.ID = (short) 1;
        oprot.WriteFieldBegin(tfield);
        oprot.WriteBool(this.Result);
        oprot.WriteFieldEnd();
      }
      if (this.__isset.gunUid)
      {
        tfield.Name = "gunUid";
        tfield.Type = TType.I32;
        tfield.ID = (short) 2;
        oprot.WriteFieldBegin(tfield);
        oprot.WriteI32(this.GunUid);
        oprot.WriteFieldEnd();
      }
      // Assigning null through the setter still raises the flag; the null check then leaves the
      // field out instead of throwing.
      if (this.UserStatus != null && this.__isset.userStatus)
      {
        tfield.Name = "userStatus";
        tfield.Type = TType.Struct;
        tfield.ID = (short) 3;
        oprot.WriteFieldBegin(tfield);
        this.UserStatus.Write(oprot);
        oprot.WriteFieldEnd();
      }
      // Marks the end of this struct for the reader's field loop.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString()
    {
      StringBuilder stringBuilder = new StringBuilder("ResponseBuyCommodity(");
      stringBuilder.Append("Result: ");
      stringBuilder.Append(this.Result);
      stringBuilder.Append(",GunUid: ");
      stringBuilder.Append(this.GunUid);
      stringBuilder.Append(",UserStatus: ");
      // A missing UserStatus prints as <null> rather than throwing from ToString.
      stringBuilder.Append(this.UserStatus == null ? (object) "<null>" : (object) this.UserStatus.ToString());
      stringBuilder.Append(")");
      return stringBuilder.ToString();
    }
  }
}
