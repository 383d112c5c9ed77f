/*
 * Turns command-4 network messages into game actions and builds the matching outgoing command-4
 * requests. Awake subscribes DealGameMsg to MessageLogic.event_MessageArrivaled, and DealGameMsg
 * passes each sub-command to a DealMsg_4_x reader. Each reader pulls fields from the MessageDate
 * in a fixed order, skipping unused ones so that later reads stay aligned, and hands the decoded
 * values to GameRun.Self, Desk, SoundHelper or DayTaskWWW. Each SendMsg_4_x calls InitMessageHead,
 * writes its payload and then calls MessageManage.SendMessage. GameRun.Self.ZhuangSiteID is
 * written by three of the readers.
 */
using System.Collections.Generic;
using UnityEngine;

public class GameMsg : MonoBehaviour
{
    /// <summary>
    /// Only the first instance to run Awake is stored here, and later instances never replace it.
    /// </summary>
    private static GameMsg self = null;
    public static GameMsg Self
    {
        get { return self; }
    }

    void Awake()
    {
        if (self == null)
        {
            self = this;
        }

        // The handler is added on every Awake and removed in OnDestroy.
        MessageLogic.event_MessageArrivaled += new Event_MessageArrivaled(DealGameMsg);
    }

    void OnDestroy()
    {
        // C# delegates compare equal by target and method, so removing a fresh delegate still
        // detaches this instance's handler.
        MessageLogic.event_MessageArrivaled -= new Event_MessageArrivaled(DealGameMsg);
    }

    /// <summary>
    /// Messages whose command is not 4, and sub-commands that are not listed, fall through and are
    /// ignored.
    /// </summary>
    void DealGameMsg(MessageDate msg)
    {
        if (msg.MessageCmd == 4)
        {
            switch (msg.MessageSCmd)
            {
                case 1:
                    DealMsg_4_1(msg);
                    break;
                case 10:
                    DealMsg_4_10(msg);
                    break;
                case 11:
                    DealMsg_4_11(msg);
                    break;
                case 12:
                    DealMsg_4_12(msg);
                    break;
                case 20:
                    DealMsg_4_20(msg);
                    break;
                case 21:
                    DealMsg_4_21(msg);
                    break;
                case 22:
                    DealMsg_4_22(msg);
                    break;
                case 48:
                    DealMsg_4_48(msg);
                    break;
                case 49:
                    DealMsg_4_49(msg);
                    break;
                case 50:
                    DealMsg_4_50(msg);
                    break;
                case 60:
                    DealMsg_4_60(msg);
                    break;
                case 100:
                    DealMsg_4_100(msg);
                    break;
                default: break;
            }
        }
    }





    //玩家设置准备状态
    public void SendMsg_4_1(bool isReady)
    {
        // The payload is one byte: 20 when isReady is true, 10 otherwise.
        MessageDate msg = new MessageDate(); MessageManage.InitMessageHead(msg, 4, 1);
        byte state = 10;
        if (isReady) state = 20;
        msg.WriteDate(state);

        MessageManage.SendMessage(msg);
    }

    //请求发牌
    public void SendMsg_4_10()
    {
        MessageDate msg = new MessageDate(); MessageManage.InitMessageHead(msg, 4, 10);
        // The payload is only this client's site ID from Desk.GetMySiteID.
        byte siteID = Desk.GetMySiteID();
        msg.WriteDate(siteID);

        MessageManage.SendMessage(msg);
    }
    /// <summary>
    /// DealMsg_4_11 also calls this, so receiving sub-command 11 sends the same site-ID message
    /// back.
    /// </summary>
    public void SendMsg_4_11()
    {
        MessageDate msg = new MessageDate(); MessageManage.InitMessageHead(msg, 4, 11);
        byte siteID = Desk.GetMySiteID();
        msg.WriteDate(siteID);

        MessageManage.SendMessage(msg);
    }

