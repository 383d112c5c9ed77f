/// <summary>
/// 房间类型: a room, with its entry limit for each coin type.
/// </summary>
public class RoomType
{
    public int RoomState;
    public LimitCoin[] LimitCoin;
}
