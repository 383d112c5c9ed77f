using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using UnityEngine;
using Xunit;
using static Program;

public class EndTests : Table
{
    static uiFenFrm fenFrm { get { return Get<uiFenFrm>(uiSuanfen.Self, "fenFrm"); } }
    static uiSfItem[] items { get { return Get<uiSfItem[]>(fenFrm, "itemArr"); } }
    static string clip { get { return SoundHelper.Self.GetComponent<AudioSource>().clip.name; } }

    [Fact]
    public void WinMessageOpensTheWinPanelOnlyForTheLocalPlayer()
    {
        EnterDesk(0);
        GameObject panel = Get<GameObject>(uiSuanfen.Self, "objHupai");
        Server.Send(4, 48, (byte)2);
        Sync();
        Frames(2.1f);
        Assert.False(panel.activeSelf);
        Server.Send(4, 48, MySite, 10, 2, 0, (byte)0, (byte)0, (byte)0, 640L, 10L, 0L, 8, (byte)3, (byte)0, (byte)2, (byte)3);
        Sync();
        Frames(2.1f);
        Assert.True(panel.activeSelf);
        Assert.Equal("玩家1", Get<UILabel>(uiSuanfen.Self, "txtName").text);
        Assert.Equal("640", Get<UILabel>(uiSuanfen.Self, "txtPoint").text);
    }

    [Fact]
    public void TilesLeftLayTheOtherHandsDownFaceUp()
    {
        Dealt(1, 1, 2, 3, 5, 7, 9, 11, 12, 13, 21, 22, 31);
        Server.Send(4, 49, (byte)4, (byte)0, (byte)3, (byte)3, (byte)1, (byte)3, (byte)1, (byte)3, (byte)3, (byte)2, (byte)3,
            (byte)2, (byte)3, (byte)3, (byte)9, (byte)3, (byte)3, (byte)3, (byte)3, (byte)11, (byte)3, (byte)1, (byte)35, (byte)0);
        Sync();
        HandsPai hands = GameRun.Self.GetComponent<HandsPai>();
        Assert.Equal(new byte[] { 9, 9, 9 }, Get<List<byte>[]>(hands, "hands")[1]);
        Majiang tile = Get<List<Majiang>[]>(hands, "paiArr")[1][2];
        Assert.True(tile.Visible);
        Assert.Equal(90f, tile.transform.localEulerAngles.x);
    }

    [Fact]
    public void SelfDrawnWinPlaysTheWinLaysTheHandFillsTheRowsReportsTheEndAndTheRecordShowsItAgain()
    {
        Dealt(5, 5, 21, 21, 21, 1, 2, 3, 11, 12, 13, 31, 31);
        Server.Send(4, 100, (byte)1);
        Oper(MySite, PaiOper.OPER_HU, 5);
        int mark = Mark();
        Settle(MySite, 1, MySite, 0, -100, 300, -100, -4500);
        Sync();
        Assert.Equal("Sound/OPER_HU_61", clip);
        Frames(5.6f);
        Assert.Equal("Sound/hupai", clip);
        Frames(5.8f);
        Sync();
        Assert.Equal("玩家1 闲家自摸 金牌   1个 杠钱 30 10 0 +300", Rows()[0]);
        Assert.Equal("玩家0 庄家 金牌花费 杠钱 -10 10 0 -100", Rows()[3]);
        Assert.Equal(new[] { false, false, true, false }, items.Select(i => Get<GameObject>(i, "objDafei").activeSelf));
        Majiang right = Under<Majiang>(Get<UIpaixing>(fenFrm, "paiXing").transform).Where(m => m.Visible).OrderBy(m => m.transform.localPosition.x).Last();
        Assert.Equal(5, right.PaiVal);
        Assert.Equal(new[] { "4_100: 1" }, Sent(mark));

        Frames(5.2f);
        Assert.False(fenFrm.gameObject.activeSelf);
        uiBtnFunction.Self.sm_zhanji_click();
        Assert.True(fenFrm.gameObject.activeSelf);
        Assert.True(Get<GameObject>(fenFrm, "btnClose").activeSelf);
        fenFrm.sm_close_click();
        Frames(1.1f);
    }

