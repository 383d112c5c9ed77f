/// <summary>
/// 桌子: the desk the local player sits at, its players by UI position (0 is the local player).
/// </summary>
public static class Desk
{
    public static Player[] Players = new Player[]
    {
        new Player { PlayerIndex = 0 }, new Player { PlayerIndex = 1 },
        new Player { PlayerIndex = 2 }, new Player { PlayerIndex = 3 },
    };
    public static byte MySiteID;
    public static int BaseRate;
    /// <summary>
    /// 0 normal desk, 1 created desk
    /// </summary>
    public static int DeskType;
    public static string DeskPwd = string.Empty;
    public static int Owner;

    public static byte GetMySiteID()
    {
        return MySiteID;
    }

    public static byte GetPlayerIndexBySiteId(byte siteId)
    {
        return (byte)((siteId - MySiteID + 4) % 4);
    }

    public static byte GetSiteIndexBySiteId(byte siteId)
    {
        return GetPlayerIndexBySiteId(siteId);
    }

    public static Player GetPlayerByID(int uid)
    {
        foreach (Player p in Players)
        {
            if (p.Uid == uid)
                return p;
        }
        return null;
    }
}