    //发送出牌
    public void SendMsg_4_21(PaiOper oper, byte pai, byte type)
    {
        // OPER_LAIZIG goes out as OPER_CHUPAI, and every other operation is sent unchanged.
        if (oper == PaiOper.OPER_LAIZIG)
        {
            oper = PaiOper.OPER_CHUPAI;
        }

        // The payload is four single bytes in this order: site ID, operation, tile and type.
        MessageDate msg = new MessageDate(); MessageManage.InitMessageHead(msg, 4, 21);
        byte siteID = Desk.GetMySiteID();
        msg.WriteDate(siteID);
        msg.WriteDate((byte)oper);
        msg.WriteDate(pai);
        msg.WriteDate(type);

        MessageManage.SendMessage(msg);
    }
    public void SendMsg_4_22()
    {
        // The payload is the site ID followed by a zero byte.
        MessageDate msg = new MessageDate(); MessageManage.InitMessageHead(msg, 4, 22);
        byte siteID = Desk.GetMySiteID();
        msg.WriteDate(siteID);
        msg.WriteDate((byte)0);

        MessageManage.SendMessage(msg);
    }

    //发送请求操作结束的消息
    public void SendMsg_4_100()
    {
        // Unlike the other requests, this one carries no site ID, only the byte 1.
        MessageDate msg = new MessageDate(); MessageManage.InitMessageHead(msg, 4, 100);
        msg.WriteDate((byte)1);

        MessageManage.SendMessage(msg);
    }



    //玩家准备状态
    void DealMsg_4_1(MessageDate msg)
    {
        // Site IDs from the server go through Desk.GetPlayerIndexBySiteId before reaching GameRun,
        // which takes UI positions.
        byte siteID = msg.ReadByte(); //设置准备位置ID
        byte ready = msg.ReadByte();
        byte uiPos = Desk.GetPlayerIndexBySiteId(siteID);

        GameRun.Self.G_PlayerReady(uiPos, ready);
    }


    //开始发牌
    void DealMsg_4_10(MessageDate msg)
    {
        // The layout is: start site, banker site, four dice bytes, two gold-card bytes, one
        // ignored byte, a hand count, and then that many tile bytes.
        byte begSiteID = msg.ReadByte(); //起张玩家
        byte zhuangSiteID = msg.ReadByte(); //庄家

        // The banker is stored before the index-0 check below, so every client records it.
        GameRun.Self.ZhuangSiteID = zhuangSiteID;

        byte[] saizi = new byte[4];
        saizi[0] = msg.ReadByte();
        saizi[1] = msg.ReadByte();
        saizi[2] = msg.ReadByte();
        saizi[3] = msg.ReadByte();

        byte[] goldCardVal = new byte[2];
        goldCardVal[0] = msg.ReadByte();
        goldCardVal[1] = msg.ReadByte();
        List<byte> bankerPossLaizi = new List<byte>();
        // Only the second gold-card byte becomes a laizi value, and the caifu list passed to
        // SetLaizi is empty. Both gold bytes still reach G_Begin.
        bankerPossLaizi.Add(goldCardVal[1]);
        List<byte> setCaifuLaizi = new List<byte>();
        PaiArr.SetLaizi(bankerPossLaizi, setCaifuLaizi);

        // This discarded byte keeps the next read on the hand count.
        msg.ReadByte();

        byte cards = msg.ReadByte(); //本人手牌
        List<byte> myHandsPai = new List<byte>();
        for (int i = 0; i < cards; i++)
        {
            myHandsPai.Add(msg.ReadByte());
        }

        byte begUiPos = Desk.GetPlayerIndexBySiteId(begSiteID);
        byte zhuangUiPos = Desk.GetPlayerIndexBySiteId(zhuangSiteID);
        // G_Begin runs only when the start player maps to UI index 0. Otherwise the hand is read
        // and dropped.
        if (begUiPos == 0)
        {
            byte tmpPai;
            int idx1, idx2;
            // The shuffle does 100 random swaps. The integer Random.Range(1, 100) returns 1 to 99,
            // and the modulo folds it into the hand. With 13 tiles, a roll of 27 gives 27 % 13 =
            // 1, and a roll of 99 gives 8.
            for (int i = 0; i < 100; i++)
            {
                idx1 = UnityEngine.Random.Range(1, 100) % cards;
                idx2 = UnityEngine.Random.Range(1, 100) % cards;
                tmpPai = myHandsPai[idx1];
                myHandsPai[idx1] = myHandsPai[idx2];
                myHandsPai[idx2] = tmpPai;
            }

            GameRun.Self.G_Begin(zhuangUiPos, saizi, myHandsPai, goldCardVal);
        }
    }

