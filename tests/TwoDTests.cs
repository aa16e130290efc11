/*
 * Tests the 2D layer by feeding the Engine simulated touches and frames and then checking object
 * state. The constructor resets the Engine, and xUnit builds a new instance for every test, so
 * each test starts from a reset Engine. The touch helpers set one touch per frame and end every
 * gesture with an Ended phase. The scene helpers build a centred button or a landscape list whose
 * items sit at known x positions. Timed behaviour (tweens, bounces, snaps, window timeouts) is
 * advanced with Engine.Run and checked by position or active state.
 */
using System;
using UnityEngine;
using Xunit;
using static ScriptParts;

/// <summary>
/// The game's 2D layer: touch dispatch, sprite animation, iTween and the scroll lists.
/// </summary>
public class TwoDTests
{
    public TwoDTests()
    {
        Engine.Reset();
    }

    /// <summary>
    /// Each phase gets its own frame. The Moved positions step linearly and the last Moved point
    /// equals toX; for example, Drag(0, 60, 6) moves through 10, 20, …, 60 and then ends at 60.
    /// </summary>
    private static void Drag(float fromX, float toX, int steps)
    {
        Engine.SetTouches(At(fromX, 0, TouchPhase.Began));
        Engine.Frame();
        for (int i = 1; i <= steps; i++)
        {
            Engine.SetTouches(At(fromX + (toX - fromX) * i / steps, 0, TouchPhase.Moved));
            Engine.Frame();
        }
        Engine.SetTouches(At(toX, 0, TouchPhase.Ended));
        Engine.Frame();
    }

    /// <summary>
    /// One finger down at the first point, moved through the middle ones and up at the last.
    /// </summary>
    private static void Stroke(params Vector2[] points)
    {
        for (int i = 0; i < points.Length; i++)
        {
            // With a single point, the touch only begins and never ends. With two points, it
            // begins and ends with no Moved frame.
            TouchPhase phase = i == 0 ? TouchPhase.Began : i == points.Length - 1 ? TouchPhase.Ended : TouchPhase.Moved;
            Engine.SetTouches(At(points[i].x, points[i].y, phase));
            Engine.Frame();
        }
    }

    /// <summary>
    /// Began and Ended at the same point on consecutive frames, with no Moved phase in between.
    /// </summary>
    private static void Tap(float x, float y)
    {
        Engine.SetTouches(At(x, y, TouchPhase.Began));
        Engine.Frame();
        Engine.SetTouches(At(x, y, TouchPhase.Ended));
        Engine.Frame();
    }

    private static TouchableObject Button(float width, float height)
    {
        TouchableObject button = new GameObject("Button").AddComponent<TouchableObject>();
        button.rectangle.Size = new Vector2(width, height);
        return button;
    }

    /// <summary>
    /// A list whose viewport (400 wide at the origin) shows items 100 apart from firstX.
    /// </summary>
    private static UILandscapeList List(int count, float firstX)
    {
        UILandscapeList list = new GameObject("List").AddComponent<UILandscapeList>();
        list.rectangle.Size = new Vector2(400, 100);
        list.ItemSize = 100;
        list.container = new GameObject("Container").AddComponent<UIContainer>();
        list.container.transform.parent = list.transform;
        list.container.rectangle.Size = new Vector2(400, 100);
        for (int i = 0; i < count; i++)
        {
            GameObject item = new GameObject("Item" + i);
            item.transform.parent = list.container.transform;
            // Items sit 100 apart; List(6, -150), for example, places them at -150, -50, 50, 150,
            // 250 and 350.
            item.transform.localPosition = new Vector3(firstX + 100 * i, 0, 10);
            // Items registered here are the ones later read back by index through
            // list.container[i].
            list.container.AddItem(item);
        }
        return list;
    }

    [Fact]
    public void TouchOnButtonClicksItAndTouchOutsideDoesNot()
    {
        int clicks = 0;
        Button(100, 50).SetClickEvent(() => clicks++);

        Tap(40, 20);
        Assert.Equal(1, clicks);
        // A hit at (40, 20) and misses at (60, 0) and (0, 30) show that the 100×50 rectangle is
        // centred on the object, with half extents of 50 and 25.
        Tap(60, 0);
        Tap(0, 30);
        Assert.Equal(1, clicks);
    }

    [Fact]
    public void DownHandlerReturningTrueKeepsTouchFromObjectBehind()
    {
        int clicks = 0;
        Button(100, 50).SetClickEvent(() => clicks++);
        GameObject mask = new GameObject("Mask");
        mask.transform.position = new Vector3(0, 0, -10);
        mask.AddComponent<DownEventMask>();

        Tap(0, 0);
        Assert.Equal(0, clicks);
        mask.GetComponent<TouchableObject>().SetDownEvent(() => false);
        Tap(0, 0);
        Assert.Equal(1, clicks);
    }

