/*
 * Checks two animated widgets of the shared scene by stepping frames with Frames and reading
 * private fields through Get, once partway through each tween and once after it ends.
 */
using System;
using UnityEngine;
using Xunit;

public class GroundTests : Table
{
    [Fact]
    public void FloatingScoreRisesThenHidesWhenItsTweenEnds()
    {
        uiFenItem item = Get<uiFenItem[]>(uiUserinfo.Self, "fenItem")[1];
        UILabel label = Get<UILabel>(item, "lbTxt");
        item.Show("+8");
        Assert.Equal("+8", label.text);
        Frames(1.5f);
        Assert.True(item.gameObject.activeSelf);
        // Partway through the tween the label has moved off its start but not yet reached 100.
        Assert.InRange(label.transform.localPosition.y, 1f, 99f);
        // At 3.1 seconds in all the item is expected hidden with the label back at 100.
        Frames(1.6f);
        Assert.False(item.gameObject.activeSelf);
        Assert.Equal(100f, label.transform.localPosition.y);
    }

    [Fact]
    public void MenuButtonSlidesThePanelOutAndBackAndTheClockShowsTheTime()
    {
        uiBtnFunction menu = uiBtnFunction.Self;
        Transform panel = Get<GameObject>(menu, "transOther").transform;
        // Hiding first and letting 0.3 seconds pass puts the panel at rest before the first click.
        menu.Hide();
        Frames(0.3f);
        menu.sm_btnFun_click();
        Frames(0.1f);
        Assert.InRange(panel.localPosition.x, -35f, -1f);
        Frames(0.15f);
        Assert.Equal(new Vector3(-36, -22.5f, 0), panel.localPosition);
        menu.sm_btnFun_click();
        Frames(0.25f);
        Assert.Equal(Vector3.zero, panel.localPosition);
        Assert.Equal(DateTime.Now.ToString("HH:mm"), Get<UILabel>(menu, "timelb").text);
    }
}
