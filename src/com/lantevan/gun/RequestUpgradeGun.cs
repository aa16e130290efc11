/*
 * Holds the user id and gun uid of an upgrade request and moves them to and from Thrift as I32
 * fields 1 and 2. Assigning a property flags it in __isset. Write emits flagged fields only, then
 * Stop, and Read loops by field ID until Stop, passing unknown or mistyped fields to Skip.
 */
using System;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;

namespace com.lantevan.gun
{
  /// <summary>
  /// Raises an owned gun one upgrade level for its coins and crystal.
  /// </summary>
  [Serializable]
  public class RequestUpgradeGun : TBase
  {
    private int _userId;
    private int _gunUid;

    public int UserId
    {
      get { return this._userId; }
      set { this.__isset.userId = true; this._userId = value; }
    }

    /// <summary>
    /// Flagged on every assignment, so a default 0 that was never set is not written.
    /// </summary>
    public int GunUid
    {
      get { return this._gunUid; }
      set { this.__isset.gunUid = true; this._gunUid = value; }
    }

    /// <summary>
    /// Public, so callers may toggle flags directly to include or drop a field on Write.
    /// </summary>
    public RequestUpgradeGun.Isset __isset;

    [Serializable]
    public struct Isset
    {
      public bool userId;
      public bool gunUid;
    }

    public RequestUpgradeGun()
    {
    }

    /// <summary>
    /// State is not reset first; fields not present keep their earlier values.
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
              this.GunUid = iprot.ReadI32();
              break;
            }
            TProtocolUtil.Skip(iprot, tfield.Type);
            break;
          // Unrecognised IDs are skipped so the read continues with the next field.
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
      TStruct tstruct = new TStruct("RequestUpgradeGun");
      oprot.WriteStructBegin(tstruct);
      if (this.__isset.userId)
      {
        oprot.WriteFieldBegin(new TField("userId", TType.I32, 1));
        oprot.WriteI32(this.UserId);
        oprot.WriteFieldEnd();
      }
      // An unflagged GunUid leaves field 2 out entirely.
      if (this.__isset.gunUid)
      {
        oprot.WriteFieldBegin(new TField("gunUid", TType.I32, 2));
        oprot.WriteI32(this.GunUid);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }
}
