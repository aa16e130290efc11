/*
 * Gun families 0–3, matching GunCategory in order and values.
 */
using com.lantevan.gun;
using Thrift.Protocol;
using Thrift.Transport;

namespace com.lantevan.gun
{
  public enum GunFamily
	{
		machinegun = 0,
			
		flamegun = 1,
			
		groundgun = 2,
			
		lasergun = 3
	}

}
