/// <summary>
/// 大厅配置: the settings of the hall that starts the game.
/// </summary>
public static class HallConfig
{
    public static string packageName = "com.mahjong.hall";
}
