/*
 * Static event hub that lets gameplay code notify UI views without holding references to them.
 * Each method raises one event after a null check, so nothing happens when there are no
 * subscribers; for example, CaculateCombo reaches ComboViewer.ShowCombo. Subscribers must remove
 * their handlers, as ComboViewer does in OnDestroy, because a static event keeps them referenced.
 */
using UnityEngine;

public class GamingUIControler
{
	public static event System.Action delegateAfterRevive;
	
	public static event System.Action<GunCategory> delegateOnCombo;
	
	/// <summary>
	/// Arguments are the gun, the energy percent and a time, passed through unchanged.
	/// </summary>
	public static event System.Action<GunCategory, float, float> delegateOnShowEnergy;
	
	public static event System.Action<GunCategory> delegateOnChangeGun;
	
	public static event System.Action<GunCategory> delegateOnReload;
	
	public static event System.Action<bool> delegateOnShowShell;
	
	public static event System.Action delegateOnStartGame;
	
	public static event System.Action delegateOnAddCoins;
	
	public static event System.Action delegateOnBossAppear;
	
	public static void Revive()
	{
		if (delegateAfterRevive != null)
			delegateAfterRevive();
	}
	
	public static void CaculateCombo(GunCategory category)
	{
		if (delegateOnCombo != null)
			delegateOnCombo(category);
	}
	
	public static void ChangeGun(GunCategory category)
	{
		if (delegateOnChangeGun != null)
			delegateOnChangeGun(category);
	}
	
	public static void BossAppear()
	{
		if (delegateOnBossAppear != null)
			delegateOnBossAppear();
	}
	
	public static void ShowGunEnergy(GunCategory category, float percent, float time)
	{
		if (delegateOnShowEnergy != null)
			delegateOnShowEnergy(category, percent, time);
	}
	
	public static void ShowGunShell(bool needShow)
	{
		if (delegateOnShowShell != null)
			delegateOnShowShell(needShow);
	}
	
	public static void StartGame()
	{
		if (delegateOnStartGame != null)
			delegateOnStartGame();
	}
	
	public static void ShowGunReload(GunCategory category)
	{
		if (delegateOnReload != null)
			delegateOnReload(category);
	}
}