    void DealMsg_4_11(MessageDate msg)
    {
        SendMsg_4_11();
    }
    /// <summary>
    /// Four ints are read so the message is fully consumed, but only the first two are forwarded to
    /// G_SetCaifu.
    /// </summary>
    void DealMsg_4_12(MessageDate msg)
    {
        int gongxianval = msg.ReadInt32();
        int totalgx = msg.ReadInt32();
        msg.ReadInt32();
        msg.ReadInt32();
        GameRun.Self.G_SetCaifu(gongxianval, totalgx);
    }

    void DealMsg_4_20(MessageDate msg)
    {
        byte siteID = msg.ReadByte();
        // In this message the operation and the tiles left arrive as 4-byte ints, whereas message
        // 21 sends the operation as a single byte.
        PaiOper oper = (PaiOper)msg.ReadInt32();
        byte pai = msg.ReadByte();
        int leftnum = msg.ReadInt32();
        byte uiPos = Desk.GetPlayerIndexBySiteId(siteID);

        GameRun.Self.G_Qipai(uiPos, oper, pai, leftnum);
    }

    //服务器跟随广播玩家出牌
    void DealMsg_4_21(MessageDate msg)
    {
        // All four fields are single bytes. The last one reaches G_Oper as hold.
        byte siteID = msg.ReadByte();
        PaiOper oper = (PaiOper)msg.ReadByte();
        byte pai = msg.ReadByte();
        byte hold = msg.ReadByte();
        byte uiPos = Desk.GetPlayerIndexBySiteId(siteID);

        GameRun.Self.G_Oper(uiPos, oper, pai, hold);
    }

    void DealMsg_4_22(MessageDate msg)
    {
        // The layout is two bytes then three 64-bit values. The hu callback fires only when the
        // asking site maps to UI index 0.
        byte askSiteID = msg.ReadByte();
        byte pai = msg.ReadByte();
        long huPai = msg.ReadInt64();
        long haidilao = msg.ReadInt64();
        long qianggang = msg.ReadInt64();

        byte uiPos = Desk.GetPlayerIndexBySiteId(askSiteID);
        if (uiPos == 0)
        {
            GameRun.Self.mjHelper.AskHuCallBack(pai, huPai, haidilao, qianggang);
        }
    }

    //胡牌
    void DealMsg_4_48(MessageDate msg)
    {
        // When the winner is not at UI index 0, nothing after the site byte is read and no result
        // is shown.
        byte siteId = msg.ReadByte();
        byte winIdx = Desk.GetPlayerIndexBySiteId(siteId);

        if (winIdx == 0)
        {
            GameHuRet result = new GameHuRet();
            // Only the winner's own name slot is filled.
            result.userNames[winIdx] = Desk.Players[winIdx].Nick;

            result.fangjiandijin = msg.ReadInt32(); //放鸡底
            result.caifubeilv = msg.ReadInt32(); //财府倍率
            // The skipped int and three bytes sit between the rate fields and the point values.
            msg.ReadInt32();
            msg.ReadByte(); msg.ReadByte(); msg.ReadByte();

            long finalwinPoint = msg.ReadInt64();
            long moneyBase = msg.ReadInt64();
            long gangwinPoint = msg.ReadInt64();

            result.winfan = msg.ReadInt32(); //胡牌番数
            byte losecou = msg.ReadByte(); result.losecount = losecou; //输家人数
            // Each loser's site byte is consumed and dropped, and only the loser count is kept.
            for (byte i = 0; i < losecou; i++)
            {
                msg.ReadByte();
            }
            // Init gets the three 64-bit point values after all other fields are set.
            result.Init(finalwinPoint, moneyBase, gangwinPoint);

            GameRun.Self.G_Hupai(result);
        }
    }

