/// <summary>
/// 消息逻辑: decodes the desk and room messages and keeps the game's state.
/// </summary>
public static class MessageLogic
{
    public delegate void DecodeMsg_2_11(int ret, int opt, CurrRoomInfo roomInfo, string desc);
    public delegate void DeskEvent(int type, string desc);
    public delegate void DeskPlayerChangeInfo(Player p, int type);
    public delegate void DecodeMsg_2_75(int itemid, int num, int effictid, int use_uid, int usetarget_uid, int cointype, int coinval, int len, string desc);

    public static event Event_MessageArrivaled event_MessageArrivaled;
    public static event DecodeMsg_2_11 event_DecodeMsg_2_11;
    public static event DeskEvent event_Desk;
    public static event DeskPlayerChangeInfo event_DeskPlayerChangeInfo;
    public static event DecodeMsg_2_75 event_DecodeMsg_2_75;

    public static bool IsInGameing;
    public static bool IsInSuanFen;
    public static int G_SuanFenOverState;

    public static void OnGameStart() { }
    public static void OnGameSuanFen() { }
    public static void OnSuanFenOver() { }
    public static int OnGameOver() { return 0; }
    public static void OnGameOver_NoTick() { }
    public static void SendMsg_3_1(byte type, byte val1, byte val2) { }
}
