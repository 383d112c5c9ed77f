/*
 * Tests message traffic in both directions. GameMsg requests are read back from Server.Received
 * through Mark and Sent. Server.Send pushes messages to the client, Sync lets them be handled, and
 * desk data and UI fields are then checked. The tests treat EnterDesk(1) as a created desk and
 * EnterDesk(0) as a normal one.
 */
using UnityEngine;
using Xunit;
using static Program;

public class NetworkTests : Table
{
    [Fact]
    public void RequestsReachTheServerWithTheirBytes()
    {
        EnterDesk(0);
        // Mark takes the count of frames received so far, so Sent returns only later frames and
        // drops the 4_11 sync answers.
        int mark = Mark();
        GameMsg.Self.SendMsg_4_1(true);
        GameMsg.Self.SendMsg_4_1(false);
        GameMsg.Self.SendMsg_4_21(PaiOper.OPER_LAIZIG, 25, 0);
        GameMsg.Self.SendMsg_4_22();
        GameMsg.Self.SendMsg_4_100();
        Sync();
        // Ready with true is expected as 20 and with false as 10, the states the ready message
        // sets.
        Assert.Equal(new[] { "4_1: 20", "4_1: 10", "4_21: 1 1 25 0", "4_22: 1 0", "4_100: 1" }, Sent(mark));
        // Mark() - 1 is the newest frame. Sent drops 4_11, so the sync answer is read directly
        // here.
        Assert.Equal("4_11: 1", Frame(Server.Received[Mark() - 1]));
    }

    [Fact]
    public void ReadyMessageSetsThatPlayersState()
    {
        EnterDesk(0);
        // A ready for site 3 with state 20 is expected on Players[2], while Players[1] keeps the
        // 10 it had on entry.
        Server.Send(4, 1, (byte)3, (byte)20);
        Sync();
        Assert.Equal(20, Desk.Players[2].State);
        Assert.Equal(10, Desk.Players[1].State);
    }

    [Fact]
    public void DeskEntryShowsTheCreatedDesksPasswordAndStartSendsReady()
    {
        EnterDesk(1);
        UIFrmTips tips = UIManage.Self.GetFrm<UIFrmTips>();
        Assert.True(tips.gameObject.activeSelf);
        Assert.Equal("创建房间成功，房间密码：8888", Get<UILabel>(tips, "txtTips").text);
        Assert.True(uiMainOper.Self.gameObject.activeSelf);
        Assert.True(Get<GameObject[]>(uiMainOper.Self, "operArr")[0].activeSelf);
        // Entering a normal desk hides the main operation panel that the created desk showed.
        EnterDesk(0);
        Assert.False(uiMainOper.Self.gameObject.activeSelf);
        int mark = Mark();
        // Message 3_2 with byte 2 and an empty string should send exactly one ready request with
        // state 20 and close the tips.
        Server.Send(3, 2, (byte)2, "");
        Sync();
        Assert.Equal(new[] { "4_1: 20" }, Sent(mark));
        Assert.False(tips.gameObject.activeSelf);
    }

    [Fact]
    public void TheTableAndGameMsgLoadedAgainHandleEachMessageOnce()
    {
        Dealt(1, 1, 2, 3, 5, 7, 9, 11, 12, 13, 21, 22, 31);
        // LoadAgain reruns OnDestroy and Awake or Start on GameMsg and the table, and unhooks the
        // hand's own handler. One draw giving 14 tiles and a single ready request then shows that
        // no message was handled twice.
        LoadAgain();
        int mark = Mark();
        Draw(29);
        Server.Send(3, 2, (byte)2, "");
        Sync();
        Assert.Equal(14, MyHand().Count);
        Assert.Equal(new[] { "4_1: 20" }, Sent(mark));
    }

    [Fact]
    public void PlayersJoiningLeavingAndChangingOnACreatedDeskShowHideAndRefreshTheirSeat()
    {
        EnterDesk(1);
        GameObject seat = Get<GameObject[]>(uiUserinfo.Self, "userArr")[2];
        Assert.True(seat.activeSelf);
        // Kind 21 is expected to remove player 103 from site 3, which is seat index 2.
        Server.Send(3, 3, (byte)21, (byte)3, 103, "玩家3", 5000L, (byte)10, (byte)0, 7, (byte)0, (byte)1, (byte)0);
        Sync();
        Assert.False(seat.activeSelf);
        Assert.Null(Desk.GetPlayerByID(103));
        // Kind 20 seats player 109 with 800, then kind 0 refreshes the same player, so the label
        // must read 900, not 800.
        Server.Send(3, 3, (byte)20, (byte)3, 109, "新人", 800L, (byte)10, (byte)0, 7, (byte)0, (byte)1, (byte)0);
        Server.Send(3, 3, (byte)0, (byte)3, 109, "新人", 900L, (byte)10, (byte)0, 7, (byte)0, (byte)1, (byte)0);
        Sync();
        Assert.True(seat.activeSelf);
        Assert.Equal("新人", Get<UILabel[]>(uiUserinfo.Self, "txtName")[2].text);
        Assert.Equal("900", Get<UILabel[]>(uiUserinfo.Self, "txtCoin")[2].text);
    }