    //剩余牌
    void DealMsg_4_49(MessageDate msg)
    {
        byte count = msg.ReadByte();

        // Both arrays are sized by count but indexed by UI position, so every mapped position must
        // be below count.
        List<byte>[] QPiles = new List<byte>[count];
        byte[] QPileCount = new byte[count];
        for (byte i = 0; i < count; i++)
        {
            byte siteID = msg.ReadByte();
            byte uiPos = Desk.GetPlayerIndexBySiteId(siteID);

            QPiles[uiPos] = new List<byte>();
            QPileCount[uiPos] = msg.ReadByte();

            // Tiles are run-length encoded. num is the total tile count, followed by pairs of tile
            // and repeat count, read until the sum reaches num. For example, num 5 with pairs
            // (7,2) and (9,3) gives 7,7,9,9,9.
            byte num = msg.ReadByte();
            byte currPai = 0;
            byte currCou = 0;
            byte currNum = 0;
            while (currNum < num)
            {
                currPai = msg.ReadByte(); currCou = msg.ReadByte();
                for (int j = 0; j < currCou; j++)
                {
                    QPiles[uiPos].Add(currPai);
                }
                currNum += currCou;
            }
        }

        // The laizi tiles follow as a count and then that many bytes.
        List<byte> bankerPossLaizi = new List<byte>();
        byte laizicount = msg.ReadByte();
        for (int i = 0; i < laizicount; i++)
        {
            bankerPossLaizi.Add(msg.ReadByte());
        }

        // Each entry is a site byte, a length byte, and then that many tile bytes, stored under
        // the player's UI position.
        byte ouCount = msg.ReadByte();
        List<byte>[] ouCaiList = new List<byte>[ouCount];
        for (byte j = 0; j < ouCount; j++)
        {
            byte siteID = msg.ReadByte();
            byte uiPos = Desk.GetPlayerIndexBySiteId(siteID);

            ouCaiList[uiPos] = new List<byte>();
            byte num = msg.ReadByte();
            for (int i = 0; i < num; i++)
            {
                ouCaiList[uiPos].Add(msg.ReadByte());
            }
        }
        GameRun.Self.G_SetLeftPai(QPiles, ouCaiList, bankerPossLaizi, QPileCount);
    }

