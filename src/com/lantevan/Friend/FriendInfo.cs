/*
 * Holds one player's data as a Thrift struct with eight numbered fields and converts it to and
 * from a TProtocol stream. Each property setter raises a matching flag in the public __isset
 * struct. Write emits only fields whose flag is set, and nickName, title and imageUrl also need a
 * non-null value. Read walks field headers until a Stop header and routes each one by ID and type
 * through the same setters, so an object read from a stream writes back the same set of fields it
 * received. ToString prints every property whatever its flag.
 */
using System;
using System.Text;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;

namespace com.lantevan.Friend
{
  /// <summary>
  /// A friend or stranger offered as a battle companion, with the title they bring.
  /// </summary>
  [Serializable]
  public class FriendInfo : TBase
  {
    /// <summary>
    /// The backing fields hold only values; whether each counts as present on the wire is tracked
    /// separately in __isset, so a 0 or false here can mean either unset or explicitly sent.
    /// </summary>
    private int _userId;
    private string _nickName;
    private int _level;
    /// <summary>
    /// Null until assigned or read; Write leaves it out while null even if its flag is raised.
    /// </summary>
    private com.lantevan.userinfo.Title _title;
    private int _defaultImage;
    private string _imageUrl;
    private bool _isFriend;
    /// <summary>
    /// Set once the friend has been taken into a battle.
    /// </summary>
    private bool _isInv;

    /// <summary>
    /// Every setter in this class raises its flag before storing, so assigning a default such as 0
    /// still marks the field present and Write will send it.
    /// </summary>
    public int UserId
    {
      get
      {
        return this._userId;
      }
      set
      {
        this.__isset.userId = true;
        this._userId = value;
      }
    }

