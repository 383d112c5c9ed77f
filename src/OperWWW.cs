/// <summary>
/// 运营数据: the ad picture of each room; "false" is none.
/// </summary>
public static class OperWWW
{
    public static string[] Room_AdName = new string[] { "false", "false", "false", "ad_3.png" };
}
