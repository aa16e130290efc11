/*
 * Carries a user id, a nickname string and an int image number as Thrift fields 1 to 3. Property
 * setters mark each field in __isset, and Read assigns through them. Write emits the marked ints,
 * and the nickname only when it is marked and not null.
 */
using System;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;

namespace com.lantevan.logon
{
  /// <summary>
  /// Sets the player's nickname and default head image.
  /// </summary>
  [Serializable]
  public class RequestUpdateName : TBase
  {
    private int _userId;
    private string _nickName;
    private int _defaultImage;

    public int UserId
    {
      get { return this._userId; }
      set { this.__isset.userId = true; this._userId = value; }
    }

    public string NickName
    {
      get { return this._nickName; }
      // A null NickName keeps its flag but is left out by Write, so a reader sees no field 2 at
      // all rather than an empty string.
      set { this.__isset.nickName = true; this._nickName = value; }
    }

    public int DefaultImage
    {
      get { return this._defaultImage; }
      set { this.__isset.defaultImage = true; this._defaultImage = value; }
    }

    public RequestUpdateName.Isset __isset;

    [Serializable]
    public struct Isset
    {
      public bool userId;
      public bool nickName;
      public bool defaultImage;
    }

    public RequestUpdateName()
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
        // Fields may arrive in any order. Each id is checked against its expected wire type, and
        // mismatches are skipped so the stream stays aligned.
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
            if (tfield.Type == TType.String)
            {
              this.NickName = iprot.ReadString();
              break;
            }
            TProtocolUtil.Skip(iprot, tfield.Type);
            break;
          case 3:
            if (tfield.Type == TType.I32)
            {
              this.DefaultImage = iprot.ReadI32();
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
      TStruct tstruct = new TStruct("RequestUpdateName");
      oprot.WriteStructBegin(tstruct);
      if (this.__isset.userId)
      {
        oprot.WriteFieldBegin(new TField("userId", TType.I32, 1));
        oprot.WriteI32(this.UserId);
        oprot.WriteFieldEnd();
      }
      // The null check guards WriteString. Field 2 sits between the two int fields so the output
      // stays in id order, though Read here accepts any order.
      if (this.NickName != null && this.__isset.nickName)
      {
        oprot.WriteFieldBegin(new TField("nickName", TType.String, 2));
        oprot.WriteString(this.NickName);
        oprot.WriteFieldEnd();
      }
      if (this.__isset.defaultImage)
      {
        oprot.WriteFieldBegin(new TField("defaultImage", TType.I32, 3));
        oprot.WriteI32(this.DefaultImage);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }
}
