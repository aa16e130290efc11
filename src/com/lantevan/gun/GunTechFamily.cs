/*
 * Gun upgrade stats 0–4, to which GunTechFamilies adds family × 5.
 */
using com.lantevan.gun;
using Thrift.Protocol;
using Thrift.Transport;

namespace com.lantevan.gun
{
  public enum GunTechFamily
	{
		damage = 0,
			
		firingrate = 1,
			
		clipsize = 2,
			
		reloadrate = 3,
			
		specialty = 4
	}

}
