/*
 * Drives the client side of a four-seat mahjong table as a Unity component: Start subscribes to
 * static MessageLogic events and OnDestroy removes those handlers again. The public G_ methods
 * each apply one game phase (begin, draw, operation, hu, settlement, reconnect, draw game) to the
 * shared currDeskData and mjHelper, then hand the visuals to sibling components (DeskPai,
 * HandsPai, DachuPai, CpgPai, BuhuaPai). Those components are animated by coroutines paced with
 * WaitForSeconds. Seat index 0 is the local player: only it checks operations, unlocks hand input
 * and feeds daily tasks, and GameMsg replies follow from what it does or sees.
 * currDeskData.CurrGameState is set to 2 on begin, 3 on settlement and 0 when settlement is over,
 * and other handlers read it to choose what to show.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// 协议下行
/// </summary>
public class GameRun : MonoBehaviour
{
    /// <summary>
    /// 游戏主逻辑，控制游戏的运转，启动特效、输入等逻辑
    /// </summary>
    /// 
    private DeskPai playerDeskPai;
    /// <summary>
    /// These four, with playerDeskPai above, are read from components on the same GameObject in
    /// Start, so every method that uses them depends on Start having run first.
    /// </summary>
    private HandsPai playerHandsPai;
    private DachuPai playerDachupai;
    private CpgPai playerCpgPai;
    private BuhuaPai playerBuhuaPai;
    /// <summary>
    /// Assigned in the Inspector: the dice player used during dealing, the seat display for dealer,
    /// turn and remaining-tile count, and the camera controller used for shakes and the hu
    /// close-up.
    /// </summary>
    [SerializeField]
    private CtrSaizi ctrSaizi;
    [SerializeField]
    private CtrDeskSeat deskSeat;
    [SerializeField]
    private CameraAni ctrCamera;

    /// <summary>
    /// Set true when ActiveOperPai locks tiles for a ting operation; reset to false on every local
    /// discard and in G_Init.
    /// </summary>
    private bool chaTingClick = false;
    /// <summary>
    /// Starts hidden and is activated only once an ad texture is assigned, either directly in Start
    /// or later in GetimgCallback.
    /// </summary>
    [SerializeField]
    private Renderer ad_Material;


    /// <summary>
    /// Holds the first GameRun whose Start runs; a later instance leaves it unchanged, and Self
    /// returns null until then.
    /// </summary>
    private static GameRun self = null;

    public static GameRun Self
    {
        get { return GameRun.self; }
    }

    /// <summary>
    /// Per-round table state shared by the handlers below: game state, remaining tiles, current
    /// tile and player, doubling values and the 4_100 flag read in G_SuanFenOver.
    /// </summary>
    public DeskData currDeskData = new DeskData();

    /// <summary>
    /// Mirrors the local hand for operation checks; cleared in G_Init and fed by G_Begin, G_Qipai,
    /// G_Oper and G_ReConnect.
    /// </summary>
    [HideInInspector]
    public MJHelper mjHelper = new MJHelper();

    /// <summary>
    /// 1：进入房间成功 2：进入房卡成功(游戏可能已经开始)
    /// </summary>
    public int EnterRoomRet;

    /// <summary>
    /// 庄家索引
    /// </summary>
    public byte ZhuangSiteID = 0;

    /// <summary>
    /// Runs before any message handler can fire, so the component lookups come first and the event
    /// subscriptions after them.
    /// </summary>
    void Start()
    {
        if (self == null)
        {
            self = this;
        }
        playerDeskPai = gameObject.GetComponent<DeskPai>();
        playerHandsPai = gameObject.GetComponent<HandsPai>();
        playerDachupai = gameObject.GetComponent<DachuPai>();
        playerCpgPai = gameObject.GetComponent<CpgPai>();
        playerBuhuaPai = gameObject.GetComponent<BuhuaPai>();
        // playerHandsPai raises this event for clicks and hover on local tiles; the handler routes
        // them by its way argument.
        playerHandsPai.eventsHandsPai += playerHandsPai_eventsHandsPai;
        MessageLogic.event_DecodeMsg_2_11 += MessageLogic_event_DecodeMsg_2_11;
        MessageLogic.event_Desk += MessageLogic_event_Desk;
        MessageLogic.event_DeskPlayerChangeInfo += MessageLogic_event_DeskPlayerChangeInfo;
        MessageLogic.event_DecodeMsg_2_75 += MessageLogic_event_DecodeMsg_2_75;
        // Slot 3 of the ad name table belongs to this scene; the literal "false" means no ad, and
        // the same 3 is passed on and checked in GetimgCallback.
        string filename = OperWWW.Room_AdName[3];
        string fileUrl = string.Format(GameConfig.URL_GameAdPic, GameConfig.GameId, filename);
        if (filename != "false")
        {
            Texture2D Tex = null;
            try
            {
                // A non-null return is applied at once; otherwise GetimgCallback applies the
                // texture when it arrives. An exception just leaves the ad hidden.
                Tex = GameWWW.GetTexture(GameConfig.ImgDataPath + filename, fileUrl, 3, GetimgCallback);
            }
            catch (System.Exception)
            {
                Tex = null;
            }
            if (Tex != null)
            {
                ad_Material.material.mainTexture = Tex;
                ad_Material.gameObject.SetActive(true);
            }
        }
    }

    void OnDestroy()
    {
        // The events are static, so without these removals the destroyed instance would stay
        // subscribed and keep receiving desk messages.
        MessageLogic.event_DecodeMsg_2_11 -= MessageLogic_event_DecodeMsg_2_11;
        MessageLogic.event_Desk -= MessageLogic_event_Desk;
        MessageLogic.event_DeskPlayerChangeInfo -= MessageLogic_event_DeskPlayerChangeInfo;
        MessageLogic.event_DecodeMsg_2_75 -= MessageLogic_event_DecodeMsg_2_75;
    }

    private void GetimgCallback(int ret, Texture2D Tex, object arg)
    {
        // Only a result code of 0 for the request tagged 3 in Start is applied; arg must be that
        // boxed int for the cast to succeed.
        if (ret == 0 && (int)arg == 3)
        {
            ad_Material.material.mainTexture = Tex;
            ad_Material.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// 重应接收结算完成回应
    /// </summary>
    public void G_SuanFenOver()
    {
        // Resets the state to 0 before notifying MessageLogic, then refreshes all four seats,
        // because seat refreshes were skipped while MessageLogic.IsInSuanFen was set (see case 0
        // of DeskPlayerChangeInfo).
        currDeskData.CurrGameState = 0;
        MessageLogic.OnSuanFenOver();
        MessageLogic.OnGameOver_NoTick();
        for (byte i = 0; i < 4; i++)
        {
            uiUserinfo.Self.SetUserInfo(i);
        }

        // 积分
        if(currDeskData.rec4_100Cmd == 1)
            GameMsg.Self.SendMsg_4_100();
        else uiMainOper.Self.ShowGameOper(1);
    }

    /// <summary>
    /// 弹出补充充值窗口
    /// </summary>
    public void showPay()
    {
        // The minimum coin limit comes from the current room type, indexed by the room's coin
        // type.
        long limitmin = Room.GetRoomTypeByRoomIndex(Room.currRoomInfo.roomIndex).LimitCoin[Room.currRoomInfo.coinType].limitMin;

        // The top-up window opens only when the local player's Coin0 is below that limit and the
        // room uses coin type 0; otherwise nothing is shown.
        if (Desk.Players[0].m_Coin0 < limitmin && Room.currRoomInfo.coinType == 0)
        {
            List<RoomType> rooms = Room.RoomList;
            Player player = Desk.Players[0];
            
            for (int i = 0; i < rooms.Count; i++)
            {
                if (rooms[i].RoomState >= 0 && Room.checkCanEnterRoom(player, rooms[i], true))
                {
                    break;
                }
            }
            // The window gets the local player and the current room type, which was looked up
            // again here.
            UIManage.Self.GetFrm<UIFrmPayOne>().Show(Desk.Players[0], 0, Room.GetRoomTypeByRoomIndex(Room.currRoomInfo.roomIndex));
        }

    }

    /// <summary>
    /// 胡牌后手指指向特效
    /// </summary>
    public void G_CameraAni()
    {
        // 设定摄像机特效
        ctrCamera.Begin();
    }

    /// <summary>
    /// Both user ids are resolved to seat indices; an id not at the desk stays -1, and ShowEff is
    /// still called with that -1.
    /// </summary>
    void MessageLogic_event_DecodeMsg_2_75(int itemid, int num, int effectid, int use_uid, int usetarget_uid, int cointype, int coinval, int len, string desc)
    {
        Player player = Desk.GetPlayerByID(use_uid);
        Player player2 = Desk.GetPlayerByID(usetarget_uid);
        int index = -1;
        int index2 = -1;
        if (player != null)
            index = player.PlayerIndex;
        if (player2 != null)
            index2 = player2.PlayerIndex;

        switch (itemid)
        {
            case 1: // 聊天
                break;
            case 2: // 语音
                break;
            case 3: // 加倍
                if (index > -1)
                {
                    // The value is stored only when the using player is seated; G_ReConnect later
                    // reloads JiaBeiVal from each player's JiabeiNum.
                    currDeskData.JiaBeiVal[index] = num;
                }
                break;
            case 4:
                // Chat is silenced only when the local player is the target; the effect then plays
                // for everyone with value 0, while cases 5 and 6 pass coinval.
                if (usetarget_uid == Desk.Players[0].Uid)
                {
                    // 沉默效果
                    UIFrmGameChat.Self.NoChat(1, player);
                }
                uiEffObj.Self.ShowEff(index, index2, itemid, 0);
                break;
            case 5: // 棒打鸳鸯 
                uiEffObj.Self.ShowEff(index, index2, itemid, coinval);
                break;
            case 6: // 拆散情侣
                uiEffObj.Self.ShowEff(index, index2, itemid, coinval);
                break;
            default:
                break;
        }
    }


    /// <summary>
    /// 礼包成功
    /// </summary>
    private void Rec_Gift(string desc)
    {
        UIManage.Self.ShowAllSuccesTips(desc, 3);
    }

    /// <summary>
    /// 主人操作事件
    /// </summary>
    void playerHandsPai_eventsHandsPai(Majiang val, int way)
    {
        // way 0 is a click that discards, 1 is pointer enter (highlights matches) and 2 is pointer
        // exit (clears them), judging by the sounds and selection flags.
        switch (way)
        {
            case 0:
                SoundHelper.Self.PlaySound("mouseClick");
                // A click only discards while the hand allows it; otherwise only the click sound
                // plays.
                if (playerHandsPai.CanChupai)
                {
                    chaTingClick = false;
                    uiGameOper.Self.Hide();
                    PaiArr.ReColor();
                    PaiArr.UnLockColor();
                    if (val.Huase == 5 || val.PaiVal == PaiArr.getGoldCard)
                    {
                        // The local discard is sent and animated at once without waiting for the
                        // server echo; G_Oper therefore animates OPER_CHUPAI only for other seats.
                        GameMsg.Self.SendMsg_4_21(PaiOper.OPER_CHUPAI, val.PaiVal, 0);
                    }
                    else
                    {
                        GameMsg.Self.SendMsg_4_21(PaiOper.OPER_CHUPAI, val.PaiVal, 0);
                    }
                    StartCoroutine(playDapaiAni(0, val.PaiVal));
                }
                break;
            case 1:
                val.ISelected = true;
                SoundHelper.Self.PlaySound("mouseIn");
                // Tiles of the same value are recoloured in the discard and meld areas so the
                // player can see how many are already out.
                playerDachupai.FindPaiChangecol(val.PaiVal);
                playerCpgPai.FindPaiChangecol(val.PaiVal);
                break;
            case 2:
                val.ISelected = false;
                PaiArr.ReColor();
                break;
        }
    }

    /// <summary>
    /// Same sequence as a local click discard, but with the gold card's value, and it does not
    /// check CanChupai first.
    /// </summary>
    public void ShangjingChupai()
    {
        uiGameOper.Self.Hide();
        PaiArr.ReColor();
        PaiArr.UnLockColor();
        GameMsg.Self.SendMsg_4_21(PaiOper.OPER_CHUPAI, PaiArr.getGoldCard, 0);
        StartCoroutine(playDapaiAni(0, PaiArr.getGoldCard));
    }
    /// <summary>
    /// 游戏网络消息
    /// </summary>
    void MessageLogic_event_DecodeMsg_2_11(int ret, int opt, CurrRoomInfo roomInfo, string desc)
    {
        // Only ret 1 with opt 2 is handled; a negative room index then sends the player out of the
        // game.
        if (ret == 1 && opt == 2)
        {
            uiMainOper.Self.Hide();
            uiDaojishi.Self.Hide();
            UIManage.Self.GetFrm<UIFrmTips>().Hide();
            if (roomInfo.roomIndex < 0)
            {
                // With EnterRoomRet 2 a tip is shown first and LeaveGame runs from its hide event;
                // otherwise the player leaves at once.
                if (EnterRoomRet == 2)
                {
                    UIFrmGirlTips f_girl = UIManage.Self.GetFrm<UIFrmGirlTips>();
                    f_girl.Show(1, ConstString.Constring.strmenkan, 1);
                    f_girl.eventFrmHide += delegate()
                    {
                        UIManage.Self.LeaveGame();
                    };
                }
                else
                {
                    UIManage.Self.LeaveGame();
                }
            }
        }
    }

    void MessageLogic_event_DeskPlayerChangeInfo(Player p, int type)
    {
        // 21 and 20 hide and show a seat only on desk type 1, never hiding seat 0; 0 refreshes the
        // seat unless settlement is running.
        switch (type)
        {
            case 21:
                if (Desk.DeskType == 1 && p.PlayerIndex != 0)
                {
                    uiUserinfo.Self.HideUser(p.PlayerIndex);
                }
                break;
            case 20:
                if (Desk.DeskType == 1)
                {
                    uiUserinfo.Self.ShowUserInfo(p.PlayerIndex);
                }
                break;
            case 0:
                if (!MessageLogic.IsInSuanFen)
                {
                    uiUserinfo.Self.SetUserInfo(p.PlayerIndex);
                }
                break;
        }
    }

    void MessageLogic_event_Desk(int type, string desc)
    {
        switch (type)
        {
            case 1:
                // When G_SuanFenOverState is 8 the 4_1 message is sent again before the menu is
                // updated.
                if (MessageLogic.G_SuanFenOverState == 8)
                {
                    GameMsg.Self.SendMsg_4_1(true);
                }

                if (Desk.DeskType == 0)
                {
                    uiMainOper.Self.Hide();
                }
                else
                {
                    // On other desk types a tip shows the desk password and the game operation
                    // panel stays open.
                    UIManage.Self.GetFrm<UIFrmTips>().Show(string.Format(ConstString.Constring.strCreateDeskTip, Desk.DeskPwd));
                    uiMainOper.Self.ShowGameOper(1);
                }
                break;
            case 2:
                GameMsg.Self.SendMsg_4_1(true);
                UIManage.Self.GetFrm<UIFrmTips>().Hide();
                break;
            case 4:
                // 是哪个玩家退出游戏
                if(currDeskData.CurrGameState != 3)
                    uiMainOper.Self.ShowGameOper(1);
                else currDeskData.rec4_100Cmd = 2;
                break;
            case 5:
                // 现实主菜单
                if (uiMainOper.Self != null)
                {
                    uiMainOper.Self.Hide();
                }
                break;
            default:
                break;
        }
    }


    public bool CanChupai
    {
        get { return playerHandsPai.CanChupai; }
    }

    public void ActiveOperPai(PlayerOper oper)
    {
        // Ting is the one operation that locks tiles instead of activating a single tile, and it
        // sets chaTingClick.
        if (oper.Oper != PaiOper.OPER_TING)
            playerHandsPai.ActiveOperPai(oper.Pai, oper.Oper);
        else
        { playerHandsPai.LockOperPai(oper); chaTingClick = true; }
    }

    public void G_Open3DAni(bool val)
    {
        ctrCamera.Open_Acc_Camera(val);
    }

    public Majiang GetHupaiLookAt(byte playerindex)
    {
        return playerHandsPai.GetHupaiLookAt(playerindex);
    }

    /// <summary>
    /// 倒计时结束
    /// </summary>
    public void DaojishiOver()
    {
        // When the countdown expires a random tile from the local hand is fed through the click
        // path (way 0), so it is discarded only if CanChupai is true.
        playerHandsPai_eventsHandsPai(playerHandsPai.GetMyHandRandomPai(), 0);
        PaiArr.ReColor();
    }

    /// <summary>
    /// 初始化
    /// </summary>
    public void G_Init(bool caifu)
    {
        // Each display component and mjHelper is reset; currDeskData is cleared only when caifu is
        // true, so G_Begin's call with false keeps doubling values and the caifu multiplier.
        playerDeskPai.Init();
        playerHandsPai.Init();
        playerDachupai.Init();
        playerCpgPai.Init();
        playerBuhuaPai.Init();
        mjHelper.Init();
        if (caifu)
            currDeskData.Init();
        deskSeat.Init();
        chaTingClick = false;
        uiGameOper.Self.Hide();
        // User info is reset here only on desk type 0 when the local player has no desk id (0 or
        // less).
        if (Desk.DeskType == 0 && Desk.Players[0].Deskid <= 0)
        {
            uiUserinfo.Self.Init();
        }
    }

    /// <summary>
    /// 客户端玩家准备完毕
    /// </summary>
    public void G_PlayerReady(byte playerindex, byte state)
    {
        Desk.Players[playerindex].State = state;
    }

    /// <summary>
    /// 游戏开始
    /// </summary>
    public void G_Begin(byte zhuangIdx, byte[] saizi, List<byte> paiArr, byte[] goldCardVal)
    {
        // Re-initialises the table unless the state is 1; the state then becomes 2.
        if (currDeskData.CurrGameState != 1)
            G_Init(false);
        uiUserinfo.Self.Init();
        UIFrmGameChat.Self.NoChat(0, null);
        MessageLogic.OnGameStart();
        uiMainOper.Self.GameBegin();
        UIManage.Self.GetFrm<UIFrmTips>().Hide();
        // A reconnecting player skips the start banner and camera reset.
        if (!Desk.Players[0].IsReConnect)
        {
            uiGameBegin.Self.Show();
            ctrCamera.LaiziEnd();
        }
        currDeskData.CurrGameState = 2;
        List<byte> goldCard = new List<byte>();
        // Only element 1 of goldCardVal is used as the gold card here; element 0 goes to
        // playFapaiAni for the wall, so the array needs at least two entries.
        goldCard.Add(goldCardVal[1]);
        mjHelper.SetLaizi(goldCard, null);
        mjHelper.AddPai(paiArr);
        playerDeskPai.SetSaiziArr(zhuangIdx, saizi);
        playerHandsPai.SetPlayerHandsPai(0, paiArr);
        playerBuhuaPai.setGoldCard(goldCardVal[1]);
        // The dealing animation runs in the background, and when it finishes it sends 4_10 and
        // sorts the hand.
        StartCoroutine(playFapaiAni(zhuangIdx, saizi, goldCardVal));
        DayTaskWWW.Self.NewGame();
        DayTaskWWW.Self.Begin();
    }

    /// <summary>
    /// 设定财富值
    /// </summary>
    public void G_SetCaifu(int caifu, int zhuozidijin)
    {
        currDeskData.CaifuPower = caifu;
        // The table base is the base times the multiplier, e.g. base 100 with caifu 3 gives
        // DeskDijin 300.
        currDeskData.DeskDijin = zhuozidijin * caifu;
        uiBtnFunction.Self.ShowDijin();
        uiBtnFunction.Self.ShowDijinAni();
    }


    /// <summary>
    /// 有玩家弃牌
    /// </summary>
    public void G_Qipai(byte playerIndex, PaiOper oper, byte pai, int leftnum)
    {
        // The remaining count is stored one lower, e.g. leftnum 50 is shown as 49.
        currDeskData.DeskLeftPai = leftnum - 1;
        currDeskData.CurrPaiVal = 0;
        currDeskData.CurrPlayerIndex = playerIndex;
        deskSeat.ShowLeft(currDeskData.DeskLeftPai);
        deskSeat.ShowOper(playerIndex);
        // A real local draw goes into mjHelper before any animation, and FlgNeedGuoZhuang is
        // cleared.
        if (playerIndex == 0 && pai != 0)
        {
            currDeskData.FlgNeedGuoZhuang = false;
            mjHelper.AddPai(oper, pai);
        }

        // A tile value of 0 means nothing to show: the wall is hidden, hand input reopens, and the
        // local seat checks self-draw options with an 8-unit countdown.
        if (pai == 0)
        {
            playerDeskPai.Hide();
            playerHandsPai.OpenEvents(true);
            if (playerIndex == 0)
            {
                mjHelper.CheckOperZimo(0, currDeskData.DeskLeftPai);
                uiGameOper.Self.CheckOper(false, pai);
                uiDaojishi.Self.ShowOper(2, 8);
            }
        }
        else
        {
            // Any other tile is animated, and the local operation check runs inside that coroutine
            // after the tile lands.
            StartCoroutine(playQipaiAni(playerIndex, oper, pai));
        }
    }

    /// <summary>
    /// 有玩家进行了操作
    /// </summary>
    public void G_Oper(byte playerIndex, PaiOper oper, byte pai, byte hold)
    {
        // mjHelper applies the operation first, so the checks the animations run later see the
        // updated hand.
        uiDaojishi.Self.Hide();
        mjHelper.Oper(playerIndex, oper, pai, hold);
        deskSeat.ShowOper(playerIndex);
        if (playerIndex == 0)
        {
            ctrCamera.Shake(oper);
        }
        // A discard whose hold flags set CanDo[MJHelper.GOLD] is handled as a gold card operation.
        // Because of that, the normal operation effect and sound below are skipped for it.
        if (oper == PaiOper.OPER_CHUPAI)
        {
            // goldPai 客制化
            mjHelper.setClientCanDo(hold);
            // The hold flags are loaded into mjHelper, and the GOLD flag decides whether this
            // discard is treated as a gold card operation.
            if (mjHelper.CanDo[MJHelper.GOLD])
            {
                oper = PaiOper.OPER_LAIZIG;
            }
        }

        if (oper != PaiOper.OPER_LAIZIG)
        {
            EffectHelper.Self.ShowOperEffect(playerIndex, oper);
            SoundHelper.Self.PlayOper(playerIndex, oper, pai);
        }


        switch (oper)
        {
            case PaiOper.OPER_CHUPAI:
                // A local discard was already animated by the click handler or ShangjingChupai, so
                // only other seats are animated here.
                if (playerIndex != 0)
                {
                    StartCoroutine(playDapaiAni(playerIndex, pai));
                }
                break;
            case PaiOper.OPER_CHI_L:
            case PaiOper.OPER_CHI_M:
            case PaiOper.OPER_CHI_R:
            case PaiOper.OPER_PENG:
            case PaiOper.OPER_MGANG:
            case PaiOper.OPER_BGANG:
            case PaiOper.OPER_AGANG:
                // Melds and kongs show the kong score and start playOperAni; only kongs go on to
                // the daily-task counters below.
                uiUserinfo.Self.ShowGangfen(playerIndex, oper, hold);
                StartCoroutine(playOperAni(playerIndex, oper, pai));
                if (oper == PaiOper.OPER_BGANG || oper == PaiOper.OPER_MGANG || oper == PaiOper.OPER_AGANG)
                {
                    if (oper == PaiOper.OPER_BGANG)
                    {
                        // For an added kong (BGANG) the kong tile becomes the current tile value.
                        currDeskData.CurrPaiVal = pai;
                    }
                    if (playerIndex == 0)
                    {
                        DayTaskWWW.Self.T26();
                        if (oper == PaiOper.OPER_AGANG)
                        {
                            DayTaskWWW.Self.T22();
                            DayTaskWWW.Self.T32();
                        }
                    }
                }
                break;
            case PaiOper.OPER_PIZI:
            case PaiOper.OPER_LAIZIG:
                // 每日任务
                if (playerIndex == 0)
                {
                    DayTaskWWW.Self.T23();
                }
                // The gold card count for the seat is read before playerSetGoldCard runs, then
                // passed to the daily-task counters.
                DayTaskWWW.Self.UpDateGold(playerIndex, playerBuhuaPai.getGoldCardNum(playerIndex));
                DayTaskWWW.Self.T31(playerIndex, playerBuhuaPai.getGoldCardNum(playerIndex));
                StartCoroutine(playerSetGoldCard(playerIndex, oper, pai));
                break;
            case PaiOper.OPER_BUHUA:
                StartCoroutine(playLzgangAni(playerIndex, oper, pai));
                break;
            case PaiOper.OPER_TING:
                break;
            case PaiOper.OPER_JIABEI:
                break;
            case PaiOper.OPER_HU:
                // The winner is flagged and the hu animation plays; the discard area is hidden
                // with true.
                currDeskData.HaveHupai[playerIndex] = true;
                playerHandsPai.PlayerHuAni(playerIndex, pai);
                playerDachupai.Hide(true);
                break;
            case PaiOper.OPER_ZHAHU:
                PaiArr.ReColor();
                break;
            default:
                break;
        }
    }
    /// <summary>
    /// 玩家胡牌了
    /// </summary>
    public void G_Hupai(GameHuRet ret)
    {
        // The hu panel is delayed 2 seconds so it opens after the hit image.
        StartCoroutine(laterShowHu(ret));
    }
    IEnumerator laterShowHu(GameHuRet ret)
    {
        yield return new WaitForSeconds(2f); // 等待血字图片出来
        uiSuanfen.Self.ShowHupai(ret);
    }

    /// <summary>
    /// 游戏结束!
    /// </summary>
    public void G_Suanfen(SuanfenRet sf)
    {
        if (sf.MyHandsPai != null)
        {
            // Each meld of the winner is appended as a 3-byte entry [tile, 3, operation] so the
            // settlement view can show melds next to the hand tiles.
            List<PlayerOper> cpg = playerCpgPai.getPlayerOper(sf.WinIdx);
            foreach (var item in cpg)
            {
                byte[] temp = new byte[3];
                temp[2] = (byte)item.Oper;
                temp[0] = item.Pai;
                temp[1] = 3;
                sf.MyHandsPai.Add(temp);
            }
        }
        uiBtnFunction.Self.HideGoldCard();
        uiGameOper.Self.Hide();
        MessageLogic.OnGameSuanFen();
        // State 3 is what event_Desk case 4 checks to delay the operation panel until
        // G_SuanFenOver.
        currDeskData.CurrGameState = 3;
        uiMainOper.Self.Hide();
        // 播放结算动画
        StartCoroutine(playSuanfenAni(sf));
        // Room index 3 adds an extra task update on top of the one every settlement gets.
        if (Room.currRoomInfo.roomIndex == 3)
        {
            DayTaskWWW.Self.updateTask(3, 7, 1);
        }
        DayTaskWWW.Self.updateTask(1, 1, 1);
        uiBtnFunction.Self.Init();
    }



    /// <summary>
    /// 断线重连
    /// </summary>
    /// <param name="hands"></param>
    /// <param name="leftNum"></param>
    /// <param name="zhuangidx"></param>
    /// <param name="saizi"></param>
    /// <param name="dachuArr"></param>
    /// <param name="waitfor"></param>
    /// <param name="lastpai"></param>
    public void G_ReConnect(byte[] hands, List<byte> mypai, byte leftNum, byte zhuangidx, byte[] saizi, int caifu, int dijin, List<byte[]> dachuArr, byte waitfor, byte lastpai, byte goldCardVal, byte pz)
    {
        // Rebuilds the whole table from the server log; gangNum counts kongs and flower
        // replacements and is passed to DeskPai so it can size the wall.
        int totalCount = dachuArr.Count;
        int gangNum = 0;
        DayTaskWWW.Self.NewGame();
        playerBuhuaPai.setGoldCard(goldCardVal);
        MessageLogic.OnGameStart();
        uiMainOper.Self.Hide();
        uiUserinfo.Self.Reconnect();
        currDeskData.CaifuPower = caifu;
        currDeskData.DeskDijin = dijin * caifu;
        byte[] sites = new byte[4];
        // sites maps each server site id to the local player index; every log row is converted
        // through it.
        for (byte i = 0; i < 4; i++)
        {
            sites[i] = Desk.GetPlayerIndexBySiteId(i);
            currDeskData.JiaBeiVal[i] = Desk.Players[i].JiabeiNum;
            currDeskData.JinYan[i] = Desk.Players[i].JinYan;
        }
        if (Desk.Players[0].JinYan == 1)
        {
            UIFrmGameChat.Self.NoChat(1, null);
        }
        uiUserinfo.Self.ReShowUserBei(currDeskData.JiaBeiVal);
        

        uiBtnFunction.Self.ReShow();
       
        
        G_CameraAni();
        UIManage.Self.GetFrm<UIFrmTips>().Hide();
        deskSeat.ShowZhuang(zhuangidx);
        List<byte>[] d_dachuArr = new List<byte>[4];
        List<byte>[] b_buhuaarr = new List<byte>[4];
        List<byte>[] p_huArr = new List<byte>[4];
        List<PaiOper>[] c_cpg = new List<PaiOper>[4];
        for (int i = 0; i < 4; i++)
        {
            d_dachuArr[i] = new List<byte>();
            b_buhuaarr[i] = new List<byte>();
            p_huArr[i] = new List<byte>();
            c_cpg[i] = new List<PaiOper>();
        }

        // Each row is [operation, site id, tile value]; rows whose operation was set to 0 by an
        // earlier meld are skipped.
        for (int i = 0; i < totalCount; i++)
        {
            if (dachuArr[i][0] > 0)
            {
                PaiOper actionType = (PaiOper)dachuArr[i][0];
                byte actionSiteidx = sites[dachuArr[i][1]];
                byte formidx;
                byte val = dachuArr[i][2];
                switch (actionType)
                {
                    case PaiOper.OPER_CHUPAI:
                        // A discarded gold card adds to that seat's gold display and is not put
                        // into the discard pile.
                        if (val == PaiArr.getGoldCard)
                        {
                            DayTaskWWW.Self.UpDateGold(actionSiteidx, playerBuhuaPai.getGoldCardNum(actionSiteidx));
                            playerBuhuaPai.ShowGoldCard(actionSiteidx);
                        }
                        else
                        {
                            d_dachuArr[actionSiteidx].Add(val);
                            mjHelper.Re_Oper(actionSiteidx, actionType, val);
                        }
                        break;
                    case PaiOper.OPER_CHI_L:
                    case PaiOper.OPER_CHI_M:
                    case PaiOper.OPER_CHI_R:
                    case PaiOper.OPER_PENG:
                        // For chi and peng the next two rows hold the other meld tiles; the owner
                        // is the site of row i+1, and the meld is keyed by the lowest value, e.g.
                        // 5, 3, 4 gives 3.
                        formidx = sites[dachuArr[i + 1][1]];
                        byte formval = val;
                        if (dachuArr[i + 1][2] < formval)
                        {
                            formval = dachuArr[i + 1][2];
                        }
                        if (dachuArr[i + 2][2] < formval)
                        {
                            formval = dachuArr[i + 2][2];
                        }
                        p_huArr[formidx].Add(formval);
                        c_cpg[formidx].Add(actionType);
                        // Marking the two rows as consumed stops the loop from treating them as
                        // separate actions, so chi and peng need rows i+1 and i+2 to exist.
                        dachuArr[i + 1][0] = 0;
                        dachuArr[i + 2][0] = 0;
                        mjHelper.Re_Oper(formidx, actionType, formval);
                        break;
                    case PaiOper.OPER_MGANG:
                        // An exposed kong takes four rows with the owner taken from row i+1, while
                        // a concealed kong below keeps the acting site as owner.
                        formidx = sites[dachuArr[i + 1][1]];
                        p_huArr[formidx].Add(val);
                        c_cpg[formidx].Add(actionType);
                        dachuArr[i + 1][0] = 0;
                        dachuArr[i + 2][0] = 0;
                        dachuArr[i + 3][0] = 0;
                        gangNum++;
                        mjHelper.Re_Oper(formidx, actionType, val);
                        break;
                    case PaiOper.OPER_BGANG:
                        // An added kong is a single row and marks no other rows as consumed.
                        p_huArr[actionSiteidx].Add(val);
                        c_cpg[actionSiteidx].Add(actionType);
                        gangNum++;
                        mjHelper.Re_Oper(actionSiteidx, actionType, val);
                        break;
                    case PaiOper.OPER_AGANG:
                        p_huArr[actionSiteidx].Add(val);
                        c_cpg[actionSiteidx].Add(actionType);
                        dachuArr[i + 1][0] = 0;
                        dachuArr[i + 2][0] = 0;
                        dachuArr[i + 3][0] = 0;
                        gangNum++;
                        mjHelper.Re_Oper(actionSiteidx, actionType, val);
                        break;
                    case PaiOper.OPER_PIZI:
                    case PaiOper.OPER_LAIZIG:
                        DayTaskWWW.Self.UpDateGold(actionSiteidx, playerBuhuaPai.getGoldCardNum(actionSiteidx));
                        playerBuhuaPai.ShowGoldCard(actionSiteidx);
                        break;
                    case PaiOper.OPER_BUHUA:
                        b_buhuaarr[actionSiteidx].Add(val);
                        gangNum++;
                        mjHelper.Re_Oper(actionSiteidx, actionType, val);
                        break;
                    default:
                        break;
                }
            }
        }
        // 100 means no seat; when waitfor is above 1 the discard marker goes to the seat of the
        // last log row, so the log must not be empty then.
        byte nextidx = 100;
        if (waitfor > 1)
        {
            nextidx = sites[dachuArr[dachuArr.Count - 1][1]];
        }
        playerHandsPai.ReConnect(hands, mypai);
        playerCpgPai.ReConnect(p_huArr, c_cpg);
        playerDeskPai.ReConnect(zhuangidx, saizi, leftNum, gangNum, goldCardVal, pz);
        playerDachupai.ReConnect(d_dachuArr, nextidx);
        playerBuhuaPai.ReConnect(b_buhuaarr);
        List<byte> gold = new List<byte>();
        gold.Add(goldCardVal);
        // mjHelper gets only the local seat's melds (index 0) together with the gold card and the
        // local tiles.
        mjHelper.ReConnect(gold, null, mypai, p_huArr[0], c_cpg[0]);
        uiBtnFunction.Self.ShowGoldCard();
        // waitfor 1 means it is the local player's turn: self-draw options are checked with the
        // last tile; waitfor 2 answers with a pass (OPER_GUO).
        if (waitfor == 1)
        {
            currDeskData.DeskLeftPai = leftNum;
            mjHelper.CheckOperZimo(lastpai, leftNum);
            uiGameOper.Self.CheckOper(false, lastpai);
            uiDaojishi.Self.ShowOper(2, 8);
        }
        else if (waitfor == 2)
        {
            GameMsg.Self.SendMsg_4_21(PaiOper.OPER_GUO, 0, 0);
        }
    }

    /// <summary>
    /// 结算动画播放
    /// </summary>
    /// <param name="sf"></param>
    IEnumerator playSuanfenAni(SuanfenRet sf)
    {
        yield return new WaitForSeconds(0.5f);
        // With huType 0 the hands are laid down at once; otherwise the close-up sequence adds 0.5
        // + 0.5 + 3 + 1.5 = 5.5 seconds before the settlement panel.
        if (sf.huType == 0)
        {
            playerHandsPai.PlayDaoPaiAnim(3);
        }
        else
        {
            // 翻牌
            playerHandsPai.PlayDaoPaiAnim(1);
            yield return new WaitForSeconds(0.5f);
            // 开始镜头动画
            ctrCamera.LaiziBegin(playerHandsPai.GetLookAtPai().transform);
            yield return new WaitForSeconds(3f);
            ctrCamera.LaiziEnd2();
            uiUserinfo.Self.HideUser(0, false);
            // 待填牌
            playerHandsPai.PlayDaoPaiAnim(2);
            yield return new WaitForSeconds(1.5f);
            SoundHelper.Self.PlaySound("hupai");
        }
        uiSuanfen.Self.ShowSuanfen(sf);
    }

    /// <summary>
    /// 流局设置剩余牌
    /// </summary>
    public void G_SetLeftPai(List<byte>[] PlayerHandpai, List<byte>[] PlayeragangPai, List<byte> DeskPai, byte[] lastpai)
    {
        // Only the hands and concealed kongs are shown for a draw game; the remaining wall tiles
        // are not displayed.
        playerHandsPai.SetLeftPai(PlayerHandpai, lastpai);
        playerCpgPai.SetLeftPai(PlayeragangPai);
    }

    /// <summary>
    /// 设置流局
    /// </summary>
    public void G_Huangzhuang()
    {
        uiMainOper.Self.Hide();
        StartCoroutine(huangzhuang());
    }

    IEnumerator huangzhuang()
    {
        // The draw-game effect lives 5 seconds on this object; the coroutine ends after one frame.
        EffectHelper.Self.ShowEffect(EffectNameIndex.Huang, gameObject.transform, 5f);
        yield return 0;
    }

    /// <summary>
    /// 发牌动画
    /// </summary>
    /// <param name="zhuangIdx"></param>
    /// <param name="saizi"></param>
    IEnumerator playFapaiAni(byte zhuangIdx, byte[] saizi, byte[] goldCardVal)
    {
        // Pauses before dealing: 5 s banner, 1 s, doubling labels, 1 s, dealer marker, 0.5 s, then
        // a 1.5 s dice roll.
        float aniDeltaTime = 0.1f;
        
        yield return new WaitForSeconds(5f);
        uiGameBegin.Self.Hide();
        yield return new WaitForSeconds(1f);
        uiUserinfo.Self.ShowUserBei(currDeskData.JiaBeiVal);
        yield return new WaitForSeconds(1f);
        deskSeat.ShowZhuang(zhuangIdx);

        SoundHelper.Self.PlaySound("begin");
        yield return new WaitForSeconds(0.5f);
        playerDeskPai.Show();
        ctrSaizi.Play(saizi[0], saizi[1], 1.5f);
        SoundHelper.Self.PlaySound("saizi");
        yield return new WaitForSeconds(1.5f);
        playerDeskPai.StartGoldCard(goldCardVal[0]);
        // Three rounds of four tiles per seat fill slots 1, 5 and 9 onward, starting at the
        // dealer; after 12 steps zhuangIdx is back on the dealer, e.g. dealer 2 deals 2, 3, 0, 1
        // each round.
        for (int j = 0; j < 3; j++)
        {
            for (int i = 0; i < 4; i++)
            {
                playerDeskPai.Fapai(4, true);
                playerHandsPai.Fapai(zhuangIdx, j * 4 + 1, 4);
                zhuangIdx = (byte)((zhuangIdx + 1) % 4);
                yield return new WaitForSeconds(aniDeltaTime);
            }
        }
        playerDeskPai.Fapai(0);
        playerDeskPai.Fapai(3);

        // The dealer gets two more tiles (slots 13 and 0) and the other three seats one each in
        // slot 13, which gives 14 tiles to the dealer and 13 to each other seat.
        playerHandsPai.Fapai(zhuangIdx, 13, 1);
        playerHandsPai.Fapai(zhuangIdx, 0, 1);

        zhuangIdx = (byte)((zhuangIdx + 1) % 4);
        yield return new WaitForSeconds(aniDeltaTime);

        for (int i = 0; i < 3; i++)
        {
            playerDeskPai.Fapai(1, true);
            playerHandsPai.Fapai(zhuangIdx, 13, 1);
            zhuangIdx = (byte)((zhuangIdx + 1) % 4);
            yield return new WaitForSeconds(aniDeltaTime);
        }
        // The end of dealing is reported with 4_10; one second later the gold flags are set, the
        // local hand sorted and the gold card button shown.
        GameMsg.Self.SendMsg_4_10();
        yield return new WaitForSeconds(1f);
        playerHandsPai.SetLaiziFlg(0);
        playerHandsPai.SortHandsPai(0, false);
        playerDeskPai.Hide();
        uiBtnFunction.Self.ShowGoldCard();
    }

    /// <summary>
    /// 弃牌动画
    /// </summary>
    IEnumerator playQipaiAni(byte playerIndex, PaiOper oper, byte pai)
    {
       // The last discard marker is cleared, and the draw waits one frame.
       playerDachupai.ClearDachu();
       // 找牌
        yield return 1;
        // Comparing with 0 picks the enum's zero value, the plain draw; plain and seabed draws
        // take from the wall with true, kongs, gold and flower replacements with false.
        if (oper == 0)
        {
            playerDeskPai.Fapai(1,true);
            playerHandsPai.Qipai(playerIndex, oper, pai);
        }
        else if (oper == PaiOper.OPER_HAIDILAO)
        {
            playerDeskPai.Fapai(1, true);
            playerHandsPai.Qipai(playerIndex, oper, pai);
            if (playerIndex == 0)
            {
                // For a seabed or replacement draw, local hand input stays locked until the checks
                // below reopen it.
                playerHandsPai.OpenEvents(false);
            }
        }
        else if (oper == PaiOper.OPER_MGANG || oper == PaiOper.OPER_BGANG
            || oper == PaiOper.OPER_AGANG || oper == PaiOper.OPER_PIZI
            || oper == PaiOper.OPER_LAIZIG || oper == PaiOper.OPER_BUHUA)
        {
            playerDeskPai.Fapai(1, false);
            playerHandsPai.Qipai(playerIndex, oper, pai);
            if (playerIndex == 0)
            {
                playerHandsPai.OpenEvents(false);
                yield return new WaitForSeconds(0.3f);
            }
        }
        if (playerIndex == 0)
        {
            // A seabed tile only allows the seabed check; a normal local draw checks self-draw
            // options, starts the 8-unit countdown and reopens input after 0.2 s.
            if (oper == PaiOper.OPER_HAIDILAO)
            {
                mjHelper.CheckHaidilao(pai);
                uiGameOper.Self.CheckOper(true, pai);
            }
            else
            {
                mjHelper.CheckOperZimo(pai, currDeskData.DeskLeftPai);
                uiGameOper.Self.CheckOper(false, pai);
                uiDaojishi.Self.ShowOper(2, 8);
                yield return new WaitForSeconds(0.2f);
                playerHandsPai.OpenEvents(true);
            }
        }
    }

    /// <summary>
    /// 操作动画
    /// </summary>
    IEnumerator playOperAni(byte playIndex, PaiOper oper, byte pai)
    {
        playerHandsPai.HideOperPai(playIndex, oper, pai);
        playerCpgPai.ShowOper(playIndex, oper, pai, true);
        playerHandsPai.SortHandsPai(playIndex);
        // An added kong takes no tile from the discards, so the discard area stays as it is.
        if (oper != PaiOper.OPER_BGANG)
            playerDachupai.Hide();
        yield return 1;
        // After one frame, a local meld that still allows a discard checks non-hu options; another
        // seat's added kong lets the local player check the QG option on the current discard.
        if (playIndex == 0 && playerHandsPai.CanChupai)
        {
            mjHelper.CheckOperNoHu(currDeskData.DeskLeftPai);
            uiGameOper.Self.CheckOper(false, pai);
            uiDaojishi.Self.ShowOper(2, 8);
        }
        else if (playIndex != 0 && oper == PaiOper.OPER_BGANG)
        {
            mjHelper.CheckOperQG(PaiArr.CurrDachuPai);
            uiGameOper.Self.CheckOper(true, pai);
        }
    }

    /// <summary>
    /// 打牌动画
    /// </summary>
    IEnumerator playDapaiAni(byte playIndex, byte val)
    {
        currDeskData.CurrPaiVal = val;
        playerHandsPai.Chupai(playIndex, val);

        playerDachupai.Chupai(playIndex, val);

        yield return new WaitForSeconds(0.1f);
        // Other seats' hands are sorted with the second flag true after the 0.1 s move.
        playerHandsPai.SortHandsPai(playIndex, playIndex != 0);

        if (playIndex != 0)
        {
            // Another seat's ordinary discard lets the local player check operations; a discarded
            // gold card is passed at once with OPER_GUO.
            if (val != playerBuhuaPai.GoldCard)
            {
                mjHelper.CheckOper(PaiArr.CurrDachuPai, currDeskData.DeskLeftPai);
                uiGameOper.Self.CheckOper(true, val);
            }
            else
                GameMsg.Self.SendMsg_4_21(PaiOper.OPER_GUO, val, 0);
        }
    }

    /// <summary>
    /// 替换财神动画
    /// </summary>
    IEnumerator playLzgangAni(byte playIndex, PaiOper oper, byte pai)
    {
        // The tile leaves the hand and goes to the flower area, then the hand is re-sorted.
        playerHandsPai.HideOperPai(playIndex, oper, pai);
        playerBuhuaPai.ShowOper(playIndex, oper, pai);
        playerHandsPai.SortHandsPai(playIndex);
        yield return 1;

    }
    /// <summary>
    /// 设置财神动画
    /// </summary>
    IEnumerator playerSetGoldCard(byte playIndex, PaiOper oper, byte pai)
    {
        // The tile leaves the hand and the gold display for the seat is updated, then the sound
        // and effect wait one frame.
        playerHandsPai.HideOperPai(playIndex, oper, pai);
        playerDachupai.Hide();
        playerBuhuaPai.ShowGoldCard(playIndex);
        yield return 1;
        SoundHelper.Self.PlayOper(playIndex, PaiOper.OPER_LAIZIG, (byte)playerBuhuaPai.getGoldCardNum(playIndex));
        // A seat's second gold card plays Lock unless another seat is already locked, which plays
        // unlock; any other count plays ShangJin.
        if (playerBuhuaPai.getGoldCardNum(playIndex) == 2)
        {
            if (!playerBuhuaPai.getOtherIsLock(playIndex))
            {
                EffectHelper.Self.PlayerSpeEff(playIndex, EffectNameIndex.Lock);
                // 每日任务
                if (playIndex == 0)
                {
                    DayTaskWWW.Self.T25();
                }
            }
            else EffectHelper.Self.PlayerSpeEff(playIndex, EffectNameIndex.unlock);
        }
        else EffectHelper.Self.PlayerSpeEff(playIndex, EffectNameIndex.ShangJin);
        playerHandsPai.SortHandsPai(playIndex, playIndex != 0);

        // For another seat's gold card the local client answers with a pass, since it cannot act
        // on it.
        if (playIndex != 0)
        {
            GameMsg.Self.SendMsg_4_21(PaiOper.OPER_GUO, 0, 0);
        }
    }
    public int GetDeskNoShow(byte val)
    {
        // Forwards to mjHelper, which holds the counts of tiles seen on the table.
        return mjHelper.GetDeskNoShow(val);
    }

    #region 物件的隐藏与显示
    public void Hide()
    {
        // Deactivating the GameObject also stops the coroutines started on this component.
        gameObject.SetActive(false);
    }

    public void Show()
    {
        gameObject.SetActive(true);
    }
    #endregion
}