    [Theory]
    [InlineData(0, "庄家点炮")]
    [InlineData(1, "庄家包赔")]
    public void DiscardWinMarksTheBankerWhoDealtInLiableOnlyUnderProtectionAndTheMenuFollows(byte bao, string text)
    {
        Dealt(1, 1, 2, 3, 5, 7, 9, 11, 12, 13, 21, 22, 31);
        Server.Send(4, 100, (byte)0);
        Oper(3, PaiOper.OPER_HU, 22);
        Settle(3, 4, 0, bao, -300, 0, 300, 0);
        Sync();
        Frames(6.2f);
        Assert.StartsWith("玩家0 " + text + " ", Rows()[3]);
        Frames(6f);
        Assert.True(Get<GameObject[]>(uiMainOper.Self, "operArr")[0].activeSelf);
        Frames(5.2f);
    }

    [Fact]
    public void DrawGamePlaysNoWinSoundAndLaysEveryHandDown()
    {
        Dealt(1, 1, 2, 3, 5, 7, 9, 11, 12, 13, 21, 22, 31);
        Server.Send(4, 100, (byte)0);
        Settle(0, 0, 0, 0, 0, 0, 0, 0);
        Sync();
        Frames(0.6f);
        Assert.All(MyHand(), m => Assert.Equal(90f, m.transform.localEulerAngles.x));
        Frames(11f);
        Assert.DoesNotContain("HU", clip);
        Assert.DoesNotContain("hupai", clip);
        Assert.Equal("玩家1 金牌花费 杠钱 0 10 0 0", Rows()[0]);
        Frames(5.2f);
    }

    [Fact]
    public void TopUpWindowFollowsTheSettlementOnlyUnderTheRoomMinimumInCoinTypeZero()
    {
        EnterDesk(0);
        UIFrmPayOne pay = UIManage.Self.GetFrm<UIFrmPayOne>();
        fenFrm.sm_close_click();
        Assert.False(pay.gameObject.activeSelf);
        Server.Send(3, 3, (byte)0, MySite, 101, "玩家1", 500L, (byte)10, (byte)0, 7, (byte)0, (byte)1, (byte)0);
        Server.Send(2, 10, (byte)1, 0, (byte)2, 1000L, 1000L);
        Server.Send(2, 11, 1, 1, 0, 1, "");
        Sync();
        fenFrm.sm_close_click();
        Assert.False(pay.gameObject.activeSelf);
        Server.Send(2, 11, 1, 1, 0, 0, "");
        Sync();
        fenFrm.sm_close_click();
        Assert.True(pay.gameObject.activeSelf);
        Assert.Equal("500", Get<UILabel>(pay, "txtCoin").text);
        pay.sm_close_click();
    }

    [Fact]
    public void ReconnectRebuildsTheTableFromTheLogWithFlowersAndAddedGangsAndPassesWhenWaitedFor()
    {
        EnterDesk(0);
        int mark = Mark();
        Server.Send(4, 60, MySite, new byte[] { 13, 4, 10, 13 }, (byte)1, (byte)2, (byte)2, (byte)1, (byte)3, (byte)1,
            new byte[] { 3, 4, 0, 0 }, (byte)26, (byte)1, (byte)35, (byte)0, (byte)12,
            new byte[] { 1, 2, 9, 0 }, new byte[] { 7, 3, 9, 0 }, new byte[] { 1, 3, 9, 0 }, new byte[] { 1, 3, 9, 0 },
            new byte[] { 13, 1, 51, 0 }, new byte[] { 13, 2, 52, 0 }, new byte[] { 7, 1, 28, 0 }, new byte[] { 1, 1, 28, 0 },
            new byte[] { 1, 1, 28, 0 }, new byte[] { 9, 1, 28, 0 },
            new byte[] { 1, 1, 35, 0 }, new byte[] { 1, 0, 22, 0 }, (byte)2, (byte)50, (byte)0, 10);
        Sync();
        Assert.Equal("1 1 2 3", Hand());
        List<byte>[] dachu = Get<List<byte>[]>(GameRun.Self.GetComponent<DachuPai>(), "dachu");
        Assert.Equal(new byte[] { 9 }, dachu[1]);
        Assert.Equal(new byte[] { 22 }, dachu[3]);
        Assert.Equal(PaiOper.OPER_PENG, GameRun.Self.GetComponent<CpgPai>().getPlayerOper(2).Single().Oper);
        List<byte>[] aside = Get<List<byte>[]>(GameRun.Self.GetComponent<BuhuaPai>(), "pais");
        Assert.Equal(new byte[] { 35, 51 }, aside[0]);
        Assert.Equal(new byte[] { 52 }, aside[1]);
        Assert.Equal(PaiOper.OPER_BGANG, GameRun.Self.GetComponent<CpgPai>().getPlayerOper(0).Single().Oper);
        Assert.Equal(4, Get<List<Majiang>[]>(GameRun.Self.GetComponent<CpgPai>(), "paiArr")[0].Count(m => m.Visible));
        Assert.Equal(new[] { "4_22: 1 0", "4_21: 1 19 0 0" }, Sent(mark));
    }

