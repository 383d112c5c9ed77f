/*
 * Turns each arrived server message into shared static state and events, and sends the desk
 * request. DecodeMsg first raises event_MessageArrivaled for every message, then routes by command
 * and sub-command to a decoder that reads the payload strictly in wire order. Room messages fill
 * Room's list and current room, while desk messages fill Desk and its Players slots. The game and
 * settlement flags are kept by the OnGame calls.
 */
using System.Text;

/// <summary>
/// 消息逻辑: hands each arrived message on, decodes the room (2) and desk (3) messages into Room and
/// Desk, and keeps the game's state.
/// </summary>
public static class MessageLogic
{
    public delegate void DecodeMsg_2_11(int ret, int opt, CurrRoomInfo roomInfo, string desc);
    public delegate void DeskEvent(int type, string desc);
    public delegate void DeskPlayerChangeInfo(Player p, int type);
    public delegate void DecodeMsg_2_75(int itemid, int num, int effectid, int use_uid, int usetarget_uid, int cointype, int coinval, int len, string desc);

    public static event Event_MessageArrivaled event_MessageArrivaled;
    public static event DecodeMsg_2_11 event_DecodeMsg_2_11;
    public static event DeskEvent event_Desk;
    public static event DeskPlayerChangeInfo event_DeskPlayerChangeInfo;
    public static event DecodeMsg_2_75 event_DecodeMsg_2_75;

    public static bool IsInGameing;
    public static bool IsInSuanFen;
    /// <summary>
    /// 8: the settlement is over, and the next desk entry sends ready again
    /// </summary>
    public static int G_SuanFenOverState;

    public static void DecodeMsg(MessageDate msg)
    {
        event_MessageArrivaled(msg);
        // The key joins both bytes, so command 3 with sub-command 2 becomes 302; any other key
        // reaches only the arrival event.
        switch (msg.MessageCmd * 100 + msg.MessageSCmd)
        {
            case 210:
                DecodeMsg_2_10(msg);
                break;
            case 211:
                int ret = msg.ReadInt32();
                int opt = msg.ReadInt32();
                CurrRoomInfo info = new CurrRoomInfo();
                info.roomIndex = msg.ReadInt32();
                info.coinType = msg.ReadInt32();
                // Only ret 1 replaces Room.currRoomInfo, but the decoded info goes to the event
                // either way.
                if (ret == 1)
                    Room.currRoomInfo = info;
                event_DecodeMsg_2_11(ret, opt, info, ReadString(msg));
                break;
            case 275:
                int[] v = new int[8];
                // Eight int32s are passed in the delegate's parameter order, and the description
                // is read after them.
                for (int i = 0; i < 8; i++)
                    v[i] = msg.ReadInt32();
                event_DecodeMsg_2_75(v[0], v[1], v[2], v[3], v[4], v[5], v[6], v[7], ReadString(msg));
                break;
            case 302:
                DecodeMsg_3_2(msg);
                break;
            case 303:
                DecodeMsg_3_3(msg);
                break;
        }
    }

    static string ReadString(MessageDate msg)
    {
        // A one-byte length is followed by that many UTF-8 bytes, so a string holds at most 255
        // bytes.
        byte[] str = new byte[msg.ReadByte()];
        msg.ReadDate(ref str);
        return Encoding.UTF8.GetString(str);
    }

    //房间列表: each room's state and its limit for each coin type
    static void DecodeMsg_2_10(MessageDate msg)
    {
        // The list is cleared first, so it holds only the rooms of this message.
        Room.RoomList.Clear();
        byte count = msg.ReadByte();
        for (int i = 0; i < count; i++)
        {
            RoomType room = new RoomType();
            room.RoomState = msg.ReadInt32();
            // One limit is kept per coin type, and Room.checkCanEnterRoom indexes it by
            // currRoomInfo.coinType.
            room.LimitCoin = new LimitCoin[msg.ReadByte()];
            for (int j = 0; j < room.LimitCoin.Length; j++)
            {
                room.LimitCoin[j] = new LimitCoin();
                room.LimitCoin[j].limitMin = msg.ReadInt64();
            }
            Room.RoomList.Add(room);
        }
    }

    //桌子事件: 1 entered the desk (the desk follows), 2 the desk starts, 4 a player left, 5 the main menu
    static void DecodeMsg_3_2(MessageDate msg)
    {
        byte type = msg.ReadByte();
        // The description comes before the desk fields for every type, so it must be read first;
        // only type 1 carries the desk.
        string desc = ReadString(msg);
        if (type == 1)
        {
            Desk.DeskType = msg.ReadByte();
            Desk.DeskPwd = ReadString(msg);
            Desk.Owner = msg.ReadInt32();
            Desk.BaseRate = msg.ReadInt32();
            Desk.MySiteID = msg.ReadByte();
            // For example, DeskType 0 gives 1. The table is shown before event_Desk is raised.
            GameRun.Self.EnterRoomRet = Desk.DeskType + 1;
            GameRun.Self.Show();
        }
        event_Desk(type, desc);
    }

    //桌上玩家: 20 joined, 21 left, 0 changed
    static void DecodeMsg_3_3(MessageDate msg)
    {
        byte type = msg.ReadByte();
        byte index = Desk.GetPlayerIndexBySiteId(msg.ReadByte());
        // p is the slot's existing Player object, and the fields below overwrite it in place.
        Player p = Desk.Players[index];
        p.Uid = msg.ReadInt32();
        p.Nick = ReadString(msg);
        p.m_Coin0 = msg.ReadInt64();
        p.State = msg.ReadByte();
        p.VipLevel = msg.ReadByte();
        p.Deskid = msg.ReadInt32();
        p.IsReConnect = msg.ReadByte() == 1;
        p.JiabeiNum = msg.ReadByte();
        p.JinYan = msg.ReadByte();
        // On leave the slot gets a fresh Player with its index, while the event still receives p,
        // which holds the leaving player's data.
        if (type == 21)
        {
            Desk.Players[index] = new Player();
            Desk.Players[index].PlayerIndex = index;
        }
        event_DeskPlayerChangeInfo(p, type);
    }

    public static void OnGameStart()
    {
        IsInGameing = true;
        IsInSuanFen = false;
        // The settled state is cleared each round, so 8 holds only after OnSuanFenOver.
        G_SuanFenOverState = 0;
    }

    public static void OnGameSuanFen()
    {
        IsInSuanFen = true;
    }

    public static void OnSuanFenOver()
    {
        IsInSuanFen = false;
        G_SuanFenOverState = 8;
    }

    /// <summary>
    /// The game is over: unless the settlement still shows, the countdown to get ready starts, and 0
    /// lets the caller show the menu.
    /// </summary>
    public static int OnGameOver()
    {
        IsInGameing = false;
        // While the settlement shows, 1 is returned and no countdown starts.
        if (IsInSuanFen)
            return 1;
        uiDaojishi.Self.ShowOper(3, 15);
        return 0;
    }

    public static void OnGameOver_NoTick()
    {
        IsInGameing = false;
    }

    /// <summary>
    /// 桌子请求: 1 leave the desk, 2 leave the seat
    /// </summary>
    public static void SendMsg_3_1(byte type, byte val1, byte val2)
    {
        // The payload is three bytes, so SendMessage frames it with a length of 5.
        MessageDate msg = new MessageDate(); MessageManage.InitMessageHead(msg, 3, 1);
        msg.WriteDate(type);
        msg.WriteDate(val1);
        msg.WriteDate(val2);

        MessageManage.SendMessage(msg);
    }
}