    public string NickName
    {
      get
      {
        return this._nickName;
      }
      set
      {
        this.__isset.nickName = true;
        this._nickName = value;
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

    public com.lantevan.userinfo.Title Title
    {
      get
      {
        return this._title;
      }
      set
      {
        this.__isset.title = true;
        this._title = value;
      }
    }

    public int DefaultImage
    {
      get
      {
        return this._defaultImage;
      }
      set
      {
        this.__isset.defaultImage = true;
        this._defaultImage = value;
      }
    }

    public string ImageUrl
    {
      get
      {
        return this._imageUrl;
      }
      set
      {
        this.__isset.imageUrl = true;
        this._imageUrl = value;
      }
    }

    public bool IsFriend
    {
      get
      {
        return this._isFriend;
      }
      set
      {
        this.__isset.isFriend = true;
        this._isFriend = value;
      }
    }

    public bool IsInv
    {
      get
      {
        return this._isInv;
      }
      set
      {
        this.__isset.isInv = true;
        this._isInv = value;
      }
    }

    /// <summary>
    /// Public and mutable: clearing a flag drops that field from Write output without touching the
    /// stored value. A new instance starts with every flag false, so Write on a fresh object emits
    /// only the stop marker.
    /// </summary>
    public FriendInfo.Isset __isset;

    [Serializable]
    public struct Isset
    {
      public bool userId;
      public bool nickName;
      public bool level;
      public bool title;
      public bool defaultImage;
      public bool imageUrl;
      public bool isFriend;
      public bool isInv;
    }

    public FriendInfo()
    {
    }

    /// <summary>
    /// Fields may arrive in any order. A known ID with the expected type goes through its setter; a
    /// known ID with another type, or an unknown ID, is skipped by TProtocolUtil.Skip so the stream
    /// stays aligned for the next header. Fields absent from the stream keep their prior value and
    /// flag.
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
              this.UserId = iprot.ReadI32();
              break;
            }
            TProtocolUtil.Skip(iprot, tfield.Type);
            break;
          case 2:
            if (tfield.Type == TType.String)
            {
              this.NickName = iprot.ReadString();
              break;
            }
            TProtocolUtil.Skip(iprot, tfield.Type);
            break;
          case 3:
            if (tfield.Type == TType.I32)
            {
              this.Level = iprot.ReadI32();
              break;
            }
            TProtocolUtil.Skip(iprot, tfield.Type);
            break;
          case 4:
            if (tfield.Type == TType.Struct)
            {
              // A new Title is made for each occurrence, so a repeated field 4 replaces the
              // earlier one instead of merging into it. It is assigned before its own Read runs,
              // so the flag is already raised if that nested read throws.
              this.Title = new com.lantevan.userinfo.Title();
              this.Title.Read(iprot);
              break;
            }
            TProtocolUtil.Skip(iprot, tfield.Type);
            break;
          case 5:
            if (tfield.Type == TType.I32)
            {
              this.DefaultImage = iprot.ReadI32();
              break;
            }
            TProtocolUtil.Skip(iprot, tfield.Type);
            break;
          case 6:
            if (tfield.Type == TType.String)
            {
              this.ImageUrl = iprot.ReadString();
              break;
            }
            TProtocolUtil.Skip(iprot, tfield.Type);
            break;
          case 7:
            if (tfield.Type == TType.Bool)
            {
              this.IsFriend = iprot.ReadBool();
              break;
            }
            TProtocolUtil.Skip(iprot, tfield.Type);
            break;
          case 8:
            if (tfield.Type == TType.Bool)
            {
              this.IsInv = iprot.ReadBool();
              break;
            }
            TProtocolUtil.Skip(iprot, tfield.Type);
            break;
          default:
            TProtocolUtil.Skip(iprot, tfield.Type);
            break;
        }
        // Runs on every path, skipped fields included, to close the header opened above.
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    /// <summary>
    /// Fields go out in ascending ID order, and one TField header is rewritten for each. Example:
    /// with only UserId = 5 and IsFriend = false assigned, the output is field 1 as I32 5, then
    /// field 7 as Bool false, then the stop marker.
    /// </summary>
    public void Write(TProtocol oprot)
    {
      TStruct tstruct = new TStruct("FriendInfo");
      oprot.WriteStructBegin(tstruct);
      TField tfield = new TField();
      if (this.__isset.userId)
      {
        tfield.Name = "userId";
        tfield.Type = TType.I32;
        tfield.ID = (short) 1;
        oprot.WriteFieldBegin(tfield);
        oprot.WriteI32(this.UserId);
        oprot.WriteFieldEnd();
      }
      // Needs both a non-null value and a raised flag; setting NickName to null raises the flag
      // yet sends nothing.
      if (this.NickName != null && this.__isset.nickName)
      {
        tfield.Name = "nickName";
        tfield.Type = TType.String;
        tfield.ID = (short) 2;
        oprot.WriteFieldBegin(tfield);
        oprot.WriteString(this.NickName);
        oprot.WriteFieldEnd();
      }
      if (this.__isset.level)
      {
        tfield.Name = "level";
        tfield.Type = TType.I32;
        tfield.ID = (short) 3;
        oprot.WriteFieldBegin(tfield);
        oprot.WriteI32(this.Level);
        oprot.WriteFieldEnd();
      }
      if (this.Title != null && this.__isset.title)
      {
        tfield.Name = "title";
        tfield.Type = TType.Struct;
        tfield.ID = (short) 4;
        oprot.WriteFieldBegin(tfield);
        this.Title.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (this.__isset.defaultImage)
      {
        tfield.Name = "defaultImage";
        tfield.Type = TType.I32;
        tfield.ID = (short) 5;
        oprot.WriteFieldBegin(tfield);
        oprot.WriteI32(this.DefaultImage);
        oprot.WriteFieldEnd();
      }
      if (this.ImageUrl != null && this.__isset.imageUrl)
      {
        tfield.Name = "imageUrl";
        tfield.Type = TType.String;
        tfield.ID = (short) 6;
        oprot.WriteFieldBegin(tfield);
        oprot.WriteString(this.ImageUrl);
        oprot.WriteFieldEnd();
      }
      if (this.__isset.isFriend)
      {
        tfield.Name = "isFriend";
        tfield.Type = TType.Bool;
        tfield.ID = (short) 7;
        oprot.WriteFieldBegin(tfield);
        oprot.WriteBool(this.IsFriend);
        oprot.WriteFieldEnd();
      }
      if (this.__isset.isInv)
      {
        tfield.Name = "isInv";
        tfield.Type = TType.Bool;
        tfield.ID = (short) 8;
        oprot.WriteFieldBegin(tfield);
        oprot.WriteBool(this.IsInv);
        oprot.WriteFieldEnd();
      }
      // The stop marker is what ends the header loop in Read on the receiving side.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Reflects stored values, not flags: unset ints show 0, a null string appends nothing, and
    /// only a missing Title is printed as &lt;null&gt;.
    /// </summary>
    public override string ToString()
    {
      StringBuilder stringBuilder = new StringBuilder("FriendInfo(");
      stringBuilder.Append("UserId: ");
      stringBuilder.Append(this.UserId);
      stringBuilder.Append(",NickName: ");
      stringBuilder.Append(this.NickName);
      stringBuilder.Append(",Level: ");
      stringBuilder.Append(this.Level);
      stringBuilder.Append(",Title: ");
      stringBuilder.Append(this.Title == null ? (object) "<null>" : (object) this.Title.ToString());
      stringBuilder.Append(",DefaultImage: ");
      stringBuilder.Append(this.DefaultImage);
      stringBuilder.Append(",ImageUrl: ");
      stringBuilder.Append(this.ImageUrl);
      stringBuilder.Append(",IsFriend: ");
      stringBuilder.Append(this.IsFriend);
      stringBuilder.Append(",IsInv: ");
      stringBuilder.Append(this.IsInv);
      stringBuilder.Append(")");
      return stringBuilder.ToString();
    }
  }
}
