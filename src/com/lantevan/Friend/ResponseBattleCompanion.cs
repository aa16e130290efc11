/*
 * Carries two lists of FriendInfo structs through a Thrift protocol, friends as field 1 and
 * strangers as field 2. Read creates one FriendInfo per counted element and lets it read its own
 * nested struct from the same stream. Write hands each element the same output protocol, so this
 * class only frames the lists. Setters raise __isset flags, and Write sends a list only when it is
 * non-null and flagged.
 */
using System;
using System.Collections.Generic;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;

namespace com.lantevan.Friend
{
  /// <summary>
  /// Friends and strangers who can join a battle.
  /// </summary>
  [Serializable]
  public class ResponseBattleCompanion : TBase
  {
    private List<FriendInfo> _friends;
    private List<FriendInfo> _strangers;

    public List<FriendInfo> Friends
    {
      get { return this._friends; }
      set { this.__isset.friends = true; this._friends = value; }
    }

    public List<FriendInfo> Strangers
    {
      get { return this._strangers; }
      set { this.__isset.strangers = true; this._strangers = value; }
    }

    public ResponseBattleCompanion.Isset __isset;

    [Serializable]
    public struct Isset
    {
      public bool friends;
      public bool strangers;
    }

    public ResponseBattleCompanion()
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
              // Each element is read fully, up to its own stop marker, before the next one begins.
              // A count of 0 gives an empty Friends list that is still flagged as set.
              List<FriendInfo> _list1 = new List<FriendInfo>();
              TList _tlist2 = iprot.ReadListBegin();
              for (int _i3 = 0; _i3 < _tlist2.Count; ++_i3)
              {
                FriendInfo _elem4 = new FriendInfo();
                _elem4.Read(iprot);
                _list1.Add(_elem4);
              }
              iprot.ReadListEnd();
              this.Friends = _list1;
              break;
            }
            TProtocolUtil.Skip(iprot, tfield.Type);
            break;
          case 2:
            if (tfield.Type == TType.List)
            {
              List<FriendInfo> _list5 = new List<FriendInfo>();
              TList _tlist6 = iprot.ReadListBegin();
              for (int _i7 = 0; _i7 < _tlist6.Count; ++_i7)
              {
                FriendInfo _elem8 = new FriendInfo();
                _elem8.Read(iprot);
                _list5.Add(_elem8);
              }
              iprot.ReadListEnd();
              // Replaces any earlier Strangers list whole, the same way field 1 replaces Friends.
              this.Strangers = _list5;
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
      TStruct tstruct = new TStruct("ResponseBattleCompanion");
      oprot.WriteStructBegin(tstruct);
      if (this.Friends != null && this.__isset.friends)
      {
        oprot.WriteFieldBegin(new TField("friends", TType.List, 1));
        oprot.WriteListBegin(new TList(TType.Struct, this.Friends.Count));
        // Every element must be non-null, because each one is asked to write itself. The count
        // written comes from Friends.Count before the loop, so the list must not change while it
        // is being written.
        foreach (FriendInfo _iter9 in this.Friends)
        {
          // Each FriendInfo writes only its own flagged fields, so entries in one list can carry
          // different field sets.
          _iter9.Write(oprot);
        }
        oprot.WriteListEnd();
        oprot.WriteFieldEnd();
      }
      if (this.Strangers != null && this.__isset.strangers)
      {
        oprot.WriteFieldBegin(new TField("strangers", TType.List, 2));
        oprot.WriteListBegin(new TList(TType.Struct, this.Strangers.Count));
        foreach (FriendInfo _iter10 in this.Strangers)
        {
          _iter10.Write(oprot);
        }
        oprot.WriteListEnd();
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }
}