    [Fact]
    public void MenuButtonsLeaveTopUpTurnTheViewAndTakeAScreenshot()
    {
        Dealt(1, 1, 2, 3, 5, 7, 9, 11, 12, 13, 21, 22, 31);
        uiBtnFunction menu = uiBtnFunction.Self;
        int mark = Mark();
        menu.sm_btnBack_click();
        UIFrmGirlTips girl = UIManage.Self.GetFrm<UIFrmGirlTips>();
        Assert.Equal(ConstString.Constring.strNoLeave, Get<UILabel>(girl, "txtTips").text);
        girl.Hide();
        Server.Send(4, 100, (byte)2);
        Server.Send(4, 1, MySite, (byte)20);
        Sync();
        menu.sm_btnBack_click();
        Sync();
        Assert.Equal(new[] { "4_1: 10", "3_1: 1 0 0" }, Sent(mark));
        Assert.Equal("101 Game Game click_LeaveGame", lyxTalkingData.Self.Events.Last());
        EnterDesk(0);
        uiMainOper.Self.sm_ready_click();

        menu.sm_kchong_click();
        Assert.Equal("1000", Get<UILabel>(UIManage.Self.GetFrm<UIFrmPayOne>(), "txtLimit").text);
        UIManage.Self.GetFrm<UIFrmPayOne>().sm_close_click();

        Transform camera = Get<CameraAni>(GameRun.Self, "ctrCamera").transform;
        menu.sm_3d_click();
        Frames(0.6f);
        Assert.Equal(30f, camera.localEulerAngles.x);
        menu.sm_3d_click();
        Frames(0.6f);
        Assert.Equal(0f, camera.localEulerAngles.x);

        string shot = Path.Combine(Application.persistentDataPath, GameConfig.GameName + ".png");
        File.Delete(shot);
        GameObject panel = Get<GameObject>(menu, "transOther");
        menu.sm_pic_click();
        Assert.False(panel.activeSelf);
        Frames(0.1f);
        Assert.True(File.Exists(shot));
        Assert.True(panel.activeSelf);
        Assert.False(Get<GameObject>(menu, "ShareIcon").activeSelf);
    }

    [Fact]
    public void AdPictureComesFromImgDataPathOrThroughTheCallbackAndFalseLoadsNothing()
    {
        Renderer ad = Get<Renderer>(GameRun.Self, "ad_Material");
        string local = GameConfig.ImgDataPath + OperWWW.Room_AdName[3];
        File.Delete(local);
        ad.material.mainTexture = null;
        LoadAgain();
        Assert.Null(ad.material.mainTexture);
        for (int i = 0; i < 1000 && ad.material.mainTexture == null; i++)
        {
            Scene.Step(0f);
            Thread.Sleep(1);
        }
        Assert.NotNull(ad.material.mainTexture);
        Assert.True(File.Exists(local));

        ad.material.mainTexture = null;
        LoadAgain();
        Assert.NotNull(ad.material.mainTexture);

        string name = OperWWW.Room_AdName[3];
        OperWWW.Room_AdName[3] = "false";
        ad.material.mainTexture = null;
        LoadAgain();
        Frames(0.1f);
        OperWWW.Room_AdName[3] = name;
        Assert.Null(ad.material.mainTexture);
    }
}
