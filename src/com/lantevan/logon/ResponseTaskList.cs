/*
 * Carries a boolean result, a list of DailyTask structs and a nested UserStatus struct as Thrift
 * fields 1 to 3. Setters mark presence in __isset. Read rebuilds the list and the nested struct by
 * creating new instances and letting each read itself from the same protocol. Write hands the
 * protocol to each nested object in turn. The list and the status are written only when flagged
 * and non-null.
 */
using System;
using System.Collections.Generic;
using com.lantevan.userinfo;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;

namespace com.lantevan.logon
{
  /// <summary>
  /// The daily tasks and, after a refresh, the user's status with the gems taken.
  /// </summary>
  [Serializable]
  public class ResponseTaskList : TBase
  {
    private bool _result;
    private List<DailyTask> _taskList;
    private UserStatus _status;

    public bool Result
    {
      get { return this._result; }
      // A false Result set through the property is still written; only an unset Result is left
      // out.
      set { this.__isset.result = true; this._result = value; }
    }

    public List<DailyTask> TaskList
    {
      get { return this._taskList; }
      set { this.__isset.taskList = true; this._taskList = value; }
    }

    public UserStatus Status
    {
      get { return this._status; }
      set { this.__isset.status = true; this._status = value; }
    }

    public ResponseTaskList.Isset __isset;

    [Serializable]
    public struct Isset
    {
      public bool result;
      public bool taskList;
      public bool status;
    }

    public ResponseTaskList()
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
            if (tfield.Type == TType.List)
            {
              // A new list is made for each field 1, so the previous TaskList object is replaced,
              // not refilled.
              List<DailyTask> _list1 = new List<DailyTask>();
              TList _tlist2 = iprot.ReadListBegin();
              // The count comes from the list header. With a count of 2, the loop reads two
              // DailyTask structs back to back.
              for (int _i3 = 0; _i3 < _tlist2.Count; ++_i3)
              {
                DailyTask _elem4 = new DailyTask();
                _elem4.Read(iprot);
                _list1.Add(_elem4);
              }
              iprot.ReadListEnd();
              this.TaskList = _list1;
              break;
            }
            TProtocolUtil.Skip(iprot, tfield.Type);
            break;
          case 3:
            if (tfield.Type == TType.Struct)
            {
              // The new UserStatus is read in full before it is assigned, so Status is only
              // replaced once its read returns.
              UserStatus _elem5 = new UserStatus();
              _elem5.Read(iprot);
              this.Status = _elem5;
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
      TStruct tstruct = new TStruct("ResponseTaskList");
      oprot.WriteStructBegin(tstruct);
      if (this.__isset.result)
      {
        oprot.WriteFieldBegin(new TField("result", TType.Bool, 1));
        oprot.WriteBool(this.Result);
        oprot.WriteFieldEnd();
      }
      if (this.TaskList != null && this.__isset.taskList)
      {
        oprot.WriteFieldBegin(new TField("taskList", TType.List, 2));
        // Element type is Struct and the count is the list's current Count, so the foreach must
        // write exactly that many elements.
        oprot.WriteListBegin(new TList(TType.Struct, this.TaskList.Count));
        foreach (DailyTask _iter6 in this.TaskList)
        {
          _iter6.Write(oprot);
        }
        oprot.WriteListEnd();
        oprot.WriteFieldEnd();
      }
      if (this.Status != null && this.__isset.status)
      {
        oprot.WriteFieldBegin(new TField("status", TType.Struct, 3));
        // The nested struct is written by UserStatus itself, between this field's begin and end.
        this.Status.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }
}
