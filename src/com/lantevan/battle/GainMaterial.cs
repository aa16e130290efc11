/*
 * Pairs a material ID with an amount as Thrift fields 1 and 2, both I32. Setters raise __isset
 * flags. Read fills fields through those setters and skips any unknown or mistyped field, while
 * Write emits each field only when its flag is set. ToString formats both values for display.
 */
using System;
using System.Text;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;

namespace com.lantevan.battle
{
  /// <summary>
  /// A normal material won in a battle and how many.
  /// </summary>
  [Serializable]
  public class GainMaterial : TBase
  {
    private int _materialId;
    private int _amount;

    public int MaterialId
    {
      get
      {
        return this._materialId;
      }
      set
      {
        this.__isset.materialId = true;
        this._materialId = value;
      }
    }

    /// <summary>
    /// Any int is accepted here, including zero or negative values; no range is checked.
    /// </summary>
    public int Amount
    {
      get
      {
        return this._amount;
      }
      set
      {
        this.__isset.amount = true;
        this._amount = value;
      }
    }

    public GainMaterial.Isset __isset;

    [Serializable]
    public struct Isset
    {
      public bool materialId;
      public bool amount;
    }

    public GainMaterial()
    {
    }

    /// <summary>
    /// Fields may arrive in either order, and a repeated ID overwrites the earlier value because
    /// the setter runs each time.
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
              this.MaterialId = iprot.ReadI32();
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
      TStruct tstruct = new TStruct("GainMaterial");
      oprot.WriteStructBegin(tstruct);
      // One TField is reused, and its name, type and ID are rewritten before each WriteFieldBegin.
      TField tfield = new TField();
      if (this.__isset.materialId)
      {
        tfield.Name = "materialId";
        tfield.Type = TType.I32;
        tfield.ID = (short) 1;
        oprot.WriteFieldBegin(tfield);
        oprot.WriteI32(this.MaterialId);
        oprot.WriteFieldEnd();
      }
      if (this.__isset.amount)
      {
        tfield.Name = "amount";
        tfield.Type = TType.I32;
        tfield.ID = (short) 2;
        oprot.WriteFieldBegin(tfield);
        oprot.WriteI32(this.Amount);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Prints stored values regardless of flags, so an unset Amount reads as 0. For MaterialId 3
    /// and Amount 10 the result is GainMaterial(MaterialId: 3,Amount: 10).
    /// </summary>
    public override string ToString()
    {
      StringBuilder stringBuilder = new StringBuilder("GainMaterial(");
      stringBuilder.Append("MaterialId: ");
      stringBuilder.Append(this.MaterialId);
      stringBuilder.Append(",Amount: ");
      stringBuilder.Append(this.Amount);
      stringBuilder.Append(")");
      return stringBuilder.ToString();
    }
  }
}
