using System.Collections.Generic;

/// <summary>
/// 房间: the room list and the room the local player is in.
/// </summary>
public static class Room
{
    public static List<RoomType> RoomList = new List<RoomType>();
    public static CurrRoomInfo currRoomInfo = new CurrRoomInfo();

    public static RoomType GetRoomTypeByRoomIndex(int index)
    {
        return RoomList[index];
    }

    /// <summary>
    /// A player may enter a room whose limit for the current coin type his coins reach.
    /// </summary>
    public static bool checkCanEnterRoom(Player player, RoomType room, bool silent)
    {
        return player.m_Coin0 >= room.LimitCoin[currRoomInfo.coinType].limitMin;
    }
}
