/*
 * Checks the player's account flow against the GameServer records. Each test logs a new guest in
 * through NetworkCenter, runs Engine frames so the queued requests are answered and their
 * callbacks run, and then compares UserInformation and GameGlobal with the server's PlayerRecord.
 * The constructor clears the static state the tests share: the engine, the UserInformation
 * delegates and the bound-id dictionary. It also points StorageManager's three private path fields
 * at a per-process temp folder that it empties, and gives the device a fresh guid. Dispose removes
 * that folder again.
 */
using System;
using System.Collections.Generic;
using System.IO;
using com.lantevan.battle;
using com.lantevan.shop;
using GameServer;
using UnityEngine;
using Xunit;

public class PlayerTests : IDisposable
{
    /// <summary>
    /// The device's id folder, one per test process (other checkouts may run their tests meanwhile).
    /// </summary>
    static readonly string Device = Path.Combine(Path.GetTempPath(), "player-tests-device-" + Environment.ProcessId);

    public PlayerTests()
    {
        // Engine objects and change subscribers, such as the coin listener added by the purchase
        // test, are static and would otherwise carry over from an earlier test.
        Engine.Reset();
        UserInformation.ResetDelegate();
        if (Directory.Exists(Device))
        {
            Directory.Delete(Device, true);
        }
        GameGlobal.dictionaryFBtoGuid.Clear();
        foreach (string field in new[] { "GUID_PATH", "FACEBOOK_IDS_PATH", "GOOGLE_IDS_PATH" })
        {
            // The private static fields are set by reflection, and all three point at one folder,
            // so the guid and the bound ids land together. If a field name did not match, GetField
            // would return null and SetValue would throw.
            typeof(StorageManager).GetField(field, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, Device);
        }
        // A fresh guid per test, so the server sees a guest it has never met.
        GameGlobal.Guid = Guid.NewGuid().ToString();
    }

    public void Dispose()
    {
        if (Directory.Exists(Device))
        {
            Directory.Delete(Device, true);
        }
    }

    /// <summary>
    /// Logs a new guest in and loads the game data, as LogonTest does.
    /// </summary>
    static PlayerRecord LogInNewGuest()
    {
        bool loggedIn = false;
        NetworkCenter.Login(() => loggedIn = true, true, false, true);
        // Login does not answer during the call. Its callback runs only once a frame has passed,
        // which the two asserts around Engine.Frame pin down.
        Assert.False(loggedIn);
        Engine.Frame();
        Assert.True(loggedIn);
        bool loaded = false;
        NetworkCenter.InitialGameData(() => loaded = true, false);
        Engine.Frame();
        Assert.True(loaded);
        // The tests read this record after later requests and expect to see the server's changes
        // in it, such as the fbId after binding.
        return Server.GetRecord(UserInformation.userID);
    }

    [Fact]
    public void GuestLoginAndInitialGameDataFillUserInformationFromTheRecord()
    {
        // Coins are set to a value the record does not hold, so the later equality shows the value
        // was loaded rather than left over.
        UserInformation.coins = 7;
        PlayerRecord record = LogInNewGuest();
        Assert.Equal(record.userId, UserInformation.userID);
        Assert.Equal(1, UserInformation.level);
        Assert.Equal(record.coins, UserInformation.coins);
        Assert.Equal(record.diamond, UserInformation.diamond);
        Assert.Equal(record.FullWP, UserInformation.warPoint);
        Assert.Equal(record.FullWP, UserInformation.fullWP);
        // A new guest owns only gun 1101. Current gun slot 0 holds its uid and slot 1 is empty
        // (-1).
        Assert.Equal(new List<int> { 1101 }, UserInformation.gunList);
        Assert.Equal(record.gunsUID, UserInformation.gunsUID);
        Assert.Equal(0, UserInformation.GetTitleLevel(0));
        Assert.Equal(record.gunsUID[0], GameGlobal.currentGunsUId[0]);
        Assert.Equal(-1, GameGlobal.currentGunsUId[1]);
        Assert.Equal(1, TutorialsControler.GetCurrentStep());
        Assert.Equal(101101, MissionData.GetUnlockedLevelID());
    }

