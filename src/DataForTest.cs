/*
 * Puts the game into test mode from inspector values when the scene starts. Awake sets
 * GameGlobal.isTest and the current task id, and publishes the gun quality and level arrays
 * through static fields. It then copies the user level, equipped guns, titles and weapon tech
 * levels into GameGlobal and UserInformation. It also fills the static deviceLevels table that
 * getDeviceLevel reads, so getDeviceLevel returns inspector values only after Awake has run.
 */
using UnityEngine;

public class DataForTest : MonoBehaviour {	
	public TitleType helpTitle;
	public TitleType usingTitle;
	public GunType machineGun;
	public GunType flameGun;
	public GunType groundGun;
	public GunType laserGun;
	public int testTaskId=101101;
	public int userLevel=1;
	public int helpLevel=1;
	public int usingLevel=1;
	public int[] gunLevels=new int[4];
	public int[] gunQualities=new int[4];
	public int[] machineTec=new int[5];
	public int[] flameTec=new int[5];
	public int[] groundTec=new int[5];
	public int[] laserTec=new int[5];
	
	public int[] deviceLevelLow=new int[17];
	public int[] deviceLevelMiddle=new int[17];
	public int[] deviceLevelHigh=new int[17];
	/// <summary>
	/// Both tables hold 90 entries and are read at index userLevel - 1. For example, userLevel 1
	/// gives 301 and 10, and userLevel 90 gives 1331 and 55; a userLevel outside 1..90 throws
	/// IndexOutOfRangeException.
	/// </summary>
	private static int[] hitPointForTest=new int[]{301, 312,323, 335, 346, 357, 369, 380, 391, 403,414, 425, 437, 448, 460,471, 483, 494, 506, 517,528, 540, 551, 563, 574,586, 598, 609, 621, 632,644, 655, 667, 678, 690,702, 713, 725, 736, 748,759, 771, 783, 794, 806,817, 829, 841, 852, 864,876, 887, 899, 910, 922,934, 945, 957, 969, 980,992, 1004, 1015, 1027, 1039,1050, 1062, 1074, 1085, 1097,1109, 1120, 1132, 1144, 1155,1167, 1179, 1191, 1202, 1214,1226, 1237, 1249, 1261, 1273,1284, 1296, 1308, 1319, 1331};
	
	private static int[] refulePointForTest=new int[]{10 ,11 ,11 ,   12 ,12 , 13 ,13 ,14 ,14 ,15,
		                              15 ,16 ,16 ,	17 ,17 ,18, 18 ,19 ,19 ,20,
		                             20 ,21 ,21 ,  22 ,22 ,23 ,23 ,24 ,24 ,25,
		                              25 ,26 ,26 ,27 ,  27 ,28 ,28 ,29 ,29 ,30,
		                              30 ,31 ,31 ,32 ,32 ,33 ,33 ,34 ,34 ,35,
		                               35 ,36 ,36 ,37 ,37 ,38 ,38 ,39 ,39 ,40,
	                                    40 ,41 ,41 ,42 ,42 ,43 ,43 ,44 ,44 ,45,
	                                   45, 46 ,46 ,47 ,47 ,48 ,48 ,49 ,49 ,50,
	                                   50, 51 ,51 ,52 ,52 ,53 ,53 ,54 ,54 ,55
	
	};
	public static int[] gunTestQualities=new int[4];
	public static int[] gunTestLevels=new int[4];
	/// <summary>
	/// Rows are device indexes 0..16, and columns 0, 1 and 2 come from deviceLevelLow,
	/// deviceLevelMiddle and deviceLevelHigh.
	/// </summary>
	public static int[,] deviceLevels=new int[17,3];
	void Awake(){
		GameGlobal.isTest = true;
		// Arrays are reference types, so these statics share the instance arrays, and later
		// changes to gunQualities or gunLevels show through them.
		gunTestQualities=gunQualities;
		gunTestLevels=gunLevels;
		GameGlobal.currentTaskID=testTaskId;
		initialTestData ();
	}
	/// <summary>
	/// A researchLevel of 0 is read as 1, so tiers 0 and 1 both map to column 0. For example,
	/// getDeviceLevel(3, 3) returns deviceLevelHigh[3]; indexes outside 0..16 or levels outside
	/// 0..3 throw.
	/// </summary>
	public static int getDeviceLevel(int deviceIndex,int researchLevel){
		if(researchLevel==0){
			researchLevel=1;
		}
		return deviceLevels[deviceIndex,researchLevel-1];
	}
	void initialTestData ()
	{
		if (GameGlobal.isTest) {			
			UserInformation.level = userLevel;
			
			// The GunType values are stored as int ids; slots 0..3 line up with the weaponLevel
			// rows filled below.
			GameGlobal.currentGunsUId [0] = (int)machineGun;
			GameGlobal.currentGunsUId [1] = (int)flameGun;
			GameGlobal.currentGunsUId [2] = (int)groundGun;
			GameGlobal.currentGunsUId [3] = (int)laserGun;
			GameGlobal.helpTitle=helpTitle;
			GameGlobal.helpTitleLevel=helpLevel;
			GameGlobal.usingTitle=usingTitle;
			GameGlobal.usingTitleLevel=usingLevel;
			UserInformation.hitPoint = hitPointForTest[userLevel-1];
			UserInformation.refulePoint = refulePointForTest[userLevel-1];			
			for (int i=0; i<5; i++) {
				UserInformation.weaponLevel [0, i] = machineTec [i];
			}
			for (int i=0; i<5; i++) {
				UserInformation.weaponLevel [1, i] = flameTec [i];
			}
			for (int i=0; i<5; i++) {
				UserInformation.weaponLevel [2, i] = groundTec [i];
			}
			for (int i=0; i<5; i++) {
				UserInformation.weaponLevel [3, i] = laserTec [i];
			}
			
			for (int i=0; i<17; i++) {
				deviceLevels[i, 0] = deviceLevelLow[i];
				deviceLevels[i, 1] = deviceLevelMiddle[i];
				deviceLevels[i, 2] = deviceLevelHigh[i];			
			}
		}
	}
}
