/// <summary>
/// 当前房间: the room the local player is in (-1: none) and its coin type.
/// </summary>
public class CurrRoomInfo
{
    public int roomIndex = -1;
    public int coinType;
}
