/*
 * Encodes a user ID and three string lists as a Thrift struct with fields 1 to 4. Setters raise
 * their __isset flags. Read builds each list from a count-prefixed sequence of strings and assigns
 * it through the setter. Write sends each list only when it is non-null and flagged, as its
 * element count followed by the strings. The three lists are read and written independently, so
 * nothing here checks that they have equal lengths.
 */
using System;
using System.Collections.Generic;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;

namespace com.lantevan.Friend
{
  /// <summary>
  /// The user's Facebook friends as parallel lists of ids, names and picture URLs.
  /// </summary>
  [Serializable]
  public class RequestUpdateFBFriends : TBase
  {
    private int _userId;
    /// <summary>
    /// Read and Write keep element order, so index i in one list arrives as index i on the other
    /// side; any pairing with the other two lists rests on that order.
    /// </summary>
    private List<string> _fbIDs;
    private List<string> _nickNames;
    private List<string> _imageUrls;

    public int UserId
    {
      get { return this._userId; }
      set { this.__isset.userId = true; this._userId = value; }
    }

    public List<string> FbIDs
    {
      // The getter returns the stored list itself, so adding to it after assignment changes what
      // Write sends without touching the flag.
      get { return this._fbIDs; }
      set { this.__isset.fbIDs = true; this._fbIDs = value; }
    }

    public List<string> NickNames
    {
      get { return this._nickNames; }
      set { this.__isset.nickNames = true; this._nickNames = value; }
    }

    public List<string> ImageUrls
    {
      get { return this._imageUrls; }
      set { this.__isset.imageUrls = true; this._imageUrls = value; }
    }

    public RequestUpdateFBFriends.Isset __isset;

    [Serializable]
    public struct Isset
    {
      public bool userId;
      public bool fbIDs;
      public bool nickNames;
      public bool imageUrls;
    }

    public RequestUpdateFBFriends()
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
            if (tfield.Type == TType.I32)
            {
              this.UserId = iprot.ReadI32();
              break;
            }
            TProtocolUtil.Skip(iprot, tfield.Type);
            break;
          case 2:
            if (tfield.Type == TType.List)
            {
              // A fresh list is built and assigned only after the whole sequence is read. A second
              // field 2 therefore replaces the first, and a read that fails mid-list leaves the
              // old FbIDs in place. A count of 0 still yields an empty, flagged list rather than
              // null.
              List<string> _list1 = new List<string>();
              TList _tlist2 = iprot.ReadListBegin();
              for (int _i3 = 0; _i3 < _tlist2.Count; ++_i3)
              {
                _list1.Add(iprot.ReadString());
              }
              iprot.ReadListEnd();
              this.FbIDs = _list1;
              break;
            }
            TProtocolUtil.Skip(iprot, tfield.Type);
            break;
          case 3:
            if (tfield.Type == TType.List)
            {
              List<string> _list4 = new List<string>();
              TList _tlist5 = iprot.ReadListBegin();
              for (int _i6 = 0; _i6 < _tlist5.Count; ++_i6)
              {
                _list4.Add(iprot.ReadString());
              }
              iprot.ReadListEnd();
              this.NickNames = _list4;
              break;
            }
            TProtocolUtil.Skip(iprot, tfield.Type);
            break;
          case 4:
            if (tfield.Type == TType.List)
            {
              List<string> _list7 = new List<string>();
              TList _tlist8 = iprot.ReadListBegin();
              for (int _i9 = 0; _i9 < _tlist8.Count; ++_i9)
              {
                _list7.Add(iprot.ReadString());
              }
              iprot.ReadListEnd();
              this.ImageUrls = _list7;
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
      TStruct tstruct = new TStruct("RequestUpdateFBFriends");
      oprot.WriteStructBegin(tstruct);
      if (this.__isset.userId)
      {
        oprot.WriteFieldBegin(new TField("userId", TType.I32, 1));
        oprot.WriteI32(this.UserId);
        oprot.WriteFieldEnd();
      }
      if (this.FbIDs != null && this.__isset.fbIDs)
      {
        oprot.WriteFieldBegin(new TField("fbIDs", TType.List, 2));
        // The header count comes from Count at write time; for example, three ids give a String
        // list header of size 3 followed by three strings.
        oprot.WriteListBegin(new TList(TType.String, this.FbIDs.Count));
        foreach (string _iter10 in this.FbIDs)
        {
          oprot.WriteString(_iter10);
        }
        oprot.WriteListEnd();
        oprot.WriteFieldEnd();
      }
      // An empty list is still written, as a header of size 0, because only null or an unset flag
      // suppresses the field.
      if (this.NickNames != null && this.__isset.nickNames)
      {
        oprot.WriteFieldBegin(new TField("nickNames", TType.List, 3));
        oprot.WriteListBegin(new TList(TType.String, this.NickNames.Count));
        foreach (string _iter11 in this.NickNames)
        {
          oprot.WriteString(_iter11);
        }
        oprot.WriteListEnd();
        oprot.WriteFieldEnd();
      }
      if (this.ImageUrls != null && this.__isset.imageUrls)
      {
        oprot.WriteFieldBegin(new TField("imageUrls", TType.List, 4));
        oprot.WriteListBegin(new TList(TType.String, this.ImageUrls.Count));
        foreach (string _iter12 in this.ImageUrls)
        {
          oprot.WriteString(_iter12);
        }
        oprot.WriteListEnd();
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }
}
