using System;
using System.IO;

/// <summary>
/// 游戏配置: the game's settings.
/// </summary>
public static class GameConfig
{
    public static int GameId = 1;
    public static string GameName = "mahjong";
    public static string ImgDataPath = Path.Combine(UnityEngine.Application.persistentDataPath, "img") + "/";
    /// <summary>
    /// The ad pictures, by game id and file name: a folder of this machine.
    /// </summary>
    public static string URL_GameAdPic = new Uri(Path.Combine(AppContext.BaseDirectory, "ad")).AbsoluteUri + "/{0}/{1}";
    public static string ServerHost = "127.0.0.1";
    public static int ServerPort = 9100;
}
