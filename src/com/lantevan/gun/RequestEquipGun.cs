/*
 * Carries the user id, gun uid and category of an equip request as Thrift fields 1 to 3, all I32.
 * Each setter flags its field, Write emits only flagged fields followed by Stop, and Read loops
 * over incoming fields by ID until Stop, skipping unknown IDs or non-I32 data.
 */
using System;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;

namespace com.lantevan.gun
{
  /// <summary>
  /// Equips a gun in its category.
  /// </summary>
  [Serializable]
  public class RequestEquipGun : TBase
  {
    private int _userId;
    private int _gunUid;
    private int _category;

    /// <summary>
    /// Setting any value, including 0, flags it; a UserId never assigned is not sent at all rather
    /// than sent as 0.
    /// </summary>
    public int UserId
    {
      get { return this._userId; }
      set { this.__isset.userId = true; this._userId = value; }
    }

    public int GunUid
    {
      get { return this._gunUid; }
      set { this.__isset.gunUid = true; this._gunUid = value; }
    }

    public int Category
    {
      get { return this._category; }
      set { this.__isset.category = true; this._category = value; }
    }

    /// <summary>
    /// Flags can be cleared directly to omit a field from the next Write.
    /// </summary>
    public RequestEquipGun.Isset __isset;

    [Serializable]
    public struct Isset
    {
      public bool userId;
      public bool gunUid;
      public bool category;
    }

    public RequestEquipGun()
    {
    }

    /// <summary>
    /// Existing values are not reset, so fields missing from the input keep their previous state.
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
            // A field 1 of another wire type is skipped, so UserId stays unset if it was not set
            // before.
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
          case 3:
            if (tfield.Type == TType.I32)
            {
              this.Category = iprot.ReadI32();
              break;
            }
            TProtocolUtil.Skip(iprot, tfield.Type);
            break;
          // Unknown IDs are skipped so reading carries on past them.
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
      TStruct tstruct = new TStruct("RequestEquipGun");
      oprot.WriteStructBegin(tstruct);
      if (this.__isset.userId)
      {
        oprot.WriteFieldBegin(new TField("userId", TType.I32, 1));
        oprot.WriteI32(this.UserId);
        oprot.WriteFieldEnd();
      }
      if (this.__isset.gunUid)
      {
        oprot.WriteFieldBegin(new TField("gunUid", TType.I32, 2));
        oprot.WriteI32(this.GunUid);
        oprot.WriteFieldEnd();
      }
      // Category is written only if assigned; otherwise the receiver sees no field 3.
      if (this.__isset.category)
      {
        oprot.WriteFieldBegin(new TField("category", TType.I32, 3));
        oprot.WriteI32(this.Category);
        oprot.WriteFieldEnd();
      }
      // Stop closes the field list.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }
}
