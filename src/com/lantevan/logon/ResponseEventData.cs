/*
 * Carries a list of Activity structs and three strings as Thrift fields 1 to 4. Each setter raises
 * a flag in __isset. Read builds the list element by element, letting each Activity read itself
 * from the same protocol. Write mirrors that by writing a list header and then calling each
 * element's own Write. Reference fields are written only when both flagged and non-null.
 */
using System;
using System.Collections.Generic;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;

namespace com.lantevan.logon
{
  /// <summary>
  /// The running activities and the base URL of the notice and help pages.
  /// </summary>
  [Serializable]
  public class ResponseEventData : TBase
  {
    private List<Activity> _activityList;
    private string _baseUrl;
    private string _noticesUrl;
    private string _helpUrl;

    public List<Activity> ActivityList
    {
      get { return this._activityList; }
      // The setter stores the given list reference itself, so later changes to that list show up
      // in the next Write.
      set { this.__isset.activityList = true; this._activityList = value; }
    }

    public string BaseUrl
    {
      get { return this._baseUrl; }
      set { this.__isset.baseUrl = true; this._baseUrl = value; }
    }

    public string NoticesUrl
    {
      get { return this._noticesUrl; }
      set { this.__isset.noticesUrl = true; this._noticesUrl = value; }
    }

    public string HelpUrl
    {
      get { return this._helpUrl; }
      set { this.__isset.helpUrl = true; this._helpUrl = value; }
    }

    public ResponseEventData.Isset __isset;

    [Serializable]
    public struct Isset
    {
      public bool activityList;
      public bool baseUrl;
      public bool noticesUrl;
      public bool helpUrl;
    }

    public ResponseEventData()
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
            if (tfield.Type == TType.List)
            {
              // A fresh list is built each time, so a second field 1 in one message replaces the
              // first rather than extending it.
              List<Activity> _list1 = new List<Activity>();
              TList _tlist2 = iprot.ReadListBegin();
              // The element count comes from the list header. For example, a header count of 3
              // reads three Activity structs in turn, each through Activity.Read on the same
              // protocol.
              for (int _i3 = 0; _i3 < _tlist2.Count; ++_i3)
              {
                Activity _elem4 = new Activity();
                _elem4.Read(iprot);
                _list1.Add(_elem4);
              }
              iprot.ReadListEnd();
              // Assigning through the property marks the field present only after the whole list
              // has been read.
              this.ActivityList = _list1;
              break;
            }
            // A field 1 that is not a list, such as a single struct, is skipped whole.
            TProtocolUtil.Skip(iprot, tfield.Type);
            break;
          case 2:
            if (tfield.Type == TType.String)
            {
              this.BaseUrl = iprot.ReadString();
              break;
            }
            TProtocolUtil.Skip(iprot, tfield.Type);
            break;
          case 3:
            if (tfield.Type == TType.String)
            {
              this.NoticesUrl = iprot.ReadString();
              break;
            }
            TProtocolUtil.Skip(iprot, tfield.Type);
            break;
          case 4:
            if (tfield.Type == TType.String)
            {
              this.HelpUrl = iprot.ReadString();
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
      TStruct tstruct = new TStruct("ResponseEventData");
      oprot.WriteStructBegin(tstruct);
      if (this.ActivityList != null && this.__isset.activityList)
      {
        oprot.WriteFieldBegin(new TField("activityList", TType.List, 1));
        // The header declares element type Struct and the list's current Count. That count must
        // match the number of elements written after it, so the list must not change during Write.
        oprot.WriteListBegin(new TList(TType.Struct, this.ActivityList.Count));
        foreach (Activity _iter5 in this.ActivityList)
        {
          _iter5.Write(oprot);
        }
        oprot.WriteListEnd();
        oprot.WriteFieldEnd();
      }
      // The three URL strings follow the same rule: each is written only if flagged and non-null,
      // and left out otherwise.
      if (this.BaseUrl != null && this.__isset.baseUrl)
      {
        oprot.WriteFieldBegin(new TField("baseUrl", TType.String, 2));
        oprot.WriteString(this.BaseUrl);
        oprot.WriteFieldEnd();
      }
      if (this.NoticesUrl != null && this.__isset.noticesUrl)
      {
        oprot.WriteFieldBegin(new TField("noticesUrl", TType.String, 3));
        oprot.WriteString(this.NoticesUrl);
        oprot.WriteFieldEnd();
      }
      if (this.HelpUrl != null && this.__isset.helpUrl)
      {
        oprot.WriteFieldBegin(new TField("helpUrl", TType.String, 4));
        oprot.WriteString(this.HelpUrl);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }
}
