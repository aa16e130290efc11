// Namespaces the first commit imports and nothing defines (packages of the original project that its
// files no longer use); declared empty so that the imports resolve.
namespace Mogo.Game { }
namespace Mogo.Util { }
namespace Mogo.Model { }
namespace Mogo.GameData { }
namespace GALTAVEXDatas { }
namespace Zealot.Entities { }
namespace Dest.Math { }
namespace PvZonline { }
namespace UnityEngine.SocialPlatforms { }
namespace com.lantevan.gacha { }
namespace com.lantevan.PatterGacha { }
