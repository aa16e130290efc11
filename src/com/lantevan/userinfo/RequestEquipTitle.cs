/*
 * Pairs a user id with a title id as a two-field Thrift struct. Setters flag each field, Write
 * sends the flagged ones as I32 fields 1 and 2 followed by a stop marker, and Read fills them by
 * id through the same setters.
 */
using System;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;

namespace com.lantevan.userinfo
{
  /// <summary>
  /// Equips one of the user's titles.
  /// </summary>
  [Serializable]
  public class RequestEquipTitle : TBase
  {
    private int _userId;
    private int _titleId;

    public int UserId
    {
      get { return this._userId; }
      set { this.__isset.userId = true; this._userId = value; }
    }

    public int TitleId
    {
      get { return this._titleId; }
      // Any int is accepted. Nothing in this class checks the id against a user's TitleList.
      set { this.__isset.titleId = true; this._titleId = value; }
    }

    public RequestEquipTitle.Isset __isset;

    [Serializable]
    public struct Isset
    {
      public bool userId;
      public bool titleId;
    }

    public RequestEquipTitle()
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
        // Unknown ids and wrong wire types are skipped, so a stream with extra fields still yields
        // UserId and TitleId.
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
              this.TitleId = iprot.ReadI32();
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
      TStruct tstruct = new TStruct("RequestEquipTitle");
      oprot.WriteStructBegin(tstruct);
      // Unset fields are left out rather than written as 0, so a request with nothing assigned is
      // just the struct frame and a stop marker.
      if (this.__isset.userId)
      {
        oprot.WriteFieldBegin(new TField("userId", TType.I32, 1));
        oprot.WriteI32(this.UserId);
        oprot.WriteFieldEnd();
      }
      if (this.__isset.titleId)
      {
        oprot.WriteFieldBegin(new TField("titleId", TType.I32, 2));
        oprot.WriteI32(this.TitleId);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }
}
