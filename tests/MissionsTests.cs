using System;
using System.Collections.Generic;
using com.lantevan.logon;
using UnityEngine;
using Xunit;

/// <summary>
/// The mission screens: world map, stages, helpers, daily tasks, activities, titles, friends,
/// tutorials and the common popups.
/// </summary>
public class MissionsTests
{
    public MissionsTests()
    {
        Engine.Reset();
    }

    private static Activity Bonus(int type, double value)
    {
        Activity activity = new Activity();
        activity.Type = type;
        activity.Value = value;
        return activity;
    }

    [Fact]
    public void ActivityBonusesSetTheirMultipliersAndEndedOnesGoBackToOne()
    {
        NoticeAndActivityData.activityList = new List<Activity> { Bonus(5, 0.5), Bonus(14, 2), Bonus(1, 3) };
        NoticeAndActivityData.SetActivityData();
        Assert.Equal(0.5f, NoticeAndActivityData.wpCostPercent);
        Assert.Equal(2f, NoticeAndActivityData.friendPointPercent);
        Assert.Equal(3, NoticeAndActivityData.freeGachaCount);
        Assert.Equal(1f, NoticeAndActivityData.coinsAddPercent);

        NoticeAndActivityData.activityList = new List<Activity> { Bonus(6, 1.5) };
        NoticeAndActivityData.SetActivityData();
        Assert.Equal(1f, NoticeAndActivityData.wpCostPercent);
        Assert.Equal(1.5f, NoticeAndActivityData.coinsAddPercent);
        Assert.Equal(0, NoticeAndActivityData.freeGachaCount);
    }
}
