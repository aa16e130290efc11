/*
 * Carries one optional list of doubles, field 1, between Thrift peers. The RewardPercent setter
 * raises the matching __isset flag. Write emits the list only when that flag is raised and the
 * list is non-null, and Read fills it back from a protocol stream. A freshly built instance has
 * its flag false, so writing it yields only the struct framing and a stop marker.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;

namespace com.lantevan.shop
{
  [Serializable]
  public class DiamondsInfo : TBase
  {
    private List<double> _rewardPercent;

    public List<double> RewardPercent
    {
      get
      {
        return this._rewardPercent;
      }
      set
      {
        this.__isset.rewardPercent = true;
        this._rewardPercent = value;
      }
    }

    /// <summary>
    /// Only the setter raises this flag; as a struct it starts false, so a new instance has nothing
    /// to write.
    /// </summary>
    public DiamondsInfo.Isset __isset;

    [Serializable]
    public struct Isset
    {
      public bool rewardPercent;
    }

    public DiamondsInfo()
    {
    }

    public void Read(TProtocol iprot)
    {
      iprot.ReadStructBegin();
      // Loops field by field until the stop marker; other IDs, or field 1 with a non-list type,
      // are skipped so extra or mistyped fields don't stop decoding.
      while (true)
      {
        TField tfield = iprot.ReadFieldBegin();
        if (tfield.Type == TType.Stop)
          break;
        switch (tfield.ID)
        {
          case 1:
            if (tfield.Type == TType.List)
            {
              // A new list replaces any earlier contents, and the setter marks the field set even
              // when the incoming list has zero elements.
              this.RewardPercent = new List<double>();
              TList tlist = iprot.ReadListBegin();
              for (int index = 0; index < tlist.Count; ++index)
              {
                this.RewardPercent.Add(iprot.ReadDouble());
              }
              iprot.ReadListEnd();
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
      TStruct tstruct = new TStruct("DiamondsInfo");
      oprot.WriteStructBegin(tstruct);
      TField tfield = new TField();
      // Assigning null through the setter still raises the flag, so this null check is what keeps
      // Write from dereferencing it.
      if (this.RewardPercent != null && this.__isset.rewardPercent)
      {
        tfield.Name = "rewardPercent";
        tfield.Type = TType.List;
        tfield.ID = (short) 1;
        oprot.WriteFieldBegin(tfield);
        oprot.WriteListBegin(new TList(TType.Double, this.RewardPercent.Count));
        foreach (double num in this.RewardPercent)
          oprot.WriteDouble(num);
        oprot.WriteListEnd();
        oprot.WriteFieldEnd();
      }
      // The stop marker is what ends the field loop in Read; without it a reader would run on past
      // this struct.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString()
    {
      StringBuilder stringBuilder = new StringBuilder("DiamondsInfo(");
      stringBuilder.Append("RewardPercent: ");
      stringBuilder.Append((object) this.RewardPercent);
      stringBuilder.Append(")");
      return stringBuilder.ToString();
    }
  }
}
