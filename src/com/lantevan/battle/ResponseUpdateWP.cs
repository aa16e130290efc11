/*
 * Encodes a result flag, the current war points and a LeftRefreshTime count as Thrift fields 1 to
 * 3. Property setters mark __isset, and Write emits only the marked fields in ID order, followed
 * by Stop. Read assigns through the setters and skips unknown IDs or wrong wire types.
 */
using System;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;

namespace com.lantevan.battle
{
  /// <summary>
  /// The war points and the seconds until the next one is regained.
  /// </summary>
  [Serializable]
  public class ResponseUpdateWP : TBase
  {
    private bool _result;
    private int _warPoint;
    private int _leftRefreshTime;

    public bool Result
    {
      get { return this._result; }
      set { this.__isset.result = true; this._result = value; }
    }

    public int WarPoint
    {
      get { return this._warPoint; }
      set { this.__isset.warPoint = true; this._warPoint = value; }
    }

    public int LeftRefreshTime
    {
      get { return this._leftRefreshTime; }
      set { this.__isset.leftRefreshTime = true; this._leftRefreshTime = value; }
    }

    /// <summary>
    /// Check these flags before trusting LeftRefreshTime: an absent field reads back as 0 and
    /// cannot be told apart from a real 0 by value alone.
    /// </summary>
    public ResponseUpdateWP.Isset __isset;

    [Serializable]
    public struct Isset
    {
      public bool result;
      public bool warPoint;
      public bool leftRefreshTime;
    }

    public ResponseUpdateWP()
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
              this.Result = iprot.ReadBool();
              break;
            }
            TProtocolUtil.Skip(iprot, tfield.Type);
            break;
          case 2:
            if (tfield.Type == TType.I32)
            {
              this.WarPoint = iprot.ReadI32();
              break;
            }
            TProtocolUtil.Skip(iprot, tfield.Type);
            break;
          case 3:
            if (tfield.Type == TType.I32)
            {
              // Read as a plain 32-bit integer; no unit conversion happens here.
              this.LeftRefreshTime = iprot.ReadI32();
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
      TStruct tstruct = new TStruct("ResponseUpdateWP");
      oprot.WriteStructBegin(tstruct);
      if (this.__isset.result)
      {
        oprot.WriteFieldBegin(new TField("result", TType.Bool, 1));
        oprot.WriteBool(this.Result);
        oprot.WriteFieldEnd();
      }
      if (this.__isset.warPoint)
      {
        oprot.WriteFieldBegin(new TField("warPoint", TType.I32, 2));
        oprot.WriteI32(this.WarPoint);
        oprot.WriteFieldEnd();
      }
      // Example: with Result true and WarPoint 3 set and LeftRefreshTime never assigned, only
      // fields 1 and 2 are written. The reader then has leftRefreshTime false in __isset and
      // LeftRefreshTime 0.
      if (this.__isset.leftRefreshTime)
      {
        oprot.WriteFieldBegin(new TField("leftRefreshTime", TType.I32, 3));
        oprot.WriteI32(this.LeftRefreshTime);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }
}
