/*
 * Returns the result of a reward claim as one optional Commodity struct (field 1). Read creates a
 * new Commodity and lets it decode its own fields from the same protocol. Write emits the field
 * only when the setter raised __isset.commodity and the value is non-null, handing the body to
 * Commodity.Write.
 */
using System;
using System.Text;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;

namespace com.lantevan.shop
{
  [Serializable]
  public class ResponseGetReward : TBase
  {
    private Commodity _commodity;

    public Commodity Commodity
    {
      get
      {
        return this._commodity;
      }
      set
      {
        this.__isset.commodity = true;
        this._commodity = value;
      }
    }

    public ResponseGetReward.Isset __isset;

    [Serializable]
    public struct Isset
    {
      public bool commodity;
    }

    public ResponseGetReward()
    {
    }

    public void Read(TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        // Unknown IDs, or field 1 sent as a non-struct type, are skipped, leaving Commodity null
        // on a fresh instance.
        TField tfield = iprot.ReadFieldBegin();
        if (tfield.Type == TType.Stop)
          break;
        switch (tfield.ID)
        {
          case 1:
            if (tfield.Type == TType.Struct)
            {
              this.Commodity = new Commodity();
              this.Commodity.Read(iprot);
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
      TStruct tstruct = new TStruct("ResponseGetReward");
      oprot.WriteStructBegin(tstruct);
      TField tfield = new TField();
      if (this.Commodity != null && this.__isset.commodity)
      {
        tfield.Name = "commodity";
        tfield.Type = TType.Struct;
        tfield.ID = (short) 1;
        oprot.WriteFieldBegin(tfield);
        this.Commodity.Write(oprot);
        oprot.WriteFieldEnd();
      }
      // The stop marker lets Read's loop end even when no commodity was written.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString()
    {
      StringBuilder stringBuilder = new StringBuilder("ResponseGetReward(");
      stringBuilder.Append("Commodity: ");
      // Null is printed as <null>, so logging an empty response does not throw.
      stringBuilder.Append(this.Commodity == null ? "<null>" : this.Commodity.ToString());
      stringBuilder.Append(")");
      return stringBuilder.ToString();
    }
  }
}
