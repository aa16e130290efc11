/*
 * Carries a user id and an amount as a two-field Thrift struct. The setters flag each field, Write
 * sends only the flagged ones (field 1, then field 2) followed by a stop marker, and Read fills
 * fields by id through the same setters.
 */
using System;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;

namespace com.lantevan.shop
{
  /// <summary>
  /// Buys gacha tickets for gems.
  /// </summary>
  [Serializable]
  public class RequestBuyTickets : TBase
  {
    private int _userId;
    private int _amount;

    public int UserId
    {
      get { return this._userId; }
      set { this.__isset.userId = true; this._userId = value; }
    }

    public int Amount
    {
      get { return this._amount; }
      // Assigning Amount, even 0, flags it for Write. The struct itself puts no bound on the
      // value, so zero or negative counts pass through unchanged.
      set { this.__isset.amount = true; this._amount = value; }
    }

    public RequestBuyTickets.Isset __isset;

    [Serializable]
    public struct Isset
    {
      public bool userId;
      public bool amount;
    }

    public RequestBuyTickets()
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
        // Ids other than 1 and 2, or either id arriving with a non-I32 wire type, are skipped. The
        // matching property and its flag stay as they were.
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
              this.Amount = iprot.ReadI32();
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
      TStruct tstruct = new TStruct("RequestBuyTickets");
      oprot.WriteStructBegin(tstruct);
      // A request built without setting UserId carries no field 1 at all rather than a 0, so a
      // reader sees the field as absent.
      if (this.__isset.userId)
      {
        oprot.WriteFieldBegin(new TField("userId", TType.I32, 1));
        oprot.WriteI32(this.UserId);
        oprot.WriteFieldEnd();
      }
      if (this.__isset.amount)
      {
        oprot.WriteFieldBegin(new TField("amount", TType.I32, 2));
        oprot.WriteI32(this.Amount);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }
}
