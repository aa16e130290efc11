/*
 * Wraps one nested Mission struct as Thrift field 1. Read creates a new Mission and lets it read
 * its own fields from the same protocol, then stores it through the setter. Write hands the
 * protocol to the stored Mission between its field header and field end.
 */
using System;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;

namespace com.lantevan.mission
{
  /// <summary>
  /// The highest mission the user has unlocked.
  /// </summary>
  [Serializable]
  public class ResponseMissionData : TBase
  {
    private Mission _mission;

    public Mission Mission
    {
      get { return this._mission; }
      set { this.__isset.mission = true; this._mission = value; }
    }

    public ResponseMissionData.Isset __isset;

    [Serializable]
    public struct Isset
    {
      public bool mission;
    }

    public ResponseMissionData()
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
            if (tfield.Type == TType.Struct)
            {
              // A fresh Mission is made each time, so an earlier Mission object held here is
              // replaced, not changed in place.
              Mission _elem1 = new Mission();
              _elem1.Read(iprot);
              this.Mission = _elem1;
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
      TStruct tstruct = new TStruct("ResponseMissionData");
      oprot.WriteStructBegin(tstruct);
      // The field is left out when unset or null. Reading that output with Read then leaves
      // Mission null with its flag false.
      if (this.Mission != null && this.__isset.mission)
      {
        oprot.WriteFieldBegin(new TField("mission", TType.Struct, 1));
        this.Mission.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }
}
