/*
 * Friend operation codes 1–7, running from querying the list to GetBatteryFriends.
 */
using com.lantevan.common;
using Thrift.Protocol;
using Thrift.Transport;

namespace com.lantevan.common
{
  public enum FriendOperation
	{
		QueryList = 1,
			
		QueryUser = 2,
			
		AddFriend = 3,
			
		DeleteFriend = 4,
			
		QueryPendingFriend = 5,
			
		inviteFriend = 6,
			
		GetBatteryFriends = 7
	}

}
