/*
 * Encodes three I32 fields for a Thrift exchange: the acting user ID, a FriendOperation value and
 * the other player's ID. Each setter raises its __isset flag. Write emits fields 1 to 3 in order,
 * but only those whose flags are raised. Read restores them through the same setters and converts
 * field 2 between the enum and its integer form.
 */
using System;
using com.lantevan.common;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;

namespace com.lantevan.Friend
{
  /// <summary>
  /// An operation of the user on another player, such as adding him as a friend.
  /// </summary>
  [Serializable]
  public class RequestFriendOperation : TBase
  {
    private int _userId;
    /// <summary>
    /// Travels as its underlying integer; the wire type is I32, not a dedicated enum type.
    /// </summary>
    private FriendOperation _operation;
    private int _friendId;

    public int UserId
    {
      get { return this._userId; }
      set { this.__isset.userId = true; this._userId = value; }
    }

    public FriendOperation Operation
    {
      get { return this._operation; }
      set { this.__isset.operation = true; this._operation = value; }
    }

    public int FriendId
    {
      get { return this._friendId; }
      set { this.__isset.friendId = true; this._friendId = value; }
    }

    /// <summary>
    /// A new request has all three flags false, so a caller must assign each property it wants
    /// sent.
    /// </summary>
    public RequestFriendOperation.Isset __isset;

    [Serializable]
    public struct Isset
    {
      public bool userId;
      public bool operation;
      public bool friendId;
    }

    public RequestFriendOperation()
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
            if (tfield.Type == TType.I32)
            {
              // The C# cast accepts any integer, so a value with no named FriendOperation member
              // is stored as it is instead of being rejected. Code that switches on Operation must
              // allow for that.
              this.Operation = (FriendOperation) iprot.ReadI32();
              break;
            }
            TProtocolUtil.Skip(iprot, tfield.Type);
            break;
          case 3:
            if (tfield.Type == TType.I32)
            {
              this.FriendId = iprot.ReadI32();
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
      TStruct tstruct = new TStruct("RequestFriendOperation");
      oprot.WriteStructBegin(tstruct);
      if (this.__isset.userId)
      {
        oprot.WriteFieldBegin(new TField("userId", TType.I32, 1));
        oprot.WriteI32(this.UserId);
        oprot.WriteFieldEnd();
      }
      if (this.__isset.operation)
      {
        oprot.WriteFieldBegin(new TField("operation", TType.I32, 2));
        // This reverses the cast in Read: the enum's integer value is written, so renumbering
        // FriendOperation members changes what the other side receives.
        oprot.WriteI32((int) this.Operation);
        oprot.WriteFieldEnd();
      }
      if (this.__isset.friendId)
      {
        oprot.WriteFieldBegin(new TField("friendId", TType.I32, 3));
        oprot.WriteI32(this.FriendId);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }
}