    [Fact]
    public void TouchEndingOutsideRaisesTheButtonWithoutAClick()
    {
        EffectButton button = new GameObject("Effect").AddComponent<EffectButton>();
        button.pressTex = new GameObject("Pressed");
        int clicks = 0;
        button.touchableObject.SetClickEvent(() => clicks++);

        Engine.SetTouches(At(0, 0, TouchPhase.Began));
        Engine.Frame();
        // Pressing lowers the button by 2 and shows pressTex. Sliding to x 200 and lifting there
        // restores both and fires no click.
        Assert.Equal(-2f, button.Position.y, 3);
        Assert.True(button.pressTex.activeSelf);
        Engine.SetTouches(At(200, 0, TouchPhase.Moved));
        Engine.Frame();
        Engine.SetTouches(At(200, 0, TouchPhase.Ended));
        Engine.Frame();
        Assert.Equal(0f, button.Position.y, 3);
        Assert.False(button.pressTex.activeSelf);
        Assert.Equal(0, clicks);
    }

    [Fact]
    public void NoTouchReachesAnObjectWhileAllTouchIsOff()
    {
        int clicks = 0;
        Button(100, 50).SetClickEvent(() => clicks++);

        // Touch is turned back on before the assertion, so the second tap checks that re-enabling
        // works.
        TouchManager.SetAllTouchAble(false);
        Tap(0, 0);
        TouchManager.SetAllTouchAble(true);
        Assert.Equal(0, clicks);
        Tap(0, 0);
        Assert.Equal(1, clicks);
    }

    [Fact]
    public void SequenceCallsEndAfterItsFrames()
    {
        SpriteAnimation animation = new GameObject("Boom").AddComponent<SpriteAnimation>();
        SpriteAnimation.Sequence boom = new SpriteAnimation.Sequence();
        boom.name = "boom";
        // The three frames are 10, 11 and 12 wide. The end callback has not fired after 0.25 s but
        // has after 0.35 s, and the sprite then keeps the last frame's width of 12.
        for (int i = 0; i < 3; i++)
        {
            TextureRegion frame = ScriptableObject.CreateInstance<TextureRegion>();
            frame.size = new Vector2(10 + i, 10);
            boom.frames.Add(frame);
        }
        animation.sequences.Add(boom);
        string ended = null;
        animation.delegateSequenceEnd = (name) => ended = name;

        animation.Play("boom");
        Engine.Run(0.25f);
        Assert.Null(ended);
        Engine.Run(0.1f);
        Assert.Equal("boom", ended);
        Assert.Equal(12, animation.sprite.rectangle.Size.x);
    }

    [Fact]
    public void TipsBannerMovesInAndOutAndItsOncompleteEndsTheShowing()
    {
        GameObject prefab = new GameObject("WarningText");
        TipsWordsView view = prefab.AddComponent<TipsWordsView>();
        view.warningText = new GameObject("Text").AddComponent<NativeTextSprite>();
        view.warningText.transform.parent = prefab.transform;
        // The test relies on TipsWordsView.GetInstance obtaining the banner through this asset
        // path.
        Engine.RegisterAsset("Local/CommonUI/WarningText", prefab);

        TipsWordsView tips = TipsWordsView.GetInstance();
        tips.Show("Wave 1");
        Engine.Run(0.5f);
        // The banner reads y 215 after 0.5 s and y 300 after 2.5 s in total.
        Assert.Equal(215f, tips.transform.position.y, 2);
        Engine.Run(2f);
        Assert.Equal(300f, tips.transform.position.y, 2);
        // OnHide has run, so the next Show starts a new showing in its own colour.
        tips.Show("Wave 2", TipsColor.Red);
        Assert.Equal(Color.red, tips.warningText.textMesh.Color);
    }

    [Fact]
    public void DefaultListBouncesBackAtBothEnds()
    {
        // Item 0 starts at -150 and item 5 at 350. Dragging 60 to the right pulls item 0 past
        // -150, and after 0.5 s it is back at -150.
        UILandscapeList list = List(6, -150);
        list.gameObject.AddComponent<UILandscapeListDefalutController>();

        Drag(0, 60, 6);
        Assert.True(list.container[0].transform.localPosition.x > -150);
        Engine.Run(0.5f);
        Assert.Equal(-150f, list.container[0].transform.localPosition.x, 2);

        // After the 400 drag to the left, item 5 settles at 150, which is 200 left of where it
        // started.
        Drag(0, -400, 8);
        Engine.Run(0.5f);
        Assert.Equal(150f, list.container[5].transform.localPosition.x, 2);
    }

    [Fact]
    public void DefaultListCoastsAfterAFlingAndSnapsAnItemToTheStart()
    {
        UILandscapeList list = List(10, -150);
        list.gameObject.AddComponent<UILandscapeListDefalutController>();

        // A short, fast drag of 75 in three 25-unit steps.
        Drag(0, -75, 3);
        Engine.Run(2f);
        float moved = list.container[0].transform.localPosition.x + 150;
        Assert.True(moved < -100);
        // Moved is more than 100 to the left, beyond the 75 dragged, so the list kept coasting.
        // Its zero remainder by 100 shows it stopped on an item boundary.
        Assert.Equal(0, Math.IEEERemainder(moved, 100), 2);
    }

