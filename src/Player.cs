/// <summary>
/// 玩家: a player at the desk, kept by UI position.
/// </summary>
public class Player
{
    public string Nick = string.Empty;
    public int Uid;
    public long m_Coin0;
    /// <summary>
    /// 0 not seated, 10 not ready, 20 ready
    /// </summary>
    public byte State;
    public int VipLevel;
    public int Deskid;
    public bool IsReConnect;
    public int JiabeiNum;
    public int JinYan;
    public byte PlayerIndex;
}