    [Fact]
    public void BindAccountKeepsTheFacebookIdWithTheGuidForTheNextStart()
    {
        PlayerRecord record = LogInNewGuest();
        // The id is derived from the user id, so it is unique to this account.
        string fbId = "fb" + record.userId;
        bool bound = false;
        NetworkCenter.BindAccount(fbId, true, () => bound = true);
        Engine.Frame();
        Assert.True(bound);
        Assert.Equal(fbId, record.fbId);
        // Binding credits Server.BindGems on top of the 20 diamonds a new guest starts with, as
        // the purchase test also asserts.
        Assert.Equal(20 + Server.BindGems, UserInformation.diamond);
        // This reads the kept Facebook ids into dictionaryFBtoGuid, which the constructor cleared,
        // and expects the bound id to map to this device's guid.
        GameGlobal.GetFacebookIds();
        Assert.Equal(GameGlobal.Guid, GameGlobal.dictionaryFBtoGuid[fbId]);
    }

    [Fact]
    public void FacebookSignInOnANewDeviceReachesTheBoundAccount()
    {
        PlayerRecord record = LogInNewGuest();
        FB.Login();
        NetworkCenter.BindAccount(FB.UserId, true, null);
        Engine.Frame();

        // A new device: its own guid, no bound ids kept.
        Directory.Delete(Device, true);
        GameGlobal.Guid = Guid.NewGuid().ToString();
        NetworkCenter.Login(null, false, true, false);
        Engine.Frame();
        NetworkCenter.InitialGameData(null, false);
        Engine.Frame();
        // The same user id shows that the server found the account through the Facebook id alone.
        Assert.Equal(record.userId, UserInformation.userID);
        Assert.Equal(20 + Server.BindGems, UserInformation.diamond);
    }

    [Fact]
    public void BuyingTakesThePriceAndGivesTheGunAndAPurchaseTheyCannotAffordChangesNothing()
    {
        PlayerRecord record = LogInNewGuest();
        List<Commodity> stock = null;
        NetworkCenter.GetShopData(RequestShopType.ShopInfo, rsp => stock = rsp.ShopInfo.CommodityList);
        Engine.Frame();
        // Finds a coin-priced gun the guest can afford and a diamond item that costs more than the
        // guest has. If the stock lacks either, Find returns null and the test fails on it later.
        Commodity gun = stock.Find(c => c.CommodityType == CommodityType.Gun && c.CostType == CostType.Coin && c.Price <= record.coins);
        Commodity dear = stock.Find(c => c.CostType == CostType.Diamond && c.Price > record.diamond);
        int coins = record.coins;
        int told = -1;
        // The listener keeps the last coin count reported. ResetDelegate in the constructor
        // removes it before the next test.
        UserInformation.delegateOnCoinsChange += n => told = n;

        // The response callback adds the gun locally with the uid the server gave it. The coins
        // are charged by the server, and the asserts below expect the same count locally and in
        // the record.
        NetworkCenter.BuyCommodity(gun.Id, 1.0, rsp => UserInformation.AddGun(gun.SubId, 0, gun.Amount, rsp.GunUid));
        Engine.Frame();
        Assert.Equal(coins - gun.Price, UserInformation.coins);
        Assert.Equal(UserInformation.coins, told);
        Assert.Equal(record.coins, UserInformation.coins);
        Assert.Contains(gun.SubId, UserInformation.gunList);
        // Two guns: the starting gun 1101 and the one just bought.
        Assert.Equal(2, record.gunList.Count);

        bool called = false;
        // An unaffordable purchase must not call back and must leave everything as it was: 20
        // diamonds, two guns, and the item not sold out.
        NetworkCenter.BuyCommodity(dear.Id, 1.0, rsp => called = true);
        Engine.Frame();
        Assert.False(called);
        Assert.Equal(20, record.diamond);
        Assert.Equal(20, UserInformation.diamond);
        Assert.Equal(2, UserInformation.gunList.Count);
        Assert.Equal(2, record.gunList.Count);
        Assert.False(record.shop.Find(c => c.Id == dear.Id).SoldOut);
    }

    [Fact]
    public void UpdateWPRefillsSpentWarPointsForGems()
    {
        PlayerRecord record = LogInNewGuest();
        // Entering battle 101101 costs 5 war points, and the response carries the new count.
        NetworkCenter.RequestGoBattle(101101, -1, rsp => UserInformation.warPoint = rsp.WarPoint);
        Engine.Frame();
        Assert.Equal(UserInformation.fullWP - 5, UserInformation.warPoint);

        NetworkCenter.UpdateWP(UpdateWPType.FullWP, rsp => UserInformation.warPoint = rsp.WarPoint);
        Engine.Frame();
        Assert.Equal(UserInformation.fullWP, UserInformation.warPoint);
        // A refill restores full war points and charges Server.FullWPGems out of the starting 20
        // diamonds.
        Assert.Equal(20 - Server.FullWPGems, record.diamond);
    }

