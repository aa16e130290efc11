/*
 * Holds three 32-bit integers (series, chapter and task index) as Thrift fields 1 to 3, each with
 * a presence flag in __isset raised by its setter. Read fills them through the setters from
 * matching fields in any order. Write emits only the flagged ones, reusing one TField for the
 * headers. ToString formats all three regardless of flags.
 */
using System;
using System.Text;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;

namespace com.lantevan.mission
{
  /// <summary>
  /// The player's story progress: the 1-based series, chapter and task of the next playable stage.
  /// </summary>
  [Serializable]
  public class Mission : TBase
  {
    private int _series;
    private int _chapter;
    private int _taskIndex;

    public int Series
    {
      get
      {
        return this._series;
      }
      set
      {
        this.__isset.series = true;
        this._series = value;
      }
    }

    public int Chapter
    {
      get
      {
        return this._chapter;
      }
      set
      {
        this.__isset.chapter = true;
        this._chapter = value;
      }
    }

    public int TaskIndex
    {
      get
      {
        return this._taskIndex;
      }
      set
      {
        this.__isset.taskIndex = true;
        this._taskIndex = value;
      }
    }

    /// <summary>
    /// All flags start false. A Mission read from a struct lacking field 2 keeps Chapter at 0 with
    /// its chapter flag false.
    /// </summary>
    public Mission.Isset __isset;

    [Serializable]
    public struct Isset
    {
      public bool series;
      public bool chapter;
      public bool taskIndex;
    }

    public Mission()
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
        // Each id must arrive as I32. Otherwise the field is skipped and its value and flag stay
        // as they were.
        switch (tfield.ID)
        {
          case 1:
            if (tfield.Type == TType.I32)
            {
              this.Series = iprot.ReadI32();
              break;
            }
            TProtocolUtil.Skip(iprot, tfield.Type);
            break;
          case 2:
            if (tfield.Type == TType.I32)
            {
              this.Chapter = iprot.ReadI32();
              break;
            }
            TProtocolUtil.Skip(iprot, tfield.Type);
            break;
          case 3:
            if (tfield.Type == TType.I32)
            {
              this.TaskIndex = iprot.ReadI32();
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
      TStruct tstruct = new TStruct("Mission");
      oprot.WriteStructBegin(tstruct);
      // One TField instance serves all three headers, and each block sets name, type and id before
      // WriteFieldBegin. A new block must set all three too, or it would carry the previous
      // field's values.
      TField tfield = new TField();
      if (this.__isset.series)
      {
        tfield.Name = "series";
        tfield.Type = TType.I32;
        tfield.ID = (short) 1;
        oprot.WriteFieldBegin(tfield);
        oprot.WriteI32(this.Series);
        oprot.WriteFieldEnd();
      }
      if (this.__isset.chapter)
      {
        tfield.Name = "chapter";
        tfield.Type = TType.I32;
        tfield.ID = (short) 2;
        oprot.WriteFieldBegin(tfield);
        oprot.WriteI32(this.Chapter);
        oprot.WriteFieldEnd();
      }
      if (this.__isset.taskIndex)
      {
        tfield.Name = "taskIndex";
        tfield.Type = TType.I32;
        tfield.ID = (short) 3;
        oprot.WriteFieldBegin(tfield);
        oprot.WriteI32(this.TaskIndex);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Prints the stored values even when unset, so an unset field shows 0. For example, Series 2,
    /// Chapter 5 and TaskIndex 1 give "Mission(Series: 2,Chapter: 5,TaskIndex: 1)".
    /// </summary>
    public override string ToString()
    {
      StringBuilder stringBuilder = new StringBuilder("Mission(");
      stringBuilder.Append("Series: ");
      stringBuilder.Append(this.Series);
      stringBuilder.Append(",Chapter: ");
      stringBuilder.Append(this.Chapter);
      stringBuilder.Append(",TaskIndex: ");
      stringBuilder.Append(this.TaskIndex);
      stringBuilder.Append(")");
      return stringBuilder.ToString();
    }
  }
}
