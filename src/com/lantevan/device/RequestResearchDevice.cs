/*
 * Encodes a user id and a device id as Thrift I32 fields 1 and 2. Each setter raises its __isset
 * flag, and Write emits only flagged fields followed by Stop. Read loops until Stop, assigning
 * known IDs through the setters.
 */
using System;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;

namespace com.lantevan.device
{
  /// <summary>
  /// Researches the next grade of a device.
  /// </summary>
  [Serializable]
  public class RequestResearchDevice : TBase
  {
    private int _userId;
    private int _deviceId;

    public int UserId
    {
      get { return this._userId; }
      set { this.__isset.userId = true; this._userId = value; }
    }

    public int DeviceId
    {
      get { return this._deviceId; }
      set { this.__isset.deviceId = true; this._deviceId = value; }
    }

    /// <summary>
    /// A field never assigned is not written at all, so a DeviceId left at its default 0 is not
    /// sent unless it was set explicitly.
    /// </summary>
    public RequestResearchDevice.Isset __isset;

    [Serializable]
    public struct Isset
    {
      public bool userId;
      public bool deviceId;
    }

    public RequestResearchDevice()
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
          // Both IDs expect I32. A mismatched wire type or any other ID is skipped, so reading
          // continues at the next field.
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
              this.DeviceId = iprot.ReadI32();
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
      TStruct tstruct = new TStruct("RequestResearchDevice");
      oprot.WriteStructBegin(tstruct);
      if (this.__isset.userId)
      {
        oprot.WriteFieldBegin(new TField("userId", TType.I32, 1));
        oprot.WriteI32(this.UserId);
        oprot.WriteFieldEnd();
      }
      if (this.__isset.deviceId)
      {
        oprot.WriteFieldBegin(new TField("deviceId", TType.I32, 2));
        oprot.WriteI32(this.DeviceId);
        oprot.WriteFieldEnd();
      }
      // Stop closes the field list, and the reader stops here even if no field was written before
      // it.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }
}
