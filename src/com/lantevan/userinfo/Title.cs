/*
 * Holds a user's title as four 32-bit integers and converts it to and from the Thrift wire format.
 * Each property setter also raises a matching flag in __isset. Read decodes fields by id (1 to 4)
 * through those setters, so decoded fields are flagged. Write emits only the flagged fields and
 * then a stop marker. ToString prints all four values whatever their flags.
 */
using System;
using System.Text;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;

namespace com.lantevan.userinfo
{
  /// <summary>
  /// A title the user holds: its id (the TitleType value), level and experience toward the next level.
  /// </summary>
  [Serializable]
  public class Title : TBase
  {
    /// <summary>
    /// The backing fields stay 0 until a setter or Read assigns them.
    /// </summary>
    private int _id;
    private int _level;
    private int _currExp;
    private int _needExp;

    public int Id
    {
      get
      {
        return this._id;
      }
      set
      {
        // Setting the flag is what makes Write include this field, and assigning 0 still counts as
        // set.
        this.__isset.id = true;
        this._id = value;
      }
    }

    public int Level
    {
      get
      {
        return this._level;
      }
      set
      {
        this.__isset.level = true;
        this._level = value;
      }
    }

    public int CurrExp
    {
      get
      {
        return this._currExp;
      }
      set
      {
        this.__isset.currExp = true;
        this._currExp = value;
      }
    }

    public int NeedExp
    {
      get
      {
        return this._needExp;
      }
      set
      {
        this.__isset.needExp = true;
        this._needExp = value;
      }
    }

    /// <summary>
    /// Public and mutable, so clearing a flag by hand drops that field from Write while its value
    /// stays in the object.
    /// </summary>
    public Title.Isset __isset;

    [Serializable]
    public struct Isset
    {
      public bool id;
      public bool level;
      public bool currExp;
      public bool needExp;
    }

    public Title()
    {
    }

    public void Read(TProtocol iprot)
    {
      iprot.ReadStructBegin();
      // Fields are decoded in whatever order they arrive, and the loop ends only at a Stop field.
      while (true)
      {
        TField tfield = iprot.ReadFieldBegin();
        if (tfield.Type == TType.Stop)
          break;
        switch (tfield.ID)
        {
          case 1:
            // A field with id 1 but a type other than I32 is skipped, which leaves Id and its flag
            // as they were.
            if (tfield.Type == TType.I32)
            {
              this.Id = iprot.ReadI32();
              break;
            }
            TProtocolUtil.Skip(iprot, tfield.Type);
            break;
          case 2:
            if (tfield.Type == TType.I32)
            {
              this.Level = iprot.ReadI32();
              break;
            }
            TProtocolUtil.Skip(iprot, tfield.Type);
            break;
          case 3:
            if (tfield.Type == TType.I32)
            {
              this.CurrExp = iprot.ReadI32();
              break;
            }
            TProtocolUtil.Skip(iprot, tfield.Type);
            break;
          case 4:
            if (tfield.Type == TType.I32)
            {
              this.NeedExp = iprot.ReadI32();
              break;
            }
            TProtocolUtil.Skip(iprot, tfield.Type);
            break;
          // Ids other than 1 to 4 are skipped rather than treated as errors, so extra fields in
          // the stream don't stop decoding.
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
      TStruct tstruct = new TStruct("Title");
      oprot.WriteStructBegin(tstruct);
      // This one TField is reused for every field, and each block sets its name, type and id again
      // before writing.
      TField tfield = new TField();
      if (this.__isset.id)
      {
        tfield.Name = "id";
        tfield.Type = TType.I32;
        tfield.ID = (short) 1;
        oprot.WriteFieldBegin(tfield);
        oprot.WriteI32(this.Id);
        oprot.WriteFieldEnd();
      }
      if (this.__isset.level)
      {
        tfield.Name = "level";
        tfield.Type = TType.I32;
        tfield.ID = (short) 2;
        oprot.WriteFieldBegin(tfield);
        oprot.WriteI32(this.Level);
        oprot.WriteFieldEnd();
      }
      if (this.__isset.currExp)
      {
        tfield.Name = "currExp";
        tfield.Type = TType.I32;
        tfield.ID = (short) 3;
        oprot.WriteFieldBegin(tfield);
        oprot.WriteI32(this.CurrExp);
        oprot.WriteFieldEnd();
      }
      if (this.__isset.needExp)
      {
        tfield.Name = "needExp";
        tfield.Type = TType.I32;
        tfield.ID = (short) 4;
        oprot.WriteFieldBegin(tfield);
        oprot.WriteI32(this.NeedExp);
        oprot.WriteFieldEnd();
      }
      // The reader's loop ends only at this stop marker, as Read above shows.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Unflagged fields still appear here with their current values, which is 0 if they were never
    /// assigned.
    /// </summary>
    public override string ToString()
    {
      StringBuilder stringBuilder = new StringBuilder("Title(");
      stringBuilder.Append("Id: ");
      stringBuilder.Append(this.Id);
      stringBuilder.Append(",Level: ");
      stringBuilder.Append(this.Level);
      stringBuilder.Append(",CurrExp: ");
      stringBuilder.Append(this.CurrExp);
      stringBuilder.Append(",NeedExp: ");
      stringBuilder.Append(this.NeedExp);
      stringBuilder.Append(")");
      return stringBuilder.ToString();
    }
  }
}