    [Fact]
    public void FocusedListSnapsTheClosestItemToTheCentre()
    {
        UILandscapeList list = List(5, 0);
        UILandscapeListFocusedController controller = list.gameObject.AddComponent<UILandscapeListFocusedController>();
        int focused = -1;
        controller.delegateOnItemFocused += (index) => focused = index;

        // Small 5-unit steps to -130 put item 0 at -130, item 1 at -30 and item 2 at 70. Item 1 is
        // closest to 0, so it is focused and snapped to x 0.
        Drag(0, -130, 26);
        Engine.Run(0.5f);
        Assert.Equal(1, focused);
        Assert.Equal(0f, list.container[1].transform.localPosition.x, 2);
    }

    [Fact]
    public void FocusedListReleasedWithAnItemOnTheCentreStaysThere()
    {
        UILandscapeList list = List(5, 0);
        list.gameObject.AddComponent<UILandscapeListFocusedController>();

        // The finger goes out to 20 and returns to 0 before release, so item 0 is back on the
        // centre and must stay there.
        Stroke(new Vector2(0, 0), new Vector2(20, 0), new Vector2(0, 0), new Vector2(0, 0));
        Engine.Run(1f);
        Assert.Equal(0f, list.container[0].transform.localPosition.x, 2);
    }

    [Fact]
    public void VerticalSlideListMovesItsTargetUpWithinItsBounds()
    {
        SlideList slide = Part<SlideList>(null, s => { s.isFixed = false; s.target = new GameObject("Map"); });
        slide.GetComponent<TouchableObject>().rectangle.Size = new Vector2(854, 480);
        // The target may move in y between -100 and 100.
        slide.SetBounds(new Vector2(0, -100), new Vector2(0, 100));

        Stroke(new Vector2(0, 0), new Vector2(0, 50), new Vector2(0, 50));
        Assert.Equal(0f, slide.target.transform.position.x, 2);
        Assert.Equal(50f, slide.target.transform.position.y, 2);
        // A move past the top bound is undone.
        Stroke(new Vector2(0, 0), new Vector2(0, 80), new Vector2(0, 80));
        // Adding the 80 to 50 would give 130, past the top bound of 100, so y stays at 50.
        Assert.Equal(50f, slide.target.transform.position.y, 2);
    }

    [Fact]
    public void NumberShowsAFirstValueEqualToItsDefault()
    {
        NumberCreater number = Part<NumberCreater>(null);
        number.ShowValue(0);
        // Assert.Single checks that showing 0 produces exactly one digit sprite, neither none nor
        // two.
        Assert.Single(number.GetComponentsInChildren<Sprite>());
    }

    [Fact]
    public void TimerTicksOnReachingAWholeSecondTrigger()
    {
        Timer timer = new Timer(0, 2);
        int ticks = 0;
        timer.tick += () => ticks++;
        timer.Start();
        // Update is called after each of the 90 frames, and the timer must tick exactly once over
        // them.
        for (int i = 0; i < 90; i++)
        {
            Engine.Frame();
            timer.Update();
        }
        Assert.Equal(1, ticks);
    }

    [Fact]
    public void ConfirmCancelThatAsksAgainKeepsTheNewButtons()
    {
        Prefab<SoundManager>("Local/CommonUI/SoundManager");
        ConfirmWindow prefab = Prefab<ConfirmWindow>("Local/CommonUI/ConfirmWindow");
        prefab.okButton.transform.localPosition = new Vector3(-100, 0, -1);
        prefab.okButton.rectangle.Size = new Vector2(80, 40);
        prefab.cancelButton.transform.localPosition = new Vector3(100, 0, -1);
        prefab.cancelButton.rectangle.Size = new Vector2(80, 40);
        int oks = 0;

        // The third argument runs on cancel and opens a second window. The tap at x 100 hits the
        // first window's cancel button, and the tap at -100 hits the new window's OK button,
        // giving one ok.
        ConfirmWindow.GetInstance().InitialWindow("Leave?", null, () => ConfirmWindow.GetInstance().InitialWindow("Sure?", () => oks++));
        // The test waits 0.6 s before each tap and relies on the window taking taps by then.
        Engine.Run(0.6f);
        Tap(100, 0);
        Engine.Run(0.6f);
        Tap(-100, 0);
        Assert.Equal(1, oks);
    }

    [Fact]
    public void TipsShownAgainStaysItsOwnTwoSeconds()
    {
        Prefab<TipsWindow>("Local/CommonUI/TipsWindow");
        Prefab<SoundManager>("Local/CommonUI/SoundManager");

        TipsWindow.GetInstance().Show("First", Vector2.zero, false);
        Engine.Run(1.5f);
        TipsWindow.GetInstance().Show("Second", Vector2.zero, false);
        // This is 2.5 s after First but only 1 s after Second. The window is still active, so
        // Second does not end at First's two-second mark; it is gone 2.5 s after Second.
        Engine.Run(1f);
        Assert.True(TipsWindow.GetInstance().gameObject.activeSelf);
        Engine.Run(1.5f);
        Assert.False(TipsWindow.GetInstance().gameObject.activeSelf);
    }
}
