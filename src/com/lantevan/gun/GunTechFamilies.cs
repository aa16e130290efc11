/*
 * Combines GunFamily and GunTechFamily into one code as family × 5 + tech. For example,
 * flamegunReloadrate is 1 × 5 + 3 = 8, and lasergunSpecialty is 3 × 5 + 4 = 19.
 */
using com.lantevan.gun;
using Thrift.Protocol;
using Thrift.Transport;

namespace com.lantevan.gun
{
  public enum GunTechFamilies
	{
		machinegunDamage = 0,
			
		machinegunFiringrate = 1,
			
		machinegunClipsize = 2,
			
		machinegunReloadrate = 3,
			
		machinegunSpecialty = 4,
			
		flamegunDamage = 5,
			
		flamegunFiringrate = 6,
			
		flamegunClipsize = 7,
			
		flamegunReloadrate = 8,
			
		flamegunSpecialty = 9,
			
		groundgunDamage = 10,
			
		groundgunFiringrate = 11,
			
		groundgunClipsize = 12,
			
		groundgunReloadrate = 13,
			
		groundgunSpecialty = 14,
			
		lasergunDamage = 15,
			
		lasergunFiringrate = 16,
			
		lasergunClipsize = 17,
			
		lasergunReloadrate = 18,
			
		lasergunSpecialty = 19
	}

}