    [Fact]
    public void NoRoomLeavesTheGameAndAfterARoomCardEntryOnlyOnceTheTipIsClosed()
    {
        EnterDesk(0);
        int mark = Mark();
        // At a normal desk 2_11 sends 3_1 "1 0 0" at once and the game object is hidden.
        Server.Send(2, 11, 1, 2, -1, 0, "");
        Sync();
        Assert.Equal(new[] { "3_1: 1 0 0" }, Sent(mark));
        Assert.False(GameRun.Self.gameObject.activeSelf);

        EnterDesk(1);
        Assert.True(GameRun.Self.gameObject.activeSelf);
        mark = Mark();
        // At a created desk the same message first shows the girl tip and sends nothing; the leave
        // request goes out only after the tip is hidden.
        Server.Send(2, 11, 1, 2, -1, 0, "");
        Sync();
        UIFrmGirlTips girl = UIManage.Self.GetFrm<UIFrmGirlTips>();
        Assert.Equal(ConstString.Constring.strmenkan, Get<UILabel>(girl, "txtTips").text);
        Assert.Empty(Sent(mark));
        girl.Hide();
        Sync();
        Assert.Equal(new[] { "3_1: 1 0 0" }, Sent(mark));
        Assert.False(GameRun.Self.gameObject.activeSelf);
        EnterDesk(0);
    }

    [Fact]
    public void ItemsDoubleASeatSilenceTheLocalPlayerAndFloatAScore()
    {
        EnterDesk(0);
        // Item kinds 3, 4 and 5 are expected to double seat index 2, silence the local chat, and
        // float -300 on seat index 2.
        Server.Send(2, 75, 3, 2, 0, 103, 0, 0, 0, 0, "");
        Server.Send(2, 75, 4, 1, 0, 102, 101, 0, 0, 0, "");
        Server.Send(2, 75, 5, 1, 0, 102, 103, 0, -300, 0, "");
        Sync();
        Assert.Equal(2, GameRun.Self.currDeskData.JiaBeiVal[2]);
        Assert.False(Get<GameObject>(UIFrmGameChat.Self, "objInput").activeSelf);
        Assert.Equal("玩家2", Get<UILabel>(UIFrmGameChat.Self, "txtNoChat").text);
        UILabel score = Get<uiUserEff[]>(uiEffObj.Self, "userArr")[2].piaofen;
        Assert.Equal("-300", score.text);
        Frames(0.6f);
        Assert.True(score.gameObject.activeSelf);
        // The floating score is still shown at 0.6 seconds and hidden by 1.7 seconds.
        Frames(1.1f);
        Assert.False(score.gameObject.activeSelf);
    }

    [Fact]
    public void WealthMessageSetsTheDeskBaseToBaseTimesPowerAndShowsIt()
    {
        EnterDesk(0);
        // The base and power 3 and 5 are expected to give 3 × 5 = 15 as the desk base. The shown
        // label appears only after the 0.6-second animation.
        Server.Send(4, 12, 3, 5, 0, 0);
        Sync();
        Assert.Equal(15, GameRun.Self.currDeskData.DeskDijin);
        Assert.Equal("当前底金：15", Get<UILabel>(uiBtnFunction.Self, "txtAni").text);
        Frames(0.6f);
        UILabel shown = Get<UILabel>(uiBtnFunction.Self, "txtCurrShow");
        Assert.True(shown.gameObject.activeSelf);
        Assert.Equal("15", shown.text);
    }

    [Fact]
    public void GameOverShowsTheGameOverMenuAndTheCountdownToGetReady()
    {
        EnterDesk(0);
        // Game over shows the second operation group and a countdown of type 3, and clicking ready
        // closes that countdown.
        Server.Send(4, 100, (byte)2);
        Sync();
        Assert.True(Get<GameObject[]>(uiMainOper.Self, "operArr")[1].activeSelf);
        Assert.Equal(3, uiDaojishi.Self.currOperType);
        Assert.True(uiDaojishi.Self.gameObject.activeSelf);
        uiMainOper.Self.sm_ready_click();
        Assert.False(uiDaojishi.Self.gameObject.activeSelf);
    }
}