    [Fact]
    public void GachaDrawsTheFreeDrawThenTicketsAndRefusesWithoutThem()
    {
        PlayerRecord record = LogInNewGuest();
        List<RspOnGacha> draws = new List<RspOnGacha>();
        // Three draws, one frame each. The first leaves 1 ticket, the second spends it and leaves
        // 0, and the third is refused with a LeftCount of 12.
        for (int i = 0; i < 3; i++)
        {
            NetworkCenter.RequestGacha(rsp => draws.Add(rsp));
            Engine.Frame();
        }
        Assert.True(draws[0].Result && draws[1].Result);
        Assert.Equal(1, draws[0].Tickets);
        Assert.Equal(0, draws[1].Tickets);
        // The second draw's slot is marked sold out in the record, and the first two draws must
        // land on different slots.
        Assert.True(record.gacha[draws[1].Index].SoldOut);
        Assert.NotEqual(draws[0].Index, draws[1].Index);
        Assert.False(draws[2].Result);
        Assert.Equal(12, draws[2].LeftCount);
    }

    [Fact]
    public void DailyTaskRewardOnlyOnceDoneAndRefreshTakesGems()
    {
        PlayerRecord record = LogInNewGuest();
        NetworkCenter.GetTaskList(null);
        Engine.Frame();
        // The list was filled by GetTaskList on the frame before.
        var task = NoticeAndActivityData.dailyTaskList[0];
        int rewards = 0;
        // Asking for the reward before the task is done gets no callback.
        NetworkCenter.RequestGetTaskReward(task.TaskID, rsp => rewards++);
        Engine.Frame();
        Assert.Equal(0, rewards);

        // The submit and two reward requests are queued, and one frame answers all three. Only one
        // reward callback runs, so a done task pays out once.
        NetworkCenter.SubmitDailyTask(task.TaskID, task.TargetValue, null);
        NetworkCenter.RequestGetTaskReward(task.TaskID, rsp => rewards++);
        NetworkCenter.RequestGetTaskReward(task.TaskID, rsp => rewards++);
        Engine.Frame();
        Assert.Equal(1, rewards);

        // A refresh charges Server.RefreshTaskGems and replaces the list: the local first task
        // matches the record's and differs from the old one.
        NetworkCenter.RefreshDailyTask(null);
        Engine.Frame();
        Assert.Equal(20 - Server.RefreshTaskGems, UserInformation.diamond);
        Assert.Equal(record.dailyTasks[0].TaskID, NoticeAndActivityData.dailyTaskList[0].TaskID);
        Assert.NotEqual(task.TaskID, NoticeAndActivityData.dailyTaskList[0].TaskID);
    }

    [Fact]
    public void AResourceBarKeepsUpdatingWhenAnotherBarGoes()
    {
        Engine.RegisterAsset("Local/CommonUI/RedPoint", new GameObject("RedPoint"));
        GameObject scene = new GameObject("Scene");
        // The scene stays inactive while the bars and their Shop children with TouchableObject are
        // built. Activating it then wakes both bars with their parts in place.
        scene.SetActive(false);
        ResourceInfoBar[] bars = new ResourceInfoBar[2];
        for (int i = 0; i < 2; i++)
        {
            bars[i] = ScriptParts.Part<ResourceInfoBar>(scene, b =>
            {
                GameObject shop = new GameObject("Shop");
                shop.transform.parent = b.transform;
                ScriptParts.Part<TouchableObject>(null, null, shop);
            });
        }
        scene.SetActive(true);

        // The first bar is destroyed and a frame runs before the values change. The remaining
        // bar's texts must still follow the new coin and war point values.
        UnityEngine.Object.Destroy(bars[0].gameObject);
        Engine.Frame();
        UserInformation.coins = 4321;
        UserInformation.warPoint = 7;
        Assert.Equal(UtilForCaculation.GetNumberString("4321"), bars[1].gold.text);
        // The war point text starts with the current count followed by a slash.
        Assert.StartsWith("7/", bars[1].warPoint.text);
    }
}