    //胡牌结束
    void DealMsg_4_50(MessageDate msg)
    {
        SuanfenRet ret = new SuanfenRet();
        // tmp is used only for its getHaidilao and getZimo tests on huType.
        GameHuRet tmp = new GameHuRet();
        msg.ReadByte(); msg.ReadByte();

        ret.fangjiandijin = msg.ReadInt32(); //放鸡底
        ret.caifubeilv = msg.ReadInt32(); //财府倍率
        msg.ReadInt32();
        msg.ReadByte(); msg.ReadByte(); msg.ReadByte();

        byte winsiteid = msg.ReadByte();
        ret.WinIdx = Desk.GetPlayerIndexBySiteId(winsiteid);

        ret.huType = msg.ReadInt64();
        // The stored banker value is replaced by Desk.GetSiteIndexBySiteId applied to itself.
        GameRun.Self.ZhuangSiteID = Desk.GetSiteIndexBySiteId(GameRun.Self.ZhuangSiteID);
        // huType 0 goes to G_Huangzhuang. Any other value plays the hu sound with 62 when
        // getHaidilao is true, and 61 otherwise.
        if (ret.huType == 0)
        {
            GameRun.Self.G_Huangzhuang();
        }
        else
        {
            if (tmp.getHaidilao(ret.huType))
            {
                SoundHelper.Self.PlayOper(ret.WinIdx, PaiOper.OPER_HU, 62);
            }
            else
            {
                SoundHelper.Self.PlayOper(ret.WinIdx, PaiOper.OPER_HU, 61);
            }
        }
        // This byte is always consumed to keep alignment, but it is stored only when the winner
        // index fits the array bounds checked here.
        if (ret.WinIdx < 4)
        {
            ret.dianpaosite[ret.WinIdx] = Desk.GetPlayerIndexBySiteId(msg.ReadByte()); //点炮或自摸
        }
        else
        {
            msg.ReadByte();
        }

        // 1 and 2 are the two protected states; 0 is none.
        ret.baoHu = msg.ReadByte() > 0; //0.没有保护 1.可以关闭保护 2.不能关闭保护

        // Each entry is a pair of tile and count.
        byte count = msg.ReadByte();
        ret.MyHandsPai = new List<byte[]>();
        for (; count != 0; count -= 1)
        {
            byte[] currPai = new byte[2];
            currPai[0] = msg.ReadByte();
            currPai[1] = msg.ReadByte();
            ret.MyHandsPai.Add(currPai);
        }

        //从列表头读出刚好是倒着的
        int rever = ret.MyHandsPai.Count / 2;
        for ( int i = 0; i < rever; i++)
        {
            byte[] ta = ret.MyHandsPai[i];
            ret.MyHandsPai[i] = ret.MyHandsPai[ret.MyHandsPai.Count - i - 1];
            ret.MyHandsPai[ret.MyHandsPai.Count - i - 1] = ta;
        }

        byte lastpai = msg.ReadByte();
        // On the self-draw path, the first pair whose tile equals lastpai loses one from its
        // count, and a three-byte entry {lastpai,1,17} goes to index 0. For example, {5,3} becomes
        // {5,2} plus a front entry {5,1,17}. If no pair matches, nothing is inserted.
        if (ret.WinIdx < 4 && ret.dianpaosite[ret.WinIdx] == ret.WinIdx)
        {
            for (int i = 0; i < ret.MyHandsPai.Count; i++)
            {
                // 这是自摸 把胡的那一张单拿出来 放最右端
                if (ret.MyHandsPai[i][0] == lastpai)
                {
                    ret.MyHandsPai[i][1] -= 1;
                    byte[] lastone = new byte[3];
                    lastone[0] = lastpai;
                    lastone[1] = 1;
                    lastone[2] = 17;

                    ret.MyHandsPai.Insert(0, lastone);

                    break;
                }
            }
        }
        else
        {
            // 这是点炮 把胡的那张追加出来 放最右端
            byte[] lastone = new byte[3];
            lastone[0] = lastpai;
            lastone[1] = 1;
            lastone[2] = 17;
            ret.MyHandsPai.Insert(0, lastone);
        }

        byte playercou = msg.ReadByte(); //玩家数量
        // T37 requires a known winner, dianpaosite 0 for that winner, and baoHu.
        if (ret.WinIdx < 4 && ret.dianpaosite[ret.WinIdx] == 0 && ret.baoHu)
        {
            DayTaskWWW.Self.T37();
        }
        // Every DayTaskWWW call in this block needs the winner at UI index 0.
        if (ret.WinIdx == 0)
        {
            if(ret.baoHu)
            {
                DayTaskWWW.Self.T33();
            }
            DayTaskWWW.Self.T12();
            DayTaskWWW.Self.T35();
            DayTaskWWW.Self.T36();
            // T34 runs only when JiaBeiVal[0] is above 1.
            if (GameRun.Self.currDeskData.JiaBeiVal[0] > 1)
            {
                DayTaskWWW.Self.T34();
            }
            if (tmp.getZimo(ret.huType))
            {
                DayTaskWWW.Self.T21();
            }
        }
        // The loop counter serves directly as the site ID, for sites 0 to playercou-1. Each
        // player's block is int, int, byte, int, long, long, a skipped long and three skipped
        // bytes.
        for (byte i = 0; i < playercou; i++)
        {
            byte uiPos = Desk.GetPlayerIndexBySiteId(i);

            ret.userNames[uiPos] = Desk.Players[uiPos].Nick;
            ret.finalFanShu[uiPos] = msg.ReadInt32();
            ret.userfanshu[uiPos] = msg.ReadInt32();
            ret.setGoldNum[uiPos] = msg.ReadByte();
            ret.GoldNumbase[uiPos] = msg.ReadInt32();
            ret.gangwinPoint[uiPos] = msg.ReadInt64();
            ret.defen[uiPos] = msg.ReadInt64();
            msg.ReadInt64();
            msg.ReadByte(); msg.ReadByte(); msg.ReadByte();
            // A player is flagged isdafei when their current coin plus this round's defen falls
            // below the room's limitMin. For example, 1000 coins, a defen of -600 and a limit of
            // 500 give 400, which is below 500, so the flag is set.
            long currcoin = Desk.Players[uiPos].m_Coin0;
            long limitCoin = Room.GetRoomTypeByRoomIndex(Room.currRoomInfo.roomIndex).LimitCoin[Room.currRoomInfo.coinType].limitMin;
            long ratecoin = currcoin + ret.defen[uiPos];
            if (ratecoin < limitCoin)
            {
                ret.isdafei[uiPos] = true;
            }
        }
        // T27 needs the winner at index 0 with a setGoldNum above 0.
        if( ret.WinIdx == 0 && ret.setGoldNum[0] > 0)
        {
            DayTaskWWW.Self.T27();
        }
        // Init runs after every per-player array is filled, just before the result goes to
        // G_Suanfen.
        ret.Init();

        GameRun.Self.G_Suanfen(ret);
    }
    //断线重连
    void DealMsg_4_60(MessageDate msg)
    {
        byte SiteId = msg.ReadByte(); //自己的site ID

        // The four per-site hand counts are moved to UI order: cardArr[uiPos] takes
        // HandsCards[siteID].
        byte[] HandsCards = new byte[4];
        byte[] cardArr = new byte[4];
        msg.ReadDate(ref HandsCards);
        byte indexP = 0;
        for (byte i = 0; i < 4; i++)
        {
            indexP = Desk.GetPlayerIndexBySiteId(i);
            cardArr[indexP] = HandsCards[i];
        }

        //玩家的手牌
        List<byte> myHandsPai = new List<byte>();
        indexP = 0;
        // The own hand uses the same run-length pairs, read until cardArr[0] tiles are collected.
        while (indexP < cardArr[0])
        {
            byte pai = msg.ReadByte();
            byte cou = msg.ReadByte();
            for (int j = 0; j < cou; j++)
            {
                myHandsPai.Add(pai);
            }
            indexP += cou;
        }

        byte[] saizi = new byte[4];
        msg.ReadDate(ref saizi);

        List<byte> bankerPossLaizi = new List<byte>();
        List<byte> setCaifuLai = new List<byte>();
        //先读取小财神
        byte tian = msg.ReadByte();
        byte count = msg.ReadByte();
        for (int i = 0; i < count; i++)
        {
            byte pai = msg.ReadByte();
            bankerPossLaizi.Add(pai);
        }
        PaiArr.SetLaizi(bankerPossLaizi, setCaifuLai);

        byte wasteCount = msg.ReadByte();
        byte[] WastePai = new byte[wasteCount];
        msg.ReadDate(ref WastePai);

        byte QimenCount = msg.ReadByte();
        List<byte[]> dachuArr = new List<byte[]>();
        byte lastpai = 0;
        // Each discard entry is four bytes.
        for (int i = 0; i < QimenCount; i++)
        {
            byte[] list = new byte[4];
            msg.ReadDate(ref list);
            dachuArr.Add(list);
            // Only the third byte of the last entry is kept as lastpai; with no entries it stays 0.
            if (i == QimenCount - 1)
            {
                lastpai = list[2];
            }
        }

        // waitfor, leftNum and then the banker site follow the discard entries.
        byte waitfor = msg.ReadByte();
        byte leftNum = msg.ReadByte();

        byte zhuangsiteID = msg.ReadByte();
        GameRun.Self.ZhuangSiteID = zhuangsiteID;
        byte zhuangpos = Desk.GetPlayerIndexBySiteId(zhuangsiteID);

        // The gongxian value and Desk.BaseRate are passed separately, and G_ReConnect receives
        // both.
        int curGongxian = msg.ReadInt32(); //传过来的是与财神的公献值
        int gxRate = Desk.BaseRate; //总的要除以的值
        // bankerPossLaizi[0] needs the laizi count read above to be at least one.
        GameRun.Self.G_ReConnect(cardArr, myHandsPai, leftNum, zhuangpos, saizi, curGongxian, gxRate, dachuArr, waitfor, lastpai, bankerPossLaizi[0], tian);
    }
    void DealMsg_4_100(MessageDate msg)
    {
        // operSt is always stored on the desk data. Only value 2 checks OnGameOver, and
        // ShowGameOper(2) runs when OnGameOver returns 0.
        byte operSt = msg.ReadByte();
        GameRun.Self.currDeskData.rec4_100Cmd = operSt;
        if (operSt == 2)
        {
            if (MessageLogic.OnGameOver() == 0)
            {
                uiMainOper.Self.ShowGameOper(2);
            }
        }
    }


}
