/*
 * Title categories 0–3, from zombie kills to perfect finishes.
 */
using com.lantevan.userinfo;
using Thrift.Protocol;
using Thrift.Transport;

namespace com.lantevan.userinfo
{
  public enum TitleName
	{
		KillZombie = 0,
			
		UpdateGun = 1,
			
		UpdateDevice = 2,
			
		FinishPerfect = 3
	}

}
