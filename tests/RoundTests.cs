/*
 * Plays rounds from the local hand. Dealt enters a normal desk and deals, while Draw and Oper push
 * 4_20 and 4_21 from the server. The tests then check MJHelper's CanDo and CanOper flags, the
 * tiles in hand and on the table, and the 4_21 answers the client sends. Each step is followed by
 * a few frames so the animations settle.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using static Program;

public class RoundTests : Table
{
    /// <summary>
    /// Read on each use, so it follows whatever table GameRun.Self holds at that moment.
    /// </summary>
    MJHelper mj { get { return GameRun.Self.mjHelper; } }

    [Fact]
    public void DealLaysTheSortedHandShowsTheGoldCardAndReportsTheDeal()
    {
        EnterDesk(0);
        int mark = Mark();
        Deal(new byte[] { 21, 3, 35, 1, 9, 5, 11, 2, 13, 12, 22, 7, 1 }, 35);
        Sync();
        // Twelve seconds let the deal animation finish, and the second Sync lets its 4_10 report
        // reach the server.
        Frames(12f);
        Sync();
        // The gold card 35 is expected first; the other tiles follow in ascending order.
        Assert.Equal("35 1 1 2 3 5 7 9 11 12 13 21 22", Hand());
        Assert.Contains("4_10: 1", Sent(mark));
        Majiang gold = Get<Majiang>(Get<object>(uiBtnFunction.Self, "GoldCard"), "majiang");
        Assert.True(gold.Visible);
        Assert.Equal(35, gold.PaiVal);
    }

    [Fact]
    public void DrawTakesTheTileShowsTilesLeftAndOffersAConcealedGang()
    {
        Dealt(1, 1, 1, 2, 3, 5, 7, 9, 11, 12, 13, 21, 22);
        // A fourth 1 allows a concealed gang. Draw reports 60 tiles left, yet the label shows 59.
        Draw(1);
        Assert.Equal(14, MyHand().Count);
        Assert.Equal("59", Get<UILabel>(Get<CtrDeskSeat>(GameRun.Self, "deskSeat"), "txtLeft").text);
        Assert.True(uiGameOper.Self.gameObject.activeSelf);
        Assert.Equal(PaiOper.OPER_AGANG, mj.CanOper[MJHelper.GANG].Oper);
        // The hand holds no 35, so no gold option is offered.
        Assert.False(mj.CanDo[MJHelper.GOLD]);
    }

    [Fact]
    public void ClickDiscardsOnceAndHoverLightsTheSameTilesOnTheTable()
    {
        Dealt(1, 1, 2, 3, 5, 7, 9, 11, 12, 13, 21, 22, 31);
        // Seat 2's discard lands in paiArr[1], and hovering the matching 5 in hand lights it.
        Oper(2, PaiOper.OPER_CHUPAI, 5);
        Draw(29);
        Majiang five = MyHand().First(m => m.PaiVal == 5);
        Majiang onTable = Get<List<Majiang>[]>(GameRun.Self.GetComponent<DachuPai>(), "paiArr")[1][0];
        five.gameObject.SendMessage("OnHover", true);
        Assert.Equal(PaiArr.ColLight, onTable.PaiColor);
        five.gameObject.SendMessage("OnHover", false);
        Assert.Equal(PaiArr.ColNormal, onTable.PaiColor);

        int mark = Mark();
        // Clicking twice must send one discard of the drawn 29, the last tile, and leave the
        // original 13.
        MyHand().Last().gameObject.SendMessage("OnClick");
        MyHand().Last().gameObject.SendMessage("OnClick");
        Sync();
        Assert.Equal(new[] { "4_21: 1 1 29 0" }, Sent(mark));
        Assert.Equal("1 1 2 3 5 7 9 11 12 13 21 22 31", Hand());
    }

    [Fact]
    public void AnotherSeatsDiscardOffersPengChiOnlyFromTheSeatBeforeAndPassesTheGoldCardAndTheLocalGoldCardLeavesOnce()
    {
        Dealt(7, 7, 11, 12, 35, 35, 1, 2, 3, 21, 22, 23, 31);
        int mark = Mark();
        // Seat 2 discards 7: peng is allowed with the pair of 7s, but chi is not from this seat.
        Oper(2, PaiOper.OPER_CHUPAI, 7);
        Assert.True(mj.CanDo[MJHelper.PENG]);
        Assert.False(mj.CanDo[MJHelper.CHI]);
        Assert.True(uiGameOper.Self.gameObject.activeSelf);
        uiGameOper.Self.sm_guo_click();
        // Seat 0's 13 completes 11 12 13, so a right chi led by 11 is offered.
        Oper(0, PaiOper.OPER_CHUPAI, 13);
        Assert.Equal(PaiOper.OPER_CHI_R, mj.CanOper[MJHelper.CHI].Oper);
        Assert.Equal(11, mj.CanOper[MJHelper.CHI].Pai);
        uiGameOper.Self.sm_guo_click();
        // These discards offer nothing, so passes go out automatically. With the two clicked
        // passes this makes four "1 19" answers, one per discard.
        Oper(2, PaiOper.OPER_CHUPAI, 13);
        Oper(2, PaiOper.OPER_CHUPAI, 35);
        Sync();
        Assert.Equal(new[] { "4_21: 1 19 7 0", "4_21: 1 19 13 0", "4_21: 1 19 13 0", "4_21: 1 19 35 0" }, Sent(mark));

        Draw(29);
        // The local gold play is echoed with hold 1 << GOLD. One of the two 35s leaves the hand,
        // and seat index 0 counts one gold card.
        uiGameOper.Self.sm_oper_click(MJHelper.GOLD);
        Oper(MySite, PaiOper.OPER_CHUPAI, 35, 1 << MJHelper.GOLD);
        Assert.Single(MyHand(), m => m.PaiVal == 35);
        Assert.Equal(1, GameRun.Self.GetComponent<BuhuaPai>().getGoldCardNum(0));
        // After the gold play a normal discard of 33 is sent once.
        Draw(33);
        mark = Mark();
        MyHand().Last().gameObject.SendMessage("OnClick");
        Sync();
        Assert.Equal(new[] { "4_21: 1 1 33 0" }, Sent(mark));
    }

    [Fact]
    public void AnotherSeatsPengShowsItsMeldAndTakesTheDiscardAndAGangFloatsItsScore()
    {
        Dealt(1, 1, 2, 3, 5, 7, 8, 11, 12, 13, 21, 22, 31);
        // This sets the base to 2 × 5 = 10 before the gang floats its expected +20.
        Server.Send(4, 12, 2, 5, 0, 0);
        Oper(2, PaiOper.OPER_CHUPAI, 9);
        // Seat 3's peng on seat 2's 9 shows on player index 2 and removes the tile from seat index
        // 1's discards.
        Oper(3, PaiOper.OPER_PENG, 9, 2);
        Assert.Equal(PaiOper.OPER_PENG, GameRun.Self.GetComponent<CpgPai>().getPlayerOper(2).Single().Oper);
        Assert.Empty(Get<List<byte>[]>(GameRun.Self.GetComponent<DachuPai>(), "dachu")[1]);
        uiFenItem fen = Get<uiFenItem[]>(uiUserinfo.Self, "fenItem")[2];
        Assert.False(fen.gameObject.activeSelf);
        // One 9 is still unseen after the peng, and the added gang brings the count to 0.
        Assert.Equal(1, mj.GetDeskNoShow(9));
        Oper(3, PaiOper.OPER_BGANG, 9, 2);
        Assert.Equal(PaiOper.OPER_BGANG, GameRun.Self.GetComponent<CpgPai>().getPlayerOper(2).Single().Oper);
        Assert.True(fen.gameObject.activeSelf);
        Assert.Equal("+20", Get<UILabel>(fen, "lbTxt").text);
        Assert.Equal(0, mj.GetDeskNoShow(9));
    }

    [Fact]
    public void WinCheckAnswerOffersHuOnlyForTheLocalPlayerAndItsMasksServeLaterDiscards()
    {
        Dealt(1, 1, 2, 3, 5, 7, 9, 11, 12, 13, 21, 22, 31);
        // A win check for site 2 is ignored; only the local site's answer shows the HU button.
        Server.Send(4, 22, (byte)2, (byte)22, 1L << 22, 0L, 0L);
        Sync();
        Assert.False(uiGameOper.Self.gameObject.activeSelf);
        // The mask sets bits 22 and 31, so tile 22 can win now and a later 31 too.
        Server.Send(4, 22, MySite, (byte)22, 1L << 22 | 1L << 31, 0L, 0L);
        Sync();
        Assert.True(Get<GameObject[]>(uiGameOper.Self, "btnOper")[MJHelper.HU].activeSelf);
        int mark = Mark();
        uiGameOper.Self.sm_oper_click(MJHelper.HU);
        // A discard of 31 offers HU again without a new 4_22, because bit 31 was kept from the
        // earlier mask.
        Oper(2, PaiOper.OPER_CHUPAI, 31);
        Assert.True(mj.CanDo[MJHelper.HU]);
        Assert.Equal(new[] { "4_21: 1 16 22 0" }, Sent(mark));
    }

    [Fact]
    public void CountdownDiscardsOnTheLocalTurnPassesOnAMoveAndTheSecondTimeoutTurnsAutoPlayOn()
    {
        Dealt(7, 7, 11, 12, 1, 2, 3, 5, 21, 22, 23, 31, 33);
        Draw(29);
        // The 2 extra seconds push the local timeout past 9 seconds: nothing is sent at 9 and one
        // discard is sent by 10.
        uiDaojishi.Self.ShowOperAddTime(2f);
        int mark = Mark();
        Frames(9f);
        Sync();
        Assert.Empty(Sent(mark));
        Frames(1f);
        Sync();
        Assert.Single(Sent(mark));
        Assert.Equal(13, MyHand().Count);
        Oper(2, PaiOper.OPER_CHUPAI, 7);
        // Passing on seat 2's 7 comes from the countdown. This second timeout also brings up the
        // auto-play group, operArr[2].
        Frames(8.2f);
        Sync();
        Assert.Equal("4_21: 1 19 7 0", Sent(mark)[1]);
        Assert.True(Get<GameObject[]>(uiMainOper.Self, "operArr")[2].activeSelf);
        uiMainOper.Self.sm_auto_click();
    }
}
