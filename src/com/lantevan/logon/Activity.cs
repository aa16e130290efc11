/*
 * Moves an event's int type (field 1) and double value (field 2) over Thrift, and formats both for
 * display. Setters flag each field, Write sends flagged fields only, and Read fills them by ID
 * until Stop, skipping others. ToString prints both properties whether or not they were set.
 */
using System;
using System.Text;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;

namespace com.lantevan.logon
{
  /// <summary>
  /// A running event: its type (1 to 14) and the value it sets, a count or a multiplier.
  /// </summary>
  [Serializable]
  public class Activity : TBase
  {
    private int _type;
    private double _value;

    public int Type
    {
      get
      {
        return this._type;
      }
      set
      {
        this.__isset.type = true;
        this._type = value;
      }
    }

    /// <summary>
    /// Read accepts field 2 only as TType.Double, so an integer-typed field 2 is skipped.
    /// </summary>
    public double Value
    {
      get
      {
        return this._value;
      }
      set
      {
        this.__isset.value = true;
        this._value = value;
      }
    }

    public Activity.Isset __isset;

    [Serializable]
    public struct Isset
    {
      public bool type;
      public bool value;
    }

    public Activity()
    {
    }

    /// <summary>
    /// Fields absent from the input keep their prior values; nothing is reset.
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
              this.Type = iprot.ReadI32();
              break;
            }
            TProtocolUtil.Skip(iprot, tfield.Type);
            break;
          case 2:
            if (tfield.Type == TType.Double)
            {
              this.Value = iprot.ReadDouble();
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
      TStruct tstruct = new TStruct("Activity");
      oprot.WriteStructBegin(tstruct);
      // One TField is reused: its name, type and ID are overwritten before each WriteFieldBegin.
      TField tfield = new TField();
      if (this.__isset.type)
      {
        tfield.Name = "type";
        tfield.Type = TType.I32;
        tfield.ID = (short) 1;
        oprot.WriteFieldBegin(tfield);
        oprot.WriteI32(this.Type);
        oprot.WriteFieldEnd();
      }
      // Value is written only if assigned, so an unset 0.0 is not sent.
      if (this.__isset.value)
      {
        tfield.Name = "value";
        tfield.Type = TType.Double;
        tfield.ID = (short) 2;
        oprot.WriteFieldBegin(tfield);
        oprot.WriteDouble(this.Value);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Unset fields print as defaults: a fresh instance gives Activity(Type: 0,Value: 0), so the
    /// text does not show which fields were sent.
    /// </summary>
    public override string ToString()
    {
      StringBuilder stringBuilder = new StringBuilder("Activity(");
      stringBuilder.Append("Type: ");
      stringBuilder.Append(this.Type);
      stringBuilder.Append(",Value: ");
      stringBuilder.Append(this.Value);
      stringBuilder.Append(")");
      return stringBuilder.ToString();
    }
  }
}
