/*
 * Service IDs numbered 1–24. Because every member has an explicit value, reordering the entries
 * does not change any member's number.
 */
using com.lantevan.zeo.service;
using Thrift.Protocol;
using Thrift.Transport;

namespace com.lantevan.zeo.service
{
	/// <summary>
	/// 客户端发送请求时的ID
	/// </summary>
  			
  public enum ServiceIDs
	{
		GameInit = 1,
			
		Logon = 2,
			
		Friend = 3,
			
		IMMessage = 4,
			
		UpdateName = 5,
			
		UpdateAvatar = 6,
			
		/// <summary>
		/// From 7 on, Request and Response entries share one numbering sequence.
		/// </summary>
		ResponseUserInit = 7,
			
		RequestInit = 8,
			
		RequestUpdateMoney = 9,
			
		RequestUpdateName = 10,
			
		RequestUpdateDiamond = 11,
			
		RequestUpdateGas = 12,
			
		RequestUpdateExp = 13,
			
		RequestUpdateRefulePoint = 14,
			
		RequestUpdateWP = 15,
			
		RequestUpdateLevel = 16,
			
		ResponseFriends = 17,
			
		RequestUpdateDevice = 18,
			
		ResponseGuns = 19,
			
		RequestGetRandomTasksData = 20,
			
		RequestUpdateEquipedGun = 21,
			
		RequestUpdateGunProperty = 22,
			
		RequestBuyGoods = 23,
			
		RequestSaleGun = 24
	}

}
